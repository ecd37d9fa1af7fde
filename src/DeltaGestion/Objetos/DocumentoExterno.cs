
/*
 * Wraps a document as seen from outside the program: its type and letter, the AFIP voucher code
 * derived from them at construction, the point-of-sale number, and a printed value.
 */
namespace DeltaGestion.Objetos
{
    public class DocumentoExterno
    {

        public DocumentoExterno(short tipo_docum, string letra, int numero_punto_venta, int impreso)
        {
            this.tipo_docum = tipo_docum;
            this.letra = letra;
            // Asks the business layer for the AFIP code from a temporary Documento that carries
            // only the type and letter, so the code is fixed once here and is not updated if
            // tipo_docum or letra change later.
            short cod_afip = Negocio.DocumentoNegocio.ObtenerCodigoComprobanteAFIP(new Objetos.Documento() { Tipo_docum = this.tipo_docum, Letra = this.letra });
            this.codigo_documento_afip = cod_afip;
            this.numero_punto_venta = numero_punto_venta;
            this.impreso = impreso;
        }

        public short tipo_docum { get; set; }
        public string letra { get; set; }
        public short codigo_documento_afip { get; set; }
        public int numero_punto_venta { get; set; }
        public int impreso { get; set; }



    }
}
