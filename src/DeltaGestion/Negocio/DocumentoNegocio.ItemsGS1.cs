/*
 * Builds and parses a GS1-style text for a document's items, and also supplies several document
 * helpers: the remito letter, tax totals for the 27743 fiscal-transparency regime, and the PDF
 * file name and folder. SerializarItemsGS1 writes, for each item, AI prefixes taken from GS1_AIS
 * followed by the values, and closes variable-length fields with char 29. DeserializarItemsGS1
 * walks such text with comienzaAI, and it starts a new item whenever a field that is already
 * filled appears again. Both directions read the shared static GS1_AIS map and Configuracion.
 * ObtenerNombreArchivoPDF reads the Letra that ObtenerLetraRemito writes, so the name carries
 * whatever letter was set before it runs.
 */
using DeltaGestion.Objetos;
using System;
using System.Collections.Generic;

namespace DeltaGestion.Negocio
{
    sealed partial class DocumentoNegocio
    {
        /// <summary>
        /// Tells the parser whether the application identifier ai begins at position index of data,
        /// so it can choose which field comes next.
        /// </summary>
        private static bool comienzaAI(string data, int index, string ai)
        {
            // The alternative prefix from GS1_AIS is accepted only when the
            // ADICIONAL_GS1_AI_ALTERNATIVO setting is 1; otherwise the bare AI digits are
            // compared. No match is reported when fewer characters remain than the prefix length.
            if (GS1_AIS.ContainsKey(ai) && index + GS1_AIS[ai].Length <= data.Length && data.Substring(index, GS1_AIS[ai].Length) == GS1_AIS[ai]
                && Configuracion.ObtenerConfiguracion(ConfiguracionProgramacionIDs.ADICIONAL_GS1_AI_ALTERNATIVO) == 1)
                return true;
            else
                return index + ai.Length <= data.Length && data.Substring(index, ai.Length) == ai;
        }

        /// <summary>
        /// Returns an empty string for a null document or one with no items. Items are joined with
        /// no delimiter between them, and the parser tells them apart only by repeated fields.
        /// </summary>
        public static string SerializarItemsGS1(Documento documento)
        {
            if (documento == null || documento.Items == null || documento.Items.Count < 1)
                return string.Empty;

            // Char 29 is the ASCII group separator, used as FNC1 in GS1 data strings to end
            // variable-length fields.
            char FNC1 = (char)29;
            string sep = FNC1.ToString();

            string itemGS1 = string.Empty;

            foreach (var item in documento.Items)
            {
                // The text for an item is added to the result only after all of its fields are
                // built. An exception therefore drops only that item's partial text, and the other
                // items still serialize.
                try
                {
                    string gs1 = string.Empty;

                    // The GTIN gets no trailing separator, and the parser reads at most 14
                    // characters for it.
                    if (!string.IsNullOrEmpty(item.GTIN))
                        gs1 += GS1_AIS["01"] + item.GTIN;

                    if (!string.IsNullOrEmpty(item.Codigo))
                        gs1 += GS1_AIS["10"] + item.Codigo + sep;

                    // A zero quantity is omitted, and the parser also treats zero as unset.
                    if (item.Cantidad != 0)
                    {
                        // A whole quantity goes under AI 30 with format "0.###", so 12 is written
                        // as "12".
                        if (Math.Truncate(item.Cantidad) == item.Cantidad)
                        {
                            gs1 += GS1_AIS["30"] + item.Cantidad.ToString("0.###") + sep;
                        }
                        else
                        {
                            //SE ASUME VARIABLE COUNT
                            string cantidadVar = Utils.redondear(item.Cantidad, 1, Configuracion.REDONDEO_CON_CEROS_DECIMALES).ToString();
                            // A fractional quantity goes under AI 37 as the text of
                            // Utils.redondear's result, cut to its first 8 characters.
                            gs1 += GS1_AIS["37"] + cantidadVar.Substring(0, Math.Min(8, cantidadVar.Length)) + sep;
                        }
                    }

                    if (!string.IsNullOrEmpty(item.Lote))
                        gs1 += GS1_AIS["240"] + item.Lote + sep;

                    itemGS1 += gs1;
                }
                catch (Exception exc)
                {
                }
            }

            return itemGS1;
        }

