using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

public static partial class Utils
{
    #region TEXTOS Y VALIDACIONES

    /// <summary>Texto nulo, vacío o formado solo por espacios.</summary>
    public static bool isEmpty(string texto)
    {
        return string.IsNullOrWhiteSpace(texto);
    }

    /// <summary>Fecha sin dato: igual a la fecha que representa el nulo.</summary>
    public static bool isEmpty(DateTime? fecha, DateTime nulo)
    {
        return !fecha.HasValue || fecha.Value == nulo;
    }

    /// <summary>Fecha que representa "sin fecha".</summary>
    public static readonly DateTime DateNulo = DateTime.MinValue;

    public static bool isNullorEmpty(string texto)
    {
        return string.IsNullOrEmpty(texto);
    }

    public static bool CadenaVacia(string texto)
    {
        return string.IsNullOrWhiteSpace(texto);
    }

    public static bool StrVacio(string texto)
    {
        return string.IsNullOrWhiteSpace(texto);
    }

    public static bool Vacio(string texto)
    {
        return string.IsNullOrWhiteSpace(texto);
    }

    public static bool IsBlankStr(string texto)
    {
        return string.IsNullOrWhiteSpace(texto);
    }

    public static bool IsNull(object valor)
    {
        return valor == null || valor == DBNull.Value;
    }

    public static bool isZeroOrNull(decimal? valor, decimal cero)
    {
        return !valor.HasValue || valor.Value == cero;
    }

    public static bool DecCompare(decimal a, decimal b)
    {
        return a == b;
    }

    public static bool DecimalDistintos(decimal a, decimal b)
    {
        return a != b;
    }

    public static bool Contiene(string texto, string buscado)
    {
        return texto != null && buscado != null && texto.Contains(buscado);
    }

    public static string Reemplazar(string texto, string buscado, string reemplazo)
    {
        return texto.Replace(buscado, reemplazo);
    }

    public static bool SoloAscii(string texto)
    {
        return texto.All(c => c < 128);
    }

    /// <summary>Email no vacío y con formato válido.</summary>
    public static bool datosOK(string email)
    {
        return !string.IsNullOrWhiteSpace(email) && ValidarEmail(email);
    }

    public static string concatenar(params string[] partes)
    {
        return string.Concat(partes);
    }

    public static string Concatenar(params string[] partes)
    {
        return string.Concat(partes);
    }

    public static string concatenarExcepcion(params string[] partes)
    {
        return string.Concat(partes);
    }

    /// <summary>Agrega un número a la lista de teléfonos, separado por " / ".</summary>
    public static string ConcatenarTelefono(string telefonos, string numero)
    {
        if (string.IsNullOrEmpty(telefonos))
            return numero;
        if (string.IsNullOrEmpty(numero))
            return telefonos;
        return telefonos + " / " + numero;
    }

    public static string InsertarMensajeLineaSaltoLinea(string texto)
    {
        return texto + Environment.NewLine;
    }

    public static string LimpiarTexto(string texto)
    {
        return texto == null ? string.Empty : texto.Trim();
    }

    public static string EliminarEspaciosAlPrincipioYAlFinal(string texto)
    {
        return texto == null ? string.Empty : texto.Trim();
    }

    public static string MinusculasSupSol(string texto)
    {
        return texto == null ? string.Empty : texto.ToLower();
    }

    /// <summary>Primera letra en mayúscula y el resto en minúsculas.</summary>
    public static string MinusculasInicialMayusInicio(string texto)
    {
        if (string.IsNullOrEmpty(texto))
            return string.Empty;
        return texto.Substring(0, 1).ToUpper() + texto.Substring(1).ToLower();
    }

    public static string NumeroSinComas(object numero)
    {
        return Convert.ToString(numero).Replace(",", "");
    }

    public static string ObtenerNombreTipoDoc(string tipo_docum_desc_corto, string letra)
    {
        return string.IsNullOrEmpty(letra) ? tipo_docum_desc_corto : tipo_docum_desc_corto + " " + letra;
    }

    /// <summary>Razón social precedida por el código de la entidad entre paréntesis.</summary>
    public static string PonerCodigoEnRSocial_AROperador(string codigo, string rsocial)
    {
        return string.IsNullOrEmpty(codigo) ? rsocial : "(" + codigo + ") " + rsocial;
    }

