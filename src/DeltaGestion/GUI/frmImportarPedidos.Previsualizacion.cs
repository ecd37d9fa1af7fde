/*
 * Reads the first worksheet of the chosen Excel workbook and uses it to preview order lines in
 * dgvPrevisualizacion, through the shared tablaArticulosImportados table. PrevisualizarDatos maps
 * each field to a sheet column using the selected index of its combo box, and it counts an index
 * below NoAplicaIndex as mapped. It skips leading rows by cmbFilaPrimerItem, drops rows with no
 * order data and stops after 100 kept rows. The table is emptied and refilled on each call, and
 * FormatearGrilla is then run on the grid. MedidasGrilla shows the grid's current column names and
 * widths.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ExcelDataReader;

namespace DeltaGestion.GUI
{
    public partial class frmImportarPedidos : FormEx
    {
        /// <summary>
        /// Returns early without touching the grid when no path is set, and unbinds the grid when
        /// the path no longer exists. Every error that escapes the per-field blocks is caught once
        /// by the outer block and shown in an error box. FormatearGrilla runs after both a
        /// successful read and a caught error.
        /// </summary>
        private void PrevisualizarDatos()
        {
            decimal cantidad = 0, precioUnitario = 0, porcentajeIVA = 0, contador = 0;
            String pedido, cod, cuit, descripcion, fecha, cant, cuPU;
            IExcelDataReader excelReader;
            FileStream fileStream;

            if (String.IsNullOrEmpty(ruta_excel))
                return;

            if (!File.Exists(ruta_excel))
            {
                // Unbinding empties the grid, so rows previewed from a file that has been removed
                // are not left on screen.
                dgvPrevisualizacion.DataSource = null;
                return;
            }

            // Rows.Clear below relies on this table being non-null. If it is null, the resulting
            // exception is shown by the outer catch.
            if (tablaArticulosImportados != null)
                dgvPrevisualizacion.DataSource = tablaArticulosImportados;

            // The path is stored and the configuration is saved before the file is read, so the
            // selection is kept even when the read below fails.
            Configuracion.RutaExcelPedidosSeleccionada = ruta_excel;
            Configuracion.GuardarConfiguracion(Constantes.INI_RUTA_EXCEL_NOTAS_PEDIDO, null);

            try
            {
                // With Log false, the per-field catch blocks discard their errors without a
                // message, and the field keeps its empty default.
                bool Log = false;
                // Caps the preview. Only rows that pass the emptiness test count towards it, so
                // skipped leading rows and blank rows do not use it up.
                short maxFilas = 100;

                // Only the rows are removed, so the table bound to the grid stays bound and shows
                // just the rows from this read.
                tablaArticulosImportados.Rows.Clear();

                contador = 0;

                // The file is opened read-only with FileShare.Read. If another process has it open
                // for writing, opening fails and the outer catch reports it.
                using (fileStream = File.Open(ruta_excel, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (excelReader = ExcelReaderFactory.CreateOpenXmlReader(fileStream))
                    {
                        // AsDataSet loads the whole workbook into memory, but only Tables[0] is
                        // read below.
                        System.Data.DataSet libroExcel = excelReader.AsDataSet();
                        if (libroExcel.Tables != null)
                        {
                            if (libroExcel.Tables.Count > 0)
                            {
                                // Starts at -1 so that, after the increment, it equals the
                                // zero-based row index. With cmbFilaPrimerItem at index 2, rows 0
                                // and 1 are skipped and row 2 is the first row read.
                                decimal filaPrimerItem = decimal.MinusOne;
                                foreach (DataRow rowArticulo in libroExcel.Tables[0].Rows)
                                {
                                    filaPrimerItem++;
                                    if (filaPrimerItem < cmbFilaPrimerItem.SelectedIndex)
                                        continue;

                                    // Every text field starts empty for each row, so an unmapped
                                    // column or a failed read leaves that field blank instead of
                                    // carrying over the previous row's value.
                                    pedido =
                                        cod =
                                        cuit =
                                        descripcion =
                                        fecha =
                                        cant =
                                        cuPU = String.Empty;

                                    // These are reset so that a skipped or unmapped numeric field
                                    // reads as 0 for this row.
                                    cantidad = 0;
                                    precioUnitario = 0;
                                    porcentajeIVA = 0;

                                    bool esFilaConDatos = true;

                                    // Each field is read in its own try block. An error in one
                                    // column, such as a selected index past the row's last column,
                                    // leaves only that field blank, and the rest of the row is
                                    // still read.
                                    try
                                    {
                                        // A combo index below NoAplicaIndex is used directly as
                                        // the column index. Any other index means the field is not
                                        // mapped.
                                        if (cmbColFecha.SelectedIndex < NoAplicaIndex)
                                        {
                                            string valorFecha = rowArticulo[cmbColFecha.SelectedIndex].ToString();
                                            char[] busqueda = new char[] { ' ' };
                                            // Keeps only the text before the first space, so a
                                            // cell that converts to a date followed by a time
                                            // keeps just the date part.
                                            fecha = valorFecha.Split(busqueda)[0].Trim();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        if (Log)
                                        {
                                            DialogResult dialogResult = MessageBox.Show(ex.Message);
                                        }
                                    }

                                    try
                                    {
                                        if (cmbColNPedido.SelectedIndex < NoAplicaIndex)
                                        {
                                            pedido = rowArticulo[cmbColNPedido.SelectedIndex].ToString().Trim();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        if (Log)
                                        {
                                            DialogResult dialogResult = MessageBox.Show(ex.Message);
                                        }
                                    }

                                    try
                                    {
                                        if (cmbColCodigoArt.SelectedIndex < NoAplicaIndex)
                                        {
                                            cod = rowArticulo[cmbColCodigoArt.SelectedIndex].ToString().Trim();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        if (Log)
                                        {
                                            DialogResult dialogResult = MessageBox.Show(ex.Message);
                                        }
                                    }

                                    try
                                    {
                                        if (cmbColDescArticulo.SelectedIndex < NoAplicaIndex)
                                        {
                                            descripcion = rowArticulo[cmbColDescArticulo.SelectedIndex].ToString().Trim();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        if (Log)
                                        {
                                            DialogResult dialogResult = MessageBox.Show(ex.Message);
                                        }
                                    }

                                    try
                                    {
                                        // The customer code column takes precedence. The CUIT
                                        // column is read only when the code column is not mapped,
                                        // not when a mapped code cell is empty.
                                        if (cmbColCodCliente.SelectedIndex < NoAplicaIndex)
                                        {
                                            cuit = rowArticulo[cmbColCodCliente.SelectedIndex].ToString().Trim();
                                        }
                                        else if (cmbColCUITCliente.SelectedIndex < NoAplicaIndex)
                                        {
                                            cuit = rowArticulo[cmbColCUITCliente.SelectedIndex].ToString().Trim();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        if (Log)
                                        {
                                            DialogResult dialogResult = MessageBox.Show(ex.Message);
                                        }
                                    }

                                    try
                                    {
                                        if (cmbColCantidad.SelectedIndex < NoAplicaIndex)
                                        {
                                            // TryParse uses the current culture and sets cantidad
                                            // to 0 on failure. A non-empty cell that parses to 0
                                            // or fails to parse, for example "abc", keeps its raw
                                            // trimmed text. An empty cell gives cant = "0", and
                                            // that value reaches the emptiness test below.
                                            Decimal.TryParse(rowArticulo[cmbColCantidad.SelectedIndex].ToString().Trim(), out cantidad);
                                            if (cantidad == 0 && !String.IsNullOrEmpty(rowArticulo[cmbColCantidad.SelectedIndex].ToString().Trim()))
                                                cant = rowArticulo[cmbColCantidad.SelectedIndex].ToString().Trim();
                                            else
                                                cant = cantidad.ToString();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        if (Log)
                                        {
                                            DialogResult dialogResult = MessageBox.Show(ex.Message);
                                        }
                                    }

                                    try
                                    {
                                        if (cmbColPrecioUnitario.SelectedIndex < NoAplicaIndex)
                                        {
                                            // Unlike the quantity, an empty price cell leaves cuPU
                                            // empty. A parsed non-zero price also leaves it empty
                                            // until it is formatted further down. Only a non-empty
                                            // cell that parses to 0 or fails to parse keeps its
                                            // raw text here.
                                            Decimal.TryParse(rowArticulo[cmbColPrecioUnitario.SelectedIndex].ToString().Trim(), out precioUnitario);
                                            if (precioUnitario == 0)
                                            {
                                                if (!String.IsNullOrEmpty(rowArticulo[cmbColPrecioUnitario.SelectedIndex].ToString().Trim()))
                                                    cuPU = rowArticulo[cmbColPrecioUnitario.SelectedIndex].ToString().Trim();
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        if (Log)
                                        {
                                            DialogResult dialogResult = MessageBox.Show(ex.Message);
                                        }
                                    }

                                    try
                                    {
                                        if (cmbColPorcentajeIVA.SelectedIndex < NoAplicaIndex)
                                        {
                                            // NumberStyles.Any with the current culture also
                                            // accepts currency symbols, thousands separators,
                                            // exponents and parentheses, which the default parse
                                            // used for quantity and price rejects.
                                            Decimal.TryParse(rowArticulo[cmbColPorcentajeIVA.SelectedIndex].ToString(), NumberStyles.Any, CultureInfo.CurrentCulture, out porcentajeIVA);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        if (Log)
                                        {
                                            DialogResult dialogResult = MessageBox.Show(ex.Message);
                                        }
                                    }

                                    // A row counts as empty only when quantity, price, date,
                                    // order, article code and customer are all blank or equal
                                    // ValorCeldaVacia(). Description and VAT rate are not checked, so a
                                    // row holding only a description is dropped.
                                    if ((cant == ValorCeldaVacia() || String.IsNullOrEmpty(cant)))
                                    {
                                        if ((cuPU == ValorCeldaVacia() || String.IsNullOrEmpty(cuPU)))
                                        {
                                            if (String.IsNullOrEmpty(fecha))
                                            {
                                                if (String.IsNullOrEmpty(pedido))
                                                {
                                                    if (String.IsNullOrEmpty(cod))
                                                    {
                                                        if (String.IsNullOrEmpty(cuit))
                                                        {
                                                            esFilaConDatos = false;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Only rows with data are formatted and added. The emptiness
                                    // test above depends on the raw or "0" text set while reading
                                    // the cells.
                                    if (esFilaConDatos)
                                    {
                                        // A non-zero parsed value is rewritten with the company
                                        // number format. For example, a quantity that parses to 12
                                        // is shown as 12 formatted with FormatoNumericoEmpresa,
                                        // while a zero result keeps the raw text or "0" set above.
                                        if (cantidad != 0)
                                        {
                                            cant = cantidad.ToString(Configuracion.FormatoNumericoEmpresa);
                                        }

                                        if (precioUnitario != 0)
                                        {
                                            cuPU = precioUnitario.ToString(Configuracion.FormatoNumericoEmpresa);
                                        }

                                        // Values are added by position, so their order must match
                                        // the column order of tablaArticulosImportados.
                                        tablaArticulosImportados.Rows.Add(pedido, cod, cuit, descripcion, cant, cuPU);

                                        contador++;

                                        // contador counts only kept rows. When it reaches 100 the
                                        // loop stops, and later rows of the sheet are not
                                        // previewed.
                                        if (contador == maxFilas)
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached by failures in opening, reading or filling the table. Rows added before
                // the error stay in the table and in the grid.
                DialogResult dialogResult = MessageBox.Show(this, ex.Message, Constantes.TEXTO_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Runs after both a complete read and a caught error, so whatever rows are in the
            // table get formatted.
            FormatearGrilla();
        }

        /// <summary>
        /// Builds one line per column of the preview grid from its name, Constantes.COMILLAS_JSON
        /// and its current width, then shows the lines in a plain message box. It does not change
        /// the grid.
        /// </summary>
        private void MedidasGrilla()
        {
            String sMensaje = String.Empty;

            foreach (DataGridViewColumn columna in dgvPrevisualizacion.Columns)
            {
                sMensaje = String.Concat(sMensaje, columna.Name, Constantes.COMILLAS_JSON, columna.Width.ToString(), Environment.NewLine);
            }

            DialogResult dr = MessageBox.Show(sMensaje);
        }
    }
}
