/*
 * Business layer for recurring services. It loads services from the DataTables returned by
 * ServicioRecurrenteDAO into ServicioRecurrente objects and their items, saves and deletes them,
 * and works out billing periods. Every load goes through CompletarDatosServicio, which by default
 * also pulls in the service's items through CargarItems and builds its last invoice document.
 * ObtenerServiciosRecurrentesFacturables runs one query per periodicity and passes each result
 * through CombinarServiciosRecurrentes, which filters them and merges them into one list. The
 * static provincias_agentes list is shared by the tax helpers, and those helpers return only
 * defaults until ObtenerProvinciasAgentes has filled it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DeltaGestion.Objetos;
using DeltaGestion.DAO;

namespace DeltaGestion.Negocio
{
    public partial class ServicioRecurrenteNegocio
    {
        #region DEFINICION

        /// <summary>
        /// Selects which DAO query the loaders run. Entidad has the same value as EntidadID, so a
        /// switch case on EntidadID also matches Entidad. Only ObtenerServicio handles Id, and only
        /// ObtenerServiciosRecurrentes handles the other values.
        /// </summary>
        public enum ObtenerServicioRecurrentePor
        {
            Id,
            PeriodicidadyUltimaFactura,
            PeriodicidadyUltimoHasta,
            EntidadID,
            Todos,
            // Names the callers use for the same loads.
            Entidad = EntidadID
        }

        /// <summary>
        /// Provinces flagged Es_agente, shared by every caller of the static tax helpers. The list
        /// starts empty and only ObtenerProvinciasAgentes replaces it. Until that has run with a
        /// non-empty DatosGenerales.provincias, montoMinimoPercepcionIIBB returns 0 and
        /// provinciaAgente returns a new Provincia.
        /// </summary>
        private static List<Objetos.Provincia> provincias_agentes = new List<Provincia>();

        #endregion

        #region SECCION SERVICIOS

        /// <summary>
        /// Fills the given object in place and returns the same instance. The caller sets
        /// servicio.Id first, and the matching row then overwrites the object's fields, items
        /// included.
        /// </summary>
        public static ServicioRecurrente ObtenerServicio(ServicioRecurrente servicio, ObtenerServicioRecurrentePor por)
        {
            DataTable resultado = new DataTable();
            // Only Id has a case here. Any other value leaves resultado as an empty table, so the
            // service comes back with Id -1, just as when no row matches.
            switch (por)
            {
                case ObtenerServicioRecurrentePor.Id:
                    resultado = ServicioRecurrenteDAO.CargarPorID(servicio.Id);
                    break;
            }

            // Id -1 is the not-found marker for callers. A null table from the DAO and an empty
            // table both lead to it.
            if (resultado != null)
            {
                if (resultado.Rows.Count > 0)
                {
                    CompletarDatosServicio(resultado.Rows[0], servicio, true);
                }
                else
                    servicio.Id = -1;
            }
            else
                servicio.Id = -1;

            return servicio;
        }

        public static List<ServicioRecurrente> ObtenerServiciosRecurrentes(ObtenerServicioRecurrentePor por,object param1 = null, object param2 = null)
        {
            List<ServicioRecurrente> servicios = new List<ServicioRecurrente>();

            DataTable resultado = new DataTable();
            switch (por)
            {
                case ObtenerServicioRecurrentePor.Todos:
                    resultado = ServicioRecurrenteDAO.ObtenerServiciosRecurrentes();
                    break;
                case ObtenerServicioRecurrentePor.PeriodicidadyUltimaFactura:
                    resultado = ServicioRecurrenteDAO.CargarPorPeriodicidadFechaUltimaFacturaMenorIgual((ServicioRecurrente.Periodicidad)param1, Convert.ToDateTime(param2));
                    break;
                case ObtenerServicioRecurrentePor.PeriodicidadyUltimoHasta:
                    // This branch takes its date from Configuracion.FechaActual rather than from
                    // param2, so any date a caller passes has no effect on this query.
                    resultado = ServicioRecurrenteDAO.CargarPorPeriodicidadFechaUltimoHasta((ServicioRecurrente.Periodicidad)param1, Configuracion.FechaActual);
                    break;
                case ObtenerServicioRecurrentePor.EntidadID:
                    resultado = ServicioRecurrenteDAO.CargarPorEntidad(Convert.ToInt32(param1));
                    break;
            }

            if (resultado != null)
            {
                if (resultado.Rows.Count > 0)
                {
                    // Each row becomes a new ServicioRecurrente filled with the
                    // CompletarDatosServicio defaults. Every service therefore costs one more
                    // query for its items, plus the construction of its last invoice Documento.
                    foreach (DataRow fila in resultado.Rows)
                    {
                        ServicioRecurrente servicio = new ServicioRecurrente();

                        CompletarDatosServicio(fila, servicio);
                        servicios.Add(servicio);
                    }
                }
            }

            return servicios;
        }

        #endregion

        #region FUNCIONES UTILES

        /// <summary>
        /// Returns the last day of the month one period before Configuracion.FechaActual.
        /// CalcularProximoPeriodo uses it when a service has no last date. Example: with the
        /// current month 5 and Trimestral, AddMonths(-3) lands in month 2, and the result is day 28
        /// or 29 of month 2. A periodicity with no case, such as QUINCENAL, stays in the current
        /// month and gets that month's last day.
        /// </summary>
        private static DateTime CalcularAnteriorPeriodoVirtual(ServicioRecurrente.Periodicidad periodicidad, ServicioRecurrente.Ciclo ciclo)
        {
            DateTime fecha_actual = Configuracion.FechaActual;
            DateTime fecha_anterior = fecha_actual;
            switch (periodicidad)
            {
                case ServicioRecurrente.Periodicidad.Mensual:
                    fecha_anterior = fecha_actual.AddMonths(-1);
                    break;
                case ServicioRecurrente.Periodicidad.Bimestral:
                    fecha_anterior = fecha_actual.AddMonths(-2);
                    break;
                case ServicioRecurrente.Periodicidad.Trimestral:
                    fecha_anterior = fecha_actual.AddMonths(-3);
                    break;
                case ServicioRecurrente.Periodicidad.Cuatrimestral:
                    fecha_anterior = fecha_actual.AddMonths(-4);
                    break;
                case ServicioRecurrente.Periodicidad.Semestral:
                    fecha_anterior = fecha_actual.AddMonths(-6);
                    break;
                case ServicioRecurrente.Periodicidad.Anual:
                    fecha_anterior = fecha_actual.AddMonths(-12);
                    break;
            }
            return new DateTime(fecha_anterior.Year, fecha_anterior.Month, DateTime.DaysInMonth(fecha_anterior.Year, fecha_anterior.Month));
        }

        /// <summary>
        /// Picks a periodicity from the length of a date range. For example, 30 days falls in the
        /// first branch (Mensual), 45 days in Bimestral and 200 days in Anual.
        /// </summary>
        public static ServicioRecurrente.Periodicidad ObtenerPeriodicidadDesdeFechas(DateTime servicio_desde, DateTime servicio_hasta)
        {
            ServicioRecurrente.Periodicidad periodicidad = ServicioRecurrente.Periodicidad.Mensual;

            // The day count is mapped to a periodicity by ranges. Anything of 28 days or less, or
            // over 366, stays Mensual. 63 to 93 days gives Trimestral and 94 to 124 days gives
            // Cuatrimestral.
            int dias = Utils.ObtenerTotalDias(servicio_desde,servicio_hasta, true);
            if (dias > 28 && dias <= 31)
            {
                periodicidad = ServicioRecurrente.Periodicidad.Mensual;
            }
            else if (dias > 31 && dias <= 62) /*menos o igual a bimestre*/
            {
                periodicidad = ServicioRecurrente.Periodicidad.Bimestral;
            }
            else if (dias > 62 && dias <= 93) /*mayor a bimestre y menor o igual a trimestre*/
            {
                periodicidad = ServicioRecurrente.Periodicidad.Trimestral;
            }
            else if (dias > 93 && dias <= 124) /*mayor a trimestre y menor o igual a cuatrimestre*/
            {
                periodicidad = ServicioRecurrente.Periodicidad.Cuatrimestral;
            }
            else if (dias > 124 && dias <= 186) /*mayor a cuatrimestre y menor o igual a semestre*/
            {
                periodicidad = ServicioRecurrente.Periodicidad.Semestral;
            }
            else if (dias > 186 && dias <= 366) /*mayor a semestre y menor o igual a anual*/
            {
                periodicidad = ServicioRecurrente.Periodicidad.Anual;
            }

            return periodicidad;
        }

        /// <summary>
        /// Adds one period to ultima_fecha to get the next period date. With resta_ultimo_dia set,
        /// the result moves back one day, so it marks the end of the period rather than the start
        /// of the next. AddMonths keeps the day number and clamps it to the length of the target
        /// month.
        /// </summary>
        public static DateTime CalcularProximoPeriodo(ServicioRecurrente.Periodicidad periodicidad, ServicioRecurrente.Ciclo ciclo, DateTime ultima_fecha, bool resta_ultimo_dia = false)
        {
            // DateTime.MinValue, or any year up to 1500, counts as never billed, and the date is
            // replaced by the end of the month one period back. Trace for Mensual with the current
            // month 5 and no flag: the previous period ends on day 30 of month 4, and adding one
            // month gives day 30 of month 5, not that month's last day. With resta_ultimo_dia set,
            // this path subtracts a day here and again at the end.
            if (ultima_fecha == DateTime.MinValue || ultima_fecha.Year <= 1500)
            {
                ultima_fecha = CalcularAnteriorPeriodoVirtual(periodicidad, ciclo);
                if(resta_ultimo_dia)
                    ultima_fecha = ultima_fecha.AddDays(-1);
            }

            DateTime fecha_proximo_periodo = ultima_fecha;
            // QUINCENAL, and any other periodicity without a case, leaves the date unchanged,
            // apart from the final one-day subtraction.
            switch (periodicidad)
            {
                case ServicioRecurrente.Periodicidad.Mensual:
                    fecha_proximo_periodo = ultima_fecha.AddMonths(1);
                    break;
                case ServicioRecurrente.Periodicidad.Bimestral:
                    fecha_proximo_periodo = ultima_fecha.AddMonths(2);
                    break;
                case ServicioRecurrente.Periodicidad.Trimestral:
                    fecha_proximo_periodo = ultima_fecha.AddMonths(3);
                    break;
                case ServicioRecurrente.Periodicidad.Cuatrimestral:
                    fecha_proximo_periodo = ultima_fecha.AddMonths(4);
                    break;
                case ServicioRecurrente.Periodicidad.Semestral:
                    fecha_proximo_periodo = ultima_fecha.AddMonths(6);
                    break;
                case ServicioRecurrente.Periodicidad.Anual:
                    fecha_proximo_periodo = ultima_fecha.AddYears(1);
                    break;
            }

            if (resta_ultimo_dia)
            {
                return fecha_proximo_periodo.AddDays(-1);
            }

            return fecha_proximo_periodo;
        }

        #endregion

        #region IMPUESTOS

        /// <summary>
        /// When DocumentoNegocio.puedoDiscriminarIVA allows it, the document's Iva_discriminado
        /// flag is brought in line with its entity's flag, in either direction. When it does not
        /// allow it, the flag is forced to false whatever the entity says. NuevoDocumento.Entidad
        /// must be set on the first path. The method only reads and sets fields through the ref
        /// parameter and never replaces the reference itself.
        /// </summary>
        private static void ComprobarIVADiscriminado(ref Documento NuevoDocumento)
        {
            if (DocumentoNegocio.puedoDiscriminarIVA(false, string.Empty))
            {
                if (NuevoDocumento.Entidad.Iva_discriminado && !NuevoDocumento.Iva_discriminado)
                {
                    NuevoDocumento.Iva_discriminado = true;
                }

                if (!NuevoDocumento.Entidad.Iva_discriminado && NuevoDocumento.Iva_discriminado)
                {
                    NuevoDocumento.Iva_discriminado = false;
                    return;
                }
            }
            else if (NuevoDocumento.Iva_discriminado)
            {
                NuevoDocumento.Iva_discriminado = false;
            }
        }

        /// <summary>
        /// Goes through every agent province and keeps the Monto_minimo_p of the last one whose
        /// Nombre is empty. It returns 0 when the list is empty or when no province matches.
        /// </summary>
        private static decimal montoMinimoPercepcionIIBB()
        {
            decimal monto_minimo = 0;

            if (provincias_agentes != null && provincias_agentes.Count > 0)
            {
                foreach (Provincia provincia in provincias_agentes)
                {
                    if (provincia.Nombre == string.Empty)
                        monto_minimo = provincia.Monto_minimo_p;
                }
            }

            return monto_minimo;
        }

        /// <summary>
        /// Returns the first agent province in list order, or a new default Provincia when the list
        /// is empty, so callers never get null from here.
        /// </summary>
        private static Provincia provinciaAgente()
        {
            Provincia provincia = new Provincia();

            if (provincias_agentes != null && provincias_agentes.Count > 0)
            {
                provincia = provincias_agentes[0];
            }

            return provincia;
        }

        /// <summary>
        /// Rebuilds the shared list from DatosGenerales.provincias, keeping only provinces with
        /// Es_agente set. If the source is null or empty, the previous list is kept rather than
        /// cleared.
        /// </summary>
        private static void ObtenerProvinciasAgentes()
        {
            if (DatosGenerales.provincias != null && DatosGenerales.provincias.Count > 0)
            {
                provincias_agentes = DatosGenerales.provincias.Where(p => p.Es_agente).ToList();
            }
        }

        /// <summary>
        /// Maps an item's VAT rate to its configured perception rate. Only exact decimal matches
        /// count, and decimal equality ignores trailing zeros, so 10.50m matches 10.5m. Every other
        /// rate, 27 and 0 included, gives 0.
        /// </summary>
        private static decimal ObtenerAlicuotaPercepIVA(decimal iva_item)
        {
            if (iva_item == 10.5m)
                return Configuracion.Parametros.Percepcion_iva_105;

            if (iva_item == 21m)
                return Configuracion.Parametros.Percepcion_iva_21;

            return decimal.Zero;
        }

        #endregion

        #region FACTURAS

        /// <summary>
        /// Gathers the services due for billing. For each of six periodicities it queries the DAO
        /// with a cutoff one period before Configuracion.FechaActual, then merges the six lists in
        /// a fixed order. Automatic billing switches the query kind to PeriodicidadyUltimoHasta,
        /// whose branch does not read the cutoff dates computed here.
        /// </summary>
        public static List<ServicioRecurrente> ObtenerServiciosRecurrentesFacturables(bool esFacturacionAutomatica = false)
        {
            List<ServicioRecurrente> servicios_facturables = new List<ServicioRecurrente>();

            List<ServicioRecurrente> servicios_facturables_analizar = new List<ServicioRecurrente>();
            DateTime fecha_actual = Configuracion.FechaActual;
            // AddMonths clamps to the length of the month. From day 31 of a month, the monthly
            // cutoff therefore falls on day 30 of the previous month, or on day 28 or 29 when that
            // month is February.
            DateTime UltimaFechaMensual = fecha_actual.AddMonths(-1);
            DateTime UltimaFechaBimestral = fecha_actual.AddMonths(-2);
            DateTime UltimaFechaTrimestral = fecha_actual.AddMonths(-3);
            DateTime UltimaFechaCuatrimestral = fecha_actual.AddMonths(-4);
            DateTime UltimaFechaSemestral = fecha_actual.AddMonths(-6);
            DateTime UltimaFechaAnual = fecha_actual.AddMonths(-12);

            ServicioRecurrenteNegocio.ObtenerServicioRecurrentePor consulta_por = ObtenerServicioRecurrentePor.PeriodicidadyUltimaFactura;
            if (esFacturacionAutomatica)
                consulta_por = ObtenerServicioRecurrentePor.PeriodicidadyUltimoHasta;

            // There is no query for QUINCENAL, so this method never returns services with that
            // periodicity.
            List<ServicioRecurrente> servicios_mensuales_encontrados = ServicioRecurrenteNegocio.ObtenerServiciosRecurrentes(consulta_por, ServicioRecurrente.Periodicidad.Mensual, UltimaFechaMensual);
            List<ServicioRecurrente> servicios_bimensuales_encontrados = ServicioRecurrenteNegocio.ObtenerServiciosRecurrentes(consulta_por, ServicioRecurrente.Periodicidad.Bimestral, UltimaFechaBimestral);
            List<ServicioRecurrente> servicios_trimestrales_encontrados = ServicioRecurrenteNegocio.ObtenerServiciosRecurrentes(consulta_por, ServicioRecurrente.Periodicidad.Trimestral, UltimaFechaTrimestral);
            List<ServicioRecurrente> servicios_cuatrimestrales_encontrados = ServicioRecurrenteNegocio.ObtenerServiciosRecurrentes(consulta_por, ServicioRecurrente.Periodicidad.Cuatrimestral, UltimaFechaCuatrimestral);
            List<ServicioRecurrente> servicios_semestrales_encontrados = ServicioRecurrenteNegocio.ObtenerServiciosRecurrentes(consulta_por, ServicioRecurrente.Periodicidad.Semestral, UltimaFechaSemestral);
            List<ServicioRecurrente> servicios_anuales_encontrados = ServicioRecurrenteNegocio.ObtenerServiciosRecurrentes(consulta_por, ServicioRecurrente.Periodicidad.Anual, UltimaFechaAnual);

            // The merge order sets the list order, with monthly services first and annual services
            // last. A service returned by more than one query is kept only once, at its first
            // position.
            CombinarServiciosRecurrentes(servicios_mensuales_encontrados, ref servicios_facturables_analizar);
            CombinarServiciosRecurrentes(servicios_bimensuales_encontrados, ref servicios_facturables_analizar);
            CombinarServiciosRecurrentes(servicios_trimestrales_encontrados, ref servicios_facturables_analizar);
            CombinarServiciosRecurrentes(servicios_cuatrimestrales_encontrados, ref servicios_facturables_analizar);
            CombinarServiciosRecurrentes(servicios_semestrales_encontrados, ref servicios_facturables_analizar);
            CombinarServiciosRecurrentes(servicios_anuales_encontrados, ref servicios_facturables_analizar);

            servicios_facturables.AddRange(servicios_facturables_analizar);

            return servicios_facturables;
        }

        /// <summary>
        /// Adds each active service to servicios_facturables unless a service with the same Id is
        /// already there. Services with Mes_vencido set are held back until
        /// Configuracion.FechaActual is later than Ultimo_periodo_hasta plus the period's day
        /// count. The additions change the list object itself, so they do not depend on the ref
        /// keyword.
        /// </summary>
        private static void CombinarServiciosRecurrentes(List<ServicioRecurrente> servicios_encontrados, ref List<ServicioRecurrente> servicios_facturables)
        {
            foreach (ServicioRecurrente servicio in servicios_encontrados)
            {
                if (servicio.Mes_vencido)
                {
                    // Fixed day counts approximate each period. Periodicities not listed keep the
                    // 30-day default.
                    int dias = 30;
                    switch (servicio.Periodicidad_servicio)
                    {
                        case ServicioRecurrente.Periodicidad.Mensual:
                            dias = 30;
                            break;
                        case ServicioRecurrente.Periodicidad.Bimestral:
                            dias = 60;
                            break;
                        case ServicioRecurrente.Periodicidad.Trimestral:
                            dias = 90;
                            break;
                        case ServicioRecurrente.Periodicidad.Cuatrimestral:
                            dias = 120;
                            break;
                        case ServicioRecurrente.Periodicidad.QUINCENAL:
                            dias = 15;
                            break;
                        case ServicioRecurrente.Periodicidad.Semestral:
                            dias = 180;
                            break;
                        case ServicioRecurrente.Periodicidad.Anual:
                            dias = 365;
                            break;
                    }


                    DateTime fecha_actual = Configuracion.FechaActual;
                    // Example: for a Bimestral service, the limit is 60 days after
                    // Ultimo_periodo_hasta. The service is skipped up to and including that day
                    // and included from the next day on.
                    DateTime fecha_vencimiento = servicio.Ultimo_periodo_hasta.AddDays(dias);
                    if (fecha_actual <= fecha_vencimiento)
                        continue;
                }

                // Inactive services are dropped even when they are due.
                if (servicio.Activo)
                {
                    // A linear scan for each service keeps only the first copy of each Id, so the
                    // cost grows with the square of the list size.
                    if(servicios_facturables.Count(s => s.Id == servicio.Id) < 1)
                        servicios_facturables.Add(servicio);
                }
            }
        }

        #endregion

        #region ITEMS

        /// <summary>
        /// Loads a service's items, assigns them to servicio.Items and returns the same list. An
        /// empty result still sets Items to an empty list, replacing whatever it held before.
        /// </summary>
        public static List<ServicioRecurrenteItem> CargarItems(ServicioRecurrente servicio)
        {
            List<ServicioRecurrenteItem> items_servicio = new List<ServicioRecurrenteItem>();

            DataTable resultado = ServicioRecurrenteDAO.CargarItemsServicio(servicio);
            if (resultado.Rows.Count > 0)
            {
                foreach (DataRow registro in resultado.Rows)
                {
                    ServicioRecurrenteItem item = new ServicioRecurrenteItem();

                    CompletarDatosItem(registro, item);
                    items_servicio.Add(item);
                }
            }

            servicio.Items = items_servicio;
            return items_servicio;
        }

        #endregion

        #region FUNCIONES DE ABM

        /// <summary>
        /// Inserts when Id is 0 or less and updates otherwise. Items are synced only if the service
        /// has a positive Id afterwards, so an insert that returns 0 or less leaves items
        /// untouched. Removals run before AsociarItems. Returns the final Id, which the insert path
        /// also writes back to servicio.
        /// </summary>
        public static int GuardarServicio(ServicioRecurrente servicio, List<ServicioRecurrenteItem> items_removidos = null)
        {
            if (servicio.Id > 0)
            {
                ServicioRecurrenteDAO.Actualizar(servicio);
            }
            else
            {
                 servicio.Id = ServicioRecurrenteDAO.Insertar(servicio);
            }

            if (servicio.Id > 0)
            {
                if(items_removidos != null)
                    RemoverItems(items_removidos);
                AsociarItems(servicio);
            }

            return servicio.Id;
        }

        /// <summary>
        /// Deletes each listed item through ServicioRecurrenteDAO.EliminarItemAsociado, one call
        /// per item, in list order.
        /// </summary>
        private static void RemoverItems(List<ServicioRecurrenteItem> items_removidos)
        {
            foreach (ServicioRecurrenteItem item in items_removidos)
            {
                ServicioRecurrenteDAO.EliminarItemAsociado(item);
            }
        }

        /// <summary>
        /// Items with a positive Id are updated, and all others are inserted under servicio.Id. A
        /// null Items list skips this step entirely.
        /// </summary>
        private static void AsociarItems(ServicioRecurrente servicio)
        {
            if (servicio.Items != null)
            {
                foreach (ServicioRecurrenteItem item in servicio.Items)
                {
                    if (item.Id > 0)
                    {
                        ServicioRecurrenteDAO.ActualizarItemAsociado(item);
                    }
                    else
                    {
                        ServicioRecurrenteDAO.AsociarItem(servicio.Id, item);
                    }
                }
            }
        }

        /// <summary>
        /// Passes the whole object to ServicioRecurrenteDAO.Eliminar. Nothing on servicio is
        /// changed here, not even its Id.
        /// </summary>
        public static void EliminarServicio(ServicioRecurrente servicio)
        {
            ServicioRecurrenteDAO.Eliminar(servicio);
        }

        #endregion

        #region FUNCIONES DE PERSONALIZADAS

        /// <summary>
        /// Copies one service row into servicio. Each column is applied only when it is not DBNull,
        /// so null columns leave the object's current values. ENTIDAD_RSOCIAL and ENTIDAD_FANTASIA
        /// are optional and checked with Columns.Contains; every other column read here must exist,
        /// or the DataRow indexer throws. The CargarItems parameter hides the method of the same
        /// name, which is why the call below names the class.
        /// </summary>
        private static void CompletarDatosServicio(DataRow row, ServicioRecurrente servicio, bool CargarItems = true, bool CargarUltimaFactura = true)
        {
            if (row["ID"] != DBNull.Value)
            {
                servicio.Id = Convert.ToInt32(row["ID"]);
            }
            if (row["ID_ENTIDAD"] != DBNull.Value)
            {
                // Each row creates a new Entidad holding only its Id, and the optional name
                // columns fill it in when present.
                servicio.Entidad = new Entidad() { Id = Convert.ToInt32(row["ID_ENTIDAD"]) };
                if (row.Table.Columns.Contains("ENTIDAD_RSOCIAL"))
                {
                    if (row["ENTIDAD_RSOCIAL"] != DBNull.Value)
                    {
                        servicio.Entidad.Rsocial = Convert.ToString(row["ENTIDAD_RSOCIAL"]);
                    }
                }
                if (row.Table.Columns.Contains("ENTIDAD_FANTASIA"))
                {
                    if (row["ENTIDAD_FANTASIA"] != DBNull.Value)
                    {
                        servicio.Entidad.Fantasia = Convert.ToString(row["ENTIDAD_FANTASIA"]);
                    }
                }
            }
            if (row["NOMBRE"] != DBNull.Value)
            {
                servicio.Nombre = Convert.ToString(row["NOMBRE"]);
            }

            if (row["ID_PERIODICIDAD_SERVICIO"] != DBNull.Value)
            {
                // These values are stored as integers read with Convert.ToInt16 and cast straight
                // to the enums, with no range check against the enum members.
                servicio.Periodicidad_servicio = (ServicioRecurrente.Periodicidad)Convert.ToInt16(row["ID_PERIODICIDAD_SERVICIO"]);
            }
            if (row["ID_CICLO_SERVICIO"] != DBNull.Value)
            {
                servicio.Ciclo_servicio = (ServicioRecurrente.Ciclo)Convert.ToInt16(row["ID_CICLO_SERVICIO"]);
            }

            if (row["MES_VENCIDO"] != DBNull.Value)
            {
                servicio.Mes_vencido = Convert.ToBoolean(row["MES_VENCIDO"]);
            }

            if (row["FECHA_ULTIMA_FACTURA"] != DBNull.Value)
            {
                servicio.Fecha_ultima_factura = Convert.ToDateTime(row["FECHA_ULTIMA_FACTURA"]);
            }

            if (row["ULTIMO_PERIODO_HASTA"] != DBNull.Value)
            {
                servicio.Ultimo_periodo_hasta = Convert.ToDateTime(row["ULTIMO_PERIODO_HASTA"]);
            }

            // With CargarUltimaFactura false, only the invoice Id is kept and the full Documento
            // is not built. With it true, the six-argument Documento constructor is used with
            // every flag false.
            if (row["ID_ULTIMA_FACTURA"] != DBNull.Value)
            {
                int doc_id = Convert.ToInt32(row["ID_ULTIMA_FACTURA"]);
                if (CargarUltimaFactura)
                    servicio.Ultima_factura = new Documento(doc_id, false, false, false, false, false);
                else
                    servicio.Ultima_factura = new Documento() { Id = doc_id };
            }

            if (row["ACTIVO"] != DBNull.Value)
            {
                servicio.Activo = Convert.ToBoolean(row["ACTIVO"]);
            }

            // CargarItems assigns servicio.Items itself, so the list it returns is not needed
            // here.
            if (CargarItems)
            {
                List<ServicioRecurrenteItem> items = ServicioRecurrenteNegocio.CargarItems(servicio);
            }
        }

        /// <summary>
        /// Copies one item row into item, column by column, skipping DBNull values. All ten columns
        /// must exist in the table. ID_UNIDAD_MEDIDA, ID_LISTA_PRECIO and POSICION are read with
        /// Convert.ToInt16, so values outside the Int16 range throw OverflowException.
        /// </summary>
        private static void CompletarDatosItem(DataRow registro, ServicioRecurrenteItem item)
        {
            if (registro["ID"] != DBNull.Value)
            {
                item.Id = Convert.ToInt32(registro["ID"]);
            }

            if (registro["ID_ARTICULO"] != DBNull.Value)
            {
                item.Id_articulo = Convert.ToInt32(registro["ID_ARTICULO"]);
            }

            if (registro["CANTIDAD"] != DBNull.Value)
            {
                item.Cantidad = Convert.ToDecimal(registro["CANTIDAD"]);
            }

            if (registro["ID_UNIDAD_MEDIDA"] != DBNull.Value)
            {
                item.Id_unidad_medida = Convert.ToInt16(registro["ID_UNIDAD_MEDIDA"]);
            }

            if (registro["ID_LISTA_PRECIO"] != DBNull.Value)
            {
                item.Id_lista_precio = Convert.ToInt16(registro["ID_LISTA_PRECIO"]);
            }

            if (registro["TEXTO"] != DBNull.Value)
            {
                item.Texto = Convert.ToString(registro["TEXTO"]);
            }

            if (registro["FECHA_DESDE"] != DBNull.Value)
            {
                item.Fecha_desde = Convert.ToDateTime(registro["FECHA_DESDE"]);
            }

            if (registro["FECHA_HASTA"] != DBNull.Value)
            {
                item.Fecha_hasta = Convert.ToDateTime(registro["FECHA_HASTA"]);
            }

            if (registro["POSICION"] != DBNull.Value)
            {
                item.Posicion = Convert.ToInt16(registro["POSICION"]);
            }

            if (registro["NUNCA_FACTURADO"] != DBNull.Value)
            {
                item.Nunca_facturado = Convert.ToBoolean(registro["NUNCA_FACTURADO"]);
            }

        }

        #endregion
    }
}
