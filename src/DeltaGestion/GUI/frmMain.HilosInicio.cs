/*
 * Holds the state and bodies for work frmMain runs outside its normal event flow: startup logging,
 * installation checks and updates, stopping concurrent threads, activity logging, AFIP notices,
 * and fiscal printer X and Z closes and audit reports. Each nested class is a closure: the caller
 * fills its public fields, then runs its method, which reads them. Work that must touch the form
 * goes back through Owner.Invoke, often through a second closure that keeps a link to the first.
 * Many bodies end by aborting their own thread when Configuracion.AbortarThreadsFinalizados is
 * set. Enums give service names and states several alias names on shared values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Objetos.AFIP;
using DeltaGestion.ws.pribetia.com.ar;
using Support;

namespace DeltaGestion.GUI
{
	public partial class frmMain : FormEx
	{
		private sealed partial class InstallationUpdater
		{
			internal void StartSystem()
			{
				Owner.IniciarSistema(Configuracion.RunningOnDebugConfiguration);
			}
		}

		/// <summary>
		/// frmTrabajando must be set before LogStartupAndFinish runs; it is told the task finished
		/// only after the date check and log folder update return.
		/// </summary>
		private sealed class LogStartupClosure
		{
			public frmTrabajando frmTrabajando;

			internal void LogStartupAndFinish()
			{
				Configuracion.LowLevelLog("Thread de Revision de Notificaciones Iniciado");
				DeltaGestion.Negocio.ThreadsConcurrentesNegocio.verificarFechaSistemaThread();
				Configuracion.ActualizarCarpetaLog();
				frmTrabajando.tareaFinalizada(null);
				// Thread.Abort raises ThreadAbortException on the calling thread, so when the flag
				// is set the method never returns normally.
				if (Configuracion.AbortarThreadsFinalizados)
					Thread.CurrentThread.Abort();
			}
		}

		private sealed class InstallationCheckClosure
		{
			public frmTrabajando frmVerificando;
			public frmMain Owner;

			internal void CheckInstallation()
			{
				Owner.ActualizarInstalacion(Configuracion.RunningOnDebugConfiguration, Configuracion.executeRunningPath);
				frmVerificando.tareaFinalizada(null);
				if (Configuracion.AbortarThreadsFinalizados)
					Thread.CurrentThread.Abort();
			}
		}

		private sealed class ThreadStopClosure
		{
			public frmTrabajando frmVerificando;

			internal void StopThreads()
			{
				// DetenerThreads is called only while threadsActivos is true; frmVerificando is
				// signalled as finished in both cases.
				if (DeltaGestion.Negocio.ThreadsConcurrentesNegocio.threadsActivos)
				{
					bool lockRegeneracionInformes = DeltaGestion.Negocio.ThreadsConcurrentesNegocio.DetenerThreads(Configuracion.informaCierre, Configuracion.RunningOnDebugConfiguration, "");
				}
				frmVerificando.tareaFinalizada(null);
				if (Configuracion.AbortarThreadsFinalizados)
					Thread.CurrentThread.Abort();
			}
		}

		private sealed class ActivityLogClosure
		{
			public frmMain Owner;
			public string actividad;
			public string valor;
			public string respuesta;

			/// <summary>
			/// The token is validated first so Owner.token is current for the call. Any failure of
			/// the validation or the send is swallowed, and the finally block still runs the abort
			/// check.
			/// </summary>
			internal void RegisterActivity()
			{
				try
				{
					Owner.ValidarTokenWebService();
					dsDeltaRespuesta resp = DeltaWebService.RegistrarActividad(actividad, valor, respuesta, Owner.token, IntConstants.Get(314984) != 0);
				}
				catch//no hace nada, solo importa el envio.
				{ }
				finally
				{
					if (Configuracion.AbortarThreadsFinalizados) Thread.CurrentThread.Abort();
				}
			}
		}

		private sealed class StatusUpdateClosure
		{
			public int sleep_inicial;
			public frmMain Owner;
			public bool grabaLog;
			public string estado_sistema;

			internal void UpdateSystemStatus()
			{
				try
				{
					Configuracion.LowLevelLog("Thread de Actualizacion de Instalacion Iniciado.");
					// The wait happens only when sleep_inicial is above the configured threshold;
					// a value at or below it starts the update at once.
					if (sleep_inicial > IntConstants.Get(314996))
						Thread.Sleep(sleep_inicial);

					Owner.ActualizarInstalacion(grabaLog, estado_sistema);
					Configuracion.LowLevelLog(ResourceStrings.GetString(529905));
				}
				catch (Exception ex)
				{
					// Errors are logged with a prefix and not rethrown, so the finally block
					// always reaches the abort check.
					Configuracion.LowLevelLog("ThreadActualizarInstalacion: " + ex.Message);
				}
				finally
				{
					if (Configuracion.AbortarThreadsFinalizados) Thread.CurrentThread.Abort();
				}
			}
		}

		private sealed class AfipNoticesClosure
		{
			public List<PuntoVenta> puntos_sin_informes;
			public frmMain Owner;

			internal void ShowAfipNotices()
			{
				// DoEvents and the configured sleep run before any notice is shown.
				Application.DoEvents();
				Thread.Sleep(IntConstants.Get(315016));
				foreach (PuntoVenta pventa in puntos_sin_informes)
				{
					AfipNoticeClosure cartel = new AfipNoticeClosure();
					cartel.Parent = this;
					cartel.pventa = pventa;
					// Each point of sale gets its own closure, so the invoked delegate reads its
					// own pventa. Invoke blocks until the modal dialog closes, so notices appear
					// one after another on the UI thread.
					Owner.Invoke(new MethodInvoker(cartel.ShowAfipNotice));
				}

				if (Configuracion.AbortarThreadsFinalizados) Thread.CurrentThread.Abort();
			}
		}

		private sealed class AfipNoticeClosure
		{
			public PuntoVenta pventa;
			public AfipNoticesClosure Parent;

			internal void ShowAfipNotice()
			{
				frmCartelAFIP cartelAFIP = new frmCartelAFIP(pventa, Configuracion.Parametros.Rsocial);
				DialogResult dr = cartelAFIP.ShowDialog(Parent.Owner);

				// The weekly report is downloaded only when the user chose it in the dialog, and
				// it runs on the UI thread inside the same Invoke.
				if (cartelAFIP.descarga_informes)
					Parent.Owner.DescargarInformeSemanal(pventa);
			}
		}

		private sealed class CierreXRequest
		{
			public ImpresoraFiscal impresora;
			public frmMain Owner;

			/// <summary>
			/// ultimaImpresion stays null and is passed to GrabarLog on both paths. Success logs
			/// with the error flag false and shows an information box through Invoke. Failure logs
			/// with true and shows a warning with the exception message. The abort check runs after
			/// either path.
			/// </summary>
			internal void CloseFiscalX()
			{
				DateTime? ultimaImpresion = null;
				try
				{
					impresora.CierreX();

					Configuracion.GrabarLog("Cierre en el pv " + impresora.NroPventa, Configuracion.SenderLog.cliente, Configuracion.CodigoLogs, false, ultimaImpresion);
					Owner.Invoke(new MethodInvoker(() => MessageBox.Show(Owner, ResourceStrings.GetString(263446), ResourceStrings.GetString(263507), MessageBoxButtons.OK, MessageBoxIcon.Information)));
				}
				catch (Exception ex)
				{
					// The error closure carries the exception so the delegate invoked on the UI
					// thread can show its message.
					FiscalCloseXErrorClosure error = new FiscalCloseXErrorClosure();
					error.Parent = this;
					error.ex = ex;
					Configuracion.GrabarLog("Error a informar Auditoria.\n" + ex.Message, Configuracion.SenderLog.cliente, Configuracion.CodigoLogs, true, ultimaImpresion);
					Owner.Invoke(new MethodInvoker(error.ShowCloseXError));
				}

				if (Configuracion.AbortarThreadsFinalizados)
					Thread.CurrentThread.Abort();
			}
		}

		private sealed class FiscalCloseXErrorClosure
		{
			public Exception ex;
			public CierreXRequest Parent;

			internal void ShowCloseXError()
			{
				DialogResult dr = MessageBox.Show(Parent.Owner, ResourceStrings.GetString(530239) + Environment.NewLine + Environment.NewLine + ex.Message, ResourceStrings.GetString(152323), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private sealed class CierreZRequest
		{
			public ImpresoraFiscal impresora;
			public frmMain Owner;

			/// <summary>
			/// Same flow as CloseFiscalX, but with CierreZ and its own resource strings.
			/// </summary>
			internal void CloseFiscalZ()
			{
				DateTime? ultimaImpresion = null;
				try
				{
					impresora.CierreZ();

					Configuracion.GrabarLog(ResourceStrings.GetString(530294), Configuracion.SenderLog.cliente, Configuracion.CodigoLogs, false, ultimaImpresion);
					Owner.Invoke(new MethodInvoker(() => MessageBox.Show(Owner, ResourceStrings.GetString(263593), ResourceStrings.GetString(263654), MessageBoxButtons.OK, MessageBoxIcon.Information)));
				}
				catch (Exception ex)
				{
					FiscalCloseZErrorClosure error = new FiscalCloseZErrorClosure();
					error.Parent = this;
					error.ex = ex;
					Configuracion.GrabarLog(ResourceStrings.GetString(530379) + ex.Message, Configuracion.SenderLog.cliente, Configuracion.CodigoLogs, true, ultimaImpresion);
					Owner.Invoke(new MethodInvoker(error.ShowCloseZError));
				}

				if (Configuracion.AbortarThreadsFinalizados)
					Thread.CurrentThread.Abort();
			}
		}

		private sealed class FiscalCloseZErrorClosure
		{
			public Exception ex;
			public CierreZRequest Parent;

			internal void ShowCloseZError()
			{
				DialogResult dr = MessageBox.Show(Parent.Owner, ResourceStrings.GetString(530454) + Environment.NewLine + Environment.NewLine + ex.Message, ResourceStrings.GetString(152323), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private sealed class AuditReportClosure
		{
			public ImpresoraFiscal impresora;
			public int zeta;

			/// <summary>
			/// Unlike the X and Z closes, the message boxes here are shown directly from whichever
			/// thread runs this method, with no owner window and no Invoke.
			/// </summary>
			internal void PrintAuditReport()
			{
				try
				{
					impresora.InformeAuditoriaZeta(zeta);
					DialogResult dr = MessageBox.Show(ResourceStrings.GetString(530509), ResourceStrings.GetString(263654), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				catch (Exception ex)
				{
					DialogResult dr = MessageBox.Show(ResourceStrings.GetString(530572) + Environment.NewLine + Environment.NewLine + ex.Message, ResourceStrings.GetString(152323), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}

				if (Configuracion.AbortarThreadsFinalizados)
					Thread.CurrentThread.Abort();
			}
		}

		private sealed class ApplicationEventClosure
		{
			public object sender;

			/// <summary>
			/// sender must be a ToolStripMenuItem, or the cast throws InvalidCastException.
			/// </summary>
			internal void HandleSenderEvent()
			{
				Cursor.Current = Cursors.WaitCursor;
				((ToolStripMenuItem)sender).Enabled = IntConstants.Get(315120) != 0;
				// DoEvents lets the wait cursor and the item's new Enabled state take effect
				// before the caller continues.
				Application.DoEvents();
			}
		}

		private sealed class CompanyChangeHandler
		{
			public frmMain Owner;
			public bool cierraSesion;

			/// <summary>
			/// Reloads price lists and points of sale, then refreshes the company texts.
			/// </summary>
			internal void LoadAndRefreshSession()
			{
				DatosGenerales.CargarListasPrecio(IntConstants.Get(315124) != 0, IntConstants.Get(315128) != 0);
				DatosGenerales.CargarPuntosVenta(IntConstants.Get(315132) != 0);
				Owner.actualizarTextosEmpresa();
				// When cierraSesion is set, the session is closed and the system restarted, and
				// the method returns before the menu changes and the limit check.
				if (cierraSesion)
				{
					Owner.cerrarSesion(IntConstants.Get(315136) != 0);
					Owner.IniciarSistema(IntConstants.Get(315140) != 0);
					return;
				}

				Owner.diferenciarMenuSegunTipoEmisor();
				// When validarLimites fails, a value is built with Utils.get_ci from the serial
				// number list and Parametros.Cuit and passed through ConvertHexToChunks. It is
				// sent as an activity, then the session is closed and restarted.
				if (!Owner.validarLimites(IntConstants.Get(315144) != 0))
				{
					string valor = Utils.ConvertHexToChunks(Utils.get_ci(Utils.GetSerialNumberList(), Configuracion.Parametros.Cuit, IntConstants.Get(315148)), IntConstants.Get(315152));
					Owner.lanzarThreadRegistrarActividad(ResourceStrings.GetString(530633), valor, ResourceStrings.GetString(530668));
					Owner.cerrarSesion(IntConstants.Get(315156) != 0);
					Owner.IniciarSistema(IntConstants.Get(315160) != 0);
				}
			}
		}

		/// <summary>
		/// Static DLR call-site slots, 18 in all, typed for converting a dynamic operand to object,
		/// string, int, long or decimal. Being static, they are shared by every frmMain instance
		/// and thread.
		/// </summary>
		private static class DynamicCallSiteCache
		{
			public static CallSite<Func<CallSite, object, object>> DynamicObjectSite1;
			public static CallSite<Func<CallSite, object, string>> DynamicStringSite;
			public static CallSite<Func<CallSite, object, object>> DynamicObjectSite2;
			public static CallSite<Func<CallSite, object, int>> DynamicIntSite1;
			public static CallSite<Func<CallSite, object, object>> DynamicObjectSite3;
			public static CallSite<Func<CallSite, object, long>> DynamicLongSite1;
			public static CallSite<Func<CallSite, object, object>> DynamicObjectSite4;
			public static CallSite<Func<CallSite, object, int>> DynamicIntSite2;
			public static CallSite<Func<CallSite, object, object>> DynamicObjectSite5;
			public static CallSite<Func<CallSite, object, int>> DynamicIntSite3;
			public static CallSite<Func<CallSite, object, object>> DynamicObjectSite6;
			public static CallSite<Func<CallSite, object, int>> DynamicIntSite4;
			public static CallSite<Func<CallSite, object, object>> DynamicObjectSite7;
			public static CallSite<Func<CallSite, object, decimal>> DynamicDecimalSite1;
			public static CallSite<Func<CallSite, object, object>> DynamicObjectSite8;
			public static CallSite<Func<CallSite, object, decimal>> DynamicDecimalSite2;
			public static CallSite<Func<CallSite, object, object>> DynamicObjectSite9;
			public static CallSite<Func<CallSite, object, long>> DynamicLongSite2;
		}

		public enum EstadoServicio_Estado
		{
			/// <summary>
			/// SinDatos is 0, which is also default(EstadoServicio_Estado), so an unset field reads
			/// as SinDatos.
			/// </summary>
			SinDatos = 0,
			Ok = 1,
			Falla = 2,
			// Names the callers use for the same states.
			OK = Ok,
			Correcto = Ok,
			Activo = Ok,
			/// <summary>
			/// Aliases reuse the values 1 and 2, so Error, Inactivo and Desconectado all compare
			/// equal to Falla. A switch cannot list two names with the same value, and ToString on
			/// 2 may return any of the names that share it.
			/// </summary>
			Error = Falla,
			Inactivo = Falla,
			Desconectado = Falla,
		}

		/// <summary>
		/// There are six distinct services, valued 0 to 5. Each alias below maps onto one of them,
		/// so Enum.Parse of "Internet" gives 3, the same value as Web_Service.
		/// </summary>
		public enum EstadoServicio_Nombre
		{
			AFIP = 0,
			DolarBNA = 1,
			ValorDolarSistema = 2,
			Web_Service = 3,
			Impresora_Fiscal = 4,
			SQL_Server = 5,
			// Names the callers use for the services above.
			BNA_Cotización = DolarBNA,
			DolarOfi = DolarBNA,
			EstadoDolar = ValorDolarSistema,
			Monedas = ValorDolarSistema,
			Internet = Web_Service,
			/// <summary>
			/// Facturacion_Electronica is AFIP, value 0, which is also the default, so an unset
			/// service field reads as AFIP.
			/// </summary>
			Facturacion_Electronica = AFIP,
		}

		public delegate void _estadoSesionUsuario(bool sesion_abierta);
	}
}
