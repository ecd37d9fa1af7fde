using DeltaGestion.Objetos;
using DeltaGestion.Objetos.AFIP;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace DeltaGestion.DAO
{
    sealed class PadronIIBBDAO
    {
        private static string tabla_defecto;
        private static Dictionary<string, string> campos_select_registros;

        public PadronIIBBDAO()
        {
        }

        /// <summary>
        /// Builds the column list shared by every SELECT in this class. The values are empty
        /// because only the keys name the columns to read.
        /// </summary>
        static PadronIIBBDAO()
        {
            // Generales
            tabla_defecto = "Padron"; // Tabla por defecto 
            Dictionary<string, string> campos_select_registros = new Dictionary<string, string>(); // Campos por defecto
            campos_select_registros.Add("id", string.Empty);
            campos_select_registros.Add("id_provincia", string.Empty);
            campos_select_registros.Add("tipo_padron", string.Empty);
            campos_select_registros.Add("fecha_publicacion", string.Empty);
            campos_select_registros.Add("vigencia_desde", string.Empty);
            campos_select_registros.Add("vigencia_hasta", string.Empty);
            campos_select_registros.Add("cuit", string.Empty);
            campos_select_registros.Add("tipo_inscripcion", string.Empty);
            campos_select_registros.Add("alta", string.Empty);
            campos_select_registros.Add("cambio_alicuota", string.Empty);
            campos_select_registros.Add("alicuota", string.Empty);
            campos_select_registros.Add("numero_grupo", string.Empty);
            // The local dictionary shadows the static field, so it is only published here once it
            // has been filled.
            PadronIIBBDAO.campos_select_registros = campos_select_registros;
        }

        /// <summary>
        /// Campos y valores de un registro para update/insert
        /// </summary>
        /// <param name="registro">RegistroPadron</param>
        /// <returns>Diccionario de update/insert</returns>
        static Dictionary<string, string> campos_update_insert_registros(RegistroPadron registro)
        {
            // Booleans are stored as "0"/"1" strings because every field goes into the query as
            // text.
            string alta = "0";
            if (registro.Alta)
                alta = "1";
            string cambio_alicuota = "0";
            if (registro.Hubo_cambio_alicuota)
                cambio_alicuota = "1";
            Dictionary<string, string> campos_defecto; // Campos por defecto

            // Campos por defecto para todos los SELECT y UPDATE/INSERT
            campos_defecto = new Dictionary<string, string>();
            campos_defecto.Add("id_provincia", registro.Id_provincia.ToString()); // Campo en tabla, valor
            campos_defecto.Add("tipo_padron", registro.Tipo_padron); // Campo en tabla, valor
            // Dates are written as yyyyMMdd with no time part, so only the calendar day is stored.
            campos_defecto.Add("fecha_publicacion", registro.Fecha_publicacion.ToString("yyyyMMdd")); // Campo en tabla, valor
            campos_defecto.Add("vigencia_desde", registro.Vigencia_desde.ToString("yyyyMMdd")); // Campo en tabla, valor
            campos_defecto.Add("vigencia_hasta", registro.Vigencia_hasta.ToString("yyyyMMdd")); // Campo en tabla, valor
            campos_defecto.Add("cuit", registro.Cuit.ToString()); // Campo en tabla, valor
            campos_defecto.Add("tipo_inscripcion", registro.Tipo_inscripcion); // Campo en tabla, valor
            campos_defecto.Add("alta", alta); // Campo en tabla, valor
            campos_defecto.Add("cambio_alicuota", cambio_alicuota); // Campo en tabla, valor
            // The "##.##" format keeps at most two decimals and drops leading and trailing zeros:
            // 3.5 becomes "3.5", 0.25 becomes ".25", and 0 becomes an empty string.
            // InvariantCulture forces a dot as the decimal separator whatever the machine culture.
            campos_defecto.Add("alicuota", registro.Alicuota.ToString("##.##", CultureInfo.InvariantCulture)); // Campo en tabla, valor
            campos_defecto.Add("numero_grupo", registro.Numero_grupo.ToString("0")); // Campo en tabla, valor
            return campos_defecto;
        }

        /// <summary>
        /// Escapa un valor de texto antes de incluirlo en una consulta
        /// </summary>
        static string Escapar(string valor)
        {
            // Null is passed through unchanged, and string.Format writes it as an empty string
            // inside the quotes.
            if (valor == null)
                return null;
            return MySqlHelper.EscapeString(valor);
        }

        /// <summary>
        /// Inserta una sola fila de padron
        /// </summary>
        /// <param name="registro"></param>
        /// <returns>idPadron</returns>
        public static int Insertar(RegistroPadron registro)
        {
            DAODB.TipoQuery tipo_query = DAODB.TipoQuery.Insert;
            string tabla = tabla_defecto;
            Dictionary<string, string> campos_db = campos_update_insert_registros(registro);
            Point limite_registros = new Point();
            DAODB datosdb = DAODB.sQuery(DAODB.ArmarQuery(tipo_query, // Tipo de Query
                tabla, // Tabla
                campos_db, // Diccionario de Campos y Valores para Update/Insert
                null, // Diccionario de campos donde comparar el ID
                null, // Orden de los resultados
                limite_registros, // Limite de orden
                null, // Campos a seleccionar
                null, // Condicion de Where
                false, // __DEBUG
                false, // __SHOW DEBUG
                string.Empty // Tipo de Where AND o igualdad
                ), false, false, // No son resultados con variables
            DAODB.TipoRetornoQuery.Registro, // Retornar el numero de fila y el Contador
            false, // Retornar un DataTable
            false // Retornar una lista de strings LDATA
            );
            // The insert is expected to return the new row id in cell (0,0); Int32.Parse throws if
            // that cell is empty or not a number.
            return Int32.Parse(datosdb.Registro(0, 0));
        }

        /// <summary>
        /// Inserta varios registros en padron
        /// </summary>
        /// <param name="registros">Lista de padrones</param>
        public static void InsertarRegistros(List<RegistroPadron> registros)
        {
            string query = "INSERT INTO Padron (";
            // The column list is taken from the first row only, so an empty list throws here
            // before any SQL is built; all rows share the same columns.
            List<string> campos_testeados = campos_update_insert_registros(registros[0]).Keys.ToList();
            int numero_de_registros = 0;
            int numero_de_registros_totales = campos_testeados.Count;
            foreach (string campo in campos_testeados)
            {
                numero_de_registros += 1;
                query = query + "`" + campo + "`";
                if (numero_de_registros < numero_de_registros_totales)
                {
                    query += ",";
                }
            }
            query += ") VALUES ";
            List<string> valores_registros = new List<string>();
            foreach (RegistroPadron registro in registros)
            {
                // Values follow the column order of campos_update_insert_registros (id_provincia,
                // tipo_padron, fecha_publicacion, vigencia_desde, vigencia_hasta, cuit,
                // tipo_inscripcion, alta, cambio_alicuota, alicuota, numero_grupo); adding or
                // reordering a key there requires the same change here. Text fields are escaped
                // and quoted, while numbers and the Utils conversions go in unquoted.
                valores_registros.Add(string.Format("({0},'{1}','{2}','{3}','{4}',{5},'{6}',{7},{8},{9},{10})",
                    registro.Id_provincia,
                    Escapar(registro.Tipo_padron),
                    Utils.DateTime2MySQL(registro.Fecha_publicacion, false),
                    Utils.DateTime2MySQL(registro.Vigencia_desde, false),
                    Utils.DateTime2MySQL(registro.Vigencia_hasta, false),
                    registro.Cuit,
                    Escapar(registro.Tipo_inscripcion),
                    Utils.Boolean2MySQL(registro.Alta),
                    Utils.Boolean2MySQL(registro.Hubo_cambio_alicuota),
                    registro.Alicuota.ToString(CultureInfo.InvariantCulture),
                    registro.Numero_grupo.ToString("0")));
            }

            StringBuilder queryString = new StringBuilder(query);
            queryString.Append(string.Join(",", valores_registros));
            queryString.Append(";");

            query = queryString.ToString();

            // The whole batch goes out as one statement, so its length grows with the number of
            // rows and the call either inserts all rows or fails as one statement.
            DAODB.sQuery(query, false, false, DAODB.TipoRetornoQuery.Columna, false, false);
        }

        /// <summary>
        /// Actualiza un registro por ID
        /// </summary>
        /// <param name="registro">RegistroPadron</param>
        public static void Actualizar(RegistroPadron registro)
        {
            Dictionary<string, string> campos_condicion;
            campos_condicion = new Dictionary<string, string>();
            // The update matches only on id, so a record whose Id was never loaded will not match
            // the intended row.
            campos_condicion.Add("id", registro.Id.ToString());
            DAODB.TipoQuery tipo_query = DAODB.TipoQuery.Update;
            string tabla = tabla_defecto;
            Dictionary<string, string> campos_db = campos_update_insert_registros(registro);
            Point limite_registros = new Point();
            DAODB.sQuery(DAODB.ArmarQuery(tipo_query, // Tipo de Query
                tabla, // Tabla
                campos_db, // Diccionario de Campos y Valores para Update/Insert
                campos_condicion, // Diccionario de campos donde comparar el ID
                null, // Orden de los resultados
                limite_registros, // Limite de orden
                null, // Campos a seleccionar
                null, // Condicion de Where
                false, // __DEBUG
                false, // __SHOW DEBUG
                string.Empty // Tipo de Where AND o igualdad
                ), false, false, // No son resultados con variables
                DAODB.TipoRetornoQuery.Individual, // Retornar el numero de fila y el Contador
                false, // Retornar un DataTable
                false // Retornar una lista de strings LDATA
                );
        }

        public static void EliminarPadronPorFechaVigenciaDesde(RegistroPadron registro, int limite = 24998)
        {
            Dictionary<string, string> campos_condicion;
            campos_condicion = new Dictionary<string, string>();
            // Rows are matched on vigencia_desde, province and registry type, so only that
            // registry's rows with that start date are deleted.
            campos_condicion.Add("id_provincia", registro.Id_provincia.ToString());
            campos_condicion.Add("tipo_padron", registro.Tipo_padron);
            campos_condicion.Add("vigencia_desde", Utils.DateTime2MySQL(registro.Vigencia_desde, false));
            Point limite_registros = new Point();
            limite_registros.X = 0;
            // Each call deletes at most limite rows (24998 by default), so a larger registry needs
            // repeated calls until nothing is left for that start date.
            limite_registros.Y = limite;
            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Delete, // Tipo de Query
                tabla_defecto, // Tabla
                null, // Diccionario de Campos y Valores para Update/Insert
                campos_condicion, // Diccionario de campos donde comparar el ID
                null, // Orden de los resultados
                limite_registros, // Limite de orden
                null, // Campos a seleccionar
                null, // Condicion de Where
                false, // __DEBUG
                false, // __SHOW DEBUG
                string.Empty // Tipo de Where AND o igualdad
                ), false, false, // No son resultados con variables
                DAODB.TipoRetornoQuery.Individual, // Retornar el numero de fila y el Contador
                false, // Retornar un DataTable
                false // Retornar una lista de strings LDATA
                );
        }
        #region Selects /Cargar todos los Registros/ cargar grupo de registros concretos

        public static DataTable ObtenerAlicuota(string tipopadron, DateTime fecha, long cuit, Provincia provincia = null)
        {
            Dictionary<string, string> filtro = new Dictionary<string, string>();
            filtro.Add("cuit", cuit.ToString());
            filtro.Add("tipo_padron", tipopadron);
            // The whole comparison is used as the key with an empty value, so DAODB.ArmarQuery has
            // to treat the key as a ready-made condition. Together with the next line this selects
            // rows whose validity range includes the date, with both ends inclusive.
            filtro.Add(string.Concat("vigencia_desde <= '", Utils.DateTime2MySQL(fecha, false), "'"), "");
            filtro.Add(string.Concat("vigencia_hasta >= '", Utils.DateTime2MySQL(fecha, false), "'"), "");
            // A null province, or one with Id 0 or less, leaves out the province filter, so
            // matches from every province are returned.
            if (provincia != null)
            {
                if (provincia.Id > 0)
                {
                    filtro.Add("id_provincia", provincia.Id.ToString());
                }
            }
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Select,
                tabla_defecto, campos_select_registros, filtro, null, new Point(), null, null,
                false, false, string.Empty),
                false, false, DAODB.TipoRetornoQuery.Tabla).Tabla;
        }
        public static DataTable PadronVigenteFecha(string tipopadron, DateTime fecha, Provincia provincia)
        {
            Dictionary<string, string> filtro = new Dictionary<string, string>();
            // provincia must not be null here; unlike ObtenerAlicuota there is no guard.
            filtro.Add("id_provincia", provincia.Id.ToString());
            filtro.Add("tipo_padron", tipopadron);
            // This is an exact match on the start date, not a range, so it only finds the registry
            // that begins on that same date; at most one row comes back.
            filtro.Add("vigencia_desde", Utils.DateTime2MySQL(fecha, false));
            Point limitereg = new Point();
            limitereg.X = 0;
            limitereg.Y = 1;
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Select,
                tabla_defecto, campos_select_registros, filtro, null, limitereg, null, null,
                false, false, string.Empty),
                false, false, DAODB.TipoRetornoQuery.Tabla).Tabla;
        }
        public static DataTable PadronMasReciente(string tipopadron, Provincia provincia)
        {
            Dictionary<string, string> filtro = new Dictionary<string, string>();
            Dictionary<string, string> orden = new Dictionary<string, string>();
            filtro.Add("id_provincia", provincia.Id.ToString());
            filtro.Add("tipo_padron", tipopadron);
            // Sorting by vigencia_hasta in descending order with a limit of 1 returns the registry
            // whose validity ends latest.
            orden.Add("vigencia_hasta", "DESC");
            Point limitereg = new Point();
            limitereg.X = 0;
            limitereg.Y = 1;
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Select,
                tabla_defecto, campos_select_registros, filtro, orden, limitereg, null, null,
                false, false, string.Empty),
                false, false, DAODB.TipoRetornoQuery.Tabla).Tabla;
        }
        public static DataTable PadronMasViejo(string tipopadron, Provincia provincia)
        {
            Dictionary<string, string> filtro = new Dictionary<string, string>();
            Dictionary<string, string> orden = new Dictionary<string, string>();
            filtro.Add("id_provincia", provincia.Id.ToString());
            filtro.Add("tipo_padron", tipopadron);
            // Ascending order with a limit of 1 returns the registry whose validity ends earliest.
            orden.Add("vigencia_hasta", "ASC");
            Point limitereg = new Point();
            limitereg.X = 0;
            limitereg.Y = 1;
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Select,
                tabla_defecto, campos_select_registros, filtro, orden, limitereg, null, null,
                false, false, string.Empty),
                false, false, DAODB.TipoRetornoQuery.Tabla).Tabla;
        }

        public static DataTable ContarRegistrosPadron(string tipopadron, Provincia provincia)
        {
            // tipopadron is escaped and quoted, while the province id is numeric and goes in
            // unquoted.
            string[] partes = new string[] {
                "SELECT COUNT(*) CANTIDAD FROM ", tabla_defecto,// SELECT COUNT(*) CANTIDAD FROM tabla_defecto
                " WHERE tipo_padron = '", Escapar(tipopadron),// WHERE tipo_padron = tipopadron
                "' AND id_provincia = ", provincia.Id.ToString() // AND id_provincia = id_provincia
            };
            return DAODB.sQuery(string.Concat(partes), false, false, DAODB.TipoRetornoQuery.Tabla).Tabla;
        }


        public static DataTable RegistrosPadronExistente(RegistroPadron registro)
        {
            // Existing rows are matched on publication date, province and registry type, and the
            // taxpayer is not part of the match.
            string[] partes = new string[] {
                "SELECT * FROM Padron WHERE fecha_publicacion = '", Utils.DateTime2MySQL(registro.Fecha_publicacion, false),
                "' AND id_provincia = ", registro.Id_provincia.ToString(),
                " AND tipo_padron = '", Escapar(registro.Tipo_padron),
                "'"
            };
            return DAODB.sQuery(string.Concat(partes), false, false, DAODB.TipoRetornoQuery.Tabla).Tabla;
        }

        public static DataTable ExisteRegistroPadron(RegistroPadron registro)
        {
            // The same key as RegistrosPadronExistente, but it returns only the count in the
            // CANTIDAD column.
            string[] partes = new string[] {
                "SELECT COUNT(*) CANTIDAD FROM Padron WHERE fecha_publicacion = '", Utils.DateTime2MySQL(registro.Fecha_publicacion, false),
                "' AND id_provincia = ", registro.Id_provincia.ToString(),
                " AND tipo_padron = '", Escapar(registro.Tipo_padron),
                "'"
            };
            return DAODB.sQuery(string.Concat(partes), false, false, DAODB.TipoRetornoQuery.Tabla).Tabla;
        }


        public static DataTable CargarPorCoincidenciaPadronProvinciaCUIT(RegistroPadron registro)
        {
            // No date filter is applied, so every validity period for that taxpayer is returned.
            Dictionary<string, string> filtro = new Dictionary<string, string>();
            filtro.Add("id_provincia", registro.Id_provincia.ToString());
            filtro.Add("tipo_padron", registro.Tipo_padron);
            filtro.Add("cuit", registro.Cuit.ToString());
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Select,
                tabla_defecto, campos_select_registros, filtro, null, new Point(), null, null,
                false, false, string.Empty),
                false, false, DAODB.TipoRetornoQuery.Tabla).Tabla;
        }
        #endregion
    }
}
