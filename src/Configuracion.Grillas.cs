using System;
using System.Drawing;

/// <summary>
/// Settings of Configuracion read by the document and purchase forms and never stored: each holds
/// its unset (default) value. The grid column names are the names the document query grid uses.
/// </summary>
public partial class Configuracion
{
    // Read-only / editing colours of the grids; unset (Color.Empty) means the grid's own colour.
    public static Color gridColorLectura = new Color();
    public static Color gridLetraLectura = new Color();
    public static Color cEdicion = new Color();
    public static Color cEdicionSelected = new Color();
    public static Color cEditableRO = new Color();
    public static Color cEditableROSelected = new Color();

    public static int CantidadItemsDGV;

    // Column names of the document query grid (frmConsultarDocumento).
    public static string ColumnaCodigo = "Codigo";
    public static string ColumnaDescripcion = "Descripcion";
    public static string ColumnaCantidad = "Cantidad";
    public static string ColumnaUnidadMedida = "Unidad_Medida";
    public static string ColumnaPrecioUnitario = "Precio_Unitario";
    public static string ColumnaAlicuotaDescuento = "Bonificacion";
    public static string ColumnaAlicuotaIVA = "Alicuota";
    public static string ColumnaTotal = "SubTotal";

    // Perceptions label/value texts of the invoicing form.
    public static string LabelPercepciones = "Percepciones";
    public static string LabelPercepcionesDisponibles = "Percepciones";
    public static string LabelPercepcionesValor = "Percepciones";
    public static string ValorPercepciones = "0";
    public static string ValorPercepcionesDisponible = "0";

    public static string LetraComprobanteCompraDefecto = string.Empty;

    public static class CopiasImpresion
    {
        public static int Presupuestos;
    }

    /// <summary>Registry type of the provincial gross-income registry; its name is hidden data.</summary>
    public static readonly ProveedorPadron ProveedorPremium = new ProveedorPadron();

    public sealed class ProveedorPadron
    {
        public string Id
        {
            get { throw new NotSupportedException("El tipo de padrón es un dato oculto que no forma parte de las fuentes."); }
        }
    }

    /// <summary>Numeric setting stored under that name; 0 when it was never stored.</summary>
    public static int GetValorPropiedad(string nombre)
    {
        return Valor_Configuracion(nombre, 0);
    }
}
