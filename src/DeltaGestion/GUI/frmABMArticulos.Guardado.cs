/*
 * Saves and edits the article shown in this ABM form, all through the shared ArticuloActual
 * object. Guardar rejects an empty record, an overlong description or a code already used by
 * another article. It then copies the form controls into ArticuloActual and stores the article,
 * its measure units, unsaved price lists, providers, photos and barcodes through the Negocio
 * classes, and finally reloads it into the form. NuevoArticulo resets the form and sets _esNuevo,
 * which decides which duplicate-code check runs and whether the last-price date is stamped
 * unconditionally. The search dialog, the measure-unit dialog and the remove button each change
 * ArticuloActual and then redraw the grids from it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;


namespace DeltaGestion.GUI
{
    public partial class frmABMArticulos : FormEx
    {
        #region "Métodos"
        private void Guardar()
        {
            // The save is blocked only when both the code and the description are empty; a record
            // with either one filled in passes this check.
            if (string.IsNullOrEmpty(txtCodigo.Text))
            {
                if (string.IsNullOrEmpty(txtDescripcion.Text))
                {
                    // The fourth tab page (index 3) is brought to the front before the message is
                    // shown and the description box is focused.
                    tabControl1.SelectTab(tabControl1.TabPages[3]);
                    MessageBox.Show("Los productos no pueden guardarse sin ningún dato.\rHubo un error de integridad.\rConsulte por si el problema persiste.", "No se puede guardar", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    txtDescripcion.Focus();
                    return;
                }
            }

            decimal pesoTMP;
            decimal costoTMP;
            decimal imp_internosTMP;
            decimal precioTMP;
            decimal stockminimoTMP;

            // The limit is 100 characters: a 101-character description is rejected before any
            // value is copied into ArticuloActual. The message below is the concatenation of five
            // parts: the text, two line breaks, the label and "100".
            if (txtDescripcion.Text.Length > 100)
            {
                tabControl1.SelectTab(tabControl1.TabPages[3]);
                string[] TMPMENSAJEARTICULO = new string[5];
                TMPMENSAJEARTICULO[0] = "La descripción del producto es demasiado larga.";
                TMPMENSAJEARTICULO[1] = Environment.NewLine;
                TMPMENSAJEARTICULO[2] = Environment.NewLine;
                TMPMENSAJEARTICULO[3] = "La longitud máxima de la descripción es de ";
                TMPMENSAJEARTICULO[4] = 100.ToString();

                MessageBox.Show(String.Concat(TMPMENSAJEARTICULO), "No se puede guardar", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtDescripcion.Focus();
                return;
            }
            else
            {
                // The code is written before the duplicate checks so that both lookups use the
                // typed value; if a check then fails, ArticuloActual already holds the rejected
                // code.
                ArticuloActual.Codigo = txtCodigo.Text;

                // A new article, or an object without a stored Id, must not reuse any existing
                // code: constructing Articulo from the code and getting Id > 0 means a stored
                // article already owns it.
                if (_esNuevo || ArticuloActual.Id < 1)
                {
                    if (new Articulo(ArticuloActual.Codigo, null, false, false).Id > 0)
                    {
                        MessageBox.Show("Se modificó el código del producto.\r El código ingresado ya existe y no se puede utilizar.", "No se puede guardar", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtCodigo.Focus();
                        txtCodigo.SelectAll();
                        return; //No puede haber productos con código duplicado
                    }
                    else
                    {
                        //Desasociar proveedor del artículo
                        foreach (ProveedorArticulo prov in ProveedoresArticulos.Where(p => p.EstadoProveedor == ArticuloNegocio.EstadoProveedor.Asociado))
                        {
                            // When the code is free, every provider currently Asociado is switched
                            // to PorDesasociar; this list is later copied into
                            // ArticuloActual.Proveedores and passed to ActualizarListaProveedores.
                            prov.EstadoProveedor = ArticuloNegocio.EstadoProveedor.PorDesasociar;
                        }
                    }
                }

                // When editing, the code may already belong to this same article, so only a
                // different Id counts as a duplicate: editing Id 15 with a code owned by Id 15
                // passes, while a code owned by Id 20 stops the save.
                if (!_esNuevo)
                {
                    Articulo articuloDuplicadoCodigo = new Articulo(ArticuloActual.Codigo, null, false, false);
                    if (articuloDuplicadoCodigo.Id > 0)
                    {
                        if (ArticuloActual.Id != articuloDuplicadoCodigo.Id)
                        {
                            MessageBox.Show("Se modificó el código del producto.\r El código ingresado ya existe y no se puede utilizar.", "No se puede guardar", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtCodigo.Focus();
                            txtCodigo.SelectAll();
                            return; //No puede haber productos con código duplicado
                        }
                    }
                }

                ArticuloActual.Descripcion = txtDescripcion.Text;
                // TryParse leaves 0 in the out variable when the text does not parse, so an empty
                // or invalid field is saved as 0. Parsing uses the current culture.
                decimal.TryParse(txtCostoNeto.Text, out costoTMP);
                decimal.TryParse(txtImpInternosMonto.Text, out imp_internosTMP);
                decimal.TryParse(txtPrecioVenta.Text, out precioTMP);
                decimal.TryParse(txtStockMinimo.Text, out stockminimoTMP);
                decimal.TryParse(txtPesoUnit.Text, out pesoTMP);
                ArticuloActual.Peso = pesoTMP;
                ArticuloActual.Codigo_plu = txtCodigoPLU.Text;
                ArticuloActual.Es_pesable = chkEsPesable.Checked;
                ArticuloActual.Observaciones = txtObservaciones.Text;
                ArticuloActual.Referencia_deposito = txtReferenciaDeposito.Text;
                //Costo y precio de venta
                //Los datos llegan con la cantidad de decimales calculados del formulario - de la configuración general
                //Para la comparación debe ser ajustada tambien a la configuración general para que no entren en conflcito las dos operaciones de redondeo o bien se ignore algo que no deba ser ignorado
                if (_esNuevo)
                {
                    // A new article always gets the current date as Ultimo_precio, whatever its
                    // cost and price are.
                    ArticuloActual.Ultimo_precio = Configuracion.FechaActual; //Para poder recurerar este dato apenas guardado
                }
                else
                {
                    // Both the loaded and the typed values are rounded to Decimales_n before
                    // comparing. For example, with 2 decimals, a loaded cost of 10.004 and a typed
                    // 10.00 both become 10.00, so no change is recorded.
                    decimal CostoInicialComparacion = Utils.redondear(costo_inicial, Configuracion.Parametros.Decimales_n);
                    decimal CostoActualComparacion = Utils.redondear(costoTMP, Configuracion.Parametros.Decimales_n);

                    decimal PrecioInicialComparacion = Utils.redondear(precio_inicial, Configuracion.Parametros.Decimales_n);
                    decimal PrecioActualComparacion = Utils.redondear(precioTMP, Configuracion.Parametros.Decimales_n);


                    // A change in either cost or sale price stamps the date; if neither changed,
                    // Ultimo_precio keeps the value it was loaded with.
                    if (CostoInicialComparacion != CostoActualComparacion || PrecioInicialComparacion != PrecioActualComparacion)
                    {
                        ArticuloActual.Ultimo_precio = Configuracion.FechaActual;
                    }
                }

                // The cost from the form is stored as Costo_promedio, and the unrounded parsed
                // values are what get saved.
                ArticuloActual.Costo_promedio = costoTMP;
                ArticuloActual.Imp_internos_monto = imp_internosTMP;
                ArticuloActual.Precio_venta = precioTMP;
                ArticuloActual.Stock_minimo = stockminimoTMP;

                //Controlado por stock
                ArticuloActual.Controla_stock = chkControladoPorStock.Checked;
                //Rubro
                if ((short)cmbRubro.SelectedValue >= 0) ArticuloActual.Rubro = new Objetos.RubroArticulo((short)cmbRubro.SelectedValue, true);
                //IVA
                if ((short)cmbIVA.SelectedValue > 0) ArticuloActual.Iva = new Objetos.IVA((short)cmbIVA.SelectedValue);
                //Moneda
                if ((short)cmbMoneda.SelectedValue > 0) ArticuloActual.Moneda = new Objetos.Moneda((short)cmbMoneda.SelectedValue);
                //Marca
                if ((int)cmbMarca.SelectedValue >= 0) ArticuloActual.Marca = new Objetos.MarcaArticulo((int)cmbMarca.SelectedValue);

                //Proveedores
                ArticuloActual.Proveedores = ProveedoresArticulos.ToList<ProveedorArticulo>();

                //Guardar todo
                ArticuloNegocio.GuardarArticulo(ArticuloActual);
                //Unidades de medidas
                ArticuloNegocio.ActualizarUnidadesDeMedida(ArticuloActual);

                //ini ListaPrecios
                foreach (ListaPrecio lp in ArticuloActual.Listas_precio.Where(l => l.Id == 0))
                {
                    // Only price lists with Id 0 are sent here, so lists that are already stored
                    // are not saved again. This runs after GuardarArticulo so that the lists are
                    // tied to the article's Id; the returned code is not checked.
                    int nError1 = TablasGeneralesNegocio.GuardarListaPrecio(lp, ArticuloActual.Id, false);
                }
                //fin ListaPrecios

                //Actualizar proveedores del artículo
                ArticuloNegocio.ActualizarListaProveedores(ArticuloActual);


                //Fotografias
                foreach (FotografiaArticulo foto in ArticuloActual.Fotografias)
                {
                    // Photos with Id <= 0 have not been stored yet; photos that are already stored
                    // are skipped.
                    if (foto.Id <= 0)
                    {
                        int nError = FotografiaArticuloNegocio.GuardarFotografia(ArticuloActual.Id, foto);
                    }
                }

                //Códigos de barras
                foreach (CodigoBarrasArticulo cba in ArticuloActual.Codigos_barra)
                {
                    // As with photos, only barcodes with Id <= 0 are saved, under the article's
                    // Id.
                    if (cba.Id <= 0)
                    {
                        int nError = CodigoBarrasArticuloNegocio.GuardarCodigoBarra(ArticuloActual.Id, cba);
                    }
                }

                // After everything is stored, the measure units and providers are reloaded through
                // ArticuloNegocio. The form then leaves edit mode, redisplays the article and
                // restores the search/edit buttons.
                ArticuloNegocio.CargarUnidadesDeMedida(ArticuloActual, 0);
                ArticuloNegocio.CargarProveedores(ArticuloActual);
                EstadoABM(false);
                LeerDatosArticulo();
                botonesEdicionBusqueda(true);
                if (_esNuevo)
                {
                    DialogResult Resultado = MessageBox.Show("¿Desea cargar un nuevo artículo?", "Artículo Guardado", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Prepares a blank article: a fresh Articulo, _esNuevo set, controls cleared, edit mode
        /// on, provider and barcode grids reloaded, and the original form title restored.
        /// </summary>
        void NuevoArticulo()
        {
            ArticuloActual = new Articulo();
            _esNuevo = true;
            CleanForm(this, true);
            EstadoABM(true);
            CargarProveedoresArticulos();
            CargarCodigosBarra();
            botonesEdicionBusqueda(false);
            
            this.Text = _thisTXT;

            // Proposes the next numeric code, so a last code of 57 puts "58" in the box. When the
            // result is 0 or less, the code box stays cleared and focus is not moved.
            int nUltimoCodigoNumerico = ArticuloNegocio.ObtenerUltimoCodigoNumerico();
            if (nUltimoCodigoNumerico > 0)
            {
                this.txtCodigo.Text = (nUltimoCodigoNumerico + 1).ToString();
                this.txtDescripcion.Focus();
            }

        }

        #region "Botones superior"
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            //Mostrar venta que busca el artículo
            frmBuscarArticulo frmBuscar = new frmBuscarArticulo(true, false, false);
            // The chosen article comes back through this event, which replaces ArticuloActual
            // while the dialog is open.
            frmBuscar.articuloSeleccionado += new frmBuscarArticulo._articuloSeleccionado(frmBuscar_articuloSeleccionado);

            DialogResult Resultado = frmBuscar.ShowDialog(this, true); //Mostrar como solo lectura
            this.Refresh();
        }

        void frmBuscar_articuloSeleccionado(Articulo articulo)
        {
            // Only the object and the displayed data change here; _esNuevo keeps whatever value it
            // had.
            ArticuloActual = articulo;
            LeerDatosArticulo();
        }

        #endregion

        #region "Botones de Asociación"

        #region "UnidadesdeMedida"
        private void btnAsociarMedida_Click(object sender, EventArgs e)
        {
            // The dialog receives the current description text and returns each added unit through
            // the medidaAgregada event.
            frmAsociarUnidadMedida frmIngresarUM = new frmAsociarUnidadMedida(txtDescripcion.Text);
            frmIngresarUM.medidaAgregada += new frmAsociarUnidadMedida._medidaAgregada(asociar_medidaAgregada);
            DialogResult Resultado = frmIngresarUM.ShowDialog(this, false);
        }

        void asociar_medidaAgregada(Objetos.UnidadMedida unidad_medida)
        {
            //Recalcular el precio de la unidad de medida
            if (ArticuloActual.Precio_venta != 0)
            {
                 Objetos.UnidadMedida unidad_nueva = ArticuloNegocio.RecalcularPrecioUnidadMedida(unidad_medida, ArticuloActual.Precio_venta);
            }

            //Verifica y agrega unidad de medida a la lista
            if (ArticuloActual.UnidadesMedidas == null)
            {
                // The list is created on demand so that a first unit can be added to an article
                // loaded without units.
                ArticuloActual.UnidadesMedidas = new List<Objetos.UnidadMedida>();
            }
            // The unit is only added in memory; it is stored when Guardar calls
            // ActualizarUnidadesDeMedida.
            ArticuloActual.UnidadesMedidas.Add(unidad_medida);
            LeerUnidadesMedidaArticulo();

        }
        #endregion

        //Quitar unidad de medida de un producto
        private void btnRemoverMedida_Click(object sender, EventArgs e)
        {
            RemoverMedida();
        }

        private void RemoverMedida()
        {
            // Does nothing when the grid has no rows.
            if (dgvUnidadesMedida.Rows.Count > 0)
            {
                //Tomar id de la relación
                int id_relacion = 0;

                // A cell value that does not parse leaves id_relacion at 0, so units without a
                // stored relation are not marked here.
                int.TryParse(dgvUnidadesMedida.CurrentRow.Cells["id_relacion"].Value.ToString(), out id_relacion);

                //Borrar de la lista y de la base de datos esta unidad de medida.
                if (id_relacion > 0)
                {
                    // The unit is marked with 2 instead of being taken off the list, so the row is
                    // kept and only flagged. Find returns null when no unit has this relation id.
                    ArticuloActual.UnidadesMedidas.Find(un => un.Id_relacion == id_relacion)._marcaDB = 2;
                    // The grid cell gets the same mark so the row matches the list before the grid
                    // is read again.
                    dgvUnidadesMedida.CurrentRow.Cells["_marcaDB"].Value = (short)2;
                    LeerUnidadesMedidaArticulo();
                }
            }
        }
        #endregion

        #endregion

        #region "Formulario"
        private void dgvPreciosVenta_Paint(object sender, PaintEventArgs e)
        {
            // The flag makes this block run once per pending refresh instead of on every paint.
            if (_dgvPreciosSinRefrescar)
            {
                // The flag is cleared first, so repaints caused by the steps below do not re-enter
                // this block.
                _dgvPreciosSinRefrescar = false;
                dgvPreciosVenta.Enabled = false;
                dgvPreciosVenta.Enabled = true;

                colorearListasPrecio();

                deseleccionarRowsPreciosVenta();
            }
        }
        #endregion
    }
}
