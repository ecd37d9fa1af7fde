/*
 * Binds the column-mapping combos of the order-import form to the Excel column list and restores
 * each one's saved choice, or the last entry when nothing is saved. It also sets the first-item
 * row. Paired methods attach and detach one shared handler, cmbCol_SelectedChanged, from the
 * mapping combos, the row combo and the default-VAT text. The same pair handles the path and
 * VAT-included handlers, so selections changed in code need not run them. The Shown handler
 * prepares the form under a wait cursor, refreshes the path and picks the starting focus. The
 * closing handler clears _instance.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmImportarPedidos : FormEx
    {
        private void prepararControles()
        {
            // ToList builds a new list on each call, so each of the nine combos gets its own list
            // rather than all sharing one.
            cmbColFecha.Fill(DatosGenerales.columnasExcel.ToList());
            cmbColCodCliente.Fill(DatosGenerales.columnasExcel.ToList());
            cmbColCUITCliente.Fill(DatosGenerales.columnasExcel.ToList());
            cmbColNPedido.Fill(DatosGenerales.columnasExcel.ToList());
            cmbColCodigoArt.Fill(DatosGenerales.columnasExcel.ToList());
            cmbColDescArticulo.Fill(DatosGenerales.columnasExcel.ToList());
            cmbColCantidad.Fill(DatosGenerales.columnasExcel.ToList());
            cmbColPrecioUnitario.Fill(DatosGenerales.columnasExcel.ToList());
            cmbColPorcentajeIVA.Fill(DatosGenerales.columnasExcel.ToList());

            // The last column entry is the "not applicable" choice used for unmapped fields. For
            // example, 27 entries give NoAplicaIndex 26. An empty list gives -1, which leaves a
            // ComboBox with nothing selected.
            NoAplicaIndex = DatosGenerales.columnasExcel.Count - 1;
            // ColumnasExcelPedidos keeps, under each combo's name, the index saved by
            // cmbCol_SelectedChanged; it becomes the combo's SelectedIndex again.
            if (Configuracion.ColumnasExcelPedidos.ContainsKey(cmbColFecha.Name))
            {
                // A saved index must fall within the combo's item range, because
                // ComboBox.SelectedIndex throws ArgumentOutOfRangeException otherwise. Each
                // assignment also raises SelectedIndexChanged for any handler still attached.
                cmbColFecha.SelectedIndex = Configuracion.ColumnasExcelPedidos[cmbColFecha.Name];
            }
            else
            {
                cmbColFecha.SelectedIndex = NoAplicaIndex;
            }
            if (Configuracion.ColumnasExcelPedidos.ContainsKey(cmbColCodCliente.Name))
            {
                cmbColCodCliente.SelectedIndex = Configuracion.ColumnasExcelPedidos[cmbColCodCliente.Name];
            }
            else
            {
                cmbColCodCliente.SelectedIndex = NoAplicaIndex;
            }
            if (Configuracion.ColumnasExcelPedidos.ContainsKey(cmbColCUITCliente.Name))
            {
                cmbColCUITCliente.SelectedIndex = Configuracion.ColumnasExcelPedidos[cmbColCUITCliente.Name];
            }
            else
            {
                cmbColCUITCliente.SelectedIndex = NoAplicaIndex;
            }
            if (Configuracion.ColumnasExcelPedidos.ContainsKey(cmbColNPedido.Name))
            {
                cmbColNPedido.SelectedIndex = Configuracion.ColumnasExcelPedidos[cmbColNPedido.Name];
            }
            else
            {
                cmbColNPedido.SelectedIndex = NoAplicaIndex;
            }
            if (Configuracion.ColumnasExcelPedidos.ContainsKey(cmbColCodigoArt.Name))
            {
                cmbColCodigoArt.SelectedIndex = Configuracion.ColumnasExcelPedidos[cmbColCodigoArt.Name];
            }
            else
            {
                cmbColCodigoArt.SelectedIndex = NoAplicaIndex;
            }
            if (Configuracion.ColumnasExcelPedidos.ContainsKey(cmbColDescArticulo.Name))
            {
                cmbColDescArticulo.SelectedIndex = Configuracion.ColumnasExcelPedidos[cmbColDescArticulo.Name];
            }
            else
            {
                cmbColDescArticulo.SelectedIndex = NoAplicaIndex;
            }
            if (Configuracion.ColumnasExcelPedidos.ContainsKey(cmbColCantidad.Name))
            {
                cmbColCantidad.SelectedIndex = Configuracion.ColumnasExcelPedidos[cmbColCantidad.Name];
            }
            else
            {
                cmbColCantidad.SelectedIndex = NoAplicaIndex;
            }
            if (Configuracion.ColumnasExcelPedidos.ContainsKey(cmbColPrecioUnitario.Name))
            {
                cmbColPrecioUnitario.SelectedIndex = Configuracion.ColumnasExcelPedidos[cmbColPrecioUnitario.Name];
            }
            else
            {
                cmbColPrecioUnitario.SelectedIndex = NoAplicaIndex;
            }
            if (Configuracion.ColumnasExcelPedidos.ContainsKey(cmbColPorcentajeIVA.Name))
            {
                cmbColPorcentajeIVA.SelectedIndex = Configuracion.ColumnasExcelPedidos[cmbColPorcentajeIVA.Name];
            }
            else
            {
                cmbColPorcentajeIVA.SelectedIndex = NoAplicaIndex;
            }

            // The row combo uses a different list, filasExcel, and takes its saved index with no
            // fallback. So IndexFilaExcelPedidos must always hold a valid position in that list.
            cmbFilaPrimerItem.Fill(DatosGenerales.filasExcel);
            cmbFilaPrimerItem.SelectedIndex = Configuracion.IndexFilaExcelPedidos;
        }

        /// <summary>
        /// Detaching every handler before code changes the selections or the path text keeps
        /// cmbCol_SelectedChanged and the path and checkbox handlers from reacting to those
        /// changes. Removing a handler that is not attached does nothing, so extra calls are
        /// harmless.
        /// </summary>
        private void desuscribirEventosCombo()
        {
            cmbColFecha.SelectedIndexChanged -= cmbCol_SelectedChanged;
            cmbColCodCliente.SelectedIndexChanged -= cmbCol_SelectedChanged;
            cmbColCUITCliente.SelectedIndexChanged -= cmbCol_SelectedChanged;
            cmbColNPedido.SelectedIndexChanged -= cmbCol_SelectedChanged;
            cmbColCodigoArt.SelectedIndexChanged -= cmbCol_SelectedChanged;
            cmbColDescArticulo.SelectedIndexChanged -= cmbCol_SelectedChanged;
            cmbColCantidad.SelectedIndexChanged -= cmbCol_SelectedChanged;
            cmbColPrecioUnitario.SelectedIndexChanged -= cmbCol_SelectedChanged;
            cmbColPorcentajeIVA.SelectedIndexChanged -= cmbCol_SelectedChanged;
            cmbFilaPrimerItem.SelectedIndexChanged -= cmbCol_SelectedChanged;
            // cmbIVADefecto is hooked on TextChanged, not SelectedIndexChanged, so typed text also
            // reaches cmbCol_SelectedChanged.
            cmbIVADefecto.TextChanged -= cmbCol_SelectedChanged;

            // Removal with a new EventHandler works because delegates compare equal by target and
            // method, so this detaches the instance added in suscribirEventosCombo.
            cmbRutaArchivo.TextChanged -= new EventHandler(cmbRutaArchivo_TextChanged);

            chkIVAIncluido.CheckedChanged -= chkIVAIncluido_CheckedChanged;
        }

        /// <summary>
        /// This must mirror desuscribirEventosCombo exactly. Each extra += without a matching -=
        /// adds another subscription, and the handler then runs once per subscription.
        /// </summary>
        private void suscribirEventosCombo()
        {
            cmbColFecha.SelectedIndexChanged += cmbCol_SelectedChanged;
            cmbColCodCliente.SelectedIndexChanged += cmbCol_SelectedChanged;
            cmbColCUITCliente.SelectedIndexChanged += cmbCol_SelectedChanged;
            cmbColNPedido.SelectedIndexChanged += cmbCol_SelectedChanged;
            cmbColCodigoArt.SelectedIndexChanged += cmbCol_SelectedChanged;
            cmbColDescArticulo.SelectedIndexChanged += cmbCol_SelectedChanged;
            cmbColCantidad.SelectedIndexChanged += cmbCol_SelectedChanged;
            cmbColPrecioUnitario.SelectedIndexChanged += cmbCol_SelectedChanged;
            cmbColPorcentajeIVA.SelectedIndexChanged += cmbCol_SelectedChanged;
            cmbFilaPrimerItem.SelectedIndexChanged += cmbCol_SelectedChanged;
            cmbIVADefecto.TextChanged += cmbCol_SelectedChanged;

            cmbRutaArchivo.TextChanged += new EventHandler(cmbRutaArchivo_TextChanged);

            chkIVAIncluido.CheckedChanged += chkIVAIncluido_CheckedChanged;
        }

        private void frmImportarPedidos_Shown(object sender, EventArgs e)
        {
            // The wait cursor covers only PrepararFormulario. It is reset before RefrescarRuta
            // runs.
            Cursor.Current = Cursors.WaitCursor;
            PrepararFormulario();
            Cursor.Current = Cursors.Default;
            RefrescarRuta();

            try
            {
                // Focus goes to the browse button when the path text is not a valid path, and to
                // the import button when it is. Any exception from the check or the Focus call is
                // dropped, leaving focus wherever it already was.
                if (FileEx.EsRutaValida(cmbRutaArchivo.Text) == false)
                {
                    btnBuscar.Focus();
                }
                else
                {
                    btnImportar.Focus();
                }
            }
            catch { }
        }

        private void frmImportarPedidos_FormClosing(object sender, FormClosingEventArgs e)
        {
            // After the form closes, any later read of _instance finds null rather than this
            // closing form.
            _instance = null;
        }
    }
}
