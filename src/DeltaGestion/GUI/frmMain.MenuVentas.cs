/*
 * Menu handlers for the main MDI form's sales, purchases, update, configuration, price list, tax
 * roll and barcode options. Most handlers only open a child window through Utils.MDIForm, many
 * using espacioVertical for placement. The slower jobs (the balances report, purging quotes,
 * generating barcodes) start a worker thread so the UI stays responsive. Those threads return to
 * the UI thread through Invoke, on this form or on the loading form. The update handler can end
 * the running process once it has launched the configured executable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using System.Net.Sockets;
using System.Threading;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using static DeltaGestion.Objetos.Documento;

namespace DeltaGestion.GUI
{
    public partial class frmMain : FormEx
    {
        #region EVENTOS
        
        /// <summary>
        /// Opens the backup-restore window as an MDI child, using the same placement values as the
        /// other list windows.
        /// </summary>
        private void restaurarRespaldoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.MDIForm(this, frmRestaurarRespaldo.GetInstance(), 0, espacioVertical);
        }

        /// <summary>
        /// The proxy and technical-parameter windows pass fixed numbers to Utils.MDIForm instead of
        /// espacioVertical.
        /// </summary>
        private void configurarProxyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.MDIForm(this, frmConfigurarProxy.GetInstance(), 250, 110);
        }

        private void servidorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.MDIForm(this, frmParametrosTecnicos.GetInstance(), 300, 250);
        }

        private void pruebasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.MDIForm(this, frmTerminalesActivas.GetInstance(), 0, espacioVertical);
        }

        #region Artículos
        #endregion

        #endregion

        #region VENTAS

        #region Facturas

        /// <summary>
        /// Opens the document search with no filters, unlike the quote search below, which
        /// restricts document types and letters.
        /// </summary>
        private void buscarDocumentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.MDIForm(this, frmBuscarDocumento.GetInstance(), 0, espacioVertical);
        }

        #endregion

        #region Deudores

        private void listarDeudaPendienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.MDIForm(this, frmListarDeudaPendiente.GetInstance(), 0, espacioVertical);
        }

        /// <summary>
        /// The three balance handlers differ only in which ReporteDeudaPor value they pass: sales,
        /// purchases, or both.
        /// </summary>
        private void saldosPorVentaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listarSaldos(DeltaGestion.Objetos.Reportes.ReporteDeudaPor.Ventas);
        }

        private void saldosPorCompraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listarSaldos(DeltaGestion.Objetos.Reportes.ReporteDeudaPor.Compras);
        }
        private void todosLosSaldosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listarSaldos(DeltaGestion.Objetos.Reportes.ReporteDeudaPor.VentasYCompras);
        }

        /// <summary>
        /// Shows a loading form at once, then builds the report on a worker thread. If the report
        /// has rows, the thread closes the loading form and hands CargarReporteGrafico to the UI
        /// thread through this form's Invoke. If the report is empty, it only closes the loading
        /// form, so the user sees nothing further.
        /// </summary>
        private void listarSaldos(DeltaGestion.Objetos.Reportes.ReporteDeudaPor deuda_por)
        {
            frmCargando frmCargando = new frmCargando();
            frmCargando.Show();
            var thrMostrarReporte = new Thread(() =>
            {
                frmVisualizadorReportes frmReporte = PrepararReporteListadoSaldos(0m, deuda_por);
                if (frmReporte != null)
                {
                    // The loading form belongs to the UI thread, so it has to be closed through
                    // its own Invoke rather than directly from the worker.
                    try { frmCargando.Invoke(new Cerrar(frmCargando.Cerrar)); }
                    catch { }
                    Invoke(new MostrarReporte(frmReporte.CargarReporteGrafico));
                }
                else
                    try { frmCargando.Invoke(new Cerrar(frmCargando.Cerrar)); }
                    catch { }
            });
            // The worker creates a WinForms form, which expects a single-threaded apartment. The
            // apartment state has to be set before Start; after Start the call fails.
            thrMostrarReporte.SetApartmentState(ApartmentState.STA);
            thrMostrarReporte.Start();
        }

        /// <summary>
        /// Fetches the balances report and returns null when FilasReporte is empty; listarSaldos
        /// uses that null to skip showing the viewer. Otherwise it fills the header parameters,
        /// loads the report layout and returns the form for the caller to display.
        /// </summary>
        private frmVisualizadorReportes PrepararReporteListadoSaldos(decimal saldoMayorQue, DeltaGestion.Objetos.Reportes.ReporteDeudaPor deuda_por)
        {
            ReporteDeudaPendiente rep = Objetos.Reportes.ReporteListadoSaldos(saldoMayorQue, deuda_por);
            if (rep.FilasReporte.Count < 1) return null;

            Dictionary<string, string> parametros;
            parametros = new Dictionary<string, string>();
            parametros.Add("@T_Fecha", Configuracion.FechaActual.ToShortDateString());
            // The only caller passes 0m, so @T_Total always prints as "0".
            parametros.Add("@T_Total", saldoMayorQue.ToString());

            // The "ListadoSaldos" key and TipoReporte.ListadoSaldos select the layout. The null
            // argument and the parameter dictionary are passed to the viewer as given.
            frmVisualizadorReportes frmReporte = new frmVisualizadorReportes("ListadoSaldos", null, rep, parametros) { NombreReporte = "Listado de Saldos" };
            frmReporte.CargarReporte(DeltaGestion.Objetos.Reportes.TipoReporte.ListadoSaldos, DeltaGestion.Objetos.Reportes.AlcanceColumnas.InvetarioDesapareceFecha);
            return frmReporte;
        }

        /// <summary>
        /// Shows the system's configured current date, Configuracion.FechaActual, not the machine
        /// clock, in short date format.
        /// </summary>
        private void mostrarFechaSistemaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult result = frmInformeMensaje.ShowDialog(Configuracion.FechaActual.ToShortDateString());
        }
        #endregion

        #region Presupuestos

        private void mostrarEtiquetaInstalaciónToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The label text is built from the configured Cuit: it is hashed with GetStringSHA and
            // the result is passed through Criptografia.Desencriptar. The dialog only displays it.
            var frmMsg = new frmInformeMensaje(Criptografia.Desencriptar(Criptografia.GetStringSHA(Configuracion.Parametros.Cuit)), "Etiqueta de Instalación");
            DialogResult result = frmMsg.ShowDialog();
        }
        #endregion

        #region Nuevo Pedido

        private void nuevoPedidoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NuevoPedido(this);
        }

        /// <summary>
        /// Public and static so other forms can open a new order window under their own parent.
        /// Each call creates a fresh frmNuevoPedido rather than reusing an instance.
        /// </summary>
        public static void NuevoPedido(Form parent)
        {
            Utils.MDIForm(parent, new frmNuevoPedido(), 0, espacioVertical);
        }
        #endregion

        #region Recibos

        private void nuevoReciboToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            nuevoRecibo();
        }
      
        #endregion

        #region Facturas
        #endregion

        #region Buscar Presupuesto

        /// <summary>
        /// The search window takes the types to omit, not the ones to allow. It lists Presupuesto
        /// as the only allowed type, asks DocumentoNegocio for the complement, and limits the
        /// letters to "X".
        /// </summary>
        private void buscarPresupuestoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<TipoDocum> tipoDocumPermitidos = new List<TipoDocum>();
            tipoDocumPermitidos.Add(TipoDocum.Presupuesto);
            List<TipoDocum> tipoDocumOmitidos = DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(tipoDocumPermitidos);
            List<string> letras_documentos = new List<string> { "X" };
            Utils.MDIForm(this, frmBuscarDocumento.GetInstance(tipoDocumOmitidos, true, letras_documentos), 0, espacioVertical);
        }

        #endregion

        #region Facturación

        private void facturaciónToolStripMenuItem1_Click(object sender, EventArgs e)
        {
        }
        
        #endregion

        #region Listar Presupuestos

        private void porFechaToolStripMenuItem4_Click(object sender, EventArgs e)
        {
            Utils.MDIForm(this, frmListarPresupuestos.GetInstance(), 0, espacioVertical);
        }

        /// <summary>
        /// This list window takes the allowed types directly, so no conversion to an omitted list
        /// is needed here.
        /// </summary>
        private void porArtículoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            List<TipoDocum> tipoDocumPermitidos = new List<TipoDocum>();
            tipoDocumPermitidos.Add(TipoDocum.Presupuesto);
            Utils.MDIForm(this, frmListarDocumentosPorArticulo.GetInstance(tipoDocumPermitidos), 0, espacioVertical);
        }
        #endregion

        #endregion

        #region COMPRAS

        #region Usuarios

        #endregion

        #region Pedidos

        private void listarPedidosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listarPedidos();
        }

        /// <summary>
        /// The listing windows are opened through small private helpers, so other code in the form
        /// can open them without going through the menu event.
        /// </summary>
        private void listarPedidos()
        {
            Utils.MDIForm(this, frmListarPedidos.GetInstance(), 0, espacioVertical);
        }

        #endregion

        #region Remitos
        private void listarRemitosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listarRemitos();
        }

        private void listarRemitos()
        {
            Utils.MDIForm(this, frmListarRemitos.GetInstance(), 0, espacioVertical);
        }
        #endregion

        #endregion

        #region ACTUALIZACIÓN

        /// <summary>
        /// Builds a warning made of a main text and a question. MAX_MENSAJES sizes the array,
        /// MENSAJE_PRINCIPAL and MENSAJE_PREGUNTA index it, and Utils.AjustarMensaje joins the
        /// parts. The activity log records both outcomes: confirm and cancel.
        /// </summary>
        private void avisoActualizaciónToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var message = new string[MAX_MENSAJES];
            message[MENSAJE_PRINCIPAL] = "Antes de Actualizar el Sistema, se recomienda hacer un Respaldo de Seguridad del mismo.\n" +
                                         "1) Seleccione la opción del Menú que le permita efectuar un respaldo del Sistema.\n" +
                                         IndicarVentanaDestino("Configuración y Herramientas") + ".\n" +
                                         "2) Pulse sobre el botón Respaldar.\n" + "\n" +
                                         "Si presenta problemas para actualizar, probablemente sea debido a una limitación de su IP.\n" +
                                         "Ingrese en menú " + IndicarVentanaDestino("Seguridad") + ", opción \"Agregar IP dinámicas a lista blanca de seguridad\".\n" +
                                         "--------------------------------------------------------------------------------------\n" +
                                         "Ver que el servidor acepte su "+IndicarVentanaDestino("IP")+", el Puerto de acceso a datos, y el Puerto web. Para ello ir a menú "+IndicarVentanaDestino("Configuración")+", opción \"Información al servidor\".\n" +
                                         "Los Puertos de acceso a datos y web, que deben coincidir con lo indicado en la información al servidor, encontrarlo en "+IndicarVentanaDestino("Respaldar a ruta")+",  opción \"Archivo Datos.obj\".\n" +
                                         "--------------------------------------------------------------------------------------\n";
            message[MENSAJE_PREGUNTA] = "¿Desea Actualizar el Sistema?";
            const string TITULO = "Advertencia Importante";
            if (DialogResult.OK == MessageBox.Show(Utils.AjustarMensaje(message), TITULO, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning))
            {
                DeltaWebService.RegistrarActividad(Actividad.UsoDeModulos, ModuloActividad.ConfirmacionActualizarSistema, "Confirma actualizar", ACTIVIDAD_EXITOSA);
                string carpetaDestino = Path.Combine(Configuracion.CarpetaSistema, ruta_carpeta_obtener_DeltaExe);
                string rutaDestino = Path.Combine(Configuracion.CarpetaSistema, DeltaGestionNegocio.sistema_exe);
                // Reads a version string from the executable in carpetaDestino. An empty or null
                // result skips the check, so both flags stay false and the else branch runs.
                string versionDeltaExeActualInt32Hexadecimal = DeltaGestionNegocio.LeerDeltaExe(carpetaDestino);
                bool deltaExeComprobado = false;
                bool enableShellOpen = false;
                if (!String.IsNullOrEmpty(versionDeltaExeActualInt32Hexadecimal))
                {
                    DeltaGestionNegocio.ComprobarDeltaExe(versionDeltaExeActualInt32Hexadecimal, ref deltaExeComprobado, ref enableShellOpen);
                }
                // Both flags set by ComprobarDeltaExe must be true. With bool operands, & gives
                // the same result as &&; it just evaluates both sides.
                if (deltaExeComprobado & enableShellOpen)
                {
                    try
                    {
                        // Marks this terminal's system as inactive before the new executable
                        // starts. Any exception here is ignored, so the update still proceeds.
                        TerminalNegocio.ActualizarEstadoSistema(new Terminal(Configuracion.IdentificadorSistema) { Sistema_activo = false });
                    }
                    catch { }
                    if (DeltaGestionNegocio.EjecutarSistema(rutaDestino))
                    {
                        // Once the executable at rutaDestino has been launched, the current
                        // process is killed at once. Kill skips normal form closing and shutdown
                        // code.
                        Process.GetCurrentProcess().Kill();
                    }
                    else
                    {
                        DialogResult dr = MessageBox.Show("No se pudo realizar la actualización automática.\n" +
                                                          "Cierre Delta e intente actualizar manualmente.\n\n" +
                                                          "La instalación continuará al reiniciar Delta",
                                                          "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // When the executable check does not pass, the pending-update flag is cleared
                    // and the update menu is hidden, so the option disappears until the flag is
                    // set again.
                    Configuracion.ActualizacionPendiente = false;
                    menuActualizacion.Visible = Configuracion.ActualizacionPendiente;
                    DialogResult dr = MessageBox.Show("Presione Aceptar para cerrar el Sistema y ejecutar el actualizador", "Atención", 
                        MessageBoxButtons.OK, MessageBoxIcon.Information);                    
                }
            }
            else
            {
                DeltaWebService.RegistrarActividad(Actividad.UsoDeModulos, ModuloActividad.ConfirmacionActualizarSistema, "Cancelar actualizar", ACTIVIDAD_EXITOSA);
            }
        }
        
        #endregion

        #region Configuración
        #region Purgar Presupuestos
        private void purgarPresupuestosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PurgarPresupuestos();
        }

        /// <summary>
        /// Asks for confirmation, then shows frmTrabajando as a child and runs its
        /// PurgarPresupuestos on a new thread. The method returns as soon as the thread starts, and
        /// the working form does the purge itself.
        /// </summary>
        private void PurgarPresupuestos()
        {
            if (this.ShowMessage("Esta herramienta borrará los presupuestos de venta anteriores a 30 días,\n" +
                                "conservando aquellos que se hallen convertidos a pedidos de venta.\n\n" +
                                "Espere un momento mientras se borran los documentos.\n" +
                                "Nota: El proceso de borrado puede llevar unos minutos.\n\n" +
                                "¿Desea continuar?", "Purgar Presupuestos", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;

            var frmTrabajando = new frmTrabajando("purgando presupuestos");
            Utils.MDIForm(this, frmTrabajando);

            var thrPurgarPresupuestos = new Thread(new ThreadStart(frmTrabajando.PurgarPresupuestos));
            thrPurgarPresupuestos.Start();           
        }
        #endregion
        #endregion

        #region Métodos Privados
        /// <summary>
        /// Lets a worker thread show a message. The call is marshalled to the UI thread through
        /// Invoke, which blocks the caller until ShowMessage returns. Unset arguments default to an
        /// OK button and no icon.
        /// </summary>
        private void alertar(string mensaje, string titulo = null, MessageBoxButtons boton = MessageBoxButtons.OK, MessageBoxIcon icono = MessageBoxIcon.None)
        {
            Invoke(new MethodInvoker(() => this.ShowMessage(mensaje, titulo, boton, icono)));
        }
        #endregion

        #region Lista de precios
        private void imprimirOEnviarListaDePrecioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.MDIForm(this, new frmImprimirEnviarLista(), 0, espacioVertical);
        }
        #endregion

        #region Padrones
        private void padronesIIBB_Argentina_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ImportarPadron(this);
        }

        /// <summary>
        /// Public and static, like NuevoPedido, so another form can open the tax-roll import under
        /// itself.
        /// </summary>
        public static void ImportarPadron(Form parent)
        {
            Utils.MDIForm(parent, frmImportarPadronIIBB.GetInstance(), 0, espacioVertical);
        }
        #endregion

        private void percepcionesARBAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.MDIForm(this, frmExportarPercepcionesARBA.GetInstance(), 0, espacioVertical);
        }

        #region Códigos de barra de artículos

        /// <summary>
        /// Puts the article list into barcode-report mode before showing it as a modal dialog owned
        /// by this form. The dialog result is not used.
        /// </summary>
        private void listaDeArtículosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmListarArticulos articulos = new frmListarArticulos();
            articulos.ReporteCodigosDeBarraEnLaLista(true);
            DialogResult resultado = articulos.ShowDialog(this);
        }

        private void generarFaltantesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            generarCodigosBarraFaltantes();
        }

        private void borrarTodosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            borrarCodigosBarra();
        }

        /// <summary>
        /// Returns without changes unless the user confirms. menuGeneral is disabled before the
        /// worker starts, so no menu action can run alongside the generation. The working form is
        /// shown as an MDI child and passed to the job with this form as Owner.
        /// </summary>
        private void generarCodigosBarraFaltantes()
        {
            if (MessageBox.Show("Se generarán los códigos de barra de los artículos que aún\n" +
                "no los poseen. Demorará algunos minutos la operación.\n\n" +
                "¿Desea continuar? ", "Generar Faltantes", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                return;

            // The counters start the job that generates the codes and reports them at the end.
            int analizados = 0;
            int con_barras = 0;
            int sin_barras = 0;
            int generados = 0;

            menuGeneral.Enabled = false;
            frmTrabajando frmTrabajando = new frmTrabajando("grabando");
            Utils.MDIForm(this, frmTrabajando);
            BarcodeGenerationJob trabajo = new BarcodeGenerationJob { analizados = analizados, con_barras = con_barras, sin_barras = sin_barras, generados = generados, frmTrabajando = frmTrabajando, Owner = this };
            
            // Generation runs on a worker thread; at the end the job closes the working form and
            // shows the totals on the UI thread.
            Thread thrGenerarCodigosFaltantes = new Thread(new ThreadStart(trabajo.RunBarcodeGeneration));
            // The method returns right after Start, so the UI thread stays free while the job
            // runs.
            thrGenerarCodigosFaltantes.Start();
        }

        #endregion
    }
}
