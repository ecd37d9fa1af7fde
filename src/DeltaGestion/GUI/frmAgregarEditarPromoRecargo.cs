/*
 * Lets the user create a promotional price list or edit one, setting its name and one percentage
 * that acts as either a surcharge or a discount. The constructor stores the list to edit, or null
 * for a new one. The Shown event fills the action combo and, when editing, loads the stored name
 * and percentage. Saving runs from the button or from Enter in the percentage box: it checks the
 * name, writes the values into the stored object, creating it if needed, and hands it to the
 * business layer. Success closes the form, and a failure shows the error and leaves the form open.
 * A static field holds one add-mode form for GetInstance, and it is cleared whenever any instance
 * of this form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public class frmAgregarEditarPromoRecargo : FormEx
    {
        #region atributos

        /// <summary>
        /// List being added or edited. It is null until a save in add mode creates it. In edit mode
        /// it is the caller's object, which is changed in place before the save is attempted.
        /// </summary>
        private Objetos.ListaPrecio _promo_recargo = null;
        /// <summary>
        /// Values are implicitly 0 and 1. Cast to short, they are the ValueMember values of
        /// cmbAccionPrecio, and the same casts are compared in the handlers and in the save.
        /// </summary>
        private enum accion_porcentaje { Recargo, Descuento}
        private static frmAgregarEditarPromoRecargo _instance = null;
        #endregion

        #region constructores
        /// <summary>
        /// Passing a list puts the form in edit mode, and omitting it puts the form in add mode.
        /// Custom colors are applied only when the configuration does not use the defaults.
        /// </summary>
        public frmAgregarEditarPromoRecargo(Objetos.ListaPrecio lista = null)
        {
            InitializeComponent();
            this._promo_recargo = lista;
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAgregar.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
            }
        }


        /// <summary>
        /// Creates the shared form lazily in add mode, since no list is passed. Forms built
        /// directly through the constructor are never stored here, so GetInstance does not return
        /// them.
        /// </summary>
        public static frmAgregarEditarPromoRecargo GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmAgregarEditarPromoRecargo();
            }
            return _instance;
        }
        #endregion

        #region eventos
        private void frmAgregarEditarPromoRecargo_Shown(object sender, EventArgs e)
        {
            // Processes pending window messages so the form finishes showing before the controls
            // are filled.
            Application.DoEvents();
            PrepararFormulario();
        }

        private void PrepararFormulario() 
        {
            this.Focus();

            // Acciones para lista promocional
            Dictionary<String, short> DiccionarioAccion = new Dictionary<string, short>();
            DiccionarioAccion.Add("Recargo", (short)accion_porcentaje.Recargo);
            DiccionarioAccion.Add("Descuento", (short)accion_porcentaje.Descuento);

            // Procesar lista de teclas a filtrar
            List<String> lst_teclas_fitro = new List<string>();
            lst_teclas_fitro.Add(Idioma.Palabras.PALABRA_VACIO);
            lst_teclas_fitro.Add(Idioma.Palabras.PALABRA_ENTER);
            lst_teclas_fitro.Add(Idioma.Palabras.PALABRA_DELETE);
            lst_teclas_fitro.Add(Idioma.Palabras.PALABRA_INSERT);
            lst_teclas_fitro.Add(Idioma.Palabras.PALABRA_F1);
            lst_teclas_fitro.Add(Idioma.Palabras.PALABRA_F2);
            lst_teclas_fitro.Add(Idioma.Palabras.PALABRA_F3);
            lst_teclas_fitro.Add(Idioma.Palabras.PALABRA_F4);
            lst_teclas_fitro.Add(Idioma.Palabras.PALABRA_F5);
            lst_teclas_fitro.Add(Idioma.Palabras.PALABRA_F6);
            lst_teclas_fitro.Add(Idioma.Palabras.PALABRA_F7);
            lst_teclas_fitro.Add(Idioma.Palabras.PALABRA_F8);
            lst_teclas_fitro.Add(Idioma.Palabras.PALABRA_F9);
            foreach (Objetos.ListaPrecio item in DatosGenerales.promos_recargos)
            {
                if (!String.IsNullOrEmpty(item.Tecla))
                {
                    if (_promo_recargo == null || !Object.Equals(item.Id, _promo_recargo.Id))
                    {
                        lst_teclas_fitro.Remove(item.Tecla);
                    }
                }
            }

            // The DataSource is bound before ValueMember is set. Until then SelectedValue is the
            // whole KeyValuePair rather than a short, which is why the SelectedValueChanged
            // handler checks the type.
            cmbAccionPrecio.DataSource = DiccionarioAccion.ToList<KeyValuePair<String, short>>();
            cmbAccionPrecio.ValueMember = Idioma.Palabras.PALABRA_VALUE;
            cmbAccionPrecio.DisplayMember = Idioma.Palabras.PALABRA_KEY;

            if (_promo_recargo != null)
            {
                txtNombreLista.Text = _promo_recargo.Nombre;
                btnAgregar.Text = Idioma.Palabras.PALABRA_MODIFICAR;
                // Recargo is checked first. The save always zeroes the other field, so at most one
                // of the two is nonzero. If both are zero, the numeric box keeps its default value
                // and the combo stays on its first item, Recargo.
                if (_promo_recargo.Recargo != decimal.Zero)
                {
                    numRecargo.Value = _promo_recargo.Recargo;
                    cmbAccionPrecio.SelectedValue = (short) accion_porcentaje.Recargo;
                }
                else if (_promo_recargo.Descuento != decimal.Zero)
                {
                    numRecargo.Value = _promo_recargo.Descuento;
                    cmbAccionPrecio.SelectedValue = (short)accion_porcentaje.Descuento;
                }
                // Highlights the loaded number so that typing replaces it.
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
            // Binding fires this handler with a null value or a non-short value, such as the
            // KeyValuePair seen before ValueMember is set. Those cases leave the group box caption
            // unchanged.
            if (cmbAccionPrecio.SelectedValue == null || cmbAccionPrecio.SelectedValue as short? == null)
            {
                return;
            }

            String textoporciento = Idioma.Palabras.PALABRA_RECARGO;
            if ((short)cmbAccionPrecio.SelectedValue == (short)accion_porcentaje.Recargo)
            {
                gbxPorcentaje.Text = textoporciento + " %:";
            }
            else if ((short)cmbAccionPrecio.SelectedValue == (short)accion_porcentaje.Descuento)
            {
                // The text starts as the surcharge word, and Replace turns it into the discount
                // word, giving the discount word followed by " %:".
                gbxPorcentaje.Text = textoporciento.Replace(Idioma.Palabras.PALABRA_RECARGO, Idioma.Palabras.PALABRA_DESCUENTO) + " %:";
            }
        }

        private void cmbAccionPrecio_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Handled becomes true unless ManejarTeclasEnControles reports MANEJADO.
                // Afterwards the user is told to press the OK button rather than saving from the
                // combo.
                e.Handled = DatosGenerales.ManejarTeclasEnControles(e, false) != DatosGenerales.RETORNO_MANEJAR_TECLAS.MANEJADO;
                Dialogos.MessageBox(Idioma.Dialogos.PULSE_OKBTN);
            }
        }

        private void numRecargo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = DatosGenerales.ManejarTeclasEnControles(e, false) != DatosGenerales.RETORNO_MANEJAR_TECLAS.MANEJADO;
                // Enter in the percentage box saves directly, the same as clicking btnAgregar.
                GuardarPromoRecargo();
            }
        }
        #endregion

        #region metodos
        private void btnAgregar_Click(object sender, EventArgs e)
        {
            GuardarPromoRecargo();
        }

        /// <summary>
        /// An empty name stops the save before anything changes. Otherwise the form's values are
        /// copied onto _promo_recargo. In add mode the object created here stays in the field, so a
        /// retry after a failed save reuses it.
        /// </summary>
        private void GuardarPromoRecargo()
        {
            if (String.IsNullOrEmpty(txtNombreLista.Text))
            {
                Dialogos.MessageBox(Idioma.Dialogos.COMPLETE_NOMBRE_LISTA, Idioma.Palabras.PALABRA_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (_promo_recargo == null)
            {
                _promo_recargo = new Objetos.ListaPrecio();
            }
            _promo_recargo.Es_promocional = true;
            // Promotional lists always take their base price from the default sale list.
            _promo_recargo.Precio_base = (Objetos.ListaPrecio.PrecioBase)DatosGenerales.ListaPreciosDefecto.Venta;
            _promo_recargo.Nombre = txtNombreLista.Text;
            // A new list gets no shortcut key; an edited list keeps the one it has.
            _promo_recargo.Tecla = _promo_recargo.Tecla ?? String.Empty;
            // Only one of Recargo and Descuento is kept nonzero, and the other is set to 0. This
            // lets PrepararFormulario choose the right action when the list is reopened.
            if ((short)cmbAccionPrecio.SelectedValue == (short) accion_porcentaje.Recargo)
	        {
                _promo_recargo.Recargo = numRecargo.Value;
                _promo_recargo.Descuento = 0;
	        }
            else
            {
                _promo_recargo.Descuento = numRecargo.Value;
                _promo_recargo.Recargo = 0;
            }
            
            // Called on all four controls before saving, and undone with HayCambiosEnFancy in the
            // catch block if the save throws.
            txtNombreLista.NoHayCambiosEnFancy();
            cmbAccionPrecio.NoHayCambiosEnFancy();
            numRecargo.NoHayCambiosEnFancy();
            btnAgregar.NoHayCambiosEnFancy();
            Cursor = Cursors.WaitCursor;
            try
            {
                // The form closes only when GuardarListaPrecio returns without throwing. Any
                // exception is shown together with its message.
                int resultado = Negocio.TablasGeneralesNegocio.GuardarListaPrecio(_promo_recargo, Configuracion.CantidadPreciosDefecto, actualizaNombre: true);
                this.Close();
            }
            catch (Exception ex)
            {
                Dialogos.MessageBox(String.Concat(Idioma.Dialogos.ERROR_OPERACION, Environment.NewLine, Environment.NewLine, ex.Message), Idioma.Palabras.PALABRA_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtNombreLista.HayCambiosEnFancy();
                cmbAccionPrecio.HayCambiosEnFancy();
                numRecargo.HayCambiosEnFancy();
                btnAgregar.HayCambiosEnFancy();
            }
        }

        private void frmAgregarEditarPromoRecargo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs for every instance of this form, so the next GetInstance call builds a fresh
            // add-mode form.
            _instance = null;
        }

        private void numRecargo_Enter(object sender, EventArgs e)
        {
            try
            {
                decimal recargo = numRecargo.Value;
                // The selection length adds the decimal places plus one for the separator. For
                // example, a value whose string is "5" gives 1 + 2 + 1 = 4, which spans "5.00".
                // Any exception from Select is ignored.
                numRecargo.Select(0, recargo.ToString().Length + numRecargo.DecimalPlaces + 1);
            }
            catch { }
        }
        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbxPorcentaje;
        private DeltaGestion.NumericUpDownEx numRecargo;
        private System.Windows.Forms.GroupBox groupBox5;
        private DeltaGestion.ComboBoxEx cmbAccionPrecio;
        private System.Windows.Forms.GroupBox groupBox1;
        private DeltaGestion.TextBoxEx txtNombreLista;
        private System.Windows.Forms.Button btnAgregar;

        /// <summary>
        /// Besides the layout, this wires the Shown, FormClosing, Click, KeyPress, Enter and
        /// SelectedValueChanged handlers. The "Recargo %:" caption set here is replaced by the
        /// SelectedValueChanged handler once the combo is bound.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAgregarEditarPromoRecargo));
            this.gbxPorcentaje = new System.Windows.Forms.GroupBox();
            this.numRecargo = new DeltaGestion.NumericUpDownEx();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cmbAccionPrecio = new DeltaGestion.ComboBoxEx();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtNombreLista = new DeltaGestion.TextBoxEx();
            this.btnAgregar = new System.Windows.Forms.Button();
            this.gbxPorcentaje.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRecargo)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxPorcentaje
            // 
            this.gbxPorcentaje.Controls.Add(this.numRecargo);
            this.gbxPorcentaje.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxPorcentaje.Location = new System.Drawing.Point(3, 119);
            this.gbxPorcentaje.Name = "gbxPorcentaje";
            this.gbxPorcentaje.Size = new System.Drawing.Size(195, 58);
            this.gbxPorcentaje.TabIndex = 6;
            this.gbxPorcentaje.TabStop = false;
            this.gbxPorcentaje.Text = "Recargo %:";
            // 
            // numRecargo
            // 
            this.numRecargo.CustomSymbolAtEnd = '%';
            this.numRecargo.DecimalPlaces = 2;
            this.numRecargo.LastControlForm = false;
            this.numRecargo.Location = new System.Drawing.Point(7, 21);
            this.numRecargo.Name = "numRecargo";
            this.numRecargo.Size = new System.Drawing.Size(182, 22);
            this.numRecargo.TabIndex = 1;
            this.numRecargo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numRecargo.Enter += new System.EventHandler(this.numRecargo_Enter);
            this.numRecargo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numRecargo_KeyPress);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.cmbAccionPrecio);
            this.groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox5.Location = new System.Drawing.Point(3, 5);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(195, 58);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Aplicar";
            // 
            // cmbAccionPrecio
            // 
            this.cmbAccionPrecio.CancelKeys = false;
            this.cmbAccionPrecio.FormattingEnabled = true;
            this.cmbAccionPrecio.LastControlForm = true;
            this.cmbAccionPrecio.Location = new System.Drawing.Point(7, 22);
            this.cmbAccionPrecio.Name = "cmbAccionPrecio";
            this.cmbAccionPrecio.Size = new System.Drawing.Size(182, 21);
            this.cmbAccionPrecio.TabIndex = 0;
            this.cmbAccionPrecio.SelectedValueChanged += new System.EventHandler(this.cmbAccionPrecio_SelectedValueChanged);
            this.cmbAccionPrecio.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbAccionPrecio_KeyPress);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtNombreLista);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(3, 62);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(195, 58);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Nombre de la lista:";
            // 
            // txtNombreLista
            // 
            this.txtNombreLista.Location = new System.Drawing.Point(7, 20);
            this.txtNombreLista.Name = "txtNombreLista";
            this.txtNombreLista.Size = new System.Drawing.Size(182, 22);
            this.txtNombreLista.TabIndex = 0;
            // 
            // btnAgregar
            // 
            this.btnAgregar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAgregar.Image = global::DeltaGestion.Properties.Resources.agregar16x16;
            this.btnAgregar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAgregar.Location = new System.Drawing.Point(3, 178);
            this.btnAgregar.Name = "btnAgregar";
            this.btnAgregar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAgregar.Size = new System.Drawing.Size(192, 24);
            this.btnAgregar.TabIndex = 5;
            this.btnAgregar.Text = "Agregar";
            this.btnAgregar.UseVisualStyleBackColor = true;
            this.btnAgregar.Click += new System.EventHandler(this.btnAgregar_Click);
            // 
            // frmAgregarEditarPromoRecargo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(201, 204);
            this.Controls.Add(this.btnAgregar);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbxPorcentaje);
            this.Controls.Add(this.groupBox5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAgregarEditarPromoRecargo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Agregar/Modificar Lista promocional";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAgregarEditarPromoRecargo_FormClosing);
            this.Shown += new System.EventHandler(this.frmAgregarEditarPromoRecargo_Shown);
            this.gbxPorcentaje.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numRecargo)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
