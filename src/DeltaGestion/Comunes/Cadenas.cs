namespace DeltaGestion
{
    /// <summary>Textos de los formularios de alta y edición de tablas y de los avisos de AFIP.</summary>
    public static class Cadenas
    {
        public const string Atencion = "Atención";
        public const string AtencionEnMayusculas = "ATENCIÓN";
        public const string Error = "Error";
        public const string Guardar = "Guardar";

        public const string EditarMarcaArticulo = "Editar marca de artículo";
        public const string DebeIngresarlaMarca = "Debe ingresar la marca.";
        public const string LaMarcaYaExiste = "La marca ya existe.";
        public const string SeHaActulizadoLaMarca = "Se ha actualizado la marca.";
        public const string SeHaAgregadoLaMarca = "Se ha agregado la marca.";
        public const string ErrorAgregarMarca = "Error al agregar la marca.";

        /// <summary>{0} y {1}: saltos de línea; {2}: el mensaje del error.</summary>
        public const string AVISO_ERROR_AFIP = "Se produjo un error al comunicarse con AFIP.{0}{1}{2}";
    }
}
