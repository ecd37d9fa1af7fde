/*
 * Event handlers and helpers for an order import form that reads an Excel file. Each column combo
 * writes its chosen index into Configuracion, saves it and reruns the preview, and the path combo
 * reruns the preview whenever its text changes. EstablecerDatosPedido fills a Pedido's client,
 * import id and date according to how the order is identified. Progress and completion go out
 * through delegates that may be unset, and a client picked in the search dialog is kept in
 * clientePedido.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmImportarPedidos : FormEx
    {
        #region Mapeo Campos en Entidades

        /// <summary>
        /// For ID and CUIT the id_importacion argument is ignored and the value comes from the
        /// client, whose Codigo or Cuit is read directly, so cliente needs to be non-null in those
        /// modes; only NUEVO uses the passed id.
        /// </summary>
        private void EstablecerDatosPedido(Pedido pedido_actual, Entidad cliente, DateTime fecha, string id_importacion, IdentificadorPedido identificador)
        {
            switch (identificador)
            {
                case IdentificadorPedido.ID:
                    setearClientePedido(pedido_actual, cliente);
                    pedido_actual.Id_importacion = cliente.Codigo;
                    break;
                case IdentificadorPedido.CUIT:
                    setearClientePedido(pedido_actual, cliente);
                    pedido_actual.Id_importacion = Utils.TruncarCUIT(cliente.Cuit);
                    break;
                case IdentificadorPedido.NUEVO:
                    setearClientePedido(pedido_actual, cliente);
                    pedido_actual.Id_importacion = id_importacion;
                    break;
            }
            // Fecha is set for every identifier, including any value the switch does not match,
            // which leaves client and import id untouched.
            pedido_actual.Fecha = fecha;
        }

        /// <summary>
        /// Setea en el Pedido el Id y Objeto del cliente.
        /// </summary>
        private void setearClientePedido(Pedido pedido_actual, Entidad cliente)
        {
            // A null client leaves the previous Entidad and Id_entidad in place.
            if (cliente != null)
            {
                pedido_actual.Entidad = cliente;
                pedido_actual.Id_entidad = cliente.Id;
            }
        }
        #endregion

        #region Eventos del Formulario

        private void cmbCol_SelectedChanged(object sender, EventArgs e)
        {
            // Only the changed combo is disabled while the setting is saved and the preview
            // rebuilt; the call at the end enables it again.
            estadoPrevisualizacion(true, (ComboBox)sender);
            // The key is the combo's control Name and the value its SelectedIndex. Updating
            // existing keys avoids the exception Add throws on a duplicate, and no selection is
            // stored as -1.
            if (Configuracion.ColumnasExcelPedidos.ContainsKey(((ComboBox)sender).Name))
            {
                Configuracion.ColumnasExcelPedidos[((ComboBox)sender).Name] = (short)((ComboBox)sender).SelectedIndex;
            }
            else
            {
                Configuracion.ColumnasExcelPedidos.Add(((ComboBox)sender).Name, (short)((ComboBox)sender).SelectedIndex);
            }
            // The first item row index is saved together with every column change, not only when
            // its own combo changes.
            Configuracion.IndexFilaExcelPedidos = (short)cmbFilaPrimerItem.SelectedIndex;
            Configuracion.GuardarConfiguracion();
            PrevisualizarDatos();
            estadoPrevisualizacion(false, (ComboBox)sender);
        }

        private void estadoPrevisualizacion(bool v, ComboBox sender = null)
        {
            lblPrevisualizando.Visible = v;
            if (sender != null)
            {
                sender.Enabled = !v;
            }
            else
            {
                // Without a sender, every control directly in tabPage1 whose exact type is
                // ComboBox is toggled; subclasses and controls nested in containers are skipped.
                foreach (Control control in tabPage1.Controls)
                {
                    if (control.GetType() == typeof(ComboBox))
                    {
                        control.Enabled = !v;
                    }
                }
            }

            bool success = dgvPrevisualizacion.Focus();
            // Pumps pending messages so the label and enabled states repaint before the preview
            // work that follows blocks the UI thread.
            Application.DoEvents();
        }

        private void chkIVAIncluido_CheckedChanged(object sender, EventArgs e)
        {
            Configuracion.ExcelPedidosIncluyeIVA = chkIVAIncluido.Checked;
            // The default IVA group can only be used while the IVA-included box is checked.
            gbxIVADefecto.Enabled = chkIVAIncluido.Checked;
        }

        private void btnBuscar_Click_1(object sender, EventArgs e)
        {
            BuscarArchivoExcel();
        }

        private void BuscarArchivoExcel()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = Configuracion.FILTRO_EXCEL_xlsX;
            dialog.Multiselect = false;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Multiselect is set to false above, so this branch always runs after OK.
                if (!dialog.Multiselect)
                {
                    ruta_excel = dialog.FileName;
                    cmbRutaArchivo.Text = ruta_excel;
                    // Assigning Text above already raises TextChanged and runs a preview. The path
                    // is added to the saved list only when the combo has no exact match for it.
                    if (cmbRutaArchivo.FindStringExact(ruta_excel) < 0)
                    {
                        Configuracion.RutasExcelPedidos.Add(ruta_excel);
                        Configuracion.GuardarConfiguracion();
                    }
                }
            }
        }

        private void cmbRutaArchivo_TextChanged(object sender, EventArgs e)
        {
            // Runs on every text change, so typing a path previews each partial value.
            RefrescarRuta();
        }

        private void RefrescarRuta()
        {
            ruta_excel = cmbRutaArchivo.Text;

            PrevisualizarDatos();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            cerrar();
        }

        private void cerrar()
        {
            base.Close();
        }
        #endregion

        #region Disparadores de eventos (Emitir)

        /// <summary>
        /// Permite emitir el nuevo estado de la importacion de pedidos.
        /// </summary>
        private void EmitirEstado(String estado)
        {

            if (nuevoEstadoDelegado != null)
            {
                nuevoEstadoDelegado(estado);
            }
        }

        /// <summary>
        /// Permite indicar que la tarea de importacion finalizó.
        /// </summary>
        private void lanzarTareaFinalizada()
        {
            if (finishedCallback != null)
            {
                // Completion is always reported as true.
                finishedCallback(true);
            }
        }
        #endregion

        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            DialogResult r = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(this.dgvPrevisualizacion.Columns));
        }

        private void btnBuscarCliente_Click(object sender, EventArgs e)
        {
            frmBuscarEntidad buscar_entidades = new frmBuscarEntidad();
            buscar_entidades.entidadSeleccionada += new frmBuscarEntidad._entidadSeleccionada(cargarClienteSeleccionado);
            // The chosen client comes back through the cargarClienteSeleccionado handler, not
            // through the dialog result.
            DialogResult r = buscar_entidades.ShowDialog(this, true);
        }

        private void cargarClienteSeleccionado(IEntidad entidad)
        {
            if (entidad != null)
            {
                // Only entities with a positive Id replace clientePedido and the displayed name.
                if (entidad.Id > 0)
                {
                    clientePedido = (Entidad)entidad;
                    txtCliente.Text = EntidadNegocio.ObtenerMejorNombre(clientePedido);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
