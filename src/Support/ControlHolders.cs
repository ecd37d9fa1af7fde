namespace Support
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    // Call helpers for forms and controls: one property access or call each.

    internal sealed class ProtectedMap
    {
        internal static void ApplyBackColor(Control control, Color color) => control.BackColor = color;
    }

    internal sealed class SingletonHolder41
    {
        internal static void SetText(Control control, string text) => control.Text = text;
    }

    internal sealed class SharedHolder124
    {
        internal static Font GetFont(Control control) => control.Font;
    }

    internal sealed class StaticHolder087
    {
        internal static bool Focus(Control control) => control.Focus();
    }

    internal sealed class StaticHolder1322
    {
        internal static void SetDataSource(ComboBox combo, object dataSource) => combo.DataSource = dataSource;
    }

    internal sealed class ComponentHolder11
    {
        internal static void SetDisplayMember(ComboBox combo, string member) => combo.DisplayMember = member;
    }

    internal sealed class InstanceHolder0433
    {
        internal static void SetValueMember(ComboBox combo, string member) => combo.ValueMember = member;
    }

    internal sealed class StaticHolder62
    {
        internal static void AddValueChanged(DateTimePicker picker, EventHandler handler) => picker.ValueChanged += handler;
    }

    internal sealed class StaticHolder140
    {
        internal static DateTime GetValue(DateTimePicker picker) => picker.Value;
    }

    internal sealed class SenderPickerCaster
    {
        internal static DateTimePicker TryCast(object value) => value as DateTimePicker;
    }

    internal sealed class InstanceHolder822
    {
        internal static void CloseForm(Form form) => form.Close();

        internal static void Invoke(Form form) => form.Close();
    }

    /// <summary>Keeps the notice above the other windows.</summary>
    internal sealed class InstanceHolder0533
    {
        internal static void SetFlag(Form form, bool value) => form.TopMost = value;
    }

    /// <summary>Whether controls check that they are used from the thread that created them.</summary>
    internal sealed class CommonCache
    {
        internal static void SetFlag(bool value) => Control.CheckForIllegalCrossThreadCalls = value;

        internal static void Apply(bool value) => Control.CheckForIllegalCrossThreadCalls = value;
    }

    internal sealed class SharedHolder1022
    {
        internal static DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) =>
            MessageBox.Show(text, caption, buttons, icon);
    }

    /// <summary>Shows the text (the column widths of a grid) in a message box.</summary>
    internal sealed class InstanceHolder0314
    {
        internal static DialogResult ShowDialog(string text) => MessageBox.Show(text);
    }

    /// <summary>Lets pending window messages (painting) run.</summary>
    internal sealed class InstanceHolder0944
    {
        internal static void Execute() => Application.DoEvents();
    }

    internal sealed class ThreadSleeper
    {
        internal static void Sleep(int milliseconds) => Thread.Sleep(milliseconds);
    }

    internal sealed class CurrentThreadProvider
    {
        internal static Thread GetCurrent() => Thread.CurrentThread;
    }

    internal sealed class Holder81
    {
        internal static void Abort(Thread thread) => thread.Abort();
    }

    // Design-time colours of controls (later replaced by the configured colours when the company
    // does not use the default ones).

    internal sealed class InstanceHolder0203
    {
        internal static Color GetColor() => SystemColors.Control;
    }

    internal sealed class ShellHolder023
    {
        internal static Color GetKey() => SystemColors.Control;
    }

    internal sealed class CentralContext
    {
        internal static Color GetColor() => SystemColors.ButtonFace;
    }

    internal sealed class InstanceHolder1243
    {
        internal static Color GetColor() => SystemColors.ButtonFace;
    }

    internal sealed class StaticHolder29
    {
        internal static Color GetColor() => SystemColors.ButtonFace;
    }

    internal sealed class InstanceHolder1187
    {
        internal static Color GetColor() => SystemColors.Control;
    }

    internal sealed class TickCache
    {
        internal static Color GetColor() => SystemColors.ControlText;
    }

    internal sealed class InstanceHolder1413
    {
        internal static Color GetCreditText() => Color.DarkRed;
    }

    internal sealed class InstanceHolder0783
    {
        internal static Color GetColor() => SystemColors.ControlText;
    }

    internal sealed class InstanceHolder85
    {
        internal static Color GetBackColor() => Color.Transparent;
    }

    internal sealed class ValueHolder012
    {
        internal static Color GetForeColor() => SystemColors.GrayText;
    }

    // Values and lists.

    /// <summary>Null until assigned.</summary>
    internal sealed class ObjectHolder
    {
        internal static object Empty2;
        internal static object Value;
    }

    internal sealed class StringHolder
    {
        internal static readonly string Blank = string.Empty;
        /// <summary>
        /// No text: every caller passes it where the parameter's default is null (the group-by of
        /// ArmarQuery, the user name of GuardarConfiguracion).
        /// </summary>
        internal static readonly string Text = null;
    }

    internal sealed class DecimalResetter
    {
        internal static void ResetDecimal(ref decimal value) => value = decimal.Zero;
    }

    internal sealed class PointResetHelper
    {
        internal static void ResetPoint(ref Point value) => value = Point.Empty;
    }

    internal sealed class InstanceHolder1033
    {
        internal static DateTime GetValue(ref DateTime? value) => value.Value;
    }

    internal sealed class StringArrayFactory
    {
        internal static string[] CreateArray(int length) => new string[length];
    }

    internal sealed class AccountCounter
    {
        internal static int Count<T>(List<T> list) => list.Count;
    }

    internal sealed class InstanceHolder0363
    {
        internal static int Count<T>(List<T> list) => list.Count;
    }

    internal sealed class SharedHolder5
    {
        internal static void Add<T>(List<T> list, T item) => list.Add(item);
    }

    internal sealed class ComponentHolder69
    {
        internal static TimeSpan Subtract(DateTime a, DateTime b) => a - b;
    }

    /// <summary>Length of the interval in days.</summary>
    internal sealed class ValueHolder005
    {
        internal static double GetTotal(ref TimeSpan value) => value.TotalDays;
    }

    internal sealed class InstanceOrder
    {
        internal static int ToInt(double value) => Convert.ToInt32(value);
    }

    internal sealed class InstanceHolder101
    {
        internal static bool AreEqual(string a, string b) => a == b;
    }

    internal sealed class InstanceHolder1085
    {
        internal static bool AreEqual(string a, string b) => a == b;
    }

    internal sealed class StaticHolder1462
    {
        internal static bool AreEqual(decimal a, decimal b) => a == b;
    }

    internal sealed class ValueHolder011
    {
        internal static bool IsMatch(decimal a, decimal b) => a == b;
    }

    /// <summary>True when fecha is later than minimo (minimo lies on or before it and differs).</summary>
    internal sealed class InstanceHolder632
    {
        internal static bool IsOnOrBefore(DateTime fecha, DateTime minimo) => minimo < fecha;
    }

    internal sealed class ShellHolder066
    {
        internal static bool Matches(ref int value, int other) => value.Equals(other);
    }

    internal sealed class InstanceHolder1082
    {
        internal static decimal AddDecimals(decimal a, decimal b) => a + b;
    }

    internal sealed class InstanceHolder462
    {
        internal static decimal Calculate(decimal a, decimal b) => a * b;
    }
}
