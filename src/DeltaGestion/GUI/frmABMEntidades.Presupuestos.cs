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
		/// <summary>
		/// Binds the pending-debt rows, then styles each generated column by matching its name.
		/// Columns whose names match none of the branches keep their default style.
		/// </summary>
		private void CargarDeudaPendiente(List<ReporteCuentaCorriente.ReporteCuentaCorrienteConDeuda_Fila> reporte, decimal deuda_actual)
		{
			dgvDeudaPendiente.DataSource = reporte;
			InstanceHolder0795.SetEnabled(dgvDeudaPendiente, IntConstants.Get(60312) != 0);
			InstanceHolder01.Refresh(dgvDeudaPendiente);
			// Columns exist only after the grid is bound and refreshed, so this styling pass must
			// follow the DataSource assignment; run earlier, it would loop over an empty or stale
			// column set.
			foreach (DataGridViewColumn dataGridViewColumn in dgvDeudaPendiente.Columns)
			{
				dataGridViewColumn.AutoSizeMode = (DataGridViewAutoSizeColumnMode)IntConstants.Get(60316);
				string text2 = dataGridViewColumn.Name;
				if (text2 == ResourceStrings.GetString(161906))
				{
					InstanceHolder0723.SetCellReadOnly(dataGridViewColumn, IntConstants.Get(60356) != 0);
				}
				else if (text2 == ResourceStrings.GetString(68321))
				{
					InstanceHolder0092.SetToolTipText(dataGridViewColumn, ResourceStrings.GetString(68321));
					dataGridViewColumn.DefaultCellStyle.Format = ResourceStrings.GetString(67760);
					dataGridViewColumn.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(60360);
					InstanceHolder752.SetCellValue(dataGridViewColumn, IntConstants.Get(60364));
				}
				else if (text2 == ResourceStrings.GetString(162178))
				{
					InstanceHolder0092.SetToolTipText(dataGridViewColumn, ResourceStrings.GetString(162178));
					InstanceHolder752.SetCellValue(dataGridViewColumn, IntConstants.Get(60368));
				}
				else if (text2 == ResourceStrings.GetString(69260))
				{
					InstanceHolder0092.SetToolTipText(dataGridViewColumn, ResourceStrings.GetString(69260));
					dataGridViewColumn.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(60372);
					InstanceHolder752.SetCellValue(dataGridViewColumn, IntConstants.Get(60376));
				}
				else if (text2 == ResourceStrings.GetString(69271))
				{
					InstanceHolder0092.SetToolTipText(dataGridViewColumn, ResourceStrings.GetString(69271));
					dataGridViewColumn.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(60380);
					// Only the right padding is replaced; left, top and bottom keep their current
					// values.
					dataGridViewColumn.DefaultCellStyle.Padding = new Padding(dataGridViewColumn.DefaultCellStyle.Padding.Left, dataGridViewColumn.DefaultCellStyle.Padding.Top, IntConstants.Get(60384), dataGridViewColumn.DefaultCellStyle.Padding.Bottom);
					InstanceHolder752.SetCellValue(dataGridViewColumn, IntConstants.Get(60388));
				}
				else if (text2 == ResourceStrings.GetString(68417))
				{
					InstanceHolder0092.SetToolTipText(dataGridViewColumn, ResourceStrings.GetString(68417));
					// Amount columns follow the company-wide numeric format, so they match the
					// total shown in the quotes text box.
					dataGridViewColumn.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
					dataGridViewColumn.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(60392);
					InstanceHolder752.SetCellValue(dataGridViewColumn, IntConstants.Get(60396));
				}
				else if (text2 == ResourceStrings.GetString(67458))
				{
					InstanceHolder0092.SetToolTipText(dataGridViewColumn, ResourceStrings.GetString(67458));
					dataGridViewColumn.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
					dataGridViewColumn.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(60400);
					InstanceHolder752.SetCellValue(dataGridViewColumn, IntConstants.Get(60404));
				}
			}
			RevisarScrollBarDeseleccionarScrollearGrillaDeuda();
		}
		/// <summary>
		/// Rebuilds the quotes grid for the current contact and the selected date range, updates
		/// the total text, the quote buttons and the "no quotes" label, and styles the columns.
		/// </summary>
		private void CargarPresupuestos()
		{
			dgvPresupuestos.DataSource = null;
			InstanceHolder0474.Bind(SharedHolder144.GetColumns(dgvPresupuestos));
			InstanceHolder1122.Attach(dgvPresupuestos.Columns);
			InstanceHolder0795.SetEnabled(dgvPresupuestos, IntConstants.Get(60408) != 0);
			Entidad entidad = EntidadActual;
			// The report is filtered by document type; only the single type added here is
			// requested.
			List<Documento.TipoDocum> list = new List<Documento.TipoDocum>();
			list.Add((Documento.TipoDocum)IntConstants.Get(60412));
			ReporteDocumentosGenerados reporte = Reportes.ReporteDocumentosGenerados(entidad, list, PresupuestosDesde, PresupuestosHasta, IntConstants.Get(60416) != 0, null, (short)IntConstants.Get(60420), IntConstants.Get(60424) != 0, StringHolder.Blank);
			TextBoxEx textBoxEx = txtTotalPresupuestos;
			string text = ResourceStrings.GetString(32996);
			// The total comes from one summary row of the report, read before the row list is
			// checked, so the text box is filled even when the filtered list is empty.
			decimal total = reporte.DatosReporte[IntConstants.Get(60428)].total_documentos;
			textBoxEx.Text = PagerCache.FormatText(text, total.ToString(Configuracion.FormatoNumericoEmpresa));
			// A null row list counts as having no quotes, so the buttons and label take the
			// empty-state branch instead of throwing.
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
			// The pickers are reset only when neither bound is set. Once the user has picked a
			// bound, reloading keeps the chosen range.
			if (!PresupuestosDesde.HasValue && !PresupuestosHasta.HasValue)
			{
				// The start date defaults to today and moves to the contact's entry date only when
				// that date passes the check against DateTime.MinValue. The end date always
				// defaults to today.
				DateTime dateTime = Configuracion.FechaActual;
				if (InstanceHolder632.IsOnOrBefore(EntidadActual.Fecha_ingreso, DateTime.MinValue))
				{
					dateTime = EntidadActual.Fecha_ingreso;
				}
				dtpPresupuestosDesde.Value = dateTime;
				dtpPresupuestosHasta.Value = Configuracion.FechaActual;
			}
			// Binding happens after the pickers are set, so the column pass below sees the columns
			// generated from this report.
			dgvPresupuestos.DataSource = reporte.FilasReporte;
			InstanceHolder0795.SetEnabled(dgvPresupuestos, IntConstants.Get(60460) != 0);
			InstanceHolder01.Refresh(dgvPresupuestos);
			foreach (DataGridViewColumn dataGridViewColumn in dgvPresupuestos.Columns)
			{
				dataGridViewColumn.AutoSizeMode = (DataGridViewAutoSizeColumnMode)IntConstants.Get(60464);
				string text2 = dataGridViewColumn.Name;
				if (text2 == ResourceStrings.GetString(68321))
				{
					InstanceHolder0092.SetToolTipText(dataGridViewColumn, ResourceStrings.GetString(68321));
					dataGridViewColumn.DefaultCellStyle.Format = ResourceStrings.GetString(67760);
					InstanceHolder752.SetCellValue(dataGridViewColumn, IntConstants.Get(60468));
					// Only the left padding is replaced here; the other three sides are kept.
					dataGridViewColumn.DefaultCellStyle.Padding = new Padding(IntConstants.Get(60472), dataGridViewColumn.DefaultCellStyle.Padding.Top, dataGridViewColumn.DefaultCellStyle.Padding.Right, dataGridViewColumn.DefaultCellStyle.Padding.Bottom);
				}
				else if (text2 == ResourceStrings.GetString(162178))
				{
					InstanceHolder0092.SetToolTipText(dataGridViewColumn, ResourceStrings.GetString(162178));
					InstanceHolder752.SetCellValue(dataGridViewColumn, IntConstants.Get(60476));
				}
				else if (text2 == ResourceStrings.GetString(69260))
				{
					InstanceHolder0092.SetToolTipText(dataGridViewColumn, ResourceStrings.GetString(69260));
					dataGridViewColumn.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(60480);
					InstanceHolder752.SetCellValue(dataGridViewColumn, IntConstants.Get(60484));
				}
				else if (text2 == ResourceStrings.GetString(69271))
				{
					InstanceHolder0092.SetToolTipText(dataGridViewColumn, ResourceStrings.GetString(69271));
					dataGridViewColumn.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(60488);
					InstanceHolder752.SetCellValue(dataGridViewColumn, IntConstants.Get(60492));
				}
				else if (text2 == ResourceStrings.GetString(176540))
				{
					InstanceHolder0092.SetToolTipText(dataGridViewColumn, ResourceStrings.GetString(176540));
					dataGridViewColumn.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(60496);
					InstanceHolder752.SetCellValue(dataGridViewColumn, IntConstants.Get(60500));
				}
				else if (text2 == ResourceStrings.GetString(68417))
				{
					InstanceHolder0092.SetToolTipText(dataGridViewColumn, ResourceStrings.GetString(68417));
					dataGridViewColumn.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
					dataGridViewColumn.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(60504);
					InstanceHolder752.SetCellValue(dataGridViewColumn, IntConstants.Get(60508));
				}
				else
				{
					InstanceHolder0723.SetCellReadOnly(dataGridViewColumn, IntConstants.Get(60512) != 0);
				}
			}
			// Runs after styling so the scroll state reflects the final column widths and row
			// count.
			RevisarScrollBarDeseleccionarScrollearGrillaPresupuestos();
		}
	}
}
