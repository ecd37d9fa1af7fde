namespace DeltaGestion.GUI
{
	using System;
	using System.Windows.Forms;
	using System.Threading;
	using System.Collections.Generic;
	using System.Linq;
	
	using System.Drawing.Printing;
	using System.IO.Ports;
	
	using DeltaGestion.Objetos;
	using DeltaGestion.Negocio;
	
	
	public partial class frmMain: DeltaGestion.FormEx
	{
		// INICIO CUESTIONES DE LAS OPCIONES 'MDI FORM'
		#region Inicio - Cuestiones de las Opciones 'MDI Form' y del código declarado por el usuario
        public void ActualizarInstalacion(bool grabaLog = true, string estado_sistema = null)
        {
            if (Configuracion.low_level_log) grabaLog = true;
			
			short i = 0;
			while (true)
			{
                i += 1;
                try
				{
                    if (grabaLog) Configuracion.GrabarLogSistema("ActualizarInstalacion", grabaLog);
                    
                    short i2 = 0;
                    while (true)
					{
                        i2 += 1;
                        ValidarTokenWebService();
                        if ((cliente != null && token != null) && (cliente.id >= 0 && !string.IsNullOrEmpty(token.token))) break;

                        if (grabaLog)
						{
                            Configuracion.GrabarLogSistema("ActualizarInstalacion: Token nulo. Reintento " + i2 + " de 3. Cliente del modulo de activacion: " + Configuracion.Parametros.Cuit, grabaLog);

                        }
                        if (i2 >= 3) return;
						System.Threading.Thread.Sleep(100);
                    }

                    if (grabaLog)
                    {
                        Configuracion.GrabarLogSistema("ActualizarInstalacion: Configuracion.Parametros.Cuit: " + Configuracion.Parametros.Cuit, grabaLog);
                    }
                    string ci = Utils.get_ci(Utils.GetSerialNumberList(), Configuracion.Parametros.Cuit);
                    string da = Utils.ConvertHexToChunks(ci);

                    if (!string.IsNullOrEmpty(estado_sistema))
					{
                        DeltaGestion.ws.pribetia.com.ar.dsDeltaRespuesta rs = Objetos.DeltaWebService.RegistrarActividad(estado_sistema, da, getDF(), token, grabaLog);
                    }

                    if (grabaLog)
                    {
                        Configuracion.GrabarLogSistema("ActualizarInstalacion: Etiqueta del archivo:" + da, grabaLog);
                    }

                    short j = 0;
                    while (true)
					{
                        j += 1;
                        DeltaGestion.ws.pribetia.com.ar.dsDeltaRespuesta rinst = Objetos.DeltaWebService.ConsultarActivacionEtiqueta(da, token, grabaLog);

                        if (rinst != null)
						{
                            if (rinst.codigo == 0)
							{
                                if (!string.IsNullOrEmpty(rinst.texto))
								{
                                    if (grabaLog)	{
                                        Configuracion.GrabarLogSistema("ActualizarInstalacion: Encontró un archivo único para el producto. Etigueta: ", grabaLog);
                                    }
                                    string et = rinst.texto;

                                    Configuracion.LowLevelLog("ActualizarInstalacion: code=" + rinst.texto, grabaLog, 0);

                                    if (Utils.vinst(ci, et))
									{
                                        bool registrar_activacion = true;
                                        bool esta_instalado = false;
                                        if (Configuracion.KeysSistema.ContainsKey((short)Configuracion.Parametros.Id_empresa)){
                                            if (!string.IsNullOrEmpty(Configuracion.KeysSistema[(short)Configuracion.Parametros.Id_empresa]))
											{
                                                Configuracion.LowLevelLog("ActualizarInstalacion: Existía una instalacion previa: ", grabaLog, 0);
                                                registrar_activacion = false;
												if (Configuracion.KeysSistema[(short)Configuracion.Parametros.Id_empresa] == Utils.eText(et))
												{
													Configuracion.LowLevelLog("ActualizarInstalacion: Se encontró la activación como instalada", grabaLog, 0);
													esta_instalado = true;
												}
                                            }
                                        }

										if (!esta_instalado)
										{
											Configuracion.LowLevelLog("ActualizarInstalacion: Armando Instalacion.", grabaLog, 0);
                                            Configuracion.KeysSistema[(short)Configuracion.Parametros.Id_empresa] = Utils.eText(et);
											Configuracion.GuardarConfiguracion();

											if (registrar_activacion)
											{
												Configuracion.GrabarLogSistema("ActualizarInstalacion: Estado 82 ", grabaLog);
												estado_sistema = "82";
												try
												{
													DeltaGestion.ws.pribetia.com.ar.dsDeltaRespuesta rs = Objetos.DeltaWebService.RegistrarActualizacionEtiqueta(da, et, false, token, grabaLog);
												}
												catch {
												}
											}
                                            else
											{
												Configuracion.GrabarLogSistema("ActualizarInstalacion: Estado 81 ", grabaLog);
                                                estado_sistema = "81";
                                                try
												{
                                                    DeltaGestion.ws.pribetia.com.ar.dsDeltaRespuesta rs = Objetos.DeltaWebService.RegistrarActualizacionEtiqueta(da, et, true, token, grabaLog);
                                                }
                                                catch { }
                                            }
                                            DeltaGestion.ws.pribetia.com.ar.dsDeltaRespuesta r = Objetos.DeltaWebService.RegistrarActividad(estado_sistema, da, rinst.texto, token, grabaLog);
                                        }

                                        break;
                                    }

                                    if (grabaLog)
									{
                                        Configuracion.GrabarLogSistema("ActualizarInstalacion: Volviendo...", grabaLog);
                                    }
                                    break;
                                }
							}
						}

                        if (grabaLog)
						{
                            string[] m = { "ActualizarInstalacion - Consultar Activacion Etiqueta. Error:", rinst != null ? rinst.codigo.ToString() : string.Empty, ". Mensaje:", rinst != null ? rinst.texto : null, ". Reintentando..." };
							Configuracion.GrabarLogSistema(string.Concat(m), grabaLog);
                        }
                        if (j >= 10) break;
                        
                        System.Threading.Thread.Sleep(100);
                    }
                    break;
                }
                catch (Exception ex)
                {
                    if (grabaLog) Configuracion.GrabarLogSistema("ActualizarInstalacion: " + ex.Message, grabaLog);
                    
                    if (i < 3)
                    {
                        System.Threading.Thread.Sleep(100);
                        continue;
                    }
                }
				break;
			}
		}
	
        private string getDF()
        {
            string ci;
            ci = "00000000000";
            string df = Configuracion.FechaActual.ToString("yyyyMMdd");
            string i = "F";
            int x = DeltaGestion.Negocio.DocumentoNegocio.ContarDocumentos(Documento.TipoDocum.Factura);
            return (ci + df + i + x);
        }

        private void ValidarTokenWebService()
        {
            TimeSpan diferencia;
            diferencia = DateTime.Now - fecha_hora_ultimo_token;
            if ((token == null || cliente == null) || ((fecha_hora_ultimo_token <= DateTime.MinValue && diferencia.TotalSeconds >= 3600)))
            {
                Dictionary<DeltaGestion.ws.pribetia.com.ar.TokenData, DeltaGestion.ws.pribetia.com.ar.ClienteDelta> a = DeltaGestion.Objetos.DeltaWebService.ObtenerTokenCliente(true);
                if ((a.Count) > 0)
				{
                    this.token = a.ElementAt(0).Key;
                    this.cliente = a.ElementAt(0).Value;
                    fecha_hora_ultimo_token = DateTime.Now;
                }
            }
        }

		private bool validarCopia(bool solicitar_activacion_manual)
		{
            Configuracion.LowLevelLog("mnuActivacionSistema_Click: Validar Copia - Inicio - Cuit ", true, 0);

            // Intentar encontrar una instalacion local previa
            string cuit_cmp = string.Empty;
            bool esta_habilitado = false;
			
			if (Configuracion.KeysSistema.ContainsKey((short)Configuracion.Parametros.Id_empresa)){
				if (!string.IsNullOrEmpty(Configuracion.KeysSistema[(short)Configuracion.Parametros.Id_empresa]))
				{
					cuit_cmp = Utils.get_ci(Utils.GetSerialNumberList(), Configuracion.Parametros.Cuit);
                    string et = Utils.dText(Configuracion.KeysSistema[(short)Configuracion.Parametros.Id_empresa]);
                    try { 
						esta_habilitado = Utils.vinst(cuit_cmp, et);
                    }
                    catch { }
                }
            }

            if (!esta_habilitado)
            {
                cerrarChilds();

                ocultarOpcionesPrincipalesMenu();

                // Ejecutar cuando sea una solicitud manual
                if (solicitar_activacion_manual)
                {
                    frmActivacionSistema frm = frmActivacionSistema.GetInstance();
                    frm.ResultadoActivacion += FrmActiva_ResultadoActivacion;
                    Utils.MDIForm(this, frm);
                }
            }
			
            Configuracion.LowLevelLog("mnuActivacionSistema_Click: Validar Copia - Fin", true, 0);
            return esta_habilitado;
		}
		
		private void lanzarThreadRegistrarActividad(string actividad, string valor = null, string respuesta = null)
		{
			if (valor == null) valor = string.Empty;
			if (respuesta == null) respuesta = string.Empty;

			Thread oTHRegistrarActividad = new Thread(() =>
            {
				if (Configuracion.NUMERO_INSTALACION == 0)
				{
					DeltaGestion.ws.pribetia.com.ar.dsDeltaRespuesta rsAct = Objetos.DeltaWebService.RegistrarActividadInstalacion(Configuracion.ETIQUETA_INSTALACION, actividad, valor, respuesta, Configuracion.SesionIniciada, Configuracion.UsuarioActivo.Id, Configuracion.MedioIvg.ToString().Split(','), false);
				}
				else
				{
					DeltaGestion.ws.pribetia.com.ar.dsDeltaRespuesta rsAct = Objetos.DeltaWebService.RegistrarActividadInstalacionHistorico(Configuracion.ETIQUETA_INSTALACION, actividad, valor, respuesta, Configuracion.SesionIniciada, Configuracion.UsuarioActivo.Id, Configuracion.NUMERO_INSTALACION, Configuracion.MedioIvg.ToString().Split(','), false);					
				}
            });
            oTHRegistrarActividad.Start();
		}
		
		private void validarUsuario()
		{		
			lanzarThreadActualizarInstalacion(true);
			
            Configuracion.LowLevelLog("frmMain.validarUsuario", true);
			
			login = new frmLogin();
            if ((UsuarioNegocio.CargarUsuarios(UsuarioNegocio.Cargar.ELIMINADO).Count > 0)){
                login.ResultadoLogin += ResultadoLogin;
				Utils.MDIForm(this, login, 0, espacioVertical);
                
                return;
            }
			
			frmPrimerUsuario frm = new frmPrimerUsuario();
			frm.ResultadoUsuario += ResultadoPrimerUsuario;
			Utils.MDIForm(this, frm, 0, espacioVertical);
		}

		private void lanzarThreadActualizarInstalacion(bool grabaLog = true, string estado_sistema = null, int sleep_inicial = 0)
        {
			Thread oTHActualizarInstalacion = new Thread(() =>
            {
				if (sleep_inicial > 0)Thread.Sleep(sleep_inicial);
                ActualizarInstalacion(grabaLog, estado_sistema);
            });
            oTHActualizarInstalacion.Start();
		}
		
		private void ResultadoPrimerUsuario(bool resultado, DeltaGestion.Objetos.UsuarioSistema usuario)
		{
			if (resultado)
			{
				Configuracion.SesionIniciada = true;
			    Configuracion.UsuarioActivo = usuario;
                abrirSucursal();
                cargarDatosEmpresaPorSucursal();
				actualizarTextosEmpresa();
			    habilitarMenu();
            }
			else
			{
				cerrarSistema();
			}
		}
		private void ResultadoLogin(bool resultado, DeltaGestion.Objetos.UsuarioSistema usuario)
		{
			if (resultado)
			{
				this.Controls.Remove(login);
				login = null;
                Configuracion.SesionIniciada = true;
                Configuracion.UsuarioActivo = usuario;
                abrirSucursal();
                cargarDatosEmpresaPorSucursal();
				actualizarTextosEmpresa();
			    habilitarMenu();
            }
			else
			{
				cerrarSistema();
			}
		}
		#endregion
		// FIN CUESTIONES DE LAS OPCIONES 'MDI FORM'
    
        #region Windows Form Designer generated code

        private ToolStripMenuItem facturaciónToolStripMenuItem1;
        private ToolStripMenuItem nuevoReciboToolStripMenuItem;
        private ToolStripMenuItem entidadesToolStripMenuItem1;
        private ToolStripMenuItem iVAVentasToolStripMenuItem;
        private ToolStripMenuItem libroDeIVAToolStripMenuItem;
        private ToolStripMenuItem detallePorFechaToolStripMenuItem;
        private ToolStripMenuItem totalesPorProvinciaToolStripMenuItem;
        private ToolStripMenuItem listarPorFechaToolStripMenuItem1;
        private ToolStripMenuItem iVAComprasToolStripMenuItem;
        private ToolStripMenuItem detallePorFechaToolStripMenuItem1;
        private ToolStripMenuItem libroDeIVADigitalexSIAPToolStripMenuItem;
        private ToolStripTextBox txtTextBoxMenu;
        private NotifyIcon window_icon_tray;
        private ToolStripStatusLabel status_label_WebService;
        private ToolStripStatusLabel status_label_Printer;
        private ToolStripStatusLabel status_label_SQLServer;
        private ToolStripButton button_toggle_ws;

        /// <summary>
        /// Builds the main window: the menu strip and its items, the update notice, the status bar
        /// and the tray icon, with every item wired to its handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuGeneral = new MenuStrip();
            this.menuActualizacion = new MenuStrip();
            this.avisoActualizaciónToolStripMenuItem = new ToolStripMenuItem();
            this.barraEstado = new StatusStrip();
            this.lblSucursal = new ToolStripStatusLabel();
            this.status_label_WebService = new ToolStripStatusLabel();
            this.status_label_Printer = new ToolStripStatusLabel();
            this.status_label_SQLServer = new ToolStripStatusLabel();
            this.button_toggle_ws = new ToolStripButton();
            this.window_icon_tray = new NotifyIcon(this.components);
            this.txtTextBoxMenu = new ToolStripTextBox();
            this.txtEstadoAFIP = new ToolStripTextBox();
            this.txtDolarBNA = new ToolStripTextBox();
            this.lblValorDolar = new ToolStripTextBox();
            this.txtMenuAltura = new ToolStripTextBox();
            this.toolStripMenuItem1 = new ToolStripMenuItem();
            this.respaldosToolStripMenuItem = new ToolStripMenuItem();
            this.respaldoToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.restaurarRespaldoToolStripMenuItem = new ToolStripMenuItem();
            this.configurarAutomatizaciónToolStripMenuItem = new ToolStripMenuItem();
            this.servidorToolStripMenuItem = new ToolStripMenuItem();
            this.ParametrosTecnicosToolStripMenuItem = new ToolStripMenuItem();
            this.configurarProxyToolStripMenuItem = new ToolStripMenuItem();
            this.pruebasToolStripMenuItem = new ToolStripMenuItem();
            this.lineaSeparadoraCerrarSesion = new ToolStripSeparator();
            this.mostrarFechaSistemaToolStripMenuItem = new ToolStripMenuItem();
            this.mostrarEtiquetaInstalaciónToolStripMenuItem = new ToolStripMenuItem();
            this.versiónMesAnoToolStripMenuItem = new ToolStripMenuItem();
            this.cerrarSesiónToolStripMenuItem = new ToolStripMenuItem();
            this.salirToolStripMenuItem = new ToolStripMenuItem();
            this.empresaToolStripMenuItem = new ToolStripMenuItem();
            this.parametrosDeLaEmpresaToolStripMenuItem = new ToolStripMenuItem();
            this.administrarEmpresasToolStripMenuItem = new ToolStripMenuItem();
            this.sucursalesToolStripMenuItem = new ToolStripMenuItem();
            this.puntosDeVentaToolStripMenuItem = new ToolStripMenuItem();
            this.lineaSeparadoraEmpresaCuentasEmpresa = new ToolStripSeparator();
            this.cuentasDeLaEmpresaToolStripMenuItem = new ToolStripMenuItem();
            this.usuariosToolStripMenuItem = new ToolStripMenuItem();
            this.administrarUsuariosToolStripMenuItem = new ToolStripMenuItem();
            this.plantillasEmailsToolStripMenuItem = new ToolStripMenuItem();
            this.configuraciónBalanzasToolStripMenuItem = new ToolStripMenuItem();
            this.tablasToolStripMenuItem = new ToolStripMenuItem();
            this.paísesToolStripMenuItem = new ToolStripMenuItem();
            this.provinciasToolStripMenuItem = new ToolStripMenuItem();
            this.localidadesToolStripMenuItem = new ToolStripMenuItem();
            this.lineaSeparadoraConfiguracionTablas = new ToolStripSeparator();
            this.iVAToolStripMenuItem = new ToolStripMenuItem();
            this.condicionesDeVentaToolStripMenuItem = new ToolStripMenuItem();
            this.unidadesDeMedidaToolStripMenuItem = new ToolStripMenuItem();
            this.monedasToolStripMenuItem = new ToolStripMenuItem();
            this.ventasToolStripMenuItem = new ToolStripMenuItem();
            this.facturaciónToolStripMenuItem = new ToolStripMenuItem();
            this.nuevaFacturaToolStripMenuItem = new ToolStripMenuItem();
            this.nuevaNotaCréditoToolStripMenuItem = new ToolStripMenuItem();
            this.nuevaNotaDébitoToolStripMenuItem = new ToolStripMenuItem();
            this.lineaSeparadoraFacturacionBuscarDocumento = new ToolStripSeparator();
            this.buscarDocumentoToolStripMenuItem = new ToolStripMenuItem();
            this.lineaSeparadoraFacturacionRemito = new ToolStripSeparator();
            this.facturarServiciosRecurrentesToolStripMenuItem = new ToolStripMenuItem();
            this.facturaciónToolStripMenuItem1 = new ToolStripMenuItem();
            this.nuevoReciboToolStripMenuItem1 = new ToolStripMenuItem();
            this.nuevoReciboToolStripMenuItem = new ToolStripMenuItem();
            this.lineaSeparadoraVentasFacturacion = new ToolStripSeparator();
            this.pedidosToolStripMenuItem = new ToolStripMenuItem();
            this.nuevoPedidoToolStripMenuItem = new ToolStripMenuItem();
            this.buscarPedidoToolStripMenuItem = new ToolStripMenuItem();
            this.listarPedidosToolStripMenuItem = new ToolStripMenuItem();
            this.importarPedidosToolStripMenuItem = new ToolStripMenuItem();
            this.facturarLoteDePedidosToolStripMenuItem = new ToolStripMenuItem();
            this.presupuestosToolStripMenuItem = new ToolStripMenuItem();
            this.nuevoPresupuestoToolStripMenuItem = new ToolStripMenuItem();
            this.buscarPresupuestoToolStripMenuItem = new ToolStripMenuItem();
            this.presupuestosToolStripMenuItem1 = new ToolStripMenuItem();
            this.porFechaToolStripMenuItem4 = new ToolStripMenuItem();
            this.porArtículoToolStripMenuItem1 = new ToolStripMenuItem();
            this.lineaSeparadoraPurgarPresupuestos = new ToolStripSeparator();
            this.purgarPresupuestosToolStripMenuItem = new ToolStripMenuItem();
            this.remitosYEnviosToolStripMenuItem = new ToolStripMenuItem();
            this.nuevoRemitoToolStripMenuItem = new ToolStripMenuItem();
            this.listarRemitosToolStripMenuItem = new ToolStripMenuItem();
            this.lineaSeparadoraRemitosTransportes = new ToolStripSeparator();
            this.transportesToolStripMenuItem = new ToolStripMenuItem();
            this.representantesToolStripMenuItem = new ToolStripMenuItem();
            this.lineaSeparadoraVentasImportacion = new ToolStripSeparator();
            this.importaciónToolStripMenuItem = new ToolStripMenuItem();
            this.importarRepresentantesToolStripMenuItem = new ToolStripMenuItem();
            this.cuentasCorrientesToolStripMenuItem = new ToolStripMenuItem();
            this.entidadesToolStripMenuItem = new ToolStripMenuItem();
            this.entidadesToolStripMenuItem1 = new ToolStripMenuItem();
            this.lineaSeparadoraCuentasCorrientesDeudaPendiente = new ToolStripSeparator();
            this.listarDeudaPendienteToolStripMenuItem = new ToolStripMenuItem();
            this.listadoDeSaldosToolStripMenuItem = new ToolStripMenuItem();
            this.saldosPorVentaToolStripMenuItem = new ToolStripMenuItem();
            this.saldosPorCompraToolStripMenuItem = new ToolStripMenuItem();
            this.todosLosSaldosToolStripMenuItem = new ToolStripMenuItem();
            this.artículosToolStripMenuItem1 = new ToolStripMenuItem();
            this.altaBajaModificaciónToolStripMenuItem = new ToolStripMenuItem();
            this.lineaSeparadoraArticulosArticulos = new ToolStripSeparator();
            this.rubrosToolStripMenuItem = new ToolStripMenuItem();
            this.marcasToolStripMenuItem = new ToolStripMenuItem();
            this.lineaSeparadoraArticulosRubros = new ToolStripSeparator();
            this.preciosToolStripMenuItem = new ToolStripMenuItem();
            this.listasDePrecioToolStripMenuItem = new ToolStripMenuItem();
            this.promocionesYRecargosToolStripMenuItem = new ToolStripMenuItem();
            this.actualizarPreciosToolStripMenuItem = new ToolStripMenuItem();
            this.actualizarImpuestosInternosToolStripMenuItem = new ToolStripMenuItem();
            this.modificarPreciosToolStripMenuItem = new ToolStripMenuItem();
            this.preciosDeVentaToolStripMenuItem = new ToolStripMenuItem();
            this.preciosDeCostoToolStripMenuItem = new ToolStripMenuItem();
            this.lineaSeparadoraPreciosListasManuales = new ToolStripSeparator();
            this.listasDePrecioManualesToolStripMenuItem = new ToolStripMenuItem();
            this.abmListasManualesToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem10 = new ToolStripSeparator();
            this.actualizarPreciosManualesToolStripMenuItem = new ToolStripMenuItem();
            this.lineaSeparadoraListasImprimir = new ToolStripSeparator();
            this.imprimirOEnviarListaDePrecioToolStripMenuItem = new ToolStripMenuItem();
            this.lineaSeparadoraArticulosPrecios = new ToolStripSeparator();
            this.stockToolStripMenuItem = new ToolStripMenuItem();
            this.ingresarMercaderíaToolStripMenuItem = new ToolStripMenuItem();
            this.remitoDeInventarioToolStripMenuItem = new ToolStripMenuItem();
            this.listadoDeStockToolStripMenuItem = new ToolStripMenuItem();
            this.lineaSeparadoraArticulosStock = new ToolStripSeparator();
            this.códigosDeBarraToolStripMenuItem = new ToolStripMenuItem();
            this.listaDeArtículosToolStripMenuItem = new ToolStripMenuItem();
            this.generarFaltantesToolStripMenuItem = new ToolStripMenuItem();
            this.borrarTodosToolStripMenuItem = new ToolStripMenuItem();
            this.barcode128ToolStripMenuItem = new ToolStripMenuItem();
            this.codificaciónToolStripMenuItem = new ToolStripMenuItem();
            this.recodificaciónParaConciliaciónDeEstadísticasToolStripMenuItem1 = new ToolStripMenuItem();
            this.mantenimientoToolStripMenuItem = new ToolStripMenuItem();
            this.borradoMasivoToolStripMenuItem = new ToolStripMenuItem();
            this.importarToolStripMenuItem = new ToolStripMenuItem();
            this.artículosToolStripMenuItem = new ToolStripMenuItem();
            this.rubrosToolStripMenuItem1 = new ToolStripMenuItem();
            this.marcasToolStripMenuItem1 = new ToolStripMenuItem();
            this.importarToolStripMenuItem1 = new ToolStripMenuItem();
            this.comprasToolStripMenuItem = new ToolStripMenuItem();
            this.ingresarComprobanteToolStripMenuItem = new ToolStripMenuItem();
            this.facturaToolStripMenuItem = new ToolStripMenuItem();
            this.notaCréditoToolStripMenuItem = new ToolStripMenuItem();
            this.notaDébitoToolStripMenuItem = new ToolStripMenuItem();
            this.egresosToolStripMenuItem = new ToolStripMenuItem();
            this.emitirOrdenDePagoToolStripMenuItem = new ToolStripMenuItem();
            this.importaciónToolStripMenuItem1 = new ToolStripMenuItem();
            this.importarComprobantesToolStripMenuItem = new ToolStripMenuItem();
            this.informesToolStripMenuItem1 = new ToolStripMenuItem();
            this.ventasToolStripMenuItem1 = new ToolStripMenuItem();
            this.libroDeIVAVentasToolStripMenuItem = new ToolStripMenuItem();
            this.iVAVentasToolStripMenuItem = new ToolStripMenuItem();
            this.libroDeIVAToolStripMenuItem = new ToolStripMenuItem();
            this.facturacionToolStripMenuItem = new ToolStripMenuItem();
            this.porFechaToolStripMenuItem = new ToolStripMenuItem();
            this.detallePorFechaToolStripMenuItem = new ToolStripMenuItem();
            this.porProvinciaToolStripMenuItem = new ToolStripMenuItem();
            this.totalesPorProvinciaToolStripMenuItem = new ToolStripMenuItem();
            this.porArtículoToolStripMenuItem = new ToolStripMenuItem();
            this.todosLosArtículosToolStripMenuItem = new ToolStripMenuItem();
            this.artículoPorDíaToolStripMenuItem = new ToolStripMenuItem();
            this.cobranzaToolStripMenuItem = new ToolStripMenuItem();
            this.porFechaToolStripMenuItem1 = new ToolStripMenuItem();
            this.listarPorFechaToolStripMenuItem1 = new ToolStripMenuItem();
            this.retencionesRecibidasToolStripMenuItem = new ToolStripMenuItem();
            this.impuestosInternosToolStripMenuItem = new ToolStripMenuItem();
            this.comprasToolStripMenuItem1 = new ToolStripMenuItem();
            this.libroDeIVAComprasToolStripMenuItem = new ToolStripMenuItem();
            this.iVAComprasToolStripMenuItem = new ToolStripMenuItem();
            this.facturasToolStripMenuItem = new ToolStripMenuItem();
            this.porFechaToolStripMenuItem2 = new ToolStripMenuItem();
            this.detallePorFechaToolStripMenuItem1 = new ToolStripMenuItem();
            this.pagosToolStripMenuItem = new ToolStripMenuItem();
            this.porFechaToolStripMenuItem3 = new ToolStripMenuItem();
            this.retencionesEmitidasToolStripMenuItem = new ToolStripMenuItem();
            this.reportesToolStripMenuItem = new ToolStripMenuItem();
            this.resumenDelMesCSVToolStripMenuItem = new ToolStripMenuItem();
            this.exportarToolStripMenuItem = new ToolStripMenuItem();
            this.exportaciónToolStripMenuItem = new ToolStripMenuItem();
            this.aFIPSIAPVentasToolStripMenuItem = new ToolStripMenuItem();
            this.libroDeIVADigitalexSIAPToolStripMenuItem = new ToolStripMenuItem();
            this.exportaciónToolStripMenuItem1 = new ToolStripMenuItem();
            this.misComprobantesEmitidosAFIPToolStripMenuItem = new ToolStripMenuItem();
            this.aFIPMisComprobantesRecibidosToolStripMenuItem = new ToolStripMenuItem();
            this.lineaSeparadoraPadrones = new ToolStripSeparator();
            this.padronesIIBB_Argentina_ToolStripMenuItem = new ToolStripMenuItem();
            this.percepcionesARBAToolStripMenuItem = new ToolStripMenuItem();
            this.retencionesARBAToolStripMenuItem = new ToolStripMenuItem();
            this.percepcionesNacionalesToolStripMenuItem = new ToolStripMenuItem();
            this.percepciónIVAToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this.otrosFormatosToolStripMenuItem = new ToolStripMenuItem();
            this.comprasCSVDiscriminadoToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem8 = new ToolStripSeparator();
            this.otrosFormatosToolStripMenuItem1 = new ToolStripMenuItem();
            this.ventasCSVDiscriminadoToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem9 = new ToolStripSeparator();
            this.exportaciónToolStripMenuItem2 = new ToolStripMenuItem();
            this.cobranzaCSVDiscriminadoToolStripMenuItem = new ToolStripMenuItem();
            this.soporteToolStripMenuItem = new ToolStripMenuItem();
            this.soporteIngresarToolStripMenuItem = new ToolStripMenuItem();
            this.lineaSeparadoraSoporteIngresar = new ToolStripSeparator();
            this.pruebaQRToolStripMenuItem = new ToolStripMenuItem();
            this.pruebasVariasToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem4 = new ToolStripSeparator();
            this.toolStripMenuItem5 = new ToolStripSeparator();
            this.toolStripMenuItem6 = new ToolStripSeparator();
            this.toolStripMenuItem7 = new ToolStripSeparator();
            this.menuGeneral.SuspendLayout();
            this.menuActualizacion.SuspendLayout();
            this.barraEstado.SuspendLayout();
            this.SuspendLayout();
            //
            // menuGeneral
            //
            this.menuGeneral.Items.AddRange(new ToolStripItem[] { this.toolStripMenuItem1, this.empresaToolStripMenuItem, this.tablasToolStripMenuItem, this.ventasToolStripMenuItem, this.cuentasCorrientesToolStripMenuItem, this.artículosToolStripMenuItem1, this.comprasToolStripMenuItem, this.informesToolStripMenuItem1, this.exportarToolStripMenuItem, this.soporteToolStripMenuItem, this.txtTextBoxMenu, this.txtEstadoAFIP, this.txtDolarBNA, this.lblValorDolar, this.txtMenuAltura });
            this.menuGeneral.Location = new System.Drawing.Point(0, 0);
            this.menuGeneral.Name = "menuGeneral";
            this.menuGeneral.Size = new System.Drawing.Size(1024, 27);
            this.menuGeneral.TabIndex = 0;
            //
            // toolStripMenuItem1
            //
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] { this.respaldosToolStripMenuItem, this.servidorToolStripMenuItem, this.ParametrosTecnicosToolStripMenuItem, this.configurarProxyToolStripMenuItem, this.pruebasToolStripMenuItem, this.lineaSeparadoraCerrarSesion, this.mostrarFechaSistemaToolStripMenuItem, this.mostrarEtiquetaInstalaciónToolStripMenuItem, this.versiónMesAnoToolStripMenuItem, this.cerrarSesiónToolStripMenuItem, this.salirToolStripMenuItem });
            this.toolStripMenuItem1.Text = "Sistema";
            //
            // respaldosToolStripMenuItem
            //
            this.respaldosToolStripMenuItem.Name = "respaldosToolStripMenuItem";
            this.respaldosToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.respaldoToolStripMenuItem, this.toolStripMenuItem2, this.restaurarRespaldoToolStripMenuItem, this.configurarAutomatizaciónToolStripMenuItem });
            this.respaldosToolStripMenuItem.Text = "Respaldos";
            //
            // respaldoToolStripMenuItem
            //
            this.respaldoToolStripMenuItem.Name = "respaldoToolStripMenuItem";
            this.respaldoToolStripMenuItem.Text = "Respaldo";
            this.respaldoToolStripMenuItem.Click += new EventHandler(this.respaldoToolStripMenuItem_Click);
            //
            // toolStripMenuItem2
            //
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            //
            // restaurarRespaldoToolStripMenuItem
            //
            this.restaurarRespaldoToolStripMenuItem.Name = "restaurarRespaldoToolStripMenuItem";
            this.restaurarRespaldoToolStripMenuItem.Text = "Restaurar respaldo";
            this.restaurarRespaldoToolStripMenuItem.Click += new EventHandler(this.restaurarRespaldoToolStripMenuItem_Click);
            //
            // configurarAutomatizaciónToolStripMenuItem
            //
            this.configurarAutomatizaciónToolStripMenuItem.Name = "configurarAutomatizaciónToolStripMenuItem";
            this.configurarAutomatizaciónToolStripMenuItem.Text = "Configurar automatización";
            //
            // servidorToolStripMenuItem
            //
            this.servidorToolStripMenuItem.Name = "servidorToolStripMenuItem";
            this.servidorToolStripMenuItem.Text = "Servidor";
            this.servidorToolStripMenuItem.Click += new EventHandler(this.servidorToolStripMenuItem_Click);
            //
            // ParametrosTecnicosToolStripMenuItem
            //
            this.ParametrosTecnicosToolStripMenuItem.Name = "ParametrosTecnicosToolStripMenuItem";
            this.ParametrosTecnicosToolStripMenuItem.Text = "Parámetros técnicos";
            this.ParametrosTecnicosToolStripMenuItem.Click += new EventHandler(this.ParametrosTecnicosToolStripMenuItem_Click);
            //
            // configurarProxyToolStripMenuItem
            //
            this.configurarProxyToolStripMenuItem.Name = "configurarProxyToolStripMenuItem";
            this.configurarProxyToolStripMenuItem.Text = "Configurar proxy";
            this.configurarProxyToolStripMenuItem.Click += new EventHandler(this.configurarProxyToolStripMenuItem_Click);
            //
            // pruebasToolStripMenuItem
            //
            this.pruebasToolStripMenuItem.Name = "pruebasToolStripMenuItem";
            this.pruebasToolStripMenuItem.Text = "Pruebas";
            this.pruebasToolStripMenuItem.Click += new EventHandler(this.pruebasToolStripMenuItem_Click);
            //
            // lineaSeparadoraCerrarSesion
            //
            this.lineaSeparadoraCerrarSesion.Name = "lineaSeparadoraCerrarSesion";
            //
            // mostrarFechaSistemaToolStripMenuItem
            //
            this.mostrarFechaSistemaToolStripMenuItem.Name = "mostrarFechaSistemaToolStripMenuItem";
            this.mostrarFechaSistemaToolStripMenuItem.Text = "Mostrar fecha del sistema";
            this.mostrarFechaSistemaToolStripMenuItem.Click += new EventHandler(this.mostrarFechaSistemaToolStripMenuItem_Click);
            //
            // mostrarEtiquetaInstalaciónToolStripMenuItem
            //
            this.mostrarEtiquetaInstalaciónToolStripMenuItem.Name = "mostrarEtiquetaInstalaciónToolStripMenuItem";
            this.mostrarEtiquetaInstalaciónToolStripMenuItem.Text = "Mostrar etiqueta instalación";
            this.mostrarEtiquetaInstalaciónToolStripMenuItem.Click += new EventHandler(this.mostrarEtiquetaInstalaciónToolStripMenuItem_Click);
            //
            // versiónMesAnoToolStripMenuItem
            //
            this.versiónMesAnoToolStripMenuItem.Name = "versiónMesAnoToolStripMenuItem";
            this.versiónMesAnoToolStripMenuItem.Text = "Versión";
            //
            // cerrarSesiónToolStripMenuItem
            //
            this.cerrarSesiónToolStripMenuItem.Name = "cerrarSesiónToolStripMenuItem";
            this.cerrarSesiónToolStripMenuItem.Text = "Cerrar sesión";
            this.cerrarSesiónToolStripMenuItem.Click += new EventHandler(this.cerrarSesiónToolStripMenuItem_Click);
            //
            // salirToolStripMenuItem
            //
            this.salirToolStripMenuItem.Name = "salirToolStripMenuItem";
            this.salirToolStripMenuItem.Text = "Salir";
            this.salirToolStripMenuItem.Click += new EventHandler(this.salirToolStripMenuItem_Click);
            //
            // empresaToolStripMenuItem
            //
            this.empresaToolStripMenuItem.Name = "empresaToolStripMenuItem";
            this.empresaToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.parametrosDeLaEmpresaToolStripMenuItem, this.administrarEmpresasToolStripMenuItem, this.sucursalesToolStripMenuItem, this.puntosDeVentaToolStripMenuItem, this.lineaSeparadoraEmpresaCuentasEmpresa, this.cuentasDeLaEmpresaToolStripMenuItem, this.usuariosToolStripMenuItem, this.plantillasEmailsToolStripMenuItem, this.configuraciónBalanzasToolStripMenuItem });
            this.empresaToolStripMenuItem.Text = "Empresa";
            //
            // parametrosDeLaEmpresaToolStripMenuItem
            //
            this.parametrosDeLaEmpresaToolStripMenuItem.Name = "parametrosDeLaEmpresaToolStripMenuItem";
            this.parametrosDeLaEmpresaToolStripMenuItem.Text = "Parámetros de la empresa";
            this.parametrosDeLaEmpresaToolStripMenuItem.Click += new EventHandler(this.parámetrosDeLaEmpresaToolStripMenuItem_Click);
            //
            // administrarEmpresasToolStripMenuItem
            //
            this.administrarEmpresasToolStripMenuItem.Name = "administrarEmpresasToolStripMenuItem";
            this.administrarEmpresasToolStripMenuItem.Text = "Administrar empresas";
            this.administrarEmpresasToolStripMenuItem.Click += new EventHandler(this.administrarEmpresasToolStripMenuItem_Click);
            //
            // sucursalesToolStripMenuItem
            //
            this.sucursalesToolStripMenuItem.Name = "sucursalesToolStripMenuItem";
            this.sucursalesToolStripMenuItem.Text = "Sucursales";
            this.sucursalesToolStripMenuItem.Click += new EventHandler(this.sucursalesToolStripMenuItem_Click);
            //
            // puntosDeVentaToolStripMenuItem
            //
            this.puntosDeVentaToolStripMenuItem.Name = "puntosDeVentaToolStripMenuItem";
            this.puntosDeVentaToolStripMenuItem.Text = "Puntos de venta";
            this.puntosDeVentaToolStripMenuItem.Click += new EventHandler(this.puntosDeVentaToolStripMenuItem_Click);
            //
            // lineaSeparadoraEmpresaCuentasEmpresa
            //
            this.lineaSeparadoraEmpresaCuentasEmpresa.Name = "lineaSeparadoraEmpresaCuentasEmpresa";
            //
            // cuentasDeLaEmpresaToolStripMenuItem
            //
            this.cuentasDeLaEmpresaToolStripMenuItem.Name = "cuentasDeLaEmpresaToolStripMenuItem";
            this.cuentasDeLaEmpresaToolStripMenuItem.Text = "Cuentas de la empresa";
            this.cuentasDeLaEmpresaToolStripMenuItem.Click += new EventHandler(this.cuentasDeLaEmpresaToolStripMenuItem_Click);
            //
            // usuariosToolStripMenuItem
            //
            this.usuariosToolStripMenuItem.Name = "usuariosToolStripMenuItem";
            this.usuariosToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.administrarUsuariosToolStripMenuItem });
            this.usuariosToolStripMenuItem.Text = "Usuarios";
            //
            // administrarUsuariosToolStripMenuItem
            //
            this.administrarUsuariosToolStripMenuItem.Name = "administrarUsuariosToolStripMenuItem";
            this.administrarUsuariosToolStripMenuItem.Text = "Administrar usuarios";
            this.administrarUsuariosToolStripMenuItem.Click += new EventHandler(this.administrarUsuariosToolStripMenuItem_Click);
            //
            // plantillasEmailsToolStripMenuItem
            //
            this.plantillasEmailsToolStripMenuItem.Name = "plantillasEmailsToolStripMenuItem";
            this.plantillasEmailsToolStripMenuItem.Text = "Plantillas de e-mails";
            this.plantillasEmailsToolStripMenuItem.Click += new EventHandler(this.plantillasEmailsToolStripMenuItem_Click);
            //
            // configuraciónBalanzasToolStripMenuItem
            //
            this.configuraciónBalanzasToolStripMenuItem.Name = "configuraciónBalanzasToolStripMenuItem";
            this.configuraciónBalanzasToolStripMenuItem.Text = "Configuración balanzas";
            this.configuraciónBalanzasToolStripMenuItem.Click += new EventHandler(this.configuraciónBalanzaToolStripMenuItem_Click);
            //
            // tablasToolStripMenuItem
            //
            this.tablasToolStripMenuItem.Name = "tablasToolStripMenuItem";
            this.tablasToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.paísesToolStripMenuItem, this.provinciasToolStripMenuItem, this.localidadesToolStripMenuItem, this.lineaSeparadoraConfiguracionTablas, this.iVAToolStripMenuItem, this.condicionesDeVentaToolStripMenuItem, this.unidadesDeMedidaToolStripMenuItem, this.monedasToolStripMenuItem });
            this.tablasToolStripMenuItem.Text = "Tablas";
            //
            // paísesToolStripMenuItem
            //
            this.paísesToolStripMenuItem.Name = "paísesToolStripMenuItem";
            this.paísesToolStripMenuItem.Text = "Países";
            //
            // provinciasToolStripMenuItem
            //
            this.provinciasToolStripMenuItem.Name = "provinciasToolStripMenuItem";
            this.provinciasToolStripMenuItem.Text = "Provincias";
            //
            // localidadesToolStripMenuItem
            //
            this.localidadesToolStripMenuItem.Name = "localidadesToolStripMenuItem";
            this.localidadesToolStripMenuItem.Text = "Localidades";
            this.localidadesToolStripMenuItem.Click += new EventHandler(this.localidadesToolStripMenuItem_Click);
            //
            // lineaSeparadoraConfiguracionTablas
            //
            this.lineaSeparadoraConfiguracionTablas.Name = "lineaSeparadoraConfiguracionTablas";
            //
            // iVAToolStripMenuItem
            //
            this.iVAToolStripMenuItem.Name = "iVAToolStripMenuItem";
            this.iVAToolStripMenuItem.Text = "IVA";
            this.iVAToolStripMenuItem.Click += new EventHandler(this.iVAToolStripMenuItem_Click);
            //
            // condicionesDeVentaToolStripMenuItem
            //
            this.condicionesDeVentaToolStripMenuItem.Name = "condicionesDeVentaToolStripMenuItem";
            this.condicionesDeVentaToolStripMenuItem.Text = "Condiciones de venta";
            this.condicionesDeVentaToolStripMenuItem.Click += new EventHandler(this.condicionesDeVentaToolStripMenuItem_Click);
            //
            // unidadesDeMedidaToolStripMenuItem
            //
            this.unidadesDeMedidaToolStripMenuItem.Name = "unidadesDeMedidaToolStripMenuItem";
            this.unidadesDeMedidaToolStripMenuItem.Text = "Unidades de medida";
            this.unidadesDeMedidaToolStripMenuItem.Click += new EventHandler(this.unidadesDeMedidaToolStripMenuItem_Click);
            //
            // monedasToolStripMenuItem
            //
            this.monedasToolStripMenuItem.Name = "monedasToolStripMenuItem";
            this.monedasToolStripMenuItem.Text = "Monedas";
            this.monedasToolStripMenuItem.Click += new EventHandler(this.monedasToolStripMenuItem_Click);
            //
            // ventasToolStripMenuItem
            //
            this.ventasToolStripMenuItem.Name = "ventasToolStripMenuItem";
            this.ventasToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.facturaciónToolStripMenuItem, this.nuevoReciboToolStripMenuItem1, this.nuevoReciboToolStripMenuItem, this.lineaSeparadoraVentasFacturacion, this.pedidosToolStripMenuItem, this.presupuestosToolStripMenuItem, this.remitosYEnviosToolStripMenuItem, this.representantesToolStripMenuItem, this.lineaSeparadoraVentasImportacion, this.importaciónToolStripMenuItem });
            this.ventasToolStripMenuItem.Text = "Ventas";
            //
            // facturaciónToolStripMenuItem
            //
            this.facturaciónToolStripMenuItem.Name = "facturaciónToolStripMenuItem";
            this.facturaciónToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.nuevaFacturaToolStripMenuItem, this.nuevaNotaCréditoToolStripMenuItem, this.nuevaNotaDébitoToolStripMenuItem, this.lineaSeparadoraFacturacionBuscarDocumento, this.buscarDocumentoToolStripMenuItem, this.lineaSeparadoraFacturacionRemito, this.facturarServiciosRecurrentesToolStripMenuItem, this.facturaciónToolStripMenuItem1 });
            this.facturaciónToolStripMenuItem.Text = "Facturación";
            //
            // nuevaFacturaToolStripMenuItem
            //
            this.nuevaFacturaToolStripMenuItem.Name = "nuevaFacturaToolStripMenuItem";
            this.nuevaFacturaToolStripMenuItem.Text = "Nueva factura";
            this.nuevaFacturaToolStripMenuItem.Click += new EventHandler(this.nuevaFacturaToolStripMenuItem_Click);
            //
            // nuevaNotaCréditoToolStripMenuItem
            //
            this.nuevaNotaCréditoToolStripMenuItem.Name = "nuevaNotaCréditoToolStripMenuItem";
            this.nuevaNotaCréditoToolStripMenuItem.Text = "Nueva nota de crédito";
            this.nuevaNotaCréditoToolStripMenuItem.Click += new EventHandler(this.nuevaNotaCréditoToolStripMenuItem_Click);
            //
            // nuevaNotaDébitoToolStripMenuItem
            //
            this.nuevaNotaDébitoToolStripMenuItem.Name = "nuevaNotaDébitoToolStripMenuItem";
            this.nuevaNotaDébitoToolStripMenuItem.Text = "Nueva nota de débito";
            this.nuevaNotaDébitoToolStripMenuItem.Click += new EventHandler(this.nuevaNotaDébitoToolStripMenuItem_Click);
            //
            // lineaSeparadoraFacturacionBuscarDocumento
            //
            this.lineaSeparadoraFacturacionBuscarDocumento.Name = "lineaSeparadoraFacturacionBuscarDocumento";
            //
            // buscarDocumentoToolStripMenuItem
            //
            this.buscarDocumentoToolStripMenuItem.Name = "buscarDocumentoToolStripMenuItem";
            this.buscarDocumentoToolStripMenuItem.Text = "Buscar documento";
            this.buscarDocumentoToolStripMenuItem.Click += new EventHandler(this.buscarDocumentoToolStripMenuItem_Click);
            //
            // lineaSeparadoraFacturacionRemito
            //
            this.lineaSeparadoraFacturacionRemito.Name = "lineaSeparadoraFacturacionRemito";
            //
            // facturarServiciosRecurrentesToolStripMenuItem
            //
            this.facturarServiciosRecurrentesToolStripMenuItem.Name = "facturarServiciosRecurrentesToolStripMenuItem";
            this.facturarServiciosRecurrentesToolStripMenuItem.Text = "Facturar servicios recurrentes";
            this.facturarServiciosRecurrentesToolStripMenuItem.Click += new EventHandler(this.facturarServiciosRecurrentesToolStripMenuItem_Click);
            //
            // facturaciónToolStripMenuItem1
            //
            this.facturaciónToolStripMenuItem1.Name = "facturaciónToolStripMenuItem1";
            this.facturaciónToolStripMenuItem1.Text = "Facturación";
            this.facturaciónToolStripMenuItem1.Click += new EventHandler(this.facturaciónToolStripMenuItem1_Click);
            //
            // nuevoReciboToolStripMenuItem1
            //
            this.nuevoReciboToolStripMenuItem1.Name = "nuevoReciboToolStripMenuItem1";
            this.nuevoReciboToolStripMenuItem1.Text = "Nuevo recibo";
            this.nuevoReciboToolStripMenuItem1.Click += new EventHandler(this.nuevoReciboToolStripMenuItem1_Click);
            //
            // nuevoReciboToolStripMenuItem
            //
            this.nuevoReciboToolStripMenuItem.Name = "nuevoReciboToolStripMenuItem";
            this.nuevoReciboToolStripMenuItem.Text = "Nuevo recibo";
            this.nuevoReciboToolStripMenuItem.Click += new EventHandler(this.nuevoReciboToolStripMenuItem_Click);
            //
            // lineaSeparadoraVentasFacturacion
            //
            this.lineaSeparadoraVentasFacturacion.Name = "lineaSeparadoraVentasFacturacion";
            //
            // pedidosToolStripMenuItem
            //
            this.pedidosToolStripMenuItem.Name = "pedidosToolStripMenuItem";
            this.pedidosToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.nuevoPedidoToolStripMenuItem, this.buscarPedidoToolStripMenuItem, this.listarPedidosToolStripMenuItem, this.importarPedidosToolStripMenuItem, this.facturarLoteDePedidosToolStripMenuItem });
            this.pedidosToolStripMenuItem.Text = "Pedidos";
            //
            // nuevoPedidoToolStripMenuItem
            //
            this.nuevoPedidoToolStripMenuItem.Name = "nuevoPedidoToolStripMenuItem";
            this.nuevoPedidoToolStripMenuItem.Text = "Nuevo pedido";
            this.nuevoPedidoToolStripMenuItem.Click += new EventHandler(this.nuevoPedidoToolStripMenuItem_Click);
            //
            // buscarPedidoToolStripMenuItem
            //
            this.buscarPedidoToolStripMenuItem.Name = "buscarPedidoToolStripMenuItem";
            this.buscarPedidoToolStripMenuItem.Text = "Buscar pedido";
            this.buscarPedidoToolStripMenuItem.Click += new EventHandler(this.buscarPedidoToolStripMenuItem_Click);
            //
            // listarPedidosToolStripMenuItem
            //
            this.listarPedidosToolStripMenuItem.Name = "listarPedidosToolStripMenuItem";
            this.listarPedidosToolStripMenuItem.Text = "Listar pedidos";
            this.listarPedidosToolStripMenuItem.Click += new EventHandler(this.listarPedidosToolStripMenuItem_Click);
            //
            // importarPedidosToolStripMenuItem
            //
            this.importarPedidosToolStripMenuItem.Name = "importarPedidosToolStripMenuItem";
            this.importarPedidosToolStripMenuItem.Text = "Importar pedidos";
            this.importarPedidosToolStripMenuItem.Click += new EventHandler(this.importarPedidosToolStripMenuItem_Click);
            //
            // facturarLoteDePedidosToolStripMenuItem
            //
            this.facturarLoteDePedidosToolStripMenuItem.Name = "facturarLoteDePedidosToolStripMenuItem";
            this.facturarLoteDePedidosToolStripMenuItem.Text = "Facturar lote de pedidos";
            this.facturarLoteDePedidosToolStripMenuItem.Click += new EventHandler(this.facturarLoteDePedidosToolStripMenuItem_Click);
            //
            // presupuestosToolStripMenuItem
            //
            this.presupuestosToolStripMenuItem.Name = "presupuestosToolStripMenuItem";
            this.presupuestosToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.nuevoPresupuestoToolStripMenuItem, this.buscarPresupuestoToolStripMenuItem, this.presupuestosToolStripMenuItem1, this.lineaSeparadoraPurgarPresupuestos, this.purgarPresupuestosToolStripMenuItem });
            this.presupuestosToolStripMenuItem.Text = "Presupuestos";
            //
            // nuevoPresupuestoToolStripMenuItem
            //
            this.nuevoPresupuestoToolStripMenuItem.Name = "nuevoPresupuestoToolStripMenuItem";
            this.nuevoPresupuestoToolStripMenuItem.Text = "Nuevo presupuesto";
            this.nuevoPresupuestoToolStripMenuItem.Click += new EventHandler(this.nuevoPresupuestoToolStripMenuItem_Click);
            //
            // buscarPresupuestoToolStripMenuItem
            //
            this.buscarPresupuestoToolStripMenuItem.Name = "buscarPresupuestoToolStripMenuItem";
            this.buscarPresupuestoToolStripMenuItem.Text = "Buscar presupuesto";
            this.buscarPresupuestoToolStripMenuItem.Click += new EventHandler(this.buscarPresupuestoToolStripMenuItem_Click);
            //
            // presupuestosToolStripMenuItem1
            //
            this.presupuestosToolStripMenuItem1.Name = "presupuestosToolStripMenuItem1";
            this.presupuestosToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] { this.porFechaToolStripMenuItem4, this.porArtículoToolStripMenuItem1 });
            this.presupuestosToolStripMenuItem1.Text = "Listados";
            //
            // porFechaToolStripMenuItem4
            //
            this.porFechaToolStripMenuItem4.Name = "porFechaToolStripMenuItem4";
            this.porFechaToolStripMenuItem4.Text = "Por fecha";
            this.porFechaToolStripMenuItem4.Click += new EventHandler(this.porFechaToolStripMenuItem4_Click);
            //
            // porArtículoToolStripMenuItem1
            //
            this.porArtículoToolStripMenuItem1.Name = "porArtículoToolStripMenuItem1";
            this.porArtículoToolStripMenuItem1.Text = "Por artículo";
            this.porArtículoToolStripMenuItem1.Click += new EventHandler(this.porArtículoToolStripMenuItem1_Click);
            //
            // lineaSeparadoraPurgarPresupuestos
            //
            this.lineaSeparadoraPurgarPresupuestos.Name = "lineaSeparadoraPurgarPresupuestos";
            //
            // purgarPresupuestosToolStripMenuItem
            //
            this.purgarPresupuestosToolStripMenuItem.Name = "purgarPresupuestosToolStripMenuItem";
            this.purgarPresupuestosToolStripMenuItem.Text = "Purgar presupuestos";
            this.purgarPresupuestosToolStripMenuItem.Click += new EventHandler(this.purgarPresupuestosToolStripMenuItem_Click);
            //
            // remitosYEnviosToolStripMenuItem
            //
            this.remitosYEnviosToolStripMenuItem.Name = "remitosYEnviosToolStripMenuItem";
            this.remitosYEnviosToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.nuevoRemitoToolStripMenuItem, this.listarRemitosToolStripMenuItem, this.lineaSeparadoraRemitosTransportes, this.transportesToolStripMenuItem });
            this.remitosYEnviosToolStripMenuItem.Text = "Remitos y envíos";
            //
            // nuevoRemitoToolStripMenuItem
            //
            this.nuevoRemitoToolStripMenuItem.Name = "nuevoRemitoToolStripMenuItem";
            this.nuevoRemitoToolStripMenuItem.Text = "Nuevo remito";
            this.nuevoRemitoToolStripMenuItem.Click += new EventHandler(this.nuevoRemitoToolStripMenuItem_Click);
            //
            // listarRemitosToolStripMenuItem
            //
            this.listarRemitosToolStripMenuItem.Name = "listarRemitosToolStripMenuItem";
            this.listarRemitosToolStripMenuItem.Text = "Listar remitos";
            this.listarRemitosToolStripMenuItem.Click += new EventHandler(this.listarRemitosToolStripMenuItem_Click);
            //
            // lineaSeparadoraRemitosTransportes
            //
            this.lineaSeparadoraRemitosTransportes.Name = "lineaSeparadoraRemitosTransportes";
            //
            // transportesToolStripMenuItem
            //
            this.transportesToolStripMenuItem.Name = "transportesToolStripMenuItem";
            this.transportesToolStripMenuItem.Text = "Transportes";
            this.transportesToolStripMenuItem.Click += new EventHandler(this.transportesToolStripMenuItem_Click);
            //
            // representantesToolStripMenuItem
            //
            this.representantesToolStripMenuItem.Name = "representantesToolStripMenuItem";
            this.representantesToolStripMenuItem.Text = "Representantes";
            this.representantesToolStripMenuItem.Click += new EventHandler(this.representantesToolStripMenuItem_Click);
            //
            // lineaSeparadoraVentasImportacion
            //
            this.lineaSeparadoraVentasImportacion.Name = "lineaSeparadoraVentasImportacion";
            //
            // importaciónToolStripMenuItem
            //
            this.importaciónToolStripMenuItem.Name = "importaciónToolStripMenuItem";
            this.importaciónToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.importarRepresentantesToolStripMenuItem });
            this.importaciónToolStripMenuItem.Text = "Importación";
            //
            // importarRepresentantesToolStripMenuItem
            //
            this.importarRepresentantesToolStripMenuItem.Name = "importarRepresentantesToolStripMenuItem";
            this.importarRepresentantesToolStripMenuItem.Text = "Importar representantes";
            this.importarRepresentantesToolStripMenuItem.Click += new EventHandler(this.importarRepresentantesToolStripMenuItem_Click);
            //
            // cuentasCorrientesToolStripMenuItem
            //
            this.cuentasCorrientesToolStripMenuItem.Name = "cuentasCorrientesToolStripMenuItem";
            this.cuentasCorrientesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.entidadesToolStripMenuItem, this.entidadesToolStripMenuItem1, this.lineaSeparadoraCuentasCorrientesDeudaPendiente, this.listarDeudaPendienteToolStripMenuItem, this.listadoDeSaldosToolStripMenuItem });
            this.cuentasCorrientesToolStripMenuItem.Text = "Cuentas corrientes";
            //
            // entidadesToolStripMenuItem
            //
            this.entidadesToolStripMenuItem.Name = "entidadesToolStripMenuItem";
            this.entidadesToolStripMenuItem.Text = "Entidades";
            this.entidadesToolStripMenuItem.Click += new EventHandler(this.entidadesToolStripMenuItem_Click);
            //
            // entidadesToolStripMenuItem1
            //
            this.entidadesToolStripMenuItem1.Name = "entidadesToolStripMenuItem1";
            this.entidadesToolStripMenuItem1.Text = "Deuda de agentes";
            this.entidadesToolStripMenuItem1.Click += new EventHandler(this.entidadesToolStripMenuItem1_Click);
            //
            // lineaSeparadoraCuentasCorrientesDeudaPendiente
            //
            this.lineaSeparadoraCuentasCorrientesDeudaPendiente.Name = "lineaSeparadoraCuentasCorrientesDeudaPendiente";
            //
            // listarDeudaPendienteToolStripMenuItem
            //
            this.listarDeudaPendienteToolStripMenuItem.Name = "listarDeudaPendienteToolStripMenuItem";
            this.listarDeudaPendienteToolStripMenuItem.Text = "Listar deuda pendiente";
            this.listarDeudaPendienteToolStripMenuItem.Click += new EventHandler(this.listarDeudaPendienteToolStripMenuItem_Click);
            //
            // listadoDeSaldosToolStripMenuItem
            //
            this.listadoDeSaldosToolStripMenuItem.Name = "listadoDeSaldosToolStripMenuItem";
            this.listadoDeSaldosToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.saldosPorVentaToolStripMenuItem, this.saldosPorCompraToolStripMenuItem, this.todosLosSaldosToolStripMenuItem });
            this.listadoDeSaldosToolStripMenuItem.Text = "Listado de saldos";
            //
            // saldosPorVentaToolStripMenuItem
            //
            this.saldosPorVentaToolStripMenuItem.Name = "saldosPorVentaToolStripMenuItem";
            this.saldosPorVentaToolStripMenuItem.Text = "Saldos por venta";
            this.saldosPorVentaToolStripMenuItem.Click += new EventHandler(this.saldosPorVentaToolStripMenuItem_Click);
            //
            // saldosPorCompraToolStripMenuItem
            //
            this.saldosPorCompraToolStripMenuItem.Name = "saldosPorCompraToolStripMenuItem";
            this.saldosPorCompraToolStripMenuItem.Text = "Saldos por compra";
            this.saldosPorCompraToolStripMenuItem.Click += new EventHandler(this.saldosPorCompraToolStripMenuItem_Click);
            //
            // todosLosSaldosToolStripMenuItem
            //
            this.todosLosSaldosToolStripMenuItem.Name = "todosLosSaldosToolStripMenuItem";
            this.todosLosSaldosToolStripMenuItem.Text = "Todos los saldos";
            this.todosLosSaldosToolStripMenuItem.Click += new EventHandler(this.todosLosSaldosToolStripMenuItem_Click);
            //
            // artículosToolStripMenuItem1
            //
            this.artículosToolStripMenuItem1.Name = "artículosToolStripMenuItem1";
            this.artículosToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] { this.altaBajaModificaciónToolStripMenuItem, this.lineaSeparadoraArticulosArticulos, this.rubrosToolStripMenuItem, this.marcasToolStripMenuItem, this.lineaSeparadoraArticulosRubros, this.preciosToolStripMenuItem, this.lineaSeparadoraArticulosPrecios, this.stockToolStripMenuItem, this.lineaSeparadoraArticulosStock, this.códigosDeBarraToolStripMenuItem, this.barcode128ToolStripMenuItem, this.codificaciónToolStripMenuItem, this.mantenimientoToolStripMenuItem, this.importarToolStripMenuItem });
            this.artículosToolStripMenuItem1.Text = "Artículos";
            //
            // altaBajaModificaciónToolStripMenuItem
            //
            this.altaBajaModificaciónToolStripMenuItem.Name = "altaBajaModificaciónToolStripMenuItem";
            this.altaBajaModificaciónToolStripMenuItem.Text = "Alta, baja y modificación";
            this.altaBajaModificaciónToolStripMenuItem.Click += new EventHandler(this.altaBajaModificaciónToolStripMenuItem_Click);
            //
            // lineaSeparadoraArticulosArticulos
            //
            this.lineaSeparadoraArticulosArticulos.Name = "lineaSeparadoraArticulosArticulos";
            //
            // rubrosToolStripMenuItem
            //
            this.rubrosToolStripMenuItem.Name = "rubrosToolStripMenuItem";
            this.rubrosToolStripMenuItem.Text = "Rubros";
            this.rubrosToolStripMenuItem.Click += new EventHandler(this.rubrosToolStripMenuItem_Click);
            //
            // marcasToolStripMenuItem
            //
            this.marcasToolStripMenuItem.Name = "marcasToolStripMenuItem";
            this.marcasToolStripMenuItem.Text = "Marcas";
            this.marcasToolStripMenuItem.Click += new EventHandler(this.marcasToolStripMenuItem_Click);
            //
            // lineaSeparadoraArticulosRubros
            //
            this.lineaSeparadoraArticulosRubros.Name = "lineaSeparadoraArticulosRubros";
            //
            // preciosToolStripMenuItem
            //
            this.preciosToolStripMenuItem.Name = "preciosToolStripMenuItem";
            this.preciosToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.listasDePrecioToolStripMenuItem, this.promocionesYRecargosToolStripMenuItem, this.actualizarPreciosToolStripMenuItem, this.actualizarImpuestosInternosToolStripMenuItem, this.modificarPreciosToolStripMenuItem, this.preciosDeVentaToolStripMenuItem, this.preciosDeCostoToolStripMenuItem, this.lineaSeparadoraPreciosListasManuales, this.listasDePrecioManualesToolStripMenuItem, this.lineaSeparadoraListasImprimir, this.imprimirOEnviarListaDePrecioToolStripMenuItem });
            this.preciosToolStripMenuItem.Text = "Precios";
            //
            // listasDePrecioToolStripMenuItem
            //
            this.listasDePrecioToolStripMenuItem.Name = "listasDePrecioToolStripMenuItem";
            this.listasDePrecioToolStripMenuItem.Text = "Listas de precio";
            this.listasDePrecioToolStripMenuItem.Click += new EventHandler(this.listasDePrecioToolStripMenuItem_Click_1);
            //
            // promocionesYRecargosToolStripMenuItem
            //
            this.promocionesYRecargosToolStripMenuItem.Name = "promocionesYRecargosToolStripMenuItem";
            this.promocionesYRecargosToolStripMenuItem.Text = "Promociones y recargos";
            this.promocionesYRecargosToolStripMenuItem.Click += new EventHandler(this.recargosYPromocionesToolStripMenuItem_Click);
            //
            // actualizarPreciosToolStripMenuItem
            //
            this.actualizarPreciosToolStripMenuItem.Name = "actualizarPreciosToolStripMenuItem";
            this.actualizarPreciosToolStripMenuItem.Text = "Actualizar precios";
            this.actualizarPreciosToolStripMenuItem.Click += new EventHandler(this.actualizarPreciosToolStripMenuItem_Click);
            //
            // actualizarImpuestosInternosToolStripMenuItem
            //
            this.actualizarImpuestosInternosToolStripMenuItem.Name = "actualizarImpuestosInternosToolStripMenuItem";
            this.actualizarImpuestosInternosToolStripMenuItem.Text = "Actualizar impuestos internos";
            this.actualizarImpuestosInternosToolStripMenuItem.Click += new EventHandler(this.actualizarImpuestosInternosToolStripMenuItem_Click);
            //
            // modificarPreciosToolStripMenuItem
            //
            this.modificarPreciosToolStripMenuItem.Name = "modificarPreciosToolStripMenuItem";
            this.modificarPreciosToolStripMenuItem.Text = "Modificar precios";
            this.modificarPreciosToolStripMenuItem.Click += new EventHandler(this.modificarPreciosToolStripMenuItem_Click);
            //
            // preciosDeVentaToolStripMenuItem
            //
            this.preciosDeVentaToolStripMenuItem.Name = "preciosDeVentaToolStripMenuItem";
            this.preciosDeVentaToolStripMenuItem.Text = "Precios de venta";
            this.preciosDeVentaToolStripMenuItem.Click += new EventHandler(this.preciosDeVentaToolStripMenuItem_Click);
            //
            // preciosDeCostoToolStripMenuItem
            //
            this.preciosDeCostoToolStripMenuItem.Name = "preciosDeCostoToolStripMenuItem";
            this.preciosDeCostoToolStripMenuItem.Text = "Precios de costo";
            this.preciosDeCostoToolStripMenuItem.Click += new EventHandler(this.preciosDeCostoToolStripMenuItem_Click);
            //
            // lineaSeparadoraPreciosListasManuales
            //
            this.lineaSeparadoraPreciosListasManuales.Name = "lineaSeparadoraPreciosListasManuales";
            //
            // listasDePrecioManualesToolStripMenuItem
            //
            this.listasDePrecioManualesToolStripMenuItem.Name = "listasDePrecioManualesToolStripMenuItem";
            this.listasDePrecioManualesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.abmListasManualesToolStripMenuItem, this.toolStripMenuItem10, this.actualizarPreciosManualesToolStripMenuItem });
            this.listasDePrecioManualesToolStripMenuItem.Text = "Listas de precio manuales";
            //
            // abmListasManualesToolStripMenuItem
            //
            this.abmListasManualesToolStripMenuItem.Name = "abmListasManualesToolStripMenuItem";
            this.abmListasManualesToolStripMenuItem.Text = "ABM de listas manuales";
            this.abmListasManualesToolStripMenuItem.Click += new EventHandler(this.abmListasManualesToolStripMenuItem_Click);
            //
            // toolStripMenuItem10
            //
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            //
            // actualizarPreciosManualesToolStripMenuItem
            //
            this.actualizarPreciosManualesToolStripMenuItem.Name = "actualizarPreciosManualesToolStripMenuItem";
            this.actualizarPreciosManualesToolStripMenuItem.Text = "Actualizar precios manuales";
            this.actualizarPreciosManualesToolStripMenuItem.Click += new EventHandler(this.actualizarPreciosManualesToolStripMenuItem_Click);
            //
            // lineaSeparadoraListasImprimir
            //
            this.lineaSeparadoraListasImprimir.Name = "lineaSeparadoraListasImprimir";
            //
            // imprimirOEnviarListaDePrecioToolStripMenuItem
            //
            this.imprimirOEnviarListaDePrecioToolStripMenuItem.Name = "imprimirOEnviarListaDePrecioToolStripMenuItem";
            this.imprimirOEnviarListaDePrecioToolStripMenuItem.Text = "Imprimir o enviar lista de precio";
            this.imprimirOEnviarListaDePrecioToolStripMenuItem.Click += new EventHandler(this.imprimirOEnviarListaDePrecioToolStripMenuItem_Click);
            //
            // lineaSeparadoraArticulosPrecios
            //
            this.lineaSeparadoraArticulosPrecios.Name = "lineaSeparadoraArticulosPrecios";
            //
            // stockToolStripMenuItem
            //
            this.stockToolStripMenuItem.Name = "stockToolStripMenuItem";
            this.stockToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.ingresarMercaderíaToolStripMenuItem, this.remitoDeInventarioToolStripMenuItem, this.listadoDeStockToolStripMenuItem });
            this.stockToolStripMenuItem.Text = "Stock";
            //
            // ingresarMercaderíaToolStripMenuItem
            //
            this.ingresarMercaderíaToolStripMenuItem.Name = "ingresarMercaderíaToolStripMenuItem";
            this.ingresarMercaderíaToolStripMenuItem.Text = "Ingresar mercadería";
            this.ingresarMercaderíaToolStripMenuItem.Click += new EventHandler(this.ingresarMercaderíaToolStripMenuItem_Click);
            //
            // remitoDeInventarioToolStripMenuItem
            //
            this.remitoDeInventarioToolStripMenuItem.Name = "remitoDeInventarioToolStripMenuItem";
            this.remitoDeInventarioToolStripMenuItem.Text = "Remito de inventario";
            this.remitoDeInventarioToolStripMenuItem.Click += new EventHandler(this.remitoDeInventarioToolStripMenuItem_Click);
            //
            // listadoDeStockToolStripMenuItem
            //
            this.listadoDeStockToolStripMenuItem.Name = "listadoDeStockToolStripMenuItem";
            this.listadoDeStockToolStripMenuItem.Text = "Listado de stock";
            this.listadoDeStockToolStripMenuItem.Click += new EventHandler(this.listadoDeStockToolStripMenuItem_Click);
            //
            // lineaSeparadoraArticulosStock
            //
            this.lineaSeparadoraArticulosStock.Name = "lineaSeparadoraArticulosStock";
            //
            // códigosDeBarraToolStripMenuItem
            //
            this.códigosDeBarraToolStripMenuItem.Name = "códigosDeBarraToolStripMenuItem";
            this.códigosDeBarraToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.listaDeArtículosToolStripMenuItem, this.generarFaltantesToolStripMenuItem, this.borrarTodosToolStripMenuItem });
            this.códigosDeBarraToolStripMenuItem.Text = "Códigos de barra";
            //
            // listaDeArtículosToolStripMenuItem
            //
            this.listaDeArtículosToolStripMenuItem.Name = "listaDeArtículosToolStripMenuItem";
            this.listaDeArtículosToolStripMenuItem.Text = "Lista de artículos";
            this.listaDeArtículosToolStripMenuItem.Click += new EventHandler(this.listaDeArtículosToolStripMenuItem_Click);
            //
            // generarFaltantesToolStripMenuItem
            //
            this.generarFaltantesToolStripMenuItem.Name = "generarFaltantesToolStripMenuItem";
            this.generarFaltantesToolStripMenuItem.Text = "Generar faltantes";
            this.generarFaltantesToolStripMenuItem.Click += new EventHandler(this.generarFaltantesToolStripMenuItem_Click);
            //
            // borrarTodosToolStripMenuItem
            //
            this.borrarTodosToolStripMenuItem.Name = "borrarTodosToolStripMenuItem";
            this.borrarTodosToolStripMenuItem.Text = "Borrar todos";
            this.borrarTodosToolStripMenuItem.Click += new EventHandler(this.borrarTodosToolStripMenuItem_Click);
            //
            // barcode128ToolStripMenuItem
            //
            this.barcode128ToolStripMenuItem.Name = "barcode128ToolStripMenuItem";
            this.barcode128ToolStripMenuItem.Text = "Barcode 128";
            this.barcode128ToolStripMenuItem.Click += new EventHandler(this.barcode128ToolStripMenuItem_Click);
            //
            // codificaciónToolStripMenuItem
            //
            this.codificaciónToolStripMenuItem.Name = "codificaciónToolStripMenuItem";
            this.codificaciónToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.recodificaciónParaConciliaciónDeEstadísticasToolStripMenuItem1 });
            this.codificaciónToolStripMenuItem.Text = "Codificación";
            //
            // recodificaciónParaConciliaciónDeEstadísticasToolStripMenuItem1
            //
            this.recodificaciónParaConciliaciónDeEstadísticasToolStripMenuItem1.Name = "recodificaciónParaConciliaciónDeEstadísticasToolStripMenuItem1";
            this.recodificaciónParaConciliaciónDeEstadísticasToolStripMenuItem1.Text = "Recodificación para conciliación de estadísticas";
            this.recodificaciónParaConciliaciónDeEstadísticasToolStripMenuItem1.Click += new EventHandler(this.recodificaciónParaConciliaciónDeEstadísticasToolStripMenuItem1_Click);
            //
            // mantenimientoToolStripMenuItem
            //
            this.mantenimientoToolStripMenuItem.Name = "mantenimientoToolStripMenuItem";
            this.mantenimientoToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.borradoMasivoToolStripMenuItem });
            this.mantenimientoToolStripMenuItem.Text = "Mantenimiento";
            //
            // borradoMasivoToolStripMenuItem
            //
            this.borradoMasivoToolStripMenuItem.Name = "borradoMasivoToolStripMenuItem";
            this.borradoMasivoToolStripMenuItem.Text = "Borrado masivo";
            this.borradoMasivoToolStripMenuItem.Click += new EventHandler(this.borradoMasivoToolStripMenuItem_Click);
            //
            // importarToolStripMenuItem
            //
            this.importarToolStripMenuItem.Name = "importarToolStripMenuItem";
            this.importarToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.artículosToolStripMenuItem, this.rubrosToolStripMenuItem1, this.marcasToolStripMenuItem1, this.importarToolStripMenuItem1 });
            this.importarToolStripMenuItem.Text = "Importar";
            //
            // artículosToolStripMenuItem
            //
            this.artículosToolStripMenuItem.Name = "artículosToolStripMenuItem";
            this.artículosToolStripMenuItem.Text = "Artículos";
            this.artículosToolStripMenuItem.Click += new EventHandler(this.artículosToolStripMenuItem_Click_1);
            //
            // rubrosToolStripMenuItem1
            //
            this.rubrosToolStripMenuItem1.Name = "rubrosToolStripMenuItem1";
            this.rubrosToolStripMenuItem1.Text = "Rubros";
            this.rubrosToolStripMenuItem1.Click += new EventHandler(this.rubrosToolStripMenuItem1_Click);
            //
            // marcasToolStripMenuItem1
            //
            this.marcasToolStripMenuItem1.Name = "marcasToolStripMenuItem1";
            this.marcasToolStripMenuItem1.Text = "Marcas";
            this.marcasToolStripMenuItem1.Click += new EventHandler(this.marcasToolStripMenuItem1_Click);
            //
            // importarToolStripMenuItem1
            //
            this.importarToolStripMenuItem1.Name = "importarToolStripMenuItem1";
            this.importarToolStripMenuItem1.Text = "Entidades";
            this.importarToolStripMenuItem1.Click += new EventHandler(this.importarToolStripMenuItem1_Click);
            //
            // comprasToolStripMenuItem
            //
            this.comprasToolStripMenuItem.Name = "comprasToolStripMenuItem";
            this.comprasToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.ingresarComprobanteToolStripMenuItem, this.egresosToolStripMenuItem, this.importaciónToolStripMenuItem1 });
            this.comprasToolStripMenuItem.Text = "Compras";
            //
            // ingresarComprobanteToolStripMenuItem
            //
            this.ingresarComprobanteToolStripMenuItem.Name = "ingresarComprobanteToolStripMenuItem";
            this.ingresarComprobanteToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.facturaToolStripMenuItem, this.notaCréditoToolStripMenuItem, this.notaDébitoToolStripMenuItem });
            this.ingresarComprobanteToolStripMenuItem.Text = "Ingresar comprobante";
            //
            // facturaToolStripMenuItem
            //
            this.facturaToolStripMenuItem.Name = "facturaToolStripMenuItem";
            this.facturaToolStripMenuItem.Text = "Factura";
            this.facturaToolStripMenuItem.Click += new EventHandler(this.facturaToolStripMenuItem_Click);
            //
            // notaCréditoToolStripMenuItem
            //
            this.notaCréditoToolStripMenuItem.Name = "notaCréditoToolStripMenuItem";
            this.notaCréditoToolStripMenuItem.Text = "Nota de crédito";
            this.notaCréditoToolStripMenuItem.Click += new EventHandler(this.notaCréditoToolStripMenuItem_Click);
            //
            // notaDébitoToolStripMenuItem
            //
            this.notaDébitoToolStripMenuItem.Name = "notaDébitoToolStripMenuItem";
            this.notaDébitoToolStripMenuItem.Text = "Nota de débito";
            this.notaDébitoToolStripMenuItem.Click += new EventHandler(this.notaDébitoToolStripMenuItem_Click);
            //
            // egresosToolStripMenuItem
            //
            this.egresosToolStripMenuItem.Name = "egresosToolStripMenuItem";
            this.egresosToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.emitirOrdenDePagoToolStripMenuItem });
            this.egresosToolStripMenuItem.Text = "Egresos";
            //
            // emitirOrdenDePagoToolStripMenuItem
            //
            this.emitirOrdenDePagoToolStripMenuItem.Name = "emitirOrdenDePagoToolStripMenuItem";
            this.emitirOrdenDePagoToolStripMenuItem.Text = "Emitir orden de pago";
            this.emitirOrdenDePagoToolStripMenuItem.Click += new EventHandler(this.emitirOrdenDePagoToolStripMenuItem_Click);
            //
            // importaciónToolStripMenuItem1
            //
            this.importaciónToolStripMenuItem1.Name = "importaciónToolStripMenuItem1";
            this.importaciónToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] { this.importarComprobantesToolStripMenuItem });
            this.importaciónToolStripMenuItem1.Text = "Importación";
            //
            // importarComprobantesToolStripMenuItem
            //
            this.importarComprobantesToolStripMenuItem.Name = "importarComprobantesToolStripMenuItem";
            this.importarComprobantesToolStripMenuItem.Text = "Importar comprobantes";
            this.importarComprobantesToolStripMenuItem.Click += new EventHandler(this.importarComprobantesToolStripMenuItem_Click);
            //
            // informesToolStripMenuItem1
            //
            this.informesToolStripMenuItem1.Name = "informesToolStripMenuItem1";
            this.informesToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] { this.ventasToolStripMenuItem1, this.comprasToolStripMenuItem1, this.reportesToolStripMenuItem });
            this.informesToolStripMenuItem1.Text = "Informes";
            //
            // ventasToolStripMenuItem1
            //
            this.ventasToolStripMenuItem1.Name = "ventasToolStripMenuItem1";
            this.ventasToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] { this.libroDeIVAVentasToolStripMenuItem, this.iVAVentasToolStripMenuItem, this.libroDeIVAToolStripMenuItem, this.facturacionToolStripMenuItem, this.cobranzaToolStripMenuItem, this.impuestosInternosToolStripMenuItem });
            this.ventasToolStripMenuItem1.Text = "Ventas";
            //
            // libroDeIVAVentasToolStripMenuItem
            //
            this.libroDeIVAVentasToolStripMenuItem.Name = "libroDeIVAVentasToolStripMenuItem";
            this.libroDeIVAVentasToolStripMenuItem.Text = "Libro de IVA ventas";
            this.libroDeIVAVentasToolStripMenuItem.Click += new EventHandler(this.libroDeIVAVentasToolStripMenuItem_Click);
            //
            // iVAVentasToolStripMenuItem
            //
            this.iVAVentasToolStripMenuItem.Name = "iVAVentasToolStripMenuItem";
            this.iVAVentasToolStripMenuItem.Text = "IVA ventas";
            this.iVAVentasToolStripMenuItem.Click += new EventHandler(this.iVAVentasToolStripMenuItem_Click);
            //
            // libroDeIVAToolStripMenuItem
            //
            this.libroDeIVAToolStripMenuItem.Name = "libroDeIVAToolStripMenuItem";
            this.libroDeIVAToolStripMenuItem.Text = "Libro de IVA (anterior)";
            this.libroDeIVAToolStripMenuItem.Click += new EventHandler(this.libroDeIVAToolStripMenuItem_Click);
            //
            // facturacionToolStripMenuItem
            //
            this.facturacionToolStripMenuItem.Name = "facturacionToolStripMenuItem";
            this.facturacionToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.porFechaToolStripMenuItem, this.detallePorFechaToolStripMenuItem, this.porProvinciaToolStripMenuItem, this.totalesPorProvinciaToolStripMenuItem, this.porArtículoToolStripMenuItem });
            this.facturacionToolStripMenuItem.Text = "Facturación";
            //
            // porFechaToolStripMenuItem
            //
            this.porFechaToolStripMenuItem.Name = "porFechaToolStripMenuItem";
            this.porFechaToolStripMenuItem.Text = "Por fecha";
            this.porFechaToolStripMenuItem.Click += new EventHandler(this.porFechaToolStripMenuItem_Click);
            //
            // detallePorFechaToolStripMenuItem
            //
            this.detallePorFechaToolStripMenuItem.Name = "detallePorFechaToolStripMenuItem";
            this.detallePorFechaToolStripMenuItem.Text = "Detalle por fecha";
            this.detallePorFechaToolStripMenuItem.Click += new EventHandler(this.detallePorFechaToolStripMenuItem_Click);
            //
            // porProvinciaToolStripMenuItem
            //
            this.porProvinciaToolStripMenuItem.Name = "porProvinciaToolStripMenuItem";
            this.porProvinciaToolStripMenuItem.Text = "Por provincia";
            this.porProvinciaToolStripMenuItem.Click += new EventHandler(this.porProvinciaToolStripMenuItem_Click);
            //
            // totalesPorProvinciaToolStripMenuItem
            //
            this.totalesPorProvinciaToolStripMenuItem.Name = "totalesPorProvinciaToolStripMenuItem";
            this.totalesPorProvinciaToolStripMenuItem.Text = "Totales por provincia";
            this.totalesPorProvinciaToolStripMenuItem.Click += new EventHandler(this.totalesPorProvinciaToolStripMenuItem_Click);
            //
            // porArtículoToolStripMenuItem
            //
            this.porArtículoToolStripMenuItem.Name = "porArtículoToolStripMenuItem";
            this.porArtículoToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.todosLosArtículosToolStripMenuItem, this.artículoPorDíaToolStripMenuItem });
            this.porArtículoToolStripMenuItem.Text = "Por artículo";
            //
            // todosLosArtículosToolStripMenuItem
            //
            this.todosLosArtículosToolStripMenuItem.Name = "todosLosArtículosToolStripMenuItem";
            this.todosLosArtículosToolStripMenuItem.Text = "Todos los artículos";
            this.todosLosArtículosToolStripMenuItem.Click += new EventHandler(this.todosLosArtículosToolStripMenuItem_Click);
            //
            // artículoPorDíaToolStripMenuItem
            //
            this.artículoPorDíaToolStripMenuItem.Name = "artículoPorDíaToolStripMenuItem";
            this.artículoPorDíaToolStripMenuItem.Text = "Artículo por día";
            this.artículoPorDíaToolStripMenuItem.Click += new EventHandler(this.artículoPorDíaToolStripMenuItem_Click);
            //
            // cobranzaToolStripMenuItem
            //
            this.cobranzaToolStripMenuItem.Name = "cobranzaToolStripMenuItem";
            this.cobranzaToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.porFechaToolStripMenuItem1, this.listarPorFechaToolStripMenuItem1, this.retencionesRecibidasToolStripMenuItem });
            this.cobranzaToolStripMenuItem.Text = "Cobranza";
            //
            // porFechaToolStripMenuItem1
            //
            this.porFechaToolStripMenuItem1.Name = "porFechaToolStripMenuItem1";
            this.porFechaToolStripMenuItem1.Text = "Por fecha";
            this.porFechaToolStripMenuItem1.Click += new EventHandler(this.porFechaToolStripMenuItem1_Click);
            //
            // listarPorFechaToolStripMenuItem1
            //
            this.listarPorFechaToolStripMenuItem1.Name = "listarPorFechaToolStripMenuItem1";
            this.listarPorFechaToolStripMenuItem1.Text = "Listar por fecha";
            this.listarPorFechaToolStripMenuItem1.Click += new EventHandler(this.listarPorFechaToolStripMenuItem1_Click);
            //
            // retencionesRecibidasToolStripMenuItem
            //
            this.retencionesRecibidasToolStripMenuItem.Name = "retencionesRecibidasToolStripMenuItem";
            this.retencionesRecibidasToolStripMenuItem.Text = "Retenciones recibidas";
            //
            // impuestosInternosToolStripMenuItem
            //
            this.impuestosInternosToolStripMenuItem.Name = "impuestosInternosToolStripMenuItem";
            this.impuestosInternosToolStripMenuItem.Text = "Impuestos internos";
            this.impuestosInternosToolStripMenuItem.Click += new EventHandler(this.impuestosInternosToolStripMenuItem_Click);
            //
            // comprasToolStripMenuItem1
            //
            this.comprasToolStripMenuItem1.Name = "comprasToolStripMenuItem1";
            this.comprasToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] { this.libroDeIVAComprasToolStripMenuItem, this.iVAComprasToolStripMenuItem, this.facturasToolStripMenuItem, this.pagosToolStripMenuItem });
            this.comprasToolStripMenuItem1.Text = "Compras";
            //
            // libroDeIVAComprasToolStripMenuItem
            //
            this.libroDeIVAComprasToolStripMenuItem.Name = "libroDeIVAComprasToolStripMenuItem";
            this.libroDeIVAComprasToolStripMenuItem.Text = "Libro de IVA compras";
            this.libroDeIVAComprasToolStripMenuItem.Click += new EventHandler(this.libroDeIVAComprasToolStripMenuItem_Click);
            //
            // iVAComprasToolStripMenuItem
            //
            this.iVAComprasToolStripMenuItem.Name = "iVAComprasToolStripMenuItem";
            this.iVAComprasToolStripMenuItem.Text = "IVA compras";
            this.iVAComprasToolStripMenuItem.Click += new EventHandler(this.iVAComprasToolStripMenuItem_Click);
            //
            // facturasToolStripMenuItem
            //
            this.facturasToolStripMenuItem.Name = "facturasToolStripMenuItem";
            this.facturasToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.porFechaToolStripMenuItem2, this.detallePorFechaToolStripMenuItem1 });
            this.facturasToolStripMenuItem.Text = "Facturas";
            //
            // porFechaToolStripMenuItem2
            //
            this.porFechaToolStripMenuItem2.Name = "porFechaToolStripMenuItem2";
            this.porFechaToolStripMenuItem2.Text = "Por fecha";
            this.porFechaToolStripMenuItem2.Click += new EventHandler(this.porFechaToolStripMenuItem2_Click);
            //
            // detallePorFechaToolStripMenuItem1
            //
            this.detallePorFechaToolStripMenuItem1.Name = "detallePorFechaToolStripMenuItem1";
            this.detallePorFechaToolStripMenuItem1.Text = "Detalle por fecha";
            this.detallePorFechaToolStripMenuItem1.Click += new EventHandler(this.detallePorFechaToolStripMenuItem1_Click);
            //
            // pagosToolStripMenuItem
            //
            this.pagosToolStripMenuItem.Name = "pagosToolStripMenuItem";
            this.pagosToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.porFechaToolStripMenuItem3, this.retencionesEmitidasToolStripMenuItem });
            this.pagosToolStripMenuItem.Text = "Pagos";
            //
            // porFechaToolStripMenuItem3
            //
            this.porFechaToolStripMenuItem3.Name = "porFechaToolStripMenuItem3";
            this.porFechaToolStripMenuItem3.Text = "Por fecha";
            //
            // retencionesEmitidasToolStripMenuItem
            //
            this.retencionesEmitidasToolStripMenuItem.Name = "retencionesEmitidasToolStripMenuItem";
            this.retencionesEmitidasToolStripMenuItem.Text = "Retenciones emitidas";
            this.retencionesEmitidasToolStripMenuItem.Click += new EventHandler(this.retencionesEmitidasToolStripMenuItem_Click);
            //
            // reportesToolStripMenuItem
            //
            this.reportesToolStripMenuItem.Name = "reportesToolStripMenuItem";
            this.reportesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.resumenDelMesCSVToolStripMenuItem });
            this.reportesToolStripMenuItem.Text = "Reportes";
            //
            // resumenDelMesCSVToolStripMenuItem
            //
            this.resumenDelMesCSVToolStripMenuItem.Name = "resumenDelMesCSVToolStripMenuItem";
            this.resumenDelMesCSVToolStripMenuItem.Text = "Resumen del mes (CSV)";
            this.resumenDelMesCSVToolStripMenuItem.Click += new EventHandler(this.resumenDelMesCSVToolStripMenuItem_Click);
            //
            // exportarToolStripMenuItem
            //
            this.exportarToolStripMenuItem.Name = "exportarToolStripMenuItem";
            this.exportarToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.exportaciónToolStripMenuItem, this.exportaciónToolStripMenuItem1, this.lineaSeparadoraPadrones, this.padronesIIBB_Argentina_ToolStripMenuItem, this.percepcionesARBAToolStripMenuItem, this.retencionesARBAToolStripMenuItem, this.percepcionesNacionalesToolStripMenuItem, this.toolStripMenuItem3, this.otrosFormatosToolStripMenuItem, this.toolStripMenuItem8, this.otrosFormatosToolStripMenuItem1, this.toolStripMenuItem9, this.exportaciónToolStripMenuItem2 });
            this.exportarToolStripMenuItem.Text = "Exportar";
            //
            // exportaciónToolStripMenuItem
            //
            this.exportaciónToolStripMenuItem.Name = "exportaciónToolStripMenuItem";
            this.exportaciónToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.aFIPSIAPVentasToolStripMenuItem, this.libroDeIVADigitalexSIAPToolStripMenuItem });
            this.exportaciónToolStripMenuItem.Text = "Exportación";
            //
            // aFIPSIAPVentasToolStripMenuItem
            //
            this.aFIPSIAPVentasToolStripMenuItem.Name = "aFIPSIAPVentasToolStripMenuItem";
            this.aFIPSIAPVentasToolStripMenuItem.Text = "AFIP SIAP ventas";
            this.aFIPSIAPVentasToolStripMenuItem.Click += new EventHandler(this.aFIPSIAPVentasToolStripMenuItem_Click);
            //
            // libroDeIVADigitalexSIAPToolStripMenuItem
            //
            this.libroDeIVADigitalexSIAPToolStripMenuItem.Name = "libroDeIVADigitalexSIAPToolStripMenuItem";
            this.libroDeIVADigitalexSIAPToolStripMenuItem.Text = "Libro de IVA digital (ex SIAP)";
            this.libroDeIVADigitalexSIAPToolStripMenuItem.Click += new EventHandler(this.libroDeIVADigitalexSIAPToolStripMenuItem_Click);
            //
            // exportaciónToolStripMenuItem1
            //
            this.exportaciónToolStripMenuItem1.Name = "exportaciónToolStripMenuItem1";
            this.exportaciónToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] { this.misComprobantesEmitidosAFIPToolStripMenuItem, this.aFIPMisComprobantesRecibidosToolStripMenuItem });
            this.exportaciónToolStripMenuItem1.Text = "Mis comprobantes";
            //
            // misComprobantesEmitidosAFIPToolStripMenuItem
            //
            this.misComprobantesEmitidosAFIPToolStripMenuItem.Name = "misComprobantesEmitidosAFIPToolStripMenuItem";
            this.misComprobantesEmitidosAFIPToolStripMenuItem.Text = "Mis comprobantes emitidos (AFIP)";
            this.misComprobantesEmitidosAFIPToolStripMenuItem.Click += new EventHandler(this.AFIPMisComprobantesEmitidosAFIPToolStripMenuItem_Click);
            //
            // aFIPMisComprobantesRecibidosToolStripMenuItem
            //
            this.aFIPMisComprobantesRecibidosToolStripMenuItem.Name = "aFIPMisComprobantesRecibidosToolStripMenuItem";
            this.aFIPMisComprobantesRecibidosToolStripMenuItem.Text = "Mis comprobantes recibidos (AFIP)";
            this.aFIPMisComprobantesRecibidosToolStripMenuItem.Click += new EventHandler(this.AFIPMisComprobantesRecibidosToolStripMenuItem_Click);
            //
            // lineaSeparadoraPadrones
            //
            this.lineaSeparadoraPadrones.Name = "lineaSeparadoraPadrones";
            //
            // padronesIIBB_Argentina_ToolStripMenuItem
            //
            this.padronesIIBB_Argentina_ToolStripMenuItem.Name = "padronesIIBB_Argentina_ToolStripMenuItem";
            this.padronesIIBB_Argentina_ToolStripMenuItem.Text = "Padrones IIBB";
            this.padronesIIBB_Argentina_ToolStripMenuItem.Click += new EventHandler(this.padronesIIBB_Argentina_ToolStripMenuItem_Click);
            //
            // percepcionesARBAToolStripMenuItem
            //
            this.percepcionesARBAToolStripMenuItem.Name = "percepcionesARBAToolStripMenuItem";
            this.percepcionesARBAToolStripMenuItem.Text = "Percepciones ARBA";
            this.percepcionesARBAToolStripMenuItem.Click += new EventHandler(this.percepcionesARBAToolStripMenuItem_Click);
            //
            // retencionesARBAToolStripMenuItem
            //
            this.retencionesARBAToolStripMenuItem.Name = "retencionesARBAToolStripMenuItem";
            this.retencionesARBAToolStripMenuItem.Text = "Retenciones ARBA";
            this.retencionesARBAToolStripMenuItem.Click += new EventHandler(this.retencionesARBAToolStripMenuItem_Click);
            //
            // percepcionesNacionalesToolStripMenuItem
            //
            this.percepcionesNacionalesToolStripMenuItem.Name = "percepcionesNacionalesToolStripMenuItem";
            this.percepcionesNacionalesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.percepciónIVAToolStripMenuItem });
            this.percepcionesNacionalesToolStripMenuItem.Text = "Percepciones nacionales";
            //
            // percepciónIVAToolStripMenuItem
            //
            this.percepciónIVAToolStripMenuItem.Name = "percepciónIVAToolStripMenuItem";
            this.percepciónIVAToolStripMenuItem.Text = "Percepción IVA";
            this.percepciónIVAToolStripMenuItem.Click += new EventHandler(this.percepciónIVAToolStripMenuItem_Click);
            //
            // toolStripMenuItem3
            //
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            //
            // otrosFormatosToolStripMenuItem
            //
            this.otrosFormatosToolStripMenuItem.Name = "otrosFormatosToolStripMenuItem";
            this.otrosFormatosToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.comprasCSVDiscriminadoToolStripMenuItem });
            this.otrosFormatosToolStripMenuItem.Text = "Compras: otros formatos";
            //
            // comprasCSVDiscriminadoToolStripMenuItem
            //
            this.comprasCSVDiscriminadoToolStripMenuItem.Name = "comprasCSVDiscriminadoToolStripMenuItem";
            this.comprasCSVDiscriminadoToolStripMenuItem.Text = "Compras CSV discriminado";
            this.comprasCSVDiscriminadoToolStripMenuItem.Click += new EventHandler(this.comprasCSVDiscriminadoToolStripMenuItem_Click);
            //
            // toolStripMenuItem8
            //
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            //
            // otrosFormatosToolStripMenuItem1
            //
            this.otrosFormatosToolStripMenuItem1.Name = "otrosFormatosToolStripMenuItem1";
            this.otrosFormatosToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] { this.ventasCSVDiscriminadoToolStripMenuItem });
            this.otrosFormatosToolStripMenuItem1.Text = "Ventas: otros formatos";
            //
            // ventasCSVDiscriminadoToolStripMenuItem
            //
            this.ventasCSVDiscriminadoToolStripMenuItem.Name = "ventasCSVDiscriminadoToolStripMenuItem";
            this.ventasCSVDiscriminadoToolStripMenuItem.Text = "Ventas CSV discriminado";
            this.ventasCSVDiscriminadoToolStripMenuItem.Click += new EventHandler(this.ventasCSVDiscriminadoToolStripMenuItem_Click);
            //
            // toolStripMenuItem9
            //
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            //
            // exportaciónToolStripMenuItem2
            //
            this.exportaciónToolStripMenuItem2.Name = "exportaciónToolStripMenuItem2";
            this.exportaciónToolStripMenuItem2.DropDownItems.AddRange(new ToolStripItem[] { this.cobranzaCSVDiscriminadoToolStripMenuItem });
            this.exportaciónToolStripMenuItem2.Text = "Cobranza: otros formatos";
            //
            // cobranzaCSVDiscriminadoToolStripMenuItem
            //
            this.cobranzaCSVDiscriminadoToolStripMenuItem.Name = "cobranzaCSVDiscriminadoToolStripMenuItem";
            this.cobranzaCSVDiscriminadoToolStripMenuItem.Text = "Cobranza CSV discriminado";
            this.cobranzaCSVDiscriminadoToolStripMenuItem.Click += new EventHandler(this.cobranzaCSVDiscriminadoToolStripMenuItem_Click);
            //
            // soporteToolStripMenuItem
            //
            this.soporteToolStripMenuItem.Name = "soporteToolStripMenuItem";
            this.soporteToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.soporteIngresarToolStripMenuItem, this.lineaSeparadoraSoporteIngresar, this.pruebaQRToolStripMenuItem, this.pruebasVariasToolStripMenuItem, this.toolStripMenuItem4, this.toolStripMenuItem5, this.toolStripMenuItem6, this.toolStripMenuItem7 });
            this.soporteToolStripMenuItem.Text = "Soporte";
            //
            // soporteIngresarToolStripMenuItem
            //
            this.soporteIngresarToolStripMenuItem.Name = "soporteIngresarToolStripMenuItem";
            this.soporteIngresarToolStripMenuItem.Text = "Ingresar";
            this.soporteIngresarToolStripMenuItem.Click += new EventHandler(this.soporteIngresarToolStripMenuItem_Click);
            //
            // lineaSeparadoraSoporteIngresar
            //
            this.lineaSeparadoraSoporteIngresar.Name = "lineaSeparadoraSoporteIngresar";
            //
            // pruebaQRToolStripMenuItem
            //
            this.pruebaQRToolStripMenuItem.Name = "pruebaQRToolStripMenuItem";
            this.pruebaQRToolStripMenuItem.Text = "Prueba QR";
            this.pruebaQRToolStripMenuItem.Click += new EventHandler(this.pruebaQRToolStripMenuItem_Click);
            //
            // pruebasVariasToolStripMenuItem
            //
            this.pruebasVariasToolStripMenuItem.Name = "pruebasVariasToolStripMenuItem";
            this.pruebasVariasToolStripMenuItem.Text = "Pruebas varias";
            this.pruebasVariasToolStripMenuItem.Click += new EventHandler(this.pruebasVariasToolStripMenuItem_Click);
            //
            // toolStripMenuItem4
            //
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            //
            // toolStripMenuItem5
            //
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            //
            // toolStripMenuItem6
            //
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            //
            // toolStripMenuItem7
            //
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.txtTextBoxMenu.Name = "txtTextBoxMenu";
            this.txtTextBoxMenu.ToolTipText = "Buscar formulario";
            this.txtEstadoAFIP.Name = "txtEstadoAFIP";
            this.txtEstadoAFIP.ReadOnly = true;
            this.txtEstadoAFIP.Visible = false;
            this.txtEstadoAFIP.ToolTipText = "AFIP";
            this.txtDolarBNA.Name = "txtDolarBNA";
            this.txtDolarBNA.ReadOnly = true;
            this.txtDolarBNA.Visible = false;
            this.txtDolarBNA.ToolTipText = "Dólar BNA";
            this.lblValorDolar.Name = "lblValorDolar";
            this.lblValorDolar.ReadOnly = true;
            this.lblValorDolar.Visible = false;
            this.lblValorDolar.ToolTipText = "$ SIST";
            this.txtMenuAltura.Name = "txtMenuAltura";
            this.txtMenuAltura.ReadOnly = true;
            this.txtMenuAltura.Visible = false;
            this.txtMenuAltura.ToolTipText = "";
            this.txtTextBoxMenu.KeyPress += new KeyPressEventHandler(this.txtTextBoxMenu_KeyPress);
            this.txtTextBoxMenu.MouseMove += new MouseEventHandler(this.txtTextBoxMenu_MouseMove);
            this.txtTextBoxMenu.MouseHover += new EventHandler(this.txtTextBoxMenu_MouseHover);
            //
            // menuActualizacion
            //
            this.menuActualizacion.Dock = DockStyle.Bottom;
            this.menuActualizacion.Items.AddRange(new ToolStripItem[] { this.avisoActualizaciónToolStripMenuItem });
            this.menuActualizacion.Name = "menuActualizacion";
            this.avisoActualizaciónToolStripMenuItem.Name = "avisoActualizaciónToolStripMenuItem";
            this.avisoActualizaciónToolStripMenuItem.Text = "Aviso de actualización";
            this.avisoActualizaciónToolStripMenuItem.Click += new EventHandler(this.avisoActualizaciónToolStripMenuItem_Click);
            //
            // barraEstado
            //
            this.barraEstado.Items.AddRange(new ToolStripItem[] { this.lblSucursal, this.status_label_WebService, this.status_label_Printer, this.status_label_SQLServer, this.button_toggle_ws });
            this.barraEstado.Name = "barraEstado";
            this.lblSucursal.Name = "lblSucursal";
            this.lblSucursal.Text = "Sucursal:";
            this.status_label_WebService.Name = "status_label_WebService";
            this.status_label_Printer.Name = "status_label_Printer";
            this.status_label_SQLServer.Name = "status_label_SQLServer";
            this.button_toggle_ws.Name = "button_toggle_ws";
            this.button_toggle_ws.Click += new EventHandler(this.toolstripMenuStop_Click);
            this.window_icon_tray.Text = "DeltaGestion";
            //
            // frmMain
            //
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.barraEstado);
            this.Controls.Add(this.menuActualizacion);
            this.Controls.Add(this.menuGeneral);
            this.MainMenuStrip = this.menuGeneral;
            this.Name = "frmMain";
            this.Text = "DeltaGestion";
            this.WindowState = FormWindowState.Maximized;
            this.FormClosing += new FormClosingEventHandler(this.frmMain_FormClosing);
            this.Shown += new EventHandler(this.Main_Shown);
            this.Resize += new EventHandler(this.frmMain_Resize);
            this.menuGeneral.ResumeLayout(false);
            this.menuGeneral.PerformLayout();
            this.menuActualizacion.ResumeLayout(false);
            this.menuActualizacion.PerformLayout();
            this.barraEstado.ResumeLayout(false);
            this.barraEstado.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void modificarPreciosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.MDIForm(this, frmModificarArticulos.GetInstance(), 0, espacioVertical, true);
        }

        private void ParametrosTecnicosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.MDIForm(this, frmParametrosTecnicos.GetInstance(), 0, espacioVertical, true);
        }

        #endregion
    }
}