    public static string FormatearRSocial(string rsocial)
    {
        return rsocial == null ? string.Empty : rsocial.Trim();
    }

    /// <summary>Razón social recortada a largo caracteres (0: sin recorte).</summary>
    public static string FormatearRSocial(string rsocial, int largo)
    {
        string texto = FormatearRSocial(rsocial);
        return largo > 0 && texto.Length > largo ? texto.Substring(0, largo) : texto;
    }

    /// <summary>
    /// Razón social recortada a largo caracteres (0: sin recorte) y, con relleno no vacío,
    /// completada hasta largo con su primer carácter.
    /// </summary>
    public static string FormatearRSocial(string rsocial, string relleno, int largo)
    {
        string texto = FormatearRSocial(rsocial, largo);
        return string.IsNullOrEmpty(relleno) || largo <= 0 ? texto : texto.PadRight(largo, relleno[0]);
    }

    /// <summary>Razón social recortada, en mayúsculas cuando se pide.</summary>
    public static string FormatearRSocial(string rsocial, int largo, bool mayusculas)
    {
        string texto = FormatearRSocial(rsocial, largo);
        return mayusculas ? texto.ToUpper() : texto;
    }

    public static string FormatearRSocial(string rsocial, string relleno, bool mayusculas)
    {
        string texto = FormatearRSocial(rsocial, relleno, 0);
        return mayusculas ? texto.ToUpper() : texto;
    }

    public static string FormatearCUIT(long cuit)
    {
        return agregarGuionesCUIT(cuit);
    }

    public static string CUITMask(ref long cuit)
    {
        return agregarGuionesCUIT(cuit);
    }

    public static string TruncarCUIT(long cuit)
    {
        return cuit.ToString();
    }

    public static string ArmarTextoDeExcepcion(Exception ex)
    {
        StringBuilder sb = new StringBuilder();
        for (Exception e = ex; e != null; e = e.InnerException)
        {
            sb.AppendLine(e.GetType().Name + ": " + e.Message);
        }
        sb.Append(ex.StackTrace);
        return sb.ToString();
    }

    public static string FormatException(Exception ex)
    {
        return ArmarTextoDeExcepcion(ex);
    }

