/*
 * Validates the recurring-service form, copies its header fields and grid rows onto the servicio
 * object, and saves it through ServicioRecurrenteNegocio.GuardarServicio. Checks run in order, and
 * the first one that fails shows a warning, focuses the offending control where there is one, and
 * returns without saving. Header values are written to servicio before the grid rows are
 * validated. The form closes with DialogResult.OK only when the save succeeds and servicio.Id is
 * positive afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmAgregarEditarServicioRecurrente2 : FormEx
    {
        /// <summary>
        /// The solicita_confirmacion parameter is not read anywhere in the body; every call behaves
        /// the same whatever value is passed.
        /// </summary>
        private void GuardarDocumento(bool solicita_confirmacion = true)
        {
            if (string.IsNullOrEmpty(txtNombre.Text))
            {
                MessageBox.Show("El campo requerido \"Nombre\" está vacío.", "Datos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtNombre.Focus();
                return;
            }

            if ((short)cmbPeriodicidad.SelectedValue == 0)
            {
                DialogResult hr = MessageBox.Show(this, "El campo requerido \"Perioricidad\" está vacío.", "Datos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbPeriodicidad.Focus();
                return;
            }

            // When a "nunca" checkbox is ticked, its date picker is ignored here, and the stored
            // date becomes DateTime.MinValue further down.
            if (!chkNuncaUltimaFactura.Checked)
            {
                if (dtpFechaUltimaFactura.Value.Equals(DateTime.MinValue))
                {
                    DialogResult hr = MessageBox.Show(this, "El campo requerido \"Última Factura el\" no está definido.", "Datos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpFechaUltimaFactura.Focus();
                    return;
                }
            }

            if (!chkNuncaUltimoHasta.Checked)
            {
                if (dtpFechaUltimoHasta.Value.Equals(DateTime.MinValue))
                {
                    DialogResult hr = MessageBox.Show(this, "El campo requerido \"Hasta\" no está definido.", "Datos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpFechaUltimoHasta.Focus();
                    return;
                }
            }

            // Exactly one of the three cycle radio buttons must be checked, so the nesting only
            // warns when all three are unchecked.
            if (!rdbCicloInmediato.Checked)
            {
                if (!rdbCicloInmediatoProporcional.Checked)
                {
                    if (!rdbCicloPrimerDia.Checked)
                    {
                        DialogResult hr = MessageBox.Show(this, "Debe marcar alguna opción del campo requerido \"Ciclo de Facturación\". No están marcadas las opciones de Inmediato ni Primer día del periodo.", "Datos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }

            // Header fields are assigned before the grid checks below. If a row is rejected later,
            // servicio already holds the new header values even though nothing was saved.
            servicio.Nombre = txtNombre.Text;
            servicio.Periodicidad_servicio = (ServicioRecurrente.Periodicidad)(short)cmbPeriodicidad.SelectedValue;
            servicio.Activo = rdbServicioActivo.Checked;

            // Once the check above has passed, one of these branches always matches, so
            // Ciclo_servicio is always set.
            if (rdbCicloInmediato.Checked)
            {
                servicio.Ciclo_servicio = ServicioRecurrente.Ciclo.Inmediato;
            }
            else if (rdbCicloInmediatoProporcional.Checked)
            {
                servicio.Ciclo_servicio = ServicioRecurrente.Ciclo.Proporcional;
            }
            else if (rdbCicloPrimerDia.Checked)
            {
                servicio.Ciclo_servicio = ServicioRecurrente.Ciclo.PrimerDiaHabil;
            }

            servicio.Mes_vencido = chkMesVencido.Checked;

            // DateTime.MinValue is the value stored to mean there has never been a last invoice;
            // the same convention is used for Ultimo_periodo_hasta below.
            if (chkNuncaUltimaFactura.Checked)
            {
                servicio.Fecha_ultima_factura = DateTime.MinValue;
            }
            else
            {
                servicio.Fecha_ultima_factura = dtpFechaUltimaFactura.Value;
            }

            if (chkNuncaUltimoHasta.Checked)
            {
                servicio.Ultimo_periodo_hasta = DateTime.MinValue;
            }
            else
            {
                servicio.Ultimo_periodo_hasta = dtpFechaUltimoHasta.Value;
            }

            // Resetting the form's DialogResult to None keeps a modal form open on every early
            // return that follows.
            DialogResult = DialogResult.None;

            // The grid must report at least two rows; with zero or one row the save stops before
            // any row is read.
            if (dgvServicio.RowCount < 2)
            {
                DialogResult hr = MessageBox.Show("Revise los rubros a incluir.");
                return;
            }

            calcularTotales();

            List<ServicioRecurrenteItem> items = new List<ServicioRecurrenteItem>();
            int fila_actual = 0;
            // fila_actual counts every grid row, including skipped ones, so the row numbers shown
            // in warnings match the visible grid position.
            foreach (DataGridViewRow row in dgvServicio.Rows)
            {
                fila_actual++;

                // Rows with no article id, text or quantity are skipped silently rather than
                // rejected.
                if (row.Cells["id_articulo"].Value != null || (row.Cells["texto"].Value != null || row.Cells["cantidad"].Value != null))
                {
                    ServicioRecurrenteItem item = new ServicioRecurrenteItem();

                    int id = 0;
                    int id_articulo = 0;
                    short posicion = 0;
                    string texto = string.Empty;
                    decimal cantidad = 0;
                    short unidad = 0;
                    DateTime desde = DateTime.MinValue;
                    DateTime hasta = DateTime.MinValue;

                    // A failed TryParse leaves its variable at 0. For example, a quantity of "abc"
                    // becomes 0, which is then rejected below if the row has an article.
                    if (row.Cells["id"].Value != null) int.TryParse(row.Cells["id"].Value.ToString(), out id);
                    if (row.Cells["id_articulo"].Value != null) int.TryParse(row.Cells["id_articulo"].Value.ToString(), out id_articulo);
                    if (row.Cells["texto"].Value != null) texto = row.Cells["texto"].Value.ToString();
                    if (row.Cells["cantidad"].Value != null) decimal.TryParse(row.Cells["cantidad"].Value.ToString(), out cantidad);
                    if (row.Cells["posicion"].Value != null) short.TryParse(row.Cells["posicion"].Value.ToString(), out posicion);

                    // Each kept row needs either a positive article id or some free text.
                    // Text-only rows may have a zero quantity, because the quantity check below
                    // applies only to article rows.
                    if (id_articulo <= 0)
                    {
                        if (string.IsNullOrEmpty(texto))
                        {
                            DialogResult rr = MessageBox.Show("Ha ingresado un rubro sin código o con código incorrecto, ingrese alguno válido. Esto aplica a la fila " + fila_actual + ".", "Adventencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }

                    if (id_articulo > 0)
                    {
                        if (cantidad <= 0)
                        {
                            DialogResult rr = MessageBox.Show("El campo cantidad en el grupo de rubros asignados está vacío o es igual a cero, esto aplica a la fila " + fila_actual + ".", "Adventencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }

                    // The unit is chosen by the column's declared ValueType. A short is used
                    // directly, and a string is looked up by name. Anything else, or a failed
                    // lookup, leaves the unit at 0.
                    DataGridViewCell cell = row.Cells["c_unidad_medida"];
                    if (cell.Value != null)
                    {
                        if (cell.ValueType == typeof(short))
                        {
                            unidad = (short)cell.Value;
                        }
                        else if (cell.ValueType == typeof(string))
                        {
                            UnidadMedida um = TablasGeneralesNegocio.ObtenerUnidadMedida(new UnidadMedida { Nombre = (string)cell.Value }, TablasGeneralesNegocio.ObtenerUnidadMedidaPor.Nombre);
                            if (um != null)
                            {
                                if (um.Id > 0)
                                {
                                    unidad = um.Id;
                                }
                            }
                        }
                    }

                    // An empty date cell leaves desde at MinValue, which means Fecha_desde is not
                    // assigned on the item.
                    if (row.Cells["c_desde"].Value != null)
                    {
                        if (!string.IsNullOrEmpty(row.Cells["c_desde"].Value.ToString()))
                        {
                            desde = (DateTime)row.Cells["c_desde"].Value;
                        }
                    }

                    if (row.Cells["c_hasta"].Value != null)
                    {
                        if (!string.IsNullOrEmpty(row.Cells["c_hasta"].Value.ToString()))
                        {
                            hasta = (DateTime)row.Cells["c_hasta"].Value;
                        }
                    }

                    item.Id = id;
                    // Id_servicio is set only for a service that already has a non-zero Id; for a
                    // new service the item keeps its default.
                    if (servicio != null)
                    {
                        if (!servicio.Id.Equals(0))
                        {
                            item.Id_servicio = servicio.Id;
                        }
                    }
                    item.Id_articulo = id_articulo;
                    item.Cantidad = cantidad;
                    item.Id_unidad_medida = unidad;
                    item.Posicion = posicion;

                    // Free text is stored only for rows without an article, so text typed next to
                    // a valid article is dropped.
                    if (id_articulo.Equals(0))
                    {
                        if (!string.IsNullOrEmpty(texto))
                            item.Texto = texto;
                    }

                    if (desde != DateTime.MinValue) item.Fecha_desde = desde;
                    if (hasta != DateTime.MinValue) item.Fecha_hasta = hasta;

                    items.Add(item);
                }
            }

            // This stops the save if no grid row produced an item.
            if (items.Count < 1)
            {
                DialogResult hr = MessageBox.Show(this, "No se ha podido grabar nada en el asiento. Recomendamos que revise los datos.", "Adventencia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The validated list replaces servicio.Items entirely before the save call.
            servicio.Items = items;

            // The button stays disabled during the save and is re-enabled only when
            // GuardarServicio throws. Any exception is shown with its message, and the form stays
            // open.
            btnGuardar.Enabled = false;
            try
            {
                // items_removidos is passed along with servicio, and resultado is not used
                // afterwards.
                int resultado = ServicioRecurrenteNegocio.GuardarServicio(servicio, items_removidos);
            }
            catch (Exception ex)
            {
                btnGuardar.Enabled = true;
                MessageBox.Show(this, "No se ha podido grabar el servicio: " + ex.Message, "Adventencia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A non-positive Id after the save returns without closing, and the button is still
            // disabled at this point.
            if (servicio.Id < 1)
            {
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
