/*
 * Plain data classes for general reference tables: payment methods, units of measure, currencies,
 * price lists, phone types, and the phones and emails attached to an entity. The id constructors
 * of MedioPago, UnidadMedida, Moneda, TipoTelefono and ListaPrecio store the key on the new
 * instance and pass that same instance to a TablasGeneralesNegocio lookup, ignoring the returned
 * value, so whatever the lookup loads reaches the object through the reference. Enums carry the
 * stored codes, and UnidadMedida.StaticCampos turns its Campos values into column names of the
 * article units table. ListaPrecio's id constructor builds on the defaults set by its
 * parameterless constructor.
 */
using System;
using System.Web;
using DeltaGestion.Negocio;

namespace DeltaGestion.Objetos
{
    public class MedioPago
    {
        public enum TipoMedioPago
        {
            Generico = 0,
            RetencionIIBB = 2,
            RetencionIVA = 5,
            RetencionGanancias = 7,
            Cheque = 22,
            // SUSS withholdings and current-account payments, which no kind above means; numbered
            // apart from the codes above.
            RetenSuss = 27, CTACTE = 29
        }

        public MedioPago()
        { }

        public MedioPago(short id)
            : this()
        {
            // Ids of zero or less skip the lookup, so Id stays 0 and every other field keeps its
            // default.
            if (id > 0)
            {
                Id = id;
                // The lookup fills this instance; the returned object is not used.
                MedioPago medioPago = TablasGeneralesNegocio.ObtenerMedioPago(
                    this, 
                    TablasGeneralesNegocio.ObtenerMedioPagoPor.Id);
            }

            // Runs after any lookup and also for id 0, so new MedioPago(0) ends with both flags
            // true; a loaded method with both flags false is likewise treated as usable for paying
            // and collecting.
            if (!Puede_cobrar && !Puede_pagar)
            {
                Puede_cobrar = true;
                Puede_pagar = true;
            }
        }

        public MedioPago(string nombre)
            : this()
        {
            // Null, empty or whitespace-only names leave Nombre null; no lookup is made by name
            // here.
            if (!String.IsNullOrWhiteSpace(nombre))
            {
                Nombre = nombre;
            }
        }

        public short Id_relacion { get; set; }

        public short Id { get; set; }
        public string Nombre { get; set; }
        public bool Puede_pagar { get; set; }
        public bool Puede_cobrar { get; set; }
        public string Alias { get; set; }
        public bool Cuenta_asociada_puede_pagar { get; set; }
        public bool Cuenta_asociada_puede_cobrar { get; set; }
        public TipoMedioPago Tipo { get; set; }
        /// <summary>Payment method applied with a purchase; not stored, so it reads false.</summary>
        public bool ConCompraAplicacion { get; set; }

        /// <summary>
        /// Names of the collection methods that exist without a stored payment method.
        /// </summary>
        public enum Cobranza
        {
            Saldo_a_favor
        }
        public short Id_asociado { get; set; }
        public short _marcaDB { get; set; }
    }

    public class UnidadMedida
    {
        public UnidadMedida()
        { }

        public UnidadMedida(short id)
            : this()
        {
            if (id > 0)
            {
                Id = id;
                // Same pattern as MedioPago: the instance itself goes to the lookup by Id and the
                // returned object is not kept.
                UnidadMedida unidadMedida = TablasGeneralesNegocio.ObtenerUnidadMedida(
                    this, 
                    TablasGeneralesNegocio.ObtenerUnidadMedidaPor.Id);
            }
        }

        public int Id_relacion { get; set; }
        public short Id { get; set; }
        public string Codigo { get; set; }
        public string Nombre { get; set; }
        public decimal Factor { get; set; }
        public decimal Recargo { get; set; }
        public decimal Descuento { get; set; }
        public decimal Precio_venta { get; set; }
        public decimal Costo_promedio { get; set; }
        public short _marcaDB { get; set; }

        /// <summary>
        /// The cast keeps only the low 16 bits in an unchecked context, so 70000 becomes 4464 and
        /// values above 32767 can turn negative, which then skips the lookup.
        /// </summary>
        public UnidadMedida(int id) : this((short)id) { }

        /// <summary>No unit selected.</summary>
        public static readonly UnidadMedida Nulo = null;

        /// <summary>Columns of the article's units (articulos_unidades).</summary>
        public enum Campos { Id, Factor, Descuento, Recargo }

        /// <summary>
        /// Maps a Campos value to its column name; any value that matches no case, including an
        /// out-of-range cast, falls to the default and yields the recargo column.
        /// </summary>
        public static string StaticCampos(Campos campo)
        {
            switch (campo)
            {
                case Campos.Id: return "ttun_tipounidadmedida_ttun_id";
                case Campos.Factor: return "ttun_factor";
                case Campos.Descuento: return "ttun_descuento";
                default: return "ttun_recargo";
            }
        }
    }

    public class Moneda
    {
        public Moneda()
        { }

        public Moneda(short id)
            : this()
        {
            if (id > 0)
            {
                Id = id;
                // Only ids above zero reach the lookup; other ids leave an empty Moneda with Id 0.
                Moneda moneda = TablasGeneralesNegocio.ObtenerMoneda(this, TablasGeneralesNegocio.ObtenerMonedaPor.Id);
            }
        }

        public short Id { get; set; }
        public string Codigo { get; set; }
        public string Nombre { get; set; }
        public decimal Factor { get; set; }
        public bool Autoactualizar { get; set; }
    }

