/*
 * Handles the menu options, settings toggles and transport lookup of the remito form, working on
 * the NuevoRemito document and its grid. Most menu items open a modal dialog; for observations and
 * associated remitos, the dialog's text is copied back into NuevoRemito. The external-voucher item
 * opens an imputation dialog and then splits the vouchers it returns into two groups. Vouchers
 * found in the database are added once each to Documentos_imputados; the rest are stored back as
 * external imputations. Transport search reloads the shared transport list before selecting the
 * chosen entry by name.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoRemito : FormEx
    {
        #region funciones

        /// <summary>
        /// Looks at the second-to-last row (index Count - 2, so with 3 rows it checks row 1). It
        /// removes that row only when cells 1, 7, 10 and 11 are all null; other cells are not
        /// checked. The Count &gt; 1 guard keeps the index at 0 or above. A failed removal is
        /// swallowed and leaves the grid as it was.
        /// </summary>
        private void RemoverUltimoEnBlanco()
        {
            if (dgvDocumento.Rows.Count > 1)
            {
                int index = dgvDocumento.Rows.Count - 2;
                if (dgvDocumento.Rows[index].Cells[1].Value == null && dgvDocumento.Rows[index].Cells[7].Value == null && dgvDocumento.Rows[index].Cells[10].Value == null && dgvDocumento.Rows[index].Cells[11].Value == null)
                {
                    try
                    {
                        dgvDocumento.Rows.RemoveAt(index);
                    }
                    catch (Exception)
                    {
                        //nada
                    }
                }
            }
        }

        #endregion funciones

        #region eventos

        private void chkA4Completa_CheckedChanged(object sender, EventArgs e)
        {
            // The new value is set on Configuracion first, then saved by its id with an empty
            // string as the second argument.
            Configuracion.FacturadorPresupuestoA4Completa = chkA4Completa.Checked;
            Configuracion.GuardarConfiguracion(Configuracion.FacturadorPresupuestoA4Completaid, string.Empty);
        }

        #region opciones del facturador

        private void observacionesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmInputText FrmText = new frmInputText(NuevoRemito.Tipo_docum_desc + " - Observaciones", "Observaciones ", NuevoRemito.Observacion, true, true, true, true);
            var r = FrmText.ShowDialog(this, false);

            // The dialog result r is not checked, so whatever dato holds when the dialog closes
            // replaces Observacion.
            NuevoRemito.Observacion = FrmText.dato;
        }

        private void remitosAsociadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmInputText FrmText = new frmInputText("Remitos Asociados", "Remitos Asociados ", NuevoRemito.Remito, false, true, false, false);
            var r = FrmText.ShowDialog(this, false);

            // As with observations, dato replaces Remito whatever the dialog result.
            NuevoRemito.Remito = FrmText.dato;
        }

        private void cBUEmisorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IngresarCBU();
        }

        private void comportamientoCódigoDeBarrasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmComportamientoBarcode frmCB = new frmComportamientoBarcode();
            var r = frmCB.ShowDialog(this, false);
        }

        private void comportamientoTecladoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmComportamientoTeclado frmCT = new frmComportamientoTeclado();
            var r = frmCT.ShowDialog(this, false);
        }

        private void comportamientoPresupuestoConfirmacionesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmComportamientoConfirmacionesPr frmCCP = new frmComportamientoConfirmacionesPr();
            var r = frmCCP.ShowDialog(this, false);
        }

        private void ComportamientoRemitoConfirmacionesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmComportamientoConfirmacionesRE frmCCP = new frmComportamientoConfirmacionesRE();
            var r = frmCCP.ShowDialog(this, false);
        }

        private void txtCUIT_TextChanged(object sender, EventArgs e)
        {
            // Any edit to the CUIT text resets the last consulted CUIT to 0.
            _ultimoCUITConsultado = 0;
        }

        private void impresiónDeDatosAdicionalesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmImpresionDatosAdicionalesRM frmimpresionDatosAdicionales = new frmImpresionDatosAdicionalesRM();
            var r = frmimpresionDatosAdicionales.ShowDialog(this, false);
        }

        private void imputarComprobanteExternoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool validarEnviar = true;

            // Presupuesto documents return here, before any dialog opens.
            if (NuevoRemito.Tipo_docum == (short)Documento.TipoDocum.Presupuesto)
            {
                validarEnviar = false;
            }


            if (!validarEnviar)
                return;

            Documento.TipoDocum? tipoDoc = Documento.TipoDocum.FacturaExterna;

            if (NuevoRemito.Tipo_docum == (short)Documento.TipoDocum.Presupuesto)
            {
                tipoDoc = Documento.TipoDocum.Recibo;
            }

            frmImputarComprobanteExterno frm = new frmImputarComprobanteExterno(NuevoRemito, tipoDoc);
            var r = frm.ShowDialog(this, false);

            // Makes sure the list exists before the Clear and Add calls below.
            if (NuevoRemito.Documentos_imputados == null)
                NuevoRemito.Documentos_imputados = new List<Documento>();

            // When at least one external voucher came back, the linked list is rebuilt from
            // scratch. With none, earlier entries are kept.
            if (NuevoRemito.Imputaciones_externas.Count > 0)
            {
                NuevoRemito.Documentos_imputados.Clear();
            }

            List<DocumentoExterno> docsExternos = new List<DocumentoExterno>();
            foreach (var doc in NuevoRemito.Imputaciones_externas)
            {
                // Each returned voucher is looked up with its header only. If it is found with an
                // Id above 0, it is linked once, since a second entry with the same Id is skipped,
                // and it is not kept as external. Otherwise it is rebuilt as a DocumentoExterno
                // from its type, letter, point-of-sale number and Impreso. Example: if vouchers
                // with Ids 15 and 15 are found and one is not found, Documentos_imputados holds 15
                // once and the external list holds one entry.
                Documento doc_db = DocumentoNegocio.CargarDocumento(doc, DocumentoNegocio.Cargar.SoloEncabezado);

                if (doc_db != null)
                {
                    if (doc_db.Id > 0)
                    {
                        if (NuevoRemito.Documentos_imputados.Where(x => x.Id == doc_db.Id).FirstOrDefault() == null)
                        {
                            NuevoRemito.Documentos_imputados.Add(doc_db);
                        }
                        continue;
                    }
                }

                docsExternos.Add(new DocumentoExterno(doc.Tipo_docum, doc.Letra, doc.Punto_venta.Numero, doc.Impreso));
            }
            // Replaces the external imputations with only the vouchers that were not found in the
            // database.
            NuevoRemito.Setear_Imputaciones_externas(docsExternos);
        }

        #endregion

        #region barcode

        private void btnBuscarTransporte_Click(object sender, EventArgs e)
        {
            frmBuscarEntidad frmBE = new frmBuscarEntidad(typeof(Transporte));
            // The handler is attached before ShowDialog so that a selection made inside the dialog
            // fills cmbTransporte; focus then returns to the search button.
            frmBE.entidadSeleccionada += FrmBuscar_entidadSeleccionada;
            var r = frmBE.ShowDialog(this, false);

            btnBuscarTransporte.Focus();
        }

        private void FrmBuscar_entidadSeleccionada(IEntidad entidad)
        {
            if (entidad != null)
            {
                // The list is reloaded and rebound before Text is set, so the chosen transport is
                // matched against fresh data. A null entity leaves the combo untouched.
                DatosGenerales.CargarTransportes();
                cmbTransporte.DataSource = DatosGenerales.transportes;
                var transporte = (Transporte)entidad;
                cmbTransporte.Text = transporte.Fantasia_social;
            }
        }

        private void btnTransportePropio_Click(object sender, EventArgs e)
        {
            // Selects the first entry of the combo's list.
            cmbTransporte.SelectedIndex = 0;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only on an explicit dispose, then lets the base
            // form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion eventos
    }
}
