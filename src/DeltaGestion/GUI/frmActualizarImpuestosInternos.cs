/*
 * Windows Forms dialog that assigns a new internal-tax value to a batch of articles, either as a
 * fixed amount or as a percentage. Articles are chosen by product category (optionally with its
 * whole subtree) and optionally by one supplier. ActualizarPrecios() loads the matching articles,
 * filters them by mode and checkboxes, and stages the new value in _valor_actualizado. It then
 * shows a preview dialog, and only on acceptance does a worker thread write each article while a
 * progress form listens to the NuevoEstado and TareaFinalizada events. One instance is shared
 * through GetInstance and forgotten on closing; supplier and subcategory choices live in fields
 * read by ActualizarPrecios.
 */
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using DeltaGestion.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public class frmActualizarImpuestosInternos : FormEx
    {
        /// <summary>
        /// True while the specific-supplier radio is selected; ActualizarPrecios then refuses to
        /// run until proveedor is non-null.
        /// </summary>
        private bool PorProveedor;
        /// <summary>
        /// Set only by cargarProveedorSeleccionado for an entity with Id &gt; 0, and cleared by
        /// SetearTodosLosProveedores.
        /// </summary>
        private Entidad proveedor = null;

        /// <summary>
        /// Cached by GetInstance and reset to null in FormClosing, so the next GetInstance call
        /// after a close builds a fresh form.
        /// </summary>
        private static frmActualizarImpuestosInternos _instance = null;
        /// <summary>
        /// Cleared and rewired to a new progress form at the start of every run, then raised from
        /// the worker thread through EmitirEstado.
        /// </summary>
        public event DelegadoNuevoEstado NuevoEstado = null;
        public event DelegadoTareaFinalizada TareaFinalizada = null;

        List<RubroArticulo> RubrosComboBox = null;
        /// <summary>
        /// Whether descendants of the selected category are included; it remembers the user's
        /// choice so it can be restored after the "all categories" entry forced the
        /// with-subcategories radio.
        /// </summary>
        private bool actualizarSubRubros = false;
        /// <summary>
        /// Raised before programmatic radio changes so the next
        /// rdbActualizarRubroSubRubro_CheckedChanged call returns early instead of overwriting
        /// actualizarSubRubros.
        /// </summary>
        private bool ignorarCambioBomboActualizacionSubRubros = false;
        /// <summary>
        /// Caption captured right after InitializeComponent; restablecerBtnActualizar puts it back
        /// after the temporary progress captions.
        /// </summary>
        private string btnActualizarTxt = null;
        /// <summary>
        /// Written only in rdbActualizar_CheckedChanged; selects the filtering branch in
        /// ActualizarPrecios and is passed to the preview form.
        /// </summary>
        private ArticuloNegocio.TipoActualizacionImpInternos TipoActualizacionSeleccionada;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbxRubroArticulosAfectados;
        private System.Windows.Forms.GroupBox gbxAccionPrecio;
        private System.Windows.Forms.RadioButton rdbActualizarRubroSinSubRubro;
        private System.Windows.Forms.RadioButton rdbActualizarRubroConSubRubro;
        private ComboBoxEx cmbRubros;
        private System.Windows.Forms.RadioButton rdbNuevoMontoFijo;
        private System.Windows.Forms.Button btnActualizar;
        private System.Windows.Forms.RadioButton rdbCualquierProveedor;
        private System.Windows.Forms.RadioButton rdbProveedorEspecifico;
        private System.Windows.Forms.GroupBox gbxProveedor;
        private System.Windows.Forms.Button btnBuscarProveedor;
        private TextBoxEx txtProveedor;
        private TextBoxEx txtImpInternosMonto;
        private TextBoxEx txtImpInternosPorcentaje;
        private System.Windows.Forms.RadioButton rdbNuevoMontoPorcentual;
        private System.Windows.Forms.CheckBox chkConvertirAutomaticamente;
        private System.Windows.Forms.CheckBox chkActualizarPreviamenteCargados;


        /// <summary>
        /// actualizarSubRubros is read from configuration before the controls exist. The button
        /// caption is captured only after InitializeComponent creates the button.
        /// SetearTodosLosProveedores aligns the supplier fields with the initially checked "any
        /// supplier" radio.
        /// </summary>
        public frmActualizarImpuestosInternos()
        {
            actualizarSubRubros = Configuracion.ActualizarPrecierSubRubros_defecto;
            InitializeComponent();
            chkConvertirAutomaticamente.Checked = Configuracion.ConvertirPrecioPorcentual_defecto;
            btnActualizarTxt = btnActualizar.Text;
            SetearTodosLosProveedores();
            txtImpInternosMonto.Focus();
        }

        /// <summary>
        /// Lazily creates the form and returns the same object until FormClosing clears the field.
        /// </summary>
        public static frmActualizarImpuestosInternos GetInstance()
        {
            if (_instance == null)
                _instance = new frmActualizarImpuestosInternos();
            return _instance;
        }

        /// <summary>
        /// When the article count is below the configured minimum, the user is asked; answering Yes
        /// calls Close, and the method still goes on to load the categories.
        /// </summary>
        private void frmActualizarImpuestosInternos_Shown(object sender, EventArgs e)
        {
            if (ArticuloNegocio.ContarArticulos() < Configuracion.ArticulosMinimosHabilitarActInternos)
                if (MessageBox.Show(Resources.msgPocosArticulosActualizacionIVA, Resources.msgPocosArticulosActualizacionIVATitle, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
                    Close();
            // No forced reload, so the cached DatosGenerales category list is reused when it is
            // not empty.
            cargarRubros(false, null);
            txtImpInternosMonto.Focus();
            txtImpInternosMonto.SelectAll();
        }

        /// <summary>
        /// The shared category cache is reloaded only when forced or empty. Setting DataSource
        /// moves the selection to the first item (the sentinel), so a requested selection is
        /// applied afterwards.
        /// </summary>
        private void cargarRubros(bool forzarRecarga = false, object rubroSeleccionado = null)
        {
            if (forzarRecarga || DatosGenerales.rubros_articulos.Count == 0)
            {
                DatosGenerales.CargarRubrosArticulos();
            }
            RubrosComboBox = new List<RubroArticulo>();
            RubrosComboBox.Add(new RubroArticulo { Id = 0, Nombre = "--- Todos los rubros", _nombreListado = "--- Todos los rubros" });
            armarOpcionesCombo(1, DatosGenerales.rubros_articulos);
            cmbRubros.DataSource = RubrosComboBox;
            cmbRubros.DisplayMember = "_nombreListado";
            cmbRubros.ValueMember = "Id";
            if (rubroSeleccionado != null)
                cmbRubros.SelectedItem = rubroSeleccionado;
        }

        /// <summary>
        /// Builds indented listing names recursively, three spaces per level, with root categories
        /// at level 1. Example: root "Bebidas" becomes "   -aBebidas" and its child "Gaseosas"
        /// becomes "      -aGaseosas". Entries with Id 0 are skipped together with their subtrees.
        /// The recursion writes _nombreListado on the cached category objects themselves.
        /// </summary>
        private void armarOpcionesCombo(int nivel, List<RubroArticulo> rubros_articulos)
        {
            string s = string.Empty;
            for (int i = 0; i < nivel; i++)
            {
                s += "   ";
            }
            foreach (RubroArticulo rubroArticulo in rubros_articulos)
            {
                if (rubroArticulo.Id != 0)
                {
                    string femenino = "-a";
                    // Only level 0 yields an empty prefix, and cargarRubros starts at level 1.
                    if (s == string.Empty)
                        femenino = string.Empty;
                    rubroArticulo._nombreListado = s + femenino + rubroArticulo.Nombre;
                    RubrosComboBox.Add(rubroArticulo);
                    armarOpcionesCombo(nivel + 1, rubroArticulo.Rubros_Hijos);
                }
            }
        }

        /// <summary>
        /// For a real category (index &gt; 0), the full path text is set through BeginInvoke, so it
        /// is applied after the combo finishes its own selection update. The sentinel forces "with
        /// subcategories" and disables both radios. Any other category re-enables them and restores
        /// the remembered choice.
        /// </summary>
        private void cmbRubros_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbRubros.SelectedIndex > 0)
            {
                MethodInvoker a = delegate
                {
                    cmbRubros.Text = formatearNombreConSubrubros(cmbRubros.SelectedItem);
                };
                BeginInvoke(a);
            }
            if (cmbRubros.SelectedItem != null)
            {
                if (((RubroArticulo)cmbRubros.SelectedItem).Id == 0)
                {
                    // The flag is raised before each programmatic Checked change so the shared
                    // radio handler does not record it as a user choice.
                    ignorarCambioBomboActualizacionSubRubros = true;
                    rdbActualizarRubroConSubRubro.Checked = true;
                    ignorarCambioBomboActualizacionSubRubros = true;
                    rdbActualizarRubroSinSubRubro.Checked = false;

                    rdbActualizarRubroConSubRubro.Enabled = false;
                    rdbActualizarRubroSinSubRubro.Enabled = false;
                }
                else
                {
                    rdbActualizarRubroConSubRubro.Enabled = true;
                    rdbActualizarRubroSinSubRubro.Enabled = true;
                    ignorarCambioBomboActualizacionSubRubros = true;
                    if (actualizarSubRubros)
                        rdbActualizarRubroConSubRubro.Checked = true;
                    else
                        rdbActualizarRubroSinSubRubro.Checked = true;
                }
            }
        }

        /// <summary>
        /// While the list is open, the text shows the indented listing name of the selected item.
        /// </summary>
        private void cmbRubros_DropDown(object sender, EventArgs e)
        {
            if (cmbRubros.SelectedItem != null)
                cmbRubros.Text = ((RubroArticulo)cmbRubros.SelectedItem)._nombreListado;
        }

        /// <summary>
        /// After closing, the text switches back to the full "Parent - Child" path.
        /// </summary>
        private void cmbRubros_DropDownClosed(object sender, EventArgs e)
        {
            if (cmbRubros.SelectedItem != null)
            {
                cmbRubros.Text = formatearNombreConSubrubros(cmbRubros.SelectedItem);
            }
        }

        private void frmActualizarImpuestosInternos_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        /// <summary>
        /// Builds the ancestor path by walking Rubro_Padre and stops at a null parent, a null name
        /// or an Id &lt;= 0. Example: Cola under Gaseosas under Bebidas gives
        /// obtenerNombreRubroPadre("", Gaseosas) = "Bebidas - Gaseosas", and then "Bebidas -
        /// Gaseosas - Cola".
        /// </summary>
        private string formatearNombreConSubrubros(object selectedValue)
        {
            RubroArticulo r = (RubroArticulo)selectedValue;
            string nombre = string.Empty;
            if (r.Rubro_Padre != null && r.Rubro_Padre.Nombre != null)
            {
                if (r.Rubro_Padre.Id > 0)
                {
                    nombre += obtenerNombreRubroPadre(nombre, r.Rubro_Padre);
                }
            }
            if (string.IsNullOrEmpty(nombre))
            {
                nombre += r.Nombre;
            }
            else
            {
                nombre += " - " + r.Nombre;
            }
            return nombre;
        }

        /// <summary>
        /// Recurses to the topmost valid ancestor first, so names come out root-first, each joined
        /// with " - ".
        /// </summary>
        private string obtenerNombreRubroPadre(string nombre, RubroArticulo rubro_Padre)
        {
            if (rubro_Padre.Rubro_Padre != null && rubro_Padre.Rubro_Padre.Nombre != null)
            {
                if (rubro_Padre.Rubro_Padre.Id > 0)
                {
                    nombre += obtenerNombreRubroPadre(nombre, rubro_Padre.Rubro_Padre);
                }
            }
            if (string.IsNullOrEmpty(nombre))
            {
                nombre += rubro_Padre.Nombre;
            }
            else
            {
                nombre += " - " + rubro_Padre.Nombre;
            }
            return nombre;
        }

        /// <summary>
        /// Raised by both mode radios on check and on uncheck; only the now-checked one acts. It
        /// enables the matching textbox and rewords the conversion checkbox to describe articles of
        /// the other type.
        /// </summary>
        private void rdbActualizar_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbNuevoMontoFijo.Checked)
            {
                TipoActualizacionSeleccionada = ArticuloNegocio.TipoActualizacionImpInternos.MontoFijo;
                txtImpInternosMonto.Enabled = true;
                txtImpInternosPorcentaje.Enabled = false;
                chkConvertirAutomaticamente.Text = "Convertir automáticamente los que tengan el % de IVA correspondientes a Monto Fijo";
                txtImpInternosMonto.Focus();
            }
            else if (rdbNuevoMontoPorcentual.Checked)
            {
                TipoActualizacionSeleccionada = ArticuloNegocio.TipoActualizacionImpInternos.PorcentajeDifValorVenta;
                txtImpInternosPorcentaje.Enabled = true;
                txtImpInternosMonto.Enabled = false;
                chkConvertirAutomaticamente.Text = "Convertir automáticamente los que tengan precio Monto Fijo";
                txtImpInternosPorcentaje.Focus();
            }
        }

        private void btnActualizar_Click(object sender, EventArgs e)
        {
            ActualizarPrecios();
        }

        /// <summary>
        /// Validates the supplier, then loads articles for the selected category scope and filters
        /// them for the chosen mode. It shows the preview and, on acceptance, starts the worker
        /// thread. DoEvents lets the new button caption paint before the blocking queries.
        /// </summary>
        private void ActualizarPrecios()
        {
            decimal _valor_actualizado, _nuevoPorcentaje;

            if (PorProveedor)
            {
                if (proveedor == null)
                {
                    MessageBox.Show(Resources.msgErrorBuscarProveedor, Resources.msgErrorBuscarProveedorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            btnActualizar.Enabled = false;
            btnActualizar.Text = "Buscando artículos afectados, por favor espere...";
            Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;
            List<Articulo> articulos_afectados = new List<Articulo>();
            RubroArticulo r = (RubroArticulo)cmbRubros.SelectedItem;
            // A real category issues one query per category Id (the selected one plus its
            // descendants when enabled). The sentinel issues a single query for all articles, or
            // for all of the supplier's articles with a null category.
            if (r.Id > 0)
            {
                List<short> IDsRubrosAfectados = new List<short>();
                IDsRubrosAfectados.Add(r.Id);
                if (actualizarSubRubros)
                    agregarRubrosHijos(r.Rubros_Hijos, IDsRubrosAfectados);
                foreach (var ID_rubro in IDsRubrosAfectados)
                {
                    if (PorProveedor)
                        articulos_afectados.AddRange(ArticuloNegocio.CargarArticulos(ArticuloNegocio.Cargar.PorProveedorYPorRubro, proveedor.Id, ID_rubro.ToString(), true, true, true, true, true, true));
                    else
                        articulos_afectados.AddRange(ArticuloNegocio.CargarArticulos(ArticuloNegocio.Cargar.DistintosCodigo, ID_rubro, null, true, true, true, true, true, true));
                }
            }
            else
            {
                if (PorProveedor)
                    articulos_afectados = ArticuloNegocio.CargarArticulos(ArticuloNegocio.Cargar.PorProveedorYPorRubro, proveedor.Id, null, true, true, true, true, true, true);
                else
                    articulos_afectados = ArticuloNegocio.CargarArticulos(ArticuloNegocio.Cargar.Todos, (ListaPrecio)null, true, null, true, true, true, true, true, true, true);
            }
            if (articulos_afectados.Count < 1)
            {
                MessageBox.Show(Resources.msgSinArticulosAfectados, Resources.msgSinArticulosAfectadosTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                restablecerBtnActualizar();
                return;
            }
            btnActualizar.Text = "Preparando vista previa de artículos afectados...";
            Application.DoEvents();
            // A copy, so that articulos_afectados can be rebuilt with only the articles that pass
            // the filter.
            List<Articulo> articulos_cargados = articulos_afectados.ToList();
            switch (TipoActualizacionSeleccionada)
            {
                case ArticuloNegocio.TipoActualizacionImpInternos.MontoFijo:
                    {
                        if (string.IsNullOrEmpty(txtImpInternosMonto.Text))
                        {
                            MessageBox.Show(Resources.msgErrorValorImpInternosMonto, Resources.msgErrorValorImpInternosMontoTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            restablecerBtnActualizar();
                            txtImpInternosMonto.Focus();
                            return;
                        }
                        articulos_afectados = new List<Articulo>();
                        foreach (Articulo articulo in articulos_cargados)
                        {
                            // Fixed-amount filter: an article passes if it is not percentage-based
                            // or conversion is checked. It must also pass the "previously loaded"
                            // check, which with the checkbox ticked keeps only non-zero amounts.
                            // Example: a percentage article with amount 5 and conversion unchecked
                            // is skipped.
                            if (articulo.Imp_internos_es_porcentual == false || chkConvertirAutomaticamente.Checked)
                            {
                                if (!chkActualizarPreviamenteCargados.Checked || articulo.Imp_internos_monto != 0)
                                {
                                    // Only the in-memory object changes here; nothing is persisted
                                    // until the worker calls ActualizarBasicoArticulo.
                                    articulo.Imp_internos_es_porcentual = false;
                                    // If parsing fails, TryParse yields 0, so 0 is staged.
                                    decimal.TryParse(txtImpInternosMonto.Text, out _valor_actualizado);
                                    articulo._valor_actualizado = _valor_actualizado;
                                    articulos_afectados.Add(articulo);
                                }
                            }
                        }
                        break;
                    }

                case ArticuloNegocio.TipoActualizacionImpInternos.PorcentajeDifValorVenta:
                    {
                        if (string.IsNullOrEmpty(txtImpInternosPorcentaje.Text))
                        {
                            MessageBox.Show(Resources.msgErrorValorImpInternosPorcentaje, Resources.msgErrorValorImpInternosPorcentajeTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            restablecerBtnActualizar();
                            txtImpInternosPorcentaje.Focus();
                            return;
                        }
                        articulos_afectados = new List<Articulo>();
                        foreach (Articulo articulo in articulos_cargados)
                        {
                            // Percentage filter: after the "previously loaded" check, an article
                            // passes if its amount is 0, it is already percentage-based, or
                            // conversion is checked. Example: a fixed article with amount 10
                            // passes only when conversion is checked.
                            if (!chkActualizarPreviamenteCargados.Checked || articulo.Imp_internos_monto != 0)
                            {
                                if (articulo.Imp_internos_monto == 0 || articulo.Imp_internos_es_porcentual || chkConvertirAutomaticamente.Checked)
                                {
                                    articulo.Imp_internos_es_porcentual = true;
                                    decimal.TryParse(txtImpInternosPorcentaje.Text, out _nuevoPorcentaje);
                                    articulo._valor_actualizado = _nuevoPorcentaje;
                                    articulos_afectados.Add(articulo);
                                }
                            }
                        }
                        break;
                    }
            }
            restablecerBtnActualizar();
            // The preview is sorted by category name. Cancel stops here, before any article is
            // saved.
            if (new frmArticulosAfectadosPrecios(articulos_afectados.OrderBy(p => p.Rubro.Nombre).ToList(), TipoActualizacionSeleccionada).ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                MessageBox.Show(Resources.msgCancelacionActualizacionPrecios, Resources.msgCancelacionActualizacionPreciosTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                restablecerBtnActualizar();
                return;
            }
            // Clearing both events before subscribing prevents handlers from an earlier run's
            // progress form from accumulating.
            NuevoEstado = null;
            TareaFinalizada = null;
            frmTrabajando f = new frmTrabajando("Actualizando listas de precios...", 0);
            NuevoEstado += new DelegadoNuevoEstado(f.actualizarEstado);
            TareaFinalizada += new DelegadoTareaFinalizada(f.tareaFinalizada);
            // ShowDialog below blocks the UI thread until the progress form closes. The worker
            // waits 500 ms before its first status update.
            new Thread(new ThreadStart(() =>
            {
                Thread.Sleep(500);
                this.ActualizarPrecios(articulos_afectados);
                if (Configuracion.AbortarThreadsFinalizados) Thread.CurrentThread.Abort();
            })).Start();
            f.ShowDialog(null, true);
        }

        /// <summary>
        /// Runs on the worker thread, so every control access is marshalled with Invoke. Each
        /// staged value is copied into Imp_internos_monto and saved one article at a time. An
        /// exception ends the loop without undoing articles already passed to
        /// ActualizarBasicoArticulo. Both paths raise TareaFinalizada so the progress form is told
        /// to finish.
        /// </summary>
        private void ActualizarPrecios(List<Articulo> articulos_afectados)
        {
            try
            {
                this.Invoke((MethodInvoker)delegate
                {
                    btnActualizar.Text = "Actualizando artículos, por favor espere...";
                    btnActualizar.Enabled = false;
                    Application.DoEvents();
                    Cursor.Current = Cursors.WaitCursor;
                });
                int total_articulos_actualizar = articulos_afectados.Count;
                int articulos_actualizados = 0;
                foreach (var articulo in articulos_afectados)
                {
                    // The counter is reported before incrementing, so with 3 articles the messages
                    // read 0, 1 and 2 "de 3".
                    EmitirEstado(string.Concat(new string[] { "Actualizando articulo: ", articulos_actualizados.ToString(), " de ", total_articulos_actualizar.ToString(), " - cod: ", articulo.Codigo, " ..." }));
                    articulo.Imp_internos_monto = articulo._valor_actualizado;
                    ArticuloNegocio.ActualizarBasicoArticulo(articulo);
                    articulos_actualizados++;
                }
                lanzarTareaFinalizada();
                this.Invoke((MethodInvoker)delegate
                {
                    restablecerBtnActualizar();
                    MessageBox.Show(Resources.msgFinActualizacionPrecios, Resources.msgFinActualizacionPreciosTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                });
            }
            catch (Exception ex)
            {
                lanzarTareaFinalizada();
                this.Invoke((MethodInvoker)delegate
                {
                    MessageBox.Show(Resources.msgErrorActualizarPreciosx + Environment.NewLine + Environment.NewLine + ex.Message, Resources.msgErrorActualizarPreciosTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                });
            }
            finally
            {
                // Runs last on both paths, so after a run the button keeps its original caption
                // but is left disabled.
                this.Invoke((MethodInvoker)delegate { restablecerBtnActualizar(false); });
            }
        }

        /// <summary>
        /// Restores the captured caption, sets the enabled state, and resets the wait cursor.
        /// </summary>
        private void restablecerBtnActualizar(bool habilitado = true)
        {
            btnActualizar.Text = btnActualizarTxt;
            btnActualizar.Enabled = habilitado;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Depth-first collection of descendant Ids into the caller's list; entries with Id 0 are
        /// skipped along with their subtrees.
        /// </summary>
        private void agregarRubrosHijos(List<RubroArticulo> rubros_articulos, List<short> IDsRubrosAfectados)
        {
            foreach (RubroArticulo r in rubros_articulos)
            {
                if (r.Id != 0)
                {
                    IDsRubrosAfectados.Add(r.Id);
                    agregarRubrosHijos(r.Rubros_Hijos, IDsRubrosAfectados);
                }
            }
        }

        /// <summary>
        /// Shared by both subcategory radios and raised on check and uncheck; the saved choice is
        /// taken from the with-subcategories radio.
        /// </summary>
        private void rdbActualizarRubroSubRubro_CheckedChanged(object sender, EventArgs e)
        {
            if (ignorarCambioBomboActualizacionSubRubros)
            {
                ignorarCambioBomboActualizacionSubRubros = false;
                return;
            }
            if (rdbActualizarRubroConSubRubro.Checked)
                actualizarSubRubros = true;
            else
                actualizarSubRubros = false;
        }

        /// <summary>
        /// Invoked from the worker thread, so subscribers run on that thread.
        /// </summary>
        private void EmitirEstado(string estado)
        {
            if (NuevoEstado != null) NuevoEstado(estado);
        }

        /// <summary>
        /// Passes null as the sender to the subscribed handler.
        /// </summary>
        private void lanzarTareaFinalizada()
        {
            if (TareaFinalizada != null) TareaFinalizada(null);
        }

        private void btnBuscarProveedor_Click(object sender, EventArgs e)
        {
            BuscarProveedor();
        }

        /// <summary>
        /// Opens a modal search form; the chosen entity arrives through the entidadSeleccionada
        /// callback.
        /// </summary>
        private void BuscarProveedor()
        {
            frmBuscarEntidad f = new frmBuscarEntidad();
            f.entidadSeleccionada += new frmBuscarEntidad._entidadSeleccionada(cargarProveedorSeleccionado);
            f.ShowDialog(this, true);
        }

        /// <summary>
        /// Null entities and Ids &lt;= 0 are ignored, leaving any previous supplier in place.
        /// </summary>
        private void cargarProveedorSeleccionado(IEntidad entidad)
        {
            if (entidad != null)
            {
                if (entidad.Id > 0)
                {
                    proveedor = (Entidad)entidad;
                    txtProveedor.Text = EntidadNegocio.ObtenerMejorNombre(proveedor);
                }
            }
        }

        /// <summary>
        /// Disables the search group and clears every supplier field, so no stale supplier survives
        /// a switch back to "any".
        /// </summary>
        private void SetearTodosLosProveedores()
        {
            gbxProveedor.Enabled = false;
            txtProveedor.Text = string.Empty;
            proveedor = null;
            PorProveedor = false;
        }

        /// <summary>
        /// Raised by both supplier radios. Because the "any" branch clears proveedor, it is
        /// normally null when "specific" is chosen, which enables the search group.
        /// </summary>
        private void rdbProveedor_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbCualquierProveedor.Checked)
            {
                SetearTodosLosProveedores();
            }
            else
            {
                PorProveedor = true;
                if (proveedor == null)
                {
                    gbxProveedor.Enabled = true;
                    txtProveedor.Text = string.Empty;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Control event handlers are attached after the initial Checked values are set, so those
        /// defaults do not invoke the radio handlers during construction.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmActualizarImpuestosInternos));
            this.gbxRubroArticulosAfectados = new System.Windows.Forms.GroupBox();
            this.cmbRubros = new ComboBoxEx();
            this.rdbActualizarRubroSinSubRubro = new System.Windows.Forms.RadioButton();
            this.rdbActualizarRubroConSubRubro = new System.Windows.Forms.RadioButton();
            this.gbxAccionPrecio = new System.Windows.Forms.GroupBox();
            this.chkConvertirAutomaticamente = new System.Windows.Forms.CheckBox();
            this.chkActualizarPreviamenteCargados = new System.Windows.Forms.CheckBox();
            this.txtImpInternosPorcentaje = new TextBoxEx();
            this.rdbNuevoMontoPorcentual = new System.Windows.Forms.RadioButton();
            this.txtImpInternosMonto = new TextBoxEx();
            this.rdbNuevoMontoFijo = new System.Windows.Forms.RadioButton();
            this.btnActualizar = new System.Windows.Forms.Button();
            this.rdbCualquierProveedor = new System.Windows.Forms.RadioButton();
            this.rdbProveedorEspecifico = new System.Windows.Forms.RadioButton();
            this.gbxProveedor = new System.Windows.Forms.GroupBox();
            this.btnBuscarProveedor = new System.Windows.Forms.Button();
            this.txtProveedor = new TextBoxEx();
            this.gbxRubroArticulosAfectados.SuspendLayout();
            this.gbxAccionPrecio.SuspendLayout();
            this.gbxProveedor.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxRubroArticulosAfectados
            // 
            this.gbxRubroArticulosAfectados.Controls.Add(this.cmbRubros);
            this.gbxRubroArticulosAfectados.Controls.Add(this.rdbActualizarRubroSinSubRubro);
            this.gbxRubroArticulosAfectados.Controls.Add(this.rdbActualizarRubroConSubRubro);
            this.gbxRubroArticulosAfectados.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxRubroArticulosAfectados.Location = new System.Drawing.Point(12, 12);
            this.gbxRubroArticulosAfectados.Name = "gbxRubroArticulosAfectados";
            this.gbxRubroArticulosAfectados.Size = new System.Drawing.Size(496, 95);
            this.gbxRubroArticulosAfectados.TabIndex = 0;
            this.gbxRubroArticulosAfectados.TabStop = false;
            this.gbxRubroArticulosAfectados.Text = "";
            // 
            // cmbRubros
            // 
            this.cmbRubros.CancelKeys = false;
            this.cmbRubros.FormattingEnabled = true;
            this.cmbRubros.Location = new System.Drawing.Point(12, 25);
            this.cmbRubros.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbRubros.Name = "cmbRubros";
            this.cmbRubros.Size = new System.Drawing.Size(470, 24);
            this.cmbRubros.TabIndex = 0;
            this.cmbRubros.DropDown += new System.EventHandler(this.cmbRubros_DropDown);
            this.cmbRubros.SelectedIndexChanged += new System.EventHandler(this.cmbRubros_SelectedIndexChanged);
            this.cmbRubros.DropDownClosed += new System.EventHandler(this.cmbRubros_DropDownClosed);
            // 
            // rdbActualizarRubroSinSubRubro
            // 
            this.rdbActualizarRubroSinSubRubro.AutoSize = true;
            this.rdbActualizarRubroSinSubRubro.Location = new System.Drawing.Point(12, 60);
            this.rdbActualizarRubroSinSubRubro.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbActualizarRubroSinSubRubro.Name = "rdbActualizarRubroSinSubRubro";
            this.rdbActualizarRubroSinSubRubro.Size = new System.Drawing.Size(220, 20);
            this.rdbActualizarRubroSinSubRubro.TabIndex = 1;
            this.rdbActualizarRubroSinSubRubro.Text = "";
            this.rdbActualizarRubroSinSubRubro.UseVisualStyleBackColor = true;
            this.rdbActualizarRubroSinSubRubro.CheckedChanged += new System.EventHandler(this.rdbActualizarRubroSubRubro_CheckedChanged);
            // 
            // rdbActualizarRubroConSubRubro
            // 
            this.rdbActualizarRubroConSubRubro.AutoSize = true;
            this.rdbActualizarRubroConSubRubro.Checked = true;
            this.rdbActualizarRubroConSubRubro.Location = new System.Drawing.Point(250, 60);
            this.rdbActualizarRubroConSubRubro.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbActualizarRubroConSubRubro.Name = "rdbActualizarRubroConSubRubro";
            this.rdbActualizarRubroConSubRubro.Size = new System.Drawing.Size(220, 20);
            this.rdbActualizarRubroConSubRubro.TabIndex = 2;
            this.rdbActualizarRubroConSubRubro.TabStop = true;
            this.rdbActualizarRubroConSubRubro.Text = "";
            this.rdbActualizarRubroConSubRubro.UseVisualStyleBackColor = true;
            this.rdbActualizarRubroConSubRubro.CheckedChanged += new System.EventHandler(this.rdbActualizarRubroSubRubro_CheckedChanged);
            // 
            // gbxAccionPrecio
            // 
            this.gbxAccionPrecio.Controls.Add(this.chkConvertirAutomaticamente);
            this.gbxAccionPrecio.Controls.Add(this.chkActualizarPreviamenteCargados);
            this.gbxAccionPrecio.Controls.Add(this.txtImpInternosPorcentaje);
            this.gbxAccionPrecio.Controls.Add(this.rdbNuevoMontoPorcentual);
            this.gbxAccionPrecio.Controls.Add(this.txtImpInternosMonto);
            this.gbxAccionPrecio.Controls.Add(this.rdbNuevoMontoFijo);
            this.gbxAccionPrecio.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxAccionPrecio.Location = new System.Drawing.Point(12, 210);
            this.gbxAccionPrecio.Name = "gbxAccionPrecio";
            this.gbxAccionPrecio.Size = new System.Drawing.Size(496, 135);
            this.gbxAccionPrecio.TabIndex = 4;
            this.gbxAccionPrecio.TabStop = false;
            this.gbxAccionPrecio.Text = "";
            // 
            // chkConvertirAutomaticamente
            // 
            this.chkConvertirAutomaticamente.AutoSize = true;
            this.chkConvertirAutomaticamente.Location = new System.Drawing.Point(12, 85);
            this.chkConvertirAutomaticamente.Name = "chkConvertirAutomaticamente";
            this.chkConvertirAutomaticamente.Size = new System.Drawing.Size(470, 20);
            this.chkConvertirAutomaticamente.TabIndex = 4;
            this.chkConvertirAutomaticamente.Text = "Convertir automáticamente los que tengan el % de IVA correspondientes a Monto Fijo";
            this.chkConvertirAutomaticamente.UseVisualStyleBackColor = true;
            // 
            // chkActualizarPreviamenteCargados
            // 
            this.chkActualizarPreviamenteCargados.AutoSize = true;
            this.chkActualizarPreviamenteCargados.Checked = true;
            this.chkActualizarPreviamenteCargados.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkActualizarPreviamenteCargados.Location = new System.Drawing.Point(12, 108);
            this.chkActualizarPreviamenteCargados.Name = "chkActualizarPreviamenteCargados";
            this.chkActualizarPreviamenteCargados.Size = new System.Drawing.Size(300, 20);
            this.chkActualizarPreviamenteCargados.TabIndex = 5;
            this.chkActualizarPreviamenteCargados.Text = "";
            this.chkActualizarPreviamenteCargados.UseVisualStyleBackColor = true;
            // 
            // txtImpInternosPorcentaje
            // 
            this.txtImpInternosPorcentaje.Enabled = false;
            this.txtImpInternosPorcentaje.IsDecimalNumeric = true;
            this.txtImpInternosPorcentaje.Location = new System.Drawing.Point(250, 54);
            this.txtImpInternosPorcentaje.Name = "txtImpInternosPorcentaje";
            this.txtImpInternosPorcentaje.Size = new System.Drawing.Size(120, 22);
            this.txtImpInternosPorcentaje.TabIndex = 3;
            this.txtImpInternosPorcentaje.Tag = "";
            // 
            // rdbNuevoMontoPorcentual
            // 
            this.rdbNuevoMontoPorcentual.AutoSize = true;
            this.rdbNuevoMontoPorcentual.Location = new System.Drawing.Point(12, 55);
            this.rdbNuevoMontoPorcentual.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbNuevoMontoPorcentual.Name = "rdbNuevoMontoPorcentual";
            this.rdbNuevoMontoPorcentual.Size = new System.Drawing.Size(220, 20);
            this.rdbNuevoMontoPorcentual.TabIndex = 2;
            this.rdbNuevoMontoPorcentual.Text = "";
            this.rdbNuevoMontoPorcentual.UseVisualStyleBackColor = true;
            this.rdbNuevoMontoPorcentual.CheckedChanged += new System.EventHandler(this.rdbActualizar_CheckedChanged);
            // 
            // txtImpInternosMonto
            // 
            this.txtImpInternosMonto.IsDecimalNumeric = true;
            this.txtImpInternosMonto.Location = new System.Drawing.Point(250, 24);
            this.txtImpInternosMonto.Name = "txtImpInternosMonto";
            this.txtImpInternosMonto.Size = new System.Drawing.Size(120, 22);
            this.txtImpInternosMonto.TabIndex = 1;
            this.txtImpInternosMonto.Tag = "";
            // 
            // rdbNuevoMontoFijo
            // 
            this.rdbNuevoMontoFijo.AutoSize = true;
            this.rdbNuevoMontoFijo.Checked = true;
            this.rdbNuevoMontoFijo.Location = new System.Drawing.Point(12, 25);
            this.rdbNuevoMontoFijo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbNuevoMontoFijo.Name = "rdbNuevoMontoFijo";
            this.rdbNuevoMontoFijo.Size = new System.Drawing.Size(220, 20);
            this.rdbNuevoMontoFijo.TabIndex = 0;
            this.rdbNuevoMontoFijo.TabStop = true;
            this.rdbNuevoMontoFijo.Text = "";
            this.rdbNuevoMontoFijo.UseVisualStyleBackColor = true;
            this.rdbNuevoMontoFijo.CheckedChanged += new System.EventHandler(this.rdbActualizar_CheckedChanged);
            // 
            // btnActualizar
            // 
            this.btnActualizar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnActualizar.Image = global::DeltaGestion.Properties.Resources.editar32x32;
            this.btnActualizar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnActualizar.Location = new System.Drawing.Point(12, 353);
            this.btnActualizar.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnActualizar.Name = "btnActualizar";
            this.btnActualizar.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnActualizar.Size = new System.Drawing.Size(496, 44);
            this.btnActualizar.TabIndex = 5;
            this.btnActualizar.Text = "";
            this.btnActualizar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnActualizar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnActualizar.UseVisualStyleBackColor = true;
            this.btnActualizar.Click += new System.EventHandler(this.btnActualizar_Click);
            // 
            // rdbCualquierProveedor
            // 
            this.rdbCualquierProveedor.AutoSize = true;
            this.rdbCualquierProveedor.Checked = true;
            this.rdbCualquierProveedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbCualquierProveedor.Location = new System.Drawing.Point(12, 115);
            this.rdbCualquierProveedor.Name = "rdbCualquierProveedor";
            this.rdbCualquierProveedor.Size = new System.Drawing.Size(180, 20);
            this.rdbCualquierProveedor.TabIndex = 1;
            this.rdbCualquierProveedor.TabStop = true;
            this.rdbCualquierProveedor.Text = "";
            this.rdbCualquierProveedor.UseVisualStyleBackColor = true;
            this.rdbCualquierProveedor.CheckedChanged += new System.EventHandler(this.rdbProveedor_CheckedChanged);
            // 
            // rdbProveedorEspecifico
            // 
            this.rdbProveedorEspecifico.AutoSize = true;
            this.rdbProveedorEspecifico.Location = new System.Drawing.Point(250, 115);
            this.rdbProveedorEspecifico.Name = "rdbProveedorEspecifico";
            this.rdbProveedorEspecifico.Size = new System.Drawing.Size(180, 20);
            this.rdbProveedorEspecifico.TabIndex = 2;
            this.rdbProveedorEspecifico.Text = "";
            this.rdbProveedorEspecifico.UseVisualStyleBackColor = true;
            this.rdbProveedorEspecifico.CheckedChanged += new System.EventHandler(this.rdbProveedor_CheckedChanged);
            // 
            // gbxProveedor
            // 
            this.gbxProveedor.Controls.Add(this.btnBuscarProveedor);
            this.gbxProveedor.Controls.Add(this.txtProveedor);
            this.gbxProveedor.Enabled = false;
            this.gbxProveedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxProveedor.Location = new System.Drawing.Point(12, 140);
            this.gbxProveedor.Name = "gbxProveedor";
            this.gbxProveedor.Size = new System.Drawing.Size(496, 62);
            this.gbxProveedor.TabIndex = 3;
            this.gbxProveedor.TabStop = false;
            this.gbxProveedor.Text = "";
            // 
            // btnBuscarProveedor
            // 
            this.btnBuscarProveedor.Image = global::DeltaGestion.Properties.Resources.buscar16x16;
            this.btnBuscarProveedor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBuscarProveedor.Location = new System.Drawing.Point(392, 22);
            this.btnBuscarProveedor.Margin = new System.Windows.Forms.Padding(0);
            this.btnBuscarProveedor.Name = "btnBuscarProveedor";
            this.btnBuscarProveedor.Size = new System.Drawing.Size(92, 26);
            this.btnBuscarProveedor.TabIndex = 1;
            this.btnBuscarProveedor.Text = "";
            this.btnBuscarProveedor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBuscarProveedor.UseVisualStyleBackColor = true;
            this.btnBuscarProveedor.Click += new System.EventHandler(this.btnBuscarProveedor_Click);
            // 
            // txtProveedor
            // 
            this.txtProveedor.Location = new System.Drawing.Point(12, 24);
            this.txtProveedor.Name = "txtProveedor";
            this.txtProveedor.ReadOnly = true;
            this.txtProveedor.Size = new System.Drawing.Size(372, 22);
            this.txtProveedor.TabIndex = 0;
            // 
            // frmActualizarImpuestosInternos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 408);
            this.Controls.Add(this.gbxProveedor);
            this.Controls.Add(this.rdbProveedorEspecifico);
            this.Controls.Add(this.rdbCualquierProveedor);
            this.Controls.Add(this.btnActualizar);
            this.Controls.Add(this.gbxAccionPrecio);
            this.Controls.Add(this.gbxRubroArticulosAfectados);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmActualizarImpuestosInternos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmActualizarImpuestosInternos_FormClosing);
            this.Shown += new System.EventHandler(this.frmActualizarImpuestosInternos_Shown);
            this.gbxRubroArticulosAfectados.ResumeLayout(false);
            this.gbxRubroArticulosAfectados.PerformLayout();
            this.gbxAccionPrecio.ResumeLayout(false);
            this.gbxAccionPrecio.PerformLayout();
            this.gbxProveedor.ResumeLayout(false);
            this.gbxProveedor.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Signature of the status-text event consumed by the progress form's actualizarEstado.
        /// </summary>
        public delegate void DelegadoNuevoEstado(string estado);

        /// <summary>
        /// Signature of the completion event; lanzarTareaFinalizada always passes null.
        /// </summary>
        public delegate void DelegadoTareaFinalizada(object sender);
    }
}
