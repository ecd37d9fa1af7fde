/*
 * Maps the text values that mark a product as weighable in an import file to codes picked from a
 * combo box, and removes either these mappings or imported internal tax type mappings from their
 * grids. Each mapping is kept in three places that are updated together: a grid's data table, an
 * in-memory dictionary used for duplicate checks, and the Configuracion dictionaries, which are
 * saved after each change. Removing a mapping keeps its key in Configuracion with an empty value
 * instead of deleting it. Both the add button and Enter in the combo box lead to the same add
 * routine.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using DeltaGestion.GUI;
using DeltaGestion;
using ExcelDataReader;


#endregion

namespace DeltaGestion.GUI
{
    public partial class frmAsociarCamposImportacionProductos : FormEx
    {
        private void removerImpInterno()
        {
            // The empty check counts rows in the backing table, while the selection check below
            // reads the grid.
            if (tablaTiposIntInternosAsociados.Rows.Count == 0)
            {
                MessageBox.Show(
                        "No hay registros en la grilla de impuestos internos asociados a la base de datos",
                        "Informacion",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                return;
            }
            if (dgvImpInternos.SelectedRows.Count == 0)
            {
                MessageBox.Show(
                        "No hay registros seleccionados en la grilla de impuestos internos",
                        "Informacion",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                return;
            }
            try
            {
                // The first cell holds the description, which is also the key in
                // Tipos_Imp_Internos_asociados and in the configuration dictionary. Only the first
                // selected row is handled.
                String descripcion = ((string)dgvImpInternos.SelectedRows[0].Cells[0].Value);
                if (MessageBox.Show(
                        "¿Todos los imp internos de tipo '" + descripcion + "' se asignaran a 'ninguno. ¿Seguro desea continuar?",
                        "Informacion",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Information) != DialogResult.Yes
                    ) return;
                dgvImpInternos.Rows.Remove(dgvImpInternos.SelectedRows[0]);
                // Removal from the dictionary returns false when the key is absent; that result
                // does not stop the configuration update below.
                bool retorno = Tipos_Imp_Internos_asociados.Remove(descripcion);
                if (Configuracion.AsociacionImportacionProductosTipoImpInterno.ContainsKey(descripcion))
                {
                    // The key is kept with an empty value, so a later lookup finds the entry but
                    // no mapped type. The configuration is saved only when the key already
                    // existed.
                    Configuracion.AsociacionImportacionProductosTipoImpInterno[descripcion] = string.Empty;
                    Configuracion.GuardarConfiguracion();
                }
            }
            catch 
            { }
        }

        private void btnAsociarIndicador_Click(object sender, EventArgs e)
        {
            AsociarIndicadorPesable();
        }

        private void cmbIndicadorPesable_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is carriage return, so pressing Enter in the combo box adds the mapping
            // just like the button.
            if (e.KeyChar == ((char)13))
            {
                AsociarIndicadorPesable();
            }
        }

        private void AsociarIndicadorPesable()
        {
            // The test runs on the untrimmed text, so text of only spaces passes here and becomes
            // an empty key after trimming.
            if (String.IsNullOrEmpty(txtIndicadorPesable.Text))
            {
                MessageBox.Show(
                        "El campo en donde se ingresa el indicador de pesable no puede estar vacío",
                        "Informacion",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                txtIndicadorPesable.Focus();
                return;
            }
            // Index -1 means no entry is chosen, and SelectedValue would then have no code to
            // cast.
            if (cmbIndicadorPesable.SelectedIndex == -1)
            {
                MessageBox.Show(
                        "Debe seleccionar un indicador de pesable",
                        "Informacion",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                cmbIndicadorPesable.Focus();
                return;
            }
            // The duplicate check runs on the trimmed text, the same form as the key stored below,
            // so " A" is caught when "A" is already mapped.
            if (Indi_Pesables_asociados.ContainsKey(txtIndicadorPesable.Text.Trim()))
            {
                MessageBox.Show(
                        "El indicador de pesable'" + txtIndicadorPesable.Text + "' ya está asociado",
                        "Informacion",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                txtIndicadorPesable.Focus();
                return;
            }
            // The trimmed text is written back to the box, so every later line uses the trimmed
            // form as the key.
            txtIndicadorPesable.Text = txtIndicadorPesable.Text.Trim();
            DataRowCollection filas = tablaIndiPesableAsociados.Rows;
            // Each row holds the indicator text, the short code from the combo box, and the
            // display value that indicador_pesable gives for that code. SelectedValue must box a
            // short, or the cast throws.
            filas.Add(new object[] { txtIndicadorPesable.Text, ((short)cmbIndicadorPesable.SelectedValue), indicador_pesable[((short)cmbIndicadorPesable.SelectedValue)] });
            Indi_Pesables_asociados.Add(txtIndicadorPesable.Text, ((short)cmbIndicadorPesable.SelectedValue));
            // An indicator removed earlier still has an empty entry in Configuracion, so re-adding
            // it takes the overwrite branch instead of Add.
            if (Configuracion.AsociacionImportacionProductosIndPesables.ContainsKey(txtIndicadorPesable.Text))
            {
                Configuracion.AsociacionImportacionProductosIndPesables[txtIndicadorPesable.Text] = cmbIndicadorPesable.SelectedValue.ToString();
            }
            else
            {
                Configuracion.AsociacionImportacionProductosIndPesables.Add(txtIndicadorPesable.Text, cmbIndicadorPesable.SelectedValue.ToString());
            }
            // The whole configuration is saved after every single mapping.
            Configuracion.GuardarConfiguracion();
            // The inputs are cleared and focus returns to the text box, ready for the next
            // mapping.
            cmbIndicadorPesable.SelectedIndex = -1;
            txtIndicadorPesable.Text = string.Empty;
            txtIndicadorPesable.Focus();
            // The grid is formatted again after the new row is added to its table.
            FormatearGrilla(dgvPesables, tablaIndiPesableAsociados);
        }

        private void btnRemoverIndicador_Click(object sender, EventArgs e)
        {
            removerIndicadorPesable();
        }

        private void removerIndicadorPesable()
        {
            if (tablaIndiPesableAsociados.Rows.Count == 0)
            {
                MessageBox.Show(
                        "No hay registros en la grilla de impuestos internos asociados a la base de datos",
                        "Informacion",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                return;
            }
            if (dgvPesables.SelectedRows.Count == 0)
            {
                MessageBox.Show(
                        "No hay registros seleccionados en la grilla de impuestos internos",
                        "Informacion",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                return;
            }
            try
            {
                // The first cell holds the indicator text used as the key in
                // Indi_Pesables_asociados and in the configuration.
                String ind_pesable = ((string)dgvPesables.SelectedRows[0].Cells[0].Value);
                if (MessageBox.Show(
                        "¿Todos los imp internos de tipo '" + ind_pesable + "' se asignaran a 'ninguno. ¿Seguro desea continuar?",
                        "Informacion",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Information) != DialogResult.Yes
                    ) return;
                dgvPesables.Rows.Remove(dgvPesables.SelectedRows[0]);
                bool retorno = Indi_Pesables_asociados.Remove(ind_pesable);
                if (Configuracion.AsociacionImportacionProductosIndPesables.ContainsKey(ind_pesable))
                {
                    // As with internal taxes, the key stays in the configuration with an empty
                    // value, and the save runs only when the key was present.
                    Configuracion.AsociacionImportacionProductosIndPesables[ind_pesable] = string.Empty;
                    Configuracion.GuardarConfiguracion();
                }
            }
            catch 
            { }
        }

        /// <summary>
        /// Owned components are released only on an explicit dispose, where disposing is true, and
        /// never from a finalizer; the base form then releases its own resources.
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
    }
}
