/*
 * Runs the main form's entry sequence. cargarEmpresas picks the company whose parameters are
 * loaded. The company can be the only one available, the one matching a CUIT given at start, a
 * configured default, or the user's pick from a selection form. ingresar then registers this
 * machine's terminal, subscribes to configuration events and starts background threads before
 * calling IniciarSistema. IniciarSistema lets entry continue to validarUsuario only after
 * validarCopia, the date checks and validarLimites pass. State is shared through static members of
 * Configuracion and ThreadsConcurrentesNegocio, so each step relies on Configuracion.Parametros
 * having been filled by the step before it.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using BarcodeLib;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.IO.Compression;
using System.Threading;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmMain : FormEx
    {
        /// <summary>
        /// Ends in one of three ways: ingresar runs at once, a configuration form opens, or a
        /// selection form waits for the user. The second argument to CargarParametros is true for
        /// every connection type except SQLite.
        /// </summary>
        private void cargarEmpresas()
        {
            // Si no se cargaron los parámetros generales, los carga.
            Configuracion.CargarConfiguracion();

            // Verifica la cantidad de empresas que hay en el sistema.
            List<ParametrosEmpresa> ListadoEmpresas = Negocio.ParametrosEmpresaNegocio.CargarParametros(Negocio.ParametrosEmpresaNegocio.Cargar.Solo_disponibles_habilitadas, Configuracion.TipoConexion != (int)Configuracion.tipoDatabase.SQLite);

            // Si no hay empresas cargadas, muestra un mensaje y envía al programador a Configurar la base de datos
            if (ListadoEmpresas.Count == 0 || Configuracion.TipoConexion == 0)
            {
                // A TipoConexion of zero is handled like an empty company list, so an unconfigured
                // connection always leads to the configuration form and never to entry.
                DialogResult r = MessageBox.Show("No se encontró base de datos, configurala antes de ingresar.", "DELTA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                frmConfigur e = new frmConfigur();
                e.Show();
            }
            else
            {
                // With exactly one company there is nothing to choose, so its parameters are
                // loaded and entry continues immediately.
                if (ListadoEmpresas.Count == 1)
                {
                    //Esta opción solo se utiliza para ingresar en la misma base con diferentes empresas
                    Configuracion.Parametros = ListadoEmpresas[0];
                    Configuracion.CargarParametros(true, true, true);
                    ingresar();
                }
                else
                {
                    if (ListadoEmpresas.Count > 1)
                    {
                        //debe ingresar con un nombre de empresa específico
                        if (cuit_ingreso > 0)
                        {
                            // cuit_ingreso is a field of frmMain; when it is positive, the company
                            // is chosen by writing that CUIT into the current Parametros and
                            // reloading.
                            try
                            {
                                Configuracion.Parametros.Cuit = cuit_ingreso;
                                Configuracion.CargarParametros(true, true, true);
                            }
                            catch (Exception exc)
                            {
                                DialogResult r = MessageBox.Show("Error al abrir la base de datos. de la empresa seleccionada.\r\n" + exc.Message, "DELTA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                new frmConfigur().Show();
                            }

                            // Entry continues only when Id_empresa is positive; after a caught
                            // load error, this depends on whatever id Parametros already held.
                            if (Configuracion.Parametros.Id_empresa > 0)
                            {
                                ingresar();
                            }
                        }
                        else
                        {
                            //Se ingresa cuando está configurado el sistema para que el usuario no tenga que elegir qué empresa quiere ingresar.
                            if (Configuracion.IngresoAutomatico && Configuracion.IDEmpresaDefecto > 0)
                            {
                                // Automatic entry with a positive default id skips the selection
                                // form and loads that company directly.
                                Configuracion.Parametros.Id_empresa = Configuracion.IDEmpresaDefecto;
                                Configuracion.CargarParametros(true, true, true);
                                ingresar();
                            }
                            else
                            {
                                // The selection form is centred horizontally in this form, and
                                // ingresar runs later from its empresaSeleccionada event instead
                                // of from here.
                                frmSeleccionarEmpresa frm = new frmSeleccionarEmpresa(ListadoEmpresas);
                                Utils.MDIForm(this, frm, 0, ((this.Width / 2) - (frm.Width / 2)), true);
                                frm.empresaSeleccionada += new frmSeleccionarEmpresa._empresaSeleccionada(frmSelEmpre_empresaSeleccionada);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handler for the selection form's event; by the time it fires, Configuracion.Parametros
        /// is expected to hold the chosen company.
        /// </summary>
        private void frmSelEmpre_empresaSeleccionada()
        {
            ingresar();
        }

        /// <summary>
        /// Prepares the session for the loaded company before handing control to IniciarSistema.
        /// </summary>
        private void ingresar()
        {
            Terminal terminal = null;

            // The CUIT is copied into a local because isValidCuit takes it by ref; an invalid CUIT
            // only shows a warning and does not stop entry.
            long cuit = Configuracion.Parametros.Cuit;//Para poder actualizar la tabla de terminal
            if (!Negocio.ValidacionesNegocio.isValidCuit(ref cuit))
            {
                DialogResult r = MessageBox.Show("El CUIT de la empresa es inválido, actualícelo por favor en Configuración del Sistema.", "CUIT inválido", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            // The terminal is looked up by the system identifier; when its id fails isValid32 it
            // is treated as new and saved, and the returned id is kept in the local variable.
            terminal = new Terminal(Configuracion.IdentificadorSistema);

            int idTerminal = terminal.Id;
            if (!Negocio.Validaciones.isValid32(ref idTerminal))
            {
                idTerminal = TerminalNegocio.GuardarTerminal(terminal);
            }

            // Both branches clear sistemaMalCerrado and informaCierre; only a terminal that is not
            // yet active is marked active and persisted.
            if (terminal.Sistema_activo)
            {
                Configuracion.sistemaMalCerrado = false;
                Configuracion.informaCierre = false;
            }
            else
            {
                Configuracion.sistemaMalCerrado = false;
                Configuracion.informaCierre = false;
                terminal.Sistema_activo = true;
                Negocio.TerminalNegocio.ActualizarEstadoSistema(terminal);
            }

            // These are static events, so each call to ingresar adds one more subscription to
            // parametrosCargados and cambioEnActualizacion.
            Configuracion.parametrosCargados += new Configuracion._parametrosCargados(Configuracion_empresaSeleccionada);

            Configuracion.cambioEnActualizacion += new Configuracion._cambioEnActualizacion(VerificarMenuActualizacionPendiente);


            // The threadsActivos flag keeps the background threads from being started twice;
            // validarLimites checks the same flag before starting them.
            if (!Negocio.ThreadsConcurrentesNegocio.threadsActivos)
            {
                Negocio.ThreadsConcurrentesNegocio.IniciarThreads("FormMain.ingresar()");
            }

            // The order reader and kitchen panels are initialised on a separate thread so the UI
            // is not held up; exceptions raised there are caught and ignored.
            new Thread(
            delegate()
            {
                try
                {
                    global::Utils.InicializarLectorDeComandasYKDS();
                    this.InicializarMandereCocina();
                    this.InicializarEsperaCocina();
                }
                catch (Exception ex)
                {
                }
            }
            ).Start();


            actualizarTextosEmpresa();

            IniciarSistema();
        }

        /// <summary>
        /// Continues entry only when validarCopia passes; otherwise, when validar_con_internet is
        /// true, it starts the online installation update.
        /// </summary>
        private void IniciarSistema(bool validar_con_internet = true)
        {
            if (validarCopia(validar_con_internet == true ? true : false))
            {
                // Valida que la fecha del sistema sea posterior a la última fecha registrada y a la fecha mínima aceptable
                try
                {
                    Configuracion.LowLevelLog("[Low] antes de validar fecha mínima vs fecha del sistema", false);
                    // The date check runs here only while verificarFechaDesdeThread is false; the
                    // else branch below sets it to true, which hands later checks to the
                    // background threads.
                    if (!DeltaGestion.Negocio.ThreadsConcurrentesNegocio.verificarFechaDesdeThread)
                    {
                        DateTime fechaSistema = Configuracion.FechaActual.Date;
                        DateTime fechaUltimaVenta = Configuracion.Parametros.Ultima_fecha_sistema;

                        // Example: with today on the 10th and the last recorded date on the 12th,
                        // the condition is true. It is also true when no date was ever recorded
                        // (MinValue) or when today is before fecha_minima_aceptable.
                        // LogStartupAndFinish then runs on a worker thread while frmTrabajando
                        // blocks modally.
                        if (fechaSistema < fechaUltimaVenta.Date
                            || ((Configuracion.FechaActual.Date < Configuracion.fecha_minima_aceptable.Date)
                                ||
                                (Configuracion.Parametros.Ultima_fecha_sistema == System.DateTime.MinValue)))
                        {
                            LogStartupClosure X = new LogStartupClosure();
                            X.frmTrabajando = new frmTrabajando("Solicitando Driver al Servidor", 100, true);
                            ThreadStart thStartValidarFecha = new ThreadStart(X.LogStartupAndFinish);
                            new Thread(thStartValidarFecha).Start();
                            DialogResult dialogResult = X.frmTrabajando.ShowDialog();
                        }
                    }
                }
                catch { }

                // Checked whatever the flag above says: a date still before the minimum is logged
                // and warned about, the system is closed through CerrarSistema, and the method
                // returns.
                if (Configuracion.FechaActual.Date < Configuracion.fecha_minima_aceptable.Date)
                {
                    Configuracion.GrabarLogSistema("Fecha actual del sistema " + Configuracion.FechaActual.ToString("dd-MM-yyyy") + " es anterior a la fecha mínima aceptable al ingreso ", true);
                    DialogResult dialogResult = MessageBox.Show("La fecha del sistema es incorrecta, para continuar la operatoria por favor actualice la fecha del sistema desde la función de Ajustar la fecha del sistema.", "Fecha incorrecta", MessageBoxButtons.OK);

                    CerrarSistema(CloseReason.UserClosing, true);
                    return;
                }
                else
                {
                    Configuracion.LowLevelLog("[Low] validar fecha mínima vs fecha del sistema > INCORRECTO!!", false);
                    if (!DeltaGestion.Negocio.ThreadsConcurrentesNegocio.verificarFechaDesdeThread)
                    {
                        DeltaGestion.Negocio.ThreadsConcurrentesNegocio.verificarFechaDesdeThread = true;
                    }

                    // validarUsuario runs only when validarLimites reports that the license has
                    // not expired.
                    if (validarLimites())
                    {
                        validarUsuario();
                    }
                }
            }
            else
            {
                // With validar_con_internet false, a failed validarCopia simply ends here.
                // Otherwise UpdateInstallation runs on a worker thread while its progress form is
                // shown inside this form.
                if (validar_con_internet)
                {
                    InstallationUpdater X = new InstallationUpdater();
                    X.Owner = this;
                    X.frmTrabajando = new frmTrabajando("Conectando con el Registro Nacional del Producto de Software", 100, true);
                    Utils.MDIForm(this, X.frmTrabajando, 0, 0, false);
                    ThreadStart thStartRefrescarPanelSKDS = new ThreadStart(X.UpdateInstallation);
                    new Thread(thStartRefrescarPanelSKDS).Start();
                }
            }
        }

        /// <summary>
        /// Returns true when the license is not expired. It repeats the checks until they pass or,
        /// with alerts on, until the user cancels. When alerta_y_cierra is false it only evaluates
        /// once and reports.
        /// </summary>
        public bool validarLimites(bool alerta_y_cierra = true)
        {
            Configuracion.LowLevelLog("VALIDANDO LIMITES", false);

            bool pregrabo = false;

            bool esvencida;
            string MD;

            while (true)
            {
                MD = Utils.get_ci(Utils.GetSerialNumberList(), Configuracion.Parametros.Cuit);
                esvencida = false;
                //fecha del sistema anterior a la última de activación de la copia
                if (Configuracion.FechaActual < Configuracion.ACTDate)
                {
                    esvencida = true;
                    Configuracion.LowLevelLog("MAYOR >> FECHA SISTEMA MENOR QUE LA ACTIVADA", false);
                }
                //límite de ventas vencido
                if (Configuracion.MFact > 0)
                {
                    int cant_docs = DeltaGestion.Negocio.DocumentoNegocio.ContarDocumentos(DeltaGestion.Objetos.Documento.TipoDocum.Factura);
                    if (cant_docs >= Configuracion.MFact)
                    {
                        esvencida = true;
                        Configuracion.LowLevelLog("MAYOR O IGUAL >> DOCUMENTOS MAYOR A MFACT", false);
                    }
                }

                // When the license is not expired, or alerts are off, the loop ends after this
                // single pass.
                if (esvencida && alerta_y_cierra)
                {
                    // The first expired pass runs CheckInstallation behind a modal form and loops
                    // back to re-evaluate. A second expired pass in a row stops the threads,
                    // records license_error and asks Retry or Cancel.
                    if (pregrabo == false)
                    {
                        InstallationCheckClosure X = new InstallationCheckClosure();
                        X.Owner = this;
                        pregrabo = true;
                        X.frmVerificando = new frmTrabajando("Verificando actualizaciones del sistema.", 100, true);
                        ThreadStart thStartRegistrarActividad = new ThreadStart(X.CheckInstallation);
                        new Thread(thStartRegistrarActividad).Start();
                        DialogResult dialogResult = X.frmVerificando.ShowDialog();
                    }
                    else
                    {
                        ThreadStopClosure X = new ThreadStopClosure();
                        X.frmVerificando = new frmTrabajando("Verificando actualizaciones del sistema.", 100, true);
                        ThreadStart thStartRegistrarActividad = new ThreadStart(X.StopThreads);
                        new Thread(thStartRegistrarActividad).Start();
                        DialogResult dialogResult = X.frmVerificando.ShowDialog();

                        lanzarThreadRegistrarActividad("license_error", Configuracion.NombreMaquina, "acti=" + Configuracion.ACTDate.ToString() + "&mfact=" + Configuracion.MFact.ToString());

                        DialogResult r = MessageBox.Show(this,
                            "La licencia de uso del DELTA caducó o llegó al límite de ventas, por favor contácte a su distribuidor. \r\n\r\n" + Configuracion.msactv.Replace(Configuracion.CME + ":", " "),
                            "DELTA", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation);

                        GC.Collect();

                        // Cancel leaves the loop with esvencida still true. Retry resets pregrabo,
                        // so the next expired pass runs the installation check again.
                        if (r == DialogResult.Cancel)
                        {
                            break;
                        }

                        pregrabo = false;
                    }
                }
                else
                {                    
                    break;
                }
            }

            // This is a separate notice for installations without updates whose
            // version_base_licencia is below the value get_si returns. It records the activity and
            // shows a message, but it never changes the result.
            if (!Configuracion.RecibeUpdates && Utils.get_si("2.6.17") > Configuracion.version_base_licencia && alerta_y_cierra)
            {
                string mensaje = "La licencia de uso del DELTA fue modificada, a partir de este período se debe tener contratado el soporte.";
                string nombre_maquina = Configuracion.NombreMaquina;
                string detalle = "detalle=mt&poner_frm=";

                int poner_frm = 42;
                lanzarThreadRegistrarActividad(mensaje, nombre_maquina, detalle + poner_frm.ToString() + "&version_driver=" + Configuracion.version_base_licencia.ToString());

                MD = Utils.get_ci(Utils.GetSerialNumberList(), Configuracion.Parametros.Cuit, Configuracion.version_base_licencia);

                DialogResult r = MessageBox.Show(this,
                    "La licencia de uso del DELTA fue modificada, a partir de este período se debe tener contratado el soporte. Para más información consulte el Soporte.", "DELTA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            // The background threads are started here only for a license that is not expired.
            if (!esvencida)
            {
                if (!DeltaGestion.Negocio.ThreadsConcurrentesNegocio.threadsActivos)
                {
                    Negocio.ThreadsConcurrentesNegocio.IniciarThreads("validarLimites");
                }
            }

            Configuracion.LowLevelLog("Fin validarLimites", false);
            return esvencida == false;
        }
    }
}
