using System.Linq;

namespace DeltaGestion.GUI
{
    public partial class frmCostosProveedores
    {
        private static class GestionMonedas
        {
            /// <summary>Código de la moneda principal: la de factor 1.</summary>
            public static string MonedaPrincipal
            {
                get
                {
                    var moneda = DatosGenerales.monedas.FirstOrDefault(m => m.Factor == 1);
                    return moneda != null ? moneda.Codigo : string.Empty;
                }
            }
        }

        private static class GestionArticulos
        {
            /// <summary>Columna de la grilla de artículos que muestra el campo pedido.</summary>
            public static string NombreFisicoAMostrar(string campo)
            {
                switch (campo)
                {
                    case "COSTO_ARTICULO":
                        return CampoProducto.pcio_neto.ToString();
                    default:
                        return campo;
                }
            }
        }
    }
}
