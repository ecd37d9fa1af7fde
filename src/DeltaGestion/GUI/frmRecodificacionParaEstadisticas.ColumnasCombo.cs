using System.Collections.Generic;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmRecodificacionParaEstadisticas
    {
        /// <summary>
        /// Loads the points of sale into the combo columns of the form's grids, shown by their
        /// number in letters; when the list is empty the known points of sale are used.
        /// </summary>
        private void CargarListaEnDataGridViewColumnCombobox(List<PuntoVenta> lista, List<PuntoVenta> conocidos)
        {
            List<PuntoVenta> origen = lista != null && lista.Count > 0 ? lista : conocidos;
            CargarColumnasCombo(this, origen);
        }

        private static void CargarColumnasCombo(Control contenedor, List<PuntoVenta> origen)
        {
            foreach (Control control in contenedor.Controls)
            {
                DataGridView grilla = control as DataGridView;
                if (grilla != null)
                {
                    foreach (DataGridViewColumn columna in grilla.Columns)
                    {
                        DataGridViewComboBoxColumn combo = columna as DataGridViewComboBoxColumn;
                        if (combo == null)
                            continue;
                        combo.DisplayMember = "Numero_en_letras";
                        combo.DataSource = origen;
                    }
                }
                CargarColumnasCombo(control, origen);
            }
        }
    }
}
