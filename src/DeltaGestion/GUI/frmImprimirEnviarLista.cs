/*
 * A Windows Forms dialog where the user picks a price list and a product category, then shows the
 * price-list report on screen, prints it or emails it as a PDF. Each button reads the selections
 * on the UI thread and then builds the report on a new STA thread through
 * PrepararReporteListaPrecios. Control changes are sent back to the UI thread with Invoke or
 * InvokeSiAbierto. The email path writes a temporary PDF, uploads it through DeltaFE as an
 * attachment for the first point of sale that has an electronic key, deletes the file, and then
 * sends an email that refers to the returned attachment id. Progress reaches a frmTrabajando
 * window through the NuevoEstado and TareaFinalizada events. GetInstance hands out one shared form
 * until FormClosing clears it.
 */
using DeltaGestion.GUI;
using DeltaGestion.Objetos;
using DeltaGestion.ws_delta_fe;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public class frmImprimirEnviarLista : FormEx
    {
        /// <summary>
        /// Backing fields for the two custom events; the email worker thread calls them directly
        /// instead of going through the event.
        /// </summary>
        private DelegadoNuevoEstado dgeNuevoEstado;
        private DelegadoTareaFinalizada dgeTareaFinalizada;

        private List<RubroArticulo> RubrosComboBox;

        /// <summary>
        /// Shared instance returned by GetInstance; FormClosing resets it to null.
        /// </summary>
        private static frmImprimirEnviarLista _instance = null;

        /// <summary>
        /// Caption and right padding of the print button, saved before it shows "Imprimiendo" and
        /// restored once printing finishes or is abandoned.
        /// </summary>
        private string txtImpresora;
        private int paddingImpresora;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox6;
        private ComboBoxEx cmbListaPrecio;
        private System.Windows.Forms.GroupBox groupBox1;
        private ComboBoxEx cmbRubros;
        private System.Windows.Forms.Button btnPantalla;
        private System.Windows.Forms.Button btnImpresora;
        private System.Windows.Forms.Button btnEmail;
        private System.Windows.Forms.GroupBox groupBox2;
        private CheckBoxEx chkMostrarNombre;

        public delegate void DelegadoNuevoEstado(string estado);
        public event DelegadoNuevoEstado NuevoEstado
        {
            // Lock-free add: it builds the combined delegate from a snapshot, and CompareExchange
            // stores it only if the field still holds that snapshot; if another thread changed it
            // first, the returned value differs and the loop retries with it.
            add
            {
                DelegadoNuevoEstado _dgeNuevoEstado = dgeNuevoEstado;
                DelegadoNuevoEstado _dgeTemp;
                do
                {
                    _dgeTemp = _dgeNuevoEstado;
                    _dgeNuevoEstado = System.Threading.Interlocked.CompareExchange(ref dgeNuevoEstado, (DelegadoNuevoEstado)Delegate.Combine(_dgeTemp, value), _dgeNuevoEstado);
                } while (_dgeNuevoEstado != _dgeTemp);
            }
            // Same retry loop as add, but builds the new delegate with Delegate.Remove.
            remove
            {
                DelegadoNuevoEstado _dgeNuevoEstado = dgeNuevoEstado;
                DelegadoNuevoEstado _dgeTemp;
                do
                {
                    _dgeTemp = _dgeNuevoEstado;
                    _dgeNuevoEstado = System.Threading.Interlocked.CompareExchange(ref dgeNuevoEstado, (DelegadoNuevoEstado)Delegate.Remove(_dgeTemp, value), _dgeNuevoEstado);
                } while (_dgeNuevoEstado != _dgeTemp);
            }
        }

        public delegate void DelegadoTareaFinalizada(object sender);
        /// <summary>
        /// Same lock-free accessor pattern as NuevoEstado, applied to the task-finished delegate.
        /// </summary>
        public event DelegadoTareaFinalizada TareaFinalizada
        {
            add
            {
                DelegadoTareaFinalizada _dgeTareaFinalizada = dgeTareaFinalizada;
                DelegadoTareaFinalizada _dgeTemp;
                do
                {
                    _dgeTemp = _dgeTareaFinalizada;
                    _dgeTareaFinalizada = System.Threading.Interlocked.CompareExchange(ref dgeTareaFinalizada, (DelegadoTareaFinalizada)Delegate.Combine(_dgeTemp, value), _dgeTareaFinalizada);
                } while (_dgeTareaFinalizada != _dgeTemp);
            }
            remove
            {
                DelegadoTareaFinalizada _dgeTareaFinalizada = dgeTareaFinalizada;
                DelegadoTareaFinalizada _dgeTemp;
                do
                {
                    _dgeTemp = _dgeTareaFinalizada;
                    _dgeTareaFinalizada = System.Threading.Interlocked.CompareExchange(ref dgeTareaFinalizada, (DelegadoTareaFinalizada)Delegate.Remove(_dgeTemp, value), _dgeTareaFinalizada);
                } while (_dgeTareaFinalizada != _dgeTemp);
            }
        }

        /// <summary>
        /// Creates the form on first use and returns that same object on later calls, until
        /// FormClosing sets _instance to null and the next call creates a new form.
        /// </summary>
        public static frmImprimirEnviarLista GetInstance()
        {
            if (_instance == null) _instance = new frmImprimirEnviarLista();
            return _instance;
        }

        /// <summary>
        /// The checkbox is loaded from configuration before CheckedChanged is hooked up, so this
        /// first assignment does not call the handler that saves the configuration.
        /// </summary>
        public frmImprimirEnviarLista()
        {
            InitializeComponent();

            chkMostrarNombre.Checked = Configuracion.ListaDePreciosMuestraNombre;
            chkMostrarNombre.CheckedChanged += new System.EventHandler(this.ChkMostrarNombre_CheckedChanged);
        }

        private void frmImprimirEnviarLista_Shown(object sender, EventArgs e)
        {
            // Lists are bound when the form is shown, not in the constructor.
            cmbListaPrecio.DataSource = DatosGenerales.listas_precio;
            cmbListaPrecio.DisplayMember = "Nombre";
            cmbListaPrecio.ValueMember = "Id";

            cargarRubros(false, null);
        }

        /// <summary>
        /// Reloads the global category tree when asked to or when it is empty, then rebuilds the
        /// combo list; rubroSeleccionado restores a selection by Id after rebinding.
        /// </summary>
        private void cargarRubros(bool forzarRecarga = false, object rubroSeleccionado = null)
        {
            if (forzarRecarga || DatosGenerales.rubros_articulos.Count == 0) DatosGenerales.CargarRubrosArticulos();

            RubrosComboBox = new List<RubroArticulo>();

            RubrosComboBox.Add(new RubroArticulo()
            {
                Id = -1,
                Nombre = "Todos",
                _nombreListado = "Todos"
            });

            this.armarOpcionesCombo(0, DatosGenerales.rubros_articulos);

            cmbRubros.DataSource = RubrosComboBox;
            cmbRubros.ValueMember = "Id";
            cmbRubros.DisplayMember = "_nombreListado";

            // SelectedValue is matched against the ValueMember "Id" set just above.
            if (rubroSeleccionado != null) cmbRubros.SelectedValue = rubroSeleccionado;
        }

        /// <summary>
        /// Recursively flattens the category tree and writes each display name into the shared
        /// RubroArticulo objects. Level 0 gets no prefix ("Bebidas"), level 2 gets one loop dash
        /// plus "-" ("--Gaseosas"), and level 4 gets "---Colas". Categories with Id 0 are skipped
        /// together with all their children.
        /// </summary>
        private void armarOpcionesCombo(int nivel, List<RubroArticulo> rubros_articulos)
        {
            string guiones = string.Empty;

            for (int i = 0; i < nivel; i += 2) guiones = string.Concat(guiones, "-");

            foreach (RubroArticulo ra in rubros_articulos)
            {
                if (ra.Id != 0)
                {
                    string nro = "-";
                    if (string.IsNullOrEmpty(guiones)) nro = string.Empty;
                    ra._nombreListado = string.Concat(guiones, nro, ra.Nombre);
                    RubrosComboBox.Add(ra);
                    armarOpcionesCombo(nivel + 2, ra.Rubros_Hijos);
                }
            }
        }

        /// <summary>
        /// Shows a loading window, then builds and displays the report on a worker thread; the
        /// button stays disabled until the report is ready.
        /// </summary>
        private void btnPantalla_Click(object sender, EventArgs e)
        {
            btnPantalla.Enabled = false;

            frmCargando frmCargando = new frmCargando();
            frmCargando.Owner = this;
            frmCargando.Show();

            // Selections are read here on the UI thread, and the thread below uses only these
            // captured values.
            ListaPrecio lista_precio = (ListaPrecio)cmbListaPrecio.SelectedItem;
            RubroArticulo rubro_articulo = (RubroArticulo)cmbRubros.SelectedItem;
            bool mostrar_nombre = chkMostrarNombre.Checked;

            Thread thread = new Thread(delegate ()
            {
                frmVisualizadorReportes frm = PrepararReporteListaPrecios(lista_precio, rubro_articulo, mostrar_nombre);

                // Closes the loading window and re-enables the button before either the warning or
                // the report appears.
                this.Invoke((MethodInvoker)delegate ()
                {
                    frmCargando.Close();
                    this.btnPantalla.Enabled = true;
                });

                if (frm == null || !(frm.ContieneRegistros))
                {
                    DialogResult dr = MessageBox.Show("La Lista de Precios seleccionada no tiene precios cargados, no se puede mostrar.", "Lista de precios", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Multiplies before dividing so integer division keeps precision: with MainWidth
                // 1366, 700*1366/768 = 1245 pixels.
                int factor = 700;
                frm.Width = factor * Configuracion.MainWidth / 768;
                frm.Height = factor * Configuracion.MainHeight / 768;

                // The viewer runs modally on this worker thread, which is why the thread is
                // created STA below.
                DialogResult resultado = frm.ShowDialog(this, true);
            });

            // Windows Forms needs an STA thread to show forms and message boxes.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        private void btnEmail_Click(object sender, EventArgs e)
        {
            // Uses the first point of sale with a non-empty electronic key. If there is none, the
            // error shows the number of the first point of sale, or 0 when the list is empty.
            PuntoVenta pventa = DatosGenerales.puntos_venta.Where(p => p.Clave_electronica != string.Empty).FirstOrDefault();
            if (pventa == null)
            {
                short numero = DatosGenerales.puntos_venta.Select(p => p.Numero).FirstOrDefault();
                MessageBox.Show(string.Concat("No es posible enviar la Lista de Precios por Email.\nNo se cuenta con clave de punto de venta.\nPor favor comuniquese con el soporte tecnico mencionando el error ", numero.ToString(), "."), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string email_destino = string.Empty;
            string email_asunto = "Lista de precios";
            string email_mensaje = string.Empty;

            // Collects the address, subject and message; whether to send depends only on
            // envio_confirmado, not on the dialog result.
            frmInputMail frmEmail = new frmInputMail(email_destino, email_asunto, email_mensaje, false, true);
            DialogResult respuesta = frmEmail.ShowDialog(this, true);
            if (!frmEmail.envio_confirmado)
            {
                DialogResult dr = MessageBox.Show("Envio cancelado por el usuario.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            email_destino = frmEmail.direccion;
            email_asunto = frmEmail.asunto;
            email_mensaje = frmEmail.mensaje;
            // The address is checked only after the user confirms, so an invalid one aborts with
            // nothing sent.
            if (!Utils.ValidarEmail(email_destino))
            {
                DialogResult dr = MessageBox.Show("La direccion de correo no es valida.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            btnEmail.Enabled = false;

            frmTrabajando frmT = new frmTrabajando("Enviando Lista de Precios, aguarde unos instantes.", 0, true);

            // Hooks the progress window up before the worker starts, so every status and finish
            // signal reaches it.
            this.NuevoEstado += new DelegadoNuevoEstado(frmT.actualizarEstado);
            this.TareaFinalizada += new DelegadoTareaFinalizada(frmT.tareaFinalizada);

            ListaPrecio lista_precio = (ListaPrecio)cmbListaPrecio.SelectedItem;
            RubroArticulo rubro_articulo = (RubroArticulo)cmbRubros.SelectedItem;
            bool mostrar_nombre = chkMostrarNombre.Checked;

            Thread thread = new Thread(delegate ()
            {
                frmVisualizadorReportes frm = PrepararReporteListaPrecios(lista_precio, rubro_articulo, mostrar_nombre);

                // An empty report ends the task through FinalizarTarea before the warning, so the
                // progress window closes first.
                if (frm == null || !(frm.ContieneRegistros))
                {
                    this.FinalizarTarea();

                    DialogResult dr = MessageBox.Show(this, "La Lista de Precios seleccionada no tiene precios cargados, no se puede mostrar.", "Lista de precios", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                // Builds the temporary file name from the culture-formatted current time with '/'
                // and ':' removed; other characters such as spaces stay in the name.
                string destino = Path.Combine(Configuracion.CarpetaTemporal, string.Concat(DateTime.Now.ToString().Replace("/", "").Replace(":", ""), ".pdf"));

                try
                {
                    this.dgeNuevoEstado("Generando documento...");
                    frm.GenerarPDF(destino);
                }
                catch (Exception ex)
                {
                    // A PDF failure is logged, the task is ended, and the exception text is shown;
                    // the upload is never attempted.
                    Configuracion.GrabarLogError("No se ha podido generar el pdf.\n" + ex.Message);

                    FinalizarTarea();

                    DialogResult dr = MessageBox.Show(this, "Hubo un error al generar el PDF" + Environment.NewLine + Environment.NewLine + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return;
                }

                // If the PDF file is missing, execution skips to the generic error at the end.
                if (File.Exists(destino))
                {
                    // The five parts are joined in order with no separators into the attachment
                    // description given to AdjuntoDelta.
                    string[] obsAdjunto = new string[5];
                    obsAdjunto[0] = "Archivo Adjunto: Lista de Precios";
                    obsAdjunto[1] = Configuracion.FechaActual.ToString("dd/MM/yyyy");
                    obsAdjunto[2] = "Generado el ";
                    obsAdjunto[3] = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
                    obsAdjunto[4] = "Enviado desde Software Delta";
                    string obsAdjuntostr = string.Concat(obsAdjunto);

                    DeltaRespuesta resultado_adjuntar = null;
                    Objetos.AdjuntoDelta dato_adjunto = new Objetos.AdjuntoDelta(obsAdjuntostr);
                    dato_adjunto.Tipo = AdjuntoDelta.TipoAdjunto.OtrosDocumentos;

                    // Upload exceptions are swallowed; resultado_adjuntar stays null and counts as
                    // failure below.
                    try
                    {
                        this.dgeNuevoEstado("Adjuntando archivo...");

                        resultado_adjuntar = Objetos.DeltaFE.AdjuntarArchivo(pventa, dato_adjunto, destino);
                    }
                    catch
                    {
                    }

                    // The temporary PDF is deleted whether or not the upload worked, and errors
                    // while deleting are ignored.
                    try
                    {
                        Utils.BorrarArchivo(destino);
                    }
                    catch
                    {
                    }

                    // A positive respuestaCodigo means the upload succeeded, and that value is
                    // used as the attachment id at Id_archivo_adjunto.
                    if (resultado_adjuntar != null && (resultado_adjuntar.respuestaCodigo > 0))
                    {
                        DeltaRespuesta resultado_email = null;
                        Objetos.CorreoElectronicoDelta dato_email = new Objetos.CorreoElectronicoDelta();
                        dato_email.Destino = email_destino;

                        // Uses the default subject when the user cleared it in the dialog.
                        if (string.IsNullOrEmpty(email_asunto))
                        {
                            dato_email.Asunto = "Cotizacion";
                        }
                        else
                        {
                            dato_email.Asunto = email_asunto;
                        }

                        // The body is HTML joined with <br>; with no user message it greets with
                        // the company name from Parametros.Rsocial.
                        if (string.IsNullOrEmpty(email_mensaje))
                        {
                            dato_email.Mensaje = string.Concat("Estimado,", Configuracion.Parametros.Rsocial, "<br>Se le envia desde Lista de Precios.");
                        }
                        else
                        {
                            dato_email.Mensaje = string.Concat("Estimado,<br>", email_mensaje.Nl2br(), "<br><br>Se le envia desde Lista de Precios.");
                        }
                        dato_email.Id_archivo_adjunto = resultado_adjuntar.respuestaCodigo;
                        try
                        {
                            // Send exceptions are swallowed and leave resultado_email null, which
                            // leads to the error path.
                            resultado_email = Objetos.DeltaFE.EnviarCorreoElectronico(pventa, dato_email);
                        }
                        catch
                        {
                        }

                        if (resultado_email != null && (resultado_email.respuestaCodigo > 0))
                        {
                            // FinalizarTarea blocks through Invoke until the UI thread has handled
                            // it, so the progress window closes before the success message.
                            FinalizarTarea();

                            DialogResult dr = MessageBox.Show(this, "Email enviado exitosamente a " + dato_email.Destino, "Exito", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            return;
                        }

                        // The send failed or returned a code of zero or less.
                        FinalizarTarea();

                        MessageBox.Show(this, "Ocurrio un error al enviar el archivo por email. Pruebe mas tarde nuevamente", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return;
                    }
                    // The upload failed or returned a code of zero or less; the email is not
                    // attempted.
                    FinalizarTarea();

                    MessageBox.Show(this, "Ocurrio un error al enviar el archivo por email. Pruebe mas tarde nuevamente", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return;
                }
                // Reached when no PDF was found at destino after generation.
                FinalizarTarea();

                MessageBox.Show(this, "Ocurrio un error al enviar el archivo por email. Pruebe mas tarde nuevamente", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            });

            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

            // Shown modally after the thread starts; the worker's Invoke calls still run because
            // the modal loop keeps handling messages.
            DialogResult resultado = frmT.ShowDialog(this, true);
        }

        /// <summary>
        /// Moves to the UI thread, re-enables the email button and raises TareaFinalizada with a
        /// null sender, if there are subscribers.
        /// </summary>
        private void FinalizarTarea()
        {
            this.Invoke((MethodInvoker)delegate ()
            {
                this.btnEmail.Enabled = true;
                this.dgeTareaFinalizada?.Invoke(null);
            });
        }

        private void btnImpresora_Click(object sender, EventArgs e)
        {
            // An empty impresora_seleccionada means the user cancelled, and nothing changes.
            using (frmSeleccionarImpresora frmImpresora = new frmSeleccionarImpresora())
            {
                DialogResult dr = frmImpresora.ShowDialog(this, true);

                if (string.IsNullOrEmpty(frmImpresora.impresora_seleccionada))
                {
                    return;
                }

                // Saves the caption and padding so both the empty-report path and the printed
                // callback can restore them.
                this.txtImpresora = btnImpresora.Text;
                this.paddingImpresora = btnImpresora.Padding.Right;
                btnImpresora.Text = "Imprimiendo";
                btnImpresora.Padding = new Padding(4, 10, 15, 7);
                btnImpresora.Enabled = false;

                ListaPrecio lista_precio = (ListaPrecio)cmbListaPrecio.SelectedItem;
                RubroArticulo rubro_articulo = (RubroArticulo)cmbRubros.SelectedItem;
                bool mostrar_nombre = chkMostrarNombre.Checked;

                Thread thread = new Thread(delegate ()
                {
                    frmVisualizadorReportes frm = PrepararReporteListaPrecios(lista_precio, rubro_articulo, mostrar_nombre);

                    // With no rows the button is restored at once, because reporteImpreso is never
                    // subscribed on this path.
                    if (frm == null || !(frm.ContieneRegistros))
                    {
                        InvokeSiAbierto(delegate ()
                        {
                            this.btnImpresora.Text = this.txtImpresora;
                            this.btnImpresora.Padding = new Padding(7, 10, this.paddingImpresora, 7);
                            this.btnImpresora.Enabled = true;
                        });
                        dr = MessageBox.Show("La Lista de Precios seleccionada no tiene precios cargados, no se puede mostrar.", "ListaPrecios", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // When a report is printed, the button is restored through this callback,
                    // which fires once the report has been sent to the printer.
                    frm.reporteImpreso += new frmVisualizadorReportes._reporteImpreso(this.frmListado_reporteListaPreciosImpreso);
                    // Prints A4 to the chosen printer with the chosen number of copies; completion
                    // arrives through reporteImpreso.
                    frm.ImprimirReporte(PuntoVenta.TamanosImpresionElectronica.A4, frmImpresora.impresora_seleccionada, frmImpresora.copias, true);

                });

                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
            }
        }

        /// <summary>
        /// Runs on whichever thread raises reporteImpreso, so button changes go through
        /// InvokeSiAbierto before the confirmation message.
        /// </summary>
        private void frmListado_reporteListaPreciosImpreso()
        {
            InvokeSiAbierto(delegate ()
            {
                this.btnImpresora.Text = this.txtImpresora;
                this.btnImpresora.Padding = new Padding(7, 10, this.paddingImpresora, 7);
                this.btnImpresora.Enabled = true;
                this.btnImpresora.Focus();
            });

            DialogResult dr = MessageBox.Show("Documento enviado a imprimir", "Correcto", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Builds the report data and a viewer. The header notes are taken from the first point of
        /// sale with a non-empty Linea_encabezado1 and the first with a non-empty
        /// Linea_encabezado2, joined by a newline. ContieneRegistros is set false when there are no
        /// rows, and every caller checks it.
        /// </summary>
        private frmVisualizadorReportes PrepararReporteListaPrecios(ListaPrecio lista_precio, RubroArticulo rubro, bool mostrar_nombre)
        {
            ReporteListaPrecios rpt = Reportes.ReporteListaPrecios(lista_precio, rubro, mostrar_nombre);


            // Datos del encabezado del reporte
            string observaciones = String.Empty;
            // If either lookup finds no match, FirstOrDefault yields null and the dereference
            // throws. Both lookups run before any assignment, so the catch leaves observaciones
            // empty.
            try
            {
                if (DatosGenerales.puntos_venta != null && DatosGenerales.puntos_venta.Count > 0)
                {
                    string observaciones1 = DatosGenerales.puntos_venta.Where(p => p.Linea_encabezado1 != string.Empty).FirstOrDefault().Linea_encabezado1;
                    string observaciones2 = DatosGenerales.puntos_venta.Where(p => p.Linea_encabezado2 != string.Empty).FirstOrDefault().Linea_encabezado2;

                    if (!string.IsNullOrEmpty(observaciones1)) observaciones = observaciones1;
                    if (!string.IsNullOrEmpty(observaciones2))
                    {
                        if (!string.IsNullOrEmpty(observaciones)) observaciones = string.Concat(observaciones, Environment.NewLine);
                        observaciones = observaciones + observaciones2;
                    }
                }
            }
            catch { }

            Dictionary<string, string> encabezado = new Dictionary<string, string>();
            // Header values are passed to the viewer by key: the print date from
            // Configuracion.FechaActual and the joined notes.
            encabezado.Add("impreso_el", Configuracion.FechaActual.ToString("dd/MM/yyyy"));
            encabezado.Add("observaciones", observaciones);

            frmVisualizadorReportes _frm = new frmVisualizadorReportes("Lista de Precios", rpt, encabezado);
            _frm.NombreReporte = "ListaPrecios";
            // Fin de los datos del encabezado

            if (rpt.FilasReporte != null && rpt.FilasReporte.Count > 0)
            {
                _frm.CargarReporte(Reportes.TipoReporte.ListaPrecios);
            }
            else
            {
                _frm.ContieneRegistros = false;
            }

            return _frm;
        }

        /// <summary>
        /// Every toggle writes the setting and saves the configuration straight away.
        /// </summary>
        private void ChkMostrarNombre_CheckedChanged(object sender, EventArgs e)
        {
            Configuracion.ListaDePreciosMuestraNombre = chkMostrarNombre.Checked;
            Configuracion.GuardarConfiguracion();
        }

        /// <summary>
        /// Unhooks the settings handler and clears _instance, so the next GetInstance call builds a
        /// new form.
        /// </summary>
        private void frmImprimirEnviarLista_FormClosing(object sender, FormClosingEventArgs e)
        {
            chkMostrarNombre.CheckedChanged -= new System.EventHandler(this.ChkMostrarNombre_CheckedChanged);
            _instance = null;
        }

        /// <summary>
        /// Disposes the designer container, if there is one, before the base form cleanup.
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
        /// Designer layout. The checkbox default set here is replaced in the constructor, and
        /// cmbRubros gets its data binding later in cargarRubros.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImprimirEnviarLista));
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cmbListaPrecio = new ComboBoxEx();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbRubros = new ComboBoxEx();
            this.btnPantalla = new System.Windows.Forms.Button();
            this.btnImpresora = new System.Windows.Forms.Button();
            this.btnEmail = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkMostrarNombre = new CheckBoxEx();
            this.groupBox6.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.cmbListaPrecio);
            this.groupBox6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox6.Location = new System.Drawing.Point(12, 12);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(376, 58);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Lista de Precio";
            // 
            // cmbListaPrecio
            // 
            this.cmbListaPrecio.BackColor = System.Drawing.SystemColors.Window;
            this.cmbListaPrecio.CancelKeys = false;
            this.cmbListaPrecio.DisplayMember = "Nombre";
            this.cmbListaPrecio.FormattingEnabled = true;
            this.cmbListaPrecio.Location = new System.Drawing.Point(6, 22);
            this.cmbListaPrecio.Name = "cmbListaPrecio";
            this.cmbListaPrecio.Size = new System.Drawing.Size(364, 24);
            this.cmbListaPrecio.TabIndex = 0;
            this.cmbListaPrecio.ValueMember = "Id";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbRubros);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 76);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(376, 58);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Rubro";
            // 
            // cmbRubros
            // 
            this.cmbRubros.CancelKeys = false;
            this.cmbRubros.FormattingEnabled = true;
            this.cmbRubros.Location = new System.Drawing.Point(6, 22);
            this.cmbRubros.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.cmbRubros.Name = "cmbRubros";
            this.cmbRubros.Size = new System.Drawing.Size(364, 24);
            this.cmbRubros.TabIndex = 0;
            // 
            // btnPantalla
            // 
            this.btnPantalla.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPantalla.Image = global::DeltaGestion.Properties.Resources.pantalla32x32;
            this.btnPantalla.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPantalla.Location = new System.Drawing.Point(6, 50);
            this.btnPantalla.Margin = new System.Windows.Forms.Padding(3);
            this.btnPantalla.Name = "btnPantalla";
            this.btnPantalla.Size = new System.Drawing.Size(118, 50);
            this.btnPantalla.TabIndex = 1;
            this.btnPantalla.Text = "Pantalla";
            this.btnPantalla.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPantalla.UseVisualStyleBackColor = true;
            this.btnPantalla.Click += new System.EventHandler(this.btnPantalla_Click);
            // 
            // btnImpresora
            // 
            this.btnImpresora.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImpresora.Image = global::DeltaGestion.Properties.Resources.imprimir32x32;
            this.btnImpresora.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImpresora.Location = new System.Drawing.Point(129, 50);
            this.btnImpresora.Margin = new System.Windows.Forms.Padding(3);
            this.btnImpresora.Name = "btnImpresora";
            this.btnImpresora.Size = new System.Drawing.Size(118, 50);
            this.btnImpresora.TabIndex = 2;
            this.btnImpresora.Text = "Impresora";
            this.btnImpresora.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImpresora.UseVisualStyleBackColor = true;
            this.btnImpresora.Click += new System.EventHandler(this.btnImpresora_Click);
            // 
            // btnEmail
            // 
            this.btnEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEmail.Image = global::DeltaGestion.Properties.Resources.email16x16;
            this.btnEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEmail.Location = new System.Drawing.Point(252, 50);
            this.btnEmail.Margin = new System.Windows.Forms.Padding(3);
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Padding = new System.Windows.Forms.Padding(7, 10, 15, 7);
            this.btnEmail.Size = new System.Drawing.Size(118, 50);
            this.btnEmail.TabIndex = 3;
            this.btnEmail.Text = "Email";
            this.btnEmail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEmail.UseVisualStyleBackColor = true;
            this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkMostrarNombre);
            this.groupBox2.Controls.Add(this.btnPantalla);
            this.groupBox2.Controls.Add(this.btnEmail);
            this.groupBox2.Controls.Add(this.btnImpresora);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(12, 140);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(376, 110);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Opciones";
            // 
            // chkMostrarNombre
            // 
            this.chkMostrarNombre.AutoSize = true;
            this.chkMostrarNombre.Checked = true;
            this.chkMostrarNombre.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMostrarNombre.Location = new System.Drawing.Point(9, 22);
            this.chkMostrarNombre.Name = "chkMostrarNombre";
            this.chkMostrarNombre.Size = new System.Drawing.Size(134, 20);
            this.chkMostrarNombre.TabIndex = 0;
            this.chkMostrarNombre.Text = "Mostrar nombre";
            this.chkMostrarNombre.UseVisualStyleBackColor = true;
            // 
            // frmImprimirEnviarLista
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 262);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox6);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImprimirEnviarLista";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Imprimir / Enviar Lista de Precios";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImprimirEnviarLista_FormClosing);
            this.Shown += new System.EventHandler(this.frmImprimirEnviarLista_Shown);
            this.groupBox6.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
