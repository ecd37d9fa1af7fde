/*
 * Saves one IVA line of a document by putting the document ID with the percentage, base and value
 * into a column-to-text map and running it as an insert on tabla_ivas through DAODB.
 */
using System.Collections.Generic;
using DeltaGestion.Objetos;
using System.Windows.Forms;

namespace DeltaGestion.DAO
{
    sealed partial class DocumentoDAO
    {

        public static void AsociarIVA(int id_documento, IVA iva)
        {
            Dictionary<string, string> campos_update_insert = new Dictionary<string, string>();
            campos_update_insert.Add(db.Documentos.iID, "" + id_documento);
            campos_update_insert.Add(db.DocumentosIVA.iPorcentaje, "" + iva.Porcentaje);
            campos_update_insert.Add(db.DocumentosIVA.iBase, "" + iva.Base);
            campos_update_insert.Add(db.DocumentosIVA.iValor, "" + iva.Valor);

            DAODB.sQuery(
                DAODB.ArmarQuery(DAODB.TipoQuery.Insert, tabla_ivas, campos_update_insert)
                );
        }
//FIN DocumentoDAO
    }
}
