/*
 * Shows the cheques that still have a pending balance for one payment method and lets the user
 * pick one of them. The constructor stores the caller's list of cheques already chosen, and
 * CargarCheques builds cheques_disponibles from it, leaving out any cheque whose Id is already in
 * that list. FormatearGrillaCheques then binds that list to the grid. Picking a row by button,
 * double-click or Enter runs seleccionar, which appends a new DocumentoPago to the caller's list,
 * sets ultimo_cheque_seleccionado and closes the form. A single static instance is handed out
 * through GetInstance and is cleared when the form closes.
 */
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;


namespace DeltaGestion.GUI
{
    public class frmSeleccionarCheque : FormEx
    {
        /// <summary>
        /// False while the grid is being rebuilt, so the selection changes raised by data binding
        /// do not reach VerificarSeleccion; it is set to true only after the initial rows are
        /// deselected.
        /// </summary>
        bool cargaCompleta = false;
        /// <summary>
        /// Holds the caller's list reference, so Add in seleccionar is visible to the caller; if it
        /// starts as null, seleccionar creates a list that only this field holds.
        /// </summary>
        public List<DocumentoPago> cheques_seleccionados = null;
        private short id_medio_pago;
        public List<DocumentoPago> cheques_disponibles = new List<DocumentoPago>();
        /// <summary>
        /// Set by seleccionar to the cheque just added. It stays null when the form is closed with
        /// Escape before any choice is made.
        /// </summary>
        public DocumentoPago ultimo_cheque_seleccionado = null;
        /// <summary>
        /// Shared by GetInstance and the FormClosing handler. While a form is open, later calls get
        /// that same form and their arguments are not used.
        /// </summary>
        static frmSeleccionarCheque _instance;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbxCarteraCheques;
        private System.Windows.Forms.DataGridView dgvCheques;
        private System.Windows.Forms.Button btnColumnsWidth;
        private System.Windows.Forms.Button btnSeleccionar;

        /// <summary>
        /// InitializeComponent must run first because every later line uses its controls;
        /// CargarCheques runs last because it reads id_medio_pago and cheques_seleccionados.
        /// </summary>
        public frmSeleccionarCheque(List<DocumentoPago> cheques_seleccionados, short id_medio_pago)
        {
            InitializeComponent();
            this.TopMost = true;
            dgvCheques.Visible = true;
            dgvCheques.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

            try
            {
                // DoubleBuffered is a protected property of DataGridView, so it is set through
                // reflection; any failure is ignored and the grid simply draws without it.
                typeof(DataGridView).InvokeMember(
                "DoubleBuffered",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty,
                null,
                dgvCheques,
                new object[] { true });
            }
            catch { }
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                gbxCarteraCheques.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                dgvCheques.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
            }

            this.id_medio_pago = id_medio_pago;
            this.cheques_seleccionados = cheques_seleccionados;

            CargarCheques();
        }

        /// <summary>
        /// Builds the form only when no instance exists; _instance is reset to null in
        /// frmSeleccionarCheque_FormClosing so the next call creates a fresh form.
        /// </summary>
        public static frmSeleccionarCheque GetInstance(List<DocumentoPago> cheques_seleccionados, short id_medio_pago)
        {
            if (_instance == null)
            {
                _instance = new frmSeleccionarCheque(cheques_seleccionados, id_medio_pago);
            }
            return _instance;
        }

        private void frmSeleccionarCheque_Shown(object sender, EventArgs e)
        {

        }

        private void CargarCheques()
        {
            // When cheques_seleccionados is null, the Where call throws, the empty catch swallows
            // it and the cheque is added, so every pending cheque is listed.
            foreach (DocumentoPago cheque in DocumentoNegocio.ObtenerPagosConSaldoPendiente(DeltaGestion.Objetos.Cuenta.TipoComposicion.Cheque, id_medio_pago))
            {
                try
                {
                    DocumentoPago cheque_encontrado = cheques_seleccionados.Where(c => c.Id == cheque.Id).FirstOrDefault();
                    if (cheque_encontrado != null && cheque_encontrado.Id == cheque.Id)
                    {
                        continue;
                    }
                }
                catch { }
                cheques_disponibles.Add(cheque);
            }
            FormatearGrillaCheques();
        }

