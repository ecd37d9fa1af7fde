/*
 * Saves documents and their dependent rows. GuardarDocumento updates a stored document (Id > 0),
 * and on edit rebuilds the item, tribute and IVA rows for quotes and for some purchase invoices.
 * Otherwise it inserts a new document: it assigns the next printed number, stamps the user, writes
 * the header, attaches items (moving stock) and adjusts the entity balance. For documents with
 * payments it saves a receipt or payment order by calling itself, moves the payments under it and
 * links the two. The other methods are guarded DAO calls, audit-trail helpers and backup-state
 * changes. ActualizarIDsEsperados runs at the end of GuardarDocumento, and a failure there is only
 * logged.
 */
using System;
using DeltaGestion.Objetos;
using DeltaGestion.DAO;

namespace DeltaGestion.Negocio
{
    sealed partial class DocumentoNegocio
    {
        /// <summary>
        /// Returns the stored Id. When inserting a document with payments, the receipt it builds
        /// needs a non-null Punto_venta, because its Id is read unconditionally when the receipt is
        /// numbered.
        /// </summary>
        public static int GuardarDocumento(Documento documento, bool esEdicion = false)
        {
            #region Guardar Documento
            // A positive Id means the row already exists. Zero or a negative Id takes the insert
            // branch.
            if (documento.Id > 0)
            {
                DocumentoDAO.Actualizar(documento);

                // esEdicion is ignored on insert. Without it, an update only rewrites the header.
                // With it, the detail rows are rebuilt from the in-memory lists, so Items,
                // Tributos and Ivas must hold the complete set.
                if (esEdicion)
                {
                    //Eliminar items y pagos para luego
                    //volver a cargarlos.
                    switch ((Documento.TipoDocum)documento.Tipo_docum)
                    {
                        case Documento.TipoDocum.Presupuesto:
                            DocumentoDAO.EliminarDetallesDocumento(documento);
                            AsociarItemsImpuestosTributos(documento);
                            break;
                        case Documento.TipoDocum.FacturaCompra:
                            // Purchase invoices are rebuilt only for manual or reference emission.
                            // Punto_venta is dereferenced here without a null check.
                            if (documento.Punto_venta.Tipo_emision == (short)Documento.TipoEmision.Manual || documento.Punto_venta.Tipo_emision == (short)Documento.TipoEmision.Referencia)
                            {
                                DocumentoDAO.EliminarDetallesDocumento(documento);
                                AsociarItemsImpuestosTributos(documento);
                            }
                            break;
                    }
                }
            }
            else
            {
                //Actualizo impreso en insert
                if (documento.Tipo_docum == (short)Documento.TipoDocum.Factura || documento.Tipo_docum == (short)Documento.TipoDocum.Remito || documento.Tipo_docum == (short)Documento.TipoDocum.NotaCredito)
                {
                    // Without a saved point of sale, the caller's Impreso is kept. For example, if
                    // the last printed number for that point, type and letter is 41, the new
                    // document gets 42.
                    if(documento.Punto_venta != null)
                        if (documento.Punto_venta.Id > 0)
                        {
                            int impreso = ObtenerUltimoImpreso(documento.Punto_venta.Id, documento.Tipo_docum, documento.Letra);
                            documento.Impreso = impreso + 1;
                        }
                }

                // A negative pending amount is stored as zero. This matters later, because the
                // link saldo is Total minus Pendiente.
                if (documento.Pendiente < 0)
                    documento.Pendiente = 0;

                // Any exception while reading the active user is swallowed, so the insert goes on
                // without user fields.
                try
                {
                    if (documento.Carga_automatica)
                    {
                        documento.Usuario_nombre = "automatico";
                    }
                    else if (Configuracion.UsuarioActivo != null)
                    {
                        documento.Usuario = Configuracion.UsuarioActivo;
                        documento.Usuario_nombre = Configuracion.UsuarioActivo.Usuario_nombre;
                    }
                }
                catch { };


                // The DAO returns the generated key, and every later step writes rows under it.
                documento.Id = DocumentoDAO.Insertar(documento);

                // A non-positive Id stops the method before items, stock, balance or payments are
                // touched.
                if (documento.Id < 1) throw new Exception("CRITICO: Problemas identificacion el comprobante para realizar la operacion");

                // Runs after the insert because items, tributes and IVA rows are keyed by the new
                // Id.
                AsociarItemsImpuestosTributos(documento);

                // Quotes, orders, delivery notes, credit notes, receipts, undefined documents and
                // work orders lower the entity balance. Sale invoices raise it. Other
                // types leave it unchanged. This runs only on insert, so an edit never changes the
                // balance again.
                if (documento.Entidad != null && (documento.Entidad.Id> 0))
                {
                    if (documento.Entidad != null)
                    {
                        // Types not listed in the switch clear this flag, so the balance is
                        // neither changed nor saved for them.
                        bool actualizarEntidad = true;
                        switch ((Documento.TipoDocum)documento.Tipo_docum)
                        {
                            case Documento.TipoDocum.Presupuesto:
                            case Documento.TipoDocum.Pedido:
                            case Documento.TipoDocum.Remito:
                            case Documento.TipoDocum.NotaCredito:
                            case Documento.TipoDocum.Recibo:
                            case Documento.TipoDocum.Nodefinido:
                                // Example: an entity balance of 200 with a receipt total of 1500
                                // becomes -1300. A sale invoice of 1500 would instead make it
                                // 1700.
                                documento.Entidad.Saldo -= documento.Total;
                                break;
                            case Documento.TipoDocum.Factura:
                                documento.Entidad.Saldo += documento.Total;
                                break;
                            //A partir de ahora todas las Ordenes de trabajo tiene entidad se carga el
                            //Saldo de la Orden con el total
                            case Documento.TipoDocum.Ordendetrabajo:
                                documento.Entidad.Saldo -= documento.Total;
                                break;
                            default:
                                actualizarEntidad = false;
                                break;
                        }
                        // The entity is written once, with the balance already changed in memory.
                        if (actualizarEntidad)
                            EntidadNegocio.ActualizarSaldo(documento.Entidad);

                    }
                }

                if (documento.Pagos != null)
                {
                    if (documento.Pagos.Count > 0)
                    {
                        //Todos los documentos que contengan pagos deberan generar uno de estilo
                        //RECIBO descontarle el saldo por el monto de los pagos.
                        bool relacionarDocumentos = false;
                        // This placeholder is replaced for the four sale and purchase types. For
                        // any other type, the second switch points it at the document itself.
                        Documento docPagoPadre = new Documento();
                        switch ((Documento.TipoDocum)documento.Tipo_docum)
                        {
                            case Documento.TipoDocum.Factura:
                            case Documento.TipoDocum.NotaCredito:
                                // Sales documents get a Recibo and purchase documents get an
                                // OrdenPago, both on the same point of sale.
                                docPagoPadre = new Documento(Documento.TipoDocum.Recibo, documento.Punto_venta, false);
                                break;
                            case Documento.TipoDocum.FacturaCompra:
                            case Documento.TipoDocum.NotaCreditoCompra:
                                docPagoPadre = new Documento(Documento.TipoDocum.OrdenPago, documento.Punto_venta, false);
                                break;
                        }

                        // For the four paying types, the child copies the entity and CUIT and
                        // points back through Id_documento_padre. Its total is the sum of the
                        // payment amounts. For example, payments of 300 and 200 give a total of
                        // 500.
                        switch ((Documento.TipoDocum)documento.Tipo_docum)
                        {
                            case Documento.TipoDocum.Factura:
                            case Documento.TipoDocum.NotaCredito:
                            case Documento.TipoDocum.FacturaCompra:
                            case Documento.TipoDocum.NotaCreditoCompra:
                                if (documento.Entidad != null)
                                    docPagoPadre.Entidad = documento.Entidad;
                                docPagoPadre.Entidad_cuit = documento.Entidad_cuit;
                                docPagoPadre.Id_documento_padre = documento.Id;
                                foreach (DocumentoPago doc_pago in documento.Pagos)
                                    docPagoPadre.Total += doc_pago.Monto;
                                relacionarDocumentos = true;
                                break;
                            default:
                                // Here the payments stay on the original document, and the calls
                                // below renumber and save that same object. Because its Id is
                                // already positive, the recursive call takes the update branch.
                                docPagoPadre = documento;
                                break;
                        }

                        // The child gets the next printed number for its own type and letter,
                        // which is independent of the parent's sequence.
                        docPagoPadre.Impreso = DocumentoNegocio.ObtenerUltimoImpreso(docPagoPadre.Punto_venta.Id, docPagoPadre.Tipo_docum, docPagoPadre.Letra) + 1;
                        // The recursive call runs the balance switch for the receipt. A Recibo
                        // lowers the entity balance by its total, while OrdenPago falls in the
                        // default case and leaves the balance alone. The recursive call also runs
                        // ActualizarIDsEsperados.
                        docPagoPadre.Id = DocumentoNegocio.GuardarDocumento(docPagoPadre);

                        foreach (DocumentoPago doc_pago in documento.Pagos)
                        {
                            // For payment orders only, each payment's pending amount is reduced by
                            // its amount and floored at zero. For example, pending 1000 with
                            // amount 400 leaves 600, and amount 1200 leaves 0.
                            if (docPagoPadre.Tipo_docum == (short)Documento.TipoDocum.OrdenPago)
                            {
                                doc_pago.Pendiente -= doc_pago.Monto;
                                if (doc_pago.Pendiente < 0)
                                    doc_pago.Pendiente = 0;

                                if (doc_pago.Mediopago != null)
                                {
                                    if (doc_pago.Mediopago.Id > 0)
                                    {
                                        // The payment medium's Id_relacion identifies the account.
                                        // The numbering below applies only when that account is
                                        // found and is a catalog box.
                                        if (doc_pago.Mediopago.Id_relacion > 0)
                                        {
                                            //CTF-223: Ahora se consideran las cajas catalogo
                                            Cuenta caja = CuentasNegocio.ObtenerCuenta(new Cuenta(), CuentasNegocio.ObtenerCuentaPor.IdRelacion, doc_pago.Mediopago.Id_relacion);

                                            if (caja.Id > 0)
                                            {
                                                if (caja.Tipo_composicion == (short)Cuenta.TipoComposicion.Cajacatalogo)
                                                {

                                                    //Utilizar el siguiente
                                                    //numero de cheque de la serie
                                                    if (doc_pago.Id < 0)
                                                    {
                                                        if (string.IsNullOrWhiteSpace(doc_pago.Numero))
                                                        {
                                                            // A blank number gets the literal "AUTO", which
                                                            // stays in place unless a previous numeric number is
                                                            // found below.
                                                            doc_pago.Numero = "AUTO";
                                                        }
                                                        // An unset emission date takes the receipt's date.
                                                        // That date then filters the series lookup in
                                                        // yyyy-MM-dd form.
                                                        if (doc_pago.Emision.Equals(DateTime.MinValue))
                                                        {
                                                            doc_pago.Emision = docPagoPadre.Fecha;
                                                        }
                                                        DocumentoPago chq = new DocumentoPago();
                                                        // The lookup uses the medium Id and the emission
                                                        // date.
                                                        chq = CargarDocumentoPago(chq, CargarPago.Siguiente, doc_pago.Mediopago.Id.ToString(), doc_pago.Emision.ToString("yyyy-MM-dd"), "pago_tocado");

                                                        if (chq != null)
                                                        {
                                                            if (chq.Id > 0)
                                                            {
                                                                int numero = 0;
                                                                // Example: a found number "1045" makes this payment
                                                                // "1046". A missing record, a non-numeric number or
                                                                // zero leaves the current number unchanged.
                                                                if (int.TryParse(chq.Numero, out numero))
                                                                {
                                                                    if (numero > 0)
                                                                    {
                                                                        doc_pago.Numero = (numero + 1).ToString();
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                            // An already stored payment is first updated, saving the reduced
                            // Pendiente. Setting the Id to -1 then makes InsertarPago add a new
                            // row under the receipt, so such a payment ends up as two rows.
                            if (doc_pago.Id > 0)
                            {
                                DocumentoDAO.ActualizarPago(doc_pago);
                            }
                            doc_pago.Id = -1;
                            doc_pago.Id_documento = docPagoPadre.Id;
                            DocumentoDAO.InsertarPago(doc_pago);
                        }
                        // The link carries the amount already settled. For example, a total of
                        // 1000 with 400 pending links 600.
                        if (relacionarDocumentos)
                            RelacionarDocumentos(docPagoPadre, documento, documento.Total - documento.Pendiente);
                    }
                }
            }
            #endregion

            

            #region Actulizar ID Esperado
            // A failure here is logged and does not undo the save, so the Id is still returned.
            try
            {
                ActualizarIDsEsperados();
            }
            catch (Exception ex)
            {
                Configuracion.GrabarLogError("DocumentoNegocio.GuardarDocumento: ActualizarIDsEsperados: " + ex.ToString(), false);
            }
            #endregion

            return documento.Id;
        }

        /// <summary>
        /// Writes every item, tribute and IVA row under documento.Id, so the Id must already be
        /// set. A null list is skipped. For documents that affect stock, each stock-controlled item
        /// loads its article, scales the quantity by the unit factor, applies Relacion_stock,
        /// records a movement and saves the article.
        /// </summary>
        private static void AsociarItemsImpuestosTributos(Documento documento)
        {
            if (documento.Items != null)
            {
                foreach (DocumentoItem item in documento.Items)
                {
                    DocumentoDAO.AsociarItem(documento.Id, item);

                    if (documento.Afecta_stock)
                    {
                        if (item.Controla_stock)
                        {
                            #region Actualizar Stock
                            // The article is loaded by Id with no price list, only to read and
                            // write its stock.
                            Articulo art = new Articulo(item.Id_articulo, (ListaPrecio)null, false, false, false);

                            decimal factor = 1.00M;

                            // A zero factor counts as 1. For example, 3 units with factor 12 move
                            // 36, and with factor 0 they move 3.
                            if(!item.Unidad_medida_factor.Equals(decimal.Zero))
                                factor = item.Unidad_medida_factor;

                            decimal cantidad = item.Cantidad * factor;

                            switch (documento.Relacion_stock)
                            {
                                // RegistrarMovimientoStock takes the incoming quantity in its
                                // third argument and the outgoing quantity in its fourth.
                                case DocumentoItem.RelacionStock.Incrementa:
                                    art.Stock_actual += cantidad;
                                    ArticuloNegocio.RegistrarMovimientoStock(item.Id_articulo, documento.Id, cantidad, 0);
                                    break;
                                case DocumentoItem.RelacionStock.Decrementa:
                                    art.Stock_actual -= cantidad;
                                    ArticuloNegocio.RegistrarMovimientoStock(item.Id_articulo, documento.Id, 0, cantidad);
                                    break;
                                case DocumentoItem.RelacionStock.Restablece:

                                    // Restablece sets stock to an absolute count and logs only the
                                    // difference. For example, stock 50 counted as 36 gives -14,
                                    // which is recorded as an outgoing 14. An equal count records
                                    // no movement but still saves the article.
                                    decimal diferencia_seteo_stock = cantidad - art.Stock_actual;
                                    art.Stock_actual = cantidad;

                                    if (diferencia_seteo_stock < 0)
                                    {
                                        ArticuloNegocio.RegistrarMovimientoStock(item.Id_articulo, documento.Id, 0, -diferencia_seteo_stock);
                                    }
                                    else if (diferencia_seteo_stock > 0)
                                    {
                                        ArticuloNegocio.RegistrarMovimientoStock(item.Id_articulo, documento.Id, diferencia_seteo_stock, 0);
                                    }

                                    break;
                                // Any other relation leaves the stock as it is, but the article is
                                // still saved below.
                                default:
                                    break;
                            }
                            ArticuloNegocio.ActualizarStockActual(art,
                                "Actualizo stock. Proviene del documento: Id:" + documento.Id +
                                        " " + documento.Tipo_docum_desc + " " +
                                        documento.Letra + " " +
                                        documento.Impreso_formateado +
                                        ": Código del ítem: ");
                            #endregion
                        }
                    }
                }
            }

            if (documento.Tributos != null)
            {
                foreach (DocumentoTributo impuesto in documento.Tributos)
                {
                    DocumentoDAO.AsociarTributo(documento.Id, impuesto);
                }
            }

            if (documento.Ivas != null)
            {
                foreach (IVA iva in documento.Ivas)
                {
                    DocumentoDAO.AsociarIVA(documento.Id, iva);
                }
            }
        }

        /// <summary>
        /// Maps the action to its text. An action outside the switch stores an empty text. Returns
        /// the Id of the new trace row.
        /// </summary>
        public static int TrazarDocumento(DocumentosTrazabilidad.TipoAccion tipo_accion, Documento docu, string descripcion = null)
        {
            String accion = String.Empty;
            switch (tipo_accion)
            {
                case DocumentosTrazabilidad.TipoAccion.Crear:
                    accion = "Creó el documento";
                    break;
                case DocumentosTrazabilidad.TipoAccion.Eliminar:
                    accion = "Eliminó el documento";
                    break;
                case DocumentosTrazabilidad.TipoAccion.Modificar:
                    accion = "Modificó el documento";
                    break;
            }

            int returnData = InsertarTrazabilidad(new DocumentosTrazabilidad(docu) { Accion = accion, Descripcion = descripcion });
            return returnData;
        }

        public static int InsertarTrazabilidad(DocumentosTrazabilidad trazabilidad)
        {
            // The generated key is kept on the object and also returned.
            trazabilidad.Id = DocumentoDAO.InsertarTrazabilidad(trazabilidad);
            return trazabilidad.Id;
        }

        public static void GuardarCAEBarrasVerificador(int id, string cae_barras, short cae_verificador)
        {
            // Ids of zero or less are skipped silently.
            if(id > 0)
                DocumentoDAO.GuardarCAEBarrasVerificador(id,cae_barras,cae_verificador);
        }

        public static void ActualizarIDsEsperados()
        {
            DocumentoDAO.ActualizarIDsEsperados();
        }
        /// <summary>
        /// This method and the update helpers after it share one guard: a null or unsaved document
        /// is silently ignored, so callers get no error for a missing row.
        /// </summary>
        public static void ActualizarSaldoPendiente(Documento documento)
        {
            if(documento != null)
                if (documento.Id > 0)
                    DocumentoDAO.ActualizarSaldoPendiente(documento);
        }
        public static void ActualizarValorNoGravado(Documento documento)
        {
            if (documento != null)
                if (documento.Id > 0)
                    DocumentoDAO.ActualizarValorNoGravado(documento);
        }
        public static void ActualizarValorIVA(Documento documento)
        {
            if (documento != null)
                if (documento.Id > 0)
                    DocumentoDAO.ActualizarValorIVA(documento);
        }
        public static void ActualizarIdDocumentoPadre(Documento documento)
        {
            if (documento != null)
                if (documento.Id > 0)
                    DocumentoDAO.ActualizarIdDocumentoPadre(documento);
        }

        /// <summary>
        /// The private helpers follow the same guard as the public ones above.
        /// </summary>
        private static void ActualizarRegimen(Documento documento)
        {
            if (documento != null)
                if (documento.Id > 0)
                    DocumentoDAO.ActualizarRegimen(documento);
        }
        private static void ActualizarVencimiento(Documento documento)
        {
            if (documento != null)
                if (documento.Id > 0)
                    DocumentoDAO.ActualizarVencimiento(documento);
        }
        private static void ActualizarCBUInformado(Documento documento)
        {
            if (documento != null)
                if (documento.Id > 0)
                    DocumentoDAO.ActualizarCBUInformado(documento);
        }

        /// <summary>
        /// The database is written first. The in-memory Respaldo and the system log change only if
        /// that call returns normally.
        /// </summary>
        public static void SetearEstadoRespaldo(Documento documento, Documento.EstadoRespaldo estado)
        {
            DocumentoDAO.SetearEstadoRespaldo(documento, estado);
            documento.Respaldo = (short)estado;
            Configuracion.GrabarLogSistema("Cambio de Estado de Respaldo -- " + documento.Descripcion_completa_corta + ": " + estado.ToString());
        }

        /// <summary>
        /// Nothing happens unless both documents are saved. Saldo defaults to 0 when the caller
        /// gives none.
        /// </summary>
        public static void RelacionarDocumentos(Documento DocumentoPadre, Documento DocumentoHijo, decimal saldo = 0)
        {
            if (DocumentoPadre.Id > 0 && DocumentoHijo.Id > 0)
                DocumentoDAO.RelacionarDocumentos(DocumentoPadre, DocumentoHijo, saldo);
        }

        /// <summary>
        /// Ids of zero or less are skipped.
        /// </summary>
        private static void BorrarRelacionDocumentoPadre(int id)
        {
            if (id > 0)
                DocumentoDAO.BorrarRelacionDocumentoPadre(id);
        }

        /// <summary>
        /// Ids of zero or less are skipped, as in the single-relation variant above.
        /// </summary>
        private static void BorrarRelacionesDesdeDocumentoPadre(int id)
        {
            if (id > 0)
                DocumentoDAO.BorrarRelacionesDesdeDocumentoPadre(id);
        }
    }
}
