using System.Collections.Specialized;
using System.Configuration;

namespace DeltaGestion
{
    /// <summary>Valores de appSettings del archivo de configuración de la aplicación, por clave.</summary>
    public static class AppConfig
    {
        public static NameValueCollection Configuracion { get { return ConfigurationManager.AppSettings; } }

        public const string CLAVE_incluir_objeto_externo_electronico = "incluir_objeto_externo_electronico";
        public const string CLAVE_incluir_objeto_externo_comercial = "incluir_objeto_externo_comercial";
        public const string CLAVE_incluir_objeto_externo_administrativo = "incluir_objeto_externo_administrativo";
        public const string CLAVE_incluir_entidad = "incluir_entidad";
        public const string CLAVE_incluir_detalle = "incluir_detalle";
        public const string CLAVE_modo_operativo = "modo_operativo";
        public const string CLAVE_directorio_temporal = "directorio_temporal";

        /// <summary>Valor de modo_operativo con que los puntos de venta se buscan por número.</summary>
        public const string MODO_OPERATIVO_CENTRALIZADO = "centralizado";
    }
}
