/*
 * Reads the first sheet of the chosen Excel workbook, turns each data row into an order line using
 * the column mapping picked in the form's combo boxes, groups the lines into orders and saves
 * them. Each row's fields are read into locals that are reset per row. The line is priced from the
 * sheet or from the article catalog. A switch on how orders are keyed (order number, client code,
 * client tax id, or the single client chosen in the form) then decides whether the row continues
 * the current order or closes it and opens a new one. Rows without article data or quantity are
 * skipped and their problems are gathered into one text shown after the loop. Saving starts only
 * after every row is read, and every ending path calls lanzarTareaFinalizada before its closing
 * message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using DeltaGestion.Negocio;
using System.IO;
using DeltaGestion.Objetos;
using DeltaGestion.GUI;
using System.Data.OleDb;
using ExcelDataReader;
using System.Threading;


namespace DeltaGestion.GUI
{
    public partial class frmImportarPedidos : FormEx
    {
        /// <summary>
        /// Runs the whole import in one pass from form state: ruta_excel, the column combo boxes,
        /// the client radio buttons, clientePedido, chkIVAIncluido and cmbIVADefecto. Progress goes
        /// through EmitirEstado. Any exception that escapes the per-field handlers ends in the
        /// outer catch, so the method itself does not throw.
        /// </summary>
        private void Importar()
        {
            // Quantity, unit price and per-line VAT percentage are reset at the start of every
            // processed row. A failed parse leaves them at 0, which the later code reads as "not
            // given": a 0 quantity rejects the row, and a 0 price falls back to the catalog price.
            decimal lngCantidad = 0;
            decimal lngPrecioUnitario = 0;
            decimal porcentajeIVAArticulo = 0;

            try
            {

                // Only controls whether a failed read of a single field pops up its message; with
                // it off, such failures are silent and the field keeps its reset value.
                bool DebugEnabled = Configuracion.DebugEnabled;

                string strIdImportacion = string.Empty;

                string strCodigoArticulo = string.Empty;

                string strDescArticulo = string.Empty;

                string strCuitCliente = string.Empty;

                string strCodigoCliente = string.Empty;

                // Starts at -1 so the first increment gives 0 for the first row, which lines up
                // with the zero-based SelectedIndex of cmbFilaPrimerItem.
                decimal decIndex = -1;

                decimal decTotalPedidos = 0;

                // Later holds the number of orders to save, used both in the save progress text
                // and in the final "Pedidos Importados: x de y" message.
                decimal decSiguientePaso = 0;

                // Used only for free-text lines whose article is not in the catalog and whose row
                // gives no VAT percentage (blank, unparsable or 0).
                IVA ivaDefecto = (IVA)cmbIVADefecto.SelectedItem;

                // Declared outside the row loop, so the kind chosen by one row carries into later
                // rows. The order-number kind wins over all others. Client code and single-client
                // kinds replace any kind except order number. The tax-id kind is taken only while
                // the value is still ninguno. The value left after the loop also decides whether
                // saving replaces stored orders.
                IdentificadorPedido identificadorPedido = IdentificadorPedido.ninguno;

                // Orders that are finished, in sheet order. An order is moved here when a row with
                // a different key arrives, and the last one is moved after the loop.
                List<Pedido> pedidosImportados = new List<Pedido>();

                // The order currently being filled. It starts with no client or import id, so the
                // first row that resolves a key fills this order's header instead of opening a new
                // order.
                Pedido pedido = new Pedido();

                PedidoItem item;

                // Collects one line per rejected row; the text is shown in a dialog once all rows
                // have been read.
                string mensajeExcepcion = string.Empty;

                // FileShare.ReadWrite lets the workbook be opened even while another process holds
                // it open for writing. CreateReader detects the workbook format from the stream.
                using (FileStream stream = File.Open(ruta_excel, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (IExcelDataReader excelReader = ExcelReaderFactory.CreateReader(stream))
                {

                    // Loads every sheet into its own DataTable. The first row is not used as
                    // column names, so column ordinals match the combo SelectedIndex values, and
                    // any header rows come through as ordinary rows.
                    DataSet result = excelReader.AsDataSet();

                    // A workbook with no sheets ends at the "El archivo está Vacio" message.
                    if (result.Tables != null && result.Tables.Count > 0)
                    {
                        // Counts every row, including those before the first-item row, so the
                        // progress text counts raw sheet rows.
                        decTotalPedidos = result.Tables[0].Rows.Count;

                        foreach (DataRow row in result.Tables[0].Rows)
                        {

                            decIndex = decIndex + 1;

                            EmitirEstado("Procesando fila " + (decIndex + 1).ToString() + " de " + decTotalPedidos);

                            // Rows before the chosen first-item row are skipped. For example, with
                            // SelectedIndex 1, row 0 is skipped and processing starts at row 1,
                            // which the status text shows as "fila 2".
                            if (decIndex >= cmbFilaPrimerItem.SelectedIndex)
                            {

                                // Reset per row so that an unmapped column or a failed read never
                                // leaves a value from the previous row.
                                strIdImportacion = string.Empty;
                                strCodigoArticulo = string.Empty;
                                strDescArticulo = string.Empty;
                                strCuitCliente = string.Empty;
                                strCodigoCliente = string.Empty;

                                lngCantidad = 0;
                                lngPrecioUnitario = 0;
                                porcentajeIVAArticulo = 0;

                                // Null marks "no line built yet". It is checked after pricing to
                                // reject the row, and again before the line is added to an order.
                                item = null;

                                DateTime fechaImportada = Configuracion.FechaActual;

                                #region Extracción de datos de fila excel

                                try
                                {
                                    // Each mapped field is read in its own try, so a failed read
                                    // of one field (for example a column index past the end of the
                                    // row) leaves only that field at its reset value.
                                    // SelectedIndex doubles as the column ordinal, and indexes
                                    // from NoAplicaIndex up mean the field is not mapped.
                                    if (cmbColFecha.SelectedIndex < NoAplicaIndex)
                                    {
                                        // If the date column is mapped but its text does not
                                        // parse, the current date is kept.
                                        DateTime fechaLeida;
                                        if (DateTime.TryParse(row[Convert.ToInt32(cmbColFecha.SelectedIndex)].ToString().Trim(), out fechaLeida))
                                        {
                                            fechaImportada = fechaLeida;
                                        }
                                    }

                                }
                                catch (Exception excepcionFecha)
                                {
                                    if (DebugEnabled)
                                    {
                                        MessageBox.Show(excepcionFecha.Message);

                                    }

                                }

                                try
                                {

                                    if (cmbColNPedido.SelectedIndex < NoAplicaIndex)
                                    {
                                        // A mapped order-number column makes the order number the
                                        // key for grouping and for replacing stored orders, even
                                        // when client columns are also mapped.
                                        strIdImportacion = row[Convert.ToInt32(cmbColNPedido.SelectedIndex)].ToString().Trim();
                                        identificadorPedido = IdentificadorPedido.numero_pedido;
                                    }


                                }
                                catch (Exception excepcionNumeroPedido)
                                {
                                    if (DebugEnabled)
                                    {
                                        MessageBox.Show(excepcionNumeroPedido.Message);

                                    }

                                }

                                try
                                {

                                    if (cmbColCodigoArt.SelectedIndex < NoAplicaIndex)
                                    {
                                        // An article code alone is enough to try a catalog lookup;
                                        // the description is optional when the article is found.
                                        strCodigoArticulo = row[Convert.ToInt32(cmbColCodigoArt.SelectedIndex)].ToString().Trim();
                                    }


                                }
                                catch (Exception excepcionCodigoArticulo)
                                {
                                    if (DebugEnabled)
                                    {
                                        MessageBox.Show(excepcionCodigoArticulo.Message);

                                    }

                                }

                                try
                                {

                                    if (cmbColDescArticulo.SelectedIndex < NoAplicaIndex)
                                    {
                                        strDescArticulo = row[Convert.ToInt32(cmbColDescArticulo.SelectedIndex)].ToString().Trim();
                                    }

                                }
                                catch (Exception excepcionDescArticulo)
                                {
                                    if (DebugEnabled)
                                    {
                                        MessageBox.Show(excepcionDescArticulo.Message);

                                    }

                                }


                                // Several-clients mode reads a client code from every row;
                                // otherwise the single client picked in the form is used for all
                                // rows.
                                if (rdbVariosClientes.Checked)
                                {
                                    try
                                    {

                                        if (cmbColCodCliente.SelectedIndex < NoAplicaIndex)
                                        {

                                            // The code is kept for the order-number case too,
                                            // where it is the preferred way to find the order's
                                            // client.
                                            strCodigoCliente = row[Convert.ToInt32(cmbColCodCliente.SelectedIndex)].ToString().Trim();
                                            if (identificadorPedido != IdentificadorPedido.numero_pedido)
                                            {
                                                identificadorPedido = IdentificadorPedido.codigo_cliente;
                                            }
                                        }

                                    }
                                    catch (Exception excepcionCodigoCliente)
                                    {
                                        if (DebugEnabled)
                                        {
                                            MessageBox.Show(excepcionCodigoCliente.Message);

                                        }

                                    }

                                }
                                else
                                {
                                    // Single-client mode only takes effect when a client with a
                                    // positive Id is selected; otherwise the key kind stays as it
                                    // was.
                                    if (rdbUnicoCliente.Checked && clientePedido != null)
                                    {
                                        if (clientePedido.Id > 0)
                                        {
                                            if (identificadorPedido != IdentificadorPedido.numero_pedido)
                                            {
                                                identificadorPedido = IdentificadorPedido.nombre_cliente;
                                            }
                                        }

                                    }

                                }

                                try
                                {

                                    if (cmbColCUITCliente.SelectedIndex < NoAplicaIndex)
                                    {
                                        // Underscores are stripped and the text is later parsed as
                                        // Int64 for the lookup, so only digit strings resolve a
                                        // client. The tax id becomes the key only when nothing
                                        // else has set one.
                                        strCuitCliente = row[Convert.ToInt32(cmbColCUITCliente.SelectedIndex)].ToString().Trim().Replace("_", "");
                                        if (identificadorPedido == IdentificadorPedido.ninguno)
                                        {
                                            identificadorPedido = IdentificadorPedido.cuit_cliente;
                                        }
                                    }

                                }
                                catch (Exception excepcionCuitCliente)
                                {
                                    if (DebugEnabled)
                                    {
                                        MessageBox.Show(excepcionCuitCliente.Message);

                                    }
                                }

                                try
                                {

                                    if (cmbColCantidad.SelectedIndex < NoAplicaIndex)
                                    {
                                        // Parsed with the current culture. Unparsable text leaves
                                        // 0, and the row is then rejected as a formatting error.
                                        Decimal.TryParse(row[Convert.ToInt32(cmbColCantidad.SelectedIndex)].ToString().Trim(), out lngCantidad);
                                    }
                                }
                                catch (Exception excepcionCantidad)
                                {
                                    if (DebugEnabled)
                                    {
                                        MessageBox.Show(excepcionCantidad.Message);

                                    }

                                }


                                try
                                {

                                    if (cmbColPrecioUnitario.SelectedIndex < NoAplicaIndex)
                                    {
                                        string decString = row[Convert.ToInt32(cmbColPrecioUnitario.SelectedIndex)].ToString().Trim();

                                        // The separator check picks the format provider: text
                                        // containing CommaDecimal is parsed with
                                        // DecimalConvertPoint, anything else with DecimalConvert.
                                        // Unparsable text leaves the price at 0, which later means
                                        // "use the catalog price".
                                        if (decString.Contains(CommaDecimal))
                                        {
                                            // NumberStyles.Number already allows a decimal point,
                                            // a sign, thousands separators and surrounding white
                                            // space. AllowCurrencySymbol adds a currency sign as
                                            // defined by the provider.
                                            Decimal.TryParse(decString, System.Globalization.NumberStyles.AllowCurrencySymbol | System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowDecimalPoint,
                                            DecimalConvertPoint, out lngPrecioUnitario);
                                        }
                                        else
                                        {
                                            Decimal.TryParse(decString, System.Globalization.NumberStyles.AllowCurrencySymbol | System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowDecimalPoint,
                                            DecimalConvert, out lngPrecioUnitario);
                                        }

                                    }
                                }
                                catch (Exception excepcionPrecioUnitario)
                                {
                                    if (DebugEnabled)
                                    {
                                        MessageBox.Show(excepcionPrecioUnitario.Message);

                                    }

                                }

                                try
                                {

                                    if (cmbColPorcentajeIVA.SelectedIndex < NoAplicaIndex)
                                    {
                                        // Not trimmed, but NumberStyles.Number accepts leading and
                                        // trailing white space anyway. The percentage is used only
                                        // for free-text lines; catalog articles keep their own
                                        // VAT.
                                        string decString = row[Convert.ToInt32(cmbColPorcentajeIVA.SelectedIndex)].ToString();
                                        if (decString.Contains(CommaDecimal))
                                        {
                                            Decimal.TryParse(decString, System.Globalization.NumberStyles.AllowCurrencySymbol | System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowDecimalPoint,
                                            DecimalConvertPoint, out porcentajeIVAArticulo);
                                        }
                                        else
                                        {
                                            Decimal.TryParse(decString, System.Globalization.NumberStyles.AllowCurrencySymbol | System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowDecimalPoint,
                                            DecimalConvert, out porcentajeIVAArticulo);
                                        }

                                    }
                                }
                                catch (Exception excepcionPrecioUnitario)
                                {
                                    if (DebugEnabled)
                                    {
                                        MessageBox.Show(excepcionPrecioUnitario.Message);

                                    }

                                }
                                #endregion

                                // A row needs either an article code or a description; with
                                // neither, it is reported and skipped.
                                if (!string.IsNullOrEmpty(strCodigoArticulo) || !string.IsNullOrEmpty(strDescArticulo))
                                {

                                    // A zero quantity, including one from unparsable text, rejects
                                    // the row before any catalog lookup.
                                    if (lngCantidad != 0)
                                    {
                                        // The code treats Id > 0 as "article found". Only the code
                                        // is used for the lookup, never the description.
                                        Articulo articulo = new Articulo(strCodigoArticulo, null, false, false);
                                        if (articulo.Id > 0)
                                        {
                                            if (lngPrecioUnitario != 0)
                                            {

                                                // When the sheet prices include VAT, the net price
                                                // is recovered by dividing by (1 + rate/100) and
                                                // rounding to 2 decimals. For example, 121 at 21%
                                                // gives 121 / 1.21 = 100.00.
                                                if (chkIVAIncluido.Checked)
                                                {
                                                    lngPrecioUnitario = Utils.redondear(lngPrecioUnitario / ((articulo.Iva.Porcentaje) / 100 + 1), 2, false);
                                                }

                                            }
                                            else if (lngPrecioUnitario == 0)
                                            {
                                                // With no sheet price, the catalog sale price is
                                                // used. If that is also 0, the line is saved at
                                                // price 0.
                                                if (articulo.Precio_venta != 0)
                                                {
                                                    lngPrecioUnitario = articulo.Precio_venta;

                                                    if (articulo.UnidadesMedidas != null)
                                                    {
                                                        // Only an article with exactly two units of measure
                                                        // has its price recalculated, for the second unit
                                                        // (index 1). One unit or three or more units keep
                                                        // Precio_venta as it is.
                                                        if (articulo.UnidadesMedidas.Count == 2)
                                                        {
                                                            lngPrecioUnitario = ArticuloNegocio.RecalcularPrecioUnidadMedida(articulo.UnidadesMedidas[1], articulo.Precio_venta).Precio_venta;
                                                        }
                                                    }
                                                }

                                            }

                                            // The sheet description takes priority; the catalog
                                            // description fills in only when the sheet gave none.
                                            if (string.IsNullOrEmpty(strDescArticulo))
                                            {
                                                strDescArticulo = articulo.Descripcion;
                                            }




                                            // A catalog line always takes the article's VAT
                                            // percentage; the sheet's VAT column is ignored here.
                                            item = new PedidoItem
                                            {
                                                Codigo = strCodigoArticulo,
                                                Descripcion = strDescArticulo,
                                                Cantidad = lngCantidad,
                                                Precio_unitario = lngPrecioUnitario,
                                                IVA = articulo.Iva.Porcentaje,
                                                Entregado = 0
                                            };



                                        }
                                        else
                                        {
                                            // A code not found in the catalog becomes a free-text
                                            // line when a description exists. The code is kept as
                                            // given, and the sheet price is used unchanged: the
                                            // VAT-included division is not applied to it.
                                            if (!string.IsNullOrEmpty(strDescArticulo))
                                            {
                                                if (lngCantidad != 0)
                                                {
                                                    // For example, a blank or 0 VAT cell yields the
                                                    // default rate from cmbIVADefecto, while a cell of
                                                    // 10.5 yields 10.5.
                                                    decimal porcentaje_IVA_excel = ivaDefecto.Porcentaje;
                                                    if (porcentajeIVAArticulo != 0)
                                                    {
                                                        porcentaje_IVA_excel = porcentajeIVAArticulo;
                                                    }

                                                    item = new PedidoItem()
                                                    {
                                                        Codigo = strCodigoArticulo,
                                                        Descripcion = strDescArticulo,
                                                        Cantidad = lngCantidad,
                                                        Precio_unitario = lngPrecioUnitario,
                                                        IVA = porcentaje_IVA_excel,
                                                        Entregado = 0
                                                    };
                                                }
                                            }

                                            // A code not in the catalog and no description means
                                            // the row has nothing to save, so it is reported and
                                            // skipped.
                                            if (item == null)
                                            {
                                                mensajeExcepcion += ("Error en la fila " + (decIndex + 1) + ";No se encontró el artículo y no se informó Descripción. Pasar una Descripción para que se utilice como Artículo Libre") + Environment.NewLine;
                                                continue;
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // The error names the article by code when there is one,
                                        // otherwise by description.
                                        if (string.IsNullOrEmpty(strCodigoArticulo))
                                        {
                                            mensajeExcepcion += ("Error en el artículo " + strDescArticulo + ";La cantidad era cero indicando error de formateo.") + Environment.NewLine;
                                        }
                                        else
                                        {
                                            mensajeExcepcion += ("Error en el artículo " + strCodigoArticulo + ";La cantidad era cero indicando error de formateo.") + Environment.NewLine;
                                        }
                                        continue;
                                    }


                                }
                                else
                                {
                                    // Reached for rows where both the code and the description are
                                    // empty, for example blank trailing rows.
                                    mensajeExcepcion += ("No se encontró información de artículos en la fila " + (decIndex + 1)) + Environment.NewLine;
                                    continue;
                                }


                                // Decides which order the row's line joins. Only the current order
                                // is compared with each row. Orders already moved to
                                // pedidosImportados are never looked up again, so a key that
                                // reappears after a different one cannot rejoin its earlier order.
                                // Rows whose key is empty or not found fall through, and their
                                // line joins the current order.
                                switch ((int)identificadorPedido)
                                {
                                    case (int)IdentificadorPedido.codigo_cliente:
                                        // Si se ordena por cliente
                                        if (!string.IsNullOrEmpty(strCodigoCliente))
                                        {
                                            // The client is looked up by its code, and Id > 0
                                            // counts as found. A new order is opened only when the
                                            // current order already has a positive Id_entidad that
                                            // differs from this client.
                                            Entidad cliente = new Entidad(strCodigoCliente);
                                            if (cliente.Id > 0)
                                            {
                                                if (pedido.Id_entidad > 0)
                                                {
                                                    if (pedido.Id_entidad != cliente.Id)
                                                    {
                                                        pedidosImportados.Add(pedido);
                                                        pedido = new Pedido();
                                                        EstablecerDatosPedido(pedido, cliente, fechaImportada, null, identificadorPedido);
                                                    }
                                                }
                                                else
                                                {
                                                    // The current order has no client yet, so it
                                                    // receives this client's header in place. That
                                                    // includes any lines added earlier from rows whose
                                                    // client was not found.
                                                    EstablecerDatosPedido(pedido, cliente, fechaImportada, null, identificadorPedido);
                                                }
                                            }
                                        }
                                        break;
                                    case (int)IdentificadorPedido.cuit_cliente:
                                        // Si se ordena por cliente
                                        if (!string.IsNullOrEmpty(strCuitCliente))
                                        {
                                            long clienteId = 0;
                                            // Text that is not a plain integer, or is 0, leaves
                                            // clienteId at 0 and no client is looked up, so the
                                            // line joins the current order.
                                            bool retVal = Int64.TryParse(strCuitCliente, out clienteId);
                                            if (clienteId > 0)
                                            {
                                                Entidad cliente = new Entidad(clienteId);
                                                if (cliente.Id > 0)
                                                {
                                                    if (pedido.Id_entidad > 0)
                                                    {
                                                        if (pedido.Id_entidad != cliente.Id)
                                                        {
                                                            pedidosImportados.Add(pedido);
                                                            pedido = new Pedido();
                                                            EstablecerDatosPedido(pedido, cliente, fechaImportada, null, identificadorPedido);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        pedido.Entidad = cliente;
                                                        EstablecerDatosPedido(pedido, cliente, fechaImportada, null, identificadorPedido);
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    case (int)IdentificadorPedido.nombre_cliente:
                                        // Si se ordena por cliente

                                        if (clientePedido != null)
                                        {
                                            if (clientePedido.Id > 0)
                                            {
                                                long clienteId = 0;
                                                bool retVal = Int64.TryParse(strCuitCliente, out clienteId);


                                                // Every row is compared against the same form-chosen
                                                // client, so the first row fills the header and the
                                                // later rows continue that same order.
                                                if (pedido.Id_entidad > 0)
                                                {
                                                    if (pedido.Id_entidad != clientePedido.Id)
                                                    {
                                                        pedidosImportados.Add(pedido);
                                                        pedido = new Pedido();
                                                        EstablecerDatosPedido(pedido, clientePedido, fechaImportada, null, identificadorPedido);
                                                    }
                                                }
                                                else
                                                {
                                                    pedido.Entidad = clientePedido;
                                                    EstablecerDatosPedido(pedido, clientePedido, fechaImportada, null, identificadorPedido);
                                                }
                                            }



                                        }
                                        break;
                                    case (int)IdentificadorPedido.numero_pedido:
                                        // Si se ordena por número de pedido
                                        if (!string.IsNullOrEmpty(strIdImportacion))
                                        {
                                            // In order-number mode a client is optional. It is
                                            // looked up by code first, then by tax id, and the
                                            // order is still created when neither gives one.
                                            Entidad clienteIP = null;
                                            if (!string.IsNullOrEmpty(strCodigoCliente))
                                            {
                                                clienteIP = new Entidad(strCodigoCliente);
                                            }
                                            else if (!string.IsNullOrEmpty(strCuitCliente))
                                            {
                                                Int64 idCliente = 0;
                                                bool retVal = Int64.TryParse(strCuitCliente, out idCliente);
                                                if (idCliente > 0)
                                                {
                                                    clienteIP = new Entidad(idCliente);
                                                }
                                            }
                                            if (clienteIP != null)
                                            {
                                                // A client with a negative Id is dropped, and the
                                                // order header is then set with a null client.
                                                if (clienteIP.Id < 0)
                                                {
                                                    clienteIP = null;
                                                }
                                            }

                                            // An empty Id_importacion means the current order has
                                            // not yet received its header, so the header is filled
                                            // in place instead of opening a new order.
                                            if (!string.IsNullOrEmpty(pedido.Id_importacion))
                                            {
                                                if (pedido.Id_importacion != strIdImportacion)
                                                {
                                                    pedidosImportados.Add(pedido);
                                                    pedido = new Pedido();
                                                    EstablecerDatosPedido(pedido, clienteIP, fechaImportada, strIdImportacion, identificadorPedido);
                                                }
                                            }
                                            else
                                            {
                                                EstablecerDatosPedido(pedido, clienteIP, fechaImportada, strIdImportacion, identificadorPedido);
                                            }
                                        }



                                        break;
                                    // With no key at all (ninguno), the current order is never
                                    // replaced, so every line goes into the single initial order
                                    // without a header.
                                    default:
                                        break;
                                }


                                // Si se especificó el Artículo se adiciona
                                if (item != null)
                                {

                                    // The line is added after the switch, so it lands in whichever
                                    // order the switch left current, whether newly opened or
                                    // continued.
                                    pedido.Items.Add(item);

                                }




                            }


                        }

                        // Inside the loop an order is only moved to the list when a later row
                        // opens the next one, so the last order is added here, and only if it
                        // holds lines.
                        if (pedido != null)
                        {
                            if (pedido.Items.Count > 0)
                            {
                                pedidosImportados.Add(pedido);
                            }
                        }


                        decimal decTotalItems = 0;

                        // advertirImpreso makes the "already imported" question appear at most
                        // once, and keepGoing carries the answer for every remaining order.
                        bool advertirImpreso = true;

                        bool keepGoing = true;

                        // Control de errores aparecen por debajo de las filas importadas.
                        if (!string.IsNullOrEmpty(mensajeExcepcion))
                        {
                            // Row errors are shown before saving, and saving then goes ahead with
                            // the valid orders whatever the errors were.
                            frmInformeMensaje frm = new frmInformeMensaje(mensajeExcepcion, "Mensajes de Error", frmInformeMensaje.UNIDAD_ALTURA_GRANDE);
                            frm.ShowDialog(this, true);

                        }

                        // Guardar y unir
                        if (pedidosImportados.Count > 0)
                        {
                            decimal decIndexGuardado = 0;

                            // The number of orders built from the sheet, used as the total in the
                            // progress text and in the final count message.
                            decSiguientePaso = pedidosImportados.Count;

                            EmitirEstado(decSiguientePaso + " Pedidos a Guardar...");

                            // Pauses 100 ms after posting the status text, before the first order
                            // is saved.
                            Thread.Sleep(100);

                            foreach (Pedido pedidoGuardar in pedidosImportados)
                            {
                                decIndexGuardado = decIndexGuardado + 1;

                                EmitirEstado("Guardando Pedido " + decIndexGuardado + " de " + decSiguientePaso);

                                // Stored orders are replaced only when the key kind left after the
                                // row loop is the order number. Client-keyed imports always add
                                // new orders.
                                if (identificadorPedido == IdentificadorPedido.numero_pedido)
                                {
                                    Pedido pedidoABorrar = new Pedido();
                                    pedidoABorrar.Id_importacion = pedidoGuardar.Id_importacion;

                                    // Loads into pedidoABorrar the stored order matching this
                                    // import id, if there is one; a positive Id means one was
                                    // found.
                                    PedidosNegocio.CargarPedidos(pedidoABorrar, PedidosNegocio.Cargar.items, -1, false);

                                    if (pedidoABorrar.Id > 0)
                                    {
                                        if (advertirImpreso)
                                        {
                                            // The question is asked only at the first order that
                                            // already exists. Answering No skips that order and
                                            // every later order that already exists, while orders
                                            // with no stored match are still saved.
                                            if (MessageBox.Show(this, "Existen pedidos a importar que ya fueron importados e impresos." + Environment.NewLine + "Desea Continuar?", "Pedido Importado ya Impreso", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                            {
                                                keepGoing = false;
                                            }

                                            advertirImpreso = false;
                                        }

                                        if (!keepGoing)
                                        {
                                            continue;
                                        }

                                        // Borrar el pedido anterior de este Identificador
                                        pedidoGuardar.Impreso = pedidoABorrar.Impreso;
                                        // The new order inherits the Impreso flag of the stored
                                        // one, which is deleted before the new one is saved.
                                        PedidosNegocio.EliminarPedido(pedidoABorrar);
                                    }
                                }

                                PedidosNegocio.GuardarPedido(pedidoGuardar);

                                // Counts only orders that were actually saved, so skipped orders
                                // show in the final message as a gap, for example "3 de 5".
                                decTotalItems = decTotalItems + 1;



                            }

                            // Zero saved orders is only possible when every order was skipped
                            // after the question was answered No.
                            if (decTotalItems > 0)
                            {
                                lanzarTareaFinalizada();

                                MessageBox.Show(this, "Pedidos Importados: " + decTotalItems + " de " + decSiguientePaso, "Mensaje Importación", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                // Invoke runs the clearing of the path box and preview grid on the
                                // thread that owns those controls.
                                this.Invoke((MethodInvoker)delegate
                                {
                                    cmbRutaArchivo.Text = String.Empty;
                                    dgvPrevisualizacion.DataSource = null;
                                });
                            }
                            else
                            {
                                lanzarTareaFinalizada();

                                MessageBox.Show(this, @"No se pudo Importar el/los Pedido(s)", "Error de Importar", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else
                        {
                            lanzarTareaFinalizada();

                            MessageBox.Show(this, @"No se encontraron Pedidos para Importar", "Importar Pedidos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                    }
                    else
                    {
                        // Reached when the workbook has no sheets; a sheet with no rows instead
                        // ends at the "No se encontraron Pedidos" message.
                        lanzarTareaFinalizada();
                        MessageBox.Show(this, @"El archivo está Vacio", "Archivo Excel", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                }


            }
            catch (Exception e)
            {
                // Catches failures opening or reading the file and failures while saving. Orders
                // saved before the exception stay saved, and the task is still marked finished
                // before the message is shown.
                lanzarTareaFinalizada();

                MessageBox.Show(this, e.Message, "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
