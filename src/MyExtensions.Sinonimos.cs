using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

/// <summary>
/// Extension methods under the other names the callers use for the same checks and conversions.
/// </summary>
public static partial class MyExtensions
{
    #region STRING
    public static bool EsVacio(this string value) { return value.IsEmpty(); }
    public static bool isEmpty(this string value) { return value.IsEmpty(); }
    public static bool isNullOrEmpty(this string value) { return value.IsEmpty(); }
    public static bool EsNuloOVacio(this string value) { return value.IsEmpty(); }
    public static bool VacioONulo(this string value) { return value.IsEmpty(); }
    public static bool isNotNullNorEmpty(this string value) { return !value.IsEmpty(); }
    public static bool IsNullOrEmptyOrWhitespace(this string value) { return string.IsNullOrWhiteSpace(value); }

    public static string ConcatenarCon(this string value, string otro) { return string.Concat(value, otro); }

    public static bool containsIgnoreCase(this string value, string buscado)
    {
        return value != null && buscado != null && value.IndexOf(buscado, StringComparison.OrdinalIgnoreCase) >= 0;
    }

    public static string replaceIgnoreCase(this string value, string buscado, string reemplazo)
    {
        if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(buscado))
            return value;
        return Regex.Replace(value, Regex.Escape(buscado), (reemplazo ?? string.Empty).Replace("$", "$$"), RegexOptions.IgnoreCase);
    }

    public static string UrlEncode(this string value) { return System.Web.HttpUtility.UrlEncode(value); }

    public static bool isEqualIgnoringCaseTo(this string value, string otro) { return string.Equals(value, otro, StringComparison.OrdinalIgnoreCase); }
    public static bool EqualsIgnoringCase(this string value, string otro) { return string.Equals(value, otro, StringComparison.OrdinalIgnoreCase); }
    public static string FirstUpper(this string value) { return value.primeraLetraMayus(); }
    #endregion

    #region NUMEROS
    public static decimal redondear(this decimal valor, short decimales = 2) { return Utils.redondear(valor, decimales); }
    public static decimal Redondear(this decimal valor, short decimales = 2) { return Utils.redondear(valor, decimales); }

    public static decimal Sumar(this decimal valor, decimal otro) { return valor + otro; }
    public static decimal Restar(this decimal valor, decimal otro) { return valor - otro; }
    public static int safeCompareTo(this decimal valor, decimal otro) { return valor.CompareTo(otro); }
    public static int CInt(this decimal valor) { return Convert.ToInt32(valor); }
    public static int ToInt(this bool valor) { return valor ? 1 : 0; }

    /// <summary>El número como texto, completado a la izquierda con el carácter hasta el ancho dado.</summary>
    public static string Fill(this short valor, char caracter, int ancho) { return valor.ToString().PadLeft(ancho, caracter); }

    public static string Formatear(this decimal valor, string formato) { return valor.ToString(formato); }
    public static string Formatear(this int valor, string formato) { return valor.ToString(formato); }
    public static string MostrarFormatoNumerico(this decimal valor, string formato) { return valor.ToString(formato); }

    public static DateTime AddVariacionFechaDias(this DateTime fecha, int dias) { return fecha.AddDays(dias); }
    #endregion

    #region OBJETOS Y COLECCIONES
    /// <summary>El texto del valor; vacío si es nulo o DBNull.</summary>
    public static string AsString(this object value) { return Convert.ToString(value); }
    public static string CStr(this object value) { return Convert.ToString(value); }

    /// <summary>Los valores nulos o DBNull dan texto vacío o cero.</summary>
    public static string safeString(this object value) { return Convert.ToString(value); }
    public static decimal safeConvertToDecimal(this object value) { return value == null || value == DBNull.Value ? 0m : Convert.ToDecimal(value); }
    public static int safeConvertToInt(this object value) { return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value); }

    /// <summary>El valor convertido al tipo dado; para enumeraciones, el miembro con ese número.</summary>
    public static T ToEnum<T>(this object value)
    {
        if (typeof(T).IsEnum)
            return (T)Enum.ToObject(typeof(T), Convert.ToInt64(value));
        return (T)Convert.ChangeType(value, typeof(T));
    }

    public static string ToStringIntentandoSiempreDevolverUnResultado(this Exception ex)
    {
        if (ex == null) return string.Empty;
        try { return ex.ToString(); }
        catch { return ex.Message; }
    }

    /// <summary>La descripción de la clave, o null si no está.</summary>
    public static string GetDescripcion(this Dictionary<sbyte, string> dic, sbyte clave)
    {
        string valor;
        return dic.TryGetValue(clave, out valor) ? valor : null;
    }
    public static string GetInscripcion_Descripcion(this Dictionary<sbyte, string> dic, sbyte clave) { return dic.GetDescripcion(clave); }

    public static void Insert(this Dictionary<int, decimal> dic, int clave, decimal valor) { dic[clave] = valor; }

    /// <summary>Agrega la clave con el texto del valor, o lo reemplaza si ya estaba.</summary>
    public static void Agregar(this Dictionary<string, string> dic, string clave, object valor)
    {
        dic[clave] = Convert.ToString(valor);
    }

    public static void set(this Dictionary<string, string> dic, string clave, string valor) { dic[clave] = valor; }

    public static void add<T>(this List<T> lista, T item) { lista.Add(item); }

    /// <summary>Cantidad de elementos; 0 si la lista es nula.</summary>
    public static int safeCount<T>(this List<T> lista) { return lista == null ? 0 : lista.Count; }

    /// <summary>El valor de la clave, o null si no está.</summary>
    public static string LeerValor(this Dictionary<string, string> dic, string clave)
    {
        string valor;
        return dic != null && clave != null && dic.TryGetValue(clave, out valor) ? valor : null;
    }

    /// <summary>El valor de la clave sin distinguir mayúsculas, o null si no está.</summary>
    public static string CaseInsensitiveGet(this Dictionary<string, string> dic, string clave)
    {
        if (dic == null || clave == null) return null;
        return dic.Where(p => string.Equals(p.Key, clave, StringComparison.OrdinalIgnoreCase)).Select(p => p.Value).FirstOrDefault();
    }
    #endregion

    /// <summary>
    /// The number in Spanish words ("treinta y uno"), between the given leading and trailing texts.
    /// </summary>
    public static string ConvertirNumeroALetras(this int numero, string texto_antes, string texto_despues)
    {
        string letras = Humanizer.NumberToWordsExtension.ToWords(numero, new System.Globalization.CultureInfo("es"));
        return (texto_antes + " " + letras + " " + texto_despues).Trim();
    }

    /// <summary>
    /// The amount with its currency symbol ("$" when none is given) in the system's number format.
    /// </summary>
    public static string FormatearComoMoneda(this decimal importe, string simbolo)
    {
        return (simbolo ?? "$") + " " + importe.ToString(Configuracion.FormatoNumericoSistema, Configuracion.CInfo);
    }
}
