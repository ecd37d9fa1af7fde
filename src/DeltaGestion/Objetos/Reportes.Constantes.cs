namespace DeltaGestion.Objetos
{
    public partial class Reportes
    {
        // Header texts of the generated reports.
        private const string c_TextoDesde = "Desde: ";
        private const string c_TextoHasta = " Hasta: ";
        private const string c_NombreCampoFecha = "Fecha: ";
        private const string c_NombreCampoEstado = " - Estado: ";
        private const string c_NombreCampoRepresentante = "Representante: ";
        /// <summary>Separator between two values shown in one grid column.</summary>
        private const string LIMITE_SEPARADOR_COLUMNAS_GRILLA = " - ";

        /// <summary>Entity names are shown whole (no length limit) at full (100 %) length.</summary>
        private const int DEFAULT_MAX_LENGTH_ENTIDAD_NOMBRE_FANTA = 0;
        private const int PORCENTAJE_LONGITUD_COMPARACION_RAZON_SOCIAL = 100;

        // Report options, off until configured.
        private static bool SIEMPRE_PEDIDO_IMPRESO = false;
        private static int PEDIDO_IMPRESO_ENTIDAD_ID = 0;
        private static bool SIEMPRE_FACTURAS_IMPAGAS = false;
        private static bool SIEMPRE_CARGAR_DETALLES = false;
        private static bool SIEMPRE_VISUALIZAR_PENDIENTE_PARCIAL = false;

        /// <summary>Texts of the current-account report.</summary>
        private static class MensajesUI
        {
            public const string Reporte_Ctacte_Ajuste_Decimales = "Ajuste por decimales";
            public const string Reporte_Ctacte_Titulo = "Cuenta corriente de ";
        }
    }
}
