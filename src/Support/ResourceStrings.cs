using System;

namespace Support
{
    // The program reads its texts from a string table that is hidden from the sources.
    // That table is not part of the sources: every lookup fails and says so.
    internal static class ResourceStrings
    {
        public static string GetString(int id)
        {
            throw new NotSupportedException("ResourceStrings " + id + ": the hidden string table is not part of the sources.");
        }
    }
}
