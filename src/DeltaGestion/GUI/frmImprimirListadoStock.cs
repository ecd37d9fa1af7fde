/*
 * Lets the user pick a price list, category, brand and valuation mode, then builds a stock listing
 * from those choices and sends it to a preview window, a printer, an email attachment or an .xls
 * workbook. Each output button reads the combo selections on the UI thread and then starts an STA
 * worker thread. That thread builds the report through PrepararReporteListadoStock, or through
 * Reportes.ReporteListadoStock directly for Excel, and restores the UI through Invoke. The
 * category and brand combos are filled from the DatosGenerales caches, each with an Id 0 entry
 * first. GetInstance hands out one shared form, which is cleared again when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using ExcelLibrary.SpreadSheet;
using DeltaGestion.ws_delta_fe;

namespace DeltaGestion.GUI {
    /// <summary>
    /// Holds the filter choices and one handler per output. The worker threads reach back into this
    /// form for its radio state and its buttons, and use it as the owner of their message boxes.
    /// </summary>
    public class frmImprimirListadoStock : FormEx {

        /// <summary>
        /// Signature of the progress callback. The email worker raises NuevoEstado with a status
        /// text for the frmTrabajando window subscribed in btnEmail_Click.
        /// </summary>
        public delegate void DelegadoNuevoEstado(String estado);
        public event DelegadoNuevoEstado NuevoEstado;

        /// <summary>
        /// Raised through FinalizarTarea on the UI thread when the email worker ends, whatever the
        /// outcome. The sender passed there is null.
        /// </summary>
        public delegate void DelegadoTareaFinalizada(Object sender);
        public event DelegadoTareaFinalizada TareaFinalizada;
        
        private List<RubroArticulo> RubrosComboBox;
        private List<MarcaArticulo> MarcasComboBox;

        /// <summary>
        /// Shared form returned by GetInstance. FormClosing sets it back to null, so the next call
        /// after a close builds a fresh form.
        /// </summary>
        private static frmImprimirListadoStock _instance;

        /// <summary>
        /// Button text and right padding saved before printing, so that
        /// frmListado_reporteListadoStockImpreso can put the Imprimir button back afterward.
        /// </summary>
        private String txtImpresora;
        private int paddingImpresora;

        public frmImprimirListadoStock() {
            InitializeComponent();
            // Turns off the Windows Forms check that throws when a control is touched from a
            // thread other than the one that created it. The worker threads below read
            // rdbValorizarPorCosto.Checked and pass this form as message box owner directly.
            Control.CheckForIllegalCrossThreadCalls = false;
            this.KeyPreview = true;
            // Custom colors apply only when the configuration says not to use the defaults. The
            // same background then goes to the form and to the preview, print and email buttons.
            if (!Configuracion.UsaColoresDefecto) {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                btnPantalla.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnImpresora.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnEmail.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
        }

        /// <summary>
        /// Creates the form on the first call, and again after FormClosing has cleared _instance.
        /// Until then, every caller gets the same object.
        /// </summary>
        public static frmImprimirListadoStock GetInstance() {
            if (_instance == null) {
                _instance = new frmImprimirListadoStock();
            }

            return _instance;
        }

        private void frmImprimirListadoStock_Shown(Object sender, EventArgs e) {
            // Binds the price lists from DatosGenerales and fills the category and brand combos
            // once the form is displayed.
            this.cmbListaPrecio.DataSource = DatosGenerales.listas_precio;
            this.cmbListaPrecio.DisplayMember = "Nombre";
            this.cmbListaPrecio.ValueMember = "Id";
            
            this.cargarRubros();
            this.cargarMarcas();

            // The handlers are attached after the designer has already checked Costo. The initial
            // state therefore comes from the designer, which also leaves the price list group
            // disabled to match.
            rdbValorizarPorVenta.CheckedChanged += new EventHandler(RdbValorizarPor_CheckedChanged);
            rdbValorizarPorCosto.CheckedChanged += new EventHandler(RdbValorizarPor_CheckedChanged);
        }

        void RdbValorizarPor_CheckedChanged(object sender, EventArgs e) {
            // Both radio buttons share this handler. A switch fires CheckedChanged on each of
            // them, and both calls set the same value.
            gbxListaPrecio.Enabled = rdbValorizarPorVenta.Checked;
        }

        private void cargarRubros(Boolean forzarRecarga = false, object rubroSeleccionado = null) {
            if (forzarRecarga || DatosGenerales.rubros_articulos.Count == 0) {
                DatosGenerales.CargarRubrosArticulos();
            }

            RubrosComboBox = new List<RubroArticulo>();
            // _nombreListado is set as well as Nombre because the combo displays _nombreListado.
            RubrosComboBox.Add(new RubroArticulo {
                Id = 0,
                Nombre = "Todos",
                _nombreListado = "Todos"
            });
            // Starts at level 0, so top-level categories get no prefix.
            this.armarOpcionesComboRubros(0, DatosGenerales.rubros_articulos);
            this.cmbRubros.DataSource = RubrosComboBox;
            this.cmbRubros.ValueMember = "Id";
            this.cmbRubros.DisplayMember = "_nombreListado";

            if (rubroSeleccionado != null) {
                cmbRubros.SelectedItem = rubroSeleccionado;
            }
        }

        /// <summary>
        /// Same pattern as cargarRubros, but flat: an Id 0 'Todas' entry, then every cached brand
        /// in cache order.
        /// </summary>
        private void cargarMarcas(Boolean forzarRecarga = false, object marcaSeleccionada = null) {
            if (forzarRecarga || DatosGenerales.marcas.Count == 0) {
                DatosGenerales.CargarMarcas();
            }

            MarcasComboBox = new List<MarcaArticulo>();
            MarcasComboBox.Add(new MarcaArticulo {
                Id = 0,
                Nombre = "Todas"
            });
            MarcasComboBox.AddRange(DatosGenerales.marcas);
            this.cmbMarcas.DataSource = MarcasComboBox;
            this.cmbMarcas.ValueMember = "Id";
            this.cmbMarcas.DisplayMember = "Nombre";

            if (marcaSeleccionada != null) {
                cmbMarcas.SelectedItem = marcaSeleccionada;
            }
        }

        /// <summary>
        /// Appends each category and then, recursively, its children depth-first, so each child
        /// appears right under its parent. The prefix is '- ' repeated nivel times plus one space:
        /// level 0 gives 'Bebidas', level 1 gives '-  Gaseosas' and level 2 gives '- -  Cola'. A
        /// category with Id 0 is skipped together with its whole subtree. _nombreListado is written
        /// onto the cached objects themselves. Rubros_Hijos must not be null, because foreach over
        /// null throws.
        /// </summary>
        private void armarOpcionesComboRubros(int nivel, List<RubroArticulo> rubros_articulos) {
            String separador = string.Empty;
            for (int x = 0; x < nivel; x += 1) {
                separador += "- ";
            }
            foreach (Objetos.RubroArticulo r in rubros_articulos) {
                if (r.Id != 0) {
                    // The extra space only separates a dash prefix from the name. At level 0 there
                    // is no prefix, so the space is dropped and the name starts flush.
                    String tempSeparador = " ";
                    if (separador == string.Empty) {
                        tempSeparador = string.Empty;
                    }
                    r._nombreListado = String.Concat(separador, tempSeparador, r.Nombre);
                    RubrosComboBox.Add(r);

                    this.armarOpcionesComboRubros(nivel + 1, r.Rubros_Hijos);
                }
            }
        }

        /// <summary>
        /// Preview flow: the button stays disabled and a loading window is shown until the worker
        /// has built the report.
        /// </summary>
        private void btnPantalla_Click(Object sender, EventArgs e) {
            this.btnPantalla.Enabled = false;

            frmCargando frmCargando = new frmCargando();
            frmCargando.Owner = this;
            frmCargando.Show();

            // The selections are read here on the UI thread and captured by the lambda. Only the
            // radio state is read later from the worker.
            DeltaGestion.Objetos.ListaPrecio lista_precio = (DeltaGestion.Objetos.ListaPrecio)cmbListaPrecio.SelectedItem;
            DeltaGestion.Objetos.RubroArticulo rubro_articulo = (DeltaGestion.Objetos.RubroArticulo)cmbRubros.SelectedItem;
            DeltaGestion.Objetos.MarcaArticulo marca_articulo = (DeltaGestion.Objetos.MarcaArticulo)cmbMarcas.SelectedItem;
            // The worker builds the report, then closes the loading window and re-enables the
            // button through Invoke before deciding what to show. This restores the UI on the
            // empty path too.
            Thread thr = new Thread(() => {
                frmVisualizadorReportes frm = this.PrepararReporteListadoStock(lista_precio, rubro_articulo, marca_articulo, rdbValorizarPorCosto.Checked, false);
                MethodInvoker md = delegate {
                    frmCargando.Close();

                    this.btnPantalla.Enabled = true;
                };
                this.Invoke(md);

                // A null form, or one flagged ContieneRegistros false, means the filters matched
                // no rows.
                if (frm == null || !frm.ContieneRegistros) {
                    DialogResult resultado = MessageBox.Show(Mensajes.AVISO_LISTADO_VACIO, "Listado de stock", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Multiplying before dividing keeps the integer math meaningful. With MainWidth
                // 1280, 90 * 1280 / 100 = 1152, whereas 90 / 100 alone would be 0.
                int porcentaje = 90;
                frm.Width = porcentaje * Configuracion.MainWidth / 100;
                frm.Height = porcentaje * Configuracion.MainHeight / 100;
                // The viewer is shown modally on this worker thread, which is why the thread is
                // STA. The preview button is already usable again while the viewer is open.
                DialogResult resultado_dialogo = frm.ShowDialog(this, false);
            });
            // The apartment state must be set before Start. The thread hosts a form and message
            // boxes, which Windows Forms runs on STA threads.
            thr.SetApartmentState(ApartmentState.STA);
            thr.Start();
        }

        /// <summary>
        /// Email flow: the listing is exported to a temporary PDF and attached through
        /// DeltaFE.AdjuntarArchivo. A mail that references the returned attachment id is then sent.
        /// Both calls are made for the first point of sale with a non-empty Clave_electronica.
        /// </summary>
        private void btnEmail_Click(Object sender, EventArgs e) {
            DeltaGestion.Objetos.ListaPrecio lista_precio = (DeltaGestion.Objetos.ListaPrecio)cmbListaPrecio.SelectedItem;
            DeltaGestion.Objetos.RubroArticulo rubro_articulo = (DeltaGestion.Objetos.RubroArticulo)cmbRubros.SelectedItem;
            DeltaGestion.Objetos.MarcaArticulo marca_articulo = (DeltaGestion.Objetos.MarcaArticulo)cmbMarcas.SelectedItem;
            DeltaGestion.Objetos.PuntoVenta pventa = DatosGenerales.puntos_venta.Where(p => p.Clave_electronica != String.Empty).FirstOrDefault();
            
            // Without such a point of sale, the flow stops before any dialog is shown.
            if (pventa == null) {
                String msg = Mensajes.ERROR_DB_SIN_FE_CONFIGURADA;
                DialogResult resultado = MessageBox.Show(msg, Mensajes.NOMBRE_APLICACION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            String email_destino = string.Empty;
            String email_asunto = "Listado de stock";
            String email_mensaje = string.Empty;
            // The dialog opens with an empty address, an empty message and the default subject. It
            // returns the edited values and whether the user confirmed.
            frmInputMail frm = new frmInputMail(email_destino, email_asunto, email_mensaje, false, false);
            DialogResult resultado_input = frm.ShowDialog(this, false);

            if (!frm.envio_confirmado) {
                DialogResult cancelado = MessageBox.Show(Mensajes.AVISO_ENVIO_CANCELADO, "Envío de email", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            email_destino = frm.direccion;
            email_asunto = frm.asunto;
            email_mensaje = frm.mensaje;

            // The address is validated only after confirmation. An invalid one ends the flow with
            // the button still enabled.
            if (!Utils.ValidarEmail(email_destino)) {
                DialogResult resultado_validacion = MessageBox.Show(Mensajes.ERROR_EMAIL_CLIENTE_INVALIDO, Mensajes.NOMBRE_APLICACION, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            this.btnEmail.Enabled = false;

            // The working window is subscribed to both events before the worker starts, so every
            // NuevoEstado and TareaFinalizada raise below has a handler.
            frmTrabajando frmTemp = new frmTrabajando("Generando PDF...", 0, true);
            this.NuevoEstado += new DelegadoNuevoEstado(frmTemp.actualizarEstado);
            this.TareaFinalizada += new DelegadoTareaFinalizada(frmTemp.tareaFinalizada);

            // Each exit path of this worker calls FinalizarTarea before its message box. The
            // button is therefore re-enabled, and the working window is told the task ended,
            // whatever the outcome.
            Thread thr = new Thread(() => {
                frmVisualizadorReportes frm2 = this.PrepararReporteListadoStock(lista_precio, rubro_articulo, marca_articulo, rdbValorizarPorCosto.Checked, false);
                if (frm2 == null || !frm2.ContieneRegistros) {
                    FinalizarTarea();
                    DialogResult cancelado = MessageBox.Show(this, Mensajes.AVISO_LISTADO_VACIO, "Listado de stock", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The temporary PDF gets a unique name in the configured temp folder: a GUID with
                // its dashes removed, which is 32 hex digits, followed by the PDF extension.
                String archivoPDFTemp = Path.Combine(Configuracion.CarpetaTemporal, String.Concat(Convert.ToString(Guid.NewGuid()).Replace("-", "").Replace(" ", ""), Valores.ARCHIVO_EXTENSION_PDF));
                try {
                    this.NuevoEstado("Exportando listado a pdf");
                    // An export failure is logged, reported with the exception text and ends the
                    // flow. No attachment is attempted.
                    frm2.GenerarPDF(archivoPDFTemp);
                } catch (Exception ex) {
                    Configuracion.GrabarLogError(String.Concat("Error 1 al exportar listado: ", ex.Message), true);
                    FinalizarTarea();
                    MessageBox.Show(this, String.Concat(Mensajes.ERROR_EXPORTAR_ARCHIVO, Environment.NewLine, Environment.NewLine, ex.Message), Mensajes.ERROR_OCURRIDO, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // If GenerarPDF returned but no file exists, the flow skips to the missing-file
                // message at the end.
                if (File.Exists(archivoPDFTemp)) {
                    // The attachment name is 'listado_stock_', then the configured current date as
                    // yyyyMMdd, then '_', then the wall-clock time as yyMMddHHmmssfff, then
                    // '.pdf'.
                    String[] art = new String[5];
                    art[0] = "listado_stock_";
                    art[1] = Configuracion.FechaActual.ToString("yyyyMMdd");
                    art[2] = "_";
                    art[3] = DateTime.Now.ToString("yyMMddHHmmssfff");
                    art[4] = ".pdf";

                    String nombre_archivo_completa = String.Concat(art);
                    DeltaRespuesta dr = null;
                    AdjuntoDelta ajunto = new AdjuntoDelta(nombre_archivo_completa);
                    ajunto.Tipo = AdjuntoDelta.TipoAdjunto.OtrosDocumentos;
                    // Any exception from the attach call is swallowed and leaves dr null, which
                    // falls through to the 'could not attach' message. The finally block removes
                    // the temporary PDF whether or not the call worked, and ignores delete
                    // failures.
                    try {
                        this.NuevoEstado("Adjuntando archivo a enviar por email");
                        dr = DeltaFE.AdjuntarArchivo(pventa, ajunto, archivoPDFTemp);
                    } catch { } finally {
                        try {
                            Utils.BorrarArchivo(archivoPDFTemp, Utils.EliminarSilencioso, Utils.NO_EXISTE_BACKUP_OBLIGATORIO, Utils.NO_GRABA_LOG);
                        } catch { }
                    }
                    // A positive respuestaCodigo is treated as success and is reused below as the
                    // attachment id of the mail.
                    if (dr != null && dr.respuestaCodigo > 0) {
                        DeltaRespuesta respuestaCorreo = null;
                        CorreoElectronicoDelta correo = new CorreoElectronicoDelta {
                            Destino = email_destino
                        };
                        // An empty subject or message falls back to a default. A user message is
                        // turned into HTML by wrapping it in <p> and converting its line breaks
                        // with Nl2br.
                        if (String.IsNullOrEmpty(email_asunto)) {
                            correo.Asunto = "Listado de stock";
                        } else {
                            correo.Asunto = email_asunto;
                        }
                        if (String.IsNullOrEmpty(email_mensaje)) {
                            correo.Mensaje = String.Concat("Adjunto archivo con listado de stock de ", Configuracion.Parametros.Rsocial, "<br>* E-mail enviado desde aplicación web (desarrollo: www.proveedor.example)");
                        } else {
                            correo.Mensaje = String.Concat("<p>", MyExtensions.Nl2br(email_mensaje), "</p><br>* E-mail enviado desde aplicación web (desarrollo: www.proveedor.example)");
                        }
                        correo.Id_archivo_adjunto = dr.respuestaCodigo;
                        // A failed send, whether it throws or returns a non-positive code, ends in
                        // the same 'not sent' message.
                        try {
                            respuestaCorreo = DeltaFE.EnviarCorreoElectronico(pventa, correo);
                        } catch { }
                        if (respuestaCorreo != null && respuestaCorreo.respuestaCodigo > 0) {
                            FinalizarTarea();
                            MessageBox.Show(this, String.Concat(Mensajes.MSG_CORREO_ENVIADO, correo.Destino), "Email enviado", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        FinalizarTarea();
                        MessageBox.Show(this, Mensajes.MSG_ERROR_ENVIO_EMAIL, "No se envió el email", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    FinalizarTarea();
                    DialogResult error_adjunto = MessageBox.Show(this, "No se pudo adjuntar el archivo al email", Mensajes.NOMBRE_APLICACION, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                FinalizarTarea();
                MessageBox.Show(this, Mensajes.ERROR_ARCHIVO_INEXISTENTE_ADJUNTAR, Mensajes.NOMBRE_APLICACION, MessageBoxButtons.OK, MessageBoxIcon.Information);
            });
            thr.SetApartmentState(ApartmentState.STA);
            thr.Start();
            // Blocks the UI thread in a modal dialog while the worker runs. The worker's Invoke
            // calls still get through because ShowDialog keeps pumping messages.
            frmTemp.ShowDialog(this, false);
        }

        /// <summary>
        /// Runs on the UI thread through Invoke, which blocks the worker until it is done.
        /// TareaFinalizada is raised without a null check, so this method may only be called after
        /// a handler has been attached, as btnEmail_Click does first.
        /// </summary>
        private void FinalizarTarea() {
            this.Invoke(new MethodInvoker(delegate {
                this.btnEmail.Enabled = true;
                this.TareaFinalizada(null);
            }));
        }

        /// <summary>
        /// Print flow: the printer chooser runs first. On confirmation, the button shows
        /// 'Imprimiendo...' and stays disabled while a worker builds the report and prints it in A4
        /// to the chosen printer with the chosen number of copies.
        /// </summary>
        private void btnImpresora_Click(Object sender, EventArgs e) {
            frmSeleccionarImpresora frmImpresora = new frmSeleccionarImpresora();
            try {
                DialogResult res = frmImpresora.ShowDialog(this, false);

                // An empty selection is treated as a cancel. The finally block still disposes the
                // chooser.
                if (String.IsNullOrEmpty(frmImpresora.impresora_seleccionada)) {
                    return;
                }
                // The text and right padding are saved before being replaced, because the busy
                // look uses a padding of 25 on both sides.
                this.txtImpresora = btnImpresora.Text;
                this.paddingImpresora = btnImpresora.Padding.Right;

                btnImpresora.Text = "Imprimiendo...";
                btnImpresora.Padding = new Padding(25, 10, 25, 10);
                btnImpresora.Enabled = false;

                DeltaGestion.Objetos.ListaPrecio lista_precio = (DeltaGestion.Objetos.ListaPrecio)cmbListaPrecio.SelectedItem;
                DeltaGestion.Objetos.RubroArticulo rubro_articulo = (DeltaGestion.Objetos.RubroArticulo)cmbRubros.SelectedItem;
                DeltaGestion.Objetos.MarcaArticulo marca_articulo = (DeltaGestion.Objetos.MarcaArticulo)cmbMarcas.SelectedItem;
                Thread thr = new Thread(() => {
                    frmVisualizadorReportes frm = this.PrepararReporteListadoStock(lista_precio, rubro_articulo, marca_articulo, rdbValorizarPorCosto.Checked, false);
                    // With no rows, the message is shown and the button is restored directly,
                    // because no print will raise reporteImpreso.
                    if (frm == null || !frm.ContieneRegistros) {
                        DialogResult resultado = MessageBox.Show(Mensajes.AVISO_LISTADO_VACIO, "Listado de stock", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.frmListado_reporteListadoStockImpreso();
                        return;
                    }
                    // The handler is attached before ImprimirReporte, so the completion callback
                    // restores the button and confirms the print.
                    frm.reporteImpreso += new frmVisualizadorReportes._reporteImpreso(this.frmListado_reporteListadoStockImpreso);
                    frm.ImprimirReporte(DeltaGestion.Objetos.PuntoVenta.TamanosImpresionElectronica.A4, frmImpresora.impresora_seleccionada, frmImpresora.copias, false);
                });
                thr.SetApartmentState(ApartmentState.STA);
                thr.Start();
            } finally {
                if (frmImpresora != null) {
                    frmImpresora.Dispose();
                }
            }
        }

        /// <summary>
        /// Puts the Imprimir button back as it was before printing: the saved text, fixed left, top
        /// and bottom padding with the saved right value, enabled and focused. It then confirms
        /// with a message box. It is called from the print worker or from the report's
        /// reporteImpreso event, so the UI changes go through Invoke.
        /// </summary>
        private void frmListado_reporteListadoStockImpreso() {
            // Both calls throw once the user has closed the form.
            try {
                this.Invoke(new MethodInvoker(delegate {
                    btnImpresora.Text = txtImpresora;
                    btnImpresora.Padding = new Padding(25, 10, paddingImpresora, 10);
                    btnImpresora.Enabled = true;
                    btnImpresora.Focus();
                }));
                DialogResult impreso = MessageBox.Show(this, "Listado enviado a la impresora", "Imprimir", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
        }

        /// <summary>
        /// Builds the stock report for the filters and wraps it in a viewer form without showing
        /// it. Callers check ContieneRegistros to detect an empty result. Every caller here passes
        /// titula_rubro false.
        /// </summary>
        private frmVisualizadorReportes PrepararReporteListadoStock(DeltaGestion.Objetos.ListaPrecio lista_precio, DeltaGestion.Objetos.RubroArticulo rubro, DeltaGestion.Objetos.MarcaArticulo marca, Boolean valoriza_por_costo, Boolean titula_rubro) {
            DeltaGestion.Objetos.ReporteListadoStock reporte = Reportes.ReporteListadoStock(rubro, lista_precio, marca, valoriza_por_costo, titula_rubro);

            // The legend is the first non-empty Linea_encabezado1 among the points of sale, then a
            // newline and the first non-empty Linea_encabezado2; either part may stand alone. Any
            // exception in the lookup, such as no matching point of sale, is swallowed and leaves
            // the legend empty.
            String leyenda = String.Empty;
            try {
                if (DatosGenerales.puntos_venta != null) {
                    if (DatosGenerales.puntos_venta.Count > 0) {
                        String leyenda1 = DatosGenerales.puntos_venta.Where(p => p.Linea_encabezado1 != String.Empty).FirstOrDefault().Linea_encabezado1;
                        String leyenda2 = DatosGenerales.puntos_venta.Where(p => p.Linea_encabezado2 != String.Empty).FirstOrDefault().Linea_encabezado2;

                        if (!String.IsNullOrEmpty(leyenda1)) {
                            leyenda = leyenda1;
                        }

                        if (!String.IsNullOrEmpty(leyenda2)) {
                            if (!String.IsNullOrEmpty(leyenda)) {
                                leyenda = String.Concat(leyenda, Environment.NewLine);
                            }
                            leyenda = String.Concat(leyenda, leyenda2);
                        }
                    }
                }
            } catch { }

            // Named extra values for the report: the configured current date as dd/MM/yyyy HH:mm,
            // and the legend.
            Dictionary<String, String> dic_extra = new Dictionary<string, string> {
                { Valores.NOMBRE_FECHAS, Configuracion.FechaActual.ToString("dd/MM/yyyy HH:mm") },
                { Valores.NOMBRE_LEYENDA, leyenda }
            };

            frmVisualizadorReportes frm = new frmVisualizadorReportes("Imprimir listado de stock", reporte, dic_extra);
            frm.NombreReporte = "Listado de stock";
            // The report is loaded into the viewer only when it has rows. Otherwise the form is
            // just flagged empty, and callers show the empty-listing message instead.
            if (reporte.FilasReporte != null && reporte.FilasReporte.Count > 0) {
                frm.CargarReporte(DeltaGestion.Objetos.Reportes.TipoReporte.RELACIONAR_DATOS, Valores.VALOR_ZOOM_REPORTE_DEFECTO);
            } else {
                frm.ContieneRegistros = false;
            }
            
            return frm;
        }

        /// <summary>
        /// Clearing the shared instance lets GetInstance build a new form after this one closes.
        /// </summary>
        private void frmImprimirListadoStock_FormClosing(Object sender, FormClosingEventArgs e) {
            _instance = null;
        }

        private void btnExportalExcel_Click(Object sender, EventArgs e) {
            this.ExportarExcel();
        }

        /// <summary>
        /// Excel flow: asks for a target .xls file and clears any existing file there. A worker
        /// then builds the report, writes one sheet with a header row, one row per report row and a
        /// totals row, and reports the outcome. The button is enabled again on every exit path.
        /// </summary>
        private void ExportarExcel() {
            SaveFileDialog save = new SaveFileDialog();
            // The default name is 'listado_stock_', then Parametros.Rsocial, then '_', then the
            // current date as yyyy_MM_dd, then the listing suffix.
            String[] txt_defecto = new String[5];
            txt_defecto[0] = "listado_stock_";
            txt_defecto[1] = Configuracion.Parametros.Rsocial;
            txt_defecto[2] = "_";
            txt_defecto[3] = Configuracion.FechaActual.ToString(Valores.FORMATO_FECHA_yyyyMMdd_GUIONES_BAJOS);
            txt_defecto[4] = Valores.NOMBRE_REPORTES_CODIGO_listado_de_stock;
            save.FileName = String.Concat(txt_defecto);
            save.Filter = Valores.EXTENSION_RCP_EXCEL_FILTER;
            if (save.ShowDialog() != DialogResult.OK) {
                DialogResult noexporto = MessageBox.Show(this, Mensajes.AVISO_EXPORTAR_ARCHIVO_CANCELADO, "Exportar a Excel", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.btnExportalExcel.Enabled = true;
                return;
            }
            string archivo_excel = save.FileName;
            // An existing file is deleted up front. If it is still there afterward, the export
            // stops with a message rather than write over it.
            if (File.Exists(archivo_excel)) {
                Boolean borro = Utils.BorrarArchivo(archivo_excel, Utils.EliminarSilencioso, Utils.NO_EXISTE_BACKUP_OBLIGATORIO, Utils.NO_GRABA_LOG);
                if (File.Exists(archivo_excel)) {
                    DialogResult NoCierroDialogo = MessageBox.Show(this, Mensajes.MSG_CERRAR_ARCHIVO_EXCEL, "Exportar a Excel", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.btnExportalExcel.Enabled = true;
                    return;
                }
            }
            this.btnExportalExcel.Enabled = false;

            frmTrabajando frmTrabajando = new frmTrabajando("Obteniendo datos", 0, true);
            // Progress from the report builder arrives through a static event on
            // ReporteListadoStock and is shown in this working window.
            DeltaGestion.Objetos.ReporteListadoStock.NuevoEstado += new ReporteListadoStock.DelegadoNuevoEstado(frmTrabajando.actualizarEstado);
            frmTrabajando.Owner = this;
            frmTrabajando.Show();

            DeltaGestion.Objetos.ListaPrecio lista_precio = (DeltaGestion.Objetos.ListaPrecio)cmbListaPrecio.SelectedItem;
            DeltaGestion.Objetos.RubroArticulo rubro_articulo = (DeltaGestion.Objetos.RubroArticulo)cmbRubros.SelectedItem;
            DeltaGestion.Objetos.MarcaArticulo marca_articulo = (DeltaGestion.Objetos.MarcaArticulo)cmbMarcas.SelectedItem;

            Thread thr = new Thread(() => {
                // cancelado stays true unless the report has rows, and correcto becomes true only
                // after a successful save. Together the two flags pick the final message below.
                Boolean cancelado = true;
                Boolean correcto = false;
                String excepcion = string.Empty;
                DeltaGestion.Objetos.ReporteListadoStock reporte = Reportes.ReporteListadoStock(rubro_articulo, lista_precio, marca_articulo, rdbValorizarPorCosto.Checked, false);
                if (reporte != null) {
                    if (reporte.FilasReporte != null) {
                        if (reporte.FilasReporte.Count > 0) {
                            cancelado = false;
                            Workbook wb = new Workbook();
                            // The sheet name is 'Stock_' plus the same date and suffix as the
                            // default file name.
                            Worksheet ws = new Worksheet(String.Concat("Stock_", Configuracion.FechaActual.ToString(Valores.FORMATO_FECHA_yyyyMMdd_GUIONES_BAJOS), Valores.NOMBRE_REPORTES_CODIGO_listado_de_stock));
                            // Text columns get the wider 17520 width and quantity columns get
                            // 6000, both in the units of the library's ColumnWidth.
                            UInt16 ancho_columna_numerica = 6000;
                            String formato_decimal = Valores.MONEY_FORMAT_2_DECIMALES;

                            // Maps column names to widths. The names must all differ, because
                            // Dictionary.Add throws on a repeated key.
                            Dictionary<String, UInt16> diccionario = new Dictionary<string, ushort>();
                            diccionario.Add(reporte.Columna_Rubro, 17520);
                            diccionario.Add(reporte.Columna_ArticuloCodigo, 17520);
                            diccionario.Add(reporte.Columna_ArticuloDescripcion, 17520);
                            diccionario.Add(reporte.Columna_Marca, 17520);
                            diccionario.Add(reporte.Columna_Valorizado, 17520);

                            diccionario.Add(reporte.Columna_Prometido, ancho_columna_numerica);
                            diccionario.Add(reporte.Columna_Reposicion, ancho_columna_numerica);
                            diccionario.Add(reporte.Columna_Disponible, ancho_columna_numerica);
                            diccionario.Add(reporte.Columna_Actual, ancho_columna_numerica);

                            // Header row 0 is written in the dictionary's enumeration order, and
                            // columnas is taken from the same Keys. Array.IndexOf on a name
                            // therefore returns the column its header went to.
                            UInt16 columna = 0;
                            foreach (String s in diccionario.Keys) {
                                ws.Cells[0, columna] = new Cell(s);
                                ws.Cells.ColumnWidth[columna] = diccionario[s];
                                columna += 1;
                            }
                            int fila = 1;
                            String[] columnas = diccionario.Keys.ToArray();

                            foreach (ReporteListadoStock.ReporteListadoStock_Fila fila_reporte in reporte.FilasReporte) {
                                // The percentage is computed in integers before the cast: with 3
                                // rows, row 1 gives 100/3 = 33 and row 3 gives 100. The value is
                                // then rounded to Decimales_n places.
                                Decimal avance = Utils.redondear((Decimal)((fila * 100) / reporte.FilasReporte.Count), Configuracion.Parametros.Decimales_n, RedondearDecimales);
                                frmTrabajando.actualizarEstado(String.Concat(Valores.MSG_PROCESO_AVANCE_IMPUESTOS, avance.ToString(), Valores.SIMBOLO_PORCENTAJE));
                                
                                // A null category or brand becomes an empty cell. The other values
                                // are written as given, with numbers in the money format.
                                ws.Cells[fila, Array.IndexOf<String>(columnas, reporte.Columna_Rubro)] = new Cell(fila_reporte.Rubro ?? "");
                                ws.Cells[fila, Array.IndexOf<String>(columnas, reporte.Columna_ArticuloCodigo)] = new Cell(fila_reporte.ArticuloCodigo);
                                ws.Cells[fila, Array.IndexOf<String>(columnas, reporte.Columna_ArticuloDescripcion)] = new Cell(fila_reporte.ArticuloDescripcion);
                                ws.Cells[fila, Array.IndexOf<String>(columnas, reporte.Columna_Marca)] = new Cell(fila_reporte.Marca ?? "");
                                ws.Cells[fila, Array.IndexOf<String>(columnas, reporte.Columna_Valorizado)] = new Cell(fila_reporte.Valorizado, formato_decimal);
                                ws.Cells[fila, Array.IndexOf<String>(columnas, reporte.Columna_Prometido)] = new Cell(fila_reporte.Prometido, formato_decimal);
                                ws.Cells[fila, Array.IndexOf<String>(columnas, reporte.Columna_Reposicion)] = new Cell(fila_reporte.Reposicion, formato_decimal);
                                ws.Cells[fila, Array.IndexOf<String>(columnas, reporte.Columna_Disponible)] = new Cell(fila_reporte.Disponible, formato_decimal);
                                ws.Cells[fila, Array.IndexOf<String>(columnas, reporte.Columna_Actual)] = new Cell(fila_reporte.Actual, formato_decimal);

                                fila += 1;
                            }

                            // One blank row separates the data from the totals: with 3 data rows
                            // in rows 1-3, fila ends at 4 and the totals go to row 5. There is no
                            // total under Reposicion, and DatosReporte must have at least one
                            // entry.
                            fila += 1;
                            ws.Cells[fila, Array.IndexOf<String>(columnas, reporte.Columna_ArticuloDescripcion)] = new Cell("Total Artículos");
                            ws.Cells[fila, Array.IndexOf<String>(columnas, reporte.Columna_Valorizado)] = new Cell(reporte.DatosReporte[0].total_articulos_valorizado, formato_decimal);
                            ws.Cells[fila, Array.IndexOf<String>(columnas, reporte.Columna_Prometido)] = new Cell(reporte.DatosReporte[0].total_articulos_prometidos, formato_decimal);
                            ws.Cells[fila, Array.IndexOf<String>(columnas, reporte.Columna_Disponible)] = new Cell(reporte.DatosReporte[0].total_articulos_disponibles, formato_decimal);
                            ws.Cells[fila, Array.IndexOf<String>(columnas, reporte.Columna_Actual)] = new Cell(reporte.DatosReporte[0].total_stock_actual_unidades, formato_decimal);

                            // Adds empty cells in column 0, one new row at a time, until the sheet
                            // holds at least 100 rows. A listing that already has that many adds
                            // none.
                            while (ws.Cells.Rows.Count < 100) {
                                fila += 1;
                                ws.Cells[fila, 0] = new Cell("");
                            }

                            wb.Worksheets.Add(ws);
                            // A failed save keeps the exception text for the message and removes
                            // any partly written file.
                            try {
                                wb.Save(archivo_excel);
                                correcto = true;
                            } catch (Exception ex) {
                                correcto = false;
                                excepcion = ex.Message;
                                if (File.Exists(archivo_excel)) {
                                    Boolean borrado = Utils.BorrarArchivo(archivo_excel, Utils.EliminarSilencioso, Utils.NO_EXISTE_BACKUP_OBLIGATORIO, Utils.NO_GRABA_LOG);
                                }
                            }
                        }
                    }
                }

                // The working window is closed and the button re-enabled on the UI thread before
                // the outcome message, whichever message follows.
                this.Invoke(new MethodInvoker(delegate {
                    frmTrabajando.Close();
                    this.btnExportalExcel.Enabled = true;
                    this.btnExportalExcel.Focus();
                }));
                if (cancelado) {
                    DialogResult msg_cancelado = MessageBox.Show(this, Mensajes.AVISO_LISTADO_VACIO, "Listado de stock", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (correcto) {
                    DialogResult msg_ok = MessageBox.Show(this, Mensajes.AVISO_EXPORTAR_ARCHIVO_CORRECTO, "Listado de stock", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                DialogResult msg_excepcion = MessageBox.Show(this, String.Concat(Mensajes.AVISO_ERROR_AL_EXPORTAR, Environment.NewLine, Environment.NewLine, excepcion), "Listado de stock", MessageBoxButtons.OK, MessageBoxIcon.Error);
            });
            thr.SetApartmentState(ApartmentState.STA);
            thr.Start();
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImprimirListadoStock));
            this.gbxListaPrecio = new System.Windows.Forms.GroupBox();
            this.cmbListaPrecio = new ComboBoxEx();
            this.gbxRubro = new System.Windows.Forms.GroupBox();
            this.cmbRubros = new ComboBoxEx();
            this.btnPantalla = new System.Windows.Forms.Button();
            this.btnImpresora = new System.Windows.Forms.Button();
            this.btnEmail = new System.Windows.Forms.Button();
            this.gbxDestino = new System.Windows.Forms.GroupBox();
            this.btnExportalExcel = new System.Windows.Forms.Button();
            this.gbxValorizacion = new System.Windows.Forms.GroupBox();
            this.rdbValorizarPorCosto = new System.Windows.Forms.RadioButton();
            this.rdbValorizarPorVenta = new System.Windows.Forms.RadioButton();
            this.gbxMarca = new System.Windows.Forms.GroupBox();
            this.cmbMarcas = new ComboBoxEx();
            this.gbxListaPrecio.SuspendLayout();
            this.gbxRubro.SuspendLayout();
            this.gbxDestino.SuspendLayout();
            this.gbxValorizacion.SuspendLayout();
            this.gbxMarca.SuspendLayout();
            this.SuspendLayout();
            //
            // gbxListaPrecio
            //
            this.gbxListaPrecio.Controls.Add(this.cmbListaPrecio);
            this.gbxListaPrecio.Enabled = false;
            this.gbxListaPrecio.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxListaPrecio.Location = new System.Drawing.Point(12, 1);
            this.gbxListaPrecio.Name = "gbxListaPrecio";
            this.gbxListaPrecio.Size = new System.Drawing.Size(612, 97);
            this.gbxListaPrecio.TabIndex = 1;
            this.gbxListaPrecio.TabStop = false;
            this.gbxListaPrecio.Text = "Lista de precio";
            //
            // cmbListaPrecio
            //
            this.cmbListaPrecio.BackColor = System.Drawing.SystemColors.Window;
            this.cmbListaPrecio.CancelKeys = true;
            this.cmbListaPrecio.DisplayMember = "Descripcion";
            this.cmbListaPrecio.FormattingEnabled = true;
            this.cmbListaPrecio.Location = new System.Drawing.Point(13, 28);
            this.cmbListaPrecio.Name = "cmbListaPrecio";
            this.cmbListaPrecio.Size = new System.Drawing.Size(584, 59);
            this.cmbListaPrecio.TabIndex = 1;
            this.cmbListaPrecio.Tag = "lista_precio";
            this.cmbListaPrecio.ValueMember = "Codigo";
            //
            // gbxRubro
            //
            this.gbxRubro.Controls.Add(this.cmbRubros);
            this.gbxRubro.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxRubro.Location = new System.Drawing.Point(12, 101);
            this.gbxRubro.Name = "gbxRubro";
            this.gbxRubro.Size = new System.Drawing.Size(612, 99);
            this.gbxRubro.TabIndex = 0;
            this.gbxRubro.TabStop = false;
            this.gbxRubro.Text = "Rubro";
            //
            // cmbRubros
            //
            this.cmbRubros.CancelKeys = true;
            this.cmbRubros.FormattingEnabled = true;
            this.cmbRubros.Location = new System.Drawing.Point(14, 28);
            this.cmbRubros.Margin = new System.Windows.Forms.Padding(4);
            this.cmbRubros.Name = "cmbRubros";
            this.cmbRubros.Size = new System.Drawing.Size(584, 59);
            this.cmbRubros.TabIndex = 1;
            //
            // btnPantalla
            //
            this.btnPantalla.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPantalla.Image = global::DeltaGestion.Properties.Resources.pantalla32x32;
            this.btnPantalla.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPantalla.Location = new System.Drawing.Point(25, 10);
            this.btnPantalla.Margin = new System.Windows.Forms.Padding(25);
            this.btnPantalla.Name = "btnPantalla";
            this.btnPantalla.Size = new System.Drawing.Size(272, 72);
            this.btnPantalla.TabIndex = 0;
            this.btnPantalla.Text = "Vista Previa";
            this.btnPantalla.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPantalla.UseVisualStyleBackColor = true;
            this.btnPantalla.Click += new System.EventHandler(this.btnPantalla_Click);
            //
            // btnImpresora
            //
            this.btnImpresora.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImpresora.Image = global::DeltaGestion.Properties.Resources.imprimir32x32;
            this.btnImpresora.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImpresora.Location = new System.Drawing.Point(25, 22);
            this.btnImpresora.Margin = new System.Windows.Forms.Padding(25);
            this.btnImpresora.Name = "btnImpresora";
            this.btnImpresora.Size = new System.Drawing.Size(272, 72);
            this.btnImpresora.TabIndex = 1;
            this.btnImpresora.Text = "Imprimir";
            this.btnImpresora.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnImpresora.UseVisualStyleBackColor = true;
            this.btnImpresora.Click += new System.EventHandler(this.btnImpresora_Click);
            //
            // btnEmail
            //
            this.btnEmail.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEmail.Image = global::DeltaGestion.Properties.Resources.email16x16;
            this.btnEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEmail.Location = new System.Drawing.Point(25, 34);
            this.btnEmail.Margin = new System.Windows.Forms.Padding(25);
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Padding = new System.Windows.Forms.Padding(25, 10, 5, 10);
            this.btnEmail.Size = new System.Drawing.Size(272, 72);
            this.btnEmail.TabIndex = 2;
            this.btnEmail.Text = "Email";
            this.btnEmail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEmail.UseVisualStyleBackColor = false;
            this.btnEmail.Visible = false;
            this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
            //
            // gbxDestino
            //
            this.gbxDestino.Controls.Add(this.btnExportalExcel);
            this.gbxDestino.Controls.Add(this.btnPantalla);
            this.gbxDestino.Controls.Add(this.btnEmail);
            this.gbxDestino.Controls.Add(this.btnImpresora);
            this.gbxDestino.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxDestino.Location = new System.Drawing.Point(12, 304);
            this.gbxDestino.Name = "gbxDestino";
            this.gbxDestino.Size = new System.Drawing.Size(612, 100);
            this.gbxDestino.TabIndex = 3;
            this.gbxDestino.TabStop = false;
            this.gbxDestino.Text = "Destino";
            //
            // btnExportalExcel
            //
            this.btnExportalExcel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportalExcel.Image = global::DeltaGestion.Properties.Resources.impuestos32x32;
            this.btnExportalExcel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExportalExcel.Location = new System.Drawing.Point(25, 22);
            this.btnExportalExcel.Name = "btnExportalExcel";
            this.btnExportalExcel.Padding = new System.Windows.Forms.Padding(25, 10, 5, 10);
            this.btnExportalExcel.Size = new System.Drawing.Size(272, 72);
            this.btnExportalExcel.TabIndex = 2;
            this.btnExportalExcel.Text = "Exportar a Excel";
            this.btnExportalExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExportalExcel.UseVisualStyleBackColor = true;
            this.btnExportalExcel.Click += new System.EventHandler(this.btnExportalExcel_Click);
            //
            // gbxValorizacion
            //
            this.gbxValorizacion.Controls.Add(this.rdbValorizarPorCosto);
            this.gbxValorizacion.Controls.Add(this.rdbValorizarPorVenta);
            this.gbxValorizacion.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxValorizacion.Location = new System.Drawing.Point(12, 206);
            this.gbxValorizacion.Name = "gbxValorizacion";
            this.gbxValorizacion.Size = new System.Drawing.Size(612, 92);
            this.gbxValorizacion.TabIndex = 4;
            this.gbxValorizacion.TabStop = false;
            this.gbxValorizacion.Text = "Odenar y valorizar por";
            //
            // rdbValorizarPorCosto
            //
            this.rdbValorizarPorCosto.AutoSize = true;
            this.rdbValorizarPorCosto.Checked = true;
            this.rdbValorizarPorCosto.Location = new System.Drawing.Point(14, 52);
            this.rdbValorizarPorCosto.Name = "rdbValorizarPorCosto";
            this.rdbValorizarPorCosto.Size = new System.Drawing.Size(104, 49);
            this.rdbValorizarPorCosto.TabIndex = 1;
            this.rdbValorizarPorCosto.TabStop = true;
            this.rdbValorizarPorCosto.Text = "Costo";
            this.rdbValorizarPorCosto.UseVisualStyleBackColor = true;
            //
            // rdbValorizarPorVenta
            //
            this.rdbValorizarPorVenta.AutoSize = true;
            this.rdbValorizarPorVenta.Location = new System.Drawing.Point(14, 20);
            this.rdbValorizarPorVenta.Name = "rdbValorizarPorVenta";
            this.rdbValorizarPorVenta.Size = new System.Drawing.Size(292, 49);
            this.rdbValorizarPorVenta.TabIndex = 0;
            this.rdbValorizarPorVenta.Text = "Lista de precio";
            this.rdbValorizarPorVenta.UseVisualStyleBackColor = true;
            //
            // gbxMarca
            //
            this.gbxMarca.Controls.Add(this.cmbMarcas);
            this.gbxMarca.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxMarca.Location = new System.Drawing.Point(12, 101);
            this.gbxMarca.Name = "gbxMarca";
            this.gbxMarca.Size = new System.Drawing.Size(612, 99);
            this.gbxMarca.TabIndex = 2;
            this.gbxMarca.TabStop = false;
            this.gbxMarca.Text = "Marca";
            //
            // cmbMarcas
            //
            this.cmbMarcas.CancelKeys = true;
            this.cmbMarcas.FormattingEnabled = true;
            this.cmbMarcas.Location = new System.Drawing.Point(15, 28);
            this.cmbMarcas.Margin = new System.Windows.Forms.Padding(5);
            this.cmbMarcas.Name = "cmbMarcas";
            this.cmbMarcas.Size = new System.Drawing.Size(584, 59);
            this.cmbMarcas.TabIndex = 1;
            //
            // frmImprimirListadoStock
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(636, 411);
            this.Controls.Add(this.gbxMarca);
            this.Controls.Add(this.gbxValorizacion);
            this.Controls.Add(this.gbxDestino);
            this.Controls.Add(this.gbxRubro);
            this.Controls.Add(this.gbxListaPrecio);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImprimirListadoStock";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Listado de stock";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImprimirListadoStock_FormClosing);
            this.Shown += new System.EventHandler(this.frmImprimirListadoStock_Shown);
            this.gbxListaPrecio.ResumeLayout(false);
            this.gbxRubro.ResumeLayout(false);
            this.gbxDestino.ResumeLayout(false);
            this.gbxValorizacion.ResumeLayout(false);
            this.gbxValorizacion.PerformLayout();
            this.gbxMarca.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.GroupBox gbxListaPrecio;
        private ComboBoxEx cmbListaPrecio;
        private System.Windows.Forms.GroupBox gbxRubro;
        private ComboBoxEx cmbRubros;
        private System.Windows.Forms.Button btnPantalla;
        private System.Windows.Forms.Button btnImpresora;
        /// <summary>
        /// The designer creates this button hidden.
        /// </summary>
        private System.Windows.Forms.Button btnEmail;
        private System.Windows.Forms.GroupBox gbxDestino;
        private System.Windows.Forms.GroupBox gbxValorizacion;
        /// <summary>
        /// Checked by default in the designer, so listings start valued by cost and the price list
        /// group starts disabled. Every output flow reads this value from its worker thread.
        /// </summary>
        private System.Windows.Forms.RadioButton rdbValorizarPorCosto;
        private System.Windows.Forms.RadioButton rdbValorizarPorVenta;
        private System.Windows.Forms.Button btnExportalExcel;
        private System.Windows.Forms.GroupBox gbxMarca;
        private ComboBoxEx cmbMarcas;

        /// <summary>
        /// Fixed values of the listing: file names and filters, report parameter names and the
        /// progress text of the Excel export.
        /// </summary>
        private static class Valores
        {
            public const string ARCHIVO_EXTENSION_PDF = ".pdf";
            public const string EXTENSION_RCP_EXCEL_FILTER = "Excel 97-2003 (*.xls)|*.xls";
            /// <summary>
            /// Underscore-separated date format used in both the default file name and the sheet
            /// name.
            /// </summary>
            public const string FORMATO_FECHA_yyyyMMdd_GUIONES_BAJOS = "yyyy_MM_dd";
            public const string NOMBRE_REPORTES_CODIGO_listado_de_stock = "_LS";
            /// <summary>
            /// Cell format applied to every numeric Excel cell, taken from Constantes.
            /// </summary>
            public const string MONEY_FORMAT_2_DECIMALES = Constantes.FORMATO_MONEDA_DECIMALES;
            /// <summary>
            /// Prefix of the Excel progress text; the percentage and SIMBOLO_PORCENTAJE follow it.
            /// </summary>
            public const string MSG_PROCESO_AVANCE_IMPUESTOS = "Exportando el listado de stock... ";
            public const string SIMBOLO_PORCENTAJE = "%";
            /// <summary>
            /// Parameter names under which PrepararReporteListadoStock passes the date and the
            /// legend to the viewer.
            /// </summary>
            public const string NOMBRE_FECHAS = "Fechas";
            public const string NOMBRE_LEYENDA = "Leyenda";
            /// <summary>
            /// Zoom passed to CargarReporte when the listing has rows.
            /// </summary>
            public const int VALOR_ZOOM_REPORTE_DEFECTO = 100;
        }

        // Progress percentages are rounded without forcing up.
        private const bool RedondearDecimales = false;
    }
}
