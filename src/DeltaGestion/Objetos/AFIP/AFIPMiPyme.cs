/*
 * Asks the AFIP FCE MiPyME web service whether a customer must receive an electronic credit
 * invoice for a given amount and date. The constructor chooses the CUIT and endpoint from the
 * point of sale's test mode and applies proxy settings. It then sets the client URL and requests a
 * login ticket once. The resulting token, sign and CUIT are reused by every sujetoObligado call.
 * The order matters: es_prueba and fe_cuit must be set before ObtenerCredenciales runs, because
 * the ticket is requested with them.
 */
using System;
using System.Windows.Forms;

namespace DeltaGestion.Objetos.AFIP
{
    sealed class AFIPMiPyme
    {
        wsfecred.FECredService webserviceMiPyme;
        wsfecred.AuthRequestType credenciales;
        PuntoVenta punto_de_venta;
        //
        bool es_prueba;
        long fe_cuit;
        string fcemp_ws_url;

        /// <summary>Minimum payment term, in days from the issue date, of an FCE MiPyME invoice.</summary>
        public const int plazo_fw_pago = 30;

        public AFIPMiPyme(PuntoVenta pventa)
        {
            webserviceMiPyme = new wsfecred.FECredService();
            //
            fe_cuit = Configuracion.Parametros.Cuit;
            fcemp_ws_url = "https://serviciosjava.afip.gob.ar/wsmiPyME-FECredPorCBU/FECredService";
            //
            this.punto_de_venta = pventa;
            // In test mode both the represented CUIT and the endpoint switch together, so a test
            // ticket is never sent to the production service.
            if (punto_de_venta.Modo_prueba)
            {
                this.es_prueba = true;
                fe_cuit = Configuracion.Parametros.Cuit_prueba;
                fcemp_ws_url = "https://fwshomo.afip.gov.ar/wsmiPyME-FECredPorCBU/FECredService";
            }
            // Proxy settings are applied before the URL and credentials are set.
            Utils.SetearProxyWebService(webserviceMiPyme);
            // Setear URL a consumir correspondiente al WS
            webserviceMiPyme.Url = fcemp_ws_url;
            // A failure to get the ticket propagates out of the constructor, so no instance exists
            // without credentials.
            credenciales = ObtenerCredenciales();
        }

        /// <summary>
        /// Generar objeto con credenciales del ticket de acceso.
        /// </summary>
        /// <returns></returns>
        private wsfecred.AuthRequestType ObtenerCredenciales()
        {
            wsfecred.AuthRequestType salida = new wsfecred.AuthRequestType();
            //Genero el Ticket de Req. e instancio clases
            string path_ta = "WS_MiPymeV11";
            string this_service = string.Empty;

            if (this.es_prueba)
            {
                path_ta = "WS_MiPymeV11";
            }
            // The ticket is requested for the same CUIT that is later sent as cuitRepresentada, so
            // ticket and requests agree.
            LoginTicket objTicketAcceso = new LoginTicket(path_ta, this_service, this.es_prueba, string.Empty, fe_cuit);
            try
            {
                objTicketAcceso.ObtenerLogin();
            }
            catch (Exception ex)
            {
                // The error is logged before it is rethrown to the constructor.
                Utils.EscribeLogException(ex, "Obtener Ticket");
                throw ex;
            }
            salida.token = objTicketAcceso.Token;
            salida.sign = objTicketAcceso.Sign;
            salida.cuitRepresentada = fe_cuit;
            return salida;
        }

        /// <summary>
        /// Returns true only when the service answers obligado S and gives a positive montoDesde
        /// that the invoice amount reaches. For example, with montoDesde 500000, an invoice of
        /// 600000 gives true and one of 400000 gives false. An answer of N gives false whatever the
        /// amount.
        /// </summary>
        public bool sujetoObligado(long cuit_cliente, decimal monto_factura, DateTime fecha_factura)
        {
            try
            {
                bool sujeto_obligado = false;
                wsfecred.ConsultarMontoObligadoRecepcionReturnType respuesta;
                respuesta = webserviceMiPyme.consultarMontoObligadoRecepcion(credenciales, cuit_cliente, fecha_factura);
                if (respuesta.obligado == wsfecred.consultarMontoObligadoRecepcionReturnTypeObligado.S)
                {
                    sujeto_obligado = false;
                    if (respuesta.montoDesdeSpecified)
                    {
                        if (respuesta.montoDesde > 0)
                        {
                            if (monto_factura >= respuesta.montoDesde)
                            {
                                sujeto_obligado = true;
                            }
                        }
                    }
                }

                return sujeto_obligado;
            }
            catch (Exception ex)
            {
                // Every failure, service errors included, surfaces as a plain Exception whose
                // message carries the original one.
                throw new Exception("Error de acceso a AFIP Mi Pyme. Detalle: " + ex.Message);
            }
        }
    }
}
