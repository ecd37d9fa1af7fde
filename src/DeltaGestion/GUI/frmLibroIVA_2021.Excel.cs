/*
 * Exports the VAT book for the range, letter and point of sale chosen on the form to an .xls file
 * picked by the user. It builds a suggested file name, clears away any existing file at that path,
 * and runs ExportarIVAExcel on a worker thread. A modal working form shows progress meanwhile, fed
 * by the form's and Reportes' NuevoEstado events. The results are read back after that form
 * closes. Outcome flags are captured locals written by the worker.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmLibroIVA_2021 : FormEx
    {
        private Button btnExportalExcel;
        private DateTimePicker dtpDesde;
        private DateTimePicker dtpHasta;
        private ComboBoxEx cmbLetra;
        private ComboBoxEx cmbPuntoVenta;

        private void ExportarExcel()
        {
            var desde = dtpDesde.Value;
            var hasta = dtpHasta.Value;

            string nombre_mes = string.Empty;
            string letra = cmbLetra.Text;
            short id_punto_venta = Convert.ToInt16(cmbPuntoVenta.SelectedValue);
            string archivo_excel;
            bool exporto_ok;
            string error_exportacion;

            // Only the month numbers are compared, not the years. For example, 5 March and 28
            // March give month 3, which reads meses[2].
            if (object.Equals(desde.Month, hasta.Month))
            {
                List<string> meses = Utils.ObtenerMesesDelAño();
                nombre_mes = meses[desde.Month - 1];
            }

            SaveFileDialog saveDialog = new SaveFileDialog();
            // An empty month name means the range spans months, so the current date goes in the
            // name instead. For 5 March to 28 March the name is
            // LibroIVA.<Rsocial>.<meses[2]>.5.xls.
            if (string.IsNullOrEmpty(nombre_mes))
            {
                saveDialog.FileName = "LibroIVA" + "." +
                Configuracion.Parametros.Rsocial + "." +
                Utils.DateTime2ArgDate(Configuracion.FechaActual) +
                ".xls";
            }
            else
            {
                saveDialog.FileName = "LibroIVA" + "." +
                Configuracion.Parametros.Rsocial + "." +
                nombre_mes + "." +
                desde.Day +
                ".xls";
            }
            saveDialog.DefaultExt = "*.xls";
            if (saveDialog.ShowDialog() != DialogResult.OK)
            {
                DialogResult c = MessageBox.Show(this, "Se canceló la exportación.", "Libro IVA", MessageBoxButtons.OK, MessageBoxIcon.Information);
                btnExportalExcel.Enabled = true;
                return;
            }
            archivo_excel = saveDialog.FileName;

            // Success is judged by checking again whether the file still exists, not by the value
            // BorrarArchivo returns.
            if (File.Exists(archivo_excel))
            {
                bool borro = Utils.BorrarArchivo(archivo_excel, false, 5, 200);
                if (File.Exists(archivo_excel))
                {
                    DialogResult r = MessageBox.Show("Parece que el Archivo Está en uso porque no pudo ser borrado. " +
                        "Cierre el Archivo, y vuela intentar exportar a Excel. ", "Libro IVA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    btnExportalExcel.Enabled = true;
                    return;
                }
            }

            btnExportalExcel.Enabled = true;

            // Every handler attached here and below is detached once the working form closes, so
            // repeated exports don't stack subscriptions.
            Objetos.Reportes.NuevoEstado += new Objetos.Reportes.DelegadoNuevoEstado(Reportes_NuevoEstado);

            var frmTrabajando = new frmTrabajando("Esto podria tardar unos minutos, por favor esperar", 1, true);
            this.NuevoEstado += new DelegadoNuevoEstado(frmTrabajando.actualizarEstado);
            this.TareaFinalizada += new DelegadoTareaFinalizada(frmTrabajando.tareaFinalizada);

            exporto_ok = false;

            error_exportacion = string.Empty;

            // The lambda captures exporto_ok and error_exportacion, so values set on the worker
            // are seen here after ShowDialog returns. An exception leaves exporto_ok false, so at
            // most one of the two final messages appears. A plain false return with no exception
            // shows neither.
            Thread thread_exportar = new Thread(new ThreadStart(() =>
                    {
                        this.MostrarInformacion("Aguarde un instante por favor ...");
                        try
                        {
                            exporto_ok = this.ExportarIVAExcel(archivo_excel, desde, hasta, nombre_mes, letra, id_punto_venta, true);
                        }
                        catch (Exception ex)
                        {
                            error_exportacion = ex.Message;
                        }
                        // Raised whether or not the export threw, so the working form is notified
                        // in both cases.
                        this.lanzarTareaFinalizada();
                    }));

            thread_exportar.Start();

            // Blocks this method until the working form closes. The returned result is not used.
            DialogResult result = frmTrabajando.ShowDialog(null, false);

            // Removal with new delegate instances works because delegates compare equal by target
            // and method.
            Objetos.Reportes.NuevoEstado -= new Objetos.Reportes.DelegadoNuevoEstado(Reportes_NuevoEstado);
            this.NuevoEstado -= new DelegadoNuevoEstado(frmTrabajando.actualizarEstado);
            this.TareaFinalizada -= new DelegadoTareaFinalizada(frmTrabajando.tareaFinalizada);

            if (exporto_ok)
            {
                DialogResult r = MessageBox.Show("Se exportaron los datos correctamente", "Libro IVA", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            if (!(string.IsNullOrEmpty(error_exportacion)))
            {
                DialogResult r = MessageBox.Show("Se exportaron los datos con " +
                    "el siguiente mensaje de error:" + Environment.NewLine + Environment.NewLine +
                     error_exportacion, "Libro IVA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            btnExportalExcel.Enabled = true;
        }
    }
}
