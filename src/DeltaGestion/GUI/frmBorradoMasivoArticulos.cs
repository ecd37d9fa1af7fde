/*
 * Deletes articles in bulk based on the checked conditions. BorradoMasivo loads every article and
 * counts how many conditions each one meets: no rubro, no marca, all prices zero, or a last-price
 * date on or before the chosen date, optionally limited to one currency. Depending on
 * cmbCondiciones, an article must meet all checked conditions or at least one. Matches are listed
 * in a preview dialog and confirmed by the user. BorrarArticulos then deletes them on a worker
 * thread, reporting progress to a frmTrabajando through the NuevoEstado and TareaFinalizada
 * events. GetInstance keeps one form alive until it is closed.
 */
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;

namespace DeltaGestion.GUI
{
    public partial class frmBorradoMasivoArticulos : FormEx
    {
        /* Para asincronismo */
        private DelegadoNuevoEstado evtNuevoEstado;
        private DelegadoTareaFinalizada evtTareaFinalizada;

        public delegate void DelegadoNuevoEstado(string estado);
        public delegate void DelegadoTareaFinalizada(object sender);
        /// <summary>
        /// The events use explicit add/remove over private delegate fields, so BorradoMasivo can
        /// null the fields to drop the subscribers of a previous run.
        /// </summary>
        public event DelegadoNuevoEstado NuevoEstado
        {
            add { evtNuevoEstado += value; }
            remove { evtNuevoEstado -= value; }
        }
        public event DelegadoTareaFinalizada TareaFinalizada
        {
            add { evtTareaFinalizada += value; }
            remove { evtTareaFinalizada -= value; }
        }

        /* Variables de clase */
        static string _al_menos_una = "AL MENOS UNA";
        static string _con_todas = "CON TODAS";
        private static frmBorradoMasivoArticulos _instance;

        /* Iniciar la clase con una única instancia */
        public static frmBorradoMasivoArticulos GetInstance()
        {
            if (_instance == null)
	        {
		        _instance = new frmBorradoMasivoArticulos();
	        }
	        return _instance;
        }

        public frmBorradoMasivoArticulos()
        {
            InitializeComponent();

            // BorrarArticulos runs on a worker thread and sets btnBorrar.Text and shows message
            // boxes directly. Turning off this check is what lets those calls run without the
            // cross-thread exception.
            CheckForIllegalCrossThreadCalls = false;

            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnBorrar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            cmbCondiciones.Items.Clear();

            int mas_restrictivo = cmbCondiciones.Items.Add(_con_todas);
            int mas_laxo = cmbCondiciones.Items.Add(_al_menos_una);

            // The list starts with a placeholder at index 0 whose Codigo is empty, and
            // BorradoMasivo reads that as "any currency". pos is therefore the list index of each
            // real currency added.
            int pos = 0;
            int default_moneda_index = 0;
            List<Moneda> monedas = new List<Moneda>()
            {
                new Moneda(){ Id = 0, Nombre = "Todas las monedas", Codigo = "" }
            };

            foreach (Moneda moneda in DatosGenerales.monedas) // el indice de la grilla de monedas arranca desde 1
	        {
                pos++;
		        monedas.Add(moneda);
                monedas[pos].Nombre = monedas[pos].Nombre.ToUpper();
                // If several currencies match the sale-price currency, the last one wins. If none
                // match, index 0 ("Todas las monedas") stays selected.
                if (String.Equals(monedas[pos].Codigo, Configuracion.MonedaPrecioVenta))
                {
                    default_moneda_index = pos;
                }
	        }

            cmbMoneda.DataSource = monedas;
            cmbMoneda.DisplayMember = "Y";
            cmbMoneda.ValueMember = "Pesos";

            cmbCondiciones.SelectedIndex = mas_restrictivo;
            cmbMoneda.SelectedIndex = default_moneda_index;
            // The default cutoff is two years before Configuracion.FechaActual.
            dtpFechaPrecioViejo.Value = Configuracion.FechaActual.AddYears(-2);
        }

        private void frmBorradoMasivoArticulos_Shown(object sender, EventArgs e)
        {
        }

        private void frmBorradoMasivoArticulos_FormClosing(Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            _instance = null;
        }

        private void btnBorrar_Click(object sender, EventArgs e)
        {
            BorradoMasivo();
        }

