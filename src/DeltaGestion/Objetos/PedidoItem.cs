/*
 * Extends DocumentoItem with the owning order's id, its unit and article, and the decimal
 * Entregado and Nueva_entrega quantities.
 */
using System;

namespace DeltaGestion.Objetos
{
    public class PedidoItem : DocumentoItem
    {
        public PedidoItem() : base() { }
        public Int32 Id_pedido { get; set; }
        public UnidadMedida Unidad_medida { get; set; }
        public Articulo Articulo { get; set; }
        public decimal Entregado { get; set; }
        public decimal Nueva_entrega { get; set; }
    }
}
