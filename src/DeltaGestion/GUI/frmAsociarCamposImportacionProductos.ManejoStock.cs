/*
 * Links external concept names typed by the user to internal stock-handling codes and
 * internal-tax-type codes, and keeps the grids on the form tidy. An association passes through a
 * fixed sequence: validate the inputs, clean the text, add a row to the bound table, add an entry
 * to the in-memory dictionary, write the configuration entry and save it, then reset the inputs
 * and reformat the grid. The dictionaries are what the duplicate checks read, so they must stay in
 * step with the tables. Paint and click handlers clear the row selection in the grids.
 */
#define TRACE
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace DeltaGestion.GUI
{
    /// <summary>
    /// Form que permite asociar Manejo de Stock, Tipos Impuestos Internos, Internos a Representar en la pantalla de Importación de Productos
    /// </summary>
    public partial class frmAsociarCamposImportacionProductos : FormEx
    {

        #region Manejo de Stock

        /// <summary>
        /// Each failed check shows a message, moves focus to the offending control and returns
        /// before anything is written, so the table, dictionary and configuration never get a
        /// partial entry.
        /// </summary>
        private void AsociarManejoStock()
        {
            if (string.IsNullOrEmpty(txtManejoStock.Text))
            {
                DialogResult dr = MessageBox.Show("Debe completar el concepto externo", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtManejoStock.Focus();
                return;
            }
            // Index 0 of the combo is treated as "nothing selected", so only entries from index 1
            // onward can be associated.
            if (this.cmbManejoStock.SelectedIndex == 0)
            {
                DialogResult dr = MessageBox.Show("Debe seleccionar un manejo de stock", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.cmbManejoStock.Focus();
                return;
            }

            if (Manejos_asociados.ContainsKey(Utils.LimpiarTexto(txtManejoStock.Text)))
            {
                DialogResult dr = MessageBox.Show("Ya Existe un concepto con el nombre " + txtManejoStock.Text + "\nModifique aquel o utilice otro nombre", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtManejoStock.Focus();
                return;
            }

            // The duplicate check above ran on the cleaned text, so the key added below is the
            // same one that was checked.
            this.txtManejoStock.Text = Utils.LimpiarTexto(this.txtManejoStock.Text);

            // The row holds the cleaned name, the numeric code and its description, looked up in
            // manejo_stock by that code. The unboxing cast to Int16 only works if SelectedValue
            // holds a boxed Int16.
            var row = tablaManejosAsociados.Rows.Add(new object[] { this.txtManejoStock.Text, (Int16)cmbManejoStock.SelectedValue, manejo_stock[(Int16)cmbManejoStock.SelectedValue] });
            // The dictionary gets the same key as the row, so the ContainsKey check above catches
            // a repeat of this name on later calls.
            Manejos_asociados.Add(txtManejoStock.Text, (Int16)cmbManejoStock.SelectedValue);


            //almaceno la config
            if (Configuracion.AsociacionImportacionProductosManejoStock.ContainsKey(txtManejoStock.Text)) //porsilas
                Configuracion.AsociacionImportacionProductosManejoStock[txtManejoStock.Text] = cmbManejoStock.SelectedValue.ToString();
            else
                Configuracion.AsociacionImportacionProductosManejoStock.Add(txtManejoStock.Text, cmbManejoStock.SelectedValue.ToString());

            // The configuration is saved after every single association, not once when the form
            // closes.
            Configuracion.GuardarConfiguracion();

            // The inputs are reset to the "nothing selected" state so the next concept can be
            // typed straight away.
            this.cmbManejoStock.SelectedIndex = 0;
            this.txtManejoStock.Text = string.Empty;
            this.txtManejoStock.Focus();

            // The grid is reformatted after each change to the table it shows.
            FormatearGrilla(dgvManejoStock, tablaManejosAsociados);

        }

        private void btnRemoverManejoStock_Click(object sender, EventArgs e)
        {
            RemoverManejoStock();
        }

        /// <summary>
        /// Reverses an association in three places: the visible grid row, the dictionary entry and
        /// the stored configuration value.
        /// </summary>
        private void RemoverManejoStock()
        {
            if (tablaManejosAsociados.Rows.Count == 0)
            {
                DialogResult dr = MessageBox.Show("No hay conceptos asociados a remover", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (dgvManejoStock.SelectedRows.Count == 0)
            {
                DialogResult dr = MessageBox.Show("Debe Seleccionar un registro para remover", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                // The concept name in the first cell is the key shared by the dictionary and the
                // configuration.
                var control = (string)dgvManejoStock.SelectedRows[0].Cells[0].Value;
                if (MessageBox.Show("Está seguro que desea Remover la Asociación" + control + "?", "Pregunta", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) return;

                // The row leaves the grid only after the user answers Yes; any other answer
                // returns with nothing changed.
                dgvManejoStock.Rows.Remove(dgvManejoStock.SelectedRows[0]);
                //quito de diccionario
                var _retVal = Manejos_asociados.Remove(control);
                // The key stays in the configuration with an empty value, so re-associating the
                // same name later takes the overwrite branch in AsociarManejoStock rather than
                // Add.
                if (Configuracion.AsociacionImportacionProductosManejoStock.ContainsKey(control))
                {
                    Configuracion.AsociacionImportacionProductosManejoStock[control] = string.Empty;
                    Configuracion.GuardarConfiguracion();
                }

            }
            catch { }
        }

        #endregion

        #region formularios

        /// <summary>
        /// The flag is cleared before deselecting, so the work runs only on the first paint after
        /// the flag is set, not on every repaint.
        /// </summary>
        private void dgvMonedas_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (this._dgvMonedas_sinRefrescar)
                {
                    this._dgvMonedas_sinRefrescar = false;
                    deseleccionarRows(dgvMonedas);
                }
            }
            catch { }
        }
        private void dgvManejoStock_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (this._dgvManejoStock_sinRefrescar)
                {
                    this._dgvManejoStock_sinRefrescar = false;
                    deseleccionarRows(dgvManejoStock);
                }
            }
            catch { }
        }
        private void dgvImpInternos_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (this._dgvImpInternos_sinRefrescar)
                {
                    this._dgvImpInternos_sinRefrescar = false;
                    deseleccionarRows(dgvImpInternos);
                }
            }
            catch { }
        }
        private void dgvPesables_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (this._dgvPesables_sinRefrescar)
                {
                    this._dgvPesables_sinRefrescar = false;
                    deseleccionarRows(dgvPesables);
                }
            }
            catch { }
        }

        /// <summary>
        /// A hit-test type of None means the click landed on empty grid area, not on a cell or
        /// header, so clicking blank space clears the selection.
        /// </summary>
        private void dgvMonedas_MouseClick(object sender, MouseEventArgs e)
        {
            if (dgvMonedas.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                deseleccionarRows(dgvMonedas);
            }
        }

        private void dgvManejoStock_MouseClick(object sender, MouseEventArgs e)
        {
            if (dgvManejoStock.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                deseleccionarRows(dgvManejoStock);
            }
        }
        private void dgvImpInternos_MouseClick(object sender, MouseEventArgs e)
        {
            if (dgvImpInternos.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                deseleccionarRows(dgvImpInternos);
            }

        }

        private void dgvPesables_MouseClick(object sender, MouseEventArgs e)
        {
            if (dgvPesables.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                deseleccionarRows(dgvPesables);
            }

        }


        /// <summary>
        /// Turns on column resizing and then shows the text that Utils.ObtenerMedidasColumnasGrilla
        /// builds from the grid's columns, so sizes can be adjusted and read back.
        /// </summary>
        private void btnMedidasImpInternos_Click(object sender, EventArgs e)
        {
            this.dgvImpInternos.AllowUserToResizeColumns = true;

            var res = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(this.dgvImpInternos.Columns));
        }

        private void btnMedidasPesables_Click(object sender, EventArgs e)
        {
            this.dgvPesables.AllowUserToResizeColumns = true;

            var res = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(this.dgvPesables.Columns));
        }

        #endregion

        #region Tipo de Impuesto Interno

        private void btnAsociarTipoImpInterno_Click(object sender, EventArgs e)
        {
            AsociarTipoImpInterno();
        }

        /// <summary>
        /// Character 13 is the Enter key, so pressing Enter in the combo runs the same association
        /// as the button.
        /// </summary>
        private void cmbTipoImpInterno_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                AsociarTipoImpInterno();
            }
        }

        /// <summary>
        /// Follows the same steps and rules as AsociarManejoStock, but uses the internal-tax-type
        /// inputs, table, dictionary and configuration key.
        /// </summary>
        private void AsociarTipoImpInterno()
        {
            if (string.IsNullOrEmpty(txtTipoImpInterno.Text))
            {
                DialogResult dr = MessageBox.Show("Debe completar el concepto externo", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtTipoImpInterno.Focus();
                return;
            }
            // As with stock handling, index 0 of the combo counts as no choice made.
            if (this.cmbTipoImpInterno.SelectedIndex == 0)
            {
                DialogResult dr = MessageBox.Show("Debe seleccionar un manejo de stock", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.cmbTipoImpInterno.Focus();
                return;
            }

            if (Tipos_Imp_Internos_asociados.ContainsKey(Utils.LimpiarTexto(txtTipoImpInterno.Text)))
            {
                DialogResult dr = MessageBox.Show("Ya Existe un concepto con el nombre " + txtTipoImpInterno.Text + "\nModifique aquel o utilice otro nombre", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtTipoImpInterno.Focus();
                return;
            }

            // The duplicate check used the cleaned text, so the stored key matches the text that
            // was checked.
            this.txtTipoImpInterno.Text = Utils.LimpiarTexto(this.txtTipoImpInterno.Text);

            // The description column comes from tipo_impuesto_interno, indexed by the selected
            // Int16 code.
            var row = tablaTiposIntInternosAsociados.Rows.Add(new object[] { this.txtTipoImpInterno.Text, (Int16)cmbTipoImpInterno.SelectedValue, tipo_impuesto_interno[(Int16)cmbTipoImpInterno.SelectedValue] });
            Tipos_Imp_Internos_asociados.Add(txtTipoImpInterno.Text, (Int16)cmbTipoImpInterno.SelectedValue);

            //almaceno la config
            if (Configuracion.AsociacionImportacionProductosTipoImpInterno.ContainsKey(txtTipoImpInterno.Text)) //porsilas
                Configuracion.AsociacionImportacionProductosTipoImpInterno[txtTipoImpInterno.Text] = cmbTipoImpInterno.SelectedValue.ToString();
            else
                Configuracion.AsociacionImportacionProductosTipoImpInterno.Add(txtTipoImpInterno.Text, cmbTipoImpInterno.SelectedValue.ToString());

            // The choice is saved immediately, as with the stock-handling associations.
            Configuracion.GuardarConfiguracion();

            this.cmbTipoImpInterno.SelectedIndex = 0;
            this.txtTipoImpInterno.Text = string.Empty;
            this.txtTipoImpInterno.Focus();

            // The inputs are cleared before the grid is reformatted, matching the stock-handling
            // order.
            FormatearGrilla(dgvImpInternos, tablaTiposIntInternosAsociados);
        }

        private void btnRemoverImpInterno_Click(object sender, EventArgs e)
        {
            removerImpInterno();
        }


        #endregion
    }
}
