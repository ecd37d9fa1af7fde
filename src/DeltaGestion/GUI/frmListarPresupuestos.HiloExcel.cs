using System;

namespace DeltaGestion.GUI
{
    public partial class frmListarPresupuestos : FormEx
    {
        /// <summary>
        /// State handed to the Excel export thread started by ExportaraExcel: the export runs
        /// ReporteAExcel and then closes the progress dialog.
        /// </summary>
        private sealed class ExcelExportState
        {
            public frmListarPresupuestos OwnerForm;
            public string nombre_mes;
            public string archivo_excel;
            public bool exporto_ok;
            public string error_exportacion;

            internal void ExportExcel()
            {
                try
                {
                    exporto_ok = OwnerForm.ReporteAExcel(archivo_excel, nombre_mes, OwnerForm.dtpDesde.Value);
                }
                catch (Exception ex)
                {
                    error_exportacion = ex.Message;
                }

                OwnerForm.lanzarTareaFinalizada();
            }
        }
    }
}
