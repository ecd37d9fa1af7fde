/*
 * Keeps one representative in `representante` and moves it between the grid, the fields and
 * `RepresentanteNegocio`. Picking a grid row copies that object into the fields; Nuevo swaps in a
 * blank object with Id 0. Guardar writes the trimmed field values back onto that same object and
 * saves it, whether it is new or already stored. After a save or delete the grid is bound again
 * from a fresh load. `GetInstance` hands back the open window while it lives, and the FormClosed
 * handler clears the static reference.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Sales representatives of the company: the list on the left, the selected one (or a new one)
    /// in the fields on the right. Saving or deleting reloads the list and the shared list in
    /// DatosGenerales that the entity forms read.
    /// </summary>
    public class frmABMRepresentantes : FormEx
    {
        /// <summary>
        /// Single window handed out by `GetInstance`; it is cleared on close and checked for
        /// `IsDisposed`, so a closed form is never returned.
        /// </summary>
        private static frmABMRepresentantes _instance;

        /// <summary>
        /// The representative in the fields; an Id of 0 marks one not yet saved, which Guardar
        /// saves and Eliminar ignores.
        /// </summary>
        private Representante representante = new Representante();
        private DataGridView dgvRepresentantes;
        private TextBoxEx txtCodigo;
        private TextBoxEx txtNombre;
        private NumericUpDownEx numComision;
        private Button btnNuevo;
        private Button btnGuardar;
        private Button btnEliminar;
        private Button btnCerrar;

        public static frmABMRepresentantes GetInstance()
        {
            if (_instance == null || _instance.IsDisposed)
                _instance = new frmABMRepresentantes();
            return _instance;
        }

        public frmABMRepresentantes()
        {
            // With `AutoGenerateColumns` off only the three columns below appear. Whole-row,
            // single selection means `CurrentRow` always stands for exactly one representative.
            dgvRepresentantes = new DataGridView { Location = new Point(12, 12), Size = new Size(360, 300), ReadOnly = true, AllowUserToAddRows = false,
                AllowUserToDeleteRows = false, RowHeadersVisible = false, MultiSelect = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoGenerateColumns = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            dgvRepresentantes.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Codigo", HeaderText = "Código", FillWeight = 25 });
            dgvRepresentantes.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Nombre", HeaderText = "Nombre", FillWeight = 55 });
            dgvRepresentantes.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Comision", HeaderText = "Comisión %", FillWeight = 20 });
            dgvRepresentantes.SelectionChanged += new EventHandler(dgvRepresentantes_SelectionChanged);

            Controls.Add(new Label { Text = "Código", AutoSize = true, Location = new Point(386, 15) });
            Controls.Add(new Label { Text = "Nombre", AutoSize = true, Location = new Point(386, 63) });
            Controls.Add(new Label { Text = "Comisión %", AutoSize = true, Location = new Point(386, 111) });
            txtCodigo = new TextBoxEx { Location = new Point(386, 33), Size = new Size(120, 23) };
            txtNombre = new TextBoxEx { Location = new Point(386, 81), Size = new Size(220, 23) };
            numComision = new NumericUpDownEx { Location = new Point(386, 129), Size = new Size(90, 23), DecimalPlaces = 2, Maximum = 100 };
            btnNuevo = new Button { Text = "Nuevo", Location = new Point(386, 170), Size = new Size(105, 30) };
            btnGuardar = new Button { Text = "Guardar", Location = new Point(501, 170), Size = new Size(105, 30) };
            btnEliminar = new Button { Text = "Eliminar", Location = new Point(386, 206), Size = new Size(105, 30) };
            btnCerrar = new Button { Text = "Cerrar", Location = new Point(501, 282), Size = new Size(105, 30) };
            btnNuevo.Click += new EventHandler(btnNuevo_Click);
            btnGuardar.Click += new EventHandler(btnGuardar_Click);
            btnEliminar.Click += new EventHandler(btnEliminar_Click);
            btnCerrar.Click += new EventHandler(btnCerrar_Click);
            Controls.AddRange(new Control[] { dgvRepresentantes, txtCodigo, txtNombre, numComision, btnNuevo, btnGuardar, btnEliminar, btnCerrar });

            ClientSize = new Size(620, 324);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Text = "Representantes";
            FormClosed += new FormClosedEventHandler(frmABMRepresentantes_FormClosed);

            if (!Configuracion.UsaColoresDefecto)
                BackColor = Configuracion.Colores.BackColorPrincipalControles;

            CargarRepresentantes();
        }

        private void CargarRepresentantes()
        {
            // A new list from storage replaces the old binding, so rows show the saved values and
            // the Ids given on save.
            List<Representante> representantes = RepresentanteNegocio.CargarRepresentantes(RepresentanteNegocio.Cargar.Todos);
            dgvRepresentantes.DataSource = representantes;
            // With no rows there is no selection to fill the fields, so a blank representative is
            // shown and Eliminar stays disabled.
            if (representantes.Count == 0)
                MostrarRepresentante(new Representante());
        }

        private void MostrarRepresentante(Representante seleccionado)
        {
            representante = seleccionado;
            txtCodigo.Text = representante.Codigo;
            txtNombre.Text = representante.Nombre;
            // Setting `Value` outside `Minimum`/`Maximum` throws, so the stored commission is
            // clamped into range. A stored 150 shows as 100, and saving then writes 100.
            numComision.Value = Math.Max(numComision.Minimum, Math.Min(numComision.Maximum, representante.Comision));
            btnEliminar.Enabled = representante.Id > 0;
        }

        private void dgvRepresentantes_SelectionChanged(object sender, EventArgs e)
        {
            // Only rows bound to a `Representante` are shown; a selection change with no current
            // row leaves the fields as they are.
            if (dgvRepresentantes.CurrentRow != null && dgvRepresentantes.CurrentRow.DataBoundItem is Representante)
                MostrarRepresentante((Representante)dgvRepresentantes.CurrentRow.DataBoundItem);
        }

        private void btnNuevo_Click(object sender, EventArgs e)
        {
            // Clears the grid highlight so no row looks selected while the blank representative is
            // edited.
            dgvRepresentantes.ClearSelection();
            MostrarRepresentante(new Representante());
            txtCodigo.Focus();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtCodigo.Text) || string.IsNullOrWhiteSpace(txtNombre.Text))
            {
                MessageBox.Show("Debe ingresar el código y el nombre del representante.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The code identifies the representative on the entities and in the imports, so two
            // representatives cannot share it.
            Representante existente = new Representante(txtCodigo.Text.Trim());
            // Refused only when `existente` has an Id above zero that differs from the shown one.
            // Saving a representative with its own unchanged code therefore passes.
            if (existente.Id > 0 && existente.Id != representante.Id)
            {
                MessageBox.Show("Ya existe un representante con el código " + txtCodigo.Text.Trim() + ".", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Values are trimmed before storing, as in the check above, so " R1 " is checked and
            // saved as "R1".
            representante.Codigo = txtCodigo.Text.Trim();
            representante.Nombre = txtNombre.Text.Trim();
            representante.Comision = numComision.Value;
            RepresentanteNegocio.GuardarRepresentante(representante);
            // Clearing the shared list after the save keeps the entity forms from offering the old
            // list.
            DatosGenerales.representantes = null;
            CargarRepresentantes();
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            // Unsaved representatives have nothing to delete in storage.
            if (representante.Id <= 0)
                return;
            if (MessageBox.Show("¿Desea eliminar el representante " + representante.CodigoNombre + "?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            RepresentanteNegocio.EliminarRepresentante(representante);
            DatosGenerales.representantes = null;
            CargarRepresentantes();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmABMRepresentantes_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Drops the reference so the next `GetInstance` builds a new form.
            _instance = null;
        }
    }
}
