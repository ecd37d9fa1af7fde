/*
 * Loads the articles linked to a supplier as a DataTable, optionally narrowed by category and by
 * the supplier's own article code, and limited to the current company and branch.
 * CargarPorProveedor assembles column maps, join clauses, equality filters and an ordering as
 * dictionaries. It hands them to DAODB.ArmarQuery to build the SELECT, runs that through
 * DAODB.sQuery and returns its Tabla. The query's base table is the supplier table, with the
 * article columns brought in alongside.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DeltaGestion.DAO {
    internal sealed partial class ArticuloDAO {

        public static DataTable CargarPorProveedor(int id_proveedor, int id_rubro=0, string codigo_articulo_proveedor = null) {
            // ToDictionary builds a new dictionary, so the extra columns below do not touch the
            // shared static map; Add would throw if one of these keys already existed there.
            var campos_select = ArticuloDAO.campos_select.ToDictionary(entry => entry.Key, entry => entry.Value);
            campos_select.Add(ArticuloDAO.tabla_defecto + ".id_empresa", ArticuloDAO.tabla_defecto + ".id_empresa");
            campos_select.Add(ArticuloDAO.tabla_defecto + ".id_sucursal", ArticuloDAO.tabla_defecto + ".id_sucursal");
            campos_select.Add("cat.descripcion AS categoria", "categoria");
            campos_select.Add("marca.descripcion" + ".cast", "marca");
            // The configured decimal count sets the cast scale; with 2 this yields CAST(IVA.valor
            // AS DECIMAL(65, 2)) AS iva.
            int decimales_n = Configuracion.Parametros.Decimales_n;
            campos_select.Add("CAST(IVA.valor AS DECIMAL(65, " + decimales_n.ToString() + ")) AS iva",
                       "iva");
            decimales_n = Configuracion.Parametros.Decimales_n;
            campos_select.Add("CAST(M.valor AS DECIMAL(65, " + decimales_n.ToString() + ")) AS valor",
                       "valor");
            var parametros_select = new Dictionary<string, List<Dictionary<string, string>>>();
            var campos = new List<Dictionary<string, string>>();
            campos.Add(campos_select);
            var csJoins = new Dictionary<string, string>();
            // All four joins are INNER, so an article without a matching category, brand, VAT or
            // currency row is left out of the result.
            csJoins.Add("INNER JOIN " + ArticuloDAO.tabla_rubros_articulos + " cat  ON cat.id = " + ArticuloDAO.tabla_defecto + ".id_categoria", "INNER");
            csJoins.Add("INNER JOIN " + ArticuloDAO.tabla_marcas_articulos + " marca  ON marca.id = " + ArticuloDAO.tabla_defecto + ".marca", "INNER");
            csJoins.Add("INNER JOIN " + ArticuloDAO.tabla_ivas + " IVA  ON IVA.id = " + ArticuloDAO.tabla_defecto + ".id_iva", "INNER");
            csJoins.Add("INNER JOIN " + ArticuloDAO.tabla_monedas + " M  ON M.id = " + ArticuloDAO.tabla_defecto + ".id_moneda", "INNER");
            parametros_select.Add(ArticuloDAO.tabla_defecto, campos);
            parametros_select.Add(ArticuloDAO.tabla_rubros_articulos, new List<Dictionary<string, string>>() {
                        new Dictionary<string, string>() {
                        {"id","id"},
                        {"descripcion","descripcion"}
                    }
            });
            parametros_select.Add(ArticuloDAO.tabla_marcas_articulos, new List<Dictionary<string, string>>() {
                        new Dictionary<string, string>() {
                        {"id","id"},
                        {"descripcion", "descripcion"},
                        {"cast" ,"texto"}
                    }
            });
            parametros_select.Add(ArticuloDAO.tabla_ivas, new List<Dictionary<string, string>>() {
                        new Dictionary<string, string>() {
                        {"id","id"},
                        {"descripcion","descripcion"},
                        {"valor","valor"}
                    }
            });
            parametros_select.Add(ArticuloDAO.tabla_monedas, new List<Dictionary<string, string>>() {
                        new Dictionary<string, string>() {
                        {"id","id"},
                        {"valor","valor"},
                        {"simbolo","simbolo"}
                    }
            });
            // Only csCondiciones is filled below; the LIKE and NOT dictionaries reach ArmarQuery
            // empty.
            var csCondiciones = new Dictionary<string, string>();
            var csCondicionesLike = new Dictionary<string, string>();
            var csCondicionesNot = new Dictionary<string, string>();
            // Filters are added only for positive ids, so 0 or a negative value (the default for
            // id_rubro) means no restriction on that column.
            if (id_proveedor > 0) {
                csCondiciones.Add("pa.id", id_proveedor.ToString());
            }
            if (id_rubro > 0) {
                csCondiciones.Add("cat.id", id_rubro.ToString());
            }
            // A null or empty code adds no filter rather than matching an empty code.
            if (!String.IsNullOrEmpty(codigo_articulo_proveedor)) {
                csCondiciones.Add("pa.codigo", codigo_articulo_proveedor);
            }
            // The company filter needs loaded parameters and a positive company id; otherwise
            // articles of every company qualify.
            if (Configuracion.Parametros != null) {
                if (Configuracion.Parametros.Id_empresa > 0) {
                    csCondiciones.Add("a.id_empresa", Configuracion.Parametros.Id_empresa.ToString());
                }
            }
            // With no active branch, rows are not limited to any branch.
            if (Configuracion.SucursalActiva != null) {
                csCondiciones.Add("a.id_sucursal", Configuracion.SucursalActiva.Id.ToString());
            }
            // Results are ordered by the article description.
            var orden = new Dictionary<string, string>() {
                ["texto"] = ArticuloDAO.tabla_defecto + ".descripcion"
            };

            return DAODB.sQuery(DAODB.ArmarQuery(
                    DAODB.TipoQuery.SELECT,
                    ArticuloDAO.tabla_proveedores,
                    parametros_select,
                    csCondiciones,
                    condiciones_like: csCondicionesLike,
                    orden: orden,
                    joins: csJoins,
                    no_condiciones: csCondicionesNot,
                    alias_tablas: false
                    )
                ).Tabla;
        }

    }
}
