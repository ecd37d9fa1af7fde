/*
 * Keeps one static object array shared across the assembly; it stays null until some code assigns
 * it.
 */
namespace Support
{
    internal sealed class ParameterArrayHolder
    {
        // Fields
        internal static object[] ParameterValues;
    }
}
