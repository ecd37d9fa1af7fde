/*
 * Lets the user choose which cost value of the supplier cost grid is editable, and applies one
 * list discount to many articles at once. Changing the mode sets `_costoModificado` and
 * `_columna_editable`, shows the discount controls only in discount mode, and reloads the grid
 * while trying to keep its scroll position and selected row. Pressing Enter in the discount box
 * and clicking the button both run `ModificarDescuentos`. That method validates the value,
 * collects the selected articles, asks for confirmation, saves each one and reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmCostosProveedores : FormEx
    {
        #region Actualizacion de costo
        private void rdbCostoModificado_CheckedChanged(object sender, EventArgs e)
        {
            // Skips the event raised by a radio button being cleared, so only the newly checked
            // button goes on to switch mode and reload.
            if (sender as RadioButton != null && !((RadioButton)sender).Checked)
            {
                return;
            }

            // Scroll position and current row index are read before `CargarArticulos` rebuilds the
            // rows, and are restored afterwards; -1 means no row was current.
            Int32 index = -1;
            Int32 scroll = dgvArticulos.FirstDisplayedScrollingRowIndex;
            try { if (dgvArticulos.CurrentRow != null) { if (dgvArticulos.CurrentRow.Index > -1) { index = dgvArticulos.CurrentRow.Cells[0].RowIndex; } } }
            catch { }

            // Discount controls are hidden first and shown again only in the discount branch
            // below, so the other two modes never show them.
            lblDescuentoLista.Visible = false;
            txtDescuentoLista.Visible = false;
            btnModificarDescuento.Visible = false;

            if (rdbModificarCostoNeto.Checked)
            {
                _costoModificado = CostoModificado.COSTONETO;
                _columna_editable = "CostoNeto";
            }
            else if (rdbModificarDescuentoLista.Checked)
            {
                _costoModificado = CostoModificado.DESCUENTOLISTA;
                _columna_editable = "Descuento";

                lblDescuentoLista.Visible = true;
                txtDescuentoLista.Visible = true;
                btnModificarDescuento.Visible = true;
            }
            else if (rdbModificarCostoLista.Checked)
            {
                _costoModificado = CostoModificado.COSTOLISTA;
                _columna_editable = "CostoLista";
            }
            dgvArticulos.CurrentCell = null;
            CargarArticulos();
            // Scroll is restored only while it is still inside the reloaded row count, since the
            // reload can return fewer rows.
            if (scroll >= 0 && scroll < dgvArticulos.Rows.Count) { dgvArticulos.FirstDisplayedScrollingRowIndex = scroll; }
            // Selection is restored by position, so after a reload that reorders rows it can land
            // on a different article.
            if (index >= 0) { try { dgvArticulos.Rows[index].Selected = true; } catch { } }
        }

        private void txtDescuentoLista_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (Char)Keys.Enter)
            {
                // Marking the key handled keeps the Enter character from being processed further
                // by the text box.
                e.Handled = true;
                ModificarDescuentos();
            }
        }

        private void btnModificarDescuento_Click(object sender, EventArgs e)
        {
            ModificarDescuentos();
        }

        private void ModificarDescuentos()
        {
            Decimal descuento = -1;
            // Text that does not parse and a value of zero are both rejected; a negative value
            // such as -5 passes this check.
            if (!Decimal.TryParse(txtDescuentoLista.Text, out descuento) || descuento == 0)
            {
                DialogResult dig = MessageBox.Show(this, "Ingrese un Descuento valido", "Costos de Articulos - Delta Gestion", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Needs both a current row and at least one selected row before any article is read.
            if (dgvArticulos.CurrentRow == null || dgvArticulos.SelectedRows.Count < 1)
            {
                DialogResult dig = MessageBox.Show(this, "Seleccione los articulos que quiere modificar", "Listado de Articulos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            List<Articulo> outArticulo = new List<Articulo>();

            foreach (DataGridViewRow row in dgvArticulos.SelectedRows)
            {
                Articulo a = ParsearArticulo(row.Index);
                // Rows whose article id parses to an Id of zero or less are left out, so the count
                // shown in the confirmation can be lower than the number of selected rows.
                if (a.Id > 0)
                {
                    ParsearProveedorArticulo(a, row.Index);
                    outArticulo.Add(a);
                }
            }

            // Answering anything but Yes returns before anything is saved.
            if (MessageBox.Show(this, "Desea actualizar el Descuento Lista al " + descuento.ToString(Configuracion.FormatoPorcentual) + " de " + outArticulo.Count + " articulos?", "Listado de Articulos", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                DialogResult dig = MessageBox.Show(this, "Operacion cancelada.", "Listado de Articulos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Scroll is captured before the grid is hidden and reloaded; the grid stays hidden and
            // the label reads "Guardando Descuentos" while saving.
            Int32 scrollPosition = dgvArticulos.FirstDisplayedScrollingRowIndex;
            lblCargandoArticulos.Text = "Guardando Descuentos";
            lblCargandoArticulos.Visible = true;
            dgvArticulos.Visible = false;
            dgvArticulos.CurrentCell = null;

            foreach (Articulo a in outArticulo)
            {
                // Every collected article gets the same discount value, one call per article.
                ActualizarDescuentoProveedor(a, descuento);
            }
            CargarArticulos();
            lblCargandoArticulos.Text = "Cargando Articulos";
            lblCargandoArticulos.Visible = false;
            dgvArticulos.Visible = true;
            if (scrollPosition >= 0 && scrollPosition < dgvArticulos.Rows.Count) { dgvArticulos.FirstDisplayedScrollingRowIndex = scrollPosition; }

            // The count reported is the number of collected articles, the same number shown in the
            // confirmation.
            DialogResult inter = MessageBox.Show(this, "Se modificaron " + outArticulo.Count + " articulos correctamente.", "Listado de Articulos", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region Windows Forms
        #endregion
    }
}
