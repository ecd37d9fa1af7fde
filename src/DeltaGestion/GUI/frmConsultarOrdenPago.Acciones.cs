/*
 * Runs the actions of the payment-order consultation form: imputing the order against pending
 * documents, reversing its imputations, voiding it, printing it and exporting it to PDF. Each
 * action works on the form's OrdenPagoConsultada and saves through DocumentoNegocio. Imputing and
 * un-imputing then call CargarOrdenPago and then PrepararFormulario, so the form is rebuilt from
 * stored balances. Printing and PDF export do the slow work on a background thread while a modal
 * frmTrabajando dialog blocks the form. The thread closes that dialog through Invoke, and that is
 * what lets the modal call return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using System.Threading;
using System.Net.Mail;
using System.IO;
using Microsoft.Reporting.WinForms;

namespace DeltaGestion.GUI
{
    public partial class frmConsultarOrdenPago : FormEx
    {
        /// <summary>
        /// Opens the imputation dialog with the pending supplier documents plus the order itself.
        /// It refuses only when Pendiente is exactly zero, so any nonzero pending amount, negative
        /// included, passes. The form is reloaded only when the dialog reports hubo_cambios, so
        /// cancelling leaves the shown data as it was.
        /// </summary>
        private void imputar()
        {
            if (OrdenPagoConsultada.Pendiente==0)
            {
                MessageBox.Show("La orden de pago seleccionada tiene saldo total.", "Gestión", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            //Saco a la entidad de la orden de pago
            Entidad entidad = OrdenPagoConsultada.Entidad;

            //Saco todos los facturas pendientes de esa entidad, así el usuario no tiene problemas al imputar
            List<Documento> documentos_pendientes = DocumentoNegocio.CargarDocumentosPendientesProveedor();

            //Les meto la OP a los pendientes por si es de una referencia, de esta forma se ven todos al mismo tiempo
            documentos_pendientes.Add(OrdenPagoConsultada);

            frmImputarDocumentos frmImputarOrdenPago = new frmImputarDocumentos(entidad, documentos_pendientes);
            DialogResult imputarOrdenPago = frmImputarOrdenPago.ShowDialog(this, false);

            //Si hubieron cambios vuelvo a cargar
            if (frmImputarOrdenPago.hubo_cambios)
            {
                // Reload first so that PrepararFormulario works on the freshly stored balances.
                CargarOrdenPago(OrdenPagoConsultada.Id);
                PrepararFormulario();
            }
        }

        private void btnDesimputar_Click(object sender, EventArgs e)
        {
            desimputar();
        }

        /// <summary>
        /// Reverses every imputation of the order. Each imputed document gets back the amount this
        /// order applied to it, the order's Pendiente grows by the same amount, and the
        /// parent-child balance link is deleted. Example: an order of 500 imputed as 300 to invoice
        /// A (stored pending 0) and 200 to invoice B (stored pending 50) leaves A at 300 and B at
        /// 250, and raises the order's Pendiente by 500.
        /// </summary>
        private void desimputar()
        {
            //Si no hay filas o no hay nada seleccionado
            if (dgvDocumentosImputados.CurrentRow == null || dgvDocumentosImputados.CurrentRow.Cells.Count < 2)
            {
                MessageBox.Show(this, "Debe ingresar un monto a desimputar al documento seleccionado.", "Gestión", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            //Pregunto si desea continuar.
            if (MessageBox.Show(this, "Esta operación re abrirá los documentos seleccionados.\n¿Desea continuar?", "Confirmación", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            Boolean es_acuenta = false;
            int id_documento = OrdenPagoConsultada.Id;
            // Loads the documents this order was imputed to; each one's Monto_imputado_por_padre
            // is the amount applied from this order.
            List<Documento> documentos_imputados = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.ImputacionesOrdenDePago, id_documento, null, null, null, 0, false, 0, PuntoVenta.TipoEmision.SinEspecificar, false, false, false, false);

            //Agrego la factura padre
            if (OrdenPagoConsultada.Id_documento_padre > 0)
            {
                // When the order hangs from a parent invoice, that invoice must be reopened too.
                // If it is not among the loaded imputations, it is loaded by id and given the
                // order's whole Total as its imputed amount, so the loop restores the full order
                // amount to it.
                Documento factura_padre = documentos_imputados.Find( delegate(Documento documento) { return documento.Id == OrdenPagoConsultada.Id_documento_padre; });
                //Si la factura padre no está en los documentos imputados...
                if (factura_padre == null)
                {
                    factura_padre = new Documento(OrdenPagoConsultada.Id_documento_padre, false, false, false, false, false);
                    factura_padre.Monto_imputado_por_padre = OrdenPagoConsultada.Total;
                    documentos_imputados.Add(factura_padre);
                }
            }

            foreach (Documento documento in documentos_imputados)
            {
                decimal monto_imputado = documento.Monto_imputado_por_padre;
                Documento documento_con_modificaciones = documento;
                // Reads the current stored totals, so the new pending balance starts from the
                // database value and not from the copy in the imputations list.
                Documento documento_imputado = DocumentoNegocio.CargarDocumento(new Documento() { Id = documento.Id }, DocumentoNegocio.Cargar.SoloTotales);

                // documento_con_modificaciones is the same object as documento. This line
                // therefore replaces documento.Pendiente with the stored value before the next
                // line adds the imputed amount. Reversing the two lines would lose that addition.
                documento_con_modificaciones.Pendiente = documento_imputado.Pendiente;
                documento.Pendiente = documento.Pendiente + monto_imputado;
                OrdenPagoConsultada.Pendiente = OrdenPagoConsultada.Pendiente + monto_imputado;
                // Each document is saved inside the loop, while the order's accumulated balance is
                // saved once, after the loop.
                DocumentoNegocio.ActualizarSaldoPendiente(documento);
                DocumentoNegocio.BorrarRelacionPadreHijoSaldo(OrdenPagoConsultada.Id, documento.Id, monto_imputado);
            }

            //Si tiene factura padre dejo su id en 0
            if (OrdenPagoConsultada.Id_documento_padre > 0)
            {
                // Clearing and saving the parent id detaches the order from the parent invoice,
                // whose balance the loop has already restored.
                OrdenPagoConsultada.Id_documento_padre = 0;
                DocumentoNegocio.ActualizarIdDocumentoPadre(OrdenPagoConsultada);
            }

            // Saves the order's Pendiente, which now includes the sum of all amounts returned in
            // the loop.
            DocumentoNegocio.ActualizarSaldoPendiente(OrdenPagoConsultada);
            CargarOrdenPago(OrdenPagoConsultada.Id);
            PrepararFormulario();
            DialogResult resultado = MessageBox.Show(this, "Los documentos se han re abierto correctamente, ya puede imputar los mismos a otra Orden de Pago.", "Gestión", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        private void btnAnular_Click(object sender, EventArgs e)
        {
            anular();
        }

        /// <summary>
        /// Voids the order after a Yes/No warning. On Yes it calls AnularDocumento, clears both
        /// grids, sets hubo_cambios and closes the form. On No nothing is changed.
        /// </summary>
        private void anular()
        {
            //Confirmación antes de anular
            string texto_confirmacion = "Está a punto de anular una orden de pago.\n" + OrdenPagoConsultada.Impreso_formateado + "\n\nDebido a que es una operación muy delicada se debe ingresar la CLAVE AUTORIZADA.";
            if (MessageBox.Show(texto_confirmacion, "Gestión", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                DocumentoNegocio.AnularDocumento(OrdenPagoConsultada, true);
                dgvDocumentosImputados.DataSource = null;
                dgvPagos.DataSource = null;
                hubo_cambios = true;
                DialogResult resultado = MessageBox.Show("El comprobante ha sido anulado completamente.\nPresione ENTER para continuar.", "Gestión", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
        }

        /// <summary>
        /// Cancels closing only when the reason is CloseReason.None; a close with any other reason
        /// goes ahead, including the Close call made after voiding.
        /// </summary>
        private void frmConsultarOrdenPago_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.None)
            {
                e.Cancel = true;
            }
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            Imprimir();
        }

        /// <summary>
        /// Prints one copy on a printer the user picks. The dialog starts from the point of sale's
        /// local printer, and the point of sale's configured print size is used. A missing point of
        /// sale or an empty printer choice stops the method before the button is disabled.
        /// </summary>
        private void Imprimir()
        {
            //Si no tiene punto de venta asociada, no lo puedo imprimir
            if (OrdenPagoConsultada.Punto_venta == null)
            {
                DialogResult resultado = MessageBox.Show("No se puede imprimir por que no existe el punto de venta.", "Gestión", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            //La Orden de Pago que voy a imprimir
            Documento OrdenPagoAImprimir = DocumentoNegocio.PrepararOrdenPagoParaImprimir(OrdenPagoConsultada);

            frmSeleccionarImpresora frmImpresora = new frmSeleccionarImpresora(OrdenPagoAImprimir.Punto_venta.Impresora_local);
            PuntoVenta.TamanosImpresionElectronica TamanoImpresion = OrdenPagoAImprimir.Punto_venta.TamanoImpresion;
            DialogResult resultadoImpresora = frmImpresora.ShowDialog(this, false);

            if (String.IsNullOrEmpty(frmImpresora.impresora_seleccionada))
            {
                DialogResult resultado = MessageBox.Show(this, "La impresora esta vacía, la orden de compra no se ha impreso.", "Gestión", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // The button stays disabled until the worker thread enables it again, so a second
            // print cannot start while one is running.
            btnImprimir.Enabled = false;
            frmTrabajando frmTrabajando = new frmTrabajando("Imprimiendo", 2, true);

            // Printing runs off the UI thread. Both UI updates go through Invoke because the
            // controls belong to the UI thread.
            Thread threadImprimir = new Thread(new ThreadStart(delegate
            {
                //Y por último la imprimo si la impresora no esta vacía
                DocumentoNegocio.ImprimirDocumento(OrdenPagoAImprimir, frmImpresora.impresora_seleccionada, 1, TamanoImpresion);
                this.Invoke((MethodInvoker)delegate
                {
                    frmTrabajando.Close();
                });
                this.Invoke((MethodInvoker)delegate
                {
                    btnImprimir.Enabled = true;
                });
            }));

            // The thread starts before ShowDialog because ShowDialog blocks until the thread
            // closes the dialog.
            threadImprimir.Start();
            frmTrabajando.ShowDialog(this);
        }

        private void btnPDF_Click(object sender, EventArgs e)
        {
            ExportarOrdenPagoPDF();
        }

        /// <summary>
        /// Exports the order to a PDF at a path the user chooses. Success is judged afterwards by
        /// whether the file exists at that path.
        /// </summary>
        private void ExportarOrdenPagoPDF()
        {
            frmTrabajando frmTrabajando;

            String ruta_orden_pago_pdf;

            btnPDF.Enabled = false;

            this.UseWaitCursor = true;
            // DoEvents lets the wait cursor and the disabled button repaint before the save dialog
            // opens.
            Application.DoEvents();

            //Y pregunto donde guardarlo
            SaveFileDialog sfdGuardarComo = new SaveFileDialog();
            sfdGuardarComo.FileName = DocumentoNegocio.ObtenerNombreArchivoPDF(OrdenPagoConsultada);
            sfdGuardarComo.Filter = "PDF|*.pdf";

            // On cancel, the cursor and the button are restored here, because the code that
            // restores them after the export is never reached.
            if (sfdGuardarComo.ShowDialog() != DialogResult.OK)
            {
                this.UseWaitCursor = false;
                this.btnPDF.Enabled = true;
                MessageBox.Show(this, "Se ha cancelado la operación.", "Gestión", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            ruta_orden_pago_pdf = sfdGuardarComo.FileName;

            //Preparo el thread y pongo a trabajar
            frmTrabajando = new frmTrabajando("Exportando a PDF", 2, false);

            // The report is built and exported on the worker thread; only closing the waiting
            // dialog is passed back to the UI thread with Invoke.
            Thread hiloImprimirOrdenPago = new Thread(new ThreadStart(delegate
            {
                //Exporto el reporte a PDF y lo guardo en la ruta que seleccionó el usuario
                LocalReport OrdenPagoRDLCLocalReport = DocumentoNegocio.ObtenerOrdenPagoFormateadaRDLC(OrdenPagoConsultada);
                DocumentoNegocio.ExportarReportePDFLocal(OrdenPagoRDLCLocalReport, ruta_orden_pago_pdf);
                this.Invoke((MethodInvoker)delegate { frmTrabajando.Close(); });
            }));

            hiloImprimirOrdenPago.Start();

            frmTrabajando.ShowDialog();

            // Runs only after the worker thread has closed frmTrabajando and ShowDialog has
            // returned.
            this.UseWaitCursor = false;
            this.btnPDF.Enabled = true;

            // A missing file counts as a failed export, and the message points to the target file
            // being held open by another program.
            if (File.Exists(ruta_orden_pago_pdf))
            {
                DialogResult resultado = MessageBox.Show(this, "Se ha exportado la factura a" + DeltaHelpers.DeltaString.IdentificarRutaHTML(ruta_orden_pago_pdf) + " correctamente.\n¿Desea abrir el archivo?", "Gestión", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            else
            {
                DialogResult resultado = MessageBox.Show(this, "Se ha producido un error mientras se exportaba la factura a PDF." + Environment.NewLine + "Por favor cierre cualquier documento que tenga abierto con el mismo nombre e intente de nuevo.", "Gestión", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnEmail_Click(object sender, EventArgs e)
        {
            EnviarPorEmail();
        }
    }
}
