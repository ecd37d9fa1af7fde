using System;
using System.Text;
using System.Xml;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;

namespace DeltaGestion.Objetos.AFIP
{
    /// <summary> 
    /// Se utiliza para crear y procesar el LoginTicketRequest y LoginTicketResponse
    /// </summary> 

    internal sealed class LoginTicket //sealed tipo de clase que no puede ser usada como clase base.
    {
        public uint UniqueId;
        public DateTime GenerationTime;
        public DateTime ExpirationTime;
        public string Service;
        public string Sign;
        public string Token;
        private string Webservice;
        private Boolean ModoPrueba;
        private string RutaCertificado;
        private Int64 Cuit;
        public XmlDocument XmlLoginTicketRequest;
        public XmlDocument XmlLoginTicketResponse;
        private string PasswordCertificado;
        private string URLWebService;
        public string XmlStrLoginTicketRequestTemplate;
        private static UInt32 _globalUniqueID;

        /// <summary>
        /// clase para login en los servicios de AFIP
        /// </summary>
        /// <param name="argPasswordCert"> Password del certificado</param>
        /// <param name="webservice">Webservice a utilizar</param>
        /// <param name="modoPrueba">Modo de prueba (si es VERDADERO, utiliza la URL de homologación, caso contrario la de producción)</param>
        /// <param name="ruta_cert">Ruta donde se encuentra el Certificado (.p12/.pfx)</param>
        /// <param name="fe_cuit">CUIT a utilizar</param>
        public LoginTicket(string argPasswordCert, string webservice, Boolean modoPrueba, string ruta_cert, Int64 fe_cuit)
        {
            RutaCertificado = String.Empty;

            Webservice = String.Empty;



            // The empty nodes are filled in by ObtenerLogin; the XPath lookups there depend on
            // these element names.
            XmlStrLoginTicketRequestTemplate =
              "<loginTicketRequest>" +
              "<header>" +
              "<uniqueId></uniqueId>" +
              "<generationTime></generationTime>" +
              "<expirationTime></expirationTime>" +

              "</header>" +
              "<service></service>" +
              "</loginTicketRequest>";


            URLWebService = "https://wsaa.afip.gov.ar/ws/services/LoginCms";
            if (modoPrueba)
            {
                URLWebService = "https://wsaahomo.afip.gov.ar/ws/services/LoginCms";
                ModoPrueba = true;
            }
            else if (!String.IsNullOrEmpty(ruta_cert))
            {
                RutaCertificado = ruta_cert;
            }

            PasswordCertificado = argPasswordCert;
            Webservice = webservice;
            Cuit = fe_cuit;
        }

