/*
 * Adds designer-visible flags and keyboard handling to standard WinForms input controls for
 * data-entry forms. CheckBoxEx, ListBoxEx and NumericUpDownEx turn Enter into a Tab keystroke when
 * LastControlForm is set, while ComboBoxEx and DateTimePickerEx turn Escape into a Tab unless it
 * is set. Each Tab goes through SendKeys, so focus follows the form's tab order. Three date
 * pickers paint their own background and text, NumericUpDownEx can show a trailing symbol after
 * its value, and ProgressBarEx reaches a value by stepping one past it and then back.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Cryptography;
using ComponentModel = System.ComponentModel;

namespace DeltaGestion
{
    public class CheckBoxEx : CheckBox
    {
        #region Miembros de FormularioEX

        bool _LastControlForm = false;

        #endregion
        #region Metodos de FormularioEX

        public CheckBoxEx()
        {
            // Each instance subscribes once, and that handler is the only place in this class
            // where LastControlForm is read.
            this.KeyPress += new KeyPressEventHandler(CheckBoxEx_KeyPress);
        }

        [System.ComponentModel.DefaultValue(false)]
        [ComponentModel.DisplayName("LastControlForm")]
        [ComponentModel.Description("Establece si el campo es el último del formulario.")]
        public bool LastControlForm
        {
            get
            {
                return _LastControlForm;
            }

            set
            {
                _LastControlForm = value;
            }
        }

        void CheckBoxEx_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter on a check box flagged as the last field sends a Tab keystroke, which moves
            // focus to the next control in tab order. With the flag off, Enter is left to the
            // default handling.
            if (e.KeyChar == (char)Keys.Enter && LastControlForm == true)
            {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Editable (true) or locked (false) while the form is in add/edit mode, as FormEx does for
        /// the check boxes it manages.
        /// </summary>
        public void EstadoABM(bool estado)
        {
            this.Enabled = estado;
        }

        #endregion
    }

    public class ListBoxEx : ListBox
    {
        #region Miembros de FormularioEX

        string _LabelForNotNull = string.Empty;
        protected bool _LastControlForm = false;
        bool _NotNull = false;
        public Control LblForNotNull = null;

        #endregion
        #region Metodos de FormularioEX

        public ListBoxEx()
        {
            // Wires the same Enter-to-Tab rule as CheckBoxEx. The key press itself is never marked
            // as handled.
            this.KeyPress += new KeyPressEventHandler(ListBoxEx_KeyPress);
        }

        [System.ComponentModel.DefaultValue("")]
        [ComponentModel.Description("Establece el label que corresponde al campo para resaltarlo.")]
        [ComponentModel.DisplayName("LabelForNotNull")]
        public string LabelForNotNull
        {
            get
            {
                return _LabelForNotNull;
            }

            set
            {
                _LabelForNotNull = value;
            }
        }

        [ComponentModel.Description("Establece que el campo no puede contener valores nulos.")]
        [ComponentModel.DisplayName("NotNull")]
        [System.ComponentModel.DefaultValue(false)]
        public bool NotNull
        {
            get
            {
                return _NotNull;
            }

            set
            {
                _NotNull = value;
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        [ComponentModel.DisplayName("LastControlForm")]
        [ComponentModel.Description("Establece si el campo es el último del formulario.")]
        public bool LastControlForm
        {
            get
            {
                return _LastControlForm;
            }

            set
            {
                _LastControlForm = value;
            }
        }

        void ListBoxEx_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter & LastControlForm == true)
            {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Shows the given elements, keeping DisplayMember and ValueMember as they are.
        /// </summary>
        public void CargaElementos<T>(System.Collections.Generic.List<T> elementos)
        {
            // Both member names are saved before DataSource is assigned, because binding a new
            // source can reset them. Reassigning them afterwards keeps the configured columns. For
            // example, "Name"/"Id" stay "Name"/"Id" after loading a new List<T>.
            string mostrar = DisplayMember;
            string valor = ValueMember;
            DataSource = elementos;
            DisplayMember = mostrar;
            ValueMember = valor;
        }

        #endregion
    }

    public class NumericUpDownEx : NumericUpDown
    {


        #region Miembros de FormularioEX

        char _CustomSymbolAtEnd = '\0';
        string _LabelForNotNull = string.Empty;
        protected bool _LastControlForm = false;
        bool _NotNull = false;
        public Control LblForNotNull = null;

        #endregion
        #region Metodos de FormularioEX

        public NumericUpDownEx()
        {
            // Wires the Enter-to-Tab rule. LastControlForm decides whether the Tab is sent.
            this.KeyPress += new KeyPressEventHandler(NumericUpDownEx_KeyPress);
        }

        #region Nuevo metodo para agregar simbolo al final del campo numerico.

        protected override void UpdateEditText()
        {
            // '\0' means no symbol, and the base formatting (DecimalPlaces, separators,
            // hexadecimal) is used as usual.
            if (_CustomSymbolAtEnd == '\0')
                base.UpdateEditText();
            else
            {
                // With a symbol set, the text is built from Value.ToString() plus the symbol, so
                // the base formatting options are bypassed. For example, Value 25 with '%' shows
                // "25%".
                this.Text = (this.Value.ToString() + _CustomSymbolAtEnd);
            }
        }

        /// <summary>
        /// The symbol is taken off before the typed text is read back, so "35%" gives 35.
        /// </summary>
        protected override void ValidateEditText()
        {
            decimal valor;
            // TrimEnd strips every trailing copy of the symbol, so "35%%" also reads as 35. If
            // parsing fails, the value is left as it was and only the base validation runs.
            if (_CustomSymbolAtEnd != '\0' && decimal.TryParse(this.Text.TrimEnd(_CustomSymbolAtEnd), out valor))
            {
                UserEdit = false;
                // The parsed number is clamped into the allowed range before it is assigned. With
                // Minimum 0 and Maximum 100, typing "150%" gives 100 and "-5%" gives 0.
                this.Value = Math.Max(this.Minimum, Math.Min(this.Maximum, valor));
            }
            // The base validation parses again and then calls UpdateEditText, which adds the
            // symbol back to the displayed text.
            base.ValidateEditText();
        }

        #endregion

        [ComponentModel.DisplayName("LabelForNotNull")]
        [ComponentModel.Description("Establece el label que corresponde al campo para resaltarlo.")]
        [System.ComponentModel.DefaultValue("")]
        public string LabelForNotNull
        {
            get
            {
                return _LabelForNotNull;
            }

            set
            {
                _LabelForNotNull = value;
            }
        }

        [ComponentModel.DisplayName("NotNull")]
        [ComponentModel.Description("Establece que el campo no puede contener valores nulos.")]
        [System.ComponentModel.DefaultValue(false)]
        public bool NotNull
        {
            get
            {
                return _NotNull;
            }

            set
            {
                _NotNull = value;
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        [ComponentModel.DisplayName("LastControlForm")]
        [ComponentModel.Description("Establece si el campo es el último del formulario.")]
        public bool LastControlForm
        {
            get
            {
                return _LastControlForm;
            }

            set
            {
                _LastControlForm = value;
            }
        }

        [ComponentModel.DisplayName("Custom Symbol at End")]
        [ComponentModel.Description("Agregar un símbolo al final del texto numérico")]
        [System.ComponentModel.DefaultValue(false)]
        public char CustomSymbolAtEnd
        {
            get
            {
                return _CustomSymbolAtEnd;
            }

            set
            {
                _CustomSymbolAtEnd = value;
            }
        }

        void NumericUpDownEx_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter & LastControlForm == true)
            {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Shows the given percentage sign after the number, e.g. "25%".
        /// </summary>
        public void SetSignoPorcentaje(char signo)
        {
            // The property setter does not refresh the text, so UpdateEditText is called here to
            // show the symbol at once. Passing '\0' returns the control to plain numbers.
            CustomSymbolAtEnd = signo;
            UpdateEditText();
        }



        public override void DownButton()
        {
            // Without this check, ReadOnly would only block typing. Returning here also stops the
            // buttons and any other caller of UpButton/DownButton from changing Value.
            if (this.ReadOnly)
                return;
            base.DownButton();
        }

        public override void UpButton()
        {
            if (this.ReadOnly)
                return;

            base.UpButton();
        }

        #endregion
    }

    public partial class ComboBoxEx : ComboBox
    {
        #region Miembros de FormularioEX

        string _LabelForNotNull = string.Empty;
        protected bool _LastControlForm = false;
        bool _NotNull = false;
        bool _CancelKeys = false;
        public Control LblForNotNull = null;

        #endregion
        #region Metodos de FormularioEX

        public ComboBoxEx()
        {
            this.KeyPress += new KeyPressEventHandler(ComboBoxEx_KeyPress);
            this.ContextMenu = new ContextMenu();
        }

        [ComponentModel.DisplayName("LabelForNotNull")]
        [System.ComponentModel.DefaultValue("")]
        [ComponentModel.Description("Establece el label que corresponde al campo para resaltarlo.")]
        public string LabelForNotNull
        {
            get
            {
                return _LabelForNotNull;
            }

            set
            {
                _LabelForNotNull = value;
            }
        }

        [ComponentModel.DisplayName("NotNull")]
        [System.ComponentModel.DefaultValue(false)]
        [ComponentModel.Description("Establece que el campo no puede contener valores nulos.")]
        public bool NotNull
        {
            get
            {
                return _NotNull;
            }

            set
            {
                _NotNull = value;
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        [ComponentModel.Description("Establece que el campo no puede ser escrito.")]
        [ComponentModel.DisplayName("CancelKeys")]
        public bool CancelKeys
        {
            get
            {
                return _CancelKeys;
            }

            set
            {
                _CancelKeys = value;
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        [ComponentModel.DisplayName("LastControlForm")]
        [ComponentModel.Description("Establece si el campo es el último del formulario.")]
        public bool LastControlForm
        {
            get
            {
                return _LastControlForm;
            }

            set
            {
                _LastControlForm = value;
            }
        }

        void ComboBoxEx_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                // Escape is swallowed only when CancelKeys is on. Otherwise it still reaches the
                // combo box.
                e.Handled = (CancelKeys == true ? true : false);

                // Unless this is the last field, Escape also sends Tab and moves focus forward.
                if (!LastControlForm)
                {
                    SendKeys.Send("{TAB}");
                }
            }

            // With CancelKeys on, every character key is marked handled, so nothing can be typed.
            // Arrow keys do not raise KeyPress and are not affected.
            if (_CancelKeys)
            {
                e.Handled = true;
            }

        }

        #endregion
    }

    public class BCDateTimePicker : DateTimePicker
    {
        public BCDateTimePicker()
        {
            try
            {
                // UserPaint routes drawing through OnPaint below. Any exception from SetStyle is
                // caught, and construction continues.
                this.SetStyle(ControlStyles.UserPaint, true);
            }
            catch (Exception)
            {
            }
            // Defaults the disabled background to the system Control colour.
            _backDisabledColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
        }

        [System.ComponentModel.Browsable(true)]
        public override System.Drawing.Color BackColor
        {
            // Passes through to the base colour. The attribute exists only so the designer lists
            // BackColor.
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        private System.Drawing.Color _backDisabledColor;

        /// <summary>
        /// The color to paint the background when it's disabled, because Control.ControlColor doesn't
        /// seem to be the appropriate color and can't be transparent. Defaults to Control.
        /// </summary>
        [System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("The background color of the component when disabled"),
        System.ComponentModel.Browsable(true)]
        public System.Drawing.Color BackDisabledColor
        {
            get { return _backDisabledColor; }
            set { _backDisabledColor = value; }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics graphics = e.Graphics;
            System.Drawing.Rectangle borderRect;
            System.Drawing.Brush borderBrush;
            Rectangle clientRect = this.ClientRectangle;
            // The button box is 17 wide and 16 high at the top-right corner. For a width of 120,
            // it spans x 103 to 120.
            borderRect = new Rectangle(clientRect.Width - 17, 0, 17, 16);
            System.Windows.Forms.VisualStyles.ComboBoxState comboBoxState;

            // Enabled state picks both the fill colour and the renderer state, so the button and
            // background always match.
            if (this.Enabled)
            {
                borderBrush = new SolidBrush(this.BackColor);
                comboBoxState = System.Windows.Forms.VisualStyles.ComboBoxState.Normal;
            }
            else
            {
                borderBrush = new SolidBrush(this._backDisabledColor);
                comboBoxState = System.Windows.Forms.VisualStyles.ComboBoxState.Disabled;
            }

            try
            {
                graphics.FillRectangle(borderBrush, 0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);
            }
            catch
            {
            }

            // Text is always drawn in black at (2 px down, flush left), regardless of ForeColor or
            // Enabled.
            graphics.DrawString(this.Text, this.Font, Brushes.Black, 0, 2);

            try
            {
                // ComboBoxRenderer needs visual styles. The catch lets the background and text
                // stay when the button cannot be drawn.
                System.Windows.Forms.ComboBoxRenderer.DrawDropDownButton(graphics, borderRect, comboBoxState);
            }
            catch
            {
            }

            // The brush is created per paint, so it is released here.
            borderBrush.Dispose();
        }
    }

    public class DateTimePickerEx : DateTimePicker
    {
        #region Miembros de FormularioEX

        private System.Drawing.Color _backColor;

        string _LabelForNotNull = string.Empty;
        protected bool _LastControlForm = false;
        bool _NotNull = false;
        public Control LblForNotNull = null;

        #endregion
        #region Metodos de FormularioEX

        public DateTimePickerEx()
        {
            this.KeyPress += new KeyPressEventHandler(DateTimePickerEx_KeyPress);


        }

        [ComponentModel.DisplayName("BackColor")]
        [System.ComponentModel.DefaultValue("")]
        [ComponentModel.Description("Establece el label que corresponde al campo para resaltarlo.")]
        public override System.Drawing.Color BackColor
        {
            get
            {
                // The colour is kept in this class rather than in the base control. It is
                // Color.Empty until set, and that colour has zero alpha, so the fill leaves the
                // drawn control visible.
                return _backColor;
            }

            set
            {
                _backColor = value;
                // Invalidate forces a WM_PAINT, so the new colour is applied through WndProc
                // below.
                this.Invalidate();
            }
        }

        /// <summary>
        /// Handles WM_PAINT (0xf) by letting base.WndProc paint and validate the update region,
        /// then filling the whole client area with _backColor over what it drew.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            //Evento WM_PAINT
            #region Metodos del evento

            if (m.Msg == 0xf)
            {
                base.WndProc(ref m);
                // The Graphics is taken from the window handle after the base paint has finished,
                // and the using block releases it.
                Graphics graphics = Graphics.FromHwnd(m.HWnd);
                using (graphics)
                {
                    using (SolidBrush brush = new SolidBrush(_backColor))
                    {
                        graphics.FillRectangle(brush, base.ClientRectangle);
                    }
                }
                // Returning here keeps the paint message from being passed to the base a second
                // time.
                return;
            }

            #endregion
            base.WndProc(ref m);
        }

        [ComponentModel.DisplayName("LabelForNotNull")]
        [System.ComponentModel.DefaultValue("")]
        [ComponentModel.Description("Establece el label que corresponde al campo para resaltarlo.")]
        public string LabelForNotNull
        {
            get
            {
                return _LabelForNotNull;
            }

            set
            {
                _LabelForNotNull = value;
            }
        }

        [ComponentModel.DisplayName("NotNull")]
        [System.ComponentModel.DefaultValue(false)]
        [ComponentModel.Description("Establece que el campo no puede contener valores nulos.")]
        public bool NotNull
        {
            get
            {
                return _NotNull;
            }

            set
            {
                _NotNull = value;
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        [ComponentModel.DisplayName("LastControlForm")]
        [ComponentModel.Description("Establece si el campo es el último del formulario.")]
        public bool LastControlForm
        {
            get
            {
                return _LastControlForm;
            }

            set
            {
                _LastControlForm = value;
            }
        }

        void DateTimePickerEx_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                // Escape is always swallowed here, whatever LastControlForm says.
                e.Handled = true;

                // Unless this is the last field, Escape moves focus on with a Tab keystroke.
                if (!LastControlForm)
                {
                    SendKeys.Send("{TAB}");
                }
            }
        }

        /// <summary>
        /// Colour set from the designer beside BackColor; Color.Empty when not used.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "")]
        public System.Drawing.Color AnexoColour { get; set; }

        static int WM_ERASEBKGND;

        #endregion
    }

    public class MyDateTimePicker : DateTimePicker
    {

        #region Constructor

        public MyDateTimePicker()
        {
            // With UserPaint set, the OnPaint below runs for this control.
            SetStyle(ControlStyles.UserPaint, true);
        }

        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The fill covers the whole client area after the base draw, so only the text below
            // stays visible, in system control colours, with no drop-down button drawn.
            e.Graphics.FillRectangle(new SolidBrush(SystemColors.Control), ClientRectangle);

            e.Graphics.DrawString(this.Text, this.Font, new SolidBrush(SystemColors.ControlText), 0, 2);
        }

    }

    public class ProgressBarEx : ProgressBar
    {
        public ProgressBarEx()
            : base()
        {

        }

        /// <summary>
        /// The target is reached by setting Value one step above it and then back down to it. For
        /// example, 40 goes 41 then 40. Values outside Minimum..Maximum still throw from the Value
        /// setter.
        /// </summary>
        public void SetProgressNoAnimation(int value)
        {
            if (value == this.Maximum)
            {
                // When the target equals Maximum, there is no room above it. Maximum is raised by
                // one so Value can reach value+1, for example 101 for a maximum of 100. Lowering
                // Maximum back pulls Value down to 100.
                this.Maximum = value + 1;
                this.Value = value + 1;
                this.Maximum = value;
            }
            else
            {
                // For any target below Maximum, value+1 is still within range, so no change to
                // Maximum is needed.
                this.Value = value + 1;
            }

            // Final step down to the requested value. In the Maximum case, the value is already
            // there and this assignment leaves it unchanged.
            this.Value = value;
        }
    }
}
