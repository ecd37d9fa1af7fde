/*
 * Shared helpers for a Windows Forms application. They parse GS1-128 variable-length quantities
 * into decimals, probe a TCP port with a timeout, append process-tagged log lines with retries,
 * and show a small modal text prompt. They also place child forms inside a parent form or panel
 * and turn a typed list into a DataTable. The logging and dialog helpers read shared settings from
 * Configuracion, such as the process ID prefix, the current date and the control colours; the
 * other helpers stand alone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using System.IO;
using System.Net.Sockets;
using System.Data;
using System.Reflection;
using System.Collections;
using System.Globalization;

public static partial class Utils
{

    /// <summary>
    /// Obtiene la cantidad de un AI GS1-128 de largo variable: se quitan los ceros a la izquierda y los ultimos 3 digitos son los decimales.
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    /// <remarks>https://www.gs1.org/barcodes/ean-upc</remarks>
    /// <remarks>https://www.gs1.org/docs/barcodes/GS1_128_Barcode_Technical_Implementation_Guideline.pdf</remarks>
    public static decimal ObtenerDecimalDesdeGS1_AIVarCount(string input)
    {
        // Null, empty or non-numeric text yields 0 before any digit handling, so later steps
        // always see parseable text.
        decimal valor = 0;
        if (string.IsNullOrEmpty(input) || !Decimal.TryParse(input, NumberStyles.Any, CultureInfo.InvariantCulture, out valor))
        {
            return 0;
        }

        // Checked on the untrimmed input, so "03" anywhere in the text, not just at the start,
        // makes both return paths round to a whole number.
        bool convertir_a_gs1 = input.Contains("03");

        // Leading zeros are dropped so the last three remaining digits can be taken as the decimal
        // part, e.g. "0001234" becomes "1234".
        input = input.TrimStart(new char[] { '0' });

        // Three or fewer digits are all decimals: "250" is padded to "0.250" giving 0.25, and "5"
        // becomes "0.005".
        if (input.Length <= 3)
        {
            decimal generado = Convert.ToDecimal(string.Format("0.{0}", input.PadLeft(3, '0')), CultureInfo.InvariantCulture);
            if (convertir_a_gs1)
            {
                return Math.Round(generado);
            }
            return generado;
        }

        // Everything except the last three digits is the integer part: "1234" splits into "1" and
        // "234", giving 1.234.
        string texto_inicial = input.Substring(0, input.Length - 3);

        string texto_final = input.Substring(input.Length - 3);

        decimal resultado = Decimal.Parse(texto_inicial + "." + texto_final, CultureInfo.InvariantCulture);

        if (convertir_a_gs1)
        {
            // Math.Round without a mode uses banker's rounding, so 312.5 becomes 312 and 313.5
            // becomes 314; "0312345" gives 312.345, which rounds to 312.
            return Math.Round(resultado);
        }
        return resultado;
    }

    /// <summary>
    /// Verifica si el puerto está abierto
    /// </summary>
    /// <param name="host">Direccion IP</param>
    /// <param name="port">Puerto</param>
    /// <param name="ms_timeout">Tiempo de espera en milisegundos</param>
    /// <returns></returns>
    public static bool IsPortOpen(string host, int port, int ms_timeout)
    {
        try
        {
            TimeSpan Timeout = TimeSpan.FromMilliseconds(ms_timeout);

            using (TcpClient client = new TcpClient())
            {
                // The connect runs asynchronously so the wait below can cap it at ms_timeout
                // instead of the socket's own connect timeout.
                var result = client.BeginConnect(host, port, null, null);

                var success = result.AsyncWaitHandle.WaitOne(Timeout);

                // Both conditions must hold: the handle was signalled within the timeout and the
                // socket actually connected. A refused or timed-out connect gives false, and
                // disposing the client closes any open connection.
                if (client.Connected)
                {
                    return success;
                }

                return false;
            }
        }
        catch
        {
            // Any exception, such as an unresolvable host or an invalid port, is reported as a
            // closed port.
            return false;
        }
    }


    public static void GrabarLog(string log, string ruta_log, bool salto_de_linea_al_comienzo = false, DateTime? fecha_log = null, bool graba_error = true, bool modo_thread = true)
    {
        // The process ID prefix is added only once, so the threaded call below, which passes the
        // already-prefixed text, does not prefix it again.
        if (!log.Contains(Configuracion.ProcessID_str))
        {
            log = Configuracion.ProcessID_str + ": " + log;
        }

        if (modo_thread)
        {
            // By default the caller returns at once and the write happens on a new thread. That
            // thread re-enters this method with modo_thread false, so it goes straight to the file
            // write and does not spawn another thread.
            Thread thread = new Thread(() =>
            {
                GrabarLog(log, ruta_log, salto_de_linea_al_comienzo, fecha_log, graba_error, false);
            });
            thread.Start();
            return;
        }

        // Creating the folder is best effort; any failure here, including a path with no directory
        // part, is ignored, and the append below will fail and retry instead.
        try
        {
            string directorio = Path.GetDirectoryName(ruta_log);
            if (!Directory.Exists(directorio))
            {
                DirectoryInfo di = Directory.CreateDirectory(directorio);
            }
        }
        catch //solo para evitar nullreference
        {
        }

        int i = 0;
        // The file is tried up to three times with 500 ms pauses, for example when another process
        // holds it. Success or the third failure both reach the break.
        while (true)
        {
            try
            {
                i++;

                if (salto_de_linea_al_comienzo)
                {
                    File.AppendAllText(ruta_log, Environment.NewLine);
                }
                // The date comes from Configuracion.FechaActual, while the time of day comes from
                // the system clock with milliseconds.
                File.AppendAllText(ruta_log, Configuracion.FechaActual.ToShortDateString() + ": " + DateTime.Now.ToString("HH:mm:ss.fff") + ": " + log + Environment.NewLine);
            }
            catch (System.Exception exx)
            {

                if (i < 3)
                {
                    System.Threading.Thread.Sleep(500);
                    continue;
                }

                try
                {
                    // After the final failure the exception can be passed to the error log, and
                    // any exception from that call is swallowed so logging never throws to the
                    // thread.
                    if (graba_error)
                    {
                        Configuracion.GrabarLogError(exx.ToString(), false);
                    }
                }
                catch
                {
                }
            }
            break;
        }
    }

    #region ShowInputDialog
    public static string ShowInputDialog(string titulo = "", bool isPassword = false, string defecto = "", int maxLength = 32767, int width = 200)
    {
        Size size = new Size();
        size.Width = width;
        size.Height = 80;
        Form inputBox = new Form();

        inputBox.FormBorderStyle = FormBorderStyle.FixedDialog;
        inputBox.ClientSize = size;
        inputBox.Text = titulo;

        TextBox textBox = new TextBox();
        textBox.Size = new Size(size.Width - 10, 23);
        textBox.Location = new Point(5, 5);
        textBox.Text = defecto;
        textBox.MaxLength = maxLength;
        if (isPassword)
        {
            textBox.PasswordChar = '*';
        }
        inputBox.Controls.Add(textBox);

        Button okButton = new Button();
        okButton.DialogResult = DialogResult.OK;
        okButton.Name = "okButton";
        okButton.Size = new Size(75, 23);
        okButton.Text = "&OK";
        // The buttons sit at the right edge, 80 pixels apart; with the default width of 200, OK
        // starts at x 40 and Cancel at x 120.
        okButton.Location = new Point(size.Width - 80 - 80, 39);
        inputBox.Controls.Add(okButton);

        Button cancelButton = new Button();
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Name = "cancelButton";
        cancelButton.Size = new Size(75, 23);
        cancelButton.Text = "&Cancel";
        cancelButton.Location = new Point(size.Width - 80, 39);
        inputBox.Controls.Add(cancelButton);

        // Enter triggers OK and Esc triggers Cancel through these form properties.
        inputBox.AcceptButton = okButton;
        inputBox.CancelButton = cancelButton;

        inputBox.StartPosition = FormStartPosition.CenterScreen;
        inputBox.MaximizeBox = false;
        inputBox.MinimizeBox = false;
        inputBox.FormBorderStyle = FormBorderStyle.FixedDialog;
        inputBox.ShowIcon = false;
        if (!Configuracion.UsaColoresDefecto)
        {
            inputBox.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            textBox.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            okButton.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            cancelButton.BackColor = Configuracion.Colores.BackColorPrincipalControles;
        }


        // Closing the window also gives Cancel, so only OK returns the edited text; otherwise the
        // default value comes back unchanged.
        if (inputBox.ShowDialog() == DialogResult.Cancel)
        {
            return defecto;
        }
        else
        {
            return textBox.Text;
        }
    }
    #endregion
    public static void MDIForm(Object parent, Form child, int left = -1, int top = -1, bool show = true)
    {
        // These 800×600 sizes are used for centering when parent is neither a Form nor a Panel.
        int parent_width = 800;
        int parent_height = 600;
        if ((parent as Form) != null)//El sender es MDI Parent
        {
            child.MdiParent = ((Form)parent);
            parent_width = ((Form)parent).Width;
            parent_height = ((Form)parent).Height;
        }
        else if ((parent as Panel) != null)//El sender es un Panel
        {
            // A form must stop being top-level before it can be added to a panel's Controls.
            child.TopLevel = false;
            ((Panel)parent).Controls.Add(child);
            parent_width = ((Panel)parent).Width;
            parent_height = ((Panel)parent).Height;
            child.Refresh();
        }

        // If the child ends up inside a form, for example through a panel on that form, that
        // form's size overrides the panel size for centering.
        if (child.ParentForm != null)
        {
            parent_width = child.ParentForm.Width;
            parent_height = child.ParentForm.Height;
        }

        child.StartPosition = FormStartPosition.Manual;
        if (left < 0)
        {
            // A negative left centres horizontally: a parent 800 wide and a child 300 wide gives
            // 400 - 150 = 250.
            child.Left = (parent_width) / 2 - child.Width / 2;
        }
        else
        {
            child.Left = left;
        }

        if (top < 0)
        {
            // A top of -1 centres vertically and then shifts up 39 pixels, e.g. 300 - 100 - 39 =
            // 161 for a 600-high parent and a 200-high child; any other negative value pins the
            // child to the top.
            if (top == -1)
            {
                child.Top = (parent_height) / 2 - child.Height / 2 - 39;
            }
            else
            {
                child.Top = 0;
            }
        }
        else
        {
            child.Top = top;
        }

        if (show)
        {
            child.Show();
        }
    }

    public static DataTable ListToDataTable<T>(this IList<T> data)
    {
        PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(T));

        DataTable table = new DataTable();
        for (int i = 0; i < props.Count; i++)
        {
            PropertyDescriptor prop = props[i];

            // DataTable columns cannot hold Nullable types, so for example int? becomes an int
            // column.
            table.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
        }

        foreach (T item in data)
        {
            DataRow row = table.NewRow();

            for (int i = 0; i < props.Count; i++)
            {
                PropertyDescriptor prop = props[i];
                // Null property values are stored as DBNull. An empty list yields a table with
                // columns but no rows.
                row[prop.Name] = prop.GetValue(item) ?? DBNull.Value;
            }

            table.Rows.Add(row);
        }
        return table;
    }
}
