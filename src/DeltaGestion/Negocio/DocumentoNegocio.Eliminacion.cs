/*
 * Reverses a document's effects in the business layer and then deletes it. For the document types
 * in the switch, deleting one gives back what linked documents imputed to their pending balances,
 * removes those relations and undoes the change to the entity balance; stock is then moved back, a
 * trace entry is written and the row is removed through the DAO. AnularDocumento has two paths. It
 * voids a Factura_Presupuesto in place, or it deletes the document through
 * EliminarDocumento_versionNueva and saves a blank document with the same type and numbering.
 * Pending balances are re-read from storage before each change rather than taken from the lists
 * held in memory.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


using BarcodeLib;

using DeltaGestion.Objetos;
using DeltaGestion.DAO;
using DeltaGestion.Negocio;
using Microsoft.Reporting.WinForms;

using MySql.Data;
using MySql.Data.MySqlClient;





namespace DeltaGestion.Negocio
{
    sealed partial class DocumentoNegocio
    {
        /// <summary>
        /// Removes, through the DAO, the relations in which the given document is the child; an id
        /// of zero or below does nothing.
        /// </summary>
        private static void BorrarRelacionesDesdeDocumentoHijo(int id)
        {
            if (id > 0)
            {
                DocumentoDAO.BorrarRelacionesDesdeDocumentoHijo(id);
            }

        }

        /// <summary>
        /// Deletes one parent-child relation and passes the imputed amount on to the DAO; nothing
        /// happens unless both ids are positive.
        /// </summary>
        public static void BorrarRelacionPadreHijoSaldo(int id_documento_padre, int id_documento_hijo, decimal saldo)
        {
            if (id_documento_padre > 0)
            {
                if (id_documento_hijo > 0)
                {
                    DocumentoDAO.BorrarRelacionPadreHijoSaldo(id_documento_padre, id_documento_hijo, saldo);
                }
            }
        }
        /// <summary>
        /// Two paths. With presupuesto_conserva_datos true, a Factura_Presupuesto is re-read by id,
        /// given zero pending and Anulado, and saved again, so its row stays. Any other document is
        /// deleted and replaced by a new blank one.
        /// </summary>
        public static void AnularDocumento(Documento documento, bool presupuesto_conserva_datos = false)
        {
            bool eliminado = false;
            if (documento.Tipo_docum == Documento.Factura_Presupuesto & presupuesto_conserva_datos)
            {
                GuardarDocumento(new Documento(documento.Id, false, false, false, false, true) { Pendiente = 0, Anulado = true }, true);
                eliminado = true;
            }

            if (!eliminado)
            {
                // The blank copy keeps the type, point of sale, date, letter, printed numbers and
                // manual flags of the document being replaced.
                Documento documento_a_eliminar_old = new Documento();
                documento_a_eliminar_old.Tipo_docum = documento.Tipo_docum;
                documento_a_eliminar_old.Punto_venta = documento.Punto_venta;

                documento_a_eliminar_old.Fecha = documento.Fecha;
                documento_a_eliminar_old.Letra = documento.Letra;
                documento_a_eliminar_old.Impreso = documento.Impreso;
                documento_a_eliminar_old.Impreso_manual = documento.Impreso_manual;

                documento_a_eliminar_old.Carga_manual = documento.Carga_manual;
                // The blank document has no stock effect and an empty Entidad_rsocial, so saving
                // it moves no article quantities.
                documento_a_eliminar_old.Afecta_stock = false;

                documento_a_eliminar_old.Entidad_rsocial = "";
                documento_a_eliminar_old.Anulado = false;


                // A document never saved (Id 0 or less) has nothing to delete, but the blank one
                // is still saved.
                if (documento.Id > 0)
                {
                    DocumentoNegocio.EliminarDocumento_versionNueva(documento, "Eliminacion de comprobante desde negocio - desde la ANULACION porque coincide la carga con la factura");

                }


                // Saved as a new document, so after the deletion a document with the same type,
                // letter and numbers still exists.
                int id_doc = GuardarDocumento(documento_a_eliminar_old, true);
            }
        }

        /// <summary>
        /// Deletes a document after reversing its effects; motivo goes into the trace entry. Types
        /// outside the switch skip relations and balances and go straight to stock, trace and
        /// delete.
        /// </summary>
        public static void EliminarDocumento_versionNueva(Documento documento_a_eliminar, String motivo, bool elimina_recibos_asociados = false)
        {
            Documento recibo_a_eliminar;
            DateTime? cargar = null;

            switch (documento_a_eliminar.Tipo_docum)
            {
                case Documento.Recibo:

                    //Eliminaremos los relaciones con padre y restauramos el saldo_pendiente.
                    //Eliminaremos los pagos asociados de este documento.
                    recibo_a_eliminar = new Documento(documento_a_eliminar.Id, false, false, false, false, false);
                    // Relations are loaded with this receipt as parent, using the copy re-read by
                    // id above, so the parent link, total and entity come from storage rather than
                    // from the caller's object.
                    List<Documento> hijos_recibo = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.Padre, recibo_a_eliminar.Id, cargar, cargar);
                    // hijo_recibo only serves the test below, telling whether the list already
                    // holds the receipt's own parent link.
                    Documento hijo_recibo = hijos_recibo.Find(d => d.Id_documento_padre == recibo_a_eliminar.Id);

                    // A receipt linked to a parent with no matching relation row gets a synthetic
                    // entry imputing the receipt's full total, so the parent's pending balance is
                    // still given back.
                    if (recibo_a_eliminar.Id_documento_padre > 0)
                    {
                        if (hijo_recibo == null)
                        {
                            Documento hijo_recibo_auxiliar = new Documento(recibo_a_eliminar.Id_documento_padre, false, false, false, false, false);
                            hijo_recibo_auxiliar.Monto_imputado_por_padre = recibo_a_eliminar.Total;
                            hijos_recibo.Add(hijo_recibo_auxiliar);
                        }
                    }

                    // Each entry's Pendiente is replaced by the value read fresh by id before
                    // resto is added, so an entry changed earlier in this loop builds on the
                    // stored value, not on the list's copy.
                    foreach (Documento documento_con_relacion_padre in hijos_recibo)
                    {
                        decimal resto = documento_con_relacion_padre.Monto_imputado_por_padre;//resto es la cantidad de pesos que se devolvera al saldo pendiente
                        Documento documento_con_relacion_padre_actualizada = DocumentoNegocio.CargarDocumento(new Documento { Id = documento_con_relacion_padre.Id }, DocumentoNegocio.Cargar.Id, Documento.Todos, Documento.Todos);
                        documento_con_relacion_padre.Pendiente = documento_con_relacion_padre_actualizada.Pendiente;
                        // Example: pending 300, imputed 200 gives 500 before the relation row is
                        // removed.
                        documento_con_relacion_padre.Pendiente = (documento_con_relacion_padre.Pendiente + resto);
                        DocumentoNegocio.ActualizarSaldoPendiente(documento_con_relacion_padre);
                        // The relation is removed only after the new balance is saved, with the
                        // receipt as parent and the same amount given back.
                        DocumentoNegocio.BorrarRelacionPadreHijoSaldo(recibo_a_eliminar.Id, documento_con_relacion_padre.Id, resto);

                    }

                    // Payments are removed only on this path; the other types in the switch do not
                    // call this.
                    DocumentoNegocio.BorrarPagosAsociados(recibo_a_eliminar);

                    // Example: an entity balance of 1000 and a receipt total of 250 give 1250;
                    // with no entity or Id 0, nothing changes.
                    if (recibo_a_eliminar.Entidad != null)
                    {
                        if (recibo_a_eliminar.Entidad.Id > 0)
                        {

                            // Deleting a receipt raises the customer's balance by the receipt
                            // total, undoing what saving it lowered.
                            recibo_a_eliminar.Entidad.Saldo = (recibo_a_eliminar.Entidad.Saldo + recibo_a_eliminar.Total);
                            EntidadNegocio.ActualizarSaldo(recibo_a_eliminar.Entidad);
                        }
                    }

                    break;
                // These five types share one path: restore what their linked documents imputed,
                // drop the relations and reverse their effect on the entity balance.
                case Documento.Factura_Presupuesto:
                case Documento.Cta_cte_debit:
                case Documento.Cta_cte_credit:
                case Documento.NCA:
                case Documento.NDA:

                    //Eliminaremos los relaciones con padre y restauramos el saldo_pendiente.
                    //Eliminaremos los pagos asociados de este documento.
                    Documento documento_cargado = new Documento(documento_a_eliminar.Id, false, false, false, false, false);
                    // Two lists: relations loaded with this document as parent, and the documents
                    // loaded as its children, which are treated below as its receipts.
                    List<Documento> documentos_con_relacion_padre = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.Padre, documento_cargado.Id, cargar, cargar);
                    List<Documento> documentos_con_relacion_hijo = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.Hijo, documento_cargado.Id, cargar, cargar);
                    // Any child with no matching entry in the parent list is added to it with its
                    // whole total as the amount. recibo_asociado_a_agregar is the same object as
                    // the list element, so the amount is also set on the entry later passed to the
                    // recursive deletion.
                    foreach (Documento recibo_asociado in documentos_con_relacion_hijo)
                    {
                        Documento recibo_asociado_a_agregar = recibo_asociado;
                        Documento relacion_recibo = documentos_con_relacion_padre.Find(d => d.Id_documento_padre == recibo_asociado.Id);

                        if (relacion_recibo == null)
                        {
                            //Si no existe una relacion desde este recibo a la factura que queremos borrar, simulamos una para el cierre de este ciclo
                            recibo_asociado_a_agregar.Monto_imputado_al_hijo = recibo_asociado.Total;
                            documentos_con_relacion_padre.Add(recibo_asociado_a_agregar);
                        }
                    }
                    // The same refresh-then-add step as on the receipt path, here with
                    // Monto_imputado_al_hijo; for example, pending 0 and amount 400 give 400.
                    foreach (Documento documento_con_relacion_padre in documentos_con_relacion_padre)
                    {
                        decimal resto = documento_con_relacion_padre.Monto_imputado_al_hijo;//resto es la cantidad de pesos que se devolvera al saldo pendiente
                        Documento documento_con_relacion_padre_actualizada = DocumentoNegocio.CargarDocumento(new Documento() { Id = documento_con_relacion_padre.Id }, DocumentoNegocio.Cargar.Id, Documento.Todos, Documento.Todos);
                        documento_con_relacion_padre.Pendiente = documento_con_relacion_padre_actualizada.Pendiente;
                        documento_con_relacion_padre.Pendiente = (documento_con_relacion_padre.Pendiente + resto);

                        DocumentoNegocio.ActualizarSaldoPendiente(documento_con_relacion_padre);
                        // Here the other document is passed as parent and this one as child, the
                        // reverse of the receipt path.
                        DocumentoNegocio.BorrarRelacionPadreHijoSaldo(documento_con_relacion_padre.Id, documento_cargado.Id, resto);

                        // A document whose direct parent link points at the one being deleted also
                        // has that link cleared.
                        if (documento_con_relacion_padre.Id_documento_padre == documento_cargado.Id)
                        {
                            DocumentoNegocio.BorrarRelacionDocumentoPadre(documento_con_relacion_padre.Id);
                        }
                    }

                    if (elimina_recibos_asociados)
                    {
                        foreach (Documento recibo_asociado in documentos_con_relacion_hijo)
                        {
                            // Each child is deleted by recursion with a motive naming this
                            // document; a receipt deleted this way raises and saves the entity
                            // balance.
                            DocumentoNegocio.EliminarDocumento_versionNueva(recibo_asociado, "Eliminacion de recibo, en eliminacion del documento #" + documento_cargado.Id);
                        }

                        if (documento_cargado.Entidad != null)
                        {
                            if (documento_cargado.Entidad.Id > 0)
                            {
                                // The entity is re-read by id because the recursive deletions
                                // saved new balances, and the copy held here would otherwise
                                // overwrite them.
                                documento_cargado.Entidad = new Entidad(documento_cargado.Entidad.Id, false, false, false, false, false);
                            }
                        }
                    }






                    if (documento_cargado.Entidad != null)
                    {
                        if (documento_cargado.Entidad.Id > 0)
                        {
                            //Eliminamos del saldo de la entidad los montos de tipo "debe".
                            // Invoices, debit notes and debit adjustments come off the balance; credit
                            // notes and credit adjustments go back on it.
                            bool es_debe = documento_cargado.Tipo_docum == Documento.Factura_Presupuesto || documento_cargado.Tipo_docum == Documento.NDA || documento_cargado.Tipo_docum == Documento.Cta_cte_debit;
                            // Example: an invoice of 1000 on a balance of 1500 leaves 500, and a
                            // credit note of 200 on a balance of 500 leaves 700.
                            documento_cargado.Entidad.Saldo = (documento_cargado.Entidad.Saldo + (es_debe ? -documento_cargado.Total : documento_cargado.Total));
                            EntidadNegocio.ActualizarSaldo(documento_cargado.Entidad);
                        }
                    }
                    break;
            }
            // Stock is driven by the caller's object, not the copy re-read by id. Its Afecta_stock
            // and Relacion_stock decide, and its items are loaded fresh from storage.
            if (documento_a_eliminar.Afecta_stock)
            {
                documento_a_eliminar.Items = DocumentoNegocio.CargarItems(documento_a_eliminar);
                foreach (DocumentoItem item in documento_a_eliminar.Items)
                {
                    // Items with no article, or not flagged to control stock, are skipped.
                    if (item.Id_articulo > 0)
                    {
                        if (item.Controla_stock)
                        {
                            Articulo articulo_stock = new Articulo(item.Id_articulo, null, false, false, false);

                            decimal unidad_medida_factor = 1;
                            // A zero factor counts as 1, so a missing factor never turns the
                            // quantity into zero.
                            if (item.Unidad_medida_factor != 0)
                            {
                                unidad_medida_factor = item.Unidad_medida_factor;
                            }

                            decimal CantidadEnUmBase = (item.Cantidad * unidad_medida_factor);

                            // A relation other than Decrementa or Incrementa leaves Stock_actual
                            // unchanged, but the update below is still made.
                            switch (documento_a_eliminar.Relacion_stock)
                            {
                                // Stock is moved back against the document's own stock relation,
                                // undoing what saving it did; quantity is in base units, e.g. 3
                                // boxes with factor 12 moves 36.
                                case DocumentoItem.RelacionStock.Decrementa: articulo_stock.Stock_actual = articulo_stock.Stock_actual + CantidadEnUmBase; break;
                                case DocumentoItem.RelacionStock.Incrementa: articulo_stock.Stock_actual = articulo_stock.Stock_actual - CantidadEnUmBase; break;
                            }

                            // The note sent with the update names the document id, type
                            // description, letter and formatted number.
                            ArticuloNegocio.ActualizarStockActual(articulo_stock, "ati_id:" + documento_a_eliminar.Id + "; { Tip.doc:" + documento_a_eliminar.Tipo_docum_desc + "; " + documento_a_eliminar.Letra + "; " + documento_a_eliminar.Impreso_formateado + ";}");


                        }
                    }
                }
                // The document's stock movements are deleted once, after every item has been moved
                // back.
                ArticuloNegocio.EliminarMovimientosStockDocumento(documento_a_eliminar.Id);
            }

            // The trace entry is written before the row is deleted, while the document still
            // exists.
            int id_doc_traza = DocumentoNegocio.TrazarDocumento(DocumentosTrazabilidad.TipoAccion.Eliminar, documento_a_eliminar, motivo);

            //Eliminamos por completo el documento
            DocumentoDAO.Eliminar(documento_a_eliminar);
            // Id is set to 0 on the caller's object so it no longer refers to the deleted row; in
            // AnularDocumento this leaves the passed document with Id 0.
            documento_a_eliminar.Id = 0;
        }
    }
}
