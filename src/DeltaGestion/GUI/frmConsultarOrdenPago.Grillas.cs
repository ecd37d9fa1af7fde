/*
 * Builds and fills the read-only grid of documents imputed to the payment order being viewed,
 * shows that order's header data and balances, and handles deselection and shortcuts for the
 * form's grids. formatearGrillaImputados creates tablaPendientes and binds it to
 * dgvDocumentosImputados. LeerDatosOrdenPago then adds rows to that same table, so it must run
 * after the grid is formatted for the rows to appear. The click and leave handlers clear the
 * current row's selection when focus leaves a grid or the user clicks empty grid space. F5 and the
 * Imputar button both go through imputar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmConsultarOrdenPago : DeltaGestion.FormEx
    {
        /// <summary>
        /// Sets up the imputed-documents grid: shared styling first, then a typed DataTable as its
        /// source, then per-column format, width and alignment keyed by DataPropertyName.
        /// </summary>
        private void formatearGrillaImputados()
        {
            PlanesStyles.formatLikeAllConsultaDataGridView(this.dgvDocumentosImputados);

            // Sacamos el orden de visilibilización de las columnas y 
            // seteamos el contextmenu strip
            PlanesStyles.quitarOrdenColumnas(this.dgvDocumentosImputados);
            PlanesStyles.contextMenuStripColumns(this.dgvDocumentosImputados);

            // Le ponemos el estilo de multicolumnas.
            PlanesStyles.multicolumnas(this.dgvDocumentosImputados, Configuracion.UsarMulticolumnas);

            // Asignamos el origen de datos a la grilla.
            tablaPendientes = new System.Data.DataTable();
            // The order in which columns are added here is the positional order that Rows.Add in
            // LeerDatosOrdenPago relies on.
            tablaPendientes.Columns.Add(DBFrameWork.Modelo.ColumnasImputados.Id, System.Type.GetType(Strings.lngClass));
            tablaPendientes.Columns.Add(DBFrameWork.Modelo.ColumnasImputados.Fecha, System.DateTime.Now.GetType());
            tablaPendientes.Columns.Add(DBFrameWork.Modelo.ColumnasImputados.Tipo_docum_desc, Strings.strClass);
            tablaPendientes.Columns.Add(DBFrameWork.Modelo.ColumnasImputados.PvtaNro, Strings.strClass);
            tablaPendientes.Columns.Add(DBFrameWork.Modelo.ColumnasImputados.Impreso, Strings.strClass);
            tablaPendientes.Columns.Add(DBFrameWork.Modelo.ColumnasImputados.Total, System.Type.GetType(Strings.decClass));
            tablaPendientes.Columns.Add(DBFrameWork.Modelo.ColumnasImputados.Monto_imputado_por_padre, System.Type.GetType(Strings.decClass));
            // Per-column styling below runs after binding because the grid's columns are read from
            // dgvDocumentosImputados.Columns once the table is attached.
            dgvDocumentosImputados.DataSource = tablaPendientes;
            
            // Multicolumnas. Actualizamos la visibilidad de cada columna
            PlanesStyles.refreshColsVisibility(this.dgvDocumentosImputados, Configuracion.UsarMulticolumnas);

            // Estilo de fuente.
            System.Drawing.Font font = PlanesStyles.obtenerEstiloFuenteDgv(PlanesStyles.estiloFuente.ConsultarOrden, dgvDocumentosImputados.Font);
            // The same font object is applied to the headers here and to each column's cells
            // inside the loop.
            dgvDocumentosImputados.ColumnHeadersDefaultCellStyle.Font = font;

            // Iteramos por cada columna de la grilla para agregar propiedades de formato.
            foreach (DataGridViewColumn column in dgvDocumentosImputados.Columns)
            {
                string colName = column.DataPropertyName;

                switch (colName)
                {
                    case DBFrameWork.Modelo.ColumnasImputados.Fecha:
                        column.DefaultCellStyle.Format = DBFrameWork.Modelo.Formatos.FechaDateTime;
                        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        column.Width = 82;
                        break;
                    case DBFrameWork.Modelo.ColumnasImputados.Tipo_docum_desc:
                        column.Width = 200;
                        break;
                    case DBFrameWork.Modelo.ColumnasImputados.PvtaNro:
                        column.Width = 56;
                        // With UsarLetrasConsulta on, the format is empty and values show as
                        // stored; otherwise the Formatos.doc pattern is applied.
                        column.DefaultCellStyle.Format = (Configuracion.UsarLetrasConsulta) ? "" : DBFrameWork.Modelo.Formatos.doc;
                        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        break;
                    case DBFrameWork.Modelo.ColumnasImputados.Impreso:
                        column.Width = 94;
                        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        break;
                    case DBFrameWork.Modelo.ColumnasImputados.Total:
                        column.Width = 94;
                        column.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        break;
                    case DBFrameWork.Modelo.ColumnasImputados.Monto_imputado_por_padre:
                        column.Width = 94;
                        column.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        break;
                    // Any column not matched above, including Id, is hidden, so adding a table
                    // column without a case here leaves it invisible.
                    default:
                        column.Visible = false;
                        break;
                }

                column.DefaultCellStyle.Font = font;
                // Fixed widths set in the switch only hold because auto-sizing is turned off for
                // every column.
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            }
        }

        /// <summary>
        /// Copies the consulted order's header fields to the form, loads its imputed documents into
        /// tablaPendientes and computes the imputed and unimputed balances.
        /// </summary>
        private void LeerDatosOrdenPago()
        {

            // Leemos los datos datos del recibo.
            long calcCuit;
            // CUIT is filled only for an entity with a positive Id; otherwise txtCUIT keeps
            // whatever text it already had.
            if (OrdenPagoConsultada.Entidad.Id > 0)
            {
                calcCuit = OrdenPagoConsultada.Entidad.Cuit;
                txtCUIT.Text = DBFrameWork.Utiles.Construccion.cuit(ref calcCuit);
            }
            txtRSocial.Text = Utils.FormatearRSocial(OrdenPagoConsultada.Entidad.Rsocial, 20);
            dtpFecha.Value = OrdenPagoConsultada.Fecha;
            txtImpresoManual.Text = OrdenPagoConsultada.Impreso_formateado;
            // Window title is the document type description, letter and formatted printed number,
            // separated by single spaces.
            this.Text = String.Concat(new string[]
                {
                     OrdenPagoConsultada.Tipo_docum_desc,
                     " ",
                     OrdenPagoConsultada.Letra,
                     " ",
                     OrdenPagoConsultada.Impreso_formateado
                });

            // Cargamos los documentos imputados a la orden de pago.
            List<Documento> listaImputados = DocumentoNegocio.CargarDocumentosImputadosPorRecibo(OrdenPagoConsultada);
            // A null or empty list leaves the grid with no rows and is not treated as an error.
            if (listaImputados != null)
            {
                if (listaImputados.Count > 0)
                {
                    foreach (Documento doc in listaImputados)
                    {
                        // Values are positional and match the column order set in
                        // formatearGrillaImputados, so doc.Letra lands in the PvtaNro column and
                        // Impreso_formateado in the Impreso column.
                        tablaPendientes.Rows.Add(
                            doc.Id,
                            doc.Fecha,
                            doc.Tipo_docum_desc,
                            doc.Letra,
                            doc.Impreso_formateado,
                            doc.Total,
                            doc.Monto_imputado_por_padre);
                    }                    
                }
            }

            // Imputed amount is what is no longer pending, e.g. Total 1000 and Pendiente 250 give
            // SaldoImputado 750 and SaldoPorImputar 250.
            SaldoImputado = OrdenPagoConsultada.Total - OrdenPagoConsultada.Pendiente;
            SaldoPorImputar = OrdenPagoConsultada.Pendiente;

            OrdenPagoConsultada.Total = OrdenPagoConsultada.Total;

            txtSinImputar.Text = SaldoPorImputar.ToString(Configuracion.FormatoNumericoEmpresa);
            txtImputado.Text = SaldoImputado.ToString(Configuracion.FormatoNumericoEmpresa);
            txtTotalOrdenPago.Text = OrdenPagoConsultada.Total.ToString(Configuracion.FormatoNumericoEmpresa);
        }

        /// <summary>
        /// Clears the selection of the current payment row only, and only when the grid exists and
        /// has rows.
        /// </summary>
        private void deseleccionarRowsPagos()
        {
            if (dgvPagos != null)
            {
                if (dgvPagos.RowCount > 0)
                {
                    dgvPagos.Rows[dgvPagos.CurrentRow.Index].Selected = false;
                }
            }
        }

        /// <summary>
        /// Remembers the type-description column width before it is first narrowed for the
        /// scrollbar, so repeated calls subtract from the same base instead of shrinking it again
        /// each time.
        /// </summary>
        private int? anchoDescripcionOriginal;

        private void deseleccionarRowsDocumentosImputados()
        {
            if (dgvDocumentosImputados != null)
            {
                if (dgvDocumentosImputados.RowCount > 0)
                {
                    dgvDocumentosImputados.Rows[dgvDocumentosImputados.CurrentRow.Index].Selected = false;
                }
            }

            // The vertical scrollbar is looked up among the grid's child controls.
            VScrollBar vscroll = (from a in dgvDocumentosImputados.Controls.OfType<VScrollBar>() 
                                  select a).FirstOrDefault();
            if (vscroll != null)
            {
                if (vscroll.Visible)
                {
                    DataGridViewColumn columnaTipoDocum = dgvDocumentosImputados.Columns[DBFrameWork.Modelo.ColumnasImputados.Tipo_docum_desc];
                    if (anchoDescripcionOriginal == null)
                        anchoDescripcionOriginal = columnaTipoDocum.Width;
                    // For example, a 200-pixel column with a 17-pixel scrollbar becomes 183, and
                    // stays 183 on later calls because the base is cached.
                    columnaTipoDocum.Width = anchoDescripcionOriginal.Value - vscroll.Width;
                }
            }
        }

        private void dgvPagos_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = dgvPagos.HitTest(e.X, e.Y);
            // A hit type of None means the click fell on empty grid area, not on a cell or header.
            if (hit.Type == DataGridViewHitTestType.None)
                deseleccionarRowsPagos();
        }

        /// <summary>
        /// F5 is handled at form level, so it runs imputar whichever control has focus; returning
        /// true keeps the key from being processed further.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F5)
            {
                this.imputar();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void dgvPendientesImputar_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = dgvDocumentosImputados.HitTest(e.X, e.Y);
            if (hit.Type == DataGridViewHitTestType.None)
                deseleccionarRowsDocumentosImputados();
        }

        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            // Reapplies the shared styling with the extra true argument, then shows the grid's
            // column measurements in a message box.
            PlanesStyles.formatLikeAllConsultaDataGridView(dgvDocumentosImputados, true);
            DialogResult res = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvDocumentosImputados.Columns));
        }

        /// <summary>
        /// Leaving the imputed-documents grid clears its row selection and reapplies the scrollbar
        /// width adjustment.
        /// </summary>
        private void dgvPendientesImputar_Leave(object sender, EventArgs e)
        {
            deseleccionarRowsDocumentosImputados();
        }

        private void dgvPagos_Leave(object sender, EventArgs e)
        {
            deseleccionarRowsPagos();
        }

        private void btnImputar_Click(object sender, EventArgs e)
        {
            this.imputar();
        }

    }
}
