using System;
using System.ComponentModel;
using System.Media;
using System.Windows.Forms;

namespace DeltaGestion
{
    /// <summary>
    /// Value helpers of TextBoxEx that the forms call, plus the per-key check used by KeyPress.
    /// </summary>
    public partial class TextBoxEx
    {
        /// <summary>
        /// Raised whenever the text changes; ValueChange is the same notice under the older name.
        /// </summary>
        public event EventHandler ValueChanged;
        public event EventHandler ValueChange;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (ValueChanged != null)
                ValueChanged(this, e);
            if (ValueChange != null)
                ValueChange(this, e);
        }

        /// <summary>
        /// The text box itself, for callers written against a composite control.
        /// </summary>
        [Browsable(false)]
        public TextBox txtTexto
        {
            get { return this; }
        }

        /// <summary>
        /// A fresh default cell style, to undo an invalid mark on a grid cell.
        /// </summary>
        [Browsable(false)]
        public DataGridViewCellStyle EstiloDefecto
        {
            get { return new DataGridViewCellStyle(); }
        }

        public void AddText(string texto)
        {
            AppendText(texto);
        }

        public void Mostrar(string texto)
        {
            Text = texto;
        }

        public void Set_Value(string texto)
        {
            Text = texto;
        }

        public void setValor(string texto)
        {
            Text = texto;
        }

        public string toText()
        {
            return Text;
        }

        public void SetDecimal(decimal valor)
        {
            Text = valor.ToString();
        }

        public bool TryDecimal(out decimal valor)
        {
            return decimal.TryParse(Text, out valor);
        }

        public bool EstaVacio()
        {
            return Text.Trim().Length == 0;
        }

        public void SeleccionarTodo()
        {
            SelectAll();
        }

        /// <summary>
        /// True when Enter in this box moves on to the next control (see TextBoxEx_KeyPress).
        /// </summary>
        public bool SucedeTabulador()
        {
            return !this.LastControlForm && !this.CancelKeyPressEX;
        }

        /// <summary>
        /// Per-key check for the typed character; the whole-text checks stay in ValidarString.
        /// Control keys (backspace, copy, paste) always pass. A refused key is swallowed with a
        /// beep.
        /// </summary>
        private void ValidarChar(char caracter, ref KeyPressEventArgs e)
        {
            if (char.IsControl(caracter))
                return;

            bool valido = true;
            bool negativo = caracter == '-' && AllowNegativeNumbers && SelectionStart == 0 && !base.Text.Contains("-");
            if (IsNumeric)
            {
                valido = char.IsDigit(caracter) || negativo;
            }
            else if (IsDecimalNumeric)
            {
                if (caracter == GetDecimalSeparator())
                    valido = !base.Text.Contains(GetDecimalSeparator().ToString());
                else
                    valido = char.IsDigit(caracter) || negativo;
            }
            else if (IsAlphaNumeric)
            {
                valido = char.IsLetterOrDigit(caracter) || caracter == ' ' || caracter == '_';
            }

            if (!valido)
            {
                e.Handled = true;
                SystemSounds.Beep.Play();
            }
        }
    }
}
