using System.Windows.Forms;
using Support;

namespace DeltaGestion.GUI
{
    public partial class frmNuevaCompra : FormEx
    {

        /// <summary>
        /// Prepares the purchase line-item grid: trims leftover columns, adds the unit-of-measure
        /// and VAT-rate combo columns, then sets per-column editability, value types, colours and
        /// number formats. Columns are found by name, so the added and renamed columns must exist
        /// before the later lookups that use those names.
        /// </summary>
        private void prepararGrillaDetalles()
        {
            // Both combo columns are built fresh on every call, so running this twice adds them
            // again unless the removal loops below have already dropped them.
            DataGridViewComboBoxColumn lkupUnidMedidaGrilla = default(DataGridViewComboBoxColumn), lkupAlicuotaIvaGrilla = default(DataGridViewComboBoxColumn);

            // Removiendo columnas innecesarias...
            if (SharedHolder144.GetColumns(dgvDocumento) != null)
            {
                if (ShellHolder054.GetCount(SharedHolder144.GetColumns(dgvDocumento)) > IntConstants.Get(208060))
                {
                    // The upper bound is read once before the loop while the body always removes
                    // at one fixed index, so the number of removals follows the initial count.
                    int totalColumnas = ShellHolder054.GetCount(SharedHolder144.GetColumns(dgvDocumento));
                    for (int C = IntConstants.Get(208064); C <= totalColumnas; C += IntConstants.Get(208072))
                    {
                        // A failed removal, such as an index past the end once the collection has
                        // shrunk, is swallowed so the loop can still finish.
                        try
                        {
                            SharedHolder72.RemoveAt(SharedHolder144.GetColumns(dgvDocumento), IntConstants.Get(208068));
                        }
                        catch
                        {
                        }
                    }
                }
            }

            // This second pass repeats the trim on the collection read through a different
            // accessor, so columns left after the first pass can still be removed.
            var columnas = InstanceHolder20.GetColumns(dgvDocumento);
            if (columnas != null)
            {
                if (InstanceHolder0113.GetCount(InstanceHolder20.GetColumns(dgvDocumento)) > IntConstants.Get(208076))
                {
                    int totalRestantes = InstanceHolder0113.GetCount(InstanceHolder20.GetColumns(dgvDocumento));
                    for (int C = IntConstants.Get(208080); C <= totalRestantes; C += IntConstants.Get(208088))
                    {
                        try
                        {
                            SingletonHolder17.RemoveAt(InstanceHolder20.GetColumns(dgvDocumento), IntConstants.Get(208084));
                        }
                        catch
                        {
                        }
                    }
                }
            }

            // Any exception from attaching the column collection is discarded, and configuration
            // carries on either way.
            try
            {
                InstanceHolder1122.Attach(InstanceHolder20.GetColumns(dgvDocumento));
            }
            catch
            {
            }

            // These grid-wide flags are converted from stored integers, and any non-zero value
            // counts as true.
            ComponentHolder98.SetReadOnly(dgvDocumento, IntConstants.Get(208092) != 0);
            Holder145.SetSortable(dgvDocumento, IntConstants.Get(208096) != 0);
            InstanceHolder1087.SetResizable(dgvDocumento, IntConstants.Get(208100) != 0);
            StaticHolder047.SetVisible(dgvDocumento, IntConstants.Get(208104) != 0);
            SharedHolder1362.SetAutoSizeColumnsMode(dgvDocumento, (DataGridViewAutoSizeColumnsMode)IntConstants.Get(208108));

            // The grid background and alternating-row setting are applied only when the company
            // uses custom colours. With the default colours they are left as they are.
            if (!Configuracion.UsaColoresDefecto)
            {
                InstanceHolder1232.SetBackColor(BranchRegistry.GetDefaultStyle(dgvDocumento), Configuracion.Colores.BackColorPrincipalGrillaFacturador);
                ValueHolder121.SetAlternatingRows(dgvDocumento, IntConstants.Get(208112) != 0);
            }

            // The collection is read again so later lookups see the columns left after removal and
            // attachment.
            columnas = InstanceHolder20.GetColumns(dgvDocumento);
            // Each call pairs a column name with a second string. The same pair of arguments is
            // used later for display settings, so the string passed as the first argument is the
            // key that later lookups by name rely on.
            Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(97406), ResourceStrings.GetString(68381));
            Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(97419), ResourceStrings.GetString(68394));
            Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(114251), ResourceStrings.GetString(68349));

            lkupUnidMedidaGrilla = InstanceHolder0644.CreateComboColumn();
            InstanceHolder0624.SetDataSource(lkupUnidMedidaGrilla, DatosGenerales.unidades_medida);
            Holder137.SetHeaderText(lkupUnidMedidaGrilla, ResourceStrings.GetString(163945));
            InstanceHolder1053.SetColumnName(lkupUnidMedidaGrilla, ResourceStrings.GetString(161906));
            StaticHolder099.SetDataPropertyName(lkupUnidMedidaGrilla, ResourceStrings.GetString(98083));
            InstanceHolder0092.SetToolTipText(lkupUnidMedidaGrilla, ResourceStrings.GetString(161600));
            // The unit column is bound with a short-typed value, so the unit-of-measure data
            // source must supply values of that type.
            SharedHolder1422.BindColumnValue(lkupUnidMedidaGrilla, InstanceHolder1205.ResolveType(ShortTypeHandle.GetTypeHandle()));
            InstanceHolder08.SetFlatStyle(lkupUnidMedidaGrilla, (FlatStyle)IntConstants.Get(208116));
            // The new combo column goes into the same collection the name lookups search. Its data
            // property name below is the one used at line 138, so it has to be added here first.
            SharedHolder1382.FindColumnByName(columnas, lkupUnidMedidaGrilla);

            Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(120997), ResourceStrings.GetString(69597));
            Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(98540), ResourceStrings.GetString(267026));

            lkupAlicuotaIvaGrilla = InstanceHolder0644.CreateComboColumn();
            InstanceHolder0624.SetDataSource(lkupAlicuotaIvaGrilla, DatosGenerales.ivas);
            Holder137.SetHeaderText(lkupAlicuotaIvaGrilla, ResourceStrings.GetString(208937));
            // The header and column name come from the same string, so renaming the header also
            // changes the key used for lookups.
            InstanceHolder1053.SetColumnName(lkupAlicuotaIvaGrilla, ResourceStrings.GetString(208937));
            StaticHolder099.SetDataPropertyName(lkupAlicuotaIvaGrilla, ResourceStrings.GetString(98076));
            InstanceHolder0092.SetToolTipText(lkupAlicuotaIvaGrilla, ResourceStrings.GetString(69610));
            // The rate column takes the percentage display format, while the matching plain rate
            // column at line 154 uses the short percentage format.
            SharedHolder1422.BindColumnValue(lkupAlicuotaIvaGrilla, InstanceHolder1205.ResolveType(BlankValueProvider.GetTaxesList()));
            ComponentHolder129.SetCellFormat(StaticHolder0532.GetCellValue(lkupAlicuotaIvaGrilla), Configuracion.FormatoPorcentual);
            InstanceHolder08.SetFlatStyle(lkupAlicuotaIvaGrilla, (FlatStyle)IntConstants.Get(208120));
            SharedHolder1382.FindColumnByName(columnas, lkupAlicuotaIvaGrilla);

            // For the columns from here on, both arguments are the same string, so the name and
            // the header text are identical.
            Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(352189), ResourceStrings.GetString(352189));
            InstanceHolder0723.SetCellReadOnly(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(352189)), IntConstants.Get(208124) != 0);
            SharedHolder1422.BindColumnValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(352189)), InstanceHolder1205.ResolveType(BoolTypeAccess.GetTypeHandle()));

            Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(97489), ResourceStrings.GetString(97489));
            InstanceHolder0723.SetCellReadOnly(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(97489)), IntConstants.Get(208128) != 0);
            SharedHolder1422.BindColumnValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(97489)), InstanceHolder1205.ResolveType(BlankValueProvider.GetTaxesList()));

            Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(352236), ResourceStrings.GetString(352236));
            InstanceHolder0723.SetCellReadOnly(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(352236)), IntConstants.Get(208132) != 0);
            SharedHolder1422.BindColumnValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(352236)), InstanceHolder1205.ResolveType(BlankValueProvider.GetTaxesList()));

            Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(98199), ResourceStrings.GetString(98199));
            InstanceHolder0723.SetCellReadOnly(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(98199)), IntConstants.Get(208136) != 0);
            SharedHolder1422.BindColumnValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(98199)), InstanceHolder1205.ResolveType(BlankValueProvider.GetTaxesList()));

            Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(113487), ResourceStrings.GetString(68417));
            // This column uses a different read-only setter than its neighbours, which set
            // read-only through the cell accessor.
            InstanceHolder0914.SetReadOnly(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(113487)), IntConstants.Get(208140) != 0);

            Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(352283), ResourceStrings.GetString(352283));
            InstanceHolder0723.SetCellReadOnly(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(352283)), IntConstants.Get(208144) != 0);

            Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(352306), ResourceStrings.GetString(352306));
            InstanceHolder0723.SetCellReadOnly(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(352306)), IntConstants.Get(208148) != 0);

            Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(62947), ResourceStrings.GetString(62947));
            InstanceHolder0723.SetCellReadOnly(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(62947)), IntConstants.Get(208152) != 0);
            SharedHolder1422.BindColumnValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(62947)), InstanceHolder1205.ResolveType(IntHandle.GetTypeHandle()));

            Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(352333), ResourceStrings.GetString(352333));
            InstanceHolder0723.SetCellReadOnly(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(352333)), IntConstants.Get(208156) != 0);
            SharedHolder1422.BindColumnValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(352333)), InstanceHolder1205.ResolveType(BoolTypeAccess.GetTypeHandle()));

            // These values are applied by name to columns looked up earlier, so each name must
            // match a column that is still present. This includes the two data property names
            // bound to the combo columns.
            InstanceHolder752.SetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(97406)), IntConstants.Get(208160));
            InstanceHolder752.SetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(97419)), IntConstants.Get(208164));
            InstanceHolder752.SetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(114251)), IntConstants.Get(208168));
            InstanceHolder752.SetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(98083)), IntConstants.Get(208172));
            InstanceHolder752.SetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(120997)), IntConstants.Get(208176));
            InstanceHolder752.SetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(98540)), IntConstants.Get(208180));
            InstanceHolder752.SetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(98076)), IntConstants.Get(208184));
            InstanceHolder752.SetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(113487)), IntConstants.Get(208188));

            // Value types for the numeric columns are bound here, after their display values,
            // together with the line-item and price-list reference columns.
            SharedHolder1422.BindColumnValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(114251)), InstanceHolder1205.ResolveType(BlankValueProvider.GetTaxesList()));
            SharedHolder1422.BindColumnValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(120997)), InstanceHolder1205.ResolveType(BlankValueProvider.GetTaxesList()));
            SharedHolder1422.BindColumnValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(98540)), InstanceHolder1205.ResolveType(BlankValueProvider.GetTaxesList()));
            SharedHolder1422.BindColumnValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(113487)), InstanceHolder1205.ResolveType(BlankValueProvider.GetTaxesList()));
            SharedHolder1422.BindColumnValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(352283)), InstanceHolder1205.ResolveType(PedidoItemHandle.GetTypeHandle()));
            SharedHolder1422.BindColumnValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(352306)), InstanceHolder1205.ResolveType(ListaPrecioHandle.GetTypeHandle()));

            // Amount columns follow the company number format, while the rate columns use the
            // short percentage format. Both formats come from configuration at the time of this
            // call.
            ComponentHolder129.SetCellFormat(StaticHolder0532.GetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(114251))), Configuracion.FormatoNumericoEmpresa);
            ComponentHolder129.SetCellFormat(StaticHolder0532.GetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(120997))), Configuracion.FormatoNumericoEmpresa);
            ComponentHolder129.SetCellFormat(StaticHolder0532.GetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(98540))), Configuracion.FormatoPorcentualCorto);
            ComponentHolder129.SetCellFormat(StaticHolder0532.GetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(98076))), Configuracion.FormatoPorcentualCorto);
            ComponentHolder129.SetCellFormat(StaticHolder0532.GetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(113487))), Configuracion.FormatoNumericoEmpresa);
            // Selection mode is set last, once every column exists, since some grid selection
            // modes are not accepted while certain column settings are in place.
            ValueHolder131.SetSelectionMode(dgvDocumento, (DataGridViewSelectionMode)IntConstants.Get(208192));
        }

    }
}
