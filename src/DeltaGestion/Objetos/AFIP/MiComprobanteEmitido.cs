/*
 * Builds a flat, all-string record of one issued voucher from a Documento, with amounts rendered
 * to two decimals. The constructor that takes a Documento fills its own instance through
 * Documento2ComprobanteEmitido. That method can also allocate a fresh instance when called without
 * a target. All values are recomputed from the Documento on each call, and no state is kept beyond
 * the instance's own properties.
 */
using System;
using System.Web.Services.Protocols;

namespace DeltaGestion.Objetos.AFIP
{
    public class MiComprobanteEmitido
    {
        public MiComprobanteEmitido()
        {
        }

        /// <summary>
        /// Passes itself as the target, so the properties are filled in place and the returned
        /// reference is this same object.
        /// </summary>
        public MiComprobanteEmitido(Documento docu)
            : this()
        {
            MiComprobanteEmitido comprobante = this.Documento2ComprobanteEmitido(docu, this);
        }

        public String Fecha { get; set; }
        public String Tipo { get; set; }
        public String Punto_de_Venta { get; set; }
        public String Numero_Desde { get; set; }
        public String Numero_Hasta { get; set; }
        public String Cod_Autorizacion { get; set; }
        public String Tipo_Doc_Receptor { get; set; }
        public String Nro_Doc_Receptor { get; set; }
        public String Denominacion_Receptor { get; set; }
        public String Tipo_Cambio { get; set; }
        public String Moneda { get; set; }
        public String IVA_0 { get; set; }
        public String Imp_Neto_Gravado_IVA_0 { get; set; }
        public String IVA_2_5 { get; set; }
        public String Imp_Neto_Gravado_IVA_2_5 { get; set; }
        public String IVA_5 { get; set; }
        public String Imp_Neto_Gravado_IVA_5 { get; set; }
        public String IVA_10_5 { get; set; }
        public String Imp_Neto_Gravado_IVA_10_5 { get; set; }
        public String IVA_21 { get; set; }
        public String Imp_Neto_Gravado_IVA_21 { get; set; }
        public String IVA_27 { get; set; }
        public String Imp_Neto_Gravado_IVA_27 { get; set; }
        public String Imp_Neto_Gravado { get; set; }
        public String Imp_Neto_No_Gravado { get; set; }
        public String Imp_Op_Exentas { get; set; }
        public String Otros_Tributos { get; set; }
        public String IVA { get; set; }
        public String Imp_Total { get; set; }

        #region Metodos

