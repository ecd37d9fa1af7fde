/*
 * Reads invoice-style documents and the links between them from the database, each method
 * returning a DataTable for one lookup. Every method follows the same path: it fills a
 * column-to-value dictionary of filters and a column-to-code ordering dictionary, passes both to
 * DAODB.ArmarQuery with a table name and a select-field map, runs the result through DAODB.sQuery
 * and hands back its Tabla. Lookups on the documents table also filter by the configured company
 * id. The two relation lookups read the link table through campos_select_relaciones and add no
 * company filter.
 */
using System;
using System.Data;
using System.Collections.Generic;


using DeltaGestion.FrameWork;
using DeltaGestion.Objetos;


namespace DeltaGestion.DAO
{
    sealed partial class DocumentoDAO
    {

        #region Campos para Query

        //Constantes
        private static string tabla_documentos = "documentos";
        /// <summary>
        /// campos_select_relaciones below concatenates this value in its own initializer, so it
        /// must stay declared above it. Static initializers in one file run in text order, and
        /// moving it lower would leave it null at that point, yielding keys like ".relacion_id AS
        /// Id_Hijo".
        /// </summary>
        private static string tabla_relaciones = "relaciones_documento";


        /// <summary>
        /// Keys are the select expressions handed to ArmarQuery, and values are the column names
        /// they produce in the returned table. A repeated key would make Add throw while the class
        /// is being initialized, so each expression must appear once.
        /// </summary>
        private static Dictionary<string, string> campos_select_relaciones = new Dictionary<string, string>()
        {
            {"id_relacion", "id_relacion" }, {"id_documento_padre", "id_documento_padre"}, {"id_tipo_doc_padre", "id_tipo_doc_padre"},
            {"letra_padre", "letra_padre"}, {"punto_venta_padre",  "punto_venta_padre"}, {"numero_padre",  "numero_padre"},
            {"id_documento_hijo",  "id_documento_hijo"}, {"id_tipo_doc_hijo", "id_tipo_doc_hijo"}, {"letra_hijo", "letra_hijo"},
            {"punto_venta_hijo",  "punto_venta_hijo"}, {"numero_hijo",  "numero_hijo"},
            // The names DocumentoNegocio.CargarDocumentos reads the link's ends and amount under.
            {tabla_relaciones + ".relacion_id AS Id_Hijo", "Id_Hijo"}, {tabla_relaciones + ".documento_id AS Id_Padre", "Id_Padre"},
            {tabla_relaciones + ".saldo AS Monto_imputado", "Monto_imputado"}
        };

        #endregion

        /// <summary>
        /// Devuelve los documentos de una entidad, a partir de su CUIT
        /// </summary>
        /// <returns>Un DataTable con los valores cargados en la Base de Datos</returns>
        public static DataTable CargarPorEntidadCUIT(Int64 entidad_cuit)
        {
            Dictionary<string, string> valoresCampo, valoresOrdenar;

            // The company filter goes in first, so every row is limited to the company set in
            // Configuracion.Parametros, and the CUIT filter then narrows it to one entity.
            valoresCampo = Pares.GetNewDictionary();
            valoresCampo.Add(Pares.CampoEmpresa, Configuracion.Parametros.Id_empresa.ToString());
            valoresCampo.Add("entidad_cuit", entidad_cuit.ToString());

            valoresOrdenar = new Dictionary<string, string>() { { "fecha", "d" } };

            return DAODB.sQuery(
                DAODB.ArmarQuery(DAODB.TipoQuery.Select, DocumentoDAO.tabla_documentos,
                    campos_select, valoresCampo: valoresCampo, ordenarPor: valoresOrdenar)
            ).Tabla;
        }

