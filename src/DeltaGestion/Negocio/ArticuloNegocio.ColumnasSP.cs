/*
 * Column positions for the results of the article stored procedures, grouped in one nested class
 * per procedure. Every position is a read-only property whose getter passes the qualified name,
 * for example "ListaPrecio.IdMoneda", to Oculta. Oculta throws NotSupportedException with that
 * name in its message. So any code that reads a position fails at that read, with the column it
 * asked for, instead of getting an index back.
 */
using System;

namespace DeltaGestion.Negocio
{
    public partial class ArticuloNegocio
    {
        /// <summary>
        /// Posiciones de columnas en los resultados de los procedimientos almacenados de artículos.
        /// Esos procedimientos y sus posiciones no forman parte de las fuentes: cada consulta falla y lo dice.
        /// </summary>
        private static class ColumnasSP
        {
            public static class ListaPrecio
            {
                public static int IdMoneda { get { return Oculta("ListaPrecio.IdMoneda"); } }
            }

            public static class ArticuloCargarTodos
            {
                public static int Articulo { get { return Oculta("ArticuloCargarTodos.Articulo"); } }
            }

            public static class ArticuloCargarTodosConPrecio
            {
                public static int PrecioConIVA { get { return Oculta("ArticuloCargarTodosConPrecio.PrecioConIVA"); } }
                public static int PrecioConIVAporc5 { get { return Oculta("ArticuloCargarTodosConPrecio.PrecioConIVAporc5"); } }
                public static int PrecioConIVAporc10 { get { return Oculta("ArticuloCargarTodosConPrecio.PrecioConIVAporc10"); } }
                public static int PrecioSinIVA { get { return Oculta("ArticuloCargarTodosConPrecio.PrecioSinIVA"); } }
                public static int PrecioSinIVAporc2 { get { return Oculta("ArticuloCargarTodosConPrecio.PrecioSinIVAporc2"); } }
                public static int PrecioSinIVAporc3 { get { return Oculta("ArticuloCargarTodosConPrecio.PrecioSinIVAporc3"); } }
            }

            private static int Oculta(string columna)
            {
                throw new NotSupportedException("ColumnasSP." + columna + ": the stored procedure column positions are hidden data, not part of the sources.");
            }
        }
    }
}
