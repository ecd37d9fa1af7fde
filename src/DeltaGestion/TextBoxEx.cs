/*
 * Restricts a single-line TextBox to digits, decimals or word characters, and shows its value with
 * a currency format or a text suffix while the box is not focused. GotFocus strips that decoration
 * back into base.Text so the user edits the raw value. LostFocus, and TextChanged while unfocused,
 * write the decorated form again. The Text getter strips decoration on every read, so callers get
 * the raw value whichever form is on screen. Key handlers turn a typed '.' into the culture
 * separator, move on with Enter, and check clipboard text on Alt plus the numpad decimal key.
 */
using System;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

namespace DeltaGestion
{
    public partial class TextBoxEx : TextBox
    {
        #region ATRIBUTOS
        /// <summary>
        /// The three type flags are kept mutually exclusive by their property setters, and every
        /// format and check below branches on which one is set.
        /// </summary>
        private bool _IsNumeric;
        private bool _IsDecimalNumeric;
        private bool _SelectTextOnFocus;
        private bool _NotNull;
        private int _FixedLength;
        private int _MinLength;
        private bool _IsAlphaNumeric;
        private bool _Pasting;
        /// <summary>
        /// When _Copying or _AvoidCheck is true, KeyPress returns before the separator swap and the
        /// character check.
        /// </summary>
        private bool _Copying;
        private bool _AvoidCheck;
        private string _LastValue = string.Empty;
        protected bool _LastControlForm;
        private string _Pressed = string.Empty;
        private string _CurrencyFormat = string.Empty;
        private string _CtrlFormat = string.Empty;
        /// <summary>
        /// When true, Enter is neither marked handled nor turned into SendKeys, so the key goes on
        /// to the base TextBox unchanged.
        /// </summary>
        public bool CancelKeyPressEX = false;
        private string _LabelForNotNull = string.Empty;
        public Control LblForNotNull;
        /// <summary>
        /// Only changes the regex patterns in ValidarString, by adding an alternative with one
        /// leading '-'.
        /// </summary>
        private bool _AllowNegativeNumbers;
        #endregion

        /// <summary>
        /// The handlers are attached to the control's own events, so the base On* methods raise
        /// them. For KeyDown and KeyUp this means they run only when KeyDown2 or KeyUp2 left the
        /// key unhandled and unsuppressed.
        /// </summary>
        public TextBoxEx():base()
        {
            this.KeyPress += new KeyPressEventHandler( this.TextBoxEx_KeyPress);
            this.GotFocus += new EventHandler(this.TextBoxEx_GotFocus);
            this.KeyDown += new KeyEventHandler(this.TextBoxEx_KeyDown);
            this.KeyUp += new KeyEventHandler(this.TextBoxEx_KeyUp);
            this.LostFocus += new EventHandler(this.TextBoxEx_LostFocus);
            this.TextChanged += new EventHandler(this.TextBoxEx_TextChanged);
        }

        [System.ComponentModel.Description("Establece el label que corresponde al campo para resaltarlo.")]
        [System.ComponentModel.DisplayName("LabelForNotNull")]
        [System.ComponentModel.DefaultValue("")]
        public string LabelForNotNull
        {
            get { return _LabelForNotNull; }
            set { _LabelForNotNull = value; }
        }

        #region PROPIEDADES

        [System.ComponentModel.Description("Establece que el campo no puede contener valores nulos.")]
        [System.ComponentModel.DisplayName("NotNull")]
        [System.ComponentModel.DefaultValue(false)]
        public bool NotNull
        {
            get { return _NotNull; }
            set { _NotNull = value; }
        }
        
        /// <summary>
        /// Raised before the regular KeyUp. A subscriber that sets Handled or SuppressKeyPress
        /// stops KeyUp and TextBoxEx_KeyUp, so _Copying is not reset for that key.
        /// </summary>
        [System.ComponentModel.Category("CatKey")]
        [System.ComponentModel.Description("ControlOnKeyUpDescr")]
        public event KeyEventHandler KeyUp2;

        /// <summary>
        /// A subscriber that sets Handled or SuppressKeyPress also keeps TextBoxEx_KeyDown from
        /// running, and with it the clipboard check.
        /// </summary>
        [System.ComponentModel.Category("CatKey")]
        [System.ComponentModel.Description("ControlOnKeyUpDescr")]
        public event KeyEventHandler KeyDown2;


