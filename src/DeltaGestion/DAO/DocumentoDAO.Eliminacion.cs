/*
 * Deletes a document's rows from the database by its Id, either the whole document or only its
 * detail rows. Eliminar removes the row in tabla_documentos and then the rows in tabla_items,
 * tabla_ivas and tabla_tributos that point to it through doc_id, and it removes tabla_pagos rows
 * only when asked to. EliminarDetallesDocumento keeps the document row and clears the detail
 * tables chosen by Tipo_docum. Every delete follows one pattern: DAODB.ArmarQuery builds a DELETE
 * from a table name and a one-entry condition dictionary, and DAODB.sQuery runs it with flags and
 * a number read from IntConstants.
 */
using System.Collections.Generic;
using System.Drawing;
using DeltaGestion.Objetos;
using Support;

namespace DeltaGestion.DAO
{
    internal sealed partial class DocumentoDAO
    {

        /// <summary>
        /// Keeps payments by default because elimina_pagos defaults to false. Eliminar(doc) issues
        /// four DELETE statements and Eliminar(doc, true) issues five. Only documento.Id is read,
        /// so no other field of the object affects which rows go, and the object itself is not
        /// changed by the call.
        /// </summary>
        public static void Eliminar (Documento documento, bool elimina_pagos = false)
        {
            // Runs first and removes the document row itself. That row is matched on its own
            // id_doc column, while every later delete matches the doc_id column of a child table.
            // The Id goes in as a string from ToString. The Point(0, 0) and the null arguments are
            // the same in every call here. Each flag comes from comparing an IntConstants value
            // with zero, so any nonzero value counts as true.
            DAODB.sQuery (DAODB.ArmarQuery (DAODB.TipoQuery.DELETE,
                    tabla_documentos,
                    null,
                    new Dictionary<string, string>
                    {
                        { "1_doc.id_doc", documento.Id.ToString () }
                    },
                    null,
                    new Point (0, 0),
                    null,
                    null,
                    IntConstants.Get (292252) != 0,
                    IntConstants.Get (292256) != 0,
                    null),
                IntConstants.Get (292260) != 0,
                IntConstants.Get (292264) != 0,
                IntConstants.Get (292268),
                IntConstants.Get (292272) != 0,
                IntConstants.Get (292276) != 0,
                IntConstants.Get (292280) != 0,
                IntConstants.Get (292284) != 0,
                IntConstants.Get (292288) != 0);

            // Removes all item rows whose doc_id equals the document's Id, with the same argument
            // layout as the delete above but a different set of IntConstants entries.
            DAODB.sQuery (DAODB.ArmarQuery (DAODB.TipoQuery.DELETE,
                    tabla_items,
                    null,
                    new Dictionary<string, string>
                    {
                        { "1_doc.doc_id", documento.Id.ToString () }
                    },
                    null,
                    new Point (0, 0),
                    null,
                    null,
                    IntConstants.Get (292296) != 0,
                    IntConstants.Get (292300) != 0,
                    null),
                IntConstants.Get (292304) != 0,
                IntConstants.Get (292308) != 0,
                IntConstants.Get (292312),
                IntConstants.Get (292316) != 0,
                IntConstants.Get (292320) != 0,
                IntConstants.Get (292324) != 0,
                IntConstants.Get (292328) != 0,
                IntConstants.Get (292332) != 0);

            // Removes the VAT rows in tabla_ivas that carry this document's Id in doc_id.
            DAODB.sQuery (DAODB.ArmarQuery (DAODB.TipoQuery.DELETE,
                    tabla_ivas,
                    null,
                    new Dictionary<string, string>
                    {
                        { "1_doc.doc_id", documento.Id.ToString () }
                    },
                    null,
                    new Point (0, 0),
                    null,
                    null,
                    IntConstants.Get (292340) != 0,
                    IntConstants.Get (292344) != 0,
                    null),
                IntConstants.Get (292348) != 0,
                IntConstants.Get (292352) != 0,
                IntConstants.Get (292356),
                IntConstants.Get (292360) != 0,
                IntConstants.Get (292364) != 0,
                IntConstants.Get (292368) != 0,
                IntConstants.Get (292372) != 0,
                IntConstants.Get (292376) != 0);

            // Removes the tax rows in tabla_tributos that carry this document's Id in doc_id.
            // After this step only payments can still refer to the Id.
            DAODB.sQuery (DAODB.ArmarQuery (DAODB.TipoQuery.DELETE,
                    tabla_tributos,
                    null,
                    new Dictionary<string, string>
                    {
                        { "1_doc.doc_id", documento.Id.ToString () }
                    },
                    null,
                    new Point (0, 0),
                    null,
                    null,
                    IntConstants.Get (292384) != 0,
                    IntConstants.Get (292388) != 0,
                    null),
                IntConstants.Get (292392) != 0,
                IntConstants.Get (292396) != 0,
                IntConstants.Get (292400),
                IntConstants.Get (292404) != 0,
                IntConstants.Get (292408) != 0,
                IntConstants.Get (292412) != 0,
                IntConstants.Get (292416) != 0,
                IntConstants.Get (292420) != 0);

            // Payment rows are deleted only on request. With the default false, any tabla_pagos
            // rows whose doc_id equals this Id stay in the database after the document and its
            // details are gone.
            if (elimina_pagos)
            {
                // Uses the same doc_id condition as the detail deletes, this time on tabla_pagos,
                // with its own block of IntConstants entries.
                DAODB.sQuery (DAODB.ArmarQuery (DAODB.TipoQuery.DELETE,
                        tabla_pagos,
                        null,
                        new Dictionary<string, string>
                        {
                            { "1_doc.doc_id", documento.Id.ToString () }
                        },
                        null,
                        new Point (0, 0),
                        null,
                        null,
                        IntConstants.Get (292428) != 0,
                        IntConstants.Get (292432) != 0,
                        null),
                    IntConstants.Get (292436) != 0,
                    IntConstants.Get (292440) != 0,
                    IntConstants.Get (292444),
                    IntConstants.Get (292448) != 0,
                    IntConstants.Get (292452) != 0,
                    IntConstants.Get (292456) != 0,
                    IntConstants.Get (292460) != 0,
                    IntConstants.Get (292464) != 0);
            }
        }

