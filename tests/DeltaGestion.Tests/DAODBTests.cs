using System;
using System.Collections.Generic;
using DeltaGestion.DAO;
using MySql.Data.MySqlClient;
using Xunit;

namespace DeltaGestion.Tests
{
    // The DAO classes build their SQL with DAODB.ArmarQuery and run it on MariaDB. The connection of
    // DAODB itself reads Configuracion (hidden data, see README), so here the built SQL runs on a
    // connection of the test's own to the scratch base that tests/run.sh loads from db/schema.sql.
    public class DAODBTests
    {
        private static MySqlConnection Conectar()
        {
            string b = Environment.GetEnvironmentVariable("DB_TEST_BASE") ?? "delta_test";
            var cn = new MySqlConnection("Server=127.0.0.1;Port=10232;Database=" + b + ";Uid=delta;Pwd=delta;SslMode=None;CharSet=utf8mb4");
            cn.Open();
            return cn;
        }

        private static object Escalar(MySqlConnection cn, string sql, params object[] valores)
        {
            using (var cmd = new MySqlCommand(sql, cn))
            {
                for (int i = 0; i < valores.Length; i++) cmd.Parameters.AddWithValue("@p" + i, valores[i]);
                return cmd.ExecuteScalar();
            }
        }

        // Names of customers, brands and articles are pasted into the SQL between double quotes.
        [Fact]
        public void ArmarQuery_inserts_and_finds_a_value_holding_quotes_and_a_backslash()
        {
            string nombre = "Marca \"La 'Buena'\" \\ S.A.";
            using (var cn = Conectar())
            {
                Escalar(cn, DAODB.ArmarQuery(DAODB.TipoQuery.Insert, "marcas_articulos",
                    new Dictionary<string, string> { { "descripcion", nombre }, { "Id_empresa", "" } }));
                string select = DAODB.ArmarQuery(DAODB.TipoQuery.Select, "marcas_articulos",
                    new Dictionary<string, string> { { "descripcion", "" } },
                    new Dictionary<string, string> { { "descripcion", nombre } });
                Assert.Equal(nombre, Escalar(cn, select));
            }
        }

        // Article lists show the brand through a left join on the article's brand id.
        [Fact]
        public void ArmarQuery_left_join_matches_on_the_join_columns_and_keeps_rows_without_a_match()
        {
            using (var cn = Conectar())
            {
                string marca = "Marca " + Guid.NewGuid().ToString("N");
                Escalar(cn, "INSERT INTO marcas_articulos (descripcion) VALUES (@p0)", marca);
                long id_marca = Convert.ToInt64(Escalar(cn, "SELECT LAST_INSERT_ID()"));
                Escalar(cn, "INSERT INTO articulos (codigo, descripcion, id_marca) VALUES (@p0, 'con marca', @p1), (@p0, 'sin marca', NULL)", marca, id_marca);

                var left = new Dictionary<string, List<Dictionary<string, string>>>
                {
                    { "marcas_articulos", new List<Dictionary<string, string>>
                        {
                            new Dictionary<string, string> { { "descripcion", "marca" } },
                            new Dictionary<string, string> { { "id_marca", "id" } }
                        } }
                };
                string sql = DAODB.ArmarQuery(DAODB.TipoQuery.LeftJoin, "articulos",
                    new Dictionary<string, string> { { "descripcion", "" } },
                    new Dictionary<string, string> { { "codigo", marca } },
                    new Dictionary<string, string> { { "descripcion", "ASC" } }, new System.Drawing.Point(), left);

                var filas = new List<string>();
                using (var cmd = new MySqlCommand(sql, cn))
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) filas.Add(r.GetString(0) + "=" + (r.IsDBNull(1) ? "-" : r.GetString(1)));
                Assert.Equal(new[] { "con marca=" + marca, "sin marca=-" }, filas);
            }
        }

