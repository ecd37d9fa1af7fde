/*
 * Downloads a barcode image for an identifier from the Cuenta Digital API under this account
 * number. It redraws that image on a 270x120 bitmap with a white caption band and returns the
 * result as a byte array.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net;

namespace DeltaGestion.Objetos.Gateways
{
    public class CuentaDigital
    {
        public long numero_de_cuenta;
        private string api_url = "http://api.cuentadigital.com";

        public CuentaDigital(long numero_de_cuenta)
        {
            this.numero_de_cuenta = numero_de_cuenta;
        }

        public byte[] ObtenerCodigoDeBarras(string identificador)
        {
            // The URL is built from the account number and identifier, with fixed dimension and
            // quiet-zone query values.
            WebResponse Resultados = WebRequest.Create(api_url + $"/{numero_de_cuenta}" + String.Format("/barcode?dimension=9&quietzone=1&identifier={0}", identificador)).GetResponse();
            using (System.IO.Stream Salida = Resultados.GetResponseStream())
            {

                Image imageSrc = System.Drawing.Image.FromStream(Salida);
                System.Drawing.Bitmap ImagenConMarca = new Bitmap(270, 120);
                Graphics gr = Graphics.FromImage(ImagenConMarca);

                try
                {
                    // The barcode is drawn at (10,10). The white band starting at y=90 then covers
                    // its lower part so the caption at y=98 stays readable.
                    gr.DrawImage(imageSrc, 10, 10);
                    gr.FillRectangle(System.Drawing.Brushes.White, 5, 90, 262, 40);
                    gr.DrawString("Sistema Cuenta Digital", new Font("Tahoma", 12, FontStyle.Bold), System.Drawing.Brushes.Black, 47, 98);
                    gr.Save();
                }
                finally
                {
                    if (gr != null) gr.Dispose();
                }

                Salida.Dispose();
                // ImageConverter turns the captioned bitmap into the returned bytes.
                return (byte[])new ImageConverter().ConvertTo(ImagenConMarca, typeof(byte[]));
            }
        }

    }
}
