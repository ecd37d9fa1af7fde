/*
 * Loads items read from a QR code into the document grid, one row per item, starting at the given
 * row. Each supplier code is looked up, or a new article is built from it. Only articles with a
 * positive id that control stock go to the shared row-filling routine. The target row moves on
 * only when that routine adds a grid row.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Misc;
using DeltaGestion.Negocio;
using static DeltaGestion.Objetos.Documento;

namespace DeltaGestion.GUI
{
    public partial class frmNuevaCompra : FormEx
    {
        private void CompletarDatosArticulosQR(int entryRow, List<DocumentoItem> items_qr)
        {
            int row = entryRow;
            foreach (DocumentoItem i in items_qr)
            {
                Articulo a = ArticuloNegocio.ObtenerPorCodigoProveedor(i.Codigo);
                // With no match, a new article is built from the code, using the price-list and
                // decimal settings from Config.
                if (a == null || a.Id == 0)
                    a = new Articulo(i.Codigo, null, (Config.listaPreciosArticulos == 1), Config.usa_decimales > 0);

                if (a != null)
                {
                    if (a.Id > 0)
                    {
                        if (a.Controla_stock)
                        {
                            int rowcount = 0;
                            if (dgvDocumento.Rows != null)
                                rowcount = dgvDocumento.Rows.Count;

                            // Barcode mode is on only when Config.uso_codigo_proveedor is 0.
                            modo_barcode = (Config.uso_codigo_proveedor == 0);

                            bool complete = CompletarDatosArticulo(row, a, false, i.Cantidad);
                            dgvDocumento.CurrentCell = dgvDocumento.Rows[row].Cells[COLUMNA_CANTIDAD];

                            PosicionarCursorCelda();
                            AnalizarComportamientoBarcode();

                            int rowcount_afterdatagridupdate = 0;
                            if (dgvDocumento.Rows != null)
                                rowcount_afterdatagridupdate = dgvDocumento.Rows.Count;

                            // A changed row count means a row was appended, so the next item moves
                            // down; for example, 3 rows becoming 4 moves row from 2 to 3.
                            if (rowcount != rowcount_afterdatagridupdate)
                                row = row + 1;
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
