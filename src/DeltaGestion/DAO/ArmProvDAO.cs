namespace DeltaGestion.DAO
{
    static class ArmProvDAO
    {
        /// <summary>
        /// Decimales de los importes segun los parametros de la empresa.
        /// </summary>
        public static int DecimalMoneda()
        {
            return Configuracion.Parametros.Decimales_p;
        }
    }
}
