 /*
  * Loads an existing document into the delivery-note form, either as one more document imputed to
  * a new remito or as the remito being edited. In the new case it first checks whether the sale
  * already has a remito and whether its entity and point of sale match the documents already
  * imputed. Each item is turned into an article and added to the dgvDocumento grid. Totals are
  * then recalculated and focus goes to the save button. It also holds the key and leave handlers
  * that move the user on from the customer field and the grid.
  */
 using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using System.Data.SqlClient;
using System.IO.Ports;
using BarcodeLib;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoRemito : FormEx
    {
        #region Propiedades


        #endregion
        #region Funciones
        /// <summary>
        /// Without esEdicion the document is appended to NuevoRemito.Documentos_imputados; with
        /// esEdicion it replaces NuevoRemito outright. In both cases its items are loaded into the
        /// grid.
        /// </summary>
        private void CargarDocumento(Documento documento_encontrado, bool esEdicion = false)
        {
            Documento documento = documento_encontrado;
            if (!esEdicion)
            {
                // A fresh Documento is built from the found id together with the last edited point
                // of sale, search mode, document type, seller and cash box, so later checks use
                // that rebuilt copy.
                documento = new Documento(documento_encontrado.Id, CargarUltimoPuntoVentaEditado(), CargarUltimoModoBusquedaEditado(), CargarUltimoTipoDocumentoEditado(), CargarUltimoVendedorEditado(), CargarUltimaCajaEditada());
                if (documento.Tipo_docum == (int)Documento.TipoDocum.Factura)
                {
                    // Searches by order number in the current branch for every document sharing
                    // this invoice's number, to find a remito already issued for the same sale.
                    List<Documento> documentos = Negocio.DocumentoNegocio.CargarDocumentos(Negocio.DocumentoNegocio.Cargar.NumeroOrden, id_sucursal, null, null, null, Convert.ToInt64(documento.Numero), false, -1, PuntoVenta.TipoEmision.Todos, false, false, false, false, null, false, Documento.RegimenDocumento.Normal, false, -1, usar_tiket_factura);
                    if (documentos != null)
                    {
                        if (documentos.Count > 0)
                        {
                            Documento documentoExitente = documentos.Where(d => d.Tipo_docum == (int)Documento.TipoDocum.Remito).FirstOrDefault();
                            if (documentoExitente != null)
                            {
                                Documento documentoExitenteCargado = documentoExitente;
                                string comprobante = string.Empty;
                                if (documentoExitenteCargado.Punto_venta_numero > 0)
                                {
                                    // The point of sale number is zero-padded to five digits, e.g.
                                    // 12 becomes "00012", and stays empty when it is not positive.
                                    comprobante = Convert.ToInt16(documentoExitenteCargado.Punto_venta_numero).ToString().PadLeft(5, '0');
                                }
                                // After this message the method returns without imputing the
                                // invoice or loading its items.
                                DialogResult result = MessageBox.Show(this, "El numero de vetna nro: "+documento.Numero +" de tipo " + documento.Letra + " y numero " + Convert.ToInt16(documento.Punto_venta_numero).ToString().PadLeft(5, '0') + " ya se encuentra impresa     " + "    " + "       " +   "Se actualizara en comprobante a tipo Remito de N " + documentoExitenteCargado.Letra + " nro de comprobante  " + comprobante + "     " + "      " + "       " + "Impreso " + documentoExitenteCargado.Impreso + " Desea Continuar", "Atencion", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                                return;
                            }
                        }
                    }
                }
                // The first imputed document sets the remito's entity. Any later one must have the
                // same entity and, when both sides have a point of sale, the same point of sale,
                // or it is rejected before being added.
                if (NuevoRemito.Documentos_imputados.Count == 0)
                {
                    NuevoRemito.Entidad = documento.Entidad;
                    LeerDatosEntidad();
                }
                else
                {
                    if (NuevoRemito.Entidad.Id != documento.Entidad.Id)
                    {
                        DialogResult result = MessageBox.Show("El comprobante a editar tiene una entidad diferente a la ingresada", "Atencion", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (NuevoRemito.Punto_venta != null)
                    {
                        if (documento.Punto_venta != null)
                        {
                            if (NuevoRemito.Punto_venta.Id != documento.Punto_venta.Id)
                            {
                                DialogResult result = MessageBox.Show("El comprobante a editar tiene un punto de venta diferente", "Atencion", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                    }
                }
                NuevoRemito.Documentos_imputados.Add(documento);
            }
            else
            {
                documento = documento_encontrado;
                // In edit mode the loaded document itself becomes NuevoRemito, so saving acts on
                // it. The title line below reads Punto_venta, which therefore must not be null
                // here.
                NuevoRemito = documento;
                actualizarTipoEmision();
                this.Text = this.Text + " - Edicion - " + this.NuevoRemito.Punto_venta.Tipo_emision_desc + " - ";
                btnGrabarDocumento.Text = "Editando";
                btnGrabarDocumento.Image = Properties.Resources.editar32x32;
                LeerDatosEntidad();
            }
            if (documento.Items != null)
            {
                if (documento.Items.Count > 0)
                {
                    // Fallback unit name for items that carry no unit of measure of their own.
                    string unidadMedidaArticuloNoEncontrado = DefaultDatabaseValue.StringValue;
                    try
                    {
                        if (DatosGenerales.listas_precio != null)
                        {
                            if (DatosGenerales.listas_precio.Count > 0)
                            {
                                ListaPrecio listaPredeterminada = DatosGenerales.listas_precio[0];
                            }
                        }
                        if (NuevoRemito.Entidad != null)
                        {
                            if (NuevoRemito.Entidad.Lista_precio != null)
                            {
                                if (NuevoRemito.Entidad.Lista_precio.Id > 0)
                                {
                                    ListaPrecio listaEntidad = NuevoRemito.Entidad.Lista_precio;
                                }
                            }
                        }
                        foreach (DocumentoItem item in documento.Items)
                        {
                            // Each article gets a single unit: the item's own unit, or the
                            // fallback, with factor 1 and no surcharge or discount.
                            string unidadMedidaAColocar = unidadMedidaArticuloNoEncontrado;
                            if (!string.IsNullOrEmpty(item.Unidad_medida))
                            {
                                unidadMedidaAColocar = item.Unidad_medida;
                            }
                            List<UnidadMedida> unidades = new List<UnidadMedida>();
                            unidades.Add(new UnidadMedida()
                            {
                                Nombre = unidadMedidaAColocar,
                                Factor = 1,
                                Recargo = 0,
                                Descuento = 0
                            });
                            List<UnidadMedida> unidadesMedida = unidades;
                            // The rate is looked up by percentage. If no stored rate matches (Id
                            // 0), one named "No cargado " plus the percentage is inserted and
                            // looked up again, so the article holds the stored record.
                            IVA iva = Negocio.TablasGeneralesNegocio.ObtenerIVA(new IVA()
                            {
                                Porcentaje = item.IVA
                            },  Negocio.TablasGeneralesNegocio.ObtenerIVAPor.Porcentaje);
                            if (iva.Id == 0)
                            {
                                iva = new IVA()
                                {
                                    Porcentaje = item.IVA,
                                    Nombre = "No cargado " + item.IVA,
                                };
                                short codigoiva = Negocio.TablasGeneralesNegocio.InsertarIVA(iva);
                                iva = Negocio.TablasGeneralesNegocio.ObtenerIVA(new IVA()
                                {
                                    Porcentaje = item.IVA
                                }, Negocio.TablasGeneralesNegocio.ObtenerIVAPor.Porcentaje);
                            }
                            decimal iint = item.Impuestos_internos_neto;
                            bool iintporcentual = item.Impuesto_interno_es_porcentual;
                            // A percentage-based internal tax is turned into an amount per unit,
                            // using the unit price as base.
                            if (iint > 0 && iintporcentual)
                            {
                                decimal unitarioBase = item.Precio_unitario;
                                if (!documento.Iva_discriminado)
                                {
                                    // When VAT is not itemised, the price includes VAT, so VAT is
                                    // taken out and the internal tax put back. E.g. price 121, VAT
                                    // 21, internal 10: 110 × 121 / 121 = 110.00, and then 110 × 10
                                    // / 100 gives 11.00.
                                    unitarioBase = Math.Round((100 + item.Impuestos_internos_neto) * item.Precio_unitario / (100 + item.IVA), 2);
                                }
                                iint = Math.Round((unitarioBase * item.Impuestos_internos_neto / 100), 2);
                            }
                            Articulo art = new Articulo()
                            {
                                Id = item.Id_articulo,
                                Codigo = item.Codigo,
                                Descripcion = item.Descripcion,
                                UnidadesMedidas = unidadesMedida,
                                Precio_venta = item.Precio_unitario,
                                Iva = iva,
                                Peso = item.Peso,
                                Imp_internos_monto = iint,
                                Imp_internos_es_porcentual = iintporcentual,
                                Precio_venta_incluye_IVA = (documento.Iva_discriminado ? 1:0) == 0,
                                Precio_venta_incluye_ImpInt = (documento.Iva_discriminado ? 1 : 0) == 0,
                            };
                            int nuevaFila = dgvDocumento.Rows.Add();
                            // columnaCantidadOriginal is marked only when the document affects
                            // stock and the item itself controls stock.
                            if (documento.Afecta_stock)
                            {
                                if (item.Controla_stock)
                                {
                                    dgvDocumento.Rows[nuevaFila].Cells["columnaCantidadOriginal"].Value = true;
                                }
                            }
                            bool ok = CompletarDatosArticulo(nuevaFila, art, null, true);
                            // Quantity and weight are written after CompletarDatosArticulo, so the
                            // row keeps the item's own values.
                            dgvDocumento.Rows[nuevaFila].Cells["columnaCantidad"].Value = item.Cantidad;
                            dgvDocumento.Rows[nuevaFila].Cells["columnaPeso"].Value = item.Peso;

                            try
                            {
                                decimal cantidad = 0;
                                decimal pesos = 0;
                                // An empty or non-numeric cell parses as 0, so it is treated like
                                // a zero quantity or weight.
                                decimal.TryParse(dgvDocumento.Rows[nuevaFila].Cells["columnaCantidad"].Value.ToString(), out cantidad);
                                decimal.TryParse(dgvDocumento.Rows[nuevaFila].Cells["columnaPeso"].Value.ToString(), out pesos);
                                if (cantidad == 0)
                                {
                                    // Zero quantity and zero weight are each replaced with the
                                    // database default numeric value.
                                    dgvDocumento.Rows[nuevaFila].Cells["columnaCantidad"].Value = DefaultNumericValueAllDB.doubleValue;
                                }

                                if (pesos == 0)
                                {
                                    dgvDocumento.Rows[nuevaFila].Cells["columnaPeso"].Value = DefaultNumericValueAllDB.doubleValue;
                                }
                                if (cantidad == 0)
                                {
                                    // When the quantity is zero and columnaCosto holds a non-empty
                                    // value, the taxable base cell is also set to the default
                                    // value.
                                    bool BaseImponibleEs0 = string.IsNullOrEmpty(dgvDocumento.Rows[nuevaFila].Cells["columnaCosto"].Value.ToString());
                                    if (!BaseImponibleEs0)
                                    {
                                        dgvDocumento.Rows[nuevaFila].Cells["columnaBaseImponible"].Value = DefaultNumericValueAllDB.doubleValue;
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                        // An error here stops loading the remaining items. Totals are still
                        // recalculated below with the rows added so far.
                        DialogResult result = MessageBox.Show("Hubo un error al cargar los articulos. Verifique.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // Runs after the whole item loop, so totals reflect every row added.
                    calcularTotales(string.Empty);
                    deseleccionarItems();
                    btnGrabarDocumento.Focus();
                }
            }
        }
        /// <summary>
        /// Shared by the grid's Leave handler: clears the grid selection and moves focus to the
        /// save button.
        /// </summary>
        private void deseleccionaryEnfocar()

        {
            deseleccionarItems();
            btnGrabarDocumento.Focus();
        }
#region Eventos


        private void txtRSocial_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter (char 13) is acted on. Marking it handled keeps the key from being
            // processed further by the text box.
            if (e.KeyChar == (char)13)
            {
                e.Handled = true;
                Configuracion.GrabarLogFacturador("Nuevo Remito - Cliente Seleccionado : " + txtRSocial.Text, true, true);
                // Item editing opens only when CUIT, business name and address are all filled in.
                if (!string.IsNullOrEmpty(this.txtCUIT.Text) && !string.IsNullOrEmpty(this.txtRSocial.Text) && !string.IsNullOrEmpty(this.txtDomicilio.Text))
                    this.editarItems();
                else
                    MessageBox.Show("Falta ingresar datos en el cliente");
            }
        }

        private void dgvDocumento_Leave(object sender, EventArgs e)
        {
            try
            {
                // BeginInvoke queues the call on the form's message loop, so the selection and
                // focus change happen after the Leave event has finished, not while focus is still
                // moving.
                IAsyncResult resultado = this.BeginInvoke(new Action(() => { deseleccionaryEnfocar(); }));
            }
            catch
            {

            }
        }

#endregion
#endregion

    }


}
