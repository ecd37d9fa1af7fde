/*
 * Lists budget documents for the date range chosen in the pickers. The report runs on a worker
 * thread while a modal progress dialog blocks the UI. The rows are then bound to the grid, columns
 * are formatted by header text, and the summary and total are shown. Filters are then either reset
 * or reapplied. Handlers on the filter controls re-run filtrarPresupuestos, and a click outside
 * any cell clears the selection. Progress handlers must be attached before the thread starts, and
 * reporte is read only after the dialog returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using static DeltaGestion.Objetos.Documento;
using DeltaGestion.Negocio;
using DataTable = System.Data.DataTable;

namespace DeltaGestion.GUI
{
    public partial class frmListarPresupuestos : FormEx
    {
        #region Metodos

        /// <summary>
        /// With cancela_filtros true the filter controls are reset instead of calling
        /// filtrarPresupuestos, although changing their values can fire the change handlers below,
        /// which filter anyway.
        /// </summary>
        private void ListarPresupuestos(bool cancela_filtros = false)
        {
            // Cancela la operacion si el rango de fechas es invalida
            if (dtpHasta.Value < dtpDesde.Value)
            {
                MessageBox.Show("El rango de fechas es inválido.", "Alerta!",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Returning here leaves the previous listing and caption untouched.
                return;
            }

            // The data source is detached first because Rows.Clear throws on a grid that is still
            // bound.
            dgvDocumentos.DataSource = null;
            dgvDocumentos.Rows.Clear();
            dgvDocumentos.Columns.Clear();
            dgvDocumentos.AllowUserToAddRows = false;
            dgvDocumentos.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
            dgvDocumentos.Font = new Font(dgvDocumentos.Font.FontFamily, 9F);

            // Los tipos de documentos a listar depende de qué menú se esta listando los documentos
            List<TipoDocum> documentos_a_mostrar = new List<TipoDocum>();
            
            documentos_a_mostrar.Add(TipoDocum.Presupuesto);
            
            // The loop stops at the first point of sale that accepts comandera, so the print size
            // and printer come from that one. If none accepts, the flag ends false and both fields
            // keep their earlier values.
            _proponeComandera = false;
            foreach (PuntoVenta punto_venta in DatosGenerales.puntos_venta)
            {
                _proponeComandera = PuntoVentaNegocio.AceptaComandera(punto_venta);
                if (_proponeComandera)
                {
                    tamano_comandera = punto_venta.TamanoImpresion;
                    impresora_propuesta = punto_venta.Impresora_local;
                    break;
                }
            }

            // This is attached only for the duration of the report and removed once the dialog
            // closes, so repeated listings do not stack this handler.
            Reportes.NuevoEstado += Reportes_NuevoEstado;

            frmTrabajando frm = new frmTrabajando("Listando los documentos...", 1, true);
            
            NuevoEstado += new DelegadoNuevoEstado(frm.actualizarEstado);
            TareaFinalizada += new DelegadoTareaFinalizada(frm.tareaFinalizada);

            Thread tarea = new Thread(() =>
            {
                // Only Presupuesto is requested, and the first argument is passed as null.
                this.reporte = Reportes.ReporteDocumentosGenerados(null, documentos_a_mostrar, this.dtpDesde.Value, this.dtpHasta.Value);
                // The report rows are wrapped in a BindingList so the grid can bind to them and
                // generate its columns.
                this.filas_reporte = new BindingList<ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>(this.reporte.FilasReporte);
                // Closes the progress dialog that ShowDialog below is waiting on.
                lanzarTareaFinalizada();
            });

            tarea.Start();
            // This blocks until the worker signals completion, so the lines below can assume
            // reporte and filas_reporte are assigned.
            frm.ShowDialog(null, true);

            Reportes.NuevoEstado -= Reportes_NuevoEstado;

            // Summary figures come from the single entry of DatosReporte; the same entry feeds
            // the caption and the total box.
            saldo_filtrado = reporte.DatosReporte[0].total_documentos;
            // The caption appends the count with N0, so 1234 shows grouped digits and no decimals.
            // Units use the company numeric format.
            gbxDocumentos.Text = string.Concat(new string[] {
                gbxDocumentosDescripcion,
                "\r\nSe visualizarán ",
                reporte.DatosReporte[0].cantidad_documentos.ToString("N0"),
                " documentos. Total unidades: ",
                reporte.DatosReporte[0].total_unidades.ToString(Configuracion.FormatoNumericoEmpresa) });

            //  para que autocreee al filas_reporte bindinglist
            dgvDocumentos.DataSource = filas_reporte;
            dgvDocumentos.AllowUserToAddRows = false;

            // The columns here are the ones generated by binding, one per public property of the
            // row type.
            foreach (DataGridViewColumn col in dgvDocumentos.Columns)
            {
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;

                // Matching is on exact, case-sensitive header text. Any column not listed becomes
                // read-only.
                switch (col.HeaderText)
                {
                    case "Fecha":
                        col.DefaultCellStyle.Format = "dd/MM/yyyy";
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        col.Width = 50;
                        break;
                    case "NRO. REMITO":
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        col.Width = 75;
                        break;
                    case "Estado":
                        col.Width = 135;
                        break;
                    case "FECHA DE ENTREGA":
                        col.DefaultCellStyle.Format = "dd/MM/yyyy";
                        col.Width = 50;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        break;
                    case "Cliente":
                        col.Width = 135;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        break;
                    case "IMP. FINAL":
                        col.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        col.Width = 70;
                        break;
                    case "IMPORTE":
                        col.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        col.Width = 70;
                        break;
                    default:
                        col.ReadOnly = true;
                        break;
                }
            }


            // When the vertical scrollbar shows, Estado is narrowed by its width so the
            // fixed-width columns still fit horizontally.
            VScrollBar scrollBar = this.dgvDocumentos.Controls.OfType<VScrollBar>().FirstOrDefault();
            if (scrollBar != null)
                if (scrollBar.Visible)
                {
                    // The column is looked up by name rather than header text. For example, 135
                    // minus a 17-pixel scrollbar leaves 118.
                    DataGridViewColumn estado_col = this.dgvDocumentos.Columns["Estado"];
                    estado_col.Width -= scrollBar.Width;
                }

            // The total is rounded to 2 digits through Utils.redondear before being formatted.
            txtTotalDocumentos.Text = Utils.redondear(reporte.DatosReporte[0].total_documentos, 2, true).ToString(Configuracion.FormatoNumericoEmpresa);


            // This clears the selection the grid makes on a fresh bind.
            deseleccionarRows();

            if (cancela_filtros)
            {
                txtFiltroImpreso.Text = string.Empty;
                txtFiltroCliente.Text = string.Empty;
                cmbEstado.SelectedIndex = 0;
            }
            else
            {
                // Reapplies the current filter values to the newly loaded rows.
                filtrarPresupuestos();
            }
        }


        private void deseleccionarRows()
        {
            // Only the first entry of SelectedRows is unselected.
            if (dgvDocumentos.SelectedRows.Count > 0)
            {
                dgvDocumentos.SelectedRows[0].Selected = false;
            }
        }




        #endregion

        #region Eventos


        /// <summary>
        /// Handler de evento que
        /// despeleciona filas cuando se hace click fuera
        /// del area de la grilla
        /// </summary>
        private void dgvDocumentos_MouseClick(object sender, MouseEventArgs e)
        {
            // HitTest returns None for empty grid area below or right of the cells, which is what
            // triggers deselection.
            var tipo = dgvDocumentos.HitTest(e.X, e.Y).Type;

            if (tipo == DataGridViewHitTestType.None)
            {
                deseleccionarRows();
            }
        }

        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            // Column resizing is enabled, and a message box shows the current widths as formatted
            // by Utils.ObtenerMedidasColumnasGrilla.
            dgvDocumentos.AllowUserToResizeColumns = true;
            DialogResult resultado = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvDocumentos.Columns));
        }

        /// <summary>
        /// Each of these filter handlers re-runs filtrarPresupuestos on every change, keystrokes
        /// included.
        /// </summary>
        private void txtFiltroImpreso_TextChanged(object sender, EventArgs e)
        {
            filtrarPresupuestos();
        }

        private void txtFiltroCliente_TextChanged(object sender, EventArgs e)
        {
            filtrarPresupuestos();
        }

        private void cmbEstado_SelectedValueChanged(object sender, EventArgs e)
        {
            filtrarPresupuestos();
        }

        private void CmbCondicionVenta_SelectedValueChanged(object sender, EventArgs e)
        {
            filtrarPresupuestos();

        }

        #endregion


    }
}