        /// <summary>
        /// The columns are generated by binding the grid to DocumentoPago objects, so each column
        /// name is a property name; the switch sets headers and formats, and hides every column it
        /// does not name.
        /// </summary>
        private void FormatearGrillaCheques()
        {
            cargaCompleta = false;
            // Clearing DataSource and Columns first means repeated calls rebuild the columns
            // instead of piling them up.
            dgvCheques.DataSource = null;
            dgvCheques.Columns.Clear();

            dgvCheques.AutoSize = false;
            dgvCheques.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvCheques.AllowUserToResizeColumns = false;
            dgvCheques.RowHeadersVisible = false;
            dgvCheques.DataSource = cheques_disponibles;
            dgvCheques.RowHeadersVisible = false;
            dgvCheques.Columns["Emision"].Width = 100;
            dgvCheques.Columns["PuntoVenta"].Width = 60;
            dgvCheques.Columns["Numero"].Width = 120;
            dgvCheques.Columns["Entidad"].Width = 130;
            dgvCheques.Columns["Detalles"].Width = 190;
            dgvCheques.Columns["Monto"].Width = 100;

            foreach (DataGridViewColumn column in dgvCheques.Columns)
            {
                string column_name = column.Name;
                switch (column_name)
                {
                    // Emision is shown under the "Fecha" header with a date format.
                    case "Emision":
                        column.HeaderText = "Fecha";
                        column.DefaultCellStyle.Format = "dd/MM/yyyy";
                        column.Width = 100;
                        break;
                    case "PuntoVenta":
                        column.HeaderText = "Punto Venta";
                        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        column.Width = 70;
                        break;
                    case "Numero":
                        column.HeaderText = "Nº";
                        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        column.Width = 100;
                        break;
                    case "Entidad":
                        column.HeaderText = "Banco";
                        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        column.Width = 130;
                        break;
                    case "Detalles":
                        column.HeaderText = "Descripcion";
                        column.DefaultCellStyle.Format = "dd/MM/yyyy";
                        column.Width = 190;
                        break;
                    case "Monto":
                        column.HeaderText = "Importe";
                        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        column.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                        column.Width = 120;
                        break;
                    // Hidden columns still carry their values; seleccionar reads the hidden Id
                    // column to find the chosen cheque.
                    default:
                        column.Visible = false;
                        break;
                }
            }
            // Binding can leave a row selected, and since cargaCompleta is still false at this
            // point, the select button stays disabled as set in InitializeComponent.
            deseleccionarRows();
            revisarScrollbar();
            cargaCompleta = true;
        }

        /// <summary>
        /// With MultiSelect off, at most one row can be selected, so clearing SelectedRows[0]
        /// leaves nothing selected.
        /// </summary>
        private void deseleccionarRows()
        {
            // Deselecciono la fila previamente seleccionada para que no quede ninguna fila seleccionada sin querer
            if (dgvCheques.SelectedRows != null)
            {
                if (dgvCheques.SelectedRows.Count > 0)
                    dgvCheques.SelectedRows[0].Selected = false;
            }
        }

        /// <summary>
        /// Takes the width of the visible vertical scrollbar out of the Numero column; for example,
        /// a 17-pixel bar turns a 100-pixel Numero column into 83 pixels.
        /// </summary>
        private void revisarScrollbar()
        {
            var vScrollBar = dgvCheques.Controls.OfType<VScrollBar>().FirstOrDefault();
            if (vScrollBar != null && vScrollBar.Visible)
            {
                System.Windows.Forms.DataGridViewColumn column;
                column = dgvCheques.Columns["Numero"];
                column.Width = column.Width - vScrollBar.Width;
            }
        }

        private void frmSeleccionarCheque_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        private void CerrarForm()
        {
            this.Close();
        }
        
