/*
 * Edits the type of one payment way, and for the provincial retention type also the province it
 * belongs to. The constructor fills the province combo, checks the radio button that matches the
 * current Tipo, and only then hooks the shared CheckedChanged handler. That handler turns the
 * province combo on only while the provincial retention button is checked. Accept runs Guardar,
 * which writes Tipo and Id_asociado into the same medio_pago instance and passes it to
 * TablasGeneralesNegocio.GuardarMedioPago. Cancel closes the form without changing the object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.Common;
using System.Data;

using DeltaGestion.Objetos;
using DeltaGestion.Negocio;


namespace DeltaGestion.GUI
{
    public partial class frmEditarMedioPagoAvanzado : FormEx
    {
        /// <summary>
        /// Guardar sets Tipo and Id_asociado directly on this instance.
        /// </summary>
        private MedioPago medio_pago;

        public frmEditarMedioPagoAvanzado(MedioPago medio_pago)
        {
            InitializeComponent();

            this.UsarTeclaEscapar = !Configuracion.IgnorarUsoTeclaEscapar;

            this.medio_pago = medio_pago;

            if(!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                this.btnAceptar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnCancelar.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                gbxTipoMedioPago.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            // The title shows the name only for a payment way that already has a positive Id.
            if (medio_pago is object && medio_pago.Id > 0)
            {
                this.Text = string.Format("Advanced options of Payment Way: {0}", this.medio_pago.Nombre);
            }

            List<Provincia> provincias = new List<Provincia>();
            // The blank entry with Id 0 sits first, so the combo can show "no province". Guardar
            // rejects it because its Id is below 1.
            provincias.Add(new Provincia { Id = 0, Nombre = "" });

            provincias.AddRange(DatosGenerales.provincias);

            this.cmbProvinciaIIBB.DataSource = provincias;
            this.cmbProvinciaIIBB.ValueMember = "Id";
            this.cmbProvinciaIIBB.DisplayMember = "Nombre";

            // A Tipo not listed here leaves every radio button unchecked.
            switch (this.medio_pago.Tipo)
            {
                case MedioPago.TipoMedioPago.Generico:
                    rdbGenerico.Checked = true;
                    break;

                case MedioPago.TipoMedioPago.Cheque:
                    rdbCheque.Checked = true;
                    break;

                case MedioPago.TipoMedioPago.RetencionGanancias:
                    rdbRetencionGanancias.Checked = true;
                    break;

                case MedioPago.TipoMedioPago.RetencionIIBB:
                    rdbRetencionIIBB.Checked = true;

                    // For this type, Id_asociado holds a province Id. If no province has that Id,
                    // or the Id is not positive, the combo keeps whatever item it already shows.
                    if (this.medio_pago.Id_asociado > 0)
                    {
                        try
                        {
                            Provincia provincia = provincias.Where(p => p.Id == this.medio_pago.Id_asociado).FirstOrDefault();

                            if (provincia != null && provincia.Id > 0)
                            {
                                this.cmbProvinciaIIBB.Enabled = true;

                                this.cmbProvinciaIIBB.Text = provincia.Nombre;
                                // This relies on ValueMember being set to "Id" above. Setting
                                // SelectedValue before that assignment would not match the
                                // province.
                                this.cmbProvinciaIIBB.SelectedValue = provincia.Id;
                            }
                        }
                        catch
                        {
                        }
                    }

                    break;

                case MedioPago.TipoMedioPago.RetencionIVA:
                    rdbRetencionIVA.Checked = true;
                    break;
            }

            // The handlers are attached after the preselection above, so setting Checked in the
            // switch does not run them. When the choice changes, the handler runs for both the
            // button being unchecked and the one being checked. Both runs read the same final
            // state, so the result is the same.
            rdbGenerico.CheckedChanged += new EventHandler(rdbTipoMedioPago_CheckedChanged);
            rdbCheque.CheckedChanged += new EventHandler(rdbTipoMedioPago_CheckedChanged);
            rdbRetencionIIBB.CheckedChanged += new EventHandler(rdbTipoMedioPago_CheckedChanged);
            rdbRetencionIVA.CheckedChanged += new EventHandler(rdbTipoMedioPago_CheckedChanged);
            rdbRetencionGanancias.CheckedChanged += new EventHandler(rdbTipoMedioPago_CheckedChanged);
        }

        private void rdbTipoMedioPago_CheckedChanged(object sender, EventArgs e)
        {
            // The combo is disabled first and enabled again only for the provincial retention
            // type, so every other choice leaves it off.
            this.cmbProvinciaIIBB.Enabled = false;

            if (this.rdbRetencionIIBB.Checked)
            {
                this.cmbProvinciaIIBB.Enabled = true;
                
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void Guardar()
        {
            // The value is cleared first so that only the provincial retention type keeps an
            // associated Id.
            this.medio_pago.Id_asociado = 0;

            if (rdbGenerico.Checked)
            {
                medio_pago.Tipo = MedioPago.TipoMedioPago.Generico;
            }
            else if (rdbCheque.Checked)
            {
                medio_pago.Tipo = MedioPago.TipoMedioPago.Cheque;
            }
            else if (rdbRetencionIIBB.Checked)
            {
                medio_pago.Tipo = MedioPago.TipoMedioPago.RetencionIIBB;

                // With no selected item, the object is saved with Id_asociado 0 and no warning is
                // shown.
                if (cmbProvinciaIIBB.SelectedItem != null)
                {
                    Provincia p = (Provincia)this.cmbProvinciaIIBB.SelectedItem;

                    if (p.Id < 1)
                    {
                        MessageBox.Show(this, string.Format("The Payment Way '{0}' do not have its Province specified or it is wrong!", this.medio_pago.Nombre), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // Returning keeps the form open so a province can be picked. Tipo and
                        // Id_asociado have already been written to medio_pago at this point.
                        return;
                    }
                    else
                    {
                        this.medio_pago.Id_asociado = p.Id;
                    }
                }
            }
            else if (rdbRetencionIVA.Checked)
            {
                medio_pago.Tipo = MedioPago.TipoMedioPago.RetencionIVA;
            }
            else if (rdbRetencionGanancias.Checked)
            {
                medio_pago.Tipo = MedioPago.TipoMedioPago.RetencionGanancias;
            }

            // guardo
            short respuesta = TablasGeneralesNegocio.GuardarMedioPago(this.medio_pago);

            this.Close();
        }
    }
}
