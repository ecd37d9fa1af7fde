
/*
 * Rebuilds the detail grid of the new-document form from scratch. It cancels any edit in progress
 * and clears every column. It then adds the item columns in a fixed order, two of them combo boxes
 * bound to shared lookup lists, and finally sets widths, value types, formats and alignments by
 * looking each column up by name. Column names and many settings come from ResourceStrings and
 * IntConstants lookups, so a column must be indexed with the same key it was added under. The VAT
 * combo's list comes from the ivas_sistema field, which this method may replace with a one-item
 * list.
 */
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
      /// Every column is removed before any is added, so calling this again yields the same layout
      /// rather than duplicate columns.
      /// </summary>
      private void prepararGrillaDetalles()
      {
         // Ends any active cell edit first, so no editor stays open on a column that is about to
         // be removed.
         cancelarEdicion();
         // This is the grid's own collection, so every Add and lookup below changes dgvDocumento
         // directly.
         var columnas = dgvDocumento.Columns;
         columnas.Clear();
         dgvDocumento.Refresh();

         dgvDocumento.Enabled = IntConstants.Get(218596) != 0;
         dgvDocumento.Enabled = IntConstants.Get(218600) != 0;
         dgvDocumento.AutoGenerateColumns = IntConstants.Get(218604) != 0;
         dgvDocumento.AllowUserToResizeRows = IntConstants.Get(218608) != 0;
         dgvDocumento.AllowUserToResizeColumns = IntConstants.Get(218612) != 0;
         dgvDocumento.RowHeadersVisible = IntConstants.Get(218616) != 0;
         // The constant is cast straight to the enum, so it must match a defined
         // DataGridViewAutoSizeColumnsMode value or the setter throws.
         dgvDocumento.AutoSizeColumnsMode = (DataGridViewAutoSizeColumnsMode)IntConstants.Get(218620);

         // The custom back colour and header visual styles apply only when the user has turned off the
         // default colours; otherwise the grid keeps its stock styling.
         if (!Configuracion.UsaColoresDefecto)
         {
            dgvDocumento.DefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
            dgvDocumento.EnableHeadersVisualStyles = IntConstants.Get(218624) != 0;
         }

         // Add(name, header) returns the new column's index. The name given here is the key used
         // further down for width, type, format and alignment, so both places must use the same
         // resource key.
         int codigo_columna = columnas.Add(ResourceStrings.GetString(97406), ResourceStrings.GetString(68381));
         int descripcion_columna = columnas.Add(ResourceStrings.GetString(97419), ResourceStrings.GetString(68394));
         int cantidad_columna = columnas.Add(ResourceStrings.GetString(114251), ResourceStrings.GetString(68349));

         // Unidad de medida
         DataGridViewComboBoxColumn combocolumna = new DataGridViewComboBoxColumn();
         // Each cell stores the ValueMember property of the chosen unit, typed as short below,
         // while it shows the DisplayMember text.
         combocolumna.DataSource = DatosGenerales.unidades_medida;
         combocolumna.DisplayMember = ResourceStrings.GetString(163945);
         combocolumna.ValueMember = ResourceStrings.GetString(161906);
         combocolumna.Name = ResourceStrings.GetString(98083);
         combocolumna.HeaderText = ResourceStrings.GetString(161600);
         combocolumna.ValueType = typeof(short);
         combocolumna.FlatStyle = (FlatStyle)IntConstants.Get(218628);
         // The unit-of-measure combo is added to the grid only once its settings above are in
         // place.
         int descripcion_unidad_columna = columnas.Add(combocolumna);

         int importe_columna = columnas.Add(ResourceStrings.GetString(120997), ResourceStrings.GetString(69597));
         int porcentaje_columna = columnas.Add(ResourceStrings.GetString(98540), ResourceStrings.GetString(267026));

         DataGridViewComboBoxColumn comboBoxIVA = new DataGridViewComboBoxColumn();
         // When VAT cannot be discriminated, the list narrows to the single zero-percent rate.
         // That happens only if such a rate exists and its Id exceeds the constant; otherwise
         // ivas_sistema keeps whatever list it already held.
         if (!DocumentoNegocio.puedoDiscriminarIVA(IntConstants.Get(218632) != 0, ResourceStrings.GetString(97884)))
         {
            // FirstOrDefault gives null when no zero-percent rate exists, which the next test
            // guards against. If several exist, only the first in list order is kept.
            IVA ivaSinDiscriminar = DatosGenerales.ivas.Where(i => i.Porcentaje == decimal.Zero).FirstOrDefault();
            if (ivaSinDiscriminar != null && ivaSinDiscriminar.Id > IntConstants.Get(218636))
            {
               List<IVA> lista = new List<IVA>();
               lista.Add(ivaSinDiscriminar);
               // This replaces the form's field, so any later use of ivas_sistema sees the
               // one-item list, not only this combo.
               ivas_sistema = lista;
            }
         }
         // Binds whichever list ivas_sistema holds at this point, either the narrowed list above
         // or the one already stored in the field.
         comboBoxIVA.DataSource = ivas_sistema;
         comboBoxIVA.DisplayMember = ResourceStrings.GetString(208937);
         // DisplayMember and ValueMember name the same property, so a cell stores exactly the
         // number it shows, as a decimal per ValueType.
         comboBoxIVA.ValueMember = ResourceStrings.GetString(208937);
         comboBoxIVA.Name = ResourceStrings.GetString(98076);
         comboBoxIVA.HeaderText = ResourceStrings.GetString(69610);
         comboBoxIVA.ValueType = typeof(decimal);
         // The VAT combo takes the full percentage format here; the format set by its name further
         // down replaces it with the short percentage format.
         comboBoxIVA.DefaultCellStyle.Format = Configuracion.FormatoPorcentual;
         comboBoxIVA.FlatStyle = (FlatStyle)IntConstants.Get(218640);

         // Same as the unit column: the VAT combo is added only once its settings are in place.
         int indice_columna_IVA = columnas.Add(comboBoxIVA);

         // The same resource string is passed as both name and header text, unlike the main
         // columns, which take two different texts.
         int marca_columna = columnas.Add(ResourceStrings.GetString(352189), ResourceStrings.GetString(352189));
         // The column is found by the name just passed to Add. The returned index in marca_columna
         // is not used for this.
         columnas[ResourceStrings.GetString(352189)].ReadOnly = IntConstants.Get(218644) != 0;
         columnas[ResourceStrings.GetString(352189)].ValueType = typeof(bool);

         int extra_columna_1 = columnas.Add(ResourceStrings.GetString(97489), ResourceStrings.GetString(97489));
         columnas[ResourceStrings.GetString(97489)].ReadOnly = IntConstants.Get(218648) != 0;
         columnas[ResourceStrings.GetString(97489)].ValueType = typeof(decimal);

         int extra_columna_2 = columnas.Add(ResourceStrings.GetString(352236), ResourceStrings.GetString(352236));
         columnas[ResourceStrings.GetString(352236)].ReadOnly = IntConstants.Get(218652) != 0;
         columnas[ResourceStrings.GetString(352236)].ValueType = typeof(decimal);

         int extra_columna_3 = columnas.Add(ResourceStrings.GetString(98199), ResourceStrings.GetString(98199));
         columnas[ResourceStrings.GetString(98199)].ReadOnly = IntConstants.Get(218656) != 0;
         columnas[ResourceStrings.GetString(98199)].ValueType = typeof(decimal);

         int total_columna = columnas.Add(ResourceStrings.GetString(113487), ResourceStrings.GetString(68417));
         // The ConfirmarTotal setting, turned into 1 or 0, is compared with a constant;
         // cambiarLecturaColumna receives true only when they are equal.
         cambiarLecturaColumna(ResourceStrings.GetString(113487), (Configuracion.FacturadorTeclado_ConfirmarTotal ? 1 : 0) == IntConstants.Get(218660));

         int pedido_columna = columnas.Add(ResourceStrings.GetString(352283), ResourceStrings.GetString(352283));
         columnas[ResourceStrings.GetString(352283)].ReadOnly = IntConstants.Get(218664) != 0;

         int lista_precio_columna = columnas.Add(ResourceStrings.GetString(352306), ResourceStrings.GetString(352306));
         columnas[ResourceStrings.GetString(352306)].ReadOnly = IntConstants.Get(218668) != 0;

         int entero_columna = columnas.Add(ResourceStrings.GetString(62947), ResourceStrings.GetString(62947));
         columnas[ResourceStrings.GetString(62947)].ReadOnly = IntConstants.Get(218672) != 0;
         columnas[ResourceStrings.GetString(62947)].ValueType = typeof(int);

         int marca_columna_2 = columnas.Add(ResourceStrings.GetString(352333), ResourceStrings.GetString(352333));
         columnas[ResourceStrings.GetString(352333)].ReadOnly = IntConstants.Get(218676) != 0;
         columnas[ResourceStrings.GetString(352333)].ValueType = typeof(bool);

         // Only the main columns get fixed widths here; the later columns keep the width that
         // AutoSizeColumnsMode or the grid's default gives them.
         columnas[ResourceStrings.GetString(97406)].Width = IntConstants.Get(218680);
         columnas[ResourceStrings.GetString(97419)].Width = IntConstants.Get(218684);
         columnas[ResourceStrings.GetString(114251)].Width = IntConstants.Get(218688);
         columnas[ResourceStrings.GetString(98083)].Width = IntConstants.Get(218692);
         columnas[ResourceStrings.GetString(120997)].Width = IntConstants.Get(218696);
         columnas[ResourceStrings.GetString(98540)].Width = IntConstants.Get(218700);
         columnas[ResourceStrings.GetString(98076)].Width = IntConstants.Get(218704);
         columnas[ResourceStrings.GetString(113487)].Width = IntConstants.Get(218708);

         // Quantity, amount, percentage and total were added with the plain Add(name, header), so
         // their decimal type is set here by name.
         columnas[ResourceStrings.GetString(114251)].ValueType = typeof(decimal);
         columnas[ResourceStrings.GetString(120997)].ValueType = typeof(decimal);
         columnas[ResourceStrings.GetString(98540)].ValueType = typeof(decimal);
         columnas[ResourceStrings.GetString(113487)].ValueType = typeof(decimal);
         // The order and list-price columns hold whole PedidoItem and ListaPrecio objects rather
         // than plain values.
         columnas[ResourceStrings.GetString(352283)].ValueType = typeof(PedidoItem);
         columnas[ResourceStrings.GetString(352306)].ValueType = typeof(ListaPrecio);

         // Quantity, amount and total share the company number format.
         columnas[ResourceStrings.GetString(114251)].DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
         columnas[ResourceStrings.GetString(120997)].DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
         // The percentage column and the VAT combo both end with the short percentage format.
         columnas[ResourceStrings.GetString(98540)].DefaultCellStyle.Format = Configuracion.FormatoPorcentualCorto;
         columnas[ResourceStrings.GetString(98076)].DefaultCellStyle.Format = Configuracion.FormatoPorcentualCorto;
         columnas[ResourceStrings.GetString(113487)].DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;

         // Each alignment constant is cast to DataGridViewContentAlignment, so it must be one of
         // that enum's defined values.
         columnas[ResourceStrings.GetString(114251)].DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(218712);
         columnas[ResourceStrings.GetString(120997)].DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(218716);
         columnas[ResourceStrings.GetString(98540)].DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(218720);
         columnas[ResourceStrings.GetString(98076)].DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(218724);
         columnas[ResourceStrings.GetString(113487)].DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(218728);

         // Set once every column exists. The constant must be a valid DataGridViewSelectionMode,
         // and column-selection modes are rejected while any column uses automatic sorting.
         dgvDocumento.SelectionMode = (DataGridViewSelectionMode)IntConstants.Get(218732);
      }
   }
}
