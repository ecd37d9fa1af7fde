/*
 * Keeps one static IEntidad reference shared app-wide; null until assigned.
 */
namespace Support
{
    using DeltaGestion.Objetos;

    internal sealed class EntityHolder2
    {
        internal static IEntidad Entity;
    }
}
