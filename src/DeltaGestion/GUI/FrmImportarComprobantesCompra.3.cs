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
            // Each combo gets its own copy of the column list. Combos bound to the same list
            // object share one CurrencyManager, so picking a column in one would move every other
            // combo to it.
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
            cmbColPendiente.DataSource = DatosGenerales.columnasExcel.ToList();

            //Guardo el índice para "No Aplica" - es el último ítem del listado
            NoAplicaIndex = DatosGenerales.columnasExcel.Count() - Support.IntConstants.Get(148580);

            // Preselection rule, repeated for every combo: if the saved mapping contains the index
            // the combo holds right after binding, select the saved column; otherwise select "No
            // Aplica". SelectedIndex must then lie between -1 and the last item, or WinForms
            // throws ArgumentOutOfRangeException.
            if (Configuracion.ColumnasExcelComprobantesCompra.Contains(cmbColCodigoProveedor.SelectedIndex))
                cmbColCodigoProveedor.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColCodigoProveedor.SelectedIndex];
            else
                cmbColCodigoProveedor.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.Contains(cmbColCuitProveedor.SelectedIndex))
                cmbColCuitProveedor.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColCuitProveedor.SelectedIndex];
            else
                cmbColCuitProveedor.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.Contains(cmbColCondicionVenta.SelectedIndex))
                cmbColCondicionVenta.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColCondicionVenta.SelectedIndex];
            else
                cmbColCondicionVenta.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.Contains(cmbColTipoCbte.SelectedIndex))
                cmbColTipoCbte.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColTipoCbte.SelectedIndex];
            else
                cmbColTipoCbte.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.Contains(cmbColLetraCbte.SelectedIndex))
                cmbColLetraCbte.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColLetraCbte.SelectedIndex];
            else
                cmbColLetraCbte.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.Contains(cmbColPtoVenta.SelectedIndex))
                cmbColPtoVenta.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColPtoVenta.SelectedIndex];
            else
                cmbColPtoVenta.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.Contains(cmbColNumeroComprobante.SelectedIndex))
                cmbColNumeroComprobante.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColNumeroComprobante.SelectedIndex];
            else
                cmbColNumeroComprobante.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.Contains(cmbColFechaComprobante.SelectedIndex))
                cmbColFechaComprobante.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColFechaComprobante.SelectedIndex];
            else
                cmbColFechaComprobante.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.Contains(cmbColFechaImputacion.SelectedIndex))
                cmbColFechaImputacion.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColFechaImputacion.SelectedIndex];
            else
                cmbColFechaImputacion.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.Contains(cmbColFechaVencimiento.SelectedIndex))
                cmbColFechaVencimiento.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColFechaVencimiento.SelectedIndex];
            else
                cmbColFechaVencimiento.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.Contains(cmbColCodigoProveedor.SelectedIndex))
                cmbColCodigoProveedor.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColCodigoProveedor.SelectedIndex];
            else
                cmbColCodigoProveedor.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.Contains(cmbColNoGravado.SelectedIndex))
                cmbColNoGravado.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColNoGravado.SelectedIndex];
            else
                cmbColNoGravado.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.Contains(cmbColGravado105.SelectedIndex))
                cmbColGravado105.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColGravado105.SelectedIndex];
            else
                cmbColGravado105.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.Contains(cmbColGravado21.SelectedIndex))
                cmbColGravado21.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColGravado21.SelectedIndex];
            else
                cmbColGravado21.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.Contains(cmbColGravado27.SelectedIndex))
                cmbColGravado27.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColGravado27.SelectedIndex];
            else
                cmbColGravado27.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.Contains(cmbColPercepciones.SelectedIndex))
                cmbColPercepciones.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColPercepciones.SelectedIndex];
            else
                cmbColPercepciones.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.Contains(cmbColOtrosImpuestos.SelectedIndex))
                cmbColOtrosImpuestos.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColOtrosImpuestos.SelectedIndex];
            else
                cmbColOtrosImpuestos.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.Contains(cmbColDescuento.SelectedIndex))
                cmbColDescuento.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColDescuento.SelectedIndex];
            else
                cmbColDescuento.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.Contains(cmbColTotal.SelectedIndex))
                cmbColTotal.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColTotal.SelectedIndex];
            else
                cmbColTotal.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.Contains(cmbColCancelado.SelectedIndex))
                cmbColCancelado.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColCancelado.SelectedIndex];
            else
                cmbColCancelado.SelectedIndex = NoAplicaIndex;
            if (Configuracion.ColumnasExcelComprobantesCompra.Contains(cmbColPendiente.SelectedIndex))
                cmbColPendiente.SelectedIndex = Configuracion.ColumnasExcelComprobantesCompra[cmbColPendiente.SelectedIndex];
            else
                cmbColPendiente.SelectedIndex = NoAplicaIndex;

            // The row list is bound directly, not copied. Any other control bound to this same
            // object would share its current position with this combo.
            cmbFilaPrimerItem.DataSource = DatosGenerales.filasExcel;
            // The saved row index must be within the bound row list; an index past its end throws
            // when assigned.
            cmbFilaPrimerItem.SelectedIndex = Configuracion.IndexFilaExcelComprobantesCompra;
        }

        /// <summary>
        /// Removes the shared column handler from every column combo so the code can set selections
        /// without triggering cmbCol_SelectedChanged. A new EventHandler over the same method and
        /// instance compares equal to the subscribed one, so the removal works. Removing a handler
        /// that was never attached does nothing. Any combo added to the form must be added here as
        /// well, or its handler keeps firing during programmatic changes.
        /// </summary>
        private void desuscribirEventosCombo()
        {
            cmbColCodigoProveedor.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColCuitProveedor.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColCondicionVenta.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColTipoCbte.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColLetraCbte.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColPtoVenta.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColNumeroComprobante.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColFechaComprobante.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColFechaImputacion.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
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
            cmbColPendiente.SelectedValueChanged -= new EventHandler(cmbCol_SelectedChanged);
        }
        #endregion
    }
}
