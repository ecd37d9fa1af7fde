using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmMain : FormEx
    {
        /// <summary>
        /// The main window now open, or null before it is created.
        /// </summary>
        public static frmMain DameInstancia()
        {
            return DatosGenerales.mainPrincipal;
        }

        public static frmMain IB_Main
        {
            get { return DatosGenerales.mainPrincipal; }
        }

        private static Form _frmInicio;

        /// <summary>
        /// The start (splash) form while it is open, for work that must run on its message loop
        /// before the main window exists.
        /// </summary>
        public static Form FrmInicio
        {
            get { return (_frmInicio != null && !_frmInicio.IsDisposed) ? _frmInicio : null; }
            internal set { _frmInicio = value; }
        }

        // Fields of the scanned ID: frmMain.LeerQR.cs takes the ID branch only for five '@'-separated
        // fields, reads them in this order and calls the last one "campo 5".
        private const int pos_Respuesta_Campo5 = 4;
        private const int pos_NombresApellidos = 0;
        private const int pos_Sexo = 1;
        private const int pos_NumeroDocumento = 2;
        private const int pos_FechaNacimiento = 3;

        private static class Helper
        {
            public const string DNI_RespuestaCampo5_Masculino = "M";
            public const string DNI_RespuestaCampo5_Femenino = "F";
            public const string DNI_RespuestaCampo5Texto_Contribuyente = "Contribuyente";
            public const string DNI_RespuestaCampo5Texto_Dependiente = "Dependiente";
            public const string DNI_RespuestaCampo5Texto_Otro = "Otro";
        }

        // Texts of the receipt and monthly summary CSV exports.
        private static class My
        {
            public static class ResourcesRes
            {
                public const string reporteCobranzas = "Reporte_cobranzas_";
                public const string hasta = "_hasta_";
                public const string cobranzasDiscriminadas = "_cobranzas_discriminadas.csv";
                public const string msgArchivoGenerado = "Archivo generado.";
                public const string reporteResumenMes = "Resumen_mes_";
                public const string reporteResumenMesAnterior = "Resumen_mes_anterior_";
                public const string reporteResumenMesCSV = "Resumen_mes.csv";
                public const string formatoAnio = "yyyy";
                public const string separadorFecha = "-";
                public const string formatoMes = "MM";
                public const string msgResumenGenerado = "Resumen generado.";
            }
        }
    }
}
