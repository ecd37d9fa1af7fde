using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.Threading;
using System.Reflection;
using Newtonsoft.Json;

using DeltaGestion.Negocio;


#if !CENTRALNICO
#endif

namespace DeltaGestion.GUI
{
    public partial class frmMain : FormEx
    {
        #region Encabezado

        public event _estadoSesionUsuario estadoSesionUsuario
        {
            add
            {
                _estadoSesionUsuario actual = this.handlerEstadoSesion;
                _estadoSesionUsuario esperado;
                do
                {
                    esperado = actual;
                    _estadoSesionUsuario nuevo = (_estadoSesionUsuario)Delegate.Combine(esperado, value);
                    actual = System.Threading.Interlocked.CompareExchange<_estadoSesionUsuario>(ref this.handlerEstadoSesion, nuevo, esperado);
                }
                while (actual != esperado);
            }
            remove
            {
                _estadoSesionUsuario actual = this.handlerEstadoSesion;
                _estadoSesionUsuario esperado;
                do
                {
                    esperado = actual;
                    _estadoSesionUsuario nuevo = (_estadoSesionUsuario)Delegate.Remove(esperado, value);
                    actual = System.Threading.Interlocked.CompareExchange<_estadoSesionUsuario>(ref this.handlerEstadoSesion, nuevo, esperado);
                }
                while (actual != esperado);
            }
        }

        #endregion

        private void DAODB_estadoConexionChanged(bool conectado)
        {
            if (this.AnunciandoEstadoConexion) return;

            string usuario = "<¿Usuario?>";
            try
            {
                if (Configuracion.UsuarioActivo != null) usuario = Configuracion.getUsuarioConc(Configuracion.UsuarioActivo.Usuario, " - ", Configuracion.UsuarioActivo.Usuario_nombre, "");
            }
            catch { }

            try
            {
                this.AnunciandoEstadoConexion = true;

                if (DeltaGestionNegocio.DummyQueryOK())
                {
                    try
                    {
                        if (this.frmConectando != null)
                        {
                            this.frmConectando.tareaFinalizada("Reconexión exitosa");
                            this.frmConectando = null;

                            lanzarThreadRegistrarActividad("RECONECTANDO_A_SERVIDOR", Configuracion.NombreMaquina, "Usuario " + usuario + " reconectado! " + Configuracion.TipoConexion.ToString() + " " + Configuracion.DB_IPHostMySQL);
                        }

                        try
                        {
                            if (!this.CerrandoSistema && !ThreadsConcurrentesNegocio.threadsActivos) ThreadsConcurrentesNegocio.IniciarThreads("DAODB_estadoConexionChanged()");
                        }
                        catch { }

                        return;
                    }
                    catch { }
                }

                string caller = string.Empty;
                try
                {
                    if (this.frmConectando == null)
                    {
                        caller = "A";
                        lanzarThreadRegistrarActividad("SE_HA_PERDIDO_CONEXION_AL_SERVIDOR", Configuracion.NombreMaquina, "Usuario " + usuario + " desconectado! " + Configuracion.TipoConexion.ToString() + " " + Configuracion.DB_IPHostMySQL);

                        caller = "B";
                        DetenerThreadsSinEsperar("DAODB_estadoConexionChanged()");

                        caller = "C";
                        DialogResult DR = CrearCartelReconectando("DAODB_estadoConexionChanged() #1");
                    }
                    else
                    {
                        caller = "D";
                        if (this.frmConectando.CierreSolicitado || !this.frmConectando.IsHandleCreated || this.frmConectando.IsDisposed)
                        {
                            caller = "EE";
                            DialogResult DR = CrearCartelReconectando("DAODB_estadoConexionChanged() #2");
                        }
                    }
                }
                catch (Exception exp)
                {
                    Configuracion.GrabarLogSistema(String.Join(" ", new String[] { caller, "Exception " + exp.Message, "", "Main.cs", "" }), true);
                    Configuracion.GrabarLogError(String.Join(" ", new String[] { caller, "Exception " + exp.Message, "", "Main.cs", "" }), true);

                    DialogResult DR = CrearCartelReconectando("DAODB_estadoConexionChanged() #excp");
                }
            }
            catch { }
            finally
            {
                this.AnunciandoEstadoConexion = false;
            }
        }
        private void DetenerThreadsSinEsperar(string caller = null)
        {

            try
            {
                new Thread(new ThreadStart(delegate ()
                {

                })).Start();
            }
            catch { }
        }
        private DialogResult CrearCartelReconectando(string caller)
        {
            DialogResult result = DialogResult.None;

            Configuracion.GrabarLogSistema(Configuracion.getLogManager(DeltaGestionNegocio.getError_DescribirOrigenLlamada(), caller, "Crear cartel reconectando"), false);

            string caller_5 = string.Empty;
            try
            {
                caller_5 = "D";
                this.frmConectando = null;

                caller_5 = "E";
                this.frmConectando = new frmTrabajando("SE HA PERDIDO LA CONEXIÓN CON EL SERVIDOR", 0, true);

                caller_5 = "F";
                this.Invoke(new MethodInvoker(delegate ()
                {
                    result = this.frmConectando.ShowDialog(null);
                }));
            }
            catch (Exception exp)
            {
                Configuracion.GrabarLogSistema(String.Join(" ", new String[] { caller, "Exception " + exp.Message, "", "Main.cs", "" }), true);
                Configuracion.GrabarLogError(String.Join(" ", new String[] { caller, "Exception " + exp.Message, "", "Main.cs", "" }), true);

                throw exp;
            }

            return result;
        }
        private void DAODB_errorBaseDeDatos(string error)
        {
            try
            {
                this.Invoke(new MethodInvoker(delegate ()
                {
                    using (frmMensaje MENSAJE = new frmMensaje("ERROR EN BASE DE DATOS", "SE PRODUJO EL SIGUIENTE ERROR: " + error, frmMensaje.EstiloMensaje.Error, true, false))
                    {
                        timer_anuncio.Enabled = true;

                        MENSAJE.ShowDialog();
                    }
                }));
            }
            catch { }
        }

