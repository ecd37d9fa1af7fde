/*
 * Runs the actions the consult form offers on the document it shows. Everything works on
 * DocumentoConsultado: a cancel action, editing of a quote, and a listing of the documents whose
 * imputations touch its balance. The cancel action reloads the document by id and branches on its
 * type. For quotes and orders it unlinks child documents and restores balances. For other types it
 * hands cancellation to frmNuevoDocumento. Editing goes through the same form, and the edit event
 * reloads the shown document. The flag hubo_edicion passes the outcome from that event back to the
 * caller.
 */
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmConsultarDocumento : FormEx
    {
        private void AccionDocumento()
        {
            // Reloads by id instead of using DocumentoConsultado, so the type, balance, cancelled
            // flag and due date checked below are the stored values.
            Documento doc = new Documento(DocumentoConsultado.Id, false, false, true, true, false);

            if (doc.Tipo_docum == (Int16)Documento.TipoDocum.Presupuesto || doc.Tipo_docum == (Int16)Documento.TipoDocum.Pedido)
            {
                // A Pendiente below Total means other documents have already imputed part of this
                // one. For example, Total 1000 and Pendiente 600 shows that 400 was applied, so
                // removal is refused.
                if (doc.Pendiente != doc.Total)
                {
                    MessageBox.Show("Este Orden/Presupuesto ya presenta movimientos", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    if (MessageBox.Show("Desea borrar el documento?", "Delta", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Hides the action button before the loop runs, so the removal cannot be
                        // started a second time from this form.
                        btnAccionDocumento.Visible = false;
                        Int32 id_padre = doc.Id;
                        DateTime? desde = new DateTime?();
                        DateTime? hasta = new DateTime?();
                        // Both date bounds are null nullable values, so the child query is not
                        // narrowed by date. It is limited to the active user's company.
                        foreach (Documento dh in DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.JustDocumentosHijosDeId, id_padre, desde, hasta, null, 0, true, 0, PuntoVenta.TipoEmision.Preimpresa, false, false, false, false, null, false, Documento.RegimenDocumento.Normal, false, 0, User.LeeUsuario(Configuracion.UsuarioActivo.Usuario).Compañia))
                        {
                            // Takes the child's current Pendiente from a fresh header load of that
                            // id, not from the list row.
                            Documento hijo = DocumentoNegocio.CargarDocumento(new Documento() {Id = dh.Id}, DocumentoNegocio.Cargar.JustCabecera, 0, 0, null, false, false, false, false, null, false, false);
                            dh.Pendiente = hijo.Pendiente;
                            // Gives the imputed amount back to both sides. For example, a child
                            // with Pendiente 200 and Monto_imputado_por_padre 50 goes to 250, and
                            // the parent's Pendiente rises by the same 50.
                            dh.Pendiente += dh.Monto_imputado_por_padre;
                            doc.Pendiente += dh.Monto_imputado_por_padre;
                            // The child balance is saved before its relation row is removed, and
                            // that row is removed with the same amount that was just restored.
                            DocumentoNegocio.ActualizarSaldoPendiente(dh);
                            DocumentoNegocio.BorrarRelacionPadreHijoSaldo(doc.Id, dh.Id, dh.Monto_imputado_por_padre);
                        }
                        // The parent is saved once, after the loop has summed all restored amounts
                        // into its Pendiente.
                        DocumentoNegocio.ActualizarSaldoPendiente(doc);

                        MessageBox.Show("Documento Eliminado.", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                if (doc.Anulado)
                {
                    MessageBox.Show("El documento ya fue anulado.", "Delta",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    DateTime fActual = Configuracion.FechaActual;
                    // A past due date does not block cancellation. It only asks for confirmation,
                    // and any answer other than Yes leaves without changes.
                    if (fActual > doc.Vencimiento)
                    {
                        if (MessageBox.Show("El documento ya está vencido, " +
                              "desea continuar", "Delta", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation)
                              != System.Windows.Forms.DialogResult.Yes)
                            return;
                    }
                    // Opens the cancellation form modally for the reloaded document. Its
                    // genero_documento flag then decides which branch runs.
                    frmNuevoDocumento frmA = new frmNuevoDocumento
                          (Documento.TipoDocum.ANULACION, doc, true);
                    frmA.StartPosition = FormStartPosition.CenterParent;
                    frmA.ShowDialog(this, true);
                    // When the form produced a document, a cash document is created through
                    // CajaNegocio, with this form passed in.
                    if (frmA.genero_documento)
                    {
                        //Carga Caja
                        CajaNegocio.CrearDocCajaPorFactura(this); 
                    }
                    else 
                    {
                        // Reached only when the first form produced no document. If advertencia_nc
                        // is set, the user must confirm a cancellation that makes no customer
                        // account movement.
                        if (advertencia_nc == true)
                        {
                            DialogResult rr = MessageBox.Show("Esta seguro que desea anularlo,  sin crear movimiento de cta corriente del cliente?", "Delta", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (rr != System.Windows.Forms.DialogResult.Yes)
                                return;
                        }

                        frmNuevoDocumento frm = new frmNuevoDocumento
                             (Documento.TipoDocum.ANULACION, doc, true);
                        frm.Owner = this;
                        frm.StartPosition = FormStartPosition.CenterParent;

                        DialogResult r = frm.ShowDialog(this, true);
                        // Opens the cancellation form a second time and stores whether it produced
                        // a document in advertencia_nc. That value is used the next time this path
                        // runs.
                        advertencia_nc = frm.genero_documento;
                    }

                }
            }
            
        }
        private void EditarDocumento()
        {
            // Any user level above zero is refused with a warning, so only level 0 or lower
            // reaches the editor.
            if ((Configuracion.UsuarioActivo.Nivel > 0))
            {
                DialogResult r = MessageBox.Show(this
                    , "Usted no tiene permisos para modificar documentos."
                    , rec.RecursosDeVentas.Error
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Only quotes open the editor. Any other type passes through without a message.
                if (DocumentoConsultado.Tipo_docum == (Int16)Documento.TipoDocum.Presupuesto)
                {
                    frmNuevoDocumento frm = new frmNuevoDocumento(
                        Documento.TipoDocum.Presupuesto,
                        DocumentoConsultado, true);
                    try
                    {
                        frm.DocumentoEditado += new frmNuevoDocumento._DocumentoEditado(
                            frmEditaDocumento_DocumentoEditado);
                        frm.StartPosition = FormStartPosition.CenterParent;
                        // Cleared before the dialog opens, so only an edit event raised during
                        // this dialog can trigger the confirmation in finally.
                        hubo_edicion = false;
                        DialogResult r = frm.ShowDialog(this, true);
                        return;
                    }
                    catch
                    {
                        return;
                    }
                    finally
                    {
                        // Unsubscribes whether the dialog returned or threw, so a later edit on
                        // the same form instance does not call this handler again.
                        frm.DocumentoEditado -= new frmNuevoDocumento._DocumentoEditado(
                            frmEditaDocumento_DocumentoEditado);
                        if (hubo_edicion)
                        {
                            deseleccionarItems();
                            DialogResult r = MessageBox.Show("Presupuesto modifi" + Caracteres.ConAcentoAgudo("ì") + "cado correctamente"
                                 , "Delta"
                                 , MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
        }

        private void frmEditaDocumento_DocumentoEditado()
        {
            // Rebuilds the document from storage by id, then redraws it, then notifies any outside
            // handler, so listeners see the saved state.
            DocumentoConsultado = new Documento(DocumentoConsultado.Id, false, false, true, true, false);
            LeerDocumentoConsultado(true);
            if (documentoEditadoHandler != null)
                documentoEditadoHandler();
            // The flag tells the finally block of the caller that an edit was saved.
            hubo_edicion = true;
        }

        private void consultarImputacionesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConsultarImputaciones();
        }

        private void ConsultarImputaciones()
        {
            // The applied amount is Total minus Pendiente. For example, Total 1000 and Pendiente
            // 250 passes 750 to the listing form.
            decimal monto_imputado_por_padre = DocumentoConsultado.Total - DocumentoConsultado.Pendiente;
            List<Documento> docs;
            switch (DocumentoConsultado.Tipo_docum)
            {
                case (short)Documento.TipoDocum.Pedido:
                case (short)Documento.TipoDocum.Factura:
                    // For orders and invoices, an unchanged balance means no other document
                    // imputed them, so there is nothing to list.
                    if (DocumentoConsultado.Pendiente == DocumentoConsultado.Total)
                    {
                        DialogResult rr = MessageBox.Show("Este documento no recibi" + Caracteres.ConAcentoAgudo("ò") + " imputaciones de otros documentos"
                            , "Delta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Loads the documents recorded as parents of this id, across all emission
                    // types, within the active user's company.
                    docs = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.JustDocumentosPadresDeId, DocumentoConsultado.Id, null, null, null, 0, true, 0, PuntoVenta.TipoEmision.Todos, false, true, false, false, null, false, Documento.RegimenDocumento.Normal, false, 0, User.LeeUsuario(Configuracion.UsuarioActivo.Usuario).Compañia);
                    frmComprobantesImputados frm = new frmComprobantesImputados(DocumentoConsultado.Tipo_docum, docs, monto_imputado_por_padre, "Comprobantes que imputaron la Factura " + DocumentoConsultado.Letra + "-" + DocumentoConsultado.Impreso_formateado);
                    DialogResult r = frm.ShowDialog(this, true);
                    break;

                case (short)Documento.TipoDocum.NotaCredito:
                case (short)Documento.TipoDocum.NotaDebito:
                    if (DocumentoConsultado.Pendiente == DocumentoConsultado.Total)
                    {
                        DialogResult rr = MessageBox.Show("Este documento no imputó a " + DocumentoConsultado.Tipo_docum_desc + "s, ya que guarda el saldo total"
                            , "Delta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Credit and debit notes use a different lookup: the documents that affected
                    // this note's own balance.
                    docs = DocumentoNegocio.ObtenerDocumentosQueAfectaronSaldoDelDocumento(DocumentoConsultado);
                    // A null or empty result also stops here, with a message that the note may
                    // have been edited.
                    if (docs == null || docs.Count < 1)
                    {
                        DialogResult rr = MessageBox.Show("Este " + DocumentoConsultado.Tipo_docum_desc + " no imputó ningún documento o puede haber sido editado", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // The caption uses the type description, so it reads correctly for credit
                    // notes and debit notes alike. Other document types match no case and show
                    // nothing.
                    frmComprobantesImputados frml = new frmComprobantesImputados(DocumentoConsultado.Tipo_docum, docs, monto_imputado_por_padre, "Comprobantes que imputaron el " + DocumentoConsultado.Tipo_docum_desc + " " + DocumentoConsultado.Letra + "-" + DocumentoConsultado.Impreso_formateado);
                    frml.ShowDialog(this, true);
                    break;
            }
        }

        /// <summary>
        /// The menu item named for quotes calls EditarDocumento, which applies the permission and
        /// type checks itself.
        /// </summary>
        private void editarPresupuestoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditarDocumento();
        }
    }
}
