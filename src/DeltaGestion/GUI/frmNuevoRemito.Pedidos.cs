/*
 * Lets the user pick a country by typing its code, and keeps the code box and the country combo in
 * step. It also loads an order chosen in a search dialog into the document grid, asks for a
 * CBU/CVU, and loads an invoice or budget found by a document search. For orders, control passes
 * from the menu to frmBuscarPedido, then through its selection event to frmEntregarPedido, whose
 * delivered event calls EntregarPedido. EntregarPedido sets the entity on NuevoRemito and then
 * adds, updates or removes rows in dgvDocumento, one order item at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI {
    public partial class frmNuevoRemito : FormEx {

        private void txtCodPais_KeyPress(object sender, KeyPressEventArgs e) {
            // Only the Enter key (character 13) triggers the lookup; marking it handled keeps the
            // key from being processed further by the text box.
            if (Char.ToString(e.KeyChar) == ((char)13).ToString()) {
                e.Handled =  true;
                Pais pais = TablasGeneralesNegocio.ObtenerPais(new Pais { Codigo = txtCodPais.Text }, TablasGeneralesNegocio.ObtenerPaisesPor.COD_PAIS);
                // A country with a non-positive Id is taken as not found, so the warning is shown
                // and focus stays in the code box for another try.
                if (pais.Id > 0) {
                    txtCodPais.Text = txtCodPais.Text.ToUpper();
                    // Changing SelectedValue raises cmbPais_SelectedValueChanged, which writes the
                    // country's stored code back into txtCodPais.
                    cmbPais.SelectedValue = pais.Id;
                    System.Media.SystemSounds.Asterisk.Play();
                } else {
                    DialogResult result = MessageBox.Show("No existe el pais correspondiente al código ingresado", "Pais inexistente", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCodPais.Focus();
                }
            }
        }

        private void txtCodPais_GotFocus(object sender, EventArgs e) {
            txtCodPais.SelectAll();
        }

        private void cmbPais_SelectedValueChanged(object sender, EventArgs e) {
            SetearCodigoPais();
        }

        /// <summary>
        /// Copies the code only when the selected item is a Pais; a null selection or an item of
        /// another type leaves the text box as it is.
        /// </summary>
        private void SetearCodigoPais() {
            if (cmbPais.SelectedItem != null) {
                if ((cmbPais.SelectedItem as Pais) != null) {
                    txtCodPais.Text = ((Pais)cmbPais.SelectedItem).Codigo;
                }
            }
        }
        private void dgvDocumento_DataError(object sender, DataGridViewDataErrorEventArgs e) {
        }
        private void pedidoToolStripMenuItem_Click(object sender, EventArgs e) {
            BuscarPedido();
        }
        private void BuscarPedido() {
            frmBuscarPedido frmBuscar = new frmBuscarPedido();
            // The handler is attached before the modal dialog opens, so a selection made inside
            // the dialog reaches FrmBuscar_pedidoSeleccionado while the dialog is still open.
            frmBuscar.pedidoSeleccionado += new frmBuscarPedido._pedidoSeleccionado(FrmBuscar_pedidoSeleccionado);            
            DialogResult result = frmBuscar.ShowDialog(this, false);
        }
        void FrmBuscar_pedidoSeleccionado(Pedido pedido) {
            if (pedido.Id > 0) {
                // CantidadMaximaItems is passed to the delivery form, and only a selected order
                // with a positive Id opens that form.
                frmEntregarPedido frmentrega = new frmEntregarPedido(pedido, CantidadMaximaItems());
                frmentrega.pedidoEntregado += new frmEntregarPedido._pedidoEntregado(EntregarPedido);
                DialogResult result = frmentrega.ShowDialog(this, false);
            }
        }
        /// <summary>
        /// Loads a delivered order into the document: it builds an Articulo for each order item,
        /// finds the grid row already holding that item, then fills it or removes it depending on
        /// the quantity now delivered.
        /// </summary>
        void EntregarPedido(Pedido pedido) {
            
            if (pedido.Id_entidad > 0) {
                // When the order carries an entity id, the entity is rebuilt from that id,
                // replacing any Entidad already on the order.
                pedido.Entidad = new Entidad(pedido.Id_entidad, false, true, true, false);
            }
            if (pedido.Entidad != null) {
                if (pedido.Entidad.Id > 0) {
                    NuevoRemito.Entidad = pedido.Entidad;
                    LeerDatosEntidad();
                }
            }
            if (pedido.Items.Count > 0) {
                foreach (PedidoItem item_pedido in pedido.Items) {
                    bool es_item_nuevo = true;
                    Articulo articulo;
                    // A positive article id other than the generic one is loaded from the catalog;
                    // the generic article and a missing id both give a free-text line built from
                    // the order's own data.
                    if (item_pedido.Id_articulo > 0) {
                        if (item_pedido.Id_articulo != (int)IdArticuloEspecial.GENERICO) {
                            if (NuevoRemito.Entidad != null) {
                                if (NuevoRemito.Entidad.Id > 0) {
                                    if (NuevoRemito.Entidad.Lista_precio != null) {
                                        // The remito entity's price list is used when it has one,
                                        // so catalog prices follow that customer's list.
                                        articulo = new Articulo(item_pedido.Id_articulo, NuevoRemito.Entidad.Lista_precio);
                                    } else {
                                        articulo = new Articulo(item_pedido.Id_articulo);
                                    }
                                } else {
                                    articulo = new Articulo(item_pedido.Id_articulo);
                                }
                            } else {
                                articulo = new Articulo(item_pedido.Id_articulo);
                            }
                            if (articulo.UnidadesMedidas != null) {
                                if (item_pedido.Unidad_medida != null) {
                                    if (item_pedido.Unidad_medida.Id > 0) {
                                        // Narrows the article to the unit of measure used in the
                                        // order; if the article has no such unit, its full list of
                                        // units is kept.
                                        UnidadMedida unidad_medida = articulo.UnidadesMedidas.Where(u => item_pedido.Unidad_medida != null ? u.Id == item_pedido.Unidad_medida.Id : false).FirstOrDefault();
                                        if (unidad_medida != null) {
                                            articulo.UnidadesMedidas = new List<UnidadMedida> { unidad_medida };
                                        }
                                    }
                                }
                            }
                            // With Conserva_precio set, the order price is turned back into the
                            // article's currency and rounded to 2 places, for example 150 / 1.5 =
                            // 100.00; a zero order price keeps the catalog price.
                            if (pedido.Conserva_precio) {
                                if (item_pedido.Precio_unitario != 0) {
                                    articulo.Precio_venta = Utils.redondear((item_pedido.Precio_unitario / item_pedido.Moneda_factor), 2, true);
                                    if (articulo.UnidadesMedidas != null) {
                                        if (articulo.UnidadesMedidas.Count > 0) {
                                            articulo.UnidadesMedidas.First().Precio_venta = Utils.redondear((item_pedido.Precio_unitario / item_pedido.Moneda_factor), 2, true);
                                        }
                                    }
                                    // The order's exchange factor is copied only onto a currency
                                    // with a positive Id, so the line is valued at the rate stored
                                    // with the order.
                                    if (pedido.Conserva_factor_cambio) {
                                        if (articulo.Moneda != null) {
                                            if (articulo.Moneda.Id > 0) {
                                                articulo.Moneda.Factor = item_pedido.Moneda_factor;
                                            }
                                        }
                                    }
                                }
                            }
                        } else {
                            // Generic lines are marked as not new and take the order's description
                            // and price as given, with the VAT record looked up by its percentage.
                            es_item_nuevo = false;
                            articulo = new Articulo {
                                Descripcion = item_pedido.Descripcion,
                                Precio_venta = item_pedido.Precio_unitario,
                                Iva = TablasGeneralesNegocio.ObtenerIVA(new IVA { Porcentaje = item_pedido.IVA }, TablasGeneralesNegocio.ObtenerIVAPor.PORCENTAJE)
                            };
                        }
                    } else {
                        es_item_nuevo = false;
                        articulo = new Articulo {
                            Descripcion = item_pedido.Descripcion,
                            Precio_venta = item_pedido.Precio_unitario,
                            Iva = TablasGeneralesNegocio.ObtenerIVA(new IVA { Porcentaje = item_pedido.IVA }, TablasGeneralesNegocio.ObtenerIVAPor.PORCENTAJE)
                        };
                    }
                    // -1 means no grid row holds this order item yet; the loop keeps the first row
                    // whose article cell holds a PedidoItem with the same Id.
                    int id_item = -1;
                    foreach (DataGridViewRow dgvrow in dgvDocumento.Rows) {
                        if ((dgvDocumento[Constants.COLUMNA_ARTICULO, dgvrow.Index].Value as PedidoItem) != null) {
                            if (((PedidoItem)dgvDocumento[Constants.COLUMNA_ARTICULO, dgvrow.Index].Value).Id == item_pedido.Id) {
                                id_item = dgvrow.Index;
                                break;
                            }
                        }
                    }
                    // A nonzero new delivery fills or adds a row; a zero delivery removes any row
                    // already loaded for that item.
                    if (item_pedido.Nueva_entrega != 0) {
                        if (id_item == -1) {
                            // With no matching row, a new row is added, so a delivered line is
                            // appended instead of overwriting an existing line.
                            id_item = dgvDocumento.Rows.Add();
                        }
                        bool pudo_completar = CompletarDatosArticulo(id_item, articulo, item_pedido, es_item_nuevo);
                        // The quantity is set after CompletarDatosArticulo, so the delivered
                        // amount replaces any quantity that call wrote, and the totals are then
                        // recalculated from the quantity column.
                        dgvDocumento[Constants.COLUMNA_CANTIDAD, id_item].Value = item_pedido.Nueva_entrega;
                        calcularTotales(Constants.COLUMNA_CANTIDAD);
                    } else {
                        if (id_item >= 0) {
                          // Removing the row means that loading an order again drops lines that
                          // are no longer being delivered.
                          dgvDocumento.Rows.RemoveAt(id_item);  
                        }
                        
                    }
                }
                // With a valid entity, any edit in progress is cancelled and the selection cleared
                // before leaving, so the client fields below are not focused.
                if (NuevoRemito.Entidad != null) {
                    if (NuevoRemito.Entidad.Id > 0) {
                        if (editando) {
                            cancelarEdicion();                            
                        }
                        deseleccionarItems();
                        if (dgvDocumento.Rows.Count > 1) {
                            // BeginInvoke defers the focus change until the current event
                            // processing is finished, so the Save button takes focus after the
                            // delivery dialog has closed.
                            this.BeginInvoke(new MethodInvoker(delegate() { btnGrabarDocumento.Focus(); }));
                        }
                        return;
                    }
                }
                // With no valid entity and both client code and name empty, focus goes to the
                // client code so the user can choose a client.
                if (string.IsNullOrEmpty(txtCodCliente.Text)) {
                    if (string.IsNullOrEmpty(txtRSocial.Text)) {
                        txtCodCliente.Focus();
                    }
                }
            }
        }
        private void IngresarCBU() {
            // An empty CBU is prefilled from the first local account whose Cbu is neither null nor
            // empty; if there is none, the field stays empty.
            if (string.IsNullOrEmpty(NuevoRemito.Cbu_informado)) {//Recuperar última CBU en la base de datos (local)
                if (DatosGenerales.cuentas != null) {
                    if (DatosGenerales.cuentas.Count > 0) {
                        Cuenta cuenta = DatosGenerales.cuentas.Where(c => string.Empty != (c.Cbu ?? string.Empty)).FirstOrDefault();
                        if (cuenta != null) {
                            NuevoRemito.Cbu_informado = cuenta.Cbu;
                        }
                    }
                }
            }
            //Pedir CVU/CBU            
            frmInputText frmCBU = new frmInputText("CBU/CVU", "Ingrese CBU/CVU(si no ingresa expresamente, se guardará el anterior): ", NuevoRemito.Cbu_informado, true, true, false, false);
            // The dialog opens with the current CBU as its default value.
            DialogResult result = frmCBU.ShowDialog(this, false);

            // The dialog's text replaces the stored CBU whatever DialogResult is returned.
            NuevoRemito.Cbu_informado = frmCBU.dato;
        }
        private void facturaToolStripMenuItem_Click(object sender, EventArgs e) {
            List<Documento.TipoDocum> documentos_buscados = new List<Documento.TipoDocum>();
               // Only invoices are accepted, with no letter filter.
               documentos_buscados.Add(Documento.TipoDocum.Factura);
               BuscarDocumentos(documentos_buscados);
        }

        private void buscarPresupuestoToolStripMenuItem_Click(object sender, EventArgs e) {
            List<Documento.TipoDocum> documentos_buscados = new List<Documento.TipoDocum>();
            documentos_buscados.Add(Documento.TipoDocum.Presupuesto);
            List<string> documentos_letra_buscados = new List<string>();
            // Budgets are limited to the letter held in factura_b.
            documentos_letra_buscados.Add(factura_b);
            BuscarDocumentos(documentos_buscados, documentos_letra_buscados);
        }

        private void BuscarDocumentos(List<Documento.TipoDocum> documentos_buscados, List<string> letras_documentos = null) {
            // The accepted types are turned into the list of omitted types, which is the form the
            // search dialog expects.
            frmBuscarDocumento frmBuscar = new frmBuscarDocumento(DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(documentos_buscados), false, letras_documentos);
             DialogResult result= frmBuscar.ShowDialog();
             // A document is loaded only when the search returns one with a positive Id; if
             // nothing is returned, the form is left as it was.
             if (frmBuscar.documento_encontrado != null) {
                 if (frmBuscar.documento_encontrado.Id > 0) {
                     CargarDocumento(frmBuscar.documento_encontrado);
                 }
             }
        }
    }
}
