using System;

/// <summary>
/// Members of Configuracion under the other names its callers use.
/// </summary>
public partial class Configuracion
{
    public const bool FALSO = false;
    public const bool VERDADERO = true;
    public const int MIL_MSEGS_SEGUNDO = 1000;
    public const string StringVacio = "";
    public const string cCultureInfo_ES_AR = "es-AR";

    public static int VERSION_BASE { get { return version_base; } }
    public static int VERSION_BUGFIX { get { return version_bugfix; } }

    public static string FormatoPorcentaje { get { return FormatoPorcentual; } }

    public static string RazonSocial { get { return Parametros != null ? Parametros.Rsocial : null; } }
    public static string NombreComercial { get { return Parametros != null ? Parametros.Fantasia : null; } }

    /// <summary>Formato de números para los valores que van en las consultas SQL.</summary>
    public static readonly IFormatProvider PROVIDER = System.Globalization.CultureInfo.InvariantCulture;

    public static short GetInt16(object valor) { return Convert.ToInt16(valor); }

    public static bool isNullOrWhiteSpace(string valor) { return string.IsNullOrWhiteSpace(valor); }

    public static int StringLen(string valor) { return valor == null ? 0 : valor.Length; }

    /// <summary>El valor como texto, completado a la izquierda con el carácter hasta el ancho dado.</summary>
    public static string CompletarConCaracter(object valor, int ancho, char caracter)
    {
        return Convert.ToString(valor).PadLeft(ancho, caracter);
    }

    /// <summary>
    /// Valor numérico guardado con ese nombre en la rama del registro de la configuración actual;
    /// el valor por defecto si no está o no es un número.
    /// </summary>
    public static int Valor_Configuracion(string clave, int defecto)
    {
        try
        {
            using (Microsoft.Win32.RegistryKey rk = leerRegistro())
            {
                int valor;
                object guardado = rk == null ? null : rk.GetValue(clave);
                return guardado != null && int.TryParse(guardado.ToString(), out valor) ? valor : defecto;
            }
        }
        catch
        {
            return defecto;
        }
    }

    public static void GrabarLogExcepcion(Exception ex, string modulo)
    {
        GrabarLogError(string.Concat(modulo, ": ", Utils.FormatException(ex)));
    }
}
