/*
 * Turns database rows about emails into Email objects and saves Email objects back through
 * EmailDAO. The two load methods fetch a DataTable from EmailDAO and pass each row to
 * CompletarDatosEmail, which copies the columns onto an Email. Guardar picks between update and
 * insert based on whether the email already has an Id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DeltaGestion.DAO;
using DeltaGestion.Objetos;

namespace DeltaGestion.Negocio
{
    public class EmailNegocio
    {
        public EmailNegocio()
        {

        }

        /// <summary>
        /// The extra names are aliases, so passing Id or Por_id_email acts exactly like ById, and
        /// IdFormatoImagenIdTemplate or UltimaIteracion acts exactly like Por_Estado.
        /// </summary>
        public enum Cargar
        {
            ById, Por_IDDocumento, Por_Estado,
            // Names the callers use for the same loads.
            Id = ById, Por_id_email = ById, IdFormatoImagenIdTemplate = Por_Estado, UltimaIteracion = Por_Estado
        }

        public static List<Email> CargarEmails(Cargar por, int parametro = 0, Email.EstadoEmail estado = Email.EstadoEmail.SinAccion, bool solo_documentos = true)
        {
            List<Email> lista_emails = new List<Email>();

            DataTable tbl_emails = null;

            // Only Por_Estado (or one of its aliases) runs a query; any other value leaves the
            // table null, and the method returns an empty list.
            if (por == Cargar.Por_Estado)
            {
                tbl_emails = DeltaGestion.DAO.EmailDAO.CargarPorEstado((short)estado);
            }

            if (tbl_emails != null)
            {
                if (tbl_emails.Rows.Count > 0)
                {
                    foreach (DataRow r in tbl_emails.Rows)
                    {
                        Email email = CompletarDatosEmail(r, new Email());
                        // With solo_documentos true, an email whose Id_documento is zero or
                        // negative is left out of the list.
                        if (!solo_documentos)
                        {
                            lista_emails.Add(email);
                        }
                        else
                        {
                            if (email.Id_documento > 0)
                                lista_emails.Add(email);
                        }
                    }
                }
            }

            return lista_emails;
        }

        /// <summary>
        /// Fills the caller's Email in place from the first matching row and returns it; when
        /// nothing matches, or por is Por_Estado, the same object comes back unchanged.
        /// </summary>
        public static Email CargarEmail(Email email, Cargar por, Email.EstadoEmail estado = Email.EstadoEmail.SinAccion)
        {
            DataTable tbl_email = null;

            if (por == Cargar.ById)
            {
                tbl_email = EmailDAO.CargarPorID(email.Id);
            }
            else if (por == Cargar.Por_IDDocumento)
            {
                // estado is passed to the query only in this branch, so a document lookup is also
                // filtered by status.
                tbl_email = EmailDAO.CargarPorIDDocumento(email.Id_documento, (short)estado);
            }

            if (tbl_email != null)
            {
                if (tbl_email.Rows.Count > 0)
                {
                    // Any rows after the first are ignored.
                    email = CompletarDatosEmail(tbl_email.Rows[0], email);
                }
            }

            return email;
        }

        public static int Guardar(Email email)
        {
            // For example, a new email with Id 0 is inserted, and the returned key (say 57) is
            // written to email.Id, so the caller's object now carries its key.
            if (email.Id > 0)
            {
                Actualizar(email);
            }
            else
            {
                email.Id = Insertar(email);
            }

            // Retorna el id del email:
            return email.Id;
        }

        #region Métodos Auxiliares:

        private static void Actualizar(Email email)
        {
            if (email.Id > 0)
            {
                EmailDAO.Actualizar(email);
            }
        }

        private static int Insertar(Email email)
        {
            return EmailDAO.Insertar(email);
        }

        /// <summary>
        /// A column that holds DBNull is skipped, so the email keeps whatever value that property
        /// already had.
        /// </summary>
        private static Email CompletarDatosEmail(DataRow row, Email email)
        {
            if (System.DBNull.Value != row["CodEmail"])
            {
                email.Id = Convert.ToInt32(row["CodEmail"]);
            }
            if (System.DBNull.Value != row["CodDocumento"])
            {
                email.Id_documento = Convert.ToInt32(row["CodDocumento"]);
            }
            if (System.DBNull.Value != row["EmailDestino"])
            {
                email.Destino = Convert.ToString(row["EmailDestino"]);
            }
            if (System.DBNull.Value != row["Email_Asunto"])
            {
                email.Asunto = Convert.ToString(row["Email_Asunto"]);
            }
            if (System.DBNull.Value != row["Email_Mensaje"])
            {
                email.Mensaje = Convert.ToString(row["Email_Mensaje"]);
            }
            if (System.DBNull.Value != row["Email_RutaAdjunto"])
            {
                email.Ruta_adjunto = Convert.ToString(row["Email_RutaAdjunto"]);
            }
            if (System.DBNull.Value != row["Email_EnviaDestinoEntidad"])
            {
                email.Envia_destinos_entidad = Convert.ToBoolean(row["Email_EnviaDestinoEntidad"]);
            }
            if (System.DBNull.Value != row["Email_Estado"])
            {
                // The stored short is cast straight to the enum, so a value that matches no named
                // member still loads without an error.
                email.Estado = (Email.EstadoEmail)Convert.ToInt16(row["Email_Estado"]);
            }

            return email;
        }

        #endregion
    }
}
