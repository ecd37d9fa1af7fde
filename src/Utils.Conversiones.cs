/*
 * Static helpers on the partial Utils class for date arithmetic, number and boolean formatting for
 * MySQL text, small string parsing, and pushing UI updates onto the thread that owns a control.
 * Most methods stand alone and many swallow exceptions, returning a default such as an empty
 * string, -1, false or DateTime.MinValue. The one piece of shared state is the static
 * Utils.nombreAssembly, which obtenerStreamInterno overwrites whenever it receives a non-empty
 * assembly name, so that later calls without one reuse it.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Data.Common;
using System.IO.Compression;
using System.Reflection;

public static partial class Utils
{
	#region FOCHAS

	public static string DateTime2ArgDateSlashes(DateTime dt)
	{
		return dt.ToString(@"dd\/MM\/yyyy");
	}

	/// <summary>
	/// Example: born 15 Jun 1990, today 10 Jun 2020 gives 30, but the birthday 15 Jun 2020 is still
	/// ahead, so the result is 29.
	/// </summary>
	public static int AnosEntreFechas(DateTime dtNacimiento, DateTime today)
	{
		int ageInYears = today.Year - dtNacimiento.Year;

		// Clamps the day so a 29 Feb birth in a non-leap year becomes 28 Feb instead of throwing
		// from the DateTime constructor.
		int diaCumpleanos = Math.Min(dtNacimiento.Day, DateTime.DaysInMonth(today.Year, dtNacimiento.Month));
		DateTime birthDayThisYear = new DateTime(today.Year, dtNacimiento.Month, diaCumpleanos);
		if (birthDayThisYear > today) ageInYears -= 1;

		return ageInYears;
	}

	/// <summary>
	/// Returns the current configured date itself when it already falls on the requested day,
	/// otherwise steps forward at most six days.
	/// </summary>
	public static DateTime FechaProximoDiaSemana(DayOfWeek day)
	{
		var date = Configuracion.FechaActual;
		while (date.DayOfWeek != day)
			date = date.AddDays(1);
		return date;
	}

	/// <summary>
	/// On a format mismatch TryParseExact leaves the out value at DateTime.MinValue, so that value
	/// is what callers get.
	/// </summary>
	public static DateTime StringMySQLTimeStamp2DateTime(string timestamp)
	{
		DateTime datetime = DateTime.MinValue;
		bool success = DateTime.TryParseExact(timestamp, @"yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out datetime);
		return datetime;
	}

	public static String Boolean2MySQL(Boolean boolean)
	{
		if (boolean)
		{
			return "1";
		}
		return "0";
	}
	#endregion

	#region SETEAR INTERFAZ

	public static void setearColor(Object objeto, Color color)
	{
		var estadoColor = new ColorState();
		estadoColor.color = color;
		if (objeto.GetType().ToString().Contains("StatusLabel"))
		{
			estadoColor.statusLabel = (ToolStripStatusLabel)objeto;
			try
			{
				estadoColor.statusLabel.Owner.BeginInvoke(new Action(estadoColor.ApplyStatusColor));
			}
			catch { }
		}
	}
	#endregion

	#region CONVERSORES

	public static String Number2MySQL(decimal number)
	{
		return number.ToString(".", CultureInfo.InvariantCulture);
	}
	/// <summary>
	/// Widens to decimal so both overloads share one formatting path.
	/// </summary>
	public static String Number2MySQL(int number)
	{
		return Number2MySQL(Convert.ToDecimal(number));
	}

	public static String NumeroSinSeparador(decimal numero, CultureInfo cultura = null, int decimales = 2, String separador_decimales = ",")
	{
		if (cultura == null)
			cultura = System.Globalization.CultureInfo.CreateSpecificCulture("es-AR");
		// Example with the default culture: 1234.5 becomes "1.234,50", loses the "." grouping to
		// give "1234,50", then the comma is swapped for separador_decimales.
		return numero.ToString("N" + decimales.ToString(), cultura).Replace(".", "").Replace(",", separador_decimales);
	}
	#endregion

	#region SPLITTEAR

	/// <summary>
	/// Returns the size of the change relative to the original amount, always non-negative.
	/// Example: 200 to 150 gives 25. A zero monto_original throws DivideByZeroException.
	/// </summary>
	public static decimal obtenerVariantePorcentaje(decimal monto_original, decimal monto_nuevo)
	{
		if (monto_original > monto_nuevo)
		{
			return ((monto_original - monto_nuevo) * 100) / monto_original;
		}

		return ((monto_nuevo - monto_original) * 100) / monto_original;
	}

	public static string ObtenerEntreTextos(string apertura, string cierre, string texto, bool trim = true)
	{
		string resultado = String.Empty;

		try
		{
			// cierre is searched from the start of the text, not after apertura; any bad index
			// makes Substring throw, and the catch returns the empty string.
			int indice_inicio = texto.IndexOf(apertura) + apertura.Length;
			int indice_termino = texto.IndexOf(cierre);
			resultado = texto.Substring(indice_inicio, indice_termino - indice_inicio);
			if (trim) resultado = resultado.Trim();
		}
		catch { }

		return resultado;
	}
	#endregion

	#region FORMATOS

	public static int ObtenerIndexColumnaLextraExcel(string letra_columna_concatenada)
	{
		// Trimmed and upper-cased, so " b" maps to 1; null, empty or multi-letter names such as
		// "AA" fall through to -1.
		string letra_columna = (letra_columna_concatenada == null) ? null : letra_columna_concatenada.Trim().ToUpper();
		if (letra_columna != null)
		{
			int len = letra_columna.Length;
			if (len == 1)
			{
				char caracter = letra_columna[len - 1];
				switch (caracter)
				{
					case 'A': return 0;
					case 'B': return 1;
					case 'C': return 2;
					case 'D': return 3;
					case 'E': return 4;
					case 'F': return 5;
					case 'G': return 6;
					case 'H': return 7;
					case 'I': return 8;
					case 'J': return 9;
					case 'K': return 10;
					case 'L': return 11;
					case 'M': return 12;
					case 'N': return 13;
					case 'O': return 14;
					case 'P': return 15;
					case 'Q': return 16;
					case 'R': return 17;
					case 'S': return 18;
					case 'T': return 19;
					case 'U': return 20;
					case 'V': return 21;
					case 'W': return 22;
					case 'X': return 23;
					case 'Y': return 24;
					case 'Z': return 25;
				}
			}
		}

		return -1;
	}

	/// <summary>
	/// Example: 3 gives "0.000"; zero or negative counts give "0".
	/// </summary>
	public static string ObtenerFormatoDecimal(short cantidadDecimales)
	{
		string format = "0";
		if (cantidadDecimales > 0)
		{
			format = format + ".";
			format = format + new String('0', cantidadDecimales);
		}

		return format;
	}

	/// <summary>
	/// Only 0 to 5 are mapped; any other number returns the empty string. The feminine form is used
	/// only when es_adjetivo is also true.
	/// </summary>
	public static string ObtenerOrdinal(int numero, bool es_numeral = true, bool es_adjetivo = false, bool es_femenino = false)
	{
		string ordinal = string.Empty;

		if (es_numeral)
		{
			switch (numero)
			{
				case 0: ordinal = "0°"; break;
				case 1: ordinal = "1°"; break;
				case 2: ordinal = "2°"; break;
				case 3: ordinal = "3°"; break;
				case 4: ordinal = "4°"; break;
				case 5: ordinal = "5°"; break;
			}
		}
		else
		{
			switch (numero)
			{
				case 0: ordinal = (es_adjetivo ? (es_femenino ? "cero" : "cero") : "cero"); break;
				case 1: ordinal = (es_adjetivo ? (es_femenino ? "primera" : "primero") : "primero"); break;
				case 2: ordinal = (es_adjetivo ? (es_femenino ? "segunda" : "segundo") : "segundo"); break;
				case 3: ordinal = (es_adjetivo ? (es_femenino ? "tercera" : "tercero") : "tercero"); break;
				case 4: ordinal = (es_adjetivo ? (es_femenino ? "cuarta" : "cuarto") : "cuarto"); break;
				case 5: ordinal = (es_adjetivo ? (es_femenino ? "quinta" : "quinto") : "quinto"); break;
			}
		}

		return ordinal;
	}
	#endregion

	#region OPERADORES OPERACIONES

	public static decimal PorcentajeNumerosEnString(string input)
	{
		// This guard returns 0 for empty input, so the division below never divides by a zero
		// length.
		if (input.IsEmpty())
			return 0;

		int length = input.Length;
		int val = 0;
		for (int i = 0; i < input.Length; ++i)
			val += Char.IsDigit(input[i]) ? 1 : 0;

		// Example: "ab12" has 2 digits out of 4 characters, giving 50.
		return (((decimal)val) / length) * 100;
	}
	#endregion

	#region METODOS

	public static long GetCurrentEpochTime()
	{
		// Truncates to whole seconds, measured from the local clock.
		TimeSpan t = DateTime.Now - new DateTime(1970, 1, 1);
		long secondsSinceEpoch = (long)t.TotalSeconds;
		return secondsSinceEpoch;
	}
	#endregion

	#region ABSTRAIDOS

	public static DialogResult msgBox(Form form, string texto, string titulo = null, MessageBoxButtons boton = MessageBoxButtons.OK, MessageBoxIcon icono = MessageBoxIcon.None)
	{
		var mensaje = new MessageBoxInvoker();
		mensaje.titulo = titulo;
		mensaje.texto = texto;
		mensaje.boton = boton;
		mensaje.icono = icono;
		mensaje.resultado = DialogResult.None;
		// Invoke is synchronous, so ShowMessage has run on the form's thread before resultado is
		// read.
		form.Invoke(new MethodInvoker(mensaje.ShowMessage));

		return mensaje.resultado;
	}

	/// <summary>
	/// Going backwards is drawn straight away, so the bar is pushed one past the target and then
	/// set back to it.
	/// </summary>
	public static void SetProgressNoAnimation(ProgressBar pg, int value)
	{
		if (value == pg.Maximum)
		{
			// Value cannot exceed Maximum, so at the top Maximum is raised by one for the
			// overshoot and then restored.
			pg.Maximum = value + 1;
			pg.Value = value + 1;
			pg.Maximum = value;
		}
		else
		{
			pg.Value = value + 1;
		}
		pg.Value = value;
	}

	public static void setearEstado(Object objeto, bool estado)
	{
		var estadoControl = new CheckedStateSetter();
		estadoControl.estado = estado;
		estadoControl.objeto = objeto;
		var actualizador = new ButtonEnabledUpdater();
		actualizador.CheckedSource = estadoControl;
		ToolStrip toolStrip;
		string tipo_control = actualizador.CheckedSource.objeto.GetType().ToString();
		// Buttons are updated with a blocking Invoke. Objects whose type name contains "ToolStrip"
		// are cast to ToolStripMenuItem and updated asynchronously through their owner. Other
		// types are ignored.
		if (actualizador.CheckedSource.objeto is Button)
		{
			actualizador.button = (Button)actualizador.CheckedSource.objeto;
			try
			{
				actualizador.button.Invoke(new MethodInvoker(actualizador.ApplyButtonEnabled));
			}
			catch { }
		}
		else if (tipo_control.Contains("ToolStrip"))
		{
			toolStrip = ((ToolStripMenuItem)actualizador.CheckedSource.objeto).Owner;
			try
			{
				toolStrip.BeginInvoke(new System.Action(actualizador.CheckedSource.ApplyCheckedState));
			}
			catch { }

		}

	}
	public static bool ValidarEmail(string email)
	{
		bool resultado = false;

		try
		{
			string strRegex = "^([\\w-\\.]+)@((\\[[0-9]{1,3}" +
										  "\\.[0-9]{1,3}\\.[0-9]{1,3}\\.)|(([\\w-]+\\.)+))" +
										  "([a-zA-Z]{2,4}|[0-9]{1,3})(\\]?)$";

			Regex re = new Regex(strRegex);
			if (re.IsMatch(email))
			{
				if (email.Contains("@") && email.Contains("."))
				{
					var localAndDomain = email.Trim().Split('@');
					var domainParts = localAndDomain[1].Split('.');
					if (domainParts.Count() >= 2 && !domainParts[1].IsEmpty())
						resultado = true;
				}
			}
		}
		catch { }

		return resultado;
	}
	#endregion

	#region GESTOR DE ARCHIVOS
	public static Stream obtenerStreamInterno(string recurso, string nombreAssembly = "")
	{

		if (!nombreAssembly.IsEmpty())
			Utils.nombreAssembly = nombreAssembly;

		// The resource name is built as assembly name, ".", this fixed prefix, ".", recurso.
		string resource = @"efact.Modelo.EFactDelta";

		var arreglo_resource = new string[] { Utils.nombreAssembly, @".", resource, @".", recurso };
		string ubicacion = string.Concat(arreglo_resource);

		Stream res = Stream.Null;
		try
		{
			res = Assembly.GetExecutingAssembly().GetManifestResourceStream(ubicacion);
		}
		catch { }

		return res;
	}

	public static Boolean extraerRecurso(string recurso, string path, string assembly = null)
	{
		try
		{
			// FileMode.Create truncates an existing file. Any failure is rethrown as a plain
			// Exception that carries only the original message.
			using (var file = new FileStream(path, FileMode.Create, FileAccess.Write))
				obtenerRecursoInterno(recurso, assembly).CopyTo(file);

			return true;
		}
		catch (Exception ex)
		{
			throw new Exception("Error al extraer el recurso: " + ex.Message);
		}
	}
	#endregion
}
