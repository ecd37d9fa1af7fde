using System;
using System.Collections.Generic;
using DeltaGestion.Objetos;

namespace DeltaGestion.Negocio
{
    /// <summary>
    /// Writing of the price update screen's results. Each article carries its new value in
    /// _valor_actualizado; it is written through ActualizarCostosPrecios, the articles' own cost
    /// and price write (which runs on its own connection, not on the screen's AccesoDatos).
    /// </summary>
    public partial class ArticuloNegocio
    {
        internal static void actualizarCostoArticuloFakir(Articulo articulo, decimal costo_anterior, AccesoDatos bd)
        {
            ActualizarCosto(articulo);
        }

        internal static void actualizarCostoArticuloFeature(Articulo articulo, decimal costo_anterior, AccesoDatos bd)
        {
            ActualizarCosto(articulo);
        }

        internal static void actualizarCostoArticuloQuo(Articulo articulo, decimal costo_anterior, AccesoDatos bd)
        {
            ActualizarCosto(articulo);
        }

        private static void ActualizarCosto(Articulo articulo)
        {
            articulo.Costo_promedio = articulo._valor_actualizado;
            articulo.Ultimo_precio = Configuracion.FechaActual;
            ActualizarCostosPrecios(articulo);
        }

        /// <summary>
        /// Writes each article's new value into the field of the chosen update type and returns
        /// how many articles were written.
        /// </summary>
        internal static int actualizarArticulosGuiaListaPrecio(List<Articulo> articulos, TipoActualizacionPrecio tipo, bool por_proveedor, AccesoDatos bd)
        {
            int actualizados = 0;
            foreach (Articulo articulo in articulos)
            {
                if (tipo == TipoActualizacionPrecio.Costo) articulo.Costo_promedio = articulo._valor_actualizado;
                else if (tipo == TipoActualizacionPrecio.Utilidad) articulo.Utilidad_Porcentual = articulo._valor_actualizado;
                else articulo.Precio_venta = articulo._valor_actualizado;
                // A new cost or margin gives the sale price from both, as the screen's own update does.
                if (tipo == TipoActualizacionPrecio.Costo || tipo == TipoActualizacionPrecio.Utilidad)
                    articulo.Precio_venta = Utils.redondear((100 + articulo.Utilidad_Porcentual) * articulo.Costo_promedio / 100, Configuracion.Parametros.Decimales_n, true);
                articulo.Ultimo_precio = Configuracion.FechaActual;
                ActualizarCostosPrecios(articulo);
                actualizados++;
            }
            return actualizados;
        }

        /// <summary>Branch the updated prices are kept in: the active branch (0 without one).</summary>
        public static int FuardarEnCero()
        {
            return Configuracion.SucursalActiva != null ? Configuracion.SucursalActiva.Id : 0;
        }

        /// <summary>Branch the update comes from: the active branch as well.</summary>
        public static int ARestarDeSucursal()
        {
            return FuardarEnCero();
        }

        /// <summary>
        /// Records a price list update in the system log; true once it is written.
        /// </summary>
        public static bool RegistrarActualizacionLprecio(int id_usuario, int codigo_origen, int codigo_destino, string descripcion, string resultado, string observaciones, TimeSpan duracion, TimeSpan duracion_confirmacion, int cantidad, int estado)
        {
            try
            {
                Configuracion.GrabarLogSistema(string.Concat(descripcion, " Usuario: ", id_usuario, ". Sucursal origen: ", codigo_origen, ", destino: ", codigo_destino,
                    ". Resultado: ", resultado, " ", observaciones, ". Cambios: ", cantidad, ". Estado: ", estado,
                    ". Duración: ", duracion, " (desde la confirmación: ", duracion_confirmacion, ")"));
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>Starts the update timers again for the next run.</summary>
        public static void RestablecerContadoresEnCero()
        {
            GUI.Globales.Principal.FechaHoraInicioActualizacion = DateTime.Now;
            GUI.Globales.Principal.FechaHoraSegundoFomularioActualizacion = DateTime.Now;
        }
    }
}
