using System;
using DeltaGestion.Objetos;

namespace DeltaGestion.Negocio
{
    /// <summary>
    /// Sending a document by e-mail: the message is queued and the background e-mail thread sends it.
    /// </summary>
    internal static class MailNegocio
    {
        /// <summary>
        /// Result of handing a document's e-mail over for sending.
        /// </summary>
        public class DocMail
        {
            public enum DocMailResult_e { OK, ERROR_GENERAL }

            public DocMailResult_e Resultado { get; set; }
        }

        /// <summary>
        /// Queues the e-mail of the document (state A_Enviar). OK when it was stored.
        /// </summary>
        public static DocMail EnviarMail_Documento(Documento documento, string destino, string asunto, string mensaje)
        {
            DocMail resultado = new DocMail { Resultado = DocMail.DocMailResult_e.ERROR_GENERAL };
            try
            {
                Email email = new Email(destino, documento.Id, Email.EstadoEmail.A_Enviar, asunto, mensaje);
                if (EmailNegocio.Guardar(email) > 0)
                    resultado.Resultado = DocMail.DocMailResult_e.OK;
            }
            catch (Exception ex)
            {
                Configuracion.GrabarLogError("Error en EnviarMail_Documento: " + ex.Message);
            }
            return resultado;
        }
    }
}
