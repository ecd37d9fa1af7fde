using System.Collections.Generic;
using MySql.Data.MySqlClient;
using Vo = DeltaGestion.ValueObject;
using Extensiones = DeltaGestion.Extensiones;
using D = DeltaGestion.ValueObject.Documentos;
using DeltaGestion.Constantes;
using System.Data.Common;

namespace DeltaGestion.DAO
{
    sealed partial class DocumentoDAO
    {
        #region campos
        
        #region tabla principal
        /// <summary>
        /// Table identifiers are resolved once, when the class is first used, from each value
        /// object's tablaform. They never change afterwards, so every query in this partial class
        /// refers to the same names.
        /// </summary>
        internal static readonly string tabla_documentos = Constantes.Tablas.Id(D.Documento.tablaform);
        internal static readonly string tabla_items = Constantes.Tablas.Id(D.DocumentoItem.tablaform);
        internal static readonly string tabla_ivas = Constantes.Tablas.Id(D.DocumentoItemIva.tablaform);
        /// <summary>
        /// The payments table is keyed to its document through the documento column listed in the
        /// payment map.
        /// </summary>
        internal static readonly string tabla_pagos = Constantes.Tablas.Id(D.DocumentoPago.tablaform);
        /// <summary>
        /// Relations link one document to another through documento_relacionado and tipo_relacion.
        /// </summary>
        internal static readonly string tabla_relaciones = Constantes.Tablas.Id(D.DocumentoRelacion.tablaform);
        internal static readonly string tabla_tributos = Constantes.Tablas.Id(D.DocumentoTributo.tablaform);
        /// <summary>
        /// Traceability rows tie a document to an article, a quantity and a serial number.
        /// </summary>
        internal static readonly string tabla_trazabilidad = Constantes.Tablas.Id(D.DocumentoTrazabilidad.tablaform);
        /// <summary>
        /// The articles and article-brand tables belong to the Articulos value objects rather than
        /// the document ones. They are kept here so that document queries can join to them.
        /// </summary>
        internal static readonly string tabla_articulos = Constantes.Tablas.Id(ValueObject.Articulos.Articulo.tablaform);
        internal static readonly string tabla_marcas_articulos = Constantes.Tablas.Id(ValueObject.Articulos.MarcaArticulo.tablaform);
        #endregion
        
