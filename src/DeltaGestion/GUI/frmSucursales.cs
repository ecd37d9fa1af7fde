/*
 * A branch-management window that lists every branch (Sucursal) in a grid, lets the user switch
 * the session to another branch, add, edit or delete branches, and mark one as the default. Rows
 * come from SucursalNegocio when the form is first shown and again after each add, edit or delete.
 * After each load, VerificarSeleccion sets which buttons are enabled from the selected row. The
 * active branch (Configuracion.SucursalActiva) and the default branch id
 * (Configuracion.IDSucursalDefecto) are static settings that this form reads and writes. The
 * cargaCompleta flag keeps selection events from being handled while the grid is being rebuilt.
 */
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using System;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Support;

namespace DeltaGestion.GUI
{
	public class frmSucursales : FormEx
	{
		/// <summary>
		/// Holds the single open window. FormClosing clears it, so the next GetInstance call builds
		/// a new form instead of returning one that has been disposed.
		/// </summary>
		private static frmSucursales _instance = null;
		/// <summary>
		/// Stays false while CargarSucursales rebinds the grid, so RowStateChanged ignores the
		/// selection churn caused by binding and clearing rows.
		/// </summary>
		private bool cargaCompleta;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox gbxSucursales;
		private System.Windows.Forms.DataGridView dgvSucursales;
		private System.Windows.Forms.Button btnAgregar;
		private System.Windows.Forms.Button btnEliminar;
		private System.Windows.Forms.Button btnIngresar;
		private CheckBoxEx chkSucursalDefecto;
		private System.Windows.Forms.Button btnEditar;

		public frmSucursales()
		{
			this.InitializeComponent();
			if (!Configuracion.UsaColoresDefecto)
			{
				this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				this.dgvSucursales.RowHeadersVisible = false;
				this.dgvSucursales.RowsDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
				this.dgvSucursales.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
				this.btnIngresar.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
				this.btnAgregar.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
				this.btnEliminar.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
			}
			// Users above Operador_con_informes lose the add, edit and delete buttons. Because the
			// double-click handler checks btnEditar.Visible, these users also cannot enter a
			// branch by double-clicking.
			if (Configuracion.UsuarioActivo.Nivel > (short)UsuarioSistema.NivelUsuario.Operador_con_informes)
			{
				this.btnAgregar.Visible = false;
				this.btnEditar.Visible = false;
				this.btnEliminar.Visible = false;
			}
		}
		
		/// <summary>
		/// Returns the open window, or creates one if none exists or the last one was closed.
		/// </summary>
		public static frmSucursales GetInstance()
		{
			if (frmSucursales._instance == null)
			{
				frmSucursales._instance = new frmSucursales();
			}
			return frmSucursales._instance;
		}
		
		private void btnIngresar_Click(object sender, EventArgs e)
		{
			this.ingresar();
		}
		/// <summary>
		/// Double-click enters the selected branch only for users whose level leaves btnEditar
		/// visible.
		/// </summary>
		private void dgvSucursales_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (this.btnEditar.Visible)
			{
				this.ingresar();
			}
		}
		
