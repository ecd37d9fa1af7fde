/*
 * Keeps the document form's customer data, discount and surcharge in step with what the user
 * types. Two update methods store discount or surcharge values, relabel the shared btnDescuento
 * for whichever mode is active, and can recalculate totals. A grid formatting handler shows the
 * percentage columns. The customer-code and CUIT boxes look up the entity when focus leaves them
 * and replace NuevoDocumento.Entidad, carrying the previous tax registration and province over
 * when no stored entity is found. When a valid 11-digit CUIT is unknown, it can query the tax
 * authority on a worker thread behind a modal wait form.
 */
using System;
using System.Web;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using System.Threading;
using System.Linq;
using System.Media;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoDocumento : FormEx
    {
        /// <summary>
        /// Stores the discount settings even when the form is in surcharge mode; only the button
        /// label depends on modoDescuentoRecargo. Passing recalcularTotal as false lets a caller
        /// set several values before a single calcularTotales call.
        /// </summary>
        private void actualizarDescuento(frmDescuentoDocumento.TipoDescuento tipoDescuento, decimal valorDescuentoPorcentual, decimal valorFijo, bool omitir_individuales, bool recalcularTotal = true)
        {
            this.tipoDescuento = tipoDescuento;
            descuento_porcentual = valorDescuentoPorcentual;
            descuento_fijo = valorFijo;
            this.omitir_individuales = omitir_individuales;

            if (modoDescuentoRecargo == ModoDescuentoRecargo.Descuento)
            {
                // A zero percentage leaves the plain caption; for example 10 gives the caption, a
                // line break and 10 formatted with Configuracion.FormatoPorcentual.
                if (descuento_porcentual != 0)
                {
                    btnDescuento.Text = _btnDescuentoText + "\r\n" + descuento_porcentual.ToString(Configuracion.FormatoPorcentual);
                }
                else
                    btnDescuento.Text = _btnDescuentoText;
            }

            // Runs after every label change, and also when the label was left as it was.
            VerificarPaddingBtnDescuento();

            if (recalcularTotal)
            {
                calcularTotales(true);
            }
        }

        /// <summary>
        /// Mirrors actualizarDescuento for surcharges; btnDescuento is shared, so it is relabelled
        /// here only in Recargo mode.
        /// </summary>
        private void actualizarRecargo(frmRecargoDocumento.TipoRecargo tipoRecargo, decimal valor_porcentual, decimal valor_fijo, bool recalcularTotal = true)
        {
            this.tipoRecargo = tipoRecargo;
            recargo_porcentual = valor_porcentual;
            recargo_fijo = valor_fijo;

            if (modoDescuentoRecargo == ModoDescuentoRecargo.Recargo )
            {
                if (recargo_porcentual != 0)
                {
                    btnDescuento.Text = "Recargo" + "\r\n" + recargo_porcentual.ToString(Configuracion.FormatoPorcentual);
                }
                else
                    btnDescuento.Text = "Recargo";
            }

            VerificarPaddingBtnDescuento();

            if (recalcularTotal)
            {
                calcularTotales(true);
            }
        }

        /// <summary>
        /// Applies only to the discount-percent and VAT-percent columns; other cells get the grid's
        /// default formatting.
        /// </summary>
        private void dgDocumento_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == COL_DESCUENTO_PORC || e.ColumnIndex == COL_ARTICULO_IVA_PORC)
            {
                DataGridViewCell Celda = dgvDocumento.GetCell(e.ColumnIndex, e.RowIndex);

                // A null cell is left for the grid to format, because FormattingApplied is set
                // only inside this block.
                if (Celda.Value != null)
                {
                    if (Celda.DBNull())
                    {
                        e.Value = e.Value.ToString();
                    }
                    else
                    {
                        decimal valor = 0;
                        // A value that does not parse, or that is zero, is shown blank, so a 0
                        // discount appears as an empty cell and 21 appears in the percentage
                        // format.
                        if (decimal.TryParse(Celda.Value.ToString(), out valor) && valor != 0)
                        {
                            e.Value = valor.ToString(Configuracion.FormatoPorcentual);
                        }
                        else
                        {
                            e.Value = string.Empty;
                        }
                    }

                    e.FormattingApplied = true;
                }
            }
        }

        /// <summary>
        /// Enter in the customer-code box is only logged; the lookup runs in txtCodCliente_Leave.
        /// </summary>
        private void txtCodCliente_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                Configuracion.GrabarLogFacturador("Presiono Enter en txtCodCliente_KeyPress ");
            }
        }

        /// <summary>
        /// With an empty code nothing is looked up and only a log line is written.
        /// </summary>
        private void txtCodCliente_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtCodCliente.Text))
            {
                Configuracion.GrabarLogFacturador("Paso por txtCodCliente_Leave");
                // The lookup runs when the document has no entity yet or the typed code differs
                // from the current entity's code.
                if (NuevoDocumento.Entidad == null || txtCodCliente.Text.CompareTo(NuevoDocumento.Entidad.Codigo) != 0)
                {
                    Configuracion.GrabarLogFacturador("Se modifivo el codigo de de la entidad en el documento y se procedera a la busqueda .. cambio de CUIT o CodClinte");
                    DeltaGestion.Objetos.Entidad aux = new DeltaGestion.Objetos.Entidad(txtCodCliente.Text);
                    // Saved before the entity is replaced; NuevoDocumento.Entidad may be null
                    // here, so its values are read only when there is one.
                    sbyte tipoIncripcionAuxiliar = NuevoDocumento.Entidad != null ? NuevoDocumento.Entidad.Tipo_inscripcion : (sbyte)0;
                    Provincia provinciaAuxiliar = NuevoDocumento.Entidad != null ? NuevoDocumento.Entidad.Provincia : null;

                    // The code treats an Id of 0 from the Entidad constructor as "not found".
                    if (aux.Id == 0)
                    {
                        Configuracion.GrabarLogFacturador("La entidad no se encontro a partir de su COdigo de Cliente " + txtCodCliente.Text);
                        // The document is switched to the blank entity only if the previous one
                        // was a stored entity (Id above 0). The saved registration type and
                        // province are then written back onto it after LeerDatosEntidad, so the
                        // fiscal condition survives the change.
                        if (NuevoDocumento.Entidad != null && NuevoDocumento.Entidad.Id > 0)
                        {
                            NuevoDocumento.Entidad = aux;
                            LeerDatosEntidad();
                            NuevoDocumento.Entidad.Tipo_inscripcion = tipoIncripcionAuxiliar;

                            NuevoDocumento.Entidad.Provincia = provinciaAuxiliar;
                            HabilitarComboCondicionFiscal();
                        }
                    }
                    else
                    {
                        // The array has nine slots but only five are filled; string.Concat treats
                        // the unset null slots as empty strings.
                        string[] valores = new string[9];
                        valores[0] = "Actualizando valores en Entidad : " ;
                        valores[1] = NuevoDocumento.Entidad != null ? NuevoDocumento.Entidad.Id.ToString() : "0";
                        valores[2] = " | de a mayores valores Cod. Cliente ";
                        valores[3] = txtCodCliente.Text;
                        valores[4] = "";
                        Configuracion.GrabarLogFacturador(string.Concat(valores));

                        NuevoDocumento.Entidad = aux;
                        LeerDatosEntidad();

                        // editarItems runs only when a stored entity was found, after
                        // LeerDatosEntidad has loaded it into the form.
                        editarItems();
                    }
                }
            }
            else
            {
                Configuracion.GrabarLogFacturador("Bug conocido -462 , el cliente anonimo no tenia los campos necesarios para el calculo de IVA, se grabo de manera sospechosa :(");
            }
           
        }

        /// <summary>
        /// Handled stops the Enter key from reaching the text box. The TAB sent afterwards moves
        /// focus away, which raises txtCUIT_Leave and its lookup.
        /// </summary>
        private void txtCUIT_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                Configuracion.GrabarLogFacturador("Presiono Enter en txtCUIT_KeyPress ");
                // BuscarEntidad is called only when the CUIT box is empty; a typed CUIT is
                // resolved in the Leave handler.
                if (string.IsNullOrEmpty(txtCUIT.Text))
                {
                    BuscarEntidad();
                }
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// errorEnBaseDeDatos decides at the end whether RevisarAlicuota runs. It stays false when
        /// the entity is unchanged, when the CUIT is not positive, when nothing is found and there
        /// was no stored entity, or when an exception is swallowed before it is set.
        /// </summary>
        private void txtCUIT_Leave(object sender, EventArgs e)
        {
            Configuracion.GrabarLogFacturador("Paso por txtCUIT_Leave");
            bool errorEnBaseDeDatos = false;
            try
            {
               
                // The lookup runs when there is no entity or the typed text differs from the
                // current entity's CUIT as a string.
                if (NuevoDocumento.Entidad == null || NuevoDocumento.Entidad.Cuit.ToString() != txtCUIT.Text )
                {
                    ConsultaContribuyenteTarea consulta = new ConsultaContribuyenteTarea();
                    Configuracion.GrabarLogFacturador("Inicio If de Ramiro T . se buscara la entidad desde el campo CUIT txtCUIT_Leave");

                    // Saved before the entity may be replaced. When there is no entity, the
                    // registration type is 0 and the province comes from cmbProvincia.
                    var tipoIncripcionAuxiliar = NuevoDocumento.Entidad != null ? NuevoDocumento.Entidad.Tipo_inscripcion : (sbyte)0;
                    Provincia provinciaAuxiliar = null;
                    // The empty catch covers only this block. provinciaAuxiliar is assigned before
                    // the log is built, so a failure while logging (for example a null province
                    // name) does not lose the saved province.
                    try
                    {
                        if (NuevoDocumento.Entidad != null && NuevoDocumento.Entidad.Provincia != null)
                        {
                            provinciaAuxiliar = NuevoDocumento.Entidad.Provincia;
                        }
                        else
                        {
                            provinciaAuxiliar = (Provincia)cmbProvincia.SelectedItem;
                        }

                        string[] valoresAIngresar = new string[6];
                        valoresAIngresar[0] = "Se leera la provincia ";
                        valoresAIngresar[1] = Configuracion.InscripcionTributaria_AR[tipoIncripcionAuxiliar];
                        valoresAIngresar[2] = " a traves de Ê";
                        valoresAIngresar[3] = provinciaAuxiliar.Nombre;
                        valoresAIngresar[4] = Environment.NewLine;

                        Configuracion.GrabarLogFacturador(string.Concat(valoresAIngresar));


                    }
                    catch { }

                    // Reset to 0 first. Only a positive value after ToLong goes on to the database
                    // lookup.
                    consulta.cuit = 0;
                    bool esUnCuit = txtCUIT.Text.ToLong(ref consulta.cuit);

                    if(consulta.cuit > 0)
                    {
                        Configuracion.GrabarLogFacturador("El CUIT o codigo de entidad son diferentes en el documento vs la entidad, o tambien no existe, se buscara en la base de datos otra entidad llamada " + consulta.cuit + " ");
                        DeltaGestion.Objetos.Entidad aux = new DeltaGestion.Objetos.Entidad(consulta.cuit, false, false, false, false, false);


                        if (aux.Id == 0)
                        {
                            Configuracion.GrabarLogFacturador("no se encontro la entidad con el CUIT " + consulta.cuit);
                            // Same fallback as in txtCodCliente_Leave: a previously stored entity
                            // is replaced by the blank one, which keeps the saved registration
                            // type and province. The province is written only if one was found.
                            if(NuevoDocumento.Entidad != null && NuevoDocumento.Entidad.Id > 0)
                            {
                                NuevoDocumento.Entidad = aux;
                                LeerDatosEntidad();
                                errorEnBaseDeDatos = true;

                                NuevoDocumento.Entidad.Tipo_inscripcion = tipoIncripcionAuxiliar;

                                if(provinciaAuxiliar != null)
                                {
                                    NuevoDocumento.Entidad.Provincia = provinciaAuxiliar;
                                }

                                HabilitarComboCondicionFiscal();
                            }


                            // The online query is attempted only while focus is still on one of
                            // these controls.
                            if (txtCUIT.ContainsFocus || txtRSocial.ContainsFocus || txtDomicilio.ContainsFocus || txtCodPost.ContainsFocus
                             || dgvDocumento.ContainsFocus)
                            {
                                // _ultimoCUITConsultado is set only after a successful answer, so
                                // the same CUIT is not queried twice in a row. Without internet,
                                // no query is made.
                                if (!_ultimoCUITConsultado.Equals(consulta.cuit) && Configuracion.tengoInternet)
                                {
                                    // The query needs exactly 11 characters and a CUIT that passes
                                    // Utils.CUITValido.
                                    if (txtCUIT.Text.Length == 11)
                                    {
                                        if (Utils.CUITValido(consulta.cuit))
                                        {
                                            Application.DoEvents();

                                            // The result object is created before the thread
                                            // starts, so the check after the dialog always has an
                                            // object to read.
                                            consulta.contribuyente = new DeltaGestion.Objetos.PribeTiaAPIv1.APIContribuyentePadron();

                                            consulta.frmCerrando = new frmTrabajando("Consultando los datos del contribuyente por AFIP.", 750, false);

                                            // ShowDialog blocks this handler while
                                            // ConsultarContribuyente runs on the new thread, so
                                            // consulta.contribuyente is read only after the dialog
                                            // returns.
                                            new Thread(new ThreadStart(consulta.ConsultarContribuyente)).Start();
                                            consulta.frmCerrando.ShowDialog(null, false);

                                            // A positive Cuit in the result marks a successful
                                            // query. Only then are the business name and fiscal
                                            // condition filled in.
                                            if (consulta.contribuyente.Cuit > 0)
                                            {
                                                txtRSocial.Text = consulta.contribuyente.Razon_Social;

                                                cmbCondicionFiscal.SelectedValue = consulta.contribuyente.Tipo_inscripcion;
                                                _ultimoCUITConsultado = consulta.cuit;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            string[] valoresAIngresar = new string[9];
                            valoresAIngresar[0] = "Actualizando valores en Entidad : " ;
                            valoresAIngresar[1] = NuevoDocumento.Entidad != null ? NuevoDocumento.Entidad.Id.ToString() : "0";
                            valoresAIngresar[2] = " | de a mayores valores Cod. Cliente ";
                            valoresAIngresar[3] = txtCodCliente.Text;
                            valoresAIngresar[4] = "";
                            Configuracion.GrabarLogFacturador(string.Concat(valoresAIngresar));

                            // A found entity replaces the current one even when the document had
                            // none. errorEnBaseDeDatos is set here too, so RevisarAlicuota is
                            // skipped after this branch.
                            NuevoDocumento.Entidad = aux;
                            LeerDatosEntidad();
                            errorEnBaseDeDatos = true;
                        }
                    }
                    
                }
            }
            catch { }
            if (!errorEnBaseDeDatos)
            {
                RevisarAlicuota();
            }
        }
    }

}
