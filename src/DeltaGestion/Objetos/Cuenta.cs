/*
 * Models a cash or bank account: its currency, payment means, whether it may collect or pay, a
 * CBU, a balance and a composition kind. Setting the composition kind sets the maximum amount
 * accepted without identifying the customer. Every constructor chains to the parameterless one,
 * which turns both permissions on. The short-id constructor then loads the account by Id through
 * CuentasNegocio.ObtenerCuenta, while the name constructors only set fields. ComposicionCuenta
 * holds one entry of an account with credit, debit, dates, number, drawer, bank and state.
 */
using System;
using System.Collections.Generic;
using DeltaGestion.Negocio;

namespace DeltaGestion.Objetos
{
    public class Cuenta
    {
        public enum TipoComposicion
        {
            Efectivo = 1,
            Cheque = 2,
            Saldo = 3,
            Retenciones = 4,
            // Kinds no composition above means: the purpose of the basic accounts made at start-up,
            // credit cards, catalogue cash boxes (cheque series) and the account paying orders.
            // Numbered after the ones above.
            CompraVenta = 5, Proveedores = 6, Clientes = 7, Sueldos = 8, Impuestos = 9, TarjetaCredito = 10,
            Cajacatalogo = 11, Pagos_Ordenes_Pago_Asociado = 12
        }

        public Cuenta()
        {
            if (this.Medios_pago == null)
                this.Medios_pago = new List<MedioPago>();
            // A new instance starts with both flags false, so this always turns both on; an
            // account that may only collect or only pay needs one flag cleared after construction.
            if (!this.Puede_cobrar && !this.Puede_pagar)
            {
                this.Puede_cobrar = true;
                this.Puede_pagar = true;
            }
        }

        public Cuenta(short id)
            : this()
        {
            // An id of 0 or less leaves an empty, unloaded account.
            if (id > 0)
            {
                this.Id = id;
                CuentasNegocio.ObtenerCuenta(
                                    this,
                                    CuentasNegocio.ObtenerCuentaPor.Id
                                );
            }
        }

        public Cuenta(string nombre)
            : this()
        {
            // Only the parameterless constructor has run, so Id is still 0 and this check always
            // passes. A null or empty name leaves Nombre null.
            if (this.Id < 1)
            {
                if (!string.IsNullOrEmpty(nombre))
                {
                    this.Nombre = nombre;
                }
            }
            if (this.Tipo_composicion == 0)
            {
                // Going through the setter also loads the cash maximum for the default Efectivo
                // kind.
                this.Tipo_composicion = (short)Cuenta.TipoComposicion.Efectivo;
            }
        }

        public Cuenta(string nombre, Cuenta.TipoComposicion tipo_composicion)
            : this()
        {
            this.Nombre = nombre;
            this.Tipo_composicion = (short)tipo_composicion;
        }

        // PROPIEDADES
        public short Id { get; set; }
        public int Id_empresa { get; set; }
        public string Nombre { get; set; }
        public Moneda Moneda { get; set; }
        public List<MedioPago> Medios_pago { get; set; }
        public bool Puede_cobrar { get; set; }
        public bool Puede_pagar { get; set; }
        /// <summary>
        /// Has no public setter; only the Tipo_composicion setter assigns it.
        /// </summary>
        private decimal _maximo_sin_identificar { get; set; }
        public decimal Maximo_sin_identificar { get { return _maximo_sin_identificar; } }
        private short _tipo_composicion { get; set; }

        /// _tipo_composicion::
        ///     Efectivo = 1
        ///     Cheque = 2
        ///     Saldo = 3
        ///     Retenciones = 4
        public short Tipo_composicion
        {
            get { return this._tipo_composicion; }
            set
            {
                this._tipo_composicion = value;
                // Efectivo and Cheque take the cash limit, and Retenciones takes the electronic
                // limit. Saldo, kinds 5 to 12 and any other value keep the previous maximum, which
                // is 0 on a new account. Example: changing from Efectivo to Saldo keeps the cash
                // limit.
                switch (this._tipo_composicion)
                {
                    case (short)TipoComposicion.Efectivo:
                    case (short)TipoComposicion.Cheque:
                        this._maximo_sin_identificar = Configuracion.FacturasMontoMaximoEfectivoCF;
                        break;
                    case (short)TipoComposicion.Retenciones:
                        this._maximo_sin_identificar = Configuracion.FacturasMontoMaximoElectronicoCF;
                        break;
                    case (short)TipoComposicion.Saldo:
                        break;
                }
            }
        }
        public string Cbu { get; set; }
        public decimal Saldo { get; set; }
    }

    public class ComposicionCuenta
    {
        public ComposicionCuenta()
        {
        }
        public int Id { get; set; }
        public short Tipo_composicion { get; set; }
        public decimal Credito { get; set; }
        public decimal Debito { get; set; }
        public DateTime Fecha_emision { get; set; }
        public DateTime Fecha_pago { get; set; }
        public long Numero { get; set; }
        public string Librador { get; set; }
        public string Banco { get; set; }
        public short Estado { get; set; }
    }
}
