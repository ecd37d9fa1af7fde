/*
 * Part of the document entry form that saves the document on screen and loads an earlier document
 * into it. GuardarDocumento goes from the grid to NuevoDocumento: it validates the rows, copies
 * the customer fields, rebuilds the item list, recalculates totals and passes the document to
 * DocumentoNegocio to save it and, for a new document, to authorise it. CargarDocumento goes the
 * other way: it reloads a stored document, fills the customer fields, can record the document as
 * imputed, and adds one grid row per line through CompletarDatosArticulo. Both methods work on the
 * shared NuevoDocumento and dgvDocumento.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoDocumento : FormEx
    {
        /// <summary>
        /// Saves the document on screen (F1 or the save button): checks the lines, takes the
        /// customer data from the form, builds the items from the grid, saves and authorises the
        /// document, then raises DocumentoGrabado (DocumentoEditado on an edit). A kept new
        /// document leaves the form ready for the next one.
        /// Grid cells are read by position, in the order prepararGrillaDetalles adds the columns:
        /// 0 code, 1 description, 4 unit price, 5 discount percentage.
        /// </summary>
        private void GuardarDocumento()
        {
            Configuracion.GrabarLogFacturador("GuardarDocumento", false, false);
            RestablecerEstado();

            // An empty grid stops here, before any confirmation. A grid holding only blank rows
            // passes this check and is caught once the items have been built.
            if (dgvDocumento.Rows.Count == 0)
            {
                MessageBox.Show("No hay ítems cargados en " + NuevoDocumento.Tipo_docum_desc + ".", NuevoDocumento.Tipo_docum_desc, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (ExisteItemNegativo())
            {
                MessageBox.Show("Hay ítems con cantidad negativa.", NuevoDocumento.Tipo_docum_desc, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // On a false result the method returns without a message of its own.
            if (!ValidarStockArticulosDocumento(false))
                return;

            // An Id above zero means the document was already stored, so this is an edit. The flag
            // sets the confirmation text and the save mode, and it decides whether authorisation
            // follows.
            bool esEdicion = NuevoDocumento.Id > 0;
            if (MessageBox.Show("¿Confirma " + (esEdicion ? "la modificación de " : "la emisión de ") + NuevoDocumento.Tipo_docum_desc + "?", NuevoDocumento.Tipo_docum_desc, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            #region Datos del cliente
            long cuit = 0;
            // TryParse leaves cuit at 0 when the text is empty or not a whole number. For example,
            // "20-123" gives 0, which skips the customer checks below and stores the document with
            // cuit 0 and the typed name.
            long.TryParse(txtCUIT.Text, out cuit);
            NuevoDocumento.Entidad_cuit = cuit;
            NuevoDocumento.Entidad_rsocial = txtRSocial.Text;
            NuevoDocumento.Entidad_domicilio = Utils.ConcatenarDomicilio(txtDomicilio.Text, cmbLocalidad.Text, cmbProvincia.Text);
            NuevoDocumento.Entidad_cpostal = txtCodPost.Text;
            NuevoDocumento.Entidad_iva = cmbCondicionFiscal.Text;
            NuevoDocumento.Condicion_venta = cmbCondicionVenta.Text;

            // A business name and a selected fiscal condition are required only when a CUIT above
            // zero was parsed. Without a CUIT the document goes on with whatever was typed.
            if (cuit > 0)
            {
                if (string.IsNullOrEmpty(NuevoDocumento.Entidad_rsocial) || cmbCondicionFiscal.SelectedValue == null)
                {
                    lanzarErrorDatosClienteFaltantes();
                    return;
                }
                // A customer typed on the form and not yet registered is saved first, so the
                // document is tied to it.
                if ((NuevoDocumento.Entidad == null || NuevoDocumento.Entidad.Id == 0) && !ExisteClienteFactura())
                {
                    // The new entity carries only the CUIT. The sale condition is null when the
                    // selected item is not a CondicionVenta, and a false result stops the save.
                    if (!GuardarClienteDesdeFactura(new Entidad { Cuit = cuit }, cmbCondicionVenta.SelectedItem as CondicionVenta))
                        return;
                }
            }
            #endregion

            #region Items
            // The item list is rebuilt from scratch on each save, so the stored lines always match
            // what the grid shows now.
            NuevoDocumento.Items = new List<DocumentoItem>();
            foreach (DataGridViewRow row in dgvDocumento.Rows)
            {
                string codigo = Convert.ToString(row.Cells[0].Value);
                string descripcion = Convert.ToString(row.Cells[1].Value);
                // Rows that filaSinDatos reports as empty are skipped, and so are rows with both
                // code and description blank.
                if (filaSinDatos(row.Index) || (string.IsNullOrEmpty(codigo) && string.IsNullOrEmpty(descripcion)))
                    continue;

                DocumentoItem item = new DocumentoItem();
                item.Codigo = codigo;
                item.Descripcion = descripcion;
                item.Cantidad = ObtenerCantidadItem_RowActual(row);
                decimal valor = 0;
                // A null cell, or one that does not parse as a decimal in the current culture,
                // leaves the price unassigned. For example, "12,50" parses only where the comma is
                // the decimal separator.
                if (row.Cells[4].Value != null && decimal.TryParse(row.Cells[4].Value.ToString(), out valor))
                    item.Precio_unitario = valor;
                valor = 0;
                if (row.Cells[5].Value != null && decimal.TryParse(row.Cells[5].Value.ToString(), out valor))
                    item.Descuento = valor;
                item.IVA = ObtenerPorcentajeIVA_RowActual(row);
                // The internal tax net is computed from the quantity already read for this row.
                item.Impuestos_internos_neto = ObtenerValorNetoImpuestoInterno_RowActual(row, item.Cantidad);
                item.Total = ObtenerTotalItem_RowActual(row);

                UnidadMedida unidad = ObtenerUnidadMedidaRowItem(row.Index);
                // The factor starts at 1 and is replaced only by a nonzero factor from a unit with
                // Id above 0. A unit with factor 0 therefore still gives 1.
                item.Unidad_medida_factor = 1;
                if (unidad != null && unidad.Id > 0)
                {
                    item.Id_unidad_medida = unidad.Id;
                    item.Unidad_medida = unidad.Nombre;
                    if (unidad.Factor != 0)
                        item.Unidad_medida_factor = unidad.Factor;
                }

                if (!string.IsNullOrEmpty(codigo))
                {
                    // The article is looked up by code. When no article is found (Id 0), the item
                    // keeps no article id and no stock flag.
                    Articulo articulo = new Articulo(codigo);
                    if (articulo.Id > 0)
                    {
                        item.Id_articulo = articulo.Id;
                        item.Controla_stock = articulo.Controla_stock;
                    }
                }
                NuevoDocumento.Items.Add(item);
            }
            // Reached when every row was skipped as blank.
            if (NuevoDocumento.Items.Count == 0)
            {
                MessageBox.Show("No hay ítems cargados en " + NuevoDocumento.Tipo_docum_desc + ".", NuevoDocumento.Tipo_docum_desc, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            #endregion

            // Totals are recalculated from the rebuilt items before the document is passed on for
            // saving.
            calcularTotales();

            // The button stays disabled while saving so a second press cannot save twice.
            btnGrabarDocumento.Enabled = false;
            try
            {
                // On an exception the message is shown, the button is enabled again and the form
                // keeps its data for another try.
                DocumentoNegocio.GuardarDocumento(NuevoDocumento, esEdicion);
            }
            catch (Exception ex)
            {
                MessageBox.Show("No se pudo guardar " + NuevoDocumento.Tipo_docum_desc + "." + Environment.NewLine + Environment.NewLine + ex.Message, NuevoDocumento.Tipo_docum_desc, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                btnGrabarDocumento.Enabled = true;
                return;
            }
            // An Id below 1 after the save means nothing was stored. The button is enabled again
            // and no message is shown.
            if (NuevoDocumento.Id < 1)
            {
                btnGrabarDocumento.Enabled = true;
                return;
            }

            // An edit skips authorisation. It marks a document as generated, calls the
            // documentoEditado handler if one is attached, and closes the dialog with OK.
            if (esEdicion)
            {
                genero_documento = true;
                if (documentoEditado != null)
                    documentoEditado();
                cerrar_confirmado = true;
                DialogResult = DialogResult.OK;
                return;
            }

            // The button is enabled again once authorisation returns, whatever the outcome.
            DocumentoNegocio.ResultadoAutorizacion resultado = DocumentoNegocio.AutorizarDocumentoNuevo(NuevoDocumento, this);
            btnGrabarDocumento.Enabled = true;

            MessageBoxIcon icono = MessageBoxIcon.Information;
            // Error maps to the error icon and Advertencia to the warning icon; any other value
            // shows the information icon. An empty result text shows no box at all.
            if (resultado.icono == DocumentoNegocio.IconoResultadoAutorizacion.Error)
                icono = MessageBoxIcon.Error;
            else if (resultado.icono == DocumentoNegocio.IconoResultadoAutorizacion.Advertencia)
                icono = MessageBoxIcon.Warning;
            if (!string.IsNullOrEmpty(resultado.resultado))
                MessageBox.Show(resultado.resultado, NuevoDocumento.Tipo_docum_desc, MessageBoxButtons.OK, icono);

            // When persiste is false the form keeps the current document as it is and does not
            // mark anything as generated.
            if (resultado.persiste)
            {
                genero_documento = true;
                Configuracion.GrabarLogFacturador("Documento generado", false, false);
                LanzarDocumentoGrabado();
                // Starts a new document of the same type on the same form.
                prepararFormulario();
            }
        }

        /// <summary>
        /// Message box owned by this form.
        /// </summary>
        private DialogResult ShowMessage(string texto, string titulo, MessageBoxButtons botones, MessageBoxIcon icono)
        {
            // Passing this form as owner keeps the box modal to it.
            return MessageBox.Show(this, texto, titulo, botones, icono);
        }

        /// <summary>
        /// Loads an earlier document into the form: its customer and its lines. With imputar the
        /// document is kept in Documentos_imputados, so the new one is saved against it. With
        /// nulleaDetalleCero lines with zero quantity are left out.
        /// </summary>
        private void CargarDocumento(Documento documento, bool imputar, bool nulleaDetalleCero)
        {
            // The document is reloaded through the business layer by ID. A null result or an Id
            // below 1 leaves the form untouched.
            Documento doc = DocumentoNegocio.CargarDocumento(documento, DocumentoNegocio.Cargar.Por_ID);
            if (doc == null || doc.Id < 1)
                return;

            // A registered customer is read through LeerDatosEntidad. Otherwise only CUIT, name,
            // address and postcode are copied, with the whole stored address going into
            // txtDomicilio, and a CUIT of 0 shows as empty.
            if (doc.Entidad != null && doc.Entidad.Id > 0)
            {
                NuevoDocumento.Entidad = doc.Entidad;
                LeerDatosEntidad();
            }
            else
            {
                txtCUIT.Text = doc.Entidad_cuit > 0 ? doc.Entidad_cuit.ToString() : string.Empty;
                txtRSocial.Text = doc.Entidad_rsocial;
                txtDomicilio.Text = doc.Entidad_domicilio;
                txtCodPost.Text = doc.Entidad_cpostal;
            }

            if (imputar)
            {
                // The list is created on first use. The Id check keeps a document from being
                // imputed twice when it is loaded again.
                if (NuevoDocumento.Documentos_imputados == null)
                    NuevoDocumento.Documentos_imputados = new List<Documento>();
                if (!NuevoDocumento.Documentos_imputados.Exists(d => d.Id == doc.Id))
                    NuevoDocumento.Documentos_imputados.Add(doc);
            }

            if (doc.Items != null)
            {
                foreach (DocumentoItem item in doc.Items)
                {
                    // Only with nulleaDetalleCero are zero-quantity lines dropped; otherwise they
                    // are added with quantity 0.
                    if (nulleaDetalleCero && item.Cantidad == 0)
                        continue;

                    // Lines of registered articles are priced again unless the new prices are
                    // not wanted; other lines keep the price, description and VAT of the
                    // document.
                    Articulo articulo;
                    bool calcularPrecio = true;
                    if (item.Id_articulo > 0)
                    {
                        // The article is priced with the customer's price list, or with null when
                        // no customer entity is set.
                        articulo = new Articulo(item.Id_articulo, NuevoDocumento.Entidad != null ? NuevoDocumento.Entidad.Lista_precio : null, false, false, false);
                        if (!Imputar_con_nuevos_precios)
                        {
                            articulo.Precio_venta = item.Precio_unitario;
                            calcularPrecio = false;
                        }
                    }
                    else
                    {
                        articulo = new Articulo()
                        {
                            Codigo = item.Codigo,
                            Descripcion = item.Descripcion,
                            Precio_venta = item.Precio_unitario,
                            Iva = TablasGeneralesNegocio.ObtenerIVA(new IVA { Porcentaje = item.IVA }, TablasGeneralesNegocio.ObtenerIVAPor.Porcentaje)
                        };
                    }

                    int fila = dgvDocumentoRowsAdd();
                    // The stored discount is passed along, and the quantity is set on the new row
                    // after its article data is filled in.
                    CompletarDatosArticulo(fila, articulo, null, true, true, calcularPrecio, false, item.Descuento);
                    SetearCantidadItem_RowActual(dgvDocumento.Rows[fila], item.Cantidad);
                }
            }

            // Totals are recalculated once after all rows are added, and the selection is then
            // cleared.
            calcularTotales();
            deseleccionarItems();
        }
    }
}
