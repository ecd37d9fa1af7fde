/*
 * Copies a saved order into the document being edited. It also asks for the CBU to report, opens
 * document search dialogs, and proposes the next monthly service period. EntregarPedido loads the
 * order's entity into NuevoDocumento, builds an Articulo for each order item and finds that item's
 * grid row by the PedidoItem Id held in the col_articulo cell. It then updates, adds or removes
 * that row before choosing where focus goes. The search handlers feed BuscarDocumentos, which
 * passes any document found to CargarDocumento. confirmar_nuevas_fechas_servicio relies on the
 * _confirmar_fecha_servicios_mensual and _alertar_fecha_servicios flags kept on the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BarcodeLib;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using DeltaGestion.GUI;
using Newtonsoft.Json;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoDocumento : FormEx
    {
        #region Metodos Privados

        /// <summary>
        /// Grid rows are matched to order items only through the col_articulo cell, which must hold
        /// a PedidoItem whose Id equals the order item's Id; rows holding anything else are never
        /// reused or removed here.
        /// </summary>
        private void EntregarPedido(Pedido pedido)
        {
            // A positive Id reloads the entity and replaces any Entidad already on the order;
            // otherwise the order's existing Entidad, possibly null, is used as is.
            if (pedido.Id_entidad > 0) pedido.Entidad = new Entidad(pedido.Id_entidad, false, false, false, false, false);

            if (pedido.Entidad != null)
            {
                if (pedido.Entidad.Id > 0)
                {
                    // The entity goes to the document and its data into the form only when it has
                    // a positive Id.
                    NuevoDocumento.Entidad = pedido.Entidad;
                    LeerDatosEntidad();
                }
            }

            if (pedido.Items.Count > 0)
            {
                int dgvDocumentoRow;

                foreach (PedidoItem item_pedido in pedido.Items)
                {
                    bool calcularPrecios = false;

                    Articulo articulo;
                    // Id 0 or IdArticuloVarios takes the free-text branch below; any other Id is
                    // loaded as a catalog article.
                    if (item_pedido.Id_articulo > 0 && item_pedido.Id_articulo != Articulo.IdArticuloVarios)
                    {
                        // The entity's price list is used only when the document has an entity
                        // with a positive Id and a non-null Lista_precio; every other case loads
                        // the article without a price list.
                        if (NuevoDocumento.Entidad != null) 
                            if (NuevoDocumento.Entidad.Id > 0) 
                                if (NuevoDocumento.Entidad.Lista_precio != null)
                                    articulo = new Articulo(item_pedido.Id_articulo, NuevoDocumento.Entidad.Lista_precio, false, false, false);
                                else
                                    articulo = new Articulo(item_pedido.Id_articulo, null, false, false, false);
                            else
                                articulo = new Articulo(item_pedido.Id_articulo, null, false, false, false);
                        else
                            articulo = new Articulo(item_pedido.Id_articulo, null, false, false, false);

                        if (articulo.UnidadesMedidas != null && item_pedido.Unidad_medida != null && item_pedido.Unidad_medida.Id > 0)
                        {
                            // If the order's unit is not among the article's units, the full list
                            // is left unchanged.
                            UnidadMedida argumento_unidad_medida = articulo.UnidadesMedidas.Where(u => u.Id == item_pedido.Unidad_medida.Id).FirstOrDefault();

                            if (argumento_unidad_medida != null)
                            {
                                articulo.UnidadesMedidas = new List<UnidadMedida> { argumento_unidad_medida };
                            }
                        }

                        // The order's price is stored in the order currency and is divided back by
                        // its factor, e.g. a unit price of 200 with Moneda_factor 2 gives a
                        // Precio_venta of 100.
                        if (pedido.Conserva_precio && item_pedido.Precio_unitario != 0)
                        {
                            articulo.Precio_venta = item_pedido.Precio_unitario / item_pedido.Moneda_factor;

                            if (articulo.UnidadesMedidas != null && articulo.UnidadesMedidas.Count > 0)
                            {
                                // After the narrowing above, the first unit is the order's unit,
                                // so that unit gets the kept price too.
                                articulo.UnidadesMedidas[0].Precio_venta = item_pedido.Precio_unitario / item_pedido.Moneda_factor;
                            }

                            if (pedido.Conserva_factor_cambio && articulo.Moneda != null && articulo.Moneda.Id > 0)
                            {
                                // Keeps the exchange factor recorded on the order instead of the
                                // article currency's current one.
                                articulo.Moneda.Factor = item_pedido.Moneda_factor;
                            }
                        }
                    }
                    else
                    {
                        // Free-text items take description, price and IVA percentage straight from
                        // the order, and calcularPrecios asks CompletarDatosArticulo to compute
                        // prices; unlike catalog items, the price is not divided by Moneda_factor.
                        calcularPrecios = true;

                        Articulo temp_art = new Articulo()
                        {
                            Descripcion = item_pedido.Descripcion,
                            Precio_venta = item_pedido.Precio_unitario,
                            Iva = DeltaGestion.Negocio.TablasGeneralesNegocio.ObtenerIVA(new DeltaGestion.Objetos.IVA { Porcentaje = item_pedido.IVA }, TablasGeneralesNegocio.ObtenerIVAPor.Porcentaje)
                        };

                        articulo = temp_art;
                    }

                    // Reset for each item so a match from a previous item is never reused.
                    dgvDocumentoRow = -1;

                    foreach (DataGridViewRow row in dgvDocumento.Rows)
                    {
                        // The as cast yields null for rows whose cell holds no PedidoItem, such as
                        // an empty row, and those rows are skipped.
                        PedidoItem item_en_grilla = dgvDocumento["col_articulo", row.Index].Value as PedidoItem;

                        if (item_en_grilla != null)
                        {
                            if (item_en_grilla.Id == item_pedido.Id)
                            {
                                dgvDocumentoRow = row.Index;

                                break;
                            }
                        }
                    }

                    // A non-zero new delivery either updates the matching row or adds one, and the
                    // row is highlighted in light green.
                    if (item_pedido.Nueva_entrega != 0)
                    {
                        // -1 means "no matching row found"; a fresh row is added instead.
                        if (dgvDocumentoRow < 0) dgvDocumentoRow = dgvDocumentoRowsAdd();

                        CompletarDatosArticulo(dgvDocumentoRow, articulo, item_pedido, calcularPrecios);

                        // Written after CompletarDatosArticulo, so this is the last quantity this
                        // method puts in the cell for the row.
                        dgvDocumento["col_cantidad", dgvDocumentoRow].Value = item_pedido.Nueva_entrega;

                        dgvDocumento.Rows[dgvDocumentoRow].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                    }
                    else
                    {
                        // Zero new delivery removes a row that was loaded earlier for this item,
                        // if one was found.
                        if (dgvDocumentoRow >= 0)
                        {
                            // Safe inside the outer loop because the search over grid rows has
                            // already finished for this item.
                            dgvDocumento.Rows.RemoveAt(dgvDocumentoRow);
                        }
                    }
                }

                // Focus is only settled after every item is processed, and only when the order had
                // at least one item.
                if (NuevoDocumento.Entidad != null)
                {
                    if (NuevoDocumento.Entidad.Id > 0)
                    {
                        // An edit in progress is cancelled before items are deselected, so no
                        // half-edited row remains when focus moves to save.
                        if (editando) cancelarEdicion();
                        deseleccionarItems();

                        if (dgvDocumento.Rows.Count > 1)
                        {
                            // BeginInvoke queues the focus change until the current message has
                            // been handled, so other focus changes in the same event do not
                            // override it.
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                btnGrabarDocumento.Focus();
                            }));
                            return;
                        }
                    }
                    else
                    {
                        // Without a valid entity, the customer code box is focused only when both
                        // code and business name are still empty.
                        if (String.IsNullOrEmpty(txtCodCliente.Text))
                        {
                            if (String.IsNullOrEmpty(txtRSocial.Text))
                            {
                                txtCodCliente.Focus();
                            }
                        }
                    }
                }
                else
                {
                    if (String.IsNullOrEmpty(txtCodCliente.Text))
                    {
                        if (String.IsNullOrEmpty(txtRSocial.Text))
                        {
                            txtCodCliente.Focus();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prefills the CBU from the configured accounts when the document has none, then lets the
        /// user edit it in an input dialog.
        /// </summary>
        private void IngresarCBU()
        {
            if (String.IsNullOrEmpty(NuevoDocumento.Cbu_informado))
            {
                if (DatosGenerales.cuentas != null)
                {
                    if (DatosGenerales.cuentas.Count > 0)
                    {
                        // Takes the first account whose Cbu differs from string.Empty, in list
                        // order.
                        Cuenta temp = DatosGenerales.cuentas.Where(c => c.Cbu != string.Empty).FirstOrDefault();

                        if (temp != null) NuevoDocumento.Cbu_informado = temp.Cbu;
                    }
                }
            }

            frmInputText frmItT = new frmInputText(ArchivoIdiomaNegocios.GetString(478), ArchivoIdiomaNegocios.GetString(499), NuevoDocumento.Cbu_informado, false, true);
            DialogResult dr = frmItT.ShowDialog(this);
            // The dialog's value is assigned whichever button closed it.
            NuevoDocumento.Cbu_informado = frmItT.dato;
        }

        /// <summary>
        /// Searches invoices and credit notes together.
        /// </summary>
        private void facturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<Documento.TipoDocum> tiposdeDocumentos = new List<Documento.TipoDocum>();
            tiposdeDocumentos.Add(DeltaGestion.Objetos.Documento.TipoDocum.Factura);
            tiposdeDocumentos.Add(DeltaGestion.Objetos.Documento.TipoDocum.NotaCredito);
            BuscarDocumentos(tiposdeDocumentos);
        }

        /// <summary>
        /// Searches quotes, limited to letter X.
        /// </summary>
        private void buscarPresupuestoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<Documento.TipoDocum> tiposdeDocumentos = new List<Documento.TipoDocum>();
            tiposdeDocumentos.Add(DeltaGestion.Objetos.Documento.TipoDocum.Presupuesto);

            List<String> letras_documentos = new List<string>();
            letras_documentos.Add("X");

            BuscarDocumentos(tiposdeDocumentos, letras_documentos);
        }

        /// <summary>
        /// The dialog takes the types to omit, so the accepted list is converted first; a document
        /// is loaded only when one with a positive Id is returned.
        /// </summary>
        private void BuscarDocumentos(List<DeltaGestion.Objetos.Documento.TipoDocum> documentos_buscados, List<String> letras_documentos = null, bool opcionRegimen = true)
        {
            DeltaGestion.GUI.frmBuscarDocumento items = new frmBuscarDocumento(DeltaGestion.Negocio.DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(documentos_buscados), false, letras_documentos, opcionRegimen);

            DialogResult drFactura = items.ShowDialog();

            if (items.documento_encontrado != null)
                if (items.documento_encontrado.Id > 0)
                {
                    CargarDocumento(items.documento_encontrado, true, false);
                }
        }

        private void deseleccionaryEnfocar()
        {
            deseleccionarItems();
            btnGrabarDocumento.Focus();
        }

        /// <summary>
        /// Proposes the next monthly period and due date when the confirmation flag is set, and
        /// shows a notice when the alert flag is set.
        /// </summary>
        private void confirmar_nuevas_fechas_servicio()
        {
            deseleccionaryEnfocar();
            DatosGenerales.ObtenerMensualidadActual();

            if (_confirmar_fecha_servicios_mensual)
            {
                // Each bound moves to the following month: start becomes its first day and end
                // becomes its last day.
                DateTime dtDesde = Utils.ObtenerDTPrimerDiaMesSiguiente(NuevoDocumento.Servicio_desde);
                DateTime dtHasta = Utils.ObtenerDTUltimoDiaMesSiguiente(NuevoDocumento.Servicio_hasta);
                DateTime dtSegunFechaBase = Configuracion.FechaActual;
                //Calculo del próximo
                int dFechaBase = DatosGenerales.DiaFechaBaseServiciosMensuales;
                DayOfWeek dwEsteDia = (DayOfWeek)DatosGenerales.DiaSemanaFechaBaseServiciosMensuales;

                // Finds the first date at least the base number of days ahead that falls on the
                // configured weekday, e.g. today Monday the 1st, base 10 and Friday: the 11th is a
                // Thursday, so the loop stops on Friday the 12th.
                while (dtSegunFechaBase < Configuracion.FechaActual.AddDays(dFechaBase) || dtSegunFechaBase.DayOfWeek != dwEsteDia)
                {
                    dtSegunFechaBase = dtSegunFechaBase.AddDays(1);
                }

                //Mensaje de confirmación
                string[] sMensaje = { "", "", "", "", "" };
                sMensaje[0] = i18n.strings.facturadorMensajeCambioFechaFacturacionSegunActividadMensual;
                sMensaje[1] = Utils.DateTime2ArgDate(dtDesde);
                sMensaje[2] = "\n" + i18n.strings.hasta + ": ";
                sMensaje[3] = Utils.DateTime2ArgDate(dtHasta);
                sMensaje[4] = Environment.NewLine;

                string sTextoMostrar = string.Join("", sMensaje);

                // The localized text carries a {fecha} placeholder that is filled with the
                // computed due date.
                sTextoMostrar = sTextoMostrar.Replace("{fecha}", Utils.DateTime2ArgDate(dtSegunFechaBase));

                DialogResult resultado = DialogResult.No;

                // When confirmation is turned off in configuration, the new dates are accepted
                // without asking.
                if (Configuracion.FacturadorConfirmarFechasPeriodosMensuales)
                {
                    string[] sMensaje2 = { "", "", "", "", "", "", "" };
                    sMensaje2[0] += i18n.strings.facturadorMensajeCambioFechaFacturacionConfirmaMensual;
                    sMensaje2[1] = Environment.NewLine;
                    sMensaje2[2] = Environment.NewLine;
                    sMensaje2[3] = "\n";
                    sMensaje2[4] = Environment.NewLine;
                    sMensaje2[5] = Environment.NewLine;
                    sMensaje2[6] = sTextoMostrar;

                    resultado = MessageBox.Show(this, string.Join("", sMensaje2), i18n.strings.facturador, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                else resultado = DialogResult.Yes;

                if (resultado == DialogResult.Yes)
                {
                    NuevoDocumento.Servicio_desde = dtDesde;
                    NuevoDocumento.Servicio_hasta = dtHasta;
                    NuevoDocumento.Servicio_vto = dtSegunFechaBase;
                    // The document due date follows the service due date.
                    NuevoDocumento.Vencimiento = NuevoDocumento.Servicio_vto;
                }
                else
                {
                    // A rejection sets the alert flag so the notice below is shown.
                    _alertar_fecha_servicios = true;
                }
            }

            // Checked outside the monthly branch, so a flag already set on entry shows the notice
            // even when no dates were proposed.
            if (_alertar_fecha_servicios)
            {
                MessageBox.Show(this, i18n.strings.facturadorMensajeCambioFechasYa, i18n.strings.facturador, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Repeated after the dialogs so focus returns to the save button.
            deseleccionaryEnfocar();
        }

        #endregion


        /// <summary>
        /// Enter moves to the address field when CUIT and name are filled but address is empty;
        /// otherwise it starts item editing.
        /// </summary>
        private void txtRSocial_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                // Marked handled so the Enter key produces no further default handling.
                e.Handled = true;
                Configuracion.GrabarLogFacturador(i18n.strings.sistema_agregar_letras, true, true);

                if (!String.IsNullOrEmpty(txtCUIT.Text) && !String.IsNullOrEmpty(txtRSocial.Text) && String.IsNullOrEmpty(txtDomicilio.Text))
                {
                    SendKeys.Send("{TAB}");
                    return;
                }

                editarItems();
            }
        }

        /// <summary>
        /// RestablecerEstado is queued to run after the grid has finished losing focus; an
        /// exception from BeginInvoke, such as when the window handle does not exist, is ignored.
        /// </summary>
        private void dgvDocumento_Leave(object sender, EventArgs e)
        {
            try
            {
                this.BeginInvoke(new Action(RestablecerEstado));
            }
            catch { }
        }

    }
}
