/*
 * Holds two shared static objects, both null until assigned, and a string equality helper.
 */
namespace Support
{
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
