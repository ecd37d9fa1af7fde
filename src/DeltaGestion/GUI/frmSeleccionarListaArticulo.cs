/*
 * Lets the user pick one price list for a single article and returns the resulting price in
 * precio_seleccionado. The constructor loads the article. The Shown handler merges the global
 * price lists with the article's own lists, fills the grid with each list's price with and without
 * IVA, and selects a row. Enter, a grid key press, a double-click or the select button all lead to
 * SeleccionarLista, which recomputes the price from the chosen list and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using System.Drawing;
using Support;

namespace DeltaGestion.GUI
{
    public class frmSeleccionarListaArticulo : FormEx
    {
        private Articulo _articulo;
        /// <summary>
        /// Result read by the caller; it keeps the decimal default of zero unless SeleccionarLista
        /// gets past its row check.
        /// </summary>
        public decimal precio_seleccionado;
        /// <summary>
        /// Filled in the Shown handler: first the article's own lists that did not override a
        /// global list, then the copies of every global list.
        /// </summary>
        private List<ListaPrecio> _listas_precios;
        /// <summary>
        /// Ids of lists left out of the grid; never null after construction.
        /// </summary>
        private List<int> _id_listas_a_ignorar;
        private System.ComponentModel.IContainer components = null;

        public frmSeleccionarListaArticulo(int id_articulo, List<int> id_listas_a_ignorar = null)
        {   
            _articulo = new Articulo(id_articulo, null, false, false, false);
            _listas_precios = new List<ListaPrecio>();
            // A null argument becomes an empty list, so the Contains check in the Shown handler
            // needs no null test.
            if (id_listas_a_ignorar == null)
            { this._id_listas_a_ignorar = new List<int>(); }
            else
            {
                this._id_listas_a_ignorar = id_listas_a_ignorar;
            }

            InitializeComponent();
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only while the grid or a button has focus: Enter selects the current row, and Escape
            // and Space are reported as handled so the base form never processes them.
            if (this.ActiveControl is DataGridView || this.ActiveControl is Button)
            {
                if ((int)keyData == (int)Keys.Enter)
                {
                    SeleccionarLista();
                    return true;
                }

                if ((int)keyData == (int)Keys.Escape
                    || (int)keyData == (int)Keys.Space)
                {
                    return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        private void frmSeleccionarListaArticulo_Shown(object sender, EventArgs e)
        {
            // Copies of each global list, so the overrides below change these copies and not the
            // shared DatosGenerales.listas_precio entries.
            List<ListaPrecio> lista_articulos = new List<ListaPrecio>();
            foreach (ListaPrecio l in DatosGenerales.listas_precio)
            {
                lista_articulos.Add(new ListaPrecio
                {
                    Id = l.Id,
                    Nombre = l.Nombre,
                    Descuento = l.Descuento,
                    Recargo = l.Recargo,
                    Precio_fijo = l.Precio_fijo,
                    Precio_base = l.Precio_base,
                    Porcentaje_articulo = l.Porcentaje_articulo,
                    Tecla = l.Tecla,
                    Temp_id = l.Temp_id,
                    Tipo_lista = l.Tipo_lista,
                    Tipo_precio = l.Tipo_precio
                });
            }

            if (_articulo.Listas_precio != null)
            {
                if (_articulo.Listas_precio.Count > 0)
                {
                    foreach (ListaPrecio lista_articulo in _articulo.Listas_precio)
                    {
                        // An article list with Id_precio_lista > 0 points to a global list; when a
                        // copy with that Id exists, the first such copy takes the article list's
                        // price type, surcharge, discount and fixed price, and the article list
                        // itself is not added. Otherwise, including when no copy matches, the
                        // article list is added as its own row.
                        if (lista_articulo.Id_precio_lista > 0)
                        {
                            if (lista_articulos.Where(l => l.Id == lista_articulo.Id_precio_lista).Count() > 0)
                            {
                                ListaPrecio modal_lista = lista_articulos.Where(l => l.Id == lista_articulo.Id_precio_lista).FirstOrDefault();

                                modal_lista.Tipo_precio = lista_articulo.Tipo_precio;
                                modal_lista.Recargo = lista_articulo.Recargo;
                                modal_lista.Descuento = lista_articulo.Descuento;
                                modal_lista.Precio_fijo = lista_articulo.Precio_fijo;
                                continue;
                            }
                        }
                        _listas_precios.Add(lista_articulo);
                    }
                }
            }
            _listas_precios.AddRange(lista_articulos);

            // The first column holds the ListaPrecio object itself so SeleccionarLista can read it
            // back from the selected row; the other columns carry description, list name, price
            // and price with IVA.
            DataTable tbl = new DataTable();

            tbl.Columns.Add(ResourceStrings.GetString(98686), typeof(ListaPrecio));
            tbl.Columns.Add(ResourceStrings.GetString(97930), typeof(string));
            tbl.Columns.Add(ResourceStrings.GetString(228316), typeof(string));
            tbl.Columns.Add(ResourceStrings.GetString(266295), typeof(decimal));
            tbl.Columns.Add(ResourceStrings.GetString(266326), typeof(decimal));

            // A missing IVA gets a default rate so the IVA column can be computed for every row.
            if (_articulo.Iva == null)
            {
                _articulo.Iva = new IVA { Porcentaje = new decimal(IntConstants.Get(273808)) };
            }

            foreach (ListaPrecio lista in _listas_precios)
            {
                if (!_id_listas_a_ignorar.Contains(lista.Id))
                {
                    // Grid prices always start from the local-currency sale price whatever the
                    // list's Precio_base; SeleccionarLista recomputes cost-based lists from cost,
                    // so the closing value can differ from the one shown.
                    var precio = ArticuloNegocio.CalcularPrecioLista(_articulo.Precio_venta_moneda_local, lista, null, true);

                    // Ignored lists and lists whose computed price is zero get no row.
                    if (precio != decimal.Zero)
                    {
                        tbl.Rows.Add(new object[]{
                        lista, _articulo.Descripcion, lista.Nombre, precio,
                        ArticuloNegocio.CalcularPrecioConIVA(precio, _articulo.Iva.Porcentaje)
                    });
                    }
                }
            }

            dgvListaPrecios.DataSource = tbl;

            // Columns are matched by the names they were created with; the unmatched one, the
            // ListaPrecio column, takes its visibility from a constant.
            foreach (DataGridViewColumn col in dgvListaPrecios.Columns)
            {
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

                var str = col.Name;

                if (str == ResourceStrings.GetString(97930))
                {
                    col.HeaderText = ResourceStrings.GetString(68332);
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    col.Width = IntConstants.Get(273848);
                }
                else if (str == ResourceStrings.GetString(228316))
                {
                    col.HeaderText = ResourceStrings.GetString(186838);
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    col.Width = IntConstants.Get(273856);
                }
                else if (str == ResourceStrings.GetString(266295))
                {
                    col.HeaderText = ResourceStrings.GetString(161619);
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    col.DefaultCellStyle.Font = new Font(dgvListaPrecios.Font, FontStyle.Bold);
                    col.Width = IntConstants.Get(273868);
                }
                else if (str == ResourceStrings.GetString(266326))
                {
                    col.HeaderText = ResourceStrings.GetString(69623);
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    col.DefaultCellStyle.Font = new Font(dgvListaPrecios.Font, FontStyle.Bold);
                    col.DefaultCellStyle.ForeColor = SystemColors.ControlText;
                    col.Width = IntConstants.Get(273880);
                }
                else
                {
                    col.Visible = IntConstants.Get(273884) != 0;
                }
            }

            // Runs after the widths above are set, since it narrows one of them.
            RevisarScrollBarGrilla();

            SeleccionarPrimerRow();
        }
        private void SeleccionarPrimerRow()
        {
            // The grid gets focus even when empty; the row and current cell are set only when
            // there are rows.
            dgvListaPrecios.Select();

            if (dgvListaPrecios.Rows.Count == 0)
            {
                return;
            }

            dgvListaPrecios.Rows[IntConstants.Get(273888)].Selected = IntConstants.Get(273892) != 0;

            dgvListaPrecios.CurrentCell = dgvListaPrecios.Rows[IntConstants.Get(273896)].Cells[ResourceStrings.GetString(228316)];

            dgvListaPrecios.Focus();
        }
        private void RevisarScrollBarGrilla()
        {
            // The vertical scrollbar is a child control of the grid. When it shows, the column
            // keyed by 97930 is narrowed by the scrollbar's width so the columns still fit, and
            // its right padding is set from a constant while the other three sides are kept.
            var scroll = dgvListaPrecios.Controls.OfType<VScrollBar>().FirstOrDefault();
            if (scroll != null)
            {
                if (scroll.Visible)
                {
                    var col = dgvListaPrecios.Columns[ResourceStrings.GetString(97930)];
                    col.Width = col.Width - scroll.Width;

                    var current_padding =
                        dgvListaPrecios.Columns[ResourceStrings.GetString(97930)].DefaultCellStyle.Padding;
                    int _left = current_padding.Left;
                    int _top = current_padding.Top;
                    int _right = IntConstants.Get(273900);

                    current_padding =
                        dgvListaPrecios.Columns[ResourceStrings.GetString(97930)].DefaultCellStyle.Padding;
                    int _bottom = current_padding.Bottom;

                    dgvListaPrecios.Columns[ResourceStrings.GetString(97930)].DefaultCellStyle.Padding = new Padding(_left, _top, _right, _bottom);
                }
            }
        }
        private void btnSeleccionar_Click(object sender, EventArgs e)
        {
            SeleccionarLista();
        }
        private void dgvListaPrecios_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A key press matching the constant character is marked handled as the constant sets
            // and triggers the same selection as Enter.
            if (e.KeyChar == IntConstants.Get(273904))
            {
                e.Handled = IntConstants.Get(273908) != 0;
                SeleccionarLista();
            }
        }
        private void dgvListaPrecios_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            SeleccionarLista();
        }
        private void SeleccionarLista()
        {
            // When the selected-row count does not exceed the constant, nothing happens and the
            // form stays open.
            if (dgvListaPrecios.SelectedRows.Count > IntConstants.Get(273912))
            {
                var lista_precios = (ListaPrecio)dgvListaPrecios.SelectedRows[IntConstants.Get(273916)].Cells[ResourceStrings.GetString(98686)].Value;

                decimal precio_costo = new decimal();

                // Base price by the list's Precio_base: for Costo, a zero average cost is first
                // set to the sale price, the list's Porcentaje_articulo takes the article's
                // utility percent, and the base is the local-currency average cost; for Venta it
                // is the local-currency sale price. Any other value leaves the base at zero.
                switch (lista_precios.Precio_base)
                {
                    case ListaPrecio.PrecioBase.Costo:
                        if (_articulo.Costo_promedio == decimal.Zero)
                        {
                            _articulo.Costo_promedio = _articulo.Precio_venta;
                        }
                        lista_precios.Porcentaje_articulo = _articulo.Utilidad_Porcentual;
                        precio_costo = _articulo.Costo_promedio_moneda_local;
                        break;
                    case ListaPrecio.PrecioBase.Venta:
                        precio_costo = _articulo.Precio_venta_moneda_local;
                        break;
                }


                precio_seleccionado = ArticuloNegocio.CalcularPrecioLista(precio_costo, lista_precios, null, true);

                // The list object is the same one held in the grid and in _listas_precios, so the
                // utility percent set above is cleared again after use.
                lista_precios.Porcentaje_articulo = decimal.Zero;

                Close();
            }
        }
        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            // Shows the current column measures in a message box, after setting column resizing
            // from a constant; the button's own visibility comes from a constant in
            // InitializeComponent.
            dgvListaPrecios.AllowUserToResizeColumns = IntConstants.Get(273936) != 0;

            var medidas_originales = Utils.ObtenerMedidasColumnasGrilla(dgvListaPrecios.Columns);

            DialogResult dlg = MessageBox.Show(medidas_originales);
        }

        /// <summary>
        /// Releases the designer's component container before the base form's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms
        /// <summary>
        /// Designer layout: builds the label, the two buttons and a full-row-select grid that is
        /// edited only in code, and wires the click, double-click, key press and Shown handlers
        /// that drive the form.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSeleccionarListaArticulo));
            this.label1 = new System.Windows.Forms.Label();
            this.btnSeleccionar = new System.Windows.Forms.Button();
            this.dgvListaPrecios = new System.Windows.Forms.DataGridView();
            this.btnColumnsWidth = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListaPrecios)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(IntConstants.Get(273940), IntConstants.Get(273944));
            this.label1.Name = ResourceStrings.GetString(169703);
            this.label1.Size = new System.Drawing.Size(IntConstants.Get(273948), IntConstants.Get(273952));
            this.label1.TabIndex = IntConstants.Get(273956);
            this.label1.Text = ResourceStrings.GetString(443982);
            // 
            // btnSeleccionar
            // 
            this.btnSeleccionar.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(273960), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(IntConstants.Get(273972))));
            this.btnSeleccionar.Image = DeltaGestion.Properties.Resources.check_ok32x32;
            this.btnSeleccionar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSeleccionar.Location = new System.Drawing.Point(IntConstants.Get(273980), IntConstants.Get(273984));
            this.btnSeleccionar.Margin = new System.Windows.Forms.Padding(IntConstants.Get(273988));
            this.btnSeleccionar.Name = ResourceStrings.GetString(246751);
            this.btnSeleccionar.Size = new System.Drawing.Size(IntConstants.Get(273992), IntConstants.Get(273996));
            this.btnSeleccionar.TabIndex = IntConstants.Get(274000);
            this.btnSeleccionar.Text = ResourceStrings.GetString(20995);
            this.btnSeleccionar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSeleccionar.UseVisualStyleBackColor = IntConstants.Get(274008) != 0;
            this.btnSeleccionar.Click += new System.EventHandler(this.btnSeleccionar_Click);
            // 
            // dgvListaPrecios
            // 
            this.dgvListaPrecios.AllowUserToAddRows = IntConstants.Get(274012) != 0;
            this.dgvListaPrecios.AllowUserToDeleteRows = IntConstants.Get(274016) != 0;
            this.dgvListaPrecios.AllowUserToResizeColumns = IntConstants.Get(274020) != 0;
            this.dgvListaPrecios.AllowUserToResizeRows = IntConstants.Get(274024) != 0;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle5.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(274032), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(IntConstants.Get(274044))));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvListaPrecios.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvListaPrecios.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvListaPrecios.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvListaPrecios.Location = new System.Drawing.Point(IntConstants.Get(274060), IntConstants.Get(274064));
            this.dgvListaPrecios.MultiSelect = IntConstants.Get(274068) != 0;
            this.dgvListaPrecios.Name = ResourceStrings.GetString(266558);
            this.dgvListaPrecios.RowHeadersVisible = IntConstants.Get(274072) != 0;
            this.dgvListaPrecios.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvListaPrecios.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvListaPrecios.Size = new System.Drawing.Size(IntConstants.Get(274084), IntConstants.Get(274088));
            this.dgvListaPrecios.TabIndex = IntConstants.Get(274092);
            this.dgvListaPrecios.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvListaPrecios_CellDoubleClick);
            this.dgvListaPrecios.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgvListaPrecios_KeyPress);
            // 
            // btnColumnsWidth
            // 
            this.btnColumnsWidth.Location = new System.Drawing.Point(IntConstants.Get(274096), IntConstants.Get(274100));
            this.btnColumnsWidth.Margin = new System.Windows.Forms.Padding(IntConstants.Get(274104));
            this.btnColumnsWidth.Name = "btnColumnsWidth";
            this.btnColumnsWidth.Size = new System.Drawing.Size(IntConstants.Get(274108), IntConstants.Get(274112));
            this.btnColumnsWidth.TabIndex = IntConstants.Get(274116);
            this.btnColumnsWidth.Text = "Medidas";
            this.btnColumnsWidth.UseVisualStyleBackColor = IntConstants.Get(274120) != 0;
            this.btnColumnsWidth.Visible = IntConstants.Get(274124) != 0;
            this.btnColumnsWidth.Click += new System.EventHandler(this.btnColumnsWidth_Click);
            // 
            // frmSeleccionarListaArticulo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(IntConstants.FontFamilyName(274128), IntConstants.FontFamilyName(274132));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(IntConstants.Get(274140), IntConstants.Get(274144));
            this.ControlBox = IntConstants.Get(274148) != 0;
            this.Controls.Add(this.btnColumnsWidth);
            this.Controls.Add(this.dgvListaPrecios);
            this.Controls.Add(this.btnSeleccionar);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(274152), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(IntConstants.Get(274164))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString(173142))));
            this.Padding = new System.Windows.Forms.Padding(IntConstants.Get(274172), IntConstants.Get(274176), IntConstants.Get(274180), IntConstants.Get(274184));
            this.MaximizeBox = IntConstants.Get(274188) != 0;
            this.MinimizeBox = IntConstants.Get(274192) != 0;
            this.Name = ResourceStrings.GetString(444310);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = ResourceStrings.GetString(266826);
            this.Shown += new System.EventHandler(this.frmSeleccionarListaArticulo_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvListaPrecios)).EndInit();
            this.ResumeLayout(IntConstants.Get(274200) != 0);

        }

        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSeleccionar;
        private System.Windows.Forms.DataGridView dgvListaPrecios;
        private System.Windows.Forms.Button btnColumnsWidth;
    }
}
