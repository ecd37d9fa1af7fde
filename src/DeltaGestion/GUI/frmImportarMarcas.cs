using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using ExcelDataReader;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Imports article brands from the first sheet of an Excel file: each row gives code, name
    /// and exchange factor in the chosen columns. A brand found by code, else by name, is
    /// updated; otherwise it is added. Paths, columns and first row are kept in the configuration.
    /// </summary>
    public class frmImportarMarcas : FormEx
    {
        private static frmImportarMarcas _instance;
        private readonly ComboBox cmbRutaArchivo = new ComboBox();
        private readonly ComboBox cmbFilaPrimerItem = new ComboBox { Name = "cmbFilaPrimerItem", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cmbColCodigo = new ComboBox { Name = "cmbColCodigo", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cmbColNombre = new ComboBox { Name = "cmbColNombre", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cmbColFactorCambio = new ComboBox { Name = "cmbColFactorCambio", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly DataGridView dgvPrevisualizacion = new DataGridView { ReadOnly = true, AllowUserToAddRows = false };
        private readonly DataTable tablaMarcas = new DataTable();
        private int NoAplicaIndex;
        private bool cargando = true;

        public static frmImportarMarcas GetInstance()
        {
            if (_instance == null)
                _instance = new frmImportarMarcas();
            return _instance;
        }

        public frmImportarMarcas()
        {
            Text = "Importar marcas";
            ClientSize = new Size(640, 470);
            tablaMarcas.Columns.Add("Código");
            tablaMarcas.Columns.Add("Nombre");
            tablaMarcas.Columns.Add("Factor de cambio");

            Controls.Add(new Label { Text = "Archivo", Location = new Point(12, 15), AutoSize = true });
            cmbRutaArchivo.SetBounds(110, 12, 420, 23);
            Button btnBuscar = new Button { Text = "Buscar" };
            btnBuscar.SetBounds(536, 10, 90, 27);
            btnBuscar.Click += (s, e) => BuscarArchivo();
            Controls.AddRange(new Control[] { cmbRutaArchivo, btnBuscar });
            Columna("Primera fila", 12, 46, cmbFilaPrimerItem);
            Columna("Col. código", 320, 46, cmbColCodigo);
            Columna("Col. nombre", 12, 78, cmbColNombre);
            Columna("Col. factor", 320, 78, cmbColFactorCambio);
            dgvPrevisualizacion.SetBounds(12, 112, 614, 300);
            dgvPrevisualizacion.DataSource = tablaMarcas;
            Button btnImportar = new Button { Text = "Importar" };
            btnImportar.SetBounds(506, 422, 120, 36);
            btnImportar.Click += (s, e) => Importar();
            Controls.AddRange(new Control[] { dgvPrevisualizacion, btnImportar });

            FormClosing += (s, e) => _instance = null;
            Shown += (s, e) => PrepararFormulario();
        }

        private void Columna(string etiqueta, int x, int y, ComboBox cmb)
        {
            Controls.Add(new Label { Text = etiqueta, Location = new Point(x, y + 3), AutoSize = true });
            cmb.SetBounds(x + 98, y, 200, 23);
            Controls.Add(cmb);
        }

        private void PrepararFormulario()
        {
            cmbFilaPrimerItem.DataSource = DatosGenerales.filasExcel.ToList();
            NoAplicaIndex = DatosGenerales.columnasExcel.Count - 1;
            foreach (ComboBox cmb in new[] { cmbColCodigo, cmbColNombre, cmbColFactorCambio })
            {
                cmb.DataSource = DatosGenerales.columnasExcel.ToList();
                cmb.SelectedIndex = Configuracion.ColumnasExcelMarcas.ContainsKey(cmb.Name) ? Configuracion.ColumnasExcelMarcas[cmb.Name] : NoAplicaIndex;
                cmb.SelectedIndexChanged += (s, e) => ColumnaCambiada((ComboBox)s);
            }
            if (Configuracion.IndexFilaExcelMarcas < cmbFilaPrimerItem.Items.Count)
                cmbFilaPrimerItem.SelectedIndex = Configuracion.IndexFilaExcelMarcas;
            cmbFilaPrimerItem.SelectedIndexChanged += (s, e) => ColumnaCambiada(null);
            cmbRutaArchivo.Items.AddRange(Configuracion.RutasExcelMarcas.ToArray());
            cmbRutaArchivo.Text = Configuracion.RutaExcelMarcasSeleccionada;
            cmbRutaArchivo.TextChanged += (s, e) => Previsualizar();
            cargando = false;
            Previsualizar();
        }

        private void ColumnaCambiada(ComboBox cmb)
        {
            if (cargando)
                return;
            if (cmb != null)
                Configuracion.ColumnasExcelMarcas[cmb.Name] = (short)cmb.SelectedIndex;
            Configuracion.IndexFilaExcelMarcas = cmbFilaPrimerItem.SelectedIndex;
            Configuracion.GuardarConfiguracion();
            Previsualizar();
        }

        private void BuscarArchivo()
        {
            OpenFileDialog dlgOpen = new OpenFileDialog { Filter = "Archivo Excel|*.xls;*.xlsx", CheckFileExists = true };
            if (dlgOpen.ShowDialog(this) != DialogResult.OK)
                return;
            if (!Configuracion.RutasExcelMarcas.Contains(dlgOpen.FileName))
            {
                Configuracion.RutasExcelMarcas.Add(dlgOpen.FileName);
                cmbRutaArchivo.Items.Add(dlgOpen.FileName);
            }
            cmbRutaArchivo.Text = dlgOpen.FileName;
        }

        private DataTable LeerHoja()
        {
            using (FileStream stream = File.Open(cmbRutaArchivo.Text, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader excelReader = ExcelReaderFactory.CreateReader(stream))
            {
                DataSet ds = excelReader.AsDataSet();
                return ds.Tables.Count > 0 ? ds.Tables[0] : null;
            }
        }

        private string Celda(DataRow fila, ComboBox cmb)
        {
            if (cmb.SelectedIndex < 0 || cmb.SelectedIndex >= NoAplicaIndex || cmb.SelectedIndex >= fila.Table.Columns.Count)
                return string.Empty;
            return Convert.ToString(fila[cmb.SelectedIndex]).Trim();
        }

        /// <summary>
        /// Rows from the first data row on that have a code or a name.
        /// </summary>
        private DataTable LeerMarcas()
        {
            DataTable hoja = LeerHoja();
            DataTable marcas = tablaMarcas.Clone();
            for (int i = Math.Max(cmbFilaPrimerItem.SelectedIndex, 0); hoja != null && i < hoja.Rows.Count; i++)
            {
                string codigo = Celda(hoja.Rows[i], cmbColCodigo), nombre = Celda(hoja.Rows[i], cmbColNombre);
                if (codigo.Length > 0 || nombre.Length > 0)
                    marcas.Rows.Add(codigo, nombre, Celda(hoja.Rows[i], cmbColFactorCambio));
            }
            return marcas;
        }

        private void Previsualizar()
        {
            if (cargando)
                return;
            tablaMarcas.Clear();
            if (!File.Exists(cmbRutaArchivo.Text))
                return;
            Configuracion.RutaExcelMarcasSeleccionada = cmbRutaArchivo.Text;
            Configuracion.GuardarConfiguracion();
            try
            {
                tablaMarcas.Merge(LeerMarcas());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "No se puede acceder al archivo.\nEl archivo esta abierto?", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Importar()
        {
            if (!File.Exists(cmbRutaArchivo.Text))
            {
                MessageBox.Show("Seleccione un archivo Excel a importar.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int nuevas = 0, actualizadas = 0;
            Cursor = Cursors.WaitCursor;
            try
            {
                foreach (DataRow fila in LeerMarcas().Rows)
                {
                    string codigo = (string)fila[0], nombre = (string)fila[1], factor = (string)fila[2];
                    MarcaArticulo marca = new MarcaArticulo();
                    if (codigo.Length > 0)
                        marca = MarcasArticuloNegocio.CargarMarcaArticulo(new MarcaArticulo { Codigo = codigo }, MarcasArticuloNegocio.Cargar.Por_Codigo);
                    if (marca.Id <= 0 && nombre.Length > 0)
                        marca = MarcasArticuloNegocio.CargarMarcaArticulo(new MarcaArticulo { Nombre = nombre }, MarcasArticuloNegocio.Cargar.Por_NombreMarca);
                    if (marca.Id > 0) actualizadas++; else nuevas++;
                    if (codigo.Length > 0) marca.Codigo = codigo;
                    if (nombre.Length > 0) marca.Nombre = nombre;
                    decimal factor_cambio;
                    if (decimal.TryParse(factor, out factor_cambio))
                        marca.Factor_cambio = factor_cambio;
                    MarcasArticuloNegocio.GuardarMarcaArticulo(marca);
                }
                DatosGenerales.CargarMarcas();
                MessageBox.Show(string.Concat("Marcas nuevas: ", nuevas, Environment.NewLine, "Marcas actualizadas: ", actualizadas), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Utils.MensajeError("No se pudieron importar las marcas.", ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
