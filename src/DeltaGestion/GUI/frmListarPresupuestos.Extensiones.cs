/*
 * Gives the quotes listing small helpers that read and write control text, dates and enabled
 * state, count or bind grid rows, and format or round decimal amounts. A form-owned message box
 * wrapper keeps its dialogs modal to the listing.
 */
using System;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmListarPresupuestos : FormEx
    {
        /// <summary>
        /// Passing the form as owner keeps the box in front of the listing and modal to it.
        /// </summary>
        private DialogResult mostrarMensajeQuestion(string texto, string titulo, MessageBoxButtons botones, MessageBoxIcon icono)
        {
            return MessageBox.Show(this, texto, titulo, botones, icono);
        }
    }

    /// <summary>
    /// Control and number helpers the quotes listing reads its filters and totals with.
    /// </summary>
    internal static class ListarPresupuestosExtensiones
    {
        public static string toText(this Control control) { return control.Text; }
        public static void toText(this Control control, string texto) { control.Text = texto; }
        public static void toText(this DateTimePicker fecha, DateTime valor) { fecha.Value = valor; }
        public static DateTime toDateTime(this DateTimePicker fecha) { return fecha.Value; }
        public static void toEnabled(this Control control, bool habilitado) { control.Enabled = habilitado; }
        /// <summary>
        /// Padding.All is -1 when the four sides differ, so only uniform paddings give a real
        /// width.
        /// </summary>
        public static int toInt(this Padding padding) { return padding.All; }

        public static int toCount(this DataGridView grilla) { return grilla.Rows.Count; }
        public static bool hayRegistros(this DataGridView grilla) { return grilla.Rows.Count > 0; }
        public static void cargarGrilla(this DataGridView grilla, object datos) { grilla.DataSource = datos; }

        public static decimal toDecimal(this decimal valor) { return valor; }
        /// <summary>
        /// Rounds to the number of decimals set in Decimales_n through Utils.redondear.
        /// </summary>
        public static decimal toDecimalDescripcion(this decimal valor) { return Utils.redondear(valor, Configuracion.Parametros.Decimales_n); }
        /// <summary>
        /// Uses the company number format, not the system one.
        /// </summary>
        public static string toMoneda(this decimal valor) { return valor.ToString(Configuracion.FormatoNumericoEmpresa); }
    }
}
