using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    // Names the receipt e-mail worker of EnviarPorEmail uses.
    public partial class frmConsultarRecibo
    {
        private static partial class Messages
        {
            public const string CORREO = "Correo";
        }

        private static partial class Cadena
        {
            public static string String_a_FormatoURL(string texto) { return texto.UrlEncode(); }
        }

        private static class ImageUtils
        {
            public static byte[] imageToByteArray(Image imagen) { return Utils.ImageToByteArray(imagen, ImageFormat.Png); }
        }

        private static class ArchivosNegocio
        {
            /// <summary>Writes the receipt's report to ruta_pdf with the given logo, as DocumentoNegocio.GenerarPDF does for receipts.</summary>
            public static void DocumentoReciboExportarPDF(Documento recibo, string ruta_pdf, byte[] logo)
            {
                // The report viewer takes the logo from the point of sale of the document it shows.
                recibo.Punto_venta.Logo = logo;
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(ruta_pdf)));
                frmVisualizadorReportes visualizador = new frmVisualizadorReportes(DocumentoNegocio.ReportesImpresion.ObtenerDocumentoRecibo(recibo, PuntoVenta.TamanosImpresionElectronica.A4), recibo);
                visualizador.CargarReporte();
                visualizador.GenerarPDF(ruta_pdf);
            }
        }

        /// <summary>One e-mail, handed to the e-mail queue (table correo) that the background sender works off.</summary>
        private sealed class AppMail
        {
            private string destino;
            private string adjunto;
            public string Subject;
            public string Message;
            public int Id_documento;

            public void AddTo(string direccion) { destino = String.IsNullOrEmpty(destino) ? direccion : destino + ";" + direccion; }

            public void AddAttachment(string ruta, string nombre)
            {
                // The queue keeps only a path, so the file is copied under the name the mail shows.
                string carpeta = Path.Combine(Path.GetDirectoryName(ruta), Path.GetFileNameWithoutExtension(ruta));
                Directory.CreateDirectory(carpeta);
                adjunto = Path.Combine(carpeta, nombre);
                File.Copy(ruta, adjunto, true);
            }

            /// <summary>Queues the mail; empty on success, otherwise the error text.</summary>
            public string Send()
            {
                try
                {
                    if (EmailNegocio.Guardar(new Email(destino, Id_documento, Email.EstadoEmail.A_Enviar, Subject, Message, adjunto)) > 0) return String.Empty;
                    return "No se pudo guardar el correo para su envío.";
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
        }

        /// <summary>Shows a message over this form from any thread.</summary>
        private void MostrarMensajesEnPrimerPlano(string mensaje, string titulo)
        {
            this.Invoke(new MethodInvoker(() => { this.Activate(); MessageBox.Show(this, mensaje, titulo); }));
        }
    }

    internal static class frmConsultarReciboBloqueo
    {
        /// <summary>Locks (disables) or unlocks the button, from any thread.</summary>
        public static void btnBloquearControl(this Control boton, bool bloquear)
        {
            if (boton.InvokeRequired) { boton.Invoke(new MethodInvoker(() => boton.Enabled = !bloquear)); return; }
            boton.Enabled = !bloquear;
        }
    }
}
