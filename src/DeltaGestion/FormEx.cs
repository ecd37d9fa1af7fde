/*
 * Serves as the shared base for the program's Windows Forms windows. On Shown it links each marked
 * input to its caption control, centres the form when _autoCenter is set, then calls the DoShow
 * hook; on FormClosed it calls DoExit. The two ValidarCampos methods walk fields in tab order and
 * stop at the first failure, which they report in a message box before focusing the field and
 * tinting it for 800 ms. _parent and _autoCenter are set by ShowDialog, ShowChildForm or
 * FormDo_Cargar before the form is shown, and Center and _Shown read them afterwards. The class
 * also has helpers that clear fields, toggle editability by Tag and show child forms.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace DeltaGestion {
    /// <summary>
    /// Subclasses override DoShow and DoExit rather than handling Shown and FormClosed themselves,
    /// since this class already runs its own setup in those events.
    /// </summary>
    public class FormEx : Form {
        /// <summary>
        /// Read only in _Shown, so it must be set before the form is shown to have any effect.
        /// </summary>
        private bool _autoCenter;
        protected bool _esNuevo;
        /// <summary>
        /// The form that Center positions this one against. It is set by ShowDialog with a non-null
        /// parent or by ShowChildForm.
        /// </summary>
        public Form _parent;
        public bool modificandoABM;

        /// <summary>
        /// AutoScaleMode.None keeps control sizes as designed instead of rescaling them. Every
        /// derived form starts with a 9.75-point regular font whose family is the name given.
        /// </summary>
        public FormEx() {
            Shown += _Shown;
            FormClosed += _Closed;
            AutoScaleMode = AutoScaleMode.None;
            Font = new Font(@"FormsFont", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
        }

        /// <summary>
        /// SetNotNull runs first so that LblForNotNull is linked before DoShow or any validation
        /// needs a caption. Center runs after the form has its final size, because that size feeds
        /// the position arithmetic.
        /// </summary>
        private void _Shown(object sender, System.EventArgs e) {
            SetNotNull();
            if (_autoCenter) {
                Center();
            }

            // Runs last, so an override sees the form already centred and its captions already
            // linked.
            DoShow();
        }

        /// <summary>
        /// Runs after the form has closed, so DoExit cannot cancel the close.
        /// </summary>
        private void _Closed(object sender, FormClosedEventArgs e) {
            DoExit();
        }

        /// <summary>
        /// Does nothing in the base class.
        /// </summary>
        public virtual void DoShow() {
        }

        /// <summary>
        /// Does nothing in the base class.
        /// </summary>
        public virtual void DoExit() {
        }

        /// <summary>
        /// Runs accion on the UI thread for a worker (print) thread. Once the user has closed the
        /// form there is nothing left to update, and Invoke would throw on the worker thread and
        /// end the process, so nothing is done.
        /// </summary>
        protected void InvokeSiAbierto(MethodInvoker accion) {
            // Invoke needs a window handle, so this check avoids the exception in the usual case.
            // The catches below cover a close that happens between the check and the call.
            if (IsDisposed || !IsHandleCreated)
                return;
            try {
                Invoke(accion);
            }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
        }

        /// <summary>
        /// Each call makes its own one-shot timer, which ticks on the UI thread. After 800 ms it
        /// stops and disposes itself, then sets BackColor to Color.Empty so the control falls back
        /// to its default colour. Two failures on the same control create two timers, and each one
        /// resets the colour.
        /// </summary>
        private static void RestablecerColor(Control control) {
            var timer = new System.Windows.Forms.Timer { Interval = 800 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                timer.Dispose();
                control.BackColor = Color.Empty;
            };
            timer.Start();
        }

        /// <summary>
        /// Returns true for a form with no controls. Only the first failing field is reported, so
        /// the user sees a single message box.
        /// </summary>
        protected bool ValidarCampos() {
            var returnValue = true;

            // Ordering by TabIndex means the reported field is the first one the user reaches.
            // OrderBy is stable, so controls with equal TabIndex keep their Controls order.
            foreach (Control c in Controls.Cast<Control>().OrderBy(k => k.TabIndex)) {
                if (!ValidarCampos(c)) {
                    returnValue = false;

                    break;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Dispatches on the exact full type name. A subclass of one of these types, or a framework
        /// Panel or GroupBox, matches no case and passes unchecked.
        /// </summary>
        protected bool ValidarCampos(Control control) {
            var returnValue = true;
            TextBoxEx txtControlActual;
            ListBoxEx lstbxControlActual;

            NumericUpDownEx nmcupdwnControlActual;
            ComboBoxEx cboControlActual;
            switch (control.GetType().ToString()) {
                case @"DeltaGestion.TextBoxEx":
                    txtControlActual = (TextBoxEx) control;
                    // TextBoxEx applies three rules in order: required-and-empty, fixed length,
                    // then minimum length. The first rule that fails shows its warning and leaves
                    // the switch with false. An empty optional box skips the first rule and falls
                    // through to the length checks.
                    if (txtControlActual.Text == string.Empty)
                        if (txtControlActual.NotNull) {
                            returnValue = false;
                            if (txtControlActual.LblForNotNull == null) {
                                MessageBox.Show(ActiveForm, @"Debe ingresar el dato.", @"Completar Entrada",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else {
                                var tabPage = txtControlActual.Parent.Parent as TabPage;
                                var tabControl = tabPage != null ? tabPage.Parent as TabControl : null;
                                if (tabControl != null) tabControl.SelectedTab = tabPage;
                                // With a caption linked, when the field sits in a container
                                // inside a TabPage, that page is brought forward before the
                                // warning.
                                MessageBox.Show(ActiveForm, @"Debe ingresar " + txtControlActual.LblForNotNull.Text,
                                    @"Completar Entrada", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }

                            txtControlActual.Focus();
                            txtControlActual.BackColor = Configuracion.Colores.BackColorNotNull;
                            RestablecerColor(txtControlActual);

                            // Leaves the switch, so the length rules are not also reported for
                            // this field.
                            break;
                        }

                    // A FixedLength of 0 disables this rule. With FixedLength 11 and 8 characters
                    // typed, 8 != 11, so the field fails.
                    if (txtControlActual.FixedLength != 0 && txtControlActual.Text.Length != txtControlActual.FixedLength) {
                        // Only an empty optional field can get here empty, because an empty
                        // required one already left at the first rule. An empty optional field
                        // passes the fixed-length rule.
                        if (txtControlActual.Text.Length == 0 && !txtControlActual.NotNull)
                            break;

                        returnValue = false;
                        if (txtControlActual.LblForNotNull == null) {
                            MessageBox.Show(ActiveForm, string.Format(@"Para {0}, El valor ingresado deber tener {1} dgitos. Actual: {2}.",
                                                txtControlActual.FixedLength, Environment.NewLine,
                                                txtControlActual.Text.Length),
                                @"Completar Entrada", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else {
                            MessageBox.Show(ActiveForm,
                                string.Format(@"Para {0}, El valor ingresado deber tener {1} digitos. Actual: {2}.", txtControlActual.LblForNotNull.Text,
                                    txtControlActual.FixedLength, Environment.NewLine, txtControlActual.Text.Length),
                                @"Completar Entrada", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        txtControlActual.Focus();
                        txtControlActual.BackColor = Configuracion.Colores.BackColorNotNull;
                        RestablecerColor(txtControlActual);

                        break;
                    }

                    // A MinLength of 0 disables this rule. There is no empty-field exemption here,
                    // so with MinLength 3 an empty optional box fails (0 < 3). A value that passed
                    // the fixed-length rule is still checked against MinLength.
                    if (txtControlActual.MinLength != 0 && txtControlActual.Text.Length < txtControlActual.MinLength) {
                        returnValue = false;
                        if (txtControlActual.LblForNotNull == null) {
                            MessageBox.Show(ActiveForm, string.Format(@"Para {0}, El valor ingresado deber tener {1} dgitos como mínimo. Actual: {2}.",
                                                txtControlActual.MinLength, Environment.NewLine,
                                                txtControlActual.Text.Length),
                                @"Completar Entrada", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else {
                            MessageBox.Show(ActiveForm,
                                string.Format(@"Para {0},  El valor ingresado deber tener {1} dgitos como mínimo. Actual: {2}.", txtControlActual.LblForNotNull.Text,
                                    txtControlActual.MinLength, Environment.NewLine, txtControlActual.Text.Length),
                                @"Completar Entrada", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        txtControlActual.Focus();
                        txtControlActual.BackColor = Configuracion.Colores.BackColorNotNull;
                        RestablecerColor(txtControlActual);
                    }

                    break;
                case @"DeltaGestion.ListBoxEx":
                    lstbxControlActual = (ListBoxEx) control;
                    // A required list counts as filled when it has at least one item, whether or
                    // not any item is selected.
                    if (lstbxControlActual.Items.Count < 1 && lstbxControlActual.NotNull) {
                        returnValue = false;
                        if (lstbxControlActual.LblForNotNull == null) {
                            MessageBox.Show(ActiveForm, @"Debe ingresar el dato.", @"Completar Entrada", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        }
                        else {
                            MessageBox.Show(ActiveForm, @"Debe ingresar " + lstbxControlActual.LblForNotNull.Text,
                                @"Completar Entrada", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        lstbxControlActual.Focus();
                        lstbxControlActual.BackColor = Configuracion.Colores.BackColorNotNull;
                        RestablecerColor(lstbxControlActual);
                    }

                    break;
                case @"DeltaGestion.NumericUpDownEx":
                    nmcupdwnControlActual = (NumericUpDownEx) control;
                    // A value of zero counts as missing, so a required numeric field cannot be
                    // accepted at 0.
                    if (nmcupdwnControlActual.Value == decimal.Zero && nmcupdwnControlActual.NotNull) {
                        returnValue = false;
                        if (nmcupdwnControlActual.LblForNotNull == null) {
                            MessageBox.Show(ActiveForm, @"Debe ingresar el dato.", @"Completar Entrada", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        }
                        else {
                            MessageBox.Show(ActiveForm, @"Debe ingresar " + nmcupdwnControlActual.LblForNotNull.Text,
                                @"Completar Entrada", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        nmcupdwnControlActual.Focus();
                        nmcupdwnControlActual.BackColor = Configuracion.Colores.BackColorNotNull;
                        RestablecerColor(nmcupdwnControlActual);
                    }

                    break;
                case @"DeltaGestion.ComboBoxEx":
                    cboControlActual = (ComboBoxEx) control;
                    // Only the Text is tested, so typed text that matches no list item passes.
                    if (cboControlActual.Text == string.Empty && cboControlActual.NotNull) {
                        returnValue = false;
                        if (cboControlActual.LblForNotNull == null) {
                            MessageBox.Show(ActiveForm, @"Debe ingresar el dato.", @"Completar Entrada", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        }
                        else {
                            MessageBox.Show(ActiveForm, @"Debe ingresar " + cboControlActual.LblForNotNull.Text,
                                @"Completar Entrada", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        cboControlActual.Focus();
                        cboControlActual.BackColor = Configuracion.Colores.BackColorNotNull;
                        RestablecerColor(cboControlActual);
                    }

                    break;
                // These four type names are treated as containers and their children are validated
                // in tab order. TabControl, TabPage and any other unlisted type are neither
                // checked nor descended into.
                case @"DeltaGestion.RadioButtonEx":
                case @"DeltaGestion.CheckBoxEx":
                case @"DeltaGestion.GroupBox":
                case @"DeltaGestion.Panel":
                    var controles = control.Controls.Cast<Control>().OrderBy(k => k.TabIndex);
                    foreach (Control c in controles) {
                        if (!ValidarCampos(c)) {
                            returnValue = false;

                            // A failing child ends this loop, and the caller's loop breaks on the
                            // false result, so only one warning appears per call.
                            break;
                        }
                    }

                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Visits only the direct children; containers recurse through SetNotNull(Control).
        /// </summary>
        public void SetNotNull() {
            foreach (Control hijo in Controls) {
                SetNotNull(hijo);
            }
        }

        /// <summary>
        /// Looks for a sibling with the given Name. If none is found and the parent is a GroupBox,
        /// Panel, TabPage or TabControl, it repeats the search one level out. For a box in a Panel
        /// on the form, it first searches the Panel's children, then the form's. Only the direct
        /// children at each level are searched, and the first match in Controls order wins. The
        /// result is null when the climb reaches any other parent type.
        /// </summary>
        public Control FindControlInParent(Control control, string name) {
            var encontrado = control.Parent.Controls.Cast<Control>().Where(ctl => ctl.Name == name).FirstOrDefault();

            if (encontrado == null) {
                if (control.Parent as GroupBox != null || control.Parent as Panel != null ||
                    control.Parent as TabPage != null || control.Parent as TabControl != null) {
                    return FindControlInParent(control.Parent, name);
                }
            }

            return encontrado;
        }

        /// <summary>
        /// Stores the named caption control in LblForNotNull whenever LabelForNotNull is non-empty.
        /// The NotNull and optional branches do the same thing, so optional fields get their
        /// caption too. If no control is found, LblForNotNull keeps its previous value. The four
        /// container type names recurse; every other type is ignored.
        /// </summary>
        public void SetNotNull(Control control) {
            TextBoxEx txtControlActual;
            ListBoxEx lstbxControlActual;

            NumericUpDownEx nmcupdwnControlActual;
            ComboBoxEx cboControlActual;
            DateTimePickerEx dtpControlActual;
            Control lblControlActual;
            switch (control.GetType().ToString()) {
                case @"DeltaGestion.TextBoxEx":
                    txtControlActual = (TextBoxEx) control;
                    if (txtControlActual.NotNull) {
                        if (txtControlActual.LabelForNotNull != string.Empty) {
                            lblControlActual = FindControlInParent(txtControlActual, txtControlActual.LabelForNotNull);
                            if (lblControlActual != null) {
                                txtControlActual.LblForNotNull = lblControlActual;
                            }

                            return;
                        }
                    }

                    if (!txtControlActual.NotNull && txtControlActual.LabelForNotNull != string.Empty) {
                        lblControlActual = FindControlInParent(txtControlActual, txtControlActual.LabelForNotNull);
                        if (lblControlActual != null) {
                            txtControlActual.LblForNotNull = lblControlActual;
                        }

                        return;
                    }

                    return;
                case @"DeltaGestion.ListBoxEx":
                    lstbxControlActual = (ListBoxEx) control;
                    if (lstbxControlActual.NotNull) {
                        if (lstbxControlActual.LabelForNotNull != string.Empty) {
                            lblControlActual = FindControlInParent(lstbxControlActual, lstbxControlActual.LabelForNotNull);
                            if (lblControlActual != null) {
                                lstbxControlActual.LblForNotNull = lblControlActual;
                            }

                            return;
                        }
                    }

                    if (!lstbxControlActual.NotNull && lstbxControlActual.LabelForNotNull != string.Empty) {
                        lblControlActual = FindControlInParent(lstbxControlActual, lstbxControlActual.LabelForNotNull);
                        if (lblControlActual != null) {
                            lstbxControlActual.LblForNotNull = lblControlActual;
                        }

                        return;
                    }

                    return;
                case @"DeltaGestion.NumericUpDownEx":
                    nmcupdwnControlActual = (NumericUpDownEx) control;
                    if (nmcupdwnControlActual.NotNull) {
                        if (nmcupdwnControlActual.LabelForNotNull != string.Empty) {
                            lblControlActual = FindControlInParent(nmcupdwnControlActual, nmcupdwnControlActual.LabelForNotNull);
                            if (lblControlActual != null) {
                                nmcupdwnControlActual.LblForNotNull = lblControlActual;
                            }

                            return;
                        }
                    }

                    if (!nmcupdwnControlActual.NotNull && nmcupdwnControlActual.LabelForNotNull != string.Empty) {
                        lblControlActual = FindControlInParent(nmcupdwnControlActual, nmcupdwnControlActual.LabelForNotNull);
                        if (lblControlActual != null) {
                            nmcupdwnControlActual.LblForNotNull = lblControlActual;
                        }

                        return;
                    }

                    return;
                case @"DeltaGestion.ComboBoxEx":
                    cboControlActual = (ComboBoxEx) control;
                    if (cboControlActual.NotNull) {
                        if (cboControlActual.LabelForNotNull != string.Empty) {
                            lblControlActual = FindControlInParent(cboControlActual, cboControlActual.LabelForNotNull);
                            if (lblControlActual != null) {
                                cboControlActual.LblForNotNull = lblControlActual;
                            }

                            return;
                        }
                    }

                    if (!cboControlActual.NotNull && cboControlActual.LabelForNotNull != string.Empty) {
                        lblControlActual = FindControlInParent(cboControlActual, cboControlActual.LabelForNotNull);
                        if (lblControlActual != null) {
                            cboControlActual.LblForNotNull = lblControlActual;
                        }

                        return;
                    }

                    return;
                case @"DeltaGestion.DateTimePickerEx":
                    dtpControlActual = (DateTimePickerEx) control;
                    if (dtpControlActual.NotNull) {
                        if (dtpControlActual.LabelForNotNull != string.Empty) {
                            lblControlActual = FindControlInParent(dtpControlActual, dtpControlActual.LabelForNotNull);
                            if (lblControlActual != null) {
                                dtpControlActual.LblForNotNull = lblControlActual;
                            }

                            return;
                        }
                    }

                    if (!dtpControlActual.NotNull && dtpControlActual.LabelForNotNull != string.Empty) {
                        lblControlActual = FindControlInParent(dtpControlActual, dtpControlActual.LabelForNotNull);
                        if (lblControlActual != null) {
                            dtpControlActual.LblForNotNull = lblControlActual;
                        }

                        return;
                    }

                    return;
                case @"DeltaGestion.RadioButtonEx":
                case @"DeltaGestion.CheckBoxEx":
                case @"DeltaGestion.GroupBox":
                case @"DeltaGestion.Panel":
                    foreach (Control hijo in control.Controls) {
                        SetNotNull(hijo);
                    }

                    break;
            }
        }

        /// <summary>
        /// DoEvents processes pending window messages so the cursor change is drawn at once. Those
        /// messages can run other event handlers before this method returns.
        /// </summary>
        public void EnEspera(bool estado) {
            Cursor.Current = estado ? Cursors.WaitCursor : Cursors.Default;
            Application.DoEvents();
        }

        /// <summary>
        /// Acts only when the control's Tag equals tag. The cast requires Tag to be null or a
        /// string, and a null tag matches controls that have no Tag. estado true unlocks the
        /// control and false locks it.
        /// </summary>
        private void EstadoControlActual(Control ctl, bool estado, string tag) {
            // The locked colour is the same in both schemes. With default colours on, an unlocked
            // control gets the focus colour; otherwise it gets the main control colour.
            var back = Configuracion.Colores.BackColorFocus;
            var backc = Configuracion.Colores.BackColorPrincipalControlesDeshabilitados;
            if (!Configuracion.UsaColoresDefecto) {
                back = Configuracion.Colores.BackColorPrincipalControles;
                backc = Configuracion.Colores.BackColorPrincipalControlesDeshabilitados;
            }

            if ((string) ctl.Tag == tag) {
                // Text fields become read-only rather than disabled, so they stay focusable and
                // their text can still be selected.
                if (ctl as TextBoxEx != null) ((TextBoxEx) ctl).ReadOnly = estado ? false : true;
                if (ctl as Comentario != null) ((Comentario) ctl).ReadOnly = estado ? false : true;

                // Tested against the framework base types, so subclasses of Button, RadioButton
                // and DateTimePicker are toggled too.
                if (ctl as Button != null ||
                    ctl as RadioButton != null ||
                    ctl as DateTimePicker != null) ctl.Enabled = estado;
                // A locked combo box switches to the Simple style, which has no drop-down button.
                if (ctl as ComboBoxEx != null) {
                    if (estado) {
                        ((ComboBoxEx) ctl).DropDownStyle = ComboBoxStyle.DropDown;
                        ((ComboBoxEx) ctl).BackColor = back;
                    }
                    else {
                        ((ComboBoxEx) ctl).DropDownStyle = ComboBoxStyle.Simple;
                        ((ComboBoxEx) ctl).BackColor = backc;
                    }
                }

                // Only the grid's colours change here; its ReadOnly setting is left as it is.
                if (ctl as DataGridView != null) {
                    if (estado) {
                        (ctl as DataGridView).BackgroundColor = back;
                        (ctl as DataGridView).DefaultCellStyle.BackColor = back;
                    }
                    else {
                        (ctl as DataGridView).BackgroundColor = backc;
                        (ctl as DataGridView).DefaultCellStyle.BackColor = backc;
                    }
                }

                if (ctl as NumericUpDownEx != null) {
                    (ctl as NumericUpDownEx).ReadOnly = estado ? false : true;
                    if (estado) {
                        (ctl as NumericUpDownEx).BackColor = back;
                    }
                    else {
                        (ctl as NumericUpDownEx).BackColor = backc;
                    }
                }

                if (ctl as CheckBoxEx != null) {
                    ((CheckBoxEx) ctl).Enabled = estado;
                }

                if (ctl as Label != null) {
                    ((Label) ctl).Enabled = estado;
                }
            }
        }

        /// <summary>
        /// Returns true after warning about a required TextBoxEx that is empty, and moves focus to
        /// it. The message text is the LabelForNotNull name, or a fixed text when that name is
        /// empty, not the caption's Text.
        /// </summary>
        private bool CampoActual(Control ctl) {
            if (ctl as TextBoxEx != null) {
                TextBoxEx txtControlActual;
                txtControlActual = (TextBoxEx) ctl;
                if (txtControlActual.Text == string.Empty && txtControlActual.NotNull) {
                    string campo = @"Campo obligatorio";
                    if (!string.IsNullOrEmpty(txtControlActual.LabelForNotNull)) {
                        campo = txtControlActual.LabelForNotNull;
                    }

                    MessageBox.Show(campo, @"¿Está seguro?", MessageBoxButtons.OK, MessageBoxIcon.Question);

                    txtControlActual.Focus();

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// _parent and _autoCenter are updated only when a parent is passed, so without a parent
        /// autoCenter is ignored and earlier values remain. If base.ShowDialog throws, the
        /// exception is discarded and Cancel is returned.
        /// </summary>
        public DialogResult ShowDialog(Form parent = null, bool autoCenter = false) {
            if (parent != null) {
                _parent = parent;
                _autoCenter = autoCenter;
            }

            var result = DialogResult.Cancel;
            try {
                result = base.ShowDialog(parent);
            }
            catch (System.Exception) {
            }

            return result;
        }

        /// <summary>
        /// Horizontal placement differs by case. Against _parent.Parent the form is truly centred:
        /// a width of 1000 and a form of 400 give 500 - 200 = 300, plus that parent's X. Against
        /// _parent or Parent the quarters are used: 250 - 100 = 150. Vertical placement is always
        /// centred. The arguments are used only when there is neither _parent nor Parent, and only
        /// when both are above zero; otherwise Location is left unchanged.
        /// </summary>
        public void Center(int parentWidth = 0, int parentHeight = 0) {
            if (_parent != null) {
                if (_parent.Parent != null) {
                    Point parentLocation = new Point(_parent.Parent.Width / 2 - Width / 2, _parent.Parent.Height / 2 - Height / 2);
                    Location = new Point(parentLocation.X + _parent.Parent.Location.X,
                        parentLocation.Y + _parent.Parent.Location.Y);
                }
                else {
                    var parent = new Point(_parent.Width / 4 - Width / 4, _parent.Height / 2 - Height / 2);
                    Location = new Point(_parent.Location.X + parent.X,
                        _parent.Location.Y + parent.Y);
                }
            }
            else {
                if (Parent != null) {
                    var parent = new Point(Parent.Width / 4 - Width / 4, Parent.Height / 2 - Height / 2);
                    Location = new Point(Parent.Location.X + parent.X,
                        Parent.Location.Y + parent.Y);
                }
                else {
                    if (parentWidth > 0 && parentHeight > 0) {
                        Location = new Point(parentWidth / 4 - Width / 4, parentHeight / 2 - Height / 2);
                    }
                }
            }
        }

        /// <summary>
        /// Recurses into GroupBox, TabControl and TabPage, including their subclasses. Any other
        /// control, including a plain Panel, goes to CleanControl, so a Panel's children are not
        /// cleared. Nested calls use the default doevents true, so DoEvents runs at every level.
        /// </summary>
        public void CleanForm(Control Controles, bool doevents = true) {
            foreach (Control ctl in Controles.Controls) {
                if ((ctl as GroupBox != null) || (ctl as TabControl != null) || (ctl as TabPage != null))
                    CleanForm(ctl);
                else
                    CleanControl(ctl);
            }

            if (doevents) {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Matches the exact full type name, and any unlisted type is left untouched. Setting a
        /// NumericUpDownEx to 0 throws if 0 lies outside its Minimum to Maximum range.
        /// </summary>
        private void CleanControl(Control ctl) {
            switch (ctl.GetType().ToString()) {
                case @"DeltaGestion.TextBoxEx":
                    ((TextBox) ctl).Text = string.Empty;
                    break;
                case @"DeltaGestion.ComboBoxEx":
                    ComboBoxEx cbo = (ComboBoxEx) ctl;
                    cbo.Text = string.Empty;
                    // The selection is cleared only on a bound combo box (set twice: Mono's
                    // binding puts the first item back on the first -1); its data bindings are
                    // then removed, so later edits no longer update the bound source.
                    if (cbo.DataSource != null)
                        cbo.SelectedIndex = cbo.SelectedIndex = -1;
                    cbo.DataBindings.Clear();
                    break;
                case @"DeltaGestion.NumericUpDownEx":
                    ((NumericUpDownEx) ctl).Value = 0;
                    break;
                case @"DeltaGestion.RichTextBox":
                    ((System.Windows.Forms.DataGridView) ctl).DataSource = null;
                    break;
                case @"DeltaGestion.Comentario":
                    ((Comentario) ctl).Text = string.Empty;
                    break;
                case @"DeltaGestion.ListBoxEx":
                    ListBox lst = (ListBox) ctl;
                    // A list is emptied only when its Tag is "Limpiar"; other lists keep their
                    // items.
                    if ((string) lst.Tag == @"Limpiar")
                        lst.Items.Clear();
                    break;
                // Setting DataSource to null removes the bound rows from the grid.
                case @"DeltaGestion.DataGridViewPrint":
                    ((System.Windows.Forms.DataGridView) ctl).DataSource = null;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Applies EstadoControlActual to every control inside the container whose Tag equals the
        /// tag, at any depth: estado true makes them editable, false read-only or disabled.
        /// </summary>
        protected void EstadoControles(Control contenedor, string tag, bool estado) {
            foreach (Control ctl in contenedor.Controls) {
                EstadoControlActual(ctl, estado, tag);
                // The container itself is handled before its children, and each child is matched
                // on its own Tag rather than its parent's.
                if (ctl.HasChildren) {
                    EstadoControles(ctl, tag, estado);
                }
            }
        }

        /// <summary>
        /// False for a form shown on its own (a dialog) rather than inside the main window.
        /// </summary>
        public bool IsFormChild { get; set; } = true;

        /// <summary>
        /// Load-time setup shared by the forms: with centrar the form is centred on its owner
        /// when shown, as ShowDialog(parent, true) does.
        /// </summary>
        public void FormDo_Cargar(Form formulario, bool centrar) {
            // A FormEx gets the flag even when centrar is false, which clears any earlier true.
            // Another form is given CenterParent only when centrar is true; with false it keeps
            // its StartPosition.
            if (formulario is FormEx) {
                ((FormEx) formulario)._autoCenter = centrar;
            }
            else if (centrar) {
                formulario.StartPosition = FormStartPosition.CenterParent;
            }
        }

        /// <summary>
        /// Close raises FormClosing, where a handler can cancel it. On a FormEx that does close,
        /// FormClosed then calls DoExit.
        /// </summary>
        public void FormDo_Cerrar(Form formulario) {
            formulario.Close();
        }

        /// <summary>
        /// Lets the user minimise the form; it then goes down and comes back with the given
        /// form, which becomes its owner.
        /// </summary>
        public void PermitirMinimizar(Form inicio) {
            MinimizeBox = true;
            // Skips a null form, this form itself and a form that is not top-level.
            if (inicio != null && inicio != this && TopLevel) {
                Owner = inicio;
            }
        }

        /// <summary>
        /// Shows the child form without blocking, owned by and centred on the parent, so the
        /// caller can go on working and close it when done.
        /// </summary>
        public static void ShowChildForm(Form hijo, Form padre) {
            hijo.StartPosition = FormStartPosition.CenterParent;
            // Setting _autoCenter makes _Shown call Center against padre as well.
            if (hijo is FormEx) {
                ((FormEx) hijo)._parent = padre;
                ((FormEx) hijo)._autoCenter = true;
            }
            hijo.Show(padre);
        }

        /// <summary>
        /// Dispose runs first and any exception it throws is discarded. Close runs in finally
        /// whether or not Dispose failed.
        /// </summary>
        public void DisposeAndClose() {
            try {
                Dispose();
            }
            catch {
            }
            finally {
                Close();
            }
        }
    }
}
