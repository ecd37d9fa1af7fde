/*
 * Shows the articles a price update would change and lets the user confirm or cancel it. The grid
 * lists each article's category, brand, first price list, description, current price and new
 * value. The two-argument constructor stores the list and update kind, adds the result count to
 * the group box title, and builds a DataTable that is bound to the grid. The parameterless
 * constructor only prepares the grid and colours. The caller reads DialogResult: it is OK only
 * after Confirmar and Cancel for any other way of closing. GetInstance keeps one static form,
 * which is cleared when that form closes.
 */
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public class frmArticulosAfectadosListasManuales : Form
    {
        // ATRIBUTOS
        List<Articulo> articulos_afectados;
        /// <summary>
        /// Held as object so that both switches in ArmarTablaArticulos can match it by type pattern
        /// or by constant pattern.
        /// </summary>
        private object TipoActualizacionSeleccionada;
        /// <summary>
        /// Shared instance used by GetInstance; FormClosing sets it back to null so the next call
        /// builds a fresh form.
        /// </summary>
        private static frmArticulosAfectadosListasManuales _instance;
        /// <summary>
        /// True until the grid's first Paint, so the row deselection there runs only once and later
        /// user selections are not cleared on every repaint.
        /// </summary>
        private bool _sinRefrescar = true;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbxArticulosAfectados;
        private System.Windows.Forms.DataGridView dgvArticulosAfectados;
        private System.Windows.Forms.Button btnConfirmar;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Button btnVerMedidas;

        // CONSTRUCTOR
        public frmArticulosAfectadosListasManuales()
        {
            InitializeComponent();
            // Starts as Cancel, so closing with the window button or Cancelar reports Cancel; only
            // btnConfirmar_Click switches it to OK.
            this.DialogResult = DialogResult.Cancel;
            // Hacer que el header de las filas del datagridview sea invisible
            dgvArticulosAfectados.RowHeadersVisible = false;

            // Ajusto el modo de ancho del header de las filas
            dgvArticulosAfectados.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

            // Hacer que el DGV quede "doublebuffereado"
            try
            {
                // DoubleBuffered is not public on DataGridView, so reflection sets it to reduce
                // flicker while the grid redraws; if this fails, the grid still works without
                // buffering.
                typeof(System.Windows.Forms.DataGridView).GetProperty("DoubleBuffered",
                    System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Instance).
                    SetValue(dgvArticulosAfectados, true, null);
            }
            catch
            {
                // no pudo ser seteado por reflection, no pasa nada
            }

            // Custom colours apply only when the configuration does not use the defaults.
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnConfirmar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnCancelar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                dgvArticulosAfectados.DefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                // Turning off visual styles makes the headers use the grid's own header styles
                // instead of the system theme.
                dgvArticulosAfectados.EnableHeadersVisualStyles = false;
            }
        }

        // CONSTRUCTOR 2
        public frmArticulosAfectadosListasManuales(List<Articulo> articulos, object tipo_actualizacion)
            : this()
        {
            // ArmarTablaArticulos iterates this list, so this field and the update kind must be
            // set before it is called below.
            articulos_afectados = articulos;
            TipoActualizacionSeleccionada = tipo_actualizacion;

            if (articulos != null)
            {
                if (articulos.Count > 0)
                {
                    // For 3 articles the title becomes "Artículos afectados (3 resultados)", and
                    // for 1 article it becomes "(1 resultado)". An empty list leaves the title
                    // unchanged.
                    gbxArticulosAfectados.Text = String.Concat(gbxArticulosAfectados.Text, " (", articulos.Count, String.Concat(" resultado", articulos.Count > 1 ? "s)" : ")"));
                }
            }
            ArmarTablaArticulos();
        }

        /// <summary>
        /// Uses the parameterless constructor, so the returned form has no article list and its
        /// grid is never filled.
        /// </summary>
        public static frmArticulosAfectadosListasManuales GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmArticulosAfectadosListasManuales();
            }
            return _instance;
        }

        private void frmArticulosAfectadosListasManuales_Shown(object sender, EventArgs e)
        {
        }

        // METODOS

        /// <summary>
        /// Armar la tabla de articulos a mostrar
        /// </summary>
        private void ArmarTablaArticulos()
        {
            // Unbinds any previous source first, because rows and columns cannot be cleared while
            // the grid is data-bound.
            if (dgvArticulosAfectados.DataSource != null)
            {
                dgvArticulosAfectados.DataSource = null;
            }
            dgvArticulosAfectados.Rows.Clear();
            dgvArticulosAfectados.Columns.Clear();
            // Aseguro de que aparezcan los headers
            dgvArticulosAfectados.ColumnHeadersVisible = true;

            // Creo la tabla virtual que va a estar asociada al datagridview de articulos
            DataTable tbl_articulos = new DataTable();
            tbl_articulos.Columns.Add(Configuracion.columnasDgvArticulosAfectados.Rubro, typeof(string));
            tbl_articulos.Columns.Add(Configuracion.columnasDgvArticulosAfectados.Marca, typeof(string));
            tbl_articulos.Columns.Add(Configuracion.columnasDgvArticulosAfectados.ListaPrecio, typeof(string));
            tbl_articulos.Columns.Add(Configuracion.columnasDgvArticulosAfectados.Descripcion, typeof(string));
            tbl_articulos.Columns.Add(Configuracion.columnasDgvArticulosAfectados.PrecioActual, typeof(decimal));
            tbl_articulos.Columns.Add(Configuracion.columnasDgvArticulosAfectados.NuevoPrecio, typeof(decimal));

            string tooltip = string.Empty;

            // CARGA DE DATOS DE LOS ARTICULOS
            foreach (var articulo in articulos_afectados)
            {
                // Articles without a brand get a MarcaArticulo(0) so that articulo.Marca.Nombre
                // below can be read.
                if (articulo.Marca == null)
                {
                    // es porque viene del load masivo
                    articulo.Marca = new Objetos.MarcaArticulo(0);
                }
                switch (TipoActualizacionSeleccionada)
                {
                    // Rows are added only when the selected update kind is a
                    // TipoActualizacionPrecioListaManual; any other kind leaves the table with
                    // columns but no rows, and the tooltip stays empty.
                    case ArticuloNegocio.TipoActualizacionPrecioListaManual cual_lista:
                    {

                        tooltip = Configuracion.dgvProductosCambiarPrecio_tooltipColumnaPrecio;

                        // Only the first entry of Listas_precio is shown, with its fixed price as
                        // the current value and _valor_actualizado as the new value.
                        tbl_articulos.Rows.Add(articulo.Rubro.Nombre, articulo.Marca.Nombre,
                            articulo.Listas_precio[0].Nombre,
                            articulo.Descripcion,
                            articulo.Listas_precio[0].Precio_fijo,
                            articulo._valor_actualizado);
                    }
                    break;
                }
            }

            // Asigno la tabla al datagridview
            this.dgvArticulosAfectados.DataSource = tbl_articulos;

            this.dgvArticulosAfectados.ColumnHeadersVisible = true;

            foreach (DataGridViewColumn dc in dgvArticulosAfectados.Columns)
            {
                string col = dc.HeaderText;

                if (col == Configuracion.columnasDgvArticulosAfectados.Rubro)
                {
                    dc.HeaderCell.ToolTipText = "Rubro del artículo";
                    dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dc.Width = 120;
                }
                else if (col == Configuracion.columnasDgvArticulosAfectados.Marca)
                {
                    dc.HeaderCell.ToolTipText = "Marca del artículo";
                    dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dc.Width = 120;
                }
                else if (col == Configuracion.columnasDgvArticulosAfectados.ListaPrecio)
                {
                    dc.HeaderCell.ToolTipText = "Lista de precios";
                    dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dc.Width = 120;
                }
                else if (col == Configuracion.columnasDgvArticulosAfectados.Descripcion)
                {
                    dc.HeaderCell.ToolTipText = "Descripción del artículo";
                    dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dc.Width = 250;
                }
                else if (col == Configuracion.columnasDgvArticulosAfectados.PrecioActual)
                {
                    dc.HeaderCell.ToolTipText = String.Concat(tooltip, " actual");
                    // The percentage format is used only when the selected kind equals the
                    // TipoActualizacionImpInternos.Porcentaje constant. Any other object,
                    // including a TipoActualizacionPrecioListaManual, gets the company numeric
                    // format.
                    switch (TipoActualizacionSeleccionada)
                    {
                        case ArticuloNegocio.TipoActualizacionImpInternos.Porcentaje:
                            dc.DefaultCellStyle.Format = Configuracion.FormatoPorcentualCorto;
                            break;

                        default:
                            dc.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                            break;
                    }
                    dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dc.Width = 100;
                }
                else if (col == Configuracion.columnasDgvArticulosAfectados.NuevoPrecio)
                {
                    dc.HeaderCell.ToolTipText = String.Concat(tooltip, " nuevo");
                    switch (TipoActualizacionSeleccionada)
                    {
                        case ArticuloNegocio.TipoActualizacionImpInternos.Porcentaje:
                            dc.DefaultCellStyle.Format = Configuracion.FormatoPorcentualCorto;
                            break;

                        default:
                            dc.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                            break;
                    }
                    dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dc.Width = 100;
                }
                // Turning auto-sizing off keeps the fixed widths set above.
                dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            }
            deseleccionarRows();
        }

        /// <summary>
        /// Clears the highlight from every row, so no article looks selected when the list first
        /// appears.
        /// </summary>
        private void deseleccionarRows()
        {
            foreach (DataGridViewRow row in dgvArticulosAfectados.Rows)
            {
                row.Selected = false;
            }
        }

        /// <summary>
        /// Deselects on the first paint rather than right after binding, because the grid's current
        /// row is highlighted once the grid is displayed.
        /// </summary>
        private void dgvProductosAfectados_Paint(object sender, PaintEventArgs e)
        {
            if (_sinRefrescar)
            {
                _sinRefrescar = false;
                deseleccionarRows();
            }
        }

        private void frmArticulosAfectadosListasManuales_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Lets GetInstance create a new form after this one closes, instead of returning a
            // closed one.
            _instance = null;
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            // Set before Close so the caller sees OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// The designer leaves this button hidden. When shown, it lists each column as, for
        /// example, "Rubro | 120", one per line.
        /// </summary>
        private void btnVerMedidas_Click(object sender, EventArgs e)
        {
            string medidas = string.Empty;

            foreach (DataGridViewColumn dc in dgvArticulosAfectados.Columns)
            {
                medidas = String.Concat(medidas, dc.Name, " | ", dc.Width, Environment.NewLine);
            }
            MessageBox.Show(medidas);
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
        /// Designer layout: a read-only grid that selects one full row at a time, Confirmar and
        /// Cancelar buttons, and a fixed dialog centred on its parent. It also wires the Paint,
        /// Click, FormClosing and empty Shown handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArticulosAfectadosListasManuales));
            this.gbxArticulosAfectados = new System.Windows.Forms.GroupBox();
            this.dgvArticulosAfectados = new System.Windows.Forms.DataGridView();
            this.btnConfirmar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnVerMedidas = new System.Windows.Forms.Button();
            this.gbxArticulosAfectados.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvArticulosAfectados)).BeginInit();
            this.SuspendLayout();
            // 
            // gbxArticulosAfectados
            // 
            this.gbxArticulosAfectados.Controls.Add(this.dgvArticulosAfectados);
            this.gbxArticulosAfectados.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.gbxArticulosAfectados.Location = new System.Drawing.Point(12, 12);
            this.gbxArticulosAfectados.Name = "gbxArticulosAfectados";
            this.gbxArticulosAfectados.Size = new System.Drawing.Size(760, 400);
            this.gbxArticulosAfectados.TabIndex = 0;
            this.gbxArticulosAfectados.TabStop = false;
            this.gbxArticulosAfectados.Text = "Artículos afectados";
            // 
            // dgvArticulosAfectados
            // 
            this.dgvArticulosAfectados.AllowUserToAddRows = false;
            this.dgvArticulosAfectados.AllowUserToDeleteRows = false;
            this.dgvArticulosAfectados.AllowUserToResizeRows = false;
            this.dgvArticulosAfectados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvArticulosAfectados.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.dgvArticulosAfectados.Location = new System.Drawing.Point(6, 22);
            this.dgvArticulosAfectados.MultiSelect = false;
            this.dgvArticulosAfectados.Name = "dgvArticulosAfectados";
            this.dgvArticulosAfectados.ReadOnly = true;
            this.dgvArticulosAfectados.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvArticulosAfectados.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvArticulosAfectados.Size = new System.Drawing.Size(748, 372);
            this.dgvArticulosAfectados.TabIndex = 0;
            this.dgvArticulosAfectados.Paint += new System.Windows.Forms.PaintEventHandler(this.dgvProductosAfectados_Paint);
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConfirmar.Image = DeltaGestion.Properties.Resources.check_ok32x32;
            this.btnConfirmar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConfirmar.Location = new System.Drawing.Point(540, 420);
            this.btnConfirmar.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnConfirmar.Size = new System.Drawing.Size(110, 40);
            this.btnConfirmar.TabIndex = 1;
            this.btnConfirmar.Text = "Confirmar";
            this.btnConfirmar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnConfirmar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnConfirmar.UseVisualStyleBackColor = true;
            this.btnConfirmar.Click += new System.EventHandler(this.btnConfirmar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.Image = DeltaGestion.Properties.Resources.cancelar32x32_2;
            this.btnCancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancelar.Location = new System.Drawing.Point(662, 420);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnCancelar.Size = new System.Drawing.Size(110, 40);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancelar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnVerMedidas
            // 
            this.btnVerMedidas.Location = new System.Drawing.Point(12, 428);
            this.btnVerMedidas.Name = "btnVerMedidas";
            this.btnVerMedidas.Size = new System.Drawing.Size(100, 23);
            this.btnVerMedidas.TabIndex = 3;
            this.btnVerMedidas.Text = "Ver medidas";
            this.btnVerMedidas.UseVisualStyleBackColor = true;
            this.btnVerMedidas.Visible = false;
            this.btnVerMedidas.Click += new System.EventHandler(this.btnVerMedidas_Click);
            // 
            // frmArticulosAfectadosListasManuales
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 471);
            this.Controls.Add(this.btnVerMedidas);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnConfirmar);
            this.Controls.Add(this.gbxArticulosAfectados);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmArticulosAfectadosListasManuales";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Artículos afectados";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmArticulosAfectadosListasManuales_FormClosing);
            this.Shown += new System.EventHandler(this.frmArticulosAfectadosListasManuales_Shown);
            this.gbxArticulosAfectados.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvArticulosAfectados)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
