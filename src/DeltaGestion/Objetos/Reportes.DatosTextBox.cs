namespace DeltaGestion.Objetos
{
    public partial class Reportes
    {
        public static class Reporte
        {
            /// <summary>Names of the report text-box parameters of the document listings.</summary>
            public static class datosTextBox
            {
                public const string desde = "desde";
                public const string hasta = "hasta";
                public const string encabezadoFantasia = "encabezadoFantasia";
            }
        }
    }
}
