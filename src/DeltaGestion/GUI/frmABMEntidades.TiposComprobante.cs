using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmABMEntidades
    {
        /// <summary>
        /// Tipos de comprobante que abren en pantalla desde las grillas, con el valor de
        /// Documento.TipoDocum que les corresponde.
        /// </summary>
        private static class Delta
        {
            public static class TiposComprobantes
            {
                public static class Oficial
                {
                    public const short PRESUPUESTO_VENTA = (short)Documento.TipoDocum.Presupuesto;
                    public const short DEVOLUCION_PRESUPUESTO_VENTA = (short)Documento.TipoDocum.NotaCredito;
                    public const short VENTA_NO_FISCAL = (short)Documento.TipoDocum.DocumentoNoFiscal;
                    public const short DEVOLUCION_VENTA_NO_FISCAL = (short)Documento.TipoDocum.DevolucionMercaderia;
                    // Counter, cash and current-account sales are all invoices (Factura).
                    public const short VENTA_MOSTRADOR = (short)Documento.TipoDocum.Factura;
                }
            }
        }
    }
}
