/*
 * Exports the budget list for the selected date range to an .xls file the user picks. A file name
 * is suggested from the dates, any existing file at the chosen path is deleted, and then
 * ExcelExportState.ExportExcel runs on its own thread while a modal progress form is shown. After
 * that form closes, the exporto_ok and error_exportacion flags on the shared state object decide
 * which messages appear.
 */
using System;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using DeltaGestion.Objetos;
using System.Threading;



namespace DeltaGestion.GUI
{
    public partial class frmListarPresupuestos : FormEx
    {
        private void ExportaraExcel()
        {
            var dato = new ExcelExportState();
            dato.OwnerForm = this;
            DateTime fecha_desde = dtpDesde.Value;
            DateTime fecha_hasta = dtpHasta.Value;
            // An empty month name later selects the file name built from both dates.
            dato.nombre_mes = string.Empty;
            string condicionVenta = cmbCondicionVenta.Text;

            // Si es el mismo año y el mismo mes
            if (fecha_desde.Year == fecha_hasta.Year)
            {
                if (fecha_desde.Month == fecha_hasta.Month)
                {
                    var meses = Utils.ObtenerMesesDelAño();
                    // Months are indexed from zero, so a range lying entirely in month 3 of one
                    // year uses meses[2], then an underscore and the year.
                    dato.nombre_mes = meses[fecha_desde.Month - 1] + "_" + fecha_desde.Year.ToString();
                }
            }
            // Si son años distintos, exportar el de la fecha hasta
            else if (fecha_desde.Year != fecha_hasta.Year)
            {
                // Same year but different months leaves the name empty, so both dates go into the
                // file name.
                dato.nombre_mes = fecha_hasta.ToShortDateString();
            }

            SaveFileDialog sdi = Utils.ObtenerNuevoSaveFileDialog();

            if (string.IsNullOrEmpty(dato.nombre_mes))
                sdi.FileName = "Presupuestos_" + Configuracion.Parametros.Rsocial + "_" + Utils.DateTime2ArgDate(fecha_desde) + "_" + Utils.DateTime2ArgDate(fecha_hasta) + ".xls";
            else
                sdi.FileName = "Presupuestos_" + Configuracion.Parametros.Rsocial + "_" + dato.nombre_mes + ".xls";

            sdi.RestoreDirectory = true;

            // Cancelling re-enables the button and returns without writing anything.
            if (sdi.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                btnExcel.Enabled = true;
                return;
            }

            dato.archivo_excel = sdi.FileName;

            // Si existe el archivo, lo borro
            if (Utils.ExisteElArchivo(dato.archivo_excel))
            {
                Utils.BorrarArchivo(dato.archivo_excel, false);
                // The file is checked again after deletion; if it still exists, the export stops
                // rather than overwrite it.
                if (Utils.ExisteElArchivo(dato.archivo_excel))
                {
                    MessageBox.Show("Compruebe que no tiene el archivo seleccionado abierto.", "Delta Control :: Informes", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    btnExcel.Enabled = true;
                    return;
                }
            }
            btnExcel.Enabled = true;
            Utils.ApplicationDoEvents();

            frmTrabajando frm = new frmTrabajando("Espere un momento...", 0, true) { Text = "Exportando a Excel" };
            NuevoEstado += new DelegadoNuevoEstado(frm.actualizarEstado);
            TareaFinalizada += new DelegadoTareaFinalizada(frm.tareaFinalizada);
            // Both result flags are reset before the worker starts, so the checks below reflect
            // only this run.
            dato.exporto_ok = false;
            dato.error_exportacion = string.Empty;
            Thread tarea = new Thread(new ThreadStart(dato.ExportExcel));
            tarea.Start();
            // This call blocks while the worker thread runs, and the results are read only after
            // the progress form closes.
            DialogResult eleccion = frm.ShowDialog(null, false);
            Reportes.NuevoEstado -= new Reportes.DelegadoNuevoEstado(Reportes_NuevoEstado);

            if (dato.exporto_ok)
                MessageBox.Show("Se generó el archivo exitosamente.", "Delta Control :: Informes", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // The success and error checks are independent, so both messages can appear.
            if (!string.IsNullOrEmpty(dato.error_exportacion))
                MessageBox.Show(string.Format("Ocurrió un erroral momento de generar el archivo. \r\n{0}", dato.error_exportacion), "Delta Control :: Informes", MessageBoxButtons.OK, MessageBoxIcon.Information);

            btnExcel.Enabled = true;
        }
    }
}
