/*
 * Keeps one static StreamReader shared app-wide; nothing here opens or disposes it.
 */
namespace Support
{
    using System.IO;

    internal sealed class ReaderHolder
    {
        internal static StreamReader ReaderStream;
    }
}
