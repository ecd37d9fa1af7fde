// Barcode drawing for the types this program prints (Interleaved 2 of 5 for the CAE, Code 128),
// under the BarcodeLib names the callers use; the encoders build on BarcodeCommon beside this file.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using DeltaGestion.Misc.BarcodeLib;

namespace BarcodeLib
{
    /// <summary>
    /// Interleaved2of5 selects that encoder; any other value goes to Code128 in Encode.
    /// </summary>
    public enum TYPE { Interleaved2of5, CODE128 }

    public enum SaveTypes { JPG, BMP, PNG, GIF, TIFF }

    public enum AlignmentPositions { CENTER, LEFT, RIGHT }

    public class Barcode : IDisposable
    {
        /// <summary>
        /// Target bitmap width in pixels; Encode widens the bitmap when the barcode has more
        /// modules than this.
        /// </summary>
        public int Width { get; set; } = 300;
        public int ImageHeight { get; set; } = 150;
        public Color ForeColor { get; set; } = Color.Black;
        public Color BackColor { get; set; } = Color.White;
        public AlignmentPositions Alignment { get; set; } = AlignmentPositions.CENTER;
        /// <summary>
        /// Last bitmap drawn, owned by this instance: it is disposed when Encode replaces it or
        /// when Dispose runs. It is null before the first Encode and after Dispose.
        /// </summary>
        public Image EncodedImage { get; private set; }

        /// <summary>
        /// Uses the instance's colours and size; Alignment is always read from the property.
        /// </summary>
        public Image Encode(TYPE type, string data)
        {
            return Encode(type, data, ForeColor, BackColor, Width, ImageHeight);
        }

        /// <summary>Draws the bars, one module at least one pixel wide, aligned inside width x height.</summary>
        public Image Encode(TYPE type, string data, Color foreColor, Color backColor, int width, int height)
        {
            string modulos = type == TYPE.Interleaved2of5 ? new Interleaved2of5(data).Encoded_Value : new Code128(data).Encoded_Value;
            // Whole pixels per module, rounded down but at least 1. Example: Code 128 "AB" is
            // start 11 + two symbols 22 + check 11 + stop 13 = 57 modules; 300 / 57 gives 5 px, a
            // 285 px barcode.
            int px = Math.Max(1, width / modulos.Length);
            int ancho = Math.Max(width, modulos.Length * px);
            // Offset of the first bar. In the example ancho is 300, so CENTER gives (300 - 285) /
            // 2 = 7. When the modules exceed width, px is 1 and ancho equals the module count, so
            // every alignment gives 0.
            int x = Alignment == AlignmentPositions.LEFT ? 0 : Alignment == AlignmentPositions.RIGHT ? ancho - modulos.Length * px : (ancho - modulos.Length * px) / 2;
            Bitmap bmp = new Bitmap(ancho, Math.Max(1, height));
            using (Graphics g = Graphics.FromImage(bmp))
            using (SolidBrush barra = new SolidBrush(foreColor))
            {
                // Only '1' modules are painted over the cleared background; runs of '1' join into
                // wider bars.
                g.Clear(backColor);
                for (int i = 0; i < modulos.Length; i++)
                    if (modulos[i] == '1') g.FillRectangle(barra, x + i * px, 0, px, bmp.Height);
            }
            // The image returned by the previous call is disposed here, so callers must not keep
            // using it after encoding again.
            EncodedImage?.Dispose();
            EncodedImage = bmp;
            return bmp;
        }

        public void SaveImage(Stream stream, SaveTypes type)
        {
            // PNG is the fallback for any value not matched before it.
            ImageFormat f = type == SaveTypes.BMP ? ImageFormat.Bmp : type == SaveTypes.JPG ? ImageFormat.Jpeg
                : type == SaveTypes.GIF ? ImageFormat.Gif : type == SaveTypes.TIFF ? ImageFormat.Tiff : ImageFormat.Png;
            // Needs a prior Encode, since EncodedImage is null otherwise.
            EncodedImage.Save(stream, f);
        }

        public void Dispose()
        {
            EncodedImage?.Dispose();
            EncodedImage = null;
        }
    }
}

