namespace DeltaGestion
{
    public static class DBFrameWork
    {
        public static class Modelo
        {
            /// <summary>Columnas de la tabla de documentos imputados (nombre de columna = nombre del campo).</summary>
            public static class ColumnasImputados
            {
                public const string Id = "Id";
                public const string Fecha = "Fecha";
                public const string Tipo_docum_desc = "Tipo_docum_desc";
                public const string PvtaNro = "PvtaNro";
                public const string Impreso = "Impreso";
                public const string Total = "Total";
                public const string Monto_imputado_por_padre = "Monto_imputado_por_padre";
            }

            public static class Formatos
            {
                public const string FechaDateTime = "dd/MM/yyyy";
                /// <summary>Número de punto de venta con cuatro dígitos (7 -> "0007").</summary>
                public const string doc = "0000";
            }
        }

        public static class Utiles
        {
            public static class Construccion
            {
                /// <summary>La CUIT con guiones (Utils.FormatearCUIT).</summary>
                public static string cuit(ref long cuit)
                {
                    return Utils.FormatearCUIT(cuit);
                }
            }
        }
    }
}
