/*
 * Recomputes the ARBA withholding of the payment order on this form. The payments are sorted by
 * means, any ARBA withholding already present is taken out, and the cash it had reduced is
 * restored. The other withholdings are held out while ImputarPagos runs. Each row of
 * tablaPendientes then adds to a withholding base, to that document's share of the withholding and
 * to a cap, all from alicuota_retencion_iibb_bsas. A new withholding payment is built from the
 * base, and cash and bank payments are cut to make room for it and logged in
 * pagos_modificados_por_retenciones so the next run can undo them. The held-out withholdings go
 * back before a final ImputarPagos.
 */
using System.Collections.Generic;
using DeltaGestion.Objetos;
using System.Windows.Forms;
using System.Linq;
using DeltaGestion.Negocio;
using System.Data;
using Newtonsoft.Json;

namespace DeltaGestion.GUI
{
    public partial class frmNuevaOrdenDePago : FormEx
    {
        /// <summary>
        /// Each run first undoes the previous run's ARBA withholding and the cash cuts logged for
        /// it, so running it again replaces the withholding instead of adding a second one.
        /// </summary>
        private void AplicarRetencionesARBA_Fixed(Provincia ProvBsAS)
        {
            // PASO 1: Separar las retenciones de ARBA de los demás medios de pago
            decimal total_a_pagar = decimal.Zero;
            // Sum of the non-withholding payments that count toward the order: cheques,
            // composition-3 accounts and cash or bank payments, later raised by the amounts
            // restored in step 2.
            decimal total_no_arba = decimal.Zero;
            decimal total_complementario = decimal.Zero;
            // Cap for the new withholding: the rate applied to each pending document's amount,
            // summed over all rows.
            decimal total_retenciones = decimal.Zero;
            // Amounts that earlier withholding payments (IIBB, IVA or Ganancias) imputed to the
            // pending documents, summed over all rows.
            decimal total_retenciones_previas = decimal.Zero;

            // Lista para trackear pagos que podrían ser de ARBA
            List<DocumentoPago> pagosPosiblementeARBA = new List<DocumentoPago>();
            // Withholdings of other kinds or provinces; they are taken out in step 3 and put back,
            // with the same amounts, in step 6.
            List<DocumentoPago> pagosNoARBA = new List<DocumentoPago>();
            // Cash and bank payments, the only ones that steps 5 cut to make room for the
            // withholding.
            List<DocumentoPago> pagosEfectivo = new List<DocumentoPago>();

            foreach (var doc_pago in NuevaOrdenPago.Pagos)
            {
                var medio = doc_pago.Mediopago;

                // Step 1 only reads the order and sorts its payments; nothing is removed from
                // NuevaOrdenPago.Pagos until step 2.
                switch (medio.Tipo)
                {
                    case MedioPago.TipoMedioPago.RetencionIIBB:
                        // Si la retención es de Buenos Aires (ARBA), posiblemente es una simulación
                        if (medio.Id_asociado == ProvBsAS.Id)
                        {
                            pagosPosiblementeARBA.Add(doc_pago);
                        }
                        else
                        {
                            pagosNoARBA.Add(doc_pago);
                        }
                        break;

                    case MedioPago.TipoMedioPago.RetencionIVA:
                    case MedioPago.TipoMedioPago.RetencionGanancias:
                        // Estas nunca son de ARBA
                        pagosNoARBA.Add(doc_pago);
                        break;

                    // Cheques count toward the total but never go into pagosEfectivo, so they are
                    // never reduced.
                    case MedioPago.TipoMedioPago.Cheque:
                        total_no_arba += doc_pago.Monto;
                        break;

                    default:
                        // Means that are neither cheques nor withholdings are classified by the
                        // Tipo_composicion of the account linked to their Id_relacion.
                        Cuenta cuenta = CuentasNegocio.ObtenerCuenta(new Cuenta(), CuentasNegocio.ObtenerCuentaPor.Id_relacion_pago, medio.Id_relacion);

                        switch (cuenta.Tipo_composicion)
                        {
                            case 3: // Cheque 1 empresa
                                total_no_arba += doc_pago.Monto;
                                break;

                            // Composition 4 is neither counted in total_no_arba nor put in any
                            // list, so these payments are left out of every sum and cut below.
                            case 4: // Cheque 2 empresas
                                break;

                            default: // Efectivo y Banco
                                pagosEfectivo.Add(doc_pago);
                                total_no_arba += doc_pago.Monto;
                                break;
                        }
                        break;
                }
            }

            // PASO 2: Quitar las retenciones de ARBA, restaurando los pagos que habían sido modificados por ellas
            foreach (var pago_arba in pagosPosiblementeARBA.ToList())
            {
                try
                {
                    // Each cash payment reduced by this withholding is put back to its recorded
                    // original amount, and its record is dropped, before the withholding itself is
                    // removed. A payment the withholding brought to zero left the order, so it is
                    // added back from its record. Step 1 counted the reduced amounts, so the means
                    // and the reducible payments are brought up to the restored ones.
                    var pagos_modificados = pagos_modificados_por_retenciones.Where(este_pago => este_pago.id_mp_retencion == pago_arba.Mediopago.Id).ToList();
                    foreach (var pago_modificado in pagos_modificados)
                    {
                        // A logged record either holds the payment that was removed, or points to
                        // a payment still in the order by its means id; in that case the first
                        // payment with that id is used. If neither is found, the record stays in
                        // the log.
                        DocumentoPago pago_original = pago_modificado.pago_quitado ?? NuevaOrdenPago.Pagos.Where(este_pago => este_pago.Mediopago.Id == pago_modificado.id_mp_efectivo).FirstOrDefault();
                        if (pago_original != null)
                        {
                            if (pago_modificado.pago_quitado != null) { NuevaOrdenPago.Pagos.Add(pago_original); pagosEfectivo.Add(pago_original); }
                            total_no_arba += pago_modificado.monto_pago_original - pago_original.Monto;
                            pago_original.Monto = pago_modificado.monto_pago_original;
                            remover_pago_modificado_por_retencion(pago_arba, pago_modificado);
                        }
                    }
                }
                catch { }
                // Removal moves the three balances opposite to the way step 5 adds the
                // withholding, so removing and re-adding the same amount leaves them unchanged.
                NuevaOrdenPago.Pagos.Remove(pago_arba);
                NuevaOrdenPago.Total -= pago_arba.Monto;
                SaldoPorImputar -= pago_arba.Monto;
                SaldoNuevo += pago_arba.Monto;
            }

            // PASO 3: Quitar temporalmente los pagos que no son de ARBA
            foreach (DocumentoPago pago in pagosNoARBA)
            {
                // Step 6 reverses exactly these four changes, so the net effect on the balances is
                // zero.
                NuevaOrdenPago.Pagos.Remove(pago);
                NuevaOrdenPago.Total -= pago.Monto;
                SaldoPorImputar -= pago.Monto;
                SaldoNuevo += pago.Monto;
            }

            // Recalcular los montos disponibles
            ImputarPagos();

            // PASO 4: Calcular montos para retenciones
            decimal monto_convertible = 0;
            decimal monto_completamiento_retencion = 0;
            Dictionary<int, decimal> imputaciones_retenciones = new Dictionary<int, decimal>();

            // Each value is parsed with Parse, so a non-numeric cell throws out of the method
            // before step 6 puts the other withholdings back.
            foreach (DataRow row in tablaPendientes.Rows)
            {
                int doc_a_pagar_id = int.Parse(row[ConstTablaPendientes.ID].ToString());

                decimal monto_a_pagar = decimal.Parse(row[25].ToString()); // PAGADO
                decimal saldo_del_monto_original = decimal.Parse(row[ConstTablaPendientes.SALDO].ToString());
                // Example: PAGADO 1000 and SALDO 400 give 600. With MONTOAPAGAR 1000, that is
                // below 1000, so complementarioReal becomes 400. When it is at or above
                // MONTOAPAGAR, the complement stays 0.
                decimal complementarioComparar = monto_a_pagar - saldo_del_monto_original;
                decimal montoDocViejo = decimal.Parse(row[27].ToString()); // MONTOAPAGAR

                decimal complementarioReal = 0;

                if (!imputaciones_retenciones.ContainsKey(doc_a_pagar_id))
                {
                    // Rows that share a document id add into the same entry.
                    imputaciones_retenciones[doc_a_pagar_id] = 0;
                }

                if (complementarioComparar < montoDocViejo)
                {
                    complementarioReal = montoDocViejo - complementarioComparar;
                }

                decimal monto_imputado = decimal.Parse(row[ConstTablaPendientes.IMPUTADO].ToString());

                total_a_pagar += monto_a_pagar;
                total_complementario += complementarioReal;

                // Sumar las retenciones ya aplicadas a este documento en pagos anteriores
                List<Documento> documentos = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.PorDocumentoImputado, doc_a_pagar_id, null, null, null, decimal.Zero, false, 0, PuntoVenta.TipoEmision.Todos, false, false, false, false, null, false, Documento.RegimenDocumento.Todos, false, 0, "");
                foreach (Documento documento in documentos)
                {
                    DocumentoNegocio.CargarPagosAsociados(documento, true, false);
                    if (documento.Pagos != null)
                    {
                        foreach (DocumentoPago pago_previo in documento.Pagos)
                        {
                            // Payments without a means can't be classified, so they are skipped.
                            if (pago_previo.Mediopago == null)
                                continue;

                            var tipo = pago_previo.Mediopago.Tipo;
                            if (tipo == MedioPago.TipoMedioPago.RetencionIIBB || tipo == MedioPago.TipoMedioPago.RetencionIVA || tipo == MedioPago.TipoMedioPago.RetencionGanancias)
                            {
                                if (pago_previo.Documentos_imputados != null && pago_previo.Documentos_imputados.ContainsKey(doc_a_pagar_id))
                                {
                                    total_retenciones_previas += pago_previo.Documentos_imputados[doc_a_pagar_id];
                                }
                            }
                        }
                    }
                }

                // Example: rate 3 and MONTOAPAGAR 1000 add 30 to the cap, rounded to Decimales_n
                // places.
                total_retenciones += Utils.redondear(alicuota_retencion_iibb_bsas * montoDocViejo / new decimal(100), Configuracion.Parametros.Decimales_n, false);

                // A document with no complement, when earlier withholdings have been found, adds
                // nothing to the base. Its cap share was still added above.
                if (complementarioReal == 0 && total_retenciones_previas != 0)
                    continue;

                monto_completamiento_retencion += complementarioReal;
                decimal monto_convertible_anterior = monto_convertible;
                monto_convertible += monto_imputado;

                // The base never exceeds the complements summed so far. Example: complement 400
                // and imputed 600 give a base of 400.
                if (monto_convertible > monto_completamiento_retencion)
                    monto_convertible = monto_completamiento_retencion;

                // With no earlier withholding and no complement, the whole document amount becomes
                // this document's share of the base and is added to the running total.
                if (total_retenciones_previas == 0 && complementarioReal == 0)
                    monto_convertible = monto_convertible_anterior + montoDocViejo;

                // Guardar el monto total imputado aún
                imputaciones_retenciones[doc_a_pagar_id] += CalcularMontoRetencion(alicuota_retencion_iibb_bsas, monto_convertible - monto_convertible_anterior);
            }

