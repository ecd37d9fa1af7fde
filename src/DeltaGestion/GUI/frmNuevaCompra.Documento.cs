/*
 * Moves a purchase document between the item grid and the NuevoDocumento object. CargarDocumento
 * either attaches a found document to the list of imputed documents or makes it the document being
 * edited, then refills the grid from that document's items. GuardarDocumento checks the supplier
 * and the voucher number, rebuilds the document's items from the grid, asks for payment when the
 * sale condition needs it, confirms and saves through DocumentoNegocio. A saved edit closes the
 * form, while a saved new document resets the form for the next one. Every cell read and write
 * goes by column name and skips columns the grid lacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmNuevaCompra : FormEx
    {
        #region Columnas de la grilla

        // Names of the item grid columns. The amount columns share the names of the document
        // grids (Constantes); the others take the names this form uses as literals.
        private const string COLUMNA_ID = "IdArticulo";
        private const string COLUMNA_CODIGO = "CodigoArticulo";
        private const string COLUMNA_COD_FABRIC = "CodigoFabricante";
        private const string COLUMNA_CANTIDAD = Constantes.CANTIDAD_DOCUMENTO;
        private const string COLUMNA_UNIDAD = "UnidadMedida";
        private const string COLUMNA_PRECIO = Constantes.PRECIO_NETO_DOCUMENTO;
        private const string COLUMNA_BONIFICACION = Constantes.BONIFICACION_DOCUMENTO;
        private const string COLUMNA_IVA = Constantes.PORCENTAJE_IVA_DOCUMENTO;
        private const string COLUMNA_SUBTOTAL = Constantes.SUBTOTAL_DOCUMENTO;
        private const string COLUMNA_IMP_INTERNOS = "Imp_internos_monto";
        private const string COLUMNA_POR_DIFERENCIA_DE_PRECIO = "Imp_internos_es_porcentual";
        /// <summary>
        /// Resolves to the same name as COLUMNA_PRECIO, so a lookup by either constant reaches the
        /// same price column.
        /// </summary>
        private const string DOCUMENTO_OCULTAS_PRECIO_BRUTO = COLUMNA_PRECIO;

        // Column references used by name only.
        private readonly DataGridViewColumn clmIdArticulo = new DataGridViewTextBoxColumn { Name = COLUMNA_ID };
        private readonly DataGridViewColumn clmDescripcion = new DataGridViewTextBoxColumn { Name = "clmDescripcion" };
        private readonly DataGridViewColumn clmTipo = new DataGridViewTextBoxColumn { Name = "clmTipo" };
        private readonly DataGridViewColumn clmCantidad = new DataGridViewTextBoxColumn { Name = COLUMNA_CANTIDAD };
        private readonly DataGridViewColumn clmPrecioUnit = new DataGridViewTextBoxColumn { Name = COLUMNA_PRECIO };
        private readonly DataGridViewColumn clmUnidadMedida = new DataGridViewComboBoxColumn { Name = COLUMNA_UNIDAD };
        private readonly DataGridViewColumn clmDescuentoUnitario = new DataGridViewTextBoxColumn { Name = COLUMNA_BONIFICACION };
        private readonly DataGridViewColumn dgvDocHiddenPIva = new DataGridViewTextBoxColumn { Name = COLUMNA_IVA };
        private readonly DataGridViewColumn dgvDocHiddenPImp = new DataGridViewTextBoxColumn { Name = COLUMNA_IMP_INTERNOS };
        private readonly DataGridViewColumn dgvDocumentoHiddenImpInternosEsPorcentual = new DataGridViewTextBoxColumn { Name = COLUMNA_POR_DIFERENCIA_DE_PRECIO };
        /// <summary>
        /// Carries the same name as clmUnidadMedida, so a lookup by either one resolves to the same
        /// grid column.
        /// </summary>
        private readonly DataGridViewColumn dgvDocumentoHiddenUnidadMedida = new DataGridViewComboBoxColumn { Name = COLUMNA_UNIDAD };

        /// <summary>
        /// Value of the named cell of a row, or null when the grid has no such column.
        /// </summary>
        private object ValorCelda(DataGridViewRow fila, string columna)
        {
            // The Contains check turns a missing column into null, because the Cells indexer
            // throws ArgumentException for an unknown column name.
            return dgvDocumento.Columns.Contains(columna) ? fila.Cells[columna].Value : null;
        }

        private decimal DecimalCelda(DataGridViewRow fila, string columna)
        {
            // Stays 0 when the cell is empty or the column is missing. A failed TryParse also
            // writes 0 to the out value, so text that is not a number reads as 0 as well.
            decimal valor = 0;
            object celda = ValorCelda(fila, columna);
            if (celda != null) { decimal.TryParse(celda.ToString(), out valor); }
            return valor;
        }

        #endregion

        #region Formulario

        /// <summary>
        /// Setting DialogResult before Close lets a caller that used ShowDialog read the result.
        /// </summary>
        private void Close(DialogResult resultado)
        {
            DialogResult = resultado;
            Close();
        }

        /// <summary>
        /// Steps the selected part of the focused date picker down and back up, so ValueChanged
        /// sees which part is selected while the date keeps its value.
        /// </summary>
        private void DescontarDatePart()
        {
            // SendWait blocks until each key is processed, so the DOWN and UP keystrokes take
            // effect in that order before the method returns.
            SendKeys.SendWait("{DOWN}");
            SendKeys.SendWait("{UP}");
        }

        /// <summary>
        /// Moves the focused date picker on to its next part.
        /// </summary>
        private void PonerFocoControlPendiente()
        {
            // Send does not wait, so the key is processed after this method returns.
            SendKeys.Send("{RIGHT}");
        }

        /// <summary>
        /// Sets the initial state of the controls for the document type. False when it fails.
        /// </summary>
        private bool editarComponentes()
        {
            try
            {
                // An Id above zero means the document is already stored, so the supplier fields
                // are locked and the supplier cannot be changed while editing.
                bool existente = NuevoDocumento.Id > 0;
                txtCodProvedoor.Enabled = !existente;
                txtCUIT.Enabled = !existente;
                txtRSocial.Enabled = !existente;
                btnPago.Visible = tipo_documento_acepta_recibo;
                // The label is hidden when it has no text, even if the document type accepts
                // receipts.
                lblTotalPagos.Visible = tipo_documento_acepta_recibo && lblTotalPagos.Text.Length > 0;
                coloresEdicion(false);
                return true;
            }
            catch (Exception ex)
            {
                // A failure is logged and reported as false; the exception does not reach the
                // caller.
                Configuracion.GrabarLogFacturador("editarComponentes: " + ex.Message, false, false);
                return false;
            }
        }

        /// <summary>
        /// Shows the totals of the current document (recalculated from the grid).
        /// </summary>
        private void mostrarTotales()
        {
            calcularTotales();
        }

        /// <summary>
        /// Quick finish: from an empty code cell the entry ends and the document is saved.
        /// </summary>
        private void AnalizarCRapida(bool solicita_confirmacion)
        {
            // Nothing happens without a current row. A missing code column reads as null, which
            // counts as an empty code.
            if (dgvDocumento.CurrentRow == null) { return; }
            if (!string.IsNullOrEmpty(Convert.ToString(ValorCelda(dgvDocumento.CurrentRow, COLUMNA_CODIGO)))) { return; }
            GuardarDocumento(solicita_confirmacion);
        }

        #endregion

        #region Documento

        /// <summary>
        /// Loads a found document: imputar links it to the credit or debit note being entered (same
        /// supplier only); otherwise the document itself is loaded for editing. nulleaDetalleCero
        /// leaves zero quantities and prices empty in the grid.
        /// </summary>
        private void CargarDocumento(Documento documento, bool imputar, bool nulleaDetalleCero)
        {
            // Documents with no Id, or with an Id of zero or less, are ignored.
            if (documento == null || documento.Id <= 0) { return; }
            if (documento.Items == null || documento.Entidad == null)
            {
                // Without items or a supplier, the document is rebuilt from its Id through the
                // Documento constructor.
                documento = new Documento(documento.Id, true, true, true, true, true);
            }

            if (imputar)
            {
                if (NuevoDocumento.Documentos_imputados == null) { NuevoDocumento.Documentos_imputados = new List<Documento>(); }
                // A document that is already imputed is skipped silently, so its pending balance
                // is never added twice.
                if (NuevoDocumento.Documentos_imputados.Any(d => d.Id == documento.Id)) { return; }
                // The supplier check runs only once the list has entries. The first imputed
                // document sets the supplier. Example: after a document of supplier 5 is added, a
                // document of supplier 7 is rejected.
                if (NuevoDocumento.Documentos_imputados.Count > 0 && NuevoDocumento.Entidad != null && documento.Entidad != null && NuevoDocumento.Entidad.Id != documento.Entidad.Id)
                {
                    MessageBox.Show("El comprobante a imputar tiene un proveedor diferente al ingresado", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                NuevoDocumento.Documentos_imputados.Add(documento);
                // Adds up the pending balances of all the documents imputed so far.
                saldo_pendiente_imputados += documento.Pendiente;
                NuevoDocumento.Entidad = documento.Entidad;
            }
            else
            {
                // The whole NuevoDocumento object is replaced, and the header controls are
                // refilled from it.
                NuevoDocumento = documento;
                // Pagos is created when absent, so later payment code always has a list to work
                // on.
                if (NuevoDocumento.Pagos == null) { NuevoDocumento.Pagos = new System.ComponentModel.BindingList<DocumentoPago>(); }
                txtPVenta.Text = NuevoDocumento.Punto_venta_numero.ToString();
                txtNComprobante.Text = NuevoDocumento.Impreso.ToString();
                dtpFechaComprobante.Value = NuevoDocumento.Fecha;
                dtpFechaImputacion.Value = NuevoDocumento.Fecha_imputacion;
                dtpFechaVencimiento.Value = NuevoDocumento.Vencimiento;
                chkAfectaStock.Checked = NuevoDocumento.Afecta_stock;
            }
            if (NuevoDocumento.Entidad != null) { LeerDatosEntidad(); }

            // In both modes the grid is cleared and refilled from the loaded document's items.
            // When imputing, this replaces the rows that were already entered.
            dgvDocumento.Rows.Clear();
            if (documento.Items != null)
            {
                foreach (DocumentoItem item in documento.Items)
                {
                    // The row is fetched at the index that dgvDocumentoRowsAdd returns.
                    DataGridViewRow fila = dgvDocumento.Rows[dgvDocumentoRowsAdd()];
                    AsignarCelda(fila, COLUMNA_ID, item.Id_articulo);
                    AsignarCelda(fila, COLUMNA_CODIGO, item.Codigo);
                    AsignarCelda(fila, clmDescripcion.Name, item.Descripcion);
                    // The (object) cast gives both branches of the conditional a common type with
                    // null. A null value leaves the cell empty instead of showing 0.
                    AsignarCelda(fila, COLUMNA_CANTIDAD, nulleaDetalleCero && item.Cantidad == 0 ? null : (object)item.Cantidad);
                    AsignarCelda(fila, COLUMNA_PRECIO, nulleaDetalleCero && item.Precio_unitario == 0 ? null : (object)item.Precio_unitario);
                    AsignarCelda(fila, COLUMNA_BONIFICACION, item.Descuento);
                    AsignarCelda(fila, COLUMNA_IVA, item.IVA);
                }
            }
            calcularTotales();
        }

        /// <summary>
        /// Writes to a column the grid lacks are dropped without an error.
        /// </summary>
        private void AsignarCelda(DataGridViewRow fila, string columna, object valor)
        {
            if (dgvDocumento.Columns.Contains(columna)) { fila.Cells[columna].Value = valor; }
        }

        /// <summary>
        /// Validates the header, copies it and the grid rows into the document and saves it. A new
        /// document leaves the form ready for the next one; an edited one closes the form.
        /// </summary>
        private void GuardarDocumento(bool solicita_confirmacion = true)
        {
            ResetEntryState();

            if (NuevoDocumento.Entidad != null && NuevoDocumento.Entidad.Id > 0)
            {
                // A known supplier supplies the CUIT, so the text box is not read.
                NuevoDocumento.Entidad_cuit = NuevoDocumento.Entidad.Cuit;
            }
            else
            {
                long cuit = 0;
                // A CUIT that does not parse is stored as 0.
                long.TryParse(txtCUIT.Text, out cuit);
                NuevoDocumento.Entidad_cuit = cuit;
                if (!ExisteProveedorFactura())
                {
                    lanzarErrorDatosProveedorFaltantes();
                    txtCUIT.Focus();
                    return;
                }
                // The supplier is looked up by the parsed CUIT only after ExisteProveedorFactura
                // has accepted it.
                NuevoDocumento.Entidad = new Entidad(cuit, false, true, true, true, true);
            }

            short punto_venta = 0;
            int numero = 0;
            // The checks short-circuit, so the number is parsed only after a valid point of sale.
            // Accepted ranges are 1–32767 and 1–int.MaxValue. Example: "0005" becomes 5, while "0"
            // or "abc" stops the save.
            if (!short.TryParse(txtPVenta.Text, out punto_venta) || punto_venta <= 0 || !int.TryParse(txtNComprobante.Text, out numero) || numero <= 0)
            {
                MessageBox.Show("Ingrese el punto de venta y el número del comprobante del proveedor.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPVenta.Focus();
                return;
            }
            if (!VerificarComprobanteExistente()) { return; }

            // Totals are recalculated before the subtotal cells are read and before Total is
            // tested below.
            calcularTotales();

            // Items is rebuilt on every attempt, so retrying a save never duplicates lines.
            NuevoDocumento.Items = new List<DocumentoItem>();
            foreach (DataGridViewRow fila in dgvDocumento.Rows)
            {
                if (filaSinDatos(fila.Index)) { continue; }
                DocumentoItem item = new DocumentoItem();
                int id_articulo = 0;
                // An Id cell that is missing or not numeric gives article Id 0.
                int.TryParse(Convert.ToString(ValorCelda(fila, COLUMNA_ID)), out id_articulo);
                item.Id_articulo = id_articulo;
                item.Codigo = Convert.ToString(ValorCelda(fila, COLUMNA_CODIGO));
                item.Descripcion = Convert.ToString(ValorCelda(fila, clmDescripcion.Name));
                item.Cantidad = DecimalCelda(fila, COLUMNA_CANTIDAD);
                item.Precio_unitario = DecimalCelda(fila, COLUMNA_PRECIO);
                // A priced line with no quantity counts as one unit. Example: an empty quantity
                // and a price of 100 give quantity 1. A line with zero quantity and zero price
                // keeps quantity 0.
                if (item.Cantidad == 0 && item.Precio_unitario != 0) { item.Cantidad = 1; }
                item.Descuento = DecimalCelda(fila, COLUMNA_BONIFICACION);
                item.IVA = DecimalCelda(fila, COLUMNA_IVA);
                // The line total comes from the grid's subtotal column and is not recomputed here.
                item.Total = DecimalCelda(fila, COLUMNA_SUBTOTAL);
                NuevoDocumento.Items.Add(item);
            }
            if (NuevoDocumento.Items.Count == 0 || NuevoDocumento.Total == 0)
            {
                MessageBox.Show("El comprobante no tiene ítems con importe.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                editarItems();
                return;
            }

            NuevoDocumento.SetPunto_venta_numero_fixed(punto_venta);
            NuevoDocumento.Impreso = numero;
            NuevoDocumento.Fecha = dtpFechaComprobante.Value.Date;
            NuevoDocumento.Fecha_imputacion = dtpFechaImputacion.Value.Date;
            NuevoDocumento.Vencimiento = dtpFechaVencimiento.Value.Date;
            NuevoDocumento.Condicion_venta = cmbCondicionVenta.Text;
            // A hidden or disabled checkbox stores false even when it is checked.
            NuevoDocumento.Afecta_stock = chkAfectaStock.Visible && chkAfectaStock.Enabled && chkAfectaStock.Checked;
            NuevoDocumento.Entidad_rsocial = Utils.FormatearRSocial(NuevoDocumento.Entidad.Rsocial);
            // A supplier with no province contributes an empty province name to the address.
            NuevoDocumento.Entidad_domicilio = Utils.ConcatenarDomicilio(NuevoDocumento.Entidad.Domicilio, NuevoDocumento.Entidad.Localidad, NuevoDocumento.Entidad.Provincia != null ? NuevoDocumento.Entidad.Provincia.Nombre : string.Empty);
            NuevoDocumento.Carga_manual = true;

            // A condition with no days needs the payment registered before saving.
            if (CondicionVentaRequierePagoContado())
            {
                // After the payment form closes, the pending balance is recalculated and the
                // condition is checked again. If payment is still required, the save stops and
                // focus moves to the payment button.
                FormularioPago();
                CalcularSaldoPendiente();
                if (CondicionVentaRequierePagoContado())
                {
                    MessageBox.Show("La condición de venta requiere registrar el pago del comprobante.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    btnPago.Focus();
                    return;
                }
            }

            if (solicita_confirmacion)
            {
                // Example: point of sale 5 and number 123 appear as 0005-00000123. Answering
                // anything but Yes stops here, but the header values copied above stay in
                // NuevoDocumento.
                if (MessageBox.Show(string.Format("¿Guardar {0} {1:0000}-{2:00000000} por {3}?", NuevoDocumento.Tipo_docum_desc, punto_venta, numero, NuevoDocumento.Total.ToString(Configuracion.FormatoNumericoEmpresa)), "Confirmación", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }

            // Captured before the call, because the Id is tested again afterwards to detect a
            // failed save.
            bool esEdicion = NuevoDocumento.Id > 0;
            int resultado = DocumentoNegocio.GuardarDocumento(NuevoDocumento, esEdicion);
            // Failure is judged only by the Id still being zero or less after the save. resultado
            // is used just for the log line.
            if (NuevoDocumento.Id <= 0)
            {
                MessageBox.Show("Ha ocurrido un error en la base de datos al momento de guardar", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            genero_documento = true;
            Configuracion.GrabarLogFacturador(string.Format("GuardarDocumento - {0} id {1} guardado ({2})", NuevoDocumento.Tipo_docum_desc, NuevoDocumento.Id, resultado), false, false);
            if (NuevoDocumento.Entidad.Id > 0)
            {
                // The issued-document notice is raised only for a supplier with a stored Id.
                DatosGenerales.DispararDocumentoEmitido(NuevoDocumento.Entidad.Id);
            }
            if (esEdicion)
            {
                if (documentoEditadoDelegate != null) { documentoEditadoDelegate(); }
                // The flag is set before Close(DialogResult.OK), and the caller of ShowDialog then
                // receives OK.
                cerrar_confirmado = true;
                Close(DialogResult.OK);
                return;
            }

            MessageBox.Show(string.Format("{0} {1:0000}-{2:00000000} guardada.", NuevoDocumento.Tipo_docum_desc, punto_venta, numero), "Compras", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // A new document leaves the form open and reset for entering the next purchase.
            prepararFormulario();
        }

        #endregion
    }
}
