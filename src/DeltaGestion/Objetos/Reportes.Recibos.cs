/*
 * Builds three reports from data loaded through the business layer: a sales report that splits
 * totals into net sale and internal taxes, a receipts report with totals per payment method, and a
 * stock movement history with a running balance for one article. Each method fills a list of row
 * objects and a single summary object, assigns them to FilasReporte and DatosReporte, and returns
 * the report. The receipts report makes further business-layer calls for each receipt to load its
 * payments, and one call per new point-of-sale number, so its cost grows with the number of
 * receipts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DeltaGestion.Negocio;

namespace DeltaGestion.Objetos
{
    /// <summary>
    /// Clase contenedora de los reportes del sistema
    /// </summary>
    public partial class Reportes
    {
        /// <summary>
        /// Loads the sales VAT-book documents for the date range, letter and point of sale, and
        /// turns each into a row where Venta is the document total minus its internal taxes; the
        /// same sums are accumulated both in the single summary row and directly on the report
        /// object.
        /// </summary>
        public static ReporteImpuestosInternos ReporteImpuestosInternos(DateTime FDesde, DateTime FHasta, string letra = null, short id_punto_venta = 0, bool fecha_corta = true)
        {
            ReporteImpuestosInternos repoRet = new ReporteImpuestosInternos();
            List<ReporteImpuestosInternos.ReporteImpuestosInternos_Fila> ret_filas = new List<ReporteImpuestosInternos.ReporteImpuestosInternos_Fila>();
            ReporteImpuestosInternos.ReporteImpuestosInternos_Datos tdata = new ReporteImpuestosInternos.ReporteImpuestosInternos_Datos();

            // A letter not found in ReporteLetras_string leaves the filter at Todas, as a null or
            // empty letter does, so an unknown letter reports every letter.
            ReporteLetra reportLetra = ReporteLetra.Todas;
            if (!letra.EsVacio())
            {
                if (Reportes.ReporteLetras_string.ContainsKey(letra))
                {
                    reportLetra = Reportes.ReporteLetras_string[letra];
                }
            }

            List<Documento> docs = DocumentoNegocio.CargarDocumentosLibroIVA_Venta(FDesde, FHasta, reportLetra, id_punto_venta);
            Dictionary<decimal, short> subtotales = new Dictionary<decimal, short>();
            var adicionalCols_debe = (docs.SelectMany(d => d.Ivas).ToList().Select(i => i.Porcentaje)).Distinct().OrderBy(x => x).Select(x => x).ToList<decimal>();
            repoRet.total_columnas_sin_total = 4 + 3;
            // Fills the distinct document letters, in the order the documents were returned, only
            // when the newly created report left the list null.
            if (repoRet.letras_documentos == null)
            {
                repoRet.letras_documentos = docs.Select(d => d.Letra).Distinct().ToList();
            }

            foreach (Documento docu in docs)
            {
                // Documents whose type code is 3 get every amount sign-flipped before their row is
                // built, so they subtract from all totals; this changes the loaded Documento
                // objects themselves.
                if (docu.Tipo_docum == 3)
                {
                    docu.No_gravado = 0 - docu.No_gravado;
                    docu.Subtotal = 0 - docu.Subtotal;
                    docu.Subtotal_neto = 0 - docu.Subtotal_neto;
                    docu.Percepciones = 0 - docu.Percepciones;
                    docu.Impuestos_internos = 0 - docu.Impuestos_internos;
                    docu.Iva = 0 - docu.Iva;
                    docu.Total = 0 - docu.Total;
                }
                //
                ReporteImpuestosInternos.ReporteImpuestosInternos_Fila rif = new ReporteImpuestosInternos.ReporteImpuestosInternos_Fila();
                rif.Id = docu.Id;
                // fecha_corta shows the date only; false adds hours, minutes and seconds.
                if (fecha_corta)
                {
                    rif.Fecha = docu.Fecha.ToString("dd/MM/yyyy");
                } else
                {
                    rif.Fecha = docu.Fecha.ToString("dd/MM/yyyy HH:mm:ss");
                }
                rif.Documento = docu.Tipo_docum_desc;
                rif.Letra = docu.Letra;
                rif.Impreso = docu.Impreso_formateado;
                // The CUIT goes through agregarCerosRestantes with length 11, and the business
                // name is formatted to 50 characters.
                rif.ClienteCUIT = Utils.agregarCerosRestantes(docu.Entidad_cuit.ToString(), 11);
                rif.ClienteRSocial = Utils.FormatearRSocial(docu.Entidad_rsocial, " ", 50);
                // For example, a total of 1210 with 110 of internal taxes gives a Venta of 1100;
                // for a sign-flipped document the same figures come out as -1210, -110 and -1100.
                rif.Venta = docu.Total - docu.Impuestos_internos;
                rif.ImpInternos = docu.Impuestos_internos;
                rif.Total = docu.Total;
                //
                ret_filas.Add(rif);
                //
                tdata.total_venta += rif.Venta;
                tdata.total_imp_internos += rif.ImpInternos;
                tdata.total_documento += rif.Total;
                //
                repoRet.total_venta += rif.Venta;
                repoRet.total_imp_internos += rif.ImpInternos;
                repoRet.total_documento += rif.Total;
            }

            //
            repoRet.FilasReporte = ret_filas;

            //
            repoRet.DatosReporte = (new List<ReporteImpuestosInternos.ReporteImpuestosInternos_Datos>() { tdata });

            //
            return repoRet;
        }

        /// <summary>
        /// Loads receipt documents for the date range, optionally for one system user, and builds
        /// one row per receipt, a list of totals per payment method sorted by name, and a summary
        /// with receipt totals, payment totals and the points of sale that appear.
        /// </summary>
        public static ReporteRecibos ReporteRecibos(DateTime FDesde, DateTime FHasta, short id_usuario_sistema = 0)
        {
            ReporteRecibos repoRet = new ReporteRecibos();
            List<ReporteRecibos.ReporteRecibos_Fila> ret_filas = new List<ReporteRecibos.ReporteRecibos_Fila>();
            List<ReporteRecibos.ReporteRecibos_MediosPago_Fila> ret_filasMP = new List<ReporteRecibos.ReporteRecibos_MediosPago_Fila>();
            ReporteRecibos.ReporteRecibos_Datos tdata = new ReporteRecibos.ReporteRecibos_Datos();
            //
            Int32 PagingPage = (int)DocumentoNegocio.Cargar.Recibos;
            Int32 PagingSize = (int)DocumentoNegocio.Cargar.Recibos_Tipo_Comprobante;
            DateTime? ar_fdesde = FDesde;
            DateTime? ar_fhasta = FHasta;
            var tipoDocums = new List<Documento.TipoDocum>();
            tipoDocums.Add(Documento.TipoDocum.Recibo);
            List<Documento> docus = DocumentoNegocio.CargarDocumentos((DocumentoNegocio.Cargar)PagingPage, PagingSize, ar_fdesde, ar_fhasta, DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(tipoDocums), 0m,
                id_punto_venta: 0, tipo_emision: PuntoVenta.TipoEmision.Todos,
                regimen: Documento.RegimenDocumento.Todos, id_usuario_sistema: id_usuario_sistema);
            //
            List<PuntoVenta> puntosDeVentas_involucrados = new List<PuntoVenta>();
            //
            Dictionary<string, decimal> MediosPagoTotales = new Dictionary<string, decimal>();
            foreach (Documento docu in docus)
            {
                ReporteRecibos.ReporteRecibos_Fila rrf = new ReporteRecibos.ReporteRecibos_Fila();
                rrf.Id = docu.Id;
                rrf.Fecha = docu.Fecha.ToString("dd/MM/yyyy");
                rrf.Usuario_nombre = docu.Usuario_nombre;
                rrf.Impreso = docu.Impreso_formateado;
                rrf.MediosPago = string.Empty;
                // A receipt with no user name is shown under the name of the No_registrado member;
                // the name is lowercased before Utils.primerasMayus formats it.
                if (rrf.Usuario_nombre.EsVacio())
                {
                    rrf.Usuario_nombre = UsuarioSistema.No_registrado.ToString();
                }
                rrf.Usuario_nombre = Utils.primerasMayus(rrf.Usuario_nombre.ToLower());
                //
                string patron = string.Concat((docu.Punto_venta_numero.ToString().PadLeft(Delta.Configuracion.punto_venta_cant_digitos_numero, '0')), '-');
                // Strips the point-of-sale prefix from the printed number when it is present. For
                // example, with point of sale 3 and four configured digits the pattern is "0003-",
                // so "0003-00001234" becomes "00001234", and any remaining dashes are removed as
                // well. Without the prefix the number is kept as it is.
                if (rrf.Impreso.IndexOf(patron) > -1)
                {
                    rrf.Impreso = rrf.Impreso.Replace(patron, "");
                    rrf.Impreso = rrf.Impreso.Replace("-", "");
                }
                // The business name stored on the document takes priority over the name of the
                // linked entity.
                string rsocial_nombre = docu.Entidad.Rsocial;
                if (!docu.Entidad_rsocial.EsVacio())
                {
                    rsocial_nombre = docu.Entidad_rsocial;
                }
                rrf.Cliente = Utils.FormatearRSocial(rsocial_nombre, " ", 25);
                rrf.Total = docu.Total;
                //
                tdata.total_recibido += docu.Total;
                // total_recibido sums receipt totals while total_pagos sums the loaded payment
                // amounts, so the two can differ when a receipt's payments do not add up to its
                // total.
                List<DocumentoPago> pagos_asociados = DocumentoNegocio.CargarPagosAsociados(docu);
                if (pagos_asociados != null)
                {
                    if (pagos_asociados.Count > 0)
                    {
                        foreach (DocumentoPago dp in pagos_asociados)
                        {
                            // Payments without a payment method get a new MedioPago named after
                            // Saldo_a_favor, which groups them in the totals under that name.
                            if (dp.Mediopago == null)
                            {
                                dp.Mediopago = new MedioPago(MedioPago.Cobranza.Saldo_a_favor.ToString());
                            }
                            // Totals are keyed by method name, so two methods that share a name
                            // are merged into one line.
                            if (!MediosPagoTotales.ContainsKey(dp.Mediopago.Nombre))
                            {
                                MediosPagoTotales.Add(dp.Mediopago.Nombre, 0m);
                            }
                            MediosPagoTotales[dp.Mediopago.Nombre] += dp.Monto;
                            tdata.total_pagos += dp.Monto;
                            //
                            if (!rrf.MediosPago.Contains(dp.Mediopago.Nombre))
                            {
                                // The row lists each method name once, separated by newlines, and
                                // the check is a substring test against the text built so far;
                                // Detalles is appended only when a name is added, so details from
                                // later payments with the same method are not shown.
                                if (!rrf.MediosPago.EsVacio())
                                {
                                    rrf.MediosPago += "\n";
                                }
                                rrf.MediosPago += dp.Mediopago.Nombre;
                                //
                                if (!rrf.Detalles.EsVacio())
                                {
                                    rrf.Detalles += "\n";
                                }
                                rrf.Detalles += dp.Detalles;
                            }
                        }
                    }
                }
                //
                if (puntosDeVentas_involucrados.Where(psi => psi.Numero == docu.Punto_venta_numero).FirstOrDefault() == null)
                {
                    // Each distinct point-of-sale number is fetched once and kept for the summary;
                    // the lookup object carries only the number and uses the Sucursal_id_y_Numero
                    // search mode.
                    puntosDeVentas_involucrados.Add(PuntoVentaNegocio.ObtenerPuntoVenta(new PuntoVenta() { Numero = docu.Punto_venta_numero }, PuntoVentaNegocio.ObtenerPuntoVentaPor.Sucursal_id_y_Numero));
                }
                ret_filas.Add(rrf);
            }
            if (MediosPagoTotales.Count > 0)
            {
                foreach (string mpNombre in MediosPagoTotales.Keys)
                {
                    ret_filasMP.Add(new ReporteRecibos.ReporteRecibos_MediosPago_Fila() { Nombre = mpNombre, Total = MediosPagoTotales[mpNombre] });
                }
                // Sorts by name with current-culture comparison, since dictionary key order is not
                // a defined order.
                ret_filasMP.Sort(
                    delegate (ReporteRecibos.ReporteRecibos_MediosPago_Fila p1, ReporteRecibos.ReporteRecibos_MediosPago_Fila p2)
                        {
                            return String.Compare(p1.Nombre, p2.Nombre, StringComparison.CurrentCulture);
                        }
                );
            }
            tdata.puntos_de_venta_implicados = puntosDeVentas_involucrados;
            //
            repoRet.FilasReporte = ret_filas;
            repoRet.FilasMediosPago = ret_filasMP;

            //
            repoRet.DatosReporte = (new List<ReporteRecibos.ReporteRecibos_Datos>() { tdata });

            //
            return repoRet;
        }

        /// <summary>
        /// Builds the stock movement history of an article: one row per movement with a running
        /// balance, plus a summary that holds a title and the article's current and available
        /// stock.
        /// </summary>
        public static ReporteMovimientoStockArticulo ReporteMovimientoStockArticulo(Articulo articulo)
        {
            ReporteMovimientoStockArticulo repoRet = new ReporteMovimientoStockArticulo();
            List<ReporteMovimientoStockArticulo.ReporteMovimientoStockArticulo_Fila> ret_filas = new List<ReporteMovimientoStockArticulo.ReporteMovimientoStockArticulo_Fila>();
            ReporteMovimientoStockArticulo.ReporteMovimientoStockArticulo_Datos tdata = new ReporteMovimientoStockArticulo.ReporteMovimientoStockArticulo_Datos();

            // Only the article's Id is passed to the loader; a null or empty list gives a report
            // with no rows that still has its summary.
            List<Objetos.ArticuloMovimientoStock> stocks = ArticuloNegocio.ObtenerMovimientosStock(new Objetos.Articulo() { Id = articulo.Id });
            if (stocks != null)
            {
                if (stocks.Count > 0)
                {
                    // The balance starts at zero and follows the order in which the movements were
                    // returned; for example, an entry of 10, an exit of 3 and an entry of 5 give
                    // balances of 10, 7 and 12.
                    decimal saldosPosteriores = 0.0m;
                    foreach (ArticuloMovimientoStock st in stocks)
                    {
                        saldosPosteriores = saldosPosteriores + st.Entrada;
                        saldosPosteriores = saldosPosteriores - st.Salida;
                        //
                        string ent = String.Empty;
                        // Revaluation and stock regularization documents keep the entity name
                        // unformatted; every other document has it formatted to 50 characters.
                        if (st.Documento.Tipo_docum == (int)Documento.TipoDocum.Revaluo || st.Documento.Tipo_docum == (int)Documento.TipoDocum.Kardex_regularizacion_Existencias)
                        {
                            ent = st.Documento.Entidad_rsocial;
                        } else
                        {
                            ent = Utils.FormatearRSocial(st.Documento.Entidad_rsocial, " ", 50);
                        }
                        //
                        ret_filas.Add(new ReporteMovimientoStockArticulo.ReporteMovimientoStockArticulo_Fila()
                        {
                            Id = st.Id,
                            Fecha = st.Fecha.Date,
                            Documento = st.Documento.Tipo_docum_desc,
                            Letra = st.Documento.Letra,
                            Impreso = st.Documento.Impreso_formateado,
                            Entidad = ent,
                            Entrada = st.Entrada,
                            Salida = st.Salida,
                            Saldo = saldosPosteriores
                        });
                    }
                }
            }
            // When the article has a code the title reads "code - description"; otherwise it shows
            // only the description.
            string arti_descripcion = articulo.Descripcion;
            if (!articulo.Codigo.EsVacio())
            {
                arti_descripcion = Utils.Concatenar(articulo.Codigo, " - ", articulo.Descripcion);
            }
            tdata.titulo = Utils.Concatenar("Movimiento de Stock del: ", arti_descripcion);
            // The summary balances come from the article object passed in, not from the last
            // running balance computed above, so the two can differ.
            tdata.saldo_actual = articulo.Stock_actual;
            tdata.saldo_disponible = articulo.Stock_disponible;

            repoRet.FilasReporte = ret_filas;

            repoRet.DatosReporte = (new List<ReporteMovimientoStockArticulo.ReporteMovimientoStockArticulo_Datos>() { tdata });

            return repoRet;
        }

    }

}
