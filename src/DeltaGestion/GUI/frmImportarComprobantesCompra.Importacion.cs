using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using ExcelDataReader;

namespace DeltaGestion.GUI
{
    public partial class frmImportarComprobantesCompra : FormEx
    {
        // Preview columns, in the order of the column combos.
        private const string COL_CODIGO = "Código proveedor";
        private const string COL_CUIT = "CUIT proveedor";
        private const string COL_CONDICION = "Condición de venta";
        private const string COL_TIPO = "Tipo";
        private const string COL_LETRA = "Letra";
        private const string COL_PTO_VENTA = "Punto de venta";
        private const string COL_NUMERO = "Número";
        private const string COL_FECHA = "Fecha";
        private const string COL_FECHA_IMPUTACION = "Fecha imputación";
        private const string COL_VENCIMIENTO = "Vencimiento";
        private const string COL_NO_GRAVADO = "No gravado";
        private const string COL_GRAVADO_105 = "Gravado 10,5%";
        private const string COL_GRAVADO_21 = "Gravado 21%";
        private const string COL_GRAVADO_27 = "Gravado 27%";
        private const string COL_PERCEPCIONES = "Percepciones";
        private const string COL_OTROS_IMPUESTOS = "Otros impuestos";
        private const string COL_DESCUENTO = "Descuento";
        private const string COL_TOTAL = "Total";
        private const string COL_CANCELADO = "Cancelado";
        private const string COL_PENDIENTE = "Pendiente";

        /// <summary>
        /// Pairs each preview column title with the combo that picks its sheet column. The combo's
        /// SelectedIndex is used as the sheet column index. A new list is built on every call.
        /// </summary>
        private List<KeyValuePair<string, ComboBox>> ColumnasMapeadas()
        {
            return new List<KeyValuePair<string, ComboBox>>
            {
                new KeyValuePair<string, ComboBox>(COL_CODIGO, cmbColCodigoProveedor),
                new KeyValuePair<string, ComboBox>(COL_CUIT, cmbColCuitProveedor),
                new KeyValuePair<string, ComboBox>(COL_CONDICION, cmbColCondicionVenta),
                new KeyValuePair<string, ComboBox>(COL_TIPO, cmbColTipoCbte),
                new KeyValuePair<string, ComboBox>(COL_LETRA, cmbColLetraCbte),
                new KeyValuePair<string, ComboBox>(COL_PTO_VENTA, cmbColPtoVenta),
                new KeyValuePair<string, ComboBox>(COL_NUMERO, cmbColNumeroComprobante),
                new KeyValuePair<string, ComboBox>(COL_FECHA, cmbColFechaComprobante),
                new KeyValuePair<string, ComboBox>(COL_FECHA_IMPUTACION, cmbColFechaImputacion),
                new KeyValuePair<string, ComboBox>(COL_VENCIMIENTO, cmbColFechaVencimiento),
                new KeyValuePair<string, ComboBox>(COL_NO_GRAVADO, cmbColNoGravado),
                new KeyValuePair<string, ComboBox>(COL_GRAVADO_105, cmbColGravado105),
                new KeyValuePair<string, ComboBox>(COL_GRAVADO_21, cmbColGravado21),
                new KeyValuePair<string, ComboBox>(COL_GRAVADO_27, cmbColGravado27),
                new KeyValuePair<string, ComboBox>(COL_PERCEPCIONES, cmbColPercepciones),
                new KeyValuePair<string, ComboBox>(COL_OTROS_IMPUESTOS, cmbColOtrosImpuestos),
                new KeyValuePair<string, ComboBox>(COL_DESCUENTO, cmbColDescuento),
                new KeyValuePair<string, ComboBox>(COL_TOTAL, cmbColTotal),
                new KeyValuePair<string, ComboBox>(COL_CANCELADO, cmbColCancelado),
                new KeyValuePair<string, ComboBox>(COL_PENDIENTE, cmbColPendiente),
            };
        }

