using DeltaGestion.Objetos;

namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        /// <summary>
        /// Emission types and ticket range GenerarPDF checks.
        /// </summary>
        private static class GlobalUnitario
        {
            public static class TipoEmisionDocumento
            {
                // Electronic data interchange emission: the web service (electronic) points of sale.
                public const short ResolucionAFIP_EDI25_4004 = (short)PuntoVenta.TipoEmision.Electronica;
                public const short ResolucionAFIP_EDI30_4004 = (short)PuntoVenta.TipoEmision.Electronica;
                // Ticket emission: the fiscal printer points of sale.
                public const short ResolucionAFIP_4004 = (short)PuntoVenta.TipoEmision.Fiscal;
            }

            public enum TiposTicket : short
            {
                Ticket = (short)Documento.TipoDocum.Ticket,
                // No pending-event ticket type exists, so the range holds the ticket alone.
                TicketEventoPendiente = Ticket
            }
        }

        /// <summary>
        /// Stored tax types added into the gross-income total of the fiscal transparency lines.
        /// </summary>
        private static class ConceptoTributo
        {
            public const short CIUDAD_AUTONOMA = (short)DocumentoTributo.tipo_tributo.percepcion_imp_munic;
            public const short INTERNO = (short)DocumentoTributo.TipoTributo.ImpuestosInternos;
            public const short ING_BRUTOS = (short)DocumentoTributo.TipoTributo.PercepcionIIBB;
        }

        /// <summary>
        /// Regimes with no Documento.RegimenDocumento value yet; numbered after the last one.
        /// </summary>
        private static class Regimen
        {
            public const Documento.RegimenDocumento Transparencia_Fiscal27743 = Documento.RegimenDocumento.rg_5321_2023 + 1;
        }

        private enum eTipoRspConRegimen
        {
            Monotributistas = (int)Documento.RegimenDocumento.rg_5321_2023 + 2
        }

        private static class Usuario
        {
            public enum Niveles : short
            {
                Operador = (short)UsuarioSistema.NivelUsuario.Operador_con_informes
            }
        }
    }
}

namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        /// <summary>
        /// Start-up settings of the CAE batches; never stored, so unset (numbering from 0, no
        /// notice).
        /// </summary>
        private static class Inicio
        {
            public static class Punto_venta
            {
                public static int Inicio_lote_cae;
                public static int Notifica_cae;
            }
        }
    }
}
