/*
 * A dialog for managing accounts: it creates and deletes accounts, associates payment methods with
 * the selected account or removes them, sets how that account's balance is composed, and edits a
 * CBU for balance-type accounts. The data lives in static lists on DatosGenerales. Each change
 * goes through CuentasNegocio or TablasGeneralesNegocio, then the affected lists are reloaded and
 * prepararFormulario rebinds the controls and reselects an account by Id. Selecting an account
 * runs lstCuentas_SelectedValueChanged, which fills the right-hand panels. The _cambioUsuario flag
 * stops the radio buttons it sets from being saved back. Closing the form reloads accounts,
 * payment methods and associations into DatosGenerales.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using Tipo_Composicion_Cuenta = DeltaGestion.Objetos.Cuenta.TipoComposicion;

namespace DeltaGestion.GUI
{
    public class frmABMCuentas : FormEx
    {
        /// <summary>
        /// Prefix titles for the two right-hand group boxes, read in prepararFormulario when
        /// carga_cuentas is true; the selection handler builds each visible title as this prefix, a
        /// space and the quoted account name.
        /// </summary>
        string txt_gbxMediosPago;
        string txt_gbxComposicionSaldo;

        /// <summary>
        /// While false, rdbComposicion_CheckedChanged returns at once.
        /// lstCuentas_SelectedValueChanged clears it while it copies the stored composition into
        /// the radio buttons, so loading an account does not save that account again.
        /// </summary>
        bool _cambioUsuario = true;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbxCuentas;
        private ListBoxEx lstCuentas;
        private System.Windows.Forms.Button btnNuevaCuenta;
        private System.Windows.Forms.GroupBox gbxMediosPago;
        private System.Windows.Forms.GroupBox gbxAsociarMedioPago;
        private ComboBoxEx cmbMediosPago;
        private System.Windows.Forms.Button btnAsociar;
        private System.Windows.Forms.GroupBox gbxComposicionSaldo;
        private System.Windows.Forms.RadioButton rdbSaldo;
        private System.Windows.Forms.RadioButton rdbCheque;
        private System.Windows.Forms.RadioButton rdbEfectivo;
        private System.Windows.Forms.Button btnBorrarCuenta;
        private System.Windows.Forms.Button btnAgregarNuevoMedioPago;
        private System.Windows.Forms.GroupBox gbxMediosPagoAsociados;
        private System.Windows.Forms.Button btnDesasociar;
        private ListBoxEx lstMediosAsociados;
        private System.Windows.Forms.Button btnDatosCuenta;
        private System.Windows.Forms.RadioButton rdbRetenciones;
        private System.Windows.Forms.Button btnBorrarMedioPago;

        /// <summary>
        /// Builds the controls, applies the configured background color unless defaults are in use,
        /// then loads all data and selects the last account.
        /// </summary>
        public frmABMCuentas()
        {
            InitializeComponent();

            // The color is applied to the form and to each group box and button one by one; the
            // lists, combo and radio buttons are not passed here.
            if(!Configuracion.UsaColoresDefecto)
            {
                Funciones.ControlesABM.AsignarColorFondoControlesADM(this, Configuracion.Colores.BackColorPrincipalControles);

                Funciones.ControlesABM.AsignarColorFondoControlesADM(gbxCuentas, Configuracion.Colores.BackColorPrincipalControles);
                Funciones.ControlesABM.AsignarColorFondoControlesADM(gbxMediosPagoAsociados, Configuracion.Colores.BackColorPrincipalControles);
                Funciones.ControlesABM.AsignarColorFondoControlesADM(gbxAsociarMedioPago, Configuracion.Colores.BackColorPrincipalControles);
                Funciones.ControlesABM.AsignarColorFondoControlesADM(gbxComposicionSaldo, Configuracion.Colores.BackColorPrincipalControles);
                Funciones.ControlesABM.AsignarColorFondoControlesADM(btnNuevaCuenta, Configuracion.Colores.BackColorPrincipalControles);
                Funciones.ControlesABM.AsignarColorFondoControlesADM(btnDatosCuenta, Configuracion.Colores.BackColorPrincipalControles);
                Funciones.ControlesABM.AsignarColorFondoControlesADM(btnBorrarCuenta, Configuracion.Colores.BackColorPrincipalControles);
                Funciones.ControlesABM.AsignarColorFondoControlesADM(btnDesasociar, Configuracion.Colores.BackColorPrincipalControles);
                Funciones.ControlesABM.AsignarColorFondoControlesADM(btnAsociar, Configuracion.Colores.BackColorPrincipalControles);
                Funciones.ControlesABM.AsignarColorFondoControlesADM(btnBorrarMedioPago, Configuracion.Colores.BackColorPrincipalControles);
                Funciones.ControlesABM.AsignarColorFondoControlesADM(btnAgregarNuevoMedioPago, Configuracion.Colores.BackColorPrincipalControles);
            }

            // Id 0 with carga_cuentas true reloads accounts and payment methods, reads the base
            // titles and selects the last account in the list.
            prepararFormulario(0, true);
        }

        /// <summary>
        /// Binds lstCuentas to DatosGenerales.cuentas and sets which controls are enabled. It
        /// reloads data only when carga_cuentas is true, so callers that changed data reload the
        /// affected list first. An id_cuenta above zero selects that account through its Id value;
        /// otherwise the last item is selected. Changing the selection raises SelectedValueChanged,
        /// which redraws the right-hand panels for that account.
        /// </summary>
        private void prepararFormulario(short id_cuenta = 0, bool carga_cuentas=false)
        {
            if (carga_cuentas)
            {
                DatosGenerales.CargarCuentas();
                DatosGenerales.CargarMediosPagos();

                // Runs before the list is bound below, so these fields are set before the
                // selection handler first appends an account name. On the constructor call they
                // still hold the designer text.
                txt_gbxMediosPago = gbxMediosPago.Text;
                txt_gbxComposicionSaldo = gbxComposicionSaldo.Text;
            }

            #region Cargar lista de cuentas
            // ValueMember is "Id", which is what the SelectedValue assignment further down matches
            // id_cuenta against.
            lstCuentas.DataSource = DatosGenerales.cuentas;
            lstCuentas.DisplayMember = "Nombre";
            lstCuentas.ValueMember = "Id";
            #endregion Cargar lista de cuentas
            #region Preparar formulario
            // With no accounts the delete button and both right-hand groups are disabled, since
            // every handler in them casts lstCuentas.SelectedItem to Cuenta.
            if (DatosGenerales.cuentas.Count() > 0)
            {
                btnBorrarCuenta.Enabled = (true);
                gbxMediosPago.Enabled = (true);
                gbxComposicionSaldo.Enabled = (true);

                if (id_cuenta > 0)
                {
                    lstCuentas.SelectedValue = id_cuenta;
                }
                else
                {
                    // Selects the last account; the list is known to be non-empty here, so the
                    // index is at least 0.
                    lstCuentas.SelectedIndex = lstCuentas.Items.Count - 1;
                }
            }
            else
            {
                btnBorrarCuenta.Enabled = (false);
                gbxMediosPago.Enabled = (false);
                gbxComposicionSaldo.Enabled = (false);
            }

            // The combo and its Asociar and Borrar buttons need at least one account and at least
            // one payment method; refrescarMediosPago runs only in that case.
            if (DatosGenerales.cuentas.Count() > 0)
            {
                if (DatosGenerales.mediospago.Count() > 0)
                {
                    cmbMediosPago.Enabled = (true);
                    btnAsociar.Enabled = (true);
                    btnBorrarMedioPago.Enabled = (true);

                    refrescarMediosPago();
                }
                else
                {
                    cmbMediosPago.Enabled = (false);
                    btnAsociar.Enabled = (false);
                    btnBorrarMedioPago.Enabled = (false);
                }
            }
            else
            {
                cmbMediosPago.Enabled = (false);
                btnAsociar.Enabled = (false);
                btnBorrarMedioPago.Enabled = (false);
            }
            #endregion Preparar formulario
            #region Asociar lista de medios de pagos a cada cuentas
            if (DatosGenerales.cuentas.Count() > 0)
            {
                List<MedioPago> mediospago_asociados = new List<MedioPago>();
                foreach (Cuenta cuenta in DatosGenerales.cuentas)
                {
                    foreach (MedioPago mediopago in cuenta.Medios_pago)
                    {
                        mediospago_asociados.Add(mediopago);
                    }
                }
            }
            #endregion Asociar lista de medios de pagos a cada cuentas
        }

        /// <summary>
        /// Rebinds the combo to DatosGenerales.mediospago. Setting DataSource to null first makes
        /// the next assignment a new binding even if the list object is the same one.
        /// </summary>
        private void refrescarMediosPago()
        {
            cmbMediosPago.DataSource = null;
            cmbMediosPago.DataSource = DatosGenerales.mediospago;
            cmbMediosPago.DisplayMember = "Nombre";
            cmbMediosPago.ValueMember = "Id";

            // Selects the first payment method when there is one. An empty list leaves no
            // selection, which BorrarMedioPago reports as nothing to delete.
            if (cmbMediosPago.DataSource != null)
            {
                if (cmbMediosPago.Items.Count > 0)
                {
                    cmbMediosPago.SelectedIndex = 0;
                }
            }
        }

        private void frmABMCuentas_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs on every selection change, including those made in code by prepararFormulario.
        /// Example: with prefix "Medios de pago de la cuenta" and an account named Caja, the group
        /// title becomes Medios de pago de la cuenta "Caja".
        /// </summary>
        private void lstCuentas_SelectedValueChanged(object sender, EventArgs e)
        {
            if (lstCuentas.SelectedItem != null)
            {
                if ((lstCuentas.SelectedItem as Cuenta) != null)
                {
                    Cuenta cuenta = (Cuenta)lstCuentas.SelectedItem;

                    string nombre_cuenta = String.Concat("\"", cuenta.Nombre, "\"");
                    gbxMediosPago.Text = String.Concat(txt_gbxMediosPago, " ", nombre_cuenta);
                    gbxComposicionSaldo.Text = String.Concat(txt_gbxComposicionSaldo, " ", nombre_cuenta);

                    // The binding is cleared before Items.Clear because WinForms does not allow
                    // changing the Items of a data-bound list.
                    lstMediosAsociados.DataSource = null;
                    lstMediosAsociados.Items.Clear();

                    if (cuenta.Medios_pago != null)
                    {
                        if (cuenta.Medios_pago.Count() > 0)
                        {
                            // With no associated methods the group is disabled, which also
                            // disables its list and the remove button.
                            gbxMediosPagoAsociados.Enabled = (true);
                            lstMediosAsociados.DataSource = cuenta.Medios_pago;
                            lstMediosAsociados.DisplayMember = "Nombre";
                            lstMediosAsociados.ValueMember = "Id";
                            // Moves the combo to the account's first associated method. The combo
                            // matches on its ValueMember, Id.
                            cmbMediosPago.SelectedValue = cuenta.Medios_pago.First().Id;
                        }
                        else
                            gbxMediosPagoAsociados.Enabled = (false);
                    }
                    else
                        gbxMediosPagoAsociados.Enabled = (false);

                    // Each Checked assignment below raises CheckedChanged; with the flag cleared,
                    // those events do not write to the account. The Datos button is enabled only
                    // for Saldo. A composition value that matches no case leaves the radio buttons
                    // and Datos button as the previous account left them.
                    _cambioUsuario = false;
                    switch (cuenta.Tipo_composicion)
                    {
                        case (short)Tipo_Composicion_Cuenta.Efectivo:
                            rdbEfectivo.Checked = (true);
                            rdbCheque.Checked = (false);
                            rdbSaldo.Checked = (false);
                            rdbRetenciones.Checked = (false);
                            btnDatosCuenta.Enabled = (false);
                            break;
                        case (short)Tipo_Composicion_Cuenta.Cheque:
                            rdbEfectivo.Checked = (false);
                            rdbCheque.Checked = (true);
                            rdbSaldo.Checked = (false);
                            rdbRetenciones.Checked = (false);
                            btnDatosCuenta.Enabled = (false);
                            break;
                        case (short)Tipo_Composicion_Cuenta.Saldo:
                            rdbEfectivo.Checked = (false);
                            rdbCheque.Checked = (false);
                            rdbSaldo.Checked = (true);
                            rdbRetenciones.Checked = (false);
                            btnDatosCuenta.Enabled = (true);
                            break;
                        case (short)Tipo_Composicion_Cuenta.Retenciones:
                            rdbEfectivo.Checked = (false);
                            rdbCheque.Checked = (false);
                            rdbSaldo.Checked = (false);
                            rdbRetenciones.Checked = (true);
                            btnDatosCuenta.Enabled = (false);
                            break;
                    }
                    _cambioUsuario = true;
                }
            }
        }


        /// <summary>
        /// Asks for a name in frmInputText. A cancelled or empty entry leaves the name empty and
        /// the method returns. A positive result from GuardarCuenta is used as the new account's Id
        /// so prepararFormulario can select it; zero or less shows an error.
        /// </summary>
        private void btnNuevaCuenta_Click(object sender, EventArgs e)
        {
            String nueva_cuenta_nombre = String.Empty;

            frmInputText frmInput = new frmInputText("Nueva cuenta", "Ingrese el nombre para la nueva cuenta:", null, false);
            DialogResult ret_DialogResult = frmInput.ShowDialog(this, false);

            if (frmInput.dato_confirmado)
            {
                if (!String.IsNullOrEmpty(frmInput.dato))
                {
                    nueva_cuenta_nombre = frmInput.dato;
                }
            }

            if (String.IsNullOrEmpty(nueva_cuenta_nombre)) return;

            if (nueva_cuenta_nombre != "")
            {
                short resultado_guardar = CuentasNegocio.GuardarCuenta(new Cuenta(nueva_cuenta_nombre));

                if (resultado_guardar > 0)
                {
                    // prepararFormulario does not reload when carga_cuentas is false, so the new
                    // account must already be in DatosGenerales.cuentas for SelectedValue to find
                    // it.
                    DatosGenerales.CargarCuentas();
                    prepararFormulario(resultado_guardar);
                    ret_DialogResult = MessageBox.Show("Cuenta agregada", "Nueva cuenta", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    ret_DialogResult = MessageBox.Show("¡ERROR! Grabando registro", "Nueva cuenta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                ret_DialogResult = MessageBox.Show("Debe ingresar un nombre para la cuenta", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Same input flow as a new account, for a payment method. A positive result from
        /// GuardarMedioPago is the new method's Id. After the reload, the current account is
        /// reselected and the combo is moved to the new method.
        /// </summary>
        private void btnAgregarNuevoMedioPago_Click(object sender, EventArgs e)
        {
            String nuevo_medio_pago_nombre = String.Empty;

            frmInputText frmInput = new frmInputText("Nuevo medio de pago", "Ingrese el nombre para el nuevo medio de pago:", null, false);
            DialogResult ret_DialogResult = frmInput.ShowDialog(this, false);

            if (frmInput.dato_confirmado)
            {
                if (!String.IsNullOrEmpty(frmInput.dato))
                {
                    nuevo_medio_pago_nombre = frmInput.dato;
                }
            }

            if (nuevo_medio_pago_nombre == null) return;

            if (nuevo_medio_pago_nombre != "")
            {
                short resultado_guardar = TablasGeneralesNegocio.GuardarMedioPago(new MedioPago(nuevo_medio_pago_nombre));

                if (resultado_guardar > 0)
                {
                    DatosGenerales.CargarMediosPagos();
                    // The cast relies on an account being selected. This button sits inside
                    // gbxMediosPago, which prepararFormulario enables only when accounts exist.
                    prepararFormulario(((Cuenta)lstCuentas.SelectedItem).Id);
                    // Runs after prepararFormulario: its refrescarMediosPago picks index 0 and the
                    // selection handler may move the combo to the account's first method, so this
                    // assignment must come last to leave the new method selected.
                    cmbMediosPago.SelectedValue = resultado_guardar;
                }
                else
                {
                    ret_DialogResult = MessageBox.Show("¡ERROR! Grabando registro", "Nuevo medio de pago", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                ret_DialogResult = MessageBox.Show("Debe ingresar un nombre para el medio de pago", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Adds the combo's payment method to the selected account unless one with the same Id is
        /// already there. It saves the account and the association, then reloads and reselects the
        /// same account so the associated list shows the new entry.
        /// </summary>
        private void btnAsociar_Click(object sender, EventArgs e)
        {
            if (cmbMediosPago.SelectedItem != null)
            {
                if ((cmbMediosPago.SelectedItem as MedioPago) != null)
                {
                    Cuenta cuenta = (Cuenta)lstCuentas.SelectedItem;
                    MedioPago medio_pago_seleccionado = (MedioPago)cmbMediosPago.SelectedItem;

                    // An account with no payment methods can hold a null list; a new one is
                    // created so Add works.
                    if (cuenta.Medios_pago == null)
                    {
                        cuenta.Medios_pago = new List<MedioPago>();
                    }

                    // Matches by Id, so a method counts as associated even when the account holds
                    // another instance with the same Id.
                    if (cuenta.Medios_pago.FirstOrDefault(p => p.Id == medio_pago_seleccionado.Id) == null)
                    {
                        cuenta.Medios_pago.Add(medio_pago_seleccionado);

                        short resultado_guardar = CuentasNegocio.GuardarCuenta(cuenta);
                        // Runs after GuardarCuenta, with the account's list already holding the
                        // new method.
                        CuentasNegocio.ReflejarMediosPago(cuenta);

                        DatosGenerales.CargarCuentas();
                        prepararFormulario(cuenta.Id);
                    }
                    else
                    {
                        DialogResult ret_DialogResult = MessageBox.Show("El medio de pago ya está asociado a la cuenta", "Asociar medio de pago", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, removes the selected method from the selected account, stores the
        /// association and reloads. With no MedioPago selected it falls through to the warning;
        /// answering No returns without it.
        /// </summary>
        private void btnDesasociar_Click(object sender, EventArgs e)
        {
            if (lstMediosAsociados.SelectedItem != null)
            {
                if ((lstMediosAsociados.SelectedItem as MedioPago) != null)
                {
                    MedioPago medio_pago_seleccionado = (MedioPago)lstMediosAsociados.SelectedItem;

                    if (MessageBox.Show("Está por quitar el medio de pago:" + Environment.NewLine + Environment.NewLine + medio_pago_seleccionado.Nombre + Environment.NewLine + Environment.NewLine + "¿Está seguro que desea continuar?", "Quitar medio de pago", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        Cuenta cuenta = (Cuenta)lstCuentas.SelectedItem;

                        // The selected item comes from lstMediosAsociados, which the selection
                        // handler bound to this account's own Medios_pago list.
                        bool r = cuenta.Medios_pago.Remove(medio_pago_seleccionado);
                        CuentasNegocio.ReflejarMediosPago(cuenta);

                        DatosGenerales.CargarCuentas();
                        prepararFormulario(cuenta.Id);
                    }
                    return;
                }
            }

            MessageBox.Show("Debe selecciona el medio de pago a quitar", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Shared by the four radio buttons. One click raises CheckedChanged on the button being
        /// cleared and on the button being checked; the Checked test keeps only the checked one.
        /// That button's composition type is stored on the selected account, which is then saved
        /// and the accounts reloaded.
        /// </summary>
        private void rdbComposicion_CheckedChanged(object sender, EventArgs e)
        {
            if (!_cambioUsuario) return;

            RadioButton rdb = sender as RadioButton;

            if (rdb != null)
            {
                if (rdb.Checked)
                {
                    Cuenta cuenta = (Cuenta)lstCuentas.SelectedItem;

                    if (rdb == rdbEfectivo)
                        cuenta.Tipo_composicion = (short)Tipo_Composicion_Cuenta.Efectivo;
                    else if (rdb == rdbCheque)
                        cuenta.Tipo_composicion = (short)Tipo_Composicion_Cuenta.Cheque;
                    else if (rdb == rdbSaldo)
                        cuenta.Tipo_composicion = (short)Tipo_Composicion_Cuenta.Saldo;
                    else if (rdb == rdbRetenciones)
                        cuenta.Tipo_composicion = (short)Tipo_Composicion_Cuenta.Retenciones;

                    short resultado_guardar = CuentasNegocio.GuardarCuenta(cuenta);

                    DatosGenerales.CargarCuentas();
                }
            }
        }

        /// <summary>
        /// After confirmation, deletes the selected account and runs a full reload, which selects
        /// the last remaining account or disables the panels when none remain.
        /// </summary>
        private void btnBorrarCuenta_Click(object sender, EventArgs e)
        {
            if (lstCuentas.Items.Count > 0)
            {
                if ((lstCuentas.SelectedItem as Cuenta) != null)
                {
                    Cuenta cuenta = (Cuenta)lstCuentas.SelectedItem;

                    if (MessageBox.Show("Está por borrar a la cuenta: " + Environment.NewLine + Environment.NewLine + cuenta.Nombre + Environment.NewLine + Environment.NewLine + "¿Está seguro que desea continuar?", "Borrar Cuenta", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        CuentasNegocio.EliminarCuenta(cuenta);
                        prepararFormulario(0, true);
                    }
                }
            }
            else
            {
                DialogResult ret_DialogResult = MessageBox.Show("No hay registros que borrar", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Acts only on accounts whose composition is Saldo. The CBU dialog opens prefilled with
        /// the current value. A confirmed entry replaces Cbu as typed, with no empty check here,
        /// and is stored through ActualizarCBU.
        /// </summary>
        private void btnDatosCuenta_Click(object sender, EventArgs e)
        {
            if (lstCuentas.Items.Count > 0)
            {
                if ((lstCuentas.SelectedItem as Cuenta) != null)
                {
                    Cuenta cuenta = (Cuenta)lstCuentas.SelectedItem;
                    if (cuenta.Tipo_composicion == (short)Tipo_Composicion_Cuenta.Saldo)
                    {
                        frmInputText frmInput = new frmInputText("Datos cuenta", "Ingrese el CBU de la cuenta:", cuenta.Cbu);
                        DialogResult ret_DialogResult = frmInput.ShowDialog(this);
                        if (frmInput.dato_confirmado)
                        {
                            cuenta.Cbu = frmInput.dato;
                            CuentasNegocio.ActualizarCBU(cuenta);
                        }
                    }
                }
            }
            else
            {
                DialogResult ret_DialogResult = MessageBox.Show("No hay registros que borrar", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Opens frmEditarMedioPago for a saved method (Id above zero), then reloads payment
        /// methods and associations whatever the dialog result. The lists on this form are not
        /// rebound here.
        /// </summary>
        private void lstMediosAsociados_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if ((lstMediosAsociados.SelectedItem as MedioPago) != null)
                {
                    MedioPago medio = (MedioPago)lstMediosAsociados.SelectedItem;
                    if (medio.Id > 0)
                    {
                        frmEditarMedioPago editarM = new frmEditarMedioPago(medio);
                        DialogResult resD = editarM.ShowDialog();
                        DatosGenerales.CargarMediosPagos();
                        DatosGenerales.CargarMediosPagosAsociados();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Opens frmEditarCuentaEmpresa for a saved account, then reloads the accounts whatever the
        /// dialog result. lstCuentas is not rebound here.
        /// </summary>
        private void lstCuentas_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if ((lstCuentas.SelectedItem as Cuenta) != null)
                {
                    Cuenta cuenta = (Cuenta)lstCuentas.SelectedItem;
                    if (cuenta.Id > 0)
                    {
                        frmEditarCuentaEmpresa mEditCuenta = new frmEditarCuentaEmpresa(cuenta);
                        DialogResult resE = mEditCuenta.ShowDialog();
                        DatosGenerales.CargarCuentas();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Reloads all three shared lists when the dialog closes, whichever way it was closed.
        /// </summary>
        private void frmABMCuentas_FormClosed(object sender, FormClosedEventArgs e)
        {
            DatosGenerales.CargarCuentas();
            DatosGenerales.CargarMediosPagos();
            DatosGenerales.CargarMediosPagosAsociados();
        }

        private void btnBorrarMedioPago_Click(object sender, EventArgs e)
        {
            BorrarMedioPago();
        }

        /// <summary>
        /// Deletes the payment method selected in the combo. Both lists are reloaded before the
        /// usage check so it runs against current data. Example: if any association holds Id 4,
        /// deleting the method with Id 4 shows the warning and stops.
        /// </summary>
        private void BorrarMedioPago()
        {
            if ((cmbMediosPago.SelectedItem as MedioPago) == null)
            {
                MessageBox.Show(this, "No hay medios de pago que borrar", "Borrar medio de pago", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            MedioPago mpago = (MedioPago)cmbMediosPago.SelectedItem;
            if (MessageBox.Show(this, "Está por borrar el medio de pago: " + Environment.NewLine + Environment.NewLine + mpago.Nombre + Environment.NewLine + Environment.NewLine + "¿Está seguro que desea continuar?", "Borrar medio de pago", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                return;

            // Reloads right after the confirmation, so the usage check below reads data loaded
            // after the user answered.
            DatosGenerales.CargarMediosPagos();
            DatosGenerales.CargarMediosPagosAsociados();
            if (DatosGenerales.medios_pagos_asociados.Where(p => p.Id == mpago.Id).FirstOrDefault() != null)
            {
                MessageBox.Show(this, "El medio de pago no se puede borrar" + Environment.NewLine + "¡EXISTEN CUENTAS CON ESTE MEDIO DE PAGO!", "Borrar medio de pago", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            
            TablasGeneralesNegocio.EliminarMedioPago(mpago);
            DatosGenerales.CargarMediosPagos();
            DatosGenerales.CargarMediosPagosAsociados();
            // Only the combo is rebound. The method had no associations, so the account list and
            // the associated list do not change.
            refrescarMediosPago();
            MessageBox.Show(this, "Se borró el medio de pago", "Borrar medio de pago", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Disposes the designer component container when called for managed cleanup, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the events. The Datos and Borrar account buttons,
        /// gbxMediosPago, gbxMediosPagoAsociados, gbxComposicionSaldo, cmbMediosPago and btnAsociar
        /// start disabled, and prepararFormulario and the selection handler enable them. All four
        /// radio buttons share rdbComposicion_CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmABMCuentas));
            this.gbxCuentas = new System.Windows.Forms.GroupBox();
            this.btnDatosCuenta = new System.Windows.Forms.Button();
            this.btnBorrarCuenta = new System.Windows.Forms.Button();
            this.btnNuevaCuenta = new System.Windows.Forms.Button();
            this.lstCuentas = new ListBoxEx();
            this.gbxMediosPago = new System.Windows.Forms.GroupBox();
            this.gbxMediosPagoAsociados = new System.Windows.Forms.GroupBox();
            this.btnDesasociar = new System.Windows.Forms.Button();
            this.lstMediosAsociados = new ListBoxEx();
            this.gbxAsociarMedioPago = new System.Windows.Forms.GroupBox();
            this.btnAgregarNuevoMedioPago = new System.Windows.Forms.Button();
            this.cmbMediosPago = new ComboBoxEx();
            this.btnAsociar = new System.Windows.Forms.Button();
            this.gbxComposicionSaldo = new System.Windows.Forms.GroupBox();
            this.rdbRetenciones = new System.Windows.Forms.RadioButton();
            this.rdbSaldo = new System.Windows.Forms.RadioButton();
            this.rdbCheque = new System.Windows.Forms.RadioButton();
            this.rdbEfectivo = new System.Windows.Forms.RadioButton();
            this.btnBorrarMedioPago = new System.Windows.Forms.Button();
            this.gbxCuentas.SuspendLayout();
            this.gbxMediosPago.SuspendLayout();
            this.gbxMediosPagoAsociados.SuspendLayout();
            this.gbxAsociarMedioPago.SuspendLayout();
            this.gbxComposicionSaldo.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxCuentas
            // 
            this.gbxCuentas.Controls.Add(this.btnDatosCuenta);
            this.gbxCuentas.Controls.Add(this.btnBorrarCuenta);
            this.gbxCuentas.Controls.Add(this.btnNuevaCuenta);
            this.gbxCuentas.Controls.Add(this.lstCuentas);
            this.gbxCuentas.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxCuentas.Location = new System.Drawing.Point(12, 12);
            this.gbxCuentas.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbxCuentas.Name = "gbxCuentas";
            this.gbxCuentas.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbxCuentas.Size = new System.Drawing.Size(300, 396);
            this.gbxCuentas.TabIndex = 0;
            this.gbxCuentas.TabStop = false;
            this.gbxCuentas.Text = "Cuentas";
            // 
            // btnDatosCuenta
            // 
            this.btnDatosCuenta.Enabled = false;
            this.btnDatosCuenta.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDatosCuenta.Image = DeltaGestion.Properties.Resources.editar16x16;
            this.btnDatosCuenta.Location = new System.Drawing.Point(104, 344);
            this.btnDatosCuenta.Margin = new System.Windows.Forms.Padding(4);
            this.btnDatosCuenta.Name = "btnDatosCuenta";
            this.btnDatosCuenta.Size = new System.Drawing.Size(90, 40);
            this.btnDatosCuenta.TabIndex = 2;
            this.btnDatosCuenta.Text = "Datos";
            this.btnDatosCuenta.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDatosCuenta.UseVisualStyleBackColor = true;
            this.btnDatosCuenta.Click += new System.EventHandler(this.btnDatosCuenta_Click);
            // 
            // btnBorrarCuenta
            // 
            this.btnBorrarCuenta.Enabled = false;
            this.btnBorrarCuenta.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBorrarCuenta.Image = DeltaGestion.Properties.Resources.eliminar16x16;
            this.btnBorrarCuenta.Location = new System.Drawing.Point(200, 344);
            this.btnBorrarCuenta.Margin = new System.Windows.Forms.Padding(4);
            this.btnBorrarCuenta.Name = "btnBorrarCuenta";
            this.btnBorrarCuenta.Size = new System.Drawing.Size(90, 40);
            this.btnBorrarCuenta.TabIndex = 3;
            this.btnBorrarCuenta.Text = "Borrar";
            this.btnBorrarCuenta.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBorrarCuenta.UseVisualStyleBackColor = true;
            this.btnBorrarCuenta.Click += new System.EventHandler(this.btnBorrarCuenta_Click);
            // 
            // btnNuevaCuenta
            // 
            this.btnNuevaCuenta.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNuevaCuenta.Image = DeltaGestion.Properties.Resources.agregar16x16;
            this.btnNuevaCuenta.Location = new System.Drawing.Point(8, 344);
            this.btnNuevaCuenta.Margin = new System.Windows.Forms.Padding(4);
            this.btnNuevaCuenta.Name = "btnNuevaCuenta";
            this.btnNuevaCuenta.Size = new System.Drawing.Size(90, 40);
            this.btnNuevaCuenta.TabIndex = 1;
            this.btnNuevaCuenta.Text = "Nueva";
            this.btnNuevaCuenta.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnNuevaCuenta.UseVisualStyleBackColor = true;
            this.btnNuevaCuenta.Click += new System.EventHandler(this.btnNuevaCuenta_Click);
            // 
            // lstCuentas
            // 
            this.lstCuentas.FormattingEnabled = true;
            this.lstCuentas.ItemHeight = 16;
            this.lstCuentas.Location = new System.Drawing.Point(8, 24);
            this.lstCuentas.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.lstCuentas.Name = "lstCuentas";
            this.lstCuentas.Size = new System.Drawing.Size(282, 308);
            this.lstCuentas.TabIndex = 0;
            this.lstCuentas.SelectedValueChanged += new System.EventHandler(this.lstCuentas_SelectedValueChanged);
            this.lstCuentas.DoubleClick += new System.EventHandler(this.lstCuentas_DoubleClick);
            // 
            // gbxMediosPago
            // 
            this.gbxMediosPago.Controls.Add(this.gbxMediosPagoAsociados);
            this.gbxMediosPago.Controls.Add(this.gbxAsociarMedioPago);
            this.gbxMediosPago.Enabled = false;
            this.gbxMediosPago.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxMediosPago.Location = new System.Drawing.Point(320, 12);
            this.gbxMediosPago.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbxMediosPago.Name = "gbxMediosPago";
            this.gbxMediosPago.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbxMediosPago.Size = new System.Drawing.Size(328, 290);
            this.gbxMediosPago.TabIndex = 1;
            this.gbxMediosPago.TabStop = false;
            this.gbxMediosPago.Text = "Medios de pago de la cuenta";
            // 
            // gbxMediosPagoAsociados
            // 
            this.gbxMediosPagoAsociados.Controls.Add(this.btnDesasociar);
            this.gbxMediosPagoAsociados.Controls.Add(this.lstMediosAsociados);
            this.gbxMediosPagoAsociados.Enabled = false;
            this.gbxMediosPagoAsociados.Location = new System.Drawing.Point(8, 22);
            this.gbxMediosPagoAsociados.Name = "gbxMediosPagoAsociados";
            this.gbxMediosPagoAsociados.Size = new System.Drawing.Size(312, 160);
            this.gbxMediosPagoAsociados.TabIndex = 0;
            this.gbxMediosPagoAsociados.TabStop = false;
            this.gbxMediosPagoAsociados.Text = "Medios de pago asociados";
            // 
            // btnDesasociar
            // 
            this.btnDesasociar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDesasociar.Image = DeltaGestion.Properties.Resources.eliminar16x16;
            this.btnDesasociar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDesasociar.Location = new System.Drawing.Point(124, 122);
            this.btnDesasociar.Margin = new System.Windows.Forms.Padding(4);
            this.btnDesasociar.Name = "btnDesasociar";
            this.btnDesasociar.Size = new System.Drawing.Size(180, 30);
            this.btnDesasociar.TabIndex = 1;
            this.btnDesasociar.Text = "Quitar medio de pago";
            this.btnDesasociar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDesasociar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDesasociar.UseVisualStyleBackColor = true;
            this.btnDesasociar.Click += new System.EventHandler(this.btnDesasociar_Click);
            // 
            // lstMediosAsociados
            // 
            this.lstMediosAsociados.FormattingEnabled = true;
            this.lstMediosAsociados.ItemHeight = 16;
            this.lstMediosAsociados.Location = new System.Drawing.Point(8, 20);
            this.lstMediosAsociados.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.lstMediosAsociados.Name = "lstMediosAsociados";
            this.lstMediosAsociados.Size = new System.Drawing.Size(296, 100);
            this.lstMediosAsociados.TabIndex = 0;
            this.lstMediosAsociados.DoubleClick += new System.EventHandler(this.lstMediosAsociados_DoubleClick);
            // 
            // gbxAsociarMedioPago
            // 
            this.gbxAsociarMedioPago.Controls.Add(this.btnBorrarMedioPago);
            this.gbxAsociarMedioPago.Controls.Add(this.btnAgregarNuevoMedioPago);
            this.gbxAsociarMedioPago.Controls.Add(this.cmbMediosPago);
            this.gbxAsociarMedioPago.Controls.Add(this.btnAsociar);
            this.gbxAsociarMedioPago.Location = new System.Drawing.Point(8, 186);
            this.gbxAsociarMedioPago.Name = "gbxAsociarMedioPago";
            this.gbxAsociarMedioPago.Size = new System.Drawing.Size(312, 96);
            this.gbxAsociarMedioPago.TabIndex = 1;
            this.gbxAsociarMedioPago.TabStop = false;
            this.gbxAsociarMedioPago.Text = "Asociar medio de pago";
            // 
            // btnAgregarNuevoMedioPago
            // 
            this.btnAgregarNuevoMedioPago.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAgregarNuevoMedioPago.Image = DeltaGestion.Properties.Resources.agregar16x16;
            this.btnAgregarNuevoMedioPago.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAgregarNuevoMedioPago.Location = new System.Drawing.Point(108, 54);
            this.btnAgregarNuevoMedioPago.Margin = new System.Windows.Forms.Padding(4);
            this.btnAgregarNuevoMedioPago.Name = "btnAgregarNuevoMedioPago";
            this.btnAgregarNuevoMedioPago.Size = new System.Drawing.Size(96, 32);
            this.btnAgregarNuevoMedioPago.TabIndex = 2;
            this.btnAgregarNuevoMedioPago.Text = "Nuevo";
            this.btnAgregarNuevoMedioPago.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAgregarNuevoMedioPago.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAgregarNuevoMedioPago.UseVisualStyleBackColor = true;
            this.btnAgregarNuevoMedioPago.Click += new System.EventHandler(this.btnAgregarNuevoMedioPago_Click);
            // 
            // cmbMediosPago
            // 
            this.cmbMediosPago.Enabled = false;
            this.cmbMediosPago.FormattingEnabled = true;
            this.cmbMediosPago.Location = new System.Drawing.Point(8, 22);
            this.cmbMediosPago.Name = "cmbMediosPago";
            this.cmbMediosPago.Size = new System.Drawing.Size(296, 24);
            this.cmbMediosPago.TabIndex = 0;
            // 
            // btnAsociar
            // 
            this.btnAsociar.Enabled = false;
            this.btnAsociar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAsociar.Image = DeltaGestion.Properties.Resources.check_ok16x16;
            this.btnAsociar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAsociar.Location = new System.Drawing.Point(8, 54);
            this.btnAsociar.Margin = new System.Windows.Forms.Padding(4);
            this.btnAsociar.Name = "btnAsociar";
            this.btnAsociar.Size = new System.Drawing.Size(96, 32);
            this.btnAsociar.TabIndex = 1;
            this.btnAsociar.Text = "Asociar";
            this.btnAsociar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAsociar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAsociar.UseVisualStyleBackColor = true;
            this.btnAsociar.Click += new System.EventHandler(this.btnAsociar_Click);
            // 
            // gbxComposicionSaldo
            // 
            this.gbxComposicionSaldo.Controls.Add(this.rdbRetenciones);
            this.gbxComposicionSaldo.Controls.Add(this.rdbSaldo);
            this.gbxComposicionSaldo.Controls.Add(this.rdbCheque);
            this.gbxComposicionSaldo.Controls.Add(this.rdbEfectivo);
            this.gbxComposicionSaldo.Enabled = false;
            this.gbxComposicionSaldo.Location = new System.Drawing.Point(320, 308);
            this.gbxComposicionSaldo.Name = "gbxComposicionSaldo";
            this.gbxComposicionSaldo.Size = new System.Drawing.Size(328, 100);
            this.gbxComposicionSaldo.TabIndex = 2;
            this.gbxComposicionSaldo.TabStop = false;
            this.gbxComposicionSaldo.Text = "Composición del saldo";
            // 
            // rdbRetenciones
            // 
            this.rdbRetenciones.AutoSize = true;
            this.rdbRetenciones.Location = new System.Drawing.Point(170, 60);
            this.rdbRetenciones.Name = "rdbRetenciones";
            this.rdbRetenciones.Size = new System.Drawing.Size(100, 20);
            this.rdbRetenciones.TabIndex = 3;
            this.rdbRetenciones.TabStop = true;
            this.rdbRetenciones.Text = "Retenciones";
            this.rdbRetenciones.UseVisualStyleBackColor = true;
            this.rdbRetenciones.CheckedChanged += new System.EventHandler(this.rdbComposicion_CheckedChanged);
            // 
            // rdbSaldo
            // 
            this.rdbSaldo.AutoSize = true;
            this.rdbSaldo.Location = new System.Drawing.Point(170, 28);
            this.rdbSaldo.Name = "rdbSaldo";
            this.rdbSaldo.Size = new System.Drawing.Size(100, 20);
            this.rdbSaldo.TabIndex = 2;
            this.rdbSaldo.TabStop = true;
            this.rdbSaldo.Text = "Saldo";
            this.rdbSaldo.UseVisualStyleBackColor = true;
            this.rdbSaldo.CheckedChanged += new System.EventHandler(this.rdbComposicion_CheckedChanged);
            // 
            // rdbCheque
            // 
            this.rdbCheque.AutoSize = true;
            this.rdbCheque.Location = new System.Drawing.Point(16, 60);
            this.rdbCheque.Name = "rdbCheque";
            this.rdbCheque.Size = new System.Drawing.Size(100, 20);
            this.rdbCheque.TabIndex = 1;
            this.rdbCheque.TabStop = true;
            this.rdbCheque.Text = "Cheque";
            this.rdbCheque.UseVisualStyleBackColor = true;
            this.rdbCheque.CheckedChanged += new System.EventHandler(this.rdbComposicion_CheckedChanged);
            // 
            // rdbEfectivo
            // 
            this.rdbEfectivo.AutoSize = true;
            this.rdbEfectivo.Location = new System.Drawing.Point(16, 28);
            this.rdbEfectivo.Name = "rdbEfectivo";
            this.rdbEfectivo.Size = new System.Drawing.Size(100, 20);
            this.rdbEfectivo.TabIndex = 0;
            this.rdbEfectivo.TabStop = true;
            this.rdbEfectivo.Text = "Efectivo";
            this.rdbEfectivo.UseVisualStyleBackColor = true;
            this.rdbEfectivo.CheckedChanged += new System.EventHandler(this.rdbComposicion_CheckedChanged);
            // 
            // btnBorrarMedioPago
            // 
            this.btnBorrarMedioPago.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBorrarMedioPago.Image = DeltaGestion.Properties.Resources.eliminar16x16;
            this.btnBorrarMedioPago.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBorrarMedioPago.Location = new System.Drawing.Point(208, 54);
            this.btnBorrarMedioPago.Margin = new System.Windows.Forms.Padding(4);
            this.btnBorrarMedioPago.Name = "btnBorrarMedioPago";
            this.btnBorrarMedioPago.Size = new System.Drawing.Size(96, 32);
            this.btnBorrarMedioPago.TabIndex = 3;
            this.btnBorrarMedioPago.Text = "Borrar";
            this.btnBorrarMedioPago.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBorrarMedioPago.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBorrarMedioPago.UseVisualStyleBackColor = true;
            this.btnBorrarMedioPago.Click += new System.EventHandler(this.btnBorrarMedioPago_Click);
            // 
            // frmABMCuentas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 420);
            this.Controls.Add(this.gbxComposicionSaldo);
            this.Controls.Add(this.gbxMediosPago);
            this.Controls.Add(this.gbxCuentas);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmABMCuentas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cuentas";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmABMCuentas_FormClosed);
            this.gbxCuentas.ResumeLayout(false);
            this.gbxMediosPago.ResumeLayout(false);
            this.gbxMediosPagoAsociados.ResumeLayout(false);
            this.gbxAsociarMedioPago.ResumeLayout(false);
            this.gbxComposicionSaldo.ResumeLayout(false);
            this.gbxComposicionSaldo.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
