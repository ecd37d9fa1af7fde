/*
 * Event handlers and helpers for the document-entry form: picking a customer, choosing the
 * document letter, keeping radio-button groups mutually exclusive, entering the document detail,
 * and moving focus with Enter. Most handlers first call CrearNuevoDocumento when NuevoDocumento is
 * null, so the shared document object exists before any field is written. Picking a customer fills
 * the customer text boxes and the sale condition, then recomputes the letter from the emitter's
 * and the customer's VAT settings. The detail text is kept in the description of the document's
 * first item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
	public partial class frmAltaDocumento : FormEx
	{
        /// <summary>
        /// The entity is stored only when it is non-null and its Id is above zero. The on-screen
        /// fields are refreshed from the document's current entity in every case, so passing null
        /// or Id 0 just redraws the customer already held.
        /// </summary>
        private void cargarClienteSeleccionado(IEntidad entidad)
        {
            if (entidad != null)
            {
                if (entidad.Id > 0)
                {
                    if (NuevoDocumento == null)
                        CrearNuevoDocumento();
                    NuevoDocumento.Entidad = (Entidad)entidad;
                }
            }
            if (NuevoDocumento != null)
                if (NuevoDocumento.Entidad != null)
                {
                    // A CUIT of 0 is treated as "no CUIT" and clears the box instead of formatting
                    // zero.
                    if (NuevoDocumento.Entidad.Cuit > 0)
                        txtCUIT.Text = Utils.FormatearCUIT(NuevoDocumento.Entidad.Cuit);
                    else
                        txtCUIT.Text = string.Empty;
                    if (!string.IsNullOrEmpty(NuevoDocumento.Entidad.Codigo))
                        txtCodCliente.Text = NuevoDocumento.Entidad.Codigo;
                    else
                        txtCodCliente.Text = string.Empty;
                    txtRSocial.Text = Utils.FormatearRSocial(NuevoDocumento.Entidad.Rsocial, null, 40);
                    cmbCondicionVenta.SelectedValue = NuevoDocumento.Entidad.Condicion_venta.Id;
                    // Runs last because it reads Entidad.Iva_discriminado from the entity just
                    // assigned.
                    ComprobarLetraDocumento();
                }
        }

        /// <summary>
        /// Removes VAT from a gross amount: 121 at 21% gives 100*121/(100+21) = 100. When the value
        /// or the rate is zero, the division is skipped but the value is still rounded.
        /// </summary>
        private decimal DiscriminarIVA(decimal valor, decimal iva_porcentual)
        {
            if (valor != 0)
                if (iva_porcentual != 0)
                    valor = (100 * valor) / (100 + iva_porcentual);
            // Rounds to Parametros.Decimales_n places and passes whether Trunca_decimales equals
            // 0.
            return Utils.redondear(valor, Configuracion.Parametros.Decimales_n, Configuracion.Parametros.Trunca_decimales == 0);
        }

        /// <summary>
        /// Index 0 when the emitter discriminates VAT and the customer has Iva_discriminado. Index
        /// 1 when the emitter discriminates but the customer does not, or when there is no document
        /// yet. Index 2 when the emitter does not discriminate. If a document exists, its Entidad
        /// must be non-null.
        /// </summary>
        private void ComprobarLetraDocumento()
        {
            if (EmisorDiscriminaIVA)
            {
                if (NuevoDocumento == null)
                {
                    cmbLetra.SelectedIndex = 1;
                    return;
                }
                if (NuevoDocumento.Entidad.Iva_discriminado)
                {
                    cmbLetra.SelectedIndex = 0;
                    return;
                }
                cmbLetra.SelectedIndex = 1;
                return;
            }
            cmbLetra.SelectedIndex = 2;
        }

        private void rdbDocumentoAnulado_Click(object sender, EventArgs e)
        {
            if (!rdbDocumentoAnulado.Checked)
            {
                // With Tipo_emision 1 the annulment is refused, and the "emitted" selection stays
                // unchanged.
                if (pventa.Tipo_emision == 1)
                {
                    DialogResult dialogResult = MessageBox.Show("No puede anular un documento si tiene CAE.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // The two radio buttons are set by hand in each handler to keep them exclusive,
                // then redibujar updates the form.
                rdbDocumentoAnulado.Checked = true;
                rdbDocumentoEmitido.Checked = false;
                redibujar();
            }
        }

        private void rdbDocumentoEmitido_Click(object sender, EventArgs e)
        {
            if (!rdbDocumentoEmitido.Checked)
            {
                rdbDocumentoEmitido.Checked = true;
                rdbDocumentoAnulado.Checked = false;
                redibujar();
            }
        }

        /// <summary>
        /// Makes sure a document and at least one item (quantity 1) exist, because the detail is
        /// stored in Items[0].Descripcion.
        /// </summary>
        private void btnDetalle_Click(object sender, EventArgs e)
        {
            if (NuevoDocumento == null)
            {
                CrearNuevoDocumento();
            }
            if (NuevoDocumento.Items == null)
            {
                NuevoDocumento.Items = new List<DocumentoItem>();
            }
            if (NuevoDocumento.Items.Count < 1)
            {
                NuevoDocumento.Items.Add(new DocumentoItem
                {
                    Cantidad = 1m
                });
            }
            string detalle = string.Empty;
            if (!string.IsNullOrEmpty(NuevoDocumento.Items[0].Descripcion))
            {
                detalle = NuevoDocumento.Items[0].Descripcion;
            }
            frmInputText frmInputText = new frmInputText("Detalle del Documento", "Ingrese el detalle del documento.", detalle, false, true, false, false);
            DialogResult dialogResult = frmInputText.ShowDialog(this);
            if (frmInputText.dato_confirmado)
            {
                detalle = frmInputText.dato;
            }
            // If the dialog is cancelled, detalle still holds the previous description, so the
            // item is left unchanged.
            NuevoDocumento.Items[0].Descripcion = detalle;
        }

        private void rdbProducto_Click(object sender, EventArgs e)
        {
            if (!rdbProducto.Checked)
            {
                rdbProducto.Checked = true;
                rdbServicio.Checked = false;
                rdbProductoServicio.Checked = false;
            }
        }

        private void rdbServicio_Click(object sender, EventArgs e)
        {
            if (!rdbServicio.Checked)
            {
                rdbServicio.Checked = true;
                rdbProducto.Checked = false;
                rdbProductoServicio.Checked = false;
            }
            // Unlike the product handler, this opens the service-date dialog on every click, even
            // when the option was already selected.
            mostrarFechaServicio();
        }

        private void rdbProductoServicio_Click(object sender, EventArgs e)
        {
            if (!rdbProductoServicio.Checked)
            {
                rdbProductoServicio.Checked = true;
                rdbProducto.Checked = false;
                rdbServicio.Checked = false;
            }
            mostrarFechaServicio();
        }

        private void mostrarFechaServicio()
        {
            if (NuevoDocumento == null)
            {
                CrearNuevoDocumento();
            }
            // The dialog gets the current document and 0; its result is ignored.
            frmFechaServicioAFIP frmFechaServicioAFIP = new frmFechaServicioAFIP(NuevoDocumento, 0);
            DialogResult dialogResult = frmFechaServicioAFIP.ShowDialog(this);
        }

        private void cmbIVA_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items that are not IVA are ignored, and the label keeps its previous text.
            if ((cmbIVA.SelectedItem as IVA) != null)
            {
                if (((IVA)cmbIVA.SelectedItem).Porcentaje != 0)
                    gbxMontoGravado.Text = "Monto Gravado";
                else
                    gbxMontoGravado.Text = "Monto Gravado (No corresponde)";
            }
        }

        private void rdbTipoDocumento_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (char 13) is consumed. On an annulled document it starts AltaDocumento at
            // once; on an emitted one it moves on to the next input.
            if (e.KeyChar == 13)
            {
                e.Handled = true;
                if (rdbDocumentoAnulado.Checked)
                {
                    btnAlta.Focus();
                    AltaDocumento();
                }
                else
                {
                    if (rdbDocumentoEmitido.Checked)
                    {
                        rdbConsumidorFinal.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Enter skips straight to the taxable-amount box.
        /// </summary>
        private void rdbConsumidorFinal_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                e.Handled = true;
                txtMontoGravado.Focus();
            }
        }

    }
}
