/*
 * The main form's branch and session half: it builds the window title and status bar from the
 * company, branch, user and exchange-rate data, picks the active branch, toggles menus between
 * logged-in and logged-out states, places the post-it window and opens MDI child forms from menu
 * clicks. abrirSucursal and cerrarSucursal set and clear Configuracion.SucursalActiva, which
 * actualizarTextosEmpresa and actualizarInfoSucursal then read. actualizarTextosEmpresa ends by
 * calling actualizarInfoSucursal, so the title and the status-bar label are refreshed together.
 * When ocultarOpcionesPrincipalesMenu hides the menus it also nulls the active user, so a title
 * rebuilt afterwards carries no user name.
 */
using System;
using System.Linq;
using System.Data;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Threading;
using System.Management;
using DeltaGestion.Objetos;
using System.Net.NetworkInformation;
using DeltaGestion.Negocio;
using System.Xml.Serialization;
using System.Web.Services.Protocols;

namespace DeltaGestion.GUI
{
    public partial class frmMain : FormEx
    {
        #region INICIO
       /// <summary>
       /// Actualiza los datos de la UI usando los datos de la empresa
       /// </summary>
        private void actualizarTextosEmpresa()
        {
            // The title is rebuilt from titulo_org on every call. If Fantasia is also set, it
            // replaces Rsocial in the title, and the background name becomes both joined. For
            // example, Rsocial "ACME SA" and Fantasia "Acme" give the background name "Acme - ACME
            // SA".
            if (!string.IsNullOrEmpty(Configuracion.Parametros.Rsocial))
            {
                this.Text = titulo_org + " - " + Configuracion.Parametros.Rsocial;
                background.NombreEmpresa = Configuracion.Parametros.Rsocial;
            }

            if (!string.IsNullOrEmpty(Configuracion.Parametros.Fantasia))
            { 
                this.Text = titulo_org + " - " + Configuracion.Parametros.Fantasia;
                background.NombreEmpresa = Configuracion.Parametros.Fantasia + " - " + background.NombreEmpresa;
            }
            
            try
            {
                // The branch is added in brackets only when a session is open, the branch has a
                // positive Id and a name, and more than one branch is loaded. An example title is
                // "Title - Acme [Centro]". Any exception here is swallowed and the title keeps
                // what it has so far.
                if (Configuracion.SesionIniciada && Configuracion.SucursalActiva != null)
                {
                    if (Configuracion.SucursalActiva.Id > 0)
                    {
                        if (!string.IsNullOrEmpty(Configuracion.SucursalActiva.Nombre))
                        {
                            //Si hay mas de una sucursal la muestro
                            if (DatosGenerales.sucursales != null
                                && DatosGenerales.sucursales.Count > 1)
                            {
                                this.Text = String.Format("{0} [{1}]", this.Text, Configuracion.SucursalActiva.Nombre);
                            }
                        }
                    }
                }
            }catch { }

            // Mostrar usuario activo
            if (Configuracion.UsuarioActivo != null)
            {
                // When the user has a name, the title gains " - Name Surname · Iniciar-cerrar
                // sesión", with each part capitalised by Utils.primerasLetrasMayus. The surname is
                // added only when it is present.
                if (!string.IsNullOrEmpty(Configuracion.UsuarioActivo.Nombre))
                {
                    cerrarSesiónToolStripMenuItem.Text = ("Iniciar-cerrar sesión (" + Utils.primerasLetrasMayus(Configuracion.UsuarioActivo.Nombre));
                    this.Text = String.Format("{0} - {1}", this.Text, Utils.primerasLetrasMayus(Configuracion.UsuarioActivo.Nombre));
                    if (!string.IsNullOrEmpty(Configuracion.UsuarioActivo.Apellido))
                        this.Text = String.Format("{0} {1}", this.Text, Utils.primerasLetrasMayus(Configuracion.UsuarioActivo.Apellido));
                    this.Text = this.Text + " · Iniciar-cerrar sesión";
                }
            }

            // The integers are concatenated as text, so this always appends " v1.36".
            this.Text = this.Text + " v" + 1 + "." + 36;


            // While the cloud backup flag is on, the title also announces the upload in progress.
            if(Configuracion.respaldoActivo)
            {
                this.Text = this.Text + " • Copia de respaldo: Subiendo archivos a la nube";
            }
            
            if(DatosGenerales.monedas != null)
            {
                // FirstOrDefault yields null when no currency has code "USD", and in that case no
                // status is reported. Otherwise the USD factor, formatted with the system numeric
                // format, is posted to the main form as a correct BNA quotation status.
                Moneda monedaUSD = DatosGenerales.monedas.Where(m => m.Codigo.Equals("USD")).FirstOrDefault();

                if (monedaUSD != null)
                {
                    DatosGenerales.mainPrincipal.ActualizarEstado(EstadoServicio_Nombre.BNA_Cotización,
                        EstadoServicio_Estado.Correcto,
                        monedaUSD.Factor.ToString(Configuracion.FormatoNumericoSistema));
                }
            }


            actualizarInfoSucursal();
        }

       

