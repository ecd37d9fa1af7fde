/*
 * Static helpers on the partial Utils class, mostly for launching two sibling executables kept in
 * Configuracion.CarpetaSistema. Both launchers follow the same path: check that the file exists,
 * otherwise call extraerRecurso with the given name_space and check again, then build a command
 * line from Configuracion values and start the process without waiting for it. Every failure is
 * logged through Configuracion.GrabarLog and rethrown as a new Exception. The remaining helpers
 * scroll a DataGridView row into view, set control text on the UI thread, end the current process,
 * open a path through the shell, draw a random number and format dates as text.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Management;
using System.Net.NetworkInformation;
using System.Windows.Forms;

public static partial class Utils
{
    /// <summary>
    /// Returns true once Process.Start returns without throwing. Extraction and start failures
    /// reach the caller as exceptions, not as false.
    /// </summary>
    public static Boolean IniciarAsistente(string name_space, string argumentos = "--origen:sistema")
    {
        Boolean ret = false;
        Boolean archivo_disponible = true;
        Configuracion.GrabarLog("Se procede a llamar al proceso hermano Asistente (\"Delta_Asistente.exe\").", Configuracion.SenderLog.INICIO, GravedadLog.INFO);
        if (File.Exists(Path.Combine(Configuracion.CarpetaSistema, "Delta_Asistente.exe")))
        {
            archivo_disponible = true;
        }
        else
        {
            Configuracion.GrabarLog("No se encuentra el archivo dentro del directorio del Sistema, se procede a extraer el recurso desde el Sistema", Configuracion.SenderLog.INICIO, GravedadLog.INFO);
            try
            {
                // Whether extraction worked is decided by the File.Exists check that follows, not
                // by the returned flag.
                bool res = extraerRecurso("Delta_Asistente.exe", Path.Combine(Configuracion.CarpetaSistema, "Delta_Asistente.exe"), name_space);
                Configuracion.GrabarLog("Proceso de extraccion realizado.", Configuracion.SenderLog.INICIO, GravedadLog.INFO);
                if (File.Exists(Path.Combine(Configuracion.CarpetaSistema, "Delta_Asistente.exe")))
                {
                    archivo_disponible = true;
                }
                else
                {
                    Configuracion.GrabarLog("Ocurrió un error al extraer el archivo del sistema.", Configuracion.SenderLog.INICIO, GravedadLog.FATAL);
                    // This throw lands in the catch just below, which logs a second FATAL entry
                    // and rethrows.
                    throw new Exception("No se pudo extraer el asistente.");
                }
            }
            catch (Exception ex)
            {
                Configuracion.GrabarLog("Ocurrió un error al extraer el archivo \"Delta_Asistente.exe\" del sistema. " + ex.StackTrace, Configuracion.SenderLog.INICIO, GravedadLog.FATAL);
                // The new exception's message is the caught exception's stack trace text. The
                // caught exception's type and message are not carried into it.
                throw new Exception(ex.StackTrace);
            }
        }

        if (archivo_disponible)
        {
            // The pieces are joined with no added separators, so each flag piece brings its own
            // leading space. With the default first argument, ID 3, base "delta", port 3306 and
            // user "root", the result is "--origen:sistema -ID:3 -c:delta -P:3306 -u:root".
            string[] ar = new string[9];

            ar[0] = argumentos;
            ar[1] = " -ID:";
            ar[2] = Configuracion.identificador_configuracion.ToString();
            ar[3] = " -c:";
            ar[4] = Configuracion.DB_Base;
            ar[5] = " -P:";
            ar[6] = Configuracion.DB_Puerto_seleccionado.ToString();
            ar[7] = " -u:";
            ar[8] = Configuracion.DB_Usuario;

            argumentos = string.Concat(ar);

            Configuracion.GrabarLog("Se procederá a llamar al asistente.", Configuracion.SenderLog.INICIO, GravedadLog.INFO);
            try
            {
                // The name is passed with CarpetaSistema, so the file is found wherever the
                // working directory is. Start does not wait, so the log line below
                // runs while the assistant is still running.
                System.Diagnostics.Process.Start(Path.Combine(Configuracion.CarpetaSistema, "Delta_Asistente.exe"), argumentos);
                ret = true;
                Configuracion.GrabarLog("Ejecución del asistente finalizada.", Configuracion.SenderLog.INICIO, GravedadLog.INFO);
            }
            catch (Exception ex)
            {
                Configuracion.GrabarLog("Ocurrió un error: " + ex.StackTrace, Configuracion.SenderLog.INICIO, GravedadLog.FATAL);
                throw new Exception("El programa no encuentra el asistente.");
            }
        }

        return ret;
    }

    /// <summary>
    /// Follows the same check, extract, recheck and start path as IniciarAsistente, with the
    /// updater's file name and its own argument rules.
    /// </summary>
    public static Boolean IniciarActualizador(string name_space, string argumentos = null)
    {
        string nombre_archivo_actualizador = "Delta_Actualizador.exe";

        // With no caller arguments, the version pair becomes the first argument. For example, base
        // 2 and bug-fix 5 give "2.5".
        if (string.IsNullOrEmpty(argumentos))
        {
            argumentos = Configuracion.Argumento_Version_Base + "." + Configuracion.Argumento_Version_BugFix;
        }

        Boolean ret = false;
        Boolean archivo_disponible = true;
        Configuracion.GrabarLog("Se procede a llamar al proceso hermano Actualizador (\"Delta_Actualizador.exe\").", Configuracion.SenderLog.INICIO, GravedadLog.INFO);
        if (File.Exists(Path.Combine(Configuracion.CarpetaSistema, nombre_archivo_actualizador)))
        {
            archivo_disponible = true;
        }
        else
        {
            Configuracion.GrabarLog("No se encuentra el archivo dentro del directorio del Sistema, se procede a extraer el recurso desde el Sistema", Configuracion.SenderLog.INICIO, GravedadLog.INFO);
            try
            {
                bool res = extraerRecurso(nombre_archivo_actualizador, Path.Combine(Configuracion.CarpetaSistema, nombre_archivo_actualizador), name_space);
                Configuracion.GrabarLog("Proceso de extraccion realizado.", Configuracion.SenderLog.INICIO, GravedadLog.INFO);
                if (File.Exists(Path.Combine(Configuracion.CarpetaSistema, nombre_archivo_actualizador)))
                {
                    archivo_disponible = true;
                }
                else
                {
                    Configuracion.GrabarLog("Ocurrió un error al extraer el archivo del sistema.", Configuracion.SenderLog.INICIO, GravedadLog.FATAL);
                    throw new Exception("No se pudo extraer el actualizador.");
                }
            }
            catch (Exception ex)
            {
                Configuracion.GrabarLog("Ocurrió un error al extraer el archivo del actualizador del sistema. " + ex.StackTrace, Configuracion.SenderLog.INICIO, GravedadLog.FATAL);
                throw new Exception(ex.StackTrace);
            }
        }

        if (archivo_disponible)
        {
            // The ID flag is appended even when the caller supplied arguments. Continuing the
            // example with ID 7, the command line is "2.5 -ID:7".
            argumentos = argumentos + " -ID:" + Configuracion.identificador_configuracion;

            Configuracion.GrabarLog("Se procederá a llamar al actualizador.", Configuracion.SenderLog.INICIO, GravedadLog.INFO);
            try
            {
                // The file name is resolved the same way as for the assistant, and the call
                // does not wait for the updater to exit.
                System.Diagnostics.Process.Start(Path.Combine(Configuracion.CarpetaSistema, nombre_archivo_actualizador), argumentos);
                ret = true;
                Configuracion.GrabarLog("Ejecución del actualizador finalizada.", Configuracion.SenderLog.INICIO, GravedadLog.INFO);
            }
            catch (Exception ex)
            {
                Configuracion.GrabarLog("Ocurrió un error: " + ex.StackTrace, Configuracion.SenderLog.INICIO, GravedadLog.FATAL);
                throw new Exception("El programa no encuentra el actualizador.");
            }
        }

        return ret;
    }

    /// <summary>
    /// Scrolls only when the row lies outside the visible window. Negative indices and indices at
    /// or past RowCount are ignored.
    /// </summary>
    public static void AsegurarVisibilidadDataGridViewRow(DataGridView grilla, int row_index)
    {
        if (row_index >= 0)
        {
            if (row_index < grilla.RowCount)
            {
                // DisplayedRowCount(false) counts only fully shown rows, so a partly cut-off
                // bottom row counts as outside the window.
                int cantidad_visible = grilla.DisplayedRowCount(false);
                int primera_visible = grilla.FirstDisplayedScrollingRowIndex;
                // A row above the window becomes the first visible row. A row below it becomes the
                // last visible row: with rows 10 to 14 shown and row 20 requested, the first row
                // becomes 20 - 5 + 1 = 16.
                if (row_index < primera_visible) { grilla.FirstDisplayedScrollingRowIndex = row_index; }
                else if (row_index >= primera_visible + cantidad_visible) { grilla.FirstDisplayedScrollingRowIndex = row_index - cantidad_visible + 1; }
            }
        }
    }

    /// <summary>
    /// Chooses a branch by exact runtime type name, so subclasses of these controls match no branch
    /// and nothing happens. Label and Button use Invoke, which waits for the UI thread. Menu items
    /// and status labels post to their parent ToolStrip with BeginInvoke and return at once. Any
    /// exception from these calls is swallowed, for example one thrown when the handle is not yet
    /// created.
    /// </summary>
    public static void setearText(object objeto, string texto)
    {
        string tipo = objeto.GetType().ToString();
        if (tipo == "System.Windows.Forms.Label")
        {
            Label label = (Label)objeto;
            try
            {
                label.Invoke(new MethodInvoker(delegate ()
                {
                    label.Text = texto;
                }));
            }
            catch { }
        }
        else if (tipo == "System.Windows.Forms.Button")
        {
            Button button = (Button)objeto;
            try
            {
                button.Invoke(new MethodInvoker(delegate ()
                {
                    button.Text = texto;
                }));
            }
            catch { }
        }
        else if (tipo == "System.Windows.Forms.ToolStripMenuItem")
        {
            // GetCurrentParent is called outside the try. If it returns null, the null reference
            // surfaces at BeginInvoke inside the try and is swallowed there.
            ToolStrip toolStrip = ((ToolStripMenuItem)objeto).GetCurrentParent();
            try
            {
                toolStrip.BeginInvoke(new Action(
                    delegate
                    {
                        ((ToolStripMenuItem)objeto).Text = texto;
                    }));
            }
            catch { }
        }
        else if (tipo == "System.Windows.Forms.ToolStripStatusLabel")
        {
            ToolStripStatusLabel statusLabel = (ToolStripStatusLabel)objeto;
            try
            {
                statusLabel.GetCurrentParent().BeginInvoke(new Action(
                    delegate
                    {
                        statusLabel.Text = texto;
                    }));
            }
            catch { }
        }
    }

    public static void MatarProcesoActual()
    {
        // Kill ends the process at once, so form closing events and pending finally blocks do not
        // run.
        Process.GetCurrentProcess().Kill();
    }

    public static void AbrirCarpetaEnExplorador(string ruta_exportacion)
    {
        try
        {
            // With UseShellExecute and the "open" verb, the shell chooses the handler. A folder
            // opens in Explorer, and a file opens in its associated program. Any failure is
            // ignored.
            System.Diagnostics.ProcessStartInfo inicio = new System.Diagnostics.ProcessStartInfo();
            inicio.FileName = ruta_exportacion;
            inicio.UseShellExecute = true;
            inicio.Verb = "open";
            System.Diagnostics.Process.Start(inicio);
        }
        catch { };
    }

    public static int getRandom(int v1, int v2)
    {
        // A new Random is created on every call. The 10 ms pause spaces out calls made in quick
        // succession, because clock-seeded instances created at the same moment can produce the
        // same values.
        System.Threading.Thread.Sleep(10);
        // The upper bound is exclusive, so getRandom(1, 7) returns 1 to 6. A v1 greater than v2
        // throws ArgumentOutOfRangeException.
        return new Random().Next(v1, v2);
    }

    /// <summary>
    /// Produces digits only: a four-digit year followed by the month and day gives 8 characters.
    /// With time included, the hour (24-hour clock), minutes and seconds are added for 14
    /// characters.
    /// </summary>
    public static string DateTime2MySQL(DateTime dt, Boolean include_time = false)
    {
        if (include_time)
        {
            return dt.ToString("yyyyMMddHHmmss");
        }
        else
        {
            return dt.ToString("yyyyMMdd");
        }
    }
    public static string DateTime2ArgDate(DateTime dt)
    {
        // In a custom format, "/" is the current culture's date separator, so a culture that uses
        // another separator changes the output.
        return dt.ToString("dd/MM/yyyy");
    }
}
