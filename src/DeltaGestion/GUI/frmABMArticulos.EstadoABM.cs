/*
 * Switches the article maintenance form between browsing and editing, and summarizes supplier
 * prices. EstadoABM(true) turns on edit mode: it rebinds the IVA, currency and brand combos and
 * loads the default supplier and its rubros. For an existing article it then reselects the
 * article's stored values. EstadoABM(false) restores the browse captions and blanks those combos.
 * Modificar leaves the stock tab, marks the article as not new, enters edit mode and disables the
 * navigation buttons. CalcularPreciosPromedio averages the supplier prices into labels and can
 * also copy the average into the net cost box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmABMArticulos : FormEx
    {
        /// <summary>
        /// Only suppliers not marked Eliminar are counted. Example: prices 10, 20 and 30 give a sum
        /// of 60 and a count of 3, so the average is 20, the cheapest 10 and the dearest 30.
        /// </summary>
        private void CalcularPreciosPromedio(Boolean afecta_precio_promedio_articulo)
        {
            Decimal precioAcumulado = 0, precioMasBarato = 0, precioMasCaro = 0;
            Int32 iCantidadDecimalesDefault = 0;            

            if (ProveedoresArticulos != null)
            {
                foreach (ProveedorArticulo prov in ProveedoresArticulos)
                {
                    if (prov.EstadoProveedor != ArticuloNegocio.EstadoProveedor.Eliminar)
                    {
                        precioAcumulado += prov.Precio_final;

                        // Zero means no value yet, so the first nonzero price counted becomes the
                        // starting cheapest value.
                        if (precioMasBarato == 0)
                            precioMasBarato = prov.Precio_final;
                        else
                            if (prov.Precio_final < precioMasBarato)
                                precioMasBarato = prov.Precio_final;

                        // Seeds the dearest price the same way; the comparison below then raises
                        // it.
                        if (precioMasCaro == 0)
                            precioMasCaro = prov.Precio_final;

                        if (prov.Precio_final > precioMasCaro)
                            precioMasCaro = prov.Precio_final;

                        // Counts the suppliers included; it is the divisor for the average.
                        iCantidadDecimalesDefault += 1;
                    }

                }
            }

            // A positive sum needs at least one counted supplier, so the divisor below is never
            // zero. When the sum is zero or there are no suppliers, all six summary labels are
            // hidden instead.
            if (precioAcumulado > 0)
            {
                // The average is rounded to the configured number of decimals before it is shown
                // or copied.
                precioAcumulado = Utils.redondear(precioAcumulado / iCantidadDecimalesDefault, Configuracion.Parametros.Decimales_n,false);
                lblPrecioPromedioTexto.Visible = true;
                lblPrecioPromedioValor.Visible = true;
                lblBaratoTexto.Visible = true;
                lblBaratoValor.Visible = true;
                lblCaroTexto.Visible = true;
                lblCaroValor.Visible = true;
                lblPrecioPromedioValor.Text = precioAcumulado.ToString(Configuracion.FormatoNumericoEmpresa);
                lblBaratoValor.Text = precioMasBarato.ToString(Configuracion.FormatoNumericoEmpresa);
                lblCaroValor.Text = precioMasCaro.ToString(Configuracion.FormatoNumericoEmpresa);
                
                // The cost box gets plain ToString(), not the company numeric format used for the
                // labels.
                if (afecta_precio_promedio_articulo) //Si es el ABM de articulos
                    txtCostoNeto.Text = precioAcumulado.ToString(); //Se establece el precio promedio
            }
            else
            {
                lblPrecioPromedioTexto.Visible = false;
                lblPrecioPromedioValor.Visible = false;
                lblBaratoTexto.Visible = false;
                lblBaratoValor.Visible = false;
                lblCaroTexto.Visible = false;
                lblCaroValor.Visible = false;

            }
        }

        /// <summary>
        /// Enables or disables the modify, search, delete and navigation buttons together;
        /// Modificar passes false while editing.
        /// </summary>
        private void botonesEdicionBusqueda(Boolean e)
        {
            btnModificar.Enabled = e;
            btnBuscar.Enabled = e;
            btnEliminar.Enabled = e;
            btnPrimero.Enabled = e;
            btnAnterior.Enabled = e;
            btnSiguiente.Enabled = e;
            btnUltimo.Enabled = e;
        }

        /// <summary>
        /// Reloads the last article whenever parameters are loaded; the flag argument is not used.
        /// </summary>
        private void Configuracion_parametrosCargados(Boolean cierraSesion = false)
        {
            CargarUltimoArticulo();
        }

        /// <summary>
        /// True enters edit mode and false returns to browse mode. EstadoControles is applied to
        /// the whole form first, with the new-control colour.
        /// </summary>
        private void EstadoABM(Boolean estado)
        {
            EstadoControles(this, Configuracion.Colores.ControlesNuevo, estado);
            if (estado)
            {
                //Cambio los labels, para nuevo o ABM           
                btnNuevo.Text = "Guardar";
                btnNuevo.Image = Properties.Resources.guardar32x32;
                btnCancelar.Text = "Cancelar";
                btnCancelar.Image = Properties.Resources.cancelar32x32_2;

                // Starts from every IVA rate. The list is cut to the first zero-percent rate only
                // when that rate exists and its Id is above 1; otherwise the full list stays.
                List<Objetos.IVA> lstivas = DatosGenerales.ivas.ToList ();
                //Si el cliente es extento de IVA o exportador, solo le dejo las opciones "Exento" y "No gravado" de IVA
                if (!DocumentoNegocio.puedoDiscriminarIVA(Configuracion.Parametros.ClienteDefecto.EsExtento, Configuracion.IdOperador))
                {
                    Objetos.IVA ivaExentoONoGravado = DatosGenerales.ivas.Where(i => i.Porcentaje == 0).FirstOrDefault();
                    if (ivaExentoONoGravado != null && ivaExentoONoGravado.Id > 1)
                    {
                        List<Objetos.IVA> ivasSinDiscriminar = new List<Objetos.IVA>();
                        ivasSinDiscriminar.Add(ivaExentoONoGravado);
                        lstivas = ivasSinDiscriminar;
                    }
                }

                cmbIVA.Bind(lstivas);
                cmbIVA.KeyDown += ColoresControles_KeyDown;
                cmbIVA.DropDownStyle = ComboBoxStyle.DropDownList;
                // Index 0 is a starting choice; for an existing article the block further down
                // overrides it by Id.
                cmbIVA.SelectedIndex = 0;
                cmbMoneda.Bind(DatosGenerales.monedas);
                cmbMoneda.KeyDown += ColoresControles_KeyDown;
                cmbMoneda.DropDownStyle = ComboBoxStyle.DropDownList;
                cmbMoneda.SelectedIndex = 0;

                // The brand list puts the entry built from 0 at index 0, ahead of the brands
                // sorted by name, so that entry is the initial selection.
                MarcasComboBox = new List<MarcaArticulo>();
                MarcasComboBox.Add(new MarcaArticulo(0));
                MarcasComboBox.AddRange(DatosGenerales.marcas.OrderBy(o => o.Nombre).ToList());
                cmbMarca.Bind(MarcasComboBox);
                cmbMarca.KeyDown += ColoresControles_KeyDown;
                cmbMarca.DropDownStyle = ComboBoxStyle.DropDownList;
                cmbMarca.SelectedIndex = 0;

                // Each edit starts from the default supplier, and the rubros combo is loaded for
                // that supplier's Id.
                ProveedorSeleccionado = ProveedorNegocio.ProveedorDefecto;
                txtProveedorAsociado.Text = Negocio.EntidadNegocio.ObtenerMejorNombre(ProveedorSeleccionado);

                numUtilidad.Text = Configuracion.Parametros.UtilidadDefecto.ToString();
                CargarRubros(true, ProveedorSeleccionado.Id);
                if (!_esNuevo)
                {//Si GUARDO el articulo, le busco el rubro, el iva, la moneda y la marca.
                    // Each reference is applied only when the article has it; a missing one leaves
                    // the default selection set above.
                    if (ArticuloActual.Rubro != null)
                    {
                        this.cmbRubro.SelectedValue = ArticuloActual.Rubro.Id;
                    }
                    if (ArticuloActual.Iva != null)
                    {
                        this.cmbIVA.SelectedValue = ArticuloActual.Iva.Id;
                    }
                    if (ArticuloActual.Moneda != null)
                    {
                        this.cmbMoneda.SelectedValue = ArticuloActual.Moneda.Id;
                    }
                    if (ArticuloActual.Marca != null)
                    {
                        this.cmbMarca.SelectedValue = ArticuloActual.Marca.Id;
                    }
                }
                else
                {
                    // For a new article, the internal-tax radio buttons follow the
                    // fixed-by-default setting and stay mutually exclusive.
                    rdbImpInternosFijo.Checked = DatosGenerales.ImpInternoFijoPorDefecto;
                    rdbImpInternosPorcentual.Checked = !DatosGenerales.ImpInternoFijoPorDefecto;

                    tabControl1.SelectedTab = tabControl1.TabPages[1]; //cambio el foco a la solapa de "Compras"
                }
                // Editing starts in the code box.
                Boolean focus = this.txtCodigo.Focus();
            }
            else
            {
                //Cambio los labels, de GUARDAR, CANCELAR, ABM       
                btnNuevo.Text = _txtNuevo;
                btnNuevo.Image = Properties.Resources.agregar32x32;
                btnCancelar.Text = _txtCancelar;
                btnCancelar.Image = Properties.Resources.escape32x32;
                txtProveedorAsociado.Text = Negocio.EntidadNegocio.ObtenerMejorNombre(ProveedorSeleccionado);
                // Back in browse mode each combo returns to DropDown and its text is blanked, so
                // no stale selection is shown.
                cmbRubro.DropDownStyle = ComboBoxStyle.DropDown;
                cmbRubro.Text = String.Empty;
                cmbIVA.DropDownStyle = ComboBoxStyle.DropDown;
                cmbIVA.Text = String.Empty;
                cmbMoneda.DropDownStyle = ComboBoxStyle.DropDown;
                cmbMoneda.Text = String.Empty;
                cmbMarca.DropDownStyle = ComboBoxStyle.DropDown;
                cmbMarca.Text = String.Empty;
                numUtilidad.Text = String.Empty;
                // The disabled background is applied only when custom colours are in use.
                if (!Configuracion.UsaColoresDefecto)
                {
                    cmbRubro.BackColor = Configuracion.Colores.BackColorPrincipalControlesDeshabilitados;
                    cmbMarca.BackColor = Configuracion.Colores.BackColorPrincipalControlesDeshabilitados;
                    cmbMoneda.BackColor = Configuracion.Colores.BackColorPrincipalControlesDeshabilitados;
                    cmbIVA.BackColor = Configuracion.Colores.BackColorPrincipalControlesDeshabilitados;
                    numUtilidad.BackColor = Configuracion.Colores.BackColorPrincipalControlesDeshabilitados;
                }
            }
            // Runs after either state has been set up.
            RevisarEdicionPrecio();
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            Modificar();
        }

        /// <summary>
        /// Editing from the stock tab first moves to tab index 1. Setting _esNuevo to false before
        /// EstadoABM makes it reselect the article's rubro, IVA, currency and brand.
        /// RevisarEdicionPrecio runs again after EstadoABM, which has already called it.
        /// </summary>
        private void Modificar()
        {
            if (tabControl1.SelectedTab != null)
            {
                if (tabControl1.SelectedTab.Name == tabStock.Name)
                {
                    tabControl1.SelectedTab = tabControl1.TabPages[1];
                }
            }
            this._esNuevo = false;
            EstadoABM(true);
            botonesEdicionBusqueda(false);
            RevisarEdicionPrecio();
        }
    }
}
