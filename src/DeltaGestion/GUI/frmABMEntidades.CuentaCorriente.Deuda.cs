/*
 * Fills the current-account tab of the entity form for EntidadActual from a single report built
 * for the selected tipo_operacion_cc. The first data row of that report supplies the balance, the
 * debts and the entity's points of sale, while the report rows are bound to the movements grid and
 * the debt subreport feeds CargarDeudaPendiente. The client and supplier flags are set here from
 * the report and drive both the balance label and the visibility of the operation-type labels. The
 * grids are unbound and disabled first, then refilled and re-enabled, and the scroll checks for
 * both grids run last.
 */
using DeltaGestion.Objetos;
using System.Drawing;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmABMEntidades : FormEx
    {
        // Métodos:

        private void CargarCuentaCorriente()
        {
            // The data source must be detached before Rows.Clear, since a bound DataGridView
            // throws on clearing its rows; clearing the columns lets the new binding generate a
            // fresh set.
            dgvCuentaCorriente.DataSource = null;
            dgvCuentaCorriente.Rows.Clear();
            dgvCuentaCorriente.Columns.Clear();

            // Kept disabled while the report is built and rebound, and re-enabled only once the
            // new data source is in place.
            dgvCuentaCorriente.Enabled = false;

            var reporte = Reportes.ReporteCuentaCorriente(EntidadActual, true, true,
                null, null, false, true,
                tipo_operacion_cc);

            // Reset to the default colour and an empty text before the text changes; the
            // configured colour is applied further down.
            txtSaldoActual.BackColor = SystemColors.Window;
            txtSaldoActual.Text = "";

            // Both flags are reset so that values from the previously loaded entity never carry
            // over when the new report includes neither side.
            Entidad_es_cliente = false;
            Entidad_es_proveedor = false;

            if (reporte.IncluyeVentas)
                Entidad_es_cliente = true;
            if (reporte.IncluyeCompras)
                Entidad_es_proveedor = true;

            // The balance sign is read from the client's point of view for sales and inverted for
            // purchases, and zero counts as a positive balance. For example, a balance of -150
            // shows EtiquetaSaldoFavorEmpresa under Ventas but EtiquetaSaldoFavorCliente under
            // Compras. Under Todas with neither flag set, no label is written and only the amount
            // appended below appears.
            switch (tipo_operacion_cc)
            {
                case ReporteCuentaCorriente.TipoOperacion.Todas:
                    // Veo si la entidad es cliente y proveedor.
                    if (Entidad_es_cliente && Entidad_es_proveedor)
                    {
                        // CASO: Entidad de doble condición.
                        var saldo_total = reporte.DatosReporte[0].saldo;
                        // A dual-condition entity uses the client convention on its single
                        // combined balance.
                        txtSaldoActual.Text = (saldo_total >= 0 ? EtiquetaSaldoFavorCliente : EtiquetaSaldoFavorEmpresa);
                    }
                    else if (Entidad_es_cliente && !Entidad_es_proveedor)
                    {
                        // CASO: Entidad es cliente.
                        var saldo = reporte.DatosReporte[0].saldo;
                        txtSaldoActual.Text = (saldo >= 0 ? EtiquetaSaldoFavorCliente : EtiquetaSaldoFavorEmpresa);
                    }
                    else if (!Entidad_es_cliente && Entidad_es_proveedor)
                    {
                        // CASO: Entidad es proveedor.
                        var saldo = reporte.DatosReporte[0].saldo;
                        txtSaldoActual.Text = (saldo >= 0 ? EtiquetaSaldoFavorEmpresa : EtiquetaSaldoFavorCliente);
                    }
                    break;

                case ReporteCuentaCorriente.TipoOperacion.Ventas:
                    var xsaldo_cli = reporte.DatosReporte[0].saldo;
                    txtSaldoActual.Text = (xsaldo_cli >= 0 ? EtiquetaSaldoFavorCliente : EtiquetaSaldoFavorEmpresa);
                    break;

                case ReporteCuentaCorriente.TipoOperacion.Compras:
                    var xsaldo_prov = reporte.DatosReporte[0].saldo;
                    txtSaldoActual.Text = (xsaldo_prov >= 0 ? EtiquetaSaldoFavorEmpresa : EtiquetaSaldoFavorCliente);
                    break;
            }

            // The operation-type selector labels are made visible here only when the entity is
            // both client and supplier.
            if (Entidad_es_cliente && Entidad_es_proveedor)
            {
                SetearVisiblidadLabelsTipoOperacion(true);
            }

            // Stored in a form field so other parts of the form can use the points of sale of the
            // entity just loaded.
            _puntos_venta_entidad_actual = reporte.DatosReporte[0].puntos_venta_entidad_actual;

            if (Configuracion.UsaColoresDefecto)
                txtSaldoActual.BackColor = Color.LightSlateGray;
            else
                txtSaldoActual.BackColor = Configuracion.Colores.BackColorPrincipalControles;

            // Appended after the label, so the box reads as the label followed by ": " and the
            // balance in the system's numeric format.
            txtSaldoActual.AddText($": {reporte.DatosReporte[0].saldo.ToString(Configuracion.FormatoNumericoSistema)}");

            // The "no movements" label is shown when the report has only one row or none; two or
            // more rows hide it.
            if (reporte.FilasReporte.Count > 1)
            {
                lblEntidadSinMovimientos.Hide();
            }
            else
            {
                lblEntidadSinMovimientos.Show();
            }

            // With no pending debt on either side, dashes stand in for the debt amounts; the
            // boxes are emptied first, as AddText appends to what the previous entity left.
            txtDeudaOriginal.Text = txtDeudaActual.Text = "";
            if (!reporte.DeudaPendientePorVentas && !reporte.DeudaPendientePorCompras)
            {
                lblEntidadSinDeuda.Show();

                txtDeudaOriginal.AddText("-");
                txtDeudaActual.AddText("-");
            }
            else
            {
                lblEntidadSinDeuda.Hide();
                txtDeudaOriginal.AddText(reporte.DatosReporte[0].deuda_original.ToString(Configuracion.FormatoNumericoSistema));
                txtDeudaActual.AddText(reporte.DatosReporte[0].deuda_actual.ToString(Configuracion.FormatoNumericoSistema));
            }

            // Binding regenerates the columns cleared at the start, which the loop below then
            // sizes and formats by name.
            dgvCuentaCorriente.DataSource = reporte.FilasReporte;
            dgvCuentaCorriente.Enabled = true;
            // Clearing the selection stops the first row from appearing selected after binding.
            dgvCuentaCorriente.ClearSelection();

            // Ajustar propiedades de las columnas.
            foreach (DataGridViewColumn col in dgvCuentaCorriente.Columns)
            {
                // Auto-sizing is switched off so that the fixed widths set below take effect;
                // columns not named below keep their default formatting.
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

                // Encaminar propiedades.
                string _nombre_col = col.Name;

                switch (_nombre_col)
                {
                    // The identifier stays in the bound data but is hidden from the grid.
                    case "item_subdetalle_id":
                        col.Visible = false;
                        break;

                    case "letra":
                        col.ToolTipText = "letra";
                        col.DefaultCellStyle.Format = "{0} {1}";
                        col.Width = 80;
                        break;

                    case "tipo":
                        col.ToolTipText = "tipo";
                        col.Width = 120;
                        break;

                    case "item_subdetalle_fecha":
                        col.ToolTipText = "item_subdetalle_fecha";
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        col.Width = 90;
                        break;

                    case "importe":
                        col.ToolTipText = "importe";
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        // Adds 10 pixels of right padding and keeps the other sides as they were,
                        // so right-aligned amounts do not touch the cell border.
                        col.DefaultCellStyle.Padding = new Padding(col.DefaultCellStyle.Padding.Left, col.DefaultCellStyle.Padding.Top, 10, col.DefaultCellStyle.Padding.Bottom);
                        col.Width = 100;
                        break;

                    // The amount, VAT and currency columns all get the system numeric format and
                    // right alignment.
                    case "item_subdetalle_monto":
                        col.ToolTipText = "item_subdetalle_monto";
                        col.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        col.Width = 100;
                        break;

                    case "item_subdetalle_iva":
                        col.ToolTipText = "item_subdetalle_iva";
                        col.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        col.Width = 100;
                        break;

                    case "item_subdetalle_moneda":
                        col.ToolTipText = "item_subdetalle_moneda";
                        col.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        col.Width = 100;
                        break;
                }
            }

            // Cargar deuda pendiente.
            if (reporte.SubreporteDeuda != null && !reporte.DeudaPendientePorVentas && !reporte.DeudaPendientePorCompras)
            {
                // With no pending debt on either side, the subreport is emptied so the debt grid
                // is loaded without rows.
                reporte.SubreporteDeuda.Clear();
            }
            // Receives the current debt from the first data row, the same value shown in
            // txtDeudaActual.
            CargarDeudaPendiente(reporte.SubreporteDeuda, reporte.DatosReporte[0].deuda_actual);

            // Runs only after both grids have been filled, so the scroll and selection checks see
            // the new rows.
            RevisarScrollBarDeseleccionarScrollearGrillaCC();
            RevisarScrollBarDeseleccionarScrollearGrillaDeuda();
        }
    }
}
