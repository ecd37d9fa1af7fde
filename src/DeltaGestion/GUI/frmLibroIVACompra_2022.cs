/*
 * A Windows Forms screen for the purchase VAT book: a grid of vouchers filtered by a date range, a
 * letter and a point of sale, with boxes for total, taxed, untaxed and VAT amounts. The
 * constructor prepares the grid, presets the dates, applies configured colours and records where
 * some labels and boxes sit on the form. When the form is shown, it fills the filter combos and
 * runs VisualizarIVA once. The Visualizar button runs that query again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DeltaGestion.Objetos;
using Microsoft.Win32;



namespace DeltaGestion.GUI
{
    public partial class frmLibroIVACompra_2022 : FormEx
    {
        /// <summary>
        /// Set to true while the Shown handler binds the filter combos, so any code that checks it
        /// can tell binding changes from user edits.
        /// </summary>
        bool ignorar_cambios;
        /// <summary>
        /// These form-relative positions are taken once in the constructor, right after
        /// InitializeComponent, so they hold the designer layout.
        /// </summary>
        Point lblTotal_pos;
        Point lblGravado_pos;
        Point lblNoGravado_pos;

        Point txtTotal_pos;
        Point txtGravado_pos;
        Point txtNoGravado_pos;


        private BindingList<string> letras_iva;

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
        private Label lblTotal;
        private TextBoxEx txtTotal;

        public frmLibroIVACompra_2022()
        {
            InitializeComponent();
            dgvLibroIVA.DoubleBuffered(true);
            // Row headers resize to fit their content only when the row counter option is on;
            // otherwise their width is fixed.
            dgvLibroIVA.RowHeadersWidthSizeMode = Configuracion.UsaContadorFilasGrillas ? DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders : DataGridViewRowHeadersWidthSizeMode.DisableResizing;

            try
            {
                // This sets the grid's non-public DoubleBuffered property through reflection. The
                // empty catch lets the form still open if the property cannot be set.
                typeof(DataGridView).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty, null, dgvLibroIVA, new object[] { true });
            }
            catch { }

            // Presets the date pickers to the previous month, so the first automatic query has a
            // range.
            Utils.SetearRangoFechaMesAnterior(dtpDesde, dtpHasta);

            // Custom colours apply only when the configuration turns off the default palette.
            if (!Configuracion.UsaColoresDefecto)
            {
                BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnVisualizar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                dgvLibroIVA.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                lblConsultandoComprobantes.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                btnExportalExcel.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAbrirReporte.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnImprimirListado.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtTotal.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtGravado.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtNoGravado.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtIVA.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            lblTotal_pos = Utils.GetPositionConRespectoAlForm(lblTotal);
            lblGravado_pos = Utils.GetPositionConRespectoAlForm(lblGravado);
            lblNoGravado_pos = Utils.GetPositionConRespectoAlForm(lblNoGravado);

            txtTotal_pos = Utils.GetPositionConRespectoAlForm(txtTotal);
            txtGravado_pos = Utils.GetPositionConRespectoAlForm(txtGravado);
            txtNoGravado_pos = Utils.GetPositionConRespectoAlForm(txtNoGravado);
        }

        string txtImprimirListado;
        int paddingImprimirListado;
        private void frmLibroIVACompra_2022_Shown(object sender, EventArgs e)
        {
            Utils.MostrarTodasLasColumnas(dgvLibroIVA);
            ignorar_cambios = true;

            // Lists the letters the combo offers, in this order.
            letras_iva = new BindingList<string> { Configuracion.ColumnaA, Configuracion.ColumnaB, Configuracion.ColumnaM, Configuracion.ColumnaC, Configuracion.ColumnaR, Configuracion.ColumnaX };

            List<PuntoVenta> puntos_venta = new List<PuntoVenta>();
            // This placeholder carries only Numero_en_letras and is added before the real points
            // of sale, so the "all" option heads the list.
            puntos_venta.Add(new PuntoVenta() { Numero_en_letras = Configuracion.TodosLosPuntosDeVenta });
            puntos_venta.AddRange(DatosGenerales.puntos_venta);

            cmbLetra.DataSource = letras_iva;
            cmbPuntoVenta.DataSource = puntos_venta;

            // Tries to select the "all" placeholder by its text.
            cmbPuntoVenta.Text = Configuracion.TodosLosPuntosDeVenta;
            cmbPuntoVenta.DisplayMember = "Numero_en_letras";

            // Both filters are editable only when this configuration flag is on; otherwise they
            // keep the values set during binding.
            cmbLetra.Enabled = Configuracion.PermitirOrdenesCompraBorradorYAltaDirecta;
            cmbPuntoVenta.Enabled = Configuracion.PermitirOrdenesCompraBorradorYAltaDirecta;

            Utils.MostrarTodasLasColumnas(dgvLibroIVA);
            ignorar_cambios = false;
            // The flag is cleared before the query, so the first load runs with the preset
            // previous-month range and the initial filter values.
            VisualizarIVA();
            // Keeps the window inside the screen bounds after the first load.
            Utils.EstaPosicionLaFormAdentroDeLaPantalla(this);
        }

        private void btnVisualizar_Click(object sender, EventArgs e)
        {
            // Re-runs the same query with whatever dates and filters are selected at click time.
            VisualizarIVA();
        }
    }
}
