/*
 * Looks up a CUIT in the padron web service and returns its fiscal address as an Entidad. The
 * constructor picks the production or homologation settings from the point of sale's test mode,
 * then sets the proxy and URL. It then gets a login ticket once, and every ObtenerDomicilio call
 * reuses that Token, Sign and Cuit.
 */
using System;
using System.Linq;
using System.Text;
using DeltaGestion.wsfev1;
using System.Windows.Forms;
using DeltaGestion.wsPersonaServiceA5;
using Support;

namespace DeltaGestion.Objetos.AFIP
{
    class AFIPPadronPersona
    {
        PersonaServiceA5 webservicePadron;
        FEAuthRequest credenciales = null;
        PuntoVenta punto_de_venta;

        bool es_prueba = false;
        /// <summary>
        /// Defaults to the configured CUIT and is replaced only in test mode.
        /// </summary>
        Int64 ws_cuit = Configuracion.Parametros.Cuit;
        string persona_ws_url = "https://aws.afip.gov.ar/sr-padron/webservices/personaServiceA5";

        public AFIPPadronPersona(PuntoVenta pventa)
        {
            webservicePadron = new PersonaServiceA5();

            punto_de_venta = pventa;

            // Outside test mode es_prueba stays false and the production URL and configured CUIT
            // are kept.
            if (punto_de_venta.Modo_prueba)
            {
                es_prueba = IntConstants.Get(26160) != 0;
                ws_cuit = IntConstants.GetLong(26164);
                persona_ws_url = "https://awshomo.afip.gov.ar/sr-padron/webservices/personaServiceA5";
            }

            Utils.SetearProxyWebService(webservicePadron, IntConstants.Get(26172));
            // WebService
            webservicePadron.Url = persona_ws_url;

            // ObtenerCredenciales rethrows login failures, so a failed ticket request makes
            // construction itself throw.
            credenciales = ObtenerCredenciales();
        }

        /// <summary>
        /// Requests a login ticket for the padron service and packs its Token and Sign, with
        /// ws_cuit, into an FEAuthRequest.
        /// </summary>
        private FEAuthRequest ObtenerCredenciales()
        {
            string service = "ws_sr_padron_a5";
            string cert = String.Empty;

            if (es_prueba)
            {
                service = "ws_sr_padron_a5";
            }
            else if (!es_prueba)
            {
                // When the point of sale has its own certificate bytes, they are pinned through
                // CertificateHandles before the ticket is requested.
                if (punto_de_venta.Usa_certificado_propio)
                {
                    if (punto_de_venta.Certificado_afip_p12 != null)
                    {
                        UIntPtr lp = CertificateHandles.Pin(punto_de_venta.Certificado_afip_p12);
                    }                    
                }
            }

            LoginTicket ticket_acceso = new LoginTicket(service, ResourceStrings.GetString(73604),
                es_prueba, cert, ws_cuit);

            try
            {
                // Failures are logged under the method name and then rethrown to the caller.
                ticket_acceso.ObtenerLogin();
            }
            catch (Exception ex)
            {
                Utils.EscribeLogException(ex, "ObtenerCredenciales");
                throw ex;
            }

            return new FEAuthRequest()
            {
                Token = ticket_acceso.Token,
                Sign = ticket_acceso.Sign,
                Cuit = ws_cuit,
            };
        }

        public Entidad ObtenerDomicilio(Int64 cuit)
        {
            // If the call or reading the response throws, the exception is swallowed and
            // EntityHolder.Entity is returned unchanged.
            Entidad resultado = EntityHolder.Entity;
            try
            {
                personaReturn persona_return = webservicePadron.getPersona_v2(credenciales.Token, credenciales.Sign, credenciales.Cuit, cuit);

                resultado = new Entidad();
                var domicilio = persona_return.datosGenerales.domicilioFiscal;
                resultado.Domicilio = domicilio.direccion;
                resultado.Cod_post = domicilio.codPostal;
                resultado.Localidad = domicilio.localidad;
                int idProvincia = domicilio.idProvincia;
                // For the province id equal to this constant, the province description replaces
                // the locality.
                if (idProvincia == IntConstants.Get(26152))
                {
                    resultado.Localidad = domicilio.descripcionProvincia;
                }

                // The local province is matched by Codigo_AFIP and assigned only if found and its
                // Id exceeds the constant; otherwise Provincia keeps its default.
                Provincia provincia = DatosGenerales.provincias.Where(p => p.Codigo_AFIP == domicilio.idProvincia).FirstOrDefault();
                if (provincia != null)
                {
                    if (provincia.Id > IntConstants.Get(26156))
                    {
                        resultado.Provincia = provincia;
                    }
                }

            }
            catch (Exception)
            {
            }
            return resultado;            
        }

        /// <summary>
        /// Keeps the bytes of the point of sale's own certificate pinned in memory and gives
        /// their address.
        /// </summary>
        private static class CertificateHandles
        {
            /// <summary>
            /// Handles are held in a static list and never freed, so each Pin adds one more entry
            /// and its bytes stay pinned.
            /// </summary>
            private static readonly System.Collections.Generic.List<System.Runtime.InteropServices.GCHandle> handles = new System.Collections.Generic.List<System.Runtime.InteropServices.GCHandle>();

            public static UIntPtr Pin(byte[] datos)
            {
                System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(datos, System.Runtime.InteropServices.GCHandleType.Pinned);
                handles.Add(handle);
                // The pinned address goes through Int64 and ulong to produce a UIntPtr.
                return (UIntPtr)(ulong)handle.AddrOfPinnedObject().ToInt64();
            }
        }
    }
}
