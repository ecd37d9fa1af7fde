/*
 * Lists companies in a grid so the user can pick one to sign in with, then stores the chosen id in
 * Configuracion, reloads parameters and closes. The button, a double-click and Enter all go
 * through ingresar, which can also save the pick as the default for automatic sign-in and then
 * raises empresaSeleccionada. Arrow keys move the selection in a loop, a click on empty grid space
 * clears it, and moving the form pushes it back inside the screen's working area.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmSeleccionarEmpresa : FormEx
    {
        public delegate void _empresaSeleccionada();
        /// <summary>
        /// Raised inside ingresar after the parameters are reloaded and before Close, so handlers
        /// run while the form is still open.
        /// </summary>
        public event _empresaSeleccionada empresaSeleccionada;

        public frmSeleccionarEmpresa()
        {
            InitializeComponent();

            // Configured colours replace the designer colours only when the defaults are turned
            // off.
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = gbxEmpresas.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.dgvEmpresas.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                this.btnIngresar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
        }

        /// <summary>
        /// The grid binds straight to the list. Only the Id_empresa, Fantasia and Rsocial columns
        /// stay visible, and the ID column leaves Fill sizing so it keeps a fixed width.
        /// </summary>
        public frmSeleccionarEmpresa(List<ParametrosEmpresa> Empresas)
            : this()
        {
            this.dgvEmpresas.DataSource = Empresas;

            foreach (DataGridViewColumn Columna in dgvEmpresas.Columns)
            {
                switch (Columna.DataPropertyName)
                {
                    case "Id_empresa":
                        Columna.HeaderText = "ID";
                        Columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        break;
                    case "Fantasia":
                        Columna.HeaderText = "Nombre de Fantasía";
                        break;
                    case "Rsocial":
                        Columna.HeaderText = "Razón social";
                        break;
                    default:
                        Columna.Visible = false;
                        break;
                }
            }
        }

        #region Eventos

        private void btnIngresar_Click(object sender, EventArgs e)
        {
            ingresar();
        }

        private void dgvEmpresas_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            ingresar();
        }

        private void ingresar()
        {
            int ID = -1;
            // The id is read from the first cell of the selected row, so a value of "7" gives ID
            // 7. With no row selected, or with text that is not an integer, ID stays at -1, which
            // means no selection.
            if (dgvEmpresas.SelectedRows.Count > 0 && !(int.TryParse(dgvEmpresas.SelectedRows[0].Cells[0].Value.ToString(), out ID)))
                ID = -1;

            if (ID != -1)
            {
                // The company is saved as the default only when the box is ticked. The steps then
                // run in order: set the id, reload the parameters, notify handlers, close.
                if (chkEmpresaDefecto.Checked)
                {
                    Configuracion.IngresoAutomatico = true;
                    Configuracion.IDEmpresaDefecto = ID;
                    Configuracion.GuardarConfiguracion(0, "");
                }
                Configuracion.Parametros.Id_empresa = ID;
                Configuracion.CargarParametros(false, true, false);
                if (empresaSeleccionada != null)
                    empresaSeleccionada();
                this.Close();
            }
            else
            {
                MessageBox.Show("Por favor selecciona una empresa de la lista para ingresar.", "Seleccionar Empresa", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void frmSeleccionarEmpresa_Move(object sender, EventArgs e)
        {
            VerificarPosicion();
        }

        private void VerificarPosicion()
        {
            // With a working area 1920 wide and a form 554 wide, any X above 1466 moves the form
            // to 1920 - 554 - 20 = 1346. Setting Location raises Move again, but 1346 passes this
            // test, so the calls stop there.
            if (this.Location.X + this.Width - 100 > Screen.FromControl(this).WorkingArea.Width)
            {
                int Max = Screen.FromControl(this).WorkingArea.Width - this.Width - 20;
                this.Location = new System.Drawing.Point(Max, this.Location.Y);
            }
            // Any X below 100, including 20 to 99, snaps to 20.
            if (this.Location.X < 100)
            {
                int Max = 20;
                this.Location = new System.Drawing.Point(Max, this.Location.Y);
            }
            // The vertical check works like the horizontal one: the form moves to 20 above the
            // bottom edge, or down to Y = 20 if it is too high.
            if (this.Location.Y + this.Height - 100 > Screen.FromControl(this).WorkingArea.Height)
            {
                this.Location = new System.Drawing.Point(this.Location.X, Screen.FromControl(this).WorkingArea.Height - this.Height - 20);
            }
            if (this.Location.Y < 20)
            {
                this.Location = new System.Drawing.Point(this.Location.X, 20);
            }
        }

        private void frmSeleccionarEmpresa_Shown(object sender, EventArgs e)
        {
            // Clearing the selection on Shown means Enter or the button shows the warning until a
            // row is picked.
            foreach (DataGridViewRow Fila in dgvEmpresas.Rows)
                Fila.Selected = false;

            this.Focus();
        }

        private void dgvEmpresas_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // SuppressKeyPress stops the grid's own handling of Enter and the arrow keys, so
                // only this code changes the selection.
                e.SuppressKeyPress = true;
                ingresar();
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                // Down wraps from the last row to the first, and with nothing selected starts at
                // row 0. With an empty list, nothing happens.
                if (dgvEmpresas.Rows.Count == 0)
                    return;
                if (dgvEmpresas.SelectedRows.Count == 0)
                {
                    dgvEmpresas.Rows[0].Selected = true;
                }
                else if (dgvEmpresas.SelectedRows[0].Index == dgvEmpresas.Rows.Count - 1)
                {
                    dgvEmpresas.Rows[0].Selected = true;
                }
                else
                {
                    dgvEmpresas.Rows[dgvEmpresas.SelectedRows[0].Index + 1].Selected = true;
                }
            }
            else if (e.KeyCode == Keys.Up)
            {
                e.SuppressKeyPress = true;
                if (dgvEmpresas.Rows.Count == 0)
                    return;
                // Up with nothing selected starts at the last row, and from row 0 it wraps to the
                // last row.
                if (dgvEmpresas.SelectedRows.Count == 0)
                {
                    dgvEmpresas.Rows[dgvEmpresas.Rows.Count - 1].Selected = true;
                }
                else if (dgvEmpresas.SelectedRows[0].Index == 0)
                {
                    dgvEmpresas.Rows[dgvEmpresas.Rows.Count - 1].Selected = true;
                }
                else
                {
                    dgvEmpresas.Rows[dgvEmpresas.SelectedRows[0].Index - 1].Selected = true;
                }
            }
        }

        private void dgvEmpresas_MouseClick(object sender, MouseEventArgs e)
        {
            // A click that hits no cell, header or other grid part clears the selection.
            if (dgvEmpresas.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                foreach (DataGridViewRow Fila in dgvEmpresas.Rows)
                    Fila.Selected = false;
            }
        }

        #endregion
    }
}
