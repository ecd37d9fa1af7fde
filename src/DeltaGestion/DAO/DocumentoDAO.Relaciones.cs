using System.Collections.Generic;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.DAO
{
    sealed partial class DocumentoDAO
    {

        /// <summary>
        /// Actualiza la fecha de vencimiento del documento.
        /// </summary>
        public static void ActualizarVencimiento(Documento documento)
        {
            Dictionary<string, string> campos = new Dictionary<string, string>();

            // The due date goes through DAODB.Valor so it reaches the query as text in the
            // database's date format.
            campos["vencimiento"] = DAODB.Valor(documento.Vencimiento);

            Dictionary<string, string> filtro = new Dictionary<string, string>();
            // Every update on the documents table filters by the current company as well as the
            // id, so a document id from another company matches no row.
            filtro["id_empresa"] = Configuracion.Parametros.Id_empresa.ToString();
            filtro["id"] = documento.Id.ToString();

            DAODB.sQuery(
                DAODB.ArmarQuery(DAODB.TipoQuery.UPDATE, tabla_documentos, campos, filtro, null)
            );
        }

        /// <summary>
        /// Actualiza el CBU informado del documento.
        /// </summary>
        public static void ActualizarCBUInformado(Documento documento)
        {
            Dictionary<string, string> campos = new Dictionary<string, string>();

            campos["cbu_informado"] = documento.Cbu_informado;

            Dictionary<string, string> filtro = new Dictionary<string, string>();
            filtro["id_empresa"] = Configuracion.Parametros.Id_empresa.ToString();
            filtro["id"] = documento.Id.ToString();

            DAODB.sQuery(
                DAODB.ArmarQuery(DAODB.TipoQuery.UPDATE, tabla_documentos, campos, filtro, null)
            );
        }

        /// <summary>
        /// Stores the barcode and check digit for the document with this id in the current company;
        /// the short digit is written as its decimal text.
        /// </summary>
        public static void GuardarCAEBarrasVerificador(int id, string cae_barras, short cae_verificador)
        {
            Dictionary<string, string> campos = new Dictionary<string, string>();
            campos["cae_barras"] = cae_barras;
            campos["cae_verificador"] = cae_verificador.ToString();

            Dictionary<string, string> filtro = new Dictionary<string, string>();
            filtro["id_empresa"] = Configuracion.Parametros.Id_empresa.ToString();
            filtro["id"] = id.ToString();

            DAODB.sQuery(
                DAODB.ArmarQuery(DAODB.TipoQuery.UPDATE, tabla_documentos, campos, filtro, null)
            );
        }

        /// <summary>
        /// Actualiza el estado de respaldo del documento.
        /// </summary>
        public static void SetearEstadoRespaldo(Documento documento, Documento.EstadoRespaldo estado)
        {
            Dictionary<string, string> campos = new Dictionary<string, string>();
            // The state is stored as the enum's integer value, so reordering or renumbering
            // EstadoRespaldo changes what existing rows mean.
            campos["respaldo_estado"] = ((int)estado).ToString();

            Dictionary<string, string> filtro = new Dictionary<string, string>();
            filtro["id_empresa"] = Configuracion.Parametros.Id_empresa.ToString();
            filtro["id"] = documento.Id.ToString();

            // Unlike the other updates, this one runs through the static connection and as UPDATE
            // IGNORE, so rows the database rejects are skipped instead of failing the call.
            DAODB.staticConnection_sQuery(
                DAODB.ArmarQuery(DAODB.TipoQuery.UPDATE_IGNORE, tabla_documentos, campos, filtro, null)
            );
        }

        /// <summary>
        /// Genera la relación entre el documento padre y el hijo.
        /// </summary>
        public static void RelacionarDocumentos(Documento documentoPadre, Documento documentoHijo, decimal saldo)
        {
            // The inserted columns come from campos_update_insert_relaciones; a relation is only
            // inserted here, so linking the same pair twice relies on the table to reject or keep
            // duplicates.
            DAODB.sQuery(
                DAODB.ArmarQuery(DAODB.TipoQuery.INSERT_INTO, tabla_relaciones,
                    campos_update_insert_relaciones(documentoPadre, documentoHijo, saldo)
                )
            );
        }

        /// <summary>
        /// Borra la referencia al documento padre del documento especificado.
        /// </summary>
        public static void BorrarRelacionDocumentoPadre(int id)
        {
            Dictionary<string, string> campos = new Dictionary<string, string>();
            // The parent reference is cleared by setting it to 0, so afterwards the document
            // points at no parent.
            campos["id_documento_padre"] = "0";

            Dictionary<string, string> filtro = new Dictionary<string, string>();
            filtro["id_empresa"] = Configuracion.Parametros.Id_empresa.ToString();
            filtro["id"] = id.ToString();

            DAODB.sQuery(
                DAODB.ArmarQuery(DAODB.TipoQuery.UPDATE, tabla_documentos, campos, filtro, null)
            );
        }

        /// <summary>
        /// Borra todas las relaciones en las que el documento especificado aparece como padre.
        /// </summary>
        public static void BorrarRelacionesDesdeDocumentoPadre(int id)
        {
            // Relations are filtered by parent id only, without id_empresa, so matching rows are
            // deleted whatever company they belong to.
            Dictionary<string, string> filtro = new Dictionary<string, string>();
            filtro["id_documento_padre"] = id.ToString();

            DAODB.sQuery(
                DAODB.ArmarQuery(DAODB.TipoQuery.DELETE, tabla_relaciones, null, filtro, null)
            );
        }

        /// <summary>
        /// Borra todas las relaciones en las que el documento especificado aparece como hijo.
        /// </summary>
        public static void BorrarRelacionesDesdeDocumentoHijo(int id)
        {
            // Like the parent variant, this delete filters on the child id alone.
            Dictionary<string, string> filtro = new Dictionary<string, string>();
            filtro["id_documento_hijo"] = id.ToString();

            DAODB.sQuery(
                DAODB.ArmarQuery(DAODB.TipoQuery.DELETE, tabla_relaciones, null, filtro, null)
            );
        }

        /// <summary>
        /// Borra la relación padre-hijo con el saldo especificado.
        /// </summary>
        public static void BorrarRelacionPadreHijoSaldo(int id_documento_padre, int id_documento_hijo, decimal saldo)
        {
            Dictionary<string, string> filtro = new Dictionary<string, string>();
            filtro["id_documento_padre"] = id_documento_padre.ToString();
            filtro["id_documento_hijo"] = id_documento_hijo.ToString();

            // A saldo of zero adds no saldo filter, so every relation between the two documents is
            // deleted whatever its balance; any other value must match the stored saldo as
            // formatted with two decimals.
            if (saldo != 0)
                filtro["saldo"] = DAODB.Valor(saldo, 2);

            DAODB.sQuery(
                DAODB.ArmarQuery(DAODB.TipoQuery.DELETE, tabla_relaciones, null, filtro, null)
            );
        }
    }
}
