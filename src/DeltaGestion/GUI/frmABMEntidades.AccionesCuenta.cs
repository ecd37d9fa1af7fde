/*
 * Handles the account actions of the entity maintenance form: adjusting the account, imputing
 * documents, exporting the current account, clearing grid selections, and deleting or voiding a
 * document with the Delete key. Adjustment and export both call
 * ObtenerPuntoDeVentaMasUsadoPorEntidad to pick a point of sale. That choice draws on the global
 * list in DatosGenerales.puntos_venta and on the per-entity counts in
 * _puntos_venta_entidad_actual. After a child dialog reports a change, the form refreshes its
 * grids through CargarCuentaCorriente or CargarDeudaPendiente.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmABMEntidades : FormEx
    {
        /// <summary>
        /// Opens the adjustment dialog only after two guards pass: at least one point of sale must
        /// be configured, and with several points of sale the statement grid must hold at least
        /// three rows.
        /// </summary>
        private void btnAjusteCuenta_Click(object sender, EventArgs e)
        {
            if (DatosGenerales.puntos_venta == null || DatosGenerales.puntos_venta.Count == 0)
            {
                DialogResult dlgres = MessageBox.Show(Traductor.frmABM_Entidades.Mensaje28, Traductor.frmABM_Entidades.Mensaje18, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (DatosGenerales.puntos_venta.Count > 1)
            {
                if (dgvCuentaCorriente.Rows.Count < 3)
                {
                    // The point-of-sale count is placed between Mensaje31 and Mensaje32. For
                    // example, with 2 points of sale the text reads Mensaje31 + "2" + Mensaje32.
                    DialogResult dlgres = MessageBox.Show(Traductor.frmABM_Entidades.Mensaje31 + DatosGenerales.puntos_venta.Count + Traductor.frmABM_Entidades.Mensaje32, Traductor.frmABM_Entidades.Mensaje18, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            short punto_venta = ObtenerPuntoDeVentaMasUsadoPorEntidad();
            // Only a negative value stops the action here; any other value, 0 included, is passed
            // on to the dialog.
            if (punto_venta < 0)
            {
                return;
            }

            frmAjusteCuenta dlg = new frmAjusteCuenta(EntidadActual, punto_venta);
            DialogResult res = dlg.ShowDialog();

            // hubo_ajuste is read whatever button closed the dialog, so the statement reloads and
            // the notice appears only when the dialog itself recorded an adjustment.
            if (dlg.hubo_ajuste)
            {
                CargarCuentaCorriente();

                DialogResult dlgres = MessageBox.Show(Traductor.frmABM_Entidades.Mensaje33, Traductor.frmABM_Entidades.Mensaje17, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// With exactly one configured point of sale, its Id is returned without looking at the
        /// entity. Otherwise the entity's usage map must be non-empty, or a message is shown and 0
        /// is returned. Among entries with Key greater than 1, the one with the highest Value wins.
        /// For example, {1:10, 2:3, 4:7} skips key 1 and returns 4, since 7 beats 3. Because
        /// OrderByDescending is stable, equal counts resolve to the earliest entry. If no key
        /// qualifies, the first configured point of sale is used, and 0 is returned when the global
        /// list is null or empty.
        /// </summary>
        private short ObtenerPuntoDeVentaMasUsadoPorEntidad()
        {
            if (DatosGenerales.puntos_venta != null)
            {
                if (DatosGenerales.puntos_venta.Count == 1)
                {
                    return DatosGenerales.puntos_venta[0].Id;
                }
            }

            // This check is also reached when DatosGenerales.puntos_venta is null or holds several
            // entries.
            if (_puntos_venta_entidad_actual == null || _puntos_venta_entidad_actual.Count < 1)
            {
                DialogResult dlres = MessageBox.Show(Traductor.frmABM_Entidades.Mensaje34, Traductor.frmABM_Entidades.Mensaje4, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }

            // Nos quedamos con el punto de venta con mas comprobantes.
            var resultados = from p in _puntos_venta_entidad_actual
                             where p.Key > 1
                             select p;

            if (resultados != null)
            {
                if (resultados.Count() > 0)
                {
                    var punto_elegido = resultados.OrderByDescending(p => p.Value).First();
                    return punto_elegido.Key;
                }
            }

            // Sino, devolvemos el 1er pto de venta emisor
            if (DatosGenerales.puntos_venta != null)
            {
                if (DatosGenerales.puntos_venta.Count > 0)
                {
                    return DatosGenerales.puntos_venta[0].Id;
                }
            }

            return 0;
        }

        private void btnImputacion_Click(object sender, EventArgs e)
        {
            ImputarComprobantes();
        }

        /// <summary>
        /// Opens the imputation dialog for the current entity; the due-date checkbox is passed so
        /// that imputation can follow due dates. Nothing is refreshed unless the dialog reports
        /// changes.
        /// </summary>
        private void ImputarComprobantes()
        {
            frmImputarDocumentos dlg = new frmImputarDocumentos(EntidadActual, ce_ImputarDocPorFechaVto.Checked);
            var res = dlg.ShowDialog(this);

            if (dlg.hubo_cambios)
            {
                // The statement is rebuilt as CargarCuentaCorriente builds it, with its debt subreport.
                var reporte = Objetos.Reportes.ReporteCuentaCorriente(EntidadActual, true, true, null, null, false, true, tipo_operacion_cc);

                // The debt subreport is emptied when there is no pending debt, so
                // CargarDeudaPendiente below shows an empty grid.
                if((reporte.SubreporteDeuda != null) && (!reporte.DeudaPendientePorVentas) && (!reporte.DeudaPendientePorCompras))
                {
                    reporte.SubreporteDeuda.Clear();
                }

                // The entity's Saldo is passed alongside the subreport, so the debt grid is filled
                // from the rebuilt report even when that subreport was just cleared.
                CargarDeudaPendiente(reporte.SubreporteDeuda, EntidadActual.Saldo);

                if (!reporte.DeudaPendientePorVentas && !reporte.DeudaPendientePorCompras) //entidad sin deuda
                {
                    lblEntidadSinDeuda.Visible = true;
                    // A chained assignment blanks both debt boxes at once while the no-debt label
                    // is shown.
                    txtDeudaOriginal.Text = txtDeudaActual.Text = "";
                }
                else
                {
                    lblEntidadSinDeuda.Visible = false;

                    // Both totals come from the first row of DatosReporte and are formatted with
                    // the company's numeric format. This row is read only on the branch where some
                    // pending debt exists.
                    txtDeudaOriginal.Text = reporte.DatosReporte[0].deuda_original.ToString(Configuracion.FormatoNumericoEmpresa);
                    txtDeudaActual.Text = reporte.DatosReporte[0].deuda_actual.ToString(Configuracion.FormatoNumericoEmpresa);
                }
            }
        }

        private void btnExportar_Click(object sender, EventArgs e)
        {
           ExpotarCC();
        }

        /// <summary>
        /// Export needs a saved entity, meaning one with a positive Id. An empty statement grid is
        /// loaded once, and the export is abandoned with a message if the grid is still empty
        /// afterwards.
        /// </summary>
        private void ExpotarCC()
        {
            if (EntidadActual != null && EntidadActual.Id > 0)
            {
                if (dgvCuentaCorriente.Rows.Count < 1) CargarCuentaCorriente();
                if (dgvCuentaCorriente.Rows.Count < 1)
                {
                    DialogResult dlgres = MessageBox.Show(Traductor.frmABM_Entidades.Mensaje35, Traductor.frmABM_Entidades.Mensaje18, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                short punto_venta = ObtenerPuntoDeVentaMasUsadoPorEntidad();
                if (punto_venta < 0)
                {
                    return;
                }

                frmExportarCC dlg = new frmExportarCC(EntidadActual, punto_venta);
                DialogResult res = dlg.ShowDialog();
            }
            else
            {
                DialogResult dlgres = MessageBox.Show(Traductor.frmABM_Entidades.Mensaje36, Traductor.frmABM_Entidades.Mensaje18, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #region Eventos de deseleccion de Rows de los Dgv


        /// <summary>
        /// A hit-test type of None means the click landed on empty grid area rather than on a cell
        /// or header. Only such a click clears the selection; the next three handlers apply the
        /// same rule to their own grids.
        /// </summary>
        private void dgvCuentaCorriente_MouseClick(object sender, MouseEventArgs e)
        {
            //validamos si hizo click fuera de las filas del Dgv.
            if (dgvCuentaCorriente.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                //Resetamos las lineas seleccionadas
                deseleccionarRowsCuentaCorriente();
            }
        }

        private void dgvDeudaPendiente_MouseClick(object sender, MouseEventArgs e)
        {
            //validamos si hizo click fuera de las filas del Dgv.
            if (dgvDeudaPendiente.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                //Resetamos las lineas seleccionadas
                deseleccionarRowsDeudaPendiente();
            }
        }

        private void dgvPresupuestos_MouseClick(object sender, MouseEventArgs e)
        {
            //validamos si hizo click fuera de las filas del Dgv.
            if (dgvPresupuestos.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                //Resetamos las lineas seleccionadas
                deseleccionarRowsPresupuestos();
            }
        }

        private void dgvServicios_MouseClick(object sender, MouseEventArgs e)
        {
            //validamos si hizo click fuera de las filas del Dgv.
            if (dgvServicios.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                //Resetamos las lineas seleccionadas
                deseleccionarRowsServicios();
            }
        }

        #endregion

        #region Eliminacion y anulacion de Comprobantes

        /// <summary>
        /// Acts on key release, and only when KeyData is exactly Delete, so Delete pressed with a
        /// modifier is ignored. A supervisor, or the user who issued the document, may delete it
        /// when its point of sale has Tipo_emision 1. In every other case the document is voided
        /// through AnularDocumentoSeleccionado.
        /// </summary>
        private void dgvCuentaCorriente_KeyUp(object sender, KeyEventArgs e)
        {
            if (dgvCuentaCorriente.CurrentRow != null && dgvCuentaCorriente.CurrentRow.Index > -1)
            {
                //DELETE
                if (e.KeyData == Keys.Delete)
                {
                    // The id is read from the "Id" cell of the current row; a
                    // non-positive id does nothing.
                    int id_comprobante = Convert.ToInt32(dgvCuentaCorriente.Rows[dgvCuentaCorriente.CurrentRow.Index].Cells["Id"].Value);
                    if (id_comprobante > 0)
                    {
                        // The document is loaded with its point of sale only, which is read
                        // below together with the user who issued it.
                        var documento = new Documento(id_comprobante, true, false, false, false, false);
                        if (Configuracion.UsuarioActivo.Es_supervisor || Configuracion.UsuarioActivo.Id == documento.Usuario.Id)
                        {
                            if (documento.Punto_venta.Tipo_emision == 1)
                            {
                                DialogResult dlgres = MessageBox.Show(Traductor.frmABM_Entidades.Mensaje37, Traductor.frmABM_Entidades.Mensaje38, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                // The Yes/No answer is passed as a flag to
                                // EliminarDocumentoEntidad, which runs either way. The statement
                                // is then reloaded and the closing message is shown regardless of
                                // the answer.
                                EliminarDocumentoEntidad(documento, dlgres == DialogResult.Yes);
                                CargarCuentaCorriente();
                                dlgres = MessageBox.Show(Traductor.frmABM_Entidades.Mensaje39, Traductor.frmABM_Entidades.Mensaje38, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                AnularDocumentoSeleccionado(documento);
                            }
                        }
                        else
                        {
                            AnularDocumentoSeleccionado(documento);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
