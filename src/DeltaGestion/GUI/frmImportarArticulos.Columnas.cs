/*
 * Loads the column-mapping combo boxes of the article import form. Each combo is filled with the
 * spreadsheet column list from DatosGenerales. It is then set to the column index saved under its
 * Tag in Configuracion.ColumnasExcelArticulos, or to NoAplicaIndex when nothing is saved. A last
 * combo chooses the first data row, using DatosGenerales.filasExcel and
 * Configuracion.IndexFilaExcelArticulos. The lists are filled before any selection is made,
 * because every index chosen here is a position in the lists just loaded.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ExcelDataReader;
using Support;

namespace DeltaGestion.GUI
{
    public partial class frmImportarArticulos : FormEx
    {
        /// <summary>
        /// Assumes DatosGenerales.columnasExcel and filasExcel are already populated. Also assumes
        /// every combo handled below has a non-null Tag, since calling Tag.ToString() on a null Tag
        /// throws a NullReferenceException. The method reads the shared configuration without
        /// changing it. It writes only control state and the NoAplicaIndex member, so the restore
        /// steps below depend on that member being set first.
        /// </summary>
        void prepararControles()
        {
            /*
             * Artículo
             */

            cmbColCodigo.llenarItems(DatosGenerales.columnasExcel.ToList());
            // ToList is called once per combo, so each combo gets its own List instance built from
            // columnasExcel instead of one list object shared by all. Every combo still offers the
            // same column entries in the same order. That is why one saved index means the same
            // spreadsheet column whichever combo it is applied to.
            cmbColDescripcion.llenarItems(DatosGenerales.columnasExcel.ToList());
            cmbColCosto.llenarItems(DatosGenerales.columnasExcel.ToList());
            cmbColPrecioVenta.llenarItems(DatosGenerales.columnasExcel.ToList());
            cmbColMoneda.llenarItems(DatosGenerales.columnasExcel.ToList());
            cmbColPorcentajeGanancia.llenarItems(DatosGenerales.columnasExcel.ToList());
            cmbColPorcentajeIVA.llenarItems(DatosGenerales.columnasExcel.ToList());

            /*
             * Unidad de Medida
             */

            cmbColCodigoUnidadMedida.llenarItems(DatosGenerales.columnasExcel.ToList());
            // The three unit-of-measure combos each keep their own saved index. One can point at a
            // real column while the others fall back to NoAplicaIndex.
            cmbColNombreUnidadMedida.llenarItems(DatosGenerales.columnasExcel.ToList());
            cmbColFactorUnidadMedida.llenarItems(DatosGenerales.columnasExcel.ToList());

            /*
             * Rubro y Marca
             */

            cmbColCodigoRubro.llenarItems(DatosGenerales.columnasExcel.ToList());
            cmbColNombreRubro.llenarItems(DatosGenerales.columnasExcel.ToList());

            // Brand has a code combo and a name combo, like the rubro pair just above. Each is
            // restored separately further down.
            cmbColCodigoMarca.llenarItems(DatosGenerales.columnasExcel.ToList());
            cmbColMarca.llenarItems(DatosGenerales.columnasExcel.ToList());

            /*
             * Proveedor
             */
            cmbColProvCodigo.llenarItems(DatosGenerales.columnasExcel.ToList());
            // Proveedor code and CUIT are separate combos, so either one can be mapped without the
            // other.
            cmbColProvCUIT.llenarItems(DatosGenerales.columnasExcel.ToList());

            /*
             * Proveedor_Artículo
             */

            cmbColProvArtCodigo.llenarItems(DatosGenerales.columnasExcel.ToList());
            // The four combos for the supplier's article data are filled from the same column
            // list, so saved indexes stay comparable across all of them.
            cmbColProvArtPrecio.llenarItems(DatosGenerales.columnasExcel.ToList());
            cmbColProvBonificacion.llenarItems(DatosGenerales.columnasExcel.ToList());
            cmbColProvFechaPrecio.llenarItems(DatosGenerales.columnasExcel.ToList());

            /*
             * Precios de Articulo
             */
            cmbColPrecioListaManual.llenarItems(DatosGenerales.columnasExcel.ToList());

            /*
             * Códigos IDENTIFICACIÓN
             */
            cmbColCodigoPLU.llenarItems(DatosGenerales.columnasExcel.ToList());
            // The identification combos, including PLU just above, are filled in the same way as
            // the rest. None of them gets special handling in this method.
            cmbColPesable.llenarItems(DatosGenerales.columnasExcel.ToList());
            cmbColPesoUnitario.llenarItems(DatosGenerales.columnasExcel.ToList());
            cmbColCodBarras.llenarItems(DatosGenerales.columnasExcel.ToList());

            /*
             * Stock
             */
            cmbColControlaStock.llenarItems(DatosGenerales.columnasExcel.ToList());
            // Stock and internal-tax combos complete the list. Every combo filled in this method
            // has a matching lookup-or-fallback block below.
            cmbColStockMinimo.llenarItems(DatosGenerales.columnasExcel.ToList());
            cmbColStockActual.llenarItems(DatosGenerales.columnasExcel.ToList());
            cmbColImpInternos.llenarItems(DatosGenerales.columnasExcel.ToList());
            cmbColImpInternosTipo.llenarItems(DatosGenerales.columnasExcel.ToList());

            // NoAplicaIndex is counted back from the end of columnasExcel by a fixed offset read
            // from IntConstants. It therefore follows the list length: if columnasExcel gains
            // entries, the fallback still lands on the same position relative to the end. It must
            // be computed after columnasExcel is final and before the restore blocks below read
            // it.
            NoAplicaIndex = DatosGenerales.columnasExcel.Count - IntConstants.Get(143644);

            // Each combo's Tag string is its key in ColumnasExcelArticulos. ContainsKey is checked
            // first so that an absent key never reaches the indexer. The stored value goes
            // straight to cargarComboBoxConIndex with no range check here, so a saved index must
            // still be a valid position in columnasExcel.
            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColCodigo.Tag.ToString()))
            {
                cmbColCodigo.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColCodigo.Tag.ToString()]);
            }
            else
            {
                // A combo with no saved mapping is set to NoAplicaIndex. With an empty
                // configuration, every field starts on that same fallback entry instead of on the
                // first column.
                cmbColCodigo.cargarComboBoxConIndex(NoAplicaIndex);
            }

            // Each block that follows repeats the same lookup-or-fallback pattern for one combo.
            // If two combos shared a Tag, both would get the same saved index, so tags must be
            // distinct for the mapping to stay one-to-one.
            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColDescripcion.Tag.ToString()))
            {
                cmbColDescripcion.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColDescripcion.Tag.ToString()]);
            }
            else
            {
                cmbColDescripcion.cargarComboBoxConIndex(NoAplicaIndex);
            }

            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColCosto.Tag.ToString()))
            {
                cmbColCosto.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColCosto.Tag.ToString()]);
            }
            else
            {
                cmbColCosto.cargarComboBoxConIndex(NoAplicaIndex);
            }

            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColPrecioVenta.Tag.ToString()))
            {
                cmbColPrecioVenta.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColPrecioVenta.Tag.ToString()]);
            }
            else
            {
                cmbColPrecioVenta.cargarComboBoxConIndex(NoAplicaIndex);
            }

            // IVA is restored before ganancia and moneda, an order that differs from the fill
            // order above. The order does not matter, because each block reads only its own Tag
            // and writes only its own combo.
            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColPorcentajeIVA.Tag.ToString()))
            {
                cmbColPorcentajeIVA.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColPorcentajeIVA.Tag.ToString()]);
            }
            else
            {
                cmbColPorcentajeIVA.cargarComboBoxConIndex(NoAplicaIndex);
            }

            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColPorcentajeGanancia.Tag.ToString()))
            {
                cmbColPorcentajeGanancia.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColPorcentajeGanancia.Tag.ToString()]);
            }
            else
            {
                cmbColPorcentajeGanancia.cargarComboBoxConIndex(NoAplicaIndex);
            }

            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColMoneda.Tag.ToString()))
            {
                cmbColMoneda.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColMoneda.Tag.ToString()]);
            }
            else
            {
                cmbColMoneda.cargarComboBoxConIndex(NoAplicaIndex);
            }

            // Unit-of-measure restores start here; a missing key for any of the three only affects
            // that combo.
            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColCodigoUnidadMedida.Tag.ToString()))
            {
                cmbColCodigoUnidadMedida.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColCodigoUnidadMedida.Tag.ToString()]);
            }
            else
            {
                cmbColCodigoUnidadMedida.cargarComboBoxConIndex(NoAplicaIndex);
            }

            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColNombreUnidadMedida.Tag.ToString()))
            {
                cmbColNombreUnidadMedida.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColNombreUnidadMedida.Tag.ToString()]);
            }
            else
            {
                cmbColNombreUnidadMedida.cargarComboBoxConIndex(NoAplicaIndex);
            }

            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColFactorUnidadMedida.Tag.ToString()))
            {
                cmbColFactorUnidadMedida.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColFactorUnidadMedida.Tag.ToString()]);
            }
            else
            {
                cmbColFactorUnidadMedida.cargarComboBoxConIndex(NoAplicaIndex);
            }

            // The rubro code and name are looked up under separate Tag keys, so a configuration
            // can hold one without the other.
            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColCodigoRubro.Tag.ToString()))
            {
                cmbColCodigoRubro.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColCodigoRubro.Tag.ToString()]);
            }
            else
            {
                cmbColCodigoRubro.cargarComboBoxConIndex(NoAplicaIndex);
            }

            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColNombreRubro.Tag.ToString()))
            {
                cmbColNombreRubro.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColNombreRubro.Tag.ToString()]);
            }
            else
            {
                cmbColNombreRubro.cargarComboBoxConIndex(NoAplicaIndex);
            }

            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColCodigoMarca.Tag.ToString()))
            {
                cmbColCodigoMarca.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColCodigoMarca.Tag.ToString()]);
            }
            else
            {
                cmbColCodigoMarca.cargarComboBoxConIndex(NoAplicaIndex);
            }

            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColMarca.Tag.ToString()))
            {
                cmbColMarca.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColMarca.Tag.ToString()]);
            }
            else
            {
                cmbColMarca.cargarComboBoxConIndex(NoAplicaIndex);
            }

            // The supplier lookups follow, one per combo, again defaulting to NoAplicaIndex when a
            // key is absent.
            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColProvCodigo.Tag.ToString()))
            {
                cmbColProvCodigo.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColProvCodigo.Tag.ToString()]);
            }
            else
            {
                cmbColProvCodigo.cargarComboBoxConIndex(NoAplicaIndex);
            }

            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColProvCUIT.Tag.ToString()))
            {
                cmbColProvCUIT.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColProvCUIT.Tag.ToString()]);
            }
            else
            {
                cmbColProvCUIT.cargarComboBoxConIndex(NoAplicaIndex);
            }

            // The supplier-article price, discount and price-date combos use the same pattern. Any
            // index found in configuration is applied as is.
            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColProvArtCodigo.Tag.ToString()))
            {
                cmbColProvArtCodigo.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColProvArtCodigo.Tag.ToString()]);
            }
            else
            {
                cmbColProvArtCodigo.cargarComboBoxConIndex(NoAplicaIndex);
            }

            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColProvArtPrecio.Tag.ToString()))
            {
                cmbColProvArtPrecio.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColProvArtPrecio.Tag.ToString()]);
            }
            else
            {
                cmbColProvArtPrecio.cargarComboBoxConIndex(NoAplicaIndex);
            }

            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColProvBonificacion.Tag.ToString()))
            {
                cmbColProvBonificacion.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColProvBonificacion.Tag.ToString()]);
            }
            else
            {
                cmbColProvBonificacion.cargarComboBoxConIndex(NoAplicaIndex);
            }

            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColProvFechaPrecio.Tag.ToString()))
            {
                cmbColProvFechaPrecio.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColProvFechaPrecio.Tag.ToString()]);
            }
            else
            {
                cmbColProvFechaPrecio.cargarComboBoxConIndex(NoAplicaIndex);
            }

            // The manual list price combo is restored on its own. Nothing else depends on its
            // value within this method.
            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColPrecioListaManual.Tag.ToString()))
            {
                cmbColPrecioListaManual.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColPrecioListaManual.Tag.ToString()]);
            }
            else
            {
                cmbColPrecioListaManual.cargarComboBoxConIndex(NoAplicaIndex);
            }

            // PLU, pesable, unit weight and barcode are restored independently. A sheet that
            // supplies only some of them leaves the rest on the fallback entry.
            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColCodigoPLU.Tag.ToString()))
            {
                cmbColCodigoPLU.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColCodigoPLU.Tag.ToString()]);
            }
            else
            {
                cmbColCodigoPLU.cargarComboBoxConIndex(NoAplicaIndex);
            }

            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColPesable.Tag.ToString()))
            {
                cmbColPesable.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColPesable.Tag.ToString()]);
            }
            else
            {
                cmbColPesable.cargarComboBoxConIndex(NoAplicaIndex);
            }

            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColPesoUnitario.Tag.ToString()))
            {
                cmbColPesoUnitario.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColPesoUnitario.Tag.ToString()]);
            }
            else
            {
                cmbColPesoUnitario.cargarComboBoxConIndex(NoAplicaIndex);
            }

            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColCodBarras.Tag.ToString()))
            {
                cmbColCodBarras.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColCodBarras.Tag.ToString()]);
            }
            else
            {
                cmbColCodBarras.cargarComboBoxConIndex(NoAplicaIndex);
            }

            // The stock and internal-tax restores close the pattern. The last of them handles
            // cmbColImpInternosTipo, the final combo filled above.
            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColControlaStock.Tag.ToString()))
            {
                cmbColControlaStock.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColControlaStock.Tag.ToString()]);
            }
            else
            {
                cmbColControlaStock.cargarComboBoxConIndex(NoAplicaIndex);
            }

            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColStockMinimo.Tag.ToString()))
            {
                cmbColStockMinimo.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColStockMinimo.Tag.ToString()]);
            }
            else
            {
                cmbColStockMinimo.cargarComboBoxConIndex(NoAplicaIndex);
            }

            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColStockActual.Tag.ToString()))
            {
                cmbColStockActual.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColStockActual.Tag.ToString()]);
            }
            else
            {
                cmbColStockActual.cargarComboBoxConIndex(NoAplicaIndex);
            }

            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColImpInternos.Tag.ToString()))
            {
                cmbColImpInternos.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColImpInternos.Tag.ToString()]);
            }
            else
            {
                cmbColImpInternos.cargarComboBoxConIndex(NoAplicaIndex);
            }

            if (Configuracion.ColumnasExcelArticulos.ContainsKey(cmbColImpInternosTipo.Tag.ToString()))
            {
                cmbColImpInternosTipo.cargarComboBoxConIndex(Configuracion.ColumnasExcelArticulos[cmbColImpInternosTipo.Tag.ToString()]);
            }
            else
            {
                cmbColImpInternosTipo.cargarComboBoxConIndex(NoAplicaIndex);
            }

            // filasExcel is passed as is, without a ToList copy. Unlike the column combos, this
            // one has no ContainsKey fallback.
            cmbFilaPrimerItem.llenarItems(DatosGenerales.filasExcel);
            // IndexFilaExcelArticulos is applied directly with no lookup or default. It must
            // always hold a valid position in filasExcel; whatever it holds becomes the selected
            // first-item row.
            cmbFilaPrimerItem.cargarComboBoxConIndex(Configuracion.IndexFilaExcelArticulos);
        }
    }
}
