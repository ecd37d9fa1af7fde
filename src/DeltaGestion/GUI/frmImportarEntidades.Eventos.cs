/*
 * Runs the event handling for the Excel entity import form: choosing a file path, picking columns
 * from combos, opening helper dialogs and resetting columns. Most paths end in PrevisualizarDatos
 * so the preview grid follows each change. Column choices are stored in Configuracion keyed by
 * combo name, and GuardarConfiguracion writes them out. The flags _guarda_config_columnas and
 * _previsualiza_datos decide whether one combo change also saves the default selections and
 * refreshes the preview.
 */
namespace DeltaGestion.GUI {
    using System;
    using System.IO;
    using System.Windows.Forms;

    using DeltaGestion;

    public partial class frmImportarEntidades: FormEx {
        private void cmbRutaArchivo_TextChanged(object sender, System.EventArgs e) {
            this.RefrescarRuta();
        }

        /// <summary>
        /// Shows the busy label and disables the changed combo while it works, then enables it
        /// again at the end.
        /// </summary>
        private void cmbCol_SelectedChanged(object sender, EventArgs e) {
            ComboBox cmb = (ComboBox)sender;
            if (this.isNumColumna(cmb.Name)) {
                this.estadoPrevisualizacion(true, cmb);
            }

            // Keyed by combo name, so each combo keeps one entry; a cleared combo stores -1.
            if (Configuracion.ColumnasExcelEntidades.ContainsKey(cmb.Name)) {
                Configuracion.ColumnasExcelEntidades[cmb.Name] = (short)cmb.SelectedIndex;
            } else {
                Configuracion.ColumnasExcelEntidades.Add(cmb.Name, (short)cmb.SelectedIndex);
            }

            // RestablecerColumnas raises this while it resets the combos, so each reset also saves
            // the first-row and default-value selections.
            if (this._guarda_config_columnas) {
                Configuracion.IndexFilaExcelEntidades = this.cmbFilaPrimerItem.SelectedIndex;

                Configuracion.IndexFilaExcelEntidadesInscripDefecto = this.cmbTipoInscripDefecto.SelectedIndex;
                Configuracion.IndexFilaExcelEntidadesCondVentaDefecto = this.cmbCondVentaDefecto.SelectedIndex;
                Configuracion.IndexFilaExcelEntidadesProvinciaDefecto = this.cmbProvinciaDefecto.SelectedIndex;
                Configuracion.IndexFilaExcelEntidadesPaisDefecto = this.cmbPaisDefecto.SelectedIndex;
                Configuracion.IndexFilaExcelEntidadesListaDefecto = this.cmbListaPrecioDefecto.SelectedIndex;

                Configuracion.GuardarConfiguracion();
            }

            // Also raised during a reset, so each combo it changes refreshes the preview.
            if (this._previsualiza_datos) {
                this.PrevisualizarDatos();
            }

            this.estadoPrevisualizacion(false, (ComboBox)sender);

        }

        /// <summary>
        /// True shows the label and disables controls, false undoes it; with a sender only that
        /// combo is toggled, otherwise every GroupBox placed directly on tabPage1.
        /// </summary>
        private void estadoPrevisualizacion(bool v, ComboBox sender = null) {
            this.lblPrevisualizando.Visible = v;

            if (sender != null) {
                sender.Enabled = !v;
            } else {
                foreach (Control c in this.tabPage1.Controls) {
                    if (c is GroupBox) {
                        c.Enabled = !v;
                    }
                }
            }

            // Moves focus to the grid, away from the combo that may have just been disabled.
            this.dgvPrevisualizacion.Focus();
        }

        private void btnBuscar_Click_1(object sender, EventArgs e) {
            this.BuscarArchivoExcel();
        }

        private void BuscarArchivoExcel() {
            var ofd = new OpenFileDialog();
            ofd.Filter = "Documentos EXCEL (*.XLS)|*.xls";
            ofd.FilterIndex = 1;
            ofd.CheckPathExists = true;
            if (ofd.ShowDialog() == DialogResult.OK) {
                // The selected path is only kept if the file exists when the dialog closes.
                if (File.Exists(ofd.FileName)) {
                    this.ruta_excel = ofd.FileName;
                    this.cmbRutaArchivo.Text = ruta_excel;
                    // Adds the path to the saved list only when the combo does not already hold
                    // that exact text, which avoids duplicate entries.
                    if (this.cmbRutaArchivo.FindStringExact(ruta_excel) < 0) {
                        Configuracion.RutasExcelEntidades.Add(this.ruta_excel);
                        Configuracion.GuardarConfiguracion();
                    }


                }
            }
        }

