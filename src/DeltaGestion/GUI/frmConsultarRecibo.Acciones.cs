/*
 * Actions behind a receipt-viewing form: applying the receipt's pending balance to other
 * documents, undoing those applications, voiding the receipt, printing it and exporting it to PDF.
 * All of them act on ReciboConsultado, the receipt being shown. Applying and undoing change
 * balances through DocumentoNegocio, then call CargarRecibo and then PrepararFormulario so the
 * grids match what was stored. Printing and export run the slow call on a worker thread, while a
 * modal frmTrabajando blocks the form until the worker signals tareaFinalizada.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using System.Threading;
using Microsoft.Reporting.WinForms;

namespace DeltaGestion.GUI

{
    public partial class frmConsultarRecibo : DeltaGestion.FormEx
    {
        #region METHODS

        /// <summary>
        /// The receipt is appended to the available parent documents so the imputation dialog can
        /// offer it as the source of the funds.
        /// </summary>
        private void imputar()
        {
            // A receipt with nothing pending has nothing left to apply, so it stops with a
            // message.
            if (ReciboConsultado.Pendiente == 0)
            {
                MessageBox.Show(AppStrings.SinSaldoPendiente, AppStrings.ImputarRecibo, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            Entidad entidad = ReciboConsultado.Entidad;
            List<Objetos.Documento> documentos_padre = DocumentoNegocio.ObtenerDocumentosPadreDisponibles();
            documentos_padre.Add(ReciboConsultado);

            frmImputarDocumentos frmImputarDocumento = new frmImputarDocumentos(entidad, documentos_padre);

            DialogResult dr = frmImputarDocumento.ShowDialog(this, true);


            // The form reloads only when the dialog reports a change, which avoids a round trip
            // after a cancelled dialog.
            if (frmImputarDocumento.hubo_cambios)
            {
                CargarRecibo(ReciboConsultado.Id);
                PrepararFormulario();
            }
        }

        private void btnDesimputar_Click(object sender, EventArgs e)
        {
            desimputar();
        }

        /// <summary>
        /// Undoes every application of this receipt. For each linked document it adds the applied
        /// amount back to both sides' pending balances, saves the document, and deletes the
        /// parent/child balance row. It then saves the receipt once and reloads the form.
        /// </summary>
        private void desimputar()
        {
            // Although the check requires a selected row, the documents processed come from the
            // receipt's id, not from the selection.
            if (dgvDocumentosImputados.SelectedRows == null || dgvDocumentosImputados.SelectedRows.Count < 1)
            {
                DialogResult mbs = MessageBox.Show(AppStrings.SeleccioneDocumentoImputado, AppStrings.msgbox_seleccionar_fila, MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }


            DialogResult dr = MessageBox.Show(AppStrings.ConfirmarDesimputar, AppStrings.DatosDePago, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr != DialogResult.Yes) { return; }

            //Obtengo los documentos que completa la busqueda con filtros
            List<Documento> documentos = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.PorIdReciboNoAnulado, ReciboConsultado.Id, null, null, null, 0, false, Utiles.ReciboEmbededBehaviour.LoadAll, PuntoVenta.TipoEmision.SinEspecificar, false, false, false, false, null, false, Documento.RegimenDocumento.Normal, false, 0, string.Empty);

            // Si tiene padre cuando imputa se agrega un documento virtual de swap para poder desimputar el padre. 
            if (ReciboConsultado.Id_documento_padre > 0)
            {
                // The parent is added as a bare document only when the query did not already
                // return it, so it is never undone twice. Its applied amount is the receipt total,
                // so the whole total is restored.
                if (documentos.FirstOrDefault(documento => documento.Id == ReciboConsultado.Id_documento_padre) == null)
                {
                    var linkedDocument = new Objetos.Documento(ReciboConsultado.Id_documento_padre);

                    linkedDocument.Monto_imputado_por_padre = ReciboConsultado.Total;
                    documentos.Add(linkedDocument);
                }
            }

            //actualizar saldos pendientes de las facturas
            foreach (Objetos.Documento documento in documentos)
            {
                decimal monto_desimputado = documento.Monto_imputado_por_padre;
                Objetos.Documento documento_reducido = documento;
                // Pendiente is reread from the store before adding. documento_reducido is the same
                // reference as documento, so the next line overwrites the loaded value. For
                // example, a stored 300 plus a 200 undo becomes 500.
                Documento documentoModificado = DocumentoNegocio.CargarDocumento(new Documento() { Id = documento.Id }, DocumentoNegocio.Cargar.PorId, Relaciones_a_cargar.Ninguno, Filtro_detalles.Todos, null, false, false, false, false, null, false, false);
                documento_reducido.Pendiente = documentoModificado.Pendiente;


                documento.Pendiente = documento.Pendiente.Sumar(monto_desimputado);

                //Por si se visualiza el documento durante el swap. 
                ReciboConsultado.Pendiente = ReciboConsultado.Pendiente.Sumar(monto_desimputado);

                // The document's balance is saved before its relation row is deleted, which uses
                // the same amount.
                DocumentoNegocio.ActualizarSaldoPendiente(documento);

                DocumentoNegocio.BorrarRelacionPadreHijoSaldo(ReciboConsultado.Id, documento.Id, monto_desimputado);
            }

            // Despues del swap borro la referencia al documento. 
            if (ReciboConsultado.Id_documento_padre > 0)
            {
                // The parent link is cleared and persisted only after the loop, so the receipt no
                // longer points at a parent once its amount has been returned.
                ReciboConsultado.Id_documento_padre = 0;
                DocumentoNegocio.ActualizarIdDocumentoPadre(ReciboConsultado);
            }

            // The receipt's own pending balance grows inside the loop and is saved here once.
            DocumentoNegocio.ActualizarSaldoPendiente(ReciboConsultado);

            CargarRecibo(ReciboConsultado.Id);
            PrepararFormulario();
            DialogResult mbr = MessageBox.Show(AppStrings.DocumentosDesimputados, AppStrings.DocumentoDesImputado, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void btnAnular_Click(object sender, EventArgs e)
        {
            anular();
        }

        /// <summary>
        /// Runs only on a Yes. It voids the receipt, unbinds both grids and sets hubo_cambios so
        /// whoever opened the form can tell something changed. Then it closes the form.
        /// </summary>
        private void anular()
        {
            if (MessageBox.Show(AppStrings.FormPadre_DeseaBorrarLaEntidad_ + ReciboConsultado.Impreso_formateado + AppStrings.DeseaBorrarLaEntidad_, AppStrings.FormPadre_DeseaBorrarLaEntidad, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {

                DocumentoNegocio.AnularDocumento(ReciboConsultado, true);
                dgvDocumentosImputados.DataSource = null;
                dgvPagos.DataSource = null;

                hubo_cambios = true;
                DialogResult dr = MessageBox.Show(AppStrings.FormPadre_EntidadBorrada, AppStrings.FormPadre_EntidadBorrada2, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }

        }

        private void frmConsultarRecibo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When no close reason is given, Cancel is reset so the close goes ahead.
            if (e.CloseReason == CloseReason.None)
                e.Cancel = false;
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            Imprimir();
        }

        private void Imprimir()
        {
            // Printing needs a point of sale, because the printer and size defaults come from it.
            if (ReciboConsultado.Punto_venta == null)
            {
                DialogResult dri = MessageBox.Show(AppStrings.FormRecibo_PtoVenta, AppStrings.FormRecibo_IMportanteCompletar, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The receipt passed to the worker thread is the prepared copy, not ReciboConsultado.
            Objetos.Documento ReciboAImprimir = DocumentoNegocio.PrepararReciboParaImprimir(ReciboConsultado);
            frmSeleccionarImpresora frmImpresora = new frmSeleccionarImpresora(ReciboAImprimir.Punto_venta.Impresora_local);

            PuntoVenta.TamanosImpresionElectronica tamano_original = ReciboAImprimir.Punto_venta.TamanoImpresion;

            DialogResult dr = frmImpresora.ShowDialog(this, true);


            // An empty printer name means the user picked nothing, so no job is started.
            if (String.IsNullOrEmpty(frmImpresora.impresora_seleccionada))
            {
                DialogResult mbr = MessageBox.Show(this, AppStrings.SinImpresora, AppStrings.PrintJob, MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }

            // Hiding the button prevents a second print while the first one runs.
            btnImprimir.Visible = false;

            frmTrabajando frmTrabajando = new frmTrabajando(AppStrings.Imprimiendo, 0, false);

            // The finally block releases the wait dialog even if printing throws. Without it, the
            // ShowDialog below would never return.
            Thread thread = new Thread(new ThreadStart(delegate { try { DocumentoNegocio.ImprimirDocumento(ReciboAImprimir, frmImpresora.impresora_seleccionada, frmImpresora.copias, frmImpresora.tamano_impresion); } finally { frmTrabajando.tareaFinalizada(); } }));
            thread.Start();

            // This blocks the form until the worker thread signals completion. Only then is the
            // button shown again.
            frmTrabajando.ShowDialog(this);
            btnImprimir.Visible = true;
        }

        private void btnPDF_Click(object sender, EventArgs e)
        {
            ExportarReciboPDF();

        }

        private void ExportarReciboPDF()
        {
            // The form is disabled and DoEvents repaints it before the save dialog opens, so the
            // user cannot start a second export.
            btnPDF.Visible = false;
            this.Enabled = false;
            Application.DoEvents();

            string ruta_recibo_pdf = null;

            SaveFileDialog fd = new SaveFileDialog();
            fd.FileName = DocumentoNegocio.ObtenerNombreArchivoPDF(ReciboConsultado);

            fd.Title = AppStrings.ExportarReciboPdf;
            // A cancelled save dialog re-enables the controls before returning, since they were
            // disabled above.
            if (fd.ShowDialog() != DialogResult.OK)
            {
                this.Enabled = true;
                btnPDF.Visible = true;

                DialogResult drc = MessageBox.Show(this, AppStrings.ReciboNoExportado, AppStrings.ExportarPdf, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            ruta_recibo_pdf = fd.FileName;

            frmTrabajando frmTrabajando = new frmTrabajando(AppStrings.ExportandoPdf, 0, false);
            // As in printing, finally guarantees the wait dialog closes whether or not PDF
            // generation throws.
            Thread thread = new Thread(new ThreadStart(delegate { try { DocumentoNegocio.GenerarPDF(ReciboConsultado, true, ruta_recibo_pdf); } finally { frmTrabajando.tareaFinalizada(); } }));
            thread.Start();

            DialogResult dr = frmTrabajando.ShowDialog(null, false);

            this.Enabled = true;
            btnPDF.Visible = true;

            // With a path, the message names the target folder and advises closing the file before
            // exporting again. Otherwise a plain success message is shown.
            if (!string.IsNullOrEmpty(ruta_recibo_pdf))
            {
                DialogResult dri = MessageBox.Show(this, AppStrings.ReciboExportadoEn + Environment.NewLine + Directorios.ObtenerNombreDirectorioArchivo(ruta_recibo_pdf) + Environment.NewLine + AppStrings.Se_recomienda_cerrar_el_archivo_antes_de_exportarlo_nuevamente, AppStrings.ExportarPdf, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DialogResult dro = MessageBox.Show(this, AppStrings.ReciboExportado, AppStrings.Exito, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnEmail_Click(object sender, EventArgs e)
        {
            EnviarPorEmail();
        }

        #endregion
    }
}
