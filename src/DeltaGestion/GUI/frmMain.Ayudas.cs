using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmMain : FormEx
    {
        // Positions of the parts of a message built as an array and joined by Utils.AjustarMensaje.
        private const int MENSAJE_PRINCIPAL = 0;
        private const int MENSAJE_PREGUNTA = 1;
        private const int MAX_MENSAJES = 2;

        /// <summary>Outcome flag sent with an activity record that went well.</summary>
        private const bool ACTIVIDAD_EXITOSA = DeltaWebService.RegistroExitoso;

        /// <summary>The pending update left in the system folder, the same file the splash checks.</summary>
        private const string ruta_carpeta_obtener_DeltaExe = "-Delta.exe";

        /// <summary>Activity and module names recorded with the update confirmation.</summary>
        private static class Actividad
        {
            public const string UsoDeModulos = "UsoDeModulos";
        }

        private static class ModuloActividad
        {
            public const string ConfirmacionActualizarSistema = "ConfirmacionActualizarSistema";
        }

        /// <summary>Closes a loading form from another thread through Invoke.</summary>
        public delegate void Cerrar();

        /// <summary>Shows a prepared report on the main window's thread through Invoke.</summary>
        public delegate void MostrarReporte();

        /// <summary>
        /// Closes every window open inside the main window except the background.
        /// </summary>
        private void cerrarChilds()
        {
            foreach (Form hijo in this.MdiChildren)
            {
                if (hijo != background)
                    hijo.Close();
            }
        }

        /// <summary>
        /// Closes the main window; FormClosing then runs CerrarSistema.
        /// </summary>
        private void cerrarSistema()
        {
            this.Close();
        }

        /// <summary>
        /// Runs on the UI thread after the label was refreshed online: checks the stored activation
        /// again, which hides the menus when it no longer holds.
        /// </summary>
        internal void verificarEtiqueta()
        {
            validarCopia(false);
        }

        /// <summary>
        /// Worker-thread entry: warns, one point of sale at a time, about the fiscal points whose
        /// weekly report is overdue.
        /// </summary>
        private void AlertaPuntosSinInforme(List<PuntoVenta> puntos_sin_informes)
        {
            AfipNoticesClosure avisos = new AfipNoticesClosure();
            avisos.puntos_sin_informes = puntos_sin_informes;
            avisos.Owner = this;
            avisos.ShowAfipNotices();
        }

        /// <summary>
        /// Message box owned by the main window; "&lt;br&gt;" in the text are line breaks.
        /// </summary>
        internal DialogResult ShowMessage(string texto, string titulo = "", MessageBoxButtons botones = MessageBoxButtons.OK, MessageBoxIcon icono = MessageBoxIcon.None)
        {
            return Utils.ShowMessage(this, texto, titulo, botones, icono);
        }

        /// <summary>
        /// Marks the name of a window or menu inside a help text.
        /// </summary>
        private static string IndicarVentanaDestino(string ventana)
        {
            return "[" + ventana + "]";
        }

        /// <summary>
        /// The toggle on the status bar: the web service is shown as stopped.
        /// </summary>
        private void toolstripMenuStop_Click(object sender, EventArgs e)
        {
            ActualizarEstado(EstadoServicio_Nombre.Web_Service, EstadoServicio_Estado.Falla);
        }

        // Kitchen order printers and waiting screens: nothing of that kind is configured in this
        // system (see Utils.InicializarLectorDeComandasYKDS), so there is nothing to start.
        private void InicializarMandereCocina()
        {
        }

        private void InicializarEsperaCocina()
        {
        }
    }
}
