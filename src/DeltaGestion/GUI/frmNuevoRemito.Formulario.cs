/*
 * Resets the document-entry form to a fresh Documento that keeps the previous type, point of sale
 * and stock flag, and binds its combo boxes to shared lists. It keeps the document's
 * IVA-discriminated flag in step with the entity and the chosen fiscal condition. Closing is
 * guarded by the cerrar_confirmado field, shared by CerrarFormulario and the FormClosing handler,
 * so grid rows trigger a confirmation prompt. The grid edit helpers toggle the editando flag and
 * the edit colours together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoRemito : FormEx
    {
        /// <summary>
        /// When discrimination is allowed, the entity's Iva_discriminado is copied onto the
        /// document; otherwise the document's flag is forced to false. A null NuevoRemito leaves
        /// everything untouched, and each write happens only when the value differs.
        /// </summary>
        private void ComprobarIVADiscriminado()
        {
            // comprobar IVA Discriminado
            if (NuevoRemito != null)
            {
                // The check gets whether any tax inscriptions are loaded plus the combo's display
                // text, not its selected value.
                if (DocumentoNegocio.puedoDiscriminarIVA(InscripcionesTributarias.Count > 0, cmbCondicionFiscal.Text))
                {
                    if (NuevoRemito.Entidad.Iva_discriminado)
                    {
                        if (!NuevoRemito.Iva_discriminado)
                        {
                            NuevoRemito.Iva_discriminado = true;
                        }
                    }
                    if (!NuevoRemito.Entidad.Iva_discriminado)
                    {
                        if (NuevoRemito.Iva_discriminado)
                        {
                            NuevoRemito.Iva_discriminado = false;
                        }
                    }
                }
                else
                {
                    if (NuevoRemito.Iva_discriminado)
                    {
                        NuevoRemito.Iva_discriminado = false;
                    }
                }
            }
        }

        private void prepararFormulario()
        {
            Configuracion.GrabarLogFacturador("Entrando en frmNuevoRemito.prepararFormulario()");

            // These handlers are detached first so that setting the checkbox and moving focus
            // during the reset do not run them; they are attached again near the end.
            btnGrabarDocumento.GotFocus -= new EventHandler(btnGrabarDocumento_GotFocus);
            btnGrabarDocumento.LostFocus -= new EventHandler(btnGrabarDocumento_LostFocus);
            chkA4Completa.CheckedChanged -= new EventHandler(chkA4Completa_CheckedChanged);

            // A point of sale with Id 0 falls back to the first entry of puntos_de_venta; if that
            // list is empty the Id stays 0.
            short punto_venta_id = NuevoRemito.Punto_venta.Id;
            if (punto_venta_id == 0)
            {
                if (puntos_de_venta.Count > 0)
                {
                    punto_venta_id = puntos_de_venta.First().Id;
                }
            }
            // Builds the new document from the old one's type, point of sale and Afecta_stock, so
            // NuevoRemito must already be non-null here.
            NuevoRemito = new Documento((Documento.TipoDocum)NuevoRemito.Tipo_docum, new PuntoVenta(punto_venta_id), NuevoRemito.Afecta_stock);
            NuevoRemito.Documentos_imputados = new List<Documento>();
            // The entity's discrimination flag is set before ComprobarIVADiscriminado, which
            // copies it onto the document.
            NuevoRemito.Entidad.SetearDiscriminacionIVA();
            ComprobarIVADiscriminado();

            CleanForm(this);

            chkA4Completa.Checked = Configuracion.FacturadorPresupuestoA4Completa;

            HabilitarComboCondicionFiscal();

            // HabilitarComboCondicionFiscal selects Consumidor_Final by default; this line then
            // replaces that choice with the entity's own inscription type.
            cmbCondicionFiscal.SelectedValue = NuevoRemito.Entidad.Tipo_inscripcion;

            cmbCondicionVenta.DataSource = DatosGenerales.condiciones_venta;
            cmbCondicionVenta.ValueMember = "Id";
            cmbCondicionVenta.DisplayMember = "Nombre";

            cmbProvincia.DataSource = DatosGenerales.provincias;
            cmbProvincia.ValueMember = "Id";
            cmbProvincia.DisplayMember = "Nombre";
            // The code box is filled from the item selected right after binding, so provincias
            // must hold at least one entry for this cast to yield a value; the same holds for
            // paises below.
            txtCodProv.Text = ((Provincia)cmbProvincia.SelectedItem).Codigo;

            cmbPais.DataSource = DatosGenerales.paises;
            cmbPais.ValueMember = "Id";
            cmbPais.DisplayMember = "Nombre";
            txtCodPais.Text = ((Pais)cmbPais.SelectedItem).Codigo;

            DatosGenerales.CargarTransportes();
            cmbTransporte.DataSource = DatosGenerales.transportes;
            // With an empty ValueMember, SelectedValue returns the bound transport object itself.
            cmbTransporte.ValueMember = "";
            cmbTransporte.DisplayMember = "Fantasia_social";

            btnGrabarDocumento.GotFocus += new EventHandler(btnGrabarDocumento_GotFocus);
            btnGrabarDocumento.LostFocus += new EventHandler(btnGrabarDocumento_LostFocus);

            Configuracion.GrabarLogFacturador("Saliendo en frmNuevoRemito.prepararFormulario()");

            chkA4Completa.CheckedChanged += new EventHandler(chkA4Completa_CheckedChanged);

            cmbTransporte.Font = cmbCondicionFiscal.Font;

            prepararGrillaDetalles();

            // Totals are recalculated for the empty grid of the fresh document.
            calcularTotales(string.Empty);
            txtCodCliente.Focus();
        }

        private void HabilitarComboCondicionFiscal()
        {
            cmbCondicionFiscal.DataSource = InscripcionesTributarias;
            cmbCondicionFiscal.ValueMember = "Key";
            cmbCondicionFiscal.DisplayMember = "Value";
            cmbCondicionFiscal.DropDownStyle = ComboBoxStyle.DropDownList;

            // Cast to sbyte so the value matches the type of the list's Key values.
            cmbCondicionFiscal.SelectedValue = (sbyte)Configuracion._InscripcionTributariaID_AR.Consumidor_Final;
        }

        /// <summary>
        /// Binds only the inscription matching tipo_inscripcion and selects it; that key must exist
        /// in InscripcionesTributarias, or index 0 has nothing to select.
        /// </summary>
        private void DeshabilitarComboCondicionFiscal(sbyte tipo_inscripcion)
        {
            cmbCondicionFiscal.DropDownStyle = ComboBoxStyle.DropDown;
            cmbCondicionFiscal.DataSource = InscripcionesTributarias.Where(t => t.Key == tipo_inscripcion).ToList();
            cmbCondicionFiscal.SelectedIndex = 0;
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            CerrarFormulario();
        }

        /// <summary>
        /// Asks only if the grid has rows or preguntarSiempre is set. On Yes, sinReset or
        /// preguntarSiempre closes the form; otherwise an unsaved document (Id 0) resets the form
        /// for a new entry, and a saved one ends with DialogResult Cancel. On No, DialogResult None
        /// keeps the form open. An empty grid closes without asking.
        /// </summary>
        private void CerrarFormulario(bool sinReset = false, bool preguntarSiempre = false)
        {
            Configuracion.GrabarLogFacturador("Entrando en frmNuevoRemito.CerrarFormulario()");
            // Cleared first so a confirmation from an earlier call cannot let this close pass.
            cerrar_confirmado = false;
            if (dgvDocumento.Rows.Count > 0 || preguntarSiempre)
            {
                if (MessageBox.Show("¿Desea cancelar los cambios realizados?", "Delta", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    cerrar_confirmado = true;
                    if (sinReset)
                    {
                        this.Close();
                        return;
                    }

                    if (preguntarSiempre)
                    {
                        this.Close();
                        return;
                    }

                    if (NuevoRemito.Id == 0)
                        prepararFormulario();
                    else
                        this.DialogResult = DialogResult.Cancel;
                }
                else
                    this.DialogResult = DialogResult.None;
            }
            else
            {
                cerrar_confirmado = true;
                this.Close();
            }
        }

        private void frmNuevoRemito_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.Visible)
            {
                // Visible form not yet confirmed: with rows in the grid the user is asked and the
                // close is cancelled unless confirmed; CerrarFormulario sets the flag before
                // calling Close so its own close passes.
                if (!cerrar_confirmado)
                {
                    e.Cancel = dgvDocumento.Rows.Count > 0 && MessageBox.Show("¿Desea cancelar los cambios realizados?", "Delta", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes;
                    // A close that was not cancelled counts as confirmed, so a repeated
                    // FormClosing does not prompt again.
                    cerrar_confirmado = !e.Cancel;
                }
            }
            else
                if (e.CloseReason == CloseReason.UserClosing && !cerrar_confirmado)
                {
                    // A user close of a hidden form is stopped and routed through
                    // CerrarFormulario, which decides whether to prompt, reset or close.
                    e.Cancel = true;
                    CerrarFormulario();
                }
        }

        private void ParametrosEmpresa_FormClosed(object sender, FormClosedEventArgs e)
        {
            // These events belong to static classes, so they are detached here to stop them
            // holding on to the closed form.
            Configuracion.parametrosCargados -= new Configuracion._parametrosCargados(Configuracion_parametrosCargados);
            DatosGenerales.datosModificados -= new DatosGenerales._datosModificados(DatosGenerales_datosModificados);

            txtCodProv.GotFocus -= new EventHandler(txtCodProv_GotFocus);
            txtCodPais.GotFocus -= new EventHandler(txtCodPais_GotFocus);
        }

        /// <summary>
        /// Optionally moves the current cell to the Precio column of the first selected row, then
        /// sets editando, enters edit mode with the cell's text selected and switches to edit
        /// colours. Any exception is swallowed, leaving the grid as it was.
        /// </summary>
        private void comenzarEdicion(bool comienza_edicion_desde_precio = false)
        {
            if (comienza_edicion_desde_precio)
            {
                if (dgvDocumento.SelectedRows != null)
                {
                    if (dgvDocumento.SelectedRows.Count > 0)
                    {
                        try
                        {
                            dgvDocumento.CurrentCell = dgvDocumento["Precio", dgvDocumento.SelectedRows[0].Index];
                        }
                        catch { }
                    }
                }
            }

            try
            {
                editando = true;
                dgvDocumento.BeginEdit(true);
                coloresEdicion(true);
            }
            catch
            {
            }
        }

        private void cancelarEdicion()
        {
            try
            {
                editando = false;
                dgvDocumento.CancelEdit();
                coloresEdicion(false);

                // Cancelling restores the cell's previous value, so totals are recalculated to
                // match it.
                calcularTotales(string.Empty);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clears the selection on row 0 and then on the first row that is still selected, so each
        /// call unselects at most two rows.
        /// </summary>
        private void deseleccionarItems()
        {
            try
            {
                if (dgvDocumento.Rows != null)
                {
                    if (dgvDocumento.Rows.Count > 0)
                    {
                        dgvDocumento.Rows[0].Selected = false;
                    }
                }

                if (dgvDocumento.SelectedRows != null)
                {
                    if (dgvDocumento.SelectedRows.Count > 0)
                    {
                        dgvDocumento.SelectedRows[0].Selected = false;
                    }
                }
            }
            catch { }
        }
    }
}
