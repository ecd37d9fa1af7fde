/*
 * Prepares the article-import form and formats its preview grid. PrepararFormulario builds a
 * seven-column string table, copies per-key import associations from Configuracion into
 * upper-cased dictionaries, fills the combos, and restores the saved selections. The Shown handler
 * runs PrepararFormulario and then RefrescarRuta. FormatearGrilla binds that table to
 * dgvPrevisualizacion and styles each column by matching its name against the same ResourceStrings
 * keys used to create the columns, so column creation and styling must use the same keys.
 */
namespace DeltaGestion.GUI
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using Support;

    public partial class frmImportarArticulos : FormEx
    {
        /// <summary>
        /// Called from the Shown handler, so each time it runs it replaces tablaArticulosImportados
        /// with a new empty table.
        /// </summary>
        private void PrepararFormulario()
        {
            // Combo event handlers are detached before the combos are filled and reattached at the
            // end, so that the loading and path selection below do not go through them.
            this.desuscribirEventosCombo();

            // All columns are typed as string. Their names come from resource keys, and
            // FormatearGrilla identifies the columns by those same names.
            this.tablaArticulosImportados = new DataTable();
            this.tablaArticulosImportados.Columns.Add(ResourceStrings.GetString(97406), typeof(string));
            this.tablaArticulosImportados.Columns.Add(ResourceStrings.GetString(97419), typeof(string));
            this.tablaArticulosImportados.Columns.Add(ResourceStrings.GetString(97478), typeof(string));
            this.tablaArticulosImportados.Columns.Add(ResourceStrings.GetString(97381), typeof(string));
            this.tablaArticulosImportados.Columns.Add(ResourceStrings.GetString(294054), typeof(string));
            this.tablaArticulosImportados.Columns.Add(ResourceStrings.GetString(294095), typeof(string));
            this.tablaArticulosImportados.Columns.Add(ResourceStrings.GetString(294150), typeof(string));

            // A currency entry is dropped when its text does not parse, because TryParse leaves 0,
            // or when the parsed id is not above the IntConstants threshold, or when building the
            // Moneda throws. Keys that differ only in case end up as one upper-cased entry, and
            // the last one enumerated wins.
            List<string> clavesDescartadas = new List<string>();
            foreach (string clave in Configuracion.AsociacionImportacionProductosMonedas.Keys)
            {
                try
                {
                    short identificadorMoneda = 0;
                    short.TryParse(Configuracion.AsociacionImportacionProductosMonedas[clave], out identificadorMoneda);
                    if (identificadorMoneda > IntConstants.Get(143496))
                    {
                        this.Monedas_asociadas[clave.ToUpper()] = new DeltaGestion.Objetos.Moneda(identificadorMoneda);
                    }
                    else
                    {
                        clavesDescartadas.Add(clave);
                    }
                }
                catch
                {
                    clavesDescartadas.Add(clave);
                }
            }
            // Discarded keys are removed only after the enumeration ends, because changing a
            // standard .NET dictionary while enumerating its keys throws. The cleaned
            // configuration is saved only when the discard count exceeds the IntConstants
            // threshold.
            if (clavesDescartadas.Count > IntConstants.Get(143500))
            {
                foreach (string clave in clavesDescartadas)
                {
                    Configuracion.AsociacionImportacionProductosMonedas.Remove(clave);
                }
                Configuracion.GuardarConfiguracion(IntConstants.Get(143504), null);
            }
            // The stock-handling, internal-tax-type and weighable maps below skip entries that do
            // not parse. Unlike the currency map, they never remove or save anything back to the
            // configuration.
            foreach (string clave in Configuracion.AsociacionImportacionProductosManejoStock.Keys)
            {
                short manejo = 0;
                if (short.TryParse(Configuracion.AsociacionImportacionProductosManejoStock[clave], out manejo))
                {
                    this.Manejos_asociados[clave.ToUpper()] = manejo;
                }
            }
            foreach (string clave in Configuracion.AsociacionImportacionProductosTipoImpInterno.Keys)
            {
                short tipoImpInterno = 0;
                if (short.TryParse(Configuracion.AsociacionImportacionProductosTipoImpInterno[clave], out tipoImpInterno))
                {
                    this.Tipos_Imp_Internos_asociados[clave.ToUpper()] = tipoImpInterno;
                }
            }
            foreach (string clave in Configuracion.AsociacionImportacionProductosIndPesables.Keys)
            {
                short indicadorPesable = 0;
                if (short.TryParse(Configuracion.AsociacionImportacionProductosIndPesables[clave], out indicadorPesable))
                {
                    this.Indi_Pesables_asociados[clave.ToUpper()] = indicadorPesable;
                }
            }
            this.prepararControles();
            // Processes pending window messages so the form can repaint before the combos are
            // loaded.
            Application.DoEvents();
            this.cmbRutaArchivo.cargarDatos(Configuracion.RutasExcelArticulos);
            this.cmbMoneda.cargarDatos(DatosGenerales.monedas);
            this.cmbIVADefecto.cargarDatos(DatosGenerales.ivas);
            this.cmbMoneda.DisplayMember = ResourceStrings.GetString(163945);
            this.cmbMoneda.ValueMember = ResourceStrings.GetString(161906);
            this.cmbIVADefecto.DisplayMember = ResourceStrings.GetString(163945);
            this.cmbIVADefecto.ValueMember = ResourceStrings.GetString(161906);
            this.chkControlaStock.Checked = Configuracion.ExcelArticulosControlaStock;
            this.chkIVAIncluido.Checked = Configuracion.ExcelArticulosIncluyeIVA;
            this.chkEsPesable.Checked = Configuracion.ExcelArticulosEsPesable;
            this.chkImpInternosPorcentual.Checked = Configuracion.ExcelArticulosImpIntPorcentual;
            // With no saved path, an entry is selected by index only when the combo text is longer
            // than the configured length. Otherwise the saved path is written directly into the
            // combo text.
            if (string.IsNullOrEmpty(Configuracion.RutaExcelArticulosSeleccionada))
            {
                if (this.cmbRutaArchivo.Text.Length > IntConstants.Get(143520))
                {
                    this.cmbRutaArchivo.SelectedIndex = IntConstants.Get(143524);
                }
            }
            else
            {
                this.cmbRutaArchivo.Text = Configuracion.RutaExcelArticulosSeleccionada;
            }

            // Handlers are reattached before the currency and VAT selections. Those two
            // assignments can therefore reach any handlers that suscribirEventosCombo attaches,
            // while the path selection above cannot.
            this.suscribirEventosCombo();

            if (DatosGenerales.monedas != null)
            {
                if (DatosGenerales.monedas.Count > IntConstants.Get(143528))
                {
                    try
                    {
                        // A saved index that no longer fits the list makes the assignment throw.
                        // In that case the catch selects the Id of the currency at a fixed
                        // configured position instead.
                        this.cmbMoneda.SelectedIndex = Configuracion.IndexMonedaArticulos;
                    }
                    catch
                    {
                        this.cmbMoneda.SelectedValue = ((DeltaGestion.Objetos.Moneda)DatosGenerales.monedas[IntConstants.Get(143532)]).Id;
                    }
                }
            }
            if (DatosGenerales.ivas != null)
            {
                if (DatosGenerales.ivas.Count > IntConstants.Get(143536))
                {
                    try
                    {
                        // Same fallback as for the currency: if the saved VAT index cannot be
                        // applied, the VAT entry at a configured position is selected by its Id.
                        this.cmbIVADefecto.SelectedIndex = Configuracion.IndexIVAArticulos;
                    }
                    catch
                    {
                        this.cmbIVADefecto.SelectedValue = ((DeltaGestion.Objetos.IVA)DatosGenerales.ivas[IntConstants.Get(143540)]).Id;
                    }
                }
            }
        }

        /// <summary>
        /// Runs after the form is first displayed. DoEvents lets the window paint before the
        /// preparation starts, and RefrescarRuta runs last, once the path combo has its selection.
        /// </summary>
        private void frmImportarArticulos_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
            this.PrepararFormulario();
            this.RefrescarRuta();
        }

        /// <summary>
        /// Binds the preview table and then styles the columns the grid generated from it. Each
        /// DataTable column name is checked against the resource strings, in the same order they
        /// were added in PrepararFormulario.
        /// </summary>
        private void FormatearGrilla()
        {
            this.dgvPrevisualizacion.DataSource = this.tablaArticulosImportados;
            // Whether the grid is enabled depends only on a configured constant being nonzero.
            this.dgvPrevisualizacion.Enabled = IntConstants.Get(143544) != 0;
            foreach (DataGridViewColumn column in this.dgvPrevisualizacion.Columns)
            {
                string name = column.Name;
                // Columns with a null name are skipped.
                if (name == null)
                {
                    continue;
                }
                if (name == ResourceStrings.GetString(97406))
                {
                    column.ToolTipText = ResourceStrings.GetString(68381);
                    column.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(143588);
                    column.Width = IntConstants.Get(143592);
                }
                else if (name == ResourceStrings.GetString(97419))
                {
                    column.ToolTipText = ResourceStrings.GetString(68394);
                    column.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(143596);
                    column.Width = IntConstants.Get(143600);
                }
                else if (name == ResourceStrings.GetString(97478))
                {
                    column.ToolTipText = ResourceStrings.GetString(69548);
                    column.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(143604);
                    column.Width = IntConstants.Get(143608);
                }
                else if (name == ResourceStrings.GetString(97381))
                {
                    column.ToolTipText = ResourceStrings.GetString(68874);
                    column.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(143612);
                    column.Width = IntConstants.Get(143616);
                }
                else if (name == ResourceStrings.GetString(294054))
                {
                    column.ToolTipText = ResourceStrings.GetString(169769);
                    // This column and the last one use the company numeric format, and the next
                    // one uses the percentage format. The other columns get only a tooltip, an
                    // alignment and a width.
                    column.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                    column.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(143620);
                    column.Width = IntConstants.Get(143624);
                }
                else if (name == ResourceStrings.GetString(294095))
                {
                    column.ToolTipText = ResourceStrings.GetString(266376);
                    column.DefaultCellStyle.Format = Configuracion.FormatoPorcentual;
                    column.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(143628);
                    column.Width = IntConstants.Get(143632);
                }
                else if (name == ResourceStrings.GetString(294150))
                {
                    column.ToolTipText = ResourceStrings.GetString(69516);
                    column.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                    column.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(143636);
                    column.Width = IntConstants.Get(143640);
                }
            }
        }
    }
}
