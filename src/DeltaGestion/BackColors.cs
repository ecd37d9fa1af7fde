namespace DeltaGestion
{
    public static class BackColors
    {
        /// <summary>
        /// Background of a disabled control, the same FormEx gives them.
        /// </summary>
        public static System.Drawing.Color ControlDisabled
        {
            get { return Configuracion.Colores.BackColorPrincipalControlesDeshabilitados; }
        }
    }
}
