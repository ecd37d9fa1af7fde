/*
 * Imports representatives from the first sheet of an OpenXML spreadsheet, previews the rows and
 * then saves each one through RepresentanteNegocio. The user picks the file path and which
 * spreadsheet column holds the code, the name and the commission, plus the first row to read. Each
 * of these choices is written to Configuracion and triggers PrevisualizarDatos, which fills
 * tablaRepresentantesImportados with a limited number of rows for the grid. Pressing import starts
 * Importar on a worker thread while a modal frmTrabajando dialog is shown. The worker reports
 * progress and completion to the dialog through the NuevoEstado and TareaFinalizada events.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using ExcelDataReader;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using System.Threading;
using Support;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// One shared instance is handed out by GetInstance and cleared when the form closes.
    /// Worker-thread code in Importar reads the combos directly, which relies on the cross-thread
    /// check being disabled in the constructor.
    /// </summary>
    public class frmImportarRepresentantes : FormEx
    {
        #region EventHandler
        /// <summary>
        /// Matches the signature of frmTrabajando.actualizarEstado, which btnImportar_Click binds
        /// to NuevoEstado.
        /// </summary>
        public delegate void DelegadoNuevoEstado(string estado);
        public new delegate void DelegadoTareaFinalizada(object sender);

        /// <summary>
        /// These events are raised from the worker thread through EmitirEstado and
        /// lanzarTareaFinalizada. btnImportar_Click rebinds them to the current waiting dialog.
        /// </summary>
        public event DelegadoNuevoEstado NuevoEstado;
        public new event DelegadoTareaFinalizada TareaFinalizada;
        #endregion

        #region MembersVar
        /// <summary>
        /// Path that preview and import read. RefrescarRuta and BuscarArchivoExcel set it, and only
        /// from the path combo's text or the file dialog.
        /// </summary>
        private string ruta_excel;
        /// <summary>
        /// Index of the last entry in DatosGenerales.columnasExcel. A column combo whose
        /// SelectedIndex is below this value selects a real column; a value equal to it means the
        /// field is not read.
        /// </summary>
        private Int32 NoAplicaIndex;
        /// <summary>
        /// Preview table with three columns (code, name, commission). Its column names must equal
        /// the names FormatearGrilla compares against, because the grid generates its columns from
        /// this table.
        /// </summary>
        private DataTable tablaRepresentantesImportados;
        #endregion

        #region Controles
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnImportar;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.DataGridView dgvPrevisualizacion;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox7;
        private ComboBoxEx cmbFilaPrimerItem;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button btnBuscar;
        private System.Windows.Forms.GroupBox groupBox5;
        private ComboBoxEx cmbColNombreRubro;
        private System.Windows.Forms.GroupBox gbxCodigo;
        private ComboBoxEx cmbColCodigo;
        private ComboBoxEx cmbRutaArchivo;
        private System.Windows.Forms.Button btnColumnsWidth;
        private System.Windows.Forms.GroupBox groupBox1;
        private ComboBoxEx cmbColComision;
        #endregion

        #region Static

        /// <summary>
        /// Set lazily by GetInstance and reset to null in FormClosing, so a form opened after a
        /// close is a new object.
        /// </summary>
        private static frmImportarRepresentantes _instance;

        /// <summary>
        /// Returns the cached form, or builds one when none exists yet or the previous one was
        /// closed.
        /// </summary>
        public static frmImportarRepresentantes GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmImportarRepresentantes();
            }
            return _instance;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent must run first, because PrepararFormulario reads and writes controls
        /// it creates.
        /// </summary>
        public frmImportarRepresentantes()
        {
            InitializeComponent();
            // This is a static property, so it turns off the cross-thread control check for the
            // whole application, not just this form. Importar depends on it when it reads combo
            // indexes and calls MessageBox.Show(this, ...) from the worker thread.
            Control.CheckForIllegalCrossThreadCalls = false;
            PrepararFormulario();
        }
        #endregion

        #region MetodosGenerales

        #region GUI
        /// <summary>
        /// Prepara el formulario, inicializa controles y carga las últimas configuraciones del usuario
        /// </summary>
        private void PrepararFormulario()
        {
            // Handlers are detached while data sources and saved indexes are assigned. Otherwise
            // every assignment would run cmbCol_SelectedChanged, which saves the configuration and
            // rebuilds the preview.
            desuscribirEventosCombo();
            tablaRepresentantesImportados = new DataTable();
            tablaRepresentantesImportados.Columns.Add(ResourceStrings.GetString(97406), typeof(System.String));
            tablaRepresentantesImportados.Columns.Add(ResourceStrings.GetString(63280), typeof(System.String));
            // The commission column is typed decimal, so the value stored from TryParse keeps
            // numeric formatting in the grid.
            tablaRepresentantesImportados.Columns.Add(ResourceStrings.GetString(122574), typeof(System.Decimal));

            prepararControles();

            // The path list from the configuration is bound before handlers are attached, so
            // binding it does not fire RefrescarRuta.
            cmbRutaArchivo.DataSource = Configuracion.RutasExcelRepresentantes;
            suscribirEventosCombo();

            // Handlers are attached by this point, so setting Text runs cmbRutaArchivo_TextChanged
            // and produces the first preview. A saved selection takes priority over the first list
            // entry.
            if (!string.IsNullOrWhiteSpace(Configuracion.RutaExcelRepresentantesSeleccionada))
            {
                cmbRutaArchivo.Text = Configuracion.RutaExcelRepresentantesSeleccionada;
                return;
            }
            if (cmbRutaArchivo.Items.Count > 0)
            {
                cmbRutaArchivo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Carga los datos al formulario
        /// </summary>
        private void FormatearGrilla()
        {
            // Called at the end of every preview, including after a failed read, so the grid
            // always rebinds to the table as it stands.
            dgvPrevisualizacion.DataSource = tablaRepresentantesImportados;
            dgvPrevisualizacion.RowHeadersVisible = IntConstants.Get(161636) != 0;

            // Columns are matched by the same resource names used when
            // tablaRepresentantesImportados was built. A renamed table column would keep its
            // default header and width.
            foreach (DataGridViewColumn columna in dgvPrevisualizacion.Columns)
            {
                string columnaNombre = columna.Name;
                if (columnaNombre == ResourceStrings.GetString(97406))
                {
                    columna.HeaderText = ResourceStrings.GetString(68381);
                    columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    columna.Width = IntConstants.Get(161644);
                }
                else if (columnaNombre == ResourceStrings.GetString(63280))
                {
                    columna.HeaderText = ResourceStrings.GetString(163945);
                    columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    columna.Width = IntConstants.Get(161652);
                }
                else if (columnaNombre == ResourceStrings.GetString(122574))
                {
                    columna.HeaderText = ResourceStrings.GetString(190650);
                    columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    columna.DefaultCellStyle.Format = Configuracion.FormatoPorcentualCorto;
                    columna.Width = IntConstants.Get(161660);
                }
            }
            // When the grid shows a vertical scroll bar, the code column is narrowed by the bar's
            // width.
            VScrollBar barra = dgvPrevisualizacion.Controls.OfType<VScrollBar>().FirstOrDefault();
            if (barra != null)
            {
                if (barra.Visible)
                {
                    DataGridViewColumn columna = dgvPrevisualizacion.Columns[ResourceStrings.GetString(97406)];
                    columna.Width -= barra.Width;
                }
            }
        }

        /// <summary>
        /// Carga los datos adicionales para configuraciones
        /// </summary>
        private void prepararControles()
        {
            //Prepara los combos
            cmbColCodigo.DataSource = DatosGenerales.columnasExcel.ToList();
            // Each combo gets its own ToList copy. If all three were bound to one list object,
            // WinForms binding would share a single position and move their selections together.
            cmbColNombreRubro.DataSource = DatosGenerales.columnasExcel.ToList();
            cmbColComision.DataSource = DatosGenerales.columnasExcel.ToList();
            // The last entry of columnasExcel serves as the not-applicable choice. With, for
            // example, 27 entries, indexes 0 to 25 read a column and 26 reads none.
            NoAplicaIndex = DatosGenerales.columnasExcel.Count - 1;
            // Saved indexes are keyed by the combo's Name, which InitializeComponent assigns. A
            // combo with no saved entry falls back to the not-applicable index.
            if (Configuracion.ColumnasExcelRepresentantes.ContainsKey(cmbColCodigo.Name))
            {
                cmbColCodigo.SelectedIndex = Configuracion.ColumnasExcelRepresentantes[cmbColCodigo.Name];
            }
            else
            {
                cmbColCodigo.SelectedIndex = NoAplicaIndex;
            }
            if (Configuracion.ColumnasExcelRepresentantes.ContainsKey(cmbColNombreRubro.Name))
            {
                cmbColNombreRubro.SelectedIndex = Configuracion.ColumnasExcelRepresentantes[cmbColNombreRubro.Name];
            }
            else
            {
                cmbColNombreRubro.SelectedIndex = NoAplicaIndex;
            }
            if (Configuracion.ColumnasExcelRepresentantes.ContainsKey(cmbColComision.Name))
            {
                cmbColComision.SelectedIndex = Configuracion.ColumnasExcelRepresentantes[cmbColComision.Name];
            }
            else
            {
                cmbColComision.SelectedIndex = NoAplicaIndex;
            }
            // The first-row combo's SelectedIndex is used directly as a zero-based row index in
            // the sheet.
            cmbFilaPrimerItem.DataSource = DatosGenerales.filasExcel;
            cmbFilaPrimerItem.SelectedIndex = Configuracion.IndexFilaExcelRepresentantes;
        }

        /// <summary>
        /// Desuscribe los eventos
        /// </summary>
        private void desuscribirEventosCombo()
        {
            // Mirror of suscribirEventosCombo. Both must cover the same combos and handlers, or a
            // handler could be left attached twice or not at all.
            cmbColCodigo.SelectedIndexChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColNombreRubro.SelectedIndexChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbColComision.SelectedIndexChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbFilaPrimerItem.SelectedIndexChanged -= new EventHandler(cmbCol_SelectedChanged);
            cmbRutaArchivo.TextChanged -= new EventHandler(cmbRutaArchivo_TextChanged);
        }

        /// <summary>
        /// Suscribe los eventos
        /// </summary>
        private void suscribirEventosCombo()
        {
            cmbColCodigo.SelectedIndexChanged += new EventHandler(cmbCol_SelectedChanged);
            cmbColNombreRubro.SelectedIndexChanged += new EventHandler(cmbCol_SelectedChanged);
            cmbFilaPrimerItem.SelectedIndexChanged += new EventHandler(cmbCol_SelectedChanged);
            cmbColComision.SelectedIndexChanged += new EventHandler(cmbCol_SelectedChanged);
            cmbRutaArchivo.TextChanged += new EventHandler(cmbRutaArchivo_TextChanged);
        }


        /// <summary>
        /// RefrescarRuta runs again once the form is visible, after DoEvents processes pending
        /// messages, so the preview is rebuilt from whatever text the path combo holds at that
        /// moment.
        /// </summary>
        private void frmImportarRepresentantes_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
            RefrescarRuta();
        }
        /// <summary>
        /// Clearing the cached instance makes the next GetInstance build a new form instead of
        /// returning a closed one.
        /// </summary>
        private void frmImportarRepresentantes_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }
        #endregion
        #region Procesos

        /// <summary>
        /// If se cumplen todas las reglas de negocio carga los datos seleccionados al listado de previsualización.
        /// </summary>
        private void PrevisualizarDatos()
        {
            // A blank path or a file that does not exist leaves the preview untouched and saves
            // nothing.
            if (String.IsNullOrWhiteSpace(ruta_excel))
            {
                return;
            }
            else if (!File.Exists(ruta_excel))
            {
                return;
            }
            // The path is stored as the selected one and saved before reading, so it is remembered
            // even if reading the file fails.
            Configuracion.RutaExcelRepresentantesSeleccionada = ruta_excel;
            Configuracion.GuardarConfiguracion(IntConstants.Get(161668), null);
            try
            {
                // When this flag is off, errors reading a single cell are swallowed and the field
                // keeps its empty value.
                bool MostrarErrores = IntConstants.Get(161672) != 0;
                Int16 filas_previsualizar = (short)IntConstants.Get(161676);
                // Rows from the previous preview are removed before reading.
                tablaRepresentantesImportados.Clear();
                decimal LineaError = 0;
                // ExcelDataReader's OpenXML reader takes the whole stream, and AsDataSet loads
                // every sheet. Only Tables[0] is used.
                using (FileStream stream = File.Open(ruta_excel, (FileMode)IntConstants.Get(161680), (FileAccess)IntConstants.Get(161684), (FileShare)IntConstants.Get(161688)))
                {
                    using (IExcelDataReader excelReader = ExcelReaderFactory.CreateOpenXmlReader(stream))
                    {
                        DataSet result = excelReader.AsDataSet();
                        if (result.Tables != null)
                        {
                            if (result.Tables.Count > 0)
                            {
                                // fila starts at -1 and is incremented at the top of each pass, so
                                // the first sheet row is 0. With SelectedIndex 2, rows 0 and 1 are
                                // skipped.
                                decimal fila = -1;

                                foreach (DataRow row in result.Tables[0].Rows)
                                {
                                    fila++;
                                    if (fila >= (decimal)cmbFilaPrimerItem.SelectedIndex)
                                    {
                                        string codigo = String.Empty;
                                        string nombre = String.Empty;
                                        string comision = String.Empty;

                                        bool continuar = true;

                                        try
                                        {
                                            // row is indexed by column position. An index past the
                                            // row's column count throws and is handled in this
                                            // per-field catch.
                                            if (cmbColCodigo.SelectedIndex < NoAplicaIndex)
                                            {
                                                codigo = row[cmbColCodigo.SelectedIndex].ToString().Trim();
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            if (MostrarErrores)
                                            {
                                                DialogResult dr = MessageBox.Show(ex.Message);
                                            }
                                        }
                                        try
                                        {
                                            if (cmbColNombreRubro.SelectedIndex < NoAplicaIndex)
                                            {
                                                nombre = row[cmbColNombreRubro.SelectedIndex].ToString().Trim();
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            if (MostrarErrores)
                                            {
                                                DialogResult dr = MessageBox.Show(ex.Message);
                                            }
                                        }
                                        try
                                        {
                                            if (cmbColComision.SelectedIndex < NoAplicaIndex)
                                            {
                                                comision = row[cmbColComision.SelectedIndex].ToString().Trim();
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            if (MostrarErrores)
                                            {
                                                DialogResult dr = MessageBox.Show(ex.Message);
                                            }
                                        }
                                        // A row is previewed when it has a code or a name. Only
                                        // rows with both blank are dropped.
                                        if (String.IsNullOrWhiteSpace(codigo))
                                        {
                                            if (String.IsNullOrWhiteSpace(nombre))
                                            {
                                                continuar = false;
                                            }
                                        }
                                        if (continuar)
                                        {
                                            decimal digito = 0;
                                            // A commission that fails to parse (current culture)
                                            // leaves digito at 0, so the row is still shown with
                                            // 0.
                                            bool esNumeroValido = (decimal.TryParse(comision, out digito));
                                            tablaRepresentantesImportados.Rows.Add(codigo, nombre, digito);

                                            // The count includes only rows actually added. The
                                            // break comes after the row that makes the count
                                            // exceed filas_previsualizar, so with a limit of 3 the
                                            // preview holds 4 rows.
                                            LineaError = decimal.Add(LineaError, 1);
                                            if (LineaError > filas_previsualizar)
                                            {
                                                break;
                                            }
                                        }

                                    }
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure opening or reading the file is shown here. FormatearGrilla still
                // runs afterwards with whatever rows were added.
                DialogResult dr = MessageBox.Show(ex.Message, ResourceStrings.GetString(294191), (MessageBoxButtons)IntConstants.Get(161724), (MessageBoxIcon)IntConstants.Get(161728));
            }
            FormatearGrilla();
        }

        /// <summary>
        /// Método al hacer click en el botón de importar. Se comprueban parámetros obligatorios y se llama a la función de Importar.
        /// </summary>
        private void btnImportar_Click(object sender, EventArgs e)
        {
            // Same checks as PrevisualizarDatos, but here the user is told why nothing happens.
            if (string.IsNullOrWhiteSpace(ruta_excel))
            {
                DialogResult dr = MessageBox.Show(ResourceStrings.GetString(294224), ResourceStrings.GetString(294191), (MessageBoxButtons)IntConstants.Get(161756), (MessageBoxIcon)IntConstants.Get(161760));
                return;
            }
            if (!File.Exists(ruta_excel))
            {
                DialogResult dr = MessageBox.Show(ResourceStrings.GetString(294309), ResourceStrings.GetString(294191), (MessageBoxButtons)IntConstants.Get(161764), (MessageBoxIcon)IntConstants.Get(161768));
                return;
            }
            // Clearing both events drops handlers bound to a dialog from an earlier import before
            // binding the new one.
            NuevoEstado = null;
            TareaFinalizada = null;
            frmTrabajando f = new frmTrabajando(ResourceStrings.GetString(295681), IntConstants.Get(161772), IntConstants.Get(161776) != 0);
            this.NuevoEstado += new DelegadoNuevoEstado(f.actualizarEstado);
            this.TareaFinalizada += new DelegadoTareaFinalizada(f.tareaFinalizada);
            // The import runs on a separate thread. ShowDialog then blocks this UI thread in the
            // modal dialog until the worker's completion notice reaches it.
            System.Threading.Thread d = new System.Threading.Thread(EjecutarImportacion);
            d.Start();
            DialogResult r = f.ShowDialog(null, IntConstants.Get(161780) != 0);
        }

        /// <summary>
        /// Importa los representantes de la hoja de cálculo.
        /// </summary>
        private void Importar()
        {
            // linea holds the sheet's total row count and is used only in the progress text.
            decimal importados = default(decimal), omitidos = default(decimal), linea = default(decimal);

            try
            {

                bool MostrarErrores = IntConstants.Get(161784) != 0;
                using (FileStream stream = File.Open(ruta_excel, (FileMode)IntConstants.Get(161788), (FileAccess)IntConstants.Get(161792), (FileShare)IntConstants.Get(161796)))
                {
                    using (IExcelDataReader excelReader = ExcelReaderFactory.CreateOpenXmlReader(stream))
                    {
                        DataSet result = excelReader.AsDataSet();
                        if (result.Tables != null && result.Tables.Count > 0)
                        {
                            // Progress reads "Importando: fila/linea" with zero-based fila. For 10
                            // rows it goes from 0/10 to 9/10, and skipped leading rows are
                            // reported too.
                            linea = ((Decimal)result.Tables[0].Rows.Count);
                            importados = default(decimal);
                            omitidos = default(decimal);
                            decimal fila = -1;

                            foreach (DataRow row in result.Tables[0].Rows)
                            {
                                fila++;
                                EmitirEstado("Importando: " + fila.ToString() + "/" + linea.ToString());
                                // Uses the same zero-based row rule as the preview: rows before
                                // the first-row combo's index are skipped.
                                if (fila >= (decimal)cmbFilaPrimerItem.SelectedIndex)
                                {
                                    bool continuar = true;
                                    string codigo = string.Empty;
                                    string nombre = string.Empty;
                                    string comision = string.Empty;
                                    try
                                    {
                                        if (cmbColCodigo.SelectedIndex < NoAplicaIndex)
                                        {
                                            codigo = row[cmbColCodigo.SelectedIndex].ToString().Trim();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        if (MostrarErrores)
                                        {
                                            DialogResult dr = MessageBox.Show(ex.Message);
                                        }
                                    }
                                    try
                                    {
                                        if (cmbColNombreRubro.SelectedIndex < NoAplicaIndex)
                                        {
                                            nombre = row[cmbColNombreRubro.SelectedIndex].ToString().Trim();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        if (MostrarErrores)
                                        {
                                            DialogResult dr = MessageBox.Show(ex.Message);
                                        }
                                    }
                                    try
                                    {
                                        if (cmbColComision.SelectedIndex < NoAplicaIndex)
                                        {
                                            comision = row[cmbColComision.SelectedIndex].ToString().Trim();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        if (MostrarErrores)
                                        {
                                            DialogResult dr = MessageBox.Show(ex.Message);
                                        }
                                    }
                                    if (continuar)
                                    {
                                        // Unlike the preview, import requires a name. A row with
                                        // only a code is skipped and is counted neither as
                                        // imported nor as omitted.
                                        if (String.IsNullOrWhiteSpace(nombre))
                                        {
                                            continuar = false;
                                        }
                                    }
                                    if (continuar)
                                    {
                                        // A fresh Representante is passed to CargarRepresentante
                                        // with its code when the row has one.
                                        Representante r = new Representante();
                                        if (!String.IsNullOrWhiteSpace(codigo))
                                        {
                                            r.Codigo = codigo;
                                            Representante cliente = RepresentanteNegocio.CargarRepresentante(r, RepresentanteNegocio.Cargar.Codigo);
                                        }
                                        if (!String.IsNullOrWhiteSpace(nombre))
                                        {
                                            r.Nombre = nombre;
                                        }
                                        if (!String.IsNullOrWhiteSpace(comision))
                                        {
                                            // TryParse leaves precioVenta at 0 on failure, so an
                                            // unparsable commission is stored as 0. An empty cell
                                            // leaves r.Comision unset.
                                            decimal precioVenta = 0;
                                            bool esNumeroValido = (decimal.TryParse(comision, out precioVenta));
                                            r.Comision = precioVenta;
                                        }
                                        // r.Id is checked after the lookup by code. A positive Id
                                        // counts the row as omitted, anything else as imported.
                                        // The row is saved in both cases.
                                        if (r.Id > 0)
                                        {
                                            omitidos = decimal.Add(omitidos, 1);
                                        }
                                        else
                                        {
                                            importados = decimal.Add(importados, 1);
                                        }
                                        int guardarRepresentantes = RepresentanteNegocio.GuardarRepresentante(r);
                                        // A row without a code gets its Id as text and is saved a
                                        // second time. With Id 57, Codigo becomes "57".
                                        if (String.IsNullOrWhiteSpace(r.Codigo))
                                        {
                                            r.Codigo = r.Id.ToString();
                                            int guardarRepresentantesPorCodigo = RepresentanteNegocio.GuardarRepresentante(r);
                                        }
                                    }

                                }
                            }
                            // The summary combines the imported and omitted counts on separate
                            // lines. It stays empty when no row reached the save step.
                            string resumen = string.Empty;
                            if (importados > 0)
                            {
                                resumen = String.Concat(ResourceStrings.GetString(297558), importados.ToString(), ResourceStrings.GetString(320192));
                            }
                            if (omitidos > 0)
                            {
                                if (importados > 0)
                                {
                                    resumen = String.Concat(resumen, Environment.NewLine);
                                }
                                resumen = String.Concat(resumen, ResourceStrings.GetString(297622), omitidos.ToString(), ResourceStrings.GetString(320237));
                            }
                            // lanzarTareaFinalizada runs before the message box in every branch,
                            // so the dialog is notified before the worker blocks on the message.
                            if (resumen != String.Empty)
                            {
                                lanzarTareaFinalizada();
                                DialogResult dr = MessageBox.Show(this, resumen, ResourceStrings.GetString(320290), (MessageBoxButtons)IntConstants.Get(161828), (MessageBoxIcon)IntConstants.Get(161832));
                                // Clearing the path text fires cmbRutaArchivo_TextChanged.
                                // RefrescarRuta then sets ruta_excel to the empty text, and
                                // PrevisualizarDatos returns early. The grid is unbound directly.
                                this.Invoke(new MethodInvoker(() =>
                                {
                                    cmbRutaArchivo.Text = String.Empty;
                                    dgvPrevisualizacion.DataSource = null;
                                }));
                            }
                            else
                            {
                                lanzarTareaFinalizada();
                                DialogResult dr = MessageBox.Show(this, ResourceStrings.GetString(320337), ResourceStrings.GetString(152323), (MessageBoxButtons)IntConstants.Get(161836), (MessageBoxIcon)IntConstants.Get(161840));
                            }
                        }
                        else
                        {
                            // Reached when the file yields no sheets.
                            lanzarTareaFinalizada();
                            DialogResult dr = MessageBox.Show(this, ResourceStrings.GetString(320400), ResourceStrings.GetString(297976), (MessageBoxButtons)IntConstants.Get(161844), (MessageBoxIcon)IntConstants.Get(161848));
                        }
                    }
                }
                // Runs only when reading finished without an exception; the catch below skips it.
                DatosGenerales.CargarRepresentantes();
            }
            catch (Exception ex)
            {
                // Any exception ends the import here. The dialog is notified first, then the
                // message is shown. Rows saved before the failure stay saved.
                lanzarTareaFinalizada();
                DialogResult dr = MessageBox.Show(this, ex.Message, ResourceStrings.GetString(152323), (MessageBoxButtons)IntConstants.Get(161852), (MessageBoxIcon)IntConstants.Get(161856));
            }
        }

        /// <summary>
        /// Al cambiar un parámetro de columnas, las prefencias del usuario se guardar en el archivo de configuración. 
        /// Además si todos los parámetros de configuración se cumplen mínimamente actualiza la grilla de previsualización.
        /// </summary>
        private void cmbCol_SelectedChanged(object sender, EventArgs e)
        {
            // The combo's Name is the configuration key, matching what prepararControles reads
            // back. When the first-row combo is the sender, its index is also stored in this
            // dictionary.
            if (Configuracion.ColumnasExcelRepresentantes.ContainsKey(((ComboBoxEx)sender).Name))
            {
                Configuracion.ColumnasExcelRepresentantes[((ComboBoxEx)sender).Name] = (short)((ComboBoxEx)sender).SelectedIndex;
            }
            else
            {
                Configuracion.ColumnasExcelRepresentantes.Add(((ComboBoxEx)sender).Name, (short)((ComboBoxEx)sender).SelectedIndex);
            }
            // Stored on every change of any combo, not only when the first-row combo changes.
            Configuracion.IndexFilaExcelRepresentantes = cmbFilaPrimerItem.SelectedIndex;
            Configuracion.GuardarConfiguracion(IntConstants.Get(161860), null);
            // The preview rebuild comes last, so it reads the indexes just chosen.
            PrevisualizarDatos();
        }

        /// <summary>
        /// Buscar archivo de excel del rubro, y al hallarlo cargar sus datos.
        /// </summary>
        private void btnBuscar_Click_1(object sender, EventArgs e)
        {
            BuscarArchivoExcel();
        }
        private void BuscarArchivoExcel()
        {
            // Only a confirmed, non-blank choice changes ruta_excel.
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Filter = ResourceStrings.GetString(298034);
            openFile.FilterIndex = IntConstants.Get(161864);
            openFile.RestoreDirectory = IntConstants.Get(161868) != 0;
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                if (!String.IsNullOrWhiteSpace(openFile.FileName))
                {
                    // Setting Text triggers RefrescarRuta, which reassigns ruta_excel from the
                    // combo text and previews the file.
                    ruta_excel = openFile.FileName;
                    cmbRutaArchivo.Text = ruta_excel;
                    // The path is appended to the saved list only when the combo's items do not
                    // already contain it.
                    if (cmbRutaArchivo.Items.IndexOf(ruta_excel) < 0)
                    {
                        Configuracion.RutasExcelRepresentantes.Add(ruta_excel);
                        Configuracion.GuardarConfiguracion(IntConstants.Get(161880), null);
                    }
                }
            }
        }

        /// <summary>
        /// Si comprueban parámetros obligatorios de configuración actualiza la grilla de previsualización. 
        /// </summary>
        private void cmbRutaArchivo_TextChanged(object sender, EventArgs e)
        {
            RefrescarRuta();
        }

        /// <summary>
        /// Actualizo la ruta del excel. Si hay una previsualización la reinicia.
        /// </summary>
        private void RefrescarRuta()
        {
            // The combo's text is taken as the path even when typed by hand. PrevisualizarDatos
            // then ignores it unless the file exists.
            ruta_excel = cmbRutaArchivo.Text;
            PrevisualizarDatos();
        }
        #endregion
        #region Otros

        /// <summary>
        /// Recibe el estado y lo envía con un delegado.
        /// </summary>
        private void EmitirEstado(string estado)
        {
            // Runs on the worker thread. Nothing is sent when no handler is bound.
            if (NuevoEstado != null)
            {
                NuevoEstado(estado);
            }
        }
        /// <summary>
        /// Avisa con un delegado que la tarea finalizó.
        /// </summary>
        private void lanzarTareaFinalizada()
        {
            // Sends null as the sender to every bound handler. Importar calls this on every exit
            // path, including the exception path.
            if (TareaFinalizada != null)
            {
                TareaFinalizada(null);
            }
        }
        /// <summary>
        /// Cuadro que muestra el listado de medidas.
        /// </summary>
        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            // Lets the user resize columns and then lists the current column widths, which
            // Utils.ObtenerMedidasColumnasGrilla returns as text.
            dgvPrevisualizacion.AllowUserToResizeColumns = IntConstants.Get(161884) != 0;
            DialogResult dr = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvPrevisualizacion.Columns));
        }
        #endregion
        #endregion
        #region Threads

        private void EjecutarImportacion()
        {
            // The pause runs before Importar, so no status is emitted until it ends.
            System.Threading.Thread.Sleep(IntConstants.Get(162628));
            Importar();
            // When the configuration asks for it, the worker ends itself through Thread.Abort
            // after Importar returns.
            if (Configuracion.AbortarThreadsFinalizados)
            {
                System.Threading.Thread.CurrentThread.Abort();
            }
        }
        #endregion

        #region Diseño

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and the layout from resource strings and integer constants. The
        /// combo names assigned here are the keys under which column choices are saved. Button,
        /// Shown and FormClosing handlers are wired here, while the combo handlers are attached in
        /// suscribirEventosCombo.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportarRepresentantes));
            this.btnImportar = new System.Windows.Forms.Button();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.dgvPrevisualizacion = new System.Windows.Forms.DataGridView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbColComision = new ComboBoxEx();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.cmbFilaPrimerItem = new ComboBoxEx();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cmbRutaArchivo = new ComboBoxEx();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cmbColNombreRubro = new ComboBoxEx();
            this.gbxCodigo = new System.Windows.Forms.GroupBox();
            this.cmbColCodigo = new ComboBoxEx();
            this.btnColumnsWidth = new System.Windows.Forms.Button();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrevisualizacion)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.gbxCodigo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnImportar
            // 
            this.btnImportar.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(161888), (System.Drawing.FontStyle)IntConstants.Get(161892), (System.Drawing.GraphicsUnit)IntConstants.Get(161896), (byte)IntConstants.Get(161900));
            this.btnImportar.Image = DeltaGestion.Properties.Resources.check_ok32x32;
            this.btnImportar.ImageAlign = (System.Drawing.ContentAlignment)IntConstants.Get(161904);
            this.btnImportar.Location = new System.Drawing.Point(IntConstants.Get(161908), IntConstants.Get(161912));
            this.btnImportar.Name = ResourceStrings.GetString(301632);
            this.btnImportar.Padding = new System.Windows.Forms.Padding(IntConstants.Get(161916), IntConstants.Get(161920), IntConstants.Get(161924), IntConstants.Get(161928));
            this.btnImportar.Size = new System.Drawing.Size(IntConstants.Get(161932), IntConstants.Get(161936));
            this.btnImportar.TabIndex = IntConstants.Get(161940);
            this.btnImportar.Text = ResourceStrings.GetString(301655);
            this.btnImportar.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(161944);
            this.btnImportar.UseVisualStyleBackColor = IntConstants.Get(161948) != 0;
            this.btnImportar.Click += new System.EventHandler(this.btnImportar_Click);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.dgvPrevisualizacion);
            this.groupBox9.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(161952), (System.Drawing.FontStyle)IntConstants.Get(161956), (System.Drawing.GraphicsUnit)IntConstants.Get(161960), (byte)IntConstants.Get(161964));
            this.groupBox9.Location = new System.Drawing.Point(IntConstants.Get(161968), IntConstants.Get(161972));
            this.groupBox9.Name = ResourceStrings.GetString(170274);
            this.groupBox9.Size = new System.Drawing.Size(IntConstants.Get(161976), IntConstants.Get(161980));
            this.groupBox9.TabIndex = IntConstants.Get(161984);
            this.groupBox9.TabStop = IntConstants.Get(161988) != 0;
            this.groupBox9.Text = ResourceStrings.GetString(320493);
            // 
            // dgvPrevisualizacion
            // 
            this.dgvPrevisualizacion.AllowUserToAddRows = IntConstants.Get(161992) != 0;
            this.dgvPrevisualizacion.AllowUserToDeleteRows = IntConstants.Get(161996) != 0;
            this.dgvPrevisualizacion.AllowUserToResizeColumns = IntConstants.Get(162000) != 0;
            this.dgvPrevisualizacion.AllowUserToResizeRows = IntConstants.Get(162004) != 0;
            this.dgvPrevisualizacion.ColumnHeadersHeightSizeMode = (System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode)IntConstants.Get(162008);
            this.dgvPrevisualizacion.EditMode = (System.Windows.Forms.DataGridViewEditMode)IntConstants.Get(162012);
            this.dgvPrevisualizacion.Location = new System.Drawing.Point(IntConstants.Get(162016), IntConstants.Get(162020));
            this.dgvPrevisualizacion.MultiSelect = IntConstants.Get(162024) != 0;
            this.dgvPrevisualizacion.Name = ResourceStrings.GetString(298451);
            this.dgvPrevisualizacion.ReadOnly = IntConstants.Get(162028) != 0;
            this.dgvPrevisualizacion.ScrollBars = (System.Windows.Forms.ScrollBars)IntConstants.Get(162032);
            this.dgvPrevisualizacion.SelectionMode = (System.Windows.Forms.DataGridViewSelectionMode)IntConstants.Get(162036);
            this.dgvPrevisualizacion.Size = new System.Drawing.Size(IntConstants.Get(162040), IntConstants.Get(162044));
            this.dgvPrevisualizacion.TabIndex = IntConstants.Get(162048);
            this.dgvPrevisualizacion.TabStop = IntConstants.Get(162052) != 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(IntConstants.Get(162056), IntConstants.Get(162060));
            this.tabControl1.Name = ResourceStrings.GetString(168215);
            this.tabControl1.SelectedIndex = IntConstants.Get(162064);
            this.tabControl1.Size = new System.Drawing.Size(IntConstants.Get(162068), IntConstants.Get(162072));
            this.tabControl1.TabIndex = IntConstants.Get(162076);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.groupBox7);
            this.tabPage1.Controls.Add(this.groupBox6);
            this.tabPage1.Controls.Add(this.groupBox5);
            this.tabPage1.Controls.Add(this.gbxCodigo);
            this.tabPage1.Location = new System.Drawing.Point(IntConstants.Get(162080), IntConstants.Get(162084));
            this.tabPage1.Name = ResourceStrings.GetString(190563);
            this.tabPage1.Padding = new System.Windows.Forms.Padding(IntConstants.Get(162088));
            this.tabPage1.Size = new System.Drawing.Size(IntConstants.Get(162092), IntConstants.Get(162096));
            this.tabPage1.TabIndex = IntConstants.Get(162100);
            this.tabPage1.Text = ResourceStrings.GetString(298507);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbColComision);
            this.groupBox1.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(162104), (System.Drawing.FontStyle)IntConstants.Get(162108), (System.Drawing.GraphicsUnit)IntConstants.Get(162112), (byte)IntConstants.Get(162116));
            this.groupBox1.Location = new System.Drawing.Point(IntConstants.Get(162120), IntConstants.Get(162124));
            this.groupBox1.Name = ResourceStrings.GetString(170041);
            this.groupBox1.Size = new System.Drawing.Size(IntConstants.Get(162128), IntConstants.Get(162132));
            this.groupBox1.TabIndex = IntConstants.Get(162136);
            this.groupBox1.TabStop = IntConstants.Get(162140) != 0;
            this.groupBox1.Text = ResourceStrings.GetString(320612);
            // 
            // cmbColComision
            // 
            this.cmbColComision.BackColor = System.Drawing.Color.White;
            this.cmbColComision.CancelKeys = IntConstants.Get(162144) != 0;
            this.cmbColComision.DisplayMember = ResourceStrings.GetString(32851);
            this.cmbColComision.FormattingEnabled = IntConstants.Get(162148) != 0;
            this.cmbColComision.Location = new System.Drawing.Point(IntConstants.Get(162152), IntConstants.Get(162156));
            this.cmbColComision.Name = ResourceStrings.GetString(320639);
            this.cmbColComision.Size = new System.Drawing.Size(IntConstants.Get(162160), IntConstants.Get(162164));
            this.cmbColComision.TabIndex = IntConstants.Get(162168);
            this.cmbColComision.Tag = ResourceStrings.GetString(53806);
            this.cmbColComision.ValueMember = ResourceStrings.GetString(168589);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.cmbFilaPrimerItem);
            this.groupBox7.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(162172), (System.Drawing.FontStyle)IntConstants.Get(162176), (System.Drawing.GraphicsUnit)IntConstants.Get(162180), (byte)IntConstants.Get(162184));
            this.groupBox7.Location = new System.Drawing.Point(IntConstants.Get(162188), IntConstants.Get(162192));
            this.groupBox7.Name = ResourceStrings.GetString(169350);
            this.groupBox7.Size = new System.Drawing.Size(IntConstants.Get(162196), IntConstants.Get(162200));
            this.groupBox7.TabIndex = IntConstants.Get(162204);
            this.groupBox7.TabStop = IntConstants.Get(162208) != 0;
            this.groupBox7.Text = ResourceStrings.GetString(300600);
            // 
            // cmbFilaPrimerItem
            // 
            this.cmbFilaPrimerItem.BackColor = System.Drawing.Color.White;
            this.cmbFilaPrimerItem.CancelKeys = IntConstants.Get(162212) != 0;
            this.cmbFilaPrimerItem.DisplayMember = ResourceStrings.GetString(32851);
            this.cmbFilaPrimerItem.FormattingEnabled = IntConstants.Get(162216) != 0;
            this.cmbFilaPrimerItem.Location = new System.Drawing.Point(IntConstants.Get(162220), IntConstants.Get(162224));
            this.cmbFilaPrimerItem.Name = ResourceStrings.GetString(300565);
            this.cmbFilaPrimerItem.Size = new System.Drawing.Size(IntConstants.Get(162228), IntConstants.Get(162232));
            this.cmbFilaPrimerItem.TabIndex = IntConstants.Get(162236);
            this.cmbFilaPrimerItem.Tag = ResourceStrings.GetString(53806);
            this.cmbFilaPrimerItem.ValueMember = ResourceStrings.GetString(168589);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.cmbRutaArchivo);
            this.groupBox6.Controls.Add(this.btnBuscar);
            this.groupBox6.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(162240), (System.Drawing.FontStyle)IntConstants.Get(162244), (System.Drawing.GraphicsUnit)IntConstants.Get(162248), (byte)IntConstants.Get(162252));
            this.groupBox6.Location = new System.Drawing.Point(IntConstants.Get(162256), IntConstants.Get(162260));
            this.groupBox6.Name = ResourceStrings.GetString(169593);
            this.groupBox6.Size = new System.Drawing.Size(IntConstants.Get(162264), IntConstants.Get(162268));
            this.groupBox6.TabIndex = IntConstants.Get(162272);
            this.groupBox6.TabStop = IntConstants.Get(162276) != 0;
            this.groupBox6.Text = ResourceStrings.GetString(300658);
            // 
            // cmbRutaArchivo
            // 
            this.cmbRutaArchivo.FormattingEnabled = IntConstants.Get(162280) != 0;
            this.cmbRutaArchivo.Location = new System.Drawing.Point(IntConstants.Get(162284), IntConstants.Get(162288));
            this.cmbRutaArchivo.Name = ResourceStrings.GetString(300709);
            this.cmbRutaArchivo.Size = new System.Drawing.Size(IntConstants.Get(162292), IntConstants.Get(162296));
            this.cmbRutaArchivo.TabIndex = IntConstants.Get(162300);
            // 
            // btnBuscar
            // 
            this.btnBuscar.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(162304), (System.Drawing.FontStyle)IntConstants.Get(162308), (System.Drawing.GraphicsUnit)IntConstants.Get(162312), (byte)IntConstants.Get(162316));
            this.btnBuscar.Image = DeltaGestion.Properties.Resources.buscar16x16;
            this.btnBuscar.ImageAlign = (System.Drawing.ContentAlignment)IntConstants.Get(162320);
            this.btnBuscar.Location = new System.Drawing.Point(IntConstants.Get(162324), IntConstants.Get(162328));
            this.btnBuscar.Margin = new System.Windows.Forms.Padding(IntConstants.Get(162332));
            this.btnBuscar.Name = ResourceStrings.GetString(172963);
            this.btnBuscar.Size = new System.Drawing.Size(IntConstants.Get(162336), IntConstants.Get(162340));
            this.btnBuscar.TabIndex = IntConstants.Get(162344);
            this.btnBuscar.Text = ResourceStrings.GetString(171079);
            this.btnBuscar.TextImageRelation = (System.Windows.Forms.TextImageRelation)IntConstants.Get(162348);
            this.btnBuscar.UseVisualStyleBackColor = IntConstants.Get(162352) != 0;
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click_1);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.cmbColNombreRubro);
            this.groupBox5.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(162356), (System.Drawing.FontStyle)IntConstants.Get(162360), (System.Drawing.GraphicsUnit)IntConstants.Get(162364), (byte)IntConstants.Get(162368));
            this.groupBox5.Location = new System.Drawing.Point(IntConstants.Get(162372), IntConstants.Get(162376));
            this.groupBox5.Name = ResourceStrings.GetString(169644);
            this.groupBox5.Size = new System.Drawing.Size(IntConstants.Get(162380), IntConstants.Get(162384));
            this.groupBox5.TabIndex = IntConstants.Get(162388);
            this.groupBox5.TabStop = IntConstants.Get(162392) != 0;
            this.groupBox5.Text = ResourceStrings.GetString(313368);
            // 
            // cmbColNombreRubro
            // 
            this.cmbColNombreRubro.BackColor = System.Drawing.Color.White;
            this.cmbColNombreRubro.CancelKeys = IntConstants.Get(162396) != 0;
            this.cmbColNombreRubro.DisplayMember = ResourceStrings.GetString(32851);
            this.cmbColNombreRubro.FormattingEnabled = IntConstants.Get(162400) != 0;
            this.cmbColNombreRubro.Location = new System.Drawing.Point(IntConstants.Get(162404), IntConstants.Get(162408));
            this.cmbColNombreRubro.Name = ResourceStrings.GetString(300773);
            this.cmbColNombreRubro.Size = new System.Drawing.Size(IntConstants.Get(162412), IntConstants.Get(162416));
            this.cmbColNombreRubro.TabIndex = IntConstants.Get(162420);
            this.cmbColNombreRubro.Tag = ResourceStrings.GetString(53806);
            this.cmbColNombreRubro.ValueMember = ResourceStrings.GetString(168589);
            // 
            // gbxCodigo
            // 
            this.gbxCodigo.Controls.Add(this.cmbColCodigo);
            this.gbxCodigo.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(162424), (System.Drawing.FontStyle)IntConstants.Get(162428), (System.Drawing.GraphicsUnit)IntConstants.Get(162432), (byte)IntConstants.Get(162436));
            this.gbxCodigo.Location = new System.Drawing.Point(IntConstants.Get(162440), IntConstants.Get(162444));
            this.gbxCodigo.Name = ResourceStrings.GetString(300956);
            this.gbxCodigo.Size = new System.Drawing.Size(IntConstants.Get(162448), IntConstants.Get(162452));
            this.gbxCodigo.TabIndex = IntConstants.Get(162456);
            this.gbxCodigo.TabStop = IntConstants.Get(162460) != 0;
            this.gbxCodigo.Text = ResourceStrings.GetString(300975);
            // 
            // cmbColCodigo
            // 
            this.cmbColCodigo.BackColor = System.Drawing.Color.White;
            this.cmbColCodigo.CancelKeys = IntConstants.Get(162464) != 0;
            this.cmbColCodigo.DisplayMember = ResourceStrings.GetString(32851);
            this.cmbColCodigo.FormattingEnabled = IntConstants.Get(162468) != 0;
            this.cmbColCodigo.Location = new System.Drawing.Point(IntConstants.Get(162472), IntConstants.Get(162476));
            this.cmbColCodigo.Name = ResourceStrings.GetString(300998);
            this.cmbColCodigo.Size = new System.Drawing.Size(IntConstants.Get(162480), IntConstants.Get(162484));
            this.cmbColCodigo.TabIndex = IntConstants.Get(162488);
            this.cmbColCodigo.Tag = ResourceStrings.GetString(53806);
            this.cmbColCodigo.ValueMember = ResourceStrings.GetString(168589);
            // 
            // btnColumnsWidth
            // 
            this.btnColumnsWidth.Location = new System.Drawing.Point(IntConstants.Get(162492), IntConstants.Get(162496));
            this.btnColumnsWidth.Name = ResourceStrings.GetString(185508);
            this.btnColumnsWidth.Size = new System.Drawing.Size(IntConstants.Get(162500), IntConstants.Get(162504));
            this.btnColumnsWidth.TabIndex = IntConstants.Get(162508);
            this.btnColumnsWidth.TabStop = IntConstants.Get(162512) != 0;
            this.btnColumnsWidth.Text = ResourceStrings.GetString(185539);
            this.btnColumnsWidth.UseVisualStyleBackColor = IntConstants.Get(162516) != 0;
            this.btnColumnsWidth.Visible = IntConstants.Get(162520) != 0;
            this.btnColumnsWidth.Click += new System.EventHandler(this.btnColumnsWidth_Click);
            // 
            // frmImportarRepresentantes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(IntConstants.FontFamilyName(162524), IntConstants.FontFamilyName(162528));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)IntConstants.Get(162532);
            this.ClientSize = new System.Drawing.Size(IntConstants.Get(162536), IntConstants.Get(162540));
            this.Controls.Add(this.btnColumnsWidth);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.btnImportar);
            this.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(162544), (System.Drawing.FontStyle)IntConstants.Get(162548), (System.Drawing.GraphicsUnit)IntConstants.Get(162552), (byte)IntConstants.Get(162556));
            this.FormBorderStyle = (System.Windows.Forms.FormBorderStyle)IntConstants.Get(162560);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString(173142))));
            this.Padding = new System.Windows.Forms.Padding(IntConstants.Get(162564), IntConstants.Get(162568), IntConstants.Get(162572), IntConstants.Get(162576));
            this.MaximizeBox = IntConstants.Get(162580) != 0;
            this.MinimizeBox = IntConstants.Get(162584) != 0;
            this.Name = ResourceStrings.GetString(320668);
            this.StartPosition = (System.Windows.Forms.FormStartPosition)IntConstants.Get(162588);
            this.Text = ResourceStrings.GetString(320290);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImportarRepresentantes_FormClosing);
            this.Shown += new System.EventHandler(this.frmImportarRepresentantes_Shown);
            this.groupBox9.ResumeLayout(IntConstants.Get(162592) != 0);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrevisualizacion)).EndInit();
            this.tabControl1.ResumeLayout(IntConstants.Get(162596) != 0);
            this.tabPage1.ResumeLayout(IntConstants.Get(162600) != 0);
            this.groupBox1.ResumeLayout(IntConstants.Get(162604) != 0);
            this.groupBox7.ResumeLayout(IntConstants.Get(162608) != 0);
            this.groupBox6.ResumeLayout(IntConstants.Get(162612) != 0);
            this.groupBox5.ResumeLayout(IntConstants.Get(162616) != 0);
            this.gbxCodigo.ResumeLayout(IntConstants.Get(162620) != 0);
            this.ResumeLayout(IntConstants.Get(162624) != 0);
        }
        #endregion
    }
}
