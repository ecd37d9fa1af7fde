/*
 * A dialog that edits a ServicioRecurrente passed in by the caller. The constructor loads the
 * object's name, periodicity and last-invoice date into the controls. On accept, the input is
 * checked and written back into that same object. It is then saved through
 * ServicioRecurrenteNegocio.GuardarServicio together with RecurringServiceItemListHolder.Items,
 * and the form closes. The "never" checkbox decides whether the date picker is used at all.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using Support;

namespace DeltaGestion.GUI
{
    public class frmAgregarEditarServicioRecurrente : FormEx
    {
        /// <summary>
        /// Edited in place: btnAceptar_Click writes the control values into this same instance
        /// before saving it.
        /// </summary>
        private ServicioRecurrente servicio;
        private IContainer components;
        private GroupBox gbxNombre;
        private TextBoxEx txtNombre;
        private GroupBox gbxPeriodicidad;
        private ComboBoxEx cmbPeriodicidad;
        private GroupBox gbxFechaUltimaFactura;
        private DateTimePicker dtpFechaUltimaFactura;
        private Button btnAceptar;
        private CheckBoxEx chkNunca;

        public frmAgregarEditarServicioRecurrente(ServicioRecurrente servicio)
        {
            // Must run first, because every line below uses controls created there.
            InitializeComponent();
            this.servicio = servicio;

            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = btnAceptar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            // Keys are short periodicity codes and values are display texts; Add throws if two
            // codes are equal.
            Dictionary<short, string> Periodicidades = new Dictionary<short, string>();
            Periodicidades.Add((short)IntConstants.Get(82528), ResourceStrings.GetString(20995));
            Periodicidades.Add((short)IntConstants.Get(82532), ResourceStrings.GetString(73986));
            Periodicidades.Add((short)IntConstants.Get(82536), ResourceStrings.GetString(211051));
            Periodicidades.Add((short)IntConstants.Get(82540), ResourceStrings.GetString(211070));
            Periodicidades.Add((short)IntConstants.Get(82544), ResourceStrings.GetString(211091));
            Periodicidades.Add((short)IntConstants.Get(82548), ResourceStrings.GetString(211110));
            Periodicidades.Add((short)IntConstants.Get(82552), ResourceStrings.GetString(211121));

            // A ComboBox DataSource must be an IList or IListSource, which a Dictionary is not, so
            // the pairs are copied into a list.
            var Orden = Periodicidades.ToList();
            
            cmbPeriodicidad.DataSource = Orden;
            cmbPeriodicidad.DisplayMember = ResourceStrings.GetString(32851);
            cmbPeriodicidad.ValueMember = ResourceStrings.GetString(168589);

            if (!string.IsNullOrEmpty(servicio.Nombre))
            {
                this.txtNombre.Text = servicio.Nombre;
            }
            // Cast to short so that the value given to SelectedValue has the same type as the
            // short keys it is matched against.
            short codigo_periodicidad = (short)servicio.Periodicidad_servicio;
            if (!codigo_periodicidad.Equals((short)IntConstants.Get(82556)))
            {
                cmbPeriodicidad.SelectedValue = codigo_periodicidad;
            }

            // CheckedChanged is already wired by InitializeComponent, so setting Checked here also
            // enables or disables the date picker.
            if (servicio.Id.Equals(IntConstants.Get(82560)))
            {
                this.chkNunca.Checked = IntConstants.Get(82564) != 0;
            }
            else if (servicio.Fecha_ultima_factura == DateTime.MinValue)
            {
                this.chkNunca.Checked = true;
            }
            // DateTime.MinValue is earlier than DateTimePicker.MinDate and would throw if
            // assigned, so the picker keeps its default in that case.
            if (servicio.Fecha_ultima_factura != DateTime.MinValue)
            {
                this.dtpFechaUltimaFactura.Value = servicio.Fecha_ultima_factura;
            }
        }

        private void frmAgregarEditarServicioRecurrente_Shown(object sender, EventArgs e)
        {
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // On each failed check, a warning is shown and focus moves to the offending control.
            // The method then returns before servicio is changed.
            if (string.IsNullOrEmpty(txtNombre.Text))
            {
                MessageBox.Show(this,
                    ResourceStrings.GetString(210365),
                    ResourceStrings.GetString(210444),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtNombre.Focus();
                return;
            }
            // A selection that converts to zero is rejected as no periodicity chosen.
            if (Convert.ToInt16(cmbPeriodicidad.SelectedValue) == 0)
            {
                MessageBox.Show(this,
                    ResourceStrings.GetString(210483),
                    ResourceStrings.GetString(210444),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbPeriodicidad.Focus();
                return;
            }
            if (!chkNunca.Checked)
            {
                if (dtpFechaUltimaFactura.Value == DateTime.MinValue)
                {
                    MessageBox.Show(this,
                        ResourceStrings.GetString(210566),
                        ResourceStrings.GetString(210444),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpFechaUltimaFactura.Focus();
                    return;
                }
            }

            servicio.Nombre = this.txtNombre.Text;
            servicio.Periodicidad_servicio = (ServicioRecurrente.Periodicidad)Convert.ToInt16(cmbPeriodicidad.SelectedValue);

            // DateTime.MinValue is stored as the "never invoiced" marker, which the constructor
            // reads back to tick chkNunca.
            if (chkNunca.Checked)
            {
                servicio.Fecha_ultima_factura = DateTime.MinValue;
            }
            else
            {
                servicio.Fecha_ultima_factura = dtpFechaUltimaFactura.Value;
            }

            // Saving happens only after every field has been copied into servicio; the form closes
            // once the call returns.
            int idServicio = ServicioRecurrenteNegocio.GuardarServicio(servicio, RecurringServiceItemListHolder.Items);

            this.Close();
        }

        private void chkNunca_CheckedChanged(object sender, EventArgs e)
        {
            // The picker stays disabled while checked, since its value is ignored on accept in
            // that case.
            this.dtpFechaUltimaFactura.Enabled = !this.chkNunca.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and text come from IntConstants and ResourceStrings lookups. Layout is suspended
        /// until all controls are configured, and the Click, CheckedChanged and Shown handlers are
        /// wired here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAgregarEditarServicioRecurrente));
            this.gbxNombre = new GroupBox();
            this.txtNombre = new TextBoxEx();
            this.gbxPeriodicidad = new GroupBox();
            this.cmbPeriodicidad = new ComboBoxEx();
            this.gbxFechaUltimaFactura = new GroupBox();
            this.dtpFechaUltimaFactura = new DateTimePicker();
            this.btnAceptar = new Button();
            this.chkNunca = new CheckBoxEx();
            this.gbxNombre.SuspendLayout();
            this.gbxPeriodicidad.SuspendLayout();
            this.gbxFechaUltimaFactura.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxNombre
            // 
            this.gbxNombre.Controls.Add(this.txtNombre);
            this.gbxNombre.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(82156), (FontStyle)IntConstants.Get(82160), (GraphicsUnit)IntConstants.Get(82164), (byte)IntConstants.Get(82168));
            this.gbxNombre.ForeColor = SystemColors.ControlText;
            this.gbxNombre.Location = new Point(IntConstants.Get(82172), IntConstants.Get(82176));
            this.gbxNombre.Name = ResourceStrings.GetString(206790);
            this.gbxNombre.Size = new Size(IntConstants.Get(82180), IntConstants.Get(82184));
            this.gbxNombre.TabIndex = IntConstants.Get(82188);
            this.gbxNombre.TabStop = IntConstants.Get(82192) != 0;
            this.gbxNombre.Text = ResourceStrings.GetString(210651);
            // 
            // txtNombre
            // 
            this.txtNombre.Location = new Point(IntConstants.Get(82196), IntConstants.Get(82200));
            this.txtNombre.Multiline = IntConstants.Get(82204) != 0;
            this.txtNombre.Name = ResourceStrings.GetString(190690);
            this.txtNombre.SelectTextOnFocus = IntConstants.Get(82208) != 0;
            this.txtNombre.Size = new Size(IntConstants.Get(82212), IntConstants.Get(82216));
            this.txtNombre.TabIndex = IntConstants.Get(82220);
            this.txtNombre.Tag = "";
            this.txtNombre.TextAlign = (HorizontalAlignment)IntConstants.Get(82224);
            // 
            // gbxPeriodicidad
            // 
            this.gbxPeriodicidad.Controls.Add(this.cmbPeriodicidad);
            this.gbxPeriodicidad.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(82228), (FontStyle)IntConstants.Get(82232), (GraphicsUnit)IntConstants.Get(82236), (byte)IntConstants.Get(82240));
            this.gbxPeriodicidad.Location = new Point(IntConstants.Get(82244), IntConstants.Get(82248));
            this.gbxPeriodicidad.Name = ResourceStrings.GetString(210690);
            this.gbxPeriodicidad.Size = new Size(IntConstants.Get(82252), IntConstants.Get(82256));
            this.gbxPeriodicidad.TabIndex = IntConstants.Get(82260);
            this.gbxPeriodicidad.TabStop = IntConstants.Get(82264) != 0;
            this.gbxPeriodicidad.Text = ResourceStrings.GetString(176637);
            // 
            // cmbPeriodicidad
            // 
            this.cmbPeriodicidad.CancelKeys = IntConstants.Get(82268) != 0;
            this.cmbPeriodicidad.FormattingEnabled = IntConstants.Get(82272) != 0;
            this.cmbPeriodicidad.LastControlForm = IntConstants.Get(82276) != 0;
            this.cmbPeriodicidad.Location = new Point(IntConstants.Get(82280), IntConstants.Get(82284));
            this.cmbPeriodicidad.Name = ResourceStrings.GetString(210721);
            this.cmbPeriodicidad.Size = new Size(IntConstants.Get(82288), IntConstants.Get(82292));
            this.cmbPeriodicidad.TabIndex = IntConstants.Get(82296);
            this.cmbPeriodicidad.Tag = "";
            // 
            // gbxFechaUltimaFactura
            // 
            this.gbxFechaUltimaFactura.Controls.Add(this.dtpFechaUltimaFactura);
            this.gbxFechaUltimaFactura.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(82300), (FontStyle)IntConstants.Get(82304), (GraphicsUnit)IntConstants.Get(82308), (byte)IntConstants.Get(82312));
            this.gbxFechaUltimaFactura.ForeColor = SystemColors.ControlText;
            this.gbxFechaUltimaFactura.Location = new Point(IntConstants.Get(82316), IntConstants.Get(82320));
            this.gbxFechaUltimaFactura.Name = ResourceStrings.GetString(210752);
            this.gbxFechaUltimaFactura.Size = new Size(IntConstants.Get(82324), IntConstants.Get(82328));
            this.gbxFechaUltimaFactura.TabIndex = IntConstants.Get(82332);
            this.gbxFechaUltimaFactura.TabStop = IntConstants.Get(82336) != 0;
            this.gbxFechaUltimaFactura.Text = ResourceStrings.GetString(210795);
            // 
            // dtpFechaUltimaFactura
            // 
            this.dtpFechaUltimaFactura.Format = (DateTimePickerFormat)IntConstants.Get(82340);
            this.dtpFechaUltimaFactura.Location = new Point(IntConstants.Get(82344), IntConstants.Get(82348));
            this.dtpFechaUltimaFactura.Name = ResourceStrings.GetString(210836);
            this.dtpFechaUltimaFactura.Size = new Size(IntConstants.Get(82352), IntConstants.Get(82356));
            this.dtpFechaUltimaFactura.TabIndex = IntConstants.Get(82360);
            this.dtpFechaUltimaFactura.Tag = ResourceStrings.GetString(53806);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(82364), (FontStyle)IntConstants.Get(82368), (GraphicsUnit)IntConstants.Get(82372));
            this.btnAceptar.ForeColor = Color.Black;
            this.btnAceptar.Image = DeltaGestion.Properties.Resources.check_ok32x32;
            this.btnAceptar.ImageAlign = (ContentAlignment)IntConstants.Get(82376);
            this.btnAceptar.Location = new Point(IntConstants.Get(82380), IntConstants.Get(82384));
            this.btnAceptar.Margin = new Padding(IntConstants.Get(82388));
            this.btnAceptar.Name = ResourceStrings.GetString(210879);
            this.btnAceptar.Size = new Size(IntConstants.Get(82392), IntConstants.Get(82396));
            this.btnAceptar.TabIndex = IntConstants.Get(82400);
            this.btnAceptar.Text = ResourceStrings.GetString(210900);
            this.btnAceptar.UseVisualStyleBackColor = IntConstants.Get(82404) != 0;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // chkNunca
            // 
            this.chkNunca.AutoSize = IntConstants.Get(82408) != 0;
            this.chkNunca.Location = new Point(IntConstants.Get(82412), IntConstants.Get(82416));
            this.chkNunca.Name = ResourceStrings.GetString(210915);
            this.chkNunca.Size = new Size(IntConstants.Get(82420), IntConstants.Get(82424));
            this.chkNunca.TabIndex = IntConstants.Get(82428);
            this.chkNunca.Text = ResourceStrings.GetString(210932);
            this.chkNunca.UseVisualStyleBackColor = IntConstants.Get(82432) != 0;
            this.chkNunca.CheckedChanged += new EventHandler(this.chkNunca_CheckedChanged);
            // 
            // frmAgregarEditarServicioRecurrente
            // 
            this.AutoScaleDimensions = new SizeF(IntConstants.FontFamilyName(82436), IntConstants.FontFamilyName(82440));
            this.AutoScaleMode = (AutoScaleMode)IntConstants.Get(82444);
            this.ClientSize = new Size(IntConstants.Get(82448), IntConstants.Get(82452));
            this.ControlBox = IntConstants.Get(82456) != 0;
            this.Controls.Add(this.chkNunca);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.gbxFechaUltimaFactura);
            this.Controls.Add(this.gbxPeriodicidad);
            this.Controls.Add(this.gbxNombre);
            this.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(82460), (FontStyle)IntConstants.Get(82464), (GraphicsUnit)IntConstants.Get(82468), (byte)IntConstants.Get(82472));
            this.FormBorderStyle = (FormBorderStyle)IntConstants.Get(82476);
            this.Icon = (Icon)resources.GetObject(ResourceStrings.GetString(173142));
            this.Margin = new Padding(IntConstants.Get(82480), IntConstants.Get(82484), IntConstants.Get(82488), IntConstants.Get(82492));
            this.MaximizeBox = IntConstants.Get(82496) != 0;
            this.MinimizeBox = IntConstants.Get(82500) != 0;
            this.Name = ResourceStrings.GetString(210943);
            this.ShowInTaskbar = IntConstants.Get(82504) != 0;
            this.StartPosition = (FormStartPosition)IntConstants.Get(82508);
            this.Text = ResourceStrings.GetString(211012);
            this.Shown += new EventHandler(this.frmAgregarEditarServicioRecurrente_Shown);
            this.gbxNombre.ResumeLayout(IntConstants.Get(82512) != 0);
            this.gbxNombre.PerformLayout();
            this.gbxPeriodicidad.ResumeLayout(IntConstants.Get(82516) != 0);
            this.gbxFechaUltimaFactura.ResumeLayout(IntConstants.Get(82520) != 0);
            this.ResumeLayout(IntConstants.Get(82524) != 0);
            this.PerformLayout();
        }
    }
}
