/*
 * Builds a fixed-layout form holding one public picture box, with the form and the box both using
 * the ControlText system color as background, so callers can reach the box directly.
 */
using Support;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
namespace DeltaGestion.GUI
{
    public class frmTest : Form
    {
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.PictureBox pictureBox1;
        public frmTest()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            this.pictureBox1.BackColor = System.Drawing.SystemColors.ControlText;
            this.pictureBox1.Location = new System.Drawing.Point(IntConstants.Get(283356), IntConstants.Get(283360));
            this.pictureBox1.Name = ResourceStrings.GetString(195610);
            this.pictureBox1.Size = new System.Drawing.Size(IntConstants.Get(283364), IntConstants.Get(283368));
            this.pictureBox1.TabIndex = IntConstants.Get(283372);
            this.pictureBox1.TabStop = IntConstants.Get(283376) != 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(IntConstants.FontFamilyName(283380), IntConstants.FontFamilyName(283384));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)IntConstants.Get(283388);
            this.BackColor = System.Drawing.SystemColors.ControlText;
            this.ClientSize = new System.Drawing.Size(IntConstants.Get(283392), IntConstants.Get(283396));
            this.Controls.Add(this.pictureBox1);
            this.MaximizeBox = IntConstants.Get(283400) != 0;
            this.MinimizeBox = IntConstants.Get(283404) != 0;
            this.Name = ResourceStrings.GetString(468777);
            this.Text = ResourceStrings.GetString(468777);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(IntConstants.Get(283408) != 0);
        }
    }
}
