using System.Collections.Generic;
using System.Windows.Forms;

namespace DeltaGestion
{
    public class LabelEx : Label
    {
    }

    public class ButtonEx : Button
    {
        /// <summary>
        /// Gives the button the focus, so Enter or Space presses it.
        /// </summary>
        public void Seleccionar()
        {
            Select();
        }
    }

    public class ToolStripMenuItemEx : ToolStripMenuItem
    {
    }

    public class MenuStripEx : MenuStrip
    {
    }

    public class PictureBoxEx : PictureBox
    {
    }

    public class GroupBoxEx : GroupBox
    {
    }

    public class TabControlEx : TabControl
    {
    }

    public class TabPageEx : TabPage
    {
    }

    public class CheckedListBoxEx : CheckedListBox
    {
    }

    public class DataGridEx : DataGridView
    {
    }

    public class CustomDataGridView : DataGridView
    {
    }

    /// <summary>
    /// Grid drawn double-buffered, so large grids repaint without flicker or black areas; forms
    /// that need it off switch DoubleBuffered back through reflection.
    /// </summary>
    public class DataGridViewExt : DataGridView
    {
        public DataGridViewExt()
        {
            DoubleBuffered = true;
        }

        public DataGridViewCell GetCell(int columna, int fila)
        {
            return this[columna, fila];
        }

        /// <summary>
        /// Value of the named column in the current row; null when there is no current row.
        /// </summary>
        public object Get_CurrentRowCell(string columna)
        {
            return CurrentRow == null ? null : CurrentRow.Cells[columna].Value;
        }

        /// <summary>
        /// Gives the grid and its cells the same background colour, as every grid of the form
        /// uses.
        /// </summary>
        public void HomogeneizarEstiloGrillas(System.Drawing.Color color)
        {
            BackgroundColor = color;
            DefaultCellStyle.BackColor = color;
        }

        /// <summary>
        /// Makes current the first row holding a cell whose text equals the given one (an item
        /// code, for instance); false when no row has it.
        /// </summary>
        public bool BuscarItem(string texto)
        {
            foreach (DataGridViewRow fila in Rows)
            {
                foreach (DataGridViewCell celda in fila.Cells)
                {
                    if (celda.Value != null && celda.Visible && celda.Value.ToString() == texto)
                    {
                        CurrentCell = celda;
                        return true;
                    }
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Multi-line comment box; FormEx locks it with ReadOnly and clears its Text.
    /// </summary>
    public class Comentario : TextBox
    {
        public Comentario()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }
    }

    /// <summary>
    /// Message box with an optional owner, as the forms call it.
    /// </summary>
    public static class MessageBoxEx
    {
        public static DialogResult Show(IWin32Window owner, string texto, string titulo, MessageBoxButtons botones, MessageBoxIcon icono)
        {
            return owner == null
                ? MessageBox.Show(texto, titulo, botones, icono)
                : MessageBox.Show(owner, texto, titulo, botones, icono);
        }

        public static DialogResult Show(string texto, string titulo, MessageBoxButtons botones, MessageBoxIcon icono)
        {
            return MessageBox.Show(texto, titulo, botones, icono);
        }
    }

    public static class FolderBrowserLauncher
    {
        /// <summary>
        /// Shows the folder dialog, owned by the given window when there is one.
        /// </summary>
        public static DialogResult ShowFolderBrowser(this FolderBrowserDialog dialogo, IWin32Window owner = null)
        {
            return owner == null ? dialogo.ShowDialog() : dialogo.ShowDialog(owner);
        }
    }

    /// <summary>
    /// Marks of unsaved changes on the controls of an edit form: set while the entered data is
    /// not saved, cleared once it is.
    /// </summary>
    public static class ControlCambiosEx
    {
        static readonly HashSet<Control> _conCambios = new HashSet<Control>();

        public static void HayCambiosEnFancy(this Control control)
        {
            lock (_conCambios)
            {
                if (_conCambios.Add(control))
                    control.Disposed += (s, e) => { lock (_conCambios) { _conCambios.Remove(control); } };
            }
        }

        public static void NoHayCambiosEnFancy(this Control control)
        {
            lock (_conCambios)
            {
                _conCambios.Remove(control);
            }
        }

        public static bool TieneCambiosEnFancy(this Control control)
        {
            lock (_conCambios)
            {
                return _conCambios.Contains(control);
            }
        }
    }
}

namespace DeltaGestion
{
    public static class Fuentes
    {
        /// <summary>
        /// Grid cell style in bold red, to point at a value that needs attention.
        /// </summary>
        public static DataGridViewCellStyle RojoNegritaDataGrid
        {
            get
            {
                return new DataGridViewCellStyle
                {
                    ForeColor = System.Drawing.Color.Red,
                    Font = new System.Drawing.Font(Control.DefaultFont, System.Drawing.FontStyle.Bold)
                };
            }
        }
    }

    public static class CombosEx
    {
        /// <summary>
        /// First entry of a filter list, meaning no filter.
        /// </summary>
        public const string ItemDefaultTodosString = "Todos";
    }

    public static class StringEx
    {
        public static bool EsVacia(string texto)
        {
            return string.IsNullOrWhiteSpace(texto);
        }

        /// <summary>
        /// The first character of the value's text, as a string; empty for null or empty.
        /// </summary>
        public static string ToChar(object valor)
        {
            string texto = valor == null ? string.Empty : valor.ToString();
            return texto.Length == 0 ? string.Empty : texto.Substring(0, 1);
        }
    }

    public static class FileEx
    {
        /// <summary>
        /// True when the path names an existing file.
        /// </summary>
        public static bool EsRutaValida(string ruta)
        {
            return !string.IsNullOrWhiteSpace(ruta) && System.IO.File.Exists(ruta);
        }
    }

    public static class DgvEx
    {
        /// <summary>
        /// Shows the table in the grid as a read-only preview, without the row for new entries.
        /// </summary>
        public static void FormatearGeneral(DataGridView grilla, System.Data.DataTable tabla)
        {
            grilla.DataSource = tabla;
            grilla.ReadOnly = true;
            grilla.AllowUserToAddRows = false;
            grilla.AllowUserToDeleteRows = false;
        }
    }
}

namespace DeltaGestion.GUI
{
    public class RadioButtonEx : RadioButton
    {
    }

    public class CheckBoxCambiado : CheckBox
    {
    }
}

namespace DELTA
{
    public static class Constante
    {
        /// <summary>
        /// Keys sent to move the focus to the next control.
        /// </summary>
        public const string CONTROL_CAMBIAR_TEXT = "{TAB}";
    }
}
