/*
 * Gathers the constants, fixed texts and small helpers of the new-document form: sixteen grid
 * column positions, the alias names that point back at them, document-type and emission codes
 * taken from the business enums, message and label texts, configuration-backed menu settings, a
 * resource-text indexer, a log formatter and two grid helpers. The alias classes hold no positions
 * of their own; each resolves to a COL_ constant, so a column reorder only needs the COL_ values
 * changed.
 */
using DeltaGestion.Objetos;
using Support;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoDocumento : FormEx
    {
        #region Columnas de la grilla
        // Positions of the line-item grid columns, in the order prepararGrillaDetalles adds them:
        // 0 code, 1 description, 2 quantity, 3 unit of measure, 4 unit price, 5 discount %,
        // 6 VAT, 7 internal tax is percentual, 8 internal tax net rate, 9 internal tax amount,
        // 10 currency factor, 11 line total, 12 order item, 13 price list / promotion,
        // 14 article id, 15 allows zero stock.
        private const int COL_ARTICULO_CODIGO = 0;
        /// <summary>
        /// Positions must match the order prepararGrillaDetalles adds columns; a shift here moves
        /// every alias below with it.
        /// </summary>
        private const int COL_ARTICULO_NOMBRE = 1;
        private const int COL_CANTIDAD = 2;
        private const int COL_ARTICULO_UM = 3;
        private const int COL_PRECIO_NETO = 4;
        private const int COL_DESCUENTO_PORC = 5;
        private const int COL_ARTICULO_IVA_PORC = 6;
        private const int COL_IMPUESTOS_INTERNOS_TIPO = 7;
        private const int COL_IMPUESTOS_INTERNOS = 8;
        private const int COL_IMPUESTOS_INTERNOS_MONTO = 9;
        private const int COL_MONEDA_FACTOR = 10;
        private const int COL_TOTAL = 11;
        private const int COL_PRECIO_PEDIDO_ORIGINAL = 12;
        private const int COL_LISTA_PRECIO = 13;
        private const int COL_ARTICULO_ID = 14;
        private const int COL_PERMITE_STOCK_CERO = 15;

        /// <summary>
        /// Both COLUMNA_PORCENTAJEIVA and COLUMNA_IVA resolve to column 6, the single VAT column of
        /// the grid.
        /// </summary>
        private const int COLUMNA_PRECIO = COL_PRECIO_NETO;
        private const int COLUMNA_DESCUENTOS = COL_DESCUENTO_PORC;
        private const int COLUMNA_PORCENTAJEIVA = COL_ARTICULO_IVA_PORC;
        private const int COLUMNA_IVA = COL_ARTICULO_IVA_PORC;
        private const int COLUMNA_IMPUESTOINTERNO = COL_IMPUESTOS_INTERNOS;
        private const int COLUMNA_SUBTOTAL = COL_TOTAL;

        /// <summary>
        /// Nested aliases group the same positions under the names each part of the form uses, e.g.
        /// ColumnasBD.ImporteTotal and COLUMNA_SUBTOTAL are both 11.
        /// </summary>
        private static class ColumnasBD
        {
            public const int CCantidad = COL_CANTIDAD;
            public const int CIvaporcentaje = COL_ARTICULO_IVA_PORC;
            public const int ImporteTotal = COL_TOTAL;
            public const int ValorNetoImpInterno = COL_IMPUESTOS_INTERNOS;
            public const int ImInternoPesos = COL_IMPUESTOS_INTERNOS_MONTO;
        }

        private static class ColumnasDocumento
        {
            public const int Articulo = COL_ARTICULO_CODIGO;
            public const int Cantidad = COL_CANTIDAD;
            public const int Precio = COL_PRECIO_NETO;
        }

        /// <summary>
        /// Enum members take their values from the COL_ constants, so casting a member to int
        /// yields a grid column index.
        /// </summary>
        private enum dgvDocumentoIndice
        {
            Cantidad = COL_CANTIDAD,
            Precio_unitario = COL_PRECIO_NETO,
            Iva = COL_ARTICULO_IVA_PORC,
            lista_precio = COL_ARTICULO_UM,
            Descuento_x_promos = COL_LISTA_PRECIO
        }

        private static class ConstantesGestionComercial
        {
            public const int COLUMNA_CANTIDAD = COL_CANTIDAD;
            public const int COLUMNA_UNIDAD_MEDIDA = COL_ARTICULO_UM;
        }

        private static class Constants
        {
            public const int ColumnIdArticulo = COL_ARTICULO_ID;
            public const int ColumnCantidad = COL_CANTIDAD;
            public const int ColumnIdUM = COL_ARTICULO_UM;
            public const int ColumnPermite_stock_cero = COL_PERMITE_STOCK_CERO;

            // Sales documents that take goods out of stock; quotes do not check it.
            public enum TipoDocumentoVenta : short
            {
                /// <summary>
                /// Members are built from Documento.TipoDocum values, so a cast between the two
                /// enums keeps the same number.
                /// </summary>
                Factura = Documento.TipoDocum.Factura,
                Comprobante = Documento.TipoDocum.NotaDebito
            }
        }

        private static class Enums
        {
            public static class TipoDocumento
            {
                /// <summary>
                /// Cast to short so they compare directly with short document-type fields without
                /// further casts.
                /// </summary>
                public const short CREDITO = (short)Documento.TipoDocum.NotaCredito;
                public const short DEBITO = (short)Documento.TipoDocum.NotaDebito;
                public const short PRESUPUESTO = (short)Documento.TipoDocum.Presupuesto;
                public const short ORDEN = (short)Documento.TipoDocum.Pedido;
            }

            public static class Tipo_emision
            {
                public const short FISCAL = (short)PuntoVenta.TipoEmision.Fiscal;
            }
        }
        #endregion

        #region Textos
        private static class Textos
        {
            public static class fNuevoDocumento
            {
                public const int COLUMNA_PRECIO = COL_PRECIO_NETO;
                /// <summary>
                /// Same position as COL_LISTA_PRECIO (13): the list-price column also carries the
                /// promotion or surcharge id.
                /// </summary>
                public const int COLUMNA_ID_PROMO_RECARGO = COL_LISTA_PRECIO;
                public const string SE_REQUIERE_REINICIO = "La numeración del punto de venta cambió. Vuelva a abrir el documento.";
            }

            public static class Varios
            {
                public const string ATENCION = "Atención";
            }
        }

        // Settings of the promotions and surcharges menu, read from the configuration values.
        private static class ValoresPropiedades
        {
            /// <summary>
            /// Each property reads its configuration key on every access, so a change to the
            /// setting is seen on the next read; 0 is the value passed with each key.
            /// </summary>
            public static int PromosRecargosDesdeMenu { get { return Configuracion.Valor_Configuracion("FORM_NUEVODOCUMENTO_PROMOS_RECARGOS_DESDE_MENU", 0); } }
            public static int CambiarEnSinPromoRecargoEnMenu { get { return Configuracion.Valor_Configuracion("FORM_NUEVODOCUMENTO_CAMBIAR_EN_SIN_PROMO_RECARGO", 0); } }
            public static int CambioPromoRecargoEnAutomaticoCombo { get { return Configuracion.Valor_Configuracion("FORM_NUEVODOCUMENTO_CAMBIO_PROMO_RECARGO_AUTOMATICO", 0); } }
        }

        private static class ConstantesGESTION
        {
            // Ids are positive; anything not above this has no record.
            public const int INT_SIN_VALOR = 0;
        }

        private static class ConstantesSistema
        {
            public const string STRING_DESCUENTO = "Descuento";
            public const string STRING_RECARGO = "Recargo";
            public const string PREFIJO_RECARGO = "Recargo ";
            public const string STRING_ESPACIO = " ";
            public const string STRING_PORCENTAJE = "%";
            /// <summary>
            /// Up to two decimals, trailing zeros dropped: 21 gives "21", 10.5 gives "10.5", 2.256
            /// gives "2.26".
            /// </summary>
            public const string FORMATO_PORCENTAJE = "0.##";
        }

        private static class ConstantesMensajesGESTION
        {
            public const string NOTIFICACION = "Notificación";
            public const string MENSAJE_CUIT_INCORRECTO = "El CUIT ingresado no es válido.";
            public const string MENSAJE_EXISTE_ENTIDAD = "El código ingresado ya pertenece a:";
            /// <summary>
            /// The const below is declared later but C# resolves constants regardless of order, so
            /// this concatenation is fixed at compile time as CRLF plus the text.
            /// </summary>
            public const string MENSAJE_EXISTE_ENTIDAD_CODIGO = Environment_NewLine + "Ingrese otro código de cliente.";
            public const string MENSAJE_DATOS_CLIENTE_FALTANTES = "Faltan datos del cliente para registrarlo:";
            public const string MENSAJE_COMPLETE_DATOS_FALTANTES = "Complete los datos faltantes.";
            public const string MENSAJE_ERROR_SIGUE_CONFIRMANDO = "Si el error persiste, el documento no podrá confirmarse.";
            private const string Environment_NewLine = "\r\n";
        }

        private static class i18n
        {
            public static class strings
            {
                public const string facturador = "Facturador";
                public const string hasta = "Hasta";
                // {fecha} receives the proposed due date.
                public const string facturadorMensajeCambioFechaFacturacionSegunActividadMensual = "Nuevo período de servicio, con vencimiento el {fecha}." + "\nDesde: ";
                public const string facturadorMensajeCambioFechaFacturacionConfirmaMensual = "¿Desea pasar el documento al período de servicio siguiente?";
                public const string facturadorMensajeCambioFechasYa = "Las fechas del servicio no se cambiaron. Revíselas antes de grabar.";
                /// <summary>
                /// Shown as the hint of the business-name box.
                /// </summary>
                public const string sistema_agregar_letras = "Razón social: Enter";
            }
        }

        private static class mensajesForm
        {
            public const string CaptionError = "Error";
        }

        private static class ConstantesEtiquetasGESTION
        {
            public const string ETIQUETA_CLIENTE = "- Razón social";
            public const string ETIQUETA_CUIT = "- CUIT";
            public const string ETIQUETA_COND_FISCAL = "- Condición fiscal";
        }
        #endregion

        #region Ayudas
        // Texts of the messages read by id from the program resources.
        private readonly Traducciones traduccion = new Traducciones();

        /// <summary>
        /// No caching: every index access calls ResourceStrings.GetString with the id.
        /// </summary>
        private sealed class Traducciones
        {
            public string this[int id] { get { return ResourceStrings.GetString(id); } }
        }

        /// <summary>
        /// Short description of the document for the invoicing log.
        /// </summary>
        private static string Inspeccionar(Documento documento)
        {
            // Returns the literal "null" so the log line still shows that no document was given.
            if (documento == null)
                return "null";
            // string.Concat over objects turns each value with ToString and an empty field into an
            // empty piece, giving e.g. "Factura A Id 15 IVA discriminado … Total …" on one line.
            return string.Concat(documento.Tipo_docum_desc, " ", documento.Letra, " Id ", documento.Id,
                " IVA discriminado ", documento.Iva_discriminado, " Total ", documento.Total);
        }

        /// <summary>
        /// Recalculates the row after the given column changed (code, VAT rate or unit of
        /// measure): the line and document totals are worked out again from the grid.
        /// </summary>
        private void CalcularPrecio(int rowIndex, int columna, bool forzar = false)
        {
            // rowIndex, columna and forzar are not read; every call recalculates the whole grid
            // through calcularTotales, so the result does not depend on which row or column
            // changed.
            calcularTotales();
        }

        /// <summary>
        /// Opens the current cell for editing, as F2 does in a grid (F2 opens the payment here).
        /// </summary>
        private void cambiar_item()
        {
            // BeginEdit(true) selects the cell's whole text on entering edit mode; when there is
            // no current cell or it cannot be edited, it returns false and nothing happens.
            dgvDocumento.BeginEdit(true);
        }
        #endregion
    }
}
