/*
 * Records one backup or weekly report entry: its kind, the Cuit and Producto it is tagged with,
 * its date and its file name.
 */
using System;

namespace DeltaGestion.Objetos
{
    public class RespaldoDelta
    {
        public enum TipoRespaldo
        {
            RespaldoManualLocal = 1,
            RespaldoManualRemoto = 2,
            RespaldoAutomaticoLocal = 3,
            RespaldoAutomaticoRemoto = 4,
            InformeSemanal = 5
        }

        public RespaldoDelta() { }
        /// <summary>
        /// Sets only the file name; every other field keeps its default.
        /// </summary>
        public RespaldoDelta(string nombre_archivo) : this()
        {
            this.nombre_archivo = nombre_archivo;
        }

        public int Id { get; set; }
        public long Cuit { get; set; }
        public string Producto { get; set; }
        public TipoRespaldo Tipo { get; set; }
        public DateTime fecha { get; set; }
        public string nombre_archivo { get; set; }
    }
}
