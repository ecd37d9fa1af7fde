namespace DeltaGestion.Seguridad
{
    /// <summary>
    /// Ciphering of the texts the company parameters keep ciphered, over Criptografia.
    /// </summary>
    internal static class Cifrado
    {
        /// <summary>True when the text is a Criptografia cipher (it deciphers to another text).</summary>
        public static bool EsCifrada(string texto)
        {
            return string.IsNullOrEmpty(texto) || Criptografia.Desencriptar(texto) != texto;
        }

        /// <summary>Ciphers the text; descripcion names what it is, Criptografia's key ciphers it.</summary>
        public static string EncriptarPassword(string descripcion, string texto)
        {
            return Criptografia.Encriptar(texto);
        }
    }
}

namespace DeltaGestion.Negocio
{
    internal sealed partial class ParametrosEmpresaNegocio
    {
        private static class Recursos
        {
            public static class MensajesMostrar
            {
                public const string LISTA_DE_PRECIOS_PRINCIPAL_MAYUSCULA_SINGULAR = "LISTA DE PRECIOS PRINCIPAL";
            }
        }
    }
}