        /// <summary>
        /// Acts on a button hidden in InitializeComponent. It turns on column resizing and shows
        /// the current column widths.
        /// </summary>
        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            dgvCheques.AllowUserToResizeColumns = true;
            MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvCheques.Columns));
        }

        private void dgvCheques_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on the empty grid background clears the selection, which through
            // RowStateChanged disables the select button.
            if (dgvCheques.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                deseleccionarRows();
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the form without calling seleccionar, so the caller's list is left
            // unchanged.
            if (keyData == Keys.Escape)
            {
                CerrarForm();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnSeleccionar_Click(object sender, EventArgs e)
        {
            seleccionar();
        }
        
        private void seleccionar()
        {
            // Reset first so a failed attempt never leaves an earlier cheque as the result.
            ultimo_cheque_seleccionado = null; //Siempre inicia a null, para indicar el cheque a devolver
            if(dgvCheques.SelectedRows != null && dgvCheques.SelectedRows.Count >= 1)
            {
                int cheque_id = 0;
                if (dgvCheques.SelectedRows.Count > 0)
                {
                    // If the Id cell is empty or not numeric, TryParse leaves cheque_id at 0, and
                    // the else branch shows the message.
                    Int32.TryParse(Convert.ToString(dgvCheques.SelectedRows[0].Cells["Id"].Value), out cheque_id);
                }
                if (cheque_id > 0)
                {
                    // The caller receives a new DocumentoPago built from the Id, not the object
                    // bound to the grid row.
                    DocumentoPago cheque = new DocumentoPago(cheque_id);
                    if (this.cheques_seleccionados == null)
                    {
                        cheques_seleccionados = new List<DocumentoPago>();
                    }
                    this.cheques_seleccionados.Add(cheque);
                    this.ultimo_cheque_seleccionado = cheque;
                    CerrarForm();
                }
                else
                {
                    MessageBox.Show("SeleccionarCheque", "MensajeInformativo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void dgvCheques_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                // Suppressing Enter stops the grid's own handling of the key, so the selected row
                // stays on the one being chosen.
                e.SuppressKeyPress = true;
                seleccionar();
                return;
            }
            else if (e.KeyData == Keys.Down && dgvCheques.Rows.Count > 0)
            {
                e.SuppressKeyPress = true;
                // Down wraps: with no selection or on the last row it goes to row 0. An empty
                // grid is skipped.
                if (dgvCheques.SelectedRows.Count == 0)
                {
                    dgvCheques.Rows[0].Selected = true;
                }
                else if (dgvCheques.SelectedRows[0].Index + 1 == dgvCheques.Rows.Count)
                {
                    dgvCheques.Rows[0].Selected = true;
                }
                else
                {
                    dgvCheques.Rows[dgvCheques.SelectedRows[0].Index + 1].Selected = true;
                }
            }
            else if (e.KeyData == Keys.Up && dgvCheques.Rows.Count > 0)
            {
                e.SuppressKeyPress = true;
                if (dgvCheques.SelectedRows.Count == 0)
                {
                    dgvCheques.Rows[dgvCheques.Rows.Count - 1].Selected = true;
                }
                else if (dgvCheques.SelectedRows[0].Index == 0)
                {
                    // Up on the first row re-selects that row, so Up does not wrap the way Down
                    // does.
                    dgvCheques.SelectedRows[0].Selected = true;
                }
                else
                {
                    dgvCheques.Rows[dgvCheques.SelectedRows[0].Index - 1].Selected = true;
                }
            }
            // After any key, including ones not handled here, the selected row is scrolled into
            // view.
            if (dgvCheques.SelectedRows.Count > 0)
            {
                Utils.AsegurarVisibilidadDataGridViewRow(dgvCheques, dgvCheques.SelectedRows[0].Index);
            }
        }

        /// <summary>
        /// Fires once for each row whose Selected state changes, both when it is selected and when
        /// it is deselected.
        /// </summary>
        private void dgvCheques_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            if (e.StateChanged == DataGridViewElementStates.Selected)
            {
                if (cargaCompleta)
                {
                    VerificarSeleccion();
                }
            }
        }

        /// <summary>
        /// With single-row selection, the button is enabled exactly when one row is selected.
        /// </summary>
        private void VerificarSeleccion()
        {
            if (dgvCheques.SelectedRows.Count > 0)
            {
                btnSeleccionar.Enabled = true;
            }
            else
            {
                btnSeleccionar.Enabled = false;
            }
        }

        private void dgvCheques_DoubleClick(object sender, EventArgs e)
        {
            seleccionar();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is read-only, allows one full-row selection with a vertical scrollbar only, and
        /// starts with the select button disabled until a row is chosen.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSeleccionarCheque));
            this.gbxCarteraCheques = new System.Windows.Forms.GroupBox();
            this.dgvCheques = new System.Windows.Forms.DataGridView();
            this.btnColumnsWidth = new System.Windows.Forms.Button();
            this.btnSeleccionar = new System.Windows.Forms.Button();
            this.gbxCarteraCheques.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCheques)).BeginInit();
            this.SuspendLayout();
            // 
            // gbxCarteraCheques
            // 
            this.gbxCarteraCheques.Controls.Add(this.dgvCheques);
            this.gbxCarteraCheques.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxCarteraCheques.Location = new System.Drawing.Point(12, 12);
            this.gbxCarteraCheques.Name = "gbxCarteraCheques";
            this.gbxCarteraCheques.Size = new System.Drawing.Size(560, 300);
            this.gbxCarteraCheques.TabIndex = 0;
            this.gbxCarteraCheques.TabStop = false;
            this.gbxCarteraCheques.Text = "Cartera Cheques";
            // 
            // dgvCheques
            // 
            this.dgvCheques.AllowUserToAddRows = false;
            this.dgvCheques.AllowUserToDeleteRows = false;
            this.dgvCheques.AllowUserToResizeColumns = false;
            this.dgvCheques.AllowUserToResizeRows = false;
            this.dgvCheques.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvCheques.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCheques.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvCheques.Location = new System.Drawing.Point(6, 21);
            this.dgvCheques.MultiSelect = false;
            this.dgvCheques.Name = "dgvCheques";
            this.dgvCheques.ReadOnly = true;
            this.dgvCheques.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvCheques.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCheques.Size = new System.Drawing.Size(548, 273);
            this.dgvCheques.TabIndex = 0;
            this.dgvCheques.Tag = "";
            this.dgvCheques.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dgvCheques_RowStateChanged);
            this.dgvCheques.DoubleClick += new System.EventHandler(this.dgvCheques_DoubleClick);
            this.dgvCheques.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvCheques_KeyDown);
            this.dgvCheques.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvCheques_MouseClick);
            // 
            // btnColumnsWidth
            // 
            this.btnColumnsWidth.Location = new System.Drawing.Point(12, 318);
            this.btnColumnsWidth.Name = "btnColumnsWidth";
            this.btnColumnsWidth.Size = new System.Drawing.Size(75, 23);
            this.btnColumnsWidth.TabIndex = 2;
            this.btnColumnsWidth.TabStop = false;
            this.btnColumnsWidth.Text = "Columns Width";
            this.btnColumnsWidth.UseVisualStyleBackColor = true;
            this.btnColumnsWidth.Visible = false;
            this.btnColumnsWidth.Click += new System.EventHandler(this.btnColumnsWidth_Click);
            // 
            // btnSeleccionar
            // 
            this.btnSeleccionar.Enabled = false;
            this.btnSeleccionar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSeleccionar.Image = DeltaGestion.Properties.Resources.click_izquierdo32x32;
            this.btnSeleccionar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSeleccionar.Location = new System.Drawing.Point(432, 318);
            this.btnSeleccionar.Name = "btnSeleccionar";
            this.btnSeleccionar.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnSeleccionar.Size = new System.Drawing.Size(140, 40);
            this.btnSeleccionar.TabIndex = 1;
            this.btnSeleccionar.Text = "Seleccionar";
            this.btnSeleccionar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSeleccionar.UseVisualStyleBackColor = true;
            this.btnSeleccionar.Click += new System.EventHandler(this.btnSeleccionar_Click);
            // 
            // frmSeleccionarCheque
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 370);
            this.Controls.Add(this.btnSeleccionar);
            this.Controls.Add(this.btnColumnsWidth);
            this.Controls.Add(this.gbxCarteraCheques);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSeleccionarCheque";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cartera Cheques";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSeleccionarCheque_FormClosing);
            this.Shown += new System.EventHandler(this.frmSeleccionarCheque_Shown);
            this.gbxCarteraCheques.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCheques)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
