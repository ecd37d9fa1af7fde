namespace DeltaGestion
{
    internal static partial class Program
    {
        /// <summary>Executable of the assistant that Utils.IniciarAsistente starts.</summary>
        public const string NOMBRE_EJECUTABLE_ASISTENTE = "Delta_Asistente.exe";
    }
}
