/*
 * Handles the events that keep the country, province and representative code textboxes in step
 * with their combo boxes on the entity form. The same event code also opens documents and
 * recurring services when a grid row is double-clicked, and checks that a customer code is not
 * already used by another entity. Code lookups and corrections only run while modificandoABM is
 * true. Outside that mode the key and leave handlers do nothing beyond marking Enter as handled.
 * The combo-to-textbox direction, through SetearCodigoPais and SetearCodigoRepresentante, runs
 * whenever the selection changes.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmABMEntidades : FormEx
    {
        /// <summary>
        /// On Enter while editing, looks up the country by the typed code. On a match it writes the
        /// code back in upper case, selects that country in cmbPais and moves focus to
        /// txtCodCliente. With no match it asks the user and returns focus to the code box.
        /// </summary>
        private void txtCodPais_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar 13 is the carriage return sent by the Enter key.
            if (e.KeyChar == 13)
            {
                // Always true inside this branch, so Enter is marked as consumed whether or not
                // the form is in edit mode.
                e.Handled = (e.KeyChar == 13);
                if (modificandoABM)
                {
                    Pais pais = TablasGeneralesNegocio.ObtenerPais(new Pais { Codigo = txtCodPais.Text}, TablasGeneralesNegocio.ObtenerPaisesPor.Codigo);
                    // Id is read without a null check, so the lookup is relied on to return an
                    // object even when no country matches, with an Id of 0 or less meaning none.
                    if (pais.Id > 0)
                    {
                        txtCodPais.Set_Value(pais.Codigo.ToUpper());
						 cmbPais.Set_SelectedValue(pais.Id);
                        txtCodCliente.Focus();
                        return;
                    }
					// Reached only when the code matched no country; focus goes back to txtCodPais
					// so the user can correct it.
					DialogResult dr = MessageBox.Show("No existe un País con Código " + txtCodPais.Text +
						Environment.NewLine + "Desea Cargarlo ?", "Pais Inexistente",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					bool focuseado = txtCodPais.Focus();
					
                    return;
                }
            }
        }
        /// <summary>
        /// Keeps txtCodPais showing the code of whatever country is selected in the combo.
        /// </summary>
        private void cmbPais_SelectedValueChanged(object sender, EventArgs e)
        {
            SetearCodigoPais();
        }
        /// <summary>
        /// On Enter while editing, copies the selected country's code into txtCodPais. It then
        /// hands the selected phone row to AgregarModificalTel, or null when the phone grid is
        /// empty.
        /// </summary>
        private void cmbPais_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                e.Handled = (e.KeyChar == 13);
                if (modificandoABM)
                {
					SetearCodigoPais();
                    EntidadTelefono otel = null;
                    if (dgvTelefonos.Rows.Count > 0)
                    {
                        // Falls back to row 0 when the grid has rows but no current row, e.g.
                        // three rows and nothing selected gives index 0.
                        otel = ObtenerTelSeleccionado(dgvTelefonos.CurrentRow != null ? dgvTelefonos.CurrentRow.Index : 0);
                    }
                    AgregarModificalTel(otel);
                    return;
                }
            }
        }
        private void cmbRepresentante_SelectedValueChanged(object sender, EventArgs e)
        {
            SetearCodigoRepresentante();
        }
        /// <summary>
        /// Copies the selected representative's Codigo into txtCodRep; items that are not
        /// Representante objects are skipped by the as check.
        /// </summary>
        private void SetearCodigoRepresentante()
        {
            if (cmbRepresentante.SelectedItem != null)
                if ((cmbRepresentante.SelectedItem as Representante) != null)
                    txtCodRep.Set_Value(((Representante)cmbRepresentante.SelectedItem).Codigo);
        }
        /// <summary>
        /// Same pattern as SetearCodigoRepresentante, for Pais items and txtCodPais.
        /// </summary>
        private void SetearCodigoPais()
        {
            if (cmbPais.SelectedItem != null)
                if ((cmbPais.SelectedItem as Pais) != null)
                    txtCodPais.Set_Value(((Pais)cmbPais.SelectedItem).Codigo);
        }

        #region DOBLE CLICK PARA VISUALIZAR COMPROBANTES

        /// <summary>
        /// Opens the double-clicked current-account document on screen, but only for the four
        /// budget and non-fiscal sale types listed below.
        /// </summary>
        private void dgvCuentaCorriente_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvCuentaCorriente.Rows.Count > 0)
            {
                int id_doc = Convert.ToInt32(dgvCuentaCorriente.Get_CurrentRowCell("Id"));
                // An Id of 0 or less means the row holds no document, so nothing is opened.
                if (id_doc > 0)
                {
                    Documento doc = new Documento(id_doc);
                    #region SWITCH IMPRESION DE TIPO DE PRESUPUESTO VENTA
                    switch (doc.Tipo_docum)
                    {
                        case Delta.TiposComprobantes.Oficial.PRESUPUESTO_VENTA:
                        case Delta.TiposComprobantes.Oficial.DEVOLUCION_PRESUPUESTO_VENTA:
                        case Delta.TiposComprobantes.Oficial.VENTA_NO_FISCAL:
                        case Delta.TiposComprobantes.Oficial.DEVOLUCION_VENTA_NO_FISCAL:
                            {
                                try
                                {
                                    // The account grid is reloaded only when the call returns
                                    // true. Recurring services are reloaded after any call that
                                    // does not throw.
                                    if(DeltaGestion.Negocio.DocumentoNegocio.ImprimirDocumentoEnPantalla(this, doc, true))
                                    {
                                        CargarCuentaCorriente();
                                    }
                                    CargarServiciosRecurrentes();
                                }
                                catch (Exception ex)
                                {
                                    // On failure the error is logged with the document Id and
                                    // shown to the user, and neither grid is reloaded.
                                    Configuracion.GrabarLogError("frmABMEntidades.CargarCaja.OpenFormAbiertoCerrado[" + doc.Id + "] " + ex);
                                    DialogResult dr = MessageBox.Show("Ocurrio un error al imprimir el Presupuesto\nDESCRIPCION DEL ERROR:\n" + ex.Message,
                                        "Error imprimiendo Presupuesto", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                                break;
                            }
                        // Every other document type only gets an informational message.
                        default:
                            {
                                DialogResult dr = MessageBox.Show("La pantalla de Documentos para tipo:" + doc.Tipo_docum_desc + " aun no esta implementada", "Informacion de Documentos",MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            }
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Same flow as dgvCuentaCorriente_CellDoubleClick, but only VENTA_MOSTRADOR documents are
        /// opened. A true result reloads the account grid, and recurring services are not reloaded.
        /// </summary>
        private void dgvDeudaPendiente_DoubleClick(object sender, EventArgs e)
        {
            if (dgvDeudaPendiente.Rows.Count > 0)
            {
                int id_doc = Convert.ToInt32(dgvDeudaPendiente.Get_CurrentRowCell("Id"));
                if (id_doc > 0)
                {
                    Documento doc = new Documento(id_doc);
                    switch (doc.Tipo_docum)
                    {
                        case Delta.TiposComprobantes.Oficial.VENTA_MOSTRADOR:
                            {
                                try
                                {
                                    if (DeltaGestion.Negocio.DocumentoNegocio.ImprimirDocumentoEnPantalla(this, doc, true))
                                    {
                                        CargarCuentaCorriente();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Configuracion.GrabarLogError("frmABMEntidades.CargarCaja.OpenFormAbiertoCerrado[" + doc.Id + "] " + ex);
                                    DialogResult dr = MessageBox.Show("Ocurrio un error al imprimir el Presupuesto\nDESCRIPCION DEL ERROR:\n" + ex.Message,
                                        "Error imprimiendo Presupuesto", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                                break;
                            }
                        default:
                            {
                                DialogResult dr = MessageBox.Show("La pantalla de Documentos para tipo:" + doc.Tipo_docum_desc + " aun no esta implementada",
                                    "Informacion de Documentos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the selected budget directly without checking its type and without a try/catch, so
        /// exceptions from loading or displaying it reach the event caller.
        /// </summary>
        private void dgvPresupuestos_DoubleClick(object sender, EventArgs e)
        {
            if (dgvPresupuestos.Rows.Count > 0)
            {
                int id_doc = Convert.ToInt32(dgvPresupuestos.Get_CurrentRowCell("Id"));
                if (id_doc > 0)
                {
                    bool doc_visualizado = DeltaGestion.Negocio.DocumentoNegocio.ImprimirDocumentoEnPantalla(this, new Documento(id_doc, true, false, false, false, false));
                }
            }
        }
        /// <summary>
        /// Loads the recurring service for the current row and passes it to
        /// EditarServicioRecurrente. Any exception here is caught and ignored with no message
        /// shown.
        /// </summary>
        private void dgvServicios_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (dgvServicios.Rows.Count > 0)
                {
                    int id_serv = Convert.ToInt32(dgvServicios.Get_CurrentRowCell("Id"));
                    if (id_serv > 0)
                    {
                        ServicioRecurrente serv = new ServicioRecurrente(id_serv);
                        EditarServicioRecurrente(serv);
                    }
                }
            }
            catch
            { }
        }

        #endregion

        /// <summary>
        /// When focus leaves the province code box while editing, looks up the province by code
        /// within the selected country. On a match it upper-cases the code and selects the
        /// province. Otherwise it restores the code of the province already selected, or clears the
        /// box.
        /// </summary>
        private void txtCodProv_Leave(object sender, EventArgs e)
        {
            if (modificandoABM)
            {
                if (!string.IsNullOrEmpty(txtCodProv.Text))
                {
                    // Convert.ToSByte needs the country Id to fit in -128..127 or it throws
                    // OverflowException; a null SelectedValue converts to 0.
                    Provincia provincia = TablasGeneralesNegocio.ObtenerProvincia(
                        new Provincia { Codigo = txtCodProv.Text, Pais = new Pais(Convert.ToSByte(cmbPais.SelectedValue)) },
                        TablasGeneralesNegocio.ObtenerProvinciasPor.CodigoProvincia_CodigoPais);
                    if (provincia.Id > 0)
                    {
                        txtCodProv.Set_Value(txtCodProv.Text.ToUpper());
                        cmbProvincia.Set_SelectedValue(provincia.Id);
                    }
                    else
                    {
                        if (cmbProvincia.SelectedValue != null)
                        {
                            if (cmbProvincia.SelectedValue != null)
                            {
                                // A value of -1 is treated as no selection, e.g. SelectedValue -1
                                // clears the box, while 7 reloads province 7 to show its code.
                                if (Convert.ToInt32(cmbProvincia.SelectedValue) > -1)
                                {
                                    // Reloaded by Id only to get its code; Convert.ToInt16 needs
                                    // the Id to fit in a short.
                                    provincia = TablasGeneralesNegocio.ObtenerProvincia(
                                       new Provincia { Id = Convert.ToInt16(cmbProvincia.SelectedValue) },
                                        TablasGeneralesNegocio.ObtenerProvinciasPor.Id);
                                    txtCodProv.Set_Value(provincia.Codigo);
                                }
                                else
                                {
                                    txtCodProv.Set_Value(string.Empty);
                                }
                            }
                            else
                            {
                                txtCodProv.Set_Value(string.Empty);
                            }
                        }
                        else
                        {
                            txtCodProv.Set_Value(string.Empty);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Mirrors txtCodProv_Leave for representatives, with one difference: a matching code is
        /// left as typed, since only the combo is updated.
        /// </summary>
        private void txtCodRep_Leave(object sender, EventArgs e) //Codigo representante
        {
            if (modificandoABM)
            {
                if (!string.IsNullOrEmpty(txtCodRep.Text))
                {
                    // The representative is built straight from the code; an Id of 0 or less means
                    // no match.
                    Representante representante = new Representante(txtCodRep.Text);
                    if (representante.Id > 0)
                    {
                        cmbRepresentante.Set_SelectedValue(representante.Id);
                    }
                    else
                    {
                        if (cmbRepresentante.SelectedValue != null)
                        {
                            if (Convert.ToInt32(cmbRepresentante.SelectedValue) > -1)
                            {
                                // Relies on the selected item being a Representante, unlike
                                // SetearCodigoRepresentante, which checks the type first.
                                txtCodRep.Set_Value(((Representante)cmbRepresentante.SelectedItem).Codigo);
                            }
                            else
                            {
                                txtCodRep.Set_Value(string.Empty);
                            }
                        }
                        else
                        {
                            txtCodRep.Set_Value(string.Empty);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false only when the typed customer code belongs to an entity other than the one
        /// on screen, after telling the user and refocusing the code box. Blank codes, unknown
        /// codes and the entity's own code return true.
        /// </summary>
        private bool revisarCodCliente() //revisa codigo cliente y hace dialogresult note este es el lugar para controlar cuando da false q no siga limpiando los textbox
        {
            bool limpiar_textos = true;
            if (!string.IsNullOrWhiteSpace(txtCodCliente.Text))
            {
                // The lookup returns one entity, with Id 0 meaning no match.
                Entidad entidad = (Entidad)EntidadNegocio.CargarEntidades(new Entidad { Codigo = txtCodCliente.Text },
                   EntidadNegocio.Cargar.EntidadCodigo,false,false,false,false,false,false);
                if (entidad.Id > 0)
                {
                    // Excluding id_entidad_visualizada lets a record keep its own code. For
                    // example, if entity 5 is on screen, its own code passes, while a code owned
                    // by entity 8 returns false.
                    if (entidad.Id != id_entidad_visualizada)
                    {
                        limpiar_textos = false;
                        DialogResult dr =
                            MessageBox.Show("Ya existe un Cliente con Codigo " + txtCodCliente.Text,
                            "Cliente Existente", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtCodCliente.Focus();
                    }
                }
            }
            return limpiar_textos;
        }
    }
}
