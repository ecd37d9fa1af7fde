/*
 * Menu click handlers of the main MDI window for the data tables, purchases, VAT books, tax-agency
 * exports and CSV listings. Most handlers only open a child form through Utils.MDIForm, passing
 * the same placement arguments each time. Some forms come from a static GetInstance call and
 * others are constructed fresh on every click. Several menu entries share one private helper, such
 * as LibroIVAVentas, LibroIVACompras, listarComprasPorFecha or listarRecibos, so duplicated menu
 * items behave the same. The two CSV handlers build a document-type list, a date range and header
 * and column lists, get text rows from DocumentoNegocio.ExportarCSV, and write them with
 * Utils.ExportarCSV into a subfolder of VentasLogFilesPath.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using static DeltaGestion.Objetos.Documento;
using Microsoft.Reporting.WinForms;
using DeltaGestion.Negocio;
using MySql.Data.MySqlClient;

namespace DeltaGestion.GUI
{
    public partial class frmMain : FormEx
	{
        #region Menú Datos
        private void monedasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Every MDIForm call in this file passes 0, espacioVertical and true after the form,
            // so child windows opened from these menus are placed the same way.
            Utils.MDIForm(this, frmTablaMonedas.GetInstance(), 0, espacioVertical, true);
        }

        private void preciosDeVentaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.MDIForm(this, frmPreciosProveedores.GetInstance(), 0, espacioVertical, true);
        }

        private void preciosDeCostoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.MDIForm(this, frmCostosProveedores.GetInstance(), 0, espacioVertical, true);
        }

        private void plantillasEmailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.MDIForm(this, frmPlantillaEmails.GetInstance(), 0, espacioVertical, true);
        }

        private void borradoMasivoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.MDIForm(this, frmBorradoMasivoArticulos.GetInstance(), 0, espacioVertical, true);
        }

        private void remitoDeInventarioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes this window as the parent, the same way nuevaCompra receives its parent.
            nuevoRemitoInventario(this);
        }

        #endregion

        #region Libro IVA

        /// <summary>
        /// Opens the sales VAT book only after DocumentoNegocio.puedoDiscriminarIVA accepts the
        /// client in the application settings. Otherwise it shows an error and returns without
        /// opening any form. Both the iVAVentas and libroDeIVAVentas menu items come here.
        /// </summary>
        private void LibroIVAVentas()
        {
            if (!DocumentoNegocio.puedoDiscriminarIVA(true, DeltaGestion.Properties.Settings.Default.Cliente))
            {
                MessageBox.Show("Imposible listar el libro de IVA porque el cliente no esta correctamente configurado para discriminar montos de IVA en las facturas de ventas.", "Libro de IVA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Utils.MDIForm(this, new frmLibroIVA_2021(), 0, espacioVertical, true);
        }

        /// <summary>
        /// Unlike the sales book, the purchases book runs no configuration check and always opens a
        /// new form instance. It is reached from both the iVACompras and libroDeIVACompras items.
        /// </summary>
        private void LibroIVACompras()
        {
            Utils.MDIForm(this, new frmLibroIVACompra_2022(), 0, espacioVertical, true);
        }

        private void iVAVentasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LibroIVAVentas();
        }
        private void iVAComprasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LibroIVACompras();
        }
        #endregion


        #region Detalle por Fecha

        private void detallePorFechaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            listarComprasPorFecha();
        }

        /// <summary>
        /// Shared by detallePorFechaToolStripMenuItem1 and porFechaToolStripMenuItem2, so both
        /// purchase-by-date entries open the same listing form.
        /// </summary>
        private void listarComprasPorFecha()
        {
            Utils.MDIForm(this, frmListarCompras.GetInstance(), 0, espacioVertical, true);
        }
        #endregion

        #region COMPRAS

        private void facturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            nuevaCompra(this, TipoDocum.FacturaCompra);
        }
        private void notaCréditoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            nuevaCompra(this, TipoDocum.NotaCreditoCompra);
        }

        private void notaDébitoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            nuevaCompra(this, TipoDocum.NotaDebitoCompra);
        }

        /// <summary>
        /// Public and static, with an explicit parent, so code outside this window can also start a
        /// purchase document. The tipodocum argument picks an invoice, credit note or debit note,
        /// and the other constructor arguments are fixed for all three menu entries.
        /// </summary>
        public static void nuevaCompra(Form parent, TipoDocum tipodocum)
        {
            Utils.MDIForm(parent, new frmNuevaCompra(tipodocum, null, false, null, true, false), 0, espacioVertical, true);
        }
        #endregion

        private void libroDeIVADigitalexSIAPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.MDIForm(this, frmSIAPVentas.GetInstance(), 0, espacioVertical, true);
        }

        private void AFIPMisComprobantesEmitidosAFIPToolStripMenuItem_Click(object sender, EventArgs e)
		{
            // The argument to GetInstance selects issued vouchers ("0"), while the received-vouchers
            // entry passes "1".
            Utils.MDIForm(this, frmExportarMisComprobantes.GetInstance("0"), 0, espacioVertical, true);
        }

        /// <summary>
        /// Same export form as the issued-vouchers entry above, opened with "1" for received
        /// vouchers.
        /// </summary>
        private void AFIPMisComprobantesRecibidosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.MDIForm(this, frmExportarMisComprobantes.GetInstance("1"), 0, espacioVertical, true);
        }

        private void configuraciónBalanzaToolStripMenuItem_Click(object sender, EventArgs e)
		{
            Utils.MDIForm(this, frmConfigurarBalanzas.GetInstance(), 0, espacioVertical, true);
		}

        private void emitirOrdenDePagoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OrdenDePago();
        }
        /// <summary>
        /// Builds a new payment-order form on each call, so repeated clicks open separate windows.
        /// </summary>
        private void OrdenDePago()
        {
            Utils.MDIForm(this, new frmNuevaOrdenDePago(), 0, espacioVertical, true);
        }

        private void listadoDeStockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.MDIForm(this, new frmImprimirListadoStock(), 0, espacioVertical, true);
        }

        private void importarComprobantesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.MDIForm(this, frmImportarComprobantesCompra.GetInstance(), 0, espacioVertical, true);
        }

        /// <summary>
        /// Runs the test routine with code 9002. Any exception is caught here and its message is
        /// shown, so a failure does not leave this handler.
        /// </summary>
        private void pruebasVariasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                PruebasVarias(9002);
            }
            catch (Exception ex)
            {
                DialogResult dialogResult = this.ShowMessage("No se pudo aplicar Opción: " + ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Acts only when np is 9002, and any other value does nothing. That branch exports ARBA
        /// withholdings for a fixed monthly period to a fixed file path, with no input from the
        /// user.
        /// </summary>
        private void PruebasVarias(int np)
        {
            if (np == 9002)
            {
                DeltaGestion.Objetos.AFIP.ARBA.ExportarRetenciones(new DateTime(2018, 04, 01), new DateTime(2018, 04, 30), DeltaGestion.Objetos.AFIP.ARBA.Periodo.Mensual, "C:/Users/usuario/Desktop/test.csv");
            }
        }
        #region Brote

        /// <summary>
        /// Both this item and porFechaToolStripMenuItem1 call listarRecibos, so the two
        /// receipt-by-date entries stay in step.
        /// </summary>
        private void listarPorFechaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            listarRecibos();
        }

        #endregion

        #region V-excel
        private void libroDeIVAVentasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LibroIVAVentas();
        }
        #endregion

        #region C-excel
        private void libroDeIVAComprasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LibroIVACompras();
        }
        #endregion

        #region V-PorFechaBrote
        private void porFechaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            listarRecibos();
        }
        #endregion

        #region Facturacion por fecha
        /// <summary>
        /// Delegates to listarFacturacionPorFecha, defined elsewhere in frmMain.
        /// </summary>
        private void porFechaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listarFacturacionPorFecha();
        }

        #endregion

        #region Facturacion por provincia
        /// <summary>
        /// Delegates to listarFacturacionPorProvincia, defined elsewhere in frmMain.
        /// </summary>
        private void porProvinciaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listarFacturacionPorProvincia();
        }
        #endregion
        #region C-PorFecha

        private void porFechaToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            listarComprasPorFecha();
        }
        #endregion

        #region Recodificación para Conciliación de Estadísticas
        private void recodificaciónParaConciliaciónDeEstadísticasToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            recodificacionConciliacion();
        }

        /// <summary>
        /// Opens the recodification form through GetInstance, reached from the single menu item
        /// above.
        /// </summary>
        private void recodificacionConciliacion()
        {
            Utils.MDIForm(this, frmRecodificacionParaEstadisticas.GetInstance(), 0, espacioVertical, true);
        } 
        #endregion

        private void percepciónIVAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.MDIForm(this, frmPercepcionIVA.GetInstance(), 0, espacioVertical, true);
        }

        private void facturarServiciosRecurrentesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.MDIForm(this, frmFacturarServiciosRecurrentes.GetInstance(), 0, espacioVertical, true);
        }

        private void impuestosInternosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Constructs a new internal-taxes form on each click instead of calling GetInstance.
            Utils.MDIForm(this, new frmImpuestosInternos(), 0, espacioVertical, true);
        }

        private void retencionesARBAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.MDIForm(this, frmExportarRetencionesARBA.GetInstance(), 0, espacioVertical, true);
        }
        private void retencionesEmitidasToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Exports purchase documents to CSV. It starts from every document type that
        /// GetTipoDocumPorOperacion returns and drops the sales types Factura, NotaCredito and
        /// Recibo. List.Remove does nothing when a type is absent, so the filter works whatever
        /// that list holds.
        /// </summary>
        private void comprasCSVDiscriminadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<TipoDocum> lTipoDocum = ApiAdministracionNegocio.GetTipoDocumPorOperacion();

            lTipoDocum.Remove(TipoDocum.Factura);
            lTipoDocum.Remove(TipoDocum.NotaCredito);
            lTipoDocum.Remove(TipoDocum.Recibo);

            DateTime	fDesde = DateTime.MinValue;
            // setHoraInicio and setHoraFinal fill the range through out parameters, which replace
            // the DateTime.MinValue starting values. The bounds therefore come entirely from
            // Utils.
            Utils.setHoraInicio(out fDesde);

            DateTime fHasta = DateTime.MinValue;
            Utils.setHoraFinal(out fHasta);

            // Headers, with seven entries, and data columns, with eleven, are separate lists
            // passed as separate arguments to ExportarCSV.
            List<string> dataHeadersCompras = new List<string>();

            dataHeadersCompras.Add(Columnas.TIPO);
            dataHeadersCompras.Add(Columnas.COMPROBANTE);
            dataHeadersCompras.Add(Columnas.RAZON_FDS);
            dataHeadersCompras.Add(Columnas.CUIT);
            dataHeadersCompras.Add(Columnas.TOTAL);
            dataHeadersCompras.Add(Columnas.GRAVADO);
            dataHeadersCompras.Add(Columnas.PERCEPCION);

            List<string> dataColumnsCompras = new List<string>();

            dataColumnsCompras.Add(Columnas.TIPO);
            dataColumnsCompras.Add(Columnas.COMPROBANTE);
            dataColumnsCompras.Add(Columnas.RAZON_SOCIAL);
            dataColumnsCompras.Add(Columnas.CUIT);
            dataColumnsCompras.Add(Columnas.TOTAL_COMPRAS);
            dataColumnsCompras.Add(Columnas.TOTAL_GRAVADO);
            dataColumnsCompras.Add(Columnas.PERCEPCION);
            dataColumnsCompras.Add(Columnas.EXENTO);
            dataColumnsCompras.Add(Columnas.IVA_RI);
            dataColumnsCompras.Add(Columnas.TOTAL_IVA);
            dataColumnsCompras.Add(Columnas.IMP_INTERNOS);

            // Returns the export as a list of text lines, separated with
            // DocumentoNegocio.csvDelimiter. The false and null arguments are passed the same way
            // in the sales export.
            List<string> lFilteredData = DocumentoNegocio.ExportarCSV(lTipoDocum, fDesde, fHasta, dataHeadersCompras, dataColumnsCompras, false, null, DocumentoNegocio.csvDelimiter);


            // The file name joins the five parts with no separators, giving "Libro", the start
            // date, "al", the end date and ".csv". The date text comes from DateTime2ArgDate.
            string[] args;
            args = new string[5];
            args[0] = "Libro";
            args[1] = Utils.DateTime2ArgDate(fDesde);
            args[2] = "al";
            args[3] = Utils.DateTime2ArgDate(fHasta);
            args[4] = ".csv";


            // Output goes to the Compras_CSV/ subfolder of VentasLogFilesPath, apart from the
            // sales export's Ventas_CSV/.
            Utils.ExportarCSV(String.Concat(args), lFilteredData, Utils.VentasLogFilesPath("Compras_CSV/"));


            // The completion message is shown whatever the row count, including an empty export.
            DialogResult dialogResult = this.ShowMessage("Proceso finalizado.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

        }

        /// <summary>
        /// Mirrors the purchases export for sales. It removes the three purchase types instead of
        /// the sales ones, uses TIPO, COMPROBANTE and FECHA as headers, and keeps the same eleven
        /// data columns.
        /// </summary>
        private void ventasCSVDiscriminadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<TipoDocum> lTipoDocum = ApiAdministracionNegocio.GetTipoDocumPorOperacion();

            lTipoDocum.Remove(TipoDocum.FacturaCompra);
            lTipoDocum.Remove(TipoDocum.NotaCreditoCompra);
            lTipoDocum.Remove(TipoDocum.NotaDebitoCompra);

            DateTime fDesde = DateTime.MinValue;
            Utils.setHoraInicio(out fDesde);

            DateTime fHasta = DateTime.MinValue;
            Utils.setHoraFinal(out fHasta);

            List<string> dataHeadersCompras = new List<string>();

            dataHeadersCompras.Add(Columnas.TIPO);
            dataHeadersCompras.Add(Columnas.COMPROBANTE);
            dataHeadersCompras.Add(Columnas.FECHA);

            List<string> dataColumnsCompras = new List<string>();

            dataColumnsCompras.Add(Columnas.TIPO);
            dataColumnsCompras.Add(Columnas.COMPROBANTE);
            dataColumnsCompras.Add(Columnas.RAZON_SOCIAL);
            dataColumnsCompras.Add(Columnas.CUIT);
            dataColumnsCompras.Add(Columnas.TOTAL_COMPRAS);
            dataColumnsCompras.Add(Columnas.TOTAL_GRAVADO);
            dataColumnsCompras.Add(Columnas.PERCEPCION);
            dataColumnsCompras.Add(Columnas.EXENTO);
            dataColumnsCompras.Add(Columnas.IVA_RI);
            dataColumnsCompras.Add(Columnas.TOTAL_IVA);
            dataColumnsCompras.Add(Columnas.IMP_INTERNOS);

            // Same call as in the purchases export, differing only in the type list and headers
            // built above.
            List<string> lFilteredData = DocumentoNegocio.ExportarCSV(lTipoDocum, fDesde, fHasta, dataHeadersCompras, dataColumnsCompras, false, null, DocumentoNegocio.csvDelimiter);


            string[] args;
            args = new string[5];
            args[0] = "Libro";
            args[1] = Utils.DateTime2ArgDate(fDesde);
            args[2] = "al";
            args[3] = Utils.DateTime2ArgDate(fHasta);
            args[4] = ".csv";

            // The file name has the same shape as the purchases file, so the Ventas_CSV/ folder is
            // what keeps the two exports apart.
            Utils.ExportarCSV(String.Concat(args), lFilteredData, Utils.VentasLogFilesPath("Ventas_CSV/"));


            DialogResult dialogResult = this.ShowMessage("Proceso finalizado.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

        }
    }
}
