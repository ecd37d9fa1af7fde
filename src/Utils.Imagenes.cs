/*
 * Helpers on the static Utils class that scale sizes proportionally, correct image orientation,
 * re-encode or render bitmaps, capture the screen to GIF files, and hash or Base64-convert
 * strings. The methods are independent of one another and share no state. The two capture methods
 * build a file name from Configuracion values, the current time and getRandom, write the capture
 * into Configuracion.CarpetaTemporal, and return only that path.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Cryptography;
using System.Drawing.Imaging;
using System.IO;
using System.ServiceProcess;
using System.Security.Principal;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Win32;
using System.Runtime.InteropServices;

public static partial class Utils
{
    //AchicharImagen
    public static Size achicharImagenProporcionalmente(Size sizeNuevo, Size sizeActual)
    {
        // Height is fitted first, then width, and each step scales from the original size, so the
        // result fits both limits. Example: target 100x100, actual 400x200 gives alto 100, factor
        // 2, ancho 200; then ancho 200 exceeds 100, so ancho 100, factor 4, alto 50, returning
        // 100x50.
        int ancho = sizeActual.Width;
        int alto = sizeActual.Height;

        if (alto > sizeNuevo.Height)
        {
            alto = sizeNuevo.Height;
            float factor = (1.0F * sizeActual.Height) / alto;
            ancho = (int)((1.0F * sizeActual.Width) / factor);
        }

        if (ancho > sizeNuevo.Width)
        {
            ancho = sizeNuevo.Width;
            float factor = (1.0F * sizeActual.Width) / ancho;
            alto = (int)((1.0F * sizeActual.Height) / factor);
        }

        return new Size(ancho, alto);
    }

    //Agranda la imagen para que entre en un Rectangle dado
    public static Size agrandarImagenProporcionalmente(Size sizeNuevo, Size sizeActual)
    {
        int ancho = sizeActual.Width;
        int alto = sizeActual.Height;

        // Scales up by the height ratio when the current height is below the target. Example:
        // target 300x300, actual 100x50 gives factor 6 and 600x300; width 600 is not below 300, so
        // 600x300 is returned, covering the target rather than fitting inside it.
        if (alto < sizeNuevo.Height)
        {
            float factor = (1.0F * sizeNuevo.Height) / alto;
            ancho = (int)(sizeActual.Width * factor);
            alto = (int)(sizeActual.Height * factor);
        }

        if (ancho < sizeNuevo.Width)
        {
            float factor = (1.0F * sizeNuevo.Width) / ancho;
            ancho = (int)(sizeActual.Width * factor);
            alto = (int)(sizeActual.Height * factor);
        }

        return new Size(ancho, alto);
    }

    public static Image FixImageOrientation(Image srce)
    {
        // 0x0112 is the EXIF Orientation tag; without it the same image is returned untouched.
        if (!srce.PropertyIdList.Contains(0x0112))
        {
            return srce;
        }

        var prop = srce.GetPropertyItem(0x0112);
        var orientacion = BitConverter.ToInt16(prop.Value, 0);
        // The tag is reset to 1 (normal) before rotating, so the stored metadata matches the
        // corrected pixels and a viewer will not rotate the image a second time.
        prop.Value = BitConverter.GetBytes((short)1);
        srce.SetPropertyItem(prop);
        // EXIF values 1 to 8 map to the RotateFlip that undoes them; any other value leaves the
        // pixels as they are. The same Image instance is changed in place and returned.
        switch (orientacion)
        {
            case 1:
                srce.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                return srce;
            case 2:
                srce.RotateFlip(RotateFlipType.RotateNoneFlipX);
                return srce;
            case 3:
                srce.RotateFlip(RotateFlipType.Rotate180FlipNone);
                return srce;
            case 4:
                srce.RotateFlip(RotateFlipType.Rotate180FlipX);
                return srce;
            case 5:
                srce.RotateFlip(RotateFlipType.Rotate90FlipX);
                return srce;
            case 6:
                srce.RotateFlip(RotateFlipType.Rotate90FlipNone);
                return srce;
            case 7:
                srce.RotateFlip(RotateFlipType.Rotate270FlipX);
                return srce;
            case 8:
                srce.RotateFlip(RotateFlipType.Rotate270FlipNone);
                return srce;
            default:
                srce.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                return srce;
        }
    }

    public static Image GetCompressedBitmap(Bitmap bmp, long quality)
    {
        MemoryStream mss = new MemoryStream();
        EncoderParameter qualityParameter = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
        // The encoder is chosen by comparing its MIME type with that of ImageFormat.Gif, and the
        // quality value is passed to it as its only parameter.
        ImageCodecInfo codecInfo = ImageCodecInfo.GetImageEncoders().FirstOrDefault(o => o.MimeType.Equals(ImageFormat.Gif.GetMimeType()));
        EncoderParameters parameters = new EncoderParameters(1);
        parameters.Param[0] = qualityParameter;
        bmp.Save(mss, codecInfo, parameters);
        // The memory stream is not disposed because GDI+ needs the stream to stay open for as long
        // as the image created from it is in use.
        return Image.FromStream(mss);
    }

    public static Image DrawText(String text, Font font, Color textColor, Color backColor)
    {
        //first, create a dummy bitmap just to get a graphics object
        Image img = new Bitmap(10, 10);
        // A Graphics object is needed only to measure the text, so a small throwaway bitmap
        // supplies it.
        Graphics drawing = Graphics.FromImage(img);

        //measure the string to see how big the image needs to be
        SizeF textSize = drawing.MeasureString(text, font);

        //free up the dummy image and old graphics object
        img.Dispose();
        drawing.Dispose();

        //create a new image of the right size
        img = new Bitmap((int)textSize.Width, (int)textSize.Height);

        // The measured size is truncated to whole pixels, so text measuring 52.7x18.4 gets a 52x18
        // bitmap. The caller owns and must dispose the returned image.
        drawing = Graphics.FromImage(img);

        //paint the background
        drawing.Clear(backColor);

        //create a brush for the text
        Brush textBrush = new SolidBrush(textColor);

        drawing.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
        drawing.DrawString(text, font, textBrush, 0, 0);

        drawing.Save();

        textBrush.Dispose();
        drawing.Dispose();

        return img;
    }

    public static double GetGreyLevel(byte r, byte g, byte b)
    {
        // Weighted luma with the 0.299/0.587/0.114 coefficients, scaled to 0..1: white gives 1.0
        // and pure red 255,0,0 gives 0.299.
        return (r * 0.299 + g * 0.587 + b * 0.114) / 255.0;
    }

    public static string GetScreenshot()
    {
        // Uniqueness of the name relies on the timestamps plus a random four-digit suffix.
        string fileName = (string.Join("", new string[] 
        {
            Configuracion.Parametros.Cuit.ToString(), "_", 
            Configuracion.FechaActual.ToString("yyyyMMdd_HHmmss"), "-", 
            DateTime.Now.ToString("HHmmss"), "_", 
            getRandom(1000, 9999).ToString(), ".gif" 
        }));

        string pathArchivo = Path.Combine(Configuracion.CarpetaTemporal, fileName);
        // Only the primary monitor is captured, copied from its top-left corner to the bitmap
        // origin.
        var rectangle = Screen.PrimaryScreen.Bounds;
        
        int left = rectangle.Left;
        int top = rectangle.Top;
        int width = rectangle.Width;
        int height = rectangle.Height;
        Bitmap screenshot = new Bitmap(width, height);
        try
        {
            using (Graphics g = Graphics.FromImage(screenshot))
            {
                left = Screen.PrimaryScreen.Bounds.Left;
                top = Screen.PrimaryScreen.Bounds.Top;
                g.CopyFromScreen(left, top, 0, 0, screenshot.Size, CopyPixelOperation.SourceCopy);
            }
            // The bitmap is disposed in the finally block whether or not saving succeeds.
            screenshot.Save(pathArchivo, ImageFormat.Gif);
        }
        finally
        {
            if (screenshot != null)
                screenshot.Dispose();
        }

        return pathArchivo;
    }

    public static string GetAllMonitorScreenshot()
    {
        string fileName = (string.Join("", new string[] 
        {
            Configuracion.Parametros.Cuit.ToString(), "_", 
            Configuracion.FechaActual.ToString("yyyyMMdd_HHmmss"), "-", 
            DateTime.Now.ToString("HHmmss"), "_", 
            getRandom(1000, 9999).ToString(), ".gif" 
        }));

        string pathArchivo = Path.Combine(Configuracion.CarpetaTemporal, fileName);

        // The virtual screen spans every monitor; X and Y can be negative when a monitor sits left
        // of or above the primary one.
        int left = SystemInformation.VirtualScreen.X;
        int top = SystemInformation.VirtualScreen.Y;
        int width = SystemInformation.VirtualScreen.Width;
        int height = SystemInformation.VirtualScreen.Height;
        Bitmap screenshot = new Bitmap(width, height);

        try
        {
            using (Graphics g = Graphics.FromImage(screenshot))
            {
                g.CopyFromScreen(left, top, 0, 0, screenshot.Size);
            }
            screenshot.Save(pathArchivo, ImageFormat.Gif);
        }
        finally
        {
            if (screenshot != null) screenshot.Dispose();
        }

        return pathArchivo;
    }

    public static string HashSha256(string input)
    {
        UTF8Encoding encoding = new System.Text.UTF8Encoding();
        Byte[] bInput = encoding.GetBytes(input);

        using (SHA256CryptoServiceProvider sha256Hasher = new SHA256CryptoServiceProvider())
        {
            Byte[] bHashValue = sha256Hasher.ComputeHash(bInput);

            // Produces 64 lower-case hex characters with the dashes from BitConverter removed.
            return BitConverter.ToString(bHashValue).Replace("-", "").ToLower();
        }
    }

    public static string Base64Encode(string plainText)
    {
        var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
        return System.Convert.ToBase64String(plainTextBytes);
    }

    public static string Base64Decode(string base64EncodedData)
    {
        // Convert.FromBase64String throws FormatException on input that is not valid Base64.
        var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
        return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
    }

}
