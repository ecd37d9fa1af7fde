/*
 * Lets the user set a document-wide discount as either a percentage or a fixed amount, and in
 * percentage mode choose to skip per-item discounts. The constructor copies its arguments into the
 * private fields and controls. After that, each control event updates the matching field and calls
 * dispararDescuentoCambiado, which raises DescuentoCambiado with the current mode, both amounts
 * and the skip flag. Listeners therefore see every edit as it happens, not only when the form
 * closes. Escape or Enter closes the dialog.
 */
using System;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmDescuentoDocumento : FormEx
    {

        /// <summary>
        /// Listeners always receive recalcularTotal as its default true, because
        /// dispararDescuentoCambiado never passes that argument.
        /// </summary>
        public delegate void DescuentoCambiadoEventHandler(TipoDescuento tipoDescuento, decimal valor_porcentual, decimal valor_fijo, bool omitir_individuales, bool recalcularTotal = true);
        /// <summary>
        /// Kept apart from the checkbox so the choice survives a switch to fixed-amount mode, which
        /// clears the box.
        /// </summary>
        private bool omitir_individuales = false;
        private decimal valor_porcentual;
        private decimal valor_valor;
        public event DescuentoCambiadoEventHandler DescuentoCambiado;

        public TipoDescuento tipoDescuento;

        public enum TipoDescuento
        {
            porcentual = 0,
            valor = 1,
            // Names the order entry screen uses for the same two modes.
            Porcentaje = porcentual, Pesos = valor, Impte = valor
        }

        public frmDescuentoDocumento(TipoDescuento tipoDescuento = TipoDescuento.porcentual, decimal descuento_porcentual = 0, decimal descuento_fijo = 0, bool omitir_individuales = false, bool recalcularTotal = true)
        {
            InitializeComponent();
            this.tipoDescuento = tipoDescuento;
            this.valor_porcentual = descuento_porcentual;
            this.valor_valor = descuento_fijo;
            // Setting Checked here runs rdbTipoDescuentoCheckedChanged, which raises
            // DescuentoCambiado. No one can have subscribed yet, so nothing is notified.
            this.rdbPorcentual.Checked = false;
            this.rdbValor.Checked = false;
            switch (tipoDescuento)
            {
                case TipoDescuento.porcentual:
                    rdbPorcentual.Checked = true;
                    rdbValor.Checked = false;
                    break;
                case TipoDescuento.valor:
                    rdbValor.Checked = true;
                    rdbPorcentual.Checked = false;
                    break;
            }

            // Assigning Value fires Porcentaje_ValueChanged when it differs, which stores it in
            // valor_porcentual again.
            numPorcentaje.Value = descuento_porcentual;
            txtValor.Text = descuento_fijo.ToString();
            this.omitir_individuales = omitir_individuales;
            // The checkbox only applies when the percentage mode was selected above, so it keeps
            // the designer default in fixed-amount mode.
            if (rdbPorcentual.Checked)
            {
                // This must run after the radio button is set. The earlier CheckedChanged ran
                // before omitir_individuales was assigned and so put false into the box.
                chkOmitirDescuento.Checked = omitir_individuales;
            }

            if (!Configuracion.UsaColoresDefecto)
            this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
        }

        /// <summary>
        /// Both radio buttons share this handler, so one switch runs it twice: once for the button
        /// losing its check and once for the one gaining it. Each run raises the event.
        /// </summary>
        private void rdbTipoDescuentoCheckedChanged(object sender, EventArgs e)
        {
            if (rdbPorcentual.Checked)
            {
                gbxPorcentual.Visible = true;
                gbxValor.Visible = false;

                bool enfocado = numPorcentaje.Focus();
                numPorcentaje.Select(0, numPorcentaje.Text.Length + 1);
                chkOmitirDescuento.Visible = true;
                chkOmitirDescuento.Checked = omitir_individuales;
                tipoDescuento = TipoDescuento.porcentual;
            }
            else
            {
                gbxValor.Visible = true;
                gbxPorcentual.Visible = false;

                bool enfocado = txtValor.Focus();
                txtValor.Select(0, txtValor.Text.Length);
                // Clearing the box runs chkOmitirDescuento_CheckedChanged. That handler ignores
                // the change because gbxPorcentual is already hidden, so omitir_individuales keeps
                // its value.
                chkOmitirDescuento.Checked = false;
                chkOmitirDescuento.Visible = false;
                tipoDescuento = TipoDescuento.valor;
            }
            dispararDescuentoCambiado();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape || keyData == Keys.Enter || keyData == Keys.Return)
            {
                this.Close();
                return true;
            }
            // Alt+O flips the checkbox only while the percentage group is shown. It still falls
            // through to the checks below.
            if (keyData == (Keys.Alt | Keys.O))
            {
                // Are we using the Porcentual option?
                if (gbxPorcentual.Visible)
                {
                    chkOmitirDescuento.Checked = (chkOmitirDescuento.Checked ? true : false) == false;
                }
            }

            if (this.ActiveControl.Name == numPorcentaje.Name || this.ActiveControl.Name == txtValor.Name)
            {
                // Alt+P selects the mode that owns the focused input. It does nothing unless focus
                // is on numPorcentaje or txtValor.
                if (keyData == (Keys.Alt | Keys.P))
                {
                    if (this.ActiveControl.Name == numPorcentaje.Name)
                    {
                        rdbPorcentual.Checked = true;
                        rdbValor.Checked = false;
                    }
                    else if (this.ActiveControl.Name == txtValor.Name)
                    {
                        rdbValor.Checked = true;
                        rdbPorcentual.Checked = false;
                    }
                    return true;
                }
                return base.ProcessCmdKey(ref msg, keyData);
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void Porcentaje_ValueChanged(object sender, EventArgs e)
        {
            if ((sender as NumericUpDownEx) != null)
            {
                this.valor_porcentual = ((NumericUpDownEx)sender).Value;
            }
            else if ((sender as TextBoxEx) != null)
            {
                // If parsing fails, TryParse writes 0 into valor_valor. For example, text "abc"
                // sends a fixed amount of 0.
                bool funcionó = decimal.TryParse(((TextBoxEx)sender).Text, out this.valor_valor);
            }
            dispararDescuentoCambiado();
        }

        private void chkOmitirDescuento_CheckedChanged(object sender, EventArgs e)
        {
            if (gbxPorcentual.Visible)
            {
                this.omitir_individuales = chkOmitirDescuento.Checked;
                dispararDescuentoCambiado();
            }
        }

        /// <summary>
        /// Reports zero straight from the typed text, including empty or unparseable text, which
        /// TryParse turns into 0. Any non-zero entry is left to ValueChanged.
        /// </summary>
        private void numPorcentaje_KeyUp(object sender, KeyEventArgs e)
        {
            decimal n = 0;
            bool funcionó = decimal.TryParse(numPorcentaje.Text, out n);
            if (n == 0)
            {
                valor_porcentual = n;
                dispararDescuentoCambiado();
            }
        }

        private void dispararDescuentoCambiado()
        {
            DescuentoCambiado?.Invoke(this.tipoDescuento, this.valor_porcentual, this.valor_valor, this.omitir_individuales);
        }
    }
}
