/*
 * Fills the payment-order form from the selected entity and rebuilds the grid of documents pending
 * payment. LeerDatosEntidad copies the entity's code, CUIT, name and balance into the form. It
 * then calls prepararGrillaPendientes to create a fresh tablaPendientes and its columns, so no
 * earlier rows survive, and loads only purchase invoices into it with Importe set to 0. Finally it
 * shows the IIBB withholding rate in lblRetenciones and calls ImputarPagos.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

#endregion

namespace DeltaGestion.GUI
{
    public partial class frmNuevaOrdenDePago : FormEx
    {
        private void prepararGrillaPendientes()
        {
            // Unbind the grid before clearing, since Rows.Clear cannot be called on a data-bound
            // DataGridView.
            dgvPendientesImputar.DataSource = null;
            dgvPendientesImputar.Rows.Clear();
            dgvPendientesImputar.Columns.Clear();
            // With auto-generation on, binding the table creates one grid column per DataTable
            // column, named after it, and the switch below depends on those names.
            dgvPendientesImputar.AutoGenerateColumns = true;
            dgvPendientesImputar.Font = new Font(dgvPendientesImputar.Font.FontFamily, 9);

            #region Armo el data table de pendientes

            tablaPendientes = new DataTable();

            tablaPendientes.Columns.Add("Id", typeof(int));
            tablaPendientes.Columns.Add("Fecha", typeof(DateTime));
            tablaPendientes.Columns.Add("Tipo", typeof(string));
            tablaPendientes.Columns.Add("Letra", typeof(string));
            tablaPendientes.Columns.Add("Nro", typeof(string));
            tablaPendientes.Columns.Add("Total", typeof(decimal));
            tablaPendientes.Columns.Add("Saldo", typeof(decimal));
            tablaPendientes.Columns.Add("Importe", typeof(decimal));
            tablaPendientes.Columns.Add("Subtotal_Neto", typeof(decimal));

            dgvPendientesImputar.DataSource = tablaPendientes;

            #endregion

            // Turned off after binding so that a later rebind does not add columns on top of the
            // configured ones.
            dgvPendientesImputar.AutoGenerateColumns = false;

            Font fuente = new Font(dgvPendientesImputar.Font.FontFamily, 9, GraphicsUnit.Point);
            dgvPendientesImputar.DefaultCellStyle.Font = fuente;

            // Id and Subtotal_Neto stay in the table for code to read but are hidden. A column not
            // matched here keeps its default header and width.
            foreach (DataGridViewColumn column in dgvPendientesImputar.Columns)
            {
                switch (column.Name)
                {
                    case "Id":
                    case "Subtotal_Neto":
                        column.Visible = false;
                        break;
                    case "Fecha":
                        column.HeaderText = "Fecha";
                        column.DefaultCellStyle.Format = "dd/MM/yyyy";
                        column.Width = 70;
                        break;
                    case "Tipo":
                        column.HeaderText = "Tipo";
                        column.Width = 100;
                        break;
                    case "Letra":
                        column.HeaderText = "Letra";
                        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        column.Width = 35;
                        break;
                    case "Nro":
                        column.HeaderText = "Nro. Cbte.";
                        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        column.Width = 70;
                        break;
                    case "Total":
                        column.HeaderText = "Total";
                        column.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        column.Width = 90;
                        break;
                    case "Saldo":
                        column.HeaderText = "Saldo";
                        column.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        column.Width = 90;
                        break;
                    case "Importe":
                        column.HeaderText = "Importe";
                        column.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        column.Width = 90;
                        break;
                }

                // Auto-sizing is disabled on every column so the fixed widths set above take
                // effect.
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                column.DefaultCellStyle.Font = fuente;
            }
        }

        private void LeerDatosEntidad()
        {
            txtCodEntidad.Text = NuevaOrdenPago.Entidad.Codigo;
            txtCUIT.Text = NuevaOrdenPago.Entidad.Cuit.ToString();
            txtRSocial.Text = NuevaOrdenPago.Entidad.Rsocial;
            // SaldoNuevo keeps the entity balance as is, and SaldoAnterior becomes its negation.
            // For example, a balance of 1500 gives SaldoNuevo 1500 and SaldoAnterior -1500.
            SaldoAnterior = SaldoNuevo = NuevaOrdenPago.Entidad.Saldo;
            SaldoAnterior *= -1; // revierte saldo

            // The grid is rebuilt before rows are loaded, so switching entities replaces the table
            // instead of appending to it.
            prepararGrillaPendientes();

            // Only purchase invoices can receive payments; every other document type is
            // turned into the omitted list passed to the query.
            List<Documento.TipoDocum> _tiposDocumAceptadosPagos = new List<Documento.TipoDocum>
            {
                Documento.TipoDocum.FacturaCompra
            };

            // The accepted-types list is converted to the list of omitted types that the query
            // expects.
            List<Documento> _documentosEmitidosPendientes = DocumentoNegocio.CargarDocumentos(
                                        DocumentoNegocio.Cargar.POR_ENTIDAD,
                                        NuevaOrdenPago.Entidad.Id,
                                        null, null,
                                        DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(_tiposDocumAceptadosPagos),
                                        0);

            if (_documentosEmitidosPendientes.Count > 0)
            {
                foreach (Documento d in _documentosEmitidosPendientes)
                {
                    // Values must follow the column order defined in prepararGrillaPendientes.
                    // Saldo is filled from the document's pending amount, and Importe starts at 0
                    // until amounts are allocated.
                    tablaPendientes.Rows.Add(d.Id, d.Fecha, d.Tipo_docum_desc, d.Letra, d.Impreso_formateado, d.Total, d.Pendiente, 0, d.Subtotal_neto);
                }
                // Selection is cleared only when rows were added.
                deseleccionarRowsPendientesImputar();
            }

            // The label is emptied and then appended to, one line per withholding.
            lblRetenciones.Text = string.Empty;
            lblRetenciones.Visible = true;

            RevisarAlicuotaIIBB();

            // A zero rate adds no line. Otherwise the rate is printed with two decimals, so 3.5
            // shows as "IIBB BSAS: 3.50%".
            if (alicuota_retencion_iibb_bsas != 0)
            {
                lblRetenciones.Text = lblRetenciones.Text + "IIBB BSAS: " + alicuota_retencion_iibb_bsas.ToString("0.00") + "%\n";
            }

            // Runs last, after the table holds the pending documents and the IIBB rate has been
            // checked.
            ImputarPagos();
        }
    }
}