namespace DeltaGestion.Misc.BarcodeLib
{
    /// <summary>Interleaved 2 of 5: digit pairs, wide elements two modules; '1' is a bar, '0' a space.</summary>
    internal sealed class Interleaved2of5 : BarcodeCommon
    {
        /// <summary>
        /// Indexed by digit value; each digit has five elements, where N is narrow and W is wide.
        /// </summary>
        private static readonly string[] Patrones = { "NNWWN", "WNNNW", "NWNNW", "WWNNN", "NNWNW", "WNWNN", "NWWNN", "NNNWW", "WNNWN", "NWNWN" };

        public Interleaved2of5(string data) { Raw_Data = data ?? string.Empty; }

        public string Encoded_Value
        {
            get
            {
                // Odd-length or non-digit data is passed to Error, because digits are encoded in
                // pairs.
                if (Raw_Data.Length % 2 != 0) Error("Invalid Interleaved2of5 String Length");
                foreach (char c in Raw_Data) if (c < '0' || c > '9') Error("Interleaved2of5: Numeric Data Only");
                // Start pattern: narrow bar, narrow space, narrow bar, narrow space. The stop
                // pattern "1101" is a wide bar, a narrow space and a narrow bar.
                StringBuilder sb = new StringBuilder("1010");
                for (int i = 0; i < Raw_Data.Length; i += 2)
                {
                    // The first digit of a pair gives the five bars and the second the five
                    // spaces, interleaved. For "12": bars WNNNW and spaces NWNNW give
                    // "11010010101100", 22 modules with start and stop.
                    string barras = Patrones[Raw_Data[i] - '0'], espacios = Patrones[Raw_Data[i + 1] - '0'];
                    for (int j = 0; j < 5; j++)
                    {
                        sb.Append(barras[j] == 'W' ? "11" : "1");
                        sb.Append(espacios[j] == 'W' ? "00" : "0");
                    }
                }
                return sb.Append("1101").ToString();
            }
        }
    }

    /// <summary>Code 128, code set B (printable ASCII), with its check symbol.</summary>
    internal sealed class Code128 : BarcodeCommon
    {
        /// <summary>
        /// Indexed by symbol value 0 to 106. Each entry gives the widths of alternating bar and
        /// space elements, starting with a bar. The last entry, 106, is the stop symbol with seven
        /// elements.
        /// </summary>
        private static readonly string[] Anchos = ("212222 222122 222221 121223 121322 131222 122213 122312 132212 221213 221312 231212 112232 122132 " +
            "122231 113222 123122 123221 223211 221132 221231 213212 223112 312131 311222 321122 321221 312212 322112 322211 212123 212321 " +
            "232121 111323 131123 131321 112313 132113 132311 211313 231113 231311 112133 112331 132131 113123 113321 133121 313121 211331 " +
            "231131 213113 213311 213131 311123 311321 331121 312113 312311 332111 314111 221411 431111 111224 111422 121124 121421 141122 " +
            "141221 112214 112412 122114 122411 142112 142211 241211 221114 413111 241112 134111 111242 121142 121241 114212 124112 124211 " +
            "411212 421112 421211 212141 214121 412121 111143 111341 131141 114113 114311 411113 411311 113141 114131 311141 411131 211412 " +
            "211214 211232 2331112").Split(' ');

        public Code128(string data) { Raw_Data = data ?? string.Empty; }

        private static void Agregar(StringBuilder sb, int valor)
        {
            string a = Anchos[valor];
            // Even positions are bars and odd ones spaces, each repeated by its width. "212222"
            // gives "11011001100", 11 modules.
            for (int i = 0; i < a.Length; i++) sb.Append(i % 2 == 0 ? '1' : '0', a[i] - '0');
        }

        public string Encoded_Value
        {
            get
            {
                if (Raw_Data.Length == 0) Error("Code128: no data to encode");
                StringBuilder sb = new StringBuilder();
                const int startB = 104;
                int suma = startB;
                Agregar(sb, startB);
                for (int i = 0; i < Raw_Data.Length; i++)
                {
                    // Space maps to 0; values 0 to 95 cover printable ASCII.
                    int v = Raw_Data[i] - 32;
                    if (v < 0 || v > 95) Error("Code128: invalid character '" + Raw_Data[i] + "'");
                    // Each symbol is weighted by its position. For "AB": 104 + 33*1 + 34*2 = 205,
                    // and 205 % 103 = 102 is the check symbol.
                    suma += v * (i + 1);
                    Agregar(sb, v);
                }
                Agregar(sb, suma % 103);
                Agregar(sb, 106);
                return sb.ToString();
            }
        }
    }
}
