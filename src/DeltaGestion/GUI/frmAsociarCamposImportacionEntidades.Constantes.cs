using System.Collections.Generic;

namespace DeltaGestion.GUI
{
    public partial class frmAsociarCamposImportacionEntidades : FormEx
    {
        /// <summary>
        /// Names of the optional remove-button column and row-number column that FormatearGrilla
        /// formats when a grid has them.
        /// </summary>
        private const string colEntidad = "colEntidad";
        private const string colFila = "colFila";

        /// <summary>
        /// Names of the tables whose values an entity import can associate, in tab order.
        /// </summary>
        private static class TablasImportacion
        {
            public const string ENTIDAD_IMPORTACION_TIPO_INSCRIPCION = "Tipo de inscripción";
            public const string ENTIDAD_IMPORTACION_CONDICION_VENTA = "Condición de venta";
            public const string ENTIDAD_IMPORTACION_PROVINCIA = "Provincia";
            public const string ENTIDAD_IMPORTACION_PAIS = "País";
            public const string ENTIDAD_IMPORTACION_LISTA_PRECIO = "Lista de precios";

            public static readonly List<string> DICCIONARIO_ENTIDADES_IMPORTACION = new List<string> {
                ENTIDAD_IMPORTACION_TIPO_INSCRIPCION, ENTIDAD_IMPORTACION_CONDICION_VENTA, ENTIDAD_IMPORTACION_PROVINCIA,
                ENTIDAD_IMPORTACION_PAIS, ENTIDAD_IMPORTACION_LISTA_PRECIO };
        }
    }
}
