using System;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    partial class frmImportarComprobantesCompra
    {
        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>

        private void RestablecerColumnas()
        {
            // Cancelling leaves every combo and both flags exactly as they were.
            if (MessageBoxEx.Show(this, "Al restablecer la configuración de columnas, se eliminarán todos los anchos y posiciones de columnas personalizados. ¿Quieres continuar?", "Restablecer columnas", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }

            // With both flags clear, each combo change below skips saving the settings and
            // rebuilding the preview. A single preview runs at the end instead.
            _guarda_config_columnas = false;
            _previsualiza_datos = false;

            // Establece el valor seleccionado
            foreach (Control control in tabExcel.Controls)
            {
                if (control is GroupBox)
                {
                    // Only combos placed directly inside a GroupBox on tabExcel are reset. Combos
                    // nested deeper are not reached.
                    foreach (Control ctrl in control.Controls)
                    {
                        if (ctrl != null && (ctrl is ComboBoxEx || ctrl is ComboBox))
                        {
                            try
                            {
                                ComboBox combo = (ComboBox)ctrl;
                                if (combo.SelectedValue != null)
                                {
                                    // SelectedValue is read as a 1-based position, so a value of 3
                                    // selects index 2. If the value doesn't parse or falls outside
                                    // the list, the exception is swallowed and that combo keeps
                                    // its selection.
                                    int index = Int32.Parse(combo.SelectedValue.ToString());
                                    combo.SelectedIndex = index - 1;
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            cmbFilaPrimerItem.SelectedValue = 1;

            _guarda_config_columnas = true;
            _previsualiza_datos = true;
            PrevisualizarDatos();
        }

        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            // Columns fill the grid while previews are on, and keep their own widths otherwise.
            dgvPrevisualizacion.Stretch(_previsualiza_datos);
            DialogResult result = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvPrevisualizacion.Columns));
        }
    }
}
