/*
 * Fills the receipt form with the chosen customer's details and a grid of that customer's
 * current-account documents against which the payment can be applied. LeerDatosEntidad copies
 * code, CUIT, name and balance into the form, rebuilds the grid through prepararGrillaPendientes,
 * loads the documents into the shared tablaPendientes table, clears the grid selection and then
 * calls ImputarPagos. prepararGrillaPendientes must run before any rows are added, because it
 * replaces tablaPendientes with a new empty table. The add button hands off to AgregarPago.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoRecibo : FormEx
    {

        private void prepararGrillaPendientes()
        {
            // Unbinding and clearing rows and columns first keeps columns from an earlier call
            // from staying next to the ones generated from the new table.
            dgvPendientesImputar.DataSource = null;
            dgvPendientesImputar.Rows.Clear();
            dgvPendientesImputar.Columns.Clear();
            dgvPendientesImputar.ColumnHeadersVisible = true;

            dgvPendientesImputar.Font = new Font(dgvPendientesImputar.Font.FontFamily, 8);


            // A new table is built on each call, and its columns take the Documento names so the
            // grid's generated columns carry the same names that the loop below matches on.
            tablaPendientes = new DataTable();
            tablaPendientes.Columns.Add(Documento.NRODOCUM, typeof(int));
            tablaPendientes.Columns.Add(Documento.FECHA, typeof(DateTime));
            tablaPendientes.Columns.Add(Documento.TIPO_DOCUM_DESC, typeof(string));
            tablaPendientes.Columns.Add(Documento.LETRA, typeof(string));
            tablaPendientes.Columns.Add(Documento.IMPRESO_FORMATEADO, typeof(string));
            tablaPendientes.Columns.Add(Documento.TOTAL, typeof(Decimal));
            tablaPendientes.Columns.Add(Documento.PENDIENTE, typeof(Decimal));
            // Holds the amount applied to each document; LeerDatosEntidad starts it at 0 for every
            // row, and the grid shows it as "A Cancelar".
            tablaPendientes.Columns.Add("Imputado", typeof(Decimal));

            // Binding makes the grid generate one column per table column, in the order added
            // above.
            dgvPendientesImputar.DataSource = tablaPendientes; 
            
            dgvPendientesImputar.ColumnHeadersVisible = true;

            Font fuente = new Font(dgvPendientesImputar.Font.FontFamily, 11, GraphicsUnit.Pixel);
            dgvPendientesImputar.ColumnHeadersDefaultCellStyle.Font = fuente;

            // Styles each generated column by name; a column whose name matches none of the cases
            // still gets the auto-size mode and font set after the name checks.
            foreach (DataGridViewColumn col in dgvPendientesImputar.Columns)
            {
                String name = col.Name;

                if (name != null)
                {
                    if (name == Documento.NRODOCUM)
                    {
                        // This column holds the document's Id, not a printed number, so it is kept
                        // hidden from the user.
                        col.Visible = false;
                    }
                    else if (name == Documento.FECHA)
                    {
                        col.Width = 50;
                    }
                    else if (name == Documento.TIPO_DOCUM_DESC)
                    {
                        col.Width = 50;
                    }
                    else if (name == Documento.LETRA)
                    {
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        col.Width = 50;
                    }
                    else if (name == Documento.IMPRESO_FORMATEADO)
                    {
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        col.Width = 50;
                    }
                    else if (name == Documento.TOTAL)
                    {
                        col.Width = 50;
                        col.HeaderText = "Total";
                        col.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    else if (name == Documento.PENDIENTE)
                    {
                        col.Width = 50;
                        col.HeaderText = "Pendiente";
                        col.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    else if (name == "Imputado")
                    {
                        col.Width = 50;
                        col.HeaderText = "A Cancelar";
                        col.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                }

                // With AllCells the grid sizes each column to its content, so the fixed widths of
                // 50 set above give way to that.
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                col.DefaultCellStyle.Font = fuente;

            }

        }



        private void LeerDatosEntidad()
        {
            txtCodCliente.Text = NuevoRecibo.Entidad.Codigo;


            long cuit = NuevoRecibo.Entidad.Cuit;
            txtCUIT.Text = cuit.ToString();
           

            txtRSocial.Text=NuevoRecibo.Entidad.Rsocial;

            // Both balances start at the customer's current balance because no payment has been
            // applied yet.
            SaldoAnterior = SaldoNuevo = NuevoRecibo.Entidad.Saldo;
            

            prepararGrillaPendientes();

            


            // Only debit notes, invoices and receipts are wanted, but the loading call takes the
            // types to leave out, so this list is turned into its complement.
            List<Documento.TipoDocum> Lista_tipos_docs_ventas = new List<Documento.TipoDocum>();
            Lista_tipos_docs_ventas.Add(Documento.TipoDocum.NotaDebito);
            Lista_tipos_docs_ventas.Add(Documento.TipoDocum.Factura);
            Lista_tipos_docs_ventas.Add(Documento.TipoDocum.Recibo);

            List<Documento> documentos = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.CUENTA_CORRIENTE_CLIENTE, NuevoRecibo.Entidad.Id, null, null, DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(Lista_tipos_docs_ventas), 0.0M, true, 0 /* no filtra por puntoventa */, PuntoVenta.TipoEmision.SinEspecificar, false, false, false, false, null, false, Documento.RegimenDocumento.Normal, false, 0, String.Empty);

            if (documentos.Count > 0)
            {
                foreach (Documento doc in documentos)
                {

                    // Values follow the table's column order; doc.Id fills the hidden first column
                    // and the applied amount starts at 0.0M.
                    tablaPendientes.Rows.Add(
                            doc.Id,
                            doc.Fecha,
                            doc.Tipo_docum_desc,
                            doc.Letra,
                            doc.Impreso_formateado,
                            doc.Total,
                            doc.Pendiente,
                            0.0M
                            );
                    
                }


                // Clears the selection left after the rows are added, so no document looks chosen
                // before the user picks one.
                deseleccionarRowsPendientesImputar();
                
            }


            // Runs even when the customer has no pending documents, so the payment distribution is
            // recalculated on an empty grid too.
            ImputarPagos();
                
        }

       

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            // All the work of adding a payment line is done in AgregarPago.
            AgregarPago();
        }


    }
}
