/*
 * Shows the article rows of a list report in a read-only grid and filters them live as the user
 * types. The report is loaded only when the form is first shown, and every filter change or print
 * takes its rows from FilasVisibles. Barcode mode, set through ReporteCodigosDeBarraEnLaLista,
 * also drops rows without a barcode. Printing builds a new report from the visible rows and the
 * loaded report's data, and opens it in the report viewer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Article list (code, barcode, description, price) filtered by text. In barcode mode only
    /// articles with a barcode are listed and the list can be printed.
    /// </summary>
    public class frmListarArticulos : FormEx
    {
        private readonly DataGridView dgvArticulos = new DataGridView();
        private readonly TextBox txtFiltro = new TextBox();
        private readonly Button btnImprimir = new Button();
        /// <summary>
        /// Stays null until the Shown handler loads it, and Filtrar and Imprimir do nothing while
        /// it is null.
        /// </summary>
        private ReporteListaArticulos reporte;
        /// <summary>
        /// Changing this does not refilter by itself, so set it before the form is shown or the
        /// grid keeps its old rows until the filter text changes.
        /// </summary>
        private bool soloCodigosBarra;

        public frmListarArticulos()
        {
            Text = "Lista de artículos";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(760, 520);
            Controls.Add(new Label { Text = "Buscar", Location = new Point(12, 15), AutoSize = true });
            txtFiltro.SetBounds(70, 12, 400, 23);
            txtFiltro.TextChanged += (s, e) => Filtrar();
            dgvArticulos.SetBounds(12, 44, 736, 420);
            dgvArticulos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvArticulos.ReadOnly = true;
            dgvArticulos.AllowUserToAddRows = false;
            dgvArticulos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvArticulos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            btnImprimir.Text = "Imprimir";
            btnImprimir.SetBounds(648, 474, 100, 34);
            btnImprimir.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnImprimir.Click += (s, e) => Imprimir();
            Controls.AddRange(new Control[] { txtFiltro, dgvArticulos, btnImprimir });
            // Loading here rather than in the constructor lets the form appear before the report
            // is read, and the first Filtrar call then fills the grid.
            Shown += (s, e) => { reporte = Reportes.ReporteListaArticulos(); Filtrar(); };
        }

        /// <summary>
        /// With true the list keeps only articles that have a barcode, to print their codes.
        /// </summary>
        public void ReporteCodigosDeBarraEnLaLista(bool codigos_barra)
        {
            soloCodigosBarra = codigos_barra;
            Text = codigos_barra ? "Códigos de barra de los artículos" : "Lista de artículos";
        }

        private List<ReporteListaArticulos.ReporteListaArticulos_Fila> FilasVisibles()
        {
            // The filter is trimmed and upper-cased, so "  ab " becomes "AB" and matches a code
            // "ab-10" or a description "Tabla" after those are upper-cased too; barcodes are
            // compared to the filter without changing their case.
            string filtro = txtFiltro.Text.Trim().ToUpper();
            return reporte.FilasReporte.Where(f => (!soloCodigosBarra || !string.IsNullOrEmpty(f.ArticuloBarras))
                && (filtro.Length == 0 || (f.ArticuloCodigo ?? "").ToUpper().Contains(filtro) || (f.ArticuloDescripcion ?? "").ToUpper().Contains(filtro)
                    || (f.ArticuloBarras ?? "").Contains(filtro))).ToList();
        }

        private void Filtrar()
        {
            if (reporte == null)
                return;
            // Each call binds a new list, and the grid rebuilds its columns from the row type.
            dgvArticulos.DataSource = FilasVisibles();
            if (dgvArticulos.Columns.Contains("IdArticulo"))
                dgvArticulos.Columns["IdArticulo"].Visible = false;
        }

        private void Imprimir()
        {
            if (reporte == null)
                return;
            // The printed report uses the rows currently visible rather than the full loaded list,
            // so the printout matches what the grid shows; it keeps the loaded report's
            // DatosReporte.
            ReporteListaArticulos impresion = new ReporteListaArticulos { FilasReporte = FilasVisibles(), DatosReporte = reporte.DatosReporte };
            frmVisualizadorReportes visor = new frmVisualizadorReportes(Text, impresion) { NombreReporte = Text };
            visor.CargarReporte();
            visor.ShowDialog(this);
        }
    }
}
