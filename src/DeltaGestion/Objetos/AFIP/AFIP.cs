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

        public event DelegadoDocumento DocumentoProcesado;
        public event DelegadoNuevoEstado NuevoEstado;

        private Service WebServiceAFIP;
        private FEAuthRequest credenciales;
        private PuntoVenta punto_de_venta;

        private Boolean es_prueba;

        #region Esto se va usar si el modo de prueba esta activado

        private long fe_cuit;

        #endregion

        private string fe_ws_url;

        /// <summary>
        /// Credentials are requested here, so building an instance performs a network login and
        /// throws if it fails.
        /// </summary>
        public AFIP(PuntoVenta pventa, DelegadoNuevoEstado evento = null)
        {
            this.WebServiceAFIP = new Service();
            this.fe_cuit = Configuracion.Parametros.Cuit;
            this.fe_ws_url = "https://servicios1.afip.gov.ar/wsfev1/service.asmx";
            this.punto_de_venta = pventa;

            // A handler passed in replaces any handler already attached to NuevoEstado.
            if (evento != null)
            {
                this.NuevoEstado = evento;
            }

            // Only in test mode are es_prueba and the CUIT taken from settings; otherwise
            // es_prueba stays false and the configured CUIT is used.
            if (punto_de_venta.Modo_prueba)
            {
                es_prueba = Properties.Settings.Default.modo_pruebas;
                fe_cuit = Properties.Settings.Default.AfipCuit;
                fe_ws_url = "https://wswhomo.afip.gov.ar/wsfev1/service.asmx";
            }

            // The proxy is set before the URL, and both must be set before ObtenerCredenciales
            // runs, because that call depends on the chosen mode.
            Utils.SetearProxyWebService(this.WebServiceAFIP, Properties.Settings.Default.UrlProxyServidorWeb);
            this.WebServiceAFIP.Url = this.fe_ws_url;

            credenciales = this.ObtenerCredenciales();
        }

        /// <summary>
        /// Despite its name, this accepts a certificate only when the TLS check reported no policy
        /// errors.
        /// </summary>
        private static bool AlwaysGoodCertificate(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors policyErrors)
        {
            return policyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        private DeltaGestion.wsfev1.FEAuthRequest ObtenerCredenciales()
        {
            String url = "https://wsaa.afip.gov.ar/ws/services/LoginCms";
            String cert = string.Empty;

            // In both branches cert ends up empty, so LoginTicket always receives an empty
            // certificate string from this method.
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
                        // The certificate returned here is discarded; it does not reach
                        // LoginTicket.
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
                Utils.DeboGrabarEnMiLog(e, "Error en ObtenerLogin");
                // Rethrowing with "throw e" resets the stack trace to this line after logging.
                throw e;
            }

            // Token and Sign come from the ticket, and Cuit from the mode chosen in the
            // constructor.
            DeltaGestion.wsfev1.FEAuthRequest credenciales = new FEAuthRequest()
            {
                Token = ticket.Token,
                Sign = ticket.Sign,
                Cuit = this.fe_cuit,
            };

            return credenciales;
        }

        public int obtenerUltimoImpreso(PuntoVenta pventa, Documento.TipoDocum TipoDocumento, string Letra, Documento.RegimenDocumento regimen = Documento.RegimenDocumento.Normal)
        {
            Documento doc = new Documento()
            {
                Punto_venta = pventa,
                Tipo_docum = (short)TipoDocumento,
                Letra = Letra,
            };
            // Regimen is set before Codigo_Comprobante_AFIP is read, since the code may depend on
            // it.
            doc.Regimen = regimen;

            return this.obtenerUltimoImpreso((Documento.CodigoAFIP)doc.Codigo_Comprobante_AFIP);
        }

        public int obtenerUltimoImpreso(Documento.CodigoAFIP tipoComprobante)
        {
            // A point-of-sale number of zero or less, or a voucher type code of zero or less,
            // falls through to the exception at the end.
            if (punto_de_venta.Numero > 0)
            {
                if (tipoComprobante > 0)
                {
                    try
                    {
                        // Status reporting must never interrupt the query, so handler exceptions
                        // are swallowed.
                        Emitir_NuevoEstado("Obteniendo último impreso en AFIP...");
                    }
                    catch { }

                    try
                    {
                        FERecuperaLastCbteResponse Response = WebServiceAFIP.FECompUltimoAutorizado(credenciales, Convert.ToInt32(punto_de_venta.Numero), (int)tipoComprobante);

                        // Only the first error is checked; an empty message is treated as success
                        // and CbteNro is returned.
                        if (Response.Errors != null)
                        {
                            if (Response.Errors[0].Msg != "")
                            {
                                throw new Exception(Response.Errors[0].Msg);
                            }
                        }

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
            CondicionIvaReceptorResponse Response = WebServiceAFIP.FEParamGetCondicionIvaReceptor(credenciales, clase_comprobante);
            if (Response.Errors != null && Response.Errors[0].Msg != "")
                throw new Exception(Response.Errors[0].Msg);

            System.Collections.Generic.List<string> condiciones = new System.Collections.Generic.List<string>();
            if (Response.ResultGet != null)
                foreach (CondicionIvaReceptor condicion in Response.ResultGet)
                    condiciones.Add(condicion.Id.ToString() + " - " + condicion.Desc);
            return condiciones;
        }

        /// <summary>
        /// Fills the document (type, letter, point of sale and number already set) with what AFIP
        /// authorised for it: CAE and its due date, date, receiver and amounts. The PDF, when
        /// asked for, is made by the caller once the document is saved.
        /// </summary>
        public void consultarDocumento(Documento docu, bool genera_pdf)
        {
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
            if (cbte == null || string.IsNullOrEmpty(cbte.CodAutorizacion))
                return;

            System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.InvariantCulture;
            docu.Fecha = DateTime.ParseExact(cbte.CbteFch, "yyyyMMdd", ci);
            if (!string.IsNullOrEmpty(cbte.FchVto))
                docu.Cae_vto = DateTime.ParseExact(cbte.FchVto, "yyyyMMdd", ci);
            docu.Concepto_AFIP_FE = (short)cbte.Concepto;
            docu.Entidad_cuit = cbte.DocNro;
            docu.No_gravado = (decimal)cbte.ImpTotConc;
            docu.Exento = (decimal)cbte.ImpOpEx;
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
