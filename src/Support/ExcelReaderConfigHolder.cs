/*
 * Keeps one ExcelDataReader.ExcelReaderConfiguration in a static field, shared process-wide and
 * null until set.
 */
namespace Support
{
    internal sealed class ExcelReaderConfigHolder
    {
        internal static ExcelDataReader.ExcelReaderConfiguration ExcelReaderConfig;
    }
}
