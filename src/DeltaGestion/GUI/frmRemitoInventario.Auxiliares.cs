using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmRemitoInventario
    {
        /// <summary>
        /// Finds the grid columns that prepararGrillaDetalles creates, by their role.
        /// </summary>
        private static class Grid
        {
            public enum conColumna
            {
                Id,
                CodigoArt,
                Descripcion,
                Cantidad,
                UnidadMedida
            }

            public static DataGridViewColumn getCol(conColumna columna, DataGridView grilla)
            {
                switch (columna)
                {
                    case conColumna.Id:
                        return grilla.Columns[columna_id_articulo];
                    case conColumna.CodigoArt:
                        return grilla.Columns[columna_codigo];
                    case conColumna.Descripcion:
                        return grilla.Columns[columna_descripcion];
                    case conColumna.Cantidad:
                        return grilla.Columns[columna_cantidad];
                    default:
                        return grilla.Columns[columna_unidad_medida];
                }
            }
        }

        /// <summary>
        /// Line limit of the note: the base limit of the delivery note
        /// (frmNuevoRemito.CantidadMaximaItems).
        /// </summary>
        private sealed class Parametros
        {
            public static readonly Parametros Instance = new Parametros();
            public int Documento_items { get { return 30; } }
        }

        private static class Calculos
        {
            /// <summary>
            /// Clears the discount of the note before a new article is written to the grid.
            /// </summary>
            public static void reiniciarPorcentajeDescuento(frmRemitoInventario formulario)
            {
                formulario.NuevoDocumento.Descuento = 0;
            }
        }

        private static class ConstantUI
        {
            public const string NecesariaEdicion = "Debe finalizar la edición del ítem antes de continuar.";
        }

        private static class Utilidades
        {
            public static void MostrarMensajeError(string mensaje)
            {
                MessageBox.Show(mensaje, Mensajes.msgTituloError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static class Conversiones
        {
            /// <summary>
            /// The code typed in a cell, without surrounding blanks, ready to be parsed.
            /// </summary>
            public static string FXClean(string valor)
            {
                return valor == null ? string.Empty : valor.Trim();
            }
        }
    }
}
