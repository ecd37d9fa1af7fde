/*
 * Loads the 2021 IVA report for the chosen date range, letter and point of sale, and shows it in
 * dgvLibroIVA with matching totals. The query runs on a worker thread while a modal frmTrabajando
 * dialog is open. Progress reaches the dialog through this form's NuevoEstado and TareaFinalizada
 * events, which are wired before the thread starts and unwired once the dialog closes. Only then
 * is the result bound to the grid. Column widths and visibility are then set from the report's
 * per-tax movement flags, and the totals boxes are filled and rearranged.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmLibroIVA_2021 : FormEx
    {
		/// <summary>
		/// Call on the UI thread: it touches controls before and after the query and blocks in
		/// ShowDialog until the dialog closes.
		/// </summary>
		void VisualizarIVA() {
			// Written by the worker thread and read only after ShowDialog returns.
			ReporteIVA2021 reporte = null;

			// Limpiar la grilla antes de cargar los datos.
			dgvLibroIVA.DataSource = null;
			dgvLibroIVA.Rows.Clear ();
			dgvLibroIVA.Columns.Clear ();
			// Disabled while the query runs and re-enabled once the new rows are bound.
			dgvLibroIVA.Enabled = false;
			dgvLibroIVA.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
			dgvLibroIVA.Font = new Font (dgvLibroIVA.Font.FontFamily, 8.25F);

			// Mostrar label de información.
			lblConsultandoComprobantes.Visible = true;
			// Reportes.NuevoEstado is reached through the type, so its subscriber list outlives
			// this call. The handler is removed right after the dialog closes; otherwise each run
			// would add one more handler and keep this form referenced.
			Reportes.NuevoEstado += new Reportes.DelegadoNuevoEstado (Reportes_NuevoEstado);

			// The dialog hears progress and completion only through this form's own events, so
			// both subscriptions must be in place before the thread starts.
			frmTrabajando estado = new frmTrabajando (lblConsultandoComprobantes.Text, 0, true);
			NuevoEstado += new DelegadoNuevoEstado (estado.actualizarEstado);
			TareaFinalizada += new DelegadoTareaFinalizada (estado.tareaFinalizada);

			// Consultar los comprobantes en segundo plano.
			DateTime desde = dtpDesde.Value, hasta = dtpHasta.Value;
			string letra = cmbLetra.Text;
			// Control values are read here on the UI thread and captured by the lambda, because
			// WinForms controls must not be read from the worker. A null SelectedValue converts to
			// 0.
			short id_punto_venta = Convert.ToInt16 (cmbPuntoVenta.SelectedValue);
			Thread hilo = new Thread (new ThreadStart (() => {
				reporte = Reportes.ReporteIVA2021 (desde, hasta, letra, id_punto_venta);
				// The dialog's tareaFinalizada is subscribed to TareaFinalizada above, and this
				// call ends the worker's run, so it is the path by which the dialog learns the
				// query has ended.
				lanzarTareaFinalizada ();
			}));
			hilo.Start ();
			// Runs a modal message loop, so the UI stays responsive while this method waits for
			// the dialog to close.
			DialogResult respuesta = estado.ShowDialog ();

			// Removing with new delegate instances works because delegates compare equal by target
			// and method.
			Reportes.NuevoEstado -= new Reportes.DelegadoNuevoEstado (Reportes_NuevoEstado);
			NuevoEstado -= new DelegadoNuevoEstado (estado.actualizarEstado);
			TareaFinalizada -= new DelegadoTareaFinalizada (estado.tareaFinalizada);


			// Binding the rows produces the columns that the loop below configures by name.
			dgvLibroIVA.DataSource = reporte.FilasReporte;
			dgvLibroIVA.Enabled = true;


			//
			// Calcular ancho de la columna segun lo configurado.
			int W_DOCUMENTO = 150;
			int W_JURISDICCION = 500;
			const int W_INGRESOS_BRUTOS = 300;
			const int W_PORCENTAJE = 150;
			const int VENTANA_DESPLAZAMIENTO = 20;
			int ancho = dgvLibroIVA.Width;
			// total = 150 + 500 + 300 + 150 + 20 = 1120, the default width of each flexible
			// column.
			int total = W_DOCUMENTO + W_JURISDICCION + W_INGRESOS_BRUTOS + W_PORCENTAJE + VENTANA_DESPLAZAMIENTO;
			int cantidad_columnas = 3;
			// Five flexible columns are always counted, plus one for each optional tax kind with
			// movements, giving 5 to 11.
			int cantidad_columnas_flexibles = 5;

			if (reporte.DatosReporte [reporte.RPT_MEGA].existen_movimientos_con_no_gravado) {
				cantidad_columnas_flexibles++;
			} if (reporte.DatosReporte [reporte.RPT_MEGA].existen_movimientos_con_imp_internos) {
				cantidad_columnas_flexibles++;
			} if (reporte.DatosReporte [reporte.RPT_MEGA].existen_movimientos_con_iva_10_5) {
				cantidad_columnas_flexibles++;
			} if (reporte.DatosReporte [reporte.RPT_MEGA].existen_movimientos_con_iva_27) {
				cantidad_columnas_flexibles++;
			} if (reporte.DatosReporte [reporte.RPT_MEGA].existen_movimientos_con_iva_5) {
				cantidad_columnas_flexibles++;
			} if (reporte.DatosReporte [reporte.RPT_MEGA].existen_movimientos_con_percepciones) {
				cantidad_columnas_flexibles++;
			}

			int anchoColumnas = cantidad_columnas_flexibles * total;

			// Las columnas flexibles no pueden superar el ancho disponible.
			if (anchoColumnas > ancho) {
				anchoColumnas = ancho;
				// Example: with six flexible columns and a grid 1000 pixels wide, 6 × 1120 = 6720
				// exceeds 1000. The flexible columns then share the whole width, and total becomes
				// 1000 / 6 = 166 by integer division.
				total = anchoColumnas/cantidad_columnas_flexibles;
			}

			// Resto a lo anterior lo necesario.
			ancho -= anchoColumnas;
			// Divido el sobrante.
			if (ancho > 30) {
				// A leftover exists only when the grid is wider than the flexible columns need. If
				// it is above 30 pixels, it is split three ways into W_DOCUMENTO. Example: a width
				// of 6000 with five flexible columns leaves 400, so W_DOCUMENTO = 133.
				W_DOCUMENTO = ancho/cantidad_columnas;
			}

			// Recalculo valores si fuera necesario.
			ancho -= W_DOCUMENTO*cantidad_columnas;
			
			// What remains after that split (400 − 399 = 1 in the example) becomes W_JURISDICCION
			// only if it is still above 30. In the capped case ancho is already 0 and then
			// negative, so both widths keep their defaults.
			if (ancho > 30) {
				W_JURISDICCION = ancho;
			}
		
			foreach (DataGridViewColumn columna in dgvLibroIVA.Columns) {
				// Ajustar ancho no modificable por el usuario.
				columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

				// Visible columns get display positions 0–11, while ID, LETRA, CUIT, EXENTO and
				// CONDICION_IVA are hidden at 12–16. A column whose name matches no RNI_IVA_Col
				// constant keeps its generated header and order, and only loses auto-sizing.
				switch (columna.Name) {
				case RNI_IVA_Col.FECHA:
					columna.HeaderText = reporte.Columna_Fecha;
					columna.DefaultCellStyle.Format = "d";
					columna.DisplayIndex = 0;

					// Ajustar el ancho de la columna.
					columna.Width = W_PORCENTAJE + W_DOCUMENTO;
					break;
				case RNI_IVA_Col.DOCUMENTO:
					columna.HeaderText = reporte.Columna_Documento;
					columna.DisplayIndex = 1;
					columna.Width = W_INGRESOS_BRUTOS + W_DOCUMENTO;
					break;
				case RNI_IVA_Col.ID:
					columna.DisplayIndex = 12;
					columna.Visible = false;
					break;
				case RNI_IVA_Col.IMPRESO:
					columna.HeaderText = reporte.Columna_Impreso;
					columna.DisplayIndex = 2;
					columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					columna.Width = W_PORCENTAJE + W_DOCUMENTO + W_JURISDICCION;
					break;
				case RNI_IVA_Col.LETRA:
					columna.DisplayIndex = 13;
					columna.Visible = false;
					break;
				case RNI_IVA_Col.CUIT:
					columna.DisplayIndex = 14;
					columna.Visible = false;
					break;
				case RNI_IVA_Col.TOTAL:
					columna.HeaderText = reporte.Columna_Total;
					columna.DisplayIndex = 3;
					columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
					columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					columna.Width = W_PORCENTAJE + W_DOCUMENTO;
					break;
				case RNI_IVA_Col.GRAVADO:
					columna.HeaderText = reporte.Columna_Gravado;
					columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
					columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					columna.DisplayIndex = 4;
					columna.Width = W_PORCENTAJE + W_DOCUMENTO;
					break;
				case RNI_IVA_Col.NO_GRAVADO:
					// Optional tax columns are hidden when the whole report has no movements of
					// that kind, but they are still given a header, format, position and the
					// flexible width.
					if (!reporte.DatosReporte [reporte.RPT_MEGA].existen_movimientos_con_no_gravado) {
						dgvLibroIVA.Columns [RNI_IVA_Col.NO_GRAVADO].Visible = false;
					}

					columna.HeaderText = reporte.Columna_No_gravado;
					columna.DisplayIndex = 5;
					columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
					columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					columna.Width = total;
					break;

				case RNI_IVA_Col.EXENTO:
					columna.Visible = false;
					columna.DisplayIndex = 15;
					break;

				case RNI_IVA_Col.IMP_INTERNOS:
					if (!reporte.DatosReporte [reporte.RPT_MEGA].existen_movimientos_con_imp_internos) {
						dgvLibroIVA.Columns [RNI_IVA_Col.IMP_INTERNOS].Visible = false;
					}

					columna.HeaderText = "Imp. Internos";
					columna.DisplayIndex = 6;
					columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
					columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					columna.Width = total;
					break;
			
				case RNI_IVA_Col.IVA_21:
					columna.HeaderText = reporte.Columna_IVA_21;

					// Unlike the other tax columns, IVA 21 stays visible on an empty report, with
					// a header saying it is not taxed. It is hidden only when rows exist and none
					// carry IVA 21, and it uses a fixed width rather than total.
					if (!reporte.DatosReporte [reporte.RPT_MEGA].existen_movimientos_con_iva_21) {
						if (reporte.FilasReporte.Count > 0) {
							dgvLibroIVA.Columns [RNI_IVA_Col.IVA_21].Visible = false;
						} else {
							columna.HeaderText = "NO se grava en IVA";
						}
					}

					columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
					columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					columna.DisplayIndex = 7;
					columna.Width = W_PORCENTAJE + W_DOCUMENTO;
					break;

				case RNI_IVA_Col.IVA_10_5:
					if (!reporte.DatosReporte [reporte.RPT_MEGA].existen_movimientos_con_iva_10_5) {
						dgvLibroIVA.Columns [RNI_IVA_Col.IVA_10_5].Visible = false;
					}

					columna.HeaderText = reporte.Columna_IVA_10_5;
					columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
					columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					columna.DisplayIndex = 8;
					columna.Width = total;
					break;

				case RNI_IVA_Col.IVA_27:
					if (!reporte.DatosReporte [reporte.RPT_MEGA].existen_movimientos_con_iva_27) {
						dgvLibroIVA.Columns [RNI_IVA_Col.IVA_27].Visible = false;
					}

					columna.HeaderText = reporte.Columna_IVA_27;
					columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
					columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					columna.DisplayIndex = 9;
					columna.Width = total;
					break;

				case RNI_IVA_Col.IVA_5:
					if (!reporte.DatosReporte [reporte.RPT_MEGA].existen_movimientos_con_iva_5) {
						dgvLibroIVA.Columns [RNI_IVA_Col.IVA_5].Visible = false;
					}

					columna.HeaderText = reporte.Columna_IVA_5;
					columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
					columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					columna.DisplayIndex = 10;
					columna.Width = total;
					break;

				case RNI_IVA_Col.PERCEP:
					if (!reporte.DatosReporte [reporte.RPT_MEGA].existen_movimientos_con_percepciones) {
						dgvLibroIVA.Columns [RNI_IVA_Col.PERCEP].Visible = false;
					}

					columna.HeaderText = reporte.Columna_Percepciones;
					columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
					columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					columna.Width = total;
					columna.DisplayIndex = 11;
					break;

				case RNI_IVA_Col.CONDICION_IVA:
					columna.Visible = false;
					columna.DisplayIndex = 16;
					break;
				}

				// El encabezado toma la alineación de las celdas.
				columna.HeaderCell.Style.Alignment = columna.DefaultCellStyle.Alignment;
			}

			// Ajustar el ancho de la columna segun sea necesario.
			VScrollBar vsb = dgvLibroIVA.Controls.OfType<VScrollBar> ().FirstOrDefault ();

			// When the vertical scrollbar is showing, its width comes off the IMPRESO column so the
			// rows fit without horizontal scrolling.
			if (null != vsb) {
				if (vsb.Visible) {
					var columna = dgvLibroIVA.Columns [RNI_IVA_Col.IMPRESO];
					columna.Width = columna.Width - vsb.Width;
				}
			}

			lblTotal.Visible = true;
			lblGravado.Visible = true;
			txtTotal.Visible = true;
			txtGravado.Visible = true;

			// Totals come from the RPT_MEGA entry of DatosReporte, rounded through Utils.redondear
			// with DECIMAL_BASE_1000 and shown in the system numeric format.
			txtTotal.Text = Utils.redondear (reporte.DatosReporte [reporte.RPT_MEGA].total_documentos, Defines.DECIMAL_BASE_1000, true).ToString (Configuracion.FormatoNumericoSistema);
			txtGravado.Text = Utils.redondear (reporte.DatosReporte [reporte.RPT_MEGA].total_gravado, Defines.DECIMAL_BASE_1000, true).ToString (Configuracion.FormatoNumericoSistema);

			// The no-gravado box appears only when at least one of no-gravado, exento or impuestos
			// internos is non-zero. It shows their sum, e.g. 100 + 0 + 25 = 125.
			if (!(reporte.DatosReporte [reporte.RPT_MEGA].total_no_gravado == decimal.Zero
				&& reporte.DatosReporte [reporte.RPT_MEGA].total_exento == decimal.Zero
				&& reporte.DatosReporte [reporte.RPT_MEGA].total_imp_internos == decimal.Zero)) {
				decimal no_gravado = reporte.DatosReporte [reporte.RPT_MEGA].total_no_gravado
				+ reporte.DatosReporte [reporte.RPT_MEGA].total_exento
				+ reporte.DatosReporte [reporte.RPT_MEGA].total_imp_internos;

				lblNoGravado.Visible = true;
				txtNoGravado.Visible = true;

				// With the box shown, every label and box returns to its stored position.
				lblTotal.Location = lblTotal_pos;
				lblGravado.Location = lblGravado_pos;
				txtTotal.Location = txtTotal_pos;
				txtGravado.Location = txtGravado_pos;
				txtNoGravado.Text = Utils.redondear (no_gravado, Defines.DECIMAL_BASE_1000, true).ToString (Configuracion.FormatoNumericoSistema);
			} else {
				lblNoGravado.Visible = false;
				txtNoGravado.Visible = false;

				// With the box hidden, Gravado moves into the no-gravado slot and Total into the
				// Gravado slot, closing the gap.
				lblGravado.Location = lblNoGravado_pos;
				txtGravado.Location = txtNoGravado_pos;

				lblTotal.Location = lblGravado_pos;
				txtTotal.Location = txtGravado_pos;
			}

			// The IVA total is always filled, whichever tax columns are visible.
			txtIVA.Text = Utils.redondear (reporte.DatosReporte [reporte.RPT_MEGA].total_iva_todos, Defines.DECIMAL_BASE_1000, true).ToString (Configuracion.FormatoNumericoSistema);

			// Runs last, once the grid holds the new rows and its final layout.
			deseleccionarRows ();
		}
	}
}
