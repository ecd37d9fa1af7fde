using System;
using System.Data;
using MySql.Data.MySqlClient;
using Support;

namespace DeltaGestion.DAO
{
    sealed partial class ArticuloDAO
    {
        // Columnas de unidad de medida de los items de pedido: los mismos alias que PedidosDAO da a las columnas
        // de la unidad (nombre y codigo) y de su relacion con el articulo (id, factor, descuento, recargo) en la consulta de items.
        public static string CAMPO_UNIDAD_DE_MEDIDA { get { return ResourceStrings.GetString(98083); } }
        public static string CAMPO_UM_CODIGO { get { return ResourceStrings.GetString(121175); } }
        public static string CAMPO_META_ID_RELACION { get { return ResourceStrings.GetString(121120); } }
        public static string CAMPO_UM_FACTOR { get { return ResourceStrings.GetString(121216); } }
        public static string CAMPO_UM_DESCUENTO { get { return ResourceStrings.GetString(121267); } }
        public static string CAMPO_UM_RECARGO { get { return ResourceStrings.GetString(121324); } }

        /// <summary>
        /// Factor de cambio de la moneda; null si la moneda no existe o no tiene factor.
        /// </summary>
        public static object CalcularMoneda(object id_moneda)
        {
            DataTable tabla = DAODB.pQuery("SELECT `factor` FROM `" + tabla_monedas + "` WHERE `id` = @id", new MySqlParameter("@id", id_moneda)).Tabla;
            if (tabla.Rows.Count == 0 || tabla.Rows[0][0] == DBNull.Value)
            {
                return null;
            }
            return tabla.Rows[0][0];
        }
    }
}
