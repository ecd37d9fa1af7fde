namespace DeltaGestion.Objetos
{
    /// <summary>Opciones de la consulta del catalogo de articulos; nunca se guardaron, asi que valen 0 (sin usar).</summary>
    public partial class ParametrosEmpresa
    {
        /// <summary>Cantidad maxima de articulos a mostrar; 0 = sin limite.</summary>
        public int Mostrar_cantidad_articulos { get; set; }
        public int Distinto { get; set; }
        public int Desde_izquierda { get; set; }
        public int Negado { get; set; }
        public int Sensible_mayus_minus { get; set; }
        public int Comienza_discrimina { get; set; }
        public int Mostrar_mensajes { get; set; }
        public int LogCodigosParaActualizar { get; set; }
    }
}
