/*
 * Lists the invoices, credit notes and debit notes of one article between two dates, grouped by
 * day, with an optional point of sale. The dates start on the previous month. The list button
 * checks the date order and the article code, then asks Reportes for a report grouped by date and
 * article, and binds its rows to the grid. Only the four generic result columns stay visible, with
 * headers taken from the report. The quantity and net total boxes show the report's totals.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Ventas de un artículo agrupadas por día (facturas, notas de crédito y débito).
    /// </summary>
    public class frmListarDocumentosPorArticuloFechas : FormEx
    {
        /// <summary>
        /// Both pickers are filled with the previous month's range in the constructor.
        /// </summary>
        private DateTimePicker dtpDesde = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(12, 25), Width = 110 };
        private DateTimePicker dtpHasta = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(132, 25), Width = 110 };
        private ComboBoxEx cmbPuntoVenta = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(252, 25), Width = 160 };
        private TextBoxEx txtCodigo = new TextBoxEx { Location = new Point(422, 25), Width = 120 };
        private Button btnListar = new Button { Text = "Listar", Location = new Point(552, 23), Size = new Size(90, 25) };
        private DataGridView dgvDocumentos = new DataGridView { Location = new Point(12, 55), Size = new Size(760, 360), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        /// <summary>
        /// Read-only output boxes filled from the report's totals after each listing.
        /// </summary>
        private TextBoxEx txtCantidad = new TextBoxEx { Location = new Point(452, 425), Width = 100, ReadOnly = true, TextAlign = HorizontalAlignment.Right, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        private TextBoxEx txtTotal = new TextBoxEx { Location = new Point(672, 425), Width = 100, ReadOnly = true, TextAlign = HorizontalAlignment.Right, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };

        public frmListarDocumentosPorArticuloFechas()
        {
            Text = "Facturación por artículo por día";
            ClientSize = new Size(784, 455);
            Controls.Add(new Label { Text = "Desde", Location = new Point(12, 8), AutoSize = true });
            Controls.Add(new Label { Text = "Hasta", Location = new Point(132, 8), AutoSize = true });
            Controls.Add(new Label { Text = "Punto de venta", Location = new Point(252, 8), AutoSize = true });
            Controls.Add(new Label { Text = "Código de artículo", Location = new Point(422, 8), AutoSize = true });
            Controls.Add(new Label { Text = "Cantidad", Location = new Point(392, 428), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Right });
            Controls.Add(new Label { Text = "Total neto", Location = new Point(602, 428), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Right });
            Controls.AddRange(new Control[] { dtpDesde, dtpHasta, cmbPuntoVenta, txtCodigo, btnListar, dgvDocumentos, txtCantidad, txtTotal });

            // Sets both pickers at once so the range starts out consistent.
            Utils.SetearRangoFechaMesAnterior(dtpDesde, dtpHasta);

            List<PuntoVenta> puntos_venta = new List<PuntoVenta>();
            puntos_venta.Add(new PuntoVenta { Numero_en_letras = "Todos" });
            puntos_venta.AddRange(DatosGenerales.puntos_venta);
            cmbPuntoVenta.DataSource = puntos_venta;
            cmbPuntoVenta.DisplayMember = "Descripcion";
            cmbPuntoVenta.ValueMember = "Numero";

            btnListar.Click += btnListar_Click;
            // Enter in any field runs the listing.
            AcceptButton = btnListar;
        }

        /// <summary>
        /// Each call returns a new form; no instance is kept.
        /// </summary>
        public static frmListarDocumentosPorArticuloFechas GetInstance()
        {
            return new frmListarDocumentosPorArticuloFechas();
        }

        private void btnListar_Click(object sender, EventArgs e)
        {
            // The pickers' Value includes time of day, so this compares full date-times and not
            // only the dates.
            if (dtpDesde.Value > dtpHasta.Value)
            {
                MessageBox.Show(this, "La fecha desde no puede ser mayor a la fecha hasta", "¡Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The trimmed code is looked up by the Articulo constructor, and an Id of zero or less
            // is treated as not found, so an empty code shows the message too.
            Articulo articulo = new Articulo(txtCodigo.Text.Trim());
            if (articulo.Id <= 0)
            {
                MessageBox.Show(this, "No se encontró un artículo con ese código.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            List<Documento.TipoDocum> documentos = new List<Documento.TipoDocum> { Documento.TipoDocum.Factura, Documento.TipoDocum.NotaCredito, Documento.TipoDocum.NotaDebito };
            // The cast needs the selected value to be a boxed short, which is the type of the
            // Numero member set as ValueMember.
            short puntoVenta = (short)cmbPuntoVenta.SelectedValue;

            // The cursor is reset right after the call, so an exception from the report leaves the
            // wait cursor showing.
            Cursor = Cursors.WaitCursor;
            ReporteDocumentosGeneradosAgrupados reporte = Reportes.ReporteDocumentosGeneradosAgrupados(ReporteDocumentosGeneradosAgrupados.AgrupadoPor.FechasArticulo, documentos, dtpDesde.Value, dtpHasta.Value, false, null, puntoVenta, true, articulo, "Columna_1", false, false);
            Cursor = Cursors.Default;

            // Binding makes the grid generate a column for each public member of the row type; the
            // loop below then keeps only Columna_1 to Columna_4.
            dgvDocumentos.DataSource = reporte.FilasReporte;
            foreach (DataGridViewColumn col in dgvDocumentos.Columns)
            {
                switch (col.Name)
                {
                    case "Columna_1": col.HeaderText = reporte.Header_Columna_1; break;
                    case "Columna_2": col.HeaderText = reporte.Header_Columna_2; break;
                    // The third and fourth columns are right-aligned because they hold the numeric
                    // values.
                    case "Columna_3": col.HeaderText = reporte.Header_Columna_3; col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; break;
                    case "Columna_4": col.HeaderText = reporte.Header_Columna_4; col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; break;
                    default: col.Visible = false; break;
                }
            }

            // Only the first DatosReporte entry is read, so the report must return at least one
            // entry or this line fails.
            txtCantidad.Text = reporte.DatosReporte[0].total_cantidad.ToString(Configuracion.FormatoNumericoSistema);
            txtTotal.Text = reporte.DatosReporte[0].total_documentos.ToString(Configuracion.FormatoNumericoSistema);
        }
    }
}
