/*
 * Two plain data holders that keep every value as a string and have no behaviour of their own:
 * SIAPVenta carries one sale's receipt, buyer and amount fields, and SIAPAlicuota carries one VAT
 * rate line of a receipt.
 */
using DeltaGestion.DAO;

namespace DeltaGestion.Objetos.AFIP
{
    /// <summary>
    /// Values are stored exactly as given; nothing here formats, pads or checks them, so callers
    /// must supply the final text.
    /// </summary>
    public class SIAPVenta
    {
        public SIAPVenta() { }

        public string fecha_comprobante { get; set; }
        public string tipo_comprobante { get; set; }
        public string punto_venta { get; set; }
        public string comprobante_desde { get; set; }
        public string comprobante_hasta { get; set; }
        public string comprador_tipo_doc { get; set; }
        public string comprador_numero_doc { get; set; }
        public string rsocial { get; set; }
        public string importe_total { get; set; }
        public string no_gravado { get; set; }
        public string percepcion_no_cat { get; set; }
        public string exento { get; set; }
        public string percepcion_impuestos_nac { get; set; }
        public string percepcion_iibb { get; set; }
        public string percepcion_municipal { get; set; }
        public string impuestos_internos { get; set; }
        public string moneda { get; set; }
        public string tipo_de_cambio { get; set; }
        public string alicuotas_iva { get; set; }
        public string cod_operacion { get; set; }
        public string otros_tributos { get; set; }
        public string fecha_venc { get; set; }
    }

    /// <summary>
    /// A rate line matches its receipt only through tipo_comprobante, punto_venta and
    /// n_comprobante; nothing here enforces that the receipt exists.
    /// </summary>
    public class SIAPAlicuota
    {
        public SIAPAlicuota() { }

        public string tipo_comprobante { get; set; }
        public string punto_venta { get; set; }
        public string n_comprobante { get; set; }
        public string gravado { get; set; }
        public string alicuota_iva { get; set; }
        public string impuesto_liquidado { get; set; }
    }
}
