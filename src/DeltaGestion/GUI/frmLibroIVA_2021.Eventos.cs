/*
 * Event handlers for the IVA book form's grid and filter. Clicks on the form or on empty grid
 * space clear the row selection, and a filter change reloads the grid through VisualizarIVA unless
 * ignorar_cambios is set. Double-clicking a row loads the document behind it and shows it on
 * screen or explains why it can't.
 */
using System;
using System.Windows.Forms;

using MySql.Data.MySqlClient;
using Microsoft.Reporting.WinForms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using ExcelLibrary.SpreadSheet;
using System.Drawing.Imaging;
using ExcelDataReader;

namespace DeltaGestion.GUI
{
    public partial class frmLibroIVA_2021 : FormEx
    {
        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            // Shows the column-width text built by Utils from the grid's columns; the dialog
            // result is not used.
            DialogResult ret = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvLibroIVA.Columns));
        }

        private void frmLibroIVA_2021_Click(object sender, EventArgs e)
        {
            deseleccionarRows();
        }

        private void deseleccionarRows()
        {
            #region "Si se selecciono un row, la seleccion desaparece"
            // Guards the index below, since an empty SelectedRows would throw; only the first
            // selected row is cleared.
            if (dgvLibroIVA.SelectedRows.Count > 0)
            {
                dgvLibroIVA.SelectedRows[0].Selected = false;
            }
            #endregion
        }

        private void dgvLibroIVA_MouseClick(object sender, MouseEventArgs e)
        {
            #region "Desselecciono la fila si el clic no cae sobre ninguna parte de la grilla"
            // A hit type of None means the click landed on empty grid background, not on a cell or
            // header.
            if (dgvLibroIVA.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                deseleccionarRows();
            }
            #endregion
        }

        private void cmbFiltro_SelectedValueChanged(object sender, EventArgs e)
        {
            // While ignorar_cambios is true, filter changes do not trigger a reload.
            if (ignorar_cambios)
            {
                return;
            }
            VisualizarIVA();
        }

        private void dgvLibroIVA_DoubleClick(object sender, EventArgs e)
        {
            #region "Que se abran los documentos con Header a través del Libro de IVA."

            if (dgvLibroIVA.SelectedRows.Count > 0)
            {
                // The id is read from the RNI_IVA_Col.ID cell of the first selected row, and the
                // cast assumes that cell holds a boxed int; a null or other type throws here.
                int id_documento =
                    (int)dgvLibroIVA[RNI_IVA_Col.ID, dgvLibroIVA.SelectedRows[0].Index].Value;

                // Rows with an id of zero or less open nothing and show no message.
                if (id_documento > 0)
                {
                    Documento documento = new Documento(id_documento, true, false, false, false, false);

                    // The non-short-circuit & evaluates both sides; the document is shown only
                    // when it loaded with a positive Id and a positive Impreso value.
                    if (documento.Id > 0 & documento.Impreso > 0)
                    {
                        bool ret = DocumentoNegocio.ImprimirDocumentoEnPantalla(this, documento, false);
                    }
                    else
                    {
                        DialogResult rt =
                            MessageBox.Show("El presupuesto o nota está borrado no se puede imprimir en informes anteriores a 2021.",
                            "Delta", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            #endregion
        }

        protected override void Dispose(bool disposing)
        {
            // components is null when the form has no designer components, so only the base
            // disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