        #region campos select
        /// <summary>
        /// Main column map for reading a document header. Every key is produced by
        /// Constantes.Tablas.Id, so keys stay in the same form as the table-name fields above.
        /// Adding a column means adding one entry here. Duplicate keys are not allowed: the
        /// collection initializer calls Add, which throws on a repeat, and that failure happens
        /// during type initialization. The values are left empty here, while the order-by map uses
        /// its values to mark sort keys.
        /// </summary>
        internal static readonly Dictionary<string, string> campos_select = new Dictionary<string, string>
        {

            { Constantes.Tablas.Id(D.Documento.id), "" },
            { Constantes.Tablas.Id(D.Documento.tipo), "" },
            { Constantes.Tablas.Id(D.Documento.sucursal), "" },
            { Constantes.Tablas.Id(D.Documento.fecha), "" },
            { Constantes.Tablas.Id(D.Documento.empresa), "" },
            { Constantes.Tablas.Id(D.Documento.turno), "" },
            { Constantes.Tablas.Id(D.Documento.estado), "" },
            { Constantes.Tablas.Id(D.Documento.cliente), "" },
            { Constantes.Tablas.Id(D.Documento.cliente_nombre), "" },
            { Constantes.Tablas.Id(D.Documento.cliente_direccion), "" },
            { Constantes.Tablas.Id(D.Documento.monto_neto), "" },
            { Constantes.Tablas.Id(D.Documento.monto_no_gravado), "" },
            { Constantes.Tablas.Id(D.Documento.monto_total), "" },
            { Constantes.Tablas.Id(D.Documento.monto_iva), "" },
            { Constantes.Tablas.Id(D.Documento.monto_perc_iva), "" },
            { Constantes.Tablas.Id(D.Documento.monto_perc_ib), "" },
            { Constantes.Tablas.Id(D.Documento.monto_perc_mun), "" },
            { Constantes.Tablas.Id(D.Documento.monto_impuestos_internos), "" },
            { Constantes.Tablas.Id(D.Documento.cantidad_total), "" },
            { Constantes.Tablas.Id(D.Documento.descuentos_recargos), "" },
            { Constantes.Tablas.Id(D.Documento.costo_envio), "" },
            { Constantes.Tablas.Id(D.Documento.descuentos_recargos_porc), "" },
            { Constantes.Tablas.Id(D.Documento.lista_precios), "" },
            { Constantes.Tablas.Id(D.Documento.a_cuenta), "" },
            { Constantes.Tablas.Id(D.Documento.observaciones), "" },
            { Constantes.Tablas.Id(D.Documento.numero_serie), "" },
            { Constantes.Tablas.Id(D.Documento.leyenda), "" },
            { Constantes.Tablas.Id(D.Documento.vendedor), "" },
            { Constantes.Tablas.Id(D.Documento.cod_vendedor), "" },
            { Constantes.Tablas.Id(D.Documento.usuario), "" },
            { Constantes.Tablas.Id(D.Documento.cod_usuario), "" },
            { Constantes.Tablas.Id(D.Documento.orden_compra), "" },
            { Constantes.Tablas.Id(D.Documento.tipo_comp_orig), "" },
            { Constantes.Tablas.Id(D.Documento.serie_comp_orig), "" },
            { Constantes.Tablas.Id(D.Documento.nro_comp_orig), "" },
            { Constantes.Tablas.Id(D.Documento.nro_comp_ext), "" },
            { Constantes.Tablas.Id(D.Documento.cae), "" },
            { Constantes.Tablas.Id(D.Documento.vencimiento_cae), "" },
            { Constantes.Tablas.Id(D.Documento.estado_cae), "" },
            { Constantes.Tablas.Id(D.Documento.resultado_fe), "" },
            { Constantes.Tablas.Id(D.Documento.concepto_fe), "" },
            { Constantes.Tablas.Id(D.Documento.documento_tipo_fe), "" },
            { Constantes.Tablas.Id(D.Documento.documento_nro_fe), "" },
            { Constantes.Tablas.Id(D.Documento.factura_desde_fe), "" },
            { Constantes.Tablas.Id(D.Documento.factura_hasta_fe), "" },
            { Constantes.Tablas.Id(D.Documento.fecha_desde_fe), "" },
            { Constantes.Tablas.Id(D.Documento.fecha_hasta_fe), "" },
            { Constantes.Tablas.Id(D.Documento.fecha_vto_pago_fe), "" },
            { Constantes.Tablas.Id(D.Documento.impresora_fiscal), "" },
            { Constantes.Tablas.Id(D.Documento.impresora_modelo), "" },
            { Constantes.Tablas.Id(D.Documento.impresora_nro_serie), "" },
            { Constantes.Tablas.Id(D.Documento.fecha_baja), "" },
            { Constantes.Tablas.Id(D.Documento.fecha_control), "" },
            { Constantes.Tablas.Id(D.Documento.origen_venta), "" },
            { Constantes.Tablas.Id(D.Documento.anulado_interno), "" },
            { Constantes.Tablas.Id(D.Documento.estado_recibido), "" },
            { Constantes.Tablas.Id(D.Documento.nro_transporte), "" },
            { Constantes.Tablas.Id(D.Documento.remito_tipo_doc), "" },
            { Constantes.Tablas.Id(D.Documento.remito_nro_doc), "" },
            { Constantes.Tablas.Id(D.Documento.repo_iva), "" },
            { Constantes.Tablas.Id(D.Documento.repo_ib), "" },
            { Constantes.Tablas.Id(D.Documento.repo_gas), "" },
            { Constantes.Tablas.Id(D.Documento.repo_mun), "" },
            { Constantes.Tablas.Id(D.Documento.nro_orden_pago), "" },
            { Constantes.Tablas.Id(D.Documento.rel_ct_factura), "" },
            { Constantes.Tablas.Id(D.Documento.rel_ct_orden_pago), "" },
            { Constantes.Tablas.Id(D.Documento.id_pago_elec_online), "" },
            { Constantes.Tablas.Id(D.Documento.id_factura_elec_online), "" }
        };
        #endregion

        #region campos order by generales
        //campos que se ordenan al recuperar documentos normales
        internal static readonly Dictionary<string, string> campos_order_by_general = new Dictionary<string, string>
        {
            {Tablas.Id(D.Documento.fecha),"valores"},
            {Tablas.Id(D.Documento.tipo),"valores"},
            {Tablas.Id(D.Documento.sucursal),"valores"},
            {Tablas.Id(D.Documento.empresa),"valores"},
            {Tablas.Id(D.Documento.monto_no_gravado),"valores"}

        };
        #endregion

