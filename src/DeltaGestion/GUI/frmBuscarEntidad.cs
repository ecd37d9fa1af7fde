/*
 * Pops up a search dialog for entities, suppliers or transports: it loads a table for the chosen
 * type when the form is first shown, filters the grid as the user types, and hands the picked row
 * back as an IEntidad. The type defaults to Entidad and can be replaced by the overloaded
 * constructor before loading. Every selection path (button, double click, grid key, search-box
 * key) funnels into seleccionar, which closes the form and then raises entidadSeleccionada. The
 * form listens to the main window's session event to close itself, and drops that handler in both
 * DoExit and Dispose. The cargaCompleta flag keeps row-state events from updating the button while
 * the grid is being bound.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using Support;

namespace DeltaGestion.GUI
{
public class frmBuscarEntidad : FormEx
{
	public delegate void _entidadSeleccionada(IEntidad entidad);

	private bool cargaCompleta;

	public event _entidadSeleccionada entidadSeleccionada;

	private System.Type _tipoEntidad;

	private System.ComponentModel.IContainer components;

	private System.Windows.Forms.GroupBox groupBox1;

	private System.Windows.Forms.DataGridView dgvEntidades;

	private System.Windows.Forms.Button btnSeleccionar;

	private System.Windows.Forms.GroupBox groupBox2;

	private TextBoxEx txtBusqueda;

	private System.Windows.Forms.RadioButton rdbCUIT;

	private System.Windows.Forms.RadioButton rdbFantasia;

	private System.Windows.Forms.RadioButton rdbRSocial;

	private System.Windows.Forms.RadioButton rdbCodigo;

	public frmBuscarEntidad()
	{
		// Kept as the default so a form built with the parameterless constructor loads entities.
		_tipoEntidad = typeof(Entidad);
		InitializeComponent();
		base.TopLevel = (IntConstants.Get(108808) != 0);
		// Paired with the removals in DoExit and Dispose so the main window does not keep calling
		// back into a closed form.
		DatosGenerales.mainPrincipal.estadoSesionUsuario += MainPrincipal_estadoSesionUsuario;
		dgvEntidades.AutoGenerateColumns = (IntConstants.Get(108812) != 0);
		dgvEntidades.RowHeadersWidthSizeMode = (DataGridViewRowHeadersWidthSizeMode)IntConstants.Get(108816);
		try {
			// Sets a grid member by reflection, with the name taken from resources; any exception
			// is swallowed so construction goes on without it.
			typeof(DataGridView).InvokeMember(ResourceStrings.GetString(173213), (System.Reflection.BindingFlags)IntConstants.Get(108820), null, dgvEntidades, new object[]
			{
				IntConstants.Get(108832) != 0
			});
		}
		catch (Exception) {
		}
		if (!Configuracion.UsaColoresDefecto) {
			base.BackColor = Configuracion.Colores.BackColorPrincipalControles;
			dgvEntidades.EnableHeadersVisualStyles = (IntConstants.Get(108836) != 0);
			dgvEntidades.DefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
			dgvEntidades.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
			btnSeleccionar.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
		}
		// With no saved filter, the radio button checked in InitializeComponent stays in effect.
		if (string.IsNullOrEmpty(Configuracion.filtroDefectoBusquedaEntidades)) {
			return;
		}
		// The saved value is a radio button Name written by filtro_CheckedChanged, so each branch
		// restores all four checked states for that button. The handlers are already wired at this
		// point, so these assignments also run filtro_CheckedChanged.
		if (Configuracion.filtroDefectoBusquedaEntidades == rdbCodigo.Name) {
			rdbCodigo.Checked = (IntConstants.Get(108840) != 0);
			rdbCUIT.Checked = (IntConstants.Get(108844) != 0);
			rdbFantasia.Checked = (IntConstants.Get(108848) != 0);
			rdbRSocial.Checked = (IntConstants.Get(108852) != 0);
			return;
		}
		if (Configuracion.filtroDefectoBusquedaEntidades == rdbCUIT.Name) {
			rdbCodigo.Checked = (IntConstants.Get(108856) != 0);
			rdbCUIT.Checked = (IntConstants.Get(108860) != 0);
			rdbFantasia.Checked = (IntConstants.Get(108864) != 0);
			rdbRSocial.Checked = (IntConstants.Get(108868) != 0);
			return;
		}
		if (Configuracion.filtroDefectoBusquedaEntidades == rdbFantasia.Name) {
			rdbCodigo.Checked = (IntConstants.Get(108872) != 0);
			rdbCUIT.Checked = (IntConstants.Get(108876) != 0);
			rdbFantasia.Checked = (IntConstants.Get(108880) != 0);
			rdbRSocial.Checked = (IntConstants.Get(108884) != 0);
			return;
		}
		if (Configuracion.filtroDefectoBusquedaEntidades == rdbRSocial.Name) {
			rdbCodigo.Checked = (IntConstants.Get(108888) != 0);
			rdbCUIT.Checked = (IntConstants.Get(108892) != 0);
			rdbFantasia.Checked = (IntConstants.Get(108896) != 0);
			rdbRSocial.Checked = (IntConstants.Get(108900) != 0);
		}
	}

	/// <summary>
	/// Chains to the parameterless constructor and only then swaps the type. That is early enough
	/// because nothing is loaded until the Shown event.
	/// </summary>
	public frmBuscarEntidad(System.Type tipoEntidad) : this()
	{
		_tipoEntidad = tipoEntidad;
	}

	private void MainPrincipal_estadoSesionUsuario(bool sesion_abierta)
	{
		if (!sesion_abierta) {
			DisposeAndClose();
		}
	}

	private void btnSeleccionar_Click(object sender, System.EventArgs e)
	{
		seleccionar();
	}

	private void dgvEntidades_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
	{
		seleccionar();
	}
	/// <summary>
	/// One configured key closes the form, and the method reports a configured result for it. Every
	/// other key goes to the base handling.
	/// </summary>
	protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
	{
		if ((int)keyData == IntConstants.Get(108040)) {
			Close();
			return IntConstants.Get(108044) != 0;
		}
		return base.ProcessCmdKey(ref msg, keyData);
	}

	private void seleccionar()
	{
		// int.TryParse writes 0 to index when parsing fails, so a cell that does not parse ends up
		// as 0 and not as this starting value.
		int index = IntConstants.Get(108048);
		if (dgvEntidades.SelectedRows.Count > IntConstants.Get(108052)) {
			bool parsed = int.TryParse(dgvEntidades.SelectedRows[IntConstants.Get(108056)].Cells[ResourceStrings.GetString(161906)].Value.ToString(), out index);
		}
		// A row is accepted only if its parsed id passes this check; otherwise the user gets a
		// message box and the form stays open.
		if (index > IntConstants.Get(108060)) {
			IEntidad iEntidad = null;
			if (_tipoEntidad == typeof(Entidad)) {
				// Each type is rebuilt from the id with five flags from constants. For any other
				// type iEntidad stays null, and subscribers receive null.
				iEntidad = new Entidad(index, IntConstants.Get(108064) != 0, IntConstants.Get(108068) != 0, IntConstants.Get(108072) != 0, IntConstants.Get(108076) != 0, IntConstants.Get(108080) != 0);
			}
			else if (_tipoEntidad == typeof(Proveedor)) {
				iEntidad = new Proveedor(index, IntConstants.Get(108084) != 0, IntConstants.Get(108088) != 0, IntConstants.Get(108092) != 0, IntConstants.Get(108096) != 0, IntConstants.Get(108100) != 0);
			}
			else if (_tipoEntidad == typeof(Transporte)) {
				iEntidad = new Transporte(index, IntConstants.Get(108104) != 0, IntConstants.Get(108108) != 0, IntConstants.Get(108112) != 0, IntConstants.Get(108116) != 0, IntConstants.Get(108120) != 0);
			}
			// The form closes before the event is raised, so subscribers run after the dialog is
			// gone. With no subscriber, the selection only closes the form.
			Close();
			if (entidadSeleccionada != null) {
				entidadSeleccionada(iEntidad);
				return;
			}
		}
		else {
			DialogResult dialogResult = MessageBox.Show(ResourceStrings.GetString(248216), ResourceStrings.GetString(152323), (MessageBoxButtons)IntConstants.Get(108124), (MessageBoxIcon)IntConstants.Get(108128));
		}
	}

	private void frmBuscarEntidad_Shown(object sender, System.EventArgs e)
	{
		// Lets pending messages, such as the first paint, be handled before the load, which can
		// take time.
		Application.DoEvents();
		CargarEntidades();
		bool focused = Focus();
		txtBusqueda.Focus();
	}

	private void CargarEntidades()
	{
		// The flag is set before binding so that the RowStateChanged events fired by binding skip
		// VerificarSeleccion. It is reset after the columns are set up, and the check then runs
		// once.
		cargaCompleta = (IntConstants.Get(108132) != 0);
		if (_tipoEntidad == typeof(Entidad)) {
			// Entidad and Proveedor both come from EntidadNegocio.TablaEntidades and differ only
			// in the Cargar value; Transporte uses its own table.
			dgvEntidades.DataSource = DeltaGestion.Negocio.EntidadNegocio.TablaEntidades((DeltaGestion.Negocio.EntidadNegocio.Cargar)IntConstants.Get(108136));
		}
		else if (_tipoEntidad == typeof(Proveedor)) {
			dgvEntidades.DataSource = DeltaGestion.Negocio.EntidadNegocio.TablaEntidades((DeltaGestion.Negocio.EntidadNegocio.Cargar)IntConstants.Get(108140));
		}
		else if (_tipoEntidad == typeof(Transporte)) {
			dgvEntidades.DataSource = DeltaGestion.Negocio.TransporteNegocio.TablaTransportes((DeltaGestion.Negocio.TransporteNegocio.Cargar)IntConstants.Get(108144));
		}
		// Only the four columns named by these resource strings get a header and a minimum width,
		// and every other column is hidden. filtrarGrilla filters on these same four names.
		foreach (DataGridViewColumn columna in dgvEntidades.Columns) {
			columna.AutoSizeMode = (DataGridViewAutoSizeColumnMode)IntConstants.Get(108148);
			string nombreColumna = columna.Name;
			if (nombreColumna == ResourceStrings.GetString(97406)) {
				columna.HeaderText = ResourceStrings.GetString(68381);
				columna.MinimumWidth = IntConstants.Get(108152);
			}
			else if (nombreColumna == ResourceStrings.GetString(63699)) {
				columna.HeaderText = ResourceStrings.GetString(62675);
				columna.MinimumWidth = IntConstants.Get(108156);
			}
			else if (nombreColumna == ResourceStrings.GetString(63735)) {
				columna.HeaderText = ResourceStrings.GetString(186402);
				columna.MinimumWidth = IntConstants.Get(108160);
			}
			else if (nombreColumna == ResourceStrings.GetString(113160)) {
				columna.HeaderText = ResourceStrings.GetString(186330);
				columna.MinimumWidth = IntConstants.Get(108164);
			}
			else {
				columna.Visible = (IntConstants.Get(108168) != 0);
			}
		}
		// Sets the Selected state of whatever row the grid selected while binding.
		if (dgvEntidades.SelectedRows.Count > IntConstants.Get(108172)) {
			dgvEntidades.SelectedRows[IntConstants.Get(108176)].Selected = (IntConstants.Get(108180) != 0);
		}
		cargaCompleta = (IntConstants.Get(108184) != 0);
		VerificarSeleccion();
	}

	private void dgvEntidades_KeyDown(object sender, KeyEventArgs e)
	{
		// One configured key selects the row. Two others move the selection by hand, and Handled
		// stops the grid's own navigation from moving it as well.
		if ((int)e.KeyCode == IntConstants.Get(108188)) {
			e.Handled = (IntConstants.Get(108192) != 0);
			seleccionar();
			return;
		}
		if ((int)e.KeyCode == IntConstants.Get(108196)) {
			e.Handled = (IntConstants.Get(108200) != 0);
			// Moving down with no selection picks a row by fixed index, and from the last row it
			// wraps to a fixed index, so an empty grid is left alone.
			if (dgvEntidades.Rows.Count == 0) {
				return;
			}
			if (dgvEntidades.SelectedRows.Count == 0) {
				dgvEntidades.Rows[IntConstants.Get(108204)].Selected = (IntConstants.Get(108208) != 0);
			}
			else if (dgvEntidades.SelectedRows[IntConstants.Get(108212)].Index + IntConstants.Get(108216) == dgvEntidades.Rows.Count) {
				dgvEntidades.Rows[IntConstants.Get(108220)].Selected = (IntConstants.Get(108224) != 0);
			}
			else {
				dgvEntidades.Rows[dgvEntidades.SelectedRows[IntConstants.Get(108228)].Index + IntConstants.Get(108232)].Selected = (IntConstants.Get(108236) != 0);
			}
		}
		else if ((int)e.KeyCode == IntConstants.Get(108240)) {
			e.Handled = (IntConstants.Get(108244) != 0);
			// Same empty-grid guard as above: the no-selection branch indexes from the row count.
			if (dgvEntidades.Rows.Count == 0) {
				return;
			}
			if (dgvEntidades.SelectedRows.Count == 0) {
				dgvEntidades.Rows[dgvEntidades.Rows.Count - IntConstants.Get(108248)].Selected = (IntConstants.Get(108252) != 0);
			}
			else if (dgvEntidades.SelectedRows[IntConstants.Get(108256)].Index == 0) {
				bool focused = txtBusqueda.Focus();
				dgvEntidades.SelectedRows[IntConstants.Get(108260)].Selected = (IntConstants.Get(108264) != 0);
			}
			else {
				dgvEntidades.Rows[dgvEntidades.SelectedRows[IntConstants.Get(108268)].Index - IntConstants.Get(108272)].Selected = (IntConstants.Get(108276) != 0);
			}
		}
		// Scrolls the grid so that the row just selected by keyboard is visible.
		if (dgvEntidades.SelectedRows.Count > IntConstants.Get(108280)) {
			Utils.AsegurarVisibilidadDataGridViewRow(dgvEntidades, dgvEntidades.SelectedRows[IntConstants.Get(108284)].Index);
		}
	}

	private void dgvEntidades_MouseClick(object sender, MouseEventArgs e)
	{
		// A click on blank grid area, outside any cell or header, changes the Selected state of
		// every selected row.
		if (dgvEntidades.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None) {
			foreach (DataGridViewRow fila in dgvEntidades.SelectedRows) {
				fila.Selected = (IntConstants.Get(108288) != 0);
			}
		}
	}

	private void dgvEntidades_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
	{
		// Reacts to one kind of state change only, and only after CargarEntidades has finished
		// binding.
		if ((int)e.StateChanged == IntConstants.Get(108292) && cargaCompleta) {
			VerificarSeleccion();
		}
	}

	private void VerificarSeleccion()
	{
		// The button's enabled state follows whether the grid has a selected row, so it updates
		// whenever the selection changes.
		if (dgvEntidades.SelectedRows.Count > IntConstants.Get(108296)) {
			btnSeleccionar.Enabled = (IntConstants.Get(108300) != 0);
			return;
		}
		btnSeleccionar.Enabled = (IntConstants.Get(108304) != 0);
	}

	/// <summary>
	/// The grid is refiltered on every change to the text.
	/// </summary>
	private void txtBusqueda_TextChanged(object sender, System.EventArgs e)
	{
		filtrarGrilla();
	}

	private void filtrarGrilla()
	{
		string campo = string.Empty;
		string delimitador = ResourceStrings.GetString(246646);
		string prefijoBusqueda = ResourceStrings.GetString(863);
		string cierre = ResourceStrings.GetString(246655);
		if (rdbCodigo.Checked) {
			campo = ResourceStrings.GetString(97406);
		}
		else if (rdbCUIT.Checked) {
			campo = ResourceStrings.GetString(63699);
			// The CUIT column gets an extra piece from resources in front of the delimiter; the
			// other columns use the plain delimiter.
			delimitador = string.Concat(ResourceStrings.GetString(248275), delimitador);
		}
		else if (rdbFantasia.Checked) {
			campo = ResourceStrings.GetString(113160);
		}
		else if (rdbRSocial.Checked) {
			campo = ResourceStrings.GetString(63735);
		}
		if (!string.IsNullOrEmpty(txtBusqueda.Text)) {
			// The expression is built from the checked column and the typed text and set as the
			// DataView RowFilter, so the grid shows only matching rows. Single quotes are doubled,
			// which is how DataView expressions escape a quote inside a string literal.
			string filtro = string.Concat(new string[]
			{
				ResourceStrings.GetString(34618),
				campo,
				ResourceStrings.GetString(105899),
				delimitador,
				ResourceStrings.GetString(21653),
				prefijoBusqueda,
				txtBusqueda.Text.Replace("'", "''"),
				cierre
			});
			((DataTable)dgvEntidades.DataSource).DefaultView.RowFilter = filtro;
			return;
		}
		// When the constructor restores the radio buttons, this method runs with an empty box and
		// no data source yet, so the null check keeps it from casting null.
		if (dgvEntidades.DataSource != null) {
			((DataTable)dgvEntidades.DataSource).DefaultView.RowFilter = string.Empty;
			if (dgvEntidades.SelectedRows.Count > IntConstants.Get(108344)) {
				dgvEntidades.SelectedRows[IntConstants.Get(108348)].Selected = (IntConstants.Get(108352) != 0);
			}
		}
	}

	private void filtro_CheckedChanged(object sender, System.EventArgs e)
	{
		// CheckedChanged fires for the button being unchecked as well, so only the newly checked
		// one saves its Name as the default and refilters.
		if (sender as RadioButton != null && ((RadioButton)sender).Checked) {
			Configuracion.filtroDefectoBusquedaEntidades = ((RadioButton)sender).Name;
			Configuracion.GuardarConfiguracion(IntConstants.Get(108356), string.Empty);
			filtrarGrilla();
		}
	}

	private void txtBusqueda_KeyPress(object sender, KeyPressEventArgs e)
	{
		// One configured character selects from the search box; Handled keeps the box from
		// processing it.
		if (e.KeyChar == IntConstants.Get(108360)) {
			e.Handled = (IntConstants.Get(108364) != 0);
			seleccionar();
		}
	}

	private void txtBusqueda_KeyUp(object sender, KeyEventArgs e)
	{
		// A configured key moves focus into the grid, selecting a row chosen by the row count.
		if ((int)e.KeyCode == IntConstants.Get(108368)) {
			if (dgvEntidades.Rows.Count > IntConstants.Get(108372)) {
				if (dgvEntidades.Rows.Count > IntConstants.Get(108376)) {
					dgvEntidades.Rows[IntConstants.Get(108380)].Selected = (IntConstants.Get(108384) != 0);
				}
				else if (dgvEntidades.Rows.Count == IntConstants.Get(108388)) {
					dgvEntidades.Rows[IntConstants.Get(108392)].Selected = (IntConstants.Get(108396) != 0);
				}
				bool focused = dgvEntidades.Focus();
			}
		}
	}

	/// <summary>
	/// Callers close this dialog without disposing it, so the session handler is removed on close.
	/// </summary>
	public override void DoExit()
	{
		DatosGenerales.mainPrincipal.estadoSesionUsuario -= MainPrincipal_estadoSesionUsuario;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing) {
			// Removes the session handler here as well, for the path where the form is disposed
			// without DoExit.
			DatosGenerales.mainPrincipal.estadoSesionUsuario -= MainPrincipal_estadoSesionUsuario;
		}
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the controls and wires every event handler, with sizes, flags and texts read from
	/// IntConstants and ResourceStrings. The wiring happens before the constructor body sets the
	/// radio buttons, which is why those assignments reach filtro_CheckedChanged.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(frmBuscarEntidad));
		btnSeleccionar = new System.Windows.Forms.Button();
		groupBox1 = new System.Windows.Forms.GroupBox();
		dgvEntidades = new System.Windows.Forms.DataGridView();
		groupBox2 = new System.Windows.Forms.GroupBox();
		rdbCodigo = new System.Windows.Forms.RadioButton();
		rdbFantasia = new System.Windows.Forms.RadioButton();
		rdbRSocial = new System.Windows.Forms.RadioButton();
		txtBusqueda = new TextBoxEx();
		rdbCUIT = new System.Windows.Forms.RadioButton();
		groupBox1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)dgvEntidades).BeginInit();
		groupBox2.SuspendLayout();
		SuspendLayout();
		btnSeleccionar.Enabled = (IntConstants.Get(108400) != 0);
		btnSeleccionar.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(108404), (System.Drawing.FontStyle)IntConstants.Get(108408), (System.Drawing.GraphicsUnit)IntConstants.Get(108412), (byte)IntConstants.Get(108416));
		btnSeleccionar.Image = Properties.Resources.click_izquierdo32x32;
		btnSeleccionar.ImageAlign = (System.Drawing.ContentAlignment)IntConstants.Get(108420);
		btnSeleccionar.Location = new System.Drawing.Point(IntConstants.Get(108424), IntConstants.Get(108428));
		btnSeleccionar.Name = ResourceStrings.GetString(246751);
		btnSeleccionar.Padding = new System.Windows.Forms.Padding(IntConstants.Get(108432), IntConstants.Get(108436), IntConstants.Get(108440), IntConstants.Get(108444));
		btnSeleccionar.Size = new System.Drawing.Size(IntConstants.Get(108448), IntConstants.Get(108452));
		btnSeleccionar.TabIndex = IntConstants.Get(108456);
		btnSeleccionar.Text = ResourceStrings.GetString(20995);
		btnSeleccionar.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(108460);
		btnSeleccionar.UseVisualStyleBackColor = (IntConstants.Get(108464) != 0);
		btnSeleccionar.Click += new System.EventHandler(btnSeleccionar_Click);
		groupBox1.Controls.Add(dgvEntidades);
		groupBox1.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(108468), (System.Drawing.FontStyle)IntConstants.Get(108472), (System.Drawing.GraphicsUnit)IntConstants.Get(108476), (byte)IntConstants.Get(108480));
		groupBox1.Location = new System.Drawing.Point(IntConstants.Get(108484), IntConstants.Get(108488));
		groupBox1.Name = ResourceStrings.GetString(170041);
		groupBox1.Size = new System.Drawing.Size(IntConstants.Get(108492), IntConstants.Get(108496));
		groupBox1.TabIndex = IntConstants.Get(108500);
		groupBox1.TabStop = (IntConstants.Get(108504) != 0);
		groupBox1.Text = ResourceStrings.GetString(248286);
		dgvEntidades.AllowUserToAddRows = (IntConstants.Get(108508) != 0);
		dgvEntidades.AllowUserToDeleteRows = (IntConstants.Get(108512) != 0);
		dgvEntidades.AllowUserToResizeColumns = (IntConstants.Get(108516) != 0);
		dgvEntidades.AllowUserToResizeRows = (IntConstants.Get(108520) != 0);
		dgvEntidades.AutoSizeColumnsMode = (DataGridViewAutoSizeColumnsMode)IntConstants.Get(108524);
		dgvEntidades.ColumnHeadersHeightSizeMode = (DataGridViewColumnHeadersHeightSizeMode)IntConstants.Get(108528);
		dgvEntidades.Location = new System.Drawing.Point(IntConstants.Get(108532), IntConstants.Get(108536));
		dgvEntidades.MultiSelect = (IntConstants.Get(108540) != 0);
		dgvEntidades.Name = ResourceStrings.GetString(248020);
		dgvEntidades.ReadOnly = (IntConstants.Get(108544) != 0);
		dgvEntidades.RowHeadersVisible = (IntConstants.Get(108548) != 0);
		dgvEntidades.ScrollBars = (System.Windows.Forms.ScrollBars)IntConstants.Get(108552);
		dgvEntidades.SelectionMode = (DataGridViewSelectionMode)IntConstants.Get(108556);
		dgvEntidades.Size = new System.Drawing.Size(IntConstants.Get(108560), IntConstants.Get(108564));
		dgvEntidades.TabIndex = IntConstants.Get(108568);
		dgvEntidades.CellDoubleClick += new DataGridViewCellEventHandler(dgvEntidades_CellDoubleClick);
		dgvEntidades.RowStateChanged += new DataGridViewRowStateChangedEventHandler(dgvEntidades_RowStateChanged);
		dgvEntidades.KeyDown += new System.Windows.Forms.KeyEventHandler(dgvEntidades_KeyDown);
		dgvEntidades.MouseClick += new System.Windows.Forms.MouseEventHandler(dgvEntidades_MouseClick);
		groupBox2.Controls.Add(rdbCodigo);
		groupBox2.Controls.Add(rdbFantasia);
		groupBox2.Controls.Add(rdbRSocial);
		groupBox2.Controls.Add(txtBusqueda);
		groupBox2.Controls.Add(rdbCUIT);
		groupBox2.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(108572), (System.Drawing.FontStyle)IntConstants.Get(108576), (System.Drawing.GraphicsUnit)IntConstants.Get(108580), (byte)IntConstants.Get(108584));
		groupBox2.Location = new System.Drawing.Point(IntConstants.Get(108588), IntConstants.Get(108592));
		groupBox2.Name = ResourceStrings.GetString(169970);
		groupBox2.Size = new System.Drawing.Size(IntConstants.Get(108596), IntConstants.Get(108600));
		groupBox2.TabIndex = IntConstants.Get(108604);
		groupBox2.TabStop = (IntConstants.Get(108608) != 0);
		groupBox2.Text = ResourceStrings.GetString(171079);
		rdbCodigo.AutoSize = (IntConstants.Get(108612) != 0);
		rdbCodigo.Location = new System.Drawing.Point(IntConstants.Get(108616), IntConstants.Get(108620));
		rdbCodigo.Name = ResourceStrings.GetString(247071);
		rdbCodigo.Size = new System.Drawing.Size(IntConstants.Get(108624), IntConstants.Get(108628));
		rdbCodigo.TabIndex = IntConstants.Get(108632);
		rdbCodigo.Text = ResourceStrings.GetString(68381);
		rdbCodigo.UseVisualStyleBackColor = (IntConstants.Get(108636) != 0);
		rdbCodigo.CheckedChanged += new System.EventHandler(filtro_CheckedChanged);
		rdbFantasia.AutoSize = (IntConstants.Get(108640) != 0);
		rdbFantasia.Checked = (IntConstants.Get(108644) != 0);
		rdbFantasia.Location = new System.Drawing.Point(IntConstants.Get(108648), IntConstants.Get(108652));
		rdbFantasia.Name = ResourceStrings.GetString(248329);
		rdbFantasia.Size = new System.Drawing.Size(IntConstants.Get(108656), IntConstants.Get(108660));
		rdbFantasia.TabIndex = IntConstants.Get(108664);
		rdbFantasia.TabStop = (IntConstants.Get(108668) != 0);
		rdbFantasia.Text = ResourceStrings.GetString(248352);
		rdbFantasia.UseVisualStyleBackColor = (IntConstants.Get(108672) != 0);
		rdbFantasia.CheckedChanged += new System.EventHandler(filtro_CheckedChanged);
		rdbRSocial.AutoSize = (IntConstants.Get(108676) != 0);
		rdbRSocial.Location = new System.Drawing.Point(IntConstants.Get(108680), IntConstants.Get(108684));
		rdbRSocial.Name = ResourceStrings.GetString(248369);
		rdbRSocial.Size = new System.Drawing.Size(IntConstants.Get(108688), IntConstants.Get(108692));
		rdbRSocial.TabIndex = IntConstants.Get(108696);
		rdbRSocial.Text = ResourceStrings.GetString(186402);
		rdbRSocial.UseVisualStyleBackColor = (IntConstants.Get(108700) != 0);
		rdbRSocial.CheckedChanged += new System.EventHandler(filtro_CheckedChanged);
		txtBusqueda.LastControlForm = (IntConstants.Get(108704) != 0);
		txtBusqueda.Location = new System.Drawing.Point(IntConstants.Get(108708), IntConstants.Get(108712));
		txtBusqueda.Name = ResourceStrings.GetString(247156);
		txtBusqueda.Size = new System.Drawing.Size(IntConstants.Get(108716), IntConstants.Get(108720));
		txtBusqueda.TabIndex = IntConstants.Get(108724);
		txtBusqueda.TextChanged += new System.EventHandler(txtBusqueda_TextChanged);
		txtBusqueda.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtBusqueda_KeyPress);
		txtBusqueda.KeyUp += new System.Windows.Forms.KeyEventHandler(txtBusqueda_KeyUp);
		rdbCUIT.AutoSize = (IntConstants.Get(108728) != 0);
		rdbCUIT.Location = new System.Drawing.Point(IntConstants.Get(108732), IntConstants.Get(108736));
		rdbCUIT.Name = ResourceStrings.GetString(248390);
		rdbCUIT.Size = new System.Drawing.Size(IntConstants.Get(108740), IntConstants.Get(108744));
		rdbCUIT.TabIndex = IntConstants.Get(108748);
		rdbCUIT.Text = ResourceStrings.GetString(62675);
		rdbCUIT.UseVisualStyleBackColor = (IntConstants.Get(108752) != 0);
		rdbCUIT.CheckedChanged += new System.EventHandler(filtro_CheckedChanged);
		AutoScaleDimensions = new System.Drawing.SizeF(IntConstants.FontFamilyName(108756), IntConstants.FontFamilyName(108760));
		AutoScaleMode = (AutoScaleMode)IntConstants.Get(108764);
		AutoSize = (IntConstants.Get(108768) != 0);
		ClientSize = new System.Drawing.Size(IntConstants.Get(108772), IntConstants.Get(108776));
		Controls.Add(groupBox2);
		Controls.Add(btnSeleccionar);
		Controls.Add(groupBox1);
		FormBorderStyle = (System.Windows.Forms.FormBorderStyle)IntConstants.Get(108780);
		Icon = (System.Drawing.Icon)componentResourceManager.GetObject(ResourceStrings.GetString(173142));
		MaximizeBox = (IntConstants.Get(108784) != 0);
		MinimizeBox = (IntConstants.Get(108788) != 0);
		Name = ResourceStrings.GetString(248405);
		StartPosition = (System.Windows.Forms.FormStartPosition)IntConstants.Get(108792);
		Text = ResourceStrings.GetString(248438);
		Shown += new System.EventHandler(frmBuscarEntidad_Shown);
		groupBox1.ResumeLayout(IntConstants.Get(108796) != 0);
		((System.ComponentModel.ISupportInitialize)dgvEntidades).EndInit();
		groupBox2.ResumeLayout(IntConstants.Get(108800) != 0);
		groupBox2.PerformLayout();
		ResumeLayout(IntConstants.Get(108804) != 0);
	}
}
}
