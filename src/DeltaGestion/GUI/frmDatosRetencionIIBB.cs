/*
 * Shows a small dialog that computes a withholding amount from a taxable base and a rate, then
 * writes it into a DocumentoPago. The constructor prefills the inputs and computes once. Only
 * after that does it subscribe the change handlers, so every later edit to the base or the rate
 * recomputes the read-only total. Aceptar copies the total and the date into the public retencion
 * field and closes the form, after which the caller can read that field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
//
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmDatosRetencionIIBB : FormEx
    {
        public DocumentoPago retencion;
        public frmDatosRetencionIIBB(DocumentoPago retencion, List<Documento> documentos_pendientes, decimal alicuota = 0, decimal monto_sujeto = 0)
        {
            InitializeComponent();
            InvertirColoresGrilla(this, Grilla_Invertida);
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAceptar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            this.retencion = retencion;
            // A null argument is replaced here, so retencion is never null when Aceptar writes to
            // it.
            if(this.retencion == null)
                this.retencion = new DocumentoPago();

            if (string.IsNullOrEmpty(this.retencion.Entidad))
            {
                if(!string.IsNullOrEmpty(this.retencion.Mediopago_nombre))
                    this.retencion.Entidad = this.retencion.Mediopago_nombre;
                else
                    this.retencion.Entidad = "DATOS DEL AGENTE";
            }

            // Zero means no prefill, and the box stays empty.
            if (monto_sujeto != 0)
                this.txtMontoSujeto.Text = monto_sujeto.ToString(Configuracion.FormatoNumericoEmpresa);

            if (alicuota != 0)
                this.txtAlicuota.Text = alicuota.ToString(Configuracion.FormatoNumericoEmpresa);

            CalcularRetencion();

            this.txtMontoSujeto.TextChanged += Montos_TextChanged;
            this.txtAlicuota.TextChanged += Montos_TextChanged;
        }

        private void Montos_TextChanged(object sender, EventArgs e)
        {
            CalcularRetencion();
        }

        private void CalcularRetencion()
        {
            decimal monto_sujeto, alicuota;
            monto_sujeto = alicuota = 0;
            // Unparsable text leaves the value at zero, which fails the check below.
            decimal.TryParse(txtMontoSujeto.Text, out monto_sujeto);
            decimal.TryParse(txtAlicuota.Text, out alicuota);

            // When either value is not positive, the total keeps its previous text. For example, a
            // base of 10000 and a rate of 3.5 give 10000*3.5/100 = 350, rounded to Decimales_n
            // places.
            if (monto_sujeto > 0 && alicuota > 0)
            {
                decimal total_retencion = Utils.redondear(alicuota * monto_sujeto / 100, Configuracion.Parametros.Decimales_n, false);
                txtTotalRetencion.Text = total_retencion.ToString(Configuracion.FormatoNumericoEmpresa);
            }

        }

        private void frmDatosRetencionIIBB_Shown(object sender, EventArgs e)
        {
            // Lets pending messages run before the text is selected and focused.
            Application.DoEvents();
            txtMontoSujeto.SelectAll();
            txtMontoSujeto.Focus();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Aceptar();
        }

        private void txtRegimen_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                Aceptar();
            }
        }

        private void Aceptar()
        {
            decimal monto;
            // An unparsable or empty total stores zero.
            decimal.TryParse(txtTotalRetencion.Text, out monto);

            retencion.Monto = monto;
            retencion.Emision = dtpEmision.Value;
            // These fixed values overwrite whatever Entidad the constructor defaulted to.
            retencion.Entidad = "RETENCION IIBB";
            retencion.Rsocial = "DATOS DEL AGENTE";

            Close();
        }
    }
}
