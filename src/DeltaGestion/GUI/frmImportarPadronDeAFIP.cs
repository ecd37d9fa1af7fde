/*
 * Builds a fixed-size confirmation dialog whose Importar and Cancelar buttons close it with OK or
 * Cancel. The two text boxes are public and read-only, so their text is set from code, and
 * LeerArchivoPadrón reads txtPathArchivoImportar, so the path must be set before it is called.
 * That method reads the file twice through PadronIIBBNegocio, once for the row count and once for
 * the first record, and uses the count to decide whether Importar can be pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Objetos.AFIP;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Confirms the import of a province's IIBB register file asked by a remote action: shows
    /// the province, the file, its row count and the dates of its first record.
    /// </summary>
    public class frmImportarPadronDeAFIP : Form
    {
        /// <summary>
        /// Only read as text placed after "Padrón " in the summary label.
        /// </summary>
        public string TipoImportacion;
        public Provincia ProvinciaSeleccionada;
        public TextBox txtProvincia;
        public TextBox txtPathArchivoImportar;
        private Label lblDatosPadron;
        private Button btnImportar;
        private Button btnCancelar;

        /// <summary>
        /// Each call builds a new dialog; no instance is kept or reused.
        /// </summary>
        public static frmImportarPadronDeAFIP GetInstance()
        {
            return new frmImportarPadronDeAFIP();
        }

        public frmImportarPadronDeAFIP()
        {
            Text = "Importar padrón";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(460, 170);

            Controls.Add(new Label { Text = "Provincia:", Location = new Point(12, 15), AutoSize = true });
            txtProvincia = new TextBox { Location = new Point(100, 12), Width = 348, ReadOnly = true };
            Controls.Add(new Label { Text = "Archivo:", Location = new Point(12, 45), AutoSize = true });
            txtPathArchivoImportar = new TextBox { Location = new Point(100, 42), Width = 348, ReadOnly = true };
            lblDatosPadron = new Label { Location = new Point(12, 75), Size = new Size(436, 45) };
            // Each button carries a DialogResult, so clicking it closes a modal dialog with that
            // result without a Click handler.
            btnImportar = new Button { Text = "Importar", Location = new Point(292, 130), DialogResult = DialogResult.OK };
            btnCancelar = new Button { Text = "Cancelar", Location = new Point(373, 130), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { txtProvincia, txtPathArchivoImportar, lblDatosPadron, btnImportar, btnCancelar });
            // Enter and Esc act on these two buttons.
            AcceptButton = btnImportar;
            CancelButton = btnCancelar;
        }

        /// <summary>
        /// Reads the register file named in txtPathArchivoImportar and shows what it holds.
        /// </summary>
        public void LeerArchivoPadrón()
        {
            string ruta = txtPathArchivoImportar.Text;
            // With no file at the path, the label says so and Importar is disabled, leaving only
            // Cancelar.
            if (!System.IO.File.Exists(ruta))
            {
                lblDatosPadron.Text = "El archivo no existe.";
                btnImportar.Enabled = false;
                return;
            }
            int registros = PadronIIBBNegocio.ObtenerCantidadRegistrosPadronDesdeArchivo(ruta);
            RegistroPadron primero = PadronIIBBNegocio.ObtenerPrimerRegistroPadronDesdeArchivo(ruta);
            // "#,0" uses the current culture's group separator, so 12345 rows show as 12.345 or
            // 12,345 depending on the culture.
            lblDatosPadron.Text = "Padrón " + TipoImportacion + ": " + registros.ToString("#,0") + " registros."
                + Environment.NewLine + "Publicación: " + primero.Fecha_publicacion.ToShortDateString()
                + "  Vigencia: " + primero.Vigencia_desde.ToShortDateString() + " al " + primero.Vigencia_hasta.ToShortDateString();
            // A count of zero disables Importar even though the file exists.
            btnImportar.Enabled = registros > 0;
        }
    }
}
