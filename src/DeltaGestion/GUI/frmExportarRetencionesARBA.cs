/*
 * Shows a form where the user picks a month, year, period, batch number and target folder, then
 * writes an ARBA withholdings file through ARBA.ExportarRetenciones on a background thread. The
 * form is reached through GetInstance, which keeps one shared instance until the form closes. When
 * the form is first shown, armarPeriodos fills the period combo and preselects month and year from
 * the day of the month. Exportar checks the inputs, works out the date range and asks for
 * confirmation. It then wires the NuevoEstado and TareaFinalizada events to a frmTrabajando
 * dialog, starts the worker and blocks on that dialog; afterwards it saves the folder and offers
 * to open it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.IO;

using DeltaGestion.Objetos.AFIP;
using Periodo = DeltaGestion.Objetos.AFIP.ARBA.Periodo;


namespace DeltaGestion.GUI
{
    public class frmExportarRetencionesARBA : FormEx
    {
        /// <summary>
        /// Shared instance handed out by GetInstance; FormClosing sets it back to null so the next
        /// call builds a fresh form.
        /// </summary>
        private static frmExportarRetencionesARBA _instance;
        /// <summary>
        /// Month names in calendar order: index i is month i + 1, as meses[Month - 1] and
        /// cmbMes.SelectedIndex + 1 both assume.
        /// </summary>
        private List<string> meses = Utils.ObtenerMesesDelAño();
        /// <summary>
        /// Selecting by FechaActual.Year (an int) only matches if these items are ints as well.
        /// </summary>
        private List<int> anos = Utils.ObtenerAnosCercanos();

        public frmExportarRetencionesARBA()
        {
            InitializeComponent();

            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnExaminarRuta.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnExportar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            // The folder shown at start is the last one saved to
            // Configuracion.ARBAExportacionRetenciones.
            txtRutaExportacion.Text = Configuracion.ARBAExportacionRetenciones;

            cmbMes.InsertarItems(meses);
            cmbAno.InsertarItems(anos);

            // Initial month and year; when the form is shown, armarPeriodos(true) may move the
            // month back one.
            cmbAno.SelectedItem = Configuracion.FechaActual.Year;
            cmbMes.SelectedItem = meses[Configuracion.FechaActual.Month - 1];

            txtLote.Text = "1";
        }

        /// <summary>
        /// Lazily creates the form and returns that same object on every call until it is closed.
        /// </summary>
        public static frmExportarRetencionesARBA GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmExportarRetencionesARBA();
            }

            return _instance;
        }

        private void frmExportarRetencionesARBA_Shown(object sender, EventArgs e)
        {
            // Fills the period combo and, with true, also resets month and year from the current
            // day.
            armarPeriodos(true);

            // Subscribed only after the combo is filled and preselected, so those initial
            // selection changes do not reach the handler.
            cmbQuincena.SelectedValueChanged += new EventHandler(CmbPeriodo_SelectedValueChanged);
        }

        private void CmbPeriodo_SelectedValueChanged(object sender, EventArgs e)
        {
        }

        public delegate void DelegadoNuevoEstado(string estado);
        public delegate void DelegadoTareaFinalizada(object sender);
        /// <summary>
        /// Backing fields for the two events; Exportar sets both to null before each run so only
        /// the current progress dialog is subscribed.
        /// </summary>
        private DelegadoNuevoEstado nuevoEstado;
        private DelegadoTareaFinalizada tareaFinalizada;

        /// <summary>
        /// Custom accessors keep the delegate in nuevoEstado so EmitirEstado can invoke it
        /// directly.
        /// </summary>
        public event DelegadoNuevoEstado NuevoEstado
        {
            add { nuevoEstado = (DelegadoNuevoEstado)Delegate.Combine(nuevoEstado, value); }
            remove { nuevoEstado = (DelegadoNuevoEstado)Delegate.Remove(nuevoEstado, value); }
        }

        public event DelegadoTareaFinalizada TareaFinalizada
        {
            add { tareaFinalizada = (DelegadoTareaFinalizada)Delegate.Combine(tareaFinalizada, value); }
            remove { tareaFinalizada = (DelegadoTareaFinalizada)Delegate.Remove(tareaFinalizada, value); }
        }

        private void frmExportarRetencionesARBA_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        /// <summary>
        /// Display and value members are Value and Key, so ObtenerPeriodos is expected to yield
        /// key/value pairs. If the day is 15 or earlier it selects SegundaQuincena and the previous
        /// month; otherwise it selects PrimeraQuincena and the current month. For example, on the
        /// 10th the previous month is chosen, and on the 20th the current one.
        /// </summary>
        private void armarPeriodos(bool autosetear_fechas = false)
        {
            // Exportar compares the same local to the same constant; only the matching branch does
            // any work.
            int version_actual = 20180102;
            cmbQuincena.DisplayMember = "Value";
            cmbQuincena.ValueMember = "Key";

            if (version_actual == 20180102)
            {
                List<Periodo> periodos = new List<Periodo>();
                periodos.Add(Periodo.Mensual);
                cmbQuincena.InsertarItems(ARBA.ObtenerPeriodos(periodos).ToList());
                if (Configuracion.FechaActual.Day <= 15)
                {
                    cmbQuincena.SelectedValue = Periodo.SegundaQuincena;
                    if (autosetear_fechas)
                    {
                        SetearFechaMesPasado();
                    }
                }
                else
                {
                    cmbQuincena.SelectedValue = Periodo.PrimeraQuincena;
                    if (autosetear_fechas)
                    {
                        SetearFechaMesActual();
                    }
                }
            }
        }

        private void SetearFechaMesActual()
        {
            cmbMes.SelectedItem = meses[Configuracion.FechaActual.Month - 1];
            cmbAno.SelectedItem = Configuracion.FechaActual.Year;
        }

        /// <summary>
        /// Moves the month back one and adjusts the year only when the current month is January, so
        /// that January yields December of the previous year.
        /// </summary>
        private void SetearFechaMesPasado()
        {
            DateTime mes_pasado = Configuracion.FechaActual.AddMonths(-1);
            cmbMes.SelectedItem = meses[mes_pasado.Month - 1];
            cmbAno.SelectedItem = Configuracion.FechaActual.Year;
            if (Configuracion.FechaActual.Month == 1)
            {
                cmbAno.SelectedItem = Configuracion.FechaActual.AddYears(-1).Year;
            }
        }

        /// <summary>
        /// Opens the folder browser at the current path when that path exists. On OK with a
        /// non-empty choice, it saves the folder to Configuracion right away, before any export,
        /// and shows it in the text box.
        /// </summary>
        private void ExaminarCarpetaExportacion()
        {
            using (FolderBrowserDialog examinar = new FolderBrowserDialog())
            {
                examinar.RootFolder = Environment.SpecialFolder.Desktop;
                if (!Utils.Vacio(txtRutaExportacion.Text))
                {
                    if (Directory.Exists(txtRutaExportacion.Text))
                    {
                        examinar.SelectedPath = txtRutaExportacion.Text;
                    }
                }

                if (FolderBrowserLauncher.ShowFolderBrowser(examinar, null) == DialogResult.OK)
                {
                    if (!Utils.Vacio(examinar.SelectedPath))
                    {
                        Configuracion.ARBAExportacionRetenciones = examinar.SelectedPath;
                        Configuracion.GuardarConfiguracion();
                        txtRutaExportacion.Text = Configuracion.ARBAExportacionRetenciones;
                    }
                }
            }
        }

        private void Exportar()
        {
            int tiene_valor = 0;
            // CadenaNumero writes the parsed batch number into tiene_valor. A value below 1 shows
            // a prompt, focuses the batch box and returns, so the export only continues with a
            // batch of 1 or more.
            bool nro_lote_numerico = Utils.CadenaNumero(txtLote.Text, out tiene_valor);
            if (tiene_valor < 1)
            {
                DialogResult confirmar = MessageBox.Show("Asignaré el nro de lote 1 a las retenciones. Esto podrá ser modificado en la generación del archivo a transferir. ¿Está de acuerdo?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                txtLote.Focus();
                return;
            }
            // The path is checked first for emptiness, then with ComprobarDirectorio; each failure
            // focuses the box and nothing is exported.
            if (Utils.Vacio(txtRutaExportacion.Text))
            {
                DialogResult verificar_ruta = MessageBox.Show("Ingrese una ruta de exportación", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtRutaExportacion.Focus();
            }
            else if (!Utils.ComprobarDirectorio(txtRutaExportacion.Text))
            {
                DialogResult error = MessageBox.Show("La ruta de exportación es inválida.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtRutaExportacion.Focus();
            }
            else
            {
                DateTime desde;
                DateTime hasta;
                Periodo periodo;

                // The cast needs a selected value in cmbQuincena.
                periodo = (Periodo)cmbQuincena.SelectedValue;
                int version_actual = 20180102;
                // Starts with the whole chosen month: for February in a leap year, desde is the
                // 1st and hasta the 29th.
                desde = new DateTime(Convert.ToInt32(cmbAno.Text), cmbMes.SelectedIndex + 1, 1);
                hasta = new DateTime(desde.Year, desde.Month, DateTime.DaysInMonth(desde.Year, desde.Month));
                string texto_informativo = string.Empty;
                if (version_actual == 20180102)
                {
                    // PrimeraQuincena cuts hasta to the 15th. Every other period, Mensual
                    // included, moves desde to the 16th and keeps hasta at month end: for April
                    // that is 16 to 30.
                    if (periodo == Periodo.PrimeraQuincena)
                    {
                        hasta = new DateTime(desde.Year, desde.Month, 15);
                        texto_informativo = "Generará las percepciones del periodo Mensual.";
                    }
                    else
                    {
                        desde = new DateTime(Convert.ToInt32(cmbAno.Text), cmbMes.SelectedIndex + 1, 16);
                        texto_informativo = "Generará las percepciones del periodo 2da Quincena.";
                    }
                }

                string[] texto = new string[8];
                texto[0] = "Generará el archivo de retenciones del ARBA con las siguientes opciones?";
                texto[1] = Environment.NewLine;
                texto[2] = "Período: ";
                texto[3] = cmbMes.Text.ToUpper();
                texto[4] = "/";
                texto[5] = cmbAno.Text;
                texto[6] = ". ";
                texto[7] = texto_informativo;

                // Any answer but OK shows a notice and returns before the progress dialog or the
                // thread are created.
                if (MessageBox.Show(string.Concat(texto), "Atención", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    DialogResult cancelado = MessageBox.Show("Exportación cancelada.", "Exportación", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Drops handlers from earlier runs so status goes only to the dialog created
                // below.
                nuevoEstado = null;
                tareaFinalizada = null;
                frmTrabajando trabajando = new frmTrabajando("Creando exportación", 1, false);
                this.NuevoEstado += new DelegadoNuevoEstado(trabajando.actualizarEstado);
                this.TareaFinalizada += new DelegadoTareaFinalizada(trabajando.tareaFinalizada);
                // Built here on the UI thread from the text boxes; the worker only uses the
                // captured desde, hasta, periodo and this path.
                string ruta_retenciones = Path.Combine(txtRutaExportacion.Text, ObtenerNombreExportacion(desde, periodo));

                // Written by the worker and read after ShowDialog returns.
                bool exporto = false;
                new Thread(() =>
                {
                    Thread.Sleep(500);
                    try
                    {
                        EmitirEstado("Generando el archivo de retenciones del ARBA...");
                        ARBA.ExportarRetenciones(desde, hasta, periodo, ruta_retenciones);
                        exporto = true;
                    }
                    catch (Exception ex)
                    {
                        // ex.ToString includes inner exceptions, so the two service texts are
                        // matched anywhere in the chain. Those cases show only ex.Message; all
                        // others get a generic prefix.
                        string mensaje = ex.ToString();
                        if (mensaje.Contains("CON EL SERVICIO DE FECHAS") || mensaje.Contains("CON EL SERVICIO GETPADRONDEFECHA"))
                        {
                            DialogResult cargar = MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            DialogResult cargar = MessageBox.Show("Ha ocurrido un error al exportar el reporte" + Environment.NewLine + Environment.NewLine + ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    finally
                    {
                        // In finally, so the dialog's tareaFinalizada handler is called whether
                        // the export succeeded or threw.
                        lanzarTareaFinalizada();
                    }

                    if (Configuracion.AbortarThreadsFinalizados)
                    {
                        Thread.CurrentThread.Abort();
                    }
                }).Start();

                // Keeps the button disabled while the modal progress dialog is up.
                btnExportar.Enabled = false;
                DialogResult dr = trabajando.ShowDialog();
                btnExportar.Enabled = true;

                // Only a successful export saves the folder again and offers to open it, and only
                // if it still exists.
                if (exporto)
                {
                    Configuracion.ARBAExportacionRetenciones = txtRutaExportacion.Text;
                    Configuracion.GuardarConfiguracion();

                    DialogResult abrir_carpeta = MessageBox.Show("¿Desea abrir la carpeta de exportación?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (abrir_carpeta == DialogResult.OK && Directory.Exists(Configuracion.ARBAExportacionRetenciones))
                    {
                        Utils.AbrirCarpetaEnExplorador(Configuracion.ARBAExportacionRetenciones);
                    }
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

        private void txtRutaVentas_DoubleClick(object sender, EventArgs e)
        {
            ExaminarCarpetaExportacion();
        }

        /// <summary>
        /// Enter is marked handled; with an empty path it opens the folder browser instead of
        /// exporting.
        /// </summary>
        private void txtRutaVentas_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;

                if (Utils.Vacio(txtRutaExportacion.Text))
                {
                    ExaminarCarpetaExportacion();
                    return;
                }

                Exportar();
            }
        }

        /// <summary>
        /// Builds RET-ARBA-, then the CUIT, the yyyyMM of desde, the period tag and the batch text,
        /// ending in .txt. For March, Mensual and batch 2 this gives
        /// RET-ARBA-&lt;cuit&gt;-yyyy03-MENSUAL-2.txt. A period outside the switch leaves the tag
        /// empty, producing two adjacent hyphens.
        /// </summary>
        private string ObtenerNombreExportacion(DateTime desde, Periodo periodo)
        {
            string periodo_texto = string.Empty;

            switch (periodo)
            {
                case Periodo.Mensual:
                    periodo_texto = "MENSUAL";
                    break;
                case Periodo.PrimeraQuincena:
                    periodo_texto = "1";
                    break;
                case Periodo.SegundaQuincena:
                    periodo_texto = "Q2";
                    break;
            }

            // InvariantCulture keeps the year and month as plain ASCII digits whatever the user's
            // culture.
            return "RET-ARBA-" + Configuracion.Parametros.Cuit.ToString() + "-" + desde.ToString("yyyyMM", CultureInfo.InvariantCulture) + "-" + periodo_texto + "-" + txtLote.Text + ".txt";
        }

        /// <summary>
        /// Called from the worker thread; the subscriber runs on that thread, not the UI thread.
        /// </summary>
        private void EmitirEstado(string estado)
        {
            if (nuevoEstado != null)
            {
                nuevoEstado(estado);
            }
        }

        /// <summary>
        /// Raises TareaFinalizada with a null sender.
        /// </summary>
        private void lanzarTareaFinalizada()
        {
            if (tareaFinalizada != null)
            {
                tareaFinalizada(null);
            }
        }

        /// <summary>
        /// Leaving the batch box empty puts back the default of 1.
        /// </summary>
        private void txtLote_Leave(object sender, EventArgs e)
        {
            if (Utils.Vacio(txtLote.Text))
            {
                txtLote.Text = "1";
            }
        }

        /// <summary>
        /// Designer-created controls; their layout and event wiring are set in InitializeComponent.
        /// </summary>
        private IContainer components = null;
        private Button btnExportar;
        private GroupBox gbxMes;
        private GroupBox gbxRutaExportación;
        private Button btnExaminarRuta;
        private TextBoxEx txtRutaExportacion;
        private ComboBoxEx cmbMes;
        private GroupBox gbxAno;
        private ComboBoxEx cmbAno;
        private GroupBox gbxLote;
        private TextBoxEx txtLote;
        private GroupBox gbxPeriodo;
        private ComboBoxEx cmbQuincena;

        /// <summary>
        /// Disposes the designer's component container, then the form itself.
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

        /// <summary>
        /// Lays out the controls and wires the events this class handles: export click, folder
        /// button, path double-click and Enter key, batch box Leave, Shown and FormClosing. txtLote
        /// is set to IsNumeric.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmExportarRetencionesARBA));
            this.gbxMes = new GroupBox();
            this.cmbMes = new ComboBoxEx();
            this.gbxRutaExportación = new GroupBox();
            this.btnExaminarRuta = new Button();
            this.txtRutaExportacion = new TextBoxEx();
            this.btnExportar = new Button();
            this.gbxAno = new GroupBox();
            this.cmbAno = new ComboBoxEx();
            this.gbxLote = new GroupBox();
            this.txtLote = new TextBoxEx();
            this.gbxPeriodo = new GroupBox();
            this.cmbQuincena = new ComboBoxEx();
            this.gbxMes.SuspendLayout();
            this.gbxRutaExportación.SuspendLayout();
            this.gbxAno.SuspendLayout();
            this.gbxLote.SuspendLayout();
            this.gbxPeriodo.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxMes
            // 
            this.gbxMes.Controls.Add(this.cmbMes);
            this.gbxMes.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gbxMes.Location = new Point(12, 12);
            this.gbxMes.Name = "gbxMes";
            this.gbxMes.Size = new Size(160, 55);
            this.gbxMes.TabIndex = 0;
            this.gbxMes.TabStop = false;
            this.gbxMes.Text = "Mes";
            // 
            // cmbMes
            // 
            this.cmbMes.FormattingEnabled = true;
            this.cmbMes.Location = new Point(6, 21);
            this.cmbMes.Name = "cmbMes";
            this.cmbMes.Size = new Size(148, 24);
            this.cmbMes.TabIndex = 0;
            // 
            // gbxRutaExportación
            // 
            this.gbxRutaExportación.Controls.Add(this.btnExaminarRuta);
            this.gbxRutaExportación.Controls.Add(this.txtRutaExportacion);
            this.gbxRutaExportación.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gbxRutaExportación.Location = new Point(12, 134);
            this.gbxRutaExportación.Name = "gbxRutaExportación";
            this.gbxRutaExportación.Size = new Size(440, 55);
            this.gbxRutaExportación.TabIndex = 4;
            this.gbxRutaExportación.TabStop = false;
            this.gbxRutaExportación.Text = "Ruta de exportación";
            // 
            // btnExaminarRuta
            // 
            this.btnExaminarRuta.Location = new Point(400, 20);
            this.btnExaminarRuta.Margin = new Padding(0);
            this.btnExaminarRuta.Name = "btnExaminarRuta";
            this.btnExaminarRuta.Size = new Size(32, 24);
            this.btnExaminarRuta.TabIndex = 1;
            this.btnExaminarRuta.Text = "...";
            this.btnExaminarRuta.UseVisualStyleBackColor = true;
            this.btnExaminarRuta.Click += new EventHandler(this.btnExaminarRutaVentas_Click);
            // 
            // txtRutaExportacion
            // 
            this.txtRutaExportacion.LastControlForm = true;
            this.txtRutaExportacion.Location = new Point(6, 21);
            this.txtRutaExportacion.Name = "txtRutaExportacion";
            this.txtRutaExportacion.Size = new Size(388, 22);
            this.txtRutaExportacion.TabIndex = 0;
            this.txtRutaExportacion.DoubleClick += new EventHandler(this.txtRutaVentas_DoubleClick);
            this.txtRutaExportacion.KeyPress += new KeyPressEventHandler(this.txtRutaVentas_KeyPress);
            // 
            // btnExportar
            // 
            this.btnExportar.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnExportar.Image = global::DeltaGestion.Properties.Resources.exportar32x32;
            this.btnExportar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnExportar.Location = new Point(332, 195);
            this.btnExportar.Name = "btnExportar";
            this.btnExportar.Padding = new Padding(5, 0, 5, 0);
            this.btnExportar.Size = new Size(120, 45);
            this.btnExportar.TabIndex = 5;
            this.btnExportar.Text = "Exportar";
            this.btnExportar.TextAlign = ContentAlignment.MiddleRight;
            this.btnExportar.UseVisualStyleBackColor = true;
            this.btnExportar.Click += new EventHandler(this.btnExportar_Click);
            // 
            // gbxAno
            // 
            this.gbxAno.Controls.Add(this.cmbAno);
            this.gbxAno.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gbxAno.Location = new Point(178, 12);
            this.gbxAno.Name = "gbxAno";
            this.gbxAno.Size = new Size(120, 55);
            this.gbxAno.TabIndex = 1;
            this.gbxAno.TabStop = false;
            this.gbxAno.Text = "Año";
            // 
            // cmbAno
            // 
            this.cmbAno.FormattingEnabled = true;
            this.cmbAno.Location = new Point(6, 21);
            this.cmbAno.Name = "cmbAno";
            this.cmbAno.Size = new Size(108, 24);
            this.cmbAno.TabIndex = 0;
            // 
            // gbxLote
            // 
            this.gbxLote.Controls.Add(this.txtLote);
            this.gbxLote.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gbxLote.Location = new Point(304, 12);
            this.gbxLote.Name = "gbxLote";
            this.gbxLote.Size = new Size(148, 55);
            this.gbxLote.TabIndex = 2;
            this.gbxLote.TabStop = false;
            this.gbxLote.Text = "Nro de lote";
            // 
            // txtLote
            // 
            this.txtLote.IsNumeric = true;
            this.txtLote.Location = new Point(6, 21);
            this.txtLote.Name = "txtLote";
            this.txtLote.Size = new Size(136, 22);
            this.txtLote.TabIndex = 0;
            this.txtLote.Leave += new EventHandler(this.txtLote_Leave);
            // 
            // gbxPeriodo
            // 
            this.gbxPeriodo.Controls.Add(this.cmbQuincena);
            this.gbxPeriodo.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gbxPeriodo.Location = new Point(12, 73);
            this.gbxPeriodo.Name = "gbxPeriodo";
            this.gbxPeriodo.Size = new Size(440, 55);
            this.gbxPeriodo.TabIndex = 3;
            this.gbxPeriodo.TabStop = false;
            this.gbxPeriodo.Text = "Periodo";
            // 
            // cmbQuincena
            // 
            this.cmbQuincena.FormattingEnabled = true;
            this.cmbQuincena.Location = new Point(6, 21);
            this.cmbQuincena.Name = "cmbQuincena";
            this.cmbQuincena.Size = new Size(428, 24);
            this.cmbQuincena.TabIndex = 0;
            // 
            // frmExportarRetencionesARBA
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(464, 252);
            this.Controls.Add(this.gbxPeriodo);
            this.Controls.Add(this.gbxLote);
            this.Controls.Add(this.gbxAno);
            this.Controls.Add(this.gbxRutaExportación);
            this.Controls.Add(this.btnExportar);
            this.Controls.Add(this.gbxMes);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExportarRetencionesARBA";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Exportar retenciones ARBA";
            this.FormClosing += new FormClosingEventHandler(this.frmExportarRetencionesARBA_FormClosing);
            this.Shown += new EventHandler(this.frmExportarRetencionesARBA_Shown);
            this.gbxMes.ResumeLayout(false);
            this.gbxRutaExportación.ResumeLayout(false);
            this.gbxRutaExportación.PerformLayout();
            this.gbxAno.ResumeLayout(false);
            this.gbxLote.ResumeLayout(false);
            this.gbxLote.PerformLayout();
            this.gbxPeriodo.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
