using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    // Names the grid, combo and key pieces of the note consultation use.
    public partial class frmConsultarRemito
    {
        // Columns of the detail grid.
        private const string NameColDetPro_copia = "Copia";
        private const string NameColDetPro_codigo = "Codigo";
        private const string NameColDetPro_descripcion = "Descripcion";
        private const string NameColPeso_Unitario = "Peso";
        private const string NameColCodigoBarra_Bulto = "Bulto";

        // Members shown and kept by the combos: key/value pairs, sale conditions, provinces, countries.
        private const string NameValueMember = "Value";
        private const string NameKeyMember = "Key";
        private const string CondicionVenta_name = "Nombre";
        private const string CondicionVenta_id = "Id";
        private const string NameColProvincia_Razon_Social = "Nombre";
        private const string NameColProvincia_id = "Id";
        private const string NameColPais_Razon_Social = "Nombre";
        private const string NameColPais_id = "Id";

        // Name shown for a final consumer with no name.
        private const string SinDenominacion = "Sin denominación";

        // Print errors of notes are logged after a line break.
        private const bool LOG_ERRORES_IMPRESION_REMITO = true;

        // Formats of the weight and description columns: a setting never stored, so off.
        private const int columnasDbaFila = 0;

        // Reference controls the copy and code columns take their widths from.
        private readonly NumericUpDown nudCopia = new NumericUpDown();
        private readonly TextBox txtProductoCod = new TextBox();

        // Whether the quantity shortcuts are handled by the grid (read by leerConfiguracion).
        private bool asignar_cantFila;

        private void leerConfiguracion()
        {
            asignar_cantFila = Configuracion.Valor_Configuracion("asignar_cantFila", 0) != 0;
        }

        private static void grillaPersonalizada_Generico(ref DataGridView dgv)
        {
            Utils.FormatearGrilla(dgv, DataGridViewSelectionMode.CellSelect);
        }

        // A reconfigurable shortcut; none was ever stored, so each is no key.
        private sealed class Atajo
        {
            public int KeyData = (int)Keys.None;
        }

        private static class KeyReconfigurables
        {
            public static readonly Atajo Editar_CantProd = new Atajo();
            public static readonly Atajo BonificacionProducto = new Atajo();
            public static readonly Atajo Editar_PrecProd = new Atajo();
            public static readonly Atajo Editar_DescMonProd = new Atajo();
            public static readonly Atajo Editar_DescPorProd = new Atajo();
        }

        private static Atajo validar_cantidad_KeyData(DataGridView dgv)
        {
            return new Atajo();
        }

        // Prefix of the log line of a failed print.
        private static class ParametrosLog
        {
            public static string PrefijoErrorImpresionDocumento(Documento documento, string impresora, int copias, PuntoVenta punto_venta, string error)
            {
                return "Error al imprimir " + documento.Tipo_docum_desc + " " + documento.Impreso_formateado + " (punto de venta " + (punto_venta != null ? punto_venta.Numero.ToString() : "-") + ") en " + impresora + " x" + copias + ": " + error;
            }
        }
    }
}
