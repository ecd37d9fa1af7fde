using System.Windows.Forms;
using Support;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoPedido : FormEx
    {
        private void prepararGrillaDetalles()
        {
            dgvDocumento.Columns.Clear();
            dgvDocumento.AutoGenerateColumns = IntConstants.Get(228800) != 0;
            dgvDocumento.AllowUserToResizeRows = IntConstants.Get(228804) != 0;
            dgvDocumento.AllowUserToResizeColumns = IntConstants.Get(228808) != 0;
            dgvDocumento.RowHeadersVisible = IntConstants.Get(228812) != 0;
            dgvDocumento.AutoSizeColumnsMode = (DataGridViewAutoSizeColumnsMode)IntConstants.Get(228816);

            if (!Configuracion.UsaColoresDefecto)
            {
                dgvDocumento.DefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvDocumento.EnableHeadersVisualStyles = IntConstants.Get(228820) != 0;
            }

            dgvDocumento.Columns.Add(ResourceStrings.GetString(97406), ResourceStrings.GetString(68381));
            dgvDocumento.Columns.Add(ResourceStrings.GetString(97419), ResourceStrings.GetString(68394));
            dgvDocumento.Columns.Add(ResourceStrings.GetString(114251), ResourceStrings.GetString(68349));

            var colUnidad = new DataGridViewComboBoxColumn();
            colUnidad.DataSource = DatosGenerales.unidades_medida;
            colUnidad.DisplayMember = ResourceStrings.GetString(163945);
            colUnidad.ValueMember = ResourceStrings.GetString(161906);
            colUnidad.Name = ResourceStrings.GetString(98083);
            colUnidad.HeaderText = ResourceStrings.GetString(161600);
            colUnidad.ValueType = typeof(short);
            colUnidad.FlatStyle = FlatStyle.Flat;
            dgvDocumento.Columns.Add(colUnidad);

            dgvDocumento.Columns.Add(ResourceStrings.GetString(120997), ResourceStrings.GetString(69597));
            dgvDocumento.Columns.Add(ResourceStrings.GetString(98540), ResourceStrings.GetString(267026));

            DataGridViewComboBoxColumn colIva = new DataGridViewComboBoxColumn();
            colIva.DataSource = DatosGenerales.ivas;
            colIva.DisplayMember = ResourceStrings.GetString(208937);
            colIva.ValueMember = ResourceStrings.GetString(208937);
            colIva.Name = ResourceStrings.GetString(98076);
            colIva.HeaderText = ResourceStrings.GetString(69610);
            colIva.ValueType = typeof(decimal);
            colIva.DefaultCellStyle.Format = Configuracion.FormatoPorcentual;
            colIva.FlatStyle = FlatStyle.Flat;
            dgvDocumento.Columns.Add(colIva);

            dgvDocumento.Columns.Add(ResourceStrings.GetString(352189), ResourceStrings.GetString(352189));
            dgvDocumento.Columns[ResourceStrings.GetString(352189)].ReadOnly = IntConstants.Get(228832) != 0;
            dgvDocumento.Columns[ResourceStrings.GetString(352189)].ValueType = typeof(bool);

            dgvDocumento.Columns.Add(ResourceStrings.GetString(97489), ResourceStrings.GetString(97489));
            dgvDocumento.Columns[ResourceStrings.GetString(97489)].ReadOnly = IntConstants.Get(228836) != 0;
            dgvDocumento.Columns[ResourceStrings.GetString(97489)].ValueType = typeof(decimal);

            dgvDocumento.Columns.Add(ResourceStrings.GetString(352236), ResourceStrings.GetString(352236));
            dgvDocumento.Columns[ResourceStrings.GetString(352236)].ReadOnly = IntConstants.Get(228840) != 0;
            dgvDocumento.Columns[ResourceStrings.GetString(352236)].ValueType = typeof(decimal);

            dgvDocumento.Columns.Add(ResourceStrings.GetString(98199), ResourceStrings.GetString(98199));
            dgvDocumento.Columns[ResourceStrings.GetString(98199)].ReadOnly = IntConstants.Get(228844) != 0;
            dgvDocumento.Columns[ResourceStrings.GetString(98199)].ValueType = typeof(decimal);

            dgvDocumento.Columns.Add(ResourceStrings.GetString(113487), ResourceStrings.GetString(68417));
            dgvDocumento.Columns[ResourceStrings.GetString(113487)].Visible = IntConstants.Get(228848) != 0;

            dgvDocumento.Columns.Add(ResourceStrings.GetString(62947), ResourceStrings.GetString(62947));
            dgvDocumento.Columns[ResourceStrings.GetString(62947)].ReadOnly = IntConstants.Get(228852) != 0;
            dgvDocumento.Columns[ResourceStrings.GetString(62947)].ValueType = typeof(int);

            dgvDocumento.Columns[ResourceStrings.GetString(97406)].Width = IntConstants.Get(228856);
            dgvDocumento.Columns[ResourceStrings.GetString(97419)].Width = IntConstants.Get(228860);
            dgvDocumento.Columns[ResourceStrings.GetString(114251)].Width = IntConstants.Get(228864);
            dgvDocumento.Columns[ResourceStrings.GetString(98083)].Width = IntConstants.Get(228868);
            dgvDocumento.Columns[ResourceStrings.GetString(120997)].Width = IntConstants.Get(228872);
            dgvDocumento.Columns[ResourceStrings.GetString(98540)].Width = IntConstants.Get(228876);
            dgvDocumento.Columns[ResourceStrings.GetString(98076)].Width = IntConstants.Get(228880);
            dgvDocumento.Columns[ResourceStrings.GetString(113487)].Width = IntConstants.Get(228884);

            dgvDocumento.Columns[ResourceStrings.GetString(114251)].ValueType = typeof(decimal);
            dgvDocumento.Columns[ResourceStrings.GetString(120997)].ValueType = typeof(decimal);
            dgvDocumento.Columns[ResourceStrings.GetString(98540)].ValueType = typeof(decimal);
            dgvDocumento.Columns[ResourceStrings.GetString(113487)].ValueType = typeof(decimal);

            dgvDocumento.Columns[ResourceStrings.GetString(114251)].DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
            dgvDocumento.Columns[ResourceStrings.GetString(120997)].DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
            dgvDocumento.Columns[ResourceStrings.GetString(98540)].DefaultCellStyle.Format = Configuracion.FormatoPorcentualCorto;
            dgvDocumento.Columns[ResourceStrings.GetString(98076)].DefaultCellStyle.Format = Configuracion.FormatoPorcentualCorto;
            dgvDocumento.Columns[ResourceStrings.GetString(113487)].DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;

            dgvDocumento.SelectionMode = DataGridViewSelectionMode.CellSelect;
        }
 
        private void Configuracion_parametrosCargados(bool cierraSesion = false)
        {
            ComprobarIVADiscriminado();
        }
    }
}
