using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;

public static partial class Utils
{
    public static string ObtenerNombreMaquina()
    {
        return Environment.MachineName;
    }

    /// <summary>Carpeta que contiene la ruta dada, sin la barra final.</summary>
    public static string DirectorioActualSinBarraFinal(string ruta)
    {
        return Path.GetDirectoryName(ruta).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
    }

    public static string PathCombinar(params string[] partes)
    {
        return Path.Combine(partes);
    }

    /// <summary>
    /// Habilita los protocolos TLS que piden los servidores remotos a los que se conecta el
    /// sistema (servicios web y APIs).
    /// </summary>
    public static void FeaturesSoportadasPCRemotoNET()
    {
        ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
    }

    /// <summary>Cifra un texto para guardarlo (claves de configuración).</summary>
    public static string eText(string texto)
    {
        return Criptografia.Encriptar(texto);
    }

    /// <summary>Descifra un texto cifrado con eText.</summary>
    public static string dText(string texto)
    {
        return Criptografia.Desencriptar(texto);
    }

    /// <summary>Número de versión sin puntos: "2.6.17" da 2617.</summary>
    public static int get_si(string version)
    {
        return Convert.ToInt32(new string(version.Where(char.IsDigit).ToArray()));
    }

    /// <summary>Dirección MAC de la placa de red número indice (sin contar loopback), o "" si no hay.</summary>
    public static string gma(int indice)
    {
        List<NetworkInterface> placas = NetworkInterface.GetAllNetworkInterfaces()
            .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetPhysicalAddress().GetAddressBytes().Length > 0)
            .ToList();
        return indice < placas.Count ? placas[indice].GetPhysicalAddress().ToString() : string.Empty;
    }

    /// <summary>Serie numérica de 8 dígitos (10000000 a 99999999) que depende solo del texto.</summary>
    public static int GetSerialFromText(string texto)
    {
        uint hash = 2166136261;
        foreach (char c in texto ?? string.Empty)
        {
            hash = unchecked((hash ^ c) * 16777619);
        }
        return (int)(hash % 90000000) + 10000000;
    }

    public static void SetCursor(Cursor cursor)
    {
        Cursor.Current = cursor;
    }

    /// <summary>Une las líneas del mensaje, omitiendo las vacías, en un solo texto.</summary>
    public static string AjustarMensaje(string[] mensaje)
    {
        return string.Join(Environment.NewLine, mensaje.Where(m => !string.IsNullOrEmpty(m)));
    }

    /// <summary>
    /// Tecla pulsada en la caja de búsqueda del menú: Enter se consume (sin el sonido de aviso)
    /// cuando se pide.
    /// </summary>
    public static void BuscarFormularios(KeyPressEventArgs e, bool consumirEnter)
    {
        if (e.KeyChar == (char)Keys.Enter)
            e.Handled = consumirEnter;
    }

    /// <summary>Carpeta de exportación (dentro de la carpeta del sistema); se crea si no existe.</summary>
    public static string VentasLogFilesPath(string subcarpeta)
    {
        string ruta = Path.Combine(Configuracion.CarpetaSistema, subcarpeta);
        Directory.CreateDirectory(ruta);
        return ruta;
    }

    public static void ExportarCSV(string nombreArchivo, List<string> lineas, string carpeta)
    {
        Directory.CreateDirectory(carpeta);
        File.WriteAllLines(Path.Combine(carpeta, nombreArchivo), lineas, Encoding.UTF8);
    }

    /// <summary>Comienzo del día de hoy (00:00:00).</summary>
    public static void setHoraInicio(out DateTime fecha)
    {
        fecha = DateTime.Today;
    }

    /// <summary>Final del día de hoy (23:59:59).</summary>
    public static void setHoraFinal(out DateTime fecha)
    {
        fecha = DateTime.Today.AddDays(1).AddSeconds(-1);
    }

    /// <summary>
    /// Lector de comandas y pantallas de cocina (KDS): ningún dispositivo de ese tipo se configura en
    /// este sistema, así que no hay nada que inicializar.
    /// </summary>
    public static void InicializarLectorDeComandasYKDS()
    {
    }
}
