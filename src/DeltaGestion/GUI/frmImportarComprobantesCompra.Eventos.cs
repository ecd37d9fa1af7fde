/*
 * Event handlers for a form that imports purchase vouchers from an Excel sheet. Every column combo
 * shares one handler, which stores its selected index in Configuracion and, depending on two
 * flags, saves settings and refreshes the preview. Changing the path text updates ruta_excel,
 * saves the path if the file exists, clears exDS and rebuilds the preview. Importing checks the
 * path and one option conflict, then starts RunImport on a new thread and shows a modal progress
 * window. That window listens to NuevoEstado and TareaFinalizada, and EmitirEstado and
 * lanzarTareaFinalizada call the handler fields behind these updates.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using DeltaGestion.Objetos;
using ExcelDataReader;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Formulario para la importacion de comprobantes de compra desde una planilla xsl
    /// </summary>
    public partial class frmImportarComprobantesCompra : FormEx
    {
        #region Inicialización, constructores y destructores
        /// <summary>
        /// Todos los suscriptores a eventos COMBO debe estar ACA
        /// y se llama SOLO desde el inicializador del formulario
        /// </summary>
        private void suscribirEventosCombo()
        {
            // combos de seleccion de columnas
            cmbColCodigoProveedor.SelectedChanged += cmbCol_SelectedChanged;
            // Each column combo here uses the same handler, which finds the combo through sender,
            // so adding a combo means subscribing it here.
            cmbColCuitProveedor.SelectedChanged += cmbCol_SelectedChanged;
            cmbColCondicionVenta.SelectedChanged += cmbCol_SelectedChanged;
            cmbColTipoCbte.SelectedChanged += cmbCol_SelectedChanged;
            cmbColLetraCbte.SelectedChanged += cmbCol_SelectedChanged;
            cmbColPtoVenta.SelectedChanged += cmbCol_SelectedChanged;
            cmbColNumeroComprobante.SelectedChanged += cmbCol_SelectedChanged;
            cmbColFechaComprobante.SelectedChanged += cmbCol_SelectedChanged;
            cmbColFechaImputacion.SelectedChanged += cmbCol_SelectedChanged;
            cmbColFechaVencimiento.SelectedChanged += cmbCol_SelectedChanged;
            cmbColNoGravado.SelectedChanged += cmbCol_SelectedChanged;
            cmbColGravado105.SelectedChanged += cmbCol_SelectedChanged;
            cmbColGravado21.SelectedChanged += cmbCol_SelectedChanged;
            cmbColGravado27.SelectedChanged += cmbCol_SelectedChanged;
            cmbColPercepciones.SelectedChanged += cmbCol_SelectedChanged;
            cmbColOtrosImpuestos.SelectedChanged += cmbCol_SelectedChanged;
            cmbColDescuento.SelectedChanged += cmbCol_SelectedChanged;
            cmbColTotal.SelectedChanged += cmbCol_SelectedChanged;
            cmbColCancelado.SelectedChanged += cmbCol_SelectedChanged;
            cmbColPendiente.SelectedChanged += cmbCol_SelectedChanged;
            // TextChanged fires for typed text as well as chosen items, and when
            // BuscarArchivoExcel sets the Text, so every route to a new path reaches
            // RefrescarRuta.
            cmbRutaArchivo.TextChanged += cmbRutaArchivo_TextChanged;
        }

        private void frmImportarComprobantesCompra_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clears _instance when the form closes.
            _instance = null;
        }

        /// <summary>
        /// Muestra el ancho de cada columna de la grilla de previsualización
        /// </summary>
        private void MedidasGrilla()
        {
            // Builds one line per grid column with its header text and its width in pixels, and
            // shows them all in a single message box.
            string sMensaje = string.Empty;

            foreach (DataGridViewColumn columna in dgvPrevisualizacion.Columns)
            {
                string[] partes = { sMensaje, columna.HeaderText, "' mide ", columna.Width.ToString(), Environment.NewLine };
                sMensaje = string.Concat(partes);
            }

            DialogResult resultado = MessageBox.Show(sMensaje);
        }
        #endregion

        #region Controles
        private void btnImportar_Click(object sender, EventArgs e)
        {
            // The empty-path check comes before File.Exists, so a missing selection and an
            // unreachable file get different warnings.
            if (string.IsNullOrEmpty(ruta_excel))
            {
                DialogResult respuesta = MessageBox.Show("Seleccione un archivo Excel a importar", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (!File.Exists(ruta_excel))
            {
                DialogResult respuesta = MessageBox.Show("El archivo especificado no existe o está inaccesible.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Warns only when chkIVAIncluido is checked and either the condición de venta combo or
            // the fecha de vencimiento combo has an index below NoAplicaIndex.
            if ((cmbColCondicionVenta.SelectedIndex < NoAplicaIndex || cmbColFechaVencimiento.SelectedIndex < NoAplicaIndex) && chkIVAIncluido.Checked)
            {
                string[] partes = { 
                    "No se pueden importar comprobantes con los montos gravados incluyendo el IVA y también",
                    Environment.NewLine,
                    "con fecha de vencimiento o condición de venta.",
                    Environment.NewLine,
                    Environment.NewLine,
                    "Se aplicará la modificación activa a todos los comprobantes importados.",
                    Environment.NewLine,
                    Environment.NewLine,
                    "Desea continuar?"
                };
                string mensaje = string.Concat(partes);

                // Answering No stops the import; Yes falls through and imports anyway.
                if (MessageBox.Show(mensaje, "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }

            // Iniciar hilo de trabajo
            nuevoEstadoHandler = null;
            // EmitirEstado and lanzarTareaFinalizada call these fields only when they are
            // non-null, so after this reset they do nothing until assigned again.
            tareaFinalizadaHandler = null;

            frmTrabajando ft = new frmTrabajando("Importando datos desde planilla Excel...", 0, true);
            NuevoEstado += ft.actualizarEstado;
            TareaFinalizada += ft.tareaFinalizada;

            // The worker thread starts before ShowDialog, which blocks this handler until the
            // progress window closes.
            new Thread(RunImport).Start();

            // Abrir ventana de trabajando
            ft.ShowDialog(null, true);
        }

        /// <summary>
        /// Verifica si el código de artículo ya existe y agrega o eleva 
        /// el número para generar un nuevo artículo similar
        /// </summary>
        /// <param name="codigo">Código a evaluar</param>
        /// <returns>Código de artículo libre</returns>
        private string generarVerificarCodigoArticulo(string codigo)
        {
            string _codigo_correcto = codigo;
            int sufijo = 0;
            // Each attempt builds an Articulo from the candidate code and treats Id > 0 as taken.
            // The suffix goes on the original code, not the last candidate: if "A1" and "A1.1"
            // exist, the loop tries "A1.1" and then "A1.2", and returns "A1.2".
            while (new Articulo(_codigo_correcto).Id > 0)
            {
                sufijo++;
                _codigo_correcto = codigo + "." + sufijo;
            }
            return _codigo_correcto;
        }

        private void cmbCol_SelectedChanged(object sender, EventArgs e)
        {
            // Only the sending combo is disabled during the preview, with the label shown and the
            // menu disabled; the call below restores them.
            estadoPrevisualizacion(true, (ComboBox) sender);
            // Each combo's selected index is stored as a short under the combo's name, so each
            // combo writes only its own entry and all combos can share this one handler.
            Configuracion.ColumnasExcelComprobantesCompra[((ComboBox)sender).Name] = (short) ((ComboBox)sender).SelectedIndex;
            if (_guarda_config_columnas)
            {
                // When saving is on, the default first row, tipo, letra and condición de venta
                // indexes are stored with the column mapping before GuardarConfiguracion.
                Configuracion.IndexFilaExcelComprobantesCompra = cmbFilaPrimerItem.SelectedIndex;
                Configuracion.IndexComprobantesCompraTipo = cmbTipoDefecto.SelectedIndex;
                Configuracion.IndexComprobantesCompraLetra = cmbLetraDefecto.SelectedIndex;
                Configuracion.IndexComprobantesCompraCondVenta = cmbCondicionVentaDefecto.SelectedIndex;
                Configuracion.GuardarConfiguracion();
            }
            // _previsualiza_datos lets a caller change combos without a preview running for each
            // change.
            if (_previsualiza_datos)
            {
                PrevisualizarDatos();
            }
            estadoPrevisualizacion(false, (ComboBox)sender);
        }

        /// <summary>
        /// v true means busy. With a combo, only that combo is toggled; with null, each GroupBox
        /// directly inside tabExcel is toggled (nested ones are not). DoEvents handles pending
        /// messages so the label repaints before the preview work runs on the UI thread.
        /// </summary>
        private void estadoPrevisualizacion(bool v, ComboBox sender = null)
        {
            lblPrevisualizando.Visible = v;
            if (sender != null)
            {
                sender.Enabled = !v;
            }
            else
            {
                foreach (Control _control in tabExcel.Controls)
                {
                    if (_control is GroupBox)
                    {
                        _control.Enabled = !v;
                    }
                }
            }
            menuStrip1.Enabled = !v;
            bool ok = this.dgvPrevisualizacion.Focus();
            Application.DoEvents();
        }
        #endregion

        private void chkComprobantesSinDeuda_CheckedChanged(object sender, EventArgs e)
        {
            // Sets the value in Configuracion without calling GuardarConfiguracion; it is written
            // the next time another handler saves.
            Configuracion.ExcelComprobantesCompraSinDeuda = chkComprobantesSinDeuda.Checked;
        }

        private void chkIVAIncluido_CheckedChanged(object sender, EventArgs e)
        {
            Configuracion.ExcelComprobantesCompraIncluyeIVA = chkIVAIncluido.Checked;
        }

        private void btnBuscar_Click_1(object sender, EventArgs e)
        {
            BuscarArchivoExcel();
        }

        private void BuscarArchivoExcel()
        {
            OpenFileDialog ofdArchivo = new OpenFileDialog();
            // The filter offers .xls and .xlsx, and CheckFileExists makes the dialog reject names
            // of files that don't exist.
            ofdArchivo.Filter = "Archivos Excel 97-2003 (*.xls)|*.xls|Archivos Excel 2007 o superiores (*.xlsx)|*.xlsx";
            ofdArchivo.CheckFileExists = true;
            if (ofdArchivo.ShowDialog() == DialogResult.OK)
            {
                if (ofdArchivo.FileName != null)
                {
                    ruta_excel = ofdArchivo.FileName;
                    // Setting Text raises TextChanged, so RefrescarRuta runs and rebuilds the
                    // preview from this file.
                    cmbRutaArchivo.Text = ruta_excel;

                    // A path not already among the combo's items is added to the stored recent
                    // paths and saved; the combo's own item list is not changed here.
                    if (cmbRutaArchivo.FindStringExact(ruta_excel) < 0)
                    {
                        Configuracion.RutasExcelComprobantesCompra.Add(ruta_excel);
                        Configuracion.GuardarConfiguracion();
                    }
                }
            }
        }

        private void cmbRutaArchivo_TextChanged(object sender, EventArgs e)
        {
            RefrescarRuta();
        }

        private void RefrescarRuta()
        {
            // Runs on every text change, so typing a path triggers a preview per keystroke. The
            // path is saved only when the text names an existing file, but exDS is cleared and the
            // preview rebuilt every time.
            ruta_excel = cmbRutaArchivo.Text;

            if (File.Exists(ruta_excel))
            {
                Configuracion.RutaExcelComprobantesCompra = ruta_excel;
                Configuracion.GuardarConfiguracion();

            }
            estadoPrevisualizacion(true, null);
            exDS = null;
            PrevisualizarDatos();
            estadoPrevisualizacion(false, null);
        }

        #region UI Asincrónica
        private void EmitirEstado(string estado)
        {
            if (nuevoEstadoHandler != null)
            {
                nuevoEstadoHandler(estado);
            }
        }

        private void lanzarTareaFinalizada()
        {
            if (tareaFinalizadaHandler != null)
            {
                // The completion signal always carries an empty string.
                tareaFinalizadaHandler(string.Empty);
            }
        }
        #endregion

        private void asociarCamposToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The association form gets the current dictionaries, and both are read back after it
            // closes, whatever the dialog result.
            frmAsociarCamposImportacionComprobantesCompra formulario_asociar_campos = frmAsociarCamposImportacionComprobantesCompra.GetInstance(Tipos_documento_asociados, Condiciones_asociadas);
            DialogResult resultado = formulario_asociar_campos.ShowDialog(null, true);
            
            // Actualizar diccionarios de tipos y condiciones de venta asociadas
            Tipos_documento_asociados = formulario_asociar_campos.Tipos_documento_asociados;
            Condiciones_asociadas = formulario_asociar_campos.Condiciones_asociadas;
            
            // Previsualizar datos con coincidencias actuales de cod prov
            PrevisualizarDatos();
        }

        private void restablecerColumnasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RestablecerColumnas();
        }
    }
}
