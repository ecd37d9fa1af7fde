/*
 * Shows one transport at a time from `transporte`. The arrow buttons ask `TransporteNegocio` for
 * the first, previous, next or last one relative to it, and `Mostrar` copies it into the fields.
 * Guardar checks the CUIT and company name, copies the fields back onto the same object and saves
 * it. The controls are laid out in code on a grid of rows and two columns by `Campo` and `Boton`.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Alta, baja y modificación de transportes (Ventas > Remitos y envíos > Transportes).
    /// Recorre los transportes guardados y los graba o elimina con TransporteNegocio; tras cada
    /// cambio recarga DatosGenerales.transportes, que es la lista que ofrecen los remitos.
    /// </summary>
    public class frmABMTransportes : FormEx
    {
        /// <summary>
        /// Current transport; Id 0 means new, so Guardar creates it and Eliminar stays disabled.
        /// </summary>
        private Transporte transporte = new Transporte();

        private TextBox txtCodigo, txtCUIT, txtRSocial, txtFantasia, txtDomicilio, txtCodPost, txtLocalidad, txtZona, txtTelefono, txtEmail, txtObservaciones;
        private ComboBox cmbProvincia, cmbPais;
        private Button btnPrimero, btnAnterior, btnSiguiente, btnUltimo, btnNuevo, btnGuardar, btnEliminar;

        public frmABMTransportes()
        {
            InitializeComponent();
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            // `DisplayMember` and `ValueMember` are set before `DataSource`, and the combos are
            // bound before the first `Cargar`. `Mostrar` selects by `SelectedValue`, which needs
            // `ValueMember` "Id".
            cmbProvincia.DisplayMember = "Nombre";
            cmbProvincia.ValueMember = "Id";
            cmbProvincia.DataSource = DatosGenerales.provincias;
            cmbPais.DisplayMember = "Nombre";
            cmbPais.ValueMember = "Id";
            cmbPais.DataSource = DatosGenerales.paises;
            Cargar(TransporteNegocio.Cargar.Primero_Ingresado);
        }

        private void Cargar(TransporteNegocio.Cargar por)
        {
            // The current transport is passed along with the direction, so previous and next are
            // found relative to it.
            transporte = (Transporte)TransporteNegocio.CargarTransportes(transporte, por);
            Mostrar();
        }

        private void Mostrar()
        {
            txtCodigo.Text = transporte.Codigo;
            // A CUIT of 0 shows as empty text, matching Guardar, which saves empty text as 0.
            txtCUIT.Text = transporte.Cuit > 0 ? transporte.Cuit.ToString() : string.Empty;
            txtRSocial.Text = transporte.Rsocial;
            txtFantasia.Text = transporte.Fantasia;
            txtDomicilio.Text = transporte.Domicilio;
            txtCodPost.Text = transporte.Cod_post;
            txtLocalidad.Text = transporte.Localidad;
            txtZona.Text = transporte.Zona;
            txtTelefono.Text = transporte.Telefono;
            txtEmail.Text = transporte.Email;
            txtObservaciones.Text = transporte.Observaciones;
            if (transporte.Provincia != null && transporte.Provincia.Id > 0)
                cmbProvincia.SelectedValue = transporte.Provincia.Id;
            else
                cmbProvincia.SelectedIndex = -1;
            if (transporte.Pais != null && transporte.Pais.Id > 0)
                cmbPais.SelectedValue = transporte.Pais.Id;
            else
                cmbPais.SelectedIndex = -1;
            btnEliminar.Enabled = transporte.Id > 0;
        }

        private void btnNuevo_Click(object sender, EventArgs e)
        {
            transporte = new Transporte();
            Mostrar();
            txtCodigo.Focus();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            long cuit = 0;
            // An empty CUIT is allowed and saved as 0. Text with separators such as
            // "20-12345678-9" fails `long.TryParse` and is rejected.
            if (txtCUIT.Text.Trim().Length > 0 && !long.TryParse(txtCUIT.Text.Trim(), out cuit))
            {
                MessageBox.Show("El CUIT ingresado no es válido.", "Transportes", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtCUIT.Focus();
                return;
            }
            if (string.IsNullOrWhiteSpace(txtRSocial.Text))
            {
                MessageBox.Show("Debe ingresar la razón social del transporte.", "Transportes", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtRSocial.Focus();
                return;
            }
            // These assignments change `transporte` in memory before the save is tried. If the
            // save fails, the object keeps the edited values.
            transporte.Codigo = txtCodigo.Text.Trim();
            transporte.Cuit = cuit;
            transporte.Rsocial = txtRSocial.Text.Trim();
            transporte.Fantasia = txtFantasia.Text.Trim();
            transporte.Domicilio = txtDomicilio.Text.Trim();
            transporte.Cod_post = txtCodPost.Text.Trim();
            transporte.Localidad = txtLocalidad.Text.Trim();
            transporte.Zona = txtZona.Text.Trim();
            transporte.Telefono = txtTelefono.Text.Trim();
            transporte.Email = txtEmail.Text.Trim();
            transporte.Observaciones = txtObservaciones.Text.Trim();
            // The `as` cast gives null when nothing is selected, so the transport is saved without
            // a province or country.
            transporte.Provincia = cmbProvincia.SelectedItem as Provincia;
            transporte.Pais = cmbPais.SelectedItem as Pais;
            try
            {
                TransporteNegocio.GuardarTransporte(transporte);
                DatosGenerales.CargarTransportes();
                // Shown again after saving so Eliminar is enabled once the transport has an Id.
                Mostrar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Transportes", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            if (transporte.Id <= 0)
                return;
            if (MessageBox.Show("¿Eliminar el transporte " + TransporteNegocio.ObtenerMejorNombre(transporte) + "?", "Transportes", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            try
            {
                TransporteNegocio.EliminarTransporte(transporte);
                DatosGenerales.CargarTransportes();
                // After a delete, the form moves to the first stored transport.
                Cargar(TransporteNegocio.Cargar.Primero_Ingresado);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Transportes", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnPrimero_Click(object sender, EventArgs e) { Cargar(TransporteNegocio.Cargar.Primero_Ingresado); }
        private void btnAnterior_Click(object sender, EventArgs e) { Cargar(TransporteNegocio.Cargar.Por_IDAnterior); }
        private void btnSiguiente_Click(object sender, EventArgs e) { Cargar(TransporteNegocio.Cargar.Por_IDSiguiente); }
        private void btnUltimo_Click(object sender, EventArgs e) { Cargar(TransporteNegocio.Cargar.Ultimo_Ingresado); }

        private TextBox Campo(string titulo, int fila, int columna, int ancho)
        {
            // Each row is 30 px and each column 300 px, with the text box 95 px right of its
            // label. Row 4, column 1 puts the label at (312, 135) and the box at (407, 132).
            int x = 12 + columna * 300, y = 12 + fila * 30;
            Controls.Add(new Label { Text = titulo, AutoSize = true, Location = new Point(x, y + 3) });
            TextBox txt = new TextBox { Location = new Point(x + 95, y), Size = new Size(ancho, 20) };
            Controls.Add(txt);
            return txt;
        }

        private Button Boton(string texto, int x, int y, EventHandler click)
        {
            // Captions of one or two characters, the arrows "<", ">", "|<" and ">|", get 40 px
            // buttons; longer captions get 85 px.
            Button btn = new Button { Text = texto, Location = new Point(x, y), Size = new Size(texto.Length > 2 ? 85 : 40, 28) };
            btn.Click += click;
            Controls.Add(btn);
            return btn;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            txtCodigo = Campo("Código", 0, 0, 100);
            txtCUIT = Campo("CUIT", 0, 1, 120);
            txtRSocial = Campo("Razón social", 1, 0, 490);
            txtFantasia = Campo("Fantasía", 2, 0, 490);
            txtDomicilio = Campo("Domicilio", 3, 0, 490);
            txtLocalidad = Campo("Localidad", 4, 0, 190);
            txtCodPost = Campo("Código postal", 4, 1, 80);
            txtZona = Campo("Zona", 5, 0, 190);
            Controls.Add(new Label { Text = "Provincia", AutoSize = true, Location = new Point(312, 165) });
            cmbProvincia = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(407, 162), Size = new Size(195, 21) };
            Controls.Add(cmbProvincia);
            Controls.Add(new Label { Text = "País", AutoSize = true, Location = new Point(12, 195) });
            cmbPais = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(107, 192), Size = new Size(190, 21) };
            Controls.Add(cmbPais);
            txtTelefono = Campo("Teléfono", 6, 1, 195);
            txtEmail = Campo("E-mail", 7, 0, 490);
            txtObservaciones = Campo("Observaciones", 8, 0, 490);
            txtObservaciones.Multiline = true;
            txtObservaciones.Height = 50;
            btnPrimero = Boton("|<", 12, 320, btnPrimero_Click);
            btnAnterior = Boton("<", 56, 320, btnAnterior_Click);
            btnSiguiente = Boton(">", 100, 320, btnSiguiente_Click);
            btnUltimo = Boton(">|", 144, 320, btnUltimo_Click);
            btnNuevo = Boton("Nuevo", 337, 320, btnNuevo_Click);
            btnGuardar = Boton("Guardar", 427, 320, btnGuardar_Click);
            btnEliminar = Boton("Eliminar", 517, 320, btnEliminar_Click);
            ClientSize = new Size(614, 362);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "frmABMTransportes";
            Text = "Transportes";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
