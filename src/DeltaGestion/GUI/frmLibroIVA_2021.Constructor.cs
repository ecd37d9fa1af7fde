/*
 * Sets up the sales VAT book form. The constructor builds the layout, sets the date range to the
 * previous month and saves where the total labels and boxes sit relative to the form. When the
 * form is shown, the letter and point-of-sale combos are filled, each starting with an "all"
 * entry, and then VisualizarIVA runs. Status text leaves the form only through the NuevoEstado
 * event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmLibroIVA_2021 : FormEx
    {
        /// <summary>
        /// Set to true while the combos are being bound in the Shown handler.
        /// </summary>
        bool ignorar_cambios;
        Point lblTotal_pos;
        Point lblGravado_pos;
        Point lblNoGravado_pos;
        Point txtTotal_pos;
        Point txtGravado_pos;
        Point txtNoGravado_pos;
        private BindingList<string> letras_iva;
        string txtImprimirListado;
        int paddingImprimirListado;

        public event DelegadoNuevoEstado NuevoEstado;
        public event DelegadoTareaFinalizada TareaFinalizada;

        public frmLibroIVA_2021()
        {
            InitializeComponent();

            Utils.SetearRangoFechaMesAnterior(dtpDesde, dtpHasta);

            // Form-relative positions of the total labels and boxes, saved once from the layout.
            lblTotal_pos = Utils.GetPositionConRespectoAlForm(lblTotal);
            lblGravado_pos = Utils.GetPositionConRespectoAlForm(lblGravado);
            lblNoGravado_pos = Utils.GetPositionConRespectoAlForm(lblNoGravado);
            txtTotal_pos = Utils.GetPositionConRespectoAlForm(txtTotal);
            txtGravado_pos = Utils.GetPositionConRespectoAlForm(txtGravado);
            txtNoGravado_pos = Utils.GetPositionConRespectoAlForm(txtNoGravado);
        }

        private void frmLibroIVA_2021_Shown(object sender, EventArgs e)
        {
            // Binding DataSource raises SelectedValueChanged, which is wired to
            // cmbFiltro_SelectedValueChanged, so the flag is held true until both combos are
            // bound.
            ignorar_cambios = true;

            // Only "Todas" at first; the report loader adds the letters found in the documents.
            letras_iva = new BindingList<string> { "Todas" };

            List<PuntoVenta> puntos_venta = new List<PuntoVenta>();
            puntos_venta.Add(new PuntoVenta() { Numero_en_letras = "Todos" });
            puntos_venta.AddRange(DatosGenerales.puntos_venta);

            cmbLetra.DataSource = letras_iva;
            cmbPuntoVenta.DataSource = puntos_venta;
            cmbPuntoVenta.DisplayMember = "Numero_en_letras";
            cmbPuntoVenta.ValueMember = "Numero";

            // The flag is cleared before VisualizarIVA, so later filter changes are handled
            // normally.
            ignorar_cambios = false;
            VisualizarIVA();
        }

        private void EmitirEstado(string estado)
        {
            // With no subscribers the event is null, so the message is dropped.
            if (NuevoEstado != null)
            {
                NuevoEstado(estado);
            }
        }

        private void lanzarTareaFinalizada()
        {
            if (TareaFinalizada != null)
            {
                TareaFinalizada(string.Empty);
            }
        }

        private void MostrarInformacion(string mensaje)
        {
            EmitirEstado(mensaje);
        }
    }
}
