/*
 * Turns user rows from UsuarioDAO into UsuarioSistema objects and sends saves and deletes back to
 * it. Loads read DataTables from the DAO and pass each row to CompletarDatosUsuario, which copies
 * non-null columns onto an existing object. Saving chooses update or insert from the Id. All
 * members are static and keep no state.
 */
using DeltaGestion.DAO;
using DeltaGestion.Objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;


namespace DeltaGestion.Negocio
{
    public class UsuarioNegocio
    {
        #region Constructor
        public UsuarioNegocio()
        {
        }
        #endregion

        #region Enums
        /// <summary>
        /// The alias members reuse the first three values, so ELIMINADO and No_cargar_ninguno act
        /// exactly like Por_EmpresaID, and Completo and UsuarioPassword act like Por_Usuario, in
        /// every comparison and switch below.
        /// </summary>
        public enum Cargar
        {
            ById,
            Por_Usuario,
            Por_EmpresaID,
            // Names the callers use for the same loads.
            PorId = ById,
            Completo = Por_Usuario,
            UsuarioPassword = Por_Usuario,
            ELIMINADO = Por_EmpresaID,
            No_cargar_ninguno = Por_EmpresaID
        };

        /// <summary>
        /// Ids of the two entries offered besides the stored users: all users (no filter) and the
        /// built-in administrator, who logs in with id 1.
        /// </summary>
        public enum Usuarios : short
        {
            Todos = 0,
            Administrador = 1
        }
        #endregion


        #region Cargar Datos
        /// <summary>
        /// Only Por_EmpresaID or its aliases query the DAO. Any other value leaves registros null,
        /// so the method returns an empty list rather than null.
        /// </summary>
        public static List<UsuarioSistema> CargarUsuarios(Cargar por, int id_empresa = 0)
        {
            List<UsuarioSistema> usuarios = new List<UsuarioSistema>();

            DataTable registros = null;
            if (por == Cargar.Por_EmpresaID)
            {
                // Passing 0 selects the configured company. For example,
                // CargarUsuarios(Cargar.Por_EmpresaID) loads the users of
                // Configuracion.Parametros.Id_empresa.
                if (id_empresa == 0)
                {
                    id_empresa = Configuracion.Parametros.Id_empresa;
                }
                registros = UsuarioDAO.CargarPorIDEmpresa(id_empresa);
            }

            if (registros != null)
            {
                if (registros.Rows.Count > 0)
                {
                    foreach (DataRow registro in registros.Rows)
                    {
                        usuarios.Add(CompletarDatosUsuario(registro, new UsuarioSistema()));
                    }
                }
            }
            return usuarios;
        }

        /// <summary>
        /// Fills the passed object in place from the first matching row and returns that same
        /// object. ById looks up by usuario.Id and Por_Usuario by usuario.Usuario. With no match
        /// the object comes back unchanged.
        /// </summary>
        public static UsuarioSistema CargarUsuario(UsuarioSistema usuario, Cargar por)
        {
            DataTable registros = null;

            switch (por)
            {
                case Cargar.ById:
                    registros = UsuarioDAO.CargarPorID(usuario.Id);
                    break;
                case Cargar.Por_Usuario:
                    registros = UsuarioDAO.CargarPorNombreUsuario(usuario.Usuario);
                    break;
            }
            if (registros.Rows.Count > 0)
            {
                usuario = CompletarDatosUsuario(registros.Rows[0], usuario);
            }
            return usuario;
        }
        #endregion

        #region Guardar Datos
        /// <summary>
        /// An Id above 0 updates the existing record. An Id of 0 or less inserts and writes the
        /// DAO's new id onto the object, so both paths return the record's id.
        /// </summary>
        public static short GuardarUsuario(UsuarioSistema usuario)
        {
            if (usuario.Id > 0)
            {
                ActualizarUsuario(usuario);
            }
            else
            {
                usuario.Id = InsertarUsuario(usuario);
            }

            return (usuario.Id);
        }

        private static short InsertarUsuario(UsuarioSistema usuario)
        {
            return UsuarioDAO.Insertar(usuario);
        }

        private static void ActualizarUsuario(UsuarioSistema usuario)
        {
            UsuarioDAO.Actualizar(usuario);
        }
        #endregion

        #region Eliminar Datos
        /// <summary>
        /// Users without a positive Id are ignored.
        /// </summary>
        public static void EliminarUsuario(UsuarioSistema usuario)
        {
            if (usuario.Id > 0)
            {
                UsuarioDAO.Eliminar(usuario);
            }
        }
        #endregion


        #region Auxiliares
        /// <summary>
        /// Columns are read by position through UsuarioDAO.campos, so that enum must match the
        /// DAO's column order. A DBNull column keeps the property's current value. Convert.ToInt16
        /// throws OverflowException for an id or nivel outside -32768 to 32767.
        /// </summary>
        private static UsuarioSistema CompletarDatosUsuario(DataRow registro, UsuarioSistema usuario)
        {
            //Datos del Usuario
            if (registro[(int)UsuarioDAO.campos.id] != DBNull.Value)
            {
                usuario.Id = Convert.ToInt16(registro[(int)UsuarioDAO.campos.id]);
            }
            if (registro[(int)UsuarioDAO.campos.nombre] != DBNull.Value)
            {
                usuario.Nombre = Convert.ToString(registro[(int)UsuarioDAO.campos.nombre]);
            }
            if (registro[(int)UsuarioDAO.campos.apellido] != DBNull.Value)
            {
                usuario.Apellido = Convert.ToString(registro[(int)UsuarioDAO.campos.apellido]);
            }
            if (registro[(int)UsuarioDAO.campos.usuario] != DBNull.Value)
            {
                usuario.Usuario = Convert.ToString(registro[(int)UsuarioDAO.campos.usuario]);
            }
            if (registro[(int)UsuarioDAO.campos.password] != DBNull.Value)
            {
                usuario.Password = Convert.ToString(registro[(int)UsuarioDAO.campos.password]);
            }
            if (registro[(int)UsuarioDAO.campos.nivel] != DBNull.Value)
            {
                usuario.Nivel = Convert.ToInt16(registro[(int)UsuarioDAO.campos.nivel]);
            }
            return usuario;
        }
        #endregion

    }
}
