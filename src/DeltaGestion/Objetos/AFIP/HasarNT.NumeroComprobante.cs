using System;
using System.Linq;

namespace DeltaGestion.Objetos.AFIP
{
    internal sealed partial class HasarNT
    {
        /// <summary>
        /// Block counter shown in the status text while the weekly report is downloaded: it starts
        /// at BLOQUE_INICIAL and grows by BLOQUE_INCREMENTO with each further block.
        /// </summary>
        public const int BLOQUE_INICIAL = 1;
        public const int BLOQUE_INCREMENTO = 1;

        /// <summary>
        /// The last receipt number in the printer's fiscal receipt status: the digits of the
        /// reply, 0 when it carries none.
        /// </summary>
        private Int32 DecodificarNumeroComprobante(string estado_comprobante)
        {
            string digitos = new string((estado_comprobante ?? string.Empty).Where(char.IsDigit).ToArray());
            return digitos.Length == 0 ? 0 : Int32.Parse(digitos);
        }
    }
}
