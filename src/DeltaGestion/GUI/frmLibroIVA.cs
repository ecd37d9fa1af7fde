/*
 * Builds the IVA book screen: once shown, it fills the letter and point-of-sale combo boxes, then
 * calls VisualizarIVA to load the grid, and the Visualizar button runs that same call again. A
 * flag is raised while the combos are refilled and lowered before that first call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using Support;

namespace DeltaGestion.GUI
{
    public partial class frmLibroIVA : FormEx
    {
        /// <summary>
        /// True only while the Shown handler refills the combo boxes, and false again before
        /// VisualizarIVA runs.
        /// </summary>
        private bool ignorar_cambios = false;
        private Point lblGravado_pos;
        private Point txtGravado_pos;
        private Point lblNoGravado_pos;
        private Point txtNoGravado_pos;
        /// <summary>
        /// Filled from Funciones.Letras_IVA on Shown and bound to cmbLetra.
        /// </summary>
        BindingList<string> letras_iva;
        string txtImprimirListado;
        int paddingImprimirListado;
        private IContainer components;
        private GroupBox groupBox18;
        private GroupBox groupBox2;
        private DataGridView dgvLibroIVA;
        private Button btnVisualizar;
        private Button btnImprimirListado;
        private GroupBox groupBox1;
        private Button btnLeerMedidas;
        private Label lblGravado;
        private TextBoxEx txtGravado;
        private Label lblNoGravado;
        private TextBoxEx txtNoGravado;
        private Label lblIVA;
        private TextBoxEx txtIVA;
        private Button btnAbrirReporte;
        private Button btnExportalExcel;
        private Button btnColumnsWidth;
        private DateTimePicker dtpDesde;
        private DateTimePicker dtpHasta;
        private GroupBox groupBox3;
        private ComboBoxEx cmbLetra;
        private GroupBox groupBox4;
        private ComboBoxEx cmbPuntoVenta;
        private Label lblConsultandoComprobantes;
        private short width_gravados = (short)IntConstants.Get(179600);

        public frmLibroIVA()
        {
            InitializeComponent();

            // Runs after InitializeComponent, since the controls must exist before localization
            // rules can be applied to them.
            Funciones.ApplyLocalizationRules(this);
        }

        // ---------------- EVENTOS ----------------

        private void frmLibroIVA_Shown(object sender, EventArgs e)
        {
           this.Cursor = Cursors.WaitCursor;

            // pongo este flag:
            ignorar_cambios = true;

            letras_iva = Funciones.Letras_IVA();
            List<PuntoVenta> puntos_venta = new List<PuntoVenta>();
            puntos_venta.Add(new PuntoVenta { Numero_en_letras = "Todos" });
            puntos_venta.AddRange(DatosGenerales.puntos_venta);

            Funciones.RefreshCombos(cmbLetra, letras_iva);
            Funciones.RefreshCombos(cmbPuntoVenta, puntos_venta);

            cmbPuntoVenta.SaveItem("L_IVA_PuntoV");
            cmbLetra.SaveItem("L_IVA_Letra");

            // The cursor and flag are reset before VisualizarIVA, so the first load runs with the
            // flag false.
            this.Cursor = Cursors.Default;

            ignorar_cambios = false;

            VisualizarIVA();

            Utils.EstaPosicionLaFormAdentroDeLaPantalla(this);
        }

        private void btnVisualizar_Click(object sender, EventArgs e)
        {
            // Reruns the same load used at the end of the Shown handler.
            VisualizarIVA();
        }
    }
}
