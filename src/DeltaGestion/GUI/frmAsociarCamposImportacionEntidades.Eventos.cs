/*
 * Maps values typed as they appear in imported entity data to a tax registration type or a sales
 * condition. Clicking an association button or pressing Enter in its combo runs the same Asociar
 * method. Each association checks the text box and the combo, then adds a row to the grid's
 * DataTable and records the value in a local dictionary that rejects repeats. It also writes the
 * value to the matching Configuracion dictionary, saves that setting at once, clears the inputs
 * and reformats the grid through FormatearGrilla.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmAsociarCamposImportacionEntidades : FormEx
    {
        #region Metodos

        /// <summary>
        /// Rebinds the grid to the table through Utils and then styles columns by name. COMANDO and
        /// colFila lose their header text and get fixed widths of 60 and 30 pixels. The colEntidad
        /// column must be a DataGridViewButtonColumn, because the casts below throw
        /// InvalidCastException otherwise; every cell in it shows the text "x".
        /// </summary>
        private void FormatearGrilla(DataGridView grilla, DataTable tabla)
        {            
            Utils.SelectRow(grilla, false);
            Utils.ActualizarGrilla(grilla, tabla);
            Utils.SetearColorCeldasEditables(grilla, true);
            Utils.NoAutogenerarColumnas(grilla);

            foreach (var col in grilla.Columns)
            {
                DataGridViewColumn columna = col as DataGridViewColumn;
                string Nombre = columna.Name;
                if (Nombre == "COMANDO") {
                    columna.HeaderText = "";
                    columna.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    columna.Width = 60;
                }
                else if (Nombre == colEntidad) {
                    ((DataGridViewButtonColumn)columna).Text = "x";
                    ((DataGridViewButtonColumn)columna).UseColumnTextForButtonValue = true;
                }
                else if (Nombre == colFila) {
                    columna.HeaderText = "";
                    columna.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    columna.Width = 30;
                }
            }
            // Runs after the column pass so the rebound grid does not end up with its last row
            // highlighted.
            deseleccionarRows(grilla);
        }

        /// <summary>
        /// Clears the selection of the last row only; any other selected rows stay selected. The
        /// count check keeps an empty grid from indexing row -1.
        /// </summary>
        private void deseleccionarRows(DataGridView grilla) {
            if (grilla.Rows.Count > 0) {
                grilla.Rows[grilla.Rows.Count - 1].Selected = false;
            }
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Runs once the form is first displayed, so the user lands on the first tab with the
        /// cursor already in the tax registration text box.
        /// </summary>
        private void frmAsociarCamposImportacionEntidades_Shown(object sender, EventArgs e)
        {
            tabControl1.SelectTab(0);
            txtTipoInscripcion.Select();
        }
        #region btn Medidas y Colores

        private void btnMedidasInscripciones_Click(object sender, EventArgs e)
        {
            // Column auto-generation is turned off before the widths of the tax registration
            // grid's columns are read.
            Utils.NoAutogenerarColumnas(dgvTiposInscripcion);
            Utils.ObtenerMedidasColumnasGrilla(dgvTiposInscripcion.Columns);
        }
        
        #endregion

        #region Botones de asociacion

        private void btnAsociarTipoInscripcion_Click(object sender, EventArgs e)
        {
            AsociarTipoInscripcion();
        }

        private void btnAsociarCondicionVenta_Click(object sender, EventArgs e)
        {
            AsociarCondicionVenta();
        }

        private void btnAsociarProvincia_Click(object sender, EventArgs e)
        {
            AsociarProvincia();
        }

        private void btnAsociarPais_Click(object sender, EventArgs e)
        {
            AsociarPais();
        }

        private void btnAsociarLista_Click(object sender, EventArgs e)
        {
            AsociarListaPrecio();
        }

        /// <summary>
        /// Enter in any of these combos does the same as clicking the matching association button,
        /// so a mapping can be made without the mouse.
        /// </summary>
        private void cmbTipoInscripcion_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                AsociarTipoInscripcion();
            }
        }

        private void cmbCondicionVenta_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                AsociarCondicionVenta();
            }
        }

        private void cmbProvincia_KeyPress(object sender, KeyPressEventArgs e)
        {
            
            if (e.KeyChar == (char)Keys.Enter)
            {
                AsociarProvincia();
            }
        }

        private void cmbPais_KeyPress(object sender, KeyPressEventArgs e)
        {
           
            if (e.KeyChar == (char)Keys.Enter)
            {
                AsociarPais();
            }
        }

        private void cmbListas_KeyPress(object sender, KeyPressEventArgs e)
        {
            
            if (e.KeyChar == (char)Keys.Enter)
            {
                AsociarListaPrecio();
            }
        }
        #endregion

        #region Botones de desasociacion

        private void btnRemoverTipoInscripcion_Click(object sender, EventArgs e)
        {
            RemoverTipoInscripcion();
        }

        private void btnRemoverCondicionVenta_Click(object sender, EventArgs e)
        {
            RemoverCondicionVenta();
        }

        private void btnRemoverProvincia_Click(object sender, EventArgs e)
        {
            RemoverProvincia();
        }

        private void btnRemoverPais_Click(object sender, EventArgs e)
        {
            RemoverPais();
        }

        private void btnRemoverLista_Click(object sender, EventArgs e)
        {
            RemoverListaPrecio();
        }

        #endregion

        #region Asociar-Desasociar

        /// <summary>
        /// The checks run in this order, and each one shows a warning, moves focus and returns
        /// before anything is changed: empty or blank text, the combo left at index 0, then a value
        /// already in Inscripciones_asociadas.
        /// </summary>
        private void AsociarTipoInscripcion()
        {
            if (string.IsNullOrEmpty(txtTipoInscripcion.Text.Trim()))
            {
                MessageBox.Show("Debe advertir el valor ya que no se puede asociar vacio", "Advertencia", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                txtTipoInscripcion.Focus();
                return;
            }

            // Index 0 is treated as "nothing chosen", so the first combo item can never be
            // associated.
            if (cmbTipoInscripcion.SelectedIndex == 0)
            {
                MessageBox.Show("Debe seleccionar una inscripcion válida para asociarse", "Advertencia",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbTipoInscripcion.Focus();
                return;
            }
                       
            if (Inscripciones_asociadas.ContainsKey(txtTipoInscripcion.Text.Trim()))
            {
                MessageBox.Show("El valor ingresado:" + txtTipoInscripcion.Text.Trim() + " ya se encuentra asociado", "Advertencia",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtTipoInscripcion.Focus();
                return;
            }

            // The normalized text written back here is the key used for the table row, the local
            // dictionary and the Configuracion entry below.
            txtTipoInscripcion.Text = Utils.EliminarEspaciosAlPrincipioYAlFinal(txtTipoInscripcion.Text.Trim());

            //row posee los valores de la grilla, que tambien se agregan al diccionario de asociados
            var row = tablaInscripcionesAsociadas.Rows.Add(new object[] { txtTipoInscripcion.Text.Trim(),
                                                                            (sbyte)cmbTipoInscripcion.SelectedValue,
                                                                            Configuracion.InscripcionTributaria_AR.GetInscripcion_Descripcion((sbyte)cmbTipoInscripcion.SelectedValue) });

            // Dictionary.Add throws ArgumentException on a repeated key. SelectedValue must box an
            // sbyte, since unboxing any other type throws InvalidCastException.
            Inscripciones_asociadas.Add(txtTipoInscripcion.Text.Trim(), (sbyte)cmbTipoInscripcion.SelectedValue);

            // The settings dictionary may already hold this key even when the local dictionary
            // does not, so an existing entry is overwritten instead of added. The code is stored
            // as text: an sbyte value of 2 becomes "2".
            if (Configuracion.AsociacionImportacionEntidadTipoInscripciones.ContainsKey(txtTipoInscripcion.Text.Trim()))
            {
                Configuracion.AsociacionImportacionEntidadTipoInscripciones[txtTipoInscripcion.Text.Trim()] = ((sbyte)cmbTipoInscripcion.SelectedValue).ToString();
            }
            else
            {
                Configuracion.AsociacionImportacionEntidadTipoInscripciones.Add(txtTipoInscripcion.Text.Trim(), ((sbyte)cmbTipoInscripcion.SelectedValue).ToString());
            }

            // Saves the setting at once, so the link survives even if the form is closed without
            // any further action.
            Configuracion.GuardarConfiguracion(Constantes.TAG_ASOCIACION_IMPORTACION_ENTIDAD_INSCRIPCIONES, string.Empty);

            // Returning the combo to index 0 means the next association needs a new explicit
            // choice.
            cmbTipoInscripcion.SelectedIndex = 0;

            txtTipoInscripcion.Text = string.Empty;
            txtTipoInscripcion.Focus();

            // Called after the row is added so the grid shows the new link with its column styling
            // reapplied.
            FormatearGrilla(dgvTiposInscripcion, tablaInscripcionesAsociadas);
        }

        /// <summary>
        /// Follows the same check, add, save and reset sequence as AsociarTipoInscripcion. Here the
        /// combo items are CondicionVenta objects, not sbyte values, so SelectedItem is cast to
        /// CondicionVenta.
        /// </summary>
        private void AsociarCondicionVenta()
        {
            // Text made only of spaces also counts as empty, because it is trimmed before the
            // check.
            if (string.IsNullOrEmpty(txtCondicionVenta.Text.Trim()))
            {
                MessageBox.Show("Debe advertir el valor ya que no se puede asociar vacio", "Advertencia", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                txtCondicionVenta.Focus();
                return;
            }

            if (cmbCondicionVenta.SelectedIndex == 0)
            {
                MessageBox.Show("Debe seleccionar una condicion de venta válida para asociarse", "Advertencia",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbCondicionVenta.Focus();
                return;
            }

            // Repeats are caught before Add below, which would otherwise throw for a key already
            // present.
            if (Condiciones_asociadas.ContainsKey(txtCondicionVenta.Text.Trim()))
            {
                MessageBox.Show("El valor ingresado:" + txtCondicionVenta.Text.Trim() + " ya se encuentra asociado", "Advertencia",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtCondicionVenta.Focus();
                return;
            }

            txtCondicionVenta.Text = Utils.EliminarEspaciosAlPrincipioYAlFinal(txtCondicionVenta.Text.Trim());

            //row posee los valores de la grilla, que tambien se agregan al diccionario de asociados
            var row = tablaCondicionesAsociadas.Rows.Add(new object[] { txtCondicionVenta.Text.Trim(),
                                                                        (CondicionVenta)cmbCondicionVenta.SelectedItem,
                                                                        ((CondicionVenta)cmbCondicionVenta.SelectedItem).Nombre });

            // The local dictionary keeps the whole CondicionVenta object, while the grid row above
            // stores both the object and its Nombre for display.
            Condiciones_asociadas.Add(txtCondicionVenta.Text.Trim(), (CondicionVenta)cmbCondicionVenta.SelectedItem);

            // Only the Id goes to the settings, as text: a condition with Id 5 is stored as "5".
            // An entry already present under the same key is replaced.
            if (Configuracion.AsociacionImportacionEntidadCondicionesVenta.ContainsKey(txtCondicionVenta.Text.Trim()))
            {
                Configuracion.AsociacionImportacionEntidadCondicionesVenta[txtCondicionVenta.Text.Trim()] = ((CondicionVenta)cmbCondicionVenta.SelectedItem).Id.ToString();
            }
            else
            {
                Configuracion.AsociacionImportacionEntidadCondicionesVenta.Add(txtCondicionVenta.Text.Trim(), ((CondicionVenta)cmbCondicionVenta.SelectedItem).Id.ToString());
            }

            // Written to the settings right away, like the tax-registration links.
            Configuracion.GuardarConfiguracion(Constantes.TAG_ASOCIACION_IMPORTACION_ENTIDAD_COND_VENTA, string.Empty);

            // Index 0 is the same "nothing chosen" position that the check above rejects.
            cmbCondicionVenta.SelectedIndex = 0;

            txtCondicionVenta.Text = string.Empty;
            txtCondicionVenta.Focus();

            // Rebinds and restyles the sales condition grid so the row added to
            // tablaCondicionesAsociadas is displayed.
            FormatearGrilla(dgvCondicionesVenta, tablaCondicionesAsociadas);

        }
        #endregion
        #endregion
    }
}
