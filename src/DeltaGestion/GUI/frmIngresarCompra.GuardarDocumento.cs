/*
 * Saves a manually entered purchase document from the form. GuardarDocumento copies the selected
 * entity's tax, name and address data onto NuevoDocumento, calls agregarItemsGravadosIVA to build
 * summary items from the IVA rates, non-taxed amount and total, and then hands the document to
 * DocumentoNegocio for storage. RemoverTotalesItem is the helper both item paths use to blank the
 * first item instead of deleting it. All three work on the shared NuevoDocumento field and on form
 * controls, so items must be built after Ivas and the totals are filled and before saving.
 * Annulled documents skip the entity copy and the item building but are still saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmIngresarCompra : FormEx
    {
        #region Metodos Privados

        /// <summary>
        /// A document counts as stored when its Id is above zero after
        /// DocumentoNegocio.GuardarDocumento; that check chooses between the success path, which
        /// resets the form, and the error message.
        /// </summary>
        private void GuardarDocumento()
        {
            if (!NuevoDocumento.Anulado)
            {
                // The whole total starts out pending, before any payment is applied.
                NuevoDocumento.Pendiente = NuevoDocumento.Total;

                if (NuevoDocumento.Entidad != null && NuevoDocumento.Entidad.Id > 0)
                {
                    // IVA is marked as discriminated only when both the emitter and the entity
                    // discriminate it; every other case, including the no-entity branch below,
                    // sets it false.
                    if (EmisorDiscriminaIVA)
                        NuevoDocumento.Iva_discriminado = NuevoDocumento.Entidad.Iva_discriminado ? true : false;
                    else
                        NuevoDocumento.Iva_discriminado = false;

                    NuevoDocumento.Entidad_cuit = NuevoDocumento.Entidad.Cuit;

                    // The razón social falls back to Fantasia, formatted through the
                    // three-argument overload; when both are empty, Entidad_rsocial keeps the
                    // value it already had.
                    if (!string.IsNullOrEmpty(NuevoDocumento.Entidad.Rsocial))
                        NuevoDocumento.Entidad_rsocial = Utils.FormatearRSocial(NuevoDocumento.Entidad.Rsocial);
                    else if (!string.IsNullOrEmpty(NuevoDocumento.Entidad.Fantasia))
                        NuevoDocumento.Entidad_rsocial = Utils.FormatearRSocial(NuevoDocumento.Entidad.Fantasia, null,false);

                    // An empty province name is passed when the entity has no province, so
                    // ConcatenarDomicilio never gets a null for it.
                    string provinciaNombre = string.Empty;
                    if (NuevoDocumento.Entidad.Provincia != null)
                        provinciaNombre = NuevoDocumento.Entidad.Provincia.Nombre;

                    NuevoDocumento.Entidad_domicilio = Utils.ConcatenarDomicilio(NuevoDocumento.Entidad.Domicilio, NuevoDocumento.Entidad.Localidad, provinciaNombre);
                   
                    NuevoDocumento.Entidad_iva = Configuracion.InscripcionTributaria_AR.GetDescripcion(NuevoDocumento.Entidad.Tipo_inscripcion);
                }
                else
                {
                    // Documents with no entity, or with an entity whose Id is 0 or less, get the
                    // final-consumer tax description.
                    NuevoDocumento.Entidad_iva = Configuracion.InscripcionTributaria_AR.GetDescripcion((sbyte)(int)Configuracion._InscripcionTributariaID_AR.Consumidor_Final);
                    NuevoDocumento.Iva_discriminado = false;
                }

                // The as cast with ?. leaves Condicion_venta null when nothing is selected or the
                // item is not a CondicionVenta, instead of throwing.
                NuevoDocumento.Condicion_venta = (cmbCondicionVenta.SelectedItem as CondicionVenta)?.Nombre;

                // Must run after Iva_discriminado is set above, because the item amounts depend on
                // it.
                agregarItemsGravadosIVA();
            }
            
            NuevoDocumento.Carga_manual = true;

            // Carga_manual is set just before this call, so annulled documents carry it too.
            DocumentoNegocio.GuardarDocumento(NuevoDocumento, true);
            if (NuevoDocumento.Id > 0)
            {
                // Only the letter X is echoed; any other letter is shown as A in the confirmation
                // message.
                string letra = "A";

                if (NuevoDocumento.Letra == "X")
                    letra = "X";

                // The emitted-document notification needs a stored entity, so documents without
                // one, or with an Id of 0 or less, skip it.
                if (NuevoDocumento.Entidad != null)
                    if (NuevoDocumento.Entidad.Id > 0)
                        DatosGenerales.DispararDocumentoEmitido(NuevoDocumento.Entidad.Id);

                MessageBox.Show(string.Concat(new string[] { NuevoDocumento.Tipo_docum_desc,
                      " ",
                      NuevoDocumento.Impreso_formateado,
                      " ",
                      letra,
                      NuevoDocumento.Total_formateado}), "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Prepares the form for the next entry. The IVA combo goes back to value 0 only
                // when puedoDiscriminarIVA allows it and a rate above 0 is selected.
                restablecerTotales(true);
                txtCAECAI.Clear();
                txtImpreso.Clear();
                if(DocumentoNegocio.puedoDiscriminarIVA(EmisorDiscriminaIVA, "MENSAJE_CAMBIO_IVA"))
                    if (cmbIVA.GetItemSelectedValue() > 0)
                        cmbIVA.SetItemSelectedValue(0);
                
                if (txtImpreso.Enabled)
                    txtImpreso.Focus();
            }
            else
            {
                // Reached when the save left Id at 0 or below; nothing on the form is reset, so
                // the entry can be retried.
                DialogResult r = MessageBox.Show("Ha ocurrido un error en la base de datos al momento de guardar");
            }

        }

        /// <summary>
        /// Builds NuevoDocumento.Items as one-line summaries of the amounts rather than real
        /// products. Items that must go away are zeroed through RemoverTotalesItem, not removed, so
        /// the list can hold a blank first entry followed by the real lines.
        /// </summary>
        private void agregarItemsGravadosIVA()
        {
            // Records that the single-rate item was created in this call; the non-taxed split
            // further down only reworks an item that already existed.
            bool vcondiciones = false;
            string unidad_medida = "Unid.";

            if (NuevoDocumento.Items == null)
                NuevoDocumento.Items = new List<DocumentoItem>();

            if (EmisorDiscriminaIVA)
            {
                if (NuevoDocumento.Ivas != null)
                {
                    if (NuevoDocumento.Ivas.Count == 1)
                    {
                        if (NuevoDocumento.Items.Count == 0)
                        {

                            // The description is built from the rate, so a 21 rate yields "IVA
                            // 21%".
                            NuevoDocumento.Items.Add(new DocumentoItem() { Cantidad = 1, Descripcion = "IVA " + NuevoDocumento.Ivas[0].Porcentaje.ToString()+ "%" });

                            vcondiciones = true;
                        }

                        NuevoDocumento.Items[0].IVA = NuevoDocumento.Ivas[0].Porcentaje;
                        NuevoDocumento.Items[0].Unidad_medida = unidad_medida;

                        // With IVA discriminated, the line gets Total taken through Restar with
                        // Iva and then Percepciones; otherwise it carries the full Total.
                        if (NuevoDocumento.Iva_discriminado)
                            NuevoDocumento.Items[0].Precio_unitario = NuevoDocumento.Total.Restar(NuevoDocumento.Iva).Restar(NuevoDocumento.Percepciones);
                        else
                            NuevoDocumento.Items[0].Precio_unitario = NuevoDocumento.Total;

                        NuevoDocumento.Items[0].Total = NuevoDocumento.Items[0].Precio_unitario;

                    }
                    else if (NuevoDocumento.Ivas.Count > 1)
                    {
                        // With several rates, an existing first item is blanked, not removed. For
                        // example, two rates and one existing item leave three items: the zeroed
                        // one plus one line per rate.
                        if (NuevoDocumento.Items.Count > 0)
                        {
                            RemoverTotalesItem(NuevoDocumento.Items[0]);
                        }

                        foreach (DeltaGestion.Objetos.IVA iva in NuevoDocumento.Ivas)
                        {
                            // Each rate line holds its Base when IVA is discriminated, or Base
                            // combined with Valor through Sumar when the tax is included in the
                            // price.
                            if (NuevoDocumento.Iva_discriminado)
                                NuevoDocumento.Items.Add(new DocumentoItem()
                                {
                                    Cantidad = 1,
                                    Descripcion = "IVA " + iva.Porcentaje + "%",
                                    Precio_unitario = iva.Base,
                                    Total = iva.Base,
                                    IVA = iva.Porcentaje,
                                    Unidad_medida = unidad_medida
                                });
                            else
                                NuevoDocumento.Items.Add(new DocumentoItem()
                                {
                                    Cantidad = 1,
                                    Descripcion = "IVA " + iva.Porcentaje + "%",
                                    Precio_unitario = iva.Base.Sumar(iva.Valor),
                                    Total = iva.Base.Sumar(iva.Valor),
                                    IVA = iva.Porcentaje,
                                    Unidad_medida = unidad_medida
                                });
                        }
                    }
                }
                // This block runs even when Ivas is null. With Iva non-zero and an empty list, it
                // then produces only the non-taxed line.
                if (!NuevoDocumento.No_gravado.Equals(0.00m))
                {
                    if (!NuevoDocumento.Iva.Equals(0.00m))
                    {
                        // Only a single pre-existing item is split. It is blanked and replaced by
                        // a new line that has No_gravado taken out through Restar, and the
                        // non-taxed part goes to the line added next.
                        if (NuevoDocumento.Items.Count == 1 && !vcondiciones)
                        {
                            decimal porcentaje = NuevoDocumento.Items[0].IVA;
                            decimal importe = NuevoDocumento.Items[0].Precio_unitario;
                            importe = importe.Restar(NuevoDocumento.No_gravado);
                            RemoverTotalesItem(NuevoDocumento.Items[0]);
                            NuevoDocumento.Items.Add(new DocumentoItem()
                            {
                                Cantidad = 1,
                                Descripcion = "IVA " + porcentaje.ToString() + "%",
                                Precio_unitario = importe,
                                Total = importe,
                                IVA = porcentaje,
                                Unidad_medida = unidad_medida
                            });
                        }

                        NuevoDocumento.Items.Add(new DocumentoItem()
                        {
                            Cantidad = 1,
                            Descripcion = "Importe No Grabado",
                            Precio_unitario = NuevoDocumento.No_gravado,
                            Total = NuevoDocumento.No_gravado,
                            Unidad_medida = unidad_medida
                        });
                    }
                    else
                    {
                        // With no IVA, the whole amount is non-taxed. An empty list gets one
                        // non-taxed line and returns early; otherwise the first item is rewritten
                        // in place with IVA 0.
                        if (NuevoDocumento.Items.Count == 0)
                        {

                            NuevoDocumento.Items.Add(new DocumentoItem()
                            {
                                Cantidad = 1,
                                Descripcion = "Importe No Grabado",
                                Precio_unitario = NuevoDocumento.No_gravado,
                                Total = NuevoDocumento.No_gravado,
                                Unidad_medida = unidad_medida
                            });
                            return;
                        }

                        NuevoDocumento.Items[0].Unidad_medida = unidad_medida;
                        NuevoDocumento.Items[0].IVA = 0;
                        NuevoDocumento.Items[0].Precio_unitario = NuevoDocumento.No_gravado;
                        NuevoDocumento.Items[0].Total = NuevoDocumento.No_gravado;
                    }
                }
            }
            else
            {
                // Emitters that do not discriminate IVA get a single line for the full Total. A
                // new line's description follows Concepto_AFIP_FE across the three cases, and an
                // existing first item is overwritten.
                if (NuevoDocumento.Items.Count == 0)
                {
                    switch (NuevoDocumento.Concepto_AFIP_FE)
                    {
                        case (short)Documento.ConceptoAFIP.Productos:
                            NuevoDocumento.Items.Add(new DocumentoItem()
                            {
                                Cantidad = 1,
                                Descripcion = "Productos"
                            });
                            break;
                        case (short)Documento.ConceptoAFIP.Servicios:
                            NuevoDocumento.Items.Add(new DocumentoItem()
                            {
                                Cantidad = 1,
                                Descripcion = "Productos y Servicios"
                            });
                            break;
                        case (short)Documento.ConceptoAFIP.ProductoServicio:
                            NuevoDocumento.Items.Add(new DocumentoItem()
                            {
                                Cantidad = 1,
                                Descripcion = "Importe Total"
                            });
                            break;
                    }
                }
                NuevoDocumento.Items[0].IVA = 0;
                NuevoDocumento.Items[0].Unidad_medida = unidad_medida;
                NuevoDocumento.Items[0].Precio_unitario = NuevoDocumento.Total;
                NuevoDocumento.Items[0].Total = NuevoDocumento.Items[0].Precio_unitario;
            }

        }

        /// <summary>
        /// Blanks the quantity, price, total, IVA and unit of the first item in
        /// NuevoDocumento.Items and leaves it in the list; every caller passes that same first
        /// item.
        /// </summary>
        private void RemoverTotalesItem(DocumentoItem documentoItem)
        {
            NuevoDocumento.Items[0].Cantidad = 0;
            NuevoDocumento.Items[0].Precio_unitario = 0;
            NuevoDocumento.Items[0].Total = 0;
            NuevoDocumento.Items[0].IVA = 0;
            NuevoDocumento.Items[0].Unidad_medida = string.Empty;
        }

        #endregion
    }
}
