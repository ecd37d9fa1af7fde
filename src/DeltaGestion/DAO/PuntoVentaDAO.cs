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

		private static Dictionary<string, string> puntos_venta_select;

		private static Dictionary<string, string> impresos_select;

		/// <summary>
		/// Column lists used as the SELECT field set for punto_venta and impresos. Only the keys
		/// are used; the empty values carry no data.
		/// </summary>
		static PuntoVentaDAO()
		{
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("id", "");
            dictionary.Add("id_empresa", "");
            dictionary.Add("id_sucursal", "");
            dictionary.Add("numero", "");
            dictionary.Add("tipo_emision", "");
            dictionary.Add("id_impresora_fiscal", "");
            dictionary.Add("ultima_zeta", "");
            dictionary.Add("clave_electronica", "");
            dictionary.Add("id_modelo_electronica", "");
            dictionary.Add("host_ip", "");
            dictionary.Add("host_puerto", "");
            dictionary.Add("modelo_impresora", "");
            dictionary.Add("imprimir_duplicado", "");
            dictionary.Add("copias_extras", "");
            dictionary.Add("fantasia_doble_ancho", "");
            dictionary.Add("forzar_cierre_z", "");
            dictionary.Add("imprime_unidad", "");
            dictionary.Add("normaliza_items", "");
            dictionary.Add("oculta_descuento_item", "");
            dictionary.Add("oculta_iva_item", "");
            dictionary.Add("nombre_fantasia", "");
            dictionary.Add("linea_domicilio", "");
            dictionary.Add("linea_encabezado1", "");
            dictionary.Add("linea_encabezado2", "");
            dictionary.Add("linea_saldo_pendiente", "");
            dictionary.Add("linea_cola1", "");
            dictionary.Add("linea_cola2", "");
            dictionary.Add("email", "");
            dictionary.Add("qr_url", "");
            dictionary.Add("logo", "");
            dictionary.Add("activo", "");
            dictionary.Add("ultimo_informe_semanal", "");
            dictionary.Add("email_modo_prueba", "");
            dictionary.Add("hubo_cambios", "");
            dictionary.Add("usa_certificado_propio", "");
            dictionary.Add("certificado_afip_crt", "");
            dictionary.Add("certificado_afip_key", "");
            dictionary.Add("certificado_afip_p12", "");
            PuntoVentaDAO.puntos_venta_select = dictionary;
            Dictionary<string, string> dictionary2 = new Dictionary<string, string>();
            dictionary2.Add("id", "");
            dictionary2.Add("id_punto_venta", "");
            dictionary2.Add("tipodocum", "");
            dictionary2.Add("letra", "");
            dictionary2.Add("numero", "");
            PuntoVentaDAO.impresos_select = dictionary2;
        }

		/// <summary>
		/// Builds the column-to-text map that INSERT, UPDATE and DELETE of punto_venta send to the
		/// query builder. Optional numeric fields become an empty string when not positive, dates
		/// become yyyyMMdd or an empty string, and booleans become "1" or "0".
		/// </summary>
		private static Dictionary<string, string> puntos_venta_campos_update_insert(PuntoVenta punto_venta)
		{
			string text = string.Empty;
			// Ids, port and extra copies of zero or less become an empty string instead of "0".
			// For example, Host_puerto 0 gives "" and 9100 gives "9100".
			if (punto_venta.Id_impresora_fiscal > 0)
			{
				short num = punto_venta.Id_impresora_fiscal;
				text = num.ToString();
			}
			string text2 = string.Empty;
			if (punto_venta.Id_modelo_electronica > 0)
			{
				short num = punto_venta.Id_modelo_electronica;
				text2 = num.ToString();
			}
			string text3 = string.Empty;
			if (punto_venta.Host_puerto > 0)
			{
				int num2 = punto_venta.Host_puerto;
				text3 = num2.ToString();
			}
			short num3 = 0;
			if (punto_venta.Imprimir_duplicado)
			{
				num3 = 1;
			}
			string text4 = string.Empty;
			if (punto_venta.Copias_extras > 0)
			{
				short num = punto_venta.Copias_extras;
				text4 = num.ToString();
			}
			short num4 = 0;
			if (punto_venta.Fantasia_doble_ancho)
			{
				num4 = 1;
			}
			short num5 = 0;
			if (punto_venta.Forzar_cierre_z)
			{
				num5 = 1;
			}
			short num6 = 0;
			if (punto_venta.Imprime_unidad)
			{
				num6 = 1;
			}
			short num7 = 0;
			if (punto_venta.Normaliza_items)
			{
				num7 = 1;
			}
			short num8 = 0;
			if (punto_venta.Oculta_descuento_item)
			{
				num8 = 1;
			}
			short num9 = 0;
			if (punto_venta.Oculta_iva_item)
			{
				num9 = 1;
			}
			string text5 = string.Empty;
			// DateTime.MinValue means no date, so it becomes an empty string. Any other date keeps
			// only its day, for example 2 March 2024 at 18:30 gives "20240302".
			if (punto_venta.Ultima_zeta != DateTime.MinValue)
			{
				DateTime dateTime = punto_venta.Ultima_zeta;
				text5 = dateTime.ToString("yyyyMMdd");
			}
			string text6 = string.Empty;
			if (punto_venta.Ultimo_informe_semanal != DateTime.MinValue)
			{
				DateTime dateTime = punto_venta.Ultimo_informe_semanal;
				text6 = dateTime.ToString("yyyyMMdd");
			}
			short num10 = 0;
			if (punto_venta.Usa_certificado_propio)
			{
				num10 = 1;
			}
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary["id"] = punto_venta.Id.ToString();
			// Company and branch come from the current configuration, not from the object, so
			// saving a point of sale writes the active company and branch. This throws if
			// SucursalActiva is null.
			dictionary["id_empresa"] = Configuracion.Parametros.Id_empresa.ToString();
			dictionary["id_sucursal"] = Configuracion.SucursalActiva.Id.ToString();
			dictionary["numero"] = punto_venta.Numero.ToString();
			dictionary["tipo_emision"] = punto_venta.Tipo_emision.ToString();
			dictionary["id_impresora_fiscal"] = text;
			dictionary["ultima_zeta"] = text5;
			dictionary["clave_electronica"] = punto_venta.Clave_electronica;
			dictionary["id_modelo_electronica"] = text2;
			dictionary["host_ip"] = punto_venta.Host_ip;
			dictionary["host_puerto"] = text3;
			dictionary["modelo_impresora"] = punto_venta.Modelo_impresora.ToString();
			dictionary["imprimir_duplicado"] = num3.ToString();
			dictionary["copias_extras"] = text4;
			dictionary["fantasia_doble_ancho"] = num4.ToString();
			dictionary["forzar_cierre_z"] = num5.ToString();
			dictionary["imprime_unidad"] = num6.ToString();
			dictionary["normaliza_items"] = num7.ToString();
			dictionary["oculta_descuento_item"] = num8.ToString();
			dictionary["oculta_iva_item"] = num9.ToString();
			dictionary["nombre_fantasia"] = punto_venta.Nombre_fantasia;
			dictionary["linea_domicilio"] = punto_venta.Linea_domicilio;
			dictionary["linea_encabezado1"] = punto_venta.Linea_encabezado1;
			dictionary["linea_encabezado2"] = punto_venta.Linea_encabezado2;
			dictionary["linea_saldo_pendiente"] = punto_venta.Linea_saldo_pendiente;
			dictionary["linea_cola1"] = punto_venta.Linea_cola1;
			dictionary["linea_cola2"] = punto_venta.Linea_cola2;
			dictionary["qr_url"] = punto_venta.Qr_url;
			// Convert.ToSByte turns true into 1 and false into 0. This gives the same text as the
			// short flags above.
			dictionary["activo"] = Convert.ToSByte(punto_venta.Activo).ToString();
			dictionary["ultimo_informe_semanal"] = text6;
			dictionary["email_modo_prueba"] = punto_venta.Email_modo_prueba;
			dictionary["hubo_cambios"] = Convert.ToSByte(punto_venta.Hubo_cambios).ToString();
			dictionary["usa_certificado_propio"] = num10.ToString();
			Dictionary<string, string> dictionary2 = dictionary;
			if (punto_venta.Logo != null)
			{
				// For binary columns the key is the whole "column = value" expression, with a 0x
				// hex literal built from the bytes, and the value is the ParametrosDB.InsertarValores marker
				// instead of data. A null array becomes "column = NULL".
				dictionary2["logo = 0x" + Utils.ByteArray2HexString(punto_venta.Logo)] = ParametrosDB.InsertarValores;
			}
			else
			{
				dictionary2["logo = NULL"] = ParametrosDB.InsertarValores;
			}
			// The three certificate columns follow the same rule as the logo: a 0x hex literal
			// when bytes are present, NULL when the property is null. An empty array still takes
			// the hex branch because only null is tested.
			if (punto_venta.Certificado_afip_crt != null)
			{
				dictionary2["certificado_afip_crt = 0x" + Utils.ByteArray2HexString(punto_venta.Certificado_afip_crt)] = ParametrosDB.InsertarValores;
			}
			else
			{
				dictionary2["certificado_afip_crt = NULL"] = ParametrosDB.InsertarValores;
			}
			if (punto_venta.Certificado_afip_key != null)
			{
				dictionary2["certificado_afip_key = 0x" + Utils.ByteArray2HexString(punto_venta.Certificado_afip_key)] = ParametrosDB.InsertarValores;
			}
			else
			{
				dictionary2["certificado_afip_key = NULL"] = ParametrosDB.InsertarValores;
			}
			if (punto_venta.Certificado_afip_p12 != null)
			{
				dictionary2["certificado_afip_p12 = 0x" + Utils.ByteArray2HexString(punto_venta.Certificado_afip_p12)] = ParametrosDB.InsertarValores;
			}
			else
			{
				dictionary2["certificado_afip_p12 = NULL"] = ParametrosDB.InsertarValores;
			}
			return dictionary2;
		}

		/// <summary>
		/// Every field is written as text, and letra is passed as it stands.
		/// </summary>
		private static Dictionary<string, string> impresos_campos_update_insert(Impreso impreso)
		{
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("id", impreso.Id.ToString());
            dictionary.Add("id_punto_venta", impreso.Id_punto_venta.ToString());
            dictionary.Add("tipodocum", impreso.Tipodocum.ToString());
            dictionary.Add("letra", impreso.Letra);
            dictionary.Add("numero", impreso.Numero.ToString());
			return dictionary;
		}

		/// <summary>
		/// Looks up by primary key alone, with no company or branch filter.
		/// </summary>
		public static DataTable ObtenerPuntoVentaPorID(short id_punto_venta)
		{
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("punto_venta.id", id_punto_venta.ToString());
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, "punto_venta", PuntoVentaDAO.puntos_venta_select, dictionary, null, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false).Tabla;
		}

		/// <summary>
		/// Point-of-sale numbers are looked up within the active company and branch. This throws if
		/// SucursalActiva is null, unlike ObtenerPuntosVentas.
		/// </summary>
		public static DataTable ObtenerPuntoVentaPorNumero(short numero)
		{
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("punto_venta.id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            dictionary.Add("punto_venta.id_sucursal", Configuracion.SucursalActiva.Id.ToString());
            Dictionary<string, string> dictionary2 = dictionary;
            dictionary2.Add("punto_venta.numero", numero.ToString());
            Dictionary<string, string> dictionary3 = dictionary2;
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, "punto_venta", PuntoVentaDAO.puntos_venta_select, dictionary3, null, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false).Tabla;
		}

		/// <summary>
		/// With no active branch, the branch filter is dropped and points of sale of every branch
		/// of the company are returned. Results are ordered by id.
		/// </summary>
		public static DataTable ObtenerPuntosVentas(bool unicamente_activos = true)
		{
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("punto_venta.id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            Dictionary<string, string> dictionary2 = dictionary;
            if (Configuracion.SucursalActiva != null)
            {
                dictionary2.Add("punto_venta.id_sucursal", Configuracion.SucursalActiva.Id.ToString());
            }
            if (unicamente_activos)
            {
                dictionary2.Add("punto_venta.activo", "1");
            }
            Dictionary<string, string> dictionary3 = new Dictionary<string, string>();
            dictionary3.Add("punto_venta.id", "punto_venta.id");
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, "punto_venta", PuntoVentaDAO.puntos_venta_select, dictionary2, dictionary3, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false).Tabla;
		}

		/// <summary>
		/// A branch id of -1 marks points of sale assigned to no branch.
		/// </summary>
		public static DataTable ObtenerPuntosVentasSinSucursal()
		{
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("punto_venta.id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            Dictionary<string, string> dictionary2 = dictionary;
            dictionary2.Add("punto_venta.id_sucursal", "-1");
            Dictionary<string, string> dictionary3 = new Dictionary<string, string>();
            dictionary3.Add("punto_venta.id", "punto_venta.id");
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, "punto_venta", PuntoVentaDAO.puntos_venta_select, dictionary2, dictionary3, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false).Tabla;
		}

		/// <summary>
		/// The branch and active filters follow the same rules as ObtenerPuntosVentas, but no
		/// ordering is requested.
		/// </summary>
		public static DataTable ObtenerPuntoVentaPorTipoEmision(short tipo_emision, bool unicamente_activos = true)
		{
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("punto_venta.id_empresa", Configuracion.Parametros.Id_empresa.ToString());
			dictionary.Add("punto_venta.tipo_emision", tipo_emision.ToString());
            Dictionary<string, string> dictionary2 = dictionary;
            if (Configuracion.SucursalActiva != null)
            {
                dictionary2.Add("punto_venta.id_sucursal", Configuracion.SucursalActiva.Id.ToString());
            }
            if (unicamente_activos)
            {
                dictionary2.Add("punto_venta.activo", "1");
            }
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, "punto_venta", PuntoVentaDAO.puntos_venta_select, dictionary2, null, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false).Tabla;
		}

		/// <summary>
		/// Ordered by document type, then letter, then number, so rows of the same type and letter
		/// come out together.
		/// </summary>
		public static DataTable ObtenerImpresosPorPuntoVenta(PuntoVenta punto_venta)
		{
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("impresos.id_punto_venta", punto_venta.Id.ToString());
            Dictionary<string, string> dictionary2 = new Dictionary<string, string>();
            dictionary2.Add("impresos.tipodocum", "impresos.tipodocum");
            dictionary2.Add("impresos.letra", "impresos.letra");
            dictionary2.Add("impresos.numero", "impresos.numero");
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, "impresos", PuntoVentaDAO.impresos_select, dictionary, dictionary2, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false).Tabla;
		}

		public static void EliminarCombinacionesImpresoDuplicados()
		{
			// Removes every impresos row that repeats the tipodocum, letra and numero of a row
			// with a lower id, so the oldest row of each combination stays. The match ignores
			// id_punto_venta, so equal combinations on different points of sale also count as
			// duplicates.
			DAODB.sQuery("DELETE `imp1` FROM `impresos` `imp1` INNER JOIN `impresos` `imp2` WHERE `imp1`.`tipodocum` = `imp2`.`tipodocum` AND `imp1`.`letra` = `imp2`.`letra` AND `imp1`.`numero` = `imp2`.`numero` AND `imp1`.`id` > `imp2`.`id`", false, false, 0, false, false, false, false, false);
		}

		public static DataTable ObtenerImpresosPorID(short id_impreso)
		{
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("impresos.id", id_impreso.ToString());
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, "impresos", PuntoVentaDAO.impresos_select, dictionary, null, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false).Tabla;
		}

		/// <summary>
		/// The first cell of the first row of the query result is read as the new id and narrowed
		/// to short. Convert.ToInt16 throws OverflowException when the value is above 32767.
		/// </summary>
		public static short InsertarPuntoVenta(PuntoVenta punto_venta)
		{
			Dictionary<string, string> dictionary = PuntoVentaDAO.puntos_venta_campos_update_insert(punto_venta);
			return Convert.ToInt16(DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.INSERT, "punto_venta", dictionary, null, null, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false).Registro(0, 0));
		}

		/// <summary>
		/// Returns the new impresos id in the same way, with the same short range limit.
		/// </summary>
		public static short InsertarImpreso(Impreso impreso)
		{
			Dictionary<string, string> dictionary = PuntoVentaDAO.impresos_campos_update_insert(impreso);
			return Convert.ToInt16(DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.INSERT, "impresos", dictionary, null, null, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false).Registro(0, 0));
		}

		/// <summary>
		/// Every column is rewritten from the object, including the binary ones, and the row is
		/// matched by id alone.
		/// </summary>
		public static void ActualizarPuntoVenta(PuntoVenta punto_venta)
		{
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("id", punto_venta.Id.ToString());
            Dictionary<string, string> dictionary2 = dictionary;
            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.UPDATE, "punto_venta", PuntoVentaDAO.puntos_venta_campos_update_insert(punto_venta), dictionary2, null, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false);
		}

		public static void ActualizarImpreso(Impreso impreso)
		{
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("id", impreso.Id.ToString());
            Dictionary<string, string> dictionary2 = dictionary;
            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.UPDATE, "impresos", PuntoVentaDAO.impresos_campos_update_insert(impreso), dictionary2, null, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false);
		}

		/// <summary>
		/// Writes only ultimo_informe_semanal, with the same rule as the full update: MinValue
		/// becomes an empty string. No other column is touched.
		/// </summary>
		public static void ActualizarUltimoInformeSemanal(PuntoVenta punto_venta)
		{
			string text = string.Empty;
			if (punto_venta.Ultimo_informe_semanal != DateTime.MinValue)
			{
				DateTime dateTime = punto_venta.Ultimo_informe_semanal;
				text = dateTime.ToString("yyyyMMdd");
			}
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("ultimo_informe_semanal", text);
            Dictionary<string, string> dictionary2 = dictionary;
            Dictionary<string, string> dictionary3 = new Dictionary<string, string>();
            dictionary3.Add("id", punto_venta.Id.ToString());
            Dictionary<string, string> dictionary4 = dictionary3;
            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.UPDATE, "punto_venta", dictionary2, dictionary4, null, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false);
		}

		/// <summary>
		/// Updates only the hubo_cambios flag, as 1 or 0, for the row with this id.
		/// </summary>
		public static void ActualizarHuboCambios(PuntoVenta punto_venta)
		{
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("hubo_cambios", Convert.ToSByte(punto_venta.Hubo_cambios).ToString());
            Dictionary<string, string> dictionary2 = dictionary;
            Dictionary<string, string> dictionary3 = new Dictionary<string, string>();
            dictionary3.Add("id", punto_venta.Id.ToString());
            Dictionary<string, string> dictionary4 = dictionary3;
            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.UPDATE, "punto_venta", dictionary2, dictionary4, null, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false);
		}

		/// <summary>
		/// Moves the point of sale to the given branch. Passing -1 leaves it without a branch, as
		/// ObtenerPuntosVentasSinSucursal expects.
		/// </summary>
		public static void ActualizarIDSucursal(PuntoVenta punto_venta, int id_sucursal)
		{
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("id_sucursal", id_sucursal.ToString());
            Dictionary<string, string> dictionary2 = dictionary;
            Dictionary<string, string> dictionary3 = new Dictionary<string, string>();
            dictionary3.Add("id", punto_venta.Id.ToString());
            Dictionary<string, string> dictionary4 = dictionary3;
            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.UPDATE, "punto_venta", dictionary2, dictionary4, null, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false);
		}

		/// <summary>
		/// Matches the row by id.
		/// </summary>
		public static void EliminarPuntoVenta(PuntoVenta punto_venta)
		{
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("id", punto_venta.Id.ToString());
            Dictionary<string, string> dictionary2 = dictionary;
            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.DELETE, "punto_venta", PuntoVentaDAO.puntos_venta_campos_update_insert(punto_venta), dictionary2, null, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false);
		}

		/// <summary>
		/// Deletes every impresos row whose id_punto_venta equals this point of sale's id.
		/// </summary>
		public static void EliminarImpresosPuntoVenta(PuntoVenta punto_venta)
		{
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("id_punto_venta", punto_venta.Id.ToString());
            Dictionary<string, string> dictionary2 = dictionary;
            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.DELETE, "impresos", PuntoVentaDAO.puntos_venta_campos_update_insert(punto_venta), dictionary2, null, default(Point), null, null, false, false, ""), false, false, 0, false, false, false, false, false);
		}
	}
}
