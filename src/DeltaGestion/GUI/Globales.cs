using System;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Estado de la sesión que leen los formularios: el usuario activo y los datos de la
    /// pantalla principal usados por la actualización de precios.
    /// </summary>
    internal static class Globales
    {
        /// <summary>Nivel del usuario activo (UsuarioSistema.NivelUsuario); -1 sin usuario.</summary>
        public static int RolUsuario
        {
            get { return Configuracion.UsuarioActivo != null ? Configuracion.UsuarioActivo.Nivel : -1; }
        }

        public static class Login
        {
            public static UsuarioSistema Usuario { get { return Configuracion.UsuarioActivo; } }
        }

        public static class Principal
        {
            /// <summary>Momento en que se abrió la actualización de precios.</summary>
            public static DateTime FechaHoraInicioActualizacion = DateTime.Now;
            /// <summary>Momento en que se mostró el segundo formulario (vista previa) de la actualización.</summary>
            public static DateTime FechaHoraSegundoFomularioActualizacion = DateTime.Now;
            /// <summary>Herramientas de la pantalla principal; ocultas mientras nadie las muestre.</summary>
            public static readonly Herramientas ztools = new Herramientas();
        }

        public sealed class Herramientas
        {
            public bool Visible { get; set; }
        }
    }
}
