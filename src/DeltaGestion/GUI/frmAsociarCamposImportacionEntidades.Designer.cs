using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmAsociarCamposImportacionEntidades
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new TabControl();
            this.tabTipoInscripcion = new TabPage(); this.tabCondicionVenta = new TabPage(); this.tabProvincias = new TabPage();
            this.tabPaises = new TabPage(); this.tabListasPrecio = new TabPage();
            this.groupBox1 = new GroupBox(); this.label1 = new Label(); this.dgvTiposInscripcion = new DataGridView();
            this.groupBox2 = new GroupBox(); this.label3 = new Label(); this.txtTipoInscripcion = new TextBoxEx(); this.label2 = new Label();
            this.cmbTipoInscripcion = new ComboBoxEx(); this.label4 = new Label(); this.label5 = new Label();
            this.btnAsociarTipoInscripcion = new Button(); this.btnRemoverTipoInscripcion = new Button(); this.btnMedidasInscripciones = new Button();
            this.groupBox3 = new GroupBox(); this.btnRemoverCondicionVenta = new Button(); this.dgvCondicionesVenta = new DataGridView();
            this.groupBox4 = new GroupBox(); this.label6 = new Label(); this.btnAsociarCondicionVenta = new Button(); this.label7 = new Label();
            this.label8 = new Label(); this.txtCondicionVenta = new TextBoxEx(); this.label9 = new Label(); this.cmbCondicionVenta = new ComboBoxEx(); this.label10 = new Label();
            this.groupBox5 = new GroupBox(); this.btnRemoverProvincia = new Button(); this.dgvProvincias = new DataGridView();
            this.groupBox6 = new GroupBox(); this.label11 = new Label(); this.btnAsociarProvincia = new Button(); this.label12 = new Label();
            this.label13 = new Label(); this.txtProvincia = new TextBoxEx(); this.label14 = new Label(); this.cmbProvincia = new ComboBoxEx(); this.label15 = new Label();
            this.groupBox7 = new GroupBox(); this.btnRemoverPais = new Button(); this.dgvPaises = new DataGridView();
            this.groupBox8 = new GroupBox(); this.label16 = new Label(); this.btnAsociarPais = new Button(); this.label17 = new Label();
            this.label18 = new Label(); this.txtPais = new TextBoxEx(); this.label19 = new Label(); this.cmbPais = new ComboBoxEx(); this.label20 = new Label();
            this.groupBox9 = new GroupBox(); this.btnRemoverLista = new Button(); this.dgvListas = new DataGridView();
            this.groupBox10 = new GroupBox(); this.label21 = new Label(); this.btnAsociarLista = new Button(); this.label22 = new Label();
            this.label23 = new Label(); this.txtLista = new TextBoxEx(); this.label24 = new Label(); this.cmbListas = new ComboBoxEx(); this.label25 = new Label();
            this.btnAceptar = new Button();
            this.SuspendLayout();

            DisenarSolapa(this.tabTipoInscripcion, "Tipo de inscripción", this.groupBox2, this.label3, this.txtTipoInscripcion, this.label4, this.label2,
                this.cmbTipoInscripcion, this.label5, this.btnAsociarTipoInscripcion, this.groupBox1, this.dgvTiposInscripcion, this.btnRemoverTipoInscripcion, "");
            this.label1.Name = "label1"; this.label1.SetBounds(160, 224, 420, 20); this.label1.Text = "Seleccione una fila y presione Remover para quitar la asociación";
            this.btnMedidasInscripciones.Name = "btnMedidasInscripciones"; this.btnMedidasInscripciones.SetBounds(114, 218, 40, 30); this.btnMedidasInscripciones.Text = "<>";
            this.btnMedidasInscripciones.Visible = false;
            this.groupBox1.Controls.AddRange(new Control[] { this.label1, this.btnMedidasInscripciones });
            DisenarSolapa(this.tabCondicionVenta, "Condición de venta", this.groupBox4, this.label7, this.txtCondicionVenta, this.label8, this.label9,
                this.cmbCondicionVenta, this.label10, this.btnAsociarCondicionVenta, this.groupBox3, this.dgvCondicionesVenta, this.btnRemoverCondicionVenta, "_condicion_venta");
            DisenarSolapa(this.tabProvincias, "Provincia", this.groupBox6, this.label12, this.txtProvincia, this.label13, this.label14,
                this.cmbProvincia, this.label15, this.btnAsociarProvincia, this.groupBox5, this.dgvProvincias, this.btnRemoverProvincia, "_provincia");
            DisenarSolapa(this.tabPaises, "País", this.groupBox8, this.label17, this.txtPais, this.label18, this.label19,
                this.cmbPais, this.label20, this.btnAsociarPais, this.groupBox7, this.dgvPaises, this.btnRemoverPais, "_pais");
            DisenarSolapa(this.tabListasPrecio, "Lista de precios", this.groupBox10, this.label22, this.txtLista, this.label23, this.label24,
                this.cmbListas, this.label25, this.btnAsociarLista, this.groupBox9, this.dgvListas, this.btnRemoverLista, "_lista");
            foreach (Label instruccion in new Label[] { this.label6, this.label11, this.label16, this.label21 })
            {
                instruccion.SetBounds(8, 22, 580, 20); instruccion.Text = "Asocie cada valor del archivo con un valor del sistema";
            }
            this.groupBox4.Controls.Add(this.label6); this.groupBox6.Controls.Add(this.label11);
            this.groupBox8.Controls.Add(this.label16); this.groupBox10.Controls.Add(this.label21);

            this.btnAsociarTipoInscripcion.Click += new EventHandler(this.btnAsociarTipoInscripcion_Click);
            this.btnAsociarCondicionVenta.Click += new EventHandler(this.btnAsociarCondicionVenta_Click);
            this.btnAsociarProvincia.Click += new EventHandler(this.btnAsociarProvincia_Click);
            this.btnAsociarPais.Click += new EventHandler(this.btnAsociarPais_Click);
            this.btnAsociarLista.Click += new EventHandler(this.btnAsociarLista_Click);
            this.cmbTipoInscripcion.KeyPress += new KeyPressEventHandler(this.cmbTipoInscripcion_KeyPress);
            this.cmbCondicionVenta.KeyPress += new KeyPressEventHandler(this.cmbCondicionVenta_KeyPress);
            this.cmbProvincia.KeyPress += new KeyPressEventHandler(this.cmbProvincia_KeyPress);
            this.cmbPais.KeyPress += new KeyPressEventHandler(this.cmbPais_KeyPress);
            this.cmbListas.KeyPress += new KeyPressEventHandler(this.cmbListas_KeyPress);
            this.btnRemoverTipoInscripcion.Click += new EventHandler(this.btnRemoverTipoInscripcion_Click);
            this.btnRemoverCondicionVenta.Click += new EventHandler(this.btnRemoverCondicionVenta_Click);
            this.btnRemoverProvincia.Click += new EventHandler(this.btnRemoverProvincia_Click);
            this.btnRemoverPais.Click += new EventHandler(this.btnRemoverPais_Click);
            this.btnRemoverLista.Click += new EventHandler(this.btnRemoverLista_Click);
            this.btnMedidasInscripciones.Click += new EventHandler(this.btnMedidasInscripciones_Click);

            this.tabControl1.Name = "tabControl1"; this.tabControl1.SetBounds(8, 8, 620, 430);
            this.tabControl1.TabPages.AddRange(new TabPage[] { this.tabTipoInscripcion, this.tabCondicionVenta, this.tabProvincias, this.tabPaises, this.tabListasPrecio });
            this.btnAceptar.Name = "btnAceptar"; this.btnAceptar.SetBounds(518, 444, 110, 32); this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);

            this.ClientSize = new Size(636, 484);
            this.Controls.AddRange(new Control[] { this.tabControl1, this.btnAceptar });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAsociarCamposImportacionEntidades";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Asociar valores de la importación de entidades";
            this.Shown += new EventHandler(this.frmAsociarCamposImportacionEntidades_Shown);
            this.FormClosing += new FormClosingEventHandler(this.frmAsociarCamposImportacionEntidades_FormClosing);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Lays out one tab: the association box (file value, system value, Asociar) above the box
        /// of associated values (grid and Remover). The grid columns show the Item and Nombre
        /// columns of the tab's table, with Id hidden; their names end in the tab's suffix.
        /// </summary>
        private static void DisenarSolapa(TabPage tab, string titulo, GroupBox gbxAsociar, Label lblArchivo, TextBoxEx txt, Label lblFlecha,
            Label lblSistema, ComboBoxEx cmb, Label lblVacio, Button btnAsociar, GroupBox gbxAsociados, DataGridView dgv, Button btnRemover, string sufijo)
        {
            lblArchivo.SetBounds(8, 48, 200, 20); lblArchivo.Text = "Valor en el archivo";
            txt.SetBounds(8, 70, 200, 23);
            lblFlecha.SetBounds(214, 73, 20, 20); lblFlecha.Text = "=";
            lblSistema.SetBounds(240, 48, 200, 20); lblSistema.Text = "Valor del sistema";
            cmb.SetBounds(240, 70, 220, 23); cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            lblVacio.SetBounds(466, 73, 10, 20); lblVacio.Text = "";
            btnAsociar.SetBounds(480, 66, 100, 30); btnAsociar.Text = "Asociar";
            gbxAsociar.SetBounds(4, 4, 600, 110); gbxAsociar.Text = titulo;
            gbxAsociar.Controls.AddRange(new Control[] { lblArchivo, txt, lblFlecha, lblSistema, cmb, lblVacio, btnAsociar });

            dgv.SetBounds(8, 22, 580, 190);
            dgv.AllowUserToAddRows = false; dgv.AllowUserToDeleteRows = false; dgv.ReadOnly = true; dgv.RowHeadersVisible = false;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv.Columns.Add(new DataGridViewTextBoxColumn { Name = "codigo_importacion" + sufijo, DataPropertyName = "codigo_importacion_lista", HeaderText = "Valor en el archivo" });
            dgv.Columns.Add(new DataGridViewTextBoxColumn { Name = "codigo_local" + sufijo, DataPropertyName = "codigo_local_lista", Visible = false });
            dgv.Columns.Add(new DataGridViewTextBoxColumn { Name = "valor_local" + sufijo, DataPropertyName = "valor_local_lista", HeaderText = "Valor del sistema" });
            btnRemover.SetBounds(8, 218, 100, 30); btnRemover.Text = "Remover";
            gbxAsociados.SetBounds(4, 120, 600, 270); gbxAsociados.Text = "Valores asociados";
            gbxAsociados.Controls.AddRange(new Control[] { dgv, btnRemover });

            tab.Text = titulo;
            tab.Controls.AddRange(new Control[] { gbxAsociar, gbxAsociados });
        }
    }
}
