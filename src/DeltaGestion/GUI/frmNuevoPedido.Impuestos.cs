/*
 * Helpers for the order form that move VAT and internal taxes into or out of an article's sale
 * price, read province agent settings, and manage rows in the document grid. The two inclusion
 * methods first ask DocumentoNegocio.puedoDiscriminarIVA, using the configuration flag and
 * _nombreModulo, and return without doing anything if it refuses; the removal methods make no such
 * check. Prices are changed in place on the Articulo and on each of its UnidadesMedidas, and the
 * Precio_venta_incluye flags record which taxes the price now holds. Deleting a row keeps
 * precios_items, which is keyed by row index, aligned with the grid and then recalculates totals.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using System.Web;
using System.Security.Cryptography.X509Certificates;
using ExcelDataReader;
using System.Data.OleDb;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoPedido : FormEx
    {
        /// <summary>
        /// Scans provincias_agentes for an entry whose Nombre is exactly "CABA" (case-sensitive)
        /// and returns its Monto_minimo_p. If several match, the last one wins. A null list, an
        /// empty list or no match returns 0.
        /// </summary>
        private decimal montoMinimoPercepcion()
        {
            decimal monto_min = 0;

            if (provincias_agentes != null)
            {
                if (provincias_agentes.Count > 0)
                {
                    foreach (Provincia pro in provincias_agentes)
                    {
                        if (pro.Nombre.Equals("CABA"))
                            monto_min = pro.Monto_minimo_p;
                    }
                }
            }
            return monto_min;
        }

        /// <summary>
        /// Returns the first entry of provincias_agentes. When the list is null or empty it returns
        /// a new default Provincia, so callers never receive null from this method.
        /// </summary>
        private Objetos.Provincia provinciaAgente() {
            Objetos.Provincia provinc = new Provincia();
            if (provincias_agentes != null)
            {
                if (provincias_agentes.Count > 0)
                {
                    foreach (Provincia pro in provincias_agentes)
                    {
                        provinc = pro;
                        break;
                    }
                }
            }
            return provinc;
        }

        /// <summary>
        /// A partir de la configuracion, decide si incluye los impuesos
        /// </summary>
        /// <param name="articulo"></param>
        private void IncluirIVA(Articulo articulo)
        {
            // The check receives whether Discriminar_iva equals 1. When it fails, nothing is
            // logged and no price changes.
            if (!Negocio.DocumentoNegocio.puedoDiscriminarIVA(Configuracion.Parametros.Discriminar_iva == 1, _nombreModulo))
                return;

            Configuracion.GrabarLogFacturador("Entro a 'INCLUIR IMPUESTOS' ImpInternos:" + (Configuracion.Parametros.Discriminar_itns == 1), (Configuracion.Parametros.Discriminar_itns == 1), (Configuracion.Parametros.Discriminar_iva == 1));

            if (articulo.Precio_venta != 0)
                if (articulo.Iva != null)
                {
                    // The tax amount is rounded on its own before it is added, and the sum is
                    // rounded again. For example, price 100 at 21% gives 21, so the price becomes
                    // 121.
                    decimal incluyeElIVA = articulo.Precio_venta * (articulo.Iva.Porcentaje / 100);
                    incluyeElIVA = Utils.redondear(incluyeElIVA, Configuracion.Parametros.Decimales_n);
                    articulo.Precio_venta = articulo.Precio_venta + incluyeElIVA;
                    articulo.Precio_venta = Utils.redondear(articulo.Precio_venta, Configuracion.Parametros.Decimales_n);
                    articulo.Precio_venta_incluye_IVA = true;

                    // Each unit of measure applies the same percentage to its own price,
                    // independently of the article's price.
                    if (articulo.UnidadesMedidas != null)
                        foreach (UnidadMedida um in articulo.UnidadesMedidas)
                        {
                            incluyeElIVA = (articulo.Iva.Porcentaje / 100) * um.Precio_venta;
                            incluyeElIVA = Utils.redondear(incluyeElIVA, Configuracion.Parametros.Decimales_n);
                            um.Precio_venta = um.Precio_venta + incluyeElIVA;
                            um.Precio_venta = Utils.redondear(um.Precio_venta, Configuracion.Parametros.Decimales_n);
                        }
                }
        }

        /// <summary>
        /// A partir de la configuracion, decide si discrimina los impuesos
        /// </summary>
        /// <param name="articulo"></param>
        private void DiscriminarIVA(Articulo articulo)
        {
            Configuracion.GrabarLogFacturador("Entro a 'QUITAR IMPUESTOS' ImpInternos:" + (Configuracion.Parametros.Discriminar_itns == 1), (Configuracion.Parametros.Discriminar_itns == 1), (Configuracion.Parametros.Discriminar_iva == 1));

            if (articulo.Precio_venta != 0)
                if (articulo.Iva != null)
                {
                    // Delegates to the two-argument overload, which logs on every call. One
                    // article therefore writes one log line here plus one for its price and one
                    // for each unit price.
                    articulo.Precio_venta = DiscriminarIVA(articulo.Precio_venta, articulo.Iva.Porcentaje);
                    articulo.Precio_venta_incluye_IVA = false;

                    if (articulo.UnidadesMedidas != null)
                        foreach (UnidadMedida um in articulo.UnidadesMedidas)
                        {
                            um.Precio_venta = DiscriminarIVA(um.Precio_venta, articulo.Iva.Porcentaje);
                        }
                }
        }

        /// <summary>
        ///  para el articulo discrimina el iva
        /// </summary>
        /// <param name="valor"></param>
        /// <param name="iva_porcentual"></param>
        /// <returns></returns>
        private decimal DiscriminarIVA(decimal valor, decimal iva_porcentual)
        {
            Configuracion.GrabarLogFacturador("Entro a 'QUITAR IMPUESTOS' ImpInternos:" + (Configuracion.Parametros.Discriminar_itns == 1), (Configuracion.Parametros.Discriminar_itns == 1), (Configuracion.Parametros.Discriminar_iva == 1));

            // A zero value or a zero rate leaves the value unchanged, but it is still rounded.
            if (valor != 0)
            {
                if (iva_porcentual != 0)
                    valor = (100 * valor) / (100 + iva_porcentual);
            }

            return Utils.redondear(valor, Configuracion.Parametros.Decimales_n);
        }

        /// <summary>
        /// A partir de la configuracion, decide si incluye los impuesos
        /// </summary>
        /// <param name="articulo"></param>
        private void IncluirImpuestosInternos(Articulo articulo)
        {
            if (!Negocio.DocumentoNegocio.puedoDiscriminarIVA(Configuracion.Parametros.Discriminar_itns == 1, _nombreModulo))
                return;

            Configuracion.GrabarLogFacturador("Entro a 'INCLUIR IMPUESTOS INTERNOS' ImpInternos:" + (Configuracion.Parametros.Discriminar_itns == 1), (Configuracion.Parametros.Discriminar_itns == 1), (Configuracion.Parametros.Discriminar_iva == 1));

            if (articulo.Precio_venta != 0)
                if (articulo.Imp_internos_valor_neto != 0)
                {
                    // Imp_internos_valor_neto is a fixed amount added to the price, not a
                    // percentage. An article with no internal tax amount (0) is left untouched.
                    articulo.Precio_venta = articulo.Precio_venta + articulo.Imp_internos_valor_neto;
                    articulo.Precio_venta = Utils.redondear(articulo.Precio_venta, Configuracion.Parametros.Decimales_n);
                    articulo.Precio_venta_incluye_ImpInt = true;

                    if (articulo.UnidadesMedidas != null)
                        foreach (UnidadMedida um in articulo.UnidadesMedidas)
                        {
                            // Each unit price gets the amount scaled by its Factor. For example, a
                            // net amount of 5 with Factor 12 adds 60.
                            um.Precio_venta = um.Precio_venta + (articulo.Imp_internos_valor_neto * um.Factor);
                            um.Precio_venta = Utils.redondear(um.Precio_venta, Configuracion.Parametros.Decimales_n);
                        }
                }
        }

        /// <summary>
        /// A partir de la configuracion, decide si discrimina los impuesos
        /// </summary>
        /// <param name="articulo"></param>
        private void QuitarImpuestosInternos(Articulo articulo)
        {
            Configuracion.GrabarLogFacturador("Entro a 'QUITAR IMPUESTOS INTERNOS' ImpInternos:" + (Configuracion.Parametros.Discriminar_itns == 1), (Configuracion.Parametros.Discriminar_itns == 1), (Configuracion.Parametros.Discriminar_iva == 1));

            if (articulo.Precio_venta != 0)
                if (articulo.Imp_internos_valor_neto != 0)
                {
                    // Subtracts the same fixed amount that IncluirImpuestosInternos adds. Unlike
                    // the inclusion path, the result is not rounded here.
                    articulo.Precio_venta = articulo.Precio_venta - articulo.Imp_internos_valor_neto;
                    articulo.Precio_venta_incluye_ImpInt = false;

                    if (articulo.UnidadesMedidas != null)
                        foreach (UnidadMedida um in articulo.UnidadesMedidas)
                        {
                            // Mirrors the inclusion step by subtracting the amount times um.Factor
                            // from each unit price.
                            um.Precio_venta = um.Precio_venta - (articulo.Imp_internos_valor_neto * um.Factor);
                        }
                }
        }

        /// <summary>
        /// Ventana de confirmacion para eliminar la fila seleccionada
        /// </summary>
        /// <param name="opcionTextoPregunta"></param>
        private void confirmar_y_borrar(int opcionTextoPregunta = 0)
        {
            string texto = "¿Seguro que desea eliminar el ítem?";
            string titulo = "";
            DialogResult dr;
            // The dialog has an empty title. Any answer other than Yes leaves the grid and
            // precios_items unchanged.
            dr = MessageBox.Show(texto, titulo, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (dr == DialogResult.Yes)
            {
                // An edit in progress is cancelled before the row is removed.
                if (editando)
                    cancelarEdicion();

                // The row index is read before the row is removed, because precios_items is keyed
                // by that index. Keys for later rows are shifted down by one after the removal.
                int id = dgvDocumento.CurrentCell.RowIndex;

                dgvDocumento.Rows.RemoveAt(id);
                try
                {
                    // Drops the price entry that belonged to the deleted row, if one exists.
                    if (precios_items != null)
                        if (precios_items.Count > 0)
                            if (precios_items.ContainsKey(id))
                            {
                                precios_items.Remove(id);
                            }

                    if (precios_items != null)
                    {
                        // Keys are sorted ascending so that each key k moves to k-1 only after k-1
                        // has been vacated or already moved. For example, with keys 0, 2 and 3 and
                        // row 1 deleted, 2 becomes 1 and then 3 becomes 2.
                        List<int> claves = new List<int>(precios_items.Keys);
                        claves.Sort();
                        foreach (int k in claves)
                            if (k > id)
                            {
                                precios_items[k - 1] = precios_items[k];
                                precios_items.Remove(k);
                            }
                    }
                }
                catch
                {
                }

                // Totals are recalculated after every confirmed deletion.
                calcularTotales();
            }
        }

        private bool ultimaFila()
        {
            // A grid with zero or one row always reports false.
            if (dgvDocumento.Rows.Count <= 1)
                return false;

            bool siguiente = false;
            try
            {
                // True when the current cell is on the last row. For example, with 5 rows a
                // current index of 4 gives true. If reading CurrentCell throws, for instance
                // because there is no current cell, the result is false.
                if (dgvDocumento.CurrentCell.RowIndex + 1 == dgvDocumento.Rows.Count)
                {
                    siguiente = true;
                }
                else
                {
                    siguiente = false;
                }
            }
            catch { }

            return siguiente;
        }

        private void agregarFila()
        {
            // Rows.Add() returns the index of the new row. The current cell then moves to that
            // row's dgv_id column.
            dgvDocumento.CurrentCell = dgvDocumento.Rows[dgvDocumento.Rows.Add()].Cells["dgv_id"];
        }

        private void siguienteFila()
        {
            // Moves to the dgv_id cell of the next row. A following row must exist, otherwise the
            // indexer throws.
            dgvDocumento.CurrentCell = dgvDocumento.Rows[dgvDocumento.CurrentCell.RowIndex + 1].Cells["dgv_id"];
        }

        /// <summary>
        /// A row counts as empty when every cell is null or holds the text "1" or "0.00", which are
        /// treated as default values. The dgv_id column never counts as data.
        /// </summary>
        private bool filaSinDatos(int rowIndex)
        {
            bool sinDatos = true;
            foreach (DataGridViewCell cell in dgvDocumento.Rows[rowIndex].Cells)
            {
                if (cell.Value == null)
                    continue;
                string s = cell.Value.ToString();
                if (s.Equals("1") || s.Equals("0.00"))
                    continue;

                // A non-default value in any column other than dgv_id marks the row as having
                // data.
                if (cell.ColumnIndex != dgvDocumento.Columns["dgv_id"].Index)
                    sinDatos = false;
            }
            return sinDatos;
        }

        /// <summary>
        /// Switches the row header color between the focus color and the unfocused color.
        /// SelectionForeColor is set to the same color as BackColor.
        /// </summary>
        private void coloresEdicion(bool estado)
        {
            if (estado)
            {
                dgvDocumento.RowHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorFocus;
                dgvDocumento.RowHeadersDefaultCellStyle.SelectionForeColor = Configuracion.Colores.BackColorFocus;
            }
            else
            {
                dgvDocumento.RowHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorControlSinFoco;
                dgvDocumento.RowHeadersDefaultCellStyle.SelectionForeColor = Configuracion.Colores.BackColorControlSinFoco;
            }
        }
    }
}
