/*
 * Handles the phone-number grid, tax ID (CUIT) duplicate checks and record-by-record navigation on
 * the entity editing form, all through state held by the same partial class. The phone handlers
 * read the selected rows of dgvTelefonos, rebuild an EntidadTelefono from the cells when one row
 * is chosen, and either open the add/edit routine or change the matching entry in
 * EntidadActual.Telefonos. When several rows are chosen, the handlers set the "borrado" cell of
 * each row instead. The navigation buttons replace EntidadActual with the record the business
 * layer returns and then call LeerDatosEntidad to refresh the form.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using System.Data.SqlClient;
using System.Security.Policy;
using Microsoft.Reporting.WinForms;

using MySql.Data.MySqlClient;

namespace DeltaGestion.GUI
{
    public partial class frmABMEntidades : FormEx
    {
        /// <summary>
        /// Returns true only when the typed CUIT already belongs to an entity other than the one
        /// shown (id_entidad_visualizada); in that case it also warns and puts focus back on the
        /// CUIT box. An empty or non-numeric text, or a number of seven digits or fewer, returns
        /// false without any lookup.
        /// </summary>
        private Boolean revisarCUITCliente()
        {
            Boolean cuitArreglado = false;
            if ((txtCUIT.Text != ""))
            {
                long nroCUIT = 0;
                Boolean isNumeric = long.TryParse(txtCUIT.Text, out nroCUIT);

                // TryParse leaves nroCUIT at 0 on failure, so bad text never reaches the lookup;
                // for example "20123456" passes this check but "1234567" does not.
                if (nroCUIT > 9999999)
                {
                    IEntidad entidadExistente = EntidadNegocio.CargarEntidades(new Entidad() { Cuit = nroCUIT }, EntidadNegocio.Cargar.Por_Cuit, true, true, true, true, true, true);
                    Entidad entidadTemporal = (Entidad)entidadExistente;

                    // An Id of 0 means the lookup found no entity with this tax ID.
                    if (entidadTemporal.Id > 0)
                    {
                        // A match with the same Id is the entity being edited, so saving it again
                        // under its own CUIT is not reported.
                        if (entidadTemporal.Id != id_entidad_visualizada)
                        {
                            cuitArreglado = true;
                            DialogResult respuesta = MessageBox.Show(ParametrosFijos.MensajeCuitExistente, ParametrosFijos.TituloCuitExistente, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            txtCUIT.Focus();
                        }
                    }
                }
            }
            return cuitArreglado;
        }

        #region Grilla Telefonos
        private void dgvTelefonos_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking empty grid space, outside any cell or header, clears the row selection.
            if (dgvTelefonos.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                deseleccionarRowsTelefonos();
            }
        }

        private void btnAgregarTel_Click(object sender, EventArgs e)
        {
            AgregarModificalTel();
        }

        private void btnModificarTel_Click(object sender, EventArgs e)
        {
            modificarTelefono();
        }

        /// <summary>
        /// With no selection it only warns. A single row, or any selection whose current row is
        /// unsaved (id 0), goes to the edit dialog. Several rows whose current row is saved only
        /// get their "borrado" cell set to false after confirmation.
        /// </summary>
        private void modificarTelefono()
        {
            if (dgvTelefonos.SelectedRows.Count == 0)
            {
                DialogResult respuesta = MessageBox.Show(ParametrosFijos.MensajeElegirFila,ParametrosFijos.MensajeSelecionarFila, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // An id of 0 marks a phone not yet saved; several such rows cannot be edited
                // together, so the method stops after the warning.
                if (dgvTelefonos.CurrentRow == null || (int)dgvTelefonos.CurrentRow.Cells["id"].Value == 0)
                {
                    if (dgvTelefonos.SelectedRows.Count > 1)
                    {
                        DialogResult respuesta = MessageBox.Show(ParametrosFijos.MensajeModificarMutiplesFilas, ParametrosFijos.MensajeEditarFilas, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else if (dgvTelefonos.SelectedRows.Count == 1)
                    {
                        dgvTelefonos.Rows[dgvTelefonos.SelectedRows[0].Index].Selected = true;
                    }
                }

                if ((dgvTelefonos.CurrentRow != null && (int)dgvTelefonos.CurrentRow.Cells["id"].Value != 0) && dgvTelefonos.SelectedRows.Count > 1)
                {
                    // The selected row count is inlined into the confirmation text, e.g. 3 rows
                    // gives MensajeModificarDe + "3 " + MensajeTelefonos.
                    DialogResult respuesta = MessageBox.Show(ParametrosFijos.MensajeModificarDe + dgvTelefonos.SelectedRows.Count + " " + ParametrosFijos.MensajeTelefonos, ParametrosFijos.MensajeModificacionConfirma, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (respuesta == DialogResult.Yes)
                    {
                        foreach (DataGridViewRow row in dgvTelefonos.SelectedRows)
                        {
                            dgvTelefonos.Rows[row.Index].Cells["borrado"].Value = false;
                        }
                        dgvTelefonos.Refresh();
                    }
                }
                else
                {
                    // The second argument true tells AgregarModificalTel to edit the given phone
                    // rather than add one.
                    AgregarModificalTel(ObtenerTelSeleccionado(dgvTelefonos.SelectedRows[0].Index), true);
                }
            }
        }

        private void btnBorrarTel_Click(object sender, EventArgs e)
        {
            borrarTelefono();
        }

        /// <summary>
        /// Follows the same selection rules as modificarTelefono. A multi-row selection is marked
        /// with borrado = true in the grid, while a single phone is found in
        /// EntidadActual.Telefonos and its _tempID is cleared before the grid is reloaded.
        /// </summary>
        private void borrarTelefono()
        {
            if (dgvTelefonos.SelectedRows.Count == 0)
            {
                DialogResult respuesta = MessageBox.Show(ParametrosFijos.MensajeElegirFila, ParametrosFijos.MensajeSelecionarFila, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                if (dgvTelefonos.CurrentRow == null || (int)dgvTelefonos.CurrentRow.Cells["id"].Value == 0)
                {
                    if (dgvTelefonos.SelectedRows.Count > 1)
                    {
                        DialogResult respuesta = MessageBox.Show(ParametrosFijos.MensajeBorrarMutiplesFilas, ParametrosFijos.MensajeEditarFilas, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else if (dgvTelefonos.SelectedRows.Count == 1)
                    {
                        dgvTelefonos.Rows[dgvTelefonos.SelectedRows[0].Index].Selected = true;
                    }
                }

                if ((dgvTelefonos.CurrentRow != null && (int)dgvTelefonos.CurrentRow.Cells["id"].Value != 0) && dgvTelefonos.SelectedRows.Count > 1)
                {
                    DialogResult respuesta = MessageBox.Show(ParametrosFijos.MensajeBorrarDe+' '+ dgvTelefonos.SelectedRows.Count + ' ' +ParametrosFijos.MensajeTelefonos, ParametrosFijos.MensajeEliminacionConfirma, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (respuesta == DialogResult.Yes)
                    {
                        foreach (DataGridViewRow row in dgvTelefonos.SelectedRows)
                        {
                            dgvTelefonos.Rows[row.Index].Cells["borrado"].Value = true;
                        }
                        dgvTelefonos.Refresh();
                    }
                }
                else
                {
                    // The object built here is a new instance filled from the cells, so the entry
                    // in EntidadActual.Telefonos must be found again by key.
                    EntidadTelefono telBorrar = this.ObtenerTelSeleccionado(dgvTelefonos.SelectedRows[0].Index);
                    if (DialogResult.Yes == MessageBox.Show(ParametrosFijos.MensajeBorrarFila+telBorrar.Numero, ParametrosFijos.MensajeEliminacionConfirma, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                    {
                        // Saved phones (Id > 0) are matched by Id and unsaved ones by their
                        // _tempID; First throws InvalidOperationException if no entry matches.
                        if (telBorrar.Id > 0 )//Si es existente
                        {
                            EntidadActual.Telefonos.Where(t => t.Id == telBorrar.Id).First()._tempID = ParametrosFijos.StringVacio;
                        }
                        else //Sino, busco por el TempId
                        {
                            
                            EntidadActual.Telefonos.Where(t => t._tempID == telBorrar._tempID).First()._tempID = ParametrosFijos.StringVacio;
                        }
                        // Reloads the grid from EntidadActual so the change to the list is shown.
                        CargarTelefonos();
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new EntidadTelefono from the cells of the given row. Convert maps a null cell
        /// to 0 for the numeric fields and to an empty string for the text fields.
        /// </summary>
        private DeltaGestion.Objetos.EntidadTelefono ObtenerTelSeleccionado(int rowIndex)
        {
            int Id = Convert.ToInt32(dgvTelefonos.Rows[rowIndex].Cells["id"].Value);
            short IdTipo = Convert.ToInt16(dgvTelefonos.Rows[rowIndex].Cells["idTipo"].Value);
            string Contacto = Convert.ToString(dgvTelefonos.Rows[rowIndex].Cells["Contacto"].Value);
            string Numero = Convert.ToString(dgvTelefonos.Rows[rowIndex].Cells["Telefono"].Value);
            String _tempID = Convert.ToString(dgvTelefonos.Rows[rowIndex].Cells["_tempId"].Value);
            return new EntidadTelefono()
            {
                Id = Id,
                Tipo = new TipoTelefono(IdTipo),
                Contacto = Contacto,
                Numero = Numero,
                _tempID = _tempID
            };
        }
        #endregion

        /// <summary>
        /// Turns on column resizing for the account, quote and service grids and shows each grid's
        /// column widths in turn, one message box per grid.
        /// </summary>
        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            dgvCuentaCorriente.AllowUserToResizeColumns = true;
            MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvCuentaCorriente.Columns));
            dgvPresupuestos.AllowUserToResizeColumns = true;
            MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvPresupuestos.Columns));
            dgvServicios.AllowUserToResizeColumns = true;
            MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvServicios.Columns));
        }

        #region PaginadoMedioRaro
        /// <summary>
        /// Each navigation handler below asks the business layer for the record in the given
        /// direction relative to EntidadActual, then refreshes every field with LeerDatosEntidad.
        /// Nothing happens while no entity is loaded.
        /// </summary>
        private void btnPrimero_Click(object sender, EventArgs e)
        {
            if (EntidadActual != null)
            {
                EntidadActual = (Entidad)EntidadNegocio.CargarEntidades(EntidadActual, EntidadNegocio.Cargar.Primero, true, true, true, true, true, true);
                LeerDatosEntidad();
            }
        }

        private void btnAnterior_Click(object sender, EventArgs e)
        {
            if (EntidadActual != null)
            {
                EntidadActual = (Entidad)EntidadNegocio.CargarEntidades(EntidadActual, EntidadNegocio.Cargar.Anterior, true, true, true, true, true, true);
                LeerDatosEntidad();
            }
        }

        private void btnSiguiente_Click(object sender, EventArgs e)
        {
            if (EntidadActual != null)
            {
                EntidadActual = (Entidad)EntidadNegocio.CargarEntidades(EntidadActual, EntidadNegocio.Cargar.Siguiente, true, true, true, true, true, true);
                LeerDatosEntidad();
            }
        }

        private void btnUltimo_Click(object sender, EventArgs e)
        {
            if (EntidadActual != null)
            {
                EntidadActual = (Entidad)EntidadNegocio.CargarEntidades(EntidadActual, EntidadNegocio.Cargar.Ultimo, true, true, true, true, true, true);
                LeerDatosEntidad();
            }
        }
        #endregion
    }
}
