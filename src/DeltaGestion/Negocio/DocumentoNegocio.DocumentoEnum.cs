/*
 * Maps each value CompletarDatosDocumento reads from a document row to the column name it looks
 * up, and reads that column through Columna. Because Columna gives DBNull for a column the row's
 * table does not have, a select that leaves some of these columns out still loads. The absent
 * values then read the same as stored NULLs.
 */
using System;
using System.Data;

namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        /// <summary>
        /// Column that CompletarDatosDocumento reads for each value. Where the DocumentoDAO select
        /// (campos_select) returns the value, its name is used; the rest are the documentos columns.
        /// </summary>
        private static class DocumentoEnum
        {
            /// <summary>
            /// Field names and column names differ for many entries below, so a lookup follows the
            /// string and not the field name. A renamed column needs its string changed here.
            /// </summary>
            public const string id = "id_documento";
            public const string id_esperado = "Id_esperado";
            public const string tipo_docum = "tipo_documento";
            public const string id_documento_padre = "Id_documento_padre";
            public const string concepto_AFIP_FE = "Concepto_AFIP_FE";
            public const string letra = "letra";
            public const string regimen = "Regimen";
            public const string punto_venta = "id_punto_venta";
            /// <summary>
            /// impreso reads the printed number from numero_comprobante, not from a column named
            /// after the field.
            /// </summary>
            public const string impreso = "numero_comprobante";
            public const string impreso_manual = "Impreso_manual";
            public const string vigencia_desde = "Servicio_desde";
            public const string vigencia_hasta = "Servicio_hasta";
            public const string servicio_vencimiento = "Servicio_vto";
            public const string facturaE_cod_barras = "Cae_barras";
            public const string facturaE_cod_barras_verifica = "Cae_verificador";
            public const string facturaE_cod_autorizacion = "cae";
            public const string facturaE_vencimiento = "vencimiento_cae";
            /// <summary>
            /// entidad_id holds the CUIT column, while the entity's own key is entidad_auxiliar_id
            /// below. Swapping them would load a CUIT where an id is expected.
            /// </summary>
            public const string entidad_id = "cuit";
            public const string entidad_auxiliar_id = "id_entidad";
            public const string entidad_rsocial_alternativa = "razon_social";
            public const string entidad_domicilio = "domicilio";
            public const string entidad_cpostal = "cod_postal";
            public const string entidad_iva = "condicion_iva";
            public const string condicion_venta = "Condicion_venta";
            public const string fecha = "fecha_emision";
            public const string fecha_imputacion = "Fecha_imputacion";
            public const string iva_discriminado = "Iva_discriminado";
            public const string imponible_gravado = "Gravado";
            public const string imponible_no_gravado = "No_gravado";
            public const string imponible_exento = "Exento";
            public const string subtotal = "Subtotal";
            public const string descuento = "Descuento";
            public const string recargo = "Recargo";
            public const string subtotal_neto = "Subtotal_neto";
            public const string iva = "Iva";
            public const string percepciones = "Percepciones";
            public const string impuestos_internos = "Impuestos_internos";
            /// <summary>
            /// total reads total_final, and pendiente below reads saldo_pendiente.
            /// </summary>
            public const string total = "total_final";
            public const string peso = "Peso";
            public const string transporte_rsocial = "Transporte_rsocial";
            public const string transporte_cuit = "Transporte_cuit";
            public const string transporte_domicilio = "Transporte_domicilio";
            public const string pendiente = "saldo_pendiente";
            public const string dolar_sistema = "Dolar_sistema";
            public const string anulado = "Anulado";
            public const string carga_manual = "Carga_manual";
            public const string carga_automatica = "Carga_automatica";
            public const string imputaciones_externas = "Imputaciones_externas_json";
            public const string es_prueba = "Es_prueba";
            public const string rg_5003 = "Rg_5003";
            public const string rg_5614 = "Rg_5614";
            public const string cbte_afecta_stock = "Afecta_stock";
            public const string fecha_vencimiento = "Vencimiento";
            public const string ultimo_reclamo = "Ultimo_reclamo";
            public const string cbu_informado = "Cbu_informado";
            /// <summary>
            /// observacion and respaldo below also read columns under other names: nota_comentario
            /// and respaldo_estado.
            /// </summary>
            public const string observacion = "nota_comentario";
            public const string remito = "Remito";
            public const string codigo_barras = "codigo_barras";
            public const string respaldo = "respaldo_estado";
            public const string fecha_creacion = "Fecha_creacion";
            /// <summary>
            /// Both user values are read from the document row itself, so the select must supply
            /// usuario_nombre or the name reads as DBNull.
            /// </summary>
            public const string usuario_id = "id_usuario";
            public const string usuario_nombre = "usuario_nombre";
            public const string supervisor_id = "Id_supervisor";
            public const string provincia_id = "provincia_id";
        }

        /// <summary>The row's value for the column, or DBNull when the select did not return it.</summary>
        private static object Columna(DataRow registro, string columna)
        {
            // Columns.Contains is checked first because indexing a DataRow by a column its table
            // lacks throws; here the lookup falls back to DBNull.Value instead. For example, a row
            // from a select without Cae_barras gives DBNull for facturaE_cod_barras, so callers
            // must test for DBNull before converting.
            return registro.Table.Columns.Contains(columna) ? registro[columna] : DBNull.Value;
        }
    }
}
