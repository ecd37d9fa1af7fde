/*
 * Builds and runs the promotions-and-surcharges drop-down of the new-document form.
 * ArmarMenuPromosDescuentos fills it from DatosGenerales.promos_recargos. Each item's click
 * handler unchecks the other items and calls AplicarQuitarPromoRecargo, which re-prices the grid
 * rows and their unit combos and then recalculates totals. The fields promo_recargo_aplicada (the
 * promo currently applied) and precios_items (prices keyed by row index) are shared state read and
 * written across these methods. The saved and edited document events forward subscriptions to
 * their backing delegate fields.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BarcodeLib;

using DeltaGestion.Objetos;
using System.Drawing.Printing;
using ExcelDataReader;
using Microsoft.Reporting.WinForms;
using System.Data.SqlClient;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoDocumento : FormEx
    {

        public delegate void _DocumentoGrabado(Documento nuevo_documento);
        /// <summary>
        /// Subscribers are added to and removed from the documentoGrabado field, so raising the
        /// event means invoking that field.
        /// </summary>
        public event _DocumentoGrabado DocumentoGrabado
        {
            add { documentoGrabado += value; }
            remove { documentoGrabado -= value; }
        }

        /// <summary>
        /// Same forwarding as DocumentoGrabado, here onto the documentoEditado field.
        /// </summary>
        public event _DocumentoEditado DocumentoEditado
        {
            add { documentoEditado += value; }
            remove { documentoEditado -= value; }
        }


        #region Promos Recargos
        /// <summary>
        /// Adds one checkable item per promo or surcharge after a "no promo" item. Any exception is
        /// swallowed and leaves the menu as far as it got.
        /// </summary>
        private void ArmarMenuPromosDescuentos()
        {
            try
            {
                // Enabled mirrors the visibility that comes from the setting alone.
                promosYRecargosToolStripMenuItem.Visible = ValoresPropiedades.PromosRecargosDesdeMenu == 1;
                promosYRecargosToolStripMenuItem.Enabled = promosYRecargosToolStripMenuItem.Visible;
                // Documents of type 'T' keep the menu state set above and get no items.
                if (NuevoDocumento.Tipo_docum == 'T') return;

                if (DatosGenerales.promos_recargos != null)
                {
                    if (DatosGenerales.promos_recargos.Count > 0)
                    {
                        // The tag "-1" marks the no-promo item, and the click handler never
                        // applies or removes a promo for ids below zero.
                        AgregarPromoMenu("prmo_recargo_item_sin_promo_recargo", "Sin promos o recargos", "-1", ValoresPropiedades.CambiarEnSinPromoRecargoEnMenu == 1);

                        foreach (ListaPrecio lp in DatosGenerales.promos_recargos)
                        {
                            AgregarPromoMenu("prmo_recargo_item_" + lp.Id, lp.Nombre, lp.Id, ValoresPropiedades.CambioPromoRecargoEnAutomaticoCombo == 1);
                        }
                        // Shown whenever the list has entries, even if the setting hid it above;
                        // Enabled keeps the value set from the setting.
                        promosYRecargosToolStripMenuItem.Visible = true;
                    }
                }

            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Height and Font are copied from the first drop-down item, so at least one item must
        /// already exist or this throws, and the exception is caught in ArmarMenuPromosDescuentos.
        /// </summary>
        private void AgregarPromoMenu(string nombre_item, string texto_item, object tag_item, bool checked_item)
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Name = nombre_item;
            item.Text = texto_item;
            item.Tag = tag_item;
            item.CheckOnClick = true;
            item.Checked = checked_item;
            item.Height = promosYRecargosToolStripMenuItem.DropDownItems[0].Height;
            item.Font = promosYRecargosToolStripMenuItem.DropDownItems[0].Font;
            item.Click += new EventHandler(Item_promo_recargo_Click);

            int index = promosYRecargosToolStripMenuItem.DropDownItems.Add(item);
        }

        private void Item_promo_recargo_Click(object sender, EventArgs e)
        {
            if (sender != null)
            {
                ToolStripMenuItem tool_item = (ToolStripMenuItem)sender;

                // The tag is either the string "-1" or a list id, and both convert to an int here.
                int id_promo_aplicada = Convert.ToInt32(tool_item.Tag);

                // With CheckOnClick, Checked is already toggled when Click fires. An unchecked
                // item whose id matches the applied promo means the user clicked the active one,
                // so it is re-checked and nothing else changes.
                if (!tool_item.Checked && promo_recargo_aplicada != null)
                {
                    if (promo_recargo_aplicada.Id == id_promo_aplicada)
                    {
                        tool_item.Checked = true;
                        return;
                    }

                }

                bool checked_combo = false;
                // Example: promo 5 is applied and promo 7 is clicked. Item 7 is now checked, this
                // loop unchecks 5 and removes it, and the step below applies 7.
                foreach (ToolStripMenuItem item in promosYRecargosToolStripMenuItem.DropDownItems)
                {
                    if (!item.Name.Equals(tool_item.Name))
                    {
                        if (item.Checked)
                        {
                            item.Checked = false;

                            int id_promo_anterior = Convert.ToInt32(item.Tag);
                            if (id_promo_anterior > -1)
                            {
                                AplicarQuitarPromoRecargo(new ListaPrecio(id_promo_anterior), false);
                            }
                            checked_combo = false;
                        }
                    }
                }

                // Choosing the no-promo item (-1) only clears the others; there is nothing to
                // apply.
                if (id_promo_aplicada > -1)
                {
                    // The ListaPrecio is built from the id alone, and Checked decides between
                    // applying and removing.
                    AplicarQuitarPromoRecargo(new ListaPrecio(Convert.ToInt32(tool_item.Tag)), tool_item.Checked);
                }

                if (checked_combo)
                {
                    ((ToolStripMenuItem)promosYRecargosToolStripMenuItem.DropDownItems[0]).Checked = true;
                }
            }
        }

        /// <summary>
        /// Applying records the promo and re-prices every filled row and its unit options. Removing
        /// reverses the calculation only on rows whose cmb_promo_recargo tag carries the same id.
        /// Both branches end by recalculating totals.
        /// </summary>
        private void AplicarQuitarPromoRecargo(ListaPrecio promo_recargo, bool aplicar)
        {
            if (aplicar)
            {
                promo_recargo_aplicada = promo_recargo;
                foreach (DataGridViewRow row in dgvDocumento.Rows)
                {
                    // Stops at the first row with an empty tipo cell, so no row after it is
                    // re-priced.
                    if (dgvDocumento.Rows[row.Index].Cells["tipo"].Value == null) break;
                    ActualizarPrecioPromoRecargo(row.Index, promo_recargo, false);

                    try
                    {
                        if (dgvDocumento.Rows[row.Index].Cells["cmb_unidad_disponible"] != null)
                        {
                            // Each UnidadMedida in the unit combo gets its sale price recalculated
                            // in place. A failure here is swallowed so the remaining rows are
                            // still processed.
                            DataGridViewComboBoxCell cell_combo = (DataGridViewComboBoxCell)dgvDocumento.Rows[row.Index].Cells["cmb_unidad_disponible"];

                            if (cell_combo.Items != null)
                            {
                                foreach (UnidadMedida unidad in cell_combo.Items)
                                {
                                    unidad.Precio_venta = CalcularPromoRecargoPrecio(unidad.Precio_venta, promo_recargo, false);
                                }
                            }
                        }
                    }
                    catch
                    { }
                }
            }
            else
            {
                // Only cleared when the removed promo is the one recorded as applied.
                if (promo_recargo_aplicada != null)
                {
                    if (promo_recargo_aplicada.Id == promo_recargo.Id)
                    {
                        promo_recargo_aplicada = null;
                    }
                }

                foreach (DataGridViewRow row in dgvDocumento.Rows)
                {

                    // The cell tag holds the ListaPrecio that was applied to that row.
                    ListaPrecio promo_recargo_item = (ListaPrecio)dgvDocumento.Rows[row.Index].Cells["cmb_promo_recargo"].Tag;
                    if (promo_recargo_item != null && promo_recargo_item.Id == promo_recargo.Id)
                    {
                        decimal precio;
                        // With no stored price, TryGetValue leaves precio at 0 and that 0 is what
                        // gets recalculated. With discount checked, the grid's current price
                        // replaces the stored one.
                        if (precios_items.TryGetValue(row.Index, out precio))
                        {
                            if ((bool)dgvDocumento.Rows[row.Index].Cells["chk_descuento"].Value)
                            {
                                precio = Convert.ToDecimal(dgvDocumento.Rows[row.Index].Cells["precio"].Value);
                            }
                        }
                        try
                        {
                            // Uses the row's stored instance rather than the argument, which the
                            // click handler built from the id only. The true flag selects the
                            // removal calculation.
                            decimal precio_nuevo = CalcularPromoRecargoPrecio(precio, promo_recargo_item, true);
                            
                            if (dgvDocumento.Rows[row.Index].Cells["precio"].OwningColumn != null)
                            {
                                dgvDocumento.Rows[row.Index].Cells["precio"].Value = precio_nuevo;
                            }
                            // Stores the restored price so later applies and removals start from
                            // it.
                            precios_items[row.Index] = precio_nuevo;
                        }
                        catch
                        {
                        }

                        try
                        {
                            if (dgvDocumento.Rows[row.Index].Cells["cmb_unidad_disponible"] != null)
                            {
                                DataGridViewComboBoxCell cell_combo = (DataGridViewComboBoxCell)dgvDocumento.Rows[row.Index].Cells["cmb_unidad_disponible"];

                                if (cell_combo.Items != null)
                                {
                                    foreach (UnidadMedida unidad in cell_combo.Items)
                                    {
                                        unidad.Precio_venta = CalcularPromoRecargoPrecio(unidad.Precio_venta, promo_recargo_item, true);
                                    }
                                }
                            }
                        }
                        catch
                        { }

                    }
                }
            }

            // Runs after both branches so the totals reflect the re-priced rows.
            calcularTotales(true);
        }
        #endregion

    }
}
