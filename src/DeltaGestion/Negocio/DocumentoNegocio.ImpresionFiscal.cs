/*
 * Prints a batch of documents on fiscal printers, one printer object per point of sale, and asks
 * for extra copies when the point of sale is set up for them. Each document is recorded through
 * the DocumentoProcesado handler while it prints, and printer status changes go to
 * Emitir_NuevoEstado. When printing fails, the point of sale's fiscal printing is cancelled. The
 * code then compares the last number it has stored with the last number the printer reports, and
 * annuls every number in between. After that the original exception is thrown again, which ends
 * the whole batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DeltaGestion.Objetos;
using DeltaGestion.Objetos.AFIP;
using System.IO.Ports;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        public static void ImprimirDocumentoFiscal(List<Documento> documentos)
        {
            // Points of sale come from the documents themselves, and each distinct one gets a
            // single printer instance that is reused for all of its documents.
            foreach (PuntoVenta puntoVenta in documentos.Select(d => d.Punto_venta).Distinct().ToList())
            {
                // The printer is built with the configured error handling and with the setting
                // that can block fiscal printing when the last document is corrupt.
                ImpresoraFiscal impresoraFiscal = new ImpresoraFiscal(puntoVenta, null, Configuracion.ErroresImpresora, Configuracion.NoPermitirImpresionFiscalUltimoDocCorrupto);
                impresoraFiscal.NuevoEstado += Emitir_NuevoEstado;
                // Documents are matched to this printer by point-of-sale Numero rather than by
                // object, and keep their original list order.
                foreach (Documento docuPendiente in documentos.Where(d => d.Punto_venta.Numero == puntoVenta.Numero).ToList())
                {
                    // The handler is attached before each document and detached after it succeeds,
                    // so every document that prints is saved through GuardarDocumentoProcesado.
                    impresoraFiscal.DocumentoProcesado += GuardarDocumentoProcesado;
                    try
                    {
                        impresoraFiscal.GrabarDocumento(docuPendiente);
                        // A positive Impreso after GrabarDocumento is taken as proof the document
                        // printed; only then are copies considered.
                        if (docuPendiente.Impreso > 0)
                        {
                            if (docuPendiente.Punto_venta.Imprimir_duplicado)
                            {
                                if (docuPendiente.Punto_venta.GrabaLog)
                                {
                                    Configuracion.GrabarLogImpresora("Pidiendo Duplicado de documento." + docuPendiente.Punto_venta.Copias_extras + " copias extras.", Configuracion.NoLogearImpresoras);
                                }
                                // Runs Copias_extras times, so zero or a negative value gives no
                                // copies. With Copias_extras = 2, PedirReimpresion is called for i
                                // = 1 and i = 2.
                                for (int i = 1; i <= docuPendiente.Punto_venta.Copias_extras; i += 1)
                                {
                                    try
                                    {
                                        if (docuPendiente.Punto_venta.GrabaLog)
                                        {
                                            Configuracion.GrabarLogImpresora("Nueva copia Numero: " + i, true);
                                        }
                                        impresoraFiscal.PedirReimpresion();
                                    }
                                    catch (Exception ex)
                                    {
                                        if (docuPendiente.Punto_venta.GrabaLog)
                                        {
                                            Configuracion.GrabarLogImpresora("Error al imprimir copia: Mensaje de error: " + ex.ToString(), true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Every print failure is logged, whether or not printer logging is turned
                        // off for the point of sale.
                        Configuracion.GrabarLogImpresora("Imprimiendo documento: mensaje de error: " + ex.Message + " Dettaglio: " + ex.ToString(), Configuracion.NoLogearImpresoras);
                        try
                        {
                            // This specific exception message is treated differently: fiscal
                            // printing stays enabled and the number recovery below is skipped.
                            if (!ex.Message.Equals("El objeto hace referencia a esta interfaz no está disponible."))
                            {
                                Configuracion.GrabarLogImpresora("Punto de venta: " + docuPendiente.Punto_venta.Numero + " error al imprimir el documento pendiente en AFIP. Se cambiará el estado de la impresora fiscal del punto de venta.", Configuracion.NoLogearImpresoras);
                                // Any failure while cancelling is swallowed so that the number
                                // recovery below still runs.
                                CancelarImpresionFiscal(docuPendiente.Punto_venta);
                            }
                            else if (ex.Message.Equals("El objeto hace referencia a esta interfaz no está disponible."))
                                Configuracion.GrabarLogImpresora("El objeto hace referencia a esta interfaz no está disponible.", Configuracion.NoLogearImpresoras);
                        }
                        catch
                        { }
                        try
                        {
                            // Documents whose Impreso has reached 99999999 or more skip recovery
                            // entirely.
                            if (docuPendiente.Impreso < 99999999)
                            {
                                if (!ex.Message.Equals("El objeto hace referencia a esta interfaz no está disponible."))
                                {
                                    Configuracion.GrabarLogImpresora("Error al imprimir " + docuPendiente.Punto_venta.Numero + " se intenta recuperar último impreso.", Configuracion.NoLogearImpresoras);
                                    int ultimoImpreso = 0;
                                    // The last stored number comes from the document loaded for
                                    // the same type, letter and point-of-sale number. It is only
                                    // used when that document has a positive Id; otherwise it
                                    // stays 0.
                                    Documento documento = CargarDocumento(new Documento(), 0, docuPendiente.Tipo_docum, docuPendiente.Punto_venta.Numero, docuPendiente.Letra, false, false, false, false, null, false, false);
                                    if (documento != null)
                                    {
                                        if (documento.Id > 0)
                                        {
                                            ultimoImpreso = documento.Impreso;
                                        }
                                    }
                                    // If nothing was found, the first Impresos entry whose
                                    // Id_punto_venta equals this point of sale's Id is used
                                    // instead. If there is none, the value stays 0.
                                    if (ultimoImpreso == 0)
                                    {
                                        if (docuPendiente.Punto_venta.Impresos != null)
                                        {
                                            if (docuPendiente.Punto_venta.Impresos.Count > 0)
                                            {
                                                Impreso impresos = docuPendiente.Punto_venta.Impresos.Where(impresoNumero => impresoNumero.Id_punto_venta == docuPendiente.Punto_venta.Id).FirstOrDefault();
                                                if (impresos != null)
                                                {
                                                    ultimoImpreso = impresos.Numero;
                                                }
                                            }
                                        }
                                    }
                                    Configuracion.GrabarLogImpresora("Último impreso para tipo: " + docuPendiente.Tipo_docum_desc + " - " + docuPendiente.Letra + " - " + docuPendiente.Punto_venta.Numero, Configuracion.NoLogearImpresoras);
                                    // This asks the fiscal printer for the last number it has
                                    // issued for this type, letter and point of sale.
                                    int ultimoImpresoEnAFIP = impresoraFiscal.ObtenerUltimoImpreso((Documento.TipoDocum)docuPendiente.Tipo_docum, docuPendiente.Letra, docuPendiente.Punto_venta.Numero);
                                    Configuracion.GrabarLogImpresora("Tipo: " + docuPendiente.Tipo_docum_desc + " - " + docuPendiente.Letra + " - " + docuPendiente.Punto_venta.Numero.ToString().PadLeft(4, '0') + " - Último impreso en AFIP: " + ultimoImpresoEnAFIP.ToString(), Configuracion.NoLogearImpresoras);
                                    Configuracion.GrabarLogImpresora("Tipo: " + docuPendiente.Tipo_docum_desc + " - " + docuPendiente.Letra + " - " + docuPendiente.Punto_venta.Numero.ToString().PadLeft(4, '0') + " - Último impreso guardado: " + ultimoImpreso.ToString(), Configuracion.NoLogearImpresoras);
                                    // Numbers the printer has issued beyond the stored one are
                                    // annulled. For example, stored 120 and printer 123 gives
                                    // maximaCantidad 3, and documents 121, 122 and 123 are
                                    // annulled.
                                    if (ultimoImpresoEnAFIP > ultimoImpreso)
                                    {
                                        int maximaCantidad = ultimoImpresoEnAFIP - ultimoImpreso;
                                        Configuracion.GrabarLogImpresora("Recuperando de AFIP... La máxima cantidad de documentos a anular es: " + maximaCantidad.ToString() + ".", Configuracion.NoLogearImpresoras);
                                        for (int i = ultimoImpreso + 1; i <= ultimoImpresoEnAFIP; i += 1)
                                        {
                                            Configuracion.GrabarLogImpresora("Anulando impreso: " + i.ToString() + "...", Configuracion.NoLogearImpresoras);
                                            // Each annulled document is a new Documento with only
                                            // the identifying fields, the date of the failed
                                            // document and the i-th number. It is marked as not
                                            // manual and not affecting stock.
                                            AnularDocumento(new Documento() { Tipo_docum = docuPendiente.Tipo_docum, Punto_venta = docuPendiente.Punto_venta, Fecha = docuPendiente.Fecha, Letra = docuPendiente.Letra, Impreso = i, Carga_manual = false, Afecta_stock = false }, false);
                                            Configuracion.GrabarLogImpresora("Documento: Tipo Doc: " + docuPendiente.Tipo_docum_desc_corto + " - " + docuPendiente.Letra + " - " + docuPendiente.Punto_venta.Numero.ToString().PadLeft(4, '0') + " - " + i + " - Error: " + ex.ToString(), Configuracion.NoLogearImpresoras);
                                            string usuario = "delta_sistema";
                                            string aplicacion = "DeltaVentas";
                                            // Each annulment is also recorded as activity on the
                                            // web service under a fixed system user and
                                            // application name, together with the full text of the
                                            // original error.
                                            DeltaWebService.RegistrarActividad(usuario, aplicacion, "Anulacion del Documento " + docuPendiente.Tipo_docum_desc_corto + " - " + docuPendiente.Letra + " - " + docuPendiente.Punto_venta.Numero.ToString().PadLeft(4, '0') + " - " + i + " Dettaglio: " + ex.ToString(), true, 0, string.Empty);
                                        }
                                    }
                                    else
                                    {
                                        Configuracion.GrabarLogImpresora("No se encontró número superior al último impreso en AFIP. El documento no se podrá anular.", Configuracion.NoLogearImpresoras);
                                    }
                                }
                            }
                        }
                        catch (Exception exe)
                        {
                            // A failure during recovery is logged, and the original exception is
                            // thrown again below.
                            Configuracion.GrabarLogImpresora("Error al ejecutar acción por reparición dentro de catch principal. Mensaje de error: " + exe.ToString(), Configuracion.NoLogearImpresoras);
                        }
                        // Throwing again leaves the method, so later documents and points of sale
                        // are not printed, and neither event handler is detached.
                        throw ex;
                    }
                    impresoraFiscal.DocumentoProcesado -= GuardarDocumentoProcesado;
                }
                // Runs only when every document of this point of sale went through without an
                // exception.
                impresoraFiscal.NuevoEstado -= Emitir_NuevoEstado;
            }
        }
    }
}
