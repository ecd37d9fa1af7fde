/*
 * Sets up the import preview grid bound to the imported-entities table. Each column whose name
 * equals one of six resource-string keys gets a localized header, an alignment and a fixed width,
 * and one of them also gets a number format. The loop leaves columns that match no key unchanged.
 * Deselection of the first row runs last, once every column is configured.
 */
#pragma warning disable CS0169, CS1591, CA1416
namespace DeltaGestion.GUI
{
    using Support;
    using ExcelDataReader;
    using System;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;

    public partial class frmImportarEntidades : FormEx
    {
        private void FormatearGrilla()
        {
            DgvEx.FormatearGeneral(dgvPrevisualizacion, tablaEntidadesImportadas);
            // This is set after the shared formatting so that a later data-source change does not
            // auto-create columns alongside the ones configured below.
            dgvPrevisualizacion.AutoGenerateColumns = false;
            foreach (DataGridViewColumn current in dgvPrevisualizacion.Columns)
            {
                string name = current.Name;
                // Equals is a case-sensitive ordinal comparison, and the else-if chain applies at
                // most one configuration to each column.
                if (name.Equals(ResourceStrings.GetString(97406)))
                {
                    current.HeaderText = ResourceStrings.GetString(68381);
                    current.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    current.Width = 150;
                }
                else if (name.Equals(ResourceStrings.GetString(63699)))
                {
                    current.HeaderText = ResourceStrings.GetString(62675);
                    current.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    // This is the only column that gets a format string, and it uses the
                    // company-wide numeric format.
                    current.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                    // Widths are in pixels: 0x4e is 78, 0x6e is 110 and 0x4d is 77.
                    current.Width = 0x4e;
                }
                else if (name.Equals(ResourceStrings.GetString(63735)))
                {
                    current.HeaderText = ResourceStrings.GetString(186402);
                    current.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    current.Width = 0x6e;
                }
                else if (name.Equals(ResourceStrings.GetString(63750)))
                {
                    current.HeaderText = ResourceStrings.GetString(306402);
                    current.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    current.Width = 0x4d;
                }
                else if (name.Equals(ResourceStrings.GetString(306356)))
                {
                    current.HeaderText = ResourceStrings.GetString(306435);
                    current.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    current.Width = 0x4d;
                }
                else if (name.Equals(ResourceStrings.GetString(306377)))
                {
                    current.HeaderText = ResourceStrings.GetString(306466);
                    current.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    current.Width = 0x4d;
                }
            }
            deseleccionarRows();
        }

        private void deseleccionarRows()
        {
            // The count check avoids an out-of-range index when the grid has no rows. Only row 0
            // is deselected, so any other selected rows stay selected.
            if (dgvPrevisualizacion.Rows.Count > 0)
            {
                dgvPrevisualizacion.Rows[0].Selected = false;
            }
        }
    }
}

#pragma warning restore
