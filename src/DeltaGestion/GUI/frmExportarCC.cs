/*
 * Builds one entity's account statement from the chosen movement and date filters, then shows it
 * on screen, prints it or e-mails it as a PDF attachment. Each of the three buttons builds the
 * report on its own STA thread through PrepararReporteCuentaCorriente, so the dialog keeps running
 * while the report loads. The e-mail path checks the point of sale key and asks for address,
 * subject and message. It then writes a temporary PDF, uploads it through DeltaFE, deletes the
 * file and sends the mail using the attachment id the upload returned. Its progress reaches a
 * modal working form through the NuevoEstado and TareaFinalizada events, which FinalizarTarea
 * raises and then clears on the UI thread.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using DeltaGestion.Objetos;
using DeltaGestion.GUI;
using DeltaGestion.ws_delta_fe;

namespace DeltaGestion.GUI
{
    public partial class frmExportarCC : FormEx
    {		
		// Campos
		private Entidad entidad;
		/// <summary>
		/// Point of sale id used only by the e-mail path, to load the PuntoVenta whose key and
		/// service calls upload and send the file.
		/// </summary>
		private short id_punto_venta;
		
		/// <summary>
		/// Button text saved before printing, so it can be restored when printing finishes or finds
		/// no rows.
		/// </summary>
		private string txtImpresora;
		/// <summary>
		/// Right padding of the print button saved with its text and put back on restore.
		/// </summary>
		private int paddingImpresora;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Both movement options share groupBox1, so only chkExportarTodos.Checked is passed on, as
        /// exportar_todos; chkExportarDesdeDeudor starts checked.
        /// </summary>
        private System.Windows.Forms.RadioButton chkExportarTodos;
        private System.Windows.Forms.RadioButton chkExportarDesdeDeudor;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Shares groupBox2 with chkEntreFechas and starts checked; its Checked value becomes the
        /// report's cualquier_fecha flag, and the picker dates are passed either way.
        /// </summary>
        private System.Windows.Forms.RadioButton chkCualquierFecha;
        private System.Windows.Forms.RadioButton chkEntreFechas;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtpHasta;
        private System.Windows.Forms.DateTimePicker dtpDesde;
        private System.Windows.Forms.Button btnImpresora;
        private System.Windows.Forms.Button btnEmail;
        private System.Windows.Forms.Button btnPantalla;

        /// <summary>
        /// frmTrabajando.actualizarEstado and tareaFinalizada must match these signatures to be
        /// subscribed in btnEmail_Click.
        /// </summary>
        public delegate void DelegadoNuevoEstado(string estado);
        public delegate void DelegadoTareaFinalizada(object sender);

        public frmExportarCC(Entidad entidad, Int16 id_punto_venta)
        {
            // Creates the date pickers, so it must run before their values are set below.
            InitializeComponent();

            Utils.DesHabilitarBotonCerrar(this, true);


			this.entidad = entidad;
			this.id_punto_venta = id_punto_venta;
			
			// Default range ends at Configuracion.FechaActual and starts six months earlier; the
			// pickers start disabled because "Cualquier fecha" is checked.
			dtpDesde.Value = Configuracion.FechaActual.AddMonths(-6);
			dtpHasta.Value = Configuracion.FechaActual;		
        }
		
		/// <summary>
		/// NuevoEstado is raised only by the e-mail worker, and TareaFinalizada only by
		/// FinalizarTarea.
		/// </summary>
		public event DelegadoNuevoEstado NuevoEstado;
		public event DelegadoTareaFinalizada TareaFinalizada;
		
		
		// Eventos
		private void chkEntreFechas_CheckedChanged(object sender, EventArgs e)
		{
			// Choosing "Cualquier fecha" unchecks this radio button in the same group, which also
			// raises this event and disables both pickers.
			dtpDesde.Enabled = chkEntreFechas.Checked;
			dtpHasta.Enabled = chkEntreFechas.Checked;
		}
		
		private void btnPantalla_Click(object sender, EventArgs e)
		{
			// Stays disabled until the worker closes the loading form, which stops a second build
			// from this button while one is running.
			btnPantalla.Enabled = false;

            // Shown modeless, so the UI thread keeps pumping messages and can run the worker's
            // Invoke call.
            frmCargando frmCargando = new frmCargando();
            frmCargando.Show();

            // Ejecuto en un thread aparte
            Thread thr = new Thread(delegate ()
            {
                Entidad entidad_rango = this.entidad;
                bool exportar_todos = this.chkExportarTodos.Checked;
                bool infinito = this.chkCualquierFecha.Checked;
                DateTime fecha_desde = this.dtpDesde.Value.Date, fecha_hasta = this.dtpHasta.Value.Date;

                frmVisualizadorReportes reporte = PrepararReporteCuentaCorriente(entidad_rango, exportar_todos, infinito, fecha_desde, fecha_hasta);

                // Runs through Invoke because the loading form and the button belong to the UI
                // thread. It comes before the empty check, so the button comes back whether or not
                // rows were found.
                this.Invoke((MethodInvoker)delegate { frmCargando.Close(); btnPantalla.Enabled = true; });

                if (reporte == null || !reporte.ContieneRegistros) { MessageBox.Show("No se han encontrado registros con los filtros especificados.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information); return; }

                // Viewer sized to half the main window, multiplying before dividing: a MainWidth
                // of 1201 gives 50 * 1201 / 100 = 600.
                reporte.Width = (50 * Configuracion.MainWidth / 100); reporte.Height = (50 * Configuracion.MainHeight / 100);
                DialogResult r = reporte.ShowDialog(this, true);
            });
            // SetApartmentState only takes effect before Start; Windows Forms dialogs need an STA
            // thread.
            thr.SetApartmentState(ApartmentState.STA); thr.Start();
        }
        
        private void btnEmail_Click(object sender, EventArgs e)
        {
            // Loaded on every click; a blank electronic key stops the path here, before any dialog
            // opens or any report is built.
            PuntoVenta pventa = new PuntoVenta(id_punto_venta);
            // Informo si no se encuentra la clave pública
            if (pventa.Clave_electronica.IsNullOrEmptyOrWhitespace())
            {
                string mensaje = "No se ha encontrado la clave del servicio electrónico del punto de venta N°" + pventa.Numero.ToString() + " en la configuración del hardware. El mismo deberá ser solicitado al equipo de soporte.";
                DialogResult a = MessageBox.Show(mensaje, "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The address is pre-filled only when the entity exists and has a non-blank e-mail;
            // otherwise the user must type one.
            string email_destino = string.Empty;
            string email_asunto = "Resumen de cuenta";
            string email_mensaje = string.Empty;
            if (entidad != null)
            {
                if (!entidad.Email.IsNullOrEmptyOrWhitespace()) { email_destino = entidad.Email; }
            }

            // envio_confirmado false means the user did not confirm, so nothing is built; the
            // typed address is validated only after this dialog.
            frmInputMail frmEmail = new frmInputMail(email_destino, email_asunto, email_mensaje, false, true);
            DialogResult r = frmEmail.ShowDialog(this, true);
            if (!frmEmail.envio_confirmado) { DialogResult b = MessageBox.Show("El correo no se ha enviado.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information); return; }
            email_destino = frmEmail.direccion; email_asunto = frmEmail.asunto; email_mensaje = frmEmail.mensaje;

            // Valido la dirección suministrada         
            if (!Utils.ValidarEmail(email_destino)) { DialogResult a = MessageBox.Show("La dirección de correo electrónico suministrada no es válida.", "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }
            // Desactivo el boton Email y muestro el form indicando el estado
            btnEmail.Enabled = false; frmTrabajando frmTrabajando = new frmTrabajando("Preparando el archivo de cuenta a enviar...", 240, true);
            // The working form listens to these events: NuevoEstado updates its status text and
            // TareaFinalizada tells it the task ended. They are added on every click and dropped
            // again in FinalizarTarea once the task ends.
            NuevoEstado += new DelegadoNuevoEstado(frmTrabajando.actualizarEstado);
            TareaFinalizada += new DelegadoTareaFinalizada(frmTrabajando.tareaFinalizada);
            // Ejecuto en un thread aparte
            Thread thr = new Thread(delegate ()
            {
                Entidad entidad_rango = this.entidad;
                bool exportar_todos = this.chkExportarTodos.Checked;
                bool infinito = this.chkCualquierFecha.Checked;
                DateTime fecha_desde = this.dtpDesde.Value.Date, fecha_hasta = this.dtpHasta.Value.Date;

                frmVisualizadorReportes reporte = PrepararReporteCuentaCorriente(entidad_rango, exportar_todos, infinito, fecha_desde, fecha_hasta);
                // FinalizarTarea runs first so the working form is told the task ended and its
                // handlers are dropped before the message appears.
                if (reporte == null || !reporte.ContieneRegistros) { FinalizarTarea(); MessageBox.Show(this, "No se han encontrado registros con los filtros especificados.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information); return; }

                // The file name comes from the current date and time with "/" and ":" removed, so
                // it varies with culture; for example "5/3/2024 2:07:09 PM" becomes "532024 20709
                // PM.pdf" inside the temporary folder.
                string ruta_archivo = Configuracion.CarpetaTemporal + DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".pdf";

                try
                {
                    NuevoEstado.Invoke("Enviando archivo a D@tqBox...");
                    // On failure the error is logged, the task is finished and the user sees the
                    // exception text; nothing is uploaded.
                    reporte.GenerarPDF(ruta_archivo);
                }
                catch (Exception exc) { Configuracion.GrabarLogError("Falla al generar el archivo de la cuenta para adjuntar al correo electrónico. Error: " + exc.Message, true); FinalizarTarea(); MessageBox.Show(this, "Se ha producido un error en la creación del archivo de cuenta." + Environment.NewLine + Environment.NewLine + exc.Message, "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Error); return; }

                // If the PDF is missing, control drops to the final "could not create" warning.
                if (Utils.ExisteArchivo(ruta_archivo))
                {
                    // Periods and commas are stripped from the formatted business name; a
                    // formatted value of "Sur, S.R.L." becomes "Sur SRL".
                    string nombre_archivo = Utils.FormatearRSocial(entidad.Rsocial).Replace(".", "").Replace(",", "");

                    // The description joins a fixed prefix, the cleaned name, FechaActual as
                    // dd/MM/yyyy, the current time as HH:mm:ss and a sign-off, with single spaces
                    // between the name, date and time.
                    string[] partes = new string[7];
                    partes[0] = "Comercial Norte ha suscrito documentos electrónicos en D@tqBox: ";
                    partes[1] = nombre_archivo;
                    partes[2] = " ";
                    partes[3] = Configuracion.FechaActual.ToString("dd/MM/yyyy");
                    partes[4] = " ";
                    partes[5] = DateTime.Now.ToString("HH:mm:ss");
                    partes[6] = "\nAtte.\n";
                    string descripcion = string.Concat(partes);
                    DeltaRespuesta respuesta_adjunto = null; AdjuntoDelta adjunto = new AdjuntoDelta(descripcion); adjunto.Tipo = AdjuntoDelta.TipoAdjunto.CuentaCorriente;
                    
					// Upload errors are swallowed, which leaves respuesta_adjunto null and leads
					// to the "not sent" warning; the finally deletes the temporary PDF on every
					// outcome.
					try { 
                        NuevoEstado.Invoke("Adjuntando el archivo a D@TqBox...");
                        respuesta_adjunto = DeltaFE.AdjuntarArchivo(pventa, adjunto, ruta_archivo);
                    } 
                    catch {}
                    finally { try { Utils.BorrarArchivo(ruta_archivo); } catch {} }

                    if (respuesta_adjunto != null)
                    {
                        // A positive code means the upload was accepted and also serves as the
                        // attachment id; zero or less falls through to the "not sent" warning.
                        if (respuesta_adjunto.respuestaCodigo > 0)
                        {
                            DeltaRespuesta respuesta_enviado = null;
                            CorreoElectronicoDelta ce = new CorreoElectronicoDelta();
                            ce.Destino = email_destino;
                            // A blank subject from the input form falls back to the default
                            // subject.
                            if (email_asunto.IsNullOrEmptyOrWhitespace()) { ce.Asunto = "Resumen de cuenta"; } else { ce.Asunto = email_asunto; }
                            // A blank message is replaced by a sentence naming the entity and
                            // Configuracion.Parametros.Rsocial; a typed message is wrapped in html
                            // tags after Nl2br.
                            if (email_mensaje.IsNullOrEmptyOrWhitespace())
                            {
                                string[] partes2 = new string[5];
                                partes2[0] = "Estimado/a: se adjunta la cuenta de ";
                                partes2[1] = Utils.FormatearRSocial(entidad.Rsocial);
                                partes2[2] = ", en forma de imagen, emitida por ";
                                partes2[3] = Configuracion.Parametros.Rsocial;
                                partes2[4] = ".";
                                ce.Mensaje = string.Concat(partes2);
                            }
                            else { ce.Mensaje = "<html> " + email_mensaje.Nl2br() + " </html>"; }
                            ce.Id_archivo_adjunto = respuesta_adjunto.respuestaCodigo;                          
							
                            try {
                                // Send errors are swallowed; a null or non-positive reply gives
                                // the message that the file was uploaded but the recipient could
                                // not be notified.
                                respuesta_enviado = DeltaFE.EnviarCorreoElectronico(pventa, ce);
                            } catch {}
                            if (respuesta_enviado != null) {
                                if (respuesta_enviado.respuestaCodigo > 0) { FinalizarTarea(); MessageBox.Show(this, "Se ha enviado el archivo correctamente a la dirección " + ce.Destino, "Archivo enviado", MessageBoxButtons.OK, MessageBoxIcon.Information); return; } }
                            FinalizarTarea(); MessageBox.Show(this, "Se ha enviado el archivo correctamente pero no se ha podido informar a la dirección suministrada (comuníquese con el mismo cliente).", "Archivo enviado", MessageBoxButtons.OK, MessageBoxIcon.Information); return; }
                    }
                    FinalizarTarea(); MessageBox.Show(this, "No se ha enviado el archivo a D@tqBox.", "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Warning); return;
                }
                FinalizarTarea(); MessageBox.Show(this, "No se ha podido crear el archivo con la Cta. Cte.", "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            });
            thr.SetApartmentState(ApartmentState.STA); thr.Start();
            // Shown modally after the thread starts; its message loop lets the UI thread run the
            // worker's Invoke calls while the user waits.
            DialogResult dr = frmTrabajando.ShowDialog(this, true);
        }
		
		/// <summary>
		/// Called from the worker thread, so it marshals onto the UI thread to re-enable the Email
		/// button, raise TareaFinalizada and drop the working form's handlers. Each exit path of
		/// the e-mail worker calls it before showing its message.
		/// </summary>
		private void FinalizarTarea()
		{
			// Invoke blocks the worker until this block runs. Setting both events to null drops
			// every subscriber, so the next click starts with only the new working form attached.
			Invoke((MethodInvoker) delegate {
				btnEmail.Enabled = true;
				TareaFinalizada(null);
				NuevoEstado = null; TareaFinalizada = null;
			});
		}

		/// <summary>
		/// Builds the account statement of the entity with the chosen filters and loads it into a
		/// viewer; ContieneRegistros tells the caller whether it has rows.
		/// </summary>
		private frmVisualizadorReportes PrepararReporteCuentaCorriente(Entidad entidad, bool exportar_todos, bool cualquier_fecha, DateTime fecha_desde, DateTime fecha_hasta)
		{
			// Every caller runs this on a worker thread, so the viewer is created there and is
			// shown, exported or printed on that same thread.
			ReporteCuentaCorriente reporte = Objetos.Reportes.ReporteCuentaCorriente(entidad, exportar_todos, cualquier_fecha, fecha_desde, fecha_hasta, true, true);
			frmVisualizadorReportes frm = new frmVisualizadorReportes("RptCuentaCorriente.rdlc", reporte);
			frm.NombreReporte = "Cuenta corriente";
			// The report is loaded here, so callers only check ContieneRegistros and use the
			// viewer that comes back.
			frm.CargarReporte(Objetos.Reportes.TipoReporte.CuentaCorriente);
			return frm;
		}
		
		private void btnImpresora_Click(object sender, EventArgs e)
		{
			// Disposed in the finally whether or not a printer was picked; the print thread reads
			// impresora_seleccionada and copias from it.
			frmSeleccionarImpresora frmImpresora = new frmSeleccionarImpresora();
			try
			{
				DialogResult frmImpresoraResultado = frmImpresora.ShowDialog(this, true);
				// A blank selection ends the click with nothing done. Otherwise the button's text
				// and right padding are saved, and it shows "Imprimiendo..." and stays disabled
				// until printing ends.
				if (!frmImpresora.impresora_seleccionada.IsNullOrEmptyOrWhitespace()) { txtImpresora = btnImpresora.Text; paddingImpresora = btnImpresora.Padding.Right; btnImpresora.Text = "Imprimiendo..."; btnImpresora.Padding = new Padding(5, 0, 30, 0); btnImpresora.Enabled = false;
					
                    // Ejecuto en un thread aparte
                    Thread thr = new Thread(delegate ()
                      {         
                        frmVisualizadorReportes reporte = PrepararReporteCuentaCorriente(entidad, this.chkExportarTodos.Checked, this.chkCualquierFecha.Checked, this.dtpDesde.Value.Date, this.dtpHasta.Value.Date);
                        if (reporte == null || !reporte.ContieneRegistros)
                        {
                            InvokeSiAbierto(delegate {
                                btnImpresora.Text = txtImpresora;
                                // Only the right padding is restored from the saved value; the
                                // other sides are fixed at 5, 10 and 10.
                                btnImpresora.Padding = new Padding(5, 10, paddingImpresora, 10);
                                btnImpresora.Enabled = true;
                            });
                            MessageBox.Show("No se han encontrado registros con los filtros especificados.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information); return;
                        }
                            // Subscribed before ImprimirReporte, so the viewer's completion event
                            // restores the button and reports success.
                            reporte.reporteImpreso += new frmVisualizadorReportes._reporteImpreso(frmListado_reporteCuentaCorrienteImpreso);
                            reporte.ImprimirReporte(PuntoVenta.TamanosImpresionElectronica.A4, frmImpresora.impresora_seleccionada, frmImpresora.copias, false);
                      });
                      thr.SetApartmentState(ApartmentState.STA); thr.Start();                        
                }
			}
			finally { 
				if (frmImpresora != null) { frmImpresora.Dispose(); }
			}
		}
		
		/// <summary>
		/// Runs when the viewer raises reporteImpreso. It restores the print button's text, padding
		/// and focus, then shows the success message.
		/// </summary>
		private void frmListado_reporteCuentaCorrienteImpreso()
		{
			InvokeSiAbierto(delegate {					
				btnImpresora.Text = txtImpresora;
				btnImpresora.Padding = new Padding(5, 10, paddingImpresora, 10);
				btnImpresora.Enabled = true;
				btnImpresora.Focus();
			});
			DialogResult t = MessageBox.Show("El reporte se ha impreso correctamente.", "Impresión exitosa", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
        /// Each pair of radio buttons sits in its own group box, which makes the two choices in
        /// each pair exclusive. chkEntreFechas is the only radio button wired to a handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportarCC));
            this.chkExportarTodos = new System.Windows.Forms.RadioButton();
            this.chkExportarDesdeDeudor = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpHasta = new System.Windows.Forms.DateTimePicker();
            this.dtpDesde = new System.Windows.Forms.DateTimePicker();
            this.chkCualquierFecha = new System.Windows.Forms.RadioButton();
            this.chkEntreFechas = new System.Windows.Forms.RadioButton();
            this.btnPantalla = new System.Windows.Forms.Button();
            this.btnImpresora = new System.Windows.Forms.Button();
            this.btnEmail = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkExportarTodos
            // 
            this.chkExportarTodos.AutoSize = true;
            this.chkExportarTodos.Location = new System.Drawing.Point(15, 25);
            this.chkExportarTodos.Name = "chkExportarTodos";
            this.chkExportarTodos.Size = new System.Drawing.Size(160, 21);
            this.chkExportarTodos.TabIndex = 0;
            this.chkExportarTodos.Text = "Todos los movimientos";
            this.chkExportarTodos.UseVisualStyleBackColor = true;
            // 
            // chkExportarDesdeDeudor
            // 
            this.chkExportarDesdeDeudor.AutoSize = true;
            this.chkExportarDesdeDeudor.Checked = true;
            this.chkExportarDesdeDeudor.Location = new System.Drawing.Point(15, 50);
            this.chkExportarDesdeDeudor.Name = "chkExportarDesdeDeudor";
            this.chkExportarDesdeDeudor.Size = new System.Drawing.Size(230, 21);
            this.chkExportarDesdeDeudor.TabIndex = 1;
            this.chkExportarDesdeDeudor.TabStop = true;
            this.chkExportarDesdeDeudor.Text = "Desde que la cuenta es deudora";
            this.chkExportarDesdeDeudor.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkExportarTodos);
            this.groupBox1.Controls.Add(this.chkExportarDesdeDeudor);
            this.groupBox1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(410, 82);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Movimientos";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.dtpHasta);
            this.groupBox2.Controls.Add(this.dtpDesde);
            this.groupBox2.Controls.Add(this.chkCualquierFecha);
            this.groupBox2.Controls.Add(this.chkEntreFechas);
            this.groupBox2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.groupBox2.Location = new System.Drawing.Point(12, 100);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(410, 110);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Fechas";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label2.Location = new System.Drawing.Point(210, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 17);
            this.label2.TabIndex = 5;
            this.label2.Text = "Hasta:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(35, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 17);
            this.label1.TabIndex = 4;
            this.label1.Text = "Desde:";
            // 
            // dtpHasta
            // 
            this.dtpHasta.Enabled = false;
            this.dtpHasta.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.dtpHasta.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHasta.Location = new System.Drawing.Point(260, 74);
            this.dtpHasta.Name = "dtpHasta";
            this.dtpHasta.Size = new System.Drawing.Size(110, 25);
            this.dtpHasta.TabIndex = 3;
            this.dtpHasta.Tag = "fecha";
            // 
            // dtpDesde
            // 
            this.dtpDesde.Enabled = false;
            this.dtpDesde.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.dtpDesde.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDesde.Location = new System.Drawing.Point(85, 74);
            this.dtpDesde.Name = "dtpDesde";
            this.dtpDesde.Size = new System.Drawing.Size(110, 25);
            this.dtpDesde.TabIndex = 2;
            this.dtpDesde.Tag = "fecha";
            // 
            // chkCualquierFecha
            // 
            this.chkCualquierFecha.AutoSize = true;
            this.chkCualquierFecha.Checked = true;
            this.chkCualquierFecha.Location = new System.Drawing.Point(15, 25);
            this.chkCualquierFecha.Name = "chkCualquierFecha";
            this.chkCualquierFecha.Size = new System.Drawing.Size(120, 21);
            this.chkCualquierFecha.TabIndex = 0;
            this.chkCualquierFecha.TabStop = true;
            this.chkCualquierFecha.Text = "Cualquier fecha";
            this.chkCualquierFecha.UseVisualStyleBackColor = true;
            // 
            // chkEntreFechas
            // 
            this.chkEntreFechas.AutoSize = true;
            this.chkEntreFechas.Location = new System.Drawing.Point(15, 50);
            this.chkEntreFechas.Name = "chkEntreFechas";
            this.chkEntreFechas.Size = new System.Drawing.Size(100, 21);
            this.chkEntreFechas.TabIndex = 1;
            this.chkEntreFechas.Text = "Entre fechas";
            this.chkEntreFechas.UseVisualStyleBackColor = true;
            this.chkEntreFechas.CheckedChanged += new System.EventHandler(this.chkEntreFechas_CheckedChanged);
            // 
            // btnPantalla
            // 
            this.btnPantalla.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPantalla.Image = DeltaGestion.Properties.Resources.pantalla32x32;
            this.btnPantalla.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPantalla.Location = new System.Drawing.Point(12, 218);
            this.btnPantalla.Margin = new System.Windows.Forms.Padding(3);
            this.btnPantalla.Name = "btnPantalla";
            this.btnPantalla.Size = new System.Drawing.Size(130, 45);
            this.btnPantalla.TabIndex = 2;
            this.btnPantalla.Text = "Pantalla";
            this.btnPantalla.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPantalla.UseVisualStyleBackColor = true;
            this.btnPantalla.Click += new System.EventHandler(this.btnPantalla_Click);
            // 
            // btnImpresora
            // 
            this.btnImpresora.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImpresora.Image = DeltaGestion.Properties.Resources.imprimir32x32;
            this.btnImpresora.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImpresora.Location = new System.Drawing.Point(152, 218);
            this.btnImpresora.Margin = new System.Windows.Forms.Padding(3);
            this.btnImpresora.Name = "btnImpresora";
            this.btnImpresora.Size = new System.Drawing.Size(130, 45);
            this.btnImpresora.TabIndex = 3;
            this.btnImpresora.Text = "Impresora";
            this.btnImpresora.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImpresora.UseVisualStyleBackColor = true;
            this.btnImpresora.Click += new System.EventHandler(this.btnImpresora_Click);
            // 
            // btnEmail
            // 
            this.btnEmail.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEmail.Image = DeltaGestion.Properties.Resources.email16x16;
            this.btnEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEmail.Location = new System.Drawing.Point(292, 218);
            this.btnEmail.Margin = new System.Windows.Forms.Padding(3);
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnEmail.Size = new System.Drawing.Size(130, 45);
            this.btnEmail.TabIndex = 4;
            this.btnEmail.Text = "Email";
            this.btnEmail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEmail.UseVisualStyleBackColor = true;
            this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
            // 
            // frmExportarCC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 275);
            this.Controls.Add(this.btnPantalla);
            this.Controls.Add(this.btnImpresora);
            this.Controls.Add(this.btnEmail);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Padding = new System.Windows.Forms.Padding(10, 10, 10, 10);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExportarCC";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Exportar cuenta corriente";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
