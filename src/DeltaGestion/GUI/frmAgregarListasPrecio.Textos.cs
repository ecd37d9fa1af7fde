namespace DeltaGestion.GUI
{
    public partial class frmAgregarListasPrecio
    {
        // Texts of the price list form: base price choices, action choices and group captions.
        private static class mTexto
        {
            public const string Campo_BaseDePrecio = "Precio base";
            public const string cliente_mayorista = "Cliente mayorista";
            public const string cliente_distribuidor = "Cliente distribuidor";
            public const string cliente_consumidor_final = "Consumidor final";
            public const string precio_recargo = "Recargo";
            public const string precio_descuento = "Descuento";

            public static class ProgrQuantumComercialAgrList
            {
                // Caption of the percentage group for the chosen action ("Recargo" or "Descuento").
                public static string cambiarTexto(string nombreControl, string accion)
                {
                    return "Porcentaje de " + accion.ToLower();
                }
            }
        }
    }
}
