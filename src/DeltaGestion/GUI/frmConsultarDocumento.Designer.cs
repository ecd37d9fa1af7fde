using System;
using System.Linq;
using System.Windows.Forms;

namespace DeltaGestion.GUI {
    public partial class frmConsultarDocumento : FormEx {
        private void EscribirTotales() {
            if (!DocumentoConsultado.Iva_discriminado) {
                decimal descuentoOriginal = DocumentoConsultado.Descuento;
                decimal subtotalOriginal = DocumentoConsultado.Subtotal;
                DocumentoConsultado.Gravado = 0.0M;
                DocumentoConsultado.No_gravado = 0.0M;
                DocumentoConsultado.Subtotal = 0.0M;
                DocumentoConsultado.Descuento = 0.0M;
                DocumentoConsultado.Iva = 0.0M;
                DocumentoConsultado.Impuestos_internos = 0.0M;
                foreach (DeltaGestion.Objetos.DocumentoItem documentoItem in DocumentoConsultado.Items) {
                    if (documentoItem.IVA != new decimal())
                        DocumentoConsultado.Gravado += documentoItem.Total;
                    else
                        DocumentoConsultado.No_gravado += documentoItem.Total;
                    DocumentoConsultado.Subtotal = DocumentoConsultado.Gravado + DocumentoConsultado.No_gravado;
                }
                if (descuentoOriginal != new decimal()) {
                    decimal porcentajeDescuento = Utils.redondear(descuentoOriginal * 100.0M / subtotalOriginal, 2, true);
                    DocumentoConsultado.Descuento = Utils.redondear(porcentajeDescuento * DocumentoConsultado.Subtotal / 100.0M, 2, true);
                }
            }
            if (DocumentoConsultado.Gravado != new decimal())
                txtGravado.Text = DocumentoConsultado.Gravado.ToString(Configuracion.FormatoNumericoEmpresa);
            else
                txtGravado.Text = string.Empty;
            if (DocumentoConsultado.No_gravado != new decimal())
                txtNoGravado.Text = DocumentoConsultado.No_gravado.ToString(Configuracion.FormatoNumericoEmpresa);
            else
                txtNoGravado.Text = string.Empty;
            if (DocumentoConsultado.Subtotal != new decimal())
                txtSubtotal.Text = DocumentoConsultado.Subtotal.ToString(Configuracion.FormatoNumericoEmpresa);
            else
                txtSubtotal.Text = string.Empty;
            if (DocumentoConsultado.Descuento != new decimal()) {
                lblDescuento.Text = "Desc. %";
                txtDescuento.Text = DocumentoConsultado.Descuento.ToString(Configuracion.FormatoNumericoEmpresa);
            } else if (DocumentoConsultado.Recargo != new decimal()) {
                lblDescuento.Text = "Recargo %";
                txtDescuento.Text = DocumentoConsultado.Recargo.ToString(Configuracion.FormatoNumericoEmpresa);
            } else
                txtDescuento.Text = string.Empty;
            if (DocumentoConsultado.Iva != new decimal())
                txtIVA.Text = DocumentoConsultado.Iva.ToString(Configuracion.FormatoNumericoEmpresa);
            else
                txtIVA.Text = string.Empty;
            if (DocumentoConsultado.Impuestos_internos != new decimal()) {
                if (DocumentoConsultado.Percepciones != new decimal())
                    lblPercepciones.Text = "Percepciones";
                else
                    lblPercepciones.Text = "Otros avisos";
                DocumentoConsultado.Percepciones += DocumentoConsultado.Impuestos_internos;
            }
            if (DocumentoConsultado.Percepciones != new decimal()) {
                txtPercepciones.Text = DocumentoConsultado.Percepciones.ToString(Configuracion.FormatoNumericoEmpresa);
                if (DocumentoConsultado.Tributos != null && DocumentoConsultado.Tributos.Count == 1) {
                    DeltaGestion.Objetos.DocumentoTributo documentoTributo = DocumentoConsultado.Tributos.First();
                    if (documentoTributo.Tipo_tributo == 11 && DocumentoConsultado.Impuestos_internos == new decimal())
                        lblPercepciones.Text = "Perc. IIBB (" + documentoTributo.Porcentaje.ToString(Configuracion.FormatoPorcentual) + "%)";
                }
            } else
                txtPercepciones.Text = string.Empty;
            if (DocumentoConsultado.Total != new decimal())
                txtTotal.Text = DocumentoConsultado.Total.ToString(Configuracion.FormatoNumericoEmpresa);
            else
                txtTotal.Text = string.Empty;
        }
        private void dgDocumento_MouseClick(object sender, MouseEventArgs e) {
            if (dgvDocumento.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
                deseleccionarItems();
        }
        private void KeyDown_Cancelar_Teclas(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return)
                return;
            e.SuppressKeyPress = true;
            e.Handled = true;
        }
        private void dgDocumento_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            if (!dgvDocumento.Columns[e.ColumnIndex].Name.Equals("Descuento") && !dgvDocumento.Columns[e.ColumnIndex].Name.Equals("IVA"))
                return;
            DataGridViewCell cell = dgvDocumento.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (cell.Value == null)
                return;
            if (cell.ReadOnly) {
                e.Value = e.Value.ToString();
            } else {
                decimal result;
                decimal.TryParse(cell.Value.ToString(), out result);
                if (result != new decimal())
                    e.Value = result.ToString(Configuracion.FormatoPorcentual);
                else
                    e.Value = string.Empty;
            }
            e.FormattingApplied = true;
        }
        private void LeerDatosEntidad() {
            if (DocumentoConsultado.Entidad == null)
                return;
            txtCodCliente.Text = DocumentoConsultado.Entidad.Codigo;
            if (DocumentoConsultado.Entidad.Cuit > 10L)
                txtCUIT.Text = DocumentoConsultado.Entidad.Cuit.ToString();
            else
                txtCUIT.Text = string.Empty;
            txtRSocial.Text = DocumentoConsultado.Entidad.Rsocial;
            cmbCondicionFiscal.SelectedValue = DocumentoConsultado.Entidad.Tipo_inscripcion;
            if (string.IsNullOrEmpty(txtRSocial.Text) && DocumentoConsultado.Entidad.Tipo_inscripcion == 1)
                txtRSocial.Text = "Consumidor Final";
            txtDomicilio.Text = DocumentoConsultado.Entidad.Domicilio;
            if (DocumentoConsultado.Entidad.Localidad != null) {
                cmbLocalidad.Text = DocumentoConsultado.Entidad.Localidad;
            }
            else {
                cmbLocalidad.Text = string.Empty;
            }
            if (DocumentoConsultado.Entidad.Provincia != null) {
                txtCodProv.Text = DocumentoConsultado.Entidad.Provincia.Codigo;
                cmbProvincia.SelectedValue = DocumentoConsultado.Entidad.Provincia.Id;
            }
            else {
                txtCodProv.Text = string.Empty;
                cmbProvincia.Text = string.Empty;
            }
            if (DocumentoConsultado.Entidad.Pais != null) {
                txtCodPais.Text = DocumentoConsultado.Entidad.Pais.Codigo;
                cmbPais.SelectedValue = DocumentoConsultado.Entidad.Pais.Id;
            }
            else {
                txtCodPais.Text = string.Empty;
                cmbPais.Text = string.Empty;
            }
            if (DocumentoConsultado.Entidad.Condicion_venta == null)
                return;
            cmbCondicionVenta.SelectedValue = DocumentoConsultado.Entidad.Condicion_venta.Id;
        }
        private void dgvDocumento_DataError(object sender, DataGridViewDataErrorEventArgs e) {
        }
        private void btnFormatoTicket_Click(object sender, EventArgs e) {
            DeltaGestion.Negocio.DocumentoNegocio.ImprimirDocumentoEnPantalla(this, new DeltaGestion.Objetos.Documento(DocumentoConsultado.Id, true, false, false, false, false), true);
        }
        private void btnEmail_Click(object sender, EventArgs e) {
            EnviarPorEmail();
        }
    }
}