        /// <summary>
        /// Filters the documents table itself on its id_documento_padre column, unlike
        /// CargarPorRelacion_HijosDocumento, which finds children through the link table.
        /// </summary>
        public static DataTable CargarPorIDDocumentoPadre(Int32 id_documento_padre)
        {
            Dictionary<string, string> valoresCampo, valoresOrdenar;

            valoresCampo = Pares.GetNewDictionary();
            valoresCampo.Add(Pares.CampoEmpresa, Configuracion.Parametros.Id_empresa.ToString());
            valoresCampo.Add("id_documento_padre", id_documento_padre.ToString());

            valoresOrdenar = new Dictionary<string, string>() { { "fecha", "d" } };

            return DAODB.sQuery(
                DAODB.ArmarQuery(DAODB.TipoQuery.Select, DocumentoDAO.tabla_documentos,
                    campos_select, valoresCampo: valoresCampo, ordenarPor: valoresOrdenar)
            ).Tabla;
        }
        
        public static DataTable CargarPorRelacion_HijosDocumento(Int32 id_documento_padre)
        {
            // No company filter here, so the parent id alone selects the links.
            Dictionary<string, string> valoresCampo = new Dictionary<string, string>()
            {
                { "id_documento_padre", id_documento_padre.ToString() },
            };

            // Orders links by id_relacion with the same "d" code the date sorts use, so rows come
            // back in the reverse order of that column.
            Dictionary<string, string> valoresOrdenar = new Dictionary<string, string>()
            {
                {"id_relacion", "d" }
            };

            return DAODB.sQuery(
                DAODB.ArmarQuery(DAODB.TipoQuery.Select, DocumentoDAO.tabla_relaciones,
                    campos_select_relaciones, valoresCampo: valoresCampo, ordenarPor: valoresOrdenar)
            ).Tabla;
        }

        public static DataTable CargarPorRelacion_PadresDocumento(Int32 id_documento_hijo)
        {
            // Mirror of CargarPorRelacion_HijosDocumento with the filter on the child end, so it
            // returns the links pointing at this document's parents.
            Dictionary<string, string> valoresCampo = new Dictionary<string, string>()
            {
                { "id_documento_hijo", id_documento_hijo.ToString() },
            };

            Dictionary<string, string> valoresOrdenar = new Dictionary<string, string>()
            {
                {"id_relacion", "d" }
            };

            return DAODB.sQuery(
                DAODB.ArmarQuery(DAODB.TipoQuery.Select, DocumentoDAO.tabla_relaciones,
                    campos_select_relaciones, valoresCampo: valoresCampo, ordenarPor: valoresOrdenar)
            ).Tabla;
        }

        /// <summary>
        /// Devuelve un DataTable con los Documentos AUTORIZADO pendientes
        /// </summary>
        /// <param name="id_punto_venta">Id punto de venta</param>
        public static DataTable CargarPorPuntoVentaAutPendiente(Int16 id_punto_venta)
        {
            Dictionary<string, string> valoresCampo, valoresOrdenar;

            valoresCampo = Pares.GetNewDictionary();
            valoresCampo.Add(Pares.CampoEmpresa, Configuracion.Parametros.Id_empresa.ToString());
            valoresCampo.Add("id_punto_venta", id_punto_venta.ToString());
            // The authorized-state filter is combined with the company and point-of-sale filters.
            // estado_respaldo stays out of this dictionary because it takes two allowed values,
            // which go in through valoresConOR below.
            valoresCampo.Add("estado_doc", Estado.AUTORIZADO);

            // Sorted by letter, point of sale and number with the "a" code, then by date with "d".
            valoresOrdenar = new Dictionary<string, string>()
            {
                { "letra", "a" }, { "punto_venta", "a" }, { "numero", "a" }, { "fecha", "d"}
            };

            // conOR maps one column to a list of single-pair dictionaries. Each pair is one
            // allowed value, so estado_respaldo can be either "0" or "3". Both alternatives sit
            // under the same column key.
            Dictionary<string, List<Dictionary<string, string>>> conOR = OR.GetNewDictionary();
            List<Dictionary<string, string>> estadosRespaldo = OR.GetNewList();
            Dictionary<string, string> sinAccion = Pares.GetNewDictionary();
            Dictionary<string, string> respaldadoOK = Pares.GetNewDictionary();

            sinAccion.Add("estado_respaldo", "0");
            respaldadoOK.Add("estado_respaldo", "3");
            estadosRespaldo.Add(sinAccion);
            estadosRespaldo.Add(respaldadoOK);
            conOR.Add("estado_respaldo", estadosRespaldo);

            return DAODB.sQuery(
                DAODB.ArmarQuery(DAODB.TipoQuery.Select, DocumentoDAO.tabla_documentos,
                    campos_select, valoresCampo: valoresCampo, ordenarPor: valoresOrdenar,
                    valoresConOR: conOR)
            ).Tabla;
        }

