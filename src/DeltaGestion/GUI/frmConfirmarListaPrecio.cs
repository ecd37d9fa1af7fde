/*
 * Shows one article's price under each price list and returns the net price the user picks in
 * precio_seleccionado, which is left at 0 when nothing is accepted. The constructor loads the
 * article, and the Shown handler builds the rows: it reloads the shared price lists, copies them,
 * applies the article's own overrides and computes the price, margin and price with VAT for each
 * list. It then binds the rows to the grid and preselects a row. After that, the grid selection
 * and the price text box drive each other through SelectionChanged and TextChanged, and
 * _rowSeleccionadoManualmente stops that loop from overwriting the typed text. Shortcut keys,
 * Enter, Up, double click and the select button all end in SeleccionarLista, which prefers the
 * selected row's price over the typed one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using Support;

namespace DeltaGestion.GUI
{
    public class frmConfirmarListaPrecio : FormEx
    {
        /// <summary>
        /// Maps a key name, as produced by Keys.ToString() (for example "F2"), to the index of the
        /// grid row for the list that uses that key; it is filled in the Shown handler.
        /// </summary>
        private Dictionary<String, int> teclas_indices;
        private Articulo _articulo;
        private List<ListaPrecio> _listas_precios;
        /// <summary>
        /// Id of the list to preselect once the grid is filled; the default of 0 falls back to the
        /// first row unless some list has Id 0.
        /// </summary>
        private int _id_lista_defecto_seleccionada;
        /// <summary>
        /// Set by TextChanged just before it selects a matching row, so the SelectionChanged that
        /// follows does not write that row's price back into the text box.
        /// </summary>
        private bool _rowSeleccionadoManualmente;
        /// <summary>
        /// Read by the caller after the form closes; every accepting path stores a value above 0,
        /// and cancel stores 0.
        /// </summary>
        public Decimal precio_seleccionado;
        /// <summary>
        /// Shared table from digit key to digit value, used to put the first typed digit into the
        /// price box.
        /// </summary>
        private static readonly IDictionary<Keys, int> NumericKeys;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSeleccionar;
        private System.Windows.Forms.DataGridView dgvListaPrecios;
        private System.Windows.Forms.Button btnColumnsWidth;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblFechaPrecio;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblGanancia;
        private System.Windows.Forms.GroupBox groupBox3;
        private TextBoxEx txtPrecioVenta;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label lblPrecioFinal;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblTituloProducto;
        private System.Windows.Forms.Button btnCancelar;

        /// <summary>
        /// Fills NumericKeys so that both the numeric keypad and the top-row digit keys map to the
        /// same digit 0 to 9.
        /// </summary>
        static frmConfirmarListaPrecio()
        {
            Dictionary<Keys, int> teclas_permitidas = new Dictionary<Keys, int>();
            teclas_permitidas.Add(Keys.NumPad0, 0);
            teclas_permitidas.Add(Keys.NumPad1, 1);
            teclas_permitidas.Add(Keys.NumPad2, 2);
            teclas_permitidas.Add(Keys.NumPad3, 3);
            teclas_permitidas.Add(Keys.NumPad4, 4);
            teclas_permitidas.Add(Keys.NumPad5, 5);
            teclas_permitidas.Add(Keys.NumPad6, 6);
            teclas_permitidas.Add(Keys.NumPad7, 7);
            teclas_permitidas.Add(Keys.NumPad8, 8);
            teclas_permitidas.Add(Keys.NumPad9, 9);
            teclas_permitidas.Add(Keys.D0, 0);
            teclas_permitidas.Add(Keys.D1, 1);
            teclas_permitidas.Add(Keys.D2, 2);
            teclas_permitidas.Add(Keys.D3, 3);
            teclas_permitidas.Add(Keys.D4, 4);
            teclas_permitidas.Add(Keys.D5, 5);
            teclas_permitidas.Add(Keys.D6, 6);
            teclas_permitidas.Add(Keys.D7, 7);
            teclas_permitidas.Add(Keys.D8, 8);
            teclas_permitidas.Add(Keys.D9, 9);
            NumericKeys = teclas_permitidas;
        }

        /// <summary>
        /// Only loads the article and applies colours; the price lists and grid rows are built
        /// later, in the Shown handler.
        /// </summary>
        public frmConfirmarListaPrecio(int id_articulo, int id_lista = 0)
        {
            teclas_indices = new Dictionary<string, int>();
            _articulo = new Articulo(id_articulo, null, false, false, false);
            _listas_precios = new List<ListaPrecio>();
            _id_lista_defecto_seleccionada = id_lista;
            this.InitializeComponent();
            Utils.FormateadoGeneral(this, true);
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnSeleccionar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnCancelar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
        }

        /// <summary>
        /// Shortcut keys are checked before digits, so a list whose key is a digit such as "D1"
        /// takes that digit away from price typing. A matching key moves the selection to its row
        /// and consumes the key.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            String key_pressed = keyData.ToString();
            if (teclas_indices.ContainsKey(key_pressed))
            {
                this.MarcarLista(teclas_indices[key_pressed]);
                return true;
            }
            // chequeo si apretó el numero del precio
            if ((keyData >= Keys.NumPad0 && keyData <= Keys.NumPad9) ||
                (keyData >= Keys.D0 && keyData <= Keys.D9))
            {
                // Copiar el numero apretado
                if (!txtPrecioVenta.Focused)
                {
                    // When focus is elsewhere, the digit replaces the whole box and the caret goes
                    // to the end, so typing 5 on the grid starts a new price of "5" instead of
                    // appending to the shown one.
                    txtPrecioVenta.Text = NumericKeys[keyData].ToString();
                    txtPrecioVenta.Focus();
                    txtPrecioVenta.SelectionStart = txtPrecioVenta.Text.Length;
                }
                // Returning the base result, not true, lets the digit go on through normal key
                // processing.
                return base.ProcessCmdKey(ref msg, keyData);
            }
            // Escape is swallowed whenever an accept or cancel button is set, so it does not
            // close the dialog through the form's default button handling; Enter is passed on
            // and accepted by the grid's KeyDown handler and the price box's KeyPress handler.
            if ((this.CancelButton != null || this.AcceptButton != null) &&
                keyData == Keys.Escape)
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Runs once the form is visible, so the reload of shared lists and the building of the
        /// grid happen on Shown rather than in the constructor.
        /// </summary>
        private void frmConfirmarListaPrecio_Shown(object sender, EventArgs e)
        {
            DatosGenerales.ReCargarListasPrecio();
            List<ListaPrecio> listas_precios_local = new List<ListaPrecio>();
            foreach (ListaPrecio lp in DatosGenerales.listas_precio)
            {
                // Makes fresh copies, so the overrides and the Porcentaje_articulo writes below
                // change only these copies and not the shared list objects.
                listas_precios_local.Add(new ListaPrecio
                {
                    Id = lp.Id,
                    Nombre = lp.Nombre,
                    Descuento = lp.Descuento,
                    Recargo = lp.Recargo,
                    Precio_fijo = lp.Precio_fijo,
                    Precio_base = lp.Precio_base,
                    Porcentaje_articulo = lp.Porcentaje_articulo,
                    Tecla = lp.Tecla,
                    Temp_id = lp.Temp_id,
                    Tipo_lista = lp.Tipo_lista,
                    Tipo_precio = lp.Tipo_precio
                });
            }
            // An article list that points, through Id_precio_lista, to a shared list only
            // overrides that list's price fields and is not added as its own row. Any other
            // article list is added as it is, ahead of the shared ones.
            if (_articulo.Listas_precio != null && _articulo.Listas_precio.Count > 0)
            {
                foreach (ListaPrecio lista_articulo in _articulo.Listas_precio)
                {
                    // Si es una lista_defecto y no es de la actual pregunto si el Id_precio_lista no está en las listas locales, de ser así la creo igual.
                    if (lista_articulo.Id_precio_lista > 0)
                    {
                        if (listas_precios_local.Where(l => l.Id == lista_articulo.Id_precio_lista).Count() > 0)
                        {
                            // busco la lista
                            ListaPrecio lista_local = listas_precios_local.Where(l => l.Id == lista_articulo.Id_precio_lista).FirstOrDefault();

                            lista_local.Tipo_precio = lista_articulo.Tipo_precio;
                            lista_local.Recargo = lista_articulo.Recargo;
                            lista_local.Descuento = lista_articulo.Descuento;
                            lista_local.Precio_fijo = lista_articulo.Precio_fijo;
                            continue;
                        }
                    }
                    _listas_precios.Add(lista_articulo);
                }
            }
            // Order of _listas_precios and of the grid rows: the article's own lists first, then
            // every shared list, including the overridden ones.
            _listas_precios.AddRange(listas_precios_local);
            DataTable dt = new DataTable();
            dt.Columns.Add("Tecla", typeof(String));
            // Holds the ListaPrecio object itself; this column is hidden by the default case below
            // and is read back by SeleccionarListaDefecto to match Ids.
            dt.Columns.Add("Tipo Lista", typeof(ListaPrecio));
            dt.Columns.Add("Descripción", typeof(String));
            dt.Columns.Add("Nombre", typeof(String));
            // Column order matters: TextChanged reads ItemArray positions 4, 5 and 6 as margin,
            // net price and final price.
            dt.Columns.Add("% Ganancia", typeof(Decimal));
            dt.Columns.Add("Precio", typeof(Decimal));
            dt.Columns.Add("Precio Final", typeof(Decimal));

            lblTituloProducto.Text = _articulo.Descripcion;
            lblFechaPrecio.Text = _articulo.Ultimo_precio_str;
            if (_articulo.Iva == null)
            {
                // Gives an article with no VAT the general rate, so the price-with-VAT
                // calculations here and in TextChanged always have a percentage.
                _articulo.Iva = new IVA()
                {
                    Porcentaje = IVA.IVA_TASA_GENERAL
                };
            }

            int i = 0;
            Decimal precio_sin_iva = 0;
            Decimal valor = 0;
            foreach (ListaPrecio lista_precio in _listas_precios)
            {

                precio_sin_iva = 0;
                // Picks the base the list applies its rule to; any other Precio_base value goes
                // into CalcularPrecioLista with a base of 0.
                switch (lista_precio.Precio_base)
                {
                    case ListaPrecio.PrecioBase.Venta:
                        precio_sin_iva = _articulo.Precio_venta_moneda_local;
                        break;
                    case ListaPrecio.PrecioBase.Costo:
                        // A zero average cost is replaced on the article by its sale price, so
                        // cost-based lists still get a base to work from.
                        if (_articulo.Costo_promedio == 0)
                            _articulo.Costo_promedio = _articulo.Precio_venta;
                        // Passes the article's margin to the list only for this calculation; it is
                        // reset to 0 right after CalcularPrecioLista.
                        lista_precio.Porcentaje_articulo = _articulo.Utilidad_Porcentual;
                        precio_sin_iva = _articulo.Costo_promedio_moneda_local;
                        break;
                }
                precio_sin_iva = ArticuloNegocio.CalcularPrecioLista(precio_sin_iva, lista_precio, null, false);
                lista_precio.Porcentaje_articulo = 0;
                valor = 0;
                if (_articulo.Costo_promedio > 0 && precio_sin_iva > 0)
                {
                    Decimal costo_decimals = _articulo.Costo_promedio_moneda_local;
                    // Margin over cost in percent: a net price of 150 with a cost of 100 gives
                    // (150 - 100) * 100 / 100 = 50.
                    valor = (((precio_sin_iva - costo_decimals) * 100) / costo_decimals);
                    valor = Utils.redondear(valor, Configuracion.Parametros.Decimales_p);
                }
                // Lists that come out at 0 or below get no row, and i counts only added rows, so
                // the index stored in teclas_indices matches the grid row.
                if (precio_sin_iva > 0)
                {
                    DataRow nueva_fila = dt.Rows.Add(
                        lista_precio.Tecla,
                        lista_precio,
                        _articulo.Descripcion,
                        lista_precio.Nombre,
                        valor,
                        precio_sin_iva,
                        ArticuloNegocio.CalcularPrecioConIVA(precio_sin_iva, _articulo.Iva.Porcentaje));
                    if (!String.IsNullOrWhiteSpace(lista_precio.Tecla))
                        teclas_indices.Add(lista_precio.Tecla, i);
                    i += 1;
                }
            }

            dgvListaPrecios.Font = new System.Drawing.Font(dgvListaPrecios.Font, System.Drawing.FontStyle.Bold);
            dgvListaPrecios.DataSource = dt;
            // Only Tecla, Nombre, % Ganancia and Precio stay visible; Descripción, Precio Final
            // and every unlisted column such as Tipo Lista are hidden.
            foreach (DataGridViewColumn columna in dgvListaPrecios.Columns)
            {
                columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                String columnHeaderText = columna.HeaderText;
                switch (columnHeaderText)
                {
                    case "Descripción":
                        columna.FillWeight = 40;
                        columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        columna.DefaultCellStyle.Font = dgvListaPrecios.Font;
                        columna.Visible = false;
                        break;
                    case "Nombre":
                        columna.FillWeight = 30;
                        columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        break;
                    case "Tecla":
                        columna.FillWeight = 15;
                        columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        columna.DefaultCellStyle.Font = dgvListaPrecios.Font;
                        break;
                    case "Precio Final":
                        columna.FillWeight = 15;
                        columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                        columna.DefaultCellStyle.Font = dgvListaPrecios.Font;
                        columna.Visible = false;
                        break;
                    case "Precio":
                        columna.FillWeight = 15;
                        columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                        columna.DefaultCellStyle.Font = dgvListaPrecios.Font;
                        break;
                    case "% Ganancia":
                        columna.FillWeight = 15;
                        columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        columna.DefaultCellStyle.Format = Configuracion.FormatoPorcentual;
                        columna.DefaultCellStyle.Font = dgvListaPrecios.Font;
                        break;
                    default:
                        columna.Visible = false;
                        break;
                }
                columna.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // Must run after binding, because the scroll bar only appears once the rows exist; the
            // default row is selected last, after the grid is fully built.
            RevisarScrollBarGrilla();
            SeleccionarListaDefecto();
        }

        /// <summary>
        /// Selects the row whose list Id equals the requested one, or the first row when none
        /// matches. Setting CurrentCell as well moves the grid cursor, so arrow keys start from
        /// that row.
        /// </summary>
        private void SeleccionarListaDefecto()
        {
            this.dgvListaPrecios.Select();
            if (dgvListaPrecios.Rows != null && dgvListaPrecios.Rows.Count > 0)
            {
                Boolean _entro = false;
                foreach (DataGridViewRow row in this.dgvListaPrecios.Rows)
                {
                    if (((ListaPrecio)row.Cells["Tipo Lista"].Value).Id == _id_lista_defecto_seleccionada)
                    {
                        row.Selected = true;
                        dgvListaPrecios.CurrentCell = row.Cells["Nombre"];
                        _entro = true;
                        break;
                    }
                }
                if (!_entro)
                {
                    dgvListaPrecios.Rows[0].Selected = true;
                    dgvListaPrecios.CurrentCell = this.dgvListaPrecios.Rows[0].Cells["Nombre"];
                }
            }
            this.dgvListaPrecios.Focus();
        }

        /// <summary>
        /// When the grid shows a vertical scroll bar, narrows the Nombre column by the bar's width
        /// and sets its right padding to 0, keeping left, top and bottom padding.
        /// </summary>
        private void RevisarScrollBarGrilla()
        {
            VScrollBar vsb = dgvListaPrecios.Controls.OfType<VScrollBar>().FirstOrDefault();
            if (vsb != null)
            {
                if (vsb.Visible)
                {
                    DataGridViewColumn columna_editar = this.dgvListaPrecios.Columns["Nombre"];
                    columna_editar.Width = columna_editar.Width - vsb.Width;
                    DataGridViewCellStyle style = this.dgvListaPrecios.Columns["Nombre"].DefaultCellStyle;
                    Padding padding = this.dgvListaPrecios.Columns["Nombre"].DefaultCellStyle.Padding;
                    int left = padding.Left;
                    padding = this.dgvListaPrecios.Columns["Nombre"].DefaultCellStyle.Padding;
                    int top = padding.Top;
                    int right = 0;
                    padding = this.dgvListaPrecios.Columns["Nombre"].DefaultCellStyle.Padding;
                    int bottom = padding.Bottom;
                    style.Padding = new Padding(left, top, right, bottom);
                }
            }
        }

        private void btnSeleccionar_Click(object sender, EventArgs e)
        {
            SeleccionarLista();
        }

        /// <summary>
        /// Second route for Return on the grid, beside the KeyDown handler.
        /// </summary>
        private void dgvListaPrecios_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char) Keys.Return)
            {
                e.Handled = true;
                SeleccionarLista();
            }
        }

        private void dgvListaPrecios_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            SeleccionarLista();
        }

        /// <summary>
        /// Selects by row index, as stored in teclas_indices, and returns focus to the grid; it
        /// does not move CurrentCell.
        /// </summary>
        private void MarcarLista(int indice)
        {
            dgvListaPrecios.Rows[indice].Selected = true;
            this.dgvListaPrecios.Focus();
        }

        /// <summary>
        /// A selected row wins, and its net "Precio" is returned, not "Precio Final". With no row
        /// selected, the typed text is used only if it parses to a number above 0; text that is
        /// empty or does not parse, or a value of 0 or less, leaves the form open.
        /// </summary>
        private void SeleccionarLista()
        {
            if (dgvListaPrecios.SelectedRows.Count > 0)
            {
                precio_seleccionado = (Decimal)dgvListaPrecios.SelectedRows[0].Cells["Precio"].Value;
                Close();
                return;
            }

            Decimal nuevo_precio = 0;
            if (!String.IsNullOrWhiteSpace(txtPrecioVenta.Text))
            {
                Decimal.TryParse(txtPrecioVenta.Text, out nuevo_precio);
                if (nuevo_precio > 0)
                {
                    precio_seleccionado = nuevo_precio;
                    Close();
                }
            }
        }

        /// <summary>
        /// Turns on column resizing and shows the current column widths in a message box.
        /// </summary>
        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            dgvListaPrecios.AllowUserToResizeColumns = true;
            DialogResult resultado = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvListaPrecios.Columns));
        }

        /// <summary>
        /// Up and Enter accept the current row instead of moving. Down wraps from the last row to the first.
        /// PageUp moves up one row and stays on the first row.
        /// </summary>
        private void dgvListaPrecios_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                SeleccionarLista();
                return;
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                if (dgvListaPrecios.Rows.Count == 0)
                    return;
                if (dgvListaPrecios.SelectedRows.Count == 0)
                    dgvListaPrecios.Rows[0].Selected = true;
                else if ((dgvListaPrecios.SelectedRows[0].Index + 1) == dgvListaPrecios.Rows.Count)
                    dgvListaPrecios.Rows[0].Selected = true;
                else
                    dgvListaPrecios.Rows[dgvListaPrecios.SelectedRows[0].Index + 1].Selected = true;
            }
            else if (e.KeyCode == Keys.PageUp)
            {
                e.SuppressKeyPress = true;
                if (dgvListaPrecios.Rows.Count == 0)
                    return;
                if (dgvListaPrecios.SelectedRows.Count == 0)
                    dgvListaPrecios.Rows[dgvListaPrecios.Rows.Count - 1].Selected = true;
                else if (dgvListaPrecios.SelectedRows[0].Index == 0)
                    dgvListaPrecios.SelectedRows[0].Selected = true;
                else
                    dgvListaPrecios.Rows[dgvListaPrecios.SelectedRows[0].Index - 1].Selected = true;
            }

            // Scrolls the grid so the newly selected row is visible.
            if (dgvListaPrecios.SelectedRows.Count > 0)
            {
                Utils.AsegurarVisibilidadDataGridViewRow(dgvListaPrecios, dgvListaPrecios.SelectedRows[0].Index);
            }
        }

        private void txtPrecioVenta_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                e.Handled = true;
                SeleccionarLista();
            }
        }

        /// <summary>
        /// Copies the selected row's net price into the text box, which fires TextChanged to
        /// refresh the margin and final-price labels.
        /// </summary>
        private void dgvListaPrecios_SelectionChanged(object sender, EventArgs e)
        {
            if (_rowSeleccionadoManualmente)
            {
                _rowSeleccionadoManualmente = false;
                return;
            }
            if (dgvListaPrecios.SelectedRows != null)
            {
                if (dgvListaPrecios.SelectedRows.Count > 0)
                {
                    txtPrecioVenta.Text = Utils.convertir_a_decimales(((DataRowView)dgvListaPrecios.SelectedRows[0].DataBoundItem)["Precio"]).ToString();
                }
            }
        }

        /// <summary>
        /// Recomputes the margin and final price shown for whatever price is in the box, and
        /// reselects a row whose price is equal to it.
        /// </summary>
        private void txtPrecioVenta_TextChanged(object sender, EventArgs e)
        {
            Decimal nuevo_precio = 0;
            Decimal.TryParse(txtPrecioVenta.Text, out nuevo_precio);

            Decimal nuevo_porcentaje = 0;
            Decimal nuevo_precio_final = 0;
            if (dgvListaPrecios.SelectedRows != null && dgvListaPrecios.SelectedRows.Count > 0)
            {
                // Clears the selection first, so a typed price that matches no row leaves nothing
                // selected and SeleccionarLista falls back to the typed value.
                dgvListaPrecios.SelectedRows[0].Selected = false;
            }

            lblGanancia.Text = "--";
            lblPrecioFinal.Text = txtPrecioVenta.Text;
            if (nuevo_precio > 0)
            {
                if (dgvListaPrecios.Rows != null)
                {
                    foreach (DataGridViewRow row in dgvListaPrecios.Rows)
                    {
                        // Compares by value, so a typed 121 matches a row price of 121.00; on a
                        // match, that row's stored margin and final price are used as they are.
                        Decimal precio_fila = Utils.convertir_a_decimales(((DataRowView)row.DataBoundItem).Row.ItemArray[5]);
                        if (nuevo_precio == precio_fila)
                        {
                            nuevo_porcentaje = Utils.convertir_a_decimales(((DataRowView)row.DataBoundItem).Row.ItemArray[4]);
                            nuevo_precio_final = Utils.convertir_a_decimales(((DataRowView)row.DataBoundItem).Row.ItemArray[6]);
                            _rowSeleccionadoManualmente = true;
                            row.Selected = true;
                            break;
                        }
                    }
                }
                // With no matching row, the margin is taken over average cost, or over the sale
                // price when the cost is 0: a cost of 100 and a typed 130 give 30.
                if (nuevo_porcentaje == 0)
                {
                    Decimal precio_costo = _articulo.Costo_promedio_moneda_local;
                    if (precio_costo == 0)
                        precio_costo = _articulo.Precio_venta_moneda_local;
                    if (precio_costo > 0)
                    {
                        nuevo_porcentaje = Utils.redondear(((nuevo_precio - precio_costo) * 100m) / precio_costo, Configuracion.Parametros.Decimales_p);
                    }
                }

                if (nuevo_precio_final == 0)
                {
                    // VAT is applied, then the internal-tax amount is added: a price of 100 at 21%
                    // with 5 of internal tax gives 121 + 5 = 126.
                    nuevo_precio_final = ((100m + _articulo.Iva.Porcentaje) * nuevo_precio) / 100m;
                    nuevo_precio_final = nuevo_precio_final + _articulo.Imp_internos_monto;
                    nuevo_precio_final = Utils.redondear(nuevo_precio_final, Configuracion.Parametros.Decimales_p);
                }
            }
            // A margin of 0 or below leaves "--", and a final price of 0 leaves the raw typed text
            // in the label set above.
            if (nuevo_porcentaje > 0)
            {
                lblGanancia.Text = nuevo_porcentaje.ToString(Configuracion.FormatoPorcentual);
            }
            if (nuevo_precio_final > 0)
            {
                lblPrecioFinal.Text = nuevo_precio_final.ToString(Configuracion.FormatoNumericoEmpresa);
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            cancelarSeleccion();
        }

        /// <summary>
        /// Stores 0, which no accepting path stores, so the caller can tell a cancel from a choice.
        /// </summary>
        private void cancelarSeleccion()
        {
            this.precio_seleccionado = 0;
            Close();
        }

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls, using sizes, fonts and texts from IntConstants and
        /// ResourceStrings lookups, and wires every handler above. It also makes btnCancelar the
        /// CancelButton, so the Escape branch in ProcessCmdKey always applies, and hooks Shown,
        /// which is what loads the grid.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfirmarListaPrecio));
            this.label1 = new System.Windows.Forms.Label();
            this.btnSeleccionar = new System.Windows.Forms.Button();
            this.dgvListaPrecios = new System.Windows.Forms.DataGridView();
            this.btnColumnsWidth = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblFechaPrecio = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblGanancia = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPrecioVenta = new TextBoxEx();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lblPrecioFinal = new System.Windows.Forms.Label();
            this.lblTituloProducto = new System.Windows.Forms.Label();
            this.btnCancelar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListaPrecios)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(119944), (System.Drawing.FontStyle)IntConstants.Get(119948), (System.Drawing.GraphicsUnit)IntConstants.Get(119952), (byte)IntConstants.Get(119956));
            this.label1.Location = new System.Drawing.Point(IntConstants.Get(119960), IntConstants.Get(119964));
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(IntConstants.Get(119968), IntConstants.Get(119972));
            this.label1.TabIndex = IntConstants.Get(119976);
            this.label1.Text = ResourceStrings.GetString(266398);
            // 
            // btnSeleccionar
            // 
            this.btnSeleccionar.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(119980), (System.Drawing.FontStyle)IntConstants.Get(119984), (System.Drawing.GraphicsUnit)IntConstants.Get(119988), (byte)IntConstants.Get(119992));
            this.btnSeleccionar.Image = global::DeltaGestion.Properties.Resources.check_ok32x32;
            this.btnSeleccionar.ImageAlign = (System.Drawing.ContentAlignment)IntConstants.Get(119996);
            this.btnSeleccionar.Location = new System.Drawing.Point(IntConstants.Get(120000), IntConstants.Get(120004));
            this.btnSeleccionar.Margin = new System.Windows.Forms.Padding(IntConstants.Get(120008));
            this.btnSeleccionar.Name = "btnSeleccionar";
            this.btnSeleccionar.Size = new System.Drawing.Size(IntConstants.Get(120012), IntConstants.Get(120016));
            this.btnSeleccionar.TabIndex = IntConstants.Get(120020);
            this.btnSeleccionar.Text = ResourceStrings.GetString(266521);
            this.btnSeleccionar.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(120024);
            this.btnSeleccionar.UseVisualStyleBackColor = IntConstants.Get(120028) != 0;
            this.btnSeleccionar.Click += new System.EventHandler(this.btnSeleccionar_Click);
            // 
            // dgvListaPrecios
            // 
            this.dgvListaPrecios.AllowUserToAddRows = IntConstants.Get(120032) != 0;
            this.dgvListaPrecios.AllowUserToDeleteRows = IntConstants.Get(120036) != 0;
            this.dgvListaPrecios.AllowUserToResizeColumns = IntConstants.Get(120040) != 0;
            this.dgvListaPrecios.AllowUserToResizeRows = IntConstants.Get(120044) != 0;
            dataGridViewCellStyle1.Alignment = (System.Windows.Forms.DataGridViewContentAlignment)IntConstants.Get(120048);
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(120052), (System.Drawing.FontStyle)IntConstants.Get(120056), (System.Drawing.GraphicsUnit)IntConstants.Get(120060), (byte)IntConstants.Get(120064));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = (System.Windows.Forms.DataGridViewTriState)IntConstants.Get(120068);
            this.dgvListaPrecios.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvListaPrecios.ColumnHeadersHeightSizeMode = (System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode)IntConstants.Get(120072);
            this.dgvListaPrecios.EditMode = (System.Windows.Forms.DataGridViewEditMode)IntConstants.Get(120076);
            this.dgvListaPrecios.Location = new System.Drawing.Point(IntConstants.Get(120080), IntConstants.Get(120084));
            this.dgvListaPrecios.MultiSelect = IntConstants.Get(120088) != 0;
            this.dgvListaPrecios.Name = "dgvListaPrecios";
            this.dgvListaPrecios.ReadOnly = IntConstants.Get(120092) != 0;
            this.dgvListaPrecios.ScrollBars = (System.Windows.Forms.ScrollBars)IntConstants.Get(120096);
            this.dgvListaPrecios.SelectionMode = (System.Windows.Forms.DataGridViewSelectionMode)IntConstants.Get(120100);
            this.dgvListaPrecios.Size = new System.Drawing.Size(IntConstants.Get(120104), IntConstants.Get(120108));
            this.dgvListaPrecios.TabIndex = IntConstants.Get(120112);
            this.dgvListaPrecios.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvListaPrecios_CellDoubleClick);
            this.dgvListaPrecios.SelectionChanged += new System.EventHandler(this.dgvListaPrecios_SelectionChanged);
            this.dgvListaPrecios.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvListaPrecios_KeyDown);
            this.dgvListaPrecios.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgvListaPrecios_KeyPress);
            // 
            // btnColumnsWidth
            // 
            this.btnColumnsWidth.Location = new System.Drawing.Point(IntConstants.Get(120116), IntConstants.Get(120120));
            this.btnColumnsWidth.Margin = new System.Windows.Forms.Padding(IntConstants.Get(120124));
            this.btnColumnsWidth.Name = "btnColumnsWidth";
            this.btnColumnsWidth.Size = new System.Drawing.Size(IntConstants.Get(120128), IntConstants.Get(120132));
            this.btnColumnsWidth.TabIndex = IntConstants.Get(120136);
            this.btnColumnsWidth.TabStop = IntConstants.Get(120140) != 0;
            this.btnColumnsWidth.Text = ResourceStrings.GetString(185539);
            this.btnColumnsWidth.UseVisualStyleBackColor = IntConstants.Get(120144) != 0;
            this.btnColumnsWidth.Visible = IntConstants.Get(120148) != 0;
            this.btnColumnsWidth.Click += new System.EventHandler(this.btnColumnsWidth_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblFechaPrecio);
            this.groupBox1.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(120152), (System.Drawing.FontStyle)IntConstants.Get(120156), (System.Drawing.GraphicsUnit)IntConstants.Get(120160), (byte)IntConstants.Get(120164));
            this.groupBox1.Location = new System.Drawing.Point(IntConstants.Get(120168), IntConstants.Get(120172));
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(IntConstants.Get(120176), IntConstants.Get(120180));
            this.groupBox1.TabIndex = IntConstants.Get(120184);
            this.groupBox1.TabStop = IntConstants.Get(120188) != 0;
            this.groupBox1.Text = ResourceStrings.GetString(170206);
            // 
            // lblFechaPrecio
            // 
            this.lblFechaPrecio.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(120192), (System.Drawing.FontStyle)IntConstants.Get(120196), (System.Drawing.GraphicsUnit)IntConstants.Get(120200), (byte)IntConstants.Get(120204));
            this.lblFechaPrecio.Location = new System.Drawing.Point(IntConstants.Get(120208), IntConstants.Get(120212));
            this.lblFechaPrecio.Name = "lblFechaPrecio";
            this.lblFechaPrecio.Size = new System.Drawing.Size(IntConstants.Get(120216), IntConstants.Get(120220));
            this.lblFechaPrecio.TabIndex = IntConstants.Get(120224);
            this.lblFechaPrecio.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(120228);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblGanancia);
            this.groupBox2.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(120232), (System.Drawing.FontStyle)IntConstants.Get(120236), (System.Drawing.GraphicsUnit)IntConstants.Get(120240), (byte)IntConstants.Get(120244));
            this.groupBox2.Location = new System.Drawing.Point(IntConstants.Get(120248), IntConstants.Get(120252));
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(IntConstants.Get(120256), IntConstants.Get(120260));
            this.groupBox2.TabIndex = IntConstants.Get(120264);
            this.groupBox2.TabStop = IntConstants.Get(120268) != 0;
            this.groupBox2.Text = ResourceStrings.GetString(266376);
            // 
            // lblGanancia
            // 
            this.lblGanancia.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(120272), (System.Drawing.FontStyle)IntConstants.Get(120276), (System.Drawing.GraphicsUnit)IntConstants.Get(120280), (byte)IntConstants.Get(120284));
            this.lblGanancia.ForeColor = System.Drawing.Color.Green;
            this.lblGanancia.Location = new System.Drawing.Point(IntConstants.Get(120288), IntConstants.Get(120292));
            this.lblGanancia.Name = "lblGanancia";
            this.lblGanancia.Size = new System.Drawing.Size(IntConstants.Get(120296), IntConstants.Get(120300));
            this.lblGanancia.TabIndex = IntConstants.Get(120304);
            this.lblGanancia.Text = "--";
            this.lblGanancia.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(120308);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.txtPrecioVenta);
            this.groupBox3.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(120312), (System.Drawing.FontStyle)IntConstants.Get(120316), (System.Drawing.GraphicsUnit)IntConstants.Get(120320), (byte)IntConstants.Get(120324));
            this.groupBox3.Location = new System.Drawing.Point(IntConstants.Get(120328), IntConstants.Get(120332));
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(IntConstants.Get(120336), IntConstants.Get(120340));
            this.groupBox3.TabIndex = IntConstants.Get(120344);
            this.groupBox3.TabStop = IntConstants.Get(120348) != 0;
            this.groupBox3.Text = ResourceStrings.GetString(266641);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(IntConstants.Get(120352), IntConstants.Get(120356));
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(IntConstants.Get(120360), IntConstants.Get(120364));
            this.label2.TabIndex = IntConstants.Get(120368);
            this.label2.Text = ResourceStrings.GetString(32996);
            this.label2.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(120372);
            // 
            // txtPrecioVenta
            // 
            this.txtPrecioVenta.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(120376), (System.Drawing.FontStyle)IntConstants.Get(120380), (System.Drawing.GraphicsUnit)IntConstants.Get(120384), (byte)IntConstants.Get(120388));
            this.txtPrecioVenta.IsDecimalNumeric = IntConstants.Get(120392) != 0;
            this.txtPrecioVenta.LastControlForm = IntConstants.Get(120396) != 0;
            this.txtPrecioVenta.Location = new System.Drawing.Point(IntConstants.Get(120400), IntConstants.Get(120404));
            this.txtPrecioVenta.Name = "txtPrecioVenta";
            this.txtPrecioVenta.Size = new System.Drawing.Size(IntConstants.Get(120408), IntConstants.Get(120412));
            this.txtPrecioVenta.TabIndex = IntConstants.Get(120416);
            this.txtPrecioVenta.TextAlign = (System.Windows.Forms.HorizontalAlignment)IntConstants.Get(120420);
            this.txtPrecioVenta.TextChanged += new System.EventHandler(this.txtPrecioVenta_TextChanged);
            this.txtPrecioVenta.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrecioVenta_KeyPress);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lblPrecioFinal);
            this.groupBox4.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(120424), (System.Drawing.FontStyle)IntConstants.Get(120428), (System.Drawing.GraphicsUnit)IntConstants.Get(120432), (byte)IntConstants.Get(120436));
            this.groupBox4.Location = new System.Drawing.Point(IntConstants.Get(120440), IntConstants.Get(120444));
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(IntConstants.Get(120448), IntConstants.Get(120452));
            this.groupBox4.TabIndex = IntConstants.Get(120456);
            this.groupBox4.TabStop = IntConstants.Get(120460) != 0;
            this.groupBox4.Text = ResourceStrings.GetString(246560);
            // 
            // lblPrecioFinal
            // 
            this.lblPrecioFinal.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(120464), (System.Drawing.FontStyle)IntConstants.Get(120468), (System.Drawing.GraphicsUnit)IntConstants.Get(120472), (byte)IntConstants.Get(120476));
            this.lblPrecioFinal.ForeColor = System.Drawing.Color.Navy;
            this.lblPrecioFinal.Location = new System.Drawing.Point(IntConstants.Get(120480), IntConstants.Get(120484));
            this.lblPrecioFinal.Name = "lblPrecioFinal";
            this.lblPrecioFinal.Size = new System.Drawing.Size(IntConstants.Get(120488), IntConstants.Get(120492));
            this.lblPrecioFinal.TabIndex = IntConstants.Get(120496);
            this.lblPrecioFinal.Text = ResourceStrings.GetString(1915);
            this.lblPrecioFinal.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(120500);
            // 
            // lblTituloProducto
            // 
            this.lblTituloProducto.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(120504), (System.Drawing.FontStyle)IntConstants.Get(120508), (System.Drawing.GraphicsUnit)IntConstants.Get(120512), (byte)IntConstants.Get(120516));
            this.lblTituloProducto.ForeColor = System.Drawing.Color.Navy;
            this.lblTituloProducto.Location = new System.Drawing.Point(IntConstants.Get(120520), IntConstants.Get(120524));
            this.lblTituloProducto.Name = "lblTituloProducto";
            this.lblTituloProducto.Size = new System.Drawing.Size(IntConstants.Get(120528), IntConstants.Get(120532));
            this.lblTituloProducto.TabIndex = IntConstants.Get(120536);
            this.lblTituloProducto.Text = ResourceStrings.GetString(266736);
            this.lblTituloProducto.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(120540);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = (System.Windows.Forms.DialogResult)IntConstants.Get(120544);
            this.btnCancelar.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(120548), (System.Drawing.FontStyle)IntConstants.Get(120552), (System.Drawing.GraphicsUnit)IntConstants.Get(120556), (byte)IntConstants.Get(120560));
            this.btnCancelar.Image = global::DeltaGestion.Properties.Resources.cancelar32x32_2;
            this.btnCancelar.Location = new System.Drawing.Point(IntConstants.Get(120564), IntConstants.Get(120568));
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(IntConstants.Get(120572));
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(IntConstants.Get(120576), IntConstants.Get(120580));
            this.btnCancelar.TabIndex = IntConstants.Get(120584);
            this.btnCancelar.TabStop = IntConstants.Get(120588) != 0;
            this.btnCancelar.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(120592);
            this.btnCancelar.UseVisualStyleBackColor = IntConstants.Get(120596) != 0;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // frmConfirmarListaPrecio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(IntConstants.FontFamilyName(120600), IntConstants.FontFamilyName(120604));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)IntConstants.Get(120608);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(IntConstants.Get(120612), IntConstants.Get(120616));
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.lblTituloProducto);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnColumnsWidth);
            this.Controls.Add(this.dgvListaPrecios);
            this.Controls.Add(this.btnSeleccionar);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(120620), (System.Drawing.FontStyle)IntConstants.Get(120624), (System.Drawing.GraphicsUnit)IntConstants.Get(120628), (byte)IntConstants.Get(120632));
            this.FormBorderStyle = (System.Windows.Forms.FormBorderStyle)IntConstants.Get(120636);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(IntConstants.Get(120640), IntConstants.Get(120644), IntConstants.Get(120648), IntConstants.Get(120652));
            this.MaximizeBox = IntConstants.Get(120656) != 0;
            this.MinimizeBox = IntConstants.Get(120660) != 0;
            this.Name = "frmConfirmarListaPrecio";
            this.StartPosition = (System.Windows.Forms.FormStartPosition)IntConstants.Get(120664);
            this.Text = ResourceStrings.GetString(266826);
            this.Shown += new System.EventHandler(this.frmConfirmarListaPrecio_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvListaPrecios)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
