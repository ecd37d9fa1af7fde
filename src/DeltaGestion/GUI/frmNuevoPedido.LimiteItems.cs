using System.Windows.Forms;

using DeltaGestion.Objetos;
using Support;

namespace DeltaGestion.GUI {
	/// <summary>
    /// Pantalla para la carga de documentos de Venta.
    /// Independientemente del tipo de documento que used desa generar, a todos
    /// se los considera "Pedidos".
	/// </summary>
	public partial class frmNuevoPedido : FormEx {

        private bool PuedeAgregarMasItems() {
            // Retorna verdadero si aun no se ingreso la cantidad máxima permitida de items para este comprobante
            bool PuedeAgregar = true;
            if (this.dgvDocumento != null) {
                if (this.dgvDocumento.Rows != null) {
                    // The limit is recomputed on every call, so it follows the current point of
                    // sale, document type and A4 checkbox rather than a value fixed when the
                    // screen opened.
                    if (this.dgvDocumento.Rows.Count >= this.CantidadMaximaItems()) {
                        PuedeAgregar = false;
                        // The limit is computed a second time here only to show it in the message;
                        // the result of this warning is not used.
                        DialogResult Result = System.Windows.Forms.MessageBox.Show("La cantidad máxima de items para este tipo de comprobante es: " + this.CantidadMaximaItems().ToString() + ". No puede agregar más items a este comprobante.",
                                                                                    "Items Faltantes",
                                                                                    MessageBoxButtons.OK,
                                                                                    MessageBoxIcon.Warning);
                    }
                }
            }
            return PuedeAgregar;
        }




        private short CantidadMaximaItems() {
            // Default limit, kept unless the emission type matches one of the two values checked
            // below.
            short cant = (short)IntConstants.Get(229872);
            short Emision = this.NuevoPedido.Punto_venta.Tipo_emision;
            if (Emision == IntConstants.Get(229876) ||
                Emision == IntConstants.Get(229880)) {
                cant = (short)IntConstants.Get(229884);
                if (this.NuevoPedido.Tipo_docum == IntConstants.Get(229888)) {
                    // The page-size limits apply only to this document type and only when the
                    // full-A4 option is unchecked.
                    if (!this.chkA4Completa.Checked) {
                        cant = (short)IntConstants.Get(229892);
                        // The duplicate-on-half-page setting overrides the half-page limit.
                        if (Configuracion.Parametros.PresupuestosImprimirDuplicadoMitadA4) {
                            cant = (short)IntConstants.Get(229896);
                        }
                    }
                }
            }

            return cant;
        }
    }
}
