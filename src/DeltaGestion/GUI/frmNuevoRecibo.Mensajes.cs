/*
 * Adds nested constant holders to this partial form, plus two helpers that pass questions and
 * error messages to Utils.ShowMessage with the form as the first argument.
 */
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoRecibo : FormEx
    {
        public enum DatePart
        {
            Year,
            Month,
            Day
        }

        private static class TipoComposicionCuentaCheq
        {
            public static class PROPIO
            {
                /// <summary>
                /// The explicit cast is needed because an enum member cannot initialize a short
                /// constant implicitly.
                /// </summary>
                public const short ID = (short)Cuenta.TipoComposicion.Cheque;
            }
        }

        private static class RetencionesBLL
        {
            public const string GUION = "-";
        }

        private DialogResult MostrarMensajePregunta(string texto, string titulo, MessageBoxButtons botones, MessageBoxIcon icono, MessageBoxDefaultButton boton_defecto)
        {
            return Utils.ShowMessage(this, texto, titulo, botones, icono, boton_defecto);
        }

        private DialogResult MostrarMensajeError(string texto, string titulo, bool en_primer_plano)
        {
            // Activating first brings this form to the foreground and gives it focus before the
            // error box opens.
            if (en_primer_plano)
                this.Activate();
            return Utils.ShowMessage(this, texto, titulo, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
