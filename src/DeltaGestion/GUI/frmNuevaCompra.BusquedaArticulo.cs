/*
 * Handles the article rows of the purchase form's document grid: finding a row by article id,
 * checking entered quantities against the article's current stock, filling a row from the article
 * search dialog, and auto-confirming cells in barcode mode. BuscarArticulo drives the main path.
 * The chosen article fills the row, focus moves to that row's quantity cell, and the caret goes to
 * the end of its text. AnalizarComportamientoBarcode may then accept the cell without the
 * operator. BuscarArticulo sets the shared modo_barcode field that AnalizarComportamientoBarcode
 * reads, so the search has to run before that check.
 */
using System;
using System.Windows.Forms;
using BarcodeLib;
using DeltaGestion.Objetos;
using Microsoft.Reporting.WinForms;



namespace DeltaGestion.GUI
{
    public partial class frmNuevaCompra : FormEx
    {
        #region MÉTODOS


        /// <summary>
        /// Returns the index of the first grid row whose article id cell matches the given article,
        /// or -1. A null article, an id of zero or less, or an empty grid gives -1 without
        /// scanning.
        /// </summary>
        private int BuscarArticuloEnDocumentoActual(Articulo articulo_buscado)
        {
            int filaEncontrada = -1;

            if (articulo_buscado != null)
            {
                if (articulo_buscado.Id > 0 && dgvDocumento.RowCount > 0)
                {
                    foreach (DataGridViewRow fila in dgvDocumento.Rows)
                    {
                        int id_art = 0;
                        // Cells that are missing, null or not numeric leave id_art at 0, which can
                        // never match because the searched id is above zero.
                        if (dgvDocumento[clmIdArticulo.Name, fila.Index] != null && dgvDocumento[clmIdArticulo.Name, fila.Index].Value != null)
                        {
                            int.TryParse(dgvDocumento[clmIdArticulo.Name, fila.Index].Value.ToString(), out id_art);
                        }
                        if (id_art == articulo_buscado.Id)
                        {
                            filaEncontrada = fila.Index;
                            // Stops at the first match, so a duplicate of the article in a later
                            // row is never reported.
                            break;
                        }
                    }
                }
            }

            return filaEncontrada;
        }

