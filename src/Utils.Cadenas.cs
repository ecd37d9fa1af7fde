/*
 * Static helpers for strings, dates, images and COM registration, grouped in a partial Utils
 * class. ConcatenarDomicilio and DesconcatenarDomicilio are a matched pair: the first joins
 * street, locality and province with " - ", and the second splits that text back up, using
 * Provincia lookups to decide which part is the province. The other methods stand alone. The only
 * outside state read is Configuracion.FechaActual, which sets the year list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using DeltaGestion.Objetos;
using ExcelDataReader;

public static partial class Utils
{
    public static string ByteArray2HexString(Byte[] byteArray)
    {
        string resultado = string.Empty;
        if (byteArray != null)
        {
            try
            {
                // BitConverter yields pairs like "0A-FF", and removing the dashes gives "0AFF". A
                // null or empty array returns an empty string.
                resultado = BitConverter.ToString(byteArray);
                resultado = resultado.Replace("-", string.Empty);
            }
            catch { }
        }

        return resultado;
    }

    public static bool registrarDLL(string dllPath)
    {
        var proc = new System.Diagnostics.Process();
        try
        {
            // Quotes are stripped from the path so it can be wrapped in exactly one pair. The /s
            // switch keeps regsvr32 silent, so no dialog waits for a click.
            string arguments = "/s \"" + (dllPath ?? string.Empty).Replace("\"", string.Empty) + "\"";
            proc.StartInfo.CreateNoWindow = true;
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.FileName = "Regsvr32.exe";
            proc.StartInfo.Arguments = arguments;
            proc.StartInfo.Verb = "runas";
            proc.Start();
            proc.WaitForExit();
            // Success is judged only by regsvr32's exit code being 0.
            return proc.ExitCode == 0;
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            if (proc != null)
                proc.Dispose();
        }
    }

    public static Stream obtenerStreamImagen(string ruta)
    {
        // The image is re-encoded as PNG into memory and then disposed, which releases the file
        // Image.FromFile holds open.
        var imagen = Image.FromFile(ruta);
        var stream = new MemoryStream();
        imagen.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
        imagen.Dispose();
        // The stream is rewound so the caller reads from the start, and the caller owns it and
        // must dispose it.
        stream.Seek(0, SeekOrigin.Begin);
        return stream;
    }

    public static string quitarSaltosLinea(string texto)
    {
        // Splits on line feed (char 10) and joins with nothing, so this removes the line feeds; a
        // null text throws.
        char[] splitter = { (char)10 };
        string resultado = "";
        var arregloLineas = texto.Split(splitter);
        return String.Join(resultado, arregloLineas);
    }

    public static string agregarGuionesCUIT(long cuit)
    {
        // Splits the number as first two digits, middle, last digit: 20123456789 becomes
        // "20-12345678-9". Fewer than three characters throws.
        string cuitStr = cuit.ToString();
        string[] partes = new string[5];
        partes[0] = cuitStr.Substring(0, 2);
        partes[1] = "-";
        partes[2] = cuitStr.Substring(2, cuitStr.Length - 3);
        partes[3] = "-";
        partes[4] = cuitStr.Substring(cuitStr.Length - 1, 1);
        cuitStr = String.Concat(partes);
        return cuitStr;
    }

    public static string limpiar_string(string s)
    {
        // Removes dashes, dots and slashes, so "20-12345678-9" becomes "20123456789". A null input
        // throws.
        return s.Replace("-", "").Replace(".", "").Replace("/", "");
    }

    public static string agregarCeros(string n, int cantidad)
    {
        String _resultado = String.Empty;
        // Always prepends exactly cantidad zeros whatever the length of n, so ("7", 3) gives
        // "0007". Zero or a negative count adds none.
        for (int i = 0; i < cantidad; i += 1)
        {
            _resultado = String.Concat("0", _resultado);
        }
        return String.Concat(_resultado, n);
    }

    public static string agregarCerosRestantes(string cadena, int ceros_totales)
    {
        string _resultado = string.Empty;

        int i = 0;
        // Pads up to a total width instead: ("42", 5) gives "00042". Longer input is returned
        // unchanged, not truncated.
        while (i < ceros_totales - cadena.Length)
        {
            _resultado = String.Concat("0", _resultado);
            i += 1;
        }

        return String.Concat(_resultado, cadena);
    }

    /// <summary>
    /// Null or empty parts are skipped, so ("Calle 1", "", "Salta") gives "Calle 1 - Salta".
    /// </summary>
    public static String ConcatenarDomicilio(String domicilio, String localidad, String provincia)
    {
        String nuevoDomicilio = String.Empty;

        if (!String.IsNullOrEmpty(domicilio))
        {
            if (String.IsNullOrEmpty(nuevoDomicilio))
                nuevoDomicilio = domicilio;
            else
                nuevoDomicilio = String.Concat(nuevoDomicilio, " - ", domicilio);
        }

        if (!String.IsNullOrEmpty(localidad))
        {
            if (String.IsNullOrEmpty(nuevoDomicilio))
                nuevoDomicilio = localidad;
            else
                nuevoDomicilio = String.Concat(nuevoDomicilio, " - ", localidad);
        }

        if (!String.IsNullOrEmpty(provincia))
        {
            if (String.IsNullOrEmpty(nuevoDomicilio))
                nuevoDomicilio = provincia;
            else
                nuevoDomicilio = String.Concat(nuevoDomicilio, " - ", provincia);
        }

        return nuevoDomicilio;
    }

    public static String ConcatenarMarca(String descripcion, String marca, int caracteres_maximos = 60)
    {
        if (String.IsNullOrEmpty(marca))
            return descripcion;

        // The brand is appended with no space before the slash, so the result looks like
        // "Tornillo/ Acme".
        String nuevaDescripcion = descripcion.Trim();
        String marcaConcatenar = String.Concat("/ ", primerasLetrasMayus(marca).Trim());
        try
        {
            int caracteresTotales = nuevaDescripcion.Length + marcaConcatenar.Length;
            // The description is shortened by the excess plus one character. For a 58-character
            // description with a 6-character suffix, 64 is 4 over, so 53 characters are kept. Any
            // exception keeps the full description.
            if (caracteresTotales > caracteres_maximos)
            {
                int caracteresExcedentes = caracteresTotales - caracteres_maximos;
                nuevaDescripcion = descripcion.SubstringPHP(0, descripcion.Length - caracteresExcedentes - 1).Trim();
            }
        }
        catch { }

        return String.Concat(nuevaDescripcion, marcaConcatenar);
    }

    public static Dictionary<string, string> DesconcatenarDomicilio(string domicilio_concatenado)
    {
        // All three keys are always present, and each stays empty when its part is missing or the
        // input is blank.
        var resultado = new Dictionary<string, string>();
        resultado.Add("Domicilio", String.Empty);
        resultado.Add("Localidad", String.Empty);
        resultado.Add("Provincia", String.Empty);

        if (String.IsNullOrWhiteSpace(domicilio_concatenado))
            return resultado;

        String domicilio = string.Empty;
        String localidad = string.Empty;
        String provincia = string.Empty;
        try
        {
            // Collapsing " - " to "-" before splitting also splits hyphens inside a part, so the
            // part count can exceed three.
            String nuevaDireccion = domicilio_concatenado.Replace(" - ", "-");
            char[] separador = { '-' };
            string[] palabrasDomicilio = nuevaDireccion.Split(separador);
            // Counts 1 to 4 fill the parts in order, and a fourth piece is ignored. With five or
            // more pieces all three parts stay empty.
            switch (palabrasDomicilio.Count())
            {
                case 1:
                    domicilio = palabrasDomicilio[0].Trim();
                    break;

                case 2:
                    domicilio = palabrasDomicilio[0].Trim();
                    localidad = palabrasDomicilio[1].Trim();
                    break;

                case 3:
                    domicilio = palabrasDomicilio[0].Trim();
                    localidad = palabrasDomicilio[1].Trim();
                    provincia = palabrasDomicilio[2].Trim();
                    break;

                case 4:
                    domicilio = palabrasDomicilio[0].Trim();
                    localidad = palabrasDomicilio[1].Trim();
                    provincia = palabrasDomicilio[2].Trim();
                    break;
            }

            char[] separator = { ' ' };
            // A street with fewer than two space-separated words, such as "Centro", is discarded,
            // while "San Martin 123" is kept.
            if (domicilio.Split(separator).Count() < 2)
            {
                domicilio = String.Empty;
            }

            if (!String.IsNullOrWhiteSpace(provincia))
            {
                Provincia objProvincia = new Provincia(provincia.Trim());
                // An Id of 0 means the name did not match a province. In that case the locality is
                // tried as the province and moved there if it matches.
                if (objProvincia.Id == 0)
                {
                    provincia = String.Empty;
                    objProvincia = new Provincia(localidad.Trim());
                    if (objProvincia.Id != 0)
                    {
                        provincia = localidad;
                        localidad = String.Empty;
                    }
                }
            }

            if (!String.IsNullOrWhiteSpace(domicilio) && !String.IsNullOrWhiteSpace(localidad))
            {
                // When street and locality are identical, the street is emptied so the text is not
                // kept twice.
                if (domicilio == localidad)
                {
                    domicilio = domicilio.Replace(localidad, "").Trim();
                }
            }
        }
        catch { }

        resultado["Domicilio"] = domicilio.Trim();
        resultado["Localidad"] = localidad.Trim();
        resultado["Provincia"] = provincia;

        return resultado;
    }

    public static DateTime ObtenerPrimerLunesDelMes(int year, int month)
    {
        var dayOfWeek = DayOfWeek.Monday;
        var date = new DateTime(year, month, 1);
        // Steps forward from the 1st by at most six days. A month starting on a Wednesday gives
        // the 6th.
        while (date.DayOfWeek != dayOfWeek)
            date = date.AddDays(1);
        return date;
    }

    public static List<string> ObtenerMesesDelAño()
    {
        // Spanish month names in calendar order, so index 0 is January.
        List<string> resultado = new List<string>();
        resultado.Add("Enero");
        resultado.Add("Febrero");
        resultado.Add("Marzo");
        resultado.Add("Abril");
        resultado.Add("Mayo");
        resultado.Add("Junio");
        resultado.Add("Julio");
        resultado.Add("Agosto");
        resultado.Add("Septiembre");
        resultado.Add("Octubre");
        resultado.Add("Noviembre");
        resultado.Add("Diciembre");

        return resultado;
    }

    public static List<int> ObtenerAnosCercanos()
    {
        var añoActual = Configuracion.FechaActual.Year;
        List<int> años = new List<int>();
        // Six values are returned, from four years before the current year up to the current year,
        // with the current year listed in both of the last two entries.
        años.Add(añoActual - 4);
        años.Add(añoActual - 3);
        años.Add(añoActual - 2);
        años.Add(añoActual - 1);
        años.Add(añoActual - 0);
        años.Add(añoActual);
        return años;
    }

    public static string ObtenerNombrePeriodo(DateTime fechaInicio, DateTime fechaFin, bool primera_mayuscula = false, System.Globalization.CultureInfo idioma = null)
    {
        // The culture defaults to Argentine Spanish, which fixes the date formatting.
        if (idioma == null)
            idioma = System.Globalization.CultureInfo.CreateSpecificCulture("es-AR");

        String resultado = String.Empty;
        // A single day is shown as one "dd/MM/yyyy" date.
        if (fechaInicio.Date == fechaFin.Date)
        {
            if (fechaInicio.Year == fechaFin.Year)
            {
                resultado = fechaInicio.ToString("dd/MM/yyyy", idioma);
                if (primera_mayuscula)
                    resultado = primeraLetraMayus(resultado);
                return resultado;
            }
        }

        if (fechaInicio.Year == fechaFin.Year)
        {
            // Within one year the text is the month range followed by " DE " and the year.
            // Capitalisation is handled by the helper rather than applied here.
            String mesesEnRango = ObtenerNombreMesesEnRango(fechaInicio, fechaFin, primera_mayuscula, idioma);
            resultado = String.Format("{0} DE {1}", mesesEnRango, fechaInicio.Year);
        }
        else
        {
            // Spans across years fall back to "dd/MM/yyyy - dd/MM/yyyy".
            String fechaInicioCadena = fechaInicio.ToString("dd/MM/yyyy", idioma);
            String fechaFinCadena = fechaFin.ToString("dd/MM/yyyy", idioma);
            resultado = String.Concat(fechaInicioCadena, " - ", fechaFinCadena);
            if (primera_mayuscula)
                resultado = primeraLetraMayus(resultado);
        }

        return resultado;
    }
}
