using DeltaGestion.DAO;
using DeltaGestion.Objetos;
using DeltaGestion.Objetos.AFIP;
using MySql.Data.MySqlClient;

namespace DeltaGestion.Negocio
{
    /// <summary>
    /// Import and removal of a province's IIBB register, as asked by a remote action.
    /// </summary>
    internal static class PadronNegocio
    {
        /// <summary>
        /// Loads the register file of the province and returns the number of rows stored. The
        /// progress of the load goes to the system log.
        /// </summary>
        public static int ImportarProvincia(Provincia provincia, string ruta_padron, string tipo_padron)
        {
            Configuracion.GrabarLogSistema("Importando padrón " + tipo_padron + " de " + provincia.Nombre + ": " + ruta_padron);
            PadronIIBBNegocio.DelegadoNuevoEstado estado = delegate (string texto) { Configuracion.GrabarLogSistema(texto); };
            PadronIIBBNegocio.NuevoEstado += estado;
            try
            {
                return PadronIIBBNegocio.ObtenerPadronIIBBDesdeArchivo(ruta_padron, provincia);
            }
            finally
            {
                PadronIIBBNegocio.NuevoEstado -= estado;
            }
        }

        /// <summary>
        /// Deletes every register row of the province.
        /// </summary>
        public static void EliminarPadronPorProvincia(Provincia provincia)
        {
            DBConn conn = new DBConn();
            conn.Conectar();
            try
            {
                using (MySqlCommand cmd = new MySqlCommand("DELETE FROM Padron WHERE id_provincia = @id_provincia", conn.ConexionDB))
                {
                    cmd.Parameters.AddWithValue("@id_provincia", provincia.Id);
                    cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                conn.Desconectar();
            }
        }
    }
}
