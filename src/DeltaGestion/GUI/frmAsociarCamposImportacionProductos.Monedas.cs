/*
 * Lets the user map currency names from an import source to internal Moneda records, keeps those
 * pairs in a grid, a dictionary and the persisted configuration, and also handles the price-list
 * choice and stock-handling mappings. A single form instance is cached by GetInstance and cleared
 * when the form closes. Adding a currency validates the input, then updates the table, the
 * Monedas_asociadas dictionary and the configuration, saves it, and rebinds the grid through
 * FormatearGrilla. Removing one asks for confirmation, updates the grid and dictionary, and blanks
 * the configuration entry. Changes are saved as they happen, so closing with Aceptar has nothing
 * left to write.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using DeltaGestion.Objetos;

#endregion

namespace DeltaGestion.GUI
{
    public partial class frmAsociarCamposImportacionProductos : FormEx
    {
        /// <summary>
        /// Builds the form only when no instance is cached; while one exists, the dictionaries
        /// passed in are ignored and the existing form is returned. FormClosing resets the cache,
        /// so the next call builds a fresh form with new dictionaries.
        /// </summary>
        public static frmAsociarCamposImportacionProductos GetInstance(Dictionary<String, Moneda> Monedas_asociadas,
            Dictionary<String, short> Manejos_asociados, Dictionary<String, short> Tipos_Imp_Internos_asociados, Dictionary<String, short> Indi_Pesables_asociados)
        {
            if (_instance == null)
            {
                _instance = new frmAsociarCamposImportacionProductos(Monedas_asociadas, Manejos_asociados, Tipos_Imp_Internos_asociados, Indi_Pesables_asociados);
            }            
            return _instance;
        }

        /// <summary>
        /// Resetting DataSource to null before assigning the table makes the grid rebind even when
        /// the same table is passed again, which regenerates the columns formatted below.
        /// </summary>
        private void FormatearGrilla(DataGridView grilla, DataTable tabla)
        {
            grilla.DataSource = null;
            grilla.DataSource = tabla;

            grilla.Enabled = true;
            Utils.FormatearGrilla(grilla, DataGridViewSelectionMode.FullRowSelect);

            foreach (DataGridViewColumn col in grilla.Columns)
            {
                String colName = col.Name;
                // The column named by Moneda.Id is shown with the Moneda.Descripcion text as its
                // header, not with its own name.
                if (colName.Equals(InfoTabla.Columnas.Moneda.Id))
                {
                    col.HeaderText = InfoTabla.Columnas.Moneda.Descripcion;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.Width = 200;
                }
                else if (colName.Equals(InfoTabla.Columnas.Moneda.Nombre))
                {
                    col.ReadOnly = true;
                }
                else if (colName.Equals(InfoTabla.Columnas.Moneda.EquivalenciaSifen))
                {
                    col.HeaderText = "Moneda Sifen";
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.Width = 200;
                }
            }
            // Clears the highlight the grid puts on a row after binding, so no row looks chosen
            // until the user picks one.
            this.deseleccionarRows(grilla);
        }

        private void deseleccionarRows(DataGridView grilla)
        {
            // Only the first selected row is cleared, which covers a single highlighted row under
            // full-row selection.
            if (grilla.SelectedRows.Count > 0)
            {
                grilla.SelectedRows[0].Selected = false;
            }
        }

        private void frmAsociarCamposImportacionProductos_Shown(object sender, EventArgs e)
        {
            this.tabControl1.Enabled = true;
            this.txtMoneda.Focus();
        }

        private void btnMedidasMonedas_Click(object sender, EventArgs e)
        {
            this.dgvMonedas.AllowUserToResizeColumns = true;
            // Enables column resizing and shows the text Utils builds from the current column
            // sizes, so widths can be read after adjusting them by hand.
            DialogResult res = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(this.dgvMonedas.Columns));
        }

        private void btnAsociarMoneda_Click(object sender, EventArgs e)
        {
            AsociarMoneda();
        }

        private void cmbMonedaKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                AsociarMoneda();
            }
        }

        private void AsociarMoneda()
        {
            // Checks run in order and the first one that fails shows its message, moves focus to
            // the offending control and stops; nothing is stored in that case.
            if (String.IsNullOrEmpty(this.txtMoneda.Text))
            {
                DialogResult res = MessageBox.Show("Debe seleccionar la moneda interna a asociar.",
                  DeltaGestion.Strings.Message_caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.txtMoneda.Focus();
            }
            else if (cmbMoneda.SelectedIndex == 0)
            {
                DialogResult res = MessageBox.Show("Debe seleccionar una moneda del Sifen a asociar.",
                    DeltaGestion.Strings.Message_caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.cmbMoneda.Focus();
            }
            else if (Monedas_asociadas.ContainsKey(this.txtMoneda.Text.Trim()))
            {
                DialogResult res = MessageBox.Show("La moneda interna: " + this.txtMoneda.Text +
                    " ya ha sido asociada anteriormente.", DeltaGestion.Strings.Message_caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.txtMoneda.Focus();
            }
            else
            {
                // The text is trimmed before it is used as the key so the table, the dictionary
                // and the configuration all store the same string.
                this.txtMoneda.Text = this.txtMoneda.Text.Trim();
                DataRowCollection filas = this.tablaMonedasAsociadas.Rows;
                filas.Add(new object[] { this.txtMoneda.Text, ((Moneda)(this.cmbMoneda.SelectedItem)).Id, ((Moneda)(this.cmbMoneda.SelectedItem)).Nombre });

                Monedas_asociadas.Add(this.txtMoneda.Text, ((Moneda)(this.cmbMoneda.SelectedItem)));
                // The configuration may already hold the key, for example blanked by an earlier
                // removal, so it is overwritten instead of added to avoid a duplicate-key
                // exception.
                if(Configuracion.AsociacionImportacionProductosMonedas.ContainsKey(this.txtMoneda.Text))
                    Configuracion.AsociacionImportacionProductosMonedas[this.txtMoneda.Text] = ((Moneda)(this.cmbMoneda.SelectedItem)).Id.ToString();
                else
                    Configuracion.AsociacionImportacionProductosMonedas.Add(this.txtMoneda.Text, ((Moneda)(this.cmbMoneda.SelectedItem)).Id.ToString());
                // The configuration is saved on every association rather than when the form
                // closes.
                Configuracion.GuardarConfiguracion();
                this.cmbMoneda.SelectedIndex = 0;
                this.txtMoneda.Text = String.Empty;
                this.txtMoneda.Focus();
                FormatearGrilla(this.dgvMonedas, tablaMonedasAsociadas);
            }
        }

        private void btnRemoverMoneda_Click(object sender, EventArgs e)
        {
            RemoverMoneda();
        }

        private void RemoverMoneda()
        {
            if (this.tablaMonedasAsociadas.Rows.Count == 0)
            {
                DialogResult res = MessageBox.Show("No hay monedas asociadas para remover.",
                    DeltaGestion.Strings.Message_caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (this.dgvMonedas.SelectedRows.Count == 0)
            {
                DialogResult res = MessageBox.Show("Debe seleccionar una fila de la grilla para remover la asociación.",
                    DeltaGestion.Strings.Message_caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                try
                {
                    // The key comes from the Moneda.Id column of the selected row and is the value
                    // used to remove entries from the dictionary and the configuration.
                    String monedaDesasociada = (this.dgvMonedas.SelectedRows[0].Cells[InfoTabla.Columnas.Moneda.Id].Value as String);
                    DialogResult resp = MessageBox.Show(Strings.Message_Desasociacion_Moneda + monedaDesasociada + Strings.Message_Desasociacion_Pregunta,
                        Strings.Message_caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Any answer other than Yes leaves the grid, dictionary and configuration
                    // unchanged.
                    if (resp != System.Windows.Forms.DialogResult.Yes) return;

                    this.dgvMonedas.Rows.RemoveAt(this.dgvMonedas.SelectedRows[0].Index);
                    this.Monedas_asociadas.Remove(monedaDesasociada);

                    //Tratar de mantener la coherencia en los datos interno y el archivo de configuración
                    if (Configuracion.AsociacionImportacionProductosMonedas.ContainsKey(monedaDesasociada))
                    {
                        // The entry is kept with an empty value instead of being deleted;
                        // AsociarMoneda overwrites it if the same name is associated again.
                        Configuracion.AsociacionImportacionProductosMonedas[monedaDesasociada] = string.Empty;
                        Configuracion.GuardarConfiguracion();
                    }
                }
                catch
                {
                    //No se hace nada, toda la logica está en las condiciones
                    //anteriores.
                }
            }
        }

        private void CmbListas_SelectedValueChanged(object sender, EventArgs e)
        {
            // Items that are not a ListaPrecio are ignored, so only a real price list changes the
            // stored Id.
            if ((this.cmbListas.SelectedItem as ListaPrecio) != null)
            {
                // The chosen list Id is saved immediately on every change.
                Configuracion.AsociacionImportacionProductosListaManualID = ((ListaPrecio)(this.cmbListas.SelectedItem)).Id;
                Configuracion.GuardarConfiguracion();
            }
        }

        #region ManiblosExtendidos

        private void frmAsociarCamposImportacionProductos_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaching the handler first means no list change that happens while the form closes
            // is written to the configuration.
            this.cmbListas.SelectedValueChanged -= new EventHandler(CmbListas_SelectedValueChanged);
            // Clearing the cache lets GetInstance create a new form on its next call.
            _instance = null;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Aceptar();
        }

        private void Aceptar()
        {
            // Closing writes nothing, because each association, removal and list change has
            // already saved the configuration.
            this.Close();
        }

        #endregion

        #region Manibles

        private void btnMedidasManejoStock_Click(object sender, EventArgs e)
        {
            this.dgvManejoStock.AllowUserToResizeColumns = true;
            DialogResult res = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(this.dgvManejoStock.Columns));
        }

        private void btnAsociarManejoStock_Click(object sender, EventArgs e)
        {
            AsociarManejoStock();
        }

        /// <summary>
        /// Pressing Enter in the combo runs the same association as the button.
        /// </summary>
        private void cmbManejoStock_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                AsociarManejoStock();
            }
        }

        #endregion
    }
}
