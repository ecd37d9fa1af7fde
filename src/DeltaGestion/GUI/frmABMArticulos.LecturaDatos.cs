/*
 * Fills the article editing form from ArticuloActual: it clears the controls and photo, builds the
 * window title, writes prices, taxes, catalog selections and stock fields, then calls the loaders
 * for units, prices, suppliers, photos, barcodes and stock movements. The _cargandoArticulo flag
 * is true for the whole load. When an article-processed notification arrives for the article on
 * screen while modificandoABM is false, the form swaps in the received object and reloads. The
 * stock checkbox and the load both go through EstadoControlesStock, which enables the stock
 * controls and fills them only when an article is loaded.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmABMArticulos : FormEx
    {
        /// <summary>
        /// Rebuilds every field from ArticuloActual. The computed Precio_con_iva and Precio_final
        /// are written back onto that same object, not only to the text boxes.
        /// </summary>
        private void LeerDatosArticulo()
        {
            // Stays true until the final line, so other members can tell programmatic control
            // changes apart from user edits during the load.
            _cargandoArticulo = true;
            CleanForm(this, true);
            ResetearFotos();

            // Minus one marks that no article values were read; with a null ArticuloActual both
            // stay at minus one.
            costo_inicial = decimal.MinusOne;
            precio_inicial = decimal.MinusOne;

            if (ArticuloActual != null)
            {
                id_actual = ArticuloActual.Id;
                this.Text = _thisTXT;

                // Example: Codigo "A1" and Descripcion "Tornillo" give "[A1] - Tornillo", and the
                // window text becomes _thisTXT + " - [A1] - Tornillo"; with only a description
                // there is no bracket part and no inner separator.
                string titulo_articulo = string.Empty;

                if (!ArticuloActual.Codigo.EsNuloOVacio())
                    titulo_articulo = titulo_articulo + "[" + ArticuloActual.Codigo + "]";

                if (!ArticuloActual.Descripcion.EsNuloOVacio())
                {
                    if (!titulo_articulo.EsNuloOVacio())
                        titulo_articulo += " - ";

                    titulo_articulo += ArticuloActual.Descripcion;
                }

                if (!titulo_articulo.EsNuloOVacio())
                    this.Text = this.Text + " - " + titulo_articulo;

                // LLENA LA SECCIÓN DATOS PRINCIPALES
                txtCodigo.Text = ArticuloActual.Codigo;
                txtDescripcion.Text = ArticuloActual.Descripcion;
                txtCostoNeto.Text = Formato.Moneda(ArticuloActual.Costo_promedio.redondear(Configuracion.Parametros.Decimales_n)).ToString();
                txtImpInternosMonto.Text = Formato.Moneda(ArticuloActual.Imp_internos_monto.redondear(Configuracion.Parametros.Decimales_n)).ToString();
                numUtilidad.Value = ArticuloActual.Utilidad_Porcentual;
                txtUtilidad.Text = Formato.Moneda(ArticuloActual.Utilidad.redondear(Configuracion.Parametros.Decimales_n)).ToString();
                txtPrecioVenta.Text = Formato.Moneda(ArticuloActual.Precio_venta.redondear(Configuracion.Parametros.Decimales_n)).ToString();

                if (ArticuloActual.Imp_internos_es_porcentual)
                {
                    rdbImpInternosFijo.Checked = false;
                    rdbImpInternosPorcentual.Checked = true;
                }
                else
                {
                    rdbImpInternosFijo.Checked = true;
                    rdbImpInternosPorcentual.Checked = false;
                }

                // Captures the loaded cost and sale price so later code can compare them with
                // edited values.
                costo_inicial = ArticuloActual.Costo_promedio;
                precio_inicial = ArticuloActual.Precio_venta;
                if (ArticuloActual.Rubro != null)
                {
                    // Text is set before SelectedValue, so the combo shows the name even if the Id
                    // is not found among its items.
                    cmbRubro.Text = ArticuloActual.Rubro.Nombre;
                    cmbRubro.SelectedValue = ArticuloActual.Rubro.Id;
                }
                
                if (ArticuloActual.Iva != null)
                {
                    cmbIVA.Text = ArticuloActual.Iva.Nombre_corto_subtipo;
                    cmbIVA.SelectedValue = ArticuloActual.Iva.Id;
                    // Example: Precio_venta 100 and Porcentaje 21 give 100 × 1.21 = 121, rounded
                    // to Decimales_n places.
                    decimal tmpPrecio = (ArticuloActual.Precio_venta * (1 + (ArticuloActual.Iva.Porcentaje / 100))).redondear(Configuracion.Parametros.Decimales_n);
                    ArticuloActual.Precio_con_iva = tmpPrecio;
                    txtPrecioVentaIVA.Text = Formato.Moneda(ArticuloActual.Precio_con_iva).ToString();
                }

                // Adds the net internal tax to the price with VAT, e.g. 121 + 5 = 126. If Iva is
                // null, Precio_con_iva keeps whatever value the article already held.
                ArticuloActual.Precio_final = (ArticuloActual.Precio_con_iva + ArticuloActual.Imp_internos_valor_neto).redondear(Configuracion.Parametros.Decimales_n);
                txtPrecioFinal.Text = Formato.Moneda(ArticuloActual.Precio_final).ToString();

                if (ArticuloActual.Moneda != null)
                {
                    cmbMoneda.Text = ArticuloActual.Moneda.Nombre;
                    cmbMoneda.SelectedValue = ArticuloActual.Moneda.Id;
                }

                if (ArticuloActual.Marca != null)
                {
                    cmbMarca.Text = ArticuloActual.Marca.Nombre;
                    cmbMarca.SelectedValue = ArticuloActual.Marca.Id;
                }

                // Both tabs show the same last-price text.
                lblFechaPrecioPrecios.Text = ArticuloActual.Ultimo_precio_str;
                lblFechaPrecioProveedores.Text = ArticuloActual.Ultimo_precio_str;

                txtPesoUnit.Text = Formato.Moneda(ArticuloActual.Peso, Configuracion.FormatoNumericoEmpresa).ToString();

                txtCodigoPLU.Text = ArticuloActual.Codigo_plu;
                chkEsPesable.Checked = ArticuloActual.Es_pesable;

                txtObservaciones.Text = ArticuloActual.Observaciones;
                txtReferenciaDeposito.Text = ArticuloActual.Referencia_deposito;

                // Runs after the main fields and before the detail loaders, and also sets the
                // checkbox to match the article.
                EstadoControlesStock(ArticuloActual.Controla_stock);
                LeerUnidadesMedidaArticulo();
                CargarPreciosArticulo(0);
                CargarProveedoresArticulos();
                CargarFotografias();
                CargarCodigosBarra();
                CargarMovimientoStock();
            }
            _cargandoArticulo = false;
        }

        /// <summary>
        /// Recibe evento disparado cuando un ARTICULO es modificado y recarga los datos del mismo de ser necesario.
        /// </summary>
        private void ArticuloNegocio_ArticuloProcesado(Articulo articulo)
        {
            // Any exception during the reload is caught and discarded, leaving the form as it was.
            try
            {
                // Reloads only for the article being shown and only while modificandoABM is false.
                if (ArticuloActual != null && ArticuloActual.Id == articulo.Id && !modificandoABM)
                {
                    // Replaces the shown object with the received one before reloading, so the
                    // form reads the new data.
                    ArticuloActual = articulo;
                    this.LeerDatosArticulo();
                }
            }
            catch
            {
            }
        }

        private void chkControladoPorStock_CheckedChanged(object sender, EventArgs e)
        {
            EstadoControlesStock(chkControladoPorStock.Checked);
        }

        /// <summary>
        /// Sets the checkbox to match the value passed in. If this checkbox's CheckedChanged event
        /// calls the handler above, a change here re-enters this method once with the same value,
        /// which no longer changes Checked, so it goes no further.
        /// </summary>
        private void EstadoControlesStock(bool controla_stock)
        {
            chkControladoPorStock.Checked = controla_stock;
            // This label is enabled in the opposite case from the stock controls.
            lblControladoPorStock.Enabled = !controla_stock;

            lblStockMinimo.Enabled = controla_stock;
            lblStockDisponible.Enabled = controla_stock;
            lblStockActual.Enabled = controla_stock;
            lblStockPrometido.Enabled = controla_stock;
            lblStockReposicion.Enabled = controla_stock;

            txtStockMinimo.Enabled = controla_stock;
            txtStockDisponible.Enabled = controla_stock;
            txtStockActual.Enabled = controla_stock;
            txtStockPrometido.Enabled = controla_stock;
            txtStockReposicion.Enabled = controla_stock;

            // Stock values are written only when control is on and a product is loaded. Otherwise
            // the boxes keep their earlier text.
            if (controla_stock && ArticuloActual != null)
            {
                // The checkbox handler can reach this method with no product loaded, so the
                // condition above also requires ArticuloActual.
                txtStockMinimo.Text = Formato.Moneda(ArticuloActual.Stock_minimo, Configuracion.FormatoNumericoEmpresa).ToString();
                txtStockDisponible.Text = Formato.Moneda(ArticuloActual.Stock_disponible, Configuracion.FormatoNumericoEmpresa).ToString();
                txtStockActual.Text = Formato.Moneda(ArticuloActual.Stock_actual, Configuracion.FormatoNumericoEmpresa).ToString();
                txtStockPrometido.Text = Formato.Moneda(ArticuloActual.Stock_prometido, Configuracion.FormatoNumericoEmpresa).ToString();
                txtStockReposicion.Text = Formato.Moneda(ArticuloActual.Stock_reposicion, Configuracion.FormatoNumericoEmpresa).ToString();

                // Keeps the formatted text in Tag so it can be compared with the box's current
                // text later.
                txtStockDisponible.Tag = txtStockDisponible.Text;
                txtStockActual.Tag = txtStockActual.Text;

                // Zero stock is drawn in the focus background color so it stands out. Any other
                // value uses the normal control text color.
                if (ArticuloActual.Stock_disponible == 0)
                    txtStockDisponible.ForeColor = Configuracion.Colores.BackColorFocus;
                else
                    txtStockDisponible.ForeColor = Configuracion.Colores.ForeColorPrincipalControles;

                if (ArticuloActual.Stock_actual == 0)
                    txtStockActual.ForeColor = Configuracion.Colores.BackColorFocus;
                else
                    txtStockActual.ForeColor = Configuracion.Colores.ForeColorPrincipalControles;
            }
        }
        
        #region FOTOGRAFIA
        /// <summary>
        /// Limpia fotografía y resetea las apariencias de los botones
        /// </summary>
        private void ResetearFotos()
        {
            // Does nothing when no image is loaded, so the background color and the "(Sin Imagen)"
            // label change only when an image is removed.
            if(picFotografia.Image != null)
            {
                // Disposed before being detached, because once Image is null the form no longer
                // holds the bitmap and it could not be released here.
                picFotografia.Image.Dispose();
                picFotografia.Image = null;
                picFotografia.BackColor = BackColors.ControlDisabled;
                lblEstadoFotografia.Visible = true;
                lblEstadoFotografia.Text = "(Sin Imagen)";
            }
        }
        #endregion
    }
}
