/*
 * Creates or edits a price list through a dialog. The constructor stores an optional existing
 * list, and the Shown handler fills the base price, action and shortcut key combos, loading that
 * list's values when editing. GuardarLista writes the control values back into the list object and
 * passes it to TablasGeneralesNegocio.GuardarListaPrecio, closing the form when that call
 * succeeds. A static instance field lets GetInstance hand out one form at a time, and FormClosing
 * clears it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmAgregarListasPrecio : FormEx
    {
        /// <summary>
        /// Values 0 and 1 serve both as combo values and as combo indices, because
        /// PrepararFormulario selects by index and relies on the combo listing Recargo before
        /// Descuento.
        /// </summary>
        private enum accion_porcentaje
        {
            Recargo,
            Descuento,
        }

        /// <summary>
        /// A null list means a new one is being added; otherwise GuardarLista writes straight into
        /// the given object.
        /// </summary>
        public frmAgregarListasPrecio(Objetos.ListaPrecio lista = null)
        {
            InitializeComponent();

            _lista = lista;

            // Custom colours are applied only when configuration turns off the default colours.
            if (!Configuracion.UsaColoresDefecto)
            {
                Funciones.ControlesABM.AsignarColorFondoControlesADM(this, Configuracion.Colores.BackColorPrincipalControles);
                Funciones.ControlesABM.AsignarColorFondoControlesADM(btnAgregar, Configuracion.Colores.BackColorPrincipalGrillasGenerales);
            }
        }

        Objetos.ListaPrecio _lista;

        private static frmAgregarListasPrecio _instance;
        /// <summary>
        /// Always builds the form without a list, so the cached instance only serves the add case;
        /// it lives until FormClosing resets it.
        /// </summary>
        public static frmAgregarListasPrecio GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmAgregarListasPrecio();
            }
            return _instance;
        }

        private void frmAgregarListasPrecio_Shown(object sender, EventArgs e)
        {
            // Pending window messages are processed so the form is drawn before the combos are
            // filled.
            Application.DoEvents();
            PrepararFormulario();
        }

        private void PrepararFormulario()
        {
            Focus();

            Dictionary<string, short> valores_precio_base = new Dictionary<string, short>();
            valores_precio_base.Add(mTexto.cliente_mayorista, (short)Objetos.ListaPrecio.PrecioBase.Mayorista);
            valores_precio_base.Add(mTexto.cliente_distribuidor, (short)Objetos.ListaPrecio.PrecioBase.Distribuidor);
            valores_precio_base.Add(mTexto.cliente_consumidor_final, (short)Objetos.ListaPrecio.PrecioBase.ConsumidorFinal);

            Dictionary<string, short> valores_accion = new Dictionary<string, short>();
            valores_accion.Add(mTexto.precio_recargo, (short)accion_porcentaje.Recargo);
            valores_accion.Add(mTexto.precio_descuento, (short)accion_porcentaje.Descuento);

            // "Ninguna" must stay first, since GuardarLista treats index 0 as no key and stores an
            // empty string.
            List<string> teclasDisponibles = new List<string>();
            teclasDisponibles.Add("Ninguna");
            teclasDisponibles.Add(Keys.F1.ToString());
            teclasDisponibles.Add(Keys.F2.ToString());
            teclasDisponibles.Add(Keys.F3.ToString());
            teclasDisponibles.Add(Keys.F4.ToString());
            teclasDisponibles.Add(Keys.F5.ToString());
            teclasDisponibles.Add(Keys.F6.ToString());
            teclasDisponibles.Add(Keys.F7.ToString());
            teclasDisponibles.Add(Keys.F8.ToString());
            teclasDisponibles.Add(Keys.F9.ToString());
            teclasDisponibles.Add(Keys.F10.ToString());
            teclasDisponibles.Add(Keys.F11.ToString());
            teclasDisponibles.Add(Keys.F12.ToString());

            // Drops keys already taken by other lists but keeps the edited list's own key; if
            // another list uses F3 and this one uses F5, F3 disappears and F5 stays selectable.
            foreach (Objetos.ListaPrecio elem_lista in DatosGenerales.listas_precio)
            {
                //Si usás una lista, la saco de las posibilidades en la combo
                if (!string.IsNullOrEmpty(elem_lista.Tecla))
                {
                    if (_lista == null || !Equals(elem_lista.Id, _lista.Id))
                        teclasDisponibles.Remove(elem_lista.Tecla);
                }
            }

            cmbPrecioBase.AsignarDatosEnCombo(valores_precio_base.ToList());
            cmbPrecioBase.DisplayMember = "Key";
            cmbPrecioBase.ValueMember = "Value";

            cmbAccionPrecio.AsignarDatosEnCombo(valores_accion.ToList());
            cmbAccionPrecio.DisplayMember = "Key";
            cmbAccionPrecio.ValueMember = "Value";

            cmbTecla.AsignarDatosEnCombo(teclasDisponibles);
            // Starts on "Ninguna" so a new list gets no key unless the user picks one.
            cmbTecla.SelectedIndex = 0;

            if (_lista != null)
            {
                txtNombreLista.Text = _lista.Nombre;
                btnAgregar.Text = "Editar";

                if (!string.IsNullOrEmpty(_lista.Tecla))
                    cmbTecla.SelectedItem = _lista.Tecla;

                // Only one of Recargo or Descuento is expected to be non-zero; when both are zero
                // neither branch runs and the amount and action keep their defaults.
                if (_lista.Recargo != 0)
                {
                    numRecargo.Value = _lista.Recargo;
                    cmbAccionPrecio.SelectedIndex = (int)accion_porcentaje.Recargo;
                }
                else if (_lista.Descuento != 0)
                {
                    numRecargo.Value = _lista.Descuento;
                    cmbAccionPrecio.SelectedIndex = (int)accion_porcentaje.Descuento;
                }

                // Cast to short to match the short values the combo was bound with.
                cmbPrecioBase.SelectedValue = (short)_lista.Precio_base;

                // Selects leading characters of the amount and focuses it, so typing replaces the
                // loaded value.
                numRecargo.Select(0, numRecargo.Value.ToString().Length);
                numRecargo.Focus();
            }
            else
            {
                txtNombreLista.Focus();
            }
        }

        private void cmbAccionPrecio_SelectedValueChanged(object sender, EventArgs e)
        {
            // Returns when nothing is selected, such as before the combo has data.
            if (cmbAccionPrecio.SelectedValue == null || cmbAccionPrecio.SelectedValue.ToString() == null)
                return;

            string nombreControl = "gbxPorcentaje";
            // Switches the caption of the amount box between surcharge and discount wording.
            switch ((short)cmbAccionPrecio.SelectedValue)
            {
                case (short)accion_porcentaje.Recargo:
                    gbxPorcentaje.Text = mTexto.ProgrQuantumComercialAgrList.cambiarTexto(nombreControl, "Recargo");
                    break;

                case (short)accion_porcentaje.Descuento:
                    gbxPorcentaje.Text = mTexto.ProgrQuantumComercialAgrList.cambiarTexto(nombreControl, "Descuento");
                    break;
            }
        }

        private void cmbAccionPrecio_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (character 13) moves focus to the next control, wrapping around, instead of
            // being handled by the combo.
            if (e.KeyChar == (char)13)
            {
                e.Handled = true;
                SelectNextControl((Control)sender, true, true, true, true);
            }
        }

        private void numRecargo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the amount field saves right away, just like the button.
            if (e.KeyChar == (char)13)
            {
                e.Handled = true;
                GuardarLista();
            }
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            GuardarLista();
        }

        private void GuardarLista()
        {
            // The name is the only field checked; an empty name shows a warning and leaves the
            // list untouched.
            if (String.IsNullOrEmpty(txtNombreLista.Text))
            {
                DialogResult dialogResult = MessageBox.Show("message 3 agregarListasPrecio",
                    "messageTitle 3 agregarListasPrecio", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            // A new object is created only once; if saving fails it stays in _lista, so a retry
            // saves that same object.
            if (_lista == null)
                _lista = new Objetos.ListaPrecio();

            _lista.Nombre = txtNombreLista.Text;
            // Any index above 0 is a real function key name such as "F5".
            if (cmbTecla.SelectedIndex > 0)
                _lista.Tecla = cmbTecla.SelectedItem.ToString();
            else
                _lista.Tecla = string.Empty;

            // The amount goes into one field and the other is zeroed, so a list never keeps both a
            // surcharge and a discount.
            if ((short)cmbAccionPrecio.SelectedValue == (short)accion_porcentaje.Recargo)
            {
                _lista.Recargo = numRecargo.Value;
                _lista.Descuento = 0;
            }
            else
            {
                _lista.Descuento = numRecargo.Value;
                _lista.Recargo = 0;
            }

            // Converts the stored short back into the base price enum.
            _lista.Precio_base = (Objetos.ListaPrecio.PrecioBase)(short)cmbPrecioBase.SelectedValue;

            _lista.Es_manual = false;

            // Disabling these four inputs blocks a second submit while saving; the key and base
            // price combos stay enabled.
            txtNombreLista.Enabled = false;
            cmbAccionPrecio.Enabled = false;
            numRecargo.Enabled = false;
            btnAgregar.Enabled = false;

            // Lets the disabled state be drawn before the save call blocks.
            Application.DoEvents();

            try
            {
                int resultado = TablasGeneralesNegocio.GuardarListaPrecio(_lista);

                Close();
            }
            catch (Exception ex)
            {
                // Shows the exception message, then re-enables the same four controls so the user
                // can correct and retry.
                DialogResult dialogResult = MessageBox.Show("messageMSG 2 agregarListasPrecio" +
                   Environment.NewLine + Environment.NewLine + ex.Message,
                    "messageTitle 3 agregarListasPrecio", MessageBoxButtons.OK, MessageBoxIcon.Error);

                txtNombreLista.Enabled = true;
                cmbAccionPrecio.Enabled = true;
                numRecargo.Enabled = true;
                btnAgregar.Enabled = true;
            }
        }

        private void frmAgregarListasPrecio_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing the cached instance makes the next GetInstance call build a fresh form.
            _instance = null;
        }
    }
}
