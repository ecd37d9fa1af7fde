using System;

namespace DeltaGestion.Objetos.AFIP
{
    /// <summary>Raised when an IIBB tax-roll file or its province cannot be imported.</summary>
    public class ExcepcionPadronIIBBInvalido : Exception
    {
        public ExcepcionPadronIIBBInvalido(string mensaje) : base(mensaje) { }
    }
}
