/*
 * Keeps one static list of ReportePedidosGenerados_Fila rows shared across the assembly; the list
 * is never created here, so it stays null until assigned.
 */
using System.Collections.Generic;

namespace Support
{
    internal sealed class PedidosGeneradosRowsHolder
    {
        // Fields
        internal static List<global::DeltaGestion.Objetos.ReportePedidosGenerados.ReportePedidosGenerados_Fila> PedidosGeneradosRows;
    }
}