        [System.ComponentModel.Description("Establece que el campo sólo puede contener valores numericos.")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("IsNumeric")]
        public bool IsNumeric
        {
            get { return _IsNumeric; }
            set 
            { 
                if (value)
                {
                    // The chained assignment passes false to the other two setters, whose clearing
                    // branch runs only on true, so the setters never call each other in a loop.
                    // Setting false here leaves the other flags unchanged.
                    this.IsDecimalNumeric = this.IsAlphaNumeric = false;
                }
                _IsNumeric = value; 
            }
        }

        [System.ComponentModel.Description("Establece que el campo sólo puede contener valores numericos o separador decimales.")]
        [System.ComponentModel.DisplayName("IsDecimalNumeric")]
        [System.ComponentModel.DefaultValue(false)]
        public bool IsDecimalNumeric
        {
            get { return _IsDecimalNumeric; }
            set 
            {
                if (value)
                {
                    // Same exclusion as IsNumeric: turning decimal input on clears the plain
                    // numeric and alphanumeric modes.
                    this.IsNumeric = this.IsAlphaNumeric = false;
                }
                _IsDecimalNumeric = value; 
            }
        }

        /// <summary>
        /// Read only on Enter: when true, Enter is swallowed but no focus-moving keystroke is sent.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("Establece si el campo es el último del formulario.")]
        [System.ComponentModel.DisplayName("LastControlForm")]
        public bool LastControlForm
        {
            get { return _LastControlForm; }
            set { _LastControlForm = value; }
        }

        [System.ComponentModel.Description("Establece si el campo tiene una longitud obligatoria.")]
        [System.ComponentModel.DisplayName("FixedLength")]
        [System.ComponentModel.DefaultValue(0)]
        public int FixedLength
        {
            get { return _FixedLength; }
            set { _FixedLength = value; }
        }
        [System.ComponentModel.Description("Establece si el campo tiene una longitud mínima.")]
        [System.ComponentModel.DisplayName("MinLength")]
        [System.ComponentModel.DefaultValue(0)]
        public int MinLength
        {
            get { return _MinLength; }
            set { _MinLength = value; }
        }

        [System.ComponentModel.Description("Establece que el campo sólo puede contener valores alfanuméricos.")]
        [System.ComponentModel.DisplayName("IsAlphaNumeric")]
        [System.ComponentModel.DefaultValue(false)]
        public bool IsAlphaNumeric
        {
            get { return _IsAlphaNumeric; }
            set 
            { 
                if (value)
                {
                    // Turning alphanumeric on clears both numeric modes the same way.
                    this.IsNumeric = this.IsDecimalNumeric = false;
                }
                _IsAlphaNumeric = value; 
            }
        }
        [System.ComponentModel.Description("Establece si el campo permite números negativos (requiere IsNumeric o IsDecimalNumeric).")]
        [System.ComponentModel.DisplayName("AllowNegativeNumbers")]
        [System.ComponentModel.DefaultValue(false)]
        public bool AllowNegativeNumbers
        {
            get { return _AllowNegativeNumbers; }
            set { _AllowNegativeNumbers = value; }
        }

        [System.ComponentModel.Description("Selecciona todo el texto al recibir foco")]
        [System.ComponentModel.DisplayName("SelectTextOnFocus")]
        [System.ComponentModel.DefaultValue(false)]
        public bool SelectTextOnFocus
        {
            get { return _SelectTextOnFocus; }
            set { _SelectTextOnFocus = value; }
        }

        /// <summary>
        /// Only the getter is overridden; assigning Text still uses the base setter, so the value
        /// written is stored and shown as given until a formatter rewrites it.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Always)]
        [System.ComponentModel.Bindable(true)]
        public override string Text
        {
            get
            {
                // Multiline boxes skip both formats here, as in the focus and text-change
                // handlers. Example: with CtrlFormat "kg" and base.Text "12 kg" the getter returns
                // "12".
                if (base.Multiline == false)
                {
                    if (CurrencyFormat != string.Empty)
                    {
                        return ObtenerValorCampoMoneda(base.Text);
                    }
                    else if (CtrlFormat != string.Empty)
                    {
                        return ObtenerCampoFormato(base.Text);
                    }
                }
                return base.Text;
            }
        }

