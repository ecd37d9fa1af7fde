namespace DeltaGestion.Objetos
{
    public partial class Documento
    {
        /// <summary>Alias of the issuing company that the document e-mail carries; no load sets it, so empty.</summary>
        public string Empresa_alias { get; set; } = string.Empty;
        /// <summary>Tick of the pending-authorization list's selection column; never stored.</summary>
        public bool Seleccionado { get; set; }
    }
}
