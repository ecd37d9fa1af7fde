/*
 * Menu handlers of the main MDI form open listing child forms through Utils.MDIForm, delete all
 * barcodes after a warning, and drive a padron import requested through an API action.
 * ImportarPadronAutomatico and ActualizarEstado run their bodies on the UI thread through Invoke.
 * ActualizarEstado sets status bar labels, tray icon text and button images for each service, and
 * hands services it does not handle itself to ServiceStatusContext. Alertar shows a message box
 * from a new thread, and the menu text box handlers select its text and enable its shortcuts.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ExcelLibrary.SpreadSheet;
using System.Threading;
using System.ServiceProcess;
using System.Management;
using DeltaGestion.Objetos;
using DeltaGestion.GUI;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmMain : FormEx
    {


        /// <summary>
        /// Deletes every barcode through CodigoBarrasArticuloNegocio.EliminarTodos, but only after
        /// the user confirms the warning.
        /// </summary>
        private void borrarCodigosBarra()
        {
            DialogResult advertencia;

            #region ADVERTENCIA
            advertencia = MessageBox.Show("Se recomienda realizar esta operación únicamente cuando se ingresan los codigos de barra por primera vez.", "Codigos de barra", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            #endregion ADVERTENCIA

            // Any result other than OK, including closing the dialog, returns before anything is
            // deleted.
            if (advertencia != DialogResult.OK)
            {
                return;
            }

            //si continua 
            CodigoBarrasArticuloNegocio.EliminarTodos();
            // Shown only if EliminarTodos returns without throwing.
            DialogResult final = MessageBox.Show("Datos borrados con éxito!.", "Codigos de barra", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        private void ingresarMercaderíaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            nuevoIngresoMercaderia(this);
        }

        private void detallePorFechaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listarFacturacionPorFecha();
        }

        private void listarFacturacionPorFecha()
        {
            // Each listing handler follows this pattern: the form's GetInstance result is passed
            // to Utils.MDIForm with this form, 0 and espacioVertical.
            Utils.MDIForm(this, frmListarDocumentos.GetInstance(), 0, espacioVertical);
        }


        private void totalesPorProvinciaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listarFacturacionPorProvincia();
        }

        private void listarFacturacionPorProvincia()
        {
            Utils.MDIForm(this, frmListarDocumentosPorProvincia.GetInstance(), 0, espacioVertical);
        }

        private void todosLosArtículosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listarFacturacionPorArticulo();
        }
        private void artículoPorDíaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listarFacturacionPorArticuloFechas();
        }

        private void listarFacturacionPorArticulo()
        {
            // The Todas type requests the listing for every article.
            Utils.MDIForm(this, frmListarDocumentosPorArticulo.GetInstance(frmListarDocumentosPorArticulo.ListadoVentasArticulo_Tipo.Todas), 0, espacioVertical);
        }

        private void listarFacturacionPorArticuloFechas()
        {
            Utils.MDIForm(this, frmListarDocumentosPorArticuloFechas.GetInstance(), 0, espacioVertical);
        }


        /// <summary>
        /// Invoke is synchronous and the dialog is modal, so the calling thread waits until the
        /// user closes the import dialog and any import finishes. The dialog is filled with the
        /// padron type, province and file path, and the file is read before it is shown. On OK,
        /// UPDATE imports onto the existing padron and REWRITE first deletes the province's padron.
        /// Any other action does nothing and leaves the dialog open.
        /// </summary>
        public void ImportarPadronAutomatico(PribeTiaAPIv1.APIAccion accion_pendiente, Provincia provincia, string tipo_padron, string ruta_padron)
        {

            this.Invoke(new MethodInvoker(() =>
            {
                DeltaGestion.GUI.frmImportarPadronDeAFIP dialog = DeltaGestion.GUI.frmImportarPadronDeAFIP.GetInstance();
                dialog.TipoImportacion = tipo_padron;
                dialog.txtProvincia.Text = provincia.Nombre;
                dialog.ProvinciaSeleccionada = provincia;


                dialog.txtPathArchivoImportar.Text = ruta_padron;
                dialog.LeerArchivoPadrón();

                DialogResult confirmimport;
                confirmimport = dialog.ShowDialog();

                if (confirmimport == DialogResult.OK)
                {
                    // The type passed to the import is read back from the dialog, so a change the
                    // user made there is used.
                    switch (accion_pendiente.Accion)
                    {
                        case PribeTiaAPIv1.APIAccion.UPDATE:
                            //Actualizar
                            PadronNegocio.ImportarProvincia(provincia, ruta_padron, dialog.TipoImportacion);
                            dialog.Close();
                            // Runs after the import, so the queued export covers the new padron
                            // state.
                            Objetos.Padron.ExportarTodosJSON();//encola exportación estado padrón
                            break;

                        case PribeTiaAPIv1.APIAccion.REWRITE:
                            //Reestablecer
                            PadronNegocio.EliminarPadronPorProvincia(provincia);
                            PadronNegocio.ImportarProvincia(provincia, ruta_padron, dialog.TipoImportacion);
                            dialog.Close();
                            Objetos.Padron.ExportarTodosJSON();//encola exportación estado padrón
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // On cancel the dialog is both closed and disposed.
                    dialog.Close();
                    dialog.Dispose();
                }
            }));



        }


        /// <summary>
        /// The message box runs on a new thread, so the caller continues without waiting for the
        /// user to press OK. The default icon is Hand.
        /// </summary>
        public void Alertar(string mensaje, string titulo, MessageBoxIcon icono_mensaje = MessageBoxIcon.Hand)
        {
            new System.Threading.Thread(() =>
            {
                MessageBox.Show(this, mensaje, titulo, MessageBoxButtons.OK, icono_mensaje);

            }).Start();
        }

        /// <summary>
        /// Any exception, including one thrown by Invoke, is caught and ignored, so a failed update
        /// leaves the status unchanged without notice.
        /// </summary>
        public void ActualizarEstado(frmMain.EstadoServicio_Nombre servicio, frmMain.EstadoServicio_Estado estado, string comentario = null)
        {
            try
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    switch (servicio)
                    {
                        case EstadoServicio_Nombre.Web_Service:
                            // A null comentario keeps the previous balloon text.
                            window_icon_tray.BalloonTipText = comentario == null ? window_icon_tray.BalloonTipText : comentario;
                            // With Ok this gives "Web Service iniciado", otherwise "Web Service
                            // apagado!", because the underscore in the enum name is replaced by a
                            // space.
                            status_label_WebService.Text = (estado == EstadoServicio_Estado.Ok) ? EstadoServicio_Nombre.Web_Service.ToString().Replace("_", " ") + " iniciado" : Enum.GetName(typeof(EstadoServicio_Nombre), EstadoServicio_Nombre.Web_Service).Replace("_", " ") + " apagado!";
                            window_icon_tray.Text = status_label_WebService.Text;
                            status_label_WebService.Image = (estado == EstadoServicio_Estado.Ok) ? DeltaGestion.Properties.Resources.network_connect_6_24 : DeltaGestion.Properties.Resources.network_disconnect_7_24;
                            // The toggle button shows Stop while the state is Ok and Play
                            // otherwise.
                            button_toggle_ws.Image = (estado == EstadoServicio_Estado.Ok) ? DeltaGestion.Properties.Resources.Stop_24 : DeltaGestion.Properties.Resources.Play_24;


                            //Por las dudas...
                            status_label_WebService.Text = status_label_WebService.Text.Trim();
                            window_icon_tray.Text = window_icon_tray.Text.Trim();
                            window_icon_tray.BalloonTipText = window_icon_tray.BalloonTipText.Trim();
                            break;


                        case EstadoServicio_Nombre.Impresora_Fiscal:
                            // With Ok this gives "Impresora Fiscal: Activada", otherwise
                            // "Impresora Fiscal : Apagada!".
                            status_label_Printer.Text = estado == EstadoServicio_Estado.Ok ? EstadoServicio_Nombre.Impresora_Fiscal.ToString().Replace("_", " ") + ": Activada" : Enum.GetName(typeof(EstadoServicio_Nombre), EstadoServicio_Nombre.Impresora_Fiscal).Replace("_", " ") + " : Apagada!";
                            status_label_Printer.Image = (estado == EstadoServicio_Estado.Ok) ? DeltaGestion.Properties.Resources.fiscal_printer_activa_24 : DeltaGestion.Properties.Resources.fiscal_printer_apagada_24;
                            break;

                        case EstadoServicio_Nombre.SQL_Server:
                            // The stop menu handler runs first, whatever the state.
                            toolstripMenuStop_Click(this, EventArgs.Empty);

                            // Without a comentario the text is "SQL Server: Iniciado" for any
                            // state. Only the image depends on the state.
                            status_label_SQLServer.Text = comentario != null ? comentario : Enum.GetName(typeof(EstadoServicio_Nombre), EstadoServicio_Nombre.SQL_Server).Replace("_", " ") + ": Iniciado";
                            status_label_SQLServer.Image = (estado == EstadoServicio_Estado.Ok) ? DeltaGestion.Properties.Resources.server_24 : DeltaGestion.Properties.Resources.undo_20;
                            break;

                        // Services without their own case pass all four values to
                        // ServiceStatusContext, which updates the menu bar.
                        default:
                            // AFIP, the BNA dollar and the system dollar are shown on the menu bar.
                            new ServiceStatusContext { servicio = servicio, mainForm = this, comentario = comentario, estado = estado }.UpdateServiceStatus();
                            break;

                    }
                }));
            }
            catch { }

        }

        private void txtTextBoxMenu_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Each key press in the menu text box is forwarded to Utils.BuscarFormularios with
            // true.
            Utils.BuscarFormularios(e, true);
        }

        private void txtTextBoxMenu_MouseMove(object sender, MouseEventArgs e)
        {
            // The sender is cast to ToolStripTextBox, so a sender of any other type throws here.
            if (sender != null)
            {
                // Focus is taken only when the box is enabled, but the text is selected in either
                // case, so typing replaces it.
                if (((ToolStripTextBox)sender).Enabled == true)
                {
                    ((ToolStripTextBox)sender).Focus();
                }

                ((ToolStripTextBox)sender).Select(0, ((ToolStripTextBox)sender).Text.Length);
                // Shortcuts are enabled on the txtTextBoxMenu field, not on the sender.
                txtTextBoxMenu.ShortcutsEnabled = true;
            }

        }

        private void txtTextBoxMenu_MouseHover(object sender, EventArgs e)
        {
            txtTextBoxMenu.ShortcutsEnabled = true;
        }

        private void pruebaQRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The QR test menu item only calls LeerQR.
            LeerQR();
        }
    }
}
