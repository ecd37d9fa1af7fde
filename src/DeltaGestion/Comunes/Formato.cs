namespace DeltaGestion
{
    /// <summary>Importes y cantidades como texto para mostrar en los campos de los formularios.</summary>
    public static class Formato
    {
        /// <summary>El valor con el formato dado; sin formato, con el formato numérico del sistema.</summary>
        public static string Moneda(decimal valor, string formato = null)
        {
            return valor.ToString(formato ?? Configuracion.FormatoNumericoSistema);
        }
    }
}
