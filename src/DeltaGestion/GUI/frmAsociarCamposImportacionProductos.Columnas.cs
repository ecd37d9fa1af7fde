namespace DeltaGestion.GUI
{
    public partial class frmAsociarCamposImportacionProductos
    {
        /// <summary>Columnas de la tabla de monedas asociadas (tablaMonedasAsociadas).</summary>
        private static class InfoTabla
        {
            public static class Columnas
            {
                public static class Moneda
                {
                    /// <summary>Nombre interno de la moneda importada (primera columna de cada fila).</summary>
                    public const string Id = "valor importado";
                    /// <summary>Encabezado de la columna Id.</summary>
                    public const string Descripcion = "Descripción";
                    public const string Nombre = "nombre";
                    /// <summary>Id de la moneda del Sifen asociada.</summary>
                    public const string EquivalenciaSifen = "id";
                }
            }
        }
    }
}
