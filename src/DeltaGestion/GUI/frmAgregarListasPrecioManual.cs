/*
 * Dialog that creates or edits a manual price list from a name and an optional shortcut key. A new
 * list is built when no list is passed, or the passed one is updated in place. When the form is
 * shown, PrepararFormulario fills the key combo with the candidate keys, minus those taken by
 * other lists in DatosGenerales.listas_precio. GuardarLista then checks the name, fills the list
 * and hands it to TablasGeneralesNegocio.GuardarListaPrecio. GetInstance and the FormClosing
 * handler share the static _instance, so a closed form is replaced by a new one on the next call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using DeltaGestion.Properties;

namespace DeltaGestion.GUI
{
    public class frmAgregarListasPrecioManual : FormEx
    {
        #region Propiedades
        /// <summary>
        /// List being edited, or null until GuardarLista creates one; after a save it holds the
        /// same object that was passed in.
        /// </summary>
        private ListaPrecio _lista;
        private static frmAgregarListasPrecioManual _instance;
        private IContainer components;
        private GroupBox groupBox1;
        private TextBoxEx txtNombreLista;
        private Button btnAgregar;
        private GroupBox groupBox3;
        private ComboBoxEx cmbTecla;
        #endregion

        #region Constructor
        public frmAgregarListasPrecioManual(ListaPrecio lista = null)
        {
            InitializeComponent();
            _lista = lista;
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAgregar.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
            }
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Returns the shared instance, always built with no list, so it only serves new lists; it
        /// is cleared on close so a disposed form is never handed out.
        /// </summary>
        public static frmAgregarListasPrecioManual GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmAgregarListasPrecioManual(null);
            }
            return _instance;
        }

        private void frmAgregarListasPrecioManual_Shown(object sender, EventArgs e)
        {
            // Lets pending window messages finish before the combo and fields are filled.
            Application.DoEvents();
            PrepararFormulario();
        }

        private void PrepararFormulario()
        {
            Focus();
            Dictionary<string, short> _tiposAccionPrecio = new Dictionary<string, short>();
            _tiposAccionPrecio.Add(Varios.retornarMensaje(69516), (short)accion_porcentaje.Recargo);
            _tiposAccionPrecio.Add(Varios.retornarMensaje(169769), (short)accion_porcentaje.Descuento);
            _tiposAccionPrecio.Add(Varios.retornarMensaje(169663), (short)accion_porcentaje.Descuento);
            var _tiposPrecioBase = new Dictionary<string, short>();
            _tiposPrecioBase.Add(Varios.retornarMensaje(83650), (short)ListaPrecio.PrecioBase.Costo);
            _tiposPrecioBase.Add(Varios.retornarMensaje(162018), (short)ListaPrecio.PrecioBase.Venta);

            List<string> letras = new List<string>();
            letras.Add(Varios.retornarMensaje(209935));
            letras.Add(Varios.retornarMensaje(2867));
            letras.Add(Varios.retornarMensaje(209950));
            letras.Add(Varios.retornarMensaje(209955));
            letras.Add(Varios.retornarMensaje(209960));
            letras.Add(Varios.retornarMensaje(209965));
            letras.Add(Varios.retornarMensaje(209970));
            letras.Add(Varios.retornarMensaje(209975));
            letras.Add(Varios.retornarMensaje(209980));
            letras.Add(Varios.retornarMensaje(209985));
            letras.Add(Varios.retornarMensaje(209990));
            letras.Add(Varios.retornarMensaje(209997));
            letras.Add(Varios.retornarMensaje(210004));

            // This is the same list object as letras, so each Remove also drops that key from what
            // the combo receives.
            List<string> teclasDisponibles = letras;
            foreach (ListaPrecio tmp in DatosGenerales.listas_precio)
            {
                if (!string.IsNullOrEmpty(tmp.Tecla))
                {
                    // A list's own key is left in place when editing, so it can still be selected;
                    // with no list, every taken key is removed.
                    if (_lista == null || tmp.Id != _lista.Id)
                    {
                        // Remove returns false when no candidate key matches, such as one outside
                        // this set, and nothing changes.
                        bool _eliminada = teclasDisponibles.Remove(tmp.Tecla);
                    }
                }
            }
            Varios.CargarCombo(cmbTecla, letras);
            // Selects the first entry first, so an edited list with no key, or with a key not in
            // the combo, shows index 0.
            cmbTecla.SelectedIndex = 0;

            if (_lista != null)
            {
                txtNombreLista.Text = _lista.Nombre;
                btnAgregar.Text = Varios.retornarMensaje(163872);
                if (!string.IsNullOrEmpty(_lista.Tecla))
                {
                    cmbTecla.SelectedItem = _lista.Tecla;
                }
            }
            else
            {
                txtNombreLista.Focus();
            }
        }

        private void cmbAccionPrecio_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape; it is marked handled and replaced by a SendKeys sequence.
            if (Convert.ToInt32(e.KeyChar) == 27)
            {
                e.Handled = true;
                SendKeys.Send(Varios.retornarMensaje(52359));
            }
        }

        private void numRecargo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter, which saves the same way as the button.
            if (Convert.ToInt32(e.KeyChar) == 13)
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
            // An empty name shows a warning and stops, leaving _lista untouched.
            if (string.IsNullOrEmpty(txtNombreLista.Text))
            {
                DialogResult res = MessageBox.Show(this, Varios.retornarMensaje(215700), Varios.retornarMensaje(152323), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (_lista == null)
            {
                _lista = new ListaPrecio();
            }
            _lista.Nombre = txtNombreLista.Text;
            // Index 0 counts as no key and stores an empty Tecla, as does -1 when nothing is
            // selected.
            if (cmbTecla.SelectedIndex > 0)
            {
                _lista.Tecla = cmbTecla.SelectedItem.ToString();
            }
            else
            {
                _lista.Tecla = string.Empty;
            }
            // Lists saved here always use the cost price as base and are flagged manual.
            _lista.Precio_base = ListaPrecio.PrecioBase.Costo;
            _lista.Es_manual = true;
            // Disables input while saving so the button can't start a second save; DoEvents lets
            // the disabled state paint first.
            txtNombreLista.Enabled = false;
            btnAgregar.Enabled = false;
            Application.DoEvents();
            try
            {
                int resultado = TablasGeneralesNegocio.GuardarListaPrecio(_lista, -1, false);
                // The form closes only when the save returns without throwing.
                Close();
            }
            catch (Exception ex)
            {
                // On failure the full exception text is shown and the inputs are enabled again so
                // the user can retry; _lista keeps the values already set.
                DialogResult res = MessageBox.Show(this, Varios.retornarMensaje(215797) + Environment.NewLine + Environment.NewLine + ex.ToString(), Varios.retornarMensaje(152323), MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtNombreLista.Enabled = true;
                btnAgregar.Enabled = true;
            }
        }

        private void frmAgregarListasPrecioManual_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clears the shared instance so GetInstance builds a fresh form next time.
            _instance = null;
        }
        #endregion

        #region Diseñador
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

        /// <summary>
        /// Lays out the name box, the key combo and the button, and wires Click, Shown and
        /// FormClosing to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAgregarListasPrecioManual));
            groupBox1 = new GroupBox();
            txtNombreLista = new TextBoxEx();
            btnAgregar = new Button();
            groupBox3 = new GroupBox();
            cmbTecla = new ComboBoxEx();
            groupBox1.SuspendLayout();
            groupBox3.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(txtNombreLista);
            groupBox1.Font = new Font(Varios.retornarMensaje(70570), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            groupBox1.Location = new Point(12, 12);
            groupBox1.Name = Varios.retornarMensaje(170041);
            groupBox1.Size = new Size(360, 52);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = Varios.retornarMensaje(215872);
            // 
            // txtNombreLista
            // 
            txtNombreLista.Location = new Point(6, 20);
            txtNombreLista.Name = Varios.retornarMensaje(209391);
            txtNombreLista.Size = new Size(348, 22);
            txtNombreLista.TabIndex = 0;
            // 
            // btnAgregar
            // 
            btnAgregar.Font = new Font(Varios.retornarMensaje(70570), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btnAgregar.Image = Resources.agregar16x16;
            btnAgregar.ImageAlign = ContentAlignment.MiddleLeft;
            btnAgregar.Location = new Point(272, 128);
            btnAgregar.Name = Varios.retornarMensaje(204436);
            btnAgregar.Margin = new Padding(3, 3, 3, 3);
            btnAgregar.Size = new Size(100, 30);
            btnAgregar.TabIndex = 2;
            btnAgregar.Text = Varios.retornarMensaje(172513);
            btnAgregar.UseVisualStyleBackColor = true;
            btnAgregar.Click += new EventHandler(btnAgregar_Click);
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(cmbTecla);
            groupBox3.Font = new Font(Varios.retornarMensaje(70570), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            groupBox3.Location = new Point(12, 70);
            groupBox3.Name = Varios.retornarMensaje(170122);
            groupBox3.Size = new Size(360, 52);
            groupBox3.TabIndex = 1;
            groupBox3.TabStop = false;
            groupBox3.Text = Varios.retornarMensaje(215947);
            // 
            // cmbTecla
            // 
            cmbTecla.CancelKeys = false;
            cmbTecla.FormattingEnabled = true;
            cmbTecla.LastControlForm = false;
            cmbTecla.Location = new Point(6, 20);
            cmbTecla.Name = Varios.retornarMensaje(215970);
            cmbTecla.Size = new Size(348, 24);
            cmbTecla.TabIndex = 0;
            cmbTecla.Tag = "";
            // 
            // frmAgregarListasPrecioManual
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(384, 166);
            Controls.Add(groupBox3);
            Controls.Add(btnAgregar);
            Controls.Add(groupBox1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject(Varios.retornarMensaje(173142));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = Varios.retornarMensaje(216065);
            StartPosition = FormStartPosition.CenterScreen;
            Text = Varios.retornarMensaje(216122);
            FormClosing += new FormClosingEventHandler(frmAgregarListasPrecioManual_FormClosing);
            Shown += new EventHandler(frmAgregarListasPrecioManual_Shown);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox3.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Values are cast to short when building the action dictionary in PrepararFormulario.
        /// </summary>
        private enum accion_porcentaje : int
        {
            Recargo = 0,
            Descuento = 1,
        }
    }
}
