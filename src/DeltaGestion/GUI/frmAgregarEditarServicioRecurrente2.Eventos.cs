/*
 * Handles keyboard and mouse input for the service grid. Enter in the country combo box moves
 * editing along the current row through editarItems, a click on empty grid space clears the
 * selection or raises an error while an edit is open, and the save button stores the document.
 */
#pragma warning disable CS0105
using System;
using System.IO.Compression;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Net.Mail;
using Microsoft.Reporting.WinForms;
using System.Xml.Linq;
using System.Drawing.Printing;
using System.Management;

namespace DeltaGestion.GUI
{
    public partial class frmAgregarEditarServicioRecurrente2 : FormEx
    {
        private void editarItems()
        {
            // A cursor in the first column jumps straight to the precioUnitario cell without
            // validating the row first.
            if (dgvServicio.CurrentCell.ColumnIndex == 0)
            {
                int row = dgvServicio.CurrentRow.Index;
                dgvServicio.CurrentCell = dgvServicio.Rows[row].Cells["precioUnitario"];
                comenzarEdicion();
            }
            else if (!editando && !edicionCancelada)
            {
                // The row is validated before the cursor moves one column to the right, and this
                // only happens when no edit is active or cancelled.
                validarFilaActual();

                // Enter on the last column stays on the current cell.
                if (dgvServicio.CurrentCell.ColumnIndex + 1 < dgvServicio.ColumnCount)
                {
                    dgvServicio.CurrentCell = dgvServicio.Rows[dgvServicio.CurrentRow.Index].Cells[dgvServicio.CurrentCell.ColumnIndex + 1];
                    comenzarEdicion();
                }
            }
        }

        private void dgDocumento_MouseClick(object sender, MouseEventArgs e)
        {
            // A hit type of None means the click landed outside every cell and header.
            if (dgvServicio.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None && editando)
            {
                Excepcion.productoNoSeleccionado();
            }
            else if (dgvServicio.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                deseleccionarItems();
            }
        }

        private void cmbPais_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter, and marking it handled stops the combo box's default
            // processing.
            if (e.KeyChar == 13)
            {
                e.Handled = true;
                editarItems();
            }
        }

        private void KeyDown_Cancelar_Teclas(object sender, KeyEventArgs e)
        {
            // Every key except Escape is swallowed, so the control this handler is attached to
            // accepts no typed input.
            if (e.KeyCode != Keys.Escape)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
            }
        }

        private void btnGrabarDocumento_Click(object sender, EventArgs e)
        {
            GuardarDocumento(true);
        }
    }
}
