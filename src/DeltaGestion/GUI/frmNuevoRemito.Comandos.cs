/*
 * Routes keystrokes for the delivery-note form's item grid and commits edited cells. ProcessCmdKey
 * handles F5 and F6 globally. When the grid has a current cell or row, it turns Enter, Escape,
 * Delete, Add and Subtract into grid actions, and the result depends on the shared editando flag.
 * A handled key returns true, so the base form never sees it; any other key falls through to the
 * base handler. aceptarDato is the commit path that Enter takes while a cell is being edited.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Drawing.Imaging;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Printing;
using System.Media;
#region DELTA
namespace DeltaGestion.GUI
{
    public partial class frmNuevoRemito : DeltaGestion.FormEx
    {
        #region Metodos Heredados

        #region Overrides
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F5)
            {
                BuscarPedido();
                return true;
            }

            // F6 only acts once a client code has been typed; with an empty code it goes on to the
            // grid checks below.
            if (keyData == Keys.F6 && txtCodCliente.Text != "")
            {

                editarItems();
                return true;
            }
            if (dgvDocumento.CurrentCell != null || dgvDocumento.CurrentRow != null)
            {
                // Marks the key as consumed, so it does not also reach the base handler and repeat
                // the action.
                bool hacerDoblePasada = false;
                // The keypad decimal key is passed on as Multiply, which no case below handles, so
                // it falls through to the base handler.
                if (keyData == Keys.Decimal)
                    keyData = Keys.Multiply;

                switch (keyData)
                {
                    case Keys.Enter:
                        if (editando)
                        {
                            hacerDoblePasada = true;
                            aceptarDato(true);
                        }
                        else
                        {
                            // A new row is only added from the last row, when the grid has more
                            // than one row and PuedeAgregarMasItems allows it.
                            if (dgvDocumento.Rows.Count > 1 && ultimaFila() && PuedeAgregarMasItems())
                            {
                                hacerDoblePasada = true;
                                agregarFila();
                                comenzarEdicion(true);
                            }
                        }
                        break;
                    case Keys.Escape:
                        // Escape is consumed even when nothing is being edited.
                        hacerDoblePasada = true;
                        if (editando)
                        {
                            // The edit is cancelled first in both branches, and an empty row is
                            // also removed so that no blank line is left in the document.
                            if (filaSinDatos(dgvDocumento.Rows.IndexOf(dgvDocumento.CurrentRow)))
                            {
                                cancelarEdicion();
                                dgvDocumento.Rows.RemoveAt(dgvDocumento.Rows.IndexOf(dgvDocumento.CurrentRow));
                            }
                            else
                                cancelarEdicion();
                            deseleccionarItems();

                            // With more than two rows left, cancelling triggers the save button as
                            // if it had been clicked.
                            if (dgvDocumento.Rows.Count > 2)
                                btnGrabarDocumento.PerformClick();
                        }
                        break;
                    case Keys.Delete:
                        if (!editando)
                        {
                            hacerDoblePasada = true;
                            if (dgvDocumento.Rows.Count > 1)
                                confirmar_y_borrar();
                        }
                        else
                        {
                            // While editing, Delete removes the row only if it is empty; otherwise
                            // the key is not consumed and reaches the cell editor.
                            if (filaSinDatos(dgvDocumento.Rows.IndexOf(dgvDocumento.CurrentRow)))
                            {
                                hacerDoblePasada = true;
                                dgvDocumento.Rows.RemoveAt(dgvDocumento.Rows.IndexOf(dgvDocumento.CurrentRow));
                            }
                        }

                        break;
                    case Keys.Add:
                        if (editando)
                        {
                            SendKeys.Send("{TAB}");
                        }
                        hacerDoblePasada = true;
                        break;
                    case Keys.Subtract:
                        if (editando)
                        {
                            if(dgvDocumento.CurrentRow != null)
                            {
                                // Subtract moves to the next cell only when the configured value
                                // read through ConfigNegocio equals 2; in every case the key
                                // itself is swallowed.
                                if(ConfigNegocio.ObtenerValorInt(ImportanciaCarasteristica.ALTA, TipoCarasteristica.DECIMALES_CANTIDAD_ITEMS, conexion) == 2)
                                    SendKeys.Send("{TAB}");                                    
                            }
                        }
                        hacerDoblePasada = true;
                        break;
                }

                if (hacerDoblePasada)
                    return true;

            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion


        private void aceptarDato(bool edicionInterna = false, bool analizar_comportamiento_barcode = true, bool avanza = true)
        {
            // EndEdit pushes the editor's text into the cell, so procesarCelda reads the value
            // just typed.
            if (edicionInterna)
                dgvDocumento.EndEdit();

            procesarCelda(dgvDocumento.CurrentCell.ColumnIndex, dgvDocumento.CurrentCell.RowIndex, avanza);

            // The barcode and keyboard analysis runs only if editing is still active after
            // procesarCelda and the caller asked for both advancing and the analysis.
            if (editando & avanza & analizar_comportamiento_barcode)
            {
                AnalizarComportamientoBarcode();
                AnalizarComportamientoTeclado();
            }


        }
        #endregion
    }
}
#endregion