        /// <summary>
        /// Returns an empty list for null or empty data. It also returns an empty list when no
        /// GS1_AIS prefix occurs anywhere in the text.
        /// </summary>
        public static List<DocumentoItem> DeserializarItemsGS1(string data)
        {
            List<DocumentoItem> res = new List<DocumentoItem>();

            if (string.IsNullOrEmpty(data))
                return res;

            bool esGS1 = false;

            // This check looks only for the GS1_AIS prefixes, never for the bare AI digits, and it
            // ignores the ADICIONAL_GS1_AI_ALTERNATIVO setting.
            foreach (var ai in GS1_AIS.Keys)
            {
                if (data.Contains(GS1_AIS[ai]))
                {
                    esGS1 = true;
                    break;
                }
            }

            if (!esGS1)
                return res;

            // An exception stops parsing, but the items already added to res are still returned.
            try
            {
                // current collects fields until one of them repeats. For example,
                // "01A…10X<GS>01B…" gives an item with GTIN A and code X, then starts a second
                // item for GTIN B.
                DocumentoItem current = new DocumentoItem();
                // The index moves forward only inside the branches, since the loop header has no
                // increment.
                for (int i = 0; i < data.Length; )
                {
                    if (comienzaAI(data, i, "01"))
                    {
                        if (current.GTIN != null)
                        {
                            res.Add(current);
                            current = new DocumentoItem();
                        }

                        i += GS1_AIS["01"].Length;
                        string itemGTIN = "";
                        // The GTIN is read up to the next char 29 or end of data, and at most
                        // 14 characters, the fixed GS1 length of AI 01, since no separator
                        // follows it.
                        while (i < data.Length && data[i] != 29 && itemGTIN.Length < 14)
                        {
                            itemGTIN += data[i];
                            i++;
                        }
                        current.GTIN = itemGTIN;
                    }
                    else if (comienzaAI(data, i, "10"))
                    {
                        if (current.Codigo != null)
                        {
                            res.Add(current);
                            current = new DocumentoItem();
                        }

                        i += GS1_AIS["10"].Length;
                        string itemCodigo = "";
                        while (i < data.Length && data[i] != 29)
                        {
                            itemCodigo += data[i];
                            i++;
                        }
                        current.Codigo = itemCodigo;
                    }
                    else if (comienzaAI(data, i, "30"))
                    {
                        // AI 30 and AI 37 share Cantidad, so either one arriving when a quantity
                        // is already set starts a new item.
                        if (current.Cantidad != 0)
                        {
                            res.Add(current);
                            current = new DocumentoItem();
                        }

                        i += GS1_AIS["30"].Length;
                        string itemCantidad = "";
                        // The value ends at the first non-digit, not at char 29. A char 29 left
                        // after the digits is stepped over by the final else branch, unless a
                        // known prefix starts there.
                        while (i < data.Length && char.IsDigit(data[i]))
                        {
                            itemCantidad += data[i];
                            i++;
                        }
                        decimal cantidad;
                        // If no digits parse, Cantidad keeps its previous value.
                        if (decimal.TryParse(itemCantidad, out cantidad))
                            current.Cantidad = cantidad;
                    }
                    else if (comienzaAI(data, i, "37"))
                    {
                        if (current.Cantidad != 0)
                        {
                            res.Add(current);
                            current = new DocumentoItem();
                        }

                        i += GS1_AIS["37"].Length;
                        string itemCantidad = "";
                        while (i < data.Length && char.IsDigit(data[i]))
                        {
                            itemCantidad += data[i];
                            i++;
                        }
                        // Utils.ObtenerDecimalDesdeGS1_AIVarCount converts the digits. A zero
                        // result leaves Cantidad unchanged.
                        decimal cantidad = Utils.ObtenerDecimalDesdeGS1_AIVarCount(itemCantidad);
                        if (cantidad != 0)
                            current.Cantidad = cantidad;
                    }
                    else if (comienzaAI(data, i, "240"))
                    {
                        if (current.Lote != null)
                        {
                            res.Add(current);
                            current = new DocumentoItem();
                        }

                        i += GS1_AIS["240"].Length;
                        string itemLote = "";
                        while (i < data.Length && data[i] != 29)
                        {
                            itemLote += data[i];
                            i++;
                        }
                        current.Lote = itemLote;
                    }
                    else if (comienzaAI(data, i, "92"))
                    {
                        // AI 92 fills Descripcion, which SerializarItemsGS1 never writes, so it
                        // comes only from outside input.
                        if (current.Descripcion != null)
                        {
                            res.Add(current);
                            current = new DocumentoItem();
                        }
                        i += GS1_AIS["92"].Length;
                        string itemDescripcion = "";
                        while (i < data.Length && data[i] != 29)
                        {
                            itemDescripcion += data[i];
                            i++;
                        }

                        current.Descripcion = itemDescripcion;
                    }
                    else
                    {
                        // An unrecognised AI is discarded up to and including the next char 29.
                        // For example, "21ABC<GS>" is skipped whole.
                        while (i < data.Length && data[i] != 29)
                            i++;
                        i++;
                    }

                }

                // The last item is kept only if it has a GTIN, code or description, so a trailing
                // item with only a lot or a quantity is dropped. Items pushed earlier, when a
                // field repeated, are added without this check.
                if (!string.IsNullOrEmpty(current.GTIN) || !string.IsNullOrEmpty(current.Codigo) || !string.IsNullOrEmpty(current.Descripcion))
                {
                    res.Add(current);
                    current = new DocumentoItem();
                }
            }
            catch (Exception exc)
            {
            }

            return res;
        }

