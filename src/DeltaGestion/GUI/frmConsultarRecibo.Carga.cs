namespace DeltaGestion.GUI
{
    // Filters of the document loads of the un-imputation (DesimputarDocumentos): every point of
    // sale, no document type or number filter.
    public partial class frmConsultarRecibo
    {
        private static class Utiles
        {
            public static class ReciboEmbededBehaviour
            {
                public const short LoadAll = 0;
            }
        }

        private static class Relaciones_a_cargar
        {
            public const short Ninguno = 0;
        }

        private static class Filtro_detalles
        {
            public const short Todos = 0;
        }
    }
}
