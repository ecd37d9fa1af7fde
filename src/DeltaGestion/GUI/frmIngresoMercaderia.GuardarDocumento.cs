/*
 * Validates the document being edited in the form, builds its item list from the article grid and
 * saves it. The steps run in order: field validation, an optional OK/Cancel prompt, then, only
 * when Configuracion.Pais is 0, one item per filled grid row after checking its article id, stock
 * flag and quantity. DocumentoNegocio saves the document with physical stock movement only when it
 * is new. A new document then goes through authorization, and its result decides which messages
 * and logging follow. An edited document sets DialogResult to OK and raises the edit notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmIngresoMercaderia : FormEx
    {
        #region "GENERAR DOCUMENTO"
        /// <summary>
        /// Any early return leaves DialogResult at None, so a modal form stays open unless the edit
        /// branch at the end sets OK. With solicita_confirmacion false the prompt is skipped and
        /// the save proceeds as if OK had been pressed.
        /// </summary>
        private void GuardarDocumento(bool solicita_confirmacion = true)
        {
            // Resetting first means a value left by an earlier attempt cannot close a modal form
            // when this attempt stops at a validation message.
            DialogResult = DialogResult.None;
            DialogResult resultado;
            List<DeltaGestion.Objetos.PedidoItem> items_entregados = null;
            if (ValidarCampos())
            {
                // This checks only that the grid has rows. Rows that exist but are empty are
                // caught later, when no item is built from them.
                if (dgvDocumento.Rows.Count < 1)
                {
                    string desc_docum = "La mercadería";
                    // Sexo_documento picks the grammatical form of the message. A value of 0 uses
                    // the masculine "El documento", and any other value uses the feminine "La
                    // mercadería".
                    if (NuevoDocumento.Sexo_documento == 0)
                    {
                        desc_docum = "El documento";
                    }
                    DialogResult sarasa1 = MessageBox.Show(this, desc_docum + " " + NuevoDocumento.Tipo_docum_desc.ToLower() + " debe tener al menos un artículo.", string.Format("Datos incompletos - {0}", NuevoDocumento.Tipo_docum_desc), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {
                    string desc_docum_modif = "la mercadería";
                    if (NuevoDocumento.Sexo_documento == 0)
                    {
                        desc_docum_modif = "el documento";
                    }
                    // Any positive Id marks an existing document, so the prompt refers to its
                    // information. For example, Id 15 with Sexo_documento 0 gives "la información
                    // del" followed by the lower-cased type description.
                    if (NuevoDocumento.Id > 0)
                    {
                        desc_docum_modif = "la información de la";
                        if (NuevoDocumento.Sexo_documento == 0)
                        {
                            desc_docum_modif = "la información del";
                        }
                    }

                    if (solicita_confirmacion)
                    {
                        // Only an Id of exactly 0 gets the "registrará" prompt; any other Id gets
                        // the modification prompt.
                        if (NuevoDocumento.Id == 0)
                        {
                            resultado = MessageBox.Show(this, "Se registrará en el sistema " + desc_docum_modif + " " + NuevoDocumento.Tipo_docum_desc.ToLower() + ". ¿Desea continuar?", string.Format("Confirmar {0}", NuevoDocumento.Tipo_docum_desc), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        }
                        else
                        {
                            resultado = MessageBox.Show(this, "Se modificará en el sistema " + desc_docum_modif + " " + NuevoDocumento.Tipo_docum_desc.ToLower() + ". ¿Desea continuar?", string.Format("Confirmar modificación {0}", NuevoDocumento.Tipo_docum_desc), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        }
                    }
                    else
                    {
                        resultado = DialogResult.OK;
                    }

                    if (resultado == DialogResult.OK)
                    {
                        // Items and Ivas are emptied before the totals are recalculated, and Items
                        // is replaced by the rebuilt list further down. Nothing from a previous
                        // attempt is carried into the save.
                        NuevoDocumento.Items.Clear();
                        NuevoDocumento.Ivas.Clear();
                        calcularTotales();
                        items_entregados = new List<DeltaGestion.Objetos.PedidoItem>();
                        // For any other Pais value, nothing past this point runs. The document is
                        // neither built nor saved, and the method ends without a message.
                        if (Configuracion.Pais == 0)
                        {
                            List<DeltaGestion.Objetos.DocumentoItem> items = new List<DeltaGestion.Objetos.DocumentoItem>();
                            // fila counts every grid row, skipped ones included, starting at 1.
                            // The row number in messages therefore matches the row's position in
                            // the grid, for example "fila 3" for the third row.
                            int fila = 0;
                            foreach (var actual in dgvDocumento.Rows)
                            {
                                DataGridViewRow actual2 = (DataGridViewRow)actual;
                                ++fila;
                                // A row is skipped only when the id, code and quantity cells
                                // are all null, such as the empty new-row line.
                                if (actual2.Cells[Columnas.IdArticulo].Value != null || actual2.Cells[Columnas.CodigoArticulo].Value != null || actual2.Cells[Columnas.Cantidad].Value != null)
                                {
                                    DeltaGestion.Objetos.DocumentoItem item = new DeltaGestion.Objetos.DocumentoItem();
                                    int id_art = 0;
                                    decimal imp_cant = 0M;
                                    string unid = string.Empty;

                                    // A non-numeric id cell leaves id_art at 0, which the next
                                    // check reports as an invalid article.
                                    if (dgvDocumento[Columnas.IdArticulo, actual2.Index].Value != null)
                                    {
                                        int.TryParse(dgvDocumento[Columnas.IdArticulo, actual2.Index].Value.ToString(), out id_art);
                                    }
                                    // The id is checked before the Articulo is loaded, so articles
                                    // are only looked up for positive ids. The first failing row
                                    // stops the whole save, and no items built from earlier rows
                                    // are kept.
                                    if (id_art < 1)
                                    {
                                        DialogResult sarasa5 = MessageBox.Show(this, "El artículo de la fila " + fila.ToString() + " no es válido.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }

                                    // A missing or unparseable quantity leaves imp_cant at 0,
                                    // which the quantity check below then rejects.
                                    if (dgvDocumento[Columnas.Cantidad, actual2.Index].Value != null)
                                    {
                                        decimal.TryParse(dgvDocumento[Columnas.Cantidad, actual2.Index].Value.ToString(), out imp_cant);
                                    }

                                    // The article is loaded by id to read its stock flag. Its code
                                    // and description are copied into the item instead of the
                                    // grid's code cell.
                                    DeltaGestion.Objetos.Articulo articulo_impuesto = new DeltaGestion.Objetos.Articulo(id_art);
                                    if (!articulo_impuesto.Controla_stock)
                                    {
                                        DialogResult sarasa6 = MessageBox.Show(this, "El artículo de la fila " + fila.ToString() + " no controla stock.\nPara poder comprar debe activar el campo controla stock en 'gestión de artículos'", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }

                                    // Zero and negative quantities are rejected.
                                    if (imp_cant <= 0m)
                                    {
                                        DialogResult sarasa7 = MessageBox.Show(this, "El artículo de la fila " + fila.ToString() + " tiene cantidad igual a 0.\nLa cantidad debe ser mayor a 0 (cero)", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }

                                    // The unit cell may hold a short unit id, which is resolved to
                                    // its name through UnidadMedida, or the name itself as a
                                    // string. Any other value type leaves the unit empty.
                                    var x_art = dgvDocumento[Columnas.UnidadMetrica, actual2.Index];
                                    if (x_art.Value != null)
                                    {
                                        if (x_art.ValueType == typeof(short))
                                        {
                                            unid = new DeltaGestion.Objetos.UnidadMedida((short)x_art.Value).Nombre;
                                        }
                                        else if (x_art.ValueType == typeof(string))
                                        {
                                            unid = (string)x_art.Value;
                                        }
                                    }

                                    item.Id_articulo = id_art;
                                    item.Codigo = articulo_impuesto.Codigo;
                                    item.Descripcion = articulo_impuesto.Descripcion;
                                    item.Cantidad = imp_cant;
                                    item.Unidad_medida = unid;
                                    // This is always true here, because a row whose article does
                                    // not control stock has already ended the method.
                                    item.Controla_stock = true;
                                    items.Add(item);
                                }
                            }
                            // This is reached when every grid row had null id, code and quantity
                            // cells.
                            if (items.Count < 1)
                            {
                                DialogResult sarasa8 = MessageBox.Show(this, "Debe ingresar al menos un artículo.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                            NuevoDocumento.Items = items;
                            // Impreso_manual is assigned only when the text box has text, so an
                            // empty box keeps whatever value the document already had.
                            if (!String.IsNullOrEmpty(txtImpresoManual.Text))
                            {
                                NuevoDocumento.Impreso_manual = txtImpresoManual.Text;
                            }
                            // A document with a non-positive Id is saved with physical stock
                            // movement and labelled "Guardar Documento" and "SCM". An existing one
                            // is saved without movement and labelled "Modificar Documento" and
                            // "SCMModifDoc". Both labels are used only in the error path.
                            bool Mover_fisico = true;
                            string sesion_scs = "Guardar Documento";
                            string bd = "SCM";
                            if (NuevoDocumento.Id > 0)
                            {
                                Mover_fisico = false;
                                sesion_scs = "Modificar Documento";
                                bd = "SCMModifDoc";
                            }

                            // The button is disabled while the save runs, so it cannot be pressed
                            // again in the meantime. It is enabled again after an exception and
                            // after authorization.
                            btnGrabarDocumento.Enabled = false;
                            try
                            {
                                Int32 id_doc = DeltaGestion.Negocio.DocumentoNegocio.GuardarDocumento(NuevoDocumento, Mover_fisico);
                            }
                            catch (Exception e)
                            {
                                // The failure is logged remotely with the full exception text, and
                                // the same text is shown to the user. The form then stays open.
                                DeltaGestion.Objetos.DeltaWebService.RegistrarActividad("Factura", sesion_scs, e.ToString(), true);
                                resultado = MessageBox.Show(this, "No se pudo registrar el documento en " + bd + ". Error reportado al Service." + Environment.NewLine + Environment.NewLine + e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // Enabling the button again lets the user retry the save after
                                // reading the error.
                                btnGrabarDocumento.Enabled = true;
                                return;
                            }
                            // An Id below 1 (not saved) ends the method without closing the form or notifying
                            // listeners.
                            if (NuevoDocumento.Id < 1)
                            {
                                return;
                            }
                            // A new document is authorized here; an existing one goes straight
                            // to the edit handling after this block.
                            if (Mover_fisico)
                            {
                                // The call receives the document, this form and true. Its result
                                // carries the message text, an icon choice and whether the
                                // document persisted.
                                DeltaGestion.Negocio.DocumentoNegocio.ResultadoAutorizacion res = DeltaGestion.Negocio.DocumentoNegocio.AutorizarDocumentoNuevo(NuevoDocumento, this, true);
                                // Error is the starting value, so an icon value not matched by the
                                // switch is shown as an error.
                                MessageBoxIcon icono_aut = MessageBoxIcon.Error;
                                switch (res.icono)
                                {
                                    case DeltaGestion.Negocio.DocumentoNegocio.IconoResultadoAutorizacion.Information:
                                        icono_aut = MessageBoxIcon.Information;
                                        break;
                                    case DeltaGestion.Negocio.DocumentoNegocio.IconoResultadoAutorizacion.Exclamation:
                                        icono_aut = MessageBoxIcon.Exclamation;
                                        break;
                                    case DeltaGestion.Negocio.DocumentoNegocio.IconoResultadoAutorizacion.Error:
                                        icono_aut = MessageBoxIcon.Error;
                                        break;
                                    default:
                                        break;
                                }
                                btnGrabarDocumento.Enabled = true;
                                // When persiste is true, genero_documento is set, the result
                                // message is shown and prepararFormulario is called before
                                // returning.
                                if (res.persiste)
                                {
                                    genero_documento = true;
                                    if (items_entregados != null)
                                    {
                                        if (items_entregados.Count > 0)
                                        {
                                            foreach (DeltaGestion.Objetos.PedidoItem i in items_entregados)
                                            {
                                                DeltaGestion.Negocio.PedidosNegocio.ActualizarEntrega(i);
                                            }
                                            // Distinct means each order is associated and
                                            // status-checked once, even when several of its items
                                            // appear in the list.
                                            foreach (int id_ped in items_entregados.Select(i => i.Id_pedido).Distinct().ToList())
                                            {
                                                DeltaGestion.Objetos.Pedido pedido = new DeltaGestion.Objetos.Pedido(id_ped, true);
                                                DeltaGestion.Negocio.PedidosNegocio.AsociarDocumento(pedido, NuevoDocumento);
                                                DeltaGestion.Negocio.PedidosNegocio.ComprobarEstadoPedido(pedido);
                                            }
                                        }
                                    }
                                    DialogResult sarasa9 = MessageBox.Show(this, res.resultado, string.Format("Documento {0}", NuevoDocumento.Tipo_docum_desc), MessageBoxButtons.OK, icono_aut);
                                    prepararFormulario();
                                    return;
                                }
                                // When the document does not persist, the result text is reported
                                // with a screenshot, logged under "FEComp" and shown to the user.
                                // cerrar_confirmado is set and focus returns to the save button,
                                // while DialogResult stays None.
                                DeltaGestion.Objetos.DeltaFE.ReportarScreenShotErrorDocumento(NuevoDocumento, res.resultado);
                                DeltaGestion.Objetos.DeltaWebService.RegistrarActividad("Factura", "FEComp", (res.resultado), true);
                                DialogResult sarasa10 = MessageBox.Show(this, res.resultado, string.Format("Documento {0}", NuevoDocumento.Tipo_docum_desc), MessageBoxButtons.OK, icono_aut);
                                cerrar_confirmado = true;
                                btnGrabarDocumento.Focus();
                                return;
                            }
                            // This line is reached only after saving an existing document. It
                            // closes a modal form with OK and then notifies any subscribed listeners.
                            DialogResult = DialogResult.OK;
                            if (documentoEditadoHandlers != null)
                            {
                                documentoEditadoHandlers();
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
