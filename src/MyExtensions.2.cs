using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

/// <summary>
/// Extension methods under the other names the callers use for the same checks and conversions.
/// </summary>
public static class MyExtensions2
{
    #region STRING
    public static bool EsVacio(this string value) { return value.IsEmpty(); }
    public static bool isEmpty(this string value) { return value.IsEmpty(); }
    public static bool isNullOrEmpty(this string value) { return value.IsEmpty(); }
    public static bool EsNuloOVacio(this string value) { return value.IsEmpty(); }
    public static bool VacioONulo(this string value) { return value.IsEmpty(); }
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
    #endregion

    #region NUMEROS
    public static decimal redondear(this decimal valor, short decimales = 2) { return Utils.redondear(valor, decimales); }
    public static decimal Redondear(this decimal valor, short decimales = 2) { return Utils.redondear(valor, decimales); }
    #endregion

    #region OBJETOS Y COLECCIONES
    /// <summary>El texto del valor; vacío si es nulo o DBNull.</summary>
    public static string AsString(this object value) { return Convert.ToString(value); }

    /// <summary>Agrega la clave con el texto del valor, o lo reemplaza si ya estaba.</summary>
    public static void Agregar(this Dictionary<string, string> dic, string clave, object valor)
    {
        dic[clave] = Convert.ToString(valor);
    }

    public static void set(this Dictionary<string, string> dic, string clave, string valor) { dic[clave] = valor; }

    public static void add<T>(this List<T> lista, T item) { lista.Add(item); }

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
}
