using System;
using System.Data;

namespace DeltaGestion.Negocio
{
    public partial class ArticuloNegocio
    {
        /// <summary>
        /// Columns read by CompletarDatosArticuloListaPrecios (ArticuloDAO.CargarTodosListaPrecios:
        /// ttun_codigo, ttun_descripcion, ttup_precio) and CompletarDatosArticuloMovimientoStock
        /// (ArticuloDAO.ObtenerMovimientosStock: fecha, ingreso, egreso); the other names are
        /// columns those selects do not return.
        /// </summary>
        private static class EnumArticulo
        {
            public const string Alir_id = "ttun_codigo";
            public const string Alir_codigo = "ttun_codigo";
            public const string Alir_descripcion = "ttun_descripcion";
            public const string Alir_pventa = "ttup_precio";
            public const string Alir_id_iva = "alir_id_iva";
            public const string Alir_alte_unidad_medida_nombre = "alir_alte_unidad_medida_nombre";
            public const string Alir_alte_unidass_factor = "alir_alte_unidass_factor";
            public const string Alir_alte_unidass_descuento = "alir_alte_unidass_descuento";
            public const string Alir_alte_unidass_recargo = "alir_alte_unidass_recargo";
            public const string Alir_alte_id_articulo_lista = "alir_alte_id_articulo_lista";
            public const string Alir_imp_interno_monto = "alir_imp_interno_monto";
            public const string Alir_imp_interno_es_porcentual = "alir_imp_interno_es_porcentual";
            public const string Alir_alte_id_lista_precio = "alir_alte_id_lista_precio";
            public const string Alir_alte_id_lista_precio2 = "alir_alte_id_lista_precio2";
            public const string Alir_alte_lista_porc = "alir_alte_lista_porc";
            public const string Alir_alte_lista_porc2 = "alir_alte_lista_porc2";
            public const string Alir_alte_lista_valor = "alir_alte_lista_valor";
            public const string Alir_fecha = "fecha";
            public const string Alir_entrada = "ingreso";
            public const string Alir_salida = "egreso";
            public const string Alir_tipo_docum = "tipo_docum";
            public const string Alir_id_documento = "id_documento";
            public const string Alir_impreso = "impreso";
            public const string Alir_impreso_manual = "impreso_manual";
            public const string Alir_letra = "letra";
            public const string Alir_punto_venta_numero = "punto_venta_numero";
            public const string Alir_entidad_razon_social = "entidad_razon_social";
        }

        /// <summary>
        /// Marks a unit of measure carries in _marcaDB: the form marks a unit to unlink with 2;
        /// an unmarked unit is saved (linked when new, updated when already linked).
        /// </summary>
        private static class MarcaDB
        {
            public const short Agregado = 0;
            public const short Borrado = 2;
        }

        /// <summary>The row's value for the column, or DBNull when the select did not return it.</summary>
        private static object Columna(DataRow registro, string columna)
        {
            return registro.Table.Columns.Contains(columna) ? registro[columna] : DBNull.Value;
        }
    }
}
