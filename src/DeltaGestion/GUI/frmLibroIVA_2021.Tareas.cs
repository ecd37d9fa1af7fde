/*
 * Keeps the background work of the IVA book form: each nested class carries its inputs in public
 * fields and exposes one method that does a single job. ReportLoader builds the report and
 * refreshes the form's list of letters. PrintRequest prints a prepared report. ReportRequest shows
 * a prepared report in a viewer. ExcelExporter writes the report to Excel. ReportLoader and
 * ExcelExporter signal the form through lanzarTareaFinalizada when they end, and may then abort
 * their own thread.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using static DeltaGestion.Objetos.PuntoVenta;
using Support;

namespace DeltaGestion.GUI
{
    public partial class frmLibroIVA_2021 : FormEx
    {
        /// <summary>
        /// Delegate shapes for reporting a status text and for signalling that a task has ended.
        /// </summary>
        public delegate void DelegadoNuevoEstado(string estado);
        public delegate void DelegadoTareaFinalizada(object sender);

        #region BOTON PARA IMPRIMIR EL LISTADO

        private void ConfigurePrintButton()
        {
            btnImprimirListado.Text = txtImprimirListado;
            // Padding takes left, top, right and bottom; only the right side comes from the form's
            // paddingImprimirListado field.
            btnImprimirListado.Padding = new System.Windows.Forms.Padding(IntConstants.Get(184280), IntConstants.Get(184284), paddingImprimirListado, IntConstants.Get(184288));
            btnImprimirListado.Enabled = (IntConstants.Get(184292) != 0);
            // Focus runs after Enabled is set, because a disabled control cannot take focus.
            btnImprimirListado.Focus();
        }

        #endregion

        private sealed class ReportLoader
        {
            public ReporteIVA2021 reporte;
            public frmLibroIVA_2021 Owner;

            internal void BuildReport()
            {
                // This reads form controls from a worker thread. No point of sale selected reads
                // as 0, all points of sale.
                reporte = Reportes.ReporteIVA2021(Owner.dtpDesde.Value, Owner.dtpHasta.Value, Owner.cmbLetra.Text, Convert.ToInt16(Owner.cmbPuntoVenta.SelectedValue), IntConstants.Get(313708) != 0, IntConstants.Get(313712) != 0);

                Owner.lblConsultandoComprobantes.Visible = (IntConstants.Get(313716) != 0);

                // ignorar_cambios is set before the letter list is rebuilt and again after it, so
                // the rebuild is bracketed by the flag.
                Owner.ignorar_cambios = (IntConstants.Get(313720) != 0);

                // Si la lista con las letras es menor a la cantidad de documentos
                // Vuelvo a dibujar para que se vean reflejados los documentos utilizados
                if (Owner.letras_iva.Count - IntConstants.Get(313724) < reporte.letras_documentos.Count)
                {
                    Owner.letras_iva.Clear();

                    // "Todas" is added first, so it always heads the rebuilt list.
                    Owner.letras_iva.Add("Todas");

                    // When the report has no more rows than the threshold, the list keeps only
                    // "Todas".
                    if (reporte.FilasReporte.Count > IntConstants.Get(313728))
                    {
                        foreach (string letra_disponible in reporte.letras_documentos)
                        {
                            Owner.letras_iva.Add(letra_disponible);
                        }
                    }
                }

                Owner.ignorar_cambios = (IntConstants.Get(313732) != 0);

                // Completion is signalled only after reporte and letras_iva are final, so the
                // handler sees the finished state.
                Owner.lanzarTareaFinalizada();

                if (Configuracion.AbortarThreadsFinalizados)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }

        private sealed class PrintRequest
        {
            public frmLibroIVA_2021 Owner;
            public frmSeleccionarImpresora frmImpresora;
            public DateTime desde;
            public DateTime hasta;
            public string letra;
            public short id_punto_venta;

            internal void PrintReport()
            {
                frmVisualizadorReportes visor = Owner.PrepararReporteIVA(desde, hasta, letra, id_punto_venta);

                // The handler is attached before printing so that the reporteImpreso event raised
                // by this print reaches the form.
                visor.reporteImpreso += new frmVisualizadorReportes._reporteImpreso(Owner.frmListado_reporteImpreso);

                // Prints at A4 with the printer and copy count chosen in frmImpresora.
                visor.ImprimirReporte(TamanosImpresionElectronica.A4, frmImpresora.impresora_seleccionada, frmImpresora.copias, IntConstants.Get(313740) != 0);
            }
        }

        private sealed class ReportRequest
        {
            public frmLibroIVA_2021 Owner;
            public DateTime desde;
            public DateTime hasta;
            public string letra;
            public short id_punto_venta;
            public frmCargando frmCargando;
            public MethodInvoker ShowReportInvoker;

            internal void ShowReport()
            {
                frmVisualizadorReportes visorReportes = Owner.PrepararReporteIVA(desde, hasta, letra, id_punto_venta);

                // The invoker is created once and then reused on later calls.
                if (ShowReportInvoker == null)
                {
                    ShowReportInvoker = new MethodInvoker(OnLoadingCompleted);
                }

                // Invoke runs OnLoadingCompleted on the form's UI thread and waits for it, so the
                // loading form is closed before the viewer opens.
                Owner.Invoke(ShowReportInvoker);

                // The viewer is sized from the owner's size using integer arithmetic; multiplying
                // before dividing keeps precision that dividing first would lose.
                visorReportes.Height = IntConstants.Get(313744) * Owner.Size.Height / IntConstants.Get(313748);

                visorReportes.Width = IntConstants.Get(313752) * Owner.Size.Width / IntConstants.Get(313756);

                var result = visorReportes.ShowDialog(null, IntConstants.Get(313760) != 0);
            }

            internal void OnLoadingCompleted()
            {
                frmCargando.Close();

                Owner.btnAbrirReporte.Enabled = (IntConstants.Get(313764) != 0);
            }
        }

        private sealed class ExcelExporter
        {
            /// <summary>
            /// The caller reads exporto_ok and error_exportacion after the finish signal. If the
            /// export throws, exporto_ok keeps its previous value, which is false on a new
            /// instance.
            /// </summary>
            public bool exporto_ok;
            public frmLibroIVA_2021 Owner;
            public string archivo_excel;
            public DateTime desde;
            public DateTime hasta;
            public string nombre_mes;
            public string letra;
            public short id_punto_venta;
            public string error_exportacion;

            internal void ExportExcel()
            {
                try
                {
                    exporto_ok = Owner.ExportarIVAExcel(archivo_excel, desde, hasta, nombre_mes, letra, id_punto_venta, IntConstants.Get(313768) != 0);
                }
                catch (Exception exception)
                {
                    error_exportacion = exception.Message;
                }

                // This sits outside the try, so completion is signalled on both success and
                // failure.
                Owner.lanzarTareaFinalizada();

                if (Configuracion.AbortarThreadsFinalizados)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }
    }
}
