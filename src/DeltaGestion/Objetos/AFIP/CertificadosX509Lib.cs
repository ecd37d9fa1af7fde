/*
 * Loads X.509 certificates together with their keys and signs messages as PKCS#7/CMS. A
 * certificate can come from a file, a byte buffer or an embedded resource, and each source imports
 * it with an exportable key. FirmaBytesMensaje then signs any byte array with such a certificate
 * and returns the encoded CMS, with VerboseMode adding console traces along the way.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography;

namespace DeltaGestion.Objetos.AFIP
{
    class CertificadosX509Lib
    {
        #region Metodos Privados

        /// <summary>
        /// Static, so the switch applies process-wide to every signing call.
        /// </summary>
        public static bool VerboseMode = false;

        #endregion

        #region Metodos Publicos

        /// <summary>
        /// The content is embedded rather than detached, so the encoded result carries the message
        /// together with its signature. Any failure is rethrown as a plain Exception that keeps
        /// only the original message text.
        /// </summary>
        public static byte[] FirmaBytesMensaje(byte[] argBytesMsg, X509Certificate2 argCertFirmante)
        {
            try
            {
                // Leo mensaje a firmar
                ContentInfo infoContenido = new ContentInfo(argBytesMsg);
                SignedCms cmsFirmado = new SignedCms(infoContenido);

                // Firmante
                CmsSigner Firmante = new CmsSigner(argCertFirmante);
                // Only the signer's certificate is included, not the rest of its chain.
                Firmante.IncludeOption = X509IncludeOption.EndCertOnly;

                if (VerboseMode) { Console.WriteLine("***Firmando bytes del mensaje PKCS #7/CMS"); }

                // Firma del mensaje
                cmsFirmado.ComputeSignature(Firmante);

                if (VerboseMode) { Console.WriteLine("***OK mensaje firmado"); }

                // Encode mensaje
                return cmsFirmado.Encode();
            }
            catch (Exception excepcionAlFirmar)
            {
                throw new Exception("***Error al firmar: " + excepcionAlFirmar.Message);
            }
        }

        /*
         * Si la clave privada RSA es por ejemplo abc12345 y es guardada en un archivo
         * de nombre milCertRSA.p12 entonces entonces ObtieneCertificadoDesdeArchivo("milCertRSA.p12","abc12345");
         */
        public static X509Certificate2 ObtieneCertificadoDesdeArchivo(string argArchivo, string argPassword)
        {
            // Import errors, such as a missing file or a wrong password, are rethrown with the
            // file name, message and stack trace formatted by Utils.devolver_mensaje.
            X509Certificate2 x509 = new X509Certificate2();

            try
            {
                x509.Import(File.ReadAllBytes(argArchivo), argPassword, X509KeyStorageFlags.Exportable);
                return x509;
            }
            catch (Exception excepcionAlImportar)
            {
                String[] parametros = new String[6];
                parametros[0] = "Encabezados";
                parametros[1] = argArchivo;
                parametros[2] = "Mensaje";
                parametros[3] = excepcionAlImportar.Message;
                parametros[4] = "No tenes permisos";
                parametros[5] = excepcionAlImportar.StackTrace;

                throw new Exception(Utils.devolver_mensaje(parametros));
            }
        }

        /// <summary>Certificate (.p12 without password) kept as bytes, e.g. the point of sale's own.</summary>
        public static X509Certificate2 ObtieneCertificadoDesdeBuffer(byte[] argBuffer)
        {
            X509Certificate2 x509 = new X509Certificate2();
            // Imported with an empty password, so the buffer must hold a certificate that opens
            // without one.
            x509.Import(argBuffer, string.Empty, X509KeyStorageFlags.Exportable);
            return x509;
        }

        /// <summary>
        /// Certificate embedded in the program as a resource named afip.p12 (afip_homologacion.p12
        /// in test mode); an installation without it cannot sign.
        /// </summary>
        public static X509Certificate2 ObtieneCertificadoDesdeRecurso(string argPassword, bool modoPrueba)
        {
            string nombre = modoPrueba ? "afip_homologacion.p12" : "afip.p12";
            System.Reflection.Assembly ensamblado = typeof(CertificadosX509Lib).Assembly;
            // Matches by suffix, ignoring case, so a namespace-qualified resource name is still
            // found; the first match wins.
            string recurso = Array.Find(ensamblado.GetManifestResourceNames(), r => r.EndsWith(nombre, StringComparison.OrdinalIgnoreCase));
            if (recurso == null) throw new Exception("***No se encontró el certificado " + nombre + " en el programa.");
            using (Stream s = ensamblado.GetManifestResourceStream(recurso))
            using (MemoryStream ms = new MemoryStream())
            {
                // The resource is copied into memory because Import takes a byte array.
                s.CopyTo(ms);
                X509Certificate2 x509 = new X509Certificate2();
                x509.Import(ms.ToArray(), argPassword, X509KeyStorageFlags.Exportable);
                return x509;
            }
        }

        #endregion
    }
}
