/*
 * Updates supplier costs and filters the article grid on this form. When a cost changes, the sale
 * price is recalculated to keep the old markup percentage and the article is saved through
 * ArticuloNegocio. Filtering builds a DataTable RowFilter from the checked radio option and the
 * search text, then refreshes the selection and the article count in the group title. Grid events
 * limit numeric cells to digits and a decimal separator, and a supplier search dialog loads that
 * supplier's articles. The handlers share the interrumpir_edicion flag, proveedor and _instance.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using System.Linq;
using System.Xml.Linq;

namespace DeltaGestion.GUI
{
    public partial class frmCostosProveedores : FormEx
    {
        #region ACTUALIZAR COSTOS Y CALCULAR PRECIO DE VENTA
        /// <summary>
        /// Keeps the markup percentage when the cost changes. Example: cost 3, price 4 gives
        /// ((4/3)-1)*100 = 33.333, stored as 33.33. With a new cost of 6 that gives 1.3333*6 =
        /// 7.9998, rounded to 8.00 and then to the configured decimals.
        /// </summary>
        private void ActualizarCostoYCalcularPrecioVentaSegunGanancia(Articulo articulo, decimal nuevo_costo)
        {
            decimal costo_anterior = articulo.Costo_promedio;
            decimal porcentaje_ganancia_actual = decimal.Zero;
            try {
            	// A zero cost would divide by zero. A zero price would give -100, so the guard
            	// leaves the percentage at zero and a zero price stays zero.
            	if (articulo.Costo_promedio != decimal.Zero) {
            	    if (articulo.Precio_venta != decimal.Zero) {
						porcentaje_ganancia_actual = Math.Round(((articulo.Precio_venta / articulo.Costo_promedio) - 1) * 100, 2);
            	    }
				}
			} catch {
			}
		    // The cost is overwritten only after the percentage has been taken from the old cost
		    // and price.
		    articulo.Costo_promedio = nuevo_costo;
            //actualizar el precio de venta.
						
			try {
            	// A negative markup is also non-zero, so a loss margin is kept on the new cost.
            	if (porcentaje_ganancia_actual != decimal.Zero) {
                    articulo.Precio_venta = Utils.redondear(((1 + (porcentaje_ganancia_actual / 100)) * articulo.Costo_promedio), 2);
                    // A second rounding to Configuracion.Parametros.Decimales_n follows the
                    // two-decimal result.
                    articulo.Precio_venta = Utils.redondear(articulo.Precio_venta, Configuracion.Parametros.Decimales_n, true);
                
                } else if (articulo.Precio_venta == costo_anterior) {//si no tenia ganancia, igualo el precio de venta al costo.
                    articulo.Precio_venta = nuevo_costo;
                }
                
			} catch{
			}
			
            // Ultimo_precio keeps its previous value when the box is unchecked.
            if (chkActualizarFechaCosto.Checked)
                articulo.Ultimo_precio = dtpFecha.Value;

            //mando a guardar el articulo.
            ArticuloNegocio.ActualizarCostosPrecios(articulo);
        }
        #endregion
        

        #region GRILLA ARTICULOS

        private void dgvItems_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on the empty area of the grid, outside any cell or header, clears the
            // selection.
            if (dgvArticulos.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
                deseleccionarRows();
        }

        private void frmModificarArticulo_Click(object sender, EventArgs e)
        {
            deseleccionarRows();
        }

        private void dgvItems_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try {
                if (!dgvArticulos.ReadOnly) {
                    // Only columns with index 6 or higher open price editing on click; clicks on
                    // earlier columns do nothing.
                    if (e.ColumnIndex >= 6)
                        editarPrecio(e.RowIndex);
                }

            } catch {
            }
        }

        private void dgvItems_MouseDown(object sender, MouseEventArgs e)
        {
            try {
                // This flag is reset when the grid loses focus (dgvArticulos_Leave).
                if (!dgvArticulos.ReadOnly)
                    interrumpir_edicion = true;
            } catch {
            }
        }

        private void dgvItems_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try {
                //si veo que esta por editar una columna que no es numerica, mato la funcion de metodo.
                e.Control.KeyPress -= new KeyPressEventHandler(ColumnaNumerica_KeyPress);
                // The grid can reuse the same editing control for different columns, so the
                // numeric handlers are removed first. Otherwise a text column would keep the
                // numeric key filter.
                e.Control.TextChanged -= new EventHandler(dgvTextBox_TextChanged);
                // Only columns formatted with the company numeric format or the percentage format
                // get the filter.
                if (dgvArticulos.CurrentCell.OwningColumn.DefaultCellStyle.Format != Configuracion.FormatoNumericoEmpresa) {
                    if (dgvArticulos.CurrentCell.OwningColumn.DefaultCellStyle.Format != Configuracion.FormatoPorcentual) {
                        return;
                    }
                }
                if (e.Control != null) {
                    if ((e.Control as TextBox) != null) {
                        //SE CARGA EL EVENTO DE TEXCHANGE PORQUE HAY COLUMNAS QUE SE EDITAN, QUE NO LLAMAN A ESTE EVENTO AL PREDETERMINADO.
                        e.Control.KeyPress -= new KeyPressEventHandler(ColumnaNumerica_KeyPress);
                        e.Control.TextChanged -= new EventHandler(dgvTextBox_TextChanged);
                        e.Control.KeyPress += new KeyPressEventHandler(ColumnaNumerica_KeyPress);
                        e.Control.TextChanged += new EventHandler(dgvTextBox_TextChanged);
                    }
                }
            } catch {
            }
        }

        private void dgvTextBox_TextChanged(object sender, EventArgs e)
        {
        }

        private void ColumnaNumerica_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits, control characters and (char)Keys.Delete, which is 46 and equals '.', pass
            // through. Every other character is marked handled and discarded.
            if (!char.IsNumber(e.KeyChar)) {
                if (!Char.IsControl(e.KeyChar)) {
                    if (e.KeyChar != ((char)System.Windows.Forms.Keys.Back)) {
                        if (e.KeyChar != ((char)System.Windows.Forms.Keys.Delete)) {
                            e.Handled = true;
                            return;
                        }
                    }
                }
            }

            //si es el punto, lo reemplazo por la coma como separador decimal
            if (e.KeyChar == '.')
                e.KeyChar = ',';
        }

        private void dgvItems_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void frmModificarArticulo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clears the reference when the form closes so it does not point at a closed form.
            _instance = null;
        }

        private void txtBusqueda_TextChanged(object sender, EventArgs e)
        {
            filtrarGrilla();
            deseleccionarRows();
        }
        #endregion

        /// <summary>
        /// actualiza el total de articulos en el titulo del grupo
        /// </summary>
        private void actualizarTotalArticulos()
        {
            string total_text = "Articulos";
            // On a bound grid the count shows only the rows that pass the current RowFilter, for
            // example "Articulos (12)".
            if (dgvArticulos.Rows != null && dgvArticulos.Rows.Count > 0) {
                int articulos_count = dgvArticulos.Rows.Count;
                total_text = total_text + " (" + articulos_count.ToString() + ")";
            } else
                total_text = total_text + " (0)";
            gbxArticulos.Text = total_text;
        }

        #region FILTROS
        private void filtrarGrilla()
        {
            try {
                // Builds an expression such as (ISNULL (codigo,'') LIKE 'AB%') for "code starts
                // with" and the text AB.
                string condicion_rel_codigo_desc = " LIKE ";
                string condicion_busqueda = string.Empty;
                string comodin_inicio = string.Empty;
                string comodin_fin = string.Empty;

                if (rdbCodigoEmpieza.Checked) {
                    comodin_inicio = "'";
                    comodin_fin = "%'";
                    // Codes and category or brand names are wrapped in ISNULL so that rows with
                    // a null value compare as empty text instead of being dropped by LIKE.
                    // Description is used as it is.
                    condicion_busqueda = "ISNULL (codigo,'')";
                } else if (rdbCodigoContiene.Checked) {
                    // "Contains" puts a % wildcard on both sides, "ends with" only at the start,
                    // and "starts with" only at the end.
                    comodin_inicio = "'%";
                    comodin_fin = "%'";
                    condicion_busqueda = "ISNULL (codigo,'')";
                } else if (rdbCodigoFinaliza.Checked) {
                    comodin_inicio = "'%";
                    comodin_fin = "'";
                    condicion_busqueda = "ISNULL (codigo,'')";
                } else if (rdbDescripcionContiene.Checked) {
                    comodin_inicio = "'%";
                    comodin_fin = "%'";
                    condicion_busqueda = "descripcion";
                } else if (rdbRubroContiene.Checked) {
                    comodin_inicio = "'%";
                    comodin_fin = "%'";
                    condicion_busqueda = "ISNULL (rubros.nombre,'')";
                } else if (rdbMarcaContiene.Checked) {
                    comodin_inicio = "'%";
                    comodin_fin = "%'";
                    condicion_busqueda = "ISNULL (marcas.nombre,'')";
                }

                if (!string.IsNullOrEmpty(txtFiltro.Text)) {
                    string[] partes_filtro = new string[7];
                    partes_filtro[0] = "(";
                    partes_filtro[1] = condicion_busqueda;
                    partes_filtro[2] = condicion_rel_codigo_desc;
                    partes_filtro[3] = comodin_inicio;
                    // Each apostrophe is doubled so that text such as O'Neil stays inside the
                    // string literal: 'O''Neil'.
                    partes_filtro[4] = txtFiltro.Text.Replace("'", "''");
                    partes_filtro[5] = comodin_fin;
                    partes_filtro[6] = ")";
                    string condicion_filtro_completa = string.Concat(partes_filtro);
                    ((DataTable)(dgvArticulos.DataSource)).DefaultView.RowFilter = condicion_filtro_completa;
                } else if ((dgvArticulos.DataSource) != null) {
                    ((DataTable)(dgvArticulos.DataSource)).DefaultView.RowFilter = string.Empty;
                    // Clearing the filter shows all rows and removes the first selected row's
                    // highlight.
                    if (dgvArticulos.SelectedRows.Count > 0)
                        dgvArticulos.SelectedRows[0].Selected = false;
                }
			
                comprobarAnchoDescripcionScrollBar();
                deseleccionarRows();
                actualizarTotalArticulos();
            } catch (Exception ex) {
                // Any error while building or applying the filter is shown in a message box and is
                // not passed up.
                DialogResult result = MessageBox.Show(ex.Message, "Error en Filtro", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Recibe los eventos cuando cambia el rdb del filtro
        /// </summary>
        private void filtro_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton) != null) {
                // CheckedChanged fires for both the radio being unchecked and the one being
                // checked. Only the newly checked one is acted on.
                if (((RadioButton)(sender)).Checked) {
                    // Its Tag string becomes the saved default filter, and the configuration is
                    // written at once before the grid is refiltered.
                    Configuracion.filtroDefectoModificarArticulos = (string)((RadioButton)(sender)).Tag;
                    Configuracion.GuardarConfiguracion();
                    filtrarGrilla();
                }
            }
        }

        private void txtBusqueda_KeyUp(object sender, KeyEventArgs e)
        {
            // Keys.Enter and Keys.Return have the same value, so either test matches the same key.
            if (e.KeyCode == System.Windows.Forms.Keys.Enter || e.KeyCode == System.Windows.Forms.Keys.Return) {
                if (dgvArticulos.Rows.Count > 0) {
                    // Enter in the search box starts editing the price of the first row.
                    editarPrecio(0);
                }
            }
        }

        private void dgvArticulos_Leave(object sender, EventArgs e)
        {
            interrumpir_edicion = false;
        }

        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            // Shows the current column widths as text, as produced by
            // Utils.ObtenerMedidasColumnasGrilla.
            DialogResult r = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvArticulos.Columns));
        }
        #endregion

        #region Proveedor
        private void btnBuscarProveedor_Click(object sender, EventArgs e)
        {
            BuscarProveedor();
        }


        private void BuscarProveedor()
        {
            frmBuscarEntidad form_buscar = new frmBuscarEntidad(typeof(Proveedor));
            // The dialog reports the chosen entity through this event, and
            // cargarProveedorSeleccionado runs when it is raised.
            form_buscar.entidadSeleccionada += new frmBuscarEntidad._entidadSeleccionada(cargarProveedorSeleccionado);
            DialogResult res = form_buscar.ShowDialog(this);
        }

        private void cargarProveedorSeleccionado(IEntidad entidad)
        {
            if (entidad != null) {
                // A null entity or one with a non-positive Id is ignored, and the previous
                // supplier and its articles stay loaded.
                if (entidad.Id > 0) {
                    proveedor = (Proveedor)entidad;
                    txtProveedor.Text = EntidadNegocio.ObtenerMejorNombre(proveedor);

                    // Articles are reloaded for the new supplier, then the filter text is cleared
                    // and focused so typing can start at once.
                    CargarArticulos();
                    txtFiltro.Text = string.Empty;
                    bool res  = txtFiltro.Focus();
                }
            }
        }

        private void chkFiltrarPorProveedor_CheckedChanged(object sender, EventArgs e)
        {
            // This guard keeps the option analysis from running while the form's controls are
            // still being set up.
            if (_componentesInicializados)
                AnalizarFiltrosOpciones();
        }
        #endregion
    }
}
