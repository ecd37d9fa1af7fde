using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Informe de impuestos internos de las ventas del período.
    /// </summary>
    public class frmImpuestosInternos : FormEx
    {
        private DateTimePicker dtpDesde = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(12, 25), Width = 110 };
        private DateTimePicker dtpHasta = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(132, 25), Width = 110 };
        private ComboBoxEx cmbPuntoVenta = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(252, 25), Width = 160 };
        private Button btnVisualizar = new Button { Text = "Visualizar", Location = new Point(422, 23), Size = new Size(90, 25) };
        private Button btnAbrirReporte = new Button { Text = "Ver reporte", Location = new Point(522, 23), Size = new Size(90, 25) };
        private DataGridView dgvImpuestos = new DataGridView { Location = new Point(12, 55), Size = new Size(760, 360), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private TextBoxEx txtVenta = new TextBoxEx { Location = new Point(312, 425), Width = 100, ReadOnly = true, TextAlign = HorizontalAlignment.Right, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        private TextBoxEx txtImpInternos = new TextBoxEx { Location = new Point(492, 425), Width = 100, ReadOnly = true, TextAlign = HorizontalAlignment.Right, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        private TextBoxEx txtTotal = new TextBoxEx { Location = new Point(672, 425), Width = 100, ReadOnly = true, TextAlign = HorizontalAlignment.Right, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        /// <summary>
        /// Null until Visualizar is first pressed; btnAbrirReporte_Click checks for that.
        /// </summary>
        private ReporteImpuestosInternos reporte;

        public frmImpuestosInternos()
        {
            Text = "Impuestos internos";
            ClientSize = new Size(784, 455);
            Controls.Add(new Label { Text = "Desde", Location = new Point(12, 8), AutoSize = true });
            Controls.Add(new Label { Text = "Hasta", Location = new Point(132, 8), AutoSize = true });
            Controls.Add(new Label { Text = "Punto de venta", Location = new Point(252, 8), AutoSize = true });
            Controls.Add(new Label { Text = "Venta", Location = new Point(270, 428), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Right });
            Controls.Add(new Label { Text = "Imp. internos", Location = new Point(420, 428), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Right });
            Controls.Add(new Label { Text = "Total", Location = new Point(632, 428), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Right });
            // All controls are created in field initializers, so the constructor only adds them
            // along with their labels.
            Controls.AddRange(new Control[] { dtpDesde, dtpHasta, cmbPuntoVenta, btnVisualizar, btnAbrirReporte, dgvImpuestos, txtVenta, txtImpInternos, txtTotal });

            // The pickers get their starting range from Utils.SetearRangoFechaMesAnterior.
            Utils.SetearRangoFechaMesAnterior(dtpDesde, dtpHasta);

            List<PuntoVenta> puntos_venta = new List<PuntoVenta>();
            // A new PuntoVenta with only Numero_en_letras set, placed first so it is the initial
            // selection; its Numero is what the report call receives when it is chosen.
            puntos_venta.Add(new PuntoVenta { Numero_en_letras = "Todos" });
            puntos_venta.AddRange(DatosGenerales.puntos_venta);
            cmbPuntoVenta.DataSource = puntos_venta;
            cmbPuntoVenta.DisplayMember = "Descripcion";
            // SelectedValue is unboxed with (short) in btnVisualizar_Click, so Numero must be a
            // short for that cast to succeed.
            cmbPuntoVenta.ValueMember = "Numero";

            btnVisualizar.Click += btnVisualizar_Click;
            btnAbrirReporte.Click += btnAbrirReporte_Click;
        }

        private void btnVisualizar_Click(object sender, EventArgs e)
        {
            // The wait cursor covers only the report query, not the grid binding.
            Cursor = Cursors.WaitCursor;
            reporte = Reportes.ReporteImpuestosInternos(dtpDesde.Value, dtpHasta.Value, null, (short)cmbPuntoVenta.SelectedValue);
            Cursor = Cursors.Default;

            // Grid columns come from the properties of FilasReporte's items; the switch renames
            // the known ones with the report's Columna_* texts, formats the three amounts with the
            // system numeric format, and hides every other column.
            dgvImpuestos.DataSource = reporte.FilasReporte;
            foreach (DataGridViewColumn col in dgvImpuestos.Columns)
            {
                switch (col.Name)
                {
                    case "Fecha": col.HeaderText = reporte.Columna_Fecha; break;
                    case "Documento": col.HeaderText = reporte.Columna_Documento; break;
                    case "Letra": col.HeaderText = reporte.Columna_Letra; break;
                    case "Impreso": col.HeaderText = reporte.Columna_Impreso; break;
                    case "ClienteRSocial": col.HeaderText = reporte.Columna_Cliente; break;
                    case "Venta": col.HeaderText = reporte.Columna_Venta; col.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema; break;
                    case "ImpInternos": col.HeaderText = reporte.Columna_ImpuestosInternos; col.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema; break;
                    case "Total": col.HeaderText = reporte.Columna_Total; col.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema; break;
                    default: col.Visible = false; break;
                }
            }

            // Totals come from the report's own fields, not from summing the grid.
            txtVenta.Text = reporte.total_venta.ToString(Configuracion.FormatoNumericoSistema);
            txtImpInternos.Text = reporte.total_imp_internos.ToString(Configuracion.FormatoNumericoSistema);
            txtTotal.Text = reporte.total_documento.ToString(Configuracion.FormatoNumericoSistema);
        }

        private void btnAbrirReporte_Click(object sender, EventArgs e)
        {
            // Covers both a report never built and one built with no rows.
            if (reporte == null || reporte.FilasReporte.Count < 1)
            {
                MessageBox.Show(this, "No hay comprobantes para mostrar.", "Impuestos internos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The dates sent to the report are the pickers' current values, which may differ from
            // those used to build reporte.
            Dictionary<string, string> parametros = new Dictionary<string, string>();
            parametros.Add("@T_Desde", dtpDesde.Value.ToShortDateString());
            parametros.Add("@T_Hasta", dtpHasta.Value.ToShortDateString());

            // CargarReporte runs before the viewer is shown modally.
            frmVisualizadorReportes visor = new frmVisualizadorReportes("RptImpuestosInternos.rdlc", reporte, null, parametros) { NombreReporte = "Impuestos internos" };
            visor.CargarReporte();
            visor.ShowDialog();
        }
    }
}
