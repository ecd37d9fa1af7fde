/*
 * Static helpers for rounding decimals, month boundaries and digit strings. Both rounding methods
 * round one decimal place at a time from four places down. The month helpers read
 * Configuracion.FechaActual or take a given date. get_ci and ConvertHexToChunks turn digit text
 * into other digit text, and loguearActivacion writes to Configuracion's log only when its flag is
 * on. The only calls between these methods are EstaLejosDesdeOrigen calling redondear_hacia_abajo.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

public static partial class Utils
{
    /// <summary>
    /// Rounds in steps from four places down to cantidad_de_decimales, so a value like 2.4449
    /// becomes 2.445 and then 2.45 with AwayFromZero. With the default ToEven it becomes 2.445 and
    /// then 2.44. A cantidad above four skips the loop.
    /// </summary>
    public static decimal redondear(decimal cifra_a_redondear, short cantidad_de_decimales = 2, bool redondear_hacia_arriba = false)
    {
        MidpointRounding midpoint = MidpointRounding.AwayFromZero;
        if (!redondear_hacia_arriba)
        {
            midpoint = MidpointRounding.ToEven;
        }

        int _iterador_max = 4;
        // The text is only cut when the InstalledUICulture output contains '.'. Under a
        // comma-separator culture this step is skipped.
        string lo_que_queda = cifra_a_redondear.ToString("F8", System.Globalization.CultureInfo.InstalledUICulture);
        if (lo_que_queda.Contains('.'))
        {
            string[] partes = lo_que_queda.Split('.');
            var lo_a_partes_siguientes = partes[1].SubstringPHP(0, cantidad_de_decimales+2);
            lo_que_queda = partes[0] + '.' + lo_a_partes_siguientes;
            var tmp = 0.0m;
            if (Decimal.TryParse(lo_que_queda, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InstalledUICulture, out tmp))
            {
                // Zero, negative or unparsable results keep the original value.
                if (tmp > 0)
                {
                    cifra_a_redondear = tmp;
                }
            }
        }
        for (int i = _iterador_max; i >= cantidad_de_decimales; i--)
        {
            cifra_a_redondear = Math.Round(cifra_a_redondear, i, midpoint);
        }

        return cifra_a_redondear;
    }

    /// <summary>
    /// Redondea con la cantidad de decimales recibida
    /// </summary>
    public static decimal redondear_hacia_abajo(decimal cifra_a_redondear, short cantidad_de_decimales = 2)
    {
        // Stepwise banker's rounding, not truncation: 1.0051 goes to 1.005 and then to 1.00.
        // Values above 1.005, such as 1.0061, still round up to 1.01.
        for (int i = 4; i >= cantidad_de_decimales; i--)
        {
            cifra_a_redondear = Math.Round(cifra_a_redondear, i, MidpointRounding.ToEven);
        }

        return cifra_a_redondear;
    }

    /// <summary>
    /// Devuelve verdadero si recibe un número con decimales
    /// </summary>
    public static bool TieneDecimales(decimal numero)
    {
        // Negative fractions count too, since -1.5 % 1 is -0.5.
        return ((numero % 1) == 0) ? false : true;
    }

    public static bool EstaLejosDesdeOrigen(decimal numero, decimal origen)
    {
        // Both sides are rounded to two places first, so 10.004 compared with 10.00 gives false.
        var numeroRedondeado = redondear_hacia_abajo(numero);
        var origenRedondeado = redondear_hacia_abajo(origen);
        return (numeroRedondeado > origenRedondeado);
    }

    /// <summary>
    /// Devuelve true si el valor puede ser convertido al tipo recibido
    /// </summary>
    public static bool CanConvert(object value, Type targetType)
    {
        try
        {
            // The converted value is discarded. Any exception, including one for null or a wrong
            // format, yields false.
            Convert.ChangeType(value, targetType);
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Recibe 2 control de tipo DateTimePicker (que tienen NOMBRES) y coloca en su Value el rango de fechas del mes anterior
    /// </summary>
    public static void SetearRangoFechaMesAnterior(DateTimePicker dtDesde, DateTimePicker dtHasta)
    {
        int anio = Configuracion.FechaActual.Year;
        int mes = Configuracion.FechaActual.Month;
        // January wraps to December of the year before. DaysInMonth then gives the right end day,
        // such as 29 for a leap-year February.
        if (mes == 1)
        {
            anio -= 1;
            mes = 12;
        }
        else
        {
            mes -= 1;
        }
        dtDesde.Value = new DateTime(anio, mes, 01);
        dtHasta.Value = new DateTime(anio, mes, DateTime.DaysInMonth(anio, mes));
    }

    /// <summary>
    /// Devuelve el primer día del mes anterior
    /// </summary>
    /// <param name="mes_actual">Mes que se toma para calcular el anterior</param>
    public static DateTime ObtenerPrimerDiaMesAnterior(DateTime? mes_actual = null)
    {
        // After this step mes_actual always has a value.
        if (!mes_actual.HasValue)
        {
            mes_actual = Configuracion.FechaActual;
        }
        int anio = mes_actual.HasValue ? mes_actual.Value.Year : Configuracion.FechaActual.Year;
        int mes = mes_actual.HasValue ? mes_actual.Value.Month : Configuracion.FechaActual.Month;
        if (mes == 1)
        {
            anio -= 1;
            mes = 12;
        }
        else
        {
            mes -= 1;
        }
        return new DateTime(anio, mes, 01);
    }

    /// <summary>
    /// Devuelve el último día del mes anteior
    /// </summary>
    /// <param name="mes_actual">Mes que se toma para calcular el anterior</param>
    public static DateTime ObtenerUltimoDiaMesAnterior(DateTime? mes_actual = null)
    {
        if (!mes_actual.HasValue)
        {
            mes_actual = Configuracion.FechaActual;
        }
        int anio = mes_actual.HasValue ? mes_actual.Value.Year : Configuracion.FechaActual.Year;
        int mes = mes_actual.HasValue ? mes_actual.Value.Month : Configuracion.FechaActual.Month;

        if (mes == 1)
        {
            anio -= 1;
            mes = 12;
        }
        else
        {
            mes -= 1;
        }
        return new DateTime(anio, mes, DateTime.DaysInMonth(anio, mes));
    }

    /// <summary>
    /// Devuelve el primer día del mes siguiente
    /// </summary>
    public static DateTime ObtenerDTPrimerDiaMesSiguiente(DateTime dtDesde)
    {
        int anio = dtDesde.Year;
        int mes = dtDesde.Month;
        // December rolls over to January of the next year. The time of day in dtDesde is dropped.
        if (mes == 12)
        {
            anio += 1;
            mes = 01;
        }
        else
        {
            mes += 1;
        }
        return new DateTime(anio, mes, 01);
    }

    /// <summary>
    /// Devuelve el último día del mes siguiente
    /// </summary>
    public static DateTime ObtenerDTUltimoDiaMesSiguiente(DateTime dtHasta)
    {
        int anio = dtHasta.Year;
        int mes = dtHasta.Month;
        // Same December rollover as above. The end day comes from DaysInMonth of the following
        // month.
        if (mes == 12)
        {
            anio += 1;
            mes = 01;
        }
        else
        {
            mes += 1;
        }
        return new DateTime(anio, mes, DateTime.DaysInMonth(anio, mes));
    }

    public static string get_ci(List<int> ss, long c, int version = 0)
    {
        // A version of 0 and the default are both treated as 2.
        if (version == 0)
            version = 2;

        int end = 2147472000;
        // The first character of c's decimal text must be a digit. A negative c gives '-' and
        // Convert.ToInt32 throws.
        int second_ss = 8 - Convert.ToInt32(c.ToString().Substring(0, 1));
        string return_ss = string.Empty;
        foreach (var _ss in ss)
        {
            return_ss = return_ss + _ss.ToString();
        }
        // The joined text must be at least eleven characters long, or one of the Substring calls
        // below throws.
        return_ss = return_ss + c.ToString() + (second_ss - version).ToString();
        // Four overlapping eight-character windows start at offsets 0 to 3. Each window is
        // subtracted from end. For all-digit windows the result is ten digits, so PadLeft adds
        // nothing and the output is forty characters.
        var c_d1 = end - Convert.ToInt32(return_ss.Substring(0, 8));
        var c_d2 = end - Convert.ToInt32(return_ss.Substring(1, 8));
        var c_h1 = end - Convert.ToInt32(return_ss.Substring(2, 8));
        var c_h2 = end - Convert.ToInt32(return_ss.Substring(3, 8));
        return c_d1.ToString().PadLeft(8, '0') +
            c_d2.ToString().PadLeft(8, '0') +
            c_h1.ToString().PadLeft(8, '0') +
            c_h2.ToString().PadLeft(8, '0');
    }

    /// <summary>
    /// Splits the text into int_length pieces and parses each as a base-10 int, so leading zeros
    /// are lost. Any non-digit piece throws. A piece whose value is zero is written as "00", and
    /// pieces are joined with '2'. For example, "1234567890000000000" gives "123456789" + "2" +
    /// "00" + "2" + "00".
    /// </summary>
    public static string ConvertHexToChunks(string to_hex, int int_length = 9)
    {
        var ret = string.Empty;
        while (to_hex.Length > 0)
        {
            // The last short piece uses what remains, and int_length stays at that smaller size.
            if (int_length > (to_hex.Length))
            {
                int_length = to_hex.Length;
            }
            var _d = Convert.ToInt32(to_hex.Substring(0, int_length));
            if (_d < 1)
            { 
                ret = ret + '0'; 
            }
            ret += _d.ToString();
            to_hex = to_hex.Substring(int_length, to_hex.Length - int_length);
            if (to_hex.Length > 0)
            {
                ret = ret + '2';
            }
        }
        return ret;
    }
    public static void loguearActivacion(string log)
    {
        DateTime? fecha = null;
        // When LogueaActivacion is off, nothing is written. The log call receives a null
        // fecha_log.
        if (Configuracion.LogueaActivacion)
        {
            Configuracion.GrabarLog(log, Configuracion.SenderLog.log_activacion, fecha_log: fecha);
        }
    }
}
