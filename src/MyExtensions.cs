using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Text.RegularExpressions;


/// <summary>
/// Lista de extension methods
/// </summary>
public static partial class MyExtensions
{
    #region STRING
    /// <summary>
    /// Indica si el texto se puede convertir a decimal correctamente.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static bool EsNumerico(this string value)
    {
        bool esNumerico = false;
        try
        {
            // Convert.ToDecimal uses the current culture, so the decimal separator depends on
            // regional settings; a null value converts to 0 and counts as numeric.
            decimal numero = Convert.ToDecimal(value);
            esNumerico = true;
        }
        catch { }
        return esNumerico;
    }

    /// <summary>
    /// Escapar caracteres de un string con funciones propias de php y mysql
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string EscapeCharsMySQL(this string value)
    {
        if (string.IsNullOrEmpty(value))
            return value;

        // Backslashes must be doubled first; otherwise the backslashes added before quotes would
        // themselves get doubled.
        value = value.Replace(@"\", @"\\");
        value = value.Replace("'", "\\'");
        // The query builder wraps values in double quotes, so those are escaped too.
        value = value.Replace("\"", "\\\"");

        return value;
    }

    /// <summary>
    /// generates an alpha numeric chars given a string length , simmilar to the substr method of php
    /// </summary>
    /// <param name="value"></param>
    /// <param name="startIndex"></param>
    /// <param name="length"></param>
    /// <returns></returns>
    public static string SubstringPHP(this string value, int startIndex, int length)
    {
        if (String.IsNullOrEmpty(value))
        {
            return string.Empty;
        }

        // A start past the end is moved to the last character, so "abc" with start 10 returns "c"
        // instead of throwing.
        if (startIndex >= value.Length)
        {
            startIndex = value.Length - 1;
        }

        // The length is clamped to the characters remaining after the start, so "abcdef" with
        // start 4 and length 10 returns "ef".
        int max_length_analizar = value.Length - startIndex;
        if (length > max_length_analizar)
            length = max_length_analizar; // Solo lo permito hasta el máximo de caracteres del string

        return value.Substring(startIndex, length);
    }

    /// <summary>
    /// Reemplaza \r, \n, \r\n a <br>, <br/> o <br />. Compatible con PHP.
    /// </summary>
    /// <param name="input">Cadena a traducir</param>
    /// <returns>Valor traducido con <br/></returns>
    public static string Nl2br(this string input)
    {
        return input.Nl2br(false);
    }

    /// <summary>
    /// Reemplaza \r, \n, \r\n a <br>, <br/> o <br />. Compatible con PHP.
    /// </summary>
    /// <param name="input">Cadena a traducir</param>
    /// <param name="is_xhtml">Indica si el codigo generado es compatible xhtml.</param>
    /// <returns>Valor traducido con <br/></returns>
    public static string Nl2br(this string input, bool is_xhtml)
    {
        // The alternation order makes the two-character pairs match as a single break rather than
        // producing two tags.
        string search = "\r\n|\n\r|\r|\n"; //From largest to smallest to check on a string
        string replace = is_xhtml ? "<br />" : "<BR>";
        return Regex.Replace(input, search, replace);
    }
    #endregion

    #region DATE TIME
    /// <summary>
    /// Calcula la fecha del primer día de la semana que contiene la fecha dt.
    /// </summary>
    /// <param name="dt">DateTime matriz con la que se calcula el resultado</param>
    /// <param name="startOfWeek">DayOfWeek del primer día de la semana</param>
    /// <returns>DateTime del primer día de la semana de la fecha dt</returns>
    public static DateTime StartOfWeek(this DateTime dt, DayOfWeek startOfWeek)
    {
        // Adding 7 before the modulo keeps the result in the range 0..6 when the difference is
        // negative. For example, a Sunday (0) with a Monday start (1) gives (7-1)%7 = 6 days back.
        int diff = (7 + (dt.DayOfWeek - startOfWeek)) % 7;
        // .Date drops the time of day, so the result is midnight on the first day of the week.
        return dt.AddDays(-1 * diff).Date;
    }
    #endregion
    #region VARIOS
    /// <summary>
    /// Indica si el texto es nulo o vacío.
    /// </summary>
    public static bool IsEmpty(this string value)
    {
        return string.IsNullOrEmpty(value);
    }

    /// <summary>
    /// Tipo MIME del codificador de imágenes de ese formato, o null si no hay codificador.
    /// </summary>
    public static string GetMimeType(this System.Drawing.Imaging.ImageFormat format)
    {
        foreach (System.Drawing.Imaging.ImageCodecInfo codec in System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders())
        {
            if (codec.FormatID == format.Guid)
                return codec.MimeType;
        }
        return null;
    }
    #endregion
}
