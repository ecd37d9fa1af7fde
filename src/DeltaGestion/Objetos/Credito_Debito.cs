namespace DeltaGestion.Objetos
{
    /// <summary>A credit or debit note that can remove the receipts associated with it when voided.</summary>
    public class Credito_Debito : Documento
    {
        public bool Elimina_recibo_asociados { get; set; }
    }

    /// <summary>A receipt that can remove the later receipts when voided.</summary>
    public class Recibo : Documento
    {
        public bool Elimina_recibos_posteriores { get; set; }
    }
}
