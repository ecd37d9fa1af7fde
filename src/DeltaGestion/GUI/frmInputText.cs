using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Asks for one text. The title, caption and proposed text come from the caller; dato holds
    /// the text and dato_confirmado tells whether it was accepted (on cancel dato keeps the
    /// proposed text).
    /// </summary>
    public class frmInputText : FormEx
    {
        public string dato;
        public bool dato_confirmado = false;

        /// <summary>
        /// Search options the prompt was opened with, for a search prompt.
        /// </summary>
        public readonly bool case_sensitive;
        public readonly bool coincidir_inicio_del_texto;

        private readonly TextBox txtDato = new TextBox();
        private readonly bool seleccionar_todo;

        /// <param name="multilinea">A box of several lines, for remarks.</param>
        /// <param name="seleccionar_todo">The proposed text starts selected, so typing replaces
        /// it.</param>
        /// <param name="chxCaseSensitive">A search with this text tells case apart.</param>
        /// <param name="chxCoincidirInicioDelTexto">A search with this text matches from the
        /// start.</param>
        public frmInputText(string titulo, string etiqueta, string valor, bool multilinea = false, bool seleccionar_todo = false,
            bool chxCaseSensitive = false, bool chxCoincidirInicioDelTexto = false)
        {
            dato = valor;
            this.seleccionar_todo = seleccionar_todo;
            case_sensitive = chxCaseSensitive;
            coincidir_inicio_del_texto = chxCoincidirInicioDelTexto;

            Text = titulo;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;

            Label lblEtiqueta = new Label { Text = etiqueta, Location = new Point(12, 12), AutoSize = true };
            int alto = multilinea ? 110 : 23;
            txtDato.Multiline = multilinea;
            if (multilinea)
            {
                txtDato.ScrollBars = ScrollBars.Vertical;
                txtDato.AcceptsReturn = true;
            }
            txtDato.SetBounds(12, 34, 416, alto);
            txtDato.Text = valor ?? string.Empty;

            int y = 34 + alto + 12;

            Button btnAceptar = new Button { Text = "Aceptar" };
            btnAceptar.SetBounds(272, y, 75, 27);
            btnAceptar.Click += btnAceptar_Click;
            Button btnCancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel };
            btnCancelar.SetBounds(353, y, 75, 27);

            Controls.AddRange(new Control[] { lblEtiqueta, txtDato, btnAceptar, btnCancelar });
            ClientSize = new Size(440, y + 39);
            // Enter in a box of several lines makes a new line, so only the button accepts there.
            if (!multilinea)
            {
                AcceptButton = btnAceptar;
            }
            CancelButton = btnCancelar;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            txtDato.Focus();
            if (seleccionar_todo)
                txtDato.SelectAll();
            else
                txtDato.Select(txtDato.TextLength, 0);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            dato = txtDato.Text;
            dato_confirmado = true;
            DialogResult = DialogResult.OK;
        }
    }
}