        /// <summary>
        /// Reads the first sheet of the selected workbook (kept in exDS until the path changes) and
        /// fills the preview with the mapped columns, from the selected first row on.
        /// </summary>
        private void PrevisualizarDatos()
        {
            // Without the table made in PrepararFormulario there is nowhere to put rows, so
            // nothing is previewed.
            if (tablaComprobantesImportados == null) { return; }
            if (string.IsNullOrEmpty(ruta_excel) || !File.Exists(ruta_excel))
            {
                // A blank or missing path empties the grid so rows of an earlier file are not left
                // showing. exDS is not cleared here.
                dgvPrevisualizacion.DataSource = null;
                return;
            }
            try
            {
                // The sheet is read only while exDS is null. Later previews reuse it, so remapping
                // combos or changing the first row does not reopen the file.
                if (exDS == null)
                {
                    // FileShare.ReadWrite lets the workbook be read while another program still
                    // has it open for writing.
                    using (FileStream fileStream = File.Open(ruta_excel, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (IExcelDataReader excelReader = ExcelReaderFactory.CreateReader(fileStream))
                    {
                        // First sheet only, every cell as read.
                        DataTable hojaLeida = new DataTable();
                        while (excelReader.Read())
                        {
                            // Rows may report different widths. Columns are added as wider rows
                            // appear, and earlier rows hold DBNull in those new columns.
                            while (hojaLeida.Columns.Count < excelReader.FieldCount) { hojaLeida.Columns.Add(); }
                            DataRow filaLeida = hojaLeida.NewRow();
                            // Empty cells come back as null and are stored as DBNull. Columns
                            // added with a bare Add() are string columns.
                            for (int c = 0; c < excelReader.FieldCount; c++) { filaLeida[c] = excelReader.GetValue(c) ?? DBNull.Value; }
                            hojaLeida.Rows.Add(filaLeida);
                        }
                        exDS = new DataSet();
                        exDS.Tables.Add(hojaLeida);
                    }
                }

                List<KeyValuePair<string, ComboBox>> columnas = ColumnasMapeadas();
                foreach (KeyValuePair<string, ComboBox> columna in columnas)
                {
                    // Titles already present are not added again, so repeated previews keep one
                    // column per mapped field next to the columns made in PrepararFormulario.
                    if (!tablaComprobantesImportados.Columns.Contains(columna.Key))
                    {
                        tablaComprobantesImportados.Columns.Add(columna.Key, typeof(string));
                    }
                }
                tablaComprobantesImportados.Rows.Clear();

                if (exDS.Tables.Count > 0)
                {
                    DataTable hoja = exDS.Tables[0];
                    // The first-row combo's index is a sheet row index. With nothing selected
                    // (-1), reading starts at row 0.
                    for (int fila = Math.Max(0, cmbFilaPrimerItem.SelectedIndex); fila < hoja.Rows.Count; fila++)
                    {
                        DataRow nueva = tablaComprobantesImportados.NewRow();
                        bool tieneDatos = false;
                        foreach (KeyValuePair<string, ComboBox> columna in columnas)
                        {
                            int indice = columna.Value.SelectedIndex;
                            // An index at or past NoAplicaIndex means the field is not mapped, and
                            // an index past the sheet width is skipped. Either way the cell stays
                            // DBNull, which Texto and Importe read as empty or 0.
                            if (indice >= 0 && indice < NoAplicaIndex && indice < hoja.Columns.Count)
                            {
                                // Convert.ToString turns DBNull into an empty string, so blank
                                // cells count as no data.
                                string valor = Convert.ToString(hoja.Rows[fila][indice]).Trim();
                                nueva[columna.Key] = valor;
                                tieneDatos |= valor.Length > 0;
                            }
                        }
                        // A row whose mapped cells are all blank is dropped, so empty rows at the
                        // end of a sheet never become documents.
                        if (tieneDatos) { tablaComprobantesImportados.Rows.Add(nueva); }
                    }
                }

                dgvPrevisualizacion.DataSource = tablaComprobantesImportados;
                FormatearGrilla();
            }
            catch (Exception ex)
            {
                // Clearing exDS makes the next preview reopen the file instead of reusing an
                // earlier read.
                exDS = null;
                dgvPrevisualizacion.DataSource = null;
                MessageBox.Show(this, ex.Message, "Archivo Excel", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// A missing column or text that does not parse gives 0. Parsing uses the current culture,
        /// so decimal and thousands separators follow the machine settings.
        /// </summary>
        private static decimal Importe(DataRow fila, string columna)
        {
            decimal valor = 0;
            if (fila.Table.Columns.Contains(columna)) { decimal.TryParse(Convert.ToString(fila[columna]), out valor); }
            return valor;
        }

        private static string Texto(DataRow fila, string columna)
        {
            return fila.Table.Columns.Contains(columna) ? Convert.ToString(fila[columna]).Trim() : string.Empty;
        }

        /// <summary>
        /// Saves one purchase document per preview row. Runs on the worker thread started by
        /// btnImportar_Click and reports through EmitirEstado / lanzarTareaFinalizada.
        /// </summary>
        private void Importar()
        {
            int importados = 0;
            string errores = string.Empty;
            try
            {
                // A null table imports nothing.
                DataRow[] filas = tablaComprobantesImportados == null ? new DataRow[0] : tablaComprobantesImportados.Select();
                Documento.TipoDocum tipo_defecto = Documento.TipoDocum.Factura;
                string letra_defecto = "A";
                CondicionVenta condicion_defecto = null;
                bool iva_incluido = false, sin_deuda = false;
                // The worker thread reads no controls directly, so the options are read once
                // through Invoke. If nothing is chosen the defaults stay: Factura, letter "A" and
                // no condition.
                this.Invoke((MethodInvoker)delegate
                {
                    if (cmbTipoDefecto.SelectedValue is Documento.TipoDocum) { tipo_defecto = (Documento.TipoDocum)cmbTipoDefecto.SelectedValue; }
                    if (cmbLetraDefecto.SelectedItem != null) { letra_defecto = cmbLetraDefecto.SelectedItem.ToString(); }
                    condicion_defecto = cmbCondicionVentaDefecto.SelectedItem as CondicionVenta;
                    iva_incluido = chkIVAIncluido.Checked;
                    sin_deuda = chkComprobantesSinDeuda.Checked;
                });

                for (int i = 0; i < filas.Length; i++)
                {
                    DataRow fila = filas[i];
                    EmitirEstado(string.Format("Importando comprobante {0} de {1}...", i + 1, filas.Length));
                    try
                    {
                        Entidad proveedor = null;
                        string codigo = Texto(fila, COL_CODIGO);
                        long cuit = 0;
                        // The provider code is tried first. The CUIT is tried only when there is
                        // no code or the code found no provider (Id <= 0). Dashes are removed, so
                        // "20-12345678-9" is read as 20123456789.
                        if (!string.IsNullOrEmpty(codigo)) { proveedor = new Entidad(codigo); }
                        if ((proveedor == null || proveedor.Id <= 0) && long.TryParse(Texto(fila, COL_CUIT).Replace("-", string.Empty), out cuit) && cuit > 0)
                        {
                            proveedor = new Entidad(cuit, false, true, true, true, true);
                        }
                        if (proveedor == null || proveedor.Id <= 0)
                        {
                            // Row numbers in messages count preview rows from 1, not sheet rows,
                            // because rows above the first item and blank rows were already
                            // dropped.
                            errores += string.Format("Fila {0}: no se encontró el proveedor.{1}", i + 1, Environment.NewLine);
                            continue;
                        }

                        Documento.TipoDocum tipo = tipo_defecto;
                        Documento.TipoDocum tipo_asociado;
                        // The cell is upper-cased because PrepararFormulario stores the keys
                        // upper-cased. A blank or unknown type keeps the default.
                        if (Tipos_documento_asociados.TryGetValue(Texto(fila, COL_TIPO).ToUpper(), out tipo_asociado)) { tipo = tipo_asociado; }
                        // A type that comes from the mapping is still checked against the accepted
                        // types.
                        if (!tipos_documento_aceptados.Contains(tipo))
                        {
                            errores += string.Format("Fila {0}: tipo de comprobante no aceptado.{1}", i + 1, Environment.NewLine);
                            continue;
                        }

                        short punto_venta = 0;
                        int numero = 0;
                        // A point of sale that does not parse, including any value above 32767,
                        // stays 0 and is not rejected. Only the number is checked.
                        short.TryParse(Texto(fila, COL_PTO_VENTA), out punto_venta);
                        int.TryParse(Texto(fila, COL_NUMERO), out numero);
                        // Blank, non-numeric, zero and negative numbers all end here, as do values
                        // too large for int.
                        if (numero <= 0)
                        {
                            errores += string.Format("Fila {0}: número de comprobante inválido.{1}", i + 1, Environment.NewLine);
                            continue;
                        }

                        Documento documento = new Documento(tipo, false);
                        documento.Entidad = proveedor;
                        documento.Entidad_cuit = proveedor.Cuit;
                        documento.Entidad_rsocial = Utils.FormatearRSocial(proveedor.Rsocial);
                        documento.SetPunto_venta_numero_fixed(punto_venta);
                        documento.Impreso = numero;
                        string letra = Texto(fila, COL_LETRA).ToUpper();
                        // A blank letter takes the default. Any other text is used upper-cased as
                        // given, without checking it against the letter list.
                        documento.Letra = string.IsNullOrEmpty(letra) ? letra_defecto : letra;

                        DateTime fecha;
                        // Fecha is set first because the next two dates fall back to it. Dates
                        // parse with the current culture, and an unreadable date becomes today.
                        documento.Fecha = DateTime.TryParse(Texto(fila, COL_FECHA), out fecha) ? fecha.Date : DateTime.Today;
                        documento.Fecha_imputacion = DateTime.TryParse(Texto(fila, COL_FECHA_IMPUTACION), out fecha) ? fecha.Date : documento.Fecha;
                        documento.Vencimiento = DateTime.TryParse(Texto(fila, COL_VENCIMIENTO), out fecha) ? fecha.Date : documento.Fecha;

                        CondicionVenta condicion;
                        // An unknown condition uses the default. If that is null too,
                        // Condicion_venta is not assigned.
                        if (!Condiciones_asociadas.TryGetValue(Texto(fila, COL_CONDICION).ToUpper(), out condicion)) { condicion = condicion_defecto; }
                        if (condicion != null) { documento.Condicion_venta = condicion.Nombre; }

                        // Taxed amounts per rate; when they include VAT the net part is taken out.
                        documento.Items = new List<DocumentoItem>();
                        documento.Ivas = new List<IVA>();
                        // tasas and columnas_gravado are matched by position, so a new rate needs
                        // an entry at the same index in both.
                        decimal[] tasas = { 10.5m, 21m, 27m };
                        string[] columnas_gravado = { COL_GRAVADO_105, COL_GRAVADO_21, COL_GRAVADO_27 };
                        for (int t = 0; t < tasas.Length; t++)
                        {
                            decimal importe = Importe(fila, columnas_gravado[t]);
                            // A zero, blank or unreadable amount skips the rate, with no item and
                            // no VAT line.
                            if (importe == 0) { continue; }
                            // With VAT included, 1210 at 21% gives neto 1210 * 100 / 121 = 1000
                            // and iva 210. Without it, 1210 is the net and iva is 254.10. Both are
                            // rounded to Decimales_n places.
                            decimal neto = iva_incluido ? Utils.redondear(importe * 100 / (100 + tasas[t]), Configuracion.Parametros.Decimales_n, false) : importe;
                            decimal iva = Utils.redondear(neto * tasas[t] / 100, Configuracion.Parametros.Decimales_n, false);
                            documento.Gravado += neto;
                            documento.Iva += iva;
                            // The rate is matched by exact Porcentaje. When none matches, the
                            // amounts still count but nothing is added to Ivas.
                            IVA alicuota = DatosGenerales.ivas.FirstOrDefault(x => x.Porcentaje == tasas[t]);
                            if (alicuota != null) { documento.Ivas.Add(alicuota); }
                            documento.Items.Add(new DocumentoItem { Cantidad = 1, Descripcion = "Gravado " + tasas[t].ToString("0.##") + "%", Precio_unitario = neto, IVA = tasas[t], IVA_Valor = iva, Total = neto });
                        }
                        documento.No_gravado = Importe(fila, COL_NO_GRAVADO);
                        if (documento.No_gravado != 0)
                        {
                            documento.Items.Add(new DocumentoItem { Cantidad = 1, Descripcion = "No gravado", Precio_unitario = documento.No_gravado, Total = documento.No_gravado });
                        }
                        documento.Iva_discriminado = EmisorDiscriminaIVA && proveedor.Iva_discriminado;
                        documento.Percepciones = Importe(fila, COL_PERCEPCIONES);
                        documento.Impuestos_internos = Importe(fila, COL_OTROS_IMPUESTOS);
                        documento.Descuento = Importe(fila, COL_DESCUENTO);
                        // The subtotal is net plus untaxed only. Discount and taxes enter only the
                        // computed total.
                        documento.Subtotal = documento.Gravado + documento.No_gravado;
                        documento.Total = Importe(fila, COL_TOTAL);
                        // A total from the sheet is kept even if it does not match its parts. Only
                        // 0, which includes blank or unreadable cells, is recomputed: 1000 - 50 +
                        // 210 + 30 + 0 gives 1190.
                        if (documento.Total == 0)
                        {
                            documento.Total = documento.Subtotal - documento.Descuento + documento.Iva + documento.Percepciones + documento.Impuestos_internos;
                        }

                        // Precedence: the no-debt option forces 0, then a non-blank Pendiente cell
                        // (unreadable gives 0), then total minus Cancelado.
                        if (sin_deuda)
                        {
                            documento.Pendiente = 0;
                        }
                        else if (fila.Table.Columns.Contains(COL_PENDIENTE) && Texto(fila, COL_PENDIENTE).Length > 0)
                        {
                            documento.Pendiente = Importe(fila, COL_PENDIENTE);
                        }
                        else
                        {
                            // A total of 1190 with 190 cancelled leaves 1000 pending.
                            documento.Pendiente = documento.Total - Importe(fila, COL_CANCELADO);
                        }
                        documento.Carga_manual = true;

                        DocumentoNegocio.GuardarDocumento(documento, false);
                        // An Id above 0 after saving counts as success. Anything else is reported
                        // as not saved.
                        if (documento.Id > 0)
                        {
                            importados++;
                        }
                        else
                        {
                            errores += string.Format("Fila {0}: no se pudo guardar el comprobante.{1}", i + 1, Environment.NewLine);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one row is recorded and the loop goes on. Rows saved before
                        // it stay saved.
                        errores += string.Format("Fila {0}: {1}{2}", i + 1, ex.Message, Environment.NewLine);
                    }
                }
            }
            catch (Exception ex)
            {
                errores += ex.Message + Environment.NewLine;
            }

            // Both catches absorb errors, so this is reached on every run, before the messages are
            // shown.
            lanzarTareaFinalizada();
            this.Invoke((MethodInvoker)delegate
            {
                if (!string.IsNullOrEmpty(errores))
                {
                    MessageBox.Show(this, errores, "Mensajes de Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                MessageBox.Show(this, "Comprobantes importados: " + importados, "Importar comprobantes", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The preview is kept when nothing was imported, so the same file and mapping can
                // be tried again.
                if (importados > 0) { ResetPreview(); }
            });
        }
    }
}
