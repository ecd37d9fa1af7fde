/*
 * Shows the VAT report kept in Support.VatReportHolder in the dgvLibroIVA grid and fills the
 * totals boxes below it. VisualizarIVA clears the grid, rebuilds the letras_iva list from the
 * report's document letters, and binds the grid to the report rows. It then sets the header,
 * order, format and width of each generated column and widens some columns when there are few
 * taxed columns. Finally it shows or hides the non-taxed total, moving the taxed total into its
 * place, and clears the row selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace DeltaGestion.GUI
{
    public partial class frmLibroIVA : FormEx
    {
        private void VisualizarIVA()
        {
            // DataSource is set to null first because a bound DataGridView does not allow
            // Rows.Clear, so the next two lines depend on this order.
            dgvLibroIVA.DataSource = null;
            dgvLibroIVA.Rows.Clear();
            dgvLibroIVA.Columns.Clear();
            dgvLibroIVA.Enabled = false;
            dgvLibroIVA.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvLibroIVA.Font = new Font(dgvLibroIVA.Font.FontFamily, 9F);

            lblConsultandoComprobantes.Visible = true;
            // Pumps pending messages so the "consulting" label is painted before the grid is
            // rebound.
            Application.DoEvents();

            // R is used without a null check, so the holder must already hold a report when this
            // runs.
            Objetos.ReporteIVA R = Support.VatReportHolder.VatReport;

            lblConsultandoComprobantes.Visible = true;

            // The flag is true only while letras_iva is rewritten and goes back to false before
            // the grid is bound.
            ignorar_cambios = true;

            // The list keeps a leading empty entry, so its Count minus one is the number of
            // letters already loaded. For example, a list holding only "" against three report
            // letters gives 0 < 3 and triggers a rebuild. A list already as long as the report's
            // letters is left as it is.
            if (letras_iva.Count - 1 < R.letras_documentos.Count)
            {
                letras_iva.Clear();
                letras_iva.Add("");
                // The letters are copied only when the report has more than one row. Otherwise the
                // list keeps just the empty entry.
                if (R.FilasReporte.Count > 1)
                {
                    foreach (string l_iva in R.letras_documentos) { letras_iva.Add(l_iva); }
                }
            }
            ignorar_cambios = false;

            // Binding generates the columns from the row type's members, and the switch below
            // matches on those generated names.
            dgvLibroIVA.DataSource = R.FilasReporte;
            dgvLibroIVA.Enabled = true;

            foreach (DataGridViewColumn col in dgvLibroIVA.Columns)
            {
                // Auto-sizing is turned off so the fixed widths set below are not overridden.
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                switch (col.Name)
                {
                    case "Fecha":
                        col.HeaderText = R.Columna_Fecha;
                        col.DefaultCellStyle.Format = "d";
                        col.DisplayIndex = 0;
                        col.Width = 80;
                        break;
                    case "Documento":
                        col.HeaderText = R.Columna_Documento;
                        col.DisplayIndex = 1;
                        col.Width = 110;
                        break;
                    case "Letra":
                        col.HeaderText = R.Columna_Letra;
                        col.DisplayIndex = 2;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        col.Width = 40;
                        break;
                    case "Impreso":
                        col.HeaderText = R.Columna_Impreso;
                        col.DisplayIndex = 3;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        col.Width = 60;
                        break;
                    case "ClienteRSocial":
                        col.HeaderText = R.Columna_Cliente;
                        col.DisplayIndex = 4;
                        col.Width = 220;
                        col.Visible = true;
                        break;
                    case "ClienteCUIT":
                        col.HeaderText = R.Columna_Cliente;
                        col.DisplayIndex = 5;
                        col.Width = 120;
                        col.Visible = true;
                        break;
                    case "Total":
                        col.HeaderText = R.Columna_Total;
                        col.DisplayIndex = 6;
                        col.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        col.Width = 110;
                        col.Visible = true;
                        break;
                    case "No_gravado":
                        // An empty caption hides the column and leaves the switch early, so no
                        // position, format or width is set for it.
                        if (string.IsNullOrEmpty(R.Columna_No_gravado))
                        {
                            col.Visible = false;
                            break;
                        }
                        col.HeaderText = R.Columna_No_gravado;
                        col.DisplayIndex = 7;
                        col.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        col.Width = width_gravados;
                        break;
                    case "Gravado_1":
                        // The taxed columns keep their display position even when hidden. Only
                        // their caption depends on the report.
                        if (string.IsNullOrEmpty(R.Columna_Gravado_1))
                        {
                            col.Visible = false;
                        }
                        else
                        {
                            col.HeaderText = R.Columna_Gravado_1;
                        }
                        col.DisplayIndex = 8;
                        break;
                    case "Gravado_2":
                        if (string.IsNullOrEmpty(R.Columna_Gravado_2))
                        {
                            col.Visible = false;
                        }
                        else
                        {
                            col.HeaderText = R.Columna_Gravado_2;
                        }
                        col.DisplayIndex = 9;
                        break;
                    case "Gravado_3":
                        if (string.IsNullOrEmpty(R.Columna_Gravado_3))
                        {
                            col.Visible = false;
                        }
                        else
                        {
                            col.HeaderText = R.Columna_Gravado_3;
                        }
                        col.DisplayIndex = 10;
                        break;
                    case "Gravado_4":
                        if (string.IsNullOrEmpty(R.Columna_Gravado_4))
                        {
                            col.Visible = false;
                        }
                        else
                        {
                            col.HeaderText = R.Columna_Gravado_4;
                        }
                        col.DisplayIndex = 11;
                        break;
                    case "Gravado_5":
                        if (string.IsNullOrEmpty(R.Columna_Gravado_5))
                        {
                            col.Visible = false;
                        }
                        else
                        {
                            col.HeaderText = R.Columna_Gravado_5;
                        }
                        col.DisplayIndex = 12;
                        break;
                    case "Percepciones":
                        if (string.IsNullOrEmpty(R.Columna_Percepciones))
                        {
                            col.Visible = false;
                        }
                        else
                        {
                            col.HeaderText = R.Columna_Percepciones;
                            col.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
                            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            col.Width = width_gravados;
                        }
                        col.DisplayIndex = 13;
                        break;
                    case "Total_IVA":
                        col.HeaderText = R.Columna_IVA;
                        col.DisplayIndex = 14;
                        col.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        col.Width = 100;
                        break;
                    case "Id":
                        col.Visible = false;
                        col.DisplayIndex = 15;
                        break;
                }
                // None of the names in the switch end in "J", so this gives the remaining
                // generated columns whose names end that way the numeric format, right alignment
                // and taxed-column width.
                if (col.Name.EndsWith("J"))
                {
                    col.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    col.Width = width_gravados;
                }
            }

            // With 0 or 1 taxed columns, six columns grow by 50 each, for example Fecha from 80 to
            // 130. With 2, only the first four grow. Any other count keeps the widths set in the
            // loop.
            switch (R.total_columnas_gravados)
            {
                case 0:
                case 1:
                    // With no taxed columns, Gravado_1 is shown anyway with a fixed caption,
                    // overriding the hiding done in the loop. It is then widened with the others.
                    if (R.total_columnas_gravados == 0)
                    {
                        dgvLibroIVA.Columns["Gravado_1"].Visible = true;
                        dgvLibroIVA.Columns["Gravado_1"].HeaderText = "TND8";
                    }
                    dgvLibroIVA.Columns["Fecha"].Width = dgvLibroIVA.Columns["Fecha"].Width + 50;
                    dgvLibroIVA.Columns["Documento"].Width = dgvLibroIVA.Columns["Documento"].Width + 50;
                    dgvLibroIVA.Columns["Letra"].Width = dgvLibroIVA.Columns["Letra"].Width + 50;
                    dgvLibroIVA.Columns["Impreso"].Width = dgvLibroIVA.Columns["Impreso"].Width + 50;
                    dgvLibroIVA.Columns["Gravado_1"].Width = dgvLibroIVA.Columns["Gravado_1"].Width + 50;
                    dgvLibroIVA.Columns["Total_IVA"].Width = dgvLibroIVA.Columns["Total_IVA"].Width + 50;
                    break;
                case 2:
                    dgvLibroIVA.Columns["Fecha"].Width = dgvLibroIVA.Columns["Fecha"].Width + 50;
                    dgvLibroIVA.Columns["Documento"].Width = dgvLibroIVA.Columns["Documento"].Width + 50;
                    dgvLibroIVA.Columns["Letra"].Width = dgvLibroIVA.Columns["Letra"].Width + 50;
                    dgvLibroIVA.Columns["Impreso"].Width = dgvLibroIVA.Columns["Impreso"].Width + 50;
                    break;
            }

            // Totals are rounded with Utils.redondear and then formatted with the system numeric
            // format, the same format the amount columns use.
            txtGravado.Text = Utils.redondear(R.total_gravado).ToString(Configuracion.FormatoNumericoSistema);

            // A non-zero non-taxed total shows its label and box and puts the taxed total at its
            // own saved position. A zero total hides them and moves the taxed label and box into
            // the non-taxed slot.
            if(R.total_no_gravado != 0)
            {
                lblNoGravado.Visible = true;
                txtNoGravado.Visible = true;
                lblGravado.Location = lblGravado_pos;
                txtGravado.Location = txtGravado_pos;
                txtNoGravado.Text = Utils.redondear(R.total_no_gravado).ToString(Configuracion.FormatoNumericoSistema);
            }
            else
            {
                lblNoGravado.Visible = false;
                txtNoGravado.Visible = false;
                lblGravado.Location = lblNoGravado_pos;
                txtGravado.Location = txtNoGravado_pos;
            }


            // The grid's vertical scrollbar is found among its child controls. If it is visible,
            // Total_IVA is narrowed by the scrollbar's width so the columns still fit. For
            // example, with Total_IVA at 150 after the extra 50 and a 17-pixel scrollbar, the
            // column ends up 133 wide.
            var scrollbar = dgvLibroIVA.Controls.OfType<VScrollBar>().FirstOrDefault();
            if (scrollbar != null)
            {

                if (scrollbar.Visible)
                {
                    // This runs after the width increases above, so it subtracts from the final
                    // width. Moving it earlier would have the increase override the reduction.
                    dgvLibroIVA.Columns["Total_IVA"].Width = dgvLibroIVA.Columns["Total_IVA"].Width - scrollbar.Width;
                }
            }

            // The taxed total is made visible whether or not the non-taxed one is shown.
            lblGravado.Visible = true;
            txtGravado.Visible = true;

            txtIVA.Text = Utils.redondear(R.total_iva).ToString(Configuracion.FormatoNumericoSistema);

            // Called last, after binding and all column changes, so the row selection is cleared
            // on the finished grid.
            deseleccionarRows();

        }
    }
}
