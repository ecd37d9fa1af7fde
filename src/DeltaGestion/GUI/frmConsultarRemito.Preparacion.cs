/*
 * Shows a stored delivery document (RemitoConsultado) in a read-only form and handles keys, clicks
 * and printing for it. prepararFormulario clears the form, binds the fiscal-condition,
 * sale-condition, province and country combos, and then configures the detail grid.
 * LeerDatosEntidad copies the customer entity into those controls. It selects combo entries by
 * value, so the combos must already be bound. ProcessCmdKey decides which keys reach the default
 * form handling, and the two button handlers rebuild the document for on-screen display or
 * printing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmConsultarRemito : FormEx
    {
        #region Punto 1)

        #region Función prepararGrilla
        /// <summary>
        /// Makes the grid read-only, single-select and unsortable, with no row headers and no user
        /// resizing. The Description column takes whatever width the other columns leave.
        /// </summary>
        private void prepararGrillaDetalles()
        {
            grillaPersonalizada_Generico(ref dgvDocumento);

            dgvDocumento.RowHeadersVisible = false;

            dgvDocumento.AllowUserToResizeColumns = false;
            dgvDocumento.AllowUserToResizeRows = false;

            dgvDocumento.ReadOnly = true;
            dgvDocumento.AutoGenerateColumns = false;
            dgvDocumento.AllowUserToAddRows = false;
            dgvDocumento.AllowUserToDeleteRows = false;
            dgvDocumento.MultiSelect = false;

            dgvDocumento.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            int anchoColumnas = dgvDocumento.Columns.GetColumnsWidth(DataGridViewElementStates.Visible);
            DataGridViewColumn columName_Copia = dgvDocumento.Columns[NameColDetPro_copia];
            DataGridViewColumn columCodigo = dgvDocumento.Columns[NameColDetPro_codigo];
            DataGridViewColumn columDescr = dgvDocumento.Columns[NameColDetPro_descripcion];
            DataGridViewColumn columPeso = dgvDocumento.Columns[NameColPeso_Unitario];
            DataGridViewColumn columBulto = dgvDocumento.Columns[NameColCodigoBarra_Bulto];

            foreach (DataGridViewColumn column in dgvDocumento.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            columName_Copia.Width = nudCopia.Width;
            columCodigo.Width = txtProductoCod.Width;
            // Description gets the remainder. Example: total 800, Copies 60, Code 100, Weight 80,
            // Package 120 gives Description 440.
            columDescr.Width = anchoColumnas - columName_Copia.Width - columCodigo.Width - columPeso.Width - columBulto.Width;
            columName_Copia.Width = nudCopia.Width;

            columName_Copia.HeaderText = "Cópias";

            // The company numeric format goes on Weight and Description only when columnasDbaFila
            // is exactly 1.
            if (columnasDbaFila == 1)
            {
                columPeso.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                columDescr.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
            }

            // Setting the selection colours to the normal colours makes a selected cell look
            // unselected.
            dgvDocumento.DefaultCellStyle.SelectionBackColor = dgvDocumento.DefaultCellStyle.BackColor;
            dgvDocumento.DefaultCellStyle.SelectionForeColor = dgvDocumento.DefaultCellStyle.ForeColor;
            
            dgvDocumento.SelectionMode = DataGridViewSelectionMode.CellSelect;
        }
        #endregion Función prepararGrilla

        #region Función prepararFormulario
        private void prepararFormulario()
        {
            CleanForm(this, false);

            // ToList makes a new list, so removing its first entry leaves Configuracion's
            // collection unchanged. RemoveAt throws if the list is empty.
            List<KeyValuePair<SByte, String>> ListaCondicionesFiscales = Configuracion.InscripcionTributaria_AR.ToList<KeyValuePair<SByte, String>>();
            ListaCondicionesFiscales.RemoveAt(0);

            cmbCondicionFiscal.addAccessKeyForItems(ListaCondicionesFiscales);
            cmbCondicionFiscal.DisplayMember = NameValueMember;
            cmbCondicionFiscal.ValueMember = NameKeyMember;
            // Needs RemitoConsultado and its Entidad to be non-null at this point, because they
            // are read here without a check.
            cmbCondicionFiscal.SelectedValue = RemitoConsultado.Entidad.Tipo_inscripcion;

            cmbCondicionVenta.addAccessKeyForItems(DatosGenerales.condiciones_venta);
            cmbCondicionVenta.DisplayMember = CondicionVenta_name;
            cmbCondicionVenta.ValueMember = CondicionVenta_id;

            cmbProvincia.addAccessKeyForItems(DatosGenerales.provincias);
            cmbProvincia.DisplayMember = NameColProvincia_Razon_Social;
            cmbProvincia.ValueMember = NameColProvincia_id;
            // Reads the code of the province the combo currently selects. The cast needs a
            // selected item, so a null selection throws.
            txtCodProv.Text = ((Provincia)cmbProvincia.SelectedItem).Codigo;

            cmbPais.addAccessKeyForItems(DatosGenerales.paises);
            cmbPais.DisplayMember = NameColPais_Razon_Social;
            cmbPais.ValueMember = NameColPais_id;
            txtCodPais.Text = ((Pais)cmbPais.SelectedItem).Codigo;

            // The grid is configured last, after all combos are bound.
            prepararGrillaDetalles();
        }
        #endregion Función prepararFormulario

        #region Función deseleccionarItems
        /// <summary>
        /// Sets the Copies checkbox to true on every row, which marks all rows. The cast requires
        /// that column to hold checkbox cells.
        /// </summary>
        private void deseleccionarItems()
        {
            foreach (DataGridViewRow fila in dgvDocumento.Rows)
            {
                ((DataGridViewCheckBoxCell)fila.Cells[NameColDetPro_copia]).Value = true;
            }
        }
        #endregion Función deseleccionarItems

        #region Función procesarTeclasWM_KEYDOWN
        /// <summary>
        /// Applies only when the form has an MDI parent or a parent form; otherwise keys go
        /// straight to the base handler. A key is consumed (returns true) unless the current row
        /// has a code and either asignar_cantFila is false or the key matches none of the listed
        /// reconfigurable keys. Example: with asignar_cantFila true, pressing the Editar_CantProd
        /// key on a coded row is swallowed.
        /// </summary>
        protected override Boolean ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (this.MdiParent != null || this.ParentForm != null)
            {
                Boolean procesar_en_form;

                procesar_en_form = true;

                if (keyData == Keys.F12)
                {
                    // F12 is handled as F11, both in the comparisons below and when passed to the
                    // base handler.
                    keyData = Keys.F11;
                }
                // With no current row, procesar_en_form stays true and the key is swallowed.
                if (dgvDocumento.CurrentRow != null)
                {
                    if (dgvDocumento[NameColDetPro_codigo, dgvDocumento.CurrentRow.Index].Value != null &&
                       (!asignar_cantFila ||
                       (int)keyData != validar_cantidad_KeyData(dgvDocumento).KeyData &&
                        (int)keyData != KeyReconfigurables.Editar_CantProd.KeyData &&
                        (int)keyData != KeyReconfigurables.BonificacionProducto.KeyData &&
                        (int)keyData != KeyReconfigurables.Editar_PrecProd.KeyData &&
                        (int)keyData != KeyReconfigurables.Editar_DescMonProd.KeyData &&
                        (int)keyData != KeyReconfigurables.Editar_DescPorProd.KeyData))
                    {
                        procesar_en_form = false;
                    }
                }
                if (procesar_en_form)
                {
                    return true;
                }
                else
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }
            }
            else
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }
        #endregion Función procesarTeclasWM_KEYDOWN
        #endregion Punto 1)

        #region Punto 2)
        #region Función EscribirTotales
        private void EscribirTotales()
        {
            decimal peso = 0;

            // Weights are summed over the items only when VAT is not itemised (Iva_discriminado
            // false).
            if (!RemitoConsultado.Iva_discriminado)
            {
                peso = 0;
                foreach (DocumentoItem item in RemitoConsultado.Items)
                {
                    peso = peso + item.Peso;
                }
            }
        }
        #endregion Función EscribirTotales

        #region Función dgDocumento_MouseClick
        private void dgDocumento_MouseClick(object sender, MouseEventArgs e)
        {
            // A click anywhere whose hit test lands in column index 0 marks every row.
            if (dgvDocumento.HitTest(e.X, e.Y).ColumnIndex == 0)
            {
                deseleccionarItems();
            }
        }
        #endregion Función dgDocumento_MouseClick
        #endregion Punto 2)

        #region Punto 3)? (LA "Ñ")
        #region Función KeyDown_Cancelar_Teclas
        private void KeyDown_Cancelar_Teclas(object sender, KeyEventArgs e)
        {
            // Suppresses every key except Keys.Oem1. SuppressKeyPress also stops the KeyPress
            // event, so the character never reaches the control.
            if (e.KeyCode != Keys.Oem1)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
            }
        }
        #endregion Función KeyDown_Cancelar_Teclas
        #endregion Punto 3)?

        #region Punto 11)
        #region Función dgDocumento_CellFormatting
        private void dgDocumento_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }
        #endregion Función dgDocumento_CellFormatting
        #endregion Punto 11)

        #region Punto 23)
        #region Función LeerDatosEntidad
        private void LeerDatosEntidad()
        {
            if (RemitoConsultado.Entidad == null)
            {
                return;
            }

            // Entidad fields are copied to the controls as they are; null checks below only cover
            // the nested objects.
            txtCodCliente.Text = RemitoConsultado.Entidad.Codigo;

            // A CUIT of zero or less shows as an empty box.
            if (RemitoConsultado.Entidad.Cuit > 0)
            {
                txtCUIT.Text = RemitoConsultado.Entidad.Cuit.ToString();
            }
            else
            {
                txtCUIT.Text = String.Empty;
            }

            txtRSocial.Text = RemitoConsultado.Entidad.Rsocial;

            cmbCondicionFiscal.SelectedValue = RemitoConsultado.Entidad.Tipo_inscripcion;
            // An empty business name is replaced by SinDenominacion only for final consumers; any
            // other fiscal condition keeps it empty.
            if (String.IsNullOrEmpty(txtRSocial.Text))
            {
                if (RemitoConsultado.Entidad.Tipo_inscripcion == (sbyte)Configuracion._InscripcionTributariaID_AR.Consumidor_Final) // consumidor final
                {
                    txtRSocial.Text = SinDenominacion;
                }
            }

            txtDomicilio.Text = RemitoConsultado.Entidad.Domicilio;
            if (RemitoConsultado.Entidad.Localidad != null)
            {
               // Localidad is set as text, not selected by value, so a locality missing from the
               // list still shows.
               cmbLocalidad.Text = RemitoConsultado.Entidad.Localidad;
            }
            else
            {
               cmbLocalidad.Text = String.Empty;
            }

            if (RemitoConsultado.Entidad.Provincia != null)
            {
               txtCodProv.Text = RemitoConsultado.Entidad.Provincia.Codigo;
               cmbProvincia.SelectedValue = RemitoConsultado.Entidad.Provincia.Id;
            }
            else
            {
               // A missing province or country clears both the code box and the combo text.
               txtCodProv.Text = String.Empty;
               cmbProvincia.Text = String.Empty;
            }

            if (RemitoConsultado.Entidad.Pais != null)
            {
               txtCodPais.Text = RemitoConsultado.Entidad.Pais.Codigo;
               cmbPais.SelectedValue = RemitoConsultado.Entidad.Pais.Id;
            }
            else
            {
               txtCodPais.Text = String.Empty;
               cmbPais.Text = String.Empty;
            }

            // With no sale condition, the combo keeps whatever it showed before.
            if (RemitoConsultado.Entidad.Condicion_venta != null)
            {
               cmbCondicionVenta.SelectedValue = RemitoConsultado.Entidad.Condicion_venta.Id;
            }
        }
        #endregion Función LeerDatosEntidad

        #region Función dgvDocumento_DataError
        /// <summary>
        /// When this is attached as the grid's DataError handler, its empty body suppresses the
        /// grid's default error dialog.
        /// </summary>
        private void dgvDocumento_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }
        #endregion Función dgvDocumento_DataError
        #endregion Punto 23)

        private void btnFormatoTicket_Click(object sender, EventArgs e)
        {
            // Reloads the document by Id with fixed constructor flags instead of reusing
            // RemitoConsultado, then shows it on screen.
            Documento Remito = new Documento(RemitoConsultado.Id, true, true, false, true, false);

            DocumentoNegocio.ImprimirDocumentoEnPantalla(this, Remito, false);
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            Imprimir();
        }
    }
}
