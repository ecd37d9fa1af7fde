/*
 * Handles keyboard-only entry in the purchase document grid. Depending on which column holds the
 * current cell and on configuration flags, it accepts the typed value without asking the user to
 * confirm. Each column reads its own configured character and turns it into three flags for
 * aceptarDato. Nothing happens while barcode mode is on. A short overload of
 * CompletarDatosArticulo fills a row from an article, passing fixed values for the longer
 * overload's other parameters.
 */
using System;
using System.Windows.Forms;

using DeltaGestion.Objetos;


namespace DeltaGestion.GUI
{
    public partial class frmNuevaCompra : FormEx
    {
        /// <summary>
        /// Called after a key in the grid, this picks one branch by the current column's name; a
        /// column without a branch does nothing.
        /// </summary>
        private void AnalizarComportamientoTeclado()
        {
            // In barcode mode the keyboard shortcuts are skipped entirely, so scanned input is
            // never auto-accepted here.
            if (!modo_barcode)
            {
                // Any exception, such as a missing current cell or a missing column name, ends the
                // handling silently, so a keystroke never surfaces an error.
                try
                {
                    string columna = dgvDocumento.Columns[dgvDocumento.CurrentCell.ColumnIndex].Name;
                    if (columna == dgvDocumento.Columns["CodigoArticulo"].Name)
                    {
                        //Si esta habilitado el finalizar compra rapida, se finaliza con el tab
                        if (Configuracion.sFinalizarCRapida_Enabled && columna == dgvDocumento.Columns["CodigoArticulo"].Name)
                        {
                            // The quick-purchase check runs before the auto-accept check, so both
                            // can act on the same keystroke.
                            AnalizarCRapida(false);
                        }

                        // Alphanumeric codes are length-checked as text, numeric codes as a
                        // decimal, through the matching LongitudValidaParaID overload.
                        if (Configuracion.UsarCodigosAlfanumericos)
                        {
                            if (Configuracion.FacturadorTeclado_NoConfirmar_Descripcion && dgvDocumento.CurrentRow != null &&
                                Utiles.LongitudValidaParaID(Convert.ToString(dgvDocumento.CurrentRow.Cells[dgvDocumento.Columns["CodigoArticulo"].Name].Value)))
                            {
                                // The configured character becomes three flags: an uppercase
                                // letter such as 'A' gives (true, false, true), a lowercase letter
                                // such as 'a' gives (true, true, false), and a character without
                                // case, such as a digit, gives (false, true, true).
                                aceptarDato((char.IsLower(Configuracion.FacturadorTeclado_AceptarDatoDescr)) || (char.IsUpper(Configuracion.FacturadorTeclado_AceptarDatoDescr)),
                                                (char.IsLower(Configuracion.FacturadorTeclado_AceptarDatoDescr)) || (!char.IsUpper(Configuracion.FacturadorTeclado_AceptarDatoDescr)),
                                                (!char.IsLower(Configuracion.FacturadorTeclado_AceptarDatoDescr)) || (char.IsUpper(Configuracion.FacturadorTeclado_AceptarDatoDescr)));
                            }
                        }

                        else
                        {
                            if (Configuracion.FacturadorTeclado_NoConfirmar_Descripcion && dgvDocumento.CurrentRow != null &&
                                Utiles.LongitudValidaParaID(DeltaConvert.ToDecimal(dgvDocumento.CurrentRow.Cells[dgvDocumento.Columns["CodigoArticulo"].Name].Value)))
                            {
                                // Uses the same character-to-flags mapping as the alphanumeric
                                // branch; only the code length check differs.
                                aceptarDato((char.IsLower(Configuracion.FacturadorTeclado_AceptarDatoDescr)) || (char.IsUpper(Configuracion.FacturadorTeclado_AceptarDatoDescr)),
                                                (char.IsLower(Configuracion.FacturadorTeclado_AceptarDatoDescr)) || (!char.IsUpper(Configuracion.FacturadorTeclado_AceptarDatoDescr)),
                                                (!char.IsLower(Configuracion.FacturadorTeclado_AceptarDatoDescr)) || (char.IsUpper(Configuracion.FacturadorTeclado_AceptarDatoDescr)));

                            }
                        }
                    }
                    else
                        if (columna == dgvDocumento.Columns["Cantidad"].Name)
                        {
                            if (Configuracion.FacturadorTeclado_NoConfirmar_Cantidad)
                            {
                                // Replaces whatever the user typed with the configured default
                                // quantity before accepting, so the typed amount is lost.
                                dgvDocumento.CurrentRow.Cells[dgvDocumento.Columns["Cantidad"].Name].Value = Configuracion.FacturadorTeclado_ValorPorDefectoCantidad;


                                aceptarDato((char.IsLower(Configuracion.FacturadorTeclado_AceptarDatoCantidad)) || (char.IsUpper(Configuracion.FacturadorTeclado_AceptarDatoCantidad)),
                                                (char.IsLower(Configuracion.FacturadorTeclado_AceptarDatoCantidad)) || (!char.IsUpper(Configuracion.FacturadorTeclado_AceptarDatoCantidad)),
                                                (!char.IsLower(Configuracion.FacturadorTeclado_AceptarDatoCantidad)) || (char.IsUpper(Configuracion.FacturadorTeclado_AceptarDatoCantidad)));
                            }
                        }
                        else
                            if (columna == dgvDocumento.Columns["PrecioLista"].Name)
                            {
                                if (Configuracion.FacturadorTeclado_NoConfirmar_Precio)
                                {
                                    decimal precio = 0;
                                    // TryParse uses the current culture; text that fails to parse
                                    // leaves precio at 0.
                                    Decimal.TryParse(Convert.ToString(dgvDocumento.CurrentRow.Cells[dgvDocumento.Columns["PrecioLista"].Name].Value), out precio);
                                    // A zero or unparseable price is not auto-accepted, so the
                                    // user still has to enter a price.
                                    if (precio != 0)
                                    {
                                        aceptarDato((char.IsLower(Configuracion.FacturadorTeclado_AceptarDatoPrecio)) || (char.IsUpper(Configuracion.FacturadorTeclado_AceptarDatoPrecio)),
                                                        (char.IsLower(Configuracion.FacturadorTeclado_AceptarDatoPrecio)) || (!char.IsUpper(Configuracion.FacturadorTeclado_AceptarDatoPrecio)),
                                                        (!char.IsLower(Configuracion.FacturadorTeclado_AceptarDatoPrecio)) || (char.IsUpper(Configuracion.FacturadorTeclado_AceptarDatoPrecio)));

                                    }
                                }
                            }
                            else
                                if (columna == dgvDocumento.Columns["UnidadMedida"].Name)
                                {
                                    if (Configuracion.FacturadorTeclado_NoConfirmar_UnidadMedida)
                                    {
                                        // The unit column accepts without any value check, using
                                        // its own configured character for the flags.
                                        aceptarDato((char.IsLower(Configuracion.FacturadorTeclado_AceptarDatoUnidad)) || (char.IsUpper(Configuracion.FacturadorTeclado_AceptarDatoUnidad)),
                                                        (char.IsLower(Configuracion.FacturadorTeclado_AceptarDatoUnidad)) || (!char.IsUpper(Configuracion.FacturadorTeclado_AceptarDatoUnidad)),
                                                        (!char.IsLower(Configuracion.FacturadorTeclado_AceptarDatoUnidad)) || (char.IsUpper(Configuracion.FacturadorTeclado_AceptarDatoUnidad)));
                                    }
                                }
                                else
                                    if (columna == dgvDocumento.Columns["DescuentoUnitario"].Name)
                                    {
                                        if (Configuracion.FacturadorTeclado_NoConfirmar_DescuentoUnitario)
                                        {
                                            // The unit discount column also accepts without a
                                            // value check, so a blank discount is accepted as it
                                            // stands.
                                            aceptarDato((char.IsLower(Configuracion.FacturadorTeclado_AceptarDatoDescuentoUnitario)) || (char.IsUpper(Configuracion.FacturadorTeclado_AceptarDatoDescuentoUnitario)),
                                                            (char.IsLower(Configuracion.FacturadorTeclado_AceptarDatoDescuentoUnitario)) || (!char.IsUpper(Configuracion.FacturadorTeclado_AceptarDatoDescuentoUnitario)),
                                                            (!char.IsLower(Configuracion.FacturadorTeclado_AceptarDatoDescuentoUnitario)) || (char.IsUpper(Configuracion.FacturadorTeclado_AceptarDatoDescuentoUnitario)));
                                        }
                                    }
                }
                catch { }
            }
        }

        private bool CompletarDatosArticulo(int RowIndex, Articulo articulo, bool chequearID = true, decimal cantidad = 0)
        {
            // The cast of null to PedidoItem selects the longer overload; the other literal
            // arguments are fixed here, and only chequearID and cantidad pass through from the
            // caller.
            return CompletarDatosArticulo(RowIndex, articulo, (PedidoItem)null, chequearID, false, true, true, 0, false, cantidad);
        }
    }
}