        private void BorradoMasivo()
        {
            // Disables the button and shows the wait cursor. Every exit path below turns the
            // button back on.
            EstadoBotonBorrar(false);

            List<Articulo> articulos_afectados = new List<Articulo>();

            List<Articulo> articulos = ArticuloNegocio.CargarArticulos(
                ArticuloNegocio.Cargar.SOLO_RUBRO,  
                null, true, null, false, false, false, false, false, false, false);

            // Used later to tell whether the matches cover the whole catalogue, which triggers an
            // extra confirmation.
            int total_articulos = ArticuloNegocio.ContarArticulos();
            bool chk_sin_rubro = chkSinRubro.Checked;
            bool chk_sin_marca = chkSinMarca.Checked;
            bool chk_sin_precio = chkSinPrecio.Checked;
            bool chk_precio_viejo = chkPrecioViejo.Checked;

            // With "AL MENOS UNA", one met condition is enough. With "CON TODAS", the threshold
            // equals the number of checked boxes. Example: two boxes checked under "CON TODAS"
            // needs 2, so an article meeting only one is skipped. If nothing is checked, "CON
            // TODAS" gives 0 and every article matches, while "AL MENOS UNA" gives 1 and nothing
            // matches.
            int condiciones_a_cumplir = 1;

            if (cmbCondiciones.Text == _con_todas)
            {
                condiciones_a_cumplir = 0;
                if (chk_sin_rubro) { condiciones_a_cumplir += 1; }
                if (chk_sin_marca) { condiciones_a_cumplir += 1; }
                if (chk_sin_precio) { condiciones_a_cumplir += 1; }
                if (chk_precio_viejo) { condiciones_a_cumplir += 1; }
            }

            foreach (Articulo articulo in articulos)
            {
                int condiciones_cumplidas = 0;

                if (chk_sin_rubro)
                {
                    if (articulo.Rubro == null || articulo.Rubro.Id < 1)
                    {
                        condiciones_cumplidas += 1;
                    }
                }

                if (chk_sin_marca)
                {
                    if (articulo.Marca == null || articulo.Marca.Id < 1)
                    {
                        condiciones_cumplidas += 1;
                    }
                }

                if (chk_sin_precio)
                {
                    // "Sin precio" needs all three price fields to be zero; one non-zero price is
                    // enough to fail it.
                    if (articulo.Precio_venta == 0 && articulo.Precio_final == 0 && articulo.Precio_venta_moneda_local == 0)
                    {
                        condiciones_cumplidas += 1;
                    }
                }

                if (chk_precio_viejo)
                {
                    if (articulo.Ultimo_precio <= dtpFechaPrecioViejo.Value)
                    {
                        // An old price counts if no currency is selected or the placeholder with
                        // empty Codigo is selected. Otherwise the article's currency Id must equal
                        // the selected one. An article with a null Moneda never counts under a
                        // specific currency.
                        if (cmbMoneda.SelectedItem != null)
                        {
                            Moneda moneda_seleccionada = (Moneda)cmbMoneda.SelectedItem;

                            if (moneda_seleccionada.Codigo == "")
                            { // Todas las monedas
                                condiciones_cumplidas += 1;
                            }
                            else if (articulo.Moneda != null)
                            {
                                if (articulo.Moneda.Id == moneda_seleccionada.Id)
                                {
                                    condiciones_cumplidas += 1;
                                }
                            }
                        }
                        else
                        {
                            condiciones_cumplidas += 1;
                        }
                    }
                }

                if (condiciones_cumplidas >= condiciones_a_cumplir)
                {
                    articulos_afectados.Add(articulo);
                }
            }

            if (articulos_afectados.Count < 1)
            {
                EstadoBotonBorrar(true);
                DialogResult dr = MessageBox.Show(this, "No hay coincidencias...", "Borrado masivo de artículos", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The preview is sorted by Rubro.Nombre and then Marca.Nombre. Placeholders
                // replace null Rubro or Marca so the sort can read those names.
                foreach (Articulo articulo in articulos_afectados)
                {
                    if (articulo.Rubro == null)
                    {
                        articulo.Rubro = new RubroArticulo { Id = 0, Nombre = "Sin Rubro" };
                    }

                    if (articulo.Marca == null)
                    {
                        articulo.Marca = new MarcaArticulo { Id = 0, Nombre = "Sin Marca" };
                    }
                }

                // Cancel in the preview stops before anything is deleted.
                if (new frmArticulosAfectadosBorradoMasivo(articulos_afectados.OrderBy(p => p.Rubro.Nombre)
                            .ThenBy(p => p.Marca.Nombre).ToList()).ShowDialog() == DialogResult.Cancel)
                {
                    EstadoBotonBorrar(true);
                    DialogResult dr = MessageBox.Show(this, "No se borró ningún artículo...", "Borrado masivo de artículos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // When the number of matches reaches the total count, a second Yes/No prompt is
                // required. Any answer other than Yes aborts.
                if (articulos_afectados.Count >= total_articulos)
                {
                    if (MessageBox.Show(this, String.Concat("Todos los artículos serán borrados", Environment.NewLine, Environment.NewLine, "¿Seguro que desea eliminar todo?"), "DEBA - Borrado masivo de artículos", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        EstadoBotonBorrar(true);
                        DialogResult dr = MessageBox.Show(this, "No se borró ningún artículo...", "Borrado masivo de artículos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                // Clearing both delegates stops status updates from reaching a progress form left
                // over from an earlier run.
                evtNuevoEstado = null;
                evtTareaFinalizada = null;

                frmTrabajando oFrm;

                oFrm = new frmTrabajando("Eliminando artículos.", 1, false);
                this.NuevoEstado += new DelegadoNuevoEstado(oFrm.actualizarEstado);
                this.TareaFinalizada += new DelegadoTareaFinalizada(oFrm.tareaFinalizada);

                // The deletion runs off the UI thread while oFrm is shown modally below. The
                // thread aborts itself afterwards only when
                // Configuracion.AbortarThreadsFinalizados is set.
                Thread thrd = new Thread(delegate () { Trace.WriteLine("");
                    BorrarArticulos(articulos_afectados); if (Configuracion.AbortarThreadsFinalizados) { Thread.CurrentThread.Abort(); } });
                thrd.Start();

                DialogResult resultado = oFrm.ShowDialog(null, true);
            }
        }

        /// <summary>
        /// Deletes the articles one at a time, in list order. A status message is sent before each
        /// deletion, carrying the zero-based count of articles already deleted, the total, the code
        /// and the Id. If a deletion throws, the loop stops, and articles deleted before it stay
        /// deleted. The progress form is then told the task finished and the error details are
        /// shown. The finally block re-enables the button on both paths.
        /// </summary>
        private void BorrarArticulos(List<Articulo> articulos_afectados)
        {
            try
            {
                btnBorrar.Text = "Borrando...";
                Application.DoEvents();

                int total = articulos_afectados.Count;
                int cantidad = 0;

                foreach (Articulo item in articulos_afectados)
                {
                    String[] partesEstado = { "Eliminando", cantidad.ToString(), " de ", total.ToString(), ".\n", item.Codigo, " (idInt: " + item.Id + ")" };
                    EmitirEstado(String.Concat(partesEstado));

                    ArticuloNegocio.EliminarArticulo(item);
                    cantidad++;
                }
                // Tells the progress form the work is done before the completion message is shown.
                lanzarTareaFinalizada();
                EstadoBotonBorrar(true);
                DialogResult dr = MessageBox.Show(this, "Artículos borrados para el filtro seleccionado...", "Borrado masivo de artículos", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                lanzarTareaFinalizada();
                DialogResult dr = MessageBox.Show(this, String.Concat("Error al eliminar artículos.\nDetalles : ", Environment.NewLine, Environment.NewLine, ex.ToString()), "Borrado masivo de artículos", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                EstadoBotonBorrar(true);
            }
        }

        /// <summary>
        /// Switches between idle (enabled, "Borrar", default cursor) and busy (disabled,
        /// "Borrando...", wait cursor). DoEvents lets the change repaint right away.
        /// </summary>
        private void EstadoBotonBorrar(bool estado)
        {
            if (estado)
            {
                btnBorrar.Text = "Borrar";
                btnBorrar.Enabled = true;
                Cursor.Current = Cursors.Default;
                Application.DoEvents();
            }
            else
            {
                btnBorrar.Text = "Borrando...";
                btnBorrar.Enabled = false;
                Cursor.Current = Cursors.WaitCursor;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Raises NuevoEstado only when a subscriber exists, so no call is made on a null delegate.
        /// </summary>
        private void EmitirEstado(string estado)
        {
            if (evtNuevoEstado != null)
            {
                evtNuevoEstado(estado);
            }
        }

        /// <summary>
        /// Passes null as the sender. The subscribed frmTrabajando.tareaFinalizada receives it as
        /// its argument.
        /// </summary>
        private void lanzarTareaFinalizada()
        {
            if (evtTareaFinalizada != null)
            {
                evtTareaFinalizada(null);
            }
        }
    }
}
