using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoPedido : FormEx
    {
        #region Columnas de la grilla
        // The detail columns by position, in the order prepararGrillaDetalles adds them:
        // 0 code, 1 description, 2 quantity, 3 unit, 4 unit price, 5 line discount %, 6 VAT rate,
        // 7 internal tax is a percentage, 8 internal tax rate/amount, 9 internal tax net value,
        // 10 currency factor, 11 line total, 12 article id. The code column also takes scanned
        // barcodes.
        private DataGridViewColumn campoCodigo { get { return dgvDocumento.Columns[0]; } }
        private DataGridViewColumn campoCodigoBarra { get { return dgvDocumento.Columns[0]; } }
        private DataGridViewColumn campoCantidad { get { return dgvDocumento.Columns[2]; } }
        private DataGridViewColumn colCantidad { get { return dgvDocumento.Columns[2]; } }
        private DataGridViewColumn campoUnidadMedida { get { return dgvDocumento.Columns[3]; } }
        private DataGridViewColumn campoPrecio { get { return dgvDocumento.Columns[4]; } }
        private DataGridViewColumn colPrecio { get { return dgvDocumento.Columns[4]; } }
        private DataGridViewColumn campoDescuento { get { return dgvDocumento.Columns[5]; } }
        private DataGridViewColumn colBonificacion { get { return dgvDocumento.Columns[5]; } }
        private DataGridViewColumn campoTasaIVA { get { return dgvDocumento.Columns[6]; } }
        private DataGridViewColumn campoAdicionalTasaIVA { get { return dgvDocumento.Columns[6]; } }
        private DataGridViewColumn colAlicuotaIVA { get { return dgvDocumento.Columns[6]; } }
        private DataGridViewColumn colIVA { get { return dgvDocumento.Columns[6]; } }
        private DataGridViewColumn campoAdicionalIncluido { get { return dgvDocumento.Columns[7]; } }
        private DataGridViewColumn colImpuestoInternoPorcentual { get { return dgvDocumento.Columns[7]; } }
        private DataGridViewColumn campoAdicional { get { return dgvDocumento.Columns[8]; } }
        private DataGridViewColumn colAlicuotaImpuestoInterno { get { return dgvDocumento.Columns[8]; } }
        private DataGridViewColumn colImporteImpuestoInterno { get { return dgvDocumento.Columns[9]; } }
        private DataGridViewColumn colNeto { get { return dgvDocumento.Columns[11]; } }
        private DataGridViewColumn campoCodigoID { get { return dgvDocumento.Columns[12]; } }
        private string cId { get { return dgvDocumento.Columns[12].Name; } }
        private string cCantidad { get { return dgvDocumento.Columns[2].Name; } }
        private string BarcodeCantidadDescripcion { get { return dgvDocumento.Columns[1].Name; } }
        #endregion

        /// <summary>
        /// A newly prepared form has no lines, so no line prices are remembered yet.
        /// </summary>
        private Dictionary<int, decimal> BuscarPrecios()
        {
            return new Dictionary<int, decimal>();
        }

        /// <summary>
        /// A newly prepared order has no documents imputed yet; CargarDocumento adds them.
        /// </summary>
        private List<Documento> BuscarDocumentosImputados()
        {
            return new List<Documento>();
        }

        /// <summary>
        /// Loads a document into the form: an order (Pedido) is loaded to be edited as it is;
        /// any other document (a quote) gives its customer and lines to the new order and, with
        /// imputar, is kept in Documentos_imputados. With nulleaDetalleCero lines with zero
        /// quantity are left out.
        /// </summary>
        private void CargarDocumento(Documento documento, bool imputar, bool nulleaDetalleCero)
        {
            List<PedidoItem> lineas = new List<PedidoItem>();
            Documento origen = documento;
            if (documento.Tipo_docum == (short)Documento.TipoDocum.Pedido)
            {
                Pedido pedido = PedidosNegocio.CargarPedidos(new Pedido { Id = documento.Id }, PedidosNegocio.Cargar.Por_ID);
                if (pedido.Id < 1)
                    return;
                pedido.Punto_venta = NuevoPedido.Punto_venta;
                NuevoPedido = pedido;
                origen = pedido;
                lineas = pedido.Items;
            }
            else
            {
                Documento doc = DocumentoNegocio.CargarDocumento(documento, DocumentoNegocio.Cargar.Por_ID);
                if (doc == null || doc.Id < 1)
                    return;
                origen = doc;
                if (doc.Entidad != null && doc.Entidad.Id > 0)
                    NuevoPedido.Entidad = doc.Entidad;
                if (imputar)
                    NuevoPedido.Documentos_imputados.Add(doc);
                foreach (DocumentoItem item in doc.Items)
                    lineas.Add(new PedidoItem { Id_articulo = item.Id_articulo, Codigo = item.Codigo, Descripcion = item.Descripcion, Cantidad = item.Cantidad, Precio_unitario = item.Precio_unitario, Descuento = item.Descuento, IVA = item.IVA, Moneda_factor = item.Moneda_factor });
            }
            if (NuevoPedido.Entidad != null && NuevoPedido.Entidad.Id > 0)
                LeerDatosEntidad();
            else
            {
                // A customer that is not registered is shown as the document carries it.
                txtCUIT.Text = origen.Entidad_cuit > 0 ? origen.Entidad_cuit.ToString() : string.Empty;
                txtRSocial.Text = origen.Entidad_rsocial;
                txtDomicilio.Text = origen.Entidad_domicilio;
                txtCodPost.Text = origen.Entidad_cpostal;
            }

            dgvDocumento.Rows.Clear();
            foreach (PedidoItem item in lineas)
            {
                if (nulleaDetalleCero && item.Cantidad == 0)
                    continue;
                int fila = dgvDocumento.Rows.Add();
                Articulo articulo = item.Id_articulo > 0 ? new Articulo(item.Id_articulo, NuevoPedido.Entidad.Lista_precio) : new Articulo { Codigo = item.Codigo };
                articulo.Descripcion = item.Descripcion;
                CompletarDatosArticulo(fila, articulo, item, false, false, false);
                dgvDocumento.Rows[fila].Cells[campoCantidad.Index].Value = item.Cantidad;
                dgvDocumento.Rows[fila].Cells[campoPrecio.Index].Value = item.Precio_unitario;
                dgvDocumento.Rows[fila].Cells[campoDescuento.Index].Value = item.Descuento;
                if (item.IVA >= 0)
                    dgvDocumento.Rows[fila].Cells[campoTasaIVA.Index].Value = item.IVA;
            }
            calcularTotales();
        }

        /// <summary>
        /// Saves the order on screen (the generate button): checks the customer and the lines,
        /// builds the items from the grid (cells by position, see the column list above), saves it
        /// through PedidosNegocio.GuardarPedido and raises PedidoEditado. A new order leaves the
        /// form ready for the next one; an edited one closes the form with OK.
        /// </summary>
        private void GenerarPedido(bool solicita_confirmacion = true)
        {
            Configuracion.GrabarLogFacturador("GenerarPedido", false, false);
            if (editando)
                cancelarEdicion();
            RemoverUltimoEnBlanco();

            #region Datos del cliente
            long cuit = 0;
            long.TryParse(txtCUIT.Text, out cuit);
            NuevoPedido.Entidad_cuit = cuit;
            NuevoPedido.Entidad_rsocial = txtRSocial.Text;
            NuevoPedido.Entidad_domicilio = Utils.ConcatenarDomicilio(txtDomicilio.Text, cmbLocalidad.Text, cmbProvincia.Text);
            NuevoPedido.Entidad_cpostal = txtCodPost.Text;
            NuevoPedido.Entidad_iva = cmbCondicionFiscal.Text;
            NuevoPedido.Condicion_venta = cmbCondicionVenta.Text;
            if (cuit > 0 && (NuevoPedido.Entidad == null || NuevoPedido.Entidad.Id == 0) && !ExisteClientePedido())
            {
                // A customer typed on the form and not yet registered is saved first, so the
                // order is tied to it.
                if (!GuardarClienteDesdePedido(new Entidad { Cuit = cuit }, cmbCondicionVenta.SelectedItem as CondicionVenta))
                    return;
            }
            if (NuevoPedido.Entidad != null)
                NuevoPedido.Id_entidad = NuevoPedido.Entidad.Id;
            #endregion

            #region Items
            List<PedidoItem> items = new List<PedidoItem>();
            foreach (DataGridViewRow row in dgvDocumento.Rows)
            {
                string codigo = Convert.ToString(row.Cells[0].Value);
                string descripcion = Convert.ToString(row.Cells[1].Value);
                if (string.IsNullOrEmpty(codigo) && string.IsNullOrEmpty(descripcion))
                    continue;

                PedidoItem item = new PedidoItem();
                item.Codigo = codigo;
                item.Descripcion = descripcion;
                item.Cantidad = Valor(row, 2);
                item.Precio_unitario = Valor(row, 4);
                item.Descuento = Valor(row, 5);
                item.IVA = Valor(row, 6);
                item.Impuestos_internos_neto = Valor(row, 9);
                item.Moneda_factor = row.Cells[10].Value != null ? Valor(row, 10) : 1;
                item.Total = Valor(row, 11);
                item.Id_articulo = (int)Valor(row, 12);
                if (item.Id_articulo <= 0 && !string.IsNullOrEmpty(codigo))
                    item.Id_articulo = new Articulo(codigo).Id;
                if (row.Cells[3] is DataGridViewComboBoxCell && row.Cells[3].Value != null)
                    item.Unidad_medida = UnidadSeleccionada(row.Cells[3]);
                items.Add(item);
            }
            if (items.Count == 0)
            {
                MessageBox.Show(this, "No hay ítems cargados en el pedido.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (items.Any(i => i.Cantidad < 0))
            {
                MessageBox.Show(this, "Hay ítems con cantidad negativa.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            #endregion

            bool esEdicion = NuevoPedido.Id > 0;
            if (solicita_confirmacion && MessageBox.Show(this, "¿Confirma " + (esEdicion ? "la modificación" : "la generación") + " del pedido?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            NuevoPedido.Items = items;
            calcularTotales();

            // The button stays disabled while saving so a second press cannot save twice.
            btnGenerarPedido.Enabled = false;
            try
            {
                PedidosNegocio.GuardarPedido(NuevoPedido);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "No se pudo guardar el pedido." + Environment.NewLine + Environment.NewLine + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            finally
            {
                btnGenerarPedido.Enabled = true;
            }
            if (NuevoPedido.Id < 1)
                return;

            genero_documento = true;
            Configuracion.GrabarLogFacturador("Pedido generado", false, false);
            if (pedidoEditadoHandlers != null)
                pedidoEditadoHandlers();
            if (esEdicion)
            {
                cerrar_confirmado = true;
                DialogResult = DialogResult.OK;
                return;
            }
            MessageBox.Show(this, "Se generó el pedido número " + NuevoPedido.Impreso + ".", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            prepararFormulario();
        }

        /// <summary>
        /// F6 while editing: a menu at the cursor to remove the current line.
        /// </summary>
        private ContextMenuStrip _cmsEliminar;
        private ContextMenuStrip cmsEliminar
        {
            get
            {
                if (_cmsEliminar == null)
                {
                    _cmsEliminar = new ContextMenuStrip();
                    _cmsEliminar.Items.Add("Eliminar ítem", null, (s, e) => confirmar_y_borrar());
                }
                return _cmsEliminar;
            }
        }

        /// <summary>
        /// F12 on the code column: shows the stock of the article with that code.
        /// </summary>
        private void verStock(string codigo)
        {
            Articulo articulo = new Articulo(codigo);
            if (articulo.Id < 1)
                return;
            MessageBox.Show(this, articulo.Codigo + " - " + articulo.Descripcion + Environment.NewLine + Environment.NewLine
                + "Stock actual: " + articulo.Stock_actual.ToString(Configuracion.FormatoNumericoEmpresa) + Environment.NewLine
                + "Comprometido en pedidos: " + articulo.Stock_prometido.ToString(Configuracion.FormatoNumericoEmpresa) + Environment.NewLine
                + "Disponible: " + articulo.Stock_disponible.ToString(Configuracion.FormatoNumericoEmpresa), "Stock", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private static bool valueIsOneOf<T>(T valor, params T[] opciones)
        {
            return opciones.Contains(valor);
        }

        /// <summary>
        /// True while the totals label shows perceptions (its text starts with "Percep").
        /// </summary>
        private bool LabelEsPercepcion()
        {
            return lblPercepciones.Text.Contains(utilsReceptoraFiscal.getDescripcionTagPercepcionEnPantalla());
        }

        /// <summary>
        /// The captions the totals label takes for perceptions and internal taxes.
        /// </summary>
        private static class utilsReceptoraFiscal
        {
            public static string getDescripcionTagPercepcionEnPantalla() { return "Percep"; }
            public static string getTagImpuestoInterno() { return "Impuestos Internos"; }
        }

        private static decimal Valor(DataGridViewRow row, int columna)
        {
            decimal valor = 0;
            if (row.Cells[columna].Value != null)
                decimal.TryParse(row.Cells[columna].Value.ToString(), out valor);
            return valor;
        }
    }
}
