/*
 * Handles the form's events around the dgvLibroIVA grid: clicks on the form or on blank grid space
 * clear the row selection, a filter change redraws the grid through VisualizarIVA unless the
 * ignorar_cambios flag is set, and a double-click opens the row's document on screen.
 */
using System;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmLibroIVACompra_2022 : FormEx
    {
        #region Eventos
        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(this.dgvLibroIVA.Columns));
        }

        private void frmLibroIVACompra_2022_Click(object sender, EventArgs e)
        {
            deseleccionarRows();
        }

        /// <summary>
        /// Moves the current cell to column 0 of the last row and then unselects that row. For
        /// example, with 5 rows the current cell becomes row 4, column 0. An empty grid is skipped,
        /// because Rows.Count - 1 would be an invalid index.
        /// </summary>
        private void deseleccionarRows()
        {
            if (this.dgvLibroIVA.Rows.Count > Static.ZERO)
            {
                this.dgvLibroIVA.CurrentCell = this.dgvLibroIVA.Rows[this.dgvLibroIVA.Rows.Count - Static.ONE].Cells[Static.ZERO];
                this.dgvLibroIVA.Rows[this.dgvLibroIVA.Rows.Count - Static.ONE].Selected = false;
            }
        }

        private void dgvLibroIVA_MouseClick(object sender, MouseEventArgs e)
        {
            // Only clicks on blank space (hit type None) clear the selection, so clicks on cells
            // or headers keep their normal behaviour.
            if (this.dgvLibroIVA.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                deseleccionarRows();
            }
        }

        private void cmbFiltro_SelectedValueChanged(object sender, EventArgs e)
        {
            // While ignorar_cambios is set, the combo can be repopulated without rebuilding the
            // grid.
            if (ignorar_cambios) return;
            VisualizarIVA();
        }

        private void dgvLibroIVA_DoubleClick(object sender, EventArgs e)
        {
            if (this.dgvLibroIVA.Rows.Count > Static.ZERO)
            {
                // Reads the document id from the DOCUMENTO column of the current cell's row; an id
                // of zero or less does nothing.
                int id = Funciones.Utils.ConvertirAInt(this.dgvLibroIVA[(int)Alias.DOCUMENTO, this.dgvLibroIVA.CurrentCellAddress.Y].Value);
                if (id > Static.ZERO)
                {
                    Documento documento = new Documento(id, Static.YES, Static.NO, Static.NO, Static.NO, Static.NO);

                    // Only a loaded document with Impreso above zero is shown on screen; anything
                    // else gets the error box.
                    if (documento.Id > Static.ZERO && documento.Impreso > Static.ZERO)
                    {
                        bool resultado = DocumentoNegocio.ImprimirDocumentoEnPantalla(this, documento, Static.ON);
                    }
                    else MessageBox.Show(Errores.ERROR1616, Errores.ERROR1796, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion

        #region Disposing
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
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