            // Si calcula cero es porque no se seleccionó ningún doc y por lo tanto se usa el monto de completamiento
            if (monto_convertible == 0)
            {
                // When both sums are zero, the base stays 0, no withholding is created and the
                // order is left without an ARBA payment.
                if (monto_completamiento_retencion != 0)
                {
                    monto_convertible = monto_completamiento_retencion;
                }
            }

            // PASO 5: Crear el pago por retención de ARBA calculado correctamente
            try
            {
                // Obtener el medio de pago para retenciones de ARBA
                var medioPagoARBA = TablasGeneralesNegocio.ObtenerMediosPago()
                    .Where(x => x.Tipo == MedioPago.TipoMedioPago.RetencionIIBB && x.Id_asociado == ProvBsAS.Id)
                    .FirstOrDefault();

                if (medioPagoARBA != null)
                {
                    decimal montoRetencion = CalcularMontoRetencion(alicuota_retencion_iibb_bsas, monto_convertible);
                    var monto_act = montoRetencion;

                    // A zero result skips creation, so the old withholding removed in step 2 is
                    // not replaced.
                    if (montoRetencion > decimal.Zero)
                    {
                        // Crear un nuevo documento de pago para la retención ARBA
                        DocumentoPago doc_pago_arba = new DocumentoPago(medioPagoARBA, monto_act);
                        Cuenta cuentaARBA = CuentasNegocio.ObtenerCuenta(new Cuenta(), CuentasNegocio.ObtenerCuentaPor.Id_relacion_pago, medioPagoARBA.Id_relacion);

                        doc_pago_arba.Emision = dtpFecha.Value;
                        // Entity and business name are left empty, so Detalles becomes " () ".
                        doc_pago_arba.Entidad = "";
                        doc_pago_arba.Rsocial = "";
                        doc_pago_arba.Detalles = doc_pago_arba.Entidad + " (" + doc_pago_arba.Rsocial + ") ";
                        doc_pago_arba.Emision_local = true;
                        // Attaches the per-document shares from step 4. They are not rescaled when
                        // monto_act changes below.
                        doc_pago_arba.Setear_Documentos_imputados(imputaciones_retenciones);

                        // The account is set only when the lookup returns one with a positive id.
                        if (cuentaARBA != null && cuentaARBA.Id > 0)
                            doc_pago_arba.Cuenta = cuentaARBA;

                        // Computed once from the first withholding amount. The gross-up and cap
                        // below do not change it, so the branch at 295 still compares this value.
                        decimal total_con_retencion = total_no_arba + monto_act;

                        //ajuste por efectivo
                        if (total_con_retencion < total_a_pagar)
                        {
                            decimal monto_inicial_convertible = monto_act;

                            // Takes the withholding out of cash and bank payments in list order. A
                            // payment brought to zero leaves the order. A reduced payment is logged
                            // with its original amount (a zeroed one with the payment itself) so
                            // step 2 can restore it on the next call.
                            foreach (DocumentoPago pago in pagosEfectivo)
                            {
                                decimal monto_efectivo = pago.Monto;

                                // Once the amount is used up, later payments lose 0 and are
                                // skipped as unchanged; a payment already at 0 is still logged and
                                // removed.
                                if (pago.Monto >= monto_inicial_convertible)
                                {
                                    pago.Monto -= monto_inicial_convertible;
                                    monto_inicial_convertible = 0;
                                }
                                else
                                {
                                    monto_inicial_convertible -= pago.Monto;
                                    pago.Monto = 0;
                                }

                                decimal monto_act_efectivo = pago.Monto;

                                if (monto_act_efectivo == 0)
                                {
                                    pagos_modificados_por_retenciones.Add(new DocumentoPagoModificadoPorRetencion(medioPagoARBA.Id, pago.Mediopago.Id, monto_efectivo) { pago_quitado = pago });
                                    NuevaOrdenPago.Pagos.Remove(pago);
                                    continue;
                                }

                                if (monto_efectivo == monto_act_efectivo)
                                    continue;

                                try
                                {
                                    pagos_modificados_por_retenciones.Add(new DocumentoPagoModificadoPorRetencion(medioPagoARBA.Id, pago.Mediopago.Id, monto_efectivo));
                                }
                                catch
                                {

                                }
                            }

                            // If cash could not absorb it all, the withholding is grossed up.
                            // Example: rate 3 and base 970 give 3 × 970 / 97 = 30.
                            if (monto_inicial_convertible > 0)
                            {
                                monto_act = Utils.redondear(alicuota_retencion_iibb_bsas * monto_convertible / (new decimal(100) - alicuota_retencion_iibb_bsas), Configuracion.Parametros.Decimales_n, false);
                            }
                        }

                        // No superar el total de retenciones que corresponde a los documentos
                        decimal total_retenido = total_retenciones_previas + monto_act;
                        // Keeps the earlier withholdings plus this one within the cap. Example:
                        // earlier 10, new 30 and cap 35 give an excess of 5, leaving 25.
                        if (total_retenido > total_retenciones)
                        {
                            decimal exceso = total_retenido - total_retenciones;
                            monto_act -= exceso;
                        }

                        if (total_con_retencion > total_a_pagar)
                        {
                            // Example: non-ARBA sum 1000 plus withholding 30 against 1000 to pay
                            // gives 30 to take out of cash. The cuts are logged exactly as in the
                            // branch above.
                            decimal monto_a_convertir = total_con_retencion - total_a_pagar;

                            foreach (DocumentoPago pago in pagosEfectivo)
                            {
                                decimal monto_pago = pago.Monto;

                                if (pago.Monto >= monto_a_convertir)
                                {
                                    pago.Monto -= monto_a_convertir;
                                    monto_a_convertir = 0;
                                }
                                else
                                {
                                    monto_a_convertir -= pago.Monto;
                                    pago.Monto = 0;
                                }

                                decimal monto_pago_act = pago.Monto;

                                if (monto_pago_act == 0)
                                {
                                    pagos_modificados_por_retenciones.Add(new DocumentoPagoModificadoPorRetencion(medioPagoARBA.Id, pago.Mediopago.Id, monto_pago) { pago_quitado = pago });
                                    NuevaOrdenPago.Pagos.Remove(pago);
                                    continue;
                                }

                                if (monto_pago == monto_pago_act)
                                    continue;

                                try
                                {
                                    pagos_modificados_por_retenciones.Add(new DocumentoPagoModificadoPorRetencion(medioPagoARBA.Id, pago.Mediopago.Id, monto_pago));
                                }
                                catch
                                {

                                }
                            }

                            if (monto_a_convertir > 0)
                            {
                                // Same gross-up as above, applied when cash could not cover the
                                // excess.
                                monto_act = Utils.redondear(alicuota_retencion_iibb_bsas * monto_convertible / (new decimal(100) - alicuota_retencion_iibb_bsas), Configuracion.Parametros.Decimales_n, false);
                            }
                        }

                        // The amount given to the constructor is replaced by the final one, after
                        // gross-up and cap.
                        doc_pago_arba.Monto = monto_act;

                        NuevaOrdenPago.Pagos.Add(doc_pago_arba);
                        // These moves mirror the removal in step 2.
                        NuevaOrdenPago.Total += monto_act;
                        SaldoPorImputar += monto_act;
                        SaldoNuevo -= monto_act;
                    }
                }
            }
            catch { } // Ignorar errores en la conversión segura

            // PASO 6: Restaurar los pagos no ARBA
            foreach (DocumentoPago pago in pagosNoARBA)
            {
                // The held-out withholdings go back with the same amounts taken out in step 3,
                // added back after the ARBA payment.
                NuevaOrdenPago.Pagos.Add(pago);
                NuevaOrdenPago.Total += pago.Monto;
                SaldoPorImputar += pago.Monto;
                SaldoNuevo -= pago.Monto;
            }

            // PASO 7: Simular todas las imputaciones
            ImputarPagos();
            deseleccionarRowsPagos();
            return;
        }
    }
}
