/*
 * Partial part of the purchase IVA book form that prints and opens the IVA report, shows the
 * visible grid column widths, builds the report viewer and starts the Excel export. The print and
 * open handlers follow the same path. They may ask for confirmation based on the grid's row count,
 * copy the date range, letter and point-of-sale filters into a per-request state object on the UI
 * thread, and then run that object's method on a new STA thread so the click handler returns at
 * once. Printing also changes the print button's look. It first saves the button's original text
 * and left padding in the form fields txtImprimirListado and paddingImprimirListado.
 * PrepararReporteIVA turns the data set's totals and flags into named report parameters for a
 * viewer form.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

namespace DeltaGestion.GUI
{
    public partial class frmLibroIVACompra_2022 : FormEx
    {
        private void btnImprimirListado_Click(object sender, EventArgs e)
        {
            // A new state object is made per click, so concurrent requests do not share filter
            // values.
            var estado = new PrintIvaReportState();
            estado.Owner = this;

            // The question is asked only when the grid has fewer rows than this limit. At or above
            // the limit, the code goes straight to printer selection. A No answer returns before
            // any button or thread changes.
            if (this.dgvLibroIVA.Rows.Count < (int)limObjeto.reporte_iva_preparar_listado)
            {
                DialogResult result = MessageBox.Show(mensajesPregunta.pregunta_abrir_reporte,
                    mensajesPregunta.pregunta, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == System.Windows.Forms.DialogResult.No) return;
            }

            estado.frmImpresora = new frmSeleccionarImpresora();
            try
            {
                // The dialog result is ignored; only whether a printer was selected decides
                // whether printing continues.
                DialogResult result = estado.frmImpresora.ShowDialog(this, true);

                // Returning here still runs the finally block, so the selector is disposed and the
                // button stays as it was.
                if (estado.frmImpresora.impresora_seleccionada == null) return;

                // The text and left padding are kept in form fields because the next lines
                // overwrite both. Only the left padding is saved, while all four sides are
                // replaced.
                this.txtImprimirListado = this.btnImprimirListado.Text;
                this.paddingImprimirListado = (int)this.btnImprimirListado.Padding.Left;

                this.btnImprimirListado.Text = Texto.ProgresoImpresion;

                //definir nuevo padding
                this.btnImprimirListado.Padding = new System.Windows.Forms.Padding((int)limObjeto.reporte_impresion_padding_panel_de_control,
                    (int)limObjeto.reporte_impresion_padding_panel_de_control, (int)limObjeto.reporte_impresion_padding_panel_de_control,
                    (int)limObjeto.reporte_impresion_padding_panel_de_control);


                //desactivar el botón
                this.btnImprimirListado.Enabled = false;

                // Focus moves to the grid so it does not stay on the button that was just
                // disabled.
                this.dgvLibroIVA.Focus();

                //crear los parametros
                estado.desde = this.dtpDesde.Value;
                estado.hasta = this.dtpHasta.Value;
                estado.letra = this.cmbLetra.Text;
                // Convert.ToInt16 turns a null SelectedValue into 0 and throws OverflowException
                // for values outside the short range. By this point the button is already disabled
                // and relabelled.
                estado.id_punto_venta = Convert.ToInt16(this.cmbPuntoVenta.SelectedValue);

                //crear un hilo para poder observar cuando el reporte haya terminado de imprimirse
                System.Threading.Thread hilo = new System.Threading.Thread(estado.PrintReport);
                // WinForms dialogs need a single-threaded apartment, and the apartment must be set
                // before Start or a ThreadStateException is thrown.
                hilo.SetApartmentState(System.Threading.ApartmentState.STA);
                // The handler returns without waiting. Nothing in this method re-enables the
                // button or restores its text.
                hilo.Start();
            }
            finally
            {
                // The selector dialog is disposed here even when printing continues; the print
                // thread reads only its plain fields (printer and copies), which stay readable.
                if (estado.frmImpresora != null) estado.frmImpresora.Dispose();
            }
        }

        private void frmListado_reporteImpreso()
        {
            // The layout update goes through InvokeSiAbierto instead of being applied directly, so
            // that helper decides whether and on which thread ApplyPrintButtonLayout runs.
            InvokeSiAbierto(ApplyPrintButtonLayout);
        }

        private void btnLeerMedidas_Click(object sender, EventArgs e)
        {
            // The method builds one "Header: width" line per visible column, in column collection
            // order. For example, columns Fecha (80 px) and Total (120 px) give "Fecha: 80",
            // newline, "Total: 120", newline. With no visible columns, the message box shows an
            // empty string.
            var dato = string.Empty;

            foreach (DataGridViewColumn item in this.dgvLibroIVA.Columns)
            {
                if (item.Visible)
                {
                    var rectangulo = new string[]{
                        dato,
                        item.HeaderText,
                        ": ",
                        item.Width.ToString(),
                        Environment.NewLine
                    };

                    // Each pass rebuilds the whole string from the previous text plus the new
                    // line.
                    dato = string.Concat(rectangulo);


                }
            }

            MessageBox.Show(dato);
        }

        private void btnAbrirReporte_Click(object sender, EventArgs e)
        {
            var estado = new IvaReportDisplayState();
            estado.Owner = this;

            // This uses its own limit, separate from the print path. Answering No leaves the
            // button and form untouched.
            if (this.dgvLibroIVA.Rows.Count < (int)limObjeto.reporte_iva_abrir)
            {
                DialogResult result = MessageBox.Show(mensajesPregunta.pregunta_abrir_reporte,
                    mensajesPregunta.pregunta, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == System.Windows.Forms.DialogResult.No) return;
            }

            // The button stays enabled, so it stays clickable while the report loads.
            this.btnAbrirReporte.Enabled = true;

            // The loading form is stored on the state object that the worker thread receives. This
            // method neither closes nor disposes it.
            estado.frmCargando = new frmCargando();
            estado.frmCargando.MostrarReporte();

            estado.desde = this.dtpDesde.Value;
            estado.hasta = this.dtpHasta.Value;
            estado.letra = this.cmbLetra.Text;
            estado.id_punto_venta = Convert.ToInt16(this.cmbPuntoVenta.SelectedValue);

            //crear un hilo para poder observar cuando el reporte haya terminado de abrirse
            System.Threading.Thread hilo = new System.Threading.Thread(estado.ShowReportDialog);
            // As in printing, STA is required before Start because the worker runs WinForms UI.
            hilo.SetApartmentState(System.Threading.ApartmentState.STA);
            hilo.Start();
        }

        /// <summary>
        /// Prepara el reporte de Libro de IVA
        /// </summary>
        private frmVisualizadorReportes PrepararReporteIVA(DateTime desde, DateTime hasta, string letra, short id_punto_venta)
        {
            // Every total and flag below is read from the single DatosReporte entry selected by
            // RPT_MEGA.
            var reporte_data_set = Objetos.Reportes.ReporteIVACompra2022(desde, hasta, letra, id_punto_venta, false);

            //los parámetros
            Dictionary<string, string> parametros_reporte_carga_manual = new Dictionary<string, string>();
            // Dates are formatted with ToShortDateString, so their text follows the current
            // culture.
            parametros_reporte_carga_manual.Add("@fd", desde.ToShortDateString());
            parametros_reporte_carga_manual.Add("@fh", hasta.ToShortDateString());


            // The document count, taxed total and 21% IVA total are always passed, even when zero.
            // All numbers use the system numeric format.
            parametros_reporte_carga_manual.Add("@total_documentos",
                reporte_data_set.DatosReporte[reporte_data_set.RPT_MEGA].total_documentos.ToString(Configuracion.FormatoNumericoSistema));

            parametros_reporte_carga_manual.Add("@total_gravado",
                reporte_data_set.DatosReporte[reporte_data_set.RPT_MEGA].total_gravado.ToString(Configuracion.FormatoNumericoSistema));

            parametros_reporte_carga_manual.Add("@total_iva_21",
                reporte_data_set.DatosReporte[reporte_data_set.RPT_MEGA].total_iva_21.ToString(Configuracion.FormatoNumericoSistema));

            // These optional totals are added only when Equals(0) is false for the value.
            // Otherwise the parameter key is left out of the dictionary entirely.
            if (!reporte_data_set.DatosReporte[reporte_data_set.RPT_MEGA].total_no_gravado.Equals(0)) parametros_reporte_carga_manual.Add("@total_no_gravado",
                reporte_data_set.DatosReporte[reporte_data_set.RPT_MEGA].total_no_gravado.ToString(Configuracion.FormatoNumericoSistema));

            if (!reporte_data_set.DatosReporte[reporte_data_set.RPT_MEGA].total_exento.Equals(0)) parametros_reporte_carga_manual.Add("@total_exento",
                reporte_data_set.DatosReporte[reporte_data_set.RPT_MEGA].total_exento.ToString(Configuracion.FormatoNumericoSistema));

            if (!reporte_data_set.DatosReporte[reporte_data_set.RPT_MEGA].total_imp_internos.Equals(0)) parametros_reporte_carga_manual.Add("@total_imp_internos",
                reporte_data_set.DatosReporte[reporte_data_set.RPT_MEGA].total_imp_internos.ToString(Configuracion.FormatoNumericoSistema));

            if (!reporte_data_set.DatosReporte[reporte_data_set.RPT_MEGA].total_iva_10_5.Equals(0)) parametros_reporte_carga_manual.Add("@total_iva_10_5",
                reporte_data_set.DatosReporte[reporte_data_set.RPT_MEGA].total_iva_10_5.ToString(Configuracion.FormatoNumericoSistema));

            if (!reporte_data_set.DatosReporte[reporte_data_set.RPT_MEGA].total_iva_27.Equals(0)) parametros_reporte_carga_manual.Add("@total_iva_27",
                reporte_data_set.DatosReporte[reporte_data_set.RPT_MEGA].total_iva_27.ToString(Configuracion.FormatoNumericoSistema));

            if (!reporte_data_set.DatosReporte[reporte_data_set.RPT_MEGA].total_iva_5.Equals(0)) parametros_reporte_carga_manual.Add("@total_iva_5",
                reporte_data_set.DatosReporte[reporte_data_set.RPT_MEGA].total_iva_5.ToString(Configuracion.FormatoNumericoSistema));

            if (!reporte_data_set.DatosReporte[reporte_data_set.RPT_MEGA].total_percepciones.Equals(0)) parametros_reporte_carga_manual.Add("@total_percepciones",
               reporte_data_set.DatosReporte[reporte_data_set.RPT_MEGA].total_percepciones.ToString(Configuracion.FormatoNumericoSistema));

            //leyendas de otros impuestos
            if (reporte_data_set.DatosReporte[reporte_data_set.RPT_MEGA].existen_movimientos_con_gravado)
            {
                // Each legend flag is added with the value "True" only when the data set reports
                // movements of that kind. There is never a "False" entry; the key is simply
                // absent.
                parametros_reporte_carga_manual.Add("@mostrar_leyenda_de_gravados", bool.TrueString);
            }

            if (reporte_data_set.DatosReporte[reporte_data_set.RPT_MEGA].existen_movimientos_con_no_gravado)
            {
                parametros_reporte_carga_manual.Add("@mostrar_leyenda_de_no_gravados", bool.TrueString);
            }

            if (reporte_data_set.DatosReporte[reporte_data_set.RPT_MEGA].existen_movimientos_con_exento)
            {
                parametros_reporte_carga_manual.Add("@mostrar_leyenda_de_exentos", bool.TrueString);
            }

            if (reporte_data_set.DatosReporte[reporte_data_set.RPT_MEGA].existen_movimientos_con_imp_internos)
            {
                parametros_reporte_carga_manual.Add("@mostrar_leyenda_de_internos", bool.TrueString);
            }

            if (reporte_data_set.DatosReporte[reporte_data_set.RPT_MEGA].existen_movimientos_con_iva_21)
            {
                parametros_reporte_carga_manual.Add("@mostrar_leyenda_de_21", bool.TrueString);
            }

            if (reporte_data_set.DatosReporte[reporte_data_set.RPT_MEGA].existen_movimientos_con_iva_10_5)
            {
                parametros_reporte_carga_manual.Add("@mostrar_leyenda_de_10_5", bool.TrueString);
            }

            if (reporte_data_set.DatosReporte[reporte_data_set.RPT_MEGA].existen_movimientos_con_iva_27)
            {
                parametros_reporte_carga_manual.Add("@mostrar_leyenda_de_27", bool.TrueString);
            }

            if (reporte_data_set.DatosReporte[reporte_data_set.RPT_MEGA].existen_movimientos_con_iva_5)
            {
                parametros_reporte_carga_manual.Add("@mostrar_leyenda_de_5", bool.TrueString);
            }

            if (reporte_data_set.DatosReporte[reporte_data_set.RPT_MEGA].existen_movimientos_con_percepciones)
            {
                parametros_reporte_carga_manual.Add("@mostrar_leyenda_de_percepciones", bool.TrueString);
            }

            // The viewer gets the detailed purchase report name, the data set, null for its third
            // argument, and the parameter dictionary. Each key is added at most once, so
            // Dictionary.Add does not throw on duplicates.
            frmVisualizadorReportes reportesManuales = new frmVisualizadorReportes(nombresReportesErp.compra_detallado, reporte_data_set, null, parametros_reporte_carga_manual);

            reportesManuales.NombreReporte = textosBotones.libro_iva_compra;

            reportesManuales.CargarReporte(DeltaGestion.Objetos.Reportes.TipoReporte.LibroIVA, 0);

            // The viewer is returned already loaded but not shown; displaying and disposing it is
            // left to the caller.
            return reportesManuales;
        }

        private void btnExportalExcel_Click(object sender, EventArgs e)
        {
            // All export work is delegated to ExportarExcel.
            ExportarExcel();
        }
    }
}
