/*
 * Collects the filters for a pending-debt report and shows the finished report in a
 * frmVisualizadorReportes. The filters are the cutoff date, minimum balance, zone, code prefix,
 * representative, three sort keys, sales/purchases scope and issue or due date. The constructor
 * applies colours and the saved DeudaPor choice. The Shown handler binds the combos and restores
 * the last saved values. Listar starts an STA worker thread that calls
 * PrepararReporteDeudaPendiente, which reads the controls inside an Invoke and then queries
 * Reportes off the UI thread. One form is shared through the static _instance, and FormClosing
 * clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public class frmListarDeudaPendiente : FormEx
    {
        /// <summary>
        /// Shared form returned by GetInstance. It is reset to null in FormClosing so the next call
        /// creates a new form instead of returning the closed one.
        /// </summary>
        private static frmListarDeudaPendiente _instance;
        /// <summary>
        /// Day offset last passed to diasFecha, kept so that toggling the emisión/vencimiento
        /// radios reapplies the same offset.
        /// </summary>
        private Int32 dias;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnListar;
        private System.Windows.Forms.GroupBox groupBox1;
        private ComboBoxEx cmbOrdenEntidades1;
        private System.Windows.Forms.Label label3;
        private ComboBoxEx cmbOrdenEntidades3;
        private System.Windows.Forms.Label label2;
        private ComboBoxEx cmbOrdenEntidades2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private TextBoxEx txtDeudaMayorQue;
        private TextBoxEx txtZonaEntidad;
        private TextBoxEx txtCodigoComienzaCon;
        private System.Windows.Forms.GroupBox gbxHasta;
        private System.Windows.Forms.DateTimePicker dtpHasta;
        private System.Windows.Forms.Button btnFecha90;
        private System.Windows.Forms.Button btnFecha60;
        private System.Windows.Forms.Button btnFecha30;
        private System.Windows.Forms.Button btnFechaHoy;
        private System.Windows.Forms.Label label7;
        private ComboBoxEx cmbRepresentante;
        private System.Windows.Forms.Button btnFecha120;
        private System.Windows.Forms.RadioButton rdbDeudaPorVentasYCompras;
        private System.Windows.Forms.RadioButton rdbDeudaPorVentas;
        private System.Windows.Forms.RadioButton rdbDeudaPorCompras;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rdbFechaVencimiento;
        private System.Windows.Forms.RadioButton rdbFechaEmision;

        public frmListarDeudaPendiente()
        {
            InitializeComponent();

            // PermitirMinimizar is handed the main window, unlike any other setting made here.
            base.PermitirMinimizar(DatosGenerales.mainPrincipal);

            // Custom colours apply only when the default scheme is off. The form, the five date
            // buttons and Listar get the main control colour.
            if (Configuracion.UsaColoresDefecto == false)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnFechaHoy.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnFecha30.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnFecha60.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnFecha90.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnFecha120.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnListar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            // If Configuracion.DeudaPor matches none of the three enum values, all radios stay
            // unchecked and PrepararReporteDeudaPendiente falls back to Ventas.
            rdbDeudaPorVentas.Checked = (Configuracion.DeudaPor == (Int32)Reportes.ReporteDeudaPor.Ventas);
            rdbDeudaPorCompras.Checked = (Configuracion.DeudaPor == (Int32)Reportes.ReporteDeudaPor.Compras);
            rdbDeudaPorVentasYCompras.Checked = (Configuracion.DeudaPor == (Int32)Reportes.ReporteDeudaPor.VentasYCompras);

            //Se deja aca porque en el diseñador se pierde
            rdbDeudaPorVentas.CheckedChanged += RdbDeudaPor_CheckedChanged;
            rdbDeudaPorCompras.CheckedChanged += RdbDeudaPor_CheckedChanged;
            rdbDeudaPorVentasYCompras.CheckedChanged += RdbDeudaPor_CheckedChanged;
        }

        /// <summary>
        /// Creates the form on first call and returns the same one until FormClosing clears
        /// _instance.
        /// </summary>
        public static frmListarDeudaPendiente GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmListarDeudaPendiente();
            }
            return _instance;
        }

        /// <summary>
        /// Has no body; the scope is read from the radios only when the report is built.
        /// </summary>
        private void RdbDeudaPor_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Restores the saved day offset before attaching the emisión handler. It then binds the
        /// three sort combos and the representative list and preselects the stored values.
        /// </summary>
        private void frmListarDeudaPendiente_Shown(object sender, System.EventArgs e)
        {
            diasFecha(Configuracion.UltimoFiltroDias);
            // CheckedChanged fires on uncheck as well as check, so choosing rdbFechaVencimiento in
            // the same group box also runs this handler and reapplies dias.
            rdbFechaEmision.CheckedChanged += new System.EventHandler(this.RdbFechaEmision_CheckedChanged);
            
            asociarDSOrdenEntidades(cmbOrdenEntidades1, Reportes.OrdenEntidades);
            asociarDSOrdenEntidades(cmbOrdenEntidades2, Reportes.OrdenEntidades);
            asociarDSOrdenEntidades(cmbOrdenEntidades3, Reportes.OrdenEntidades);

            // SelectedValue can match an item only after DataSource and ValueMember are set above.
            // The stored integers are cast to the enum so they equal the bound Key values.
            cmbOrdenEntidades1.SelectedValue = (Reportes.ReporteDeudaOrdenEntidades)Configuracion.ReporteDeudaOrdenEntidades1;
            cmbOrdenEntidades2.SelectedValue = (Reportes.ReporteDeudaOrdenEntidades)Configuracion.ReporteDeudaOrdenEntidades2;
            cmbOrdenEntidades3.SelectedValue = (Reportes.ReporteDeudaOrdenEntidades)Configuracion.ReporteDeudaOrdenEntidades3;

            txtDeudaMayorQue.Text = Configuracion.ReporteFiltrosDeudaDesde;

            List<Representante> representantes = new List<Representante> { new Representante { Id = (Int16)0, Nombre = "Todos" } };
            representantes.AddRange(DatosGenerales.representantes);
            cmbRepresentante.DataSource = representantes;
            cmbRepresentante.DisplayMember = "Nombre";
            cmbRepresentante.ValueMember = "Id";
        }

        private void RdbFechaEmision_CheckedChanged(object sender, EventArgs e)
        {
            diasFecha(this.dias);
        }

        /// <summary>
        /// The dictionary becomes a list of KeyValuePair items, with Value shown as text and the
        /// enum Key as SelectedValue. ToList copies the pairs, so later changes to the dictionary
        /// don't reach the combo.
        /// </summary>
        private void asociarDSOrdenEntidades(ComboBox combo, Dictionary<Reportes.ReporteDeudaOrdenEntidades, String> ordenEntidades)
        {
            combo.DataSource = ordenEntidades.ToList();
            combo.DisplayMember = "Value";
            combo.ValueMember = "Key";
        }

        /// <summary>
        /// With _instance null, GetInstance builds a fresh form next time.
        /// </summary>
        private void frmListarDeudaPendiente_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        private void btnListar_Click(object sender, EventArgs e)
        {
            listarDeuda();
        }

        private void listarDeuda()
        {
            // The caption is saved so the worker can restore it. DoEvents repaints the disabled
            // "Cargando..." button before the loading form appears.
            String btnListarTxt = btnListar.Text;
            btnListar.Text = "Cargando...";
            btnListar.Enabled = false;
            Application.DoEvents();
            frmCargando frmCargando = new frmCargando();
            frmCargando.Show(this);

            // The report is built off the UI thread. PrepararReporteDeudaPendiente marshals its
            // own reads of the controls back with Invoke.
            Thread threadInformeVista = new Thread(() =>
            {
                frmVisualizadorReportes informeVista = null;
                Exception error = null;
                try
                {
                    informeVista = this.PrepararReporteDeudaPendiente();
                }
                catch (Exception ex)
                {
                    // The exception is captured, not rethrown, so the button and loading form are
                    // still restored below.
                    error = ex;
                }
                // Invoke blocks until the UI thread restores Listar and closes frmCargando, which
                // happens before any message box or viewer appears.
                this.Invoke((System.Windows.Forms.MethodInvoker)(() =>
                {
                    btnListar.Text = btnListarTxt;
                    btnListar.Enabled = true;
                    frmCargando.Close();
                }));
                // These message boxes and the viewer's ShowDialog run on this worker thread, not
                // on the UI thread.
                if (error != null)
                {
                    MessageBox.Show(error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (informeVista == null)
                {
                    MessageBox.Show("No hay deuda que informar", "Finalizado", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    Int32 proporcion = 14;
                    // Integer math multiplies before dividing: MainWidth 1366 gives 14*1366 =
                    // 19124, and 19124/16 = 1195, truncated.
                    informeVista.Width = proporcion * Configuracion.MainWidth / 16;
                    informeVista.Height = proporcion * Configuracion.MainHeight / 16;
                    informeVista.ShowDialog(null, true);
                }
            });

            // STA is required for the WinForms windows this thread opens.
            threadInformeVista.SetApartmentState(ApartmentState.STA);
            threadInformeVista.Start();
        }
        private frmVisualizadorReportes PrepararReporteDeudaPendiente()
        {
            decimal saldoMayorQue = 0;
            DateTime deudaHasta = new DateTime();
            Int16 id_representante;
            var filtros_entidades = new Dictionary<Reportes.FiltrosEntidades, String>();
            var orden_entidades = new List<Reportes.ReporteDeudaOrdenEntidades>();
            Reportes.ReporteDeudaPor deudaPor = Reportes.ReporteDeudaPor.Ventas;

            this.Invoke((System.Windows.Forms.MethodInvoker)(() =>
            {
                // The TryParse result is ignored, so blank or unparsable text leaves saldoMayorQue
                // at 0 and the filter sends "0".
                Decimal.TryParse(txtDeudaMayorQue.Text, out saldoMayorQue);

                // Date drops the picker's time part, giving midnight of the chosen day.
                deudaHasta = dtpHasta.Value.Date;

                // The unboxing cast needs a boxed Int16. Any exception here is rethrown by Invoke
                // on the worker and lands in listarDeuda's catch as an error message.
                id_representante = (Int16)cmbRepresentante.SelectedValue;

                // All filter values travel as strings. saldoMayorQue.ToString() uses
                // current-culture formatting.
                filtros_entidades = new Dictionary<Reportes.FiltrosEntidades, String> { 
                    { Reportes.FiltrosEntidades.DeudaPendienteMayorA, saldoMayorQue.ToString() },
                    { Reportes.FiltrosEntidades.Zona, this.txtZonaEntidad.Text },
                    { Reportes.FiltrosEntidades.CodigoComienzaCon, this.txtCodigoComienzaCon.Text },
                    { Reportes.FiltrosEntidades.Representante, id_representante.ToString() }
                };

                // Sort keys are passed in priority order: Primero, Segundo, Tercero.
                orden_entidades = new List<Reportes.ReporteDeudaOrdenEntidades>{
                    (Reportes.ReporteDeudaOrdenEntidades)cmbOrdenEntidades1.SelectedValue,
                    (Reportes.ReporteDeudaOrdenEntidades)cmbOrdenEntidades2.SelectedValue,
                    (Reportes.ReporteDeudaOrdenEntidades)cmbOrdenEntidades3.SelectedValue
                };

                // Ventas, set at declaration, stays when neither other radio is checked.
                if (this.rdbDeudaPorCompras.Checked)
                {
                    deudaPor = Reportes.ReporteDeudaPor.Compras;
                }
                else if (this.rdbDeudaPorVentasYCompras.Checked)
                {
                    deudaPor = Reportes.ReporteDeudaPor.VentasYCompras;
                }
            }));

            ReporteDeudaPendiente rpt = Reportes.ReporteDeudaPendiente(deudaHasta, filtros_entidades, orden_entidades, deudaPor, this.rdbFechaVencimiento.Checked);
            // With no rows, null is returned, and listarDeuda shows "No hay deuda que informar"
            // instead of a viewer.
            if (rpt.FilasReporte.Count() < 1)
            {
                return null;
            }

            var parametros = new Dictionary<String, String>();
            // "fecha" is the culture's short date. "fechaCompleta" adds the midnight time, and
            // deudaPor is sent as its integer value.
            parametros.Add("fecha", deudaHasta.ToString("d"));
            parametros.Add("fechaCompleta", deudaHasta.ToString());
            parametros.Add("filtroSaldoMayor", saldoMayorQue.ToString());
            parametros.Add("deudaPor", ((int)deudaPor).ToString());

            var frminforme = new frmVisualizadorReportes("Deuda Vencimiento", "Deuda Vencimiento:", rpt, parametros)
            {
                NombreReporte = "informe deuda pendiente"
            };
            // The report is loaded here on the worker thread, before listarDeuda sizes and shows
            // the viewer.
            frminforme.CargarReporte(Reportes.TipoReporte.DeudaPendiente);
            return frminforme;
        }

        /// <summary>
        /// Hoy passes offset 0, and the other quick buttons pass 30, 60, 90 or 120 days after
        /// FechaActual.
        /// </summary>
        private void btnFechaHoy_Click(object sender, EventArgs e)
        {
            diasFecha(0);
        }

        private void btnFecha30_Click(object sender, EventArgs e)
        {
            diasFecha(30);
        }

        private void btnFecha60_Click(object sender, EventArgs e)
        {
            diasFecha(60);
        }
        private void btnFecha90_Click(object sender, EventArgs e)
        {
            diasFecha(90);
        }

        private void btnFecha120_Click(object sender, EventArgs e)
        {
            diasFecha(120);
        }

        /// <summary>
        /// Stores d for RdbFechaEmision_CheckedChanged, then sets the picker to FechaActual's date
        /// plus d days. For example, d = 30 gives the day thirty days later at midnight.
        /// </summary>
        private void diasFecha(Int32 d)
        {
            this.dias = d;
            
            if (this.rdbFechaEmision.Checked)
            {
                this.dtpHasta.Value = Configuracion.FechaActual.Date.AddDays(dias);
            }
            else
            {
                this.dtpHasta.Value = Configuracion.FechaActual.Date.AddDays(dias);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container, when present, before the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stacks the groups top to bottom: Deuda por at y 12, Hasta at 68, Filtros at 154 and
        /// Orden at 290, with Listar at 404. It wires the date buttons, Listar, FormClosing and
        /// Shown; the radio CheckedChanged handlers are attached in code instead.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmListarDeudaPendiente));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbOrdenEntidades3 = new ComboBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbOrdenEntidades2 = new ComboBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbOrdenEntidades1 = new ComboBoxEx();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbRepresentante = new ComboBoxEx();
            this.txtCodigoComienzaCon = new TextBoxEx();
            this.txtZonaEntidad = new TextBoxEx();
            this.txtDeudaMayorQue = new TextBoxEx();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.gbxHasta = new System.Windows.Forms.GroupBox();
            this.btnFecha120 = new System.Windows.Forms.Button();
            this.btnFecha90 = new System.Windows.Forms.Button();
            this.btnFecha60 = new System.Windows.Forms.Button();
            this.btnFecha30 = new System.Windows.Forms.Button();
            this.btnFechaHoy = new System.Windows.Forms.Button();
            this.dtpHasta = new System.Windows.Forms.DateTimePicker();
            this.btnListar = new System.Windows.Forms.Button();
            this.rdbDeudaPorVentasYCompras = new System.Windows.Forms.RadioButton();
            this.rdbDeudaPorVentas = new System.Windows.Forms.RadioButton();
            this.rdbDeudaPorCompras = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rdbFechaEmision = new System.Windows.Forms.RadioButton();
            this.rdbFechaVencimiento = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbxHasta.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cmbOrdenEntidades3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cmbOrdenEntidades2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmbOrdenEntidades1);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.groupBox1.Location = new System.Drawing.Point(12, 290);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(400, 108);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Orden";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Tercero:";
            // 
            // cmbOrdenEntidades3
            // 
            this.cmbOrdenEntidades3.CancelKeys = false;
            this.cmbOrdenEntidades3.FormattingEnabled = true;
            this.cmbOrdenEntidades3.Location = new System.Drawing.Point(140, 76);
            this.cmbOrdenEntidades3.Name = "cmbOrdenEntidades3";
            this.cmbOrdenEntidades3.Size = new System.Drawing.Size(240, 21);
            this.cmbOrdenEntidades3.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Segundo:";
            // 
            // cmbOrdenEntidades2
            // 
            this.cmbOrdenEntidades2.CancelKeys = false;
            this.cmbOrdenEntidades2.FormattingEnabled = true;
            this.cmbOrdenEntidades2.Location = new System.Drawing.Point(140, 49);
            this.cmbOrdenEntidades2.Name = "cmbOrdenEntidades2";
            this.cmbOrdenEntidades2.Size = new System.Drawing.Size(240, 21);
            this.cmbOrdenEntidades2.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Primero:";
            // 
            // cmbOrdenEntidades1
            // 
            this.cmbOrdenEntidades1.CancelKeys = false;
            this.cmbOrdenEntidades1.FormattingEnabled = true;
            this.cmbOrdenEntidades1.Location = new System.Drawing.Point(140, 22);
            this.cmbOrdenEntidades1.Name = "cmbOrdenEntidades1";
            this.cmbOrdenEntidades1.Size = new System.Drawing.Size(240, 21);
            this.cmbOrdenEntidades1.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.cmbRepresentante);
            this.groupBox2.Controls.Add(this.txtCodigoComienzaCon);
            this.groupBox2.Controls.Add(this.txtZonaEntidad);
            this.groupBox2.Controls.Add(this.txtDeudaMayorQue);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.groupBox2.Location = new System.Drawing.Point(12, 154);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(400, 130);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Filtros";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 103);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(94, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Representante:";
            // 
            // cmbRepresentante
            // 
            this.cmbRepresentante.CancelKeys = false;
            this.cmbRepresentante.FormattingEnabled = true;
            this.cmbRepresentante.Location = new System.Drawing.Point(140, 100);
            this.cmbRepresentante.Name = "cmbRepresentante";
            this.cmbRepresentante.Size = new System.Drawing.Size(240, 21);
            this.cmbRepresentante.TabIndex = 7;
            // 
            // txtCodigoComienzaCon
            // 
            this.txtCodigoComienzaCon.IsNumeric = false;
            this.txtCodigoComienzaCon.LastControlForm = false;
            this.txtCodigoComienzaCon.Location = new System.Drawing.Point(140, 74);
            this.txtCodigoComienzaCon.Name = "txtCodigoComienzaCon";
            this.txtCodigoComienzaCon.Size = new System.Drawing.Size(120, 20);
            this.txtCodigoComienzaCon.TabIndex = 5;
            // 
            // txtZonaEntidad
            // 
            this.txtZonaEntidad.IsNumeric = false;
            this.txtZonaEntidad.LastControlForm = false;
            this.txtZonaEntidad.Location = new System.Drawing.Point(140, 48);
            this.txtZonaEntidad.Name = "txtZonaEntidad";
            this.txtZonaEntidad.Size = new System.Drawing.Size(120, 20);
            this.txtZonaEntidad.TabIndex = 3;
            // 
            // txtDeudaMayorQue
            // 
            this.txtDeudaMayorQue.IsNumeric = true;
            this.txtDeudaMayorQue.LastControlForm = false;
            this.txtDeudaMayorQue.Location = new System.Drawing.Point(140, 22);
            this.txtDeudaMayorQue.Name = "txtDeudaMayorQue";
            this.txtDeudaMayorQue.Size = new System.Drawing.Size(120, 20);
            this.txtDeudaMayorQue.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(106, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Deuda mayor que:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 51);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(38, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Zona:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 77);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(124, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Código comienza con:";
            // 
            // gbxHasta
            // 
            this.gbxHasta.Controls.Add(this.rdbFechaVencimiento);
            this.gbxHasta.Controls.Add(this.rdbFechaEmision);
            this.gbxHasta.Controls.Add(this.btnFecha120);
            this.gbxHasta.Controls.Add(this.btnFecha90);
            this.gbxHasta.Controls.Add(this.btnFecha60);
            this.gbxHasta.Controls.Add(this.btnFecha30);
            this.gbxHasta.Controls.Add(this.btnFechaHoy);
            this.gbxHasta.Controls.Add(this.dtpHasta);
            this.gbxHasta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxHasta.Location = new System.Drawing.Point(12, 68);
            this.gbxHasta.Name = "gbxHasta";
            this.gbxHasta.Size = new System.Drawing.Size(400, 80);
            this.gbxHasta.TabIndex = 1;
            this.gbxHasta.TabStop = false;
            this.gbxHasta.Text = "Hasta";
            // 
            // btnFecha120
            // 
            this.btnFecha120.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.btnFecha120.Location = new System.Drawing.Point(345, 19);
            this.btnFecha120.Name = "btnFecha120";
            this.btnFecha120.Size = new System.Drawing.Size(45, 25);
            this.btnFecha120.TabIndex = 5;
            this.btnFecha120.Text = "120";
            this.btnFecha120.UseVisualStyleBackColor = true;
            this.btnFecha120.Click += new System.EventHandler(this.btnFecha120_Click);
            // 
            // btnFecha90
            // 
            this.btnFecha90.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.btnFecha90.Location = new System.Drawing.Point(295, 19);
            this.btnFecha90.Name = "btnFecha90";
            this.btnFecha90.Size = new System.Drawing.Size(45, 25);
            this.btnFecha90.TabIndex = 4;
            this.btnFecha90.Text = "90";
            this.btnFecha90.UseVisualStyleBackColor = true;
            this.btnFecha90.Click += new System.EventHandler(this.btnFecha90_Click);
            // 
            // btnFecha60
            // 
            this.btnFecha60.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.btnFecha60.Location = new System.Drawing.Point(245, 19);
            this.btnFecha60.Name = "btnFecha60";
            this.btnFecha60.Size = new System.Drawing.Size(45, 25);
            this.btnFecha60.TabIndex = 3;
            this.btnFecha60.Text = "60";
            this.btnFecha60.UseVisualStyleBackColor = true;
            this.btnFecha60.Click += new System.EventHandler(this.btnFecha60_Click);
            // 
            // btnFecha30
            // 
            this.btnFecha30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.btnFecha30.Location = new System.Drawing.Point(195, 19);
            this.btnFecha30.Name = "btnFecha30";
            this.btnFecha30.Size = new System.Drawing.Size(45, 25);
            this.btnFecha30.TabIndex = 2;
            this.btnFecha30.Text = "30";
            this.btnFecha30.UseVisualStyleBackColor = true;
            this.btnFecha30.Click += new System.EventHandler(this.btnFecha30_Click);
            // 
            // btnFechaHoy
            // 
            this.btnFechaHoy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.btnFechaHoy.Location = new System.Drawing.Point(125, 19);
            this.btnFechaHoy.Name = "btnFechaHoy";
            this.btnFechaHoy.Size = new System.Drawing.Size(65, 25);
            this.btnFechaHoy.TabIndex = 1;
            this.btnFechaHoy.Text = "Hoy";
            this.btnFechaHoy.UseVisualStyleBackColor = true;
            this.btnFechaHoy.Click += new System.EventHandler(this.btnFechaHoy_Click);
            // 
            // dtpHasta
            // 
            this.dtpHasta.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHasta.Location = new System.Drawing.Point(15, 22);
            this.dtpHasta.Name = "dtpHasta";
            this.dtpHasta.Size = new System.Drawing.Size(100, 20);
            this.dtpHasta.TabIndex = 0;
            // 
            // btnListar
            // 
            this.btnListar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.btnListar.Image = global::DeltaGestion.Properties.Resources.dinero32x32;
            this.btnListar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnListar.Location = new System.Drawing.Point(292, 404);
            this.btnListar.Name = "btnListar";
            this.btnListar.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnListar.Size = new System.Drawing.Size(120, 40);
            this.btnListar.TabIndex = 4;
            this.btnListar.Text = "Listar";
            this.btnListar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnListar.UseVisualStyleBackColor = true;
            this.btnListar.Click += new System.EventHandler(this.btnListar_Click);
            // 
            // rdbDeudaPorVentasYCompras
            // 
            this.rdbDeudaPorVentasYCompras.AutoSize = true;
            this.rdbDeudaPorVentasYCompras.Location = new System.Drawing.Point(230, 20);
            this.rdbDeudaPorVentasYCompras.Name = "rdbDeudaPorVentasYCompras";
            this.rdbDeudaPorVentasYCompras.Size = new System.Drawing.Size(118, 17);
            this.rdbDeudaPorVentasYCompras.TabIndex = 2;
            this.rdbDeudaPorVentasYCompras.TabStop = true;
            this.rdbDeudaPorVentasYCompras.Text = "Ventas y Compras";
            this.rdbDeudaPorVentasYCompras.UseVisualStyleBackColor = true;
            // 
            // rdbDeudaPorVentas
            // 
            this.rdbDeudaPorVentas.AutoSize = true;
            this.rdbDeudaPorVentas.Location = new System.Drawing.Point(15, 20);
            this.rdbDeudaPorVentas.Name = "rdbDeudaPorVentas";
            this.rdbDeudaPorVentas.Size = new System.Drawing.Size(61, 17);
            this.rdbDeudaPorVentas.TabIndex = 0;
            this.rdbDeudaPorVentas.TabStop = true;
            this.rdbDeudaPorVentas.Text = "Ventas";
            this.rdbDeudaPorVentas.UseVisualStyleBackColor = true;
            // 
            // rdbDeudaPorCompras
            // 
            this.rdbDeudaPorCompras.AutoSize = true;
            this.rdbDeudaPorCompras.Location = new System.Drawing.Point(120, 20);
            this.rdbDeudaPorCompras.Name = "rdbDeudaPorCompras";
            this.rdbDeudaPorCompras.Size = new System.Drawing.Size(69, 17);
            this.rdbDeudaPorCompras.TabIndex = 1;
            this.rdbDeudaPorCompras.TabStop = true;
            this.rdbDeudaPorCompras.Text = "Compras";
            this.rdbDeudaPorCompras.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rdbDeudaPorVentas);
            this.groupBox3.Controls.Add(this.rdbDeudaPorVentasYCompras);
            this.groupBox3.Controls.Add(this.rdbDeudaPorCompras);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.groupBox3.Location = new System.Drawing.Point(12, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(400, 50);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Deuda por";
            // 
            // rdbFechaEmision
            // 
            this.rdbFechaEmision.AutoSize = true;
            this.rdbFechaEmision.Checked = true;
            this.rdbFechaEmision.Location = new System.Drawing.Point(15, 52);
            this.rdbFechaEmision.Name = "rdbFechaEmision";
            this.rdbFechaEmision.Size = new System.Drawing.Size(98, 17);
            this.rdbFechaEmision.TabIndex = 6;
            this.rdbFechaEmision.TabStop = true;
            this.rdbFechaEmision.Text = "Fecha emisión";
            this.rdbFechaEmision.UseVisualStyleBackColor = true;
            // 
            // rdbFechaVencimiento
            // 
            this.rdbFechaVencimiento.AutoSize = true;
            this.rdbFechaVencimiento.Location = new System.Drawing.Point(140, 52);
            this.rdbFechaVencimiento.Name = "rdbFechaVencimiento";
            this.rdbFechaVencimiento.Size = new System.Drawing.Size(125, 17);
            this.rdbFechaVencimiento.TabIndex = 7;
            this.rdbFechaVencimiento.Text = "Fecha vencimiento";
            this.rdbFechaVencimiento.UseVisualStyleBackColor = true;
            // 
            // frmListarDeudaPendiente
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 456);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.gbxHasta);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnListar);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmListarDeudaPendiente";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Deuda pendiente";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmListarDeudaPendiente_FormClosing);
            this.Shown += new System.EventHandler(this.frmListarDeudaPendiente_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gbxHasta.ResumeLayout(false);
            this.gbxHasta.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
