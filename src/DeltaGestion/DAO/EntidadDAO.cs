/*
 * Reads and writes rows of the entidades table, mostly scoped to the company in
 * Configuracion.Parametros.Id_empresa. Most methods build dictionaries of filters, column values,
 * orderings and joins, pass them to DAODB.ArmarQuery, then run the result with DAODB.sQuery; a few
 * pass hand-written SQL strings straight to sQuery. Read methods return DAODB's Tabla and select
 * the columns listed in campos_select. Insertar and Actualizar both take their column values from
 * campos_update_insert, so any column added there reaches both statements. When a whole SQL
 * condition is the dictionary key, the value is Gestion.Utiles.INSERTAR_VALORES, and user text
 * spliced into such conditions goes through EscaparTexto first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using DeltaGestion.Objetos;

namespace DeltaGestion.DAO
{
    /// <summary>
    /// Stateless static class: every member is static and nothing is cached between calls, so each
    /// call builds a fresh query and reads the company id again from configuration.
    /// </summary>
    internal sealed class EntidadDAO
    {

        /// <summary>
        /// Used by name in most queries here, but CargarEntidadesConMovimientosNoAsociados and the
        /// list overload of ActualizarUltimaSincAPI write "entidades" literally, so changing this
        /// value does not change those two queries.
        /// </summary>
        public static string tabla_defecto = "entidades";

        /// <summary>
        /// Column list for every SELECT built by ArmarQuery in this class; only the keys name
        /// columns, and each value is left empty. Adding a column here adds it to every read
        /// result.
        /// </summary>
        private static Dictionary<string, string> campos_select = new Dictionary<string, string>()
        {
            {"Id", string.Empty},
            {"Id_empresa", string.Empty},
            {"Codigo", string.Empty},
            {"Cuit", string.Empty},
            {"Tipo_inscripcion", string.Empty},
            {"Rsocial", string.Empty},
            {"Fantasia", string.Empty},
            {"Domicilio", string.Empty},
            {"Cod_post", string.Empty},
            {"Localidad", string.Empty},
            {"Zona", string.Empty},
            {"Id_provincia", string.Empty},
            {"Id_pais", string.Empty},
            {"Email", string.Empty},
            {"Id_representante", string.Empty},
            {"Fecha_ingreso", string.Empty},
            {"Id_condicion_venta", string.Empty},
            {"Id_lista_precio", string.Empty},
            {"Descuento", string.Empty},
            {"Saldo", string.Empty},
            {"Facturacion_recurrentes_automatica", string.Empty},
            {"Uif_ingresos_declarados", string.Empty},
            {"Uif_datos", string.Empty},
            {"Uif_datos_recolectados", string.Empty},
            {"Activo", string.Empty},
            {"Observaciones", string.Empty},
            {"Excluir_listado_deuda_pendiente", string.Empty},
            {"Factor_cambio", string.Empty},
            {"Excluir_retencion_ganancias", string.Empty},
            {"Excluir_retencion_ganancias_hasta", string.Empty},
            {"Excluir_percepcion_iva", string.Empty},
            {"Excluir_percepcion_iva_hasta", string.Empty},
            {"Eliminado", string.Empty},
            {"Fecha_insercion", string.Empty},
            {"Fecha_ultima_sinc_API", string.Empty},
            {"Sinc_API", string.Empty},
        };

        /// <summary>
        /// Prepares text to sit inside a single-quoted SQL literal. It doubles each backslash first
        /// and each single quote second, so a'b\c becomes a''b\\c. A null input is returned as null
        /// rather than turned into an empty string.
        /// </summary>
        private static string EscaparTexto(string valor)
        {
            if (valor == null)
            {
                return null;
            }
            // Backslashes are doubled before quotes. Reversing the order would not add extra
            // backslashes here, because the quote step adds none, but keeping this order keeps the
            // two replacements independent of each other.
            return valor.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Turns an Entidad into column name to string value pairs for INSERT and UPDATE. Numbers,
        /// dates and flags become strings here, and unset references become empty strings. The
        /// conversion helpers take their argument by ref, which a property cannot be passed as, so
        /// each value is first copied into a local.
        /// </summary>
        private static Dictionary<string, string> campos_update_insert(Entidad entidad)
        {
            // Armamos el CUIT que hay que guardar en BD.
            string s_cuit = string.Empty;
            // A CUIT of zero or less counts as missing and is stored as an empty string. Otherwise
            // it is formatted with the same CuitToNString that CargarPorCUIT uses, so lookups
            // match the stored text.
            if (entidad.Cuit > 0)
            {
                long cuit = entidad.Cuit;
                s_cuit = Gestion.Utiles.CuitToNString(ref cuit);
            }

            string id_prov = string.Empty;
            if (entidad.Provincia != null)
            {
                short i = entidad.Provincia.Id;
                id_prov = Gestion.Conversiones.Numero.ToNString(ref i);
            }
            string id_pais = string.Empty;
            if (entidad.Pais != null)
            {
                sbyte i = entidad.Pais.Id;
                id_pais = Gestion.Conversiones.Numero.ToNString(ref i);
            }
            string id_representante = string.Empty;
            if (entidad.Representante != null)
            {
                short i = entidad.Representante.Id;
                id_representante = Gestion.Conversiones.Numero.ToNString(ref i);
            }
            // Fecha_ingreso falls back to Configuracion.FechaActual, formatted with "s". The
            // entity's own date replaces it only when it is later than DateTime.MinValue, so an
            // unset date never reaches the database.
            string fecha_ingreso = Gestion.Conversiones.Fecha.ToNString(ref Configuracion.FechaActual, "s");
            if (entidad.Fecha_ingreso > DateTime.MinValue)
            {
                DateTime fi = entidad.Fecha_ingreso;
                fecha_ingreso = Gestion.Conversiones.Fecha.ToNString(ref fi, "s");
            }
            string id_cond_venta = string.Empty;
            if (entidad.Condicion_venta != null)
            {
                short i = entidad.Condicion_venta.Id;
                id_cond_venta = Gestion.Conversiones.Numero.ToNString(ref i);
            }
            string id_lp = string.Empty;
            if (entidad.Lista_precio != null)
            {
                int i = entidad.Lista_precio.Id;
                id_lp = Gestion.Conversiones.Numero.ToNString(ref i);
            }
            // Each boolean flag is stored as the text "0" or "1". The same encoding appears in the
            // read filters, for example Activo = "1" and Excluir_listado_deuda_pendiente = '0'.
            string facturacion_recurrentes_automatica = "0";
            if (entidad.Facturacion_recurrentes_automatica)
            {
                facturacion_recurrentes_automatica = "1";
            }
            string activo = "0";
            if (entidad.Activo)
            {
                activo = "1";
            }
            string er = "0";
            if (entidad.ExclusionRetGanancias)
            {
                er = "1";
            }
            // The two exclusion end dates stay empty when unset, and the column is then left out
            // of the map. On an update this keeps whatever date the row already has instead of
            // overwriting it.
            string erh = string.Empty;
            if (entidad.ExclusionRetGanancias_Hasta > DateTime.MinValue)
            {
                DateTime hasta = entidad.ExclusionRetGanancias_Hasta;
                erh = Gestion.Conversiones.Fecha.ToNString(ref hasta, "s");
            }
            string epi = "0";
            if (entidad.ExclusionPercepIVA)
            {
                epi = "1";
            }
            string epih = string.Empty;
            if (entidad.ExclusionPercepIVA_Hasta > DateTime.MinValue)
            {
                DateTime hasta = entidad.ExclusionPercepIVA_Hasta;
                epih = Gestion.Conversiones.Fecha.ToNString(ref hasta, "s");
            }
            string elpd = "0";
            if (entidad.Excluir_listado_deuda_pendiente)
            {
                elpd = "1";
            }
            string uif_dr = "0";
            if (entidad.Uif_datos_recolectados)
            {
                uif_dr = "1";
            }

            // The company id always comes from configuration, not from the entity, so every insert
            // and update writes the current company.
            int id_empresa = Configuracion.Parametros.Id_empresa;
            sbyte tipo_inscripcion = entidad.Tipo_inscripcion;
            decimal descuento = entidad.Descuento;
            decimal saldo = entidad.Saldo;
            decimal uif_ingresos_declarados = entidad.Uif_ingresos_declarados;
            decimal factor_cambio = entidad.Factor_cambio;

            Dictionary<string, string> campos_u_i = new Dictionary<string, string>();
            campos_u_i.Add("Id_empresa", Gestion.Conversiones.Numero.ToNString(ref id_empresa));
            campos_u_i.Add("Codigo", entidad.Codigo);
            campos_u_i.Add("Cuit", s_cuit);
            campos_u_i.Add("Tipo_inscripcion", Gestion.Conversiones.Numero.ToNString(ref tipo_inscripcion));
            campos_u_i.Add("Rsocial", entidad.Rsocial);
            campos_u_i.Add("Fantasia", entidad.Fantasia);
            campos_u_i.Add("Domicilio", entidad.Domicilio);
            campos_u_i.Add("Cod_post", entidad.Cod_post);
            campos_u_i.Add("Localidad", entidad.Localidad);
            campos_u_i.Add("Zona", entidad.Zona);
            campos_u_i.Add("Id_provincia", id_prov);
            campos_u_i.Add("Id_pais", id_pais);
            campos_u_i.Add("Email", entidad.Email);
            campos_u_i.Add("Id_representante", id_representante);
            campos_u_i.Add("Fecha_ingreso", fecha_ingreso);
            campos_u_i.Add("Id_condicion_venta", id_cond_venta);
            campos_u_i.Add("Id_lista_precio", id_lp);
            // Decimals use the "n" format with Formatos_numericos_DB. The same formatting is
            // applied to the saldo thresholds in CargarSaldoMayorQue and CargarSaldoDistintoQue,
            // so stored and compared values share one textual form.
            campos_u_i.Add("Descuento", Gestion.Conversiones.Numero.ToNString(ref descuento, "n", Gestion.Utiles.Formatos_numericos_DB));
            campos_u_i.Add("Saldo", Gestion.Conversiones.Numero.ToNString(ref saldo, "n", Gestion.Utiles.Formatos_numericos_DB));
            campos_u_i.Add("Facturacion_recurrentes_automatica", facturacion_recurrentes_automatica);
            campos_u_i.Add("Activo", activo);
            campos_u_i.Add("Excluir_retencion_ganancias", er);
            if (!string.IsNullOrEmpty(erh))
            {
                campos_u_i.Add("Excluir_retencion_ganancias_hasta", erh);
            }
            campos_u_i.Add("Excluir_percepcion_iva", epi);
            if (!string.IsNullOrEmpty(epih))
            {
                campos_u_i.Add("Excluir_percepcion_iva_hasta", epih);
            }
            campos_u_i.Add("Uif_ingresos_declarados", Gestion.Conversiones.Numero.ToNString(ref uif_ingresos_declarados, "n", Gestion.Utiles.Formatos_numericos_DB));
            campos_u_i.Add("Uif_datos", entidad.Uif_datos);
            campos_u_i.Add("Uif_datos_recolectados", uif_dr);
            campos_u_i.Add("Observaciones", entidad.Observaciones);
            campos_u_i.Add("Excluir_listado_deuda_pendiente", elpd);
            campos_u_i.Add("Factor_cambio", Gestion.Conversiones.Numero.ToNString(ref factor_cambio, "n", Gestion.Utiles.Formatos_numericos_DB));
            // Every insert and every Actualizar writes eliminado as 0, so updating a row that
            // Eliminar had flagged brings it back as not deleted.
            campos_u_i.Add("eliminado", "0");
            // The key carries the whole NOW() assignment and the value is the INSERTAR_VALORES
            // marker, so the modification time comes from the database clock rather than from
            // Configuracion.FechaActual.
            campos_u_i.Add("Fecha_ultima_modificacion = NOW()", Gestion.Utiles.INSERTAR_VALORES);

            return campos_u_i;
        }

        /// <summary>
        /// Returns every row of the current company. There is no Eliminado condition, so rows
        /// flagged by Eliminar are included.
        /// </summary>
        public static DataTable CargarTodos()
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            Dictionary<string, string> filtros = new Dictionary<string, string>()
            {
                {"Id_empresa", Gestion.Conversiones.Numero.ToNString(ref id_empresa)}
            };
            DAODB db = DAODB.sQuery(DAODB.ArmarQuery(
                DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, filtros));
            return db.Tabla;
        }

        /// <summary>
        /// Builds an INNER query against the period balance table instead of this class's own
        /// table. whereInners names eliminado with an empty value, and the Id field of that DAO is
        /// added as a condition key with the INSERTAR_VALORES marker. Rows come back ordered by Id
        /// ascending.
        /// </summary>
        public static DataTable CargarConMovimientoCuentaCorriente()
        {
            Dictionary<string, string> whereInners = new Dictionary<string, string>();
            whereInners.Add("eliminado", string.Empty);
            Dictionary<string, string> orderBys = new Dictionary<string, string>();
            int id_empresa = Configuracion.Parametros.Id_empresa;
            Dictionary<string, string> filtros = new Dictionary<string, string>()
            {
                {"Id_empresa", Gestion.Conversiones.Numero.ToNString(ref id_empresa)}
            };
            filtros.Add(Entidad_saldos_por_periodoDAO.Campos.Id.Nombre(), Gestion.Utiles.INSERTAR_VALORES);
            orderBys.Add("Id", "ASC");
            DAODB db = DAODB.sQuery(DAODB.ArmarQuery(
                DAODB.TipoQuery.INNER,
                Entidad_saldos_por_periodoDAO.tabla_defecto,
                whereInners,
                filtros,
                orderBys));
            return db.Tabla;
        }

        /// <summary>
        /// Anti-join: the left join keeps every matching entity, and "movimientos.Id is null" keeps
        /// only those with no joined movement. The result is entities with a non-zero Saldo, not
        /// flagged as deleted, that have no non-deleted movement.
        /// </summary>
        public static DataTable CargarEntidadesConMovimientosNoAsociados()
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            string sql =
                "select * " +
                "from entidades " +
                "left join movimientos on entidades.Id = movimientos.Id_entidad and movimientos.eliminado = '0' " +
                "where entidades.Id_empresa = '" + Gestion.Conversiones.Numero.ToNString(ref id_empresa) + "' and " +
                "entidades.Saldo <> '0' and " +
                "entidades.eliminado = '0' and " +
                "movimientos.Id is null";
            // select * returns the columns of both tables, so the result does not have the
            // campos_select shape that the other loaders return.
            DAODB db = DAODB.sQuery(sql);
            return db.Tabla;
        }

        /// <summary>
        /// Exact match on Codigo within the company; the code is passed as a filter value and does
        /// not go through EscaparTexto.
        /// </summary>
        public static DataTable CargarPorCodigo(string codigo)
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            Dictionary<string, string> filtros = new Dictionary<string, string>()
            {
                {"Id_empresa", Gestion.Conversiones.Numero.ToNString(ref id_empresa)}
            };
            filtros.Add("Codigo", codigo);
            DAODB db = DAODB.sQuery(DAODB.ArmarQuery(
                DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, filtros));
            return db.Tabla;
        }

        /// <summary>
        /// The CUIT is formatted with CuitToNString, the same way campos_update_insert stores it,
        /// so the equality filter compares like with like.
        /// </summary>
        public static DataTable CargarPorCUIT(long cuit)
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            Dictionary<string, string> filtros = new Dictionary<string, string>()
            {
                {"Id_empresa", Gestion.Conversiones.Numero.ToNString(ref id_empresa)}
            };
            filtros.Add("Cuit", Gestion.Utiles.CuitToNString(ref cuit));
            DAODB db = DAODB.sQuery(DAODB.ArmarQuery(
                DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, filtros));
            return db.Tabla;
        }

        /// <summary>
        /// Exact lookup by Id within the current company. An Id that belongs to another company
        /// gives an empty table.
        /// </summary>
        public static DataTable CargarPorID(int id)
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            Dictionary<string, string> filtros = new Dictionary<string, string>()
            {
                {"Id_empresa", Gestion.Conversiones.Numero.ToNString(ref id_empresa)}
            };
            filtros.Add("Id", Gestion.Conversiones.Numero.ToNString(ref id));
            DAODB db = DAODB.sQuery(DAODB.ArmarQuery(
                DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, filtros));
            return db.Tabla;
        }

        /// <summary>
        /// Next record by Id: the condition Id &gt; id, ascending order and the (0, 1) limit window
        /// return the smallest larger Id. With Ids 3, 7 and 9, passing 7 yields row 9, and passing
        /// 9 yields an empty table.
        /// </summary>
        public static DataTable CargarPorIDSiguiente(int id)
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            Dictionary<string, string> filtros = new Dictionary<string, string>()
            {
                {"Id_empresa", Gestion.Conversiones.Numero.ToNString(ref id_empresa)}
            };
            // The whole comparison is written into the key, with INSERTAR_VALORES as the value,
            // because the plain key and value form only expresses equality.
            filtros.Add("Id > " + Gestion.Conversiones.Numero.ToNString(ref id), Gestion.Utiles.INSERTAR_VALORES);
            Dictionary<string, string> orderBys = new Dictionary<string, string>();
            orderBys.Add("Id", "ASC");
            Point limit = new Point();
            limit.X = 0;
            limit.Y = 1;
            DAODB db = DAODB.sQuery(DAODB.ArmarQuery(
                DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, filtros, orderBys, limit));
            return db.Tabla;
        }

        /// <summary>
        /// Mirror of CargarPorIDSiguiente using Id &lt; id and descending order, so it returns the
        /// largest smaller Id. With Ids 3, 7 and 9, passing 7 yields row 3.
        /// </summary>
        public static DataTable CargarPorIDAnterior(int id)
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            Dictionary<string, string> filtros = new Dictionary<string, string>()
            {
                {"Id_empresa", Gestion.Conversiones.Numero.ToNString(ref id_empresa)}
            };
            filtros.Add("Id < " + Gestion.Conversiones.Numero.ToNString(ref id), Gestion.Utiles.INSERTAR_VALORES);
            Dictionary<string, string> orderBys = new Dictionary<string, string>();
            orderBys.Add("Id", "DESC");
            Point limit = new Point();
            limit.X = 0;
            limit.Y = 1;
            DAODB db = DAODB.sQuery(DAODB.ArmarQuery(
                DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, filtros, orderBys, limit));
            return db.Tabla;
        }

        /// <summary>
        /// Lowest Id in the company, using ascending order and the same one-row window as the
        /// neighbour lookups.
        /// </summary>
        public static DataTable CargarPrimeroInsertado()
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            Dictionary<string, string> filtros = new Dictionary<string, string>() 
                {
                    {"Id_empresa", Gestion.Conversiones.Numero.ToNString(ref id_empresa)}
                };
            Dictionary<string, string> orderBys = new Dictionary<string, string>();
            orderBys.Add("Id", "ASC");
            Point limit = new Point();
            limit.X = 0;
            limit.Y = 1;
            DAODB db = DAODB.sQuery(DAODB.ArmarQuery(
                DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, filtros, orderBys, limit));
            return db.Tabla;
        }

        /// <summary>
        /// Active rows of the company, ordered by Id. Without a date, only rows not flagged as
        /// deleted are returned. With a date, deleted rows are also returned when
        /// Fecha_ultima_sinc_API is earlier than that date.
        /// </summary>
        public static DataTable CargarPorAPI_Sincronizables(string fecha_menor_a = null)
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            Dictionary<string, string> filtros = new Dictionary<string, string>() 
                {
                    {"Id_empresa", Gestion.Conversiones.Numero.ToNString(ref id_empresa)}
                };
            filtros.Add("Activo", "1");
            if (string.IsNullOrEmpty(fecha_menor_a))
            {
                filtros.Add("Eliminado = '0'", Gestion.Utiles.INSERTAR_VALORES);
            }
            else
            {
                // The parentheses keep the OR inside this one condition, so it does not escape the
                // surrounding company and Activo conditions. A deleted row whose
                // Fecha_ultima_sinc_API is NULL fails the SQL comparison and is not returned.
                filtros.Add("(Eliminado = '0' OR Fecha_ultima_sinc_API < '" + EscaparTexto(fecha_menor_a) + "')", Gestion.Utiles.INSERTAR_VALORES);
            }

            Dictionary<string, string> orderBys = new Dictionary<string, string>();
            orderBys.Add("Id", "ASC");
            DAODB db = DAODB.sQuery(DAODB.ArmarQuery(
                DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, filtros, orderBys));
            return db.Tabla;
        }

        /// <summary>
        /// Prefix search on Rsocial: the escaped text is followed by % inside a LIKE, so "Ab"
        /// matches any razón social starting with "Ab".
        /// </summary>
        public static DataTable CargarBusquedaRSocial(string rsocial)
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            Dictionary<string, string> filtros = new Dictionary<string, string>()
            {
                {"Id_empresa", Gestion.Conversiones.Numero.ToNString(ref id_empresa)}
            };
            filtros.Add("Rsocial like '" + EscaparTexto(rsocial) + "%'", Gestion.Utiles.INSERTAR_VALORES);
            DAODB db = DAODB.sQuery(DAODB.ArmarQuery(
                DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, filtros));
            return db.Tabla;
        }

        /// <summary>
        /// Rows whose Saldo exceeds the threshold, optionally narrowed by zone, by a code prefix
        /// and by representative. It joins two other tables described by the joins dictionary,
        /// which maps each table name to a list of column-pair dictionaries.
        /// </summary>
        public static DataTable CargarSaldoMayorQue(decimal saldo, string zona = null, string codigo_comienza = null, 
            string id_representante = null, bool excluir_excluidos_por_abm = true)
        {
            Dictionary<string, List<Dictionary<string, string>>> joins = new Dictionary<string, List<Dictionary<string, string>>>();
            string joinTabla = Entidad_clase_ivaDAO.tabla_defecto;
            List<Dictionary<string, string>> joinDiccionario = new List<Dictionary<string, string>>();
            Dictionary<string, string> joinEntidad = new Dictionary<string, string>();
            joinEntidad.Add("Id_clase", "Id");
            joinDiccionario.Add(joinEntidad);
            joinEntidad = new Dictionary<string, string>();
            joinEntidad.Add("Id_provincia", "Id");
            joinDiccionario.Add(joinEntidad);
            joins.Add(joinTabla, joinDiccionario);
            joinTabla = Entidad_tipo_inscripcionDAO.tabla_defecto;
            joinDiccionario = new List<Dictionary<string, string>>();
            joinEntidad = new Dictionary<string, string>();
            joinEntidad.Add("Codigo", "Codigo_representante");
            joinEntidad.Add("Id_clase", "Nombre_representante");
            joinDiccionario.Add(joinEntidad);
            joinEntidad = new Dictionary<string, string>();
            joinEntidad.Add("Id_representante", "Id");
            joinDiccionario.Add(joinEntidad);
            joins.Add(joinTabla, joinDiccionario);

            int id_empresa = Configuracion.Parametros.Id_empresa;
            // Saldo is qualified with the table name because joined tables are present. IS NOT
            // NULL is written out alongside the comparison, and the value uses the database
            // decimal format.
            Dictionary<string, string> filtros = new Dictionary<string, string>()
            {
                {"Id_empresa", Gestion.Conversiones.Numero.ToNString(ref id_empresa)},
                {" " + tabla_defecto + ".Saldo IS NOT NULL AND " + tabla_defecto + ".Saldo > " + Gestion.Conversiones.Numero.ToNString(ref saldo, "n", Gestion.Utiles.Formatos_numericos_DB), Gestion.Utiles.INSERTAR_VALORES}
            };
            // Enabled by default, this drops rows whose Excluir_listado_deuda_pendiente flag is
            // set. Passing false includes them.
            if (excluir_excluidos_por_abm)
            {
                filtros.Add("Excluir_listado_deuda_pendiente = '0'", Gestion.Utiles.INSERTAR_VALORES);
            }
            // A representative id of "0" is treated like no value and adds no filter. Any other
            // non-empty id is matched exactly.
            if (!string.IsNullOrEmpty(id_representante))
            {
                if (!id_representante.Equals("0"))
                {
                    filtros.Add("Id_representante", id_representante);
                }
            }
            if (!string.IsNullOrEmpty(zona))
            {
                filtros.Add("Zona", zona);
            }
            if (!string.IsNullOrEmpty(codigo_comienza))
            {
                // The code prefix is qualified with the table name, escaped, and followed by %.
                // With "12", codes such as 12, 120 and 12.5 match.
                filtros.Add(" " + tabla_defecto + ".Codigo like '" + EscaparTexto(codigo_comienza) + "%'", Gestion.Utiles.INSERTAR_VALORES);
            }
            // No ordering is given, and the Point is empty, unlike the (0, 1) window that the
            // single-row lookups pass.
            DAODB db = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, filtros, null, new Point(), joins));
            return db.Tabla;
        }

        /// <summary>
        /// All company rows whose Saldo differs from the given amount. With 0 this lists every row
        /// carrying a balance, deleted rows included, because no Eliminado condition is added.
        /// </summary>
        public static DataTable CargarSaldoDistintoQue(decimal saldo)
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            Dictionary<string, string> filtros = new Dictionary<string, string>()
            {
                {"Id_empresa", Gestion.Conversiones.Numero.ToNString(ref id_empresa)}
            };
            filtros.Add("Saldo <> " + Gestion.Conversiones.Numero.ToNString(ref saldo, "n", Gestion.Utiles.Formatos_numericos_DB),
                Gestion.Utiles.INSERTAR_VALORES);
            DAODB db = DAODB.sQuery(DAODB.ArmarQuery(
                DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, filtros));
            return db.Tabla;
        }

        /// <summary>
        /// Highest Id in the company, using descending order and the one-row window.
        /// </summary>
        public static DataTable CargarUltimaInsertado()
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            Dictionary<string, string> filtros = new Dictionary<string, string>() 
                {
                    {"Id_empresa", Gestion.Conversiones.Numero.ToNString(ref id_empresa)}
                };
            Dictionary<string, string> orderBys = new Dictionary<string, string>();
            orderBys.Add("Id", "DESC");
            Point limit = new Point();
            limit.X = 0;
            limit.Y = 1;
            DAODB db = DAODB.sQuery(DAODB.ArmarQuery(
                DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, filtros, orderBys, limit));
            return db.Tabla;
        }

        /// <summary>
        /// Inserts the mapped entity. It returns the value in the first row and first column of
        /// DAODB's result, converted with Numero.ToN.
        /// </summary>
        public static int Insertar(Entidad entidad)
        {
            Dictionary<string, string> campos_u_i = campos_update_insert(entidad);

            DAODB db = DAODB.sQuery(DAODB.ArmarQuery(
                DAODB.TipoQuery.INSERT, tabla_defecto, campos_u_i, null));
            return Gestion.Conversiones.Numero.ToN(db.Registro(Gestion.Indice.Primero, Gestion.Indice.Primero));
        }

        /// <summary>
        /// Rewrites the entity's row, matched by both Id and company, using the full
        /// campos_update_insert map. This also sets eliminado back to 0 and stamps the modification
        /// time.
        /// </summary>
        public static void Actualizar(Entidad entidad)
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            Dictionary<string, string> filtros = new Dictionary<string, string>()
            {
                {"Id_empresa", Gestion.Conversiones.Numero.ToNString(ref id_empresa)}
            };
            int id = entidad.Id;
            filtros.Add("Id", Gestion.Conversiones.Numero.ToNString(ref id));
            DAODB db = DAODB.sQuery(DAODB.ArmarQuery(
                DAODB.TipoQuery.UPDATE, tabla_defecto, campos_update_insert(entidad), filtros));
        }

        /// <summary>
        /// Stores only Fecha_ultima_sinc_API for one row. A null entity, or one whose Id is below
        /// Gestion.Indice.Primero, returns without running any query.
        /// </summary>
        public static void ActualizarUltimaSincAPI(Entidad entidad)
        {
            if (entidad == null || entidad.Id < Gestion.Indice.Primero)
            {
                return;
            }

            int id = entidad.Id;
            // The filter is the Id alone, with no Id_empresa condition, unlike Actualizar.
            Dictionary<string, string> filtros = new Dictionary<string, string>()
            {
                {"Id", Gestion.Conversiones.Numero.ToNString(ref id)}
            };
            DateTime ultima_sinc_API = entidad.Ultima_sinc_API;
            DAODB db = DAODB.sQuery(DAODB.ArmarQuery(
                DAODB.TipoQuery.UPDATE,
                tabla_defecto,
                new Dictionary<string, string>()
                {
                    {"Fecha_ultima_sinc_API", Gestion.Conversiones.Fecha.ToNString(ref ultima_sinc_API, "s")}
                },
                filtros));
        }

        /// <summary>
        /// Bulk version: writes one sync date to all the given entities with a single UPDATE ...
        /// WHERE Id IN (...). A null list, or one whose count is below Gestion.Indice.Primero,
        /// returns without querying.
        /// </summary>
        public static void ActualizarUltimaSincAPI(List<Entidad> entidades, DateTime Ultima_sinc_API)
        {
            if (entidades == null || entidades.Count() < Gestion.Indice.Primero)
            {
                return;
            }

            // Only the Ids are read from the entities. The date written comes from the parameter,
            // not from each entity's Ultima_sinc_API.
            List<int> ids = entidades.Select(e => e.Id).ToList();

            string fecha = Gestion.Conversiones.Fecha.ToNString(ref Ultima_sinc_API, "s");
            // The ids are joined with commas inside IN, and each is formatted through
            // Texto.ToNString with "{0}". The statement is raw SQL with the table name written
            // literally and no company filter.
            DAODB db = DAODB.sQuery(
                "UPDATE entidades " +
                "SET Fecha_ultima_sinc_API = '" + fecha + "' " +
                "WHERE Id IN (" + string.Join(",", ids.Select(id => Gestion.Conversiones.Texto.ToNString("{0}", id))) + ")");
        }

        /// <summary>
        /// Updates only Saldo. campos_change holds the SET column and campos_update holds the WHERE
        /// conditions (company and Id), so the two names are the opposite of what they suggest.
        /// </summary>
        public static void ActualizarSaldo(Entidad entidad)
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            int id = entidad.Id;
            Dictionary<string, string> campos_update = new Dictionary<string, string>();
            campos_update.Add("Id_empresa", Gestion.Conversiones.Numero.ToNString(ref id_empresa));
            campos_update.Add("Id", Gestion.Conversiones.Numero.ToNString(ref id));
            decimal saldo = entidad.Saldo;
            Dictionary<string, string> campos_change = new Dictionary<string, string>();
            campos_change.Add("Saldo",
                Gestion.Conversiones.Numero.ToNString(ref saldo,
                    "n", Gestion.Utiles.Formatos_numericos_DB));
            DAODB db = DAODB.sQuery(DAODB.ArmarQuery(
                DAODB.TipoQuery.UPDATE, tabla_defecto, campos_change, campos_update));
        }

        /// <summary>
        /// Updates only Fecha_ingreso, formatted with "s", using the same split of SET and WHERE
        /// dictionaries as ActualizarSaldo. Unlike campos_update_insert, there is no FechaActual
        /// fallback here, so an unset date is written as it is.
        /// </summary>
        public static void ActualizarFechaIngreso(Entidad entidad)
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            int id = entidad.Id;
            Dictionary<string, string> campos_update = new Dictionary<string, string>();
            campos_update.Add("Id_empresa", Gestion.Conversiones.Numero.ToNString(ref id_empresa));
            campos_update.Add("Id", Gestion.Conversiones.Numero.ToNString(ref id));
            DateTime fecha_ingreso = entidad.Fecha_ingreso;
            Dictionary<string, string> campos_change = new Dictionary<string, string>();
            campos_change.Add("Fecha_ingreso",
                Gestion.Conversiones.Fecha.ToNString(ref fecha_ingreso,
                    "s"));
            DAODB db = DAODB.sQuery(DAODB.ArmarQuery(
                DAODB.TipoQuery.UPDATE, tabla_defecto, campos_change, campos_update));
        }

        /// <summary>
        /// Soft delete: sets Eliminado to 1 for the entity's Id within the company. The row stays,
        /// so it remains visible to loaders that do not filter on Eliminado.
        /// </summary>
        public static void Eliminar(Entidad entidad)
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            Dictionary<string, string> filtros = new Dictionary<string, string>()
            {
                {"Id_empresa", Gestion.Conversiones.Numero.ToNString(ref id_empresa)}
            };
            int id = entidad.Id;
            filtros.Add("Id", Gestion.Conversiones.Numero.ToNString(ref id));
            Dictionary<string, string> campos_change = new Dictionary<string, string>();
            campos_change.Add("Eliminado", "1");
            DAODB db = DAODB.sQuery(DAODB.ArmarQuery(
                DAODB.TipoQuery.UPDATE, tabla_defecto, campos_change, filtros));
        }

        /// <summary>
        /// Empties the whole entidades table for every company, then drops and recreates
        /// ppp_temporal_tabla_asociar_xml with an Id_entidad column. The three statements run in
        /// this order and are separate calls.
        /// </summary>
        public static void EliminarTodasLasEntidades()
        {
            DAODB db = DAODB.sQuery("TRUNCATE TABLE " + tabla_defecto + ";");
            // DROP IF EXISTS runs before CREATE, so the CREATE does not fail when the table is
            // already present, and the recreated table starts empty with AUTO_INCREMENT reset to
            // 1.
            DAODB db1 = DAODB.sQuery("DROP TABLE IF EXISTS ppp_temporal_tabla_asociar_xml;");
            DAODB db2 = DAODB.sQuery("CREATE TABLE `ppp_temporal_tabla_asociar_xml` (`id` int(10) NOT NULL AUTO_INCREMENT, `nfname` varchar(255) NOT NULL,`r` varchar(255) NOT NULL,`a` varchar(255) NOT NULL,`ni` varchar(255) NOT NULL,`nr` varchar(255) NOT NULL,`fecha` varchar(255) NOT NULL,`t` varchar(255) NOT NULL,`pv` varchar(255) NOT NULL,`n` varchar(255) NOT NULL,`ti` varchar(255) NOT NULL,`ng` varchar(255) NOT NULL,`nc` varchar(255) NOT NULL,`ai` varchar(255) NOT NULL,`nm` varchar(255) NOT NULL,`Id_entidad` int(10) NOT NULL, PRIMARY KEY (`id`), KEY `Id` (`id`)) ENGINE=InnoDB AUTO_INCREMENT=1 DEFAULT CHARSET=utf8");
        }

        /// <summary>
        /// Returns one row with a single column, cantidad, holding the number of the company's
        /// rows, deleted ones included.
        /// </summary>
        public static DataTable Contar()
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            DAODB db = DAODB.sQuery(
                "SELECT COUNT(*) AS cantidad " +
                "FROM " + tabla_defecto + " " +
                "WHERE Id_empresa = " + Gestion.Conversiones.Numero.ToNString(ref id_empresa));
            return db.Tabla;
        }

        /// <summary>
        /// Finds the largest numeric code in the company. It only considers codes made of digits,
        /// or of digits, a dot and digits, and ranks them by the part after the last dot. With
        /// codes 12, 3.45 and A7, A7 is skipped and the values compared are 12 and 45, so the
        /// single row returned has max = 45.
        /// </summary>
        public static DataTable ObtenerUltimoCodigoNumerico()
        {
            int id_empresa = Configuracion.Parametros.Id_empresa;
            string sql =
                "SELECT convert(" +
                "SUBSTRING_INDEX(codigo, '.', -1)," + // Estamos ordenando por la parte despues del punto
                "UNSIGNED INTEGER) AS max " +
                "FROM " +
                tabla_defecto +
                " WHERE Id_empresa = '" +
                Gestion.Conversiones.Numero.ToNString(ref id_empresa) +
                "' " +
                // Deben ser numeros 
                "and (codigo REGEXP '^[0-9]+$' or codigo REGEXP '^[0-9]+[.][0-9]+$') " +
                "ORDER BY max DESC LIMIT 1";
            // When no code matches the patterns, the table comes back with no rows, not with a
            // zero, so callers must handle that case.
            DAODB db = DAODB.sQuery(sql);
            return db.Tabla;
        }

    }
}
