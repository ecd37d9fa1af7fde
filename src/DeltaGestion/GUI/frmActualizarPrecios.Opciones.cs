using System.Collections.Generic;

using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmActualizarPrecios
    {
        /// <summary>
        /// Actualización de costos propia de una línea de productos; General es la actualización
        /// común a todos los artículos.
        /// </summary>
        private enum OpcionActualizacionPrecio
        {
            General,
            AlsaFakir,
            Feature,
            Quo
        }

        /// <summary>
        /// Ninguna pantalla elige otra opción, así que la actualización es la general.
        /// </summary>
        private OpcionActualizacionPrecio OpcionSeleccionada = OpcionActualizacionPrecio.General;

        /// <summary>
        /// Cuenta los artículos cuyo valor nuevo difiere del actual para el tipo de actualización
        /// elegido; con soloCambios en false cuenta todos los afectados.
        /// </summary>
        private decimal ContarActualizaciones(List<Articulo> articulos, bool soloCambios)
        {
            decimal cantidad = 0;
            foreach (var articulo in articulos)
            {
                decimal actual;
                switch (TipoActualizacionSeleccionada)
                {
                    case ArticuloNegocio.TipoActualizacionPrecio.Costo:
                        actual = articulo.Costo_promedio;
                        break;
                    case ArticuloNegocio.TipoActualizacionPrecio.Utilidad:
                        actual = articulo.Utilidad_Porcentual;
                        break;
                    default:
                        actual = articulo.Precio_venta;
                        break;
                }
                if (!soloCambios || articulo._valor_actualizado != actual)
                {
                    cantidad++;
                }
            }
            return cantidad;
        }
    }
}
