/*
 * Draws the main screen's full-window background: a borderless form whose panel holds a logo, a
 * company-name label and a hidden image strip of shortcut buttons. The constructor measures each
 * control as a percentage of the 1024×600 design panel, and the Resize handler multiplies those
 * percentages by the current panel size. While the strip is visible and the form has focus, F1–F5
 * and double-clicks on the strip both go through TeclaFuncion to open main-program windows. Digits
 * typed quickly and then Enter are looked up as a barcode and, if an article matches, open a new
 * invoice with that code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public class frmMainBackground : FormEx
    {
        /// <summary>
        /// Panel whose mouse-down and mouse-up overrides are empty and skip the base calls, so the
        /// MouseDown and MouseUp events are not raised to anything subscribed to pnlContenedor.
        /// </summary>
        public class PanelEX : Panel
        {
            protected override void OnMouseDown(MouseEventArgs e)
            {
            }


            protected override void OnMouseUp(MouseEventArgs e)
            {

            }
        }

       
       
        #region Atajos

        //Son las teclas que se van acumulando desde el teclado numerico
        private string teclas_acumuladas;
        /// <summary>
        /// Time of the previous key handled by ProcessCmdKey; a gap of more than 500 ms clears
        /// teclas_acumuladas, so only keys typed rapidly build one code.
        /// </summary>
        private DateTime ultima_pulsacion;


        /// <summary>
        /// Integer percentages of the panel size, taken once in the constructor and reapplied on
        /// every resize; truncation loses a little, e.g. the 400-pixel logo width becomes 39%,
        /// which at 1024 pixels gives back 399.
        /// </summary>
        private int LogoPropocionTamañoHorizontal;
        private int LogoPropocionTamañoVertical;
        private int LogoProporcionDistanciaHorizontal;
        private int LogoProporcionDistanciaVertical;
        private int MenuAtajosPropocionTamañoHorizontal;
        private int MenuAtajosPropocionTamañoVertical;
        private int MenuAtajosProporcionDistanciaHorizontal;
        private int MenuAtajosProporcionDistanciaVertical;


        #endregion

        private Size formTamOriginal;
        private Size atajosTamOriginal;

        private System.ComponentModel.IContainer components = null;
        private PanelEX pnlContenedor;
        private PictureBox picLogoDelta;
        private Label lblEmpresa;
        public PictureBox picAtajos;

        public frmMainBackground()
        {
            // Must run first, because the proportions below read the designer's sizes and
            // positions.
            InitializeComponent();

            this.AutoScroll = false;
            pnlContenedor.AutoScroll = false;
            formTamOriginal = pnlContenedor.Size;
            atajosTamOriginal = picAtajos.Size;

            //Guardo la proporcion del logo con respecto al !OJO! al panel, no al formulario
            LogoPropocionTamañoHorizontal = picLogoDelta.Size.Width * 100 / pnlContenedor.Width;
            LogoPropocionTamañoVertical = picLogoDelta.Size.Height * 100 / pnlContenedor.Height;
            LogoProporcionDistanciaHorizontal = picLogoDelta.Location.X * 100 / pnlContenedor.Width;
            LogoProporcionDistanciaVertical = picLogoDelta.Location.Y * 100 / pnlContenedor.Height;

            //Ahora guardo la proporcion de los menues
            MenuAtajosPropocionTamañoHorizontal = picAtajos.Size.Width * 100 / pnlContenedor.Width;
            // The 750×110 strip at (137,440) in the 1024×600 panel yields 73%, 18%, 13% and 73%.
            MenuAtajosPropocionTamañoVertical = picAtajos.Size.Height * 100 / pnlContenedor.Height;
            MenuAtajosProporcionDistanciaHorizontal = picAtajos.Location.X * 100 / pnlContenedor.Width;
            MenuAtajosProporcionDistanciaVertical = picAtajos.Location.Y * 100 / pnlContenedor.Height;

            //Uso de teclado
            teclas_acumuladas = string.Empty;
            ultima_pulsacion = DateTime.Now;

            // When this setting is on, the form turns white and the panel uses a different
            // stretched background image.
            if (Configuracion.respaldoActivo)
            {
                BackColor = Color.White;
                pnlContenedor.BackgroundImage = Properties.Resources.fondo_sistema_3;
            }
        }

        /// <summary>
        /// Drops system commands whose code, with the low four bits masked off, is SC_MOVE (0xF010
        /// under WM_SYSCOMMAND), so a move request from the system menu is ignored; every other
        /// message reaches the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0112)
            {
                IntPtr comando = m.WParam;
                if ((comando.ToInt32() & 0xFFF0) == 0xF010)
                    return;
            }
          
            base.WndProc(ref m);
        }

        /// <summary>
        /// Shortcuts act only while this form holds focus and the shortcut strip is shown;
        /// otherwise keys go straight to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (this.ContainsFocus)
            {
                if (picAtajos.Visible)
                {
                    if (keyData >= Keys.F1 && keyData <= Keys.F5)
                    {
                        TeclaFuncion(keyData);
                    }

                    // The gap is measured before ultima_pulsacion is reset, so a key after a 600
                    // ms pause starts a fresh buffer, while keys 50 ms apart keep appending.
                    TimeSpan transcurrido = DateTime.Now - ultima_pulsacion;
                    double milisegundos = transcurrido.TotalMilliseconds;
                    ultima_pulsacion = DateTime.Now;
                    if (milisegundos > 500)
                    {
                        teclas_acumuladas = string.Empty;
                    }

                    //Los numeros del teclado numerico se toman como numeros comunes
                    switch (keyData)
                    {
                        // Mapping keypad digits to top-row digit keys lets the cast at the end
                        // yield the digit: NumPad7 becomes Keys.D7, whose value 55 is the
                        // character '7'.
                        case Keys.NumPad0: keyData = Keys.D0; break;
                        case Keys.NumPad1: keyData = Keys.D1; break;
                        case Keys.NumPad2: keyData = Keys.D2; break;
                        case Keys.NumPad3: keyData = Keys.D3; break;
                        case Keys.NumPad4: keyData = Keys.D4; break;
                        case Keys.NumPad5: keyData = Keys.D5; break;
                        case Keys.NumPad6: keyData = Keys.D6; break;
                        case Keys.NumPad7: keyData = Keys.D7; break;
                        case Keys.NumPad8: keyData = Keys.D8; break;
                        case Keys.NumPad9: keyData = Keys.D9; break;
                    }

                    /* Armar la factura de venta */
                    if (keyData == Keys.Enter)
                    {
                        // Enter with an empty buffer, or with no points of sale loaded, does
                        // nothing else but is still consumed by the return below, and the buffer
                        // is kept.
                        if (!string.IsNullOrEmpty(teclas_acumuladas))
                        {
                            if (DatosGenerales.puntos_venta != null)
                            {
                                if (DatosGenerales.puntos_venta.Count > 0)
                                {
                                    // The buffer is looked up as a barcode; only an article with a
                                    // positive Id opens a new invoice seeded with the code, but
                                    // once points of sale exist the buffer is cleared either way.
                                    if (ArticuloNegocio.CargarArticulos(new Articulo(), ArticuloNegocio.Cargar.CodigoBarra, null, false, false, false, teclas_acumuladas).Id > 0)
                                    {
                                        frmMain.nuevaFactura(DatosGenerales.mainPrincipal, teclas_acumuladas);
                                    }
                                    teclas_acumuladas = string.Empty;
                                }
                            }
                        }
                        // Returning true marks Enter as handled, so it never reaches the focused
                        // control.
                        return true;
                    }

                    // Any other key is appended as the character of its Keys value and is then
                    // also passed to the base handler.
                    teclas_acumuladas = teclas_acumuladas + ((char)keyData).ToString();
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region Atajos 27/09/2012

        /// <summary>
        /// Single dispatch point for shortcuts, shared by the key handler and the double-click hit
        /// test; each key opens a window through frmMain on DatosGenerales.mainPrincipal, with F4
        /// starting an invoice with no barcode.
        /// </summary>
        private void TeclaFuncion(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.F1: frmMain.abrirEntidades(DatosGenerales.mainPrincipal); break;
                case Keys.F2: frmMain.abrirArticulos(DatosGenerales.mainPrincipal); break;
                case Keys.F3: frmMain.NuevoPedido(DatosGenerales.mainPrincipal); break;
                case Keys.F4: frmMain.nuevaFactura(DatosGenerales.mainPrincipal, String.Empty); break;
                case Keys.F5: frmMain.nuevoPresupuesto(DatosGenerales.mainPrincipal); break;
                default: break;
            }
        }

        private string _nombreEmpresa;

        /// <summary>
        /// Setting the name pushes it into the label immediately.
        /// </summary>
        public string NombreEmpresa
        {
            get { return _nombreEmpresa; }
            set
            {
                _nombreEmpresa = value;
                ActualizarNombreEmpresa();
            }
        }

        private void ActualizarNombreEmpresa()
        {
            // The null check keeps the setter from failing if it runs while the label does not
            // exist.
            if (lblEmpresa != null)
            {
                lblEmpresa.Text = NombreEmpresa;
            }
        }

        /// <summary>
        /// The panel is first stretched to the client area, because every size and position below
        /// is a percentage of the panel, not of the form.
        /// </summary>
        private void frmMainBackground_Resize(object sender, EventArgs e)
        {
            
            pnlContenedor.Size = this.ClientSize;
            // The label spans the form's whole width; the designer centres its text.
            lblEmpresa.Width = this.Width;

            //Ajustando los controles
            picLogoDelta.Size = new Size(LogoPropocionTamañoHorizontal * pnlContenedor.Width / 100, LogoPropocionTamañoVertical * pnlContenedor.Height / 100);
            picLogoDelta.Location = new Point(LogoProporcionDistanciaHorizontal * pnlContenedor.Width / 100, LogoProporcionDistanciaVertical * pnlContenedor.Height / 100);
            picAtajos.Size = new Size(MenuAtajosPropocionTamañoHorizontal * pnlContenedor.Width / 100, MenuAtajosPropocionTamañoVertical * pnlContenedor.Height / 100);
            picAtajos.Location = new Point(MenuAtajosProporcionDistanciaHorizontal * pnlContenedor.Width / 100, MenuAtajosProporcionDistanciaVertical * pnlContenedor.Height / 100);
        }

        /// <summary>
        /// Clicks on the panel, logo, label or form give focus back to the form, which
        /// ProcessCmdKey needs before shortcuts work.
        /// </summary>
        private void contenedor_Click(object sender, EventArgs e)
        {
            this.Select();
        }

        /// <summary>
        /// Maps a double-click on the shortcut strip to F1–F5 by checking the X coordinate against
        /// five horizontal zones; Y is not tested, so any height inside the box counts.
        /// </summary>
        private void picAtajos_DoubleClick(object sender, EventArgs e)
        {
            MouseEventArgs me = e as MouseEventArgs;
            MouseButtons mb = me.Button;
            int x = me.X;
            int y = me.Y;

            int anchoImagenOriginal = 1500;

            // Zone limits are in pixels of a 1500-wide layout, left to right in the order F1, F2,
            // F5, F4, F3, with small gaps that match no key.
            int rangoHorizonalF1DESDE = 185;
            int rangoHorizonalF1HASTA = 400;
            int rangoHorizonalF2DESDE = 405;
            int rangoHorizonalF2HASTA = 625;
            int rangoHorizonalF5DESDE = 630;
            int rangoHorizonalF5HASTA = 860;
            int rangoHorizonalF4DESDE = 865;
            int rangoHorizonalF4HASTA = 1090;
            int rangoHorizonalF3DESDE = 1095;
            int rangoHorizonalF3HASTA = 1300;

            int anchoReferencia = 750;

            // Integer division gives 2, so the zones are halved to the 750-pixel reference width:
            // F1 becomes 92–200 and F3 becomes 547–650.
            int scaleWidth = anchoImagenOriginal / anchoReferencia;

            rangoHorizonalF1DESDE = rangoHorizonalF1DESDE / scaleWidth;
            rangoHorizonalF1HASTA = rangoHorizonalF1HASTA / scaleWidth;

            rangoHorizonalF2DESDE = rangoHorizonalF2DESDE / scaleWidth;
            rangoHorizonalF2HASTA = rangoHorizonalF2HASTA / scaleWidth;

            rangoHorizonalF5DESDE = rangoHorizonalF5DESDE / scaleWidth;
            rangoHorizonalF5HASTA = rangoHorizonalF5HASTA / scaleWidth;

            rangoHorizonalF4DESDE = rangoHorizonalF4DESDE / scaleWidth;
            rangoHorizonalF4HASTA = rangoHorizonalF4HASTA / scaleWidth;

            rangoHorizonalF3DESDE = rangoHorizonalF3DESDE / scaleWidth;
            rangoHorizonalF3HASTA = rangoHorizonalF3HASTA / scaleWidth;

            double ratio = (double)picAtajos.Image.Size.Width / (double)picAtajos.Size.Width;
            double ratioVertical = (double)picAtajos.Image.Size.Height / (double)picAtajos.Size.Height;

            // The image size is divided by the larger of the two box-to-image ratios to estimate
            // the width actually drawn.
            double ratioFinal = Math.Max(ratio, ratioVertical);

            // escaladoAc is the size at which the image is drawn inside the box in Zoom mode.
            Size escaladoAc = new Size((int)((double)picAtajos.Image.Size.Width / ratioFinal), (int)((double)picAtajos.Image.Size.Height / ratioFinal));
            int containerWidthEscalado = escaladoAc.Width;

            //la diferencia entre el tamaño de la imagen a mostrar original con respecto a la cajita de mostrado...
            if (containerWidthEscalado > anchoReferencia)
            {
                // The percentage is computed in integers before conversion, so it is truncated: a
                // drawn width of 900 gives 20, and F1's start of 92 becomes 110.4, which
                // Convert.ToInt32 rounds to 110.
                decimal porcentaje = Convert.ToDecimal((containerWidthEscalado - anchoReferencia) * 100 / anchoReferencia);

                rangoHorizonalF1DESDE = Convert.ToInt32((100 + porcentaje) * rangoHorizonalF1DESDE / 100);
                rangoHorizonalF1HASTA = Convert.ToInt32((100 + porcentaje) * rangoHorizonalF1HASTA / 100);

                rangoHorizonalF2DESDE = Convert.ToInt32((100 + porcentaje) * rangoHorizonalF2DESDE / 100);
                rangoHorizonalF2HASTA = Convert.ToInt32((100 + porcentaje) * rangoHorizonalF2HASTA / 100);

                rangoHorizonalF5DESDE = Convert.ToInt32((100 + porcentaje) * rangoHorizonalF5DESDE / 100);
                rangoHorizonalF5HASTA = Convert.ToInt32((100 + porcentaje) * rangoHorizonalF5HASTA / 100);

                rangoHorizonalF4DESDE = Convert.ToInt32((100 + porcentaje) * rangoHorizonalF4DESDE / 100);
                rangoHorizonalF4HASTA = Convert.ToInt32((100 + porcentaje) * rangoHorizonalF4HASTA / 100);

                rangoHorizonalF3DESDE = Convert.ToInt32((100 + porcentaje) * rangoHorizonalF3DESDE / 100);
                rangoHorizonalF3HASTA = Convert.ToInt32((100 + porcentaje) * rangoHorizonalF3HASTA / 100);
            }

            if (containerWidthEscalado < anchoReferencia)
            {
                // Shrinking works the same way: a drawn width of 600 gives 20, so F1's start of 92
                // becomes 73.6, rounded to 74.
                decimal porcentaje = Convert.ToDecimal((anchoReferencia - containerWidthEscalado) * 100 / anchoReferencia);

                rangoHorizonalF1DESDE = Convert.ToInt32((100 - porcentaje) * rangoHorizonalF1DESDE / 100);
                rangoHorizonalF1HASTA = Convert.ToInt32((100 - porcentaje) * rangoHorizonalF1HASTA / 100);

                rangoHorizonalF2DESDE = Convert.ToInt32((100 - porcentaje) * rangoHorizonalF2DESDE / 100);
                rangoHorizonalF2HASTA = Convert.ToInt32((100 - porcentaje) * rangoHorizonalF2HASTA / 100);

                rangoHorizonalF5DESDE = Convert.ToInt32((100 - porcentaje) * rangoHorizonalF5DESDE / 100);
                rangoHorizonalF5HASTA = Convert.ToInt32((100 - porcentaje) * rangoHorizonalF5HASTA / 100);

                rangoHorizonalF4DESDE = Convert.ToInt32((100 - porcentaje) * rangoHorizonalF4DESDE / 100);
                rangoHorizonalF4HASTA = Convert.ToInt32((100 - porcentaje) * rangoHorizonalF4HASTA / 100);

                rangoHorizonalF3DESDE = Convert.ToInt32((100 - porcentaje) * rangoHorizonalF3DESDE / 100);
                rangoHorizonalF3HASTA = Convert.ToInt32((100 - porcentaje) * rangoHorizonalF3HASTA / 100);
            }

            int corremiento_x_teclas = 0;
            // Zoom centres the drawn image, so half the empty width is added to every zone: a
            // 1000-wide box holding a 900-wide image shifts each zone by 50, and with no width
            // left over there is no shift.
            int containerWidthMostrado = picAtajos.Width - escaladoAc.Width;

            if (containerWidthMostrado >= 0)
            {
                corremiento_x_teclas = containerWidthMostrado / 2;
            }

            rangoHorizonalF1DESDE = rangoHorizonalF1DESDE + corremiento_x_teclas;
            rangoHorizonalF1HASTA = rangoHorizonalF1HASTA + corremiento_x_teclas;

            rangoHorizonalF2DESDE = rangoHorizonalF2DESDE + corremiento_x_teclas;
            rangoHorizonalF2HASTA = rangoHorizonalF2HASTA + corremiento_x_teclas;

            rangoHorizonalF5DESDE = rangoHorizonalF5DESDE + corremiento_x_teclas;
            rangoHorizonalF5HASTA = rangoHorizonalF5HASTA + corremiento_x_teclas;

            rangoHorizonalF4DESDE = rangoHorizonalF4DESDE + corremiento_x_teclas;
            rangoHorizonalF4HASTA = rangoHorizonalF4HASTA + corremiento_x_teclas;

            rangoHorizonalF3DESDE = rangoHorizonalF3DESDE + corremiento_x_teclas;
            rangoHorizonalF3HASTA = rangoHorizonalF3HASTA + corremiento_x_teclas;

            // The zones are tested in order and the first match runs; an X in a gap or outside
            // every zone does nothing.
            if (x >= rangoHorizonalF1DESDE && x <= rangoHorizonalF1HASTA)
            {
                TeclaFuncion(Keys.F1);
                return;
            }
            if (x >= rangoHorizonalF2DESDE && x <= rangoHorizonalF2HASTA)
            {
                TeclaFuncion(Keys.F2);
                return;
            }
            if (x >= rangoHorizonalF5DESDE && x <= rangoHorizonalF5HASTA)
            {
                TeclaFuncion(Keys.F5);
                return;
            }
            if (x >= rangoHorizonalF4DESDE && x <= rangoHorizonalF4HASTA)
            {
                TeclaFuncion(Keys.F4);
                return;
            }
            if (x >= rangoHorizonalF3DESDE && x <= rangoHorizonalF3HASTA)
            {
                TeclaFuncion(Keys.F3);
            }
        }

        #endregion

        /// <summary>
        /// Disposes the designer components, then lets the base form release its controls.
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
        /// Designer layout at 1024×600, the geometry the constructor turns into percentages; the
        /// shortcut strip starts hidden, so keyboard and barcode shortcuts stay off until picAtajos
        /// is made visible.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMainBackground));
            this.pnlContenedor = new PanelEX();
            this.picAtajos = new System.Windows.Forms.PictureBox();
            this.picLogoDelta = new System.Windows.Forms.PictureBox();
            this.lblEmpresa = new System.Windows.Forms.Label();
            this.pnlContenedor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAtajos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogoDelta)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlContenedor
            // 
            this.pnlContenedor.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.pnlContenedor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlContenedor.BackgroundImage")));
            this.pnlContenedor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlContenedor.Controls.Add(this.picAtajos);
            this.pnlContenedor.Controls.Add(this.picLogoDelta);
            this.pnlContenedor.Controls.Add(this.lblEmpresa);
            this.pnlContenedor.Location = new System.Drawing.Point(0, 0);
            this.pnlContenedor.Margin = new System.Windows.Forms.Padding(0);
            this.pnlContenedor.Name = "pnlContenedor";
            this.pnlContenedor.Size = new System.Drawing.Size(1024, 600);
            this.pnlContenedor.TabIndex = 0;
            this.pnlContenedor.Click += new System.EventHandler(this.contenedor_Click);
            // 
            // picAtajos
            // 
            this.picAtajos.BackColor = System.Drawing.Color.Transparent;
            this.picAtajos.Image = global::DeltaGestion.Properties.Resources.main_menu;
            this.picAtajos.Location = new System.Drawing.Point(137, 440);
            this.picAtajos.Name = "picAtajos";
            this.picAtajos.Size = new System.Drawing.Size(750, 110);
            this.picAtajos.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picAtajos.TabIndex = 1;
            this.picAtajos.TabStop = false;
            this.picAtajos.Visible = false;
            this.picAtajos.DoubleClick += new System.EventHandler(this.picAtajos_DoubleClick);
            // 
            // picLogoDelta
            // 
            this.picLogoDelta.BackColor = System.Drawing.Color.Transparent;
            this.picLogoDelta.Image = ((System.Drawing.Image)(resources.GetObject("picLogoDelta.Image")));
            this.picLogoDelta.Location = new System.Drawing.Point(312, 150);
            this.picLogoDelta.Name = "picLogoDelta";
            this.picLogoDelta.Size = new System.Drawing.Size(400, 200);
            this.picLogoDelta.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogoDelta.TabIndex = 0;
            this.picLogoDelta.TabStop = false;
            this.picLogoDelta.Click += new System.EventHandler(this.contenedor_Click);
            // 
            // lblEmpresa
            // 
            this.lblEmpresa.BackColor = System.Drawing.Color.Transparent;
            this.lblEmpresa.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmpresa.ForeColor = System.Drawing.Color.White;
            this.lblEmpresa.Location = new System.Drawing.Point(0, 40);
            this.lblEmpresa.Name = "lblEmpresa";
            this.lblEmpresa.Size = new System.Drawing.Size(1024, 40);
            this.lblEmpresa.TabIndex = 2;
            this.lblEmpresa.Text = "Empresa";
            this.lblEmpresa.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEmpresa.Click += new System.EventHandler(this.contenedor_Click);
            // 
            // frmMainBackground
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.ClientSize = new System.Drawing.Size(1024, 600);
            this.Controls.Add(this.pnlContenedor);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmMainBackground";
            this.Text = "frmMainBackground";
            this.Click += new System.EventHandler(this.contenedor_Click);
            this.Resize += new System.EventHandler(this.frmMainBackground_Resize);
            this.pnlContenedor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picAtajos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogoDelta)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
