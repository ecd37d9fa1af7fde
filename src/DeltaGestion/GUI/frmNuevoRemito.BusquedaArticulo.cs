/*
 * Handles article lookup and automatic confirmation of cells in the delivery note grid.
 * BuscarArticulo opens a search dialog, catches the chosen article through a callback into a small
 * state object, fills the row, then puts the caret in the description cell and runs both
 * auto-confirm routines. The fields modo_barcode and modo_barcode_balanza are shared state: the
 * barcode routine acts only while modo_barcode is true, the keyboard routine only while it is
 * false. Configuration flags decide, per column, whether a cell is accepted without the user
 * confirming it.
 */
using System.Windows.Forms;
using DeltaGestion.Objetos;
using System.Data.SqlClient;
using Obj = DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoRemito : FormEx
    {
        /// <summary>
        /// Checks only the last grid row. It returns true only when that row's value parses as a
        /// positive integer and validar_cantidad_articulo reports false; for example, "3" gives
        /// valor 3 and the result is that call's negation, while a null or non-numeric value leaves
        /// valor at 0 and returns false.
        /// </summary>
        private bool validarFilaActual()
        {
            if (dgvDocumento.Rows != null)
            {
                if (dgvDocumento.Rows.Count > 0)
                {
                    int RowIndex = dgvDocumento.Rows.Count - 1;
                    int valor = 0;
                    if (dgvDocumento["", RowIndex].Value != null)
                    {
                        bool ok = int.TryParse(dgvDocumento["", RowIndex].Value.ToString(), out valor);
                    }
                    if (valor > 0)
                    {
                        return !validar_cantidad_articulo(RowIndex, false, false, false);
                    }
                    return false;
                }
            }
            return false;
        }

        private void PosicionarCursorCelda()
        {
            try
            {
                ((TextBox)dgvDocumento.EditingControl).SelectionStart = ((TextBox)dgvDocumento.EditingControl).TextLength;
            }
            catch
            {

            }
        }

        private void BuscarArticulo(int RowIndex)
        {
            // The dialog's articuloSeleccionado event writes into this object, so articulo_buscado
            // stays null when the dialog closes without a selection.
            ArticuloSearchState busqueda = new ArticuloSearchState();
            busqueda.articulo_buscado = null;
            frmBuscarArticulo w = new frmBuscarArticulo(NuevoRemito.Entidad.Lista_precio, false, false);
            w.articuloSeleccionado += new DeltaGestion.GUI.frmBuscarArticulo._articuloSeleccionado(busqueda.SetArticuloBuscado);
            // ShowDialog blocks until the dialog closes, so the check below sees the final
            // selection.
            DialogResult resultado_dialogo = w.ShowDialog(this, false);
            if (busqueda.articulo_buscado != null)
            {
                this.Refresh();
                bool ok = CompletarDatosArticulo(RowIndex, busqueda.articulo_buscado, null, false);
                // The dialog has no scale mode, so an earlier scale reading's flag is cleared.
                modo_barcode = w.modo_barcode;
                modo_barcode_balanza = false;
            }
            else
            {
                // With no article chosen, the keyboard rules apply.
                modo_barcode = false;
            }
            // The caret goes back to the description cell whether or not an article was chosen.
            dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells["Descripción"];
            PosicionarCursorCelda();
            AnalizarComportamientoBarcode();
            AnalizarComportamientoTeclado();
        }

        private void AnalizarComportamientoBarcode()
        {
            decimal cantidad = default;
            if (modo_barcode)
            {
                try
                {
                    string columna_actual = dgvDocumento.Columns[dgvDocumento.CurrentCell.ColumnIndex].Name;
                    if (columna_actual == "")
                    {
                        modo_barcode = false;
                    }
                    else if (columna_actual == "Descripción")
                    {
                        // A description is accepted automatically when the setting allows it, or
                        // when a scale reading already left non-empty text in the cell.
                        if (Configuracion.Barcode_NoConfirmar_Descripcion || (modo_barcode_balanza && dgvDocumento.CurrentCell.Value != null && dgvDocumento.CurrentCell.Value.ToString().Length > 0))
                        {
                            aceptarDato(true, true, true);
                        } 
                    }
                    else if (columna_actual == "Cantidad")
                    {
                        if (Configuracion.Barcode_NoConfirmar_Cantidad || modo_barcode_balanza)
                        {
                            // Without a scale, quantity is forced to 1 and accepted. A scale
                            // reading keeps the read value and is accepted only if it parses as
                            // nonzero: "2.5" is accepted, while an empty or unparsable cell stays
                            // 0 and waits for the user.
                            if (!modo_barcode_balanza)
                            {
                                dgvDocumento.CurrentCell.Value = 1;
                                aceptarDato(false, false, false);
                            }
                            else
                            {
                                cantidad = 0;
                                if (dgvDocumento.CurrentCell.Value != null)
                                {
                                    bool ok = decimal.TryParse(dgvDocumento.CurrentCell.Value.ToString(), out cantidad);
                                }
                                if (cantidad != 0)
                                {
                                    aceptarDato(false, false, false);
                                }
                            }
                        }
                    }
                    else if(columna_actual == "Medida")
                    {
                        if (Configuracion.Barcode_NoConfirmar_UnidadMedida)
                        {
                            aceptarDato(false, false, false);
                        }
                    }
                    else if(columna_actual == "Peso")
                    {
                        // Weight is always accepted for scale readings; otherwise only when the
                        // setting allows it.
                        if (Configuracion.Barcode_NoConfirmar_Peso || modo_barcode_balanza)
                        {
                            aceptarDato(false, false, false);
                        }
                    }
                }
                catch
                {

                }
            }
        }

        private void AnalizarComportamientoTeclado()
        {
            if (!modo_barcode)
            {
                try
                {
                    string columna_actual = dgvDocumento.Columns[dgvDocumento.CurrentCell.ColumnIndex].Name;
                    if (columna_actual == "Descripción")
                    {
                        // Unlike the barcode path, keyboard entry needs a non-empty description
                        // before it is accepted.
                        if (Configuracion.FacturadorTeclado_NoConfirmar_Descripcion && dgvDocumento.CurrentCell.Value != null && !string.IsNullOrEmpty(dgvDocumento.CurrentCell.Value.ToString()))
                        {
                            aceptarDato(true, true, true);
                        }
                    }
                    else if (columna_actual == "Cantidad")
                    {
                        if (Configuracion.FacturadorTeclado_NoConfirmar_Cantidad)
                        {
                            // Keyboard auto-confirmation always sets quantity to 1, overwriting
                            // whatever the cell held.
                            dgvDocumento.CurrentCell.Value = 1;
                            aceptarDato(false, false, false);
                        }
                    }
                    else if(columna_actual == "Medida")
                    {
                        if (Configuracion.FacturadorTeclado_NoConfirmar_UnidadMedida)
                        {
                            aceptarDato(false, false, false);
                        }
                    }
                    else if(columna_actual == "Peso")
                    {
                        if (Configuracion.FacturadorTeclado_NoConfirmar_Peso)
                        {
                            aceptarDato(false, false, false);
                        }
                    }
                }
                catch
                {

                }
            }
        }
    }
}
