/*
 * Shows, in a modal-style dialog, the articles affected by a pending update, each with its current
 * value beside its updated value, and returns OK only when the user confirms. The two-argument
 * constructor stores the article list and the update kind, then ArmarTablaArticulos fills a
 * DataTable, binds it to the grid and formats the columns. The update kind is held as object and
 * tested against ArticuloNegocio.TipoActualizacionPrecio and
 * ArticuloNegocio.TipoActualizacionImpInternos to choose which article field fills the
 * current-value column and the header prefix. GetInstance keeps a single parameterless instance,
 * and FormClosing clears it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using System.Reflection;

namespace DeltaGestion.GUI
{
    public class frmArticulosAfectadosPrecios : Form
    {
        #region Propiedades

        #region Atributos

        /// <summary>
        /// Set only by the two-argument constructor, and ArmarTablaArticulos iterates it, so it
        /// must be assigned before that method runs.
        /// </summary>
        List<Articulo> articulos_afectados;
        /// <summary>
        /// Kept as object because it may hold either enum type; a value of any other type adds no
        /// rows, which leaves an empty grid.
        /// </summary>
        private object TipoActualizacionSeleccionada;
        /// <summary>
        /// True until the grid's first Paint, so the extra deselection in
        /// dgvProductosAfectados_Paint runs once and later user selections are kept.
        /// </summary>
        bool _sinRefrescar = true;

        /// <summary>
        /// Cached form for GetInstance; reset to null in FormClosing so the next call builds a new
        /// form.
        /// </summary>
        private static frmArticulosAfectadosPrecios _instance;

        #endregion

        #region Propiedades

        #endregion

        #endregion

        #region Constructores

        public frmArticulosAfectadosPrecios()
        {
            InitializeComponent();
            // Starts as Cancel so every way of closing except btnConfirmar reports Cancel to the
            // caller.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.dgvProductosAfectados.AllowUserToResizeRows = false;
            this.dgvProductosAfectados.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.EnableResizing;

            try
            {
                // DoubleBuffered is a protected Control property, so it is set by reflection with
                // NonPublic; if that throws, the grid keeps its default painting.
                Type dgvType = typeof(DataGridView);
                dgvType.InvokeMember("DoubleBuffered", BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.NonPublic, null, dgvProductosAfectados, new object[] { true });
            }
            catch
            {
                //Can't change Value
            }

            // Custom colours are applied only when the configuration opts out of defaults; turning
            // off EnableHeadersVisualStyles lets header styles override the system theme.
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnConfirmar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnCancelar.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                this.dgvProductosAfectados.DefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                this.dgvProductosAfectados.EnableHeadersVisualStyles = false;
            }
        }

        /// <summary>
        /// Chains to this() so InitializeComponent and styling have created the grid before the
        /// table is built.
        /// </summary>
        public frmArticulosAfectadosPrecios(List<Articulo> articulos, object tipo_actualizacion)
            : this()
        {
            articulos_afectados = articulos;
            TipoActualizacionSeleccionada = tipo_actualizacion;
            ArmarTablaArticulos();
        }

        /// <summary>
        /// Uses the parameterless constructor, so the returned form has no articles and no table.
        /// </summary>
        public static frmArticulosAfectadosPrecios GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmArticulosAfectadosPrecios();
            }

            return _instance;
        }

        #endregion

        #region Eventos

        private void frmArticulosAfectadosPrecios_Shown(object sender, EventArgs e)
        {

        }

        void ArmarTablaArticulos()
        {
            // DataSource is cleared first because Rows.Clear throws on a data-bound DataGridView.
            this.dgvProductosAfectados.DataSource = null;
            this.dgvProductosAfectados.Rows.Clear();
            this.dgvProductosAfectados.Columns.Clear();

            this.dgvProductosAfectados.Enabled = false;

            DataTable tblArticulos = new DataTable();
            DataColumn dcRubro = tblArticulos.Columns.Add("Rubro", typeof(string));
            DataColumn dcMarca = tblArticulos.Columns.Add("Marca", typeof(string));
            DataColumn dcArticulo = tblArticulos.Columns.Add("Artículo", typeof(string));
            // This column holds the current value; its name, not the variable name, is what the
            // formatting loop matches.
            DataColumn dcValorAgregado = tblArticulos.Columns.Add("ImporteViejo", typeof(decimal));
            DataColumn dcValorNuevo = tblArticulos.Columns.Add("ImporteNuevo", typeof(decimal));

            // Overwritten for each article with the same value, since the kind is fixed; with an
            // empty list or an unmatched kind it stays empty and headers read just " actual" and "
            // resultante".
            string descripcionImporte = string.Empty;

            foreach (Articulo articulo in articulos_afectados)
            {
                // Replaces a missing brand so Marca.Nombre can be read; this changes the caller's
                // article object. Rubro has no such guard.
                if (articulo.Marca == null)
                    articulo.Marca = new MarcaArticulo(0);

                if (TipoActualizacionSeleccionada is ArticuloNegocio.TipoActualizacionPrecio)
                {
                    switch ((ArticuloNegocio.TipoActualizacionPrecio)TipoActualizacionSeleccionada)
                    {
                        case ArticuloNegocio.TipoActualizacionPrecio.Costo:
                            descripcionImporte = "Costo";
                            // Row order matches the five table columns: rubro, brand, description,
                            // current value, then _valor_actualizado as the new value.
                            tblArticulos.Rows.Add(articulo.Rubro.Nombre, articulo.Marca.Nombre, articulo.Descripcion, articulo.Costo_promedio, articulo._valor_actualizado);
                            break;
                        case ArticuloNegocio.TipoActualizacionPrecio.Venta:
                        // Both sale-price kinds use Precio_venta as the current value and share
                        // the "PrecioVenta" prefix.
                        case ArticuloNegocio.TipoActualizacionPrecio.PrecioVentaFijo:
                            descripcionImporte = "PrecioVenta";
                            tblArticulos.Rows.Add(articulo.Rubro.Nombre, articulo.Marca.Nombre, articulo.Descripcion, articulo.Precio_venta, articulo._valor_actualizado);
                            break;
                        case ArticuloNegocio.TipoActualizacionPrecio.Utilidad:
                            descripcionImporte = "Utilidad";
                            tblArticulos.Rows.Add(articulo.Rubro.Nombre, articulo.Marca.Nombre, articulo.Descripcion, articulo.Utilidad_Porcentual, articulo._valor_actualizado);
                            break;
                        // An unmatched kind adds no row, so the article does not appear.
                        default:
                            break;
                    }
                }
                else if (TipoActualizacionSeleccionada is ArticuloNegocio.TipoActualizacionImpInternos)
                {
                    // Runs once per article; DoEvents processes pending window messages while the
                    // loop builds rows.
                    this.Text = string.Format("Artículos afectados por la actualización");
                    Application.DoEvents();

                    switch ((ArticuloNegocio.TipoActualizacionImpInternos)this.TipoActualizacionSeleccionada)
                    {
                        case ArticuloNegocio.TipoActualizacionImpInternos.MontoFijo:
                            descripcionImporte = "Imp_internos_monto";
                            tblArticulos.Rows.Add(articulo.Rubro.Nombre, articulo.Marca.Nombre, articulo.Descripcion, articulo.Imp_internos_monto, articulo._valor_actualizado);
                            break;
                        case ArticuloNegocio.TipoActualizacionImpInternos.Aumento:
                            // Reads the same Imp_internos_monto as MontoFijo; only the header
                            // prefix and the percent format chosen below differ.
                            descripcionImporte = "Imp_internos_fijo";
                            tblArticulos.Rows.Add(articulo.Rubro.Nombre, articulo.Marca.Nombre, articulo.Descripcion, articulo.Imp_internos_monto, articulo._valor_actualizado);
                            break;
                        default:
                            break;
                    }
                }
            }

            // Binding generates grid columns named after the DataTable columns, which the loop
            // below matches by Name.
            this.dgvProductosAfectados.DataSource = tblArticulos;
            dgvProductosAfectados.Enabled = true;

            foreach (DataGridViewColumn col in this.dgvProductosAfectados.Columns)
            {
                string colname = col.Name;
                if (colname == "Rubro")
                {
                    col.HeaderText = "Rubro";
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.Width = 100;
                }
                else if (colname == "Marca")
                {
                    col.HeaderText = "Marca";
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.Width = 100;
                }
                else if (colname == "Artículo")
                {
                    col.HeaderText = "Artículo";
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.Width = 200;
                }
                else if (colname == "ImporteViejo")
                {
                    // For example, with Costo the headers read "Costo actual" and "Costo
                    // resultante".
                    col.HeaderText = string.Concat(descripcionImporte, " actual");
                    // Only the Aumento kind of TipoActualizacionImpInternos uses the short percent
                    // format; every other kind uses the company numeric format.
                    if (this.TipoActualizacionSeleccionada is ArticuloNegocio.TipoActualizacionImpInternos && (ArticuloNegocio.TipoActualizacionImpInternos)this.TipoActualizacionSeleccionada == ArticuloNegocio.TipoActualizacionImpInternos.Aumento)
                        col.DefaultCellStyle.Format = Configuracion.FormatoPorcentualCorto;
                    else
                        col.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;

                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    col.Width = 150;
                }
                else if (colname == "ImporteNuevo")
                {
                    col.HeaderText = string.Concat(descripcionImporte, " resultante");
                    if (this.TipoActualizacionSeleccionada is ArticuloNegocio.TipoActualizacionImpInternos && (ArticuloNegocio.TipoActualizacionImpInternos)this.TipoActualizacionSeleccionada == ArticuloNegocio.TipoActualizacionImpInternos.Aumento)
                        col.DefaultCellStyle.Format = Configuracion.FormatoPorcentualCorto;
                    else
                        col.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;

                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    col.Width = 200;
                }

                // Applied to every column after the widths, so all columns share the grid's width.
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }

            // Clears any row selection left by binding.
            deseleccionarRows();
        }

        private void deseleccionarRows()
        {
            foreach (DataGridViewRow row in dgvProductosAfectados.Rows)
            {
                row.Selected = false;
            }
        }

        /// <summary>
        /// Repeats the deselection once on the first paint, since the grid may reselect a row when
        /// it is first shown.
        /// </summary>
        private void dgvProductosAfectados_Paint(object sender, PaintEventArgs e)
        {
            if (_sinRefrescar)
            {
                _sinRefrescar = false;

                deseleccionarRows();
            }
        }

        private void frmArticulosAfectadosPrecios_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Lets GetInstance create a new form after this one closes.
            _instance = null;
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            // OK is set before Close so the caller of ShowDialog receives it.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// The button is created hidden; it shows each column's header text and width, one per
        /// line, in a message box.
        /// </summary>
        private void btnVerMedidas_Click(object sender, EventArgs e)
        {
            string medidas = string.Empty;

            foreach (DataGridViewColumn col in this.dgvProductosAfectados.Columns)
            {
                medidas = string.Format("{0}{1} - {2}{3}"
                    , medidas
                    , col.HeaderText
                    , col.Width
                    , Environment.NewLine);
            }

            DialogResult dr = MessageBox.Show(medidas);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only on explicit disposal and only when it was
            // created.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArticulosAfectadosPrecios));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvProductosAfectados = new System.Windows.Forms.DataGridView();
            this.btnConfirmar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnVerMedidas = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductosAfectados)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvProductosAfectados);
            this.groupBox1.Font = new System.Drawing.Font("Garamond", 11.25F);
            this.groupBox1.Location = new System.Drawing.Point(20, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(547, 418);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Articulos Afectados por la Actualización de Precios";
            // 
            // dgvProductosAfectados
            // 
            this.dgvProductosAfectados.AllowUserToAddRows = false;
            this.dgvProductosAfectados.AllowUserToDeleteRows = false;
            this.dgvProductosAfectados.AllowUserToResizeColumns = false;
            this.dgvProductosAfectados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProductosAfectados.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvProductosAfectados.Location = new System.Drawing.Point(17, 22);
            this.dgvProductosAfectados.MultiSelect = false;
            this.dgvProductosAfectados.Name = "dgvProductosAfectados";
            this.dgvProductosAfectados.ReadOnly = true;
            this.dgvProductosAfectados.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.dgvProductosAfectados.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProductosAfectados.Size = new System.Drawing.Size(513, 381);
            this.dgvProductosAfectados.TabIndex = 0;
            this.dgvProductosAfectados.Paint += new System.Windows.Forms.PaintEventHandler(this.dgvProductosAfectados_Paint);
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Font = new System.Drawing.Font("Garamond", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnConfirmar.Image = global::DeltaGestion.Properties.Resources.check_ok32x32;
            this.btnConfirmar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConfirmar.Location = new System.Drawing.Point(212, 436);
            this.btnConfirmar.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Padding = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.btnConfirmar.Size = new System.Drawing.Size(71, 30);
            this.btnConfirmar.TabIndex = 60;
            this.btnConfirmar.Text = "&OK";
            this.btnConfirmar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnConfirmar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnConfirmar.UseVisualStyleBackColor = true;
            this.btnConfirmar.Click += new System.EventHandler(this.btnConfirmar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Font = new System.Drawing.Font("Garamond", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnCancelar.Image = global::DeltaGestion.Properties.Resources.cancelar32x32_2;
            this.btnCancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancelar.Location = new System.Drawing.Point(291, 436);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Padding = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.btnCancelar.Size = new System.Drawing.Size(85, 30);
            this.btnCancelar.TabIndex = 61;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancelar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnVerMedidas
            // 
            this.btnVerMedidas.Location = new System.Drawing.Point(20, 444);
            this.btnVerMedidas.Name = "btnVerMedidas";
            this.btnVerMedidas.Size = new System.Drawing.Size(130, 22);
            this.btnVerMedidas.TabIndex = 63;
            this.btnVerMedidas.Text = "Ver Medidas";
            this.btnVerMedidas.UseVisualStyleBackColor = true;
            this.btnVerMedidas.Visible = false;
            this.btnVerMedidas.Click+=new EventHandler(btnVerMedidas_Click);
            // 
            // frmArticulosAfectadosPrecios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(587, 482);
            this.Controls.Add(this.btnVerMedidas);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnConfirmar);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Garamond", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmArticulosAfectadosPrecios";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Articulos Afectados por la Actualización de Precios";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmArticulosAfectadosPrecios_FormClosing);
            this.Shown += new System.EventHandler(this.frmArticulosAfectadosPrecios_Shown);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductosAfectados)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        #region Atributos

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Read-only and edited only in code, with single full-row selection, so the grid serves
        /// purely as a preview.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvProductosAfectados;
        private System.Windows.Forms.Button btnConfirmar;
        private System.Windows.Forms.Button btnCancelar;
        /// <summary>
        /// Hidden at design time; it only displays column sizes.
        /// </summary>
        private System.Windows.Forms.Button btnVerMedidas;

        #endregion
    }
}
