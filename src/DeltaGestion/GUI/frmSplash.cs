/*
 * Runs application startup behind a borderless splash form. When the form is shown, it checks the
 * instance, DLLs, folders and configuration on the UI thread, then moves database checks, update
 * handling, table repair and data preloading to a worker thread. The worker touches the form only
 * through Invoke-based helpers that update the status label and progress bar and finally close the
 * form. The result is reported through DialogResult: OK when startup finishes and Cancel when a
 * check stops it. State passes between phases through a few bool fields and the static
 * Configuracion values that each step reads and changes in order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Management;
using System.IO;
using System.Threading;
using Objetos = DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using System.Diagnostics;
using MySql.Data.MySqlClient;
using DeltaGestion.GUI;
using System.ServiceProcess;
using System.Reflection;
using ExcelLibrary.SpreadSheet;
using System.Security.AccessControl;
using System.Security.Principal;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Splash form whose Shown event starts the whole startup sequence; control goes iniciaSplash,
    /// then verificarConfiguracion on the UI thread, then thIniciarSistema on a worker thread, and
    /// ends in cierraSplash.
    /// </summary>
    public class frmSplash : FormEx
    {
        /// <summary>
        /// Gate for comprobarInstancia; while false, that method logs nothing and never exits the
        /// application.
        /// </summary>
        private bool compruebaInstancia = false;
        /// <summary>
        /// Result of the running-mutex check passed in by the caller, read only by
        /// comprobarInstancia.
        /// </summary>
        private bool instanciaDisponible = true;
        /// <summary>
        /// Set once the database parameter wizard has run in verificarConfiguracion, so the worker
        /// thread does not open the same wizard again when it finds no company parameters.
        /// </summary>
        private bool bypassParametros = false;
        /// <summary>
        /// Read by the cancellation branch of thIniciarSistema: while false the user is offered to
        /// reconfigure the connection, otherwise a fixed error is shown instead.
        /// </summary>
        private bool bypassDBConfig = false;
        /// <summary>
        /// Set by verificarActualizacion after it launches a new executable and calls
        /// Application.Exit; thIniciarSistema checks it right after that call and stops startup.
        /// </summary>
        private bool actualizacionEjecutada = false;

        /// <summary>
        /// instancia_disponible tells whether this start got the running mutex.
        /// </summary>
        public frmSplash(bool instancia_disponible)
        {
            // The designer setup must run first so lblEstado and pgbBarra exist before any status
            // or progress helper touches them.
            InitializeComponent();
            instanciaDisponible = instancia_disponible;
            // Registers this splash in a static on frmMain, so that form can reach it after
            // startup.
            frmMain.FrmInicio = this;
        }

        //Metodos de instancias
        private void comprobarInstancia()
        {
            // Does nothing unless compruebaInstancia is true; when the mutex was not obtained it
            // warns the user and asks the application to exit.
            if (compruebaInstancia)
            {
                Configuracion.GrabarLogSistema("Comprobando disponibilidad de instancia", Configuracion.mostrarDetalleLog);
                if (instanciaDisponible)
                {
                    Configuracion.GrabarLogSistema("Instancia disponible", Configuracion.mostrarDetalleLog);
                }
                else
                {
                    Configuracion.GrabarLogSistema("Instancia no disponible", Configuracion.mostrarDetalleLog);
                    DialogResult dr = MessageBox.Show("Esta intentando iniciar más de una instancia del sistema, por esta vez se iniciara una copia para que pueda trabajar en otra tarea.", "Delta Gestión", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Application.Exit();
                }
            }
        }
        //Fin de metodos de instancias
        //Metodos para thread de splash
        private void Splash_Shown(object sender, EventArgs e)
        {
            // Startup runs from Shown rather than from the constructor, so the splash is already
            // visible and its handle exists when the worker thread later calls Invoke on it.
            iniciaSplash();
        }

        private void iniciaSplash()
        {
            // Runs before any configuration is checked; its result is not kept here.
            Utils.FeaturesSoportadasPCRemotoNET();
            // verificarConfiguracion can show dialogs owned by this form, so it stays on the UI
            // thread; only the slower database work goes to the worker.
            if (verificarConfiguracion())
            {
                iniciarSistema();
            }
            else
            {
                // Closing with false sets DialogResult.Cancel, which tells the caller that startup
                // did not complete.
                cierraSplash(false);
            }
        }
        #region Verificar configuracion
        /// <summary>
        /// Returns true when startup may continue on the worker thread. On a missing-DLL problem,
        /// returns false straight away unless the user answers Yes, in which case startup
        /// continues with folder creation and configuration loading.
        /// </summary>
        private bool verificarConfiguracion()
        {
            bool resultado = false;
            // The steps run in a fixed order: instance check, DLL check, folder creation,
            // configuration load, then the connection-type check, which may need the loaded
            // configuration.
            actualizaEstado("Verificando Parámetros del Sistema");
            comprobarInstancia();
            actualizaEstado("Verificando Dlls del Sistema");
            if (VerificarDLLs())
            {
                // The bar moves only when every DLL was checked; after a Yes to the prompt,
                // startup continues without that progress step.
                avanzaBarra();
            }
            else
            {
                DialogResult dr = MessageBox.Show(this, "No se pudieron verificar todas la dlls del sistema.\nContinuar?", "Delta Gestión", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr != DialogResult.Yes)
                {
                    return false;
                }
            }
            actualizaEstado("Comprobando Directorios");
            try
            {
                // Each of the three folders is created only if missing; any failure, such as
                // missing permissions, drops into the catch below.
                if (!Directory.Exists(Configuracion.CarpetaTemporal))
                {
                    DirectoryInfo di = Directory.CreateDirectory(Configuracion.CarpetaTemporal);
                }

                if (!Directory.Exists(Configuracion.CarpetaPDF))
                {
                    DirectoryInfo di = Directory.CreateDirectory(Configuracion.CarpetaPDF);
                }

                if (!Directory.Exists(Configuracion.CarpetaLog))
                {
                    DirectoryInfo di = Directory.CreateDirectory(Configuracion.CarpetaLog);
                }
            }
            catch
            {
                DialogResult dr = MessageBox.Show(this, "El usuario actual no tiene los permisos necesarios para acceder a una de las carpetas del sistema, Confirmar la Cerrar el sistema?", "Delta Gestión", MessageBoxButtons.YesNo);
                // The question asks whether to close, so answering No (do not close) returns true
                // and startup goes on, while Yes returns false and the splash closes cancelled.
                return (dr == DialogResult.No);
            }
            try
            {
                // Loads the settings that later steps read, such as TipoConexion, DB_Base and the
                // folder paths.
                Configuracion.CargarConfiguracion();
            }
            catch (Exception ex)
            {
                DialogResult dr = MessageBox.Show(this, String.Format("El sistema no pudo iniciarse{0}Log Técnico:{0}{1}{0}{0}{2}", Environment.NewLine, ex.StackTrace.ToString(), ex.Message), "Delta Gestión", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // With only an OK button the answer cannot be No, so this path returns false and
                // startup is cancelled.
                return (dr == DialogResult.No);
            }
            // A TipoConexion of 0 means no connection type is set yet; the wizard is offered, and
            // the configuration is reloaded afterwards to pick up what the wizard saved.
            if (Configuracion.TipoConexion == 0)
            {
                try
                {
                    bool iniciado = Utils.IniciarAsistente(Configuracion.NameSpace, "Parámetros BD");
                    Configuracion.CargarConfiguracion();
                    // Tells the worker thread that the wizard already ran in this start.
                    bypassParametros = true;
                }
                catch (Exception ex)
                {
                    DialogResult dr = MessageBox.Show(this, String.Format("Se ha producido un error al iniciar el sistema.{0}Log Técnico:{0}{1}{0}{0}{2}", Environment.NewLine, ex.StackTrace.ToString(), ex.Message), "Error al iniciar aplicación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return (dr == DialogResult.No);
                }


                // If the type is still 0 after the wizard, the user is informed, and startup
                // continues in automatic mode.
                if (Configuracion.TipoConexion == 0)
                {
                    // Even with the type still 0, resultado becomes true; the worker then treats
                    // the connection as automatic (case 0 in thIniciarSistema).
                    DialogResult dr = MessageBox.Show(this, String.Format("No se ha configurado una BD de conexión para el sistema.{0}El sistema intentara montarse en la BD local y se preguntará la base de datos a conectar.{0}La primera vez que se inicia podría tardar algunos minutos.", Environment.NewLine), "Delta Gestión", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    resultado = true;
                }
                else
                {
                    resultado = true;
                }
            }
            else
            {
                resultado = true;
            }
            // Each branch that reaches here has set resultado to true; every path that stops
            // startup returns early above.
            return resultado;
        }
        #endregion

        private void iniciarSistema()
        {
            // Runs on a separate thread so the splash keeps painting during the long waits; every
            // UI change from that thread goes through Invoke.
            Thread th = new Thread(new ThreadStart(thIniciarSistema));
            th.Start();
        }
        private void thIniciarSistema()
        {
            bool terminarSplash = false;
            string mensajeCancelacion = String.Empty;
            actualizaEstado("Testeando conexión a BD");
            // If the check on the host succeeds, the selected port is forced to 3306, the usual
            // MySQL port; otherwise Configuracion keeps its current port, which matters later when
            // 3307 turns on respaldoActivo.
            if (Utils.IsPortOpen(Configuracion.DB_IPHostMySQL, 3306, 3307))
            {
                Configuracion.DB_Puerto_seleccionado = 3306;
            }
            // The database name is picked automatically only if it was not given as an argument
            // and asking is not turned off; with zero or several bases found DB_Base stays as
            // configured, and only exactly one result is adopted.
            if (!Configuracion.DB_Base_por_argumento && !Configuracion.NoPreguntarBase)
            {
                List<string> bases = DeltaGestionNegocio.ObtenerBasesDelta();
                if (bases.Count > 0)
                {
                    if (bases.Count == 1)
                    {
                        Configuracion.DB_Base = bases[0];
                    }
                }
            }

            // Failure leads to a recovery attempt that depends on TipoConexion; success goes
            // straight to the checks under terminarSplash.
            if (!DeltaGestionNegocio.DBConectada(Configuracion.DB_Base))
            {
                Configuracion.GrabarLogSistema("BD no conectada.", Configuracion.mostrarDetalleLog);
                switch (Configuracion.TipoConexion)
                {
                    case 0:
                        Configuracion.GrabarLogSistema("TipoConexion = 0 (Auto), intentar reiniciando el contador y/o instalando y ejecutando servicios", Configuracion.mostrarDetalleLog);
                        // Set before the recovery attempt, so it is shown if no recovery step
                        // manages to set terminarSplash.
                        mensajeCancelacion = "El sistema debe montar su base de datos de conección en el motor MySQL y falló.";
                        // terminarSplash is set only when the service is found stopped, starts
                        // within the waits, and at least one company parameter can then be
                        // counted; an installed service that is already running sets nothing here,
                        // so the cancellation branch follows.
                        if (Utils.ServicioInstalado("Mysql"))
                        {
                            Configuracion.GrabarLogSistema("ServicioInstalado Mysql = True", Configuracion.mostrarDetalleLog);
                            if (!Utils.ServicioCorriendo("Mysql"))
                            {
                                try
                                {
                                    // Any failure to start is ignored; the ServicioCorriendo check
                                    // below decides the result.
                                    Utils.CorrerServicio("Mysql");
                                }
                                catch
                                {
                                }
                                avanzaBarra();
                                // Waits 5 seconds before checking the service, then another 20
                                // seconds once it is running, before any query is tried.
                                System.Threading.Thread.Sleep(5000);
                                avanzaBarra();
                                if (Utils.ServicioCorriendo("Mysql"))
                                {
                                    System.Threading.Thread.Sleep(20000);
                                    if (ParametrosEmpresaNegocio.ContarParametros() >= 1)
                                    {
                                        terminarSplash = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            Configuracion.GrabarLogSistema("ServicioInstalado Mysql = False", Configuracion.mostrarDetalleLog);
                            try
                            {
                                Configuracion.GrabarLogSistema("InstalarServicioPropio", Configuracion.mostrarDetalleLog);
                                // Registers mysqld.exe from the services folder as a service named
                                // Mysql; a failure is only logged, and the running check below
                                // still runs.
                                Utils.InstalarServicioPropio(Path.Combine(Configuracion.DirectorioServicios, "mysqld.exe"), "Mysql");
                            }
                            catch (Exception ex)
                            {
                                Configuracion.GrabarLogSistema(String.Format("InstalarServicioPropio Error:{0}{1}", Environment.NewLine, ex.Message), Configuracion.mostrarDetalleLog);
                            }
                            try
                            {
                                Configuracion.GrabarLogSistema("Verificar Si servicioCoreriendo", Configuracion.mostrarDetalleLog);
                                if (Utils.ServicioCorriendo("Mysql"))
                                {
                                    Configuracion.GrabarLogSistema("ServicioCorriendo Mysql = True", Configuracion.mostrarDetalleLog);
                                    if (ParametrosEmpresaNegocio.ContarParametros() >= 1)
                                    {
                                        terminarSplash = true;
                                    }
                                }
                                else
                                {
                                    Configuracion.GrabarLogSistema("ServicioCorriendo Mysql = False", Configuracion.mostrarDetalleLog);
                                }
                            }
                            catch (Exception ex)
                            {
                                Configuracion.GrabarLogSistema(String.Format("ServicioCorriendo Error:{0}{1}", Environment.NewLine, ex.Message), Configuracion.mostrarDetalleLog);
                            }
                        }

                        break;
                    // External connection: nothing is retried, only the progress step and a
                    // message that lists schema, base, user id and server for the user.
                    case 1:
                        Configuracion.GrabarLogSistema("TipoConexion = 1 (Externa - PruebaDB)", Configuracion.mostrarDetalleLog);
                        avanzaBarra();
                        mensajeCancelacion = String.Format("Fallo la conexión a la Base de Datos.{0}Esquema: {1}{0}Base de Datos: {2}{0}Seguridad: 'user id = {3}'{0}Servidor: {4}", Environment.NewLine, Configuracion.NameSpace, Configuracion.DB_Base, Configuracion.DB_Usuario_Identificacion, Configuracion.DB_IPHostMySQL);
                        break;
                    // For other TipoConexion values mensajeCancelacion stays empty, so the
                    // cancellation box shows no text.
                    default:
                        break;
                }
            }
            else
            {
                avanzaBarra();
                // Connected on the first try: go straight to the structure and parameter checks.
                terminarSplash = true;
            }
            if (terminarSplash)
            {
                bool intercepta_form = false;
                int params_cargados = 0;
                // When the main tables are missing, the wizard is offered once, and the tables are
                // checked again; if they are still missing startup is cancelled.
                if (!DeltaGestionNegocio.ExistenTablasPrincipales())
                {
                    try
                    {
                        bool iniciado = Utils.IniciarAsistente(Configuracion.NameSpace, "Parámetros BD");
                        // Recorded so the parameter check below does not open the wizard a second
                        // time.
                        intercepta_form = true;
                    }
                    catch (Exception ex)
                    {
                        DialogResult dr = Utils.msgBox(this, String.Format("Se ha producido un error al iniciar el sistema.{0}Log Técnico:{0}{1}{0}{0}{2}", Environment.NewLine, ex.StackTrace.ToString(), ex.Message), "Error al iniciar aplicación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    if (!DeltaGestionNegocio.ExistenTablasPrincipales())
                    {
                        DialogResult dr = Utils.msgBox(this, "La BD de conexión no tiene estructura del Delta Gestión, no puede iniciarse el sistema.", "Delta Gestión", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        cierraSplash(false);
                        return;
                    }
                }
                // The count is read again after the structure check; below 1 means no company
                // parameters are loaded.
                params_cargados = ParametrosEmpresaNegocio.ContarParametros();
                if (params_cargados < 1)
                {
                    // The wizard is offered here only when neither verificarConfiguracion nor the
                    // table check above has already opened it in this start.
                    if (!(bypassParametros) && !intercepta_form)
                    {
                        try
                        {
                            bool iniciado = Utils.IniciarAsistente(Configuracion.NameSpace, "Parámetros BD");
                        }
                        catch (Exception ex)
                        {
                            DialogResult dr = Utils.msgBox(this, String.Format("Se ha producido un error al iniciar el sistema.{0}Log Técnico:{0}{1}{0}{0}{2}", Environment.NewLine, ex.StackTrace.ToString(), ex.Message), "Error al iniciar aplicación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        params_cargados = ParametrosEmpresaNegocio.ContarParametros();
                    }
                    if (params_cargados < 1)
                    {
                        DialogResult dr = Utils.msgBox(this, "El archivo de parámetros de la empresa está vacío. El sistema no puede iniciarse.", "Delta Gestión", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        cierraSplash(false);
                        return;
                    }
                }
                avanzaBarra();
                // Can end the process by launching a new executable; actualizacionEjecutada is the
                // only signal back, and the worker returns at once so nothing else runs against
                // the closing application.
                verificarActualizacion();
                if (actualizacionEjecutada)
                {
                    return;
                }
                avanzaBarra();
                // Repairs any tables reported as damaged before data is loaded from them.
                revisarTablas();
                avanzaBarra();
                actualizaEstado("Organizando Entorno");
                // Port 3307 can only stay selected if the 3306 check above did not succeed and
                // Configuracion already held 3307.
                if (Configuracion.DB_Puerto_seleccionado == 3307)
                {
                    Configuracion.respaldoActivo = true;
                }
                // Failures while preloading general data or the article are swallowed, so startup
                // still reaches the main form.
                try
                {
                    DatosGenerales.CargarDatos();
                    avanzaBarra();
                    CargarUltimoArticulo();
                }
                catch { }
                // Filled from the executing assembly's file name without its extension, for
                // example Delta for Delta.exe, only when nothing has set it yet.
                if (String.IsNullOrEmpty(Utils.nombreAssembly))
                {
                    Utils.nombreAssembly = Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetExecutingAssembly().Location);
                }
                avanzaBarra();
                avanzaBarra();
                actualizaEstado("Cargando Sistema");
                avanzaBarra();
                // Fills the bar, waits one second, and closes the splash with DialogResult.OK.
                cargaMain();
            }
            else
            {
                // Cancellation path: show why the connection failed, then offer to rerun the
                // connection wizard.
                DialogResult dr = Utils.msgBox(this, mensajeCancelacion, "Delta Gestión", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (!(bypassDBConfig))
                {
                    if (Utils.msgBox(this, "¿Desea modificar los parametros de conexión ahora?", "Delta Gestión", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                    {
                        actualizaEstado("Abriendo Configuraciones");
                        bool iniciado = false;
                        try
                        {
                            iniciado = Utils.IniciarAsistente(Configuracion.NameSpace, "Parámetros BD");
                        }
                        catch (Exception ex)
                        {
                            Utils.msgBox(this, String.Format("Se ha producido un error al iniciar el sistema.{0}Log Técnico:{0}{1}{0}{0}{2}", Environment.NewLine, ex.StackTrace.ToString(), ex.Message), "Error al iniciar aplicación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        // A wizard that returned true restarts the whole sequence from
                        // iniciaSplash, which runs the configuration checks again and starts
                        // another worker thread; this thread then returns, or is aborted first
                        // when AbortarThreadsFinalizados is set.
                        if (iniciado)
                        {
                            bypassDBConfig = false;
                            reiniciarBarra();
                            iniciaSplash();
                            if (Configuracion.AbortarThreadsFinalizados)
                            {
                                Thread.CurrentThread.Abort();
                            }
                            return;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("El sistema no pudo especificar una base de datos de conexión.", "Delta Gestión", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // This is reached after any declined or failed reconfiguration.
                cierraSplash(false);
            }
        }

        /// <summary>
        /// Asks for damaged main tables and repairs them one at a time, showing each table name on
        /// the status label; an empty list does nothing.
        /// </summary>
        private void revisarTablas()
        {
            actualizaEstado("Verificando Estructuras Principales");
            // The two flags are passed as they stand; what they select is decided inside
            // ObtenerTablasCorruptas.
            List<string> lista = DeltaGestionNegocio.ObtenerTablasCorruptas(true, false);
            if (lista.Count > 0)
            {
                foreach (string s in lista)
                {
                    actualizaEstado("Reparando " + s);
                    DeltaGestionNegocio.RepararTabla(s);
                }
            }
        }

        /// <summary>
        /// Looks for a new executable named -Delta.exe in the system folder; with no such file
        /// nothing happens and startup continues.
        /// </summary>
        private void verificarActualizacion()
        {
            actualizaEstado("Verificando actualizaciones");
            string exeNuevo = Path.Combine(Configuracion.CarpetaSistema, "-Delta.exe");
            if (File.Exists(exeNuevo))
            {
                actualizaEstado("Ejecutando Actualización");
                Configuracion.GrabarLogSistema("Opacidad 0", Configuracion.mostrarDetalleLog);
                System.Threading.Thread.Sleep(1000);
                try
                {
                    Configuracion.GrabarLogSistema("Iniciar Actualizacion", Configuracion.mostrarDetalleLog);
                    Objetos.DeltaWebService.RegistrarActividad("Actualizar", "Splash", null, false, 0);
                    actualizaEstado("Verificando Conexión a BD");
                    // The string read from the new executable is checked only when it is not
                    // empty; otherwise both flags stay false and the file is treated as unknown.
                    string cs = DeltaGestionNegocio.LeerDeltaExe(exeNuevo);
                    bool ejecutable_valido = false;
                    bool codigo_valido = false;
                    if (!(String.IsNullOrEmpty(cs)))
                    {
                        DeltaGestionNegocio.ComprobarDeltaExe(cs, ref ejecutable_valido, ref codigo_valido);
                    }
                    // Both checks must pass (the single & evaluates both sides); otherwise the
                    // file is logged as unknown or as using an unknown connection and is deleted.
                    if (ejecutable_valido & codigo_valido)
                    {
                        bool continua_actualizacion = true;
                        Configuracion.GrabarLogSistema("Actualización Valida", Configuracion.mostrarDetalleLog);
                        Objetos.DeltaWebService.RegistrarActividad("Actualizar", "Splash", "Válida", false, 0);
                        List<Objetos.Terminal> terminales_activas = TerminalNegocio.CargarTerminales(TerminalNegocio.Cargar.TERMINALES, -1, true);
                        // With any active terminal, the update waits for the user to confirm in
                        // frmActualizacionTerminales; a null list or an empty list lets it go
                        // ahead.
                        if (terminales_activas != null)
                        {
                            if (terminales_activas.Count > 0)
                            {
                                Configuracion.GrabarLogSistema(String.Format("Terminales Conectadas {0}", terminales_activas.Count), Configuracion.mostrarDetalleLog);
                                actualizaEstado(String.Format("Hay {0} terminales conectadas", terminales_activas.Count));
                                continua_actualizacion = false;
                                // The dialog is shown through Invoke because this method runs on
                                // the worker thread, and ShowDialog needs the form's UI thread;
                                // Invoke blocks until it closes, so continua_actualizacion is set
                                // before it is read below.
                                object o = this.Invoke(new MethodInvoker(() =>
                                {
                                    frmActualizacionTerminales frmAct = new frmActualizacionTerminales(terminales_activas);
                                    if (frmAct.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                                    {
                                        Configuracion.GrabarLogSistema("Modo Administrativo", Configuracion.mostrarDetalleLog);
                                        continua_actualizacion = true;
                                    }
                                }));
                            }
                        }
                        if (!continua_actualizacion)
                        {
                            Configuracion.GrabarLogSistema("Siguiendo adelante sin actualizar.", Configuracion.mostrarDetalleLog);
                            Objetos.DeltaWebService.RegistrarActividad("Actualizar", "Splash", "Omitir", false, 0);
                            // Clearing ActualizacionPendiente records that this start goes on
                            // without the update.
                            Configuracion.ActualizacionPendiente = false;
                            actualizaEstado("Siguiendo adelante sin actualizar");
                            System.Threading.Thread.Sleep(1000);
                            return;
                        }
                        actualizaEstado("Siguiendo tarea de actualización");
                        System.Threading.Thread.Sleep(1000);
                        bool actualizo = false;
                        try
                        {
                            Configuracion.GrabarLogSistema("EjecutarSistema", Configuracion.mostrarDetalleLog);
                            // Only a true result ends the application; false or an exception is
                            // logged, and startup continues on the current version.
                            actualizo = DeltaGestionNegocio.EjecutarSistema(exeNuevo);
                        }
                        catch (Exception ex)
                        {
                            Configuracion.GrabarLogSistema(String.Format("EjecutarSistema Error:{0}{1}", Environment.NewLine, ex.Message), Configuracion.mostrarDetalleLog);
                        }
                        if (actualizo)
                        {
                            Configuracion.GrabarLogSistema("ActualizaciónDLL Completa.", Configuracion.mostrarDetalleLog);
                            actualizacionEjecutada = true;
                            // Application.Exit is requested from the worker thread; the caller
                            // reads actualizacionEjecutada to stop further startup work.
                            Application.Exit();
                        }
                        else
                        {
                            Configuracion.GrabarLogSistema("ActualizaciónDLL NO Completa.", Configuracion.mostrarDetalleLog);
                            actualizaEstado("Actualización no completa");
                            System.Threading.Thread.Sleep(1000);
                        }
                    }
                    else
                    {
                        Objetos.DeltaWebService.RegistrarActividad("Actualizar", "Splash", "Desconocida", false, 0);
                        if (!(ejecutable_valido))
                        {
                            Configuracion.GrabarLogSistema("El ejecutable es desconocido!.", Configuracion.mostrarDetalleLog);
                        }
                        else
                        {
                            Configuracion.GrabarLogSistema("El ejecutable es valido pero usa una cadena de conexión desconocida!.", Configuracion.mostrarDetalleLog);
                        }
                        Configuracion.GrabarLogSistema("Borrando ejecutable!.", Configuracion.mostrarDetalleLog);
                        bool borrado = Utils.BorrarArchivo(exeNuevo);
                    }
                }
                catch (Exception ex)
                {
                    Configuracion.GrabarLogSistema(String.Format("VerificarActualizacion Error:{0}{1}", Environment.NewLine, ex.Message), Configuracion.mostrarDetalleLog);
                }
            }
        }
        private void iniciarWebservices()
        {
            // Calls Ping on Objetos.DeltaFE with a fixed argument and discards the returned value.
            int ok = Objetos.DeltaFE.Ping(12345);
        }
        #region Reportes
        private void cargarReportes()
        {
            // Opens the report viewer with no data source or parameter dictionary and loads the
            // Documento report type with -1.
            frmVisualizadorReportes frv = new frmVisualizadorReportes("Archivos de Reportes",  (IEnumerable)null,  (Dictionary<string, string>)null, null);
            frv.CargarReporte(DeltaGestion.Objetos.Reportes.TipoReporte.Documento , -1);
        }
        #endregion
        #region Ultimos Articulos
        private void CargarUltimoArticulo()
        {
            try
            {
                // Constructs an article with -1 and discards the object, so only the constructor's
                // own effects matter; any exception is ignored.
                new Objetos.Articulo(-1, null, false, false, true);
            }
            catch
            {
            }
        }
        #endregion
        #region Dlls
        /// <summary>
        /// Lista_DLLs maps each DLL name to its expected checksum; a missing file is extracted with
        /// Utils.extraerRecurso, and a file whose checksum differs is deleted and extracted again,
        /// with each step logged.
        /// </summary>
        private Boolean VerificarDLLs()
        {
            Boolean resultado = false;
            try
            {
                if (!Directory.Exists(Configuracion.CarpetaDLLs))
                {
                    DirectoryInfo dInfo = Directory.CreateDirectory(Configuracion.CarpetaDLLs);
                }
                // An empty list returns true with no files touched.
                foreach (string nombreDLL in Configuracion.Lista_DLLs.Keys)
                {
                    String DestinoDLL = Path.Combine(Configuracion.CarpetaDLLs, nombreDLL);
                    if (File.Exists(DestinoDLL))
                    {
                        string checkSum = Utils.getFileChecksum(DestinoDLL);
                        // The stored value must equal the computed checksum exactly, as Equals is
                        // used with no case folding.
                        if (!(Configuracion.Lista_DLLs[nombreDLL].Equals(checkSum)))
                        {
                            Configuracion.GrabarLog(String.Format("La dll {0} tiene un control ({1}), que no concuerda con el almacenado en la configuración!", nombreDLL, checkSum), Configuracion.SenderLog.ENTORNO, -1);
                            File.Delete(DestinoDLL);
                            Configuracion.GrabarLog(String.Format("La dll {0} fue removida!", nombreDLL), Configuracion.SenderLog.ENTORNO, -1);
                            Utils.extraerRecurso(nombreDLL, DestinoDLL);
                            Configuracion.GrabarLog(String.Format("La dll {0} fue reemplazada!", nombreDLL), Configuracion.SenderLog.ENTORNO, -1);
                        }
                    }
                    else
                    {
                        Configuracion.GrabarLog(String.Format("La dll {0} no aparece en el directorio de trabajo!.", nombreDLL), Configuracion.SenderLog.ENTORNO, -1);
                        Utils.extraerRecurso(nombreDLL, DestinoDLL);
                        Configuracion.GrabarLog(String.Format("La dll {0} fue agregada!", nombreDLL), Configuracion.SenderLog.ENTORNO, -1);

                    }
                }
                resultado = true;
            }
            catch { }
            return resultado;
        }
        #endregion

        #region Presentación
        #region Invokes de Presentación
        /// <summary>
        /// Used from both threads; any failure while setting the label is ignored so a status
        /// message never stops startup.
        /// </summary>
        private void actualizaEstado(string estado)
        {
            try
            {
                Utils.setearText(lblEstado, estado);
            }
            catch { }
        }
        private void cargaMain()
        {
            completarBarra();
            cierraSplash(true);
        }
        /// <summary>
        /// Each call adds Step thirty times, so with the designer's Step of 2 the bar moves 60
        /// units per call; any exception, including one from Invoke, is ignored.
        /// </summary>
        private void avanzaBarra()
        {
            try
            {
                this.pgbBarra.Invoke(new MethodInvoker(() =>
                    {
                        int i = 0;
                        while (i < 30)
                        {
                            Utils.SetProgressNoAnimation(pgbBarra, this.pgbBarra.Value + this.pgbBarra.Step);
                            i += 1;
                        }
                    }));
            }
            catch
            {
            }
        }
        private void reiniciarBarra()
        {
            // Unlike the other bar helpers this one has no try/catch, so an exception from Invoke
            // reaches the caller; it is used before startup restarts.
            this.pgbBarra.Invoke(new MethodInvoker(() =>
            {
                Utils.SetProgressNoAnimation(pgbBarra, 0);
            }));
        }
        private void completarBarra()
        {
            try
            {
                // The one-second sleep runs inside Invoke on the UI thread, so the full bar stays
                // on screen and the form does not respond until it ends.
                this.pgbBarra.Invoke(new MethodInvoker(() =>
                {
                    Utils.SetProgressNoAnimation(pgbBarra, pgbBarra.Maximum);
                    System.Threading.Thread.Sleep(1000);
                }));
            }
            catch
            {
            }
        }
        /// <summary>
        /// Marshals onto the UI thread, sets DialogResult to OK or Cancel from configOK and closes
        /// the form; the optional argument defaults to true, so a call with no argument reports
        /// success.
        /// </summary>
        private void cierraSplash(bool configOK = true)
        {
            try
            {
                // A failure here, for example when the form is already closed, is swallowed, so
                // calling this more than once does not throw.
                this.Invoke(new MethodInvoker(() =>
                    {
                        if (configOK)
                        {
                            Configuracion.GrabarLogSistema("ConfigOK", Configuracion.mostrarDetalleLog);
                            this.DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            Configuracion.GrabarLogSistema("ConfigCancelada", Configuracion.mostrarDetalleLog);
                            this.DialogResult = DialogResult.Cancel;
                        }
                        this.Close();
                    }));
            }
            catch
            {
            }
        }
        #endregion

        # region Dispose
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container when it exists, then the base form's
            // resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Diseño
        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSplash));
            this.lblEstado = new System.Windows.Forms.Label();
            this.pgbBarra = new System.Windows.Forms.ProgressBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.picNovedad = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNovedad)).BeginInit();
            this.SuspendLayout();
            // 
            // lblEstado
            // 
            this.lblEstado.BackColor = System.Drawing.Color.Transparent;
            this.lblEstado.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.lblEstado.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblEstado.Location = new System.Drawing.Point(13, 202);
            this.lblEstado.Name = "lblEstado";
            this.lblEstado.Size = new System.Drawing.Size(270, 28);
            this.lblEstado.TabIndex = 0;
            this.lblEstado.Text = "Iniciando Sistema";
            this.lblEstado.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pgbBarra
            // 
            this.pgbBarra.Location = new System.Drawing.Point(16, 244);
            this.pgbBarra.Name = "pgbBarra";
            this.pgbBarra.Size = new System.Drawing.Size(265, 30);
            this.pgbBarra.Step = 2;
            this.pgbBarra.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Controls.Add(this.picNovedad);
            this.panel1.Controls.Add(this.lblEstado);
            this.panel1.Controls.Add(this.pgbBarra);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(295, 305);
            this.panel1.TabIndex = 0;
            // 
            // picNovedad
            // 
            this.picNovedad.BackColor = System.Drawing.Color.Transparent;
            this.picNovedad.Location = new System.Drawing.Point(254, 9);
            this.picNovedad.Name = "picNovedad";
            this.picNovedad.Size = new System.Drawing.Size(26, 26);
            this.picNovedad.TabIndex = 1;
            this.picNovedad.TabStop = false;
            // 
            // frmSplash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.ClientSize = new System.Drawing.Size(292, 303);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSplash";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Iniciando Delta Gestión";
            this.Shown += new System.EventHandler(this.Splash_Shown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picNovedad)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// InitializeComponent leaves this container unassigned, so it stays null and the check in
        /// Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Status text shown under the logo; it is changed only through actualizaEstado.
        /// </summary>
        private System.Windows.Forms.Label lblEstado;
        /// <summary>
        /// Startup progress; the designer sets Step to 2, and avanzaBarra, reiniciarBarra and
        /// completarBarra change its value through Invoke.
        /// </summary>
        private System.Windows.Forms.ProgressBar pgbBarra;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Small image box in the top-right corner of the panel; nothing in the shown code sets its
        /// image.
        /// </summary>
        private System.Windows.Forms.PictureBox picNovedad;
        #endregion
    }        
}
