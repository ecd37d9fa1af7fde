/*
 * Runs part of an entity maintenance form: it loads the current entity's recurring services into a
 * grid and switches the form between browsing and editing. Browsing and editing share the flag
 * modificandoABM, with _esNuevo marking whether an edit is new. botonesEdicionBusqueda disables
 * the browse buttons on entry to editing and re-enables them on cancel.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI {
    public partial class frmABMEntidades : FormEx {

        private void CargarServiciosRecurrentes() {
            // The grid and label are reset before any early return, so an unsaved entity (Id 0) or
            // one with no services shows the label over an empty grid.
            lblEntidadSinServicios.Visible = true;
            dgvServicios.DataSource = null;
            dgvServicios.Rows.Clear();
            dgvServicios.Columns.Clear();
            dgvServicios.AllowUserToAddRows = false;

            if (EntidadActual == null || EntidadActual.Id == 0)
                return;

            var servicios = ServicioRecurrenteNegocio.ObtenerServiciosRecurrentes(ServicioRecurrenteNegocio.ObtenerServicioRecurrentePor.Entidad,
                EntidadActual.Id, null);

            if (servicios == null || servicios.Count == 0)
                return;

            lblEntidadSinServicios.Visible = false;
            dgvServicios.DataSource = servicios;
            dgvServicios.AllowUserToAddRows = false;
            Ordenador.OrdenarGrilla(dgvServicios);

            // Columns are generated from the bound list. Activo, BonificacionTotal and PrecioKilo
            // get only an alignment and stay editable, while every other column becomes read-only.
            foreach (DataGridViewColumn col in dgvServicios.Columns) {
                string name = col.Name;
                if (name == "Activo") {
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
                else if (name == "BonificacionTotal") {
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                else if (name == "PrecioKilo") {
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                else {
                    col.ReadOnly = true;
                }
            }
            RevisarScrollBarDeseleccionarScrollearGrillaServicios();
        }

        private void RevisarScrollBarDeseleccionarScrollearGrillaServicios() {
            const string columnaParaScroll = "Nombre";
            // When the vertical scroll bar shows, Nombre is narrowed by its width so the
            // columns fit without a horizontal bar.
            var vScrollBar = dgvServicios.Controls.OfType<VScrollBar>().FirstOrDefault();
            if (vScrollBar != null) {
                if (vScrollBar.Visible) {
                    var columna = dgvServicios.Columns[columnaParaScroll];
                    columna.Width = columna.Width - vScrollBar.Width;
                }
            }

            // Deselection comes before the scroll. With 10 rows, index 9 becomes the first
            // displayed row, which leaves the grid showing its last entry.
            deseleccionarRowsServicios();
            if (dgvServicios.Rows.Count > 0) {
                dgvServicios.FirstDisplayedScrollingRowIndex = dgvServicios.Rows.Count - 1;
            }
        }

        /// <summary>
        /// One flag drives all eleven buttons together, so searching, navigating, deleting,
        /// exporting and adding services are all off while an edit is open.
        /// </summary>
        private void botonesEdicionBusqueda(bool estado) {
            btnModificar.Enabled = estado;
            btnBuscar.Enabled = estado;
            btnEliminar.Enabled = estado;
            btnPrimero.Enabled = estado;
            btnAnterior.Enabled = estado;
            btnSiguiente.Enabled = estado;
            btnUltimo.Enabled = estado;
            btnImputacion.Enabled = estado;
            btnAjusteCuenta.Enabled = estado;
            btnExportar.Enabled = estado;
            btnNuevoServicio.Enabled = estado;
        }


        /// <summary>
        /// The cierraSesion argument is ignored, and each time the loaded-parameters event fires
        /// the last entity is reloaded.
        /// </summary>
        private void Configuracion_parametrosCargados(bool cierraSesion = false) {
            CargarUltimaEntidad();
        }


        private void btnModificar_Click(object sender, EventArgs e) {
            Modificar();
        }

        private void Modificar() {
            // Clearing _esNuevo makes a later Guardar treat the data as an edit of the current
            // entity.
            _esNuevo = false;
            botonesEdicionBusqueda(false);
            EstadoABM(false);
        }

        private void btnCancelar_Click(object sender, EventArgs e) {
            // While editing, cancel rereads the entity's stored data, which drops the user's
            // changes, and returns to browsing. Outside editing it closes the form.
            if (modificandoABM) {
                EstadoABM(true);
                LeerDatosEntidad(false);
                botonesEdicionBusqueda(true);
            }
            else Close();
        }

        private void ParametrosEmpresa_FormClosed(object sender, FormClosedEventArgs e) {
            // These handlers are detached on close so the shared events no longer call into a
            // closed form.
            Configuracion.parametrosCargados -=
                Configuracion_parametrosCargados;
            DatosGenerales.documentoEmitido -=
                DatosGenerales_documentoEmitido;
            txtCodProv.GotFocus -= txtCodProv_GotFocus;
        }

        private void ultimoCampo_Keypress(object sender, KeyPressEventArgs e) {
            // Pressing Enter in the last field opens the current entity for editing.
            if (e.KeyChar == (char)Keys.Return) {
                Modificar();
            }
        }

        private void btnNuevo_Click(object sender, EventArgs e) {
            // The same button saves while editing and starts a new entity otherwise.
            if (modificandoABM) Guardar();
            else NuevaEntidad();
        }
    }
}
