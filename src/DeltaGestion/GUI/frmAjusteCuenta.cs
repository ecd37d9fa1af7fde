/*
 * Builds its controls in code rather than through InitializeComponent. On Aceptar it turns the
 * difference between the typed balance and entidad.Saldo into one adjustment Documento and saves
 * it through DocumentoNegocio. The point of sale number comes from DatosGenerales.puntos_venta.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Adjusts an entity's current account to a new balance by saving an account adjustment
    /// document (debit when the balance goes up, credit when it goes down) on the given point of
    /// sale. hubo_ajuste tells the caller whether a document was saved.
    /// </summary>
    public class frmAjusteCuenta : FormEx
    {
        /// <summary>
        /// Set only when GuardarDocumento returns a value above zero, and stays false on cancel, on
        /// an unchanged balance or on an invalid entry.
        /// </summary>
        public bool hubo_ajuste;

        private Entidad entidad;
        private short id_punto_venta;
        private TextBoxEx txtSaldoActual;
        private TextBoxEx txtNuevoSaldo;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmAjusteCuenta(Entidad entidad, short id_punto_venta)
        {
            this.entidad = entidad;
            this.id_punto_venta = id_punto_venta;

            Controls.Add(new Label { Text = entidad.Rsocial, AutoSize = true, Location = new Point(12, 12) });
            Controls.Add(new Label { Text = "Saldo actual", AutoSize = true, Location = new Point(12, 42) });
            Controls.Add(new Label { Text = "Nuevo saldo", AutoSize = true, Location = new Point(12, 70) });
            txtSaldoActual = new TextBoxEx { Location = new Point(120, 39), Size = new Size(140, 20), ReadOnly = true, TabStop = false, TextAlign = HorizontalAlignment.Right };
            // Shown in the company's numeric format for display only, because the later comparison
            // uses entidad.Saldo itself, not this text.
            txtSaldoActual.Text = entidad.Saldo.ToString(Configuracion.FormatoNumericoEmpresa);
            txtNuevoSaldo = new TextBoxEx { Location = new Point(120, 67), Size = new Size(140, 20), TextAlign = HorizontalAlignment.Right };
            btnAceptar = new Button { Text = "Aceptar", Location = new Point(104, 100), Size = new Size(75, 27) };
            btnCancelar = new Button { Text = "Cancelar", Location = new Point(185, 100), Size = new Size(75, 27), DialogResult = DialogResult.Cancel };
            btnAceptar.Click += new EventHandler(btnAceptar_Click);
            Controls.AddRange(new Control[] { txtSaldoActual, txtNuevoSaldo, btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            ClientSize = new Size(274, 140);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Ajuste de cuenta";
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            decimal nuevo_saldo;
            // Parsing follows the current culture, so the decimal separator typed must match the
            // user's regional settings.
            if (!decimal.TryParse(txtNuevoSaldo.Text, out nuevo_saldo))
            {
                MessageBox.Show("Ingrese un saldo válido.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtNuevoSaldo.Focus();
                return;
            }
            // With a balance of 1500 and a new balance of 1200 the difference is -300, so a credit
            // adjustment for 300 is built. A difference of 0 closes without a document and without
            // setting DialogResult to OK.
            decimal diferencia = nuevo_saldo - entidad.Saldo;
            if (diferencia == 0)
            {
                Close();
                return;
            }

            Documento ajuste = new Documento(diferencia > 0 ? Documento.TipoDocum.AjusteCuentaDebito : Documento.TipoDocum.AjusteCuentaCredito, false);
            ajuste.Entidad = entidad;
            ajuste.Fecha = DateTime.Now;
            // Total holds only the magnitude, the direction being carried by the document type
            // chosen above, and the whole amount starts out pending.
            ajuste.Total = Math.Abs(diferencia);
            ajuste.Pendiente = ajuste.Total;
            // Adjustments keep the raw point of sale number, so it is taken from the configured
            // point whose Id the caller passed.
            if (DatosGenerales.puntos_venta != null)
                foreach (PuntoVenta pv in DatosGenerales.puntos_venta)
                    if (pv.Id == id_punto_venta)
                        ajuste.Punto_venta_numero = pv.Numero;

            // DialogResult becomes OK whether or not the save returned a positive value, so
            // hubo_ajuste is what tells a saved adjustment apart.
            hubo_ajuste = DocumentoNegocio.GuardarDocumento(ajuste) > 0;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