        #region "Eventos: Cerrar sistema"

        private void frmMain_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            this.CerrarSistema(e.CloseReason);
        }
        public void CerrarSistemaForzosamente()
        {
            try
            {
                this.Invoke(new MethodInvoker(delegate ()
                {
                    this.Close();
                }));
            }
            catch { }
        }
        private void CerrarSistema(CloseReason closeReason, bool forzado_externamente = false)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            this.CerrandoSistema = true;

            if (forzado_externamente)
            {
                Configuracion.GrabarLogSistema(Configuracion.getLogManager(DeltaGestionNegocio.getError_DescribirOrigenLlamada(), "CerrarSistemaForzosamente()", "Cierre forzado externamente"), true);
            }
            else
            {
                Configuracion.GrabarLogSistema(Configuracion.getLogManager(DeltaGestionNegocio.getError_DescribirOrigenLlamada(), "CerrarSistema()", "Cierre: " + closeReason), true);
            }

            string usuario = "<¿Usuario?>";
            if (Configuracion.UsuarioActivo != null) usuario = Configuracion.UsuarioActivo.Usuario;

            Thread ThreadCerrandoSistema__LiberarBD = new Thread(new ThreadStart(delegate ()
            {
                DeltaGestionNegocio dbManager = new DeltaGestionNegocio();

                dbManager.cerrarConexiones();
            }));

            ThreadCerrandoSistema__LiberarBD.IsBackground = true;
            ThreadCerrandoSistema__LiberarBD.Start();

            this.cerrarSesion(false);

            if (this.timer_anuncio != null) this.timer_anuncio.Enabled = false;

            Thread ThreadCerrandoSistema__GrabarLog = new Thread(new ThreadStart(delegate ()
            {
                DeltaGestionNegocio dbManager = new DeltaGestionNegocio();
                dbManager.RegistrarActividad("SISTEMA_DESACTIVADO", Configuracion.NombreMaquina, "Usuario " + usuario + " ya no se ecuentra usando el sistema!", Configuracion.TipoConexion.ToString(), Configuracion.DB_IPHostMySQL);
            }));

            using (var frmCerrando = new frmTrabajando("CERRANDO SISTEMA", 0, true))
            {
                Configuracion.GrabarLogSistema("CerrarSistema() #2", true);

                ThreadCerrandoSistema__GrabarLog.IsBackground = true;
                ThreadCerrandoSistema__GrabarLog.Start();

                Configuracion.GrabarLogSistema("CerrarSistema() #3", true);

                DialogResult DR = frmCerrando.ShowDialog(null, true);
                Configuracion.GrabarLogSistema("CerrarSistema() #4", true);
                Application.Exit();
            }
            Configuracion.GrabarLogSistema("CerrarSistema() #5", true);
        }

        #endregion

        #region "Eventos: Menú GUI"

        private void Colorear(MenuStrip menuStrip, Color foreColor, Color backColor)
        {
            List<ToolStripMenuItem> items = new List<ToolStripMenuItem>();

            foreach (ToolStripItem item in menuStrip.Items)
            {
                ToolStripMenuItem subItem = item as ToolStripMenuItem;
                if (subItem != null)
                {
                    this._GetMenuItems(subItem, items, foreColor, backColor);
                    subItem.ForeColor = foreColor;
                    subItem.BackColor = backColor;
                }
            }
        }
        private void _GetMenuItems(ToolStripMenuItem item, List<ToolStripMenuItem> items, Color foreColor, Color backColor)
        {
            items.Add(item);
            foreach (ToolStripItem subItem in item.DropDownItems)
            {
                ToolStripMenuItem subMenu  = subItem as ToolStripMenuItem;
                if (subMenu != null)
                {
                    _GetMenuItems(subMenu, items, foreColor, backColor);
                    subMenu.ForeColor = foreColor;
                    subMenu.BackColor = backColor;
                }
            }
        }

        private void menuToolStripSeparator_Custom_Paint(System.Object sender, PaintEventArgs e)
        {
            ToolStripSeparator sepLine = (ToolStripSeparator)sender;

            e.Graphics.FillRectangle(new SolidBrush(this.menuGeneral.BackColor), 0, 0, sepLine.Width, sepLine.Height);
            e.Graphics.DrawLine(new Pen(this.menuGeneral.ForeColor), 30, sepLine.Height / 2, sepLine.Width - 4, sepLine.Height / 2);
        }
        private void AjustarGUI()
        {
            Configuracion.MainWidth = this.Width;
            Configuracion.MainHeight = this.Height;

            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            if (workingArea.Height <= 768 || this.Height <= 768)
            {
                espacioVertical = -2;
            }
            else
            {
                espacioVertical = 0;
            }
        }

        #endregion

        private void Main_Shown(object sender, EventArgs e)
        {
            cargarEmpresas();
        }
    }
}
