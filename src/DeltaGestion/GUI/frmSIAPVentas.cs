/*
 * Exports sales records for a date range into two text files, one for sales and one for aliquots,
 * written to a folder the user picks and keeps in the configuration. GetInstance keeps a single
 * open form and FormClosing clears it. Exportar checks the dates and the folder, then builds both
 * file names with ObtenerNombreExportacion. It then runs the work on a background thread while a
 * modal frmTrabajando is shown. The thread reports progress through the NuevoEstado and
 * TareaFinalizada events, which are wired fresh to that dialog on each export. Only after the
 * dialog closes does the UI thread read the success flag, save the path and open the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmSIAPVentas : FormEx
    {
        /// <summary>
        /// Both events are raised from the export worker thread through EmitirEstado and
        /// lanzarTareaFinalizada, so their handlers run on that thread and not on the UI thread.
        /// </summary>
        public delegate void DelegadoNuevoEstado(string estado);
        public event DelegadoNuevoEstado NuevoEstado = null;
        public delegate void DelegadoTareaFinalizada(object sender);
        public event DelegadoTareaFinalizada TareaFinalizada = null;

        /// <summary>
        /// Single shared form returned by GetInstance; it is reset to null in FormClosing.
        /// </summary>
        private static frmSIAPVentas _instance;

        /// <summary>
        /// Applies the configured control colours unless the defaults are in use, sets the date
        /// pickers through Utils.SetearRangoFechaMesAnterior, and preloads the last saved export
        /// folder.
        /// </summary>
        public frmSIAPVentas()
        {
            InitializeComponent();

            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnExaminarRutaVentas.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnExportar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtRutaExportacion.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            Utils.SetearRangoFechaMesAnterior(dtpDesde, dtpHasta);
            txtRutaExportacion.Text = Configuracion.SIAPExportacionVentas;
        }

        /// <summary>
        /// Creates the form lazily on first call and returns the same object until FormClosing
        /// clears the field, after which a new form is built.
        /// </summary>
        public static frmSIAPVentas GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmSIAPVentas();
            }
            
            return _instance;

        }

        /// <summary>
        /// Shared by the browse button, a double-click on the text box and Enter in the text box; a
        /// chosen folder is saved to the configuration at once, before any export.
        /// </summary>
        private void ExaminarCarpetaExportacion()
        {
            FolderBrowserDialog carpeta = new FolderBrowserDialog();
            try
            {
                carpeta.RootFolder = System.Environment.SpecialFolder.Desktop;
                // The current text is used as the starting folder only when it names an existing
                // directory; otherwise the dialog opens at the Desktop root.
                if (!String.IsNullOrEmpty(txtRutaExportacion.Text))
                {
                    if (System.IO.Directory.Exists(txtRutaExportacion.Text))
                    {
                        carpeta.SelectedPath = txtRutaExportacion.Text;
                    }
                }

                // Only an OK result with a non-empty path changes the setting, so cancelling
                // leaves both the text box and the configuration untouched.
                if (FolderBrowserLauncher.ShowFolderBrowser(carpeta, null) == System.Windows.Forms.DialogResult.OK)
                {
                    if (!String.IsNullOrEmpty(carpeta.SelectedPath))
                    {
                        Configuracion.SIAPExportacionVentas = carpeta.SelectedPath;
                        Configuracion.GuardarConfiguracion();
                        txtRutaExportacion.Text = Configuracion.SIAPExportacionVentas;
                    }
                }
            }
            finally
            {
                if (carpeta != null)
                {
                    carpeta.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread; the three checks below each show a message, move focus and return
        /// before any work starts.
        /// </summary>
        private void Exportar()
        {
            DateTime desde;
            DateTime hasta;
            string ruta_ventas;
            string ruta_alicuotas;
            bool exporto = false;

            // A result of 1 from CompararFechas is treated as Desde being later than Hasta.
            if (Utils.CompararFechas(dtpDesde.Value, dtpHasta.Value) == 1)
            {
                DialogResult resultado = MessageBox.Show("La Fecha Hasta es menor a la Fecha Desde.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dtpHasta.Focus();
                return;
            }

            if (String.IsNullOrEmpty(Utils.obtenerValorElemento(txtRutaExportacion)))
            {
                DialogResult resultado = MessageBox.Show("Debe indicar la ruta de exportación.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtRutaExportacion.Focus();
                return;
            }

            if (!Utils.ComprobarDirectorio(Utils.obtenerValorElemento(txtRutaExportacion)))
            {
                DialogResult resultado = MessageBox.Show("La carpeta de exportación no existe.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtRutaExportacion.Focus();
                return;
            }

            // Clearing both events first means handlers from a previous export's progress dialog
            // are dropped and only the new dialog receives updates.
            NuevoEstado = null;
            TareaFinalizada = null;

            frmTrabajando frmTrabajando = new frmTrabajando("Iniciando exportación...", 0, true);
            NuevoEstado += new DelegadoNuevoEstado(frmTrabajando.actualizarEstado);
            TareaFinalizada += new DelegadoTareaFinalizada(frmTrabajando.tareaFinalizada);

            desde = dtpDesde.Value;
            hasta = dtpHasta.Value;
            // The two paths share folder, CUIT and period and differ only in the file token passed
            // to ObtenerNombreExportacion.
            ruta_ventas = Utils.armarRuta(Utils.obtenerValorElemento(txtRutaExportacion), ObtenerNombreExportacion("REGINFO_CV_VENTAS", desde, hasta));
            ruta_alicuotas = Utils.armarRuta(Utils.obtenerValorElemento(txtRutaExportacion), ObtenerNombreExportacion("REGINFO_CV_VENTAS_ALICUOTAS", desde, hasta));
            exporto = false;

            // The lambda captures desde, hasta, both paths and exporto; exporto is set to true
            // only after ExportarVentas returns without throwing.
            System.Threading.Thread hl = new System.Threading.Thread(delegate()
            {
                System.Threading.Thread.Sleep(500);
                try
                {
                    // recupera remitos automaticamente y sin consultar
                    if (!Configuracion.Parametros.No_recuperar_documentos_electronicos_faltantes)
                    {
                        // UNA VEZ AL DIA CONSULTA LOS DOCUMENTOS ELECTRONICOS FALTANTES
                        if (Utils.CompararFechas(Configuracion.FechaActual, Configuracion.Parametros.Ultima_fecha_correlatividad) > 0)
                        {
                            // Any failure while recovering missing documents is swallowed, so the
                            // export still runs. Ultima_fecha_correlatividad is advanced only when
                            // recovery completes without an exception.
                            try
                            {
                                EmitirEstado("Obteniendo documentos faltantes...");

                                // OBTENGO LOS DOCUMENTOS ELECTRÓNICOS FALTANTES DESDE LA ULTIMA FECHA
                                List<Objetos.Documento> documentos = DocumentoNegocio.ObtenerDocumentosElectronicosFaltantes(Configuracion.Parametros.Ultima_fecha_correlatividad);

                                // SI HAY RESULTADOS
                                if (documentos.Count > 0)
                                {
                                    EmitirEstado("Recuperando remitos faltantes...");

                                    // BUSCA LOS DOCUMENTOS EN AFIP Y LOS INTENTA INGRESAR
                                    int insertados = DocumentoNegocio.ObtenerDocumentosDesdeAFIP(documentos, false, false);
                                } 

                                Configuracion.Parametros.Ultima_fecha_correlatividad = Configuracion.FechaActual;
                                Configuracion.GuardarParametros(false);
                            } catch
                            {}
                        }
                    }

                    EmitirEstado("Exportando...");
                    Objetos.AFIP.SIAP.ExportarVentas(desde, hasta, ruta_ventas, ruta_alicuotas);
                    exporto = true;
                }
                catch (Exception ex)
                {
                    // ex.ToString() includes inner exception text, so the two exchange-application
                    // messages are found even when they are wrapped. Those are shown as they come,
                    // while any other error is formatted into Cadenas.AVISO_ERROR_AFIP with two
                    // line breaks before ex.Message.
                    string mensaje = ex.ToString();

                    if(mensaje.Contains(Intercambio.MENSAJE_APP_CAIDA) || mensaje.Contains(Intercambio.MENSAJE_APP_NO_ENCONTRADA))
                    { 
                        DialogResult aviso = MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    } else
                    {
                        DialogResult aviso = MessageBox.Show(String.Format(Cadenas.AVISO_ERROR_AFIP, Environment.NewLine, Environment.NewLine, ex.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                finally
                {
                    // Runs on success and on failure, so the subscribed dialog's tareaFinalizada
                    // handler is always called.
                    lanzarTareaFinalizada();
                }

                // This runs after the finally block, so completion has already been signalled
                // before the thread aborts itself.
                if (Configuracion.AbortarThreadsFinalizados)
                {
                    System.Threading.Thread.CurrentThread.Abort();
                }
            });

            hl.Start();

            btnExportar.Enabled = true;

            // ShowDialog blocks the UI thread until the progress dialog closes, and only then is
            // exporto read.
            DialogResult resultadoTrabajo = frmTrabajando.ShowDialog(null, true);

            btnExportar.Enabled = true;

            if (exporto)
            {
                // The folder is written back to the configuration only after a successful export.
                Configuracion.SIAPExportacionVentas = txtRutaExportacion.Text;
                Configuracion.GuardarConfiguracion();

                DialogResult aviso = MessageBox.Show("SIAP ventas exportado con éxito.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                if (Directory.Exists(Configuracion.SIAPExportacionVentas))
                {
                    Utils.AbrirCarpetaEnExplorador(Configuracion.SIAPExportacionVentas);
                }
            }
        }

        private void btnExaminarRutaVentas_Click(object sender, EventArgs e)
        {
            ExaminarCarpetaExportacion();
        }

        private void btnExportar_Click(object sender, EventArgs e)
        {
            Exportar();
        }

        private void frmSIAPVentas_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        private void txtRutaVentas_DoubleClick(object sender, EventArgs e)
        {
            ExaminarCarpetaExportacion();
        }

        /// <summary>
        /// On Enter, Handled is set to the opposite of what SucedeTabulador returns. The folder
        /// dialog opens only if the box holds text.
        /// </summary>
        private void txtRutaVentas_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToInt32(e.KeyChar) == (int)Keys.Enter)
            {
                e.Handled = !txtRutaExportacion.SucedeTabulador();

                if (!String.IsNullOrEmpty(Utils.obtenerValorElemento(txtRutaExportacion)))
                {
                    ExaminarCarpetaExportacion();
                }
            }
        }

        /// <summary>
        /// Builds "REGAFIP-" + CUIT + "-" + archivo + "_" + period + ".txt". The two checks below
        /// compare the same desde and hasta strings.
        /// </summary>
        private String ObtenerNombreExportacion(String archivo, DateTime desde, DateTime hasta)
        {
            String fechaDesde = desde.ToString("ddMMyyyy", System.Globalization.CultureInfo.InvariantCulture);
            String ddMMyyyy = desde.ToString("ddMMyyyy", System.Globalization.CultureInfo.InvariantCulture);
            String fechaHasta = hasta.ToString("ddMMyyyy", System.Globalization.CultureInfo.InvariantCulture);
            String ddMMyyyyHasta = hasta.ToString("ddMMyyyy", System.Globalization.CultureInfo.InvariantCulture);

            string nombreExportacion = string.Empty;

            // When both pickers fall on the same day, the period is that ddMMyyyy date written
            // twice around "_".
            if (fechaDesde == fechaHasta && ddMMyyyy == ddMMyyyyHasta)
            {
                nombreExportacion = String.Concat(fechaDesde, "_", ddMMyyyy);
            }
            else
            {
                if (ddMMyyyy == ddMMyyyyHasta)
                {
                    string[] fechas = { fechaDesde, "_al_", fechaHasta, "_", ddMMyyyy };
                    nombreExportacion = String.Concat(fechas);
                }
                else
                {
                    // For different days, each moment is written as ddMMyyyyHHmmssffff, down to
                    // ten-thousandths of a second, and the two are joined by "_al_".
                    nombreExportacion = String.Concat(desde.ToString("ddMMyyyyHHmmssffff", System.Globalization.CultureInfo.InvariantCulture), "_al_", hasta.ToString("ddMMyyyyHHmmssffff", System.Globalization.CultureInfo.InvariantCulture));
                }
            }

            string[] resultado = { "REGAFIP-", Configuracion.Parametros.Cuit.ToString(), "-", archivo, "_", nombreExportacion, ".txt" };
            return String.Concat(resultado);
        }

        /// <summary>
        /// Does nothing when no handler is subscribed. It is called from the worker thread with the
        /// text the progress dialog should show.
        /// </summary>
        private void EmitirEstado(string estado)
        {
            if (NuevoEstado != null)
            {
                NuevoEstado(estado);
            }
        }

        /// <summary>
        /// Passes null as the sender. It is called from the worker thread's finally block once the
        /// export attempt ends.
        /// </summary>
        private void lanzarTareaFinalizada()
        {
            if (TareaFinalizada != null)
            {
                TareaFinalizada(null);
            }
        }

        /// <summary>
        /// Texts of the errors of the AFIP exchange that are shown to the user as they come: the
        /// service application is down or was not found.
        /// </summary>
        private static class Intercambio
        {
            public const string MENSAJE_APP_CAIDA = "La aplicación de intercambio no responde";
            public const string MENSAJE_APP_NO_ENCONTRADA = "No se encontró la aplicación de intercambio";
        }
    }
}
