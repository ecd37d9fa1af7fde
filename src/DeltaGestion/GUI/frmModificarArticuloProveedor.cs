/*
 * Shows one article-supplier link in a small fixed dialog and, on Aceptar, writes the edited code,
 * price and discount back into the same ProveedorArticulo object the caller passed in. The
 * constructor builds every control in code, with Campo adding one labelled text box per row.
 * Aceptar closes with OK only after both numbers parse, while Cancelar closes with Cancel and
 * leaves the object as it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Edits the supplier code, price and discount of one article-supplier link in memory; the
    /// article form stores it when the article is saved.
    /// </summary>
    public class frmModificarArticuloProveedor : FormEx
    {
        /// <summary>
        /// Shared with the caller: the edits land on this instance, so the caller reads them from
        /// its own reference.
        /// </summary>
        private readonly ProveedorArticulo _proveedorArticulo;
        private TextBox txtCodigo;
        private TextBox txtPrecio;
        private TextBox txtBonificacion;

        public frmModificarArticuloProveedor(ProveedorArticulo proveedorArticulo)
        {
            _proveedorArticulo = proveedorArticulo;
            Text = "Modificar datos del proveedor";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            Controls.Add(new Label { Text = proveedorArticulo.Nombre_proveedor, Location = new Point(12, 12), AutoSize = true });
            txtCodigo = Campo("Código", 40, proveedorArticulo.Codigo_proveedor);
            txtPrecio = Campo("Precio", 72, proveedorArticulo.Precio_proveedor.ToString());
            txtBonificacion = Campo("Bonificación", 104, proveedorArticulo.Bonificacion.ToString());
            Button btnAceptar = new Button { Text = "Aceptar" };
            btnAceptar.SetBounds(174, 140, 85, 30);
            btnAceptar.Click += btnAceptar_Click;
            Button btnCancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel };
            btnCancelar.SetBounds(265, 140, 85, 30);
            Controls.AddRange(new Control[] { btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            ClientSize = new Size(364, 182);
        }

        /// <summary>
        /// Adds a label and a 240-pixel text box on row y, with the label 3 pixels lower so it
        /// lines up with the text; for example, y = 72 puts Precio's box at (110, 72).
        /// </summary>
        private TextBox Campo(string etiqueta, int y, string valor)
        {
            Controls.Add(new Label { Text = etiqueta, Location = new Point(12, y + 3), AutoSize = true });
            TextBox txt = new TextBox { Text = valor };
            txt.SetBounds(110, y, 240, 23);
            Controls.Add(txt);
            return txt;
        }

        /// <summary>
        /// Both numbers are parsed before anything is written, so a bad entry leaves the object
        /// unchanged and the dialog open; parsing uses the current culture, the same one ToString
        /// used to fill the boxes.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            decimal precio, bonificacion;
            if (!decimal.TryParse(txtPrecio.Text, out precio) || !decimal.TryParse(txtBonificacion.Text, out bonificacion))
            {
                MessageBox.Show("Ingrese un precio y una bonificación numéricos.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            _proveedorArticulo.Codigo_proveedor = txtCodigo.Text.Trim();
            _proveedorArticulo.Precio_proveedor = precio;
            _proveedorArticulo.Bonificacion = bonificacion;
            // A link not stored yet stays pending insert; a stored one is marked for update.
            if (_proveedorArticulo.EstadoProveedor != ArticuloNegocio.EstadoProveedor.Agregar)
                _proveedorArticulo.EstadoProveedor = ArticuloNegocio.EstadoProveedor.Modificar;
            // btnAceptar has no DialogResult of its own, so Enter (through AcceptButton) also runs
            // this validation, and only this assignment closes the dialog.
            DialogResult = DialogResult.OK;
        }
    }
}
