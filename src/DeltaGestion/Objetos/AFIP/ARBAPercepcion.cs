/*
 * Holds one ARBA perception record with every field kept as a string, so dates, amounts and
 * receipt numbers keep whatever text format the caller sets. This class does no conversion or
 * validation.
 */
namespace DeltaGestion.Objetos.AFIP
{
    public class ARBAPercepcion
    {
        public ARBAPercepcion()
        { }

        public string cuit_contribuyente_percibido { get; set; }
        public string fecha_percepcion { get; set; }
        public string tipo_comprobante { get; set; }
        public string letra_comprobante { get; set; }
        public string numero_sucursal { get; set; }
        public string numero_emision { get; set; }
        public string monto_imponible { get; set; }
        public string importe_de_percepcion { get; set; }
        public string fecha_emision { get; set; }
        public string tipo_operacion { get; set; }
    }
}
