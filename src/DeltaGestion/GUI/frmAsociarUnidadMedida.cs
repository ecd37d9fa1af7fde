/*
 * Lets the user pick a unit of measure for an article, optionally override its factor and attach a
 * surcharge or discount percentage, then hands the result to `medidaAgregada` subscribers and
 * closes. `PrepararFormulario` runs on Shown and binds the unit list from
 * `DatosGenerales.unidades_medida` and a lowercased action dictionary to the two combos. Picking a
 * unit prefills the factor box, and picking an action relabels and shows the percentage group. The
 * button click and Enter in the action combo or percentage box all lead to `asociar`, which
 * validates the input, builds the unit, resets the inputs and raises the event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmAsociarUnidadMedida : FormEx
    {
        /// <summary>
        /// Subscribers get the copied unit from `asociar`, raised once per successful association
        /// just before the form closes.
        /// </summary>
        public delegate void _medidaAgregada(UnidadMedida unidad_medida);
        public event _medidaAgregada medidaAgregada;

        #region Constructores

        public frmAsociarUnidadMedida()
        {
            InitializeComponent();
            gbxCDC.TabStop = false;
        }

        /// <summary>
        /// With a null name the read-only article box keeps its designer text.
        /// </summary>
        public frmAsociarUnidadMedida(string nombre_articulo)
            : this()
        {
            if (nombre_articulo != null)
                txtNombreArticulo.Text = nombre_articulo;
        }

        #endregion

        #region Eventos

        private void frmAsociarUnidadMedida_Shown(object sender, EventArgs e)
        {
            // Pending window messages are processed before the combos are bound, and focus goes to
            // `cmbUnidad` afterwards so the user starts on the unit.
            Application.DoEvents();
            this.PrepararFormulario();
            this.Focus();
            cmbUnidad.Focus();
        }

        #endregion

        #region Metodos

        private void PrepararFormulario()
        {
            // Keys are the localized action labels with accents stripped and lowercased, and
            // values are the `ModificarAccion` codes.
            Dictionary<String, Int16> Acciones = new Dictionary<String, Int16>();
            Func.AddOrUpdate(Acciones, App.StripTildes(CommonLan.Lang_msg_Aumentar).ToLower(), (Int16)Codigos.ModificarAccion.Aumentar);
            Func.AddOrUpdate(Acciones, App.StripTildes(CommonLan.Lang_msg_Reducir).ToLower(), (Int16)Codigos.ModificarAccion.Descontar);
            Func.AddOrUpdate(Acciones, App.StripTildes(CommonLan.Lang_msg_Igualar).ToLower(), (Int16)Codigos.ModificarAccion.Igualar);
            cmbUnidad.ValueMember = "Id";
            cmbUnidad.DisplayMember = "Nombre";
            cmbUnidad.DataSource = new BindingSource(DatosGenerales.unidades_medida, null);
            cmbUnidad.Text = Lang.lang_cmb_unidad;
            cmbUnidad.ComboControlAdicional(cmbUnidad);
            cmbAccionPrecio.ValueMember = "Value";
            cmbAccionPrecio.DisplayMember = "Key";
            // `ToList` turns the dictionary into `KeyValuePair` items, so "Key" and "Value" name
            // the pair's properties, and `asociar` casts `SelectedItem` back to
            // `KeyValuePair<String, Int16>`.
            cmbAccionPrecio.DataSource = new BindingSource(Acciones.ToList(), null);
            cmbAccionPrecio.Text = Lang.lang_cmb_Accion;
            cmbAccionPrecio.ComboControlAdicional(cmbAccionPrecio);
            // Changing the selection can raise `cmbAccionPrecio_SelectedValueChanged`, which makes
            // `gbxPorcentaje` visible, so the role check comes after it and decides the initial
            // visibility.
            cmbAccionPrecio.SelectedValue = (Int16)Codigos.ModificarAccion.Aumentar;
            gbxPorcentaje.Visible = Globales.RolUsuario == (int)Codigos.Rol.Super;
        }

        #endregion

        #region Eventos

        private void numRecargo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter arrives as character 13, the same value as `Keys.Enter`; marking it handled
            // stops the control's own handling of the key.
            if ((Keys)e.KeyChar == Keys.Enter)
            {
                e.Handled = true;
                this.asociar();
            }
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            this.asociar();
        }

        private void asociar()
        {
            {
                Decimal Factor;
                if (cmbUnidad.SelectedItem == null)
                {
                    MessageBox.Show(Lang.Lang_Msg_Seleccione_unidad_medida,
                                    Lang.Lang_Msg_Titulo_Informacion,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    return;
                }
                // The selected item is the shared instance from DatosGenerales.unidades_medida, so
                // the factor, surcharge and discount set below go on a copy of it, and the cached
                // unit keeps its stored values for the next article.
                UnidadMedida seleccionada = (UnidadMedida)cmbUnidad.SelectedItem;
                UnidadMedida unidad_medida = new UnidadMedida { Id = seleccionada.Id, Codigo = seleccionada.Codigo, Nombre = seleccionada.Nombre, Factor = seleccionada.Factor };


                // A failed parse leaves `Factor` at 0, so blank or invalid text such as "abc"
                // keeps the factor copied from the selected unit, and zero or negative input is
                // ignored the same way.
                Decimal.TryParse(txtFactor.Text, out Factor);

                if (Factor > 0)
                    unidad_medida.Factor = Factor;

                if (cmbAccionPrecio.SelectedItem != null)
                {
                    // The nullable cast is non-null only when the item really is a
                    // `KeyValuePair<String, Int16>`.
                    if ((cmbAccionPrecio.SelectedItem as KeyValuePair<String, Int16>?) != null)
                    {
                        // Only a positive percentage is applied, and `Igualar` has no case, so it
                        // sets neither field. For example, `Descontar` with 10 gives `Descuento`
                        // 10 and leaves `Recargo` unset.
                        if (numRecargo.Value > Decimal.Zero)
                        {
                            switch ((Codigos.ModificarAccion)((KeyValuePair<String, Int16>)cmbAccionPrecio.SelectedItem).Value)
                            {
                                case Codigos.ModificarAccion.Aumentar:
                                    unidad_medida.Recargo = numRecargo.Value;
                                    break;
                                case Codigos.ModificarAccion.Descontar:
                                    unidad_medida.Descuento = numRecargo.Value;
                                    break;
                            }
                        }
                    }
                }

                //Limpiar Campos
                txtFactor.Text = String.Empty;
                numRecargo.Value = 0;

                // The inputs were already read into `unidad_medida`, so resetting them here does
                // not change what subscribers receive.
                if (Convert.ToInt32(cmbUnidad.SelectedValue) > 0)
                {
                    cmbUnidad.SelectedValue = 0;
                }

                if (Convert.ToInt32(cmbAccionPrecio.SelectedValue) > 0)
                {
                    cmbAccionPrecio.SelectedValue = 0;
                }

                //Unidad de Medida Agregada
                if (medidaAgregada != null)
                {
                    // The unit is raised before `Close`, and with no subscribers the result is
                    // simply dropped.
                    medidaAgregada(unidad_medida);
                }

                this.Close();
            }
        }

        private void cmbAccionPrecio_SelectedValueChanged(object sender, EventArgs e)
        {
            if (cmbAccionPrecio.SelectedItem == null || (cmbAccionPrecio.SelectedItem as KeyValuePair<String, Int16>?) == null)
                return;

            String texto = Lang.LangListado_precio_venta;
            // Visibility is set to true for every action, whatever the user's role, so the
            // repeated assignment in the `Aumentar` case changes nothing.
            gbxPorcentaje.Visible = true;

            switch ((Codigos.ModificarAccion)(Int16)cmbAccionPrecio.SelectedValue)
            {
                case Codigos.ModificarAccion.Aumentar:
                    gbxPorcentaje.Text = String.Format("{0} {1}", Lang.Lang_msg_Recargo, texto);
                    gbxPorcentaje.Visible = true;
                    break;
                case Codigos.ModificarAccion.Descontar:
                    gbxPorcentaje.Text = String.Format("{0} {1}", Lang.Lang_msg_Descuento, texto);
                    break;
                case Codigos.ModificarAccion.Igualar:
                    gbxPorcentaje.Text = String.Format("{0} {1}", Lang.Lang_msg_Igualar, texto);
                    break;
            }
        }

        private void cmbAccionPrecio_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((Keys)e.KeyChar == Keys.Enter)
            {
                e.Handled = true;

                // With the percentage group hidden, Enter associates at once with no surcharge or
                // discount.
                if (gbxPorcentaje.Visible)
                    numRecargo.Focus();
                else
                    this.asociar();
            }
        }

        private void cmbUnidad_SelectedValueChanged(object sender, EventArgs e)
        {
            if (cmbUnidad.SelectedItem == null || (cmbUnidad.SelectedItem as UnidadMedida) == null)
                return;

            UnidadMedida unidad_medida = (UnidadMedida)cmbUnidad.SelectedItem;
            // A unit without a positive factor clears the box, so `asociar` falls back to the
            // unit's stored factor.
            if (unidad_medida.Factor > 0)
            {
                var factor = unidad_medida.Factor;
                txtFactor.Text = factor.ToString();
            }
            else
            {
                txtFactor.Text = String.Empty;
            }
        }

        #endregion
    }
}
