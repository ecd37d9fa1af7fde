using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Asks for the address, subject and message of an email before it is sent. The proposed
    /// values can be edited; envio_confirmado tells whether the user chose to send, and the edited
    /// values are left in direccion, asunto and mensaje.
    /// </summary>
    public class frmInputMail : FormEx
    {
        public string direccion;
        public string asunto;
        public string mensaje;
        /// <summary>
        /// Stays false on Cancelar or when the window is closed; only Enviar sets it.
        /// </summary>
        public bool envio_confirmado = false;
        public bool incluye_destinatarios_entidad = false;

        private readonly TextBox txtDireccion = new TextBox();
        private readonly TextBox txtAsunto = new TextBox();
        private readonly TextBox txtMensaje = new TextBox();
        private readonly CheckBox chkDestinatariosEntidad = new CheckBox();
        private readonly bool direccion_obligatoria;
        private readonly bool ofrecer_destinatarios_entidad;

        /// <summary>
        /// No subject or message, no entity option, and the address may be left empty.
        /// </summary>
        public frmInputMail(string direccion) : this(direccion, string.Empty, string.Empty, false, false)
        {
        }

        /// <param name="ofrecer_destinatarios_entidad">Offers to send also to the other addresses
        /// of the entity (checked by default); the choice is left in
        /// incluye_destinatarios_entidad.</param>
        /// <param name="direccion_obligatoria">The email cannot be sent with the address left
        /// empty.</param>
        public frmInputMail(string direccion, string asunto, string mensaje, bool ofrecer_destinatarios_entidad, bool direccion_obligatoria)
        {
            this.direccion = direccion;
            this.asunto = asunto;
            this.mensaje = mensaje;
            this.direccion_obligatoria = direccion_obligatoria;
            this.ofrecer_destinatarios_entidad = ofrecer_destinatarios_entidad;

            Text = "Enviar por email";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;

            Label lblDireccion = new Label { Text = "Para:", Location = new Point(12, 15), AutoSize = true };
            txtDireccion.SetBounds(80, 12, 388, 23);
            // A null proposal shows as empty, but the public field keeps null unless Enviar is
            // pressed.
            txtDireccion.Text = direccion ?? string.Empty;

            Label lblAsunto = new Label { Text = "Asunto:", Location = new Point(12, 44), AutoSize = true };
            txtAsunto.SetBounds(80, 41, 388, 23);
            txtAsunto.Text = asunto ?? string.Empty;

            Label lblMensaje = new Label { Text = "Mensaje:", Location = new Point(12, 73), AutoSize = true };
            txtMensaje.Multiline = true;
            txtMensaje.AcceptsReturn = true;
            txtMensaje.ScrollBars = ScrollBars.Vertical;
            txtMensaje.SetBounds(80, 70, 388, 140);
            txtMensaje.Text = mensaje ?? string.Empty;

            chkDestinatariosEntidad.Text = "Enviar también a los demás destinatarios de la entidad";
            chkDestinatariosEntidad.Location = new Point(80, 218);
            chkDestinatariosEntidad.AutoSize = true;
            chkDestinatariosEntidad.Checked = ofrecer_destinatarios_entidad;
            chkDestinatariosEntidad.Visible = ofrecer_destinatarios_entidad;

            Button btnEnviar = new Button { Text = "Enviar" };
            btnEnviar.SetBounds(312, 248, 75, 27);
            btnEnviar.Click += btnEnviar_Click;
            Button btnCancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel };
            btnCancelar.SetBounds(393, 248, 75, 27);

            Controls.AddRange(new Control[] { lblDireccion, txtDireccion, lblAsunto, txtAsunto, lblMensaje, txtMensaje, chkDestinatariosEntidad, btnEnviar, btnCancelar });
            ClientSize = new Size(480, 287);
            // No AcceptButton is set, so Enter never sends; in the message box it makes a new
            // line.
            CancelButton = btnCancelar;
        }

        /// <summary>
        /// Enviar has no DialogResult of its own, so the dialog closes only when this handler sets
        /// one.
        /// </summary>
        private void btnEnviar_Click(object sender, EventArgs e)
        {
            // An address of only spaces counts as empty. The check runs before any field is
            // written, so returning here leaves the proposed values in place and the dialog open.
            if (direccion_obligatoria && txtDireccion.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "Ingrese la dirección de correo electrónico.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtDireccion.Focus();
                return;
            }

            // Only the address is trimmed; subject and message are kept exactly as typed.
            direccion = txtDireccion.Text.Trim();
            asunto = txtAsunto.Text;
            mensaje = txtMensaje.Text;
            // The offer flag is tested too, so the result is false whenever the option was not
            // offered.
            incluye_destinatarios_entidad = ofrecer_destinatarios_entidad && chkDestinatariosEntidad.Checked;
            envio_confirmado = true;
            DialogResult = DialogResult.OK;
        }
    }
}
