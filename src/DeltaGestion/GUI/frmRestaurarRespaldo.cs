/*
 * Restores a backup from a local file. The user picks a zip path with the Buscar button, by
 * double-clicking the path box, or by typing a letter into the empty box, then confirms. The
 * restore runs on a worker thread while a progress form is shown modally. Progress text goes from
 * the business Respaldos object through EmitirEstado into NuevoEstado, and completion goes through
 * lanzarTareaFinalizada into TareaFinalizada; both events are wired to that progress form. The two
 * radio buttons mirror and save the backup-type flags in Configuracion and enable the matching
 * group box. After a restore attempt, a result message is shown and the application exits.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmRestaurarRespaldo : FormEx
    {
        /// <summary>
        /// Shared form handed out by GetInstance and reset to null in FormClosing, so the next
        /// GetInstance call builds a new form.
        /// </summary>
        static frmRestaurarRespaldo _instance;

        public delegate void DelegadoNuevoEstado(string estado);
        private DelegadoNuevoEstado _DelegadoNuevoEstado;
        /// <summary>
        /// The add accessor is a lock-free compare-and-swap loop. It snapshots the current
        /// delegate, builds the combined list, and installs it only if the field still holds the
        /// snapshot; otherwise it retries from whatever another thread stored. Without the loop,
        /// two concurrent subscriptions could overwrite each other.
        /// </summary>
        public event DelegadoNuevoEstado NuevoEstado
        {
            add
            {
                DelegadoNuevoEstado oldHandler;
                DelegadoNuevoEstado assumed;

                oldHandler = this._DelegadoNuevoEstado;
                do
                {
                    assumed = oldHandler;
                    DelegadoNuevoEstado newHandler = (DelegadoNuevoEstado)Delegate.Combine(assumed, value);
                    // CompareExchange returns the value it found in the field; when that equals
                    // assumed the swap took effect and the loop ends.
                    oldHandler = System.Threading.Interlocked.CompareExchange<DelegadoNuevoEstado>(ref this._DelegadoNuevoEstado, newHandler, assumed);
                } while (oldHandler != assumed);
            }
            // Same retry pattern with Delegate.Remove; removing a handler that is not subscribed
            // leaves the list as it was.
            remove
            {
                DelegadoNuevoEstado oldHandler;
                DelegadoNuevoEstado assumed;

                oldHandler = this._DelegadoNuevoEstado;
                do
                {
                    assumed = oldHandler;
                    DelegadoNuevoEstado newHandler = (DelegadoNuevoEstado)Delegate.Remove(assumed, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange<DelegadoNuevoEstado>
                                   (ref this._DelegadoNuevoEstado, newHandler, assumed);
                } while (oldHandler != assumed);
            }
        }

        public delegate void DelegadoTareaFinalizada(object sender);
        private DelegadoTareaFinalizada _DelegadoTareaFinalizada;
        /// <summary>
        /// Completion event with the same lock-free accessors; it is raised from the worker thread
        /// with a null sender.
        /// </summary>
        public event DelegadoTareaFinalizada TareaFinalizada
        {
            add
            {
                DelegadoTareaFinalizada oldHandler;
                DelegadoTareaFinalizada assumed;

                oldHandler = this._DelegadoTareaFinalizada;
                do
                {
                    assumed = oldHandler;
                    DelegadoTareaFinalizada newHandler = (DelegadoTareaFinalizada)Delegate.Combine(assumed, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange<DelegadoTareaFinalizada>(ref this._DelegadoTareaFinalizada, newHandler, assumed);
                } while (oldHandler != assumed);
            }
            remove
            {
                DelegadoTareaFinalizada oldHandler;
                DelegadoTareaFinalizada assumed;

                oldHandler = this._DelegadoTareaFinalizada;
                do
                {
                    assumed = oldHandler;
                    DelegadoTareaFinalizada newHandler = (DelegadoTareaFinalizada)Delegate.Remove(assumed, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange<DelegadoTareaFinalizada>
                                   (ref this._DelegadoTareaFinalizada, newHandler, assumed);
                } while (oldHandler != assumed);
            }
        }

        #region constructor
        /// <summary>
        /// constructor publico
        /// </summary>
        public frmRestaurarRespaldo()
        {
            InitializeComponent();

            // The radios are set from the saved flags before the CheckedChanged handlers exist,
            // which are only attached in Shown, so these assignments do not write the
            // configuration back.
            this.rdbRespaldoLocal.Checked = Configuracion.RespaldoLocal;
            this.rdbRespaldoRemoto.Checked = Configuracion.RespaldoRemoto;

            // Enables the group boxes to match the initial radio state.
            ActivarTipoRespaldoSeleccionado();

            // In local mode, focus goes to the restore button when a default manual path is
            // configured, and to the path box otherwise; remote mode always focuses the restore
            // button.
            if (Configuracion.RespaldoLocal)
            {
                if (!string.IsNullOrEmpty(Configuracion.RespaldoManualRutaDefecto))
                    this.btnRestaurar.Focus();
                else
                    this.txtRutaRespaldo.Focus();


            }
            else
            {
                this.btnRestaurar.Focus();
            }
        }

        #region singleton
        /// <summary>
        /// devuelve una instancia unica de la clase frmRestaurarRespaldo
        /// </summary>
        static public frmRestaurarRespaldo GetInstance()
        {
            // Lazily created on the first call; later calls return the same form until FormClosing
            // clears the field.
            if (frmRestaurarRespaldo._instance == null)
            {
                frmRestaurarRespaldo._instance = new frmRestaurarRespaldo();
            }

            return frmRestaurarRespaldo._instance;
        }
        #endregion
        #endregion
        #region eventos
        private void frmRestaurarRespaldo_Shown(object sender, EventArgs e)
        {
            // Handlers are attached here, after the constructor has applied the initial state.
            // From now on, any real change to either radio saves the configuration and refreshes
            // the group boxes.
            this.rdbRespaldoLocal.CheckedChanged += new EventHandler(tipoRespaldo_CheckedChanged);
            this.rdbRespaldoRemoto.CheckedChanged += new EventHandler(tipoRespaldo_CheckedChanged);

            this.rdbRespaldoLocal.Checked = (Configuracion.RespaldoLocal && true);
            this.rdbRespaldoRemoto.Checked = (Configuracion.RespaldoRemoto && true);
        }

        /// <summary>
        /// Buscar el archivo de respaldo
        /// </summary>
        private void ExaminarRutaRespaldo()
        {
            // The dialog opens in the executable folder. Choosing a file writes its full path into
            // the text box, and cancelling leaves the box unchanged; the finally block disposes
            // the dialog in both cases.
            OpenFileDialog libroExcel = new OpenFileDialog();

            try
            {
                libroExcel.InitialDirectory = Constantes.APP_EXE_FOLDER;
                // Zip archives are offered, including the encrypted ones the backup writes.
                libroExcel.Filter = "Archivo Comprimido ZIP (.zip)|*.zip;*.zip.enc";
                if (libroExcel.ShowDialog() == DialogResult.OK)
                {
                    this.txtRutaRespaldo.Text = libroExcel.FileName;
                }
            }
            finally
            {
                if (libroExcel != null)
                    libroExcel.Dispose();
            }
        }

        private void btnExaminarRuta_Click(object sender, EventArgs e)
        {
            ExaminarRutaRespaldo();
        }

        private void btnRestaurar_Click(object sender, EventArgs e)
        {
            Restaurar();
        }

        private void frmRestaurarRespaldo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing the instance makes GetInstance create a new form after this one closes.
            frmRestaurarRespaldo._instance = null;
        }
        #endregion

        private void txtRutaRespaldo_DoubleClick(object sender, EventArgs e)
        {
            ExaminarRutaRespaldo();
        }

        private void txtRutaRespaldo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace is marked unhandled so it edits the path normally and never opens the
            // browser.
            if ((int)e.KeyChar == (int)Keys.Back)
            {
                e.Handled = false;
                return;
            }

            // A letter typed into an empty box opens the file browser; the letter is kept only
            // when no file is picked. Backspace is let through unchanged, and other keys fall
            // through with default handling.
            if (char.IsLetter(e.KeyChar))
            {
                if (this.txtRutaRespaldo.Text == string.Empty)
                {
                    ExaminarRutaRespaldo();
                    e.Handled = this.txtRutaRespaldo.Text != string.Empty;
                }
            }
        }

         #region restaurar
        /// <summary>
        /// Restaurar respaldo
        /// </summary>
        private void Restaurar()
        {
            // One type must be selected; the local check is tested first, so the local path wins
            // if both are checked.
            if (!this.rdbRespaldoLocal.Checked && !this.rdbRespaldoRemoto.Checked)
            {
                MessageBox.Show("Debe seleccionar el tipo de respaldo (local o remoto)", "Contoso Sistemas : Restaurar Respaldo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (this.rdbRespaldoLocal.Checked)
                RespaldoLocal();
            else if (this.rdbRespaldoRemoto.Checked)
                RespaldoRemoto();
        }

        private void RespaldoLocal()
        {
            bool respaldo_restaurado = false;
            String ruta_respaldo = "";
            #region restaurar respaldo

            // An empty path stops here, before the confirmation dialog or any thread work.
            if (this.txtRutaRespaldo.Text == string.Empty)
            {
                MessageBox.Show("Debe seleccionar un respaldo", "Contoso Sistemas : Restaurar Respaldo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            DialogResult r = MessageBox.Show("¿Está seguro que desea " +
                                                 "restaurar el respaldo?" + Environment.NewLine + Environment.NewLine +
                                                 "En caso afirmativo, el programa se reiniciará para " +
                                                 "que el nuevo respaldo se aplique correctamente.",
                                                 "Contoso Sistemas : Restaurar Respaldo",
                                                 MessageBoxButtons.YesNo,
                                                 MessageBoxIcon.Warning);

            // Answering No returns before threads are stopped or anything is restored.
            if (r == DialogResult.No)
                return;

            // The path is read on the UI thread before the worker starts, so the worker never
            // touches the control.
            ruta_respaldo = this.txtRutaRespaldo.Text;

            // Clearing the backing fields drops subscribers from any earlier run, so only this
            // progress form receives status and completion.
            _DelegadoNuevoEstado = null;
            _DelegadoTareaFinalizada = null;
            frmTrabajando f_trab = new frmTrabajando("Restaurando Respaldo. Espere por favor...", 0, true);
            NuevoEstado += new DelegadoNuevoEstado(f_trab.actualizarEstado);
            TareaFinalizada += new DelegadoTareaFinalizada(f_trab.tareaFinalizada);

            string error = string.Empty;

            long cuit = Configuracion.Parametros.Cuit;
            // Called before the worker starts, with the configured abort flag passed for both
            // settings and the tag "Respaldo".
            bool abort = DeltaGestion.Negocio.ThreadsConcurrentesNegocio.DetenerThreads(Configuracion.AbortarThreadsFinalizados, Configuracion.AbortarThreadsFinalizados, "Respaldo");

            error = string.Empty;
            // The closure writes respaldo_restaurado and error. The UI thread reads them only
            // after the progress form's ShowDialog returns, which happens once the finally block
            // below has signalled completion.
            Thread hilo = new Thread(delegate()
            {
                Comun.NombrarHilo("Thread.RestaurarRespaldo");

                DeltaGestionNegocio.Respaldos negocio = new DeltaGestionNegocio.Respaldos();
                negocio.NuevoEstado += new DeltaGestionNegocio.Respaldos.DelegadoNuevoEstado(EmitirEstado);

                try
                {
                    respaldo_restaurado = negocio.RestaurarRespaldoLocal(ruta_respaldo);
                }
                catch (Exception ex)
                {
                    error = ex.ToString();
                }
                finally
                {
                    // Unsubscribing before signalling completion keeps status updates from
                    // reaching a progress form that has been told to finish.
                    negocio.NuevoEstado -= new DeltaGestionNegocio.Respaldos.DelegadoNuevoEstado(EmitirEstado);
                    // Runs in finally so the progress form is released after an exception as well
                    // as after success; otherwise ShowDialog below would keep waiting.
                    lanzarTareaFinalizada();
                }

                if (Configuracion.AbortarThreadsFinalizados)
                {
                    Thread.CurrentThread.Abort();
                }
            });
            hilo.Start();

            // The button is disabled while ShowDialog blocks the UI thread for the duration of the
            // restore.
            this.btnRestaurar.Enabled = false;
            DialogResult dr = f_trab.ShowDialog(null, true);
            this.btnRestaurar.Enabled = true;

            // On success a confirmation is shown; otherwise the captured exception text is shown.
            // Either way, the code after the message exits the application.
            if (respaldo_restaurado)
            {
                MessageBox.Show("Se ha restaurado el respaldo correctamente." + Environment.NewLine + Environment.NewLine +
                                              "Presione OK para reiniciar el Sistema", "Contoso Sistemas : Restaurar Respaldo", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(error + Environment.NewLine + Environment.NewLine +
                                                   "Presione OK para reiniciar el Sistema", "Contoso Sistemas : Restaurar Respaldo", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            try
            {
                // Exits through DBContextManager; if that throws, Application.Exit is the fallback
                // so the program still closes.
                DBContextManager.Instance.AppExit();
            }
            catch
            {
                Application.Exit();
            }
            #endregion
        }

        private void RespaldoRemoto()
        {
            DialogResult r = MessageBox.Show("" + Environment.NewLine + Environment.NewLine +
                                                 "",
                                                 "Contoso Sistemas : Restaurar Respaldo - Remoto",
                                                 MessageBoxButtons.OK,
                                                 MessageBoxIcon.Information);
        }
        #endregion

        /// <summary>
        /// Shared by both radios. Selecting one radio unchecks its sibling, so one click raises
        /// this twice, and each call saves both flags and refreshes the group boxes.
        /// </summary>
        private void tipoRespaldo_CheckedChanged(object sender, EventArgs e)
        {
            Configuracion.RespaldoLocal = this.rdbRespaldoLocal.Checked;
            Configuracion.RespaldoRemoto = this.rdbRespaldoRemoto.Checked;

            Configuracion.GuardarConfiguracion(0,
                                                             null);

            ActivarTipoRespaldoSeleccionado();
        }

        private void ActivarTipoRespaldoSeleccionado()
        {
            // Disabling gbxRespaldoLocal also disables the path box and the browse button inside
            // it.
            this.gbxRespaldoLocal.Enabled = rdbRespaldoLocal.Checked;
            this.gbxRespaldoRemoto.Enabled = rdbRespaldoRemoto.Checked;
        }

        /// <summary>
        /// Invoked on the worker thread by the business object and forwards the text to the current
        /// NuevoEstado subscribers; with none subscribed, the status is dropped.
        /// </summary>
        private void EmitirEstado(string estado)
        {
            if (_DelegadoNuevoEstado != null)
            {
                _DelegadoNuevoEstado(estado);
            }
        }

        private void lanzarTareaFinalizada()
        {
            // Passes a null sender to the subscribers; with no subscribers, nothing is raised.
            if (_DelegadoTareaFinalizada != null)
            {
                _DelegadoTareaFinalizada(null);
            }
        }
    }
}
