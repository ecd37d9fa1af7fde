using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Qué columnas de la grilla no piden confirmación al cargar ítems con el teclado
    /// (Configuracion.FacturadorTeclado_NoConfirmar_*).
    /// </summary>
    public class frmComportamientoTeclado : FormEx
    {
        private CheckBox chkNoConfirmarDescripcion;
        private CheckBox chkNoConfirmarCantidad;
        private CheckBox chkNoConfirmarPrecio;
        private CheckBox chkNoConfirmarUnidadMedida;
        private CheckBox chkNoConfirmarDescuentoUnitario;
        private CheckBox chkNoConfirmarPeso;
        private Button btnAceptar;

        public frmComportamientoTeclado()
        {
            InitializeComponent();
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAceptar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            chkNoConfirmarDescripcion.Checked = Configuracion.FacturadorTeclado_NoConfirmar_Descripcion;
            chkNoConfirmarCantidad.Checked = Configuracion.FacturadorTeclado_NoConfirmar_Cantidad;
            chkNoConfirmarPrecio.Checked = Configuracion.FacturadorTeclado_NoConfirmar_Precio;
            chkNoConfirmarUnidadMedida.Checked = Configuracion.FacturadorTeclado_NoConfirmar_UnidadMedida;
            chkNoConfirmarDescuentoUnitario.Checked = Configuracion.FacturadorTeclado_NoConfirmar_DescuentoUnitario;
            chkNoConfirmarPeso.Checked = Configuracion.FacturadorTeclado_NoConfirmar_Peso;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Configuracion.FacturadorTeclado_NoConfirmar_Descripcion = chkNoConfirmarDescripcion.Checked;
            Configuracion.FacturadorTeclado_NoConfirmar_Cantidad = chkNoConfirmarCantidad.Checked;
            Configuracion.FacturadorTeclado_NoConfirmar_Precio = chkNoConfirmarPrecio.Checked;
            Configuracion.FacturadorTeclado_NoConfirmar_UnidadMedida = chkNoConfirmarUnidadMedida.Checked;
            Configuracion.FacturadorTeclado_NoConfirmar_DescuentoUnitario = chkNoConfirmarDescuentoUnitario.Checked;
            Configuracion.FacturadorTeclado_NoConfirmar_Peso = chkNoConfirmarPeso.Checked;
            Configuracion.GuardarConfiguracion();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            chkNoConfirmarDescripcion = new CheckBox { Text = "No confirmar descripción" };
            chkNoConfirmarCantidad = new CheckBox { Text = "No confirmar cantidad" };
            chkNoConfirmarPrecio = new CheckBox { Text = "No confirmar precio" };
            chkNoConfirmarUnidadMedida = new CheckBox { Text = "No confirmar unidad de medida" };
            chkNoConfirmarDescuentoUnitario = new CheckBox { Text = "No confirmar descuento unitario" };
            chkNoConfirmarPeso = new CheckBox { Text = "No confirmar peso" };
            btnAceptar = new Button();
            SuspendLayout();

            CheckBox[] opciones = { chkNoConfirmarDescripcion, chkNoConfirmarCantidad, chkNoConfirmarPrecio, chkNoConfirmarUnidadMedida, chkNoConfirmarDescuentoUnitario, chkNoConfirmarPeso };
            for (int i = 0; i < opciones.Length; i++)
            {
                opciones[i].AutoSize = true;
                opciones[i].Location = new Point(15, 15 + i * 28);
                Controls.Add(opciones[i]);
            }

            btnAceptar.Text = "Aceptar";
            btnAceptar.Location = new Point(205, 15 + opciones.Length * 28);
            btnAceptar.Size = new Size(85, 30);
            btnAceptar.Click += btnAceptar_Click;

            ClientSize = new Size(304, 60 + opciones.Length * 28);
            Controls.Add(btnAceptar);
            AcceptButton = btnAceptar;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmComportamientoTeclado";
            Text = "Comportamiento del teclado";
            ResumeLayout(false);
        }
    }
}
