using System;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Adds or edits a price list of one article. For a stored article the list is saved at once;
    /// otherwise it is handed back in lista_generada_o_editada for the article form to keep.
    /// </summary>
    public class frmAgregarEditarPrecio : FormEx
    {
        private readonly Articulo _articulo;
        private readonly ListaPrecio _lista;
        public ListaPrecio lista_generada_o_editada;

        private TextBox txtNombre;
        private ComboBox cmbTipoPrecio;
        private ComboBox cmbPrecioBase;
        private NumericUpDown numRecargo;
        private NumericUpDown numDescuento;
        private NumericUpDown numPrecioFijo;

        public frmAgregarEditarPrecio(Articulo articulo, ListaPrecio lista)
        {
            _articulo = articulo;
            _lista = lista;
            // An Id above 0 means the list is already stored, so the form is editing it rather
            // than adding it.
            Text = lista.Id > 0 ? "Editar precio" : "Agregar precio";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;

            txtNombre = new TextBox { Text = lista.Nombre };
            Fila("Nombre", 12, txtNombre);
            cmbTipoPrecio = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DataSource = Enum.GetValues(typeof(ListaPrecio.TipoPrecio)) };
            Fila("Tipo de precio", 44, cmbTipoPrecio);
            cmbPrecioBase = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DataSource = Enum.GetValues(typeof(ListaPrecio.PrecioBase)) };
            Fila("Precio base", 76, cmbPrecioBase);
            numRecargo = Numero(lista.Recargo);
            Fila("Recargo %", 108, numRecargo);
            numDescuento = Numero(lista.Descuento);
            Fila("Descuento %", 140, numDescuento);
            numPrecioFijo = Numero(lista.Precio_fijo);
            Fila("Precio fijo", 172, numPrecioFijo);

            Button btnAceptar = new Button { Text = "Aceptar" };
            btnAceptar.SetBounds(174, 210, 85, 30);
            btnAceptar.Click += btnAceptar_Click;
            Button btnCancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel };
            btnCancelar.SetBounds(265, 210, 85, 30);
            Controls.AddRange(new Control[] { btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            ClientSize = new Size(364, 252);
            // The stored choices are selected on Shown because a combo bound through DataSource
            // fills its items only once it sits on a shown form. Setting SelectedItem in the
            // constructor would not stick.
            Shown += (s, e) => { cmbTipoPrecio.SelectedItem = _lista.Tipo_precio; cmbPrecioBase.SelectedItem = _lista.Precio_base; };
        }

        /// <summary>
        /// A NumericUpDown throws when Value lies outside Minimum and Maximum. A negative stored
        /// amount is therefore shown as 0, and 0 is what gets saved if the user accepts.
        /// </summary>
        private static NumericUpDown Numero(decimal valor)
        {
            return new NumericUpDown { DecimalPlaces = 2, Minimum = 0, Maximum = 999999999, Value = Math.Max(0, valor) };
        }

        /// <summary>
        /// Lays out one label and its input. The label sits 3 pixels lower than the control so its
        /// text lines up with the 23-pixel input. Every input starts at x 120.
        /// </summary>
        private void Fila(string etiqueta, int y, Control control)
        {
            Controls.Add(new Label { Text = etiqueta, Location = new Point(12, y + 3), AutoSize = true });
            control.SetBounds(120, y, 230, 23);
            Controls.Add(control);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only name keeps the dialog open with nothing changed.
            if (String.IsNullOrWhiteSpace(txtNombre.Text))
            {
                MessageBox.Show("Debe ingresar el nombre de la lista.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            _lista.Nombre = txtNombre.Text.Trim();
            _lista.Tipo_precio = (ListaPrecio.TipoPrecio)cmbTipoPrecio.SelectedItem;
            _lista.Precio_base = (ListaPrecio.PrecioBase)cmbPrecioBase.SelectedItem;
            _lista.Recargo = numRecargo.Value;
            _lista.Descuento = numDescuento.Value;
            _lista.Precio_fijo = numPrecioFijo.Value;
            // Only a stored article (Id above 0) saves here. For a new article the list is only
            // handed back, and the caller must save it along with the article.
            if (_articulo.Id > 0)
                TablasGeneralesNegocio.GuardarListaPrecio(_lista, _articulo.Id);
            lista_generada_o_editada = _lista;
            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }
    }
}