        /// <summary>
        /// With a null second argument a new instance is created; otherwise the given instance has
        /// every property overwritten and is returned.
        /// </summary>
        public MiComprobanteEmitido Documento2ComprobanteEmitido(Documento docu,
            MiComprobanteEmitido comprobante_emitido = null)
        {
            if (comprobante_emitido == null)
                comprobante_emitido = new MiComprobanteEmitido();

            comprobante_emitido.Fecha = docu.Fecha.ToString(Utils.FORMATO_FECHA_DMA);
            comprobante_emitido.Tipo = docu.Codigo_Comprobante_AFIP.ToString();
            comprobante_emitido.Punto_de_Venta = docu.Punto_venta_numero.ToString();
            // Desde and Hasta both come from Impreso, so each record spans exactly one voucher
            // number.
            comprobante_emitido.Numero_Desde = docu.Impreso.ToString();
            comprobante_emitido.Numero_Hasta = comprobante_emitido.Numero_Desde;
            // This label survives unless the point of sale emits electronically and the CAE is
            // positive; a zero CAE on an electronic point still yields the label.
            comprobante_emitido.Cod_Autorizacion = "NO CORRESPONDE";

            if (docu.Punto_venta.Tipo_emision == (long)PuntoVenta.TipoEmision.Electronica)
            {
                if (docu.Cae > 0)
                    comprobante_emitido.Cod_Autorizacion = docu.Cae.ToString();
            }

            // Every branch of the inscription check below reassigns this field, so "99" never
            // reaches the result.
            comprobante_emitido.Tipo_Doc_Receptor = "99";
            // The CUIT of the linked Entidad wins; the copy stored on the document is used only
            // when the first is missing or not positive.
            long cuit = 0;
            if (docu.Entidad != null)
            {
                if (docu.Entidad.Cuit > 0)
                    cuit = docu.Entidad.Cuit;
            }
            if (cuit == 0)
            {
                if (docu.Entidad_cuit > 0)
                    cuit = docu.Entidad_cuit;
            }
            // Registered and exempt receivers get "CUIT" when a CUIT was resolved and the
            // exemption label when none was; any other inscription type gets the non-registered
            // label regardless of CUIT.
            if (docu.Entidad.Tipo_inscripcion == (sbyte)Configuracion._InscripcionTributariaID_AR.Responsable_Inscripto ||
                docu.Entidad.Tipo_inscripcion == (sbyte)Configuracion._InscripcionTributariaID_AR.Responsable_Exento)
            {
                if (cuit > 0)
                {
                    comprobante_emitido.Tipo_Doc_Receptor = "CUIT";
                }
                else
                {
                    comprobante_emitido.Tipo_Doc_Receptor = "IVA Liberado - Artículo 7º - Inciso H";
                }
            }
            else
            {
                comprobante_emitido.Tipo_Doc_Receptor = "IVA Responsable no Inscripto";
            }
            // This uses only Entidad_cuit, not the CUIT resolved above, so a CUIT present only on
            // Entidad still produces the eleven-nines placeholder.
            if (docu.Entidad_cuit > 0)
                comprobante_emitido.Nro_Doc_Receptor = docu.Entidad_cuit.ToString();
            else
                comprobante_emitido.Nro_Doc_Receptor = "99999999999";

            comprobante_emitido.Denominacion_Receptor = Utils.FormatearRSocial(docu.Entidad_rsocial, Constants.TAM_SOCIETI_ID, Constants.TAM_SOCIETI_NAME);
            // Exchange rate and currency are fixed, so every amount is reported in local currency
            // at rate 1.
            comprobante_emitido.Tipo_Cambio = "1";
            comprobante_emitido.Moneda = "PES";

            decimal neto_gravado = DeltaGestion.Negocio.DocumentoNegocio.ObtenerGravadoNeto(docu);
            decimal no_gravado = DeltaGestion.Negocio.DocumentoNegocio.CalcularNoGravadoNeto(docu);
            decimal iva = docu.Iva;
            decimal total = docu.Total;

            // Cleared first so that rates absent from Ivas come out blank rather than "0.00".
            comprobante_emitido.IVA_0 = "";
            comprobante_emitido.Imp_Neto_Gravado_IVA_0 = "";
            comprobante_emitido.IVA_2_5 = "";
            comprobante_emitido.Imp_Neto_Gravado_IVA_2_5 = "";
            comprobante_emitido.IVA_5 = "";
            comprobante_emitido.Imp_Neto_Gravado_IVA_5 = "";
            comprobante_emitido.IVA_10_5 = "";
            comprobante_emitido.Imp_Neto_Gravado_IVA_10_5 = "";
            comprobante_emitido.IVA_21 = "";
            comprobante_emitido.Imp_Neto_Gravado_IVA_21 = "";
            comprobante_emitido.IVA_27 = "";
            comprobante_emitido.Imp_Neto_Gravado_IVA_27 = "";

            if (docu.Ivas != null)
            {
                if (docu.Ivas.Count > 0)
                {
                    // Each entry is matched by exact percentage; rates other than the six listed
                    // are skipped, and a repeated rate overwrites the earlier entry's values.
                    foreach (IVA iva_aux in docu.Ivas)
                    {
                        if (iva_aux.Porcentaje.Equals(0m))
                        {
                            comprobante_emitido.IVA_0 = FormatearValor(iva_aux.Valor);
                            comprobante_emitido.Imp_Neto_Gravado_IVA_0 = FormatearValor(iva_aux.Base);
                        }
                        else if (iva_aux.Porcentaje.Equals(2.5m))
                        {
                            comprobante_emitido.IVA_2_5 = FormatearValor(iva_aux.Valor);
                            comprobante_emitido.Imp_Neto_Gravado_IVA_2_5 = FormatearValor(iva_aux.Base);
                        }
                        else if (iva_aux.Porcentaje.Equals(5m))
                        {
                            comprobante_emitido.IVA_5 = FormatearValor(iva_aux.Valor);
                            comprobante_emitido.Imp_Neto_Gravado_IVA_5 = FormatearValor(iva_aux.Base);
                        }
                        else if (iva_aux.Porcentaje.Equals(10.5m))
                        {
                            comprobante_emitido.IVA_10_5 = FormatearValor(iva_aux.Valor);
                            comprobante_emitido.Imp_Neto_Gravado_IVA_10_5 = FormatearValor(iva_aux.Base);
                        }
                        else if (iva_aux.Porcentaje.Equals(21))
                        {
                            comprobante_emitido.IVA_21 = FormatearValor(iva_aux.Valor);
                            comprobante_emitido.Imp_Neto_Gravado_IVA_21 = FormatearValor(iva_aux.Base);
                        }
                        else if (iva_aux.Porcentaje.Equals(27))
                        {
                            comprobante_emitido.IVA_27 = FormatearValor(iva_aux.Valor);
                            comprobante_emitido.Imp_Neto_Gravado_IVA_27 = FormatearValor(iva_aux.Base);
                        }
                    }
                }
            }

            decimal gravado = 0m;
            // Exact, case-sensitive comparison, so any letter other than "A" takes the non-A path.
            if (docu.Letra.Equals("A"))
            {
                if (docu.Ivas != null)
                {
                    // The net taxed amount is the sum of all IVA bases, including a 0% base; for
                    // example, bases 100 at 21% and 50 at 10.5% give "150.00".
                    foreach (IVA iva_aux in docu.Ivas)
                    {
                        gravado = (gravado + iva_aux.Base);
                    }
                }
            }
            if (docu.Letra.Equals("A"))
            {
                comprobante_emitido.Imp_Neto_Gravado = FormatearValor(gravado);
            }
            else
            {
                // For non-A letters the whole net amount from ObtenerGravadoNeto is reported as
                // non-taxed, replacing the value from CalcularNoGravadoNeto.
                comprobante_emitido.Imp_Neto_Gravado = "0";
                no_gravado = neto_gravado;
            }
            comprobante_emitido.Imp_Neto_No_Gravado = FormatearValor(no_gravado);
            // Exempt operations are always reported as "0".
            comprobante_emitido.Imp_Op_Exentas = "0";
            // Perceptions and internal taxes are merged; 12.5 plus 3 gives "15.50".
            comprobante_emitido.Otros_Tributos = FormatearValor(docu.Percepciones + docu.Impuestos_internos);
            comprobante_emitido.IVA = FormatearValor(iva);
            comprobante_emitido.Imp_Total = FormatearValor(total);

            return comprobante_emitido;
        }

        private String FormatearValor(decimal valor)
        {
            // "#0.00" keeps at least one integer digit, always prints two decimals and adds no
            // grouping, so 0.5 gives "0.50" and 1234.567 gives "1234.57". The decimal separator
            // comes from the provider returned by GetFormatoDefaultNumeros.
            return valor.ToString("#0.00", Utils.GetFormatoDefaultNumeros());
        }
        #endregion
    
        private static class Constants
        {
            // Receiver name: AFIP's 30-character field, kept whole.
            public const int TAM_SOCIETI_ID = 30;
            /// <summary>
            /// Passed as the third argument to FormatearRSocial, after the 30-character size.
            /// </summary>
            public const int TAM_SOCIETI_NAME = 100;
        }
    }
}