        private void abrirSucursal()
        {
            try
            {
                // The queued next branch is preferred, but only if reloading it by ID through
                // SucursalNegocio returns a positive Id. The early return skips the list-based
                // fallback below.
                Sucursal sucActiva = Configuracion.SiguienteSucursalActiva;

                if (sucActiva != null)
                {
                    if (sucActiva.Id > 0)
                    {
                        sucActiva = SucursalNegocio.ObtenerSucursal(sucActiva, SucursalNegocio.ObtenerSucursalPor.ID);

                        if (sucActiva.Id > 0)
                        {
                            Configuracion.SucursalActiva = sucActiva;

                            return;
                        }
                    }
                }


                // The fallback depends on the loaded branch list. One branch is taken directly. An
                // empty or null list creates a default branch from the company CUIT. Several
                // branches use the configured default ID, or ask the user when there is none.
                if (DatosGenerales.sucursales != null)
                {
                    if (DatosGenerales.sucursales.Count == 1)
                    {
                        Configuracion.SucursalActiva = DatosGenerales.sucursales[0];
                    }
                    else if (DatosGenerales.sucursales.Count == 0)
                    {
                        Configuracion.SucursalActiva = SucursalNegocio.CrearSucursalDefecto(Configuracion.Parametros.Cuit);
                    }
                    else if (DatosGenerales.sucursales.Count > 1)
                    {
                        if (Configuracion.IDSucursalDefecto > 0)
                        {
                            // This branch object is built from the configured ID alone rather than
                            // reloaded through SucursalNegocio as the queued branch is.
                            Configuracion.SucursalActiva = new Sucursal(Configuracion.IDSucursalDefecto);
                        }
                        else
                        {
                            frmSeleccionarSucursal frmSucursales = new frmSeleccionarSucursal(DatosGenerales.sucursales);
                            // The dialog result is not read, and this method assigns no active
                            // branch after the dialog closes.
                            DialogResult drSucursales = frmSucursales.ShowDialog(this, false);
                        }
                    }
                }
                else
                {
                    Configuracion.SucursalActiva = SucursalNegocio.CrearSucursalDefecto(Configuracion.Parametros.Cuit);
                }
            }
            catch { }
        }

