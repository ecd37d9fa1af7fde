/*
 * Handles part of the entity maintenance form: a date filter for the budgets list that can be
 * switched on and off, a bulk undo of payment allocations on the entity's current account, and
 * Enter-key navigation for two input controls. The budget filter keeps its state in
 * PresupuestosDesde and PresupuestosHasta; when both are set the filter is on, and the picker
 * handlers reload only while that holds. The unallocation routine walks the entity's unpaid
 * documents, restores the pending balances of each document and its related documents, removes
 * their links through DocumentoNegocio, and then reloads the account grid. The key handlers move
 * focus differently depending on modificandoABM.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using ExcelDataReader;

namespace DeltaGestion.GUI
{
    public partial class frmABMEntidades : FormEx
    {
        /// <summary>
        /// Works as a toggle for one button. With no bounds stored it validates the pickers, stores
        /// both bounds, reloads and relabels the button; with both stored it clears them, reloads
        /// and restores the saved label. If only one bound is set, neither branch acts.
        /// </summary>
        private void AplicarFiltroPresupuestos()
        {
            if (!PresupuestosDesde.HasValue && !PresupuestosHasta.HasValue)
            {
                // Example: desde 10/05 with hasta 01/05 shows the error and leaves the filter off
                // and the label unchanged.
                if (dtpPresupuestosHasta.Value < dtpPresupuestosDesde.Value)
                {
                    MessageBox.Show("La fecha hasta no puede ser menor a la fecha desde", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    PresupuestosDesde = dtpPresupuestosDesde.Value;
                    PresupuestosHasta = dtpPresupuestosHasta.Value;
                    CargarPresupuestos();
                    btnAplicarFiltrosPresupuesto.Text = "Quitar filtros";
                }
            }
            else
            {
                if (PresupuestosDesde.HasValue && PresupuestosHasta.HasValue)
                {
                    PresupuestosDesde = null;
                    PresupuestosHasta = null;
                    CargarPresupuestos();
                    btnAplicarFiltrosPresupuesto.Text = _txtbtnAplicarFiltrosPresupuesto;
                }
            }
        }

        /// <summary>
        /// Reacts only while the filter is on, so moving the pickers beforehand just prepares the
        /// range for AplicarFiltroPresupuestos. If the new start passes the end, the end is pulled
        /// up to match: desde moved to 20/05 with hasta at 15/05 gives 20/05–20/05.
        /// </summary>
        private void dtpPresupuestosDesde_ValueChanged(object sender, EventArgs e)
        {
            if (PresupuestosDesde.HasValue && PresupuestosHasta.HasValue)
            {
                if (dtpPresupuestosHasta.Value < dtpPresupuestosDesde.Value)
                {
                    // Assigning a different Value raises dtpPresupuestosHasta's ValueChanged,
                    // whose handler also stores both values and reloads, with the range already
                    // consistent.
                    dtpPresupuestosHasta.Value = dtpPresupuestosDesde.Value;
                }

                PresupuestosDesde = dtpPresupuestosDesde.Value;
                PresupuestosHasta = dtpPresupuestosHasta.Value;
                CargarPresupuestos();                
            }
        }

        /// <summary>
        /// Mirrors the start picker handler: a new end earlier than the start drags the start back
        /// to it, then both bounds are stored and the list reloaded.
        /// </summary>
        private void dtpPresupuestosHasta_ValueChanged(object sender, EventArgs e)
        {
            if (PresupuestosDesde.HasValue && PresupuestosHasta.HasValue)
            {            
                if (dtpPresupuestosDesde.Value > dtpPresupuestosHasta.Value)
                {
                    dtpPresupuestosDesde.Value = dtpPresupuestosHasta.Value;
                }

                PresupuestosDesde = dtpPresupuestosDesde.Value;
                PresupuestosHasta = dtpPresupuestosHasta.Value;
                CargarPresupuestos();
            }
        }


        private void btnDesimputarCuenta_Click(object sender, EventArgs e)
        {
            desimputarCuenta();
        }

        private void desimputarCuenta()
        {
            // The prompt quotes the number of rows currently in dgvCuentaCorriente; any answer but
            // Yes cancels before any data is touched.
            string[] camposCobranza = {"Se desimputaran todas las cobranzas posibles de los ",
                dgvCuentaCorriente.Rows.Count.ToString(), " movimientos de la cuenta corriente.",
                Environment.NewLine, Environment.NewLine,
                "Se restablecera el saldo pendiente de los documentos afectados.",
                Environment.NewLine, Environment.NewLine,
                "Esta seguro de querer iniciar esta operacion?" };

            if (MessageBox.Show(String.Concat(camposCobranza), "Desimputar aplicaciones a cuenta",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }
            // Tipos del documento = Resumen de cuenta y los marcados como nota de credito
            List<DeltaGestion.Objetos.Documento.TipoDocum> listaTiposDocumsAceptados = new List<DeltaGestion.Objetos.Documento.TipoDocum>();
            listaTiposDocumsAceptados.Add(DeltaGestion.Objetos.Documento.TipoDocum.ResumenCuenta);
            listaTiposDocumsAceptados.Add(DeltaGestion.Objetos.Documento.TipoDocum.NotaCredito);
            // The business layer turns the accepted types into a list of types to omit, and that
            // list is what CargarDocumentos receives as its type argument below.
            List<DeltaGestion.Objetos.Documento.TipoDocum> listaTiposDocumsColumnaConExclusion = DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(listaTiposDocumsAceptados);

            // The button stays disabled for the whole run and is re-enabled in finally, whether
            // the loop completes or throws.
            btnDesimputarCuenta.Enabled = false;

            try
            {
                foreach (DeltaGestion.Objetos.Documento documento in DeltaGestion.Negocio.DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.CargaSoloDocumentosNoPagados,
                    EntidadActual.Id, null, null, listaTiposDocumsColumnaConExclusion, 0, false, 0, DeltaGestion.Objetos.PuntoVenta.TipoEmision.Todos,
                    false, false, false, false, null, false,
                    DeltaGestion.Objetos.Documento.RegimenDocumento.Todos, false, 0, String.Empty))
                {
                    // The document is reloaded by Id into a separate instance; this instance is
                    // the one whose parent link and related documents are changed, while the outer
                    // instance is used only for the final pending-balance write.
                    Documento documento_imputador = new Documento(documento.Id,
                        false, false, false, false, false);
                    // The related documents are fetched with CargaMinima, passing this document's
                    // Id in the position where the outer query passes the entity Id.
                    List<DeltaGestion.Objetos.Documento> documentos_hijos = DeltaGestion.Negocio.DocumentoNegocio.CargarDocumentos(
                        DeltaGestion.Negocio.DocumentoNegocio.Cargar.CargaMinima, documento_imputador.Id, null, null,
                        null, 0, false, 0, DeltaGestion.Objetos.PuntoVenta.TipoEmision.Todos, false, false, false, false,
                        null, false, DeltaGestion.Objetos.Documento.RegimenDocumento.Todos, false, 0, String.Empty);

                    // When the document points to a parent that is missing from the fetched list,
                    // the parent is loaded and appended with Monto_imputado_por_padre set to this
                    // document's Total, so the loop below also restores its balance and drops its
                    // link.
                    if (documento_imputador.Id_documento_padre > 0
                        && documentos_hijos.Find(d => d.Id == documento_imputador.Id_documento_padre) == null)
                    {
                        DeltaGestion.Objetos.Documento nuevo_padre = new DeltaGestion.Objetos.Documento(
                            documento_imputador.Id_documento_padre, true, false, false, false, false);
                        nuevo_padre.Monto_imputado_por_padre = documento_imputador.Total;
                        documentos_hijos.Add(nuevo_padre);
                    }

                    // Each related document gets its pending amount reset to its Total and saved,
                    // and its link to this document is deleted. The imputing document's own
                    // pending amount is reset on every pass; with an empty list it keeps its
                    // loaded value.
                    foreach (DeltaGestion.Objetos.Documento documento_hijo in documentos_hijos)
                    {
                        documento_hijo.Pendiente = documento_hijo.Total;
                        documento_imputador.Pendiente = documento_imputador.Total;
                        DeltaGestion.Negocio.DocumentoNegocio.ActualizarSaldoPendiente(documento_hijo);
                        DeltaGestion.Negocio.DocumentoNegocio.BorrarRelacionPadreHijoSaldo(
                            documento_imputador.Id, documento_hijo.Id, 0);
                    }

                    // Clearing the parent Id is saved separately, so the document no longer refers
                    // to a parent whose link was just removed.
                    if (documento_imputador.Id_documento_padre > 0)
                    {
                        documento_imputador.Id_documento_padre = 0;
                        DeltaGestion.Negocio.DocumentoNegocio.ActualizarIdDocumentoPadre(documento_imputador);
                    }
                    DeltaGestion.Negocio.DocumentoNegocio.ActualizarSaldoPendiente(documento_imputador);
                    // A final write through the outer instance sets the same document's pending
                    // amount to its Total, which also covers the case where the related list was
                    // empty.
                    documento.Pendiente = documento.Total;
                    DeltaGestion.Negocio.DocumentoNegocio.ActualizarSaldoPendiente(documento);
                }

                MessageBox.Show("Operacion finalizada", "Busqueda por fecha OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Reloading the current account makes the grid show the restored balances.
                CargarCuentaCorriente();
            }
            catch (Exception ex)
            {
                // Any exception ends the loop; it is logged and a generic message is shown.
                // Documents processed before it keep their changes, since nothing here undoes
                // them.
                Configuracion.GrabarLogError("frmABMEntidades.btnDesimputarCuenta_Click - " + ex.Message, true);
                MessageBox.Show("Error grave durante la operacion, por favor contactese con un desarrollador", "Error grave",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                btnDesimputarCuenta.Enabled = true;
            }
        }

        /// <summary>
        /// Handles only Enter, and marks it handled so the combo box does no default processing of
        /// the key. In edit mode, a chosen representative with Id above zero that differs from the
        /// entity's current one needs confirmation; declining returns with focus left on the combo.
        /// Outside edit mode, Enter jumps to the current-account tab and its sale-condition combo.
        /// </summary>
        private void cmbRepresentante_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToInt32(e.KeyChar) == (int)Keys.Enter)
            {
                e.Handled = true;

                if (modificandoABM == true)
                {
                    if (!String.IsNullOrWhiteSpace(cmbRepresentante.Text))
                    {
                        if (cmbRepresentante.SelectedItem != null)
                        {
                            if (((Representante)cmbRepresentante.SelectedItem).Id > 0)
                            {
                                if (((Representante)cmbRepresentante.SelectedItem).Id != EntidadActual.Representante.Id)
                                {
                                    System.Windows.Forms.DialogResult dlgResult = MessageBox.Show(@"El representante indicado difiere del cobrador de la entidad y" +
                                        " se cambiará al cambiar el representante, ¿Desea continuar igualmente?", mensajeBoxCaptionAviso, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    if (dlgResult != System.Windows.Forms.DialogResult.Yes)
                                    {
                                        return;
                                    }
                                    else
                                    {
                                        // On confirmation the chosen representative is kept and
                                        // focus moves forward and then on to the save button.
                                        EnterHaciaDelante(cmbRepresentante.GetNextControl(cmbRepresentante, !(ModifierKeys == Keys.Shift)));
                                        btnNuevo.Focus();
                                        return;
                                    }
                                }
                            }
                        }
                        // Reached when the selection is null, has an Id of zero or less, or
                        // matches the current representative.
                        btnNuevo.Focus();
                    }
                    else
                    {
                        btnNuevo.Focus();
                    }
                }
                else
                {
                    tabsABM.SelectedTab = tabCuentaCorriente;
                    cmbCondicionVenta.Focus();
                }
            }            
        }       

        /// <summary>
        /// In edit mode, Enter steps through the picker's date parts instead of leaving the
        /// control; once the day part is active, it moves on to rdbActivoSI.
        /// </summary>
        private void dtpFechaIngreso_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (modificandoABM == true)
            {
                if (Convert.ToInt32(e.KeyChar) == (int)Keys.Enter)
                {
                    e.Handled = true;
                    // checkSelectedPart is cleared while a right-then-left pair of keystrokes is
                    // sent and set again afterward; SendWait lets both be processed before DTPart
                    // is read below.
                    checkSelectedPart = false;
                    SendKeys.SendWait("{RIGHT}");
                    SendKeys.SendWait("{LEFT}");
                    checkSelectedPart = true;
                    if (DTPart == DatePart.Day)
                    {
                        rdbActivoSI.Focus();
                    }
                    else
                        SendKeys.Send("{RIGHT}");
                }
            }
        }        

    }  
}