        [System.ComponentModel.Description("Establece el formato moneda del control.")]
        [System.ComponentModel.DisplayName("Currency Format")]
        [System.ComponentModel.DefaultValue("")]
        public string CurrencyFormat
        {
            get { return _CurrencyFormat; }
            set {
                // A non-empty currency format clears CtrlFormat. The nested setter gets an empty
                // string, so it does not clear this property back.
                if (value != string.Empty)
                {
                    this.CtrlFormat = string.Empty;
                }
                _CurrencyFormat = value; 
            }
        }

        [System.ComponentModel.Description("Establece el formato de texto del control.")]
        [System.ComponentModel.DisplayName("CtrlFormat")]
        [System.ComponentModel.DefaultValue("")]
        public string CtrlFormat
        {
            get { return _CtrlFormat; }
            set 
            {
                // Mirrors CurrencyFormat: only one of the two decorations can be non-empty at a
                // time.
                if (value != string.Empty)
                {
                    this.CurrencyFormat = string.Empty;
                }
                _CtrlFormat = value; 
            }
        }

        #endregion

        #region Controladores de las propiedades

        /// <summary>
        /// Evento que se dispara cuando se libera una tecla, notifica a KeyUp2 y,
        /// si la tecla no fue manejada, continúa con el proceso normal
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (this.KeyUp2 != null)
            {
                this.KeyUp2(this, e);
            }
            // base.OnKeyUp is what raises KeyUp and so runs TextBoxEx_KeyUp.
            if (!e.Handled)
            {
                if (!e.SuppressKeyPress)
                {
                    base.OnKeyUp(e);
                }
            }
        }
        /// <summary>
        /// Evento que se dispara cuando se presiona una tecla
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyDown2 runs first as well. Setting Handled here keeps the base KeyDown event from
            // running.
            if (this.KeyDown2 != null)
            {
                this.KeyDown2(this, e);
            }
            if (!e.Handled)
            {
                if (!e.SuppressKeyPress)
                {
                    base.OnKeyDown(e);
                }
            }
        }
        /// <summary>
        /// Evento que se dispara cuando se pierde el foco, fuera del modo diseño aplica
        /// si corresponde la moneda y el formato
        /// </summary>
        private void TextBoxEx_LostFocus(object sender, EventArgs e)
        {
            // this.Text goes through the override and is already raw, so the formatter decorates
            // the plain value once. With "kg", "12 kg" becomes "12" and then "12 kg" again, not
            // "12 kg kg".
            if (!this.DesignMode)
            {
                if (!base.Multiline)
                {
                    if (CurrencyFormat != string.Empty)
                    {
                        FormatearCampoMoneda(this.Text);
                    }
                    else if (CtrlFormat != string.Empty)
                    {
                        FormatearCampoFormato(this.Text);
                    }
                }
            }
        }
        /// <summary>
        /// Evento que se dispara cuando se modifica el texto del campo, fuera del modo diseño
        /// se le aplican validaciones, y después de validado se le aplican el formato y la moneda
        /// </summary>
        private void TextBoxEx_TextChanged(object sender, EventArgs e)
        {
            // ValidarString only moves the caret and beeps; it never removes text, so invalid
            // content can remain in the box.
            if (!this.DesignMode)
            {
                ValidarString(this.Text);
            }
            // Decoration is applied only while unfocused, because the focused box holds the raw
            // value for editing. Text set by code while the box is unfocused is decorated at once.
            // The formatter's own write raises TextChanged again, and the second pass produces the
            // same string, so nothing more is written.
            if (base.Multiline == false && !this.Focused)
            {
                if (CurrencyFormat != string.Empty)
                {
                    FormatearCampoMoneda(this.Text);
                }
                else if (CtrlFormat != string.Empty)
                {
                    FormatearCampoFormato(this.Text);
                }
            }
        }
        /// <summary>
        /// Evento que se dispara cuando se presiona una tecla; la tecla "enter" se maneja en
        /// TextBoxEx_KeyPress
        /// </summary>
        private void TextBoxEx_KeyDown(object sender, KeyEventArgs e)
        {
            if (!this.DesignMode)
            {
                // Keys.Decimal is the numpad decimal key. With Alt held, the clipboard text is
                // checked as a whole and the key can be suppressed before KeyPress.
                if ((Keys)e.KeyValue == Keys.Decimal)
                {
                    if (e.Modifiers == Keys.Alt)
                    {
                        String pressed = string.Empty;
                        try
                        {
                            pressed = Clipboard.GetText();
                        }
                        catch { }
                        // If the clipboard read throws, the check runs on an empty string. That
                        // passes the plain numeric pattern but fails the decimal and alphanumeric
                        // ones, so the key is suppressed there.
                        ValidarString(pressed, ref e);
                    }
                }
            }
            // After these two steps _Copying and _AvoidCheck are false whatever key was pressed.
            if ((Keys)e.KeyValue == Keys.V && e.Modifiers == Keys.Control)
            {
                this._Copying = false;
            }
            else
            {
                this._Copying = false;
            }
            if ((Keys)e.KeyValue == Keys.Back && !this._Pasting && !this._Copying)
            {
                this._AvoidCheck = false;
            }
            else
            {
                this._AvoidCheck = false;
            } 
        }
        /// <summary>
        /// Evento que se dispara cuando se libera una tecla, reinicia el estado de copia.
        /// </summary>
        private void TextBoxEx_KeyUp(object sender, KeyEventArgs e)
        {
            this._Copying = false;
        }
        /// <summary>
        /// Verifica si el control tiene asignado algún formato o tipo especial.
        /// </summary>
        private void TextBoxEx_GotFocus(object sender, EventArgs e)
        {
            // Decoration is stripped before SelectAll, so the selection covers the raw value the
            // user will edit rather than text that is about to be replaced.
            if (!this.DesignMode)
            {
                if (!base.Multiline)
                {
                    if (CurrencyFormat != string.Empty)
                    {
                        // Writes base.Text only if stripping changed it, which avoids a needless
                        // TextChanged.
                        base.Text = ObtenerValorCampoMoneda();
                    }
                    else if (CtrlFormat != string.Empty)
                    {
                        base.Text = ObtenerCampoFormato();
                    }
                }
            }
            if (this.SelectTextOnFocus)
            {
                this.SelectAll();
            }
        }
        /// <summary>
        /// Evento que se dispara cuando se presiona una tecla en el teclado
        /// obteniendo el caracter en el evento
        /// </summary>
        private void TextBoxEx_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter never reaches the character check. Unless CancelKeyPressEX is set it is marked
            // handled. It sends the shared constant through SendKeys only when this is not the
            // last control; in the last control it is simply swallowed.
            if (e.KeyChar == (char)Keys.Enter)
            {
                if (!this.CancelKeyPressEX)
                {
                    e.Handled = true;
                    if (!this.LastControlForm)
                    {
                        SendKeys.Send(DELTA.Constante.CONTROL_CAMBIAR_TEXT);
                        return;
                    }
                }
            }
            else
            {
                // Skips both the separator swap and the character check for this keystroke.
                if (this._Copying || this._AvoidCheck)
                {
                    return;
                }
                // In numeric boxes a typed '.' becomes the culture's decimal separator, so under
                // es-ES the box receives ','.
                if (e.KeyChar == '.')
                {
                    if (this.IsDecimalNumeric || this.IsNumeric)
                    {
                        e.KeyChar = GetDecimalSeparator();
                    }
                }
                if (!this.DesignMode)
                {
                    // The character check runs after the swap, so it sees the culture separator
                    // rather than the '.' that was typed.
                    ValidarChar(e.KeyChar, ref e);
                }
            }
        }
        #endregion

        #region Funciones volando

        /// <summary>
        /// Funcion para formatear el campo con la moneda
        /// </summary>
        public string FormatearCampoMoneda(string value)
        {
            // Decoration happens only when a type flag is set; otherwise value is written as is.
            // Example with en-US and CurrencyFormat "C2": "1234.5" is written as "$1,234.50", and
            // the method returns this.Text, which parses back to "1234.50".
            if (IsNumeric || IsDecimalNumeric || IsAlphaNumeric)
            {
                if (this.CurrencyFormat != string.Empty)
                {
                    if (value != string.Empty)
                    {
                        // The value is parsed with the current culture's currency rules. Text that
                        // is not a number yet, such as "-" or "abc", is shown as typed.
                        Decimal valorConMoneda;
                        if (Decimal.TryParse(value, NumberStyles.Currency, CultureInfo.CurrentCulture, out valorConMoneda))
                        {
                            string conMoneda = valorConMoneda.ToString(this.CurrencyFormat);
                            if (base.Text != conMoneda) base.Text = conMoneda;
                        }
                        else if (base.Text != value) base.Text = value;
                    }
                    else
                    {
                        base.Text = value;
                    }
                }
                else
                {
                    base.Text = value;
                }
            }
            else
            {
                base.Text = value;
            }
            return this.Text;
        }
        /// <summary>
        /// Funcion para formatear el campo con un formato específico
        /// </summary>
        public string FormatearCampoFormato(string value)
        {
            // Appends a space and the format string. With CtrlFormat "kg", "12" is written as "12
            // kg", and the returned this.Text strips it back to "12".
            if (IsNumeric || IsDecimalNumeric || IsAlphaNumeric)
            {
                if (this.CtrlFormat != string.Empty)
                {
                    if (value != string.Empty)
                    {
                        string formateado = value + " " + CtrlFormat;
                        // Mono raises TextChanged even when the text does not change, which would
                        // format again without end; the text is only written when it differs.
                        if (base.Text != formateado) base.Text = formateado;
                    }
                    else
                    {
                        base.Text = value;
                    }
                }
                else
                {
                    base.Text = value;
                }
            }
            else
            {
                base.Text = value;
            }
            return this.Text;
        }
        /// <summary>
        /// Función para obtener el valor del campo moneda
        /// </summary>
        /// <returns></returns>
        public string ObtenerValorCampoMoneda()
        {
            // Strips the currency decoration from what is on screen and stores the result, so
            // after focus the box holds the raw number.
            string valor = ObtenerValorCampoMoneda(base.Text);
            if (base.Text != valor) base.Text = valor;
            return base.Text;
        }

        /// <summary>
        /// Función para obtener el valor del campo moneda
        /// </summary>
        /// <returns></returns>
        public string ObtenerValorCampoMoneda(String value)
        {
            // Trims before parsing. A value that does not parse is returned untrimmed and
            // unchanged. Decimal.ToString() uses the current culture with no grouping or symbol,
            // so en-US "$1,234.50" gives "1234.50" and es-ES "1.234,50 €" gives "1234,50".
            if (IsNumeric || IsDecimalNumeric || IsAlphaNumeric)
            {
                if (this.CurrencyFormat != string.Empty)
                {
                    if (value != string.Empty)
                    {
                        Decimal valorNumerico;
                        if (Decimal.TryParse(value.Trim(), NumberStyles.Currency, CultureInfo.CurrentCulture, out valorNumerico))
                        {
                            value = valorNumerico.ToString();
                        }
                    }
                }
            }
            return value;
        }
        /// <summary>
        /// Función para obtener el valor del campo en formato determinado
        /// </summary>
        /// <returns></returns>
        public string ObtenerCampoFormato()
        {
            // Removes every " " + CtrlFormat occurrence, not only a trailing one, then trims the
            // end and stores the result in base.Text.
            if (IsNumeric || IsDecimalNumeric || IsAlphaNumeric)
            {
                if (this.CtrlFormat != string.Empty)
                {
                    if (base.Text != string.Empty)
                    {
                        string valorNumerico = base.Text.Trim().Replace(" " + CtrlFormat, "");
                        base.Text = valorNumerico.TrimEnd();
                    }
                }
            }
            return base.Text;
        }

        /// <summary>
        /// Función para obtener el valor del campo en formato determinado
        /// </summary>
        /// <returns></returns>
        public string ObtenerCampoFormato(String value)
        {
            // Same stripping as the parameterless overload, but without writing base.Text; the
            // Text getter relies on this so that reading never changes the box.
            if (IsNumeric || IsDecimalNumeric || IsAlphaNumeric)
            {
                if (this.CtrlFormat != string.Empty)
                {
                    if (value != string.Empty)
                    {
                        value = value.Trim().Replace(" " + CtrlFormat, "").TrimEnd();
                    }
                }
            }
            return value;
        }
        /// <summary>
        /// Función que valida si el valor recibido es válido para el tipo de control.
        /// Es usado en el evento "KeyDown"
        /// </summary>
        private void ValidarString(string valor, ref KeyEventArgs e)
        {
            // Commas become '.' before matching, so the patterns accept either separator. For
            // example "3,5" is checked as "3.5". Only the first set type flag is tested.
            if (IsNumeric || IsDecimalNumeric || IsAlphaNumeric)
            {
                if (valor.Contains(','))
                {
                    if (IsDecimalNumeric || IsNumeric)
                    {
                        valor = valor.Replace(',','.');
                    }
                }
                if (IsNumeric)
                {
                    // '\d*' also matches an empty string and, when negatives are allowed, a lone
                    // "-".
                    String pattern = AllowNegativeNumbers ? "^\\d*$|^-\\d*$" : "^\\d*$";
                    if (!System.Text.RegularExpressions.Regex.IsMatch(valor, pattern))
                    {
                        // Setting SuppressKeyPress keeps KeyPress from running for this key. The
                        // caret is moved to the end and a beep is played.
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        this.Select(this.Text.Length, 0);
                        SystemSounds.Beep.Play();
                    }
                }
                else if (IsDecimalNumeric)
                {
                    // At least one digit is required, with at most one '.' that needs digits on
                    // both sides. So "5", "5.25" and, with negatives, "-5.2" pass, while "5.",
                    // ".5" and "" fail.
                    String pattern = AllowNegativeNumbers ? "^(-)?(\\d+\\.)?\\d+$" : "^(\\d+\\.)?\\d+$";
                    if (!System.Text.RegularExpressions.Regex.IsMatch(valor, pattern))
                    {
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        this.Select(this.Text.Length, 0);
                        SystemSounds.Beep.Play();
                    }
                    else
                    {
                        // Rejects a second separator. Under en-US, clipboard text "3.5" is refused
                        // when the box already holds "1.2".
                        if (valor.Contains(GetDecimalSeparator()))
                        {
                            if (this.Text.Contains(GetDecimalSeparator()))
                            {
                                e.Handled = true;
                                e.SuppressKeyPress = true;
                                this.Select(this.Text.Length, 0);
                                SystemSounds.Beep.Play();
                                return;
                            }
                        }
                        if (valor.Contains(GetDecimalSeparator()))
                        {
                            try
                            {
                                Decimal valorNumerico = Decimal.Parse(valor);
                            }
                            catch
                            { 
                            }
                        }
                    }
                }
                else if (IsAlphaNumeric)
                {
                    // In .NET, \w covers Unicode letters, digits and underscore. Spaces are
                    // allowed too, but '+' needs at least one character, so an empty string fails.
                    if (!System.Text.RegularExpressions.Regex.IsMatch(valor, @"^[\w ]+$"))
                    {
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        this.Select(this.Text.Length, 0);
                        SystemSounds.Beep.Play();
                    }
                }
            }
        }
        /// <summary>
        /// Función que valida si el valor recibido es válido para el tipo de control.
        /// Es usado en el evento "TextChanged"
        /// </summary>
        private void ValidarString(string valor)
        {
            // An empty box skips every check, so clearing the text never beeps.
            if (valor != string.Empty)
            {
                if (IsNumeric || IsDecimalNumeric || IsAlphaNumeric)
                {
                    if (valor.Contains(','))
                    {
                        if (IsDecimalNumeric || IsNumeric)
                        {
                            valor = valor.Replace(',','.');
                        }
                    }
                    if (IsNumeric)
                    {
                        String pattern = AllowNegativeNumbers ? "^\\d*$|^-\\d*$" : "^\\d*$";
                        if (!System.Text.RegularExpressions.Regex.IsMatch(valor, pattern))
                        {
                            this.Select(this.Text.Length, 0);
                            SystemSounds.Beep.Play();
                        }
                    }
                    else if (IsDecimalNumeric)
                    {
                        String pattern = AllowNegativeNumbers ? "^(-)?(\\d+\\.)?\\d+$" : "^(\\d+\\.)?\\d+$";
                        // A number still being typed, such as "5." before its decimals, fails this
                        // pattern. It only moves the caret to the end, without a beep.
                        if (!System.Text.RegularExpressions.Regex.IsMatch(valor, pattern))
                        {
                            this.Select(this.Text.Length, 0);
                        }
                        else if (valor.Contains(GetDecimalSeparator()))
                        {
                            if (this.Text.Contains(GetDecimalSeparator()))
                            {
                                if (valor != this.Text)
                                { 
                                    this.Select(this.Text.Length, 0);
                                    SystemSounds.Beep.Play();
                                }
                            }
                        }
                    }
                    else if (IsAlphaNumeric)
                    {
                        if (!System.Text.RegularExpressions.Regex.IsMatch(valor, @"^[\w ]+$"))
                        {
                            this.Select(this.Text.Length, 0);
                            SystemSounds.Beep.Play();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads the culture on each call, so a culture change takes effect at once. Only the first
        /// character of the separator is used: '.' under en-US, ',' under es-ES.
        /// </summary>
        private static char GetDecimalSeparator()
        {
            return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
        }
        #endregion
    }
}
