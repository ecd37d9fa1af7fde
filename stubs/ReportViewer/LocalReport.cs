// Stand-in for Microsoft ReportViewer WinForms (Microsoft.Reporting.WinForms), which no registry
// here serves. It does not lay out the RDLC design: it takes the page size and margins from the
// report definition and renders the parameters and every data source as plain tables, page by page.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public enum ProcessingMode { Local, Remote }

    public enum ZoomMode { FullPage, PageWidth, Percent }

    public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    public sealed class Warning { }

    public sealed class ReportParameter
    {
        public ReportParameter(string name, string value) : this(name, new[] { value }) { }
        public ReportParameter(string name, string value, bool visible) : this(name, new[] { value }) { Visible = visible; }
        public ReportParameter(string name, string[] values) { Name = name; Values = new List<string>(values ?? new string[0]); }
        public string Name { get; set; }
        public List<string> Values { get; private set; }
        public bool Visible { get; set; } = true;
    }

    public sealed class ReportParameterInfo
    {
        internal ReportParameterInfo(string name, IList<string> values) { Name = name; Values = new ReadOnlyCollection<string>(values); }
        public string Name { get; private set; }
        public IList<string> Values { get; private set; }
    }

    public sealed class ReportParameterInfoCollection : ReadOnlyCollection<ReportParameterInfo>
    {
        internal ReportParameterInfoCollection(IList<ReportParameterInfo> list) : base(list) { }
        public ReportParameterInfo this[string name] { get { return this.FirstOrDefault(p => p.Name == name); } }
    }

    public sealed class ReportDataSource
    {
        public ReportDataSource(string name, object dataSourceValue) { Name = name; Value = dataSourceValue; }
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public sealed class ReportDataSourceCollection : Collection<ReportDataSource> { }

    public sealed class SubreportProcessingEventArgs : EventArgs
    {
        internal SubreportProcessingEventArgs(string reportPath, ReportParameterInfoCollection parameters)
        {
            ReportPath = reportPath; Parameters = parameters; DataSources = new ReportDataSourceCollection();
        }
        public string ReportPath { get; private set; }
        public ReportParameterInfoCollection Parameters { get; private set; }
        public ReportDataSourceCollection DataSources { get; private set; }
    }

    /// <summary>Page size and margins in hundredths of an inch, as System.Drawing.Printing uses.</summary>
    public sealed class ReportPageSettings
    {
        internal ReportPageSettings(PaperSize paperSize, Margins margins) { PaperSize = paperSize; Margins = margins; }
        public PaperSize PaperSize { get; private set; }
        public Margins Margins { get; private set; }
    }

    public partial class LocalReport
    {
        private string definicion;
        private readonly Dictionary<string, string> subreportes = new Dictionary<string, string>();
        private readonly List<ReportParameter> parametros = new List<ReportParameter>();

        public LocalReport() { DataSources = new ReportDataSourceCollection(); }

        public string ReportPath { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// EnableExternalImages is only stored here, since nothing in this stub loads images. In
        /// ReportViewer it decides whether the report may show images from outside the report.
        /// </summary>
        public bool EnableExternalImages { get; set; }
        public ReportDataSourceCollection DataSources { get; private set; }
        public event SubreportProcessingEventHandler SubreportProcessing;

        public void LoadReportDefinition(Stream definition) { definicion = new StreamReader(definition).ReadToEnd(); }

        public void LoadSubreportDefinition(string reportName, Stream definition) { subreportes[reportName] = new StreamReader(definition).ReadToEnd(); }

        public void SetParameters(ReportParameter parameter) { SetParameters(new[] { parameter }); }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter p in parameters)
            {
                // Any parameter name is accepted here and replaces an earlier one of the same
                // name, while ReportViewer throws for a parameter that the report definition does
                // not declare.
                parametros.RemoveAll(x => x.Name == p.Name);
                parametros.Add(p);
            }
        }

        /// <summary>
        /// Refresh does nothing in this stub, while ReportViewer's reprocesses the report. Here the
        /// content is rebuilt from the current parameters and sources on every Render anyway.
        /// </summary>
        public void Refresh() { }

        private string Definicion()
        {
            if (definicion == null && !string.IsNullOrEmpty(ReportPath) && File.Exists(ReportPath)) definicion = File.ReadAllText(ReportPath);
            return definicion;
        }

        /// <summary>Reads PageWidth/PageHeight and the margins of the RDLC; A4 without margins where absent.</summary>
        public ReportPageSettings GetDefaultPageSettings()
        {
            // Missing sizes fall back to 827 by 1169 hundredths of an inch (8.27 by 11.69 in)
            // here. An RDLC that omits PageWidth and PageHeight gets 8.5 by 11 inches in
            // ReportViewer.
            Dictionary<string, int> m = new Dictionary<string, int> { { "PageWidth", 827 }, { "PageHeight", 1169 }, { "LeftMargin", 0 }, { "RightMargin", 0 }, { "TopMargin", 0 }, { "BottomMargin", 0 } };
            string def = Definicion();
            if (!string.IsNullOrEmpty(def))
            {
                XDocument xml = XDocument.Parse(def);
                foreach (string clave in m.Keys.ToList())
                {
                    XElement e = xml.Descendants().FirstOrDefault(x => x.Name.LocalName == clave);
                    if (e != null) m[clave] = Centesimas(e.Value);
                }
            }
            return new ReportPageSettings(new PaperSize("Custom", m["PageWidth"], m["PageHeight"]),
                new Margins(m["LeftMargin"], m["RightMargin"], m["TopMargin"], m["BottomMargin"]));
        }

        private static int Centesimas(string medida)
        {
            string t = medida.Trim().ToLowerInvariant();
            string unidad = new string(t.Where(char.IsLetter).ToArray());
            double v = double.Parse(t.Substring(0, t.Length - unidad.Length), CultureInfo.InvariantCulture);
            switch (unidad)
            {
                case "cm": v /= 2.54; break;
                case "mm": v /= 25.4; break;
                case "pt": v /= 72; break;
                case "pc": v /= 6; break;
            }
            return (int)Math.Round(v * 100);
        }

        private ReportParameterInfoCollection Parametros()
        {
            return new ReportParameterInfoCollection(parametros.Select(p => new ReportParameterInfo(p.Name, p.Values)).ToList());
        }

        /// <summary>Title, parameter lines and data-source tables, subreports included, as rows of cells.</summary>
        internal List<string[]> Contenido()
        {
            List<string[]> filas = new List<string[]>();
            filas.Add(new[] { !string.IsNullOrEmpty(DisplayName) ? DisplayName : string.IsNullOrEmpty(ReportPath) ? "Reporte" : Path.GetFileNameWithoutExtension(ReportPath) });
            foreach (ReportParameter p in parametros) filas.Add(new[] { p.Name + ": " + string.Join(", ", p.Values) });
            foreach (ReportDataSource ds in DataSources) Tabla(filas, ds);
            foreach (string sub in subreportes.Keys)
            {
                // The event fires here once per loaded subreport definition on every render, with
                // all the main report's parameters, whether or not the layout uses that subreport.
                // ReportViewer raises it for each subreport instance it processes, with that
                // subreport's own parameters.
                SubreportProcessingEventArgs e = new SubreportProcessingEventArgs(sub, Parametros());
                SubreportProcessing?.Invoke(this, e);
                foreach (ReportDataSource ds in e.DataSources) Tabla(filas, ds);
            }
            return filas;
        }

        private static void Tabla(List<string[]> filas, ReportDataSource ds)
        {
            filas.Add(new string[0]);
            filas.Add(new[] { ds.Name });
            DataTable tabla = ds.Value as DataTable;
            if (tabla != null)
            {
                filas.Add(tabla.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
                foreach (DataRow r in tabla.Rows) filas.Add(r.ItemArray.Select(Texto).ToArray());
                return;
            }
            IEnumerable items = ds.Value is string || ds.Value == null ? new object[] { ds.Value } : ds.Value as IEnumerable ?? new[] { ds.Value };
            PropertyDescriptor[] props = null;
            foreach (object item in items)
            {
                if (item == null) continue;
                if (props == null)
                {
                    props = TypeDescriptor.GetProperties(item).Cast<PropertyDescriptor>().Where(p => Simple(p.PropertyType)).ToArray();
                    if (props.Length == 0) { filas.Add(new[] { Texto(item) }); continue; }
                    filas.Add(props.Select(p => p.Name).ToArray());
                }
                filas.Add(props.Length == 0 ? new[] { Texto(item) } : props.Select(p => Texto(p.GetValue(item))).ToArray());
            }
        }

        private static bool Simple(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime);
        }

        private static string Texto(object v)
        {
            return v == null || v is DBNull ? string.Empty : Convert.ToString(v, CultureInfo.CurrentCulture);
        }

        /// <summary>Draws the content on pages of the report's size (96 dpi).</summary>
        internal List<Bitmap> Paginas()
        {
            ReportPageSettings ps = GetDefaultPageSettings();
            int ancho = Math.Max(100, ps.PaperSize.Width * 96 / 100), alto = Math.Max(100, ps.PaperSize.Height * 96 / 100);
            int izq = ps.Margins.Left * 96 / 100 + 4, arriba = ps.Margins.Top * 96 / 100 + 4;
            int util = ancho - izq - ps.Margins.Right * 96 / 100 - 4;
            List<Bitmap> paginas = new List<Bitmap>();
            using (Font fuente = new Font(FontFamily.GenericSansSerif, 7f))
            {
                int linea = fuente.Height + 2;
                Bitmap pagina = null;
                Graphics g = null;
                int y = 0;
                StringFormat sf = new StringFormat { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap };
                foreach (string[] fila in Contenido())
                {
                    if (pagina == null || y + linea > alto - ps.Margins.Bottom * 96 / 100)
                    {
                        g?.Dispose();
                        pagina = new Bitmap(ancho, alto);
                        paginas.Add(pagina);
                        g = Graphics.FromImage(pagina);
                        g.Clear(Color.White);
                        y = arriba;
                    }
                    int celda = fila.Length == 0 ? util : util / fila.Length;
                    for (int i = 0; i < fila.Length; i++)
                        g.DrawString(fila[i], fuente, Brushes.Black, new RectangleF(izq + i * celda, y, celda - 2, linea), sf);
                    y += linea;
                }
                g?.Dispose();
            }
            return paginas;
        }

        /// <summary>Renders every page as a PNG image into a stream asked from createStream.</summary>
        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            // This stub accepts only "Image", ignores deviceInfo and always writes PNG pages with
            // an empty warnings array, whereas ReportViewer reads settings such as OutputFormat
            // from deviceInfo.
            if (!string.Equals(format, "Image", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Formato de reporte no disponible: " + format);
            warnings = new Warning[0];
            string nombre = !string.IsNullOrEmpty(DisplayName) ? DisplayName : string.IsNullOrEmpty(ReportPath) ? "Reporte" : Path.GetFileNameWithoutExtension(ReportPath);
            foreach (Bitmap pagina in Paginas())
            {
                using (pagina)
                {
                    Stream s = createStream(nombre, "png", null, "image/png", true);
                    pagina.Save(s, ImageFormat.Png);
                }
            }
        }
    }
}
