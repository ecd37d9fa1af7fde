/*
 * Menu, checkbox and radio-button handlers of the document-entry form. Most handlers open a modal
 * dialog with ShowDialog(this, false) and then copy a value back into NuevoDocumento; the settings
 * toggles instead write a Configuracion field and call GuardarConfiguracion right away. Handlers
 * share the form's state: NuevoDocumento, the dgvDocumento grid, documento_incluye_impuestos and
 * fields that track queries already made (vencimiento_consultado, _ultimoCUITConsultado). The
 * external-voucher handler moves each external entry it can resolve from the database into
 * Documentos_imputados, and keeps only the entries it cannot resolve as external imputations.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using BarcodeLib;
using System.Linq;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoDocumento : FormEx
    {
        /// <summary>
        /// Removes a trailing empty row, but only once the grid has more than 10 rows. With 12
        /// rows, row index 11 is dropped if its first four cells are all null. Any exception from
        /// the removal is swallowed and the row stays.
        /// </summary>
        private void RemoverUltimoEnBlanco()
        {
            if (dgvDocumento.Rows.Count > 10)
            {
                int fila = dgvDocumento.Rows.Count - 1;
                bool cumple = true;

                // The loop stops at the first non-null cell, so a single filled cell among the
                // first four keeps the row.
                for (int i = 0; i < 4 && cumple; i++)
                    cumple = dgvDocumento[i, fila].Value == null;
                
                try
                {
                    if(cumple) dgvDocumento.Rows.RemoveAt(fila);
                }
                catch { }
            }
        }

        private void chkPreciosIVAIncluido_Click(object sender, EventArgs e)
        {
            if (Configuracion.UsuarioActivo.Nivel != (short)UsuarioSistema.NivelUsuario.Administrador)
            {
                // When Click runs, the checkbox has already toggled itself, so flipping Checked
                // again restores the previous value. The CheckedChanged handler returns early for
                // anyone who is not an administrator, so neither change is saved.
                chkPreciosIVAIncluido.Checked = !chkPreciosIVAIncluido.Checked;
                DialogResult r = this.ShowMessage("Solo el Administrador del Sistema puede cambiar esta propiedad." + "\n\n" + "Si desea cambiarla realice el cambio en la opción de menú 'Comportamiento Facturador' y en 'PRESUPUESTO' y en FACTURA' en la sección de precios.", "Operación cancelada", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information); 
            }
        }
        private void chkPreciosIVAIncluido_CheckedChanged(object sender, EventArgs e)
        {
            if (Configuracion.UsuarioActivo.Nivel != (short)UsuarioSistema.NivelUsuario.Administrador) return;

            // Quotes and all other document types keep separate settings for whether manually
            // entered prices include VAT.
            if (NuevoDocumento.Tipo_docum == (short)Documento.TipoDocum.Presupuesto)
                Configuracion.FacturadorPresupuestoPreciosManualIncluyenIVA = chkPreciosIVAIncluido.Checked;
            else
                Configuracion.FacturadorPreciosManualIncluyenIVA = chkPreciosIVAIncluido.Checked;
            
            Configuracion.GuardarConfiguracion();
        }


        private void chkPresupuestoIncluyeImpuestos_CheckedChanged(object sender, EventArgs e)
        {
            documento_incluye_impuestos = chkPresupuestoIncluyeImpuestos.Checked;
            // The second argument is true only for invoices. The order matters: the entity's VAT
            // breakdown is updated and rechecked before calcularTotales recomputes totals with it,
            // and only then is the preference saved.
            NuevoDocumento.Entidad.SetearDiscriminacionIVA(documento_incluye_impuestos, (NuevoDocumento.Tipo_docum == (short)Documento.TipoDocum.Factura));
            ComprobarIVADiscriminado();

            calcularTotales(true);

            Configuracion.FacturadorPresupuestoIncluyeImpuestos = chkPresupuestoIncluyeImpuestos.Checked;
            Configuracion.GuardarConfiguracion();
        }
        private void chkA4Completa_CheckedChanged(object sender, EventArgs e)
        {
            Configuracion.FacturadorPresupuestoA4Completa = chkA4Completa.Checked;
            Configuracion.GuardarConfiguracion();
        }

        private void vencimientoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConsultarVencimiento();
        }
        private void ConsultarVencimiento()
        {
            // A default due date is filled in only for quotes that have none yet
            // (DateTime.MinValue). If Presupuesto_dias is 15 and today is the 1st, the proposed
            // due date is the 16th.
            if (NuevoDocumento.Tipo_docum == (short)Documento.TipoDocum.Presupuesto)
            {
                if (NuevoDocumento.Vencimiento == DateTime.MinValue)
                    NuevoDocumento.Vencimiento = Configuracion.FechaActual.AddDays(Configuracion.Parametros.Presupuesto_dias);
            }

            string labelfecha = "Fecha de vencimiento:";
            if (NuevoDocumento.Sexo_documento == Documento.SexoDocumento.Femenino)
                labelfecha = "Fecha de vencimiento:";

            frmInputDate frm;
            // The dialog reopens until an acceptable date comes back. Only new documents (Id == 0)
            // reject a date before today; saved documents accept any date.
            do
            {
                frm = new frmInputDate(false, labelfecha, NuevoDocumento.Tipo_docum_desc,
                    NuevoDocumento.Vencimiento);

                frm.StartPosition = FormStartPosition.CenterParent;

                // The dialog result is not checked, so frm.fecha is used however the dialog is
                // closed.
                DialogResult r = frm.ShowDialog(this, false);
                if (NuevoDocumento.Id == 0 && frm.fecha < Configuracion.FechaActual)
                {
                    DialogResult re = this.ShowMessage("La fecha del vencimiento no puede ser menor a " +
                    "la fecha actual, repita la operacion.", "Fecha Incorrecta",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else break;
            } while (true);

            NuevoDocumento.Vencimiento = frm.fecha;
            // This records that the user has been asked for the due date.
            vencimiento_consultado = true;
        }

        private void observacionesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmInputText frm = new frmInputText("Observaciones del " + NuevoDocumento.Tipo_docum_desc, "Observaciones",
                NuevoDocumento.Observacion, false, false, false, false);
            DialogResult r = frm.ShowDialog(this, false);

            // The typed text replaces the observation whichever way the dialog closes; the same
            // applies to the associated delivery-note text below.
            NuevoDocumento.Observacion = frm.dato;
        }

        private void remitosAsociadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmInputText frm = new frmInputText("Remitos Asociados del " + NuevoDocumento.Tipo_docum_desc, "Remitos Asociados: (escriba texto libre)",
                NuevoDocumento.Remito, false, false, false, false);
            DialogResult r = frm.ShowDialog(this, false);

            NuevoDocumento.Remito = frm.dato;
        }

        private void cBUEmisorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IngresarCBU();
        }

        private void comportamientoCódigoDeBarrasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmComportamientoBarcode frm = new frmComportamientoBarcode();
            DialogResult r = frm.ShowDialog(this, false);
        }
        private void comportamientoTecladoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmComportamientoTeclado frm = new frmComportamientoTeclado();
            DialogResult r = frm.ShowDialog(this, false);
        }
        private void comportamientoPresupuestoConfirmacionesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmComportamientoConfirmacionesPr frm = new frmComportamientoConfirmacionesPr();
            DialogResult r = frm.ShowDialog(this, false);
        }
        private void comportamientoFacturaConfirmacionesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmComportamientoConfirmacionesFC frm = new frmComportamientoConfirmacionesFC();
            DialogResult r = frm.ShowDialog(this, false);
            // After the dialog closes, the total column's name and the possibly changed
            // FacturadorTeclado_ConfirmarTotal setting are passed to cambiarLecturaColumna, so the
            // grid picks up the setting at once.
            cambiarLecturaColumna(dgvDocumento.Columns[COL_TOTAL].Name, Configuracion.FacturadorTeclado_ConfirmarTotal);
        }
        private void txtCUIT_TextChanged(object sender, EventArgs e)
        {
            // Any edit to the CUIT text resets the stored last-consulted CUIT to 0, so the earlier
            // lookup no longer counts as done for the new text.
            _ultimoCUITConsultado = 0;
        }

        private void impresiónDeDatosAdicionalesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Quotes and all other document types each have their own dialog for additional print
            // data.
            if (NuevoDocumento.Tipo_docum == (short)Documento.TipoDocum.Presupuesto)
            {
                frmImpresionDatosAdicionalesPr frm; DialogResult r;
                frm = new frmImpresionDatosAdicionalesPr();
                r = frm.ShowDialog(this, false);
            }
            else
            {
                frmImpresionDatosAdicionalesFc frm; DialogResult r;
                frm = new frmImpresionDatosAdicionalesFc();
                r = frm.ShowDialog(this, false);
            }
        }

        private void imputarComprobanteExternoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // External vouchers can only be linked to invoices and credit notes; for
            // any other type the handler does nothing.
            bool permitir_consulta = false;
            DeltaGestion.Objetos.Documento.TipoDocum tipo_doc_buscar;
            List<DocumentoExterno> imputaciones_externas_viejo;
            switch (NuevoDocumento.Tipo_docum)
            {
                case (short)Documento.TipoDocum.Factura:
                case (short)Documento.TipoDocum.NotaCredito:
                    permitir_consulta = true;
                    break;
            }
            if (!permitir_consulta) return;

            // Invoices look for invoices and credit notes look for credit notes.
            tipo_doc_buscar = DeltaGestion.Objetos.Documento.TipoDocum.Factura;
            if (NuevoDocumento.Tipo_docum == (short)Documento.TipoDocum.NotaCredito)
                tipo_doc_buscar = DeltaGestion.Objetos.Documento.TipoDocum.NotaCredito;

            frmImputarComprobanteExterno frm = new frmImputarComprobanteExterno(NuevoDocumento, tipo_doc_buscar);
            DialogResult r = frm.ShowDialog(this, false);

            if (NuevoDocumento.Documentos_imputados == null)
                NuevoDocumento.Documentos_imputados = new List<Documento>();

            // The resolved list is cleared only when there are external entries to rebuild it
            // from. With none, any existing Documentos_imputados are left as they are.
            if (NuevoDocumento.Imputaciones_externas.Count > 0)
                NuevoDocumento.Documentos_imputados.Clear();

            imputaciones_externas_viejo = new List<DocumentoExterno>();
            // Each external entry is looked up in the database. A match with Id > 0 is added to
            // Documentos_imputados unless one with the same Cae is already there, and then skips
            // the external list either way. For example, with three entries where two resolve to
            // the same Cae and one is not found, one document is imputed and one external entry
            // remains.
            foreach (Documento d_externo in NuevoDocumento.Imputaciones_externas)
            {
                Documento doc_db = DocumentoNegocio.CargarDocumento(d_externo, DocumentoNegocio.Cargar.TODO, (short)TiposCliente.FINAL, (short)TiposCliente.MINORISTA_A, null
                    , false, false, false, false, null, false, false);

                if (doc_db != null)
                {
                    if (doc_db.Id > 0)
                    {
                        if (NuevoDocumento.Documentos_imputados.Where(p => p.Cae == doc_db.Cae).FirstOrDefault() == null)
                            NuevoDocumento.Documentos_imputados.Add(doc_db);
                        continue;
                    }
                }
                // Entries that cannot be resolved are rebuilt as DocumentoExterno from their type,
                // letter, point of sale and number.
                imputaciones_externas_viejo.Add(new DocumentoExterno(d_externo.Tipo_docum, d_externo.Letra, d_externo.Punto_venta.Numero, d_externo.Impreso));
            }
            // The external imputations are replaced by only the unresolved entries, so resolved
            // ones are not kept in both lists.
            NuevoDocumento.Setear_Imputaciones_externas(imputaciones_externas_viejo);
        }

        private void rdbProducto_CheckedChanged(object sender, EventArgs e)
        {
            // The concept is set only when this button becomes checked. The window title is
            // refreshed on both checking and unchecking.
            if (rdbProducto.Checked) NuevoDocumento.Concepto_AFIP_FE = (short)Documento.ConceptoAFIP.Productos;
            actualizarTextoVentana(); 
        }

        private void remitoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The search is limited to quotes with letter A or B.
            List<Documento.TipoDocum> tipos = new List<Documento.TipoDocum>();
            tipos.Add(Documento.TipoDocum.Presupuesto);

            List<string> letras = new List<string>();
            letras.Add("A");
            letras.Add("B");

            BuscarDocumentos(tipos, letras);
        }

        private void configuraciónDuplicadosPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConfiguracionDuplicadosPR();
        }
        private void ConfiguracionDuplicadosPR()
        {
            frmConfigDuplicadosPr frm = new frmConfigDuplicadosPr();
            DialogResult r = frm.ShowDialog(this, false);
        }

        private void comportamientoPresupuestoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmComportamientoPR frm = new frmComportamientoPR();
            DialogResult r = frm.ShowDialog(this, false);
        }

        #region Metodos

        /// <summary>
        /// The components container is disposed only when disposing is true, meaning an explicit
        /// Dispose call rather than finalization. The base class cleanup always runs afterward.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
