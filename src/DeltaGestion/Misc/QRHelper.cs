/*
 * Renders text as a black-on-white QR code image with QRCoder, returning null on any failure
 * unless the caller asks for the exception.
 */
namespace DeltaGestion.Misc
{
    using QRCoder;
    using System.Drawing;

    public class QRHelper
    {
        public static Image getQR(string text, QRCodeGenerator.ECCLevel eccLevel = QRCodeGenerator.ECCLevel.H, int pixeles = 20, bool drawQuietZones = true, bool throwExceptionIfFails = false)
        {

            Image img = null;
            try
            {
                QRCodeGenerator qrGenerator = new QRCodeGenerator();
                // Forces UTF-8 with a byte-order mark, and version -1 lets QRCoder choose the code
                // size.
                QRCodeData qrCodeData = qrGenerator.CreateQrCode(text, eccLevel, true, true, QRCodeGenerator.EciMode.Default, -1);
                QRCode qrCode = new QRCode(qrCodeData);
                // Each module is drawn pixeles wide, so a 21-module code at 20 comes to 420 pixels
                // plus any quiet zone.
                img = qrCode.GetGraphic(pixeles, Color.Black, Color.White, drawQuietZones);

            }
            catch (System.Exception ex)
            {
                // Without the flag, the error is dropped and img stays null.
                if(throwExceptionIfFails)
                {
                    throw ex;
                }
            }

            return img;

        }
    }
}
