using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

namespace DeltaGestion.Objetos.AFIP
{
    /// <summary>
    /// Entry points of Epson's native EpsonFiscalInterface library used by
    /// EpsonImpresoraFiscalRG3561. Every call returns the printer's error code, 0 meaning success.
    /// When the library is not installed the first call throws DllNotFoundException.
    /// </summary>
    internal static class DLLEpson
    {
        private const string DLL = "EpsonFiscalInterface";

        [DllImport(DLL)] public static extern int ConfigurarVelocidad(int velocidad);
        [DllImport(DLL)] public static extern int ConfigurarPuerto(string puerto);
        [DllImport(DLL)] public static extern int Conectar();
        [DllImport(DLL)] public static extern int Desconectar();
        [DllImport(DLL)] public static extern int Cancelar();
        [DllImport(DLL)] public static extern int AbrirComprobante(int tipo_comprobante);
        [DllImport(DLL)] public static extern int CargarDatosCliente(string nombre_o_razon_social1, string nombre_o_razon_social2, string domicilio1, string domicilio2, string domicilio3, int tipo_documento, string numero_documento, int responsabilidad_iva);
        [DllImport(DLL)] public static extern int ImprimirItem(int modificador_item, string descripcion, string cantidad, string precio, int tasa_iva, int ii_modo, string ii_valor, int tipo_codigo, string codigo, string codigo_unidad_matrix, int unidad_medida);
        [DllImport(DLL)] public static extern int CargarAjuste(int tipo_ajuste, string descripcion, string monto, int tasa_iva, string codigo_interno);
        [DllImport(DLL)] public static extern int ImprimirCierreX();
        [DllImport(DLL)] public static extern int ImprimirCierreZ();
        [DllImport(DLL)] public static extern int ConsultarNumeroComprobanteUltimo(string tipo_comprobante, StringBuilder respuesta, int largo_respuesta);
        [DllImport(DLL)] public static extern int ConsultarFechaHora(StringBuilder respuesta, int largo_respuesta);
        [DllImport(DLL)] public static extern int ConsultarDescripcionDeError(int error, StringBuilder respuesta, int largo_respuesta);

        /// <summary>
        /// Amount or quantity as the text the library takes: invariant culture, dot as the
        /// decimal separator, no thousands separator.
        /// </summary>
        public static string convertirASAP17(this double valor)
        {
            return valor.ToString("0.##########", CultureInfo.InvariantCulture);
        }
    }
}
