/*
 * Handles the order-entry form's header and menu events. It keeps the province and country code
 * boxes in step with their combo boxes, looks up a country from a typed code, searches earlier
 * quotes to load into the form, tidies the item grid when it loses focus, and saves two
 * configuration options. Combo changes write codes into the text boxes, while Enter in the country
 * code box goes the other way and selects the combo entry from the lookup. Menu handlers open
 * modal dialogs and copy their results into NuevoPedido, the document being built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using static DeltaGestion.Objetos.Documento;
using System.Drawing.Printing;
using System.Drawing.Imaging;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoPedido : FormEx
    {




        #region Paises, Jurisdiccion, CUIT


        private void txtCodProv_GotFocus(object sender, EventArgs e)
        {

            // Selecting the whole code on focus lets the user type a new code over the old one
            // instead of appending to it.
            txtCodProv.SelectAll();



        }


        private void cmbProvincia_SelectedValueChanged(object sender, EventArgs e)
        {

            this.SetearCodigoProvincia();

            //=== Si seleccionó otra provincia tengo que revisar la percepción nuevamente
            this.RevisarAlicuota();

        }

        private void cmbProvincia_KeyPress(object sender, KeyPressEventArgs e)
        {



            // Keyboard navigation in the combo also refreshes the code box, so the code follows
            // the entry the user moved to.
            this.SetearCodigoProvincia();
        }





        private void SetearCodigoProvincia()
        {
            // The code is copied only when the selected value is a Provincia object; any other
            // kind of value leaves txtCodProv as it was.
            if (this.cmbProvincia.SelectedValue != null)
            {
                if ((this.cmbProvincia.SelectedValue as Provincia) != null)
                {
                    this.txtCodProv.Text = ((Provincia)this.cmbProvincia.SelectedValue).Codigo;
                }
            }
        }

        private void txtCodPais_KeyPress(object sender, KeyPressEventArgs e)
        {


            // Only Enter (character 13) triggers the lookup; other keys pass through to the text
            // box.
            if (e.KeyChar == (Char)13)
            {

                //Si el codigo del país no es nulo, lo busco
                e.Handled = (txtCodPais.Text != null);

                // The country is searched by the typed code. A result with Id greater than zero
                // counts as found, and any other Id is treated as not found.
                Pais c = TablasGeneralesNegocio.ObtenerPais(new Pais() { Codigo = txtCodPais.Text }, TablasGeneralesNegocio.ObtenerPaisesPor.Codigo);

                //Si lo encontró....
                if (c.Id > 0)
                {


                    //Lo coloco en el cuadro de texto en mayúsculas para estandarizarlo
                    this.txtCodPais.Text = this.txtCodPais.Text.ToUpper();
                    //Pongo su nombre en el comboBox Pais
                    this.cmbPais.SelectedValue = c.Id;
                    //Mando el foco al botón para que comience a escribir el producto....

                    this.dgvDocumento.Focus();

                    //Salgo de la Función para no mostrar el mensaje del 'else'
                    return;
                }
                else
                {

                    //Si no lo encontró Mensaje de País No Encontrado
                    DialogResult res = MessageBox.Show("País No Encontrado", "Delta Gestión", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // Focus returns to the code box after the warning so the user can correct the
                    // code.
                    this.txtCodPais.Focus();
                }

            }


        }

        private void txtCodPais_GotFocus(object sender, EventArgs e)
        {

            // Selecting the whole code on focus lets the user type a new country code over the old
            // one.
            txtCodPais.SelectAll();






        }


        #endregion




        #region Pais

        private void cmbPais_SelectedValueChanged(object sender, EventArgs e)
        {
            this.SetearCodigoPais();
        }

        private void SetearCodigoPais()
        {

            if (this.cmbPais.SelectedValue != null)
            {
                if ((this.cmbPais.SelectedValue as Pais) != null)
                {
                    // Mirrors the province handling: the code box is written only when the combo
                    // holds a Pais object.
                    this.txtCodPais.Text = ((Pais)this.cmbPais.SelectedValue).Codigo;
                }
            }

        }
        #endregion


        #region DataGrid View




        /// <summary>
        /// The grid's DataError event is handled here with an empty body, so formatting or parsing
        /// errors in cells take no further action in this handler.
        /// </summary>
        private void dgvDocumento_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }
        #endregion


        private void pedidoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuscarPresupuesto();
        }

        private void BuscarPresupuesto()
        {

        }

        private void buscarPresupuestoToolStripMenuItem_Click(object sender, EventArgs e)
        {

            //tipos de docums a buscar
            List<TipoDocum> tipos = new List<TipoDocum>();
            // Only quotes are offered in the search.
            tipos.Add(TipoDocum.Presupuesto);

            //letras de los docs a buscar
            List<string> letras = new List<string>();
            // Only documents with letter "X" are offered.
            letras.Add("X");

            BuscarDocumentos(tipos, letras);

        }

        private void BuscarDocumentos(List<TipoDocum> documentos_buscados, List<string> letras_documentos = null)
        {

            // The search form takes the document types to leave out, so the accepted list is
            // turned into its complement before the form opens.
            frmBuscarDocumento buscarDoc = new frmBuscarDocumento(DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(documentos_buscados), false, letras_documentos: letras_documentos);

            DialogResult resultado = buscarDoc.ShowDialog();

            // A document is loaded only when the search returns one with a positive Id; closing
            // the search without a choice leaves the current document untouched.
            if (buscarDoc.documento_encontrado != null)
            {
                if (buscarDoc.documento_encontrado.Id > 0)
                {
                    CargarDocumento(buscarDoc.documento_encontrado, false, false);
                }
            }
        }

        private void deseleccionaryEnfocar()
        {
            // After the items are deselected, focus moves to the generate button.
            deseleccionarItems();
            this.btnGenerarPedido.Focus();
        }

        private void txtRSocial_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (Char)13)
            {
                // Marking Enter as handled keeps the key from reaching the text box.
                e.Handled = true;

                Configuracion.GrabarLogFacturador("Enter en razón social", false, false);

                //Si tiene CUIT y razón social pero falta el domicilio, paso al siguiente control
                if (!txtCUIT.Text.EsNuloOVacio())
                {
                    if (!txtRSocial.Text.EsNuloOVacio())
                    {
                        if (txtDomicilio.Text.EsNuloOVacio())
                        {
                            // Tab moves focus to the next control, so the user goes on to fill in
                            // the address. Item editing starts only when this case does not apply.
                            SendKeys.Send("{TAB}");
                            return;
                        }
                    }
                }

                editarItems();
            }
        }




        #region editor



        private void dgvDocumento_Leave(object sender, EventArgs e)
        {

            try
            {
                // BeginInvoke queues the cleanup until the current focus-change event has
                // finished. The order matters: the blank row is removed before totals are
                // recalculated, so totals are computed on the kept rows.
                this.BeginInvoke(new Action(() =>
                {

                    //Remover ultimo en blanco ....                
                    RemoverUltimoEnBlanco();


                    //Recalcular Valores Generales .....                
                    calcularTotales();


                    //Deselecciono Items ...                
                    deseleccionaryEnfocar();

                }));
            }
            catch
            {


            }





        }

        /// <summary>
        /// Removes the grid's last row only if article id, price, simple description and additional
        /// description are all null. For example, a last row with only an additional description
        /// filled in is kept.
        /// </summary>
        private void RemoverUltimoEnBlanco()
        {
            if (this.dgvDocumento.RowCount > 0)
            {
                int lastRow = this.dgvDocumento.RowCount - 1;
                bool borrarUltima = true;

                if (borrarUltima)
                {
                    if (this.dgvDocumento.Rows[lastRow].Cells["COL_ID_ART"].Value != null)
                    {
                        borrarUltima = false;
                    }
                }
                if (borrarUltima)
                {
                    if (this.dgvDocumento.Rows[lastRow].Cells["COL_PRECIO"].Value != null)
                    {
                        borrarUltima = false;
                    }
                }
                if (borrarUltima)
                {
                    if (this.dgvDocumento.Rows[lastRow].Cells["COL_DESC_SIMPLE"].Value != null)
                    {
                        borrarUltima = false;
                    }
                }
                if (borrarUltima)
                {
                    if (this.dgvDocumento.Rows[lastRow].Cells["COL_DESC_ADIC"].Value != null)
                    {
                        borrarUltima = false;
                    }
                }

                // RemoveAt can throw, for instance on the grid's uncommitted new-entry row. That
                // error is swallowed so leaving the grid never fails.
                try
                {
                    if (borrarUltima)
                    {
                        this.dgvDocumento.Rows.RemoveAt(lastRow);
                    }
                }
                catch { }

            }
        }



       

        #endregion



        #region Configuración


        private void chkPreciosIVAIncluido_CheckedChanged(object sender, EventArgs e)
        {
            // Each checkbox change is stored and written to the configuration at once, so the
            // option persists without a separate save.
            Configuracion.FacturadorPedidoPreciosManualIncluyenIVA = chkPreciosIVAIncluido.Checked;

            Configuracion.GuardarConfiguracion();

        }




        private void chkA4Completa_CheckedChanged(object sender, EventArgs e)
        {
            // Same immediate persistence for the full-A4 printing option.
            Configuracion.FacturadorPedidoA4Completa = chkA4Completa.Checked;

            Configuracion.GuardarConfiguracion();
        }
        #endregion







        #region Menues.....,....

        private void observacionesToolStripMenuItem_Click(object sender, EventArgs e)
        {

            string observ = string.Empty;

            if (!NuevoPedido.Observacion.EsNuloOVacio())
            {
                observ = NuevoPedido.Observacion;
            }


            // The dialog opens pre-filled with the current observation and the document type's
            // description in its prompt.
            frmInputText ingreso_numero = new frmInputText("Ingrese Observacion de " + NuevoPedido.Tipo_docum_desc, "Observaciones", NuevoPedido.Observacion, true, true, true, false);
            DialogResult d = ingreso_numero.ShowDialog(this);

            // The observation is overwritten with the dialog's text whichever way the dialog was
            // closed.
            NuevoPedido.Observacion = ingreso_numero.dato;

        }


        private void comportamientoCódigoDeBarrasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmComportamientoBarcode frm = new frmComportamientoBarcode();
            DialogResult d = frm.ShowDialog(this);
        }

        private void comportamientoTecladoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmComportamientoTeclado frm = new frmComportamientoTeclado();
            DialogResult d = frm.ShowDialog(this);
        }

        private void comportamientoPresupuestoConfirmacionesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmComportamientoConfirmacionesPr frm = new frmComportamientoConfirmacionesPr();
            DialogResult d = frm.ShowDialog(this);
        }

        private void comportamientoFacturaConfirmacionesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmComportamientoConfirmacionesFC frm = new frmComportamientoConfirmacionesFC();
            DialogResult d = frm.ShowDialog(this);
        }

        private void txtCUIT_TextChanged(object sender, EventArgs e)
        {

            // Any edit to the CUIT clears the stored value of the last CUIT consulted and sets it
            // back to zero.
            this._ultimoCUITConsultado = (long)0;
        }

       

        private void impresiónDeDatosAdicionalesToolStripMenuItem_Click(object sender, EventArgs e)
        {


            // Orders get the order print-options dialog; every other document type gets the
            // invoice one.
            if (this.NuevoPedido.Tipo_docum == (int)TipoDocum.Pedido)
            {
                frmImpresionDatosAdicionalesPr frm = new frmImpresionDatosAdicionalesPr();
                DialogResult d = frm.ShowDialog(this);

            }
            else
            {
                frmImpresionDatosAdicionalesFc frm = new frmImpresionDatosAdicionalesFc();
                DialogResult d = frm.ShowDialog(this);

            }
        }

        private void imputarComprobanteExternoToolStripMenuItem_Click(object sender, EventArgs e)
        {


            bool f = true;


            if (this.NuevoPedido.Tipo_docum == (int)TipoDocum.Factura)
            {
                f = true;
            }

            if (!f) return;


            // The imputation dialog works with remitos by default, and with orders when the
            // current document is an invoice.
            TipoDocum codigoTipoDocum = TipoDocum.Remito;
            if (this.NuevoPedido.Tipo_docum == (int)TipoDocum.Factura)
            {
                codigoTipoDocum = TipoDocum.Pedido;
            }



            frmImputarComprobanteExterno frmimputar = new frmImputarComprobanteExterno(NuevoPedido, codigoTipoDocum);

            DialogResult d = frmimputar.ShowDialog(this);



            // The list is created if missing, so the clearing and adding below never act on null.
            if (NuevoPedido.Documentos_imputados == null) NuevoPedido.Documentos_imputados = new List<Documento>();


            //Como la imputacion de comprobante externo ya grabo las imputaciones en el pedido, hago una limpieza de lo que se cargo como pedidos y trato como comprobante externo
            if (NuevoPedido.Imputaciones_externas.Count > 0)
            {
                NuevoPedido.Documentos_imputados.Clear();
            }

            List<DocumentoExterno> documentos_externos = new List<DocumentoExterno>();

            foreach (Documento documentoImputado in NuevoPedido.Imputaciones_externas)
            {
                // Each imputed document is looked up in the database with both detail sets loaded.
                // A result that is non-null with a positive Id counts as an internal document.
                Documento doc_db = DocumentoNegocio.CargarDocumento(documentoImputado, DocumentoNegocio.Cargar.AMBOS_DETALLES, (short)1);

                if (doc_db != null && doc_db.Id > (long)0)
                {
                    //Si no está antes agregado, lo busco en los documentos imputados del pedido y lo agrego
                    if (NuevoPedido.Documentos_imputados.Where(doc => doc.Tipo_docum_desc == doc_db.Tipo_docum_desc && doc.Letra == doc_db.Letra && doc.Numero == doc_db.Numero && doc.Punto_venta.Numero == doc_db.Punto_venta.Numero).FirstOrDefault() == null)
                    {
                        NuevoPedido.Documentos_imputados.Add(doc_db);
                    }

                }
                else
                {
                    //Si no está agregado como documento, lo agrego como documento externo
                    documentos_externos.Add(new DocumentoExterno(documentoImputado.Tipo_docum, documentoImputado.Letra, documentoImputado.Punto_venta.Numero, documentoImputado.Impreso));
                }
            }




            // Only the imputations that were not found in the database are passed back as external
            // ones.
            NuevoPedido.Setear_Imputaciones_externas(documentos_externos);

        }

        private void referenciaPreimpresoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string id_importacion = string.Empty;

            if (!NuevoPedido.Id_importacion.EsNuloOVacio())
            {
                id_importacion = NuevoPedido.Id_importacion;
            }


            frmInputText ingreso_texto = new frmInputText("Ingrese la referencia de oficios ", "Referencia", id_importacion, false, true, true, true);
            DialogResult d = ingreso_texto.ShowDialog(this);

            // The reference changes only when the user confirmed the dialog. Confirming with empty
            // or null text stores an empty string.
            if (ingreso_texto.dato_confirmado)
            {

                if (!ingreso_texto.dato.EsNuloOVacio())
                {
                    NuevoPedido.Id_importacion = ingreso_texto.dato;

                }
                else
                {
                    NuevoPedido.Id_importacion = string.Empty;
                }
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Follows the standard Windows Forms pattern: designer components are disposed only on
            // an explicit dispose, then the base form releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
