/*
 * Looks up a fixed printed text by its message number in one static table, which is built once
 * when the class is first used.
 */
using System.Collections.Generic;

namespace DeltaGestion.Negocio
{
    /// <summary>
    /// Fixed texts printed on documents, by message number.
    /// </summary>
    internal static class MensajesNegocio
    {
        private static readonly Dictionary<int, string> textos = new Dictionary<int, string>
        {
            { 162, "Bonificación" },
            { 527, "" },
            { 592, "Fecha de vencimiento: " },
            { 594, "Documento no válido como factura" },
            { 595, "Documento no válido como factura a consumidor final" },
            { 596, "PRESUPUESTO - DOCUMENTO SIN VALIDEZ FISCAL" },
            { 597, "PRESUPUESTO - DOCUMENTO NO VALIDO COMO FACTURA" },
            { 598, "Bonificación" },
            { 599, "ORDEN DE COBRO (NO VALIDA COMO RECIBO OFICIAL)" },
            { 681, "Documento no válido como factura a otro responsable IVA" },
            { 682, "Documento no válido como factura a consumidor final" }
        };

        public static string Texto(int numero)
        {
            // Indexing the dictionary throws KeyNotFoundException for a number not in the table,
            // so callers must pass one of the listed numbers. Adding a text means adding an entry
            // here.
            return textos[numero];
        }
    }
}
