/*
 * Sends one sales document to a Hasar fiscal printer through the hfl.argentina RG3561 driver, as
 * one part of the partial class HasarNT. GrabarDocumento checks the shared connection state and
 * may realign the printer's own tax responsibility after a Z close. It then maps the document's
 * customer and tax data onto driver enums before any printing starts. Next it opens the receipt
 * and prints header text lines, items with their internal-tax coefficient, discounts and
 * surcharges, other taxes, a rounding adjustment and payments. For the document types it handles,
 * it closes the receipt and stores the returned number on the document. The calls must keep this
 * order, because customer and transport data go before AbrirDocumento and the subtotal check reads
 * what the printer has already summed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using static hfl.argentina.HasarImpresoraFiscalRG3561;
using DeltaGestion.Objetos;

namespace DeltaGestion.Objetos.AFIP
{
    internal sealed partial class HasarNT
    {


        /// <summary>
        /// Prints the whole document in one pass and writes the printer's receipt number into
        /// documento.Impreso, which is assigned only after CerrarDocumento succeeds. Most driver
        /// errors are wrapped in DeltaException with a specific type or message. The blank header
        /// lines and the final adjustment step swallow their errors instead. A document type
        /// outside 0, 1, 2, 4 and 5 returns right after the header text.
        /// </summary>
        public void GrabarDocumento(Documento documento)
        {
            decimal diferencia;

            // Without an established connection the user sees a message box first and the same
            // exception is then thrown, so callers still get the failure after the dialog closes.
            if (!conexion_establecida)
            {
                Exception exception = DeltaException.GetException(DeltaExceptionTypes.HasarConexionNoEstablecida);
                MessageBox.Show(exception.Message, DeltaResourcesManager.DefaultStr(0x252c));
                throw exception;
            }
            // The call is logged and CancelarPendientes runs before any customer or receipt data
            // is sent, so every step below starts from the state it leaves.
            this.GrabarLogImpresora("GrabarDocumento", false);
            this.CancelarPendientes();

            EventoEstado("Verificando disponibilidad");

            // The receipt type comes from the document type and letter. It is kept as an object so
            // it can be tested with is further down and cast back for AbrirDocumento.
            var TipoComprobante = (object)ObtenerTipoComprobantePorDeltaTipoDocumLetra((Documento.TipoDocum)documento.Tipo_docum, documento.Letra);
            // These boxed zeros are placeholders that the branches below replace with driver enum
            // values; a case that matches no branch keeps the zero.
            object tipoDocumentoCliente = 0;
            object responsabilidadCliente = 0;
            object modoPrecio = 0;

            // The printer's own responsibility is checked only when the sales point reports
            // changes. The flag is cleared and saved first, so the check runs once per recorded
            // change.
            if (this.punto_de_venta.Hubo_cambios)
            {
                this.punto_de_venta.Hubo_cambios = false;
                PuntoVentaNegocio.ActualizarHuboCambios(punto_de_venta);
                // Configured inscription 1 maps to RI, 2 to Monotributo, 4 to RI withholding agent
                // and 6 to Exento; any other value leaves the printer untouched. In each case
                // CierreZ(true) runs, and only when the current value differs, before the new
                // responsibility is assigned. For example, a printer at RI with inscription 2 gets
                // a Z close and then Monotributo.
                switch (Configuracion.Parametros.Inscripcion - 1)
                {
                    case 0:
                        if (impresora_hasar.Responsabilidad != TiposDeResponsabilidadesImpresor.RI)
                        {
                            CierreZ(true);
                            this.impresora_hasar.Responsabilidad = TiposDeResponsabilidadesImpresor.RI;
                        }
                        break;
                    case 1:
                        if (impresora_hasar.Responsabilidad != TiposDeResponsabilidadesImpresor.Monotributo)
                        {
                            CierreZ(true);
                            this.impresora_hasar.Responsabilidad = TiposDeResponsabilidadesImpresor.Monotributo;
                        }
                        break;
                    case 3:
                        if (impresora_hasar.Responsabilidad != TiposDeResponsabilidadesImpresor.Responsable_inscripto_agente_de_retencion)
                        {
                            CierreZ(true);
                            this.impresora_hasar.Responsabilidad = TiposDeResponsabilidadesImpresor.Responsable_inscripto_agente_de_retencion;
                        }
                        break;
                    case 5:
                        if (impresora_hasar.Responsabilidad != TiposDeResponsabilidadesImpresor.Exento)
                        {
                            CierreZ(true);
                            this.impresora_hasar.Responsabilidad = TiposDeResponsabilidadesImpresor.Exento;
                        }
                        break;
                }
            }
            // This applies when the document carries no customer CUIT and the entity's inscription
            // is 1 or 6. A total below 1,000,000,000 uses DNI. At or above that, a CUIT is used if
            // the entity's Cuit exceeds 100,000; otherwise the operation stops. Inscription 2 maps
            // to CUIL and every other case to CUIT.
            if (documento.Entidad_cuit <= 0L && (documento.Entidad.Tipo_inscripcion == 1 || documento.Entidad.Tipo_inscripcion == 6))
            {
                if ((documento.Total >= new decimal(0x3b9aca00L)))
                {
                    if (documento.Entidad.Cuit > 0x186a0L)
                    {
                        tipoDocumentoCliente = TiposDeDocumentoCliente.CUIT;
                    }
                    else
                    {
                        // The exception is thrown before any customer data or receipt reaches the
                        // printer, so nothing is opened for this document.
                        string message = "El total supera el monto máximo para facturas que permite Prisma. Imposible realizar la operación. Configuracion -> Facturas -> Monto máximo factura para electrónicas consumidor final: ";
                        short montoMaximo = Convert.ToInt16(Configuracion.FacturasMontoMaximoElectronicoCF);
                        throw DeltaException.GetException(message + montoMaximo.ToString("#,##0") + ".");
                    }
                }
                else
                {
                    tipoDocumentoCliente = TiposDeDocumentoCliente.DNI;
                }
            }
            else if (documento.Entidad.Tipo_inscripcion == 2)
            {
                tipoDocumentoCliente = TiposDeDocumentoCliente.CUIL;
            }
            else
            {
                tipoDocumentoCliente = TiposDeDocumentoCliente.CUIT;
            }
            // Customer responsibility follows the entity's inscription: 1 is RI, 2 is Monotributo
            // on letter C and consumer final otherwise, 3 is NoResponsable, 4 is RI withholding
            // agent, 5 is NoCategorizado and 6 is Exento. Any other value keeps the boxed zero.
            switch (documento.Entidad.Tipo_inscripcion - 1)
            {
                case 0:
                    responsabilidadCliente = TiposDeResponsabilidadesCliente.ResponsableInscripto;
                    break;

                case 1:
                    if (documento.Letra.ToUpper() == "C")
                    {
                        responsabilidadCliente = TiposDeResponsabilidadesCliente.Monotributo;
                    }
                    else
                    {
                        responsabilidadCliente = TiposDeResponsabilidadesCliente.ConsumidorFinal;
                    }
                    break;

                case 2:
                    responsabilidadCliente = TiposDeResponsabilidadesCliente.NoResponsable;
                    break;

                case 3:
                    responsabilidadCliente = TiposDeResponsabilidadesCliente.ResponsableInscriptoAgenteRetencion;
                    break;

                case 4:
                    responsabilidadCliente = TiposDeResponsabilidadesCliente.NoCategorizado;
                    break;

                case 5:
                    responsabilidadCliente = TiposDeResponsabilidadesCliente.ResponsableExento;
                    break;
            }
            // Despite its name, cod_postal holds the province name, which becomes the third part
            // of the concatenated address.
            string cod_postal = string.Empty;
            if (documento.Entidad.Provincia != null)
            {
                cod_postal = documento.Entidad.Provincia.Nombre;
            }
            string domicilio = string.Empty;
            domicilio = Utils.ConcatenarDomicilio(documento.Entidad.Domicilio, documento.Entidad.Localidad, cod_postal);
            // If the entity has no street, or the concatenation comes out empty, the address
            // stored on the document itself is sent instead.
            if ((string.IsNullOrEmpty(documento.Entidad.Domicilio) || (string.IsNullOrEmpty(domicilio))))
            {
                domicilio = documento.Entidad_domicilio;
            }
            // The entity's Cuit is sent as the document number even when the type chosen above is
            // DNI or CUIL; a Cuit of 0 becomes the string "0".
            long cuit = documento.Entidad.Cuit;
            string cuit_str = cuit.ToString();
            // The category code "96" is sent only for inscription 1 on a letter C document; every
            // other case sends an empty string.
            string DocumentoClienteIdCategoria = String.Empty;
            if (documento.Entidad.Tipo_inscripcion == 1)
            {
                if (documento.Letra.ToUpper() == "C")
                {
                    DocumentoClienteIdCategoria = "96";
                }
            }

            // Customer data must reach the printer before AbrirDocumento. A driver failure here is
            // rethrown as HasarDatosCliente, carrying the original exception type and message.
            try
            {
                EventoEstado("Configurando datos del Cliente");
                impresora_hasar.DatosCliente(documento.Entidad_rsocial, cuit_str, (TiposDeResponsabilidadesCliente)responsabilidadCliente, (TiposDeDocumentoCliente)tipoDocumentoCliente, domicilio, DocumentoClienteIdCategoria, null, string.Empty);
            }
            catch (Exception exception)
            {
                throw DeltaException.GetException(DeltaExceptionTypes.HasarDatosCliente, exception.GetType(), exception.Message);
            }
            // Only the two ticket-invoice types, A and B, require transport data; other receipt
            // types skip this block.
            if (TipoComprobante is hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante)
            {
                hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante comprobante = (hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante)TipoComprobante;
                if ((comprobante == hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante.TiqFacA) || (comprobante == hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante.TiqFacB))
                {
                    // A missing transport name, or a transport CUIT below 100,000, aborts before
                    // the receipt is opened. The locals cuit and cuit_str are then reused for the
                    // transport CUIT. The customer data were already sent, so this does not change
                    // them.
                    if (Utils.isNullorEmpty(documento.Transporte_rsocial))
                    {
                        throw DeltaException.GetException(DeltaExceptionTypes.HasarTransporteRazonSocialVacia);
                    }
                    if (documento.Transporte_cuit < 0x186a0L)
                    {
                        throw DeltaException.GetException(DeltaExceptionTypes.HasarTransporteNroCUITVacio);
                    }
                    cuit = documento.Transporte_cuit;
                    cuit_str = cuit.ToString();
                    string domicilioTransporte = documento.Transporte_domicilio;
                    // An empty transport address is sent as "-".
                    if (Utils.isNullorEmpty(domicilioTransporte))
                    {
                        domicilioTransporte = "-";
                    }
                    this.impresora_hasar.DatosAdicionalesFactura(documento.Transporte_rsocial, cuit_str, domicilioTransporte, string.Empty, TiposDeDocumentoCliente.CUIT, string.Empty, "-");
                }
            }
            // Keyed by each item's IVA rate as a double, these collect that item's share of the
            // document-level discount and surcharge. They are filled in the item loop and summed
            // after it.
            Dictionary<double, double> ColItemsDescuento = new Dictionary<double, double>();
            Dictionary<double, double> ColItemsRecargo = new Dictionary<double, double>();
            try
            {
                EventoEstado("Iniciando emisión del documento");
                this.impresora_hasar.AbrirDocumento((TiposComprobante)TipoComprobante);
            }
            catch (Exception exception)
            {
                // Only a driver message starting with "5004 * DocumentoFiscalAbierto" gets the
                // explanatory text naming the requested type, letter and the customer's
                // inscription label. Any other failure, including other 5004 messages, is rethrown
                // as HasarAperturaDocumento. The parts are joined with no separator.
                if (exception.Message.StartsWith("5004 "))
                {
                    if (exception.Message.StartsWith("5004 * Documento"))
                    {
                        if (exception.Message.StartsWith("5004 * DocumentoFiscalAbierto"))
                        {
                            string[] partesMensaje = new string[9];
                            partesMensaje[0] = "Ya hay un documento fiscal abierto en la impresora fiscal";
                            partesMensaje[1] = Environment.NewLine;
                            partesMensaje[2] = Environment.NewLine;
                            partesMensaje[3] = "Abierto para:";
                            partesMensaje[4] = documento.Tipo_docum_desc;
                            partesMensaje[5] = "Letra";
                            partesMensaje[6] = documento.Letra;
                            partesMensaje[7] = "Configuración:";
                            // InscripcionTributaria_AR is indexed directly by the entity's
                            // inscription value.
                            partesMensaje[8] = Configuracion.InscripcionTributaria_AR[documento.Entidad.Tipo_inscripcion];
                            throw DeltaException.GetException(string.Join("", partesMensaje));
                        }
                    }
                }
                throw DeltaException.GetException(DeltaExceptionTypes.HasarAperturaDocumento, exception.GetType(), exception.Message);
            }
            try
            {
                this.impresora_hasar.ImprimirLinea(15, this.atributo_texto_hasar, " ", TiposDeEstacion.Revisar, ZonasDeLineasDeUsuario.Encabezado);
            }
            catch { }
            try
            {
                this.impresora_hasar.ImprimirLinea(15, this.atributo_texto_hasar, " ", TiposDeEstacion.Revisar, ZonasDeLineasDeUsuario.Encabezado);
            }
            catch { }
            try
            {
                this.impresora_hasar.ImprimirLinea(15, this.atributo_texto_hasar, " ", TiposDeEstacion.Revisar, ZonasDeLineasDeUsuario.Encabezado);
            }
            catch { }
            try
            {
                this.impresora_hasar.ImprimirLinea(15, this.atributo_texto_hasar, " ", TiposDeEstacion.Revisar, ZonasDeLineasDeUsuario.Encabezado);
            }
            catch { }
            try
            {
                this.impresora_hasar.ImprimirLinea(15, this.atributo_texto_hasar, " ", TiposDeEstacion.Revisar, ZonasDeLineasDeUsuario.Encabezado);
            }
            catch { }
            try
            {
                this.impresora_hasar.ImprimirLinea(15, this.atributo_texto_hasar, " ", TiposDeEstacion.Revisar, ZonasDeLineasDeUsuario.Encabezado);
            }
            catch { }
            // The line number starts at 15 and grows by 11 before every header text line. With an
            // observation and a remito, for example, they go to 26 and 37, and an RG 5614 block
            // would continue at 48, 59 and so on. These calls have no try, so their failures
            // propagate.
            int Atributo = 15;
            if (!Utils.isNullorEmpty(documento.Observacion))
            {
                Atributo += 11;
                // Bold is turned off for this line only and then set back to true, whatever its
                // earlier value was.
                this.atributo_texto_hasar.Negrita = false;
                this.impresora_hasar.ImprimirLinea(Atributo, this.atributo_texto_hasar, documento.Observacion, TiposDeEstacion.Revisar, ZonasDeLineasDeUsuario.Encabezado);
                this.atributo_texto_hasar.Negrita = true;
            }
            if (!Utils.isNullorEmpty(documento.Remito))
            {
                Atributo += 11;
                this.atributo_texto_hasar.Negrita = false;
                this.atributo_texto_hasar.CentradoContinuo = false;
                string textoRemito = documento.Remito;
                // The prefix "Remito Nro. " is added only when the trimmed text does not already
                // start with it, so "123" prints as "Remito Nro. 123".
                if (!textoRemito.Trim().StartsWith("Remito Nro. "))
                {
                    textoRemito = "Remito Nro. " + documento.Remito;
                }
                this.impresora_hasar.ImprimirLinea(Atributo, this.atributo_texto_hasar, textoRemito, TiposDeEstacion.Revisar, ZonasDeLineasDeUsuario.Encabezado);
                this.atributo_texto_hasar.Negrita = true;
                this.atributo_texto_hasar.CentradoContinuo = true;
            }
            if (documento.Rg_5614)
            {
                Atributo += 11;
                this.atributo_texto_hasar.Negrita = false;
                this.atributo_texto_hasar.CentradoContinuo = false;
                this.impresora_hasar.ImprimirLinea(Atributo, this.atributo_texto_hasar, "IVA RG 5614 Reg De Simp Y Transp De Datos Fisc", TiposDeEstacion.Revisar, ZonasDeLineasDeUsuario.Encabezado);
                this.atributo_texto_hasar.Negrita = true;
                // Each tax line is its name plus a colon, padded right to 28 characters, then a
                // space, then the total in the system number format padded left to 11. That gives
                // 40 characters when both parts fit.
                foreach (TransparenciaFiscal27743 iDatosImpuestoTransparenciaFiscal in DocumentoNegocio.ObtenerImpuestosTransparenciaFiscal27743(documento))
                {
                    Atributo += 11;
                    this.impresora_hasar.ImprimirLinea(Atributo, this.atributo_texto_hasar, (iDatosImpuestoTransparenciaFiscal.Impuesto + ":").PadRight(28, ' ') + " " + iDatosImpuestoTransparenciaFiscal.Total.ToString(Configuracion.FormatoNumericoSistema).PadLeft(11, ' '), TiposDeEstacion.Revisar, ZonasDeLineasDeUsuario.Encabezado);
                }
            }
            // Only document types 0, 1, 2, 4 and 5 go on to items, adjustments, payments and
            // closing. Any other type returns here after the header lines, and this method does
            // not call CerrarDocumento for it.
            switch ((int)documento.Tipo_docum)
            {
                case 0:
                case 1:
                case 2:
                case 4:
                case 5:
                    break;
                default:
                    return;
            }
            // Prices are treated as net when IVA is itemised and as tax-included totals otherwise.
            // The same mode is passed to every item, discount and adjustment call.
            modoPrecio = ModosDePrecio.ModoPrecioBase;
            if (!documento.Iva_discriminado)
            {
                modoPrecio = ModosDePrecio.ModoPrecioTotal;
            }
            // Only type 1 with a document IVA of 0 turns IVA off. Each item's IVA and IVA_Valor
            // are then zeroed on the item objects themselves, so the change stays on the document
            // after this call.
            bool aplicaIva = true;
            if (documento.Tipo_docum == 1)
            {
                if ((documento.Iva == 0))
                {
                    aplicaIva = false;
                }
            }
            // codigoAnterior and descripcionAnterior remember the last item that printed, so a
            // zero-price item can reuse them.
            short numeroItem = 0;
            string codigoAnterior = string.Empty;
            string descripcionAnterior = string.Empty;
            using (List<DocumentoItem>.Enumerator enumeradorItems = documento.Items.GetEnumerator())
            {
                DocumentoItem item;
                while (enumeradorItems.MoveNext())
                {
                    item = enumeradorItems.Current;
                    numeroItem += 1;
                    object condicionIva = 0;
                    string codigo = "";
                    string descripcion = item.Descripcion;
                    decimal precio_unitario = item.Precio_unitario;
                    decimal coeficienteK = 0m;

                    // Without an explicit Codigo, the code is the description's first character
                    // followed by its length; "Tornillo" gives "T8". An empty description leaves
                    // an empty code.
                    if (!Utils.isNullorEmpty(item.Descripcion))
                    {
                        codigo = item.Descripcion[0].ToString() + item.Descripcion.Length.ToString();
                    }
                    if (!aplicaIva)
                    {
                        item.IVA = 0m;
                        item.IVA_Valor = 0m;
                    }
                    // An item is Gravado only when IVA applies and its rate is above zero.
                    // Zero-rate items, and every item of an IVA-free type 1 document, go as
                    // NoGravado.
                    if (aplicaIva && (item.IVA > 0))
                    {
                        condicionIva = CondicionesIVA.Gravado;
                    }
                    else
                    {
                        condicionIva = CondicionesIVA.NoGravado;
                    }
                    if (!(Utils.isNullorEmpty(item.Codigo)))
                    {
                        codigo = item.Codigo;
                    }
                    // With Imprime_unidad set on the sales point, the unit is prefixed, as in
                    // "[kg] Harina".
                    if ((this.punto_de_venta.Imprime_unidad) && (!Utils.isNullorEmpty(item.Unidad_medida)))
                    {
                        descripcion = "[" + item.Unidad_medida + "]" + " " + item.Descripcion;
                    }
                    try
                    {
                        EventoEstado("Imprimiendo Item #" + numeroItem.ToString() + ": " + item.Descripcion);
                        coeficienteK = 0m;
                        // precio_neto is used only to compute the internal-tax coefficient K;
                        // ImprimirItem still receives the unit price as given. In total-price mode
                        // the internal taxes are removed and IVA is backed out. For example, price
                        // 131, internal taxes 10 and IVA 21 give 121 × 100 / 121 = 100.
                        decimal precio_neto = precio_unitario;
                        if ((ModosDePrecio)modoPrecio == ModosDePrecio.ModoPrecioTotal)
                        {
                            decimal precioSinImpuestosInternos = precio_unitario - item.Impuestos_internos_neto;
                            precio_neto = (100m * precioSinImpuestosInternos) / (100m + item.IVA);
                        }
                        // K = 1 / (1 + internal taxes / net price), so in the example 10 / 100 =
                        // 0.1 gives K ≈ 0.909. With no internal taxes K stays 0. A net price of 0
                        // with internal taxes divides by zero, and the catch below turns that into
                        // the item error.
                        if ((item.Impuestos_internos_neto > 0))
                        {
                            decimal relacionImpuestosInternos = item.Impuestos_internos_neto / precio_neto;
                            coeficienteK = 1m / (1m + relacionImpuestosInternos);
                        }
                        // A zero-price item takes the code and description of the previously
                        // printed item when there is one; the first item keeps its own.
                        if ((item.Precio_unitario == 0))
                        {
                            if (!Utils.isNullorEmpty(codigoAnterior))
                            {
                                codigo = codigoAnterior;
                                descripcion = descripcionAnterior;
                            }
                        }
                        // Amounts are converted to double at this call, and every item is sent in
                        // sum mode with the K coefficient computed above.
                        this.impresora_hasar.ImprimirItem(descripcion, (double)item.Cantidad, (double)precio_unitario, (CondicionesIVA)condicionIva, (double)item.IVA, ModosDeMonto.ModoSumaMonto, ModosDeImpuestosInternos.IIVariableKIVA, (double)coeficienteK, ModosDeDisplay.DisplayNo, (ModosDePrecio)modoPrecio, codigo);
                        // These are remembered only after ImprimirItem succeeds.
                        codigoAnterior = codigo;
                        descripcionAnterior = descripcion;
                    }
                    catch (Exception exception)
                    {
                        // Any failure while pricing or printing the item is rethrown as a plain
                        // message with the description and the driver's text, which ends the
                        // document at this item.
                        string[] partesMensaje = new string[6];
                        partesMensaje[0] = "Error: ";
                        partesMensaje[1] = descripcion;
                        partesMensaje[2] = "Descripción en la que se produjo el error: ";
                        partesMensaje[3] = Environment.NewLine;
                        partesMensaje[4] = Environment.NewLine;
                        partesMensaje[5] = exception.Message;
                        throw DeltaException.GetException(string.Join("", partesMensaje));
                    }
                    // The loop moves to the next item when there is no item discount and the
                    // document has neither a discount nor a surcharge.
                    if (!(item.Descuento > 0) && !(documento.Descuento > 0) && !(documento.Recargo > 0))
                        continue;
                    // The item discount is its percentage of quantity × price, rounded to
                    // Decimales_n; 10% on 2 × 50 gives 10. It is printed at once against this
                    // item.
                    decimal descuentoItem = 0m;
                    if (item.Descuento > 0)
                    {
                        descuentoItem = Utils.redondear((item.Descuento * (item.Cantidad * precio_unitario)) / 100m, Configuracion.Parametros.Decimales_n, false);
                        this.impresora_hasar.ImprimirDescuentoItem(descripcion, (double)descuentoItem, ModosDeDisplay.DisplayNo, (ModosDePrecio)modoPrecio);
                    }
                    if (documento.Descuento > 0)
                    {
                        // The document discount is first turned into a percentage of Subtotal,
                        // rounded to Decimales_p. That percentage is applied to the item amount
                        // net of its own discount and rounded to Decimales_n. A discount of 20 on
                        // a subtotal of 200 is 10%, so an item of 90 after its discount adds 9
                        // under its IVA rate. Subtotal must be nonzero.
                        decimal descuentoItemGlobal = Utils.redondear((Utils.redondear((documento.Descuento * 100m) / documento.Subtotal, Configuracion.Parametros.Decimales_p, false) * ((item.Cantidad * precio_unitario) - descuentoItem)) / 100m, Configuracion.Parametros.Decimales_n, false);
                        if (!(ColItemsDescuento.ContainsKey((double)item.IVA)))
                        {
                            ColItemsDescuento.Add((double)item.IVA, 0.0);
                        }
                        ColItemsDescuento[(double)item.IVA] += (double)descuentoItemGlobal;
                    }
                    if (documento.Recargo > 0)
                    {
                        // The surcharge uses the same percentage method, but on the full item
                        // amount without subtracting the item discount.
                        decimal recargoItem = Utils.redondear((Utils.redondear((documento.Recargo * 100m) / documento.Subtotal, Configuracion.Parametros.Decimales_p, false) * (item.Cantidad * precio_unitario)) / 100m, Configuracion.Parametros.Decimales_n, false);
                        if (!(ColItemsRecargo.ContainsKey((double)item.IVA)))
                        {
                            ColItemsRecargo.Add((double)item.IVA, 0.0);
                        }
                        ColItemsRecargo[(double)item.IVA] += (double)recargoItem;
                    }
                }
            }
            // With IVA itemised, the document's own discount amount is printed. Otherwise the
            // per-rate shares from the loop are summed, so per-item rounding can make this total
            // differ slightly from documento.Descuento. Either way it prints as one negative
            // adjustment.
            if (documento.Descuento > 0)
            {
                double descuentoTotal = 0.0;
                if (documento.Iva_discriminado)
                {
                    descuentoTotal = (double)documento.Descuento;
                }
                else
                {
                    using (Dictionary<double, double>.KeyCollection.Enumerator enumeradorAlicuotas = ColItemsDescuento.Keys.GetEnumerator())
                    {
                        while (enumeradorAlicuotas.MoveNext())
                        {
                            double alicuota = enumeradorAlicuotas.Current;
                            descuentoTotal += ColItemsDescuento[alicuota];
                        }
                    }
                }
                this.impresora_hasar.ImprimirAjuste("Descuento", descuentoTotal, ModosDeDisplay.DisplayNo, (ModosDePrecio)modoPrecio, "", TiposDeAjustes.AjusteNeg);
            }
            // The surcharge follows the same rule and prints as one positive adjustment.
            if (documento.Recargo > 0)
            {
                double recargoTotal = 0.0;
                if (documento.Iva_discriminado)
                {
                    recargoTotal = (double)documento.Recargo;
                }
                else
                {
                    using (Dictionary<double, double>.KeyCollection.Enumerator enumeradorAlicuotas = ColItemsRecargo.Keys.GetEnumerator())
                    {
                        while (enumeradorAlicuotas.MoveNext())
                        {
                            double alicuota = enumeradorAlicuotas.Current;
                            recargoTotal += ColItemsRecargo[alicuota];
                        }
                    }
                }
                this.impresora_hasar.ImprimirAjuste("Recargo", recargoTotal, ModosDeDisplay.DisplayNo, (ModosDePrecio)modoPrecio, "", TiposDeAjustes.AjustePos);
            }
            // hayTributos becomes true only when a tributo of type 3, 4 or 5 is printed; it later
            // decides how a rounding difference is sent.
            bool hayTributos = false;
            // A failure while printing other taxes is passed on to the caller, so the document is
            // not closed without those taxes.
            if (documento.Tributos != null)
            {
                if (documento.Tributos.Count > 0)
                {
                    using (List<DocumentoTributo>.Enumerator enumeradorTributos = documento.Tributos.GetEnumerator())
                    {
                        while (enumeradorTributos.MoveNext())
                        {
                            DocumentoTributo tributo = enumeradorTributos.Current;
                            // Type 3 prints as an IIBB perception labelled with its percentage to
                            // two decimals, type 4 as an IVA perception and type 5 as another tax.
                            // Any other type is skipped.
                            switch (tributo.Tipo_tributo)
                            {
                                case 3:
                                    this.impresora_hasar.ImprimirOtrosTributos(TiposTributos.PercepcionIIBB, "Percepción " + tributo.Porcentaje.ToString("0.00") + "% IIBB", (double)tributo.Base, (double)tributo.Valor);
                                    hayTributos = true;
                                    break;
                                case 4:
                                    this.impresora_hasar.ImprimirOtrosTributos(TiposTributos.PercepcionIVA, "Perc. IVA 3337", (double)tributo.Base, (double)tributo.Valor);
                                    hayTributos = true;
                                    break;
                                case 5:
                                    this.impresora_hasar.ImprimirOtrosTributos(TiposTributos.OtrosTributos, "Imp. direcc. desus.in.", (double)tributo.Base, (double)tributo.Valor);
                                    hayTributos = true;
                                    break;
                            }
                        }
                    }
                }
            }
            try
            {
                // The printer subtotal is divided by 100 before it is compared with the document
                // total. The difference is kept positive, with its direction carried by subTipo. A
                // printer total of 100.30 against a document total of 100.00 gives 0.30 as a
                // negative adjustment.
                decimal subtotalImpresora = (decimal)(this.impresora_hasar.ImprimirSubtotal(ImpresionSubtotal.NoImprimirSubtotal, ModosDeDisplay.DisplayNo).Subtotal / 100.0);
                if (!(documento.Total == subtotalImpresora))
                {
                    TiposDeAjustes subTipo = TiposDeAjustes.AjusteNeg;
                    diferencia = 0m;
                    if (subtotalImpresora > documento.Total)
                    {
                        diferencia = (subtotalImpresora - documento.Total);
                    }
                    else
                    {
                        diferencia = (documento.Total - subtotalImpresora);
                        subTipo = TiposDeAjustes.AjustePos;
                    }
                    // A difference of exactly 0.05 is left as the printer computed it. Without
                    // other taxes, the difference prints as an adjustment. With other taxes, only
                    // a positive difference is sent, as an other-tax line with base 0, and a
                    // negative one is not corrected.
                    if ((diferencia != new decimal(5, 0, 0, false, (byte)2)))
                    {
                        if ((diferencia != new decimal(-5, 0, 0, false, (byte)2)))
                        {
                            if (!(hayTributos))
                            {
                                this.impresora_hasar.ImprimirAjuste("Ajuste", (double)diferencia, ModosDeDisplay.DisplayNo, (ModosDePrecio)modoPrecio, string.Empty, subTipo);
                            }
                            else if (subTipo == TiposDeAjustes.AjustePos)
                            {
                                this.impresora_hasar.ImprimirOtrosTributos(TiposTributos.OtrosTributos, "Ajuste", 0.0, (double)diferencia);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors in this step are only written to the log, so payments and closing still
                // go ahead.
                Configuracion.GrabarLogImpresora("-ERROR- MENSAJE DEL AFIP en Ajuste:" + exception.Message, false);
            }
            // Each payment is printed with its payment-method name and amount in Pagar mode; a
            // null or empty list sends none.
            if (documento.Pagos != null)
            {
                if (documento.Pagos.Count > 0)
                {
                    using (IEnumerator<DocumentoPago> enumeradorPagos = documento.Pagos.GetEnumerator())
                    {
                        while (enumeradorPagos.MoveNext())
                        {
                            DocumentoPago pago = enumeradorPagos.Current;
                            this.EventoEstado("Imprimiendo forma de pago: " + pago.Mediopago.Nombre);
                            this.impresora_hasar.ImprimirPago(pago.Mediopago.Nombre, (double)pago.Monto, ModosDePago.Pagar);
                        }
                    }
                }
            }
            this.EventoEstado("Cerrando documento");
            // The receipt number returned by CerrarDocumento is written to the document, and then
            // the letter and formatted number are logged.
            documento.Impreso = this.impresora_hasar.CerrarDocumento().NumeroComprobante;
            string[] partesLog = new string[5];
            partesLog[0] = "Documento impreso: [";
            partesLog[1] = documento.Letra;
            partesLog[2] = "-";
            partesLog[3] = documento.Impreso_formateado;
            partesLog[4] = "]";
            this.GrabarLogImpresora(string.Concat(partesLog), false);
        }

    }
}
