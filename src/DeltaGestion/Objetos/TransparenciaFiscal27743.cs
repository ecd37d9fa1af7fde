using DeltaGestion;
using DeltaGestion.Negocio;
using System;
using DeltaGestion.Objetos;

namespace DeltaGestion.Objetos
{
    /// <summary>
    /// Represent a tax that is shown in the receips.
    /// </summary>
    sealed class TransparenciaFiscal27743
    {
        /// <summary>
        /// Leaves Impuesto and Moneda null and Total zero.
        /// </summary>
        public TransparenciaFiscal27743() { }
        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="TransparenciaFiscal27743"/> (con los impuestos si fuera necesario).
        /// </summary>
        /// <param name="impuesto">Impuesto.</param>
        /// <param name="moneda">Moneda.</param>
        /// <param name="total">Total.</param>
        public TransparenciaFiscal27743(string impuesto = null, string moneda = null, decimal total = 0)
            : this()
        {
            this.Impuesto = impuesto;
            this.Moneda = moneda;
            this.Total = total;
        }

        /// <summary>
        /// Impuesto.
        /// </summary>
        public String Impuesto { get; set; }

        /// <summary>
        /// Tipo de moneda.
        /// </summary>
        public String Moneda { get; set; }

        /// <summary>
        /// Total por impuesto a mostrar.
        /// </summary>
        public decimal Total { get; set; }
    }
}
