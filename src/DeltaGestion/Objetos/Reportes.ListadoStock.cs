/*
 * Builds the stock listing report. It loads articles with their category, units and brand, keeps
 * those in the chosen category (plus the ids agregarRubrosHijos adds) and brand, and turns each
 * article that controls stock into a row with unit, price, cost and stock quantities. Prices go
 * through the requested price list, or the article's own entry for that list, and each row is
 * valued at cost or price times current stock. When category headings are requested, heading and
 * blank separator rows are inserted as the category changes. Progress text goes out through the
 * report's ActualizarEstado, and the totals end in a single summary entry.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace DeltaGestion.Objetos
{
    public partial class Reportes
    {
        public delegate void DelegadoNuevoEstado(string estado);

        /// <summary>
        /// Documento through SinEspecificar take 0 to 9 by position, so ListaPrecios = 10 carries
        /// the sequence on without overlap; 12 to 14 and 16 to 19 have no name, and inserting a
        /// member before SinEspecificar would shift every implicit value.
        /// </summary>
        public enum TipoReporte
        {
            Documento,
            LibroIVA,
            Entidades,
            DeudaPendiente,
            ListadoSaldos,
            CuentaCorriente,
            PresupuestoDuplicado,
            MovimientoStockArticulo,
            ImpuestosInternos,
            SinEspecificar,
            // Reports no kind above means: price lists, document listings, barcode labels and the
            // stock listing. Numbered after the ones above.
            ListaPrecios = 10, ListadoComprobantes = 11, Barcode = 15, RELACIONAR_DATOS = 20
        }

        /// <summary>
        /// The aliases share values with DeudaPendienteMayorA (0) and Zona (1), so a switch cannot
        /// list both names of a pair as separate case labels.
        /// </summary>
        public enum FiltrosEntidades
        {
            DeudaPendienteMayorA,
            Zona,
            Provincia,
            CodigoComienzaCon,
            Representante,
            // Other names the callers use for the same values.
            DeudaMayorQue = DeudaPendienteMayorA, ZonaCliente = Zona
        }

        /// <summary>
        /// Values run by position: Todas 0, A 1 up to R 6, LetraInvalida 7, then FA 8 through ND_B
        /// 13; inserting a member shifts every later value.
        /// </summary>
        public enum ReporteLetra
        {
            Todas,
            A,
            B,
            C,
            E,
            M,
            R,
            /// <summary>
            /// Kept by the VAT book when the requested letter is empty or unknown.
            /// </summary>
            LetraInvalida,
            // Document type and letter pairs, keyed by name in Reportes.ReporteLetras_string.
            FA,
            FB,
            FC,
            NC_A,
            ND_A,
            ND_B,
        }

        public enum ReporteDeudaPor
        {
            Ventas,
            Compras,
            VentasYCompras,
            // Debt from delivery notes, which no value above means.
            Remitos
        }

        /// <summary>
        /// Values follow position, so NoAplica is 7 and the lowercase keys run from rubro 8 to
        /// transporte 12.
        /// </summary>
        public enum ReporteDeudaOrdenEntidades
        {
            PorRazonSocial,
            PorFantasia,
            PorCodigo,
            PorSaldoPendienteAsc,
            PorSaldoPendienteDsc,
            PorProvincia,
            PorRepresentante,
            NoAplica,
            rubro,
            subrubro,
            zona,
            empresa,
            transporte,
        }

        /// <summary>
        /// Every argument is optional: a null category or brand, or one whose Id is 0 or below,
        /// leaves that filter off, and with no arguments every loaded article is listed, priced
        /// through a null list, valued at selling price and without headings. Filtering finishes
        /// before the row loop, so cantidad_registros counts only the articles that passed both
        /// filters.
        /// </summary>
        public static ReporteListadoStock ReporteListadoStock(
            RubroArticulo rubro_seleccionado = null,
            ListaPrecio lista_a_calcular = null,
            MarcaArticulo marca = null,
            bool valoriza_por_costo = false,
            bool titula_rubro = false
        )
        {
            decimal total_articulos_valorizado, total_articulos_prometidos, total_stock_actual_unidades, total_articulos_disponibles;

            total_articulos_valorizado = total_articulos_prometidos = total_stock_actual_unidades = total_articulos_disponibles = 0;

            ReporteListadoStock reporte_listado_stock = new ReporteListadoStock()
            {
                FilasReporte = new List<ReporteListadoStock.ReporteListadoStock_Fila>()
            };

            reporte_listado_stock.ActualizarEstado("Cargando artículos filtrados...");

            // Category, units and brand are loaded here because the loop reads a.Rubro,
            // a.UnidadesMedidas and a.Marca from each article.
            List<Articulo> articulos_listado = Negocio.ArticuloNegocio.CargarArticulos(
                DeltaGestion.Negocio.ArticuloNegocio.Cargar.Basico,
                CargarRubro: true,
                CargarUnidadesMedidas: true,
                CargarMarca: true,
                ControlanStockUnicamente: true
                );

            List<Articulo> articulos_por_rubro = new List<Articulo>();

            List<Articulo> articulos_por_marca = new List<Articulo>();



            // Only a category with a positive Id filters. Ids are matched one at a time, so the
            // result is grouped by category in the order of id_rubros_a_filtrar rather than in
            // load order.
            if (rubro_seleccionado != null)
            {
                if (rubro_seleccionado.Id > 0)
                {
                    List<short> id_rubros_a_filtrar = new List<short>();

                    id_rubros_a_filtrar.Add(rubro_seleccionado.Id);

                    agregarRubrosHijos(rubro_seleccionado.Rubros_Hijos, id_rubros_a_filtrar);

                    foreach (short id_rubro in id_rubros_a_filtrar)
                    {
                        articulos_por_rubro.AddRange(articulos_listado.Where(a => a.Rubro.Id == id_rubro).ToList());
                    }
                }
                else
                {
                    articulos_por_rubro.AddRange(articulos_listado);
                }
            }
            else
            {
                articulos_por_rubro.AddRange(articulos_listado);
            }

            // The brand filter runs on the category result, so the two filters combine; with a
            // positive brand Id, articles that have no brand or a brand Id of 0 or below are
            // dropped.
            if (marca != null)
            {
                if (marca.Id > 0)
                {
                    foreach (Articulo a in articulos_por_rubro)
                    {
                        if (a.Marca != null)
                        {
                            if (a.Marca.Id > 0)
                            {
                                if (a.Marca.Id == marca.Id)
                                {
                                    articulos_por_marca.Add(a);
                                }
                            }
                        }
                    }
                }
                else
                {
                    articulos_por_marca.AddRange(articulos_por_rubro);
                }
            }
            else
            {
                articulos_por_marca.AddRange(articulos_por_rubro);
            }




            int contador_progreso = 0;
            decimal articulos_procesados = 0;

            total_articulos_valorizado = total_articulos_prometidos = total_stock_actual_unidades = total_articulos_disponibles = 0;

            int cantidad_registros = articulos_por_marca.Count;

            string rubro_anterior = "A";

            bool rubro_anterior_esta_cargado = false;

            List<string> rubros_cargados = new List<string>();

            foreach (Articulo a in articulos_por_marca)
            {
                articulos_procesados += 1;
                contador_progreso += 18;

                if (contador_progreso == 18 || contador_progreso >= 18333)
                {
                    // Percentage handled so far, rounded up: 3 of 8 articles gives 300 / 8 = 37.5,
                    // and the ceiling is 38. The loop body only runs on a non-empty list, so
                    // cantidad_registros is never 0 here.
                    decimal porcentaje = Utils.redondear(Math.Ceiling(articulos_procesados * 100.0M / cantidad_registros), 2);

                    reporte_listado_stock.ActualizarEstado("Cargando listado, " + porcentaje + "%...");
                    contador_progreso = 0;
                }

                // Articles that do not control stock get no row and add nothing to the totals,
                // even though they passed the filters.
                if (a.Controla_stock)
                {
                    // A negative promised stock is set to 0 on the loaded article itself, so both
                    // this row and total_articulos_prometidos see 0.
                    if (a.Stock_prometido < 0)
                    {
                        a.Stock_prometido = Utils.redondear(0m, Configuracion.Parametros.Decimales_n);
                    }

                    ReporteListadoStock.ReporteListadoStock_Fila fila = new ReporteListadoStock.ReporteListadoStock_Fila();
                    // Defaults to the requested list and is replaced below only when the article
                    // has its own entry for that list.
                    ListaPrecio lista_articulo = lista_a_calcular;

                    if (a.Listas_precio != null)
                    {
                        if (a.Listas_precio.Count > 0)
                        {
                            // When the article carries the requested price list, that entry
                            // prices this article's row. The lambda checks for null, so a null
                            // requested list never matches.
                            ListaPrecio lista_precio = a.Listas_precio.Where(l => lista_a_calcular != null && l.Id_precio_lista == lista_a_calcular.Id).FirstOrDefault();

                            if (lista_precio != null)
                            {
                                lista_articulo = lista_precio;
                            }
                        }
                    }

                    fila.IdArticulo = a.Id;

                    // A missing category or a blank name takes the previous row's category, which
                    // is "A" before any row is added, so such an article falls under the preceding
                    // heading and does not start a new one.
                    if (a.Rubro != null)
                    {
                        if (!String.IsNullOrWhiteSpace(a.Rubro.Nombre))
                        { 
                            fila.Rubro = a.Rubro.Nombre;
                        }
                        else
                        {
                            fila.Rubro = rubro_anterior;
                        }
                    }
                    else
                    {
                        fila.Rubro = rubro_anterior;
                    }

                    fila.ArticuloCodigo = a.Codigo;
                    fila.ArticuloDescripcion = a.Descripcion;

                    // A blank code is shown as S/C so the code column is never empty.
                    if (String.IsNullOrWhiteSpace(fila.ArticuloCodigo))
                    {
                        fila.ArticuloCodigo = "S/C";
                    }

                    if (a.Marca != null)
                    {
                        if (!String.IsNullOrWhiteSpace(a.Marca.Nombre))
                        {
                            fila.Marca = a.Marca.Nombre;
                        }
                    }

                    // The first unit of measure drives the row: the price comes from that unit's
                    // selling price, and the cost is its factor times the average local-currency
                    // cost, e.g. factor 12 and cost 1.50 give 18.00 before rounding to Decimales_n
                    // places. With no units, the article's own price and cost are used with factor
                    // 1 and S/E as the unit name.
                    if (a.UnidadesMedidas != null)
                    {
                        if (a.UnidadesMedidas.Count > 0)
                        {
                            fila.UnidadMedida = Utils.primerasMayus(a.UnidadesMedidas[0].Nombre);
                            fila.Factor = a.UnidadesMedidas[0].Factor;
                            fila.Precio = DeltaGestion.Negocio.ArticuloNegocio.CalcularPrecioLista(a.UnidadesMedidas[0].Precio_venta, lista_articulo);
                            fila.Costo = Utils.redondear(a.UnidadesMedidas[0].Factor * a.Costo_promedio_moneda_local, Configuracion.Parametros.Decimales_n);
                        }
                        else
                        {
                            fila.UnidadMedida = "S/E";
                            fila.Factor = 1;
                            fila.Precio = DeltaGestion.Negocio.ArticuloNegocio.CalcularPrecioLista(a.Precio_venta, lista_articulo);
                            fila.Costo = a.Costo_promedio_moneda_local;
                        }
                    }
                    else
                    {
                        fila.UnidadMedida = "S/E";
                        fila.Factor = 1;
                        fila.Precio = DeltaGestion.Negocio.ArticuloNegocio.CalcularPrecioLista(a.Precio_venta, lista_articulo);
                        fila.Costo = a.Costo_promedio_moneda_local;
                    }

                    fila.Minimo_deseable = a.Stock_minimo;
                    fila.Disponible = a.Stock_disponible;
                    fila.Actual = a.Stock_actual;
                    fila.Prometido = a.Stock_prometido;
                    fila.Reposicion = a.Stock_reposicion;

                    // Valuation uses current stock, not available stock: 10 units at cost 2.50
                    // give 25 when valuing by cost, or 10 times the list price otherwise.
                    if (valoriza_por_costo)
                    {
                        fila.Valorizado = a.Stock_actual * fila.Costo;
                    }
                    else
                    {
                        fila.Valorizado = a.Stock_actual * fila.Precio;
                    }

                    // Only article rows reach this point, so heading and blank rows never add to
                    // the totals.
                    total_articulos_valorizado = total_articulos_valorizado + fila.Valorizado;
                    total_articulos_prometidos = total_articulos_prometidos + a.Stock_prometido;
                    total_stock_actual_unidades = total_stock_actual_unidades + a.Stock_actual;
                    total_articulos_disponibles = total_articulos_disponibles + a.Stock_disponible;

                    if (titula_rubro)
                    {
                        if (!String.IsNullOrWhiteSpace(fila.Rubro))
                        {
                            // A heading is emitted only when the category differs from
                            // rubro_anterior and has not been seen before, so a category that
                            // appears again later gets no second heading.
                            if (rubro_anterior != fila.Rubro)
                            {
                                if (!rubros_cargados.Contains(fila.Rubro))
                                {
                                    rubros_cargados.Add(fila.Rubro);

                                    // The text is "RUBRO: " plus the code when there is one, then
                                    // the name, so code 01 and name Pinturas give "RUBRO:  01
                                    // Pinturas" with two spaces after the colon.
                                    string rubro_descripcion = "RUBRO: ";

                                    if (a.Rubro != null)
                                    {
                                        if (!String.IsNullOrWhiteSpace(a.Rubro.Codigo))
                                        {
                                            rubro_descripcion = rubro_descripcion + " " + a.Rubro.Codigo;
                                        }
                                    }

                                    // The first heading is added with no blank row before it; each
                                    // later heading is preceded by an empty row marked
                                    // OcultaCeros.
                                    if (!rubro_anterior_esta_cargado)
                                    {
                                        rubro_anterior_esta_cargado = true;
                                    }
                                    else
                                    {
                                        reporte_listado_stock.FilasReporte.Add(new ReporteListadoStock.ReporteListadoStock_Fila()
                                        {
                                            OcultaCeros = true
                                        });
                                    }

                                    reporte_listado_stock.FilasReporte.Add(new ReporteListadoStock.ReporteListadoStock_Fila()
                                    {
                                        ArticuloDescripcion = rubro_descripcion + " " + fila.Rubro,
                                        OcultaCeros = true
                                    });
                                }
                            }
                        }
                    }

                    // The article row follows its heading. rubro_anterior changes only when a row
                    // is added, so articles that do not control stock never affect the heading
                    // sequence.
                    reporte_listado_stock.FilasReporte.Add(fila);
                    rubro_anterior = fila.Rubro;
                }
            }


            // A single summary entry carries the four totals. It is built after the loop so it
            // holds the final sums.
            reporte_listado_stock.DatosReporte = new List<ReporteListadoStock.ReporteListadoStock_Datos>();

            reporte_listado_stock.DatosReporte.Add(new ReporteListadoStock.ReporteListadoStock_Datos()
            {
                titulo = "Listado Stock",
                total_articulos_disponibles = total_articulos_disponibles,
                total_articulos_valorizado = total_articulos_valorizado,
                total_articulos_prometidos = total_articulos_prometidos,
                total_stock_actual_unidades = total_stock_actual_unidades
            });

            return reporte_listado_stock;
        }
    }
}
