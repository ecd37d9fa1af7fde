using System;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Sets the fixed price of one article in a manual price list and saves it.
    /// </summary>
    public class frmAgregarEditarPrecioManual : FormEx
    {
        private readonly Articulo _articulo;
        private readonly ListaPrecio _lista;
        private NumericUpDown numPrecio;

        public frmAgregarEditarPrecioManual(Articulo articulo, ListaPrecio lista)
        {
            _articulo = articulo;
            _lista = lista;
            Text = "Precio en lista manual";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            Controls.Add(new Label { Text = lista.Nombre, Location = new Point(12, 12), AutoSize = true });
            Controls.Add(new Label { Text = "Precio", Location = new Point(12, 47), AutoSize = true });
            // Negative stored prices show as 0, because a Value below Minimum would throw.
            numPrecio = new NumericUpDown { DecimalPlaces = 2, Minimum = 0, Maximum = 999999999, Value = Math.Max(0, lista.Precio_fijo) };
            numPrecio.SetBounds(120, 44, 230, 23);
            Button btnAceptar = new Button { Text = "Aceptar" };
            btnAceptar.SetBounds(174, 82, 85, 30);
            btnAceptar.Click += btnAceptar_Click;
            Button btnCancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel };
            btnCancelar.SetBounds(265, 82, 85, 30);
            Controls.AddRange(new Control[] { numPrecio, btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            ClientSize = new Size(364, 124);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Accepting always turns the list into a manual, fixed-price list, whatever type it
            // had before.
            _lista.Es_manual = true;
            _lista.Tipo_lista = ListaPrecio.TipoLista.Manual;
            _lista.Tipo_precio = ListaPrecio.TipoPrecio.PrecioFijo;
            _lista.Precio_fijo = numPrecio.Value;
            // This saves at once, whether or not the article Id is above 0.
            TablasGeneralesNegocio.GuardarListaPrecio(_lista, _articulo.Id, false);
            DialogResult = DialogResult.OK;
        }
    }
}
