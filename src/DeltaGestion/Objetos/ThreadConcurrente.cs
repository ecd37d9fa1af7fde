using DeltaGestion.Negocio;
using System;

namespace DeltaGestion.Objetos
{
    /// <summary>
    /// Representa una tarea a realizar cuando aparece alguna tarea concurrente.
    /// </summary>
    public class ThreadConcurrente
    {
        public ThreadConcurrente()
        {
        }
        /// <summary>
        /// Loads the task by Id into this instance; the returned object is not used. Id must be set
        /// before the call because it is the lookup key.
        /// </summary>
        public ThreadConcurrente(int id)
            : this()
        {
            // Set before loading, since the load is by Id.
            this.Id = id;
            ThreadConcurrente tc = ThreadsConcurrentesNegocio.CargarConcurrente(this, ThreadsConcurrentesNegocio.CargarConcurrentePor.Id);
        }
        /// <summary>
        /// Builds an unsaved task carrying only a state, with Id left at zero and no load from the
        /// base.
        /// </summary>
        public ThreadConcurrente(EstadoTarea estado)
            : this()
        {
            this.Estado = estado;
        }
        /// <summary>
        /// Id único del thread.
        /// </summary>
        public Int32 Id { get; set; }
        /// <summary>
        /// Fecha de generación del thread.
        /// </summary>
        public DateTime Fecha { get; set; }
        /// <summary>
        /// Tarea a realizar. Asociado a un thread predefinido.
        /// </summary>
        public String Tarea { get; set; }
        /// <summary>
        /// Usuario de Windows que disparó la tarea.
        /// </summary>
        public String Iniciador { get; set; }
        /// <summary>
        /// Usuario de Windows que disparó la tarea.
        /// </summary>
        public String Usuario_windows { get; set; }
        /// <summary>
        /// Parámetro que usa el thread predefinido.
        /// </summary>
        public String Parametro_1 { get; set; }
        /// <summary>
        /// Parámetro 2 que usa el thread.
        /// </summary>
        public String Parametro_2 { get; set; }
        /// <summary>
        /// Estado de la tarea. Si es correcta y se ejecutó, o si no pudo hacerse y el por qué.
        /// </summary>
        public EstadoTarea Estado { get; set; }
        /// <summary>
        /// Log de errores o acciones post-thread
        /// </summary>
        public String Log { get; set; }

        /// <summary>
        /// Estado de tarea.
        /// </summary>
        public enum EstadoTarea
        {
            /// <summary>
            /// Cuando aparece un proceso y debe esperar a que se cumplan otros procesos de concurrencia que sean prioritarios.
            /// </summary>
            EnCola,
            /// <summary>
            /// Cuando un proceso está actualmente siendo ejecutado por el sistema.
            /// </summary>
            EnProceso,
            /// <summary>
            /// Cuando un proceso concluyó correctamente.
            /// </summary>
            Finalizada,
            /// <summary>
            /// Cuando un proceso fue cancelado voluntariamente por el operador, o debe serlo automáticamente porque ya está canceladoo o es intrascendente su ejecución.
            /// </summary>
            Cancelada,
            /// <summary>
            /// Cuando un proceso ha finalizado con errores.
            /// </summary>
            Error
        }
    }
}
