/*
 * Holds one catalogue article: its codes, prices, costs, taxes, stock figures, units, suppliers,
 * price lists, photos and barcodes. The parameterless constructor sets a default category and
 * empty supplier, price list, photo, barcode and stock-movement collections. The loading
 * constructors chain to it, set Id or Codigo, then hand the instance to
 * ArticuloNegocio.CargarArticulos, which fills it by that key. The read-only properties derive
 * local-currency cost and price, the internal-tax amount and the available and replenishment stock
 * from the stored fields and Configuracion settings. StaticCampos turns a Campos value into the
 * column name used when reading prices.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DeltaGestion.Negocio;

namespace DeltaGestion.Objetos
{
    public class Articulo
    {
        /// <summary>
        /// UnidadesMedidas is not created here and stays null until something assigns it, so
        /// readers must check for null as UnidadMedidaNombre does.
        /// </summary>
        public Articulo()
        {
            if (this.Rubro == null)
                this.Rubro = new RubroArticulo(1, false);
            if (this.Proveedores == null)
                this.Proveedores = new List<ProveedorArticulo>();
            if (this.Listas_precio == null)
                this.Listas_precio = new List<ListaPrecio>();
            if (this.Fotografias == null)
                this.Fotografias = new List<FotografiaArticulo>();
            if (this.Codigos_barra == null)
                this.Codigos_barra = new BindingList<CodigoBarrasArticulo>();
            if (this.Movimientos_stock == null)
                this.Movimientos_stock = new List<ArticuloMovimientoStock>();
        }

        /// <summary>
        /// Id is assigned before the call because the lookup is asked to search by Cargar.Id; with
        /// an id of 0 or less nothing is loaded and the instance keeps only the defaults from the
        /// parameterless constructor.
        /// </summary>
        public Articulo(int id, ListaPrecio lista = null, bool ConvertirMoneda = false, bool CargarProveedores = false, bool CargarPrecios = false) :
            this()
        {
            if (id > 0)
            {
                this.Id = id;
                ArticuloNegocio.CargarArticulos(
                        this,
                        ArticuloNegocio.Cargar.Id,
                        lista,
                        ConvertirMoneda,
                        CargarProveedores,
                        CargarPrecios
                    );
            }
        }

        /// <summary>
        /// Loads by code only when the code is non-empty; suppliers are always requested here (the
        /// fifth argument is true), unlike the id overload where it is optional.
        /// </summary>
        public Articulo(string codigo, ListaPrecio lista = null, bool ConvertirMoneda = false, bool CargarPrecios = false) :
            this()
        {
            if (!string.IsNullOrEmpty(codigo))
            {
                // Codigo must be set first, since the lookup searches by Cargar.codigo.
                this.Codigo = codigo;
                ArticuloNegocio.CargarArticulos(
                        this,
                        ArticuloNegocio.Cargar.codigo,
                        lista,
                        ConvertirMoneda,
                        true,
                        CargarPrecios
                    );
            }
        }

        // Propiedades
        public int Id { get; set; }
        public string Codigo { get; set; }
        public string Descripcion { get; set; }
        public RubroArticulo Rubro { get; set; }
        public Moneda Moneda { get; set; }
        public MarcaArticulo Marca { get; set; }
        public decimal Costo_promedio { get; set; }
        /// <summary>
        /// Picks a factor in steps where each later positive value replaces the earlier one:
        /// Moneda.Factor (only when it is positive and not 1), then Moneda_factor_cambio, then
        /// Marca.Factor_cambio. It converts only when FacturarMonedaLocal is on, a factor was found
        /// and the cost is non-zero; otherwise it returns Costo_promedio unchanged. Example: Factor
        /// 1, Moneda_factor_cambio 350, no brand factor, cost 10 gives 3500, rounded to
        /// Decimales_n.
        /// </summary>
        public decimal Costo_promedio_moneda_local
        {
            get
            {
                decimal _factor_cambio = 0;
                if (this.Moneda != null)
                {
                    if (this.Moneda.Factor != 1)
                    {
                        if (this.Moneda.Factor > 0)
                        {
                            _factor_cambio = this.Moneda.Factor;
                        }
                    }
                }
                if (this.Moneda_factor_cambio > 0) { _factor_cambio = this.Moneda_factor_cambio; }
                // Unlike Precio_venta_moneda_local, the brand factor wins here even when Moneda is
                // null or coded USD.
                if (this.Marca != null)
                {
                    if (this.Marca.Factor_cambio > 0)
                    {
                        _factor_cambio = this.Marca.Factor_cambio;
                    }
                }
                if (Configuracion.FacturarMonedaLocal)
                {
                    if (_factor_cambio > 0)
                    {
                        if (this.Costo_promedio != 0)
                        {
                            return Utils.redondear(this.Costo_promedio * _factor_cambio,
                                        Configuracion.Parametros.Decimales_n);
                        }
                    }
                }
                return this.Costo_promedio;
            }
        }
        public decimal Imp_internos_monto { get; set; }
        public bool Imp_internos_es_porcentual { get; set; }
        /// <summary>
        /// When the tax is a percentage, it strips from Precio_venta whatever rates that price
        /// includes, then applies Imp_internos_monto percent to that net price. Example: price 121,
        /// IVA 21 included, internal tax 10 not included: 100*121/121 = 100, and 10*100/100 = 10.
        /// When the tax is not a percentage, Imp_internos_monto is returned as a fixed amount. Iva
        /// is read only when Precio_venta_incluye_IVA is true, so it must be set in that case.
        /// </summary>
        public decimal Imp_internos_valor_neto
        {
            get
            {
                if (this.Imp_internos_es_porcentual)
                {
                    decimal _precio = this.Precio_venta;
                    decimal _iva = 0;
                    if (this.Precio_venta_incluye_IVA)
                        _iva = this.Iva.Porcentaje;
                    if (this.Precio_venta_incluye_ImpInt)
                        _iva += this.Imp_internos_monto;
                    if (_iva > 0)
                    {
                        _precio = (100 * this.Precio_venta) / (100 + _iva);
                        _precio = Utils.redondear(_precio, Configuracion.Parametros.Decimales_n);
                    }
                    return Utils.redondear((this.Imp_internos_monto * _precio) / 100, Configuracion.Parametros.Decimales_n);
                }
                return this.Imp_internos_monto;
            }
        }

        public decimal Utilidad { get; set; }
        public decimal Utilidad_Porcentual { get; set; }
        public decimal Precio_venta { get; set; }

        /// <summary>
        /// Este es el valor que se suelen convertir los precios
        /// A pesar del nombre del campo, este solo es utilizado para convertir y no para hacer calculos
        /// </summary>
        public decimal Moneda_factor_cambio { get; set; }
        /// <summary>
        /// Same factor steps as Costo_promedio_moneda_local, except that the brand factor replaces
        /// the others only when Moneda has a code that, trimmed and lower-cased, does not start
        /// with "usd". Example: Moneda_factor_cambio 350, brand factor 400 and code "USD": 350 is
        /// kept, so price 2 gives 700. The same values with code "EUR" give 800.
        /// </summary>
        public decimal Precio_venta_moneda_local
        {
            get
            {
                decimal _factor_cambio = 0;
                if (this.Moneda != null)
                {
                    if (this.Moneda.Factor != 1)
                    {
                        if (this.Moneda.Factor > 0)
                        {
                            _factor_cambio = this.Moneda.Factor;
                        }
                    }
                }
                if (this.Moneda_factor_cambio > 0) { _factor_cambio = this.Moneda_factor_cambio; }
                if (this.Marca != null)
                {
                    if (this.Marca.Factor_cambio > 0)
                    {
                        if (this.Moneda != null)
                        {
                            if (!string.IsNullOrEmpty(this.Moneda.Codigo))
                            {
                                // Codes shorter than three characters never match "usd".
                                if (!this.Moneda.Codigo.ToLower().Trim().StartsWith("usd".ToLower().Trim(), StringComparison.Ordinal))
                                {
                                    _factor_cambio = this.Marca.Factor_cambio;
                                }
                            }
                        }
                    }
                }
                if (Configuracion.FacturarMonedaLocal)
                {
                    if (_factor_cambio > 0)
                    {
                        if (this.Precio_venta != 0)
                        {
                            return Utils.redondear(this.Precio_venta * _factor_cambio, Configuracion.Parametros.Decimales_n);
                        }
                    }
                }
                return this.Precio_venta;
            }
        }
        public decimal Precio_con_iva { get; set; }
        public decimal Precio_final { get; set; }
        public decimal _valor_actualizado { get; set; }
        public decimal Peso { get; set; }
        public string Observaciones { get; set; }
        public string Referencia_deposito { get; set; }
        public bool Precio_venta_incluye_IVA { get; set; }
        public bool Precio_venta_incluye_ImpInt { get; set; }
        public IVA Iva { get; set; }
        public List<UnidadMedida> UnidadesMedidas { get; set; }
        /// <summary>Name of the unit of measure chosen for the article; while none was chosen, the
        /// name of its first unit.</summary>
        public string UnidadMedidaNombre
        {
            get { return _unidadMedidaNombre ?? (UnidadesMedidas != null && UnidadesMedidas.Count > 0 ? UnidadesMedidas[0].Nombre : null); }
            set { _unidadMedidaNombre = value; }
        }
        private string _unidadMedidaNombre;
        public List<ProveedorArticulo> Proveedores { get; set; }
        public List<ListaPrecio> Listas_precio { get; set; }
        public bool Controla_stock { get; set; }
        public decimal Stock_minimo { get; set; }
        public decimal Stock_disponible
        {
            get
            {
                // Clamped at zero, so over-promised stock shows as 0 available rather than a
                // negative amount. Example: 10 on hand and 12 promised gives 0.
                decimal _stock_disponible = this.Stock_actual - this.Stock_prometido;

                return _stock_disponible > 0 ? _stock_disponible : 0;
            }
        }
        public decimal Stock_actual { get; set; }
        public decimal Stock_prometido { get; set; }
        public decimal Stock_reposicion
        {
            get
            {
                // The amount needed to cover promised stock and still keep the minimum, never
                // negative. Example: 5 on hand, 8 promised and a minimum of 3 gives (8 - 5) + 3 =
                // 6.
                decimal _stock_reposicion = (Stock_prometido - Stock_actual) + Stock_minimo;

                return _stock_reposicion > 0 ? _stock_reposicion : 0;
            }
        }
        public List<ArticuloMovimientoStock> Movimientos_stock { get; set; }
        public DateTime Ultimo_precio { get; set; }
        public string Ultimo_precio_str
        {
            // An unset date (DateTime.MinValue) shows the placeholder pattern. In the format
            // string, "/" is the current culture's date separator, so the output can differ by
            // culture.
            get { return Ultimo_precio == DateTime.MinValue ? "dd/mm/aaaa" : "" + Ultimo_precio.ToString("dd/MM/yyyy") + ""; }
        }
        public List<FotografiaArticulo> Fotografias { get; set; }
        public BindingList<CodigoBarrasArticulo> Codigos_barra { get; set; }
        public string Codigo_plu { get; set; }
        public bool Es_pesable { get; set; }
        /// <summary>Voided article; no column holds it, so it stays false.</summary>
        public bool Anulado { get; set; }

        /// <summary>Same as Controla_stock.</summary>
        public bool Se_controla_stock { get { return Controla_stock; } }

        /// <summary>Id of the generic ("varios") item lines.</summary>
        public const int IdArticuloVarios = Constantes.ItemGenerico;

        // Arguments of the loading constructor that leave out the conversion to the price list,
        // the suppliers and the prices.
        public const bool NO_INCLUIR_LISTA = false;
        public const bool NO_INCLUIR_PROVEEDORES = false;
        public const bool NO_INCLUIR_KITS = false;

        /// <summary>Columns of the article rows read by the price calculation.</summary>
        public enum Campos { PrecioVigente, CostoVigente, Costo_promedio, Precio_promedio }

        /// <summary>
        /// Column name of the field in the article tables (articulos.precio_venta,
        /// precio_compra, costo_promedio); precio_promedio is no column of articulos, and the
        /// callers check it is present before reading it.
        /// </summary>
        public static string StaticCampos(Campos campo)
        {
            switch (campo)
            {
                case Campos.PrecioVigente: return "precio_venta";
                case Campos.CostoVigente: return "precio_compra";
                case Campos.Costo_promedio: return "costo_promedio";
                // Precio_promedio and any other value, including an undefined cast integer, fall
                // through to "precio_promedio".
                default: return "precio_promedio";
            }
        }
    }
}
