/*
 * Prints a sequence of objects as one monospaced 8-point text line each and reports progress
 * through NuevoEstado. ImprimirReporte turns every item into a string, resets the line and page
 * counters, and PrintDocument.Print then calls ImprimirPagina once per page while HasMorePages
 * stays true. The line list, the current line index and the page number are the state shared
 * between the two methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Imprime en la impresora elegida el resumen del libro de IVA, un renglón por elemento,
    /// dejando arriba de la primera hoja el alto del logo.
    /// </summary>
    public class frmImprimirLibroIVA2021 : FormEx
    {
        public delegate void DelegadoNuevoEstado(string estado);
        public event DelegadoNuevoEstado NuevoEstado;

        /// <summary>Alto en puntos reservado para el logo al comienzo de la impresión.</summary>
        public int AltoLogo;

        private List<string> renglones;
        private int renglon_actual;
        private int pagina;

        public void ImprimirReporte(IEnumerable reportes, string impresora)
        {
            renglones = new List<string>();
            foreach (object reporte in reportes)
                renglones.Add(Convert.ToString(reporte));
            // Resetting lets a second call start again at the first line and at page 1, which is
            // the page that gets the AltoLogo offset.
            renglon_actual = 0;
            pagina = 0;

            using (PrintDocument documento = new PrintDocument())
            {
                // An empty or null name keeps the PrintDocument's default printer.
                if (!string.IsNullOrEmpty(impresora))
                    documento.PrinterSettings.PrinterName = impresora;
                documento.PrintPage += ImprimirPagina;
                EmitirEstado("Imprimiendo libro de IVA...");
                documento.Print();
            }
            EmitirEstado("Impresión finalizada");
        }

        private void ImprimirPagina(object sender, PrintPageEventArgs e)
        {
            pagina++;
            EmitirEstado("Imprimiendo página " + pagina);
            using (Font fuente = new Font(FontFamily.GenericMonospace, 8f))
            {
                // Only page 1 starts AltoLogo points below the top margin.
                float y = e.MarginBounds.Top + (pagina == 1 ? AltoLogo : 0);
                float alto = fuente.GetHeight(e.Graphics);
                // Stops when the next line would pass the bottom margin; e.g. with 12-unit lines
                // and a 900-unit margin area, page 1 with AltoLogo 60 holds 70 lines and later
                // pages hold 75.
                while (renglon_actual < renglones.Count && y + alto <= e.MarginBounds.Bottom)
                {
                    e.Graphics.DrawString(renglones[renglon_actual], fuente, Brushes.Black, e.MarginBounds.Left, y);
                    renglon_actual++;
                    y += alto;
                }
            }
            // Asks for another page only while unprinted lines remain.
            e.HasMorePages = renglon_actual < renglones.Count;
        }

        private void EmitirEstado(string estado)
        {
            // With no subscriber the status is dropped.
            if (NuevoEstado != null)
                NuevoEstado(estado);
        }
    }
}
