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
			this.desuscribirEventosCombo();
			this.tablaComprobantesImportados = new DataTable();
			DataColumn column = new DataColumn(Translations.PuntoVenta, typeof(string));
			DataColumn column2 = new DataColumn(Translations.number, typeof(string));
			DataColumn column3 = new DataColumn(Translations.Type, typeof(string));
			DataColumn column4 = new DataColumn(Translations.Letter, typeof(string));
			DataColumn column5 = new DataColumn(Translations.ImporteTotalDedebe, typeof(string));
			DataColumn column6 = new DataColumn(Translations.PorcentajeDesdecuentoComprobanteOrigen, typeof(string));
			DataColumn column7 = new DataColumn(Translations.CancelorDesde, typeof(string));
			this.tablaComprobantesImportados.Columns.Add(column);
			this.tablaComprobantesImportados.Columns.Add(column2);
			this.tablaComprobantesImportados.Columns.Add(column3);
			this.tablaComprobantesImportados.Columns.Add(column4);
			this.tablaComprobantesImportados.Columns.Add(column5);
			this.tablaComprobantesImportados.Columns.Add(column6);
			this.tablaComprobantesImportados.Columns.Add(column7);
			try
			{
				foreach (string text in Configuracion.AsociacionImportacionComprobantesCompraTiposDocumento.Keys)
				{
					short num = 0;
					if (short.TryParse(Configuracion.AsociacionImportacionComprobantesCompraTiposDocumento[text], out num))
					{
						this.Tipos_documento_asociados[text.ToUpper()] = (Documento.TipoDocum)num;
					}
				}
			}
			catch
			{
			}
			try
			{
				foreach (string text2 in Configuracion.AsociacionImportacionComprobantesCompraCondicionesVenta.Keys)
				{
					short num2 = 0;
					if (short.TryParse(Configuracion.AsociacionImportacionComprobantesCompraCondicionesVenta[text2], out num2) && num2 > 0)
					{
						this.Condiciones_asociadas[text2.ToUpper()] = new CondicionVenta(num2);
					}
				}
			}
			catch
			{
			}
			this.prepararControles();
			Application.DoEvents();
			this.EmisorDiscriminaIVA = Negocio.DocumentoNegocio.puedoDiscriminarIVA(Configuracion.Parametros.Inscripcion == Inscripcion.RESPONSABLE_INSCRIPTO, Caja.CAI_TRABAJO);
			List<Documento.TipoDocum> list = Negocio.DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(this.tipos_documento_aceptados);
			this.cmbRutaArchivo.AgregarItems(Configuracion.RutasExcelComprobantesCompra);
			this.cmbTipoDefecto.AgregarItems(Negocio.DocumentoNegocio.ObtenerTiposDocumento(list, false, false).ToList<KeyValuePair<Documento.TipoDocum, string>>());
			this.cmbTipoDefecto.SeleccionarPrimerItem();
			this.cmbTipoDefecto.EvitarSeleccionar(new object[]
			{
				Documento.TipoDocum.Otro,
				Documento.TipoDocum.Recibo
			});
			List<string> list2 = new List<string>();
			list2.Add("A");
			list2.Add("B");
			list2.Add("C");
			list2.Add("X");
			List<string> range = list2;
			if (Configuracion.Parametros.Inscripcion == Inscripcion.NO_ALCANZADO)
			{
				range.Remove("A");
			}
			this.cmbLetraDefecto.AgregarItems(range);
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
			if (this.cmbCondicionVentaDefecto.Items.Count > 1)
			{
				this.cmbCondicionVentaDefecto.SelectedIndex = 1;
			}
			this.chkIVAIncluido.Checked = Configuracion.ExcelComprobantesCompraIncluyeIVA;
			this.chkComprobantesSinDeuda.Checked = Configuracion.ExcelComprobantesCompraSinDeuda;
			if (!string.IsNullOrEmpty(Configuracion.RutaExcelComprobantesCompra))
			{
				this.cmbRutaArchivo.SelectedItem = Configuracion.RutaExcelComprobantesCompra;
			}
			else if (this.cmbRutaArchivo.Items.Count > 1)
			{
				this.cmbRutaArchivo.SelectedIndex = 1;
			}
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

		private void frmImportarComprobantesCompra_Shown(object sender, EventArgs e)
		{
			Application.DoEvents();
			this.PrepararFormulario();
			this.RefrescarRuta();
		}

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
					dataGridViewColumn.DefaultCellStyle.Format = "0000";
				}
				else if (nombre == Translations.number)
				{
					dataGridViewColumn.HeaderText = Translations.number;
					dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					dataGridViewColumn.ReadOnly = true;
				}
				else if (nombre == Translations.Type)
				{
					dataGridViewColumn.HeaderText = Translations.Type;
					dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					dataGridViewColumn.ReadOnly = true;
				}
				else if (nombre == Translations.Letter)
				{
					dataGridViewColumn.HeaderText = Translations.Letter;
					dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					dataGridViewColumn.ReadOnly = true;
				}
				else if (nombre == Translations.ImporteTotalDedebe)
				{
					dataGridViewColumn.HeaderText = Translations.ImporteTotalDedebe;
					dataGridViewColumn.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
					dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					dataGridViewColumn.ReadOnly = true;
				}
				else if (nombre == Translations.PorcentajeDesdecuentoComprobanteOrigen)
				{
					dataGridViewColumn.HeaderText = Translations.PorcentajeDesdecuentoComprobanteOrigen;
					dataGridViewColumn.DefaultCellStyle.Format = Configuracion.FormatoPorcentual;
					dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					dataGridViewColumn.ReadOnly = true;
				}
				else if (nombre == Translations.CancelorDesde)
				{
					dataGridViewColumn.HeaderText = Translations.CancelorDesde;
					dataGridViewColumn.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
					dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					dataGridViewColumn.ReadOnly = true;
				}
			}
		}
	}
}
