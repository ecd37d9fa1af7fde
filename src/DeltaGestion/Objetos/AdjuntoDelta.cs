/*
 * Holds one attachment's owner Cuit and Producto, its kind, a date and a file name. The
 * one-argument constructor fills only nombre_archivo, so every other property keeps its default
 * until set.
 */
using System;
using System.Xml.Serialization;

namespace DeltaGestion.Objetos
{
    public class AdjuntoDelta
    {
        public AdjuntoDelta() { }
        public enum TipoAdjunto
        {
            CuentaCorriente = 1,
            /// <summary>
            /// ListaPrecios takes 2, following CuentaCorriente; OtrosDocumentos jumps to 50, so 3
            /// to 49 have no name.
            /// </summary>
            ListaPrecios,

            OtrosDocumentos = 50,
            // Other names the callers use for the same values.
            ArchivoOtros = OtrosDocumentos, ResumenCuenta = CuentaCorriente
        }

        public AdjuntoDelta(string nombre_archivo) : this()
        {
            this.nombre_archivo = nombre_archivo;
        }
        
        public int Id { get; set; }
        public long Cuit { get; set; }
        public string Producto { get; set; }
        public TipoAdjunto Tipo { get; set; }
        
        public DateTime fecha { get; set; }
        public string nombre_archivo { get; set; }
    }
}
