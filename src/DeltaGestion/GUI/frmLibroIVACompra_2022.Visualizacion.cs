/*
 * Loads the rows of the IVA purchase report for the chosen date range, letter and point of sale
 * into dgvLibroIVA, sets up its columns, and fills the summary text boxes. VisualizarIVA first
 * clears the grid and runs the blocking report query. It then refreshes the shared letras_iva list
 * while ignorar_cambios is raised, binds the rows, and splits a fill-weight budget of 100 between
 * fixed and optional columns. Each column is configured by name, and the totals are shown last.
 * Every summary value and column flag is read from DatosReporte[0], so the report must return at
 * least one entry there.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmLibroIVACompra_2022 : FormEx
    {
        /// <summary>
        /// Rebuilds the whole grid on each call, so it can be rerun whenever the filters change
        /// without leftover columns or settings from an earlier result.
        /// </summary>
        private void VisualizarIVA()
        {
            // The data source is detached before Rows.Clear because a DataGridView throws when
            // rows are cleared while it is bound.
            dgvLibroIVA.DataSource = null;
            dgvLibroIVA.Rows.Clear();
            dgvLibroIVA.Columns.Clear();
            dgvLibroIVA.ReadOnly = false;
            dgvLibroIVA.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
            dgvLibroIVA.Font = new Font(dgvLibroIVA.Font.FontFamily, 9F);
            lblConsultandoComprobantes.Visible = true;
            // Lets the form paint the "consulting" label before the report call blocks the UI
            // thread.
            Application.DoEvents();
            // Convert.ToInt16 gives 0 when SelectedValue is null and throws if the value is not
            // numeric; the last argument is always false here.
            DeltaGestion.Objetos.ReporteIVA2021 reporte = DeltaGestion.Objetos.Reportes.ReporteIVACompra2022(dtpDesde.Value, dtpHasta.Value, cmbLetra.Text, Convert.ToInt16(cmbPuntoVenta.SelectedValue), false);
            lblConsultandoComprobantes.Visible = false;
            // The flag stays raised only while letras_iva is rebuilt and is lowered before the
            // grid is rebound.
            ignorar_cambios = true;
            if ((letras_iva.Count - 1) < reporte.letras_documentos.Count)
            {
                letras_iva.Clear();
                letras_iva.Add(CombosEx.ItemDefaultTodosString);
                // If the report has no rows, the list is left with only the "all" item even when
                // letras_documentos is not empty.
                if (reporte.FilasReporte.Count > 0)
                {
                    foreach (string letra in reporte.letras_documentos)
                        letras_iva.Add(letra);
                }
            }
            ignorar_cambios = false;
            dgvLibroIVA.DataSource = reporte.FilasReporte;
            
            dgvLibroIVA.ReadOnly = false;

            // Fill-weight budget of 100. Each optional tax column present takes 8, and the rest is
            // shared evenly among the six fixed columns (Fecha, Documento, Impreso, Total,
            // Gravado, IVA 21). The remainder of that division goes to Impreso through alto_fila.
            int alto_control = 100;
            int destinado_fila_total = 8;
            int destinado_fila = 0;
            int alto_fila = 0;
            int columnas_fijas = 6;
            int alto_fila_total = 0;

            // Counts the optional columns that will show. Each flag here matches a column hidden
            // below when its flag is false.
            if (reporte.DatosReporte[0].existen_movimientos_con_no_gravado)
                alto_fila_total++;
            if (reporte.DatosReporte[0].existen_movimientos_con_imp_internos)
                alto_fila_total++;
            if (reporte.DatosReporte[0].existen_movimientos_con_iva_10_5)
                alto_fila_total++;
            if (reporte.DatosReporte[0].existen_movimientos_con_iva_27)
                alto_fila_total++;
            if (reporte.DatosReporte[0].existen_movimientos_con_iva_5)
                alto_fila_total++;
            if (reporte.DatosReporte[0].existen_movimientos_con_percepciones)
                alto_fila_total++;

            int destino_total = alto_fila_total * destinado_fila_total;
            // If the optional columns would take more than the budget, they are capped at 100 in
            // total and the per-column weight becomes 100 divided by their count. The count cannot
            // be zero in this branch, because destino_total would then be 0.
            if (destino_total > alto_control)
            {
                destino_total = alto_control;
                destinado_fila_total = destino_total / alto_fila_total;
            }
            alto_control = alto_control - destino_total;

            // Example with 3 optional columns: 100-24=76, 76/6=12 per fixed column, 76-72=4 left
            // for Impreso. That gives fixed weights of 22 and Impreso 26. With none present:
            // 100/6=16, remainder 4.
            if (alto_control > 0)
                destinado_fila = alto_control / columnas_fijas;
            alto_control = alto_control - destinado_fila * columnas_fijas;

            if (alto_control > 0)
                alto_fila = alto_control;

            foreach (DataGridViewColumn columna in dgvLibroIVA.Columns)
            {
                // Fill mode makes each FillWeight a share of the grid width, so the weights
                // computed above act as relative sizes.
                columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                switch (columna.Name)
                {
                    case Constantes.Reportes.Columna.Fecha:
                        columna.HeaderText = reporte.Columna_Fecha;
                        columna.DisplayIndex = 0;
                        columna.FillWeight = 10 + destinado_fila;
                        break;
                    case Constantes.Reportes.Columna.Documento:
                        columna.HeaderText = reporte.Columna_Documento;
                        columna.DisplayIndex = 1;
                        columna.FillWeight = 10 + destinado_fila;
                        break;
                    case Constantes.Reportes.Columna.Impreso:
                        columna.HeaderText = reporte.Columna_Impreso;
                        columna.DisplayIndex = 2;
                        columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        columna.FillWeight = 10 + destinado_fila + alto_fila;
                        break;
                    // Relacionado and Importe_Exento are always hidden but keep their display
                    // slots, so the visible order stays as set here.
                    case Constantes.Reportes.Columna.Relacionado:                        
                        columna.DisplayIndex = 3;
                        columna.Visible = false;
                        break;
                    case Constantes.Reportes.Columna.Total:
                        columna.HeaderText = reporte.Columna_Total;
                        columna.DisplayIndex = 4;
                        columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
                        columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        columna.FillWeight = 10 + destinado_fila;
                        break;
                    case Constantes.Reportes.Columna.Gravado:
                        columna.HeaderText = reporte.Columna_Gravado;
                        columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
                        columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        columna.DisplayIndex = 5;
                        columna.FillWeight = 10 + destinado_fila;
                        break;
                    case Constantes.Reportes.Columna.No_gravado:
                        if (!reporte.DatosReporte[0].existen_movimientos_con_no_gravado)
                            columna.Visible = false;
                        columna.HeaderText = reporte.Columna_No_gravado;
                        columna.DisplayIndex = 6;
                        columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
                        columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        columna.FillWeight = destinado_fila_total;
                        break;
                    case Constantes.Reportes.Columna.Importe_Exento:
                        columna.Visible = false;
                        columna.DisplayIndex = 7;
                        break;
                    // Unlike the other optional columns, this case leaves the header text as it
                    // is.
                    case Constantes.Reportes.Columna.Imp_Internos:
                        if (!reporte.DatosReporte[0].existen_movimientos_con_imp_internos)
                            columna.Visible = false;
                        columna.DisplayIndex = 8;
                        columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
                        columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        columna.FillWeight = destinado_fila_total;
                        break;
                    case "Total_IVA_21":
                        columna.HeaderText = reporte.Columna_IVA_21;
                        // The IVA 21 column is hidden only when there are no 21% movements and
                        // more than 10 rows. With 10 rows or fewer it stays visible even with no
                        // such movements.
                        if (!reporte.DatosReporte[0].existen_movimientos_con_iva_21)
                        {
                            if (reporte.FilasReporte.Count > 10)
                                columna.Visible = false;
                            else
                                columna.Visible = true;
                        }
                        columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
                        columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        columna.DisplayIndex = 9;
                        columna.FillWeight = 10 + destinado_fila;
                        break;
                    case Constantes.Reportes.Columna.IVA_10_5:
                        if (!reporte.DatosReporte[0].existen_movimientos_con_iva_10_5)
                            columna.Visible = false;
                        columna.HeaderText = reporte.Columna_IVA_10_5;
                        columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
                        columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        columna.DisplayIndex = 10;
                        columna.FillWeight = destinado_fila_total;
                        break;
                    case Constantes.Reportes.Columna.IVA_27:
                        if (!reporte.DatosReporte[0].existen_movimientos_con_iva_27)
                            columna.Visible = false;
                        columna.HeaderText = reporte.Columna_IVA_27;
                        columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
                        columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        columna.DisplayIndex = 11;
                        columna.FillWeight = destinado_fila_total;
                        break;
                    case Constantes.Reportes.Columna.IVA_5:
                        if (!reporte.DatosReporte[0].existen_movimientos_con_iva_5)
                            columna.Visible = false;
                        columna.HeaderText = reporte.Columna_IVA_5;
                        columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
                        columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        columna.DisplayIndex = 12;
                        columna.FillWeight = destinado_fila_total;
                        break;
                    case Constantes.Reportes.Columna.Percepciones:
                        if (!reporte.DatosReporte[0].existen_movimientos_con_percepciones)
                            columna.Visible = false;
                        columna.HeaderText = reporte.Columna_Percepciones;
                        columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
                        columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        columna.FillWeight = destinado_fila_total;
                        columna.DisplayIndex = 13;
                        break;
                }
                // Copies the cell alignment to the header, so numeric headers line up to the right
                // with their values. Columns without an explicit alignment get the default.
                columna.HeaderCell.Style.Alignment = columna.DefaultCellStyle.Alignment;
            }

            decimal total = Utils.redondear(reporte.DatosReporte[0].total_documentos);
            txtTotal.Text = total.ToString(Configuracion.FormatoNumericoSistema);
            decimal gravado = Utils.redondear(reporte.DatosReporte[0].total_gravado);
            txtGravado.Text = gravado.ToString(Configuracion.FormatoNumericoSistema);
            // Any non-zero amount among no gravado, exento and internal taxes makes the no-gravado
            // box show their sum. For example, 0 + 150 + 0 shows 150. The Visible expressions
            // inside this branch are therefore always true, and in the else branch always false.
            if (!(reporte.DatosReporte[0].total_no_gravado == decimal.Zero && reporte.DatosReporte[0].total_exento == decimal.Zero && reporte.DatosReporte[0].total_imp_internos == decimal.Zero))
            {
                decimal total_no_gravado = reporte.DatosReporte[0].total_no_gravado + reporte.DatosReporte[0].total_exento + reporte.DatosReporte[0].total_imp_internos;
                lblNoGravado.Visible = !(reporte.DatosReporte[0].total_no_gravado == decimal.Zero && reporte.DatosReporte[0].total_exento == decimal.Zero && reporte.DatosReporte[0].total_imp_internos == decimal.Zero);
                txtNoGravado.Visible = !(reporte.DatosReporte[0].total_no_gravado == decimal.Zero && reporte.DatosReporte[0].total_exento == decimal.Zero && reporte.DatosReporte[0].total_imp_internos == decimal.Zero);
                // Puts the total and gravado boxes back in their normal places, in case an earlier
                // run shifted them.
                lblTotal.Location = lblTotal_pos;
                lblGravado.Location = lblGravado_pos;
                txtTotal.Location = txtTotal_pos;
                txtGravado.Location = txtGravado_pos;
                txtNoGravado.Text = Utils.redondear(total_no_gravado, 4).ToString(Configuracion.FormatoNumericoSistema);
            }
            else
            {
                lblNoGravado.Visible = !(reporte.DatosReporte[0].total_no_gravado == decimal.Zero && reporte.DatosReporte[0].total_exento == decimal.Zero && reporte.DatosReporte[0].total_imp_internos == decimal.Zero);
                txtNoGravado.Visible = !(reporte.DatosReporte[0].total_no_gravado == decimal.Zero && reporte.DatosReporte[0].total_exento == decimal.Zero && reporte.DatosReporte[0].total_imp_internos == decimal.Zero);
                // With no non-taxed amounts, the gravado box moves into the hidden no-gravado slot
                // and the total box into the gravado slot. This closes the gap left by the hidden
                // box.
                lblGravado.Location = lblNoGravado_pos;
                txtGravado.Location = txtNoGravado_pos;
                lblTotal.Location = lblGravado_pos;
                txtTotal.Location = txtGravado_pos;
            }

            // Looks for the grid's vertical scrollbar among its child controls. When it is
            // showing, Impreso is narrowed by its width.
            var scrollActual = dgvLibroIVA.Controls.OfType<VScrollBar>().FirstOrDefault();
            if (scrollActual != null)
            {
                if (scrollActual.Visible)
                {
                    DataGridViewColumn columna = dgvLibroIVA.Columns[Constantes.Reportes.Columna.Impreso];
                    columna.Width = columna.Width-scrollActual.Width;
                }
            }

            lblTotal.Visible = true;
            lblGravado.Visible = true;
            txtTotal.Visible = true;
            txtGravado.Visible = true;
            // The IVA total is rounded with an explicit argument of 2. The total and gravado
            // values above use Utils.redondear's default.
            decimal iva = Utils.redondear(reporte.DatosReporte[0].total_iva_todos, 2);
            txtIVA.Text = iva.ToString(Configuracion.FormatoNumericoSistema);
            deseleccionarRows();
        
        }
    }
}
