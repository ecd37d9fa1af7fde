using System;
using System.Windows.Forms;

using Delta.DB;
using Delta.Recursos;

using DeltaGestion.Articulos;
using DeltaGestion.Compras;
using DeltaGestion.CommonExcel;
using DeltaGestion.Entidades;
using DeltaGestion.DB;
using DeltaGestion.Threading;

namespace DeltaGestion.GUI
{
    public partial class frmLibroIVACompra_2022 : FormEx
    {
        private void ApplyPrintButtonLayout()
        {
            btnImprimirListado.Text = txtImprimirListado;
            btnImprimirListado.Padding = new System.Windows.Forms.Padding(0, 0, paddingImprimirListado, 0);
            btnImprimirListado.Enabled = true;
            bool focused = btnImprimirListado.Focus();
        }

        private void btnImprimirListado_Click(object sender, EventArgs e)
        {
            frmSeleccionarImpresora frmImpresora = new frmSeleccionarImpresora("Imprimir", FilterPrinter.ImpresorasElectronicas, false, false);
            if (frmImpresora.ShowDialog(this, false) == DialogResult.OK)
            {
                DateTime desde = dtpDesde.Value.Date;
                // The end date is widened to the end of its day so invoices dated any time that
                // day are included.
                DateTime hasta = dtpHasta.Value.ObtenerEndOfDay();

                // Null letter means neither A nor B is selected, so no letter filter applies.
                string letra = (rbListadoA.Checked == true ? "A" : rbListadoB.Checked == true ? "B" : null);

                // -1 is passed when no point of sale is chosen, meaning no point-of-sale filter.
                short id_punto_venta = (chbPuntoVenta.Checked == true ? (short)cmbPuntoVenta.ValorSeleccionado : (short)-1);

                TareaAsincronicaBase.RunWorkerSync<string>(() =>
                {
                    frmVisualizadorReportes frmListado = PrepararReporteIVA(desde, hasta, letra, id_punto_venta);

                    frmListado.reporteImpreso += this.frmListado_reporteImpreso;
                    frmListado.ImprimirReporte(DeltaGestion.Objetos.PuntoVenta.TamanosImpresionElectronica.Electrónica,
                        frmImpresora.impresora_seleccionada, frmImpresora.copias, false);
                }, "", esTareaEstatica: true);
            }
        }

        private void btnAbrirReporte_Click(object sender, EventArgs e)
        {
            DateTime desde = dtpDesde.Value.Date;
            DateTime hasta = dtpHasta.Value.ObtenerEndOfDay();

            string letra = (rbListadoA.Checked == true ? "A" : rbListadoB.Checked == true ? "B" : null);

            short id_punto_venta = (chbPuntoVenta.Checked == true ? (short)cmbPuntoVenta.ValorSeleccionado : (short)-1);

            frmCargando frmCargando = new frmCargando();

            MethodInvoker threadStarter = () =>
            {
                frmVisualizadorReportes frmListado = PrepararReporteIVA(desde, hasta, letra, id_punto_venta);

                // Controls belong to the UI thread, so closing the loading window and re-enabling
                // the button are marshalled through Invoke.
                this.Invoke((MethodInvoker)(() =>
                {
                    frmCargando.GUI_ThreadEnded();
                    btnAbrirReporte.Enabled = true;
                }));

                frmListado.Size = new System.Drawing.Size((int)(FORSIZE_HORIZONTAL_60DIAS * Width / GetXScalingFactor(new object())),
                    (int)(FORSIZE_VERTICAL_8DIAS * Height / GetYScalingFactor(new object())));
                DialogResult resultadoVisualizador = frmListado.ShowDialog();
            };

            // Disabled before the worker starts so a second click cannot launch another build
            // while one is running.
            btnAbrirReporte.Enabled = false;
            // Runs the report build on a thread-pool thread so the modal loading window below can
            // be shown and keep painting meanwhile.
            threadStarter.BeginInvoke(null, null);
            // Blocks here until the worker calls GUI_ThreadEnded through Invoke; the button is
            // re-enabled on the UI thread at the same point.
            frmCargando.ShowDialog(this);
        }
    }
}
