/*
 * Recomputes each grid row's hidden gross price according to whether the document discriminates
 * IVA, cycles the document's sales point through the loaded list, and opens search dialogs for
 * suppliers and orders. RecomponerIVAyTributos reads hidden cells row by row, builds a temporary
 * Articulo, passes it through the tax helpers and writes the rounded price back into the row.
 * CambiarPuntoVenta moves to the next sales point and then calls actualizarTipoEmision, which can
 * close the form. Choosing an order chains two modal dialogs through events: the search dialog
 * raises pedidoSeleccionado, whose handler opens a delivery dialog that raises pedidoEntregado
 * into EntregarPedido.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmNuevaCompra : FormEx
    {
        /// <summary>
        /// Each value is read from a hidden cell; a null cell or text that fails to parse leaves
        /// the value at zero, because TryParse sets its out argument to 0 on failure.
        /// </summary>
        private void RecomponerIVAyTributos()
        {
            Configuracion.GrabarLogFacturador("Utilidades - RecomponerIVAyTributos", false, false);

            foreach (DataGridViewRow row in dgvDocumento.Rows)
            {
                decimal precioItem = 0;
                decimal ivaItem = 0;
                decimal impItem = 0;

                bool esPorcentualItem = false;

                if (row.Cells[DOCUMENTO_OCULTAS_PRECIO_BRUTO].Value != null)
                {
                    decimal.TryParse(row.Cells[DOCUMENTO_OCULTAS_PRECIO_BRUTO].Value.ToString(), out precioItem);
                }

                if (row.Cells[dgvDocHiddenPIva.Name].Value != null)
                {
                    decimal.TryParse(row.Cells[dgvDocHiddenPIva.Name].Value.ToString(), out ivaItem);
                }
                if (row.Cells[dgvDocHiddenPImp.Name].Value != null)
                {
                    decimal.TryParse(row.Cells[dgvDocHiddenPImp.Name].Value.ToString(), out impItem);
                }
                if (row.Cells[dgvDocumentoHiddenImpInternosEsPorcentual.Name].Value != null)
                {
                    esPorcentualItem =
                        Convert.ToBoolean(
                            row.Cells[dgvDocumentoHiddenImpInternosEsPorcentual.Name].Value);
                }

                // Rows with price, IVA and internal tax all zero, such as a blank new row, are
                // left untouched; a row with price 0 but IVA 21 is still processed.
                if (precioItem != 0 || ivaItem != 0 || impItem != 0)
                {
                    Articulo item = new Articulo
                    {
                        Precio_venta = precioItem,
                        Iva = new IVA
                        {
                            Porcentaje = ivaItem
                        },
                        Imp_internos_monto = impItem,
                        Imp_internos_es_porcentual = esPorcentualItem
                    };

                    // The unit list is taken only when the cell is a combo cell; Cast throws
                    // InvalidCastException if any item in its DataSource is not a UnidadMedida.
                    if ((row.Cells[dgvDocumentoHiddenUnidadMedida.Name] as DataGridViewComboBoxCell) != null)
                    {
                        item.UnidadesMedidas = ((IEnumerable)((DataGridViewComboBoxCell)row.Cells[dgvDocumentoHiddenUnidadMedida.Name]).DataSource).Cast<UnidadMedida>().ToList();
                    }

                    // With IVA discriminated, the stored price is treated as including both taxes,
                    // and internal taxes are removed before IVA; otherwise the price is treated as
                    // net, and IVA is added before internal taxes.
                    if (NuevoDocumento.Iva_discriminado)
                    {
                        item.Precio_venta_incluye_IVA = true;
                        item.Precio_venta_incluye_ImpInt = true;

                        QuitarImpuestosInternos(item);
                        DiscriminarIVA(item);
                    }
                    else
                    {
                        item.Precio_venta_incluye_IVA = false;
                        item.Precio_venta_incluye_ImpInt = false;

                        IncluirIVA(item);
                        IncluirImpuestosInternos(item);
                    }

                    // The result is rounded to Configuracion.Parametros.Decimales_n decimals
                    // before it replaces the hidden gross price.
                    row.Cells[DOCUMENTO_OCULTAS_PRECIO_BRUTO].Value =
                        Utils.redondear(item.Precio_venta, Configuracion.Parametros.Decimales_n, false);
                }
            }
        }

        private void RecomponerPrecios()
        {
        }

        private void btnPuntoVenta_Click(object sender, EventArgs e)
        {
            CambiarPuntoVenta();
        }

        private void CambiarPuntoVenta()
        {
            // With zero or one sales point there is nothing to switch to, so the user is told to
            // choose another authorization method first.
            if (puntos_de_venta.Count < 2)
            {
                DialogResult result = MessageBox.Show("El sistema solo tiene un punto de venta al usar el método de autorización: " + NuevoDocumento.Punto_venta.Tipo_emision_desc + "\n\n" + "Para cambiar el punto de venta primero elija otro método de autorización", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // FindIndex gives -1 when the current point is not in the list, so the next step picks
            // index 0. With three points, a current index of 2 wraps to 0 and a current index of 0
            // moves to 1.
            int index = puntos_de_venta.FindIndex(delegate(PuntoVenta p) { return p.Numero == NuevoDocumento.Punto_venta.Numero; });

            if (index == (puntos_de_venta.Count - 1))
            {
                index = 0;
            }
            else
            {
                index = index + 1;
            }

            NuevoDocumento.Punto_venta = puntos_de_venta[index];

            actualizarTipoEmision();
        }


        private void actualizarTipoEmision()
        {

            // For any country other than Argentina a warning is shown and the form is closed;
            // Close does not return from this method, so the checks below still run.
            if (Configuracion.Pais != (int)Configuracion.Paises_SistemaID.Argentina)
            {
                // Element 4 of the six parameters is never set and stays null.
                string[] parametros = new string[6];
                parametros[0] = "COMPRA";
                parametros[1] = Configuracion.Paises_Sistema[Configuracion.Pais];
                parametros[2] = "";
                parametros[3] = "";
                parametros[5] = "Compra perteneciente al numerador: ";

                DialogResult cuestionar = MessageBox.Show(MensajesError.ObtenerMensaje(parametros), "Venta", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                this.Close();
            }

            // With no sales point loaded the user is warned and the form is closed.
            if (puntos_de_venta.Count < 1)
            {
                DialogResult result = MessageBox.Show("Debe cargar en el sistema un punto de venta válido", "Venta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
            }

            actualizarTextoVentana();
        }


        private void actualizarTextoVentana()
        {
        }

        /// <summary>
        /// Both double-click handlers log the event and open the same entity search.
        /// </summary>
        private void txtCodProveedor_DoubleClick(object sender, EventArgs e)
        {
            Configuracion.GrabarLogFacturador("Utilidades - txtCodProveedor_DoubleClick", false, false);
            BuscarEntidad();
        }

        private void txtCUIT_DoubleClick(object sender, EventArgs e)
        {
            Configuracion.GrabarLogFacturador("Utilidades - txtCUIT_DoubleClick", false, false);
            BuscarEntidad();
        }

        private void dgvDocumento_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void pedidoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuscarPedido();
        }


        /// <summary>
        /// The order comes back through the pedidoSeleccionado event, subscribed before the dialog
        /// is shown, not through the DialogResult.
        /// </summary>
        private void BuscarPedido()
        {
            frmBuscarPedido formBuscarPedido = new frmBuscarPedido();
            formBuscarPedido.pedidoSeleccionado += new frmBuscarPedido._pedidoSeleccionado(FrmBuscar_pedidoSeleccionado);
            DialogResult result = formBuscarPedido.ShowDialog(null, false);

        }

        /// <summary>
        /// An Id of zero or less is treated as no order, so nothing opens; otherwise the delivery
        /// dialog gets the order and the value of CantidadMaximaItems(), and the delivered order
        /// reaches EntregarPedido through pedidoEntregado.
        /// </summary>
        private void FrmBuscar_pedidoSeleccionado(Pedido pedido)
        {
            if (pedido.Id > 0)
            {

                frmEntregarPedido formEntregarPedido = new frmEntregarPedido(pedido, CantidadMaximaItems());
                formEntregarPedido.pedidoEntregado += new frmEntregarPedido._pedidoEntregado(EntregarPedido);
                DialogResult result = formEntregarPedido.ShowDialog(null, false);
            }
        }
    }
}
