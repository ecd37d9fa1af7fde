/*
 * Copies the columns of a query result row into document detail objects: VAT summaries, item
 * lines, tax charges and payments. Each static method checks each column against DBNull through
 * the Columna helper, converts it with System.Convert and writes it into an object the caller has
 * already created, so fields whose columns are DBNull keep whatever the caller put there. No state
 * is shared between the methods, and within each method the order of fields is free, except that a
 * payment's relation id can only be set after its payment medium has been built.
 */
using System;
using System.Data;
using DeltaGestion.Objetos;

namespace DeltaGestion.Negocio
{
    sealed partial class DocumentoNegocio
    {
        /// <summary>
        /// Copies the VAT percentage, base and value from the row; each column that is DBNull
        /// leaves the matching field untouched, so defaults or earlier values survive, and so does a
        /// column the query did not return.
        /// </summary>
        private static void CompletarDatosIVA(DataRow registro, IVA iva)
        {
            // Columna is read twice per field, once for the DBNull test and once for the value. A
            // value that Convert cannot turn into the target type throws, for example
            // FormatException or InvalidCastException, and leaves the object partly filled.
            if (DBNull.Value != Columna(registro, ResConsulta.PORCENTAJE_IVA))
            {
                iva.Porcentaje = Convert.ToDecimal(Columna(registro, ResConsulta.PORCENTAJE_IVA));
            }

            if (DBNull.Value != Columna(registro, ResConsulta.BASE_IVA))
            {
                iva.Base = Convert.ToDecimal(Columna(registro, ResConsulta.BASE_IVA));
            }

            if (DBNull.Value != Columna(registro, ResConsulta.VALOR_IVA))
            {
                iva.Valor = Convert.ToDecimal(Columna(registro, ResConsulta.VALOR_IVA));
            }
        }
        /// <summary>
        /// Fills an item line from a query row, skipping DBNull columns so their fields keep their
        /// current values; a column missing from the result set counts as DBNull.
        /// </summary>
        private static void CompletarDatosItem(DataRow registro, DocumentoItem item)
        {
            if (DBNull.Value != Columna(registro, ResConsulta.ID))
            {
                // Convert.ToInt32 throws OverflowException for values outside the Int32 range, so
                // a wider key column that overflows aborts the whole fill.
                item.Id = Convert.ToInt32(Columna(registro, ResConsulta.ID));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.ID_ARTICULO))
            {
                item.Id_articulo = Convert.ToInt32(Columna(registro, ResConsulta.ID_ARTICULO));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.CODIGO))
            {
                item.Codigo = Convert.ToString(Columna(registro, ResConsulta.CODIGO));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.DESCRIPCION))
            {
                item.Descripcion = Convert.ToString(Columna(registro, ResConsulta.DESCRIPCION));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.CANTIDAD))
            {
                item.Cantidad = Convert.ToDecimal(Columna(registro, ResConsulta.CANTIDAD));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.ID_UNIDAD_MEDIDA))
            {
                // The unit of measure id is narrowed to short, so any value outside -32768..32767
                // throws OverflowException instead of being truncated.
                item.Id_unidad_medida = Convert.ToInt16(Columna(registro, ResConsulta.ID_UNIDAD_MEDIDA));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.UNIDAD_MEDIDA))
            {
                item.Unidad_medida = Convert.ToString(Columna(registro, ResConsulta.UNIDAD_MEDIDA));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.UNIDAD_MEDIDA_FACTOR))
            {
                item.Unidad_medida_factor = Convert.ToDecimal(Columna(registro, ResConsulta.UNIDAD_MEDIDA_FACTOR));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.PESO))
            {
                item.Peso = Convert.ToDecimal(Columna(registro, ResConsulta.PESO));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.MARCA))
            {
                item.Marca = Convert.ToString(Columna(registro, ResConsulta.MARCA));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.MARCA_ACTUAL))
            {
                item.Marca_actual = Convert.ToString(Columna(registro, ResConsulta.MARCA_ACTUAL));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.PRECIO_UNITARIO))
            {
                item.Precio_unitario = Convert.ToDecimal(Columna(registro, ResConsulta.PRECIO_UNITARIO));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.DESCUENTO))
            {
                item.Descuento = Convert.ToDecimal(Columna(registro, ResConsulta.DESCUENTO));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.IVA))
            {
                item.IVA = Convert.ToDecimal(Columna(registro, ResConsulta.IVA));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.TOTAL))
            {
                item.Total = Convert.ToDecimal(Columna(registro, ResConsulta.TOTAL));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.IMPUESTO_INTERNO_PORCENTUAL))
            {
                // Convert.ToBoolean maps a nonzero number to true and accepts only "True" or
                // "False" as text, so a textual "1" here would throw FormatException.
                item.Impuesto_interno_es_porcentual = Convert.ToBoolean(Columna(registro, ResConsulta.IMPUESTO_INTERNO_PORCENTUAL));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.IMPUESTOS_INTERNOS_NETO))
            {
                item.Impuestos_internos_neto = Convert.ToDecimal(Columna(registro, ResConsulta.IMPUESTOS_INTERNOS_NETO));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.CONTROLA_STOCK))
            {
                // Stock control goes through ToInt32 before ToBoolean, so numeric strings work as
                // well. For example, "1" becomes 1 and then true, and "0" becomes false, where
                // ToBoolean alone would reject "1".
                item.Controla_stock = Convert.ToBoolean(Convert.ToInt32(Columna(registro, ResConsulta.CONTROLA_STOCK)));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.ARTICULO_MONEDA_FACTOR))
            {
                item.Moneda_factor = Convert.ToDecimal(Columna(registro, ResConsulta.ARTICULO_MONEDA_FACTOR));
            }
        }
        /// <summary>
        /// Fills a tax charge line: its own id, the owning document id, the tax type and province
        /// (both narrowed to short), then the amounts taken from the shared VAT columns.
        /// </summary>
        private static void CompletarDatosTributo(DataRow registro, DocumentoTributo tributo)
        {
            if (DBNull.Value != Columna(registro, ResConsulta.ID))
            {
                tributo.Id = Convert.ToInt32(Columna(registro, ResConsulta.ID));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.ID_DOCUMENTO))
            {
                tributo.Id_documento = Convert.ToInt32(Columna(registro, ResConsulta.ID_DOCUMENTO));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.TIPO_TRIBUTO))
            {
                // Tax type and province are Int16 fields, so out-of-range values throw
                // OverflowException.
                tributo.Tipo_tributo = Convert.ToInt16(Columna(registro, ResConsulta.TIPO_TRIBUTO));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.ID_PROVINCIA))
            {
                tributo.Id_provincia = Convert.ToInt16(Columna(registro, ResConsulta.ID_PROVINCIA));
            }
            // Tax charges reuse the VAT percentage, base and value columns; a DBNull column leaves
            // the field as it was.
            if (DBNull.Value != Columna(registro, ResConsulta.PORCENTAJE_IVA))
            {
                tributo.Porcentaje = Convert.ToDecimal(Columna(registro, ResConsulta.PORCENTAJE_IVA));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.BASE_IVA))
            {
                tributo.Base = Convert.ToDecimal(Columna(registro, ResConsulta.BASE_IVA));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.VALOR_IVA))
            {
                tributo.Valor = Convert.ToDecimal(Columna(registro, ResConsulta.VALOR_IVA));
            }
        }
        /// <summary>
        /// Fills a payment line. The payment medium is rebuilt from its id, and media above id 2
        /// may also pick up a relation id from an optional column.
        /// </summary>
        private static void CompletarDatosPagoDocumento(DataRow registro, DocumentoPago pago)
        {
            if (DBNull.Value != Columna(registro, ResConsulta.ID))
            {
                pago.Id = Convert.ToInt32(Columna(registro, ResConsulta.ID));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.ID_DOCUMENTO))
            {
                pago.Id_documento = Convert.ToInt32(Columna(registro, ResConsulta.ID_DOCUMENTO));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.ID_MEDIOPAGO))
            {
                // A new MedioPago replaces any medium already on the payment, so a relation id set
                // on the earlier medium does not carry over.
                pago.Mediopago = new MedioPago(Convert.ToInt16(Columna(registro, ResConsulta.ID_MEDIOPAGO)));
                // Only media with Id greater than 2 read the relation column. Ids 1 and 2 keep
                // whatever relation value the MedioPago constructor leaves.
                if ((pago.Mediopago != null) && (pago.Mediopago.Id > 2))
                {
                    // The relation column is checked for presence explicitly before it is read, so
                    // rows from queries without it skip this step.
                    if (registro.Table.Columns.Contains(ResConsulta.ID_MEDIOPAGO_RELACION))
                    {
                        short Relacion = 2;
                        // TryParse overwrites the initial 2, setting it to 0 on failure, so only a
                        // parsed value above 1 is stored. A DBNull cell turns into an empty
                        // string, fails to parse and is ignored. For example, "5" is stored, while
                        // "1", "0" and "abc" are not.
                        if (short.TryParse(Columna(registro, ResConsulta.ID_MEDIOPAGO_RELACION).ToString(), out Relacion) && (Relacion > 1))
                        {
                            pago.Mediopago.Id_relacion = Relacion;
                        }
                    }
                }
            }
            if (DBNull.Value != Columna(registro, ResConsulta.DETALLES))
            {
                pago.Detalles = Convert.ToString(Columna(registro, ResConsulta.DETALLES));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.MONTO))
            {
                // The amount is converted with Convert.ToDecimal, so a text value is parsed with
                // the current culture's number format.
                pago.Monto = Convert.ToDecimal(Columna(registro, ResConsulta.MONTO));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.ENTIDAD))
            {
                pago.Entidad = Convert.ToString(Columna(registro, ResConsulta.ENTIDAD));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.RSOCIAL))
            {
                pago.Rsocial = Convert.ToString(Columna(registro, ResConsulta.RSOCIAL));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.NUMERO))
            {
                pago.Numero = Convert.ToString(Columna(registro, ResConsulta.NUMERO));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.EMISION))
            {
                // Emission and due dates are converted with Convert.ToDateTime. A DateTime column
                // passes through, while text is parsed with the current culture, and unparseable
                // text throws FormatException.
                pago.Emision = Convert.ToDateTime(Columna(registro, ResConsulta.EMISION));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.VENCIMIENTO))
            {
                pago.Vencimiento = Convert.ToDateTime(Columna(registro, ResConsulta.VENCIMIENTO));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.PENDIENTE))
            {
                // The pending balance is copied as stored and is not derived from Monto here.
                pago.Pendiente = Convert.ToDecimal(Columna(registro, ResConsulta.PENDIENTE));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.EMISION_LOCAL))
            {
                // As with the other flags, a numeric column maps nonzero to true, and text must
                // read "True" or "False".
                pago.Emision_local = Convert.ToBoolean(Columna(registro, ResConsulta.EMISION_LOCAL));
            }
            if (DBNull.Value != Columna(registro, ResConsulta.DOCUMENTOS_IMPUTADOS))
            {
                // The imputed documents column is passed as raw text to
                // Setear_Documentos_imputados, which does its own handling, instead of being
                // assigned to a field.
                pago.Setear_Documentos_imputados(Convert.ToString(Columna(registro, ResConsulta.DOCUMENTOS_IMPUTADOS)));
            }
        }
    }
}
