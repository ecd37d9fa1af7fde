/*
 * A Windows Forms dialog that shows a list of documents in a grid, together with a caption text
 * and a formatted total, and lets the user pick one row. The constructor checks the list, binds it
 * to the grid, and hands the grid to FormatearGrillaDocumentos. That method labels, orders and
 * sizes the known columns, hides the rest, and sets one extra column's visibility from the
 * document type. The row selection is cleared after formatting, when the form is shown, on clicks
 * outside any cell and when the grid loses focus. On accept, the public field seleccionado
 * receives an integer read from the selected row; Escape closes the dialog without setting it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using Support;

namespace DeltaGestion.GUI {
    public class frmComprobantesImputados : FormEx {
        /// <summary>
        /// Read only in FormatearGrillaDocumentos, where it decides which extra column has its
        /// visibility set.
        /// </summary>
        private short _tipo_docum;
        /// <summary>
        /// Bound as the grid's DataSource, so the Documento property names become the column names
        /// that the Grilla constants are matched against.
        /// </summary>
        private List<Documento> _documentos;
        /// <summary>
        /// The caller reads this after the dialog closes; it stays at 0 unless aceptar finds a
        /// selected row.
        /// </summary>
        public int seleccionado;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbxLista;
        private System.Windows.Forms.Label lblTexto;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.DataGridView dgvDocumentosImputados;
        private System.Windows.Forms.Button btnColumnsWidth;
        private System.Windows.Forms.Label label4;
        private TextBoxEx txtTotalImputaciones;

        public frmComprobantesImputados(short tipo_docum,
                                  List<Documento> documentos,
                                  decimal total_imputado,
                                  string texto) {
            // Must run first, because every control used below is created here.
            InitializeComponent();

            this.Sizable(false);

            if (!Configuracion.UsaColoresDefecto) {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                dgvDocumentosImputados.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                btnAceptar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            // A null or empty list throws a plain Exception after the colors have been applied, so
            // no form is returned.
            if (documentos == null || documentos.Count() < 1) {
                throw new Exception("Documentos invalidos.");
            }

            EstadoControles(this, Utils.Constantes.VISIBLE, IntConstants.Get(113288) != 0);

            _tipo_docum = tipo_docum;
            _documentos = documentos;
            lblTexto.Text = texto;
            txtTotalImputaciones.Text = total_imputado.ToString(Configuracion.FormatoNumericoEmpresa);
            // Binding creates the columns that FormatearGrillaDocumentos formats, so that call
            // must come after this line.
            dgvDocumentosImputados.DataSource = _documentos;

            FormatearGrillaDocumentos();
        }

        // Lets the user resize the window or keeps it fixed.
        private void Sizable(bool permitir) {
            this.FormBorderStyle = permitir ? System.Windows.Forms.FormBorderStyle.Sizable : System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = permitir;
        }

        /// <summary>
        /// Walks every bound column. Columns whose names are recognised get a header, display
        /// position, width and format. Any other column is hidden and pushed to the end: with two
        /// unknown columns, they get display indices colCreada and colCreada + 1.
        /// </summary>
        private void FormatearGrillaDocumentos() {
            System.Drawing.Font fuente = new System.Drawing.Font(dgvDocumentosImputados.Font.FontFamily, IntConstants.FontFamilyName(112748), (System.Drawing.GraphicsUnit)IntConstants.Get(112752));
            dgvDocumentosImputados.DefaultCellStyle.Font = fuente;

            int colCreada = IntConstants.Get(112756);
            foreach (System.Windows.Forms.DataGridViewColumn col in dgvDocumentosImputados.Columns) {
                string nombre = col.Name;

                if (nombre == Grilla.COL_EMITIR) {
                    col.HeaderText = ResourceStrings.GetString(162178);
                    col.Width = IntConstants.Get(112760);
                    col.DisplayIndex = IntConstants.Get(112764);
                } else if (nombre == Grilla.COL_ID) {
                    col.HeaderText = Grilla.COL_ID;
                    col.DisplayIndex = IntConstants.Get(112776);
                    col.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                    col.Width = IntConstants.Get(112772);
                } else if (nombre == Grilla.COL_NOMBRE) {
                    col.HeaderText = ResourceStrings.GetString(69271);
                    col.DisplayIndex = IntConstants.Get(112788);
                    col.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                    col.Width = IntConstants.Get(112784);
                } else if (nombre == Grilla.COL_IMPORTE) {
                    col.HeaderText = ResourceStrings.GetString(255343);
                    col.DisplayIndex = IntConstants.Get(112800);
                    col.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                    col.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    col.Width = IntConstants.Get(112796);
                } else if (nombre == Grilla.COL_VENCIMIENTO) {
                    col.HeaderText = ResourceStrings.GetString(255366);
                    col.DisplayIndex = IntConstants.Get(112812);
                    col.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                    col.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    col.Width = IntConstants.Get(112808);
                } else if (nombre == ResourceStrings.GetString(255298)) {
                    col.HeaderText = ResourceStrings.GetString(255366);
                    col.DisplayIndex = IntConstants.Get(112824);
                    col.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                    col.DefaultCellStyle.Alignment = (System.Windows.Forms.DataGridViewContentAlignment)IntConstants.Get(112816);
                    col.Width = IntConstants.Get(112820);
                } else {
                    col.DisplayIndex = colCreada; // Esta linea da lugar las columnas no creadas aqui.
                    colCreada++;
                    col.Visible = false;
                }

                // Applied to every column, including the hidden ones.
                col.AutoSizeMode = (System.Windows.Forms.DataGridViewAutoSizeColumnMode)IntConstants.Get(112836);
                col.DefaultCellStyle.Font = fuente;
            }

            // The first matching branch wins. If primerTipo were 10, types 10 and 12 would set
            // Vencimiento's visibility, and types 11 and 13 would set the visibility of the
            // resource-named column. Types that match neither branch leave both columns as the
            // loop set them.
            int primerTipo = IntConstants.Get(112844);
            if (_tipo_docum == primerTipo ||
                _tipo_docum == primerTipo + 2 ||
                _tipo_docum == IntConstants.Get(112848) ||
                _tipo_docum == IntConstants.Get(112856)) {
                dgvDocumentosImputados.Columns[Grilla.COL_VENCIMIENTO].Visible = IntConstants.Get(112864) != 0;
            } else if (_tipo_docum == primerTipo + 1 ||
                       _tipo_docum == primerTipo + 3 ||
                       _tipo_docum == IntConstants.Get(112852)) {
                dgvDocumentosImputados.Columns[ResourceStrings.GetString(255298)].Visible = IntConstants.Get(112860) != 0;
            }

            // Clears the selection that binding may have left on a row.
            deseleccionarRows();
        }

        /// <summary>
        /// Clears the selection again once the form is visible, since the grid may select a row
        /// when it is first displayed.
        /// </summary>
        private void frmComprobantesImputados_Shown(object sender, EventArgs e) {
            deseleccionarRows();
        }

        private void btnAceptar_Click(object sender, EventArgs e) {
            aceptar();
        }

        /// <summary>
        /// Reads the named column of the selected row found at the configured position and converts
        /// it with Convert.ToInt32, which turns a null cell into 0. The dialog closes whether or
        /// not a row was selected.
        /// </summary>
        private void aceptar() {
            if (dgvDocumentosImputados.SelectedRows != null) {
                if (dgvDocumentosImputados.SelectedRows.Count > IntConstants.Get(112868)) {
                    seleccionado = Convert.ToInt32(dgvDocumentosImputados[ResourceStrings.GetString(161906), dgvDocumentosImputados.SelectedRows[IntConstants.Get(112872)].Index].Value);
                }
            }
            this.Close();
        }

        /// <summary>
        /// Changes whether columns can be resized, then shows the column measurements built by
        /// Utils; the button's visibility comes from configuration in InitializeComponent.
        /// </summary>
        private void btnColumnsWidth_Click(object sender, EventArgs e) {
            dgvDocumentosImputados.AllowUserToResizeColumns = IntConstants.Get(112876) != 0;
            MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvDocumentosImputados.Columns));
        }

        private void dgvDocumentosImputados_MouseClick(object sender, MouseEventArgs e) {
            // A hit type of None means the click landed outside any cell or header.
            if (dgvDocumentosImputados.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None) {
                deseleccionarRows();
            }
        }

        /// <summary>
        /// Each call unselects at most one row, the one at the configured index, and only when the
        /// selection count is above the configured threshold.
        /// </summary>
        private void deseleccionarRows() {
            if (dgvDocumentosImputados.SelectedRows != null) {
                if (dgvDocumentosImputados.SelectedRows.Count > IntConstants.Get(112880)) {
                    dgvDocumentosImputados.SelectedRows[IntConstants.Get(112884)].Selected = false;
                }
            }
        }

        /// <summary>
        /// Escape is handled before the grid sees it; returning true marks the key as consumed, and
        /// seleccionado stays unset.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            // Boton salir
            if (keyData == Keys.Escape) {
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void dgvDocumentosImputados_Leave(object sender, EventArgs e) {
            // Any exception from clearing the selection is discarded, so losing focus never raises
            // an error.
            try {
                deseleccionarRows();
            } catch {
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the group box that holds the grid, the caption, the buttons and the total box
        /// from configured sizes and resource strings. It wires the Leave, MouseClick, Click and
        /// Shown handlers used above, with layout suspended until every control is added.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmComprobantesImputados));
            this.gbxLista = new System.Windows.Forms.GroupBox();
            this.dgvDocumentosImputados = new System.Windows.Forms.DataGridView();
            this.lblTexto = new System.Windows.Forms.Label();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.btnColumnsWidth = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtTotalImputaciones = new TextBoxEx();
            this.gbxLista.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumentosImputados)).BeginInit();
            this.SuspendLayout();
            // 
            // gbxLista
            // 
            this.gbxLista.Controls.Add(this.dgvDocumentosImputados);
            this.gbxLista.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(112900), (System.Drawing.FontStyle)IntConstants.Get(112904), (System.Drawing.GraphicsUnit)IntConstants.Get(112908));
            this.gbxLista.Location = new System.Drawing.Point(IntConstants.Get(112912), IntConstants.Get(112916));
            this.gbxLista.Name = ResourceStrings.GetString(209796);
            this.gbxLista.Size = new System.Drawing.Size(IntConstants.Get(112920), IntConstants.Get(112924));
            this.gbxLista.TabIndex = IntConstants.Get(112928);
            this.gbxLista.TabStop = IntConstants.Get(112932) != 0;
            // 
            // dgvDocumentosImputados
            // 
            this.dgvDocumentosImputados.AllowUserToAddRows = IntConstants.Get(112936) != 0;
            this.dgvDocumentosImputados.AllowUserToDeleteRows = IntConstants.Get(112940) != 0;
            this.dgvDocumentosImputados.AllowUserToResizeColumns = IntConstants.Get(112944) != 0;
            this.dgvDocumentosImputados.AllowUserToResizeRows = IntConstants.Get(112948) != 0;
            this.dgvDocumentosImputados.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvDocumentosImputados.ColumnHeadersHeightSizeMode = (System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode)IntConstants.Get(112952);
            this.dgvDocumentosImputados.EditMode = (System.Windows.Forms.DataGridViewEditMode)IntConstants.Get(112956);
            this.dgvDocumentosImputados.Location = new System.Drawing.Point(IntConstants.Get(112960), IntConstants.Get(112964));
            this.dgvDocumentosImputados.MultiSelect = IntConstants.Get(112968) != 0;
            this.dgvDocumentosImputados.Name = ResourceStrings.GetString(255395);
            this.dgvDocumentosImputados.ReadOnly = IntConstants.Get(112972) != 0;
            this.dgvDocumentosImputados.ScrollBars = (System.Windows.Forms.ScrollBars)IntConstants.Get(112976);
            this.dgvDocumentosImputados.SelectionMode = (System.Windows.Forms.DataGridViewSelectionMode)IntConstants.Get(112980);
            this.dgvDocumentosImputados.Size = new System.Drawing.Size(IntConstants.Get(112984), IntConstants.Get(112988));
            this.dgvDocumentosImputados.TabIndex = IntConstants.Get(112992);
            this.dgvDocumentosImputados.Tag = global::Utils.Constantes.VISIBLE;
            this.dgvDocumentosImputados.Leave += new System.EventHandler(this.dgvDocumentosImputados_Leave);
            this.dgvDocumentosImputados.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvDocumentosImputados_MouseClick);
            // 
            // lblTexto
            // 
            this.lblTexto.Location = new System.Drawing.Point(IntConstants.Get(112996), IntConstants.Get(113000));
            this.lblTexto.Name = ResourceStrings.GetString(255440);
            this.lblTexto.Size = new System.Drawing.Size(IntConstants.Get(113004), IntConstants.Get(113008));
            this.lblTexto.TabIndex = IntConstants.Get(113012);
            this.lblTexto.Text = ResourceStrings.GetString(255457);
            this.lblTexto.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(113016);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(113020), (System.Drawing.FontStyle)IntConstants.Get(113024), (System.Drawing.GraphicsUnit)IntConstants.Get(113028));
            this.btnAceptar.Image = DeltaGestion.Properties.Resources.check_ok32x32;
            this.btnAceptar.ImageAlign = (System.Drawing.ContentAlignment)IntConstants.Get(113032);
            this.btnAceptar.Location = new System.Drawing.Point(IntConstants.Get(113036), IntConstants.Get(113040));
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(IntConstants.Get(113044));
            this.btnAceptar.Name = ResourceStrings.GetString(210879);
            this.btnAceptar.Padding = new System.Windows.Forms.Padding(IntConstants.Get(113048), IntConstants.Get(113052), IntConstants.Get(113056), IntConstants.Get(113060));
            this.btnAceptar.Size = new System.Drawing.Size(IntConstants.Get(113064), IntConstants.Get(113068));
            this.btnAceptar.TabIndex = IntConstants.Get(113072);
            this.btnAceptar.Text = ResourceStrings.GetString(210900);
            this.btnAceptar.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(113076);
            this.btnAceptar.UseVisualStyleBackColor = IntConstants.Get(113080) != 0;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnColumnsWidth
            // 
            this.btnColumnsWidth.Location = new System.Drawing.Point(IntConstants.Get(113084), IntConstants.Get(113088));
            this.btnColumnsWidth.Name = ResourceStrings.GetString(185508);
            this.btnColumnsWidth.Size = new System.Drawing.Size(IntConstants.Get(113092), IntConstants.Get(113096));
            this.btnColumnsWidth.TabIndex = IntConstants.Get(113100);
            this.btnColumnsWidth.Text = ResourceStrings.GetString(185539);
            this.btnColumnsWidth.UseVisualStyleBackColor = IntConstants.Get(113104) != 0;
            this.btnColumnsWidth.Visible = IntConstants.Get(113108) != 0;
            this.btnColumnsWidth.Click += new System.EventHandler(this.btnColumnsWidth_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = IntConstants.Get(113112) != 0;
            this.label4.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(113116), (System.Drawing.FontStyle)IntConstants.Get(113120), (System.Drawing.GraphicsUnit)IntConstants.Get(113124), (byte)IntConstants.Get(113128));
            this.label4.Location = new System.Drawing.Point(IntConstants.Get(113132), IntConstants.Get(113136));
            this.label4.Name = ResourceStrings.GetString(187857);
            this.label4.Size = new System.Drawing.Size(IntConstants.Get(113140), IntConstants.Get(113144));
            this.label4.TabIndex = IntConstants.Get(113148);
            this.label4.Text = ResourceStrings.GetString(255498);
            // 
            // txtTotalImputaciones
            // 
            this.txtTotalImputaciones.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(113152), (System.Drawing.FontStyle)IntConstants.Get(113156), (System.Drawing.GraphicsUnit)IntConstants.Get(113160), (byte)IntConstants.Get(113164));
            this.txtTotalImputaciones.Location = new System.Drawing.Point(IntConstants.Get(113168), IntConstants.Get(113172));
            this.txtTotalImputaciones.Multiline = IntConstants.Get(113176) != 0;
            this.txtTotalImputaciones.Name = ResourceStrings.GetString(255537);
            this.txtTotalImputaciones.ReadOnly = IntConstants.Get(113180) != 0;
            this.txtTotalImputaciones.SelectTextOnFocus = IntConstants.Get(113184) != 0;
            this.txtTotalImputaciones.Size = new System.Drawing.Size(IntConstants.Get(113188), IntConstants.Get(113192));
            this.txtTotalImputaciones.TabIndex = IntConstants.Get(113196);
            this.txtTotalImputaciones.Tag = "";
            this.txtTotalImputaciones.TextAlign = (System.Windows.Forms.HorizontalAlignment)IntConstants.Get(113200);
            // 
            // frmComprobantesImputados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(IntConstants.FontFamilyName(113204), IntConstants.FontFamilyName(113208));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)IntConstants.Get(113212);
            this.ClientSize = new System.Drawing.Size(IntConstants.Get(113216), IntConstants.Get(113220));
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtTotalImputaciones);
            this.Controls.Add(this.btnColumnsWidth);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.lblTexto);
            this.Controls.Add(this.gbxLista);
            this.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(113224), (System.Drawing.FontStyle)IntConstants.Get(113228), (System.Drawing.GraphicsUnit)IntConstants.Get(113232), (byte)IntConstants.Get(113236));
            this.FormBorderStyle = (System.Windows.Forms.FormBorderStyle)IntConstants.Get(113240);
            this.Icon = (System.Drawing.Icon)resources.GetObject(ResourceStrings.GetString(173142));
            this.Margin = new System.Windows.Forms.Padding(IntConstants.Get(113244), IntConstants.Get(113248), IntConstants.Get(113252), IntConstants.Get(113256));
            this.MaximizeBox = IntConstants.Get(113260) != 0;
            this.MinimizeBox = IntConstants.Get(113264) != 0;
            this.Name = ResourceStrings.GetString(255578);
            this.StartPosition = (System.Windows.Forms.FormStartPosition)IntConstants.Get(113268);
            this.Text = ResourceStrings.GetString(255627);
            this.Shown += new System.EventHandler(this.frmComprobantesImputados_Shown);
            this.gbxLista.ResumeLayout(IntConstants.Get(113272) != 0);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumentosImputados)).EndInit();
            this.ResumeLayout(IntConstants.Get(113276) != 0);
            this.PerformLayout();
        }

        // Names of the grid columns, as bound from the Documento properties.
        private static class Grilla {
            /// <summary>
            /// Matching uses plain string equality, so a name that differs even in case falls into
            /// the hidden branch. COL_VENCIMIENTO is also used directly as a column index.
            /// </summary>
            public const string COL_EMITIR = "Marcado";
            public const string COL_ID = "Id";
            public const string COL_NOMBRE = "Descripcion_completa_corta";
            public const string COL_IMPORTE = "Total";
            public const string COL_VENCIMIENTO = "Vencimiento";
        }
    }
}
