/*
 * Drives the printing and fiscal-printer part of the point-of-sale configuration form, working on
 * the shared `pventa` record and the `cargandoFormulario` flag. Choosing a fiscal printer kind
 * shows or hides the settings controls according to per-kind "1" flags read from `Config`, then
 * stores the chosen printer id. Choosing a document type reloads the four numbering boxes from
 * `pventa.Impresos`, and typing in a box sends the parsed number back through
 * `PuntoVentaNegocio.ActualizarNdeImpreso`. The Leave and TextChanged handlers copy one field into
 * `pventa` and save it with `ActualizarPuntoVenta`. Every saving path returns early while
 * `cargandoFormulario` is set, so filling the form at load time writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI 
{                
    public partial class frmConfigurarPuntoVenta : FormEx
    {
        /// <summary>
        /// Sets visibility first and saves second, so the controls are laid out correctly during
        /// form loading even though nothing is saved then.
        /// </summary>
        private void cmbImpresoraFiscal_SelectedValueChanged(object sender, EventArgs e)
        {
            // The pattern check skips the visibility update when nothing is selected or the item
            // is not a short/string pair, leaving the controls as they were.
            if (cmbImpresoraFiscal.SelectedItem is KeyValuePair<short, string>)
            {
                // Each handled case assigns the same nine controls, so a switch between kinds
                // overwrites every visibility state the previous kind set. Keys other than 0 to 3
                // change nothing.
                switch (((KeyValuePair<short, string>)cmbImpresoraFiscal.SelectedItem).Key)
                {
                    // Key 0 reads the FISCAL_* family of "en uso" flags. A control shows only when
                    // its flag is exactly "1", so any other value, including a missing one, hides
                    // it.
                    case 0: //System.Const.eImpresoraFiscal.impresoraNinguna
                        gbxPuntoFiscal_IP.Visible = Config.Valor(Config.eConfiguracion.FISCAL_HOST_IP_EN_USO) == "1";
                        gbxPuntoFiscal_PuertoWS.Visible = Config.Valor(Config.eConfiguracion.FISCAL_HOST_PUERTO_EN_USO) == "1";
                        gbxPuntoFiscal_PuertoCOM.Visible = Config.Valor(Config.eConfiguracion.FISCAL_NUMERO_DE_PUERTO_EN_USO) == "1";
                        gbxClaveRespaldo.Visible = Config.Valor(Config.eConfiguracion.FISCAL_CLAVE_RESPALDO_EN_USO) == "1";
                        gbxModelo.Visible = Config.Valor(Config.eConfiguracion.FISCAL_MODELO_EN_USO) == "1";
                        chkFiscal_ImprimirDuplicado.Visible = Config.Valor(Config.eConfiguracion.FISCAL_MOSTRAR_IMPRIMIR_DUPLICADO_EN_USO) == "1";
                        chkGrabarLog.Visible = Config.Valor(Config.eConfiguracion.FISCAL_MOSTRAR_GRABAR_LOG_EN_USO) == "1";
                        chkForzarCierreZ.Visible = Config.Valor(Config.eConfiguracion.FISCAL_MOSTRAR_FORZAR_CIERRE_Z_EN_USO) == "1";
                        numCopiasExtras.Visible = Config.Valor(Config.eConfiguracion.FISCAL_MOSTRAR_COPIAS_EXTRAS_EN_USO) == "1";
                        break;
                    // Keys 1 and 3 fall through to the same block and share the HASAR_* flag
                    // family.
                    case 1: //System.Const.eImpresoraFiscal.impresoraNhasar, 
                    case 3: //System.Const.eImpresoraFiscal.impresoraBixolon
                            gbxPuntoFiscal_IP.Visible = Config.Valor(Config.eConfiguracion.HASAR_HOST_IP_EN_USO) == "1";
                            gbxPuntoFiscal_PuertoWS.Visible = Config.Valor(Config.eConfiguracion.HASAR_HOST_PUERTO_EN_USO) == "1";
                            gbxPuntoFiscal_PuertoCOM.Visible = Config.Valor(Config.eConfiguracion.HASAR_NUMERO_DE_PUERTO_EN_USO) == "1";
                            chkFiscal_ImprimirDuplicado.Visible = Config.Valor(Config.eConfiguracion.HASAR_MOSTRAR_IMPRIMIR_DUPLICADO_EN_USO) == "1";
                            gbxModelo.Visible = Config.Valor(Config.eConfiguracion.HASAR_MODELO_EN_USO) == "1";                        
                            chkGrabarLog.Visible = Config.Valor(Config.eConfiguracion.HASAR_MOSTRAR_GRABAR_LOG_EN_USO) == "1";
                            chkForzarCierreZ.Visible = Config.Valor(Config.eConfiguracion.HASAR_MOSTRAR_FORZAR_CIERRE_Z_EN_USO) == "1";
                            gbxClaveRespaldo.Visible = Config.Valor(Config.eConfiguracion.HASAR_CLAVE_RESPALDO_EN_USO) == "1";
                            numCopiasExtras.Visible = Config.Valor(Config.eConfiguracion.HASAR_MOSTRAR_COPIAS_EXTRAS_EN_USO) == "1";
                            break;
                    case 2: // System.Const.eImpresoraFiscal.impresoraTicketar
                        gbxPuntoFiscal_IP.Visible = Config.Valor(Config.eConfiguracion.TICKETAR_HOST_IP_EN_USO) == "1";
                        gbxPuntoFiscal_PuertoWS.Visible = Config.Valor(Config.eConfiguracion.TICKETAR_HOST_PUERTO_EN_USO) == "1";
                        gbxPuntoFiscal_PuertoCOM.Visible = Config.Valor(Config.eConfiguracion.TICKETAR_NUMERO_DE_PUERTO_EN_USO) == "1";
                        gbxModelo.Visible = Config.Valor(Config.eConfiguracion.TICKETAR_MODELO_EN_USO) == "1";
                        chkFiscal_ImprimirDuplicado.Visible = Config.Valor(Config.eConfiguracion.TICKETAR_MOSTRAR_IMPRIMIR_DUPLICADO_EN_USO) == "1";
                        chkGrabarLog.Visible = Config.Valor(Config.eConfiguracion.TICKETAR_MOSTRAR_GRABAR_LOG_EN_USO) == "1";
                        chkForzarCierreZ.Visible = Config.Valor(Config.eConfiguracion.TICKETAR_MOSTRAR_FORZAR_CIERRE_Z_EN_USO) == "1";
                        gbxClaveRespaldo.Visible = Config.Valor(Config.eConfiguracion.TICKETAR_CLAVE_RESPALDO_EN_USO) == "1";
                        numCopiasExtras.Visible = Config.Valor(Config.eConfiguracion.TICKETAR_MOSTRAR_COPIAS_EXTRAS_EN_USO) == "1";
                        break;
                }
            }
            // Returning here, after the visibility update, keeps the initial selection made while
            // loading from being saved.
            if(cargandoFormulario)
               return;

            try
            {
                // The cast below is not guarded by a pattern check, so an unexpected item type
                // throws and the empty catch drops it. Key 0 is never stored: choosing it leaves
                // `Id_impresora_fiscal` at its previous value.
                if (cmbImpresoraFiscal.SelectedItem != null)
                    if ((((KeyValuePair<short, string>)cmbImpresoraFiscal.SelectedItem).Key) > 0)
                    {
                        pventa.Id_impresora_fiscal = (((KeyValuePair<short, string>)cmbImpresoraFiscal.SelectedItem).Key);
                        PuntoVentaNegocio.ActualizarPuntoVenta(pventa, false); //actualizo el id de impresora fiscal en la base de datos de información local 
                    }
            }
            catch { }
        }

        private void cmbImpresos_SelectedValueChanged(object sender, EventArgs e)
        {            
            // `LeerImpresosPuntoVentaActual` casts `SelectedValue` without checking it, so this
            // guard keeps a null or other value from reaching that cast.
            if (cmbImpresos.SelectedValue is DeltaGestion.Objetos.Documento.TipoDocum)
            {
                LeerImpresosPuntoVentaActual();
            }            
        }
        
        private void txtImpreso1_KeyUp(object sender, KeyEventArgs e)
        {
            // For CuentaCorriente the first box holds the Presupuesto_CtaCte number; for every
            // other type it holds the number for letter A, matching the label set in
            // LeerImpresosPuntoVentaActual.
            if ((Objetos.Documento.TipoDocum)cmbImpresos.SelectedValue == Objetos.Documento.TipoDocum.CuentaCorriente)
            {
                ActualizarNumeroImpresoEnLista(Const.Imp.Letra.Presupuesto_CtaCte, txtImpreso_Letra1.Text);
            }
            else
            {
                ActualizarNumeroImpresoEnLista(Const.Imp.Letra.A, txtImpreso_Letra1.Text);
            }
        }



        /// <summary>
        /// Boxes 2, 3 and 4 always map to letters B, C and OrdenDePago, whatever the document type.
        /// </summary>
        private void txtImpreso2_KeyUp(object sender, KeyEventArgs e)
        {
            ActualizarNumeroImpresoEnLista(Const.Imp.Letra.B, txtImpreso_Letra2.Text);
        }

        private void txtImpreso3_KeyUp(object sender, KeyEventArgs e)
        {
            ActualizarNumeroImpresoEnLista(Const.Imp.Letra.C, txtImpreso_Letra3.Text);
        }

        private void txtImpreso4_KeyUp(object sender, KeyEventArgs e)
        {
            ActualizarNumeroImpresoEnLista(Const.Imp.Letra.OrdenDePago, txtImpreso_Letra4.Text);
        }

        /// <summary>
        /// `int.TryParse` writes 0 on failure, so empty or non-numeric text such as "12a" is stored
        /// as 0, and "0045" becomes 45.
        /// </summary>
        private void ActualizarNumeroImpresoEnLista(string letra, string numero)
        {
            int n = Const.CERO;
            int.TryParse(numero, out n);
            ActualizarNumeroImpresoEnLista(cmbImpresos.SelectedValue, letra, n);
        }

        /// <summary>
        /// Takes the document type as an object so the caller can pass `SelectedValue` straight
        /// through. The update is skipped when no document type is selected or `pventa.Impresos` is
        /// null.
        /// </summary>
        private void ActualizarNumeroImpresoEnLista(object tipo_documento, string letra, int numero)
        {
            if (tipo_documento is Objetos.Documento.TipoDocum)
            {
                if (pventa.Impresos != null)
                {
                    PuntoVentaNegocio.ActualizarNdeImpreso(
                        pventa, 
                        (Objetos.Documento.TipoDocum)tipo_documento, 
                        letra, 
                        numero);

                }
            }
        }

        private void btnLeerImpresos_Click(object sender, EventArgs e)
        {
            LeerImpresosDesdeOrigen();
        }

        /// <summary>
        /// The Leave and change handlers in this file have already saved their fields through
        /// `ActualizarPuntoVenta`, so accepting only closes the form.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Fires on focus loss rather than on every keystroke, so each edit is saved once. Any
        /// failure while saving is swallowed and the text box keeps its value.
        /// </summary>
        private void txtElectronicoClave_Leave(object sender, EventArgs e)
        {
            if (cargandoFormulario)
                return;

            try
            {
                // The text goes through `Utils.eText` before it is stored on `pventa`.
                pventa.Clave_electronica = Utils.eText(txtElectronicoClave.Text);
                PuntoVentaNegocio.ActualizarPuntoVenta(pventa, true);
            }
            catch { }

        }

        private void txtClaveRespaldo_Leave(object sender, EventArgs e)
        {
            if (cargandoFormulario)
                return;

            try
            {
                pventa.Clave_electronica = Utils.eText(txtClaveRespaldo.Text);
                PuntoVentaNegocio.ActualizarPuntoVenta(pventa, true);
            }
            catch { }

        }

        /// <summary>
        /// `short.TryParse` writes 0 for text that is not a number in -32768..32767, so "70000" or
        /// "abc" saves port 0.
        /// </summary>
        private void txtFiscal_PuertoWS_Leave(object sender, EventArgs e)
        {
            if (cargandoFormulario)
                return;

            try
            {
                short i = (short)Const.CERO;
                short.TryParse(txtFiscal_PuertoWS.Text, out i);
                pventa.Host_puerto = i;
                PuntoVentaNegocio.ActualizarPuntoVenta(pventa, true);
            }
            catch { }
        }

        /// <summary>
        /// The IP text is stored exactly as typed. No format check is made here.
        /// </summary>
        private void txtFiscal_IP_Leave(object sender, EventArgs e)
        {
            if (cargandoFormulario)
                return;

            try
            {
                pventa.Host_ip = txtFiscal_IP.Text;
                PuntoVentaNegocio.ActualizarPuntoVenta(pventa, true);
            }
            catch { }
        }

        /// <summary>
        /// Runs on every text change, so each keystroke or dropdown pick saves the point of sale
        /// again.
        /// </summary>
        private void cmbElectronicoImpresora_TextChanged(object sender, EventArgs e)
        {
            if (cargandoFormulario)
                return;

            try
            {
                // Text that `Utils.isEmpty` treats as empty is stored as `string.Empty` rather
                // than as the raw text.
                if (!Utils.isEmpty(cmbElectronicoImpresora.Text))
                {
                    pventa.Impresora_local = cmbElectronicoImpresora.Text;
                }
                else
                {
                    pventa.Impresora_local = string.Empty;
                }
                PuntoVentaNegocio.ActualizarPuntoVenta(pventa, true);
            }
            catch { }
        }


        /// <summary>
        /// Clearing the four boxes first means a letter with no stored entry shows blank instead of
        /// the previous document type's number.
        /// </summary>
        private void LeerImpresosPuntoVentaActual()
        {
            txtImpreso_Letra1.Text = string.Empty;
            txtImpreso_Letra2.Text = string.Empty;
            txtImpreso_Letra3.Text = string.Empty;
            txtImpreso_Letra4.Text = string.Empty;
            // CuentaCorriente uses only the first box, relabelled as Presupuesto_CtaCte, matching
            // the mapping in `txtImpreso1_KeyUp`. Every other type shows A, B, C and OrdenDePago.
            if ((DeltaGestion.Objetos.Documento.TipoDocum)cmbImpresos.SelectedValue == DeltaGestion.Objetos.Documento.TipoDocum.CuentaCorriente)
            {
                lblImpreso_Letra1.Text = Const.Imp.Letra.Presupuesto_CtaCte;
                lblImpreso_Letra2.Visible = false;
                lblImpreso_Letra3.Visible = false;
                lblImpreso_Letra4.Visible = false;
                txtImpreso_Letra2.Visible = false;
                txtImpreso_Letra3.Visible = false;
                txtImpreso_Letra4.Visible = false;
            }
            else
            {
                lblImpreso_Letra1.Text = Const.Imp.Letra.A;
                lblImpreso_Letra2.Visible = true;
                lblImpreso_Letra3.Visible = true;
                lblImpreso_Letra4.Visible = true;
                txtImpreso_Letra2.Visible = true;
                txtImpreso_Letra3.Visible = true;
                txtImpreso_Letra4.Visible = true;
            }


            // `Application.DoEvents` runs pending window messages, such as repaints of the
            // relabelled controls, before the list is read. Other queued events can also run at
            // this point.
            Application.DoEvents();
            if (pventa != null)
            {
                if (pventa.Impresos != null)
                {
                    // When the point of sale has no impresos, the boxes stay blank and the label
                    // and visibility set above are kept.
                    if (Sys.Count(pventa.Impresos) > Const.CERO)
                    {
                        // Keeps only entries whose stored short `Tipodocum` equals the selected
                        // enum value cast to short.
                        List<Impreso> impresos_filtrados =
                            pventa.Impresos.Where(
                                delegate(Impreso i)
                                {
                                    return i.Tipodocum ==
                                        (short)(DeltaGestion.Objetos.Documento.TipoDocum)cmbImpresos.SelectedValue;
                                }
                                ).ToList();

                        foreach (Impreso i in impresos_filtrados)
                        {

                            if ((Objetos.Documento.TipoDocum)cmbImpresos.SelectedValue ==
                                Objetos.Documento.TipoDocum.CuentaCorriente)
                            {
                                if (i.Letra == Const.Imp.Letra.Presupuesto_CtaCte)
                                {
                                    txtImpreso_Letra1.Text = i.Numero.ToString();
                                }

                                // Runs after each CuentaCorriente entry, so if any entry exists
                                // but none is Presupuesto_CtaCte, box 1 shows `Const.NUMERO1`. A
                                // later matching entry overwrites that default.
                                if (Utils.isEmpty(txtImpreso_Letra1.Text))
                                {
                                    txtImpreso_Letra1.Text = Const.NUMERO1;
                                }
                            }
                            else
                            {
                                // Entries with letters other than the four handled ones are
                                // ignored. If two entries share a letter, the one later in the
                                // list wins.
                                string letra = i.Letra;
                                if (letra == Const.Imp.Letra.A)
                                {
                                    txtImpreso_Letra1.Text = i.Numero.ToString();
                                }
                                else if (letra == Const.Imp.Letra.B)
                                {
                                    txtImpreso_Letra2.Text = i.Numero.ToString();
                                }
                                else if (letra == Const.Imp.Letra.C)
                                {
                                    txtImpreso_Letra3.Text = i.Numero.ToString();
                                }
                                else if (letra == Const.Imp.Letra.OrdenDePago)
                                {
                                    txtImpreso_Letra4.Text = i.Numero.ToString();
                                }
                            }
                        }
                        // Both branches set the fourth label and box from the same
                        // PUNTO_VENTAS_IMP_ORDEN_PAGO flag, so their visibility depends only on
                        // that flag. With the flag at "1", this also shows them for
                        // CuentaCorriente, after they were hidden above.
                        if (impresos_filtrados.Exists
                            (delegate(Impreso i)
                            {
                                return (i.Letra == Const.Imp.Letra.OrdenDePago);
                            })
                           )
                        {
                            lblImpreso_Letra4.Visible = (Config.Valor(Config.eConfiguracion.PUNTO_VENTAS_IMP_ORDEN_PAGO) == "1");
                            txtImpreso_Letra4.Visible = (Config.Valor(Config.eConfiguracion.PUNTO_VENTAS_IMP_ORDEN_PAGO) == "1");
                        }
                        else
                        {
                            lblImpreso_Letra4.Visible = (Config.Valor(Config.eConfiguracion.PUNTO_VENTAS_IMP_ORDEN_PAGO) == "1");
                            txtImpreso_Letra4.Visible = (Config.Valor(Config.eConfiguracion.PUNTO_VENTAS_IMP_ORDEN_PAGO) == "1");
                        }
                    }
                }
            }
        }
    }
}
