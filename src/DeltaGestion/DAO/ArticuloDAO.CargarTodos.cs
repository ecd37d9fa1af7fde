/*
 * Builds a select over the article table, joined with brands, categories, VAT rates, currencies
 * and price lists, then runs it and returns the resulting DataTable. Joins, filters, ordering and
 * selected columns are all built as string dictionaries and handed to DAODB.ArmarQuery. Company,
 * branch, row limit and matching flags come from Configuracion and are applied before DAODB.sQuery
 * executes the query.
 */
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using DeltaGestion.DAO;

namespace DeltaGestion.DAO
{
	/// Clase para acceso a datos del objeto Articulo
	internal sealed partial class ArticuloDAO
	{
		/// <summary>
		/// Columna de la tabla de articulos con el nombre de la tabla delante.
		/// </summary>
		private static string DbPrefijo(string columna)
		{
			// Prefixes a column with the table name and a dot, the same qualified form the join
			// and select keys use.
			return tabla_defecto + "." + columna;
		}

		/// <summary>
		/// A caller-supplied where_campos_valores is changed in place; if it already holds
		/// "id_empresa", "id_sucursal" or the desea_stock key, the later Add calls throw
		/// ArgumentException.
		/// </summary>
		public static DataTable CargarTodos(int id_lista = 0, Dictionary<string, string> where_campos_valores = null, bool calcula_impuestos = true, bool ControlanStockUnicamente = false)
		{
			// Keyed by joined table name; each value is a list of condition dictionaries, each
			// pairing a column with the value or column it is matched against.
			var joins = new Dictionary<string, List<Dictionary<string, string>>>();

			{
				// Marcas
				string tabla_join = tabla_marcas_articulos;

				var joins_campos_valores = new List<Dictionary<string, string>>();
				{
					var join_campos_valores = new Dictionary<string, string>();
					join_campos_valores.Add(tabla_defecto + ".id_marca", tabla_marcas_articulos + ".id");
					joins_campos_valores.Add(join_campos_valores);
				}
				// Each table name may be added only once, since Dictionary.Add throws on a
				// duplicate key.
				joins.Add(tabla_join, joins_campos_valores);
			}
			{
				// Rubros
				string tabla_join = tabla_rubros_articulos;

				var joins_campos_valores = new List<Dictionary<string, string>>();
				{
					var join_campos_valores = new Dictionary<string, string>();
					join_campos_valores.Add(tabla_defecto + ".id_rubro", tabla_rubros_articulos + ".id");
					joins_campos_valores.Add(join_campos_valores);
				}
				joins.Add(tabla_join, joins_campos_valores);
			}
			{
				// IVAS
				string tabla_join = tabla_ivas;

				var joins_campos_valores = new List<Dictionary<string, string>>();
				{
					var join_campos_valores = new Dictionary<string, string>();
					join_campos_valores.Add(tabla_defecto + ".id_iva_venta", tabla_ivas + ".id");
					joins_campos_valores.Add(join_campos_valores);
				}
				joins.Add(tabla_join, joins_campos_valores);
			}
			{
				// Monedas
				string tabla_join = tabla_monedas;

				var joins_campos_valores = new List<Dictionary<string, string>>();
				{
					var join_campos_valores = new Dictionary<string, string>();
					join_campos_valores.Add(tabla_defecto + ".id_moneda", tabla_monedas + ".id");
					joins_campos_valores.Add(join_campos_valores);
					{
						// The currency join gets a second condition dictionary pairing the article
						// cost with "0", besides the id match.
						join_campos_valores = new Dictionary<string, string>();
						join_campos_valores.Add(tabla_defecto + ".costo", "0");
						joins_campos_valores.Add(join_campos_valores);
					}
				}
				joins.Add(tabla_join, joins_campos_valores);
			}
			{
				// Listas de precios
				var tabla_join = "listas_precios";
				var joins_campos_valores = new List<Dictionary<string, string>>();

				var join_campos_valores = new Dictionary<string, string>();

				// With the default id_lista of 0, this condition pairs "id_lista" with "0".
				join_campos_valores.Add("id_lista", id_lista.ToString());
				join_campos_valores.Add("id", "id");

                // The company id goes into this join whatever its value, while the where filter
                // below adds it only when positive.
                join_campos_valores.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());

				joins_campos_valores.Add(join_campos_valores);

				joins.Add(tabla_join, joins_campos_valores);
			}

