using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace DeltaGestion.DAO
{
    /// <summary>Formas de ArmarQuery que usa DocumentoDAO.</summary>
    sealed partial class DAODB
    {
        /// <summary>
        /// ArmarQuery por partes con la cultura de los valores. Los valores ya llegan como literales SQL
        /// (ArmarQuery no los reformatea), asi que la cultura no cambia la consulta.
        /// </summary>
        public static string ArmarQuery(TipoQuery tipoquery, string tabla, Dictionary<string, string> campos, Dictionary<string, string> where_campos_valores,
            Dictionary<string, string> group_by_campos, Point limit, Dictionary<string, List<Dictionary<string, string>>> ij,
            Dictionary<string, string> order_by_campos_pos, bool? asigna_alias, bool? crear_alias, CultureInfo cultura)
        {
            return ArmarQuery(tipoquery, tabla, campos, where_campos_valores, group_by_campos, limit, ij, order_by_campos_pos, asigna_alias, crear_alias, FALSE);
        }

        /// <summary>
        /// ArmarQuery con filtros por nombre: valoresCampo (campo = valor), ordenarPor (campo -> "a" ascendente,
        /// "d" descendente) y valoresConOR (cada entrada: lista de pares campo = valor unidos por OR, entre parentesis).
        /// Los filtros son IDictionary para que las llamadas por posicion sigan yendo a la forma de DAODB.cs.
        /// </summary>
        public static string ArmarQuery(TipoQuery tipoquery, string tabla, IDictionary<string, string> campos, IDictionary<string, string> valoresCampo,
            IDictionary<string, string> ordenarPor, IDictionary<string, List<Dictionary<string, string>>> valoresConOR = null)
        {
            Dictionary<string, string> where = valoresCampo == null ? new Dictionary<string, string>() : new Dictionary<string, string>(valoresCampo);
            if (valoresConOR != null)
            {
                foreach (KeyValuePair<string, List<Dictionary<string, string>>> conOR in valoresConOR)
                {
                    List<string> condiciones = new List<string>();
                    foreach (Dictionary<string, string> pares in conOR.Value)
                    {
                        foreach (KeyValuePair<string, string> par in pares)
                        {
                            condiciones.Add(campotabla(tabla, par.Key, true) + " = \"" + Escape(par.Value) + "\"");
                        }
                    }
                    where.Add("(" + string.Join(" OR ", condiciones) + ")", ParametrosDB.InsertarValores);
                }
            }
            Dictionary<string, string> orden = null;
            if (ordenarPor != null)
            {
                orden = new Dictionary<string, string>();
                foreach (KeyValuePair<string, string> campo in ordenarPor)
                {
                    orden.Add(campo.Key, campo.Value == "d" ? "DESC" : "ASC");
                }
            }
            return ArmarQuery(tipoquery, tabla, new Dictionary<string, string>(campos), where, orden);
        }

        /// <summary>Propiedades de la consulta que se leen del resultado.</summary>
        public enum QueryProperties
        {
            /// <summary>Id generado por el INSERT.</summary>
            INSERT_Id
        }

        /// <summary>Propiedad de la consulta ya corrida: INSERT_Id, el id que genero el INSERT.</summary>
        public int Registro(QueryProperties propiedad)
        {
            return Registro();
        }

        /// <summary>
        /// UPDATE de un campo desde otra tabla: condicion "campo_tabla = otra_tabla.campo"; la otra tabla entra en el UPDATE
        /// y el campo toma el valor de la columna de la otra tabla en las filas que cumplen la condicion.
        /// </summary>
        public static string ArmarQuery(TipoQuery tipoquery, string tabla, string campo, string condicion)
        {
            string[] partes = condicion.Split('=');
            string columna = partes[partes.Length - 1].Trim();
            string otra_tabla = columna.Substring(0, columna.LastIndexOf('.'));
            return ArmarQuery(tipoquery, tabla + "`, `" + otra_tabla,
                new Dictionary<string, string> { { campotabla(tabla, campo, true) + " = " + columna, ParametrosDB.InsertarValores } },
                new Dictionary<string, string> { { campotabla(tabla, partes[0].Trim(), true) + " = " + columna, ParametrosDB.InsertarValores } });
        }
    }

    /// <summary>Valores para las condiciones de ArmarQuery.</summary>
    internal static class SQLUtils
    {
        /// <summary>
        /// El valor como texto para ArmarQuery (enumerados por su numero); null da defaultValue
        /// (null o vacio: ArmarQuery lo escribe NULL).
        /// </summary>
        public static string GetAsSafeSQLParamString(object valor, string defaultValue = "")
        {
            if (valor == null)
            {
                return defaultValue;
            }
            if (valor is System.Enum)
            {
                return System.Convert.ToInt64(valor).ToString(CultureInfo.InvariantCulture);
            }
            return DAODB.Valor(valor);
        }
    }

    /// <summary>Tablas y columnas por nombre.</summary>
    internal static class Entidades
    {
        public static class Documento
        {
            public const string Nombre = "documentos";

            public static class Columnas
            {
                public const string Id_Unico = "Id";
                public const string ID_empresa = "Id_empresa";
                public const string Id_entidad = "Id_entidad";
                public const string Id_esperado = "Id_esperado";
                public const string Pendiente = "Pendiente";
                public const string No_gravado = "No_gravado";
                public const string Iva = "Iva";
                public const string Id_documento_padre = "Id_documento_padre";
                public const string Regimen = "Regimen";
            }
        }

        public static class Entidad
        {
            public const string Nombre = "entidades";

            public static class Columnas
            {
                public const string Id_unico = Nombre + ".Id";
            }
        }
    }
}

