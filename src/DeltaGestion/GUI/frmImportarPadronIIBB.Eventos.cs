/*
 * Event handlers for a form that imports IIBB registry files and edits the tax settings of the
 * province selected in cmbProvincia. The browse buttons, double-clicking a path box and pressing
 * Enter in an empty path box all open the picker through BuscarArchivoPadron, passing the path
 * textbox to use. Each settings box (IIBB percentage, perception and withholding rates, and their
 * minimum amounts) works as a two-step toggle. The first click unlocks the box. The second click
 * locks it, saves a parsed value to the selected Provincia, the business layer and the shared
 * DatosGenerales.provincias list, then raises a Provincia change.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using DeltaGestion;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmImportarPadronIIBB : FormEx
    {
        /// <summary>
        /// Removes the province-change handler and clears _instance so that field no longer refers
        /// to this closing form.
        /// </summary>
        private void frmImportarPadronIIBB_FormClosing(object sender, FormClosingEventArgs e)
        {
            cmbProvincia.SelectedIndexChanged -= CmbProvincia_SelectedIndexChanged;
            _instance = null;
        }

        private void btnBuscarPadronPercepcion_Click(object sender, EventArgs e)
        {
            BuscarArchivoPadron(txtRutaPadronPercepcion);
        }

        private void btnBuscarPadronRetencion_Click(object sender, EventArgs e)
        {
            BuscarArchivoPadron(txtRutaPadronRetencion);
        }

        /// <summary>
        /// The cast assumes this handler is attached only to TextBoxEx controls; any other sender
        /// throws InvalidCastException.
        /// </summary>
        private void txtRutaPadron_DoubleClick(object sender, EventArgs e)
        {
            BuscarArchivoPadron((TextBoxEx)sender);
        }

        private void txtRutaPadron_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Marking Enter as handled stops the textbox from processing the key itself.
                e.Handled = true;
                // An empty path box opens the file picker for that same box; a box with text shows
                // the message instead.
                if (String.IsNullOrEmpty(((TextBoxEx)sender).Text)) BuscarArchivoPadron((TextBoxEx)sender);
                else MessageBox.Show("Ingrese la ruta del archivo a importar.");
            }
        }

        private void btnImportar_Click(object sender, EventArgs e)
        {
            Importar(null, false);
        }

        private void btnPorcentajeIIBB_Click(object sender, EventArgs e)
        {
            EditarPorcentajeIIBB();
        }

        /// <summary>
        /// Toggle driven by txtPorcentajeIIBB.Enabled. When the box is locked, it unlocks it, shows
        /// the save icon and selects the text for overwriting. When the box is unlocked, it relocks
        /// it, restores the edit icon and commits the typed value. EditarPercepcion,
        /// EditarRetencion, editarMinimoPercepcion and editarMinimoRetencion repeat this pattern
        /// for their own field and their own TablasGeneralesNegocio update.
        /// </summary>
        private void EditarPorcentajeIIBB()
        {
            if (!txtPorcentajeIIBB.Enabled)
            {
                btnEditarPorcentajeIIBB.Image = Properties.Resources.guardar16x16;
                txtPorcentajeIIBB.Enabled = true;
                txtPorcentajeIIBB.Focus();
                txtPorcentajeIIBB.SelectAll();
            }
            else
            {
                btnEditarPorcentajeIIBB.Image = Properties.Resources.editar16x16;
                txtPorcentajeIIBB.Enabled = false;
                // TryParse sets dec to 0 when parsing fails, so seteo rejects unparsable input. A
                // typed value of exactly -1 is also treated as no change.
                decimal dec = -1;
                bool seteo = decimal.TryParse(txtPorcentajeIIBB.Text, out dec);
                Provincia provincia = (Provincia)cmbProvincia.SelectedItem;
                if (seteo && dec != -1)
                {
                    provincia.Porcentaje_iibb = dec;
                    // The new value is written to the selected Provincia before persisting,
                    // because the update call receives the whole object.
                    TablasGeneralesNegocio.ActualizarProvinciaPorcentajeIIBB(provincia);
                    try
                    {
                        // Copies the value into the matching entry of the shared province list. If
                        // no entry matches, FirstOrDefault returns null and the resulting
                        // exception is swallowed by the empty catch.
                        DatosGenerales.provincias.Where(p => p == provincia).FirstOrDefault().Porcentaje_iibb = provincia.Porcentaje_iibb;
                    }
                    catch
                    { }
                    // Other listeners are notified only after both the database and the shared
                    // list hold the new value.
                    DatosGenerales.DispararEvento(DatosGenerales.TipoDeDato.Provincia);
                }
                // Always rewrites the box from the Provincia with two decimals, so rejected input
                // reverts to the stored value. For example, "abc" with a stored 3.5 shows 3.50
                // again, and a typed 4 shows 4.00.
                txtPorcentajeIIBB.Text = provincia.Porcentaje_iibb.ToString("0.00");
            }
        }

        private void btnEditarPercepcion_Click(object sender, EventArgs e)
        {
            EditarPercepcion();
        }

        /// <summary>
        /// Same toggle as EditarPorcentajeIIBB, applied to the perception rate Alicuota_p.
        /// </summary>
        private void EditarPercepcion()
        {
            if (!txtPorcentajePercepcion.Enabled)
            {
                btnEditarPercepcion.Image = Properties.Resources.guardar16x16;
                txtPorcentajePercepcion.Enabled = true;
                txtPorcentajePercepcion.Focus();
                txtPorcentajePercepcion.SelectAll();
            }
            else
            {
                btnEditarPercepcion.Image = Properties.Resources.editar16x16;
                txtPorcentajePercepcion.Enabled = false;
                decimal dec = -1;
                bool seteo = decimal.TryParse(txtPorcentajePercepcion.Text, out dec);
                Provincia provincia = (Provincia)cmbProvincia.SelectedItem;
                if (seteo && dec != -1)
                {
                    provincia.Alicuota_p = dec;
                    TablasGeneralesNegocio.ActualizarProvinciaAlicuotaPercepcion(provincia);
                    try
                    {
                        DatosGenerales.provincias.Where(p => p == provincia).FirstOrDefault().Alicuota_p = provincia.Alicuota_p;
                    }
                    catch
                    { }
                    DatosGenerales.DispararEvento(DatosGenerales.TipoDeDato.Provincia);
                }
                txtPorcentajePercepcion.Text = provincia.Alicuota_p.ToString("0.00");
            }
        }

        private void btnEditarRetencion_Click(object sender, EventArgs e)
        {
            EditarRetencion();
        }

        /// <summary>
        /// Same toggle, applied to the withholding rate Alicuota_r through
        /// ActualizarProvinciaAlicuotaRetencion.
        /// </summary>
        private void EditarRetencion()
        {
            if (!txtPorcentajeRetencion.Enabled)
            {
                btnEditarRetencion.Image = Properties.Resources.guardar16x16;
                txtPorcentajeRetencion.Enabled = true;
                txtPorcentajeRetencion.Focus();
                txtPorcentajeRetencion.SelectAll();
            }
            else
            {
                btnEditarRetencion.Image = Properties.Resources.editar16x16;
                txtPorcentajeRetencion.Enabled = false;
                decimal dec = -1;
                bool seteo = decimal.TryParse(txtPorcentajeRetencion.Text, out dec);
                Provincia provincia = (Provincia)cmbProvincia.SelectedItem;
                if (seteo && dec != -1)
                {
                    provincia.Alicuota_r = dec;
                    TablasGeneralesNegocio.ActualizarProvinciaAlicuotaRetencion(provincia);
                    try
                    {
                        DatosGenerales.provincias.Where(p => p == provincia).FirstOrDefault().Alicuota_r = provincia.Alicuota_r;
                    }
                    catch
                    { }
                    DatosGenerales.DispararEvento(DatosGenerales.TipoDeDato.Provincia);
                }
                txtPorcentajeRetencion.Text = provincia.Alicuota_r.ToString("0.00");
            }
        }

        private void txtPorcentajePercepcion_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Pressing Enter in an unlocked box commits the value, exactly as a second click on
            // the edit button would.
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                // When the box is enabled, EditarPercepcion takes its commit branch, relocking the
                // box and saving the value.
                if (txtPorcentajePercepcion.Enabled) EditarPercepcion();
                else MessageBox.Show("Puede editar el valor");
            }
        }

        private void txtPorcentajeRetencion_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                // Enter here likewise runs the commit branch of EditarRetencion while the box is
                // unlocked.
                if (txtPorcentajeRetencion.Enabled) EditarRetencion();
                else MessageBox.Show("Puede editar el valor");
            }
        }

        private void btnEditarMontoMinimoPercepcion_Click(object sender, EventArgs e)
        {
            editarMinimoPercepcion();
        }

        /// <summary>
        /// Same toggle, applied to the perception minimum amount Monto_minimo_p.
        /// </summary>
        private void editarMinimoPercepcion()
        {
            if (!txtMontoMinimoPercepcion.Enabled)
            {
                btnEditarMontoMinimoPercepcion.Image = Properties.Resources.guardar16x16;
                txtMontoMinimoPercepcion.Enabled = true;
                txtMontoMinimoPercepcion.Focus();
                txtMontoMinimoPercepcion.SelectAll();
            }
            else
            {
                btnEditarMontoMinimoPercepcion.Image = Properties.Resources.editar16x16;
                txtMontoMinimoPercepcion.Enabled = false;
                decimal dec = -1;
                bool seteo = decimal.TryParse(txtMontoMinimoPercepcion.Text, out dec);
                Provincia provincia = (Provincia)cmbProvincia.SelectedItem;
                if (seteo && dec != -1)
                {
                    provincia.Monto_minimo_p = dec;
                    TablasGeneralesNegocio.ActualizarProvinciaMontoMinimoPercepcion(provincia);
                    try
                    {
                        DatosGenerales.provincias.Where(p => p == provincia).FirstOrDefault().Monto_minimo_p = provincia.Monto_minimo_p;
                    }
                    catch
                    { }
                    DatosGenerales.DispararEvento(DatosGenerales.TipoDeDato.Provincia);
                }
                // The minimum amount is redisplayed with two decimals, so an unparsable entry
                // reverts to the stored amount.
                txtMontoMinimoPercepcion.Text = provincia.Monto_minimo_p.ToString("0.00");
            }
        }

        private void btnEditarMontoMinimoRetencion_Click(object sender, EventArgs e)
        {
            editarMinimoRetencion();
        }

        /// <summary>
        /// Same toggle, applied to the withholding minimum amount Monto_minimo_r.
        /// </summary>
        private void editarMinimoRetencion()
        {
            if (!txtMontoMinimoRetencion.Enabled)
            {
                btnEditarMontoMinimoRetencion.Image = Properties.Resources.guardar16x16;
                txtMontoMinimoRetencion.Enabled = true;
                txtMontoMinimoRetencion.Focus();
                txtMontoMinimoRetencion.SelectAll();
            }
            else
            {
                btnEditarMontoMinimoRetencion.Image = Properties.Resources.editar16x16;
                txtMontoMinimoRetencion.Enabled = false;
                decimal dec = -1;
                bool seteo = decimal.TryParse(txtMontoMinimoRetencion.Text, out dec);
                Provincia provincia = (Provincia)cmbProvincia.SelectedItem;
                if (seteo && dec != -1)
                {
                    provincia.Monto_minimo_r = dec;
                    TablasGeneralesNegocio.ActualizarProvinciaMontoMinimoRetencion(provincia);
                    try
                    {
                        DatosGenerales.provincias.Where(p => p == provincia).FirstOrDefault().Monto_minimo_r = provincia.Monto_minimo_r;
                    }
                    catch
                    { }
                    DatosGenerales.DispararEvento(DatosGenerales.TipoDeDato.Provincia);
                }
                txtMontoMinimoRetencion.Text = provincia.Monto_minimo_r.ToString("0.00");
            }
        }

        private void frmImportarPadronIIBB_Shown(object sender, EventArgs e)
        {
            // The IIBB percentage edit button gets initial focus, so pressing Space or Enter right
            // away starts that edit.
            btnEditarPorcentajeIIBB.Focus();
        }

        /// <summary>
        /// Disposes the designer components container when disposing explicitly, then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
