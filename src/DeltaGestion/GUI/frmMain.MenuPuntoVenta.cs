/*
 * Handles the point-of-sale menu items of the main form, plus a few form-level event handlers.
 * Each point-of-sale handler first gets a workstation number from the clicked menu item's Tag
 * through procesarClickMenuPuntoVenta, and treats zero or less as no usable point of sale. The
 * fiscal-printer handlers (X and Z closings, Z audit report) confirm or ask for input, disable the
 * menu item, and show a progress form fed by ImpresoraFiscal events. They then run the printer
 * call on a new thread, and Impresora_TareaFinalizada re-enables the item on the UI thread. The
 * other handlers open MDI child forms for the chosen point of sale, and the last methods react to
 * data changes, activation, company selection and the issuer's VAT status.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using System.Net.NetworkInformation;
using DeltaGestion.Objetos;
using DeltaGestion.Objetos.AFIP;
using DeltaGestion.Negocio;
using System.Web;
using ExcelLibrary.SpreadSheet;

namespace DeltaGestion.GUI
{
    public partial class frmMain : FormEx
    {
        #region Auxiliares
        /// <summary>
        /// Runs an X closing on the fiscal printer of the point of sale in the menu item's Tag. It
        /// returns without doing anything unless the user answers Yes.
        /// </summary>
        private void CierreX_Click(object sender, EventArgs e)
        {

            short workstation = procesarClickMenuPuntoVenta(sender);
            if (workstation > 0)
            {

                var pventa = new PuntoVenta(workstation);

                // The enum value is cast to char, so the prompt shows its character. The log entry
                // below concatenates the enum itself and so records the member name.
                if (this.ShowMessage("Confirma cierre " + (char)Documento.TipoDocum.CierreX + " del P.Venta " + pventa.Numero + "?", "Menu Cierre y totales. Confirmar.", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

                Utils.SetCursor(Cursors.WaitCursor);
                ((ToolStripMenuItem)sender).Enabled = false;
                // Processes pending UI messages so the disabled item and wait cursor show before
                // the printer work is set up.
                Application.DoEvents();
                Utils.SetCursor(Cursors.WaitCursor);
                Configuracion.GrabarLog("Solicita emision cierre " + Documento.TipoDocum.CierreX, Configuracion.SenderLog.SistemaGestion, GravedadLog.INFO);

                // The menu item is passed as sender so it can come back through TareaFinalizada
                // and be re-enabled there.
                ImpresoraFiscal impresora = new ImpresoraFiscal(pventa, sender);
                frmTrabajando tr = new frmTrabajando("Según el modelo de la máquina fiscal esto puede tomar varios minutos");
                impresora.NuevoEstado += new ImpresoraFiscal.DelegadoNuevoEstado(tr.actualizarEstado);
                impresora.TareaFinalizada += new ImpresoraFiscal.DelegadoTareaFinalizada(tr.tareaFinalizada);
                // Both the progress form and this form subscribe to TareaFinalizada, so one finish
                // event closes out progress and restores the menu.
                impresora.TareaFinalizada += new ImpresoraFiscal.DelegadoTareaFinalizada(Impresora_TareaFinalizada);
                Utils.MDIForm(this, tr, 0, 0, true);

                // The printer call runs on its own thread so the UI stays responsive while the
                // machine works; events are therefore raised off the UI thread.
                ThreadStart ts = new ThreadStart(impresora.pedirCierreX);
                new Thread(ts).Start();
            }
        }

        /// <summary>
        /// Same flow as the X closing, with a Z closing requested through pedirCierreZ.
        /// </summary>
        private void CierreZ_Click(object sender, EventArgs e)
        {
            short workstation = procesarClickMenuPuntoVenta(sender);
            if (workstation > 0)
            {

                var pventa = new PuntoVenta(workstation);
                if (this.ShowMessage("Confirma cierre " + (char)Documento.TipoDocum.CierreZ + " del P.Venta " + pventa.Numero + "?", "Menu Cierre y totales. Confirmar.", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

                Utils.SetCursor(Cursors.WaitCursor);
                ((ToolStripMenuItem)sender).Enabled = false;
                Application.DoEvents();
                Utils.SetCursor(Cursors.WaitCursor);
                Configuracion.GrabarLog("Solicita emision cierre " + Documento.TipoDocum.CierreZ, Configuracion.SenderLog.SistemaGestion, GravedadLog.INFO);
                ImpresoraFiscal impresora = new ImpresoraFiscal(pventa, sender);
                frmTrabajando tr = new frmTrabajando("Según el modelo de la máquina fiscal esto puede tomar varios minutos");
                impresora.NuevoEstado += new ImpresoraFiscal.DelegadoNuevoEstado(tr.actualizarEstado);
                impresora.TareaFinalizada += new ImpresoraFiscal.DelegadoTareaFinalizada(tr.tareaFinalizada);
                impresora.TareaFinalizada += new ImpresoraFiscal.DelegadoTareaFinalizada(Impresora_TareaFinalizada);
                Utils.MDIForm(this, tr, 0, 0, true);
                ThreadStart ts = new ThreadStart(impresora.pedirCierreZ);
                new Thread(ts).Start();
            }
        }

        private void InformeAuditoriaZ_Click(object sender, EventArgs e)
        {
            short workstation = procesarClickMenuPuntoVenta(sender);
            if (workstation > 0)
            {

                var pventa = new PuntoVenta(workstation);

                // An empty result is taken as a cancelled dialog.
                string x = Utils.ShowInputDialog("Impresion de informe de cierre de lote", true, "", 100, 6);
                if (string.IsNullOrEmpty(x)) // fue cancelado
                    return;

                int nro_cierre_z;
                // Only a positive integer is accepted: "15" gives 15, while "0", "-3" or "abc"
                // show the warning and stop.
                if (!int.TryParse(x, out nro_cierre_z) || nro_cierre_z <= 0)
                {
                    ShowMessage("No se ingresó correctamente el número de cierre Z", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Utils.SetCursor(Cursors.WaitCursor);
                ((ToolStripMenuItem)sender).Enabled = false;
                Application.DoEvents();
                Utils.SetCursor(Cursors.WaitCursor);

                // Unlike the closings, the printer is built with an extra false argument and no
                // log entry is written before the request.
                ImpresoraFiscal impresora = new ImpresoraFiscal(pventa, sender, false);
                frmTrabajando tr = new frmTrabajando("Según el modelo de la máquina fiscal esto puede tomar varios minutos");
                impresora.NuevoEstado += new ImpresoraFiscal.DelegadoNuevoEstado(tr.actualizarEstado);
                impresora.TareaFinalizada += new ImpresoraFiscal.DelegadoTareaFinalizada(tr.tareaFinalizada);
                impresora.TareaFinalizada += new ImpresoraFiscal.DelegadoTareaFinalizada(Impresora_TareaFinalizada);
                Utils.MDIForm(this, tr, 0, 0, true);
                // The lambda captures the already validated closing number for the background
                // thread.
                ThreadStart ts = new ThreadStart(() => impresora.imprimirInformeAuditoriaZ(nro_cierre_z));
                new Thread(ts).Start();
            }
        }

        private void VerDocumento_Click(object sender, EventArgs e)
        {
            short workstation = procesarClickMenuPuntoVenta(sender);
            if (workstation > 0)
            {

                var pventa = new PuntoVenta(workstation);


                // This form, not the menu item, is the sender here, and no TareaFinalizada handler
                // is attached, so no menu item is disabled or re-enabled.
                ImpresoraFiscal imp = new ImpresoraFiscal(pventa, this);
                
                List<Documento> x= imp.ObtenerDocumentosFiscales(Documento.TipoDocum.Factura, "0000", 1, 10);
            }
        }

        /// <summary>
        /// Called from the printer thread; Invoke runs the re-enable on the UI thread that owns the
        /// menu.
        /// </summary>
        void Impresora_TareaFinalizada(object sender)
        {
            // Rehabilito menú desde el thread principal
            this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                {

                    // The sender is the menu item that the closing handlers disabled; any other
                    // sender throws here and is only logged, so the UI thread is not brought down.
                    try
                    {
                        ((ToolStripMenuItem)(sender)).Enabled = true;
                    }
                    catch (Exception ex)
                    {
                        // Logs the failure with the form's type and name instead of rethrowing.
                        Configuracion.GrabarLogError("Excepción al rehabilitar menu:" + ex.Message + " " + this.GetType().FullName + " " + this.Name);
                    };
                }));

        }

        #endregion

        private void InformeSemanal_Click(object sender, EventArgs e)
        {
            // Opens the weekly report download for the tagged point of sale.
            short workstation = procesarClickMenuPuntoVenta(sender);
            if (workstation > 0)
            {
                DescargarInformeSemanal(new PuntoVenta(workstation));
            }
        }

        public void DescargarInformeSemanal(PuntoVenta pventa)
        {
            // Only points of sale whose printer id matches HASAR_2G_ELECTRONICA get a window; any
            // other printer model does nothing.
            if (pventa.Id_impresora_fiscal == ImpresoraFiscal.HASAR_2G_ELECTRONICA)
            {
                Utils.MDIForm(this, frmReporteElectronicoNTHasar.GetInstance(pventa), 0, frmMain.espacioVertical, true);

            };
        }

        private void AutPendientes_Click(object sender, EventArgs e)
        {
            short workstation = procesarClickMenuPuntoVenta(sender);
            if (workstation > 0)
            {
                // The pending-authorisation form is obtained by workstation number, not by a
                // PuntoVenta object.
                frmDocumentosAutPendiente frmAutPendientes = frmDocumentosAutPendiente.GetInstance(workstation);
                Utils.MDIForm(this, frmAutPendientes, 0, frmMain.espacioVertical, true);
            }
        }

        private void Alta_documento_Click(object sender, EventArgs e)
        {
            short workstation = procesarClickMenuPuntoVenta(sender);
            if (workstation > 0)
            {

                PuntoVenta pv = new PuntoVenta(workstation);
                frmAltaDocumento frmAlta = frmAltaDocumento.GetInstance(pv, null);
                Utils.MDIForm(this, frmAlta, 0, frmMain.espacioVertical, true);
            }
            else
            {
                // Reached when the Tag is missing, not numeric, zero or negative.
                ShowMessage("No hay puntos de venta disponibles para este sector", "Menu alta documentos.");
            }
        }

        private void Baja_documento_Click(object sender, EventArgs e)
        {
            short workstation = procesarClickMenuPuntoVenta(sender);
            if (workstation > 0)
            {
                PuntoVenta pv = new PuntoVenta(workstation);
                frmBajaDocumento frmBaja = frmBajaDocumento.GetInstance(pv, null);
                Utils.MDIForm(this, frmBaja, 0, frmMain.espacioVertical, true);
            }
            else
            {
                ShowMessage("No hay puntos de venta disponibles para este sector", "Menu alta documentos.");
            };
        }

        /// <summary>
        /// Returns 0 when the sender is not a menu item, the Tag is null or the Tag text does not
        /// parse as a short. TryParse also leaves 0 on failure, so a Tag of "3" gives 3 and "abc"
        /// gives 0. A Tag like "-2" parses to -2, which callers reject with their greater-than-zero
        /// check.
        /// </summary>
        private short procesarClickMenuPuntoVenta(object sender)
        {
            short workstation = 0;
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem currentMenu = ((ToolStripMenuItem)sender);
                if (currentMenu.Tag != null)
                {
                    bool parsed = short.TryParse(currentMenu.Tag.ToString(), out workstation);
                }
            };

            return workstation;
        }
        
        void DatosGenerales_datosModificados(DatosGenerales.TipoDeDato dato)
        {
            // Any change in general data refreshes both the fiscal and the province menus; which
            // data changed is not looked at.
            habilitarMenuFiscal(true);
            habilitarMenuProvincias();
        }

        void FrmActiva_ResultadoActivacion(bool activado)
        {
            Application.DoEvents();
            // The system is started again only after a successful activation.
            if (activado)
            {
                IniciarSistema(true);
            }
        }

        void Configuracion_empresaSeleccionada(bool cierraSesion = false)
        {
            // Marshals onto the UI thread, then opens a fresh main menu form; this form is
            // disposed only when the selection also closes the session.
            this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
            {
                new frmMainMenu().Show();
                if (cierraSesion)
                    this.Dispose();
            }));
        }


        /// <summary>
        /// The sales VAT book and internal taxes menus are shown only when the VAT status allows
        /// itemising VAT; the VAT books keep the visibility the user's level gave them, which the
        /// purchases book holds.
        /// </summary>
        private void diferenciarMenuSegunTipoEmisor()
        {
            if (DocumentoNegocio.puedoDiscriminarIVA(DatosGenerales.TipoIVA))
            {
                // Available reflects the purchases item's own setting even while its parent menu
                // is closed, whereas Visible would read false then.
                libroDeIVAVentasToolStripMenuItem.Visible = libroDeIVAComprasToolStripMenuItem.Available;
                impuestosInternosToolStripMenuItem.Visible = true;
            }
            else
            {
                libroDeIVAVentasToolStripMenuItem.Visible = false;
                impuestosInternosToolStripMenuItem.Visible = false;
            }
        }
    }
}
