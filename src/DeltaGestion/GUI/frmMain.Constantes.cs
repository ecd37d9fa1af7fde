using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DeltaGestion.DAO;
using DeltaGestion.Objetos;
using Newtonsoft.Json;

namespace DeltaGestion.GUI
{
    public partial class frmMain
    {
        /// <summary>
        /// Field names of the CSV export. DocumentoNegocio.ExportarCSV compares them with its
        /// hidden text table, so these names are hidden data too.
        /// </summary>
        private static class Columnas
        {
            private static string Oculto(string nombre)
            {
                throw new NotSupportedException("Los datos ocultos (Columnas." + nombre + ") no forman parte de las fuentes.");
            }

            public static string TIPO { get { return Oculto("TIPO"); } }
            public static string COMPROBANTE { get { return Oculto("COMPROBANTE"); } }
            public static string FECHA { get { return Oculto("FECHA"); } }
            public static string RAZON_FDS { get { return Oculto("RAZON_FDS"); } }
            public static string RAZON_SOCIAL { get { return Oculto("RAZON_SOCIAL"); } }
            public static string CUIT { get { return Oculto("CUIT"); } }
            public static string TOTAL { get { return Oculto("TOTAL"); } }
            public static string TOTAL_COMPRAS { get { return Oculto("TOTAL_COMPRAS"); } }
            public static string GRAVADO { get { return Oculto("GRAVADO"); } }
            public static string TOTAL_GRAVADO { get { return Oculto("TOTAL_GRAVADO"); } }
            public static string PERCEPCION { get { return Oculto("PERCEPCION"); } }
            public static string EXENTO { get { return Oculto("EXENTO"); } }
            public static string IVA_RI { get { return Oculto("IVA_RI"); } }
            public static string TOTAL_IVA { get { return Oculto("TOTAL_IVA"); } }
            public static string IMP_INTERNOS { get { return Oculto("IMP_INTERNOS"); } }
        }

        private static class ApiAdministracionNegocio
        {
            /// <summary>
            /// Every document type; the CSV exports remove the ones of the other operation.
            /// </summary>
            public static List<Documento.TipoDocum> GetTipoDocumPorOperacion()
            {
                return Enum.GetValues(typeof(Documento.TipoDocum)).Cast<Documento.TipoDocum>().ToList();
            }
        }

        /// <summary>
        /// User levels by role, on the scale of UsuarioSistema.NivelUsuario (0 = Administrador).
        /// </summary>
        private static class Usuario
        {
            public static class NIVEL
            {
                public const short DEPOSITO = (short)UsuarioSistema.NivelUsuario.Administrador;
                public const short VENDEDOR = (short)UsuarioSistema.NivelUsuario.Operador_con_informes;
            }
        }

        private enum UserLevels
        {
            Vendedores = (int)UsuarioSistema.NivelUsuario.Operador_con_informes,
            // No level of NivelUsuario is the tax inspector's; no user has it.
            Seniat = -1
        }

        /// <summary>
        /// Days between weekly reports by regime.
        /// </summary>
        private enum cantidadDiasIS
        {
            Rimpe = 7
        }

        private static class Reporte_deuda
        {
            // The pending debt report is the balances listing (Reportes.ReporteListadoSaldos).
            public const string NOMBRE_REPORTE = "ListadoSaldos";
        }
    }
}

namespace DeltaGestion
{
    public static class General
    {
        public enum TiposInscripcion
        {
            // Not an AFIP registration type (Constantes.TiposInscripcionAFIP): no company has it.
            RIMPE = -1
        }
    }
}

namespace DeltaGestion.Objetos
{
    internal static class Padron
    {
        /// <summary>
        /// Queues the state of the IIBB registers (rows per province and type) as a JSON file
        /// in the Padron folder of the log files.
        /// </summary>
        public static void ExportarTodosJSON()
        {
            DataTable tabla = DAODB.sQuery("SELECT id_provincia, tipo_padron, COUNT(*) cantidad, MAX(fecha_publicacion) fecha_publicacion FROM Padron GROUP BY id_provincia, tipo_padron", false, false).Tabla;
            string json = JsonConvert.SerializeObject(tabla);
            System.IO.File.WriteAllText(System.IO.Path.Combine(Utils.VentasLogFilesPath("Padron/"), "estado_padron_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".json"), json);
        }
    }
}
