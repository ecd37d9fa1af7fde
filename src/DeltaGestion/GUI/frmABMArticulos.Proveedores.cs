/*
 * Keeps an article's supplier associations in the ProveedoresArticulos list and shows them in the
 * dgvProveedoresAsociados grid. Each association carries a state of Agregar, Modificar or
 * Eliminar. asociarProveedor validates ProveedorSeleccionado and the code, price and discount
 * boxes, then adds a new entry or revives one that was marked Eliminar. desasociarProveedor drops
 * entries added as Agregar and marks any other entry Eliminar. Both methods then ask whether the
 * average cost is affected and pass that answer to ActualizarVistaProveedores, which hides rows
 * marked Eliminar and then calls CalcularPreciosPromedio.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmABMArticulos : FormEx
    {
        #region Evento proveedores
        private void asociarProveedor()
        {
            // Without a chosen supplier, or when its Id is below 1, nothing is changed and focus
            // moves to the associate button.
            if (ProveedorSeleccionado == null || ProveedorSeleccionado.Id < 1)
            {
                DialogResult Result_asociar_proveedor;
                Result_asociar_proveedor = MessageBox.Show(MELHacerClick.Text, MELProveedorNoSeleccionado.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                
                btnAsociarProveedor.Focus();

                return;
            }
            
            // Evento sin código de proveedor
            if (string.IsNullOrWhiteSpace(txtCodigoProveedor.Text))
            {
                // Evento sin precio de proveedor
                if (string.IsNullOrWhiteSpace(txtPrecioProveedor.Text))
                {
                    // The user is asked only when both the code and the price are blank, and any
                    // answer other than Yes, whether No or Cancel, stops the association.
                    if (MessageBox.Show(MELBloquearArmado.Text, MELCodigoProveedorVacío.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.Yes)
                    {
                        txtCodigoProveedor.Focus();
                        return;
                    }
                }
            }
            // A code that is blank or only whitespace is stored as string.Empty rather than as the
            // typed text.
            string codigo_proveedor = string.Empty;
            if (!string.IsNullOrWhiteSpace(txtCodigoProveedor.Text))
            {
                codigo_proveedor = txtCodigoProveedor.Text;
            }

            // Both values stay 0 when their boxes are blank, so a supplier can be associated
            // without a price or discount.
            decimal precio_unitario = 0;
            decimal Bonificacion = 0;     
         
            if (!string.IsNullOrWhiteSpace(txtPrecioProveedor.Text))
            {
                // The value is parsed only when the text contains the MELTextoVacio text;
                // otherwise precio_unitario stays 0 and is saved as is without the zero check.
                if (txtPrecioProveedor.Text.Contains(MELTextoVacio.Text))
                {
                    MELNumber.IsNumeric(txtPrecioProveedor.Text, ref precio_unitario);
                    // If precio_unitario is still 0 after the IsNumeric call, the association
                    // stops, so a typed price of zero is rejected while a blank price is accepted
                    // as 0.
                    if (precio_unitario == 0)
                    {
                        MessageBox.Show(MELPrecioProveedorInvalido.Text, MELProveedorNoSeleccionado.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        txtPrecioProveedor.Focus();
                        return;
                    }
                }
            }

            // The discount box follows the same rules as the price box, with the same parse, the
            // same zero check and the same early return.
            if (!string.IsNullOrWhiteSpace(txtBonificacionProvedor.Text))
            {
                if (txtBonificacionProvedor.Text.Contains(MELTextoVacio.Text))
                {
                    MELNumber.IsNumeric(txtBonificacionProvedor.Text, ref Bonificacion);
                    if (Bonificacion == 0)
                    {
                        MessageBox.Show(MELBonificacionInvalida.Text, MELProveedorNoSeleccionado.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        txtBonificacionProvedor.Focus();
                        return;
                    }
                }
            }

            // An existing entry for the same supplier blocks a duplicate unless that entry is
            // marked Eliminar, and only the first match is checked.
            if ((ProveedoresArticulos != null) && (ProveedoresArticulos.Count > 0))
            {
                if (ProveedoresArticulos.Where(ap => ap.Proveedor.Id == ProveedorSeleccionado.Id).Count() > 0)
                {
                    if (ProveedoresArticulos.Where(ap => ap.Proveedor.Id == ProveedorSeleccionado.Id).First().EstadoProveedor != ArticuloNegocio.EstadoProveedor.Eliminar)
                    {
                        MessageBox.Show(MELProveedorYaAsociado.Text, MELElProveedorYaEstaIns.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                        btnBuscarProveedor.Focus();
                        return;
                    }
                }
            }
            // A match found at this point was marked Eliminar. It is revived as Modificar rather
            // than Agregar, and its code, price and discount are overwritten. For example,
            // supplier 7 removed earlier and then chosen again keeps its entry, with its state
            // changed from Eliminar to Modificar.
            if (ProveedoresArticulos.Where(ap => ap.Proveedor.Id == ProveedorSeleccionado.Id).Count() > 0)
            {
                ProveedoresArticulos.Where(ap => ap.Proveedor.Id == ProveedorSeleccionado.Id).First().EstadoProveedor = ArticuloNegocio.EstadoProveedor.Modificar;
                ProveedoresArticulos.Where(ap => ap.Proveedor.Id == ProveedorSeleccionado.Id).First().Codigo_proveedor = codigo_proveedor;
                ProveedoresArticulos.Where(ap => ap.Proveedor.Id == ProveedorSeleccionado.Id).First().Precio_proveedor = precio_unitario;
                ProveedoresArticulos.Where(ap => ap.Proveedor.Id == ProveedorSeleccionado.Id).First().Bonificacion = Bonificacion;
            }
            else
            {
                // New entries start as Agregar, and desasociarProveedor relies on that to take
                // them out of the list instead of marking them.
                ProveedoresArticulos.Add(new ProveedorArticulo
                {
                    Articulo = ArticuloActual,
                    Proveedor = ProveedorSeleccionado,
                    Codigo_proveedor = codigo_proveedor,
                    Precio_proveedor = precio_unitario,
                    Bonificacion = Bonificacion,
                    EstadoProveedor = ArticuloNegocio.EstadoProveedor.Agregar
                });
            }
            // The answer is passed through ActualizarVistaProveedores to CalcularPreciosPromedio,
            // and only No turns the recalculation flag off.
            bool afecta_precio_promedio_articulo = true;
            if (MessageBox.Show(this, MELAfectaEl.Text, MELCalcularCostoPromedio.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
            {
                afecta_precio_promedio_articulo = false;
            }

            // The selection and all input boxes are cleared, so the next association needs another
            // supplier search.
            ProveedorSeleccionado = new Proveedor();
            txtProveedorAsociado.Text = string.Empty;
            txtCodigoProveedor.Text = string.Empty;
            txtPrecioProveedor.Text = string.Empty;
            txtBonificacionProvedor.Text = string.Empty;
            dgvProveedoresAsociados.ClearSelection();
            // The grid is refreshed only after the list has changed, so the hidden and visible
            // rows and the averages match the new states.
            ActualizarVistaProveedores(afecta_precio_promedio_articulo);
            DeseleccionarRowsProveedores();
            btnBuscarProveedor.Focus();
        }
        
        /// <summary>
        /// The supplier to remove is taken from the grid selection, not from ProveedorSeleccionado.
        /// </summary>
        private void desasociarProveedor()
        {
            if (dgvProveedoresAsociados.Rows.Count == 0)
            {
                MessageBox.Show(MELArticuloSinProveedores.Text, MELConfirmar.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                return;
            }
            else
            {                
                // With no selection, a grid with a single row selects that row automatically,
                // while a grid with several rows makes the user choose one.
                if (dgvProveedoresAsociados.SelectedRows == null || dgvProveedoresAsociados.SelectedRows.Count == 0)
                {                    
                    if (dgvProveedoresAsociados.Rows.Count > 1)
                    {
                        MessageBox.Show(MELSeleccioneProveedor.Text, MELConfirmar.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                        return;
                    }
                    else if (dgvProveedoresAsociados.Rows.Count == 1)
                    {                        
                        dgvProveedoresAsociados.Rows[0].Selected = true;
                    }
                }
                // Only one supplier can be removed per call.
                if (dgvProveedoresAsociados.SelectedRows.Count > 1)
                {
                    MessageBox.Show(MELUnProveedorPorVez.Text, MELConfirmar.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    return;
                }
                else if (dgvProveedoresAsociados.SelectedRows.Count == 1)
                {
                    // The supplier Id and name are read from the columns bound to Id_proveedor and
                    // Nombre_proveedor, matching the lookup in ProveedoresArticulos.
                    int id_proveedor = (int)dgvProveedoresAsociados.SelectedRows[0].Cells["Id_proveedor"].Value;
                    String nombreProv = (string)dgvProveedoresAsociados.SelectedRows[0].Cells["Nombre_proveedor"].Value;
                    if (MessageBox.Show(MELEstaSeguroDe.Text + Environment.NewLine + nombreProv + " ?", MELConfirmar.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // An entry still marked Agregar is taken out of the list entirely. Any
                        // other state becomes Eliminar, so the entry stays in the list and
                        // ActualizarVistaProveedores hides its row.
                        if (ProveedoresArticulos.Where(ap => ap.Proveedor.Id == id_proveedor).First().EstadoProveedor == ArticuloNegocio.EstadoProveedor.Agregar)
                        {
                            ProveedoresArticulos.Remove(ProveedoresArticulos.Where(ap => ap.Proveedor.Id == id_proveedor).First());
                        }
                        else
                        {
                            ProveedoresArticulos.Where(ap => ap.Proveedor.Id == id_proveedor).First().EstadoProveedor = ArticuloNegocio.EstadoProveedor.Eliminar;
                        }
                        dgvProveedoresAsociados.ClearSelection();
                        bool afecta_precio_promedio_articulo = true;
                        // The removal is applied before this question, so answering No changes
                        // only the average-cost recalculation and does not undo the removal.
                        if (MessageBox.Show(this, MELAfectaEl.Text, MELCalcularCostoPromedio.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                        {
                            afecta_precio_promedio_articulo = false;
                        }
                        ActualizarVistaProveedores(afecta_precio_promedio_articulo);
                        DeseleccionarRowsProveedores();
                    }
                }
            }
        }
        #endregion

        private void ActualizarVistaProveedores(bool afecta_precio_promedio_articulo)
        {
            // Binding is suspended while rows are hidden, because WinForms does not let the row at
            // the currency manager's current position be made invisible while binding is active.
            CurrencyManager cm = (CurrencyManager)this.BindingContext[dgvProveedoresAsociados.DataSource];
            cm.SuspendBinding();
            foreach (DataGridViewRow row in dgvProveedoresAsociados.Rows)
            {
                // The EstadoProveedor cell is converted to an int and cast to the enum. Only
                // Eliminar rows are hidden, and every other row is set visible again, so a revived
                // entry reappears.
                if ((ArticuloNegocio.EstadoProveedor)Convert.ToInt32(dgvProveedoresAsociados.Rows[row.Index].Cells["EstadoProveedor"].Value) == ArticuloNegocio.EstadoProveedor.Eliminar)
                {
                    dgvProveedoresAsociados.Rows[row.Index].Visible = false;
                }
                else
                {
                    dgvProveedoresAsociados.Rows[row.Index].Visible = true;
                }
            }
            cm.ResumeBinding();
            // The averages are recalculated after the visibility pass and after binding resumes,
            // using the flag chosen by the caller.
            CalcularPreciosPromedio(afecta_precio_promedio_articulo);
        }
    }
}
