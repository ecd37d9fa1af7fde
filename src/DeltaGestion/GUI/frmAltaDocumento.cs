/*
 * Validates and saves a new document typed into the form, either as a voided record or as an
 * emitted one. AltaDocumento reads the printed number and fills NuevoDocumento's header from the
 * form controls. It then runs a chain of checks and confirmation dialogs, returning at the first
 * one that fails or is declined. For emitted documents on an electronic point of sale it also
 * validates the CAE and its due date, then builds IVA lines from iva_imponible. Saving happens
 * only after ConfirmarDocumento, AltaDisponible and a final OK dialog all pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmAltaDocumento : FormEx
    {

        private void AltaDocumento()
        {
            int impreso = parsearImpreso();

            // Zero and negative values are rejected before NuevoDocumento is created or touched.
            if (impreso < 1)
            {
                MessageBox.Show("Ingrese un número en el campo \"Impreso\" mayor a 0", "Alta cancelada.", MessageBoxButtons.OK, MessageBoxIcon.Question);
                txtImpreso.Select();
                return;
            }

            // The working document is created only when none exists yet; otherwise any values it
            // already holds are kept and only the header fields below are overwritten.
            if (NuevoDocumento == null)
                CrearNuevoDocumento();

            // SelectedValue must box a Documento.TipoDocum or its underlying type, otherwise the
            // unboxing cast throws InvalidCastException.
            NuevoDocumento.Tipo_docum = (short)(Documento.TipoDocum)cmbTipoDocumento.SelectedValue;
            NuevoDocumento.Punto_venta = pventa;
            NuevoDocumento.Letra = StringEx.ToChar(cmbLetra.SelectedItem);
            NuevoDocumento.Fecha = dtpFecha.Value.Date;
            NuevoDocumento.Impreso = impreso; ;

            // cae stays 0 unless the electronic branch parses it, and it is copied onto the
            // document only in that branch.
            long cae = 0;
            // Defaults to "ANULADO" and becomes "CONSUMIDOR FINAL" only when Sexo_documento is 0;
            // both branches pass it to ConfirmarDocumento.
            string condicion_iva = "ANULADO";
            if (NuevoDocumento != null)
                if (NuevoDocumento.Sexo_documento == 0)
                    condicion_iva = "CONSUMIDOR FINAL";

            if (rdbDocumentoAnulado.Checked)
            {
                if (MessageBox.Show("¿Guardar como documento ANULADO?", "¿Estás seguro?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    AlertarAltaCancelada(rdbDocumentoAnulado);
                    return;
                }

                if (!ConfirmarDocumento(NuevoDocumento.Letra, condicion_iva))
                    return;

                // When AltaDisponible returns false the method ends silently, with no message and
                // nothing saved.
                if (AltaDisponible())
                {

                    if (MessageBox.Show("Incluir en el listado de documentos.", "¿Estás seguro?", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) != DialogResult.OK)
                    {
                        AlertarAltaCancelada();
                        return;
                    }

                    // Replaces the working document with a fresh one that carries only the header
                    // fields, so amounts, entity and IVA lines entered earlier are not saved with
                    // a voided record. The initializer reads the old NuevoDocumento before the new
                    // object is assigned.
                    NuevoDocumento = new Documento()
                    {
                        Tipo_docum = NuevoDocumento.Tipo_docum,
                        Punto_venta = NuevoDocumento.Punto_venta,
                        Letra = NuevoDocumento.Letra,
                        Fecha = NuevoDocumento.Fecha,
                        Impreso = NuevoDocumento.Impreso,
                        Entidad_rsocial = "ANULADO",
                        Anulado = true,
                    };

                    GuardarDocumento();
                }
            }
            else if (rdbDocumentoEmitido.Checked)
            {
                
                if (NuevoDocumento == null)
                {
                    MessageBox.Show("El comprobante es incorrecto.", "¿Personal mente?", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (rdbClienteIdentificado.Checked)
                {
                    // An identified client needs an Entidad with a positive Id; an Id of 0 or
                    // below is treated as not registered.
                    if ((NuevoDocumento.Entidad == null || NuevoDocumento.Entidad.Id < 1))
                    {
                        MessageBox.Show("El " + Textos.Entidad.ToLower() + " ingresado no es correcto.\n" + 
                        "Debe registrarse un " + Textos.Entidad_desc_normal_singular.ToLower() + " en la sección " + 
                        Textos.Entidades.ToLower() + " para poder continuar.", "Documento no dado de alta.", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                        return;
                    }
                }
                if (rdbConsumidorFinal.Checked)
                {
                    // The limit is inclusive: with a limit of 1000, a total of exactly 1000 is
                    // already rejected.
                    if (NuevoDocumento.Total  >= Configuracion.FacturasMontoMaximoElectronicoCF)
                    {
                        MessageBox.Show($"El monto de la factura no debe superar {Configuracion.FacturasMontoMaximoElectronicoCF.ToString("C")} al consumidor final.",
                            "Alta de documento cancelada.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // Only exactly zero is rejected here; a negative total passes this check.
                if (NuevoDocumento.Total == 0)
                {
                    MessageBox.Show("El monto del documento es incorrecto.", "Documento no dado de alta.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtMontoGravado.Select();
                    return;
                }

                if (pventa.Tipo_emision == (short)PuntoVenta.TipoEmision.Electronica)
                {
                    // A failed parse leaves cae at 0, so the check below covers both non-numeric
                    // and non-positive input.
                    Boolean res = Int64.TryParse(txtCAECAI.Text, out cae);
                    if (cae <= 0)
                    {
                        MessageBox.Show("El número de CAE es incorrecto.", "Documento no dado de alta.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtCAECAI.Select();
                        return;
                    }

                    // The length is taken from the raw text, so surrounding spaces or leading
                    // zeros that TryParse accepts still count toward the required 14 characters.
                    if (txtCAECAI.Text.Length != 14)
                    {
                        MessageBox.Show("El CAECAI no coincide con el tipo de emisión.", "Documento no dado de alta.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtCAECAI.Select();
                        return;
                    }
                    if (!StringEx.EsVacia(txtCAECAI.Text))
                    {
                        if (pventa.Tipo_emision == (short)PuntoVenta.TipoEmision.Electronica)
                        {
                            // Looks up any stored document with the same CAE, with messages
                            // suppressed; a match with a positive Id means the CAE is already in
                            // use.
                            DeltaGestion.Objetos.Documento doc = DeltaGestion.Negocio.DocumentoNegocio
                                .CargarDocumento(new DeltaGestion.Objetos.Documento() { Cae = cae }, Negocio.DocumentoNegocio.Cargar.POR_CODIGO_AFIP, Conexion.no_mostrar_mensajes);

                            if (doc.Id > 0)
                            {
                                MessageBox.Show("El CAE pertenece a otro documento\n" + doc.Descripcion_completa_corta,
                                        "Documento no dado de alta.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                txtCAECAI.Select();
                                return;
                            }
                        }
                    }
                    // Compares full DateTime values, time of day included, so a due date equal to
                    // or earlier than the issue moment blocks the save.
                    if (dtpVencimientoCAECAI.Value <= dtpFecha.Value)
                    {
                        MessageBox.Show("La fecha de vencimiento  del CAE no puede ser anterior o igual a la fecha de emisión.", "Documento no dado de alta.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        dtpVencimientoCAECAI.Select();
                        return;
                    }
                    else if (DateTime.Compare(dtpVencimientoCAECAI.Value, dtpFecha.Value) > 0)
                    {
                        // TimeSpan.Days counts whole days only, so 10 days plus some hours passes
                        // without a warning. An issue on the 1st with a due date on the 12th gives
                        // 11 days and asks whether to continue.
                        TimeSpan resta = dtpVencimientoCAECAI.Value - dtpFecha.Value;
                        if (resta.Days > 10)
                        {
                            if (MessageBox.Show("La fecha de vencimiento del CAE que ingresó es superior a 10 días desde la fecha de emisión.\n¿Continuar?",
                                "¡Atención!", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                            {
                                AlertarAltaCancelada(dtpVencimientoCAECAI);
                                return;
                            }
                        }
                    }
                }

                if (MessageBox.Show("¿Guardar como documento EMITIDO?", "¿Estás seguro?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    AlertarAltaCancelada(rdbDocumentoEmitido);
                    return;
                }

                if (!ConfirmarDocumento(NuevoDocumento.Letra, condicion_iva))
                    return;


                // As in the voided branch, a false AltaDisponible ends the method without a
                // message.
                if (AltaDisponible())
                {

                    if (MessageBox.Show("Incluir en el listado de documentos.", "¿Estás seguro?", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) != DialogResult.OK)
                    {
                        AlertarAltaCancelada();
                        return;
                    }

                    // Each rate key in iva_imponible becomes one IVA line. A null or empty
                    // dictionary leaves Ivas as it was.
                    if (iva_imponible != null)
                    {
                        if (this.iva_imponible.Count > 0)
                        {
                            NuevoDocumento.Ivas = new List<IVA>();
                            foreach (decimal porc in iva_imponible.Keys)
                            {
                                decimal imponible = this.iva_imponible[porc];

                                // The base is rounded to 2 decimals first, and the tax is computed
                                // from that rounded base and then rounded again. For example, a
                                // base of 200.004 at 21 gives Base 200.00 and Valor 42.00.
                                decimal imponible_modificado = Utils.redondear(imponible, 2);
                                decimal valor_iva = Utils.redondear((porc * imponible_modificado / 100), 2);
                                IVA iva = new IVA();
                                iva.Porcentaje = porc;
                                iva.Base = imponible_modificado;
                                iva.Valor = valor_iva;
                                NuevoDocumento.Ivas.Add(iva);
                            }
                        }
                    }

                    // CAE, its due date and the AFIP concept are written only for electronic
                    // points of sale. If none of the three concept buttons is checked,
                    // Concepto_AFIP_FE keeps its earlier value.
                    if (pventa.Tipo_emision == (short)PuntoVenta.TipoEmision.Electronica)
                    {
                        NuevoDocumento.Cae = cae;
                        NuevoDocumento.Cae_vto = dtpVencimientoCAECAI.Value;
                        if (rdbProducto.Checked)
                            NuevoDocumento.Concepto_AFIP_FE = (short)Documento.ConceptoAFIP.Productos;
                        else if (rdbServicio.Checked)
                            NuevoDocumento.Concepto_AFIP_FE = (short)Documento.ConceptoAFIP.Servicios;
                        else if (rdbProductoServicio.Checked)
                            NuevoDocumento.Concepto_AFIP_FE = (short)Documento.ConceptoAFIP.ProductosYServicios;
                    }

                    // Reached only after every validation and all three confirmation steps have
                    // passed.
                    GuardarDocumento();
                }
            }
        }
    }
}
