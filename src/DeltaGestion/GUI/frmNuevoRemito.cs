using System.Data;
using System.Text;
using System.Windows.Forms;


namespace DeltaGestion.GUI
{
    public partial class frmNuevoRemito : FormEx
    {
        /// <summary>
        /// Sets up the line-item grid in a fixed order. Grid-wide flags come first, then the
        /// columns are found or created, then per-column read-only flags, value types, values and
        /// formats, and the selection mode comes last.
        /// </summary>
        private void prepararGrillaDetalles()
        {
            // Every later column lookup goes through the collection taken from dgvDocumento here.
            Support.InstanceHolder1122.Attach(Support.InstanceHolder20.GetColumns(dgvDocumento));
            Support.ComponentHolder98.SetReadOnly(dgvDocumento, Support.IntConstants.Get(237452) != 0);
            Support.Holder145.SetSortable(dgvDocumento, Support.IntConstants.Get(237456) != 0);
            Support.InstanceHolder1087.SetResizable(dgvDocumento, Support.IntConstants.Get(237460) != 0);
            Support.StaticHolder047.SetVisible(dgvDocumento, Support.IntConstants.Get(237464) != 0);
            // The integer constant is cast straight to the enum. It must hold a defined
            // DataGridViewAutoSizeColumnsMode value.
            Support.SharedHolder1362.SetAutoSizeColumnsMode(dgvDocumento, (System.Windows.Forms.DataGridViewAutoSizeColumnsMode)Support.IntConstants.Get(237468));
            // The custom back colour and alternating rows are applied only when the company has
            // turned off default colours. Otherwise the grid keeps its designer styling.
            if (!Configuracion.UsaColoresDefecto)
            {
                Support.InstanceHolder1232.SetBackColor(Support.BranchRegistry.GetDefaultStyle(dgvDocumento), Configuracion.Colores.BackColorPrincipalGrillaFacturador);
                Support.ValueHolder121.SetAlternatingRows(dgvDocumento, Support.IntConstants.Get(237472) != 0);
            }
            // Each lookup takes two resource strings, a column name and a second text. Lines 30 to
            // 32 resolve the first three columns before the unit-of-measure picker is built.
            int value = Support.Holder100.FindColumnIndex(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(97406), Support.ResourceStrings.GetString(68381));
            int value2 = Support.Holder100.FindColumnIndex(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(97419), Support.ResourceStrings.GetString(68394));
            int value3 = Support.Holder100.FindColumnIndex(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(114251), Support.ResourceStrings.GetString(68349));
            // The unit-of-measure picker lists DatosGenerales.unidades_medida. The list must be
            // loaded before this runs or the picker is empty.
            DataGridViewComboBoxColumn columnaUnidadMedida = Support.InstanceHolder0644.CreateComboColumn();
            Support.InstanceHolder0624.SetDataSource(columnaUnidadMedida, DatosGenerales.unidades_medida);
            Support.Holder137.SetHeaderText(columnaUnidadMedida, Support.ResourceStrings.GetString(163945));
            Support.InstanceHolder1053.SetColumnName(columnaUnidadMedida, Support.ResourceStrings.GetString(161906));
            Support.StaticHolder099.SetDataPropertyName(columnaUnidadMedida, Support.ResourceStrings.GetString(98083));
            Support.InstanceHolder0092.SetToolTipText(columnaUnidadMedida, Support.ResourceStrings.GetString(161600));
            // Binds the column's value to the unit-of-measure type, so that selected cells carry
            // that type.
            Support.SharedHolder1422.BindColumnValue(columnaUnidadMedida, Support.InstanceHolder1205.ResolveType(Support.ShortTypeHandle.GetUnidadMedidaType()));
            // The integer constant is cast to FlatStyle and must be one of its defined values.
            Support.InstanceHolder08.SetFlatStyle(columnaUnidadMedida, (FlatStyle)Support.IntConstants.Get(237476));
            // The index is looked up by the new column's name. So it depends on the name set at
            // line 36, and the name must stay unique among the grid's columns.
            int indiceUnidadMedida = Support.SharedHolder1382.FindColumnByName(Support.InstanceHolder20.GetColumns(dgvDocumento), columnaUnidadMedida);
            int value4 = Support.Holder100.FindColumnIndex(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(120997), Support.ResourceStrings.GetString(69597));
            // The VAT picker lists DatosGenerales.ivas. Its value type is resolved through the
            // same taxes-list call used for several numeric columns below.
            DataGridViewComboBoxColumn columnaIva = Support.InstanceHolder0644.CreateComboColumn();
            Support.InstanceHolder0624.SetDataSource(columnaIva, DatosGenerales.ivas);
            Support.InstanceHolder1053.SetColumnName(columnaIva, Support.ResourceStrings.GetString(208937));
            Support.StaticHolder099.SetDataPropertyName(columnaIva, Support.ResourceStrings.GetString(98076));
            Support.SharedHolder1422.BindColumnValue(columnaIva, Support.InstanceHolder1205.ResolveType(Support.BlankValueProvider.GetTaxesList()));
            Support.InstanceHolder0723.SetCellReadOnly(columnaIva, Support.IntConstants.Get(237480) != 0);
            // As with the unit-of-measure column, this lookup uses the name set at line 45.
            // Renaming the VAT column means the returned index follows the new name.
            int indiceIva = Support.SharedHolder1382.FindColumnByName(Support.InstanceHolder20.GetColumns(dgvDocumento), columnaIva);
            // From here on, most columns are looked up with the same string passed twice. Each is
            // then given a read-only flag and a value type through a fresh lookup by that name.
            int value5 = Support.Holder100.FindColumnIndex(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(352189), Support.ResourceStrings.GetString(352189));
            Support.InstanceHolder0723.SetCellReadOnly(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(352189)), Support.IntConstants.Get(237484) != 0);
            Support.SharedHolder1422.BindColumnValue(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(352189)), Support.InstanceHolder1205.ResolveType(Support.BoolTypeAccess.GetProductsList()));
            int value6 = Support.Holder100.FindColumnIndex(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(97489), Support.ResourceStrings.GetString(97489));
            Support.InstanceHolder0723.SetCellReadOnly(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(97489)), Support.IntConstants.Get(237488) != 0);
            Support.SharedHolder1422.BindColumnValue(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(97489)), Support.InstanceHolder1205.ResolveType(Support.BlankValueProvider.GetTaxesList()));
            int value7 = Support.Holder100.FindColumnIndex(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(352236), Support.ResourceStrings.GetString(352236));
            Support.InstanceHolder0723.SetCellReadOnly(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(352236)), Support.IntConstants.Get(237492) != 0);
            Support.SharedHolder1422.BindColumnValue(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(352236)), Support.InstanceHolder1205.ResolveType(Support.BlankValueProvider.GetTaxesList()));
            int value8 = Support.Holder100.FindColumnIndex(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(98199), Support.ResourceStrings.GetString(98199));
            Support.InstanceHolder0723.SetCellReadOnly(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(98199)), Support.IntConstants.Get(237496) != 0);
            Support.SharedHolder1422.BindColumnValue(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(98199)), Support.InstanceHolder1205.ResolveType(Support.BlankValueProvider.GetTaxesList()));
            // This column is found here but is given no read-only flag in this block. Its value
            // and value type are set later, at lines 77 and 80.
            int value9 = Support.Holder100.FindColumnIndex(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(274644), Support.ResourceStrings.GetString(274665));
            int value10 = Support.Holder100.FindColumnIndex(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(352283), Support.ResourceStrings.GetString(352283));
            Support.InstanceHolder0723.SetCellReadOnly(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(352283)), Support.IntConstants.Get(237500) != 0);
            int value11 = Support.Holder100.FindColumnIndex(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(379901), Support.ResourceStrings.GetString(379901));
            Support.InstanceHolder0723.SetCellReadOnly(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(379901)), Support.IntConstants.Get(237504) != 0);
            int value12 = Support.Holder100.FindColumnIndex(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(62947), Support.ResourceStrings.GetString(62947));
            Support.InstanceHolder0723.SetCellReadOnly(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(62947)), Support.IntConstants.Get(237508) != 0);
            Support.SharedHolder1422.BindColumnValue(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(62947)), Support.InstanceHolder1205.ResolveType(Support.IntHandle.GetItemsList()));
            int value13 = Support.Holder100.FindColumnIndex(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(352333), Support.ResourceStrings.GetString(352333));
            Support.InstanceHolder0723.SetCellReadOnly(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(352333)), Support.IntConstants.Get(237512) != 0);
            Support.SharedHolder1422.BindColumnValue(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(352333)), Support.InstanceHolder1205.ResolveType(Support.BoolTypeAccess.GetProductsList()));
            // Lines 73 to 77 assign values to five cells found by name. They run after every
            // column has been resolved, so each name must already exist in the collection.
            Support.InstanceHolder752.SetCellValue(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(97406)), Support.IntConstants.Get(237516));
            Support.InstanceHolder752.SetCellValue(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(97419)), Support.IntConstants.Get(237520));
            Support.InstanceHolder752.SetCellValue(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(114251)), Support.IntConstants.Get(237524));
            // This cell is found with the same resource string used as the unit-of-measure
            // column's data property name at line 37. Changing either string on its own makes this
            // lookup resolve a different column.
            Support.InstanceHolder752.SetCellValue(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(98083)), Support.IntConstants.Get(237528));
            Support.InstanceHolder752.SetCellValue(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(274644)), Support.IntConstants.Get(237532));
            // Value types for these columns are set apart from the block above, after their values
            // are assigned.
            Support.SharedHolder1422.BindColumnValue(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(114251)), Support.InstanceHolder1205.ResolveType(Support.BlankValueProvider.GetTaxesList()));
            Support.SharedHolder1422.BindColumnValue(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(120997)), Support.InstanceHolder1205.ResolveType(Support.BlankValueProvider.GetTaxesList()));
            Support.SharedHolder1422.BindColumnValue(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(274644)), Support.InstanceHolder1205.ResolveType(Support.BlankValueProvider.GetTaxesList()));
            // This is the only column bound to the order-item list type. The others use the taxes,
            // products or items types.
            Support.SharedHolder1422.BindColumnValue(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(352283)), Support.InstanceHolder1205.ResolveType(Support.PedidoItemHandle.GetListItems()));
            Support.SharedHolder1422.BindColumnValue(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(379901)), Support.InstanceHolder1205.ResolveType(Support.BlankValueProvider.GetTaxesList()));
            // The read-only flag for the column resolved at line 42 is set only here, after its
            // value type is bound at line 79.
            Support.InstanceHolder0723.SetCellReadOnly(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(120997)), Support.IntConstants.Get(237536) != 0);
            // Only these two columns get the company numeric format. Other numeric columns keep
            // their default cell format.
            Support.ComponentHolder129.SetCellFormat(Support.StaticHolder0532.GetCellValue(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(114251))), Configuracion.FormatoNumericoEmpresa);
            Support.ComponentHolder129.SetCellFormat(Support.StaticHolder0532.GetCellValue(Support.TicketRegistry.GetCell(Support.InstanceHolder20.GetColumns(dgvDocumento), Support.ResourceStrings.GetString(274644))), Configuracion.FormatoNumericoEmpresa);
            // The selection mode is set last, once every column exists and is configured. The
            // constant is cast to DataGridViewSelectionMode and must be a defined value.
            Support.ValueHolder131.SetSelectionMode(dgvDocumento, (DataGridViewSelectionMode)Support.IntConstants.Get(237540));
        }

        /// <summary>
        /// Runs after the configuration parameters have loaded. It rechecks VAT handling because
        /// that may depend on the values just loaded. The cierraSesion parameter is not read here.
        /// </summary>
        private void Configuracion_parametrosCargados(bool cierraSesion = false)
        {
            ComprobarIVADiscriminado();
        }
    }
}
