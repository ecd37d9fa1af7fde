/*
 * Event handlers of the article import form: picking an Excel file, mapping its columns, setting
 * import options and opening the helper dialogs. Most changes are written into the shared
 * Configuracion object, and many are saved at once with GuardarConfiguracion, after which the
 * preview grid is rebuilt by PrevisualizarDatos. estadoPrevisualizacion brackets each rebuild,
 * disabling the triggering control and the menu until the preview ends. The flags
 * _guarda_config_columnas and _previsualiza_datos let RestablecerColumnas reset many combos
 * without each change saving or previewing, so they must be set back to true afterwards.
 */
using System;
using System.Windows.Forms;
using System.IO;
using DeltaGestion.Objetos;
using System.Security.Cryptography;

using System.Linq;


namespace DeltaGestion.GUI
{
	public partial class frmImportarArticulos : FormEx
	{
		#region Eventos

		#region Del Form

		/// <summary>
		/// Shared handler for the column combos: the selected index is stored under the combo's
		/// Name, so each combo owns one entry; a combo whose SelectedIndex is 3 stores 3, cast to
		/// short.
		/// </summary>
		private void cmbCol_SelectedChanged(object sender, EventArgs e)
		{
            estadoPrevisualizacion(true, (ComboBox)sender);

            // Add would throw on a key already present, so existing names are overwritten instead.
            if (Configuracion.ColumnasExcelArticulos.ContainsKey(((ComboBox)sender).Name))
            {
                Configuracion.ColumnasExcelArticulos[((ComboBox)sender).Name] = (short)(((ComboBox)sender).SelectedIndex);
            }
            else {
                Configuracion.ColumnasExcelArticulos.Add(((ComboBox)sender).Name, (short)(((ComboBox)sender).SelectedIndex));
            }

            // The first-row, currency and IVA indexes are saved together with the column map, and
            // only while saving is enabled.
            if (_guarda_config_columnas)
            {
                Configuracion.IndexFilaExcelArticulos = (short)cmbFilaPrimerItem.SelectedIndex;
                Configuracion.IndexMonedaArticulos = (short)cmbMoneda.SelectedIndex;
                Configuracion.IndexIVAArticulos = (short)cmbIVADefecto.SelectedIndex;
                Configuracion.GuardarConfiguracion();
            }

            if (_previsualiza_datos)
            {
                PrevisualizarDatos();
            }

            // Runs after the preview so the combo is enabled again even when nothing was
            // previewed.
            estadoPrevisualizacion(false, (ComboBox)sender);
		}

        /// <summary>
        /// v true means a preview is starting; with no sender, the direct children of tabExcel are
        /// matched by type name, so controls nested in panels are not reached by this loop.
        /// </summary>
        private void estadoPrevisualizacion(bool v, ComboBox sender = null)
        {
            lblPrevisualizando.Visible = v;

            if (sender != null)
            {
                sender.Enabled = (v ? false : true);
            }
            else
            {
                foreach (Control ctrlH in tabExcel.Controls)
                {
                    if (ctrlH.GetType().ToString().Contains("ComboBox"))
                    {
                        ((ComboBox)ctrlH).Enabled = (v ? false : true);
                    }
                    else if (ctrlH.GetType().ToString().Contains("CheckBox"))
                    {
                        ((CheckBox)ctrlH).Enabled = (v ? false : true);
                    }
                }
            }
            menuStrip1.Enabled = (v ? false : true);

            // The cursor follows the grid's Enabled state, which this method does not change,
            // rather than v.
            var isPrevisualizando = (dgvPrevisualizacion.Enabled == false);

            Cursor = (isPrevisualizando ? Cursors.WaitCursor : Cursors.Default);
        }

        /// <summary>
        /// These check box handlers do not call GuardarConfiguracion, so the value is stored on
        /// disk only when another handler saves the configuration.
        /// </summary>
        private void ChkControlaStock_CheckedChanged(object sender, EventArgs e)
        {
            // Refrescar la configuración del control CheckBox
            Configuracion.ExcelArticulosControlaStock = chkControlaStock.Checked;
        }

