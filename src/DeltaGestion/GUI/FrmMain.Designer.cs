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
            int x = DeltaGestion.Negocio.DocumentoNegocio.ContarDocumentos(Documento.TipoDocum.FACTURA);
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
            if ((UsuarioNegocio.CargarUsuarios(UsuarioNegocio.Cargar.ELIMINADO, false).Count > 0)){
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
    }
}
