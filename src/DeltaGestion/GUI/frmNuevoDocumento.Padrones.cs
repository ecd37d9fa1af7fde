/*
 * Checks the provincial registries (padrones) that the document form depends on and, when the user
 * asks, hands off to the registry import. VerificarPadronesProvincias shows a notice for a
 * province whose registry is not current. An import request defers ImportarPadronIIBB through
 * BeginInvoke, which closes this form and starts the import either through the active main window
 * or through the standalone import form. Small helpers focus the save button and reset the editing
 * state.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using DeltaGestion.Objetos;
using DeltaGestion.Objetos.AFIP;

using System.Xml.Serialization;

using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoDocumento : FormEx
    {

        public delegate void _DocumentoEditado();

        public enum ModoDescuentoRecargo
        {
            Descuento = 0,
            Recargo = 1
        }

        #region Métodos privados

        /// <summary>
        /// Warns once for each province in provincias_agentes whose registry is not current, until
        /// the user chooses to import; that starts the import and ends the checks.
        /// </summary>
        private void VerificarPadronesProvincias()
        {
            foreach (Provincia prov in provincias_agentes)
            {
                // A province with a current registry is skipped; otherwise only the provider's
                // most recent registry for it is examined.
                if (!PadronIIBBNegocio.PadronVigente(Configuracion.ProveedorPremium.Id, Configuracion.FechaActual, prov))
                {                    
                    RegistroPadron ultimoPadron = PadronIIBBNegocio.PadronMasReciente(Configuracion.ProveedorPremium.Id,
                                                                                      prov);
                    frmCartelArba cartel = new frmCartelArba();

                    // An Id of 0 is treated as no registry loaded, and the notice shows the
                    // province name.
                    if (ultimoPadron.Id == 0)
                    {
                        cartel = new frmCartelArba("No se ha cargado ningún padron para: ", prov.Nombre);
                        var dr = cartel.ShowDialog(this, Configuracion.ImportarPadronesSeparado);
                    }
                    else
                    {
                        // If neither this test nor the one below matches, no dialog is shown and
                        // the default notice created above is what gets checked afterwards.
                        if (ultimoPadron.Vigencia_desde < Configuracion.FechaActual)
                        {
                            cartel = new frmCartelArba("El padrón para: " + prov.Nombre + Environment.NewLine + "ha caducado el " + ultimoPadron.Vigencia_desde.ToString("dd/MM/yyyy"), "Le recomendamos actualizar el padrón antes de efectuar operaciones sensibles");
                            var dr = cartel.ShowDialog(this, Configuracion.ImportarPadronesSeparado);
                        }
                        else
                        {
                            if (Configuracion.FechaActual < ultimoPadron.Vigencia_hasta)
                            {
                                cartel = new frmCartelArba();
                                var dr = cartel.ShowDialog(this, Configuracion.ImportarPadronesSeparado);
                            }
                        }
                    }

                    // el usuario pidió importar el padrón
                    if (cartel.importa_padron)
                    {
                        // BeginInvoke queues the import so it runs after this method returns; the
                        // return stops notices for the remaining provinces.
                        this.BeginInvoke(new MethodInvoker(ImportarPadronIIBB));
                        return;
                    }
                }
            }
        }

        private void ImportarPadronIIBB()
        {
            // The cast succeeds only when the application's active window is the main window.
            if (frmMain.ActiveForm as frmMain != null)
            {
                frmMain frmMain = ((frmMain)frmMain.ActiveForm);
                this.Close();
                // DoEvents processes pending messages from the close before the main window starts
                // the import.
                Application.DoEvents();
                frmMain.ImportarPadron(frmMain);
            }
            else
            {
                this.Close();

                frmImportarPadronIIBB frm =
                    frmImportarPadronIIBB.GetInstance(Configuracion.ImportarPadronesSeparado);
                // GetInstance may return null, and then nothing is opened.
                if (frm != null)
                {
                    frm.BeginInvoke(new MethodInvoker(() => frm.ShowDialog()));
                }
            }
        }

        private void EnfocarBotonGrabar()
        {
            btnGrabarDocumento.Focus();
        }

        private void RestablecerEstado()
        {
            // An edit in progress is cancelled before the trailing blank row is removed and the
            // items are deselected.
            if (this.editando) cancelarEdicion();
            RemoverUltimoEnBlanco();
            deseleccionarItems();

        }

        #endregion
    }
}
