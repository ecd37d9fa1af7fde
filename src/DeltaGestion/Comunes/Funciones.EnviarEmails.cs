using System;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion
{
    public static partial class Funciones
    {
        /// <summary>
        /// Envío de un documento por email: el mensaje queda en la cola de emails del sistema
        /// (EmailNegocio, como MailNegocio) y el hilo de emails lo envía.
        /// </summary>
        public class EnviarEmails
        {
            public class ConfigurarEmails
            {
                public string email_host;
                public int email_puerto;
                public bool email_ssl;
                public string email_de_direccion;
                public string email_de_nombre;
                public string email_usuario;
                public string email_clave;
                public string email_copia_a;
                public long empresa_cuit;
                public string alias_empresa;
                public string clave_electronica_puesto;
                public PuntoVenta.TamanosImpresionElectronica formato_impresion_preferido;
            }

            private readonly ConfigurarEmails config;

            public EnviarEmails(ConfigurarEmails config)
            {
                this.config = config;
            }

            /// <summary>Encola el email del documento (y su copia, si hay dirección de copia); lanza una excepción si no se pudo guardar.</summary>
            public void EnviarDocumento(Documento documento, string destino, string asunto, string mensaje, string alias_usuario, bool incluye_destinatarios_entidad)
            {
                Encolar(documento, destino, asunto, mensaje, incluye_destinatarios_entidad);
                if (!String.IsNullOrEmpty(config.email_copia_a))
                    Encolar(documento, config.email_copia_a, asunto, mensaje, false);
            }

            private static void Encolar(Documento documento, string destino, string asunto, string mensaje, bool incluye_destinatarios_entidad)
            {
                Email email = new Email(destino, documento.Id, Email.EstadoEmail.A_Enviar, asunto, mensaje);
                email.Envia_destinos_entidad = incluye_destinatarios_entidad;
                if (EmailNegocio.Guardar(email) <= 0)
                    throw new Exception("No se pudo guardar el email para su envío.");
            }
        }
    }
}
