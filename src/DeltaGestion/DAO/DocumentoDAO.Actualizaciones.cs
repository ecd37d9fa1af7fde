/*
 * Writes Documento rows in tabla_documentos: one insert and several updates that each set either
 * the whole field map or a single column. Every method builds string-keyed dictionaries of column
 * names to values formatted by SQLUtils.GetAsSafeSQLParamString, hands them to DAODB.ArmarQuery
 * with a TipoQuery, and runs the resulting text through DAODB.sQuery. All per-document updates
 * share the same WHERE pair: the company id from Configuracion.Parametros plus the document's Id.
 * No method holds state, so the calls can run in any order.
 */
using System.Collections.Generic;
using DeltaGestion.Objetos;

namespace DeltaGestion.DAO
{
    internal sealed partial class DocumentoDAO
    {


        /// <summary>
        /// Builds the INSERT from the same column map that Actualizar uses, then reads the new
        /// row's id from the query result through the INSERT_Id property and returns it as int.
        /// </summary>
        public static int Insertar(Documento documento)
        {
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.INSERT, tabla_documentos, campos_update_insert(documento))).Registro(DAODB.QueryProperties.INSERT_Id);
        }

        /// <summary>
        /// Rewrites every column that campos_update_insert produces, so any column added there
        /// changes both inserts and full updates.
        /// </summary>
        public static void Actualizar(Documento documento)
        {
            var condiciones_update = new Dictionary<string, string>();
            // The row is matched on the company and the unique id together, so a document whose Id
            // belongs to another company's row is not touched.
            condiciones_update[Entidades.Documento.Columnas.ID_empresa] = DAO.SQLUtils.GetAsSafeSQLParamString(Configuracion.Parametros.Id_empresa);
            condiciones_update[Entidades.Documento.Columnas.Id_Unico] = DAO.SQLUtils.GetAsSafeSQLParamString(documento.Id);

            DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.UPDATE,
                    tabla_documentos,
                    campos_update_insert(documento),
                    condiciones_update
                )
            );
        }

        /// <summary>
        /// Changes only the Id_entidad column, leaving every other field of the stored row as it
        /// is, even if the Documento object holds newer values.
        /// </summary>
        public static void AsociarConEntidad(Documento documento, int entidad_id)
        {
            var valores_update = new Dictionary<string, string>();
            // The entity id is formatted as an int value, unlike the object properties used by the
            // other single-column updates.
            valores_update[Entidades.Documento.Columnas.Id_entidad] = DAO.SQLUtils.GetAsSafeSQLParamString(entidad_id);

            var condiciones_update = new Dictionary<string, string>();
            condiciones_update[Entidades.Documento.Columnas.ID_empresa] = DAO.SQLUtils.GetAsSafeSQLParamString(Configuracion.Parametros.Id_empresa);
            condiciones_update[Entidades.Documento.Columnas.Id_Unico] = DAO.SQLUtils.GetAsSafeSQLParamString(documento.Id);

            DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.UPDATE,
                    tabla_documentos,
                    valores_update,
                    condiciones_update
                )
            );
        }

        /// <summary>
        /// A bulk update over the whole table with no Documento argument: it passes one column
        /// name, Id_esperado, and a raw condition text that compares the document's Id_entidad
        /// column with the Entidad table's unique id column. Unlike the other updates here, it has
        /// no ID_empresa condition and no formatted values.
        /// </summary>
        public static void ActualizarIDsEsperados()
        {
            DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.UPDATE,
                    tabla_documentos,
                    Entidades.Documento.Columnas.Id_esperado,
                    $"{Entidades.Documento.Columnas.Id_entidad} = {Entidades.Entidad.Columnas.Id_unico}"
                )
            );
        }

        /// <summary>
        /// Single-column update of the pending balance; the other columns in the row keep their
        /// stored values.
        /// </summary>
        public static void ActualizarSaldoPendiente(Documento documento)
        {
            var campos_update = new Dictionary<string, string>();
            // This and the other single-column updates pass defaultValue: null, while the company
            // and Id conditions use the overload without that argument.
            campos_update[Entidades.Documento.Columnas.Pendiente] = DAO.SQLUtils.GetAsSafeSQLParamString(documento.Pendiente, defaultValue: null);

            var condiciones_update = new Dictionary<string, string>();
            condiciones_update[Entidades.Documento.Columnas.ID_empresa] = DAO.SQLUtils.GetAsSafeSQLParamString(Configuracion.Parametros.Id_empresa);
            condiciones_update[Entidades.Documento.Columnas.Id_Unico] = DAO.SQLUtils.GetAsSafeSQLParamString(documento.Id);

            DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.UPDATE,
                    tabla_documentos,
                    campos_update,
                    condiciones_update
                )
            );
        }

        /// <summary>
        /// Same pattern as ActualizarSaldoPendiente, writing only the No_gravado amount for the
        /// company and document Id match.
        /// </summary>
        public static void ActualizarValorNoGravado(Documento documento)
        {
            var campos_update = new Dictionary<string, string>();
            campos_update[Entidades.Documento.Columnas.No_gravado] = DAO.SQLUtils.GetAsSafeSQLParamString(documento.No_gravado, defaultValue: null);

            var condiciones_update = new Dictionary<string, string>();
            condiciones_update[Entidades.Documento.Columnas.ID_empresa] = DAO.SQLUtils.GetAsSafeSQLParamString(Configuracion.Parametros.Id_empresa);
            condiciones_update[Entidades.Documento.Columnas.Id_Unico] = DAO.SQLUtils.GetAsSafeSQLParamString(documento.Id);

            DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.UPDATE,
                    tabla_documentos,
                    campos_update,
                    condiciones_update
                )
            );
        }

        /// <summary>
        /// Same pattern, writing only the Iva column from documento.Iva.
        /// </summary>
        public static void ActualizarValorIVA(Documento documento)
        {
            var campos_update = new Dictionary<string, string>();
            campos_update[Entidades.Documento.Columnas.Iva] = DAO.SQLUtils.GetAsSafeSQLParamString(documento.Iva, defaultValue: null);

            var condiciones_update = new Dictionary<string, string>();
            condiciones_update[Entidades.Documento.Columnas.ID_empresa] = DAO.SQLUtils.GetAsSafeSQLParamString(Configuracion.Parametros.Id_empresa);
            condiciones_update[Entidades.Documento.Columnas.Id_Unico] = DAO.SQLUtils.GetAsSafeSQLParamString(documento.Id);

            DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.UPDATE,
                    tabla_documentos,
                    campos_update,
                    condiciones_update
                )
            );

        }

        /// <summary>
        /// Writes only the parent document link, so a document can be attached to its parent after
        /// both rows exist.
        /// </summary>
        public static void ActualizarIdDocumentoPadre(Documento documento)
        {
            var campos_update = new Dictionary<string, string>();
            campos_update[Entidades.Documento.Columnas.Id_documento_padre] = DAO.SQLUtils.GetAsSafeSQLParamString(documento.Id_documento_padre, defaultValue: null);

            var condiciones_update = new Dictionary<string, string>();
            condiciones_update[Entidades.Documento.Columnas.ID_empresa] = DAO.SQLUtils.GetAsSafeSQLParamString(Configuracion.Parametros.Id_empresa);
            condiciones_update[Entidades.Documento.Columnas.Id_Unico] = DAO.SQLUtils.GetAsSafeSQLParamString(documento.Id);

            DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.UPDATE,
                    tabla_documentos,
                    campos_update,
                    condiciones_update
                )
            );

        }

        /// <summary>
        /// Same pattern, writing only the Regimen column; like the other single-column updates it
        /// returns nothing about how many rows matched.
        /// </summary>
        public static void ActualizarRegimen(Documento documento)
        {
            var campos_update = new Dictionary<string, string>();
            campos_update[Entidades.Documento.Columnas.Regimen] = DAO.SQLUtils.GetAsSafeSQLParamString(documento.Regimen, defaultValue: null);

            var condiciones_update = new Dictionary<string, string>();
            condiciones_update[Entidades.Documento.Columnas.ID_empresa] = DAO.SQLUtils.GetAsSafeSQLParamString(Configuracion.Parametros.Id_empresa);
            condiciones_update[Entidades.Documento.Columnas.Id_Unico] = DAO.SQLUtils.GetAsSafeSQLParamString(documento.Id);

            DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.UPDATE,
                    tabla_documentos,
                    campos_update,
                    condiciones_update
                )
            );

        }
    }
}