		/// <summary>
		/// Switches the session to the selected branch. If no row is selected, or the Id cell does
		/// not parse, id stays 0 and an error box is shown. Choosing the branch that is already
		/// active only shows a message and keeps the form open. Any other branch becomes
		/// SiguienteSucursalActiva, parameters are reloaded, general data starts loading on a new
		/// thread, and the form closes without waiting for that thread.
		/// </summary>
		private void ingresar()
		{
			int id = 0;
			bool haySeleccion = this.dgvSucursales.SelectedRows.Count > 0;
			if (haySeleccion)
			{
				int.TryParse(this.dgvSucursales.SelectedRows[0].Cells["Id"].Value.ToString(), out id);
			}
			if (id > 0)
			{
				Sucursal sucursal = new Sucursal(id);
				int idSucursalActiva = Configuracion.SucursalActiva.Id;
				if (idSucursalActiva == sucursal.Id)
				{
					DialogResult dialogResult = MessageBox.Show(this, string.Format("Usted ya esta logueado en la sucursal {0}, desea continuar ?", sucursal.Nombre), ResourceStrings.GetString(463509), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					// The chosen branch is stored before CargarParametros is called.
					Configuracion.SiguienteSucursalActiva = sucursal;
					Configuracion.CargarParametros(false, false, false);
					// The data load runs off the UI thread, so Close below runs right away.
					// Exceptions are logged rather than rethrown, and the finally block always
					// writes a closing log entry.
					new Thread(() =>
					{
						try
						{
							Configuracion.GrabarLogSistema("Cargando tablas del Sistema al ingresar en nueva sucursal.", false);
							DatosGenerales.CargarDatos();
						}
						catch (Exception ex)
						{
							Configuracion.GrabarLogSistema("Hubo un error al cargar tablas del Sistema al ingresar en nueva sucursal: " + ex.Message, false);
						}
						finally
						{
							Configuracion.GrabarLogSistema("OK finalizando thread cargando tablas del Sistema al ingresar en nueva sucursal.", false);
							bool abortarThreadsFinalizados = Configuracion.AbortarThreadsFinalizados;
							if (abortarThreadsFinalizados)
							{
								Thread.CurrentThread.Abort();
							}
						}
					}).Start();
					Close();
				}
			}
			else
			{
				DialogResult dialogResult = MessageBox.Show("Debe seleccionar una sucursal.", ResourceStrings.GetString(152323), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Exceptions from repositioning are swallowed, so moving the window can never raise an
		/// error.
		/// </summary>
		private void frmSucursales_Move(object sender, EventArgs e)
		{
			try
			{
				this.VerificarPosicion();
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// Pulls the window back inside the screen bounds, allowing 20 px of overhang before it
		/// reacts and placing the window 30 px from the edge. Example: screen width 1920, form
		/// width 536 at X=1500: 1500+536-20=2016 &gt; 1920, so X becomes 1920-536-30=1354.
		/// </summary>
		private void VerificarPosicion()
		{
			if (base.Location.X + base.Size.Width - 20 > Screen.GetBounds(this).Width)
			{
				base.Location = new Point(Screen.GetBounds(this).Width - base.Width - 30, base.Location.Y);
			}
			if (base.Location.X < 0)
			{
				base.Location = new Point(30, base.Location.Y);
			}
			if (base.Location.Y + base.Size.Height - 20 > Screen.GetBounds(this).Height)
			{
				base.Location = new Point(base.Location.X, Screen.GetBounds(this).Height - base.Height - 30);
			}
			if (base.Location.Y < 0)
			{
				base.Location = new Point(base.Location.X, 30);
			}
		}
		/// <summary>
		/// DoEvents lets the window paint before the grid loads. The checkbox handler is attached
		/// only after the first load, so setting Checked during that load does not save the
		/// configuration.
		/// </summary>
		private void frmSucursales_Shown(object sender, EventArgs e)
		{
			Application.DoEvents();
			this.CargarSucursales();
			this.chkSucursalDefecto.CheckedChanged += this.chkSucursalDefecto_CheckedChanged;
			this.Focus();
		}
		
		/// <summary>
		/// Rebinds the grid to all branches and adjusts columns by name: Column3 and Numero get
		/// empty headers, Nombre gets a new header text, and every other column becomes read-only.
		/// It then clears the selection, bolds the active branch's row and refreshes button states.
		/// </summary>
		private void CargarSucursales()
		{
			cargaCompleta = false;
			this.dgvSucursales.DataSource = SucursalNegocio.ObtenerSucursales(SucursalNegocio.ObtenerSucursalPor.Nada, null, null);
			foreach (DataGridViewColumn columna in this.dgvSucursales.Columns)
			{
				string nombreColumna = columna.Name;
				if (nombreColumna == "Column3")
				{
					columna.HeaderText = "";
					columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				}
				else
				{
					if (nombreColumna == "Numero")
					{
						columna.HeaderText = "";
						columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
					}
					else
					{
						if (nombreColumna == "Nombre")
						{
							columna.HeaderText = "Column2";
						}
						else
						{
							columna.ReadOnly = true;
						}
					}
				}
			}
			// Clears any row selected by binding, so nothing is selected after a reload and
			// VerificarSeleccion disables the row-dependent buttons.
			foreach (DataGridViewRow fila in dgvSucursales.Rows)
				fila.Selected = false;
			if (this.dgvSucursales.Rows.Count > 0)
			{
				foreach (DataGridViewRow fila in dgvSucursales.Rows)
				{
					if (Configuracion.SucursalActiva != null)
					{
						// The active branch is matched by Numero, not by Id.
						// Its row is shown in bold.
						if (Convert.ToInt16(fila.Cells["Numero"].Value) == Configuracion.SucursalActiva.Numero)
						{
							foreach (DataGridViewCell celda in this.dgvSucursales.Rows[fila.Index].Cells)
							{
								celda.Style.Font = new Font(this.dgvSucursales.Font, FontStyle.Bold);
							}
						}
					}
				}
			}
			// The flag must be true before VerificarSeleccion runs, so selection changes made from
			// here on are handled again.
			cargaCompleta = true;
			VerificarSeleccion();
		}
		
		/// <summary>
		/// Enter enters the selected branch. Down and Up move the selection and wrap around.
		/// Example with 3 rows: Down from index 2 gives 2+1 == 3, so row 0 is selected. Up from
		/// index 0, or with no selection, selects row 2. Because MultiSelect is off, selecting a
		/// row drops the previous one.
		/// </summary>
		private void dgvSucursales_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				e.Handled = true;
				this.ingresar();
				return;
			}
			else
			{
				if (e.KeyCode == Keys.Down)
				{
					e.Handled = true;
					if (this.dgvSucursales.Rows.Count == 0)
					{
						return;
					}
					if (this.dgvSucursales.SelectedRows.Count == 0)
					{
						this.dgvSucursales.Rows[0].Selected = true;
					}
					else
					{
						if (this.dgvSucursales.SelectedRows[0].Index + 1 == this.dgvSucursales.Rows.Count)
						{
							this.dgvSucursales.Rows[0].Selected = true;
						}
						else
						{
							this.dgvSucursales.Rows[this.dgvSucursales.SelectedRows[0].Index + 1].Selected = true;
						}
					}
				}
				else
				{
					if (e.KeyCode == Keys.Up)
					{
						e.Handled = true;
						if (this.dgvSucursales.Rows.Count == 0)
						{
							return;
						}
						if (this.dgvSucursales.SelectedRows.Count == 0)
						{
							this.dgvSucursales.Rows[this.dgvSucursales.Rows.Count - 1].Selected = true;
						}
						else
						{
							if (this.dgvSucursales.SelectedRows[0].Index == 0)
							{
								this.dgvSucursales.Rows[this.dgvSucursales.Rows.Count - 1].Selected = true;
							}
							else
							{
								this.dgvSucursales.Rows[this.dgvSucursales.SelectedRows[0].Index - 1].Selected = true;
							}
						}
					}
				}
			}
			// Reached for Down, Up and any other key. Enter returns earlier because ingresar may
			// close the form.
			this.VerificarSeleccion();
		}
		private void frmSucursales_FormClosing(object sender, FormClosingEventArgs e)
		{
			frmSucursales._instance = null;
		}
		/// <summary>
		/// A click on empty grid space clears the selection. RowStateChanged then disables the
		/// row-dependent buttons.
		/// </summary>
		private void dgvSucursales_MouseClick(object sender, MouseEventArgs e)
		{
			if (this.dgvSucursales.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
			{
				foreach (DataGridViewRow fila in this.dgvSucursales.Rows)
				{
					fila.Selected = false;
				}
			}
		}
		/// <summary>
		/// Passes an empty Sucursal to the add/edit dialog and saves it only if the dialog left a
		/// positive Cuit, so a dialog closed without filling it saves nothing. When this form is
		/// wider than the dialog, the dialog's Left is this form's horizontal centre minus half the
		/// dialog width, which centres it. It opens 50 px below this form's top.
		/// </summary>
		private void btnAgregar_Click(object sender, EventArgs e)
		{
			Sucursal sucursal = new Sucursal();
			frmAgregarEditarSucursal frmAgregarEditarSucursal = new frmAgregarEditarSucursal(sucursal);
			frmAgregarEditarSucursal.StartPosition = FormStartPosition.Manual;
			if (base.Width > frmAgregarEditarSucursal.Width)
			{
				frmAgregarEditarSucursal.Left = base.Right - base.Width / 2 - frmAgregarEditarSucursal.Width / 2;
			}
			else
			{
				frmAgregarEditarSucursal.Left = base.Right - (frmAgregarEditarSucursal.Width / 2 - base.Width / 2);
			}
			frmAgregarEditarSucursal.Top = base.Top + 50;
			DialogResult dialogResult = frmAgregarEditarSucursal.ShowDialog(this, false);
			if (sucursal.Cuit > 0)
			{
				SucursalNegocio.GuardarSucursal(sucursal);
				this.CargarSucursales();
			}
		}
		
		/// <summary>
		/// Only changes to the Selected state matter, and only once a load has finished.
		/// </summary>
		private void dgvSucursales_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
		{
			bool changed = e.StateChanged == DataGridViewElementStates.Selected;
			if (changed)
			{
				if (cargaCompleta)
				{
					this.VerificarSeleccion();
				}
			}
		}
		/// <summary>
		/// Enables edit and delete whenever a row is selected. Enter is disabled when the selected
		/// row is the active branch. The default checkbox is usable only when there are at least
		/// two branches, and it is checked when the selected Id equals a positive IDSucursalDefecto
		/// (0 means no default). With no selection, everything is disabled and unchecked.
		/// </summary>
		private void VerificarSeleccion()
		{
			if (this.dgvSucursales.SelectedRows.Count > 0)
			{
				int idSucursal = Convert.ToInt32(this.dgvSucursales.SelectedRows[0].Cells["Id"].Value.ToString());
				this.btnEditar.Enabled = true;
				this.btnEliminar.Enabled = true;
				if (idSucursal == Configuracion.SucursalActiva.Id)
				{
					this.btnIngresar.Enabled = false;
				}
				else
				{
					this.btnIngresar.Enabled = true;
				}
				if (this.dgvSucursales.Rows.Count > 1)
				{
					this.chkSucursalDefecto.Enabled = true;
					if (Configuracion.IDSucursalDefecto > 0 && Configuracion.IDSucursalDefecto == idSucursal)
					{
						this.chkSucursalDefecto.Checked = true;
					}
					else
					{
						this.chkSucursalDefecto.Checked = false;
					}
				}
				else
				{
					this.chkSucursalDefecto.Enabled = false;
				}
			}
			else
			{
				this.btnEditar.Enabled = false;
				this.btnEliminar.Enabled = false;
				this.btnIngresar.Enabled = false;
				this.chkSucursalDefecto.Enabled = false;
				this.chkSucursalDefecto.Checked = false;
			}
		}
		private void btnEliminar_Click(object sender, EventArgs e)
		{
			this.eliminar();
		}
		/// <summary>
		/// Deletes the selected branch after a Yes/No confirmation that names it, then reloads. The
		/// active branch is refused before any confirmation is asked.
		/// </summary>
		private void eliminar()
		{
			if (this.dgvSucursales.SelectedRows == null || this.dgvSucursales.SelectedRows.Count < 1)
			{
				DialogResult dialogResult = MessageBox.Show("Debe seleccionar una sucursal.", "Confirmar", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				int idSucursal = Convert.ToInt32(this.dgvSucursales.SelectedRows[0].Cells["Id"].Value.ToString());
				if (idSucursal == Configuracion.SucursalActiva.Id)
				{
					DialogResult dialogResult = MessageBox.Show("No puede eliminar la sucursal actual.", ResourceStrings.GetString(204112), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					if (MessageBox.Show("Esta a punto de eliminar la sucursal " + this.dgvSucursales.SelectedRows[0].Cells["Nombre"].Value.ToString() + " ¿Desea continuar?", "Confirmar", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						SucursalNegocio.EliminarSucursal(new Sucursal(idSucursal));
						this.CargarSucursales();
					}
				}
			}
		}
		/// <summary>
		/// Checking stores the selected row's Id as the default, and unchecking stores 0. The
		/// configuration is saved either way. Checked values set by VerificarSeleccion also reach
		/// this handler once it is attached.
		/// </summary>
		private void chkSucursalDefecto_CheckedChanged(object sender, EventArgs e)
		{
			bool isChecked = this.chkSucursalDefecto.Checked;
			if (isChecked)
			{
				if (this.dgvSucursales.SelectedRows.Count > 0)
				{
					Configuracion.IDSucursalDefecto = Convert.ToInt32(this.dgvSucursales.SelectedRows[0].Cells["Id"].Value.ToString());
				}
			}
			else
			{
				Configuracion.IDSucursalDefecto = 0;
			}
			Configuracion.GuardarConfiguracion(0, null);
		}
		private void btnEditar_Click(object sender, EventArgs e)
		{
			this.editar();
		}
		
		/// <summary>
		/// Loads the selected branch by Id and opens it in the shared add/edit dialog, placed as in
		/// btnAgregar_Click. When the dialog closes, the object is passed to GuardarSucursal and
		/// the grid is reloaded.
		/// </summary>
		private void editar()
		{
			if (this.dgvSucursales.SelectedRows == null || this.dgvSucursales.SelectedRows.Count < 1)
			{
				DialogResult dialogResult = MessageBox.Show("Debe seleccionar una sucursal.", ResourceStrings.GetString(213640), MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				Sucursal sucursal = new Sucursal(Convert.ToInt32(this.dgvSucursales.SelectedRows[0].Cells["Id"].Value.ToString()));
				frmAgregarEditarSucursal frmAgregarEditarSucursal = new frmAgregarEditarSucursal(sucursal);
				frmAgregarEditarSucursal.StartPosition = FormStartPosition.Manual;
				if (base.Width > frmAgregarEditarSucursal.Width)
				{
					frmAgregarEditarSucursal.Left = base.Right - base.Width / 2 - frmAgregarEditarSucursal.Width / 2;
				}
				else
				{
					frmAgregarEditarSucursal.Left = base.Right - (frmAgregarEditarSucursal.Width / 2 - base.Width / 2);
				}
				frmAgregarEditarSucursal.Top = base.Top + 50;
				DialogResult dialogResult = frmAgregarEditarSucursal.ShowDialog(this, false);
				SucursalNegocio.GuardarSucursal(sucursal);
				this.CargarSucursales();
			}
		}

		/// <summary>
		/// Releases the component container before the base form disposes its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and lays out the controls. Enter, edit, delete and the checkbox start disabled
		/// until VerificarSeleccion runs. The grid is read-only with single full-row selection,
		/// which is what the SelectedRows[0] reads elsewhere depend on.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSucursales));
			this.btnIngresar = new System.Windows.Forms.Button();
			this.btnEliminar = new System.Windows.Forms.Button();
			this.btnAgregar = new System.Windows.Forms.Button();
			this.gbxSucursales = new System.Windows.Forms.GroupBox();
			this.dgvSucursales = new System.Windows.Forms.DataGridView();
			this.chkSucursalDefecto = new CheckBoxEx();
			this.btnEditar = new System.Windows.Forms.Button();
			this.gbxSucursales.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvSucursales)).BeginInit();
			this.SuspendLayout();
			// 
			// btnIngresar
			// 
			this.btnIngresar.Enabled = false;
			this.btnIngresar.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnIngresar.Image = DeltaGestion.Properties.Resources.click_izquierdo32x32;
			this.btnIngresar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnIngresar.Location = new System.Drawing.Point(398, 318);
			this.btnIngresar.Name = ResourceStrings.GetString(204379);
			this.btnIngresar.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.btnIngresar.Size = new System.Drawing.Size(110, 40);
			this.btnIngresar.TabIndex = 5;
			this.btnIngresar.Text = ResourceStrings.GetString(204402);
			this.btnIngresar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnIngresar.UseVisualStyleBackColor = true;
			this.btnIngresar.Click += new System.EventHandler(this.btnIngresar_Click);
			// 
			// btnEliminar
			// 
			this.btnEliminar.Enabled = false;
			this.btnEliminar.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnEliminar.Image = DeltaGestion.Properties.Resources.eliminar32x32;
			this.btnEliminar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnEliminar.Location = new System.Drawing.Point(244, 318);
			this.btnEliminar.Margin = new System.Windows.Forms.Padding(2);
			this.btnEliminar.Name = ResourceStrings.GetString(172982);
			this.btnEliminar.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.btnEliminar.Size = new System.Drawing.Size(110, 40);
			this.btnEliminar.TabIndex = 3;
			this.btnEliminar.Text = ResourceStrings.GetString(173005);
			this.btnEliminar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnEliminar.UseVisualStyleBackColor = true;
			this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
			// 
			// btnAgregar
			// 
			this.btnAgregar.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAgregar.Image = DeltaGestion.Properties.Resources.agregar32x32;
			this.btnAgregar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnAgregar.Location = new System.Drawing.Point(12, 318);
			this.btnAgregar.Margin = new System.Windows.Forms.Padding(2);
			this.btnAgregar.Name = ResourceStrings.GetString(204436);
			this.btnAgregar.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.btnAgregar.Size = new System.Drawing.Size(110, 40);
			this.btnAgregar.TabIndex = 1;
			this.btnAgregar.Text = ResourceStrings.GetString(347804);
			this.btnAgregar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnAgregar.UseVisualStyleBackColor = true;
			this.btnAgregar.Click += new System.EventHandler(this.btnAgregar_Click);
			// 
			// gbxSucursales
			// 
			this.gbxSucursales.Controls.Add(this.dgvSucursales);
			this.gbxSucursales.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbxSucursales.Location = new System.Drawing.Point(12, 12);
			this.gbxSucursales.Name = ResourceStrings.GetString(444575);
			this.gbxSucursales.Size = new System.Drawing.Size(496, 300);
			this.gbxSucursales.TabIndex = 0;
			this.gbxSucursales.TabStop = false;
			this.gbxSucursales.Text = ResourceStrings.GetString(464071);
			// 
			// dgvSucursales
			// 
			this.dgvSucursales.AllowUserToAddRows = false;
			this.dgvSucursales.AllowUserToDeleteRows = false;
			this.dgvSucursales.AllowUserToResizeColumns = false;
			this.dgvSucursales.AllowUserToResizeRows = false;
			this.dgvSucursales.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvSucursales.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvSucursales.Location = new System.Drawing.Point(6, 21);
			this.dgvSucursales.MultiSelect = false;
			this.dgvSucursales.Name = ResourceStrings.GetString(444695);
			this.dgvSucursales.ReadOnly = true;
			this.dgvSucursales.RowHeadersVisible = false;
			this.dgvSucursales.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dgvSucursales.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvSucursales.Size = new System.Drawing.Size(484, 273);
			this.dgvSucursales.TabIndex = 0;
			this.dgvSucursales.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSucursales_CellDoubleClick);
			this.dgvSucursales.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dgvSucursales_RowStateChanged);
			this.dgvSucursales.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvSucursales_KeyDown);
			this.dgvSucursales.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvSucursales_MouseClick);
			// 
			// chkSucursalDefecto
			// 
			this.chkSucursalDefecto.AutoSize = true;
			this.chkSucursalDefecto.Enabled = false;
			this.chkSucursalDefecto.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkSucursalDefecto.Location = new System.Drawing.Point(12, 368);
			this.chkSucursalDefecto.Name = ResourceStrings.GetString(444722);
			this.chkSucursalDefecto.Size = new System.Drawing.Size(180, 20);
			this.chkSucursalDefecto.TabIndex = 4;
			this.chkSucursalDefecto.Text = ResourceStrings.GetString(444759);
			this.chkSucursalDefecto.UseVisualStyleBackColor = true;
			// 
			// btnEditar
			// 
			this.btnEditar.Enabled = false;
			this.btnEditar.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnEditar.Image = DeltaGestion.Properties.Resources.editar32x32;
			this.btnEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnEditar.Location = new System.Drawing.Point(128, 318);
			this.btnEditar.Margin = new System.Windows.Forms.Padding(2);
			this.btnEditar.Name = ResourceStrings.GetString(205633);
			this.btnEditar.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.btnEditar.Size = new System.Drawing.Size(110, 40);
			this.btnEditar.TabIndex = 2;
			this.btnEditar.Text = ResourceStrings.GetString(205652);
			this.btnEditar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnEditar.UseVisualStyleBackColor = true;
			this.btnEditar.Click += new System.EventHandler(this.btnEditar_Click);
			// 
			// frmSucursales
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(520, 400);
			this.Controls.Add(this.btnEditar);
			this.Controls.Add(this.chkSucursalDefecto);
			this.Controls.Add(this.btnIngresar);
			this.Controls.Add(this.btnEliminar);
			this.Controls.Add(this.btnAgregar);
			this.Controls.Add(this.gbxSucursales);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString(173142))));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = ResourceStrings.GetString(464150);
			this.Text = ResourceStrings.GetString(464177);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSucursales_FormClosing);
			this.Shown += new System.EventHandler(this.frmSucursales_Shown);
			this.Move += new System.EventHandler(this.frmSucursales_Move);
			this.gbxSucursales.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvSucursales)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
