/*
 * Reads the first sheet of an Excel workbook and turns its rows into articles. Combo boxes map
 * each article field to a sheet column index. PrevisualizarDatos fills tablaArticulosImportados
 * with a capped number of rows for the grid. RunImport, on a worker thread, calls Importar, which
 * walks every row from the selected first data row and hands each one to ImportarFila. Both paths
 * share the workbook cached in exDS and skip rows that have neither code nor description.
 * ImportarFila marks a skipped row by throwing OperationCanceledException, which Importar counts
 * as omitted.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using ExcelDataReader;
using Support;

namespace DeltaGestion.GUI
{
	public partial class frmImportarArticulos : FormEx
	{
		#region Eventos

		private void RunImport()
		{
			Thread.Sleep(IntConstants.Get(148128));

			Importar();

			// The worker thread is aborted only when Configuracion.AbortarThreadsFinalizados is
			// set; otherwise the method simply returns.
			if (Configuracion.AbortarThreadsFinalizados) { Thread.CurrentThread.Abort(); }
		}

		private void ResetPreview()
		{
			cmbRutaArchivo.Text = string.Empty;
			dgvPrevisualizacion.DataSource = ObjectHolder.Empty2;
		}
		#endregion

		#region Importación

		/// <summary>
		/// With abrir true, the file dialog opens when the form is shown without a file path.
		/// </summary>
		private void AbrirArchivo_automaticamente(bool abrir)
		{
			if (abrir)
				Shown += (s, e) => { if (string.IsNullOrEmpty(cmbRutaArchivo.Text)) BuscarArchivoExcel(); };
		}

		/// <summary>
		/// First sheet of the chosen file; exDS keeps it until RefrescarRuta clears it.
		/// </summary>
		private DataTable LeerHojaExcel()
		{
			// FileShare.ReadWrite lets the workbook be read while another program has it open. The
			// whole workbook is loaded once, and later preview or import calls reuse exDS; a
			// workbook with no sheets yields null.
			if (exDS == null)
				using (FileStream stream = File.Open(ruta_excel, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				using (IExcelDataReader excelReader = ExcelReaderFactory.CreateReader(stream))
					exDS = excelReader.AsDataSet();
			return exDS.Tables.Count > 0 ? exDS.Tables[0] : null;
		}

		/// <summary>
		/// Trimmed text of the column the combo maps, or empty when it maps none.
		/// </summary>
		private string Celda(DataRow fila, ComboBox cmb)
		{
			// SelectedIndex doubles as the sheet column index, so index 3 reads the fourth column.
			// -1 (nothing chosen), any index from NoAplicaIndex up, or an index past the sheet's
			// last column all give an empty string, which callers treat as "field not given".
			if (cmb.SelectedIndex < 0 || cmb.SelectedIndex >= NoAplicaIndex || cmb.SelectedIndex >= fila.Table.Columns.Count)
				return string.Empty;
			return Convert.ToString(fila[cmb.SelectedIndex]).Trim();
		}

		private static decimal Numero(string texto)
		{
			decimal valor;
			// Tries the current culture first, then the invariant culture with any number style.
			// If both parses fail, valor stays 0, so unparsable text is imported as 0.
			if (!decimal.TryParse(texto, out valor))
				decimal.TryParse(texto, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out valor);
			return valor;
		}

		private void PrevisualizarDatos()
		{
			// Returns silently when there is no readable file or no target table.
			if (string.IsNullOrEmpty(ruta_excel) || !File.Exists(ruta_excel) || tablaArticulosImportados == null)
				return;
			try
			{
				tablaArticulosImportados.Clear();
				DataTable hoja = LeerHojaExcel();
				int cont = 0;
				// Math.Max turns an unselected first-row combo (-1) into row 0. Only rows actually
				// added count toward the preview cap, so skipped rows let the preview reach
				// further into the sheet.
				for (int i = Math.Max(cmbFilaPrimerItem.SelectedIndex, 0); hoja != null && i < hoja.Rows.Count && cont < Configuracion.TopePrevisualizacionImportadorArticulos; i++)
				{
					DataRow fila = hoja.Rows[i];
					string codigo = Celda(fila, cmbColCodigo);
					string descripcion = Celda(fila, cmbColDescripcion);
					if (codigo.Length == 0 && descripcion.Length == 0)
						continue;
					tablaArticulosImportados.Rows.Add(codigo, descripcion, Celda(fila, cmbColNombreRubro), Celda(fila, cmbColMarca),
						Celda(fila, cmbColCosto), Celda(fila, cmbColPorcentajeGanancia), Celda(fila, cmbColPrecioVenta));
					cont++;
				}
			}
			catch (Exception exc)
			{
				// Any read error ends the preview with a message, but FormatearGrilla still runs
				// on whatever rows were added.
				MessageBox.Show(exc.Message, "No se puede acceder al archivo.\nEl archivo esta abierto?\n", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			FormatearGrilla();
		}

		/// <summary>
		/// Runs on the worker thread: one article per sheet row from the first data row on,
		/// found by code and updated, or inserted; then tells the progress window it finished.
		/// </summary>
		private void Importar()
		{
			// leidas counts every row visited, so it equals nuevos + actualizados + omitidos
			// unless the sheet itself fails to load.
			int leidas = 0, nuevos = 0, actualizados = 0, omitidos = 0;
			try
			{
				DataTable hoja = LeerHojaExcel();
				int total = hoja == null ? 0 : hoja.Rows.Count;
				for (int i = Math.Max(cmbFilaPrimerItem.SelectedIndex, 0); i < total; i++)
				{
					DataRow fila = hoja.Rows[i];
					leidas++;
					// Shown one-based: row index 4 of a 10-row sheet reads "Importando fila 5 de
					// 10".
					EmitirEstado("Importando fila " + (i + 1).ToString() + " de " + total.ToString());
					try
					{
						if (ImportarFila(fila))
							actualizados++;
						else
							nuevos++;
					}
					catch (OperationCanceledException)
					{
						// Rows skipped on purpose are counted without any message.
						omitidos++;
					}
					catch (Exception ex)
					{
						omitidos++;
						// Other failures also count as omitted, but a message appears only with
						// AbortarTodosLosErrores set; either way the loop goes on to the next row.
						if (Configuracion.AbortarTodosLosErrores)
							Utils.MensajeError("No se pudo importar la fila " + (i + 1).ToString() + ".", ex);
					}
				}
			}
			catch (Exception ex)
			{
				Utils.MensajeError("No se pudo leer el archivo.", ex);
			}
			// Runs even when the file could not be read, so the progress window always learns the
			// task ended before the summary appears.
			lanzarTareaFinalizada();
			MessageBox.Show(string.Concat("Filas leídas: ", leidas, Environment.NewLine, "Artículos nuevos: ", nuevos, Environment.NewLine,
				"Artículos actualizados: ", actualizados, Environment.NewLine, "Filas omitidas: ", omitidos), "Importar artículos", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Returns true when an existing article was updated. Throws OperationCanceledException
		/// for a row that is skipped.
		/// </summary>
		private bool ImportarFila(DataRow fila)
		{
			string codigo = Celda(fila, cmbColCodigo);
			string descripcion = Celda(fila, cmbColDescripcion);
			if (descripcion.Length == 0 && codigo.Length == 0)
				throw new OperationCanceledException();
			// A missing code is seeded from the row's one-based position in the sheet: the seventh
			// row passes "7" to generarVerificarCodigoArticulo.
			if (codigo.Length == 0)
			{
				if (!autogenerar_codigo_ausente)
					throw new OperationCanceledException();
				codigo = generarVerificarCodigoArticulo((fila.Table.Rows.IndexOf(fila) + 1).ToString());
			}

			Articulo articulo = new Articulo(codigo, null, false, false);
			// The article is looked up by code; an Id above 0 means a stored article was found.
			bool existe = articulo.Id > 0;
			// With autogenerar_codigo_repetido, a match is dropped in favour of a blank article
			// under a code derived from the repeated one. The stored article stays untouched, and
			// the row inserts and counts as new.
			if (existe && autogenerar_codigo_repetido)
			{
				articulo = new Articulo { Codigo = generarVerificarCodigoArticulo(codigo) };
				existe = false;
			}
			// In update-only mode, a row that would insert is skipped.
			if (!existe && solo_actualizar_no_insertar)
				throw new OperationCanceledException();
			if (!existe)
				articulo.Codigo = codigo;
			// Empty cells never overwrite stored values; the same rule holds for each numeric
			// field below.
			if (descripcion.Length > 0)
				articulo.Descripcion = descripcion;

			string valor;
			if ((valor = Celda(fila, cmbColCosto)).Length > 0) articulo.Costo_promedio = Numero(valor);
			if ((valor = Celda(fila, cmbColPrecioVenta)).Length > 0) articulo.Precio_venta = Numero(valor);
			if ((valor = Celda(fila, cmbColPorcentajeGanancia)).Length > 0) articulo.Utilidad_Porcentual = Numero(valor);
			// Unlike the sheet fields, the IVA-included flag is always taken from the check box,
			// even for existing articles.
			articulo.Precio_venta_incluye_IVA = chkIVAIncluido.Checked;

			// Moneda: the associated currency for the sheet text, else the default one.
			valor = Celda(fila, cmbColMoneda).ToUpper();
			// Sheet text is upper-cased to match the association keys. The default currency is
			// used only for a new article or one that has no currency yet.
			if (valor.Length > 0 && Monedas_asociadas.ContainsKey(valor))
				articulo.Moneda = Monedas_asociadas[valor];
			else if (!existe || articulo.Moneda == null)
				articulo.Moneda = cmbMoneda.SelectedItem as Moneda;

			// IVA by percentage, else the default one.
			valor = Celda(fila, cmbColPorcentajeIVA);
			// The IVA is matched by exact equality of the parsed percentage against the loaded
			// list.
			IVA iva = valor.Length > 0 ? DatosGenerales.ivas.FirstOrDefault(x => x.Porcentaje == Numero(valor)) : null;
			if (iva != null)
				articulo.Iva = iva;
			else if (!existe || articulo.Iva == null)
				articulo.Iva = cmbIVADefecto.SelectedItem as IVA;

			// Rubro by code, then by name; created when not found.
			string codigoRubro = Celda(fila, cmbColCodigoRubro), nombreRubro = Celda(fila, cmbColNombreRubro);
			if (codigoRubro.Length > 0 || nombreRubro.Length > 0)
			{
				// When both a code and a name are given, only the code is searched.
				RubroArticulo rubro = codigoRubro.Length > 0
					? RubroArticuloNegocio.CargarRubroArticulo(new RubroArticulo { Codigo = codigoRubro }, RubroArticuloNegocio.Cargar.PorCodigo, false)
					: RubroArticuloNegocio.CargarRubroArticulo(new RubroArticulo { Nombre = nombreRubro }, RubroArticuloNegocio.Cargar.PorNombre, false);
				if (rubro.Id <= 0)
				{
					rubro.Codigo = codigoRubro;
					// A new rubro takes the name from the sheet, or its code when the name is
					// empty.
					rubro.Nombre = nombreRubro.Length > 0 ? nombreRubro : codigoRubro;
					rubro = RubroArticuloNegocio.GuardarRubroArticulo(rubro);
				}
				articulo.Rubro = rubro;
			}

			// Marca by code, then by name; created when not found.
			string codigoMarca = Celda(fila, cmbColCodigoMarca), nombreMarca = Celda(fila, cmbColMarca);
			if (codigoMarca.Length > 0 || nombreMarca.Length > 0)
			{
				MarcaArticulo marca = codigoMarca.Length > 0
					? MarcasArticuloNegocio.CargarMarcaArticulo(new MarcaArticulo { Codigo = codigoMarca }, MarcasArticuloNegocio.Cargar.Por_Codigo)
					: MarcasArticuloNegocio.CargarMarcaArticulo(new MarcaArticulo { Nombre = nombreMarca }, MarcasArticuloNegocio.Cargar.Por_NombreMarca);
				if (marca.Id <= 0)
				{
					marca.Codigo = codigoMarca;
					marca.Nombre = nombreMarca.Length > 0 ? nombreMarca : codigoMarca;
					MarcasArticuloNegocio.GuardarMarcaArticulo(marca);
				}
				articulo.Marca = marca;
			}

			// Stock handling: the associated value for the sheet text, else the check box.
			valor = Celda(fila, cmbColControlaStock).ToUpper();
			short asociado;
			// por_cantidad sets Controla_stock to true, and any other associated value sets it to
			// false. Unmatched text or no_controlar falls back to the check box, but only for new
			// articles.
			if (valor.Length > 0 && Manejos_asociados.TryGetValue(valor, out asociado) && asociado != (short)frmAsociarCamposImportacionProductos.Manejo_stock.no_controlar)
				articulo.Controla_stock = asociado == (short)frmAsociarCamposImportacionProductos.Manejo_stock.por_cantidad;
			else if (!existe)
				articulo.Controla_stock = chkControlaStock.Checked;
			if ((valor = Celda(fila, cmbColStockMinimo)).Length > 0) articulo.Stock_minimo = Numero(valor);
			if ((valor = Celda(fila, cmbColStockActual)).Length > 0) articulo.Stock_actual = Numero(valor);

			if ((valor = Celda(fila, cmbColImpInternos)).Length > 0) articulo.Imp_internos_monto = Numero(valor);
			valor = Celda(fila, cmbColImpInternosTipo).ToUpper();
			// Same scheme as stock handling: only porcentaje marks the internal tax as a
			// percentage.
			if (valor.Length > 0 && Tipos_Imp_Internos_asociados.TryGetValue(valor, out asociado) && asociado != (short)frmAsociarCamposImportacionProductos.Tipo_impuesto_interno.no_controlar)
				articulo.Imp_internos_es_porcentual = asociado == (short)frmAsociarCamposImportacionProductos.Tipo_impuesto_interno.porcentaje;
			else if (!existe)
				articulo.Imp_internos_es_porcentual = chkImpInternosPorcentual.Checked;

			valor = Celda(fila, cmbColPesable).ToUpper();
			if (valor.Length > 0 && Indi_Pesables_asociados.TryGetValue(valor, out asociado) && asociado != (short)frmAsociarCamposImportacionProductos.Indicador_Pesable.no_controlar)
				articulo.Es_pesable = asociado == (short)frmAsociarCamposImportacionProductos.Indicador_Pesable.pesable;
			else if (!existe)
				articulo.Es_pesable = chkEsPesable.Checked;
			if ((valor = Celda(fila, cmbColCodigoPLU)).Length > 0) articulo.Codigo_plu = valor;
			if ((valor = Celda(fila, cmbColPesoUnitario)).Length > 0) articulo.Peso = Numero(valor);

			// The barcode steps below read articulo.Id, so they follow the save.
			ArticuloNegocio.GuardarArticulo(articulo);

			// Barcode from the sheet, or generated when asked and the article has none.
			string barras = Celda(fila, cmbColCodBarras);
			if (barras.Length == 0 && autogenerar_barras_ausente
				&& CodigoBarrasArticuloNegocio.CargarCodigosBarraArticulo(CodigoBarrasArticuloNegocio.Cargar.ConArticulo, articulo.Id).Count == 0)
				barras = ArticuloNegocio.GenerarCodigoBarras(articulo);
			// The barcode is stored only when no barcode record with that code is found.
			if (barras.Length > 0 && new CodigoBarrasArticulo(barras, false).Id <= 0)
				CodigoBarrasArticuloNegocio.GuardarCodigoBarra(articulo.Id, new CodigoBarrasArticulo { Codigo = barras });
			return existe;
		}
		#endregion

		#region Delegados
		public delegate void DelegadoNuevoEstado(string estado);

		public delegate void DelegadoTareaFinalizada(object sender);
		#endregion
	}
}
