/*
 * Holds the column names the IVA, item, tax and payment readers look up, grouped by the table each
 * row comes from. Some strings repeat across groups, such as neto. That works because each reader
 * reads its own row set, so the constant's group, not its string, tells where it applies.
 */
namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        /// <summary>
        /// Columns read by CompletarDatosIVA, CompletarDatosItem, CompletarDatosTributo and
        /// CompletarDatosPagoDocumento: the name the DocumentoDAO select returns where it returns
        /// the value (CargarIVASDocumento, CargarItemsDocumento, campos_select_pagos), otherwise
        /// the table's own column.
        /// </summary>
        private static class ResConsulta
        {
            // documentos_impuestos (CargarIVASDocumento); tributos reuse them.
            public const string PORCENTAJE_IVA = "porcentaje";
            /// <summary>
            /// BASE_IVA and MONTO for payments are both "neto" but are kept apart, so either can
            /// follow a rename of its own table.
            /// </summary>
            public const string BASE_IVA = "neto";
            public const string VALOR_IVA = "importe";
            // shared
            public const string ID = "id";
            /// <summary>
            /// ID is the row's own key and ID_DOCUMENTO the owning document's key, so the two are
            /// not interchangeable.
            /// </summary>
            public const string ID_DOCUMENTO = "id_documento";
            // stkt_documentos_items (CargarItemsDocumento)
            public const string ID_ARTICULO = "articulo";
            public const string CODIGO = "codigo";
            public const string DESCRIPCION = "descripcion";
            public const string CANTIDAD = "cantidad";
            public const string ID_UNIDAD_MEDIDA = "id_unidad";
            public const string UNIDAD_MEDIDA = "unidad";
            public const string UNIDAD_MEDIDA_FACTOR = "unidad_factor";
            public const string PESO = "peso";
            public const string MARCA = "marca";
            public const string MARCA_ACTUAL = "marca_actual";
            public const string PRECIO_UNITARIO = "precio";
            public const string DESCUENTO = "descuento";
            public const string IVA = "iva";
            public const string TOTAL = "total";
            public const string IMPUESTO_INTERNO_PORCENTUAL = "impuesto_interno";
            public const string IMPUESTOS_INTERNOS_NETO = "impuesto_interno_neto";
            public const string CONTROLA_STOCK = "trazar_stock";
            /// <summary>
            /// The currency factor is read per item, apart from the document's own Dolar_sistema
            /// column.
            /// </summary>
            public const string ARTICULO_MONEDA_FACTOR = "moneda_factor";
            // stkt_documentos_tributos
            public const string TIPO_TRIBUTO = "tipo_tributo";
            /// <summary>
            /// ID_PROVINCIA reads id_provincia, while DocumentoEnum.provincia_id reads
            /// provincia_id; the two names are not interchangeable.
            /// </summary>
            public const string ID_PROVINCIA = "id_provincia";
            // stkt_documentos_pagos (campos_select_pagos)
            public const string ID_MEDIOPAGO = "id_medio_pago";
            public const string ID_MEDIOPAGO_RELACION = "id_mediopago_relacion";
            public const string DETALLES = "detalle";
            public const string MONTO = "neto";
            public const string ENTIDAD = "entidad";
            /// <summary>
            /// This is the same string as DocumentoEnum.entidad_rsocial_alternativa, but here it
            /// names the payment row's column.
            /// </summary>
            public const string RSOCIAL = "razon_social";
            public const string NUMERO = "numero_movimiento";
            public const string EMISION = "emision";
            public const string VENCIMIENTO = "vencimiento";
            public const string PENDIENTE = "pendiente";
            public const string EMISION_LOCAL = "emision_local";
            public const string DOCUMENTOS_IMPUTADOS = "documentos_imputados";
        }
    }
}
