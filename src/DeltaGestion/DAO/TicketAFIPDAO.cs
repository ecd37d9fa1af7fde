/*
 * Saves and reads AFIP tickets in the ticket_afip table, matched by CUIT, webservice and an
 * environment label taken from the test flag. Each public method builds column-to-value
 * dictionaries, passes them to DAODB.ArmarQuery and runs the result with DAODB.sQuery. The static
 * constructor fills the select columns before any query runs.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DeltaGestion.Objetos.AFIP;

namespace DeltaGestion.DAO
{
    sealed class TicketAFIPDAO
    {
        static string tabla_defecto = "ticket_afip";
        /// <summary>
        /// Set once by the static constructor; its keys are the columns CargarPorCUIT reads.
        /// </summary>
        static Dictionary<string, string> campos_select;

        /// <summary>
        /// Insert and update share this, so both write the same four columns and never the id.
        /// </summary>
        static Dictionary<string, string> campos_update_insert(TicketAFIP ticket)
        {
            string ambiente = "PRODUCCIÓN";

            if (ticket.Es_prueba)
                ambiente = "HOMOLOGACIÓN";

            Dictionary<string, string> campos =
                new Dictionary<string, string>();

            campos.Add("cuit", ticket.Cuit.ToString());
            campos.Add("webservice", ticket.Webservice);
            campos.Add("ambiente", ambiente);
            campos.Add("ticket", ticket.Ticket);

            return campos;
        }

        public static DataTable CargarPorCUIT(long cuit,
            string webservice, bool prueba)
        {
            // This label must match the one campos_update_insert writes, or a stored test ticket
            // is not found.
            string sAmbiente = "PRODUCCIÓN";

            if (prueba)
                sAmbiente = "HOMOLOGACIÓN";

            Dictionary<string, string> where =
                new Dictionary<string, string>();

            where.Add("cuit", cuit.ToString());
            where.Add("webservice", webservice);
            where.Add("ambiente", sAmbiente);

            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT,
                tabla_defecto, campos_select, where)).Tabla;
        }

        public static Int16 Insertar(TicketAFIP ticket)
        {
            // Convert.ToInt16 throws OverflowException if the returned Id is above 32767.
            return Convert.ToInt16(DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.INSERT,
                tabla_defecto, campos_update_insert(ticket))).Registro("Id"));
        }

        public static void Actualizar(TicketAFIP ticket)
        {
            Dictionary<string, string> where =
                new Dictionary<string, string>();

            where.Add("id", ticket.Id.ToString());

            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.UPDATE, tabla_defecto,
                campos_update_insert(ticket), where));
        }

        static TicketAFIPDAO()
        {
            campos_select = new Dictionary<string, string>();
            
            campos_select.Add("id", string.Empty);
            campos_select.Add("cuit", string.Empty);
            campos_select.Add("webservice", string.Empty);
            campos_select.Add("ambiente", string.Empty);
            campos_select.Add("ticket", string.Empty);
        }
    }
}
