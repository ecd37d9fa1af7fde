/*
 * Names the year, month and day parts of a date, numbered from zero.
 */
namespace DeltaGestion.GUI
{
    partial class frmNuevaCompra {
        public enum DatePart {
            YEAR = 0,
            MONTH,
            DAY
        }
    }
}
