using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmParametrosEmpresa
    {
        /// <summary>
        /// Warning texts and dialog used when validating the company data.
        /// </summary>
        private static class Mensaje
        {
            internal const string CUITNoValido = "El CUIT ingresado no es válido.";
            internal const string SelecProvincia = "Debe seleccionar una provincia.";
            internal const string Atencion = "Atención";

            /// <summary>
            /// Shows the message with the given owner window, so the dialog is modal to that
            /// window. Returns the button the user chose.
            /// </summary>
            internal static DialogResult Advertencia(IWin32Window owner, string texto, string titulo, MessageBoxButtons botones, MessageBoxIcon icono)
            {
                return MessageBox.Show(owner, texto, titulo, botones, icono);
            }
        }
    }
}
