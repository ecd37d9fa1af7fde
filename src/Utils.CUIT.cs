/*
 * Static helpers for dates, grid columns, an 11-digit check-digit number, text casing and
 * trimming, Windows path roots and rounding, with no shared state between calls. Several funnel
 * into one another: both numeric-ID overloads end in the string validator, the month list
 * capitalises through primeraLetraMayus, the column builder derives headers through
 * primerasLetrasMayus, and the path-root helper tries the drive-letter parser before the
 * network-share parser.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Linq;
using Newtonsoft.Json;
using MySql.Data.MySqlClient;

public static partial class Utils
{
    /// <summary>
    /// Obtiene el nombre de los meses separados por coma entre un rango de fechas
    /// </summary>
    /// <param name="fechaInicio">Fecha de incio del rango</param>
    /// <param name="fechaFin">Fecha de fin del rango</param>
    /// <param name="primera_mayuscula">False = todas las letras minúsculas; True = primera letra mayúscula</param>
    /// <returns></returns>
    private static string ObtenerNombreMesesEnRango(DateTime fechaInicio, DateTime fechaFin, bool primera_mayuscula, 
        System.Globalization.CultureInfo idioma)
    {
        string nombres_meses = "";
        // Counts months inclusively from the start month to the end month, ignoring days; for
        // January to March of one year this is 0*12 + 3 - 1 + 1 = 3. An end month before the start
        // gives zero or less, so the loop never runs and the result is empty.
        int cantidad_meses = ((fechaFin.Year - fechaInicio.Year) * 12) + fechaFin.Month - fechaInicio.Month + 1;
        for (int i = 0; i < cantidad_meses; i++)
        {
            DateTime fecha_mes = fechaInicio.AddMonths(i);
            // Every name after the first is preceded by ", ", and the last one also by "y ", so
            // three months render as "enero, febrero, y marzo" in a Spanish culture.
            if (i > 0)
            {
                nombres_meses += ", ";
                if (i == cantidad_meses - 1)
                    nombres_meses += "y ";
            }
            string mes = fecha_mes.ToString("MMMM", idioma);
            if (primera_mayuscula)
                mes = primeraLetraMayus(mes);
            nombres_meses += mes;
        }
        return nombres_meses;
    }

    /// <summary>
    /// Obtiene la cantidad de días entre dos fechas
    /// </summary>
    /// <param name="fechaInicio">La fecha de inicio</param>
    /// <param name="fechaFin">La fecha de fin</param>
    /// <param name="incluye_dia_inicio">Si el día de inicio debe contarse o no</param>
    /// <returns></returns>
    public static Int32 ObtenerTotalDias(DateTime fechaInicio, DateTime fechaFin, bool incluye_dia_inicio = true)
    {
        TimeSpan dias = fechaFin - fechaInicio;
        // The cast truncates toward zero, so the time-of-day parts matter; from the 1st to the
        // 10th at midnight gives 9, and 10 with the start day included.
        Int32 total = (Int32)dias.TotalDays;
        if (incluye_dia_inicio)
            total++;
        return total;
    }

    /// <summary>
    /// Obtiene un texto que describe los anchos de las columnas visibles de una grilla y su ancho total
    /// </summary>
    /// <param name="columnas">Las columnas de la grilla que se desean examinar</param>
    /// <returns></returns>
    public static string ObtenerMedidasColumnasGrilla(DataGridViewColumnCollection columnas)
    {
        int totalWidth = 0;
        string medidas = String.Empty;
        foreach (DataGridViewColumn columna in columnas)
            if (columna.Visible)
            {
                // Switching each visible column to AllCells sizing changes the grid before its
                // width is read, so the reported widths are the auto-sized ones.
                columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                medidas += columna.Name + ";" + columna.Width + Environment.NewLine;
                totalWidth += columna.Width;
            }
        if (totalWidth > 0)
            medidas += "Total" + Environment.NewLine + "Ancho total: " + totalWidth;
        else
            medidas = "Sin columnas visibles";
        // Reads the owning grid through the first column, so the collection must contain at least
        // one column even when none is visible.
        columnas[0].DataGridView.AllowUserToResizeColumns = true;
        return columnas[0].DataGridView.Name + ":" + Environment.NewLine + Environment.NewLine + medidas;
    }

    /// <summary>
    /// Valida si un CUIT es valido o no
    /// </summary>
    public static bool CUITValido(long cuit)
    {
       return CUITValido(cuit.ToString());
    }

    /// <summary>
    /// Valida el CUIT y, si es válido, lo deja como número en cuit_numero (0 si no lo es).
    /// </summary>
    public static bool CUITValido(string cuit, ref long cuit_numero)
    {
        bool valido = CUITValido(cuit);
        // Parsing the original string is sound here because the validator only succeeds when that
        // same string already parsed as a long.
        cuit_numero = valido ? long.Parse(cuit) : 0;
        return valido;
    }

     /// <summary>
    /// Valida si un CUIT es valido o no
    /// </summary>
    public static bool CUITValido(string cuit)
    {
        long soloNros = 0;
        bool esnro = long.TryParse(cuit, out soloNros);
        // A string that does not parse leaves soloNros at 0, so it fails here along with any value
        // of fewer than 11 digits.
        if (soloNros < 10000000000)
        {
            return false;
        }
        string digitos = string.Empty;
        bool result = false;
        for (int i = 0; i < cuit.Length; i += 1)
        {
            char letra = cuit[i];
            // The bounds '/' and ':' enclose exactly the characters '0' to '9'; anything else,
            // such as a leading sign, is dropped before the length check.
            if ((letra > '/') && (letra < ':'))
            {
                digitos += letra.ToString();
            }    
        }
        cuit = digitos;
        result = cuit.Length == 11;
        if (result)
        {
            int acum = 0;
            int digitoValidador = 0;
            int nroBase = 5;
            int digito = 0;
            int i;
            for (i = 0; i < 10; i += 1)
            {
                // Weights are 5,4,3,2 for the first four digits and 7,6,5,4,3,2 for the next six,
                // obtained by subtracting the index from 5 and then from 11.
                if (i == 4)
                {
                    nroBase = 11;
                }
                digito = (int)cuit[i];
                digito = digito - 48;
                int peso = nroBase - i;
                digito = digito * peso;                
                acum = acum + digito;
            }
            // The subtraction is acum mod 11; for digits 2,0,1,2,3,4,5,6,7,8 the weighted sum is
            // 148, the remainder is 5 and the expected check digit is 6.
            digitoValidador = 11 - (acum - (11 * (acum / 11)));
            // A remainder of 0 yields 11, which maps to 0; a remainder of 1 yields 10, which no
            // single digit can match, so such numbers always fail.
            if (digitoValidador == 11)
            {
                digitoValidador = 0;
            }
            char digitoCUIT = cuit[10];
            result = (digitoCUIT - 48) == digitoValidador;
        }
        return result;
    }

    public static string primerasLetrasMayus(string texto = null)
    {
        if (texto == null)
            return string.Empty;
        // Title-casing follows the current culture's rules; null becomes an empty string instead
        // of being passed on.
        return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(texto);
    }

    public static string primerasMayus(this string s)
    {
        if (s == null)
            return string.Empty;
        return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(s);
    }
    
    public static string primeraLetraMayus(this string s)
    {
        if (string.IsNullOrEmpty(s))
            return string.Empty;
        
        char[] letras = s.ToCharArray();
        // Only the first character is changed, using the current culture; the rest of the string
        // keeps its original casing.
        letras[0] = char.ToUpper(letras[0]);
        return new string(letras);
    }
        
    public static string reverse_text(string text)
    {
        // Convert the text to a character array.
        System.Char[] letters = text.ToCharArray();

        // Reverse the array of characters.
        Array.Reverse(letters);

        // Convert the character array
        // back into a string and return it.
        return new string(letters);
    }

    public static int ObtenerNumeroTrimestre(this DateTime date)
    {
        // Integer division maps months 1-3 to 1, 4-6 to 2, 7-9 to 3 and 10-12 to 4; for December,
        // (12 + 2) / 3 = 4.
        return (date.Month + 2) / 3;
    }
    
    public static string ObtenerLetraUnidadNombreRecurso(string ruta)
    {
        if (string.IsNullOrEmpty(ruta))
        {
            return ruta;
        }
        
        // A drive letter takes precedence; only when none is found is the path checked for a
        // network share, and an empty string means neither.
        if (!string.IsNullOrEmpty(ObtenerLetraUnidad(ruta)))
        {
            return ObtenerLetraUnidad(ruta);
        }
        
        if (!string.IsNullOrEmpty(ObtenerNombreRecursoRed(ruta)))
        {
            return ObtenerNombreRecursoRed(ruta);
        }
        return string.Empty;
    }
    
    public static string ObtenerLetraUnidad(string ruta)
    {
        if (string.IsNullOrEmpty(ruta))
        {
            return ruta;
        }
        
        // Forward slashes are normalised first, so "C:/datos" is handled as "C:\datos" and yields
        // "C:".
        ruta = Slash2BarraInvertida(ruta);

        int posUnidad = ruta.IndexOf(':');
        int posPrimerBarraInvertida = ruta.IndexOf('\\');
      
        if (posUnidad <= 0)
            return string.Empty;
        // The colon counts as a drive separator only if no backslash comes before it, so a colon
        // inside a share path is not taken as a drive.
        if ((posPrimerBarraInvertida < 0) || (posPrimerBarraInvertida > posUnidad))
            return ruta.Substring(0, posUnidad + 1);
        return string.Empty;
    }

     public static string ObtenerNombreRecursoRed(string ruta)
    {
        if (string.IsNullOrEmpty(ruta))
        {
            return ruta;
        }
        string s = ruta;
        int posicion = s.IndexOf("\\\\");
        
        if (posicion < 0)
            return string.Empty;
        
        // Keeps everything up to and including the first double backslash, then appends the server
        // name and its trailing backslash; an empty server name gives an empty result.
        string res = s.Substring(0, posicion + "\\\\".Length);
        s = s.Remove(0, posicion + "\\\\".Length);
        posicion = s.IndexOf('\\');
        
        if (posicion <= 0)
            return string.Empty;

        res += s.Substring(0, posicion + 1);
        s = s.Remove(0, posicion + 1);
        posicion = s.IndexOf('\\');

        // The share name runs to the next backslash or to the end, so "\\srv\datos\a.txt" yields
        // "\\srv\datos"; an empty share name yields an empty string.
        if (posicion < 0) 
            posicion = s.Length;
        else if (posicion == 0)
            return string.Empty;
        
        res += s.Substring(0, posicion);
        // Share names ending in '$', such as "\\srv\c$", are treated as having no share and return
        // an empty string.
        if (res[res.Length - 1] == '$')
                return string.Empty;

        return res;
    }
     
    public static string Slash2BarraInvertida(string text)
        {
        return (string.IsNullOrEmpty(text)) ? text : text.Replace('/', '\\');
        }
        
    public static DataGridViewTextBoxColumn GetDataGridViewTextBoxColumn(string Name, string HeaderText = null,
        string DataPropertyName = null, Type dataType = null)
    {
        DataGridViewTextBoxColumn columna = new DataGridViewTextBoxColumn();
        // With no header given, the title-cased column name is used; with no data property, the
        // column binds to its own name.
        if (String.IsNullOrEmpty(HeaderText))
            HeaderText = Utils.primerasLetrasMayus(Name);
        if (String.IsNullOrEmpty(DataPropertyName))
            DataPropertyName = Name;

        columna.Name = Name;
        columna.DataPropertyName = DataPropertyName;
        columna.HeaderText = HeaderText;
        // Only typeof(void) leaves ValueType unset; the default null dataType is assigned as is.
        if (dataType != typeof(void))
            columna.ValueType = dataType;
        return columna;
    }

    public static string cortarTexto(string texto, int max)
    {
        if (string.IsNullOrEmpty(texto))
            return texto;
        // Keeps the first max characters; max must not be negative once the text is longer than
        // it, or Substring throws.
        if (texto.Length > max)
            return texto.Substring(0, max);
        return texto;
    }

    // y = redondear(y, 2)
    public static double redondear(double cifra_a_redondear, short cantidad_de_decimales)
    {
        // The conversion to decimal throws OverflowException for NaN, infinity or values outside
        // decimal's range before rounding happens.
        return (double)redondear((decimal)cifra_a_redondear, cantidad_de_decimales, true);
    }

    // y = redondear(y, 2)
    public static Single redondear(Single cifra_a_redondear, short cantidad_de_decimales)
    {
        // Same path as the double overload, rounding through decimal and casting the result back
        // to Single.
        return (Single)redondear((Decimal)cifra_a_redondear, cantidad_de_decimales, true);
    }
}
