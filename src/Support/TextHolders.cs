/*
 * Wraps single framework calls for string, number and date handling as static methods, one per
 * sealed class. None keeps state, so callers may use them in any order, and results and exceptions
 * are those of the wrapped call.
 */
namespace Support
{
    using System;
    using System.Globalization;

    // Call helpers for string and number handling: one call each.

    internal sealed class PagerCache
    {
        /// <summary>
        /// Formats with the current culture; a format that refers to an index above {0} throws
        /// FormatException.
        /// </summary>
        internal static string FormatText(string format, object value) => string.Format(format, value);
    }

    internal sealed class StaticHolder10
    {
        /// <summary>
        /// The ref value is only read, never changed.
        /// </summary>
        internal static string Invoke(ref int value) => value.ToString();
    }

    internal sealed class LongFormatter
    {
        internal static string FormatCuit(ref long value) => value.ToString();
    }

    internal sealed class StaticHolder124
    {
        internal static int Invoke(string text) => text.Length;
    }

    internal sealed class MessageCache
    {
        /// <summary>
        /// Convert.ToInt32 returns 0 for a null string, where int.Parse below would throw.
        /// </summary>
        internal static int Invoke(string text) => Convert.ToInt32(text);
    }

    internal sealed class ValueHolder072
    {
        /// <summary>
        /// The style widens what is accepted: with NumberStyles.HexNumber, "1F" gives 31.
        /// </summary>
        internal static int Invoke(string text, NumberStyles style) => int.Parse(text, style);
    }

    internal sealed class SharedHolder136
    {
        /// <summary>
        /// The ref value is overwritten even on failure, because TryParse sets it to 0 when the
        /// text is not a whole number.
        /// </summary>
        internal static bool Invoke(string text, ref int value) => int.TryParse(text, out value);
    }

    internal sealed class FileNameSlicer
    {
        internal static string Invoke(string text, int start) => text.Substring(start);
    }

    internal sealed class ShipmentRegistry
    {
        /// <summary>
        /// Example: "abcdef", 2, 3 gives "cde"; start plus length past the end throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static string Invoke(string text, int start, int length) => text.Substring(start, length);
    }

    internal sealed class LocaleRegistry
    {
        /// <summary>
        /// Example: "abcdef", 1, 2 gives "adef".
        /// </summary>
        internal static string Invoke(string text, int start, int count) => text.Remove(start, count);
    }

    internal sealed class InstanceHolder1185
    {
        /// <summary>
        /// PadLeft never truncates: "42", 5, '0' gives "00042".
        /// </summary>
        internal static string Invoke(string text, int totalWidth, char paddingChar) => text.PadLeft(totalWidth, paddingChar);
    }

    internal sealed class SharedHolder1012
    {
        /// <summary>
        /// StartsWith(string) compares with the current culture, not ordinally.
        /// </summary>
        internal static bool Invoke(string text, string value) => text.StartsWith(value);
    }

    internal sealed class InstanceHolder0753
    {
        internal static bool Invoke(int a, int b) => a == b;
    }

    internal sealed class CharArrayAllocator
    {
        internal static char[] NewCharArray(int length) => new char[length];
    }

    internal sealed class InstanceHolder0333
    {
        internal static string[] Invoke(string text, char[] separators) => text.Split(separators);
    }

    internal sealed class InstanceHolder0475
    {
        internal static string Invoke(string a, string b, string c, string d) => string.Concat(a, b, c, d);
    }

    internal sealed class StaticHolder25
    {
        internal static Exception Invoke(string message) => new Exception(message);
    }

    internal sealed class InstanceHolder1157
    {
        internal static DateTime ParseDate(string text, string format, IFormatProvider provider) =>
            DateTime.ParseExact(text, format, provider);
    }

    internal sealed class SharedHolder52
    {
        /// <summary>
        /// Invariant culture keeps parsing independent of the machine's regional settings.
        /// </summary>
        internal static IFormatProvider Invoke() => CultureInfo.InvariantCulture;
    }
}
