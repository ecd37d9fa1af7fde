/*
 * Holds one report log entry: owner Cuit and Producto, kind, date, file name and optional extra
 * text. The constructor sets informacion only when it is non-null, so omitting it leaves the
 * property null.
 */
using System;
using System.Xml.Serialization;

namespace DeltaGestion.Objetos
{
    public class LogReporteDelta
    {
        public LogReporteDelta() { }
        public enum TipoLogReporte
        {
            ErrorImpresoraFiscal = 1,
            /// <summary>
            /// Otros is 50 while ErrorImpresoraFiscal is 1, so 2 to 49 have no name.
            /// </summary>
            Otros = 50
        }

        public LogReporteDelta(string nombre_archivo, string informacion = null) : this()
        {
            this.nombre_archivo = nombre_archivo;
            if(informacion != null)
            {
                this.informacion = informacion;
            }
        }
        
        public int Id { get; set; }
        public long Cuit { get; set; }
        public string Producto { get; set; }
        public TipoLogReporte Tipo { get; set; }        
        
        public DateTime fecha { get; set; }
        public string nombre_archivo { get; set; }   
        public string informacion { get; set; }   
    }
}