        #region campos select pagos
        /// <summary>
        /// Payment read map. Besides the payment columns, it takes the document id and two
        /// electronic-invoice dates (fecha_vto_pago_fe, fecha_desde_fe) from the document. Any
        /// query built from it therefore needs the documents table as well as the payments table.
        /// The values are empty strings, so only the keys carry meaning. As with the other maps, a
        /// duplicate key makes the static initializer throw and leaves the class unusable.
        /// </summary>
        internal static readonly Dictionary<string, string> campos_select_pagos = new Dictionary<string, string>
        {
            { Constantes.Tablas.Id(D.Documento.id), "" },
            { Constantes.Tablas.Id(D.DocumentoPago.documento), "" },
            { Constantes.Tablas.Id(D.DocumentoPago.forma_pago), "" },
            { Constantes.Tablas.Id(D.DocumentoPago.monto), "" },
            { Constantes.Tablas.Id(D.DocumentoPago.cuotas), "" },
            { Constantes.Tablas.Id(D.DocumentoPago.recargo), "" },
            { Constantes.Tablas.Id(D.DocumentoPago.banco), "" },
            { Constantes.Tablas.Id(D.DocumentoPago.numero), "" },
            { Constantes.Tablas.Id(D.DocumentoPago.fecha_pago), "" },
            { Constantes.Tablas.Id(D.DocumentoPago.tarjeta), "" },
            { Constantes.Tablas.Id(D.Documento.fecha_vto_pago_fe), "" },
            { Constantes.Tablas.Id(D.Documento.fecha_desde_fe), "" },
            { Constantes.Tablas.Id(D.DocumentoPago.cupon), "" },
            { Constantes.Tablas.Id(D.DocumentoPago.lote), "" }
        };
        #endregion

        #region campos select relaciones
        /// <summary>
        /// Relations read map. It holds the document id and its estado, plus the related document
        /// and the relation type. Callers can use it to see the state of each side without a second
        /// read. Since estado and id come from the documents table, the relations query must
        /// include that table.
        /// </summary>
        internal static readonly Dictionary<string, string> campos_select_relaciones = new Dictionary<string, string>
        {
            { Constantes.Tablas.Id(D.Documento.id), "" },
            { Constantes.Tablas.Id(D.Documento.estado), "" },
            { Constantes.Tablas.Id(D.DocumentoRelacion.documento_relacionado), "" },
            { Constantes.Tablas.Id(D.DocumentoRelacion.tipo_relacion), "" }
        };
        #endregion

        #region campos select trazabilidad
        /// <summary>
        /// Trazabilidad read map. It combines columns from documents, from payments (documento) and
        /// from traceability (articulo, cantidad, numero_serie). The query using it must reach all
        /// three sources, or the columns will not resolve. Each key must be unique. A repeated key
        /// throws while the class is being initialized, and then the whole DocumentoDAO type cannot
        /// be used.
        /// </summary>
        internal static readonly Dictionary<string, string> campos_select_trazabilidad = new Dictionary<string, string>
        {
            { Constantes.Tablas.Id(D.Documento.id), "" },
            { Constantes.Tablas.Id(D.Documento.tipo), "" },
            { Constantes.Tablas.Id(D.Documento.vendedor), "" },
            { Constantes.Tablas.Id(D.DocumentoPago.documento), "" },
            { Constantes.Tablas.Id(D.DocumentoTrazabilidad.articulo), "" },
            { Constantes.Tablas.Id(D.Documento.empresa), "" },
            { Constantes.Tablas.Id(D.Documento.cliente_direccion), "" },
            { Constantes.Tablas.Id(D.Documento.monto_neto), "" },
            { Constantes.Tablas.Id(D.Documento.cliente_nombre), "" },
            { Constantes.Tablas.Id(D.Documento.monto_no_gravado), "" },
            { Constantes.Tablas.Id(D.DocumentoTrazabilidad.cantidad), "" },
            { Constantes.Tablas.Id(D.Documento.rel_ct_factura), "" },
            { Constantes.Tablas.Id(D.Documento.rel_ct_orden_pago), "" },
            { Constantes.Tablas.Id(D.DocumentoTrazabilidad.numero_serie), "" }
        };
        #endregion

        #endregion
    }
}
