/*
 * Fills the entity-import form's column-mapping combo boxes with the spreadsheet column list from
 * DatosGenerales, then preselects each one from the saved mappings in Configuracion.
 * prepararControles works in a fixed order. It first sets the fallback index, then loads items
 * into all twenty column combos, then chooses each combo's selection. Last, it loads and selects
 * the first-row combo. Selections are made only after the items are in place, so the loading block
 * has to stay ahead of the selection block.
 */
using System;
using System.Windows.Forms;
using System.Linq;

using MySql.Data.MySqlClient;

namespace DeltaGestion.GUI
{
    public partial class frmImportarEntidades : FormEx
    {
        /// <summary>
        /// Reads DatosGenerales.columnasExcel, DatosGenerales.filasExcel and Configuracion, so
        /// those must be filled before this runs. It writes only NoAplicaIndex and the items and
        /// selections of the combos.
        /// </summary>
        void prepararControles()
        {
            // The last entry of columnasExcel is the choice used when a field has no mapped
            // column. With 27 entries this gives 26; with an empty list it would be -1. It must be
            // set before the selection block, because every fallback branch below reads it.
            NoAplicaIndex = DatosGenerales.columnasExcel.Count - 1;
            // ToList builds a new List on every call, so each combo is handed its own list. All
            // combos still hold the same entries in the same order, so a given index names the
            // same column in every one of them.
            cmbColCodigo.cargarItems(DatosGenerales.columnasExcel.ToList<String>());
            cmbColCUIT.cargarItems(DatosGenerales.columnasExcel.ToList<String>());
            cmbColTipoInscripcion.cargarItems(DatosGenerales.columnasExcel.ToList<String>());
            cmbColRSocial.cargarItems(DatosGenerales.columnasExcel.ToList<String>());
            cmbColFantasia.cargarItems(DatosGenerales.columnasExcel.ToList<String>());
            cmbColCondicionVenta.cargarItems(DatosGenerales.columnasExcel.ToList<String>());
            cmbColDireccion.cargarItems(DatosGenerales.columnasExcel.ToList<String>());
            cmbColCodPostal.cargarItems(DatosGenerales.columnasExcel.ToList<String>());
            cmbColLocalidad.cargarItems(DatosGenerales.columnasExcel.ToList<String>());
            cmbColZona.cargarItems(DatosGenerales.columnasExcel.ToList<String>());
            cmbColProvincia.cargarItems(DatosGenerales.columnasExcel.ToList<String>());
            cmbColPais.cargarItems(DatosGenerales.columnasExcel.ToList<String>());
            cmbColEmail.cargarItems(DatosGenerales.columnasExcel.ToList<String>());
            cmbColTelefono.cargarItems(DatosGenerales.columnasExcel.ToList<String>());
            cmbColContacto.cargarItems(DatosGenerales.columnasExcel.ToList<String>());
            cmbColRepresentante.cargarItems(DatosGenerales.columnasExcel.ToList<String>());
            cmbColListaPrecio.cargarItems(DatosGenerales.columnasExcel.ToList<String>());
            cmbColBonificacion.cargarItems(DatosGenerales.columnasExcel.ToList<String>());
            cmbColSaldoInicial.cargarItems(DatosGenerales.columnasExcel.ToList<String>());

            // Observaciones is the last column combo loaded, so after this line every combo has
            // its items and selections can be made.
            cmbColObservaciones.cargarItems(DatosGenerales.columnasExcel.ToList<String>());
            // The lookup key is whatever darElementoNombre returns for this combo, so saved
            // mappings are kept per combo. A found value is passed on as the entry to select; for
            // example, a stored 3 picks the fourth column. A missing key falls back to
            // NoAplicaIndex. The same pattern repeats for each combo below.
            if (Configuracion.ColumnasExcelEntidades.ContainsKey(cmbColCodigo.darElementoNombre()))
            {
                // The ContainsKey check before the indexer means a combo with no saved entry is
                // never read through the indexer and goes to the fallback branch instead.
                cmbColCodigo.colocarItemCombo(Configuracion.ColumnasExcelEntidades[cmbColCodigo.darElementoNombre()]);
            }
            else { cmbColCodigo.colocarItemCombo(NoAplicaIndex); }

            // A stored value equal to NoAplicaIndex gives the same selection as having no stored
            // value at all.
            if (Configuracion.ColumnasExcelEntidades.ContainsKey(cmbColCUIT.darElementoNombre()))
            {
                cmbColCUIT.colocarItemCombo(Configuracion.ColumnasExcelEntidades[cmbColCUIT.darElementoNombre()]);
            }
            else { cmbColCUIT.colocarItemCombo(NoAplicaIndex); }

            if (Configuracion.ColumnasExcelEntidades.ContainsKey(cmbColTipoInscripcion.darElementoNombre()))
            {
                cmbColTipoInscripcion.colocarItemCombo(Configuracion.ColumnasExcelEntidades[cmbColTipoInscripcion.darElementoNombre()]);
            }
            else { cmbColTipoInscripcion.colocarItemCombo(NoAplicaIndex); }

            if (Configuracion.ColumnasExcelEntidades.ContainsKey(cmbColRSocial.darElementoNombre()))
            {
                cmbColRSocial.colocarItemCombo(Configuracion.ColumnasExcelEntidades[cmbColRSocial.darElementoNombre()]);
            }
            else { cmbColRSocial.colocarItemCombo(NoAplicaIndex); }

            if (Configuracion.ColumnasExcelEntidades.ContainsKey(cmbColFantasia.darElementoNombre()))
            {
                cmbColFantasia.colocarItemCombo(Configuracion.ColumnasExcelEntidades[cmbColFantasia.darElementoNombre()]);
            }
            else { cmbColFantasia.colocarItemCombo(NoAplicaIndex); }

            if (Configuracion.ColumnasExcelEntidades.ContainsKey(cmbColCondicionVenta.darElementoNombre()))
            {
                cmbColCondicionVenta.colocarItemCombo(Configuracion.ColumnasExcelEntidades[cmbColCondicionVenta.darElementoNombre()]);
            }
            else { cmbColCondicionVenta.colocarItemCombo(NoAplicaIndex); }


            // Address fields follow the same lookup-or-fallback rule. Each combo is resolved on
            // its own, so one missing key does not affect the others.
            if (Configuracion.ColumnasExcelEntidades.ContainsKey(cmbColDireccion.darElementoNombre()))
            {
                cmbColDireccion.colocarItemCombo(Configuracion.ColumnasExcelEntidades[cmbColDireccion.darElementoNombre()]);
            }
            else { cmbColDireccion.colocarItemCombo(NoAplicaIndex); }

            if (Configuracion.ColumnasExcelEntidades.ContainsKey(cmbColCodPostal.darElementoNombre()))
            {
                cmbColCodPostal.colocarItemCombo(Configuracion.ColumnasExcelEntidades[cmbColCodPostal.darElementoNombre()]);
            }
            else { cmbColCodPostal.colocarItemCombo(NoAplicaIndex); }

            if (Configuracion.ColumnasExcelEntidades.ContainsKey(cmbColLocalidad.darElementoNombre()))
            {
                cmbColLocalidad.colocarItemCombo(Configuracion.ColumnasExcelEntidades[cmbColLocalidad.darElementoNombre()]);
            }
            else { cmbColLocalidad.colocarItemCombo(NoAplicaIndex); }

            if (Configuracion.ColumnasExcelEntidades.ContainsKey(cmbColZona.darElementoNombre()))
            {
                cmbColZona.colocarItemCombo(Configuracion.ColumnasExcelEntidades[cmbColZona.darElementoNombre()]);
            }
            else { cmbColZona.colocarItemCombo(NoAplicaIndex); }

            if (Configuracion.ColumnasExcelEntidades.ContainsKey(cmbColProvincia.darElementoNombre()))
            {
                cmbColProvincia.colocarItemCombo(Configuracion.ColumnasExcelEntidades[cmbColProvincia.darElementoNombre()]);
            }
            else { cmbColProvincia.colocarItemCombo(NoAplicaIndex); }

            if (Configuracion.ColumnasExcelEntidades.ContainsKey(cmbColPais.darElementoNombre()))
            {
                cmbColPais.colocarItemCombo(Configuracion.ColumnasExcelEntidades[cmbColPais.darElementoNombre()]);
            }
            else { cmbColPais.colocarItemCombo(NoAplicaIndex); }

            if (Configuracion.ColumnasExcelEntidades.ContainsKey(cmbColEmail.darElementoNombre()))
            {
                cmbColEmail.colocarItemCombo(Configuracion.ColumnasExcelEntidades[cmbColEmail.darElementoNombre()]);
            }
            else { cmbColEmail.colocarItemCombo(NoAplicaIndex); }


            // Two combos can end up on the same column if their saved values are equal. Nothing
            // here checks that mappings are unique.
            if (Configuracion.ColumnasExcelEntidades.ContainsKey(cmbColTelefono.darElementoNombre()))
            {
                cmbColTelefono.colocarItemCombo(Configuracion.ColumnasExcelEntidades[cmbColTelefono.darElementoNombre()]);
            }
            else { cmbColTelefono.colocarItemCombo(NoAplicaIndex); }

            if (Configuracion.ColumnasExcelEntidades.ContainsKey(cmbColContacto.darElementoNombre()))
            {
                cmbColContacto.colocarItemCombo(Configuracion.ColumnasExcelEntidades[cmbColContacto.darElementoNombre()]);
            }
            else { cmbColContacto.colocarItemCombo(NoAplicaIndex); }

            if (Configuracion.ColumnasExcelEntidades.ContainsKey(cmbColRepresentante.darElementoNombre()))
            {
                cmbColRepresentante.colocarItemCombo(Configuracion.ColumnasExcelEntidades[cmbColRepresentante.darElementoNombre()]);
            }
            else { cmbColRepresentante.colocarItemCombo(NoAplicaIndex); }

            if (Configuracion.ColumnasExcelEntidades.ContainsKey(cmbColListaPrecio.darElementoNombre()))
            {
                cmbColListaPrecio.colocarItemCombo(Configuracion.ColumnasExcelEntidades[cmbColListaPrecio.darElementoNombre()]);
            }
            else { cmbColListaPrecio.colocarItemCombo(NoAplicaIndex); }

            if (Configuracion.ColumnasExcelEntidades.ContainsKey(cmbColBonificacion.darElementoNombre()))
            {
                cmbColBonificacion.colocarItemCombo(Configuracion.ColumnasExcelEntidades[cmbColBonificacion.darElementoNombre()]);
            }
            else { cmbColBonificacion.colocarItemCombo(NoAplicaIndex); }

            // SaldoInicial is resolved exactly like the text fields. Its stored value is only a
            // column position, so nothing here depends on what the column holds.
            if (Configuracion.ColumnasExcelEntidades.ContainsKey(cmbColSaldoInicial.darElementoNombre()))
            {
                cmbColSaldoInicial.colocarItemCombo(Configuracion.ColumnasExcelEntidades[cmbColSaldoInicial.darElementoNombre()]);
            }
            else { cmbColSaldoInicial.colocarItemCombo(NoAplicaIndex); }

            // Observaciones is the last column mapping resolved. After this, all twenty column
            // combos have a selection, either saved or fallback.
            if (Configuracion.ColumnasExcelEntidades.ContainsKey(cmbColObservaciones.darElementoNombre()))
            {
                cmbColObservaciones.colocarItemCombo(Configuracion.ColumnasExcelEntidades[cmbColObservaciones.darElementoNombre()]);
            }
            else { cmbColObservaciones.colocarItemCombo(NoAplicaIndex); }

            // The first-row combo is filled from the row list, not the column list, so its indices
            // count rows rather than columns.
            cmbFilaPrimerItem.cargarItems(DatosGenerales.filasExcel);
            // Its saved position comes from a single setting rather than the per-combo dictionary.
            // It is set without a ContainsKey check and never falls back to NoAplicaIndex.
            cmbFilaPrimerItem.colocarItemCombo(Configuracion.IndexFilaExcelEntidades);
        }


    }
}
