/*
 * Builds the tab-separated text file that AFIP's Mis Comprobantes import takes, once for issued
 * and once for received documents, and packs it into a zip. Each export turns a list of accepted
 * document types into the list of types to leave out, loads the documents in the date range, wraps
 * each one in MiComprobanteEmitido or MiComprobanteRecibido to get its field values, and joins
 * them into one line per document. The text is written as ISO-8859-1, stamped with the range,
 * zipped, and removed once the zip exists. An empty load and any failure while writing files are
 * both logged as warnings and thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;

using DeltaGestion.Negocio;


namespace DeltaGestion.Objetos.AFIP
{
    /// <summary>
    /// Interfaz presentada por AFIP para importar comprobantes a Mis Comprobantes. Antes tenian "Mis Comprobantes Emitidos y Recibidos - Mis Facturas de Compra y Mis Comprobantes (4.0)".
    /// </summary>
    internal sealed class AFIPMisComprobantes
    {
        /// <summary>
        /// Gracias a que la interfaz de Mis Comprobantes (AFIP) solo admite comprobantes emitidos y recibidos en moneda extranjera con el tipo de cambio
        /// de cancelacion del respectivo pago, en caso de haberlo, no deben informarse en la misma oportunidad los comprobantes emitidos y recibidos en moneda extranjera. 
        /// Estos deben informarse una vez realizado el pago respectivo y por cada pago. (Oficializado por mail de Mis Comprobantes: consultas@afip.gob.ar - 10/09/15).
        /// Tambien: El tipo de cambio no se puede ir modificando.
        /// </summary>
        public static void ExportarEmitidos(DateTime desde, DateTime hasta, string ruta_exportacion)
        {
            #region Documentos

            // The B invoice, credit note and debit note are the Factura, NotaCredito and
            // NotaDebito types the business layer's list already holds.
            List<Documento.TipoDocum> tipo_docums_aceptados = DocumentoNegocio.ObtenerTipoDocumsAceptadosParaAFIPMisCbtes();

            // The loader takes the types to exclude, not the types to include, so the accepted
            // list is turned into its omitted counterpart first; ExportarRecibidos widens the
            // accepted list before this same step.
            List<Documento.TipoDocum> tipo_docums_omitidos = DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(tipo_docums_aceptados);
            List<Documento> documentos = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.SoloUsuario, Configuracion.UsuarioActivo.Id, desde, hasta, tipo_docums_omitidos);

            // Null and an empty list are handled alike: the warning is logged and the same
            // exception reaches the caller, so no text or zip file is written for an empty range.
            if (documentos == null || documentos.Count < 1)
            {
                Exception ex = new Exception("No se encontraron comprobantes para exportar a Mis Comprobantes en la fecha consultada.");
                Logs.Log.AgregarWarning(ex.Message, ex);
                throw ex;
            }

            #endregion

            // Each record is prefixed with a newline rather than followed by one, so the text ends
            // without a trailing line break and starts with one that the write step trims.
            string datos = "";

            foreach (Documento documento in documentos)
            {
                // The wrapper supplies every field as the value to print, so here they are only
                // joined: 28 per line with a tab between each pair, in the order the numbered Dato
                // comments follow.
                MiComprobanteEmitido linea_mis_comprobantes = new MiComprobanteEmitido(documento);
                
                #region Generar Linea de Datos de Documento

                datos = datos + Environment.NewLine;

                datos = datos + linea_mis_comprobantes.Fecha + "\t"; //Dato 1
                datos = datos + linea_mis_comprobantes.Tipo + "\t"; //Dato 2
                datos = datos + linea_mis_comprobantes.Punto_de_Venta + "\t"; //Dato 3
                datos = datos + linea_mis_comprobantes.Numero_Desde + "\t"; //Dato 4
                datos = datos + linea_mis_comprobantes.Numero_Hasta + "\t"; //Dato 5
                datos = datos + linea_mis_comprobantes.Cod_Autorizacion + "\t"; //Dato 6
                datos = datos + linea_mis_comprobantes.Tipo_Doc_Receptor + "\t"; //Dato 7
                datos = datos + linea_mis_comprobantes.Nro_Doc_Receptor + "\t"; //Dato 8
                datos = datos + linea_mis_comprobantes.Denominacion_Receptor + "\t"; //Dato 9
                datos = datos + linea_mis_comprobantes.Tipo_Cambio + "\t"; //Dato 10
                datos = datos + linea_mis_comprobantes.Moneda + "\t"; //Dato 11
                datos = datos + linea_mis_comprobantes.Imp_Neto_Gravado_IVA_0 + "\t"; //Dato 12
                datos = datos + linea_mis_comprobantes.IVA_2_5 + "\t"; //Dato 13
                datos = datos + linea_mis_comprobantes.Imp_Neto_Gravado_IVA_2_5 + "\t"; //Dato 14
                datos = datos + linea_mis_comprobantes.IVA_5 + "\t"; //Dato 15
                datos = datos + linea_mis_comprobantes.Imp_Neto_Gravado_IVA_5 + "\t"; //Dato 16
                datos = datos + linea_mis_comprobantes.IVA_10_5 + "\t"; //Dato 17
                datos = datos + linea_mis_comprobantes.Imp_Neto_Gravado_IVA_10_5 + "\t"; //Dato 18
                datos = datos + linea_mis_comprobantes.IVA_21 + "\t"; //Dato 19
                datos = datos + linea_mis_comprobantes.Imp_Neto_Gravado_IVA_21 + "\t"; //Dato 20
                datos = datos + linea_mis_comprobantes.IVA_27 + "\t"; //Dato 21
                datos = datos + linea_mis_comprobantes.Imp_Neto_Gravado_IVA_27 + "\t"; //Dato 22
                datos = datos + linea_mis_comprobantes.Imp_Neto_Gravado + "\t"; //Dato 23
                datos = datos + linea_mis_comprobantes.Imp_Neto_No_Gravado + "\t"; //Dato 24
                datos = datos + linea_mis_comprobantes.Imp_Op_Exentas + "\t"; //Dato 25
                datos = datos + linea_mis_comprobantes.Otros_Tributos + "\t"; //Dato 26
                datos = datos + linea_mis_comprobantes.IVA + "\t"; //Dato 27
                // Imp_Total closes the record, so it gets no tab after it; adding one would create
                // an empty 29th column.
                datos = datos + linea_mis_comprobantes.Imp_Total;
                #endregion
            }

            #region Generar archivo txt y comprimir

            // Every step from creating the folder to deleting the text file shares one handler, so
            // the caller sees any failure among them only as the generic message below.
            try
            {
                // ruta_exportacion is the export's own folder (the form names one per run).
                Directory.CreateDirectory(ruta_exportacion);
                string txt_path = Path.Combine(ruta_exportacion, DocumentoNegocio.ExportacionMisComprobantesNombreArchivoTXT);
                // TrimStart removes any leading run of carriage return and line feed characters,
                // so text such as CR LF A CR LF B is written as A CR LF B, and the separators
                // between records stay. ISO-8859-1 stores accented letters such as ñ in one byte
                // each, and characters outside it become question marks.
                File.WriteAllText(txt_path, datos.TrimStart(Environment.NewLine.ToCharArray()), System.Text.Encoding.GetEncoding("iso-8859-1"));

                // The range is passed as text in the form day/month/year hasta day/month/year,
                // after the file is written and before it is zipped.
                Utils.SetCurrentFileDate(txt_path, string.Concat(desde.ToString("dd/MM/yyyy"), " hasta ", hasta.ToString("dd/MM/yyyy")), true);

                if (File.Exists(txt_path))
                {
                    // The zip and text file names come from DocumentoNegocio and are the same for
                    // both exports, so each run needs its own folder to keep earlier files.
                    string zip_path = Path.Combine(ruta_exportacion, DocumentoNegocio.ExportacionMisComprobantesNombreArchivoZIP);
                    List<string> archivos = new List<string>();
                    archivos.Add(txt_path);

                    // The single text file is the only entry passed; the name argument is the one
                    // value that differs from the received export's call.
                    Utils.ComprimirZIP(archivos, zip_path, "MisComprobantesEmitidos", true);

                    // The text file is removed only after the zip is found on disk, so if
                    // compression produced no zip, the text file stays in the folder.
                    if (File.Exists(zip_path))
                    {
                        bool borrado = Utils.BorrarArchivo(txt_path, false, false, false);
                    }
                }
            }
            catch
            {
                Exception ex = new Exception("No se pudo generar el archivo txt/zip correspondiente a la exportacion a Mis Comprobantes.");
                Logs.Log.AgregarWarning(ex.Message, ex);
                throw ex;
            }
            #endregion
        }

        public static void ExportarRecibidos(DateTime desde, DateTime hasta, string ruta_exportacion)
        {
            #region Documentos

            List<Documento.TipoDocum> tipo_docums_aceptados = DocumentoNegocio.ObtenerTipoDocumsAceptadosParaAFIPMisCbtes();
            // The extra types are added before the omitted list is computed, so documents of these
            // types are loaded here but not in the issued export.
            tipo_docums_aceptados.Add(Documento.TipoDocum.D065_Cuenta);
            tipo_docums_aceptados.Add(Documento.TipoDocum.D067_Comprobante_a_Proveedor);
            tipo_docums_aceptados.Add(Documento.TipoDocum.D168_Comprobante_de_Caja_Recibido);

            List<Documento.TipoDocum> tipo_docums_omitidos = DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(tipo_docums_aceptados);
            List<Documento> documentos = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.TodosConPermisos, Configuracion.UsuarioActivo.Id, desde, hasta, tipo_docums_omitidos);

            if (documentos == null || documentos.Count < 1)
            {
                Exception ex = new Exception("No se encontraron comprobantes para exportar a Mis Comprobantes en la fecha consultada.");
                Logs.Log.AgregarWarning(ex.Message, ex);
                throw ex;
            }

            #endregion

            string datos = "";

            foreach (Documento documento in documentos)
            {
                // Fields 7 to 11 hold the issuer's document type, number and name, then the
                // receiver's document type and number, with no receiver name; from Tipo_Cambio on,
                // each amount sits two positions later than in the issued layout.
                MiComprobanteRecibido linea_mis_comprobantes = new MiComprobanteRecibido(documento);

                #region Generar Linea de Datos de Documento

                datos = datos + Environment.NewLine;

                datos = datos + linea_mis_comprobantes.Fecha + "\t"; //Dato 1
                datos = datos + linea_mis_comprobantes.Tipo + "\t"; //Dato 2
                datos = datos + linea_mis_comprobantes.Punto_de_Venta + "\t"; //Dato 3
                datos = datos + linea_mis_comprobantes.Numero_Desde + "\t"; //Dato 4
                datos = datos + linea_mis_comprobantes.Numero_Hasta + "\t"; //Dato 5
                datos = datos + linea_mis_comprobantes.Cod_Autorizacion + "\t"; //Dato 6
                datos = datos + linea_mis_comprobantes.Tipo_Doc_Emisor + "\t"; //Dato 7
                datos = datos + linea_mis_comprobantes.Nro_Doc_Emisor + "\t"; //Dato 8
                datos = datos + linea_mis_comprobantes.Denominacion_Emisor + "\t"; //Dato 9
                datos = datos + linea_mis_comprobantes.Tipo_Doc_Receptor + "\t"; //Dato 10
                datos = datos + linea_mis_comprobantes.Nro_Doc_Receptor + "\t"; //Dato 11
                datos = datos + linea_mis_comprobantes.Tipo_Cambio + "\t"; //Dato 12
                datos = datos + linea_mis_comprobantes.Moneda + "\t"; //Dato 13
                datos = datos + linea_mis_comprobantes.Imp_Neto_Gravado_IVA_0 + "\t"; //Dato 14
                datos = datos + linea_mis_comprobantes.IVA_2_5 + "\t"; //Dato 15
                datos = datos + linea_mis_comprobantes.Imp_Neto_Gravado_IVA_2_5 + "\t"; //Dato 16
                datos = datos + linea_mis_comprobantes.IVA_5 + "\t"; //Dato 17
                datos = datos + linea_mis_comprobantes.Imp_Neto_Gravado_IVA_5 + "\t"; //Dato 18
                datos = datos + linea_mis_comprobantes.IVA_10_5 + "\t"; //Dato 19
                datos = datos + linea_mis_comprobantes.Imp_Neto_Gravado_IVA_10_5 + "\t"; //Dato 20
                datos = datos + linea_mis_comprobantes.IVA_21 + "\t"; //Dato 21
                datos = datos + linea_mis_comprobantes.Imp_Neto_Gravado_IVA_21 + "\t"; //Dato 22
                datos = datos + linea_mis_comprobantes.IVA_27 + "\t"; //Dato 23
                datos = datos + linea_mis_comprobantes.Imp_Neto_Gravado_IVA_27 + "\t"; //Dato 24
                datos = datos + linea_mis_comprobantes.Imp_Neto_Gravado + "\t"; //Dato 25
                datos = datos + linea_mis_comprobantes.Imp_Neto_No_Gravado + "\t"; //Dato 26
                datos = datos + linea_mis_comprobantes.Imp_Op_Exentas + "\t"; //Dato 27
                datos = datos + linea_mis_comprobantes.Otros_Tributos + "\t"; //Dato 28
                datos = datos + linea_mis_comprobantes.IVA + "\t"; //Dato 29
                // Imp_Total is the 30th field and ends the record without a tab.
                datos = datos + linea_mis_comprobantes.Imp_Total;
                #endregion
            }

            #region Generar archivo txt y comprimir

            // As in the issued export, any failure while writing, stamping, zipping or deleting is
            // logged and rethrown with one generic message.
            try
            {
                Directory.CreateDirectory(ruta_exportacion);
                string txt_path = Path.Combine(ruta_exportacion, DocumentoNegocio.ExportacionMisComprobantesNombreArchivoTXT);
                // The leading line break is trimmed and the text is written as ISO-8859-1, the
                // same as in the issued export, under the same file name.
                File.WriteAllText(txt_path, datos.TrimStart(Environment.NewLine.ToCharArray()), System.Text.Encoding.GetEncoding("iso-8859-1"));

                Utils.SetCurrentFileDate(txt_path, string.Concat(desde.ToString("dd/MM/yyyy"), " hasta ", hasta.ToString("dd/MM/yyyy")), true);

                if (File.Exists(txt_path))
                {
                    string zip_path = Path.Combine(ruta_exportacion, DocumentoNegocio.ExportacionMisComprobantesNombreArchivoZIP);
                    List<string> archivos = new List<string>();
                    archivos.Add(txt_path);

                    // MisComprobantesRecibidos is the only argument that differs from the issued
                    // export's call.
                    Utils.ComprimirZIP(archivos, zip_path, "MisComprobantesRecibidos", true);

                    // The text file is deleted only once the zip exists, so a failed compression
                    // leaves it in place.
                    if (File.Exists(zip_path))
                    {
                        bool borrado = Utils.BorrarArchivo(txt_path, false, false, false);
                    }
                }
            }
            catch
            {
                Exception ex = new Exception("No se pudo generar el archivo txt/zip correspondiente a la exportacion a Mis Comprobantes.");
                Logs.Log.AgregarWarning(ex.Message, ex);
                throw ex;
            }
            #endregion
        }
    }
}
