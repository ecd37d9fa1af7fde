/*
 * Loads entity records from EntidadDAO tables into Entidad objects, saves and deletes them
 * together with their phones and emails, and runs balance upkeep over many entities. Both
 * CargarEntidades overloads pick a DAO query from the Cargar value and pass each resulting DataRow
 * to CompletarDatosEntidad. That method copies the non-null columns into the object and fetches
 * related records according to the Carga* flags. Saving writes the entity row first, so a new Id
 * exists before the child records are stored under it. RecalcularSaldosPendientes chains the list
 * loads with Reportes.ReporteCuentaCorriente and DocumentoNegocio and logs each stage through
 * Configuracion.GrabarLogSistema.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DeltaGestion.Objetos;
using DeltaGestion.DAO;
namespace DeltaGestion.Negocio
{
    /// <summary>
    /// Holds no state of its own. Every working method is static, and the only shared data it reads
    /// besides DAO results is the cached DatosGenerales.provincias list.
    /// </summary>
    public class EntidadNegocio
    {
        /// <summary>
        /// Selects which query CargarEntidades runs. The second group of names are aliases with the
        /// same values as the first, so a caller passing PorCodigo lands in the Por_Codigo case.
        /// Not every value has a case in both overloads. An unhandled value leaves the table null,
        /// so the single overload returns the input entity untouched and the list overload returns
        /// an empty list.
        /// </summary>
        public enum Cargar
        {
            Por_Codigo,
            Por_Cuit,
            Por_ID,
            Por_BusquedaRSocial,
            Por_SaldoMayorQue,
            Por_SaldoDistintoQue,
            Con_Movimientos,
            Con_MovimientosNoAsociados,
            Ultima_Ingresada,
            Por_IDSiguiente,
            Por_IDAnterior,
            Primera_Ingresada,
            API_Sincronizables,
            Todas,
            Agentes,
            // Names the callers use for the same loads.
            PorCodigo = Por_Codigo, EntidadCodigo = Por_Codigo, PorCuit = Por_Cuit, PorId = Por_ID, Primero = Primera_Ingresada, Ultimo = Ultima_Ingresada, Siguiente = Por_IDSiguiente, Anterior = Por_IDAnterior, Todo = Todas, ConMovimientos = Con_Movimientos, EntidadesPorDeudaPendiente = Por_SaldoMayorQue
        }

        public EntidadNegocio()
        {
        }

        /// <summary>
        /// Returns the first cell of the count query. The result is 0 when the table has no rows or
        /// when any exception is thrown, including the cast error Convert.ToInt32 raises on a
        /// DBNull cell, so callers get 0 both for an empty store and for a failed query.
        /// </summary>
        public static int ContarEntidades()
        {
            int existe = 0;
            try
            {
                DataTable tabla = EntidadDAO.Contar();
                if (tabla.Rows.Count > 0)
                {
                    existe = Convert.ToInt32(tabla.Rows[0][0]);
                }
            }
            catch { }
            return existe;
        }

        /// <summary>
        /// Same pattern as ContarEntidades: the first cell of the DAO result, or 0 on an empty
        /// table or any exception. Example: if the query returns 125 in its first cell, the result
        /// is 125.
        /// </summary>
        public static int ObtenerUltimoCodigoNumerico()
        {
            int numero = 0;
            try
            {
                DataTable tabla = EntidadDAO.ObtenerUltimoCodigoNumerico();
                if (tabla.Rows.Count > 0)
                {
                    numero = Convert.ToInt32(tabla.Rows[0][0]);
                }
            }
            catch { }
            return numero;
        }

        /// <summary>
        /// Loads a single entity. For code, CUIT, ID and name search, the key is read from the
        /// passed entidad and the same instance is filled in place and returned. The navigation
        /// cases (next, previous, first, last) replace it with a fresh Entidad, so no field of the
        /// current record carries into the loaded one. Only the first row is used, even when a name
        /// search matches several. The Carga* flags go straight to CompletarDatosEntidad to switch
        /// related lookups on or off.
        /// </summary>
        public static IEntidad CargarEntidades(Entidad entidad, Cargar por, bool CargaTelefonos = true, bool CargaProvincia = true, bool CargaPais = true, bool CargaCondicionVenta = true, bool CargaListaPrecio = true, bool CargaRepresentante = true)
        {
            DataTable tabla = null;
            switch (por)
            {
                case Cargar.Por_Codigo:
                    {
                        tabla = EntidadDAO.CargarPorCodigo(entidad.Codigo);
                        break;
                    }
                case Cargar.Por_Cuit:
                    {
                        tabla = EntidadDAO.CargarPorCUIT(entidad.Cuit);
                        break;
                    }
                case Cargar.Por_ID:
                    {
                        tabla = EntidadDAO.CargarPorID(entidad.Id);
                        break;
                    }
                case Cargar.Por_IDSiguiente:
                    {
                        // Next by Id wraps around. When no row follows the current Id, the first
                        // inserted entity is loaded instead, so stepping past the last record
                        // returns to the start.
                        tabla = EntidadDAO.CargarPorIDSiguiente(entidad.Id);
                        // The fresh instance is created only after the query, because the current
                        // Id was still needed as the query argument.
                        entidad = new Entidad();
                        if (tabla.Rows.Count == 0)
                        {
                            tabla = EntidadDAO.CargarPrimeroInsertado();
                        }
                        break;
                    }
                case Cargar.Por_IDAnterior:
                    {
                        // Mirrors the next case: with nothing before the current Id, it wraps to
                        // the last inserted entity.
                        tabla = EntidadDAO.CargarPorIDAnterior(entidad.Id);
                        entidad = new Entidad();
                        if (tabla.Rows.Count == 0)
                        {
                            tabla = EntidadDAO.CargarUltimaInsertado();
                        }
                        break;
                    }
                case Cargar.Primera_Ingresada:
                    {
                        tabla = EntidadDAO.CargarPrimeroInsertado();
                        entidad = new Entidad();
                        break;
                    }
                case Cargar.Por_BusquedaRSocial:
                    {
                        // A name search can return many rows. This overload keeps only the first,
                        // while the list overload keeps them all.
                        tabla = EntidadDAO.CargarBusquedaRSocial(entidad.Rsocial);
                        break;
                    }

                case Cargar.Ultima_Ingresada:
                    {
                        tabla = EntidadDAO.CargarUltimaInsertado();
                        entidad = new Entidad();
                        break;
                    }
            }
            // When nothing matched, the entity is returned as it was: the caller's object
            // unchanged for key lookups, or an empty new Entidad for the navigation cases.
            if ((tabla != null) && (tabla.Rows.Count > 0))
            {
                CompletarDatosEntidad(tabla.Rows[0], entidad, CargaTelefonos, CargaProvincia, CargaPais, CargaCondicionVenta, CargaListaPrecio, CargaRepresentante);
            }
            return entidad;
        }

        /// <summary>
        /// Loads lists of entities. Phones and price list are loaded only in the two balance cases;
        /// every other case fills rows without related lookups. Con_Movimientos and
        /// Con_MovimientosNoAsociados build each item through the Entidad(int, ...) constructor
        /// from the "entidad" column, and Agentes filters rows in memory. Those cases return early
        /// when they produce results; all other cases share the loop at the end.
        /// </summary>
        public static List<Entidad> CargarEntidades(Cargar por, string busqueda = null, decimal saldo = 0, string filtro1 = null, string filtro2 = null, string filtro3 = null)
        {
            DataTable tabla = null;
            List<Entidad> entidades = new List<Entidad>();
            // Both flags start false and are set true only by the balance cases. They feed the
            // shared loop below and the Agentes call.
            bool CargaTelefonos = (false);
            bool CargaListaPrecio = (false);
            switch (por)
            {
                case Cargar.Todas:
                    {
                        tabla = EntidadDAO.CargarTodos();
                        break;
                    }
                case Cargar.Por_BusquedaRSocial:
                    {
                        tabla = EntidadDAO.CargarBusquedaRSocial(busqueda);
                        break;
                    }
                // Reached also through the alias EntidadesPorDeudaPendiente. The saldo argument is
                // the threshold passed to the DAO together with the three filters.
                case Cargar.Por_SaldoMayorQue:
                    {
                        tabla = EntidadDAO.CargarSaldoMayorQue(saldo, filtro1, filtro2, filtro3, false);
                        CargaTelefonos = true;
                        CargaListaPrecio = true;
                        break;
                    }
                case Cargar.Por_SaldoDistintoQue:
                    {
                        // RecalcularSaldosPendientes calls this case with saldo 0.
                        tabla = EntidadDAO.CargarSaldoDistintoQue(saldo);
                        CargaTelefonos = true;
                        CargaListaPrecio = true;
                        break;
                    }
                case Cargar.Con_Movimientos:
                    {
                        tabla = EntidadDAO.CargarConMovimientoCuentaCorriente();
                        if (tabla != null)
                        {
                            if (tabla.Rows.Count > 0)
                            {
                                foreach (DataRow fila in tabla.Rows)
                                {
                                    // Only the Id is taken from the row. The five false arguments
                                    // go to the Entidad constructor, whose loading is defined in
                                    // the Entidad class.
                                    Entidad entidad = new Entidad(Convert.ToInt32(fila["entidad"]), false, false, false, false, false);
                                    entidades.Add(entidad);
                                }
                                // Returning here skips the shared full-row loop below for this
                                // table. An empty or null table falls through to the break
                                // instead, and the method ends with an empty list.
                                return entidades;
                            }
                        }
                        break;
                    }
                case Cargar.Con_MovimientosNoAsociados:
                    {
                        tabla = EntidadDAO.CargarEntidadesConMovimientosNoAsociados();
                        if (tabla != null)
                        {
                            if (tabla.Rows.Count > 0)
                            {
                                foreach (DataRow fila in tabla.Rows)
                                {
                                    Entidad entidad = new Entidad(Convert.ToInt32(fila["entidad"]), false, false, false, false, false);
                                    entidades.Add(entidad);
                                }
                                return entidades;
                            }
                        }
                        break;
                    }
                case Cargar.API_Sincronizables:
                    {
                        tabla = EntidadDAO.CargarPorAPI_Sincronizables(busqueda);
                        break;
                    }
                case Cargar.Agentes:
                    {
                        // The entities of the provinces marked as collection agents (Es_agente).
                        tabla = EntidadDAO.CargarTodos();
                        if (tabla != null)
                        {
                            foreach (DataRow fila in tabla.Rows)
                            {
                                // A row qualifies when its province column is not null and a
                                // province with that Id is marked Es_agente in
                                // DatosGenerales.provincias. Example: a row with Id_provincia 2 is
                                // kept only if the list holds a province with Id 2 and Es_agente
                                // true. The null test comes first so that Convert.ToInt16 never
                                // sees DBNull.
                                if (DBNull.Value != fila["Id_provincia"] && DatosGenerales.provincias.Any(p => p.Es_agente && p.Id == Convert.ToInt16(fila["Id_provincia"])))
                                {
                                    Entidad entidad = new Entidad();
                                    // Every related lookup is off here, because both Carga flags
                                    // are still false when this case runs.
                                    CompletarDatosEntidad(fila, entidad, CargaTelefonos, false, false, CargaListaPrecio, false, false);
                                    entidades.Add(entidad);
                                }
                            }
                        }
                        // Returns even when tabla is null, which gives an empty list.
                        return entidades;
                    }
            }
            // Shared path for Todas, name search, both balance queries and API_Sincronizables.
            // Each row becomes a new Entidad, with the province, country, sale condition and
            // representative lookups switched off.
            if ((tabla != null) && (tabla.Rows.Count > 0))
            {
                foreach (DataRow fila in tabla.Rows)
                {
                    DataRow registro = tabla.Rows[tabla.Rows.IndexOf(fila)];
                    Entidad entidad = new Entidad();
                    CompletarDatosEntidad(registro, entidad, CargaTelefonos, false, false, false, CargaListaPrecio, false);
                    entidades.Add(entidad);
                }
            }
            return entidades;
        }

        /// <summary>
        /// Finds the most recent pending invoice for the entity. DocumentoNegocio.CargarDocumentos
        /// takes a list of types to omit, which is derived from an accepted list holding only
        /// Factura. Dates are left open and the emission type is Fiscal. Among documents whose
        /// Pendiente is not zero, the latest Fecha wins, and ties go to the highest Id. Example:
        /// two pending invoices on the same day with Ids 10 and 12 give Id 12. Returns null when
        /// nothing is pending or when any exception occurs.
        /// </summary>
        public static Documento ObtenerUltimaFacturaPendiente(Entidad entidad)
        {
            Documento ultimoDocumento = null;
            try
            {
                List<Documento.TipoDocum> TipoDocumsAceptados = new List<Documento.TipoDocum>();
                TipoDocumsAceptados.Add(Documento.TipoDocum.Factura);
                List<Documento.TipoDocum> TipoDocumsOmitidos = DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(TipoDocumsAceptados);
                var facturas = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.Por_EntidadYFechaYTipo, entidad.Id, new DateTime?(), new DateTime?(), TipoDocumsOmitidos, 0, false, 0, DeltaGestion.Objetos.PuntoVenta.TipoEmision.Fiscal, false, false, false, false, null, false, Documento.RegimenDocumento.Normal, false, 0, null);
                // Pendiente != 0 keeps negative amounts as well as positive ones.
                var documentos = facturas.Where(f => f.Pendiente != 0).ToList();
                if ((documentos != null) && (documentos.Count > 0))
                {
                    ultimoDocumento = documentos.OrderBy(f => f.Fecha).ThenBy(f => f.Id).LastOrDefault();
                }
            }
            catch { }
            return ultimoDocumento;
        }

        /// <summary>
        /// Builds a display name. The branch is chosen by the exact runtime type, so subclasses of
        /// Entidad or Proveedor, and any other IEntidad implementation, match neither branch and
        /// get an empty string. Example for Entidad: Codigo "C01", blank Rsocial and Fantasia
        /// "Kiosco" give "C01 - Kiosco". With no code and no names, the result stays empty.
        /// </summary>
        public static string ObtenerMejorNombre(IEntidad interface_entidad)
        {
            //Prioridad a qué devolver
            //Codigo + Rsocial / Codigo + Fantasia / Rsocial / Fantasia / Codigo
            string nombre = string.Empty;
            if (interface_entidad.GetType() == typeof(Entidad))
            {
                if (!string.IsNullOrWhiteSpace(interface_entidad.Codigo))
                {
                    nombre = interface_entidad.Codigo;
                    if (!string.IsNullOrWhiteSpace(interface_entidad.Rsocial))
                    {
                        nombre = nombre + " - " + interface_entidad.Rsocial;
                    }
                    else if (!string.IsNullOrWhiteSpace(interface_entidad.Fantasia))
                    {
                        nombre = nombre + " - " + interface_entidad.Fantasia;
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(interface_entidad.Rsocial))
                    {
                        nombre = interface_entidad.Rsocial;
                    }
                    else if (!string.IsNullOrWhiteSpace(interface_entidad.Fantasia))
                    {
                        nombre = interface_entidad.Fantasia;
                    }
                }
            }
            // For a supplier the Fantasia name leads and the Rsocial follows in parentheses, each
            // only if it is not blank. Codigo and Cuit are used only when both names are blank.
            // Examples: Fantasia "Delta" with Rsocial "Delta SA" gives "Delta (Delta SA)"; only
            // Rsocial gives "Delta SA"; no names with Codigo "P7" and Cuit 123 gives "P7 - 123".
            if (interface_entidad.GetType() == typeof(Proveedor))
            {
                bool encerrarFantasiaEntreParentesis = false;
                bool encerrarRSocialEntreParentesis = false;
                if (!string.IsNullOrWhiteSpace(interface_entidad.Fantasia))
                {
                    nombre = interface_entidad.Fantasia;
                    encerrarFantasiaEntreParentesis = true;
                }
                if (!string.IsNullOrWhiteSpace(interface_entidad.Rsocial))
                {
                    encerrarRSocialEntreParentesis = true;
                    if (encerrarFantasiaEntreParentesis)
                    {
                        nombre += " (";
                    }
                    nombre += interface_entidad.Rsocial;
                    if (encerrarFantasiaEntreParentesis)
                    {
                        nombre += ")";
                    }
                }
                if ((!encerrarFantasiaEntreParentesis) && (!encerrarRSocialEntreParentesis))
                {
                    if (!string.IsNullOrWhiteSpace(interface_entidad.Codigo))
                    {
                        nombre = interface_entidad.Codigo;
                    }
                    // Cuit is a long, and zero or a negative value is treated as absent.
                    if (interface_entidad.Cuit > 0)
                    {
                        if (!string.IsNullOrWhiteSpace(nombre))
                        {
                            nombre += " - ";
                        }
                        long cuit = interface_entidad.Cuit;
                        nombre += cuit.ToString();
                    }
                }
            }
            return nombre;
        }

        /// <summary>
        /// Returns the raw table only for Todas. Every other value gives null, which callers must
        /// handle.
        /// </summary>
        public static DataTable TablaEntidades(Cargar por)
        {
            DataTable tabla = null;
            if (por == Cargar.Todas)
            {
                tabla = EntidadDAO.CargarTodos();
            }
            return tabla;
        }

        /// <summary>
        /// Inserts when Id is zero or negative and stores the Id returned by EntidadDAO.Insertar on
        /// the object. This must happen before the phone and email loops, because they save each
        /// child under entidad.Id. Phones and emails are then saved or deleted one at a time
        /// through TablasGeneralesNegocio.
        /// </summary>
        public static void GuardarEntidad(Entidad entidad)
        {
            if (entidad.Id > 0)
            {
                EntidadDAO.Actualizar(entidad);
            }
            else
            {
                entidad.Id = EntidadDAO.Insertar(entidad);
            }
            if (entidad.Telefonos != null)
            {
                foreach (EntidadTelefono telefono in entidad.Telefonos)
                {
                    // A phone whose _tempID was cleared (removed in the form) is deleted; every
                    // other phone is saved.
                    if (telefono._tempID != string.Empty)
                    {
                        TablasGeneralesNegocio.GuardarTelefono(telefono, entidad.Id);
                    }
                    else
                    {
                        TablasGeneralesNegocio.BorrarTelefono(telefono);
                    }
                }
            }
            if ((entidad.Emails != null) && (entidad.Emails.Count() > 0))
            {
                foreach (EntidadEmail email in entidad.Emails)
                {
                    // Emails use an Eliminado flag instead of the _tempID marker that phones use:
                    // flagged emails are deleted and the rest are saved.
                    if (email.Eliminado == false)
                    {
                        TablasGeneralesNegocio.GuardarEmail(email, entidad.Id);
                    }
                    else
                    {
                        TablasGeneralesNegocio.BorrarEmail(email);
                    }
                }
            }
        }
        /// <summary>
        /// Does nothing for an unsaved entity (Id below 1). Children are deleted before the entity
        /// row, using only the phone and email lists already on the object. Records that were not
        /// loaded into those lists are not removed by these loops.
        /// </summary>
        public static void EliminarEntidad(Entidad entidad)
        {
            if (entidad.Id < 1)
            {
                return;
            }
            if (entidad.Telefonos != null)
            {
                foreach (EntidadTelefono telefono in entidad.Telefonos)
                {
                    TablasGeneralesNegocio.BorrarTelefono(telefono);
                }
            }
            if ((entidad.Emails != null) && (entidad.Emails.Count() > 0))
            {
                foreach (EntidadEmail email in entidad.Emails)
                {
                    TablasGeneralesNegocio.BorrarEmail(email);
                }
            }
            EntidadDAO.Eliminar(entidad);
        }
        /// <summary>
        /// Delegates entirely to the DAO; no phone or email lists are touched here.
        /// </summary>
        public static void EliminarTodasLasEntidades()
        {
            EntidadDAO.EliminarTodasLasEntidades();
        }
        /// <summary>
        /// Writes the Saldo already set on the object. An entity without a positive Id is ignored
        /// without any error.
        /// </summary>
        public static void ActualizarSaldo(Entidad entidad)
        {
            if (entidad.Id > 0)
            {
                EntidadDAO.ActualizarSaldo(entidad);
            }
        }

        /// <summary>
        /// Same guard as ActualizarSaldo: only entities with a positive Id are written.
        /// </summary>
        public static void ActualizarUltimaSincAPI(Entidad entidad)
        {
            if (entidad.Id > 0)
            {
                EntidadDAO.ActualizarUltimaSincAPI(entidad);
            }
        }

        /// <summary>
        /// Sets the same timestamp on every object in memory first, so the list matches what the
        /// DAO then writes in one call. A null or empty list returns before either step.
        /// </summary>
        public static void ActualizarUltimaSincAPI(List<Entidad> entidades, DateTime ultima_sinc_API)
        {
            if (entidades == null || entidades.Count() < 1)
                return;

            foreach (Entidad entidad in entidades)
            {
                entidad.Ultima_sinc_API = ultima_sinc_API;
            }

            EntidadDAO.ActualizarUltimaSincAPI(entidades, ultima_sinc_API);
        }

        /// <summary>
        /// Writes the Fecha_ingreso already on the object. CompletarDatosEntidad calls this when a
        /// loaded entity has no entry date.
        /// </summary>
        public static void ActualizarFechaIngreso(Entidad entidad)
        {
            if (entidad.Id > 0)
            {
                EntidadDAO.ActualizarFechaIngreso(entidad);
            }
        }
        /// <summary>
        /// Recomputes stored balances in two passes. The first pass runs every entity from
        /// Por_SaldoDistintoQue (saldo 0) through Reportes.ReporteCuentaCorriente with
        /// tipo_operacion and records its Id. The second pass checks each entity from
        /// Con_MovimientosNoAsociados that was not already handled for fiscal documents. When none
        /// are found, its balance is set to 0 and saved, with log lines before and after. The start
        /// and end of the whole run are logged as well.
        /// </summary>
        public static void RecalcularSaldosPendientes(ReporteCuentaCorriente.TipoOperacion tipo_operacion)
        {
            // Stays null, so the end date of the second-pass document query is left open.
            DateTime? fechafinDateTime = default(DateTime?);

            #region RECALCULO AUTOMÁTICO OPTIMO

            // Ids processed in the first pass. The second pass skips them, so no entity goes
            // through both passes.
            List<int> EntidadesRecalculadas = new List<int>();

            Configuracion.GrabarLogSistema("Recálculo Automático de saldos pendientes", false);

            #region RECALCULO AUTOMÁTICO - PRIMERA DE LA LISTA DE CUENTAS CORRIENTES NO OPTIMIZADA

            List<Entidad> entidadesconsaldo = CargarEntidades(EntidadNegocio.Cargar.Por_SaldoDistintoQue, null,0,null,null, null);
            if (entidadesconsaldo != null && entidadesconsaldo.Count() > 0)
            {
                Configuracion.GrabarLogSistema("Recálculo automático - Se incluye la primer cuenta con saldo pendiente: " + entidadesconsaldo.Count().ToString() + " cuentas a procesar.", false);
                foreach (Entidad entidad in entidadesconsaldo)
                {
                    DateTime? fechainicio = default(DateTime?);
                    DateTime? fechafin = default(DateTime?);
                    var reporte = Reportes.ReporteCuentaCorriente(entidad, true, true, fechainicio, fechafin, false, false, tipo_operacion);
                    EntidadesRecalculadas.Add(entidad.Id);
                }
            }
            else
            {
                Configuracion.GrabarLogSistema("Recálculo automático - No se incluye la primer cuenta con saldo pendiente: 0 cuentas a procesar.", false);
            }

            #endregion


            #region RECALCULO AUTOMÁTICO - SEGUNDA DE LA LISTA DE CUENTAS CORRIENTES NO OPTIMIZADA

            // These entities come from the Id-only constructor path in the list overload, not from
            // CompletarDatosEntidad.
            var todasentidades = CargarEntidades(EntidadNegocio.Cargar.Con_MovimientosNoAsociados, null,0,null,null, null);
            if (todasentidades != null && todasentidades.Count() > 0)
            {
                int contadorRecalculados = 0;
                foreach (Entidad entidad in todasentidades)
                {
                    if (!EntidadesRecalculadas.Contains(entidad.Id))
                    {
                        var TipoDocumsAceptados = new List<Documento.TipoDocum>();
                        TipoDocumsAceptados.Add(Documento.TipoDocum.Factura);
                        TipoDocumsAceptados.Add(Documento.TipoDocum.Factura);
                        TipoDocumsAceptados.Add(Documento.TipoDocum.Factura);
                        TipoDocumsAceptados.Add(Documento.TipoDocum.Factura);
                        TipoDocumsAceptados.Add(Documento.TipoDocum.Factura);
                        TipoDocumsAceptados.Add(Documento.TipoDocum.Factura);
                        // The omitted-types list is derived from the accepted list, as in
                        // ObtenerUltimaFacturaPendiente.
                        var TipoDocumsOmitidos = DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(TipoDocumsAceptados);
                        var facturas = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.Por_EntidadYFechaYTipo, entidad.Id, new DateTime?(), fechafinDateTime, TipoDocumsOmitidos, 0, false, 0, DeltaGestion.Objetos.PuntoVenta.TipoEmision.Fiscal, false, false, false, false, null, false, Documento.RegimenDocumento.Normal, false, 0, null);
                        // No documents were found for the entity. The old balance is logged, then
                        // reset to 0 and saved through ActualizarSaldo, which skips Ids below 1.
                        // Example: Id 15 with Saldo 250 logs 250 and then saves 0.
                        if (facturas == null || facturas.Count() == 0)
                        {
                            string[] miLog = new string[7];
                            miLog[0] = "Se ejecutaron recálculos innecesarios del saldo de las cuentas corrientes. Entidad: (";
                            miLog[1] = entidad.Id.ToString();
                            miLog[2] = " - ";
                            miLog[3] = entidad.Rsocial;
                            miLog[4] = " - Saldo anterior : ";
                            miLog[5] = (entidad.Saldo).ToString();
                            miLog[6] = ".";
                            Configuracion.GrabarLogSistema(string.Concat(miLog), false);
                            entidad.Saldo = 0;
                            ActualizarSaldo(entidad);
                            string[] miLog2 = new string[5];
                            miLog2[0] = "Corrija el saldo de la entidad. Entidad: (";
                            miLog2[1] = entidad.Id.ToString();
                            miLog2[2] = " - ";
                            miLog2[3] = entidad.Rsocial;
                            miLog2[4] = ".";
                            Configuracion.GrabarLogSistema(string.Concat(miLog2), false);
                            // Counts the balances reset in this pass. Any count above zero
                            // produces one summary log line after the loop.
                            contadorRecalculados += 1;
                        }
                    }
                }

                if (contadorRecalculados > 0) { 
                    Configuracion.GrabarLogSistema("Recálculo automático - Se ejecutaron más recálculos innecesarios de los esperados: " + contadorRecalculados.ToString(), false);
                }

            }


            #endregion

            #endregion

            Configuracion.GrabarLogSistema("Recálculo Automático de saldos pendientes completo", false);

        }

        /// <summary>
        /// Loads the documents whose business name matches no entity (Por_rsocialNoEnEntidades) and
        /// passes each one to DocumentoNegocio.AsociarEntidad. The date bounds are null and no type
        /// list is given. The grabalog flag only controls the log lines; the association runs
        /// either way.
        /// </summary>
        public static void AsociarEntidadesPreviamenteNoCargadas(bool grabalog = true)
        {

            #region RECALCULO AUTOMÁTICO DE ENTIDADES NO CARGADAS INICIALMENTE

            DateTime? fechafinDateTime = default(DateTime?);

            if (grabalog) Configuracion.GrabarLogSistema("Recálculo Automático de entidades no asociadas", false);


            #region RECALCULO AUTOMÁTICO - PRIMERA DE LA LISTA DE CUENTAS CORRIENTES NO OPTIMIZADA

            var documentos = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.Por_rsocialNoEnEntidades, 0, new DateTime?(), fechafinDateTime, null, 0, false, 0, DeltaGestion.Objetos.PuntoVenta.TipoEmision.Fiscal, false, false, false, false, null, false, Documento.RegimenDocumento.Normal, false, 0, null);
            if (documentos != null && documentos.Count() > 0)
            {
                if (grabalog) Configuracion.GrabarLogSistema("Recálculo automático - Se procesaron: " + documentos.Count().ToString() + " documentos no asociados.", false);
                foreach (Documento documento in documentos)
                {
                    DocumentoNegocio.AsociarEntidad(documento);
                }
            }
            else
            {
                if (grabalog) Configuracion.GrabarLogSistema("Recálculo automático - No hay documentos sin asociar.", false);
            }

            #endregion


            #endregion

            if (grabalog) Configuracion.GrabarLogSistema("Recálculo Automático de entidades no asociadas completo", false);
        }


        /// <summary>
        /// Recalculates one account by running the current-account report for it with null dates.
        /// Null or unsaved entities are skipped. Unlike the first pass of
        /// RecalcularSaldosPendientes, no operation type is passed.
        /// </summary>
        public static void RecalcularSaldoPendiente(Entidad entidad)
        {
            DateTime? fechafin = default(DateTime?);
            if (entidad!=null && entidad.Id > 0)
            {
                DateTime? fechainicio = default(DateTime?);
                fechafin = default(DateTime?);
                var reporte = Reportes.ReporteCuentaCorriente(entidad, true, true, fechainicio, fechafin, false, false);
            }
        }

        /// <summary>
        /// Copies one DataRow into entidad column by column. A DBNull column leaves that property
        /// as it was, so a reused object keeps its old values for those fields. Provincia and
        /// Representante end up non-null on every path; the price list gets a default only when
        /// CargaListaPrecio is true. Related lookups run only when their flag is on. The method can
        /// also write back: an entity with a positive Id and no entry date gets
        /// Configuracion.FechaActual saved.
        /// </summary>
        private static void CompletarDatosEntidad(DataRow registro, Entidad entidad, bool CargaTelefonos = true, bool CargaProvincia = true, bool CargaPais = true, bool CargaCondicionVenta = true, bool CargaListaPrecio = true, bool CargaRepresentante = true)
        {
            if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_ID])
            {
                entidad.Id = Convert.ToInt32(registro[Constantes.CAMPO_ENTIDAD_ID]);
            }
            if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_CODIGO])
            {
                entidad.Codigo = Convert.ToString(registro[Constantes.CAMPO_ENTIDAD_CODIGO]);
            }
            if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_CUIT])
            {
                entidad.Cuit = Convert.ToInt64(registro[Constantes.CAMPO_ENTIDAD_CUIT]);
            }
            if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_TIPO_INSCRIPCION])
            {
                entidad.Tipo_inscripcion = Convert.ToSByte(registro[Constantes.CAMPO_ENTIDAD_TIPO_INSCRIPCION]);
            }
            if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_RSOCIAL])
            {
                entidad.Rsocial = Convert.ToString(registro[Constantes.CAMPO_ENTIDAD_RSOCIAL]);
            }
            if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_FANTASIA])
            {
                entidad.Fantasia = Convert.ToString(registro[Constantes.CAMPO_ENTIDAD_FANTASIA]);
            }
            if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_DOMICILIO])
            {
                entidad.Domicilio = Convert.ToString(registro[Constantes.CAMPO_ENTIDAD_DOMICILIO]);
            }
            if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_COD_POST])
            {
                entidad.Cod_post = Convert.ToString(registro[Constantes.CAMPO_ENTIDAD_COD_POST]);
            }
            if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_LOCALIDAD])
            {
                entidad.Localidad = Convert.ToString(registro[Constantes.CAMPO_ENTIDAD_LOCALIDAD]);
            }

            // Removes the locality from the address text when it appears there. An exact-case
            // match removes it and keeps the original case, while a case-insensitive match
            // rewrites the whole address in upper case. Example: Domicilio "San Martin 100
            // Rosario" with Localidad "Rosario" becomes "San Martin 100"; with Localidad "ROSARIO"
            // it becomes "SAN MARTIN 100".
            if ((!string.IsNullOrWhiteSpace(entidad.Domicilio)) && (!string.IsNullOrWhiteSpace(entidad.Localidad)))
            {
                if (entidad.Domicilio.Contains(entidad.Localidad))
                {
                    entidad.Domicilio = entidad.Domicilio.Replace(entidad.Localidad, "").Trim();
                } else if (entidad.Domicilio.ToUpper().Contains(entidad.Localidad.ToUpper()))
                {
                    entidad.Domicilio = entidad.Domicilio.ToUpper().Replace(entidad.Localidad.ToUpper(), "").Trim();
                } else if (entidad.Localidad.Contains(" - "))
                {
                    var localidadPrincipal = entidad.Localidad.Split(new char[] { '-' })[0].Trim();
                    if (entidad.Domicilio.ToUpper().Contains(" - " + localidadPrincipal.ToUpper()))
                    {
                        entidad.Domicilio = entidad.Domicilio.ToUpper().Replace(" - " + localidadPrincipal.ToUpper(), "").Trim();
                    } else if (entidad.Domicilio.ToUpper().Contains(localidadPrincipal.ToUpper()))
                    {
                        entidad.Domicilio = entidad.Domicilio.ToUpper().Replace(localidadPrincipal.ToUpper(), "").Trim();
                    }
                }
            }

            if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_ZONA])
            {
                entidad.Zona = Convert.ToString(registro[Constantes.CAMPO_ENTIDAD_ZONA]);
            }

            // With CargaProvincia set, the province is built from its Id by the Provincia(short)
            // constructor. Otherwise, when the query also returned the province name column, the
            // Id and name are taken straight from the row without a lookup.
            if (CargaProvincia)
            {
                if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_PROVINCIA])
                {
                    entidad.Provincia = new Provincia(Convert.ToInt16(registro[Constantes.CAMPO_ENTIDAD_PROVINCIA]));
                }
            }
            else if (registro.Table.Columns.Contains(Constantes.CAMPO_ENTIDAD_PROVINCIANOMBRE))
            {
                short Provincia_Id = 0;
                string Provincia_Nombre = string.Empty;
                if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_PROVINCIA])
                {
                    Provincia_Id = Convert.ToInt16(registro[Constantes.CAMPO_ENTIDAD_PROVINCIA]);
                }
                if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_PROVINCIANOMBRE])
                {
                    Provincia_Nombre = Convert.ToString(registro[Constantes.CAMPO_ENTIDAD_PROVINCIANOMBRE]);
                }
                entidad.Provincia = new Provincia() { Id = Provincia_Id, Nombre = Provincia_Nombre };
            }
            // Guarantees a non-null Provincia, left empty when neither path above set one.
            if (entidad.Provincia == null) { entidad.Provincia = new Provincia(); }
            if (CargaPais)
            {
                if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_PAIS])
                {
                    entidad.Pais = new Pais(Convert.ToSByte(registro[Constantes.CAMPO_ENTIDAD_PAIS]));
                }
            }
            if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_EMAIL])
            {
                entidad.Email = Convert.ToString(registro[Constantes.CAMPO_ENTIDAD_EMAIL]);
            }
            // Same two paths as the province. The cheaper path reads Id, code and name from the
            // row when the representative name column is present.
            if (CargaRepresentante)
            {
                if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_REPRESENTANTE])
                {
                    entidad.Representante = new Representante(Convert.ToInt16(registro[Constantes.CAMPO_ENTIDAD_REPRESENTANTE]));
                }
            }
            else if (registro.Table.Columns.Contains(Constantes.CAMPO_ENTIDAD_REPRESENTANTENOMBRE))
            {
                short Representante_Id = 0;
                string Representante_Codigo = string.Empty;
                string Representante_Nombre = string.Empty;
                if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_REPRESENTANTE])
                {
                    Representante_Id = Convert.ToInt16(registro[Constantes.CAMPO_ENTIDAD_REPRESENTANTE]);
                }
                if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_REPRESENTANTECODIGO])
                {
                    Representante_Codigo = Convert.ToString(registro[Constantes.CAMPO_ENTIDAD_REPRESENTANTECODIGO]);
                }
                if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_REPRESENTANTENOMBRE])
                {
                    Representante_Nombre = Convert.ToString(registro[Constantes.CAMPO_ENTIDAD_REPRESENTANTENOMBRE]);
                }
                entidad.Representante = new Representante() { Id = Representante_Id, Codigo = Representante_Codigo, Nombre = Representante_Nombre };
            }
            // Id 0 stands for no representative, so later code never meets a null Representante.
            if (entidad.Representante == null)
            {
                entidad.Representante = new Representante() { Id = 0 };
            }
            if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_INGRESO])
            {
                entidad.Fecha_ingreso = Convert.ToDateTime(registro[Constantes.CAMPO_ENTIDAD_INGRESO]);
            }
            if (CargaCondicionVenta)
            {
                if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_CONDICIONVENTA])
                {
                    entidad.Condicion_venta = new CondicionVenta(Convert.ToInt16(registro[Constantes.CAMPO_ENTIDAD_CONDICIONVENTA]));
                }
            }
            if (CargaListaPrecio)
            {
                if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_LISTAPRECIO])
                {
                    // The Id comes from the row; 15 and 1 are fixed arguments to the ListaPrecio
                    // constructor.
                    entidad.Lista_precio = new ListaPrecio(Convert.ToInt16(registro[Constantes.CAMPO_ENTIDAD_LISTAPRECIO]), 15, 1);
                }
            }
            // A missing price list, or one with Id 0, falls back to list 1 with the same fixed
            // arguments. So with CargaListaPrecio on, the entity always carries a price list.
            if (CargaListaPrecio)
            {
                if ((entidad.Lista_precio == null) || (entidad.Lista_precio.Id == 0))
                {
                    entidad.Lista_precio = new ListaPrecio(1, 15, 1);
                }
            }
            if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_DESCUENTO])
            {
                entidad.Descuento = Convert.ToDecimal(registro[Constantes.CAMPO_ENTIDAD_DESCUENTO]);
            }
            if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_SALDO])
            {
                entidad.Saldo = Convert.ToDecimal(registro[Constantes.CAMPO_ENTIDAD_SALDO]);
            }
            if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_ACTIVO])
            {
                entidad.Activo = Convert.ToBoolean(registro[Constantes.CAMPO_ENTIDAD_ACTIVO]);
            }
            if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_FACTURACION_RECURRENTE_AUTOMATICA])
            {
                entidad.Facturacion_recurrentes_automatica = Convert.ToBoolean(registro[Constantes.CAMPO_ENTIDAD_FACTURACION_RECURRENTE_AUTOMATICA]);
            }
            if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_UIF_INGRESOSDECLARADOS])
            {
                entidad.Uif_ingresos_declarados = Convert.ToDecimal(registro[Constantes.CAMPO_ENTIDAD_UIF_INGRESOSDECLARADOS]);
            }
            if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_UIF_DATOS])
            {
                entidad.Uif_datos = Convert.ToString(registro[Constantes.CAMPO_ENTIDAD_UIF_DATOS]);
            }
            if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_UIF_DATOSRECOLECTADOS])
            {
                entidad.Uif_datos_recolectados = Convert.ToBoolean(registro[Constantes.CAMPO_ENTIDAD_UIF_DATOSRECOLECTADOS]);
            }
            if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_OBSERVACIONES])
            {
                entidad.Observaciones = Convert.ToString(registro[Constantes.CAMPO_ENTIDAD_OBSERVACIONES]);
            }
            if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_EXCLUIR_LISTADO_DEUDA])
            {
                entidad.Excluir_listado_deuda_pendiente = Convert.ToBoolean(registro[Constantes.CAMPO_ENTIDAD_EXCLUIR_LISTADO_DEUDA]);
            }
            if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_FACTOR_CAMBIO])
            {
                entidad.Factor_cambio = Convert.ToDecimal(registro[Constantes.CAMPO_ENTIDAD_FACTOR_CAMBIO]);
            }
            if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_SINCAPI])
            {
                entidad.SincAPI = Convert.ToBoolean(registro[Constantes.CAMPO_ENTIDAD_SINCAPI]);
            }
            if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_ULTIMA_SINCAPI])
            {
                entidad.Ultima_sinc_API = Convert.ToDateTime(registro[Constantes.CAMPO_ENTIDAD_ULTIMA_SINCAPI]);
            }

            // The exclusion fields are read only when the query returned the ExclusionRetGanancias
            // column. The other three columns are read inside the same check, so any query
            // returning the first must return all four.
            if (registro.Table.Columns.Contains(Constantes.CAMPO_ENTIDAD_EXCLUSIONRETGANANCIAS))
            {
                if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_EXCLUSIONRETGANANCIAS])
                {
                    entidad.ExclusionRetGanancias = Convert.ToBoolean(registro[Constantes.CAMPO_ENTIDAD_EXCLUSIONRETGANANCIAS]);
                }
                if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_EXCLUSIONRETGANANCIAS_HASTA])
                {
                    entidad.ExclusionRetGanancias_Hasta = Convert.ToDateTime(registro[Constantes.CAMPO_ENTIDAD_EXCLUSIONRETGANANCIAS_HASTA]);
                }
                if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_EXCLUSIONPERCEPIVA])
                {
                    entidad.ExclusionPercepIVA = Convert.ToBoolean(registro[Constantes.CAMPO_ENTIDAD_EXCLUSIONPERCEPIVA]);
                }
                if (System.DBNull.Value != registro[Constantes.CAMPO_ENTIDAD_EXCLUSIONPERCEPIVA_HASTA])
                {
                    entidad.ExclusionPercepIVA_Hasta = Convert.ToDateTime(registro[Constantes.CAMPO_ENTIDAD_EXCLUSIONPERCEPIVA_HASTA]);
                }
            }

            // Phones are fetched by entidad.Id, so the Id column must already have been read
            // above. A row with a null Id queries with whatever Id the object already held.
            if (CargaTelefonos)
            {
                entidad.Telefonos = TablasGeneralesNegocio.ObtenerEntidadTelefonos(TablasGeneralesNegocio.ObtenerEntidadTelefonoPor.Entidad, entidad.Id);
            }
            // A missing entry date is filled in and saved during the load, so reading an entity
            // can write to the database. Unsaved entities (Id 0) are left alone.
            if (entidad.Fecha_ingreso == DateTime.MinValue)
            {
                if (entidad.Id > 0)
                {
                    entidad.Fecha_ingreso = Configuracion.FechaActual;
                    ActualizarFechaIngreso(entidad);
                }
            }
        }
    }
}
