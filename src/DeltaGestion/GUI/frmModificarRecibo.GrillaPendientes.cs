/*
 * Builds and fills the grid of pending documents for the receipt being modified.
 * prepararGrillaPendientes creates a new tablaPendientes and binds the grid to it.
 * LeerDatosEntidad copies the receipt's entity into the header fields and calls that setup first,
 * so the rows it then adds go into the new table. It then deselects the grid rows and runs
 * ImputarPagos. The Add button only hands off to AgregarPago.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using Microsoft.Reporting.WinForms;

namespace DeltaGestion.GUI
{
    public partial class frmModificarRecibo : FormEx
    {
        #region FORMULARIO
        /// <summary>
        /// Carga anchos y headertext de las celdas de la grilla pendientes a imputar (CU-1175)
        /// </summary>
        private void prepararGrillaPendientes()
        {
            this.dgvPendientesImputar.AllowUserToOrderColumns = false;
            // The data source is released before the rows are cleared, because a data-bound
            // DataGridView throws if its Rows collection is cleared in code.
            this.dgvPendientesImputar.DataSource = null;
            this.dgvPendientesImputar.Rows.Clear();
            this.dgvPendientesImputar.Columns.Clear();
            this.dgvPendientesImputar.AutoGenerateColumns = false;
            this.dgvPendientesImputar.Font = new Font(dgvPendientesImputar.Font.FontFamily, 8);

            // The grid is rebound to a new table on every call, so rows from any earlier entity
            // are dropped. The columns follow the order the row values are passed in
            // LeerDatosEntidad.
            tablaPendientes = new DataTable();

            tablaPendientes.Columns.Add(new DataColumn(C_CARGAR_ID, typeof(Int32)));
            tablaPendientes.Columns.Add(new DataColumn(C_CARGAR_FECHA, typeof(DateTime)));
            tablaPendientes.Columns.Add(new DataColumn(C_CARGAR_TIPO_DOCUM, typeof(String)));
            tablaPendientes.Columns.Add(new DataColumn(C_CARGAR_LETRA, typeof(String)));
            tablaPendientes.Columns.Add(new DataColumn(C_CARGAR_NUMEROS, typeof(String)));
            tablaPendientes.Columns.Add(new DataColumn(C_CARGAR_TOTAL, typeof(Decimal)));
            tablaPendientes.Columns.Add(new DataColumn(C_CARGAR_PENDIENTE, typeof(Decimal)));
            tablaPendientes.Columns.Add(new DataColumn(C_CARGAR_SELECCIONADO, typeof(Decimal)));
            dgvPendientesImputar.DataSource = tablaPendientes;

            // Turning auto-generation on after binding makes the grid create its columns from the
            // table. Each column is named after its DataColumn, which lets the switch below match
            // them against the C_CARGAR_ constants.
            dgvPendientesImputar.AutoGenerateColumns = true;

            foreach (DataGridViewColumn col in dgvPendientesImputar.Columns)
            {
                string c = col.Name;

                switch (c)
                {
                    case C_CARGAR_ID:
                        // The ID column stays in the table so code can reach the document's Id,
                        // but it is not shown.
                        col.Visible = false;
                        break;

                    case C_CARGAR_FECHA:
                        col.HeaderText = Encabezados._Fecha;
                        col.FillWeight = 19;
                        // Dates show as day/month/year, for example 05/03/2024.
                        col.DefaultCellStyle.Format = "dd/MM/yyyy";
                        break;

                    case C_CARGAR_TIPO_DOCUM:
                        col.HeaderText = "Tipo";
                        col.FillWeight = 16;
                        break;

                    case C_CARGAR_LETRA:
                        col.HeaderText = "Letra";
                        col.FillWeight = 16;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
                        break;

                    case C_CARGAR_NUMEROS:
                        col.HeaderText = "Comprob";
                        col.FillWeight = 28;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
                        break;

                    case C_CARGAR_TOTAL:
                        col.HeaderText = Encabezados._Original;
                        col.FillWeight = 24;
                        col.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                        break;

                    case C_CARGAR_PENDIENTE:
                        col.HeaderText = Encabezados._Pendiente;
                        col.FillWeight = 24;
                        col.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                        break;

                    case C_CARGAR_SELECCIONADO:
                        col.HeaderText = "Imputar";
                        col.FillWeight = 24;
                        col.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                        break;

                }

                // Fill mode splits the width by FillWeight among the visible columns. Those
                // weights add up to 151, so Comprob (28) gets about 18.5% and each amount column
                // (24) about 15.9%.
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
        }

        /// <summary>
        /// Lee los datos del recibo modificado
        /// </summary>
        private void LeerDatosEntidad()
        {
            // Entidad del recibo
            txtCodCliente.Text = NuevoRecibo.Entidad.Codigo;
            txtCUIT.Text = Utils.FormatearCUIT(NuevoRecibo.Entidad.Cuit);
            txtRSocial.Text = NuevoRecibo.Entidad.Rsocial;
            // Precargo los datos del cliente en los datos del pago de cta cte
            SaldoAnterior = SaldoNuevo = NuevoRecibo.Entidad.Saldo;

            prepararGrillaPendientes();

            // DOCS PENDIENTES: Cargo documentos pendientes segun los pendientes del recibo
            List<Documento.TipoDocum> tiposDocumIncluir = new List<Documento.TipoDocum>();
            tiposDocumIncluir.Add(Documento.TipoDocum.Factura);
            tiposDocumIncluir.Add(Documento.TipoDocum.Factura);
            tiposDocumIncluir.Add(Documento.TipoDocum.NotaDebito);
            tiposDocumIncluir.Add(Documento.TipoDocum.RNC);
            tiposDocumIncluir.Add(Documento.TipoDocum.RNCCRED);

            tiposDocumIncluir.Add(Documento.TipoDocum.RNCSINF);
            tiposDocumIncluir.Add(Documento.TipoDocum.RNCSINFCRED);

            tiposDocumIncluir.Add(Documento.TipoDocum.COBRO_ACC); //CU-1763
            tiposDocumIncluir.Add(Documento.TipoDocum.DEVOL_ACC);

            // Asks for the pending documents of this receipt's entity, limited to the document
            // types listed above, all emission types and the Normal regime.
            List<Documento> pendientes = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.DOCUMENTOS_PENDIENTES, NuevoRecibo.Entidad.Id, null, null, tiposDocumIncluir, 0,
                                                          ModoDisco, PtoVtaPred, PuntoVenta.TipoEmision.Todos,
                                                          false, false, false, false, null, false, Documento.RegimenDocumento.Normal, false,0, UsuarioLogueado);

            if (pendientes.Count > 0)
            {

                foreach (Documento p in pendientes)
                {
                    // The values follow the table's column order. The Imputar amount starts at 0
                    // for every document, so nothing is applied until a payment is imputed.
                    tablaPendientes.Rows.Add(p.Id, p.Fecha, p.Tipo_docum_desc, p.Letra, p.Impreso_formateado, p.Total, p.Pendiente, 0);
                }

                // Rows are only deselected when some were loaded. An empty result leaves the grid
                // with no rows.
                deseleccionarRowsPendientesImputar();
            }


            // Runs even when there are no pending documents, so imputation always reflects the
            // payments currently on the receipt.
            ImputarPagos(); // Imputa los pagos seleccionados
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            // All the work of adding a payment is done by AgregarPago.
            AgregarPago();
        }
        #endregion
    }
}
