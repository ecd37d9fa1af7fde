/*
 * Reads named integer settings from the current configuration's registry branch through
 * Configuracion.Valor_Configuracion, always passing 0 as the fallback. Lookups keyed by the enum
 * go through Valor, which turns the member name into the key and hands it to GetConfigString. The
 * three properties read their keys directly as ints.
 */
namespace DeltaGestion
{
    /// <summary>
    /// Valores de configuración guardados por nombre en la rama del registro de la configuración
    /// actual (Configuracion.Valor_Configuracion). Un valor que no está se lee como 0.
    /// </summary>
    public static class Config
    {
        /// <summary>Banderas que dicen qué campos muestra la configuración del punto de venta para cada impresora.</summary>
        public enum eConfiguracion
        {
            /// <summary>
            /// Each member's name is the stored key, so Valor depends only on the name. Renaming a
            /// member changes which value it reads, while reordering members leaves lookups
            /// unchanged.
            /// </summary>
            FISCAL_HOST_IP_EN_USO,
            FISCAL_HOST_PUERTO_EN_USO,
            FISCAL_NUMERO_DE_PUERTO_EN_USO,
            FISCAL_CLAVE_RESPALDO_EN_USO,
            FISCAL_MODELO_EN_USO,
            FISCAL_MOSTRAR_IMPRIMIR_DUPLICADO_EN_USO,
            FISCAL_MOSTRAR_GRABAR_LOG_EN_USO,
            FISCAL_MOSTRAR_FORZAR_CIERRE_Z_EN_USO,
            FISCAL_MOSTRAR_COPIAS_EXTRAS_EN_USO,
            HASAR_HOST_IP_EN_USO,
            HASAR_HOST_PUERTO_EN_USO,
            HASAR_NUMERO_DE_PUERTO_EN_USO,
            HASAR_CLAVE_RESPALDO_EN_USO,
            HASAR_MODELO_EN_USO,
            HASAR_MOSTRAR_IMPRIMIR_DUPLICADO_EN_USO,
            HASAR_MOSTRAR_GRABAR_LOG_EN_USO,
            HASAR_MOSTRAR_FORZAR_CIERRE_Z_EN_USO,
            HASAR_MOSTRAR_COPIAS_EXTRAS_EN_USO,
            TICKETAR_HOST_IP_EN_USO,
            TICKETAR_HOST_PUERTO_EN_USO,
            TICKETAR_NUMERO_DE_PUERTO_EN_USO,
            TICKETAR_CLAVE_RESPALDO_EN_USO,
            TICKETAR_MODELO_EN_USO,
            TICKETAR_MOSTRAR_IMPRIMIR_DUPLICADO_EN_USO,
            TICKETAR_MOSTRAR_GRABAR_LOG_EN_USO,
            TICKETAR_MOSTRAR_FORZAR_CIERRE_Z_EN_USO,
            TICKETAR_MOSTRAR_COPIAS_EXTRAS_EN_USO,
            PUNTO_VENTAS_IMP_ORDEN_PAGO,
        }

        /// <summary>
        /// For example, eConfiguracion.TICKETAR_MODELO_EN_USO looks up the key
        /// "TICKETAR_MODELO_EN_USO".
        /// </summary>
        public static string Valor(eConfiguracion clave)
        {
            return GetConfigString(clave.ToString());
        }

        public static string GetConfigString(string clave)
        {
            // The stored integer is turned into text, so an absent key comes back as "0".
            return Configuracion.Valor_Configuracion(clave, 0).ToString();
        }

        /// <summary>
        /// Each property returns the stored int, or 0 when the key is absent.
        /// </summary>
        public static int listaPreciosArticulos { get { return Configuracion.Valor_Configuracion("listaPreciosArticulos", 0); } }
        public static int usa_decimales { get { return Configuracion.Valor_Configuracion("usa_decimales", 0); } }
        public static int uso_codigo_proveedor { get { return Configuracion.Valor_Configuracion("uso_codigo_proveedor", 0); } }
    }
}
