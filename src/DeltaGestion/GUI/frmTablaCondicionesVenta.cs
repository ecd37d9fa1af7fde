/*
 * Shows the sale conditions as an editable grid. Each edit is written back through
 * TablasGeneralesNegocio, and DatosGenerales reloads its cached list after every change. The
 * constructor builds the payment-method list for the combo column, adds the columns, loads the
 * rows and restores three configuration checkboxes; `_cargandoConfiguracion` stays true until the
 * end so those checkbox loads do not save anything. Grid events chain together: a combo choice
 * commits at once, that commit ends the edit, and ending an edit updates the row. Adding or
 * deleting a condition reloads both the cache and the grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Interfaz grafica: Muestra tabla de condiciones de venta
    /// </summary>
    public partial class frmTablaCondicionesVenta : FormEx
    {
        /// <summary>
        /// True only while the constructor runs, so chkNo_CheckedChanged can skip the Checked
        /// assignments made there.
        /// </summary>
        private bool _cargandoConfiguracion;
        /// <summary>
        /// Data source for the relation combo column; index 0 is always the placeholder with
        /// Id_relacion -1, and real payment methods start at index 1.
        /// </summary>
        private List<MedioPago> medios_pago_asociados = new List<MedioPago>();

        /// <summary>
        /// Grid column names used for every cell lookup by name; they must match the Name given to
        /// each column when it is added.
        /// </summary>
        private static string columna_id = "Id";
        private static string columna_nombre = "Nombre";
        private static string columna_dias = "Días";
        private static string columna_recibo_automatico = "Recibo automático";
        private static string columna_relacion_medio_pago = "Relación medio de pago";

        public frmTablaCondicionesVenta()
        {
            // The placeholder is added first so rows whose relation is -1 show it, and so
            // CellContentClick can treat index 1 as the first real method.
            medios_pago_asociados.Add(new MedioPago { Id_relacion = -1, Alias = "Configurar condición de venta" });

            InitializeComponent();
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAgregar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnEliminar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            // Set before the checkboxes change so their CheckedChanged handler returns early
            // instead of writing the just-read values back to Configuracion.
            _cargandoConfiguracion = true;
            chkNoConfirmarReciboAutomatico.Checked = Configuracion.Parametros.No_confirmar_recibo_automatico;
            chkNoSeleccionarCondVentaPresupuesto.Checked = Configuracion.Parametros.No_seleccionar_cond_venta_presupuesto;
            chkNoSeleccionarCondVentaFactura.Checked = Configuracion.Parametros.No_seleccionar_cond_venta_factura;

            // Only accounts with Tipo_composicion 2 supply payment methods; each one's Alias
            // becomes "method (account)", e.g. "Efectivo (Caja)", which the combo shows.
            foreach (Cuenta c in DatosGenerales.cuentas.Where(c => c.Tipo_composicion == 2).ToList())
            {
                foreach (MedioPago mp in c.Medios_pago)
                {
                    mp.Alias = mp.Nombre + " (" + c.Nombre + ")";
                    medios_pago_asociados.Add(mp);
                }
            }

            // The column name is columna_recibo_automatico; it binds to Recibo_automatico.
            // CargarCondiciones and the click handlers look the column up by that name, so the
            // header text can change but the name cannot.
            DataGridViewCheckBoxColumn colDefaultFactura = new DataGridViewCheckBoxColumn();
            colDefaultFactura.DataPropertyName = "Recibo_automatico";
            colDefaultFactura.HeaderText = "Seleccionar por defecto en facturas";
            colDefaultFactura.Name = columna_recibo_automatico;

            DataGridViewComboBoxColumn colRelacionMedioPago = new DataGridViewComboBoxColumn();
            // The combo list is fixed here, so methods added later need a new form instance to
            // appear.
            colRelacionMedioPago.DataSource = medios_pago_asociados;
            colRelacionMedioPago.DisplayMember = "Alias";
            colRelacionMedioPago.ValueMember = "Id_relacion";
            colRelacionMedioPago.DataPropertyName = "Id_relacion_cuenta_medio_pago";
            colRelacionMedioPago.HeaderText = "Relación medio de pago";
            colRelacionMedioPago.Name = columna_relacion_medio_pago;
            colRelacionMedioPago.FlatStyle = FlatStyle.Flat;

            this.dgvCondiciones.AllowUserToAddRows = false;
            // Columns are added before CargarCondiciones binds the data, so the bound values land
            // in these columns by their DataPropertyName.
            this.dgvCondiciones.Columns.Add(Utils.GetDataGridViewTextBoxColumn("Id", null, null, null));
            this.dgvCondiciones.Columns.Add(Utils.GetDataGridViewTextBoxColumn("Nombre", null, null, null));
            this.dgvCondiciones.Columns.Add(Utils.GetDataGridViewTextBoxColumn("Días", "Días", "Dias", null));
            this.dgvCondiciones.Columns.Add(colDefaultFactura);
            this.dgvCondiciones.Columns.Add(colRelacionMedioPago);

            CargarCondiciones();
            _cargandoConfiguracion = false;
        }

        private static frmTablaCondicionesVenta _instance;

        /// <summary>
        /// Keeps a single open window; FormClosing clears `_instance`, so the next call builds a
        /// fresh form that reloads everything.
        /// </summary>
        public static frmTablaCondicionesVenta GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmTablaCondicionesVenta();
            }
            return _instance;
        }


        private void frmTablaCondicionesVenta_Move(object sender, EventArgs e)
        {
            // Runs on every move, so the form snaps back inside its parent as soon as it is
            // dragged past an edge.
            VerificarPosicion();
        }

        /// <summary>
        /// Keeps the form inside the parent's client size with about a 3-pixel margin. Example:
        /// parent width 800, form width 530, X 300 gives 300+530-3=827&gt;800, so X becomes
        /// 800-530-3=267. Negative X or Y is reset to 1.
        /// </summary>
        private void VerificarPosicion()
        {
            //si se sale por la derecha lo vuelve a traer
            if ((Location.X + Size.Width - (3)) > this.Parent.Size.Width)
            {
                int posicion_x = this.Parent.Size.Width - this.Width - 3;
                Point p = this.Location;
                p.X = posicion_x;
                this.Location = p;
            }
            //si se sale por la izquierda lo vuelve a traer
            if ((Location.X) < 0)
            {
                int posicion_x = 1;
                Point p = this.Location;
                p.X = posicion_x;
                this.Location = p;
            }
            //si el formulario se sale por la parte de abajo lo vuelve a ajustar
            if (Location.Y + Size.Height - (3) > this.Parent.Size.Height)
            {
                int posicion_y = this.Parent.Size.Height - this.Height - 3;
                Point p = this.Location;
                p.Y = posicion_y;
                this.Location = p;
            }

            //si se sale por la parte de arriba no lo sube mas y lo deja en la parte de arriba
            if (Location.Y < 0)
            {
                int posicion_y = 1;
                Point p = this.Location;
                p.Y = posicion_y;
                this.Location = p;
            }
        }

        private void frmTablaCondicionesVenta_Shown(object sender, EventArgs e)
        {
            this.Focus();
        }

        private void CargarCondiciones()
        {
            // Rebinding replaces all rows, so any selection or edit in progress is lost; the
            // following loop re-applies per-column sizing each time.
            this.dgvCondiciones.DataSource = TablasGeneralesNegocio.ObtenerCondicionesVenta();
            foreach (DataGridViewColumn columna in this.dgvCondiciones.Columns)
            {
                string nombre = columna.Name;
                if (nombre.Equals(columna_nombre))
                {
                    columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    columna.MinimumWidth = 150;
                }
                else if (nombre.Equals(columna_dias))
                {
                    // FormatoSinCero also makes EditingControlShowing attach the numeric key
                    // filter when this column is edited.
                    columna.DefaultCellStyle.Format = Configuracion.FormatoSinCero;
                    columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    columna.MinimumWidth = 50;
                }
                else if (nombre.Equals(columna_recibo_automatico))
                {
                    columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    columna.MinimumWidth = 80;
                }
                else if (nombre.Equals(columna_relacion_medio_pago))
                {
                    columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    columna.MinimumWidth = 150;
                }
                else
                {
                    // Any column whose Name matches none of the four above, the Id column
                    // included, is made read-only so it cannot be edited.
                    columna.ReadOnly = true;
                }

            }

            // Leaves no row selected after loading, so eliminar needs the user to pick a row
            // first.
            deseleccionarRows();
        }

        private void frmTablaCondicionesVenta_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Without this the static reference would point at a closed form and GetInstance would
            // return it.
            _instance = null;
        }

        private void dgvCondiciones_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on empty grid space commits any open edit, which persists the row through
            // CellEndEdit, then clears the selection.
            if (this.dgvCondiciones.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                this.dgvCondiciones.EndEdit();
                deseleccionarRows();
            }
        }

        private void btnAgregar_Click(object sender, System.EventArgs e)
        {
            CondicionVenta condicionVenta = new CondicionVenta();
            short n = 0;
            // If parsing fails n stays 0; only a positive value is assigned, so "30" sets Dias to
            // 30 while "abc" or "-5" leave Dias unassigned.
            bool parseado = Int16.TryParse(txtDias.Text, out n);
            if (n > 0)
            {
                condicionVenta.Dias = n;
            }
            if (!String.IsNullOrEmpty(txtNombre.Text))
            {
                condicionVenta.Nombre = txtNombre.Text;
            }
            // Either a non-empty name or a positive number of days is enough to insert.
            if (!String.IsNullOrEmpty(condicionVenta.Nombre) || condicionVenta.Dias > 0)
            {
                TablasGeneralesNegocio.InsertarCondicion(condicionVenta);
                txtNombre.Text = String.Empty;
                txtDias.Text = String.Empty;
                // The cache is refreshed before the grid so other screens and this grid show the
                // new row.
                DatosGenerales.CargarCondicionesVenta();
                CargarCondiciones();
            }
            else
            {
                DialogResult dr = MessageBox.Show("El nombre y días son obligatorios.", "Faltan datos", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnEliminar_Click(object sender, System.EventArgs e)
        {
            eliminar();
        }

        /// <summary>
        /// Deletes the first selected row after confirmation. The prompt adds the name and raw
        /// days, e.g. "Contado (30 días)", and only the Id is sent to the business layer.
        /// </summary>
        private void eliminar()
        {
            if (this.dgvCondiciones.SelectedRows.Count > 0)
            {
                String nombre_condicion = String.Empty;
                String msj_err = String.Empty;
                if (this.dgvCondiciones.SelectedRows[0].Cells[columna_nombre].Value != null)
                {
                    if (!String.IsNullOrEmpty(this.dgvCondiciones.SelectedRows[0].Cells[columna_nombre].Value.ToString()))
                    {
                        nombre_condicion = String.Format("{0}", this.dgvCondiciones.SelectedRows[0].Cells[columna_nombre].Value.ToString());
                    }
                }
                if (this.dgvCondiciones.SelectedRows[0].Cells[columna_dias].Value != null)
                {
                    msj_err = " (" + this.dgvCondiciones.SelectedRows[0].Cells[columna_dias].Value.ToString() + " días)";
                }
                DialogResult dialog = MessageBox.Show("¿Desea eliminar la condición de venta " + nombre_condicion + msj_err + "?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialog == DialogResult.Yes)
                {
                    // The Id is read from the still-selected row before the reload that follows
                    // replaces the rows.
                    TablasGeneralesNegocio.EliminarCondicion(new CondicionVenta { Id = Convert.ToInt16(this.dgvCondiciones.SelectedRows[0].Cells[columna_id].Value) });
                    DatosGenerales.CargarCondicionesVenta();
                    CargarCondiciones();
                }
            }
            else
            {
                DialogResult dialog = MessageBox.Show("No hay nada seleccionado para eliminar", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
        }

        private void dgvCondiciones_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.dgvCondiciones.BeginEdit(true);
        }

        private void dgvCondiciones_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The DataGridView can reuse its editing control, so the handler is removed first;
            // otherwise each edit would attach another copy.
            e.Control.KeyPress -= new KeyPressEventHandler(ColumnaNumerica_KeyPress);
            // The filter is attached only when the column's format is one of the numeric formats.
            if (String.Equals(dgvCondiciones.Columns[dgvCondiciones.CurrentCell.ColumnIndex].DefaultCellStyle.Format, Configuracion.FormatoNumericoEmpresa)
                || String.Equals(dgvCondiciones.Columns[dgvCondiciones.CurrentCell.ColumnIndex].DefaultCellStyle.Format, Configuracion.FormatoPorcentual)
                || String.Equals(dgvCondiciones.Columns[dgvCondiciones.CurrentCell.ColumnIndex].DefaultCellStyle.Format, Configuracion.FormatoPorcentualCorto)
                || String.Equals(dgvCondiciones.Columns[dgvCondiciones.CurrentCell.ColumnIndex].DefaultCellStyle.Format, Configuracion.FormatoSinCero))
            {
                if (e.Control != null)
                {
                    e.Control.KeyPress += new KeyPressEventHandler(ColumnaNumerica_KeyPress);
                }
            }
        }

        /// <summary>
        /// Lets through digits, control keys such as Backspace, '#' (35) and '%' (37); everything
        /// else is swallowed by setting Handled.
        /// </summary>
        private void ColumnaNumerica_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != 35 && e.KeyChar != 37)
            {
                e.Handled = true;
                return;
            }

            if (e.KeyChar == 35)
            {
                e.KeyChar = (char)13;//convierte en un enter la tecla #
            }
        }

        private void deseleccionarRows()
        {
            foreach (DataGridViewRow row in this.dgvCondiciones.Rows)
            {
                row.Selected = false;
            }
        }

        private void dgvCondiciones_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Every finished cell edit saves the whole row, not just the changed cell.
            ActualizarCondicion(e);
        }

        private void dgvCondiciones_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The checkbox value is toggled here by hand rather than left to the grid's own edit
            // commit, so the relation cell can be set in the same step.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && dgvCondiciones.Columns[e.ColumnIndex].Name.Equals(columna_recibo_automatico))
            {
                this.dgvCondiciones.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = !Convert.ToBoolean(this.dgvCondiciones.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                if (Convert.ToBoolean(this.dgvCondiciones.Rows[e.RowIndex].Cells[e.ColumnIndex].Value))
                {
                    if (medios_pago_asociados.Count > 1)
                    {
                        // Turning the flag on selects the first real payment method; the user can
                        // change it afterwards through the combo.
                        this.dgvCondiciones.Rows[e.RowIndex].Cells[columna_relacion_medio_pago].Value = medios_pago_asociados[1].Id_relacion;
                    }
                    else
                    {
                        this.dgvCondiciones.Rows[e.RowIndex].Cells[columna_relacion_medio_pago].Value = -1;
                        // With only the placeholder present, the flag is turned back off and the
                        // relation reset to -1 before saving.
                        this.dgvCondiciones.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = false;
                        DialogResult info = MessageBox.Show("No se ha configurado ninguna condición de venta para la generación automática de recibos.\nDebe dirigirse a la ventana de configuración de la condición de venta y crear una", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    this.dgvCondiciones.Rows[e.RowIndex].Cells[columna_relacion_medio_pago].Value = -1;
                }
                ActualizarCondicion(e);
            }
        }

        /// <summary>
        /// Rebuilds a CondicionVenta from all five cells of the edited row and sends it as a full
        /// update. A failed TryParse leaves 0, while a relation of -1 parses to -1. Only the cache
        /// is reloaded, not the grid, so the current cell is kept.
        /// </summary>
        private void ActualizarCondicion(DataGridViewCellEventArgs e)
        {
            try
            {
                // Any exception, for example from ToString on a null Días cell, is caught below
                // and discarded, so no update is sent for that row.
                Int16 id = Convert.ToInt16(this.dgvCondiciones.Rows[e.RowIndex].Cells[columna_id].Value);
                String nombre = Convert.ToString(this.dgvCondiciones.Rows[e.RowIndex].Cells[columna_nombre].Value);
                Int16 dias = 0;
                bool parseado = Int16.TryParse(this.dgvCondiciones.Rows[e.RowIndex].Cells[columna_dias].Value.ToString(), out dias);
                Boolean factura_por_defecto = Convert.ToBoolean(this.dgvCondiciones.Rows[e.RowIndex].Cells[columna_recibo_automatico].Value);
                Int16 relacion_cuenta_medio_pago = 0;
                parseado = Int16.TryParse(this.dgvCondiciones.Rows[e.RowIndex].Cells[columna_relacion_medio_pago].Value.ToString(), out relacion_cuenta_medio_pago);
                TablasGeneralesNegocio.ActualizarCondicion(new CondicionVenta { Id = id, Nombre = nombre, Dias = dias, Recibo_automatico = factura_por_defecto, Id_relacion_cuenta_medio_pago = relacion_cuenta_medio_pago });
                DatosGenerales.CargarCondicionesVenta();
            }
            catch
            {
            }
        }

        private void dgvCondiciones_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // One click on the relation column opens its editor and drops the list down at once;
            // the cast holds because that column is a DataGridViewComboBoxColumn.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && dgvCondiciones.Columns[e.ColumnIndex].Name.Equals(columna_relacion_medio_pago))
            {
                if (!dgvCondiciones.ReadOnly)
                {
                    this.dgvCondiciones.BeginEdit(false);
                    ((ComboBox)this.dgvCondiciones.EditingControl).DroppedDown = true;
                }
            }
        }

        private void dgvCondiciones_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // For the combo column the value is committed as soon as an item is picked, which
            // raises CellEndEdit and saves the row without leaving the cell.
            if (dgvCondiciones.CurrentCell.OwningColumn.Name.Equals(columna_relacion_medio_pago))
            {
                this.dgvCondiciones.EndEdit();
            }
        }

        /// <summary>
        /// Handling this event keeps the grid from showing its default error dialog. A bad value in
        /// Días is replaced by 0, and errors in other columns are ignored.
        /// </summary>
        private void dgvCondiciones_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (dgvCondiciones.Columns[columna_dias].Index == e.ColumnIndex)
            {
                dgvCondiciones.CurrentCell.Value = 0;
            }
        }

        /// <summary>
        /// All three checkbox handlers share this method, which writes every flag at once and saves
        /// the parameters.
        /// </summary>
        private void chkNo_CheckedChanged(object sender, EventArgs e)
        {
            if (_cargandoConfiguracion)
            {
                return;
            }
            Configuracion.Parametros.No_confirmar_recibo_automatico = chkNoConfirmarReciboAutomatico.Checked;
            Configuracion.Parametros.No_seleccionar_cond_venta_presupuesto = chkNoSeleccionarCondVentaPresupuesto.Checked;
            Configuracion.Parametros.No_seleccionar_cond_venta_factura = chkNoSeleccionarCondVentaFactura.Checked;
            Configuracion.GuardarParametros(true);
        }
    }
}
