/*
 * Keeps the article and article-brand table names in static fields, which
 * TablasEnBase.HandlerTablas resolves once when the type initializes and all instances share.
 */
using System;
using System.Collections.Generic;

namespace DeltaGestion.DAO
{
    internal sealed partial class DocumentoDAO
    {
        /// <summary>
        /// These static fields are shared by every DocumentoDAO instance.
        /// </summary>
        private static string tabla_articulos = TablasEnBase.HandlerTablas.ObtenerNombreTablaArticulos();
        private static string tabla_marcas_articulos = TablasEnBase.HandlerTablas.ObtenerNombreTablaMarcasArticulos();
        
        /// <summary>
        /// Starts null, since neither the initializers nor the constructor set it.
        /// </summary>
        private static Dictionary<String, String> campos_select_trazabilidad;

        public DocumentoDAO()
        {
        }
    }
}
