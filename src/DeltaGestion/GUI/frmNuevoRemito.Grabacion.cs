/*
 * Saves the delivery note edited in this form. It first validates the fields and asks for
 * confirmation, then copies customer and transport data from the controls into NuevoRemito. When
 * the country setting is Argentina, it rebuilds the note's items from the dgvDocumento rows,
 * recomputes the totals, offers to register an unknown customer and hands the note to
 * DocumentoNegocio.GuardarDocumento. A new note then goes through
 * DocumentoNegocio.AutorizarDocumentoNuevo, and a persisting result updates order deliveries,
 * promised stock, related documents and print-number checks before prepararFormulario resets the
 * form. An edited note closes the form with OK and raises documentoEditadoHandlers, and the method
 * may call itself again without confirmation once a CBU is entered.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using System.Drawing.Printing;
using System.Security.Cryptography;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoRemito : FormEx
    {
        /// <summary>
        /// solicita_confirmacion set to false skips the Yes/No prompt; the recursive call after a
        /// CBU is entered relies on this. Every validation failure below shows a message and
        /// returns before anything is saved.
        /// </summary>
        private void GuardarDocumento(bool solicita_confirmacion = true)
        {
            // The reporter is created up front so that its resultado can be filled in after
            // authorisation and handed, together with this form, to the background thread that
            // reports a non-persisting result.
            AuthorizationErrorReporter reporter = new AuthorizationErrorReporter();
            reporter.form = this;
            Configuracion.GrabarLogFacturador(Constantes.GuardarDocumento, true);
            // Resetting to None keeps a result left over from an earlier attempt from closing the
            // form; only the edit path near the end sets OK.
            DialogResult = DialogResult.None;
            // All further work depends on ValidarCampos; when it fails, the log entry written
            // above is the only effect.
            if (ValidarCampos())
            {
                DialogResult resultado;

                // Fewer rows than Constantes.DocumentoItems stops the save. The message joins a
                // masculine or feminine item word, chosen by Sexo_documento, with the document
                // description in lower case.
                if (dgvDocumento.Rows.Count < Constantes.DocumentoItems)
                {
                    string item = Constantes.RenglonComun;
                    if (NuevoRemito.Sexo_documento == Constantes.DocumentoFemenino)
                        item = Constantes.RenglonComunF;

                    MessageBox.Show(item + " " + NuevoRemito.Tipo_docum_desc.ToLower() + Constantes.NingunItemEnDocumento, String.Format(Constantes.TituloDocumento, NuevoRemito.Tipo_docum_desc.ToLower()), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    return;
                }

                // palabra_egreso is the gendered word placed in the confirmation text. The Id > 0
                // block makes the same choice again, so new and existing notes get the same word,
                // and only the message prefix tells them apart.
                string palabra_egreso = Constantes.Entregado;
                if (NuevoRemito.Sexo_documento == Constantes.DocumentoFemenino)
                {
                    palabra_egreso = Constantes.Entregada;
                }

                if (NuevoRemito.Id > 0)
                {
                    palabra_egreso = Constantes.Entregado;
                    if (NuevoRemito.Sexo_documento == Constantes.DocumentoFemenino)
                        palabra_egreso = Constantes.Entregada;
                }

                // A new note (Id 0) is asked with the save prompt and an existing one with the
                // modify prompt. Without confirmation resultado is forced to Yes, so the save goes
                // ahead as if the user had agreed.
                if (solicita_confirmacion)
                {
                    if (NuevoRemito.Id == 0)
                        resultado = MessageBox.Show(Constantes.ConfirmacionGuardarDocumento + palabra_egreso + " " + NuevoRemito.Tipo_docum_desc.ToLower() + Constantes.CierrePregunta, string.Format(Constantes.TituloDocumento, NuevoRemito.Tipo_docum_desc), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    else
                        resultado = MessageBox.Show(Constantes.ConfirmacionModificarDocumento + palabra_egreso + " " + NuevoRemito.Tipo_docum_desc.ToLower() + Constantes.CierrePregunta, string.Format(Constantes.TituloDocumento, NuevoRemito.Tipo_docum_desc), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                else
                    resultado = DialogResult.Yes;

                if (resultado == DialogResult.Yes)
                {
                    // Items and Ivas are emptied before capture, so every save, including the
                    // recursive one, builds them again from the grid instead of adding to the old
                    // lists.
                    NuevoRemito.Items.Clear();
                    NuevoRemito.Ivas.Clear();

                    #region Capturo Datos

                    // Runs before the controls are read. In the Argentina branch the note's own
                    // totals are still set to zero and recomputed from its items further down.
                    calcularTotales(null);
                    long cuit = 0;
                    // TryParse leaves cuit at 0 for empty text or text it cannot parse, for
                    // example a CUIT typed with dashes. A zero CUIT takes the branch for customers
                    // without CUIT below.
                    long.TryParse(txtCUIT.Text, out cuit);
                    NuevoRemito.Entidad_cuit = cuit;
                    NuevoRemito.Entidad_rsocial = txtRSocial.Text;
                    // Address, locality and province text are stored together in the single
                    // Entidad_domicilio field through Utils.ConcatenarDomicilio.
                    NuevoRemito.Entidad_domicilio = Utils.ConcatenarDomicilio(txtDomicilio.Text, cmbLocalidad.Text, cmbProvincia.Text);
                    NuevoRemito.Entidad_cpostal = txtCodPost.Text;
                    NuevoRemito.Entidad_iva = cmbCondicionFiscal.Text;
                    NuevoRemito.Condicion_venta = cmbCondicionVenta.Text;

                    List<PedidoItem> items_entregados;

                    // The as check skips transport data when the combo holds no Transporte, and
                    // any transport fields already on NuevoRemito are kept.
                    if ((cmbTransporte.SelectedValue as Transporte) != null)
                    {
                        Transporte transp = (Transporte)cmbTransporte.SelectedValue;
                        NuevoRemito.Transporte_rsocial = transp.Rsocial;
                        NuevoRemito.Transporte_cuit = transp.Cuit;
                        NuevoRemito.Transporte_domicilio = transp.Domicilio;
                    }

                    if (!string.IsNullOrEmpty(NuevoRemito.Entidad_rsocial))
                    {
                        // Names longer than Configuracion.MaxCaractsRSocial are refused, and the
                        // message says how many characters to remove. For example, with a limit of
                        // 50 a 53-character name reports 3.
                        if (NuevoRemito.Entidad_rsocial.Length > Configuracion.MaxCaractsRSocial)
                        {
                            int cant_chars_excede = NuevoRemito.Entidad_rsocial.Length - Configuracion.MaxCaractsRSocial;
                            MessageBox.Show(string.Format(Constantes.EntidadMaxChars, Configuracion.MaxCaractsRSocial, Environment.NewLine, Environment.NewLine, cant_chars_excede), Constantes.ErrorVariable, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }


                    // Positive CUIT path: the number is checked for the fiscal conditions that
                    // need one, the system's own CUIT is refused, company-like names are warned
                    // about, and the note is linked to a stored Entidad or that Entidad's name is
                    // filled in.
                    if (NuevoRemito.Entidad_cuit > 0)
                    {
                        //Si es RI o monotributista no dejo continuar si es inválido el CUIT
                        if (Convert.ToInt32(cmbCondicionFiscal.SelectedValue) == Constantes.CondicionFiscal_RI ||
                            Convert.ToInt32(cmbCondicionFiscal.SelectedValue) == Constantes.CondicionFiscal_Monotributista ||
                            Convert.ToInt32(cmbCondicionFiscal.SelectedValue) == Constantes.CondicionFiscal_MonotributistaSocial)
                        {
                            // Utils.CUITValido applies only to these three fiscal conditions; any
                            // other condition accepts any positive number.
                            if (!Utils.CUITValido(NuevoRemito.Entidad_cuit))
                            {
                                MessageBox.Show(Constantes.CUITInválidoSubmensaje, Constantes.ErrorVariable, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return;
                            }
                        }

                        //verifica que el CUIT no sea el mismo que el del sistema
                        if (NuevoRemito.Entidad_cuit == Configuracion.Parametros.Cuit)
                        {
                            // A note addressed to Configuracion.Parametros.Cuit, the system's own
                            // CUIT, is refused.
                            MessageBox.Show(Constantes.EntidadCUITMismoQueElSistema, Constantes.ErrorVariable, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                        // The company-name warning runs only when the CUIT has exactly
                        // Constantes.CUITLongitud digits and the linked Entidad is registered as
                        // RI.
                        long cuitformatnum = NuevoRemito.Entidad_cuit;
                        if (cuitformatnum.ToString().Length == Constantes.CUITLongitud)
                        {
                            if (NuevoRemito.Entidad != null && NuevoRemito.Entidad.Tipo_inscripcion == Constantes.CUITInscripcionRI) //si el cliente tiene registrado como RI
                            {
                                // FormatearRSocial normalises the name before it is matched
                                // against the company-form constants. On a match the user is asked
                                // whether to continue, and any answer other than Yes stops the
                                // save.
                                string rsocial_formateada = Utils.FormatearRSocial(NuevoRemito.Entidad_rsocial);

                                //verifica las cadenas "S.R.L.", "S A", "SAS" para que no me ingresan como RI un CUIT de persona (20) siendo que la razón social habla de una sociedad de tipo S.R.L o S.A. o S.A.S
                                if (rsocial_formateada.Contains(Constantes.CadenaFormatRSocial_SRL) || rsocial_formateada.Contains(Constantes.CadenaFormatRSocial_SA) || rsocial_formateada.Contains(Constantes.CadenaFormatRSocial_SAS) || rsocial_formateada.Contains(Constantes.CadenaFormatRSocial_SCS) || rsocial_formateada.Contains(Constantes.CadenaFormatRSocial_SRLLibraryCheck))
                                {
                                    if (MessageBox.Show(this, Constantes.MsgPreguntaCUIT20SonSociedades + Environment.NewLine + Environment.NewLine + Constantes.ConfirmacionContinuarWarning, Constantes.TituloConfirmacion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                                        return;
                                }
                            }
                        }
                        // When no stored Entidad is linked, one is looked up by CUIT. It is
                        // attached only if found (Id > 0), and its Tipo_inscripcion is then
                        // replaced with the fiscal condition chosen in the combo.
                        if (NuevoRemito.Entidad == null || NuevoRemito.Entidad.Id == 0)
                        {
                            Entidad ent = new Entidad(NuevoRemito.Entidad_cuit, false, false, false, false, false);
                            if (ent.Id > 0)
                            {
                                NuevoRemito.Entidad = ent;
                                NuevoRemito.Entidad.Tipo_inscripcion = Convert.ToSByte(cmbCondicionFiscal.SelectedValue);
                            }
                        }
                        // A blank name on the linked Entidad is filled from the form text; a name
                        // that already exists is kept.
                        if (NuevoRemito.Entidad != null && string.IsNullOrEmpty(NuevoRemito.Entidad.Rsocial))
                        {
                            if (!string.IsNullOrEmpty(NuevoRemito.Entidad_rsocial))
                                NuevoRemito.Entidad.Rsocial = NuevoRemito.Entidad_rsocial;
                        }
                    }
                    else //consumidor final,excento, consumidor monotributista
                    {
                        // With CUIT 0, the three fiscal conditions that need a CUIT are refused.
                        // The message names the condition by indexing
                        // Configuracion.InscripcionTributaria_AR with the combo value.
                        if (Convert.ToInt32(cmbCondicionFiscal.SelectedValue) == Constantes.CondicionFiscal_RI ||
                            Convert.ToInt32(cmbCondicionFiscal.SelectedValue) == Constantes.CondicionFiscal_Monotributista ||
                            Convert.ToInt32(cmbCondicionFiscal.SelectedValue) == Constantes.CondicionFiscal_MonotributistaSocial)
                        {
                            MessageBox.Show(String.Format(Constantes.DocumentoConIVAInscriptoYCUIT0, Configuracion.InscripcionTributaria_AR[Convert.ToSByte(cmbCondicionFiscal.SelectedValue)]), Constantes.ErrorVariable, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }

                    // items_entregados gathers the order items (PedidoItem) this note delivers.
                    // The grid loop fills it, and it is acted on only after a persisting
                    // authorisation.
                    items_entregados = new List<PedidoItem>();

                    #endregion

                    // Item capture, totals, saving and printing all sit inside this country check.
                    // For any other country the method ends here and nothing is saved.
                    if (Configuracion.Pais == (sbyte)Configuracion.Paises_SistemaID.Argentina)
                    {
                        // The letter comes from DocumentoNegocio.ObtenerLetraRemito and must be
                        // set here, because the print-number lookup after the save searches by
                        // letter.
                        NuevoRemito.Letra = DocumentoNegocio.ObtenerLetraRemito(NuevoRemito);
                        //recorro los items
                        List<DocumentoItem> documento_items = new List<DocumentoItem>();
                        // i numbers rows in user messages. It is increased before each row is
                        // examined, so the first row is reported as DocumentoItems + 1.
                        int i = Constantes.DocumentoItems;
                        foreach (DataGridViewRow itemconsulta in dgvDocumento.Rows)
                        {
                            i++;
                            // With electronic emission, a row with no code, description or
                            // quantity is skipped outright. With other emission types every row is
                            // read, and the blank-row filter further down decides whether it is
                            // kept.
                            if (((NuevoRemito.Punto_venta.Tipo_emision == Constantes.TipoFacturacion.Electronica &&
                                (itemconsulta.Cells["ArticuloCodigo"].Value != null || itemconsulta.Cells[Constantes.docItemParFis_ColumnIndex].Value != null || itemconsulta.Cells[Constantes.docItemCant_ColumnIndex].Value != null)) ||
                                (NuevoRemito.Punto_venta.Tipo_emision != Constantes.TipoFacturacion.Electronica)))
                            {
                                DocumentoItem documento_item = new DocumentoItem();

                                // These defaults apply when a cell is empty: the generic item,
                                // quantity 1, no stock control, the default unit id and a factor
                                // of 0 that later becomes 1.
                                int id_articulo = Constantes.ItemGenerico;
                                bool controla_stock = false;
                                
                                string codigo = string.Empty;
                                string descripcion = string.Empty;
                                decimal cantidad = 1M;

                                decimal precio_unitario = 0;

                                string marca = string.Empty;
                                short id_unidad_medida = Constantes.unidad_medida_1_ID_DEFAULT;
                                string unidad_medida = string.Empty;
                                decimal factor_unidad_medida = 0;
                                decimal cotizacion_moneda = 0;

                                decimal iva = 0;
                                bool impuesto_interno_es_porcentual = false;
                                decimal impuesto_interno_neto = 0;

                                decimal peso = 0;

                                // TryParse sets id_articulo to 0 when the text does not parse, not
                                // to ItemGenerico; only a null cell keeps the generic default.
                                if (dgvDocumento.Rows[itemconsulta.Index].Cells[Constantes.docItemDetalle_ColumnIndex].Value != null)
                                    int.TryParse(dgvDocumento.Rows[itemconsulta.Index].Cells[Constantes.docItemDetalle_ColumnIndex].Value.ToString(), out id_articulo);

                                // The casts expect the code and description cells to hold strings.
                                if (dgvDocumento.Rows[itemconsulta.Index].Cells["ArticuloCodigo"].Value != null)
                                    codigo = (string)dgvDocumento.Rows[itemconsulta.Index].Cells["ArticuloCodigo"].Value;

                                if (dgvDocumento.Rows[itemconsulta.Index].Cells[Constantes.docItemParFis_ColumnIndex].Value != null)
                                    descripcion = (string)dgvDocumento.Rows[itemconsulta.Index].Cells[Constantes.docItemParFis_ColumnIndex].Value;

                                // The quantity default of 1 survives only for a null cell. Text
                                // that does not parse sets cantidad to 0, which the weight rule
                                // below may raise to 1.
                                if (dgvDocumento.Rows[itemconsulta.Index].Cells[Constantes.docItemCant_ColumnIndex].Value != null)
                                    decimal.TryParse(dgvDocumento.Rows[itemconsulta.Index].Cells[Constantes.docItemCant_ColumnIndex].Value.ToString(), out cantidad);

                                #region Determino unidad de medida de cada ítem

                                // A unit with Id > 0 supplies its id, its name if set, and its
                                // factor if non-zero. Otherwise only the unit name is read from
                                // the grid cell, and the id keeps its default.
                                UnidadMedida uni_medida = ObtenerUnidadMedidaRowItem(itemconsulta.Index);

                                if (uni_medida != null && uni_medida.Id > 0)
                                {
                                    id_unidad_medida = uni_medida.Id;
                                    if (!string.IsNullOrEmpty(uni_medida.Nombre))
                                        unidad_medida = uni_medida.Nombre;
                                    if (uni_medida.Factor != 0)
                                        factor_unidad_medida = uni_medida.Factor;
                                }
                                else
                                {
                                    //si no hay una unidad de medida seleccionada (porque está tildado que use una lista de precios, sin unidad de medida), se fuerza a que use la unidad de medida del articulo: factor 1, unidad_medida es la del item.

                                    //cuando la grilla cargue los datos, (generar documento segun pedido) y le asigne pasando una lista de precio que incluya unidad de medida, tiene que ponerle la unidad de medida que corresponda (la del Item cargado)
                                    if (dgvDocumento.Rows[itemconsulta.Index].Cells[Constantes.UnidadMedida_ColumnIndex].Value != null)
                                        unidad_medida = (string)dgvDocumento.Rows[itemconsulta.Index].Cells[Constantes.UnidadMedida_ColumnIndex].Value;
                                }
                                #endregion

                                if (factor_unidad_medida == 0)
                                    factor_unidad_medida = 1; //Para que no me de error si la unidad de medida es nula, farfopeo tomándolo como "la unidad estándar" (sin considerar unidad de medida)

                                // The currency factor, IVA and internal-tax cells go through
                                // Convert and must hold values that convert. Price and weight use
                                // TryParse and fall back to 0.
                                if (dgvDocumento.Rows[itemconsulta.Index].Cells[Constantes.doc_Item_Factor_Moneda_ColumnIndex].Value != null)
                                    cotizacion_moneda = Convert.ToDecimal(dgvDocumento.Rows[itemconsulta.Index].Cells[Constantes.doc_Item_Factor_Moneda_ColumnIndex].Value);

                                if (dgvDocumento.Rows[itemconsulta.Index].Cells[Constantes.Precio_ColumnIndex].Value != null)
                                    decimal.TryParse(dgvDocumento.Rows[itemconsulta.Index].Cells[Constantes.Precio_ColumnIndex].Value.ToString(), out precio_unitario);

                                if (dgvDocumento.Rows[itemconsulta.Index].Cells["IVA"].Value != null)
                                    iva = Convert.ToDecimal(dgvDocumento.Rows[itemconsulta.Index].Cells["IVA"].Value);

                                if (dgvDocumento.Rows[itemconsulta.Index].Cells["Impuestos_internos_tipo"].Value != null)
                                    impuesto_interno_es_porcentual = Convert.ToBoolean(dgvDocumento.Rows[itemconsulta.Index].Cells["Impuestos_internos_tipo"].Value);

                                if (dgvDocumento.Rows[itemconsulta.Index].Cells["Impuestos_internos"].Value != null)
                                    impuesto_interno_neto = Convert.ToDecimal(dgvDocumento.Rows[itemconsulta.Index].Cells["Impuestos_internos"].Value);

                                if (dgvDocumento.Rows[itemconsulta.Index].Cells["Peso"].Value != null)
                                    decimal.TryParse(dgvDocumento.Rows[itemconsulta.Index].Cells["Peso"].Value.ToString(), out peso);

                                // A zero quantity with a positive weight becomes 1, so a weighed
                                // line still counts as one unit. For example, quantity 0 and
                                // weight 2.5 give quantity 1, while quantity 0 and weight 0 stay
                                // 0.
                                if (cantidad == 0)
                                {
                                    if (peso > 0)
                                        cantidad = 1;
                                }

                                decimal precio_venta = 0;

                                // Only real articles (id above ItemGenerico) are loaded from
                                // storage. Each one supplies its stock-control flag, its brand and
                                // its catalogue sale price.
                                if (id_articulo > Constantes.ItemGenerico)
                                {
                                    // task is read from the no-stock-control column. When it is
                                    // true, controla_stock is off whatever the article says.
                                    bool task = false;
                                    if (dgvDocumento.Rows[itemconsulta.Index].Cells[Constantes.NoControlaStock_ColumnIndex].Value != null)
                                        task = Convert.ToBoolean(dgvDocumento.Rows[itemconsulta.Index].Cells[Constantes.NoControlaStock_ColumnIndex].Value);

                                    Articulo articulo = new Articulo(id_articulo, null);
                                    controla_stock = articulo.Controla_stock; //default
                                    if (task)
                                        controla_stock = false;

                                    if (NuevoRemito.Afecta_stock && controla_stock)
                                    {
                                        // For a RemitoProveedor note that affects stock, a
                                        // quantity above Stock_actual stops the save and reports
                                        // row number i with its description. For example, stock 4
                                        // and quantity 5 stop it, while quantity 4 passes.
                                        if (NuevoRemito.Tipo_docum == Constantes.RemitoProveedor)
                                        {
                                            if (cantidad > articulo.Stock_actual)
                                            {
                                                MessageBox.Show(String.Format(Constantes.RemitoIngresaMasQueElStock, i, Environment.NewLine, descripcion), Constantes.RemitoIngresaMasQueElStockTitulo, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                
                                                return;
                                            }
                                        }
                                    }
                                    // The brand is taken only when the article has a Marca with Id
                                    // > 0 and a non-empty name; otherwise marca stays empty.
                                    if (articulo.Marca != null)
                                        if (articulo.Marca.Id > 0)
                                            if (!string.IsNullOrEmpty(articulo.Marca.Nombre))
                                                marca = articulo.Marca.Nombre;
                                    precio_venta = articulo.Precio_venta;
                                }

                                documento_item.Id_articulo = id_articulo;
                                documento_item.Codigo = codigo;
                                documento_item.Descripcion = descripcion;
                                documento_item.Cantidad = cantidad;
                                documento_item.Id_unidad_medida = id_unidad_medida;
                                documento_item.Unidad_medida = unidad_medida;
                                documento_item.Unidad_medida_factor = factor_unidad_medida;
                                documento_item.Moneda_factor = cotizacion_moneda;
                                documento_item.Marca = marca;
                                // The grid price is copied only when the row came from an order,
                                // the catalogue price is 0, the article id is 0 or the item is
                                // generic. Otherwise Precio_unitario stays 0. For example, an
                                // article with catalogue price 100 typed in by hand at 120 is
                                // stored with 0.
                                documento_item.Precio_unitario = 0;
                                documento_item.IVA = iva;
                                documento_item.Impuesto_interno_es_porcentual = impuesto_interno_es_porcentual;
                                documento_item.Impuestos_internos_neto = impuesto_interno_neto;
                                documento_item.Controla_stock = controla_stock;
                                documento_item.Peso = peso;
                                if (dgvDocumento.Rows[itemconsulta.Index].Cells["TaskKeyClearRow"].Value != null || precio_venta == 0 || documento_item.Id_articulo == 0 || documento_item.Id_articulo == Constantes.ItemGenerico)
                                    documento_item.Precio_unitario = precio_unitario;

                                // if_non_code becomes false only when code, description, unit
                                // price and Total are all empty or zero, and such a row is dropped
                                // rather than saved.
                                bool if_non_code = true;
                                if (string.IsNullOrEmpty(documento_item.Codigo))
                                    if (string.IsNullOrEmpty(documento_item.Descripcion))
                                        if (documento_item.Precio_unitario == 0)
                                            if (documento_item.Total == 0)
                                                if_non_code = false;
                                // Electronic emission needs a description. A row without one stops
                                // the save, and the message gives its row number and code.
                                if (NuevoRemito.Punto_venta.Tipo_emision == Constantes.TipoFacturacion.Electronica && string.IsNullOrEmpty(documento_item.Descripcion))
                                {
                                    MessageBox.Show(string.Format(Constantes.DocumentoItemInvalido, Environment.NewLine, Environment.NewLine, i, documento_item.Codigo, Environment.NewLine, Environment.NewLine), Constantes.TituloDocumento, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }

                                if (if_non_code == true)
                                    documento_items.Add(documento_item);

                                // The TaskKeyClearRow cell holds the PedidoItem the row was built
                                // from. Its Nueva_entrega is taken from the quantity cell, and
                                // only positive deliveries are queued.
                                if (dgvDocumento.Rows[itemconsulta.Index].Cells["TaskKeyClearRow"].Value != null)
                                {
                                    PedidoItem entregado = (PedidoItem)dgvDocumento.Rows[itemconsulta.Index].Cells["TaskKeyClearRow"].Value;
                                    // Convert.ToDecimal turns a null cell into 0, so an order row
                                    // with an empty quantity is not queued.
                                    entregado.Nueva_entrega = Convert.ToDecimal(dgvDocumento.Rows[itemconsulta.Index].Cells[Constantes.docItemCant_ColumnIndex].Value);

                                    if (entregado.Nueva_entrega > 0)
                                        items_entregados.Add(entregado);
                                }
                            }
                        }
                        // When every row was skipped or dropped, nothing is saved and the user is
                        // told the note has no complete item.
                        if (documento_items.Count < 1)
                        {
                            MessageBox.Show(Constantes.NingunItemEnDocumentoCompleto, Constantes.ErrorVariable, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        NuevoRemito.Items = documento_items;

                        // All totals are set to zero and rebuilt from Items. Descuento, Recargo,
                        // Percepciones, Impuestos_internos and Iva stay 0 in this flow, so Total
                        // comes out equal to Subtotal_neto.
                        NuevoRemito.Gravado = 0;
                        NuevoRemito.No_gravado = 0;
                        NuevoRemito.Subtotal = 0;
                        NuevoRemito.Descuento = 0;
                        NuevoRemito.Recargo = 0;
                        NuevoRemito.Subtotal_neto = 0;
                        NuevoRemito.Percepciones = 0;
                        NuevoRemito.Impuestos_internos = 0;
                        NuevoRemito.Iva = 0;
                        NuevoRemito.Total = 0;
                        NuevoRemito.Peso = 0;

                        //Calculo el gravado y no gravado
                        Dictionary<decimal, decimal> dic_ivas = new Dictionary<decimal, decimal>();
                        // Each item with IVA > 0 adds to Gravado and to the dic_ivas entry for its
                        // rate, each other item adds to No_gravado, and every item adds to
                        // Subtotal and Peso. For example, 100 at 21 and 50 at 0 give Gravado 100,
                        // No_gravado 50, Subtotal 150 and dic_ivas {21: 100}.
                        foreach (DocumentoItem item in NuevoRemito.Items)
                        {
                            if (item.IVA > 0)
                            {
                                NuevoRemito.Gravado += item.Total;

                                if (!dic_ivas.ContainsKey(item.IVA))
                                    dic_ivas.Add(item.IVA, 0);

                                dic_ivas[item.IVA] += item.Total;
                            }
                            else
                                NuevoRemito.No_gravado += item.Total;

                            NuevoRemito.Subtotal += item.Total;
                            NuevoRemito.Peso += item.Peso;
                        }

                        //Seteo totales
                        NuevoRemito.Subtotal_neto = NuevoRemito.Subtotal;

                        // Each amount is rounded to Configuracion.Parametros.Decimales_n places.
                        // Total is built from the rounded parts and then rounded again to 4
                        // places.
                        NuevoRemito.Gravado = Utils.redondear(NuevoRemito.Gravado, Configuracion.Parametros.Decimales_n);
                        NuevoRemito.No_gravado = Utils.redondear(NuevoRemito.No_gravado, Configuracion.Parametros.Decimales_n);
                        NuevoRemito.Descuento = Utils.redondear(NuevoRemito.Descuento, Configuracion.Parametros.Decimales_n);
                        NuevoRemito.Recargo = Utils.redondear(NuevoRemito.Recargo, Configuracion.Parametros.Decimales_n);
                        NuevoRemito.Subtotal = Utils.redondear(NuevoRemito.Subtotal, Configuracion.Parametros.Decimales_n);
                        NuevoRemito.Subtotal_neto = Utils.redondear(NuevoRemito.Subtotal_neto, Configuracion.Parametros.Decimales_n);
                        NuevoRemito.Total = ((NuevoRemito.Subtotal_neto + NuevoRemito.Iva) + NuevoRemito.Percepciones) + NuevoRemito.Impuestos_internos;
                        NuevoRemito.Peso = Utils.redondear(NuevoRemito.Peso, Configuracion.Parametros.Decimales_n);
                        NuevoRemito.Total = Utils.redondear(NuevoRemito.Total, 4);

                        // When a customer is added below, it gets the first entry of
                        // DatosGenerales.condiciones_venta, or null if that list is empty.
                        CondicionVenta condicion_venta_cliente = null;

                        bool guardar_cliente = true;

                        // With a CUIT and a name, a customer that ExisteClienteFactura does not
                        // find can be added. Yes registers it through GuardarClienteDesdeFactura,
                        // and a failure there stops the save; No carries on without registering.
                        if (NuevoRemito.Entidad_cuit > 0)
                        {
                            if (!string.IsNullOrEmpty(txtRSocial.Text))
                            {
                                if (!ExisteClienteFactura())
                                {
                                    if (condicion_venta_cliente == null)
                                    {
                                        if (DatosGenerales.condiciones_venta.Count > 0)
                                            condicion_venta_cliente = DatosGenerales.condiciones_venta[0];
                                    }

                                    if (MessageBox.Show(String.Format(Constantes.AgregarClienteFacturacion, txtRSocial.Text), Constantes.TituloDocumento, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        if (!GuardarClienteDesdeFactura(new Entidad(NuevoRemito.Entidad_cuit), condicion_venta_cliente))
                                            return;
                                    }
                                }
                            }
                        }

                        #region ObtenerClienteAlGuardarDocumento
                        if (!guardar_cliente)
                            return;
                        #endregion

                        // guardar_documento_cliente is true for a new note and false for an
                        // existing one. It is passed to GuardarDocumento and later chooses between
                        // authorisation and closing. EntidadMetodo and EntidadDetalle are used
                        // only in the error log and message.
                        bool guardar_documento_cliente = true;
                        string EntidadMetodo = Constantes.Funciones.GuardarCliente;
                        string EntidadDetalle = Constantes.FuncionesDescripcion.GuardarCliente;

                        if (NuevoRemito.Id > 0)
                        {
                            guardar_documento_cliente = false;
                            EntidadMetodo = Constantes.Funciones.ModificarCliente;
                            EntidadDetalle = Constantes.FuncionesDescripcion.ModClienteDeFact;
                        }

                        #region Actualizar Dolar del sistema

                        // The dollar factor in force at save time is stored on the note. It comes
                        // from the first Moneda with Constantes.CodigoMonedaDolar, and is 0 when
                        // the list is null, empty or has no match.
                        decimal dolar_sistema = 0;
                        if (DatosGenerales.monedas != null)
                            if (DatosGenerales.monedas.Count > 0)
                            {
                                Moneda moneda = DatosGenerales.monedas.Where(m => m.Codigo == Constantes.CodigoMonedaDolar).FirstOrDefault();
                                if (moneda != null)
                                    dolar_sistema = moneda.Factor;
                            }

                        NuevoRemito.Dolar_sistema = dolar_sistema;
                        #endregion

                        // The button stays disabled from the save until either the exception
                        // handler or the authorisation step turns it back on.
                        btnGrabarDocumento.Enabled = false; //deshabilito el botón al grabar el documento para que no se loop
                        try
                        {
                            // GuardarDocumento writes the note. Its returned Id is not read; the
                            // checks below look at NuevoRemito.Id instead.
                            int Id = DocumentoNegocio.GuardarDocumento(NuevoRemito, guardar_documento_cliente);
                        }
                        catch (Exception ex)
                        {
                            // On failure the activity is recorded remotely with the method name,
                            // and the user sees the exception message. Execution then falls
                            // through to the Id check below.
                            DeltaWebService.RegistrarActividad(Constantes.DocumentoGuardadoError, EntidadMetodo, ex.Message);

                            MessageBox.Show(string.Format(Constantes.ErrorGuardarDocumento, EntidadDetalle, Environment.NewLine, Environment.NewLine, ex.Message), Constantes.ErrorGuardarDocumentoTitulo, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            //restauro el botón
                            btnGrabarDocumento.Enabled = true;
                        }

                        // Execution continues only when NuevoRemito holds an Id of at least 1
                        // after the save call.
                        if (NuevoRemito.Id < 1)
                            return;

                        #region Imprimo documento

                        // guardar_documento_cliente was set before the save, from whether the note
                        // already had an Id. Only new notes go through authorisation and printing. An
                        // edited note takes the else branch and just closes with OK.
                        if (guardar_documento_cliente)
                        {
                            // Impreso_anterior is the expected print number for document types in
                            // the printed ranges. If the note has no Impreso yet, the stored
                            // document with the same type, point of sale and letter is loaded and
                            // its Impreso plus one is used, for example 41 gives 42. Otherwise the
                            // note's own Impreso is used. A value of 0 skips the comparison later.
                            int Impreso_anterior = 0;
                            if ((NuevoRemito.Tipo_docum >= Constantes.TipoDocumentoImpresoDesde && NuevoRemito.Tipo_docum <= Constantes.TipoDocumentoImpresoHasta) || NuevoRemito.Tipo_docum == Constantes.TipoDocumentoImpresoOtro)
                            {
                                if (NuevoRemito.Impreso < 1)
                                {
                                    Documento docu = DocumentoNegocio.CargarDocumento(new Documento(), DocumentoNegocio.Cargar.TIPO_LETRA_PV_NUMERO, NuevoRemito.Tipo_docum, NuevoRemito.Punto_venta_numero, NuevoRemito.Letra, false, false, false, false);
                                    if (docu != null)
                                        if (docu.Id > 0)
                                            if (docu.Impreso > 0)
                                                Impreso_anterior = docu.Impreso + 1;
                                }
                                else
                                {
                                    Impreso_anterior = NuevoRemito.Impreso;
                                }
                            }

                            // Authorisation returns the icon, the persiste flag, the message text
                            // and the origin used below. The reporter keeps this result for the
                            // background error report.
                            reporter.resultado = DocumentoNegocio.AutorizarDocumentoNuevo(NuevoRemito, this);

                            // The result icon sets the message-box icon; any value not listed
                            // keeps Information.
                            MessageBoxIcon ico = MessageBoxIcon.Information;
                            switch (reporter.resultado.icono)
                            {
                                case DocumentoNegocio.IconoResultadoAutorizacion.Azul:
                                    ico = MessageBoxIcon.Information;
                                    break;

                                case DocumentoNegocio.IconoResultadoAutorizacion.Verde:
                                    ico = MessageBoxIcon.Asterisk;
                                    break;

                                case DocumentoNegocio.IconoResultadoAutorizacion.Rojo:
                                    ico = MessageBoxIcon.Error;
                                    break;
                            }

                            // The button is turned back on after authorisation, whatever the
                            // outcome, so the user can retry or start the next note.
                            btnGrabarDocumento.Enabled = true;

                            // Deliveries, stock, related documents and print checks are updated
                            // only when the authorisation result persists. That path always ends
                            // with prepararFormulario and a return.
                            if (reporter.resultado.persiste)
                            {
                                genero_documento = true;
                                Configuracion.GrabarLogFacturador(Constantes.DocumentoGenerado, true);

                                if (items_entregados != null)
                                {
                                    if (items_entregados.Count > 0)
                                    {
                                        foreach (PedidoItem entregado in items_entregados)
                                        {
                                            // Each delivered order item is recorded with
                                            // ActualizarEntrega. For a real article, promised
                                            // stock is reduced by the delivered amount, capped at
                                            // the ordered Cantidad. For example, with 10 ordered,
                                            // 12 delivered and promised stock 30, the new promised
                                            // stock is 20.
                                            PedidosNegocio.ActualizarEntrega(entregado);
                                            if (entregado.Id_articulo > 0)
                                            {
                                                Articulo articulo = new Articulo(entregado.Id_articulo, null);
                                                decimal cantidad_entregada = entregado.Nueva_entrega;
                                                if (entregado.Nueva_entrega > entregado.Cantidad)
                                                    cantidad_entregada = entregado.Cantidad;

                                                articulo.Stock_prometido = articulo.Stock_prometido - cantidad_entregada;
                                                ArticuloNegocio.ActualizarStockPrometido(articulo);
                                            }
                                        }

                                        // Each distinct order is then loaded once, linked to this
                                        // note and has its status checked. Distinct keeps an order
                                        // with several delivered rows from being processed more
                                        // than once.
                                        foreach (int id_pedido in items_entregados.Select(item_pedido => item_pedido.Id_pedido).Distinct().ToList())
                                        {
                                            Pedido pedido = new Pedido(id_pedido, true);
                                            PedidosNegocio.AsociarDocumento(pedido, NuevoRemito);
                                            PedidosNegocio.ComprobarEstadoPedido(pedido);
                                        }
                                    }
                                }

                                // Imputed documents of the related type are linked with
                                // RelacionarDocumentos. Presupuestos are deleted only when
                                // RemitoEliminaPRImputado is set, and other types are left alone.
                                if (NuevoRemito.Documentos_imputados != null)
                                {
                                    if (NuevoRemito.Documentos_imputados.Count > 0)
                                    {
                                        foreach (Documento documento_imputado in NuevoRemito.Documentos_imputados)
                                        {
                                            if (documento_imputado.Tipo_docum == Constantes.TipoDocumentoRelacionado)
                                            {
                                                DocumentoNegocio.RelacionarDocumentos(NuevoRemito, documento_imputado, 0);
                                            }
                                            else if (documento_imputado.Tipo_docum == Constantes.TipoDocumentoPresupuesto)
                                            {
                                                if (Configuracion.Parametros.RemitoEliminaPRImputado)
                                                    DocumentoNegocio.EliminarDocumento_versionNueva(documento_imputado, Constantes.MotivoEliminarPresupuestoImputado, false);
                                            }
                                        }
                                    }
                                }

                                // When an expected number was computed and the note's Impreso
                                // differs from it, the mismatch is logged remotely and in the
                                // printer log, a report is sent for electronic emission, and an
                                // error is shown. For example, 42 expected against 43 printed
                                // triggers all of these.
                                if (Impreso_anterior > 0)
                                {
                                    if (NuevoRemito.Impreso > 0)
                                    {
                                        if (Impreso_anterior != NuevoRemito.Impreso)
                                        {
                                            DeltaWebService.RegistrarActividad(Constantes.DocumentoGuardadoError, Constantes.ProblemaDeImpresion, string.Concat(new string[]{
                                                   "Tipo Documento",
                                                   NuevoRemito.Tipo_docum_desc_corto,
                                                   " ",
                                                   NuevoRemito.Letra,
                                                   " ",
                                                   NuevoRemito.Punto_venta_numero.ToString().PadLeft(Constantes.NumerosFacturaTamaño, '0'),
                                                   Constantes.RefAfip,
                                                   Impreso_anterior.ToString(),
                                                   "DEBE SER",
                                                   NuevoRemito.Impreso.ToString()
                                                   }));

                                            Configuracion.GrabarLogImpresora(Constantes.DetalleLogProblemaImpresion4 + Impreso_anterior.ToString() + Constantes.ProblemaDeImpresionLimpiado + NuevoRemito.Impreso.ToString(), false);

                                            //En caso de error guardo transaccion en LOG
                                            if (NuevoRemito.Punto_venta.Tipo_emision == Constantes.TipoFacturacion.Electronica)
                                                DeltaFE.EnviarLogReporte(NuevoRemito.Punto_venta, Configuracion.ArchivoLogImpresoraFiscal, reporter.resultado.resultado, Constantes.FACTURACION_TMH216, Configuracion.SenderLog.PROBLEMAIMPRESION);

                                            MessageBox.Show(String.Format(Constantes.ProblemaDeImpresionDetalle, Impreso_anterior, NuevoRemito.Impreso, Environment.NewLine, Environment.NewLine), Constantes.ProblemaDeImpresionTitulo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                    }
                                }

                                // For electronic emission, after every persisting authorisation,
                                // an activity entry records the short type, letter, zero-padded
                                // point of sale and printed number.
                                if (NuevoRemito.Punto_venta.Tipo_emision == Constantes.TipoFacturacion.Electronica)
                                {
                                    DeltaWebService.RegistrarActividad(Constantes.DocumentoIgualNumeroAfip, Constantes.DocumentoYaExistenteAFIP, string.Concat(new string[]{
                                                   NuevoRemito.Tipo_docum_desc_corto,
                                                   " ",
                                                   NuevoRemito.Letra,
                                                   " ",
                                                   NuevoRemito.Punto_venta_numero.ToString().PadLeft(Constantes.NumerosFacturaTamaño, '0'),
                                                   " ",
                                                   NuevoRemito.Impreso.ToString()
                                                   }));
                                }

                                // The authorisation text is shown with the mapped icon, and
                                // prepararFormulario clears the form for the next note.
                                MessageBox.Show(reporter.resultado.resultado, string.Format(Constantes.Documento, NuevoRemito.Tipo_docum_desc), MessageBoxButtons.OK, ico);
                                prepararFormulario();
                                return;
                            }

                            // On a non-persisting result, facturador logging is switched on and
                            // the error is reported on a separate thread from the reporter's
                            // stored form and result while the user reads the message.
                            Configuracion.GrabaLogFacturador = true;
                            new System.Threading.Thread(new System.Threading.ThreadStart(reporter.ReportAuthorizationError)).Start();

                            DialogResult result_factura_electronica = MessageBox.Show(reporter.resultado.resultado, String.Format(Constantes.Documento, NuevoRemito.Tipo_docum_desc), MessageBoxButtons.OK, ico);

                            // cerrar_confirmado is set only on this non-persisting path; the
                            // persisting path has already returned.
                            cerrar_confirmado = true;

                            btnGrabarDocumento.Focus();

                            // When the fiscal result is pending, a CBU is requested. If one of at
                            // least CBUSize characters is entered, the whole save runs again
                            // without asking for confirmation; the note now has an Id, so it is
                            // saved again with the CBU as an edit.
                            if (!string.IsNullOrEmpty(reporter.resultado.origen_resultado) && reporter.resultado.origen_resultado == "FISCAL_OK_PENDIENTE")
                            {
                                // An empty CBU, or one shorter than Constantes.CBUSize, ends the
                                // method without a retry and leaves the form open.
                                IngresarCBU();

                                if (!string.IsNullOrEmpty(NuevoRemito.Cbu_informado))
                                {
                                    if (NuevoRemito.Cbu_informado.Length >= Constantes.CBUSize)
                                    {
                                        GuardarDocumento(false);
                                        return;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Editing an existing note closes the dialog with OK, and
                            // documentoEditadoHandlers, if any are attached, is raised so
                            // listeners can react to the change.
                            DialogResult = DialogResult.OK;
                            if (documentoEditadoHandlers != null)
                                documentoEditadoHandlers();
                        }

                        #endregion
                    }
                }
            }
        }
    }
}
