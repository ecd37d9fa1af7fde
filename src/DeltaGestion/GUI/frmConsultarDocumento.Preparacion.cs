/*
 * Sets up the form that shows an existing document: prepararFormulario clears the controls, binds
 * the fiscal-condition, sale-condition, province and country combos to shared lists, and then
 * builds the read-only detail grid through prepararGrillaDetalles. The grid's column names are the
 * keys used later to set widths, types and formats, and the key filter in ProcessCmdKey.
 * ProcessCmdKey blocks typing in the SubTotal column while still letting the arrow keys and Enter
 * move the cursor.
 */
using DeltaGestion.Objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmConsultarDocumento : FormEx
    {
        #region Arrancar Formulario
        void prepararGrillaDetalles()
        {
            // Clearing first means that a second call rebuilds the eight columns instead of adding
            // a second set.
            dgvDocumento.Columns.Clear();
            dgvDocumento.ReadOnly = true;
            dgvDocumento.AllowUserToAddRows = false;
            dgvDocumento.AllowUserToResizeRows = false;
            dgvDocumento.RowHeadersVisible = false;
            dgvDocumento.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgvDocumento.Columns.Add("Codigo", "Código");
            dgvDocumento.Columns.Add("Descripcion", "Descripción");
            dgvDocumento.Columns.Add("Cantidad", "Cantidad");
            dgvDocumento.Columns.Add("IVA", "IVA");
            dgvDocumento.Columns.Add("Precio_Unitario", "Precio Unitario");
            dgvDocumento.Columns.Add("Bonificacion", "Bonificación");
            dgvDocumento.Columns.Add("Alicuota", "Alícuota");
            dgvDocumento.Columns.Add("SubTotal", "SubTotal");
            foreach (DataGridViewColumn item in dgvDocumento.Columns)
                item.ReadOnly = true;
            dgvDocumento.Columns["Codigo"].Width = 120;
            dgvDocumento.Columns["Descripcion"].Width = 350;
            dgvDocumento.Columns["Cantidad"].Width = 90;
            dgvDocumento.Columns["IVA"].Width = 90;
            dgvDocumento.Columns["Precio_Unitario"].Width = 100;
            dgvDocumento.Columns["Bonificacion"].Width = 80;
            dgvDocumento.Columns["Alicuota"].Width = 80;
            dgvDocumento.Columns["SubTotal"].Width = 120;

            // Typing these columns as decimal lets the numeric format strings below take effect on
            // their values.
            dgvDocumento.Columns["Cantidad"].ValueType = typeof(decimal);
            dgvDocumento.Columns["Precio_Unitario"].ValueType = typeof(decimal);
            dgvDocumento.Columns["Bonificacion"].ValueType = typeof(decimal);
            dgvDocumento.Columns["SubTotal"].ValueType = typeof(decimal);

            dgvDocumento.Columns["Cantidad"].DefaultCellStyle.Format = dgvDocumento.Columns["Precio_Unitario"].DefaultCellStyle.Format =
                dgvDocumento.Columns["SubTotal"].DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
            dgvDocumento.Columns["Bonificacion"].DefaultCellStyle.Format = dgvDocumento.Columns["Alicuota"].DefaultCellStyle.Format = Configuracion.FormatoPorcentualCorto;
            dgvDocumento.Columns["Cantidad"].DefaultCellStyle.Alignment = dgvDocumento.Columns["Precio_Unitario"].DefaultCellStyle.Alignment =
                dgvDocumento.Columns["Bonificacion"].DefaultCellStyle.Alignment = dgvDocumento.Columns["Alicuota"].DefaultCellStyle.Alignment =
                dgvDocumento.Columns["SubTotal"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvDocumento.SelectionMode = DataGridViewSelectionMode.CellSelect;
        }

        void prepararFormulario()
        {
            CleanForm(this, true);
            // The pairs are copied into a new list, so removing an entry here leaves Configuracion
            // unchanged.
            List<KeyValuePair<sbyte, string>> alicuotas = Configuracion.InscripcionTributaria_AR.ToList();
            // Removes the first entry so the combo cannot offer it. An empty list would throw at
            // this point.
            alicuotas.RemoveAt(0);
            cmbCondicionFiscal.DataSource = alicuotas;
            cmbCondicionFiscal.DisplayMember = "Value";
            cmbCondicionFiscal.ValueMember = "Key";
            // DocumentoConsultado and its Entidad must already be set when this runs. The value is
            // matched against each pair's Key.
            cmbCondicionFiscal.SelectedValue = DocumentoConsultado.Entidad.Tipo_inscripcion;

            cmbCondicionVenta.DataSource = DatosGenerales.condiciones_venta;
            cmbCondicionVenta.DisplayMember = "Nombre";
            cmbCondicionVenta.ValueMember = "Id";

            cmbProvincia.DataSource = DatosGenerales.provincias;
            cmbProvincia.DisplayMember = "Nombre";
            cmbProvincia.ValueMember = "Id";
            // Right after binding, SelectedItem is the first province, so the code box shows that
            // province's code. An empty provincias list leaves SelectedItem null, and reading
            // Codigo then throws.
            txtCodProv.Mostrar(((Provincia)cmbProvincia.SelectedItem).Codigo);

            cmbPais.DataSource = DatosGenerales.paises;
            cmbPais.DisplayMember = "Nombre";
            cmbPais.ValueMember = "Id";
            txtCodPais.Mostrar(((Pais)cmbPais.SelectedItem).Codigo);

            // The grid is built last, after CleanForm has run.
            prepararGrillaDetalles();
        }

        private void deseleccionarItems()
        {
            // Clears the Selected flag of every row so that no row is shown as highlighted.
            foreach (DataGridViewRow item in dgvDocumento.Rows)
                item.Selected = false;
        }
        #endregion

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The filter applies only while the grid or its cell text editor has focus. Other
            // controls get the default handling.
            if (ActiveControl is DataGridView || ActiveControl is DataGridViewTextBoxEditingControl)
            {
                Boolean permitir = false;
                if (keyData == (Keys.Control | Keys.Shift | Keys.D))
                    keyData = (Keys.Control | Keys.Shift | Keys.D);
                // On a SubTotal cell, any key other than the four arrows and Enter is marked as
                // handled and never reaches the grid. For example, a digit typed there is
                // swallowed, while Down still moves to the next row.
                if (dgvDocumento.CurrentCell != null)
                    if (dgvDocumento.Columns[dgvDocumento.CurrentCell.ColumnIndex].Name == "SubTotal" && keyData != Keys.Left && keyData != Keys.Right && keyData != Keys.Up && keyData != Keys.Down && keyData != Keys.Enter)
                        permitir = true;
                if (permitir == true)
                    return true;
                else
                    return base.ProcessCmdKey(ref msg, keyData);
            }
            else
                return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