        /// <summary>
        /// The letter stays at the default unless the point of sale emits electronically, or emits
        /// with internal barcodes while its fiscal-printer id equals
        /// ID_PUNTO_VENTA_IMPRESORA_FISCAL. A null Punto_venta keeps the default. The letter is
        /// both stored on remito.Letra and returned.
        /// </summary>
        public static string ObtenerLetraRemito(Documento remito)
        {
            string letra = Constantes.DOCU_LETRA_REMITO_DEFAULT;

            if (remito.Punto_venta != null)
            {
                switch (remito.Punto_venta.Tipo_emision)
                {
                    case Constantes.PTOV_TIPO_EMISION_CODIGO_BARRAS_INTERNO:

                        if (remito.Punto_venta.Id_impresora_fiscal == Constantes.ID_PUNTO_VENTA_IMPRESORA_FISCAL)
                            letra = Constantes.DOCU_LETRA_REMITO_ELECTRONICO;
                        break;
                    case Constantes.PTOV_TIPO_EMISION_ELECTRONICO:
                        letra = Constantes.DOCU_LETRA_REMITO_ELECTRONICO;
                        break;
                    default: break;
                }
            }


            remito.Letra = letra;
            return letra;
        }

        /// <summary>
        /// The result always has exactly two entries, IVA then gross income, and either amount may
        /// be zero. Tribute types other than the three listed are ignored.
        /// </summary>
        public static List<TransparenciaFiscal27743> ObtenerImpuestosTransparenciaFiscal27743(Documento documento)
        {
            List<TransparenciaFiscal27743> rta = new List<TransparenciaFiscal27743>();
            decimal iva = 0;
            decimal ingresosBrutos = 0;
            if (documento.Ivas != null && documento.Ivas.Count > Constantes.LISTA_CANTIDAD_VACIA)
                foreach (IVA i in documento.Ivas)
                    iva = Decimal.Add(iva, i.Valor);

            if (documento.Tributos != null && documento.Tributos.Count > Constantes.LISTA_CANTIDAD_VACIA)
                foreach (DocumentoTributo t in documento.Tributos)
                    switch (t.Tipo_tributo)
                    {
                        // City, internal and gross-income tributes are all summed into the single
                        // gross-income total.
                        case ConceptoTributo.CIUDAD_AUTONOMA:
                        case ConceptoTributo.INTERNO:
                        case ConceptoTributo.ING_BRUTOS: ingresosBrutos = Decimal.Add(ingresosBrutos, t.Valor);
                            break;
                    }

            rta.Add(new TransparenciaFiscal27743(Constantes.TRANS_FISCAL_NOMBRE_IMPUESTO_IVA, Constantes.TRANS_FISCAL_COEFICIENTE_IMPUESTO_IVA, iva));
            rta.Add(new TransparenciaFiscal27743(Constantes.TRANS_FISCAL_NOMBRE_IMPUESTO_INGRESOS_BRUTOS, Constantes.TRANS_FISCAL_COEFICIENTE_IMPUESTO_INGRESOS_BRUTOS, ingresosBrutos));

            return rta;
        }

        public static string ObtenerRutaPDF(Documento documento)
        {
            string nombreArchivo = ObtenerNombreArchivoPDF(documento);

            string rta = string.Empty;
            // Both folder levels come from Configuracion.FechaActual, giving
            // CarpetaPDF/yyyy/PDF_CARPETA_BASE plus yyyy-MM-dd.
            string carpeta_anio = Utils.armarRuta(Configuracion.CarpetaPDF, Configuracion.FechaActual.ToString("yyyy"));
            string carpeta_dia = Utils.armarRuta(carpeta_anio, Constantes.PDF_CARPETA_BASE + Configuracion.FechaActual.ToString("yyyy-MM-dd"));

            // Each level has its own try block, and rta ends as the last level whose step did not
            // throw. A failure at the year or day level therefore falls back to an outer folder,
            // and if all three fail only the file name is passed to armarRuta.
            try
            {
                if (!Utils.existeElDirectorio(Configuracion.CarpetaPDF))
                {
                    var dir = Utils.CrearDirectorioSiNoExiste(Configuracion.CarpetaPDF);
                }

                rta = Configuracion.CarpetaPDF;
            }
            catch { }

            try
            {
                if (!Utils.existeElDirectorio(carpeta_anio))
                {
                    var dir = Utils.CrearDirectorioSiNoExiste(carpeta_anio);
                }

                rta = carpeta_anio;
            }
            catch { }

            try
            {
                if (!Utils.existeElDirectorio(carpeta_dia))
                {
                    var dir = Utils.CrearDirectorioSiNoExiste(carpeta_dia);
                }

                rta = carpeta_dia;
            }
            catch { }

            return Utils.armarRuta(rta, nombreArchivo);
        }

        public static string ObtenerNombreArchivoPDF(Documento documento)
        {
            // The name is the document type description, PDF_SEPARADOR, the letter and the
            // formatted printed number. Documents under Regimen.Transparencia_Fiscal27743 get an
            // extra suffix before the PDF extension.
            string rta = documento.Tipo_docum_desc + Constantes.PDF_SEPARADOR + documento.Letra + documento.Impreso_formateado;

            if (documento.Regimen == Regimen.Transparencia_Fiscal27743)
                rta += Constantes.PDF_SEPARADOR_TRANSPARENCIA_FISCAL_27743;

            rta += Constantes.EXTENSION_DOCUMENTO_PDF;

            return rta;
        }
    }
}
