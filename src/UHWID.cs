using System;
using System.Management;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Identificador de hardware del equipo. SimpleUID usa el nombre del equipo y el número de serie
/// del volumen del sistema; AdvancedUID agrega procesador, placa base, BIOS y disco (más lento,
/// por WMI). Un dato que no se puede leer cuenta como vacío. Ambos dan 32 dígitos hexadecimales.
/// </summary>
public class UHWID
{
    public string SimpleUID
    {
        get { return Resumir(Environment.MachineName, Wmi("Win32_LogicalDisk", "VolumeSerialNumber")); }
    }

    public string AdvancedUID
    {
        get
        {
            return Resumir(Environment.MachineName, Wmi("Win32_LogicalDisk", "VolumeSerialNumber"),
                Wmi("Win32_Processor", "ProcessorId"), Wmi("Win32_BaseBoard", "SerialNumber"),
                Wmi("Win32_BIOS", "SerialNumber"), Wmi("Win32_DiskDrive", "SerialNumber"));
        }
    }

    private static string Wmi(string clase, string propiedad)
    {
        try
        {
            using (ManagementObjectSearcher buscador = new ManagementObjectSearcher("SELECT " + propiedad + " FROM " + clase))
            {
                foreach (ManagementBaseObject o in buscador.Get())
                {
                    object valor = o[propiedad];
                    if (valor != null && valor.ToString().Trim().Length > 0)
                        return valor.ToString().Trim();
                }
            }
        }
        catch
        {
        }
        return string.Empty;
    }

    private static string Resumir(params string[] datos)
    {
        using (MD5 md5 = MD5.Create())
        {
            byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(string.Join("|", datos)));
            StringBuilder sb = new StringBuilder(32);
            foreach (byte b in hash)
                sb.Append(b.ToString("X2"));
            return sb.ToString();
        }
    }
}