        public void ObtenerLogin()
        {
            Boolean LoginOK = false;

            try
            {
                // Looks up a stored ticket for this CUIT, web service and mode; an empty ticket
                // string is passed because only the lookup is wanted here.
                TicketAFIP tkn = new TicketAFIP(Cuit, Webservice, this.ModoPrueba, String.Empty);
                if (tkn.Id > 0)
                {
                    XmlLoginTicketResponse = new XmlDocument();
                    XmlLoginTicketResponse.LoadXml(tkn.Ticket);
                    cargarDatosXML();
                    // The stored ticket counts as valid only until three hours before its
                    // expiration time; from then on a new one is requested.
                    if (DateTime.Now < ExpirationTime.AddHours(-3))
                    {
                        LoginOK = true;
                    }
                    else
                    {
                        LoginOK = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure while reading the stored ticket is shown to the user and does not stop
                // the method; it goes on to request a new ticket.
                DialogResult dr = MessageBox.Show(ex.Message);
            }

            // Reached with LoginOK false when nothing is stored (Id not above zero), when the
            // stored ticket is too close to expiring, or when loading it threw; any of these falls
            // through to a fresh login.
            if (LoginOK) return;


            string servicio = Webservice;
            string cmsFirmadoBase64;
            string xmlStrLoginTicketResponse;



            try
            {
                // PASO 1: Genero el Login Ticket Request 

                XmlLoginTicketRequest = new XmlDocument();
                XmlLoginTicketRequest.LoadXml(XmlStrLoginTicketRequestTemplate);

                XmlNode xmlNodoUniqueId = XmlLoginTicketRequest.SelectSingleNode("//uniqueId");
                XmlNode xmlNodoGenerationTime = XmlLoginTicketRequest.SelectSingleNode("//generationTime");
                XmlNode xmlNodoExpirationTime = XmlLoginTicketRequest.SelectSingleNode("//expirationTime");
                XmlNode xmlNodoService = XmlLoginTicketRequest.SelectSingleNode("//service");

                DateTime fechaact = DateTime.Now;
                //ajustar uso horario GMT -3
                fechaact = fechaact.AddHours(-3);
                xmlNodoGenerationTime.InnerText = XmlConvert.ToString(fechaact, System.Xml.XmlDateTimeSerializationMode.Unspecified);
                fechaact = DateTime.Now.AddMinutes(10);
                fechaact = fechaact.AddHours(-3);
                // Built from a second DateTime.Now plus a margin, so the expiration time is
                // some minutes later than the generation time.
                xmlNodoExpirationTime.InnerText = XmlConvert.ToString(fechaact, System.Xml.XmlDateTimeSerializationMode.Unspecified);

                // The static counter starts at zero for each process and is shared by every
                // instance; it is written first and only then incremented.
                xmlNodoUniqueId.InnerText = System.Convert.ToString(_globalUniqueID);

                xmlNodoService.InnerText = servicio;
                Service = servicio;
                // UInt32 arithmetic wraps to zero after the maximum value instead of throwing.
                _globalUniqueID = _globalUniqueID + 1; //incrementa uno a la variable statica

            }
            catch (Exception excepcionAlGenerarLoginTicketRequest)
            {
                throw new Exception(Mensajes.Error + Environment.NewLine + excepcionAlGenerarLoginTicketRequest.Message);
            }

            // PASO 2: Firmo el Login Ticket Request
            try
            {
                X509Certificate2 certFirmante;
                // Leo del archivo .pfx, absoluto o bien relativo al folder que contiene los certificados. 
                if (!String.IsNullOrEmpty(this.RutaCertificado))
                {
                    certFirmante = CertificadosX509Lib.ObtieneCertificadoDesdeArchivo(this.RutaCertificado, this.PasswordCertificado);
                }
                else
                {
                    // Desde ByteArray, en este caso obtenido desde un Resource 
                    certFirmante = CertificadosX509Lib.ObtieneCertificadoDesdeRecurso(this.PasswordCertificado,
                                                                                    this.ModoPrueba);
                }

                // The request is encoded as ASCII, so any non-ASCII character in the service name
                // becomes '?' before signing.
                cmsFirmadoBase64 = Convert.ToBase64String(CertificadosX509Lib.FirmaBytesMensaje(System.Text.Encoding.ASCII.GetBytes(this.XmlLoginTicketRequest.OuterXml), certFirmante));

            }
            catch (Exception excepcionAlFirmar)
            {
                throw new Exception(Mensajes.Error + Environment.NewLine + excepcionAlFirmar.Message);
            }
            // PASO 3: Invoco al WSAA para obtener el Login Ticket Response
            try
            {

                Wsaa.LoginCMSService servicioWSAA = new Wsaa.LoginCMSService();
                // Proxy settings are applied before the URL is set; the URL then decides between
                // production and homologation.
                Utils.SetearProxyWebService(servicioWSAA);
                servicioWSAA.Url = this.URLWebService;
                xmlStrLoginTicketResponse = servicioWSAA.loginCms(cmsFirmadoBase64);
            }
            catch (Exception excepcionAlInvocarWSAA)
            {
                throw new Exception(Mensajes.Error + Environment.NewLine + excepcionAlInvocarWSAA.Message);
            }
            // PASO 4: Analizo el Login Ticket Response recibido del WSAA
            try
            {
                this.XmlLoginTicketResponse = new XmlDocument();
                this.XmlLoginTicketResponse.LoadXml(xmlStrLoginTicketResponse);

                // The response is saved before its fields are read, so a response that lacks a
                // node is still stored, and the next call fails on it and requests again.
                TicketAFIPNegocio.GuardarTicket(new TicketAFIP(this.Cuit, this.Webservice, this.ModoPrueba, xmlStrLoginTicketResponse));

                cargarDatosXML();


            }
            catch (Exception excepcionAlAnalizarLoginTicketResponse)
            {
                throw new Exception(Mensajes.Error + Environment.NewLine + excepcionAlAnalizarLoginTicketResponse.Message);
            }
        }
        /// <summary>
        /// Carga de datos de los TICKET AFIP
        /// </summary>
        public void cargarDatosXML()
        {
            try
            {
                // Every node is looked up with "//", so the first match anywhere in the response
                // is used; a missing node raises NullReferenceException. The dates are parsed with
                // the current culture settings.
                UniqueId = Convert.ToUInt32(this.XmlLoginTicketResponse.SelectSingleNode("//uniqueId").InnerText);
                GenerationTime = Convert.ToDateTime(this.XmlLoginTicketResponse.SelectSingleNode("//generationTime").InnerText);
                ExpirationTime = Convert.ToDateTime(this.XmlLoginTicketResponse.SelectSingleNode("//expirationTime").InnerText);
                Sign = this.XmlLoginTicketResponse.SelectSingleNode("//sign").InnerText;
                Token = this.XmlLoginTicketResponse.SelectSingleNode("//token").InnerText;
            }
            catch
            {
                throw;
            }
        }

    }
}
