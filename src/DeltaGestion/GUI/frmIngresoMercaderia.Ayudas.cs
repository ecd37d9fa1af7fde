using System;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmIngresoMercaderia
    {
        public delegate void _DocumentoEditado();

        /// <summary>
        /// Names of the grid columns, as prepararGrillaDetalles creates them.
        /// </summary>
        private static class Columnas
        {
            public static string IdArticulo { get { return columna_id_articulo; } }
            public static string CodigoArticulo { get { return columna_codigo; } }
            public static string Articulo { get { return columna_descripcion; } }
            public static string Cantidad { get { return columna_cantidad; } }
            public static string UnidadMetrica { get { return columna_unidad_medida; } }
        }

        /// <summary>
        /// Line limit of the document: the base limit of the delivery note
        /// (frmNuevoRemito.CantidadMaximaItems).
        /// </summary>
        private static class configViewDocumento
        {
            public const int lineas_max = 30;
        }

        /// <summary>
        /// Texts of the messages shown by this form.
        /// </summary>
        private static class Textos
        {
            public const string InformacionComprobanteMax = "Se alcanzó la cantidad máxima de ítems del comprobante.";
            public const string tituloinformacion = "Información";
            public const string error = "Error";
            public const string ConfirmarBorradoRegistro = "¿Desea eliminar el registro seleccionado?";
            public const string confirmacionborrar = "Confirmar eliminación";
        }

        /// <summary>
        /// In barcode mode, confirms the current cell by itself when the barcode settings for that
        /// column say so. Any exception is swallowed, so a missing current cell only skips the
        /// auto-confirm.
        /// </summary>
        private void AnalizarComportamientoBarcode()
        {
            if (modo_barcode)
            {
                try
                {
                    string columna_actual = dgvDocumento.Columns[dgvDocumento.CurrentCell.ColumnIndex].Name;
                    if (columna_actual == columna_descripcion)
                    {
                        if (Configuracion.Barcode_NoConfirmar_Descripcion)
                            aceptarDato(true, true);
                    }
                    else if (columna_actual == columna_cantidad)
                    {
                        if (Configuracion.Barcode_NoConfirmar_Cantidad)
                        {
                            // A quantity already read (e.g. from a QR) is kept; an empty cell
                            // counts as one scanned unit.
                            if (dgvDocumento.CurrentCell.Value == null)
                                dgvDocumento.CurrentCell.Value = 1M;
                            aceptarDato(false, false);
                        }
                    }
                    else if (columna_actual == columna_unidad_medida)
                    {
                        if (Configuracion.Barcode_NoConfirmar_UnidadMedida)
                            aceptarDato(false, false);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Leaves any edit in progress, drops the trailing blank line, then clears the item
        /// selection.
        /// </summary>
        private void CloseEditingSession()
        {
            if (editando)
            {
                cancelarEdicion();
            }
            RemoverUltimoEnBlanco();
            deseleccionarItems();
        }
    }
}
