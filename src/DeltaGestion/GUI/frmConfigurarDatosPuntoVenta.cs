/*
 * A WinForms dialog edits the ticket text lines, the double-width and unit-of-measure flags, and
 * the logo of one PuntoVenta, then saves them. The constructor hides controls and shrinks the form
 * according to emission type, fiscal printer model and SAT mode. The Shown handler copies the
 * object's fields into the controls, and Aceptar writes every control back, persists through
 * PuntoVentaNegocio and reloads DatosGenerales. The logo lives in two images: logoOriginal holds
 * the version that gets serialized, while picLogo shows a smaller copy, and a null picLogo.Image
 * is what means "no logo". Grabar en Impresora syncs the stored logo bytes, then sends the logo to
 * the fiscal printer on a worker thread.
 */
using DeltaGestion;
using DeltaGestion.Objetos;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos.AFIP;

namespace DeltaGestion.GUI
{
    public partial class frmConfigurarDatosPuntoVenta : FormEx
    {
        /// <summary>
        /// The point of sale being edited. Aceptar and Grabar write straight into this same object
        /// before handing it to PuntoVentaNegocio, so the caller's instance changes even if saving
        /// later fails.
        /// </summary>
        PuntoVenta punto_venta;

        /// <summary>
        /// The full-size logo that gets converted to bytes on save. It is either a file already
        /// scaled to Configuracion.LogoWidth by LogoHeight and compressed, or the stored bytes
        /// decoded unchanged. picLogo only ever holds a preview-sized copy of it.
        /// </summary>
        Image logoOriginal = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.GroupBox groupBox18;
        private TextBoxEx txtNombreFantasia;
        private System.Windows.Forms.GroupBox groupBox1;
        private TextBoxEx txtLineaDomicilio;
        private System.Windows.Forms.GroupBox groupBox3;
        private TextBoxEx txtLineaEncabezado1;
        private System.Windows.Forms.GroupBox gbxLogo;
        private System.Windows.Forms.Button btnCargarLogo;
        private System.Windows.Forms.Panel pnlVistaPrevia;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.Button btnAsociarCuentaDigital;
        private System.Windows.Forms.GroupBox groupBox6;
        private TextBoxEx txtLineaSaldoPendiente;
        private System.Windows.Forms.GroupBox groupBox5;
        private TextBoxEx txtLineaCola1;
        private System.Windows.Forms.GroupBox groupBox7;
        private TextBoxEx txtLineaCola2;
        private System.Windows.Forms.CheckBox chkDobleAncho;
        private System.Windows.Forms.CheckBox chkImprimirUnidadMedida;
        private System.Windows.Forms.Button btnEliminarLogo;
        private System.Windows.Forms.Button btnGrabarEnImpresora;

