/*
 * Sets up the recurring-service edit form. prepararFormulario hooks focus handlers on the save
 * button, calls CleanForm, lays out the detail grid and computes totals, in that order. The grid
 * layout gives each named column a fixed width and alignment, and makes Total read-only with the
 * configured number format and read-only colours. Small helpers start or cancel a grid edit,
 * keeping the editando flag and edit colours in step, and clear the first selected row. Each
 * helper swallows any exception.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using System.Net.Security;
using System.Drawing.Printing;
using BarcodeLib;
using System.ServiceProcess;
using System.IO.Ports;


namespace DeltaGestion.GUI
{
    public partial class frmAgregarEditarServicioRecurrente2 : FormEx
    {
        private void prepararGrillaDetalles()
        {
            #region Propiedades de columnas
            dgvServicio.AllowUserToAddRows = true;
            dgvServicio.AllowUserToDeleteRows = true;
            dgvServicio.AllowUserToResizeRows = false;
            dgvServicio.AllowUserToOrderColumns = false;
            dgvServicio.AllowUserToResizeColumns = false;
            // ColumnHeader sizing only reaches columns left at NotSet; each column below sets
            // None, so its explicit Width is kept.
            dgvServicio.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.ColumnHeader;

            // Prepara columnas Tildada
            dgvServicio.Columns["Tildada"].Width = 10;
            dgvServicio.Columns["Tildada"].HeaderText = " ";
            dgvServicio.Columns["Tildada"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

            // Columns are looked up by name, so the grid must already hold these columns when this
            // runs; a missing name makes the indexer return null and the property access throw.
            dgvServicio.Columns["Codigo_Articulo"].Width = 110;
            dgvServicio.Columns["Codigo_Articulo"].HeaderText = "Codigo_Articulo";
            dgvServicio.Columns["Codigo_Articulo"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

            dgvServicio.Columns["Detalle_Linea"].Width = 150;
            dgvServicio.Columns["Detalle_Linea"].HeaderText = "Detalle_Linea";
            dgvServicio.Columns["Detalle_Linea"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

            dgvServicio.Columns["Cantidad"].Width = 110;
            dgvServicio.Columns["Cantidad"].HeaderText = "Cantidad";
            dgvServicio.Columns["Cantidad"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgvServicio.Columns["Cantidad"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            dgvServicio.Columns["Precio_Neto"].Width = 100;
            dgvServicio.Columns["Precio_Neto"].HeaderText = "Precio_Neto";
            dgvServicio.Columns["Precio_Neto"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvServicio.Columns["Precio_Neto"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

            dgvServicio.Columns["Descuento"].Width = 80;
            dgvServicio.Columns["Descuento"].HeaderText = "Descuento";
            dgvServicio.Columns["Descuento"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvServicio.Columns["Descuento"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

            dgvServicio.Columns["Total"].Width = 80;
            dgvServicio.Columns["Total"].HeaderText = "Total";
            // Only Total gets the company numeric format; the other numeric columns show their raw
            // values.
            dgvServicio.Columns["Total"].DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
            dgvServicio.Columns["Total"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvServicio.Columns["Total"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            // Total is read-only and drawn in the read-only colours set just below, marking it as
            // a derived value.
            dgvServicio.Columns["Total"].ReadOnly = true;
            dgvServicio.Columns["Total"].DefaultCellStyle.BackColor = Configuracion.gridColorLectura;
            dgvServicio.Columns["Total"].DefaultCellStyle.ForeColor = Configuracion.gridLetraLectura;


            dgvServicio.SelectionMode = DataGridViewSelectionMode.CellSelect;


            #endregion

        }

        #region Constructor
        void prepararFormulario()
        {
            btnGuardar.GotFocus += new EventHandler(btnGrabarDocumento_GotFocus);
            btnGuardar.LostFocus += new EventHandler(btnGrabarDocumento_LostFocus);

            CleanForm(this, true);

            btnGuardar.GotFocus += new EventHandler(btnGrabarDocumento_GotFocus);
            btnGuardar.LostFocus += new EventHandler(btnGrabarDocumento_LostFocus);

            // The grid must be laid out before calcularTotales runs.
            this.prepararGrillaDetalles();


            calcularTotales();
        }

        #endregion prepararForm


        #region btnCancelar
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion btnCancelar

        #region Metodos
   
        private void comenzarEdicion()
        {
            try
            {
                // The flag is set before BeginEdit, so it stays true even if BeginEdit throws; the
                // empty catch then hides the error and the edit colours are not applied.
                editando = true;
                // Passing true asks the grid to select all of the current cell's content when
                // editing begins.
                dgvServicio.BeginEdit(true);

                this.coloresEdicion(true);
            }
            catch
            {
            }
        }

        private void cancelarEdicion()
        {
            try
            {
                // The flag is cleared before CancelEdit, so it is false even if the cancel throws.
                editando = false;
                dgvServicio.CancelEdit();
                this.coloresEdicion(false);
            }
            catch
            {
            }
        }

        private void deseleccionarItems()
        {
            try
            {
                if (this.dgvServicio.SelectedRows.Count > 0)
                {
                    // Only the first entry of SelectedRows is deselected; any other selected rows
                    // stay selected.
                    this.dgvServicio.Rows[this.dgvServicio.SelectedRows[0].Index].Selected = false;
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
