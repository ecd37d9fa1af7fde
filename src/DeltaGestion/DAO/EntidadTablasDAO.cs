namespace DeltaGestion.DAO
{
    /// <summary>
    /// Tablas de datos de las entidades que EntidadDAO nombra en sus consultas (saldos por periodo, clase de IVA, tipo de inscripcion).
    /// </summary>
    static class Entidad_saldos_por_periodoDAO
    {
        public static string tabla_defecto = "entidades_saldos_por_periodo";

        public enum Campos { Id }

        /// <summary>Nombre de la columna del campo.</summary>
        public static string Nombre(this Campos campo)
        {
            return campo.ToString();
        }
    }

    static class Entidad_clase_ivaDAO
    {
        public static string tabla_defecto = "entidades_clase_iva";
    }

    static class Entidad_tipo_inscripcionDAO
    {
        public static string tabla_defecto = "entidades_tipo_inscripcion";
    }
}
