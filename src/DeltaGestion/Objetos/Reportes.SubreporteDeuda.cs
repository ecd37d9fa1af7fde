/*
 * Fills the pending-debt subreport when the report viewer asks for its data. The handler reads
 * this subreport's parameters by index, works out which document types to load and the cut-off
 * date, loads the documents, flips signs for some types, and turns each document into a row of
 * strings. The handler then attaches these rows to the event as the dataset. Two sorting helpers
 * build a primary and a secondary ordering of entities from one ordering option. Instalador holds
 * the parameter and dataset names that the report definition declares.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using ExcelLibrary.SpreadSheet;
using DeltaGestion.Negocio;

namespace DeltaGestion.Objetos
{
    public partial class Reportes
    {
        /// <summary>
        /// Maps the debt report kind to the account operation kind passed to the
        /// document loader.
        /// </summary>
        private static DeltaGestion.Objetos.ReporteCuentaCorriente.TipoOperacion ObtenerTipoOperacionPorTipoReporteDeuda(ReporteDeudaPor deuda_por)
        {
            DeltaGestion.Objetos.ReporteCuentaCorriente.TipoOperacion tipo_operacion =
                DeltaGestion.Objetos.ReporteCuentaCorriente.TipoOperacion.Todas;

            switch (deuda_por)
            {
                case ReporteDeudaPor.Ventas:
                    tipo_operacion = DeltaGestion.Objetos.ReporteCuentaCorriente.TipoOperacion.Ventas;
                    break;
                case ReporteDeudaPor.Compras:
                    tipo_operacion = DeltaGestion.Objetos.ReporteCuentaCorriente.TipoOperacion.Compras;
                    break;
            }

            return tipo_operacion;
        }

        /// <summary>
        /// Builds the primary ordering of entities from the chosen option. For example,
        /// PorSaldoPendienteDsc with balances 5, 20 and 10 yields 20, 10, 5. Pass the result to
        /// OrdenarEntidadesThenBy to add a second key.
        /// </summary>
        private static IOrderedEnumerable<Entidad> OrdenarEntidadesBy(List<Entidad> lista_entidades,
                                                                      ReporteDeudaOrdenEntidades orden_entidad)
        {
            try
            {
                switch (orden_entidad)
                {
                    case ReporteDeudaOrdenEntidades.PorRazonSocial:
                        return lista_entidades.OrderBy(e => e.Rsocial);
                    case ReporteDeudaOrdenEntidades.PorFantasia:
                        return lista_entidades.OrderBy(e => e.Fantasia);
                    case ReporteDeudaOrdenEntidades.PorCodigo:
                        return lista_entidades.OrderBy(e => e.Codigo);
                    case ReporteDeudaOrdenEntidades.PorSaldoPendienteAsc:
                        return lista_entidades.OrderBy(e => e.Saldo);
                    case ReporteDeudaOrdenEntidades.PorSaldoPendienteDsc:
                        return lista_entidades.OrderByDescending(e => e.Saldo);
                    case ReporteDeudaOrdenEntidades.PorProvincia:
                        return lista_entidades.OrderBy(e => e.Provincia.Nombre);
                    case ReporteDeudaOrdenEntidades.PorRepresentante:
                        return lista_entidades.OrderBy(e => e.Representante.Nombre);
                    default:
                        break;
                }
            }
            catch { }

            // Reached when the option matches no case or building the query throws. Every path
            // therefore returns an ordered sequence, here ordered by Id.
            return lista_entidades.OrderBy(e => e.Id);
        }
        /// <summary>
        /// Adds a secondary key to an existing ordering, using the same mapping as
        /// OrdenarEntidadesBy. For example, PorProvincia followed by PorRazonSocial sorts by
        /// province and then by company name within each province.
        /// </summary>
        private static IOrderedEnumerable<Entidad> OrdenarEntidadesThenBy(IOrderedEnumerable<Entidad> lista_entidades,
                                                                          ReporteDeudaOrdenEntidades orden_entidad)
        {
            try
            {
                switch (orden_entidad)
                {
                    case ReporteDeudaOrdenEntidades.PorRazonSocial:
                        return lista_entidades.ThenBy(e => e.Rsocial);
                    case ReporteDeudaOrdenEntidades.PorFantasia:
                        return lista_entidades.ThenBy(e => e.Fantasia);
                    case ReporteDeudaOrdenEntidades.PorCodigo:
                        return lista_entidades.ThenBy(e => e.Codigo);
                    case ReporteDeudaOrdenEntidades.PorSaldoPendienteAsc:
                        return lista_entidades.ThenBy(e => e.Saldo);
                    case ReporteDeudaOrdenEntidades.PorSaldoPendienteDsc:
                        return lista_entidades.ThenByDescending(e => e.Saldo);
                    case ReporteDeudaOrdenEntidades.PorProvincia:
                        return lista_entidades.ThenBy(e => e.Provincia.Nombre);
                    case ReporteDeudaOrdenEntidades.PorRepresentante:
                        return lista_entidades.ThenBy(e => e.Representante.Nombre);
                    default:
                        break;
                }
            }
            catch { }

            // Falls back to Id as the tie-breaker key when no option applies.
            return lista_entidades.ThenBy(e => e.Id);
        }
        #region Eventos
        public static void DeudaPendiente_SubreportProcessing(object sender,
                                                              Microsoft.Reporting.WinForms.SubreportProcessingEventArgs e)
        {
            // The subreport number is the last character of its report path, so a path ending in 2
            // selects index 2 of every multi-value parameter below. Only one digit is read, and a
            // non-digit final character makes int.Parse throw.
            int num_reporte = int.Parse(e.ReportPath.Last().ToString());
            decimal saldo_inicial =
                decimal.Parse(e.Parameters[Instalador.Configuracion.ReportesExternos.Delta.DeudaPendiente.SaldoInicial]
                                                      .Values[num_reporte]);
            // This value is later passed to the loader as SaldoMayorQue. decimal.Parse reads it
            // with the current culture's separators.
            decimal saldo_final =
                decimal.Parse(e.Parameters[Instalador.Configuracion.ReportesExternos.Delta.DeudaPendiente.SaldoFinal]
                                                      .Values[num_reporte]);

            // This stays MaxValue when FechaHasta is absent, cannot be parsed, or reading it
            // throws.
            DateTime fecha_hasta = DateTime.MaxValue;
            try
            {
                // The reset is needed because DateTime.TryParse writes DateTime.MinValue to its
                // out value on failure. When the parameter is missing, the condition is false and
                // the MaxValue default is kept.
                if (e.Parameters.Any(p => p.Name == Instalador.Configuracion.ReportesExternos.Delta.DeudaPendiente.FechaHasta)
                    ? !DateTime.TryParse(e.Parameters[Instalador.Configuracion.ReportesExternos.Delta.DeudaPendiente
                                                                                               .FechaHasta]
                                                                    .Values[num_reporte],
                                      out fecha_hasta)
                    : false)
                {
                    fecha_hasta = DateTime.MaxValue;
                }
            }
            catch { }

            bool incluir_excluidos = Configuracion.ReportesExternos.Delta.DeudaPendiente.IncluirExcluidos;
            List<ReporteDeudaPendiente.ReporteDeudaPendiente_FilasDocumentos> filas_documentos =
                new List<ReporteDeudaPendiente.ReporteDeudaPendiente_FilasDocumentos>();

            ReporteDeudaPor deuda_por;
            try
            {
                // Any failure here falls back to Ventas. This covers a missing parameter and a
                // name that is not a ReporteDeudaPor member.
                deuda_por = (ReporteDeudaPor)
                    Enum.Parse(typeof(ReporteDeudaPor),
                               e.Parameters[Instalador.Configuracion.ReportesExternos.Delta.DeudaPendiente
                                                                                          .DeudaPor]
                                .Values[num_reporte]);
            }
            catch
            {
                deuda_por = ReporteDeudaPor.Ventas;
            }

            // Ventas and Compras each get their own list of document types. Every other kind,
            // Remitos included, uses the combined sales-and-purchases list.
            List<Documento.TipoDocum> tipos_documentos =
                deuda_por == ReporteDeudaPor.Ventas ? documentos_deuda_por_ventas :
                (deuda_por == ReporteDeudaPor.Compras ? documentos_deuda_por_compras :
                                                        documentos_deuda_por_ventas_compras);
            // The loader takes the types to leave out, so the accepted list is turned into the set
            // of types to omit.
            List<Documento.TipoDocum> tipos_documentos_omitidos =
                DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(tipos_documentos);

            // Remitos and any other value outside Ventas and Compras get Todas.
            DeltaGestion.Objetos.ReporteCuentaCorriente.TipoOperacion tipo_operacion = ObtenerTipoOperacionPorTipoReporteDeuda(deuda_por);

            // Only the cut-off date, the omitted types and the balance threshold vary per
            // subreport. The other loader arguments are fixed. With CargarEntidad false, the rows
            // are built from document fields alone.
            List<Documento> docums =
                DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.ParaReportes, FDesde: null, FHasta: fecha_hasta,
                                                  Omitidos: tipos_documentos_omitidos, SaldoMayorQue: saldo_final,
                                                  tipo_emision: PuntoVenta.TipoEmision.Todos,
                                                  ReportaIVA: false, CargarEntidad: false,
                                                  letra: null,
                                                  regimen: Documento.RegimenDocumento.Todos, CargarTributos: false, id_usuario_sistema: 0);

            // If the result is null or empty, filas_documentos stays empty. The data source is
            // still added below, so the subreport receives an empty table.
            if (docums != null && docums.Count > 0)
            {
                foreach (Documento docum in docums)
                {
                    #region Preparacion y agregado de cada fila de la lista 'filas_documentos'
                    // The pending amount of Remito and Presupuesto documents is negated, so 150
                    // becomes -150.
                    if (docum.Tipo_docum == (short)Documento.TipoDocum.Remito ||
                        docum.Tipo_docum == (short)Documento.TipoDocum.Remito ||
                        docum.Tipo_docum == (short)Documento.TipoDocum.Presupuesto)
                    {
                        docum.Pendiente = decimal.Zero - docum.Pendiente;
                    }

                    switch (deuda_por)
                    {
                        case ReporteDeudaPor.Remitos:
                            if (docum.Tipo_docum == (short)Documento.TipoDocum.Remito ||
                                docum.Tipo_docum == (short)Documento.TipoDocum.Remito)
                            {
                                docum.Total = decimal.Zero - docum.Total;
                                docum.Pendiente = decimal.Zero - docum.Pendiente;
                            }
                            break;
                        default:
                            break;
                    }

                    // Every field is stored as text. Amounts use the system numeric format with
                    // the current country's culture. The document label joins the description,
                    // letter and printed number with single spaces.
                    ReporteDeudaPendiente.ReporteDeudaPendiente_FilasDocumentos fila = new ReporteDeudaPendiente.ReporteDeudaPendiente_FilasDocumentos()
                    {
                        fecha = docum.Fecha.ToStringForTextBox(),
                        vencimiento = docum.Vencimiento.ToStringForTextBox(),
                        tipo_docum = string.Concat(docum.Tipo_docum_desc, " ", docum.Letra, " ", docum.Impreso_formateado),
                        total = docum.Total.ToString(Configuracion.FormatoNumericoSistema,
                                                     Configuracion.PaisActual.ObtenerBaseCultureInfoID10()),
                        pendiente = docum.Pendiente.ToString(Configuracion.FormatoNumericoSistema,
                                                             Configuracion.PaisActual.ObtenerBaseCultureInfoID10())
                    };
                    filas_documentos.Add(fila);
                    #endregion
                }
            }

            // The rows must be registered under the dataset name declared in the subreport
            // definition. Otherwise the viewer will not bind them.
            e.DataSources.Add(new Microsoft.Reporting.WinForms
                                          .ReportDataSource(Instalador.Configuracion.ReportesExternos.Delta.DeudaPendiente
                                                                                    .NombreDataSetConFilasDocums,
                                                            filas_documentos));
        }
        #endregion

        /// <summary>
        /// Item description lengths passed to the report viewer; 0 keeps descriptions whole.
        /// </summary>
        public static class AlcanceColumnas
        {
            public const int InvetarioDesapareceFecha = 0;
        }

        /// <summary>
        /// Names declared in the debt subreport definition: its parameters and its dataset.
        /// </summary>
        private static class Instalador
        {
            internal static class Configuracion
            {
                internal static class ReportesExternos
                {
                    internal static class Delta
                    {
                        internal static class DeudaPendiente
                        {
                            /// <summary>
                            /// Each constant must match a parameter name in the subreport
                            /// definition exactly. Each parameter holds one value per subreport,
                            /// read by num_reporte.
                            /// </summary>
                            internal const string SaldoInicial = "SaldoInicial";
                            internal const string SaldoFinal = "SaldoFinal";
                            internal const string FechaHasta = "FechaHasta";
                            internal const string DeudaPor = "DeudaPor";
                            /// <summary>
                            /// The dataset name is shared with Utils.NombreDataSource rather than
                            /// declared separately.
                            /// </summary>
                            internal const string NombreDataSetConFilasDocums = Utils.NombreDataSource;
                        }
                    }
                }
            }
        }
    }
}