        public frmConfigurarDatosPuntoVenta()
        {
            InitializeComponent();
            
            // Mostrar el Modo SAT
           this.mostrarModoSAT(Configuracion.isSAT == true);

        }
        /// <summary>
        /// The Shown handler dereferences punto_venta, so the form must be built with this
        /// overload. The layout arithmetic below assumes the designer positions: gbxLogo at y=369
        /// with height 140, and btnAceptar and btnAsociarCuentaDigital at y=517.
        /// </summary>
        public frmConfigurarDatosPuntoVenta(PuntoVenta pventa)
            : this()
        {
            this.punto_venta = pventa;

            chkDobleAncho.Visible = Configuracion.UsarImpresoraTicketLaser;
            btnGrabarEnImpresora.Visible = Configuracion.UsarImpresoraFiscal;

            // Electronic emission and unknown types keep the defaults set just above. Only fiscal
            // points of sale adjust visibility per printer model.
            switch (pventa.Tipo_emision)
            {
                case Constantes.PuntosVenta.Emision.FISCAL:
                    // For a fiscal point of sale, the double-width option depends only on the printer
                    // model, replacing the laser-printer setting applied just above.
                    chkDobleAncho.Visible = Constantes.PuntosVenta.Impr_Fiscal.LaserHasar720.Equals(pventa.Id_impresora_fiscal);

                    switch (pventa.Id_impresora_fiscal)
                    {
                        case Constantes.PuntosVenta.Impr_Fiscal.BixolonSLP_TX400:
                            // This printer model gets no logo section. The group is hidden, the
                            // form shrinks by its height, and the bottom buttons move up by the
                            // same amount. With designer sizes, 140 pixels are removed, so the
                            // buttons move from y=517 to y=377.
                            gbxLogo.Visible = false;
                            this.Height = this.Height - gbxLogo.Height;
                            btnAceptar.Top = btnAceptar.Top - gbxLogo.Height;
                            btnAsociarCuentaDigital.Top = btnAsociarCuentaDigital.Top - gbxLogo.Height;
                            break;
                        case Constantes.PuntosVenta.Impr_Fiscal.LaserHasar720:
                            btnGrabarEnImpresora.Visible = Configuracion.ImprimirLogoEnImpresoraFiscal;
                            break;
                        case Constantes.PuntosVenta.Impr_Fiscal.StarTSP100F_AR:
                        default:
                            break;
                    }
                    break;
                case Constantes.PuntosVenta.Emision.ELECTRONICA:
                default:
                    break;
            }

            // SAT mode is applied after the printer-specific settings, so the visibility values
            // set here are the ones that take effect.
            bool isSAT = Configuracion.isSAT == true;
            btnGrabarEnImpresora.Visible = !isSAT;

            chkImprimirUnidadMedida.Visible = isSAT;
            if (isSAT)
            {
                // In SAT mode the logo group shrinks to the checkbox's height, and the checkbox
                // sits at the same y=369 as the group. With designer sizes, 140 - 19 = 121 pixels
                // are freed, so the buttons move from 517 to 396 and the form loses 121 pixels.
                int espacioLibre = gbxLogo.Height - chkImprimirUnidadMedida.Height;
                gbxLogo.Height = chkImprimirUnidadMedida.Height;
                btnAceptar.Top = btnAceptar.Top - espacioLibre;
                btnAsociarCuentaDigital.Top = btnAsociarCuentaDigital.Top - espacioLibre;
                this.Height = this.Height - espacioLibre;
            }
        }

        /// <summary>
        /// The fields load on Shown rather than in the constructor. Empty or null strings are
        /// skipped, so those text boxes keep their designer text. The logo is decoded only when
        /// stored bytes exist.
        /// </summary>
        private void frmConfigurarDatosPuntoVenta_Shown(object sender, EventArgs e)
        {
            // Lets pending paint messages run, so the dialog appears drawn before its fields are
            // filled.
            Application.DoEvents();

            if (!string.IsNullOrEmpty(punto_venta.Nombre_fantasia))
            {
                txtNombreFantasia.Text = punto_venta.Nombre_fantasia;
            }
            chkDobleAncho.Checked = punto_venta.Fantasia_doble_ancho;
            if (!string.IsNullOrEmpty(punto_venta.Linea_domicilio))
            {
                txtLineaDomicilio.Text = punto_venta.Linea_domicilio;
            }

            if (!string.IsNullOrEmpty(punto_venta.Linea_encabezado1))
            {
                txtLineaEncabezado1.Text = punto_venta.Linea_encabezado1;
            }
            if (!string.IsNullOrEmpty(punto_venta.Linea_saldo_pendiente))
            {
                txtLineaSaldoPendiente.Text = punto_venta.Linea_saldo_pendiente;
            }

            if (!string.IsNullOrEmpty(punto_venta.Linea_cola1))
            {
                txtLineaCola1.Text = punto_venta.Linea_cola1;
            }
            if (!string.IsNullOrEmpty(punto_venta.Linea_cola2))
            {
                txtLineaCola2.Text = punto_venta.Linea_cola2;
            }

            chkImprimirUnidadMedida.Checked = punto_venta.Imprime_unidad;

            if (punto_venta.Logo != null)
            {
                CargarLogo(punto_venta.Logo);
            }
        }

        /// <summary>
        /// Every field is copied back, including empty text and the values of hidden checkboxes.
        /// The logo is decided only by the preview: Eliminar clears picLogo, and that removal
        /// becomes persistent only here, by writing null.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            this.punto_venta.Nombre_fantasia = txtNombreFantasia.Text;
            this.punto_venta.Fantasia_doble_ancho = chkDobleAncho.Checked;
            this.punto_venta.Linea_domicilio = txtLineaDomicilio.Text;

            this.punto_venta.Linea_encabezado1 = txtLineaEncabezado1.Text;
            this.punto_venta.Linea_saldo_pendiente = txtLineaSaldoPendiente.Text;

