/*
 * Bulk-updates the fixed price of articles on manual price lists. The user filters by list, brand
 * and category, and chooses a percentage, a fixed amount to add, or a replacement price.
 * ActualizarPrecios queries the matching articles and stores each computed price in
 * _valor_actualizado. It then asks for confirmation in frmArticulosAfectadosListasManuales and
 * hands the save to a worker thread, which reports progress to a frmTrabajando window through the
 * NuevoEstado and TareaFinalizada events. The form is kept as one shared instance, and
 * actualizarSubRubros and ignorarCambioComboActualizacionSubRubros coordinate the category combo
 * with its two include-children radio buttons.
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
    /// <summary>
    /// Single-instance form: callers obtain it through GetInstance, and closing it clears the
    /// instance.
    /// </summary>
    public class frmActualizarPreciosManuales : FormEx
    {
        /// <summary>
        /// Shared instance returned by GetInstance; FormClosing sets it back to null, so the next
        /// GetInstance call builds a fresh form.
        /// </summary>
        private static frmActualizarPreciosManuales _instance;
        public delegate void DelegadoNuevoEstado(string estado);
        /// <summary>
        /// Raised through EmitirEstado from the worker thread with a progress text;
        /// ActualizarPrecios clears it and wires it to a new frmTrabajando before each run, so
        /// handlers from earlier runs do not accumulate.
        /// </summary>
        public event DelegadoNuevoEstado NuevoEstado;

        public delegate void DelegadoTareaFinalizada(object sender);
        /// <summary>
        /// Raised through lanzarTareaFinalizada once per save run, on both the success and the
        /// error path.
        /// </summary>
        public event DelegadoTareaFinalizada TareaFinalizada;


        // ComboBox
        List<ListaPrecio> ListasComboBox;
        /// <summary>
        /// Data source for cmbMarca; its first item is a synthetic Id 0 "[Todas]" that
        /// ActualizarPrecios treats as no brand filter.
        /// </summary>
        List<MarcaArticulo> MarcasComboBox;
        List<RubroArticulo> RubrosComboBox;
        /// <summary>
        /// Whether the descendants of the selected category are included; it starts true to match
        /// rdbActualizarRubroConSubRubro, which the designer checks, and only
        /// rdbActualizarRubroSubRubro_CheckedChanged changes it.
        /// </summary>
        bool actualizarSubRubros = true;
        /// <summary>
        /// When true, the next call to rdbActualizarRubroSubRubro_CheckedChanged clears it and
        /// returns early, so radio changes made by cmbRubros_SelectedIndexChanged do not overwrite
        /// actualizarSubRubros.
        /// </summary>
        bool ignorarCambioComboActualizacionSubRubros;

        // Otros
        private string btnActualizarTxt;
        /// <summary>
        /// Set only in rdbActualizar_CheckedChanged. InitializeComponent checks the percentage
        /// button before attaching that handler, so the field keeps the enum's default value until
        /// a radio button raises CheckedChanged.
        /// </summary>
        private ArticuloNegocio.TipoActualizacionPrecioListaManual TipoActualizacionSeleccionada;

        /// <summary>
        /// Builds the controls, applies the configured colours and remembers the button's
        /// design-time caption.
        /// </summary>
        public frmActualizarPreciosManuales()
        {
            InitializeComponent();
            // Cross-thread checks are disabled; the background save in ActualizarPrecios reaches
            // the form's controls through Invoke.
            CheckForIllegalCrossThreadCalls = false;

            // Custom background colours are applied only when the configuration turns the default
            // colours off.
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnActualizar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                numActualizacionPorcentual.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtMontoFijo.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtPrecioVenta.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            // Saved so restablecerBtnActualizar can restore the caption after it has been replaced
            // with "Procesando...", "Actualizando..." or "Guardando...".
            btnActualizarTxt = btnActualizar.Text;
        }


        /// <summary>
        /// Lazily creates the form and returns that same object on every call until FormClosing
        /// clears it.
        /// </summary>
        public static frmActualizarPreciosManuales GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmActualizarPreciosManuales();
            }
            return _instance;
        }

        /// <summary>
        /// On first display, checks that articles exist, then fills the three combos and focuses
        /// the percentage input. Categories are always reloaded (forzarRecarga true), while lists
        /// and brands are reloaded only when their shared cache is empty.
        /// </summary>
        private void frmActualizarPreciosManuales_Shown(object sender, EventArgs e)
        {
            if (ArticuloNegocio.ContarArticulos() < 1)
            {
                DialogResult dialog = MessageBox.Show(this, "No existen artículos para realizar esta operación", "Actualización de precios", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
            }

            cargarListas();
            cargarMarcas();
            cargarRubros(true);

            // Selects the whole value so that typing replaces it.
            numActualizacionPorcentual.Select(0, numActualizacionPorcentual.Text.Length);
            numActualizacionPorcentual.Focus();
        }

        /// <summary>
        /// Fills cmbListaPrecio with "[Todas]" (Id 0) followed by only the manual lists
        /// (Es_manual), sorted by name. An optional list is reselected by Id, and any error while
        /// restoring the selection is swallowed.
        /// </summary>
        private void cargarListas(object listaSeleccionada = null)
        {
            // The shared cache in DatosGenerales is loaded only when it is empty.
            if (DatosGenerales.listas_precio.Count == 0)
            {
                DatosGenerales.CargarListasPrecio(false, false);
            }

            ListasComboBox = new List<ListaPrecio>();
            ListasComboBox.Add(new ListaPrecio { Id = 0, Nombre = "[Todas]" });
            ListasComboBox.AddRange(DatosGenerales.listas_precio.Where(l => l.Es_manual).OrderBy(o => o.Nombre));

            cmbListaPrecio.DataSource = ListasComboBox;
            cmbListaPrecio.ValueMember = "Id";
            cmbListaPrecio.DisplayMember = "Nombre";
            try
            {
                if (listaSeleccionada as ListaPrecio != null)
                {
                    // The match comes from the shared cache, which holds the same objects AddRange
                    // placed in ListasComboBox, so SelectedItem can find it.
                    ListaPrecio listaSelec = DatosGenerales.listas_precio.Where(m => m.Id == ((ListaPrecio)listaSeleccionada).Id).FirstOrDefault();
                    if (listaSelec != null)
                    {
                        cmbListaPrecio.SelectedItem = listaSelec;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Fills cmbMarca with "[Todas]" followed by every brand sorted by name. An optional brand
        /// is reselected by Id within MarcasComboBox, so the Id 0 entry can also be matched, and
        /// errors are swallowed.
        /// </summary>
        private void cargarMarcas(object marcaSeleccionada = null)
        {
            if (DatosGenerales.marcas.Count == 0)
            {
                DatosGenerales.CargarMarcas();
            }

            MarcasComboBox = new List<MarcaArticulo>();
            MarcasComboBox.Add(new MarcaArticulo { Id = 0, Nombre = "[Todas]" });
            MarcasComboBox.AddRange(DatosGenerales.marcas.OrderBy(o => o.Nombre));

            cmbMarca.DataSource = MarcasComboBox;
            cmbMarca.ValueMember = "Id";
            cmbMarca.DisplayMember = "Nombre";

            try
            {
                if (marcaSeleccionada != null)
                {
                    MarcaArticulo marcaSelec = MarcasComboBox.Where(m => m.Id == ((MarcaArticulo)marcaSeleccionada).Id).FirstOrDefault();
                    if (marcaSelec != null)
                    {
                        cmbMarca.SelectedItem = marcaSelec;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Reloads the category cache when forced or empty, rebuilds RubrosComboBox and optionally
        /// reselects an item by reference.
        /// </summary>
        private void cargarRubros(bool forzarRecarga = false, object rubroSeleccionado = null)
        {
            if (forzarRecarga || DatosGenerales.rubros_articulos.Count == 0)
            {
                DatosGenerales.CargarRubrosArticulos();
            }
            RubrosComboBox = new List<RubroArticulo>();
            RubrosComboBox.Add(new RubroArticulo { Id = 0, Nombre = "[Todos]", _nombreListado = "[Todos]" });
            // Starts the recursive flattening at level 0 on the cached root categories.
            armarOpcionesCombo(0, DatosGenerales.rubros_articulos);

            cmbRubros.DataSource = RubrosComboBox;
            cmbRubros.ValueMember = "Id";
            cmbRubros.DisplayMember = "Nombre";

            if (rubroSeleccionado != null)
            {
                cmbRubros.SelectedItem = rubroSeleccionado;
            }
        }

        /// <summary>
        /// Appends every category with a non-zero Id to RubrosComboBox, depth first, and writes its
        /// indented display text into _nombreListado on the cached object itself. Each level adds 5
        /// to nivel. Entries with Id 0 are skipped together with their whole subtree.
        /// </summary>
        private void armarOpcionesCombo(int nivel, List<RubroArticulo> rubros_articulos)
        {
            string subCadena = string.Empty;
            // Three spaces for every 5 units of nivel: level 0 gives "", level 5 gives "   ", and
            // level 10 gives six spaces.
            for (int i = 0; i < nivel; i += 5)
            {
                subCadena = subCadena + "   ";
            }
            foreach (var r in rubros_articulos)
            {
                if (r.Id != 0)
                {
                    string Space = "|--";
                    // Top-level categories get no "|--" marker, so a root shows "A", a child shows
                    // "   |--B" and a grandchild shows "      |--C".
                    if (subCadena == String.Empty)
                    {
                        Space = String.Empty;
                    }
                    r._nombreListado = subCadena + Space + r.Nombre;
                    this.RubrosComboBox.Add(r);
                    armarOpcionesCombo(nivel + 5, r.Rubros_Hijos);
                }
            }
        }

        /// <summary>
        /// For a real category (index above 0), the text is replaced with the full parent path.
        /// BeginInvoke queues this to run after the current selection change finishes.
        /// </summary>
        private void cmbRubros_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbRubros.SelectedIndex > 0)
            {
                this.BeginInvoke(new MethodInvoker(delegate
                {
                    cmbRubros.Text = formatearNombreConSubrubros(cmbRubros.SelectedItem);
                }));
            }

            if (cmbRubros.SelectedItem is RubroArticulo)
            {
                if (((RubroArticulo)cmbRubros.SelectedItem).Id == 0)
                {
                    ignorarCambioComboActualizacionSubRubros = true;
                    rdbActualizarRubroConSubRubro.Checked = false;
                    ignorarCambioComboActualizacionSubRubros = true;
                    rdbActualizarRubroSinSubRubro.Checked = false;
                    rdbActualizarRubroConSubRubro.Enabled = false;
                    rdbActualizarRubroSinSubRubro.Enabled = false;
                }
                else
                {
                    rdbActualizarRubroConSubRubro.Enabled = true;
                    rdbActualizarRubroSinSubRubro.Enabled = true;
                    ignorarCambioComboActualizacionSubRubros = true;

                    if (actualizarSubRubros)
                    {
                        rdbActualizarRubroConSubRubro.Checked = true;
                    }
                    else
                    {
                        rdbActualizarRubroSinSubRubro.Checked = true;
                    }
                }
            }

        }

        /// <summary>
        /// While the list is open, the text shows the indented _nombreListado form.
        /// </summary>
        private void cmbRubros_DropDown(object sender, EventArgs e)
        {
            if (cmbRubros.SelectedItem != null)
            {
                cmbRubros.Text = ((RubroArticulo)cmbRubros.SelectedItem)._nombreListado;
            }
        }

        /// <summary>
        /// When the list closes, the text switches back to the "Parent | Child" path form.
        /// </summary>
        private void cmbRubros_DropDownClosed(object sender, EventArgs e)
        {
            if (cmbRubros.SelectedItem != null)
            {
                cmbRubros.Text = formatearNombreConSubrubros(cmbRubros.SelectedItem);
            }
        }

        /// <summary>
        /// Clears the shared instance so GetInstance creates a new form after this one closes.
        /// </summary>
        private void frmActualizarPreciosManuales_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        /// <summary>
        /// Builds "A | B | C" for category C under B under A. The walk up continues only while each
        /// parent is non-null, has a name and has an Id above 0. Trace: obtenerNombreRubroPadre("",
        /// B) recurses to A and returns "A"; B then appends itself to give "A | B"; finally C is
        /// appended to give "A | B | C".
        /// </summary>
        private string formatearNombreConSubrubros(object selectedValue)
        {
            RubroArticulo ra = (RubroArticulo)selectedValue;
            string nombre = string.Empty;
            if (ra.Rubro_Padre != null)
            {
                if (ra.Rubro_Padre.Nombre != null)
                {
                    if (ra.Rubro_Padre.Id > 0)
                    {
                        nombre = nombre + obtenerNombreRubroPadre(nombre, ra.Rubro_Padre);
                    }
                }
            }

            if (string.IsNullOrEmpty(nombre))
            {
                nombre = nombre + ra.Nombre;
            }
            else
            {
                nombre = nombre + " | " + ra.Nombre;
            }

            return nombre;
        }

        /// <summary>
        /// Recursive helper for formatearNombreConSubrubros. It is always called with an empty
        /// nombre, so the path is built from the return values: ancestors first, then this parent
        /// after a " | " separator.
        /// </summary>
        private string obtenerNombreRubroPadre(string nombre, RubroArticulo rubro_Padre)
        {
            if (rubro_Padre.Rubro_Padre != null)
            {
                if (rubro_Padre.Rubro_Padre.Nombre != null)
                {
                    if (rubro_Padre.Rubro_Padre.Id > 0)
                    {
                        nombre = nombre + obtenerNombreRubroPadre(nombre, rubro_Padre.Rubro_Padre);
                    }
                }
            }

            if (string.IsNullOrEmpty(nombre))
            {
                nombre = nombre + rubro_Padre.Nombre;
            }
            else
            {
                nombre = nombre + " | " + rubro_Padre.Nombre;
            }

            return nombre;
        }

        /// <summary>
        /// Shared by the three action radios and raised both for the button being unchecked and for
        /// the one being checked. Whichever is checked enables only its own input, records the
        /// update type and focuses that input.
        /// </summary>
        private void rdbActualizar_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbActualizacionPorcentual.Checked)
            {
                numActualizacionPorcentual.Enabled = true;
                txtMontoFijo.Enabled = false;
                txtPrecioVenta.Enabled = false;
                TipoActualizacionSeleccionada = ArticuloNegocio.TipoActualizacionPrecioListaManual.Porcentual;
                EnfocarControl(this.numActualizacionPorcentual);
            }
            else if (rdbActualizacionMontoFijo.Checked)
            {
                numActualizacionPorcentual.Enabled = false;
                txtMontoFijo.Enabled = true;
                txtPrecioVenta.Enabled = false;
                TipoActualizacionSeleccionada = ArticuloNegocio.TipoActualizacionPrecioListaManual.MontoFijo;
                EnfocarControl(this.txtMontoFijo);
            }
            else if (rdbNuevoPrecio.Checked)
            {
                numActualizacionPorcentual.Enabled = false;
                txtMontoFijo.Enabled = false;
                txtPrecioVenta.Enabled = true;
                TipoActualizacionSeleccionada = ArticuloNegocio.TipoActualizacionPrecioListaManual.NuevoPrecio;
                EnfocarControl(this.txtPrecioVenta);
            }
        }

        /// <summary>
        /// Focuses the control and selects its content: all text for a TextBox, or the whole
        /// displayed text for a NumericUpDown.
        /// </summary>
        private void EnfocarControl(object ctl)
        {
            Control control = (Control)ctl;
            control.Focus();
            if (control is TextBox)
            {
                ((TextBox)control).SelectAll();
                return;
            }
            else if (control is NumericUpDown)
            {
                ((NumericUpDown)control).Select(0, (((NumericUpDown)control).Text.Length));
            }
        }

        private void btnActualizar_Click(object sender, EventArgs e)
        {
            ActualizarPrecios();
        }

        /// <summary>
        /// Runs on the UI thread. It resolves the list, category and brand filters, queries the
        /// articles, computes each new price into _valor_actualizado and asks for confirmation. It
        /// then starts the worker overload with a modal progress window. Each early return restores
        /// the button first.
        /// </summary>
        private void ActualizarPrecios()
        {
            btnActualizar.Enabled = false;
            btnActualizar.Text = "Procesando...";
            // Lets the new caption and the disabled state repaint before the queries block the UI
            // thread.
            Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;

            // Armo el listado de listas afectadas
            List<int> nro_listas_a_afectar = null;
            // A null SelectedValue leaves 0, which is handled the same as "[Todas]".
            int idListaSeleccionada = 0;
            if (cmbListaPrecio.SelectedValue != null)
            {
                idListaSeleccionada = Convert.ToInt32(cmbListaPrecio.SelectedValue);
            }
            // For "[Todas]" (Id 0), nro_listas_a_afectar stays null and is passed as null to the
            // query.
            if (idListaSeleccionada > 0)
            {
                // Si el id de lista seleccionada no es [Todas], sólo se afecta esa lista
                List<int> ids = new List<int>();
                ids.Add(idListaSeleccionada);
                nro_listas_a_afectar = ids;
            }

            List<Articulo> articulos_afectados = new List<Articulo>();

            RubroArticulo rubro_seleccionado = (RubroArticulo)(cmbRubros.SelectedItem);

            if (rubro_seleccionado.Id > 0)
            {
                // Se seleccionó un rubro específico
                List<short> IDsRubrosAfectados = new List<short>();
                // The query runs once per category Id and the results are concatenated. For
                // example, category 4 with children 7 and 9 runs three queries when children are
                // included.
                IDsRubrosAfectados.Add(rubro_seleccionado.Id);
                if (actualizarSubRubros) // Sólo va a buscar subrubros si se lo indica el check
                {
                    this.agregarRubrosHijos(rubro_seleccionado.Rubros_Hijos, IDsRubrosAfectados);
                }

                foreach (int id in IDsRubrosAfectados)
                {
                    articulos_afectados.AddRange(ArticuloNegocio.ObtenerArticulosConListasPreciosManuales(nro_listas_a_afectar, id, 0));
                }
            }
            else
            {
                // Todos los rubros
                articulos_afectados = ArticuloNegocio.ObtenerArticulosConListasPreciosManuales(nro_listas_a_afectar, 0, 0);
            }

            // The brand filter is applied in memory after the query; when a brand is chosen,
            // articles without a Marca are dropped.
            int id_marca = Convert.ToInt32(cmbMarca.SelectedValue);
            if (id_marca > 0)
            {
                List<Articulo> afectados = articulos_afectados.Where(a => a.Marca != null ? a.Marca.Id == id_marca : false).ToList();
                if (afectados != null)
                {
                    articulos_afectados = afectados.ToList();
                }
                else
                {
                    articulos_afectados = new List<Articulo>();
                }
            }

            if (articulos_afectados.Count() < 1)
            {
                DialogResult dialog = MessageBox.Show(this, "Ningún artículo afectado por los filtros seleccionados", "Actualización de precios", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                restablecerBtnActualizar();
                return;
            }
            btnActualizar.Text = "Actualizando...";
            Application.DoEvents();

            // Every formula reads the first entry of each article's Listas_precio.
            switch (TipoActualizacionSeleccionada)
            {
                case ArticuloNegocio.TipoActualizacionPrecioListaManual.Porcentual:
                    // A zero percentage is rejected. The designer limits the input to -100 through
                    // 1000 with two decimals.
                    if (numActualizacionPorcentual.Value == 0)
                    {
                        DialogResult dialog = MessageBox.Show(this, "El porcentaje de actualización no es válido", "Actualización de precios", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        restablecerBtnActualizar();
                        numActualizacionPorcentual.Focus();
                        return;
                    }
                    foreach (Articulo articulo in articulos_afectados)
                    {
                        // New price is (100 + p) × price / 100, rounded to Decimales_n. For
                        // example, 10% on 100 gives 110, and -100% gives 0.
                        articulo._valor_actualizado = Utils.redondear(((100 + this.numActualizacionPorcentual.Value) * articulo.Listas_precio[0].Precio_fijo) / 100, Configuracion.Parametros.Decimales_n);
                    }
                    break;
                case ArticuloNegocio.TipoActualizacionPrecioListaManual.MontoFijo:
                    // A lone "-" or empty text is rejected. Any other text that fails TryParse
                    // leaves the amount at 0. Example: 250 + (-20) = 230.
                    if (txtMontoFijo.Text == "-" || String.IsNullOrEmpty(txtMontoFijo.Text))
                    {
                        DialogResult dialog = MessageBox.Show(this, "El valor del monto no es válido", "Actualización de precios", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        restablecerBtnActualizar();
                        txtMontoFijo.Focus();
                        return;
                    }

                    decimal precioFijo = 0;
                    decimal.TryParse(txtMontoFijo.Text, out precioFijo);
                    foreach (Articulo articulo in articulos_afectados)
                    {
                        articulo._valor_actualizado = Utils.redondear(articulo.Listas_precio[0].Precio_fijo + precioFijo, Configuracion.Parametros.Decimales_n);
                    }
                    break;
                case ArticuloNegocio.TipoActualizacionPrecioListaManual.NuevoPrecio:
                    if (String.IsNullOrEmpty(txtPrecioVenta.Text))
                    {
                        DialogResult dialog = MessageBox.Show(this, "El valor del nuevo precio no es válido", "Actualización de precios", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        restablecerBtnActualizar();
                        txtPrecioVenta.Focus();
                        return;
                    }
                    decimal valorARealizar = 0;
                    decimal.TryParse(txtPrecioVenta.Text, out valorARealizar);
                    foreach (Articulo articulo in articulos_afectados)
                    {
                        // The same value is used for every article, without rounding.
                        articulo._valor_actualizado = valorARealizar;
                    }
                    break;
            }

            // Placeholder categories and brands are assigned on the article objects, so the
            // OrderBy on Rubro.Nombre and Marca.Nombre below never meets a null.
            foreach (Articulo articulo in articulos_afectados)
            {
                if (articulo.Rubro == null)
                {
                    articulo.Rubro = new RubroArticulo { Id = 0, Nombre = "[Sin Rubro]" };
                }
                if (articulo.Marca == null)
                {
                    articulo.Marca = new MarcaArticulo { Id = 0, Nombre = "[Sin Marca]" };
                }
            }

            restablecerBtnActualizar();

            // Muestra los artículos afectados, ordenados por rubro/marca, para confirmar la operación
            if (new frmArticulosAfectadosListasManuales(articulos_afectados.OrderBy(p => p.Rubro.Nombre).ThenBy(p => p.Marca.Nombre).ToList(), TipoActualizacionSeleccionada).ShowDialog() == DialogResult.Cancel)
            {
                DialogResult dialog = MessageBox.Show(this, "Operación cancelada", "Actualización de precios", MessageBoxButtons.OK, MessageBoxIcon.Information);
                restablecerBtnActualizar();
                return;
            }

            // Envío la tarea al hilo correspondiente
            NuevoEstado = null;
            TareaFinalizada = null;
            frmTrabajando fTrab = new frmTrabajando("Actualizando", 0, true);
            NuevoEstado += new DelegadoNuevoEstado(fTrab.actualizarEstado);
            TareaFinalizada += new DelegadoTareaFinalizada(fTrab.tareaFinalizada);

            // The lambda reads the TipoActualizacionSeleccionada field when it runs, while the
            // modal progress window shown below blocks input to this form.
            new System.Threading.Thread(() =>
            {
                System.Threading.Thread.Sleep(500);
                // This runs on a worker thread. It touches form controls only through Invoke.
                ActualizarPrecios(TipoActualizacionSeleccionada, articulos_afectados);

                if (Configuracion.AbortarThreadsFinalizados)
                {
                    System.Threading.Thread.CurrentThread.Abort();
                }
            }).Start();

            // Shows the progress window modally while the worker runs; the worker reports to it
            // only through the two events wired above.
            DialogResult dialogo = fTrab.ShowDialog(null, true);
        }

        /// <summary>
        /// Runs on the worker thread. It reads the date options through Invoke, then saves each
        /// article's first price-list entry with _valor_actualizado. After that it updates the
        /// last-price date, then raises TareaFinalizada and shows the result on the UI thread. The
        /// finally block restores the button in every case.
        /// </summary>
        private void ActualizarPrecios(
            ArticuloNegocio.TipoActualizacionPrecioListaManual tipoActualizacionSeleccionada,
            List<Articulo> articulos_afectados)
        {
            try
            {
                bool actualizarFecha = false;
                DateTime fechaPrecio = DateTime.Now;
                // Invoke blocks until the UI thread has run the delegate, so actualizarFecha and
                // fechaPrecio are set before the loop reads them.
                this.Invoke(new MethodInvoker(delegate
                {
                    btnActualizar.Text = "Guardando...";
                    btnActualizar.Enabled = false;
                    Application.DoEvents();
                    Cursor.Current = Cursors.WaitCursor;
                    actualizarFecha = chkActualizarFecha.Checked;
                    fechaPrecio = dtpFecha.Value;
                }));

                int cantArticulos = articulos_afectados.Count;
                int i = 1;
                Dictionary<int, Articulo> dicArticulosAActualizar = new Dictionary<int, Articulo>();
                // All three update types share one save path, because the new value was already
                // computed on the UI thread.
                switch (tipoActualizacionSeleccionada)
                {
                    case ArticuloNegocio.TipoActualizacionPrecioListaManual.Porcentual:
                    case ArticuloNegocio.TipoActualizacionPrecioListaManual.MontoFijo:
                    case ArticuloNegocio.TipoActualizacionPrecioListaManual.NuevoPrecio:
                        foreach (Articulo articulo in articulos_afectados)
                        {
                            // Concat joins the pieces with no separator, giving text such as
                            // "Actualizando1de5artículos" followed by the article code and "...".
                            EmitirEstado(string.Concat(new string[] {
                            "Actualizando",
                            i.ToString(),
                            "de",
                            cantArticulos.ToString(),
                            "artículos",
                            articulo.Codigo,
                            "..." }));

                            articulo.Listas_precio[0].Precio_fijo = articulo._valor_actualizado;
                            int affectedRows = TablasGeneralesNegocio.GuardarListaPrecio(articulo.Listas_precio[0], articulo.Id);

                            if (actualizarFecha)
                            {
                                // The dictionary is keyed by article Id, so an article that
                                // appears more than once in the list gets its date written only
                                // once.
                                if (!dicArticulosAActualizar.ContainsKey(articulo.Id))
                                {
                                    articulo.Ultimo_precio = fechaPrecio;
                                    dicArticulosAActualizar.Add(articulo.Id, articulo);
                                }
                            }

                            i++;
                        }
                        break;
                }

                // Dates are written only after every price has been saved.
                if (dicArticulosAActualizar.Count > 0)
                {
                    foreach (Articulo articulo in dicArticulosAActualizar.Values)
                    {
                        ArticuloNegocio.ActualizarFechaUltimoPrecio(articulo);
                    }
                }

                lanzarTareaFinalizada();
                this.Invoke(new MethodInvoker(delegate
                {
                    restablecerBtnActualizar();

                    DialogResult dialog = MessageBox.Show(this, "Operación realizada correctamente", "Actualización de precios", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }));
            }
            catch (Exception ex)
            {
                lanzarTareaFinalizada();
                this.Invoke(new MethodInvoker(delegate
                {
                    DialogResult dialog = MessageBox.Show(this, Utils.concatenarExcepcion("Ha ocurrido un error al realizar la operación", Environment.NewLine, Environment.NewLine, ex.Message), "Actualización de precios", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            finally
            {
                // Runs on both paths, so the button is always re-enabled and its caption restored
                // after a save.
                this.Invoke(new MethodInvoker(delegate
                {
                    restablecerBtnActualizar();
                }));
            }
        }

        /// <summary>
        /// Restores the saved caption, enables the button (or disables it when habilitado is false)
        /// and resets the cursor. It is harmless to call repeatedly.
        /// </summary>
        private void restablecerBtnActualizar(bool habilitado = true)
        {
            btnActualizar.Text = btnActualizarTxt;
            btnActualizar.Enabled = habilitado;
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Collects all descendant Ids depth first into the given list. Like armarOpcionesCombo, it
        /// skips Id 0 entries together with their subtrees.
        /// </summary>
        private void agregarRubrosHijos(List<RubroArticulo> rubros_articulos, List<short> IDsRubrosAfectados)
        {
            foreach (var item in rubros_articulos)
            {
                if (item.Id != 0)
                {
                    IDsRubrosAfectados.Add(item.Id);
                    agregarRubrosHijos(item.Rubros_Hijos, IDsRubrosAfectados);
                }
            }
        }

        /// <summary>
        /// Shared by both include-children radios; the state of rdbActualizarRubroConSubRubro alone
        /// decides the new value of actualizarSubRubros.
        /// </summary>
        private void rdbActualizarRubroSubRubro_CheckedChanged(object sender, EventArgs e)
        {
            if (ignorarCambioComboActualizacionSubRubros)
            {
                ignorarCambioComboActualizacionSubRubros = false;
                return;
            }
            if (rdbActualizarRubroConSubRubro.Checked)
            {
                actualizarSubRubros = true;
            }
            else
            {
                actualizarSubRubros = false;
            }
        }

        /// <summary>
        /// Clicking the example text selects the percentage action.
        /// </summary>
        private void lblEjemploVenta_Click(object sender, EventArgs e)
        {
            this.rdbActualizacionPorcentual.Checked = true;
        }

        /// <summary>
        /// Called from the worker thread, so handlers run on that thread.
        /// </summary>
        private void EmitirEstado(string estado)
        {
            if (NuevoEstado != null)
            {
                NuevoEstado(estado);
            }
        }

        /// <summary>
        /// Raises the event with a null sender.
        /// </summary>
        private void lanzarTareaFinalizada()
        {
            if (TareaFinalizada != null)
            {
                TareaFinalizada(null);
            }
        }

        /// <summary>
        /// Click also fires when the radio is already checked and CheckedChanged does not, so focus
        /// and selection still move to the input.
        /// </summary>
        private void rdbActualizacionPorcentual_Click(object sender, EventArgs e)
        {
            EnfocarControl(this.numActualizacionPorcentual);
        }

        private void rdbActualizacionMontoFijo_Click(object sender, EventArgs e)
        {
            EnfocarControl(this.txtMontoFijo);
        }

        private void rdbNuevoPrecio_Click(object sender, EventArgs e)
        {
            EnfocarControl(this.txtPrecioVenta);
        }

        /// <summary>
        /// Disposes the designer component container together with the form.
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
        /// Designer layout. The percentage action, "Incluir los sub-rubros" and chkActualizarFecha
        /// start checked. The two price textboxes start disabled. The percentage input ranges from
        /// -100 to 1000 with two decimals.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmActualizarPreciosManuales));
            this.gbxRubroArticulosAfectados = new System.Windows.Forms.GroupBox();
            this.cmbRubros = new ComboBoxEx();
            this.rdbActualizarRubroSinSubRubro = new System.Windows.Forms.RadioButton();
            this.rdbActualizarRubroConSubRubro = new System.Windows.Forms.RadioButton();
            this.gbxAccionPrecio = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPrecioVenta = new TextBoxEx();
            this.label5 = new System.Windows.Forms.Label();
            this.rdbNuevoPrecio = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMontoFijo = new TextBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.rdbActualizacionMontoFijo = new System.Windows.Forms.RadioButton();
            this.lblEjemploVenta = new System.Windows.Forms.Label();
            this.rdbActualizacionPorcentual = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.numActualizacionPorcentual = new NumericUpDownEx();
            this.btnActualizar = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkActualizarFecha = new System.Windows.Forms.CheckBox();
            this.dtpFecha = new System.Windows.Forms.DateTimePicker();
            this.gbxMarca = new System.Windows.Forms.GroupBox();
            this.cmbMarca = new ComboBoxEx();
            this.gbxListaPrecio = new System.Windows.Forms.GroupBox();
            this.cmbListaPrecio = new ComboBoxEx();
            this.gbxRubroArticulosAfectados.SuspendLayout();
            this.gbxAccionPrecio.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numActualizacionPorcentual)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.gbxMarca.SuspendLayout();
            this.gbxListaPrecio.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxRubroArticulosAfectados
            // 
            this.gbxRubroArticulosAfectados.Controls.Add(this.cmbRubros);
            this.gbxRubroArticulosAfectados.Controls.Add(this.rdbActualizarRubroSinSubRubro);
            this.gbxRubroArticulosAfectados.Controls.Add(this.rdbActualizarRubroConSubRubro);
            this.gbxRubroArticulosAfectados.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxRubroArticulosAfectados.Location = new System.Drawing.Point(12, 134);
            this.gbxRubroArticulosAfectados.Name = "gbxRubroArticulosAfectados";
            this.gbxRubroArticulosAfectados.Size = new System.Drawing.Size(460, 88);
            this.gbxRubroArticulosAfectados.TabIndex = 2;
            this.gbxRubroArticulosAfectados.TabStop = false;
            this.gbxRubroArticulosAfectados.Text = "Rubro de los artículos afectados";
            // 
            // cmbRubros
            // 
            this.cmbRubros.CancelKeys = false;
            this.cmbRubros.FormattingEnabled = true;
            this.cmbRubros.Location = new System.Drawing.Point(10, 23);
            this.cmbRubros.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbRubros.Name = "cmbRubros";
            this.cmbRubros.Size = new System.Drawing.Size(440, 24);
            this.cmbRubros.TabIndex = 0;
            this.cmbRubros.DropDown += new System.EventHandler(this.cmbRubros_DropDown);
            this.cmbRubros.SelectedIndexChanged += new System.EventHandler(this.cmbRubros_SelectedIndexChanged);
            this.cmbRubros.DropDownClosed += new System.EventHandler(this.cmbRubros_DropDownClosed);
            // 
            // rdbActualizarRubroSinSubRubro
            // 
            this.rdbActualizarRubroSinSubRubro.AutoSize = true;
            this.rdbActualizarRubroSinSubRubro.Location = new System.Drawing.Point(220, 56);
            this.rdbActualizarRubroSinSubRubro.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbActualizarRubroSinSubRubro.Name = "rdbActualizarRubroSinSubRubro";
            this.rdbActualizarRubroSinSubRubro.Size = new System.Drawing.Size(190, 20);
            this.rdbActualizarRubroSinSubRubro.TabIndex = 2;
            this.rdbActualizarRubroSinSubRubro.Text = "Sólo el rubro seleccionado";
            this.rdbActualizarRubroSinSubRubro.UseVisualStyleBackColor = true;
            this.rdbActualizarRubroSinSubRubro.CheckedChanged += new System.EventHandler(this.rdbActualizarRubroSubRubro_CheckedChanged);
            // 
            // rdbActualizarRubroConSubRubro
            // 
            this.rdbActualizarRubroConSubRubro.AutoSize = true;
            this.rdbActualizarRubroConSubRubro.Checked = true;
            this.rdbActualizarRubroConSubRubro.Location = new System.Drawing.Point(10, 56);
            this.rdbActualizarRubroConSubRubro.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbActualizarRubroConSubRubro.Name = "rdbActualizarRubroConSubRubro";
            this.rdbActualizarRubroConSubRubro.Size = new System.Drawing.Size(190, 20);
            this.rdbActualizarRubroConSubRubro.TabIndex = 1;
            this.rdbActualizarRubroConSubRubro.TabStop = true;
            this.rdbActualizarRubroConSubRubro.Text = "Incluir los sub-rubros";
            this.rdbActualizarRubroConSubRubro.UseVisualStyleBackColor = true;
            this.rdbActualizarRubroConSubRubro.CheckedChanged += new System.EventHandler(this.rdbActualizarRubroSubRubro_CheckedChanged);
            // 
            // gbxAccionPrecio
            // 
            this.gbxAccionPrecio.Controls.Add(this.label3);
            this.gbxAccionPrecio.Controls.Add(this.txtPrecioVenta);
            this.gbxAccionPrecio.Controls.Add(this.label5);
            this.gbxAccionPrecio.Controls.Add(this.rdbNuevoPrecio);
            this.gbxAccionPrecio.Controls.Add(this.label4);
            this.gbxAccionPrecio.Controls.Add(this.txtMontoFijo);
            this.gbxAccionPrecio.Controls.Add(this.label1);
            this.gbxAccionPrecio.Controls.Add(this.rdbActualizacionMontoFijo);
            this.gbxAccionPrecio.Controls.Add(this.lblEjemploVenta);
            this.gbxAccionPrecio.Controls.Add(this.rdbActualizacionPorcentual);
            this.gbxAccionPrecio.Controls.Add(this.label2);
            this.gbxAccionPrecio.Controls.Add(this.numActualizacionPorcentual);
            this.gbxAccionPrecio.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxAccionPrecio.Location = new System.Drawing.Point(12, 228);
            this.gbxAccionPrecio.Name = "gbxAccionPrecio";
            this.gbxAccionPrecio.Size = new System.Drawing.Size(460, 136);
            this.gbxAccionPrecio.TabIndex = 3;
            this.gbxAccionPrecio.TabStop = false;
            this.gbxAccionPrecio.Text = "Acción sobre el precio";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(155, 101);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 22);
            this.label3.TabIndex = 10;
            this.label3.Text = "$";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPrecioVenta
            // 
            this.txtPrecioVenta.Enabled = false;
            this.txtPrecioVenta.IsDecimalNumeric = true;
            this.txtPrecioVenta.Location = new System.Drawing.Point(175, 101);
            this.txtPrecioVenta.Name = "txtPrecioVenta";
            this.txtPrecioVenta.Size = new System.Drawing.Size(90, 22);
            this.txtPrecioVenta.TabIndex = 11;
            this.txtPrecioVenta.Tag = "";
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label5.Location = new System.Drawing.Point(272, 104);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(180, 16);
            this.label5.TabIndex = 12;
            this.label5.Text = "Reemplaza el precio actual";
            // 
            // rdbNuevoPrecio
            // 
            this.rdbNuevoPrecio.AutoSize = true;
            this.rdbNuevoPrecio.Location = new System.Drawing.Point(10, 102);
            this.rdbNuevoPrecio.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbNuevoPrecio.Name = "rdbNuevoPrecio";
            this.rdbNuevoPrecio.Size = new System.Drawing.Size(115, 20);
            this.rdbNuevoPrecio.TabIndex = 9;
            this.rdbNuevoPrecio.Text = "Nuevo precio";
            this.rdbNuevoPrecio.UseVisualStyleBackColor = true;
            this.rdbNuevoPrecio.CheckedChanged += new System.EventHandler(this.rdbActualizar_CheckedChanged);
            this.rdbNuevoPrecio.Click += new System.EventHandler(this.rdbNuevoPrecio_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(155, 64);
            this.label4.Margin = new System.Windows.Forms.Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 22);
            this.label4.TabIndex = 6;
            this.label4.Text = "$";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMontoFijo
            // 
            this.txtMontoFijo.AllowNegativeNumbers = true;
            this.txtMontoFijo.Enabled = false;
            this.txtMontoFijo.IsDecimalNumeric = true;
            this.txtMontoFijo.Location = new System.Drawing.Point(175, 64);
            this.txtMontoFijo.Name = "txtMontoFijo";
            this.txtMontoFijo.Size = new System.Drawing.Size(90, 22);
            this.txtMontoFijo.TabIndex = 7;
            this.txtMontoFijo.Tag = "";
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label1.Location = new System.Drawing.Point(272, 67);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(180, 16);
            this.label1.TabIndex = 8;
            this.label1.Text = "Suma el monto al precio actual";
            // 
            // rdbActualizacionMontoFijo
            // 
            this.rdbActualizacionMontoFijo.AutoSize = true;
            this.rdbActualizacionMontoFijo.Location = new System.Drawing.Point(10, 65);
            this.rdbActualizacionMontoFijo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbActualizacionMontoFijo.Name = "rdbActualizacionMontoFijo";
            this.rdbActualizacionMontoFijo.Size = new System.Drawing.Size(95, 20);
            this.rdbActualizacionMontoFijo.TabIndex = 5;
            this.rdbActualizacionMontoFijo.Text = "Monto fijo";
            this.rdbActualizacionMontoFijo.UseVisualStyleBackColor = true;
            this.rdbActualizacionMontoFijo.CheckedChanged += new System.EventHandler(this.rdbActualizar_CheckedChanged);
            this.rdbActualizacionMontoFijo.Click += new System.EventHandler(this.rdbActualizacionMontoFijo_Click);
            // 
            // lblEjemploVenta
            // 
            this.lblEjemploVenta.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblEjemploVenta.Location = new System.Drawing.Point(272, 30);
            this.lblEjemploVenta.Name = "lblEjemploVenta";
            this.lblEjemploVenta.Size = new System.Drawing.Size(180, 16);
            this.lblEjemploVenta.TabIndex = 3;
            this.lblEjemploVenta.Text = "Ej.: 10% sobre $100 = $110";
            this.lblEjemploVenta.Click += new System.EventHandler(this.lblEjemploVenta_Click);
            // 
            // rdbActualizacionPorcentual
            // 
            this.rdbActualizacionPorcentual.AutoSize = true;
            this.rdbActualizacionPorcentual.Checked = true;
            this.rdbActualizacionPorcentual.Location = new System.Drawing.Point(10, 28);
            this.rdbActualizacionPorcentual.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbActualizacionPorcentual.Name = "rdbActualizacionPorcentual";
            this.rdbActualizacionPorcentual.Size = new System.Drawing.Size(105, 20);
            this.rdbActualizacionPorcentual.TabIndex = 0;
            this.rdbActualizacionPorcentual.TabStop = true;
            this.rdbActualizacionPorcentual.Text = "Porcentaje";
            this.rdbActualizacionPorcentual.UseVisualStyleBackColor = true;
            this.rdbActualizacionPorcentual.CheckedChanged += new System.EventHandler(this.rdbActualizar_CheckedChanged);
            this.rdbActualizacionPorcentual.Click += new System.EventHandler(this.rdbActualizacionPorcentual_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(250, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "%";
            // 
            // numActualizacionPorcentual
            // 
            this.numActualizacionPorcentual.CustomSymbolAtEnd = '%';
            this.numActualizacionPorcentual.DecimalPlaces = 2;
            this.numActualizacionPorcentual.Location = new System.Drawing.Point(175, 28);
            this.numActualizacionPorcentual.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numActualizacionPorcentual.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numActualizacionPorcentual.Name = "numActualizacionPorcentual";
            this.numActualizacionPorcentual.Size = new System.Drawing.Size(70, 22);
            this.numActualizacionPorcentual.TabIndex = 1;
            this.numActualizacionPorcentual.Tag = "";
            this.numActualizacionPorcentual.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnActualizar
            // 
            this.btnActualizar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnActualizar.Image = global::DeltaGestion.Properties.Resources.editar32x32;
            this.btnActualizar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnActualizar.Location = new System.Drawing.Point(322, 376);
            this.btnActualizar.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnActualizar.Name = "btnActualizar";
            this.btnActualizar.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.btnActualizar.Size = new System.Drawing.Size(150, 46);
            this.btnActualizar.TabIndex = 5;
            this.btnActualizar.Text = "Actualizar";
            this.btnActualizar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnActualizar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnActualizar.UseVisualStyleBackColor = true;
            this.btnActualizar.Click += new System.EventHandler(this.btnActualizar_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkActualizarFecha);
            this.groupBox3.Controls.Add(this.dtpFecha);
            this.groupBox3.Location = new System.Drawing.Point(12, 370);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(300, 52);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            // 
            // chkActualizarFecha
            // 
            this.chkActualizarFecha.AutoSize = true;
            this.chkActualizarFecha.Checked = true;
            this.chkActualizarFecha.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkActualizarFecha.Location = new System.Drawing.Point(10, 20);
            this.chkActualizarFecha.Name = "chkActualizarFecha";
            this.chkActualizarFecha.Size = new System.Drawing.Size(160, 20);
            this.chkActualizarFecha.TabIndex = 0;
            this.chkActualizarFecha.Text = "Actualizar fecha precio";
            this.chkActualizarFecha.UseVisualStyleBackColor = true;
            // 
            // dtpFecha
            // 
            this.dtpFecha.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFecha.Location = new System.Drawing.Point(180, 18);
            this.dtpFecha.Name = "dtpFecha";
            this.dtpFecha.Size = new System.Drawing.Size(110, 22);
            this.dtpFecha.TabIndex = 1;
            this.dtpFecha.Tag = "";
            // 
            // gbxMarca
            // 
            this.gbxMarca.Controls.Add(this.cmbMarca);
            this.gbxMarca.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxMarca.Location = new System.Drawing.Point(12, 73);
            this.gbxMarca.Name = "gbxMarca";
            this.gbxMarca.Size = new System.Drawing.Size(460, 55);
            this.gbxMarca.TabIndex = 1;
            this.gbxMarca.TabStop = false;
            this.gbxMarca.Text = "Marca";
            // 
            // cmbMarca
            // 
            this.cmbMarca.CancelKeys = false;
            this.cmbMarca.FormattingEnabled = true;
            this.cmbMarca.Location = new System.Drawing.Point(10, 22);
            this.cmbMarca.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbMarca.Name = "cmbMarca";
            this.cmbMarca.Size = new System.Drawing.Size(440, 24);
            this.cmbMarca.TabIndex = 0;
            // 
            // gbxListaPrecio
            // 
            this.gbxListaPrecio.Controls.Add(this.cmbListaPrecio);
            this.gbxListaPrecio.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxListaPrecio.Location = new System.Drawing.Point(12, 12);
            this.gbxListaPrecio.Name = "gbxListaPrecio";
            this.gbxListaPrecio.Size = new System.Drawing.Size(460, 55);
            this.gbxListaPrecio.TabIndex = 0;
            this.gbxListaPrecio.TabStop = false;
            this.gbxListaPrecio.Text = "Lista de precios";
            // 
            // cmbListaPrecio
            // 
            this.cmbListaPrecio.CancelKeys = false;
            this.cmbListaPrecio.FormattingEnabled = true;
            this.cmbListaPrecio.Location = new System.Drawing.Point(10, 22);
            this.cmbListaPrecio.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbListaPrecio.Name = "cmbListaPrecio";
            this.cmbListaPrecio.Size = new System.Drawing.Size(440, 24);
            this.cmbListaPrecio.TabIndex = 0;
            // 
            // frmActualizarPreciosManuales
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 434);
            this.Controls.Add(this.gbxListaPrecio);
            this.Controls.Add(this.gbxMarca);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnActualizar);
            this.Controls.Add(this.gbxAccionPrecio);
            this.Controls.Add(this.gbxRubroArticulosAfectados);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmActualizarPreciosManuales";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Actualización de precios de listas manuales";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmActualizarPreciosManuales_FormClosing);
            this.Shown += new System.EventHandler(this.frmActualizarPreciosManuales_Shown);
            this.gbxRubroArticulosAfectados.ResumeLayout(false);
            this.gbxRubroArticulosAfectados.PerformLayout();
            this.gbxAccionPrecio.ResumeLayout(false);
            this.gbxAccionPrecio.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numActualizacionPorcentual)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.gbxMarca.ResumeLayout(false);
            this.gbxListaPrecio.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Designer container disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbxRubroArticulosAfectados;
        private System.Windows.Forms.GroupBox gbxAccionPrecio;
        private System.Windows.Forms.Label label2;
        private NumericUpDownEx numActualizacionPorcentual;
        private System.Windows.Forms.RadioButton rdbActualizarRubroSinSubRubro;
        private System.Windows.Forms.RadioButton rdbActualizarRubroConSubRubro;
        private ComboBoxEx cmbRubros;
        private System.Windows.Forms.RadioButton rdbActualizacionPorcentual;
        private System.Windows.Forms.Label lblEjemploVenta;
        private System.Windows.Forms.Button btnActualizar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rdbActualizacionMontoFijo;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// The only price input with AllowNegativeNumbers set, so a fixed amount can lower prices.
        /// </summary>
        private TextBoxEx txtMontoFijo;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox gbxMarca;
        private ComboBoxEx cmbMarca;
        private System.Windows.Forms.CheckBox chkActualizarFecha;
        private System.Windows.Forms.DateTimePicker dtpFecha;
        private System.Windows.Forms.GroupBox gbxListaPrecio;
        private ComboBoxEx cmbListaPrecio;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Replacement price input; unlike txtMontoFijo, it does not set AllowNegativeNumbers.
        /// </summary>
        private TextBoxEx txtPrecioVenta;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton rdbNuevoPrecio;
    }
}
