/*
 * Dialog that edits a payment method's name and its pay and collect flags. The constructor keeps
 * the object it is given, applies configured colours when custom colours are on, and fills the
 * fields only for a saved record. Guardar validates the input, copies the field values onto that
 * same object, and persists it through the business layer. The Advanced button opens a second
 * editor on the same object.
 */
using System;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmEditarMedioPago : FormEx
    {
        /// <summary>
        /// Edited in place, so after a save the caller's own instance holds the new values.
        /// </summary>
        private Objetos.MedioPago medio_pago;

        public frmEditarMedioPago(Objetos.MedioPago medio_pago)
        {
            InitializeComponent();

            this.TopMost = true;

            this.medio_pago = medio_pago;

            // Recolours only when custom colours are configured; otherwise the designer's colours
            // stay.
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                gbxNombre.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                gbxRestricciones.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtNombre.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnGuardar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnCancelar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            if (medio_pago != null)
            {
                // Only a saved record (Id > 0) fills the fields; with Id 0 the title stays "Editar
                // medio de pago" and both boxes start unchecked.
                if (medio_pago.Id > 0)
                {
                    this.Text = string.Concat(Text, " - ", medio_pago.Nombre);
                    txtNombre.Text = medio_pago.Nombre;
                    chkPuedePagar.Checked = medio_pago.Puede_pagar;
                    chkPuedeCobrar.Checked = medio_pago.Puede_cobrar;
                }
            }
        }

        private void frmEditarMedioPago_Shown(object sender, EventArgs e)
        {
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void Guardar()
        {
            if (String.IsNullOrEmpty(txtNombre.Text))
            {
                MessageBox.Show(this, "Debes indicar el nombre del medio de pago.", "",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtNombre.SelectAll();
                txtNombre.Focus();
                return;
            }
            else
            {
                // Reached only with non-empty text, so "A" (length 1) is rejected here and "AB"
                // passes.
                if (txtNombre.Text.Length <= 1)
                {
                    MessageBox.Show(this, "Debes indicar un nombre de por lo menos dos carcaters.", "",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtNombre.SelectAll();
                    txtNombre.Focus();
                    return;
                }
            }
            // At least one of the two flags must be checked before anything is written.
            if (!(chkPuedePagar.Checked || chkPuedeCobrar.Checked))
            {
                MessageBox.Show(this, string.Concat("El medio de pago debe poder ",
                    Environment.NewLine, Environment.NewLine, "los documentos o poder ",
                    Environment.NewLine, "."), "",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Fields are copied onto the object only after every check has passed.
            medio_pago.Nombre = txtNombre.Text;
            medio_pago.Puede_pagar = chkPuedePagar.Checked;
            medio_pago.Puede_cobrar = chkPuedeCobrar.Checked;
            short resultado = Negocio.TablasGeneralesNegocio.GuardarMedioPago(medio_pago);
            FrontForm.OcultarFormulario(this);
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Leaves medio_pago untouched, so nothing typed in the form is copied back.
            FrontForm.OcultarFormulario(this);
        }

        private void btnAvanzado_Click(object sender, EventArgs e)
        {
            // The advanced editor gets the same object and opens modally, owned by this form.
            var editar_medio_pago = new frmEditarMedioPagoAvanzado(medio_pago);
            var resultado = editar_medio_pago.ShowDialog(this, true);
        }

    }
}
