using System;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace DeltaGestion.GUI
{
    public partial class frmVisualizadorReportes : FormEx
    {
        /// <summary>
        /// Printed texts of the documents, by group and name. Like Configuracion.Traducciones, their
        /// data is not part of the sources, so every text throws when read.
        /// </summary>
        private static class Traducciones
        {
            private static string Oculta([CallerMemberName] string nombre = null)
            {
                throw new NotSupportedException("La traducción " + nombre + " es un dato oculto que no forma parte de las fuentes.");
            }

            public static class TC
            {
                public static string afip_solicita_no => Oculta();
                public static string arca_1_2 => Oculta();
                public static string bonif_descuento => Oculta();
                public static string cantidades_ticket => Oculta();
                public static string caracter_s => Oculta();
                public static string condic_gene_err_qr_arca => Oculta();
                public static string condic_nro_doc => Oculta();
                public static string copia_1 => Oculta();
                public static string e_coma => Oculta();
                public static string e_neto_gravado => Oculta();
                public static string e_pago => Oculta();
                public static string imp_municipal => Oculta();
                public static string importe_ena_no_gravado => Oculta();
                public static string interes_conceptos_financieros => Oculta();
                public static string iva_cater => Oculta();
                public static string pagado_algunos => Oculta();
                public static string pagado_parcial => Oculta();
                public static string pago_total => Oculta();
                public static string per_ing_bruto => Oculta();
                public static string per_varios_iva => Oculta();
                public static string percep => Oculta();
                public static string prueba_cola1 => Oculta();
                public static string prueba_cola2 => Oculta();
                public static string resumen_items_ticket => Oculta();
                public static string saldo => Oculta();
            }

            public static class TG
            {
                public static string tic_tic_tui_pesos => Oculta();
            }

            public static class TGDocumentos
            {
                public static string impuestos_internos => Oculta();
            }

            public static class TGInformePreImpreso
            {
                public static string Mixto => Oculta();
                public static string condicion_nro => Oculta();
                public static string copia_n => Oculta();
                public static string no_gravado => Oculta();
            }

            public static class TGLibImpreHasar
            {
                public static string bajo_guion_cod => Oculta();
                public static string codigo_numero => Oculta();
            }
        }

        /// <summary>
        /// Set by the VAT book when its listing reaches Configuracion.ExportarCsvConFilasMayor rows;
        /// Imprimir prints the same either way.
        /// </summary>
        public bool reporteEstandarCsv;

        /// <summary>
        /// Ticket sizes: the ticket data the document layer built for this print
        /// (DocumentoNegocio.ReportesImpresion.ObtenerTicket*, handed in as the XDocument) goes to
        /// the report, each element of its root as the parameter of the same name. A report that
        /// does not declare one of them skips it, as with the other parameters. A definition loaded
        /// from a report file (ArchivoReporte not empty) is no ticket data.
        /// </summary>
        private void CompletarDatosFormatoTicket()
        {
            if (ArchivoReporte != string.Empty || XDocReporte == null || XDocReporte.Root == null) return;

            foreach (XElement dato in XDocReporte.Root.Elements())
            {
                try { reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(dato.Name.LocalName, dato.Value)); }
                catch { }
            }
        }
    }
}
