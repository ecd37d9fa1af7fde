/*
 * Shows two stored settings from Configuracion.Parametros as checkboxes in a Windows Forms dialog,
 * lets the user edit them and writes them back. GetInstance returns one shared form until
 * FormClosing clears it, so the next call builds a fresh form that rereads the settings. The
 * second checkbox is enabled only while the first is checked, kept in step at construction and on
 * each change of the first. Accepting copies both values back, saves them and closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public class frmComportamientoPR : FormEx
    {
        /// <summary>
        /// guarda una instancia de este form para no instanciar más de 1 vez el mismo, si no se mantiene 1 instancia de cada form se traba todo ya que crea un hilo del formulario
        ///  </summary>
        private static frmComportamientoPR _instance;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox chkReservarStock;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.CheckBox chkImprimirReservarStock;


        /// <summary>
        /// Constructor
        /// </summary>
        public frmComportamientoPR()
        {
            InitializeComponent();            
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAceptar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            // Loading runs before ValidarOpcionesDisponibles so the enabled state matches the
            // stored value, even when Checked stays unchanged and raises no event.
            chkReservarStock.Checked = Configuracion.Parametros.PresupuestoReservaStock;
            chkImprimirReservarStock.Checked = Configuracion.Parametros.PresupuestoImprimeReservaStock;

            ValidarOpcionesDisponibles();
        }


        /// <summary>
        /// retorna una instancia del form frmComportamientoPR
        /// </summary>
        /// <returns></returns>
        public static frmComportamientoPR GetInstance()
        {
            // Returns the same form until its FormClosing sets the field back to null.
            if (_instance == null)
            {
                _instance = new frmComportamientoPR();
            }

            return _instance;
        }


        private void frmComportamientoPR_Shown(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// cuando se cierra la ventana actualiza la instancia a nula, para poder volver a utilizarla
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmComportamientoPR_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null; //debe estar para que cuando se cierre, se pueda abrir nuavemente
        }


        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // The second value is stored as shown even while its box is disabled.
            Configuracion.Parametros.PresupuestoReservaStock = chkReservarStock.Checked;
            Configuracion.Parametros.PresupuestoImprimeReservaStock = chkImprimirReservarStock.Checked;

            // Both parameters are assigned first, so the save sees the new values.
            Configuracion.GuardarParametrosComportamientos();

            this.Close();
        }


        private void chkReservarStock_CheckedChanged(object sender, EventArgs e)
        {
            ValidarOpcionesDisponibles();
        }

        private void ValidarOpcionesDisponibles()
        {
            // Unchecking the first box disables the second but leaves its Checked value unchanged.
            chkImprimirReservarStock.Enabled = chkReservarStock.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components can be null, so it is checked before disposing.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmComportamientoPR));
            this.chkReservarStock = new System.Windows.Forms.CheckBox();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.chkImprimirReservarStock = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chkReservarStock
            // 
            this.chkReservarStock.AutoSize = Support.IntConstants.Get(112040) != 0;
            this.chkReservarStock.BackColor = System.Drawing.Color.Transparent;
            this.chkReservarStock.Font = new System.Drawing.Font(Support.ResourceStrings.GetString(70570), Support.IntConstants.FontFamilyName(112044), (System.Drawing.FontStyle)Support.IntConstants.Get(112048), (System.Drawing.GraphicsUnit)Support.IntConstants.Get(112052));
            this.chkReservarStock.Location = new System.Drawing.Point(Support.IntConstants.Get(112056), Support.IntConstants.Get(112060));
            this.chkReservarStock.Name = Support.ResourceStrings.GetString(254273);
            this.chkReservarStock.Size = new System.Drawing.Size(Support.IntConstants.Get(112064), Support.IntConstants.Get(112068));
            this.chkReservarStock.TabIndex = Support.IntConstants.Get(112072);
            this.chkReservarStock.Text = Support.ResourceStrings.GetString(254306);
            this.chkReservarStock.UseVisualStyleBackColor = Support.IntConstants.Get(112076) != 0;
            this.chkReservarStock.CheckedChanged += new System.EventHandler(this.chkReservarStock_CheckedChanged);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Font = new System.Drawing.Font(Support.ResourceStrings.GetString(70570), Support.IntConstants.FontFamilyName(112080), (System.Drawing.FontStyle)Support.IntConstants.Get(112084), (System.Drawing.GraphicsUnit)Support.IntConstants.Get(112088), (byte)Support.IntConstants.Get(112092));
            this.btnAceptar.Image = DeltaGestion.Properties.Resources.check_ok32x32;
            this.btnAceptar.ImageAlign = (System.Drawing.ContentAlignment)Support.IntConstants.Get(112096);
            this.btnAceptar.Location = new System.Drawing.Point(Support.IntConstants.Get(112100), Support.IntConstants.Get(112104));
            this.btnAceptar.Name = Support.ResourceStrings.GetString(210879);
            this.btnAceptar.Size = new System.Drawing.Size(Support.IntConstants.Get(112108), Support.IntConstants.Get(112112));
            this.btnAceptar.TabIndex = Support.IntConstants.Get(112116);
            this.btnAceptar.Text = Support.ResourceStrings.GetString(210900);
            this.btnAceptar.UseVisualStyleBackColor = Support.IntConstants.Get(112120) != 0;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // chkImprimirReservarStock
            // 
            this.chkImprimirReservarStock.AutoSize = Support.IntConstants.Get(112124) != 0;
            this.chkImprimirReservarStock.BackColor = System.Drawing.Color.Transparent;
            this.chkImprimirReservarStock.Font = new System.Drawing.Font(Support.ResourceStrings.GetString(70570), Support.IntConstants.FontFamilyName(112128), (System.Drawing.FontStyle)Support.IntConstants.Get(112132), (System.Drawing.GraphicsUnit)Support.IntConstants.Get(112136));
            this.chkImprimirReservarStock.Location = new System.Drawing.Point(Support.IntConstants.Get(112140), Support.IntConstants.Get(112144));
            this.chkImprimirReservarStock.Name = Support.ResourceStrings.GetString(254399);
            this.chkImprimirReservarStock.Size = new System.Drawing.Size(Support.IntConstants.Get(112148), Support.IntConstants.Get(112152));
            this.chkImprimirReservarStock.TabIndex = Support.IntConstants.Get(112156);
            this.chkImprimirReservarStock.Text = Support.ResourceStrings.GetString(254448);
            this.chkImprimirReservarStock.UseVisualStyleBackColor = Support.IntConstants.Get(112160) != 0;
            // 
            // frmComportamientoPR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(Support.IntConstants.FontFamilyName(112164), Support.IntConstants.FontFamilyName(112168));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)Support.IntConstants.Get(112172);
            this.ClientSize = new System.Drawing.Size(Support.IntConstants.Get(112176), Support.IntConstants.Get(112180));
            this.Controls.Add(this.chkImprimirReservarStock);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.chkReservarStock);
            this.Font = new System.Drawing.Font(Support.ResourceStrings.GetString(70570), Support.IntConstants.FontFamilyName(112184), (System.Drawing.FontStyle)Support.IntConstants.Get(112188), (System.Drawing.GraphicsUnit)Support.IntConstants.Get(112192), (byte)Support.IntConstants.Get(112196));
            this.FormBorderStyle = (System.Windows.Forms.FormBorderStyle)Support.IntConstants.Get(112200);
            this.Icon = (System.Drawing.Icon)resources.GetObject(Support.ResourceStrings.GetString(173142));
            this.Margin = new System.Windows.Forms.Padding(Support.IntConstants.Get(112204), Support.IntConstants.Get(112208), Support.IntConstants.Get(112212), Support.IntConstants.Get(112216));
            this.MaximizeBox = Support.IntConstants.Get(112220) != 0;
            this.MinimizeBox = Support.IntConstants.Get(112224) != 0;
            this.Name = Support.ResourceStrings.GetString(254549);
            this.ShowInTaskbar = Support.IntConstants.Get(112228) != 0;
            this.StartPosition = (System.Windows.Forms.FormStartPosition)Support.IntConstants.Get(112232);
            this.Text = Support.ResourceStrings.GetString(254588);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmComportamientoPR_FormClosing);
            this.Shown += new System.EventHandler(this.frmComportamientoPR_Shown);
            this.ResumeLayout(Support.IntConstants.Get(112236) != 0);
            this.PerformLayout();
        }
    }
}
