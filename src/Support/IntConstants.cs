using System;

namespace Support
{
    // The program reads numbers and font names from a table that is hidden from the sources.
    // That table is not part of the sources: every lookup fails and says so.
    internal static class IntConstants
    {
        private static Exception Hidden(int id)
        {
            return new NotSupportedException("IntConstants " + id + ": the hidden constant table is not part of the sources.");
        }

        public static int Get(int id)
        {
            throw Hidden(id);
        }

        public static long GetLong(int id)
        {
            throw Hidden(id);
        }

        public static float FontFamilyName(int id)
        {
            throw Hidden(id);
        }
    }
}
