/*
 * Models a customer order as a Documento with its own item list and delivery state. Construction
 * always sets the type to Pedido and leaves Entidad and Items non-null, and the id constructor can
 * then fill the object through PedidosNegocio.CargarPedidos.
 */
using System;
using System.Collections.Generic;
using DeltaGestion.Negocio;

namespace DeltaGestion.Objetos
{
    public class Pedido : Documento
    {
        /// <summary>
        /// Only 0, 1 and 2 get a text in the Estado setter; -1 and any other value leave
        /// Estado_desc unchanged.
        /// </summary>
        public enum EstadoPedido
        {
            CualquierEstado = -1,
            Pendiente = 0,
            Parcial = 1,
            Entregado = 2
        }

        public Pedido()
        {
            Conserva_precio = Support.IntConstants.Get(23272) != 0;
            Conserva_factor_cambio = Support.IntConstants.Get(23276) != 0;
            Tipo_docum = (Int16)Documento.TipoDocum.Pedido;
            if (Entidad == null) { Entidad = new Entidad(); }
            if (Items == null) { Items = new List<PedidoItem>(); }
        }

        public Pedido(PuntoVenta pventa) : this()
        {
            Punto_venta = pventa;
        }

        /// <summary>
        /// Loads only for a positive id and only when cargaDatosPedido is true, and cargaItems is
        /// passed on. For example, new Pedido(15, false, false) has Id 15 and empty Items.
        /// </summary>
        public Pedido(Int32 id, bool cargaItems = false, bool cargaDatosPedido = true) : this()
        {
            if (id > 0)
            {
                Id = id;
                if (cargaDatosPedido)
                {
                    PedidosNegocio.CargarPedidos(this, PedidosNegocio.Cargar.PorID, (Int16)Documento.TipoDocum.Pedido, cargaItems);
                }
            }
        }

        public string Id_importacion { get; set; }
        public Int32 Id_entidad { get; set; }
        private Int16 _estado { get; set; }
        public Int16 Estado {
            get { return _estado; }
            set
            {
                _estado = value;

                // The switch runs after the value is stored, so a value outside 0 to 2 keeps the
                // old text. For example, setting 2 and then 5 leaves Estado_desc as "Entregado".
                switch (Estado)
                {
                    case (Int16)EstadoPedido.Pendiente:
                        Estado_desc = "Pendiente";
                        break;
                    case (Int16)EstadoPedido.Parcial:
                        Estado_desc = "Entrega parcial";
                        break;
                    case (Int16)EstadoPedido.Entregado:
                        Estado_desc = "Entregado";
                        break;
                }
            }
        }
        /// <summary>
        /// A new order reads Estado 0 (Pendiente), but this stays null until the setter runs.
        /// </summary>
        public string Estado_desc { get; set; }

        public List<PedidoItem> Items { get; set; }

        public Boolean Conserva_precio { get; set; }
        public Boolean Conserva_factor_cambio { get; set; }
    }
}
