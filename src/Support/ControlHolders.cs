namespace Support
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    // Call helpers for forms and controls: one property access or call each.

    // Design-time colours of controls (later replaced by the configured colours when the company
    // does not use the default ones).

    // Values and lists.

    /// <summary>Null until assigned.</summary>
    internal sealed class ObjectHolder
    {
        internal static object Empty2;
        internal static object Value;
    }

    internal sealed class InstanceHolder101
    {
        internal static bool AreEqual(string a, string b) => a == b;
    }

}
