/*
 * Computes a percentage, margin or fixed-price change for a set of articles, shows the result for
 * confirmation, and then saves it on a background thread. Articles are loaded by category
 * (optionally with its subcategories), optionally limited to the selected supplier and then to a
 * brand. The new value for each article is stored in _valor_actualizado and shown in
 * frmArticulosAfectadosPrecios. Only after OK does a worker thread recompute the values and save
 * them in one AccesoDatos transaction through actualizarArticulosGuiaListaPrecio. It then logs the
 * run with two elapsed times and raises TareaFinalizada, while a frmTrabajando popup holds the
 * screen.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmActualizarPrecios : FormEx
    {
        /// <summary>
        /// Each early exit after the button is disabled calls restablecerBtnActualizar, so the
        /// screen is usable again after a validation failure, an empty result or a cancelled
        /// preview.
        /// </summary>
        private void ActualizarPrecios()
        {
            // Collects every article the run will touch; later steps change these same objects in
            // place.
            var articulos_afectados = new List<Articulo>();

            if (PorProveedor)
            {
                // In supplier mode a supplier must be chosen. This check runs before the button is
                // disabled, so returning here leaves nothing to restore.
                if (proveedor == null)
                {
                    MessageBox.Show(
                        "Debe seleccionar un proveedor para actualizar sus artículos.",
                        "Error al seleccionar proveedor",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                    );
                    return;
                }
            }

            btnActualizar.Enabled = false;
            btnActualizar.Text = "Procesando ...";
            // Lets the disabled button and its "Procesando ..." text repaint before the
            // synchronous article loading blocks the UI thread.
            Application.DoEvents();

            //  Cargo los artículos seleccionados.
            Cursor.Current = Cursors.WaitCursor;

            // The cast assumes the combo's selected item is a RubroArticulo; any other item type
            // throws here.
            var rubroSeleccionado = ((RubroArticulo)cmbRubros.SelectedItem);

            // A positive Id restricts loading to that category (and possibly its children); an Id
            // of zero or below loads without a category filter.
            if (rubroSeleccionado.Id > 0)
            {
                var listaRubros = new List<short>();

                listaRubros.Add(rubroSeleccionado.Id);

                if (actualizarSubRubros)
                {
                    // agregarRubrosHijos appends the child category ids into listaRubros, so the
                    // loop below queries each of them as well.
                    agregarRubrosHijos(rubroSeleccionado.Rubros_Hijos, listaRubros);
                }

                // One load runs per category id and the results are appended. For example, a
                // category with two children gives three loads whose counts add up.
                foreach (short idRubro in listaRubros)
                {
                    if (PorProveedor)
                    {
                        // In supplier mode the category id goes to this overload as text, next to
                        // the supplier id.
                        articulos_afectados.AddRange(
                            ArticuloNegocio.CargarArticulos
                            (
                                ArticuloNegocio.Cargar.PorIDRubroYCodProveedor,
                                proveedor.Id,
                                idRubro.ToString(),
                                false,
                                false,
                                false,
                                false,
                                false,
                                false
                            )
                        );
                    }
                    else
                    {
                        // Without a supplier the category id is passed as a short, with null in
                        // the text parameter.
                        articulos_afectados.AddRange(
                            ArticuloNegocio.CargarArticulos(
                            ArticuloNegocio.Cargar.PorIDRubro,
                            idRubro,
                            (string)null,
                            false,
                            false,
                            false,
                            false,
                            false,
                            false
                            )
                        );
                    }
                }
            }
            else
            {
                if (PorProveedor)
                {
                    // No category is selected, so null goes in place of the category id and only
                    // the supplier restricts the load.
                    articulos_afectados = ArticuloNegocio.CargarArticulos
                    (
                        ArticuloNegocio.Cargar.PorIDRubroYCodProveedor,
                        proveedor.Id,
                        (string)null,
                        false,
                        false,
                        false,
                        false,
                        false,
                        false
                    );
                }
                else
                {
                    // No category and no supplier: every article is loaded, with no price list
                    // passed.
                    articulos_afectados = ArticuloNegocio.CargarArticulos
                    (
                        ArticuloNegocio.Cargar.Todos,
                        (ListaPrecio)null,
                        false,
                        (string)null,
                        false,
                        false,
                        false,
                        false,
                        false,
                        false,
                        false
                    );
                }
            }

            //  Me fijo si exclusivamente para la marca seleccionada.
            var id_marca = (int)cmbMarca.SelectedValue;

            // A brand id of zero or below means no brand filter was chosen.
            if (id_marca > 0)
            {
                // Articles without a brand are dropped whenever a brand is chosen, because a.Marca
                // must be non-null to match.
                var articulos_afectados_marca = articulos_afectados.Where(
                    a => a.Marca != null && a.Marca.Id == id_marca
                ).ToList();

                if (articulos_afectados_marca != null)
                {
                    articulos_afectados = articulos_afectados_marca.ToList();
                }
                else
                {
                    articulos_afectados = new List<Articulo>();
                }
            }

            // An empty selection, whether from loading or from the brand filter, ends the run
            // after a notice.
            if (articulos_afectados.Count < 1)
            {
                DialogResult respuesta = MessageBox.Show(
                    "No se han encontrado resultados.",
                    "Buscar Artículos",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );

                restablecerBtnActualizar();

                return;
            }

            // The label goes back to its normal text, but Enabled is still false, so the button
            // cannot be clicked again during the preview.
            btnActualizar.Text = "Actualizar";
            Application.DoEvents();

            // Only the fixed-price case uses valor_calculado, as the parse target for the text
            // box.
            var valor_calculado = decimal.Zero;

            // Each case rejects empty input, then fills _valor_actualizado with the preview value
            // shown in the confirmation dialog.
            switch (TipoActualizacionSeleccionada)
            {
                case ArticuloNegocio.TipoActualizacionPrecio.Costo:
                    #region Actualizacion de Costos

                    // Zero is the only rejected value; negative percentages are accepted as
                    // decreases.
                    if (numVariacionCosto.Value == 0)
                    {
                        DialogResult respuesta = MessageBox.Show(
                            "Debe ingresar un porcentaje, aumento ó disminución mayor a 0.",
                            "Actualizar Precios",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information
                        );

                        restablecerBtnActualizar();

                        numVariacionCosto.Focus();
                        return;
                    }

                    foreach (var articulo in articulos_afectados)
                    {
                        // New cost = (100 + percentage) × average cost / 100, rounded with
                        // Decimales_n. Example: 10 on a cost of 200 gives 110 × 200 / 100 = 220.
                        articulo._valor_actualizado = Utils.redondear(
                            (((100 + numVariacionCosto.Value) * articulo.Costo_promedio) / 100),
                            Configuracion.Parametros.Decimales_n
                        );
                    }

                    break;
                #endregion

                case ArticuloNegocio.TipoActualizacionPrecio.Venta:
                    #region Precio de Venta
                    if (numVariacionVenta.Value == 0)
                    {
                        DialogResult respuesta = MessageBox.Show(
                            "Debe ingresar un porcentaje, aumento ó disminución mayor a 0.",
                            "Actualizar Precios",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information
                        );

                        restablecerBtnActualizar();

                        numVariacionVenta.Focus();
                        return;
                    }

                    foreach (var articulo in articulos_afectados)
                    {
                        // Same formula on the sale price. Example: −15 on a price of 80 gives 85 ×
                        // 80 / 100 = 68.
                        articulo._valor_actualizado = Utils.redondear(
                            (((100 + numVariacionVenta.Value) * articulo.Precio_venta) / 100),
                            Configuracion.Parametros.Decimales_n
                        );
                    }

                    break;
                #endregion

                case ArticuloNegocio.TipoActualizacionPrecio.Utilidad:
                    #region Utilidad

                    if (numVariacionUtilidad.Value == 0)
                    {
                        DialogResult respuesta = MessageBox.Show(
                            "Debe ingresar un porcentaje, aumento ó disminución mayor a 0.",
                            "Actualizar Precios",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information
                        );

                        restablecerBtnActualizar();

                        numVariacionUtilidad.Focus();
                        return;
                    }

                    foreach (var articulo in articulos_afectados)
                    {
                        // Margin is changed by adding percentage points, not by scaling, and it is
                        // rounded with Decimales_p. Example: a margin of 30 plus 5 gives 35.
                        articulo._valor_actualizado = Utils.redondear(
                            articulo.Utilidad_Porcentual + numVariacionUtilidad.Value,
                            Configuracion.Parametros.Decimales_p
                        );
                    }

                    break;
                    #endregion

                case ArticuloNegocio.TipoActualizacionPrecio.PrecioVentaFijo:
                    #region Precio de Venta Fijo

                    if (String.IsNullOrEmpty(txtPrecioVenta.Text))
                    {
                        DialogResult respuesta = MessageBox.Show(
                            "Debe ingresar un valor para el Precio de Venta.",
                            "Actualizar Precios",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information
                        );

                        restablecerBtnActualizar();

                        txtPrecioVenta.Focus();
                        return;
                    }

                    valor_calculado = default(decimal);

                    // Parsing follows the current culture's number format, so the decimal
                    // separator typed must match it.
                    var existeValor = Decimal.TryParse(txtPrecioVenta.Text, out valor_calculado);

                    if (!existeValor)
                    {
                        MessageBox.Show(
                            "Debe ingresar un valor numérico para el Precio de Venta.",
                            "Actualizar Precios",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information
                        );

                        restablecerBtnActualizar();

                        txtPrecioVenta.Focus();
                        return;
                    }

                    foreach (var articulo in articulos_afectados)
                    {
                        // The parsed price is assigned unchanged, with no rounding, to every
                        // selected article.
                        articulo._valor_actualizado = valor_calculado;
                    }

                    break;
                    #endregion
            }

            //  Si no tiene rubro o marca, le pongo las genéricas (el sistema usa el ID 1 y 0 como genérico)
            foreach (var objArtSeleccionado in articulos_afectados)
            {
                // Defaults are filled in here so the ordering by p.Rubro.Nombre and p.Marca.Nombre
                // below never dereferences a null.
                if (objArtSeleccionado.Rubro == null)
                {
                    objArtSeleccionado.Rubro = new RubroArticulo()
                    {
                        Id = 1,
                        Nombre = "Clientes"
                    };
                }

                if (objArtSeleccionado.Marca == null)
                {
                    objArtSeleccionado.Marca = new MarcaArticulo()
                    {
                        Id = 0,
                        Nombre = "(No Especificada)"
                    };
                }
            }

            restablecerBtnActualizar();

            // This stamp starts the tsSF interval that is measured when the save finishes.
            Globales.Principal.FechaHoraSegundoFomularioActualizacion = DateTime.Now;
            var resultado = new frmArticulosAfectadosPrecios(
                articulos_afectados.OrderBy(p => p.Rubro.Nombre).ThenBy(p => p.Marca.Nombre).ToList(),
                TipoActualizacionSeleccionada
            ).ShowDialog();

            // Only a confirmation (OK) continues to the background update.
            if (resultado != DialogResult.OK)
            {
                DialogResult respuesta = MessageBox.Show(
                    "Cancelada la Actualización del los artículos seleccionados.",
                    "Actualizar Precios",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );

                restablecerBtnActualizar();

                return;
            }

            // Clearing both events drops handlers left from an earlier run, so only the popup
            // created next receives progress and completion.
            NuevoEstado = null;
            TareaFinalizada = null;

            var frmPopup = new frmTrabajando("Actualizando precios ...", 3, true);
            // The worker reports progress through NuevoEstado and completion through
            // TareaFinalizada; both are forwarded to this popup.
            NuevoEstado += frmPopup.actualizarEstado;
            TareaFinalizada += frmPopup.tareaFinalizada;

            // The worker reads control values and shared fields directly; it starts only after the
            // preview has been confirmed.
            var thread = new System.Threading.Thread(new System.Threading.ThreadStart(
                delegate ()
                {
                    // Values are computed again from the controls as they are now, with the same
                    // formulas as the preview, and overwrite _valor_actualizado.
                    switch (TipoActualizacionSeleccionada)
                    {
                        case ArticuloNegocio.TipoActualizacionPrecio.Costo:
                            #region Actualizacion Costos
                            switch (OpcionSeleccionada)
                            {
                                // Each named option opens its own AccesoDatos transaction for its
                                // per-article cost write. That transaction is finished before the
                                // main save below opens bd_update.
                                case OpcionActualizacionPrecio.AlsaFakir:
                                    #region Produptos Alsa
                                    var bdFKArticulo = new AccesoDatos();

                                    bdFKArticulo.iniciarTransaccion();

                                    foreach (var articulo in articulos_afectados)
                                    {
                                        var valor_actualizado = Utils.redondear(
                                            (((100 + numVariacionCosto.Value) * articulo.Costo_promedio) / 100),
                                                Configuracion.Parametros.Decimales_n);

                                        articulo._valor_actualizado = valor_actualizado;

                                        ArticuloNegocio.actualizarCostoArticuloFakir(articulo, articulo.Costo_promedio, bdFKArticulo);
                                    }

                                    bdFKArticulo.finalizarTransaccion();

                                    break;
                                    #endregion

                                case OpcionActualizacionPrecio.Feature:
                                    #region Produptos Feature
                                    var bdFTArticulo = new AccesoDatos();

                                    bdFTArticulo.iniciarTransaccion();

                                    foreach (var articulo in articulos_afectados)
                                    {
                                        var valor_actualizado = Utils.redondear(
                                            (((100 + numVariacionCosto.Value) * articulo.Costo_promedio) / 100),
                                                Configuracion.Parametros.Decimales_n);

                                        articulo._valor_actualizado = valor_actualizado;

                                        ArticuloNegocio.actualizarCostoArticuloFeature(articulo, articulo.Costo_promedio, bdFTArticulo);
                                    }

                                    bdFTArticulo.finalizarTransaccion();

                                    break;
                                    #endregion

                                case OpcionActualizacionPrecio.Quo:
                                    #region Herramientas Quo
                                    var bdQuoArticulo = new AccesoDatos();

                                    bdQuoArticulo.iniciarTransaccion();

                                    foreach (var articulo in articulos_afectados)
                                    {
                                        var valor_actualizado = Utils.redondear(
                                            (((100 + numVariacionCosto.Value) * articulo.Costo_promedio) / 100),
                                                Configuracion.Parametros.Decimales_n);

                                        articulo._valor_actualizado = valor_actualizado;

                                        ArticuloNegocio.actualizarCostoArticuloQuo(articulo, articulo.Costo_promedio, bdQuoArticulo);
                                    }

                                    bdQuoArticulo.finalizarTransaccion();

                                    break;
                                    #endregion

                                // Any other option only recomputes the new cost; the saving
                                // happens in the common step after the switch.
                                default:
                                    #region Globales
                                    foreach (var articulo in articulos_afectados)
                                    {
                                        articulo._valor_actualizado = Utils.redondear(
                                            (((100 + numVariacionCosto.Value) * articulo.Costo_promedio) / 100),
                                                Configuracion.Parametros.Decimales_n);
                                    }
                                    break;
                                    #endregion
                            }
                            break;
                        #endregion

                        case ArticuloNegocio.TipoActualizacionPrecio.Venta:
                            #region Precio de Venta

                            foreach (var articulo in articulos_afectados)
                            {
                                articulo._valor_actualizado = Utils.redondear(
                                    ((100 + numVariacionVenta.Value) * articulo.Precio_venta) / 100,
                                    Configuracion.Parametros.Decimales_n);
                            }

                            break;
                            #endregion

                        case ArticuloNegocio.TipoActualizacionPrecio.Utilidad:
                            #region Utilidad
                            foreach (var articulo in articulos_afectados)
                            {
                                articulo._valor_actualizado = Utils.redondear(
                                    articulo.Utilidad_Porcentual + numVariacionUtilidad.Value,
                                    Configuracion.Parametros.Decimales_p);
                            }

                            break;
                        #endregion

                        case ArticuloNegocio.TipoActualizacionPrecio.PrecioVentaFijo:
                            #region Precio de Venta Fijo

                            // The text box was already validated before the preview, and the popup
                            // is modal, so this parse is expected to succeed.
                            var valor_fijo = default(decimal);

                            var existeValor = Decimal.TryParse(txtPrecioVenta.Text, out valor_fijo);

                            foreach (var articulo in articulos_afectados)
                            {
                                articulo._valor_actualizado = valor_fijo;
                            }

                            break;
                            #endregion
                    }

                    var bd_update = new AccesoDatos();

                    bd_update.iniciarTransaccion();

                    // Makes sure every article carries a category and a brand before it is passed
                    // to the save.
                    foreach (var articulo_nuevo in articulos_afectados)
                    {
                        if (articulo_nuevo.Rubro == null)
                        {
                            articulo_nuevo.Rubro = new RubroArticulo()
                            {
                                Id = 1,
                                Nombre = "Clientes"
                            };
                        }

                        if (articulo_nuevo.Marca == null)
                        {
                            articulo_nuevo.Marca = new MarcaArticulo()
                            {
                                Id = 0,
                                Nombre = "(No Especificada)"
                            };
                        }
                    }

                    // The count returned by ContarActualizaciones is the number of changes recorded in the
                    // log entry below, converted to int there.
                    decimal cantidadActualizaciones = ContarActualizaciones(articulos_afectados, true);
                    // The whole list is saved inside bd_update's transaction; the number returned
                    // is formatted and logged below.
                    var resultadoActualizacion = ArticuloNegocio.actualizarArticulosGuiaListaPrecio(articulos_afectados, TipoActualizacionSeleccionada, PorProveedor, bd_update);

                    bd_update.finalizarTransaccion();

                    // ts measures from FechaHoraInicioActualizacion, set outside this method; tsSF
                    // measures from when the preview dialog was opened.
                    TimeSpan ts = (DateTime.Now - Globales.Principal.FechaHoraInicioActualizacion);

                    TimeSpan tsSF = (DateTime.Now - Globales.Principal.FechaHoraSegundoFomularioActualizacion);

                    // "N0" gives a whole number with group separators, e.g. 1234 becomes "1,234"
                    // under an English culture.
                    var resultadoTexto = resultadoActualizacion.ToString("N0");

                    var codigoDestino = ArticuloNegocio.FuardarEnCero();

                    var codigoOrigen = ArticuloNegocio.ARestarDeSucursal();

                    // When ztools is visible and ARestarDeSucursal returned 999, the origin code
                    // is replaced by the destination code before logging.
                    if (Globales.Principal.ztools.Visible == true && codigoOrigen == 999)
                    {
                        codigoOrigen = codigoDestino;
                    }

                    // The log call returns false on failure; only that case shows a message, shown
                    // from the worker thread.
                    if (ArticuloNegocio.RegistrarActualizacionLprecio(Globales.Login.Usuario.Id, codigoOrigen, codigoDestino, "Actualización Precios.", resultadoTexto, "", ts, tsSF, Convert.ToInt32(cantidadActualizaciones), 1))
                    {
                    }
                    else
                    {
                        MessageBox.Show("No se ingresó a la tabla Prov_Art.");
                    }

                    // The counters are reset only when ztools was visible, and ztools is hidden
                    // afterwards in either case.
                    if (Globales.Principal.ztools.Visible == true)
                    {
                        ArticuloNegocio.RestablecerContadoresEnCero();
                    }
                    Globales.Principal.ztools.Visible = false;
                    // The null check avoids a NullReferenceException if no handler is attached;
                    // the popup's tareaFinalizada handler is the one wired above.
                    if (TareaFinalizada != null)
                        TareaFinalizada(null);
                }
            ));

            // The thread is started before the popup's ShowDialog, so the worker runs while the
            // modal loop keeps the window responsive.
            thread.Start();

            // The popup opens as a modal dialog, which keeps this screen blocked until the worker
            // signals completion through TareaFinalizada.
            frmPopup.ShowDialog(null, true);
        }
    }
}
