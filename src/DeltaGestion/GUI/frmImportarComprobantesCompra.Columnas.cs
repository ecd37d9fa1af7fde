/*
 * Fills the twenty column combos of this import form and the first-row combo, and selects in each
 * the value saved in Configuracion. prepararControles gives every column combo its own copy of
 * DatosGenerales.columnasExcel and computes NoAplicaIndex from the column count. It then looks up
 * each combo's Name in Configuracion.ColumnasExcelComprobantesCompra, whose values are positions
 * in that list, and selects the saved first row last. desuscribirEventosCombo detaches the shared
 * cmbCol_SelectedChanged handler from the same twenty column combos, so later selection changes do
 * not reach that handler while it is detached.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.GUI;

namespace DeltaGestion.GUI
{
    /****************************************
     * CLASE FRMIMPORTARCOMPROBANTESCOMPRA   *
     * ************************************ */
    public partial class frmImportarComprobantesCompra : FormEx
    {
        #region METODOS PRIVADOS
        
        /// <summary>
        /// Prepara los controles del formulario
        /// </summary>
        private void prepararControles()
        {
            //Cargo los combos de las columnas
            cmbColCodigoProveedor.DataSource = DatosGenerales.columnasExcel.ToList();
            // Each ToList() call builds a new List, so every combo gets its own list. WinForms
            // keeps one CurrencyManager per data source object in a BindingContext, so combos
            // bound to one shared list would move together, and picking a column in one would
            // change all the others.
            cmbColCuitProveedor.DataSource = DatosGenerales.columnasExcel.ToList();
            cmbColCondicionVenta.DataSource = DatosGenerales.columnasExcel.ToList();
            cmbColTipoCbte.DataSource = DatosGenerales.columnasExcel.ToList();
            cmbColLetraCbte.DataSource = DatosGenerales.columnasExcel.ToList();
            cmbColPtoVenta.DataSource = DatosGenerales.columnasExcel.ToList();
            cmbColNumeroComprobante.DataSource = DatosGenerales.columnasExcel.ToList();
            cmbColFechaComprobante.DataSource = DatosGenerales.columnasExcel.ToList();
            cmbColFechaImputacion.DataSource = DatosGenerales.columnasExcel.ToList();
            cmbColFechaVencimiento.DataSource = DatosGenerales.columnasExcel.ToList();
            cmbColNoGravado.DataSource = DatosGenerales.columnasExcel.ToList();
            cmbColGravado105.DataSource = DatosGenerales.columnasExcel.ToList();
            cmbColGravado21.DataSource = DatosGenerales.columnasExcel.ToList();
            cmbColGravado27.DataSource = DatosGenerales.columnasExcel.ToList();
            cmbColPercepciones.DataSource = DatosGenerales.columnasExcel.ToList();
            cmbColOtrosImpuestos.DataSource = DatosGenerales.columnasExcel.ToList();
            cmbColDescuento.DataSource = DatosGenerales.columnasExcel.ToList();
            cmbColTotal.DataSource = DatosGenerales.columnasExcel.ToList();
            cmbColCancelado.DataSource = DatosGenerales.columnasExcel.ToList();
            // ToList() copies the current items of columnasExcel, so these combos do not see items
            // added to or removed from that source after this point.
            cmbColPendiente.DataSource = DatosGenerales.columnasExcel.ToList();

            //Guardo el índice para "No Aplica" - es el último ítem del listado
            NoAplicaIndex = DatosGenerales.columnasExcel.Count() - Support.IntConstants.Get(148580);

            // Preselection rule, repeated for every combo: if the saved mapping holds an entry under
            // the combo's name, select the saved column; otherwise select "No
            // Aplica". SelectedIndex must then lie between -1 and the last item, or WinForms
            // throws ArgumentOutOfRangeException.
            if (Configuracion.ColumnasExcelComprobantesCompra.ContainsKey(cmbColCodigoProveedor.Name))
                cmbColCodigoProveedor.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColCodigoProveedor.Name];
            else
                cmbColCodigoProveedor.SelectedIndex = NoAplicaIndex;
            // The mapping is keyed by the control's Name string. Renaming a combo in the designer
            // leaves its saved entry unmatched, and that combo then falls back to NoAplicaIndex.
            if (Configuracion.ColumnasExcelComprobantesCompra.ContainsKey(cmbColCuitProveedor.Name))
                cmbColCuitProveedor.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColCuitProveedor.Name];
            else
                cmbColCuitProveedor.SelectedIndex = NoAplicaIndex;
            // Saved values are positions in the list bound above, so a saved 2 selects the third
            // column. If columnasExcel is reordered, a saved index points at another column. If
            // the list becomes shorter than a saved value, this assignment throws
            // ArgumentOutOfRangeException.
            if (Configuracion.ColumnasExcelComprobantesCompra.ContainsKey(cmbColCondicionVenta.Name))
                cmbColCondicionVenta.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColCondicionVenta.Name];
            else
                cmbColCondicionVenta.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.ContainsKey(cmbColTipoCbte.Name))
                cmbColTipoCbte.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColTipoCbte.Name];
            else
                cmbColTipoCbte.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.ContainsKey(cmbColLetraCbte.Name))
                cmbColLetraCbte.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColLetraCbte.Name];
            else
                cmbColLetraCbte.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.ContainsKey(cmbColPtoVenta.Name))
                cmbColPtoVenta.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColPtoVenta.Name];
            else
                cmbColPtoVenta.SelectedIndex = NoAplicaIndex;
            // Assigning SelectedIndex raises the combo's selection-changed events when the index
            // actually changes. If cmbCol_SelectedChanged is attached at this moment, it runs for
            // this combo.
            if (Configuracion.ColumnasExcelComprobantesCompra.ContainsKey(cmbColNumeroComprobante.Name))
                cmbColNumeroComprobante.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColNumeroComprobante.Name];
            else
                cmbColNumeroComprobante.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.ContainsKey(cmbColFechaComprobante.Name))
                cmbColFechaComprobante.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColFechaComprobante.Name];
            else
                cmbColFechaComprobante.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.ContainsKey(cmbColFechaImputacion.Name))
                cmbColFechaImputacion.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColFechaImputacion.Name];
            else
                cmbColFechaImputacion.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.ContainsKey(cmbColFechaVencimiento.Name))
                cmbColFechaVencimiento.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColFechaVencimiento.Name];
            else
                cmbColFechaVencimiento.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.ContainsKey(cmbColCodigoProveedor.Name))
                cmbColCodigoProveedor.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColCodigoProveedor.Name];
            else
                cmbColCodigoProveedor.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.ContainsKey(cmbColNoGravado.Name))
                cmbColNoGravado.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColNoGravado.Name];
            else
                cmbColNoGravado.SelectedIndex = NoAplicaIndex;
            // A saved index and NoAplicaIndex can both be selected. The lookup only decides which
            // one is applied, with no check that the saved value differs from the "No Aplica"
            // position.
            if (Configuracion.ColumnasExcelComprobantesCompra.ContainsKey(cmbColGravado105.Name))
                cmbColGravado105.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColGravado105.Name];
            else
                cmbColGravado105.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.ContainsKey(cmbColGravado21.Name))
                cmbColGravado21.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColGravado21.Name];
            else
                cmbColGravado21.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.ContainsKey(cmbColGravado27.Name))
                cmbColGravado27.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColGravado27.Name];
            else
                cmbColGravado27.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.ContainsKey(cmbColPercepciones.Name))
                cmbColPercepciones.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColPercepciones.Name];
            else
                cmbColPercepciones.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.ContainsKey(cmbColOtrosImpuestos.Name))
                cmbColOtrosImpuestos.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColOtrosImpuestos.Name];
            else
                cmbColOtrosImpuestos.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.ContainsKey(cmbColDescuento.Name))
                cmbColDescuento.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColDescuento.Name];
            else
                cmbColDescuento.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.ContainsKey(cmbColTotal.Name))
                cmbColTotal.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColTotal.Name];
            else
                cmbColTotal.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.ContainsKey(cmbColCancelado.Name))
                cmbColCancelado.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColCancelado.Name];
            else
                cmbColCancelado.SelectedIndex = NoAplicaIndex;
            // After this block every column combo has been given an explicit selection, either its
            // saved index or NoAplicaIndex. This replaces whatever position the data binding chose
            // when DataSource was assigned.
            if (Configuracion.ColumnasExcelComprobantesCompra.ContainsKey(cmbColPendiente.Name))
                cmbColPendiente.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColPendiente.Name];
            else
                cmbColPendiente.SelectedIndex = NoAplicaIndex;

            // filasExcel is bound as is, without a ToList copy. Only this combo uses it here, so
            // no other control shares its selection position.
            cmbFilaPrimerItem.DataSource = DatosGenerales.filasExcel;
            // Unlike the column combos, this has no fallback. The saved row index must lie between
            // -1 and the last index of filasExcel, or WinForms throws ArgumentOutOfRangeException.
            cmbFilaPrimerItem.SelectedIndex = Configuracion.IndexFilaExcelComprobantesCompra;
        }

        /// <summary>
        /// Detaches cmbCol_SelectedChanged from the twenty column combos that prepararControles
        /// fills; cmbFilaPrimerItem is not touched. Removing a handler that is not attached does
        /// nothing, so calling this twice or before any subscription raises no error.
        /// </summary>
        private void desuscribirEventosCombo()
        {
            // Removal through a new EventHandler finds the attached one because delegates compare
            // equal by target object and method. A combo added to the form must also be added to
            // this list, or it keeps calling the handler.
            cmbColCodigoProveedor.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColCuitProveedor.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColCondicionVenta.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColTipoCbte.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColLetraCbte.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColPtoVenta.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColNumeroComprobante.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColFechaComprobante.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColFechaImputacion.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            // The order of removals does not matter. Each line affects only its own combo's
            // invocation list.
            cmbColFechaVencimiento.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColNoGravado.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColGravado105.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColGravado21.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColGravado27.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColPercepciones.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColOtrosImpuestos.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColDescuento.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColTotal.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColCancelado.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            // Once this last removal runs, selection changes on all twenty combos, whether from
            // code or from the user, stop reaching cmbCol_SelectedChanged until it is attached
            // again.
            cmbColPendiente.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
        }
        #endregion
    }
}
