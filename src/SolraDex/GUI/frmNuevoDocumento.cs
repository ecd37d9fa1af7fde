
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using Support;

namespace DeltaGestion.GUI
{
   public partial class frmNuevoDocumento : FormEx
   {
      /// <summary>
      /// Prepares the line-item grid: shared options first, then columns by name, then widths,
      /// formats, alignment and data types. Columns are looked up by name, so later steps assume
      /// the lookups and combo columns above them already ran.
      /// </summary>
      private void prepararGrillaDetalles()
      {
         // Any pending cell edit is cancelled before the columns are rebuilt, so no half-edited
         // value is left in a cell while the grid is being set up.
         cancelarEdicion();
         var columnas = InstanceHolder20.GetColumns(dgvDocumento);
         InstanceHolder1122.Attach(columnas);
         InstanceHolder01.Initialize(dgvDocumento);

         InstanceHolder0795.SetEnabled(dgvDocumento, IntConstants.Get(218596) != 0);
         InstanceHolder0795.SetEnabled(dgvDocumento, IntConstants.Get(218600) != 0);
         ComponentHolder98.SetReadOnly(dgvDocumento, IntConstants.Get(218604) != 0);
         Holder145.SetSortable(dgvDocumento, IntConstants.Get(218608) != 0);
         InstanceHolder1087.SetResizable(dgvDocumento, IntConstants.Get(218612) != 0);
         StaticHolder047.SetVisible(dgvDocumento, IntConstants.Get(218616) != 0);
         SharedHolder1362.SetAutoSizeColumnsMode(dgvDocumento, (DataGridViewAutoSizeColumnsMode)IntConstants.Get(218620));

         // The custom back colour and alternating rows apply only when the user has turned off the
         // default colours; otherwise the grid keeps its stock styling.
         if (!Configuracion.UsaColoresDefecto)
         {
            InstanceHolder1232.SetBackColor(BranchRegistry.GetDefaultStyle(dgvDocumento), Configuracion.Colores.BackColorPrincipalGrillaFacturador);
            ValueHolder121.SetAlternatingRows(dgvDocumento, IntConstants.Get(218624) != 0);
         }

         int codigo_columna = Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(97406), ResourceStrings.GetString(68381));
         int descripcion_columna = Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(97419), ResourceStrings.GetString(68394));
         int cantidad_columna = Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(114251), ResourceStrings.GetString(68349));

         // Unidad de medida
         DataGridViewComboBoxColumn combocolumna = InstanceHolder0644.CreateComboColumn();
         InstanceHolder0624.SetDataSource(combocolumna, DatosGenerales.unidades_medida);
         Holder137.SetHeaderText(combocolumna, ResourceStrings.GetString(163945));
         InstanceHolder1053.SetColumnName(combocolumna, ResourceStrings.GetString(161906));
         StaticHolder099.SetDataPropertyName(combocolumna, ResourceStrings.GetString(98083));
         InstanceHolder0092.SetToolTipText(combocolumna, ResourceStrings.GetString(161600));
         SharedHolder1422.BindColumnValue(combocolumna, InstanceHolder1205.ResolveType(ShortTypeHandle.GetTypeHandle()));
         InstanceHolder08.SetFlatStyle(combocolumna, (FlatStyle)IntConstants.Get(218628));
         // The unit-of-measure combo is matched into the column set by its column name, so the
         // name set above must be in place before this lookup.
         int descripcion_unidad_columna = SharedHolder1382.FindColumnByName(columnas, combocolumna);

         int importe_columna = Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(120997), ResourceStrings.GetString(69597));
         int porcentaje_columna = Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(98540), ResourceStrings.GetString(267026));

         DataGridViewComboBoxColumn comboBoxIVA = InstanceHolder0644.CreateComboColumn();
         // When VAT cannot be itemised, the rate list is narrowed to the single zero-percent rate,
         // so the VAT column can offer nothing else. If no zero rate exists, or its Id fails the
         // threshold check, ivas_sistema stays as it was.
         if (!DocumentoNegocio.puedoDiscriminarIVA(IntConstants.Get(218632) != 0, ResourceStrings.GetString(97884)))
         {
            // FirstOrDefault keeps the first zero-rate entry; if several exist, only that one is
            // kept, and if none exist the result is null and the list is left untouched.
            IVA ivaSinDiscriminar = DatosGenerales.ivas.Where(i => ValueHolder011.IsMatch(i.Porcentaje, decimal.Zero)).FirstOrDefault();
            if (ivaSinDiscriminar != null && ivaSinDiscriminar.Id > IntConstants.Get(218636))
            {
               List<IVA> lista = StaticHolder033.CreateIvaList();
               StaticHolder48.AddIva(lista, ivaSinDiscriminar);
               // This replaces the form field itself, not just the combo source, so any later use
               // of ivas_sistema on this form sees the narrowed list.
               ivas_sistema = lista;
            }
         }
         // Bound after the narrowing step above; moving this line earlier would show the full rate
         // list even when VAT cannot be itemised.
         InstanceHolder0624.SetDataSource(comboBoxIVA, ivas_sistema);
         Holder137.SetHeaderText(comboBoxIVA, ResourceStrings.GetString(208937));
         InstanceHolder1053.SetColumnName(comboBoxIVA, ResourceStrings.GetString(208937));
         StaticHolder099.SetDataPropertyName(comboBoxIVA, ResourceStrings.GetString(98076));
         InstanceHolder0092.SetToolTipText(comboBoxIVA, ResourceStrings.GetString(69610));
         SharedHolder1422.BindColumnValue(comboBoxIVA, InstanceHolder1205.ResolveType(BlankValueProvider.GetTaxesList()));
         // The VAT combo uses the full percentage format, while the stored VAT rate column below
         // uses the short percentage format.
         ComponentHolder129.SetCellFormat(StaticHolder0532.GetCellValue(comboBoxIVA), Configuracion.FormatoPorcentual);
         InstanceHolder08.SetFlatStyle(comboBoxIVA, (FlatStyle)IntConstants.Get(218640));

         // Same as the unit column: the VAT combo is found by name, so the naming step must run
         // before this line.
         int indice_columna_IVA = SharedHolder1382.FindColumnByName(columnas, comboBoxIVA);

         // The same resource string is passed as both lookup keys, unlike the main columns, which
         // take two different keys.
         int marca_columna = Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(352189), ResourceStrings.GetString(352189));
         InstanceHolder0723.SetCellReadOnly(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(352189)), IntConstants.Get(218644) != 0);
         SharedHolder1422.BindColumnValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(352189)), InstanceHolder1205.ResolveType(BoolTypeAccess.GetTypeHandle()));

         int extra_columna_1 = Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(97489), ResourceStrings.GetString(97489));
         InstanceHolder0723.SetCellReadOnly(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(97489)), IntConstants.Get(218648) != 0);
         SharedHolder1422.BindColumnValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(97489)), InstanceHolder1205.ResolveType(BlankValueProvider.GetTaxesList()));

         int extra_columna_2 = Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(352236), ResourceStrings.GetString(352236));
         InstanceHolder0723.SetCellReadOnly(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(352236)), IntConstants.Get(218652) != 0);
         SharedHolder1422.BindColumnValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(352236)), InstanceHolder1205.ResolveType(BlankValueProvider.GetTaxesList()));

         int extra_columna_3 = Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(98199), ResourceStrings.GetString(98199));
         InstanceHolder0723.SetCellReadOnly(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(98199)), IntConstants.Get(218656) != 0);
         SharedHolder1422.BindColumnValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(98199)), InstanceHolder1205.ResolveType(BlankValueProvider.GetTaxesList()));

         int total_columna = Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(113487), ResourceStrings.GetString(68417));
         // The total column's read-only state follows the keyboard "confirm total" setting,
         // compared as 1 or 0 against a configured value, so flipping that setting changes whether
         // totals are editable.
         cambiarLecturaColumna(ResourceStrings.GetString(113487), (Configuracion.FacturadorTeclado_ConfirmarTotal ? 1 : 0) == IntConstants.Get(218660));

         int pedido_columna = Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(352283), ResourceStrings.GetString(352283));
         InstanceHolder0723.SetCellReadOnly(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(352283)), IntConstants.Get(218664) != 0);

         int lista_precio_columna = Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(352306), ResourceStrings.GetString(352306));
         InstanceHolder0723.SetCellReadOnly(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(352306)), IntConstants.Get(218668) != 0);

         int entero_columna = Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(62947), ResourceStrings.GetString(62947));
         InstanceHolder0723.SetCellReadOnly(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(62947)), IntConstants.Get(218672) != 0);
         SharedHolder1422.BindColumnValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(62947)), InstanceHolder1205.ResolveType(IntHandle.GetTypeHandle()));

         int marca_columna_2 = Holder100.FindColumnIndex(columnas, ResourceStrings.GetString(352333), ResourceStrings.GetString(352333));
         InstanceHolder0723.SetCellReadOnly(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(352333)), IntConstants.Get(218676) != 0);
         SharedHolder1422.BindColumnValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(352333)), InstanceHolder1205.ResolveType(BoolTypeAccess.GetTypeHandle()));

         // Widths are set through the same name lookups as the indices above, so renaming a
         // column's resource string means changing it in both places.
         InstanceHolder752.SetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(97406)), IntConstants.Get(218680));
         InstanceHolder752.SetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(97419)), IntConstants.Get(218684));
         InstanceHolder752.SetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(114251)), IntConstants.Get(218688));
         InstanceHolder752.SetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(98083)), IntConstants.Get(218692));
         InstanceHolder752.SetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(120997)), IntConstants.Get(218696));
         InstanceHolder752.SetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(98540)), IntConstants.Get(218700));
         InstanceHolder752.SetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(98076)), IntConstants.Get(218704));
         InstanceHolder752.SetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(113487)), IntConstants.Get(218708));

         // Quantity, amount, percentage and total share one value type so their cells parse and
         // sort the same way.
         SharedHolder1422.BindColumnValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(114251)), InstanceHolder1205.ResolveType(BlankValueProvider.GetTaxesList()));
         SharedHolder1422.BindColumnValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(120997)), InstanceHolder1205.ResolveType(BlankValueProvider.GetTaxesList()));
         SharedHolder1422.BindColumnValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(98540)), InstanceHolder1205.ResolveType(BlankValueProvider.GetTaxesList()));
         SharedHolder1422.BindColumnValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(113487)), InstanceHolder1205.ResolveType(BlankValueProvider.GetTaxesList()));
         SharedHolder1422.BindColumnValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(352283)), InstanceHolder1205.ResolveType(PedidoItemHandle.GetTypeHandle()));
         SharedHolder1422.BindColumnValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(352306)), InstanceHolder1205.ResolveType(ListaPrecioHandle.GetTypeHandle()));

         // Quantity, amount and total use the company number format; percentage and VAT rate use
         // the short percentage format.
         ComponentHolder129.SetCellFormat(StaticHolder0532.GetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(114251))), Configuracion.FormatoNumericoEmpresa);
         ComponentHolder129.SetCellFormat(StaticHolder0532.GetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(120997))), Configuracion.FormatoNumericoEmpresa);
         ComponentHolder129.SetCellFormat(StaticHolder0532.GetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(98540))), Configuracion.FormatoPorcentualCorto);
         ComponentHolder129.SetCellFormat(StaticHolder0532.GetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(98076))), Configuracion.FormatoPorcentualCorto);
         ComponentHolder129.SetCellFormat(StaticHolder0532.GetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(113487))), Configuracion.FormatoNumericoEmpresa);

         StaticHolder02.caba5105d12d52532abb9dd18e6a96bf9(StaticHolder0532.GetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(114251))), (DataGridViewContentAlignment)IntConstants.Get(218712));
         StaticHolder02.caba5105d12d52532abb9dd18e6a96bf9(StaticHolder0532.GetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(120997))), (DataGridViewContentAlignment)IntConstants.Get(218716));
         StaticHolder02.caba5105d12d52532abb9dd18e6a96bf9(StaticHolder0532.GetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(98540))), (DataGridViewContentAlignment)IntConstants.Get(218720));
         StaticHolder02.caba5105d12d52532abb9dd18e6a96bf9(StaticHolder0532.GetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(98076))), (DataGridViewContentAlignment)IntConstants.Get(218724));
         StaticHolder02.caba5105d12d52532abb9dd18e6a96bf9(StaticHolder0532.GetCellValue(TicketRegistry.GetCell(columnas, ResourceStrings.GetString(113487))), (DataGridViewContentAlignment)IntConstants.Get(218728));

         // Selection mode is set last, after every column has its final settings.
         ValueHolder131.SetSelectionMode(dgvDocumento, (DataGridViewSelectionMode)IntConstants.Get(218732));
      }
   }
}
