using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ExcelDataReader;

namespace DeltaGestion.GUI
{
    public partial class frmImportarEntidades : FormEx
    {
        /// <summary>
        /// The column combos, the first-row combo and the defaults share cmbCol_SelectedChanged.
        /// Removing a handler that is not attached does nothing, so this is always safe to call.
        /// </summary>
        private void desuscribirEventosCombo()
        {
            foreach (ComboBox cmb in CombosColumnas())
                cmb.SelectedIndexChanged -= cmbCol_SelectedChanged;
            cmbRutaArchivo.TextChanged -= cmbRutaArchivo_TextChanged;
        }

        private void suscribirEventosCombo()
        {
            foreach (ComboBox cmb in CombosColumnas())
                cmb.SelectedIndexChanged += cmbCol_SelectedChanged;
            cmbRutaArchivo.TextChanged += cmbRutaArchivo_TextChanged;
        }

        private ComboBox[] CombosColumnas()
        {
            return new ComboBox[] { cmbColCodigo, cmbColCUIT, cmbColTipoInscripcion, cmbColRSocial, cmbColFantasia, cmbColCondicionVenta,
                cmbColDireccion, cmbColCodPostal, cmbColLocalidad, cmbColZona, cmbColProvincia, cmbColPais, cmbColEmail, cmbColTelefono,
                cmbColContacto, cmbColRepresentante, cmbColListaPrecio, cmbColBonificacion, cmbColSaldoInicial, cmbColObservaciones,
                cmbFilaPrimerItem, cmbTipoInscripDefecto, cmbCondVentaDefecto, cmbProvinciaDefecto, cmbPaisDefecto, cmbListaPrecioDefecto };
        }

        /// <summary>
        /// True for the combos that map a sheet column to an entity field.
        /// </summary>
        private bool isNumColumna(string nombre)
        {
            return nombre.StartsWith("cmbCol");
        }

        /// <summary>
        /// Trimmed text of the sheet column the combo maps, or empty when it maps none.
        /// </summary>
        private string obtenerValorCeldaExcel(DataRow fila, ComboBox cmb)
        {
            if (cmb.SelectedIndex < 0 || cmb.SelectedIndex >= NoAplicaIndex || cmb.SelectedIndex >= fila.Table.Columns.Count)
                return string.Empty;
            return Convert.ToString(fila[cmb.SelectedIndex]).Trim();
        }

        /// <summary>
        /// First sheet of the chosen file; exDS keeps it until RefrescarRuta clears it.
        /// </summary>
        private DataTable LeerHojaExcel()
        {
            if (exDS == null)
                using (FileStream stream = File.Open(ruta_excel, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (IExcelDataReader excelReader = ExcelReaderFactory.CreateReader(stream))
                    exDS = excelReader.AsDataSet();
            return exDS.Tables.Count > 0 ? exDS.Tables[0] : null;
        }

        /// <summary>
        /// Shows the sheet rows from the first data row on as they would be imported: code,
        /// name, address, tax ID with its kind (CUIT for 11 digits, else DNI) and the tax category
        /// through the associations.
        /// </summary>
        private void PrevisualizarDatos()
        {
            if (string.IsNullOrEmpty(ruta_excel) || !File.Exists(ruta_excel) || tablaEntidadesImportadas == null)
                return;
            try
            {
                tablaEntidadesImportadas.Clear();
                DataTable hoja = LeerHojaExcel();
                for (int i = Math.Max(cmbFilaPrimerItem.SelectedIndex, 0); hoja != null && i < hoja.Rows.Count; i++)
                {
                    DataRow fila = hoja.Rows[i];
                    string codigo = obtenerValorCeldaExcel(fila, cmbColCodigo);
                    string rsocial = obtenerValorCeldaExcel(fila, cmbColRSocial);
                    string cuit = obtenerValorCeldaExcel(fila, cmbColCUIT).Replace("-", "");
                    if (codigo.Length == 0 && rsocial.Length == 0 && cuit.Length == 0)
                        continue;
                    string inscripcion = obtenerValorCeldaExcel(fila, cmbColTipoInscripcion).ToUpper();
                    if (Inscripciones_asociadas.ContainsKey(inscripcion) && Configuracion.InscripcionTributaria_AR.ContainsKey(Inscripciones_asociadas[inscripcion]))
                        inscripcion = Configuracion.InscripcionTributaria_AR[Inscripciones_asociadas[inscripcion]];
                    string tipo_doc = cuit.Length == 0 ? string.Empty : (cuit.Length == 11 ? "CUIT" : "DNI");
                    tablaEntidadesImportadas.Rows.Add(codigo, rsocial, obtenerValorCeldaExcel(fila, cmbColDireccion), cuit, tipo_doc, inscripcion);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "No se puede acceder al archivo.\nEl archivo esta abierto?\n", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            FormatearGrilla();
        }

        private void btnImportar_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ruta_excel) || !File.Exists(ruta_excel))
            {
                MessageBox.Show("Ruta de archivo inválida...\r\nSeleccione un archivo excel a importar...", "Importar entidades", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Handlers of an earlier run are dropped so progress reaches only this run's window.
            estadoNotifier = null;
            tareaFinalizadaHandler = null;
            frmTrabajando frm = new frmTrabajando("Importando entidades...", 0, true);
            NuevoEstado += new DelegadoNuevoEstado(frm.actualizarEstado);
            TareaFinalizada += new DelegadoTareaFinalizada(frm.tareaFinalizada);
            // The worker starts before ShowDialog, which blocks until the import signals the end.
            Thread thr = new Thread(new ThreadStart(StartImport));
            thr.Start();
            frm.ShowDialog(null, true);
        }

        private void frmImportarEntidades_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clears the singleton so GetInstance never returns a disposed form.
            _instance = null;
        }
    }
}