        /// <summary>
        /// Devuelve el listado de DOS de los documentos autorizados de un punto de venta
        /// </summary>
        /// <param name="id_punto_venta">Id punto de venta</param>
        /// <param name="omitidos">A cuales de las FC se le deben omitir (ej: X-REPUESTO)</param>
        /// <param name="regimen">Que regimen es el documento (normal o detallado). Ideal usar para DEL</param>
        public static DataTable CargarPorPuntoVentaAutorizados(Int16 id_punto_venta,
            List<Documento.TipoDocum> omitidos = null, Documento.RegimenDocumento regimen = Documento.RegimenDocumento.Normal)
        {
            Dictionary<string, string> valoresCampo, valoresOrdenar;

            valoresCampo = Pares.GetNewDictionary();
            valoresCampo.Add(Pares.CampoEmpresa, Configuracion.Parametros.Id_empresa.ToString());
            valoresCampo.Add("id_punto_venta", id_punto_venta.ToString());
            valoresCampo.Add("estado_doc", Estado.AUTORIZADO);
            // The regime enum is sent as its integer value, so the Normal default filters on that
            // number whenever the caller does not pass a regime.
            valoresCampo.Add("regimen_documento", ((Int32)regimen).ToString());

            // A null list adds no filter. Each entry adds a key built from the enum's Int16 value,
            // for example a value of 6 gives "id6_tipo_doc". Because these go through
            // Dictionary.Add, listing the same type twice throws ArgumentException before any
            // query is built.
            if (omitidos != null)
            {
                foreach (Documento.TipoDocum documento in omitidos)
                    valoresCampo.Add("id" + ((Int16)documento).ToString() + "_tipo_doc", Estado.AUTORIZADO);
            }

            valoresOrdenar = new Dictionary<string, string>()
            {
                { "fecha", "d" }
            };

            return DAODB.sQuery(
                DAODB.ArmarQuery(DAODB.TipoQuery.Select, DocumentoDAO.tabla_documentos,
                    campos_select, valoresCampo: valoresCampo, ordenarPor: valoresOrdenar)
            ).Tabla;
        }

        /// <summary>
        /// Devuelve un DataTable con los Documentos filtrados por estado del respaldo
        /// </summary>
        /// <param name="estado">Estado del respaldo</param>
        public static DataTable CargarPorEstadoRespaldo(Documento.EstadoRespaldo estado)
        {
            Dictionary<string, string> valoresCampo, valoresOrdenar;

            // Only the company and the backup state filter this query, so it spans every point of
            // sale.
            valoresCampo = Pares.GetNewDictionary();
            valoresCampo.Add(Pares.CampoEmpresa, Configuracion.Parametros.Id_empresa.ToString());
            // The enum is sent as its integer value, matching the column's stored numbers.
            valoresCampo.Add("estado_respaldo", ((Int32)estado).ToString());

            // Ordering uses the keys "puntoV" and "fechaNumero" as given, both with the "a" code.
            valoresOrdenar = new Dictionary<string, string>()
            {
                { "puntoV", "a" }, { "fechaNumero", "a" }
            };

            return DAODB.sQuery(
                DAODB.ArmarQuery(DAODB.TipoQuery.Select, DocumentoDAO.tabla_documentos,
                    campos_select, valoresCampo: valoresCampo, ordenarPor: valoresOrdenar)
            ).Tabla;

        }
    }
}
