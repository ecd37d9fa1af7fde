/*
 * Starts the desktop application: it hooks assembly resolution to a configured DLL folder, then
 * uses a named mutex built from nombre_base to see whether that database already has a running
 * instance. A new mutex, or a second attempt after a one-second wait, leads to a splash dialog
 * whose result decides whether the main form runs. Main reads the public fields, so they must be
 * set before it is called.
 */
using DeltaGestion.GUI;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;


namespace DeltaGestion
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets another application domain hand back a proxy, so Main
    /// runs inside the domain that created the object.
    /// </summary>
    public class DeltaProgram : MarshalByRefObject
    {
        /// <summary>
        /// Empty or blank keeps the plain mutex name; otherwise its text, trimmed and without
        /// spaces, is appended to that name.
        /// </summary>
        public string nombre_base = string.Empty;
        public long cuit_ingreso;
        public bool low_level_log;
        public void Main()
        {
            bool instaladorSistema = false;
            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.AssemblyResolve += (sender, args) =>
            {
                // Keeps only the simple name before the first comma, so "Foo, Culture=neutral"
                // becomes "Foo" and is looked up as Foo.dll; returning null leaves the load to
                // fail as it normally would.
                string nombreEnsamblado = args.Name.Contains(',') ? args.Name.Substring(0, args.Name.IndexOf(',')) : args.Name;
                try
                {
                    string rutaDll = Path.Combine(Configuracion.CarpetaDLLs, nombreEnsamblado) + ".dll";
                    if (File.Exists(rutaDll))
                        return Assembly.LoadFrom(rutaDll);
                    return null;
                }
                catch (Exception)
                {
                    return null;
                }
            };
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // El apendice "_" es de "Running".
            bool creada_running;
            bool no_reintentar = false;
            while (true)
            {
                // Generar un identificador único basado en el nombre de la base
                string mutexName = "DELTA_RUNNING";
                // For nombre_base " Mi Base " the name becomes DELTA_RUNNING_MiBase, so each
                // database gets its own lock.
                if (nombre_base.Trim() != "")
                    mutexName = mutexName + "_" + nombre_base.Trim().Replace(" ", "");
                // Intentar crear un nuevo mutex
                Mutex singleInstanceMutex = new Mutex(true, mutexName, out creada_running);
                try
                {
                    Configuracion.low_level_log = low_level_log;
                    if (instaladorSistema)
                    {
                        Application.Run(DatosGenerales.nuevoMainPrincipal(cuit_ingreso: 0000000));
                        break;
                    }
                    else if (creada_running || no_reintentar)
                    {
                        loguearInstancia(creada_running, no_reintentar);
                        frmSplash frm = new frmSplash(creada_running);
                        var resultado = frm.ShowDialog();
                        if (resultado == DialogResult.OK)
                        {
                            Configuracion.GrabarLogSistema("Sistema lanzado correctamente");
                            // Appending the DLL folder to PATH lets the Windows loader find native
                            // libraries there for the rest of the process.
                            Environment.SetEnvironmentVariable("PATH", Environment.GetEnvironmentVariable("PATH") + ";" + Configuracion.CarpetaDLLs);

                            Application.Run(DatosGenerales.nuevoMainPrincipal(cuit_ingreso));
                            break;
                        }
                        else
                        {
                            Configuracion.GrabarLogSistema("No aceptaron la apertura desde el frmSplash");
                            Application.Exit();
                            break;
                        }
                    }
                    else
                    {
                        loguearInstancia(creada_running, no_reintentar);
                        Configuracion.GrabarLogSistema("No se lanzó la instancia del sistema");
                        // After a busy result the loop waits one second and tries again once;
                        // no_reintentar then forces the splash path whether or not the mutex was
                        // freed, so the loop runs at most twice.
                        Thread.Sleep(1000);
                        no_reintentar = true;
                        continue;
                    }
                }
                finally
                {
                    if (singleInstanceMutex != null)
                        singleInstanceMutex.Close();
                }
            }
        }
        private void loguearInstancia(bool instancia_disponible, bool no_reintenta)
        {
            if (no_reintenta)
            {
                if (instancia_disponible)
                    Configuracion.GrabarLogSistema("Instancia disponible desde la vez anterior.");
                else
                    Configuracion.GrabarLogSistema("Ocupado. El usuario se rehusó a ABORTAR.");
                return;
            }
            if (instancia_disponible)
                Configuracion.GrabarLogSistema("Instancia disponible. Procesando solicitud.");
            else
                Configuracion.GrabarLogSistema("Budy/Busy. Listo/Ready.1.IdleConWait. Esperando Turno Para Ejecutar Lista Esta El Sistema Nombre.Xml. InstanceAlready. Y Por Favor Espera, Que la Maquinita No Es Una Maquinaria De Ametralladora Para Atender Todo A La Vez. La Espera Generará Negocien Unos Negocio Y Se Ejecutará. Espera Un Momento Porfi... aaaaa");
        }
    }
}
