/*
 * Shares one string-to-string Dictionary through a static field, which is null until something
 * creates it.
 */
using System.Collections.Generic;
namespace Support
{
    internal sealed class StringDictionaryHolder
    {
        internal static Dictionary<string, string> StringDictionary;
    }
}
