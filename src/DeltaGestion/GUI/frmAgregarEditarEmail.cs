/*
 * Lets the user fill in or change one e-mail recipient, editing the EntidadEmail passed in rather
 * than creating a new one. The constructor copies the entity's fields into the controls, and a
 * save is started by the Guardar button, by Enter in the recipient-type combo, or by Enter on the
 * last mail-type checkbox. GuardarEmail checks the form in a fixed order and, on the first
 * failure, shows a message and focuses the control at fault. Only when every check passes does it
 * write the values back to the entity and close the window, so closing without saving leaves the
 * entity unchanged. The list passed in is only read, to reject an address already in use.
 */
using DeltaGestion.Objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DeltaGestion.GUI {
    public partial class frmAgregarEditarEmail : FormEx {
        /// <summary>
        /// Entity edited in place; it is written only after validation succeeds.
        /// </summary>
        private EntidadEmail email;
        /// <summary>
        /// Read only for the duplicate-address check; never null after the constructor.
        /// </summary>
        private BindingList<EntidadEmail> emails;

        /// <summary>
        /// email must not be null, since its fields are read straight away; with no list, the
        /// duplicate check has nothing to compare against.
        /// </summary>
        public frmAgregarEditarEmail(EntidadEmail email, BindingList<EntidadEmail> emails = null) {
            InitializeComponent();
            this.AperaturarFormulario(esDialogo: true);

            if (!Configuracion.UsaColoresDefecto) {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnGuardar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            // Keys are the enum values cast to short, so SelectedValue is a boxed short, which the
            // casts when loading and saving rely on.
            var dicTiposCorreo = new Dictionary<short, string> {
                { (short)EntidadEmail.TipoDestinatario.Cliente, "Cliente" },
                { (short)EntidadEmail.TipoDestinatario.Proveedor, "Proveedor" },
                { (short)EntidadEmail.TipoDestinatario.RepresentanteIngresosBrutos, "ATM" },
                { (short)EntidadEmail.TipoDestinatario.Otros, "Otros" }
            };

            cmbTipoDestinatario.Source = dicTiposCorreo.ToList();
            cmbTipoDestinatario.ValueMember = "Key";
            cmbTipoDestinatario.DisplayMember = "Value";

            this.email = email;
            this.emails = emails;

            if (this.emails == null) {
                this.emails = new BindingList<EntidadEmail>();
            }

            txtNombre.Text = email.Nombre;
            txtEmail.Text = email.Email;

            // Cast to short so the value matches the dictionary's short keys.
            cmbTipoDestinatario.SelectedValue = (short)email.Tipo_destinatario;
            chkRecibeFacturas.Checked = email.Recibe_facturas;
            chkRecibeReclamoDeuda.Checked = email.Recibe_reclamo_deuda;
            chkRecibeOrdenesCompra.Checked = email.Recibe_ordenes_compra;
            chkRecibeOrdenesPago.Checked = email.Recibe_ordenes_pago;
        }

        private void frmAgregarEditarEmail_Shown(object sender, EventArgs e) {

        }

        private void btnGuardar_Click(object sender, EventArgs e) {
            GuardarEmail();
        }

        /// <summary>
        /// Enter is marked handled; if no mail type is checked, focus moves to the first checkbox
        /// without a message, otherwise the save runs.
        /// </summary>
        private void cmbTipoDestinatario_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == (char)Keys.Enter) {
                e.Handled = true;

                if (TipoDeCorreoVacio()) {
                    chkRecibeFacturas.Focus();
                    return;
                }

                GuardarEmail();
            }
        }

        /// <summary>
        /// Enter moves focus through the four checkboxes in a fixed order, chosen by each control's
        /// Name, so these strings must match the names set in InitializeComponent.
        /// </summary>
        private void chkTipoRecibe_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == (char)Keys.Enter) {
                var controlTipoDeCorreo = (Control)sender;

                switch (controlTipoDeCorreo.Name) {
                    case "chkRecibeFacturas":
                        chkRecibeReclamoDeuda.Focus();
                        break;
                    case "chkRecibeReclamoDeuda":
                        chkRecibeOrdenesCompra.Focus();
                        break;
                    case "chkRecibeOrdenesCompra":
                        chkRecibeOrdenesPago.Focus();
                        break;
                    case "chkRecibeOrdenesPago":
                        if (TipoDeCorreoVacio()) {
                            chkRecibeFacturas.Focus();
                            return;
                        }

                        GuardarEmail();
                        break;
                }
            }
        }

        /// <summary>
        /// Checks run in order: name, address present, address valid, recipient type, at least one
        /// mail type, no duplicate. The first failure stops the save.
        /// </summary>
        private void GuardarEmail() {
            if (string.IsNullOrEmpty(txtNombre.Text)) {
                var resultMsg = MessageBox.Show(this, "Debe ingresar un nombre para la persona que recibe el mail.", "Guardar email", MessageBoxButtons.OK, MessageBoxIcon.Information);
                
                txtNombre.Focus();
                return;
            }

            if (string.IsNullOrEmpty(txtEmail.Text)) {
                var resultMsg = MessageBox.Show(this, "Debe ingresar una dirección de E-mail.", "Guardar email", MessageBoxButtons.OK, MessageBoxIcon.Information);

                txtEmail.Focus();
                return;
            }

            string direccion_email = txtEmail.Text.Trim().ToLower();

            if(!Utils.ValidarEmail(direccion_email)) {
                var resultMsg = MessageBox.Show(this, $"El mail {direccion_email} no es válido.", "Guardar email", MessageBoxButtons.OK, MessageBoxIcon.Information);

                txtEmail.Focus();
                return;
            }

            // A value of 0 counts as no recipient type chosen.
            if((short) cmbTipoDestinatario.SelectedValue == 0) {
                var resultMsg = MessageBox.Show(this, "Debe ingresar un tipo de destinatario.", "Guardar email", MessageBoxButtons.OK, MessageBoxIcon.Information);
                
                cmbTipoDestinatario.Focus();
                return;
            }

            if (TipoDeCorreoVacio()) {
                var resultMsg = MessageBox.Show(this, "Debe seleccionar por lo menos un tipo de correo, (Factura, Reclamo de Deuda, Ordenes de Pago, Ordenes de Compra).", "Guardar email", MessageBoxButtons.OK, MessageBoxIcon.Information);
                
                chkRecibeFacturas.Focus();
                return;
            }

            // Entries flagged Eliminado are skipped, so a deleted entry's address can be reused.
            var emailIgual = emails.Where(e => !e.Eliminado && e.Email == direccion_email).FirstOrDefault();

            if(emailIgual != null) {
                // A match is allowed when it is the entity being edited, so saving an existing
                // entry without changing its address still succeeds.
                if(emailIgual != email) {
                    var resultMsg = MessageBox.Show(this, $"El mail {direccion_email}, ya fue ingresado anteriormente.", "Guardar email", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    
                    txtEmail.SeleccionarTodo();
                    txtEmail.Focus();
                    return;
                }
            }

            // The name is stored as typed, without trimming.
            email.Nombre = txtNombre.Text;
            email.Email = direccion_email;
            email.Tipo_destinatario = (Objetos.Email.TipoDestinatario)(short)cmbTipoDestinatario.SelectedValue;
            email.Recibe_facturas = chkRecibeFacturas.Checked;
            email.Recibe_reclamo_deuda = chkRecibeReclamoDeuda.Checked;
            email.Recibe_ordenes_compra = chkRecibeOrdenesCompra.Checked; 
            email.Recibe_ordenes_pago = chkRecibeOrdenesPago.Checked;

            this.Close();
        }

        /// <summary>
        /// True only when all four mail-type checkboxes are unchecked.
        /// </summary>
        private bool TipoDeCorreoVacio() {
            if (!chkRecibeFacturas.Checked) {
                if (!chkRecibeReclamoDeuda.Checked) {
                    if (!chkRecibeOrdenesCompra.Checked) {
                        if (!chkRecibeOrdenesPago.Checked) {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Designer flags of the window's transparency; this dialog is always drawn opaque.
        /// </summary>
        public bool RenderTransparent { get; set; }
        public bool ShowTransparencia { get; set; }

        /// <summary>
        /// Prepares the window to open: as a dialog it stays out of the taskbar and cannot be
        /// minimised.
        /// </summary>
        private void AperaturarFormulario(bool esDialogo) {
            if (esDialogo) {
                ShowInTaskbar = false;
                MinimizeBox = false;
            }
        }
    }
}