			// A fresh dictionary lets the filters below be added when the caller passes none.
			if(where_campos_valores == null)
				where_campos_valores = new Dictionary<string, string>();

			if (Configuracion.Parametros.Id_empresa > 0)
				where_campos_valores.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());

			if (Configuracion.SucursalActiva != null)
				where_campos_valores.Add("id_sucursal", Configuracion.SucursalActiva.Id.ToString());

            if (ControlanStockUnicamente)
				where_campos_valores.Add(tabla_defecto + ".desea_stock", "1");

			var order_by = new Dictionary<string, string>()
			{
				{ tabla_defecto + ".id_marca", tabla_marcas_articulos + ".descripcion" },
				{ tabla_defecto + ".id_rubro", tabla_rubros_articulos + ".descripcion" },
				{ "decimales", "2" },
				{ tabla_defecto + ".id_moneda", tabla_monedas + ".id" },
				{ tabla_defecto +".costo_unitario", "0" },
				{ tabla_defecto +".costo", "0" }
			};

		    // Copies the shared static campos_select so the additions below do not carry over into
		    // later calls.
		    var select = new Dictionary<string, string>(campos_select);

            if (calcula_impuestos)
            {
                // These four Add calls throw if campos_select already has the key; the indexer
                // assignments below overwrite instead.
                select.Add("es_aplica_iva", tabla_defecto + ".es_aplica_iva");
                select.Add("id_iva_compra", tabla_defecto + ".id_iva_compra");
                select.Add("id_iva_venta", tabla_defecto + ".id_iva_venta");
                select.Add("id_iva_venta_padre", tabla_defecto + ".id_iva_venta");
                select[DbPrefijo("monto_redondeo")] = DbPrefijo("precio_final");
                select[DbPrefijo("decimales_n")] = Configuracion.Parametros.Decimales_n.ToString();
                // decimales_x is set from the other precision setting, Decimales_p.
                select[DbPrefijo("decimales_x")] = Configuracion.Parametros.Decimales_p.ToString();
            }

			var query = DAODB.ArmarQuery(DAODB.TipoQuery.Select
				, tabla_defecto
				, select
				, where_campos_valores
				, orderby: order_by
				, joins: joins
				, esFiltro: Configuracion.esFiltro);
			// A setting of 0 leaves Limite unset, so no row limit is applied.
			if(Configuracion.Parametros.Mostrar_cantidad_articulos != 0)
				query.Limite = Configuracion.Parametros.Mostrar_cantidad_articulos;

			// Each integer setting becomes a flag by testing for non-zero, so any value other than
			// 0 turns it on.
			query.Distinto = Configuracion.Parametros.Distinto != 0;
			query.DesdeIzquierda = Configuracion.Parametros.Desde_izquierda != 0;
			query.Negado = Configuracion.Parametros.Negado != 0;
			query.SensibleMayusMinus = Configuracion.Parametros.Sensible_mayus_minus != 0;
			query.ComienzaDiscrimina = Configuracion.Parametros.Comienza_discrimina != 0;

            query.MostrarMensajes = Configuracion.Parametros.Mostrar_mensajes != 0;
            query.logCodigosParaActualizar = Configuracion.Parametros.LogCodigosParaActualizar != 0;

			// Only the Tabla of the result is returned to the caller.
			return DAODB.sQuery(query).Tabla;
		}
	}
}
