/*
 * Renders the loaded local report into in-memory page images and prints them, or exports it as PDF
 * or shows it in the viewer. ImprimirReporte picks and checks a printer, then calls
 * RenderizarReporte. RenderizarReporte builds the device-info XML for the chosen print size and
 * renders through CreateStream, which collects one stream per request into m_streams.
 * PrintDocument then calls PrintPage once per page until the streams run out. m_streams and
 * m_currentPageIndex are shared between these steps, so rendering must finish and the index must
 * be reset before Print is called.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Reporting.WinForms;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using DeltaGestion.Objetos;
using System.Management;
using System.Drawing;
namespace DeltaGestion.GUI
{
    public partial class frmVisualizadorReportes : FormEx
    {
        /// <summary>
        /// Each time the event is raised, binds the visualized document's items as "DataSet1"; that
        /// name must match the dataset name inside the subreport definition.
        /// </summary>
        private void PresupuestoDuplicado_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            e.DataSources.Add(item: new ReportDataSource("DataSet1", dataSourceValue: DocumentoVisualizado.Items));
        }

        /// <summary>
        /// Finds the pseudo payment that carries the pending balance of a ticket: the one whose
        /// payment method is named with the balance title.
        /// </summary>
        private sealed class BalanceFilter
        {
            public string titulo_saldo;

            /// <summary>
            /// Payments with no payment method never match; the name test is exact, case-sensitive
            /// string equality.
            /// </summary>
            internal bool MatchesBalanceTitle(DocumentoPago pago)
            {
                return pago.Mediopago != null && pago.Mediopago.Nombre == titulo_saldo;
            }
        }

        //este metodo devuelve el stream a utilizar
        private Stream CreateStream(string name, string fileNameExtension, Encoding encoding, string mimeType, bool willSeek)
        {
            // The renderer calls this callback for each stream it needs; name, extension, encoding
            // and mime type are ignored, and every stream is kept in m_streams so PrintPage can
            // read it later.
            Stream stream = new MemoryStream();
            m_streams.Add(item: stream);
            return stream;
        }

        /// <summary>
        /// Builds the device-info XML from the print size and the report's page settings, renders
        /// the report as images into m_streams, and rewinds every stream for printing.
        /// </summary>
        private void RenderizarReporte(LocalReport report, 
                                       PuntoVenta.TamanosImpresionElectronica tamano,
                                       bool Horizontal = false,
                                       ReportPageSettings medidas_reporte = null)
        {
            ancho_diseno_reporte_inch_h = 300;
            // Default width used for any size not handled below, such as SinEspecificar, where top
            // and bottom also stay empty strings.
            int ancho_page_devmode = 295;
            string top = string.Empty;
            string bottom = string.Empty;
            // Margins, in inches, used for thermal sizes and for A4 when no page settings are
            // given.
            string measure_top = "0.0001";
            string measure_right = "0.0001";
            string measure_left = "0.0001";
            string measure_bottom = "0.0001";

            switch (tamano)
            {
                case PuntoVenta.TamanosImpresionElectronica.Comandera58:
                    top = "0.285";
                    bottom = "0.01";
                    ancho_page_devmode = 232;
                    break;
                case PuntoVenta.TamanosImpresionElectronica.Comandera80:
                    top = "0.200";
                    bottom = "0.01";
                    ancho_page_devmode = 315;
                    break;
                case PuntoVenta.TamanosImpresionElectronica.A4:
                    // Paper size comes in hundredths of an inch, so multiplying by 0.01 gives
                    // inches: an 827 x 1169 page gives top "8.27" and bottom "11.69". The width is
                    // kept unscaled as 827.
                    if (medidas_reporte != null)    
                    {
                        decimal top_d = medidas_reporte.PaperSize.Width * System.Convert.ToDecimal(0.01);
                        // ToString uses the invariant culture, so the device info always gets
                        // values such as "8.27".
                        top = decimal.ToDouble(d: top_d).ToString(System.Globalization.CultureInfo.InvariantCulture);

                        decimal bottom_d = (medidas_reporte.PaperSize.Height) * System.Convert.ToDecimal(0.01);
                        bottom = decimal.ToDouble(d: bottom_d).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        ancho_page_devmode = System.Convert.ToInt32(value: medidas_reporte.PaperSize.Width);
                    }
                    else
                    {
                        // Without page settings, A4 gets zero offsets and a width of 220.
                        top = "0.0";
                        bottom = "0.0";
                        ancho_page_devmode = 220;
                    }

                    // Margins are converted the same way; a top margin of 100 becomes 1.00 and is
                    // written as "1".
                    if (medidas_reporte != null)    
                    {
                        decimal top_d = medidas_reporte.Margins.Top * System.Convert.ToDecimal(0.01);
                        measure_top = decimal.ToDouble(d: top_d).ToString(System.Globalization.CultureInfo.InvariantCulture);

                        decimal bottom_d = (medidas_reporte.Margins.Bottom) * System.Convert.ToDecimal(0.01);
                        measure_bottom = decimal.ToDouble(d: bottom_d).ToString(System.Globalization.CultureInfo.InvariantCulture);

                        decimal measure_right_decimal = medidas_reporte.Margins.Right * System.Convert.ToDecimal(0.01);
                        measure_right = decimal.ToDouble(d: measure_right_decimal).ToString(System.Globalization.CultureInfo.InvariantCulture); 

                        decimal measure_left_decimal = medidas_reporte.Margins.Left * System.Convert.ToDecimal(0.01);
                        measure_left = decimal.ToDouble(d: measure_left_decimal).ToString(System.Globalization.CultureInfo.InvariantCulture); 
                    }
                    break;
            }
            // Values are inserted into the XML as they are. The page height is always 11.69
            // inches, whatever the print size.
            string[] partesDeviceInfo = new String[13];

            partesDeviceInfo[0] = "<DeviceInfo><Top>";
            partesDeviceInfo[1] = top;
            partesDeviceInfo[2] = "</Top><Bottom>";
            partesDeviceInfo[3] = bottom;
            partesDeviceInfo[4] = "</Bottom><MarginTop>";
            partesDeviceInfo[5] = measure_top;
            partesDeviceInfo[6] = "</MarginTop><MarginRight>";
            partesDeviceInfo[7] = measure_right;
            partesDeviceInfo[8] = "</MarginRight><MarginLeft>";
            partesDeviceInfo[9] = measure_left;
            partesDeviceInfo[10] = "</MarginLeft><MarginBottom>";
            partesDeviceInfo[11] = measure_bottom;
            partesDeviceInfo[12] = "</MarginBottom><PageHeight>11.69</PageHeight></DeviceInfo>";
            string advancedPlacement = string.Concat(partesDeviceInfo);
            // Landscape swaps Top and Bottom and rotates the margins. The right margin becomes the
            // top, the top becomes the right, the bottom becomes the left and the left becomes the
            // bottom.
            if (Horizontal)
            {
                string[] partesDeviceInfoHorizontal = new String[13];

                partesDeviceInfoHorizontal[0] = "<DeviceInfo><Top>";
                partesDeviceInfoHorizontal[1] = bottom;
                partesDeviceInfoHorizontal[2] = "</Top><Bottom>";
                partesDeviceInfoHorizontal[3] = top;
                partesDeviceInfoHorizontal[4] = "</Bottom><MarginTop>";
                partesDeviceInfoHorizontal[5] = measure_right;
                partesDeviceInfoHorizontal[6] = "</MarginTop><MarginRight>";
                partesDeviceInfoHorizontal[7] = measure_top;
                partesDeviceInfoHorizontal[8] = "</MarginRight><MarginLeft>";
                partesDeviceInfoHorizontal[9] = measure_bottom;
                partesDeviceInfoHorizontal[10] = "</MarginLeft><MarginBottom>";
                partesDeviceInfoHorizontal[11] = measure_left;
                partesDeviceInfoHorizontal[12] = "</MarginBottom><PageHeight>11.69</PageHeight></DeviceInfo>";
                advancedPlacement = String.Concat(partesDeviceInfoHorizontal);
            }
            // Prepare streams for each page.
            m_streams = new List<Stream>();
            // Takes the width chosen by the switch, for example 315 for Comandera80; this is set
            // before rendering, so it is updated even if Render fails.
            ancho_diseno_reporte_inch_h = ancho_page_devmode;

            Warning[] warnings;
            try
            {
                // CreateStream receives each page stream; m_streams was replaced just before, so
                // pages from an earlier render are not printed again.
                report.Render(format: "Image",
                              deviceInfo: advancedPlacement,
                              createStream: CreateStream,
                              warnings: out warnings);
            }
            catch (Exception ex)
            {
                // The error is logged and rethrown, so ImprimirReporte stops before sending
                // anything to the printer.
                Configuracion.GrabarLogError("Reporte : " + ex.Message, 
                                             true);
                throw ex;
            }

            // Writing leaves each stream positioned at its end; rewinding lets Image.FromStream
            // read each page from its start.
            foreach (Stream stream in m_streams)
                stream.Position = 0;

        }


        //Dibuja en la hoja la pagina renderizada que sigue
        private void PrintPage(object sender, PrintPageEventArgs ev)
        {
            // Draws the current page stretched to the full page width, keeping its aspect ratio.
            // With an 827-wide page and a 400 x 1000 image, the height is 1000 * 827 / 400 = 2067
            // after integer division. The image is disposed after drawing, but its stream stays in
            // m_streams.
            using (Image pagina = Image.FromStream(m_streams[m_currentPageIndex]))
            {
                int ancho = ev.PageBounds.Width;
                ev.Graphics.DrawImage(pagina, new Rectangle(0, 0, ancho, pagina.Height * ancho / pagina.Width));
            }
            // HasMorePages stays true while unprinted streams remain, so PrintDocument raises this
            // event again. It needs at least one rendered stream and an index reset to 0 before
            // printing.
            m_currentPageIndex++;
            ev.HasMorePages = m_currentPageIndex < m_streams.Count;
        }

        //Guarda el reporte cargado como PDF en la ruta indicada
        public void GenerarPDF(string ruta_pdf)
        {
            // Renders the report on its own to PDF bytes, without touching m_streams, and
            // overwrites any existing file at the path.
            File.WriteAllBytes(ruta_pdf, ImpresionReporte.Render("PDF"));
        }

        //Muestra el reporte ya cargado
        public void CargarReporteGrafico()
        {
            // Shows the viewer without blocking the caller.
            Show();
        }

        //Impresora pedida por el que llama a Imprimir
        public string NombreImpresora;

        //Imprime el reporte cargado en la impresora indicada en NombreImpresora
        public void Imprimir()
        {
            // Always prints A4, one copy, portrait; if NombreImpresora is null, the point of
            // sale's local printer is used.
            ImprimirReporte(PuntoVenta.TamanosImpresionElectronica.A4, NombreImpresora);
        }

        //Muestra el reporte cargado; el formulario de espera se cierra cuando el visor aparece
        public void Visualizar(frmCargando cargando)
        {
            // The waiting form closes when this form is first shown, and ShowDialog blocks until
            // the viewer is closed.
            if (cargando != null)
                Shown += (sender, e) => cargando.Close();
            ShowDialog();
        }

        /// <summary>
        /// Resolves the printer, renders the report, sets copies, orientation and paper for the
        /// size, then prints every rendered page and notifies listeners.
        /// </summary>
        public void ImprimirReporte(PuntoVenta.TamanosImpresionElectronica tamano, 
                                    string impresora = null, 
                                    int copias = 1, 
                                    bool horizontal = false)
        {
            // Printer priority is the argument, then the local printer of the visualized
            // document's point of sale. If neither is set, a new PrinterSettings keeps the system
            // default printer.
            if (impresora == null)
            {
                if (DocumentoVisualizado != null)
                {
                    if (DocumentoVisualizado.Punto_venta != null)
                    {
                        if (!string.IsNullOrEmpty(value: DocumentoVisualizado.Punto_venta.Impresora_local))
                            impresora = DocumentoVisualizado.Punto_venta.Impresora_local;
                    }
                }
            }

            PrintDocument documentoImpresion = new PrintDocument();
            documentoImpresion.PrinterSettings = new PrinterSettings();


            // If assigning the name throws, the default printer's name is used instead.
            if (!string.IsNullOrEmpty(value: impresora))
            {
                try
                {
                    documentoImpresion.PrinterSettings.PrinterName = impresora;
                }
                catch
                {
                    PrinterSettings predeterminada = new PrinterSettings();
                    documentoImpresion.PrinterSettings.PrinterName = predeterminada.PrinterName;
                }
            }

            // An invalid printer name shows a message and returns; nothing is rendered, printed or
            // notified.
            if (!documentoImpresion.PrinterSettings.IsValid)
            {
                DialogResult respuesta = MessageBox.Show(text: "¡La impresora no es valida! reinstale la aplicacion!",
                                                         caption: "¡Error!", 
                                                         buttons: MessageBoxButtons.OK, 
                                                         icon: MessageBoxIcon.Error);
                return;
            }

            // Page settings come from the report definition; RenderizarReporte uses them only in
            // its A4 branch.
            ReportPageSettings medidas = ImpresionReporte.GetDefaultPageSettings();

            this.RenderizarReporte(report: ImpresionReporte, tamano: tamano, Horizontal: horizontal, medidas_reporte: medidas);

            documentoImpresion.PrinterSettings.Copies = (short)copias;
            
            if(horizontal)
                documentoImpresion.DefaultPageSettings.Landscape = true;

            // Paper sizes are in hundredths of an inch: 827 x 1169 is the A4 8.27 x 11.69 inch
            // sheet. SinEspecificar prints on A4 paper but was rendered with the default
            // device-info values.
            switch (tamano)
            {
                case PuntoVenta.TamanosImpresionElectronica.SinEspecificar:
                case PuntoVenta.TamanosImpresionElectronica.A4:
                    documentoImpresion.DefaultPageSettings.PaperSize = new PaperSize(name: "A4", width: 827, height: 1169);
                    break;

                case PuntoVenta.TamanosImpresionElectronica.Comandera80:
                    // After the margins are cleared, the paper size is replaced by one whose width
                    // is the printable-area width the printer reports, with height 0.
                    documentoImpresion.DefaultPageSettings.PaperSize = new PaperSize(name: "Custom", width: 315, height: 1169);
                    Configuracion.GrabarLogSistema("[PuntoVenta.TamanosImpresionElectronica.Comandera80] Reseteando tamaño impresión........",
                                                   false);
                    documentoImpresion.OriginAtMargins = false;
                    documentoImpresion.DefaultPageSettings.Margins = new Margins(left: 0, right: 0, top: 0, bottom: 0);
                    int ancho = (int)documentoImpresion.DefaultPageSettings.PrintableArea.Width;
                    int limite = ancho;
                    documentoImpresion.DefaultPageSettings.PaperSize = new PaperSize(name: "Comandera80", width: limite, height: 0);
                    break;

                // Same as Comandera80, but without the preliminary 315-wide paper size.
                case PuntoVenta.TamanosImpresionElectronica.Comandera58:
                    Configuracion.GrabarLogSistema("[PuntoVenta.TamanosImpresionElectronica.Comandera58] Reseteando tamaño impresión........", 
                                                   false);
                    documentoImpresion.OriginAtMargins = false;
                    documentoImpresion.DefaultPageSettings.Margins = new Margins(left: 0, right: 0, top: 0, bottom: 0);
                    int ancho_2 = (int)documentoImpresion.DefaultPageSettings.PrintableArea.Width;
                    int limite_2 = ancho_2;
                    documentoImpresion.DefaultPageSettings.PaperSize = new PaperSize(name: "Comandera58", width: limite_2, height: 0);
                    break;
            }
            // Resetting the index starts this print at the first rendered page; Print raises
            // PrintPage until HasMorePages is false.
            documentoImpresion.PrintPage += new PrintPageEventHandler(PrintPage);
            m_currentPageIndex = 0;
            documentoImpresion.Print();
            // Listeners are called only after Print returns; the early return for an invalid
            // printer skips them.
            if (ReporteImpresoHandlers != null)
                ReporteImpresoHandlers();
        }
    }
}
