/*
 * Filters, totals and prints the budget listing shown in dgvDocumentos. filtrarPresupuestos
 * narrows filas_reporte into filas_filtradas and stores the filtered total in saldo_filtrado.
 * PrepararReporteDocumentos later writes saldo_filtrado into the report, so the printed total
 * matches the last filter applied. The back and forward buttons shift the date range by a month
 * and reload the list. Printing starts with a printer dialog and then runs the report on a
 * background STA thread. Once the output is produced, the print button is restored through
 * InvokeSiAbierto(ConfigureButton).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmListarPresupuestos : FormEx
    {
        /// <summary>
        /// Each filter runs on the result of the previous one, so the active filters combine with
        /// AND. Impreso and Cliente match any case-insensitive substring, while Estado and
        /// Condicion_Venta must equal the combo text ignoring case. For example, cliente "ana"
        /// keeps "Mariana", and only then is the Estado filter applied.
        /// </summary>
        private void filtrarPresupuestos()
        {
            // With no loaded rows, the grid and totals are left untouched, but the selection is
            // still cleared at the end.
            if (filas_reporte != null && filas_reporte.Count > 0)
            {
                String impreso = txtFiltroImpreso.toText();
                String cliente = txtFiltroCliente.toText();
                BindingList<Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila> filas_temporales = filas_reporte;
                // An exception here is swallowed, so the list keeps whatever filtering stages had
                // already succeeded.
                try
                {
                    if (!impreso.isEmpty())
                    {
                        filas_temporales = new BindingList<Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>((from p in filas_temporales where p.Impreso.ToLower().Contains(impreso.ToLower()) select p).ToList());
                    }
                    if (!cliente.isEmpty())
                    {
                        filas_temporales = new BindingList<Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>((from p in filas_temporales where p.Cliente.ToLower().Contains(cliente.ToLower()) select p).ToList());
                    }
                    if (!cmbEstado.toText().isEmpty())
                        filas_temporales = new BindingList<Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>((from p in filas_temporales where p.Estado.ToLower() == cmbEstado.toText().ToLower() select p).ToList());
                    if (!cmbCondicionVenta.toText().isEmpty())
                        filas_temporales = new BindingList<Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>((from p in filas_temporales where p.Condicion_Venta.ToLower() == cmbCondicionVenta.toText().ToLower()  select p).ToList());
                }
                catch { }

                try
                {
                    // The filtered rows become the grid source and the basis for the totals below.
                    filas_filtradas = new BindingList<Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>(filas_temporales);
                    dgvDocumentos.cargarGrilla(filas_filtradas);
                    Decimal total_documentos = 0;
                    Decimal saldo_documentos = 0;
                    Decimal unidades = 0;
                    foreach (Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila fila in filas_filtradas)
                    {
                        total_documentos += fila.Total;
                        saldo_documentos += 0;
                        unidades += fila.Unidades;
                    }
                    txtTotalDocumentos.toText(total_documentos.redondear().toMoneda());
                    // This is the figure PrepararReporteDocumentos passes to the report as
                    // total_documentos.
                    saldo_filtrado = total_documentos;
                    gbxDocumentos.toText(gbxDocumentosDescripcion + " " + " - (" + "Cantidad: " + saldo_filtrado.toDecimal().toDecimalDescripcion() + " Unidad: " + unidades.toDecimalDescripcion().toMoneda() + ")");
                }
                catch
                {
                    // If loading the grid or computing the totals fails, the list is reloaded by
                    // calling ListarPresupuestos with false.
                    this.ListarPresupuestos(false);
                }
            }
            deseleccionarRows();
        }

        private void dgvDocumentos_Leave(object sender, EventArgs e)
        {
            deseleccionarRows();
        }
        
        private void btnAtras_Click(object sender, EventArgs e)
        {
            atras();
        }

        private void btnAdelante_Click(object sender, EventArgs e)
        {
            adelante();
        }

        private void atras()
        {
            // Moves the start date back one month and sets the end date to that same new date
            // before reloading. For example, a start of 10 March gives a start and end of 10
            // February.
            dtpDesde.toText(dtpDesde.toDateTime().AddMonths(-1));
            dtpHasta.toText(dtpDesde.toDateTime());
            this.ListarPresupuestos(true);
        }

        private void adelante()
        {
            // Same as atras but one month forward, so a start of 10 March becomes 10 April for
            // both dates.
            dtpDesde.toText(dtpDesde.toDateTime().AddMonths(1));
            dtpHasta.toText(dtpDesde.toDateTime());
            this.ListarPresupuestos(true);
        }

        private void btnImprimirListadoDocumentos_Click(object sender, EventArgs e)
        {
            ImprimirDocumentos();
        }

        private void ImprimirDocumentos()
        {
            // With an empty grid the user is warned and no printer dialog opens.
            if (dgvDocumentos.toCount() < 1)
            {
                DialogResult result = mostrarMensajeQuestion("No hay datos en el listado para imprimir", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            using (frmSeleccionarImpresora frmImpresora = new frmSeleccionarImpresora())
            {
                // When this is set, the dialog opens with the receipt-printer size and printer
                // already proposed.
                if (_proponeComandera == true)
                {
                    frmImpresora.seleccionar_tamano = true;
                    frmImpresora.tamano_impresion_propuesto = tamano_comandera;
                    frmImpresora.impresora_propuesta = impresora_propuesta;
                }
                DialogResult result = frmImpresora.ShowDialog(this, true);
                // Leaving without choosing a printer cancels printing before the button is
                // changed.
                if (frmImpresora.impresora_seleccionada.isEmpty())
                    return;
                // The button's caption and padding are saved so that ConfigureButton can restore
                // them after printing.
                txtImprimirDocumentos = btnImprimirListadoDocumentos.Text;
                paddingImprimirDocumentos = btnImprimirListadoDocumentos.Padding.toInt();
                btnImprimirListadoDocumentos.Text = "Buscando";
                btnImprimirListadoDocumentos.Padding = new Padding(1, 0, 1, 0);
                btnImprimirListadoDocumentos.toEnabled(false);
                bool hayRecibos = dgvDocumentos.hayRegistros();
                // The dates are read here on the UI thread, and the worker thread only receives
                // the copied values.
                DateTime desde = dtpDesde.toDateTime();
                DateTime hasta = dtpHasta.toDateTime();
                System.Threading.Thread thread = new System.Threading.Thread(delegate()
                {
                    if (frmImpresora.generaPDF)
                    {
                        string file = "";
                        // The PDF is generated with an empty file name, and the button is restored
                        // as soon as this call returns.
                        frmVisualizadorReportes.generarPDFautomatico("Documentos", file);
                        InvokeSiAbierto(ConfigureButton);
                    }
                    else
                    {
                        // The button is restored by frmListado_reporteDocumentos once the report
                        // has been sent to the printer.
                        frmVisualizadorReportes frm = PrepararReporteDocumentos(desde, hasta, frmImpresora.tamano_impresion);
                        frm.reporteImpreso += frmListado_reporteDocumentos;
                        frm.ImprimirReporte(frmImpresora.tamano_impresion, frmImpresora.impresora_seleccionada, frmImpresora.copias, false);
                    }
                });
                // The thread is set to STA before starting because the report form and printing
                // run on it, not on the UI thread.
                thread.SetApartmentState(System.Threading.ApartmentState.STA);
                thread.Start();
            }
        }

        /// <summary>
        /// Fills the report's header data and parameters, then picks a template from the chosen
        /// print size. Sizes A4 and SinEspecificar use the full-page template, Comandera80 and
        /// Comandera58 use the narrow ones, and any other value falls back to the full-page
        /// template.
        /// </summary>
        private frmVisualizadorReportes PrepararReporteDocumentos(DateTime desde, DateTime hasta, Objetos.PuntoVenta.TamanosImpresionElectronica tamano_impresion)
        {
            reporte.DatosReporte[0].titulo = "LISTADO DE PRESUPUESTOS";
            reporte.DatosReporte[0].total_documentos = this.saldo_filtrado;

            // If no trade name is configured, the header parameter is an empty string.
            string fantasia = String.Empty;
            if (!Configuracion.Parametros.Fantasia.isEmpty())
            {
                fantasia = Configuracion.Parametros.Fantasia;
            }

            Dictionary<string, string> parametros = new Dictionary<string, string>();
            // Format "d" gives the culture's short date pattern.
            parametros.Add(Objetos.Reportes.Reporte.datosTextBox.desde, desde.ToString("d"));
            parametros.Add(Objetos.Reportes.Reporte.datosTextBox.hasta, hasta.ToString("d"));
            parametros.Add(Objetos.Reportes.Reporte.datosTextBox.encabezadoFantasia, fantasia);

            frmVisualizadorReportes frm;

            switch (tamano_impresion)
            {
                case Objetos.PuntoVenta.TamanosImpresionElectronica.SinEspecificar:
                case Objetos.PuntoVenta.TamanosImpresionElectronica.A4:
                    // Only the full-page case adds the separator, so "X" becomes "X - ", while an
                    // empty name stays empty. The default case keeps the name without the
                    // separator.
                    if (!fantasia.isEmpty())
                    {
                        fantasia = fantasia + " - ";
                    }
                    parametros[Objetos.Reportes.Reporte.datosTextBox.encabezadoFantasia] = fantasia;
                    frm = new frmVisualizadorReportes(frmVisualizadorReportes.ReportesDefault.ListadoPresupuestos.ToString(), reporte, null, parametros);
                    break;
                case Objetos.PuntoVenta.TamanosImpresionElectronica.Comandera80:
                    frm = new frmVisualizadorReportes(frmVisualizadorReportes.ReportesDefault.ListadoPresupuestosComandera80mm.ToString(), reporte, null, parametros);
                    break;
                case Objetos.PuntoVenta.TamanosImpresionElectronica.Comandera58:
                    frm = new frmVisualizadorReportes(frmVisualizadorReportes.ReportesDefault.ListadoPresupuestosComandera58mm.ToString(), reporte, null, parametros);
                    break;
                default:
                    frm = new frmVisualizadorReportes(frmVisualizadorReportes.ReportesDefault.ListadoPresupuestos.ToString(), reporte, null, parametros);
                    break;
            }
            frm.NombreReporte = "LISTADO DE PRESUPUESTOS";
            // The number of copies comes from the configured setting for budgets.
            frm.CargarReporte(Objetos.Reportes.TipoReporte.ListadoComprobantes, Configuracion.CopiasImpresion.Presupuestos);
            return frm;
        }

        /// <summary>
        /// This handles reporteImpreso after a report is sent to the printer. It restores the print
        /// button through InvokeSiAbierto rather than by touching the control directly.
        /// </summary>
        private void frmListado_reporteDocumentos()
        {
            InvokeSiAbierto(ConfigureButton);
        }
    }
}
