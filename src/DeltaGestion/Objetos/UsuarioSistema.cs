using DeltaGestion.Negocio;
using System;

namespace DeltaGestion.Objetos
{
    /// <summary>
    /// Representa un usuario del sistema con privilegios sobre el mismo.
    /// </summary>
    public class UsuarioSistema
    {
        /// <summary>
        /// The numeric order of these members matters wherever Nivel is compared or cast against
        /// them. Administrador is 0.
        /// </summary>
        public enum NivelUsuario
        {
            Administrador,
            Operador_con_informes,
            Operador_sin_informes,
            Operador_supervisor,
            Operador_supervisado,
            Operador_pasante
        }

        /// <summary>
        /// Devuelve el texto del usuario no registrado.
        /// </summary>
        public static string No_registrado { get { return "Usuario no registrado"; } }
        /// <summary>
        /// Id del usuario.
        /// </summary>
        public short Id { get; set; }
        /// <summary>
        /// Nombre del usuario.
        /// </summary>
        public string Nombre { get; set; }
        /// <summary>
        /// Apellido del usuario.
        /// </summary>
        public string Apellido { get; set; }
        /// <summary>
        /// Login del usuario.
        /// </summary>
        public string Usuario { get; set; }
        /// <summary>
        /// Clave del usuario.
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// Nivel de acceso del usuario al sistema.
        /// </summary>
        public short Nivel { get; set; }
        /// <summary>
        /// Si tiene asignado el permiso de supervisor. Este permiso particular permite autorizar ventas sin cargo a remitir por parte del Administrador de Gestión Comercial.
        /// </summary>
        public bool Es_supervisor { get; set; }

        /// <summary>
        /// Devuelve un nombre capitalizado del vendedor, o su usuario si no tiene nombre/apellido.
        /// </summary>
        public string Usuario_nombre
        {
            // Prefers the login name unless the first or last name is longer than it, in which
            // case it builds "Nombre Apellido". For example, login "jp" with Nombre "Juan" gives
            // "Juan".
            get
            {
                string nombre_usuario = string.Empty;

                if (!String.IsNullOrWhiteSpace(this.Usuario))
                    nombre_usuario = this.Usuario;

                try
                {
                    if ((this.Nombre != null && this.Nombre.Length > nombre_usuario.Length)
                        || (this.Apellido != null && this.Apellido.Length > nombre_usuario.Length))
                    {
                        nombre_usuario = string.Empty;
                        if (!String.IsNullOrWhiteSpace(this.Nombre))
                            nombre_usuario = this.Nombre;
                        if (!String.IsNullOrWhiteSpace(this.Apellido))
                        {
                            if (!String.IsNullOrWhiteSpace(nombre_usuario)) nombre_usuario += " ";
                            nombre_usuario += this.Apellido;
                        }
                    }

                    // Results of two characters or fewer are marked as unregistered. An empty
                    // result gives "No registrado - ".
                    if (nombre_usuario.Length <= 2) nombre_usuario = "No registrado - " + nombre_usuario;
                }
                catch
                {
                }

                return nombre_usuario;
            }
        }

        public UsuarioSistema()
        {
            Es_supervisor = false;
        }
        /// <summary>
        /// Crea un usuario cargándolo desde la base.
        /// </summary>
        /// <param name="id_usuario">Id del usuario.</param>
        public UsuarioSistema(Int16 id_usuario)
            : this()
        {
            // Ids of zero or less leave an unloaded user with Es_supervisor false.
            if (id_usuario > 0)
            {
                this.Id = id_usuario;
                // Fills this instance; the returned object is not used.
                UsuarioSistema u = UsuarioNegocio.CargarUsuario(this, UsuarioNegocio.Cargar.PorId);
            }
        }
    }
}
