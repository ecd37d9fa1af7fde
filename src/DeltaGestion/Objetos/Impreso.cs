/*
 * Plain record tying a number to a point of sale, document type and letter; PuntoVenta loads lists
 * of these.
 */
using System;

namespace DeltaGestion.Objetos
{
    public class Impreso
    {
        public Impreso() { }
        public Int16 Id { get; set; }
        public Int16 Id_punto_venta { get; set; }
        public Int16 Tipodocum { get; set; }
        public string Letra { get; set; }
        public Int32 Numero { get; set; }
    }
}