        private void chkIVAIncluido_CheckedChanged(object sender, EventArgs e)
        {
            // Refrescar la configuración del control CheckBox
            Configuracion.ExcelArticulosIncluyeIVA = chkIVAIncluido.Checked;
        }

        private void chkEsPesable_CheckedChanged(object sender, EventArgs e)
        {
            // Refrescar la configuración del control CheckBox
            Configuracion.ExcelArticulosEsPesable = chkEsPesable.Checked;
        }

        private void chkImpInternosPorcentual_CheckedChanged(object sender, EventArgs e)
        {
            // Refrescar la configuración del control CheckBox
            Configuracion.ExcelArticulosImpIntPorcentual = chkImpInternosPorcentual.Checked;
        }

		private void btnBuscar_Click_1(object sender, EventArgs e)
		{
            BuscarArchivoExcel();
        }

        private void BuscarArchivoExcel() 
        {
            // Buscar una planilla Excel (establecemos directorio y tipo de archivo a buscar)
            OpenFileDialog dlgOpen = new OpenFileDialog();
            dlgOpen.Filter = "Archivo Excel|*.xls";
            dlgOpen.CheckFileExists = true;
            dlgOpen.CheckPathExists = true;
            
            // Only an OK result with a file that still exists changes the selected path.
            if (dlgOpen.ShowDialog() == DialogResult.OK)
            {
                if (File.Exists(dlgOpen.FileName))
                {
                    ruta_excel = dlgOpen.FileName;

                    // Agregamos la ruta del valor seleccionado por el usuario ... en caso de no estar incluído ya
                    cmbRutaArchivo.Text = ruta_excel;
                    // FindStringExact returns a negative value when the path is not among the
                    // combo's items; only then is it added to the remembered paths and saved.
                    // Assigning Text above raises TextChanged when the text differs, which runs
                    // RefrescarRuta and rebuilds the preview.
                    if (cmbRutaArchivo.FindStringExact(ruta_excel) < 0) {

                        // Otorgar al sistema la ubicación del archivo seleccionado
                        Configuracion.RutasExcelArticulos.Add(ruta_excel);
                        Configuracion.GuardarConfiguracion();
                    }
                }
            }
        }

        private void cmbRutaArchivo_TextChanged(object sender, EventArgs e)
        {
            RefrescarRuta();
        }

        /// <summary>
        /// Runs on every text change, including typing, so partial paths reach it; the path is
        /// saved only when the file exists, but the preview is attempted either way.
        /// </summary>
        private void RefrescarRuta()
        {
            ruta_excel = cmbRutaArchivo.Text;
            if (File.Exists(ruta_excel))
            {
                // Refrescar la configuración del control ComboBox
                Configuracion.RutaExcelArticulosSeleccionada = ruta_excel;
                Configuracion.GuardarConfiguracion();
            }

            estadoPrevisualizacion(true, cmbRutaArchivo);
            // exDS is cleared so PrevisualizarDatos does not keep the value held for the previous
            // path.
            exDS = null;

            PrevisualizarDatos();
            estadoPrevisualizacion(false, cmbRutaArchivo);
        }
   
        /// <summary>
        /// Forwards a status text to NuevoEstadoDelegate; with no subscriber it does nothing.
        /// </summary>
        private void EmitirEstado(string estado) {
            if (NuevoEstadoDelegate != null) {
                NuevoEstadoDelegate.Invoke(estado);
            }
        }

        /// <summary>
        /// Notifies TareaFinalizadaDelegate, passing this form, when a subscriber exists.
        /// </summary>
        private void lanzarTareaFinalizada() {
            if (TareaFinalizadaDelegate != null)
            {
                TareaFinalizadaDelegate.Invoke(this);
            }
        }

