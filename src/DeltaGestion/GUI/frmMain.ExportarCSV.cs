/*
 * Menu handlers on the main form that export collection data to text files or open child windows.
 * The two export handlers ask DocumentoNegocio for a list of text lines and build each file name
 * by joining resource strings with formatted dates. They write each list as UTF-8 lines with
 * File.WriteAllLines and then show a confirmation message. The other handlers open forms obtained
 * through GetInstance inside this form via Utils.MDIForm, offset by the shared espacioVertical
 * value.
 */
namespace DeltaGestion.GUI
{
    using BarcodeLib;
    using DeltaGestion.Negocio;
    using Microsoft.Reporting.WinForms;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Drawing.Printing;
    using System.IO;
    using System.Linq;
    using System.Management;
    using System.Resources;
    using System.ServiceProcess;
    using System.Text;
    using System.Web.Services.Protocols;
    using System.Windows.Forms;
    using System.Xml.Schema;


    public partial class frmMain : FormEx
    {
        private void cobranzaCSVDiscriminadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DateTime fechaDesde = new DateTime(2017, 1, 1);
            DateTime fechaHasta = new DateTime(2018, 3, 31);
            decimal porcentajeSircreb = 0m;
            List<string> codigosEmpresa = new List<string>();
            codigosEmpresa.Add("0110503");
            codigosEmpresa.Add("98912");
            codigosEmpresa.Add("0110541");
            codigosEmpresa.Add("109835");
            codigosEmpresa.Add("0110556");
            // The receipts come back already formatted as lines, with '|' as the field separator
            // and a zero percentage argument; each string becomes one line of the output file.
            List<string> recibos = DocumentoNegocio.ExportarRecibosCSV(fechaDesde, fechaHasta, codigosEmpresa, porcentajeSircreb, false, '|');

            string[] partesNombreArchivo = new string[5];
            partesNombreArchivo[0] = My.ResourcesRes.reporteCobranzas;
            partesNombreArchivo[1] = Utils.DateTime2ArgDate(fechaDesde);
            partesNombreArchivo[2] = My.ResourcesRes.hasta;
            partesNombreArchivo[3] = Utils.DateTime2ArgDate(fechaHasta);
            partesNombreArchivo[4] = My.ResourcesRes.cobranzasDiscriminadas;
            // The file name has no directory part, so it resolves against the process's current
            // directory, and an existing file with the same name is overwritten.
            File.WriteAllLines(string.Concat(partesNombreArchivo), recibos, System.Text.Encoding.UTF8);
            // This is reached only if the write succeeds; an exception from WriteAllLines
            // propagates out of the handler before any message is shown.
            DialogResult ret = MessageBox.Show(My.ResourcesRes.msgArchivoGenerado);
        }

        /// <summary>
        /// Writes three files in order: the current-month summary, the previous-month summary, and
        /// a combined file holding both.
        /// </summary>
        private void resumenDelMesCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DateTime fechaMes = new DateTime(2018, 12, 31);
            List<string> recibosMesActual = DocumentoNegocio.ObtenerResumenDelMes(fechaMes);

            string[] partesNombreArchivo = new string[5];
            partesNombreArchivo[0] = My.ResourcesRes.reporteResumenMes;
            partesNombreArchivo[1] = fechaMes.ToString(My.ResourcesRes.formatoAnio);
            partesNombreArchivo[2] = My.ResourcesRes.separadorFecha;
            partesNombreArchivo[3] = fechaMes.ToString(My.ResourcesRes.formatoMes);
            partesNombreArchivo[4] = My.ResourcesRes.cobranzasDiscriminadas;
            File.WriteAllLines(string.Concat(partesNombreArchivo), recibosMesActual, System.Text.Encoding.UTF8);

            fechaMes = new DateTime(2018, 11, 30);
            // Unlike the first call, this one passes an explicit false, so the two months are
            // requested with different values for that parameter.
            List<string> recibosMesAnterior = DocumentoNegocio.ObtenerResumenDelMes(fechaMes, false);
            partesNombreArchivo = new string[5];
            partesNombreArchivo[0] = My.ResourcesRes.reporteResumenMesAnterior;
            partesNombreArchivo[1] = fechaMes.ToString(My.ResourcesRes.formatoAnio);
            partesNombreArchivo[2] = My.ResourcesRes.separadorFecha;
            partesNombreArchivo[3] = fechaMes.ToString(My.ResourcesRes.formatoMes);
            partesNombreArchivo[4] = My.ResourcesRes.cobranzasDiscriminadas;
            File.WriteAllLines(string.Concat(partesNombreArchivo), recibosMesAnterior, System.Text.Encoding.UTF8);

            // The combined list keeps the current-month lines first, followed by the previous
            // month's lines, without any merging or removal of duplicates.
            List<string> recibos = new List<string>();
            recibos.AddRange(recibosMesActual);
            recibos.AddRange(recibosMesAnterior);

            File.WriteAllLines(My.ResourcesRes.reporteResumenMesCSV, recibos, System.Text.Encoding.UTF8);

            DialogResult ret = MessageBox.Show(My.ResourcesRes.msgResumenGenerado);
        }

        private void sucursalesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The same left offset (0) and vertical offset are used for every child window opened
            // from this menu.
            Utils.MDIForm(this, frmSucursales.GetInstance(), 0, espacioVertical, true);
        }

        private void abmListasManualesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.MDIForm(this, frmListasPrecioManuales.GetInstance(), 0, espacioVertical, true);
        }

        private void actualizarPreciosManualesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.MDIForm(this, frmActualizarPreciosManuales.GetInstance(), 0, espacioVertical, true);
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not during
            // finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
