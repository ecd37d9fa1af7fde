namespace DeltaGestion.GUI
{
    // Names the note's grid, order and settings pieces use.
    public partial class frmNuevoRemito
    {
        // Cells of each line, by the column names of the line grid.
        private const string CELDA_CANTIDAD_UNIDAD_DESC = Constantes.CANTIDAD_DOCUMENTO;
        private const string CELDA_DESCRIPCION_PRECIO_VTA_ARTICULO = ColumnasSimple.Articulo;
        private const string CELDA_PRECIO_DESC = ColumnasSimple.Precio;
        private const string CELDA_SUBTOTAL = Constantes.SUBTOTAL_DOCUMENTO;
        private const string CELDA_BUSCADOR_ARTICULOS = ColumnasSimple.Articulo;

        // Order lines with no catalogue article.
        private enum IdArticuloEspecial { GENERICO = 0 }

        // Letter of the quotes searched from the note.
        private const string factura_b = "B";

        // Filters of the search of a note issued with the sale's number: every branch, no sale condition.
        private const int id_sucursal = 0;
        private const string usar_tiket_factura = null;

        // Activity reported with the failed authorisation: none is running.
        private static class ActivityContext
        {
            public static object Current { get { return null; } }
        }

        private enum ImportanciaCarasteristica { ALTA }
        private enum TipoCarasteristica { DECIMALES_CANTIDAD_ITEMS }
        private static readonly object conexion = null;

        // Numeric setting stored under the name of the feature; 0 while it was never stored.
        private static class ConfigNegocio
        {
            public static int ObtenerValorInt(ImportanciaCarasteristica importancia, TipoCarasteristica tipo, object conexion)
            {
                return Configuracion.Valor_Configuracion(tipo.ToString(), 0);
            }
        }
    }
}
