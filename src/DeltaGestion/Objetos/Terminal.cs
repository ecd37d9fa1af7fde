using DeltaGestion.Negocio;
using System;

namespace DeltaGestion.Objetos
{
    /// <summary>
    /// Representa una terminal o computadora física en la que se está instalando el sistema.
    /// </summary>
    public class Terminal
    {
        /// <summary>
        /// Identificador único de la terminal cargada en el sistema.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Identificador del sistema que posee el cliente DeltaGestion y con el que se accede desde la terminal en diferentes puntos de venta.
        /// </summary>
        public String Identificador_sistema { get; set; }
        /// <summary>
        /// Id del último usuario en configurar el sistema y que aparece por defecto cuando se vuelve a usar.
        /// </summary>
        public Int16 Id_usuario_sistema { get; set; }
        /// <summary>
        /// Se deriva del Registro de Windows de cada terminal.
        /// </summary>
        public String Nombre_red { get; set; }
        /// <summary>
        /// Se deriva del usuario actual del sistema operativo.
        /// </summary>
        public String Usuario_windows { get; set; }
        /// <summary>
        /// Texto opcional para identificar a cada terminal. Ej. Caja 1, PVenta Quilmes, etc.
        /// </summary>
        public String Nombre_descriptivo { get; set; }
        /// <summary>
        /// Fecha y hora de la última vez que se grabó esta terminal. Indica la última vez que el sistema se usó exitosamente.
        /// </summary>
        public DateTime ultima_vez { get; set; }
        /// <summary>
        /// Indica si el sistema está activo en la terminal.
        /// </summary>
        public Boolean Sistema_activo { get; set; }

        /// <summary>
        /// Property initializers have not run a value in yet, so Usuario_windows is always empty
        /// here and is always filled from the current operating system user.
        /// </summary>
        public Terminal()
        {
            if (String.IsNullOrWhiteSpace(Usuario_windows))
                Usuario_windows = System.Environment.UserName;
        }

        /// <summary>
        /// Crea una nueva terminal, cargando los datos desde la base.
        /// </summary>
        /// <param name="identificador_sistema">Identificador de sistema único que proporciona el cliente.</param>
        public Terminal(String identificador_sistema)
            : this()
        {            
            // Usuario_windows is already set by the chained parameterless constructor, so the
            // desktop branch runs whenever the identifier is not blank. A blank identifier loads
            // nothing and leaves the object with defaults.
            if (!String.IsNullOrWhiteSpace(identificador_sistema) && !String.IsNullOrWhiteSpace(Usuario_windows))
            {
                //cargo un terminal para Cliente de DeltaGestion
                this.Identificador_sistema = identificador_sistema;
                // The load fills this same instance; the returned Terminal is not used.
                Terminal t = TerminalNegocio.CargarTerminal(this, TerminalNegocio.Cargar.PorIdentificadorSistema);
            }
            else
            {
                // Only reached when the Windows user name is blank, which then selects the web
                // lookup instead of the desktop one.
                if (!String.IsNullOrWhiteSpace(identificador_sistema))
                {
                    //cargo un terminal para Web
                    this.Identificador_sistema = identificador_sistema;
                    Terminal t = TerminalNegocio.CargarTerminal(this, TerminalNegocio.Cargar.PorIdentificadorSistemaWeb);
                }
            }
        }
    }
}
