using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

public static partial class Utils
{
    /// <summary>Tamaño en bits de la clave RSA que envuelve la clave AES de los respaldos (bloque de 256 bytes).</summary>
    private const int RSAKeySize = 2048;

    /// <summary>Carpeta donde está instalado el sistema.</summary>
    public static string DirectorioInstalacionDelta()
    {
        return Configuracion.CarpetaSistema;
    }

    public static Stream obtenerRecursoInterno(string recurso, string assembly = null)
    {
        return obtenerStreamInterno(recurso, assembly ?? string.Empty);
    }

    /// <summary>
    /// Cifra un archivo en el formato que lee DecryptFile: largo de la clave AES cifrada con RSA
    /// (3 bytes), largo del IV (3 bytes), la clave cifrada (OAEP), el IV y el contenido en AES-CBC.
    /// </summary>
    public static void EncryptFile(string inFile, string outFile)
    {
        using (RijndaelManaged rijndaelManaged = new RijndaelManaged())
        using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(RSAKeySize))
        {
            rijndaelManaged.KeySize = 256;
            rijndaelManaged.BlockSize = 128;
            rijndaelManaged.Mode = CipherMode.CBC;
            rijndaelManaged.GenerateKey();
            rijndaelManaged.GenerateIV();
            rsa.FromXmlString(new StreamReader(obtenerStreamInterno("RSAKey", "")).ReadToEnd());
            byte[] claveCifrada = rsa.Encrypt(rijndaelManaged.Key, true);
            byte[] iv = rijndaelManaged.IV;

            using (FileStream salida = File.Open(outFile, FileMode.Create))
            {
                salida.Write(BitConverter.GetBytes(claveCifrada.Length), 0, 3);
                salida.Write(BitConverter.GetBytes(iv.Length), 0, 3);
                salida.Write(claveCifrada, 0, claveCifrada.Length);
                salida.Write(iv, 0, iv.Length);
                using (CryptoStream cifrado = new CryptoStream(salida, rijndaelManaged.CreateEncryptor(), CryptoStreamMode.Write))
                using (FileStream entrada = File.OpenRead(inFile))
                {
                    entrada.CopyTo(cifrado);
                }
            }
        }
    }

    public const bool EliminarSilencioso = true;
    public const bool NO_EXISTE_BACKUP_OBLIGATORIO = false;
    public const bool NO_GRABA_LOG = false;

    /// <summary>
    /// Borra un archivo. Con backupObligatorio se copia antes a ruta + ".bak"; con silencioso un
    /// error no se propaga y se devuelve false.
    /// </summary>
    public static bool BorrarArchivo(string ruta_archivo, bool silencioso, bool backupObligatorio, bool graba_log)
    {
        try
        {
            if (backupObligatorio && File.Exists(ruta_archivo))
                File.Copy(ruta_archivo, ruta_archivo + ".bak", true);
            return BorrarArchivo(ruta_archivo, graba_log);
        }
        catch
        {
            if (!silencioso)
                throw;
            return false;
        }
    }

    private sealed class ColorState
    {
        public Color color;
        public ToolStripStatusLabel statusLabel;

        public void ApplyStatusColor()
        {
            statusLabel.ForeColor = color;
        }
    }

    private sealed class MessageBoxInvoker
    {
        public string titulo;
        public string texto;
        public MessageBoxButtons boton;
        public MessageBoxIcon icono;
        public DialogResult resultado;

        public void ShowMessage()
        {
            resultado = MessageBox.Show(texto, titulo, boton, icono);
        }
    }

    private sealed class CheckedStateSetter
    {
        public bool estado;
        public object objeto;

        public void ApplyCheckedState()
        {
            ((ToolStripMenuItem)objeto).Checked = estado;
        }
    }

    private sealed class ButtonEnabledUpdater
    {
        public CheckedStateSetter CheckedSource;
        public Button button;

        public void ApplyButtonEnabled()
        {
            button.Enabled = CheckedSource.estado;
        }
    }
}
