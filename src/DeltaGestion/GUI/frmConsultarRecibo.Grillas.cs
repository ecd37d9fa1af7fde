/*
 * Sets up and fills a read-only view of one receipt: a grid of the documents imputed to it, the
 * customer fields and the receipt's imputed and unimputed totals. formatearGrillaImputados builds
 * the DataTable tablaPendientes and binds it to dgvDocumentosImputados, so it must run before
 * LeerDatosRecibo, which appends one row per imputed document to that table. Clicks on an empty
 * area of either grid, or leaving it, clear the selection. For the imputed grid, that also shrinks
 * the unimputed-balance column when a vertical scroll bar shows. F2 and the add and Imputar
 * buttons all end in imputar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
  public partial class frmConsultarRecibo : FormEx
  {
    private void formatearGrillaImputados()
    {
      Utils.FormatearGrilla(this.dgvDocumentosImputados, DataGridViewSelectionMode.FullRowSelect);
      this.dgvDocumentosImputados.MultiSelect = true;
      this.dgvDocumentosImputados.ReadOnly = false;
      this.dgvDocumentosImputados.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
      this.dgvDocumentosImputados.AllowUserToAddRows = false;
      this.dgvDocumentosImputados.AllowUserToDeleteRows = true;
      // A fresh table replaces any earlier one, so rows loaded before this call are dropped from
      // the grid.
      this.tablaPendientes = new DataTable();
      this.tablaPendientes.Columns.Add("Id", typeof (long));
      this.tablaPendientes.Columns.Add("Fecha", typeof (string));
      this.tablaPendientes.Columns.Add("Tipo", typeof (string));
      this.tablaPendientes.Columns.Add("Letra", typeof (string));
      this.tablaPendientes.Columns.Add("N.Impreso", typeof (string));
      this.tablaPendientes.Columns.Add("Total", typeof (decimal));
      this.tablaPendientes.Columns.Add("Saldo sin Imputar", typeof (decimal));
      this.tablaPendientes.Columns.Add("Saldo Imputado", typeof (decimal));
      // Binding creates one grid column per table column, named after it, which is what the switch
      // below matches on.
      this.dgvDocumentosImputados.DataSource = this.tablaPendientes;
      this.dgvDocumentosImputados.ReadOnly = false;
      this.dgvDocumentosImputados.AllowUserToAddRows = false;
      Font font = new Font(this.dgvDocumentosImputados.DefaultCellStyle.Font.FontFamily, this.dgvDocumentosImputados.DefaultCellStyle.Font.Size, GraphicsUnit.Point);
      // Column 0 is Id; the default branch below hides it too, so these two lines only fix its
      // font early.
      this.dgvDocumentosImputados.Columns[0].Visible = false;
      this.dgvDocumentosImputados.Columns[0].DefaultCellStyle.Font = font;
      foreach (DataGridViewColumn column in this.dgvDocumentosImputados.Columns)
      {
        // Only "Saldo Imputado" stays editable; any column not listed, including Id and "Letra",
        // falls to default and is hidden, so the letter is loaded but not shown.
        switch (column.Name)
        {
          case "Tipo":
            column.ReadOnly = true;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            break;
          case "N.Impreso":
            column.ReadOnly = true;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            break;
          case "Fecha":
            column.ReadOnly = true;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // The Fecha width comes from the cached grid-column configuration, looked up by key
            // and converted from text to int.
            column.Width = Conversor.StringToInt(ObtenerDatoPorClave(Cache.ConfiguracionColumnasGrillas.View, 24906));
            break;
          case "Total":
            column.ReadOnly = true;
            column.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            break;
          case "Saldo Imputado":
            column.ReadOnly = false;
            column.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            break;
          case "Saldo sin Imputar":
            column.ReadOnly = true;
            column.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            break;
          default:
            column.Visible = false;
            break;
        }
        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
        column.DefaultCellStyle.Font = font;
      }
    }

    /// <summary>
    /// Needs ReciboConsultado set and tablaPendientes built, since rows are added to that table
    /// without a null check.
    /// </summary>
    private void LeerDatosRecibo()
    {
      // The CUIT box is filled only when the entity has a positive Id; otherwise it keeps whatever
      // text it had.
      if (ReciboConsultado.Entidad.Id > 0L)
      {
        this.txtCUIT.Text = this.ReciboConsultado.Entidad.Cuit.ToString();
      }
      this.txtRSocial.Text = Utils.FormatearRSocial(this.ReciboConsultado.Entidad.Rsocial, 50, false);
      this.dtpFecha.Value = this.ReciboConsultado.Fecha;
      this.txtImpresoManual.Text = this.ReciboConsultado.Impreso_formateado;
      this.Text = this.ReciboConsultado.Tipo_docum_desc + " - " + this.ReciboConsultado.Letra + " - " + this.ReciboConsultado.Impreso_formateado;
      // A null or empty list leaves the table as it is; because rows are appended, calling this
      // twice lists each document twice.
      List<Documento> documentosImputados = DocumentoNegocio.CargarDocumentosImputadosPorRecibo(this.ReciboConsultado);
      if (documentosImputados != null && documentosImputados.Count > 0)
      {
        foreach (Documento documento in documentosImputados)
          this.tablaPendientes.Rows.Add(new object[8]
          {
            documento.Id,
            documento.Fecha,
            documento.Tipo_docum_desc,
            documento.Letra,
            documento.Impreso_formateado,
            documento.Total,
            documento.Pendiente,
            documento.Monto_imputado_por_padre
          });
      }
      // Imputed is total minus pending: a total of 1000 with 250 pending shows 750 imputed and 250
      // still to impute.
      this.SaldoImputado = this.ReciboConsultado.Total - this.ReciboConsultado.Pendiente;
      this.SaldoPorImputar = this.ReciboConsultado.Pendiente;
      this.ReciboConsultado.Total = this.ReciboConsultado.Total;
      this.txtSinImputar.Text = this.SaldoPorImputar.ToString(Configuracion.FormatoNumericoEmpresa);
      this.txtImputado.Text = this.SaldoImputado.ToString(Configuracion.FormatoNumericoEmpresa);
      this.txtTotalRecibo.Text = this.ReciboConsultado.Total.ToString(Configuracion.FormatoNumericoEmpresa);
    }

    /// <summary>
    /// Clears only the first selected row, so with several rows selected the others stay selected.
    /// </summary>
    private void deseleccionarRowsPagos()
    {
      if (this.dgvPagos != null && this.dgvPagos.SelectedRows.Count > 0)
        this.dgvPagos.SelectedRows[0].Selected = false;
    }

    /// <summary>
    /// Null until the scroll bar is first seen visible; afterwards it keeps the column's width from
    /// before the first shrink.
    /// </summary>
    private int? anchoSaldoSinImputarOriginal;

    private void deseleccionarRowsDocumentosImputados()
    {
      if (this.dgvDocumentosImputados != null && this.dgvDocumentosImputados.SelectedRows.Count > 0)
        this.dgvDocumentosImputados.SelectedRows[0].Selected = false;
      // The scroll bar is found among the grid's child controls; when it is missing or hidden the
      // method returns and the column keeps its current width.
      VScrollBar scrollBar = this.dgvDocumentosImputados.Controls.OfType<VScrollBar>().FirstOrDefault<VScrollBar>();
      if (scrollBar == null || !scrollBar.Visible)
        return;
      DataGridViewColumn column = this.dgvDocumentosImputados.Columns["Saldo sin Imputar"];
      // While the scroll bar is visible, "Saldo sin Imputar" loses the bar's width once. For
      // example, a 120 px column with a 17 px bar becomes 103 px, however often this runs.
      if (this.anchoSaldoSinImputarOriginal == null)
        this.anchoSaldoSinImputarOriginal = column.Width;
      column.Width = this.anchoSaldoSinImputarOriginal.Value - scrollBar.Width;
    }

    private void dgvPagos_MouseClick(object sender, MouseEventArgs e)
    {
      // A hit type of None means the click landed outside any cell or header; clicks on cells keep
      // their normal selection behaviour.
      if (this.dgvPagos.HitTest(e.X, e.Y).Type != DataGridViewHitTestType.None)
        return;
      this.deseleccionarRowsPagos();
    }

    /// <summary>
    /// Handled at form level, so F2 works whichever control has focus; returning true stops the key
    /// from going further, and every other key goes to the base handling.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      if (keyData != Keys.F2)
        return base.ProcessCmdKey(ref msg, keyData);
      // Nulls are passed because the handler reads neither sender nor event args.
      this.btnAdd_Click(null, null);
      return true;
    }

    private void dgvPendientesImputar_MouseClick(object sender, MouseEventArgs e)
    {
      if (this.dgvDocumentosImputados.HitTest(e.X, e.Y).Type != DataGridViewHitTestType.None)
        return;
      this.deseleccionarRowsDocumentosImputados();
    }

    /// <summary>
    /// Shows the imputed grid's column measurements as text from Utils in a message box.
    /// </summary>
    private void btnColumnsWidth_Click(object sender, EventArgs e)
    {
      this.dgvDocumentosImputados.ReadOnly = false;
      MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(this.dgvDocumentosImputados.Columns));
    }

    /// <summary>
    /// Leaving the grid runs the same deselection and scroll-bar width check as an empty-area
    /// click.
    /// </summary>
    private void dgvPendientesImputar_Leave(object sender, EventArgs e)
    {
      this.deseleccionarRowsDocumentosImputados();
    }

    private void dgvPagos_Leave(object sender, EventArgs e)
    {
      this.deseleccionarRowsPagos();
    }

    private void btnImputar_Click(object sender, EventArgs e)
    {
      this.imputar();
    }

    // F2 adds an imputation, as the Imputar button does.
    private void btnAdd_Click(object sender, EventArgs e)
    {
      this.imputar();
    }
  }
}
