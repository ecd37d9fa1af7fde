using DeltaGestion.Objetos;

namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        /// <summary>
        /// Grupos de comprobantes de venta y compra, con el número de su tipo de documento.
        /// (NOTAS_PEDIDO, DEVOLUCION y PREPARACION no tienen tipo en Documento.TipoDocum; las
        /// variantes _VELVOMEX de las notas de compra son esas mismas notas.)
        /// </summary>
        private enum EnumGrupo_ventas : short
        {
            FACTURAS = (short)Documento.TipoDocum.Factura,
            NOTAS_CREDITO = (short)Documento.TipoDocum.NotaCredito,
            NOTAS_DEBITO = (short)Documento.TipoDocum.NotaDebito,
            RECIBOS = (short)Documento.TipoDocum.Recibo,
            REMITOS = (short)Documento.TipoDocum.Remito,
            PRESUPUESTO = (short)Documento.TipoDocum.Presupuesto,
            PEDIDO = (short)Documento.TipoDocum.Pedido,
            NOTA_CREDITO_COMPRA = (short)Documento.TipoDocum.NotaCreditoCompra,
            NOTA_DEBITO_COMPRA = (short)Documento.TipoDocum.NotaDebitoCompra,
            ORDEN_DE_COMPRA = (short)Documento.TipoDocum.OrdenCompra,
            NOTAS_PEDIDO = (short)Documento.TipoDocum.NotaPedidoACliente,
            DEVOLUCION = (short)Documento.TipoDocum.DevolucionMercaderia,
            PREPARACION = (short)Documento.TipoDocum.RemitoInterno
        }

        /// <summary>
        /// Tipos de emisión del punto de venta por su forma de comprobante.
        /// (PuntoVenta, FND y Remito no tienen un tipo de emisión que signifique lo mismo.)
        /// </summary>
        private static class TiposComprobantes
        {
            public const short Electronico = (short)Objetos.PuntoVenta.TipoEmision.Electronica;
            // No PuntoVenta.TipoEmision value means these; numbered after the last one and after
            // Documento.TipoEmision.Referencia and PuntoVenta.em_TEG.
            public const short PuntoVenta = (short)Objetos.PuntoVenta.TipoEmision.ProveedorElectronico + 3;
            public const short FND = (short)Objetos.PuntoVenta.TipoEmision.ProveedorElectronico + 4;
            public const short Remito = (short)Objetos.PuntoVenta.TipoEmision.ProveedorElectronico + 5;
        }

        private static class DataConfig
        {
            public static class Preferencias
            {
                /// <summary>
                /// Canales de emisión por su tipo de emisión del punto de venta.
                /// (GenericaUSB no tiene un tipo de emisión que signifique lo mismo; una Hasar
                /// offline es una impresora fiscal Hasar.)
                /// </summary>
                public enum Emision : short
                {
                    WebService = (short)Objetos.PuntoVenta.TipoEmision.Electronica,
                    FiscalHasar = (short)Objetos.PuntoVenta.TipoEmision.Fiscal,
                    // No PuntoVenta.TipoEmision value means it; numbered after TiposComprobantes.
                    GenericaUSB = (short)Objetos.PuntoVenta.TipoEmision.ProveedorElectronico + 6
                }
            }
        }

        /// <summary>Claves de configuración que lee Configuracion.ObtenerConfiguracion por su nombre.</summary>
        private enum ConfiguracionProgramacionIDs
        {
            ADICIONAL_GS1_AI_ALTERNATIVO
        }

        /// <summary>Opciones del archivo de configuración local; ninguna se guarda: leen sin marcar.</summary>
        private static class ConfigFile
        {
            public static bool GrabarLogImpresoraFiscal = false;
        }

        private static class Resources
        {
            public static class Objetos
            {
                public const string String_ObsPuntoVenta = "Obs. punto de venta";
            }
        }
    }
}
