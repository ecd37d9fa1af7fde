/*
 * Lists the companies in a grid, lets the user enter one, add one or delete one, and can mark the
 * selected company as the one entered automatically. The form is a single instance: GetInstance
 * creates it on demand and closing it clears the reference. When the form is shown, CargarEmpresas
 * binds the grid and then VerificarSeleccion sets which buttons and check box are enabled. Each
 * later change of selection, whether by mouse, arrow keys or an empty-area click, runs
 * VerificarSeleccion again. Entering a company updates the shared Configuracion, starts a
 * background preload and closes the form.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using DeltaGestion.Properties;
using System.Threading;

namespace DeltaGestion.GUI
{
    public partial class frmAdministrarEmpresas : FormEx
    {
        /// <summary>
        /// Holds the only open instance; set by GetInstance and cleared in FormClosing so the next
        /// call builds a new form.
        /// </summary>
        private static frmAdministrarEmpresas _instance;
        /// <summary>
        /// False while the grid is being bound and formatted, so RowStateChanged events raised
        /// during loading do not call VerificarSeleccion; CargarEmpresas calls it once when loading
        /// is done.
        /// </summary>
        private bool cargaCompleta;

        public frmAdministrarEmpresas()
            : base()
        {
            InitializeComponent();
            // Custom colors are applied only when the configuration does not use the default
            // colors.
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                dgvEmpresas.EnableHeadersVisualStyles = false;
                dgvEmpresas.RowHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvEmpresas.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                btnIngresar.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                
                btnAgregar.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                btnEliminar.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
            }
            // Users whose level is above Medio can still enter a company but cannot see the add
            // and delete buttons.
            if (Configuracion.UsuarioActivo.Nivel > Configuracion.NivelesUsuarios.Medio)
            {
                btnAgregar.Visible = false;
                btnEliminar.Visible = false;                
            }
        }

        public static frmAdministrarEmpresas GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmAdministrarEmpresas();
            }
            return _instance;
        }

        private void btnIngresar_Click(object sender, EventArgs e)
        {
            ingresar();
        }

        private void dgvEmpresas_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ingresar is disabled for the company already loaded and when nothing is selected, so
            // a double-click on those rows does nothing.
            if (btnIngresar.Enabled)
            { 
                ingresar(); 
            }
        }

        /// <summary>
        /// Reads id_empresa from the selected row, which stays readable even though CargarEmpresas
        /// hides that column.
        /// </summary>
        private void ingresar()
        {
            int id = 0;
            if (dgvEmpresas.SelectedRows.Count > 0)
            {
                // If the value does not parse, TryParse leaves id at 0 and the else branch asks
                // the user to select a company.
                Int32.TryParse(dgvEmpresas.SelectedRows[0].Cells["id_empresa"].Value.ToString(), out id);
            }
            if (id > 0)
            {
                // The default company is saved only when the box is checked at entry time; leaving
                // it unchecked keeps the stored default as it was.
                if (chkEmpresaDefecto.Checked)
                {
                    Configuracion.IDEmpresaDefecto = id;
                    Configuracion.IngresoAutomatico = true;
                    Configuracion.GuardarConfiguracion();
                }
                // The new company id must be set before CargarParametros so the parameters load
                // for that company; the preload thread below starts after this.
                Configuracion.Parametros.Id_empresa = id;
                Configuracion.CargarParametros();
                // The preload runs on its own thread so the form can close without waiting for it;
                // errors are logged and never reach the user.
                new Thread(() =>
                    {
                        try
                        {
                            Configuracion.GrabarLogSistema("Precarga de datos");
                            DatosGenerales.CargarDatos();
                        }
                        catch (Exception ex)
                        {
                            Configuracion.GrabarLogSistema("Error en la precarga de datos\r\n" + ex.Message);
                        }
                        finally
                        {
                            // Sits in finally, so this entry is logged after a failed preload as
                            // well.
                            Configuracion.GrabarLogSistema("Precarga de datos completa");
                            if (Configuracion.AbortarThreadsFinalizados)
                            {
                                System.Threading.Thread.CurrentThread.Abort();
                            }
                        }
                    }).Start();
                this.Close();
            }
            else
            {
                DialogResult resultado = MessageBox.Show("Seleccione una empresa primero",
                    "Delta Gestión", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void frmAdministrarEmpresas_Move(object sender, EventArgs e)
        {
            try
            {
                VerificarPosicion();
            }
            catch { }
        }

        /// <summary>
        /// Keeps the form inside the working area of its screen, checking right, left, bottom and
        /// top in that order and re-reading Location after each move. Example with a working-area
        /// right edge of 1920 and a width of 500: at X = 1500, 1500 + 500 - 40 = 1960 &gt; 1920, so
        /// X becomes 1920 - 500 - 5 = 1415.
        /// </summary>
        private void VerificarPosicion()
        {
            Point posicionActual = this.Location;
            int actualLeft = posicionActual.X;
            Size size = this.Size;
            Point posicionDerecha = new Point();
            // The 40-pixel allowance lets the form hang slightly past the right edge before it is
            // pulled back.
            if (actualLeft + size.Width - 40 > Screen.GetWorkingArea(this).Right)
            {
                int newX = Screen.GetWorkingArea(this).Right - this.Width - 5;
                posicionActual = this.Location;
                posicionDerecha.X = newX;
                posicionDerecha.Y = posicionActual.Y;
                this.Location = posicionDerecha;
            }
            posicionActual = this.Location;
            Point posicionIzquierda = new Point();
            if (posicionActual.X < 0)
            {
                int newXIzquierda = 0;
                posicionActual = this.Location;
                posicionIzquierda.X = newXIzquierda;
                posicionIzquierda.Y = posicionActual.Y;
                this.Location = posicionIzquierda;
            }
            posicionActual = this.Location;
            int actualTop = posicionActual.Y;
            size = this.Size;
            // Vertical example: bottom 1040 and height 394 at Y = 700 gives 700 + 394 - 5 = 1089 >
            // 1040, so Y becomes 1040 - 394 - 5 = 641.
            if (actualTop + size.Height - 5 > Screen.GetWorkingArea(this).Bottom)
            {
                int newY = Screen.GetWorkingArea(this).Bottom - this.Height - 5;
                posicionActual = this.Location;
                Point posicionInferior = new Point();
                posicionInferior.X = posicionActual.X;
                posicionInferior.Y = newY;
                this.Location = posicionInferior;
            }
            posicionActual = this.Location;
            if (posicionActual.Y < 0)
            {
                posicionActual = this.Location;
                Point pos = new Point();
                pos.X = posicionActual.X;
                pos.Y = 0;
                this.Location = pos;
            }
        }

        private void frmAdministrarEmpresas_Shown(object sender, EventArgs e)
        {
            // Lets the form paint before the grid is filled.
            Application.DoEvents();
            CargarEmpresas();
            this.Focus();
        }

        private void CargarEmpresas()
        {
            cargaCompleta = false;
            // The grid rows come straight from the business layer's list of company parameters;
            // each reload replaces the whole data source.
            dgvEmpresas.DataSource = DeltaGestion.Negocio.ParametrosEmpresaNegocio.CargarParametros(
                ParametrosEmpresaNegocio.Cargar.SincornizationId, false);
            foreach (DataGridViewColumn col in dgvEmpresas.Columns)
            {
                string colName = col.Name;
                // Only Cuit, Fantasia and Rsocial stay visible; every other bound column is
                // hidden.
                switch (colName)
                {
                    case "Cuit":
                        col.HeaderText = "CUIT";
                        col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        break;
                    case "Fantasia":
                        col.HeaderText = "Nombre empresa";
                        col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        break;
                    case "Rsocial":
                        col.HeaderText = "Razón Social";
                        break;
                    default:
                        col.Visible = false;
                        break;
                }
            }

            // Clears the selection left by binding, so the form opens with no row selected and the
            // buttons disabled.
            foreach (DataGridViewRow row in dgvEmpresas.Rows)
            {
                row.Selected = false;
            }

            if (dgvEmpresas.Rows.Count > 0)
            {
                foreach (DataGridViewRow row in dgvEmpresas.Rows)
                {
                    // The row whose CUIT matches the loaded company is shown in bold so the user
                    // can tell which company is active.
                    if (Convert.ToInt64(row.Cells["cuit"].Value) == Configuracion.Parametros.Cuit)
                    {
                        foreach (DataGridViewCell celda in dgvEmpresas.Rows[row.Index].Cells)
                        {
                            celda.Style.Font = new Font(dgvEmpresas.Font, FontStyle.Bold);
                        }
                    }
                }
            }

            cargaCompleta = true;
            VerificarSeleccion();
        }

        private void dgvEmpresas_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Suppressing the key stops the grid from running its own Enter and arrow
                // handling, so only the movement coded here happens.
                e.SuppressKeyPress = true;
                ingresar();
                return;
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                // With an empty grid there is no row to move to.
                if (dgvEmpresas.Rows.Count == 0)
                    return;
                // Down wraps around: with 3 rows and row 2 selected, 2 + 1 == 3 selects row 0;
                // with nothing selected, the first row is selected.
                if (dgvEmpresas.SelectedRows.Count == 0)
                {
                    dgvEmpresas.Rows[0].Selected = true;
                }
                else if (dgvEmpresas.SelectedRows[0].Index + 1 == dgvEmpresas.Rows.Count)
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
                // Up mirrors Down: with nothing selected or row 0 selected it goes to the last
                // row, otherwise to the row above.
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
            // Runs after Enter as well, unless ingresar already returned; RowStateChanged may also
            // have called it for the new row.
            VerificarSeleccion();
        }

        private void frmAdministrarEmpresas_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        private void dgvEmpresas_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking empty grid space clears the selection; the RowStateChanged events that
            // follow disable the buttons through VerificarSeleccion.
            if (dgvEmpresas.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                foreach (DataGridViewRow row in dgvEmpresas.Rows)
                {
                    row.Selected = false;
                }
            }
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            // The add form fills this new object in place; a positive Cuit afterwards is the only
            // test for saving, and the returned DialogResult is not checked.
            ParametrosEmpresa empresa = new ParametrosEmpresa();
            frmAgregarEditarEmpresa formulario = new frmAgregarEditarEmpresa(empresa);
            formulario.StartPosition = FormStartPosition.Manual;
            // Centers the dialog horizontally on this form. A 500-wide form and a 400-wide dialog
            // give Left + 250 - 200 = Left + 50; a 600-wide dialog gives Left - (300 - 250) = Left
            // - 50.
            if (this.Width > formulario.Width) 
            {
                formulario.Left = (this.Left + this.Width / 2 - formulario.Width / 2);
            }
            else 
            {
                formulario.Left = (this.Left - (formulario.Width / 2 - this.Width / 2));
            }
            formulario.Top = (this.Top + 25);
            DialogResult result = formulario.ShowDialog(this, false);
            if (empresa.Cuit > 0)
            {
                ParametrosEmpresaNegocio.GuardarParametros(empresa);
                CargarEmpresas();
            }
        }

        /// <summary>
        /// Reacts only to selection changes and only after loading, so binding does not run
        /// VerificarSeleccion once per row.
        /// </summary>
        private void dgvEmpresas_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            if (e.StateChanged == DataGridViewElementStates.Selected)
            {
                if (cargaCompleta) { VerificarSeleccion(); }
            }
        }

        /// <summary>
        /// Sets every control that depends on the selection. Eliminar is enabled for any selected
        /// row, Ingresar for any row except the company already loaded, and the check box shows
        /// whether the selected row is the saved automatic-entry company.
        /// </summary>
        private void VerificarSeleccion()
        {
            if (dgvEmpresas.SelectedRows.Count > 0)
            {
                int idSeleccion = Convert.ToInt32(dgvEmpresas.SelectedRows[0].Cells["id_empresa"].Value);
                btnEliminar.Enabled = true;
                if (idSeleccion == Configuracion.Parametros.Id_empresa)
                { 
                    btnIngresar.Enabled = false; 
                }
                else 
                { 
                    btnIngresar.Enabled = true; 
                }
                if (dgvEmpresas.Rows.Count > 0)
                {
                    chkEmpresaDefecto.Enabled = true;
                    // With automatic entry on, the box is checked only while the default row is
                    // selected and cleared for any other row.
                    if (Configuracion.IngresoAutomatico)
                    {
                        if (Configuracion.IDEmpresaDefecto == idSeleccion)
                        {
                            chkEmpresaDefecto.Checked = true;
                        }
                        else
                        {
                            chkEmpresaDefecto.Checked = false;
                        }
                    }
                    else
                    {
                        chkEmpresaDefecto.Checked = false;
                    }
                }
                else
                {
                    chkEmpresaDefecto.Enabled = false;
                }
            }
            else
            {
                // With no selection all actions are disabled and the check box is cleared.
                btnEliminar.Enabled = false;
                btnIngresar.Enabled = false;
                chkEmpresaDefecto.Enabled = false;
                chkEmpresaDefecto.Checked = false;
            }
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            eliminar();
        }

        private void eliminar()
        {
            if (dgvEmpresas.SelectedRows.Count > 0)
            {
                // The row is identified by CUIT here, not by id_empresa, and the loaded company's
                // CUIT is refused before any confirmation is shown.
                Int64 idSeleccion = Convert.ToInt64(dgvEmpresas.SelectedRows[0].Cells["cuit"].Value);
                if (idSeleccion == Configuracion.Parametros.Cuit)
                {
                    DialogResult resultado = MessageBox.Show("No puede eliminar el Cuit actualmente cargado",
                        "Delta Gestión", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (MessageBox.Show("Esta acción no es reversible !!\r\nDesea eliminar "
                    + (string)dgvEmpresas.SelectedRows[0].Cells["Fantasia"].Value + "?",
                    "Delta Gestión - Aviso",MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)                    
                {
                    // Deletion is requested with a ParametrosEmpresa built only from the CUIT.
                    ParametrosEmpresaNegocio.EliminarParametros(new ParametrosEmpresa(idSeleccion));
                    if (Configuracion.Parametros.Cuit == idSeleccion)
                    {
                        // Clears the automatic-entry settings and saves them before restarting the
                        // application.
                        Configuracion.IDEmpresaDefecto = 0;
                        Configuracion.IngresoAutomatico = false;
                        Configuracion.GuardarConfiguracion();
                        Application.Restart();
                    }
                    else
                    {
                        // Reloading rebuilds the grid and clears its selection, which disables the
                        // buttons again.
                        CargarEmpresas();
                    }
                }
            }
            else
            {
                DialogResult resultado = MessageBox.Show("No hay empresas en la grilla",
                    "Delta Gestión - Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The setting is saved only when the selected row is already the default company, so this
        /// toggles automatic entry for that company; choosing a new default happens in ingresar.
        /// Checked changes made by VerificarSeleccion also raise this event and can save the same
        /// value again.
        /// </summary>
        private void chkEmpresaDefecto_CheckedChanged(object sender, EventArgs e)
        {
            if (dgvEmpresas.SelectedRows.Count > 0)
            {
                int idSeleccion = Convert.ToInt32(dgvEmpresas.SelectedRows[0].Cells["id_empresa"].Value);
                if (Configuracion.IDEmpresaDefecto == idSeleccion)
                {
                    Configuracion.IngresoAutomatico = chkEmpresaDefecto.Checked;
                    Configuracion.GuardarConfiguracion();
                }
            }
        }
    }
}
