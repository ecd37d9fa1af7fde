namespace DeltaGestion.Objetos
{
    /// <summary>
    /// One line of a document: article, quantity, unit, price, discount, VAT and totals.
    /// </summary>
    public class DocumentoItem
    {
        /// <summary>
        /// How the line affects stock; SinEspecificar is the default value zero.
        /// </summary>
        public enum RelacionStock
        {
            SinEspecificar,
            /// <summary>
            /// relation con el stock: disminuye
            /// </summary>
            Decrementa,
            /// <summary>
            /// relation con el stock: aumenta
            /// </summary>
            Incrementa,
            /// <summary>
            /// relation con el stock: No afecta
            /// </summary>
            NoAfecta,
            /// <summary>
            /// relation con el stock: restablecido
            /// </summary>
            Restablece,
            // Relations no value above means: stock taken in through the delivery-note sheet
            // (sales, return and internal notes alike, so no one direction), and stock reserved
            // by orders. Numbered after the ones above.
            IngresaPlanilla = 5, Reserva = 6
        }
        public DocumentoItem() { }
        public int Id { get; set; }
        public int Id_documento { get; set; }
        public int Id_articulo { get; set; }
        public short Id_unidad_medida { get; set; }
        public string GTIN { get; set; }
        public string Codigo { get; set; }
        public string Descripcion { get; set; }
        public decimal Cantidad { get; set; }
        public string Unidad_medida { get; set; }
        public decimal Unidad_medida_factor { get; set; }
        public decimal Moneda_factor { get; set; }
        public string Lote { get; set; }
        public decimal Peso { get; set; }
        public string Marca { get; set; }
        public string Marca_actual { get; set; }
        public decimal Precio_unitario
        {
            get;
            set;
        }
        public decimal Descuento { get; set; }
        public decimal IVA { get; set; }
        public decimal IVA_Valor { get; set; }
        public bool Impuesto_interno_es_porcentual { get; set; }
        public decimal Impuestos_internos_neto { get; set; }
        public decimal Total { get; set; }
        public decimal Total_gravado_neto { get; set; }
        public bool Controla_stock { get; set; }
        
       
        /// <summary>
        /// Contiene la descripción del descuento aplicado
        /// </summary>
        public string Titulo_descuento { get; set; }

        /// <summary>
        /// MemberwiseClone copies reference fields too, so the clone shares them; Id and
        /// Id_documento are zeroed so the copy reads as a new line not yet tied to any document.
        /// </summary>
        public DocumentoItem ShallowClone()
        {
            DocumentoItem doc = (DocumentoItem)this.MemberwiseClone();
            doc.Id = 0;
            doc.Id_documento = 0;
            return doc;
        }
    }
}
