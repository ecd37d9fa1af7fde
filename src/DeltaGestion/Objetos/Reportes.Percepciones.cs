/*
 * Builds a perceptions report from a list of document taxes. Each tax becomes one row with a type
 * label, its name, a jurisdiction and its value, and the values are summed into a single summary
 * record formatted with the system number format. A null list, or one whose count does not exceed
 * the configured threshold, yields no rows and a zero total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static DeltaGestion.Objetos.ReportePercepcionesDocumento;

namespace DeltaGestion.Objetos
{
    public partial class Reportes
    {
        public static ReportePercepcionesDocumento ReportePercepcionesDocumento(List<DocumentoTributo> tributos, bool incluye_objeto_tributo = false)
        {
            ReportePercepcionesDocumento reportePercepcionesDocumento = new ReportePercepcionesDocumento();
            List<ReportePercepcionesDocumento_Filas> filas = new List<ReportePercepcionesDocumento_Filas>();
            ReportePercepcionesDocumento_Datos datos_generales = new ReportePercepcionesDocumento_Datos();
            decimal total_percepciones = 0;
            if (tributos != null)
            {
                // The list is processed only when its count exceeds the threshold from
                // Support.IntConstants; otherwise the report still returns, with an empty row
                // list.
                if (tributos.Count() > Support.IntConstants.Get(23836))
                {
                    foreach (var percepcion in tributos)
                    {
                        // These defaults, the first label and the system country name, stay in
                        // place when the tax's province id does not exceed the threshold.
                        string tipoPercepcion = Support.ResourceStrings.GetString(67865);
                        string paisJurisdiccion = Configuracion.Paises_Sistema[Configuracion.Parametros.Pais];
                        // A tax whose province id is above the threshold gets the second label and
                        // the matching province name. If no province in DatosGenerales.provincias
                        // matches, the jurisdiction is left empty instead of falling back to the
                        // country.
                        if (percepcion.Id_provincia > Support.IntConstants.Get(23840))
                        {
                            tipoPercepcion = Support.ResourceStrings.GetString(67882);
                            var provinciaSeleccionada = DatosGenerales.provincias.Where(p => p.Id == percepcion.Id_provincia).FirstOrDefault();
                            if (provinciaSeleccionada != null)
                                paisJurisdiccion = provinciaSeleccionada.Nombre;
                            else
                                paisJurisdiccion = string.Empty;
                        }
                        var fila = new ReportePercepcionesDocumento_Filas {Tipo = tipoPercepcion, Percepcion = percepcion.Nombre, Jurisdiccion = paisJurisdiccion, Valor = percepcion.Valor };
                        // The source tax object is attached to the row only on request.
                        if (incluye_objeto_tributo)
                            fila.Tributo = percepcion;
                        filas.Add(fila);
                        // Decimal summing, so values 10.50 and 2.25 give exactly 12.75.
                        total_percepciones = total_percepciones + percepcion.Valor;
                    }
                }
            }
            // When no rows were built, the total is zero, formatted here.
            datos_generales.total_percepciones = total_percepciones.ToString(Configuracion.FormatoNumericoSistema);
            reportePercepcionesDocumento.FilasReporte = filas;
            // DatosReporte always holds exactly one summary record.
            reportePercepcionesDocumento.DatosReporte = new List<ReportePercepcionesDocumento_Datos>();
            reportePercepcionesDocumento.DatosReporte.Add(datos_generales);
            return reportePercepcionesDocumento;
        }
    }
}
