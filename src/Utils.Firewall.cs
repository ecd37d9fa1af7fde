/*
 * Wraps machine queries and Windows Firewall changes as static helpers. The four firewall methods
 * strip quotes from their inputs, build netsh arguments in the advfirewall syntax, switch to the
 * legacy firewall context when EsWindowsXP reports an NT 5.x system, and hand the string to
 * EjecutarNetSH. GetSerialNumberList combines three numbers, one derived from the registry
 * ProductId read by ReadRegistryValue, into four integers.
 */
using System;

using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Net.Sockets;
using Microsoft.Win32;
using System.Security;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

public static partial class Utils
{
    public static String ReadRegistryValue()
    {
        // The 64-bit view on a 64-bit OS reads the native key rather than the redirected 32-bit
        // copy.
        RegistryView view = (Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32);
        RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view);

        try
        {
            // Convert.ToBoolean(0) is false, so the subkey opens read-only; a missing key or value
            // throws here, and the finally block still closes the base key.
            RegistryKey subkey = key.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion", Convert.ToBoolean(0));
            return subkey.GetValue("ProductId").ToString();
        }
        finally
        {
            if (key != null)
                key.Close();
        }
    }

    public static byte[] ImageToByteArray(Image imageIn, ImageFormat imageFormat = null)
    {
        try
        {
            // JPEG is the default format, and any failure while saving returns an empty array
            // instead of throwing.
            if (imageFormat == null)
            {
                imageFormat = ImageFormat.Jpeg;
            }
            using (var ms = new MemoryStream())
            {
                imageIn.Save(ms, imageFormat);
                return ms.ToArray();
            }
        }
        catch
        {
            return new byte[0];
        }
    }

    public static List<int> GetSerialNumberList()
    {
        List<int> serials = new List<int>();

        // Each of the three numbers must print with at least four characters, or the Substring
        // calls below throw.
        int base_serial = GetSerialFromText(gma(0));
        int text_serial = GetSerialFromText(limpiar_string(ReadRegistryValue()));
        int wpa_serial = GetSerialFromText(GetHardwareId(true));

        // Example: base 1234, text 5678, wpa 9012 give "125690".
        string base_serial_text = string.Concat(base_serial.ToString().Substring(0, 2),
                               text_serial.ToString().Substring(0, 2),
                               wpa_serial.ToString().Substring(0, 2));

        string[] toReturn = new string[8];
        toReturn[0] = base_serial.ToString().Substring(0, 1);
        toReturn[1] = base_serial.ToString().Substring(1, 1);
        toReturn[2] = base_serial.ToString().Substring(2, 1);
        toReturn[3] = base_serial.ToString().Substring(3, 1);
        // Continuing the example, 125690 * 7 = 879830; serialx becomes "1234" + "879830" +
        // "125690" + "78" + "12".
        toReturn[4] = (Convert.ToInt32(base_serial_text) * 7).ToString();
        toReturn[5] = base_serial_text;
        toReturn[6] = text_serial.ToString().Substring(2, 2);
        toReturn[7] = wpa_serial.ToString().Substring(2, 2);

        string serialx = string.Concat(toReturn);

        // Only the first sixteen characters are used, giving 1234, 8798, 3012 and 5690 in the
        // example.
        string q11 = serialx.Substring(0, 4);
        string q12 = serialx.Substring(4, 4);
        string q21 = serialx.Substring(8, 4);
        string q22 = serialx.Substring(12, 4);

        serials.Add(Convert.ToInt32(q11));
        serials.Add(Convert.ToInt32(q12));
        serials.Add(Convert.ToInt32(q21));
        serials.Add(Convert.ToInt32(q22));

        return serials;
    }

    public static bool EsWindowsXP()
    {
        bool toReturn = false;

        // Major version 5 covers every NT 5.x release, and these releases take the older netsh
        // firewall syntax.
        if (System.Environment.OSVersion.Version.Major == 5)
        {
            toReturn = true;
        }

        return toReturn;
    }

    public static bool EsUbicacionDeRed(string ruta)
    {
        // A double slash anywhere counts as a network path, and short-circuiting skips the
        // DriveInfo lookup for such paths.
        return (ruta.Contains(@"\\") || ruta.Contains("//") || new DriveInfo(new FileInfo(ruta).Directory.Root.FullName).DriveType == DriveType.Network);
    }

    public static void PermitirPuertoWindowsFirewall(int puerto, string nombreRegla = "Puerto", string protocolo = "TCP")
    {
        try
        {
            // Quotes are removed because the name is wrapped in quotes inside the netsh arguments.
            nombreRegla = SinComillas(nombreRegla);

            // The default name gets the port appended, so port 8080 yields the rule "Puerto 8080".
            if (nombreRegla == "Puerto")
                nombreRegla = nombreRegla + " " + puerto.ToString();

            string args = String.Concat(new string[] { "advfirewall firewall add rule name=\"", nombreRegla, "\" dir=in action=allow protocol=", protocolo, " localport=", puerto.ToString() });

            if (EsWindowsXP())
            {
                args = String.Concat(new string[] { "firewall add portopening ", protocolo, " ", puerto.ToString(), " \"", nombreRegla, "\"" });
            }

            EjecutarNetSH(args);
        }
        catch { }
    }

    public static void EliminarReglaDePuertoWindowsFirewall(int puerto, string nombreRegla = "Puerto", string protocolo = "TCP")
    {
        try
        {
            nombreRegla = SinComillas(nombreRegla);

            if (nombreRegla == "Puerto")
                nombreRegla = nombreRegla + " " + puerto.ToString();

            string args = String.Concat(new string[] { "advfirewall firewall delete rule name=\"", nombreRegla, "\" protocol=", protocolo, " localport=", puerto.ToString() });

            if (EsWindowsXP())
            {
                // The legacy delete matches only protocol and port, so the rule name is ignored on
                // NT 5.x.
                args = String.Concat("firewall delete portopening ", protocolo, " ", puerto.ToString());
            }

            EjecutarNetSH(args);
        }
        catch { }
    }

    public static void PermitirProgramaWindowsFirewall(string ruta, string nombreRegla = "", string protocolo = "TCP")
    {
        ruta = SinComillas(ruta);
        nombreRegla = SinComillas(nombreRegla);

        // With no name, the program path doubles as the rule name.
        if (String.IsNullOrEmpty(nombreRegla))
        {
            nombreRegla = ruta;
        }

        string args = String.Concat(new string[] { "advfirewall firewall add rule name=\"", nombreRegla, "\" dir=in action=allow program=\"", ruta, "\" protocol=", protocolo, "" });

        if (EsWindowsXP())
        {
            args = String.Concat(new string[] { "firewall add allowedprogram \"", ruta, "\" \"", nombreRegla, "\"" });
        }

        EjecutarNetSH(args);
    }

    public static void EliminarReglaDeProgramaWindowsFirewall(string ruta, string nombreRegla)
    {
        ruta = SinComillas(ruta);
        nombreRegla = SinComillas(nombreRegla);

        // This command deletes only a rule whose name and program both match those given here.
        string args = String.Concat(new string[] { "advfirewall firewall delete rule name=\"", nombreRegla, "\" program=\"", ruta, "\"" });

        if (EsWindowsXP())
        {
            args = String.Concat("firewall delete allowedprogram \"", ruta, "\"");
        }

        EjecutarNetSH(args);
    }

    private static string SinComillas(string valor)
    {
        return valor == null ? null : valor.Replace("\"", "");
    }

    //--funcion para ejecutar cada comando de netsh
    private static void EjecutarNetSH(string argumentos)
    {
        var netSH = new ProcessStartInfo(@"netsh.exe", argumentos);
        netSH.CreateNoWindow = true;
        netSH.WindowStyle = ProcessWindowStyle.Hidden;
        // The runas verb requests elevation; if the user declines, Process.Start throws and the
        // error is swallowed.
        netSH.Verb = "runas";

        try
        {
            // The process is not awaited, so callers return before netsh finishes and never see
            // its exit code.
            Process.Start(netSH);
        }
        catch { }
    }
}
