/*
 * Builds the current-account report for one entity. It loads the entity's documents and walks them
 * in the order returned. Invoices and debit notes become debit rows, and credit notes and receipts
 * become credit rows, each carrying a running balance; original and current debt are totalled from
 * pending amounts. Along the way it can drop documents by a sales or purchases filter, count rows
 * per point of sale and collect pending documents for an optional debt subreport. The final
 * balance is set on the entity and may be saved, then rows are trimmed and an opening-balance row
 * may be prepended.
 */
using System;
using System.Collections.Generic;
using DeltaGestion.Negocio;

namespace DeltaGestion.Objetos
{
    public partial class Reportes
    {
        /// <summary>True when the document has the given type and letter.</summary>
        private static bool EsTipoLetra(Documento documento, Documento.TipoDocum tipo, string letra)
        {
            // The letter comparison uses string equality, so it is exact and case-sensitive: "a"
            // does not match "A".
            return documento.Tipo_docum == (short)tipo && documento.Letra == letra;
        }

        /// <summary>
        /// Returns rows, one summary data item and flags. With exportarTodos false, rows before the
        /// last near-zero balance are dropped. With cualquierFecha false, both FDesde and FHasta
        /// must have values, or reading .Value throws InvalidOperationException. With
        /// tipo_operacion other than Todas, documents are filtered by the sales or purchases rules
        /// in the loop, and the entity balance is not saved.
        /// </summary>
        public static ReporteCuentaCorriente ReporteCuentaCorriente(Entidad entidad,
                                                                   bool exportarTodos = false,
                                                                   bool cualquierFecha = true,
                                                                   DateTime? FDesde = null,
                                                                   DateTime? FHasta = null,
                                                                   bool actualizaSaldoPendiente = true,
                                                                   bool incluye_subreporte_deuda = false,
                                                                   ReporteCuentaCorriente.TipoOperacion tipo_operacion =
                                                                      DeltaGestion.Objetos.ReporteCuentaCorriente.TipoOperacion.Todas)
        {
            // saldo is the running balance carried from row to row. tdebe and thaber hold only the
            // current document's amounts. saldo_anterior keeps the entity's balance from before
            // this run so a change can be detected.
            decimal saldo = 0, deuda_original = 0, deuda_actual = 0, tdebe = 0, thaber = 0, saldo_anterior;
            /* Deuda Original es la suma de todos los comprobantes que tuvieron saldo */
            bool deuda_pendiente_por_ventas = false, deuda_pendiente_por_compras = false, incluye_ventas = false, incluye_compras = false;

            ReporteCuentaCorriente reporte = new ReporteCuentaCorriente();
            List<ReporteCuentaCorriente.ReporteCuentaCorriente_Fila> filas = new List<ReporteCuentaCorriente.ReporteCuentaCorriente_Fila>();
            List<ReporteCuentaCorriente.ReporteCuentaCorrienteConDeuda_Fila> subreporte_deuda = new List<ReporteCuentaCorriente.ReporteCuentaCorrienteConDeuda_Fila>();
            ReporteCuentaCorriente.ReporteCuentaCorriente_Datos datos = new ReporteCuentaCorriente.ReporteCuentaCorriente_Datos();

            // These four types are handed to DocumentoNegocio, which derives the list that the
            // load receives as tipo_docums_omitidos.
            List<Documento.TipoDocum> tipo_docums_aceptados = new List<Documento.TipoDocum>();
            tipo_docums_aceptados.Add(Documento.TipoDocum.Factura);
            tipo_docums_aceptados.Add(Documento.TipoDocum.NotaDebito);
            tipo_docums_aceptados.Add(Documento.TipoDocum.NotaCredito);
            tipo_docums_aceptados.Add(Documento.TipoDocum.Recibo);

            List<Documento.TipoDocum> tipo_docums_omitidos = DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(tipo_docums_aceptados);
            decimal ImpTotal_TMP = 0;
            bool incluir_numerador_duplicado = false;
            bool incluir_inactivos = true;
            bool consultar_docums_electronicos = false;
            bool check_tipo_docums_omitidos = false;
            short pv_cuenta_corriente_entidad = 0;
            int intEntidadId = entidad.Id;

            // FDesde and FHasta are not passed to the load. Date limits are applied later to the
            // built rows, so the running balance accumulates from every loaded document.
            DateTime? dtFDesde = null;
            DateTime? dtFHasta = null;

            bool check_imp_neto_nogravado = false;
            Documento.RegimenDocumento regimen_doc = Documento.RegimenDocumento.Todos;
            bool excluir_doc_con_moneda_extranjera = false;
            short moneda_extranjera = 0;

            var documentos = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.Entidad, intEntidadId, dtFDesde, dtFHasta, tipo_docums_omitidos, ImpTotal_TMP, check_tipo_docums_omitidos, pv_cuenta_corriente_entidad, PuntoVenta.TipoEmision.Todos, incluir_inactivos, false, incluir_numerador_duplicado, consultar_docums_electronicos,
                                                               null, excluir_doc_con_moneda_extranjera, regimen_doc, check_imp_neto_nogravado, moneda_extranjera, string.Empty);
            // cuota_imp is assigned again in each credit branch before it is read, so nothing
            // carries over between documents.
            decimal cuota_imp = 0;
            foreach (var documento in documentos)
            {
                // Invoices with letters X, A, B or C mark the report as containing sales. Under
                // the Compras filter they are skipped before any row or total is touched.
                if (EsTipoLetra(documento, Documento.TipoDocum.Factura, "X") || EsTipoLetra(documento, Documento.TipoDocum.Factura, "A") ||
                    EsTipoLetra(documento, Documento.TipoDocum.Factura, "B") || EsTipoLetra(documento, Documento.TipoDocum.Factura, "C"))
                {
                    incluye_ventas = true;
                    if (tipo_operacion == DeltaGestion.Objetos.ReporteCuentaCorriente.TipoOperacion.Compras)
                        continue;
                }
                else if (documento.Tipo_docum == (int)Documento.TipoDocum.Pedido || documento.Tipo_docum == (int)Documento.TipoDocum.Presupuesto || documento.Tipo_docum == (int)Documento.TipoDocum.td_FACTURA_ND)
                {
                    // Pedido, Presupuesto and td_FACTURA_ND mark the report as containing
                    // purchases and are skipped under the Ventas filter. They add no row in any
                    // case, because they fall into the final else below.
                    incluye_compras = true;
                    if (tipo_operacion == DeltaGestion.Objetos.ReporteCuentaCorriente.TipoOperacion.Ventas)
                        continue;
                }
                // Receipts are only inspected when a Ventas or Compras filter is active. Their
                // imputations decide whether the receipt is kept.
                if ((EsTipoLetra(documento, Documento.TipoDocum.Recibo, "X") || EsTipoLetra(documento, Documento.TipoDocum.Recibo, "R") ||
                     documento.Tipo_docum == (int)Documento.TipoDocum.td_RECIBO_CREDITO || documento.Tipo_docum == (int)Documento.TipoDocum.td_RECIBO_DEBITO) &&
                    (tipo_operacion == DeltaGestion.Objetos.ReporteCuentaCorriente.TipoOperacion.Ventas || tipo_operacion == DeltaGestion.Objetos.ReporteCuentaCorriente.TipoOperacion.Compras))
                {
                    /* CARGO REFERENCIAS Y BUSCO FACTURAS */
                    var docums_referencia = DocumentoNegocio.CargarImputaciones(DocumentoNegocio.Cargar.DestinoImputacion, documento.Id);
                    // debe_ventas is set when any referenced document is an invoice X, A, B or C.
                    // debe_compras is set when any referenced document is td_FACTURA_ND. A null or
                    // empty list leaves both false, so the receipt is kept.
                    bool debe_compras = false, debe_ventas = false;
                    if (docums_referencia != null)
                    {
                        if (docums_referencia.Count > 0)
                        {
                            foreach (var item in docums_referencia)
                            {
                                if (EsTipoLetra(item, Documento.TipoDocum.Factura, "X") ||
                                    EsTipoLetra(item, Documento.TipoDocum.Factura, "A") ||
                                    EsTipoLetra(item, Documento.TipoDocum.Factura, "B") ||
                                    EsTipoLetra(item, Documento.TipoDocum.Factura, "C"))
                                {
                                    debe_ventas = true;
                                    continue;
                                }
                                if (item.Tipo_docum == (int)Documento.TipoDocum.td_FACTURA_ND)
                                {
                                    debe_compras = true;
                                    continue;
                                }
                            }
                        }
                    }
                    // Under Ventas, a receipt that references sales invoices and no td_FACTURA_ND
                    // is skipped. The Compras case below mirrors this. A receipt referencing both
                    // kinds, or neither, passes.
                    if (tipo_operacion == DeltaGestion.Objetos.ReporteCuentaCorriente.TipoOperacion.Ventas && debe_ventas == true && debe_compras == false)
                    {
                        continue;
                    }
                    if (tipo_operacion == DeltaGestion.Objetos.ReporteCuentaCorriente.TipoOperacion.Compras && debe_compras == true && debe_ventas == false)
                    {
                        continue;
                    }
                }
                // Resetting here ensures each row shows only its own document's debit or credit.
                tdebe = 0; thaber = 0;
                // Invoices A/B/C and debit notes A/B raise the balance. Debt totals grow only when
                // something is still pending. Example: invoice A with Total 100 and Pendiente 40
                // adds 100 to deuda_original and 40 to deuda_actual.
                if (EsTipoLetra(documento, Documento.TipoDocum.Factura, "A") || EsTipoLetra(documento, Documento.TipoDocum.Factura, "B") ||
                    EsTipoLetra(documento, Documento.TipoDocum.Factura, "C") || EsTipoLetra(documento, Documento.TipoDocum.NotaDebito, "A") ||
                    EsTipoLetra(documento, Documento.TipoDocum.NotaDebito, "B"))
                {
                        saldo = saldo + documento.Total;
                        tdebe = documento.Total;
                        if (documento.Pendiente > 0)
                        {
                            deuda_original = deuda_original + documento.Total;
                            deuda_actual = deuda_actual + documento.Pendiente;
                        }
                }
                else if (EsTipoLetra(documento, Documento.TipoDocum.NotaCredito, "A") || EsTipoLetra(documento, Documento.TipoDocum.NotaCredito, "B") ||
                         EsTipoLetra(documento, Documento.TipoDocum.NotaCredito, "C") || EsTipoLetra(documento, Documento.TipoDocum.Recibo, "X") ||
                         documento.Tipo_docum == (short)(Documento.TipoDocum.td_RECIBO_CREDITO))
                {
                        // Credit notes A/B/C, receipt X and td_RECIBO_CREDITO lower the balance.
                        // Their pending amount counts negatively against debt by default. Example:
                        // credit note A with Total 30 and Pendiente 30 under Todas gives cuota_imp
                        // -30, which cuts both debt totals by 30.
                        saldo = saldo - documento.Total;
                        thaber = documento.Total;
                        cuota_imp = 0 - documento.Pendiente;
                        // Only credit notes A and B touch deuda_original. Under the Ventas filter
                        // they add their pending amount instead of subtracting it.
                        if (EsTipoLetra(documento, Documento.TipoDocum.NotaCredito, "A") || EsTipoLetra(documento, Documento.TipoDocum.NotaCredito, "B"))
                        {
                            if (tipo_operacion == DeltaGestion.Objetos.ReporteCuentaCorriente.TipoOperacion.Ventas)
                                cuota_imp = documento.Pendiente;
                            deuda_original = deuda_original + cuota_imp;
                        }
                        if (documento.Pendiente > 0)
                        {
                            deuda_actual = deuda_actual + cuota_imp;
                        }
                }
                else
                {
                        // Any type outside the two lists above, such as Factura X, Recibo R,
                        // td_FACTURA_ND or td_RECIBO_DEBITO, adds no row, changes no total and is
                        // not counted by point of sale.
                        continue;
                }
                // Letter-A notes with pending amounts flag sales debt, and letter-B notes flag
                // purchase debt. Invoices never set either flag.
                if (EsTipoLetra(documento, Documento.TipoDocum.NotaDebito, "A") || EsTipoLetra(documento, Documento.TipoDocum.NotaCredito, "A"))
                {
                    if (documento.Pendiente > 0) deuda_pendiente_por_ventas = true;
                }
                else
                {
                    if (EsTipoLetra(documento, Documento.TipoDocum.NotaCredito, "B") || EsTipoLetra(documento, Documento.TipoDocum.NotaDebito, "B"))
                    {
                        if (documento.Pendiente > 0) deuda_pendiente_por_compras = true;
                    }
                }
                // Saldo is the cumulative balance up to and including this document. Later
                // trimming keeps these values as they are.
                filas.Add(new ReporteCuentaCorriente.ReporteCuentaCorriente_Fila()
                {
                    Id = documento.Id,
                    Fecha = documento.Fecha.Date,
                    Documento = documento.Tipo_docum_desc,
                    Letra = documento.Letra,
                    Impreso = documento.Impreso_formateado,
                    Debe = tdebe,
                    Haber = thaber,
                    Saldo = saldo,
                    TipoDocum = documento.Tipo_docum
                });
                // Counts kept rows per point-of-sale Id. The first occurrence inserts 1, and later
                // ones increment it.
                if (documento.Punto_venta != null)
                {
                    if (datos.puntos_venta_entidad_actual.ContainsKey(documento.Punto_venta.Id))
                    {
                        int cuenta_previa = datos.puntos_venta_entidad_actual[documento.Punto_venta.Id];
                        datos.puntos_venta_entidad_actual[documento.Punto_venta.Id] = (cuenta_previa + 1);
                    }
                    else
                    {
                        datos.puntos_venta_entidad_actual.Add(documento.Punto_venta.Id, 1);
                    }
                }
                if (incluye_subreporte_deuda)
                {
                    if (documento.Pendiente > 0)
                    {
                        if (EsTipoLetra(documento, Documento.TipoDocum.NotaCredito, "A") || EsTipoLetra(documento, Documento.TipoDocum.NotaCredito, "B") || EsTipoLetra(documento, Documento.TipoDocum.NotaCredito, "C"))
                        {
                            // The negation changes the loaded document object itself. It happens
                            // after the row and totals above were built, so only the subreport
                            // sees credit notes as negative.
                            documento.Pendiente = 0 - documento.Pendiente;
                            documento.Total = 0 - documento.Total;
                        }
                        subreporte_deuda.Add(new ReporteCuentaCorriente.ReporteCuentaCorrienteConDeuda_Fila()
                        {
                            Id = documento.Id,
                            Fecha = documento.Fecha.Date,
                            Documento = documento.Tipo_docum_desc,
                            Letra = documento.Letra,
                            Impreso = documento.Impreso_formateado,
                            Total = documento.Total,
                            Pendiente = documento.Pendiente
                        });
                    }
                }
            }

