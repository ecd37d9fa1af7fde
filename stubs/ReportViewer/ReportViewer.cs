// Stand-in for the ReportViewer WinForms control: shows the pages that LocalReport renders.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : UserControl
    {
        private readonly FlowLayoutPanel paginas = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            Controls.Add(paginas);
        }

        public LocalReport LocalReport { get; private set; }
        /// <summary>
        /// ProcessingMode and ZoomMode are only stored in this stub, while the real control uses
        /// them to choose local or server processing and the page zoom.
        /// </summary>
        public ProcessingMode ProcessingMode { get; set; }
        public ZoomMode ZoomMode { get; set; }

        /// <summary>Drops the loaded report, its data and the pages shown.</summary>
        public void Reset()
        {
            LocalReport = new LocalReport();
            Limpiar();
        }

        public void RefreshReport()
        {
            Limpiar();
            foreach (Bitmap pagina in LocalReport.Paginas())
                paginas.Controls.Add(new PictureBox { Image = pagina, SizeMode = PictureBoxSizeMode.AutoSize, BorderStyle = BorderStyle.FixedSingle });
        }

        private void Limpiar()
        {
            foreach (Control c in paginas.Controls.Cast<Control>().ToArray()) { (c as PictureBox)?.Image?.Dispose(); c.Dispose(); }
            paginas.Controls.Clear();
        }
    }
}
