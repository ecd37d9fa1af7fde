/*
 * Holds predicates and small filter classes that pick matching items out of an article's supplier
 * links, barcodes, photos, price lists and measurement units, plus a helper that prints the stock
 * movement report. Most filter classes keep one public field, which is set before their method is
 * used as a predicate, and the method reads that field on each call. The form-level supplier
 * predicates instead read ProveedorSeleccionado, so it must be set before they run. The printing
 * helper either prints the prepared report or shows a message, and in both cases it ends in the
 * owner's after-print handler.
 */
using System;
using System.Data;
using System.Management;
using System.Text;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using Microsoft.Reporting.WinForms;
using ReportParameter = Microsoft.Reporting.WinForms.ReportParameter;
using ExcelDataReader;
using Support;

namespace DeltaGestion.GUI {
    public partial class frmABMArticulos : FormEx {
        /// <summary>
        /// All seven predicates here give the same result: they compare ap.Proveedor.Id with
        /// ProveedorSeleccionado.Id at call time, so changing the selection changes what they
        /// match.
        /// </summary>
        private bool IsSelectedSupplierArticle(ProveedorArticulo ap) { return ap.Proveedor.Id == ProveedorSeleccionado.Id; }
        private bool IsSelectedSupplierLink(ProveedorArticulo ap) { return ap.Proveedor.Id == ProveedorSeleccionado.Id; }
        private bool BelongsToSelectedSupplier(ProveedorArticulo ap) { return ap.Proveedor.Id == ProveedorSeleccionado.Id; }
        private bool HasSelectedSupplier(ProveedorArticulo ap) { return ap.Proveedor.Id == ProveedorSeleccionado.Id; }
        private bool IsForSelectedSupplier(ProveedorArticulo ap) { return ap.Proveedor.Id == ProveedorSeleccionado.Id; }
        private bool MatchesSupplierSelection(ProveedorArticulo ap) { return ap.Proveedor.Id == ProveedorSeleccionado.Id; }
        private bool SelectedSupplierMatches(ProveedorArticulo ap) { return ap.Proveedor.Id == ProveedorSeleccionado.Id; }

        /// <summary>
        /// Members name pricing values from average cost through to final price, numbered from zero
        /// in the order listed.
        /// </summary>
        enum ValorCambiado {
            Costo_promedio, Imp_internos_monto, Imp_internos_tipo, Utilidad_porcentual, Utilidad, Precio_venta, Precio_con_IVA, Precio_Final
        }

        /// <summary>
        /// Replaces the combo's visible text with what formatearNombreConSubrubros returns for the
        /// current text.
        /// </summary>
        private void UpdateRubroDisplay() {
            cmbRubro.Text = formatearNombreConSubrubros(cmbRubro.Text);
        }

        /// <summary>
        /// Compares the code exactly with the text currently shown in lstCodigosBarra.
        /// </summary>
        private bool IsBarcodeSelected(CodigoBarrasArticulo c) {
            return c.Codigo == lstCodigosBarra.Text;
        }

        /// <summary>
        /// Padding takes left, top, right, bottom, so paddingImprimirMovStock sets the right margin
        /// and looked-up constants set the other three sides. The button is visible only when its
        /// constant is nonzero. Focus is called after the other settings.
        /// </summary>
        private void ConfigureReportButton() {
            btnImprimirMovStock.Text = txtImprimirMovStock;
            btnImprimirMovStock.Margin = new Padding(IntConstants.Get(58332), IntConstants.Get(58336), paddingImprimirMovStock, IntConstants.Get(58340));
            btnImprimirMovStock.Visible = IntConstants.Get(58344) != 0;
            btnImprimirMovStock.Focus();
        }

        /// <summary>
        /// The static delegate fields have the same signatures as the instance methods below, and
        /// the shared Instance gives those methods an object to bind to.
        /// </summary>
        [Serializable]
        private sealed class ArticleSelectors {
            public static Func<ProveedorArticulo, decimal> PrecioProveedorSelector;
            public static Func<IVA, bool> IvaRateSelector;
            public static Func<MarcaArticulo, string> MarcaNameSelector;
            public static Func<FotografiaArticulo, bool> PhotoIdSelector;
            public static Func<CodigoBarrasArticulo, bool> BarcodeIdSelector;
            public static Func<ProveedorArticulo, bool> SupplierActiveSelector;
            public static Func<ListaPrecio, bool> PriceListIdSelector;
            public static Func<PuntoVenta, bool> PuntoVentaLine1Selector;
            public static Func<PuntoVenta, bool> PuntoVentaLine2Selector;
            public static readonly ArticleSelectors Instance = new ArticleSelectors();

            internal decimal GetSupplierPrice(ProveedorArticulo ap) {
                return ap.Precio_proveedor;
            }

            /// <summary>
            /// True for any nonzero Porcentaje, negative values included.
            /// </summary>
            internal bool HasIvaRate(IVA i) {
                return i.Porcentaje != decimal.Zero;
            }

            internal string GetBrandName(MarcaArticulo o) {
                return o.Nombre;
            }

