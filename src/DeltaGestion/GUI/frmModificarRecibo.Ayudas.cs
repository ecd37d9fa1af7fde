/*
 * Holds the column names, texts and small helpers that the receipt-editing form shares across its
 * partial files. The C_CARGAR_ constants name the columns of the pending documents table,
 * Encabezados and Pagos name grid headers and generated payment columns, and Traductor holds the
 * texts shown to the user. Sentencias wraps plain decimal and string comparisons and arithmetic.
 * Publico turns control text, combo selections and cell values into trimmed strings or numbers,
 * falling back to empty or zero for null or non-numeric input. Publico.TextoPredefinido maps two
 * of its entries back to column names, so it depends on these constants.
 */
using System;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    // Names and small helpers the receipt-editing pieces use.
    public partial class frmModificarRecibo
    {
        // Columns of the pending documents table (tablaPendientes).
        private const string C_CARGAR_ID = "PV_ID";
        private const string C_CARGAR_FECHA = "FECHA";
        private const string C_CARGAR_TIPO_DOCUM = "TIPO";
        private const string C_CARGAR_LETRA = "LETRA";
        private const string C_CARGAR_NUMEROS = "NUMERO";
        private const string C_CARGAR_TOTAL = "TOTAL";
        private const string C_CARGAR_PENDIENTE = "PENDIENTE";
        /// <summary>
        /// TextoPredefinido.Objeto resolves to this column name and Saldo to C_CARGAR_PENDIENTE, so
        /// renaming either constant changes what those entries return.
        /// </summary>
        private const string C_CARGAR_SELECCIONADO = "IMPUTADO";

        // Column headers of the pending documents grid.
        private static class Encabezados
        {
            public const string _Fecha = "Fecha";
            public const string _Original = "Original";
            public const string _Pendiente = "Pendiente";
        }

        // Columns the payments grid generates from DocumentoPago.
        private static class Pagos
        {
            /// <summary>
            /// Each value has to equal a DocumentoPago property name, since automatically generated
            /// columns take those names.
            /// </summary>
            public const string pago_mediopago_descrip = "Mediopago_nombre";
            public const string pago_bancoC_descrip = "Entidad";
            public const string pago_montocobrado = "Monto";
        }

        private enum TextoPredefinido { Objeto, Saldo, MensajeSeguroCerrar, Cancelar_Esc }

        private static class Persistencia
        {
            public const int IdRegistroIndefinido = 0;
            public enum Tablas { Bancos }
            public static class TipoComposicionCuenta
            {
                /// <summary>
                /// Cuenta.TipoComposicion.Cheque as a short; the cast keeps the enum's number.
                /// </summary>
                public const short Cheque = (short)Cuenta.TipoComposicion.Cheque;
            }
        }

        private static class Servicios
        {
            // Banks are kept by name, so the stored value is already the text to show.
            public static string ObtenerStringTabla(Persistencia.Tablas tabla, string valor)
            {
                // A null name comes back as an empty string, so callers can show or compare it
                // without checking for null.
                return valor ?? string.Empty;
            }
        }

        private static class Sentencias
        {
            /// <summary>
            /// Assigns zero through out, so it can also initialize a variable that has no value
            /// yet.
            /// </summary>
            public static void Cero(out decimal valor) { valor = 0m; }
            public static bool EsMayor(decimal a, decimal b) { return a > b; }
            /// <summary>
            /// These are exact decimal comparisons with no rounding tolerance: 10.00m equals 10m,
            /// but 10.001m does not.
            /// </summary>
            public static bool EsDistinto(decimal a, decimal b) { return a != b; }
            public static bool IgualNumerico(decimal a, decimal b) { return a == b; }
            /// <summary>
            /// Null and "" both count as empty, but a string of spaces does not.
            /// </summary>
            public static bool EsVacio(string texto) { return string.IsNullOrEmpty(texto); }
            /// <summary>
            /// Ordinal and case-insensitive: "recibo" equals "RECIBO", two nulls are equal, and
            /// null never equals a text.
            /// </summary>
            public static bool IgualAlfabetico(string a, string b) { return string.Equals(a, b, StringComparison.OrdinalIgnoreCase); }
            public static decimal Sumar(decimal a, decimal b) { return a + b; }
            public static decimal Restar(decimal a, decimal b) { return a - b; }
        }

        private static class Publico
        {
            public static string TrimOrEmpty(Control control) { return TrimOrEmpty(control.Text); }
            /// <summary>
            /// Null becomes an empty string; any other text has its surrounding whitespace removed.
            /// </summary>
            public static string TrimOrEmpty(string texto) { return texto == null ? string.Empty : texto.Trim(); }

            // The selected value of the combo as an int, 0 when nothing is selected.
            public static int NumCmb0Aint(ComboBox combo)
            {
                // A selected value that Convert.ToInt32 cannot turn into an int, such as a
                // non-numeric string, throws instead of returning 0.
                return combo.SelectedValue == null ? 0 : Convert.ToInt32(combo.SelectedValue);
            }

            // A cell value as decimal, 0 when it is empty or not a number.
            public static decimal CerosSiNoNumerico(object valor)
            {
                decimal resultado;
                // Parses the value's ToString text in the current culture: DBNull gives "" and so
                // 0, and a cell holding 12.5 gives 12.5.
                return (valor != null && decimal.TryParse(valor.ToString(), out resultado)) ? resultado : 0m;
            }

            public static string TextoPredefinido(TextoPredefinido texto)
            {
                switch (texto)
                {
                    // Objeto and Saldo return column names, not display text; the other entries
                    // return texts shown to the user.
                    case frmModificarRecibo.TextoPredefinido.Objeto: return C_CARGAR_SELECCIONADO;
                    case frmModificarRecibo.TextoPredefinido.Saldo: return C_CARGAR_PENDIENTE;
                    case frmModificarRecibo.TextoPredefinido.MensajeSeguroCerrar: return "La operación no fue grabada. ¿Desea cerrar de todos modos?";
                    // Any value not listed above, including Cancelar_Esc, falls through to this
                    // button caption.
                    default: return "Cancelar (Esc)";
                }
            }
        }

        private static class Traductor
        {
            public const string EliminarPagoNoExiste = "No hay pagos para eliminar.";
            public const string EliminarPagoNoExisteCaption = "Eliminar pago";
            public const string EliminarPagoMinimoGridVacio = "Seleccione el pago que desea eliminar.";
            public const string EliminarIngresoRecibo = "¿Desea eliminar el pago seleccionado del recibo?";
            public const string ConfirmarOperacion = "Verifique los datos y vuelva a intentar.";
            public const string ImputarSaldosReciboExcedeConPendiente = "El importe a imputar supera el pendiente del comprobante.";
            public const string ImputarSaldosReciboExcedeConPendienteCaption = "Imputar saldo";
            public const string ImputarSaldosReciboExcedeSinPendiente = "El importe a imputar supera el saldo sin imputar del recibo.";
            public const string ImputarSaldosImputadoOriginalmente = "Se mantiene el importe imputado originalmente.";
            public const string FormularioIncompleto = "No se pudo grabar el recibo. Verifique los datos ingresados.";
            public const string FormularioIncompletoCaption = "Modificar recibo";
            /// <summary>
            /// When joined around a name and a number, the spaces built into these three pieces
            /// give, for example, "El documento " + name + " número " + number + " fue modificado
            /// correctamente.".
            /// </summary>
            public const string ModificarReciboTextoDocumento = "El documento ";
            public const string ConfirmarNumero = " número ";
            public const string ModificarReciboConfirmacion = " fue modificado correctamente.";
            /// <summary>
            /// A String.Format pattern: formatting it with "recibo" gives "Modificar recibo".
            /// </summary>
            public const string ConfirmacionModificacionDocumento = "Modificar {0}";
        }
    }
}
