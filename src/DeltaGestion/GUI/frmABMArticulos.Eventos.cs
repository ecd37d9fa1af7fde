/*
 * Event handlers for the article maintenance form: a category combo built as an indented tree,
 * record navigation, VAT recalculation, deletion, supplier search and association, and photo
 * adding. The category combo shows each entry's dash-indented listing name while the list is open
 * and its plain name when closed; the dropdown, dropdown-closed and selection handlers switch
 * between the two. Navigation, deletion and supplier editing all work on the form's shared state,
 * mainly ArticuloActual, ProveedorSeleccionado and ProveedoresArticulos. Most handlers just
 * forward to helper methods kept elsewhere in the partial class.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmABMArticulos : FormEx
    {
        #region ComboBox Rubro
        /// <summary>
        /// Fills RubrosComboBox depth-first, so each category is followed right away by its
        /// subcategories. Top-level names get no prefix; at level 1 the prefix "-" plus the extra
        /// "-" gives "--Name", and level 2 gives "---Name". Rubros_Hijos is iterated directly, so
        /// every node needs a list, possibly empty, for the recursion to end.
        /// </summary>
        private void armarOpcionesCombo(int nivel, System.Collections.Generic.List<Objetos.RubroArticulo> rubros_articulos)
        {
            string nombre = string.Empty;
            for (int index = 0; index < nivel; ++index)
            {
                nombre = nombre + "-";
            }
            foreach (Objetos.RubroArticulo rubros in rubros_articulos)
            {
                string content = "-";
                // At level 0 the prefix is empty, so no separator dash is added.
                if (nombre == string.Empty)
                    content = string.Empty;
                rubros._nombreListado = nombre + content + rubros.Nombre;
                RubrosComboBox.Add(rubros);
                armarOpcionesCombo(nivel + 1, rubros.Rubros_Hijos);
            }
        }

        private void cmbRubro_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The flag skips exactly one selection event and then clears itself, so code that sets
            // it before changing SelectedIndex avoids a single reformatting.
            if (_cancelarSelectedIndexChanged)
            {
                _cancelarSelectedIndexChanged = false;
                return;
            }
            // The item at index 0 is never reformatted.
            if (cmbRubro.SelectedIndex > 0)
            {
                // BeginInvoke posts the text change to run after this handler returns, so the
                // combo's own handling of the new selection can't overwrite it.
                BeginInvoke(new MethodInvoker(() =>
                {
                    cmbRubro.Text = formatearNombreConSubrubros(cmbRubro.SelectedItem);
                }));
            }
        }

        private string formatearNombreConSubrubros(object selectedValue)
        {
            // The cast assumes every combo item is a RubroArticulo, as armarOpcionesCombo adds
            // them. The method returns Nombre and falls back to the indented listing name only
            // when Nombre is null or empty.
            Objetos.RubroArticulo rubro = (Objetos.RubroArticulo)selectedValue;

            string nombre = string.Empty;

            if (String.IsNullOrEmpty(rubro.Nombre))
                nombre = rubro._nombreListado;
            else
                nombre = rubro.Nombre;

            return nombre;
        }


        /// <summary>
        /// Builds a slash-separated path from the root down, starting from an empty name. For C
        /// with parent B with parent A (A has no parent), the deepest call returns "A", B appends
        /// to give "A/B", and C's level returns "A/B/C". An ancestor with a null Nombre ends the
        /// climb there.
        /// </summary>
        private string obtenerNombreRubroPadre(string nombre, Objetos.RubroArticulo rubro_Padre)
        {
            if (rubro_Padre.Rubro_Padre != null)
            {
                if (rubro_Padre.Rubro_Padre.Nombre != null)
                    nombre = nombre + obtenerNombreRubroPadre(nombre, rubro_Padre.Rubro_Padre);
            }

            if (String.IsNullOrEmpty(nombre))
            {
                nombre += rubro_Padre.Nombre;
            }
            else
            {
                nombre += "/" + rubro_Padre.Nombre;
            }

            return nombre;
        }

        private void cmbRubro_DropDown(object sender, EventArgs e)
        {
            // Opening the list shows the indented listing form of the current item.
            if (cmbRubro.SelectedItem != null)
            {

                cmbRubro.Text = ((Objetos.RubroArticulo)(cmbRubro.SelectedItem))._nombreListado;
            }
        }

        private void cmbRubro_DropDownClosed(object sender, EventArgs e)
        {
            if (cmbRubro.SelectedItem != null)
            {
                // Closing the list shows the plain name again.
                cmbRubro.Text = formatearNombreConSubrubros(cmbRubro.SelectedItem);
            }
        }

        #endregion

        private void btnPrimero_Click(object sender, EventArgs e)
        {
            // Every navigation button does nothing until an article is loaded, because
            // NavegarArticulo reads ArticuloActual.Id.
            if (ArticuloActual != null)
                NavegarArticulo(Negocio.ArticuloNegocio.Cargar.Primero);
        }

        private void btnAnterior_Click(object sender, EventArgs e)
        {
            if (ArticuloActual != null)
                NavegarArticulo(Negocio.ArticuloNegocio.Cargar.Anterior);
        }

        private void btnSiguiente_Click(object sender, EventArgs e)
        {
            if (ArticuloActual != null)
                NavegarArticulo(Negocio.ArticuloNegocio.Cargar.Siguiente);
        }


        private void btnUltimo_Click(object sender, EventArgs e)
        {
            if (ArticuloActual != null)
                NavegarArticulo(Negocio.ArticuloNegocio.Cargar.Ultimo);
        }

        /// <summary>
        /// Uses ArticuloActual.Id, so ArticuloActual must not be null. All navigation buttons check
        /// for this.
        /// </summary>
        private void NavegarArticulo(Negocio.ArticuloNegocio.Cargar filtro_carga)
        {
            // Only the current Id is sent; the filter picks first, previous, next or last relative
            // to it, and the returned article replaces ArticuloActual before the controls are
            // refilled.
            ArticuloActual = Negocio.ArticuloNegocio.CargarArticulos(new Objetos.Articulo() { Id = ArticuloActual.Id }, filtro_carga, null, true, true, true, Configuracion.ConfiguracionPuntoVenta.UsuarioDefectoId);
            LeerDatosArticulo();
        }

        private void dgvUnidadesMedida_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter is swallowed and focus moves forward to the next control in any order
            // position, wrapping at the end, including controls that aren't tab stops.
            if (e.KeyChar.ToString().Equals("\r"))
            {
                e.Handled = true;
                SelectNextControl((Control)sender, true, false, false, true);
            }
        }

        /// <summary>
        /// Se ejecuta cuando cambia la selecion del combo de IVA.
        /// </summary>
        private void cmbIVA_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Recalculation runs only when the selected item is a ListItem of IVA, with the sale
            // price treated as the changed value.
            if ((cmbIVA.SelectedItem as ListItem<Objetos.IVA>) != null)
            {
                CalcularValores(ValorCambiado.Precio_venta);
            }
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            eliminar();
        }

        private void eliminar()
        {
            // Nothing happens unless the user confirms.
            if (MessageBox.Show("Esta seguro que desea eliminar el articulo?", "Eliminar Articulo", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                Negocio.ArticuloNegocio.EliminarArticulo(ArticuloActual);
                // The form is cleared before the last article is loaded, so no fields of the
                // deleted article remain.
                CleanForm(this, true);
                MessageBox.Show("El articulo fue eliminado correctamente.", "Eliminar Articulo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                CargarUltimoArticulo();
                btnCancelar.Focus();
            }
        }

        /// <summary>
        /// Sirve para deseleccionar siempre una celda en la grilla de altas precios y que nunca quede seleccionada
        /// </summary>
        private void dgvPreciosVenta_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a click that hits row 0 deselects the rows; clicks elsewhere, including
            // headers, leave the selection as it is.
            if (dgvPreciosVenta.HitTest(e.X, e.Y).RowIndex == 0)
            {
                deseleccionarRowsPreciosVenta();
            }
        }

        private void btnBuscarProveedor_Click(object sender, EventArgs e)
        {
            buscarProveedor();

        }
        private void buscarProveedor()
        {
            frmBuscarEntidad frmBuscar = new frmBuscarEntidad(typeof(Objetos.Proveedor));
            // The callback sets ProveedorSeleccionado while the modal dialog is open. Afterwards
            // the field holds what the callback last set, or its earlier value if the callback
            // never ran.
            frmBuscar.entidadSeleccionada += establecerProveedorSeleccionado;
            DialogResult result = frmBuscar.ShowDialog(this);
            if (ProveedorSeleccionado != null)
                txtCodigoProveedor.Focus();
        }

        private void establecerProveedorSeleccionado(Objetos.IEntidad entidad)
        {
            if (entidad != null)
            {
                // A non-null entity with Id above zero is taken as the supplier. Anything else
                // clears both the field and the text box.
                if (entidad.Id > 0)
                {
                    this.ProveedorSeleccionado = (Objetos.Proveedor)entidad;
                    txtProveedorAsociado.Text = Negocio.EntidadNegocio.ObtenerMejorNombre(ProveedorSeleccionado);
                    txtCodigoProveedor.Focus();
                    return;
                }
            }
            ProveedorSeleccionado = null;
            txtProveedorAsociado.Text = String.Empty;
        }

        private void btnAsociarProveedor_Click(object sender, EventArgs e)
        {
            asociarProveedor();
        }

        private void btnDesasociarProveedor_Click(object sender, EventArgs e)
        {
            desasociarProveedor();
        }

        private void btnMedidasGrilla_Click(object sender, EventArgs e)
        {
            // EndEdit commits any pending cell edit before the column measures are read and shown.
            dgvProveedoresAsociados.EndEdit();
            DialogResult result = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvProveedoresAsociados.Columns));
        }

        private void txtBonificacionProvedor_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the bonus box associates the supplier, the same as the associate button.
            if (e.KeyChar.ToString().Equals("\r"))
            {
                e.Handled = true;
                asociarProveedor();
            }
        }
        private void btnModificarDatosProveedor_Click(object sender, EventArgs e)
        {
            modificarDatosProveedor();
        }

        private void modificarDatosProveedor()
        {
            // The checks run in order: an empty grid is rejected; with no selection, several rows
            // are rejected and a single row is selected automatically; then more than one selected
            // row is rejected.
            if (dgvProveedoresAsociados.Rows.Count == 0)
            {
                MessageBox.Show("Debe seleccionar un registro antes de presionar Modificar Datos", "Modificar Datos de Provedores", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (dgvProveedoresAsociados.SelectedRows == null || dgvProveedoresAsociados.SelectedRows.Count == 0)
            {
                if (dgvProveedoresAsociados.Rows.Count > 1)
                {
                    MessageBox.Show("Debe seleccionar un proveedor de la grilla antes de presionar Modificar Datos", "Modificar Datos de Provedores", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (dgvProveedoresAsociados.Rows.Count == 1)
                {
                    dgvProveedoresAsociados.Rows[0].Selected = true;
                }
            }
            if (dgvProveedoresAsociados.SelectedRows.Count > 1)
            {
                MessageBox.Show("Solo puede modificar los datos de un proveedor a la vez", "Modificar Datos de Provedores", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (dgvProveedoresAsociados.SelectedRows.Count == 1)
            {
                // The supplier Id read from the grid must match an entry in ProveedoresArticulos,
                // because First throws when nothing matches.
                int idProveedor = Convert.ToInt32(dgvProveedoresAsociados.ObtenerValorColumnaGrilla("Id_proveedor", dgvProveedoresAsociados.SelectedRows[0].Index));
                Objetos.ProveedorArticulo proveedorArticuloAModificar = ProveedoresArticulos.Where(pa => pa.Proveedor.Id == idProveedor).First();

                frmModificarArticuloProveedor frmModificarProveedorArticulo = new frmModificarArticuloProveedor(proveedorArticuloAModificar);
                // The dialog's result is ignored, and the save question below is asked whatever it
                // returned.
                DialogResult result = frmModificarProveedorArticulo.ShowDialog();
                dgvProveedoresAsociados.ClearSelection();

                bool guardarArchivo = false;
                if (MessageBox.Show(this, @"¿Desea guardar los cambios a la bonificación en el archivo excel?", "Modificar Datos de Proveedores", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    guardarArchivo = true;
                }

                // The user's answer decides whether the view refresh also writes the bonus change
                // to the Excel file.
                ActualizarVistaProveedores(guardarArchivo);

                DeseleccionarRowsProveedores();
            }
        }

        private void btnAgregarFoto_Click(object sender, EventArgs e)
        {
            AgregarFoto();
        }
    }
}
