// Stand-in for Microsoft ReportViewer WinForms (Microsoft.Reporting.WinForms): the PDF export of
// LocalReport.Render. Each page drawn by Paginas() goes into the PDF as one JPEG image that fills
// a page of the report's size.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Reporting.WinForms
{
    public partial class LocalReport
    {
        public byte[] Render(string format)
        {
            // This overload accepts only "PDF", in any letter case. ReportViewer's
            // LocalReport.Render also takes formats such as Excel, Word and Image, which throw
            // NotSupportedException in this stub.
            if (!string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Formato de reporte no disponible: " + format);
            ReportPageSettings ps = GetDefaultPageSettings();
            string ancho = (ps.PaperSize.Width * 0.72).ToString("0.##", CultureInfo.InvariantCulture);
            string alto = (ps.PaperSize.Height * 0.72).ToString("0.##", CultureInfo.InvariantCulture);
            List<Bitmap> paginas = Paginas();
            List<long> posiciones = new List<long>();
            using (MemoryStream pdf = new MemoryStream())
            {
                Action<string> escribir = t => { byte[] b = Encoding.ASCII.GetBytes(t); pdf.Write(b, 0, b.Length); };
                Action<int> objeto = n => { posiciones.Add(pdf.Position); escribir(n + " 0 obj\n"); };
                escribir("%PDF-1.4\n");
                objeto(1); escribir("<< /Type /Catalog /Pages 2 0 R >>\nendobj\n");
                objeto(2); escribir("<< /Type /Pages /Count " + paginas.Count + " /Kids [" + string.Join(" ", Enumerable.Range(0, paginas.Count).Select(i => (3 + i * 3) + " 0 R")) + "] >>\nendobj\n");
                for (int i = 0; i < paginas.Count; i++)
                {
                    int p = 3 + i * 3;
                    byte[] jpg;
                    using (Bitmap pagina = paginas[i])
                    using (MemoryStream m = new MemoryStream())
                    {
                        pagina.Save(m, ImageFormat.Jpeg);
                        jpg = m.ToArray();
                        objeto(p); escribir("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + ancho + " " + alto + "] /Resources << /XObject << /Im0 " + (p + 2) + " 0 R >> >> /Contents " + (p + 1) + " 0 R >>\nendobj\n");
                        string contenido = "q " + ancho + " 0 0 " + alto + " 0 0 cm /Im0 Do Q";
                        objeto(p + 1); escribir("<< /Length " + contenido.Length + " >>\nstream\n" + contenido + "\nendstream\nendobj\n");
                        objeto(p + 2); escribir("<< /Type /XObject /Subtype /Image /Width " + pagina.Width + " /Height " + pagina.Height + " /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length " + jpg.Length + " >>\nstream\n");
                    }
                    pdf.Write(jpg, 0, jpg.Length);
                    escribir("\nendstream\nendobj\n");
                }
                long xref = pdf.Position;
                escribir("xref\n0 " + (posiciones.Count + 1) + "\n0000000000 65535 f \n");
                foreach (long pos in posiciones) escribir(pos.ToString("D10") + " 00000 n \n");
                escribir("trailer\n<< /Size " + (posiciones.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                return pdf.ToArray();
            }
        }
    }
}
