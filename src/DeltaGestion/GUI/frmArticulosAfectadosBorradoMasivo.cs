/*
 * Shows a read-only, numbered grid of the articles a mass deletion will remove, and reports the
 * user's choice through DialogResult: OK only after Confirmar, Cancel otherwise. The list
 * constructor stores the articles, adds their count to the group box title and builds a DataTable.
 * The grid binds to that table with generated columns, which are then renamed and sized according
 * to their DataPropertyName. A one-shot flag makes the first grid paint clear any row selection
 * left over from binding.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using System.Collections.Generic;

namespace DeltaGestion.GUI
{
    public partial class frmArticulosAfectadosBorradoMasivo : Form
    {
        private List<Articulo> articulos_afectados;

        public frmArticulosAfectadosBorradoMasivo()
        {
            InitializeComponent();
            this.KeyPreview = true;
            // Preset to Cancel so that closing the window any way other than Confirmar reports
            // Cancel to the caller.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            dgvProductosAfectados.RowHeadersVisible = false;
            dgvProductosAfectados.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            try
            {
                // DoubleBuffered is a protected property of DataGridView, so it is set through
                // reflection. If that fails, the error is swallowed and the grid simply draws
                // without double buffering.
                Type dgvType = typeof(DataGridView);
                dgvType.InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty, null, dgvProductosAfectados, new object[] { true });
            }
            catch { }

            // Custom colours apply only when the configuration turns off the defaults. Turning off
            // header visual styles lets style colours show on the headers.
            if (!Configuracion.UsaColoresDefecto) {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnConfirmar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnCancelar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.dgvProductosAfectados.DefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                this.dgvProductosAfectados.EnableHeadersVisualStyles = false;
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor so the controls and colours exist before the
        /// grid is filled. With 3 articles the group box title becomes "Artículos que serán
        /// eliminados (3)".
        /// </summary>
        public frmArticulosAfectadosBorradoMasivo(List<Articulo> articulos) : this()
        {
            articulos_afectados = articulos;
            this.gbxArticulosBorrados.Text = string.Concat(this.gbxArticulosBorrados.Text, " (", articulos.Count.ToString(""), ")");
            ArmarTablaArticulos();
        }

        /// <summary>
        /// True until the grid's first paint, which clears it.
        /// </summary>
        private bool _sinRefrescar = true;

        /// <summary>
        /// Clears the binding, rows and columns first so a rebuild does not stack new generated
        /// columns beside old ones.
        /// </summary>
        private void ArmarTablaArticulos() {
            dgvProductosAfectados.DataSource = null;
            dgvProductosAfectados.Rows.Clear();
            dgvProductosAfectados.Columns.Clear();
            dgvProductosAfectados.AutoGenerateColumns = true;

            DataTable dt = new DataTable();

            DataColumn c_item = dt.Columns.Add("C_item", typeof(int));
            DataColumn c_rubro = dt.Columns.Add("C_rubro", typeof(string));
            DataColumn c_marca = dt.Columns.Add("C_marca", typeof(string));
            DataColumn c_descripcion = dt.Columns.Add("C_descripcion", typeof(string));
            DataColumn c_moneda = dt.Columns.Add("C_moneda", typeof(string));
            DataColumn c_pv = dt.Columns.Add("C_pv", typeof(decimal));

            int counter = 0;
            foreach (var articulo in articulos_afectados)
            {
                // Gives the 1-based Nº column value, so the first article is shown as 1.
                counter += 1;
                
                // A missing brand is replaced on the article object itself before its Nombre is
                // read on the next line.
                if (articulo.Marca == null)
                    articulo.Marca = new MarcaArticulo(1);

                dt.Rows.Add(counter, articulo.Rubro.Nombre, articulo.Marca.Nombre, articulo.Descripcion, articulo.Moneda.Nombre, articulo.Precio_venta);
            }
            dgvProductosAfectados.DataSource = dt;
            // Binding has already generated one grid column per DataTable column; switching
            // generation off keeps those columns as they are styled below.
            dgvProductosAfectados.AutoGenerateColumns = false;
            
            // Columns are matched by DataPropertyName, which equals the DataTable column name,
            // such as "C_pv".
            foreach (DataGridViewColumn c in dgvProductosAfectados.Columns) {
                string cell_name = c.DataPropertyName;
                if (cell_name == "C_pv") {
                    c.HeaderText = "Precio";
                    c.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                    c.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    c.Width = 100;
                }
                else if (cell_name == "C_item") {
                    c.Width = 40;
                    c.HeaderText = "Nº";
                    c.DefaultCellStyle.Format = "";
                    c.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomRight;
                }
                else if (cell_name == "C_rubro") {
                    c.HeaderText = "Rubro";
                    c.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                    c.Width = 120;
                }
                else if (cell_name == "C_marca") {
                    c.HeaderText = "Marca";
                    c.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                    c.Width = 120;
                }
                else if (cell_name == "C_descripcion") {
                    c.HeaderText = "Descripción";
                    c.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                    c.Width = 300;
                }
                else if (cell_name == "C_moneda") {
                    c.HeaderText = "Moneda";
                    c.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                    c.Width = 80;
                }
                // With this mode the displayed width follows the visible cell content rather than
                // staying at the fixed Width set above.
                c.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            }
            // Clears the selection that binding can leave on the first row.
            deseleccionarRows();
        }

        private void deseleccionarRows()
        {
            foreach(DataGridViewRow row in dgvProductosAfectados.Rows)
                row.Selected = false;
        }

        private void dgvProductosAfectados_Paint(object sender, PaintEventArgs e)
        {
            // Deselects only on the first paint, so rows the user selects later stay selected.
            if (_sinRefrescar)
            {
                _sinRefrescar = false;
                deseleccionarRows();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            // OK is set before closing so the caller can tell a confirmation apart from a cancel.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Lists every column's header and current width, one per line (for example "Precio: 100"),
        /// in a message box. The button is hidden in the designer.
        /// </summary>
        private void btnVerMedidas_Click(object sender, EventArgs e) {
            string mensaje = string.Empty;
            foreach (DataGridViewColumn c in dgvProductosAfectados.Columns) {
                mensaje = string.Concat(mensaje, c.HeaderText, ": ", c.Width.ToString(), Environment.NewLine);
            }
            DialogResult dr =  MessageBox.Show(mensaje);
        }
    }
}
