/*
 * Turns terminal rows returned by TerminalDAO into Terminal objects and saves terminals back,
 * choosing insert or update by Id. CargarTerminal fills the caller's own object from the first
 * matching row, while CargarTerminales builds a new object for each row of recently seen
 * terminals. Both hand each row to CompletarDatosTerminal, which copies the non-null columns and
 * can build a display name from the linked system user. GuardarTerminal stores the key from an
 * insert on the object, so a later save of the same object updates it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DeltaGestion.DAO;
using DeltaGestion.Objetos;

namespace DeltaGestion.Negocio
{
    public class TerminalNegocio
    {
        /// <summary>
        /// Aliases share numbers with the main members, so PorIdentificadorSistema (2) runs the
        /// lookup by identifier plus Windows user, PorIdentificadorSistemaWeb (1) runs the
        /// identifier-only lookup, and Activos and TERMINALES (3) only work with CargarTerminales.
        /// </summary>
        public enum Cargar
        {
            Por_ID = 0,
            Por_IdentificadorSistema = 1,
            Por_IdentificadorSistema_UsuarioWindows = 2,
            Por_VistasPorUltimaVez = 3,
            // Names the callers use for the same loads.
            PorIdentificadorSistema = Por_IdentificadorSistema_UsuarioWindows, PorIdentificadorSistemaWeb = Por_IdentificadorSistema, Activos = Por_VistasPorUltimaVez, TERMINALES = Por_VistasPorUltimaVez
        }

        public TerminalNegocio()
        { }

        /// <summary>
        /// Returns the same instance it was given; with no matching row, or with
        /// Por_VistasPorUltimaVez, the object comes back unchanged, and when several rows match
        /// only the first is used.
        /// </summary>
        public static Terminal CargarTerminal(Terminal terminal, Cargar por)
        {
            DataTable tabla = null;

            switch (por)
            {
                case Cargar.Por_ID:
                    tabla = TerminalDAO.CargarPorID(terminal.Id);
                    break;
                case Cargar.Por_IdentificadorSistema:
                    tabla = TerminalDAO.CargarPorIdentificadorSistema(terminal.Identificador_sistema);
                    break;
                case Cargar.Por_IdentificadorSistema_UsuarioWindows:
                    tabla = TerminalDAO.CargarPorIdentificadorSistema(terminal.Identificador_sistema, terminal.Usuario_windows);
                    break;
            }

            if (tabla != null)
            {
                if (tabla.Rows.Count > 0)
                    CompletarDatosTerminal(tabla.Rows[0], terminal);
            }

            return terminal;
        }

        /// <summary>
        /// Only Por_VistasPorUltimaVez queries anything; every other value returns an empty list,
        /// never null, and segundos_ultima_vez is passed straight to the DAO.
        /// </summary>
        public static List<Terminal> CargarTerminales(Cargar por, int segundos_ultima_vez, bool nombre_descriptivo = false)
        {
            DataTable tabla = null;
            List<Terminal> terminales = new List<Terminal>();

            if (por == Cargar.Por_VistasPorUltimaVez)
            {
                tabla = TerminalDAO.CargarPorVistasPorUltimaVez(segundos_ultima_vez);
            }

            if (tabla != null)
            {
                if (tabla.Rows.Count > 0)
                {
                    foreach (DataRow row in tabla.Rows)
                    {
                        Terminal terminal = new Terminal();

                        CompletarDatosTerminal(row, terminal, nombre_descriptivo);

                        terminales.Add(terminal);
                    }
                }
            }

            return terminales;
        }

        public static void ActualizarEstadoSistema(Terminal terminal)
        {
            // A terminal with Id zero or below is skipped without error.
            if (terminal.Id > 0)
                TerminalDAO.ActualizarEstadoSistema(terminal);
        }

        /// <summary>
        /// Id above zero means update; otherwise the key returned by the insert is written back, so
        /// calling this twice on one object inserts once and then updates.
        /// </summary>
        public static int GuardarTerminal(Terminal terminal)
        {
            if (terminal.Id > 0)
                ActualizarTerminal(terminal);
            else
                terminal.Id = InsertarTerminal(terminal);

            return terminal.Id;
        }

        private static int InsertarTerminal(Terminal terminal)
        {
            return TerminalDAO.Insertar(terminal);
        }

        private static void ActualizarTerminal(Terminal terminal)
        {
            TerminalDAO.Actualizar(terminal);
        }

        /// <summary>
        /// Each field is set only when its column is not DBNull, so otherwise it keeps its earlier
        /// value; Te_UsuarioWindows is checked for existence because not every query returns it,
        /// while a missing column among the others makes the row indexer throw.
        /// </summary>
        private static void CompletarDatosTerminal(DataRow rowTerminal, Terminal terminal, bool nombre_descriptivo = false)
        {
            if (DBNull.Value != rowTerminal["Te_ID"])
                terminal.Id = Convert.ToInt32(rowTerminal["Te_ID"]);

            if (DBNull.Value != rowTerminal["Te_IdentificadorSistema"])
                terminal.Identificador_sistema = rowTerminal["Te_IdentificadorSistema"].ToString();

            if (DBNull.Value != rowTerminal["Te_US_ID"])
                terminal.Id_usuario_sistema = Convert.ToInt16(rowTerminal["Te_US_ID"]);

            if (DBNull.Value != rowTerminal["Te_NombreRed"])
                terminal.Nombre_red = rowTerminal["Te_NombreRed"].ToString();

            if (rowTerminal.Table.Columns.Contains("Te_UsuarioWindows"))
            {
                if (DBNull.Value != rowTerminal["Te_UsuarioWindows"])
                    terminal.Usuario_windows = rowTerminal["Te_UsuarioWindows"].ToString();
            }

            if (DBNull.Value != rowTerminal["Te_UltimaVez"])
                terminal.ultima_vez = Convert.ToDateTime(rowTerminal["Te_UltimaVez"]);

            if (DBNull.Value != rowTerminal["Te_SistemaActivo"])
                terminal.Sistema_activo = Convert.ToBoolean(rowTerminal["Te_SistemaActivo"]);

            // Example with Nombre N, Apellido Ruiz, Usuario aruiz and network name PC1: the result
            // is "N' Ruiz (aruiz) de PC1", where N' is what Utils.primerasLetrasMayus returns for
            // N. With only Usuario set it is "aruiz de PC1", and with no linked user it is just
            // "PC1".
            if (nombre_descriptivo)
            {
                string nombre_des = string.Empty;
                if (terminal.Id_usuario_sistema > 0)
                {
                    // Builds the user from its id here, so each row with a linked user creates its
                    // own UsuarioSistema.
                    UsuarioSistema us = new UsuarioSistema(terminal.Id_usuario_sistema);

                    if (!string.IsNullOrEmpty(us.Nombre))
                        nombre_des += Utils.primerasLetrasMayus(us.Nombre);
                    if (!string.IsNullOrWhiteSpace(nombre_des))
                        nombre_des += " ";
                    if (!string.IsNullOrEmpty(us.Apellido))
                        nombre_des += us.Apellido;
                    if (!string.IsNullOrWhiteSpace(nombre_des))
                        nombre_des += " ";
                    // The login is wrapped in parentheses only when a name or surname already
                    // precedes it.
                    if (!string.IsNullOrWhiteSpace(nombre_des))
                        nombre_des += "(" + us.Usuario + ")";
                    else
                        nombre_des += us.Usuario;
                    if (!string.IsNullOrWhiteSpace(nombre_des))
                        nombre_des += " ";
                }
                if (!string.IsNullOrWhiteSpace(nombre_des))
                    nombre_des += "de " + terminal.Nombre_red;
                else
                    nombre_des = terminal.Nombre_red;

                terminal.Nombre_descriptivo = nombre_des;

            }
            
        }
    }
}
