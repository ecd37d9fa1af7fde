/*
 * Carries the destination, subject, body and attachment id of one outgoing mail. Each constructor
 * assigns a property only when its argument is non-empty or, for the attachment id, greater than
 * zero, so omitted or blank arguments leave null or 0.
 */
using System;
using System.Xml.Serialization;

namespace DeltaGestion.Objetos
{
    public class CorreoElectronicoDelta
    {
        public CorreoElectronicoDelta() { }

        public CorreoElectronicoDelta(string destino = null, string asunto = null, string mensaje = null, int id_archivo_adjunto = 0)
            : this()
        {
            if (!String.IsNullOrEmpty(destino))
                Destino = destino;

            if (!String.IsNullOrEmpty(asunto))
                Asunto = asunto;

            if (!String.IsNullOrEmpty(mensaje))
                Mensaje = mensaje;

            if (id_archivo_adjunto > 0)
                Id_archivo_adjunto = id_archivo_adjunto;
        }

        /// <summary>
        /// Builds a mail that knows only its attachment; a zero or negative id leaves
        /// Id_archivo_adjunto at 0 and every string null.
        /// </summary>
        public CorreoElectronicoDelta(int id_archivo_adjunto)
            : this()
        {
            if (id_archivo_adjunto > 0)
                Id_archivo_adjunto = id_archivo_adjunto;
         }

        public string Destino { get; set; }
        public string Asunto { get; set; }
        public string Mensaje { get; set; }
        public int Id_archivo_adjunto { get; set; }
    }
}