            /// <summary>
            /// The photo, barcode and price list matches compare Id with a fixed value read from
            /// IntConstants, not with a value passed in.
            /// </summary>
            internal bool IsPhotoIdMatch(FotografiaArticulo f) {
                return f.Id == IntConstants.Get(311948);
            }

            internal bool IsBarcodeIdMatch(CodigoBarrasArticulo c) {
                return c.Id == IntConstants.Get(311952);
            }

            /// <summary>
            /// EstadoProveedor is cast to int before it is compared with the looked-up constant.
            /// </summary>
            internal bool IsSupplierActive(ProveedorArticulo p) {
                return (int)p.EstadoProveedor == IntConstants.Get(311956);
            }

            internal bool IsPriceListMatch(ListaPrecio l) {
                return l.Id == IntConstants.Get(311960);
            }

            /// <summary>
            /// Only an exact empty string counts as no header line, so null or whitespace-only text
            /// returns true.
            /// </summary>
            internal bool HasHeaderLine1(PuntoVenta p) {
                return p.Linea_encabezado1 != string.Empty;
            }

            internal bool HasHeaderLine2(PuntoVenta p) {
                return p.Linea_encabezado2 != string.Empty;
            }
        }

        private sealed class ArticuloProveedorFilter {
            public int id_proveedor;

            internal bool MatchesSupplierId(ProveedorArticulo ap) {
                return ap.Proveedor.Id == id_proveedor;
            }
        }

        private sealed class PhotoChecksumFilter {
            public OpenFileDialog dialog;

            /// <summary>
            /// The checksum of dialog.FileName is computed again for every photo tested. FileName
            /// must be set before this is used.
            /// </summary>
            internal bool MatchesPhotoChecksum(FotografiaArticulo f) {
                return f.Checksum == Utils.getFileChecksum(dialog.FileName);
            }
        }

        private sealed class BarcodeInputFilter {
            public frmInputText input;

            /// <summary>
            /// Reads input.dato on every call, so its value when the filter runs is what counts.
            /// </summary>
            internal bool MatchesBarcodeInput(CodigoBarrasArticulo c) {
                return c.Codigo == input.dato;
            }
        }

        private sealed class BarcodeFilter {
            public string barras;

            internal bool MatchesBarcode(CodigoBarrasArticulo c) {
                return c.Codigo == barras;
            }
        }

        private sealed class PrintState {
            public frmABMArticulos Owner;
            public frmSeleccionarImpresora frmImpresora;

            /// <summary>
            /// When there is no viewer or it has no records, a message is shown and the owner's
            /// printed handler is called directly, so the after-print step still runs. Otherwise
            /// the same handler is subscribed to reporteImpreso before printing, and the printer
            /// and copy count come from frmImpresora.
            /// </summary>
            internal void PrintStockReport() {
                frmVisualizadorReportes visor = Owner.PrepararReporteMovientoStock();
                if (visor == null || !visor.ContieneRegistros) {
                    MessageBox.Show(ResourceStrings.GetString(520278), ResourceStrings.GetString(168174), (MessageBoxButtons)IntConstants.Get(311964), (MessageBoxIcon)IntConstants.Get(311968));
                    Owner.frmListado_reporteListadoStockImpreso();
                    return;
                }
                visor.reporteImpreso += new frmVisualizadorReportes._reporteImpreso(Owner.frmListado_reporteListadoStockImpreso);
                visor.ImprimirReporte((PuntoVenta.TamanosImpresionElectronica)IntConstants.Get(311972), frmImpresora.impresora_seleccionada, frmImpresora.copias, IntConstants.Get(311976) != 0);
            }
        }

        private sealed class PriceListFilter {
            public ListaPrecio lista;

            /// <summary>
            /// Matches l.Id_precio_lista, not l.Id, against lista.Id.
            /// </summary>
            internal bool MatchesPriceList(ListaPrecio l) {
                return l.Id_precio_lista == lista.Id;
            }
        }

        private sealed class TempIdListFilter {
            public int temp_id;

            /// <summary>
            /// Matches on Temp_id rather than Id.
            /// </summary>
            internal bool MatchesTempId(ListaPrecio l) {
                return l.Temp_id == temp_id;
            }
        }

        private sealed class TempIdPriceFilter {
            public int temp_id;

            internal bool MatchesTempIdPrice(ListaPrecio l) {
                return l.Temp_id == temp_id;
            }
        }

        private sealed class ProveedorFilter {
            public int id_proveedor;

            /// <summary>
            /// All three methods give the same result against the stored id_proveedor.
            /// </summary>
            internal bool MatchesSupplierRow(ProveedorArticulo ap) {
                return ap.Proveedor.Id == id_proveedor;
            }

            internal bool MatchesSupplierLink(ProveedorArticulo ap) {
                return ap.Proveedor.Id == id_proveedor;
            }

            internal bool MatchesSupplierEntry(ProveedorArticulo ap) {
                return ap.Proveedor.Id == id_proveedor;
            }
        }

        private sealed class RelacionRemocion {
            public int id_relacion;

            /// <summary>
            /// Matches units whose Id_relacion equals the stored id_relacion.
            /// </summary>
            internal bool MatchesRelation(UnidadMedida u) {
                return u.Id_relacion == id_relacion;
            }
        }

    }
}
