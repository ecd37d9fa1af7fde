/*
 * Applies a bulk price update to a list of articles and manages the form's controls around it.
 * ActualizarPrecios changes cost, sale price or margin on each article, recomputes the dependent
 * value, saves it and reports progress through the NuevoEstado and TareaFinalizada delegates. The
 * supplier handlers keep the proveedor field, the PorProveedor flag and the brand combo in step,
 * reloading brands from that supplier's articles. agregarRubrosHijos flattens a category tree into
 * a list of IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmActualizarPrecios : FormEx
    {
        #region METODOS

        /// <summary>
        /// The switch branches on the TipoActualizacionSeleccionada member, not on the parameter.
        /// Each article's _valor_actualizado must already hold the new value for the chosen field.
        /// </summary>
        private void ActualizarPrecios(ArticuloNegocio.TipoActualizacionPrecio tipoActualizacionSeleccionada, List<Articulo> articulos_afectados)
        {
            try
            {
                // The button is relabelled and disabled during the loop, and Application.DoEvents
                // lets the UI repaint before the blocking work starts.
                btnActualizar.Text = "Cancelar Actualización";
                btnActualizar.Enabled = false;

                Application.DoEvents();
                Cursor.Current = Cursors.WaitCursor;

                int articulos_contados = articulos_afectados.Count;
                int articulos_procesados = 0;

                switch (TipoActualizacionSeleccionada)
                {
                    case ArticuloNegocio.TipoActualizacionPrecio.Costo:
                    {
                        foreach (Articulo articulo in articulos_afectados)
                        {
                            // Progress is reported before the counter is incremented, so the first
                            // message reads "0 de N".
                            EmitirEstado(String.Concat("Actualizando ", articulos_procesados, " de ", articulos_contados, ". Codigo: ", articulo.Codigo, "..."));

                            // In cost mode the new cost drives the price. For example, with cost
                            // 200 and a 25% margin, (100 + 25) * 200 / 100 = 250, which is then
                            // rounded to Decimales_n decimals.
                            articulo.Costo_promedio = articulo._valor_actualizado;

                            articulo.Precio_venta = Utils.redondear(
                                (100 + articulo.Utilidad_Porcentual) * articulo.Costo_promedio / 100,
                                Configuracion.Parametros.Decimales_n, true);


                            //Cambia las fechas de actualización si es Cuando cambia
                            if (chkActualizarFecha.Checked)
                            {
                                articulo.Ultimo_precio = dtpFecha.Value;
                            }

                            // Each article is saved as soon as it is processed. If an exception
                            // occurs partway through, the articles already saved stay updated.
                            ArticuloNegocio.ActualizarBasicoArticulo(articulo);

                            articulos_procesados++;
                        }
                    }
                    break;
                    // The fixed sale price and sale modes share this branch. The price is set
                    // directly and CalcularUtilidad derives the margin from it.
                    case ArticuloNegocio.TipoActualizacionPrecio.PrecioVentaFijo:
                    case ArticuloNegocio.TipoActualizacionPrecio.Venta:
                    {
                        foreach (Articulo articulo in articulos_afectados)
                        {
                            EmitirEstado(String.Concat("Actualizando ", articulos_procesados, " de ", articulos_contados, ". Codigo: ", articulo.Codigo, "..."));

                            articulo.Precio_venta = articulo._valor_actualizado;

                            ArticuloNegocio.CalcularUtilidad(articulo, false);

                            //Cambia las fechas de actualización si es Cuando cambia
                            if (chkActualizarFecha.Checked)
                            {
                                articulo.Ultimo_precio = dtpFecha.Value;
                            }

                            ArticuloNegocio.ActualizarBasicoArticulo(articulo);

                            articulos_procesados++;
                        }
                    }
                    break;
                    case ArticuloNegocio.TipoActualizacionPrecio.Utilidad:
                    {
                        foreach (Articulo articulo in articulos_afectados)
                        {
                            EmitirEstado(String.Concat("Actualizando ", articulos_procesados, " de ", articulos_contados, ". Codigo: ", articulo.Codigo, "..."));

                            // In margin mode the stored cost is kept and the price is
                            // recalculated. For example, a new margin of 40 on cost 100 gives 140
                            // before rounding.
                            articulo.Utilidad_Porcentual = articulo._valor_actualizado;

                            articulo.Precio_venta = Utils.redondear(
                                    (100 + articulo.Utilidad_Porcentual) * articulo.Costo_promedio / 100,
                                    Configuracion.Parametros.Decimales_n, true);


                            //Cambia las fechas de actualización si es Cuando cambia
                            if (chkActualizarFecha.Checked)
                            {
                                articulo.Ultimo_precio = dtpFecha.Value;
                            }

                            ArticuloNegocio.ActualizarBasicoArticulo(articulo);

                            articulos_procesados++;
                        }
                    }
                    break;
                }

                // Se llama siempre para poder liberar el btnProcesar
                lanzarTareaFinalizada();
                // This resets the button as disabled, but the finally block then calls
                // restablecerBtnActualizar with its default, so the button ends up enabled on both
                // the success and error paths.
                restablecerBtnActualizar(false);

                DialogResult opcion = MessageBox.Show(TachesAndMessages.LA_TAREA_SE_HA_COMPLETADO_CORRECTAMENTE, TachesAndMessages.TITULO_BASE, MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (Exception e)
            {
                // Se llama siempre para poder liberar el btnProcesar
                lanzarTareaFinalizada();

                // The error path also calls lanzarTareaFinalizada so listeners are released. The
                // exception message is shown below the generic error text and is not rethrown.
                DialogResult opcion = MessageBox.Show(String.Concat(TachesAndMessages.HA_OCURRIDO_UN_ERROR, Environment.NewLine, Environment.NewLine, e.Message),
                    TachesAndMessages.TITULO_BASE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                restablecerBtnActualizar();
            }
        }

        /// <summary>
        /// Restores the button's saved caption from btnActualizarTxt and returns the cursor to the
        /// default set before the loop.
        /// </summary>
        private void restablecerBtnActualizar(bool habilitado = true)
        {
            // Restablecer lo del cancelar.
            btnActualizar.Text = btnActualizarTxt;
            btnActualizar.Enabled = habilitado;

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Agrega un rubro a la lista de los rubros afectados por si hay hijos.
        /// </summary>
        private void agregarRubrosHijos(List<RubroArticulo> rubros_articulos, List<short> IDsRubrosAfectados)
        {
            // Walks the tree depth-first. A category with Id 0 is skipped together with its whole
            // subtree, and IDs are appended without checking for duplicates.
            foreach (RubroArticulo rubro in rubros_articulos)
            {
                if (rubro.Id != 0)
                {
                    IDsRubrosAfectados.Add(rubro.Id);
                    agregarRubrosHijos(rubro.Rubros_Hijos, IDsRubrosAfectados);
                }
            }
        }

        #endregion

        #region EVENTOS DE LOS CONTROLES

        private void rdbActualizarRubroSubRubro_CheckedChanged(object sender, EventArgs e)
        {
            // A programmatic change can set this flag so that the next CheckedChanged event is
            // consumed without touching actualizarSubRubros. The flag is cleared after one use.
            if (ignorarCambioBomboActualizacionSubRubros)
            {
                ignorarCambioBomboActualizacionSubRubros = false;
            }
            else
            {
                if (rdbActualizarRubroConSubRubro.Checked)
                {
                    actualizarSubRubros = true;
                }
                else
                {
                    actualizarSubRubros = false;
                }
            }
        }

        /// <summary>
        /// Clicking an example label selects its matching radio button.
        /// </summary>
        private void lblEjemploCosto_Click(object sender, EventArgs e)
        {
            rdbActualizarCosto.Checked = true;
        }

        private void lblEjemploVenta_Click(object sender, EventArgs e)
        {
            rdbActualizarVenta.Checked = true;
        }

        private void lblEjemploUtilidad_Click(object sender, EventArgs e)
        {
            rdbActualizarUtilidad.Checked = true;
        }

        /// <summary>
        /// Progress text goes only to the NuevoEstado delegate. When no handler is attached, the
        /// message is dropped.
        /// </summary>
        private void EmitirEstado(string estado)
        {
            // Hace una llamada al procedimiento dedicado para informar el estado
            if (NuevoEstado != null)
            {
                NuevoEstado(estado);
            }
        }

        private void lanzarTareaFinalizada()
        {
            // Hace una llamada al procedimiento dedicado a que se finalice la tarea
            if (TareaFinalizada != null)
            {
                // TareaFinalizada is invoked with a null argument, so handlers only learn that the
                // task ended.
                TareaFinalizada(null);
            }
        }

        #endregion

        #region EVENTOS DE LOS CONTROLES DEL PROVEEDOR

        private void btnBuscarProveedor_Click(object sender, EventArgs e)
        {
            BuscarProveedor();
        }

        private void BuscarProveedor()
        {
            frmBuscarEntidad frm = new frmBuscarEntidad();
            // The selection callback runs cargarProveedorSeleccionado while the search dialog is
            // open. The dialog's result is not used.
            frm.entidadSeleccionada += cargarProveedorSeleccionado;
            DialogResult res = frm.ShowDialog(this, true);
        }

        private void cargarProveedorSeleccionado(IEntidad entidad)
        {
            if (entidad != null)
            {
                // A null entity or an Id of 0 or below leaves the current supplier and brand list
                // unchanged.
                if (entidad.Id > 0)
                {
                    this.proveedor = (Entidad)entidad;
                    txtProveedor.Text = EntidadNegocio.ObtenerMejorNombre(proveedor);
                    CargarMarcasProveedor();
                }
            }
        }

        private void CargarMarcasProveedor()
        {
            // The current brand is kept only when it is a real brand (Id > 0). Otherwise
            // VariosMarcas is passed as the selection to restore.
            MarcaArticulo marca_actual = MarcaArticulo.VariosMarcas;
            try
            {
                if (cmbMarca.SelectedItem != null)
                {
                    if (((MarcaArticulo)cmbMarca.SelectedItem).Id > 0)
                    {
                        marca_actual = ((MarcaArticulo)cmbMarca.SelectedItem);
                    }
                }


                // Brands are gathered from all of the supplier's non-annulled articles, then
                // duplicates are removed.
                List<MarcaArticulo> lista_marcas_proveedor = ArticuloNegocio.CargarArticulos(ArticuloNegocio.Cargar.todos, proveedor.Id).Where(a => !a.Anulado).Select(a => a.Marca).Distinct().ToList();

                cargarMarcas(lista_marcas_proveedor, marca_actual);
            }
            catch
            {
                // Any failure while loading, including a null proveedor, falls back to calling
                // cargarMarcas with a null list, while keeping the remembered selection.
                cargarMarcas(null, marca_actual);
            }
        }

        private void SetearTodosLosProveedores()
        {
            // Switching back to all suppliers disables supplier search and clears proveedor and
            // PorProveedor. The brand list is then reloaded without a supplier filter.
            gbxProveedor.Enabled = false;
            txtProveedor.Text = TachesAndMessages.TODOS_LOS_PROVEEDORES;

            proveedor = null;
            PorProveedor = false;

            MarcaArticulo marca_actual = MarcaArticulo.VariosMarcas;
            if (cmbMarca.SelectedItem != null)
            {
                if (((MarcaArticulo)cmbMarca.SelectedItem).Id > 0)
                {
                    marca_actual = ((MarcaArticulo)cmbMarca.SelectedItem);
                }
            }
            cargarMarcas(null, marca_actual);
        }

        private void rdbProveedor_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chkProveedorEspecifico_CheckedChanged(object sender, EventArgs e)
        {
            if (chkProveedorEspecifico.Checked)
            {
                PorProveedor = true;
                // The supplier group is enabled and the text cleared only when no supplier is
                // chosen yet. A previously chosen supplier stays in place.
                if (proveedor == null)
                {
                    gbxProveedor.Enabled = true;
                    txtProveedor.Text = "";
                }
            }
            else
            {
                SetearTodosLosProveedores();
            }
        }

        #endregion

        #region COSAS DEL TELETON

        /// <summary>
        /// Disposes the designer components and then hands the form to Utils.liberarForm with the
        /// same disposing flag.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            Utils.liberarForm(this, disposing);
        }

        #endregion
    }
}
