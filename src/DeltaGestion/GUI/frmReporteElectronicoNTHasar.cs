/*
 * Exports a fiscal printer's electronic report for a chosen date range into a chosen folder, with
 * one shared form open at a time. The constructor defaults the range to the week before the
 * current one and loads the saved export path. GetInstance reuses that form until FormClosing
 * clears it. ObtenerReporte validates the inputs, wires the printer's status and completion events
 * to a progress form and to this form, disables the buttons and runs the export on a background
 * thread. Impresora_TareaFinalizada re-enables the buttons, and ExaminarRuta picks and saves the
 * export folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DeltaGestion.Objetos.AFIP;
using System.Threading;

namespace DeltaGestion.GUI {
	public partial class frmReporteElectronicoNTHasar : Form {
		String ruta_exportacion = String.Empty;
		Objetos.PuntoVenta punto_venta;
		private static frmReporteElectronicoNTHasar _instance;

		/// <summary>
		/// Options passed to the printer task: the program has no manual lock of the fiscal
		/// printers and no printer emulation, so both are off.
		/// </summary>
		private static class VariablesGlobales {
			public static readonly bool BloqueoManualImpresorasFiscales = false;
			public static readonly bool EmularImpresora = false;
		}

		public frmReporteElectronicoNTHasar() {
			InitializeComponent();

			// Starts seven days before the Monday week start, and the end is six days after that:
			// if the week starts on day 10, the range runs from day 3 to day 9.
			dtpDesde.Value = Configuracion.FechaActual.StartOfWeek(DayOfWeek.Monday).AddDays(-7);
			dtpHasta.Value = dtpDesde.Value.AddDays(6);
			txtInfo.Text = System.Text.Encoding.UTF8.GetString(Properties.Resources.ayuda_general).Trim();

            txtRutaExportacion.Text = Configuracion.RutaReporteElectronicoFiscal;

            // Every U+FEFF character in the text becomes a space, not only the leading one that
            // triggers the check.
            if (txtInfo.Text.IndexOf('\uFEFF') == 0) {
                txtInfo.Text = txtInfo.Text.Replace('\uFEFF', ' ');
            }
		}

		public frmReporteElectronicoNTHasar(Objetos.PuntoVenta pventa) : this() {
			punto_venta = pventa;
		}

        public static frmReporteElectronicoNTHasar GetInstance() {
            if (_instance == null) {
                _instance = new frmReporteElectronicoNTHasar();
            }

            return _instance;
        }

        /// <summary>
        /// When a form already exists, pventa is ignored and the existing form keeps the point of
        /// sale it was built with, which is null if the parameterless overload built it.
        /// </summary>
        public static frmReporteElectronicoNTHasar GetInstance(Objetos.PuntoVenta pventa) {
            if (_instance == null) {
                _instance = new frmReporteElectronicoNTHasar(pventa);
            }

            return _instance;
        }

        private void frmReporteElectronicoNTHasar_Shown(object sender, EventArgs e) {
			// Without a point of sale, the form warns and closes, though the Focus calls below
			// still run.
			if(punto_venta == null) {
				DialogResult resultado = MessageBox.Show(Properties.Resources.ordenes_sin_punto_venta,
							Properties.Resources.delta, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				Close();
			}

			txtInfo.Focus();
			btnObtenerReporte.Focus();
		}

		private void frmReporteElectronicoNTHasar_FormClosing(object sender, FormClosingEventArgs e) {
            // Clearing the shared reference lets the next GetInstance call build a new form.
            _instance = null;
        }

		private void btnObtenerReporte_Click(object sender, EventArgs e) {
			ObtenerReporte();
		}

		private void ObtenerReporte() {
			if(String.IsNullOrEmpty(txtRutaExportacion.Text)) {
				DialogResult resultado = MessageBox.Show(Properties.Resources.error_ruta_exportacion_no_seleccionada,
							Properties.Resources.delta, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Compares the full DateTime values, so the time of day counts as well as the date.
			if(dtpDesde.Value == dtpHasta.Value) {
				DialogResult resultado = MessageBox.Show(Properties.Resources.error_fecha_x_desde_y_hasta_coinciden,
							Properties.Resources.delta, MessageBoxButtons.OK, MessageBoxIcon.Error);
				bool enfocado = dtpHasta.Focus();
				return;
			}

			if(!Utils.ComprobarDirectorio(txtRutaExportacion.Text)) {
				DialogResult resultado = MessageBox.Show(Properties.Resources.error_carpeta_no_existe,
							Properties.Resources.delta, MessageBoxButtons.OK, MessageBoxIcon.Error);
				bool enfocado = txtRutaExportacion.Focus();
				return;
			}

			// Saves the path in a field so the worker thread uses the value from the moment of the
			// click.
			this.ruta_exportacion = txtRutaExportacion.Text;

			ImpresoraFiscal impresora = new ImpresoraFiscal(punto_venta, this, VariablesGlobales.BloqueoManualImpresorasFiscales, VariablesGlobales.EmularImpresora);
			frmTrabajando frmTrabajando = new frmTrabajando(Properties.Resources.trabajando, 1, VariablesGlobales.BloqueoManualImpresorasFiscales);
			impresora.NuevoEstado += new DeltaGestion.Objetos.AFIP.ImpresoraFiscal.DelegadoNuevoEstado(frmTrabajando.actualizarEstado);
			impresora.TareaFinalizada += new DeltaGestion.Objetos.AFIP.ImpresoraFiscal.DelegadoTareaFinalizada(frmTrabajando.tareaFinalizada);
			// Both the progress form and this form listen for completion, and only this form's
			// handler restores the buttons and cursor.
			impresora.TareaFinalizada += Impresora_TareaFinalizada;
			Cursor.Current = Cursors.WaitCursor;
			this.btnExaminarRuta.Enabled = false;
			this.btnObtenerReporte.Enabled = false;
			Application.DoEvents();
			frmTrabajando.Show();

			// Both the success and the error message boxes are shown from this worker thread, and
			// the folder opens only after a successful export.
			new Thread(delegate() {
				try {
					impresora.ObtenerReporteSemanal(dtpDesde.Value, dtpHasta.Value, ruta_exportacion);
					DialogResult res = MessageBox.Show(Properties.Resources.notificacion_reporte_electronico__exportado_con_exito,
							Properties.Resources.delta, MessageBoxButtons.OK, MessageBoxIcon.Information);
					Utils.AbrirCarpetaEnExplorador(ruta_exportacion);
				} catch(Exception ex) {
					DialogResult resulta = MessageBox.Show(Properties.Resources.error_reporte_electronico_exportado + Environment.NewLine + Environment.NewLine + ex.Message,
							Properties.Resources.delta, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				if(Configuracion.AbortarThreadsFinalizados) {
					Thread.CurrentThread.Abort();
				}
			}).Start();
		}

		private void Impresora_TareaFinalizada(object sender) {
			// The completion handler may run on the worker thread, so the cursor and button
			// changes are sent to the UI thread through Invoke.
			Invoke(new MethodInvoker(delegate () {
				Cursor.Current = Cursors.Default;
				this.btnExaminarRuta.Enabled = true;
				this.btnObtenerReporte.Enabled = true;
			}));
		}

		private void btnExaminarRuta_Click(object sender, EventArgs e) {
			ExaminarRuta();
		}

		private void ExaminarRuta() {
			using (FolderBrowserDialog dlg = new FolderBrowserDialog()) {
				dlg.RootFolder = Environment.SpecialFolder.Desktop;

				if (!String.IsNullOrEmpty(txtRutaExportacion.Text)) {
					if (Directory.Exists(txtRutaExportacion.Text)) {
						dlg.SelectedPath = txtRutaExportacion.Text;
					}
				}

				if (FolderBrowserLauncher.ShowFolderBrowser(dlg, null) == DialogResult.OK) {
					if (!String.IsNullOrEmpty(dlg.SelectedPath)) {
						// The chosen path is stored and saved in the configuration before it is
						// shown, so the next form starts with it.
						Configuracion.RutaReporteElectronicoFiscal = dlg.SelectedPath;
						Configuracion.GuardarConfiguracion();
                        txtRutaExportacion.Text = Configuracion.RutaReporteElectronicoFiscal;
                    }
				}
			}
		}
	}
}
