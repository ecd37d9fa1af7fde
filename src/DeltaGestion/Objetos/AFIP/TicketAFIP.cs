/*
 * Keeps one stored ticket per CUIT, webservice and environment, and loads and saves it through
 * TicketAFIPNegocio and TicketAFIPDAO. The constructor, given a positive CUIT, calls CargarTicket.
 * That method queries CargarPorCUIT and copies the first row onto a new TicketAFIP, leaving an Id
 * of 0 when no row exists. GuardarTicket uses that Id to choose between update and insert, and
 * stores the Id returned by an insert.
 */
using System;
using System.Data;
using DeltaGestion.DAO;

namespace DeltaGestion.Objetos.AFIP
{
    public class TicketAFIP
    {
        public TicketAFIP() { }

        /// <summary>
        /// With a CUIT of 0 or less, nothing is loaded and Cuit, Webservice and Es_prueba keep
        /// their defaults. A non-empty ticket argument replaces the loaded Ticket but keeps the
        /// loaded Id, so a later save updates the existing row.
        /// </summary>
        public TicketAFIP(long cuit, string webservice, bool es_prueba, string ticket = null) : this()
        {

            if (cuit > 0)
            {
                this.Cuit = cuit;
                this.Webservice = webservice;
                this.Es_prueba = es_prueba;

                TicketAFIP ticketCargado = TicketAFIPNegocio.CargarTicket(TicketAFIPNegocio.Cargar.Por_Cuit, this.Cuit, this.Webservice, this.Es_prueba);
                // Only the Id and the ticket text are copied from the stored row. The other fields
                // keep the values passed in.
                if (ticketCargado.Id > 0)
                {
                    this.Id = ticketCargado.Id;
                    this.Ticket = ticketCargado.Ticket;
                }
            }
            if (!String.IsNullOrEmpty(ticket))
            {
                this.Ticket = ticket;
            }
        }

        /// <summary>
        /// 0 means the ticket has no stored row yet, and GuardarTicket inserts it.
        /// </summary>
        public short Id { get; set; }
        public long Cuit { get; set; }
        public string Webservice { get; set; }
        public bool Es_prueba { get; set; }
        public string Ticket { get; set; }
    }

    /// <summary>Columns of the ticket_afip table as TicketAFIPDAO selects them.</summary>
    internal static class TicketAFIP_Columna
    {
        public const string TICA_ID = "id";
        public const string TICA_CUIT = "cuit";
        public const string TICA_WEBSERVICE = "webservice";
        /// <summary>The environment column; TicketAFIPDAO writes HOMOLOGACIÓN for test mode.</summary>
        public const string TICA_ES_PRUEBA = "ambiente";
        public const string AMBIENTE_HOMOLOGACION = "HOMOLOGACIÓN";
        public const string TICA_TICKET = "ticket";
    }

    internal sealed class TicketAFIPNegocio
    {
        public enum Cargar
        {
            Por_Cuit,
        }
        public TicketAFIPNegocio() { }

        public static TicketAFIP CargarTicket(Cargar por, long cuit, string webservice, bool es_prueba)
        {
            TicketAFIP o_tafip = new TicketAFIP();
            DataTable tbl = new DataTable();

            if (por == Cargar.Por_Cuit)
            {
                tbl = TicketAFIPDAO.CargarPorCUIT(cuit, webservice, es_prueba);
            }

            // Only the first row is used when several match. With no rows, the returned ticket has
            // every property at its default.
            if (tbl.Rows.Count > 0)
                CompletarDatosTicket(tbl.Rows[0], o_tafip);

            return o_tafip;
        }

        public static void GuardarTicket(TicketAFIP ticket)
        {
            if (ticket.Id > 0)
            {
                TicketAFIPDAO.Actualizar(ticket);
            }
            else
            {
                // Insert returns the new row's Id, which is set on the ticket so a second save
                // updates that row.
                ticket.Id = TicketAFIPDAO.Insertar(ticket);
            }
        }

        private static void CompletarDatosTicket(DataRow registro, TicketAFIP ticket)
        {
            // Each column is copied only when it is not DBNull. Otherwise the property keeps its
            // default.
            if (registro[TicketAFIP_Columna.TICA_ID.ToString()] != System.DBNull.Value)
            {
                ticket.Id = Convert.ToInt16(registro[TicketAFIP_Columna.TICA_ID.ToString()]);
            }
            
            if (registro[TicketAFIP_Columna.TICA_CUIT.ToString()] != System.DBNull.Value)
            {
                ticket.Cuit = Convert.ToInt64(registro[TicketAFIP_Columna.TICA_CUIT.ToString()]);
            }

            if(registro[TicketAFIP_Columna.TICA_WEBSERVICE.ToString()] != System.DBNull.Value)
            {
                ticket.Webservice = Convert.ToString(registro[TicketAFIP_Columna.TICA_WEBSERVICE.ToString()]);
            }
            
            if (registro[TicketAFIP_Columna.TICA_ES_PRUEBA.ToString()] != System.DBNull.Value)
            {
                // Es_prueba is true only when the environment text equals HOMOLOGACIÓN exactly.
                // Any other text gives false.
                ticket.Es_prueba = Convert.ToString(registro[TicketAFIP_Columna.TICA_ES_PRUEBA.ToString()]) == TicketAFIP_Columna.AMBIENTE_HOMOLOGACION;
            }

            if (registro[TicketAFIP_Columna.TICA_TICKET.ToString()] != System.DBNull.Value)
            {
                ticket.Ticket = Convert.ToString(registro[TicketAFIP_Columna.TICA_TICKET.ToString()]);
            }
        }

    }
}
