namespace Support {
    internal sealed class DriveListHolder {
        /// <summary>
        /// Static with no initializer, so it stays null until some code assigns a list, and every
        /// reader then shares that one reference.
        /// </summary>
        internal static System.Collections.Generic.List<System.IO.DriveInfo> DriveList;
    }
    internal sealed class UpdateServiceHolder {
        internal static DeltaGestion.ws.pribetia.com.ar.ActualizacionDelta UpdateService;
    }
    internal sealed class PendingIdHolder {
        /// <summary>
        /// Follows the same pattern: one null-initialized list shared across the assembly.
        /// </summary>
        internal static System.Collections.Generic.List<int> PendingIds;
    }
    internal sealed class AssemblyHolder {
        internal static System.Reflection.Assembly HostAssembly;
    }
    internal sealed class CostsFormHolder {
        internal static DeltaGestion.GUI.frmCostosProveedores CostsForm;
    }
    internal sealed class IvaReportHolder {
        internal static DeltaGestion.Objetos.ReporteIVA2021 IvaReport;
    }
    internal sealed class ErrorHolder {
        /// <summary>
        /// Holds only one exception at a time, and each assignment replaces the previous value.
        /// </summary>
        internal static System.Exception LastError;
    }
}
