/*
 * Imports a provincial IIBB tax roll file for the Misiones province from this form. The path comes
 * from the caller or from the text box that matches the form's roll type. The file's first record
 * is then checked for roll type and validity dates, and a worker thread counts records and looks
 * for an existing roll. A second worker thread runs the import while a modal progress form waits
 * on it. Both threads share one ImportOptions object, which carries the inputs in and the counters
 * and error flag back out. With autoconfirma set, prompts are skipped and the form is closed
 * instead of returning.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using DeltaGestion;
using DeltaGestion.GUI;
using DeltaGestion.Objetos;
using DeltaGestion.Objetos.AFIP;
using static DeltaGestion.Objetos.Provincia;
using System.IO;
using System.Threading;

namespace DeltaGestion.GUI
{
    public partial class frmImportarPadronIIBB: FormEx
	{
        /// <summary>
        /// A null or blank ruta_padron makes the method read the path from the form; autoconfirma
        /// suppresses every prompt and confirmation and closes the form on outcomes that would
        /// otherwise show a message.
        /// </summary>
        public void Importar(string ruta_padron = null, bool autoconfirma = false)
        {
            // This object is handed to both worker threads, and its fields (hubo_errores,
            // importados, total_registros_padron_a_importar) are how their results come back to
            // this method.
            ImportOptions importacion = new ImportOptions();
            importacion.ruta_padron = ruta_padron;
            importacion.autoconfirma = autoconfirma;
            importacion.OwnerForm = this;

            // A path passed by the caller takes precedence; only when it is blank is the text box
            // for the current tipo_padron used.
            if (String.IsNullOrWhiteSpace(importacion.ruta_padron))
            {
                if (tipo_padron == TipoPadron.Percepcion && String.IsNullOrWhiteSpace(txtRutaPadronPercepcion.Text))
                {
                    MessageBox.Show("Seleccione la ruta del archivo de padrón de percepciones", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else if (tipo_padron == TipoPadron.Percepcion)
                {
                    importacion.ruta_padron = txtRutaPadronPercepcion.Text;
                }
                else if (tipo_padron == TipoPadron.Retencion && String.IsNullOrWhiteSpace(txtRutaPadronRetencion.Text))
                {
                    MessageBox.Show("Seleccione la ruta del archivo de padrón de retenciones", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else if (tipo_padron == TipoPadron.Retencion)
                    importacion.ruta_padron = txtRutaPadronRetencion.Text;
            }
            // If tipo_padron is neither Percepcion nor Retencion and no path was passed,
            // ruta_padron is still blank here, so this check rejects it.
            if (!System.IO.File.Exists(importacion.ruta_padron))
            {
                MessageBox.Show("El archivo no existe. Verifique la ruta seleccionada", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Every province except Misiones goes to the final else branch and is not imported.
            importacion.provincia_padron = (Provincia)cmbProvincia.SelectedItem;
            if (importacion.provincia_padron.Nombre == "Misiones")
            {
                // These outputs are reset before any thread starts, because the import and the
                // final summary read them.
                importacion.hubo_errores = false;
                importacion.total_registros_padron_a_importar = 0;
                importacion.importados = 0;
                ImportWorker verificacion;
                try
                {
                    verificacion = new ImportWorker();
                    verificacion.ImportJob = importacion;
                    // Only the file's first record is parsed here; its type and dates stand for
                    // the whole roll in the checks below.
                    verificacion.primer_registro = PadronIIBBNegocio.ObtenerPrimerRegistroPadronDesdeArchivo(verificacion.ImportJob.ruta_padron);
                    verificacion.primer_registro.Id_provincia = verificacion.ImportJob.provincia_padron.Id;

                    // A publication date left at DateTime.MinValue is taken as an unreadable file:
                    // the ApplicationException in the else branch is caught below, logged and
                    // reported as a format problem.
                    if (verificacion.primer_registro.Fecha_publicacion > DateTime.MinValue)
                    {
                        string descripcion_padron = String.Empty;
                        // The record's type code is compared case-insensitively, so "AI" and "ai"
                        // both map to the retenciones label; any other code leaves
                        // descripcion_padron empty, and neither mismatch check below then fires.
                        switch (verificacion.primer_registro.Tipo_padron.ToLower())
                        {
                            case "ai": descripcion_padron = "de RETENCIONES"; break;
                            case "aj": descripcion_padron = "de PERCEPCIONES"; break;
                            default: break;
                        }
                        switch (this.tipo_padron)
                        {
                            case TipoPadron.Retencion:
                                if (descripcion_padron == "de PERCEPCIONES")
                                {
                                    // Without autoconfirma the mismatch stops the import. With it,
                                    // Close is called and, since no return follows, execution
                                    // continues to the checks below.
                                    if (!importacion.autoconfirma)
                                    {
                                        MessageBox.Show(this, "Se ha encontrado un padrón de percepciones en el archivo a importar.", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    this.Close();
                                }
                                break;
                            case TipoPadron.Percepcion:
                                if (descripcion_padron == "de RETENCIONES")
                                {
                                    if (!importacion.autoconfirma)
                                    {
                                        MessageBox.Show(this, "Se ha encontrado un padrón de retenciones en el archivo a importar.", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    this.Close();
                                }
                                break;
                            default:
                                break;
                        }

                        DateTime fecha = Configuracion.FechaActual.Date;
                        // Dates are compared without their time, so a roll valid until today still
                        // passes. Example: on the 10th at 15:00 with Vigencia_hasta on the 1st at
                        // 00:00, the difference is 9.625 days and "N0" shows it as 10.
                        if (fecha > verificacion.primer_registro.Vigencia_hasta.Date && !importacion.autoconfirma)
                        {
                            double dias_diferencia = (Configuracion.FechaActual - verificacion.primer_registro.Vigencia_hasta).TotalDays;
                            if (MessageBox.Show(this, "La vigencia del padrón a reemplazar ha finalizado." + Environment.NewLine + "La vigencia del padrón termino hace " + dias_diferencia.ToString("N0") + " días" + Environment.NewLine + Environment.NewLine + "¿Desea reemplazar los datos de padrón de todas maneras?", "DELTA", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                            {
                                MessageBox.Show(this, "Importación cancelada.", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }

                        // Reset so that a value above zero afterwards can only come from
                        // CheckExistingPadron.
                        verificacion.registros_padron_existente = 0;

                        verificacion.frmT = new frmTrabajando("Importando información...", 0, false);


                        // The progress form's tareaFinalizada is subscribed to the form's own
                        // formLocalTareaFinalizada event.
                        formLocalTareaFinalizada += new DelegadoTareaFinalizada(verificacion.frmT.tareaFinalizada);

                        // The check runs off the UI thread; the modal ShowDialog below keeps this
                        // method waiting, and the button is disabled so a second import cannot be
                        // started meanwhile.
                        new Thread(new ThreadStart(verificacion.CheckExistingPadron)).Start();
                        btnImportar.Enabled = false;
                        Application.DoEvents();
                        try
                        {
                            // Any exception from the modal dialog is swallowed so the button is
                            // always re-enabled.
                            verificacion.frmT.ShowDialog(this, true);
                        }
                        catch
                        {
                        }
                        btnImportar.Enabled = true;

                        // The existing-roll prompt appears only when the check reported no error
                        // and found at least one record.
                        if (!importacion.hubo_errores && verificacion.registros_padron_existente > 0 && !importacion.autoconfirma)
                        {
                            if (MessageBox.Show(this, "Ya existe un padrón " + descripcion_padron + " para la provincia de " + cmbProvincia.Text.ToLower() + " publicado el " + verificacion.primer_registro.Fecha_publicacion.ToString("dd/MM/yyyy") + ", vigente desde el " + verificacion.primer_registro.Vigencia_desde.ToString("dd/MM/yyyy") + " hasta el " + verificacion.primer_registro.Vigencia_hasta.ToString("dd/MM/yyyy") + Environment.NewLine + Environment.NewLine + "¿Desea importarlo de todas maneras?", "Delta", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                            {
                                MessageBox.Show(this, "Importación cancelada.", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                        // The estimate assumes 5 milliseconds per record; for example, 120,000
                        // records give 600 seconds, shown as 10 minutes and 0 seconds. Only the
                        // Minutes and Seconds parts of the TimeSpan are displayed.
                        TimeSpan tiempo_estimado = TimeSpan.FromSeconds(0.005 * importacion.total_registros_padron_a_importar);

                        if (!importacion.autoconfirma)
                        {
                            if (MessageBox.Show(this, "Se importará el padrón " + descripcion_padron + " para la provincia de " + cmbProvincia.Text.ToLower() + "." + Environment.NewLine + Environment.NewLine + "Registros a importar: " + importacion.total_registros_padron_a_importar.ToString("N0", CultureInfo.CurrentCulture) + " - Tiempo estimado: " + tiempo_estimado.Minutes.ToString() + " minutos y " + tiempo_estimado.Seconds.ToString() + " segundos.\r\n¿Desea continuar?", "Delta", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                            {
                                MessageBox.Show(this, "Importación cancelada.", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                    }
                    else
                    {
                        throw new ApplicationException();
                    }
                }
                catch (Exception ex)
                {
                    // The log line includes the exception message, and the false argument is
                    // passed unchanged to GrabarLogError.
                    Configuracion.GrabarLogError("Ocurrió un ERROR procesando el archivo de padrón IIBB. " + ex.Message, false);
                    if (!importacion.autoconfirma)
                    {
                        MessageBox.Show(this, "OCURRIÓ UN ERROR AL TRATAR DE PROCESAR EL ARCHIVO DE PADRÓN DE IIBB. Posiblemente el formato del archivo es incorrecto.", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        // In autoconfirma mode the form is closed and, with no return, execution
                        // continues to the import below.
                        this.Close();
                    }
                }

                DateTime fecha_hora_comienzo = DateTime.Now;
                importacion.frmTrabajando = new frmTrabajando("Importando padrón IIBB...", 0, false);
                // PadronIIBBNegocio raises these events while ImportPadron runs; they drive the
                // progress form's status text and its closing.
                PadronIIBBNegocio.NuevoEstado += new PadronIIBBNegocio.DelegadoNuevoEstado(importacion.frmTrabajando.actualizarEstado);
                PadronIIBBNegocio.TareaFinalizada += new PadronIIBBNegocio.DelegadoTareaFinalizada(importacion.frmTrabajando.tareaFinalizada);
                // ImportPadron runs on its own thread, and ShowDialog below blocks until the
                // progress form is closed, after which the counters on importacion are read.
                new Thread(new ThreadStart(importacion.ImportPadron)).Start();
                btnImportar.Enabled = false;
                Application.DoEvents();
                importacion.frmTrabajando.ShowDialog(this, true);
                btnImportar.Enabled = true;
                // A full collection is forced after the import; duracion is taken afterwards, so
                // its time is included.
                GC.Collect();
                TimeSpan duracion = DateTime.Now - fecha_hora_comienzo;

                // Errors end the method silently in interactive mode, because the worker is left
                // to report them.
                if (importacion.hubo_errores)
                {
                    if (!importacion.autoconfirma)
                        return;
                    this.Close();
                }

                if (!importacion.autoconfirma)
                {
                    // Three outcomes: some but fewer than all records imported gives a partial
                    // warning; all or more gives the success message; zero imported reports that
                    // nothing was replaced.
                    if (importacion.importados > 0)
                        if (importacion.importados < importacion.total_registros_padron_a_importar)
                            MessageBox.Show(this, "No se reemplazaron todos los padrones." + Environment.NewLine + Environment.NewLine + "Tiempo Total: " + duracion.Minutes.ToString("N0") + " minutos y " + duracion.Seconds.ToString("N0") + " segundos" + Environment.NewLine + Environment.NewLine + "LINEAS PROCESADAS: " + importacion.importados.ToString("N0", CultureInfo.CurrentCulture) + " de " + importacion.total_registros_padron_a_importar.ToString("N0", CultureInfo.CurrentCulture) + ".", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else
                            MessageBox.Show(this, "Padrón IIBB reemplazado." + Environment.NewLine + Environment.NewLine + "Tiempo Total: " + duracion.Minutes.ToString("N0") + " minutos y " + duracion.Seconds.ToString("N0") + " segundos" + Environment.NewLine + Environment.NewLine + "LINEAS PROCESADAS: " + importacion.importados.ToString("N0", CultureInfo.CurrentCulture) + " registros.", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show(this, "No se reemplazó el padrón IIBB.", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    this.Close();
                }
            }
            else
            {
                // Only Misiones is handled, so any other selected province is refused here.
                if (!importacion.autoconfirma)
                {
                    MessageBox.Show(this, "La provincia NO es Misiones", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    this.Close();
                }
            }

        }
    }
}
