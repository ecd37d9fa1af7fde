/*
 * Keeps the settings for calling an external API: user, key, token, two endpoint addresses and the
 * Sinc_ flags. The endpoint fields are private, so they are written only through the Setear
 * methods, and Endpoint chooses between them.
 */
using System;

namespace DeltaGestion.Objetos
{
    public class ParametrosAPI
    {
        public ParametrosAPI()  { }
        public Int16 Id { get; set; }
        public string Usuario { get; set; }
        public string Clave { get; set; }
        public string Token { get; set; }


        public string Endpoint
        {
            get
            {
                // A non-empty alternative endpoint overrides the productive one. If the
                // alternative is null or "", the productive one is used. If both are unset, null
                // is returned.
                if (!String.IsNullOrEmpty(_endpoint_alternativo))
                {
                    return _endpoint_alternativo;
                }
                else if (!String.IsNullOrEmpty(_endpoint_productivo))
                {
                    return _endpoint_productivo;
                }
                else
                {
                    return null;
                }

            }
        }

        private string _endpoint_productivo { get; set; }
        private string _endpoint_alternativo { get; set; }

        public void SetearEndpointProductivo(string endpoint)
        {
            _endpoint_productivo = endpoint;
        }

        public void SetearEndpointAlternativo(string endpoint)
        {
            _endpoint_alternativo = endpoint;
        }

        public string ObtenerEndpointProductivo()
        {
            return _endpoint_productivo;
        }
        public string ObtenerEndpointAlternativo()
        {
            return _endpoint_alternativo;
        }

        public bool Sinc_Entidades { get; set; }
        public bool Sinc_Articulos { get; set; }
        public bool Sinc_Facturas { get; set; }
        public bool Sinc_Recibos { get; set; }
        
    }
}