        // A left outer join names, per join column, the table whose column it compares: the first column on the
        // joined branch, the second on the main table.
        [Fact]
        public void ArmarQuery_left_outer_join_compares_each_join_column_on_the_table_named_for_it()
        {
            using (var cn = Conectar())
            {
                string nombre = "Suc " + Guid.NewGuid().ToString("N");
                int empresa = new Random().Next(100000, 900000);
                Escalar(cn, "INSERT INTO sucursales (id_empresa, nombre) VALUES (@p0, @p1)", empresa, nombre);
                long id_sucursal = Convert.ToInt64(Escalar(cn, "SELECT LAST_INSERT_ID()"));
                Escalar(cn, "INSERT INTO punto_venta (id_empresa, id_sucursal, numero) VALUES (@p0, @p1, 7)", empresa, id_sucursal);
                long id_pv = Convert.ToInt64(Escalar(cn, "SELECT LAST_INSERT_ID()"));
                Escalar(cn, "INSERT INTO representantes (id_empresa, nombre) VALUES (@p0, @p1)", empresa, nombre);

                var left = new Dictionary<string, List<Dictionary<string, string>>>
                {
                    { "sucursales", new List<Dictionary<string, string>>
                        {
                            new Dictionary<string, string> { { "nombre", "sucursal" } },
                            new Dictionary<string, string> { { "id_sucursal", "id" } }
                        } }
                };
                var outer = new Dictionary<string, List<Dictionary<string, string>>>
                {
                    { "representantes", new List<Dictionary<string, string>>
                        {
                            new Dictionary<string, string> { { "nombre", "nombre" }, { "id_empresa", "id_empresa" } },
                            new Dictionary<string, string> { { "sucursales", "" }, { "punto_venta", "" } }
                        } }
                };
                string sql = DAODB.ArmarQuery(DAODB.TipoQuery.LeftJoin, "punto_venta",
                    new Dictionary<string, string> { { "numero", "" } },
                    new Dictionary<string, string> { { "id", id_pv.ToString() } },
                    null, new System.Drawing.Point(), left, outer);

                using (var cmd = new MySqlCommand(sql, cn))
                using (var r = cmd.ExecuteReader())
                {
                    Assert.True(r.Read());
                    Assert.Equal(nombre, r["nombre"]);
                }
            }
        }

        // Every document is issued from a point of sale loaded through this select; its reader reads each column below.
        [Fact]
        public void Point_of_sale_select_returns_the_columns_its_reader_reads()
        {
            var campos = (Dictionary<string, string>)typeof(PuntoVentaDAO).GetField("puntos_venta_select", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            string sql = DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, "punto_venta", campos, new Dictionary<string, string> { { "punto_venta.id", "0" } });
            using (var cn = Conectar())
            using (var cmd = new MySqlCommand(sql, cn))
            using (var r = cmd.ExecuteReader())
            {
                var columnas = new List<string>();
                for (int i = 0; i < r.FieldCount; i++) columnas.Add(r.GetName(i));
                Assert.Contains("qr_url", columnas);
            }
        }

        // Rubros are loaded through this select (newest first for the last inserted); the rubro reader reads ID, ID_PADRE, CODIGO and NOMBRE.
        [Fact]
        public void Rubro_select_runs_and_returns_the_newest_rubro_first_under_the_reader_names()
        {
            var campos = (Dictionary<string, string>)typeof(RubroArticuloDAO).GetField("campos_select", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            using (var cn = Conectar())
            {
                Escalar(cn, "INSERT INTO r_rubros_articulos (id_empresa, codigo_rubro, nombre_rubro) VALUES (77, 'A', 'Primero'), (77, 'B', 'Segundo')");
                string sql = DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, "r_rubros_articulos", campos,
                    new Dictionary<string, string> { { "r_rubros_articulos.id_empresa", "77" } },
                    new Dictionary<string, string> { { "r_rubros_articulos.id_rubro", "DESC" } });
                using (var cmd = new MySqlCommand(sql, cn))
                using (var r = cmd.ExecuteReader())
                {
                    Assert.True(r.Read());
                    Assert.Equal("B", r["CODIGO"]);
                    Assert.Equal("Segundo", r["NOMBRE"]);
                }
            }
        }
    }
}
