/*
 * Settings form for barcode entry: six checkboxes choose which confirmations to skip (description,
 * quantity, price, unit of measure, unit discount) and whether to group items. The constructor
 * copies the current Configuracion flags into the checkboxes. Only the accept button writes them
 * back, saves and closes, so closing any other way leaves the configuration untouched. GetInstance
 * shares one form until it closes, and the next call builds a fresh one from the configuration as
 * it stands then.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Support;

namespace DeltaGestion.GUI
{
    public class frmComportamientoBarcode : FormEx
    {
        /// <summary>
        /// Shared form handed out by GetInstance; FormClosing sets it back to null so a closed form
        /// is not returned again.
        /// </summary>
        private static frmComportamientoBarcode _instance;

        private IContainer components;
        private CheckBox chkNoConfirmarCantidad;
        private CheckBox chkNoConfirmarPrecio;
        private Label label1;
        private CheckBox chkNoConfirmarDescuentoUnitario;
        private CheckBox chkNoConfirmarUnidadMedida;
        private Button btnAceptar;
        private CheckBox chkNoConfirmarDescripcion;
        private CheckBox chkAgruparItems;

        public frmComportamientoBarcode()
        {
            InitializeComponent();

            // Custom colors apply only when default colors are turned off; the form and the accept
            // button share one back color.
            if (!Configuracion.UsaColoresDefecto)
            {
                BackColor = btnAceptar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            chkNoConfirmarDescripcion.Checked = Configuracion.Barcode_NoConfirmar_Descripcion;
            chkNoConfirmarCantidad.Checked = Configuracion.Barcode_NoConfirmar_Cantidad;
            chkNoConfirmarPrecio.Checked = Configuracion.Barcode_NoConfirmar_Precio;
            chkNoConfirmarUnidadMedida.Checked = Configuracion.Barcode_NoConfirmar_UnidadMedida;
            chkNoConfirmarDescuentoUnitario.Checked = Configuracion.Barcode_NoConfirmar_DescuentoUnitario;
            chkAgruparItems.Checked = Configuracion.Barcode_AgruparItems;

            VerificarOpcionesCombinables();

            // Attached only after the checkboxes are loaded, so setting Checked above does not
            // raise this handler.
            chkNoConfirmarCantidad.CheckedChanged += ChkNoConfirmarCantidad_CheckedChanged;
        }

        /// <summary>
        /// Creates the form on the first call and returns that same form until it closes.
        /// </summary>
        public static frmComportamientoBarcode GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmComportamientoBarcode();
            }
            return _instance;
        }

        #region Eventos de controles

        private void ChkNoConfirmarCantidad_CheckedChanged(object sender, EventArgs e)
        {
            VerificarOpcionesCombinables();
        }

        #endregion

        private void VerificarOpcionesCombinables()
        {
        }

        private void frmComportamientoBarcode_Shown(object sender, EventArgs e)
        {
        }

        private void frmComportamientoBarcode_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        /// <summary>
        /// Writes every checkbox back before saving, so the saved configuration matches what is on
        /// screen.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Configuracion.Barcode_NoConfirmar_Descripcion = chkNoConfirmarDescripcion.Checked;
            Configuracion.Barcode_NoConfirmar_Cantidad = chkNoConfirmarCantidad.Checked;
            Configuracion.Barcode_NoConfirmar_Precio = chkNoConfirmarPrecio.Checked;
            Configuracion.Barcode_NoConfirmar_UnidadMedida = chkNoConfirmarUnidadMedida.Checked;
            Configuracion.Barcode_NoConfirmar_DescuentoUnitario = chkNoConfirmarDescuentoUnitario.Checked;
            Configuracion.Barcode_AgruparItems = chkAgruparItems.Checked;

            Configuracion.GuardarConfiguracion(IntConstants.Get(110848), string.Empty);

            Close();
        }

        /// <summary>
        /// The designer container is released only on an explicit dispose, not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmComportamientoBarcode));
            chkNoConfirmarCantidad = new CheckBox();
            chkNoConfirmarPrecio = new CheckBox();
            label1 = new Label();
            chkNoConfirmarDescuentoUnitario = new CheckBox();
            chkNoConfirmarUnidadMedida = new CheckBox();
            btnAceptar = new Button();
            chkNoConfirmarDescripcion = new CheckBox();
            chkAgruparItems = new CheckBox();
            SuspendLayout();
            // 
            // chkNoConfirmarCantidad
            // 
            chkNoConfirmarCantidad.AutoSize = IntConstants.Get(110852) != 0;
            chkNoConfirmarCantidad.BackColor = Color.Transparent;
            chkNoConfirmarCantidad.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(110856), (FontStyle)IntConstants.Get(110860), (GraphicsUnit)IntConstants.Get(110864));
            chkNoConfirmarCantidad.Location = new Point(IntConstants.Get(110868), IntConstants.Get(110872));
            chkNoConfirmarCantidad.Name = ResourceStrings.GetString(251330);
            chkNoConfirmarCantidad.Size = new Size(IntConstants.Get(110876), IntConstants.Get(110880));
            chkNoConfirmarCantidad.TabIndex = IntConstants.Get(110884);
            chkNoConfirmarCantidad.Text = ResourceStrings.GetString(251375);
            chkNoConfirmarCantidad.UseVisualStyleBackColor = IntConstants.Get(110888) != 0;
            // 
            // chkNoConfirmarPrecio
            // 
            chkNoConfirmarPrecio.AutoSize = IntConstants.Get(110892) != 0;
            chkNoConfirmarPrecio.BackColor = Color.Transparent;
            chkNoConfirmarPrecio.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(110896), (FontStyle)IntConstants.Get(110900), (GraphicsUnit)IntConstants.Get(110904));
            chkNoConfirmarPrecio.Location = new Point(IntConstants.Get(110908), IntConstants.Get(110912));
            chkNoConfirmarPrecio.Name = ResourceStrings.GetString(251418);
            chkNoConfirmarPrecio.Size = new Size(IntConstants.Get(110916), IntConstants.Get(110920));
            chkNoConfirmarPrecio.TabIndex = IntConstants.Get(110924);
            chkNoConfirmarPrecio.Text = ResourceStrings.GetString(251459);
            chkNoConfirmarPrecio.UseVisualStyleBackColor = IntConstants.Get(110928) != 0;
            // 
            // label1
            // 
            label1.AutoSize = IntConstants.Get(110932) != 0;
            label1.Location = new Point(IntConstants.Get(110936), IntConstants.Get(110940));
            label1.Name = ResourceStrings.GetString(169703);
            label1.Size = new Size(IntConstants.Get(110944), IntConstants.Get(110948));
            label1.TabIndex = IntConstants.Get(110952);
            label1.Text = ResourceStrings.GetString(251498);
            // 
            // chkNoConfirmarDescuentoUnitario
            // 
            chkNoConfirmarDescuentoUnitario.AutoSize = IntConstants.Get(110956) != 0;
            chkNoConfirmarDescuentoUnitario.BackColor = Color.Transparent;
            chkNoConfirmarDescuentoUnitario.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(110960), (FontStyle)IntConstants.Get(110964), (GraphicsUnit)IntConstants.Get(110968));
            chkNoConfirmarDescuentoUnitario.Location = new Point(IntConstants.Get(110972), IntConstants.Get(110976));
            chkNoConfirmarDescuentoUnitario.Name = ResourceStrings.GetString(251623);
            chkNoConfirmarDescuentoUnitario.Size = new Size(IntConstants.Get(110980), IntConstants.Get(110984));
            chkNoConfirmarDescuentoUnitario.TabIndex = IntConstants.Get(110988);
            chkNoConfirmarDescuentoUnitario.Text = ResourceStrings.GetString(251686);
            chkNoConfirmarDescuentoUnitario.UseVisualStyleBackColor = IntConstants.Get(110992) != 0;
            // 
            // chkNoConfirmarUnidadMedida
            // 
            chkNoConfirmarUnidadMedida.AutoSize = IntConstants.Get(110996) != 0;
            chkNoConfirmarUnidadMedida.BackColor = Color.Transparent;
            chkNoConfirmarUnidadMedida.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(111000), (FontStyle)IntConstants.Get(111004), (GraphicsUnit)IntConstants.Get(111008));
            chkNoConfirmarUnidadMedida.Location = new Point(IntConstants.Get(111012), IntConstants.Get(111016));
            chkNoConfirmarUnidadMedida.Name = ResourceStrings.GetString(251749);
            chkNoConfirmarUnidadMedida.Size = new Size(IntConstants.Get(111020), IntConstants.Get(111024));
            chkNoConfirmarUnidadMedida.TabIndex = IntConstants.Get(111028);
            chkNoConfirmarUnidadMedida.Text = ResourceStrings.GetString(251802);
            chkNoConfirmarUnidadMedida.UseVisualStyleBackColor = IntConstants.Get(111032) != 0;
            // 
            // btnAceptar
            // 
            btnAceptar.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(111036), (FontStyle)IntConstants.Get(111040), (GraphicsUnit)IntConstants.Get(111044), (byte)IntConstants.Get(111048));
            btnAceptar.Image = DeltaGestion.Properties.Resources.check_ok32x32;
            btnAceptar.ImageAlign = (ContentAlignment)IntConstants.Get(111052);
            btnAceptar.Location = new Point(IntConstants.Get(111056), IntConstants.Get(111060));
            btnAceptar.Name = ResourceStrings.GetString(210879);
            btnAceptar.Size = new Size(IntConstants.Get(111064), IntConstants.Get(111068));
            btnAceptar.TabIndex = IntConstants.Get(111072);
            btnAceptar.Text = ResourceStrings.GetString(210900);
            btnAceptar.UseVisualStyleBackColor = IntConstants.Get(111076) != 0;
            btnAceptar.Click += new EventHandler(btnAceptar_Click);
            // 
            // chkNoConfirmarDescripcion
            // 
            chkNoConfirmarDescripcion.AutoSize = IntConstants.Get(111080) != 0;
            chkNoConfirmarDescripcion.BackColor = Color.Transparent;
            chkNoConfirmarDescripcion.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(111084), (FontStyle)IntConstants.Get(111088), (GraphicsUnit)IntConstants.Get(111092));
            chkNoConfirmarDescripcion.Location = new Point(IntConstants.Get(111096), IntConstants.Get(111100));
            chkNoConfirmarDescripcion.Name = ResourceStrings.GetString(251859);
            chkNoConfirmarDescripcion.Size = new Size(IntConstants.Get(111104), IntConstants.Get(111108));
            chkNoConfirmarDescripcion.TabIndex = IntConstants.Get(111112);
            chkNoConfirmarDescripcion.Text = ResourceStrings.GetString(251910);
            chkNoConfirmarDescripcion.UseVisualStyleBackColor = IntConstants.Get(111116) != 0;
            // 
            // chkAgruparItems
            // 
            chkAgruparItems.AutoSize = IntConstants.Get(111120) != 0;
            chkAgruparItems.BackColor = Color.Transparent;
            chkAgruparItems.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(111124), (FontStyle)IntConstants.Get(111128), (GraphicsUnit)IntConstants.Get(111132));
            chkAgruparItems.Location = new Point(IntConstants.Get(111136), IntConstants.Get(111140));
            chkAgruparItems.Name = ResourceStrings.GetString(251959);
            chkAgruparItems.Size = new Size(IntConstants.Get(111144), IntConstants.Get(111148));
            chkAgruparItems.TabIndex = IntConstants.Get(111152);
            chkAgruparItems.Text = ResourceStrings.GetString(251990);
            chkAgruparItems.UseVisualStyleBackColor = IntConstants.Get(111156) != 0;
            // 
            // frmComportamientoBarcode
            // 
            AutoScaleDimensions = new SizeF(IntConstants.FontFamilyName(111160), IntConstants.FontFamilyName(111164));
            AutoScaleMode = (AutoScaleMode)IntConstants.Get(111168);
            ClientSize = new Size(IntConstants.Get(111172), IntConstants.Get(111176));
            Controls.Add(chkAgruparItems);
            Controls.Add(chkNoConfirmarDescripcion);
            Controls.Add(btnAceptar);
            Controls.Add(chkNoConfirmarDescuentoUnitario);
            Controls.Add(chkNoConfirmarUnidadMedida);
            Controls.Add(label1);
            Controls.Add(chkNoConfirmarPrecio);
            Controls.Add(chkNoConfirmarCantidad);
            Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(111180), (FontStyle)IntConstants.Get(111184), (GraphicsUnit)IntConstants.Get(111188), (byte)IntConstants.Get(111192));
            FormBorderStyle = (FormBorderStyle)IntConstants.Get(111196);
            Icon = (Icon)resources.GetObject(ResourceStrings.GetString(173142));
            Margin = new Padding(IntConstants.Get(111200), IntConstants.Get(111204), IntConstants.Get(111208), IntConstants.Get(111212));
            MaximizeBox = IntConstants.Get(111216) != 0;
            MinimizeBox = IntConstants.Get(111220) != 0;
            Name = ResourceStrings.GetString(252115);
            StartPosition = (FormStartPosition)IntConstants.Get(111224);
            Text = ResourceStrings.GetString(252164);
            FormClosing += new FormClosingEventHandler(frmComportamientoBarcode_FormClosing);
            Shown += new EventHandler(frmComportamientoBarcode_Shown);
            ResumeLayout(IntConstants.Get(111228) != 0);
            PerformLayout();
        }
    }
}