            // The balance stored on the entity is the one computed over all documents, before any
            // trimming, so date filters never change it. It is written to storage only when it
            // differs from the previous value, actualizaSaldoPendiente is set and no operation
            // filter is applied. The in-memory entity is updated either way.
            saldo_anterior = entidad.Saldo;
            // Under a Ventas or Compras filter, the value set here is the balance of the filtered
            // documents only.
            entidad.Saldo = saldo;
            if (actualizaSaldoPendiente && tipo_operacion == DeltaGestion.Objetos.ReporteCuentaCorriente.TipoOperacion.Todas)
                if (saldo_anterior != entidad.Saldo) EntidadNegocio.ActualizarSaldo(entidad);

            // Finds the last row whose balance lies strictly between -1 and 1, as a 1-based
            // position. It then removes the rows before it, so that near-zero row becomes the
            // first. Example: balances 100, 0, 50, 0.5, 80 give position 4; three rows are
            // removed, leaving 0.5 and 80. Position 1 removes nothing.
            if (!exportarTodos)
            {
                int total_renglones_por_hoja = 0, ref_renglones_por_hoja = 0;
                foreach (var fila in filas)
                {
                    total_renglones_por_hoja++;
                    if (fila.Saldo > -1)
                    {
                        if (fila.Saldo < 1)
                        {
                            ref_renglones_por_hoja = total_renglones_por_hoja;
                        }
                    }
                }
                if (ref_renglones_por_hoja > 0)
                {
                    filas.RemoveRange(0, ref_renglones_por_hoja - 1);
                }
            }
            if (!cualquierFecha)
            {
                // Keeps the last row dated before FDesde as the first row, so the balance just
                // before the range stays visible. Rows earlier than it are removed.
                int total_renglones_por_hoja = 0, ref_renglones_por_hoja = 0;
                foreach (var fila in filas)
                {
                    total_renglones_por_hoja++;
                    if (fila.Fecha < FDesde.Value)
                    {
                        ref_renglones_por_hoja = total_renglones_por_hoja;
                    }
                }
                if (ref_renglones_por_hoja > 0)
                {
                    filas.RemoveRange(0, ref_renglones_por_hoja - 1);
                }
                total_renglones_por_hoja = 0; ref_renglones_por_hoja = 0;
                int ref_hasta = 0;
                // Finds the first row dated after FHasta and removes it and everything after it.
                // Example: with 5 rows and the third past FHasta, ref_hasta is 3 and
                // RemoveRange(2, 3) leaves the first two. The loop stops at the first match, so it
                // assumes rows are in date order.
                foreach (var fila in filas)
                {
                    total_renglones_por_hoja++;
                    if (fila.Fecha > FHasta.Value)
                    {
                        ref_hasta = total_renglones_por_hoja;
                        break;
                    }
                }
                if (ref_hasta > 0)
                {
                    int count_renglones_omitir = filas.Count - (ref_hasta - 1);
                    filas.RemoveRange(ref_hasta - 1, count_renglones_omitir);
                }
            }
            // When the first kept row's balance is not just its own debit minus credit, earlier
            // rows were trimmed or the balance was carried. A row with the prior balance is then
            // inserted ahead of it.
            if (filas.Count > 0)
            {
                decimal comparacion_saldos = filas[0].Debe - filas[0].Haber;
                if (filas[0].Saldo != comparacion_saldos)
                {
                    List<ReporteCuentaCorriente.ReporteCuentaCorriente_Fila> filas_tmp = new List<ReporteCuentaCorriente.ReporteCuentaCorriente_Fila>();
                    ReporteCuentaCorriente.ReporteCuentaCorriente_Fila filas_to_add = new ReporteCuentaCorriente.ReporteCuentaCorriente_Fila();
                    // The inserted row holds the balance before the first row. Example: Debe 50,
                    // Haber 0, Saldo 120 gives an opening Saldo of 70, with the same date and no
                    // debit or credit.
                    filas_to_add.Saldo = filas[0].Saldo - comparacion_saldos;
                    filas_to_add.Fecha = filas[0].Fecha;
                    filas_to_add.Impreso = MensajesUI.Reporte_Ctacte_Ajuste_Decimales;
                    filas_tmp.Add(filas_to_add);
                    filas_tmp.AddRange(filas);
                    filas.Clear();
                    filas.AddRange(filas_tmp);
                }
                // When rows exist but neither debt flag was set, sales debt is flagged by default.
                // With no rows, both flags stay false.
                if (!deuda_pendiente_por_ventas && !deuda_pendiente_por_compras)
                {
                    deuda_pendiente_por_ventas = true;
                }
            }
            // The summary shows the balance over all processed documents, not the last kept row.
            datos.saldo = entidad.Saldo;
            datos.titulo = MensajesUI.Reporte_Ctacte_Titulo + Utils.FormatearRSocial(entidad.Rsocial, null, 0);

            datos.deuda_original = deuda_original; datos.deuda_actual = deuda_actual;

            // The single data item is wrapped in a list.
            reporte.FilasReporte = filas;
            reporte.DatosReporte = new List<ReporteCuentaCorriente.ReporteCuentaCorriente_Datos>() { datos };
            reporte.DeudaPendientePorVentas = deuda_pendiente_por_ventas;
            reporte.DeudaPendientePorCompras = deuda_pendiente_por_compras;
            reporte.IncluyeVentas = incluye_ventas;
            // Without incluye_subreporte_deuda, SubreporteDeuda is left as the new report's
            // default.
            reporte.IncluyeCompras = incluye_compras;
            /* SUBREPORTE */
            if (incluye_subreporte_deuda)
                reporte.SubreporteDeuda = subreporte_deuda;
            /* SUBREPORTE */
            return reporte;
        }
    }
}