    public class ListaPrecio
    {
        // Columns of the article price-list rows (TablasGeneralesDAO.ObtenerListasPreciosArticulo:
        // pm.* plus the general list name as nombre_lp).
        public const string ColId = "id";
        public const string ColIdListaPrecio = "id_precio_lista";
        public const string ColNombreListaPrecio = "nombre_lp";

        public enum TipoLista
        {
            Automatica = 0,
            Manual = 1
        }

        public enum TipoPrecio
        {
            Porcentual = 0,
            PrecioFijo = 1,
            // Other names the callers use for the same values.
            Fijo = PrecioFijo, fijo = PrecioFijo
        }

        public enum PrecioBase
        {
            Venta = 1,
            Costo = 2,
            Utilidad = 3,
            // Customer categories offered as a base by the price-list form; no base above means
            // them. Numbered apart from the ones above.
            ConsumidorFinal = 7, Distribuidor = 9, Mayorista = 10
        }

        /// <summary>
        /// Defaults give an automatic, percentage list based on cost with no general list, and a
        /// currency factor of 1 so Precio_fijo_moneda_local starts equal to Precio_fijo after
        /// rounding.
        /// </summary>
        public ListaPrecio()
        {
            Tipo_lista = TipoLista.Automatica;
            Tipo_precio = TipoPrecio.Porcentual;
            Precio_base = PrecioBase.Costo;
            Id_precio_lista = 0;
            Factor_moneda = 1;
        }

        public ListaPrecio(int id, int id_articulo = 0, int id_precio_lista = 0)
            : this()
        {
            // When both keys are positive, the general list id wins: ListaPrecio(5, 0, 3) sets
            // only Id_precio_lista = 3 and looks up by it, leaving Id at 0. id_articulo is passed
            // through on both paths.
            if (id > 0 || id_precio_lista > 0)
            {
                if (id_precio_lista > 0)
                {
                    Id_precio_lista = id_precio_lista;
                    ListaPrecio listaPrecio = TablasGeneralesNegocio.ObtenerListaPrecio(this, TablasGeneralesNegocio.ObtenerListaPrecioPor.Id_precio_lista, id_articulo);
                }
                else
                {
                    Id = id;
                    ListaPrecio listaPrecio = TablasGeneralesNegocio.ObtenerListaPrecio(this, TablasGeneralesNegocio.ObtenerListaPrecioPor.Id, id_articulo);
                }
            }
            else if (id == 0)
            {
                ListaPrecio listaPrecioArticulo = TablasGeneralesNegocio.ObtenerListaPrecioArticulo();
                Nombre = listaPrecioArticulo.Nombre;
            }
        }

        public int Id { get; set; }
        public int Id_precio_lista { get; set; }
        public string Nombre { get; set; }
        public decimal Recargo { get; set; }
        public decimal Descuento { get; set; }
        public decimal Porcentaje_articulo { get; set; }
        public decimal Precio_fijo { get; set; }
        public decimal Precio_fijo_moneda_local
        {
            get
            {
                // A factor of zero is taken as 1, so a list whose factor was cleared still
                // converts: Precio_fijo 12.5 with factor 0 gives 12.5, with factor 1.2 gives 15,
                // before rounding to Configuracion.Parametros.Decimales_n places.
                decimal factor = Factor_moneda;

                if (factor.Equals(0))
                {
                    factor = 1;
                }

                return Utils.redondear(Precio_fijo * factor, Configuracion.Parametros.Decimales_n, true);
            }
        }
        public string Tecla { get; set; }
        public TipoLista Tipo_lista { get; set; }
        public TipoPrecio Tipo_precio { get; set; }
        public PrecioBase Precio_base { get; set; }
        public bool Es_promocional { get; set; }
        public bool Es_manual { get; set; }
        public int Temp_id { get; set; }
        public decimal Factor_moneda { get; set; }

    }

    public class TipoTelefono
    {
        public TipoTelefono()
        { }

        /// <summary>
        /// Unlike the other id constructors this one does not chain this(), and it sets Id before
        /// testing it, so a non-positive id is still stored as given.
        /// </summary>
        public TipoTelefono(short id)
        {
            Id = id;

            if (Id > 0)
            {
                TipoTelefono tipoTelefono =
                    TablasGeneralesNegocio.ObtenerTipoTelefono(this, TablasGeneralesNegocio.ObtenerTipoTelefonoPor.Id);
            }
        }

        public short Id { get; set; }
        public string Nombre { get; set; }
    }

    public class EntidadTelefono
    {
        public EntidadTelefono()
        { }

        public int Id { get; set; }
        public TipoTelefono Tipo { get; set; }
        public string Numero { get; set; }
        public string Contacto { get; set; }
        public string _tempID { get; set; }
    }

    public class EntidadEmail
    {
        public EntidadEmail()
        { }

        public int Id { get; set; }
        public string Nombre { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Typed as Email.TipoDestinatario (to, cc, bcc), not the nested enum declared below.
        /// </summary>
        public Email.TipoDestinatario Tipo_destinatario { get; set; }

        /// <summary>
        /// Kind of recipient chosen for the address (customer, supplier, ...), which no
        /// Email.TipoDestinatario value (to, cc, bcc) means; stored in the same column as
        /// Email.TipoDestinatario (1-3), so it is numbered after it.
        /// </summary>
        public enum TipoDestinatario { Cliente = 4, Proveedor = 5, RepresentanteIngresosBrutos = 6, Otros = 7 }
        public bool Recibe_facturas { get; set; }
        public bool Recibe_reclamo_deuda { get; set; }
        public bool Recibe_ordenes_compra { get; set; }
        public bool Recibe_ordenes_pago { get; set; }
        public bool Eliminado { get; set; }
    }

}
