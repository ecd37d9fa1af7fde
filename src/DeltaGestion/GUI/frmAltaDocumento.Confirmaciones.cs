/*
 * Runs a chain of confirmation dialogs before a new document is registered, each showing a value
 * taken from NuevoDocumento or a form control. The order is document type, then either the
 * annulled-letter check or the client check, then the number, then the amounts (emitted documents
 * only), then the date, and finally two extra checks when the point of sale's Tipo_emision is 4.
 * On the first rejection, AlertarAltaCancelada reports the cancellation and focuses the control
 * tied to that step, and ConfirmarDocumento returns false. It returns true only after every dialog
 * shown has been accepted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using Support;

namespace DeltaGestion.GUI
{
  public partial class frmAltaDocumento : FormEx
  {
    #region Métodos

    /// <summary>
    /// une is inserted into the type message and letra into the number message. Because each step
    /// returns at once on rejection, the dialogs after a rejected one are never shown.
    /// </summary>
    private bool ConfirmarDocumento(string letra, string une)
    {
      string mensajeTipo = string.Concat(new string[] { ResourceStrings.GetString(221949), une, ResourceStrings.GetString(21653), Convert.ToString(this.NuevoDocumento.Tipo_docum_desc), ResourceStrings.GetString(33777) });
      // Any result other than Yes, including closing the box, counts as a rejection.
      if (MessageBox.Show(mensajeTipo, ResourceStrings.GetString(221984), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
      {
        this.AlertarAltaCancelada(this.cmbTipoDocumento);
        return false;
      }
      DialogResult dialogResult;
      Control infractor;
      // Annulled documents skip the client check. Otherwise the checked client radio button
      // decides both the message and which control receives focus on cancel.
      if (this.rdbDocumentoAnulado.Checked)
      {
        if (MessageBox.Show(ResourceStrings.GetString(222039) + this.NuevoDocumento.Letra + ResourceStrings.GetString(33777), ResourceStrings.GetString(222094), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
        {
          this.AlertarAltaCancelada(this.cmbLetra);
          return false;
        }
      }
      else
      {
        if (this.rdbConsumidorFinal.Checked)
        {
          infractor = this.rdbConsumidorFinal;
          // With Button2 as the default, pressing Enter picks Cancel, so an accidental Enter
          // cancels the registration.
          dialogResult = MessageBox.Show(ResourceStrings.GetString(222153), ResourceStrings.GetString(222268), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
        }
        else
        {
          infractor = this.rdbClienteIdentificado;
          dialogResult = MessageBox.Show(ResourceStrings.GetString(222337) + this.txtRSocial.Text + ResourceStrings.GetString(33777), ResourceStrings.GetString(222268), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        }
        if (dialogResult != DialogResult.OK)
        {
          this.AlertarAltaCancelada(infractor);
          return false;
        }
      }
      string mensajeNumero = string.Concat(new string[] { ResourceStrings.GetString(222368), letra, ResourceStrings.GetString(21653), this.NuevoDocumento.Impreso_formateado, ResourceStrings.GetString(222399) });
      if (MessageBox.Show(mensajeNumero, ResourceStrings.GetString(222426), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
      {
        this.AlertarAltaCancelada(this.txtImpreso);
        return false;
      }
      // The amount summary is confirmed only for emitted documents; annulled ones go straight to
      // the date check.
      if (this.rdbDocumentoEmitido.Checked)
      {
        string detalleMontos = string.Empty;
        // When the emitter discriminates VAT, each rate in iva_imponible adds a base line and a
        // tax line. A null or empty dictionary adds no rate lines.
        if (this.EmisorDiscriminaIVA)
        {
          Dictionary<decimal, decimal> imponible = this.iva_imponible;
          if (imponible != null && imponible.Count > 0)
          {
            foreach (decimal alicuota in imponible.Keys)
            {
              decimal baseImponible = imponible[alicuota];
              decimal baseRedondeada = Utils.redondear(baseImponible, (short) 2, false);
              // The tax uses the base already rounded to 2 places, so it matches the base shown.
              // For example, rate 21 with a base of 100.00 gives 21 * 100.00 / 100 = 21, formatted
              // to 4 places.
              decimal impuesto = Utils.redondear(alicuota * baseRedondeada / new Decimal(100), (short) 4, false);
              detalleMontos = string.Concat(new string[] { detalleMontos, ResourceStrings.GetString(222489), alicuota.ToString(ResourceStrings.GetString(69774)), ResourceStrings.GetString(222506), baseRedondeada.ToString(ResourceStrings.GetString(21508)) });
              detalleMontos = detalleMontos + Environment.NewLine;
              detalleMontos = string.Concat(new string[] { detalleMontos, ResourceStrings.GetString(97630), alicuota.ToString(ResourceStrings.GetString(69774)), ResourceStrings.GetString(222506), impuesto.ToString(ResourceStrings.GetString(21508)) });
              detalleMontos = detalleMontos + Environment.NewLine + Environment.NewLine;
            }
          }
          // The non-taxed line appears only when No_gravado is nonzero.
          if (this.NuevoDocumento.No_gravado != Decimal.Zero)
          {
            detalleMontos = detalleMontos + ResourceStrings.GetString(222513) + this.NuevoDocumento.No_gravado.ToString(ResourceStrings.GetString(21508));
            detalleMontos = detalleMontos + Environment.NewLine + Environment.NewLine;
          }
        }
        else
        {
          // Without VAT discrimination, a single subtotal line replaces the per-rate breakdown.
          detalleMontos = ResourceStrings.GetString(90065) + this.NuevoDocumento.Subtotal.ToString(ResourceStrings.GetString(21508));
          detalleMontos = detalleMontos + Environment.NewLine + Environment.NewLine;
        }
        // The total line always closes the summary, whichever branch built the lines above it.
        string mensajeMontos = detalleMontos + ResourceStrings.GetString(222538) + this.NuevoDocumento.Total.ToString(ResourceStrings.GetString(21508));
        if (MessageBox.Show(string.Concat(ResourceStrings.GetString(222573), Environment.NewLine, Environment.NewLine, mensajeMontos), ResourceStrings.GetString(222660), MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) != DialogResult.OK)
        {
          this.AlertarAltaCancelada(this.txtMontoGravado);
          return false;
        }
      }
      if (MessageBox.Show(ResourceStrings.GetString(222725) + this.dtpFecha.Value.ToString(ResourceStrings.GetString(24906)) + ResourceStrings.GetString(33777), ResourceStrings.GetString(222802), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
      {
        this.AlertarAltaCancelada(this.dtpFecha);
        return false;
      }
      // Only for Tipo_emision 4 are two further confirmations required: the date in
      // dtpVencimientoCAECAI and the trimmed text of txtCAECAI.
      if (this.pventa.Tipo_emision == 4)
      {
        if (MessageBox.Show(ResourceStrings.GetString(222861) + this.dtpVencimientoCAECAI.Value.ToString(ResourceStrings.GetString(24906)) + ResourceStrings.GetString(33777), ResourceStrings.GetString(222934), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
        {
          this.AlertarAltaCancelada(this.dtpVencimientoCAECAI);
          return false;
        }
        if (MessageBox.Show(ResourceStrings.GetString(223011) + this.txtCAECAI.Text.Trim() + ResourceStrings.GetString(223048), ResourceStrings.GetString(223075), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
        {
          this.AlertarAltaCancelada(this.txtCAECAI);
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Moving focus to the rejected step's control lets the user correct that value directly. With
    /// a null control, only the message is shown.
    /// </summary>
    private void AlertarAltaCancelada(Control control = null)
    {
      MessageBox.Show(ResourceStrings.GetString(223150), ResourceStrings.GetString(223205), MessageBoxButtons.OK, MessageBoxIcon.Hand);
      if (control == null)
        return;
      control.Focus();
    }

    #endregion
  }
}
