using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    // Names the document registration pieces use.
    public partial class frmAltaDocumento
    {
        // Words naming the customer in the messages.
        private static class Textos
        {
            public const string Entidad = "Cliente";
            public const string Entidad_desc_normal_singular = "Cliente";
            public const string Entidades = "Clientes";
        }

        // The text with {clave} replaced by the value.
        private static string FormatearMensaje(string texto, string clave, string valor)
        {
            return texto == null ? null : texto.Replace("{" + clave + "}", valor);
        }

        // Document type passed to the load by authorisation code: any.
        private static class Conexion
        {
            public const short no_mostrar_mensajes = 0;
        }

        // Dollar rate of the main window: none, so the currency table decides.
        private static class MDIPrincipal
        {
            public static string DolarSistema { get { return string.Empty; } }
        }

        // Documents whose kind goes to the entity's current account.
        private enum Sexo { CUENTA_CORRIENTE = Documento.SexoDocumento.Masculino }

        // Prices of the registered document do not include taxes when VAT can be discriminated.
        private const bool Administrador = false;

        // Unit of the summary lines.
        private const string UnidadMedidaAfip_StandarDefecto = "UN";

        // The save is a new document, never an edit.
        private readonly CheckBox chkEstadoCuenta = new CheckBox();
    }
}