        /// <summary>
        /// Clears only the detail rows and leaves the document row and its payments in place, for
        /// example so new details can be saved under the same Id. Only two document types are
        /// handled: a presupuesto clears items, VAT rows and tax rows, while a remito clears
        /// only items. Any other type returns without running a query.
        /// </summary>
        public static void EliminarDetallesDocumento(Documento documento)
        {
            // Si el documento incluye items
            if (documento.Tipo_docum == (short)Documento.TipoDocum.Presupuesto)
            {
                // In the presupuesto branch, items are deleted first, then VAT rows, then tax
                // rows, each matched on doc_id just as Eliminar does. Unlike Eliminar, nothing in
                // tabla_documentos is touched, so documento.Id still names an existing row that
                // new details can be attached to.
                DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.DELETE,
                        tabla_items,
                        null,
                        new Dictionary<string, string>
                    {
                        { "1_doc.doc_id", documento.Id.ToString () }
                    },
                        null,
                        new Point(0, 0),
                        null,
                        null,
                        IntConstants.Get(292480) != 0,
                        IntConstants.Get(292484) != 0,
                        null),
                    IntConstants.Get(292488) != 0,
                    IntConstants.Get(292492) != 0,
                    IntConstants.Get(292496),
                    IntConstants.Get(292500) != 0,
                    IntConstants.Get(292504) != 0,
                    IntConstants.Get(292508) != 0,
                    IntConstants.Get(292512) != 0,
                    IntConstants.Get(292516) != 0);

                // Clears the presupuesto's VAT rows from tabla_ivas so that freshly saved rows for
                // the same Id do not add to the old ones.
                DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.DELETE,
                        tabla_ivas,
                        null,
                        new Dictionary<string, string>
                    {
                        { "1_doc.doc_id", documento.Id.ToString () }
                    },
                        null,
                        new Point(0, 0),
                        null,
                        null,
                        IntConstants.Get(292524) != 0,
                        IntConstants.Get(292528) != 0,
                        null),
                    IntConstants.Get(292532) != 0,
                    IntConstants.Get(292536) != 0,
                    IntConstants.Get(292540),
                    IntConstants.Get(292544) != 0,
                    IntConstants.Get(292548) != 0,
                    IntConstants.Get(292552) != 0,
                    IntConstants.Get(292556) != 0,
                    IntConstants.Get(292560) != 0);

                // Clears the presupuesto's tax rows from tabla_tributos, which finishes the
                // presupuesto branch. Payments stay, since tabla_pagos is not queried here.
                DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.DELETE,
                        tabla_tributos,
                        null,
                        new Dictionary<string, string>
                    {
                        { "1_doc.doc_id", documento.Id.ToString () }
                    },
                        null,
                        new Point(0, 0),
                        null,
                        null,
                        IntConstants.Get(292568) != 0,
                        IntConstants.Get(292572) != 0,
                        null),
                    IntConstants.Get(292576) != 0,
                    IntConstants.Get(292580) != 0,
                    IntConstants.Get(292584),
                    IntConstants.Get(292588) != 0,
                    IntConstants.Get(292592) != 0,
                    IntConstants.Get(292596) != 0,
                    IntConstants.Get(292600) != 0,
                    IntConstants.Get(292604) != 0);
            }
            else if (documento.Tipo_docum == (short)Documento.TipoDocum.Remito)
            {
                // The remito branch deletes only from tabla_items. Any tabla_ivas or
                // tabla_tributos rows with this doc_id are left as they are. Tipo_docum is
                // compared with the enum value cast to short, so a document of any other type
                // matches neither branch and the method returns without running a query.
                DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.DELETE,
                        tabla_items,
                        null,
                        new Dictionary<string, string>
                    {
                        { "1_doc.doc_id", documento.Id.ToString () }
                    },
                        null,
                        new Point(0, 0),
                        null,
                        null,
                        IntConstants.Get(292612) != 0,
                        IntConstants.Get(292616) != 0,
                        null),
                    IntConstants.Get(292620) != 0,
                    IntConstants.Get(292624) != 0,
                    IntConstants.Get(292628),
                    IntConstants.Get(292632) != 0,
                    IntConstants.Get(292636) != 0,
                    IntConstants.Get(292640) != 0,
                    IntConstants.Get(292644) != 0,
                    IntConstants.Get(292648) != 0);
            }
        }
    }
}
