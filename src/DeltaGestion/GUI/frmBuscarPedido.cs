/*
 * Shows a dialog that loads orders of one state into a read-only grid, lets the user narrow them
 * by number, client or reference, and passes the chosen order to subscribers of pedidoSeleccionado
 * before closing. The constructors only set the state and the ids to leave out; the grid is filled
 * when the form is first shown. cargaCompleta keeps selection events raised while binding from
 * touching the Seleccionar button. The button, a double-click and Enter in the grid or the search
 * box all end in seleccionar, which reads the order id from the hidden "empresa" column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmBuscarPedido : FormEx
    {
        /// <summary>
        /// False while CargarPedidos binds and sets up columns, so that RowStateChanged events
        /// fired by binding do not re-evaluate the button; it is set true just before the final
        /// VerificarSeleccion.
        /// </summary>
        private bool cargaCompleta;
        private Pedido.EstadoPedido estado_pedido;
        /// <summary>
        /// Order ids passed to TablaPedidos to be left out of the list; the overloads replace this
        /// default empty list with the caller's.
        /// </summary>
        private List<int> ids_pedidos_omitidos;

        /// <summary>
        /// Raised by seleccionar with a Pedido built from the selected id; with no subscriber the
        /// dialog still closes.
        /// </summary>
        public delegate void _pedidoSeleccionado(Pedido pedido);
        public event _pedidoSeleccionado pedidoSeleccionado;

        public frmBuscarPedido()
        {
            ids_pedidos_omitidos = new List<int>();

            InitializeComponent();

            this.DoubleBuffered = Configuracion.UsaVersionCompacta;

            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                gbxBuscar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                gbxPedidos.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtBusqueda.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnSeleccionar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                dgvPedidos.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
            }

            dgvPedidos.Enabled = true;
            dgvPedidos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            // Turns on the grid's non-public DoubleBuffered property through reflection; any
            // failure is swallowed and the grid simply draws without it.
            try
            {
                var type = dgvPedidos.GetType();

                type.GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                                .SetValue(dgvPedidos, true, null);
            }
            catch { }
            // Without a state argument the dialog lists orders in the Pendiente (just entered) state.
            estado_pedido = Pedido.EstadoPedido.Pendiente;
        }

        /// <summary>
        /// The call to this() runs first, so all defaults are in place before this overload
        /// overwrites them.
        /// </summary>
        public frmBuscarPedido(List<int> pedidos_omitidos)
            : this()
        {
            ids_pedidos_omitidos = pedidos_omitidos;
        }

        public frmBuscarPedido(Pedido.EstadoPedido estado)
            : this()
        {
            estado_pedido = estado;
        }

        public frmBuscarPedido(Pedido.EstadoPedido estado, List<int> pedidos_omitidos)
            : this()
        {
            estado_pedido = estado;
            ids_pedidos_omitidos = pedidos_omitidos;
        }


        private void frmBuscarPedido_Shown(object sender, EventArgs e)
        {
            // Lets the form finish painting before the possibly slow load that follows.
            Application.DoEvents();
            CargarPedidos();
            this.Focus();
        }

        private void CargarPedidos()
        {
            cargaCompleta = false;
            // The bound source is later cast to DataTable by filtrarGrilla, so it must stay a
            // DataTable for filtering to work.
            dgvPedidos.DataSource = PedidosNegocio.TablaPedidos(PedidosNegocio.Cargar.Todos, (int)estado_pedido, 4, ids_pedidos_omitidos);
            // Visible columns get descending display indexes starting at Count - 1, which lays
            // them out in reverse of their source order.
            int col = dgvPedidos.Columns.Count - 1;
            foreach (DataGridViewColumn column in dgvPedidos.Columns)
            {
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                string dbName = column.DataPropertyName;
                // The "empresa" column is hidden rather than removed because seleccionar reads the
                // order id from it.
                if (dbName != "empresa")
                {
                    // Columns not listed here keep their source header but are still made
                    // read-only, reordered and unsortable.
                    switch (dbName)
                    {
                        case "referencia":
                        column.HeaderText = "Referencia";
                        column.FillWeight = 200;
                        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        break;
                        case "cliente":
                        column.HeaderText = "Cliente";
                        column.FillWeight = 200;
                        break;
                    case "numero":
                        column.HeaderText = "Numero";
                        column.FillWeight = 200;
                        break;
                    case "fecha":
                        column.HeaderText = "Fecha";
                        column.FillWeight = 200;
                        break;
                    case "cantidad":
                        column.HeaderText = "Cantidad";
                        column.FillWeight = 200;
                        break;
                    case "estado":
                        column.HeaderText = "Estado";
                        column.FillWeight = 200;
                        break;
                    }
                    column.ReadOnly = true;
                    column.DisplayIndex = col;
                    col--;
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                else
                {
                    column.Visible = false;
                }
            }
            // Binding can leave the first row selected; clearing it makes the button start
            // disabled.
            deseleccionarRowsGrilla();
            cargaCompleta = true;
            VerificarSeleccion();
        }

        private void deseleccionarRowsGrilla()
        {
            // Only the first selected row is cleared; MultiSelect is off in the designer, so there
            // is at most one.
            if (dgvPedidos.SelectedRows.Count > 0)
            {
                dgvPedidos.SelectedRows[0].Selected = false;
            }
        }

        private void btnSeleccionar_Click(object sender, EventArgs e)
        {
            seleccionar();
        }

        private void dgvArticulos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            seleccionar();
        }

        /// <summary>
        /// Escape closes the dialog whichever control has focus; returning true marks the key as
        /// consumed.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void seleccionar()
        {
            // id stays 0 when nothing is selected or the hidden cell does not parse as an integer,
            // and both cases lead to the warning below.
            int id = 0;
            if (dgvPedidos.SelectedRows.Count > 0)
            {
                int.TryParse(dgvPedidos.SelectedRows[0].Cells[dgvPedidos.Columns["empresa"].Index].Value.ToString(), out id);
            }

            if (id > 0)
            {
                Pedido p = new Pedido(id, true);
                if (pedidoSeleccionado != null)
                {
                    pedidoSeleccionado(p);
                }
                this.Close();
            }
            else
            {
                DialogResult resultado = MessageBox.Show("No se seleccionó ningún pedido", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void dgvArticulos_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is marked handled so the grid does not also move to the next row.
            if (e.KeyData == Keys.Enter)
            {
                e.Handled = true;
                seleccionar();
            }
            else if (e.KeyData == Keys.Down)
            {
                e.Handled = true;
                if (dgvPedidos.Rows.Count == 0)
                {
                    return;
                }
                if (dgvPedidos.SelectedRows.Count == 0)
                {
                    dgvPedidos.Rows[0].Selected = true;
                }
                else
                {
                    if (dgvPedidos.SelectedRows[0].Index + 1 == dgvPedidos.Rows.Count)
                    {
                        dgvPedidos.Rows[0].Selected = true;
                    }
                    else
                    {
                        dgvPedidos.Rows[dgvPedidos.SelectedRows[0].Index + 1].Selected = true;
                    }
                }
            }
            else if (e.KeyData == Keys.Up)
            {
                e.Handled = true;
                if (dgvPedidos.Rows.Count == 0)
                {
                    return;
                }
                if (dgvPedidos.SelectedRows.Count == 0)
                {
                    dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].Selected = true;
                }
                else
                {
                    if (dgvPedidos.SelectedRows[0].Index == 0)
                    {
                        dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].Selected = true;
                    }
                    else
                    {
                        dgvPedidos.Rows[dgvPedidos.SelectedRows[0].Index - 1].Selected = true;
                    }
                }
            }
        }

        private void dgvArticulos_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on empty grid space clears the selection, which through RowStateChanged
            // disables the button.
            if (dgvPedidos.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                deseleccionarRowsGrilla();
            }
        }

        private void dgvArticulos_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Only changes to the Selected state matter; other row state changes are ignored.
            if (e.StateChanged == DataGridViewElementStates.Selected)
            {
                if (cargaCompleta)
                {
                    VerificarSeleccion();
                }
            }
        }

        private void VerificarSeleccion()
        {
            if (dgvPedidos.SelectedRows.Count > 0)
            {
                btnSeleccionar.Enabled = true;
            }
            else
            {
                btnSeleccionar.Enabled = false;
            }
        }

        private void txtBusqueda_TextChanged(object sender, EventArgs e)
        {
            filtrarGrilla();
        }

        /// <summary>
        /// Builds a DataView RowFilter from the search text and the checked option. Numero filters
        /// by exact match and turns non-numeric text into 0, so "12a" gives "numero = 0". Cliente
        /// and Referencia use a contains match with single quotes doubled, so O'Hara gives "cliente
        /// LIKE '%O''Hara%'". Any exception, such as an invalid expression, is caught and the
        /// previous filter stays.
        /// </summary>
        private void filtrarGrilla()
        {
            try
            {
                string filtro = txtBusqueda.Text;
                string column = string.Empty;
                string formato = "LIKE";
                string atributo = "'%";
                string direccion = "%'";

                if(rdbNumero.Checked)
                {
                    int val;
                    if (int.TryParse(filtro, out val))
                    {
                        filtro = val.ToString();
                    }
                    else
                    {
                        val = 0;
                        filtro = val.ToString();
                    }
                    column = "numero";
                    formato = "=";
                    atributo = "";
                    direccion = "";
                }
                else if (rdbCliente.Checked)
                {
                    column = "cliente";
                }
                else if (rdbReferencia.Checked)
                {
                    column = "referencia";
                }
                // An empty box removes the filter and the selection instead of filtering on an
                // empty pattern.
                if (!String.IsNullOrEmpty(txtBusqueda.Text))
                {
                    string expresion = column + " " + formato + " " + atributo + filtro.Replace("'", "''") + direccion;
                    ((DataTable)dgvPedidos.DataSource).DefaultView.RowFilter = expresion;
                }
                else if (dgvPedidos.DataSource != null)
                {
                    ((DataTable)dgvPedidos.DataSource).DefaultView.RowFilter = string.Empty;
                    deseleccionarRowsGrilla();
                }
            }
            catch (Exception ex)
            {
                string error = "Error al filtrar " + ex.Message;
            }
        }

        /// <summary>
        /// Changing the option re-applies the current text under the newly checked column.
        /// </summary>
        private void filtro_CheckedChanged(object sender, EventArgs e)
        {
            filtrarGrilla();
        }

        private void txtBusqueda_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the search box selects the row already selected in the grid, the same as
            // pressing the button.
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                seleccionar();
            }
        }

        private void dgvPedidos_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

        }
    } //class
} //namespace
