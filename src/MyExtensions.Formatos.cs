using System;

public static partial class MyExtensions
{
    /// <summary>
    /// Number rounded to <paramref name="decimales"/> places, without trailing zeros when asked,
    /// followed by <paramref name="sufijo"/>; zero gives an empty text unless
    /// <paramref name="vacioSiCero"/> is false.
    /// </summary>
    public static string ToStringNull(this decimal valor, int decimales, bool sinCerosFinales, string sufijo = null, bool vacioSiCero = true)
    {
        if (valor == 0 && vacioSiCero) return string.Empty;
        decimal redondeado = Math.Round(valor, decimales);
        string texto = sinCerosFinales ? redondeado.ToString("0.############################") : redondeado.ToString("F" + decimales);
        return texto + (sufijo ?? string.Empty);
    }

    /// <summary>Date as the text boxes show it (Configuracion.FormatoFechaSistema).</summary>
    public static string ToStringForTextBox(this DateTime fecha)
    {
        return fecha.ToString(Configuracion.FormatoFechaSistema);
    }
}
