using System;
using DeltaGestion.Objetos;

/// <summary>
/// Settings and identifiers of Configuracion read by the article, price, backup and report forms.
/// Settings never stored hold their unset value.
/// </summary>
public partial class Configuracion
{
    /// <summary>Name of the operator passed to the VAT checks as sender; unset.</summary>
    public static string IdOperador = string.Empty;

    // Configuration identifiers passed to GuardarConfiguracion: 0 saves under the current one.
    public const int FacturadorPresupuestoA4Completaid = 0;
    public const int RESPALDOLOCAL = 0;
    public const int RESPALDOLOCALTIPOMANUAL = 0;

    /// <summary>FilterIndex of the register file dialog: it has no filter list, so the index is 1.</summary>
    public const int ODFC_IIBB_PADRON_A263_TXT = 1;

    /// <summary>Lowest id of an account a payment medium can be related to (0 = no relation).</summary>
    public const int CidUnivocoMinimo = 1;

    /// <summary>Currency code of the sale prices; unset.</summary>
    public static string MonedaPrecioVenta = string.Empty;

    /// <summary>Digits used when rounding exchange factors: integer digits plus the two of the cents.</summary>
    public const short CantidadDigitosEnteros = 0;
    public const short CantidadDigitosEnCentavosPredeterminados = 2;

    /// <summary>Size a point of sale logo is fitted into (the printer logo size of HasarNT).</summary>
    public static int LogoWidth = 208;
    public static int LogoHeight = 104;

    /// <summary>Asks before printing; unset.</summary>
    public static bool ConfirmarImpresion = false;

    /// <summary>User levels compared with UsuarioSistema.Nivel (0 = Administrador).</summary>
    public static class NivelesUsuarios
    {
        public const short Medio = (short)UsuarioSistema.NivelUsuario.Operador_con_informes;
    }

    /// <summary>Point of sale settings of this terminal; unset.</summary>
    public static class ConfiguracionPuntoVenta
    {
        public static string UsuarioDefectoId = null;
    }

    /// <summary>A value stored in the registry branch of the current configuration.</summary>
    public sealed class RegistroConfiguracion
    {
        public object text;
    }

    /// <summary>The value stored under that name; empty text when it was never stored.</summary>
    public static RegistroConfiguracion GetRegistro(string clave)
    {
        RegistroConfiguracion registro = new RegistroConfiguracion { text = string.Empty };
        try
        {
            using (Microsoft.Win32.RegistryKey rk = leerRegistro())
            {
                object guardado = rk == null ? null : rk.GetValue(clave);
                if (guardado != null)
                    registro.text = guardado;
            }
        }
        catch { }
        return registro;
    }

    /// <summary>True when the running version (version_base.version_bugfix) is at least the given one.</summary>
    public static bool CompararVersion(string version)
    {
        return new Version(DatosGenerales.VERSION) >= new Version(version);
    }
}
