/*
 * Event handlers for a purchase document form, all working on the shared NuevoDocumento and the
 * editando flag. Menu items open modal configuration dialogs, and other handlers open dialogs that
 * change NuevoDocumento and then reconcile the form with the result: imputed documents, the
 * payments total label, and totals after perceptions change. The number check warns when the point
 * of sale and number already exist for the document's entity. QR reading parses the scanned text
 * and, once editing has started, loads the items into the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using DeltaGestion.GUI;

namespace DeltaGestion.GUI
{
    public partial class frmNuevaCompra : FormEx
    {
        private void comportamientoPresupuestoConfirmacionesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var f = new frmComportamientoConfirmacionesPr();
            var resultado = f.ShowDialog(this, false);
        }

        private void comportamientoFacturaConfirmacionesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var f = new frmComportamientoConfirmacionesFC();
            var resultado = f.ShowDialog(this, false);
        }

        private void txtCUIT_TextChanged(object sender, EventArgs e)
        {
            // Any edit of the CUIT text clears the remembered last-consulted CUIT, so a stored
            // value never stands for text that has since changed.
            _ultimoCUITConsultado = 0;
        }

        private void impresiónDeDatosAdicionalesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Remito documents open the Pr variant of the dialog and every other document type
            // opens the Fc variant.
            if (NuevoDocumento.Tipo_docum == (short)Objetos.Documento.TipoDocum.Remito)
            {
                var f = new frmImpresionDatosAdicionalesPr();
                var r = f.ShowDialog(this, false);
            }
            else
            {
                var f = new frmImpresionDatosAdicionalesFc();
                var r = f.ShowDialog(this, false);
            }
        }

        private void imputarComprobanteExternoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only a Recibo goes on to the imputation dialog; any other type returns without
            // opening it.
            bool acepta_imputacion_externa = false;
            if (NuevoDocumento.Tipo_docum == (short)Documento.TipoDocum.Recibo)
            {
                acepta_imputacion_externa = true;
            }

            if (!acepta_imputacion_externa)
            {
                return;
            }

            Documento.TipoDocum? tipo_doc = Documento.TipoDocum.OrdenCompra;
            if (NuevoDocumento.Tipo_docum == (short)Documento.TipoDocum.OrdenCompra)
            {
                tipo_doc = null;
            }

            // The dialog works on NuevoDocumento itself, and the code below reads its
            // Imputaciones_externas after the dialog closes.
            var formulario_imputar = new frmImputarComprobanteExterno(NuevoDocumento, tipo_doc);
            var resultado = formulario_imputar.ShowDialog(this, false);

            if (NuevoDocumento.Documentos_imputados == null)
            {
                NuevoDocumento.Documentos_imputados = new List<Documento>();
            }

            //11-10-2012 si la lista de imputaciones trae algo, lo hago desde cero.
            if (NuevoDocumento.Imputaciones_externas.Count > 0)
            {
                NuevoDocumento.Documentos_imputados.Clear();
            }
            
            var imputaciones_externas = new List<DocumentoExterno>();
            // Each external imputation is looked up in the database. A found document with Id
            // above zero is added to Documentos_imputados unless one with that Id is already
            // there. One that is not found is rebuilt as a DocumentoExterno. For example, entries
            // A (Id 5), B (also Id 5) and C (not found) give one imputed document with Id 5 and
            // one external entry for C. Found documents with Id zero or less end up in neither
            // list.
            foreach (var imputacion_ext in NuevoDocumento.Imputaciones_externas)
            {
                var doc_db = DocumentoNegocio.CargarDocumento(imputacion_ext, DocumentoNegocio.Cargar.DatosComprobante,1,1,null,false,false,false,false,null,false,false);

                if (doc_db != null)
                {
                    if (doc_db.Id > 0)
                    {
                        if (NuevoDocumento.Documentos_imputados.Where(i => i.Id == doc_db.Id).FirstOrDefault() == null)
                        {
                            NuevoDocumento.Documentos_imputados.Add(doc_db);
                        }
                    }
                }
                else
                {
                    imputaciones_externas.Add(new DocumentoExterno(imputacion_ext.Tipo_docum, imputacion_ext.Letra, imputacion_ext.Punto_venta.Numero, imputacion_ext.Impreso));
                }
            }
            // The external list is replaced with only the entries that could not be resolved, so
            // resolved ones are not kept twice.
            NuevoDocumento.Setear_Imputaciones_externas(imputaciones_externas);
        }

        private void remitoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The search is limited to goods receipt documents that are approved completely or
            // partially.
            List<Documento.TipoDocum> tipos_documentos = new List<Documento.TipoDocum>();
            tipos_documentos.Add(Documento.TipoDocum.IngresoMercaderia);
            
            List<string> estados = new List<string>();           
            estados.Add(Documento.PR_ESTADO_APROBADO_COMPLETO);
            estados.Add(Documento.PR_ESTADO_APROBADO_PARCIALMENTE);
            
            BuscarDocumentos(tipos_documentos,estados, false);

        }

        private void configuraciónDuplicadosPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConfiguracionDuplicadosPR();
        }
        
        private void ConfiguracionDuplicadosPR()
        {
            var formulario_config_duplicados = new frmConfigDuplicadosPr();
            var resultado = formulario_config_duplicados.ShowDialog(this, false);
        }


        private void ordenDeCompraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            alertarProximamente("notimplementado-oc_proveedor");
        }

        private void btnImputacionContable_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, String.Concat("imputacion_contable-no_disponible", Environment.NewLine, "imputacion_contable-próximamente"), "notimplementado-imputacion_contable", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            btnGrabarDocumento.Focus();
        }
        
        private void alertarProximamente(string accion)
        {
            // The action key is passed as the caption, so it appears in the title bar of the
            // warning.
            var resultado = MessageBox.Show(this, "próximamente-{0}", accion, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        }
        
        private void txtKeyPress_TextRequired(object sender, KeyPressEventArgs e)
        {

            // Character 13 is Enter. Marking it handled stops the default key processing, and an
            // empty or whitespace text only raises an alert without blocking focus.
            if (e.KeyChar == (char)13)
            {

                e.Handled = true;

                if (string.IsNullOrWhiteSpace(((TextBox)sender).Text))
                {

                    Mensajes.Alerta(Util.Label("campo-requerido"));

                }

            }

        }

        private void btnPercepciones_Click(object sender, EventArgs e)
        {
            CargarPercepciones();
            btnGrabarDocumento.Focus();
        }

        
        private void CargarPercepciones()
        {
            var f = new frmAgregarPercepcion(NuevoDocumento.Tributos);
            // The handler is attached only while the modal dialog is open, so each perception
            // change recalculates totals at once. It is detached afterwards so this dialog
            // instance no longer calls back into the form.
            f.PercepcionChanged += new frmAgregarPercepcion.PercepcionChangedDelegado(FrmAgregar_PercepcionChanged);
            var resultado = f.ShowDialog(null, false);
            f.PercepcionChanged -= new frmAgregarPercepcion.PercepcionChangedDelegado(FrmAgregar_PercepcionChanged);
        }

        private void FrmAgregar_PercepcionChanged()
        {
            calcularTotales();
        }

        private void txtNComprobante_Leave(object sender, EventArgs e)
        {
            VerificarComprobanteExistente();
        }
        
        /// <summary>
        /// Returns false only when a document with the same entity, type, point of sale and number
        /// is found. Every guard that cannot run the check returns true, so callers treat true as
        /// "nothing blocks".
        /// </summary>
        private bool VerificarComprobanteExistente()
        {
            // The check only applies while editing and not after a close has been confirmed.
            if (!editando)
            {
                return true;
            }
            if (cerrar_confirmado)
            {
                return true;
            }

            if (NuevoDocumento == null)
            {
                return true;
            }

            if (NuevoDocumento.Entidad == null)
            {
                return true;
            }

            int id_entidad = NuevoDocumento.Entidad.Id;
            if (!Util.IsNumericInt32(id_entidad.ToString(), out _))
            {
                return true;
            }

            // If Util.ValidarControl reports true for either the point of sale or the number box,
            // no lookup is made.
            if (Util.ValidarControl(txtPVenta.txtTexto))
            {
                return true;
            }
            if (Util.ValidarControl(txtNComprobante.txtTexto))
            {
                return true;
            }

            short p_venta = 0;
            int p_numero = 0;

            bool p_venta_valido = Util.IsNumericInt16(txtPVenta.txtTexto.Text, out p_venta);
            bool p_numero_valido = Util.IsNumericInt32(txtNComprobante.txtTexto.Text, out p_numero);

            // Negative point of sale or number values skip the lookup.
            if (p_venta < 0)
            {
                return true;
            }
            if (p_numero < 0)
            {
                return true;
            }

            // The probe document carries only the entity CUIT, the type, the point of sale and the
            // printed number as the key.
            var doc_db = DocumentoNegocio.CargarDocumento(new Objetos.Documento{Entidad_cuit = NuevoDocumento.Entidad.Cuit, Tipo_docum = NuevoDocumento.Tipo_docum, Punto_venta_numero = p_venta, Impreso = p_numero}, DocumentoNegocio.Cargar.DatosComprobante,1,1,null,false, false, false,false,null,false,false );
            
            if (doc_db != null)
            {
                if (doc_db.Id > 0)
                {
                    // The message is built as "{0} {1} {2} para {3}.{4}{5}", where the sixth
                    // argument is empty.
                    string[] parámetros = new string[6];
                    parámetros[0] =Util.Label("el-documento") ;
                    parámetros[1] = doc_db.Impreso_formateado;
                    parámetros[2] = Util.Label("ya_existe");;
                    parámetros[3] = NuevoDocumento.Entidad.Rsocial;
                    parámetros[4] = Util.Label("modifique-documento-continuar");
                    parámetros[5] = "";

                    MessageBox.Show(Util.Label("{0} {1} {2} para {3}.{4}{5}",parámetros), Util.Label("documento-existe"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                    // Clearing the number and refocusing forces the user to type a different one
                    // before moving on.
                    txtNComprobante.Clear();
                    txtNComprobante.Focus();
                    return false;

                }
            }

            return true;
        }

        private void txtPVenta_Leave(object sender, EventArgs e)
        {
            VerificarComprobanteExistente();
        }

        private void btnPago_Click(object sender, EventArgs e)
        {
            btnGrabarDocumento.Focus();
            FormularioPago();
        }

        private void FormularioPago()
        {
            // Types that do not accept a receipt return without showing the dialog, and the label
            // is left as it was.
            if (!tipo_documento_acepta_recibo)
            {
                return;
            }
            var formulario_pago = new frmOrdenPagoCompra(NuevoDocumento);
            // The dialog's top-left corner is placed a third of the way into the form, shifted
            // back by a third of the dialog's current size, and the dialog is then resized to a
            // third of the form. For example, a 900x600 form at (100,50) and a 300x200 dialog give
            // X = 300-100+100 = 300 and Y = 200-66+50 = 184 (integer division), then a size of
            // 300x200.
            formulario_pago.Location = new Point(((this.Width / 3)) - (formulario_pago.Width / 3) + this.Location.X, ((this.Height / 3)) - (formulario_pago.Height / 3) + this.Location.Y);
            formulario_pago.Width = (this.Width / 3);
            formulario_pago.Height = (this.Height / 3);
            var resultado = formulario_pago.ShowDialog();

            // The amounts are added with ClaseMonedas.Sumar and the total is shown. A null or
            // empty payment list instead clears and hides the label.
            decimal suma = 0;
            if (NuevoDocumento.Pagos != null)
            {
                if (NuevoDocumento.Pagos.Count > 0)
                {
                    Util.AssignDecimal(ref suma, 0);
                    foreach (var pago in NuevoDocumento.Pagos)
                    {
                        suma = ClaseMonedas.Sumar(suma, pago.Monto);
                    }
                    lblTotalPagos.Text = Util.Label("agregar_pagos-total-{0}", Util.FormatearNumerico( ref suma, Configuracion.FormatoNumericoSistema));
                    lblTotalPagos.Visible = true;
                    return;
                }
                
            }

            restablecerLabelTotalPagos();
        }

        private void restablecerLabelTotalPagos()
        {
            lblTotalPagos.Text = String.Empty;
            lblTotalPagos.Visible = false;
        }

        private void btnLecturaQR_Click(object sender, EventArgs e)
        {
            LeerQR();
        }

        private void LeerQR()
        {
            frmLeerQR frm = new frmLeerQR();
            frm.ShowDialog(this, false);
            // Whatever text the QR dialog captured is parsed as an AFIP receipt first and as GS1
            // data second.
            string texto = frm.lecturaRealizada;
            List <DocumentoItem> items =null;
            // Parse errors are swallowed so that a failed AFIP attempt falls through to the GS1
            // attempt.
            try{
                
                var doc = DocumentoNegocio.DeserializarComprobanteAFIP(texto);
                if (doc != null)
                {
                    if (doc.Items != null)
                    {
                        if (doc.Items.Count > 0)
                        {
                            items = doc.Items;
                        }
                    }
                }
            }catch{

            }
            
            // The GS1 fallback runs when the AFIP parse gave no items or an empty list.
            if (items == null || (items != null && items.Count < 1))
            {
                try
                {
                    items = DocumentoNegocio.DeserializarItemsGS1(texto);
                }
                catch
                {
                }
            }
            
            // When neither format yields at least one item, a warning is shown and the grid is not
            // touched.
            if (items == null || (items != null && items.Count < 1))
            {
                var resultado = MessageBox.Show(this, Util.Label("error-código-qr-título"), Util.Label("error-código-qr"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            
            // Editing is started first so that the grid accepts the loaded items.
            if (!editando)
            {
                comenzarEdicion(false);
            }
            
            // Without a current cell, editarItems is called so that a row exists whose index can
            // receive the items.
            if (dgvDocumento.CurrentCell == null)
            {
                editarItems();
            }
            CompletarDatosArticulosQR(dgvDocumento.CurrentCell.RowIndex, items);
        }
        
    }
}
