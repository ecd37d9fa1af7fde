/*
 * Maps an Articulo to text values keyed by table-qualified column names for the article table, and
 * lists the columns to select from the article and stock tables. All table names and both select
 * maps are static and built once when the type is first initialized. campos_update_insert gives
 * the full write set: ids of related entities, booleans as 0/1, decimals formatted with the
 * invariant culture, and the branch id when a branch is active. campos_update_insert_basicos gives
 * a smaller set of plain columns with no related ids, company or branch. Static fields initialize
 * in the order they are declared, so the table names must stay above the dictionaries that use
 * them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using MySql.Data.MySqlClient;
using DeltaGestion.Objetos;

namespace DeltaGestion.DAO
{
    internal sealed partial class ArticuloDAO
    {
        /// <summary>
        /// Every key in this class is built as table name plus "." plus column. If a dictionary
        /// were declared above these fields, the name would still be null when its key was built,
        /// and concatenation would treat it as empty, giving keys like ".id".
        /// </summary>
        static readonly string tabla_defecto = TablasEnBase.HandlerTablas.ObtenerNombreTablaArticulos();
        static readonly string tabla_unidades = TablasEnBase.HandlerTablas.ObtenerNombreTablaUnidades();
        static readonly string tabla_proveedores = TablasEnBase.HandlerTablas.ObtenerNombreTablaProveedores();
        static readonly string tabla_precios_manuales = TablasEnBase.HandlerTablas.ObtenerNombreTablaArticulosPreciosManuales();
        static readonly string tabla_marcas_articulos = TablasEnBase.HandlerTablas.ObtenerNombreTablaMarcasArticulos();
        static readonly string tabla_rubros_articulos = TablasEnBase.HandlerTablas.ObtenerNombreTablaRubrosArticulos();
        static readonly string tabla_fotografias = TablasEnBase.HandlerTablas.ObtenerNombreTablaFotografiasArticulos();
        static readonly string tabla_codigos_barra = TablasEnBase.HandlerTablas.ObtenerNombreTablaArticulosCodigosBarra();
        static readonly string tabla_stock = TablasEnBase.HandlerTablas.ObtenerNombreTablaArticulosStock();
        static readonly string tabla_ivas = TablasEnBase.HandlerTablas.ObtenerNombreTablaIvas();
        static readonly string tabla_monedas = TablasEnBase.HandlerTablas.ObtenerNombreTablaMonedas();

        /// <summary>
        /// Lists the article columns to read, with every value left empty. The collection
        /// initializer calls Add, so a repeated key throws during type initialization, and that
        /// makes the whole class unusable.
        /// </summary>
        private static Dictionary<string, string> campos_select = new Dictionary<string,string>()
        {
            { tabla_defecto + ".id", string.Empty },
            { tabla_defecto + ".id_empresa", string.Empty },
            { tabla_defecto + ".id_sucursal", string.Empty },
            { tabla_defecto + ".rubro_id", string.Empty },
            { tabla_defecto + ".codigo", string.Empty },
            { tabla_defecto + ".descripcion", string.Empty },
            { tabla_defecto + ".moneda_id", string.Empty },
            { tabla_defecto + ".marca_id", string.Empty },
            { tabla_defecto + ".costo_promedio", string.Empty },
            { tabla_defecto + ".imp_internos_monto", string.Empty },
            { tabla_defecto + ".imp_internos_es_porcentual", string.Empty },
            { tabla_defecto + ".precio_venta", string.Empty },
            { tabla_defecto + ".peso", string.Empty },
            { tabla_defecto + ".iva_id", string.Empty },
            { tabla_defecto + ".controla_stock", string.Empty },
            { tabla_defecto + ".stock_minimo", string.Empty },
            { tabla_defecto + ".ultimo_precio", string.Empty },
            { tabla_defecto + ".codigo_plu", string.Empty },
            { tabla_defecto + ".es_pesable", string.Empty },
            { tabla_defecto + ".observaciones", string.Empty },
            { tabla_defecto + ".referencia_deposito", string.Empty }
        };
        /// <summary>
        /// Same idea for the stock table. articulo_id ties each stock row to an article id, and the
        /// other columns record the last stock value and its date.
        /// </summary>
        private static Dictionary<string, string> campos_select_stock = new Dictionary<string, string>()
        {
            { tabla_stock + ".id", string.Empty},
            { tabla_stock + ".id_empresa", string.Empty},
            { tabla_stock + ".id_sucursal", string.Empty},
            { tabla_stock + ".articulo_id", string.Empty},            
            { tabla_stock + ".ultimo_stock", string.Empty},            
            { tabla_stock + ".fecha", string.Empty}
        };

        /// <summary>
        /// Holds no instance state, because every helper and field in the class is static.
        /// </summary>
        public ArticuloDAO()
        {

        }

        /// <summary>
        /// Obtiene un diccionario con todos los campos necesarios para hacer un insert o update en la entidad.
        /// </summary>
        /// <param name="articulo">Artículo del cual obtener los valores.</param>
        private static Dictionary<string,string> campos_update_insert(Articulo articulo)
        {
            // Rubro, Moneda, Marca and Iva are optional. When one is null, its id column gets an
            // empty string rather than "0", so the value written for it depends on how the caller
            // treats empty text.
            string id_rubro = string.Empty;                            
            if (articulo.Rubro != null)
            {
                id_rubro = articulo.Rubro.Id.ToString();
            }            
            
            string id_moneda = string.Empty;
            if (articulo.Moneda != null)
            {
                id_moneda = articulo.Moneda.Id.ToString();
            }

            string id_marca = string.Empty;
            if (articulo.Marca != null)
            {
                id_marca = articulo.Marca.Id.ToString();
            }
            
            // The bool is stored as the text "0" or "1", the same encoding used for controla_stock
            // and es_pesable below.
            short imp_internos_es_porcentual = 0;
            
            if (articulo.Imp_internos_es_porcentual)
            {
                imp_internos_es_porcentual = 1;
            }
            
            string id_iva = string.Empty;
            
            if (articulo.Iva != null)
            {
                id_iva = articulo.Iva.Id.ToString();
            }

            short controla_stock = 0;
            if (articulo.Controla_stock)
            {
                controla_stock = 1;
            }

            // DateTime.MinValue stands for "no date" here and becomes an empty string. Any other
            // value is written in the pattern year-month-day hour:minute:second, with a 24-hour
            // clock.
            string ultimo_precio = string.Empty;
            
            if (articulo.Ultimo_precio != DateTime.MinValue)
            {
                ultimo_precio = articulo.Ultimo_precio.ToString("yyyy-MM-dd HH:mm:ss");
            }

            short es_pesable = 0;
            
            if (articulo.Es_pesable)
            {
                es_pesable = 1;
            }

            // Decimal fields are formatted with the configured Formato_decimales and
            // InvariantCulture, so the decimal separator is always a point, even when the current
            // culture uses a comma. Text fields such as Codigo, Observaciones and
            // Referencia_deposito are copied as they are, so a null property becomes a null value
            // in the map.
            Dictionary<string, string> ht = new Dictionary<string, string> 
            { 
                { tabla_defecto + ".id", articulo.Id.ToString() },
                { tabla_defecto + ".id_empresa", Configuracion.Parametros.Id_empresa.ToString() },
                { tabla_defecto + ".rubro_id", id_rubro },
                { tabla_defecto + ".codigo", articulo.Codigo },
                { tabla_defecto + ".descripcion",  articulo.Descripcion },
                { tabla_defecto + ".moneda_id",  id_moneda },
                { tabla_defecto + ".marca_id", id_marca },
                { tabla_defecto + ".costo_promedio",  articulo.Costo_promedio.ToString(Configuracion.Parametros.Formato_decimales, CultureInfo.InvariantCulture) },
                { tabla_defecto + ".imp_internos_monto",  articulo.Imp_internos_monto.ToString(Configuracion.Parametros.Formato_decimales, CultureInfo.InvariantCulture) },
                { tabla_defecto + ".imp_internos_es_porcentual", imp_internos_es_porcentual.ToString() },
                { tabla_defecto + ".precio_venta",  articulo.Precio_venta.ToString(Configuracion.Parametros.Formato_decimales, CultureInfo.InvariantCulture) },
                { tabla_defecto + ".peso",  articulo.Peso.ToString(Configuracion.Parametros.Formato_decimales, CultureInfo.InvariantCulture) },
                { tabla_defecto + ".iva_id",  id_iva },
                { tabla_defecto + ".controla_stock", controla_stock.ToString() },
                { tabla_defecto + ".stock_minimo",  articulo.Stock_minimo.ToString(Configuracion.Parametros.Formato_decimales, CultureInfo.InvariantCulture) },
                { tabla_defecto + ".ultimo_precio",  ultimo_precio },
                { tabla_defecto + ".codigo_plu",  articulo.Codigo_plu },
                { tabla_defecto + ".es_pesable", es_pesable.ToString() },
                { tabla_defecto + ".observaciones",  articulo.Observaciones },
                { tabla_defecto + ".referencia_deposito",  articulo.Referencia_deposito }
            };
            // id_sucursal is added only when a branch is active. Without one, this map has one key
            // fewer than campos_select, and callers that walk the map will leave that column out.
            if (Configuracion.SucursalActiva != null)
            {
                ht.Add(tabla_defecto + ".id_sucursal", Configuracion.SucursalActiva.Id.ToString());
            }
            // Returns a new dictionary on each call, so a caller can change it without affecting
            // other calls.
            return ht;            
        }

        /// <summary>
        /// Obtiene un diccionario con todos los campos necesarios SIN TRATAMIENTOS ESPECIALES para hacer un insert o update de un artículo en la entidad.
        /// </summary>
        /// <param name="articulo">Artículo del cual obtener los valores.</param>
        private static Dictionary<string, string> campos_update_insert_basicos(Articulo articulo)
        {
            // Uses the same 0/1 encoding as campos_update_insert, so both maps write this column
            // the same way.
            short imp_internos_es_porcentual = 0;
            
            if (articulo.Imp_internos_es_porcentual)
            {
                imp_internos_es_porcentual = 1;
            }

            // Leaves out id, id_empresa, id_sucursal, every related-entity id, peso, stock_minimo,
            // codigo_plu and the other flags, so only these seven columns are set. Unlike
            // campos_update_insert, ultimo_precio has no MinValue check here, so an unset date is
            // written as a year-0001 timestamp rather than as an empty string.
            return new Dictionary<string, string> 
            { 
                { tabla_defecto + ".codigo", articulo.Codigo },
                { tabla_defecto + ".descripcion",  articulo.Descripcion },
                { tabla_defecto + ".costo_promedio",  articulo.Costo_promedio.ToString(Configuracion.Parametros.Formato_decimales, CultureInfo.InvariantCulture) },
                { tabla_defecto + ".imp_internos_monto",  articulo.Imp_internos_monto.ToString(Configuracion.Parametros.Formato_decimales, CultureInfo.InvariantCulture) },
                { tabla_defecto + ".imp_internos_es_porcentual", imp_internos_es_porcentual.ToString() },
                { tabla_defecto + ".precio_venta",  articulo.Precio_venta.ToString(Configuracion.Parametros.Formato_decimales, CultureInfo.InvariantCulture) },
                { tabla_defecto + ".ultimo_precio",  articulo.Ultimo_precio.ToString("yyyy-MM-dd HH:mm:ss") }
            };
        }
     }
}
