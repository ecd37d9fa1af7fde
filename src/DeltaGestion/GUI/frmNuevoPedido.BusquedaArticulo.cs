/*
 * Lets the user pick an article for a row of the order grid, then decides from the column the
 * cursor lands on and configuration flags whether to call aceptarDato on that cell straight away.
 * BuscarArticulo opens the search dialog, fills the row through CompletarDatosArticulo, moves to
 * the quantity column and then runs the barcode analyzer and the keyboard analyzer in that order.
 * The shared modo_barcode field chooses which analyzer acts. BuscarArticuloEnDocumentoActual
 * separately finds the topmost row holding a given article id.
 */
using System;
using System.Windows.Forms;

namespace DeltaGestion.GUI {
    public partial class frmNuevoPedido : FormEx {

        #region Disparadores
        /// <summary>
        /// Returns the index of the first row whose cId cell parses to the article's Id. It returns
        /// 0 when the article is null, its Id is zero or less, the grid has no rows, or no row
        /// matches, the same value as a match in row 0.
        /// </summary>
        private int BuscarArticuloEnDocumentoActual(DeltaGestion.Objetos.Articulo articulo_buscado) {
            // BUSCAR UN ARTICULA EN EL DOCUMENTO ACTUAL. DE TENER VARIOS ARTICULOS DEVUELVE EL QUE ESTA MAS ARRIBA DEL DOCUMENTO.
            int RowIndex = 0;
            if (articulo_buscado != null) {
                if (articulo_buscado.Id > 0) {
                    if (dgvDocumento.Rows != null) {
                        if (dgvDocumento.Rows.Count > 0) {
                            foreach (DataGridViewRow Row in dgvDocumento.Rows) {
                                Int32 id = 0;
                                if (dgvDocumento[cId, Row.Index].Value != null) {
                                    // Text that does not parse leaves id at 0, which can never
                                    // equal an Id that passed the Id > 0 check.
                                    int.TryParse(dgvDocumento[cId, Row.Index].Value.ToString(), out id);
                                }
                                if (id == articulo_buscado.Id) {
                                    RowIndex = Row.Index;
                                    // Stopping at the first match keeps the row nearest the top.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return RowIndex;
        }
        /// <summary>
        /// Puts the caret after the last character of the cell editor; if there is no editing
        /// control or it is not a TextBox, the exception is swallowed.
        /// </summary>
        private void PosicionarCursorCelda() {
            try {
                ((TextBox)dgvDocumento.EditingControl).SelectionStart = ((TextBox)dgvDocumento.EditingControl).TextLength;
            } catch { }
        }
        private void BuscarArticulo(int RowIndex) {
            DeltaGestion.Objetos.Articulo articulo_busqueda = null;
            frmBuscarArticulo frm = new frmBuscarArticulo(NuevoPedido.Entidad.Lista_precio, false, true);
            // The handler writes into the captured local, so the chosen article is still available
            // after the modal dialog closes; if the event never fires, articulo_busqueda stays
            // null.
            frm.articuloSeleccionado += new frmBuscarArticulo._articuloSeleccionado(delegate(DeltaGestion.Objetos.Articulo articulo_buscado){
                articulo_busqueda = articulo_buscado;
            });
            DialogResult result = frm.ShowDialog(this, false);
            if (articulo_busqueda != null) {
                Refresh();
                CompletarDatosArticulo(RowIndex, articulo_busqueda, null);
                // Barcode mode is taken from the dialog only when an article was chosen; an empty
                // search switches it off so the keyboard rules apply instead.
                modo_barcode = frm.modo_barcode;
            } else {
                modo_barcode = false;
            }
            // Runs whether or not an article was chosen, so RowIndex must be a valid row of the
            // grid.
            dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells[cCantidad];
            PosicionarCursorCelda();
            // The barcode analyzer runs first because it can clear modo_barcode, which the
            // keyboard analyzer then reads.
            AnalizarComportamientoBarcode();
            AnalizarComportamientoTeclado();
        }
        /// <summary>
        /// Acts only while modo_barcode is true, reading the current column's name and calling
        /// aceptarDato(false, false, true) when the matching Barcode_NoConfirmar flag is set.
        /// </summary>
        private void AnalizarComportamientoBarcode() {
            decimal Precio = 0;
            // MODO BARCODE
            if (modo_barcode) {
                try {
                    string CodigoBarra = dgvDocumento.Columns[dgvDocumento.CurrentCell.ColumnIndex].Name;
                    // On this column barcode mode is switched off and nothing is accepted; the
                    // keyboard analyzer that runs next skips this column as well.
                    if (CodigoBarra == BarcodeCantidadDescripcion) {
                        modo_barcode = false;
                    } else {
                        if (CodigoBarra == cCantidad) {
                            if (Configuracion.Barcode_NoConfirmar_Descripcion) {
                                aceptarDato(false, false, true);
                            }
                        } else {
                            if (CodigoBarra == "CANTEDI") {
                                if (Configuracion.Barcode_NoConfirmar_Cantidad) {
                                    // Sets the quantity to 1 before accepting it.
                                    dgvDocumento.CurrentCell.Value = 1;
                                    aceptarDato(false, false, true);
                                }
                            } else {
                                if (CodigoBarra == "PRECIO") {
                                    if (Configuracion.Barcode_NoConfirmar_Precio) {
                                        // Accepts only when the value parses to 0, so "12.50" is
                                        // not accepted while unparseable text is; a null Value
                                        // throws here and the catch leaves the cell unaccepted.
                                        decimal.TryParse(dgvDocumento.CurrentCell.Value.ToString(), out Precio);
                                        if (Precio == 0) aceptarDato(false, false, true);
                                    }
                                } else {
                                    if (CodigoBarra == "UNOR") {
                                        if (Configuracion.Barcode_NoConfirmar_UnidadMedida) {
                                            aceptarDato(false, false, true);
                                        }
                                    } else {
                                        if (CodigoBarra == "DCTOUNI") {
                                            if (Configuracion.Barcode_NoConfirmar_DescuentoUnitario) {
                                                aceptarDato(false, false, true);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                } catch { }
            }
        }
        /// <summary>
        /// Keyboard version of the same rules, acting only while modo_barcode is false and using
        /// the FacturadorTeclado flags.
        /// </summary>
        private void AnalizarComportamientoTeclado() {
            decimal Precio = 0;
            if (!modo_barcode) {
                try {
                    string CampoDisparador = dgvDocumento.Columns[dgvDocumento.CurrentCell.ColumnIndex].Name;
                    if (CampoDisparador != BarcodeCantidadDescripcion) {
                        if (CampoDisparador == cCantidad) {
                            if (Configuracion.FacturadorTeclado_NoConfirmar_Descripcion) {
                                // Unlike the barcode path, this column is accepted only when the
                                // cell holds non-empty text.
                                if (dgvDocumento.CurrentCell.Value != null) {
                                    if (!string.IsNullOrEmpty(dgvDocumento.CurrentCell.Value.ToString())) {
                                        aceptarDato(false, false, true);
                                    }
                                }
                            }
                        } else {
                            if (CampoDisparador == "CANTEDI") {
                                if (Configuracion.FacturadorTeclado_NoConfirmar_Cantidad) {
                                    dgvDocumento.CurrentCell.Value = 1;
                                    aceptarDato(false, false, true);
                                }
                            } else {
                                if (CampoDisparador == "PRECIO") {
                                    if (Configuracion.FacturadorTeclado_NoConfirmar_Precio) {
                                        // A null cell or value leaves Precio at 0, so it is
                                        // accepted here, whereas the barcode path throws on a null
                                        // value and accepts nothing.
                                        if (dgvDocumento.CurrentCell != null) {
                                            if (dgvDocumento.CurrentCell.Value != null) {
                                                decimal.TryParse(dgvDocumento.CurrentCell.Value.ToString(), out Precio);
                                            }
                                        }
                                        if (Precio == 0) aceptarDato(false, false, true);
                                    }
                                } else {
                                    if (CampoDisparador == "UNOR") {
                                        if (Configuracion.FacturadorTeclado_NoConfirmar_UnidadMedida) {
                                            aceptarDato(false, false, true);
                                        }
                                    } else {
                                        if (CampoDisparador == "DCTOUNI") {
                                            if (Configuracion.FacturadorTeclado_NoConfirmar_DescuentoUnitario) {
                                                aceptarDato(false, false, true);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                } catch { }
            }
        }
        #endregion
    }
}
