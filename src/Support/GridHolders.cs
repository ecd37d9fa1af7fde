namespace Support
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    // Call helpers for DataGridView set-up. Each one does a single property access or call; which
    // property follows the plain copy of the same grid set-up in frmNuevoPedido.Designer.cs.

    internal sealed class InstanceHolder20
    {
        internal static DataGridViewColumnCollection GetColumns(DataGridView grid) => grid.Columns;
    }

    internal sealed class SharedHolder144
    {
        internal static DataGridViewColumnCollection GetColumns(DataGridView grid) => grid.Columns;
    }

    internal sealed class InstanceHolder1122
    {
        internal static void Attach(DataGridViewColumnCollection columns) => columns.Clear();
    }

    internal sealed class InstanceHolder0474
    {
        internal static void Bind(DataGridViewColumnCollection columns) => columns.Clear();
    }

    internal sealed class ShellHolder054
    {
        internal static int GetCount(DataGridViewColumnCollection columns) => columns.Count;
    }

    internal sealed class InstanceHolder0113
    {
        internal static int GetCount(DataGridViewColumnCollection columns) => columns.Count;
    }

    internal sealed class SharedHolder72
    {
        internal static void RemoveAt(DataGridViewColumnCollection columns, int index) => columns.RemoveAt(index);
    }

    internal sealed class SingletonHolder17
    {
        internal static void RemoveAt(DataGridViewColumnCollection columns, int index) => columns.RemoveAt(index);
    }

    /// <summary>Adds a text column with that name and header text and returns its index.</summary>
    internal sealed class Holder100
    {
        internal static int FindColumnIndex(DataGridViewColumnCollection columns, string name, string headerText) =>
            columns.Add(name, headerText);
    }

    /// <summary>Adds the column and returns its index.</summary>
    internal sealed class SharedHolder1382
    {
        internal static int FindColumnByName(DataGridViewColumnCollection columns, DataGridViewColumn column) =>
            columns.Add(column);
    }

    /// <summary>The column with that name (null when there is none).</summary>
    internal sealed class TicketRegistry
    {
        internal static DataGridViewColumn GetCell(DataGridViewColumnCollection columns, string name) => columns[name];
    }

    internal sealed class InstanceHolder01
    {
        internal static void Initialize(DataGridView grid) => grid.Refresh();

        internal static void Refresh(DataGridView grid) => grid.Refresh();
    }

    internal sealed class InstanceHolder0795
    {
        internal static void SetEnabled(DataGridView grid, bool value) => grid.Enabled = value;
    }

    internal sealed class ComponentHolder98
    {
        internal static void SetReadOnly(DataGridView grid, bool value) => grid.AutoGenerateColumns = value;
    }

    internal sealed class Holder145
    {
        internal static void SetSortable(DataGridView grid, bool value) => grid.AllowUserToResizeRows = value;
    }

    internal sealed class InstanceHolder1087
    {
        internal static void SetResizable(DataGridView grid, bool value) => grid.AllowUserToResizeColumns = value;
    }

    internal sealed class StaticHolder047
    {
        internal static void SetVisible(DataGridView grid, bool value) => grid.RowHeadersVisible = value;
    }

    internal sealed class SharedHolder1362
    {
        internal static void SetAutoSizeColumnsMode(DataGridView grid, DataGridViewAutoSizeColumnsMode mode) => grid.AutoSizeColumnsMode = mode;
    }

    internal sealed class BranchRegistry
    {
        internal static DataGridViewCellStyle GetDefaultStyle(DataGridView grid) => grid.DefaultCellStyle;
    }

    internal sealed class InstanceHolder1232
    {
        internal static void SetBackColor(DataGridViewCellStyle style, Color color) => style.BackColor = color;
    }

    internal sealed class ValueHolder121
    {
        internal static void SetAlternatingRows(DataGridView grid, bool value) => grid.EnableHeadersVisualStyles = value;
    }

    internal sealed class ValueHolder131
    {
        internal static void SetSelectionMode(DataGridView grid, DataGridViewSelectionMode mode) => grid.SelectionMode = mode;
    }

    internal sealed class ValueHolder124
    {
        internal static void BindDataSource(DataGridView grid, object dataSource) => grid.DataSource = dataSource;
    }

    internal sealed class ValueHolder115
    {
        internal static void ApplyGridBackColor(DataGridView grid, Color color) => grid.BackgroundColor = color;
    }

    internal sealed class ProtectedBag
    {
        internal static void SetFont(Control control, Font font) => control.Font = font;
    }

    internal sealed class InstanceHolder0644
    {
        internal static DataGridViewComboBoxColumn CreateComboColumn() => new DataGridViewComboBoxColumn();
    }

    internal sealed class InstanceHolder0624
    {
        internal static void SetDataSource(DataGridViewComboBoxColumn column, object dataSource) => column.DataSource = dataSource;
    }

    internal sealed class Holder137
    {
        internal static void SetHeaderText(DataGridViewComboBoxColumn column, string member) => column.DisplayMember = member;
    }

    internal sealed class InstanceHolder1053
    {
        internal static void SetColumnName(DataGridViewComboBoxColumn column, string member) => column.ValueMember = member;
    }

    internal sealed class StaticHolder099
    {
        internal static void SetDataPropertyName(DataGridViewColumn column, string name) => column.Name = name;
    }

    internal sealed class InstanceHolder0092
    {
        internal static void SetToolTipText(DataGridViewColumn column, string text) => column.HeaderText = text;
    }

    internal sealed class InstanceHolder98
    {
        internal static void SetHeaderText(DataGridViewColumn column, string text) => column.ToolTipText = text;
    }

    internal sealed class InstanceHolder08
    {
        internal static void SetFlatStyle(DataGridViewComboBoxColumn column, FlatStyle style) => column.FlatStyle = style;
    }

    internal sealed class InstanceHolder0723
    {
        internal static void SetCellReadOnly(DataGridViewColumn column, bool value) => column.ReadOnly = value;
    }

    internal sealed class InstanceHolder0914
    {
        internal static void SetReadOnly(DataGridViewColumn column, bool value) => column.Visible = value;
    }

    /// <summary>Column width.</summary>
    internal sealed class InstanceHolder752
    {
        internal static void SetCellValue(DataGridViewColumn column, int width) => column.Width = width;
    }

    internal sealed class SharedHolder1422
    {
        internal static void BindColumnValue(DataGridViewColumn column, Type valueType) => column.ValueType = valueType;
    }

    internal sealed class InstanceHolder1205
    {
        internal static Type ResolveType(RuntimeTypeHandle handle) => Type.GetTypeFromHandle(handle);
    }

    internal sealed class BlankValueProvider
    {
        internal static RuntimeTypeHandle GetTaxesList() => typeof(decimal).TypeHandle;
    }

    internal sealed class BoolTypeAccess
    {
        internal static RuntimeTypeHandle GetTypeHandle() => typeof(bool).TypeHandle;

        internal static RuntimeTypeHandle GetProductsList() => typeof(bool).TypeHandle;
    }

    internal sealed class ShortTypeHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => typeof(short).TypeHandle;

        internal static RuntimeTypeHandle GetUnidadMedidaType() => typeof(short).TypeHandle;
    }

    internal sealed class StaticHolder0532
    {
        internal static DataGridViewCellStyle GetCellValue(DataGridViewColumn column) => column.DefaultCellStyle;
    }

    internal sealed class ComponentHolder129
    {
        internal static void SetCellFormat(DataGridViewCellStyle style, string format) => style.Format = format;
    }

    internal sealed class StaticHolder02
    {
        internal static void SetAlignment(DataGridViewCellStyle style, DataGridViewContentAlignment alignment) => style.Alignment = alignment;

        internal static void caba5105d12d52532abb9dd18e6a96bf9(DataGridViewCellStyle style, DataGridViewContentAlignment alignment) => style.Alignment = alignment;
    }

    internal sealed class ColumnCaster
    {
        internal static DataGridViewColumn ToColumn(object value) => (DataGridViewColumn)value;
    }

    internal sealed class InstanceHolder0734
    {
        internal static string GetColumnName(DataGridViewColumn column) => column.Name;
    }
}
