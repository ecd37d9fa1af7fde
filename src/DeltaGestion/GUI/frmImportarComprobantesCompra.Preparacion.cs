/*
 * Prepares the purchase-voucher import form each time it is shown. It builds an empty preview
 * table of string columns and loads two lookups from configuration: one maps upper-cased keys to
 * document types and the other to sale conditions. It then fills the default type, letter,
 * sale-condition and file-path combos and restores the saved choices. All of this happens between
 * removing and restoring the combo event subscriptions. FormatearGrilla later styles the preview
 * grid by matching its column names to the Translations headings used when the table was built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using ExcelDataReader;
using System.Data.Odbc;

namespace DeltaGestion.GUI
{
	public partial class frmImportarComprobantesCompra : FormEx
	{
		private void PrepararFormulario()
		{
			// Paired with suscribirEventosCombo at the end of this method; every programmatic
			// selection below happens between the two calls.
			this.desuscribirEventosCombo();
			// A fresh table replaces any earlier one on each call. Its column names are the
			// Translations strings that FormatearGrilla matches on, so both must use the same
			// values.
			this.tablaComprobantesImportados = new DataTable();
			DataColumn columnaPuntoVenta = new DataColumn(Translations.PuntoVenta, typeof(string));
			DataColumn columnaNumero = new DataColumn(Translations.Numero, typeof(string));
			DataColumn columnaTipo = new DataColumn(Translations.Tipo, typeof(string));
			DataColumn columnaLetra = new DataColumn(Translations.Letra, typeof(string));
			DataColumn columnaTotal = new DataColumn(Translations.Total, typeof(string));
			DataColumn columnaDescuento = new DataColumn(Translations.Descuento, typeof(string));
			DataColumn columnaCancelado = new DataColumn(Translations.Cancelado, typeof(string));
			this.tablaComprobantesImportados.Columns.Add(columnaPuntoVenta);
			this.tablaComprobantesImportados.Columns.Add(columnaNumero);
			this.tablaComprobantesImportados.Columns.Add(columnaTipo);
			this.tablaComprobantesImportados.Columns.Add(columnaLetra);
			this.tablaComprobantesImportados.Columns.Add(columnaTotal);
			this.tablaComprobantesImportados.Columns.Add(columnaDescuento);
			this.tablaComprobantesImportados.Columns.Add(columnaCancelado);
			try
			{
				// Values that do not parse as short are skipped. Keys are upper-cased, so "fa" and
				// "FA" collapse into one entry and the later one wins. Any exception quietly ends
				// the loop and keeps the entries already added.
				foreach (string clave in Configuracion.AsociacionImportacionComprobantesCompraTiposDocumento.Keys)
				{
					short tipoDocum = 0;
					if (short.TryParse(Configuracion.AsociacionImportacionComprobantesCompraTiposDocumento[clave], out tipoDocum))
					{
						this.Tipos_documento_asociados[clave.ToUpper()] = (Documento.TipoDocum)tipoDocum;
					}
				}
			}
			catch
			{
			}
			try
			{
				foreach (string clave in Configuracion.AsociacionImportacionComprobantesCompraCondicionesVenta.Keys)
				{
					short idCondicion = 0;
					// Only positive ids are kept; a value of "0" or "-3" is ignored.
					if (short.TryParse(Configuracion.AsociacionImportacionComprobantesCompraCondicionesVenta[clave], out idCondicion) && idCondicion > 0)
					{
						this.Condiciones_asociadas[clave.ToUpper()] = new CondicionVenta(idCondicion);
					}
				}
			}
			catch
			{
			}
			this.prepararControles();
			Application.DoEvents();
			this.EmisorDiscriminaIVA = Negocio.DocumentoNegocio.puedoDiscriminarIVA(Configuracion.Parametros.Inscripcion == Inscripcion.RESPONSABLE_INSCRIPTO, Caja.CAI_TRABAJO);
			// The omitted types are derived from tipos_documento_aceptados and passed to
			// ObtenerTiposDocumento to build the type combo's list.
			List<Documento.TipoDocum> tiposOmitidos = Negocio.DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(this.tipos_documento_aceptados);
			this.cmbRutaArchivo.AgregarItems(Configuracion.RutasExcelComprobantesCompra);
			this.cmbTipoDefecto.AgregarItems(Negocio.DocumentoNegocio.ObtenerTiposDocumento(tiposOmitidos, false, false).ToList<KeyValuePair<Documento.TipoDocum, string>>());
			this.cmbTipoDefecto.SeleccionarPrimerItem();
			this.cmbTipoDefecto.EvitarSeleccionar(new object[]
			{
				Documento.TipoDocum.Otro,
				Documento.TipoDocum.Recibo
			});
			List<string> letras = new List<string>();
			letras.Add("A");
			letras.Add("B");
			letras.Add("C");
			letras.Add("X");
			// For a NO_ALCANZADO company the letter combo offers only B, C and X.
			if (Configuracion.Parametros.Inscripcion == Inscripcion.NO_ALCANZADO)
			{
				letras.Remove("A");
			}
			this.cmbLetraDefecto.AgregarItems(letras);
			// If the configured letter cannot be selected, the error is logged and setup
			// continues.
			try
			{
				this.cmbLetraDefecto.SeleccionarItem(Configuracion.LetraComprobanteCompraDefecto);
			}
			catch
			{
				Logger.EscribirEnLog(this);
			}
			this.cmbCondicionVentaDefecto.AgregarItems(DatosGenerales.condiciones_venta);
			this.cmbCondicionVentaDefecto.SeleccionarPrimerItem();
			this.cmbCondicionVentaDefecto.EvitarSeleccionar(new object[]
			{
				1
			});
			// Index 1 is the second entry; a list with a single item keeps the first-item
			// selection made above.
			if (this.cmbCondicionVentaDefecto.Items.Count > 1)
			{
				this.cmbCondicionVentaDefecto.SelectedIndex = 1;
			}
			this.chkIVAIncluido.Checked = Configuracion.ExcelComprobantesCompraIncluyeIVA;
			this.chkComprobantesSinDeuda.Checked = Configuracion.ExcelComprobantesCompraSinDeuda;
			// A saved path takes precedence; otherwise the second item is chosen when at least two
			// exist.
			if (!string.IsNullOrEmpty(Configuracion.RutaExcelComprobantesCompra))
			{
				this.cmbRutaArchivo.SelectedItem = Configuracion.RutaExcelComprobantesCompra;
			}
			else if (this.cmbRutaArchivo.Items.Count > 1)
			{
				this.cmbRutaArchivo.SelectedIndex = 1;
			}
			// These saved indexes override the selections made earlier, including the letter and
			// the index-1 condition. An index of Items.Count or more, or one below -1, makes
			// ComboBox throw, and the combo falls back to the first item. An index of -1 is
			// accepted and leaves the combo empty.
			try
			{
				this.cmbTipoDefecto.SelectedIndex = Configuracion.IndexComprobantesCompraTipo;
			}
			catch
			{
				if (this.cmbTipoDefecto.Items.Count > 0)
				{
					this.cmbTipoDefecto.SelectedIndex = 0;
				}
			}
			try
			{
				this.cmbLetraDefecto.SelectedIndex = Configuracion.IndexComprobantesCompraLetra;
			}
			catch
			{
				if (this.cmbLetraDefecto.Items.Count > 0)
				{
					this.cmbLetraDefecto.SelectedIndex = 0;
				}
			}
			try
			{
				this.cmbCondicionVentaDefecto.SelectedIndex = Configuracion.IndexComprobantesCompraCondVenta;
			}
			catch
			{
				if (this.cmbCondicionVentaDefecto.Items.Count > 0)
				{
					this.cmbCondicionVentaDefecto.SelectedIndex = 0;
				}
			}
			this.suscribirEventosCombo();
		}

		/// <summary>
		/// DoEvents lets the form finish painting before the setup runs. RefrescarRuta is called
		/// after PrepararFormulario, once cmbRutaArchivo has its items and selection.
		/// </summary>
		private void frmImportarComprobantesCompra_Shown(object sender, EventArgs e)
		{
			Application.DoEvents();
			this.PrepararFormulario();
			this.RefrescarRuta();
		}

		/// <summary>
		/// Binds tablaComprobantesImportados to the grid, then styles each column whose name
		/// matches a heading from PrepararFormulario. Every matched column is read-only; any other
		/// column keeps the defaults from PrepararGrilla.
		/// </summary>
		private void FormatearGrilla()
		{
			GUIs.PrepararGrilla(this.dgvPrevisualizacion, this.tablaComprobantesImportados);
			FrameworkUIPropiedades.setAutoSizeColumnsMode(this.dgvPrevisualizacion, true);
			foreach (DataGridViewColumn dataGridViewColumn in this.dgvPrevisualizacion.Columns)
			{
				string nombre = dataGridViewColumn.Name;
				if (nombre == null)
				{
					continue;
				}
				if (nombre == Translations.PuntoVenta)
				{
					dataGridViewColumn.HeaderText = Translations.PuntoVenta;
					dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					dataGridViewColumn.ReadOnly = true;
					// The "0000" format is meant to show a point of sale such as 5 as 0005.
					dataGridViewColumn.DefaultCellStyle.Format = "0000";
				}
				else if (nombre == Translations.Numero)
				{
					dataGridViewColumn.HeaderText = Translations.Numero;
					dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					dataGridViewColumn.ReadOnly = true;
				}
				else if (nombre == Translations.Tipo)
				{
					dataGridViewColumn.HeaderText = Translations.Tipo;
					dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					dataGridViewColumn.ReadOnly = true;
				}
				else if (nombre == Translations.Letra)
				{
					dataGridViewColumn.HeaderText = Translations.Letra;
					dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					dataGridViewColumn.ReadOnly = true;
				}
				else if (nombre == Translations.Total)
				{
					dataGridViewColumn.HeaderText = Translations.Total;
					// Total and Cancelado share the company numeric format and right alignment;
					// Descuento instead uses the percentage format and is centred.
					dataGridViewColumn.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
					dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					dataGridViewColumn.ReadOnly = true;
				}
				else if (nombre == Translations.Descuento)
				{
					dataGridViewColumn.HeaderText = Translations.Descuento;
					dataGridViewColumn.DefaultCellStyle.Format = Configuracion.FormatoPorcentual;
					dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					dataGridViewColumn.ReadOnly = true;
				}
				else if (nombre == Translations.Cancelado)
				{
					dataGridViewColumn.HeaderText = Translations.Cancelado;
					dataGridViewColumn.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
					dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					dataGridViewColumn.ReadOnly = true;
				}
			}
		}
	}
}