            this.punto_venta.Linea_cola1 = txtLineaCola1.Text;
            this.punto_venta.Linea_cola2 = txtLineaCola2.Text;

            this.punto_venta.Imprime_unidad = chkImprimirUnidadMedida.Checked;

            //Cargar logo
            if (picLogo.Image != null)
            {
                System.Drawing.ImageConverter imageConverter = new System.Drawing.ImageConverter();
                // logoOriginal is serialized rather than picLogo.Image, so the stored bytes keep
                // the full logo size and not the preview size.
                punto_venta.Logo = (byte[])imageConverter.ConvertTo(logoOriginal, typeof(byte[]));
            }
            else
            {
                punto_venta.Logo = null;
            }

            try
            {
                // The steps run in order: persist, reload the shared point-of-sale data so other
                // screens see the change, then close. If any step throws, the dialog stays open
                // with the user's edits intact.
                PuntoVentaNegocio.ActualizarPuntoVenta(punto_venta);
                DatosGenerales.CargarPuntosVenta();
                MessageBox.Show("La operación se completó con éxito", "Operación Completada", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("No se pudo realizar la configuración de la Línea de Encabezado" + Environment.NewLine
                    + Environment.NewLine +
                    ex.Message, "Configuración de Línea", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCargarLogo_Click(object sender, EventArgs e)
        {
            CargarLogo();
        }
        /// <summary>
        /// Only .jpg files are offered, starting in Constantes.strRep. If the user cancels the
        /// dialog, the current logo is left as it is.
        /// </summary>
        private void CargarLogo()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.InitialDirectory = Constantes.strRep;
            ofd.Filter = "Imagenes (.jpg) | *.jpg";
            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    CargarLogo(ofd.FileName);
                }
                catch
                {
                    MessageBox.Show("No se pudo cargar el logo seleccionado", "Cargar Logo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }    
        /// <summary>
        /// Loads the file, fits it into the configured logo size and compresses it with
        /// Utils.LogoCompresion. The result replaces logoOriginal, disposing the previous one, and
        /// a second copy fitted to picLogo becomes the preview. If Image.FromFile fails, the error
        /// is swallowed and the previous logo stays in place.
        /// </summary>
        private void CargarLogo(string ruta)
        {
            try
            {
                // GDI+ keeps a file opened this way locked until the image is disposed. That is
                // why temp_image is disposed once its data has been copied.
                Image temp_image = Image.FromFile(ruta);
                Image temp_bitmap = Utils.GetCompressedBitmap(new Bitmap(temp_image, Utils.achicharImagenProporcionalmente(
                                                    new Size(Configuracion.LogoWidth, Configuracion.LogoHeight),
                                                    temp_image.Size)), Utils.LogoCompresion);

                //Limpiar las imágenes anteriores.
                if (logoOriginal != null)
                {
                    logoOriginal.Dispose();
                }

                // These are clones, so logoOriginal and the preview survive the disposal of
                // temp_bitmap and image a few lines below.
                logoOriginal = (Image)temp_bitmap.Clone();

                Bitmap image = new Bitmap(logoOriginal, Utils.achicharImagenProporcionalmente(picLogo.Size, logoOriginal.Size));
                picLogo.Image = (Image)image.Clone();

                temp_image.Dispose();
                temp_bitmap.Dispose();
                image.Dispose();
            }            
            catch { }
        }
        /// <summary>
        /// Stored bytes are decoded as they are, with no rescaling or compression. The MemoryStream
        /// is not disposed because GDI+ needs the stream open for as long as the image lives. If
        /// decoding fails, picLogo stays empty, and a later Aceptar would then write a null logo.
        /// </summary>
        private void CargarLogo(byte[] logo)
        {
            try
            {
                logoOriginal = Image.FromStream(new MemoryStream(logo));
                Bitmap image = new Bitmap(logoOriginal, Utils.achicharImagenProporcionalmente(picLogo.Size, logoOriginal.Size));
                picLogo.Image = (Image)image.Clone();
            }
            catch { }
        }

        /// <summary>
        /// The child dialog gets the same punto_venta instance, so anything it changes on the
        /// object is visible here too.
        /// </summary>
        private void btnAsociarCuentaDigital_Click(object sender, EventArgs e)
        {
            frmAsociarCuentaDigital f = new frmAsociarCuentaDigital(punto_venta);
            f.ShowDialog();
        }

        /// <summary>
        /// Only the preview is cleared. logoOriginal and punto_venta.Logo stay untouched until
        /// Aceptar writes null, or until Grabar en Impresora clears the stored bytes.
        /// </summary>
        private void btnEliminarLogo_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Esta seguro que desea eliminar el logo de la impresora?", "Eliminar logo", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;

            picLogo.Image = null;

            MessageBox.Show("Logo eliminado", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// The confirmation text and the later result messages depend on whether the preview holds
        /// a logo. Before printing, punto_venta.Logo is brought in line with the preview and saved
        /// only if it changed. That save uses the two-argument ActualizarPuntoVenta with false.
        /// Errors during this sync are swallowed, and printing still goes ahead.
        /// </summary>
        private void btnGrabarEnImpresora_Click(object sender, EventArgs e)
        {
            string accion_logo = "Cargado";
            string verbo_logo  = "Cargar";

            if (picLogo.Image == null)
            {
                if (MessageBox.Show("¿Desea eliminar el logo actual de la memoria de la impresora?", "Grabar en Impresora"
                        , MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    return;
                accion_logo = "Eliminado";
                verbo_logo = "Eliminar";
            }
            else
            {
                if (MessageBox.Show("¿Desea grabar el logo y los datos del punto de venta en la memoria de la impresora?", "Grabar en Impresora"
                        , MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    return;
            }
           
            try
            {
                // Three cases set this flag. No preview but non-empty stored bytes clears the
                // bytes. A preview with null or empty stored bytes serializes logoOriginal. A
                // preview whose serialized form differs from the stored bytes replaces them.
                bool actualizar = false;
                if (picLogo.Image == null)
                {
                    if (punto_venta.Logo != null)
                    {
                        if (punto_venta.Logo.Count() > 0)
                        {
                            punto_venta.Logo = null;
                            actualizar = true;
                        }
                    }
                }

                
                if (picLogo.Image != null)
                {
                    if (punto_venta.Logo == null ||
                        (punto_venta.Logo.Count() < 1))
                    {
                        //Volver a cargar el logo en formato byte.
                        System.Drawing.ImageConverter imageConverter = new System.Drawing.ImageConverter();
                        punto_venta.Logo = (byte[])imageConverter.ConvertTo(logoOriginal, typeof(byte[]));
                        actualizar = true;
                    }
                }

                if (picLogo.Image != null)
                {
                    if (punto_venta.Logo != null)
                    {
                        if (punto_venta.Logo.Count() > 0)
                        {
                            System.Drawing.ImageConverter imageConverter = new System.Drawing.ImageConverter();
                            // The comparison is byte by byte. After Cargar picks a new file,
                            // logoOriginal serializes differently from the stored bytes, so they
                            // are replaced and the flag is set.
                            if (!punto_venta.Logo.SequenceEqual((byte[])imageConverter.ConvertTo(logoOriginal, typeof(byte[]))))
                            {

                                punto_venta.Logo = (byte[])imageConverter.ConvertTo(logoOriginal, typeof(byte[]));
                                actualizar = true;
                            }
                        }
                    }
                }

                if (actualizar)
                {
                    PuntoVentaNegocio.ActualizarPuntoVenta(punto_venta, false);
                }
            }
            catch { }

            // The printer object receives punto_venta after the sync above, so it gets the current
            // Logo value.
            ImpresoraFiscal impresora = new ImpresoraFiscal(this.punto_venta, this);

            frmTrabajando frm = new frmTrabajando("Grabando Logo en Impresora", 0, true);
           
            impresora.NuevoEstado += frm.actualizarEstado;
            impresora.TareaFinalizada += frm.tareaFinalizada;
            // A second TareaFinalizada subscriber, next to the progress window, restores the
            // cursor and buttons here once the job ends.
            impresora.TareaFinalizada += Impresora_TareaFinalizada; 

            Cursor.Current = Cursors.WaitCursor;

            // The buttons stay disabled while the worker runs, so a second print job or a save
            // cannot start at the same time.
            btnGrabarEnImpresora.Enabled = false;
            btnAceptar.Enabled = false;

            Application.DoEvents();

            frm.Show(this);
            // The printer call runs off the UI thread so the form stays responsive. The result
            // message boxes are marshalled back with Invoke, which blocks the worker until the
            // user closes them.
            Thread t = new Thread((ThreadStart)delegate
            {
                try
                {
                    impresora.CargarLogo();
                    this.Invoke((MethodInvoker)delegate()
                    {
                        MessageBox.Show(this, "Logo " + accion_logo + " en la impresora correctamente", 
                                        "Logo en Impresora", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    });
                }
                catch (Exception ex)
                {
                    this.Invoke((MethodInvoker)delegate()
                    {
                        MessageBox.Show(this, ex.Message, "Error al " + verbo_logo + " el logo", 
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    });
                }

                // Depending on configuration, the worker aborts itself after it has reported its
                // result.
                if (Configuracion.AbortarThreadsFinalizados)
                {
                    Thread.CurrentThread.Abort();
                }
            });
            t.Start();
        }       
        /// <summary>
        /// TareaFinalizada may be raised from the worker thread, so the control updates are
        /// marshalled to the UI thread through Invoke.
        /// </summary>
        private void Impresora_TareaFinalizada(Object sender)
        {
            this.Invoke((MethodInvoker)delegate()
            {
                Cursor.Current = Cursors.Default;
                btnGrabarEnImpresora.Enabled = true;
                btnAceptar.Enabled = true;
            });
        }

        /// <summary>
        /// Disposes the designer container. The images held in logoOriginal and picLogo are not
        /// released here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The constructor's size arithmetic depends on gbxLogo's location and
        /// height, the shared y of the two bottom buttons, and chkImprimirUnidadMedida sitting at
        /// gbxLogo's top.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigurarDatosPuntoVenta));
            this.gbxLogo = new System.Windows.Forms.GroupBox();
            this.btnGrabarEnImpresora = new System.Windows.Forms.Button();
            this.btnEliminarLogo = new System.Windows.Forms.Button();
            this.btnCargarLogo = new System.Windows.Forms.Button();
            this.pnlVistaPrevia = new System.Windows.Forms.Panel();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtLineaEncabezado1 = new TextBoxEx();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtLineaDomicilio = new TextBoxEx();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.txtNombreFantasia = new TextBoxEx();
            this.btnAsociarCuentaDigital = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.txtLineaSaldoPendiente = new TextBoxEx();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.txtLineaCola1 = new TextBoxEx();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.txtLineaCola2 = new TextBoxEx();
            this.chkDobleAncho = new System.Windows.Forms.CheckBox();
            this.chkImprimirUnidadMedida = new System.Windows.Forms.CheckBox();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.gbxLogo.SuspendLayout();
            this.pnlVistaPrevia.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxLogo
            // 
            this.gbxLogo.Controls.Add(this.btnGrabarEnImpresora);
            this.gbxLogo.Controls.Add(this.btnEliminarLogo);
            this.gbxLogo.Controls.Add(this.btnCargarLogo);
            this.gbxLogo.Controls.Add(this.pnlVistaPrevia);
            this.gbxLogo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.gbxLogo.Location = new System.Drawing.Point(12, 369);
            this.gbxLogo.Name = "gbxLogo";
            this.gbxLogo.Size = new System.Drawing.Size(410, 140);
            this.gbxLogo.TabIndex = 7;
            this.gbxLogo.TabStop = false;
            this.gbxLogo.Text = "Logo";
            // 
            // btnGrabarEnImpresora
            // 
            this.btnGrabarEnImpresora.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.btnGrabarEnImpresora.Image = global::DeltaGestion.Properties.Resources.guardar32x32;
            this.btnGrabarEnImpresora.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGrabarEnImpresora.Location = new System.Drawing.Point(262, 91);
            this.btnGrabarEnImpresora.Name = "btnGrabarEnImpresora";
            this.btnGrabarEnImpresora.Size = new System.Drawing.Size(142, 40);
            this.btnGrabarEnImpresora.TabIndex = 3;
            this.btnGrabarEnImpresora.Text = "Grabar en Impresora";
            this.btnGrabarEnImpresora.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnGrabarEnImpresora.UseVisualStyleBackColor = true;
            this.btnGrabarEnImpresora.Visible = false;
            this.btnGrabarEnImpresora.Click += new System.EventHandler(this.btnGrabarEnImpresora_Click);
            // 
            // btnEliminarLogo
            // 
            this.btnEliminarLogo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.btnEliminarLogo.Image = global::DeltaGestion.Properties.Resources.cancelar16x16;
            this.btnEliminarLogo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEliminarLogo.Location = new System.Drawing.Point(262, 55);
            this.btnEliminarLogo.Name = "btnEliminarLogo";
            this.btnEliminarLogo.Size = new System.Drawing.Size(142, 30);
            this.btnEliminarLogo.TabIndex = 2;
            this.btnEliminarLogo.Text = "Eliminar";
            this.btnEliminarLogo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEliminarLogo.UseVisualStyleBackColor = true;
            this.btnEliminarLogo.Click += new System.EventHandler(this.btnEliminarLogo_Click);
            // 
            // btnCargarLogo
            // 
            this.btnCargarLogo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.btnCargarLogo.Image = global::DeltaGestion.Properties.Resources.agregar16x16;
            this.btnCargarLogo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCargarLogo.Location = new System.Drawing.Point(262, 19);
            this.btnCargarLogo.Name = "btnCargarLogo";
            this.btnCargarLogo.Size = new System.Drawing.Size(142, 30);
            this.btnCargarLogo.TabIndex = 1;
            this.btnCargarLogo.Text = "Cargar";
            this.btnCargarLogo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCargarLogo.UseVisualStyleBackColor = true;
            this.btnCargarLogo.Click += new System.EventHandler(this.btnCargarLogo_Click);
            // 
            // pnlVistaPrevia
            // 
            this.pnlVistaPrevia.BackColor = System.Drawing.Color.White;
            this.pnlVistaPrevia.Controls.Add(this.picLogo);
            this.pnlVistaPrevia.Location = new System.Drawing.Point(6, 19);
            this.pnlVistaPrevia.Name = "pnlVistaPrevia";
            this.pnlVistaPrevia.Size = new System.Drawing.Size(250, 112);
            this.pnlVistaPrevia.TabIndex = 0;
            // 
            // picLogo
            // 
            this.picLogo.Location = new System.Drawing.Point(0, 0);
            this.picLogo.Margin = new System.Windows.Forms.Padding(0);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(250, 112);
            this.picLogo.TabIndex = 0;
            this.picLogo.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtLineaEncabezado1);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.groupBox3.Location = new System.Drawing.Point(12, 145);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(410, 50);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Línea de Encabezado";
            // 
            // txtLineaEncabezado1
            // 
            this.txtLineaEncabezado1.Location = new System.Drawing.Point(6, 19);
            this.txtLineaEncabezado1.MinLength = 0;
            this.txtLineaEncabezado1.Name = "txtLineaEncabezado1";
            this.txtLineaEncabezado1.Size = new System.Drawing.Size(398, 21);
            this.txtLineaEncabezado1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtLineaDomicilio);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.groupBox1.Location = new System.Drawing.Point(12, 89);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(410, 50);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Línea de Domicilio";
            // 
            // txtLineaDomicilio
            // 
            this.txtLineaDomicilio.Location = new System.Drawing.Point(6, 19);
            this.txtLineaDomicilio.MaxLength = 40;
            this.txtLineaDomicilio.Name = "txtLineaDomicilio";
            this.txtLineaDomicilio.Size = new System.Drawing.Size(398, 21);
            this.txtLineaDomicilio.TabIndex = 0;
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.txtNombreFantasia);
            this.groupBox18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.groupBox18.Location = new System.Drawing.Point(12, 12);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(410, 50);
            this.groupBox18.TabIndex = 0;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "Nombre de Fantasía";
            // 
            // txtNombreFantasia
            // 
            this.txtNombreFantasia.Location = new System.Drawing.Point(6, 19);
            this.txtNombreFantasia.MaxLength = 40;
            this.txtNombreFantasia.Name = "txtNombreFantasia";
            this.txtNombreFantasia.Size = new System.Drawing.Size(398, 21);
            this.txtNombreFantasia.TabIndex = 0;
            // 
            // btnAsociarCuentaDigital
            // 
            this.btnAsociarCuentaDigital.Location = new System.Drawing.Point(12, 517);
            this.btnAsociarCuentaDigital.Name = "btnAsociarCuentaDigital";
            this.btnAsociarCuentaDigital.Size = new System.Drawing.Size(200, 45);
            this.btnAsociarCuentaDigital.TabIndex = 10;
            this.btnAsociarCuentaDigital.Text = "Asociar Cuenta Digital";
            this.btnAsociarCuentaDigital.UseVisualStyleBackColor = true;
            this.btnAsociarCuentaDigital.Visible = false;
            this.btnAsociarCuentaDigital.Click += new System.EventHandler(this.btnAsociarCuentaDigital_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.txtLineaSaldoPendiente);
            this.groupBox6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.groupBox6.Location = new System.Drawing.Point(12, 201);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(410, 50);
            this.groupBox6.TabIndex = 4;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Línea de Saldo Pendiente";
            // 
            // txtLineaSaldoPendiente
            // 
            this.txtLineaSaldoPendiente.Location = new System.Drawing.Point(6, 19);
            this.txtLineaSaldoPendiente.Name = "txtLineaSaldoPendiente";
            this.txtLineaSaldoPendiente.Size = new System.Drawing.Size(398, 21);
            this.txtLineaSaldoPendiente.TabIndex = 0;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.txtLineaCola1);
            this.groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.groupBox5.Location = new System.Drawing.Point(12, 257);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(410, 50);
            this.groupBox5.TabIndex = 5;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Línea de Cola 1";
            // 
            // txtLineaCola1
            // 
            this.txtLineaCola1.Location = new System.Drawing.Point(6, 19);
            this.txtLineaCola1.Name = "txtLineaCola1";
            this.txtLineaCola1.Size = new System.Drawing.Size(398, 21);
            this.txtLineaCola1.TabIndex = 0;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.txtLineaCola2);
            this.groupBox7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.groupBox7.Location = new System.Drawing.Point(12, 313);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(410, 50);
            this.groupBox7.TabIndex = 6;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Línea de Cola 2";
            // 
            // txtLineaCola2
            // 
            this.txtLineaCola2.Location = new System.Drawing.Point(6, 19);
            this.txtLineaCola2.Name = "txtLineaCola2";
            this.txtLineaCola2.Size = new System.Drawing.Size(398, 21);
            this.txtLineaCola2.TabIndex = 0;
            // 
            // chkDobleAncho
            // 
            this.chkDobleAncho.AutoSize = true;
            this.chkDobleAncho.BackColor = System.Drawing.Color.Transparent;
            this.chkDobleAncho.Location = new System.Drawing.Point(18, 66);
            this.chkDobleAncho.Name = "chkDobleAncho";
            this.chkDobleAncho.Size = new System.Drawing.Size(86, 17);
            this.chkDobleAncho.TabIndex = 1;
            this.chkDobleAncho.Text = "Doble ancho";
            this.chkDobleAncho.UseVisualStyleBackColor = false;
            // 
            // chkImprimirUnidadMedida
            // 
            this.chkImprimirUnidadMedida.AutoSize = true;
            this.chkImprimirUnidadMedida.BackColor = System.Drawing.Color.Transparent;
            this.chkImprimirUnidadMedida.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.chkImprimirUnidadMedida.Location = new System.Drawing.Point(18, 369);
            this.chkImprimirUnidadMedida.Name = "chkImprimirUnidadMedida";
            this.chkImprimirUnidadMedida.Size = new System.Drawing.Size(200, 19);
            this.chkImprimirUnidadMedida.TabIndex = 8;
            this.chkImprimirUnidadMedida.Text = "Imprimir unidad de medida";
            this.chkImprimirUnidadMedida.UseVisualStyleBackColor = false;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.btnAceptar.Image = global::DeltaGestion.Properties.Resources.check_ok32x32;
            this.btnAceptar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAceptar.Location = new System.Drawing.Point(302, 517);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnAceptar.Size = new System.Drawing.Size(120, 45);
            this.btnAceptar.TabIndex = 9;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // frmConfigurarDatosPuntoVenta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 574);
            this.Controls.Add(this.chkImprimirUnidadMedida);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chkDobleAncho);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.btnAsociarCuentaDigital);
            this.Controls.Add(this.gbxLogo);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox18);
            this.Controls.Add(this.btnAceptar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfigurarDatosPuntoVenta";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configurar Datos del Punto de Venta";
            this.Shown += new System.EventHandler(this.frmConfigurarDatosPuntoVenta_Shown);
            this.gbxLogo.ResumeLayout(false);
            this.pnlVistaPrevia.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
