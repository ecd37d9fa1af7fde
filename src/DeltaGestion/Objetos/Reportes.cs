using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DeltaGestion.Objetos
{
    public partial class Reportes
    {
        /// <summary>
        /// Static event, so listeners receive progress from every report built through this class.
        /// </summary>
        public static event DelegadoNuevoEstado NuevoEstado;
        /// <summary>
        /// Maps each letter's enum name back to its value, so the keys are only the six names
        /// listed here; a string outside them has no entry.
        /// </summary>
        public static Dictionary<string, ReporteLetra> ReporteLetras_string = new Dictionary<string, ReporteLetra>
        {
            { ReporteLetra.ND_A.ToString(), ReporteLetra.ND_A },
            { ReporteLetra.FA.ToString(), ReporteLetra.FA },
            { ReporteLetra.FB.ToString(), ReporteLetra.FB },
            { ReporteLetra.FC.ToString(), ReporteLetra.FC },
            { ReporteLetra.NC_A.ToString(), ReporteLetra.NC_A },
            { ReporteLetra.ND_B.ToString(), ReporteLetra.ND_B }
        };
		private static List<Documento.TipoDocum> documentos_deuda_por_ventas = new List<Documento.TipoDocum> {
            Documento.TipoDocum.Factura,
            Documento.TipoDocum.NotaDebito
        };
		/// <summary>
		/// Document kinds that create debt from purchases; Remito counts here alongside the
		/// purchase invoices.
		/// </summary>
		private static List<Documento.TipoDocum> documentos_deuda_por_compras = new List<Documento.TipoDocum> {
            Documento.TipoDocum.FacturaCompra,
            Documento.TipoDocum.Remito,
            Documento.TipoDocum.NotaCreditoCompra
        };
        /// <summary>
        /// Unlike the purchase list, this combined list leaves out NotaCreditoCompra, so it is
        /// not simply the union of the sales and purchase lists.
        /// </summary>
        private static List<Documento.TipoDocum> documentos_deuda_por_ventas_compras = new List<Documento.TipoDocum> {
            Documento.TipoDocum.Factura,
            Documento.TipoDocum.NotaDebito,
            Documento.TipoDocum.FacturaCompra,
            Documento.TipoDocum.Remito
        };

        /// <summary>
        /// Display label for each ordering of the debt reports; an ordering without an entry has no
        /// label here.
        /// </summary>
        public static Dictionary<ReporteDeudaOrdenEntidades, string> OrdenEntidades = new Dictionary<ReporteDeudaOrdenEntidades, string>
        {
            { ReporteDeudaOrdenEntidades.PorCodigo, "Código" },
            { ReporteDeudaOrdenEntidades.rubro, "Rubro" },
            { ReporteDeudaOrdenEntidades.subrubro, "Subrubro" },
            { ReporteDeudaOrdenEntidades.PorRazonSocial, "Entidad" },
            { ReporteDeudaOrdenEntidades.zona, "Zona" },
            { ReporteDeudaOrdenEntidades.empresa, "Empresa" },
            { ReporteDeudaOrdenEntidades.transporte, "Transporte" },
            { ReporteDeudaOrdenEntidades.PorRepresentante, "Vendedor" }
        };

        /// <summary>
        /// Purchase VAT book for the range: forwards every argument to ReporteIVA2021 unchanged,
        /// with compras set.
        /// </summary>
        public static ReporteIVA2021 ReporteIVACompra2022(DateTime FDesde, DateTime FHasta, string letra = null, short id_punto_venta = 0, bool fecha_corta = true)
            => ReporteIVA2021(FDesde, FHasta, letra, id_punto_venta, fecha_corta, true);
    }
}
