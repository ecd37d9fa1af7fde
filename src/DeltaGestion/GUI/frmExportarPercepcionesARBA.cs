/*
 * Lets the user pick an ARBA perception batch type, period, batch number, month, year and target
 * folder, then runs ARBA.ExportarPercepciones on a background thread while a progress dialog is
 * shown. GetInstance keeps one instance until the form closes. Once the form is shown, the
 * batch-type combo drives armarPeriodos, which narrows the period choices and presets month and
 * year. The chosen type and folder are saved through Configuracion. Exportar checks the input,
 * works out the date range and file name, and hands them to an ExportWorker. The worker raises
 * this form's status and finished events through its Owner reference, and Exportar has subscribed
 * the progress dialog to those events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DeltaGestion.Objetos.AFIP;

namespace DeltaGestion.GUI
{
    public class frmExportarPercepcionesARBA : FormEx
    {
        #region --> Atributos

        /// <summary>
        /// Instance handed out by GetInstance; FormClosing sets it back to null, so a later call
        /// builds a new form after this one closes.
        /// </summary>
        private static frmExportarPercepcionesARBA _instance;

        /// <summary>
        /// Batch defaults and the member names of the KeyValuePair items bound to the batch-type
        /// and period combos.
        /// </summary>
        private static class Lote
        {
            public const string NumeroDefecto = "1";
            public const string Texto = "Value";
            public const string Key = "Key";
        }
        /// <summary>
        /// Month names indexed by month number minus one; the constructor and the date setters
        /// select by that index, and Exportar turns SelectedIndex + 1 back into a month number.
        /// </summary>
        private List<string> meses = Utils.ObtenerMesesDelAño();
        /// <summary>
        /// Year values bound to cmbAno; the setters select years by their int value.
        /// </summary>
        private List<int> anos = Utils.ObtenerAnosCercanos();

        /// <summary>
        /// Raised from the worker thread through EmitirEstado and lanzarTareaFinalizada; Exportar
        /// clears both events and subscribes the current progress dialog before each run.
        /// </summary>
        public delegate void DelegadoNuevoEstado(string estado);
        public event DelegadoNuevoEstado NuevoEstado;

        public delegate void DelegadoTareaFinalizada(Object sender);
        public event DelegadoTareaFinalizada TareaFinalizada;

        /// <summary>
        /// Remember which batch type armarPeriodos last laid out, so a switch between fortnightly
        /// and monthly can reset month and year only when the kind of type really changes.
        /// </summary>
        private bool _antesEraQuincenal = false;
        private bool _antesEraMensual = false;

        private System.ComponentModel.IContainer components = null;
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
        private ComboBoxEx cmbPeriodo;
        private GroupBox gbxTipoLote;
        private ComboBoxEx cmbTipoLote;

        #endregion

        #region --> Constructores

        /// <summary>
        /// Fills the path from the saved setting and selects the current month and year. Batch type
        /// and period are bound later, in the Shown handler.
        /// </summary>
        public frmExportarPercepcionesARBA()
        {
            InitializeComponent();

            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnExaminarRuta.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnExportar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            txtRutaExportacion.Text = Configuracion.ARBAExportacionPercepciones;
            cmbMes.DataSource = meses;
            cmbAno.DataSource = anos;

            cmbAno.SelectedItem = Configuracion.FechaActual.Year;
            cmbMes.SelectedItem = meses[Configuracion.FechaActual.Month - 1];
            txtLote.Text = Lote.NumeroDefecto;
        }

        public static frmExportarPercepcionesARBA GetInstance()
        {
            if (_instance == null)
                _instance = new frmExportarPercepcionesARBA();
            return _instance;
        }

        #endregion

        #region --> Metodos

        private void frmExportarPercepcionesARBA_Shown(object sender, EventArgs e)
        {
            // Items are key/value pairs: Value is shown, and Key becomes SelectedValue, which the
            // rest of the form casts to TipoLoteImportacion.
            cmbTipoLote.DataSource = ARBA.ObtenerTipoLotes().ToList();
            cmbTipoLote.DisplayMember = Lote.Texto;
            cmbTipoLote.ValueMember = Lote.Key;

            // Restores the last used type by its display text, the same text
            // CmbTipoLote_SelectedValueChanged saves.
            if (String.IsNullOrEmpty(Configuracion.ARBAExportPercepLoteDefecto) == false)
            {
                cmbTipoLote.Text = Configuracion.ARBAExportPercepLoteDefecto;
            }

            // Fills the periods and presets the dates for the initial type. The change handlers
            // are attached only after this, so this setup does not re-save the default type.
            armarPeriodos(true);

            cmbTipoLote.SelectedValueChanged += new EventHandler(CmbTipoLote_SelectedValueChanged);
            cmbPeriodo.SelectedValueChanged += new EventHandler(CmbPeriodo_SelectedValueChanged);
        }

        private void CmbPeriodo_SelectedValueChanged(object sender, EventArgs e)
        {
        }

        private void frmExportarPercepcionesARBA_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
            cmbTipoLote.SelectedValueChanged -= new EventHandler(CmbTipoLote_SelectedValueChanged);
        }

        private void CmbTipoLote_SelectedValueChanged(object sender, EventArgs e)
        {
            // Skips notifications whose SelectedValue is not a batch type, such as null. Otherwise
            // it rebuilds the periods without forcing dates and saves the type's display text as
            // the new default.
            if (!(cmbTipoLote.SelectedValue is ARBA.TipoLoteImportacion)) return;
            armarPeriodos(false);
            Configuracion.ARBAExportPercepLoteDefecto = cmbTipoLote.Text;
            Configuracion.GuardarConfiguracion();
        }

        /// <summary>
        /// Rebinds cmbPeriodo for the selected batch type and sets the month and year. For a
        /// fortnightly batch the monthly period is hidden; for a monthly batch both fortnights are
        /// hidden and last month is chosen. Dates are set when autosetear_fechas is true or when
        /// the type switched from the other kind. Any other type leaves the period combo and both
        /// flags as they were.
        /// </summary>
        private void armarPeriodos(bool autosetear_fechas = false)
        {
            ARBA.TipoLoteImportacion tipoLote = (ARBA.TipoLoteImportacion)cmbTipoLote.SelectedValue;
            cmbPeriodo.DisplayMember = Lote.Texto;
            cmbPeriodo.ValueMember = Lote.Key;
            if (tipoLote == ARBA.TipoLoteImportacion.PercepcionesQuincenal)
            {
                List<ARBA.Periodo> excluidos = new List<ARBA.Periodo>();
                excluidos.Add(ARBA.Periodo.Mensual);
                cmbPeriodo.DataSource = ARBA.ObtenerPeriodos(excluidos).ToList();
                // Example: on day 15 it picks the second fortnight of the previous month, and on
                // day 16 the first fortnight of the current month.
                if (Configuracion.FechaActual.Day <= 15)
                {
                    cmbPeriodo.SelectedValue = ARBA.Periodo.SegundaQuincena;
                    if (autosetear_fechas)
                    {
                        SetearFechaMesPasado();
                    }
                }
                else
                {
                    cmbPeriodo.SelectedValue = ARBA.Periodo.PrimeraQuincena;
                    // Coming from monthly, the dates move to the current month to match the first
                    // fortnight.
                    if (autosetear_fechas || _antesEraMensual)
                    {
                        SetearFechaMesActual();
                    }
                }
                _antesEraQuincenal = true;
                _antesEraMensual = false;
            }
            else if (tipoLote == ARBA.TipoLoteImportacion.Percepciones)
            {
                List<ARBA.Periodo> excluidos = new List<ARBA.Periodo>();
                excluidos.Add(ARBA.Periodo.PrimeraQuincena);
                excluidos.Add(ARBA.Periodo.SegundaQuincena);
                cmbPeriodo.DataSource = ARBA.ObtenerPeriodos(excluidos).ToList();
                if (autosetear_fechas || _antesEraQuincenal)
                {
                    SetearFechaMesPasado();
                }
                _antesEraMensual = true;
                _antesEraQuincenal = false;
            }
        }

        private void SetearFechaMesActual()
        {
            cmbMes.SelectedItem = meses[Configuracion.FechaActual.Month - 1];
            cmbAno.SelectedItem = Configuracion.FechaActual.Year;
        }

        /// <summary>
        /// Selects the previous month. The year stays the current one except in January, where the
        /// month becomes index 11 and the year drops by one.
        /// </summary>
        private void SetearFechaMesPasado()
        {
            DateTime mesPasado = Configuracion.FechaActual.AddMonths(-1);
            cmbMes.SelectedItem = meses[mesPasado.Month - 1];
            cmbAno.SelectedItem = Configuracion.FechaActual.Year;
            if (Configuracion.FechaActual.Month == 1)
            {
                mesPasado = Configuracion.FechaActual.AddYears(-1);
                cmbAno.SelectedItem = mesPasado.Year;
            }
        }

        /// <summary>
        /// Opens a folder picker that starts at the current path when that folder exists. Choosing
        /// a non-empty folder saves it to the configuration at once and shows it in the box;
        /// cancelling changes nothing. The finally block disposes the dialog on every path out of
        /// the try.
        /// </summary>
        private void ExaminarCarpetaExportacion()
        {
            FolderBrowserDialog carpetas = new FolderBrowserDialog();
            try
            {
                carpetas.RootFolder = Environment.SpecialFolder.MyDocuments;
                if (String.IsNullOrEmpty(txtRutaExportacion.Text) == false)
                {
                    if (Directory.Exists(txtRutaExportacion.Text))
                    {
                        carpetas.SelectedPath = txtRutaExportacion.Text;
                    }
                }
                if (FolderBrowserLauncher.ShowFolderBrowser(carpetas, null) == DialogResult.OK)
                {
                    if (String.IsNullOrEmpty(carpetas.SelectedPath) == false)
                    {
                        Configuracion.ARBAExportacionPercepciones = carpetas.SelectedPath;
                        Configuracion.GuardarConfiguracion();
                        txtRutaExportacion.Text = Configuracion.ARBAExportacionPercepciones;
                    }
                }
            }
            finally
            {
                if (carpetas != null)
                {
                    carpetas.Dispose();
                }
            }
        }

        /// <summary>
        /// Checks the batch number and folder, works out the date range and file name, asks for
        /// confirmation, then runs ExportWorker on a new thread while a modal progress dialog is
        /// shown.
        /// </summary>
        private void Exportar()
        {
            ExportWorker inf = new ExportWorker();
            inf.Owner = this;
            Int32 nroLote = 0;
            // A non-numeric or empty batch text leaves nroLote at 0, so the check below rejects it
            // along with zero and negative values.
            Boolean hasta_fin_de_mes = Int32.TryParse(txtLote.Text, out nroLote);

            if (nroLote < 1)
            {
                DialogResult r = MessageBox.Show("Por favor, ingrese un número válido de lote.", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtLote.Focus();
                return;
            }
            if (String.IsNullOrEmpty(txtRutaExportacion.Text))
            {
                DialogResult r = MessageBox.Show("Por favor, ingrese una ruta en la cual exportar.", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtRutaExportacion.Focus();
                return;
            }
            if (Utils.ComprobarDirectorio(txtRutaExportacion.Text) == false)
            {
                DialogResult r = MessageBox.Show("La ruta especificada no existe en esta computadora ó\r\nno ha iniciado la aplicación como administrador.", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtRutaExportacion.Focus();
                return;
            }

            inf.periodo = (ARBA.Periodo)cmbPeriodo.SelectedValue;
            inf.tipo_lote = (ARBA.TipoLoteImportacion)cmbTipoLote.SelectedValue;
            // By default the range covers the whole selected month: desde is day 1 and hasta is
            // the last day from DaysInMonth. Example: month index 1 in a non-leap year gives days
            // 1 to 28.
            inf.desde = new DateTime(Convert.ToInt32(cmbAno.Text), cmbMes.SelectedIndex + 1, 1);
            inf.hasta = new DateTime(inf.desde.Year, inf.desde.Month, DateTime.DaysInMonth(inf.desde.Year, inf.desde.Month));

            String tipo_lote_nombre = "%";
            String percep_decade = String.Empty;
            // Fortnightly batches split the month. The first fortnight ends on day 15; the second
            // starts on day 16 and keeps the month-end hasta, so the non-leap example covers days
            // 16 to 28. Monthly and other types keep the full month.
            if (inf.tipo_lote == ARBA.TipoLoteImportacion.PercepcionesQuincenal)
            {
                tipo_lote_nombre = "%RBR%";
                if (inf.periodo == ARBA.Periodo.PrimeraQuincena)
                {
                    inf.hasta = new DateTime(inf.desde.Year, inf.desde.Month, 15);
                    percep_decade = "percepciones_decada_1_y_2";
                }
                else
                {
                    inf.desde = new DateTime(Convert.ToInt32(cmbAno.Text), cmbMes.SelectedIndex + 1, 16);
                    percep_decade = "percepciones_decada_3";
                }
            }
            // The pieces are joined with no extra spacing, and percep_decade stays empty unless
            // the batch is fortnightly.
            String[] mensaje = new String[9];
            mensaje[0] = "Se exportarán las percepciones del tipo de lote ";
            mensaje[1] = tipo_lote_nombre;
            mensaje[2] = Environment.NewLine;
            mensaje[3] = "correspondientes al mes de ";
            mensaje[4] = cmbMes.Text.ToLower();
            mensaje[5] = " de ";
            mensaje[6] = cmbAno.Text;
            mensaje[7] = ". ";
            mensaje[8] = percep_decade;

            if (MessageBox.Show(String.Concat(mensaje), "Delta", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) != DialogResult.OK)
            {
                DialogResult rc = MessageBox.Show("Se ha cancelado la exportación.", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Clearing both events first drops handlers from an earlier run, so status and
            // completion reach only this run's progress dialog.
            NuevoEstado = null;
            TareaFinalizada = null;
            frmTrabajando frmTrabajando = new frmTrabajando("Exportando", 0, true);
            NuevoEstado += new frmExportarPercepcionesARBA.DelegadoNuevoEstado(frmTrabajando.actualizarEstado);
            TareaFinalizada += new frmExportarPercepcionesARBA.DelegadoTareaFinalizada(frmTrabajando.tareaFinalizada);

            // The name uses the adjusted desde, so a second-fortnight file carries day 16 in its
            // date part.
            inf.ruta_percepciones = Path.Combine(txtRutaExportacion.Text, ObtenerNombreExportacion(inf.desde, inf.periodo));

            inf.exporto = false;
            // The worker runs on its own thread, and btnExportar stays disabled until the progress
            // dialog's ShowDialog call returns.
            Thread exp = new Thread(new ThreadStart(inf.RunExport));
            exp.Start();
            btnExportar.Enabled = false;
            frmTrabajando.ShowDialog(null, true);
            btnExportar.Enabled = true;

            // The worker sets exporto only after ExportarPercepciones returns without throwing. On
            // success the folder becomes the saved default, and the user may open it if it still
            // exists.
            if (inf.exporto)
            {
                Configuracion.ARBAExportacionPercepciones = txtRutaExportacion.Text;
                Configuracion.GuardarConfiguracion();
                DialogResult respuesta = MessageBox.Show("Se ha exportado el archivo exitosamente. ¿Desea abrir la carpeta?", "Delta", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (respuesta == DialogResult.Yes && Directory.Exists(Configuracion.ARBAExportacionPercepciones))
                {
                    Utils.AbrirCarpetaEnExplorador(Configuracion.ARBAExportacionPercepciones);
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

        private void txtRutaVentas_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter is consumed here: with an empty path it opens the folder picker, otherwise it
            // starts the export.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                if (String.IsNullOrEmpty(txtRutaExportacion.Text))
                {
                    ExaminarCarpetaExportacion();
                }
                else
                {
                    Exportar();
                }
            }
        }

        /// <summary>
        /// Builds the .txt name the export zips (".txt" becomes ".zip"). The date and period are
        /// joined without a separator, and the batch text is used as typed. Example:
        /// PERCEPCIONES_ARBA_&lt;cuit&gt;_20240316SegundaQuincena_Lote_&lt;lote&gt;_Exportación.txt.
        /// </summary>
        private String ObtenerNombreExportacion(DateTime desde, ARBA.Periodo periodo)
        {
            // A period outside the three cases below leaves this part of the name empty.
            String nombre_periodo = String.Empty;
            switch (periodo)
            {
                case ARBA.Periodo.Mensual:
                    nombre_periodo = "Mensual";
                    break;
                case ARBA.Periodo.PrimeraQuincena:
                    nombre_periodo = "PrimeraQuincena";
                    break;
                case ARBA.Periodo.SegundaQuincena:
                    nombre_periodo = "SegundaQuincena";
                    break;
            }
            String prefijo = "PERCEPCIONES_ARBA";
            String separador = "_";
            long cuit = Configuracion.Parametros.Cuit;
            String nombre_archivo = prefijo + separador + cuit.ToString() + "_" + desde.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + nombre_periodo + "_Lote" + "_" + txtLote.Text + "_Exportación.txt";
            return nombre_archivo;

        }

        /// <summary>
        /// Called from the worker thread; it raises the event only when a handler is attached.
        /// </summary>
        private void EmitirEstado(String estado)
        {
            if (NuevoEstado != null)
                NuevoEstado(estado);
        }

        /// <summary>
        /// Raises completion with a null sender. RunExport calls this from its finally block, after
        /// success and after failure alike.
        /// </summary>
        private void lanzarTareaFinalizada()
        {
            if (TareaFinalizada != null)
                TareaFinalizada(null);
        }

        #endregion

        private void txtLote_Leave(object sender, EventArgs e)
        {
            // A blank batch number goes back to the default when focus leaves the box.
            if (String.IsNullOrEmpty(txtLote.Text))
            {
                txtLote.Text = Lote.NumeroDefecto;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the batch-type combo across the top, period and batch number below it, then
        /// month and year, then the path box with its browse button and the export button. It also
        /// wires the click, double-click, key-press, leave, Shown and FormClosing handlers used
        /// above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportarPercepcionesARBA));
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
            this.cmbPeriodo = new ComboBoxEx();
            this.gbxTipoLote = new GroupBox();
            this.cmbTipoLote = new ComboBoxEx();
            this.gbxMes.SuspendLayout();
            this.gbxRutaExportación.SuspendLayout();
            this.gbxAno.SuspendLayout();
            this.gbxLote.SuspendLayout();
            this.gbxPeriodo.SuspendLayout();
            this.gbxTipoLote.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxMes
            // 
            this.gbxMes.Controls.Add(this.cmbMes);
            this.gbxMes.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gbxMes.Location = new Point(12, 124);
            this.gbxMes.Name = "gbxMes";
            this.gbxMes.Size = new Size(176, 50);
            this.gbxMes.TabIndex = 2;
            this.gbxMes.TabStop = false;
            this.gbxMes.Text = "Mes";
            // 
            // cmbMes
            // 
            this.cmbMes.FormattingEnabled = true;
            this.cmbMes.Location = new Point(6, 19);
            this.cmbMes.Name = "cmbMes";
            this.cmbMes.Size = new Size(164, 24);
            this.cmbMes.TabIndex = 0;
            // 
            // gbxRutaExportación
            // 
            this.gbxRutaExportación.Controls.Add(this.btnExaminarRuta);
            this.gbxRutaExportación.Controls.Add(this.txtRutaExportacion);
            this.gbxRutaExportación.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gbxRutaExportación.Location = new Point(12, 180);
            this.gbxRutaExportación.Name = "gbxRutaExportación";
            this.gbxRutaExportación.Size = new Size(360, 50);
            this.gbxRutaExportación.TabIndex = 4;
            this.gbxRutaExportación.TabStop = false;
            this.gbxRutaExportación.Text = "Ruta de exportación";
            // 
            // btnExaminarRuta
            // 
            this.btnExaminarRuta.Location = new Point(324, 18);
            this.btnExaminarRuta.Margin = new Padding(0);
            this.btnExaminarRuta.Name = "btnExaminarRuta";
            this.btnExaminarRuta.Size = new Size(30, 24);
            this.btnExaminarRuta.TabIndex = 1;
            this.btnExaminarRuta.Text = "...";
            this.btnExaminarRuta.UseVisualStyleBackColor = true;
            this.btnExaminarRuta.Click += new EventHandler(this.btnExaminarRutaVentas_Click);
            // 
            // txtRutaExportacion
            // 
            this.txtRutaExportacion.LastControlForm = false;
            this.txtRutaExportacion.Location = new Point(6, 19);
            this.txtRutaExportacion.Name = "txtRutaExportacion";
            this.txtRutaExportacion.Size = new Size(312, 22);
            this.txtRutaExportacion.TabIndex = 0;
            this.txtRutaExportacion.DoubleClick += new EventHandler(this.txtRutaVentas_DoubleClick);
            this.txtRutaExportacion.KeyPress += new KeyPressEventHandler(this.txtRutaVentas_KeyPress);
            // 
            // btnExportar
            // 
            this.btnExportar.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnExportar.Image = DeltaGestion.Properties.Resources.exportar32x32;
            this.btnExportar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnExportar.Location = new Point(252, 236);
            this.btnExportar.Name = "btnExportar";
            this.btnExportar.Padding = new Padding(6, 0, 6, 0);
            this.btnExportar.Size = new Size(120, 40);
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
            this.gbxAno.Location = new Point(196, 124);
            this.gbxAno.Name = "gbxAno";
            this.gbxAno.Size = new Size(176, 50);
            this.gbxAno.TabIndex = 3;
            this.gbxAno.TabStop = false;
            this.gbxAno.Text = "Año";
            // 
            // cmbAno
            // 
            this.cmbAno.FormattingEnabled = true;
            this.cmbAno.Location = new Point(6, 19);
            this.cmbAno.Name = "cmbAno";
            this.cmbAno.Size = new Size(164, 24);
            this.cmbAno.TabIndex = 0;
            // 
            // gbxLote
            // 
            this.gbxLote.Controls.Add(this.txtLote);
            this.gbxLote.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gbxLote.Location = new Point(196, 68);
            this.gbxLote.Name = "gbxLote";
            this.gbxLote.Size = new Size(176, 50);
            this.gbxLote.TabIndex = 1;
            this.gbxLote.TabStop = false;
            this.gbxLote.Text = "Lote";
            // 
            // txtLote
            // 
            this.txtLote.IsNumeric = true;
            this.txtLote.Location = new Point(6, 19);
            this.txtLote.Name = "txtLote";
            this.txtLote.Size = new Size(164, 22);
            this.txtLote.TabIndex = 0;
            this.txtLote.Leave += new EventHandler(this.txtLote_Leave);
            // 
            // gbxPeriodo
            // 
            this.gbxPeriodo.Controls.Add(this.cmbPeriodo);
            this.gbxPeriodo.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gbxPeriodo.Location = new Point(12, 68);
            this.gbxPeriodo.Name = "gbxPeriodo";
            this.gbxPeriodo.Size = new Size(176, 50);
            this.gbxPeriodo.TabIndex = 0;
            this.gbxPeriodo.TabStop = false;
            this.gbxPeriodo.Text = "Período";
            // 
            // cmbPeriodo
            // 
            this.cmbPeriodo.FormattingEnabled = true;
            this.cmbPeriodo.Location = new Point(6, 19);
            this.cmbPeriodo.Name = "cmbPeriodo";
            this.cmbPeriodo.Size = new Size(164, 24);
            this.cmbPeriodo.TabIndex = 0;
            // 
            // gbxTipoLote
            // 
            this.gbxTipoLote.Controls.Add(this.cmbTipoLote);
            this.gbxTipoLote.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gbxTipoLote.Location = new Point(12, 12);
            this.gbxTipoLote.Name = "gbxTipoLote";
            this.gbxTipoLote.Size = new Size(360, 50);
            this.gbxTipoLote.TabIndex = 6;
            this.gbxTipoLote.TabStop = false;
            this.gbxTipoLote.Text = "Tipo de lote";
            // 
            // cmbTipoLote
            // 
            this.cmbTipoLote.FormattingEnabled = true;
            this.cmbTipoLote.Location = new Point(6, 19);
            this.cmbTipoLote.Name = "cmbTipoLote";
            this.cmbTipoLote.Size = new Size(348, 24);
            this.cmbTipoLote.TabIndex = 0;
            // 
            // frmExportarPercepcionesARBA
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(384, 288);
            this.Controls.Add(this.gbxTipoLote);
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
            this.Name = "frmExportarPercepcionesARBA";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Exportar percepciones ARBA";
            this.FormClosing += new FormClosingEventHandler(this.frmExportarPercepcionesARBA_FormClosing);
            this.Shown += new EventHandler(this.frmExportarPercepcionesARBA_Shown);
            this.gbxMes.ResumeLayout(false);
            this.gbxRutaExportación.ResumeLayout(false);
            this.gbxRutaExportación.PerformLayout();
            this.gbxAno.ResumeLayout(false);
            this.gbxLote.ResumeLayout(false);
            this.gbxLote.PerformLayout();
            this.gbxPeriodo.ResumeLayout(false);
            this.gbxTipoLote.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Carries one export's inputs to the background thread and reports back through Owner's
        /// events. It writes exporto here, and Exportar reads it after the progress dialog returns.
        /// </summary>
        private sealed class ExportWorker
        {
            public frmExportarPercepcionesARBA Owner;
            public DateTime desde;
            public DateTime hasta;
            public ARBA.Periodo periodo;
            public ARBA.TipoLoteImportacion tipo_lote;
            public String ruta_percepciones;
            public Boolean exporto;

            internal void RunExport()
            {
                Thread.Sleep(500);
                try
                {
                    Owner.EmitirEstado("Exportando...");
                    DeltaGestion.Objetos.AFIP.ARBA.ExportarPercepciones(
                        desde,
                        hasta,
                        periodo,
                        tipo_lote,
                        ruta_percepciones);
                    exporto = true;
                }
                catch (Exception exc)
                {
                    // ToString includes the type, message, stack trace and inner exceptions, so
                    // these texts match anywhere in that chain. A match shows only the exception's
                    // message as a warning; anything else shows an error with a generic first
                    // line.
                    String msg = exc.ToString();
                    if (msg.Contains("Ocurrió un error al exportar el archivo del período") ||
                        msg.Contains("No se encontró una alícuota de percepción para los artículos"))
                    {
                        DialogResult r = MessageBox.Show(exc.Message, "Delta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        DialogResult r = MessageBox.Show(String.Concat("Ocurrió un error al exportar las percepciones.", Environment.NewLine, Environment.NewLine, exc.Message), "Delta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                finally
                {
                    Owner.lanzarTareaFinalizada();
                }
                // Runs after the finally block, so completion has already been signalled before
                // the thread aborts itself when the setting asks for it.
                if (Configuracion.AbortarThreadsFinalizados)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }
    }
}
