using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Cifrado simétrico (AES) de los textos que el sistema guarda cifrados: claves de puntos de venta,
/// del proxy, de la API y de configuración. La clave es fija para que un mismo texto cifre igual en
/// cualquier terminal que comparta la base, y el vector también, para que el cifrado sea
/// determinista (se compara el texto cifrado guardado con uno cifrado de nuevo).
/// </summary>
public static class Criptografia
{
    private const string Frase = "Criptografia.Clave.Configuracion";
    private static readonly byte[] Sal = Encoding.UTF8.GetBytes("Criptografia.Sal");

    private static Aes CrearAes()
    {
        Aes aes = Aes.Create();
        using (Rfc2898DeriveBytes derivador = new Rfc2898DeriveBytes(Frase, Sal, 1000))
        {
            aes.Key = derivador.GetBytes(32);
            aes.IV = derivador.GetBytes(16);
        }
        return aes;
    }

    public static string Encriptar(string texto)
    {
        if (string.IsNullOrEmpty(texto))
            return string.Empty;
        using (Aes aes = CrearAes())
        using (ICryptoTransform cifrador = aes.CreateEncryptor())
        {
            byte[] datos = Encoding.UTF8.GetBytes(texto);
            return Convert.ToBase64String(cifrador.TransformFinalBlock(datos, 0, datos.Length));
        }
    }

    /// <summary>
    /// Descifra un texto de Encriptar. Un texto que no es un cifrado válido se devuelve tal cual.
    /// </summary>
    public static string Desencriptar(string texto)
    {
        if (string.IsNullOrEmpty(texto))
            return string.Empty;
        try
        {
            byte[] datos = Convert.FromBase64String(texto);
            using (Aes aes = CrearAes())
            using (ICryptoTransform descifrador = aes.CreateDecryptor())
            {
                return Encoding.UTF8.GetString(descifrador.TransformFinalBlock(datos, 0, datos.Length));
            }
        }
        catch (FormatException)
        {
            return texto;
        }
        catch (CryptographicException)
        {
            return texto;
        }
    }

    /// <summary>SHA-256 del texto del valor, en hexadecimal en mayúsculas.</summary>
    public static string GetStringSHA(object valor)
    {
        using (SHA256 sha = SHA256.Create())
        {
            byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Convert.ToString(valor)));
            StringBuilder sb = new StringBuilder(hash.Length * 2);
            foreach (byte b in hash)
                sb.Append(b.ToString("X2"));
            return sb.ToString();
        }
    }
}
