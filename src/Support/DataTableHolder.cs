/*
 * Shares a single DataTable through a static field, which stays null until code assigns it.
 */
using System.Data;
namespace Support
{
    internal sealed class DataTableHolder
    {
        internal static DataTable Table;
    }
}
