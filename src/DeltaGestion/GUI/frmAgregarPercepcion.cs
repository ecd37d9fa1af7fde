/*
 * Lets the user build the list of perceptions (DocumentoTributo entries) that the caller passes
 * in. The form keeps a reference to that list, not a copy: AgregarPercepcion appends to it and
 * btnQuitar_Click removes from it. After each change, ActualizarTablaPercepciones rebuilds the
 * grid from a report over the list, and PercepcionChanged is raised so the caller can react. Entry
 * runs Tipo, then Percepción, then Jurisdicción, then amount; picking a Tipo calls
 * cargarJurisdicciones, which rebinds the other two combo boxes. Each combo list holds a
 * placeholder at index 0, and the add check treats an index below 1 as nothing chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public class frmAgregarPercepcion : FormEx
    {
        /// <summary>
        /// Raised after every successful add or remove. It is not raised when the user cancels or
        /// when validation fails.
        /// </summary>
        public event PercepcionChangedDelegado PercepcionChanged;
        public delegate void PercepcionChangedDelegado();

        /// <summary>
        /// Percepción choices bound to cmbPercepcion. Item 0 is a placeholder that
        /// AgregarPercepcion rejects (index &lt; 1), so real choices start at index 1.
        /// cargarJurisdicciones clears and refills this list on every Tipo change.
        /// </summary>
        private List<DocumentoTributo> percepciones = new List<DocumentoTributo> { new DocumentoTributo() { Tipo_tributo = (short)DocumentoTributo.TiposTributo.bonificacion_sobre_total } };
        /// <summary>
        /// The entry with Id 0 and a blank name sits at index 0 so the jurisdiction combo also has
        /// a "none" slot that the index &lt; 1 check rejects. paises below follows the same
        /// pattern.
        /// </summary>
        private List<Provincia> provincias = new List<Provincia> { new Provincia() { Id = 0, Nombre = "" } };
        private List<Pais> paises = new List<Pais> { new Pais() { Id = 0, Nombre = "" } };

        private static string percepcion_provincial = "Provincial";
        private static string percepcion_nacional = "Nacional";

        /// <summary>
        /// The caller's list, changed in place by add and remove.
        /// </summary>
        private List<DocumentoTributo> tributos;

        /// <summary>
        /// Stays true until the grid's first Paint, so the selection is cleared exactly once at
        /// first display.
        /// </summary>
        private bool _dgvPercepciones_sinRefrescar = true;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbxTipoPercepcion;
        private ComboBoxEx cmbTipo;
        private System.Windows.Forms.GroupBox gbxProvincia;
        private ComboBoxEx cmbJurisdiccion;
        private System.Windows.Forms.GroupBox groupBox1;
        private TextBoxEx txtMontoPercibido;
        private System.Windows.Forms.Button btnAgregar;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.DataGridView dgvPercepciones;
        private System.Windows.Forms.Button btnQuitar;
        private System.Windows.Forms.GroupBox groupBox2;
        private ComboBoxEx cmbPercepcion;
        private System.Windows.Forms.Button btnColumnsWidth;
        private System.Windows.Forms.Button btnCerrar;

        /// <summary>
        /// The tributos list is kept by reference, so entries added here appear in the caller's
        /// list without any copy-back.
        /// </summary>
        public frmAgregarPercepcion(List<DocumentoTributo> tributos)
        {
            InitializeComponent();
            Utils.AddresizeColumnHandler(this, true);

            // Added after the placeholder, so real provinces and countries start at index 1.
            this.provincias.AddRange(DatosGenerales.provincias);
            this.paises.AddRange(DatosGenerales.paises);

            this.tributos = tributos;

            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                this.cmbTipo.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.cmbJurisdiccion.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.cmbPercepcion.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.txtMontoPercibido.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                this.btnAgregar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnQuitar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnCerrar.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                this.dgvPercepciones.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                this.dgvPercepciones.DefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;

                this.dgvPercepciones.EnableHeadersVisualStyles = false;
            }

            // The items are blank, Provincial and Nacional, at indexes 0, 1 and 2, which are the
            // cases switched on in cargarJurisdicciones. AgregarPercepcion compares cmbTipo.Text
            // against the same static strings.
            cmbTipo.Items.AddRange(new object[] { string.Empty, percepcion_provincial, percepcion_nacional });
            cmbTipo.SelectedIndex = -1;

            cmbPercepcion.Text = "";
            cmbJurisdiccion.Text = "";

            ActualizarTablaPercepciones();

            // Subscribed only after SelectedIndex is set to -1 above, so the initial setup does
            // not run cargarJurisdicciones.
            this.cmbTipo.SelectedIndexChanged += new System.EventHandler(this.CmbTipoPercepcion_SelectedIndexChanged);
        }

        /// <summary>
        /// Rebuilds the grid from scratch. Clearing the columns lets them be generated again from
        /// the report rows, so all widths and headers below are reapplied on every call.
        /// </summary>
        void ActualizarTablaPercepciones()
        {
            dgvPercepciones.DataSource = null;
            dgvPercepciones.Rows.Clear();
            dgvPercepciones.Columns.Clear();

            dgvPercepciones.Enabled = false;

            // The grid shows the report rows for the current tributos, not the DocumentoTributo
            // objects themselves.
            dgvPercepciones.DataSource = Objetos.Reportes.ReportePercepcionesDocumento(tributos, true).FilasReporte;

            dgvPercepciones.Enabled = true;
            dgvPercepciones.Refresh();

            // Columns are matched by property name of the report rows. A renamed property falls
            // into the final else and is hidden.
            foreach (DataGridViewColumn dgvc in dgvPercepciones.Columns)
            {
                dgvc.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                string c = dgvc.Name;

                if (c.Equals("Item"))
                {
                    dgvc.Width = 40;
                }
                else if (c.Equals("Percepcion"))
                {
                    dgvc.HeaderText = "Percepción";
                    dgvc.Width = 220;
                }
                else if (c.Equals("Jurisdiccion"))
                {
                    dgvc.HeaderText = "Jurisdicción";
                    dgvc.Width = 140;
                }
                else if (c.Equals("Valor"))
                {
                    dgvc.HeaderText = "Monto";
                    dgvc.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
                    dgvc.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvc.Width = 100;
                }
                else
                {
                    // Any column not named here is hidden, including Tributo, which
                    // btnQuitar_Click reads to find the entry to remove.
                    dgvc.Visible = false;
                }
            }

            // Runs after the widths are set. Because every refresh resets Jurisdiccion to 140, the
            // scrollbar adjustment never stacks across calls.
            revisarScrollBar();
            deseleccionarRowsPercepciones();
        }

        /// <summary>
        /// When the grid's vertical scrollbar is showing, shrinks the Jurisdiccion column by its
        /// width. For example, a 17-pixel bar leaves 140 - 17 = 123, keeping the visible columns
        /// (40 + 220 + 123 + 100) inside the grid.
        /// </summary>
        private void revisarScrollBar()
        {
            VScrollBar vScrollBar = dgvPercepciones.Controls.OfType<VScrollBar>().FirstOrDefault(); // returns null if none found

            if (vScrollBar != null)
            {
                if (vScrollBar.Visible == true)
                {
                    DataGridViewColumn dgvc = dgvPercepciones.Columns["Jurisdiccion"];
                    dgvc.Width = dgvc.Width - vScrollBar.Width;
                }
            }
        }

        /// <summary>
        /// MultiSelect is off in InitializeComponent, so clearing the first selected row clears the
        /// whole selection.
        /// </summary>
        private void deseleccionarRowsPercepciones()
        {
            if (dgvPercepciones.SelectedRows.Count > 0)
                dgvPercepciones.SelectedRows[0].Selected = false;
        }
        
        #region manejo de controles
        // ================================
        // manejo de controles
        // ================================
        private void CmbTipoPercepcion_SelectedIndexChanged(object sender, EventArgs e)
        {
            cargarJurisdicciones(cmbTipo.SelectedIndex);
        }

        /// <summary>
        /// Rebinds cmbPercepcion and cmbJurisdiccion for a Tipo index. Any index other than 1 or 2
        /// (0, or -1 after an add) leaves only the placeholder percepción and no jurisdiction
        /// source.
        /// </summary>
        private void cargarJurisdicciones(int selectedIndex)
        {
            // The placeholder is re-added first so index 0 always remains the rejected slot.
            percepciones.Clear();
            percepciones.Add(new DocumentoTributo() { Tipo_tributo = (short)DocumentoTributo.TiposTributo.bonificacion_sobre_total });

            // Detached before the lists change and rebound afterwards, so the combos pick up the
            // rebuilt contents.
            cmbPercepcion.DataSource = null;
            cmbJurisdiccion.DataSource = null;

            switch (selectedIndex)
            {
                case 0:
                    cmbPercepcion.Text = "";
                    cmbJurisdiccion.Text = "";
                    break;

                case 1: //percepcion_provincial:
                    cmbJurisdiccion.DataSource = provincias;
                    cmbJurisdiccion.DisplayMember = "Nombre";
                    cmbJurisdiccion.ValueMember = "Id";

                    percepciones.Add(new DocumentoTributo() { Tipo_tributo = (short)DocumentoTributo.TiposTributo.perc_tributos_provinciales });
                    break;


                // Nacional: the jurisdiction list is countries. Only this branch offers the
                // internal-tax perception types.
                case 2: // percepcion aduanera
                    cmbJurisdiccion.DataSource = paises;
                    cmbJurisdiccion.DisplayMember = "Nombre";
                    cmbJurisdiccion.ValueMember = "Id";

                    percepciones.Add(new DocumentoTributo() { Tipo_tributo = (short)DocumentoTributo.TiposTributo.bonificacion_sobre_total });
                    percepciones.Add(new DocumentoTributo() { Tipo_tributo = (short)DocumentoTributo.TiposTributo.impuestos_internos });

                    // es la unica que permite percepciones sobre los impuestos internos
                    percepciones.Add(new DocumentoTributo() { Tipo_tributo = (short)DocumentoTributo.TiposTributo.imp_interno_u_otros_conceptos });

                    break;
            }

            // When a real option exists, index 1 (the first one after the placeholder) is
            // preselected. When only the placeholder exists, index 0 is selected.
            cmbPercepcion.DataSource = percepciones;
            cmbPercepcion.DisplayMember = "Nombre";
            cmbPercepcion.ValueMember = "Tipo_tributo";

            // seleccionamos autom por insistencia de los usuarios. se que contra todo el resto del sistema pero pues.
            if (cmbPercepcion.Items.Count == 1)
            {
                cmbPercepcion.SelectedIndex = 0;
            }
            else if (cmbPercepcion.Items.Count > 1)
            {
                cmbPercepcion.SelectedIndex = 1;
            }

            if (cmbJurisdiccion.Items.Count == 1)
            {
                cmbJurisdiccion.SelectedIndex = 0;
            }
            else if (cmbJurisdiccion.Items.Count > 1)
            {
                cmbJurisdiccion.SelectedIndex = 1;
            }

            cmbPercepcion.Refresh();
            cmbJurisdiccion.Refresh();

            // Copies the selected entry's Nombre into the combo's editable text.
            if (cmbPercepcion.SelectedItem as DocumentoTributo != null)
            {
                cmbPercepcion.Text = ((DocumentoTributo)cmbPercepcion.SelectedItem).Nombre;
            }
        }

        /// <summary>
        /// Enter moves focus to the next field unless the blank Tipo (index 0) is selected. Handled
        /// suppresses the key's default handling. The next two handlers follow the same pattern for
        /// their own placeholder.
        /// </summary>
        private void cmbTipo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;

                if (cmbTipo.SelectedIndex == 0) return;

                cmbPercepcion.Focus();
            }
        }

        private void cmbPercepcion_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;

                if (cmbPercepcion.SelectedIndex == 0) return;

                cmbJurisdiccion.Focus();
            }
        }

        private void cmbJurisdiccion_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;

                if (cmbJurisdiccion.SelectedIndex == 0) return;

                txtMontoPercibido.Focus();
            }
        }

        /// <summary>
        /// A blank amount ignores Enter. Any other text goes to AgregarPercepcion, which shows its
        /// own error for an invalid value.
        /// </summary>
        private void txtMontoPercibido_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;

                if (String.IsNullOrWhiteSpace(txtMontoPercibido.Text)) return;

                AgregarPercepcion();
            }
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            AgregarPercepcion();
        }

        /// <summary>
        /// Validates the entry, builds a DocumentoTributo from the selected type and amount,
        /// appends it to tributos, refreshes the grid, notifies listeners, then resets the inputs
        /// for the next entry.
        /// </summary>
        private void AgregarPercepcion()
        {
            if (cmbPercepcion.SelectedIndex < 1 || cmbJurisdiccion.SelectedIndex < 1)
            {
                // si no configura una percepcion (al menos el tipo y la jurisdiccion mostramos mensaje)
                MessageBox.Show(this, "No se pudo agregar la percepción" + "\n..." + "\nDebe seleccionar el TIPO y la JURISDICCIÓN para poder agregar una percepción" + "\n...", "Percepción", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // If TryParse fails, it leaves monto_percibido at 0, so unparseable text is rejected
            // below the same way as an empty box.
            decimal monto_percibido = 0.00m;

            if (!String.IsNullOrWhiteSpace(txtMontoPercibido.Text))
            {
                decimal.TryParse(txtMontoPercibido.Text, out monto_percibido);
            }

            if (monto_percibido == 0.00m)
            {
                // si no configura el monto percibido mostramos mensaje
                MessageBox.Show(this, "No se pudo agregar la percepción" + "\n..." + "\nPara agregar una percepción es necesario definir el monto final a percibir" + "\n...", "Percepción", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DocumentoTributo aux = new DocumentoTributo();

            aux.Valor = monto_percibido;

            try
            {
                // seteamos el tipo de tributo que tenemos que agregar
                DocumentoTributo dt= (DocumentoTributo)cmbPercepcion.SelectedItem;
                // Only the type is copied from the combo's item. The placeholder object itself is
                // never added.
                aux.Tipo_tributo = dt.Tipo_tributo;

                // seteamos la jurisdiccion en que será percibido el mencionado monto
                
                if (cmbTipo.Text == percepcion_provincial)
                {
                    Provincia p = (Provincia)cmbJurisdiccion.SelectedItem;
                    aux.Id_provincia = p.Id;
                }
                else
                {
                    // For Nacional, the chosen country only has to pass the index check. No
                    // country id is stored on the entry.
                    aux.Id_provincia = 0;
                }
            }
            catch (Exception ex)
            {
                aux = null;
                MessageBox.Show(this, "No se pudo agregar la percepción" + "\n..." + "\nOcurrió el siguiente error mientras tratábamos de persistir ésta percepción" + "\n...\n" + ex.Message, "Percepción", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // A null here means the catch above already showed the error, so the list is left
            // unchanged.
            if (aux == null) return;

            tributos.Add(aux);

            // actualizamos la tabla de percepciones
            ActualizarTablaPercepciones();

            // actualizamos el monto percibido del facturador
            if (PercepcionChanged != null)
            {
                this.PercepcionChanged();
            }

            txtMontoPercibido.Text = string.Empty;
            // Setting -1 fires SelectedIndexChanged, and cargarJurisdicciones(-1) resets both
            // dependent combos to the placeholder state.
            cmbTipo.SelectedIndex = -1;
            cmbTipo.Focus();
        }

        /// <summary>
        /// Removes the one selected grid row's perception after confirmation. The visible
        /// Percepcion text is used only for the prompt; the hidden Tributo cell finds the object to
        /// remove.
        /// </summary>
        private void btnQuitar_Click(object sender, EventArgs e)
        {
            if (dgvPercepciones.SelectedRows == null || dgvPercepciones.SelectedRows.Count == 0)
            {
                MessageBox.Show(this, "No ha seleccionado ninguna percepción de la lista de percepciones" + "\n...", "Percepción", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // MultiSelect is off, so this branch acts only as a guard.
            if (dgvPercepciones.SelectedRows.Count > 1)
            {
                MessageBox.Show(this, "No puede quitar mas de una percepción a la vez" + "\n...", "Percepción", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string s = "";

            s = dgvPercepciones.Rows[dgvPercepciones.SelectedRows[0].Index].Cells["Percepcion"].Value?.ToString();

            if (MessageBox.Show(this, "Se eliminará la percepción con el siguiente detalle..."
                                                            + "\n..." + "\n..." + s
                                                            + "\n...\n" + "\n¿Confirma que éste valor sea eliminado de las percepciones aplicadas al comprobante luego?", "Percepción", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;


            // The hidden Tributo cell is expected to hold the DocumentoTributo itself;
            // if it holds anything else, the as-cast returns null and nothing is removed.
            DocumentoTributo tributo = dgvPercepciones.Rows[dgvPercepciones.SelectedRows[0].Index].Cells["Tributo"].Value as DocumentoTributo;

            if (tributo != null)
            {
                // List.Remove deletes the first matching element, and the grid plus listeners are
                // refreshed only when an object was found.
                tributos.Remove(tributo);

                ActualizarTablaPercepciones();

                // actualizamos el monto percibido del facturador
                if (PercepcionChanged != null)
                {
                    this.PercepcionChanged();
                }
            }
        }
        #endregion
        /// <summary>
        /// The button is created hidden. When shown, it displays a summary of the grid's column
        /// measurements.
        /// </summary>
        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvPercepciones.Columns));
        }

        /// <summary>
        /// A click on empty grid space clears the selection, so a following Quitar reports that
        /// nothing is selected.
        /// </summary>
        private void dgvPercepciones_MouseClick(object sender, MouseEventArgs e)
        {
            if (dgvPercepciones.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                this.deseleccionarRowsPercepciones();
            }
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clears whatever row is selected at the grid's first paint, so the list first appears
        /// with no selection.
        /// </summary>
        private void dgvPercepciones_Paint(object sender, PaintEventArgs e)
        {
            if (_dgvPercepciones_sinRefrescar)
            {
                _dgvPercepciones_sinRefrescar = false;
                this.deseleccionarRowsPercepciones();
            }
        }

        /// <summary>
        /// Disposes the designer component container, then the base form.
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
        /// Builds the controls. btnCerrar has DialogResult Cancel and is also the form's
        /// CancelButton, so Escape closes the dialog the same way as clicking it. The grid is
        /// read-only, full-row select, single selection, with only a vertical scrollbar.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAgregarPercepcion));
            this.gbxTipoPercepcion = new System.Windows.Forms.GroupBox();
            this.cmbTipo = new ComboBoxEx();
            this.gbxProvincia = new System.Windows.Forms.GroupBox();
            this.cmbJurisdiccion = new ComboBoxEx();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtMontoPercibido = new TextBoxEx();
            this.btnAgregar = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.btnCerrar = new System.Windows.Forms.Button();
            this.btnColumnsWidth = new System.Windows.Forms.Button();
            this.dgvPercepciones = new System.Windows.Forms.DataGridView();
            this.btnQuitar = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbPercepcion = new ComboBoxEx();
            this.gbxTipoPercepcion.SuspendLayout();
            this.gbxProvincia.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPercepciones)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxTipoPercepcion
            // 
            this.gbxTipoPercepcion.Controls.Add(this.cmbTipo);
            this.gbxTipoPercepcion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxTipoPercepcion.Location = new System.Drawing.Point(12, 12);
            this.gbxTipoPercepcion.Name = "gbxTipoPercepcion";
            this.gbxTipoPercepcion.Size = new System.Drawing.Size(124, 53);
            this.gbxTipoPercepcion.TabIndex = 0;
            this.gbxTipoPercepcion.TabStop = false;
            this.gbxTipoPercepcion.Text = "Item";
            // 
            // cmbTipo
            // 
            this.cmbTipo.CancelKeys = false;
            this.cmbTipo.FormattingEnabled = true;
            this.cmbTipo.LastControlForm = false;
            this.cmbTipo.Location = new System.Drawing.Point(6, 20);
            this.cmbTipo.Name = "cmbTipo";
            this.cmbTipo.Size = new System.Drawing.Size(112, 24);
            this.cmbTipo.TabIndex = 0;
            this.cmbTipo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbTipo_KeyPress);
            // 
            // gbxProvincia
            // 
            this.gbxProvincia.Controls.Add(this.cmbJurisdiccion);
            this.gbxProvincia.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxProvincia.Location = new System.Drawing.Point(318, 12);
            this.gbxProvincia.Name = "gbxProvincia";
            this.gbxProvincia.Size = new System.Drawing.Size(204, 53);
            this.gbxProvincia.TabIndex = 2;
            this.gbxProvincia.TabStop = false;
            this.gbxProvincia.Text = "Jurisdicción";
            // 
            // cmbJurisdiccion
            // 
            this.cmbJurisdiccion.CancelKeys = false;
            this.cmbJurisdiccion.FormattingEnabled = true;
            this.cmbJurisdiccion.LastControlForm = false;
            this.cmbJurisdiccion.Location = new System.Drawing.Point(6, 20);
            this.cmbJurisdiccion.Name = "cmbJurisdiccion";
            this.cmbJurisdiccion.Size = new System.Drawing.Size(192, 24);
            this.cmbJurisdiccion.TabIndex = 0;
            this.cmbJurisdiccion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbJurisdiccion_KeyPress);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtMontoPercibido);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 71);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(300, 53);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Monto Percibido";
            // 
            // txtMontoPercibido
            // 
            this.txtMontoPercibido.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMontoPercibido.IsDecimalNumeric = true;
            this.txtMontoPercibido.LastControlForm = false;
            this.txtMontoPercibido.Location = new System.Drawing.Point(6, 19);
            this.txtMontoPercibido.Multiline = true;
            this.txtMontoPercibido.Name = "txtMontoPercibido";
            this.txtMontoPercibido.Size = new System.Drawing.Size(288, 26);
            this.txtMontoPercibido.TabIndex = 0;
            this.txtMontoPercibido.Tag = "0.00";
            this.txtMontoPercibido.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMontoPercibido_KeyPress);
            // 
            // btnAgregar
            // 
            this.btnAgregar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAgregar.Image = DeltaGestion.Properties.Resources.flecha_abajo32x32;
            this.btnAgregar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAgregar.Location = new System.Drawing.Point(318, 71);
            this.btnAgregar.Name = "btnAgregar";
            this.btnAgregar.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.btnAgregar.Size = new System.Drawing.Size(204, 53);
            this.btnAgregar.TabIndex = 4;
            this.btnAgregar.Text = "Agregar";
            this.btnAgregar.UseVisualStyleBackColor = true;
            this.btnAgregar.Click += new System.EventHandler(this.btnAgregar_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.btnCerrar);
            this.groupBox7.Controls.Add(this.btnColumnsWidth);
            this.groupBox7.Controls.Add(this.dgvPercepciones);
            this.groupBox7.Controls.Add(this.btnQuitar);
            this.groupBox7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.groupBox7.Location = new System.Drawing.Point(12, 130);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(510, 289);
            this.groupBox7.TabIndex = 5;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Percepciones";
            // 
            // btnCerrar
            // 
            this.btnCerrar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCerrar.Image = DeltaGestion.Properties.Resources.check_ok32x32;
            this.btnCerrar.Location = new System.Drawing.Point(444, 239);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(60, 44);
            this.btnCerrar.TabIndex = 3;
            this.btnCerrar.UseVisualStyleBackColor = true;
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // btnColumnsWidth
            // 
            this.btnColumnsWidth.Location = new System.Drawing.Point(132, 239);
            this.btnColumnsWidth.Name = "btnColumnsWidth";
            this.btnColumnsWidth.Size = new System.Drawing.Size(75, 23);
            this.btnColumnsWidth.TabIndex = 2;
            this.btnColumnsWidth.TabStop = false;
            this.btnColumnsWidth.Text = "Columnas";
            this.btnColumnsWidth.UseVisualStyleBackColor = true;
            this.btnColumnsWidth.Visible = false;
            this.btnColumnsWidth.Click += new System.EventHandler(this.btnColumnsWidth_Click);
            // 
            // dgvPercepciones
            // 
            this.dgvPercepciones.AllowUserToAddRows = false;
            this.dgvPercepciones.AllowUserToDeleteRows = false;
            this.dgvPercepciones.AllowUserToResizeColumns = false;
            this.dgvPercepciones.AllowUserToResizeRows = false;
            this.dgvPercepciones.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvPercepciones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPercepciones.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvPercepciones.Location = new System.Drawing.Point(6, 19);
            this.dgvPercepciones.MultiSelect = false;
            this.dgvPercepciones.Name = "dgvPercepciones";
            this.dgvPercepciones.ReadOnly = true;
            this.dgvPercepciones.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvPercepciones.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPercepciones.Size = new System.Drawing.Size(498, 214);
            this.dgvPercepciones.TabIndex = 0;
            this.dgvPercepciones.Paint += new System.Windows.Forms.PaintEventHandler(this.dgvPercepciones_Paint);
            this.dgvPercepciones.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvPercepciones_MouseClick);
            // 
            // btnQuitar
            // 
            this.btnQuitar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnQuitar.Image = DeltaGestion.Properties.Resources.eliminar16x16;
            this.btnQuitar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnQuitar.Location = new System.Drawing.Point(6, 239);
            this.btnQuitar.Margin = new System.Windows.Forms.Padding(0);
            this.btnQuitar.Name = "btnQuitar";
            this.btnQuitar.Size = new System.Drawing.Size(120, 44);
            this.btnQuitar.TabIndex = 1;
            this.btnQuitar.Text = "Percepción";
            this.btnQuitar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnQuitar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnQuitar.UseVisualStyleBackColor = true;
            this.btnQuitar.Click += new System.EventHandler(this.btnQuitar_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmbPercepcion);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(142, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(170, 53);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Percepción";
            // 
            // cmbPercepcion
            // 
            this.cmbPercepcion.CancelKeys = false;
            this.cmbPercepcion.FormattingEnabled = true;
            this.cmbPercepcion.LastControlForm = false;
            this.cmbPercepcion.Location = new System.Drawing.Point(6, 20);
            this.cmbPercepcion.Name = "cmbPercepcion";
            this.cmbPercepcion.Size = new System.Drawing.Size(158, 24);
            this.cmbPercepcion.TabIndex = 0;
            this.cmbPercepcion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbPercepcion_KeyPress);
            // 
            // frmAgregarPercepcion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCerrar;
            this.ClientSize = new System.Drawing.Size(534, 431);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.btnAgregar);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbxProvincia);
            this.Controls.Add(this.gbxTipoPercepcion);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAgregarPercepcion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Percepciones";
            this.gbxTipoPercepcion.ResumeLayout(false);
            this.gbxProvincia.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPercepciones)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