namespace DeltaGestion.Helpers
{
    /// <summary>Valores como literal de MySQL (los de DAODB.Valor).</summary>
    internal static class MySQLExtensions
    {
        /// <summary>Fecha y hora "yyyy-MM-dd HH:mm:ss".</summary>
        public static string ToMySQLString(this System.DateTime valor)
        {
            return DeltaGestion.DAO.DAODB.Valor(valor);
        }

        /// <summary>1 o 0.</summary>
        public static string ToMySQLString(this bool valor)
        {
            return DeltaGestion.DAO.DAODB.Valor(valor);
        }
    }
}

namespace DeltaGestion.Services
{
    internal static class CrudHelpers
    {
        /// <summary>
        /// Columna "tabla.id". Lleva ".", asi que ArmarQuery
        /// no la toma como alias y la columna sale con su propio nombre.
        /// </summary>
        public static string ColumnaId(string tabla)
        {
            return DeltaGestion.DAO.DAODB.campotabla(tabla, "id");
        }
    }
}

namespace DeltaGestion.DAO
{
    sealed partial class DocumentoDAO
    {
        /// <summary>Decimales con que se escriben los importes.</summary>
        private static class Decimales
        {
            /// <summary>La escala mayor de decimal: el valor va con toda su precision.</summary>
            public const int MAXIMO = 28;
        }
    }
}

namespace DeltaGestion.Comandos
{
    /// <summary>Valor de una marca 0/1 antes de convertirla.</summary>
    internal static class Indefinido
    {
        public const short NoConvertir = 0;
    }

    internal static class Convertir
    {
        /// <summary>Marca si/no como numero: 1.</summary>
        public const short ASiNoBoolean = 1;

        /// <summary>El texto como entero; lo que no es un numero da 0.</summary>
        public static int AInt(string valor)
        {
            int resultado;
            int.TryParse(valor, NumberStyles.Integer, CultureInfo.InvariantCulture, out resultado);
            return resultado;
        }
    }

    internal static class EnumServer
    {
        public enum Tipo
        {
            MySQL
        }
    }

    /// <summary>Valores como texto para ArmarQuery (los de DAODB.Valor).</summary>
    internal static class ConvertirDB
    {
        public static string A(object valor)
        {
            return DeltaGestion.DAO.DAODB.Valor(valor);
        }

        /// <summary>Numero con la cantidad de decimales dada (punto decimal, el de MySQL).</summary>
        public static string A(object valor, EnumServer.Tipo servidor, int decimales)
        {
            return DeltaGestion.DAO.DAODB.Valor(valor, decimales);
        }
    }

    internal static class Validar
    {
        public static bool NuloVacio(string valor)
        {
            return string.IsNullOrEmpty(valor);
        }
    }

    internal static class Calculo
    {
        /// <summary>Mismo texto sin distinguir mayusculas.</summary>
        public static bool EsIgualString(string a, string b)
        {
            return string.Equals(a, b, System.StringComparison.OrdinalIgnoreCase);
        }
    }

    internal static class EnumVenta
    {
        /// <summary>Tipos de emision por nombre; Controlador es el controlador fiscal.</summary>
        public static class TipoEmision
        {
            public const string Controlador = nameof(DeltaGestion.Objetos.PuntoVenta.TipoEmision.Fiscal);
        }
    }

    /// <summary>Booleanos como los guarda la base.</summary>
    internal static class EnumAPP
    {
        public const string TRUE = "1";
        public const string FALSE = "0";
    }
}

namespace DeltaGestion.FrameWork
{
    /// <summary>Diccionarios de pares campo = valor para los filtros de ArmarQuery.</summary>
    internal static class Pares
    {
        /// <summary>Campo de la empresa, con el que se filtra cada consulta de documentos.</summary>
        public const string CampoEmpresa = "Id_empresa";

        public static Dictionary<string, string> GetNewDictionary()
        {
            return new Dictionary<string, string>();
        }
    }

    /// <summary>Filtros OR de ArmarQuery (valoresConOR).</summary>
    internal static class OR
    {
        public static Dictionary<string, List<Dictionary<string, string>>> GetNewDictionary()
        {
            return new Dictionary<string, List<Dictionary<string, string>>>();
        }

        public static List<Dictionary<string, string>> GetNewList()
        {
            return new List<Dictionary<string, string>>();
        }
    }

    /// <summary>Valores de estado_doc.</summary>
    internal static class Estado
    {
        public const string AUTORIZADO = "AUTORIZADO";
    }
}
