/*
 * Handlers and helper classes for the main form, covering three concerns: the blinking update
 * notice, a renderer that colours selected menu items, and small context classes whose fields are
 * filled before one of their methods runs as a delegate or thread body. Those methods reach back
 * into the form through an Owner reference. Most work that can run off the UI thread closes its
 * loading form through Invoke. Several thread bodies end by aborting their own thread when
 * Configuracion.AbortarThreadsFinalizados is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using System.Drawing;
using System.Drawing.Imaging;
using static DeltaGestion.Objetos.Reportes;
using BarcodeLib;
using System.Web;
using System.Timers;
using System.Threading;

namespace DeltaGestion.GUI
{
    public partial class frmMain : FormEx
    {
        private void CloseApplication()
        {
            // The close reason is fixed to UserClosing, and Configuracion.Escritorio16 is passed
            // along unchanged.
            CerrarSistema(CloseReason.UserClosing, Configuracion.Escritorio16);
        }

        /// <summary>
        /// Each call swaps the notice icon between the two update images, so repeated calls make it
        /// alternate; nothing changes while the update menu is hidden.
        /// </summary>
        private void RefreshUpdateNotice()
        {
            if (this.menuActualizacion.Visible)
            {
                if (this.avisoActualizaciónToolStripMenuItem.Image != Properties.Resources.actualizado_big)
                {
                    this.avisoActualizaciónToolStripMenuItem.Image = Properties.Resources.actualizado_big;
                }
                else
                {
                    this.avisoActualizaciónToolStripMenuItem.Image = Properties.Resources.actualizacion_big;
                }
            }
        }

        private void ShowNotificationDialog()
        {
            DialogResult r = MessageBox.Show(this, "No cierre el sistema, el mismo se volverá a cerrar y abrir en forma automática para aplicar los cambios. ¿Desea continuar?",
                "Descargar actualización", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question);
        }

        private void ShowConfirmationDialog()
        {
            DialogResult r = MessageBox.Show(this, "Ya existe otra versión del sistema disponible para instalar. ¿Desea descargarla desde internet?",
                "Descargar actualización", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question);
        }

        /// <summary>
        /// Renderer whose only change is the colour table, so hovering the update menu uses
        /// ColorActualizacion.
        /// </summary>
        private sealed class render_menu_actualizacion : ToolStripProfessionalRenderer
        {
            public render_menu_actualizacion()
                : base(new MyColors())
            {

            }
        }

        /// <summary>
        /// All three selection colours (flat, gradient start and gradient end) return the same
        /// value, so a selected item is painted in one solid colour instead of a gradient.
        /// </summary>
        private sealed class MyColors : ProfessionalColorTable
        {
            public override Color MenuItemSelected
            {
                get
                {
                    return Properties.Resources.ColorActualizacion;
                }
            }

            public override Color MenuItemSelectedGradientBegin
            {
                get
                {
                    return Properties.Resources.ColorActualizacion;
                }
            }

            public override Color MenuItemSelectedGradientEnd
            {
                get
                {
                    return Properties.Resources.ColorActualizacion;
                }
            }
        }

        /// <summary>
        /// The update menu shows only when an update is pending and the shortcut panel is visible,
        /// and timer_anuncio is started or stopped to match. With no pending update the menu is
        /// hidden but the timer is not touched.
        /// </summary>
        private void ApplyPendingUpdateState()
        {
            if (Configuracion.ActualizacionPendiente)
            {
                this.menuActualizacion.Visible = this.background.picAtajos.Visible;
                // Errors from starting or stopping the timer are swallowed, so the visibility set
                // above stands even if the timer call fails.
                try
                {
                    if (this.menuActualizacion.Visible)
                    {
                        this.timer_anuncio.Start();
                    }
                    else
                    {
                        this.timer_anuncio.Stop();
                    }
                }
                catch { }
            }
            else
            {
                this.menuActualizacion.Visible = false;
            }
        }

        /// <summary>
        /// Groups the methods that serve as thread starts, filters and the certificate callback;
        /// its static delegate fields stay null until something assigns them.
        /// </summary>
        private sealed class CallbackCache
        {
            public static readonly CallbackCache Instance = new CallbackCache();
            public CallbackCache() { }

            public static System.Net.Security.RemoteCertificateValidationCallback CertificateValidationCallback;
            public static ThreadStart SyncDataThread;
            public static ThreadStart InternetCheckThread;
            public static Func<Provincia, bool> AgentProvinceFilter;
            public static Func<Moneda, bool> CurrencyFilter;
            public static Func<PuntoVenta, bool> PointOfSaleFilter;
            public static ThreadStart EntitySyncThread;
            public static Func<char, bool> SeparatorCharFilter;
            public static Func<char, bool> TerminatorCharFilter;

            internal bool AcceptAnyCertificate(Object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
            {
                // The certificate is accepted only when SslPolicyErrors is None; any single error,
                // such as a name mismatch or a chain failure, makes it fail.
                return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
            }

            internal void CheckInternetThread()
            {
                Configuracion.LowLevelLog("verificarInternetThread", false, Configuracion.SenderLog.Aplicación);
                ThreadsConcurrentesNegocio.verificarInternetThread();
                if (Configuracion.AbortarThreadsFinalizados)
                {
                    // Thread.Abort raises ThreadAbortException in this thread, so nothing after
                    // this line runs when the flag is set.
                    Thread.CurrentThread.Abort();
                }
            }

            internal void SyncPendingEntities()
            {
                try
                {
                    // A failure here is silently ignored so that the ID update below still runs;
                    // only that second step's errors are logged.
                    EntidadNegocio.AsociarEntidadesPreviamenteNoCargadas(false);
                }
                catch { }
                try
                {
                    DocumentoNegocio.ActualizarIDsEsperados();
                }
                catch (Exception ex)
                {
                    Configuracion.GrabarLogError("ActualizarIDsEsperados " + ex.Message, false);
                }
                if (Configuracion.AbortarThreadsFinalizados)
                {
                    Thread.CurrentThread.Abort();
                }
            }

            internal bool IsAgentProvince(Provincia p)
            {
                return p.Es_agente;
            }

            /// <summary>
            /// Reloads company data, then copies the local printer of the first qualifying sale
            /// point into punto_venta_blanco. It saves only when the two printer names differ: with
            /// "X" on both, no update is written.
            /// </summary>
            internal void LoadCompanyDataAndPrinter()
            {
                try
                {
                    DatosGenerales.CargarDatosPorEmpresa();
                }
                catch (Exception ex)
                {
                    Configuracion.GrabarLogSistema("CargarDatosPorEmpresa " + ex.Message, false);
                }
                try
                {
                    PuntoVenta pv = DatosGenerales.puntos_venta.Where(IsPrintableSalePoint).FirstOrDefault();
                    // Id > 0 skips entries that have no stored record.
                    if (pv != null && pv.Id > 0)
                    {
                        if (!string.Equals(pv.Impresora_local, DatosGenerales.punto_venta_blanco.Impresora_local))
                        {
                            DatosGenerales.punto_venta_blanco.Impresora_local = pv.Impresora_local;
                            PuntoVentaNegocio.ActualizarPuntoVenta(DatosGenerales.punto_venta_blanco, false);
                        }
                    }
                }
                catch { }
                if (Configuracion.AbortarThreadsFinalizados)
                {
                    Thread.CurrentThread.Abort();
                }
            }

            /// <summary>
            /// Fiscal and electronic points always return false; any other type qualifies only with
            /// a non-empty printer, so an empty Impresora_local also gives false.
            /// </summary>
            internal bool IsPrintableSalePoint(PuntoVenta p)
            {
                if (p.Tipo_emision != (short)PuntoVenta.TipoEmision.Fiscal
                    && p.Tipo_emision != (short)PuntoVenta.TipoEmision.Electronica)
                {
                    return !string.IsNullOrEmpty(p.Impresora_local);
                }
                return false;
            }

            internal bool IsSeparator(char c)
            {
                return c == ';';
            }

            internal bool IsTerminator(char c)
            {
                return c == '\n';
            }
        }

        /// <summary>
        /// The owner, printer dialog and image must all be set before PrintBarcode runs; the label
        /// is printed at single-label size with the printer and copy count chosen in the dialog.
        /// </summary>
        private sealed class BarcodePrintContext
        {
            public frmMain Owner;
            public frmSeleccionarImpresora frmImpresora;
            public Image barcode;
            public BarcodePrintContext() { }

            internal void PrintBarcode()
            {
                Owner.ObtenerReporteBarcode(barcode).ImprimirReporte(PuntoVenta.TamanosImpresionElectronica.Etiqueta_simple,
                    frmImpresora.impresora_seleccionada,
                    frmImpresora.copias,
                    true);
            }
        }

        void ShowReportViewer()
        {
            // Loads every agent entity as the report's data source before building the debt
            // report.
            frmVisualizadorReportes frm = new frmVisualizadorReportes(Reporte_deuda.NOMBRE_REPORTE, DeltaGestion.Negocio.EntidadNegocio.CargarEntidades(EntidadNegocio.Cargar.Agentes, null, 0, null, null, ""), null, null);
            frm.NombreReporte = Reporte_deuda.NOMBRE_REPORTE;
            frm.CargarReporte(TipoReporte.DeudaPendiente, 0);
            // frmCargando belongs to the UI thread, so it is closed through Invoke.
            this.Invoke(new MethodInvoker(() =>
           {
               this.frmCargando.Close();
           }));
            // Multiplying before dividing keeps integer precision: a 768×1024 main form gives
            // 200*768/600 = 256 high and 200*1024/800 = 256 wide, whereas 200/600 alone would be
            // 0.
            frm.Height = 200 * this.Height / 600;
            frm.Width = 200 * this.Width / 800;
            frm.ShowDialog(null, false);
        }

        private sealed class BalanceReportContext
        {
            public frmMain Owner;
            public ReporteDeudaPor deuda_por;
            public frmCargando frmCargando;
            public MethodInvoker CloseLoadingInvoker;
            public BalanceReportContext() { }

            internal void ShowBalanceReport()
            {
                // A null viewer means the report could not be prepared; the user then gets an
                // error message instead of the viewer.
                frmVisualizadorReportes visor = Owner.PrepararReporteListadoSaldos(0, deuda_por);
                Owner.Invoke(new MethodInvoker(() =>
                {
                    this.frmCargando.Close();
                }));
                if (visor == null)
                {
                    MessageBox.Show(DeltaGestion.Properties.Resources.MensajeError, DeltaGestion.Properties.Resources.ErrorGenerarReporte, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Each dimension is 200 times a stored main-window size divided by an 800 or
                    // 600 base, multiplied first so integer division does not truncate to zero.
                    int i = 200;
                    visor.Height = i * Configuracion.MainWidth / 800;
                    visor.Width = i * Configuracion.MainHeight / 600;
                    visor.ShowDialog(null, false);
                }
            }
            internal void HideLoading()
            {
                // Closes without Invoke, so it must be called on the thread that owns the form.
                this.frmCargando.Close();
            }
        }

        private sealed class DocumentCleanupContext
        {
            public frmTrabajando frmTrabajando;
            public frmMain Owner;
            public DocumentCleanupContext() { }

            /// <summary>
            /// Deletes every inventory remittance returned by the generated-documents report and
            /// tells the user how many were removed.
            /// </summary>
            internal void RunDocumentCleanup()
            {
                try
                {
                    var i = 0;
                    var tipos_docum = new List<Documento.TipoDocum>();
                    tipos_docum.Add(Documento.TipoDocum.RemitoInventario);
                    DateTime? fecha_desde = null;
                    DateTime? fecha_hasta = null;
                    // Only RemitoInventario is requested, and no date range is given.
                    var r = Reportes.ReporteDocumentosGenerados(null, tipos_docum, fecha_desde, fecha_hasta, false, null, 0, false, "");
                    if (r != null && r.FilasReporte != null
                        && r.FilasReporte.Count > 0)
                    {
                        foreach (var f in r.FilasReporte)
                        {
                            var d = new Documento(f.Id, false, false, false, false,false);
                            // Each row is reloaded by Id, and rows that fail to load (Id 0) or now
                            // have another type are skipped and not counted.
                            if (d.Id > 0 && d.Tipo_docum == (short)Documento.TipoDocum.RemitoInventario)
                            {
                                DocumentoNegocio.EliminarDocumento_versionNueva(d, "", false);
                                i += 1;
                            }
                        }
                    }
                    // The working form is finished before the result message on both the success
                    // path and the error path.
                    this.frmTrabajando.tareaFinalizada(Owner);
                    if (i > 0)
                    {
                        Owner.alertar("Se eliminaron " + i + " documentos que estaban generados de más", "Reporte", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        Owner.alertar("No se encontraron documentos generados de más", "Reporte", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (Exception ex)
                {
                    Configuracion.GrabarLogError("Reporte_documentos_generados " + ex.Message, false);
                    this.frmTrabajando.tareaFinalizada(Owner);
                    Owner.alertar(DeltaGestion.Properties.Resources.ErrorGenerarReporte, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally
                {
                    // Placed in finally, so the abort check runs after success or failure alike.
                    if (Configuracion.AbortarThreadsFinalizados)
                    {
                        Thread.CurrentThread.Abort();
                    }
                }
            }
        }

        void HideLoadingIndicator()
        {
            // Unlike the context classes, this closes frmCargando directly, so it has to run on
            // the UI thread.
            this.frmCargando.Close();
        }

        /// <summary>
        /// Carries the arguments for one MessageBox so it can be raised later through a delegate,
        /// owned by the main form.
        /// </summary>
        private sealed class AlertState
        {
            public frmMain Owner;
            public string mensaje;
            public string titulo;
            public MessageBoxButtons boton;
            public MessageBoxIcon icono;
            public AlertState() { }

            internal void ShowMessage()
            {
                var r = MessageBox.Show(Owner, mensaje, titulo,
                     boton, icono);
            }
        }

        private sealed partial class BarcodeGenerationJob
        {
            /// <summary>
            /// These counters start at zero for each new job instance.
            /// </summary>
            public int analizados;
            public int con_barras;
            public int sin_barras;
            public frmTrabajando frmTrabajando;
            public int generados;
            public frmMain Owner;
            public MethodInvoker ReportInvoker;
            public BarcodeGenerationJob() { }
        }
    }
}
