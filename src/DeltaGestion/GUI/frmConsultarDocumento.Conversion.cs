/*
 * Handles the actions of the document consultation dialog: cloning the shown document into a
 * new-document dialog, turning it into a recurring service, and closing. DoExit and Dispose both
 * remove the same session-state handler from the main form. Because removing a delegate that is
 * not subscribed does nothing in C#, running both is harmless.
 */
using System;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using MySql.Data.MySqlClient;

namespace DeltaGestion.GUI
{
    public partial class frmConsultarDocumento : FormEx
    {
        private void clonarFacturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A separate Documento is loaded from the consulted document's Id, so the clone dialog
            // edits its own object rather than DocumentoConsultado.
            Documento newDoc = new Documento(DocumentoConsultado.Id, false, false, false);
            // The new-document dialog takes the consulted document's type, cast to
            // Documento.TipoDocum, and opens centred on this form.
            frmNuevoDocumento Nuevo = new frmNuevoDocumento((Documento.TipoDocum)DocumentoConsultado.Tipo_docum, newDoc, false, null, false, false) { StartPosition = FormStartPosition.CenterParent, Confirmar_fechas_servicio = false };
            Nuevo.DesimputadorDocumentoAsociado(newDoc);
            DialogResult res = Nuevo.ShowDialog(this);
        }
        
        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void convertirEnServicioRecurrenteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConvertirEnServicio();
        }

        private void ConvertirEnServicio()
        {
            // A document without an entity cannot become recurring. The warning lists the steps
            // the user must follow, and the method returns before any form is built.
            if (DocumentoConsultado.Entidad == null )
            {
                var result = MessageBox.Show(this, "No es posible de convertir este documento en un documento recurrente!\n\n" +
                                "Para convertir este documento en un documento recurrente debe corresponder a un PARTICULAR y observar los siguientes criterios y pasos a seguir:\n\n" +
                                "- En caso de ser un documento libre (sin relacion a un CT y/o Ticket) ...\n  Debe validar el documento y luego ingresar a MODIFICAR PRODUCTOS para editar los productos del documento y poder despues convertir en documento recurrente.\n\n- La opcion de CONVERTIR EN DOCUMENTO RECURRENTE solo es DISPONIBLE si se opero con documentos corresponientes a un PARTICULAR.",
                                "DOCUMENTO NO CONVERIBLE EN RECURRENTE!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The recurring-service form starts from an empty ServicioRecurrente, with the
            // consulted document passed as its source.
            frmAgregarEditarServicioRecurrente2 frm = new frmAgregarEditarServicioRecurrente2(new ServicioRecurrente(), false, DocumentoConsultado);
            // The confirmation appears only when the form returns OK; any other result ends the
            // method without a message.
            if (frm.ShowDialog(this, false) == DialogResult.OK)
            {
                var result = MessageBox.Show(this, "El Documento fue agregado a la Seccion de Recurrentes Pendientes! " +
                                "Para generar la proxima factura porfavor evaluar y procesar el documento desde la seccion de Recurrentes Pendientes.", 
                                "Documento agregado a Servicios Recurrentes!", MessageBoxButtons.OK, MessageBoxIcon.Information);
               
            }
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
            // The handler and components are released only when disposing is true. A finalizer
            // call skips this block and only reaches the base class.
            if (disposing)
            {
                DatosGenerales.mainPrincipal.estadoSesionUsuario -= new frmMain._estadoSesionUsuario(MainPrincipal_estadoSesionUsuario);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
