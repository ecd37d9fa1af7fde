using System;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmABMEntidades : FormEx
    {

        private void AnularDocumentoSeleccionado(Objetos.Documento docu)
        {
            switch (docu.Tipo_docum)
            {
                case 0: //facturas
                    if (docu.Punto_venta != null && docu.Punto_venta.Tipo_emision == 1
                        && docu.Impreso < 2
                        && MessageBox.Show("¿Desea eliminar la factura nro " + docu.Impreso_formateado + " ?" +
                                            "\n Al eliminarla se borrará. Los números de comprobante no permitirán espacios en blanco.",
                                            "Atención", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        EliminarDocumentoEntidad(docu,docu is Objetos.Credito_Debito ? ((Objetos.Credito_Debito)docu).Elimina_recibo_asociados:false);
                        CargarCuentaCorriente();
                        DialogResult ff = MessageBox.Show("La factura se anuló correctamente.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (!(docu.Punto_venta != null && docu.Punto_venta.Tipo_emision == 1 && docu.Impreso < 2)
                        && MessageBox.Show("¿Desea anular la factura nro " + docu.Impreso_formateado + " ?",
                                            "Atención", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        DeltaGestion.Negocio.DocumentoNegocio.AnularDocumento(docu, docu is Objetos.Credito_Debito ? ((Objetos.Credito_Debito)docu).Elimina_recibo_asociados : false);
                        CargarCuentaCorriente();
                        DialogResult dr = MessageBox.Show("La factura se anuló correctamente." +
                            "\nDeberá emitir una Nota de Crédito por el total del comprobante, si el mismo no se emitió en una impresora fiscal.",
                            "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    break;
                case 1: //Recibo
                    if (MessageBox.Show("¿Desea anular el recibo nro " + docu.Impreso_formateado + " ?" +
                                            "\nPara modificarlo o eliminarlo se borrarán todos los recibos posteriores.",
                                            "Atención", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        DeltaGestion.Negocio.DocumentoNegocio.AnularDocumento(docu, docu is Objetos.Recibo ? ((Objetos.Recibo)docu).Elimina_recibos_posteriores : false);
                        CargarCuentaCorriente();
                        DialogResult dr = MessageBox.Show("El Recibo se anuló correctamente.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    break;

                case 2: //Remito
                    if (docu.Punto_venta != null && docu.Punto_venta.Tipo_emision == 1 &&
                        MessageBox.Show("¿Desea eliminar el remito nro " + docu.Impreso_formateado + " ?" +
                                            "\n Al eliminarla se borrará. Los números de comprobante no permitirán espacios en blanco.",
                                            "Atención", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        EliminarDocumentoEntidad(docu);
                        CargarCuentaCorriente();
                        DialogResult ff = MessageBox.Show("El remito se eliminó correctamente.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (docu.Punto_venta == null || docu.Punto_venta.Tipo_emision != 1)
                    {
                        DeltaGestion.Negocio.DocumentoNegocio.AnularDocumento(docu);
                        CargarCuentaCorriente();
                        DialogResult dr = MessageBox.Show("El remito se anuló correctamente.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    break;
                case 3:  //nota de credito
                    if (MessageBox.Show("¿Desea anular la nota de crédito nro " + docu.Impreso_formateado + " ?" +
                                            "\nPara modificarla o eliminarla se borrarán todos los movimientos posteriores.",
                                            "Atención", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        DeltaGestion.Negocio.DocumentoNegocio.AnularDocumento(docu, docu is Objetos.Recibo ? ((Objetos.Recibo)docu).Elimina_recibos_posteriores : false);
                        CargarCuentaCorriente();
                        DialogResult dr = MessageBox.Show("La nota de crédito se anuló correctamente." +
                            "\nDeberá emitir una Nota de Crédito por el total del comprobante, si el mismo no se emitió en una impresora fiscal.",
                            "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    break;
                case 4:  //nota de debito
                    if (docu.Punto_venta!=null && docu.Punto_venta.Tipo_emision == 1 &&
                        MessageBox.Show("¿Desea eliminar la nota de crédito nro " + docu.Impreso_formateado + " ?" +
                                            "\n Al eliminarla se borrará. Los números de comprobante no permitirán espacios en blanco.",
                                            "Atención", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        EliminarDocumentoEntidad(docu);
                        CargarCuentaCorriente();
                        DialogResult ff = MessageBox.Show("La nota de crédito se eliminó correctamente.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (docu.Punto_venta == null || docu.Punto_venta.Tipo_emision != 1)
                    {
                        DeltaGestion.Negocio.DocumentoNegocio.AnularDocumento(docu);
                        CargarCuentaCorriente();
                        DialogResult dr = MessageBox.Show("La nota de crédito se anuló correctamente.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    break;

                case 5: //orden de pago

                    if (docu.Punto_venta != null && docu.Punto_venta.Tipo_emision == 1 &&
                        MessageBox.Show("¿Desea eliminar la orden de pago nro " + docu.Impreso_formateado + " ?" +
                                            "\n Al eliminarla se borrará. Los números de comprobante no permitirán espacios en blanco.",
                                            "Atención", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        EliminarDocumentoEntidad(docu);
                        CargarCuentaCorriente();
                        DialogResult ff = MessageBox.Show("La orden de pago se eliminó correctamente.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (docu.Punto_venta == null || docu.Punto_venta.Tipo_emision != 1)
                    {
                        DeltaGestion.Negocio.DocumentoNegocio.AnularDocumento(docu);
                        CargarCuentaCorriente();
                        DialogResult dr = MessageBox.Show("La orden de pago se anuló correctamente.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    break;
                case 11: //pago a proveedor
                        if (docu.Punto_venta != null && docu.Punto_venta.Tipo_emision == 1 &&
                        MessageBox.Show("¿Desea eliminar el pago a proveedor nro " + docu.Impreso_formateado + " ?" +
                                        "\n Al eliminarlo se borrará. Los números de comprobante no permitirán espacios en blanco.",
                                        "Atención", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        EliminarDocumentoEntidad(docu);
                        CargarCuentaCorriente();
                        DialogResult ff = MessageBox.Show("El pago a proveedor se eliminó correctamente.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (docu.Punto_venta == null || docu.Punto_venta.Tipo_emision != 1)
                    {
                        DeltaGestion.Negocio.DocumentoNegocio.AnularDocumento(docu);
                        CargarCuentaCorriente();
                        DialogResult dr = MessageBox.Show("El pago a proveedor se anuló correctamente.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    break;
            }
        }

        private void EliminarDocumentoEntidad(Objetos.Documento docu, bool elimina_recibos_asociados = false)
        {

            Negocio.DocumentoNegocio.EliminarDocumento_versionNueva(docu,"",elimina_recibos_asociados);
        }

        private void dgvPresupuestos_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                AnularPresupuesto();
            }
        }

        private void dgvPresupuestos_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvPresupuestos != null)
            {
                if (dgvPresupuestos.SelectedRows.Count > 0)
                {
                    estadoBotonesPresupuesto(true, true);
                }
                else
                {
                    estadoBotonesPresupuesto(false, true);
                }
            }
            else
            {
                estadoBotonesPresupuesto(false, false);
            }
        }

        private void estadoBotonesPresupuesto(bool presupuesto_seleccionado, bool existen_presupuestos)
        {
            if (PresupuestosDesde == null && PresupuestosHasta == null)
            {
                dtpPresupuestosDesde.Enabled = existen_presupuestos;
                dtpPresupuestosHasta.Enabled = existen_presupuestos;
                btnAplicarFiltrosPresupuesto.Enabled = existen_presupuestos;
            }
            else
            {
                dtpPresupuestosDesde.Enabled = true;
                dtpPresupuestosHasta.Enabled = true;
                btnAplicarFiltrosPresupuesto.Enabled = true;
            }
            btnFacturarPresupuesto.Enabled = presupuesto_seleccionado;
            btnCancelarPresupuesto.Enabled = presupuesto_seleccionado;
        }

        private void btnFacturarPresupuesto_Click(object sender, EventArgs e)
        {
            FacturarPresupuesto();
        }

        private void FacturarPresupuesto()
        {
            Boolean bloquear = false;
            if (dgvPresupuestos != null)
            {
                if (dgvPresupuestos.SelectedRows.Count > 0)
                {
                    int iddocum = Convert.ToInt32(dgvPresupuestos.SelectedRows[0].Cells["Id"].Value);
                    if (iddocum > 0)
                    {
                        bloquear = true;
                        Objetos.Documento docum = new Objetos.Documento(iddocum, false, true, true, true, true);

                        if (docum.Tipo_docum == 2) //es presupuesto
                        {
                            frmNuevoDocumento fndoc = new frmNuevoDocumento(
                               0,/* facturas */
                               docum,
                               false,
                               null,
                               false,
                               true/*mstros_vigentes*/);
                            fndoc.StartPosition = FormStartPosition.CenterScreen;
                            DialogResult dr = fndoc.ShowDialog();
                            if (fndoc.genero_documento)
                            {
                                CargarPresupuestos();
                            }
                        }
                    }
                }
            }
            if (!bloquear)
            {
                DialogResult dr5 = MessageBox.Show("No se seleccionó ningún presupuesto válido.\nSelecciónelo poniendo el cursor encima del mismo."
                                , "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void btnCancelarPresupuesto_Click(object sender, EventArgs e)
        {
            AnularPresupuesto();
        }

        private void AnularPresupuesto()
        {
            Boolean bloquear = false;
            if (dgvPresupuestos != null)
            {
                if (dgvPresupuestos.SelectedRows.Count > 0)
                {
                    int iddocum = Convert.ToInt32(dgvPresupuestos.SelectedRows[0].Cells["Id"].Value);
                    if (iddocum > 0)
                    {
                        bloquear = true;
                        Objetos.Documento docum = new Objetos.Documento(iddocum, false, true, true, true, true);
                        if (docum.Tipo_docum == 2) //es presupuesto
                        {
                            if (MessageBox.Show("¿Seguro desea anular el presupuesto nro: " + docum.Impreso_formateado + "?", "Elliminar Presupuesto", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                                == DialogResult.OK)
                            {
                                Negocio.DocumentoNegocio.AnularDocumento(docum, true);
                                CargarPresupuestos();
                                DialogResult dr1 = MessageBox.Show("El presupuesto fue cancelado satisfactoriamente", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                }
            }
            if (!bloquear)
            {
                DialogResult dr5 = MessageBox.Show("No se seleccionó ningún presupuesto válido.\nSelecciónelo poniendo el cursor encima del mismo."
                                , "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnAplicarFiltrosPresupuesto_Click(object sender, EventArgs e)
        {
            AplicarFiltroPresupuestos();
        }
    }
}
