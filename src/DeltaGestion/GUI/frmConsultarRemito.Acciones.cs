using System;
using DeltaGestion.Objetos;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace DeltaGestion.GUI
{
    public partial class frmConsultarRemito : FormEx
    {
        #region Impresiones

        /// <summary>
        /// Prints the consulted note on a printer the user picks. Without a point of sale there is
        /// no default printer or paper size, so it stops before showing any dialog.
        /// </summary>
        private void Imprimir()
        {
            if (RemitoConsultado.Punto_venta == null)
            {
                MessageBox.Show(Mensajes.Mensaje(BASE_DE_DATOS.Mensajes.NO_PUNTOS_VENTA_IMPRESION_RECIBO), Mensajes.Mensaje(BASE_DE_DATOS.Mensajes.IMPRESION_RECIBO), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            frmSeleccionarImpresora frmImpresora = new frmSeleccionarImpresora(RemitoConsultado.Punto_venta.Impresora_local);
            // Only the roll sizes let the user choose a size, with the point of sale's
            // size proposed. Any other size leaves the dialog's defaults.
            switch (RemitoConsultado.Punto_venta.TamanoImpresion)
            {
                case PuntoVenta.TamanosImpresionElectronica.Comandera58:
                case PuntoVenta.TamanosImpresionElectronica.Comandera80:
                    frmImpresora.seleccionar_tamano = true;
                    frmImpresora.tamano_impresion_propuesto = RemitoConsultado.Punto_venta.TamanoImpresion;
                    break;
            }
            DialogResult dr = frmImpresora.ShowDialog(this);
            // The dialog result is not checked. An empty printer name, whether from cancelling or
            // from choosing nothing, is what ends the print.
            if (String.IsNullOrEmpty(frmImpresora.impresora_seleccionada))
            {
                MessageBox.Show(Mensajes.Mensaje(BASE_DE_DATOS.Mensajes.NO_IMPRESORA_IMPRESION_RECIBO), Mensajes.Mensaje(BASE_DE_DATOS.Mensajes.IMPRESION_RECIBO), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // When the point of sale has a fiscal printer the button stays enabled. Otherwise it
            // stays off for the rest of this form's life, which blocks a second print.
            btnImprimir.Enabled = RemitoConsultado.Punto_venta.Tipo_emision == (short)PuntoVenta.TipoEmision.Fiscal;
            // The progress window is created before the thread starts, so the print call gets the
            // same instance that is shown below.
            frmTrabajando frmTrabajando = new frmTrabajando(Mensajes.Mensaje(BASE_DE_DATOS.Mensajes.IMPRIMIENDO_REMITO), 20, true);
            // Printing runs on a background thread so the modal progress window can be shown on
            // the UI thread. Because it is a background thread, it does not keep the process alive
            // on exit.
            new Thread(() =>
            {
                try { Negocio.DocumentoNegocio.ImprimirDocumento(RemitoConsultado, frmImpresora.impresora_seleccionada, frmImpresora.copias, frmImpresora.tamano_impresion); } finally { frmTrabajando.tareaFinalizada(); }
            })
            { IsBackground = true }.Start();
            frmTrabajando.ShowDialog(this);
        }
        #endregion

        private void btnAccionDocumento_Click(object sender, EventArgs e)
        {
            AccionDocumento();
        }

        /// <summary>
        /// Starts a new receipt from a copy of this document. Nothing happens unless the stored
        /// document is a receipt.
        /// </summary>
        private void AccionDocumento()
        {
            // Recupero el documento
            Documento doc = new Documento(RemitoConsultado.Id, false, false, false, false, false);
            // Me fijo si es un recibo
            if (doc.Tipo_docum == (short)Documento.TipoDocum.Recibo)
            {
                // Me fijo si el documento está anulado
                if (doc.Anulado)
                {
                    MessageBox.Show(Mensajes.Mensaje(BASE_DE_DATOS.Mensajes.NO_REIMPRIMIR_REMITO_ANULADO),
                        Mensajes.Mensaje(BASE_DE_DATOS.Mensajes.NO_REIMPRIMIR_REMITO), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Me fijo si el documento ya está vencido
                if (Configuracion.FechaActual > doc.Vencimiento)
                {
                    // Si está vencido le aviso
                    List<string> mensaje = Mensajes.MensajeFormateado(BASE_DE_DATOS.Mensajes.FORMATEADO_REIMPRIMIR_FECHA_VENCIMIENTO_VENCIDA).ToList();
                    // The formatted message needs at least four lines. Line 1 gets the expiry
                    // date, line 2 gets today's date and line 3 gets an extra break before the
                    // question.
                    mensaje[1] += doc.Vencimiento.ToShortDateString();
                    // The expiry check uses Configuracion.FechaActual, but the message shows the
                    // machine date. These can differ.
                    mensaje[2] += DateTime.Now.Date.ToShortDateString();
                    mensaje[3] += Environment.NewLine;
                    if (MessageBox.Show(String.Join(Environment.NewLine, mensaje), Mensajes.Mensaje(BASE_DE_DATOS.Mensajes.ADVERTENCIA_REIMPRIMIR), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) != DialogResult.OK)
                    {
                        // No quiere copiar
                        return;
                    }
                }

                //Cargo el documento a copiar en el formulario nuevo y dejo que haga el resto
                frmNuevoDocumento frmND = new frmNuevoDocumento(Documento.TipoDocum.Recibo, doc);
                frmND.StartPosition = FormStartPosition.CenterParent;
                DialogResult dr = frmND.ShowDialog();

                // This form closes only if the new form actually generated a document. Cancelling
                // keeps this form open.
                if (frmND.genero_documento)
                {
                    this.Close();
                }
            }
        }

        #region ConsultarImputaciones
        private void consultarImputacionesToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows only a not-implemented notice. The menu handler above does not call it.
        /// </summary>
        private void ConsultarImputaciones()
        {
            DialogResult dr = MessageBox.Show(Mensajes.Mensaje(BASE_DE_DATOS.Mensajes.FUNCION_NO_IMPLEMENTADA));
        }
        #endregion

        private void clonarFacturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Recupero el documento
            Documento doc = new Documento(RemitoConsultado.Id, false, false, false, false, false);
            // Owner is set so that CenterParent positions the clone over this form.
            frmNuevoDocumento frmND = new frmNuevoDocumento(Documento.TipoDocum.Factura, doc);
            frmND.Owner = this;
            frmND.StartPosition = FormStartPosition.CenterParent;
            frmND.Confirmar_fechas_servicio = false; // Esto no sirve en este caso, 
                                                     // Lo que pasa es que los documentos en los del casete no tienen fechas servicio cargadas.
                                                     // En la línea de abajo le decimos que elimine las fechas de servicio del renglon.
            frmND.DesimputadorDocumentoAsociado(doc);
            DialogResult dr = frmND.ShowDialog(this);
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Callers close this dialog without disposing it, so the session handler is removed on close.
        /// </summary>
        public override void DoExit()
        {
            DatosGenerales.mainPrincipal.estadoSesionUsuario -= new frmMain._estadoSesionUsuario(MainPrincipal_estadoSesionUsuario);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DatosGenerales.mainPrincipal.estadoSesionUsuario -= new frmMain._estadoSesionUsuario(MainPrincipal_estadoSesionUsuario);
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
