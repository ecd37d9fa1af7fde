namespace DeltaGestion.Objetos
{
    /// <summary>
    /// Common view of a customer, supplier or carrier (Entidad and its descendants) for the search
    /// form and the best-name helpers.
    /// </summary>
    public interface IEntidad
    {
        int Id { get; set; }
        string Codigo { get; set; }
        long Cuit { get; set; }
        string Rsocial { get; set; }
        string Fantasia { get; set; }
    }
}
