using DeltaGestion.Negocio;
using System;

namespace DeltaGestion.Objetos
{
    /// <summary>
    /// Relación entre el artículo y el proveedor con los datos respectivos de la relación
    /// </summary>
    public class ProveedorArticulo
    {
        public ProveedorArticulo() { }
        /// <summary>
        /// Id de la relación artículo proveedor
        /// </summary>
        public int Id { get; set; }
        public Articulo Articulo { get; set; }
        public int Id_articulo
        {
            get
            {
                if(this.Articulo != null)
                {
                    return this.Articulo.Id;
                }
                return CONSTANTE.CeroInt;
            }
        }
        public Proveedor Proveedor { get; set; }
        /// <summary>
        /// Zero when no supplier is attached, same as Id_articulo with no article.
        /// </summary>
        public int Id_proveedor {
            get
            {
                if (this.Proveedor != null)
                {
                    return this.Proveedor.Id;
                }
                return CONSTANTE.CeroInt;
            }
        }
        /// <summary>
        /// Codigo con el que el proveedor identifica al artículo
        /// </summary>
        public string Codigo_proveedor { get; set; }
        public string Nombre_proveedor
        {
            get
            {
                if(this.Proveedor != null)
                {
                    return EntidadNegocio.ObtenerMejorNombre(this.Proveedor);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// First listed phone only; empty when there is no supplier, no list or an empty list.
        /// </summary>
        public string Telefono_proveedor
        {
            get
            {
                if (this.Proveedor != null)
                {
                    if (this.Proveedor.Telefonos != null)
                    {
                        if (this.Proveedor.Telefonos.Count > CONSTANTE.CeroInt)
                        {
                            return this.Proveedor.Telefonos[CONSTANTE.CeroInt].Numero;
                        }
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Precio de referencia del artículo en el precio del proveedor
        /// </summary>
        public decimal Precio_proveedor { get; set; }
        /// <summary>
        /// Precio de referencia del artículo en el precio del proveedor
        /// Formateado para utilizar en los listados
        /// </summary>
        public string Precio_formateado
        {
            get
            {
                // A zero price shows as empty rather than a formatted zero.
                if(this.Precio_proveedor.CompareTo(decimal.Zero) != 0)
                {
                    decimal resultado = this.Precio_proveedor;
                    return resultado.ToString(Configuracion.FormatoNumericoEmpresa);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Precio final según el precio del proveedor y la bonificación del artículo
        /// </summary>
        public decimal Precio_final
        {
            get
            {
                if (this.Bonificacion.CompareTo(decimal.Zero) != 0)
                {
                    return ((100m - Bonificacion) * Precio_proveedor / 100m).Redondear(Configuracion.Parametros.Decimales_n);
                }
                return this.Precio_proveedor;
            }
        }

        /// <summary>
        /// Bonificación del artículo según el proveedor
        /// </summary>
        public decimal Bonificacion { get; set; }
        /// <summary>
        /// Bonificación formateada para utilizar en los listados
        /// </summary>
        public string Bonificacion_formateada
        {
            get
            {
                if (this.Bonificacion.CompareTo(decimal.Zero) != 0)
                {
                    decimal resultado = this.Bonificacion;
                    return resultado.ToString(Configuracion.FormatoPorcentualCorto);
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// Supplier status as defined by ArticuloNegocio.
        /// </summary>
        public ArticuloNegocio.EstadoProveedor EstadoProveedor
        {
            get;
            set;
        }

        /// <summary>Columns of the article's supplier rows (ArticuloDAO.ObtenerProveedores).</summary>
        public enum Campos { Id }

        public static string StaticCampos(Campos campo)
        {
            return "id";
        }
    }
}
