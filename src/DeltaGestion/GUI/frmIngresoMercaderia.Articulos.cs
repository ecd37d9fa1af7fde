/*
 * Loads articles into the rows of the goods-entry grid dgvDocumento, either from items read out of
 * a QR code or from an article picked in the search dialog. Both paths fill the row through
 * CompletarDatosArticulo, put the caret in the Cantidad cell and then call
 * AnalizarComportamientoBarcode, which reads the shared modo_barcode flag. Other helpers count an
 * article's rows or find its first row, move the entry to the next row within
 * configViewDocumento.lineas_max, delete the current row after confirmation and reset the document
 * totals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmIngresoMercaderia : FormEx
    {
        /// <summary>
        /// Writes each QR item into the grid starting at entryRow, moving one row down only when
        /// the grid grew during that item's load.
        /// </summary>
        private void CompletarDatosArticulosQR(int entryRow, List<DocumentoItem> items_qr)
        {
            foreach (DocumentoItem _item in items_qr)
            {
                //obtengo el articulo que corresponde con el numero de proveedor
                Articulo articulo = ArticuloNegocio.ObtenerPorCodigoProveedor(_item.Codigo);//numero de proveedor

                // A supplier code with no match yields a fallback Articulo built from the code. It
                // is written only if its Id comes out positive.
                if (articulo == null || articulo.Id == 0)
                {
                    articulo = new Articulo(_item.Codigo, null,false, false);
                }

                if (articulo != null)
                {
                    if (articulo.Id > 0)
                    {
                        // Articles that don't control stock are skipped and leave entryRow where
                        // it is.
                        if (articulo.Controla_stock)
                        {
                            // Rows are counted before and after loading so the code can tell
                            // whether a new row was added.
                            int row_count = 0;
                            if (dgvDocumento.Rows != null)
                            {
                                row_count = dgvDocumento.Rows.Count;
                            }

                            // Set before the load so AnalizarComportamientoBarcode handles this
                            // item as a scan.
                            modo_barcode = true;
                            // The quantity read from the QR code goes into the Cantidad cell. A
                            // zero quantity leaves that cell untouched.
                            CompletarDatosArticulo(entryRow, articulo, _item.Cantidad);//el item.cantidad es de donde saco la cantidad del QR
                            dgvDocumento.CurrentCell = dgvDocumento[Columnas.Cantidad, entryRow];
                            PosicionarCursorCelda();
                            AnalizarComportamientoBarcode();   
                            
                            int row_count2 = 0;
                            if(dgvDocumento.Rows != null)
                            {
                                row_count2 = dgvDocumento.Rows.Count;
                            }

                            // Example: the grid has 3 rows before and 4 after, so the next item
                            // goes to entryRow + 1. If the count doesn't change, the next item
                            // overwrites the same entryRow.
                            if (row_count != row_count2)
                            {
                                //avanzo a la siguiente fila
                                entryRow += 1;
                            }

                        }



                    }
                }
            }
        }

        /// <summary>
        /// Moves the caret to the end of the cell being edited so that typing adds to the value
        /// instead of replacing it. The editor is cast to TextBox, and any exception is swallowed.
        /// </summary>
        private void PosicionarCursorCelda()
        {
            try
            {
                if (dgvDocumento.EditingControl != null)
                {
                    ((TextBox)dgvDocumento.EditingControl).SelectionStart = ((TextBox)dgvDocumento.EditingControl).TextLength;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the article search dialog and, if an article is chosen, fills RowIndex with it the
        /// same way a QR item is loaded.
        /// </summary>
        private void BuscarArticulo(int RowIndex)
        {
            Articulo articulo_buscado = null;

            frmBuscarArticulo frmBuscarArticulo = new frmBuscarArticulo(false, false, false);
            // The dialog reports its choice through this event, so the local stays null when
            // nothing is selected.
            frmBuscarArticulo.articuloSeleccionado += delegate(Articulo articulo)
            {
                articulo_buscado = articulo;
            };
            DialogResult r = frmBuscarArticulo.ShowDialog(this, false);
            // Cleared first, so a cancelled search leaves barcode mode off. The mode is taken from
            // the dialog only after a selection.
            modo_barcode = false;
            if (articulo_buscado != null)
            {
                this.Refresh();
                CompletarDatosArticulo(RowIndex, articulo_buscado);
                modo_barcode = frmBuscarArticulo.modo_barcode;
                dgvDocumento.CurrentCell = dgvDocumento[Columnas.Cantidad, RowIndex];
                PosicionarCursorCelda();
                AnalizarComportamientoBarcode();
            }
        }

        /// <summary>
        /// Obtengo la cantidad de veces que el articulo esta en el documento actual
        /// </summary>
        /// <param name="articulo_buscado"></param>
        /// <returns></returns>
        private int ObtenerCoincidenciasArticuloEnDocumentoActual(Articulo articulo_buscado)
        {
            // Returns 0 for a null article or an Id of 0 or less, because none of those can match
            // a grid row.
            int coincidencias = 0;
            if (articulo_buscado != null)
            {
                if (articulo_buscado.Id > 0)
                {
                    if (dgvDocumento.Rows != null)
                    {
                        if (dgvDocumento.Rows.Count > 0)
                        {
                            foreach (DataGridViewRow row in dgvDocumento.Rows) //me fijo la cantidad de veces que ya existe el producto
                            {
                                // IdArticulo cells that are null or don't parse as int count as 0,
                                // so they never match a positive Id. Example: cells 5, 5, null, 7
                                // searched for Id 5 give 2.
                                int articulo_grid = 0;
                                if (dgvDocumento[Columnas.IdArticulo, row.Index].Value != null)
                                {
                                    bool parseado = int.TryParse(dgvDocumento[Columnas.IdArticulo, row.Index].Value.ToString(), out articulo_grid );
                                }
                                if (articulo_grid == articulo_buscado.Id)
                                {
                                    coincidencias += 1;
                                }
                            }
                        }
                    }
                }
            }

            return coincidencias;
        }


        /// <summary>
        /// Returns the lowest index of a row whose IdArticulo equals the article's Id. It also
        /// returns 0 when there is no match, so only a count above zero from
        /// ObtenerCoincidenciasArticuloEnDocumentoActual tells a match in row 0 apart from no
        /// match.
        /// </summary>
        private int ObtenerPrimerIndexArticuloEnDocumentoActual(Articulo articulo_buscado)
        {
            int indice = 0;
            bool encontrado = false;
            if (articulo_buscado != null)
            {
                if (articulo_buscado.Id > 0)
                {
                    if (dgvDocumento.Rows != null)
                    {
                        if (dgvDocumento.Rows.Count > 0)
                        {
                            // Rows are visited in index order, so the first match is already the
                            // lowest index. The later comparison only keeps that minimum.
                            foreach (DataGridViewRow row in dgvDocumento.Rows)
                            {
                                int articulo_grid = 0;
                                if (dgvDocumento[Columnas.IdArticulo, row.Index].Value != null)
                                {
                                    bool parseado = int.TryParse(dgvDocumento[Columnas.IdArticulo, row.Index].Value.ToString(), out articulo_grid);
                                }
                                if (articulo_grid == articulo_buscado.Id)
                                {
                                    if (!encontrado)
                                    {
                                        indice = row.Index;
                                        encontrado = true;
                                    }
                                    else
                                    {
                                        if (row.Index < indice)
                                        {
                                            indice = row.Index;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return indice;
        }

        /// <summary>
        /// Only articles with a positive Id are written. Otherwise the row is left as it was.
        /// </summary>
        private void CompletarDatosArticulo(int RowIndex, Articulo articulo, decimal cantidad = 0)
        {

            if (articulo.Id > 0)
            {
                dgvDocumento[Columnas.IdArticulo, RowIndex].Value = articulo.Id;
                dgvDocumento[Columnas.CodigoArticulo, RowIndex].Value = articulo.Codigo;
                dgvDocumento[Columnas.Articulo, RowIndex].Value = articulo.Descripcion;

                //reescribo el DataGridViewCell de UnidadMetrica con un combo para Agregar las unidades de Medidas
                if (articulo.UnidadesMedidas == null)
                {
                    // The article object itself gets a single BASE unit, priced at its sale price
                    // rounded to Configuracion.Parametros.Decimales_n decimals. The code that
                    // follows relies on at least one unit being present.
                    articulo.UnidadesMedidas = new List<UnidadMedida>();
                    articulo.UnidadesMedidas.Add(new UnidadMedida()
                    {
                        Nombre = "BASE",
                        Precio_venta = Utils.redondear(articulo.Precio_venta, Configuracion.Parametros.Decimales_n, true)
                    });
                }
                // With several units the cell becomes a combo listing them by Nombre, with the
                // first one selected. With one unit it becomes a read-only text cell showing that
                // unit's name.
                if (articulo.UnidadesMedidas.Count() > 1)
                {
                    DataGridViewComboBoxCell cb_uni_med = new DataGridViewComboBoxCell();
                    cb_uni_med.DataSource = articulo.UnidadesMedidas;
                    cb_uni_med.ValueMember = "Nombre";
                    cb_uni_med.DisplayMember = "Nombre";
                    cb_uni_med.Value = articulo.UnidadesMedidas[0].Nombre;
                    cb_uni_med.FlatStyle = FlatStyle.Flat;
                    dgvDocumento[Columnas.UnidadMetrica, RowIndex] = cb_uni_med;
                }
                else
                {
                    DataGridViewTextBoxCell tbUMedida = new DataGridViewTextBoxCell();
                    tbUMedida.ValueType = typeof(string);
                    dgvDocumento[Columnas.UnidadMetrica, RowIndex] = tbUMedida;
                    dgvDocumento[Columnas.UnidadMetrica, RowIndex].Value = articulo.UnidadesMedidas[0].Nombre;
                    dgvDocumento[Columnas.UnidadMetrica, RowIndex].ReadOnly = true;
                }

                // The default of 0 leaves any quantity already in the row unchanged.
                if (cantidad != 0)
                {
                    dgvDocumento[Columnas.Cantidad, RowIndex].Value = cantidad;
                }
            }
        }



        /// <summary>
        /// Devuelve la fila actual despues de avanzar a la siguiente si es que la hay.
        /// </summary>
        /// <returns>fila actual</returns>
        private int avanzarFila(bool valida_fila = true)
        {
            // On the last row, a new row is added only while the grid is below
            // configViewDocumento.lineas_max. Otherwise the user is told the document is full.
            if (ultimaFila())
            {
                if (dgvDocumento.Rows.Count >= configViewDocumento.lineas_max)//cantidad de items
                {
                    DialogResult DiagRes = Utils.MostrarAlerta(this, Textos.InformacionComprobanteMax, Textos.tituloinformacion,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // When full during an edit, the edit is cancelled and an empty current row is
                    // removed. Focus moves to the save button only if more than one row remains.
                    if (editando)
                    {
                        if (filaSinDatos(dgvDocumento.CurrentRow.Index))
                        {
                            cancelarEdicion();
                            dgvDocumento.Rows.RemoveAt(dgvDocumento.CurrentRow.Index);
                        }
                        else
                        {
                            cancelarEdicion();
                        }
                        deseleccionarItems();

                        if (dgvDocumento.Rows.Count > 1)
                        {

                            btnGrabarDocumento.Focus();
                        }
                    }

                }
                else
                {
                    agregarFila(valida_fila);
                }
            }
            else
            {
                // Not on the last row: the entry just moves down to the next row.
                siguienteFila();
            }

            // Returns 0 when there is no current row.
            if (dgvDocumento.CurrentRow != null)
            {
                return dgvDocumento.CurrentRow.Index;
            }
            else
            {
                return 0;
            }


        }

        /// <summary>
        /// Pone en cero los totales del documento
        /// </summary>
        private void calcularTotales()
        {
            // The _calculoEnCurso flag stops reentrant calls, such as calls triggered by grid
            // events during the update, and finally clears it even after an error.
            if (_calculoEnCurso)
            {
                return;
            }

            _calculoEnCurso = true;
            try
            {
                // Every total of NuevoDocumento is set to zero here. Nothing in this method reads
                // the grid rows.
                NuevoDocumento.Gravado = 0;
                NuevoDocumento.No_gravado = 0;
                NuevoDocumento.Subtotal = 0;
                NuevoDocumento.Descuento = 0;
                NuevoDocumento.Percepciones = 0;
                NuevoDocumento.Iva = 0;
                NuevoDocumento.Total = 0;
            }
            catch (Exception ex)
            {
                // Any exception while setting the totals is shown to the user instead of being
                // thrown.
                DialogResult DiagRes = Utils.MostrarAlerta(this, ex.Message, Textos.error,
                      MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                _calculoEnCurso = false;
            }

        }



        /// <summary>
        /// Pregunta si es necesario confirmar la eliminación del registro seleccionado y lo elimina
        /// </summary>
        private void confirmar_y_borrar(int opcionTextoPregunta = 0)
        {
            string pregunta_confirmar_borrado = Textos.ConfirmarBorradoRegistro;
            string titulo_confirmar_borrado = Textos.confirmacionborrar;
            if ((Utils.MostrarAlerta(this, pregunta_confirmar_borrado, titulo_confirmar_borrado,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Error)) == DialogResult.OK)
            {
                // Any edit in progress is ended before its row is removed from the grid.
                if (editando)
                {
                    cancelarEdicion();
                }
                // Removes the current row, so a current row must exist when the user confirms.
                int index = dgvDocumento.CurrentRow.Index;
                dgvDocumento.Rows.RemoveAt(index);

                // Run after the removal so the totals reflect the remaining rows.
                calcularTotales();
            }
        }
    }
}
