/*
 * Saves the document being entered on this form and prepares the form for the next one. If the
 * document is not annulled, GuardarDocumento copies the customer's tax id, name, address and tax
 * status onto it, decides whether IVA is shown separately, and calls agregarItemsGravadosIVA to
 * build summary lines from the IVA breakdown and non-taxed amount. It then sets the dollar rate,
 * hands the document to DocumentoNegocio.GuardarDocumento, and treats a positive Id afterwards as
 * success. RemoverTotalesItem blanks the first line whenever agregarItemsGravadosIVA replaces it
 * with new lines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using System.Resources;
using System.Data.SqlClient;

namespace DeltaGestion.GUI
{
    public partial class frmAltaDocumento : FormEx
    {      
        #region métodos/funciones privados
        #region documento        
        /// <summary>
        /// Iva_discriminado is set before agregarItemsGravadosIVA runs, because that method reads
        /// it to choose net or gross line prices.
        /// </summary>
        private void GuardarDocumento()
        {
            decimal dolarSistema = 0;

            if (!NuevoDocumento.Anulado)
            {
                // A new document starts with its whole total still pending.
                NuevoDocumento.Pendiente = NuevoDocumento.Total;

                // Only entities with an Id above NOINFORMADO are treated as real customers; a null
                // or unidentified entity is saved as a final consumer.
                if (NuevoDocumento.Entidad != null && NuevoDocumento.Entidad.Id > (int)EntidadesEspeciales.NOINFORMADO)
                {
                    // IVA is discriminated only when both the emitter and the customer
                    // discriminate it.
                    if (EmisorDiscriminaIVA && NuevoDocumento.Entidad.Iva_discriminado)
                    {
                        NuevoDocumento.Iva_discriminado = true;
                    }
                    else
                    {
                        NuevoDocumento.Iva_discriminado = false;
                    }
                    NuevoDocumento.Entidad_cuit = NuevoDocumento.Entidad.Cuit;

                    // The legal name is preferred and the trade name is the fallback; if both are
                    // blank, Entidad_rsocial keeps whatever value it already had.
                    if (!string.IsNullOrEmpty(NuevoDocumento.Entidad.Rsocial) && !string.IsNullOrWhiteSpace(NuevoDocumento.Entidad.Rsocial))
                        NuevoDocumento.Entidad_rsocial = Utils.FormatearRSocial(NuevoDocumento.Entidad.Rsocial, null, 2);
                    else if (!string.IsNullOrEmpty(NuevoDocumento.Entidad.Fantasia) && !string.IsNullOrWhiteSpace(NuevoDocumento.Entidad.Fantasia))
                        NuevoDocumento.Entidad_rsocial = Utils.FormatearRSocial(NuevoDocumento.Entidad.Fantasia, null, 2);

                    // Stays empty when the entity has no province, so the address is built without
                    // one.
                    string provincia = string.Empty;

                    if (NuevoDocumento.Entidad.Provincia != null)
                    {
                        provincia = NuevoDocumento.Entidad.Provincia.Nombre;
                    }
                    NuevoDocumento.Entidad_domicilio = Utils.ConcatenarDomicilio(NuevoDocumento.Entidad.Domicilio, NuevoDocumento.Entidad.Localidad, provincia);
                    NuevoDocumento.Entidad_iva = Configuracion.InscripcionTributaria_AR.GetDescripcion(NuevoDocumento.Entidad.Tipo_inscripcion);
                }
                else
                {
                    // The final-consumer description is stored even though the document has no
                    // identified customer.
                    NuevoDocumento.Entidad_iva = Configuracion.InscripcionTributaria_AR.GetDescripcion((sbyte)Configuracion._InscripcionTributariaID_AR.Consumidor_Final);
                    NuevoDocumento.Iva_discriminado = false;
                }

                NuevoDocumento.Condicion_venta = cmbCondicionVenta.Text;

                // Runs only for non-annulled documents, so annulled ones are saved with their
                // lines unchanged.
                agregarItemsGravadosIVA();
            }

            // Every document saved through this form is marked as not manually loaded.
            NuevoDocumento.Carga_manual = false;

            // TryParse leaves 0 when the system dollar text is not a number; a dollar currency
            // found in DatosGenerales.monedas then takes priority over this value.
            decimal.TryParse(MDIPrincipal.DolarSistema, out dolarSistema);

            if (DatosGenerales.monedas != null)
            {
                if (DatosGenerales.monedas.Count() > 0)
                {
                    // The first currency whose code equals CodigoMonedaDolar supplies the rate; if
                    // none matches, the parsed system value is kept.
                    var moneda = DatosGenerales.monedas.Where(m => m.Codigo.Equals(DatosGenerales.CodigoMonedaDolar)).FirstOrDefault();

                    if (moneda != null)
                    {
                        dolarSistema = moneda.Factor;
                    }
                }
            }

            NuevoDocumento.Dolar_sistema = dolarSistema;

            int vto = Negocio.DocumentoNegocio.GuardarDocumento(NuevoDocumento, chkEstadoCuenta.Checked);

            // Success is judged only by the document having a positive Id after the save call.
            if (NuevoDocumento.Id > 0)
            {
                var siguiente = "vuelto a la interfaz de integración.";
                // The confirmation text depends on the document kind: current-account documents
                // report being posted to the customer's account, all others report returning to
                // the integration interface.
                if ((int)NuevoDocumento.Sexo_documento == (int)Sexo.CUENTA_CORRIENTE)
                {
                    siguiente = "pasado a la cuenta corriente de la entidad.";
                }

                if (NuevoDocumento.Entidad != null)
                {
                    if (NuevoDocumento.Entidad.Id > (int)EntidadesEspeciales.NOINFORMADO)
                    {
                        // Documents with no entity or an unidentified one raise no issued-document
                        // notification.
                        DatosGenerales.DispararDocumentoEmitido(NuevoDocumento.Entidad.Id);
                    }
                }

                // The message lists the document type, its printed number and the outcome, each on
                // its own line.
                var mensaje = new string[] {
                    NuevoDocumento.Tipo_docum_desc, Environment.NewLine,
                    NuevoDocumento.Impreso_formateado, Environment.NewLine,
                    "Documento guardado y " + siguiente, Environment.NewLine
                };

                DialogResult dRes = MessageBox.Show(string.Concat(mensaje), "Documento en sistema", MessageBoxButtons.OK, MessageBoxIcon.Information);

                restablecerTotales(true);
                // The final-consumer option is reselected when the document just saved had no
                // identified customer.
                rdbConsumidorFinal.Checked = (NuevoDocumento.Entidad == null || NuevoDocumento.Entidad.Id == (int)EntidadesEspeciales.NOINFORMADO);
                txtCAECAI.setValor(string.Empty);
                txtImpreso.setValor(string.Empty);

                if (Negocio.DocumentoNegocio.puedoDiscriminarIVA(Administrador, NuevoDocumento.Entidad_iva))
                {
                    // The IVA selector is raised to 5 only when the saved document's tax status
                    // allows discrimination and the selector holds a lower value.
                    if (cmbIVA.getValor() < 5)
                    {
                        cmbIVA.setValor(5);
                    }
                }

                txtImpreso.Focus();
            }
            else
            {
                DialogResult dResult = MessageBox.Show("Documento no guardado.", "Informe de error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void agregarItemsGravadosIVA()
        {
            // Records whether this call created the single-rate line, so the non-taxed split below
            // is not applied to a line that was just built from the total.
            bool movimientoGenerado = false;
            string unidadMedida = UnidadMedidaAfip_StandarDefecto;

            if (NuevoDocumento.Items == null)
            {
                NuevoDocumento.Items = new List<DocumentoItem>();
            }

            if (EmisorDiscriminaIVA)
            {
                if (NuevoDocumento.Ivas != null)
                {
                    // With a single rate, the first line is reused if one exists, otherwise
                    // created, and it carries the whole amount.
                    if (NuevoDocumento.Ivas.Count() == 1)
                    {
                        if (NuevoDocumento.Items.Count() == 0)
                        {
                            NuevoDocumento.Items.Add(new DocumentoItem { Cantidad = 1, Descripcion = "IVA " + NuevoDocumento.Ivas.ElementAt(0).Porcentaje.ToString("N2") + "%" });

                            movimientoGenerado = true;
                        }

                        NuevoDocumento.Items.ElementAt(0).IVA = NuevoDocumento.Ivas.ElementAt(0).Porcentaje;
                        NuevoDocumento.Items.ElementAt(0).Unidad_medida = unidadMedida;

                        if (NuevoDocumento.Iva_discriminado)
                        {
                            // Discriminated documents show the net price, for example Total 1210
                            // with Iva 210 and Percepciones 0 gives 1000; otherwise the line
                            // carries the full total.
                            NuevoDocumento.Items.ElementAt(0).Precio_unitario = (NuevoDocumento.Total - (NuevoDocumento.Iva + NuevoDocumento.Percepciones));
                        }
                        else
                        { 
                            NuevoDocumento.Items.ElementAt(0).Precio_unitario = NuevoDocumento.Total;
                        }

                        NuevoDocumento.Items.ElementAt(0).Total = NuevoDocumento.Items.ElementAt(0).Precio_unitario;
                    }
                    else if (NuevoDocumento.Ivas.Count() > 1)
                    {
                        // With several rates, the existing first line is zeroed but left in the
                        // list, and one new line per rate is appended after it.
                        if (NuevoDocumento.Items.Count() > 0)
                        {
                            RemoverTotalesItem(NuevoDocumento.Items.ElementAt(0));
                        }

                        foreach (IVA iva in NuevoDocumento.Ivas)
                        {
                            // For a rate with Base 1000 and Valor 210, the line price is 1000 when
                            // IVA is discriminated and 1210 when it is not.
                            if (NuevoDocumento.Iva_discriminado)
                            {
                                NuevoDocumento.Items.Add(new DocumentoItem
                                {
                                    Cantidad = 1,
                                    Descripcion = "IVA " + iva.Porcentaje.ToString("N2") + "%",
                                    Precio_unitario = iva.Base,
                                    Total = iva.Base,
                                    IVA = iva.Porcentaje,
                                    Unidad_medida = unidadMedida
                                });
                            }
                            else
                            {
                                NuevoDocumento.Items.Add(new DocumentoItem
                                {
                                    Cantidad = 1,
                                    Descripcion = "IVA " + iva.Porcentaje.ToString("N2") + "%",
                                    Precio_unitario = iva.Base + iva.Valor,
                                    Total = iva.Base + iva.Valor,
                                    IVA = iva.Porcentaje,
                                    Unidad_medida = unidadMedida
                                });
                            }
                        }
                    }
                }

                // A non-zero non-taxed amount gets its own line, or replaces the content of the
                // first line when the document has no IVA.
                if (!NuevoDocumento.No_gravado.Equals(0))
                {
                    if (!NuevoDocumento.Iva.Equals(0))
                    {
                        // Only a single line that existed before this call is split: it is zeroed
                        // and re-added with the non-taxed part removed, for example a price of
                        // 1210 with No_gravado 200 becomes 1010.
                        if (NuevoDocumento.Items.Count() == 1 && !movimientoGenerado)
                        {
                            decimal ivaSecundario = NuevoDocumento.Items.ElementAt(0).IVA;
                            decimal importeSecundario = NuevoDocumento.Items.ElementAt(0).Precio_unitario;
                            importeSecundario = (importeSecundario - NuevoDocumento.No_gravado);

                            RemoverTotalesItem(NuevoDocumento.Items.ElementAt(0));

                            NuevoDocumento.Items.Add(new DocumentoItem { Cantidad = 1, Descripcion = "IVA " + ivaSecundario.ToString("N2") + "%", Precio_unitario = importeSecundario, Total = importeSecundario, IVA = ivaSecundario, Unidad_medida = unidadMedida});
                        }

                        // Added after any IVA lines, carrying only the non-taxed amount and no IVA
                        // rate.
                        NuevoDocumento.Items.Add(new DocumentoItem { Cantidad = 1, Descripcion = "Items no gravados del documento", Precio_unitario = NuevoDocumento.No_gravado, Total = NuevoDocumento.No_gravado, Unidad_medida = unidadMedida });
                    }
                    else
                    {
                        // With no IVA at all, the document is described by one line at IVA 0 that
                        // carries only the non-taxed amount.
                        if (NuevoDocumento.Items.Count() == 0)
                        {
                            NuevoDocumento.Items.Add(new DocumentoItem { Cantidad = 1, Descripcion = "Items no gravados del documento", Precio_unitario = NuevoDocumento.No_gravado, Total = NuevoDocumento.No_gravado, Unidad_medida = unidadMedida });
                        }
                        else
                        {
                            NuevoDocumento.Items.ElementAt(0).Unidad_medida = unidadMedida;
                            NuevoDocumento.Items.ElementAt(0).IVA = 0;
                            NuevoDocumento.Items.ElementAt(0).Precio_unitario = NuevoDocumento.No_gravado;
                            NuevoDocumento.Items.ElementAt(0).Total = NuevoDocumento.No_gravado;
                        }
                    }
                }
            }
            else
            {
                // When the emitter does not discriminate IVA, one generic line matching the AFIP
                // concept is created if the document has none.
                if (NuevoDocumento.Items.Count() == 0)
                {
                    switch (NuevoDocumento.Concepto_AFIP_FE)
                    {
                        case (short)Documento.ConceptoAFIP.Productos:
                            NuevoDocumento.Items.Add(new DocumentoItem { Cantidad = 1, Descripcion = "Varios productos" });
                            break;
                        case (short)Documento.ConceptoAFIP.Servicios:
                            NuevoDocumento.Items.Add(new DocumentoItem { Cantidad = 1, Descripcion = "Varios servicios" });
                            break;
                        case (short)Documento.ConceptoAFIP.ProductosYServicios:
                            NuevoDocumento.Items.Add(new DocumentoItem { Cantidad = 1, Descripcion = "Productos y/o servicios" });
                            break;
                    }
                }

                // The whole total is placed on the first line at IVA 0, overwriting any price it
                // already had.
                NuevoDocumento.Items.ElementAt(0).IVA = 0;
                NuevoDocumento.Items.ElementAt(0).Unidad_medida = unidadMedida;
                NuevoDocumento.Items.ElementAt(0).Precio_unitario = NuevoDocumento.Total;
                NuevoDocumento.Items.ElementAt(0).Total = NuevoDocumento.Items.ElementAt(0).Precio_unitario;
            }
        }

        /// <summary>
        /// Sets quantity, price, total and IVA of the document's first line to zero and clears its
        /// unit, which keeps the line in the list while removing its amounts from the totals.
        /// </summary>
        private void RemoverTotalesItem(DocumentoItem documentoItem)
        {
            NuevoDocumento.Items.ElementAt(0).Cantidad = 0;
            NuevoDocumento.Items.ElementAt(0).Precio_unitario = 0;
            NuevoDocumento.Items.ElementAt(0).Total = 0;
            NuevoDocumento.Items.ElementAt(0).IVA = 0;
            NuevoDocumento.Items.ElementAt(0).Unidad_medida = string.Empty;
        }
        #endregion              
        #endregion
    }
}
