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
            if (dgvDocumento.Columns != null)
            {
                if (dgvDocumento.Columns.Count > IntConstants.Get(208060))
                {
                    // The upper bound is read once before the loop while the body always removes
                    // at one fixed index, so the number of removals follows the initial count.
                    int totalColumnas = dgvDocumento.Columns.Count;
                    for (int C = IntConstants.Get(208064); C <= totalColumnas; C += IntConstants.Get(208072))
                    {
                        // A failed removal, such as an index past the end once the collection has
                        // shrunk, is swallowed so the loop can still finish.
                        try
                        {
                            dgvDocumento.Columns.RemoveAt(IntConstants.Get(208068));
                        }
                        catch
                        {
                        }
                    }
                }
            }

            // This second pass repeats the trim, so columns left after the first pass can still
            // be removed.
            var columnas = dgvDocumento.Columns;
            if (columnas != null)
            {
                if (dgvDocumento.Columns.Count > IntConstants.Get(208076))
                {
                    int totalRestantes = dgvDocumento.Columns.Count;
                    for (int C = IntConstants.Get(208080); C <= totalRestantes; C += IntConstants.Get(208088))
                    {
                        try
                        {
                            dgvDocumento.Columns.RemoveAt(IntConstants.Get(208084));
                        }
                        catch
                        {
                        }
                    }
                }
            }

            // Any exception from clearing the column collection is discarded, and configuration
            // carries on either way.
            try
            {
                dgvDocumento.Columns.Clear();
            }
            catch
            {
            }

            // These grid-wide flags are converted from stored integers, and any non-zero value
            // counts as true.
            dgvDocumento.AutoGenerateColumns = IntConstants.Get(208092) != 0;
            dgvDocumento.AllowUserToResizeRows = IntConstants.Get(208096) != 0;
            dgvDocumento.AllowUserToResizeColumns = IntConstants.Get(208100) != 0;
            dgvDocumento.RowHeadersVisible = IntConstants.Get(208104) != 0;
            dgvDocumento.AutoSizeColumnsMode = (DataGridViewAutoSizeColumnsMode)IntConstants.Get(208108);

            // The grid background and header visual-style setting are applied only when the company
            // uses custom colours. With the default colours they are left as they are.
            if (!Configuracion.UsaColoresDefecto)
            {
                dgvDocumento.DefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvDocumento.EnableHeadersVisualStyles = IntConstants.Get(208112) != 0;
            }

            // The collection is read again so later lookups see the columns left after removal and
            // clearing.
            columnas = dgvDocumento.Columns;
            // Each call pairs a column name with a second string. The same pair of arguments is
            // used later for display settings, so the string passed as the first argument is the
            // key that later lookups by name rely on.
            columnas.Add(ResourceStrings.GetString(97406), ResourceStrings.GetString(68381));
            columnas.Add(ResourceStrings.GetString(97419), ResourceStrings.GetString(68394));
            columnas.Add(ResourceStrings.GetString(114251), ResourceStrings.GetString(68349));

            lkupUnidMedidaGrilla = new DataGridViewComboBoxColumn();
            lkupUnidMedidaGrilla.DataSource = DatosGenerales.unidades_medida;
            lkupUnidMedidaGrilla.DisplayMember = ResourceStrings.GetString(163945);
            lkupUnidMedidaGrilla.ValueMember = ResourceStrings.GetString(161906);
            lkupUnidMedidaGrilla.Name = ResourceStrings.GetString(98083);
            lkupUnidMedidaGrilla.HeaderText = ResourceStrings.GetString(161600);
            // The unit column is bound with a short-typed value, so the unit-of-measure data
            // source must supply values of that type.
            lkupUnidMedidaGrilla.ValueType = typeof(short);
            lkupUnidMedidaGrilla.FlatStyle = (FlatStyle)IntConstants.Get(208116);
            // The new combo column goes into the same collection the name lookups search. Its name
            // is looked up for the width further down, so it has to be added here first.
            columnas.Add(lkupUnidMedidaGrilla);

            columnas.Add(ResourceStrings.GetString(120997), ResourceStrings.GetString(69597));
            columnas.Add(ResourceStrings.GetString(98540), ResourceStrings.GetString(267026));

            lkupAlicuotaIvaGrilla = new DataGridViewComboBoxColumn();
            lkupAlicuotaIvaGrilla.DataSource = DatosGenerales.ivas;
            lkupAlicuotaIvaGrilla.DisplayMember = ResourceStrings.GetString(208937);
            // The display member and value member come from the same string.
            lkupAlicuotaIvaGrilla.ValueMember = ResourceStrings.GetString(208937);
            lkupAlicuotaIvaGrilla.Name = ResourceStrings.GetString(98076);
            lkupAlicuotaIvaGrilla.HeaderText = ResourceStrings.GetString(69610);
            // The rate column takes the percentage display format here; the format set by its name
            // further down replaces it with the short percentage format.
            lkupAlicuotaIvaGrilla.ValueType = typeof(decimal);
            lkupAlicuotaIvaGrilla.DefaultCellStyle.Format = Configuracion.FormatoPorcentual;
            lkupAlicuotaIvaGrilla.FlatStyle = (FlatStyle)IntConstants.Get(208120);
            columnas.Add(lkupAlicuotaIvaGrilla);

            // For the columns from here on, both arguments are the same string, so the name and
            // the header text are identical.
            columnas.Add(ResourceStrings.GetString(352189), ResourceStrings.GetString(352189));
            columnas[ResourceStrings.GetString(352189)].ReadOnly = IntConstants.Get(208124) != 0;
            columnas[ResourceStrings.GetString(352189)].ValueType = typeof(bool);

            columnas.Add(ResourceStrings.GetString(97489), ResourceStrings.GetString(97489));
            columnas[ResourceStrings.GetString(97489)].ReadOnly = IntConstants.Get(208128) != 0;
            columnas[ResourceStrings.GetString(97489)].ValueType = typeof(decimal);

            columnas.Add(ResourceStrings.GetString(352236), ResourceStrings.GetString(352236));
            columnas[ResourceStrings.GetString(352236)].ReadOnly = IntConstants.Get(208132) != 0;
            columnas[ResourceStrings.GetString(352236)].ValueType = typeof(decimal);

            columnas.Add(ResourceStrings.GetString(98199), ResourceStrings.GetString(98199));
            columnas[ResourceStrings.GetString(98199)].ReadOnly = IntConstants.Get(208136) != 0;
            columnas[ResourceStrings.GetString(98199)].ValueType = typeof(decimal);

            columnas.Add(ResourceStrings.GetString(113487), ResourceStrings.GetString(68417));
            // This column gets its visibility set, where its neighbours get read-only set.
            columnas[ResourceStrings.GetString(113487)].Visible = IntConstants.Get(208140) != 0;

            columnas.Add(ResourceStrings.GetString(352283), ResourceStrings.GetString(352283));
            columnas[ResourceStrings.GetString(352283)].ReadOnly = IntConstants.Get(208144) != 0;

            columnas.Add(ResourceStrings.GetString(352306), ResourceStrings.GetString(352306));
            columnas[ResourceStrings.GetString(352306)].ReadOnly = IntConstants.Get(208148) != 0;

            columnas.Add(ResourceStrings.GetString(62947), ResourceStrings.GetString(62947));
            columnas[ResourceStrings.GetString(62947)].ReadOnly = IntConstants.Get(208152) != 0;
            columnas[ResourceStrings.GetString(62947)].ValueType = typeof(int);

            columnas.Add(ResourceStrings.GetString(352333), ResourceStrings.GetString(352333));
            columnas[ResourceStrings.GetString(352333)].ReadOnly = IntConstants.Get(208156) != 0;
            columnas[ResourceStrings.GetString(352333)].ValueType = typeof(bool);

            // These widths are applied by name to columns added earlier, so each name must
            // match a column that is still present. This includes the names of the two combo
            // columns.
            columnas[ResourceStrings.GetString(97406)].Width = IntConstants.Get(208160);
            columnas[ResourceStrings.GetString(97419)].Width = IntConstants.Get(208164);
            columnas[ResourceStrings.GetString(114251)].Width = IntConstants.Get(208168);
            columnas[ResourceStrings.GetString(98083)].Width = IntConstants.Get(208172);
            columnas[ResourceStrings.GetString(120997)].Width = IntConstants.Get(208176);
            columnas[ResourceStrings.GetString(98540)].Width = IntConstants.Get(208180);
            columnas[ResourceStrings.GetString(98076)].Width = IntConstants.Get(208184);
            columnas[ResourceStrings.GetString(113487)].Width = IntConstants.Get(208188);

            // Value types for the numeric columns are bound here, after their widths,
            // together with the line-item and price-list reference columns.
            columnas[ResourceStrings.GetString(114251)].ValueType = typeof(decimal);
            columnas[ResourceStrings.GetString(120997)].ValueType = typeof(decimal);
            columnas[ResourceStrings.GetString(98540)].ValueType = typeof(decimal);
            columnas[ResourceStrings.GetString(113487)].ValueType = typeof(decimal);
            columnas[ResourceStrings.GetString(352283)].ValueType = typeof(Objetos.PedidoItem);
            columnas[ResourceStrings.GetString(352306)].ValueType = typeof(Objetos.ListaPrecio);

            // Amount columns follow the company number format, while the rate columns use the
            // short percentage format. Both formats come from configuration at the time of this
            // call.
            columnas[ResourceStrings.GetString(114251)].DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
            columnas[ResourceStrings.GetString(120997)].DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
            columnas[ResourceStrings.GetString(98540)].DefaultCellStyle.Format = Configuracion.FormatoPorcentualCorto;
            columnas[ResourceStrings.GetString(98076)].DefaultCellStyle.Format = Configuracion.FormatoPorcentualCorto;
            columnas[ResourceStrings.GetString(113487)].DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
            // Selection mode is set last, once every column exists, since some grid selection
            // modes are not accepted while certain column settings are in place.
            dgvDocumento.SelectionMode = (DataGridViewSelectionMode)IntConstants.Get(208192);
        }

    }
}
