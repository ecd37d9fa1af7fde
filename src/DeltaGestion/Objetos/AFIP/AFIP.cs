/*
 * Talks to AFIP's electronic invoicing web service for one point of sale. The constructor points
 * the service client at the production or homologation endpoint, configures the proxy and logs in
 * through LoginTicket. It keeps the resulting token, sign and CUIT in credenciales, which every
 * later call reuses. AutorizarDocumentos asks obtenerUltimoImpreso for the last authorised number,
 * builds the request detail with ArmarDetalle and writes the CAE or the rejection reasons back
 * into each Documento. consultarDocumento reads an already authorised voucher back into a
 * document, while progress text goes out through NuevoEstado and finished documents through
 * DocumentoProcesado.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography;
using DeltaGestion.wsfev1;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace DeltaGestion.Objetos.AFIP
{
    class AFIP
    {
        public delegate void DelegadoDocumento(Documento documento);
        public delegate void DelegadoNuevoEstado(string estado);

        /// <summary>
        /// Raised by AutorizarDocumentos once per document, after its outcome is written, whether
        /// it was authorised or rejected.
        /// </summary>
        public event DelegadoDocumento DocumentoProcesado;
        /// <summary>
        /// Carries progress text; when no handler is attached, Emitir_NuevoEstado sends nothing.
        /// </summary>
        public event DelegadoNuevoEstado NuevoEstado;

        /// <summary>
        /// Its Url and proxy are set in the constructor before any call is made through it.
        /// </summary>
        private Service WebServiceAFIP;
        /// <summary>
        /// Obtained once in the constructor and passed unchanged to every service call in this
        /// class.
        /// </summary>
        private FEAuthRequest credenciales;
        /// <summary>
        /// Supplies the number sent in every request, plus the flags that choose test mode and the
        /// certificate source.
        /// </summary>
        private PuntoVenta punto_de_venta;

        /// <summary>
        /// Stays false unless the point of sale is in test mode; it then follows the modo_pruebas
        /// setting and is passed on to LoginTicket.
        /// </summary>
        private Boolean es_prueba;

        #region Esto se va usar si el modo de prueba esta activado

        /// <summary>
        /// Issuer CUIT sent with the credentials: the configured company CUIT, or the AfipCuit
        /// setting in test mode.
        /// </summary>
        private long fe_cuit;

        #endregion

        private string fe_ws_url;

        /// <summary>
        /// The endpoint and proxy must be set before ObtenerCredenciales runs. A failed login
        /// throws out of the constructor, so no instance is returned.
        /// </summary>
        public AFIP(PuntoVenta pventa, DelegadoNuevoEstado evento = null)
        {
            this.WebServiceAFIP = new Service();
            this.fe_cuit = Configuracion.Parametros.Cuit;
            this.fe_ws_url = "https://servicios1.afip.gov.ar/wsfev1/service.asmx";
            this.punto_de_venta = pventa;

            if (evento != null)
            {
                this.NuevoEstado = evento;
            }

            // Test mode replaces both the issuer CUIT and the endpoint with the homologation ones.
            if (punto_de_venta.Modo_prueba)
            {
                es_prueba = Properties.Settings.Default.modo_pruebas;
                fe_cuit = Properties.Settings.Default.AfipCuit;
                fe_ws_url = "https://wswhomo.afip.gov.ar/wsfev1/service.asmx";
            }

            Utils.SetearProxyWebService(this.WebServiceAFIP, Properties.Settings.Default.UrlProxyServidorWeb);
            this.WebServiceAFIP.Url = this.fe_ws_url;

            credenciales = this.ObtenerCredenciales();
        }

        private static bool AlwaysGoodCertificate(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors policyErrors)
        {
            return policyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Builds a login ticket for the wsfe service from the mode, certificate value and CUIT,
        /// then requests it. Token and Sign are copied, together with fe_cuit, into the header
        /// object that every request carries.
        /// </summary>
        private DeltaGestion.wsfev1.FEAuthRequest ObtenerCredenciales()
        {
            String url = "https://wsaa.afip.gov.ar/ws/services/LoginCms";
            String cert = string.Empty;

            if (this.es_prueba)
            {
                url = "https://wsaa.afip.gov.ar/ws/services/LoginCms";
                cert = string.Empty;
            }
            else if (!this.es_prueba)
            {
                //Usa los certificados propios
                if (punto_de_venta.Usa_certificado_propio)
                {
                    if (punto_de_venta.Certificado_afip_p12 != null)
                    {
                        CertificadosX509Lib.ObtieneCertificadoDesdeBuffer(punto_de_venta.Certificado_afip_p12);
                    }
                }
            }

            LoginTicket ticket = new DeltaGestion.Objetos.AFIP.LoginTicket(url, "wsfe", this.es_prueba, cert, this.fe_cuit);

            try
            {
                ticket.ObtenerLogin();
            }
            catch (Exception e)
            {
                // The failure is logged here and then rethrown, which makes the constructor fail.
                Utils.DeboGrabarEnMiLog(e, "Error en ObtenerLogin");
                throw e;
            }

            DeltaGestion.wsfev1.FEAuthRequest credenciales = new FEAuthRequest()
            {
                Token = ticket.Token,
                Sign = ticket.Sign,
                Cuit = this.fe_cuit,
            };

            return credenciales;
        }

        /// <summary>
        /// Builds a temporary Documento only to derive the AFIP voucher code from the point of
        /// sale, type, letter and regime, then delegates to the code-based overload.
        /// </summary>
        public int obtenerUltimoImpreso(PuntoVenta pventa, Documento.TipoDocum TipoDocumento, string Letra, Documento.RegimenDocumento regimen = Documento.RegimenDocumento.Normal)
        {
            Documento doc = new Documento()
            {
                Punto_venta = pventa,
                Tipo_docum = (short)TipoDocumento,
                Letra = Letra,
            };
            doc.Regimen = regimen;

            return this.obtenerUltimoImpreso((Documento.CodigoAFIP)doc.Codigo_Comprobante_AFIP);
        }

        /// <summary>
        /// Returns the last number AFIP authorised for this point of sale and voucher code. Throws
        /// when either the point of sale number or the code is not positive.
        /// </summary>
        public int obtenerUltimoImpreso(Documento.CodigoAFIP tipoComprobante)
        {
            if (punto_de_venta.Numero > 0)
            {
                if (tipoComprobante > 0)
                {
                    // Status reporting is best effort here: an exception thrown by a handler does
                    // not stop the query.
                    try
                    {
                        Emitir_NuevoEstado("Obteniendo último impreso en AFIP...");
                    }
                    catch { }

                    try
                    {
                        FERecuperaLastCbteResponse Response = WebServiceAFIP.FECompUltimoAutorizado(credenciales, Convert.ToInt32(punto_de_venta.Numero), (int)tipoComprobante);

                        // Only the first error is inspected; an empty message counts as no error,
                        // and the number is returned.
                        if (Response.Errors != null)
                        {
                            if (Response.Errors[0].Msg != "")
                            {
                                throw new Exception(Response.Errors[0].Msg);
                            }
                        }

                        // A result of 0 leads AutorizarDocumentos to use 1 as the next number.
                        return Response.CbteNro;
                    }
                    catch (Exception e)
                    {
                        Utils.DeboGrabarEnMiLog(e, "Error en FECompUltimoAutorizado");
                        throw e;
                    }
                }
            }

            throw new Exception("No se está enviando un códigodel tipo de comprobante válido, ó no tiene puesto cargado un número de punto de venta");
        }

        /// <summary>
        /// VAT conditions of the receiver that AFIP accepts for the voucher class (empty: every
        /// class), each as "Id - Descripción".
        /// </summary>
        public System.Collections.Generic.List<string> obtenerCondicionesIVAReceptor(string clase_comprobante)
        {
            // Follows the same error rule as the other queries: the first error only counts when
            // its message is non-empty.
            CondicionIvaReceptorResponse Response = WebServiceAFIP.FEParamGetCondicionIvaReceptor(credenciales, clase_comprobante);
            if (Response.Errors != null && Response.Errors[0].Msg != "")
                throw new Exception(Response.Errors[0].Msg);

            System.Collections.Generic.List<string> condiciones = new System.Collections.Generic.List<string>();
            // A null result gives an empty list rather than an error.
            if (Response.ResultGet != null)
                foreach (CondicionIvaReceptor condicion in Response.ResultGet)
                    condiciones.Add(condicion.Id.ToString() + " - " + condicion.Desc);
            return condiciones;
        }

        /// <summary>
        /// Requests a CAE for each document, numbered after the last one AFIP authorised for its
        /// type. An authorised document gets its number, CAE and CAE due date; a rejected one its
        /// reasons in Motivo_rechazo_autorizacion. DocumentoProcesado is raised for every document;
        /// a rejection throws when lanzarExcepcionRechazo.
        /// </summary>
        public void AutorizarDocumentos(System.Collections.Generic.List<Documento> documentos, bool lanzarExcepcionRechazo, bool notificaCAE)
        {
            // Documents are sent one request each, in list order. If a later one throws, the
            // earlier ones keep the CAE already written into them.
            foreach (Documento docu in documentos)
            {
                Emitir_NuevoEstado("Solicitando CAE en AFIP...");
                // The next number is the last authorised number plus one, e.g. 41 + 1 = 42. It is
                // queried per document, so a second document of the same type follows the one just
                // authorised.
                int numero = obtenerUltimoImpreso((Documento.CodigoAFIP)docu.Codigo_Comprobante_AFIP) + 1;
                FECAEResponse Response = WebServiceAFIP.FECAESolicitar(credenciales, new FECAERequest()
                {
                    FeCabReq = new FECAECabRequest() { CantReg = 1, PtoVta = punto_de_venta.Numero, CbteTipo = docu.Codigo_Comprobante_AFIP },
                    FeDetReq = new FECAEDetRequest[] { ArmarDetalle(docu, numero) },
                });

                // Only the first detail is read, matching the single record sent with CantReg = 1.
                FECAEDetResponse det = (Response.FeDetResp != null && Response.FeDetResp.Length > 0) ? Response.FeDetResp[0] : null;
                string motivo = string.Empty;
                // A document counts as authorised only when the result is "A" and the CAE is
                // non-empty; anything else goes to the rejection branch.
                if (det != null && det.Resultado == "A" && !string.IsNullOrEmpty(det.CAE))
                {
                    docu.Impreso = numero;
                    docu.Cae_vto = DateTime.ParseExact(det.CAEFchVto, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                    // Convert.ToInt64 throws if the CAE text is not numeric.
                    docu.Cae = Convert.ToInt64(det.CAE);
                    if (notificaCAE)
                        Emitir_NuevoEstado("CAE obtenido: " + det.CAE);
                }
                else
                {
                    // Header errors come first, then detail observations, each written as "code -
                    // message" on its own line.
                    if (Response.Errors != null)
                        foreach (Err err in Response.Errors)
                            motivo += err.Code.ToString() + " - " + err.Msg + Environment.NewLine;
                    if (det != null && det.Observaciones != null)
                        foreach (Obs obs in det.Observaciones)
                            motivo += obs.Code.ToString() + " - " + obs.Msg + Environment.NewLine;
                    docu.Motivo_rechazo_autorizacion = motivo;
                }

                // Raised before the possible exception, so the handler also sees rejected
                // documents.
                if (DocumentoProcesado != null)
                    DocumentoProcesado(docu);

                // A rejection with no errors and no observations leaves motivo empty, so no
                // exception is thrown for it even when lanzarExcepcionRechazo is set.
                if (motivo != string.Empty && lanzarExcepcionRechazo)
                    throw new Exception("AFIP rechazó el comprobante:" + Environment.NewLine + motivo);
            }
        }

        /// <summary>Voucher detail of the CAE request: receiver, amounts, VAT rates, taxes and related voucher.</summary>
        private FECAEDetRequest ArmarDetalle(Documento docu, int numero)
        {
            const string formato = "yyyyMMdd";
            // Concepto defaults to Producto. DocTipo depends on the CUIT: 0 or less gives 99 with
            // DocNro 0, above 9999999999 (e.g. 30000000000) gives 80, and otherwise 96. Amounts
            // are rounded to 2 decimals and the rate is fixed at 1.
            FECAEDetRequest det = new FECAEDetRequest()
            {
                Concepto = docu.Concepto_AFIP_FE > 0 ? docu.Concepto_AFIP_FE : (int)Documento.ConceptoAFIP.Producto,
                DocTipo = docu.Entidad_cuit <= 0 ? 99 : (docu.Entidad_cuit > 9999999999L ? 80 : 96),
                DocNro = docu.Entidad_cuit > 0 ? docu.Entidad_cuit : 0,
                CbteDesde = numero,
                CbteHasta = numero,
                CbteFch = docu.Fecha.ToString(formato),
                ImpTotal = (double)Utils.redondear(docu.Total, 2),
                ImpTotConc = (double)Utils.redondear(docu.No_gravado, 2),
                ImpOpEx = (double)Utils.redondear(docu.Exento, 2),
                MonId = "PES",
                MonCotiz = 1,
            };
            // Service dates and the payment due date are sent only for concepts other than
            // Producto.
            if (det.Concepto != (int)Documento.ConceptoAFIP.Producto)
            {
                det.FchServDesde = docu.Servicio_desde.ToString(formato);
                det.FchServHasta = docu.Servicio_hasta.ToString(formato);
                det.FchVtoPago = docu.Servicio_vto.ToString(formato);
            }
            // For this regime the payment due date is Vencimiento, overriding any service due date
            // set above. The CBU is added as optional item 2101 only when present.
            if (docu.Regimen == Documento.RegimenDocumento.MiPyME_FCE)
            {
                det.FchVtoPago = docu.Vencimiento.ToString(formato);
                if (!string.IsNullOrEmpty(docu.Cbu_informado))
                    det.Opcionales = new Opcional[] { new Opcional() { Id = "2101", Valor = docu.Cbu_informado } };
            }

            // Taxes: the document's tax lines, or its perceptions as one other-perception line.
            System.Collections.Generic.List<Tributo> tributos = new System.Collections.Generic.List<Tributo>();
            // Explicit tax lines take precedence; the perceptions total is used only when there
            // are none.
            if (docu.Tributos != null && docu.Tributos.Count > 0)
            {
                foreach (DocumentoTributo t in docu.Tributos)
                    tributos.Add(new Tributo() { Id = CodigoTributoAFIP(t.Tipo_tributo), Desc = t.Nombre, BaseImp = (double)Utils.redondear(t.Base, 2), Alic = (double)t.Porcentaje, Importe = (double)Utils.redondear(t.Valor, 2) });
            }
            else if (docu.Percepciones != 0)
            {
                // The base is the total minus perceptions, e.g. a total of 121.00 with 1.00 in
                // perceptions gives a base of 120.00.
                tributos.Add(new Tributo() { Id = 9, Desc = "Percepciones", BaseImp = (double)Utils.redondear(docu.Total - docu.Percepciones, 2), Importe = (double)Utils.redondear(docu.Percepciones, 2) });
            }
            // ImpTrib sums the already rounded line amounts, so it matches the lines sent.
            double imp_trib = 0;
            foreach (Tributo t in tributos) imp_trib += t.Importe;
            det.ImpTrib = Math.Round(imp_trib, 2);
            if (tributos.Count > 0) det.Tributos = tributos.ToArray();

            // Letter C carries no VAT: everything not untaxed, exempt or tax is net.
            if (docu.Letra == "C" || docu.Ivas == null || docu.Ivas.Count == 0)
            {
                // Example: total 100, untaxed 10, exempt 5 and taxes 2 give a net of 83.
                det.ImpNeto = Math.Round(det.ImpTotal - det.ImpTotConc - det.ImpOpEx - det.ImpTrib, 2);
            }
            else
            {
                System.Collections.Generic.List<AlicIva> alicuotas = new System.Collections.Generic.List<AlicIva>();
                foreach (IVA iva in docu.Ivas)
                {
                    // Each percentage is mapped to its AFIP code through
                    // PorcentajeIVA_CodigoIVA_AFIP.
                    alicuotas.Add(new AlicIva() { Id = (int)Documento.PorcentajeIVA_CodigoIVA_AFIP[iva.Porcentaje], BaseImp = (double)Utils.redondear(iva.Base, 2), Importe = (double)Utils.redondear(iva.Valor, 2) });
                    // Net and VAT accumulate the rounded values just added, so the totals equal
                    // the sum of the lines.
                    det.ImpNeto += alicuotas[alicuotas.Count - 1].BaseImp;
                    det.ImpIVA += alicuotas[alicuotas.Count - 1].Importe;
                }
                det.ImpNeto = Math.Round(det.ImpNeto, 2);
                det.ImpIVA = Math.Round(det.ImpIVA, 2);
                det.Iva = alicuotas.ToArray();
            }

            // Credit and debit notes name the voucher they adjust.
            if (docu.Id_documento_padre > 0 &&
                (docu.Tipo_docum == (short)Documento.TipoDocum.NotaCredito || docu.Tipo_docum == (short)Documento.TipoDocum.NotaDebito))
            {
                // Loads the parent document; it is referenced only when it has a printed number.
                Documento padre = new Documento(docu.Id_documento_padre, true);
                if (padre.Impreso > 0)
                    det.CbtesAsoc = new CbteAsoc[] { new CbteAsoc() { Tipo = padre.Codigo_Comprobante_AFIP, PtoVta = padre.Punto_venta_numero, Nro = padre.Impreso } };
            }
            return det;
        }

        /// <summary>AFIP tax code of a document tax type.</summary>
        private static short CodigoTributoAFIP(short tipo_tributo)
        {
            // Each listed tax type maps to a fixed code; any other type, including unknown ones,
            // gives 99.
            switch (tipo_tributo)
            {
                case (short)DocumentoTributo.TipoTributo.ImpuestosInternos: return 4;
                case (short)DocumentoTributo.TipoTributo.PercepcionIVA: return 6;
                case (short)DocumentoTributo.TipoTributo.PercepcionIIBB: return 7;
                case (short)DocumentoTributo.tipo_tributo.percepcion_imp_munic: return 8;
                case (short)DocumentoTributo.TipoTributo.PercepcionGanancias: return 9;
                default: return 99;
            }
        }

        /// <summary>
        /// Fills the document (type, letter, point of sale and number already set) with what AFIP
        /// authorised for it: CAE and its due date, date, receiver and amounts. The PDF, when
        /// asked for, is made by the caller once the document is saved.
        /// </summary>
        public void consultarDocumento(Documento docu, bool genera_pdf)
        {
            // Expects the type, point of sale and number to be set already, since they identify
            // the voucher being queried.
            Emitir_NuevoEstado("Consultando comprobante en AFIP...");
            FECompConsultaResponse Response = WebServiceAFIP.FECompConsultar(credenciales, new FECompConsultaReq()
            {
                CbteTipo = docu.Codigo_Comprobante_AFIP,
                CbteNro = docu.Impreso,
                PtoVta = docu.Punto_venta.Numero,
            });
            if (Response.Errors != null && Response.Errors[0].Msg != "")
                throw new Exception(Response.Errors[0].Msg);

            FECompConsResponse cbte = Response.ResultGet;
            // With no result, or no authorisation code, the document is left untouched.
            if (cbte == null || string.IsNullOrEmpty(cbte.CodAutorizacion))
                return;

            System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.InvariantCulture;
            // Dates arrive as yyyyMMdd text and are parsed with the invariant culture.
            docu.Fecha = DateTime.ParseExact(cbte.CbteFch, "yyyyMMdd", ci);
            if (!string.IsNullOrEmpty(cbte.FchVto))
                docu.Cae_vto = DateTime.ParseExact(cbte.FchVto, "yyyyMMdd", ci);
            docu.Concepto_AFIP_FE = (short)cbte.Concepto;
            docu.Entidad_cuit = cbte.DocNro;
            docu.No_gravado = (decimal)cbte.ImpTotConc;
            docu.Exento = (decimal)cbte.ImpOpEx;
            // The net amount fills both Gravado and Subtotal_neto, and the whole tax total goes
            // into Percepciones.
            docu.Gravado = (decimal)cbte.ImpNeto;
            docu.Subtotal_neto = (decimal)cbte.ImpNeto;
            docu.Iva = (decimal)cbte.ImpIVA;
            docu.Percepciones = (decimal)cbte.ImpTrib;
            docu.Total = (decimal)cbte.ImpTotal;
            docu.Cae = Convert.ToInt64(cbte.CodAutorizacion);
        }

        private void Emitir_NuevoEstado(string estado)
        {
            if (this.NuevoEstado != null)
            {
                NuevoEstado(estado);
            }
        }
    }
}
