/*
 * Models a branch with id, Cuit, number and name. Each constructor sets one key and, when that key
 * is usable, fills the instance through SucursalNegocio.ObtenerSucursal by that key.
 */
using DeltaGestion.Negocio;

namespace DeltaGestion.Objetos
{
    public class Sucursal
    {
        public Sucursal() { }

        /// <summary>
        /// Overloads are chosen by argument type: new Sucursal(5) takes this int id path, while a
        /// lookup by number needs a short such as (short)5. Values below 1 skip the lookup.
        /// </summary>
        public Sucursal(int id_sucursal)
            : this()
        {
            if (id_sucursal < 1)
                return;

            Id = id_sucursal;
            Sucursal Datos_sucursal = SucursalNegocio.ObtenerSucursal(this, SucursalNegocio.ObtenerSucursalPor.Id);
        }

        public Sucursal(short numero_sucursal)
            : this()
        {
            if (numero_sucursal < 1)
                return;

            Numero = numero_sucursal;
            Sucursal Datos_sucursal = SucursalNegocio.ObtenerSucursal(this, SucursalNegocio.ObtenerSucursalPor.Numero);
        }

        public Sucursal(string nombre_sucursal)
            : this()
        {
            if (string.IsNullOrWhiteSpace(nombre_sucursal))
                return;

            Nombre = nombre_sucursal;
            Sucursal Datos_sucursal = SucursalNegocio.ObtenerSucursal(this, SucursalNegocio.ObtenerSucursalPor.Nombre);
        }


        public int Id { get; set; }
        public long Cuit { get; set; }
        public short Numero { get; set; }
        public string Nombre { get; set; }
    }
}