        //analiza la cantidad cargada que tiene la fila y la de las filas anteriores ya que pueden agregarse 2 filas con el mismo art. y chequea que tenga stock sino cambia la cantidad
        private bool validar_cantidad_articulo(int rowIndex, bool valida_ingresados_sin_grabar, bool alerta_falta_stock = true, bool posiciona_en_campo = true)
        {
            //los documentos que no afectan stock no se validan:
            if (NuevoDocumento.Afecta_stock == false)
                return true;

            // Starts as true, so every path that skips the stock comparison reports the row as
            // valid.
            bool control_ok = true;

            //estas verificaciones no se realizan para comprobantes de tipo Devolucion cliente ya que es factible que en el momento en que se cargó el comprobante no estuviéramos controlando stock o no categorizado
            //para el artículo, pero se hizo la venta. Por lo tanto cuando se realice la devolución del producto, si o si se tiene que poder ingresar,
            //aún asumiendo que en el momento de la venta el artículo no tuviera categoría de control de stock

            if (NuevoDocumento.Tipo_docum == (short)Documento.TipoDocum.DevolucionMercaderia)
                return false;

            // Any exception in the block is swallowed, and the method then returns control_ok
            // unchanged, which is true unless the stock comparison had already failed.
            try
            {
                int IdArticulo = 0;
                decimal cantidad_en_documento = 0;
                bool ignorar_cantidad = false;

                // A Tag holding "True" on the description or type cell of the row marks it as
                // exempt from the quantity check.
                if (dgvDocumento["clmDescripcion", rowIndex] != null && dgvDocumento["clmDescripcion", rowIndex].Tag != null && dgvDocumento["clmDescripcion", rowIndex].Tag.ToString() == bool.TrueString)
                {
                    ignorar_cantidad = true;
                }
                if (dgvDocumento["clmTipo", rowIndex] != null && dgvDocumento["clmTipo", rowIndex].Tag != null && dgvDocumento["clmTipo", rowIndex].Tag.ToString() == bool.TrueString)
                {
                    ignorar_cantidad = true;
                }

                if (ignorar_cantidad == false)
                {
                    int.TryParse(dgvDocumento[clmIdArticulo.Name, rowIndex].Value.ToString(), out IdArticulo);
                    if (dgvDocumento["clmControla_stock", rowIndex] != null && dgvDocumento["clmControla_stock", rowIndex].Tag != null)
                    {
                        // A controls-stock Tag of "False" also exempts the row. A Tag that is not
                        // a boolean string makes bool.Parse throw, which the catch turns into a
                        // true result.
                        ignorar_cantidad = bool.Parse(dgvDocumento["clmControla_stock", rowIndex].Tag.ToString()) == false;
                    }

                    if (IdArticulo > 0 && ignorar_cantidad == false)
                    {
                        // Reloads the article by id so the comparison uses its current
                        // stock-control flag and stock, not values cached in the grid.
                        Articulo artt = new Articulo(IdArticulo, null, true, true, true);
                        if (artt.Controla_stock)
                        {
                            decimal.TryParse(dgvDocumento[clmCantidad.Name, rowIndex].Value.ToString(), out cantidad_en_documento);

                            if (valida_ingresados_sin_grabar)
                            {
                                #region busco si hay filas por arriba del rowIndex cargadas con el mismo artículo y sumo sus cantidades
                                // Counts rows by position so the row being validated can be
                                // excluded. Every other row with the same article id is added,
                                // whether it is above or below rowIndex.
                                int fila_filtrada = -1;
                                foreach (DataGridViewRow filax in dgvDocumento.Rows)
                                {
                                    fila_filtrada = fila_filtrada + 1;
                                    if (fila_filtrada != rowIndex)
                                    {
                                        int id_art_filtrado = 0;
                                        if (dgvDocumento[clmIdArticulo.Name, filax.Index] != null && dgvDocumento[clmIdArticulo.Name, filax.Index].Value != null)
                                        {
                                            int.TryParse(dgvDocumento[clmIdArticulo.Name, filax.Index].Value.ToString(), out id_art_filtrado);
                                        }
                                        if (id_art_filtrado > 0)
                                        {
                                            if (id_art_filtrado == IdArticulo)
                                            {
                                                decimal cant_filtrada = 0;
                                                decimal.TryParse(dgvDocumento[clmCantidad.Name, filax.Index].Value.ToString(), out cant_filtrada);
                                                // For example, with stock 5, this row at 3 and
                                                // another row of the same article at 3, the total
                                                // becomes 6, and the check below fails.
                                                cantidad_en_documento = cantidad_en_documento + cant_filtrada;
                                            }
                                        }
                                    }
                                }
                                #endregion
                            }
                            if (dgvDocumento[clmTipo.Name, rowIndex] != null && dgvDocumento[clmTipo.Name, rowIndex].Tag != null)
                            {
                                // When the type Tag is the string "3", an empty quantity of zero
                                // is counted as one unit, so the check still compares at least one
                                // unit against stock.
                                if (dgvDocumento[clmTipo.Name, rowIndex].Tag.ToString() == "3")
                                {
                                    //es por unidad ya que se da la opción de unidad fraccionada   
                                    if (cantidad_en_documento == Decimal.Zero)
                                        cantidad_en_documento = Decimal.One;
                                }
                            }

                            // Only a total strictly above stock fails, so a total equal to the
                            // stock passes.
                            if (cantidad_en_documento > artt.Stock_actual)
                            {
                                control_ok = false;
                                if (alerta_falta_stock)
                                {
                                    DialogResult rta_control_ok = MessageBox.Show("El artículo actual no tiene suficiente stock, ingrese una cantidad menor o " + Environment.NewLine +
                                        "modifique la configuración de control de stock y vuelva a intentar agregar el artículo.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                                if (posiciona_en_campo)
                                {
                                    // Moving the current cell to the quantity makes the operator
                                    // correct it, and it triggers the grid's cell-change handling.
                                    dgvDocumento.CurrentCell = dgvDocumento[clmCantidad.Name, rowIndex];
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return control_ok;
        }

        //no hago uso de validar_cantidad_de_articulo porque si hago dgvDocumento.CurrentCell = x este método se dispara
        //al hacerlo de esta forma sólo se me dispara cuando quiero validar
        private bool validarFilaActual()
        {
            // Validates the row above the current one once the cursor has moved past it. There is
            // no sum over other rows, and the alert and refocusing are on.
            if (dgvDocumento.CurrentRow != null)
            {
                if (dgvDocumento.CurrentRow.Index > 0)
                {
                    int filaAnterior = dgvDocumento.CurrentRow.Index - 1;
                    int IdArticulo = 0;
                    if (dgvDocumento[clmIdArticulo.Name, filaAnterior] != null && dgvDocumento[clmIdArticulo.Name, filaAnterior].Value != null)
                    {
                        int.TryParse(dgvDocumento[clmIdArticulo.Name, filaAnterior].Value.ToString(), out IdArticulo);
                    }
                    if (IdArticulo > 0)
                    {
                        return validar_cantidad_articulo(filaAnterior, false);
                    }
                }
            }

            // No current row, the first row, or a previous row without an article id all count as
            // valid.
            return true;
        }

        /// <summary>
        /// Puts the caret at the end of the text in the cell being edited. If there is no editing
        /// control or it is not a TextBox, the cast throws and nothing happens.
        /// </summary>
        private void PosicionarCursorCelda()
        {
            try
            {
                ((TextBox)dgvDocumento.EditingControl).SelectionStart = ((TextBox)dgvDocumento.EditingControl).TextLength;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the article search modally and fills the given row with the selected article. It
        /// then prepares the quantity cell of that row for input.
        /// </summary>
        private void BuscarArticulo(int RowIndex)
        {
            Articulo articulo_buscado = null;

            // The search is filtered by the price list of the document's entity.
            frmBuscarArticulo InterfaceFrmBuscarArticulos = new frmBuscarArticulo
                (
                //esto es para que en la búsqueda me filtre los artículos que pertenezcan a la lista de precios del documento
                NuevoDocumento.Entidad.Lista_precio
                , true
                , true
                );

            // The dialog reports its choice through this event, and the handler stores it in the
            // local variable that is read after ShowDialog returns.
            InterfaceFrmBuscarArticulos.articuloSeleccionado += delegate(Articulo _articulo)
            {
                articulo_buscado = _articulo;
            };

            DialogResult resultado = InterfaceFrmBuscarArticulos.ShowDialog(this, false);

            if (articulo_buscado != null)
            {
                this.Focus();
                bool rta = CompletarDatosArticulo(RowIndex, articulo_buscado, null, true, true, true, true);
                // Barcode mode is taken from the dialog only when an article was chosen.
                // Cancelling turns it off, so no cell is auto-confirmed afterwards.
                modo_barcode = InterfaceFrmBuscarArticulos.modo_barcode;
            }
            else
            {
                modo_barcode = false;
            }

            //esto hay que hacerlo sincrónicamente
            dgvDocumento.CurrentCell = dgvDocumento[clmCantidad.Name, dgvDocumento[clmCantidad.Name, RowIndex].RowIndex];
            PosicionarCursorCelda();
            AnalizarComportamientoBarcode();
            AnalizarComportamientoTeclado();
        }



        /// <summary>
        /// In barcode mode, it confirms the current cell through aceptarDato when the configuration
        /// says that column needs no confirmation. Otherwise the cell is left for the operator.
        /// </summary>
        private void AnalizarComportamientoBarcode()
        {
            if (this.modo_barcode)
            {
                try
                {
                    //por defecto, en el proceso de barcode los campos Descripcion, cantidad, preciounit y unidadmedida modifican
                    //su comportamiento a fin de minimizar al máximo las intervenciones del operador
                    //sin embargo, la descripción del artículo puede no requerirse configurarse según Configuracion.Barcode_NoConfirmar_Descripcion = false
                    string columna_actual = dgvDocumento.CurrentCell.OwningColumn.Name;
                    if (columna_actual == clmDescripcion.Name)
                    {
                        if (Configuracion.Barcode_NoConfirmar_Descripcion)
                        {
                            aceptarDato(false, false, false);
                        }
                    }
                    else if (columna_actual == clmCantidad.Name)
                    {
                        if (Configuracion.Barcode_NoConfirmar_Cantidad)
                        {
                            // An empty quantity becomes 1 before it is accepted, so a scanned item
                            // counts as a single unit.
                            if (dgvDocumento.CurrentCell.Value == null)
                                dgvDocumento.CurrentCell.Value = 1;
                            aceptarDato(false, false, false);
                        }
                    }
                    else if (columna_actual == clmPrecioUnit.Name)
                    {
                        if (Configuracion.Barcode_NoConfirmar_Precio)
                        {
                            decimal precio_unitario = 0;
                            // An unparseable price leaves precio_unitario at zero. So the cell is
                            // auto-accepted only when the edited price is zero or not a number,
                            // and any other price waits for the operator.
                            bool r_ok = decimal.TryParse(dgvDocumento.CurrentCell.EditedFormattedValue.ToString(), out precio_unitario);
                            if (precio_unitario == Decimal.Zero)
                            {
                                aceptarDato(false, false, false);
                            }
                        }
                    }
                    else if (columna_actual == clmUnidadMedida.Name)
                    {
                        if (Configuracion.Barcode_NoConfirmar_UnidadMedida)
                        {
                            aceptarDato(false, false, false);
                        }
                    }
                    else if (columna_actual == clmDescuentoUnitario.Name)
                    {
                        if (Configuracion.Barcode_NoConfirmar_DescuentoUnitario)
                        {
                            // Any exception in these branches, such as no current cell, is
                            // swallowed, and the cell is simply not auto-confirmed.
                            aceptarDato(false, false, false);
                        }
                    }



                }
                catch
                {
                }
            }
        }






        #endregion MÉTODOS

    }

}
