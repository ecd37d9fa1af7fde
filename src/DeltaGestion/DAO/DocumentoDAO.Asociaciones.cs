/*
 * Writes a document's child rows (items, tributes, payments and traceability entries) into their
 * own tables, and reads back the latest payment for a payment method. Every method follows one
 * pattern. It builds a dictionary of column names to values already formatted by ConvertirDB.A,
 * passes it to DAODB.ArmarQuery with a query type, table, optional where and order maps and a
 * Point, and runs the result through DAODB.sQuery. The static table names and the payment select
 * map are shared by all methods in this part of the class.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using DeltaGestion.Comandos;
using DeltaGestion.Objetos;

namespace DeltaGestion.DAO
{
    internal sealed partial class DocumentoDAO
    {
        #region Documentos

        #region Variables comunes
        /// <summary>
        /// Table names used by the methods below; ObtenerUltimoPagoPorMedioDePago also uses
        /// tabla_pagos as the prefix of its where and order columns.
        /// </summary>
        static string tabla_items = "stkt_documentos_items";
        static string tabla_pagos = "stkt_documentos_pagos";
        static string tabla_tributos = "stkt_documentos_tributos";
        static string tabla_trazabilidad = "stkt_documentos_trazabilidad";
        #endregion


        #region Items del documento
        /// <summary>
        /// Inserts one row into tabla_items for the item, linked to the document by id_documento.
        /// Decimal fields are formatted for MySQL at Decimales.MAXIMO precision. Nothing is
        /// returned, so the caller gets no id for the new row.
        /// </summary>
        public static void AsociarItem(int id_documento, DocumentoItem item)
        {
            // Both flag columns start at Indefinido.NoConvertir and switch to
            // Convertir.ASiNoBoolean only when the matching item boolean is true. For example,
            // Controla_stock false leaves trazar_stock at NoConvertir.
            short trazar_stock = Indefinido.NoConvertir;
            short impuesto_interno_porcentual = Indefinido.NoConvertir;

            if (item.Controla_stock)
            {
                trazar_stock = Convertir.ASiNoBoolean;
            }

            if (item.Impuesto_interno_es_porcentual)
            {
                impuesto_interno_porcentual = Convertir.ASiNoBoolean;
            }

            Dictionary<string, string> datos_insert = new Dictionary<string, string>();
            datos_insert.Add("id_documento", ConvertirDB.A(id_documento));
            datos_insert.Add("id_articulo", ConvertirDB.A(item.Id_articulo));
            datos_insert.Add("codigo", ConvertirDB.A(item.Codigo));
            datos_insert.Add("descripcion", ConvertirDB.A(item.Descripcion));
            datos_insert.Add("cantidad", ConvertirDB.A(item.Cantidad, EnumServer.Tipo.MySQL, Decimales.MAXIMO));
            datos_insert.Add("id_unidad", ConvertirDB.A(item.Id_unidad_medida));
            datos_insert.Add("unidad", ConvertirDB.A(item.Unidad_medida));
            datos_insert.Add("unidad_factor", ConvertirDB.A(item.Unidad_medida_factor, EnumServer.Tipo.MySQL, Decimales.MAXIMO));
            datos_insert.Add("peso", ConvertirDB.A(item.Peso, EnumServer.Tipo.MySQL, Decimales.MAXIMO));
            datos_insert.Add("marca", ConvertirDB.A(item.Marca));
            datos_insert.Add("precio", ConvertirDB.A(item.Precio_unitario, EnumServer.Tipo.MySQL, Decimales.MAXIMO));
            datos_insert.Add("descuento", ConvertirDB.A(item.Descuento, EnumServer.Tipo.MySQL, Decimales.MAXIMO));
            datos_insert.Add("iva", ConvertirDB.A(item.IVA, EnumServer.Tipo.MySQL, Decimales.MAXIMO));
            // This column stores the percentage flag, not an amount; the amount goes to
            // impuesto_interno_neto.
            datos_insert.Add("impuesto_interno", ConvertirDB.A(impuesto_interno_porcentual));
            datos_insert.Add("impuesto_interno_neto", ConvertirDB.A(item.Impuestos_internos_neto, EnumServer.Tipo.MySQL, Decimales.MAXIMO));
            datos_insert.Add("total", ConvertirDB.A(item.Total, EnumServer.Tipo.MySQL, Decimales.MAXIMO));
            datos_insert.Add("trazar_stock", ConvertirDB.A(trazar_stock));
            datos_insert.Add("moneda_factor", ConvertirDB.A(item.Moneda_factor, EnumServer.Tipo.MySQL, Decimales.MAXIMO));

            // An insert passes no where or order map, and it passes Point(0, 0) as the last
            // argument.
            DAODB.sQuery(DAODB.ArmarQuery(
                DAODB.TipoQuery.INSERT,
                tabla_items,
                datos_insert,
                null,
                null,
                new Point(0, 0)
            ));
        }
        #endregion


        #region Tributos del documento
        /// <summary>
        /// Inserts one tributo row for the document. The object's Base property is written to the
        /// base_calculo column.
        /// </summary>
        public static void AsociarTributo(int id_documento, DocumentoTributo tributo)
        {
            Dictionary<string, string> datos_insert = new Dictionary<string, string>();
            datos_insert.Add("id_documento", ConvertirDB.A(id_documento));
            datos_insert.Add("tipo_tributo", ConvertirDB.A(tributo.Tipo_tributo));
            datos_insert.Add("id_provincia", ConvertirDB.A(tributo.Id_provincia));
            datos_insert.Add("porcentaje", ConvertirDB.A(tributo.Porcentaje, EnumServer.Tipo.MySQL, Decimales.MAXIMO));
            datos_insert.Add("base_calculo", ConvertirDB.A(tributo.Base, EnumServer.Tipo.MySQL, Decimales.MAXIMO));
            datos_insert.Add("valor", ConvertirDB.A(tributo.Valor, EnumServer.Tipo.MySQL, Decimales.MAXIMO));

            DAODB.sQuery(DAODB.ArmarQuery(
                DAODB.TipoQuery.INSERT,
                tabla_tributos,
                datos_insert,
                null,
                null,
                new Point(0, 0)
            ));
        }
        #endregion


        #region Pagos del documento
        /// <summary>
        /// Keys are the result column names and values are the SQL expressions that fill them.
        /// fecha comes back as a dd/mm/yyyy string from DATE_FORMAT, ajuste reads ajuste_redondeo,
        /// and nombre is taken from vnt_documentos_pagos_tipos.
        /// </summary>
        static Dictionary<string, string> campos_select_pagos = new Dictionary<string, string>()
        {
            { "id", "documentos_pagos.id" },
            { "id_documento", "documentos_pagos.id_documento" },
            { "id_medio_pago", "documentos_pagos.id_medio_pago" },
            { "nombre", "vnt_documentos_pagos_tipos.nombre" },
            { "numero_movimiento", "documentos_pagos.numero_movimiento" },
            { "fecha", "DATE_FORMAT(documentos_pagos.fecha, '%d/%m/%Y')" },
            { "numero_cuota", "documentos_pagos.numero_cuota" },
            { "detalle", "documentos_pagos.detalle" },
            { "neto", "documentos_pagos.neto" },
            { "interes", "documentos_pagos.interes" },
            { "recargo", "documentos_pagos.recargo" },
            { "indice_recargo", "documentos_pagos.indice_recargo" },
            { "ajuste", "documentos_pagos.ajuste_redondeo" }
        };

        /// <summary>
        /// InsertarPago and ActualizarPago both take their columns from campos_update_insert_pagos,
        /// so an insert and an update of the same payment write the same column set.
        /// </summary>
        public static void InsertarPago(DocumentoPago pago)
        {
            DAODB.sQuery(DAODB.ArmarQuery(
                DAODB.TipoQuery.INSERT,
                tabla_pagos,
                campos_update_insert_pagos(pago),
                null,
                null,
                new Point(0, 0)));
        }

        public static void ActualizarPago(DocumentoPago pago)
        {
            // The update is filtered only by pago.Id, so it touches the rows with that id.
            Dictionary<string, string> datos_pago_where = new Dictionary<string, string>();
            datos_pago_where.Add("id", ConvertirDB.A(pago.Id));
            DAODB.sQuery(DAODB.ArmarQuery(
                DAODB.TipoQuery.UPDATE,
                tabla_pagos,
                campos_update_insert_pagos(pago),
                datos_pago_where,
                null,
                new Point(0, 0)));
        }
        #endregion


        #region Trazabilidad del documento
        public static int InsertarTrazabilidad(DocumentosTrazabilidad trazabilidad)
        {
            // Returns the first cell of the insert's result, converted with Convertir.AInt.
            return Convertir.AInt(DAODB.sQuery(DAODB.ArmarQuery(
                DAODB.TipoQuery.INSERT,
                tabla_trazabilidad,
                campos_update_insert_trazabilidad(trazabilidad),
                null,
                null,
                new Point(0, 0)
            )).Registro(0, 0));
        }
        #endregion


        #region Util para pagos
        /// <summary>
        /// Returns a DataTable with the most recent payment of id_medio_pago, using the
        /// campos_select_pagos columns. Leaving anio at 0 and tipo_emision null gives no year or
        /// emission filter.
        /// </summary>
        public static DataTable ObtenerUltimoPagoPorMedioDePago(short id_medio_pago, int anio = 0, string tipo_emision = null)
        {
            Dictionary<string, string> datos_where = new Dictionary<string, string>();
            datos_where.Add(tabla_pagos + ".id_medio_pago", ConvertirDB.A(id_medio_pago));
            if (anio > 0)
            {
                // The whole condition is the key and the value is empty. A row matches when the
                // year of either fecha or fecha_prevista equals anio.
                datos_where.Add("(YEAR(" + tabla_pagos + ".fecha) = " + ConvertirDB.A(anio) +
                    " OR YEAR(" + tabla_pagos + ".fecha_prevista) = " + ConvertirDB.A(anio) + ")", "");
            }
            if (!Validar.NuloVacio(tipo_emision))
            {
                // Any non-empty tipo_emision other than Controlador filters on controlador FALSE.
                // Null or empty adds no controlador filter.
                if (Calculo.EsIgualString(tipo_emision, EnumVenta.TipoEmision.Controlador))
                {
                    datos_where.Add("documentos_pagos_tipos.controlador", EnumAPP.TRUE);
                }
                else
                {
                    datos_where.Add("documentos_pagos_tipos.controlador", EnumAPP.FALSE);
                }
            }
            Dictionary<string, string> datos_orderby = new Dictionary<string, string>();
            datos_orderby.Add(tabla_pagos + ".fecha", "DESC");
            // Together with the descending order on fecha, this limit keeps only the newest
            // payment row.
            Point limit = new Point(0, 1);

            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, tabla_pagos, campos_select_pagos, datos_where,
                datos_orderby, limit)).Tabla;
        }

        #endregion
        #endregion
    }
}
