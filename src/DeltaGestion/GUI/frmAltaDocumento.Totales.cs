/*
 * Accumulates the amounts typed on the document entry form into NuevoDocumento and shows the
 * resulting totals, and manages the form layout and client fields. Each accepted amount is split
 * into taxed, untaxed and VAT parts according to the document letter and the selected VAT rate,
 * then every total is rounded and displayed. NuevoDocumento is created on the first amount and
 * recreated on reset, together with iva_imponible, which holds the taxed base per VAT percentage.
 * Radio buttons switch between an annulled document, which collapses the form, and an emitted one,
 * which restores it, and between final consumer and identified client.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using System.Linq;

namespace DeltaGestion.GUI
{
    public partial class frmAltaDocumento : FormEx
    {
        /// <summary>
        /// Returns the integer that Utils.parseStrToInt writes for the text of txtImpreso.
        /// </summary>
        private int parsearImpreso()
        {
            int impreso = 0;
            Utils.parseStrToInt(txtImpreso.Text, out impreso);
            return impreso;
        }

        private void rdbDocumento_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The annulled case resets totals but keeps client and items, and pulls btnAlta up to the
        /// top of the entity group box. The emitted case restores the height and button position
        /// saved in frmAltaDocumento_Height and btnAlta_location.
        /// </summary>
        private void redibujar()
        {
            if (rdbDocumentoAnulado.Checked)
            {
                restablecerTotales(true);
                rdbConsumidorFinal.Checked = false;

                int btnAltaTop = btnAlta.Location.Y;

                btnAlta.Location = new Point(btnAlta.Location.X, gbxEntidadAsociada.Location.Y);

                // The form shrinks by the distance the button moved, e.g. button at Y=400 moved to
                // 150 reduces the height by 250.
                this.Height = this.Height - (btnAltaTop - btnAlta.Location.Y);

                estadoControlesTipoDocumento(false);
            }
            else if (rdbDocumentoEmitido.Checked)
            {
                this.Height = frmAltaDocumento_Height;
            
                // Restablezco todavia mas los positions de los controles
                btnAlta.Location = btnAlta_location;

                estadoControlesTipoDocumento(true);
                
                // The CAE and concept boxes are shown only when a point of sale exists with an
                // emission type other than SinEspecificar; the condition of sale box takes the CAE
                // number box position and the detail button sits beside the CAE expiry box.
                if (pventa != null && pventa.Tipo_emision != (short)PuntoVenta.TipoEmision.SinEspecificar)
                {
                    gbxNumeroCAE.Visible = true;
                    gbxVencimientoCAE.Visible = true;
                    gbxConceptoGeneral.Visible = true;
                    gbxCondicionVenta.Location = gbxNumeroCAE.Location;
                    btnDetalle.Location = new Point(gbxVencimientoCAE.Location.X + 5, btnDetalle.Location.Y);
                }
            }
        }

        /// <summary>
        /// Visibility and enabled state move together, while the letter combo works the opposite
        /// way: it is editable only when the sections are hidden.
        /// </summary>
        private void estadoControlesTipoDocumento(bool estado)
        {
            gbxEntidadAsociada.Visible = estado;
            gbxTotalesDocumento.Visible = estado;
            gbxInformacionAdicional.Visible  = estado;
            
            gbxEntidadAsociada.Enabled = estado;
            gbxTotalesDocumento.Enabled = estado;
            gbxInformacionAdicional.Enabled = estado;
            btnDetalle.Visible = estado;

            cmbLetra.Enabled = (estado == false);
        }

        private void rdbClienteTipo_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbConsumidorFinal.Checked)
            {
                deshabilitarDatosCliente();
            }
            else if (rdbClienteIdentificado.Checked)
            {   
                estadoControlesCliente(true);
            }

            // Runs after either client choice so the document letter is checked against the new
            // client type.
            ComprobarLetraDocumento();
        }

        private void deshabilitarDatosCliente()
        {
            if (this.NuevoDocumento != null)
            {
                // The document's entity is replaced by a new empty Entidad rather than left with
                // the previously chosen client.
                this.NuevoDocumento.Entidad = new Entidad();
            } // if
            
            txtCodCliente.Text = string.Empty;
            txtCUIT.Text = string.Empty;
            txtRSocial.Text = string.Empty;
            // The first condition of sale is selected only when the combo holds more than one
            // option.
            if (cmbCondicionVenta.Items.Count > 1)
            {
                cmbCondicionVenta.SelectedIndex = 0;
            }
            estadoControlesCliente(false);
        }

        private void estadoControlesCliente(bool estado)
        {
            txtCodCliente.Enabled = estado;
            txtCUIT.Enabled = estado;
            txtRSocial.Enabled = estado;
            btnBuscarCliente.Enabled = estado;
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            agregarTotal();
        }

        private void txtMontoGravado_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Marking the key handled keeps Enter from reaching the text box once the amount
                // is added.
                e.Handled = true;
                agregarTotal();
            }
        }

        private void btnRestablecerTotales_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Tags.strRestablecerMontos, Tags.strAltaDocumento,
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == 
                DialogResult.Cancel)
            {
                return;
            } // if
            restablecerTotales(true);
        }

        /// <summary>
        /// Validates the typed amount and adds it to the document. Example with a discriminating
        /// letter, 21% VAT and prices without VAT: 100 adds 100 to Gravado and Subtotal, 21.00 to
        /// Iva and 100 to iva_imponible[21], so Total becomes 121.00. At 0% the 100 goes to
        /// No_gravado instead; with a non-discriminating letter it all goes to Gravado with no VAT.
        /// </summary>
        private void agregarTotal()
        {
            if (String.IsNullOrEmpty(txtMontoGravado.Text))
            {
                DialogResult response = MessageBox.Show(Tags.strImporteVacio,Tags.conAdvertencia,                                
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtMontoGravado.Focus();
            } else 
            {
                decimal monto = 0;
                Utils.parseStrToDecimal(txtMontoGravado.Text, out monto);
                // Text that parses to zero is rejected here with its own warning, separate from
                // the empty-text case.
                if (monto == decimal.Zero)
                {
                    DialogResult response = MessageBox.Show(Tags.strImporteCero, Tags.conAdvertencia,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtMontoGravado.Focus();
                } else
                {
                    if (NuevoDocumento == null)
                    {
                        CrearNuevoDocumento();
                    } // if
                    // The reset button becomes available once there is at least one amount to
                    // reset.
                    if (!btnRestablecerTotales.Enabled)
                    {
                        btnRestablecerTotales.Enabled = true;
                    } // if

                    if (DocumentoNegocio.puedoDiscriminarIVA(true, cmbLetra.Text))
                    {
                        IVA iva = (IVA)cmbIVA.SelectedItem;
                        if (chkPreciosIVAIncluido.Checked)
                        {
                            // With VAT-inclusive prices, monto is replaced by DiscriminarIVA's
                            // result for the rate before VAT is computed on it.
                            monto = DiscriminarIVA(monto, iva.Porcentaje);
                        } // if
                        // VAT is rounded to two decimals per entry, so Iva is a sum of rounded
                        // amounts rather than VAT on the rounded total.
                        decimal ivaImporte = Utils.redondear((iva.Porcentaje * monto) / 
                                new decimal(100),
                                (short)2, false);
                        if (iva.Porcentaje > decimal.Zero)
                        {
                            NuevoDocumento.Gravado += monto;
                            NuevoDocumento.Iva += ivaImporte;
                            // Each new rate gets a zero entry first so the addition below always
                            // finds its key.
                            if (!iva_imponible.ContainsKey(iva.Porcentaje))
                            {
                                iva_imponible.Add(iva.Porcentaje, decimal.Zero);
                            } // if
                            iva_imponible[iva.Porcentaje] += monto;
                        }
                        else
                        {
                            NuevoDocumento.No_gravado += monto;
                        } // if
                    }
                    else
                    {
                        NuevoDocumento.Gravado += monto;

                    }
                    // Every accepted amount reaches Subtotal, whichever branch classified it.
                    NuevoDocumento.Subtotal += monto;
                    calcularTotales();
                    txtMontoGravado.Text = string.Empty;
                    txtMontoGravado.Focus();
                }
            }
                        
        }

        /// <summary>
        /// Rebuilds NuevoDocumento with zero totals. Only a client with Id above zero and a
        /// non-empty item list are carried over when conserva_datos_factura is true. Service dates
        /// are carried over only for a fiscal point of sale with a non-zero concept.
        /// </summary>
        private void restablecerTotales(bool conserva_datos_factura = true)
        {
            if (this.NuevoDocumento == null)
            {
                return;
            } // if
            // Registra datos de cliente e items que fueron cargados
            Entidad ent = null;
            List<DocumentoItem> lst_items = null;
            DateTime? serv_desde = null;
            DateTime? serv_hasta = null;
            DateTime? serv_vto = null;
            if (conserva_datos_factura)
            {
                if (this.NuevoDocumento.Entidad != null)
                {
                    if (this.NuevoDocumento.Entidad.Id > 0)
                    {
                        ent = this.NuevoDocumento.Entidad;
                    }
                }
                // Items de la factura
                if (this.NuevoDocumento.Items != null)
                {
                    if (this.NuevoDocumento.Items.Count > 0)
                    {
                        // ToList copies the items into a new list that is reassigned after the
                        // document is replaced.
                        lst_items = this.NuevoDocumento.Items.ToList<DocumentoItem>();
                    }
                }
            }

            // Datos para SERVICIOS, precargados
            if (pventa.Tipo_emision == (short)PuntoVenta.TipoEmision.Fiscal)
            {
                if (this.NuevoDocumento.Concepto_AFIP_FE != 0)
                {
                    serv_desde = this.NuevoDocumento.Servicio_desde;
                    serv_hasta = this.NuevoDocumento.Servicio_hasta;
                    serv_vto = this.NuevoDocumento.Servicio_vto;
                }
            }

            // The new document drops every accumulated amount and, through CrearNuevoDocumento,
            // the per-rate VAT bases, before the saved data is put back.
            CrearNuevoDocumento();
            calcularTotales();


            if (ent != null)
            {
                this.NuevoDocumento.Entidad = ent;
            }
            if (lst_items != null)
            {
                this.NuevoDocumento.Items = lst_items;
            }

            // The service dates are restored only as a set, when all three were read.
            if (serv_desde != null && serv_hasta != null && serv_vto != null)
            {
                this.NuevoDocumento.Servicio_desde = (DateTime)serv_desde;
                this.NuevoDocumento.Servicio_hasta = (DateTime)serv_hasta;
                this.NuevoDocumento.Servicio_vto = (DateTime)serv_vto;
            }

            // Disabled until agregarTotal accepts another amount.
            btnRestablecerTotales.Enabled = false;
            txtMontoGravado.Text = string.Empty;
            txtMontoGravado.Focus();
        }

        /// <summary>
        /// The document type comes from the selected value of cmbTipoDocumento. iva_imponible is
        /// renewed here so the per-rate bases always belong to the current document.
        /// </summary>
        private void CrearNuevoDocumento()
        {
            NuevoDocumento = new DeltaGestion.Objetos.Documento(
                        (DeltaGestion.Objetos.Documento.TipoDocum)cmbTipoDocumento.SelectedValue,
                        false);
            NuevoDocumento.Punto_venta = pventa;
            iva_imponible = new Dictionary<decimal, decimal>();
        }

        /// <summary>
        /// Rounds each stored total to two decimals and recomputes Total as Subtotal plus Iva, e.g.
        /// 100.00 and 21.00 give 121.00, before refreshing the read-only boxes.
        /// </summary>
        private void calcularTotales()
        {
            NuevoDocumento.Gravado = Utils.redondear(NuevoDocumento.Gravado, (short)2,
                                    false);
            NuevoDocumento.No_gravado = Utils.redondear(NuevoDocumento.No_gravado, (short)2,
                                    false);
            NuevoDocumento.Subtotal = Utils.redondear(NuevoDocumento.Subtotal, (short)2,
                                    false);
            NuevoDocumento.Iva = Utils.redondear(NuevoDocumento.Iva, (short)2,
                                    false);
            NuevoDocumento.Total = Utils.redondear(NuevoDocumento.Subtotal + NuevoDocumento.Iva,
                                    (short)2, false);

            // Values of zero or below are shown as an empty box instead of a number.
            if (NuevoDocumento.Gravado > decimal.Zero)
            {
                txtGravado.Text = NuevoDocumento.Gravado.ToString("f");
            }
            else
            {
                txtGravado.Text = string.Empty;
            }
            if (NuevoDocumento.No_gravado > decimal.Zero)
            {
                txtNoGravado.Text = NuevoDocumento.No_gravado.ToString("f");
            }
            else
            {
                txtNoGravado.Text = string.Empty;
            }
            if (NuevoDocumento.Subtotal > decimal.Zero)
            {
                txtSubtotal.Text = NuevoDocumento.Subtotal.ToString("f");
            }
            else
            {
                txtSubtotal.Text = string.Empty;
            }
            if (NuevoDocumento.Iva > decimal.Zero)
            {
                txtIVA.Text = NuevoDocumento.Iva.ToString("f");
            }
            else
            {
                txtIVA.Text = string.Empty;
            }
            if (NuevoDocumento.Total > decimal.Zero)
            {
                txtTotal.Text = NuevoDocumento.Total.ToString("f");
            }
            else
            {
                txtTotal.Text = string.Empty;
            }
        }

        private void btnBuscarCliente_Click(object sender, EventArgs e)
        {
            buscarCliente();
        }

        /// <summary>
        /// The chosen client arrives through the entidadSeleccionada event handled by
        /// cargarClienteSeleccionado, not through the dialog result.
        /// </summary>
        private void buscarCliente()
        {
            frmBuscarEntidad FrmBuscarEntidad = new frmBuscarEntidad();
            FrmBuscarEntidad.entidadSeleccionada += new frmBuscarEntidad._entidadSeleccionada(cargarClienteSeleccionado);
            DialogResult ret = FrmBuscarEntidad.ShowDialog(this, true);
        }
    }
}
