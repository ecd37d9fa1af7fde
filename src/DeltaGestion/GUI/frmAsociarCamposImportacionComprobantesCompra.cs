/*
 * Lets the user map free-text import codes to local document types and sale conditions, on two
 * tabs that work the same way. Each tab keeps one association in three places at once: a DataTable
 * bound to its grid, a dictionary handed in by the caller, and a Configuracion dictionary that is
 * written to disk with GuardarConfiguracion. Adding a code validates the input, then updates all
 * three stores. Removing a code deletes the grid row and the dictionary entry but only blanks the
 * configuration value. GetInstance keeps a single open instance, which FormClosing clears.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using TipoDocum = DeltaGestion.Objetos.Documento.TipoDocum;

namespace DeltaGestion.GUI
{
    public class frmAsociarCamposImportacionComprobantesCompra : FormEx
    {
        #region Variables

        /// <summary>
        /// Single open instance handed out by GetInstance; it is reset to null on FormClosing, so
        /// the next call builds a new form.
        /// </summary>
        private static frmAsociarCamposImportacionComprobantesCompra _instance;
        /// <summary>
        /// Column names shared by both tables and by FormatearGrilla, which styles each column by
        /// matching against these names.
        /// </summary>
        private static String columna_codigo_importacion = StringUtil.ColumnasGrillaConfiguracion.CODIGO_IMPORTACION.ToString();
        private static String columna_codigo_local = StringUtil.ColumnasGrillaConfiguracion.CODIGO_LOCAL.ToString();
        private static String columna_valor_local = StringUtil.ColumnasGrillaConfiguracion.VALOR_LOCAL.ToString();

        /// <summary>
        /// These are the caller's own dictionary objects, not copies, so every add and remove made
        /// here is visible to whoever passed them in.
        /// </summary>
        public Dictionary<String, TipoDocum> Tipos_documento_asociados;
        public Dictionary<String, CondicionVenta> Condiciones_asociadas;

        /// <summary>
        /// Grid backing stores: import code, the hidden local value (enum or CondicionVenta object)
        /// and the visible description text.
        /// </summary>
        private DataTable tablaTiposAsociados;
        private DataTable tablaCondicionesAsociadas;

        #endregion

        #region Controles

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabTipoDocumento;
        private System.Windows.Forms.TabPage tabCondicionVenta;
        private System.Windows.Forms.GroupBox gbxTiposDocumento;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dgvTiposDocumento;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label3;
        private TextBoxEx txtTipoDocumento;
        private System.Windows.Forms.Label label2;
        private ComboBoxEx cmbTipoDocumento;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnAsociarTipoDocumento;
        private System.Windows.Forms.Button btnRemoverTipoDocumento;
        private System.Windows.Forms.Button btnMedidasTipoDocumento;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnRemoverCondicionVenta;
        private System.Windows.Forms.DataGridView dgvCondicionesVenta;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnAsociarCondicionVenta;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private TextBoxEx txtCondicionVenta;
        private System.Windows.Forms.Label label9;
        private ComboBoxEx cmbCondicionVenta;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnAceptar;

        #endregion

        /// <summary>
        /// Fills both combos, builds both tables from the passed dictionaries and binds them to the
        /// grids; the dictionaries must not be null.
        /// </summary>
        public frmAsociarCamposImportacionComprobantesCompra(Dictionary<String, TipoDocum> Tipos_documento_asociados, Dictionary<String, CondicionVenta> Condiciones_asociadas)
        {
            InitializeComponent();

            this.Tipos_documento_asociados = Tipos_documento_asociados;
            this.Condiciones_asociadas = Condiciones_asociadas;

            #region Añadimos variables al formulario e inicializamos valores

            // A "(Ninguna)" entry with Id 0 is put ahead of the general list of sale conditions.
            List<CondicionVenta> condicion_ventas = new List<CondicionVenta>() { new CondicionVenta() { Id = 0, Nombre = "(Ninguna)" } };
            condicion_ventas.AddRange(DatosGenerales.condiciones_venta);

            // Only these three document types are meant to be offered. The combo is filled from
            // ObtenerTiposDocumento, using the list derived from them.
            List<TipoDocum> tipo_docums = new List<TipoDocum>();
            tipo_docums.Add(TipoDocum.FacturaCompra);
            tipo_docums.Add(TipoDocum.NotaCreditoCompra);
            tipo_docums.Add(TipoDocum.NotaDebitoCompra);
            List<TipoDocum> TiposDocumOmitidos = DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(tipo_docums);

            cmbTipoDocumento.cargar(
                DocumentoNegocio.ObtenerTiposDocumento(TiposDocumOmitidos, Program.ModoTest, true)
                    .ToList());
            // The validation in AsociarTipoDocumento and AsociarCondicionVenta treats combo index
            // 0 as "nothing chosen".
            cmbTipoDocumento.AgregarItemSeleccione();

            cmbCondicionVenta.cargar(condicion_ventas);
            cmbCondicionVenta.AgregarItemSeleccione();

            tablaTiposAsociados = new DataTable();
            tablaCondicionesAsociadas = new DataTable();

            // The local-value column is typed as TipoDocum or CondicionVenta. The grid hides it,
            // and the text column next to it shows the description.
            tablaTiposAsociados.Columns.Add(columna_codigo_importacion, typeof(string));
            tablaTiposAsociados.Columns.Add(columna_codigo_local, typeof(TipoDocum));
            tablaTiposAsociados.Columns.Add(columna_valor_local, typeof(string));
            tablaCondicionesAsociadas.Columns.Add(columna_codigo_importacion, typeof(string));
            tablaCondicionesAsociadas.Columns.Add(columna_codigo_local, typeof(CondicionVenta));
            tablaCondicionesAsociadas.Columns.Add(columna_valor_local, typeof(string));

            // Pre-existing associations get their description from a Documento built for each
            // type, the same way new ones do in AsociarTipoDocumento.
            foreach (String codigo_importacion in Tipos_documento_asociados.Keys)
            {
                Documento documento = new Documento(Tipos_documento_asociados[codigo_importacion], Program.ModoTest);
                tablaTiposAsociados.Rows.Add(codigo_importacion, Tipos_documento_asociados[codigo_importacion], documento.Tipo_docum_desc);
            }

            foreach (String codigo_importacion in Condiciones_asociadas.Keys)
                tablaCondicionesAsociadas.Rows.Add(codigo_importacion, Condiciones_asociadas[codigo_importacion], Condiciones_asociadas[codigo_importacion].Nombre);

            FormatearGrilla(dgvTiposDocumento, tablaTiposAsociados);
            FormatearGrilla(dgvCondicionesVenta, tablaCondicionesAsociadas);

            #endregion
        }

        /// <summary>
        /// The dictionaries are only used when no instance exists yet. Later calls return the
        /// existing form and ignore the new arguments.
        /// </summary>
        public static frmAsociarCamposImportacionComprobantesCompra GetInstance(Dictionary<String, TipoDocum> Tipos_documento_asociados, Dictionary<String, CondicionVenta> Condiciones_asociadas)
        {
            if (_instance == null)
                _instance = new frmAsociarCamposImportacionComprobantesCompra(Tipos_documento_asociados, Condiciones_asociadas);
            return _instance;
        }

        #region Métodos

        /// <summary>
        /// Rebinds the grid and reapplies column titles, widths and visibility. It is called after
        /// every change to the table.
        /// </summary>
        private void FormatearGrilla(DataGridView grilla, DataTable tabla)
        {
            // Clearing DataSource before assigning the same table again makes the grid rebuild its
            // columns, so the formatting below applies to fresh columns.
            grilla.DataSource = null;
            grilla.DataSource = tabla;

            grilla.ReadOnly = true;

            foreach (DataGridViewColumn c in grilla.Columns)
            {
                String col_name = c.Name;

                if (col_name == columna_codigo_importacion)
                {
                    // The import-code column keeps its internal name as its header text.
                    c.HeaderText = col_name;
                    c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    c.Width = 240;
                }

                else if (col_name == columna_codigo_local)
                    c.Visible = false;

                else if (col_name == columna_valor_local)
                {
                    c.HeaderText = "Código Sistema";
                    c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    c.Width = 100;
                }
            }

            deseleccionarRows(grilla);
        }

        /// <summary>
        /// Only row 0 is unselected. This is the row a freshly bound grid selects, so Remove would
        /// otherwise act on it without an explicit user choice.
        /// </summary>
        private void deseleccionarRows(DataGridView grilla)
        {
            if (grilla.Rows.Count > 0)
                grilla.Rows[0].Selected = false;
        }

        #endregion

        private void frmAsociarCamposImportacionComprobantesCompra_Shown(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabTipoDocumento;
            txtTipoDocumento.Focus();
        }

        /// <summary>
        /// Shows the current column measurements of the document-type grid in a message box.
        /// </summary>
        private void btnMedidasInscripciones_Click(object sender, EventArgs e)
        {
            Utils.ComprobarVisibilidadColumnasInvalidas(dgvTiposDocumento);
            MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvTiposDocumento.Columns));
        }

        private void btnAsociarTipoDocumento_Click(object sender, EventArgs e)
        {
            AsociarTipoDocumento();
        }

        private void btnAsociarCondicionVenta_Click(object sender, EventArgs e)
        {
            AsociarCondicionVenta();
        }

        /// <summary>
        /// KeyChar 13 is Enter, so pressing Enter in the combo behaves like the Associate button.
        /// </summary>
        private void cmbTipoInscripcion_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
                AsociarTipoDocumento();
        }

        private void cmbCondicionVenta_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
                AsociarCondicionVenta();
        }

        private void btnRemoverTipoDocumento_Click(object sender, EventArgs e)
        {
            RemoverTipoDocumento();
        }

        private void btnRemoverCondicionVenta_Click(object sender, EventArgs e)
        {
            RemoverCondicionVenta();
        }

        /// <summary>
        /// Checks in order: code typed, type chosen (index 0 means none), code not already in the
        /// dictionary. Only when all pass does it write the association to the table, the
        /// dictionary and the configuration.
        /// </summary>
        private void AsociarTipoDocumento()
        {
            if (String.IsNullOrWhiteSpace(txtTipoDocumento.Text))
            {
                DialogResult respuesta = MessageBox.Show("Debe escribir un código.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtTipoDocumento.Focus();
            }
            else if (cmbTipoDocumento.SelectedIndex == 0)
            {
                DialogResult respuesta = MessageBox.Show("Debe seleccionar un tipo de documento.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                cmbTipoDocumento.Focus();
            }
            else if (Tipos_documento_asociados.ContainsKey(txtTipoDocumento.Text.Trim()))
            {
                DialogResult respuesta = MessageBox.Show("El código " + txtTipoDocumento.Text + " ya esta asociado.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtTipoDocumento.Focus();
            }
            else
            {
                // The trimmed text is written back to the box before it is used as the key, so the
                // table, the dictionary and the configuration all share the same key.
                txtTipoDocumento.Text = txtTipoDocumento.Text.Trim();
                TipoDocum tipoDocumento = ((TipoDocum)cmbTipoDocumento.SelectedItem);
                Documento documento = new Documento(tipoDocumento, Program.ModoTest);

                tablaTiposAsociados.Rows.Add(txtTipoDocumento.Text, tipoDocumento, documento.Tipo_docum_desc);

                Tipos_documento_asociados.Add(txtTipoDocumento.Text, tipoDocumento);

                // The configuration stores the enum's numeric value as a string. A type whose
                // underlying value is 5 is saved as "5".
                String id_doc = ((int)((TipoDocum)cmbTipoDocumento.SelectedItem)).ToString();

                // The key may already exist with an empty value left by RemoverTipoDocumento, so
                // it is overwritten rather than added twice.
                if (Configuracion.AsociacionImportacionComprobantesCompraTiposDocumento.ContainsKey(txtTipoDocumento.Text))
                    Configuracion.AsociacionImportacionComprobantesCompraTiposDocumento[txtTipoDocumento.Text] = id_doc;
                else
                    Configuracion.AsociacionImportacionComprobantesCompraTiposDocumento.Add(txtTipoDocumento.Text, id_doc);

                // Saving happens on every single association, not on Accept.
                Configuracion.GuardarConfiguracion();

                // Resetting the inputs readies the form for the next code.
                cmbTipoDocumento.SelectedIndex = 0;
                txtTipoDocumento.Text = string.Empty;
                txtTipoDocumento.Focus();
            }

            // Runs after both success and failure, so the grid is rebound even when validation
            // rejected the input.
            FormatearGrilla(dgvTiposDocumento, tablaTiposAsociados);
        }

        /// <summary>
        /// Same validation and three-way update as AsociarTipoDocumento, with the condition's
        /// Nombre as the description. Unlike that method, the grid is only reformatted on success.
        /// </summary>
        private void AsociarCondicionVenta()
        {
            if (String.IsNullOrWhiteSpace(txtCondicionVenta.Text))
            {
                DialogResult respuesta = MessageBox.Show("Debe escribir un código.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtCondicionVenta.Focus();
            }
            else if (cmbCondicionVenta.SelectedIndex == 0)
            {
                DialogResult respuesta = MessageBox.Show("Debe seleccionar una Condición de Venta.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                cmbCondicionVenta.Focus();
            }
            else if (Condiciones_asociadas.ContainsKey(txtCondicionVenta.Text.Trim()))
            {
                DialogResult respuesta = MessageBox.Show("El código " + txtCondicionVenta.Text + " ya esta asociado.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtCondicionVenta.Focus();
            }
            else
            {
                txtCondicionVenta.Text = txtCondicionVenta.Text.Trim();

                tablaCondicionesAsociadas.Rows.Add(txtCondicionVenta.Text, (CondicionVenta)cmbCondicionVenta.SelectedItem, ((CondicionVenta)cmbCondicionVenta.SelectedItem).Nombre);

                Condiciones_asociadas.Add(txtCondicionVenta.Text, (CondicionVenta)cmbCondicionVenta.SelectedItem);

                // The condition's Int16 Id is saved as text. Id 3 becomes "3".
                Int16 cond_venta = ((CondicionVenta)cmbCondicionVenta.SelectedItem).Id;

                if (Configuracion.AsociacionImportacionComprobantesCompraCondicionesVenta.ContainsKey(txtCondicionVenta.Text))
                    Configuracion.AsociacionImportacionComprobantesCompraCondicionesVenta[txtCondicionVenta.Text] = cond_venta.ToString();
                else
                    Configuracion.AsociacionImportacionComprobantesCompraCondicionesVenta.Add(txtCondicionVenta.Text, cond_venta.ToString());

                Configuracion.GuardarConfiguracion();

                cmbCondicionVenta.SelectedIndex = 0;
                txtCondicionVenta.Text = string.Empty;
                txtCondicionVenta.Focus();

                FormatearGrilla(dgvCondicionesVenta, tablaCondicionesAsociadas);
            }
        }

        /// <summary>
        /// Works on the first selected grid row. It first refuses when the table is empty or
        /// nothing is selected, for example right after FormatearGrilla cleared the selection.
        /// </summary>
        private void RemoverTipoDocumento()
        {
            if (tablaTiposAsociados.Rows.Count == 0)
                MessageBox.Show("No existen códigos de importacion para eliminar.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else if (dgvTiposDocumento.SelectedRows.Count == 0)
                MessageBox.Show("No hay datos para eliminar.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else
            {
                try
                {
                    // The key is read from the grid cell before the row is removed, because the
                    // row is gone afterwards.
                    String codigo = (String)dgvTiposDocumento.SelectedRows[0].Cells[columna_codigo_importacion].Value;

                    DialogResult resultado_confirmacion = MessageBox.Show("Está seguro que desea eliminar el código '" + codigo + "'?", "Información", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

                    if (resultado_confirmacion != DialogResult.Yes)
                        return;

                    // Removing a row from a grid bound to a DataTable also deletes the underlying
                    // DataRow, so tablaTiposAsociados shrinks too.
                    dgvTiposDocumento.Rows.Remove(dgvTiposDocumento.SelectedRows[0]);

                    // Remove returns false if the code was not in the dictionary. The result is
                    // not used.
                    bool eliminado = Tipos_documento_asociados.Remove(codigo);

                    if (Configuracion.AsociacionImportacionComprobantesCompraTiposDocumento.ContainsKey(codigo))
                    {
                        // The entry is blanked rather than deleted, so the key stays in the
                        // configuration with an empty value. A later association of the same code
                        // overwrites it.
                        Configuracion.AsociacionImportacionComprobantesCompraTiposDocumento[codigo] = string.Empty;
                        Configuracion.GuardarConfiguracion();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Mirror of RemoverTipoDocumento for the sale-condition grid, the Condiciones_asociadas
        /// dictionary and its configuration entry.
        /// </summary>
        private void RemoverCondicionVenta()
        {
            if (tablaCondicionesAsociadas.Rows.Count == 0)
                MessageBox.Show("No existen códigos de importacion para eliminar.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else if (dgvCondicionesVenta.SelectedRows.Count == 0)
                MessageBox.Show("No hay datos para eliminar.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else
            {
                try
                {
                    String codigo = (String)dgvCondicionesVenta.SelectedRows[0].Cells[columna_codigo_importacion].Value;

                    DialogResult resultado_confirmacion = MessageBox.Show("Está seguro que desea eliminar el código '" + codigo + "'?", "Información", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

                    if (resultado_confirmacion != DialogResult.Yes)
                        return;

                    dgvCondicionesVenta.Rows.Remove(dgvCondicionesVenta.SelectedRows[0]);

                    bool eliminado = Condiciones_asociadas.Remove(codigo);

                    if (Configuracion.AsociacionImportacionComprobantesCompraCondicionesVenta.ContainsKey(codigo))
                    {
                        // As with document types, the configuration key is kept with an empty
                        // value instead of being removed.
                        Configuracion.AsociacionImportacionComprobantesCompraCondicionesVenta[codigo] = string.Empty;
                        Configuracion.GuardarConfiguracion();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Clearing the static instance lets GetInstance create a new form next time, bound to
        /// whatever dictionaries are then passed.
        /// </summary>
        private void frmAsociarCamposImportacionComprobantesCompra_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Aceptar();
        }

        /// <summary>
        /// Only closes the form. Every association was already saved to the configuration when it
        /// was added or removed.
        /// </summary>
        private void Aceptar()
        {
            Close();
        }

        /// <summary>
        /// Disposes the designer component container when it exists, then the base form.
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
        /// Builds the control tree and wires the handlers. The Enter handlers are attached to the
        /// combos, not the text boxes, and the measurements button uses
        /// btnMedidasInscripciones_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabTipoDocumento = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnMedidasTipoDocumento = new System.Windows.Forms.Button();
            this.btnRemoverTipoDocumento = new System.Windows.Forms.Button();
            this.dgvTiposDocumento = new System.Windows.Forms.DataGridView();
            this.gbxTiposDocumento = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnAsociarTipoDocumento = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTipoDocumento = new TextBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbTipoDocumento = new ComboBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.tabCondicionVenta = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnRemoverCondicionVenta = new System.Windows.Forms.Button();
            this.dgvCondicionesVenta = new System.Windows.Forms.DataGridView();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnAsociarCondicionVenta = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtCondicionVenta = new TextBoxEx();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbCondicionVenta = new ComboBoxEx();
            this.label10 = new System.Windows.Forms.Label();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabTipoDocumento.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTiposDocumento)).BeginInit();
            this.gbxTiposDocumento.SuspendLayout();
            this.tabCondicionVenta.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCondicionesVenta)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabTipoDocumento);
            this.tabControl1.Controls.Add(this.tabCondicionVenta);
            // 
            // tabTipoDocumento
            // 
            this.tabTipoDocumento.Controls.Add(this.groupBox2);
            this.tabTipoDocumento.Controls.Add(this.gbxTiposDocumento);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnMedidasTipoDocumento);
            this.groupBox2.Controls.Add(this.btnRemoverTipoDocumento);
            this.groupBox2.Controls.Add(this.dgvTiposDocumento);
            // 
            // btnMedidasTipoDocumento
            // 
            this.btnMedidasTipoDocumento.Click += new System.EventHandler(this.btnMedidasInscripciones_Click);
            // 
            // btnRemoverTipoDocumento
            // 
            this.btnRemoverTipoDocumento.Image = Properties.Resources.eliminar16x16;
            this.btnRemoverTipoDocumento.Click += new System.EventHandler(this.btnRemoverTipoDocumento_Click);
            // 
            // dgvTiposDocumento
            // 
            this.dgvTiposDocumento.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            // 
            // gbxTiposDocumento
            // 
            this.gbxTiposDocumento.Controls.Add(this.label5);
            this.gbxTiposDocumento.Controls.Add(this.btnAsociarTipoDocumento);
            this.gbxTiposDocumento.Controls.Add(this.label4);
            this.gbxTiposDocumento.Controls.Add(this.label3);
            this.gbxTiposDocumento.Controls.Add(this.txtTipoDocumento);
            this.gbxTiposDocumento.Controls.Add(this.label2);
            this.gbxTiposDocumento.Controls.Add(this.cmbTipoDocumento);
            this.gbxTiposDocumento.Controls.Add(this.label1);
            // 
            // btnAsociarTipoDocumento
            // 
            this.btnAsociarTipoDocumento.Image = Properties.Resources.autorizar_por_lote32x32;
            this.btnAsociarTipoDocumento.Click += new System.EventHandler(this.btnAsociarTipoDocumento_Click);
            // 
            // cmbTipoDocumento
            // 
            this.cmbTipoDocumento.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbTipoInscripcion_KeyPress);
            // 
            // tabCondicionVenta
            // 
            this.tabCondicionVenta.Controls.Add(this.groupBox3);
            this.tabCondicionVenta.Controls.Add(this.groupBox4);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnRemoverCondicionVenta);
            this.groupBox3.Controls.Add(this.dgvCondicionesVenta);
            // 
            // btnRemoverCondicionVenta
            // 
            this.btnRemoverCondicionVenta.Image = Properties.Resources.eliminar16x16;
            this.btnRemoverCondicionVenta.Click += new System.EventHandler(this.btnRemoverCondicionVenta_Click);
            // 
            // dgvCondicionesVenta
            // 
            this.dgvCondicionesVenta.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.btnAsociarCondicionVenta);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.txtCondicionVenta);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.cmbCondicionVenta);
            this.groupBox4.Controls.Add(this.label10);
            // 
            // btnAsociarCondicionVenta
            // 
            this.btnAsociarCondicionVenta.Image = Properties.Resources.autorizar_por_lote32x32;
            this.btnAsociarCondicionVenta.Click += new System.EventHandler(this.btnAsociarCondicionVenta_Click);
            // 
            // cmbCondicionVenta
            // 
            this.cmbCondicionVenta.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbCondicionVenta_KeyPress);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Image = Properties.Resources.check_ok32x32;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // frmAsociarCamposImportacionComprobantesCompra
            // 
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.tabControl1);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAsociarCamposImportacionComprobantesCompra_FormClosing);
            this.Shown += new System.EventHandler(this.frmAsociarCamposImportacionComprobantesCompra_Shown);
            this.tabControl1.ResumeLayout(false);
            this.tabTipoDocumento.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTiposDocumento)).EndInit();
            this.gbxTiposDocumento.ResumeLayout(false);
            this.gbxTiposDocumento.PerformLayout();
            this.tabCondicionVenta.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCondicionesVenta)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
