namespace DeltaGestion.GUI
{
    partial class frmVisualizadorReportes
    {
        /// <summary>
        /// Callers close a viewer shown with ShowDialog without disposing it, so the session handler is removed on close.
        /// </summary>
        public override void DoExit()
        {
            DatosGenerales.mainPrincipal.estadoSesionUsuario -= MainPrincipal_estadoSesionUsuario;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DatosGenerales.mainPrincipal.estadoSesionUsuario -= MainPrincipal_estadoSesionUsuario;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.SuspendLayout();
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(884, 561);
            this.reportViewer1.TabIndex = 0;
            // 
            // frmVisualizadorReportes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 561);
            this.Controls.Add(this.reportViewer1);
            this.Name = "frmVisualizadorReportes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Visualizador de reportes";
            this.ResumeLayout(false);
        }
    }
}
