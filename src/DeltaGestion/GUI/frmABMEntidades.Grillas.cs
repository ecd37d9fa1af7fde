/*
 * Deletes the current entity, tracks which part of the entry date changed, adjusts several grids
 * once after they repaint, and copies the selected province's code into its text box. Each grid's
 * Paint handler checks its own `_..._sinRefrescar` flag. When the flag is true, the handler clears
 * it and runs that grid's adjust routine, so the work happens on one paint rather than on every
 * repaint. Each adjust routine narrows the grid's rightmost column by the width of a visible
 * vertical scrollbar, deselects row 0, and sets the first displayed row to the last index.
 * Deletion reloads the current-account grid first and refuses to delete while that grid has rows.
 */
namespace DeltaGestion.GUI
{
    using DeltaGestion.Negocio;
    using DeltaGestion.Objetos;
    using System;
    using System.Linq;
    using System.Windows.Forms;

    public partial class frmABMEntidades : FormEx
    {
        #region Methods

            #region Event Methods

            /// <summary>
            /// The format is set back to Custom on every change. When checkSelectedPart is true,
            /// the change is classified by the whole-day distance from DTPrevious: 0 days gives
            /// Day, 31 or more gives Year, and anything else gives Month. For example, going from
            /// 10 Mar to 10 Apr is 31 days, which gives Year, while 10 Feb to 10 Mar is 28 days,
            /// which gives Month.
            /// </summary>
            private void dtpFechaIngreso_ValueChanged(object sender, EventArgs e)
            {
                //algunas imprecisiones de DateTimePicker con longDates. lo reformateamos siempre para estar seguros.
                dtpFechaIngreso.Format = DateTimePickerFormat.Custom;

                if (checkSelectedPart)
                {
                    //Get interval of time when change date
                    DateTimePicker dtp = sender as DateTimePicker;
                    DateTime _dtCurrent = dtp.Value;
                    TimeSpan datediff = _dtCurrent - DTPrevious;
                    // TimeSpan.Days truncates any leftover hours, and Math.Abs makes moving
                    // backwards count the same as moving forwards.
                    int difVal = Math.Abs(datediff.Days);
                    if (difVal == 0)
                    {
                        DTPart = DatePart.Day;
                    }
                    else if (difVal >= 31)
                    {
                        DTPart = DatePart.Year;
                    }
                    else
                    {
                        DTPart = DatePart.Month;
                    }

                    // Stores the new value so the next change is measured from this one instead of
                    // from the first date.
                    DTPrevious = dtp.Value;
                }
            }

            private void btnEliminar_Click(object sender, EventArgs e)
            {
                eliminar();
            }

