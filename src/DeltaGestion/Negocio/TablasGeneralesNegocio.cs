/*
 * Maps general lookup tables (countries, provinces, VAT rates, sale conditions, localities,
 * payment methods, units of measure, currencies, price lists, phone types, and entity phones and
 * emails) between TablasGeneralesDAO, which returns DataTable results, and the domain objects in
 * DeltaGestion.Objetos. Most single-item loaders take a partly filled object, use an enum to
 * choose which of its fields drives the DAO query, and fill that same object from the first
 * returned row through a private CompletarDatos mapper. List loaders build a fresh object per row
 * with the same mapper. Every mapper copies only columns that are not DBNull, so a missing value
 * keeps whatever the object already held. Update and delete calls mostly run only for Id > 0, and
 * the Guardar methods choose update or insert by Id and write the new key back into the object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DeltaGestion.Objetos;
using DeltaGestion.DAO;
using System.ComponentModel;

namespace DeltaGestion.Negocio
{
    /// <summary>
    /// Every member is static and the class holds no fields, so the public constructor yields an
    /// instance with no state; calls can happen in any order.
    /// </summary>
    sealed class TablasGeneralesNegocio
    {
        #region PAISES
        /// <summary>
        /// COD_PAIS shares the value of Codigo (1), so a caller passing it reaches the Codigo case
        /// in ObtenerPais; switch cases must name only the canonical members, since two labels with
        /// the same value would not compile.
        /// </summary>
        public enum ObtenerPaisesPor
        {
            Id, Codigo,
            // Names the callers use for the same loads.
            COD_PAIS = Codigo
        }

        /// <summary>
        /// Empty, because all members are static and nothing needs setting up.
        /// </summary>
        public TablasGeneralesNegocio()
        {
        }

        /// <summary>
        /// Returns a new list, empty when the DAO table has no rows; row order is whatever order
        /// the DAO query returns.
        /// </summary>
        public static List<Pais> ObtenerPaises() {
            List<Pais> paises = new List<Pais>();
            DataTable paises_tabla = null;

            paises_tabla = TablasGeneralesDAO.ObtenerPaises();

            if (paises_tabla.Rows.Count > 0) {
                foreach (DataRow row in paises_tabla.Rows) {
                    Pais nuevo_pais = new Pais();

                    CompletarDatosPais(row, nuevo_pais);

                    paises.Add(nuevo_pais);
                }
            }

            return paises;
        }

        /// <summary>
        /// Fills the passed object in place and returns that same reference, so callers may ignore
        /// the return value; when no row matches, the object comes back with only the key it
        /// arrived with. The Id case reads pais.Id and the Codigo (or COD_PAIS) case reads
        /// pais.Codigo, so the caller must set that field first.
        /// </summary>
        public static Pais ObtenerPais(Pais pais, ObtenerPaisesPor por) {
            DataTable tabla = null;

            switch (por) {
                case ObtenerPaisesPor.Id:
                    tabla = TablasGeneralesDAO.ObtenerPaisPorID(pais.Id);
                    if (tabla.Rows.Count > 0) CompletarDatosPais(tabla.Rows[0], pais);
                    break;

                case ObtenerPaisesPor.Codigo:
                    tabla = TablasGeneralesDAO.ObtenerPaisPorCodigo(pais.Codigo);
                    if (tabla.Rows.Count > 0) CompletarDatosPais(tabla.Rows[0], pais);
                    break;
            }

            return pais;
        }

        /// <summary>
        /// The id goes through Convert.ToSByte, so only values from -128 to 127 fit; a stored id of
        /// 200 would raise an OverflowException here and abort the whole load, including list loads
        /// from ObtenerPaises.
        /// </summary>
        private static void CompletarDatosPais(DataRow registro, Pais pais) {
            if (DBNull.Value != registro["id"]) {
                pais.Id = Convert.ToSByte(registro["id"]);
            }

            if (DBNull.Value != registro["codigo"]) {
                pais.Codigo = (registro["codigo"]).ToString();
            }

            if (DBNull.Value != registro["nombre"]) {
                pais.Nombre = (registro["nombre"]).ToString();
            }
        }

        /// <summary>
        /// Gives the same DAO result as ObtenerPaises but as the raw table, for callers that work
        /// with rows and columns instead of Pais objects.
        /// </summary>
        public static DataTable ObtenerPaisesTabla() {
            return TablasGeneralesDAO.ObtenerPaises();
        }

        #endregion

        #region PROVINCIAS
        /// <summary>
        /// The alias CodigoProvincia_CodigoPais equals Codigo (1); a new member appended after it
        /// would implicitly get 2 and collide with Nombre, so new members belong before the alias
        /// or need an explicit value.
        /// </summary>
        public enum ObtenerProvinciasPor
        {
            Id, Codigo, Nombre,
            // Names the callers use for the same loads.
            CodigoProvincia_CodigoPais = Codigo
        }

        /// <summary>
        /// Same row-per-object pattern as ObtenerPaises, using CompletarDatosProvincia; an empty
        /// table gives an empty list.
        /// </summary>
        public static List<Provincia> ObtenerProvincias()
        {
            List<Provincia> provincias = new List<Provincia>();
            DataTable provincias_tabla = null;

            provincias_tabla = TablasGeneralesDAO.ObtenerProvincias();

            if (provincias_tabla.Rows.Count > 0)
            {
                foreach (DataRow row in provincias_tabla.Rows)
                {
                    Provincia nueva_provincia = new Provincia();

                    CompletarDatosProvincia(row, nueva_provincia);

                    provincias.Add(nueva_provincia);
                }
            }

            return provincias;
        }

        /// <summary>
        /// The key field must be set beforehand: Id for the Id case, Nombre for the Nombre case,
        /// and for the Codigo case both Codigo and provincia.Pais, because its Id limits the code
        /// search to one country. The object is filled in place from the first row only, and the
        /// null check skips filling when the enum value matches no case.
        /// </summary>
        public static Provincia ObtenerProvincia(Provincia provincia, ObtenerProvinciasPor por) {
            DataTable tabla = null;

            switch (por) {
                case ObtenerProvinciasPor.Id:
                    tabla = TablasGeneralesDAO.ObtenerProvinciaPorID(provincia.Id);
                    break;

                case ObtenerProvinciasPor.Codigo:
                    tabla = TablasGeneralesDAO.ObtenerProvinciaPorCodigo(provincia.Codigo, provincia.Pais.Id);
                    break;

                case ObtenerProvinciasPor.Nombre:
                    tabla = TablasGeneralesDAO.ObtenerProvinciaPorNombre(provincia.Nombre);
                    break;
            }

            if (tabla != null) {
                if (tabla.Rows.Count > 0) {
                    CompletarDatosProvincia(tabla.Rows[0], provincia);
                }
            }

            return provincia;
        }

        /// <summary>
        /// Only an existing province (Id &gt; 0) is sent to the DAO; a new one with Id 0 is ignored
        /// without an error, and no insert path exists here.
        /// </summary>
        public static void ActualizarProvincia(Provincia provincia) {
            if (provincia.Id > 0) TablasGeneralesDAO.ActualizarProvincia(provincia);
        }

        /// <summary>
        /// This and the following Actualizar methods share the same pattern: each forwards the
        /// whole object to the matching DAO method only when Id &gt; 0, so the caller must have
        /// loaded or set the Id first.
        /// </summary>
        public static void ActualizarProvinciaPorcentajeIIBB(Provincia provincia) {
            if (provincia.Id > 0) TablasGeneralesDAO.ActualizarProvinciaPorcentajeIIBB(provincia);
        }

        public static void ActualizarProvinciaAlicuotaPercepcion(Provincia provincia) {
            if (provincia.Id > 0) TablasGeneralesDAO.ActualizarProvinciaAlicuotaPercepcion(provincia);
        }

        public static void ActualizarProvinciaMontoMinimoPercepcion(Provincia provincia) {
            if (provincia.Id > 0) TablasGeneralesDAO.ActualizarProvinciaMontoMinimoPercepcion(provincia);
        }

        public static void ActualizarProvinciaAlicuotaRetencion(Provincia provincia) {
            if (provincia.Id > 0) TablasGeneralesDAO.ActualizarProvinciaAlicuotaRetencion(provincia);
        }

        public static void ActualizarProvinciaMontoMinimoRetencion(Provincia provincia)
        {
            if (provincia.Id > 0) TablasGeneralesDAO.ActualizarProvinciaMontoMinimoRetencion(provincia);
        }

        public static void ActualizarProvinciaEsAgente(Provincia provincia)
        {
            if (provincia.Id > 0) TablasGeneralesDAO.ActualizarProvinciaEsAgente(provincia);
        }

        /// <summary>
        /// Id and codigo_AFIP go through Convert.ToInt16, so values above 32767 throw; the rates
        /// and minimum amounts are read as decimal, and es_agente through Convert.ToBoolean, which
        /// accepts a bit or numeric column where zero means false.
        /// </summary>
        private static void CompletarDatosProvincia(DataRow registro, Provincia provincia) {
            if ((DBNull.Value != registro["id"]))
            {
                provincia.Id = Convert.ToInt16(registro["id"]);
            }

            if ((DBNull.Value != registro["codigo"]))
            {
                provincia.Codigo = registro["codigo"].ToString();
            }

            if ((DBNull.Value != registro["jurisdiccion"])) {
                provincia.Jurisdiccion = registro["jurisdiccion"].ToString();
            }

            if ((DBNull.Value != registro["nombre"]))
            {
                provincia.Nombre = registro["nombre"].ToString();
            }

            if ((DBNull.Value != registro["porcentaje_iibb"]))
            {
                provincia.Porcentaje_iibb = Convert.ToDecimal(registro["porcentaje_iibb"]);
            }

            if ((DBNull.Value != registro["alicuota_p"]))
            {
                provincia.Alicuota_p = Convert.ToDecimal(registro["alicuota_p"]);
            }

            if ((DBNull.Value != registro["alicuota_r"])) {
                provincia.Alicuota_r = Convert.ToDecimal(registro["alicuota_r"]);
            }

            if ((DBNull.Value != registro["monto_minimo_p"])) {
                provincia.Monto_minimo_p = Convert.ToDecimal(registro["monto_minimo_p"]);
            }

            if ((DBNull.Value != registro["monto_minimo_r"])) {
                provincia.Monto_minimo_r = Convert.ToDecimal(registro["monto_minimo_r"]);
            }

            if ((DBNull.Value != registro["es_agente"])) {
                provincia.Es_agente = Convert.ToBoolean(registro["es_agente"]);
            }

            if ((DBNull.Value != registro["codigo_AFIP"]))
            {
                provincia.Codigo_AFIP = Convert.ToInt16(registro["codigo_AFIP"]);
            }
        }
        #endregion

        #region IVAS
        /// <summary>
        /// PORCENTAJE is an alias with the value of Porcentaje, so it reaches the same switch case
        /// in ObtenerIVA.
        /// </summary>
        public enum ObtenerIVAPor
        {
            Id, Porcentaje,
            // Names the callers use for the same loads.
            PORCENTAJE = Porcentaje
        }

        /// <summary>
        /// For the Porcentaje case the lookup uses iva.Porcentaje as the key, so a rate of 21 finds
        /// the first row the DAO returns for 21; the passed object is filled in place and also
        /// returned.
        /// </summary>
        public static IVA ObtenerIVA(IVA iva, ObtenerIVAPor por) {
            DataTable tabla = null;

            switch (por) {
                case ObtenerIVAPor.Id:
                    tabla = TablasGeneralesDAO.ObtenerIVAPorID(iva.Id);
                    if (tabla.Rows.Count > 0) CompletarDatosIVA(tabla.Rows[0], iva);
                    break;

                case ObtenerIVAPor.Porcentaje:
                    tabla = TablasGeneralesDAO.ObtenerIVAPorPorcentaje(iva.Porcentaje);
                    if (tabla.Rows.Count > 0) CompletarDatosIVA(tabla.Rows[0], iva);
                    break;
            }

            return iva;
        }

        /// <summary>
        /// Id and orden go through Convert.ToInt16; subtipo and identificacion_interna are copied
        /// as text, and each field is left unchanged when its column is DBNull.
        /// </summary>
        private static void CompletarDatosIVA(DataRow registro, IVA iva) {
            if ((DBNull.Value != registro["id"])) {
                iva.Id = Convert.ToInt16(registro["id"]);
            }

            if ((DBNull.Value != registro["nombre"])) {
                iva.Nombre = registro["nombre"].ToString();
            }

            if ((DBNull.Value != registro["porcentaje"])) {
                iva.Porcentaje = Convert.ToDecimal(registro["porcentaje"]);
            }

            if ((DBNull.Value != registro["subtipo"])) {
                iva.Subtipo = registro["subtipo"].ToString();
            }

            if ((DBNull.Value != registro["identificacion_interna"])) {
                iva.Identificacion_interna = registro["identificacion_interna"].ToString();
            }

            if ((DBNull.Value != registro["orden"])) {
                iva.Orden = Convert.ToInt16(registro["orden"]);
            }

            
        }

        /// <summary>
        /// Returns the same DAO result that ObtenerIVAS maps, as a raw table.
        /// </summary>
        public static DataTable ObtenerTablaIVAS() {
            return TablasGeneralesDAO.ObtenerIVAS();
        }

        /// <summary>
        /// Builds one IVA per row; an empty table gives an empty list.
        /// </summary>
        public static List<IVA> ObtenerIVAS() {
            List<IVA> ivas = new List<IVA>();
            DataTable ivas_tabla = null;

            ivas_tabla = TablasGeneralesDAO.ObtenerIVAS();

            if (ivas_tabla.Rows.Count > 0) {
                foreach (DataRow row in ivas_tabla.Rows) {
                    IVA nuevo_iva = new IVA();

                    CompletarDatosIVA(row, nuevo_iva);

                    ivas.Add(nuevo_iva);
                }
            }

            return ivas;
        }

        /// <summary>
        /// Deletion is skipped for Id &lt;= 0, so an IVA that was never saved causes no DAO call.
        /// </summary>
        public static void EliminarIVA(IVA iva) {
            if (iva.Id > 0) {
                TablasGeneralesDAO.EliminarIVA(iva);
            }
        }

        /// <summary>
        /// Same Id &gt; 0 guard as EliminarIVA; there is no insert fallback here, that is
        /// InsertarIVA.
        /// </summary>
        public static void ActualizarIVA(IVA iva) {
            if (iva.Id > 0) {
                TablasGeneralesDAO.ActualizarIVA(iva);
            }
        }

        /// <summary>
        /// Returns the key from the DAO but does not store it in iva.Id, so a caller that keeps
        /// using the object must assign the result itself, unlike InsertarCondicion, which stores
        /// it.
        /// </summary>
        public static Int16 InsertarIVA(IVA iva) {
            return TablasGeneralesDAO.InsertarIVA(iva);
        }
        #endregion

        #region CONDICIONES DE VENTA
        /// <summary>
        /// Only lookup by Id exists, so ObtenerCondicion always takes the one switch case.
        /// </summary>
        public enum ObtenerCondicionesPor { Id }

        /// <summary>
        /// Fills the passed object from the first row found for condicion.Id and returns the same
        /// reference.
        /// </summary>
        public static CondicionVenta ObtenerCondicion(CondicionVenta condicion, ObtenerCondicionesPor por) {
            DataTable tabla = null;

            switch (por) {
                case ObtenerCondicionesPor.Id:
                    tabla = TablasGeneralesDAO.ObtenerCondicionVentaPorID(condicion.Id);
                    if (tabla.Rows.Count > 0) CompletarDatosCondicion(tabla.Rows[0], condicion);
                    break;
            }

            return condicion;
        }

        /// <summary>
        /// dias and id_relacion_cuenta_medio_pago are narrowed with Convert.ToInt16, and
        /// recibo_automatico with Convert.ToBoolean; DBNull columns leave the existing values.
        /// </summary>
        private static void CompletarDatosCondicion(DataRow registro, CondicionVenta condicion) {
            if ((DBNull.Value != registro["id"])) {
                condicion.Id = Convert.ToInt16(registro["id"]);
            }

            if ((DBNull.Value != registro["nombre"])) {
                condicion.Nombre = registro["nombre"].ToString();
            }

            if ((DBNull.Value != registro["dias"])) {
                condicion.Dias = Convert.ToInt16(registro["dias"]);
            }

            if ((DBNull.Value != registro["recibo_automatico"])) {
                condicion.Recibo_automatico = Convert.ToBoolean(registro["recibo_automatico"]);
            }

            if ((DBNull.Value != registro["id_relacion_cuenta_medio_pago"]))
            {
                condicion.Id_relacion_cuenta_medio_pago = Convert.ToInt16(registro["id_relacion_cuenta_medio_pago"]);
            }
        }

        /// <summary>
        /// One CondicionVenta per row of the DAO result; empty input gives an empty list.
        /// </summary>
        public static List<CondicionVenta> ObtenerCondicionesVenta() {
            List<CondicionVenta> condiciones = new List<CondicionVenta>();
            DataTable condiciones_tabla = null;

            condiciones_tabla = TablasGeneralesDAO.ObtenerCondicionVentas();

            if (condiciones_tabla.Rows.Count > 0) {
                foreach (DataRow row in condiciones_tabla.Rows) {
                    CondicionVenta nueva_condicion = new CondicionVenta();

                    CompletarDatosCondicion(row, nueva_condicion);

                    condiciones.Add(nueva_condicion);
                }
            }

            return condiciones;
        }

        /// <summary>
        /// Same DAO call as ObtenerCondicionesVenta, returned unmapped.
        /// </summary>
        public static DataTable ObtenerCondicionesVentasTabla() {
            return TablasGeneralesDAO.ObtenerCondicionVentas();
        }

        /// <summary>
        /// Both the delete and the update below run only for an existing row (Id &gt; 0).
        /// </summary>
        public static void EliminarCondicion(CondicionVenta condicion) {
            if (condicion.Id > 0) TablasGeneralesDAO.EliminarCondicionVenta(condicion);
        }

        public static void ActualizarCondicion(CondicionVenta condicion) {
            if (condicion.Id > 0) TablasGeneralesDAO.ActualizarCondicionVenta(condicion);
        }

        /// <summary>
        /// Stores the key returned by the DAO in condicion.Id, so the object can be passed straight
        /// on to AsociarCondicionDefectoEntidades, which needs Id &gt; 0.
        /// </summary>
        public static void InsertarCondicion(CondicionVenta condicion) {
            condicion.Id = TablasGeneralesDAO.InsertarCondicionVenta(condicion);
        }

        /// <summary>
        /// Both guards must hold: a saved condition (Id &gt; 0) and a configured company id above
        /// zero in Configuracion.Parametros; otherwise nothing is associated and no error is
        /// raised.
        /// </summary>
        public static void AsociarCondicionDefectoEntidades(CondicionVenta condicion) {
            // Si y sólo si es un cliente con camino de empresa, asociamos las cuentas corrientes de clientes a la cond. venta indicada.
            if (condicion.Id > 0) {
                if (Configuracion.Parametros.Id_empresa > 0) {
                    TablasGeneralesDAO.AsociarCondicionDefectoEntidades(condicion);
                }
            }
        }
        #endregion

        #region LOCALIDADES
        /// <summary>
        /// Maps each row through CompletarDatosLocalidad; an empty table gives an empty list.
        /// </summary>
        public static List<Localidad> ObtenerListaLocalidades() {
            List<Localidad> localidades = new List<Localidad>();
            DataTable localidades_tabla = null;

            localidades_tabla = TablasGeneralesDAO.ObtenerLocalidades();

            if (localidades_tabla.Rows.Count > 0) {
                foreach (DataRow row in localidades_tabla.Rows) {
                    Localidad nueva_localidad = new Localidad();

                    CompletarDatosLocalidad(row, nueva_localidad);

                    localidades.Add(nueva_localidad);
                }
            }

            return localidades;
        }

        /// <summary>
        /// Calls a different DAO method from ObtenerListaLocalidades (ObtenerLocalidadesTabla
        /// instead of ObtenerLocalidades), so the columns returned may differ from those the list
        /// mapper expects.
        /// </summary>
        public static DataTable ObtenerLocalidadesTabla() {
            return TablasGeneralesDAO.ObtenerLocalidadesTabla();
        }

        public enum ObtenerLocalidadesPor { Id }

        /// <summary>
        /// Only lookup by Id; fills and returns the passed object.
        /// </summary>
        public static Localidad ObtenerLocalidad(Localidad localidad, ObtenerLocalidadesPor por) {
            DataTable tabla = null;
            switch (por) {
                case ObtenerLocalidadesPor.Id:
                    tabla = TablasGeneralesDAO.ObtenerLocalidadPorID(localidad.Id);
                    if (tabla.Rows.Count > 0) CompletarDatosLocalidad(tabla.Rows[0], localidad);
                    break;
            }

            return localidad;
        }

        /// <summary>
        /// The id is read as a 32-bit integer, while the province is rebuilt from id_provincia
        /// alone through the Provincia constructor; no other province column is read here, so
        /// callers needing its name or rates must load it, for example with ObtenerProvincia by Id.
        /// </summary>
        private static void CompletarDatosLocalidad(DataRow registro, Localidad localidad) {
            if ((DBNull.Value != registro["id"])) {
                localidad.Id = Convert.ToInt32(registro["id"]);
            }

            if ((DBNull.Value != registro["id_provincia"])) {
                localidad.Provincia = new Provincia(Convert.ToInt16(registro["id_provincia"]));
            }

            if ((DBNull.Value != registro["cp"])) {
                localidad.Cp = registro["cp"].ToString();
            }

            if ((DBNull.Value != registro["nombre"])) {
                localidad.Nombre = registro["nombre"].ToString();
            }
        }

        /// <summary>
        /// Update and delete both require Id &gt; 0.
        /// </summary>
        public static void ActualizarLocalidad(Localidad localidad) {
            if (localidad.Id > 0) TablasGeneralesDAO.ActualizarLocalidad(localidad);
        }

        public static void EliminarLocalidad(Localidad localidad) {
            if (localidad.Id > 0) TablasGeneralesDAO.EliminarLocalidad(localidad);
        }

        /// <summary>
        /// The DAO call's result is not assigned back, so localidad.Id stays as it was after the
        /// insert.
        /// </summary>
        public static void InsertarLocalidad(Localidad localidad) {
            TablasGeneralesDAO.InsertarLocalidad(localidad);
        }
        #endregion

        #region MEDIOS DE PAGO
        /// <summary>
        /// Id and Nombre fill the passed object, while Id_relacion_cuenta searches by the separate
        /// id_relacion_cuenta argument.
        /// </summary>
        public enum ObtenerMedioPagoPor { Id, Id_relacion_cuenta, Nombre }

        /// <summary>
        /// For the Id and Nombre cases the passed object is filled in place and returned; for
        /// Id_relacion_cuenta a different object may be returned, so callers must use the return
        /// value rather than the argument.
        /// </summary>
        public static MedioPago ObtenerMedioPago(MedioPago medio_pago, ObtenerMedioPagoPor por, short id_relacion_cuenta = 0) {
            DataTable tabla = null;

            switch (por) {
                case ObtenerMedioPagoPor.Id:
                    tabla = TablasGeneralesDAO.ObtenerMedioPagoPorID(medio_pago.Id);
                    if (tabla.Rows.Count > 0) CompletarDatosMedioPago(tabla.Rows[0], medio_pago);
                    break;

                case ObtenerMedioPagoPor.Nombre:
                    tabla = TablasGeneralesDAO.ObtenerMedioPagoPorNombre(medio_pago.Nombre);
                    if (tabla.Rows.Count > 0) CompletarDatosMedioPago(tabla.Rows[0], medio_pago);
                    break;

                // Only the first row's id is used: a new MedioPago is built from it through its
                // constructor, and the caller's object is replaced in the returned value only when
                // that build succeeds and leaves an Id above 0. Any exception from the conversion
                // or the constructor is swallowed, and the original object is returned untouched.
                // The relation id is then stored on the new object, so a call with relation 5 that
                // finds medio 3 returns medio 3 with Id_relacion 5.
                case ObtenerMedioPagoPor.Id_relacion_cuenta:
                    tabla = TablasGeneralesDAO.ObtenerMedioPagoPorRelacionCuenta(id_relacion_cuenta);
                    if (tabla.Rows.Count > 0) {
                        MedioPago nuevo_mp = null;
                        try {
                            nuevo_mp = new MedioPago(Convert.ToInt16(tabla.Rows[0]["id"]));
                        } catch { }
                        if (nuevo_mp != null) {
                            if (nuevo_mp.Id > 0) {
                                medio_pago = nuevo_mp;
                                medio_pago.Id_relacion = id_relacion_cuenta;
                            }
                        }
                    }
                    break;
            }

            return medio_pago;
        }

        /// <summary>
        /// One MedioPago per row; empty input gives an empty list.
        /// </summary>
        public static List<MedioPago> ObtenerMediosPago() {
            List<MedioPago> lista = new List<MedioPago>();
            DataTable medios_pago_tabla = null;

            medios_pago_tabla = TablasGeneralesDAO.ObtenerMediosPago();

            if (medios_pago_tabla.Rows.Count > 0) {
                foreach (DataRow row in medios_pago_tabla.Rows) {
                    MedioPago nuevo = new MedioPago();

                    CompletarDatosMedioPago(row, nuevo);

                    lista.Add(nuevo);
                }
            }

            return lista;
        }

        /// <summary>
        /// An Id above 0 updates the row; otherwise the DAO inserts it and the new key is written
        /// to medio_pago.Id. Either way the method returns the Id now held by the object.
        /// </summary>
        public static Int16 GuardarMedioPago(MedioPago medio_pago) {
            if (medio_pago.Id > 0) {
                TablasGeneralesDAO.ActualizarMedioPago(medio_pago);
            } else {
                medio_pago.Id = TablasGeneralesDAO.InsertarMedioPago(medio_pago);
            }

            return medio_pago.Id;
        }

        /// <summary>
        /// Skipped for unsaved objects (Id &lt;= 0).
        /// </summary>
        public static void EliminarMedioPago(MedioPago medio_pago) {
            if (medio_pago.Id > 0) {
                TablasGeneralesDAO.EliminarMedioPago(medio_pago);
            }
        }

        /// <summary>
        /// tipo is cast straight to MedioPago.TipoMedioPago from a short, so a stored number with
        /// no matching enum member still becomes an enum value without any error.
        /// </summary>
        private static void CompletarDatosMedioPago(DataRow registro, MedioPago medio_pago) {
            if ((DBNull.Value != registro["id"])) {
                medio_pago.Id = Convert.ToInt16(registro["id"]);
            }

            if ((DBNull.Value != registro["nombre"])) {
                medio_pago.Nombre = registro["nombre"].ToString();
            }

            if ((DBNull.Value != registro["puede_pagar"])) {
                medio_pago.Puede_pagar = Convert.ToBoolean(registro["puede_pagar"]);
            }

            if ((DBNull.Value != registro["puede_cobrar"])) {
                medio_pago.Puede_cobrar = Convert.ToBoolean(registro["puede_cobrar"]);
            }

            if ((DBNull.Value != registro["tipo"])) {
                medio_pago.Tipo = (MedioPago.TipoMedioPago)Convert.ToInt16(registro["tipo"]);
            }

            if ((DBNull.Value != registro["id_asociado"])) {
                medio_pago.Id_asociado = Convert.ToInt16(registro["id_asociado"]);
            }

            // The Contains test is needed because the DataRow indexer throws an ArgumentException
            // for a column the table lacks, and the general payment method queries do not return
            // this one.
            if (registro.Table.Columns.Contains("id_relacion_cuenta_empresa")) {// Esta columna sólo se obtiene con los medios de pago por compras
                if ((DBNull.Value != registro["id_relacion_cuenta_empresa"])) {
                    medio_pago.Id_relacion = Convert.ToInt16(registro["id_relacion_cuenta_empresa"]);
                }
            }
        }
        #endregion

        #region UNIDAD DE MEDIDA
        /// <summary>
        /// Every case sets tabla, so the Rows check after the switch assumes one of these three
        /// values was passed.
        /// </summary>
        public enum ObtenerUnidadMedidaPor { Id, Codigo, Nombre }

        /// <summary>
        /// The key field chosen by the enum (Id, Codigo or Nombre) must be set before the call; the
        /// first row found fills the passed object in place.
        /// </summary>
        public static UnidadMedida ObtenerUnidadMedida(UnidadMedida unidad_medida, ObtenerUnidadMedidaPor por) {
            DataTable tabla = null;

            switch (por) {
                case ObtenerUnidadMedidaPor.Id:
                    tabla = TablasGeneralesDAO.ObtenerUnidadMedidaPorID(unidad_medida.Id);
                    break;

                case ObtenerUnidadMedidaPor.Codigo:
                    tabla = TablasGeneralesDAO.ObtenerUnidadMedidaPorCodigo(unidad_medida.Codigo);
                    break;

                case ObtenerUnidadMedidaPor.Nombre:
                    tabla = TablasGeneralesDAO.ObtenerUnidadMedidaPorNombre(unidad_medida.Nombre);
                    break;
            }

            if (tabla.Rows.Count > 0)
            {
                CompletarDatosUnidadMedida(tabla.Rows[0], unidad_medida);
            }

            return unidad_medida;
        }

        /// <summary>
        /// factor is read as decimal; codigo and nombre are copied as text; DBNull leaves each
        /// field unchanged.
        /// </summary>
        private static void CompletarDatosUnidadMedida(DataRow registro, UnidadMedida unidad_medida) {
            if ((DBNull.Value != registro["id"])) {
                unidad_medida.Id = Convert.ToInt16(registro["id"]);
            }

            if ((DBNull.Value != registro["codigo"]))
            {
                unidad_medida.Codigo = registro["codigo"].ToString();
            }

            if ((DBNull.Value != registro["nombre"])) {
                unidad_medida.Nombre = registro["nombre"].ToString();
            }

            if ((DBNull.Value != registro["factor"]))
            {
                unidad_medida.Factor = Convert.ToDecimal(registro["factor"]);
            }
        }

        /// <summary>
        /// Raw table form of the same DAO call as ObtenerUnidadesMedidas.
        /// </summary>
        public static DataTable ObtenerTablaUnidadesMedidas() {
            return TablasGeneralesDAO.ObtenerUnidadesMedidas();
        }

        /// <summary>
        /// One UnidadMedida per row; empty input gives an empty list.
        /// </summary>
        public static List<UnidadMedida> ObtenerUnidadesMedidas() {
            List<UnidadMedida> unidades = new List<UnidadMedida>();
            DataTable unidades_tabla = null;

            unidades_tabla = TablasGeneralesDAO.ObtenerUnidadesMedidas();

            if (unidades_tabla.Rows.Count > 0) {
                foreach (DataRow row in unidades_tabla.Rows) {
                    UnidadMedida nueva_unidad = new UnidadMedida();

                    CompletarDatosUnidadMedida(row, nueva_unidad);

                    unidades.Add(nueva_unidad);
                }
            }

            return unidades;
        }

        /// <summary>
        /// Delete and update below both need Id &gt; 0.
        /// </summary>
        public static void EliminarUnidadMedida(UnidadMedida unidad_medida) {
            if (unidad_medida.Id > 0) {
                TablasGeneralesDAO.EliminarUnidadMedida(unidad_medida);
            }
        }

        public static void ActualizarUnidadMedida(UnidadMedida unidad_medida) {
            if (unidad_medida.Id > 0) {
                TablasGeneralesDAO.ActualizarUnidadMedida(unidad_medida);
            }
        }

        /// <summary>
        /// The DAO's returned key is stored in unidad_medida.Id.
        /// </summary>
        public static void InsertarUnidadMedida(UnidadMedida unidad_medida) {
            unidad_medida.Id = TablasGeneralesDAO.InsertarUnidadMedida(unidad_medida);
        }
        #endregion

        #region MONEDAS
        /// <summary>
        /// CodigoISO searches by moneda.Codigo rather than by a separate field.
        /// </summary>
        public enum ObtenerMonedaPor { Id, CodigoISO }

        /// <summary>
        /// Fills the passed object from the first row and returns it; with no row found it keeps
        /// only the key it was given.
        /// </summary>
        public static Moneda ObtenerMoneda(Moneda moneda, ObtenerMonedaPor por) {
            DataTable tabla = null;

            switch (por) {
                case ObtenerMonedaPor.Id:
                    tabla = TablasGeneralesDAO.ObtenerMonedaPorID(moneda.Id);
                    break;
                case ObtenerMonedaPor.CodigoISO:
                    tabla = TablasGeneralesDAO.ObtenerMonedaPorCodigo(moneda.Codigo);
                    break;
            }

            if (tabla.Rows.Count > 0) CompletarDatosMoneda(tabla.Rows[0], moneda);

            return moneda;
        }

        /// <summary>
        /// factor is decimal and autoactualizar boolean; each assignment is skipped on DBNull.
        /// </summary>
        private static void CompletarDatosMoneda(DataRow registro, Moneda moneda) {
            if ((DBNull.Value != registro["id"])) moneda.Id = Convert.ToInt16(registro["id"]);
            if ((DBNull.Value != registro["codigo"])) moneda.Codigo = registro["codigo"].ToString();
            if ((DBNull.Value != registro["nombre"])) moneda.Nombre = registro["nombre"].ToString();
            if ((DBNull.Value != registro["factor"])) moneda.Factor = Convert.ToDecimal(registro["factor"]);
            if ((DBNull.Value != registro["autoactualizar"])) moneda.Autoactualizar = Convert.ToBoolean(registro["autoactualizar"]);

        }

        /// <summary>
        /// Same DAO call as ObtenerMonedas, unmapped.
        /// </summary>
        public static DataTable ObtenerTablaMonedas() {
            return TablasGeneralesDAO.ObtenerMonedas();
        }

        /// <summary>
        /// One Moneda per row; empty input gives an empty list.
        /// </summary>
        public static List<Moneda> ObtenerMonedas() {
            List<Moneda> monedas = new List<Moneda>();

            DataTable monedas_tabla = null;

            monedas_tabla = TablasGeneralesDAO.ObtenerMonedas();

            if (monedas_tabla.Rows.Count > 0) {
                foreach (DataRow row in monedas_tabla.Rows) {
                    Moneda nueva_moneda = new Moneda();

                    CompletarDatosMoneda(row, nueva_moneda);

                    monedas.Add(nueva_moneda);
                }
            }

            return monedas;
        }

        /// <summary>
        /// Delete and update below both need Id &gt; 0.
        /// </summary>
        public static void EliminarMoneda(Moneda moneda) {
            if (moneda.Id > 0) {
                TablasGeneralesDAO.EliminarMoneda(moneda);
            }
        }

        public static void ActualizarMoneda(Moneda moneda) {
            if (moneda.Id > 0) {
                TablasGeneralesDAO.ActualizarMoneda(moneda);
            }
        }

        /// <summary>
        /// Nothing is written back, so moneda.Id does not receive a generated key here.
        /// </summary>
        public static void InsertarMoneda(Moneda moneda) {
            TablasGeneralesDAO.InsertarMoneda(moneda);
        }
        #endregion

        #region LISTAS DE PRECIOS
        /// <summary>
        /// Id_precio_lista is an alias with the value of Id_Precio_Lista_Manual, so both reach the
        /// manual-list case.
        /// </summary>
        public enum ObtenerListaPrecioPor
        {
            Id, Id_Precio_Lista_Manual,
            // Names the callers use for the same loads.
            Id_precio_lista = Id_Precio_Lista_Manual
        }

        /// <summary>
        /// The optional id_articulo changes both the query and the mapping: above 0 it selects
        /// article-level data and makes CompletarDatosListaPrecio set the manual type and fixed
        /// price, while 0 loads the plain list and may prefix its name.
        /// </summary>
        public static ListaPrecio ObtenerListaPrecio(ListaPrecio lista_precio, ObtenerListaPrecioPor por, int id_articulo = 0) {
            DataTable tabla = null;

            switch (por) {
                case ObtenerListaPrecioPor.Id:
                    // Even in the article branch the query key is lista_precio.Id; id_articulo
                    // only decides which DAO query runs.
                    if (id_articulo > 0) {
                        tabla = TablasGeneralesDAO.ObtenerListaPrecioArticuloPorID(lista_precio.Id);
                    } else {
                        tabla = TablasGeneralesDAO.ObtenerListaPrecioPorID(lista_precio.Id);
                    }
                    break;

                // Tipo_lista is set to Manual before mapping, so it holds even if no row comes
                // back.
                case ObtenerListaPrecioPor.Id_Precio_Lista_Manual:
                    tabla = TablasGeneralesDAO.ObtenerListaPrecioManualPorArticulo(lista_precio.Id_precio_lista, id_articulo);
                    lista_precio.Tipo_lista = ListaPrecio.TipoLista.Manual;
                    break;
            }

            // When nothing is found, Id is set to 0 so that callers such as GuardarListaPrecio
            // treat the object as new rather than as the id they asked for.
            if (tabla.Rows.Count > 0) {
                CompletarDatosListaPrecio(tabla.Rows[0], lista_precio, id_articulo);
            } else {
                lista_precio.Id = 0; // Lista fantasma
            }

            return lista_precio;
        }

        /// <summary>
        /// Maps one price-list row; id_articulo above 0 switches on the article-level columns, and
        /// a value of 0 enables the name prefix.
        /// </summary>
        private static void CompletarDatosListaPrecio(DataRow registro, ListaPrecio lista_precio, int id_articulo = 0) {
            if ((DBNull.Value != registro["id"])) {
                // The id is first read as a 32-bit integer; if that conversion throws, a 16-bit
                // conversion is tried on the same value.
                try {
                    lista_precio.Id = Convert.ToInt32(registro["id"]);
                } catch {
                    lista_precio.Id = Convert.ToInt16(registro["id"]);
                }
            }

            if ((DBNull.Value != registro["es_promocional"])) {
                lista_precio.Es_promocional = Convert.ToBoolean(registro["es_promocional"]);
            }

            if ((DBNull.Value != registro["es_manual"])) {
                lista_precio.Es_manual = Convert.ToBoolean(registro["es_manual"]);
            }

            if ((DBNull.Value != registro["nombre"])) {
                lista_precio.Nombre = (registro["nombre"]).ToString();
            }

            if ((DBNull.Value != registro["precio_base"])) {
                lista_precio.Precio_base = (ListaPrecio.PrecioBase)Convert.ToInt16(registro["precio_base"]);
            }

            // Applies only to plain list loads: a non-promotional list with a name that does not
            // contain horaextra (checked in lower case) gets the prefix, so "Mayorista" becomes
            // "Horario\Mayorista" while "HoraExtra Noche" stays as is. It must run after nombre
            // and es_promocional are read, and an empty name is left alone.
            if (id_articulo == 0) {
                if (!lista_precio.Es_promocional) {
                    if (!String.IsNullOrEmpty(lista_precio.Nombre)) {
                        if (!(lista_precio.Nombre.ToLower()).Contains("horaextra")) {
                            lista_precio.Nombre = "Horario\\" + lista_precio.Nombre;
                        }
                    }
                }
            }

            if ((DBNull.Value != registro["recargo"])) {
                lista_precio.Recargo = Convert.ToDecimal(registro["recargo"]);
            }

            if ((DBNull.Value != registro["descuento"])) {
                lista_precio.Descuento = Convert.ToDecimal(registro["descuento"]);
            }

            if ((DBNull.Value != registro["tecla"])) {
                lista_precio.Tecla = (registro["tecla"]).ToString();
            }

            // Article-level rows always mark the list as Manual and must carry a precio_fijo
            // column, because the indexer below is not guarded by a Contains check.
            if (id_articulo > 0) {
                lista_precio.Tipo_lista = ListaPrecio.TipoLista.Manual;

                if ((DBNull.Value != registro["precio_fijo"])) {
                    lista_precio.Precio_fijo = Convert.ToDecimal(registro["precio_fijo"]);
                }

                // A nonzero fixed price, including one kept from before when the column is DBNull,
                // switches Tipo_precio to PrecioFijo; zero leaves Tipo_precio as it was.
                if (lista_precio.Precio_fijo != decimal.Zero) {
                    lista_precio.Tipo_precio = ListaPrecio.TipoPrecio.PrecioFijo;
                }

                // id_precio_lista and nombre_lp are optional columns, so each is checked with
                // Contains first; nombre_lp is used only when no name was read from nombre.
                if (registro.Table.Columns.Contains("id_precio_lista")) {
                    if ((DBNull.Value != registro["id_precio_lista"])) {
                        lista_precio.Id_precio_lista = Convert.ToInt32(registro["id_precio_lista"]);
                        if ((lista_precio.Nombre == null || lista_precio.Nombre == ""))
                            if (registro.Table.Columns.Contains("nombre_lp"))
                                if ((DBNull.Value != registro["nombre_lp"]))
                                    lista_precio.Nombre = (registro["nombre_lp"]).ToString();
                    }
                }
            }
        }

        public static DataTable ObtenerTablaListasPrecios() {
            // Passes true to the DAO only when OcultarListaMaestraArticulo equals exactly 1.
            return TablasGeneralesDAO.ObtenerListasPrecios(Configuracion.OcultarListaMaestraArticulo == 1);
        }

        /// <summary>
        /// Returns the master list (from ObtenerListaPrecioArticulo) at index 0 unless hidden,
        /// followed by one entry per row from the DAO.
        /// </summary>
        public static List<ListaPrecio> ObtenerListasPrecios(bool ocultar_lista_maestra = false, bool es_promocional = false) {
            List<ListaPrecio> listas = new List<ListaPrecio>();

            // For promotional lists the caller's ocultar_lista_maestra is ignored and replaced by
            // whether PreciosVentasEnUnaListaMaestra equals 1.
            if (es_promocional) {
                ocultar_lista_maestra = (Configuracion.PreciosVentasEnUnaListaMaestra == 1);
            }

            DataTable listas_precios_tabla = null;

            listas_precios_tabla = TablasGeneralesDAO.ObtenerListasPrecios(es_promocional);

            if (!ocultar_lista_maestra) {
                listas.Add(ObtenerListaPrecioArticulo());
            }

            if (listas_precios_tabla.Rows.Count > 0) {
                foreach (DataRow row in listas_precios_tabla.Rows) {
                    ListaPrecio nueva_lista_precio = new ListaPrecio();

                    // Passing 999 as id_articulo sends every row down the article-level mapping
                    // path, so these names never get the "Horario\" prefix, every entry is marked
                    // Manual, and the query must return a precio_fijo column.
                    CompletarDatosListaPrecio(row, nueva_lista_precio, 999);

                    listas.Add(nueva_lista_precio);
                }
            }

            return listas;
        }

        /// <summary>
        /// Devuelve una representación de la columna de precios del articulo
        /// </summary>
        public static ListaPrecio ObtenerListaPrecioArticulo() {
            // Built in memory with the fixed Id 9999 and the name and key from Configuracion; no
            // DAO call is made.
            return new ListaPrecio() { Id = 9999, Nombre = Configuracion.ListaPrecioMaestraNombre, Tecla = Configuracion.ListaPrecioMaestraTecla };
        }

        /// <summary>
        /// Updates when Id &gt; 0 and otherwise inserts and stores the new key; articulo_id above 0
        /// routes both paths to the article-level DAO methods, and actualizaNombre is only used on
        /// the article update path.
        /// </summary>
        public static int GuardarListaPrecio(ListaPrecio lista_precio, int articulo_id = 0, bool actualizaNombre = true) {
            if (lista_precio.Id > 0) {
                ActualizarListaPrecio(lista_precio, articulo_id, actualizaNombre);
            } else {
                lista_precio.Id = InsertarListaPrecio(lista_precio, articulo_id);
            }

            return lista_precio.Id;
        }

        /// <summary>
        /// Returns the key produced by whichever DAO insert ran, for GuardarListaPrecio to store.
        /// </summary>
        private static int InsertarListaPrecio(ListaPrecio lista_precio, int articulo_id) {
            if (articulo_id > 0) {
                return TablasGeneralesDAO.InsertarListaPrecioArticulo(lista_precio, articulo_id);
            } else {
                return TablasGeneralesDAO.InsertarListaPrecio(lista_precio);
            }
        }

        /// <summary>
        /// The plain update ignores actualizaNombre; only the article update receives it.
        /// </summary>
        private static void ActualizarListaPrecio(ListaPrecio lista_precio, int articulo_id, bool actualizaNombre = true) {
            if (articulo_id > 0) {
                TablasGeneralesDAO.ActualizarListaPrecioArticulo(lista_precio, articulo_id, actualizaNombre);
            } else {
                TablasGeneralesDAO.ActualizarListaPrecio(lista_precio);
            }
        }

        /// <summary>
        /// articulo_id decides which delete runs but is not passed to the DAO, and no Id &gt; 0
        /// guard is applied here, unlike the other delete methods.
        /// </summary>
        public static void EliminarListaPrecio(ListaPrecio lista_precio, int articulo_id = 0) {
            if (articulo_id > 0) {
                TablasGeneralesDAO.EliminarListaPrecioArticulo(lista_precio);
            } else {
                TablasGeneralesDAO.EliminarListaPrecio(lista_precio);
            }
        }
        #endregion
        
        #region TIPOS DE TELEFONO
        /// <summary>
        /// The null check means a null DAO result gives an empty list rather than an exception.
        /// </summary>
        public static List<TipoTelefono> ObtenerTiposTelefono() {
            List<TipoTelefono> tiposTelefono = new List<TipoTelefono>();
            DataTable tiposTelefono_table = null;

            tiposTelefono_table = TablasGeneralesDAO.ObtenerTiposTelefonos();

            if (tiposTelefono_table != null) {
                if (tiposTelefono_table.Rows.Count > 0) {
                    foreach (DataRow row in tiposTelefono_table.Rows) {
                        TipoTelefono nuevoTipo = new TipoTelefono();

                        CompletarDatosTipoTelefono(row, nuevoTipo);

                        tiposTelefono.Add(nuevoTipo);
                    }
                }
            }

            return tiposTelefono;
        }

        /// <summary>
        /// Only lookup by Id exists.
        /// </summary>
        public enum ObtenerTipoTelefonoPor { Id }

        /// <summary>
        /// Fills the passed object from the first row found for its Id and returns it.
        /// </summary>
        public static TipoTelefono ObtenerTipoTelefono(TipoTelefono tipo_telefono, ObtenerTipoTelefonoPor por) {
            DataTable tabla = null;

            switch (por) {
                case ObtenerTipoTelefonoPor.Id:
                    tabla = TablasGeneralesDAO.ObtenerTipoTelefonosPorID(tipo_telefono.Id);
                    break;
            }

            if (tabla != null) {
                if (tabla.Rows.Count > 0) {
                    CompletarDatosTipoTelefono(tabla.Rows[0], tipo_telefono);
                }
            }

            return tipo_telefono;
        }

        /// <summary>
        /// Only id and nombre are mapped.
        /// </summary>
        private static void CompletarDatosTipoTelefono(DataRow row, TipoTelefono tipo_telefono) {
            if ((DBNull.Value != row["id"])) {
                tipo_telefono.Id = Convert.ToInt16(row["id"]);
            }

            if ((DBNull.Value != row["nombre"])) {
                tipo_telefono.Nombre = (row["nombre"]).ToString();
            }
        }

        #endregion

        #region TELEFONOS DE ENTIDAD
        /// <summary>
        /// Entidad is an alias with the value of Id_Entidad.
        /// </summary>
        public enum ObtenerEntidadTelefonoPor
        {
            Id_Entidad,
            // Names the callers use for the same loads.
            Entidad = Id_Entidad
        }

        /// <summary>
        /// With the default id_entidad of 0 the DAO is still called with 0; a null or empty result
        /// gives an empty list.
        /// </summary>
        public static List<EntidadTelefono> ObtenerEntidadTelefonos(ObtenerEntidadTelefonoPor por, int id_entidad = 0) {
            List<EntidadTelefono> entidad_telefonos = new List<EntidadTelefono>();
            DataTable entidad_telefonos_table = null;

            switch (por) {
                case ObtenerEntidadTelefonoPor.Id_Entidad:
                    entidad_telefonos_table = TablasGeneralesDAO.ObtenerEntidadTelefonosPorIDEntidad(id_entidad);
                    break;
            }

            if (entidad_telefonos_table != null) {
                if (entidad_telefonos_table.Rows.Count > 0) {
                    foreach (DataRow row in entidad_telefonos_table.Rows) {
                        EntidadTelefono entidad_telefono_nuevo = new EntidadTelefono();

                        CompletarDatosEntidadTelefono(row, entidad_telefono_nuevo);

                        entidad_telefonos.Add(entidad_telefono_nuevo);
                    }
                }
            }
            
            return entidad_telefonos;
        }

        /// <summary>
        /// An Id above 0 updates the phone under id_entidad; otherwise the DAO inserts it and the
        /// new key is written to telefono.Id and returned.
        /// </summary>
        public static int GuardarTelefono(EntidadTelefono telefono, int id_entidad) {
            if (telefono.Id > 0) {
                ModificarTelefono(telefono, id_entidad);
            } else {
                telefono.Id = InsertarTelefono(telefono,  id_entidad);
            }

            return telefono.Id;
        }

        private static int InsertarTelefono(EntidadTelefono telefono, int id_entidad) {
            return TablasGeneralesDAO.InsertarTelefono(telefono, id_entidad);
        }

        private static void ModificarTelefono(EntidadTelefono telefono, int id_entidad) {
            TablasGeneralesDAO.ActualizarTelefono(telefono, id_entidad);
        }

        /// <summary>
        /// Skipped for unsaved phones (Id &lt;= 0).
        /// </summary>
        public static void BorrarTelefono(EntidadTelefono telefono) {
            if (telefono.Id > 0) {
                TablasGeneralesDAO.EliminarTelefono(telefono);
            }
        }

        /// <summary>
        /// The phone type is rebuilt from id_tipo through the TipoTelefono constructor; its name is
        /// not read here, so ObtenerTipoTelefono is needed for it.
        /// </summary>
        private static void CompletarDatosEntidadTelefono(DataRow row, EntidadTelefono entidad_telefono) {
            if ((DBNull.Value != row["id"])) {
                entidad_telefono.Id = Convert.ToInt32(row["id"]);
            }

            if ((DBNull.Value != row["id_tipo"])) {
                entidad_telefono.Tipo = new TipoTelefono(Convert.ToInt16(row["id_tipo"]));
            }

            if ((DBNull.Value != row["contacto"])) {
                entidad_telefono.Contacto = (row["contacto"]).ToString();
            }

            if ((DBNull.Value != row["numero"])) {
                entidad_telefono.Numero = (row["numero"]).ToString();
            }
        }

        #endregion

        #region EMAILS DE ENTIDAD
        /// <summary>
        /// Entidad, IdEntidad and PorEntidad all share the value of Id_Entidad (0), so all of them
        /// reach the single case in ObtenerEntidadEmails.
        /// </summary>
        public enum ObtenerEntidadEmailPor
        {
            Id_Entidad,
            // Names the callers use for the same loads.
            Entidad = Id_Entidad, IdEntidad = Id_Entidad, PorEntidad = Id_Entidad
        }

        /// <summary>
        /// Returns a BindingList, which raises list-change events when items are added or removed.
        /// </summary>
        public static BindingList<EntidadEmail> ObtenerEntidadEmails(ObtenerEntidadEmailPor por, int id_entidad = 0) {
            BindingList<EntidadEmail> entidad_emails = new BindingList<EntidadEmail>();
            DataTable entidad_emails_table = null;

            // Any exception from the DAO is swallowed, leaving the table null, so a failed query
            // looks the same to the caller as an entity with no emails.
            try {
                switch (por) {
                    case ObtenerEntidadEmailPor.Id_Entidad:
                        entidad_emails_table = TablasGeneralesDAO.ObtenerEntidadEmailsPorIDEntidad(id_entidad);
                        break;
                }
            } catch { }

            if (entidad_emails_table != null) {
                if (entidad_emails_table.Rows.Count > 0) {
                    foreach (DataRow row in entidad_emails_table.Rows) {
                        EntidadEmail entidad_email_nuevo = new EntidadEmail();

                        CompletarDatosEntidadEmail(row, entidad_email_nuevo);

                        entidad_emails.Add(entidad_email_nuevo);
                    }
                }
            }

            return entidad_emails;
        }

        /// <summary>
        /// Same upsert rule as GuardarTelefono: update when Id &gt; 0, otherwise insert and store
        /// the new key in email.Id.
        /// </summary>
        public static int GuardarEmail(EntidadEmail email, int id_entidad) {
            if (email.Id > 0) {
                TablasGeneralesDAO.ActualizarEmail(email, id_entidad);
            } else {
                email.Id = TablasGeneralesDAO.InsertarEmail(email, id_entidad);
            }

            return email.Id;
        }

        /// <summary>
        /// Skipped for unsaved emails (Id &lt;= 0).
        /// </summary>
        public static void BorrarEmail(EntidadEmail email) {
            if (email.Id > 0) {
                TablasGeneralesDAO.EliminarEmail(email);
            }
        }

        private static void CompletarDatosEntidadEmail(DataRow row, EntidadEmail email) {
            if ((DBNull.Value != row["id"])) {
                email.Id = Convert.ToInt32(row["id"]);
            }

            if ((DBNull.Value != row["nombre"])) {
                email.Nombre = (row["nombre"]).ToString();
            }

            if ((DBNull.Value != row["email"])) {
                email.Email = (row["email"]).ToString();
            }

            // The stored number is cast to Email.TipoDestinatario without checking that it names a
            // defined member.
            if ((DBNull.Value != row["tipo_destinatario"])) {
                email.Tipo_destinatario = (Email.TipoDestinatario)Convert.ToInt16(row["tipo_destinatario"]);
            }

            if ((DBNull.Value != row["recibe_facturas"])) {
                email.Recibe_facturas = Convert.ToBoolean(row["recibe_facturas"]);
            }

            if ((DBNull.Value != row["recibe_reclamo_deuda"])) {
                email.Recibe_reclamo_deuda = Convert.ToBoolean(row["recibe_reclamo_deuda"]);
            }

            if ((DBNull.Value != row["recibe_ordenes_compra"])) {
                email.Recibe_ordenes_compra = Convert.ToBoolean(row["recibe_ordenes_compra"]);
            }

            if ((DBNull.Value != row["recibe_ordenes_pago"])) {
                email.Recibe_ordenes_pago = Convert.ToBoolean(row["recibe_ordenes_pago"]);
            }
        }
        #endregion

        /// <summary>
        /// Passes the given statement text unchanged to the DAO; nothing here inspects or changes
        /// it.
        /// </summary>
        public static void QueryActualizacion(string query) {
            TablasGeneralesDAO.QueryActualizacion(query);
        }
    }
}
