using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.Objetos
{
    /// <summary>
    /// Clase de Transportes, que desciende de Entidad
    /// </summary>
    public class Transporte : Entidad
    {
        /// <summary>
        /// Tipo de la entidad transporte propio o tercerizado.
        /// </summary>
        public TipoTransporte Tipo_transporte { get; set; }
        /// <summary>
        /// Numero de telefono de la entidad.
        /// </summary>
        public string Telefono { get; set; }


        /// <summary>
        /// Propio is the first member, so a new Transporte defaults to Propio until a load sets
        /// otherwise.
        /// </summary>
        public enum TipoTransporte
        {
            Propio,
            Tercerizado,
            /// <summary>The "A CONSUMIDOR FINAL" entry DatosGenerales puts first in the list.</summary>
            AConsumidorFinal
        }

        /// <summary>
        /// Inicializa una nueva Instancia de la clase Transportes.
        /// </summary>
        public Transporte()
            : base()
        {
        }

        /// <summary>
        /// Inicializa una nueva Instancia de la clase transporte, con un codigo cargando el resto de los datos.
        /// </summary>
        /// <param name="codigo">Codigo de la entidad a cargar.</param>
        public Transporte(string codigo)
            : this()
        {
            // A blank code skips the load and leaves an empty carrier. Which related data is
            // loaded comes from the global configuration, not from the caller.
            if (!String.IsNullOrWhiteSpace(codigo))
            {
                this.Codigo = codigo;
                IEntidad N = TransporteNegocio.CargarTransportes(this,
                    TransporteNegocio.Cargar.PorCodigo,
                    CargaTelefonos: Configuracion.Parametros.Carga_datos_facturacion_telefonos,
                    CargaProvincia: Configuracion.Parametros.Carga_datos_facturacion_provincia,
                    CargaPais: Configuracion.Parametros.Carga_datos_facturacion_pais,
                    CargaCondicionVenta: Configuracion.Parametros.Carga_datos_facturacion_condicion_venta,
                    CargaListaPrecio: Configuracion.Parametros.Carga_datos_facturacion_lista_precio);
            }
        }

        /// <summary>
        /// Inicializa una nueva Instancia de la clase transporte, con un codigo cargando el resto de los datos.
        /// </summary>
        /// <param name="cuit">CUIT de la entidad a cargar.</param>
        public Transporte(long cuit, bool CargaTelefonos = true, bool CargaProvincia = true,
                bool CargaPais = true, bool CargaCondicionVenta = true, bool CargaListaPrecio = true)
            : this()
        {
            // Zero or negative CUIT skips the load. Zone data is always loaded here, whatever the
            // other flags say.
            if (cuit > 0)
            {
                this.Cuit = cuit;
                IEntidad N = TransporteNegocio.CargarTransportes(this,
                    TransporteNegocio.Cargar.PorCUIT,
                    CargaTelefonos,
                    CargaProvincia,
                    CargaPais,
                    CargaCondicionVenta,
                    CargaListaPrecio);
            }
        }

        /// <summary>
        /// Inicializa una nueva Instancia de la clase transporte, con un codigo cargando el resto de los datos.
        /// </summary>
        /// <param name="id">Codigo de la entidad a cargar.</param>
        public Transporte(int id, bool CargaTelefonos = true, bool CargaProvincia = true,
                bool CargaPais = true, bool CargaCondicionVenta = true, bool CargaListaPrecio = true)
            : this()
        {
            // Unlike the other constructors, the Id is not checked, so zero or negative values
            // still go to the load. Zone data is always loaded.
            this.Id = id;
            IEntidad N = TransporteNegocio.CargarTransportes(this,
                TransporteNegocio.Cargar.PorId,
                    CargaTelefonos,
                    CargaProvincia,
                    CargaPais,
                    CargaCondicionVenta,
                    CargaListaPrecio);
        }
    }
}
