/*
 * Keeps one static Proveedor reference shared across the assembly; it stays null until assigned.
 */
namespace Support
{
    internal sealed class ProveedorHolder
    {
        // Fields
        internal static global::DeltaGestion.Objetos.Proveedor ProveedorItem;
    }
}
