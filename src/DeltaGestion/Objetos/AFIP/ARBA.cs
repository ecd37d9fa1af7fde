/*
 * Builds the fixed-width percepción and retención text lots for the province looked up as ARBA,
 * then packs each lot into a ZIP whose name carries its checksum. Both exports follow the same
 * path: load business records for a date range, keep only tax lines or payments linked to that
 * province, format each as concatenated fixed-width fields, write one line per record, zip the
 * text file, delete it, and rename the ZIP. The static helpers supply the lot kinds and period
 * codes that callers can offer as choices. No state is shared between calls; every failure is
 * logged and rethrown as a plain Exception with a Spanish message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DeltaGestion.Negocio;

namespace DeltaGestion.Objetos.AFIP
{
    internal sealed class ARBA
    {
        /// <summary>
        /// Picks the line layout in ExportarPercepciones; only Percepciones and
        /// PercepcionesQuincenal produce lines there, and ExportarRetenciones does not take this
        /// value.
        /// </summary>
        public enum TipoLoteImportacion
        {
            Percepciones = 0,
            PercepcionesQuincenal,
            RetencionesQuincenal
        }

        /// <summary>
        /// Period codes; ObtenerPeriodos maps them to the texts "0", "1" and "2".
        /// </summary>
        public enum Periodo
        {
            Mensual = 0,
            PrimeraQuincena,
            SegundaQuincena
        }

        public ARBA()
        {
        }

        /// <summary>
        /// Returns a new dictionary with the two percepción lot kinds and their display texts, so
        /// each call gives the caller its own copy to change.
        /// </summary>
        public static Dictionary<TipoLoteImportacion, string> ObtenerTipoLotes()
        {
            Dictionary<TipoLoteImportacion, string> tipos_lotes = new Dictionary<TipoLoteImportacion, string>();
            tipos_lotes.Add(TipoLoteImportacion.Percepciones, "M - Percepciones");
            tipos_lotes.Add(TipoLoteImportacion.PercepcionesQuincenal, "M - Percepciones Quincenal");
            return tipos_lotes;
        }

        /// <summary>
        /// Builds the three period codes and removes any listed in periodos_excluidos; a null or
        /// empty list keeps all three. For example, excluding Mensual returns {PrimeraQuincena:
        /// "1", SegundaQuincena: "2"}.
        /// </summary>
        public static Dictionary<Periodo, string> ObtenerPeriodos(List<Periodo> periodos_excluidos = null)
        {
            Dictionary<Periodo, string> periodos = new Dictionary<Periodo, string>();
            periodos.Add(Periodo.Mensual, "0");
            periodos.Add(Periodo.PrimeraQuincena, "1");
            periodos.Add(Periodo.SegundaQuincena, "2");
            // This is the same dictionary instance, not a copy, so the removals below change
            // periodos directly.
            Dictionary<Periodo, string> periodos_exportacion = periodos;
            if (periodos_excluidos != null && periodos_excluidos.Count > 0)
            {
                foreach (Periodo p in periodos_excluidos)
                {
                    if (periodos_exportacion.ContainsKey(p))
                    {
                        // Remove would just return false for a missing key; the ContainsKey check
                        // also makes repeated exclusions harmless.
                        _ = periodos_exportacion.Remove(p);
                    }
                }
            }
            return periodos_exportacion;
        }

        /// <summary>
        /// Loads RI documents between desde and hasta, takes each tax line that is an IIBB
        /// percepción of the ARBA province, and writes one record per line to ruta_percepciones
        /// before zipping it. Throws when no documents are found, when none survive filtering, or
        /// when no record is produced. The lot layout depends on tipo_lote.
        /// </summary>
        public static void ExportarPercepciones(DateTime desde, DateTime hasta, Periodo periodo, TipoLoteImportacion tipo_lote, string ruta_percepciones)
        {
            // Document types to accept; repeated entries do not change which types are accepted,
            // since the list only feeds the conversion to omitted types below.
            List<Documento.TipoDocum> tipos_documentos_percepciones = new List<Documento.TipoDocum>();
            tipos_documentos_percepciones.Add(Documento.TipoDocum.Factura);
            tipos_documentos_percepciones.Add(Documento.TipoDocum.Factura);
            tipos_documentos_percepciones.Add(Documento.TipoDocum.NotaCredito);
            tipos_documentos_percepciones.Add(Documento.TipoDocum.NotaDebito);
            tipos_documentos_percepciones.Add(Documento.TipoDocum.Factura);
            tipos_documentos_percepciones.Add(Documento.TipoDocum.Factura);
            tipos_documentos_percepciones.Add(Documento.TipoDocum.NotaCredito);
            tipos_documentos_percepciones.Add(Documento.TipoDocum.NotaDebito);
            tipos_documentos_percepciones.Add(Documento.TipoDocum.Factura);
            tipos_documentos_percepciones.Add(Documento.TipoDocum.NotaCredito);
            tipos_documentos_percepciones.Add(Documento.TipoDocum.NotaDebito);
            tipos_documentos_percepciones.Add(Documento.TipoDocum.Factura);
            tipos_documentos_percepciones.Add(Documento.TipoDocum.NotaCredito);
            // The accepted types are turned into the list of omitted types that CargarDocumentos
            // expects.
            List<Documento> documentos = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.SoloEncabezado,
                                                                           0,
                                                                           desde,
                                                                           hasta,
                                                                           DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(tipos_documentos_percepciones),
                                                                           0,
                                                                           false,
                                                                           0,
                                                                           PuntoVenta.TipoEmision.Todos,
                                                                           false,
                                                                           false,
                                                                           false,
                                                                           false,
                                                                           null,
                                                                           false,
                                                                           Documento.RegimenDocumento.RI,
                                                                           false,
                                                                           (short)Documento.TipoAplicFormulario.Factura,
                                                                           string.Empty);
            // A null result and an empty result are treated the same and stop the export before
            // anything is written.
            if (documentos == null || documentos.Count <= 0)
            {
                Exception ex = new Exception("No se encontraron documentos.");
                Utils.EscribeLogException(ex, "RecuperarNombreProvDesdeCUIT");
                throw ex;
            }

            // The province record is loaded by the fixed key "4"; an Id below zero is taken to
            // mean it is not loaded or is disabled, and the export stops.
            Provincia provincia_arba = new Provincia("4", false);
            if (provincia_arba.Id < 0)
            {
                Exception ex1 = new Exception("La provincia de ARBA no fue cargada o está deshabilitada en el Sistema");
                Utils.EscribeLogException(ex1, "RecuperarNombreProvDesdeCUIT");
                throw ex1;
            }

            List<ARBAPercepcion> percepciones = new List<ARBAPercepcion>();
            // Voided documents and documents with no tax lines are dropped here. If none remain,
            // the else branch below throws, so an empty file is never written at this stage.
            List<Documento> documentos_filtrados = documentos.Where(d => !d.Anulado && d.Tributos != null && d.Tributos.Count > 0).ToList();
            if (documentos_filtrados != null && documentos_filtrados.Count > 0)
            {
                foreach (Documento d in documentos_filtrados)
                {
                    foreach (DocumentoTributo t in d.Tributos)
                    {
                        // The empty branches act as filters: a tax line is used only when its
                        // province is ARBA and its type is PercepcionIIBB.
                        if (t.Id_provincia != provincia_arba.Id)
                        {
                        }
                        else if (t.Tipo_tributo != (int)DocumentoTributo.TipoTributo.PercepcionIIBB)
                        {
                        }
                        else
                        {
                            decimal monto_imponible = t.Base;
                            decimal monto_percepcion = t.Valor;
                            string tipo_comprobante = string.Empty;
                            // The document type and regimen choose the one-letter voucher code:
                            // credit note RI→C, CF→H; debit note RI→D, CF→I; invoice with letter A
                            // RI→F, CF→E. Any other combination leaves the code empty, and the tax
                            // line is skipped.
                            switch (d.Tipo_docum)
                            {
                                case (short)Documento.TipoDocum.NotaCredito:
                                    // Credit notes have their taxable base and perception amount
                                    // negated before formatting, as the retention export negates
                                    // credit notes; debit notes keep them positive.
                                    monto_imponible = Decimal.Negate(monto_imponible);
                                    monto_percepcion = Decimal.Negate(monto_percepcion);
                                    switch (d.Regimen)
                                    {
                                        case Documento.RegimenDocumento.RI:
                                            tipo_comprobante = "C";
                                            break;

                                        case Documento.RegimenDocumento.CF:
                                            tipo_comprobante = "H";
                                            break;

                                        default:
                                            break;
                                    }

                                    break;

                                // Debit notes keep their base and amount unchanged.
                                case (short)Documento.TipoDocum.NotaDebito:
                                    switch (d.Regimen)
                                    {
                                        case Documento.RegimenDocumento.RI:
                                            tipo_comprobante = "D";
                                            break;

                                        case Documento.RegimenDocumento.CF:
                                            tipo_comprobante = "I";
                                            break;

                                        default:
                                            break;
                                    }

                                    break;

                                // Invoices count only when Letra is "A"; other letters fall to
                                // default and produce no record.
                                case (short)Documento.TipoDocum.Factura when d.Letra == "A":
                                    switch (d.Regimen)
                                    {
                                        case Documento.RegimenDocumento.RI:
                                            tipo_comprobante = "F";
                                            break;

                                        case Documento.RegimenDocumento.CF:
                                            tipo_comprobante = "E";
                                            break;

                                        default:
                                            break;
                                    }

                                    break;

                                default:
                                    break;
                            }

                            // An empty voucher code is the only condition that drops a matching
                            // ARBA percepción.
                            if (!String.IsNullOrWhiteSpace(tipo_comprobante))
                            {
                                // Amounts become 12-character fields. PadLeft only adds zeros and
                                // never cuts text, so a longer value stays longer and moves the
                                // following fields.
                                string monto_imponible_txt = Utils.NumeroSinSeparador(monto_imponible, null);
                                monto_imponible_txt = monto_imponible_txt.PadLeft(12, '0');
                                string monto_percepcion_txt = Utils.NumeroSinSeparador(monto_percepcion, null);
                                monto_percepcion_txt = monto_percepcion_txt.PadLeft(12, '0');
                                // For negative amounts, left padding would put zeros before the
                                // minus, so the sign is moved to the front. If the unsigned text
                                // is 1234, PadLeft(12) on "-1234" gives "0000000-1234", but this
                                // branch gives "-" + "00000001234" = "-00000001234", still 12
                                // characters.
                                if (monto_imponible < decimal.Zero)
                                {
                                    monto_imponible_txt = "-" + Utils.NumeroSinSeparador(monto_imponible, null).Replace("-", "").PadLeft(11, '0');
                                }
                                if (monto_percepcion < decimal.Zero)
                                {
                                    monto_percepcion_txt = "-" + Utils.NumeroSinSeparador(monto_percepcion, null).Replace("-", "").PadLeft(11, '0');
                                }
                                // Fields are kept as finished text: CUIT with dashes, dates as
                                // yyyy-MM-dd, branch padded to 4 digits and number to 8 digits,
                                // operation type always "A". Both dates come from the document
                                // date.
                                percepciones.Add(new ARBAPercepcion
                                {
                                    cuit_contribuyente_percibido = Utils.agregarGuionesCUIT(d.Entidad_cuit),
                                    fecha_percepcion = d.Fecha.ToString("yyyy-MM-dd"),
                                    tipo_comprobante = tipo_comprobante,
                                    letra_comprobante = d.Letra,
                                    numero_sucursal = d.Punto_venta_numero.ToString().PadLeft(4, '0'),
                                    numero_emision = d.Impreso.ToString().PadLeft(8, '0'),
                                    monto_imponible = monto_imponible_txt,
                                    importe_de_percepcion = monto_percepcion_txt,
                                    fecha_emision = d.Fecha.ToString("yyyy-MM-dd"),
                                    tipo_operacion = "A"
                                });
                            }
                        }
                    }
                }
            }
            else
            {
                Exception ex1 = new Exception("No hay documentos con percepciones para exportar");
                Utils.EscribeLogException(ex1, "RecuperarNombreProvDesdeCUIT");
                throw ex1;
            }

            // Can be empty even after the document filter passed, for example when every tax line
            // belongs to another province or has no voucher code; that case throws the same
            // message as above.
            if (percepciones != null && percepciones.Count > 0)
            {
                List<string> registros = new List<string>();
                foreach (ARBAPercepcion p in percepciones)
                {
                    // Fields are joined with no separator, so each line's layout depends on the
                    // exact width of every field. The monthly lot leaves out the issue date, while
                    // the fortnightly lot inserts it before the operation type.
                    if (tipo_lote == TipoLoteImportacion.Percepciones)
                    {
                        registros.Add(string.Concat(new string[]
                                      {
                                          p.cuit_contribuyente_percibido,
                                          p.fecha_percepcion,
                                          p.tipo_comprobante,
                                          p.letra_comprobante,
                                          p.numero_sucursal,
                                          p.numero_emision,
                                          p.monto_imponible,
                                          p.importe_de_percepcion,
                                          p.tipo_operacion
                                      }));
                    }
                    else if (tipo_lote == TipoLoteImportacion.PercepcionesQuincenal)
                    {
                        registros.Add(string.Concat(new string[]
                                      {
                                          p.cuit_contribuyente_percibido,
                                          p.fecha_percepcion,
                                          p.tipo_comprobante,
                                          p.letra_comprobante,
                                          p.numero_sucursal,
                                          p.numero_emision,
                                          p.monto_imponible,
                                          p.importe_de_percepcion,
                                          p.fecha_emision,
                                          p.tipo_operacion
                                      }));
                    }
                }

                // Any write error is replaced by a generic message, and the original exception is
                // not kept.
                try
                {
                    File.WriteAllLines(ruta_percepciones, registros, Encoding.Default);
                }
                catch
                {
                    Exception ex1 = new Exception("Error al crear el archivo de percepciones.");
                    Utils.EscribeLogException(ex1, "RecuperarNombreProvDesdeCUIT");
                    throw ex1;
                }

                // The ZIP path is the text path with ".txt" replaced by ".zip".
                string archivo_percepciones = ruta_percepciones.Replace(".txt", ".zip");
                if (File.Exists(ruta_percepciones))
                {
                    try
                    {
                        List<string> f_list = new List<string>();
                        f_list.Add(ruta_percepciones);
                        Utils.ComprimirZIP(f_list, archivo_percepciones);
                    }
                    catch (Exception ex)
                    {
                        Exception ex1 = new Exception("Error al comprimir el archivo de percepciones: " + Environment.NewLine + Environment.NewLine + ex.Message);
                        Utils.EscribeLogException(ex1, "RecuperarNombreProvDesdeCUIT");
                        throw ex1;
                    }
                    finally
                    {
                        // The finally block deletes the text file whether or not compression
                        // succeeded, so only the ZIP is left behind.
                        _ = Utils.BorrarArchivo(ruta_percepciones, false, 1, 0);
                    }
                }
                else
                {
                    Exception ex1 = new Exception("Error al comprimir el archivo de percepciones:" + Environment.NewLine + Environment.NewLine + "El archivo de percepciones no fue creado o no existe");
                    Utils.EscribeLogException(ex1, "RecuperarNombreProvDesdeCUIT");
                    throw ex1;
                }

                if (File.Exists(archivo_percepciones))
                {
                    // The checksum is uppercased and added before the extension; for example,
                    // "lote.zip" with checksum "ab12" becomes "lote_AB12.zip".
                    string checksum = Utils.getFileChecksum(archivo_percepciones).ToUpper();
                    string nombre_con_checksum = archivo_percepciones.Replace(".zip", "");
                    nombre_con_checksum = $"{nombre_con_checksum}_{checksum}.zip";
                    // File.Move throws when the destination already exists, so exporting the same
                    // content to the same path twice fails at this step.
                    File.Move(archivo_percepciones, nombre_con_checksum);
                }
                else
                {
                    Exception ex1 = new Exception("Error al comprimir el archivo de percepciones:" + Environment.NewLine + Environment.NewLine + "El archivo de percepciones no fue creado o no existe");
                    Utils.EscribeLogException(ex1, "RecuperarNombreProvDesdeCUIT");
                    throw ex1;
                }
            }
            else
            {
                Exception ex1 = new Exception("No hay documentos con percepciones para exportar");
                Utils.EscribeLogException(ex1, "RecuperarNombreProvDesdeCUIT");
                throw ex1;
            }
        }

        /// <summary>
        /// Collects payments made with ARBA IIBB retention payment methods between desde and hasta,
        /// writes one line per document imputed in each payment, then zips and renames the file as
        /// for percepciones. Unlike the percepción export, this one does not throw when nothing
        /// matches; it writes and packs a file with no lines.
        /// </summary>
        public static void ExportarRetenciones(DateTime desde, DateTime hasta, Periodo periodo, string ruta_retenciones)
        {
            Provincia provincia_arba = new Provincia("4", false);
            if (provincia_arba.Id < 0)
            {
                Exception ex = new Exception("La provincia de ARBA no fue cargada o está deshabilitada en el Sistema");
                Utils.EscribeLogException(ex, "RecuperarNombreProvDesdeCUIT");
                throw ex;
            }
            List<MedioPago> mediospago = new List<MedioPago>();
            try
            {
                // Payment methods are chosen by type RetencionIIBB and by Id_asociado equal to the
                // province Id. If reading the shared list throws, the export goes on with no
                // methods.
                mediospago = DatosGenerales.mediospago.Where(m => m.Tipo == MedioPago.TipoMedioPago.RetencionIIBB && m.Id_asociado == provincia_arba.Id).ToList();
            }
            catch
            {
                mediospago = new List<MedioPago>();
            }
            List<DocumentoPago> pagos_arba = new List<DocumentoPago>();
            foreach (MedioPago m in mediospago)
            {
                // Payments are gathered per method and appended, so the same payment could appear
                // once for each method that returns it.
                pagos_arba.AddRange(DocumentoNegocio.CargarPagosPorMedioDePago(m.Id, desde, hasta));
            }
            // Document ids are deduplicated across all payments, so each document is loaded once
            // even when several payments are imputed to it.
            List<int> documentos_ids = new List<int>();
            foreach (DocumentoPago p in pagos_arba)
            {
                if (p.Documentos_imputados != null)
                {
                    foreach (int id in p.Documentos_imputados.Keys)
                    {
                        if (!documentos_ids.Contains(id))
                        {
                            documentos_ids.Add(id);
                        }
                    }
                }
            }
            Dictionary<int, Documento> documentos_retencion = new Dictionary<int, Documento>();
            // Dictionary.Add throws ArgumentException if the loader returns the same Id twice, so
            // CargarDocumentosPorIDs must return unique documents.
            List<Documento> documentos = DocumentoNegocio.CargarDocumentosPorIDs(documentos_ids);
            foreach (Documento d in documentos)
            {
                documentos_retencion.Add(d.Id, d);
            }
            List<ARBARetencion> retenciones = new List<ARBARetencion>();
            // The second pass makes one record per payment and imputed document pair, taking the
            // amount imputed to that document in that payment.
            foreach (DocumentoPago p in pagos_arba)
            {
                if (p.Documentos_imputados != null)
                {
                    foreach (int documento_id in p.Documentos_imputados.Keys)
                    {
                        // The indexer below throws KeyNotFoundException if an imputed id was not
                        // among the loaded documents.
                        decimal monto_retencion = p.Documentos_imputados[documento_id];
                        // Only credit notes have their amount negated; every other document type
                        // keeps the imputed amount as it is.
                        if (documentos_retencion[documento_id].Tipo_docum == (short)Documento.TipoDocum.NotaCredito)
                        {
                            monto_retencion = Decimal.Negate(monto_retencion);
                        }
                        string monto_retencion_txt = Utils.NumeroSinSeparador(monto_retencion, null);
                        monto_retencion_txt = monto_retencion_txt.PadLeft(12, '0');
                        // Same sign handling as for percepciones: "-" followed by 11 zero-padded
                        // characters, so the minus comes first.
                        if (monto_retencion < decimal.Zero)
                        {
                            monto_retencion_txt = "-" + Utils.NumeroSinSeparador(monto_retencion, null).Replace("-", "").PadLeft(11, '0');
                        }
                        // The retention date is the payment's issue date, while CUIT, branch and
                        // number come from the imputed document.
                        retenciones.Add(new ARBARetencion
                        {
                            cuit_contribuyente_retenido = Utils.agregarGuionesCUIT(documentos_retencion[documento_id].Entidad_cuit),
                            fecha_retencion = p.Emision.ToString("yyyy-MM-dd"),
                            numero_sucursal = documentos_retencion[documento_id].Punto_venta_numero.ToString().PadLeft(4, '0'),
                            numero_emision = documentos_retencion[documento_id].Impreso.ToString().PadLeft(8, '0'),
                            importe_retencion = monto_retencion_txt,
                            tipo_operacion = "A"
                        });
                    }
                }
            }

            // A line is six fields with no separators: CUIT, date, branch, number, amount and
            // operation type.
            List<string> registros = new List<string>();
            foreach (ARBARetencion r in retenciones)
            {
                registros.Add(string.Concat(new string[]
                              {
                                  r.cuit_contribuyente_retenido,
                                  r.fecha_retencion,
                                  r.numero_sucursal,
                                  r.numero_emision,
                                  r.importe_retencion,
                                  r.tipo_operacion
                              }));
            }
            try
            {
                // The file is written with Encoding.Default, the same as the percepción file, and
                // the write step looks the same in both exports.
                File.WriteAllLines(ruta_retenciones, registros, Encoding.Default);
            }
            catch
            {
                Exception ex = new Exception("Error al crear el archivo de retenciones.");
                Utils.EscribeLogException(ex, "RecuperarNombreProvDesdeCUIT");
                throw ex;
            }

            // As with percepciones, the ZIP path replaces ".txt" with ".zip", and the finally
            // block below removes the text file whatever the outcome.
            string archivo_retenciones = ruta_retenciones.Replace(".txt", ".zip");
            if (File.Exists(ruta_retenciones))
            {
                try
                {
                    List<string> f_list = new List<string>();
                    f_list.Add(ruta_retenciones);
                    Utils.ComprimirZIP(f_list, archivo_retenciones);
                }
                catch (Exception ex)
                {
                    Exception ex1 = new Exception("Error al comprimir el archivo de retenciones: " + Environment.NewLine + Environment.NewLine + ex.Message);
                    Utils.EscribeLogException(ex1, "RecuperarNombreProvDesdeCUIT");
                    throw ex1;
                }
                finally
                {
                    _ = Utils.BorrarArchivo(ruta_retenciones, false, 1, 0);
                }
            }
            else
            {
                Exception ex = new Exception("Error al comprimir el archivo de retenciones:" + Environment.NewLine + Environment.NewLine + "El archivo de retenciones no fue creado o no existe");
                Utils.EscribeLogException(ex, "RecuperarNombreProvDesdeCUIT");
                throw ex;
            }

            if (File.Exists(archivo_retenciones))
            {
                // The checksum is computed on the finished ZIP before the rename, so it describes
                // the packed bytes and not the text file.
                string checksum = Utils.getFileChecksum(archivo_retenciones).ToUpper();
                string nombre_con_checksum = archivo_retenciones.Replace(".zip", "");
                nombre_con_checksum = $"{nombre_con_checksum}_{checksum}.zip";
                File.Move(archivo_retenciones, nombre_con_checksum);
            }
            else
            {
                Exception ex = new Exception("Error al comprimir el archivo de retenciones:" + Environment.NewLine + Environment.NewLine + "El archivo de retenciones no fue creado o no existe");
                Utils.EscribeLogException(ex, "RecuperarNombreProvDesdeCUIT");
                throw ex;
            }
        }
    }
}