    public static string HashMD5(string texto)
    {
        using (MD5 md5 = MD5.Create())
        {
            byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(texto));
            StringBuilder sb = new StringBuilder(hash.Length * 2);
            foreach (byte b in hash)
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }
    }

    public static string GenerarCodigoUnico()
    {
        return Guid.NewGuid().ToString("N");
    }

    public static Random GetRandom()
    {
        return new Random();
    }

    #endregion

    #region FECHAS

    public const string FORMATO_FECHA_DMA = "dd/MM/yyyy";
    public static readonly string FormatoFecha = "dd/MM/yyyy";

    public static string concatFecha(DateTime fecha, string formato)
    {
        return fecha.ToString(formato);
    }

    public static string concatFecha(DateTime? fecha, string formato)
    {
        return fecha.HasValue ? fecha.Value.ToString(formato) : string.Empty;
    }

    /// <summary>-1, 0 o 1 según la primera fecha (sin hora) sea anterior, igual o posterior a la segunda.</summary>
    public static int CompararFechas(DateTime a, DateTime b)
    {
        return a.Date.CompareTo(b.Date);
    }

    #endregion

    #region NUMEROS

    public static decimal sumar(decimal a, decimal b)
    {
        return a + b;
    }

    public static int Incrementar(int valor)
    {
        return valor + 1;
    }

    public static decimal Incrementar(decimal valor)
    {
        return valor + 1;
    }

    /// <summary>Número con el punto como separador decimal, como lo esperan los CSV.</summary>
    public static string HarcodearDecimalParaCSV(decimal valor)
    {
        return valor.ToString(CultureInfo.InvariantCulture);
    }

    public static string DecimalAString(decimal valor)
    {
        return valor.ToString();
    }

    /// <summary>Número con dos decimales y separador de miles.</summary>
    public static string FormatearNumero(decimal valor)
    {
        return valor.ToString("N2");
    }

    /// <summary>
    /// Número con el formato dado; un formato que es solo un número indica la cantidad de
    /// decimales.
    /// </summary>
    public static string FormatearNumero(decimal valor, string formato)
    {
        if (!string.IsNullOrEmpty(formato) && formato.All(char.IsDigit))
            formato = "N" + formato;
        return valor.ToString(formato);
    }

    public static string FormatearNumeroSiEsPago(decimal valor)
    {
        return FormatearNumero(valor);
    }

    /// <summary>Texto seguido del valor con el formato dado (o con la máscara si no hay formato).</summary>
    public static string FormatearConMascaraConFormatoPropio(string texto, decimal valor, string formato, string mascara)
    {
        return texto + valor.ToString(string.IsNullOrEmpty(formato) ? mascara : formato);
    }

    /// <summary>Formato de números con el punto como separador decimal y sin separador de miles.</summary>
    public static NumberFormatInfo GetFormatoDefaultNumeros()
    {
        NumberFormatInfo formato = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
        formato.NumberGroupSeparator = string.Empty;
        return formato;
    }

    public static decimal convertir_a_decimales(object valor)
    {
        return Convert.ToDecimal(valor);
    }

    public static int ConvertirAEntero(object valor)
    {
        return Convert.ToInt32(valor);
    }

    public static long Int64VB(object valor)
    {
        return Convert.ToInt64(valor);
    }

    public static sbyte SByteVB(object valor)
    {
        return Convert.ToSByte(valor);
    }

    /// <summary>Convierte el valor de una celda; devuelve false si no es un número.</summary>
    public static bool DecimalVB(object valor, ref decimal resultado)
    {
        return valor != null && decimal.TryParse(Convert.ToString(valor), out resultado);
    }

    /// <summary>El valor como decimal; nulo o DBNull dan 0.</summary>
    public static decimal NullSafeNumber(object valor)
    {
        return valor == null || valor == DBNull.Value ? decimal.Zero : Convert.ToDecimal(valor);
    }

    public static bool parseStrToInt(string texto, out int valor)
    {
        return int.TryParse(texto, out valor);
    }

    public static bool parseStrToDecimal(string texto, out decimal valor)
    {
        return decimal.TryParse(texto, out valor);
    }

    /// <summary>Indica si el texto es un número entero y lo devuelve en valor (0 si no lo es).</summary>
    public static bool CadenaNumero(string texto, out int valor)
    {
        return int.TryParse(texto == null ? null : texto.Trim(), out valor);
    }

    #endregion

    #region ARCHIVOS Y STREAMS

    public static bool ExisteArchivo(string ruta)
    {
        return File.Exists(ruta);
    }

    public static bool ExisteElArchivo(string ruta)
    {
        return File.Exists(ruta);
    }

    public static bool existeElDirectorio(string ruta)
    {
        return Directory.Exists(ruta);
    }

    public static DirectoryInfo CrearDirectorioSiNoExiste(string ruta)
    {
        return Directory.CreateDirectory(ruta);
    }

    public static string armarRuta(string carpeta, string nombre)
    {
        return Path.Combine(carpeta, nombre);
    }

    public static string CompletarRuta(string carpeta, string nombre)
    {
        return Path.Combine(carpeta, nombre);
    }

    public static void ExportarTexto(string ruta, IEnumerable<string> lineas, Encoding codificacion)
    {
        File.WriteAllLines(ruta, lineas, codificacion);
    }

    public static Stream LoadReportStream(string carpeta, string archivo)
    {
        return File.OpenRead(Path.Combine(carpeta, archivo));
    }

    public static Stream LoadReportStream(string carpeta, XDocument documento)
    {
        MemoryStream stream = new MemoryStream();
        documento.Save(stream);
        stream.Position = 0;
        return stream;
    }

    public static Stream GenerarStreamDesdeString()
    {
        return new MemoryStream();
    }

    public static void EscribirXmlEnStream(XDocument documento, Stream stream)
    {
        documento.Save(stream);
    }

    public static void ResetearPosicionStream(Stream stream, long posicion)
    {
        stream.Position = posicion;
    }

    /// <summary>Copia de la imagen en blanco y negro (1 bit por pixel).</summary>
    public static Bitmap ConvertTo1Bit(Bitmap imagen)
    {
        return imagen.Clone(new Rectangle(0, 0, imagen.Width, imagen.Height), PixelFormat.Format1bppIndexed);
    }

    #endregion

    #region LOGS

    public static void EscribeLogException(Exception ex, string origen)
    {
        Configuracion.GrabarLogError(origen + ": " + ArmarTextoDeExcepcion(ex));
    }

    public static void DeboGrabarEnMiLog(Exception ex, string mensaje)
    {
        Configuracion.GrabarLogError(mensaje + ": " + ArmarTextoDeExcepcion(ex));
    }

    #endregion

    #region INTERFAZ

    public static DialogResult Mensaje(string texto)
    {
        return MessageBox.Show(texto);
    }

    public static DialogResult Mensaje(string texto, string titulo, MessageBoxButtons botones, MessageBoxIcon icono)
    {
        return MessageBox.Show(texto, titulo, botones, icono);
    }

    public static DialogResult Mensaje(IWin32Window owner, string texto, string titulo, MessageBoxButtons botones, MessageBoxIcon icono)
    {
        return MessageBox.Show(owner, texto, titulo, botones, icono);
    }

    public static DialogResult MensajeError(string texto, Exception ex)
    {
        return MessageBox.Show(texto + Environment.NewLine + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    public static DialogResult MostrarMensaje(string texto, string titulo, MessageBoxButtons botones, MessageBoxIcon icono)
    {
        return MessageBox.Show(texto, titulo, botones, icono);
    }

    /// <summary>Muestra un mensaje; los "&lt;br&gt;" del texto son saltos de línea.</summary>
    public static DialogResult ShowMessage(IWin32Window owner, string texto, string titulo = "", MessageBoxButtons botones = MessageBoxButtons.OK,
        MessageBoxIcon icono = MessageBoxIcon.None, MessageBoxDefaultButton boton_defecto = MessageBoxDefaultButton.Button1)
    {
        return MessageBox.Show(owner, texto.Replace("<br>", Environment.NewLine), titulo, botones, icono, boton_defecto);
    }

    public static bool SetFocus(Control control)
    {
        return control.Focus();
    }

    public static bool KeyPress_Enter(KeyPressEventArgs e)
    {
        return e.KeyChar == (char)Keys.Enter;
    }

    public static void ApplicationDoEvents()
    {
        Application.DoEvents();
    }

    public static void ToggleControl(Control control, bool habilitado)
    {
        control.Enabled = habilitado;
    }

    /// <summary>Habilita o deshabilita el control desde cualquier hilo.</summary>
    public static void AsignarValor_ControlThreadSafe(Control control, bool habilitado)
    {
        if (control.InvokeRequired)
            control.Invoke(new MethodInvoker(() => control.Enabled = habilitado));
        else
            control.Enabled = habilitado;
    }

    public static string obtenerValorElemento(Control control)
    {
        return control.Text;
    }

    public static void PrepararBackColorPrincipalControles(Control control, Color color)
    {
        control.BackColor = color;
    }

    public static void PrepararBackColorPrincipalGrillaFacturador(DataGridView grilla, Color color)
    {
        grilla.BackgroundColor = color;
    }

    /// <summary>Posición del control relativa al formulario que lo contiene.</summary>
    public static Point GetPositionConRespectoAlForm(Control control)
    {
        Form form = control.FindForm();
        Point pantalla = control.Parent == null ? control.Location : control.Parent.PointToScreen(control.Location);
        return form == null ? control.Location : form.PointToClient(pantalla);
    }

    /// <summary>Si el formulario quedó fuera de la pantalla lo mueve dentro de ella; devuelve si ya estaba dentro.</summary>
    public static bool EstaPosicionLaFormAdentroDeLaPantalla(Form form)
    {
        Rectangle area = Screen.FromControl(form).WorkingArea;
        if (area.Contains(form.Bounds))
            return true;
        form.Location = new Point(Math.Max(area.Left, Math.Min(form.Left, area.Right - form.Width)),
                                  Math.Max(area.Top, Math.Min(form.Top, area.Bottom - form.Height)));
        return false;
    }

    public static SaveFileDialog ObtenerNuevoSaveFileDialog()
    {
        return new SaveFileDialog();
    }

    public static void FormatearGrilla(DataGridView grilla, DataGridViewSelectionMode modo)
    {
        grilla.SelectionMode = modo;
    }

    public static void MostrarTodasLasColumnas(DataGridView grilla)
    {
        foreach (DataGridViewColumn columna in grilla.Columns)
            columna.Visible = true;
    }

    public static void NoAutogenerarColumnas(DataGridView grilla)
    {
        grilla.AutoGenerateColumns = false;
    }

    public static void ActualizarGrilla(DataGridView grilla, object datos)
    {
        grilla.DataSource = datos;
        grilla.Refresh();
    }

    #endregion
    #region VARIOS

    public static class Constantes
    {
        /// <summary>Tag de los controles que se muestran o habilitan juntos (FormEx.EstadoControles).</summary>
        public const string VISIBLE = "VISIBLE";
    }

    public const int FIRST_ITEM_INDEX = 0;

    /// <summary>Calidad con que se comprime el logo del punto de venta (GetCompressedBitmap).</summary>
    public const long LogoCompresion = 90L;

    public const string ComprobanteFiscalAutorizadoPorAfip = "Comprobante Autorizado";

    /// <summary>Código AFIP del comprobante con tres dígitos, entre los textos izquierdo y derecho.</summary>
    public static string ConcatenarCodigoAFIP(long codigo, string izquierda, string derecha, char relleno)
    {
        return izquierda + codigo.ToString().PadLeft(3, relleno) + derecha;
    }

    /// <summary>Pares etiqueta/valor unidos como "etiqueta: valor - etiqueta: valor".</summary>
    public static string GetDatosFormulario(string[] datos)
    {
        List<string> partes = new List<string>();
        for (int i = 0; i + 1 < datos.Length; i += 2)
            partes.Add(datos[i] + ": " + datos[i + 1]);
        return string.Join(" - ", partes);
    }

    public static string TruncarString(string texto)
    {
        return texto == null ? string.Empty : texto.Trim();
    }

    public static DialogResult MostrarAlerta(IWin32Window owner, string texto, string titulo, MessageBoxButtons botones, MessageBoxIcon icono)
    {
        return MessageBox.Show(owner, texto, titulo, botones, icono);
    }

    /// <summary>Muestra el formulario en forma modal sobre el formulario padre (un FormEx por su propio ShowDialog).</summary>
    public static DialogResult showInForm(Form formulario, Form padre)
    {
        DeltaGestion.FormEx formularioEx = formulario as DeltaGestion.FormEx;
        return formularioEx != null ? formularioEx.ShowDialog(padre) : formulario.ShowDialog(padre);
    }

    /// <summary>Oculta (deshabilita) o vuelve a mostrar el botón de cierre de la ventana.</summary>
    public static void DesHabilitarBotonCerrar(Form form, bool deshabilitar)
    {
        form.ControlBox = !deshabilitar;
    }

    /// <summary>El texto en partes de hasta largo caracteres (el visor fiscal recibe de a 255).</summary>
    public static List<string> GetChunks(string texto, int largo = 255)
    {
        List<string> partes = new List<string>();
        for (int i = 0; i < texto.Length; i += largo)
            partes.Add(texto.Substring(i, Math.Min(largo, texto.Length - i)));
        return partes;
    }

    /// <summary>Pares etiqueta/valor, uno por línea, como "etiqueta: valor".</summary>
    public static string devolver_mensaje(string[] parametros)
    {
        List<string> lineas = new List<string>();
        for (int i = 0; i + 1 < parametros.Length; i += 2)
            lineas.Add(parametros[i] + ": " + parametros[i + 1]);
        return string.Join(Environment.NewLine, lineas);
    }

    /// <summary>Muestra las medidas de las columnas de una grilla.</summary>
    public static DialogResult FormatColumnasGrilla(string medidas)
    {
        return MessageBox.Show(medidas);
    }

    /// <summary>Selección por fila completa o por celda.</summary>
    public static void SelectRow(DataGridView grilla, bool fila_completa)
    {
        grilla.SelectionMode = fila_completa ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
    }

    #endregion
}
