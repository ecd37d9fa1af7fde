/*
 * Holds a stock listing report as two lists: per-article rows with stock quantities, prices with
 * and without VAT, reorder and valued figures, and summary blocks with a title and totals. The
 * Columna_ fields carry the header captions for the row columns. A static NuevoEstado event lets
 * any report instance push progress text to whoever subscribed.
 */
using System.Collections.Generic;
using DeltaGestion.Negocio;

namespace DeltaGestion.Objetos
{
    public class ReporteListadoStock
    {
        /// <summary>
        /// One entry per article; Costo and OcultaCeros are the only row properties with no
        /// matching Columna_ caption.
        /// </summary>
        public List<ReporteListadoStock_Fila> FilasReporte;
        public List<ReporteListadoStock_Datos> DatosReporte;

        /// <summary>
        /// Captions are instance fields, so one report can relabel its columns without touching
        /// others; each pairs with the Fila property of the same suffix.
        /// </summary>
        public string Columna_IdArticulo = "Id";
        public string Columna_Rubro = "Rubro";
        public string Columna_ArticuloCodigo = "Código";
        public string Columna_ArticuloDescripcion = "Denominación";
        public string Columna_Marca = "Marca";
        public string Columna_UnidadMedida = "UM";
        public string Columna_Factor = "Factor";
        public string Columna_Precio = "p. Sin IVA";
        public string Columna_IVAPorcentaje = "IVA %";
        public string Columna_PrecioIVA = "p. Con IVA";
        public string Columna_Minimo_deseable = "Mínimo";
        public string Columna_Disponible = "Disponible";
        public string Columna_Actual = "Actual";
        public string Columna_Prometido = "Prometido";
        public string Columna_Reposicion = "Reposición";
        public string Columna_Valorizado = "Valorizado";

        public ReporteListadoStock() { }

        public class ReporteListadoStock_Fila
        {
            public ReporteListadoStock_Fila() { }

            public int IdArticulo { get; set; }
            public string Rubro { get; set; }
            public string ArticuloCodigo { get; set; }
            public string ArticuloDescripcion { get; set; }
            public string Marca { get; set; }
            public string UnidadMedida { get; set; }
            public decimal Factor { get; set; }
            public decimal Precio { get; set; }
            public decimal Costo { get; set; }
            public decimal IVAPorcentaje { get; set; }
            public decimal PrecioIVA { get; set; }
            public decimal Minimo_deseable { get; set; }
            public decimal Disponible { get; set; }
            public decimal Actual { get; set; }
            public decimal Prometido { get; set; }
            public decimal Reposicion { get; set; }
            public decimal Valorizado { get; set; }
            public bool OcultaCeros { get; set; }

        }

        public delegate void DelegadoNuevoEstado(string estado);
        /// <summary>
        /// Static, so a handler subscribed once hears status from every ReporteListadoStock
        /// instance.
        /// </summary>
        public static event DelegadoNuevoEstado NuevoEstado;

        public void ActualizarEstado(string estado)
        {
            // With no subscriber nothing happens, and any exception from a handler is swallowed
            // here, so status reporting does not propagate errors into the report work.
            try { if (NuevoEstado != null) NuevoEstado(estado); }
            catch { }
        }

        public class ReporteListadoStock_Datos
        {
            public string titulo { get; set; }
            public decimal total_articulos_disponibles { get; set; }
            public decimal total_articulos_valorizado { get; set; }
            public decimal total_articulos_prometidos { get; set; }
            public decimal total_stock_actual_unidades { get; set; }
        }

    }
}
