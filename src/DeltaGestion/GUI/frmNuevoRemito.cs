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
            // The grid's columns are cleared before they are rebuilt below.
            dgvDocumento.Columns.Clear();
            dgvDocumento.AutoGenerateColumns = Support.IntConstants.Get(237452) != 0;
            dgvDocumento.AllowUserToResizeRows = Support.IntConstants.Get(237456) != 0;
            dgvDocumento.AllowUserToResizeColumns = Support.IntConstants.Get(237460) != 0;
            dgvDocumento.RowHeadersVisible = Support.IntConstants.Get(237464) != 0;
            // The integer constant is cast straight to the enum. It must hold a defined
            // DataGridViewAutoSizeColumnsMode value.
            dgvDocumento.AutoSizeColumnsMode = (System.Windows.Forms.DataGridViewAutoSizeColumnsMode)Support.IntConstants.Get(237468);
            // The custom back colour and header visual styles are applied only when the company has
            // turned off default colours. Otherwise the grid keeps its designer styling.
            if (!Configuracion.UsaColoresDefecto)
            {
                dgvDocumento.DefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvDocumento.EnableHeadersVisualStyles = Support.IntConstants.Get(237472) != 0;
            }
            // Each Add takes two resource strings, a column name and its header text. These three
            // lines add the first three columns before the unit-of-measure picker is built.
            dgvDocumento.Columns.Add(Support.ResourceStrings.GetString(97406), Support.ResourceStrings.GetString(68381));
            dgvDocumento.Columns.Add(Support.ResourceStrings.GetString(97419), Support.ResourceStrings.GetString(68394));
            dgvDocumento.Columns.Add(Support.ResourceStrings.GetString(114251), Support.ResourceStrings.GetString(68349));
            // The unit-of-measure picker lists DatosGenerales.unidades_medida. The list must be
            // loaded before this runs or the picker is empty.
            DataGridViewComboBoxColumn columnaUnidadMedida = new DataGridViewComboBoxColumn();
            columnaUnidadMedida.DataSource = DatosGenerales.unidades_medida;
            columnaUnidadMedida.DisplayMember = Support.ResourceStrings.GetString(163945);
            columnaUnidadMedida.ValueMember = Support.ResourceStrings.GetString(161906);
            columnaUnidadMedida.Name = Support.ResourceStrings.GetString(98083);
            columnaUnidadMedida.HeaderText = Support.ResourceStrings.GetString(161600);
            // Sets the column's value type to short, so that selected cells carry that type.
            columnaUnidadMedida.ValueType = typeof(short);
            // The integer constant is cast to FlatStyle and must be one of its defined values.
            columnaUnidadMedida.FlatStyle = (FlatStyle)Support.IntConstants.Get(237476);
            // The new column is added here, so the name set above must stay unique among the grid's
            // columns.
            int indiceUnidadMedida = dgvDocumento.Columns.Add(columnaUnidadMedida);
            dgvDocumento.Columns.Add(Support.ResourceStrings.GetString(120997), Support.ResourceStrings.GetString(69597));
            // The VAT picker lists DatosGenerales.ivas. Its value type is decimal, like several
            // numeric columns below.
            DataGridViewComboBoxColumn columnaIva = new DataGridViewComboBoxColumn();
            columnaIva.DataSource = DatosGenerales.ivas;
            columnaIva.ValueMember = Support.ResourceStrings.GetString(208937);
            columnaIva.Name = Support.ResourceStrings.GetString(98076);
            columnaIva.ValueType = typeof(decimal);
            columnaIva.ReadOnly = Support.IntConstants.Get(237480) != 0;
            // As with the unit-of-measure column, the VAT column is added once its settings are in
            // place.
            int indiceIva = dgvDocumento.Columns.Add(columnaIva);
            // From here on, most columns are added with the same string as name and header text.
            // Each is then given a read-only flag and a value type through a lookup by that name.
            dgvDocumento.Columns.Add(Support.ResourceStrings.GetString(352189), Support.ResourceStrings.GetString(352189));
            dgvDocumento.Columns[Support.ResourceStrings.GetString(352189)].ReadOnly = Support.IntConstants.Get(237484) != 0;
            dgvDocumento.Columns[Support.ResourceStrings.GetString(352189)].ValueType = typeof(bool);
            dgvDocumento.Columns.Add(Support.ResourceStrings.GetString(97489), Support.ResourceStrings.GetString(97489));
            dgvDocumento.Columns[Support.ResourceStrings.GetString(97489)].ReadOnly = Support.IntConstants.Get(237488) != 0;
            dgvDocumento.Columns[Support.ResourceStrings.GetString(97489)].ValueType = typeof(decimal);
            dgvDocumento.Columns.Add(Support.ResourceStrings.GetString(352236), Support.ResourceStrings.GetString(352236));
            dgvDocumento.Columns[Support.ResourceStrings.GetString(352236)].ReadOnly = Support.IntConstants.Get(237492) != 0;
            dgvDocumento.Columns[Support.ResourceStrings.GetString(352236)].ValueType = typeof(decimal);
            dgvDocumento.Columns.Add(Support.ResourceStrings.GetString(98199), Support.ResourceStrings.GetString(98199));
            dgvDocumento.Columns[Support.ResourceStrings.GetString(98199)].ReadOnly = Support.IntConstants.Get(237496) != 0;
            dgvDocumento.Columns[Support.ResourceStrings.GetString(98199)].ValueType = typeof(decimal);
            // This column is added here but is given no read-only flag in this block. Its width
            // and value type are set further down.
            dgvDocumento.Columns.Add(Support.ResourceStrings.GetString(274644), Support.ResourceStrings.GetString(274665));
            dgvDocumento.Columns.Add(Support.ResourceStrings.GetString(352283), Support.ResourceStrings.GetString(352283));
            dgvDocumento.Columns[Support.ResourceStrings.GetString(352283)].ReadOnly = Support.IntConstants.Get(237500) != 0;
            dgvDocumento.Columns.Add(Support.ResourceStrings.GetString(379901), Support.ResourceStrings.GetString(379901));
            dgvDocumento.Columns[Support.ResourceStrings.GetString(379901)].ReadOnly = Support.IntConstants.Get(237504) != 0;
            dgvDocumento.Columns.Add(Support.ResourceStrings.GetString(62947), Support.ResourceStrings.GetString(62947));
            dgvDocumento.Columns[Support.ResourceStrings.GetString(62947)].ReadOnly = Support.IntConstants.Get(237508) != 0;
            dgvDocumento.Columns[Support.ResourceStrings.GetString(62947)].ValueType = typeof(int);
            dgvDocumento.Columns.Add(Support.ResourceStrings.GetString(352333), Support.ResourceStrings.GetString(352333));
            dgvDocumento.Columns[Support.ResourceStrings.GetString(352333)].ReadOnly = Support.IntConstants.Get(237512) != 0;
            dgvDocumento.Columns[Support.ResourceStrings.GetString(352333)].ValueType = typeof(bool);
            // The next five lines set the widths of columns found by name. They run after every
            // column has been added, so each name must already exist in the collection.
            dgvDocumento.Columns[Support.ResourceStrings.GetString(97406)].Width = Support.IntConstants.Get(237516);
            dgvDocumento.Columns[Support.ResourceStrings.GetString(97419)].Width = Support.IntConstants.Get(237520);
            dgvDocumento.Columns[Support.ResourceStrings.GetString(114251)].Width = Support.IntConstants.Get(237524);
            // This column is found with the same resource string used as the unit-of-measure
            // column's name above. Changing either string on its own makes this lookup resolve a
            // different column.
            dgvDocumento.Columns[Support.ResourceStrings.GetString(98083)].Width = Support.IntConstants.Get(237528);
            dgvDocumento.Columns[Support.ResourceStrings.GetString(274644)].Width = Support.IntConstants.Get(237532);
            // Value types for these columns are set apart from the block above, after their widths
            // are set.
            dgvDocumento.Columns[Support.ResourceStrings.GetString(114251)].ValueType = typeof(decimal);
            dgvDocumento.Columns[Support.ResourceStrings.GetString(120997)].ValueType = typeof(decimal);
            dgvDocumento.Columns[Support.ResourceStrings.GetString(274644)].ValueType = typeof(decimal);
            // This is the only column bound to PedidoItem. The others use decimal, bool or int.
            dgvDocumento.Columns[Support.ResourceStrings.GetString(352283)].ValueType = typeof(DeltaGestion.Objetos.PedidoItem);
            dgvDocumento.Columns[Support.ResourceStrings.GetString(379901)].ValueType = typeof(decimal);
            // The read-only flag for the amount column is set only here, after its value type is
            // bound above.
            dgvDocumento.Columns[Support.ResourceStrings.GetString(120997)].ReadOnly = Support.IntConstants.Get(237536) != 0;
            // Only these two columns get the company numeric format. Other numeric columns keep
            // their default cell format.
            dgvDocumento.Columns[Support.ResourceStrings.GetString(114251)].DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
            dgvDocumento.Columns[Support.ResourceStrings.GetString(274644)].DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
            // The selection mode is set last, once every column exists and is configured. The
            // constant is cast to DataGridViewSelectionMode and must be a defined value.
            dgvDocumento.SelectionMode = (DataGridViewSelectionMode)Support.IntConstants.Get(237540);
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
