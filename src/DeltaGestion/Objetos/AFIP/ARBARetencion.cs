/*
 * Holds one ARBA withholding record as plain string properties, so amounts and dates keep the
 * caller's text format unchanged.
 */
namespace DeltaGestion.Objetos.AFIP
{
    public class ARBARetencion
    {
        public ARBARetencion()
        { }

        public string cuit_contribuyente_retenido { get; set; }
        public string fecha_retencion { get; set; }
        public string numero_sucursal { get; set; }
        public string numero_emision { get; set; }
        public string importe_retencion { get; set; }
        public string tipo_operacion { get; set; }
    }
}
