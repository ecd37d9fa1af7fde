using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmBuscarDocumento
    {
        /// <summary>
        /// Without the default colours, the control and its children take the principal controls'
        /// fore colour; with them, the designer colours stay.
        /// </summary>
        private static void ActualizarControl(Control control, bool usaColoresDefecto)
        {
            if (usaColoresDefecto)
                return;
            control.ForeColor = Configuracion.Colores.ForeColorPrincipalControles;
            foreach (Control hijo in control.Controls)
                ActualizarControl(hijo, usaColoresDefecto);
        }
    }

    internal static class BuscarDocumentoExtensiones
    {
        /// <summary>
        /// The voucher number of a text written as "point of sale-number" (or the number alone):
        /// the part after the last dash, parsed into numero (0 when it is not a number).
        /// </summary>
        internal static bool TryExtraerNumeroCaja(this string texto, ref int numero)
        {
            string parte = (texto ?? string.Empty).Trim();
            int guion = parte.LastIndexOf('-');
            if (guion >= 0)
                parte = parte.Substring(guion + 1);
            return int.TryParse(parte, out numero);
        }
    }
}
