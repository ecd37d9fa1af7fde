/*
 * Sets which main-menu items are visible for the active user and configuration, then checks
 * whether the previous session ended badly and records the version now in use. habilitarMenu
 * applies the visibility steps in sequence, so a later step can overwrite an item an earlier one
 * set, and it calls verificarCierreAnteriorSistema last. That check reads the stored last-used
 * version before replacing it and saving the configuration. A timer handler moves the
 * update-notice refresh onto the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;



namespace DeltaGestion.GUI
{
    public partial class frmMain : FormEx
    {


       




        internal void habilitarMenu()
        {
            //Habilitar opciones principales del menú
            ocultarOpcionesPrincipalesMenu(Configuracion.modoVentas);

            //Habilitar opciones del menú según el nivel del usuario activo
            ocultarOpcionesNivelUsuarioMenu(Configuracion.modoColacta);

            // Levels with DEPOSITO's rights or more (NivelUsuario: 0 = most rights) see the company
            // and article options only when mostrarOpcionesConApiAfip is set. Lesser levels keep
            // these items as the earlier steps set them.
            if (Configuracion.UsuarioActivo.Nivel <= Usuario.NIVEL.DEPOSITO)
            {

                parametrosDeLaEmpresaToolStripMenuItem.Visible = Configuracion.mostrarOpcionesConApiAfip;
                puntosDeVentaToolStripMenuItem.Visible = Configuracion.mostrarOpcionesConApiAfip;
                cuentasDeLaEmpresaToolStripMenuItem.Visible = Configuracion.mostrarOpcionesConApiAfip;
                lineaSeparadoraEmpresaCuentasEmpresa.Visible = Configuracion.mostrarOpcionesConApiAfip;
                usuariosToolStripMenuItem.Visible = Configuracion.mostrarOpcionesConApiAfip;

                condicionesDeVentaToolStripMenuItem.Visible = Configuracion.mostrarOpcionesConApiAfip;
                preciosToolStripMenuItem.Visible = Configuracion.mostrarOpcionesConApiAfip;
                importarToolStripMenuItem.Visible = Configuracion.mostrarOpcionesConApiAfip;
                lineaSeparadoraArticulosArticulos.Visible = Configuracion.mostrarOpcionesConApiAfip;
            }


            // The VAT books need VENDEDOR's rights or more and follow the same setting.
            if (Configuracion.UsuarioActivo.Nivel <= Usuario.NIVEL.VENDEDOR)
            {
                libroDeIVAVentasToolStripMenuItem.Visible = Configuracion.mostrarOpcionesConApiAfip;
                libroDeIVAComprasToolStripMenuItem.Visible = Configuracion.mostrarOpcionesConApiAfip;

            }



            // A negative user Id hides only the support item; the three other items in the else
            // branch keep whatever visibility the earlier steps gave them.
            if (Configuracion.UsuarioActivo.Id < 0)
            {
                soporteToolStripMenuItem.Visible = false;
            }
            else
            {
                soporteToolStripMenuItem.Visible = true;
                facturarLoteDePedidosToolStripMenuItem.Visible = true;
                representantesToolStripMenuItem.Visible = true;
                pruebasVariasToolStripMenuItem.Visible = true;

            }


            // Unlike the blocks above, this applies to every user level.
            comprasToolStripMenuItem.Visible = Configuracion.mostrarOpcionesConApiAfip;

            habilitarMenuProvincias();
            habilitarMenuFiscal(Configuracion.modoPrueba);

            diferenciarMenuSegunTipoEmisor();


            //Si cerro mal el sistema tiene que avisar que se cerro mal el sistema la vez anterior
            verificarCierreAnteriorSistema();
        }

        /// <summary>
        /// Shows the bad-close dialog only when a previous version string exists; with none
        /// recorded, both close flags are cleared instead and no dialog appears.
        /// </summary>
        private void verificarCierreAnteriorSistema()
        {
            if(Configuracion.sistemaMalCerrado)
            {
                if (!string.IsNullOrEmpty(Configuracion.UltimaVersionUsada))
                {
                    frmCartelSistemaMalCerrado frm = new frmCartelSistemaMalCerrado();
                    var resultado = frm.ShowDialog();
                }
                else
                {
                    Configuracion.informaCierre = false;
                    Configuracion.sistemaMalCerrado = false;
                }
            }

            //Actualizo En que version abri el sistema en Configuracion para saber despues a la inversa si se actualizo o no.
            string version = DatosGenerales.VERSION.Substring(0, DatosGenerales.VERSION.IndexOf("."));
            // The version part is the text before the first dot, so VERSION must contain a dot or
            // Substring gets a length of -1 and throws. For VERSION "3.12.5" it yields "3", and
            // the last part is "3125".
            string fecha = DatosGenerales.FECHA_LIBERADO_VERSION.Replace("/", "");
            Configuracion.UltimaVersionUsada = version + "-" + fecha + "-" + DatosGenerales.VERSION.Replace(".", "");
            // Saving after the check matters: the check must see the previous session's value
            // before it is overwritten here.
            Configuracion.GuardarConfiguracion(); 
        }

        private void Timer_anuncio_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {

            // System.Timers raises Elapsed on a pool thread, so the refresh is queued to the
            // form's UI thread with BeginInvoke and the timer thread does not wait for it.
            this.BeginInvoke(new MethodInvoker(RefreshUpdateNotice));


        }

        private void habilitarMenuProvincias()
        {
            // The item starts from modoContaplius alone, so it is already set when no province
            // qualifies.
            percepcionesARBAToolStripMenuItem.Visible = (Configuracion.modoContaplius);

            List<Provincia> provsAgentesDePercepcion = new List<Provincia>();

            // A null or empty province list leaves the agent list empty and the loop does nothing.
            if (DatosGenerales.provincias != null)
            {
                if (DatosGenerales.provincias.Count > 0)
                {
                    provsAgentesDePercepcion = (from p in DatosGenerales.provincias where p.Es_agente == true select p).ToList();
                }
            }

            if (provsAgentesDePercepcion != null)
            {
                if (provsAgentesDePercepcion.Count > 0)
                {
                    foreach (Provincia p in provsAgentesDePercepcion)
                    {
                        // Matching is case-insensitive and by substring, so "Ciudad de Buenos
                        // Aires" matches as well as "Buenos Aires".
                        if (p.Nombre.ToLower().Contains("buenos aires"))
                        {
                            percepcionesARBAToolStripMenuItem.Visible = (Configuracion.modoContaplius);
                        }
                    }
                }
            }
        }
    }
}
