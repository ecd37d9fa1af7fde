/*
 * Fixed names of the article-related tables, one method per table, so query-building code reads
 * each name from one place. Each string must match the real table name in the base exactly.
 */
namespace DeltaGestion.DAO
{
    /// <summary>
    /// Nombres de las tablas de articulos en la base
    /// </summary>
    static class TablasEnBase
    {
        public static class HandlerTablas
        {
            /// <summary>
            /// Same text as DAODB.tArticulo, so both refer to the same table.
            /// </summary>
            public static string ObtenerNombreTablaArticulos() { return "articulos"; }
            public static string ObtenerNombreTablaUnidades() { return "articulos_unidades"; }
            /// <summary>
            /// A different table from the proveedores table that DAODB.tProveedor names.
            /// </summary>
            public static string ObtenerNombreTablaProveedores() { return "articulos_proveedores"; }
            public static string ObtenerNombreTablaArticulosPreciosManuales() { return "articulos_precios_manuales"; }
            public static string ObtenerNombreTablaMarcasArticulos() { return "marcas_articulos"; }
            public static string ObtenerNombreTablaRubrosArticulos() { return "rubros_articulos"; }
            public static string ObtenerNombreTablaFotografiasArticulos() { return "fotografia_articulo"; }
            public static string ObtenerNombreTablaArticulosCodigosBarra() { return "articulos_barcodes"; }
            public static string ObtenerNombreTablaArticulosStock() { return "articulos_stock"; }
            public static string ObtenerNombreTablaIvas() { return "ivas"; }
            public static string ObtenerNombreTablaMonedas() { return "monedas"; }
        }
    }
}
