using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Shows the lines of an order with what is still to deliver and lets the user set the
    /// quantity of this delivery (Nueva_entrega). Entregar raises pedidoEntregado with the order,
    /// so the calling document loads those lines; at most cantidad_maxima_items lines may be
    /// delivered at once.
    /// </summary>
    public class frmEntregarPedido : FormEx
    {
        public delegate void _pedidoEntregado(Pedido pedido);
        public event _pedidoEntregado pedidoEntregado;

        private readonly Pedido pedido;
        private readonly int cantidad_maxima_items;
        private readonly DataGridView dgvItems = new DataGridView();

        public frmEntregarPedido(Pedido pedido, int cantidad_maxima_items)
        {
            this.pedido = pedido;
            this.cantidad_maxima_items = cantidad_maxima_items;

            Text = "Entregar pedido";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;

            dgvItems.SetBounds(12, 12, 660, 300);
            dgvItems.AllowUserToAddRows = false;
            dgvItems.AllowUserToDeleteRows = false;
            dgvItems.RowHeadersVisible = false;
            dgvItems.Columns.Add("codigo", "Código");
            dgvItems.Columns.Add("descripcion", "Descripción");
            dgvItems.Columns.Add("cantidad", "Pedido");
            dgvItems.Columns.Add("entregado", "Entregado");
            dgvItems.Columns.Add("entregar", "A entregar");
            dgvItems.Columns["descripcion"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            foreach (DataGridViewColumn col in dgvItems.Columns)
                col.ReadOnly = col.Name != "entregar";
            dgvItems.Columns["entregar"].ValueType = typeof(decimal);

            foreach (PedidoItem item in pedido.Items)
            {
                decimal pendiente = Math.Max(item.Cantidad - item.Entregado, 0);
                dgvItems.Rows.Add(item.Codigo, item.Descripcion, item.Cantidad, item.Entregado, pendiente);
            }

            Button btnEntregar = new Button { Text = "Entregar" };
            btnEntregar.SetBounds(516, 322, 75, 27);
            btnEntregar.Click += btnEntregar_Click;
            Button btnCancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel };
            btnCancelar.SetBounds(597, 322, 75, 27);
            Controls.AddRange(new Control[] { dgvItems, btnEntregar, btnCancelar });
            CancelButton = btnCancelar;
            ClientSize = new Size(684, 361);
        }

        private void btnEntregar_Click(object sender, EventArgs e)
        {
            dgvItems.EndEdit();
            decimal[] entregas = new decimal[pedido.Items.Count];
            for (int i = 0; i < entregas.Length; i++)
                decimal.TryParse(Convert.ToString(dgvItems.Rows[i].Cells["entregar"].Value), out entregas[i]);

            if (entregas.Count(c => c != 0) > cantidad_maxima_items)
            {
                MessageBox.Show(this, "El documento admite hasta " + cantidad_maxima_items + " ítems.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            for (int i = 0; i < entregas.Length; i++)
                pedido.Items[i].Nueva_entrega = entregas[i];
            if (pedidoEntregado != null)
                pedidoEntregado(pedido);
            DialogResult = DialogResult.OK;
        }
    }
}
