/*
 * Fills two grids on the entity form. One shows a pending-debt report passed in by the caller, and
 * the other shows budget documents fetched for the current entity over an optional date range.
 * Both methods bind a list as the DataSource, then walk the generated columns and compare each
 * column name with looked-up resource strings to set its header, format, alignment, padding, width
 * or read-only state. Every numeric setting comes from IntConstants, and each method ends by
 * calling its own grid's scroll and selection helper. CargarPresupuestos also shows the report
 * total, sets the budget buttons and the no-budgets label, and seeds the date pickers when no
 * range is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using Support;

namespace DeltaGestion.GUI
{
	public partial class frmABMEntidades : FormEx
	{
		private void CargarDeudaPendiente(List<ReporteCuentaCorriente.ReporteCuentaCorrienteConDeuda_Fila> reporte, decimal deuda_actual)
		{
			// Binding comes before the column loop because the grid builds its columns from the
			// bound rows when DataSource is set.
			dgvDeudaPendiente.DataSource = reporte;
			dgvDeudaPendiente.Enabled = IntConstants.Get(60312) != 0;
			dgvDeudaPendiente.Refresh();
			foreach (DataGridViewColumn columna in dgvDeudaPendiente.Columns)
			{
				// Every column first gets the same AutoSizeMode, and the name checks then adjust
				// individual columns; columns matching no branch keep their generated header and
				// width.
				columna.AutoSizeMode = (DataGridViewAutoSizeColumnMode)IntConstants.Get(60316);
				string nombreColumna = columna.Name;
				// Only the first matching branch applies, and each branch sets the header to the
				// same string the name was compared against.
				if (nombreColumna == ResourceStrings.GetString(161906))
				{
					columna.ReadOnly = IntConstants.Get(60356) != 0;
				}
				else if (nombreColumna == ResourceStrings.GetString(68321))
				{
					columna.HeaderText = ResourceStrings.GetString(68321);
					columna.DefaultCellStyle.Format = ResourceStrings.GetString(67760);
					columna.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(60360);
					columna.Width = IntConstants.Get(60364);
				}
				else if (nombreColumna == ResourceStrings.GetString(162178))
				{
					columna.HeaderText = ResourceStrings.GetString(162178);
					columna.Width = IntConstants.Get(60368);
				}
				else if (nombreColumna == ResourceStrings.GetString(69260))
				{
					columna.HeaderText = ResourceStrings.GetString(69260);
					columna.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(60372);
					columna.Width = IntConstants.Get(60376);
				}
				else if (nombreColumna == ResourceStrings.GetString(69271))
				{
					columna.HeaderText = ResourceStrings.GetString(69271);
					columna.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(60380);
					// The padding is rebuilt from the current left, top and bottom values, so only
					// the right padding changes.
					columna.DefaultCellStyle.Padding = new Padding(columna.DefaultCellStyle.Padding.Left, columna.DefaultCellStyle.Padding.Top, IntConstants.Get(60384), columna.DefaultCellStyle.Padding.Bottom);
					columna.Width = IntConstants.Get(60388);
				}
				else if (nombreColumna == ResourceStrings.GetString(68417))
				{
					columna.HeaderText = ResourceStrings.GetString(68417);
					// Amount columns take the company-wide numeric format instead of a resource
					// format string.
					columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
					columna.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(60392);
					columna.Width = IntConstants.Get(60396);
				}
				else if (nombreColumna == ResourceStrings.GetString(67458))
				{
					columna.HeaderText = ResourceStrings.GetString(67458);
					columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
					columna.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(60400);
					columna.Width = IntConstants.Get(60404);
				}
			}
			// Called only after all column settings have been applied.
			RevisarScrollBarDeseleccionarScrollearGrillaDeuda();
		}
		private void CargarPresupuestos()
		{
			// Clearing the DataSource and columns drops columns left by an earlier binding, so the
			// loop below styles only columns from the fresh report.
			dgvPresupuestos.DataSource = null;
			dgvPresupuestos.Columns.Clear();
			dgvPresupuestos.Columns.Clear();
			dgvPresupuestos.Enabled = IntConstants.Get(60408) != 0;
			Entidad entidad = EntidadActual;
			List<Documento.TipoDocum> tiposDocumento = new List<Documento.TipoDocum>();
			tiposDocumento.Add((Documento.TipoDocum)IntConstants.Get(60412));
			// The query covers the current entity and one document type, filtered by
			// PresupuestosDesde and PresupuestosHasta, either of which may be null.
			ReporteDocumentosGenerados reporte = Reportes.ReporteDocumentosGenerados(entidad, tiposDocumento, PresupuestosDesde, PresupuestosHasta, IntConstants.Get(60416) != 0, null, (short)IntConstants.Get(60420), IntConstants.Get(60424) != 0, string.Empty);
			string formatoTotal = ResourceStrings.GetString(32996);
			// The total is read from a fixed index of DatosReporte, so that collection must hold
			// an entry there; the total is formatted with the company format and inserted into
			// formatoTotal.
			decimal total = reporte.DatosReporte[IntConstants.Get(60428)].total_documentos;
			txtTotalPresupuestos.Text = string.Format(formatoTotal, total.ToString(Configuracion.FormatoNumericoEmpresa));
			// A null FilasReporte is handled like a row count not above the constant, and each
			// branch sets the buttons and the label from its own constants.
			if (reporte.FilasReporte != null && reporte.FilasReporte.Count > IntConstants.Get(60432))
			{
				estadoBotonesPresupuesto(IntConstants.Get(60436) != 0, IntConstants.Get(60440) != 0);
				lblEntidadSinPresupuestos.Visible = IntConstants.Get(60444) != 0;
			}
			else
			{
				estadoBotonesPresupuesto(IntConstants.Get(60448) != 0, IntConstants.Get(60452) != 0);
				lblEntidadSinPresupuestos.Visible = IntConstants.Get(60456) != 0;
			}
			// With no bounds set, the pickers run from the entity's admission date to today; an
			// entity whose Fecha_ingreso is DateTime.MinValue gets today in both. This happens
			// after the query, so the query itself ran with the null range.
			if (!PresupuestosDesde.HasValue && !PresupuestosHasta.HasValue)
			{
				DateTime fechaDesde = Configuracion.FechaActual;
				if (EntidadActual.Fecha_ingreso > DateTime.MinValue)
				{
					fechaDesde = EntidadActual.Fecha_ingreso;
				}
				dtpPresupuestosDesde.Value = fechaDesde;
				dtpPresupuestosHasta.Value = Configuracion.FechaActual;
			}
			// If FilasReporte is null, the grid is bound to no rows.
			dgvPresupuestos.DataSource = reporte.FilasReporte;
			dgvPresupuestos.Enabled = IntConstants.Get(60460) != 0;
			dgvPresupuestos.Refresh();
			foreach (DataGridViewColumn columna in dgvPresupuestos.Columns)
			{
				columna.AutoSizeMode = (DataGridViewAutoSizeColumnMode)IntConstants.Get(60464);
				string nombreColumna = columna.Name;
				if (nombreColumna == ResourceStrings.GetString(68321))
				{
					columna.HeaderText = ResourceStrings.GetString(68321);
					columna.DefaultCellStyle.Format = ResourceStrings.GetString(67760);
					columna.Width = IntConstants.Get(60468);
					// Only the left padding is replaced.
					columna.DefaultCellStyle.Padding = new Padding(IntConstants.Get(60472), columna.DefaultCellStyle.Padding.Top, columna.DefaultCellStyle.Padding.Right, columna.DefaultCellStyle.Padding.Bottom);
				}
				else if (nombreColumna == ResourceStrings.GetString(162178))
				{
					columna.HeaderText = ResourceStrings.GetString(162178);
					columna.Width = IntConstants.Get(60476);
				}
				else if (nombreColumna == ResourceStrings.GetString(69260))
				{
					columna.HeaderText = ResourceStrings.GetString(69260);
					columna.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(60480);
					columna.Width = IntConstants.Get(60484);
				}
				else if (nombreColumna == ResourceStrings.GetString(69271))
				{
					columna.HeaderText = ResourceStrings.GetString(69271);
					columna.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(60488);
					columna.Width = IntConstants.Get(60492);
				}
				else if (nombreColumna == ResourceStrings.GetString(176540))
				{
					columna.HeaderText = ResourceStrings.GetString(176540);
					columna.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(60496);
					columna.Width = IntConstants.Get(60500);
				}
				else if (nombreColumna == ResourceStrings.GetString(68417))
				{
					columna.HeaderText = ResourceStrings.GetString(68417);
					columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
					columna.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(60504);
					columna.Width = IntConstants.Get(60508);
				}
				else
				{
					// Columns matching no name get ReadOnly from a constant, whereas the debt grid
					// leaves unmatched columns unchanged apart from AutoSizeMode.
					columna.ReadOnly = IntConstants.Get(60512) != 0;
				}
			}
			RevisarScrollBarDeseleccionarScrollearGrillaPresupuestos();
		}
	}
}
