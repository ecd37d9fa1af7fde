/*
 * Adds one payment line to the payment order being built in this form. AgregarPago reads the
 * selected payment method, looks up its account and branches on the account's composition type:
 * cheques come from a selection dialog, credit cards need a debiting entity and card data, and
 * withholdings are entered through dialogs, with IIBB withholdings measured against the pending
 * invoices. The resulting DocumentoPago goes into NuevaOrdenPago.Pagos, and then the order total,
 * SaldoPorImputar and SaldoNuevo move by the amount. After that ImputarPagos and
 * AplicarRetencionesAutomaticas run and the inputs are reset for the next entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmNuevaOrdenDePago : FormEx
    {
        /// <summary>
        /// Removes from pagos_modificados_por_retenciones the entry tied to doc_pago's payment
        /// method; when nothing matches, the list stays unchanged.
        /// </summary>
        private void remover_pago_modificado_por_retencion(DocumentoPago doc_pago, DocumentoPagoModificadoPorRetencion pago_modificado)
        {
            // Matches by the withholding's payment method only; the pago_modificado argument is not
            // used for the lookup. At most one entry is removed, the first match.
            DocumentoPagoModificadoPorRetencion pago_para_eliminar =
                pagos_modificados_por_retenciones.Where(d => d.id_mp_retencion == doc_pago.Mediopago.Id).FirstOrDefault();

            if (pago_para_eliminar != null)
            {
                pagos_modificados_por_retenciones.Remove(pago_para_eliminar);
            }
        }

        /// <summary>
        /// The result is rate times base divided by 100, rounded to
        /// Configuracion.Parametros.Decimales_n places, or truncated when Utilizar_truncamiento is
        /// set; the rate multiplied is the field alicuota_retencion_iibb_bsas. For 3.5 and 1000
        /// that gives 35.
        /// </summary>
        private decimal CalcularMontoRetencion(decimal alicuota_retencion, decimal monto_sujeto_a_retencion)
        {
            return Utils.redondear((alicuota_retencion_iibb_bsas * monto_sujeto_a_retencion) / 100, Configuracion.Parametros.Decimales_n, Configuracion.Parametros.Utilizar_truncamiento);
        }




        /// <summary>
        /// The Add button only delegates to AgregarPago.
        /// </summary>
        private void btnAgregar_Click(object sender, EventArgs e)
        {
            AgregarPago();

        }

        private void AgregarPago()
        {
            decimal aux;
            // When the text cannot be parsed, TryParse leaves aux at 0, and the zero check further
            // down then rejects methods that take a typed amount.
            decimal.TryParse(txtMontoPagado.Text, out aux);

            // aceptarPago decides whether the typed amount must be nonzero; pagoValido says
            // whether the payment already has its data, and for cards false means the card dialog
            // must still run.
            bool aceptarPago = true;
            bool pagoValido = true;

            DocumentoPago docPago = null;

            MedioPago medioPago = (MedioPago)cmbMedioPago.SelectedItem;

            // The account is found through the payment method's related id; its composition type
            // drives both switches below.
            Cuenta cuenta = CuentasNegocio.ObtenerCuenta(new Cuenta(), CuentasNegocio.ObtenerCuentaPor.MedioPago, medioPago.Id_relacion);


            switch ((Cuenta.TipoComposicion)cuenta.Tipo_composicion)
            {
                case Cuenta.TipoComposicion.Cheque:
                    aceptarPago = false;
                    pagoValido = false;

                    // The list is created on first use, so the cheque selector always receives a
                    // non-null list of cheques already picked for this order.
                    if (cheques_agregados == null)
                    {
                        cheques_agregados = new List<DocumentoPago>();
                    }

                    
                    // The selector gets the earlier picks; after its dialog closes,
                    // cheques_agregados is replaced by the selector's selection.
                    frmSeleccionarCheque selCheque = new frmSeleccionarCheque(cheques_agregados,medioPago.Id);

                    // When the selector found no cheques, only a warning is shown and no dialog
                    // opens.
                    if (selCheque.cheques_disponibles == null || selCheque.cheques_disponibles.Count < 1)
                    {
                        DialogResult dr = Mensaje.Advertir(this, "Aviso", "La operación no puede continuar porque no existen cheques " +
                            "disponibles para utilizar en información obtenida. Si ha realizado un agregado, puede haber ocurrido un error durante el " +
                            "proceso de lectura, reinicie la operación.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        DialogResult dr = selCheque.ShowDialog(null);
                        cheques_agregados = selCheque.cheques_seleccionados;
                    }


                    // Only a selected cheque with a positive Id becomes the payment; its Monto
                    // replaces the typed amount, so the text box value is not used here.
                    if (selCheque.ultimo_cheque_seleccionado != null && selCheque.ultimo_cheque_seleccionado.Id > 0)
                    {
                        docPago = selCheque.ultimo_cheque_seleccionado;
                        aux = docPago.Monto;
                        pagoValido = true;
                    }
                    else
                    {
                        break;
                    }

                    break;
                case Cuenta.TipoComposicion.TarjetaCredito:
                    aceptarPago = false;
                    pagoValido = false;
                    // Card payments require a debiting entity on the order; without one the method
                    // leaves before anything is added.
                    if (NuevaOrdenPago.Entidad == null || NuevaOrdenPago.Entidad.Id < 1)
                    {
                        DialogResult dr = Mensaje.Advertir(this, "Aviso", "Debe ingresar la entidad debitante", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    break;
                // Every other composition type uses the typed amount as entered.
                default:
                    pagoValido = true;
                    break;
            }


            //Se obtiene cuenta a partir del medio de pago, luego verifica que tipo de composicion de dicha cuenta, y en base a la composicion asigna valores a las variables.

            if (aceptarPago)
            {
                // This check runs only for the default composition types, because the cheque and
                // card cases clear aceptarPago.
                if (aux == 0)
                {
                    DialogResult dr = Mensaje.Advertir(this, "Aviso", "No se puede efectuar el pago: debe ingresar un monto mayor a cero.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtMontoPagado.Focus();
                    return;
                }
            }

            string detalles = txtComentario.Text;

            switch ((Cuenta.TipoComposicion)cuenta.Tipo_composicion)
            {
                // Card data is always collected here, since the first switch sets pagoValido to
                // false for this type.
                case Cuenta.TipoComposicion.TarjetaCredito:
                    if (!pagoValido)
                    {
                        ComposicionCuenta composicion = new ComposicionCuenta();
                        composicion.Tipo_composicion = cuenta.Tipo_composicion;
                        frmDatosChequeAR f = new frmDatosChequeAR(composicion);

                        bool datosCompletos = false;
                        DialogResult dr;
                        // The dialog repeats until a number and a bank are filled in, or until the
                        // user answers Yes to cancel; No is the default button, so the loop goes
                        // on unless the user chooses otherwise.
                        do
                        {
                            f.ShowDialog(this);

                            detalles = composicion.Numero.ToString() + ". " + 
                            composicion.Banco + ". " + 
                            composicion.Fecha_pago.ToString("dd-MM-yyyy");

                            datosCompletos = composicion.Numero != 0 && !String.IsNullOrEmpty(composicion.Banco);
                            if (datosCompletos)
                            {
                                break;
                            }

                            dr = MessageBox.Show(this, "Los datos de la tarjeta están incompletos." + Environment.NewLine + Environment.NewLine +
                                "¿Desea cancelar el ingreso del pago?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                        } while (dr != DialogResult.Yes);

                        // Cancelling resets the method combo, clears the amount and leaves without
                        // adding a payment.
                        if (!datosCompletos)
                        {
                            cmbMedioPago.SelectedIndex = 0;
                            txtMontoPagado.Text = String.Empty;
                            txtMontoPagado.Focus();
                            return;
                        }
                    }
                    break;
                case Cuenta.TipoComposicion.Retenciones:

					// This is the starting document for the withholding dialogs and carries the
					// order entity's Rsocial; for IIBB it may be swapped for an existing payment
					// of the same province.
					DocumentoPago pago = new DocumentoPago(medioPago, aux);
					pago.Rsocial = NuevaOrdenPago.Entidad.Rsocial;

                    bool datosRetencionCompletos = false;
                    DialogResult respuestaRetencion;
                    do
                    {
                        docPago = null;

						if (medioPago.Tipo == MedioPago.TipoMedioPago.RetencionIIBB)
						{
                            decimal monto_original_retencion_total = 0;

                            try
                            {
                                Provincia auxProv = new Provincia(medioPago.Id_asociado);


                                // An IIBB withholding already in the order for the same province
                                // is reused so the dialog edits it, and its amount is kept to work
                                // out the difference. The empty catch leaves that amount at 0 if
                                // the lookup throws.
                                DocumentoPago docPagoRetencionOriginal = NuevaOrdenPago.Pagos.Where(d => d.Mediopago.Tipo == medioPago.Tipo && d.Mediopago.Id_asociado == auxProv.Id).FirstOrDefault();
                                if (docPagoRetencionOriginal != null)
                                {
                                    monto_original_retencion_total = docPagoRetencionOriginal.Monto;
                                    pago = docPagoRetencionOriginal;
                                }
                            }
                            catch { }

                            decimal SaldoUtilizar = 0;

							List<Documento> facturas = new List<Documento>();

							// The base passed to the dialog is the sum of Importe over the pending
							// rows, minus the amount already withheld; rows of 600 and 400 with an
							// existing 30 give 970. The invoices are passed with their ids only.
							foreach (DataRow rowCobroPend in tablaPendientes.Rows)
							{
								int id = (int)rowCobroPend["id"];

                                facturas.Add(new Documento(id, false, false, false, false, false)); //solo Id
								SaldoUtilizar += (decimal)rowCobroPend["Importe"];
							}


							SaldoUtilizar = SaldoUtilizar - monto_original_retencion_total;

                            frmDatosRetencionIIBB f_vta = new frmDatosRetencionIIBB(pago, facturas, alicuota_retencion_iibb_bsas, SaldoUtilizar);
                            DialogResult dr = f_vta.ShowDialog(this);
                            docPago = f_vta.retencion;
                            docPago.Emision = dtpFecha.Value;

                            // aux keeps only the change: editing a 30 withholding to 45 gives 15,
                            // so the totals move by the difference and the old amount is not
                            // counted twice.
                            aux = docPago.Monto - monto_original_retencion_total;
						}
						else
						{
                            frmDatosRetencion f_vta = new frmDatosRetencion(pago, dtpFecha.Value);
                            DialogResult dr = f_vta.ShowDialog(this);
                            docPago = f_vta.retencion;
						}

                        // Completeness is checked on pago: Entidad and Rsocial must be non-empty
                        // and Monto must be above zero.
                        datosRetencionCompletos = !String.IsNullOrEmpty(pago.Entidad) && !String.IsNullOrEmpty(pago.Rsocial) && pago.Monto > 0;
                        if (datosRetencionCompletos)
                        {
                            break;
                        }

                        respuestaRetencion = MessageBox.Show(this, "Los datos de la retención están incompletos." + Environment.NewLine + Environment.NewLine +
                            "¿Desea cancelar el ingreso del pago?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                    } while (respuestaRetencion != DialogResult.Yes);

                    if (!datosRetencionCompletos)
                    {
                        cmbMedioPago.SelectedIndex = 0;
                        txtMontoPagado.Text = String.Empty;
                        txtMontoPagado.Focus();
                        return;
                    }

                        // The details name the beneficiary and the responsible party, and
                        // Emision_local marks the document as issued locally.
                        detalles = "Beneficiario: " + pago.Entidad +
                                    ", Responsable: " + pago.Rsocial + ".";
					

                        docPago.Detalles = detalles;
                        docPago.Emision_local = true;

					break;
            }


            // This generic payment is built from the typed method, details and amount; it is
            // replaced by the dialog-built document when one exists.
            DocumentoPago medio_pago = new DocumentoPago() { Mediopago = medioPago, Detalles = detalles, Monto = aux };
            if (docPago != null) medio_pago = docPago;




			// The account is attached only when it has a positive Id.
			if (cuenta != null)
			{
				if (cuenta.Id > 0)
				{
					medio_pago.Cuenta = cuenta;
				}
			}

            switch (medio_pago.Mediopago.Tipo)
            {
                case DeltaGestion.Objetos.MedioPago.TipoMedioPago.RetenSuss:
                case DeltaGestion.Objetos.MedioPago.TipoMedioPago.RetencionIIBB:


					// For SUSS and IIBB withholdings, an existing payment with the same method Id
					// means no new entry is appended; otherwise, or if the lookup throws, the
					// payment is added.
					DocumentoPago docPagoRetencion = NuevaOrdenPago.Pagos.Where(d => d.Mediopago.Id == medio_pago.Mediopago.Id).FirstOrDefault<DocumentoPago>();

                    try
                    {
						if (docPagoRetencion != null && docPagoRetencion.Mediopago.Id > 0)
						{
                            docPagoRetencion = medio_pago;
						}
						else
						{
							NuevaOrdenPago.Pagos.Add(medio_pago);
						}
                    }
                    catch
                    {
						NuevaOrdenPago.Pagos.Add(medio_pago);
                    }

					

                    break;
                default:
					NuevaOrdenPago.Pagos.Add(medio_pago);
                    break;
            }

            
            deseleccionarRowsPagos();

            // Total and balances move by aux, which for an edited IIBB withholding is the
            // difference and for a cheque is the cheque's value.
            NuevaOrdenPago.Total = NuevaOrdenPago.Total + aux;

            // The balance still to allocate grows by aux and the new balance shrinks by the same
            // amount, and then ImputarPagos runs with these values.
            SaldoPorImputar = SaldoPorImputar + aux ;
            SaldoNuevo = SaldoNuevo - aux;


            ImputarPagos();

            // The inputs are cleared and focus goes back to the method combo for the next payment.
            txtMontoPagado.Text = String.Empty;
            txtComentario.Text = String.Empty;
            cmbMedioPago.SelectedIndex = 0;
            cmbMedioPago.Select();
            cmbMedioPago.Focus();

            // Automatic withholdings are applied after each added payment, once the balances have
            // already been updated.
            AplicarRetencionesAutomaticas();

            // Once SaldoImputado reaches SaldoAnterior, focus moves to the save button.
            if (SaldoImputado >= SaldoAnterior)
            {
                btnGrabarDocumento.Focus();
            }
        }



    }
}
