/*
 * Models a recurring billing service for a customer entity: its price list, items, periodicity,
 * billing cycle, last invoice and last period covered. The next period end is not stored; it is
 * worked out on every read from periodicity, cycle, last period end and Mes_vencido through
 * ServicioRecurrenteNegocio. Each ServicioRecurrenteItem ties an article, quantity and date range
 * to a service by Id_servicio.
 */
using System;
using System.Collections.Generic;
using DeltaGestion.Negocio;

namespace DeltaGestion.Objetos
{
    public class ServicioRecurrente
    {
        #region Consts

        /// <summary>
        /// Regular periods are numbered by their length in months, for example Trimestral = 3 and
        /// Bianual = 24.
        /// </summary>
        public enum Periodicidad
        {
            NoEstablecido = 0,
            Mensual = 1,
            Bimestral = 2,
            Trimestral = 3,
            Semestral = 6,
            Anual = 12,
            Bianual = 24,
            // Periods no value above means: every four months (numbered by its months), a custom
            // period chosen in the service form, and fortnightly (under a month, numbered apart).
            Cuatrimestral = 4, Personalizado = 25, QUINCENAL = 26
        }

        public enum Ciclo
        {
            NoEstablecido = 0,
            Inmediato = 1,
            Proporcional = 2,
            PrimerDiaHabil = 3
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Gives each new service a ListaPrecio built from (0, 0, 0), an empty item list and an
        /// empty Documento, so Lista_precio, Items and Ultima_factura start non-null.
        /// </summary>
        public ServicioRecurrente()
        {
            if (Lista_precio == null)
            {
                Lista_precio = new ListaPrecio(0, 0, 0);
            }
            if (Items == null)
                Items = new List<ServicioRecurrenteItem>();
            if (Ultima_factura == null)
                Ultima_factura = new Documento();
        }

        /// <summary>
        /// A positive id sets Id and fills the service through ObtenerServicio by Id; any other id
        /// leaves an empty service with Id 0.
        /// </summary>
        public ServicioRecurrente(int id)
            : this()
        {
            if (id > 0)
            {
                Id = id;
                ServicioRecurrente Cargar_servicio = ServicioRecurrenteNegocio.ObtenerServicio(this, ServicioRecurrenteNegocio.ObtenerServicioRecurrentePor.Id);
            }
        }

        #endregion consctructor

        public int Id { get; set; }
        public Entidad Entidad { get; set; }
        /// <summary>
        /// Returns an empty string when no Entidad is set; otherwise returns the entity's Rsocial
        /// passed through Utils.FormatearRSocial.
        /// </summary>
        public string Cliente
        {
            get
            {
                if (this.Entidad == null)
                    return "";
                else
                    return Utils.FormatearRSocial(this.Entidad.Rsocial);
            }
        
        }
        public ListaPrecio Lista_precio { get; set; }
        public string Nombre { get; set; }
        public Periodicidad Periodicidad_servicio { get; set; }
        public Ciclo Ciclo_servicio { get; set; }
        public bool Mes_vencido { get; set; }
        public DateTime Fecha_ultima_factura { get; set; }
        public DateTime Ultimo_periodo_hasta { get; set; }
        /// <summary>
        /// Recomputed on each read, so changing Periodicidad_servicio, Ciclo_servicio,
        /// Ultimo_periodo_hasta or Mes_vencido changes the result at once.
        /// </summary>
        public DateTime Proximo_periodo_hasta { get {

            return ServicioRecurrenteNegocio.CalcularProximoPeriodo(this.Periodicidad_servicio,
                                                                        this.Ciclo_servicio, 
                                                                            this.Ultimo_periodo_hasta, 
                                                                                this.Mes_vencido ? true : false);
        } }
        public Documento Ultima_factura { get; set; }
        public List<ServicioRecurrenteItem> Items { get; set; }
        public bool Activo { get; set; }

        public bool Marcado { get; set; }
    }

    public class ServicioRecurrenteItem
    {
        /// <summary>
        /// New items start as never invoiced.
        /// </summary>
        public ServicioRecurrenteItem()
        {
            Nunca_facturado = true;
        }
        public int Id { get; set; }
        public int Id_servicio { get; set; }
        public int Id_articulo { get; set; }
        public decimal Cantidad { get; set; }
        public short Id_unidad_medida { get; set; }
        public short Id_lista_precio { get; set; }
        public string Texto { get; set; }
        public DateTime Fecha_desde { get; set; }
        public DateTime Fecha_hasta { get; set; }
        public short Posicion { get; set; }
        public bool Nunca_facturado { get; set; }

    }
}