        private void cargarDatosEmpresaPorSucursal()
        {
            new Thread(new ThreadStart(delegate()
            {
            })).Start();
        }
        private void actualizarInfoSucursal()
        {
                try
                {
                    // The label and the status bar are made visible before any checks. When the
                    // conditions below fail, the label keeps whatever text it already had.
                    lblSucursal.Visible = true;
                    barraEstado.Visible = true;

                    if (Configuracion.SesionIniciada)
                    {
                        if (Configuracion.SucursalActiva != null)
                        {
                            if (!string.IsNullOrEmpty(Configuracion.SucursalActiva.Nombre))
                            {
                                // Si hay mas de una sucursal la muestro.
                                if (DatosGenerales.sucursales.Count > 1)
                                {
                                    lblSucursal.Text = ("Sucursal: " + Configuracion.SucursalActiva.Nombre);
                                    barraEstado.Visible = true;
                                    lblSucursal.Visible = true;
                                }
                            }
                        }
                    }
                }
                catch { }
        }
        /// <summary>
        /// Cierra los datos de la sucursal anterior
        /// </summary>
        private void cerrarSucursal()
        {
            try
            {
                // This undoes what abrirSucursal set up: the status bar is hidden, the label is
                // cleared and the active branch is nulled, so the title code no longer shows a
                // branch.
                barraEstado.Visible = false;
                lblSucursal.Text = String.Empty;
                Configuracion.SucursalActiva = null;
            }
            catch { }
        }
        #endregion

        #region RUTINAS ESPECIFICAS
        /// <summary>
        /// true means the session is closed: the active user is cleared, the shortcut panel is
        /// hidden and every menu is hidden except the "Delta_" tagged ones whose service flag is
        /// on. false shows the shortcut panel and all menus.
        /// </summary>
        private void ocultarOpcionesPrincipalesMenu(bool valor_ocultar = true)
        {
            // The hidden state is recorded before any visibility changes. The active user is
            // cleared only when hiding.
            MenuOculto = valor_ocultar;

            if (valor_ocultar)
            {
                Configuracion.UsuarioActivo = null;
            }
            
            background.picAtajos.Visible = valor_ocultar ? false : true;
            // The pending-update menu state is applied before the loop, and the loop may then
            // change item visibility again.
            VerificarMenuActualizacionPendiente();

            foreach (ToolStripItem item in menuGeneral.Items)
            {
                if (item.Tag != "NoModificarMeOculto")
                {
                    if (!valor_ocultar)
                    {
                        item.Visible = true;
                    }
                    else
                    {
                        if (item.Tag != null)
                        {
                            if (item.Tag.ToString().StartsWith("Delta_"))
                            {
                                String JustNum = item.Tag.ToString();
                                // A "Delta_BNO" item is shown only when DinamicoBNA is set, and a
                                // "Delta_AFIP" item only when DinamicoAFIP is set. Every "Delta_"
                                // item hits continue, so one whose flag is off, or whose tag
                                // matches neither name, keeps its current visibility instead of
                                // being hidden.
                                if (JustNum.Equals("Delta_BNO"))
                                {
                                    if (DinamicoBNA)
                                    {
                                        item.Visible = true;
                                    }
                                    continue;
                                }

                                if (JustNum.Equals("Delta_AFIP"))
                                {
                                    if (DinamicoAFIP)
                                    {
                                        item.Visible = true;
                                    }
                                }
                                continue;
                            }
                        }
                        
                        // Items without a "Delta_" tag are hidden while the menu is hidden.
                        item.Visible = false;
                    }
                }
            }

            if (valor_ocultar)
            {
                try
                {
                    // The post-it window is closed when the session ends, and any error from
                    // closing it is ignored.
                    frmPostIT.Close();
                }catch {}

                // Custom colours apply only when the user does not use the default colours. The
                // menu bar and txtMenuAltura get the disabled colour while hidden and the normal
                // colour otherwise.
                if (!Configuracion.UsaColoresDefecto)
                {
                    menuGeneral.BackColor = Configuracion.Colores.BackColorPrincipalMenuesDeshabilitados;
                    txtMenuAltura.BackColor = Configuracion.Colores.BackColorPrincipalMenuesDeshabilitados;
                }
            }
            else
            {
                if (!Configuracion.UsaColoresDefecto)
                {
                    menuGeneral.BackColor = Configuracion.Colores.BackColorPrincipalMenues;
                    txtMenuAltura.BackColor = Configuracion.Colores.BackColorPrincipalMenues;
                }
            }
        }

