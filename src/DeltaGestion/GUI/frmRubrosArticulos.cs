/*
 * Shows a parent/child hierarchy of RubroArticulo records in two places, a TreeView and a
 * flattened, indented combo list, and lets the user add, edit or delete entries. Both controls are
 * rebuilt by cargarRubros from the shared DatosGenerales.rubros_articulos list, which is reloaded
 * only when forced or when it is empty. Every add, edit or delete ends by calling cargarRubros
 * with a forced reload. Tree nodes carry the record Id in their Name. The edit, delete and
 * selection handlers parse that Name back to find the record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using Support;
namespace DeltaGestion.GUI {
public class frmRubrosArticulos : FormEx {
/// <summary>
/// Holds the one open form. GetInstance hands it back until FormClosing sets it to null, and the
/// next call then builds a fresh form.
/// </summary>
private static frmRubrosArticulos _instance;

/// <summary>
/// Depth-first, flattened copy of the hierarchy bound to cmbRubros. A new list is created on every
/// reload, and armarOpcionesCombo fills it before it is bound.
/// </summary>
private List<RubroArticulo> RubrosComboBox;

private System.ComponentModel.IContainer components;
private System.Windows.Forms.TreeView trvRubros;
private System.Windows.Forms.GroupBox groupBox1;
private System.Windows.Forms.GroupBox groupBox2;
private System.Windows.Forms.GroupBox groupBox3;
private ComboBoxEx cmbRubros;
private System.Windows.Forms.GroupBox groupBox5;
private System.Windows.Forms.RadioButton rdbSubrubro;
private System.Windows.Forms.RadioButton rdbPrincipal;
private System.Windows.Forms.GroupBox groupBox4;
private TextBoxEx txtNombreRubro;
private System.Windows.Forms.Button btnEditar;
private System.Windows.Forms.Button btnEliminar;
private System.Windows.Forms.Button btnAgregar;
private System.Windows.Forms.Label label2;
private System.Windows.Forms.Label label1;
private TextBoxEx txtCodigo;
private System.Windows.Forms.Label label3;

public frmRubrosArticulos() {
this.InitializeComponent();
}

public static frmRubrosArticulos GetInstance() {
if (_instance == null) {
_instance = new frmRubrosArticulos();
}
return _instance;
}

private void frmRubrosArticulos_Shown(Object sender, EventArgs e) {
// Whether the shared list is reloaded on first display depends on the IntConstants flag.
this.cargarRubros(IntConstants.Get(270424) != 0);
txtCodigo.Focus();
}

private void frmRubrosArticulos_FormClosing(Object sender, FormClosingEventArgs e) {
_instance = null;
}

private void btnAgregar_Click(Object sender, EventArgs e) {
this.AgregarRubro();
}

/// <summary>
/// Reached from the Add button and from Enter in either rdbPrincipal or cmbRubros. The parent check
/// runs first, only in child mode; the name check runs second. In principal mode the parent Id
/// keeps its IntConstants default.
/// </summary>
private void AgregarRubro() {
var id_padre = (Int16)IntConstants.Get(270428);

if (rdbSubrubro.Checked == true) {
// Es un subrubro
if (cmbRubros.SelectedItem == null) {
MessageBox.Show("No ha seleccionado un rubro padre para el subrubro que desea agregar", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Information);
return;
} else {
// Tengo el padre, toma ese Id
id_padre = ((RubroArticulo)cmbRubros.SelectedItem).Id;
}
}

if (String.IsNullOrEmpty(txtNombreRubro.Text)) {
DialogResult opcion = MessageBox.Show("No se puede agregar un rubro sin nombre", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Information);
return;
}

Boolean hijo = IntConstants.Get(270448) != 0;
var rubroNuevo = RubroArticuloNegocio.GuardarRubroArticulo(new RubroArticulo(this.txtCodigo.Text, this.txtNombreRubro.Text) { Rubro_Padre = new RubroArticulo(id_padre, hijo) });

// The combo's previous SelectedValue is passed along so the same parent stays selected after the
// list is rebound.
this.cargarRubros(true, cmbRubros.SelectedValue);
DialogResult verificacion = MessageBox.Show("El rubro/subrubro ha sido agregado correctamente.", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Information);

txtCodigo.Text = String.Empty;
txtNombreRubro.Text = String.Empty;
txtCodigo.Focus();

}

private void cargarRubros(Boolean forzarRecarga = false, Object rubroSeleccionado = null) {
if (forzarRecarga || DatosGenerales.rubros_articulos.Count == 0) {
DatosGenerales.CargarRubrosArticulos();
}

trvRubros.Nodes.Clear();
this.armarNodos(trvRubros.Nodes, DatosGenerales.rubros_articulos);
trvRubros.ExpandAll();

// The new list is filled by armarOpcionesCombo before it becomes the DataSource. DisplayMember and
// ValueMember are then set so each item shows its indented name and is matched by Id.
RubrosComboBox = new List<RubroArticulo>();
this.armarOpcionesCombo(IntConstants.Get(270464), DatosGenerales.rubros_articulos);
cmbRubros.DataSource = RubrosComboBox;
cmbRubros.DisplayMember = "_nombreListado";
cmbRubros.ValueMember = "Id";

if (rubroSeleccionado != null) {
cmbRubros.SelectedValue = rubroSeleccionado;
}

// rdbSubrubro, btnEditar and btnEliminar are enabled or disabled by whether the combo holds more
// entries than the IntConstants threshold.
if (RubrosComboBox.Count > IntConstants.Get(270468)) {
rdbSubrubro.Enabled = IntConstants.Get(270472) != 0;
btnEditar.Enabled = IntConstants.Get(270476) != 0;
btnEliminar.Enabled = IntConstants.Get(270480) != 0;
} else {
rdbSubrubro.Enabled = IntConstants.Get(270484) != 0;
btnEditar.Enabled = IntConstants.Get(270488) != 0;
btnEliminar.Enabled = IntConstants.Get(270492) != 0;
}
}

/// <summary>
/// Recursive. It writes the indented label into _nombreListado on the shared cached objects
/// themselves. Entries with Id 0 are skipped together with all their children. For example, with an
/// empty delimiter "X" stays "X"; with delimiter "&gt;" it becomes "&gt;&gt;X".
/// </summary>
private void armarOpcionesCombo(Int32 nivel, List<RubroArticulo> rubros_articulos) {
var delimitador = string.Empty;
for (var i = IntConstants.Get(270496); i < nivel; i += IntConstants.Get(270500)) {
delimitador += ">";
}

foreach (var rubro in rubros_articulos) {
if (rubro.Id != 0) {
var nombreConGuiones = ">";
if (delimitador.Equals(string.Empty)) {
nombreConGuiones = string.Empty;
}
rubro._nombreListado = delimitador + nombreConGuiones + rubro.Nombre;
RubrosComboBox.Add(rubro);
armarOpcionesCombo(nivel + IntConstants.Get(270504), rubro.Rubros_Hijos);
}
}
}

/// <summary>
/// Recurses depth-first. Each node is keyed by the Id text and labelled with Nombre. Unlike
/// armarOpcionesCombo, it does not skip Id 0.
/// </summary>
private void armarNodos(TreeNodeCollection nodes, List<RubroArticulo> rubros_articulos) {
foreach (RubroArticulo rubro in rubros_articulos) {
armarNodos((nodes.Add(rubro.Id.ToString(), rubro.Nombre)).Nodes, rubro.Rubros_Hijos);
}
}

private void btnEliminar_Click(Object sender, EventArgs e) {
if (trvRubros.SelectedNode == null) {
DialogResult opcion = MessageBox.Show("No ha seleccionado un rubro o subrubro para eliminar", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Information);
} else {
Int16 id_rubro = (Int16)IntConstants.Get(270516);
// On a parse failure TryParse sets id_rubro to 0, replacing the default, so the following
// comparison decides the case.
Int16.TryParse(trvRubros.SelectedNode.Name, out id_rubro);
if (id_rubro > IntConstants.Get(270520)) {
var rubro = new RubroArticulo(id_rubro, IntConstants.Get(270524) != 0) { };
if (MessageBox.Show("¿Desea eliminar el rubro/subrubro '" + rubro.Nombre + "'?", "Delta", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
// Both checks run only after the user confirms. A record that has children, or that is still found
// on articles by CargarArticulos, is refused and left untouched.
if (rubro.Rubros_Hijos.Count > IntConstants.Get(270540)) {
DialogResult opcion = MessageBox.Show("Este rubro/subrubro posee hijos por lo que no se podrá eliminar", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Information);
return;
} else {
if (ArticuloNegocio.CargarArticulos(ArticuloNegocio.Cargar.SOLO_ARTICULO, (int)rubro.Id, null, IntConstants.Get(270556) != 0, IntConstants.Get(270560) != 0, IntConstants.Get(270564) != 0, IntConstants.Get(270568) != 0, IntConstants.Get(270572) != 0, IntConstants.Get(270576) != 0).Count > IntConstants.Get(270580)) {
DialogResult opcion = MessageBox.Show("Este rubro/subrubro es referenciado en artículos" + Environment.NewLine + "no se podrá eliminar hasta sacarlo de todos los artículos", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Information);
return;
}
}
// Reached only when both checks pass. The forced reload afterwards removes the node from the tree
// and the combo.
RubroArticuloNegocio.EliminarRubroArticulo(rubro);
this.cargarRubros(true);
DialogResult verificacion = MessageBox.Show("El rubro/subrubro fue eliminado correctamente", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Information);
}
}
}
}

private void btnEditar_Click(Object sender, EventArgs e) {
if (trvRubros.SelectedNode == null) {
DialogResult opcion = MessageBox.Show("No ha seleccionado un rubro o subrubro para editar", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Information);
} else {
// Kept so the selection can be set again after the dialog closes.
TreeNode selectedNode = trvRubros.SelectedNode;
Int16 id_rubro = (Int16)IntConstants.Get(270612);
Int16.TryParse(trvRubros.SelectedNode.Name, out id_rubro);
if (id_rubro > IntConstants.Get(270616)) {
var frm = new frmEditarRubro(new RubroArticulo(id_rubro, IntConstants.Get(270620) != 0));
var dialog = frm.ShowDialog(null, IntConstants.Get(270624) != 0);
// The tree is rebuilt only if the edit dialog reports a change.
if (frm.hubo_cambios) {
var result = MessageBox.Show("El Rubro/Subrubro se actualizó correctamente", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Information);
this.cargarRubros(true);
}
}
trvRubros.SelectedNode = selectedNode;
trvRubros.Focus();
}
}

private void trvRubros_AfterSelect(Object sender, TreeViewEventArgs e) {
if (trvRubros.SelectedNode != null) {
if (!String.IsNullOrEmpty(trvRubros.SelectedNode.Name)) {
Int16 id_rubro = (Int16)IntConstants.Get(270640);
Int16.TryParse(trvRubros.SelectedNode.Name, out id_rubro);
if (id_rubro > IntConstants.Get(270644)) {
// Works because cmbRubros uses Id as its ValueMember, so selecting a tree node also selects the
// matching combo entry.
cmbRubros.SelectedValue = id_rubro;
}
}
}
}

/// <summary>
/// The parent combo is editable only in child mode, which matches the parent check in AgregarRubro.
/// </summary>
private void rdbSubrubro_CheckedChanged(Object sender, EventArgs e) {
if (rdbSubrubro.Checked) {
cmbRubros.Enabled = true;
} else {
cmbRubros.Enabled = false;
}
}

private void rdbPrincipal_KeyPress(Object sender, KeyPressEventArgs e) {
if (e.KeyChar == (Char)Keys.Enter) {
e.Handled = true;
AgregarRubro();
}
}

private void cmbRubros_SelectedIndexChanged(Object sender, EventArgs e) {
if (cmbRubros.SelectedIndex > IntConstants.Get(270664)) {
// BeginInvoke delays the assignment until the selection change has finished. The full path text
// then replaces the DisplayMember text the combo sets for the new selection.
this.BeginInvoke(new MethodInvoker(() => cmbRubros.Text = formatearNombreConSubrubros(cmbRubros.SelectedItem)));
}
}

private void cmbRubros_KeyPress(Object sender, KeyPressEventArgs e) {
if (e.KeyChar == (Char)Keys.Enter) {
e.Handled = true;
AgregarRubro();
}
}

private void cmbRubros_DropDown(Object sender, EventArgs e) {
if (cmbRubros.SelectedItem != null) {
// While the list is open the indented label is shown; DropDownClosed switches it back to the path
// form.
cmbRubros.Text = ((RubroArticulo)cmbRubros.SelectedItem)._nombreListado;
}
}

private void cmbRubros_DropDownClosed(Object sender, EventArgs e) {
if (cmbRubros.SelectedItem != null) {
cmbRubros.Text = formatearNombreConSubrubros(cmbRubros.SelectedItem);
}
}

/// <summary>
/// Builds the full "parent &gt; child" path. For parent A (with no parent) and child B,
/// obtenerNombreRubroPadre returns "A", and the result is "A &gt; B". A parent whose Nombre is
/// null, or whose Id is not above the threshold, is left out.
/// </summary>
private String formatearNombreConSubrubros(Object selectedValue) {
RubroArticulo seleccionado = (RubroArticulo)selectedValue;
String nombreConSubrubros = String.Empty;

if (seleccionado.Rubro_Padre != null) {
if (seleccionado.Rubro_Padre.Nombre != null) {
if (seleccionado.Rubro_Padre.Id > IntConstants.Get(270676)) {
nombreConSubrubros = nombreConSubrubros + (this.obtenerNombreRubroPadre(nombreConSubrubros, seleccionado.Rubro_Padre));
}
}
}

if (String.IsNullOrEmpty(nombreConSubrubros)) {
nombreConSubrubros = nombreConSubrubros + seleccionado.Nombre;
} else {
nombreConSubrubros = nombreConSubrubros + " > " + seleccionado.Nombre;
}

return nombreConSubrubros;
}

/// <summary>
/// Walks up the parents recursively, putting the oldest ancestor first. For grandparent G, parent P
/// and child C: obtenerNombreRubroPadre("", P) recurses to G and gets "G", then returns "G &gt; P".
/// The caller appends " &gt; C".
/// </summary>
private String obtenerNombreRubroPadre(String nombre, RubroArticulo rubro_Padre) {
if (rubro_Padre.Rubro_Padre != null) {
if (rubro_Padre.Rubro_Padre.Nombre != null) {
if (rubro_Padre.Rubro_Padre.Id > IntConstants.Get(270680)) {
nombre = nombre + (this.obtenerNombreRubroPadre(nombre, rubro_Padre.Rubro_Padre));
}
}
}

if (String.IsNullOrEmpty(nombre)) {
nombre = nombre + rubro_Padre.Nombre;
} else {
nombre = nombre + " > " + rubro_Padre.Nombre;
}

return nombre;
}

protected override void Dispose(Boolean disposing) {
if (disposing) {
if (components != null) {
components.Dispose();
}
}
base.Dispose(disposing);
}

/// <summary>
/// Builds and nests every control. All sizes, positions, flags and texts are looked up through
/// IntConstants and ResourceStrings. It also wires the event handlers, including Shown, which loads
/// the data, and FormClosing, which clears _instance.
/// </summary>
private void InitializeComponent() {
System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRubrosArticulos));
this.trvRubros = new System.Windows.Forms.TreeView();
this.groupBox1 = new System.Windows.Forms.GroupBox();
this.btnEditar = new System.Windows.Forms.Button();
this.btnEliminar = new System.Windows.Forms.Button();
this.groupBox2 = new System.Windows.Forms.GroupBox();
this.btnAgregar = new System.Windows.Forms.Button();
this.groupBox5 = new System.Windows.Forms.GroupBox();
this.rdbSubrubro = new System.Windows.Forms.RadioButton();
this.rdbPrincipal = new System.Windows.Forms.RadioButton();
this.groupBox3 = new System.Windows.Forms.GroupBox();
this.cmbRubros = new ComboBoxEx();
this.groupBox4 = new System.Windows.Forms.GroupBox();
this.label2 = new System.Windows.Forms.Label();
this.label1 = new System.Windows.Forms.Label();
this.txtCodigo = new TextBoxEx();
this.txtNombreRubro = new TextBoxEx();
this.label3 = new System.Windows.Forms.Label();
this.groupBox1.SuspendLayout();
this.groupBox2.SuspendLayout();
this.groupBox5.SuspendLayout();
this.groupBox3.SuspendLayout();
this.groupBox4.SuspendLayout();
this.SuspendLayout();
// trvRubros
this.trvRubros.Location = new System.Drawing.Point(IntConstants.Get(270684), IntConstants.Get(270688));
this.trvRubros.Margin = new System.Windows.Forms.Padding(IntConstants.Get(270692), IntConstants.Get(270696), IntConstants.Get(270700), IntConstants.Get(270704));
this.trvRubros.Name = ResourceStrings.GetString(441403);
this.trvRubros.Size = new System.Drawing.Size(IntConstants.Get(270708), IntConstants.Get(270712));
this.trvRubros.TabIndex = IntConstants.Get(270716);
this.trvRubros.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvRubros_AfterSelect);
// groupBox1
this.groupBox1.Controls.Add(this.btnEditar);
this.groupBox1.Controls.Add(this.btnEliminar);
this.groupBox1.Controls.Add(this.trvRubros);
this.groupBox1.Location = new System.Drawing.Point(IntConstants.Get(270720), IntConstants.Get(270724));
this.groupBox1.Margin = new System.Windows.Forms.Padding(IntConstants.Get(270728), IntConstants.Get(270732), IntConstants.Get(270736), IntConstants.Get(270740));
this.groupBox1.Name = ResourceStrings.GetString(170041);
this.groupBox1.Padding = new System.Windows.Forms.Padding(IntConstants.Get(270744), IntConstants.Get(270748), IntConstants.Get(270752), IntConstants.Get(270756));
this.groupBox1.Size = new System.Drawing.Size(IntConstants.Get(270760), IntConstants.Get(270764));
this.groupBox1.TabIndex = IntConstants.Get(270768);
this.groupBox1.TabStop = IntConstants.Get(270772) != 0;
this.groupBox1.Text = ResourceStrings.GetString(441422);
// btnEditar
this.btnEditar.Enabled = IntConstants.Get(270776) != 0;
this.btnEditar.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(270780), (System.Drawing.FontStyle)IntConstants.Get(270784), (System.Drawing.GraphicsUnit)IntConstants.Get(270788), (byte)IntConstants.Get(270792));
this.btnEditar.Image = DeltaGestion.Properties.Resources.editar32x32;
this.btnEditar.ImageAlign = (System.Drawing.ContentAlignment)IntConstants.Get(270796);
this.btnEditar.Location = new System.Drawing.Point(IntConstants.Get(270800), IntConstants.Get(270804));
this.btnEditar.Margin = new System.Windows.Forms.Padding(IntConstants.Get(270808), IntConstants.Get(270812), IntConstants.Get(270816), IntConstants.Get(270820));
this.btnEditar.Name = ResourceStrings.GetString(205633);
this.btnEditar.Padding = new System.Windows.Forms.Padding(IntConstants.Get(270824), IntConstants.Get(270828), IntConstants.Get(270832), IntConstants.Get(270836));
this.btnEditar.Size = new System.Drawing.Size(IntConstants.Get(270840), IntConstants.Get(270844));
this.btnEditar.TabIndex = IntConstants.Get(270848);
this.btnEditar.Text = ResourceStrings.GetString(205652);
this.btnEditar.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(270852);
this.btnEditar.TextImageRelation = (System.Windows.Forms.TextImageRelation)IntConstants.Get(270856);
this.btnEditar.UseVisualStyleBackColor = IntConstants.Get(270860) != 0;
this.btnEditar.Click += new System.EventHandler(this.btnEditar_Click);
// btnEliminar
this.btnEliminar.Enabled = IntConstants.Get(270864) != 0;
this.btnEliminar.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(270868), (System.Drawing.FontStyle)IntConstants.Get(270872), (System.Drawing.GraphicsUnit)IntConstants.Get(270876), (byte)IntConstants.Get(270880));
this.btnEliminar.Image = DeltaGestion.Properties.Resources.eliminar32x32;
this.btnEliminar.ImageAlign = (System.Drawing.ContentAlignment)IntConstants.Get(270884);
this.btnEliminar.Location = new System.Drawing.Point(IntConstants.Get(270888), IntConstants.Get(270892));
this.btnEliminar.Margin = new System.Windows.Forms.Padding(IntConstants.Get(270896), IntConstants.Get(270900), IntConstants.Get(270904), IntConstants.Get(270908));
this.btnEliminar.Name = ResourceStrings.GetString(172982);
this.btnEliminar.Padding = new System.Windows.Forms.Padding(IntConstants.Get(270912), IntConstants.Get(270916), IntConstants.Get(270920), IntConstants.Get(270924));
this.btnEliminar.Size = new System.Drawing.Size(IntConstants.Get(270928), IntConstants.Get(270932));
this.btnEliminar.TabIndex = IntConstants.Get(270936);
this.btnEliminar.Text = ResourceStrings.GetString(204419);
this.btnEliminar.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(270940);
this.btnEliminar.TextImageRelation = (System.Windows.Forms.TextImageRelation)IntConstants.Get(270944);
this.btnEliminar.UseVisualStyleBackColor = IntConstants.Get(270948) != 0;
this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
// groupBox2
this.groupBox2.Controls.Add(this.btnAgregar);
this.groupBox2.Controls.Add(this.groupBox5);
this.groupBox2.Controls.Add(this.groupBox4);
this.groupBox2.Location = new System.Drawing.Point(IntConstants.Get(270952), IntConstants.Get(270956));
this.groupBox2.Margin = new System.Windows.Forms.Padding(IntConstants.Get(270960), IntConstants.Get(270964), IntConstants.Get(270968), IntConstants.Get(270972));
this.groupBox2.Name = ResourceStrings.GetString(169970);
this.groupBox2.Padding = new System.Windows.Forms.Padding(IntConstants.Get(270976), IntConstants.Get(270980), IntConstants.Get(270984), IntConstants.Get(270988));
this.groupBox2.Size = new System.Drawing.Size(IntConstants.Get(270992), IntConstants.Get(270996));
this.groupBox2.TabIndex = IntConstants.Get(271000);
this.groupBox2.TabStop = IntConstants.Get(271004) != 0;
this.groupBox2.Text = ResourceStrings.GetString(441457);
// btnAgregar
this.btnAgregar.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(271008), (System.Drawing.FontStyle)IntConstants.Get(271012), (System.Drawing.GraphicsUnit)IntConstants.Get(271016), (byte)IntConstants.Get(271020));
this.btnAgregar.Image = DeltaGestion.Properties.Resources.check_ok32x32;
this.btnAgregar.ImageAlign = (System.Drawing.ContentAlignment)IntConstants.Get(271024);
this.btnAgregar.Location = new System.Drawing.Point(IntConstants.Get(271028), IntConstants.Get(271032));
this.btnAgregar.Margin = new System.Windows.Forms.Padding(IntConstants.Get(271036), IntConstants.Get(271040), IntConstants.Get(271044), IntConstants.Get(271048));
this.btnAgregar.Name = ResourceStrings.GetString(204436);
this.btnAgregar.Padding = new System.Windows.Forms.Padding(IntConstants.Get(271052), IntConstants.Get(271056), IntConstants.Get(271060), IntConstants.Get(271064));
this.btnAgregar.Size = new System.Drawing.Size(IntConstants.Get(271068), IntConstants.Get(271072));
this.btnAgregar.TabIndex = IntConstants.Get(271076);
this.btnAgregar.Text = ResourceStrings.GetString(441494);
this.btnAgregar.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(271080);
this.btnAgregar.TextImageRelation = (System.Windows.Forms.TextImageRelation)IntConstants.Get(271084);
this.btnAgregar.UseVisualStyleBackColor = IntConstants.Get(271088) != 0;
this.btnAgregar.Click += new System.EventHandler(this.btnAgregar_Click);
// groupBox5
this.groupBox5.Controls.Add(this.rdbSubrubro);
this.groupBox5.Controls.Add(this.rdbPrincipal);
this.groupBox5.Controls.Add(this.groupBox3);
this.groupBox5.Location = new System.Drawing.Point(IntConstants.Get(271092), IntConstants.Get(271096));
this.groupBox5.Margin = new System.Windows.Forms.Padding(IntConstants.Get(271100), IntConstants.Get(271104), IntConstants.Get(271108), IntConstants.Get(271112));
this.groupBox5.Name = ResourceStrings.GetString(169644);
this.groupBox5.Padding = new System.Windows.Forms.Padding(IntConstants.Get(271116), IntConstants.Get(271120), IntConstants.Get(271124), IntConstants.Get(271128));
this.groupBox5.Size = new System.Drawing.Size(IntConstants.Get(271132), IntConstants.Get(271136));
this.groupBox5.TabIndex = IntConstants.Get(271140);
this.groupBox5.TabStop = IntConstants.Get(271144) != 0;
this.groupBox5.Text = ResourceStrings.GetString(441521);
// rdbSubrubro
this.rdbSubrubro.AutoSize = IntConstants.Get(271148) != 0;
this.rdbSubrubro.Location = new System.Drawing.Point(IntConstants.Get(271152), IntConstants.Get(271156));
this.rdbSubrubro.Margin = new System.Windows.Forms.Padding(IntConstants.Get(271160), IntConstants.Get(271164), IntConstants.Get(271168), IntConstants.Get(271172));
this.rdbSubrubro.Name = ResourceStrings.GetString(441548);
this.rdbSubrubro.Size = new System.Drawing.Size(IntConstants.Get(271176), IntConstants.Get(271180));
this.rdbSubrubro.TabIndex = IntConstants.Get(271184);
this.rdbSubrubro.Text = ResourceStrings.GetString(441571);
this.rdbSubrubro.UseVisualStyleBackColor = IntConstants.Get(271188) != 0;
this.rdbSubrubro.CheckedChanged += new System.EventHandler(this.rdbSubrubro_CheckedChanged);
// rdbPrincipal
this.rdbPrincipal.AutoSize = IntConstants.Get(271192) != 0;
this.rdbPrincipal.Checked = IntConstants.Get(271196) != 0;
this.rdbPrincipal.Location = new System.Drawing.Point(IntConstants.Get(271200), IntConstants.Get(271204));
this.rdbPrincipal.Margin = new System.Windows.Forms.Padding(IntConstants.Get(271208), IntConstants.Get(271212), IntConstants.Get(271216), IntConstants.Get(271220));
this.rdbPrincipal.Name = ResourceStrings.GetString(441642);
this.rdbPrincipal.Size = new System.Drawing.Size(IntConstants.Get(271224), IntConstants.Get(271228));
this.rdbPrincipal.TabIndex = IntConstants.Get(271232);
this.rdbPrincipal.TabStop = IntConstants.Get(271236) != 0;
this.rdbPrincipal.Text = ResourceStrings.GetString(441667);
this.rdbPrincipal.UseVisualStyleBackColor = IntConstants.Get(271240) != 0;
this.rdbPrincipal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rdbPrincipal_KeyPress);
// groupBox3
this.groupBox3.Controls.Add(this.cmbRubros);
this.groupBox3.Location = new System.Drawing.Point(IntConstants.Get(271244), IntConstants.Get(271248));
this.groupBox3.Margin = new System.Windows.Forms.Padding(IntConstants.Get(271252), IntConstants.Get(271256), IntConstants.Get(271260), IntConstants.Get(271264));
this.groupBox3.Name = ResourceStrings.GetString(170122);
this.groupBox3.Padding = new System.Windows.Forms.Padding(IntConstants.Get(271268), IntConstants.Get(271272), IntConstants.Get(271276), IntConstants.Get(271280));
this.groupBox3.Size = new System.Drawing.Size(IntConstants.Get(271284), IntConstants.Get(271288));
this.groupBox3.TabIndex = IntConstants.Get(271292);
this.groupBox3.TabStop = IntConstants.Get(271296) != 0;
// cmbRubros
this.cmbRubros.Enabled = IntConstants.Get(271300) != 0;
this.cmbRubros.FormattingEnabled = IntConstants.Get(271304) != 0;
this.cmbRubros.Location = new System.Drawing.Point(IntConstants.Get(271308), IntConstants.Get(271312));
this.cmbRubros.Margin = new System.Windows.Forms.Padding(IntConstants.Get(271316), IntConstants.Get(271320), IntConstants.Get(271324), IntConstants.Get(271328));
this.cmbRubros.Name = ResourceStrings.GetString(197596);
this.cmbRubros.Size = new System.Drawing.Size(IntConstants.Get(271332), IntConstants.Get(271336));
this.cmbRubros.TabIndex = IntConstants.Get(271340);
this.cmbRubros.DropDown += new System.EventHandler(this.cmbRubros_DropDown);
this.cmbRubros.SelectedIndexChanged += new System.EventHandler(this.cmbRubros_SelectedIndexChanged);
this.cmbRubros.DropDownClosed += new System.EventHandler(this.cmbRubros_DropDownClosed);
this.cmbRubros.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbRubros_KeyPress);
// groupBox4
this.groupBox4.Controls.Add(this.label2);
this.groupBox4.Controls.Add(this.label1);
this.groupBox4.Controls.Add(this.txtCodigo);
this.groupBox4.Controls.Add(this.txtNombreRubro);
this.groupBox4.Controls.Add(this.label3);
this.groupBox4.Location = new System.Drawing.Point(IntConstants.Get(271344), IntConstants.Get(271348));
this.groupBox4.Margin = new System.Windows.Forms.Padding(IntConstants.Get(271352), IntConstants.Get(271356), IntConstants.Get(271360), IntConstants.Get(271364));
this.groupBox4.Name = ResourceStrings.GetString(169750);
this.groupBox4.Padding = new System.Windows.Forms.Padding(IntConstants.Get(271368), IntConstants.Get(271372), IntConstants.Get(271376), IntConstants.Get(271380));
this.groupBox4.Size = new System.Drawing.Size(IntConstants.Get(271384), IntConstants.Get(271388));
this.groupBox4.TabIndex = IntConstants.Get(271392);
this.groupBox4.TabStop = IntConstants.Get(271396) != 0;
// label2
this.label2.AutoSize = IntConstants.Get(271400) != 0;
this.label2.Location = new System.Drawing.Point(IntConstants.Get(271404), IntConstants.Get(271408));
this.label2.Margin = new System.Windows.Forms.Padding(IntConstants.Get(271412));
this.label2.Name = ResourceStrings.GetString(169923);
this.label2.Size = new System.Drawing.Size(IntConstants.Get(271416), IntConstants.Get(271420));
this.label2.TabIndex = IntConstants.Get(271424);
this.label2.Text = ResourceStrings.GetString(163945);
// label1
this.label1.AutoSize = IntConstants.Get(271428) != 0;
this.label1.Location = new System.Drawing.Point(IntConstants.Get(271432), IntConstants.Get(271436));
this.label1.Margin = new System.Windows.Forms.Padding(IntConstants.Get(271440));
this.label1.Name = ResourceStrings.GetString(169703);
this.label1.Size = new System.Drawing.Size(IntConstants.Get(271444), IntConstants.Get(271448));
this.label1.TabIndex = IntConstants.Get(271452);
this.label1.Text = ResourceStrings.GetString(68381);
// txtCodigo
this.txtCodigo.Location = new System.Drawing.Point(IntConstants.Get(271456), IntConstants.Get(271460));
this.txtCodigo.Margin = new System.Windows.Forms.Padding(IntConstants.Get(271464), IntConstants.Get(271468), IntConstants.Get(271472), IntConstants.Get(271476));
this.txtCodigo.Name = ResourceStrings.GetString(170103);
this.txtCodigo.Size = new System.Drawing.Size(IntConstants.Get(271480), IntConstants.Get(271484));
this.txtCodigo.TabIndex = IntConstants.Get(271488);
// txtNombreRubro
this.txtNombreRubro.Location = new System.Drawing.Point(IntConstants.Get(271492), IntConstants.Get(271496));
this.txtNombreRubro.Margin = new System.Windows.Forms.Padding(IntConstants.Get(271500), IntConstants.Get(271504), IntConstants.Get(271508), IntConstants.Get(271512));
this.txtNombreRubro.Name = ResourceStrings.GetString(441710);
this.txtNombreRubro.Size = new System.Drawing.Size(IntConstants.Get(271516), IntConstants.Get(271520));
this.txtNombreRubro.TabIndex = IntConstants.Get(271524);
// label3
this.label3.AutoSize = IntConstants.Get(271528) != 0;
this.label3.BackColor = System.Drawing.Color.Transparent;
this.label3.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(271532), (System.Drawing.FontStyle)IntConstants.Get(271536), (System.Drawing.GraphicsUnit)IntConstants.Get(271540), (byte)IntConstants.Get(271544));
this.label3.ForeColor = System.Drawing.SystemColors.GrayText;
this.label3.Location = new System.Drawing.Point(IntConstants.Get(271548), IntConstants.Get(271552));
this.label3.Name = ResourceStrings.GetString(169910);
this.label3.Size = new System.Drawing.Size(IntConstants.Get(271556), IntConstants.Get(271560));
this.label3.TabIndex = IntConstants.Get(271564);
this.label3.Text = ResourceStrings.GetString(332999);
// frmRubrosArticulos
this.AutoScaleDimensions = new System.Drawing.SizeF(IntConstants.FontFamilyName(271568), IntConstants.FontFamilyName(271572));
this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)IntConstants.Get(271576);
this.ClientSize = new System.Drawing.Size(IntConstants.Get(271580), IntConstants.Get(271584));
this.Controls.Add(this.groupBox2);
this.Controls.Add(this.groupBox1);
this.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(271588), (System.Drawing.FontStyle)IntConstants.Get(271592), (System.Drawing.GraphicsUnit)IntConstants.Get(271596), (byte)IntConstants.Get(271600));
this.FormBorderStyle = (System.Windows.Forms.FormBorderStyle)IntConstants.Get(271604);
this.Icon = (System.Drawing.Icon)resources.GetObject(ResourceStrings.GetString(173142));
this.Padding = new System.Windows.Forms.Padding(IntConstants.Get(271608), IntConstants.Get(271612), IntConstants.Get(271616), IntConstants.Get(271620));
this.MaximizeBox = IntConstants.Get(271624) != 0;
this.MinimizeBox = IntConstants.Get(271628) != 0;
this.Name = ResourceStrings.GetString(441739);
this.StartPosition = (System.Windows.Forms.FormStartPosition)IntConstants.Get(271632);
this.Text = ResourceStrings.GetString(441776);
this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRubrosArticulos_FormClosing);
this.Shown += new System.EventHandler(this.frmRubrosArticulos_Shown);
this.groupBox1.ResumeLayout(IntConstants.Get(271636) != 0);
this.groupBox2.ResumeLayout(IntConstants.Get(271640) != 0);
this.groupBox5.ResumeLayout(IntConstants.Get(271644) != 0);
this.groupBox5.PerformLayout();
this.groupBox3.ResumeLayout(IntConstants.Get(271648) != 0);
this.groupBox4.ResumeLayout(IntConstants.Get(271652) != 0);
this.groupBox4.PerformLayout();
this.ResumeLayout(IntConstants.Get(271656) != 0);
}
}
}
