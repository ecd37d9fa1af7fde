/*
 * Event handlers and helpers for a goods-entry form built around the dgvDocumento grid. They
 * format grid column 3, find the selected unit in a combo cell, check the row above the current
 * one, remove a trailing blank row, and load items read from a QR scan into the grid. The Enter
 * key in the sale-condition combo or the manual-print textbox sends control to editarItems or
 * comenzarEdicion. The shared editando flag decides whether comenzarEdicion must run before rows
 * are filled. actualizarTipoEmision closes the form when the country or the billing-station
 * settings do not fit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using System.IO.Ports;
using System.Data.SqlClient;
using System.Media;
using BarcodeLib;
using DeltaGestion.Negocio;
using MySql.Data.MySqlClient;
using System.Collections;

namespace DeltaGestion.GUI
{
    public partial class frmIngresoMercaderia : FormEx
    {
        /// <summary>
        /// Acts only on column index 3: a zero value is shown blank, and any other value has its
        /// dots replaced by commas, so 12.5 displays as "12,5". Any exception is caught and the
        /// value is left as it was.
        /// </summary>
        private void dgDocumento_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                var numeroColumna = 3;

                if (e.ColumnIndex == numeroColumna)
                {
                    // The grid's new-row placeholder is skipped, so its empty value is never
                    // converted.
                    if (dgvDocumento.Rows[e.RowIndex].IsNewRow)
                    {
                        return;
                    }
                    if (e.Value != null)
                    {
                        // Convert.ToDecimal throws on non-numeric text, and the catch below then
                        // leaves e.Value unchanged.
                        decimal valorEvaluado = Convert.ToDecimal(e.Value);
                        if (valorEvaluado == 0.0M)
                        {
                            e.Value = "";
                        }
                        else
                        {
                            // The replacement works on ToString output, which follows the current
                            // culture; if that culture already uses a comma, nothing changes.
                            e.Value = e.Value.ToString().Replace(".", ",");
                        }
                    }
                }
            }
            catch (Exception Excepcion)
            {
                string h = Excepcion.Message;
            }
        }

        /// <summary>
        /// Walks the combo cell's DataSource and returns the UnidadMedida whose Id equals the cell
        /// value, or null when none matches. The unboxing cast needs the cell value to be a boxed
        /// short; any other type throws InvalidCastException.
        /// </summary>
        private UnidadMedida UnidadSeleccionada(DataGridViewCell celda)
        {
            UnidadMedida retorno = null;
            foreach (UnidadMedida u in (IEnumerable)((DataGridViewComboBoxCell)celda).DataSource)
            {
                if ((short)((DataGridViewComboBoxCell)celda).Value == u.Id)
                {
                    retorno = u;
                    break;
                }
            }
            return retorno;
        }

        private void cmbCondicionVenta_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Handled starts false in KeyPress, so the toggle marks Enter as consumed before
                // editing starts.
                e.Handled = !e.Handled;

                // Editing goes ahead only when the document's entity has a positive Id.
                if (NuevoDocumento.Entidad.Id > 0)
                {
                    editarItems();
                }
                else
                {
                    MessageBox.Show("Falta especificar un usuario valido para proseguir con la venta.");
                }
            }
        }

        private void actualizarTipoEmision()
        {
            // For any country other than Chile, the configured country name is shown in a Yes/No
            // box and the form is then closed; the result is not read.
            if (Configuracion.Pais != (int)Configuracion.Paises.CHILE)
            {
                DialogResult result;
                result = MessageBox.Show(this,
                                "Tipo emisión: "
                                + Configuracion.Paises_Sistema[Configuracion.Pais]
                                + Environment.NewLine
                                + Environment.NewLine
                                + "¿Continuar?"
                                , "ERROR"
                                , MessageBoxButtons.YesNo
                                , MessageBoxIcon.Question
                                );
                this.Close();
            }

            // With no points of sale loaded, an error is shown and the form closes. Both checks
            // can fire in the same call.
            if (puntos_de_venta.Count < 1)
            {
                DialogResult result;
                result = MessageBox.Show(this,
                    "Estación de facturacion no configurado",
                    "ERROR",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                this.Close();
            }
        }

        /// <summary>
        /// An attached DataError handler, even an empty one, stops the grid from showing its
        /// default data-error dialog.
        /// </summary>
        private void dgvDocumento_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void dgvDocumento_Leave(object sender, EventArgs e)
        {
            // BeginInvoke defers CloseEditingSession until after the Leave event has finished, so
            // it runs once focus has moved.
            BeginInvoke(new Action(CloseEditingSession));
        }

        /// <summary>
        /// Checks the row just above the new-row placeholder, so with 5 rows (4 data rows and the
        /// new row) it checks index 3. That row is removed only when Codigo, column 3 and
        /// ColumnPrecioUnitario are all null.
        /// </summary>
        private void RemoverUltimoEnBlanco()
        {
            if (dgvDocumento.Rows.Count > 1)
            {
                int rowIndex = dgvDocumento.Rows.Count - 2;
                bool concede = true;
                if (concede) { concede = dgvDocumento["Codigo", rowIndex].Value == null; }
                if (concede) { concede = dgvDocumento[3, rowIndex].Value == null; }
                if (concede) { concede = dgvDocumento["ColumnPrecioUnitario", rowIndex].Value == null; }

                try
                {
                    // Any failure from RemoveAt is swallowed and the row stays.
                    if (concede) { dgvDocumento.Rows.RemoveAt(rowIndex); }
                }
                catch { }
            }
        }

        private void chkA4Completa_CheckedChanged(object sender, EventArgs e)
        {
            // Stores the checkbox state and then persists it through GuardarConfiguracion by its
            // setting id.
            Configuracion.FacturadorPresupuestoA4Completa = chkA4Completa.Checked;
            Configuracion.GuardarConfiguracion(Configuracion.FacturadorPresupuestoA4Completaid, string.Empty);
        }

        private void comportamientoCódigoDeBarrasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frmComportamiento = new frmComportamientoBarcode();
            DialogResult resultado = frmComportamiento.ShowDialog(this, true);
        }

        private void dgvDocumento_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
        }

        /// <summary>
        /// Checks the row above the current one and returns false after a message for a negative
        /// code, an article whose Controla_stock is false, or a zero or unparseable price. It
        /// returns true when there is no current row, when the current row is the first, or when
        /// any exception occurs.
        /// </summary>
        private bool validarFilaActual()
        {
            int codigo;
            decimal precioUnicoDescuento = 0;
            if (dgvDocumento.CurrentRow != null)
            {
                if (dgvDocumento.CurrentRow.Index > 0)
                {
                    try
                    {
                        int rowIndex = dgvDocumento.CurrentRow.Index - 1;
                        codigo = 0;
                        Decimal.TryParse(0.ToString(), out precioUnicoDescuento);

                        if (dgvDocumento["Codigo", rowIndex].Value != null)
                            Int32.TryParse((string)dgvDocumento["Codigo", rowIndex].Value, out codigo);
                        if (dgvDocumento["ColumnPrecioUnitario", rowIndex].Value != null)
                            Decimal.TryParse(dgvDocumento["ColumnPrecioUnitario", rowIndex].Value.ToString(), out precioUnicoDescuento);

                        if (codigo < 0)
                        {
                            MessageBox.Show(this, "El código ingresado no es valido", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        // The article is built from the parsed code; only its Controla_stock flag
                        // is checked here.
                        Articulo objArticulo = new Articulo(codigo, null, false, false, false);
                        if (objArticulo.Controla_stock == false)
                        {
                            MessageBox.Show(this, "Articulo inexistente", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        if (precioUnicoDescuento.Equals(0m))
                        {
                            // The reported line is one-based, so rowIndex 2 is shown as "LINEA:
                            // 3".
                            MessageBox.Show(this, "Precio unitario sin datos en la LINEA: "+(rowIndex+1), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    catch
                    {
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Sets Codigo and column 3 to empty strings rather than null, so RemoverUltimoEnBlanco's
        /// null checks will not treat the row as blank.
        /// </summary>
        private void LimpiarRow(int rowIndex)
        {
            dgvDocumento["Codigo", rowIndex].Value = string.Empty;
            dgvDocumento[3, rowIndex].Value = string.Empty;
        }

        private void dgvDocumento_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void txtImpresoManual_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = !e.Handled;
                if (dgvDocumento.CurrentRow != null)
                {
                    if (dgvDocumento.CurrentRow.Index > 0)
                    {
                        // Moves to column 0 of the previous row, starts editing if needed and
                        // returns without calling editarItems. editarItems runs only when there is
                        // no current row or the current row is the first.
                        dgvDocumento.CurrentCell = dgvDocumento[0,
                            Convert.ToInt32(dgvDocumento.CurrentRow.Index - 1)];

                        if (editando == false)
                        {
                            comenzarEdicion();
                        }
                        return;
                    }
                }

                editarItems();
            }
        }


        private void btnLeerQR_Click(object sender, EventArgs e)
        {
            LeerQR();
        }

        /// <summary>
        /// Shows the QR reader and parses its reading as GS1 items; a parse exception is swallowed
        /// and leaves the empty list. A null reading or an empty result ends with a message.
        /// Otherwise editing is started if needed and the items are filled in from the current
        /// row's index.
        /// </summary>
        private void LeerQR()
        {
            var frm = new frmLeerQR();

            bool ocultarMensajeVacio = false;

            DialogResult resultado = frm.ShowDialog(this, ocultarMensajeVacio);

            if (frm.lecturaRealizada == null)
            {
                MessageBox.Show(this, "Lectura no realizada", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var DocumentoItems = new List<DocumentoItem>();

            try
            {
                DocumentoItems = DocumentoNegocio.DeserializarItemsGS1(frm.lecturaRealizada);
            }
            catch { }

            if (DocumentoItems == null || DocumentoItems.Count <= 0)
            {
                MessageBox.Show(this, "QR sin registros de artículos", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (editando == false)
            {
                comenzarEdicion();
            }

            if (dgvDocumento.CurrentRow == null)
            {
                editarItems();
            }

            CompletarDatosArticulosQR(dgvDocumento.CurrentRow.Index, DocumentoItems);
        }


        #region Dispose
        /// <summary>
        /// Disposes the designer components container only on an explicit dispose, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
