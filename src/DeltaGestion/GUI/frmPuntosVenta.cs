/*
 * A Windows Forms window for listing, adding, configuring and deleting points of sale. The grid is
 * rebuilt from DatosGenerales.puntos_venta by CargarPuntosVentas, both at construction and after
 * each insert or delete. Adding validates the typed number against that cached list, asks for
 * confirmation, inserts through PuntoVentaNegocio, reloads the parameters and the grid, and then
 * opens frmConfigurarPuntoVenta for the new record. Deletion is refused while DocumentoNegocio
 * finds documents tied to the point of sale. GetInstance hands out a single shared window, and
 * closing the window clears it.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

#endregion

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Window reused through GetInstance: _instance holds it until FormClosing sets it back to
    /// null, so the next call builds a fresh window with freshly loaded data.
    /// </summary>
    public class frmPuntosVenta : FormEx
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnAgregar;
        private System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox gbxCDC;
        private System.Windows.Forms.DataGridView dgvPuntosVenta;
        private ComboBoxEx cmbTipoEmisión;
        private System.Windows.Forms.Button btnConfigurar;
        private TextBoxEx txtNumeroPuntoVenta;
        // Emission type of each combo entry, in the combo's order.
        private readonly List<short> tipos_emision_combo = new List<short>();

        /// <summary>
        /// Order matters here: controls must exist before styling and combo filling, and the combo
        /// must be filled before the grid load so the add path can map selections.
        /// </summary>
        public frmPuntosVenta()
        {
            InitializeComponent();

            #region Estilo

            // Custom colors apply only when the configuration opts out of the defaults; otherwise
            // the designer colors stay.
            if (!Configuracion.UsaColoresDefecto)
            {
                BackColor = Configuracion.Colores.BackColorPrincipalControles;

                btnAgregar.BackColor =
                btnConfigurar.BackColor =
                btnEliminar.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                // Header BackColor is ignored while visual styles drive the headers, so they are
                // turned off before the color is set.
                dgvPuntosVenta.EnableHeadersVisualStyles = false;

                dgvPuntosVenta.ColumnHeadersDefaultCellStyle.BackColor =
                Configuracion.Colores.BackColorPrincipalGrillaFacturador;

                dgvPuntosVenta.BackgroundColor =
                    Configuracion.Colores.BackColorPrincipalGrillasGenerales;

                cmbTipoEmisión.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                txtNumeroPuntoVenta.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            #endregion

            var items = new List<string>();

            // Fills the combo in enum order. Its positions map back to stored emission types in
            // btnAgregar_Click through tipos_emision_combo, filled alongside.
            foreach (Objetos.PuntoVenta.TipoEmision te in Enum.GetValues(typeof (Objetos.PuntoVenta.TipoEmision)))
            {
                // Value 0 is never offered, so a new point of sale can only get a nonzero emission
                // type from the combo.
                if ((int) te != 0)
                {
                    string descripcion =
                        PuntoVentaNegocio.ObtenerDescripcionTipoEmisionID((short) te, Documento.SexoDocumento.Masculino);

                    // Types with no description are skipped as well, so a combo position need not
                    // equal the enum value or value minus one; the parallel list keeps the real
                    // value for each position.
                    if (!string.IsNullOrEmpty(descripcion))
                    {
                        items.Add(descripcion);
                        tipos_emision_combo.Add((short) te);
                    }
                }
            }

            // Binding a plain string list means SelectedIndex is the only link back to the
            // emission type.
            cmbTipoEmisión.DataSource = items;

            CargarPuntosVentas(false);
        }

        private static frmPuntosVenta _instance;

        /// <summary>
        /// Lazily creates the shared window on the first call and returns the same one until it is
        /// closed.
        /// </summary>
        public static frmPuntosVenta GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmPuntosVenta();
            }

            return _instance;
        }


        /// <summary>
        /// Undoes any selection the grid applies on first display, so no row looks chosen until the
        /// user clicks one.
        /// </summary>
        private void frmPuntosVenta_Shown(object sender, EventArgs e)
        {
            DeseleccionarRows();
            Focus();
        }

        /// <summary>
        /// Refreshes the cached list first (disparaEvento is passed through), then rebuilds a
        /// three-column DataTable from it and rebinds the grid.
        /// </summary>
        private void CargarPuntosVentas(bool disparaEvento = false)
        {
            DatosGenerales.CargarPuntosVenta(disparaEvento);
            DataTable dt = new DataTable();
            DataColumn dc;

            dc = dt.Columns.Add("Id", System.Type.GetType("System.Int16"));
            dc = dt.Columns.Add("Número", System.Type.GetType("System.Int16"));
            dc = dt.Columns.Add("Tipo de emisión", System.Type.GetType("System.String"));

            foreach (Objetos.PuntoVenta pVenta in DatosGenerales.puntos_venta)
            {
                // The third column stores the readable description rather than the numeric type,
                // so the grid cannot recover the type code from a row.
                dt.Rows.Add(new object[] {pVenta.Id, pVenta.Numero, PuntoVentaNegocio.ObtenerDescripcionTipoEmisionID(pVenta.Tipo_emision, Documento.SexoDocumento.Masculino)});
            }

            dgvPuntosVenta.DataSource = dt;
            foreach (DataGridViewColumn column in dgvPuntosVenta.Columns)
            {
                string columnName = column.Name;
                // Only "Tipo de emisión" and "Número" stay visible; every other column, here just
                // Id, is hidden but still readable through Cells["Id"].
                if (columnName == "Tipo de emisión")
                {
                    column.ToolTipText = "Tipo de emisión";
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                else if (columnName == "Número")
                {
                    column.ToolTipText = "Número";
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                }
                else
                {
                    column.Visible = false;
                }

                // Programmatic sort mode means clicking a header does not reorder rows by itself.
                column.SortMode = DataGridViewColumnSortMode.Programmatic;
            }

            foreach (DataGridViewRow row in dgvPuntosVenta.Rows)
            {
                row.Selected = false;
            }
        }

        private void frmPuntosVenta_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        /// <summary>
        /// Adds a point of sale in this order: parse, reject zero, reject duplicates, confirm,
        /// insert, refresh, then open its configuration dialog.
        /// </summary>
        private void btnAgregar_Click(object sender, EventArgs e)
        {
            short n_pventa = 0;

            // Verifica numero de punto de venta
            short.TryParse(txtNumeroPuntoVenta.Text, out n_pventa);
            // TryParse leaves 0 on empty, non-numeric or out-of-range text, so all of those end up
            // at this warning; MaxLength 3 limits valid input to 1 through 999.
            if (n_pventa == 0)
            {
                DialogResult mensaje = MessageBox.Show(this,
                    "El número de punto de venta no puede ser igual a 0, intente con un número mayor.",
                    "Delta Gestión", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                this.txtNumeroPuntoVenta.SelectAll();
                this.txtNumeroPuntoVenta.Focus();
                return;
            }

            // Checked against the cached list only, so it reflects the last CargarPuntosVentas
            // call.
            Objetos.PuntoVenta puntoVenta = DatosGenerales.puntos_venta.Where(p => p.Numero == n_pventa).FirstOrDefault();
            // Verifica existencia del punto de venta
            if (puntoVenta != null)
            {
                // The "000" format pads the number, e.g. 7 is shown as "007".
                DialogResult mensaje = MessageBox.Show(this, "El punto de venta " + n_pventa.ToString("000") + " ya se encuentra registrado.",
                    "Delta Gestión", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                this.txtNumeroPuntoVenta.SelectAll();
                this.txtNumeroPuntoVenta.Focus();
                return;
            }

            // The emission type is the one listed at the combo position (0 with none selected).
            Objetos.PuntoVenta punto_venta = new Objetos.PuntoVenta
            {
                Numero = n_pventa,
                Tipo_emision = tipos_emision_combo.ElementAtOrDefault(cmbTipoEmisión.SelectedIndex),
                Nombre_fantasia = Configuracion.Parametros.Fantasia,
                Linea_domicilio = Utils.ConcatenarDomicilio(Configuracion.Parametros.Domicilio, Configuracion.Parametros.Localidad, Configuracion.Parametros.Provincia),
                Linea_saldo_pendiente = "Consulte en la página web http://www.melreza.com.py/pago_online/ para ver el link de pago en línea. El usuario y contraseña es su cédula de identidad sin puntos.",
                Forzar_cierre_z = true,
                Activo = true
            };

            // Tipo_emision_desc is read from the object before insertion, so it depends only on
            // the Tipo_emision just set.
            string mensajeDRePE = "Se instalará el punto de expedición:" + Environment.NewLine +
                                                Environment.NewLine +
                                                "- Número: " + punto_venta.Numero.ToString("000") + Environment.NewLine +
                                                "- Tipo de emisión: " + punto_venta.Tipo_emision_desc;

            // Desea continuar
            if (MessageBox.Show(mensajeDRePE, "Delta Gestión", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) !=
                DialogResult.OK)
            {
                // Cancelling here leaves the typed number in place and writes nothing.
                return;
            }

            // Inserta el punto de venta
            short id_pventa = PuntoVentaNegocio.InsertarPuntoVenta(punto_venta);

            // Limpia value
            this.txtNumeroPuntoVenta.ResetText();

            //Desplegar nuevamente
            Configuracion.CargarParametros();
            // Called with the default false, so the reload of the shared list does not pass
            // disparaEvento as true.
            CargarPuntosVentas();

            // The dialog receives the same object built above, not one reloaded by Id.
            frmConfigurarPuntoVenta frmConfigPuntoVenta = new frmConfigurarPuntoVenta(punto_venta);
            DialogResult resultado = frmConfigPuntoVenta.ShowDialog(null, false);
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            eliminar();
        }

        /// <summary>
        /// Works on the single selected row; its cells are read by position in the DataTable order:
        /// Id, Número, emission description.
        /// </summary>
        private void eliminar()
        {
            //Validar escenario en el cual el punto de venta no se pueda borrar
            if (dgvPuntosVenta.SelectedRows.Count > 0)
            {
                // A row with no Id value is silently ignored.
                if (dgvPuntosVenta.SelectedRows[0].Cells["Id"].Value == null)
                    return;

                // pv takes the hidden Id, which is the key used both for the document lookup and
                // for the delete.
                short pv = Convert.ToInt16(dgvPuntosVenta.SelectedRows[0].Cells[0].Value);
                short idp = Convert.ToInt16(dgvPuntosVenta.SelectedRows[0].Cells[1].Value);
                string numeroPVenta = dgvPuntosVenta.SelectedRows[0].Cells[2].Value.ToString();

                if (MessageBox.Show("Desea borrar el punto de venta " + idp + " - " + numeroPVenta + "?", "Atención", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    int tipo_emision = 0;
                    int criterio_rango_fecha = 0;
                    DateTime? fecha_desde = null;
                    DateTime? fecha_hasta = null;

                    List<Documento.TipoDocum> ignoraTipo = null;
                    // Looks up documents for this point of sale id with all emission types and
                    // regimes; any result blocks the deletion.
                    List<Objetos.Documento> docs = DocumentoNegocio.CargarDocumentos((DocumentoNegocio.Cargar)criterio_rango_fecha, tipo_emision, fecha_desde, fecha_hasta, ignoraTipo, 0, false, pv, Objetos.PuntoVenta.TipoEmision.Todos, false, false, false, false, null, false, Documento.RegimenDocumento.Todos, false, 0, string.Empty);
                    if (docs.Count > 0)
                    {
                        string mensaje =
                            "No puede eliminar el punto de venta ya que tiene documentos asociados:" +
                            Environment.NewLine + Environment.NewLine +
                            "Número de documentos eliminados: " + docs.Count +
                            "\nPara poder eliminar el punto de venta, elimínelos manualmente.";

                        DialogResult dlg = MessageBox.Show(mensaje, "Atención", MessageBoxButtons.OK,
                            MessageBoxIcon.Question);
                        return;
                    }

                    // Elimina el punto de venta
                    PuntoVentaNegocio.EliminarPuntoVenta(new Objetos.PuntoVenta { Id = pv });
                    // Rebinding after the delete removes the row from the grid and refreshes the
                    // cached list.
                    CargarPuntosVentas();
                }
                return;
            }
            else
            {
                // Reached when no row is selected; nothing is deleted.
                DialogResult result = MessageBox.Show("El punto de venta no se puede eliminar porque es unica",
                    "Atención", MessageBoxButtons.OK,
                    MessageBoxIcon.Question);
            }
            
        }

        /// <summary>
        /// Opens configuration for the selected row, built from its Id; any exception is caught and
        /// dropped, so the dialog simply does not appear.
        /// </summary>
        private void dgvPuntosVenta_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvPuntosVenta.Rows != null && dgvPuntosVenta.Rows.Count > 0)
            {
                if (dgvPuntosVenta.SelectedRows.Count > 0)
                {
                    try
                    {
                        frmConfigurarPuntoVenta frmConfigPuntoVenta = new frmConfigurarPuntoVenta(
                            new Objetos.PuntoVenta(Convert.ToInt16(dgvPuntosVenta.SelectedRows[0].Cells["Id"].Value)));
                        DialogResult resultado = frmConfigPuntoVenta.ShowDialog(null,false);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Removing before adding keeps the key filter from being attached more than once to a
        /// reused editing control.
        /// </summary>
        private void dgvPuntosVenta_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= ColumnaNumerica_KeyPress;

            // The filter is attached only while the current cell is in the column headed "Número".
            if (Equals(dgvPuntosVenta.Columns[dgvPuntosVenta.CurrentCell.ColumnIndex].HeaderCell.Value, "Número") || Equals(dgvPuntosVenta.Columns[dgvPuntosVenta.CurrentCell.ColumnIndex].HeaderCell.Value, "Número"))
            {
                if (e.Control != null)
                {
                    e.Control.KeyPress += ColumnaNumerica_KeyPress;
                }
            }
        }

        /// <summary>
        /// Accepts digits, control keys, comma and period; every other key is discarded, and a
        /// period is turned into a comma.
        /// </summary>
        private void ColumnaNumerica_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
            {
                if (e.KeyChar != ',' && e.KeyChar != '.')
                {
                    e.Handled = true;
                    return;
                }
            }
            if (e.KeyChar == '.')
            {
                e.KeyChar = ',';
            }
        }

        /// <summary>
        /// An empty grid and a grid with no selected row both end with the same warning.
        /// </summary>
        private void btnConfigurar_Click(object sender, EventArgs e)
        {
            if (dgvPuntosVenta.Rows.Count < 1)
            {
                DialogResult mensaje = MessageBox.Show("Seleccione un punto de venta de la grilla",
                    "Delta Gestión", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (dgvPuntosVenta.SelectedRows.Count > 0)
            {
                frmConfigurarPuntoVenta frmConfigPuntoVenta = new frmConfigurarPuntoVenta(
                        new Objetos.PuntoVenta(Convert.ToInt16(dgvPuntosVenta.SelectedRows[0].Cells["Id"].Value)));
                DialogResult resultado = frmConfigPuntoVenta.ShowDialog(null, false);
                return;
            }

            DialogResult mensajee = MessageBox.Show("Seleccione un punto de venta de la grilla",
                "Delta Gestión", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// A click on blank grid area, where the hit test finds no cell, header or row, clears the
        /// selection.
        /// </summary>
        private void dgvPuntosVenta_MouseClick(object sender, MouseEventArgs e)
        {
            if (dgvPuntosVenta.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
                DeseleccionarRows();
        }

        /// <summary>
        /// With MultiSelect off at most one row is selected, so clearing the first one clears it
        /// all.
        /// </summary>
        private void DeseleccionarRows()
        {
            if (dgvPuntosVenta.SelectedRows != null)
            {
                if (dgvPuntosVenta.SelectedRows.Count > 0)
                {
                    dgvPuntosVenta.SelectedRows[0].Selected = false;
                }
            }
        }

        /// <summary>
        /// Frees designer components before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the layout: a read-only, single-selection, full-row grid with its buttons, and an
        /// entry group with the three-character number box, the emission combo and the add button,
        /// wiring all events used above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPuntosVenta));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnConfigurar = new System.Windows.Forms.Button();
            this.dgvPuntosVenta = new System.Windows.Forms.DataGridView();
            this.btnEliminar = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbTipoEmisión = new ComboBoxEx();
            this.gbxCDC = new System.Windows.Forms.GroupBox();
            this.txtNumeroPuntoVenta = new TextBoxEx();
            this.btnAgregar = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPuntosVenta)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbxCDC.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnConfigurar);
            this.groupBox1.Controls.Add(this.dgvPuntosVenta);
            this.groupBox1.Controls.Add(this.btnEliminar);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 128);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(410, 321);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Puntos de venta";
            // 
            // btnConfigurar
            // 
            this.btnConfigurar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConfigurar.Image = global::DeltaGestion.Properties.Resources.configurar32x32;
            this.btnConfigurar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConfigurar.Location = new System.Drawing.Point(8, 263);
            this.btnConfigurar.Name = "btnConfigurar";
            this.btnConfigurar.Size = new System.Drawing.Size(150, 50);
            this.btnConfigurar.TabIndex = 1;
            this.btnConfigurar.Text = "Configurar";
            this.btnConfigurar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnConfigurar.UseVisualStyleBackColor = true;
            this.btnConfigurar.Click += new System.EventHandler(this.btnConfigurar_Click);
            // 
            // dgvPuntosVenta
            // 
            this.dgvPuntosVenta.AllowUserToAddRows = false;
            this.dgvPuntosVenta.AllowUserToDeleteRows = false;
            this.dgvPuntosVenta.AllowUserToResizeColumns = false;
            this.dgvPuntosVenta.AllowUserToResizeRows = false;
            this.dgvPuntosVenta.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPuntosVenta.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvPuntosVenta.Location = new System.Drawing.Point(8, 22);
            this.dgvPuntosVenta.MultiSelect = false;
            this.dgvPuntosVenta.Name = "dgvPuntosVenta";
            this.dgvPuntosVenta.ReadOnly = true;
            this.dgvPuntosVenta.RowHeadersVisible = false;
            this.dgvPuntosVenta.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvPuntosVenta.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPuntosVenta.Size = new System.Drawing.Size(394, 235);
            this.dgvPuntosVenta.TabIndex = 0;
            this.dgvPuntosVenta.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPuntosVenta_CellDoubleClick);
            this.dgvPuntosVenta.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvPuntosVenta_EditingControlShowing);
            this.dgvPuntosVenta.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvPuntosVenta_MouseClick);
            // 
            // btnEliminar
            // 
            this.btnEliminar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEliminar.Image = global::DeltaGestion.Properties.Resources.eliminar32x32;
            this.btnEliminar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEliminar.Location = new System.Drawing.Point(252, 263);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(150, 50);
            this.btnEliminar.TabIndex = 2;
            this.btnEliminar.Text = "Eliminar";
            this.btnEliminar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEliminar.UseVisualStyleBackColor = true;
            this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.groupBox2);
            this.groupBox3.Controls.Add(this.gbxCDC);
            this.groupBox3.Controls.Add(this.btnAgregar);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(12, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(410, 110);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Nuevo punto de venta";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmbTipoEmisión);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(124, 22);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(180, 70);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Tipo de emisión";
            // 
            // cmbTipoEmisión
            // 
            this.cmbTipoEmisión.CancelKeys = false;
            this.cmbTipoEmisión.DisplayMember = "Descripcion";
            this.cmbTipoEmisión.FormattingEnabled = true;
            this.cmbTipoEmisión.Location = new System.Drawing.Point(8, 28);
            this.cmbTipoEmisión.Name = "cmbTipoEmisión";
            this.cmbTipoEmisión.Size = new System.Drawing.Size(164, 24);
            this.cmbTipoEmisión.TabIndex = 0;
            this.cmbTipoEmisión.Tag = "TipoEmision";
            // 
            // gbxCDC
            // 
            this.gbxCDC.Controls.Add(this.txtNumeroPuntoVenta);
            this.gbxCDC.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxCDC.Location = new System.Drawing.Point(8, 22);
            this.gbxCDC.Name = "gbxCDC";
            this.gbxCDC.Size = new System.Drawing.Size(110, 70);
            this.gbxCDC.TabIndex = 0;
            this.gbxCDC.TabStop = false;
            this.gbxCDC.Text = "Número";
            // 
            // txtNumeroPuntoVenta
            // 
            this.txtNumeroPuntoVenta.IsNumeric = true;
            this.txtNumeroPuntoVenta.Location = new System.Drawing.Point(8, 28);
            this.txtNumeroPuntoVenta.MaxLength = 3;
            this.txtNumeroPuntoVenta.Name = "txtNumeroPuntoVenta";
            this.txtNumeroPuntoVenta.Size = new System.Drawing.Size(94, 22);
            this.txtNumeroPuntoVenta.TabIndex = 0;
            // 
            // btnAgregar
            // 
            this.btnAgregar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAgregar.Image = global::DeltaGestion.Properties.Resources.agregar32x32;
            this.btnAgregar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAgregar.Location = new System.Drawing.Point(310, 30);
            this.btnAgregar.Name = "btnAgregar";
            this.btnAgregar.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnAgregar.Size = new System.Drawing.Size(92, 62);
            this.btnAgregar.TabIndex = 2;
            this.btnAgregar.Text = "Agregar";
            this.btnAgregar.UseVisualStyleBackColor = true;
            this.btnAgregar.Click += new System.EventHandler(this.btnAgregar_Click);
            // 
            // frmPuntosVenta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(434, 461);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPuntosVenta";
            this.Text = "Puntos de venta";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPuntosVenta_FormClosing);
            this.Shown += new System.EventHandler(this.frmPuntosVenta_Shown);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPuntosVenta)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.gbxCDC.ResumeLayout(false);
            this.gbxCDC.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
