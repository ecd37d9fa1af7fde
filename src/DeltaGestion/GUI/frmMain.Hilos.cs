/*
 * Helper classes for the main form's background work and UI callbacks. Each class holds the data a
 * worker thread or delegate needs in fields, and its methods either run on a worker thread or are
 * queued to the form's UI thread with BeginInvoke. Barcode generation, the register count of the
 * IIBB padrón, logout registration and thread shutdown run on workers and post their results or
 * completion signals back to the form. Message display and status-label updates touch WinForms
 * controls, so they run through the form's message loop. Several worker methods end by aborting
 * their own thread when Configuracion.AbortarThreadsFinalizados is set, so each does its reporting
 * before that point.
 */
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using DeltaGestion.Objetos.AFIP;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Formulario principal del sistema
    /// </summary>
    public partial class frmMain : FormEx
    {
        #region Eventos

        // Generar los códigos de barra
        private sealed partial class BarcodeGenerationJob
        {
            /// <summary>
            /// Loads the active articles, then for each one reads its stored barcodes. An article
            /// that already has barcodes is only counted. For an article without one, the method
            /// shows progress, generates a code and saves it. For example, 10 articles where 7 have
            /// barcodes and 2 of the 3 saves get an Id end as analizados 10, con_barras 7,
            /// sin_barras 3 and generados 2.
            /// </summary>
            internal void RunBarcodeGeneration()
            {
                try
                {
                    List<Articulo> articulos = ArticuloNegocio.CargarArticulos(ArticuloNegocio.Cargar.SoloActivos);
                    foreach (Articulo articulo in articulos)
                    {
                        // The article is counted before its barcodes are read. If that read
                        // throws, the article is counted as analyzed but lands in neither bucket,
                        // and the outer catch ends the whole loop.
                        analizados++;
                        // The list load does not bring the barcodes: read the article's stored ones.
                        articulo.Codigos_barra = new System.ComponentModel.BindingList<CodigoBarrasArticulo>(CodigoBarrasArticuloNegocio.CargarCodigosBarraArticulo(CodigoBarrasArticuloNegocio.Cargar.ConArticulo, articulo.Id));
                        // Progress text is only refreshed for articles without barcodes, so the
                        // shown counter can jump by many articles at once.
                        if (articulo.Codigos_barra.Count > 0)
                        {
                            con_barras++;
                            continue;
                        }
                        sin_barras++;
                        // A failure while generating or saving a barcode for one article is
                        // swallowed so the loop goes on. That article stays counted in sin_barras
                        // but not in generados.
                        try
                        {
                            // Mensaje de estado
                            frmTrabajando.actualizarEstado(String.Concat(
                                "Analizando códigos de barra de los artículos" + Environment.NewLine
                                    , analizados.ToString("#,#"), "/", articulos.Count.ToString("#,#")
                                    , Environment.NewLine + Environment.NewLine + " Generando para el Artículo ", articulo.Descripcion));

                            // Generar el código de barra del artículo
                            string codigo = ArticuloNegocio.GenerarCodigoBarras(articulo);
                            // A null or empty generated code means nothing is saved for the
                            // article.
                            if (!String.IsNullOrEmpty(codigo))
                            {
                                CodigoBarrasArticulo codigo_barra_art = new CodigoBarrasArticulo { Codigo = codigo };
                                CodigoBarrasArticuloNegocio.GuardarCodigoBarra(articulo.Id, codigo_barra_art);
                                // generados counts only saves that leave a positive Id on the
                                // passed object.
                                if (codigo_barra_art.Id > 0)
                                    generados++;
                            }
                        }
                        catch { }
                    }
                }
                catch (Exception error)
                {
                    // Shows the full exception text and stops the run. The counters collected so
                    // far are still reported from the finally block.
                    DialogResult result = MessageBox.Show(String.Concat(
                        "En estos momentos no se pueden generar los códigos de barra de los artículos"
                        , Environment.NewLine, Environment.NewLine, error.ToString())
                        , Configuracion.tituloMensajeError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // The finally block runs on success and on failure, so the summary is always
                    // queued to the UI thread. It has to come before the abort, which ends this
                    // thread.
                    Owner.BeginInvoke(new MethodInvoker(ReportResults));
                    if (Configuracion.AbortarThreadsFinalizados)
                        Thread.CurrentThread.Abort();
                }
            }

            /// <summary>
            /// Runs on the UI thread through BeginInvoke. It re-enables the menu, closes the
            /// working form and shows the counters. With the "#,#" format, a count of 0 prints as
            /// an empty string, and 1234 prints with the current culture's group separator.
            /// </summary>
            internal void ReportResults()
            {
                Owner.menuGeneral.Enabled = true;
                frmTrabajando.abortarFrmTrabajando();

                // mensaje de aviso
                DialogResult result = MessageBox.Show(Owner, String.Concat(
                    "Artículos activos: ", analizados.ToString("#,#")
                    , Environment.NewLine, "Con código de barras: ", con_barras.ToString("#,#")
                    , Environment.NewLine, "Sin código de barras: ", sin_barras.ToString("#,#")
                    , Environment.NewLine, "Se generaron: ", generados.ToString("#,#"))
                    , "Resumen Códigos de Barra"
                    , MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        // Cargar los datos del padrón IIBB
        private sealed class PadronImportContext
        {
            /// <summary>
            /// Read as an exact string to pick the import form type and passed on to count the
            /// imported records.
            /// </summary>
            public string tipo_padron;
            public Provincia provincia;
            /// <summary>
            /// File imported by StartPadronImport and deleted by RunPadronCount after a successful
            /// report.
            /// </summary>
            public string ruta_padron;
            /// <summary>
            /// Its Resultado and Estado are filled in by RunPadronCount before it is sent back.
            /// </summary>
            public PribeTiaAPIv1.APIAccion accion_pendiente;

            /// <summary>
            /// The SIRCAR_PBA form type is the default. Only the exact, case-sensitive value
            /// "ExclusSIRCAR" selects exclusions, and a null tipo_padron throws here. The counting
            /// thread is started only after Importar returns.
            /// </summary>
            internal void StartPadronImport()
            {
                frmImportarPadronIIBB.TipoPadron tipo_form = frmImportarPadronIIBB.TipoPadron.SIRCAR_PBA;
                if (tipo_padron.Equals("ExclusSIRCAR"))
                    tipo_form = frmImportarPadronIIBB.TipoPadron.SIRCAR_EXCLUSIONES;
                frmImportarPadronIIBB frm = frmImportarPadronIIBB.GetInstance(true, provincia, tipo_form);
                Utils.MDIForm(DatosGenerales.mainPrincipal, frm, 0, frmMain.espacioVertical, false);
                frm.Importar(ruta_padron, true);
                frm.TopMost = true;

                // Contar los registros importados del padrón
                new Thread(new ThreadStart(RunPadronCount)).Start();
            }

            /// <summary>
            /// Sends the result as type, a pipe and the formatted count, for example
            /// "ExclusSIRCAR|12,345" with a comma separator, and marks the action with Estado 1.
            /// The file is deleted only after the report. If counting or reporting throws, the file
            /// stays and the error is silently dropped.
            /// </summary>
            internal void RunPadronCount()
            {
                try
                {
                    int registros = PadronIIBBNegocio.ContarRegistrosPadron(tipo_padron, provincia);
                    accion_pendiente.Resultado = String.Concat(
                        tipo_padron, "|", registros.ToString("#,#"));
                    accion_pendiente.Estado = 1;
                    bool concluida = PribeTiaAPIv1.ActualizarEstadoAccion(accion_pendiente);
                    bool eliminado = Utils.BorrarArchivo(ruta_padron, true);
                }
                catch { /* NO AVISAMOS NADA! */}
                finally
                {
                    if (Configuracion.AbortarThreadsFinalizados)
                        Thread.CurrentThread.Abort();
                }
            }
        }
        #endregion

        #region NotificarUsuario y espera para impresiones
        private sealed class AlertContext
        {
            public frmMain mainForm;
            public string mensaje;
            public string titulo;
            public MessageBoxIcon icono_mensaje;
            public MethodInvoker messageInvoker;

            /// <summary>
            /// The delegate is built once and reused on later calls. It reads the message fields
            /// when the UI thread runs it, not when it is created. If BeginInvoke fails, for
            /// example because the form has no handle yet, the exception is ignored and no message
            /// is shown.
            /// </summary>
            internal void ShowMessage()
            {
                try
                {
                    frmMain main = mainForm;
                    if (messageInvoker == null)
                    {
                        messageInvoker = new MethodInvoker(delegate
                        {
                            DialogResult result = MessageBox.Show(mainForm, mensaje, titulo, MessageBoxButtons.OK, icono_mensaje);
                        });
                    }
                    main.BeginInvoke(messageInvoker);
                }
                catch { }
                finally
                {
                    if (Configuracion.AbortarThreadsFinalizados)
                        Thread.CurrentThread.Abort();
                }
            }
        }
        #endregion

        #region ValoresServicios
        private sealed class ServiceStatusContext
        {
            public frmMain.EstadoServicio_Nombre servicio;
            public frmMain mainForm;
            public string comentario;
            public frmMain.EstadoServicio_Estado estado;

            /// <summary>
            /// Sets controls directly, so it must run on the form's UI thread. Any service without
            /// a case here leaves the form unchanged.
            /// </summary>
            internal void UpdateServiceStatus()
            {
                switch (servicio)
                {
                    case EstadoServicio_Nombre.ValorDolarSistema:
                        mainForm.lblValorDolar.Text = " $ SIST: " + comentario;
                        break;

                    case EstadoServicio_Nombre.AFIP:
                        // OK shows white, Error shows yellow, and any other state shows red as
                        // unknown. A non-empty comentario then replaces the text but keeps that
                        // color.
                        if (estado == EstadoServicio_Estado.OK)
                        {
                            mainForm.txtEstadoAFIP.ForeColor = Color.White;
                            mainForm.txtEstadoAFIP.Text = "AFIP: Conexión OK";
                        }
                        else if (estado == EstadoServicio_Estado.Error)
                        {
                            mainForm.txtEstadoAFIP.ForeColor = Color.Yellow;
                            mainForm.txtEstadoAFIP.Text = "AFIP: Sin Conexión";
                        }
                        else
                        {
                            mainForm.txtEstadoAFIP.ForeColor = Color.Red;
                            mainForm.txtEstadoAFIP.Text = "AFIP: Desconocido";
                        }
                        // DinamicoAFIP is set for every state. The label is shown only while the
                        // menu is visible and MuestraEstadoAFIP is on.
                        mainForm.DinamicoAFIP = true;
                        if (!mainForm.MenuOculto && mainForm.MuestraEstadoAFIP)
                            mainForm.txtEstadoAFIP.Visible = true;
                        else
                            mainForm.txtEstadoAFIP.Visible = false;
                        if (!String.IsNullOrEmpty(comentario))
                            mainForm.txtEstadoAFIP.Text = comentario;
                        break;

                    case EstadoServicio_Nombre.DolarBNA:
                        // A state other than OK hides the label and clears DinamicoBNA. A
                        // non-empty comentario still updates the hidden label's text.
                        if (estado == EstadoServicio_Estado.OK)
                        {
                            mainForm.DinamicoBNA = true;
                            if (!mainForm.MenuOculto)
                                mainForm.txtDolarBNA.Visible = true;
                        }
                        else
                        {
                            mainForm.DinamicoBNA = false;
                            mainForm.txtDolarBNA.Visible = false;
                        }
                        if (!String.IsNullOrEmpty(comentario))
                            mainForm.txtDolarBNA.Text = comentario;
                        break;
                }
            }
        }
        #endregion

        #region Threads
        private sealed class ThreadStopContext
        {
            public string caller;

            /// <summary>
            /// Does nothing when no concurrent threads are marked active. A stop failure is written
            /// to the error log instead of being thrown, and caller is passed along with the
            /// request.
            /// </summary>
            internal void StopThreads()
            {
                try
                {
                    if (ThreadsConcurrentesNegocio.threadsActivos)
                    {
                        bool detenidos = ThreadsConcurrentesNegocio.DetenerThreads(false, true, caller);
                    }
                }
                catch (Exception error)
                {
                    Configuracion.GrabarLogError(String.Concat("Error al detener los threads: ", error.ToString()), false);
                }
            }
        }
        #endregion

        #region Conectando
        private sealed class ConnectingDialog
        {
            public DialogResult result;
            public frmMain mainForm;

            /// <summary>
            /// Blocks until the connecting dialog closes. The caller reads result afterwards.
            /// </summary>
            internal void ShowConnecting()
            {
                result = mainForm.frmConectando.ShowDialog(mainForm, true);
            }
        }
        #endregion

        #region frmCerrar
        private sealed class DatabaseErrorContext
        {
            public frmMain mainForm;
            public string error;

            internal void ShowError()
            {
                // Shows the given error under the "Altas, Bajas y Modificaciones" heading, owned
                // by the main form.
                DialogResult result = MessageBox.Show(mainForm, String.Concat(
                    "Altas, Bajas y Modificaciones"
                    , Environment.NewLine, Environment.NewLine, error)
                    , Configuracion.tituloMensajeError
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Error);
            }
        }

        private sealed class CloseSystemContext
        {
            public string usuario;
            public frmMain mainForm;
            public frmTrabajando frmCerrando;

            /// <summary>
            /// Writes a log line before and after registering the closing activity. The second log
            /// line is written only if RegistrarActividad returns without throwing.
            /// </summary>
            internal void RegisterLogout()
            {
                // Log de sistema
                Configuracion.GrabarLogSistema("Comienzo del proceso de cierre de sesión");

                // Registrar la actividad en DeltaWebService
                DeltaWebService.RegistrarActividad("cerrarAplicacion_Preparativos", usuario, mainForm.getDF(), true);

                // Log de sistema
                Configuracion.GrabarLogSistema("Actividad de cierre registrada");
                if (Configuracion.AbortarThreadsFinalizados)
                    Thread.CurrentThread.Abort();
            }

            /// <summary>
            /// Stops every concurrent thread, informing the user according to
            /// Configuracion.informaCierre, and then signals the closing form. If DetenerThreads
            /// throws, tareaFinalizada is not reached.
            /// </summary>
            internal void StopThreadsOnClose()
            {
                // Log de sistema
                Configuracion.GrabarLogSistema("Buscando Threads activos y anulandolos...");

                // Detener Threads
                bool threadConcurrenteActivo = ThreadsConcurrentesNegocio.DetenerThreads(Configuracion.informaCierre, true, "frmMain.cerrarAplicacion");

                // Finalizar el Thread de espera
                frmCerrando.tareaFinalizada();
                if (Configuracion.AbortarThreadsFinalizados)
                    Thread.CurrentThread.Abort();
            }
        }
        #endregion

        #region ActualizarInstalacion
        private sealed partial class InstallationUpdater
        {
            public frmMain Owner;
            public frmTrabajando frmTrabajando;
            public MethodInvoker updateInvoker;

            /// <summary>
            /// ActualizarInstalacion runs on the calling thread first. Only then is StartSystem
            /// queued to the UI thread. The invoker is created once and reused.
            /// </summary>
            internal void UpdateInstallation()
            {
                // Actualizar la Instalación
                Owner.ActualizarInstalacion(true);

                // Invocar el inicio del sistema
                try
                {
                    frmMain main = Owner;
                    if (updateInvoker == null)
                        updateInvoker = new MethodInvoker(StartSystem);
                    main.BeginInvoke(updateInvoker);
                }
                catch
                {
                    // If StartSystem cannot be queued, the application is closed, and any error
                    // from closing is ignored.
                    try { Application.Exit(); } catch { }
                }
            }
        }
        #endregion
    }
}
