/*
 * Reads and writes points of sale and their impresos rows in a MySQL store. Each request becomes
 * dictionaries of columns, conditions and sort orders, which DAODB.ArmarQuery turns into a SELECT,
 * INSERT, UPDATE or DELETE and DAODB.sQuery runs. Read columns are fixed once in the static
 * constructor, while writes go through the two *_campos_update_insert helpers that flatten a
 * PuntoVenta or Impreso into strings. Most punto_venta reads and all full writes use the company
 * in Configuracion.Parametros and the branch in Configuracion.SucursalActiva, so those must be
 * loaded first. Reads return the result's DataTable, and inserts return its first cell as the new
 * id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using DeltaGestion.Objetos;
using MySql.Data.MySqlClient;
using DeltaGestion.DAO;
namespace DeltaGestion.DAO
{
	internal sealed class PuntoVentaDAO
	{
		private static string puntos_venta_tabla;

		private static string impresos_tabla;

		/// <summary>
		/// Keys are the punto_venta columns passed to every punto_venta SELECT in this class; every
		/// value is an empty string.
		/// </summary>
		private static Dictionary<string, string> puntos_venta_select;

		/// <summary>
		/// Keys are the five impresos columns passed to each impresos SELECT; as with the
		/// punto_venta list, values stay empty.
		/// </summary>
		private static Dictionary<string, string> impresos_select;

		/// <summary>
		/// Runs once before the class is first used, so both select lists exist before any Obtener
		/// method runs. Dictionary.Add throws ArgumentException on a repeated key, so a column can
		/// be listed only once.
		/// </summary>
		static PuntoVentaDAO()
		{
            Dictionary<string, string> campos_punto_venta = new Dictionary<string, string>();
            campos_punto_venta.Add("id", "");
            campos_punto_venta.Add("id_empresa", "");
            campos_punto_venta.Add("id_sucursal", "");
            campos_punto_venta.Add("numero", "");
            campos_punto_venta.Add("tipo_emision", "");
            campos_punto_venta.Add("id_impresora_fiscal", "");
            campos_punto_venta.Add("ultima_zeta", "");
            campos_punto_venta.Add("clave_electronica", "");
            campos_punto_venta.Add("id_modelo_electronica", "");
            campos_punto_venta.Add("host_ip", "");
            campos_punto_venta.Add("host_puerto", "");
            campos_punto_venta.Add("modelo_impresora", "");
            campos_punto_venta.Add("imprimir_duplicado", "");
            campos_punto_venta.Add("copias_extras", "");
            campos_punto_venta.Add("fantasia_doble_ancho", "");
            campos_punto_venta.Add("forzar_cierre_z", "");
            campos_punto_venta.Add("imprime_unidad", "");
            campos_punto_venta.Add("normaliza_items", "");
            campos_punto_venta.Add("oculta_descuento_item", "");
            campos_punto_venta.Add("oculta_iva_item", "");
            campos_punto_venta.Add("nombre_fantasia", "");
            campos_punto_venta.Add("linea_domicilio", "");
            campos_punto_venta.Add("linea_encabezado1", "");
            campos_punto_venta.Add("linea_encabezado2", "");
            campos_punto_venta.Add("linea_saldo_pendiente", "");
            campos_punto_venta.Add("linea_cola1", "");
            campos_punto_venta.Add("linea_cola2", "");
            campos_punto_venta.Add("email", "");
            campos_punto_venta.Add("qr_url", "");
            campos_punto_venta.Add("logo", "");
            campos_punto_venta.Add("activo", "");
            campos_punto_venta.Add("ultimo_informe_semanal", "");
            campos_punto_venta.Add("email_modo_prueba", "");
            campos_punto_venta.Add("hubo_cambios", "");
            campos_punto_venta.Add("usa_certificado_propio", "");
            campos_punto_venta.Add("certificado_afip_crt", "");
            campos_punto_venta.Add("certificado_afip_key", "");
            campos_punto_venta.Add("certificado_afip_p12", "");
            PuntoVentaDAO.puntos_venta_select = campos_punto_venta;
            Dictionary<string, string> campos_impresos = new Dictionary<string, string>();
            campos_impresos.Add("id", "");
            campos_impresos.Add("id_punto_venta", "");
            campos_impresos.Add("tipodocum", "");
            campos_impresos.Add("letra", "");
            campos_impresos.Add("numero", "");
            PuntoVentaDAO.impresos_select = campos_impresos;
        }

		/// <summary>
		/// Flattens a PuntoVenta into column-to-text pairs used by InsertarPuntoVenta,
		/// ActualizarPuntoVenta and both delete methods. Ids, port and copy count of zero or less
		/// become empty strings, booleans become "0" or "1", and dates equal to DateTime.MinValue
		/// become empty. An unset value therefore goes out as empty text rather than as 0 or a
		/// year-one date.
		/// </summary>
		private static Dictionary<string, string> puntos_venta_campos_update_insert(PuntoVenta punto_venta)
		{
			// Example: Id_impresora_fiscal 0 gives "" and 3 gives "3"; the model id, port and
			// extra copies follow the same rule.
			string id_impresora_fiscal = string.Empty;
			if (punto_venta.Id_impresora_fiscal > 0)
			{
				id_impresora_fiscal = punto_venta.Id_impresora_fiscal.ToString();
			}
			string id_modelo_electronica = string.Empty;
			if (punto_venta.Id_modelo_electronica > 0)
			{
				id_modelo_electronica = punto_venta.Id_modelo_electronica.ToString();
			}
			string host_puerto = string.Empty;
			if (punto_venta.Host_puerto > 0)
			{
				host_puerto = punto_venta.Host_puerto.ToString();
			}
			// Flags are held in a short so that ToString yields "1" or "0"; for example,
			// Imprimir_duplicado true gives "1".
			short imprimir_duplicado = 0;
			if (punto_venta.Imprimir_duplicado)
			{
				imprimir_duplicado = 1;
			}
			string copias_extras = string.Empty;
			if (punto_venta.Copias_extras > 0)
			{
				copias_extras = punto_venta.Copias_extras.ToString();
			}
			short fantasia_doble_ancho = 0;
			if (punto_venta.Fantasia_doble_ancho)
			{
				fantasia_doble_ancho = 1;
			}
			short forzar_cierre_z = 0;
			if (punto_venta.Forzar_cierre_z)
			{
				forzar_cierre_z = 1;
			}
			short imprime_unidad = 0;
			if (punto_venta.Imprime_unidad)
			{
				imprime_unidad = 1;
			}
			short normaliza_items = 0;
			if (punto_venta.Normaliza_items)
			{
				normaliza_items = 1;
			}
			short oculta_descuento_item = 0;
			if (punto_venta.Oculta_descuento_item)
			{
				oculta_descuento_item = 1;
			}
			short oculta_iva_item = 0;
			if (punto_venta.Oculta_iva_item)
			{
				oculta_iva_item = 1;
			}
			// Dates are written as eight digits, year then month then day, with no separators.
			// DateTime.MinValue marks an unset date and gives "".
			string ultima_zeta = string.Empty;
			if (punto_venta.Ultima_zeta != DateTime.MinValue)
			{
				ultima_zeta = punto_venta.Ultima_zeta.ToString("yyyyMMdd");
			}
			string ultimo_informe_semanal = string.Empty;
			if (punto_venta.Ultimo_informe_semanal != DateTime.MinValue)
			{
				ultimo_informe_semanal = punto_venta.Ultimo_informe_semanal.ToString("yyyyMMdd");
			}
			short usa_certificado_propio = 0;
			if (punto_venta.Usa_certificado_propio)
			{
				usa_certificado_propio = 1;
			}
			Dictionary<string, string> campos = new Dictionary<string, string>();
			// The id is included even for updates, so an UPDATE sets id to the same value its
			// condition matches.
			campos["id"] = punto_venta.Id.ToString();
			// Company and branch come from the current configuration, not from punto_venta. Saving
			// therefore stores the row under the active company and branch, and a null
			// SucursalActiva throws NullReferenceException here.
			campos["id_empresa"] = Configuracion.Parametros.Id_empresa.ToString();
			campos["id_sucursal"] = Configuracion.SucursalActiva.Id.ToString();
			campos["numero"] = punto_venta.Numero.ToString();
			campos["tipo_emision"] = punto_venta.Tipo_emision.ToString();
			campos["id_impresora_fiscal"] = id_impresora_fiscal;
			campos["ultima_zeta"] = ultima_zeta;
			campos["clave_electronica"] = punto_venta.Clave_electronica;
			campos["id_modelo_electronica"] = id_modelo_electronica;
			campos["host_ip"] = punto_venta.Host_ip;
			campos["host_puerto"] = host_puerto;
			campos["modelo_impresora"] = punto_venta.Modelo_impresora.ToString();
			campos["imprimir_duplicado"] = imprimir_duplicado.ToString();
			campos["copias_extras"] = copias_extras;
			campos["fantasia_doble_ancho"] = fantasia_doble_ancho.ToString();
			campos["forzar_cierre_z"] = forzar_cierre_z.ToString();
			campos["imprime_unidad"] = imprime_unidad.ToString();
			campos["normaliza_items"] = normaliza_items.ToString();
			campos["oculta_descuento_item"] = oculta_descuento_item.ToString();
			campos["oculta_iva_item"] = oculta_iva_item.ToString();
			campos["nombre_fantasia"] = punto_venta.Nombre_fantasia;
			campos["linea_domicilio"] = punto_venta.Linea_domicilio;
			campos["linea_encabezado1"] = punto_venta.Linea_encabezado1;
			campos["linea_encabezado2"] = punto_venta.Linea_encabezado2;
			campos["linea_saldo_pendiente"] = punto_venta.Linea_saldo_pendiente;
			campos["linea_cola1"] = punto_venta.Linea_cola1;
			campos["linea_cola2"] = punto_venta.Linea_cola2;
			campos["qr_url"] = punto_venta.Qr_url;
			// Convert.ToSByte on a bool gives 1 for true and 0 for false, the same text as the
			// short flags above.
			campos["activo"] = Convert.ToSByte(punto_venta.Activo).ToString();
			campos["ultimo_informe_semanal"] = ultimo_informe_semanal;
			campos["email_modo_prueba"] = punto_venta.Email_modo_prueba;
			campos["hubo_cambios"] = Convert.ToSByte(punto_venta.Hubo_cambios).ToString();
			campos["usa_certificado_propio"] = usa_certificado_propio.ToString();
			// Each of the four binary columns ends up as exactly one key, in either the hex form
			// or the NULL form, never both.
			if (punto_venta.Logo != null)
			{
				// For binary columns the key is the whole "column = value" expression, with a 0x
				// hex literal built from the bytes, and the value is the ParametrosDB.InsertarValores marker
				// instead of data. A null array becomes "column = NULL".
				campos["logo = 0x" + Utils.ByteArray2HexString(punto_venta.Logo)] = ParametrosDB.InsertarValores;
			}
			else
			{
				campos["logo = NULL"] = ParametrosDB.InsertarValores;
			}
			if (punto_venta.Certificado_afip_crt != null)
			{
				campos["certificado_afip_crt = 0x" + Utils.ByteArray2HexString(punto_venta.Certificado_afip_crt)] = ParametrosDB.InsertarValores;
			}
			else
			{
				campos["certificado_afip_crt = NULL"] = ParametrosDB.InsertarValores;
			}
			if (punto_venta.Certificado_afip_key != null)
			{
				campos["certificado_afip_key = 0x" + Utils.ByteArray2HexString(punto_venta.Certificado_afip_key)] = ParametrosDB.InsertarValores;
			}
			else
			{
				campos["certificado_afip_key = NULL"] = ParametrosDB.InsertarValores;
			}
			if (punto_venta.Certificado_afip_p12 != null)
			{
				campos["certificado_afip_p12 = 0x" + Utils.ByteArray2HexString(punto_venta.Certificado_afip_p12)] = ParametrosDB.InsertarValores;
			}
			else
			{
				campos["certificado_afip_p12 = NULL"] = ParametrosDB.InsertarValores;
			}
			return campos;
		}

		/// <summary>
		/// Unlike the punto_venta helper, no value is blanked here, so a zero id or number is
		/// written as "0".
		/// </summary>
		private static Dictionary<string, string> impresos_campos_update_insert(Impreso impreso)
		{
            Dictionary<string, string> campos = new Dictionary<string, string>();
            campos.Add("id", impreso.Id.ToString());
            campos.Add("id_punto_venta", impreso.Id_punto_venta.ToString());
            campos.Add("tipodocum", impreso.Tipodocum.ToString());
            campos.Add("letra", impreso.Letra);
            campos.Add("numero", impreso.Numero.ToString());
			return campos;
		}

		/// <summary>
		/// Matches on the primary key alone, with no company or branch filter, so the row is found
		/// whichever branch owns it.
		/// </summary>
		public static DataTable ObtenerPuntoVentaPorID(short id_punto_venta)
		{
            Dictionary<string, string> condiciones = new Dictionary<string, string>();
            condiciones.Add("punto_venta.id", id_punto_venta.ToString());
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, "punto_venta", PuntoVentaDAO.puntos_venta_select, condiciones, null, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false).Tabla;
		}

		/// <summary>
		/// Filters on the active company, the active branch and numero. Unlike ObtenerPuntosVentas,
		/// it does not check SucursalActiva for null, so an active branch must be set.
		/// </summary>
		public static DataTable ObtenerPuntoVentaPorNumero(short numero)
		{
            Dictionary<string, string> condiciones = new Dictionary<string, string>();
            condiciones.Add("punto_venta.id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            condiciones.Add("punto_venta.id_sucursal", Configuracion.SucursalActiva.Id.ToString());
            condiciones.Add("punto_venta.numero", numero.ToString());
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, "punto_venta", PuntoVentaDAO.puntos_venta_select, condiciones, null, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false).Tabla;
		}

		/// <summary>
		/// With no active branch the filter covers every branch of the company. The default
		/// unicamente_activos adds activo = 1, and rows come ordered by id ascending.
		/// </summary>
		public static DataTable ObtenerPuntosVentas(bool unicamente_activos = true)
		{
            Dictionary<string, string> condiciones = new Dictionary<string, string>();
            condiciones.Add("punto_venta.id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            if (Configuracion.SucursalActiva != null)
            {
                condiciones.Add("punto_venta.id_sucursal", Configuracion.SucursalActiva.Id.ToString());
            }
            if (unicamente_activos)
            {
                condiciones.Add("punto_venta.activo", "1");
            }
            Dictionary<string, string> orden = new Dictionary<string, string>();
            orden.Add("punto_venta.id", "ASC");
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, "punto_venta", PuntoVentaDAO.puntos_venta_select, condiciones, orden, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false).Tabla;
		}

		/// <summary>
		/// Selects the company's rows whose id_sucursal is -1, ordered by id. ActualizarIDSucursal
		/// is the call that sets a row's id_sucursal to such a value or to a real branch.
		/// </summary>
		public static DataTable ObtenerPuntosVentasSinSucursal()
		{
            Dictionary<string, string> condiciones = new Dictionary<string, string>();
            condiciones.Add("punto_venta.id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            condiciones.Add("punto_venta.id_sucursal", "-1");
            Dictionary<string, string> orden = new Dictionary<string, string>();
            orden.Add("punto_venta.id", "ASC");
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, "punto_venta", PuntoVentaDAO.puntos_venta_select, condiciones, orden, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false).Tabla;
		}

		/// <summary>
		/// Uses the same scoping as ObtenerPuntosVentas plus tipo_emision, but passes no order, so
		/// row order is left to the database.
		/// </summary>
		public static DataTable ObtenerPuntoVentaPorTipoEmision(short tipo_emision, bool unicamente_activos = true)
		{
            Dictionary<string, string> condiciones = new Dictionary<string, string>();
            condiciones.Add("punto_venta.id_empresa", Configuracion.Parametros.Id_empresa.ToString());
			condiciones.Add("punto_venta.tipo_emision", tipo_emision.ToString());
            if (Configuracion.SucursalActiva != null)
            {
                condiciones.Add("punto_venta.id_sucursal", Configuracion.SucursalActiva.Id.ToString());
            }
            if (unicamente_activos)
            {
                condiciones.Add("punto_venta.activo", "1");
            }
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, "punto_venta", PuntoVentaDAO.puntos_venta_select, condiciones, null, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false).Tabla;
		}

		/// <summary>
		/// Rows come sorted by tipodocum, then letra, then numero, so the entries of one document
		/// type and letter sit together.
		/// </summary>
		public static DataTable ObtenerImpresosPorPuntoVenta(PuntoVenta punto_venta)
		{
            Dictionary<string, string> condiciones = new Dictionary<string, string>();
            condiciones.Add("impresos.id_punto_venta", punto_venta.Id.ToString());
            Dictionary<string, string> orden = new Dictionary<string, string>();
            orden.Add("impresos.tipodocum", "ASC");
            orden.Add("impresos.letra", "ASC");
            orden.Add("impresos.numero", "ASC");
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, "impresos", PuntoVentaDAO.impresos_select, condiciones, orden, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false).Tabla;
		}

		/// <summary>
		/// Runs across the whole impresos table, not one point of sale, and reports no count.
		/// Example: ids 4, 9 and 12 sharing all four values lose rows 9 and 12, and 4 stays.
		/// </summary>
		public static void EliminarCombinacionesImpresoDuplicados()
		{
			// Removes every impresos row that repeats the id_punto_venta, tipodocum, letra and
			// numero of a row with a lower id, so the oldest row of each combination of a point
			// of sale stays.
			DAODB.sQuery("DELETE `imp1` FROM `impresos` `imp1` INNER JOIN `impresos` `imp2` WHERE `imp1`.`id_punto_venta` = `imp2`.`id_punto_venta` AND `imp1`.`tipodocum` = `imp2`.`tipodocum` AND `imp1`.`letra` = `imp2`.`letra` AND `imp1`.`numero` = `imp2`.`numero` AND `imp1`.`id` > `imp2`.`id`", false, false, 0, false, false, false, false, false);
		}

		/// <summary>
		/// Looks up one impreso by id; the short parameter limits the id to 32767.
		/// </summary>
		public static DataTable ObtenerImpresosPorID(short id_impreso)
		{
            Dictionary<string, string> condiciones = new Dictionary<string, string>();
            condiciones.Add("impresos.id", id_impreso.ToString());
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, "impresos", PuntoVentaDAO.impresos_select, condiciones, null, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false).Tabla;
		}

		/// <summary>
		/// The new id is read from the first row and column of the result and passed to
		/// Convert.ToInt16, which throws OverflowException for a number above 32767.
		/// </summary>
		public static short InsertarPuntoVenta(PuntoVenta punto_venta)
		{
			Dictionary<string, string> campos = PuntoVentaDAO.puntos_venta_campos_update_insert(punto_venta);
			return Convert.ToInt16(DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.INSERT, "punto_venta", campos, null, null, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false).Registro(0, 0));
		}

		/// <summary>
		/// Follows the same pattern as InsertarPuntoVenta, with the same short range limit on the
		/// returned id.
		/// </summary>
		public static short InsertarImpreso(Impreso impreso)
		{
			Dictionary<string, string> campos = PuntoVentaDAO.impresos_campos_update_insert(impreso);
			return Convert.ToInt16(DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.INSERT, "impresos", campos, null, null, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false).Registro(0, 0));
		}

		/// <summary>
		/// Writes every column from the helper to the row with this id. Company and branch are
		/// taken from the current configuration, so an update can move the row to the active
		/// branch.
		/// </summary>
		public static void ActualizarPuntoVenta(PuntoVenta punto_venta)
		{
            Dictionary<string, string> condiciones = new Dictionary<string, string>();
            condiciones.Add("id", punto_venta.Id.ToString());
            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.UPDATE, "punto_venta", PuntoVentaDAO.puntos_venta_campos_update_insert(punto_venta), condiciones, null, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false);
		}

		public static void ActualizarImpreso(Impreso impreso)
		{
            Dictionary<string, string> condiciones = new Dictionary<string, string>();
            condiciones.Add("id", impreso.Id.ToString());
            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.UPDATE, "impresos", PuntoVentaDAO.impresos_campos_update_insert(impreso), condiciones, null, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false);
		}

		/// <summary>
		/// Changes only ultimo_informe_semanal, with the same eight-digit or empty encoding as the
		/// full helper, so other stored columns keep their values.
		/// </summary>
		public static void ActualizarUltimoInformeSemanal(PuntoVenta punto_venta)
		{
			string ultimo_informe_semanal = string.Empty;
			if (punto_venta.Ultimo_informe_semanal != DateTime.MinValue)
			{
				ultimo_informe_semanal = punto_venta.Ultimo_informe_semanal.ToString("yyyyMMdd");
			}
            Dictionary<string, string> campos = new Dictionary<string, string>();
            campos.Add("ultimo_informe_semanal", ultimo_informe_semanal);
            Dictionary<string, string> condiciones = new Dictionary<string, string>();
            condiciones.Add("id", punto_venta.Id.ToString());
            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.UPDATE, "punto_venta", campos, condiciones, null, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false);
		}

		/// <summary>
		/// Changes only hubo_cambios, as "1" or "0", matched by id.
		/// </summary>
		public static void ActualizarHuboCambios(PuntoVenta punto_venta)
		{
            Dictionary<string, string> campos = new Dictionary<string, string>();
            campos.Add("hubo_cambios", Convert.ToSByte(punto_venta.Hubo_cambios).ToString());
            Dictionary<string, string> condiciones = new Dictionary<string, string>();
            condiciones.Add("id", punto_venta.Id.ToString());
            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.UPDATE, "punto_venta", campos, condiciones, null, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false);
		}

		/// <summary>
		/// Changes only id_sucursal. Passing -1 makes the row appear in
		/// ObtenerPuntosVentasSinSucursal.
		/// </summary>
		public static void ActualizarIDSucursal(PuntoVenta punto_venta, int id_sucursal)
		{
            Dictionary<string, string> campos = new Dictionary<string, string>();
            campos.Add("id_sucursal", id_sucursal.ToString());
            Dictionary<string, string> condiciones = new Dictionary<string, string>();
            condiciones.Add("id", punto_venta.Id.ToString());
            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.UPDATE, "punto_venta", campos, condiciones, null, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false);
		}

		/// <summary>
		/// The row is chosen by id alone; the helper's field dictionary is passed along with the
		/// condition.
		/// </summary>
		public static void EliminarPuntoVenta(PuntoVenta punto_venta)
		{
            Dictionary<string, string> condiciones = new Dictionary<string, string>();
            condiciones.Add("id", punto_venta.Id.ToString());
            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.DELETE, "punto_venta", PuntoVentaDAO.puntos_venta_campos_update_insert(punto_venta), condiciones, null, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false);
		}

		/// <summary>
		/// Deletes every impresos row whose id_punto_venta is this point's id. The punto_venta row
		/// itself is not touched here; EliminarPuntoVenta removes it.
		/// </summary>
		public static void EliminarImpresosPuntoVenta(PuntoVenta punto_venta)
		{
            Dictionary<string, string> condiciones = new Dictionary<string, string>();
            condiciones.Add("id_punto_venta", punto_venta.Id.ToString());
            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.DELETE, "impresos", PuntoVentaDAO.puntos_venta_campos_update_insert(punto_venta), condiciones, null, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false);
		}
	}
}
