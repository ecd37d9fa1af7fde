/*
 * Works out the provincial gross-income (IIBB) withholding rate for the payee of a new payment
 * order, then applies the matching withholdings. RevisarAlicuotaIIBB fills the shared fields
 * esta_en_padron_iibb and alicuota_retencion_iibb_bsas. It does this by searching the tax registry
 * (padrón) of one particular agent province, or by falling back to that province's own rate.
 * AplicarRetencionesAutomaticas must run afterwards, since it reads that rate to decide whether to
 * apply withholdings and show a notice.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using System.Data;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos.AFIP;
using Support;

namespace DeltaGestion.GUI
{
    public partial class frmNuevaOrdenDePago : FormEx
    {
        private void RevisarAlicuotaIIBB()
        {
            // When the skip flag is set, both fields keep their values from the previous run.
            if (_omitir_revision_alicuota_iibb) return;

            // Reset the registry flag and the rate first, so a previous payee's result can't carry
            // over when nothing is found.
            esta_en_padron_iibb = IntConstants.Get(215532) != 0;
            alicuota_retencion_iibb_bsas = decimal.Zero;

            if (provincias_agentes != null && provincias_agentes.Count() > 0)
            {
                // The default id is used unless the CUIT text is long enough. In that case a
                // failed TryParse leaves the id at 0, since the out value is zeroed on failure.
                long agente_retencion_id = IntConstants.Get(215536);
                if (!string.IsNullOrEmpty(txtCUIT.Text))
                {
                    if (txtCUIT.Text.Length >= IntConstants.Get(215540))
                    {
                        long.TryParse(txtCUIT.Text, out agente_retencion_id);
                    }
                }

                foreach (Provincia _p in provincias_agentes)
                {
                    // A fresh record, so the Id check below sees an empty result when the lookup
                    // is skipped.
                    RegistroPadron r = new RegistroPadron();
                    try
                    {
                        if (_p.Nombre == ResourceStrings.GetString(74178))
                        {
                            bool puro_cordoba_no_acepto_bonaerense = IntConstants.Get(215544) != 0;
                            bool encontrado_en_padron = false;
                            DateTime fecha_padron = Configuracion.FechaActual;
                            // Looks up the payee by date, starting with today. On a miss, unless a
                            // current registry exists, it retries with the start date of the most
                            // recent loaded registry.
                            while (true)
                            {
                                if (agente_retencion_id > IntConstants.Get(215548))
                                {
                                    r = PadronIIBBNegocio.ObtenerAlicuota(ResourceStrings.GetString(34342), fecha_padron, agente_retencion_id, _p);
                                }
                                if (r.Id > IntConstants.Get(215552))
                                {
                                    esta_en_padron_iibb = IntConstants.Get(215556) != 0;
                                    alicuota_retencion_iibb_bsas = r.Alicuota;
                                    encontrado_en_padron = true;
                                    break;
                                }

                                // The flag is read from a constant before the first pass and
                                // re-read before each retry, so it can end the loop after a retry.
                                if (puro_cordoba_no_acepto_bonaerense) { break; }

                                // A registry valid for today makes the miss final, since there is
                                // no older registry to fall back to.
                                if (PadronIIBBNegocio.PadronVigente(ResourceStrings.GetString(34342), Configuracion.FechaActual, _p)) { break; }

                                RegistroPadron r_viejo = PadronIIBBNegocio.PadronMasReciente(ResourceStrings.GetString(34342), _p);
                                // With no registry loaded at all, there is nothing to retry
                                // against.
                                if (r_viejo.Id <= IntConstants.Get(215560)) break;
                                fecha_padron = r_viejo.Vigencia_desde;

                                puro_cordoba_no_acepto_bonaerense = IntConstants.Get(215564) != 0;
                            }

                            if (!encontrado_en_padron && agente_retencion_id > IntConstants.Get(215568))
                            {
                                if (NuevaOrdenPago.Entidad != null)
                                {
                                    if (NuevaOrdenPago.Entidad.Provincia != null)
                                    {
                                        if (NuevaOrdenPago.Entidad.Provincia.Id > IntConstants.Get(215572))
                                        {
                                            Configuracion._InscripcionTributariaID_AR taxpayer_id_type = (Configuracion._InscripcionTributariaID_AR)Convert.ToInt64(NuevaOrdenPago.Entidad.Tipo_inscripcion);
                                            int tipo_inscripcion = (int)taxpayer_id_type;

                                            // Accepts two registration-type ranges, each from a
                                            // base value up to base plus a span.
                                            if ((tipo_inscripcion >= IntConstants.Get(215576) && tipo_inscripcion - IntConstants.Get(215576) <= IntConstants.Get(215580))
                                                || (tipo_inscripcion >= IntConstants.Get(215584) && tipo_inscripcion - IntConstants.Get(215584) <= IntConstants.Get(215588)))
                                            {
                                                // The province's own rate applies only when this
                                                // agent province is the payee's province.
                                                if (_p.Id.Equals(NuevaOrdenPago.Entidad.Provincia.Id))
                                                {
                                                    alicuota_retencion_iibb_bsas = _p.Alicuota_r;

                                                }
                                            }

                                        }
                                    }
                                }

                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are logged per province and the loop goes on, so the rate stays
                        // at whatever was set before the failure.
                        Configuracion.GrabarLogError("Error al revisar Alicuota IIBB" + Environment.NewLine + ex.ToString(), (IntConstants.Get(215592) != 0));
                    }
                }
            }
        }

        /// <summary>
        /// Depends on RevisarAlicuotaIIBB having set alicuota_retencion_iibb_bsas first. The
        /// withholdings are applied only when that rate is not zero.
        /// </summary>
        private void AplicarRetencionesAutomaticas(bool alerta_retencion_aplicada = true)
        {
            foreach (Provincia _p in provincias_agentes)
            {
                if (_p.Nombre == ResourceStrings.GetString(74178))
                {
                    // A zero rate means neither a registry hit nor the fallback supplied one, so
                    // no withholding is applied.
                    if (alicuota_retencion_iibb_bsas != decimal.Zero)
                    {
                        AplicarRetencionesARBA_Fixed(_p);

                        // Callers pass false to apply the withholdings without showing the dialog.
                        if (alerta_retencion_aplicada)
                        {
                            DialogResult resultado = MessageBox.Show(this, "Se aplicaron retenciones " + _p.Nombre + ", según Padrón ARBA vigente." + Environment.NewLine + Environment.NewLine + "¿Desea recalcular?", "Retenciones IIBB", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        }
                    }
                }
            }
        }
    }
}
