/*
 * Gives plain table access for the program's shared reference data: countries, provinces, VAT
 * rates, sale conditions, localities, payment methods, units, currencies, price lists, and entity
 * phones and emails. Almost every public method passes a table name, an optional WHERE text with
 * its parameters and an ORDER BY text to four private helpers (Obtener, Insertar, Actualizar,
 * Eliminar), and these build the SQL and run it through DAODB.pQuery. For each entity, a Campos*
 * method maps the object to a column-name/value dictionary, and both the insert and the update of
 * that entity use it, so both write the same set of columns. Reads return the DataTable as is, and
 * mapping it to objects is left to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MySql.Data.MySqlClient;
using DeltaGestion.Objetos;

namespace DeltaGestion.DAO
{
    /// <summary>
    /// Tablas generales: paises, provincias, IVA, condiciones de venta, localidades, medios de pago,
    /// unidades de medida, monedas, listas de precios, telefonos y emails de entidades.
    /// </summary>
    static class TablasGeneralesDAO
    {
        /// <summary>
        /// Each table name is pasted into the SQL text between backticks, never sent as a
        /// parameter, so renaming a table only needs a change here.
        /// </summary>
        private const string tabla_paises = "paises";
        private const string tabla_provincias = "provincias";
        private const string tabla_ivas = "ivas";
        private const string tabla_condiciones_venta = "condiciones_venta";
        private const string tabla_localidades = "localidades";
        private const string tabla_medios_pago = "medios_pago";
        private const string tabla_unidades_medida = "unidades_medida";
        private const string tabla_monedas = "monedas";
        private const string tabla_listas_precios = "listas_precios";
        private const string tabla_tipos_telefono = "tipos_telefono";
        private const string tabla_telefonos = "entidades_telefonos";
        private const string tabla_emails = "entidades_emails";
        /// <summary>
        /// Set once, when the class is first used, from the table handler instead of a constant. If
        /// that call throws, every later use of this class fails with a
        /// TypeInitializationException.
        /// </summary>
        private static readonly string tabla_listas_precios_articulo = TablasEnBase.HandlerTablas.ObtenerNombreTablaArticulosPreciosManuales();

        #region auxiliares

        private static MySqlParameter P(string nombre, object valor)
        {
            return new MySqlParameter("@" + nombre, valor ?? DBNull.Value);
        }

        /// <summary>
        /// With no where, it reads the whole table. The orden text goes in unquoted, so it may list
        /// several columns. For example, Obtener("ivas", null, "orden, id") runs SELECT * FROM
        /// `ivas` ORDER BY orden, id. A lookup that matches nothing returns an empty table, and a
        /// repeated codigo or nombre returns every matching row in id order.
        /// </summary>
        private static DataTable Obtener(string tabla, string where = null, string orden = "id", params MySqlParameter[] parametros)
        {
            return DAODB.pQuery("SELECT * FROM `" + tabla + "`" + (where == null ? "" : " WHERE " + where) + " ORDER BY " + orden, parametros).Tabla;
        }

        private static int Insertar(string tabla, Dictionary<string, object> campos)
        {
            return DAODB.pQuery("INSERT INTO `" + tabla + "` (`" + string.Join("`, `", campos.Keys) + "`) VALUES (@" + string.Join(", @", campos.Keys) + ")",
                campos.Select(c => P(c.Key, c.Value)).ToArray()).Registro();
        }

        /// <summary>
        /// Writes only the columns present in campos, so a dictionary with one key changes just
        /// that column and leaves the rest of the row as it was.
        /// </summary>
        private static void Actualizar(string tabla, Dictionary<string, object> campos, long id)
        {
            List<MySqlParameter> parametros = campos.Select(c => P(c.Key, c.Value)).ToList();
            // The row id travels as @id_registro, apart from the field parameters, so it does not
            // clash with a field parameter of the same name.
            parametros.Add(P("id_registro", id));
            DAODB.pQuery("UPDATE `" + tabla + "` SET " + string.Join(", ", campos.Keys.Select(k => "`" + k + "` = @" + k)) + " WHERE id = @id_registro", parametros.ToArray());
        }

        private static void Eliminar(string tabla, long id)
        {
            // If no row has that id, nothing is deleted.
            DAODB.pQuery("DELETE FROM `" + tabla + "` WHERE id = @id", P("id", id));
        }

        #endregion

        #region PAISES

        public static DataTable ObtenerPaises() { return Obtener(tabla_paises); }
        /// <summary>
        /// The id types here (sbyte, short, int) follow each table's id width and differ from table
        /// to table.
        /// </summary>
        public static DataTable ObtenerPaisPorID(sbyte id) { return Obtener(tabla_paises, "id = @id", "id", P("id", id)); }
        public static DataTable ObtenerPaisPorCodigo(string codigo) { return Obtener(tabla_paises, "codigo = @codigo", "id", P("codigo", codigo)); }

        #endregion

        #region PROVINCIAS

        public static DataTable ObtenerProvincias() { return Obtener(tabla_provincias); }
        public static DataTable ObtenerProvinciaPorID(short id) { return Obtener(tabla_provincias, "id = @id", "id", P("id", id)); }
        public static DataTable ObtenerProvinciaPorNombre(string nombre) { return Obtener(tabla_provincias, "nombre = @nombre", "id", P("nombre", nombre)); }

        /// <summary>
        /// Matches codigo only within the given country, so the same code under another id_pais is
        /// not returned.
        /// </summary>
        public static DataTable ObtenerProvinciaPorCodigo(string codigo, sbyte id_pais)
        {
            return Obtener(tabla_provincias, "codigo = @codigo AND id_pais = @id_pais", "id", P("codigo", codigo), P("id_pais", id_pais));
        }

        /// <summary>
        /// Rewrites every column of the province in one statement. A province with no Pais stores
        /// id_pais as NULL.
        /// </summary>
        public static void ActualizarProvincia(Provincia provincia)
        {
            Actualizar(tabla_provincias, new Dictionary<string, object> {
                { "id_pais", provincia.Pais == null ? (object)null : provincia.Pais.Id }, { "codigo", provincia.Codigo },
                { "jurisdiccion", provincia.Jurisdiccion }, { "nombre", provincia.Nombre }, { "porcentaje_iibb", provincia.Porcentaje_iibb },
                { "alicuota_p", provincia.Alicuota_p }, { "alicuota_r", provincia.Alicuota_r }, { "monto_minimo_p", provincia.Monto_minimo_p },
                { "monto_minimo_r", provincia.Monto_minimo_r }, { "es_agente", provincia.Es_agente }, { "codigo_AFIP", provincia.Codigo_AFIP } }, provincia.Id);
        }

        /// <summary>
        /// Each of these single-field updates writes one column only, so editing one rate does not
        /// overwrite values changed elsewhere in the same row.
        /// </summary>
        public static void ActualizarProvinciaPorcentajeIIBB(Provincia provincia) { Actualizar(tabla_provincias, new Dictionary<string, object> { { "porcentaje_iibb", provincia.Porcentaje_iibb } }, provincia.Id); }
        public static void ActualizarProvinciaAlicuotaPercepcion(Provincia provincia) { Actualizar(tabla_provincias, new Dictionary<string, object> { { "alicuota_p", provincia.Alicuota_p } }, provincia.Id); }
        public static void ActualizarProvinciaMontoMinimoPercepcion(Provincia provincia) { Actualizar(tabla_provincias, new Dictionary<string, object> { { "monto_minimo_p", provincia.Monto_minimo_p } }, provincia.Id); }
        public static void ActualizarProvinciaAlicuotaRetencion(Provincia provincia) { Actualizar(tabla_provincias, new Dictionary<string, object> { { "alicuota_r", provincia.Alicuota_r } }, provincia.Id); }
        public static void ActualizarProvinciaMontoMinimoRetencion(Provincia provincia) { Actualizar(tabla_provincias, new Dictionary<string, object> { { "monto_minimo_r", provincia.Monto_minimo_r } }, provincia.Id); }
        public static void ActualizarProvinciaEsAgente(Provincia provincia) { Actualizar(tabla_provincias, new Dictionary<string, object> { { "es_agente", provincia.Es_agente } }, provincia.Id); }

        #endregion

        #region IVAS

        /// <summary>
        /// Shared by InsertarIVA and ActualizarIVA, so an added column needs to be added only here.
        /// </summary>
        private static Dictionary<string, object> CamposIVA(IVA iva)
        {
            return new Dictionary<string, object> { { "nombre", iva.Nombre }, { "porcentaje", iva.Porcentaje }, { "subtipo", iva.Subtipo },
                { "identificacion_interna", iva.Identificacion_interna }, { "orden", iva.Orden } };
        }

        /// <summary>
        /// Sorted by the orden column, and rows with the same orden fall back to id order.
        /// </summary>
        public static DataTable ObtenerIVAS() { return Obtener(tabla_ivas, null, "orden, id"); }
        public static DataTable ObtenerIVAPorID(short id) { return Obtener(tabla_ivas, "id = @id", "id", P("id", id)); }
        /// <summary>
        /// Compares the decimal exactly, so 21 matches 21.00 but not 20.99. Several rates with the
        /// same percentage all come back, sorted like the full list.
        /// </summary>
        public static DataTable ObtenerIVAPorPorcentaje(decimal porcentaje) { return Obtener(tabla_ivas, "porcentaje = @porcentaje", "orden, id", P("porcentaje", porcentaje)); }
        public static void EliminarIVA(IVA iva) { Eliminar(tabla_ivas, iva.Id); }
        public static void ActualizarIVA(IVA iva) { Actualizar(tabla_ivas, CamposIVA(iva), iva.Id); }
        /// <summary>
        /// Convert.ToInt16 throws OverflowException if the new id goes past 32767. For example, an
        /// id of 40000 fails after the row has already been inserted.
        /// </summary>
        public static short InsertarIVA(IVA iva) { return Convert.ToInt16(Insertar(tabla_ivas, CamposIVA(iva))); }

        #endregion

        #region CONDICIONES DE VENTA

        private static Dictionary<string, object> CamposCondicionVenta(CondicionVenta condicion)
        {
            // The linked account/payment-method relation is stored by id only and is not checked
            // here.
            return new Dictionary<string, object> { { "nombre", condicion.Nombre }, { "dias", condicion.Dias },
                { "recibo_automatico", condicion.Recibo_automatico }, { "id_relacion_cuenta_medio_pago", condicion.Id_relacion_cuenta_medio_pago } };
        }

        public static DataTable ObtenerCondicionVentas() { return Obtener(tabla_condiciones_venta); }
        public static DataTable ObtenerCondicionVentaPorID(short id) { return Obtener(tabla_condiciones_venta, "id = @id", "id", P("id", id)); }
        public static void EliminarCondicionVenta(CondicionVenta condicion) { Eliminar(tabla_condiciones_venta, condicion.Id); }
        public static void ActualizarCondicionVenta(CondicionVenta condicion) { Actualizar(tabla_condiciones_venta, CamposCondicionVenta(condicion), condicion.Id); }
        public static short InsertarCondicionVenta(CondicionVenta condicion) { return Convert.ToInt16(Insertar(tabla_condiciones_venta, CamposCondicionVenta(condicion))); }

        /// <summary>
        /// Asigna la condicion de venta a las entidades de la empresa actual.
        /// </summary>
        public static void AsociarCondicionDefectoEntidades(CondicionVenta condicion)
        {
            // Overwrites the condition on every entity of the current company, including entities
            // that already had a different one. condicion.Id must already hold the saved row's id,
            // as returned by InsertarCondicionVenta.
            DAODB.pQuery("UPDATE `entidades` SET Id_condicion_venta = @id_condicion WHERE Id_empresa = @id_empresa",
                P("id_condicion", condicion.Id), P("id_empresa", Configuracion.Parametros.Id_empresa));
        }

        #endregion

        #region LOCALIDADES

        private static Dictionary<string, object> CamposLocalidad(Localidad localidad)
        {
            // A locality with no Provincia is stored with id_provincia NULL.
            return new Dictionary<string, object> { { "id_provincia", localidad.Provincia == null ? (object)null : localidad.Provincia.Id },
                { "cp", localidad.Cp }, { "nombre", localidad.Nombre } };
        }

        /// <summary>
        /// Sorted by name, unlike most lists here, which sort by id.
        /// </summary>
        public static DataTable ObtenerLocalidades() { return Obtener(tabla_localidades, null, "nombre"); }
        public static DataTable ObtenerLocalidadPorID(int id) { return Obtener(tabla_localidades, "id = @id", "id", P("id", id)); }

        /// <summary>
        /// Para grillas: Id, IdProvincia, Nombre, Cp y el nombre de la Provincia.
        /// </summary>
        public static DataTable ObtenerLocalidadesTabla()
        {
            // The LEFT JOIN keeps localities whose province is missing or unknown. For those rows,
            // the Provincia column comes back null.
            return DAODB.pQuery("SELECT l.id AS Id, l.id_provincia AS IdProvincia, l.nombre AS Nombre, l.cp AS Cp, p.nombre AS Provincia FROM `" + tabla_localidades +
                "` l LEFT JOIN `" + tabla_provincias + "` p ON p.id = l.id_provincia ORDER BY l.nombre").Tabla;
        }

        public static void ActualizarLocalidad(Localidad localidad) { Actualizar(tabla_localidades, CamposLocalidad(localidad), localidad.Id); }
        public static void EliminarLocalidad(Localidad localidad) { Eliminar(tabla_localidades, localidad.Id); }
        /// <summary>
        /// Returns the int id with no narrowing, unlike the short ids of the smaller tables.
        /// </summary>
        public static int InsertarLocalidad(Localidad localidad) { return Insertar(tabla_localidades, CamposLocalidad(localidad)); }

        #endregion

        #region MEDIOS DE PAGO

        private static Dictionary<string, object> CamposMedioPago(MedioPago medio_pago)
        {
            // Tipo is an enum stored as its short number, so renumbering the enum changes how rows
            // already saved are read.
            return new Dictionary<string, object> { { "nombre", medio_pago.Nombre }, { "puede_pagar", medio_pago.Puede_pagar },
                { "puede_cobrar", medio_pago.Puede_cobrar }, { "tipo", (short)medio_pago.Tipo }, { "id_asociado", medio_pago.Id_asociado } };
        }

        public static DataTable ObtenerMediosPago() { return Obtener(tabla_medios_pago); }
        public static DataTable ObtenerMedioPagoPorID(short id) { return Obtener(tabla_medios_pago, "id = @id", "id", P("id", id)); }
        public static DataTable ObtenerMedioPagoPorNombre(string nombre) { return Obtener(tabla_medios_pago, "nombre = @nombre", "id", P("nombre", nombre)); }

        /// <summary>
        /// Medio de pago de una relacion cuenta - medio de pago (bancos_mediopago_v2.id).
        /// </summary>
        public static DataTable ObtenerMedioPagoPorRelacionCuenta(short id_relacion_cuenta)
        {
            // Returns only the payment method's own columns, taken through the relation row whose
            // id is given and whose id_operacion points at the payment method. It is empty when no
            // relation row has that id.
            return DAODB.pQuery("SELECT mp.* FROM `" + tabla_medios_pago + "` mp JOIN `bancos_mediopago_v2` r ON r.id_operacion = mp.id WHERE r.id = @id_relacion",
                P("id_relacion", id_relacion_cuenta)).Tabla;
        }

        public static void ActualizarMedioPago(MedioPago medio_pago) { Actualizar(tabla_medios_pago, CamposMedioPago(medio_pago), medio_pago.Id); }
        /// <summary>
        /// Uses the same short conversion as InsertarIVA, so an id above 32767 throws after the
        /// insert.
        /// </summary>
        public static short InsertarMedioPago(MedioPago medio_pago) { return Convert.ToInt16(Insertar(tabla_medios_pago, CamposMedioPago(medio_pago))); }
        public static void EliminarMedioPago(MedioPago medio_pago) { Eliminar(tabla_medios_pago, medio_pago.Id); }

        #endregion

        #region UNIDADES DE MEDIDA

        private static Dictionary<string, object> CamposUnidadMedida(UnidadMedida unidad)
        {
            // Factor is written as given, with no check for zero or negative values.
            return new Dictionary<string, object> { { "codigo", unidad.Codigo }, { "nombre", unidad.Nombre }, { "factor", unidad.Factor } };
        }

        public static DataTable ObtenerUnidadesMedidas() { return Obtener(tabla_unidades_medida); }
        public static DataTable ObtenerUnidadMedidaPorID(short id) { return Obtener(tabla_unidades_medida, "id = @id", "id", P("id", id)); }
        /// <summary>
        /// An exact match on codigo, so a different letter case or extra spaces depend on the
        /// column's collation.
        /// </summary>
        public static DataTable ObtenerUnidadMedidaPorCodigo(string codigo) { return Obtener(tabla_unidades_medida, "codigo = @codigo", "id", P("codigo", codigo)); }
        public static DataTable ObtenerUnidadMedidaPorNombre(string nombre) { return Obtener(tabla_unidades_medida, "nombre = @nombre", "id", P("nombre", nombre)); }
        public static void EliminarUnidadMedida(UnidadMedida unidad) { Eliminar(tabla_unidades_medida, unidad.Id); }
        public static void ActualizarUnidadMedida(UnidadMedida unidad) { Actualizar(tabla_unidades_medida, CamposUnidadMedida(unidad), unidad.Id); }
        public static short InsertarUnidadMedida(UnidadMedida unidad) { return Convert.ToInt16(Insertar(tabla_unidades_medida, CamposUnidadMedida(unidad))); }

        #endregion

        #region MONEDAS

        private static Dictionary<string, object> CamposMoneda(Moneda moneda)
        {
            // Autoactualizar is stored as a column like the others, and nothing in this class acts
            // on it.
            return new Dictionary<string, object> { { "codigo", moneda.Codigo }, { "nombre", moneda.Nombre }, { "factor", moneda.Factor }, { "autoactualizar", moneda.Autoactualizar } };
        }

        public static DataTable ObtenerMonedas() { return Obtener(tabla_monedas); }
        public static DataTable ObtenerMonedaPorID(short id) { return Obtener(tabla_monedas, "id = @id", "id", P("id", id)); }
        public static DataTable ObtenerMonedaPorCodigo(string codigo) { return Obtener(tabla_monedas, "codigo = @codigo", "id", P("codigo", codigo)); }
        public static void EliminarMoneda(Moneda moneda) { Eliminar(tabla_monedas, moneda.Id); }
        public static void ActualizarMoneda(Moneda moneda) { Actualizar(tabla_monedas, CamposMoneda(moneda), moneda.Id); }
        public static short InsertarMoneda(Moneda moneda) { return Convert.ToInt16(Insertar(tabla_monedas, CamposMoneda(moneda))); }

        #endregion

        #region LISTAS DE PRECIOS

        /// <summary>
        /// With incluye_nombre false, nombre is left out of the dictionary, so an UPDATE keeps the
        /// stored name and an INSERT leaves it to the column default.
        /// </summary>
        private static Dictionary<string, object> CamposListaPrecio(ListaPrecio lista, bool incluye_nombre = true)
        {
            // Precio_base is an enum saved as its short number.
            Dictionary<string, object> campos = new Dictionary<string, object> { { "recargo", lista.Recargo }, { "descuento", lista.Descuento },
                { "precio_fijo", lista.Precio_fijo }, { "tecla", lista.Tecla }, { "precio_base", (short)lista.Precio_base },
                { "es_promocional", lista.Es_promocional }, { "es_manual", lista.Es_manual } };
            if (incluye_nombre)
            {
                campos.Add("nombre", lista.Nombre);
            }
            return campos;
        }

        /// <summary>
        /// Builds on the general list columns and adds the article and the general list it belongs
        /// to. The per-article row therefore repeats the list settings next to its own id.
        /// </summary>
        private static Dictionary<string, object> CamposListaPrecioArticulo(ListaPrecio lista, int articulo_id, bool incluye_nombre = true)
        {
            Dictionary<string, object> campos = CamposListaPrecio(lista, incluye_nombre);
            campos.Add("id_articulo", articulo_id);
            campos.Add("id_precio_lista", lista.Id_precio_lista);
            return campos;
        }

        /// <summary>
        /// Listas de precios de articulos con el nombre de la lista general asociada (nombre_lp).
        /// </summary>
        private static DataTable ObtenerListasArticulo(string where, params MySqlParameter[] parametros)
        {
            // Every per-article query goes through here and adds the general list name as
            // nombre_lp. The LEFT JOIN keeps rows whose id_precio_lista matches no list, and for
            // those nombre_lp is null.
            return DAODB.pQuery("SELECT pm.*, lp.nombre AS nombre_lp FROM `" + tabla_listas_precios_articulo + "` pm LEFT JOIN `" + tabla_listas_precios +
                "` lp ON lp.id = pm.id_precio_lista WHERE " + where + " ORDER BY pm.id", parametros).Tabla;
        }

        /// <summary>
        /// Returns either the promotional lists or the regular ones, never both together.
        /// </summary>
        public static DataTable ObtenerListasPrecios(bool es_promocional) { return Obtener(tabla_listas_precios, "es_promocional = @es_promocional", "id", P("es_promocional", es_promocional)); }
        public static DataTable ObtenerListaPrecioPorID(int id) { return Obtener(tabla_listas_precios, "id = @id", "id", P("id", id)); }
        public static DataTable ObtenerListaPrecioArticuloPorID(int id) { return ObtenerListasArticulo("pm.id = @id", P("id", id)); }
        public static DataTable ObtenerListasPreciosArticulo(int id_articulo) { return ObtenerListasArticulo("pm.id_articulo = @id_articulo", P("id_articulo", id_articulo)); }

        public static DataTable ObtenerListaPrecioManualPorArticulo(int id_precio_lista, int id_articulo)
        {
            // Finds the per-article row of one general list for one article. The result is empty
            // when the article has no manual price in that list.
            return ObtenerListasArticulo("pm.id_precio_lista = @id_precio_lista AND pm.id_articulo = @id_articulo", P("id_precio_lista", id_precio_lista), P("id_articulo", id_articulo));
        }

        public static int InsertarListaPrecio(ListaPrecio lista) { return Insertar(tabla_listas_precios, CamposListaPrecio(lista)); }
        /// <summary>
        /// The article id comes as a parameter, not from the list, so one ListaPrecio can be saved
        /// once for each article.
        /// </summary>
        public static int InsertarListaPrecioArticulo(ListaPrecio lista, int articulo_id) { return Insertar(tabla_listas_precios_articulo, CamposListaPrecioArticulo(lista, articulo_id)); }
        public static void ActualizarListaPrecio(ListaPrecio lista) { Actualizar(tabla_listas_precios, CamposListaPrecio(lista), lista.Id); }

        public static void ActualizarListaPrecioArticulo(ListaPrecio lista, int articulo_id, bool actualizaNombre = true)
        {
            // lista.Id must be the id of the per-article row, not of the general list. Passing
            // actualizaNombre false keeps that row's stored name.
            Actualizar(tabla_listas_precios_articulo, CamposListaPrecioArticulo(lista, articulo_id, actualizaNombre), lista.Id);
        }

        /// <summary>
        /// Deletes only the row in the general lists table. Per-article rows whose id_precio_lista
        /// points to it are not deleted by this method.
        /// </summary>
        public static void EliminarListaPrecio(ListaPrecio lista) { Eliminar(tabla_listas_precios, lista.Id); }
        /// <summary>
        /// Removes one per-article row by its own id and leaves the general list as it is.
        /// </summary>
        public static void EliminarListaPrecioArticulo(ListaPrecio lista) { Eliminar(tabla_listas_precios_articulo, lista.Id); }

        #endregion

        #region TELEFONOS Y EMAILS DE ENTIDADES

        public static DataTable ObtenerTiposTelefonos() { return Obtener(tabla_tipos_telefono); }
        public static DataTable ObtenerTipoTelefonosPorID(short id) { return Obtener(tabla_tipos_telefono, "id = @id", "id", P("id", id)); }

        private static Dictionary<string, object> CamposTelefono(EntidadTelefono telefono, int id_entidad)
        {
            // The entity id comes as a parameter, not from the phone. A phone with no Tipo is
            // stored with id_tipo NULL.
            return new Dictionary<string, object> { { "id_entidad", id_entidad }, { "id_tipo", telefono.Tipo == null ? (object)null : telefono.Tipo.Id },
                { "contacto", telefono.Contacto }, { "numero", telefono.Numero } };
        }

        public static DataTable ObtenerEntidadTelefonosPorIDEntidad(int id_entidad) { return Obtener(tabla_telefonos, "id_entidad = @id_entidad", "id", P("id_entidad", id_entidad)); }
        public static int InsertarTelefono(EntidadTelefono telefono, int id_entidad) { return Insertar(tabla_telefonos, CamposTelefono(telefono, id_entidad)); }
        /// <summary>
        /// Also rewrites id_entidad, so passing a different entity id moves the phone to that
        /// entity.
        /// </summary>
        public static void ActualizarTelefono(EntidadTelefono telefono, int id_entidad) { Actualizar(tabla_telefonos, CamposTelefono(telefono, id_entidad), telefono.Id); }
        public static void EliminarTelefono(EntidadTelefono telefono) { Eliminar(tabla_telefonos, telefono.Id); }

        private static Dictionary<string, object> CamposEmail(EntidadEmail email, int id_entidad)
        {
            // Tipo_destinatario is stored as its short number. Each recibe_* flag decides
            // separately whether this address gets that kind of document.
            return new Dictionary<string, object> { { "id_entidad", id_entidad }, { "nombre", email.Nombre }, { "email", email.Email },
                { "tipo_destinatario", (short)email.Tipo_destinatario }, { "recibe_facturas", email.Recibe_facturas },
                { "recibe_reclamo_deuda", email.Recibe_reclamo_deuda }, { "recibe_ordenes_compra", email.Recibe_ordenes_compra },
                { "recibe_ordenes_pago", email.Recibe_ordenes_pago } };
        }

        public static DataTable ObtenerEntidadEmailsPorIDEntidad(int id_entidad) { return Obtener(tabla_emails, "id_entidad = @id_entidad", "id", P("id_entidad", id_entidad)); }
        public static int InsertarEmail(EntidadEmail email, int id_entidad) { return Insertar(tabla_emails, CamposEmail(email, id_entidad)); }
        /// <summary>
        /// Like ActualizarTelefono, this rewrites id_entidad together with the other columns.
        /// </summary>
        public static void ActualizarEmail(EntidadEmail email, int id_entidad) { Actualizar(tabla_emails, CamposEmail(email, id_entidad), email.Id); }
        public static void EliminarEmail(EntidadEmail email) { Eliminar(tabla_emails, email.Id); }

        #endregion

        /// <summary>
        /// Ejecuta un script de actualizacion de la base tal como viene.
        /// </summary>
        public static void QueryActualizacion(string query)
        {
            // Unlike every other method here, this one goes through sQuery with no parameter list,
            // and the text is executed as it comes.
            DAODB.sQuery(query);
        }
    }
}
