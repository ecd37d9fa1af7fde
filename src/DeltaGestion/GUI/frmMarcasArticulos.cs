/*
 * Shows a single window listing all article brands, where the user can filter the list by name and
 * add, edit or delete brands. The Shown event loads the brands through MarcasArticuloNegocio into
 * the list box, and each add, edit or delete action reloads them the same way. The full loaded
 * list is kept in a field, and typing in the filter box narrows the displayed items from that
 * list. A static field holds the open window so GetInstance can hand out the same form, and the
 * field is cleared when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public class frmMarcasArticulos : Form
    {
        /// <summary>
        /// The one open window, returned by GetInstance; set back to null in the FormClosing
        /// handler so the next call builds a new form.
        /// </summary>
        static frmMarcasArticulos _instance;
        private IContainer components;
        private GroupBox groupBox1;
        private Button btnEditar;
        private Button btnEliminar;
        private ListBoxEx lstMarcas;
        private Button btnAgregar;
        private TextBoxEx txtFiltroMarca;
        private Label lblFiltro;
        /// <summary>
        /// The complete, unfiltered brand list from the last load; the filter always narrows from
        /// this list, not from what the list box currently shows.
        /// </summary>
        List<MarcaArticulo> lista_marcas = new List<MarcaArticulo>();

        public frmMarcasArticulos()
        {
            InitializeComponent();

            // Custom colors are applied only when the configuration turns off the default colors.
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAgregar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnEditar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnEliminar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
        }


        //                                  'Devuelve una nueva instancia del formulario, solo la primera vez, sino      
        public static frmMarcasArticulos GetInstance()
        {
            if (_instance == null)
            {                                   //Sino hay ningua instancia, crea una nueva
                _instance = new frmMarcasArticulos();
            }                                   //Retorna la unica instancia del formulario
            return _instance;
        }

        /// <summary>
        /// Loads the brands only once the form is shown, then puts the cursor in the filter box.
        /// </summary>
        private void frmPaises_Shown(object sender, EventArgs e)
        {
            CargarMarcas();
            var hasFocus = txtFiltroMarca.Focus();
        }

        /// <summary>
        /// Reloads all brands while trying to keep the user's place: the selected index and value
        /// are saved first, the list is rebound, any filter text is applied again, and the saved
        /// selection is restored at the end.
        /// </summary>
        private void CargarMarcas()
        {
            
            int indexSeleccionado = 0;
            object itemSeleccionado = null;
            try
            {
                indexSeleccionado = lstMarcas.SelectedIndex;
                if (lstMarcas.SelectedValue != null)
                    itemSeleccionado = lstMarcas.SelectedValue;
            }
            catch { }

            // Replaces the cached full list, so later filtering works from the freshly loaded
            // data.
            lista_marcas = MarcasArticuloNegocio.CargarMarcasArticulos(MarcasArticuloNegocio.Cargar.Todos);

            lstMarcas.CargaElementos<MarcaArticulo>(lista_marcas);
            lstMarcas.DisplayMember = "Nombre";
            // ValueMember "Id" is why SelectedValue can later be cast to int to identify the
            // chosen brand.
            lstMarcas.ValueMember = "Id";

            // Edit and delete stay disabled while there are no brands; otherwise any selection
            // left by the rebind is cleared before the saved one is restored below.
            if (lista_marcas.Count > 0)
            {
                btnEditar.Enabled = true;
                btnEliminar.Enabled = true;
                lstMarcas.ClearSelected();
            }
            else
            {
                btnEditar.Enabled = false;
                btnEliminar.Enabled = false;
            }

            // Aplica el filtro, según su caso
            try
            {
                if (!String.IsNullOrEmpty(txtFiltroMarca.Text))
                {
                    AplicarFiltroMarca();
                    var hasFocus = txtFiltroMarca.Focus();
                    // Puts the caret after the last character, so typing continues at the end of
                    // the filter text.
                    txtFiltroMarca.SelectionStart = txtFiltroMarca.Text.Length;
                    txtFiltroMarca.SelectionLength = 0;
                }
            }
            catch { }

            // Setea el scroll en la posición anterior
            try
            {
                // Restores the saved index first, then the saved value if there was one, so the
                // value takes precedence when the filter has changed the item positions.
                lstMarcas.SelectedIndex = indexSeleccionado;
                if (itemSeleccionado != null)
                    lstMarcas.SelectedValue = itemSeleccionado;
            }
            catch { }
        }

        private void frmPaises_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        #region Botones
        private void btnAgregar_Click(object sender, EventArgs e)
        {
            Agregar();
        }

        private void btnEditar_Click(object sender, EventArgs e)
        {
            Editar();
        }

        private void lstMarcas_DoubleClick(object sender, EventArgs e)
        {
            Editar();
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            Eliminar();
        }
        #endregion

        #region Acciones

        private void Agregar()
        {
            // Opens the dialog with no brand; the dialog's result is ignored and the list is
            // reloaded either way.
            frmAgregarEditarPais frmAgregarMarca = new frmAgregarEditarPais();
            DialogResult resultado = frmAgregarMarca.ShowDialog();
            CargarMarcas(); // Actualiza los datos. Vuelve a preseleccionar, por si salio editar
        }

        /// <summary>
        /// The flag is passed on to ComprobarSeleccion: when false, a multiple selection shows only
        /// a notice and editing goes ahead with the selected value.
        /// </summary>
        private void Editar(bool alertaNoSeleccionado = true)
        {
            if (!ComprobarSeleccion(null, alertaNoSeleccionado))
                return;

            MarcaArticulo marcaSeleccionada = ObtenerMarcaSeleccionada();

            frmAgregarEditarPais frmEditarMarca = new frmAgregarEditarPais(marcaSeleccionada);

            DialogResult resultado = frmEditarMarca.ShowDialog();
            CargarMarcas(); // Actualiza los datos. Vuelve a preseleccionar, por si salio editar
        }

        private void Eliminar()
        {
            if (!ComprobarSeleccion("eliminar"))
                return;

            MarcaArticulo marca = ObtenerMarcaSeleccionada();

            // Nothing is deleted unless the user presses OK in this confirmation.
            DialogResult resultadoPregunta = MessageBox.Show("Confirma eliminar la marca: '" + marca.Nombre + "'?" +
                "\n\nSi se eliminan las marcas de un producto o si están siendo utilizadas, pueden cambiar las marcas automáticamente" +
                ", ó habrán productos que no tengan ninguna marca.",
                "Mensaje", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

            if (resultadoPregunta == DialogResult.OK)
            {
                MarcasArticuloNegocio.EliminarMarcaArticulo(marca);
                CargarMarcas();

                DialogResult resultadoMensaje = MessageBox.Show("La marca '" + marca.Nombre + "' se eliminó correctamente",
                                                                                "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Devuelve si se pudo hacer la selección, existe o es varios a la vez
        /// </summary>
        private bool ComprobarSeleccion(string accion = null, bool alertaNoSeleccionado = true)
        {
            if (String.IsNullOrEmpty(accion))
                accion = "editar";

            if (lstMarcas.SelectedItems.Count < 1)
            {
                DialogResult noExisteItem = MessageBox.Show("Tiene que seleccionar una marca de la lista", "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (lstMarcas.SelectedItems.Count > 1 && alertaNoSeleccionado)
            {
                DialogResult esVarios = MessageBox.Show(string.Format("No se pueden {0} varias marcas al mismo tiempo", accion), Utils.primerasLetrasMayus(accion), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (lstMarcas.SelectedItems.Count > 1)
            {
                DialogResult fueVarios = MessageBox.Show(string.Format("Se va a {0} sólo la marca seleccionada", accion), "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }

            return true;
        }

        /// <summary>
        /// Builds a MarcaArticulo from the selected Id alone, which is the list box's
        /// SelectedValue; it relies on ComprobarSeleccion having passed first.
        /// </summary>
        private MarcaArticulo ObtenerMarcaSeleccionada()
        {
            return new MarcaArticulo((int)lstMarcas.SelectedValue);
        }
        #endregion

        #region "Funciones de Interfaz"
        /// <summary>
        /// A click on empty space below the items clears the selection.
        /// </summary>
        private void lstMarcas_MouseClick(object sender, MouseEventArgs e)
        {
            if (lstMarcas.IndexFromPoint(e.Location) == ListBox.NoMatches)
            {
                lstMarcas.ClearSelected();
            }
        }


        private void txtFiltroMarca_TextChanged(object sender, EventArgs e)
        {
            AplicarFiltroMarca();
        }

        /// <summary>
        /// Filters only when the full list has seven or more brands; with fewer, typing leaves the
        /// list unchanged. The match is case-insensitive because both sides are upper-cased. For
        /// example, with brands "Rojo" and "Azul", the text "ro" becomes "RO" and shows only
        /// "Rojo". An empty filter restores the full list.
        /// </summary>
        private void AplicarFiltroMarca()
        {
            try
            {
                if (!(lista_marcas is null) && lista_marcas.Count >= 7)
                {
                    string filtro_marca = txtFiltroMarca.Text.ToUpper();

                    if (!String.IsNullOrEmpty(filtro_marca))
                    {
                        List<MarcaArticulo> lista_marca_filtrada = lista_marcas.Where(
                            marca => marca.Nombre.ToUpper().Contains(filtro_marca)).ToList();

                        lstMarcas.CargaElementos<MarcaArticulo>(lista_marca_filtrada);
                    }
                    else
                    {
                        lstMarcas.CargaElementos<MarcaArticulo>(lista_marcas);
                        lstMarcas.ClearSelected();
                    }
                }
            }
            catch
            {
                lstMarcas.CargaElementos<MarcaArticulo>(lista_marcas);
                lstMarcas.ClearSelected();
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Edit and delete start disabled here; CargarMarcas turns them on once brands are loaded.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMarcasArticulos));
            this.groupBox1 = new GroupBox();
            this.btnAgregar = new Button();
            this.btnEditar = new Button();
            this.btnEliminar = new Button();
            this.txtFiltroMarca = new TextBoxEx();
            this.lstMarcas = new ListBoxEx();
            this.lblFiltro = new Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblFiltro);
            this.groupBox1.Controls.Add(this.txtFiltroMarca);
            this.groupBox1.Controls.Add(this.btnAgregar);
            this.groupBox1.Controls.Add(this.lstMarcas);
            this.groupBox1.Controls.Add(this.btnEditar);
            this.groupBox1.Controls.Add(this.btnEliminar);
            this.groupBox1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Margin = new Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(3, 4, 3, 4);
            this.groupBox1.Size = new Size(396, 455);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // btnAgregar
            // 
            this.btnAgregar.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.btnAgregar.Image = Properties.Resources.check_ok32x32;
            this.btnAgregar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnAgregar.Location = new Point(18, 385);
            this.btnAgregar.Margin = new Padding(3, 4, 3, 4);
            this.btnAgregar.Name = "btnAgregar";
            this.btnAgregar.Padding = new Padding(5, 0, 5, 0);
            this.btnAgregar.Size = new Size(115, 55);
            this.btnAgregar.TabIndex = 2;
            this.btnAgregar.Text = "";
            this.btnAgregar.TextAlign = ContentAlignment.MiddleRight;
            this.btnAgregar.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnAgregar.UseVisualStyleBackColor = true;
            this.btnAgregar.Click += new EventHandler(this.btnAgregar_Click);
            // 
            // btnEditar
            // 
            this.btnEditar.Enabled = false;
            this.btnEditar.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.btnEditar.Image = Properties.Resources.editar32x32;
            this.btnEditar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnEditar.Location = new Point(142, 385);
            this.btnEditar.Margin = new Padding(3, 4, 3, 4);
            this.btnEditar.Name = "btnEditar";
            this.btnEditar.Padding = new Padding(5, 0, 5, 0);
            this.btnEditar.Size = new Size(115, 55);
            this.btnEditar.TabIndex = 3;
            this.btnEditar.Text = "";
            this.btnEditar.TextAlign = ContentAlignment.MiddleRight;
            this.btnEditar.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnEditar.UseVisualStyleBackColor = true;
            this.btnEditar.Click += new EventHandler(this.btnEditar_Click);
            // 
            // btnEliminar
            // 
            this.btnEliminar.Enabled = false;
            this.btnEliminar.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.btnEliminar.Image = Properties.Resources.eliminar32x32;
            this.btnEliminar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnEliminar.Location = new Point(266, 385);
            this.btnEliminar.Margin = new Padding(3, 4, 3, 4);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Padding = new Padding(5, 0, 5, 0);
            this.btnEliminar.Size = new Size(115, 55);
            this.btnEliminar.TabIndex = 4;
            this.btnEliminar.Text = "";
            this.btnEliminar.TextAlign = ContentAlignment.MiddleRight;
            this.btnEliminar.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnEliminar.UseVisualStyleBackColor = true;
            this.btnEliminar.Click += new EventHandler(this.btnEliminar_Click);
            // 
            // txtFiltroMarca
            // 
            this.txtFiltroMarca.Location = new Point(61, 25);
            this.txtFiltroMarca.Name = "txtFiltroMarca";
            this.txtFiltroMarca.Size = new Size(320, 22);
            this.txtFiltroMarca.TabIndex = 0;
            this.txtFiltroMarca.TextChanged += new EventHandler(this.txtFiltroMarca_TextChanged);
            // 
            // lstMarcas
            // 
            this.lstMarcas.FormattingEnabled = true;
            this.lstMarcas.ItemHeight = 16;
            this.lstMarcas.Location = new Point(18, 56);
            this.lstMarcas.Name = "lstMarcas";
            this.lstMarcas.Size = new Size(363, 324);
            this.lstMarcas.TabIndex = 1;
            this.lstMarcas.MouseClick += new MouseEventHandler(this.lstMarcas_MouseClick);
            this.lstMarcas.DoubleClick += new EventHandler(this.lstMarcas_DoubleClick);
            // 
            // lblFiltro
            // 
            this.lblFiltro.AutoSize = true;
            this.lblFiltro.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.lblFiltro.Location = new Point(15, 28);
            this.lblFiltro.Name = "lblFiltro";
            this.lblFiltro.Size = new Size(40, 16);
            this.lblFiltro.TabIndex = 5;
            this.lblFiltro.Text = "";
            // 
            // frmMarcasArticulos
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(420, 479);
            this.Controls.Add(this.groupBox1);
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Padding = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMarcasArticulos";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "";
            this.FormClosing += new FormClosingEventHandler(this.frmPaises_FormClosing);
            this.Shown += new EventHandler(this.frmPaises_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
