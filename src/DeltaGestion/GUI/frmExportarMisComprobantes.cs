/*
 * A dialog that takes a date range and a destination folder, then calls AFIPMisComprobantes to
 * export issued or received records to a generated file in that folder. The constructor fixes the
 * export kind and preloads the dates and the saved folder. Exportar checks the input, then runs
 * the work on a background thread while a modal frmTrabajando shows progress. The worker reaches
 * that dialog only through the NuevoEstado and TareaFinalizada events. Before exporting, the
 * worker may recover missing electronic documents, and the chosen folder is written back to
 * Configuracion.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using DeltaGestion.Objetos;
using DeltaGestion.Objetos.AFIP;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Formulario para exportar comprobantes desde/hasta una fecha determinada
    /// </summary>
    public class frmExportarMisComprobantes : FormEx
    {
        /// <summary>
        /// "0" selects issued records and "1" received ones. Any other value adds no title suffix
        /// and makes the worker call neither export method.
        /// </summary>
        private string tipo_exportacion = "0";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbxHasta;
        private System.Windows.Forms.DateTimePicker dtpHasta;
        private System.Windows.Forms.Button btnExportar;
        private System.Windows.Forms.GroupBox gbxDesde;
        private System.Windows.Forms.DateTimePicker dtpDesde;
        private System.Windows.Forms.GroupBox gbxRutaExportación;
        private System.Windows.Forms.Button btnExaminarRutaVentas;
        private TextBoxEx txtRutaExportacion;

        public frmExportarMisComprobantes(string tipo_exportacion)
        {
            InitializeComponent();
            this.tipo_exportacion = tipo_exportacion;

            this.ControlBox = true;
            // Presets both pickers through this helper before the saved folder is loaded into the
            // path box.
            Utils.SetearRangoFechaMesAnterior(dtpDesde, dtpHasta);
            txtRutaExportacion.Text = Configuracion.MisComprobantesAFIPRutaExportacion;

            if (tipo_exportacion == "0")
            {
                this.Text += " Emitidos";
                btnExportar.Text += " Emitidos";
            }
            else if (tipo_exportacion == "1")
            {
                this.Text += " Recibidos";
                btnExportar.Text += " Recibidos";
            }

            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnExaminarRutaVentas.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnExportar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
        }

        #region Delegados

        public delegate void DelegadoNuevoEstado(string estado);
        public event DelegadoNuevoEstado NuevoEstado;

        public delegate void DelegadoTareaFinalizada(object sender);
        public event DelegadoTareaFinalizada TareaFinalizada;

        #endregion

        #region Métodos estáticos

        /// <summary>
        /// Returns a new form on every call; nothing is cached.
        /// </summary>
        public static frmExportarMisComprobantes GetInstance(string tipo_exportacion)
        {
            return new frmExportarMisComprobantes(tipo_exportacion);
        }

        #endregion

        #region Métodos privados

        /// <summary>
        /// The dialog starts at the current path only if that directory exists. On OK with a
        /// non-empty selection the path is saved to configuration at once, and on cancel nothing
        /// changes.
        /// </summary>
        private void ExaminarCarpetaExportacion()
        {
            using (System.Windows.Forms.FolderBrowserDialog fb = new System.Windows.Forms.FolderBrowserDialog())
            {
                fb.RootFolder = Environment.SpecialFolder.MyDocuments;
                if (!string.IsNullOrEmpty(txtRutaExportacion.Text))
                {
                    if (Directory.Exists(txtRutaExportacion.Text))
                        fb.SelectedPath = txtRutaExportacion.Text;
                }
                if (fb.ShowFolderBrowser() == System.Windows.Forms.DialogResult.OK &&
                    !string.IsNullOrEmpty(fb.SelectedPath))
                {
                    Configuracion.MisComprobantesAFIPRutaExportacion = fb.SelectedPath;
                    Configuracion.GuardarConfiguracion();
                    txtRutaExportacion.Text = Configuracion.MisComprobantesAFIPRutaExportacion;
                }
            }
        }

        private void Exportar()
        {
            if (dtpDesde.Value > dtpHasta.Value)
            {
                MessageBox.Show(this, "La fecha inicial no puede ser mayor a la final", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dtpHasta.Focus();
                return;
            }

            if (string.IsNullOrEmpty(txtRutaExportacion.Text))
            {
                MessageBox.Show(this, "Debe configurar la ruta de exportación.", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtRutaExportacion.Focus();
                return;
            }

            if (!Utils.ComprobarDirectorio(txtRutaExportacion.Text))
            {
                MessageBox.Show(this, "El directorio ingresado es inválido. Verifique si existe.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtRutaExportacion.Focus();
                return;
            }

            // Clearing both events first keeps handlers from an earlier run's progress dialog from
            // also receiving this run's notifications; without it each click would add another
            // subscriber.
            NuevoEstado = null;
            TareaFinalizada = null;

            var tt = new frmTrabajando("Exportando Comprobantes...", 0, false);
            NuevoEstado += tt.actualizarEstado;
            TareaFinalizada += tt.tareaFinalizada;

            // Captured so the worker thread can show its error message on the UI thread through
            // Invoke.
            var origen = this;

            // All control values, including the file name, are read here on the UI thread before
            // the thread starts, so the name's time part reflects the click.
            var desde = dtpDesde.Value;
            var hasta = dtpHasta.Value;
            var ruta_exportacion = Path.Combine(txtRutaExportacion.Text, ObtenerNombreExportacion(desde, hasta));
            // Set by the worker and read only after the modal dialog returns. It is assigned
            // before the finally block raises TareaFinalizada.
            var exporto = false;

            new System.Threading.Thread(() =>
            {
                System.Threading.Thread.Sleep(100);

                try
                {
                    // Recovery runs only when the parameter allows it and the current date is past
                    // the last check date. Any failure here is swallowed so the export still runs.
                    // The date is not advanced on failure because the assignment is inside the
                    // try.
                    if (!Configuracion.Parametros.No_recuperar_documentos_electronicos_faltantes)
                    {
                        if (Configuracion.FechaActual > Configuracion.Parametros.Ultima_fecha_correlatividad)
                        {
                            try
                            {
                                EmitirEstado("Documentos electrónicos faltantes...");
                                var documentos_elec_faltantes = DocumentoNegocio.ObtenerDocumentosElectronicosFaltantes(Configuracion.Parametros.Ultima_fecha_correlatividad);
                                if (documentos_elec_faltantes.Count > 0)
                                {
                                    EmitirEstado("Importando Documentos Electrónicos desde AFIP...");
                                    DocumentoNegocio.ObtenerDocumentosDesdeAFIP(documentos_elec_faltantes);
                                }

                                // After this, the block is skipped until FechaActual moves past
                                // the stored date, so recovery runs at most once per current date.
                                Configuracion.Parametros.Ultima_fecha_correlatividad = Configuracion.FechaActual;
                                Configuracion.GuardarParametros(true);
                            }
                            catch
                            {
                            }
                        }
                    }

                    EmitirEstado("Exportando...");
                    // The local copy shadows the field of the same name.
                    var tipo_exportacion = this.tipo_exportacion;
                    if (tipo_exportacion == "0")
                    {
                        AFIPMisComprobantes.ExportarEmitidos(desde, hasta, ruta_exportacion);
                    }
                    else if (tipo_exportacion == "1")
                    {
                        AFIPMisComprobantes.ExportarRecibidos(desde, hasta, ruta_exportacion);
                    }
                    exporto = true;
                }
                catch (Exception ex)
                {
                    try
                    {
                        // The outer try swallows any failure of Invoke itself, so the worker does
                        // not end with an unhandled exception.
                        origen.Invoke(new MethodInvoker(() =>
                        {
                            var origen_error = ex.Source;
                            // Exceptions whose Source is either of these two values show only
                            // their own message; all others get a generic prefix.
                            if (origen_error == "71079" || origen_error == "72443")
                            {
                                MessageBox.Show(origen, ex.Message, "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else
                            {
                                MessageBox.Show(origen, "Error al exportar los comprobantes." + Environment.NewLine + Environment.NewLine + ex.Message, "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }));
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    // Raised on success and on failure alike, so the progress dialog always gets
                    // its completion notice.
                    lanzarTareaFinalizada();
                }

                // Whether the worker aborts itself after finishing depends only on this
                // configuration flag.
                if (Configuracion.AbortarThreadsFinalizados)
                    System.Threading.Thread.CurrentThread.Abort();
            }).Start();

            // The button stays disabled while tt.ShowDialog runs and is re-enabled after it
            // returns.
            btnExportar.Enabled = false;
            tt.ShowDialog(null, false);
            btnExportar.Enabled = true;

            // Only a successful run saves the path, reports success and opens the folder, and the
            // folder opens only if it still exists.
            if (exporto)
            {
                Configuracion.MisComprobantesAFIPRutaExportacion = txtRutaExportacion.Text;
                Configuracion.GuardarConfiguracion();
                MessageBox.Show("Los comprobantes se exportaron correctamente.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (Directory.Exists(Configuracion.MisComprobantesAFIPRutaExportacion))
                    Utils.AbrirCarpetaEnExplorador(Configuracion.MisComprobantesAFIPRutaExportacion);
            }
        }

        #endregion

        #region Controladores de Eventos Generados

        private void btnExaminarRutaVentas_Click(object sender, EventArgs e)
        {
            ExaminarCarpetaExportacion();
        }

        private void btnExportar_Click(object sender, EventArgs e)
        {
            Exportar();
        }

        private void txtRutaVentas_DoubleClick(object sender, EventArgs e)
        {
            ExaminarCarpetaExportacion();
        }

        /// <summary>
        /// Space is always swallowed in the path box. It opens the folder browser only when the box
        /// is empty, so the key never inserts a space.
        /// </summary>
        private void txtRutaVentas_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Space) 
            {
                e.Handled = true; 
                if (string.IsNullOrEmpty(txtRutaExportacion.Text))
                    ExaminarCarpetaExportacion();
            }
        }

        #endregion

        #region Métodos privados

        /// <summary>
        /// Builds MC_{kind}_{epoch tail}_{Cuit}_{ddMMyyyy}_{HHmm} with no extension. For example,
        /// epoch 1712345678 keeps its last eight digits "12345678" and kind "1" gives "RECIBIDOS",
        /// so the name is "MC_RECIBIDOS_12345678_" followed by the Cuit, the date and the time. The
        /// date part comes from Configuracion.FechaActual, while the time part comes from
        /// DateTime.Now.
        /// </summary>
        private string ObtenerNombreExportacion(DateTime desde, DateTime hasta)
        {
            var epoch = Utils.GetCurrentEpochTime();
            var minute = Convert.ToString(epoch);
            if (!string.IsNullOrWhiteSpace(minute))
            {
                // A value of eight digits or fewer is kept whole.
                if (minute.Length > 8)
                    minute = minute.Substring(minute.Length - 8);
            }
            var cuit = Convert.ToString(Configuracion.Parametros.Cuit);
            var fecha_act = Configuracion.FechaActual.ToString("ddMMyyyy", CultureInfo.InvariantCulture) + "_" + DateTime.Now.ToString("HHmm", CultureInfo.InvariantCulture);
            var tipo_exportacion = "EMITIDOS";
            if (this.tipo_exportacion == "1")
                tipo_exportacion = "RECIBIDOS";
            return string.Format("MC_{0}_{1}_{2}_{3}", tipo_exportacion, minute, cuit, fecha_act);
        }

        #region Métodos delegados

        /// <summary>
        /// Called from the worker thread, so subscribed handlers run on that thread. When nothing
        /// is subscribed the call does nothing.
        /// </summary>
        private void EmitirEstado(string estado)
        {
            if (NuevoEstado != null)
                NuevoEstado(estado);
        }

        /// <summary>
        /// Passes null as the sender. When nothing is subscribed the call does nothing.
        /// </summary>
        private void lanzarTareaFinalizada()
        {
            if (TareaFinalizada != null)
                TareaFinalizada(null);
        }

        #endregion

        #endregion

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then defers to the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the Desde and Hasta pickers, the path box with its browse button, and the
        /// export button. It also wires the double-click and key-press handlers on
        /// txtRutaExportacion.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportarMisComprobantes));
            this.gbxHasta = new System.Windows.Forms.GroupBox();
            this.dtpHasta = new System.Windows.Forms.DateTimePicker();
            this.gbxDesde = new System.Windows.Forms.GroupBox();
            this.dtpDesde = new System.Windows.Forms.DateTimePicker();
            this.gbxRutaExportación = new System.Windows.Forms.GroupBox();
            this.btnExaminarRutaVentas = new System.Windows.Forms.Button();
            this.txtRutaExportacion = new TextBoxEx();
            this.btnExportar = new System.Windows.Forms.Button();
            this.gbxHasta.SuspendLayout();
            this.gbxDesde.SuspendLayout();
            this.gbxRutaExportación.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxHasta
            // 
            this.gbxHasta.Controls.Add(this.dtpHasta);
            this.gbxHasta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxHasta.Location = new System.Drawing.Point(158, 12);
            this.gbxHasta.Name = "gbxHasta";
            this.gbxHasta.Size = new System.Drawing.Size(140, 50);
            this.gbxHasta.TabIndex = 1;
            this.gbxHasta.TabStop = false;
            this.gbxHasta.Text = "Hasta";
            // 
            // dtpHasta
            // 
            this.dtpHasta.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHasta.Location = new System.Drawing.Point(15, 19);
            this.dtpHasta.Name = "dtpHasta";
            this.dtpHasta.Size = new System.Drawing.Size(110, 20);
            this.dtpHasta.TabIndex = 0;
            this.dtpHasta.Tag = "";
            // 
            // gbxDesde
            // 
            this.gbxDesde.Controls.Add(this.dtpDesde);
            this.gbxDesde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxDesde.Location = new System.Drawing.Point(12, 12);
            this.gbxDesde.Name = "gbxDesde";
            this.gbxDesde.Size = new System.Drawing.Size(140, 50);
            this.gbxDesde.TabIndex = 0;
            this.gbxDesde.TabStop = false;
            this.gbxDesde.Text = "Desde";
            // 
            // dtpDesde
            // 
            this.dtpDesde.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDesde.Location = new System.Drawing.Point(15, 19);
            this.dtpDesde.Name = "dtpDesde";
            this.dtpDesde.Size = new System.Drawing.Size(110, 20);
            this.dtpDesde.TabIndex = 0;
            this.dtpDesde.Tag = "";
            // 
            // gbxRutaExportación
            // 
            this.gbxRutaExportación.Controls.Add(this.btnExaminarRutaVentas);
            this.gbxRutaExportación.Controls.Add(this.txtRutaExportacion);
            this.gbxRutaExportación.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxRutaExportación.Location = new System.Drawing.Point(12, 68);
            this.gbxRutaExportación.Name = "gbxRutaExportación";
            this.gbxRutaExportación.Size = new System.Drawing.Size(286, 50);
            this.gbxRutaExportación.TabIndex = 2;
            this.gbxRutaExportación.TabStop = false;
            this.gbxRutaExportación.Text = "Ruta de exportación";
            // 
            // btnExaminarRutaVentas
            // 
            this.btnExaminarRutaVentas.Location = new System.Drawing.Point(246, 17);
            this.btnExaminarRutaVentas.Margin = new System.Windows.Forms.Padding(0);
            this.btnExaminarRutaVentas.Name = "btnExaminarRutaVentas";
            this.btnExaminarRutaVentas.Size = new System.Drawing.Size(30, 23);
            this.btnExaminarRutaVentas.TabIndex = 1;
            this.btnExaminarRutaVentas.Text = "...";
            this.btnExaminarRutaVentas.UseVisualStyleBackColor = true;
            this.btnExaminarRutaVentas.Click += new System.EventHandler(this.btnExaminarRutaVentas_Click);
            // 
            // txtRutaExportacion
            // 
            this.txtRutaExportacion.LastControlForm = true;
            this.txtRutaExportacion.Location = new System.Drawing.Point(15, 19);
            this.txtRutaExportacion.Name = "txtRutaExportacion";
            this.txtRutaExportacion.Size = new System.Drawing.Size(225, 20);
            this.txtRutaExportacion.TabIndex = 0;
            this.txtRutaExportacion.DoubleClick += new System.EventHandler(this.txtRutaVentas_DoubleClick);
            this.txtRutaExportacion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRutaVentas_KeyPress);
            // 
            // btnExportar
            // 
            this.btnExportar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportar.Image = DeltaGestion.Properties.Resources.exportar32x32;
            this.btnExportar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExportar.Location = new System.Drawing.Point(158, 124);
            this.btnExportar.Name = "btnExportar";
            this.btnExportar.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnExportar.Size = new System.Drawing.Size(140, 40);
            this.btnExportar.TabIndex = 3;
            this.btnExportar.Text = "Exportar";
            this.btnExportar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExportar.UseVisualStyleBackColor = true;
            this.btnExportar.Click += new System.EventHandler(this.btnExportar_Click);
            // 
            // frmExportarMisComprobantes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(310, 176);
            this.Controls.Add(this.gbxRutaExportación);
            this.Controls.Add(this.gbxHasta);
            this.Controls.Add(this.btnExportar);
            this.Controls.Add(this.gbxDesde);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExportarMisComprobantes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Exportar a Mis Comprobantes";
            this.gbxHasta.ResumeLayout(false);
            this.gbxDesde.ResumeLayout(false);
            this.gbxRutaExportación.ResumeLayout(false);
            this.gbxRutaExportación.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