        private void RefrescarRuta() {
            this.ruta_excel = this.cmbRutaArchivo.Text;
            // Only an all-ASCII path is saved as the selected one; any other path is still used
            // for the preview.
            if (Utils.SoloAscii(this.ruta_excel)) {
                Configuracion.RutaExcelEntidadesSeleccionada = this.ruta_excel;
                Configuracion.GuardarConfiguracion();
            }

            // Clears exDS before the preview, so it is not reused after the path changes.
            this.exDS = null;
            this.PrevisualizarDatos();
        }

        /// <summary>
        /// Each event is raised only when it has a subscriber; the finished event passes null.
        /// </summary>
        private void EmitirEstado(string estado) {
            if (estadoNotifier != null) {
                estadoNotifier(estado);
            }
        }
        private void lanzarTareaFinalizada() {
            if (tareaFinalizadaHandler != null) {
                tareaFinalizadaHandler(null);
            }
        }

        private void btnMedidas_Click(object sender, EventArgs e) {
            this.dgvPrevisualizacion.Enabled = false;
            DialogResult dr = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(this.dgvPrevisualizacion.Columns));
        }

        private void dgvPrevisualizacion_MouseClick(object sender, MouseEventArgs e) {
            // A click on empty grid space, outside any cell or header, clears the row selection.
            if (this.dgvPrevisualizacion.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None) {
                this.deseleccionarRows();
            }
        }

        /// <summary>
        /// Also clears the selection on every repaint.
        /// </summary>
        private void dgvPrevisualizacion_Paint(object sender, PaintEventArgs e) {
            this.deseleccionarRows();
        }

        private void asociarCamposToolStripMenuItem_Click(object sender, EventArgs e) {
            // Passes in the current associations and copies back what the dialog holds, whatever
            // button closed it.
            frmAsociarCamposImportacionEntidades m = frmAsociarCamposImportacionEntidades.GetInstance(this.Inscripciones_asociadas, this.Condiciones_asociadas, this.Provincias_asociadas, this.Paises_asociados, this.ListasPrecio_asociadas);
            DialogResult dr = m.ShowDialog();
            this.Inscripciones_asociadas = m.Inscripciones_asociadas;
            this.Condiciones_asociadas = m.Condiciones_asociadas;
            this.Provincias_asociadas = m.Provincias_asociadas;
            this.Paises_asociados = m.Paises_asociados;
            this.ListasPrecio_asociadas = m.ListasPrecio_asociadas;

            this.PrevisualizarDatos();
        }

        private void concatenarColumnasToolStripMenuItem_Click(object sender, EventArgs e) {
            // The dialog's result is not checked; its concatenation list always replaces the
            // current one.
            frmImportarEntidadesConcatenar m = new frmImportarEntidadesConcatenar(this.Columnas_concatenadas);
            DialogResult dr = m.ShowDialog();
            this.Columnas_concatenadas = m.Columnas_concatenadas;

            this.PrevisualizarDatos();
        }

        private void restablecerColumnasToolStripMenuItem_Click(object sender, EventArgs e) {
            this.RestablecerColumnas();
        }

        private void RestablecerColumnas() {
            // Any answer other than Yes leaves everything unchanged.
            if (MessageBox.Show(this, "Se blanquearán las columnas y se dejarán los datos por defecto, ¿Seguro quiere continuar?", "Restablecer columnas",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) {
                return;
            }

            this._guarda_config_columnas = true;
            this._previsualiza_datos = true;

            foreach (Control c in this.tabPage1.Controls) {
                if (c is GroupBox) {
                    foreach (Control c2 in c.Controls) {
                        if (c2 is ComboBox || c2 is ComboBoxEx) {
                            try {
                                ComboBox cmb = ((ComboBox)c2);
                                // Sets each combo to the index one below its tab index, so
                                // TabIndex 3 gives index 2; an out-of-range index throws and that
                                // combo is skipped.
                                cmb.SelectedIndex = cmb.TabIndex - 1;
                            } catch { }
                        }
                    }
                }
            }

            this.cmbFilaPrimerItem.SelectedIndex = -1;
            // Lowering both flags ends the reset, and the final preview below runs once.
            this._guarda_config_columnas = false;
            this._previsualiza_datos = false;

            this.PrevisualizarDatos();
        }

        private void parámetrosEspecialesToolStripMenuItem_Click(object sender, EventArgs e) {
            frmImportarEntidadesConfigAdicional m = new frmImportarEntidadesConfigAdicional();
            DialogResult dr = m.ShowDialog();
        }

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing) {
            // Managed components are freed only on explicit disposal; the base class is always
            // called.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