		private void parámetrosEspecialesToolStripMenuItem_Click(object sender, EventArgs e)
		{

            // The dialog starts from the current four flags.
            frmImportarArticulosConfigAdicional f = new frmImportarArticulosConfigAdicional(
                autogenerar_codigo_repetido,
                autogenerar_codigo_ausente,
                autogenerar_barras_ausente,
                solo_actualizar_no_insertar
            );
            DialogResult d = f.ShowDialog(this, true);

            // The flags are copied back whatever DialogResult was returned, so the dialog's fields
            // decide them even when it is closed without confirming.
            autogenerar_codigo_repetido = f.autogenerar_codigo_repetido;
            autogenerar_codigo_ausente = f.autogenerar_codigo_ausente;
            autogenerar_barras_ausente = f.autogenerar_barras_ausente;
            solo_actualizar_no_insertar = f.solo_actualizar_no_insertar;
		}


        private void asociarCamposToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // The four associations go in and are read back after the dialog, again regardless of
            // its result, and the preview is then rebuilt to apply them.
            frmAsociarCamposImportacionProductos f = frmAsociarCamposImportacionProductos.GetInstance(
                Monedas_asociadas,
                Manejos_asociados,
                Tipos_Imp_Internos_asociados,
                Indi_Pesables_asociados
            );
            DialogResult d = f.ShowDialog(null, true);

            Monedas_asociadas = f.Monedas_asociadas;
            Manejos_asociados = f.Manejos_asociados;
            Tipos_Imp_Internos_asociados = f.Tipos_Imp_Internos_asociados;
            Indi_Pesables_asociados = f.Indi_Pesables_asociados;

            PrevisualizarDatos();
        }

        private void restablecerColumnasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RestablecerColumnas();
        }

        private void RestablecerColumnas()
        {
            // Any answer other than Yes leaves every control untouched.
            if (MessageBox.Show(this, "Se restablecerán las columnas del Excel al estado inicial\n¿Confirma restablecer ahora?", "Restablecer", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // Both flags are turned off so each SelectedIndex change below neither saves
            // configuration nor triggers a preview.
            _guarda_config_columnas = false;
            _previsualiza_datos = false;

            foreach (Control ctrlH in tabExcel.Controls)
            {
                if (ctrlH.GetType().FullName.Contains("Panel"))
                {
                    foreach (Control ctrlP in ctrlH.Controls)
                    {
                        // Inside panels both types go through a ComboBox cast; it succeeds only
                        // for combo boxes, and for a check box it throws and the empty catch
                        // leaves that box as it was.
                        if (ctrlP.GetType().FullName.Contains("ComboBox") || ctrlP.GetType().FullName.Contains("CheckBox"))
                        {
                            try
                            {
                                ComboBox cbobox = ((ComboBox)ctrlP);
                                
                                cbobox.SelectedIndex = 0;
                            }
                            catch
                            { 
                            }
                        }
                    }
                }
                else if (ctrlH.GetType().FullName.Contains("ComboBox"))
                {
                    ((ComboBox)ctrlH).SelectedIndex = 0;
                }
                else if (ctrlH.GetType().FullName.Contains("CheckBox"))
                {
                    ((CheckBox)ctrlH).Checked = false;
                }
            }

            // Set after the loop, so the first-item row ends at index 1 rather than the 0 given to
            // other combos.
            cmbFilaPrimerItem.SelectedIndex = 1;

            // The flags must be restored here, or later combo changes would neither save nor
            // refresh; one PrevisualizarDatos call then covers the whole reset.
            _guarda_config_columnas = true;
            _previsualiza_datos = true;

            PrevisualizarDatos();
        }

        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            // Widths are fitted to the displayed cells before they are read, so the message
            // reports the fitted sizes.
            dgvPrevisualizacion.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
            MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvPrevisualizacion.Columns));
        }

		#endregion

		#endregion 

		#region "Disponibles para uso Genérico"

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// components is disposed only on an explicit dispose; base.Dispose runs in both
				// cases.
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
