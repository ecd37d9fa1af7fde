/*
 * Reads and writes pedidos, their items and their linked documents by building dictionary-based
 * query descriptions that DAODB.ArmarQuery turns into queries and DAODB.sQuery runs. Most reads
 * and writes on the pedidos table add an id_empresa filter taken from
 * Configuracion.Parametros.Id_empresa, so one company's rows stay apart from another's. The two
 * private builders turn a Pedido or PedidoItem into column-to-value maps shared by the insert and
 * update methods. Read methods return the DataTable from the query result, and write methods
 * ignore it except for Insertar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using DeltaGestion.Objetos;
using Support;

namespace DeltaGestion.DAO
{
    /// <summary>
    /// Stateless data access for pedidos: every member is static and every call builds fresh
    /// dictionaries, except the shared column lists declared below.
    /// </summary>
    sealed class PedidosDAO
    {
        #region Parámetros

        /// <summary>
        /// Table names used by every query in this class; pedidos_items rows point back to a pedido
        /// through id_pedido, and pedidos_documentos links pedidos to documents.
        /// </summary>
        private static string tabla_defecto = "pedidos";
        private static string tabla_items = "pedidos_items";
        private static string tabla_documentos = "pedidos_documentos";

        // Columnas de pedidos
        public const string CAMPO_ID = "id", CAMPO_IDIMPORTACION = "id_importacion", CAMPO_ID_ENTIDAD = "id_entidad", CAMPO_FECHA = "fecha",
            CAMPO_IMPRESO = "impreso", CAMPO_ESTADO = "estado", CAMPO_CONSERVA_PRECIO_LISTA = "conserva_precio", CAMPO_CONSERVA_FACTOR_CAMBIO = "conserva_factor_cambio",
            CAMPO_ENTIDAD_RSOCIAL = "ent_rsocial", CAMPO_ENTIDAD_FANTASIA = "ent_fantasia";
        // Columnas de pedidos_items
        public const string CAMPO_ID_PEDIDO = "id_pedido", CAMPO_IDARTICULO = "id_articulo", CAMPO_CODIGO = "codigo", CAMPO_DETALLE = "descripcion",
            CAMPO_CANTIDAD = "cantidad", CAMPO_PRECIO_UNITARIO = "precio_unitario", CAMPO_ID_UNIDAD_MEDIDA = "unidad_medida", CAMPO_iva_porc = "iva",
            CAMPO_IMP_INTERNOS_NETO = "impuestos_internos_neto", CAMPO_IDMONEDA_FACTOR = "moneda_factor", CAMPO_ENTREGADO = "entregado";
        // Columnas de un resumen de items (el pedido sin sus items)
        public const string CAMPO_CODIGO_TOTAL = "codigo_total", CAMPO_SUM_cantidad = "sum_cantidad", CAMPO_total_neto = "total_neto",
            CAMPO_TOTAL_SIN_IVA = "total_sin_iva", CAMPO_CANT_PENDIENTE = "cant_pendiente";

        /// <summary>
        /// Columns read from pedidos by the select methods; each value is left empty.
        /// CargarPorNoEstado copies this map before adding to it, so the shared instance stays
        /// unchanged between calls.
        /// </summary>
        private static Dictionary<string, string> campos_select = new Dictionary<string, string> {
            { "id", string.Empty},
            { "id_empresa", string.Empty},
            { "id_importacion", string.Empty},
            { "id_entidad", string.Empty},
            { "fecha", string.Empty},
            { "impreso", string.Empty},
            { "estado", string.Empty},
            { "conserva_precio", string.Empty},
            { "conserva_factor_cambio", string.Empty }
        };

        /// <summary>
        /// Columns read from pedidos_items by CargarItemsPedido and ObtenerItemsPendientes.
        /// </summary>
        private static Dictionary<string, string> items_campos_select = new Dictionary<string, string> {
            { "id", string.Empty},
            { "id_pedido", string.Empty},
            { "id_articulo", string.Empty},
            { "codigo", string.Empty},
            { "descripcion", string.Empty},
            { "cantidad", string.Empty},
            { "precio_unitario", string.Empty},
            { "unidad_medida", string.Empty},
            { "iva", string.Empty},
            { "impuestos_internos_neto", string.Empty},
            { "moneda_factor", string.Empty},
            { "entregado", string.Empty}
        };

        /// <summary>
        /// Ordering used only by CargarPorEstado and CargarPorNoEstado: newest fecha first, then
        /// highest impreso.
        /// </summary>
        private static Dictionary<string, string> campos_order_by = new Dictionary<string, string>
        {
            { "fecha", "desc" },
            { "impreso", "desc" }
        };

        #endregion

        #region Interfaz externa

        /// <summary>
        /// Builds the column values written by Insertar, Actualizar and Eliminar. Optional columns
        /// stay as an empty string when they have no positive value. id_empresa always comes from
        /// the current configuration, not from the pedido.
        /// </summary>
        private static Dictionary<string, string> campos_update_insert(Pedido pedido)
        {
            string s_id_entidad = string.Empty;
            // Id_entidad wins over the Entidad object. For example, Id_entidad 0 with Entidad.Id 7
            // gives id_entidad from 7, while Id_entidad 3 gives 3 whatever Entidad holds. If
            // neither is positive, the value stays empty.
            if (pedido.Id_entidad > 0)
            {
                int aux = pedido.Id_entidad;
                // ToSQLValue takes its argument by ref, so each value is copied into a local first
                // rather than passing a property.
                s_id_entidad = DAODB.ToSQLValue(ref aux);
            }
            else if (pedido.Entidad != null)
            {
                if (pedido.Entidad.Id > 0)
                {
                    int aux = pedido.Entidad.Id;
                    s_id_entidad = DAODB.ToSQLValue(ref aux);

                }
            }

            // impreso 0 or less leaves the column empty instead of writing a number.
            string s_impreso = string.Empty;
            //Si impreso es 0 entonces no imprimio nunca
            if (pedido.Impreso > 0)
            {
                int aux = pedido.Impreso;
                s_impreso = DAODB.ToSQLValue(ref aux);
            }

            int id_empresa = Configuracion.Parametros.Id_empresa;
            DateTime fecha = pedido.Fecha;
            short estado = pedido.Estado;
            // Both conserva flags go through Convert.ToSByte, so they are written as small
            // integers through the sbyte overload of ToSQLValue.
            sbyte conserva_precio = Convert.ToSByte(pedido.Conserva_precio);
            sbyte conserva_factor_cambio = Convert.ToSByte(pedido.Conserva_factor_cambio);

            // id_importacion is put in as given, without ToSQLValue, unlike the other columns.
            return new Dictionary<string, string> 
            {
                {"id_empresa" , DAODB.ToSQLValue(ref id_empresa)},
                {"id_importacion" , pedido.Id_importacion},
                {"id_entidad" , s_id_entidad},
                {"fecha" , DAODB.ToSQLValue(ref fecha, DAODB.TDato.FechayHoraSQL)},
                {"impreso" , s_impreso},
                {"estado" , DAODB.ToSQLValue(ref estado)},
                {"conserva_precio" , DAODB.ToSQLValue(ref conserva_precio)},
                {"conserva_factor_cambio" , DAODB.ToSQLValue(ref conserva_factor_cambio)}
            };
        }

        /// <summary>
        /// Builds the column values for inserting or updating one pedidos_items row. id_articulo,
        /// unidad_medida, iva, impuestos_internos_neto and moneda_factor stay empty when they are
        /// zero, or null in the case of unit, while the other columns are always written.
        /// </summary>
        private static Dictionary<string, string> items_campos_update_insert(PedidoItem item)
        {
            string s_id_articulo = string.Empty;
            // An item with Id_articulo 0 or less is written with an empty id_articulo;
            // ObtenerItemsPendientes looks for these items.
            if (item.Id_articulo > 0)
            {
                int aux = item.Id_articulo;
                s_id_articulo = DAODB.ToSQLValue(ref aux);
            }

            string s_umedida = string.Empty;
            if (item.Unidad_medida != null)
            {
                if (item.Unidad_medida.Id > 0)
                {
                    short aux = item.Unidad_medida.Id;
                    s_umedida = DAODB.ToSQLValue(ref aux);

                }
            }

            string s_iva = string.Empty;
            // A zero IVA is written as an empty value, not as 0. The same zero test applies to
            // impuestos internos and moneda_factor below. Non-zero values are formatted as
            // decimals using ArmProvDAO.DecimalMoneda().
            if (item.IVA.CompareTo(decimal.Zero) != 0)
            {
                decimal aux = item.IVA;
                s_iva = DAODB.ToSQLValue(ref aux, DAODB.TDato.Decimal, ArmProvDAO.DecimalMoneda());
            }

            string s_impint = string.Empty;
            if (item.Impuestos_internos_neto.CompareTo(decimal.Zero) != 0)
            {
                decimal aux = item.Impuestos_internos_neto;
                s_impint = DAODB.ToSQLValue(ref aux, DAODB.TDato.Decimal, ArmProvDAO.DecimalMoneda());
            }

            string s_money = string.Empty;
            if (item.Moneda_factor.CompareTo(decimal.Zero) != 0)
            {
                decimal aux = item.Moneda_factor;
                s_money = DAODB.ToSQLValue(ref aux, DAODB.TDato.Decimal, ArmProvDAO.DecimalMoneda());
            }

            // Id_pedido must already be set on the item; AsociarItem sets it before calling this
            // builder.
            int id_pedido = item.Id_pedido;
            decimal cantidad = item.Cantidad;
            decimal precio_unitario = item.Precio_unitario;
            decimal entregado = item.Entregado;

            // precio_unitario uses the same decimal formatting as the tax columns, while cantidad
            // and entregado use the default decimal overload of ToSQLValue.
            return new Dictionary<string, string> 
            {
                {"id_pedido" , DAODB.ToSQLValue(ref id_pedido)},
                {"id_articulo" , s_id_articulo},
                {"codigo" , item.Codigo},
                {"descripcion" , item.Descripcion},
                {"cantidad" , DAODB.ToSQLValue(ref cantidad)},
                {"precio_unitario" , DAODB.ToSQLValue(ref precio_unitario, DAODB.TDato.Decimal, ArmProvDAO.DecimalMoneda())},
                {"unidad_medida" , s_umedida},
                {"iva" , s_iva},
                {"impuestos_internos_neto" , s_impint},
                {"moneda_factor" , s_money},
                {"entregado" , DAODB.ToSQLValue(ref entregado)}
            };
        }

        /// <summary>
        /// Selects the pedido with this id within the current company; an id from another company
        /// yields an empty table.
        /// </summary>
        public static DataTable CargarPorID(int id)
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            Dictionary<string, string> campos_valores = new Dictionary<string, string>
            {
                {"id_empresa" ,
                            DAODB.ToSQLValue(ref id_empresa)},
                {"id",  DAODB.ToSQLValue(ref id)}
            };

            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Select,
                tabla_defecto, campos_select, campos_valores)).Tabla;
        }


        /// <summary>
        /// Filters on id_importacion exactly as given, without passing it through ToSQLValue.
        /// </summary>
        public static DataTable CargarPorIDImportacion(string id_importacion)
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            Dictionary<string, string> campos_valores = new Dictionary<string, string>
            {
                {
                    "id_empresa" ,
                    DAODB.ToSQLValue(ref id_empresa)
                },
                { "id_importacion",  id_importacion }
            };

            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Select,
                tabla_defecto, campos_select, campos_valores)).Tabla;
        }

        /// <summary>
        /// Returns every pedido of the current company for one entity id.
        /// </summary>
        public static DataTable CargarPorIDEntidad(int id)
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            Dictionary<string, string> campos_valores = new Dictionary<string, string>
            {
                {
                "id_empresa" ,
                    DAODB.ToSQLValue(ref id_empresa)},
                {"id_entidad",  DAODB.ToSQLValue(ref id)}
            };

            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Select,
                tabla_defecto, campos_select, campos_valores)).Tabla;
        }

        /// <summary>
        /// Selects pedidos of the current company whose impreso equals the given number.
        /// </summary>
        public static DataTable CargarPorImpreso(int impreso)
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            Dictionary<string, string> campos_valores = new Dictionary<string, string>
            {
                {
                    "id_empresa" ,
                    DAODB.ToSQLValue(ref id_empresa)
                },
                { "impreso",  DAODB.ToSQLValue(ref impreso) }
            };

            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Select,
                tabla_defecto, campos_select, campos_valores)).Tabla;
        }

        /// <summary>
        /// Same filter pattern as the other loaders, plus the shared ordering by fecha and impreso
        /// descending.
        /// </summary>
        public static DataTable CargarPorEstado(short estado)
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            Dictionary<string, string> campos_valores = new Dictionary<string, string>
            {
                {
                    "id_empresa" ,
                    DAODB.ToSQLValue(ref id_empresa)
                },
                { "estado",  DAODB.ToSQLValue(ref estado) }
            };

            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Select,
                tabla_defecto, campos_select, campos_valores, campos_order_by)).Tabla;
        }

        /// <summary>
        /// Loads the current company's pedidos whose estado differs from the given one, joined to
        /// the entity table and sorted like CargarPorEstado. ids_omitidos can exclude specific ids.
        /// A null list and an empty list behave the same.
        /// </summary>
        public static DataTable CargarPorNoEstado(
            short estado,
            List<int> ids_omitidos = null)
        {

            // Works on a copy because an extra column is added; adding to the static map would
            // make the next call's Add throw on the repeated key.
            Dictionary<string, string> campos =
                new Dictionary<string, string>(campos_select);

            campos.Add("tienemos.campomos", ParametrosDB.InsertarValores);

            // Each join entry maps a table name to a list whose first dictionary holds the columns
            // to read and whose second holds the join pairs, here pedidos.id_entidad with the
            // joined id.
            Dictionary<string, List<Dictionary<string, string>>> joins =
                new Dictionary<string, List<Dictionary<string, string>>>();

            List<Dictionary<string, string>> join_tabla =
                new List<Dictionary<string, string>>();

            Dictionary<string, string> columnas_join =
                new Dictionary<string, string>();
            columnas_join.Add(ResourceStrings.GetString(495921), ParametrosDB.InsertarValores);
            join_tabla.Add(columnas_join);

            Dictionary<string, string> condicion_join =
                new Dictionary<string, string>();

            condicion_join.Add("id_entidad", "id");
            join_tabla.Add(condicion_join);

            joins.Add(ResourceStrings.GetString(488884), join_tabla);

            int id_empresa = Configuracion.Parametros.Id_empresa;
            Dictionary<string, string> condiciones
                = new Dictionary<string, string>();
            condiciones.Add("id_empresa",
                DAODB.ToSQLValue(ref id_empresa));
            // The condition text is built into the dictionary key, with
            // ParametrosDB.InsertarValores as the value, instead of a column-value pair.
            condiciones.Add(ResourceStrings.GetString(34764) + tabla_defecto +
                ResourceStrings.GetString(496036) + DAODB.ToSQLValue(ref estado), ParametrosDB.InsertarValores);

            //Si hay ids omitidos excluirlos
            if (ids_omitidos != null)
            {
                if (ids_omitidos.Count > 0)
                {
                    // Each omitted id adds its own text condition. Because the key contains the
                    // id, a duplicate id in the list produces the same key twice and
                    // Dictionary.Add throws ArgumentException.
                    foreach (int id_omitido in ids_omitidos)
                    {
                        int aux = id_omitido;
                        condiciones.Add(ResourceStrings.GetString(34764) + tabla_defecto +
                            ResourceStrings.GetString(496065) + DAODB.ToSQLValue(ref aux), ParametrosDB.InsertarValores);
                    }
                }
            }

            // The empty Point is passed in the same position where CargarUltimoInsertado and
            // ObtenerUltimoImpreso pass values from IntConstants.
            return DAODB.sQuery(
                DAODB.ArmarQuery(DAODB.TipoQuery.Select, 
                    tabla_defecto, campos, condiciones, campos_order_by, 
                    new Point(), joins)).Tabla;
        }



        /// <summary>
        /// Flexible search over the current company's pedidos, joined with entity data, their items
        /// and the items' articles. Each optional parameter adds a filter only when set. With all
        /// defaults, it returns every pedido of the company with those joins and no ordering.
        /// </summary>
        public static DataTable CargarTodos(
            int id_entidad = -1,
            short estado = -1,
            DateTime? FDesde = null,
            DateTime? FHasta = null)
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            Dictionary<string, string> campos_valores
                = new Dictionary<string, string>
                {
                        {
                            "id_empresa" ,
                                DAODB.ToSQLValue(ref id_empresa)
                        }
                };

            //Filtrado 
            if (id_entidad > 0)
            {
                campos_valores.Add("id_entidad", 
                        DAODB.ToSQLValue(ref id_entidad));
            }

            // estado -1 means no filter, so estado 0 is still filtered on.
            if (estado > -1)
            {
                campos_valores.Add(
                            "estado",
                            DAODB.ToSQLValue(ref estado)
                        );
            }

            // Dates pick one of three text conditions: both bounds, only FDesde or only FHasta.
            // Each bound is formatted with FechayHoraSQL, and when both are null no date condition
            // is added. For example, FDesde set and FHasta null takes the second branch.
            if (FDesde !=null && FHasta != null)
            {
                DateTime desde = FDesde.Value;
                DateTime hasta = FHasta.Value;
                campos_valores.Add(
                    ResourceStrings.GetString(488757) +
                    DAODB.ToSQLValue(
                        ref desde, 
                        DAODB.TDato.FechayHoraSQL) + ResourceStrings.GetString(488792) + 
                    DAODB.ToSQLValue(
                        ref hasta, 
                        DAODB.TDato.FechayHoraSQL) + " ",
                    ParametrosDB.InsertarValores
                );

            }
            else if (FDesde != null && !(FHasta != null))
            {
                DateTime desde = FDesde.Value;
                campos_valores.Add(
                    ResourceStrings.GetString(488807) + DAODB.ToSQLValue(
                                    ref desde, 
                                    DAODB.TDato.FechayHoraSQL) + " ", ParametrosDB.InsertarValores);
            }
            else if (!(FDesde!=null) && FHasta != null)
            {
                DateTime hasta = FHasta.Value;
                campos_valores.Add(
                    ResourceStrings.GetString(488832) + DAODB.ToSQLValue(
                                    ref hasta,
                                    DAODB.TDato.FechayHoraSQL) + " ", ParametrosDB.InsertarValores);
            }

            Dictionary<string, List<Dictionary<string, string>>> joins
                        = new Dictionary<string, List<Dictionary<string, string>>>();

            List<Dictionary<string, string>> join_entidad
                        = new List<Dictionary<string, string>>();

            Dictionary<string, string> columnas_entidad
                = new Dictionary<string, string>();
            columnas_entidad.Add(ResourceStrings.GetString(63735), ResourceStrings.GetString(113135));
            columnas_entidad.Add(ResourceStrings.GetString(113160), ResourceStrings.GetString(113160));
            join_entidad.Add(columnas_entidad);

            Dictionary<string, string> condicion_entidad
                = new Dictionary<string, string>();
            condicion_entidad.Add("id_entidad", "id");
            join_entidad.Add(condicion_entidad);

            // Entity join: pedidos.id_entidad with the joined table's id, reading the two columns
            // listed above.
            joins.Add(ResourceStrings.GetString(488884), join_entidad);

            List<Dictionary<string, string>> join_items
                        = new List<Dictionary<string, string>>();

            Dictionary<string, string> columnas_items
                = new Dictionary<string, string>();
            columnas_items.Add("codigo", "codigo");
            columnas_items.Add("cantidad", "cantidad");
            columnas_items.Add("precio_unitario", "precio_unitario");
            columnas_items.Add("iva", "iva");
            columnas_items.Add("entregado", "entregado");
            join_items.Add(columnas_items);

            Dictionary<string, string> condicion_items
                = new Dictionary<string, string>();
            // Items join pairs pedidos.id with pedidos_items.id_pedido and reads the item's
            // codigo, cantidad, precio_unitario, iva and entregado.
            condicion_items.Add("id", "id_pedido");
            join_items.Add(condicion_items);

            joins.Add("pedidos_items", join_items);

            List<Dictionary<string, string>> join_articulo
                        = new List<Dictionary<string, string>>();

            Dictionary<string, string> columnas_articulo
                = new Dictionary<string, string>();
            columnas_articulo.Add(ResourceStrings.GetString(97419), "descripcion");
            columnas_articulo.Add(ResourceStrings.GetString(96471), ResourceStrings.GetString(121010));
            join_articulo.Add(columnas_articulo);

            Dictionary<string, string> condicion_articulo
                = new Dictionary<string, string>();
            condicion_articulo.Add("codigo", ResourceStrings.GetString(97406));
            join_articulo.Add(condicion_articulo);

            // The article join has a third dictionary naming pedidos_items, so its codigo pair
            // refers to the items table rather than to pedidos. This is why the items join must be
            // added before it.
            Dictionary<string, string> tabla_condicion_articulo
                = new Dictionary<string, string>();
            tabla_condicion_articulo.Add("pedidos_items", string.Empty);
            join_articulo.Add(tabla_condicion_articulo);

            joins.Add(ResourceStrings.GetString(480361), join_articulo);

            return DAODB.sQuery(
                    DAODB.ArmarQuery(DAODB.TipoQuery.Select,
                tabla_defecto, campos_select, campos_valores, null,
                new Point(), joins)).Tabla;
        }



        /// <summary>
        /// Selects from the current company's pedidos, passing a dictionary keyed on id in the
        /// ordering position, together with a Point built from IntConstants values.
        /// </summary>
        public static DataTable CargarUltimoInsertado()
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            Dictionary<string, string> campos_valores = new Dictionary<string, string>
            {
                {
                    "id_empresa" ,
                    DAODB.ToSQLValue(ref id_empresa)
                }
            };

            Dictionary<string, string> condiciones =
                new Dictionary<string, string>();
            condiciones.Add("id", ResourceStrings.GetString(480932));

            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Select,
                tabla_defecto, campos_select, campos_valores, condiciones,
                new Point(IntConstants.Get(297716), IntConstants.Get(297720)))).Tabla;
        }

        /// <summary>
        /// Inserts the pedido built by campos_update_insert and returns the query result's
        /// Registro() converted to int.
        /// </summary>
        public static int Insertar(Pedido pedido)
        {
            return Convert.ToInt32(DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Insert,
                tabla_defecto, campos_update_insert(pedido))).Registro());
        }

        /// <summary>
        /// Sets item.Id_pedido before building the columns, because items_campos_update_insert
        /// reads it; the caller's item object is changed as a side effect.
        /// </summary>
        public static void AsociarItem(int id_pedido, PedidoItem item)
        {
            item.Id_pedido = id_pedido;
            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Insert,
                tabla_items, items_campos_update_insert(item)));
        }


        /// <summary>
        /// Loads the rows of pedidos_items for pedido.Id, with article, unit-of-measure and
        /// unit-relation data joined in. Unlike the pedidos loaders, it filters only on id_pedido,
        /// not on id_empresa.
        /// </summary>
        public static DataTable CargarItemsPedido(Pedido pedido)
        {

            Dictionary<string, List<Dictionary<string, string>>> joins =
                    new Dictionary<string, List<Dictionary<string, string>>>();

            List<Dictionary<string, string>> join_articulo =
                new List<Dictionary<string, string>>();

            Dictionary<string, string> columnas_articulo =
                new Dictionary<string, string>();
            columnas_articulo.Add(ResourceStrings.GetString(97419), ResourceStrings.GetString(496119));
            join_articulo.Add(columnas_articulo);

            Dictionary<string, string> condicion_articulo =
                new Dictionary<string, string>();
            // Article join pairs the item's id_articulo with the article's id.
            condicion_articulo.Add("id_articulo", "id");
            join_articulo.Add(condicion_articulo);

            joins.Add(ResourceStrings.GetString(480361), join_articulo);

            List<Dictionary<string, string>> join_unidad_medida =
                new List<Dictionary<string, string>>();

            Dictionary<string, string> columnas_unidad_medida =
                new Dictionary<string, string>();
            columnas_unidad_medida.Add(ResourceStrings.GetString(63280), ResourceStrings.GetString(98083));
            columnas_unidad_medida.Add(ResourceStrings.GetString(97406), ResourceStrings.GetString(121175));
            join_unidad_medida.Add(columnas_unidad_medida);

            Dictionary<string, string> condicion_unidad_medida =
                new Dictionary<string, string>();
            // Unit join pairs the item's unidad_medida column with the unit's id.
            condicion_unidad_medida.Add("unidad_medida", "id");
            join_unidad_medida.Add(condicion_unidad_medida);

            joins.Add(ResourceStrings.GetString(496136), join_unidad_medida);

            List<Dictionary<string, string>> join_relacion_unidad =
                new List<Dictionary<string, string>>();

            Dictionary<string, string> columnas_relacion_unidad =
                new Dictionary<string, string>();
            columnas_relacion_unidad.Add("id", ResourceStrings.GetString(121120));
            columnas_relacion_unidad.Add(ResourceStrings.GetString(98110), ResourceStrings.GetString(121216));
            columnas_relacion_unidad.Add(ResourceStrings.GetString(98540), ResourceStrings.GetString(121267));
            columnas_relacion_unidad.Add(ResourceStrings.GetString(98559), ResourceStrings.GetString(121324));
            join_relacion_unidad.Add(columnas_relacion_unidad);

            Dictionary<string, string> condicion_relacion_unidad =
                new Dictionary<string, string>();
            // The relation join matches on both unidad_medida and id_articulo, so it picks the row
            // for that article and unit pair.
            condicion_relacion_unidad.Add("unidad_medida", "unidad_medida");
            condicion_relacion_unidad.Add("id_articulo", "id_articulo");
            join_relacion_unidad.Add(condicion_relacion_unidad);

            joins.Add(ResourceStrings.GetString(482135), join_relacion_unidad);

            Dictionary<string, string> condiciones
                = new Dictionary<string, string>();
            int aux = pedido.Id;
            condiciones.Add("id_pedido",
                DAODB.ToSQLValue(ref aux));

            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Select,
                tabla_items, items_campos_select, condiciones,
                null, new Point(), joins)).Tabla;
        }


        /// <summary>
        /// Rewrites every column of one item row. The update applies only where both id and
        /// id_pedido match, so the item must carry both its own id and its parent's id.
        /// </summary>
        public static void ActualizarItemPedido(PedidoItem item_pedido)
        {

            Dictionary<string, string> condiciones
                = new Dictionary<string, string>();
            int aux = item_pedido.Id;
            condiciones.Add("id",
                DAODB.ToSQLValue(ref aux));

            aux = item_pedido.Id_pedido;
            condiciones.Add("id_pedido",
                DAODB.ToSQLValue(ref aux));

            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Update,
                tabla_items, items_campos_update_insert(item_pedido),
                condiciones));
        }

        /// <summary>
        /// Counts items of a pedido by loading them and taking Rows.Count; it returns a count, not
        /// the rows.
        /// </summary>
        public static int ObtenerItemsPendientes(int id_pedido)
        {
            Dictionary<string, string> condiciones =
                new Dictionary<string, string>();
            condiciones.Add("id_pedido", 
                DAODB.ToSQLValue(ref id_pedido));

            //Los que están pendientes de asociar artículos
            condiciones.Add("pi.id_articulo", ParametrosDB.InsertarValores);

            // Convert.ToInt32 takes Rows.Count, which is already an int, so a pedido with no
            // matching items returns 0.
            return Convert.ToInt32(
                        DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Select,
                                tabla_items, items_campos_select, condiciones)).Tabla.Rows.Count);
        }


        /// <summary>
        /// Rewrites all columns from campos_update_insert on the row matching pedido.Id within the
        /// current company.
        /// </summary>
        public static void Actualizar(Pedido pedido)
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            int id = pedido.Id;
            Dictionary<string, string> campos_valores
                = new Dictionary<string, string>
                {
                        {
                            "id_empresa" ,
                                DAODB.ToSQLValue(ref id_empresa)
                        },
                        {
                            "id",
                            DAODB.ToSQLValue(ref id)
                        }
                };

            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Update,
                tabla_defecto, campos_update_insert(pedido), campos_valores));
        }

        /// <summary>
        /// Changes only the estado column, leaving the other pedido columns as stored, within the
        /// current company.
        /// </summary>
        public static void EstablecerEstado(int id_pedido, short estado)
        {
            Dictionary<string, string> campos_valores
                 = new Dictionary<string, string>();
            campos_valores.Add("estado", DAODB.ToSQLValue(ref estado));

            int id_empresa = Configuracion.Parametros.Id_empresa;
            Dictionary<string, string> condiciones
                = new Dictionary<string, string>
                {
                        {
                            "id_empresa" ,
                                DAODB.ToSQLValue(ref id_empresa)
                        },
                        {
                            "id",
                            DAODB.ToSQLValue(ref id_pedido)
                        }
                };

            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Update,
                tabla_defecto, campos_valores, condiciones));
        }

        /// <summary>
        /// Runs two queries in sequence. First it rewrites the pedido row with its current values
        /// from campos_update_insert, scoped to company and id. Then it deletes every pedidos_items
        /// row whose id_pedido equals pedido.Id.
        /// </summary>
        public static void Eliminar(Pedido pedido)
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            int id = pedido.Id;
            Dictionary<string, string> campos_valores
                = new Dictionary<string, string>
                {
                        {
                            "id_empresa" ,
                                DAODB.ToSQLValue(ref id_empresa)
                        },
                        {
                            "id",
                            DAODB.ToSQLValue(ref id)
                        }
                };

            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Update,
                tabla_defecto, campos_update_insert(pedido), campos_valores));

            id = pedido.Id;
            // The delete filters items only by id_pedido, with no id_empresa condition.
            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Delete,
                tabla_items, null, new Dictionary<string, string>
                {
                    {"id_pedido", DAODB.ToSQLValue(ref id)}
                }));
        }

        /// <summary>
        /// Inserts one link row into pedidos_documentos; nothing here checks whether the same pair
        /// already exists.
        /// </summary>
        public static void AsociarDocumento(Pedido pedido, Documento documento)
        {
            int id_pedido = pedido.Id;
            int id_documento = documento.Id;
            Dictionary<string, string> campos = new Dictionary<string, string>
            {
                {"id_pedido", DAODB.ToSQLValue(ref id_pedido)},
                {"id_documento", DAODB.ToSQLValue(ref id_documento) }
            };

            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Insert,
                    tabla_documentos, campos));
        }

        /// <summary>
        /// Same link insert as the overload above, for callers that have only the pedido id.
        /// </summary>
        public static void AsociarDocumento(int id_pedido, Documento documento)
        {
            int id_documento = documento.Id;
            Dictionary<string, string> campos = new Dictionary<string, string>
            {
                {"id_pedido", DAODB.ToSQLValue(ref id_pedido)},
                {"id_documento", DAODB.ToSQLValue(ref id_documento) }
            };

            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Insert,
                    tabla_documentos, campos));
        }

        /// <summary>
        /// Reads only the impreso column of the current company's pedidos, ordered by impreso using
        /// a direction taken from ResourceStrings, with a Point built from IntConstants values.
        /// </summary>
        public static DataTable ObtenerUltimoImpreso() 
        {

            Dictionary<string, string> campos = new Dictionary<string, string>();

            campos.Add("impreso", string.Empty);

            int id_empresa = Configuracion.Parametros.Id_empresa;
            Dictionary<string, string> condiciones = new Dictionary<string, string>
                {
                        {
                            "id_empresa" ,
                                DAODB.ToSQLValue(ref id_empresa)
                        }
                };

            Dictionary<string, string> orden = new Dictionary<string, string>();
            orden.Add("impreso", ResourceStrings.GetString(480932));

            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Select,
                    tabla_defecto, campos, condiciones, orden,
                    new Point(IntConstants.Get(298260), IntConstants.Get(298264)))).Tabla;

        }



        #endregion
    }
}
