/*
 * Holds the fixed texts the article form shows when a supplier is associated with or removed from
 * an article, along with a parsing helper for the price and discount inputs. It also defines the
 * enums and column accessors of the sale-price grid, the Enter-key handler that moves focus
 * through the entry controls, and a grid extension that reads one cell by column name and row. All
 * texts are built once as static fields and shared by every open form.
 */
using System.Windows.Forms;

using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmABMArticulos
    {
        #region Mensajes de proveedores
        /// <summary>
        /// A thin wrapper around a text, read as X.Text, so each message is used like a control's
        /// caption.
        /// </summary>
        private sealed class Mensaje
        {
            public readonly string Text;
            public Mensaje(string texto) { Text = texto; }
        }

        private static readonly Mensaje MELHacerClick = new Mensaje("Busque y seleccione un proveedor antes de asociarlo.");
        private static readonly Mensaje MELProveedorNoSeleccionado = new Mensaje("Proveedor no seleccionado");
        private static readonly Mensaje MELBloquearArmado = new Mensaje("El código y el precio del proveedor están vacíos. ¿Desea asociarlo igual?");
        private static readonly Mensaje MELCodigoProveedorVacío = new Mensaje("Código de proveedor vacío");
        // Texto vacío: todo valor ingresado se valida como número.
        private static readonly Mensaje MELTextoVacio = new Mensaje(string.Empty);
        private static readonly Mensaje MELPrecioProveedorInvalido = new Mensaje("El precio del proveedor debe ser un número mayor a cero.");
        private static readonly Mensaje MELBonificacionInvalida = new Mensaje("La bonificación debe ser un número mayor a cero.");
        private static readonly Mensaje MELProveedorYaAsociado = new Mensaje("El proveedor ya está asociado a este artículo.");
        private static readonly Mensaje MELElProveedorYaEstaIns = new Mensaje("Proveedor ya asociado");
        private static readonly Mensaje MELAfectaEl = new Mensaje("¿El cambio afecta el costo promedio del artículo?");
        private static readonly Mensaje MELCalcularCostoPromedio = new Mensaje("Calcular costo promedio");
        private static readonly Mensaje MELArticuloSinProveedores = new Mensaje("El artículo no tiene proveedores asociados.");
        private static readonly Mensaje MELConfirmar = new Mensaje("Confirmar");
        private static readonly Mensaje MELSeleccioneProveedor = new Mensaje("Seleccione el proveedor a desasociar.");
        private static readonly Mensaje MELUnProveedorPorVez = new Mensaje("Seleccione un solo proveedor por vez.");
        private static readonly Mensaje MELEstaSeguroDe = new Mensaje("¿Está seguro de desasociar el proveedor");

        private static class MELNumber
        {
            /// <summary>
            /// Parses with the current culture, so the decimal separator follows the machine's
            /// regional settings. On failure it returns false and sets valor to 0. For example,
            /// "abc" gives false and 0, and "12,5" gives 12.5 only where the comma is the decimal
            /// separator.
            /// </summary>
            public static bool IsNumeric(string texto, ref decimal valor)
            {
                return decimal.TryParse(texto, out valor);
            }
        }
        #endregion

        #region Grilla de precios
        /// <summary>Tipo de lista con que se arma cada fila de precios.</summary>
        private enum ColPrecios : short
        {
            /// <summary>
            /// Takes its numbers from ListaPrecio.TipoLista, so a grid row and a stored list type
            /// compare as equal short values.
            /// </summary>
            Manual = (short)ListaPrecio.TipoLista.Manual,
            Automatica = (short)ListaPrecio.TipoLista.Automatica
        }

        private enum TipoListaPrecio : short
        {
            /// <summary>
            /// Only the zero value is defined.
            /// </summary>
            None = 0
        }

        /// <summary>Fila a seleccionar al recargar los precios; ninguna pantalla la cambia.</summary>
        private int modificadorID;

        /// <summary>
        /// The string indexer returns null when the grid has no column with that name, so a renamed
        /// designer column shows up as null here rather than as an exception.
        /// </summary>
        private DataGridViewColumn ColListaPrecios { get { return dgvPreciosVenta.Columns["clSistema"]; } }
        private DataGridViewColumn ColNroLista { get { return dgvPreciosVenta.Columns["clSistema"]; } }
        private DataGridViewColumn ColNomLista { get { return dgvPreciosVenta.Columns["clDescripcionPrecios"]; } }
        private DataGridViewColumn ColPorcLista { get { return dgvPreciosVenta.Columns["clPorcUtilidad"]; } }
        #endregion

        /// <summary>Enter en los combos del alta pasa al control siguiente.</summary>
        private void ColoresControles_KeyDown(object sender, KeyEventArgs e)
        {
            // Setting Handled keeps the combo from also acting on Enter. SelectNextControl moves
            // forward through tab stops only, enters nested containers, and wraps from the last
            // control back to the first.
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                SelectNextControl((Control)sender, true, true, true, true);
            }
        }
    }
}

namespace DeltaGestion.GUI
{
    internal static class GrillaProveedoresArticulo
    {
        /// <summary>Valor de la columna nombrada en la fila indicada de la grilla.</summary>
        public static object ObtenerValorColumnaGrilla(this System.Windows.Forms.DataGridView grilla, string columna, int fila)
        {
            // An out-of-range row index throws ArgumentOutOfRangeException, and an unknown column
            // name throws ArgumentException. The value may be null for an empty cell.
            return grilla.Rows[fila].Cells[columna].Value;
        }
    }
}
