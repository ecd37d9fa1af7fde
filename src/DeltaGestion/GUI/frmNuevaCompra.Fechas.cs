/*
 * Drives the purchase form's date pickers and a few form-level behaviours. Changing the voucher
 * date copies it to the imputation date and recomputes the due date. On each picker, typing '-'
 * sets a per-picker flag around two DescontarDatePart calls so that ValueChanged can record which
 * date part moved, and that part decides where focus goes next. The file also removes an imputed
 * document, prepares focus and editing when the form is shown, hides the receipt controls, and
 * recolours the save button on focus changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmNuevaCompra : FormEx
    {
        #region fecha control

        // formatea las fechas si se queda en un control
        private void DtpFechaComprobante_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker dtpSender = (DateTimePicker)sender;

            // The part is only worked out while the '-' key handler has the flag set. The day gap
            // from the previous value decides it: exactly 1 day is DAY, 30 or more days is MONTH,
            // and anything else (0, 2 to 29, or a negative gap) is YEAR. For example, 10 Mar to 11
            // Mar gives DAY, and 10 Mar to 10 Apr (31 days) gives MONTH.
            if (checkDtpFechaCompSelectedPart)
            {

                TimeSpan diff = dtpSender.Value - DTPFechaCompPrevious;
                int days = diff.Days;
                if (days == 1)
                {
                    DTPFechaCompPart = DatePart.DAY;
                }
                else if (days >= 30)
                {
                    DTPFechaCompPart = DatePart.MONTH;
                }
                else
                {
                    DTPFechaCompPart = DatePart.YEAR;
                }

                // The new value is stored so the next step in the same key press is measured
                // against it rather than the original date.
                DTPFechaCompPrevious = dtpSender.Value;
            }

            // asigno la fecha elegida al imputación.
            dtpFechaImputacion.Value = dtpSender.Value;

            #region cálculo vencimiento

            // The due date comes from the first source that gives a positive number of days: the
            // selected sale condition, then the partner's own condition, and otherwise 30 days.
            // For example, 1 Mar with a 15-day condition gives 16 Mar.
            bool salida = false; // en vez de usar goto

            // si existe condición de venta >> tiene prioridad
            if (cmbCondicionVenta.SelectedItem as CondicionVenta != null
                && ((CondicionVenta)cmbCondicionVenta.SelectedItem).Dias > 0)
            {

                dtpFechaVencimiento.Value = dtpSender.Value.AddDays(((CondicionVenta)cmbCondicionVenta.SelectedItem).Dias);
                salida = true;

            }

            // en el caso de que no se haya encontrado en el combo y hayan elegido un socio
            if (!salida && NuevoDocumento.Entidad != null)
            {

                // This branch is only reached when the combo offered no positive number of days.
                if (NuevoDocumento.Entidad.Condicion_venta != null && NuevoDocumento.Entidad.Condicion_venta.Dias > 0)
                {

                    dtpFechaVencimiento.Value = dtpSender.Value.AddDays(NuevoDocumento.Entidad.Condicion_venta.Dias);
                    salida = true;

                }

            }

            if (!salida)
            {

                dtpFechaVencimiento.Value = dtpSender.Value.AddDays(30);

            }

            #endregion
        }

        /// <summary>
        /// Uses the same part-detection rule as the voucher date, with its own flag, previous value
        /// and part field.
        /// </summary>
        private void DtpFechaImputacion_ValueChanged(object sender, EventArgs e)
        {
            if (checkDtpFechaImpuSelectedPart)
            {

                DateTimePicker dtpSender = (DateTimePicker)sender;
                TimeSpan diff = dtpSender.Value - DTPFechaImpuPrevious;
                int days = diff.Days;
                if (days == 1)
                {
                    DTPFechaImpuPart = DatePart.DAY;
                }
                else if (days >= 30)
                {
                    DTPFechaImpuPart = DatePart.MONTH;
                }
                else
                {
                    DTPFechaImpuPart = DatePart.YEAR;
                }

                DTPFechaImpuPrevious = dtpSender.Value;
            }
        }

        /// <summary>
        /// Uses the same part-detection rule, with the due date's own flag, previous value and part
        /// field.
        /// </summary>
        private void DtpFechaVencimiento_ValueChanged(object sender, EventArgs e)
        {
            if (checkDtpFechaVencSelectedPart)
            {

                DateTimePicker dtpSender = (DateTimePicker)sender;
                TimeSpan diff = dtpSender.Value - DTPFechaVencPrevious;
                int days = diff.Days;
                if (days == 1)
                {
                    DTPFechaVencPart = DatePart.DAY;
                }
                else if (days >= 30)
                {
                    DTPFechaVencPart = DatePart.MONTH;
                }
                else
                {
                    DTPFechaVencPart = DatePart.YEAR;
                }

                DTPFechaVencPrevious = dtpSender.Value;
            }
        }

        private void DtpFechaComprobante_KeyPress(object sender, KeyPressEventArgs e)
        {

            // The '-' key is swallowed so it never edits the date. The flag stays true only while
            // the two DescontarDatePart calls run, so ValueChanged does not classify changes made
            // in any other way.
            if (e.KeyChar == '-') // 45 en ascii
            {
                e.Handled = true;
                checkDtpFechaCompSelectedPart = true;

                DescontarDatePart();
                DescontarDatePart();

                checkDtpFechaCompSelectedPart = false;

                // When the last detected change was a single day, focus moves on to the
                // point-of-sale field. In every other case focus goes to whichever control is
                // pending.
                if (DTPFechaCompPart == DatePart.DAY)
                {

                    txtPVenta.Focus();

                }
                else
                {
                    PonerFocoControlPendiente();
                }
            }
        }

        private void DtpFechaImputacion_KeyPress(object sender, KeyPressEventArgs e)
        {

            if (e.KeyChar == '-') // 45 en ascii
            {
                e.Handled = true;
                checkDtpFechaImpuSelectedPart = true;

                DescontarDatePart();
                DescontarDatePart();

                checkDtpFechaImpuSelectedPart = false;

                // A one-day change moves focus on to the due date; otherwise focus goes to the
                // pending control.
                if (DTPFechaImpuPart == DatePart.DAY)
                {

                    dtpFechaVencimiento.Focus();

                }
                else
                {
                    PonerFocoControlPendiente();
                }
            }
        }

        private void DtpFechaVencimiento_KeyPress(object sender, KeyPressEventArgs e)
        {

            if (e.KeyChar == '-') // 45 en ascii
            {
                e.Handled = true;
                checkDtpFechaVencSelectedPart = true;

                DescontarDatePart();
                DescontarDatePart();

                checkDtpFechaVencSelectedPart = false;

                // A one-day change opens item editing; otherwise focus goes to the pending
                // control.
                if (DTPFechaVencPart == DatePart.DAY)
                {

                    editarItems();

                }
                else
                {
                    PonerFocoControlPendiente();
                }
            }
        }

        /// <summary>
        /// Leaving the picker resets the remembered part to YEAR, so the next visit starts from a
        /// known state.
        /// </summary>
        private void DtpFechaComprobante_Leave(object sender, EventArgs e)
        {
            DTPFechaCompPart = DatePart.YEAR;
        }

        private void DtpFechaImputacion_Leave(object sender, EventArgs e)
        {
            DTPFechaImpuPart = DatePart.YEAR;
        }

        private void DtpFechaVencimiento_Leave(object sender, EventArgs e)
        {
            DTPFechaVencPart = DatePart.YEAR;
        }

        #endregion

        /// <summary>
        /// Removes the first imputed document with the same Id. Nothing happens when the Id is 0 or
        /// less, when the list is null or empty, or when no document matches.
        /// </summary>
        public void DesimputadorDocumentoAsociado(Documento docu_asociado)
        {
            if (docu_asociado.Id > 0)
            {

                if (NuevoDocumento.Documentos_imputados != null)
                {

                    if (NuevoDocumento.Documentos_imputados.Count() > 0)
                    {

                        Documento existente = NuevoDocumento.Documentos_imputados.Where(p => p.Id == docu_asociado.Id).FirstOrDefault();

                        if (existente != null)
                        {

                            bool resultado = NuevoDocumento.Documentos_imputados.Remove(existente);

                        }

                    }

                }

            }

        }

        private void frmNuevaCompra_Load(object sender, EventArgs e)
        {
            // cerrar_confirmado is cleared only when editarComponentes reports true.
            if (editarComponentes())
            {
                cerrar_confirmado = false;
            }
        }

        private void frmNuevaCompra_Shown(object sender, EventArgs e)
        {
            mostrarTotales();

            // The emission type is recalculated only for documents that have not yet been saved
            // (Id 0).
            if (NuevoDocumento.Id == 0) { actualizarTipoEmision(); }

            if (NuevoDocumento.Documentos_imputados != null)
            {

                if (NuevoDocumento.Documentos_imputados.Count > 0)
                {

                    // An imputation that leaves the total at zero skips item entry and puts focus
                    // straight on the save button.
                    if (NuevoDocumento.Total == Decimal.Zero)
                    {

                        deseleccionarItems();
                        btnGrabarDocumento.Focus();

                    }

                }

            }

            if (NuevoDocumento.Id > 0)
            {

                if (dgvDocumento.SelectedRows != null
                    && dgvDocumento.SelectedRows.Count > 0)
                {

                    // For an existing document, the grid's first selected row is unselected before
                    // editing starts.
                    dgvDocumento.Rows[dgvDocumento.SelectedRows[0].Index].Selected = false;
                    comenzarEdicion();

                }

            }

            if (!String.IsNullOrEmpty(_codigoPrimerArticulo))
            {

                editarItems();
                // Row index 1 must exist. After item editing opens, SendKeys types the stored
                // article code into that row's first cell as if the user had typed it.
                dgvDocumento.CurrentCell = dgvDocumento.Rows[1].Cells[0];
                SendKeys.Send(_codigoPrimerArticulo);

            }

            actualizarTextoVentana();
        }

        // rutina para recibos
        private void deshabilitarRecibo()
        {
            tipo_documento_acepta_recibo = false;
            btnPago.Visible = false;
            lblTotalPagos.Visible = false;

            // Moves the discount button into the pay button's place. When the discount button is
            // wider, it shifts left by the difference so the right edges line up. For example,
            // with widths of 100 and 80 it moves 20 pixels left of the pay button's X. Otherwise
            // the left edges line up.
            int btnSpace = 0;

            if (btnDescuento.Width > btnPago.Width)
            {
                btnSpace = btnDescuento.Width - btnPago.Width;
            }

            btnDescuento.Location = new Point(btnPago.Location.X - btnSpace,
                                              btnPago.Location.Y);
        }

        private void btnGrabarDocumento_LostFocus(object sender, EventArgs e)
        {
            // On losing focus the button goes back to the configured principal colour, or to the
            // system control colour when default colours are in use.
            if (!Configuracion.UsaColoresDefecto)
            {
                btnGrabarDocumento.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            else
            {
                btnGrabarDocumento.BackColor = System.Drawing.SystemColors.Control;
            }

            btnGrabarDocumento.ForeColor = System.Drawing.SystemColors.ControlText;
        }

        private void btnGrabarDocumento_GotFocus(object sender, EventArgs e)
        {
            // Focus only changes the background colour. The text colour is reset when focus is
            // lost.
            btnGrabarDocumento.BackColor = System.Drawing.SystemColors.ControlLight;
        }

    }
}
