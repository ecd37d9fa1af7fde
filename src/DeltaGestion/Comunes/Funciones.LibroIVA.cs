using System.ComponentModel;

namespace DeltaGestion
{
    public static partial class Funciones
    {
        /// <summary>Letras del libro de IVA: la entrada en blanco (todas) y las letras que puede emitir la empresa.</summary>
        public static BindingList<string> Letras_IVA()
        {
            BindingList<string> letras = new BindingList<string> { "" };
            foreach (string letra in Negocio.DocumentoNegocio.ObtenerLetrasPosibles()) { letras.Add(letra); }
            return letras;
        }
    }
}
