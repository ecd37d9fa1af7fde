/*
 * Lists IVA rates in a grid where they can be added, edited in place and deleted, and keeps one
 * open window through GetInstance, which is cleared again when the form closes. Once the form is
 * shown, CargarIVAS binds the rates from TablasGeneralesNegocio and sets each column's header and
 * read-only flag from its data property. Adding and deleting call TablasGeneralesNegocio, then
 * refresh DatosGenerales before reloading the grid. An edited cell saves its whole row when
 * editing ends. Cells are read by position through Enumeradores.IVA, so the bound column order
 * must match that enum.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public class frmTablaIVA : FormEx
    {
        public frmTablaIVA()
        {
            InitializeComponent();
        }

        // Metodo para controlar que solo exista una instancia del formulario
        private static frmTablaIVA _instance;
        /// <summary>
        /// Lazily creates the form on first call and returns the same object until FormClosing sets
        /// _instance back to null, after which the next call builds a new one.
        /// </summary>
        public static frmTablaIVA GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmTablaIVA();
            }
            return _instance;
        }

        private void frmTablaIVA_Move(object sender, EventArgs e)
        {
            VerificarPosicion();
        }

        /// <summary>
        /// Keeps the window inside the screen's bounds, runs on every Move, and corrects X before
        /// Y. For example, on a 1920-wide screen a 555-wide form moved to X 1500 overflows (1500 +
        /// 555 = 2055), so it is set to 1920 − 555 − the caption height. A negative X or Y becomes
        /// 5.
        /// </summary>
        private void VerificarPosicion()
        {
            Point ubic = this.Location;
            if (ubic.X + this.Size.Width > Screen.FromControl(this).Bounds.Width)
            {
                int posicionX = Screen.FromControl(this).Bounds.Width - this.Size.Width - SystemInformation.CaptionHeight;
                ubic = this.Location;
                Point p = new Point(posicionX, ubic.Y);
                this.Location = p;
            }

            //Verifica si se asigna en la posicion X un numero negativo y lo corrige
            ubic = this.Location;
            if (ubic.X < 0)
            {
                int posicionX = 5;
                ubic = this.Location;
                Point p = new Point(posicionX, ubic.Y);
                this.Location = p;
            }

            // The caption height is subtracted here and again in the new Y, so the form may extend
            // a little past the bottom before it is moved.
            if (this.Location.Y + this.Size.Height - SystemInformation.CaptionHeight > Screen.FromControl(this).Bounds.Height)
            {
                int posicionY = Screen.FromControl(this).Bounds.Height - this.Size.Height - SystemInformation.CaptionHeight;
                ubic = this.Location;
                Point p = new Point(ubic.X, posicionY);
                this.Location = p;
            }

            //Verifica si se le asigno en la posicion Y un numero negativo y lo corrige
            if (this.Location.Y < 0)
            {
                ubic = this.Location;
                ubic.Y = 5;
                this.Location = ubic;
            }
        }

        private void frmTablaIVA_Shown(object sender, EventArgs e)
        {
            // Lets pending messages run, so the form is painted before the rate load blocks the UI
            // thread.
            Application.DoEvents();
            CargarIVAS();
            this.Focus();
        }

        /// <summary>
        /// Rebinds the grid to a fresh table on each call, so column settings are applied again
        /// after every add or delete. Id and Nombre end up read-only, while Porcentaje and any
        /// column not listed stay editable.
        /// </summary>
        private void CargarIVAS()
        {
            dgvIVAS.DataSource = TablasGeneralesNegocio.ObtenerTablaIVAS();
            foreach (DataGridViewColumn columna in dgvIVAS.Columns)
            {
                // The ivas columns come back in lower case (id, nombre, porcentaje).
                string nombre = columna.DataPropertyName.ToLowerInvariant();
                switch (nombre)
                {
                    case "id":
                        columna.HeaderText = "Id";
                        columna.ReadOnly = (true);
                        columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        break;
                    case "nombre":
                        columna.HeaderText = "Nombre IVA";
                        columna.ReadOnly = (true);
                        columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        break;
                    case "porcentaje":
                        // The numeric filter in EditingControlShowing looks for this header.
                        columna.HeaderText = "Porcentaje";
                        columna.ReadOnly = (false);
                        break;
                    default:
                        columna.ReadOnly = (false);
                        break;
                }
            }
            // Runs after the switch, so every column, including ones with no case, is locked
            // against resizing.
            foreach (DataGridViewColumn columna in dgvIVAS.Columns)
            {
                columna.Resizable = DataGridViewTriState.False;
            }
        }

        private void dgvIVAS_KeyDown(object sender, KeyEventArgs e)
        {
            // Up and Down wrap around: Down from the last row goes to the first, Up from the first
            // goes to the last. With no rows nothing happens.
            if (e.KeyCode == Keys.Down)
            {
                // Setting SuppressKeyPress also marks the key as handled, so the grid's own arrow
                // movement never runs, even when the grid has no rows.
                e.SuppressKeyPress = true;
                if (dgvIVAS.Rows.Count == 0)
                    return;
                if (dgvIVAS.SelectedRows.Count == 0)
                {
                    dgvIVAS.Rows[0].Selected = true;
                }
                else if (dgvIVAS.SelectedRows[0].Index + 1 == dgvIVAS.Rows.Count)
                {
                    dgvIVAS.Rows[0].Selected = true;
                }
                else
                {
                    dgvIVAS.Rows[dgvIVAS.SelectedRows[0].Index + 1].Selected = true;
                }
            }
            else if (e.KeyCode == Keys.Up)
            {
                e.SuppressKeyPress = true;
                if (dgvIVAS.Rows.Count == 0)
                    return;
                if (dgvIVAS.SelectedRows.Count == 0)
                {
                    dgvIVAS.Rows[dgvIVAS.Rows.Count - 1].Selected = true;
                }
                else if (dgvIVAS.SelectedRows[0].Index == 0)
                {
                    dgvIVAS.Rows[dgvIVAS.Rows.Count - 1].Selected = true;
                }
                else
                {
                    dgvIVAS.Rows[dgvIVAS.SelectedRows[0].Index - 1].Selected = true;
                }
            }
        }

        private void frmTablaIVA_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        /// <summary>
        /// A click on empty grid space, where the hit test finds no cell, row or header, clears
        /// every row selection, leaving eliminar with nothing to delete.
        /// </summary>
        private void dgvIVAS_MouseClick(object sender, MouseEventArgs e)
        {
            if (dgvIVAS.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                foreach (DataGridViewRow row in dgvIVAS.Rows)
                {
                    dgvIVAS.Rows[row.Index].Selected = false;
                }
            }
        }

        /// <summary>
        /// Inserts only when the text parses and, formatted back, equals the text exactly. "21"
        /// passes, but " 21" parses under NumberStyles.Any and formats as "21", so nothing is saved
        /// and no message is shown. Nombre is sent as typed, even when empty.
        /// </summary>
        private void btnAgregar_Click(object sender, EventArgs e)
        {
            if (!txtPorcentual.Text.EsNumerico())
            {
                DialogResult r = MessageBox.Show("El porcentaje tiene que ser numérico", "Atención.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {
                decimal porcentual = decimal.Parse(txtPorcentual.Text, System.Globalization.NumberStyles.Any);

                if (porcentual.ToString() == txtPorcentual.Text)
                {
                    short insert = TablasGeneralesNegocio.InsertarIVA(new IVA() { Nombre = txtNombre.Text, Porcentaje = porcentual });

                    txtNombre.Text = string.Empty;
                    txtPorcentual.Text = string.Empty;

                    // The shared rate list is reloaded before the grid, so other screens see the
                    // new rate too.
                    DatosGenerales.CargarIVAS();
                    CargarIVAS();
                }
            }
        }

        private void dgvIVAS_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            // Se asigna a eliminar() la eliminación de los datos
            eliminar();
        }

        /// <summary>
        /// Works on SelectedRows[0], which is the only selected row because the grid has
        /// MultiSelect off and FullRowSelect on. The confirmation adds the name and percentage
        /// lines only when those cells hold non-empty text. With no row selected it shows an error
        /// box and deletes nothing.
        /// </summary>
        private void eliminar()
        {
            if (dgvIVAS.SelectedRows.Count > 0)
            {
                string nombreIVA = string.Empty;
                string descripcionIVA = string.Empty;

                if (dgvIVAS.SelectedRows[0].Cells[Enumeradores.IVA.Nombre.GetHashCode()].Value != null)
                {
                    if (!string.IsNullOrEmpty(dgvIVAS.SelectedRows[0].Cells[Enumeradores.IVA.Nombre.GetHashCode()].Value.ToString()))
                    {
                        nombreIVA = string.Format(Textos.Listados.ListadoNombre.GetDescripcion(), dgvIVAS.SelectedRows[0].Cells[Enumeradores.IVA.Nombre.GetHashCode()].Value.ToString());
                    }
                }
                if (dgvIVAS.SelectedRows[0].Cells[Enumeradores.IVA.Porcentaje.GetHashCode()].Value != null)
                {
                    if (!string.IsNullOrEmpty(dgvIVAS.SelectedRows[0].Cells[Enumeradores.IVA.Porcentaje.GetHashCode()].Value.ToString()))
                    {
                        descripcionIVA = string.Format(Textos.Listados.ListadoPorcentaje.GetDescripcion(), dgvIVAS.SelectedRows[0].Cells[Enumeradores.IVA.Porcentaje.GetHashCode()].Value.ToString());
                    }
                }

                DialogResult d = MessageBox.Show(Textos.Generico.MensajeEliminarRegistro.GetDescripcion() + "\n" + nombreIVA + descripcionIVA,
                                Textos.Generico.TituloAviso.GetDescripcion(),
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question);

                if (d == DialogResult.Yes)
                {
                    // Unboxing to short throws unless the Id cell holds exactly a short.
                    TablasGeneralesNegocio.EliminarIVA(new IVA() { Id = (short)(dgvIVAS.SelectedRows[0].Cells[Enumeradores.IVA.Id.GetHashCode()].Value) });
                    DatosGenerales.CargarIVAS();
                    CargarIVAS();
                }
            }
            else
            {
                DialogResult r = MessageBox.Show(Textos.Generico.NoSePuedeEliminarUnicoRegistro.GetDescripcion(),
                    Textos.Generico.TituloAviso.GetDescripcion(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private void dgvIVAS_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Id and Nombre are read-only; a double click only starts editing in columns marked
            // editable.
            dgvIVAS.BeginEdit(true);
        }

        /// <summary>
        /// The grid reuses editing controls across cells, so the handler is removed first. This
        /// keeps it from stacking up, and it stays off for columns whose header is neither
        /// Porcentaje nor Comisión.
        /// </summary>
        private void dgvIVAS_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= new KeyPressEventHandler(ColumnaNumerica_KeyPress);
            if (dgvIVAS.Columns[dgvIVAS.CurrentCell.ColumnIndex].HeaderText.Equals("Porcentaje") || dgvIVAS.Columns[dgvIVAS.CurrentCell.ColumnIndex].HeaderText.Equals("Comisión"))
            {
                if (e.Control != null)
                {
                    e.Control.KeyPress += new KeyPressEventHandler(ColumnaNumerica_KeyPress);
                }
            }
        }

        /// <summary>
        /// Blocks any key other than digits, control keys, ',' and '.', and turns '.' into ','.
        /// Typing "21.5" gives "21,5".
        /// </summary>
        private void ColumnaNumerica_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar))
            {
                if (!char.IsControl(e.KeyChar))
                {
                    if (e.KeyChar != ',')
                    {
                        if (e.KeyChar != '.')
                        {
                            e.Handled = (true);
                            return;
                        }
                    }
                }
            }
            if (e.KeyChar == '.')
            {
                e.KeyChar = ',';
            }
        }

        /// <summary>
        /// Switches the grid's default cell colours between the editing and the idle pair from
        /// ModuloVentas.
        /// </summary>
        private void coloresEdicion(bool estado)
        {
            if (estado)
            {
                dgvIVAS.DefaultCellStyle.BackColor = ModuloVentas.ColorGrillaEditando;
                dgvIVAS.DefaultCellStyle.SelectionForeColor = ModuloVentas.ColorLetraGrillaEditando;
                return;
            }
            dgvIVAS.DefaultCellStyle.BackColor = ModuloVentas.ColorGrillaNoEditando;
            dgvIVAS.DefaultCellStyle.SelectionForeColor = ModuloVentas.ColorLetraGrillaNoEditando;
        }

        /// <summary>
        /// The row index comes from the event, so the row saved is the one that was edited, not the
        /// current selection.
        /// </summary>
        private void dgvIVAS_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Every edit ends with a write of the whole row; the casts require Id to be short,
            // Nombre a string and Porcentaje a decimal, so an empty cell stops the save with an
            // exception.
            // The stored rate is loaded first, so the update keeps its subtipo,
            // identificacion_interna and orden.
            IVA iva = new IVA((short)(dgvIVAS.Rows[e.RowIndex].Cells[Enumeradores.IVA.Id.GetHashCode()].Value));
            iva.Nombre = (string)(dgvIVAS.Rows[e.RowIndex].Cells[Enumeradores.IVA.Nombre.GetHashCode()].Value);
            iva.Porcentaje = (decimal)(dgvIVAS.Rows[e.RowIndex].Cells[Enumeradores.IVA.Porcentaje.GetHashCode()].Value);
            TablasGeneralesNegocio.ActualizarIVA(iva);
        }

        /// <summary>
        /// components is disposed only when it is not null.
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

        #region Designer generated code

        /// <summary>
        /// Method required for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTablaIVA));
            this.btnEliminar = new System.Windows.Forms.Button();
            this.btnAgregar = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvIVAS = new System.Windows.Forms.DataGridView();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtPorcentual = new DeltaGestion.TextBoxEx();
            this.gbxCDC = new System.Windows.Forms.GroupBox();
            this.txtNombre = new DeltaGestion.TextBoxEx();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIVAS)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbxCDC.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnEliminar
            // 
            this.btnEliminar.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEliminar.Image = global::DeltaGestion.Properties.Resources.eliminar32x32;
            this.btnEliminar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEliminar.Location = new System.Drawing.Point(14, 23);
            this.btnEliminar.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(134, 38);
            this.btnEliminar.TabIndex = 95;
            this.btnEliminar.Text = "     Eliminar";
            this.btnEliminar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEliminar.UseVisualStyleBackColor = true;
            this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
            // 
            // btnAgregar
            // 
            this.btnAgregar.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAgregar.Image = global::DeltaGestion.Properties.Resources.agregar32x32;
            this.btnAgregar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAgregar.Location = new System.Drawing.Point(14, 23);
            this.btnAgregar.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnAgregar.Name = "btnAgregar";
            this.btnAgregar.Size = new System.Drawing.Size(134, 38);
            this.btnAgregar.TabIndex = 77;
            this.btnAgregar.Text = "     Agregar";
            this.btnAgregar.UseVisualStyleBackColor = true;
            this.btnAgregar.Click += new System.EventHandler(this.btnAgregar_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvIVAS);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.groupBox1.Location = new System.Drawing.Point(15, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(332, 122);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            // 
            // dgvIVAS
            // 
            this.dgvIVAS.AllowUserToAddRows = false;
            this.dgvIVAS.AllowUserToDeleteRows = false;
            this.dgvIVAS.AllowUserToResizeColumns = false;
            this.dgvIVAS.AllowUserToResizeRows = false;
            this.dgvIVAS.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvIVAS.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvIVAS.Location = new System.Drawing.Point(198, 17);
            this.dgvIVAS.MultiSelect = false;
            this.dgvIVAS.Name = "dgvIVAS";
            this.dgvIVAS.ReadOnly = false;
            this.dgvIVAS.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvIVAS.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvIVAS.Size = new System.Drawing.Size(121, 97);
            this.dgvIVAS.TabIndex = 92;
            this.dgvIVAS.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvIVAS_CellDoubleClick);
            this.dgvIVAS.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvIVAS_CellEndEdit);
            this.dgvIVAS.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvIVAS_EditingControlShowing);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.groupBox2);
            this.groupBox3.Controls.Add(this.gbxCDC);
            this.groupBox3.Controls.Add(this.btnAgregar);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(375, 16);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(163, 122);
            this.groupBox3.TabIndex = 95;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Nuevo IVA";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtPorcentual);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(12, 54);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(135, 40);
            this.groupBox2.TabIndex = 92;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Porcentaje";
            // 
            // txtPorcentual
            // 
            this.txtPorcentual.IsDecimalNumeric = true;
            this.txtPorcentual.Location = new System.Drawing.Point(7, 14);
            this.txtPorcentual.Multiline = true;
            this.txtPorcentual.Name = "txtPorcentual";
            this.txtPorcentual.Size = new System.Drawing.Size(123, 20);
            this.txtPorcentual.TabIndex = 0;
            this.txtPorcentual.Tag = "descripciones";
            // 
            // gbxCDC
            // 
            this.gbxCDC.Controls.Add(this.txtNombre);
            this.gbxCDC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxCDC.Location = new System.Drawing.Point(12, 9);
            this.gbxCDC.Name = "gbxCDC";
            this.gbxCDC.Size = new System.Drawing.Size(135, 42);
            this.gbxCDC.TabIndex = 93;
            this.gbxCDC.TabStop = false;
            this.gbxCDC.Text = "Nombre";
            // 
            // txtNombre
            // 
            this.txtNombre.Location = new System.Drawing.Point(7, 15);
            this.txtNombre.Multiline = true;
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new System.Drawing.Size(123, 20);
            this.txtNombre.TabIndex = 0;
            this.txtNombre.Tag = "descripciones";
            // 
            // frmTablaIVA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(555, 150);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnEliminar);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTablaIVA";
            this.Text = "Tabla IVA";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTablaIVA_FormClosing);
            this.Shown += new System.EventHandler(this.frmTablaIVA_Shown);
            this.Move += new System.EventHandler(this.frmTablaIVA_Move);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvIVAS)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gbxCDC.ResumeLayout(false);
            this.gbxCDC.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnAgregar;
        private System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private TextBoxEx txtPorcentual;
        private System.Windows.Forms.GroupBox gbxCDC;
        private TextBoxEx txtNombre;
        /// <summary>
        /// Configured with EditOnEnter, single full-row selection and no user-added rows, so every
        /// row is a stored rate.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvIVAS;

        // Texts of the delete confirmation.
        private static class Textos
        {
            /// <summary>
            /// Wraps a fixed string, and GetDescripcion returns it unchanged.
            /// </summary>
            public sealed class Texto
            {
                private readonly string texto;
                public Texto(string texto) { this.texto = texto; }
                public string GetDescripcion() { return texto; }
            }

            public static class Listados
            {
                /// <summary>
                /// Ends with a newline, so in the confirmation the percentage appears on the line
                /// under the name, e.g. "Nombre: General" then "Porcentaje: 21".
                /// </summary>
                public static readonly Texto ListadoNombre = new Texto("Nombre: {0}" + Environment.NewLine);
                public static readonly Texto ListadoPorcentaje = new Texto("Porcentaje: {0}");
            }

            public static class Generico
            {
                public static readonly Texto MensajeEliminarRegistro = new Texto("¿Desea eliminar el registro?");
                /// <summary>
                /// The title comes from Mensajes.msgTitAviso and is read once, when this class is
                /// first used.
                /// </summary>
                public static readonly Texto TituloAviso = new Texto(Mensajes.msgTitAviso);
                public static readonly Texto NoSePuedeEliminarUnicoRegistro = new Texto("No se puede eliminar el único registro.");
            }
        }

        // Grid colours while a rate is edited and while it is not (coloresEdicion).
        private static class ModuloVentas
        {
            /// <summary>
            /// The editing background follows the configured focus colour, and the other three are
            /// system colours.
            /// </summary>
            public static Color ColorGrillaEditando { get { return Configuracion.Colores.BackColorFocus; } }
            public static Color ColorLetraGrillaEditando { get { return SystemColors.ControlText; } }
            public static Color ColorGrillaNoEditando { get { return SystemColors.Window; } }
            public static Color ColorLetraGrillaNoEditando { get { return SystemColors.HighlightText; } }
        }
    }
}
