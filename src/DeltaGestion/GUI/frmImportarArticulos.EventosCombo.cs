/*
 * Handles the article-import form's event wiring and its import action. desuscribirEventosCombo
 * and suscribirEventosCombo detach and re-attach the handlers of the column-mapping combos, the
 * currency and default-IVA combos, the file-path combo and four option checkboxes, so they are
 * meant to be called in pairs. btnImportar_Click checks ruta_excel, asks for confirmation in two
 * warning cases, then runs RunImport on a new thread while a modal frmTrabajando, fed through the
 * NuevoEstado and TareaFinalizada events, blocks this form. generarVerificarCodigoArticulo finds
 * an unused article code by appending a counter, and MedidasGrilla lists the preview grid's column
 * widths.
 */
using DeltaGestion.GUI;
using DeltaGestion.Objetos;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmImportarArticulos : FormEx
    {
        /// <summary>
        /// Removes the handlers attached by suscribirEventosCombo. A new EventHandler over the same
        /// method on the same instance compares equal to the attached one, so -= removes it.
        /// Removing a handler that is not attached is ignored, so calling this twice in a row does
        /// no harm.
        /// </summary>
        private void desuscribirEventosCombo()
        {
            cmbColCodigo.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColDescripcion.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColCosto.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColPrecioVenta.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColMoneda.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColPorcentajeGanancia.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColPorcentajeIVA.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);

            cmbColCodigoUnidadMedida.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColNombreUnidadMedida.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColFactorUnidadMedida.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColCodigoRubro.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColNombreRubro.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColCodigoMarca.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColMarca.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColProvCodigo.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColProvCUIT.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColProvArtCodigo.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColProvArtPrecio.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColProvBonificacion.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColProvFechaPrecio.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColPrecioListaManual.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColCodigoPLU.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColPesable.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColPesoUnitario.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColCodBarras.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColControlaStock.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColStockMinimo.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColStockActual.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColImpInternos.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbColImpInternosTipo.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            // cmbFilaPrimerItem selects the first data row rather than a column, but it still goes
            // through the same cmbCol_SelectedChanged handler as the column combos.
            cmbFilaPrimerItem.SelectedChanged -= new System.EventHandler(cmbCol_SelectedChanged);

            // These two combos are hooked on TextChanged rather than SelectedChanged, so
            // cmbCol_SelectedChanged also runs on every text edit, not only on a list selection.
            cmbMoneda.TextChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            cmbIVADefecto.TextChanged -= new System.EventHandler(cmbCol_SelectedChanged);
            // The path combo has its own handler, unlike the other combos above.
            cmbRutaArchivo.TextChanged -= new System.EventHandler(this.cmbRutaArchivo_TextChanged);

            // Each option checkbox has its own CheckedChanged handler rather than the shared combo
            // handler.
            chkControlaStock.CheckedChanged -= new System.EventHandler(this.ChkControlaStock_CheckedChanged);
            chkIVAIncluido.CheckedChanged -= new System.EventHandler(this.chkIVAIncluido_CheckedChanged);
            chkEsPesable.CheckedChanged -= new System.EventHandler(this.chkEsPesable_CheckedChanged);
            chkImpInternosPorcentual.CheckedChanged -= new System.EventHandler(this.chkImpInternosPorcentual_CheckedChanged);
        }

        /// <summary>
        /// Must list the same controls and handlers as desuscribirEventosCombo. A control attached
        /// here but missing there keeps firing while the handlers are meant to be off. Calling this
        /// twice without a detach in between attaches every handler twice, so each change would run
        /// it twice.
        /// </summary>
        private void suscribirEventosCombo()
        {
            cmbColCodigo.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColDescripcion.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColCosto.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColPrecioVenta.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColMoneda.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColPorcentajeGanancia.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColPorcentajeIVA.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);

            cmbColCodigoUnidadMedida.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColNombreUnidadMedida.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColFactorUnidadMedida.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColCodigoRubro.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColNombreRubro.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColCodigoMarca.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColMarca.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColProvCodigo.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColProvCUIT.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColProvArtCodigo.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColProvArtPrecio.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColProvBonificacion.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColProvFechaPrecio.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColPrecioListaManual.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColCodigoPLU.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColPesable.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColPesoUnitario.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColCodBarras.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColControlaStock.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColStockMinimo.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColStockActual.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColImpInternos.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbColImpInternosTipo.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbFilaPrimerItem.SelectedChanged += new System.EventHandler(cmbCol_SelectedChanged);

            cmbMoneda.TextChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbIVADefecto.TextChanged += new System.EventHandler(cmbCol_SelectedChanged);
            cmbRutaArchivo.TextChanged += new System.EventHandler(this.cmbRutaArchivo_TextChanged);

            chkControlaStock.CheckedChanged += new System.EventHandler(this.ChkControlaStock_CheckedChanged);
            chkIVAIncluido.CheckedChanged += new System.EventHandler(this.chkIVAIncluido_CheckedChanged);
            chkEsPesable.CheckedChanged += new System.EventHandler(this.chkEsPesable_CheckedChanged);
            chkImpInternosPorcentual.CheckedChanged += new System.EventHandler(this.chkImpInternosPorcentual_CheckedChanged);
        }

        /// <summary>
        /// Clears _instance when the form closes, so that field no longer points at this form.
        /// </summary>
        private void frmImportarArticulos_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        /// <summary>
        /// Builds one line per preview-grid column as name, ", Ancho: " and width, then shows them
        /// all in a message box. For example, columns Codigo at 80 and Descripcion at 250 give
        /// "Codigo, Ancho: 80" and "Descripcion, Ancho: 250" on separate lines.
        /// </summary>
        private void MedidasGrilla()
        {
            string message = string.Empty;
            foreach (DataGridViewColumn col in dgvPrevisualizacion.Columns)
                message = String.Concat(new string[] { message, col.Name, ", Ancho: ", col.Width.ToString(), Environment.NewLine });

            DialogResult ms = MessageBox.Show(message);
        }

        /// <summary>
        /// Runs the checks in order and returns at the first failed or declined one. Only after all
        /// of them pass does it start the import thread.
        /// </summary>
        private void btnImportar_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ruta_excel))
            {
                DialogResult dr = MessageBox.Show("Ruta vacía...", "MUY IMPORTANTE: VEA ESTO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The file is checked on the UI thread, before any worker starts, so a missing file
            // only produces a warning.
            if (!File.Exists(ruta_excel))
            {
                DialogResult dr = MessageBox.Show("Ruta de archivo inválida...\r\nSeleccione un archivo excel a importar...", "MUY IMPORTANTE: VEA ESTO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The IVA warning applies only when the cost or sale-price combo has an index below
            // NoAplicaIndex and IVA-included is checked. If both combos sit at or above
            // NoAplicaIndex, no prompt appears.
            if ((cmbColCosto.SelectedIndex < NoAplicaIndex) || (cmbColPrecioVenta.SelectedIndex < NoAplicaIndex))
            {
                if (chkIVAIncluido.Checked)
                {
                    string[] opciones = new string[]{
                    "Actualmente podría estar cargando productos con IVA incluido,",
                    Environment.NewLine,
                    "pero no hay selecciones de Porcentaje de IVA en Excel y créditos/débitos de facturas de proveedores.",
                    Environment.NewLine,
                    Environment.NewLine,
                    "La aplicación aplicará el IVA del artículo como el IVA predeterminado, quedando indefinidos los precios correspondientes a créditos/débitos de IVA de facturas de proveedor.",
                    Environment.NewLine,
                    Environment.NewLine,
                    "¿Está seguro que desea continuar?"
                    };
                    DialogResult dr = MessageBox.Show(String.Concat(opciones), "MUY IMPORTANTE: VEA ESTO", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    // Answering No cancels the import. Yes goes on to the duplicate-code check.
                    if (dr == DialogResult.No)
                        return;
                }
            }

            // When autogenerar_codigo_repetido is set, the user is warned that existing articles
            // will be overwritten by the sheet's data. Cancel aborts and OK continues.
            if (autogenerar_codigo_repetido)
            {
                string[] opciones = new string[]{
                "Actualmente usted está cargando artículos con codigos duplicados, los datos del articulo se pisarán con los datos del articulo cargado por planilla.",
                Environment.NewLine,
                Environment.NewLine,
                "Se recomienda cargar artículos por separado, con AUTOGENERACIÓN DE CÓDIGOS DE BARRA o usar ID's.",
                Environment.NewLine,
                Environment.NewLine,
                "ATENCIÓN: ASIGNE LOS CODIGOS A CADA ARTICULO CARGADO, NO ASIGNE EL VALOR CERO A NINGUNO."
                };
                DialogResult dr = MessageBox.Show(String.Concat(opciones), "MUY IMPORTANTE: VEA ESTO", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (dr == DialogResult.Cancel)
                    return;
            }

            // The two delegate fields are cleared before the new progress form's handlers are
            // added, so the clearing cannot remove the handlers added just below.
            NuevoEstadoDelegate = null;
            TareaFinalizadaDelegate = null;
            frmTrabajando frm = new frmTrabajando("Importando Listado de Artículos...", 0, true);
            // frm.actualizarEstado and frm.tareaFinalizada receive the progress and completion
            // notifications that the import raises.
            NuevoEstado += new frmImportarArticulos.DelegadoNuevoEstado(frm.actualizarEstado);
            TareaFinalizada += new frmImportarArticulos.DelegadoTareaFinalizada(frm.tareaFinalizada);
            // A Thread built this way is a foreground thread by default, so it keeps the process
            // running until RunImport returns.
            Thread thr = new Thread(new ThreadStart(RunImport));
            thr.Start();
            // ShowDialog blocks this handler until frm closes. The worker is already running by
            // then, so the import proceeds while the user sees the progress dialog.
            DialogResult ms = frm.ShowDialog(null, true);
        }

        /// <summary>
        /// Returns codigo itself if no article is found for it. Otherwise it tries codigo followed
        /// by 1, 2, 3 and so on until the Id lookup gives 0 or less. It builds one Articulo per
        /// attempt.
        /// </summary>
        private string generarVerificarCodigoArticulo(string codigo)
        {
            string c = codigo;
            int contadorIntentos = 0;

            int id_codigo = 0;
            // An Id greater than zero counts as "code taken". The loop keeps going as long as that
            // holds, so it stops only when a candidate is free.
            while (((id_codigo = new Articulo(c, (ListaPrecio)null, false, false).Id) > 0))
            {
                contadorIntentos += 1;
                // The suffix is always appended to the original codigo, not to the previous
                // candidate. For example, with "A10" and "A101" taken, the attempts are "A10",
                // "A101", then "A102", never "A1012".
                c = codigo + contadorIntentos.ToString();
            }
            // c is the first candidate whose lookup gave an Id of 0 or less.
            return c;
        }
    }
}
