using System;

namespace DeltaGestion.Objetos
{
    public partial class PuntoVenta
    {
        /// <summary>Code of the point of sale (its number); the value member of the search combos.</summary>
        public Int32 Cod_pv { get { return Numero; } }

        /// <summary>Text of the point of sale in the search combos: its number with four digits.</summary>
        public string Punto_venta { get { return Numero.ToString("0000"); } }
    }
}
