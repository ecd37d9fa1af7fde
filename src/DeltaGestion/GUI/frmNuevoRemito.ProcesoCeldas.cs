/*
 * Handles a cell being committed in the document grid, choosing the next step from the column's
 * Name. In the code column it resolves the typed value to an article. It tries four lookups in
 * turn: direct barcode, barcode search, a scale barcode giving a PLU and weight, then plain PLU.
 * In the quantity column it either merges a repeated barcode article into its first occurrence or
 * moves focus on. It can also remove the row, after a warning or a confirmation. The modo_barcode
 * and modo_barcode_balanza fields carry the code step's result to the later quantity step for the
 * same row.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoRemito : FormEx
    {
        /// <summary>
        /// ColumnIndex selects the branch by column Name, and RowIndex is the row acted on. avanza
        /// only matters in the observation column, where false keeps focus on the current row.
        /// </summary>
        private void procesarCelda(int ColumnIndex, int RowIndex, Boolean avanza = true)
        {
            // Declared at method scope but only set on the scale-barcode path, where it ends up as
            // the quantity written to the row.
            Decimal gramos = 0;

            try
            {
                // Every branch below compares against this Name, so renaming a grid column
                // silently disables its branch.
                string accion_actual = dgvDocumento.Columns[ColumnIndex].Name;

                //verifico que columna estoy manipulando
                if (accion_actual == "ColumnCodigo_plu")
                {
                    bool nuevo_articulo = false;

                    // An empty code cell opens the article search for this row instead of
                    // resolving a typed value.
                    if (dgvDocumento.CurrentCell.Value == null || string.IsNullOrEmpty(dgvDocumento.CurrentCell.Value.ToString()))
                    {
                        BuscarArticulo(RowIndex);
                    }
                    else
                    {
                        // Typed codes are only resolved while the document has Id 0. Otherwise
                        // nuevo_articulo stays false and focus simply moves to the description.
                        if (NuevoRemito.Id == 0)
                        {
                            // The row's Id is reset before lookup so a failed resolution doesn't
                            // leave the previous article's Id on the row.
                            dgvDocumento.Rows[RowIndex].Cells["ColumnId"].Value = 0;
                            // Cleared here so only a successful barcode or scale match below sets
                            // it, and that value is what the quantity step later reads.
                            modo_barcode = false;

                            string barcode = Convert.ToString(dgvDocumento.CurrentCell.Value);
                            Articulo art = new Articulo(barcode, NuevoRemito.Entidad.Lista_precio);

                            if (art.Id <= 0)
                            {

                                // Second attempt, passing the typed text as the barcode argument.
                                // Only a hit here marks the entry as barcode mode.
                                Articulo art_n = ArticuloNegocio.CargarArticulos(new Articulo(), ArticuloNegocio.Cargar.ARTICULOS, NuevoRemito.Entidad.Lista_precio, false, false, false, barcode);

                                if (art_n.Id > 0)
                                {
                                    art = art_n;
                                    modo_barcode = true;
                                }

                            }

                            //verifico si es balanza
                            if (art.Id <= 0 && Configuracion.ID_BalanzaConfigurada > 0)
                            {
                                // Any exception while decoding a scale barcode is swallowed, and
                                // resolution falls through to the plain PLU lookup.
                                try
                                {
                                    //verifico si el codigo de barra es de balanza

                                    Balanza balanza = DatosGenerales.balanzas.Where(b => b.Id == Configuracion.ID_BalanzaConfigurada).FirstOrDefault();

                                    if (balanza != null)
                                    {
                                        // An empty result means the barcode doesn't match this
                                        // scale's format, so the article stays unresolved.
                                        string plu = BalanzaNegocio.ObtenerPLUDesdeBarcode(balanza, barcode);

                                        if (!string.IsNullOrEmpty(plu))
                                        {
                                            if (plu.Length > 0)
                                            {
                                                Articulo art_al = ArticuloNegocio.CargarArticulos(new Articulo() { Codigo_plu = plu }, ArticuloNegocio.Cargar.ARTICULOS, NuevoRemito.Entidad.Lista_precio, false, false, false, string.Empty);

                                                if (art_al.Id > 0)
                                                {
                                                    art = art_al;
                                                    modo_barcode = true;
                                                    modo_barcode_balanza = true;

                                                    // Weight digits are parsed as a decimal. An
                                                    // unparsable or zero value leaves the row's quantity
                                                    // untouched.
                                                    string sgramos = BalanzaNegocio.ObtenerGramosDesdeBarcode(balanza, barcode);
                                                    if (!string.IsNullOrEmpty(sgramos))
                                                    {
                                                        gramos = 0;

                                                        if (decimal.TryParse(sgramos, out gramos))
                                                        {
                                                            if (gramos != 0)
                                                            {
                                                                if (art.Es_pesable)
                                                                {
                                                                    // For a weighable article on a scale that encodes
                                                                    // grams, the value is converted to kilograms: a
                                                                    // parsed 1250 becomes 1.25.
                                                                    if (balanza.Barcode_gramos)
                                                                    {
                                                                        gramos = (gramos / 1000);
                                                                    }
                                                                }

                                                                dgvDocumento.Rows[RowIndex].Cells["ColumnCantidad"].Value = gramos;

                                                            }
                                                        }
                                                    }
                                                }



                                            }


                                        }




                                    }

                                }
                                catch { }

                            }

                            // Last attempt treats the typed text as the article's own PLU. A match
                            // here leaves modo_barcode false, so no grouping happens later.
                            if (art.Id <= 0)
                            {
                                Articulo art_n = ArticuloNegocio.CargarArticulos(new Articulo() { Codigo_plu = barcode }, ArticuloNegocio.Cargar.ARTICULOS, NuevoRemito.Entidad.Lista_precio, false, false, false, string.Empty);

                                if (art_n.Id > 0)
                                {
                                    art = art_n;
                                }


                            }



                            if (art.Id > 0)
                            {
                                // The row at RowIndex is only removed and the grid advanced when
                                // CompletarDatosArticulo returns true.
                                if (CompletarDatosArticulo(RowIndex, art))
                                {
                                    try
                                    {
                                        dgvDocumento.Rows.RemoveAt(RowIndex);
                                        if (dgvDocumento.Rows.Count == 0)
                                        {
                                            // With no rows left the form is flagged as editing.
                                            this.editando = true;
                                        }

                                        dgvDocumento.Refresh();

                                        // avanzarFila runs after the removal, so it works on the
                                        // grid's new row layout.
                                        avanzarFila(true);

                                        nuevo_articulo = true;

                                    }
                                    catch
                                    {

                                    }

                                }



                            }

                        }

                        // After a successful resolution focus returns to the code column at the
                        // same index, ready for the next entry; otherwise it goes to the
                        // description.
                        if (nuevo_articulo)
                        {
                            dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells["ColumnCodigo_plu"];
                        }
                        else
                        {
                            dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells["ColumnDescripcion"];
                        }

                        PosicionarCursorCelda();
                    }

                }
                else if (accion_actual == "ColumnDescripcion")
                {
                    // Description is passed through; Enter there always moves to the quantity of
                    // the same row.
                    dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells["ColumnCantidad"];
                }
                else if (accion_actual == "ColumnCantidad")
                {
                    // The grouping and focus logic only runs when validar_cantidad_articulo
                    // returns false. A true result leads either to the barcode warning or to the
                    // delete confirmation.
                    if (!validar_cantidad_articulo(RowIndex, true))
                    {
                        bool articulo_agrupado = false;

                        Articulo art = null;

                        int Id = 0;
                        int coincidencias = 0;

                        // A missing or non-numeric Id leaves Id at 0, so art stays null and no
                        // lookup is made.
                        if (dgvDocumento.Rows[RowIndex].Cells["ColumnId"].Value != null)
                        {
                            int.TryParse(dgvDocumento.Rows[RowIndex].Cells["ColumnId"].Value.ToString(), out Id);
                        }

                        if (Id > 0)
                        {
                            art = new Articulo() { Id = Id };
                            // coincidencias counts matches of this article in the document. It stays 0
                            // when the row has no Id, so grouping is skipped.
                            coincidencias = ObtenerCoincidenciasArticuloEnDocumentoActual(art);
                        }


                        //verifico si agrupo items o no
                        if (modo_barcode && Configuracion.Barcode_AgruparItems)
                        {
                            // Merging needs all three: the code step set barcode mode, the
                            // configuration enables grouping, and the article already appears in
                            // the document.
                            if (coincidencias > 0)
                            {
                                int index = ObtenerPrimerIndexArticuloEnDocumentoActual(art);

                                if (index >= 0)
                                {
                                    // Both flags are cleared before merging so the following entry
                                    // starts fresh.
                                    modo_barcode = false;
                                    modo_barcode_balanza = false;

                                    Decimal cantidad = 0, cantidadAgregar = 0;


                                    // An unparsable existing quantity is treated as 0.
                                    decimal.TryParse(Convert.ToString(dgvDocumento.Rows[index].Cells["ColumnCantidad"].Value), out cantidad);

                                    if (dgvDocumento.Rows[RowIndex].Cells["ColumnCantidad"].Value != null)
                                    {
                                        decimal.TryParse(Convert.ToString(dgvDocumento.Rows[RowIndex].Cells["ColumnCantidad"].Value), out cantidadAgregar);
                                    }

                                    // A blank or zero quantity on the new row counts as one unit,
                                    // so scanning the same barcode twice gives 2, not 1.
                                    if (cantidadAgregar == 0)
                                    {
                                        cantidadAgregar = 1;
                                    }

                                    // Example: the first occurrence holds 3 and this row holds 0,
                                    // so cantidadAgregar becomes 1 and the first row is set to 4.
                                    decimal cant_final = cantidad + cantidadAgregar;

                                    dgvDocumento.Rows[index].Cells["ColumnCantidad"].Value = cant_final;

                                    // EndEdit is called before BeginEdit and before the row is
                                    // removed.
                                    dgvDocumento.EndEdit();

                                    dgvDocumento.BeginEdit(true);

                                    // The merged row is removed once its quantity has been added
                                    // to the first occurrence.
                                    dgvDocumento.Rows.RemoveAt(RowIndex);

                                    dgvDocumento.Refresh();

                                    avanzarFila(true);

                                    articulo_agrupado = true;

                                }
                            }
                        }

                        if (articulo_agrupado)
                        {
                            // Focus goes to the code column at the same index, now holding
                            // whichever row follows the removed one.
                            dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells["ColumnCodigo_plu"];

                            PosicionarCursorCelda();
                        }
                        else
                        {
                            // The unit step is skipped when the row's unit cell isn't a combo or
                            // has no items, and focus jumps to the observation column.
                            DataGridViewComboBoxCell combo = dgvDocumento.Rows[RowIndex].Cells["ColumnUnidadMedida"] as DataGridViewComboBoxCell;

                            if (combo != null && combo.Items.Count > 0)
                            {
                                dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells["ColumnUnidadMedida"];
                            }
                            else
                            {
                                dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells["ColumnObservacion"];
                            }
                        }

                    }
                    else if (modo_barcode)
                    {
                        // This path is taken when validar_cantidad_articulo returned true while
                        // the row came from a barcode scan. The row is discarded after a notice
                        // instead of asking for confirmation.
                        modo_barcode = false;

                        cancelarEdicion();

                        deseleccionarItems();

                        // The row is painted red before the modal message so the user can see
                        // which line is about to be removed.
                        dgvDocumento.Rows[RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.Firebrick;

                        DialogResult dr = Utils.ShowMessage(this, "No es posible editar la cantidad de un código de barra que agrupa items, le sugerimos desagrupar items e intentar nuevamente", "Agrupacion de items por código de barra detectada", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        dgvDocumento.Rows.RemoveAt(RowIndex);
                        dgvDocumento.Refresh();

                        // Totals are recalculated explicitly here; the confirmed-deletion path
                        // below does not call calcularTotales.
                        calcularTotales(string.Empty);

                        avanzarFila(true);

                        comenzarEdicion(true);
                    }
                    else if (Utils.ShowMessage(this, "Confirma la eliminacion del articulo seleccionado", "Confirmación", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // Reached only when the user answers Yes; the default button is Yes, so a
                        // plain Enter also confirms.
                        dgvDocumento.Rows.RemoveAt(RowIndex);
                        // As in the code branch, an emptied grid sets editando back to true.
                        if (dgvDocumento.Rows.Count == 0)
                        {
                            this.editando = true;
                        }

                        dgvDocumento.Refresh();

                        avanzarFila(true);

                    }
                    else
                    {
                        // Declining the deletion keeps the row and reselects its quantity cell for
                        // correction.
                        dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells["ColumnCantidad"];
                        dgvDocumento.CurrentCell.Selected = true;
                    }

                }
                else if (accion_actual == "ColumnUnidadMedida")
                {
                    // The unit of measure step always hands focus to the observation column of the
                    // same row.
                    dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells["ColumnObservacion"];
                }
                else if (accion_actual == "ColumnObservacion")
                {
                    // Observation is the last column in the sequence; only here does the avanza
                    // flag matter.
                    if (avanza)
                    {
                        avanzarFila(true);
                    }
                }

            }
            catch (Exception eee)
            {
                // Any exception from the branches above is shown to the user as an error message
                // rather than propagated.
                DialogResult dr = Utils.ShowMessage(this, eee.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


            // Runs after every branch, including after an error, so the grid always re-enters edit
            // mode on the current cell; the returned value is not used.
            Boolean changeSindoFilaseleccionada = dgvDocumento.BeginEdit(true);

        }

    }
}
