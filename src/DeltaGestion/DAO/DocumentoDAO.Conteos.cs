/*
 * Runs bulk queries over the document tables: it wipes the six related tables and resets their
 * auto-increment counters, counts documents overall or per type for the configured company, finds
 * the last printed number for a point of sale, type and letter, and lists the distinct letters in
 * use. Each method sends one statement, or a fixed sequence of them, through DAODB.sQuery, and the
 * read methods return its Tabla as a DataTable.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using static Configuracion;
using DeltaGestion.Objetos;

namespace DeltaGestion.DAO
{
    internal sealed partial class DocumentoDAO
    {

        /// <summary>
        /// Every table is emptied before any counter is reset to 1, so the next row inserted into
        /// each table gets id 1 again.
        /// </summary>
        public static void EliminarTodosLosDocumentos()
        {
            DAODB.sQuery(
                @"DELETE FROM " + tabla_documentos + @";");

            DAODB.sQuery(
                @"DELETE FROM " + tabla_items + @";");

            DAODB.sQuery(
                @"DELETE FROM " + tabla_ivas + @";");

            DAODB.sQuery(
                @"DELETE FROM " + tabla_pagos + @";");

            DAODB.sQuery(
                @"DELETE FROM " + tabla_relaciones + @";");

            DAODB.sQuery(
                @"DELETE FROM " + tabla_tributos + @";");

            DAODB.sQuery(
                @"ALTER TABLE " + tabla_documentos + @" AUTO_INCREMENT = 1;");

            DAODB.sQuery(
                @"ALTER TABLE " + tabla_items + @" AUTO_INCREMENT = 1;");

            DAODB.sQuery(
                @"ALTER TABLE " + tabla_ivas + @" AUTO_INCREMENT = 1;");

            DAODB.sQuery(
                @"ALTER TABLE " + tabla_pagos + @" AUTO_INCREMENT = 1;");

            DAODB.sQuery(
                @"ALTER TABLE " + tabla_relaciones + @" AUTO_INCREMENT = 1;");

            DAODB.sQuery(
                @"ALTER TABLE " + tabla_tributos + @" AUTO_INCREMENT = 1;");
        }

        /// <summary>
        /// Counts every document regardless of company, unlike ContarPorTipoDocum; the result is a
        /// one-row, one-column table.
        /// </summary>
        public static DataTable Contar(
        )
        {
            return DAODB.sQuery(
                @"SELECT COUNT(*) FROM " + tabla_documentos + @";").Tabla;
        }

        /// <summary>
        /// Filters by the configured company and the enum's integer value; the single row holds the
        /// count and the summed total, and SQL gives NULL for the sum when no document matches.
        /// </summary>
        public static DataTable ContarPorTipoDocum(
            Documento.TipoDocum tipo
        )
        {
            return DAODB.sQuery(
                "SELECT COUNT(*), SUM(total) FROM " + tabla_documentos +
                " WHERE id_empresa=" + Configuracion.Parametros.Id_empresa +
                " AND tipo_docum=" + (int)tipo + ";").Tabla;
        }

        public static DataTable ObtenerUltimoImpreso(
            short id_punto_venta, short tipo_docum, string letra
        )
        {
            var campos = new Dictionary<string, string>();
            // Only Impreso is selected; the empty value is what the builder receives for this
            // field.
            campos.Add("Impreso", "");

            // All four equality conditions are combined, so the last printed number is looked up
            // per company, point of sale, document type and letter.
            var where = new Dictionary<string, string>();
            where.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            where.Add("id_punto_venta", id_punto_venta.ToString());
            where.Add("tipo_docum", tipo_docum.ToString());
            where.Add("letra", letra);

            var orden = new Dictionary<string, string>();
            orden.Add("Impreso", "DESC");

            // Passed with the DESC order on Impreso so that at most one row is returned, the
            // one with the highest number; an empty table means nothing matches.
            var point = new Point(0, 1);

            return DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.SELECT,
                    tabla_documentos,
                    campos,
                    where,
                    orden,
                    point)).Tabla;
        }


        public static DataTable ObtenerLetras(
            PuntoVenta pventa = null
        )
        {
            // With no point of sale, the distinct letters across all points and companies are
            // listed; otherwise only those used by pventa.Id.
            if (pventa == null)
            {
                return
                    DAODB.sQuery(
                        @"SELECT DISTINCT letra FROM " + tabla_documentos +
                        @";").Tabla;
            }

            return
                    DAODB.sQuery(
                        @"SELECT DISTINCT letra FROM " + tabla_documentos +
                        @" WHERE id_punto_venta=" + pventa.Id +
                        @";").Tabla;
        }
    }
}
