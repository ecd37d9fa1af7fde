/*
 * Keeps one static FieldInfo shared app-wide; it stays null until assigned.
 */
namespace Support
{
    using System.Reflection;

    internal sealed class FieldInfoHolder
    {
        internal static FieldInfo FieldInfoValue;
    }
}
