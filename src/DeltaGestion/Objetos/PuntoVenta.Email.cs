namespace DeltaGestion.Objetos
{
    public partial class PuntoVenta
    {
        // E-mail account of the point of sale that the document e-mail reads; settings with no column, so unset
        // (the e-mail queue sends with the system's account).
        public string Email_host { get; set; } = string.Empty;
        public int Email_puerto { get; set; }
        public bool Email_ssl { get; set; }
        public string Email_de_direccion { get; set; } = string.Empty;
        public string Email_de_nombre { get; set; } = string.Empty;
        public string Email_usuario { get; set; } = string.Empty;
        public string Email_clave { get; set; } = string.Empty;
        public string Email_copia_a { get; set; } = string.Empty;
    }
}
