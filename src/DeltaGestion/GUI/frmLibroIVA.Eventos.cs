/*
 * Handles user actions on the grid form: it clears the row selection when the user clicks outside
 * the rows, and refreshes the view when the filter changes. Double-clicking a row opens that
 * document on screen. On disposal it releases the designer components. The double-click handler
 * reads the Id from the grid's first column and loads a Documento, which decides between showing
 * it and showing a notice.
 */
using System;
using System.Windows.Forms;

using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmLibroIVA : FormEx
    {
        #region Eventos y funciones generales

        // Position of the grid columns generated from the report rows; Id is the first property.
        private enum Celdas { ID = 0 }

        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            DialogResult resultado;
            // Measures the grid's current column widths and hands them to the column-formatting
            // helper.
            resultado = Utils.FormatColumnasGrilla(Utils.ObtenerMedidasColumnasGrilla(dgvLibroIVA.Columns));
        }

        private void frmLibroIVA_Click(object sender, EventArgs e)
        {
            deseleccionarRows();
        }

        private void deseleccionarRows()
        {
            if (dgvLibroIVA.SelectedRows.Count > 0) dgvLibroIVA.ClearSelection();
        }

        private void dgvLibroIVA_MouseClick(object sender, MouseEventArgs e)
        {
            // Only clicks that hit no cell, header or other grid part clear the selection.
            if (dgvLibroIVA.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                deseleccionarRows();
            }
        }

        private void cmbFiltro_SelectedValueChanged(object sender, EventArgs e)
        {
            // While ignorar_cambios is true, filter changes do not rebuild the view.
            if (ignorar_cambios) return;
            VisualizarIVA();
        }

        private void dgvLibroIVA_DoubleClick(object sender, EventArgs e)
        {
            if (dgvLibroIVA.SelectedRows.Count != 0)
            {
                // The Id comes from the current row, not from SelectedRows, and is read at column
                // index 0.
                Int32 id = Convert.ToInt32(dgvLibroIVA[(Int32)Celdas.ID, dgvLibroIVA.CurrentRow.Index].Value);
                if (id > 0)
                {
                    Documento documento = new Documento(id, true, false, false, false, false);
                    // The document is shown only if it loaded (Id above zero) and Impreso is above
                    // zero. For example, Impreso equal to 0 skips to the message.
                    if ((documento.Id > 0) && (documento.Impreso > 0))
                    {
                        Boolean imprimir = DocumentoNegocio.ImprimirDocumentoEnPantalla(this, documento, false);
                        return;
                    }

                    DialogResult dr = MessageBox.Show("El comprobante no fue cargado normalmente o no fue emitido a través del sistema. Para revisarlo, deberá editarlo desde el menú Ventas.", "Abrir comprobante", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is null when the designer created none.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

    }
}
