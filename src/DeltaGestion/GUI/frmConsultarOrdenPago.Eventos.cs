namespace DeltaGestion.GUI
{
    using System;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    using DeltaGestion.Negocio;
    using DeltaGestion.Objetos;
    using DeltaGestion.Objetos.PuntoVenta;

    partial class frmConsultarOrdenPago
    {
        #region << Botones >>

        /// <summary>
        /// Reprints the consulted order; does nothing when no order is loaded. Printing runs on a
        /// worker thread and the UI is updated back through Invoke.
        /// </summary>
        private void btnImprimir_Click(object sender, System.EventArgs e)
        {
            if (OrdenPagoConsultada != null)
            {
                // Reprint is refused only for an order that has no Id yet and is still pending
                // homologation; either a saved order or one not pending passes.
                if (OrdenPagoConsultada.Id > 0 || !OrdenPagoConsultada.Homologacion_pendiente)
                {
                    frmSeleccionarImpresora frmImpresora;
                    // In direct mode no dialog is shown, so the printer, copies and size are
                    // whatever a fresh frmSeleccionarImpresora holds by default.
                    if (!ImprimirDirecto)
                    {
                        frmImpresora = new frmSeleccionarImpresora()
                        {
                            TopLevel = true,
                            StartPosition = FormStartPosition.CenterParent,
                            seleccionar_tamano = !OrdenPagoConsultada.Sexo_comprobante.EsElectronica()
                        };
                        // Cancelling or leaving the printer blank aborts before the button is
                        // disabled, so nothing needs restoring.
                        if (frmImpresora.ShowDialog() != DialogResult.OK || string.IsNullOrWhiteSpace(frmImpresora.impresora_seleccionada))
                            return;
                    }
                    else
                    {
                        frmImpresora = new frmSeleccionarImpresora();
                    }
                    // Disabled here and re-enabled only in the finally block's Invoke, so a failed
                    // print never leaves the button dead.
                    Input.HabilitarControl(this.btnImprimir, false);
                    Cursor.Current = Cursors.WaitCursor;
                    frmTrabajando frmTrabajando = frmTrabajando.getInstancia();
                    frmTrabajando.setTitulo("Espere un momento por favor...");
                    frmTrabajando.setMensaje("Procesando la impresión del comprobante electrónico");
                    frmTrabajando.mostrarVentana(this);

                    Documento OrdenPagoAImprimir = OrdenPagoConsultada;
                    if (OrdenPagoAImprimir.Sexo_documento == DocumentoDAO.Sexo.ELECTRONICO)
                    {
                        OrdenPagoAImprimir = OrdenPagoConsultada;
                        if (OrdenPagoAImprimir == null)
                        {
                            OrdenPagoAImprimir = OrdenPagoConsultada;
                        }
                    }
                    new Thread(delegate()
                    {
                        bool sin_errores = true;
                        string error = string.Empty;
                        try
                        {
                            // When size selection was off (electronic vouchers), the default size
                            // is passed instead of the form's choice.
                            if (!frmImpresora.seleccionar_tamano)
                            {
                                DocumentoNegocio.ImprimirDocumento(OrdenPagoAImprimir, frmImpresora.impresora_seleccionada, frmImpresora.copias, default(TamanosImpresionElectronica), null);
                            }
                            else
                                DocumentoNegocio.ImprimirDocumento(OrdenPagoAImprimir, frmImpresora.impresora_seleccionada, frmImpresora.copias, frmImpresora.tamano_impresion, null);

                        }
                        catch (Exception ex)
                        {
                            sin_errores = false;
                            // The error is captured for the message box and logged; the exception
                            // does not leave the thread.
                            error = Configuracion.ObtenerErrorMejorado(ex);
                            Configuracion.GrabarLogError(Configuracion.GetNamespaceYMetodo() + error, false);
                        }
                        finally
                        {
                            // MessageBox and control changes must run on the UI thread, hence
                            // Invoke from the worker.
                            this.Invoke((MethodInvoker)delegate
                            {
                                Input.HabilitarControl(btnImprimir, true);
                                // Closing the shared progress window may fail if it is already
                                // gone; that failure is swallowed so the result message still
                                // shows.
                                try { frmTrabajando.Close(); }
                                catch { }
                                if (sin_errores)
                                {
                                    DialogResult result_wp = MessageBox.Show(this, "Se envio la orden de pago a la impresora seleccionada.\n¿Desea continuar?", "Orden de pago impreso...", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                }
                                else
                                {
                                    DialogResult result_wp = MessageBox.Show(this, "Ocurrió a impresión de la orden de pago:" + Environment.NewLine + Environment.NewLine + error,
                                        "Error de impresión...", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            });
                        }
                    }
                    ).Start();
                }
                else
                    MessageBox.Show(this, "La reimpresion no esta disponible para documentos homologados que estan pendientes de enviar a autorizar", "Imposible reimpresion", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Exports the order to a PDF in the temp folder, plus one extra PDF per payment drawn on a
        /// bank account.
        /// </summary>
        private void btnPDF_Click(object sender, EventArgs e)
        {
            Input.HabilitarControl(this.btnPDF, false);
            Cursor.Current = Cursors.WaitCursor;
            frmTrabajando frmTrabajando = frmTrabajando.getInstancia();

            frmTrabajando.setTitulo("Espere un momento");
            frmTrabajando.setMensaje("Generando PDF de la Orden de Pago");
            frmTrabajando.setCantidadDeTareas(1);
            frmTrabajando.setCantidadDeTareasYPaginasPpales(1);

            // The progress window is shown only for electronic documents, but tareaFinalizada is
            // still signalled from the thread in every case.
            if (OrdenPagoConsultada.Sexo_documento == DocumentoDAO.Sexo.ELECTRONICO)
            {
                frmTrabajando.mostrarVentana(this);
            }

            // Fixed name per order Id, e.g. Id 57 gives "OrdenPago_57.pdf" in the temp path.
            string ruta_orden_pago_pdf = Path.Combine(Path.GetTempPath(), "OrdenPago_" + OrdenPagoConsultada.Id + ".pdf");

            new Thread(delegate()
            {
                string ruta_generada_pdf = DocumentoNegocio.GenerarPDF(OrdenPagoConsultada, false, ruta_orden_pago_pdf, null);

                // Genero la copia del PDF para cada medio de pago.
                foreach (DocumentoPago pago in OrdenPagoConsultada.Pagos)
                {
                    if (pago.Mediopago != null)
                    {
                        // Id_relacion below 1 means the payment method is not tied to an account,
                        // so no lookup is made.
                        if (pago.Mediopago.Id_relacion >= 1)
                        {
                            Cuenta cuentaOrdenPago = CuentasNegocio.ObtenerCuenta(new Cuenta { }, CuentasNegocio.ObtenerCuentaPor.ID, pago.Mediopago.Id_relacion);
                            if (cuentaOrdenPago.Tipo_composicion == Cuenta.TipoComposicion.BANCO)
                            {
                                // Copy name keeps the base name and appends payee and number, e.g.
                                // "OrdenPago_57 Orden de pago a X - Nro 12.pdf".
                                string nueva_ruta_orden_pago_pdf = Path.Combine(Path.GetDirectoryName(ruta_orden_pago_pdf), Path.GetFileNameWithoutExtension(ruta_orden_pago_pdf));
                                nueva_ruta_orden_pago_pdf = nueva_ruta_orden_pago_pdf + " Orden de pago a " + pago.Entidad + " - Nro " + pago.Numero + ".pdf";

                                // Passing the payment makes the copy specific to that payment,
                                // unlike the main PDF which passes null.
                                string ruta_copia_pdf = DocumentoNegocio.GenerarPDF(OrdenPagoConsultada, false, nueva_ruta_orden_pago_pdf, pago);
                            }
                        }
                    }
                }

                frmTrabajando.tareaFinalizada(null);

                if (Configuracion.AbortarThreadsFinalizados)
                {
                    Thread.CurrentThread.Abort();
                }
            }).Start();

            // Runs on the UI thread while the worker is already generating PDFs.
            if (OrdenPagoConsultada.Sexo_documento != DocumentoDAO.Sexo.ELECTRONICO)
            {
                Documento op = DocumentoNegocio.AsignarSerieComprobante(this.OrdenPagoConsultada);

                // Cargo diseño de impresión
                if (System.IO.File.Exists(DocumentoNegocio.ConfigurarPathDocumentalNoRetenciones(Recurso.RuteDesignDocument, "OrdenPago", Configuracion.TablaReporteOrdenPagoPOS)))
                    Reporte = System.IO.File.ReadAllText(DocumentoNegocio.ConfigurarPathDocumentalNoRetenciones(Recurso.RuteDesignDocument, "OrdenPago", Configuracion.TablaReporteOrdenPagoPOS));
                else
                    Reporte = DocumentoNegocio.RecursoAStringVersionNegocio(Recurso.TablaReporteOrdenPagoPOS);
            }
        }

        /// <summary>
        /// Queues the order for e-mail, then polls the stored record to learn whether it was sent.
        /// </summary>
        private void btnEmail_Click(object sender, EventArgs e)
        {
            Input.HabilitarControl(this.btnEmail, false);
            Cursor.Current = Cursors.WaitCursor;
            frmTrabajando frmTrabajando = frmTrabajando.getInstancia();
            frmTrabajando.setTitulo("Espere un momento");
            frmTrabajando.setMensaje("Enviando el e-mail del documento");
            frmTrabajando.setCantidadDeTareas(1);
            frmTrabajando.setCantidadDeTareasYPaginasPpales(1);
            frmTrabajando.mostrarVentana(this);

            Documento documento_a_enviar = null, documento_a_envia_orden_pago = null;

            if (OrdenPagoConsultada.Sexo_documento == DocumentoDAO.Sexo.ELECTRONICO)
            {
                documento_a_enviar = OrdenPagoConsultada;
                if (documento_a_envia_orden_pago == null)
                {
                    documento_a_envia_orden_pago = OrdenPagoConsultada;
                }
            }
            else
            {
                documento_a_enviar = OrdenPagoConsultada;
                if (documento_a_envia_orden_pago == null)
                {
                    documento_a_envia_orden_pago = OrdenPagoConsultada;
                }
            }

            new Thread(delegate()
            {
                #region << Envío del email >>

                // Saved as PENDIENTE; the actual sending happens outside this form, which only
                // watches the state change.
                Email envio_email = new Email
                {
                    Id_documento = documento_a_enviar.Id,
                    Destino = destino_email,
                    Estado = Email.EstadoEmail.PENDIENTE,
                };

                // Subject and body are set only when given, otherwise left as the Email defaults.
                if (!Input.IsEmpty(asunto_email))
                    envio_email.Asunto = asunto_email;

                if (!Input.IsEmpty(mensaje_email))
                    envio_email.Mensaje = mensaje_email;


                int id_email = 0;
                id_email = EmailNegocio.Guardar(envio_email);

                short intentos = 0;
                bool se_envio = false;

                // Maximum attempts come from the third entry of ValorPorDefectoEnmail; with 5 the
                // wait is at most about 10 seconds.
                while (!se_envio && intentos < Convert.ToInt16(Configuracion.ValorPorDefectoEnmail[2]))
                {
                    intentos = (short)(intentos + 1);
                    // Each attempt waits 2 s before checking, so even the first check is delayed.
                    System.Threading.Thread.Sleep(2000);
                    Configuracion.GrabarLogSistema("Enviando el e-mail N° " + intentos + " con el documento: " + documento_a_enviar.Descripcion_completa_corta, false);
                    // Reloads the record by Id and compares its state to ENVIADO.
                    if (EmailNegocio.CargarEmail(new Email(envio_email.Id), EmailNegocio.Cargar.POR_ID, Email.EstadoEmail.ENVIADO).Estado == Email.EstadoEmail.ENVIADO)
                    {
                        se_envio = true;

                        Configuracion.GrabarLogSistema("Se envió el e-mail con el documento: " + documento_a_enviar.Descripcion_completa_corta +
                                " en " + intentos, false);
                    }
                }
                #endregion

                this.Invoke((MethodInvoker)delegate
                {
                    frmTrabajando.Close();

                    Input.HabilitarControl(btnEmail, true);

                    string tipo_documento_a_enviar = "la ";
                    // Sexo value 1 picks the article "el" instead of "la" for the message text.
                    if ((int)documento_a_enviar.Sexo_documento == 1)
                    {
                        tipo_documento_a_enviar = "el ";
                    }

                    if (se_envio)
                    {
                        DialogResult result_wp = MessageBox.Show(this,
                            documento_a_enviar.Tipo_docum_desc + " - se envió " + tipo_documento_a_enviar + "documento por e-mail a " + destino_email,
                            "Envío exitoso." , MessageBoxButtons.OK , MessageBoxIcon.Information);
                    }
                    else
                    {
                        // After all attempts the record is saved again with state ERROR so it no
                        // longer shows as pending.
                        envio_email.Estado = Email.EstadoEmail.ERROR;
                        id_email = EmailNegocio.Guardar(envio_email);

                        string argStr = "No se pudo enviar el e-mail con el documento: " + documento_a_enviar.Descripcion_completa_corta +
                                        " en " + intentos + " intento.";

                        Configuracion.GrabarLogSistema(argStr, false);

                        DialogResult result_wp = MessageBox.Show(this,
                            "Ha surgido un error y no se pudo enviar el e-mail con el documento",
                            "Error en envío.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                });
            }).Start();
        }

        #endregion <<Fin Botones >>
    }
}
