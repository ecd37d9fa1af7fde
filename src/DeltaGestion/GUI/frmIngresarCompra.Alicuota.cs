namespace DeltaGestion.GUI
{
    public partial class frmIngresarCompra
    {
        /// <summary>VAT rate preselected in the rate combo: the general rate.</summary>
        private static class Aliquota
        {
            public const string TASA_GENERAL = "21%";
        }
    }
}
