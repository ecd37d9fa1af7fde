/*
 * Builds the VAT (IVA) book report for sales or purchases over a date range and returns its rows
 * together with one block of footer totals. Before loading, it may run a correlativity check that
 * fetches missing electronic documents from AFIP and saves the check date in the parameters; any
 * error in that step is swallowed. The documents are then loaded through DocumentoNegocio, whose
 * progress events are forwarded through EmitirEstado to this class's NuevoEstado subscribers. Each
 * document becomes one row, and a single shared Datos object collects the running totals and the
 * flags for which columns hold data. The loaded Documento objects and their IVA lines are changed
 * in place: they are rounded and, for C vouchers, negated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;

namespace DeltaGestion.Objetos
{
    public partial class Reportes
    {

        #region REPORTES

        #region IVA 2021
        /// <summary>
        /// Letters not found in ReporteLetras_string, and null or empty letters, leave
        /// LetraInvalida, which is passed to the loaders unchanged. The compras flag picks the
        /// purchase book over the sales book and also changes how IVA lines are totalled. The
        /// fecha_corta flag picks the "d" date format over "g".
        /// </summary>
        public static ReporteIVA2021 ReporteIVA2021(DateTime FDesde, DateTime FHasta, string letra = null, short id_punto_venta = 0, bool fecha_corta = true, bool compras = false)
        {
            ReporteIVA2021 resultado = new ReporteIVA2021();
            List<ReporteIVA2021.ReporteIVA2021_Fila> filas = new List<ReporteIVA2021.ReporteIVA2021_Fila>();
            ReporteIVA2021.ReporteIVA2021_Datos datos = new ReporteIVA2021.ReporteIVA2021_Datos();
            ReporteLetra letra_reporte = ReporteLetra.LetraInvalida;

            if (!letra.VacioONulo())
            {
                if (ReporteLetras_string.ContainsKey(letra))
                {
                    letra_reporte = ReporteLetras_string[letra];
                }
            }
            List<Documento> p_datos = new List<Documento>();
            List<DocumentoTributo.TipoTributo> tipos_percepciones = new List<DocumentoTributo.TipoTributo>();

            // MinValue means no check has run yet, so the first check starts from the first day of
            // the previous month.
            if (Configuracion.Parametros.Ultima_fecha_correlatividad == DateTime.MinValue)
            {
                Configuracion.Parametros.Ultima_fecha_correlatividad = Utils.ObtenerPrimerDiaMesAnterior(Configuracion.FechaActual);
            }
            if (Configuracion.Parametros.No_recuperar_documentos_electronicos_faltantes == false)
            {
                // The check runs only when the stored date differs from FechaActual, which keeps
                // repeated calls with the same current date from querying again.
                if (Configuracion.FechaActual != Configuracion.Parametros.Ultima_fecha_correlatividad)
                {
                    try
                    {
                        EmitirEstado("Correlatividad de documentos electrónicos..");
                        // Missing documents are looked for from the last checked date onward, and
                        // the AFIP recovery runs only when some were found.
                        List<Documento> faltantes = DocumentoNegocio.ObtenerDocumentosElectronicosFaltantes(Configuracion.Parametros.Ultima_fecha_correlatividad);
                        if (faltantes.Count > 0)
                        {
                            EmitirEstado("1/3 Recuperando documentos electrónicos...");
                            DocumentoNegocio.ObtenerDocumentosDesdeAFIP(faltantes);
                        }
                        // This line is inside the try, so the date moves forward and is saved only
                        // when the recovery succeeds. After a failure the old date is kept, and
                        // the next call tries again.
                        Configuracion.Parametros.Ultima_fecha_correlatividad = Configuracion.FechaActual;
                        Configuracion.GuardarParametros();
                    }
                    // ignored
                    catch { }
                }
            }

            EmitirEstado("2/3 Cargando documentos");
            // The handler is attached only for the load, so the loader's progress messages reach
            // this class's subscribers while it runs.
            DocumentoNegocio.NuevoEstado += DocumentoNegocio_NuevoEstado_ReporteIVA2021;
            if (compras)
            {
                p_datos = DocumentoNegocio.CargarDocumentosLibroIVA_Compra(FDesde, FHasta, letra_reporte, id_punto_venta);
            }
            else
            {
                p_datos = DocumentoNegocio.CargarDocumentosLibroIVA_Venta(FDesde, FHasta, letra_reporte, id_punto_venta);
            }

            DocumentoNegocio.NuevoEstado -= DocumentoNegocio_NuevoEstado_ReporteIVA2021;
            EmitirEstado("3/3 Generando reporte");

            // The distinct letters of the loaded documents are filled in only when the result does
            // not already carry a list.
            if (resultado.letras_documentos == null)
            {
                resultado.letras_documentos = (from d in p_datos select d.Letra).Distinct().ToList();
            }

            foreach (Documento d in p_datos)
            {
                ReporteIVA2021.ReporteIVA2021_Fila fila = new ReporteIVA2021.ReporteIVA2021_Fila();

                fila.Id = d.Id;
                if (fecha_corta)
                {
                    // "d" is the culture's short date, and "g" adds the short time.
                    fila.Fecha = d.Fecha.ToString("d");
                }
                else
                {
                    fila.Fecha = d.Fecha.ToString("g");
                }
                fila.Tipo_documento = Utils.ObtenerNombreTipoDoc(d.Tipo_docum_desc_corto, d.Letra);
                fila.Letra = d.Letra;
                fila.Impreso = d.Impreso_formateado;
                // The CUIT is padded to 11 digits with Utils.agregarCerosRestantes.
                fila.ClienteCUIT = Utils.agregarCerosRestantes(d.Entidad_cuit.ToString(), 11);
                fila.ClienteRSocial = Utils.FormatearRSocial(d.Entidad_rsocial, 40, false);

                //Calcular campos a partir de los tributos asociados
                DocumentoNegocio.RedondearSubtotalNeto(d);
                if (d.Tributos != null)
                {
                    if (d.Tributos.Count > 0)
                    {
                        foreach (DocumentoTributo t in d.Tributos)
                        {
                            // Every distinct tributo type seen in any document is collected,
                            // including types that are not summed below, and is handed to the
                            // footer at the end.
                            if (!tipos_percepciones.Contains((DocumentoTributo.TipoTributo)t.Tipo_tributo))
                            {
                                tipos_percepciones.Add((DocumentoTributo.TipoTributo)t.Tipo_tributo);
                            }
                            // Only the Ganancias, IIBB and IVA percepciones get their own row
                            // columns. Other tributo types add nothing to the row here.
                            switch (t.Tipo_tributo)
                            {
                                case (short)DocumentoTributo.TipoTributo.PercepcionGanancias:
                                    fila.Total_PercepcionGanancias = (fila.Total_PercepcionGanancias + t.Valor);
                                    break;
                                case (short)DocumentoTributo.TipoTributo.PercepcionIIBB:
                                    fila.Total_PercepcionIIBB = (fila.Total_PercepcionIIBB + t.Valor);
                                    break;
                                case (short)DocumentoTributo.TipoTributo.PercepcionIVA:
                                    fila.Total_PercepcionIVA = (fila.Total_PercepcionIVA + t.Valor);
                                    break;
                                default:
                                    break;
                            }
                        }
                        // For Factura C and Nota de Crédito C the percepción columns are negated.
                        // This happens only when the document has at least one tributo.
                        switch (d.Codigo_Comprobante_AFIP)
                        {
                            case (short)Documento.CodigoAFIP.FacturaC:
                            case (short)Documento.CodigoAFIP.NotaCreditoC:
                                fila.Total_PercepcionGanancias = ((decimal.Zero) - (fila.Total_PercepcionGanancias));
                                fila.Total_PercepcionIIBB = ((decimal.Zero) - (fila.Total_PercepcionIIBB));
                                fila.Total_PercepcionIVA = ((decimal.Zero) - (fila.Total_PercepcionIVA));
                                break;
                            default:
                                break;
                        }
                    }
                }

                //Obtener el total
                decimal subt_n = Utils.redondear(d.Subtotal_neto, Configuracion.CANT_DECIMALES_SUBTOTALES, Configuracion.REDONDEAR_IMPORTES_A_PAR);
                decimal iva = Utils.redondear(d.Iva, Configuracion.CANT_DECIMALES_SUBTOTALES, Configuracion.REDONDEAR_IMPORTES_A_PAR);
                decimal percep = Utils.redondear(d.Percepciones, Configuracion.CANT_DECIMALES_SUBTOTALES, Configuracion.REDONDEAR_IMPORTES_A_PAR);
                decimal im_int = Utils.redondear(d.Impuestos_internos, Configuracion.CANT_DECIMALES_SUBTOTALES, Configuracion.REDONDEAR_IMPORTES_A_PAR);
                // The total is the sum of the four parts after each one is rounded. For example,
                // with two subtotal decimals, 100.00 + 21.00 + 3.00 + 0.00 gives 124.00.
                // RedondearIVA then adjusts the document against this total before any signs are
                // flipped.
                decimal total_ = subt_n + iva + percep + im_int;
                DocumentoNegocio.RedondearIVA(d, total_);

                // The document's own amounts are negated after total_ is computed, so RedondearIVA
                // still sees the original signs. The row fields read from d further down therefore
                // come out negative for these vouchers.
                switch (d.Codigo_Comprobante_AFIP)
                {
                    case (short)Documento.CodigoAFIP.FacturaC:
                    case (short)Documento.CodigoAFIP.NotaCreditoC:
                        d.No_gravado = (decimal.Zero) - (d.No_gravado);
                        d.Exento = (decimal.Zero) - (d.Exento);
                        d.Subtotal = (decimal.Zero) - (d.Subtotal);
                        d.Subtotal_neto = (decimal.Zero) - (d.Subtotal_neto);
                        d.Percepciones = (decimal.Zero) - (d.Percepciones);
                        d.Impuestos_internos = (decimal.Zero) - (d.Impuestos_internos);
                        d.Iva = (decimal.Zero) - (d.Iva);
                        d.Total = (decimal.Zero) - (d.Total);
                        break;
                    default:
                        break;
                }

                //Totalizar las Ivas
                foreach (IVA iva_ in d.Ivas)
                {
                    // IVA lines at 0% are skipped completely, so they touch neither Gravado nor
                    // any flag.
                    if (iva_.Porcentaje != decimal.Zero)
                    {

                        decimal porc = iva_.Porcentaje;

                        // Sales always take this branch, and purchases take it only when the IVA
                        // is itemised. Here the base goes to Gravado and the IVA amount goes to
                        // its rate column.
                        if (d.Iva_discriminado == true || (compras == false))
                        {
                            switch (d.Codigo_Comprobante_AFIP)
                            {
                                case (short)Documento.CodigoAFIP.FacturaC:
                                case (short)Documento.CodigoAFIP.NotaCreditoC:
                                    // The IVA lines of C vouchers are negated separately from the
                                    // document amounts, and then rounded like them.
                                    iva_.Base = (decimal.Zero) - (iva_.Base);
                                    iva_.Valor = (decimal.Zero) - (iva_.Valor);
                                    break;
                                default:
                                    break;
                            }
                            iva_.Base = Utils.redondear(iva_.Base, Configuracion.CANT_DECIMALES_SUBTOTALES, Configuracion.REDONDEAR_IMPORTES_A_PAR);
                            iva_.Valor = Utils.redondear(iva_.Valor, Configuracion.CANT_DECIMALES_SUBTOTALES, Configuracion.REDONDEAR_IMPORTES_A_PAR);
                            fila.Gravado = (fila.Gravado + iva_.Base);
                            datos.total_gravado = (datos.total_gravado + iva_.Base);
                            datos.total_iva_todos = (datos.total_iva_todos + iva_.Valor);
                            porc = iva_.Porcentaje;
                            // The row column takes the value of this line, while the footer adds
                            // it to its running sum. If a document has two lines at the same rate,
                            // the row shows the last one and the footer shows both. Rates other
                            // than 21, 10.5, 27 and 5 still count in Gravado and total_iva_todos
                            // but have no column of their own.
                            if (porc == 21m)
                            {
                                fila.Total_IVA_21 = iva_.Valor;
                                datos.total_iva_21 = (datos.total_iva_21 + iva_.Valor);
                                datos.existen_movimientos_con_iva_21 = true;
                            }
                            else
                            {
                                if (porc == 10.5m)
                                {
                                    fila.Total_IVA_10_5 = iva_.Valor;
                                    datos.total_iva_10_5 = (datos.total_iva_10_5 + iva_.Valor);
                                    datos.existen_movimientos_con_iva_10_5 = true;
                                }
                                else
                                {
                                    if (porc == 27m)
                                    {
                                        fila.Total_IVA_27 = iva_.Valor;
                                        datos.total_iva_27 = (datos.total_iva_27 + iva_.Valor);
                                        datos.existen_movimientos_con_iva_27 = true;
                                    }
                                    else
                                    {
                                        if (porc == 5m)
                                        {
                                            fila.Total_IVA_5 = iva_.Valor;
                                            datos.total_iva_5 = (datos.total_iva_5 + iva_.Valor);
                                            datos.existen_movimientos_con_iva_5 = true;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // For a purchase without itemised IVA, base and tax together are
                            // counted as gravado. For example, base 100 at 21% adds 121 and fills
                            // no IVA column, so only the rate flag records that the rate appeared.
                            fila.Gravado = (fila.Gravado + (iva_.Base + iva_.Valor));
                            datos.total_gravado = (datos.total_gravado + (iva_.Base + iva_.Valor));
                            porc = iva_.Porcentaje;
                            if (porc == 21m)
                            {
                                datos.existen_movimientos_con_iva_21 = true;
                            }
                            else
                            {
                                if (porc == 10.5m)
                                {
                                    datos.existen_movimientos_con_iva_10_5 = true;
                                }
                                else
                                {
                                    if (porc == 27m)
                                    {
                                        datos.existen_movimientos_con_iva_27 = true;
                                    }
                                    else
                                    {
                                        if (porc == 5m)
                                        {
                                            datos.existen_movimientos_con_iva_5 = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // These values come from d after any negation above. No_gravado is computed by
                // CalcularNoGravadoNeto and is not copied directly.
                fila.Total = d.Total;
                fila.No_gravado = DocumentoNegocio.CalcularNoGravadoNeto(d);
                fila.Exento = d.Exento;
                fila.Impuestos_internos = d.Impuestos_internos;

                fila.Total_Percepciones = d.Percepciones;

                // Each flag becomes true once any row has a non-zero value in that column, as
                // judged by Utils.DecimalDistintos. Flags are never reset to false inside the
                // loop.
                if (Utils.DecimalDistintos(fila.Exento, decimal.Zero) == true)
                {
                    datos.existen_movimientos_con_exento = true;
                }
                if (Utils.DecimalDistintos(fila.Gravado, decimal.Zero) == true)
                {
                    datos.existen_movimientos_con_gravado = true;
                }
                if (Utils.DecimalDistintos(fila.Impuestos_internos, decimal.Zero) == true)
                {
                    datos.existen_movimientos_con_imp_internos = true;
                }

                if (Utils.DecimalDistintos(fila.No_gravado, decimal.Zero) == true)
                {
                    datos.existen_movimientos_con_no_gravado = true;
                }
                if (Utils.DecimalDistintos(fila.Total_Percepciones, decimal.Zero) == true)
                {
                    datos.existen_movimientos_con_percepciones = true;
                }

                filas.Add(fila);

                //asignar al las totalizaciones del pie
                datos.total_documentos = (datos.total_documentos + fila.Total);
                // The footer sums use the finished row values, so C vouchers lower the totals. The
                // percepción subtotals use the row columns, which are negated only for C vouchers
                // that have tributos.
                datos.total_no_gravado = (datos.total_no_gravado + fila.No_gravado);
                datos.total_exento = (datos.total_exento + fila.Exento);
                datos.total_percepciones = (datos.total_percepciones + fila.Total_Percepciones);
                datos.total_percepciones_ganancias = (datos.total_percepciones_ganancias + fila.Total_PercepcionGanancias);
                datos.total_percepciones_iibb = (datos.total_percepciones_iibb + fila.Total_PercepcionIIBB);
                datos.total_percepciones_iva = (datos.total_percepciones_iva + fila.Total_PercepcionIVA);
                datos.total_imp_internos = (datos.total_imp_internos + fila.Impuestos_internos);
            }
            // The footer gets the set of tributo types seen across all documents.
            datos.tipos_percepciones = tipos_percepciones;
            resultado.FilasReporte = filas;
            // DatosReporte always holds exactly one element, the Datos object built in the loop.
            List<ReporteIVA2021.ReporteIVA2021_Datos> lista_datos = new List<ReporteIVA2021.ReporteIVA2021_Datos>();
            lista_datos.Add(datos);
            resultado.DatosReporte = lista_datos;
            return resultado;

        }

        /// <summary>
        /// Forwards progress text from DocumentoNegocio to this class's own event. It is attached
        /// and detached around the load.
        /// </summary>
        private static void DocumentoNegocio_NuevoEstado_ReporteIVA2021(string estado)
        {
            EmitirEstado(estado);
        }
        #endregion

        #endregion

        #region OTRAS FUNCIONES

        /// <summary>
        /// With no subscribers, the message is dropped.
        /// </summary>
        private static void EmitirEstado(string estado)
        {
            if (NuevoEstado != null)
            {
                NuevoEstado(estado);
            }
        }

        #endregion
    }
}
