namespace DeltaGestion
{
    public static class Enumeradores
    {
        /// <summary>Posición de cada columna de la tabla ivas (src/Schema/schema.sql) en la grilla que la muestra.</summary>
        public enum IVA
        {
            Id = 0,
            Nombre = 3,
            Porcentaje = 4,
        }

        /// <summary>Países del sistema (Configuracion.Paises_SistemaID).</summary>
        public enum Pais
        {
            Argentina = (int)Configuracion.Paises_SistemaID.Argentina,
        }
    }
}