            /// <summary>
            /// Elimina una entidad del sistema
            /// </summary>
            private void eliminar()
            {
                // Called before the row check, so the check reads the grid as it stands after this
                // load.
                CargarCuentaCorriente();

                // Any row at all blocks deletion. The message is built from five parts: the
                // entity's Rsocial and a line break between the two sentences.
                if (dgvCuentaCorriente.RowCount > 0)
                {
                    string[] msg = new string[5];
                    msg[0] = "Imposible eliminar a ";
                    msg[1] = EntidadActual.Rsocial;
                    msg[2] = " por que posee una cuenta corriente.";
                    msg[3] = System.Environment.NewLine;
                    msg[4] = "Debe eliminar la cuenta corriente primero.";

                    DialogResult res = MessageBox.Show(string.Join("", msg), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    // Only a Yes answer proceeds. No leaves the entity and the form untouched.
                    if (DialogResult.Yes == MessageBox.Show("Desea eliminar la entidad?", "Confirmar", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        EntidadNegocio.EliminarEntidad(EntidadActual);

                        // The form is cleared right after deletion and before the confirmation
                        // box, so it no longer shows the deleted entity while the box is open.
                        CleanForm(this, true);

                        DialogResult savedmsg = MessageBox.Show("Eliminado correctamente!", "Confirmar", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // Loads another entity into the form, then moves focus to the cancel
                        // button.
                        CargarUltimaEntidad();
                        bool btncancel = btnCancelar.Focus();
                    }
                }
            }

            /// <summary>
            /// The flag is cleared before the deselect runs. If the deselect throws, the empty
            /// catch swallows the exception, and the work is not retried on later repaints.
            /// </summary>
            private void dgvTelefonos_Paint(object sender, PaintEventArgs e)
            {
                try
                {
                    if (_dgvTelefonos_sinRefrescar)
                    {
                        _dgvTelefonos_sinRefrescar = false;
                        deseleccionarRowsTelefonos();
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// Same one-shot pattern for the current-account grid. This matters because its adjust
            /// routine shrinks a column every time it runs with a visible scrollbar.
            /// </summary>
            private void dgvCuentaCorriente_Paint(object sender, PaintEventArgs e)
            {
                try
                {
                    if (_dgvCuentaCorriente_sinRefrescar)
                    {
                        _dgvCuentaCorriente_sinRefrescar = false;
                        RevisarScrollBarDeseleccionarScrollearGrillaCC();
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// Same one-shot pattern for the pending-debt grid.
            /// </summary>
            private void dgvDeudaPendiente_Paint(object sender, PaintEventArgs e)
            {
                try
                {
                    if (_dgvDeudaPendiente_sinRefrescar)
                    {
                        _dgvDeudaPendiente_sinRefrescar = false;
                        RevisarScrollBarDeseleccionarScrollearGrillaDeuda();
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// Same one-shot pattern for the quotes grid.
            /// </summary>
            private void dgvPresupuestos_Paint(object sender, PaintEventArgs e)
            {
                try
                {
                    if (_dgvPresupuestos_sinRefrescar)
                    {
                        _dgvPresupuestos_sinRefrescar = false;
                        RevisarScrollBarDeseleccionarScrollearGrillaPresupuestos();
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// Same one-shot pattern for the services grid. Any exception from the call is
            /// discarded.
            /// </summary>
            private void dgvServicios_Paint(object sender, PaintEventArgs e)
            {
                try
                {
                    if (_dgvServicios_sinRefrescar)
                    {
                        _dgvServicios_sinRefrescar = false;
                        RevisarScrollBarDeseleccionarScrollearGrillaServicios();
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// Evalua si se debe revisar o no la grilla y de ser necesario
            /// la desplaza para arriba para arreglar un bug en el dgv
            /// </summary>
            private void RevisarScrollBarDeseleccionarScrollearGrillaCC()
            {
                // Si la grilla esta cargada y posee una barra de scroll vertical...
                VScrollBar vsb = dgvCuentaCorriente.Controls.OfType<VScrollBar>().FirstOrDefault();
                // FirstDefault returns null when the grid holds no VScrollBar child control, and
                // then the width and padding are left as they are.
                if (vsb != null)
                {
                    if (vsb.Visible)
                    {
                        // ... Le achico la columna de la derecha
                        DataGridViewColumn clm = dgvCuentaCorriente.Columns["Saldo"];
                        // Subtracts the bar width on every run. For example, a 120 px "Saldo"
                        // column next to a 17 px bar becomes 103 px, and a second run would make
                        // it 86 px.
                        clm.Width -= vsb.Width;

                        DataGridViewCellStyle style = dgvCuentaCorriente.Columns["Saldo"].DefaultCellStyle;
                        int indent = dgvCuentaCorriente.Columns["Saldo"].DefaultCellStyle.Padding.Left;
                        int paddingTop = dgvCuentaCorriente.Columns["Saldo"].DefaultCellStyle.Padding.Top;
                        int paddingRight = 0;

                        // style is the column's own DefaultCellStyle, so assigning Padding here
                        // changes the column. Left, top and bottom are kept and only the right
                        // padding becomes 0.
                        style.Padding = new Padding(indent, paddingTop, paddingRight, dgvCuentaCorriente.Columns["Saldo"].DefaultCellStyle.Padding.Bottom);

                    }
                }

                // Only row 0 is deselected. Other selected rows stay selected.
                deseleccionarRowsCuentaCorriente();//(ir arriba)
                // With 10 rows this sets index 9. A grid with 0 or 1 rows is not scrolled.
                if (dgvCuentaCorriente.RowCount > 1)
                {
                    dgvCuentaCorriente.FirstDisplayedScrollingRowIndex = dgvCuentaCorriente.RowCount - 1;
                }
            }

            /// <summary>
            /// Same steps as the current-account routine, applied to the "Pendiente" column,
            /// without the padding change.
            /// </summary>
            private void RevisarScrollBarDeseleccionarScrollearGrillaDeuda()
            {
                // Si la grilla esta cargada y posee una barra de scroll vertical...
                VScrollBar vsb = dgvDeudaPendiente.Controls.OfType<VScrollBar>().FirstOrDefault();
                if (vsb != null)
                {
                    if (vsb.Visible)
                    {
                        // ... Le achico la columna de la derecha
                        DataGridViewColumn clm = dgvDeudaPendiente.Columns["Pendiente"];
                        clm.Width -= vsb.Width;
                    }
                }

                deseleccionarRowsDeudaPendiente();//(ir arriba)
                if (dgvDeudaPendiente.RowCount > 1)
                {
                    dgvDeudaPendiente.FirstDisplayedScrollingRowIndex = dgvDeudaPendiente.RowCount - 1;
                }
            }

            /// <summary>
            /// Same steps again for the quotes grid, whose rightmost column is "SALDO".
            /// </summary>
            private void RevisarScrollBarDeseleccionarScrollearGrillaPresupuestos()
            {
                string column = "SALDO";
                // Si la grilla esta cargada y posee una barra de scroll vertical...
                VScrollBar vsb = dgvPresupuestos.Controls.OfType<VScrollBar>().FirstOrDefault();
                if (vsb != null)
                {
                    if (vsb.Visible)
                    {
                        // ... Le achico la columna de la derecha
                        DataGridViewColumn clm = dgvPresupuestos.Columns[column];
                        clm.Width -= vsb.Width;
                    }
                }

                deseleccionarRowsPresupuestos();//(ir arriba)
                if (dgvPresupuestos.RowCount > 1)
                {
                    dgvPresupuestos.FirstDisplayedScrollingRowIndex = dgvPresupuestos.RowCount - 1;
                }
            }

            /// <summary>
            /// Deselecciona las filas del dgv
            /// </summary>
            private void deseleccionarRowsCuentaCorriente()
            {
                // Si la grilla esta cargada, deselcciono las filas y las mustro
                if (dgvCuentaCorriente.RowCount > 0)
                {
                    // Clears the selection on row 0 only. This guard keeps an empty grid from
                    // throwing on Rows[0].
                    dgvCuentaCorriente.Rows[0].Selected = false;
                }
            }

            private void deseleccionarRowsDeudaPendiente()
            {
                // Si la grilla esta cargada, deselcciono las filas y las mustro
                if (dgvDeudaPendiente.RowCount > 0)
                {
                    // Same row-0 deselect for the pending-debt grid.
                    dgvDeudaPendiente.Rows[0].Selected = false;
                }
            }

            private void deseleccionarRowsPresupuestos()
            {
                // Si la grilla esta cargada, deselcciono las filas y las mustro
                if (dgvPresupuestos.RowCount > 0)
                {
                    // Same row-0 deselect for the quotes grid.
                    dgvPresupuestos.Rows[0].Selected = false;
                }
            }

            private void deseleccionarRowsServicios()
            {
                // Si la grilla esta cargada, deselcciono las filas y las mustro
                if (dgvServicios.RowCount > 0)
                {
                    // Same row-0 deselect for the services grid.
                    dgvServicios.Rows[0].Selected = false;
                }
            }

            /// <summary>
            /// Deselecciona la seleccion en el datagridview
            /// </summary>
            private void deseleccionarRowsTelefonos()
            {
                try
                {
                    // Each row is classified by the displayed text of its "principal" cell. Rows
                    // whose text equals "False" become read-only, and all other rows are
                    // deselected.
                    foreach (DataGridViewRow dgvRow in dgvTelefonos.Rows)
                    {
                        // The cast needs FormattedValue to be a string. If it is not, the
                        // exception ends the loop in the empty catch, and the remaining rows are
                        // left unchanged.
                        if (string.Equals((string)dgvTelefonos["principal", dgvRow.Index].FormattedValue, "False"))
                        {
                            // Binding is suspended only around the ReadOnly change on that row,
                            // then resumed before the next row.
                            this.bindingTelefonos.SuspendBinding();
                            dgvRow.ReadOnly = true;
                            this.bindingTelefonos.ResumeBinding();
                        }
                        else
                        {
                            dgvRow.Selected = false;
                        }
                    }
                }
                catch
                { }
            }

            #region Provincia
            /// <summary>
            /// Empty handler, so key presses in the code box get default processing.
            /// </summary>
            private void txtCodProv_KeyPress(object sender, KeyPressEventArgs e)
            {

            }

            private void txtCodProv_GotFocus(object sender, System.EventArgs e)
            {
                // Selecting all the text on focus lets the next keystrokes replace the whole code.
                this.txtCodProv.SelectAll();
            }

            /// <summary>
            /// Se pone el codigo de la provincia en la entidad
            /// </summary>
            private void cmbProvincia_SelectedValueChanged(object sender, EventArgs e)
            {
                // Any change of the selected value copies the code through SetearCodigoProvincia.
                SetearCodigoProvincia();
            }

            /// <summary>
            /// Se pone el codigo de la provincia en la entidad
            /// </summary>
            private void cmbProvincia_KeyPress(object sender, KeyPressEventArgs e)
            {

                // Handles Enter (char 13). Setting Handled stops the combo box from processing the
                // key itself.
                if (e.KeyChar == 13)
                {
                    e.Handled = true;

                    // Envia el foco o repinta el ABM
                    if (modificandoABM)
                    {
                        // Obliga a ingresar la provincia
                        if (String.IsNullOrEmpty(this.cmbProvincia.Text))
                        {
                            // In edit mode, an empty province text shows this error and returns
                            // without tabbing, so focus stays on the combo box.
                            DialogResult Rta = MessageBox.Show("Debe ingresar la provincia", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        else
                        {
                            SetearCodigoProvincia();
                            // The code is copied before the simulated Tab moves focus to the next
                            // control.
                            SendKeys.Send("{TAB}");
                        }
                    }
                    else
                    {
                        // Outside edit mode, Enter just moves on, and the code is not copied here.
                        SendKeys.Send("{TAB}");
                    }
                }
            }

            /// <summary>
            /// Pasa la CODIGO de la provincia en la entidad
            /// </summary>
            private void SetearCodigoProvincia()
            {
                // A null selection, or an item that is not a Provincia, leaves txtCodProv
                // unchanged.
                if (cmbProvincia.SelectedItem != null)
                {
                    if ((cmbProvincia.SelectedItem as Provincia) != null)
                    {
                        this.txtCodProv.Text = ((Provincia)cmbProvincia.SelectedItem).Codigo;
                    }
                }
            }
            #endregion

            #endregion Event Methods

        #endregion Methods
    }
}
