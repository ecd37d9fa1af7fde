/*
 * Builds two reports from data loaded through the business layer: a list of generated orders with
 * a value per order and a grand total, and a list of pending debt per entity with a debt grand
 * total. Each report fills a row list and a header list holding one element. The debt report first
 * refreshes entity associations and pending balances. It then loads and sorts the filtered
 * entities, and for each one loads its pending documents and sums their signed pending amounts.
 * Filter defaults, date texts and entity formatting come from shared constants and Utils helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DeltaGestion.Negocio;

namespace DeltaGestion.Objetos
{
    public partial class Reportes
    {
        // Date and date-time formats of the texts shown in the report headers.
        private const string cFORMATO_FECHA = "dd/MM/yyyy";
        private const string cFORMATO_FECHA_HORA = "dd/MM/yyyy HH:mm:ss";

        /// <summary>
        /// Returns one row per loaded order, numbered from 1 in load order, plus a header whose
        /// title describes the date range and whose totals are the row count and the sum of order
        /// values. Arguments left null mean no entity filter and open date bounds.
        /// </summary>
        public static ReportePedidosGenerados ReportePedidosGenerados (
            Pedido.EstadoPedido estado = Pedido.EstadoPedido.CualquierEstado, Entidad entidad = null,
            DateTime? FDesde = null, DateTime? FHasta = null, bool parcialesComoPendientes = true)
        {
            ReportePedidosGenerados reporte = new ReportePedidosGenerados();

            List<ReportePedidosGenerados.ReportePedidosGenerados_Fila> filas_reporte = new List<ReportePedidosGenerados.ReportePedidosGenerados_Fila>();

            ReportePedidosGenerados.ReportePedidosGenerados_Datos datos_reporte = new ReportePedidosGenerados.ReportePedidosGenerados_Datos();

            // With no entity given, the entity filter falls back to the printed-order entity id
            // when SIEMPRE_PEDIDO_IMPRESO is set, otherwise 0. A non-null entity overrides either
            // value.
            int entidad_id = SIEMPRE_PEDIDO_IMPRESO ? PEDIDO_IMPRESO_ENTIDAD_ID : 0;
            if (entidad != null)
            {
                entidad_id = entidad.Id;
            }

            int registro = 1;

            decimal total_pedidos_valor = 0;

            List<Pedido> pedidos = PedidosNegocio.CargarPedidos_legacy(PedidosNegocio.Cargar.PedidosGenerados, entidad_id, (short)estado, SIEMPRE_PEDIDO_IMPRESO, SIEMPRE_PEDIDO_IMPRESO, FDesde, FHasta);

            foreach (Pedido pedido in pedidos)
            {
                decimal total_por_pedido = 0;

                // Orders with null Items keep a total of 0 but still get a row.
                if (pedido.Items != null)
                {
                    foreach (PedidoItem item in pedido.Items)
                    {
                        // Pendiente and CualquierEstado filters value the full ordered quantity;
                        // any other filter values only what is still undelivered. Example:
                        // Cantidad 10, Entregado 4, Precio_unitario 2.5 gives 25 under Pendiente
                        // but (10 - 4) * 2.5 = 15 under Parcial.
                        decimal cantidad = item.Cantidad;
                        if (estado != Pedido.EstadoPedido.Pendiente &&
                            estado != Pedido.EstadoPedido.CualquierEstado)
                        {
                            cantidad = item.Cantidad - item.Entregado;
                        }
                        total_por_pedido = total_por_pedido + ((cantidad) * (item.Precio_unitario));
                    }
                }

                // This changes the state on the loaded Pedido itself, so when
                // parcialesComoPendientes is true the row's Estado reports Pendiente for partially
                // delivered orders.
                if (pedido.Estado == (Int16)Pedido.EstadoPedido.Parcial && parcialesComoPendientes)
                {
                    pedido.Estado = (Int16)Pedido.EstadoPedido.Pendiente;
                }

                filas_reporte.Add(new ReportePedidosGenerados.ReportePedidosGenerados_Fila
                {
                    Id = pedido.Id,
                    Registro = registro,
                    Fecha = pedido.Fecha.Date,
                    Impreso = pedido.Impreso_formateado,
                    Cliente = Utils.FormatearRSocial(pedido.Entidad_rsocial, DEFAULT_MAX_LENGTH_ENTIDAD_NOMBRE_FANTA, PORCENTAJE_LONGITUD_COMPARACION_RAZON_SOCIAL),
                    Estado = pedido.Estado,
                    Estado_Desc = pedido.Estado_desc,
                    Total = total_por_pedido
                });

                registro = registro + 1;

                total_pedidos_valor = total_pedidos_valor + total_por_pedido;
            }


            string titulo = "Parámetros de búsqueda";
            // Default text kept when neither bound is given: the grid separator followed by
            // today's date without time.
            string FechaPedidos = LIMITE_SEPARADOR_COLUMNAS_GRILLA + Configuracion.FechaActual.ToString(cFORMATO_FECHA);

            if (FDesde.HasValue) {
                if (FHasta.HasValue)
                {
                    DateTime desde = FDesde.Value.Date;
                    DateTime hasta = FHasta.Value.Date;

                    // Bounds are compared by date only, so a later start time on the same day
                    // still prints as a valid range. A reversed range prints a warning followed by
                    // the start value instead of a range.
                    if (desde > hasta)
                    {
                        FechaPedidos = "La fecha de inicio es mayor a la fecha de fin!" + FDesde.Value.ToString(cFORMATO_FECHA_HORA);
                    }
                    else
                    {
                        FechaPedidos = c_TextoDesde + FDesde.Value.ToString(cFORMATO_FECHA_HORA);
                        FechaPedidos = FechaPedidos + c_TextoHasta;
                        FechaPedidos = FechaPedidos + FHasta.Value.ToString(cFORMATO_FECHA_HORA);
                    }
                }
                else
                {
                    // With only a start bound, the range is printed as ending at the current date
                    // and time.
                    FechaPedidos = c_TextoDesde;
                    FechaPedidos = FechaPedidos + FDesde.Value.ToString(cFORMATO_FECHA_HORA);
                    FechaPedidos = FechaPedidos + c_TextoHasta;
                    FechaPedidos = FechaPedidos + Configuracion.FechaActual.ToString(cFORMATO_FECHA_HORA);
                }
            }
            else
            {
                // With only an end bound, the printed start is the date of the first row in load
                // order, in the culture's short date format. The printed end is the current moment
                // rather than FHasta. With no rows, only the date field label and the current
                // moment are shown.
                if (FHasta.HasValue)
                {
                    if (filas_reporte != null)
                    {
                        if (filas_reporte.Count > 0)
                        {
                            FechaPedidos = c_TextoDesde;
                            FechaPedidos = FechaPedidos + filas_reporte[0].Fecha.ToShortDateString();
                            FechaPedidos = FechaPedidos + c_TextoHasta;
                            FechaPedidos = FechaPedidos + Configuracion.FechaActual.ToString(cFORMATO_FECHA_HORA);
                        }
                        else
                        {
                            FechaPedidos = c_NombreCampoFecha;
                            FechaPedidos = FechaPedidos + Configuracion.FechaActual.ToString(cFORMATO_FECHA_HORA);
                        }
                    }
                    else
                    {
                        FechaPedidos = c_NombreCampoFecha;
                        FechaPedidos = FechaPedidos + Configuracion.FechaActual.ToString(cFORMATO_FECHA_HORA);
                    }
                }
            }


            // Title is the fixed heading, the state field label and the date text built above, in
            // that order.
            datos_reporte.titulo = titulo + c_NombreCampoEstado + FechaPedidos;
            datos_reporte.total_pedidos = filas_reporte.Count;
            datos_reporte.total_valor_pedidos = total_pedidos_valor;

            reporte.FilasReporte = filas_reporte;
            reporte.DatosReporte = new List<ReportePedidosGenerados.ReportePedidosGenerados_Datos> { datos_reporte };

            return reporte;
        }

        /// <summary>
        /// Returns one row per filtered entity whose signed pending total passes
        /// Utils.EstaLejosDesdeOrigen against the DeudaPendienteMayorA threshold, plus a header
        /// holding the sum of those totals. deudaHasta limits the documents, PorVencimiento selects
        /// due date instead of issue date, and deuda_por selects sales, purchases or both.
        /// </summary>
        public static ReporteDeudaPendiente ReporteDeudaPendiente (
            DateTime deudaHasta,
            Dictionary<FiltrosEntidades, string> filtros_entidades,
            List<ReporteDeudaOrdenEntidades> orden_entidades,
            ReporteDeudaPor deuda_por,
            bool PorVencimiento
        )
        {
            decimal deuda_mayor_a_valor = 0;

            ReporteDeudaPendiente reporte = new ReporteDeudaPendiente();
            reporte.FilasReporte = new List<ReporteDeudaPendiente.ReporteDeudaPendiente_FilasEntidades>();

            // Associations and pending balances are refreshed before any entity is loaded, so the
            // debt-based entity query below works on balances recalculated for the operation type
            // that matches deuda_por.
            EntidadNegocio.AsociarEntidadesPreviamenteNoCargadas ();
            EntidadNegocio.RecalcularSaldosPendientes(ObtenerTipoOperacionPorTipoReporteDeuda (deuda_por));


            decimal deuda_total = 0;


            string comenzando_con = string.Empty;
            string zona_codigo = string.Empty;
            string representante_codigo = string.Empty;

            foreach(FiltrosEntidades f in filtros_entidades.Keys)
            {
                // Empty values are skipped and keys outside the four handled ones are ignored, so
                // unset filters keep their defaults of 0 or an empty string.
                if (!string.IsNullOrEmpty(filtros_entidades[f]))
                {
                    switch (f)
                    {
                        case FiltrosEntidades.DeudaPendienteMayorA:
                            // If the text does not parse, TryParse writes 0 to
                            // deuda_mayor_a_valor, so the threshold becomes 0.
                            decimal.TryParse(filtros_entidades[f], out deuda_mayor_a_valor);
                            break;

                        case FiltrosEntidades.Zona:
                            zona_codigo = filtros_entidades[f];
                            break;
                        case FiltrosEntidades.CodigoComienzaCon:
                            comenzando_con = filtros_entidades[f];
                            break;
                        case FiltrosEntidades.Representante:
                            representante_codigo = filtros_entidades[f];
                            break;
                    }
                }
            }

            List<Entidad> entidades = EntidadNegocio.CargarEntidades(EntidadNegocio.Cargar.EntidadesPorDeudaPendiente, null, deuda_mayor_a_valor, zona_codigo, comenzando_con, representante_codigo);
            
            List<Entidad> entidades_ordenadas = entidades.ToList ();          

            if (entidades != null)
            {
                // Sorting is skipped for zero or one entity. Each key other than NoAplica is
                // applied in list order, the first as the primary sort and the rest as
                // tie-breakers. If every key is NoAplica, the entities keep their loaded order.
                if (entidades.Count > 1)
                {
                    IOrderedEnumerable<Entidad> entidades_ordenadaToe = null;

                    bool ordenamientoPrimeraPasada = true;
                    foreach (ReporteDeudaOrdenEntidades orden in orden_entidades)
                    {
                        //no utilizo el tipo de datos "Ninguno" para ordenar con LINQ ya que me da error
                        if (orden != ReporteDeudaOrdenEntidades.NoAplica)
                        {
                            if (ordenamientoPrimeraPasada)
                            {
                                ordenamientoPrimeraPasada = false;
                                entidades_ordenadaToe = OrdenarEntidadesBy(entidades, orden);
                            }
                            else
                            {
                                entidades_ordenadaToe = OrdenarEntidadesThenBy(entidades_ordenadaToe, orden);
                            }
                        }
                    }

                    // LINQ ordering is deferred, so an exception raised while comparing entities
                    // surfaces here at ToList, and the report falls back to the unsorted list.
                    try
                    {
                        if (entidades_ordenadaToe != null) { 
                            entidades_ordenadas = entidades_ordenadaToe.ToList();
                        }
                    }
                    catch
                    {
                        entidades_ordenadas = entidades;
                    }
                }
            }

            // Documents are matched by emission date by default, or by due date when
            // PorVencimiento is set.
            DocumentoNegocio.Cargar cargar = DocumentoNegocio.Cargar.DocumentosPorDeudaPendientePorFechaEmision;
            if (PorVencimiento)
            {
                cargar = DocumentoNegocio.Cargar.DocumentosPorDeudaPendientePorVencimiento;
            }

            // Accepted document types follow deuda_por and default to the sales list. The loader
            // receives the complementary omitted types derived from them.
            List<Documento.TipoDocum> documentos_deuda_por = documentos_deuda_por_ventas;
            if (deuda_por == ReporteDeudaPor.Compras)
            {
                documentos_deuda_por = documentos_deuda_por_compras;
            }
            else if (deuda_por == ReporteDeudaPor.VentasYCompras)
            {
                documentos_deuda_por = documentos_deuda_por_ventas_compras;
            }

            bool soloFacturasImpagas = SIEMPRE_FACTURAS_IMPAGAS;
            List<Documento.TipoDocum> documentos_deuda_omitidos = DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(documentos_deuda_por);

            // recorriendo todas las entidades obtenidas, buscando en cada una de ellas su lista de documentos pendientes
            foreach (Entidad e in entidades_ordenadas)
            {
                decimal tmp_total_deuda_total = 0;

                // Each entity triggers its own document query, filtered by deudaHasta, the omitted
                // types and the same debt threshold.
                List<Documento> documentos = DocumentoNegocio.CargarDocumentos(cargar, e.Id, null, deudaHasta, documentos_deuda_omitidos, deuda_mayor_a_valor, false, short.MinValue, PuntoVenta.TipoEmision.Todos, false, false, SIEMPRE_CARGAR_DETALLES, soloFacturasImpagas,null, false, Documento.RegimenDocumento.Todos, SIEMPRE_VISUALIZAR_PENDIENTE_PARCIAL, short.MinValue, string.Empty);

                if (documentos != null)
                {
                    if (documentos.Count > 0)
                    {
                        foreach (Documento d in documentos)
                        {
                            // A document is left out of the sum when the entity has exactly one
                            // document, that document is not a Remito, Consignacion or Saldo, and
                            // the report is not for Compras. Example: in a sales report, an entity
                            // whose only pending document is one invoice totals 0, while the same
                            // invoice alongside a second document is counted.
                            if (!(
                                 (d.Tipo_docum != (short)Documento.TipoDocum.Remito &&
                                   d.Tipo_docum != (short)Documento.TipoDocum.Consignacion &&
                                   d.Tipo_docum != (short)Documento.TipoDocum.Saldo &&
                                   documentos.Count == 1) && deuda_por != ReporteDeudaPor.Compras
                                  ))
                            {
                                // Credit notes and partial payments reduce the debt, so their
                                // pending amount is negated on the loaded document itself.
                                // Example: a NotaCredito with Pendiente 100 adds -100.
                                if (
                                     d.Tipo_docum == (short)Documento.TipoDocum.NotaCredito ||
                                     d.Tipo_docum == (short)Documento.TipoDocum.Pago_Parcial
                                )
                                {
                                    d.Pendiente = 0 - d.Pendiente;
                                }
                                // For VentasYCompras a credit note is negated a second time,
                                // restoring its original sign. In the example above it then adds
                                // +100, while Pago_Parcial stays negative.
                                if (deuda_por == ReporteDeudaPor.VentasYCompras)
                                {
                                    if (d.Tipo_docum == (short)Documento.TipoDocum.NotaCredito)
                                    {
                                        d.Pendiente = 0 - d.Pendiente;
                                    }
                                }
                                tmp_total_deuda_total = tmp_total_deuda_total + d.Pendiente;
                            }
                        }
                    }
                }
                
                // Only entities that pass this check get a row and add to deuda_total; the others
                // are dropped.
                if (Utils.EstaLejosDesdeOrigen(tmp_total_deuda_total, deuda_mayor_a_valor)) { 
                    ReporteDeudaPendiente.ReporteDeudaPendiente_FilasEntidades rdpfe = new ReporteDeudaPendiente.ReporteDeudaPendiente_FilasEntidades();
                    rdpfe.entidad_id = e.Id;
                    rdpfe.entidad_nombre = Utils.FormatearRSocial(e.Rsocial, DEFAULT_MAX_LENGTH_ENTIDAD_NOMBRE_FANTA, PORCENTAJE_LONGITUD_COMPARACION_RAZON_SOCIAL);
                    // The row's total is stored as text formatted with the system numeric format,
                    // not as a number.
                    rdpfe.total_pendiente = tmp_total_deuda_total.ToString(Configuracion.FormatoNumericoSistema);

                    deuda_total = deuda_total + tmp_total_deuda_total;

                    if (e.Telefonos != null) {
                        if (e.Telefonos.Count > 0)
                        {
                            // Only the first listed phone is shown.
                            rdpfe.entidad_telefonos = e.Telefonos.First().Numero;
                        }
                    }

                    if (e.Representante != null)
                    {
                        if (e.Representante.Id > 0)
                        {
                            // Code and name are joined by the grid separator when both exist;
                            // otherwise whichever one is present is used. Nothing is set when both
                            // are empty.
                            string representante_texto = string.Empty;
                            if (!string.IsNullOrEmpty(e.Representante.Codigo))
                            {
                                representante_texto = e.Representante.Codigo;
                            }
                            if (!string.IsNullOrEmpty(e.Representante.Nombre))
                            {
                                if (!string.IsNullOrEmpty(representante_texto))
                                {
                                    representante_texto = representante_texto + LIMITE_SEPARADOR_COLUMNAS_GRILLA + e.Representante.Nombre;
                                } else
                                {
                                    representante_texto = e.Representante.Nombre;
                                }
                            }
                            if (!string.IsNullOrEmpty(representante_texto))
                            {
                                rdpfe.entidad_representante = c_NombreCampoRepresentante + Utils.primerasLetrasMayus(representante_texto);
                            }
                        }
                    }

                    // A missing province or province name passes an empty string to the address
                    // formatter.
                    string entidad_provincia = string.Empty;
                    if (e.Provincia != null)
                    {
                        if (!string.IsNullOrEmpty(e.Provincia.Nombre))
                        {
                            entidad_provincia = e.Provincia.Nombre;
                        }
                    }
                    rdpfe.entidad_domicilio = Utils.ConcatenarDomicilio (e.Domicilio, e.Localidad, entidad_provincia);

                    // Sale condition stays unset when the entity has none.
                    if (e.Condicion_venta != null)
                    {
                        rdpfe.entidad_condicion_venta = e.Condicion_venta.Nombre;
                    }

                    reporte.FilasReporte.Add(rdpfe);
                }
            }

            ReporteDeudaPendiente.ReporteDeudaPendiente_Datos rddatos = new ReporteDeudaPendiente.ReporteDeudaPendiente_Datos();
            // Grand total covers only the rows added above and uses the same numeric format as
            // each row's total.
            rddatos.deuda_total = deuda_total.ToString(Configuracion.FormatoNumericoSistema);
            reporte.DatosReporte = new List<ReporteDeudaPendiente.ReporteDeudaPendiente_Datos> { rddatos };

            return reporte;
        }
    }
}
