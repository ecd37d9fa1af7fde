/*
 * Holds one stock movement of an article, with its date, the document behind it, and the
 * quantities that came in and went out.
 */
using System;
using DeltaGestion.Negocio;

namespace DeltaGestion.Objetos
{
    public class ArticuloMovimientoStock
    {
        public ArticuloMovimientoStock()
        {
        }

        public int Id { get; set; }
        public DateTime Fecha { get; set; }
        public Articulo Articulo { get; set; }
        public Documento Documento { get; set; }
        public decimal Entrada { get; set; }
        public decimal Salida { get; set; }
    }
}
