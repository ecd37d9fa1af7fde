/*
 * Modal branch chooser. It lists the given branches by Nombre with the first one preselected. A
 * double-click or Aceptar runs seleccionar, which sets Configuracion.SucursalActiva and closes
 * with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Lets the user pick the branch to work in; the chosen one becomes the active branch.
    /// </summary>
    public class frmSeleccionarSucursal : FormEx
    {
        private ListBox lstSucursales = new ListBox();

        public frmSeleccionarSucursal(List<Sucursal> sucursales)
        {
            Text = "Seleccionar sucursal";
            ClientSize = new Size(320, 260);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            // The title bar has no close box, and no CancelButton is set.
            ControlBox = false;

            lstSucursales.SetBounds(12, 12, 296, 190);
            lstSucursales.DisplayMember = "Nombre";
            foreach (Sucursal sucursal in sucursales)
                lstSucursales.Items.Add(sucursal);
            // An empty list leaves nothing selected, so seleccionar returns and the form stays
            // open.
            if (lstSucursales.Items.Count > 0)
                lstSucursales.SelectedIndex = 0;
            lstSucursales.DoubleClick += (sender, e) => seleccionar();

            Button btnAceptar = new Button { Text = "Aceptar" };
            btnAceptar.SetBounds(218, 215, 90, 32);
            btnAceptar.Click += (sender, e) => seleccionar();
            AcceptButton = btnAceptar;
            Controls.Add(lstSucursales);
            Controls.Add(btnAceptar);
        }

        private void seleccionar()
        {
            Sucursal sucursal = lstSucursales.SelectedItem as Sucursal;
            if (sucursal == null)
                return;
            // The active branch is set before DialogResult closes the form, so the caller finds it
            // already set.
            Configuracion.SucursalActiva = sucursal;
            DialogResult = DialogResult.OK;
        }
    }
}