        private void ubicarPostIT()
        {
            try
            {
                int centroX = this.Width / 2;
                int centroY = this.Height / 2;

                // Only the last two assignments take effect. They put the post-it at the right
                // edge with a 2-pixel margin, at ten times espacioVertical from the top. For
                // example, a form 1200 wide and a post-it 300 wide give Left 898.
                this.frmPostIT.Left = centroX;
                this.frmPostIT.Top = centroY;
                this.frmPostIT.Left = this.Width - this.frmPostIT.Width - 2;
                this.frmPostIT.Top = espacioVertical * 10;
            }
            catch { }
        }

        private void VerificarMenuActualizacionPendiente()
        {
            try
            {
                // Control.Invoke needs a window handle, so one is created if the form has none
                // yet. Invoke then runs ApplyPendingUpdateState on the UI thread and waits for it.
                // Any exception, including one from that method, is swallowed.
                if (!IsHandleCreated)
                {
                    CreateHandle();
                }

                this.Invoke(new MethodInvoker(ApplyPendingUpdateState));
            }
            catch { }
        }
        #endregion

        #region Administracion
        private void ocultarOpcionesNivelUsuarioMenu(bool v)
        {
            // Passing true shows, and false hides, the administrator-level items: company
            // parameters, points of sale, company accounts, users, sale conditions, prices,
            // import, the IVA sales and purchase books, and their separators.
            parametrosDeLaEmpresaToolStripMenuItem.Visible = v ? true : false;
            puntosDeVentaToolStripMenuItem.Visible = v ? true : false;
            cuentasDeLaEmpresaToolStripMenuItem.Visible = v ? true : false;
            lineaSeparadoraEmpresaCuentasEmpresa.Visible = v ? true : false;
            usuariosToolStripMenuItem.Visible = v ? true : false;

            condicionesDeVentaToolStripMenuItem.Visible = v ? true : false;
            preciosToolStripMenuItem.Visible = v ? true : false;
            importarToolStripMenuItem.Visible = v ? true : false;
            lineaSeparadoraArticulosArticulos.Visible = v ? true : false;

            libroDeIVAVentasToolStripMenuItem.Visible = v ? true : false;
            libroDeIVAComprasToolStripMenuItem.Visible = v ? true : false;
        }
        #endregion

        //BASICAS ABRE VENTANAS:
        private void salirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }


        private void parámetrosDeLaEmpresaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.MDIForm(this, frmParametrosEmpresa.GetInstance(), 0, espacioVertical);
        }

        private void administrarEmpresasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.MDIForm(this, frmAdministrarEmpresas.GetInstance(), 0, espacioVertical);
        }

        private void frmMain_Resize(object sender, EventArgs e)
        {
            // The layout is adjusted first and the post-it is placed afterwards, because its
            // position uses the form's current width.
            AjustarGUI();
            ubicarPostIT();
        }

        private void nuevaFacturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            nuevaFactura(this);
        }
        private void nuevoReciboToolStripMenuItem_Click(object sender, EventArgs e)
        {
            nuevoRecibo();
        }

        private void nuevaNotaCréditoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            nuevaNotaCredito();
        }

        private void nuevaNotaDébitoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            nuevaNotaDebito();
        }

        private void nuevoPresupuestoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            nuevoPresupuesto(this);
        }

        public static void nuevaFactura(Form parent, string codigo_primer_articulo = null)
        {
            // This method is static so that other forms can open a new invoice under their own
            // parent. The optional article code is passed on to frmNuevoDocumento, and the child
            // is placed at x 0, y espacioVertical, like the other MDI children.
            Utils.MDIForm(parent, new frmNuevoDocumento(Documento.TipoDocum.Factura, null, true, codigo_primer_articulo), 0, espacioVertical);
        }

        private void nuevoRecibo()
        {
            Utils.MDIForm(this, new frmNuevoRecibo(), 0, espacioVertical);
        }

        
    }
}
