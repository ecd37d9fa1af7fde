using DeltaGestion.GUI;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using System;
using System.Collections.Generic;
using System.Linq;

public partial class DatosGenerales
{
    public enum TipoDeDato
    {
        PuntosDeVenta,
        ProvinciasAgentes,
        ListasPrecioPromoRecargo,
        // Other names the callers use for the same values.
        PUNTOS_DE_VENTA = PuntosDeVenta, PuntosVenta = PuntosDeVenta, Encargados = PuntosDeVenta, encargados = PuntosDeVenta,
        Provincia = ProvinciasAgentes, PROVINCIAS = ProvinciasAgentes, PadronAgenteSIRCAR = ProvinciasAgentes,
        LISTAS_DE_PRECIO_PROMO_RECARGO = ListasPrecioPromoRecargo
    }

    public delegate void _datosModificados(TipoDeDato dato);
    public static event _datosModificados datosModificados;

    public static frmMain mainPrincipal { get; set; }

    /// <summary>
    /// Version of the program, "base.bugfix", from Configuracion.
    /// </summary>
    public static string VERSION
    {
        get { return string.Concat(Configuracion.version_base.ToString(), ".", Configuracion.version_bugfix.ToString()); }
    }

    /// <summary>
    /// Release date of this version (dd/MM/yyyy): the date the program file was built.
    /// </summary>
    public static string FECHA_LIBERADO_VERSION
    {
        get { return System.IO.File.GetLastWriteTime(typeof(DatosGenerales).Assembly.Location).ToString("dd/MM/yyyy"); }
    }

    /// <summary>
    /// Documents are issued with their taxes included; passed to puedoDiscriminarIVA.
    /// </summary>
    public static bool TipoIVA = true;
    public static bool tributosPersonalizados = true;

    /// <summary>
    /// Initiator filter for concurrent-task queries; null takes tasks of every initiator.
    /// </summary>
    public static string SqlLogConnectionStringBuilder = null;

    /// <summary>
    /// Dialogs opened through FormEx.ShowDialog are centred on their parent.
    /// </summary>
    public static bool EstaCentradoUnidadesPermanente = true;
    public static string texto_seleccionar = "(Seleccionar)";
    public static string CodigoMonedaDolar = Constantes.CodigoMonedaDolar;

    /// <summary>
    /// Emission types of points of sale (PuntoVenta.Tipo_emision).
    /// </summary>
    public static class TiposPuntoVenta
    {
        public const short Electronica = (short)PuntoVenta.TipoEmision.Electronica;
        public const short Blanco = (short)PuntoVenta.TipoEmision.PapelBlanco;
    }

    // La lista será cargada la primera vez que acceda a la propiedad
    // Las siguientes veces usará la lista por memoria y no a la base de datos
    private static List<Localidad> _localidades { get; set; }
    public static List<Localidad> localidades
    {
        get
        {
            if (_localidades == null)
            {
                CargarLocalidades();
            }
            return _localidades;
        }
        set { _localidades = value; }
    }

    private static List<Provincia> _provincias { get; set; }
    public static List<Provincia> provincias
    {
        get
        {
            if (_provincias == null)
            {
                CargarProvincias();
            }
            return _provincias;
        }
        set { _provincias = value; }
    }

    private static List<Pais> _paises { get; set; }
    public static List<Pais> paises
    {
        get
        {
            if (_paises == null)
            {
                CargarPaises();
            }
            return _paises;
        }
        set { _paises = value; }
    }

    private static List<IVA> _ivas { get; set; }
    public static List<IVA> ivas
    {
        get
        {
            if (_ivas == null)
            {
                CargarIVAS();
            }
            return _ivas;
        }
        set { _ivas = value; }
    }

    private static List<CondicionVenta> _condiciones_venta { get; set; }
    public static List<CondicionVenta> condiciones_venta
    {
        get
        {
            if (_condiciones_venta == null)
            {
                CargarCondicionesVenta();
            }
            return _condiciones_venta;
        }
        set { _condiciones_venta = value; }
    }

    private static List<UnidadMedida> _unidades_medida { get; set; }
    public static List<UnidadMedida> unidades_medida
    {
        get
        {
            if (_unidades_medida == null)
            {
                CargarUnidadesMedida();

            }
            return _unidades_medida;
        }
        set { _unidades_medida = value; }
    }

    /// <summary>New articles take a fixed (not percentage) internal tax: off until configured.</summary>
    public static bool ImpInternoFijoPorDefecto = false;

    private static List<Moneda> _monedas { get; set; }
    public static List<Moneda> monedas
    {
        get
        {
            if (_monedas == null)
            {
                CargarMonedas();
            }
            return _monedas;
        }
        set { _monedas = value; }
    }

    private static List<Balanza> _balanzas { get; set; }
    public static List<Balanza> balanzas
    {
        get
        {
            if (_balanzas == null)
            {
                CargarBalanzas();
            }
            return _balanzas;
        }
        set { _balanzas = value; }
    }

    private static List<MarcaArticulo> _marcas { get; set; }
    public static List<MarcaArticulo> marcas
    {
        get
        {
            // An empty list is treated like a list that was never loaded, so an empty table is
            // queried again on every read. The same rule applies to the other lists that check
            // Count == 0.
            if (_marcas == null || (_marcas != null && _marcas.Count == 0))
            {
                CargarMarcas();
            }
            return _marcas;
        }
        set { _marcas = value; }
    }

    private static List<Cuenta> _cuentas { get; set; }
    public static List<Cuenta> cuentas
    {
        get
        {
            // Fewer than 2 accounts counts the same as not loaded, so each read asks the database
            // again until there are at least two. This matches the threshold
            // VerificarCuentasBasicas uses to create the basic accounts.
            if (_cuentas == null || (_cuentas != null && _cuentas.Count < 2))
            {
                CargarCuentas();
            }
            return _cuentas;
        }
        set { _cuentas = value; }
    }

    private static List<MedioPago> _mediospagos { get; set; }
    public static List<MedioPago> mediospago
    {
        get
        {
            if (_mediospagos == null || (_mediospagos != null && _mediospagos.Count == 0))
            {
                CargarMediosPagos();
            }
            return _mediospagos;
        }
        set { _mediospagos = value; }
    }

    private static List<MedioPago> _medios_pagos_asociados { get; set; }
    public static List<MedioPago> medios_pagos_asociados
    {
        get
        {
            if (_medios_pagos_asociados == null || (_medios_pagos_asociados != null && _medios_pagos_asociados.Count == 0))
            {
                CargarMediosPagosAsociados();
            }
            return _medios_pagos_asociados;
        }
        set { _medios_pagos_asociados = value; }
    }

    private static List<ListaPrecio> _listas_precio { get; set; }
    public static List<ListaPrecio> listas_precio
    {
        get
        {
            if (_listas_precio == null)
            {
                CargarListasPrecio(false);
            }
            return _listas_precio;
        }
        set { _listas_precio = value; }
    }

    private static List<ListaPrecio> _promos_recargos { get; set; }
    public static List<ListaPrecio> promos_recargos
    {
        get
        {
            if (_promos_recargos == null)
            {
                // The first read loads all promotional lists, with the master list not hidden.
                CargarListasPrecio(false, true);
            }

            return _promos_recargos;
        }
        set { _promos_recargos = value; }
    }

    private static List<Transporte> _transportes { get; set; }
    public static List<Transporte> transportes
    {
        get
        {
            if (_transportes == null)
            {
                CargarTransportes();
            }
            return _transportes;
        }
        set { _transportes = value; }
    }

    private static List<PuntoVenta> _puntos_venta { get; set; }
    public static List<PuntoVenta> puntos_venta
    {
        get
        {
            if (_puntos_venta == null)
            {
                CargarPuntosVenta();
            }
            return _puntos_venta;
        }
        set { _puntos_venta = value; }
    }

    private static PuntoVenta _punto_venta_blanco { get; set; }
    public static PuntoVenta punto_venta_blanco
    {
        get
        {
            // An instance with Id 0 has never been saved, so it is fetched again. If the branch
            // has none, one is created in the database and this instance is built from the
            // returned value.
            if (_punto_venta_blanco == null || (_punto_venta_blanco != null && _punto_venta_blanco.Id == 0))
            {
                PuntoVenta pv = PuntoVentaNegocio.ObtenerPuntosVentas(Configuracion.SucursalActiva, PuntoVentaNegocio.ObtenerPuntoVentaPor.CodigoBlanco, PuntoVenta.TipoEmision.SinEspecificar).FirstOrDefault();

                if (pv != null && pv.Id > 0)
                {
                    _punto_venta_blanco = pv;
                }
                else
                {
                    _punto_venta_blanco = new PuntoVenta(PuntoVentaNegocio.AgregarPuntoVentaBlanco());
                }
            }

            // The blank point of sale takes its electronic key and test mode from the first point
            // of sale that has a non-empty key, and that change is saved to the database. If no
            // point of sale has a key, it stays without one and this lookup runs again on the next
            // read.
            if (String.IsNullOrEmpty(_punto_venta_blanco.Clave_electronica))
            {
                // CargarPuntosVenta raises the PuntosDeVenta event, so every read of this property
                // while the key is missing notifies the subscribers.
                CargarPuntosVenta();
                PuntoVenta pv_clave_electronica = puntos_venta.Where(p => p.Clave_electronica != null ? p.Clave_electronica != string.Empty : false).FirstOrDefault();
                if (pv_clave_electronica != null)
                {
                    _punto_venta_blanco.Clave_electronica = pv_clave_electronica.Clave_electronica;
                    _punto_venta_blanco.Modo_prueba = pv_clave_electronica.Modo_prueba;
                    PuntoVentaNegocio.ActualizarPuntoVenta(_punto_venta_blanco, false);
                }
            }

            // The "BLANCO" label is set on every read and does not depend on the stored value.
            _punto_venta_blanco.Numero_en_letras = "BLANCO";
            return _punto_venta_blanco;
        }
    }

    private static List<RubroArticulo> _rubros_articulos { get; set; }
    public static List<RubroArticulo> rubros_articulos
    {
        get
        {
            if (_rubros_articulos == null || (_rubros_articulos != null && _rubros_articulos.Count == 0))
            {
                CargarRubrosArticulos();
            }
            return _rubros_articulos;
        }
        set { _rubros_articulos = value; }
    }

    private static List<Representante> _representantes { get; set; }
    public static List<Representante> representantes
    {
        get
        {
            if (_representantes == null || (_representantes != null && _representantes.Count == 0))
            {
                CargarRepresentantes();
            }
            return _representantes;
        }
        set { _representantes = value; }
    }

    private static List<Sucursal> _sucursales { get; set; }
    public static List<Sucursal> sucursales
    {
        get
        {
            if (_sucursales == null || (_sucursales != null && _sucursales.Count == 0))
            {
                CargarSucursales();
            }
            return _sucursales;
        }
        set { _sucursales = value; }
    }

    private static List<String> _columnasExcel { get; set; }
    public static List<String> columnasExcel
    {
        get
        {
            // This branch fills the column list through ObtenerColumnasExcel, which assigns the
            // general list because its first argument is true. The list it returns here is not
            // used.
            if (_columnasExcel == null)
            {
                ObtenerColumnasExcel(true);
            }
            return _columnasExcel;
        }
        set { _columnasExcel = value; }
    }

    private static List<short> _filasExcel { get; set; }
    public static List<short> filasExcel
    {
        get
        {
            if (_filasExcel == null)
            {
                CargarFilasExcel();
            }
            return _filasExcel;
        }
        set { _filasExcel = value; }
    }

    private static List<KeyValuePair<int, string>> _ModelosHasarNT { get; set; }
    public static List<KeyValuePair<int, string>> ModelosHasarNT
    {
        get
        {
            if (_ModelosHasarNT == null)
            {
                CargarModelosHasarNT();
            }
            return _ModelosHasarNT;
        }
        set { _ModelosHasarNT = value; }
    }

    public delegate void _DocumentoEmitido(int id_entidad);
    public static event _DocumentoEmitido documentoEmitido;

    /// <summary>
    /// Dispara el evento de documento emitido en el caso de que se haya suscripto a el.
    /// </summary>
    /// <param name="id_entidad"></param>
    public static void DispararDocumentoEmitido(int id_entidad)
    {
        // Subscribers are called only for positive ids. Any other id is ignored without an error.
        if (documentoEmitido != null)
        {
            if (id_entidad > 0)
            {
                documentoEmitido(id_entidad);
            }
        }
    }

    public static frmMain nuevoMainPrincipal(long cuit_ingreso = 0, string nombre_base = null)
    {
        mainPrincipal = new frmMain(cuit_ingreso, nombre_base);
        return mainPrincipal;
    }

    public static bool RefrescarEtiqueta()
    {
        // This assumes mainPrincipal has already been created through nuevoMainPrincipal;
        // otherwise this throws.
        mainPrincipal.ActualizarInstalacion(true);
        return mainPrincipal.validarLimites();
    }

    /// <summary>
    /// Carga TODA la memoria con cada uno de los datos disponibles
    /// en los valores posibles.
    /// </summary>
    public static void CargarDatos()
    {
        // Every load is wrapped on its own so that one failure does not stop the rest. Errors are
        // swallowed, and the list involved stays as it was, or null, until it is next read.
        try //Provincias
        {
            CargarProvincias();
        }
        catch { }

        try //Paises
        {
            CargarPaises();
        }
        catch { }

        try //IVAS
        {
            CargarIVAS();
        }
        catch { }

        try //Unidades de Medida
        {
            CargarUnidadesMedida();
        }
        catch { }

        try //Monedas
        {
            CargarMonedas();
        }
        catch { }

        try //Columnas y Filas Excel
        {
            ObtenerColumnasExcel(true, true);
        }
        catch { }

        try //Filas Excel
        {
            CargarFilasExcel();
        }
        catch { }

        try //Modelos Hasar NT
        {
            CargarModelosHasarNT();
        }
        catch { }

        // The company data is loaded last and is not inside a try, but it catches its own errors
        // step by step.
        CargarDatosPorEmpresa();
        configuraciones_cargadas = true;
    }

    /// <summary>
    /// Carga la memoria con los datos de la empresa activa en el sistema.
    /// </summary>
    public static void CargarDatosPorEmpresa()
    {
        // Company-specific lists are loaded only when a company is selected, meaning Id_empresa is
        // greater than 0.
        if (Configuracion.Parametros != null)
        {
            if (Configuracion.Parametros.Id_empresa > 0)
            {
                try //Condiciones de Venta
                {
                    CargarCondicionesVenta();
                }
                catch { }

                try //Cuentas
                {
                    CargarCuentas();
                }
                catch { }

                try //Medios de Pago
                {
                    // The associated media are built from the accounts, so the accounts must be
                    // loaded before them.
                    CargarMediosPagos();
                    CargarMediosPagosAsociados();
                }
                catch { }

                try //Listas de Precio
                {
                    CargarListasPrecio();
                }
                catch { }

                try //Puntos de Venta
                {
                    CargarPuntosVenta();
                }
                catch { }

                try //Rubros de Articulos
                {
                    CargarRubrosArticulos();
                }
                catch { }

                try //Representantes
                {
                    CargarRepresentantes();
                }
                catch { }

                try // Verificar cuentas basicas de la empresa
                {
                    // The check for basic records runs after the lists are loaded, so it compares
                    // against the current counts. It still reads each list through its property,
                    // which may query the database again.
                    VerificarCuentasBasicas();
                }
                catch { }
            }
        }
    }

    /// <summary>
    /// Carga la lista en memoria de todas las localidades que posee el sistemas.
    /// </summary>
    public static void CargarLocalidades()
    {
        localidades = TablasGeneralesNegocio.ObtenerListaLocalidades();
    }

    /// <summary>
    /// Carga la lista en memoria de todas las provincias que posee el sistema.
    /// </summary>
    public static void CargarProvincias()
    {
        List<Provincia> provincias_temp = TablasGeneralesNegocio.ObtenerProvincias();
        // Provinces are kept sorted by name. Lists loaded through the other methods keep the order
        // the data layer returns.
        provincias = provincias_temp.OrderBy(p => p.Nombre).ToList();
    }

    public static void CargarLocalidades_Y_Provincias()
    {
        CargarLocalidades();
        CargarProvincias();
    }

    public static void ReCargarListasPrecio()
    {
        CargarListasPrecio();
    }

    /// <summary>
    /// Carga la lista en memoria de todos los paises que posee el sistema.
    /// </summary>
    public static void CargarPaises()
    {
        paises = TablasGeneralesNegocio.ObtenerPaises();
    }

    /// <summary>
    /// Carga la lista en memoria de todos los IVAS que posee el sistema.
    /// </summary>
    public static void CargarIVAS()
    {
        ivas = TablasGeneralesNegocio.ObtenerIVAS();
    }

    /// <summary>
    /// Carga la lista en memoria de todos las condiciones de venta existentes en el sistema y 
    /// disponibles para la empresa actualmente navegada.
    /// </summary>
    public static void CargarCondicionesVenta()
    {
        condiciones_venta = TablasGeneralesNegocio.ObtenerCondicionesVenta();
    }

    /// <summary>
    /// Carga la lista en memoria de todas las unidades de medida que poseen el sistema.
    /// </summary>
    public static void CargarUnidadesMedida()
    {
        unidades_medida = TablasGeneralesNegocio.ObtenerUnidadesMedidas();
    }

    /// <summary>
    /// Carga la lista en memoria de todas las monedas que posee el sistema.
    /// </summary>
    public static void CargarMonedas()
    {
        monedas = TablasGeneralesNegocio.ObtenerMonedas();
    }

    /// <summary>
    /// Carga la lista en memoria de todas las balanzas encontradas en el sistema.
    /// </summary>
    public static void CargarBalanzas()
    {
        balanzas = BalanzaNegocio.ObtenerBalanzas(BalanzaNegocio.ObtenerBalanzaPor.Todas);
    }

    /// <summary>
    /// Carga la lista en memoria de todas las marcas de articulos que posee el sistema.
    /// </summary>
    public static void CargarMarcas()
    {
        marcas = MarcasArticuloNegocio.CargarMarcasArticulos(MarcasArticuloNegocio.Cargar.Todos, 0);
    }

    /// <summary>
    /// Carga la lista en memoria de todas las cuentas que posee la empresa en el sistema.
    /// </summary>
    public static void CargarCuentas()
    {
        cuentas = CuentasNegocio.ObtenerCuentas();
    }

    /// <summary>
    /// Carga la lista en memoria de los medios de pagos que posee el sistemas.
    /// </summary>
    public static void CargarMediosPagos()
    {
        mediospago = TablasGeneralesNegocio.ObtenerMediosPago();
    }

    /// <summary>
    /// Carga la lista de cada medio de pago de acuerdo a la cuenta asociada al mismo y por empresa actual:
    /// 1 - Pagos (prov, sueldos, imps)
    /// 2 - Cobros (clientes, cheques, reten clientes?, otros).
    /// </summary>
    public static void CargarMediosPagosAsociados()
    {
        List<MedioPago> mpaux = new List<MedioPago>();
        // The cuentas property may query the database if fewer than two accounts are loaded.
        foreach (Cuenta c in cuentas)
        {
            if (c.Medios_pago != null)
            {
                if (c.Medios_pago.Count > 0)
                {
                    foreach (MedioPago mp in c.Medios_pago)
                    {
                        // The same MedioPago objects held by the accounts are changed in place. If
                        // one medium belongs to two accounts, its Alias and flags end up with the
                        // values of the last account processed.
                        mp.Alias = mp.Nombre + "_" + c.Nombre + "";
                        mp.Cuenta_asociada_puede_pagar = c.Puede_pagar;
                        mp.Cuenta_asociada_puede_cobrar = c.Puede_cobrar;
                        mpaux.Add(mp);
                    }
                }
            }
        }
        medios_pagos_asociados = mpaux;
    }

    /// <summary>
    /// Carga la lista de Precios escribiéndola en memoria para su posterior uso.
    /// </summary>
    /// <param name="ocultar_lista_maestra">Indica si la lista de precio resultante sera cruda de todos los Ids de la empresa (false) o sin la lista con id=1 de la empresa</param>
    public static void CargarListasPrecio(bool ocultar_lista_maestra = false, bool es_promocional = false)
    {
        // Promotional lists and ordinary price lists are kept in separate fields, so each call
        // refreshes only one of them.
        if (es_promocional)
            promos_recargos = TablasGeneralesNegocio.ObtenerListasPrecios(ocultar_lista_maestra, es_promocional);
        else
            listas_precio = TablasGeneralesNegocio.ObtenerListasPrecios(ocultar_lista_maestra, es_promocional);
    }

    /// <summary>
    /// Carga los Transportes en la lista privada en memoria para su posterior uso.
    /// </summary>
    public static void CargarTransportes()
    {
        // The list is replaced before any checks. Without parameters, or with Cuit 0 or less, it
        // stays empty, and later reads will not reload it because it is no longer null.
        _transportes = new List<Transporte>();
        Transporte t = new Transporte();
        if (Configuracion.Parametros != null)
        {
            if (Configuracion.Parametros.Cuit > 0)
            {
                // The "A CONSUMIDOR FINAL" entry is always first and carries the company's own
                // CUIT. If loading the stored carriers fails, that entry is kept on its own.
                t.Tipo_transporte = Transporte.TipoTransporte.AConsumidorFinal;
                t.Rsocial = "A CONSUMIDOR FINAL";
                t.Cuit = Configuracion.Parametros.Cuit;
                _transportes.Add(t);
                try
                {
                    List<Transporte> transportes_temp = TransporteNegocio.CargarTransportes(TransporteNegocio.Cargar.Todos);
                    if (transportes_temp != null)
                    {
                        if (transportes_temp.Count > 0)
                        {
                            _transportes.AddRange(transportes_temp);
                        }
                    }
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// Carga la lista en memoria de todos los puntos de venta que posee la sucursal activa en el sistema.
    /// </summary>
    public static void CargarPuntosVenta(bool disparaEvento = true)
    {
        // Only points of sale of the active branch are loaded, using the synchronization range and
        // every emission type.
        puntos_venta = PuntoVentaNegocio.ObtenerPuntosVentas(Configuracion.SucursalActiva, PuntoVentaNegocio.ObtenerPuntoVentaPor.RangoSincronizacion, PuntoVenta.TipoEmision.Todos);

        if (disparaEvento)
        {
            DispararEvento(TipoDeDato.PuntosDeVenta);
        }
    }

    /// <summary>
    /// Ejecuta el evento asociado a que cambiaron determinados datos en la aplicación en cuestión
    /// de lo que sea que específicamente haya cambiado.
    /// </summary>
    /// <param name="tipo_dato"></param>
    public static void DispararEvento(TipoDeDato tipo_dato)
    {
        // Subscribers run in the order they were added, and an exception thrown by one of them
        // reaches the caller.
        if (datosModificados != null)
        {
            datosModificados(tipo_dato);
        }
    }

    /// <summary>
    /// Carga la lista en memoria de todos los datosbre los rubros de los articulos
    /// que se encuentran actualmente en el sistema.
    /// </summary>
    public static void CargarRubrosArticulos()
    {
        rubros_articulos = RubroArticuloNegocio.CargarRubrosArticulos(RubroArticuloNegocio.Cargar.Todos, string.Empty);
    }

    /// <summary>
    /// Carga la lista en memoria de todos los representantes asociados 
    /// a los movimientos que posee el sistema hasta el momento.
    /// </summary>
    public static void CargarRepresentantes()
    {
        representantes = RepresentanteNegocio.CargarRepresentantes(RepresentanteNegocio.Cargar.Todos, 0);
    }

    /// <summary>
    /// Carga la memoria con las sucursales pertenecientes a todas las empresas.
    /// </summary>
    public static void CargarSucursales()
    {
        sucursales = SucursalNegocio.ObtenerSucursales(SucursalNegocio.ObtenerSucursalPor.Todas, null);
    }

    /// <summary>
    /// Carga la lista en memoria de todas las columnas del Excel que
    /// serán utilizados en la aplicación.
    /// </summary>
    public static List<String> ObtenerColumnasExcel(bool actualiza_lista_columnas_general = true, bool agrega_no_aplica = true)
    {
        List<String> columnas = new List<String>();
        // Codes 65 to 90 are the letters 'A' to 'Z', so the list holds 26 single-letter columns.
        // With "N/A" added it holds 27.
        for (int i = 65; i <= 90; i += 1)
        {
            columnas.Add("" + ((char)i));
        }
        if (agrega_no_aplica)
        {
            columnas.Add("N/A");
        }
        if (actualiza_lista_columnas_general)
        {
            columnasExcel = columnas;
        }
        return columnas;
    }

    /// <summary>
    /// Carga la lista en memoria de todas las filas del Excel que
    /// serán utilizados en la aplicación.
    /// </summary>
    public static void CargarFilasExcel()
    {
        filasExcel = new List<short>();
        // Row numbers run from 0 to 50 inclusive, which gives 51 entries.
        for (short i = 0; i <= 50; i += 1)
        {
            filasExcel.Add(i);
        }
    }

    /// <summary>
    /// Carga la lista en memoria de todos los modelos Hasarr (metodo para antiguas facturas fiscales que no tienen
    /// asociado un código CAI)
    /// </summary>
    private static void CargarModelosHasarNT()
    {
        var lModelosHasarDictionary = new Dictionary<int, string>();
        // Key 0 is taken for "<INDEFINIDO>". If any value of the enum is also 0, Dictionary.Add
        // throws ArgumentException.
        lModelosHasarDictionary.Add(0, "<INDEFINIDO>");
        foreach (var valor in typeof(PuntoVenta.ModelosHasarVT).GetEnumValues())
        {
            var modelo = (PuntoVenta.ModelosHasarVT)valor;
            // Underscores become spaces and "SERV " becomes "SERVIDORA ", so a value named
            // A_SERV_B is shown as "A SERVIDORA B".
            lModelosHasarDictionary.Add((int)modelo, modelo.ToString().Replace("_", " ").Replace("SERV ", "SERVIDORA "));
        }
        ModelosHasarNT = lModelosHasarDictionary.ToList();
    }

    /// <summary>
    /// Verifica que hayan tanto cuentas basicas como medios y condiciones de venta basicas
    /// en el caso de ser inexistentes en el primer caso, genera uno y para el resto, actualiza 
    /// los que ya poseen todas las cuentas disponibles en el sistema.
    /// </summary>
    public static void VerificarCuentasBasicas()
    {
        if (Configuracion.Parametros != null)
        {
            if (Configuracion.Parametros.Id_empresa > 0)
            {
                // Verificando si hay cuentas actualiza por las dudas
                if (cuentas == null || (cuentas != null && cuentas.Count < 2))
                {
                    Cuenta cuenta_compra_venta = new Cuenta("Compra-Venta y Otros", Cuenta.TipoComposicion.CompraVenta);
                    Cuenta cuenta_proveedores = new Cuenta("Proveedores", Cuenta.TipoComposicion.Proveedores);
                    Cuenta cuenta_clientes = new Cuenta("Clientes y Otros", Cuenta.TipoComposicion.Clientes);
                    Cuenta cuenta_sueldos = new Cuenta("Sueldos", Cuenta.TipoComposicion.Sueldos);
                    Cuenta cuenta_impuestos = new Cuenta("Impuestos", Cuenta.TipoComposicion.Impuestos);
                    // Insertando las cuentas
                    short id_cuenta_compra_venta = CuentasNegocio.GuardarCuenta(cuenta_compra_venta);
                    short id_cuenta_proveedores = CuentasNegocio.GuardarCuenta(cuenta_proveedores);
                    short id_cuenta_clientes = CuentasNegocio.GuardarCuenta(cuenta_clientes);
                    short id_cuenta_sueldos = CuentasNegocio.GuardarCuenta(cuenta_sueldos);
                    short id_cuenta_impuestos = CuentasNegocio.GuardarCuenta(cuenta_impuestos);
                    // Actualiza la data de las cuentas basicas ingresadas/actualizadas
                    CargarCuentas();
                }

                // Verificando si hay medios de pago y actualizar por las dudas
                if (mediospago == null || (mediospago != null && mediospago.Count < 7))
                {
                    MedioPago efectivo = new MedioPago("Efectivo");
                    MedioPago que_tarjeta_debito = new MedioPago("QueTarjeta Débito");
                    MedioPago que_tarjeta_credito = new MedioPago("QueTarjeta Crédito");
                    MedioPago loteria = new MedioPago("Lotería (Débito)");
                    MedioPago cheque_terceros = new MedioPago("Cheques de Terceros");
                    MedioPago cheque_propios = new MedioPago("Cheques Propios");
                    MedioPago reten_impositiva = new MedioPago("Retención Impositiva");
                    // Insertando los medios de pago en db
                    short id_mp_efectivo = TablasGeneralesNegocio.GuardarMedioPago(efectivo);
                    short id_mp_que_debit = TablasGeneralesNegocio.GuardarMedioPago(que_tarjeta_debito);
                    short id_mp_que_credit = TablasGeneralesNegocio.GuardarMedioPago(que_tarjeta_credito);
                    short id_mp_loteria = TablasGeneralesNegocio.GuardarMedioPago(loteria);
                    short id_mp_cheq_terceros = TablasGeneralesNegocio.GuardarMedioPago(cheque_terceros);
                    short id_mp_cheq_propios = TablasGeneralesNegocio.GuardarMedioPago(cheque_propios);
                    short id_mp_reten_impositiva = TablasGeneralesNegocio.GuardarMedioPago(reten_impositiva);
                    // Se asocian a las cuentas
                    if (medios_pagos_asociados == null || (medios_pagos_asociados != null && medios_pagos_asociados.Count < 8))
                    {
                        // This loop uses the accounts as they are now in memory. If the accounts
                        // block above created them, CargarCuentas has already reloaded them, so
                        // the names in the switch below can be matched.
                        foreach (Cuenta c in cuentas)
                        {
                            String nombre = c.Nombre;
                            switch (nombre)
                            {
                                case "Compra-Venta y Otros":
                                    c.Medios_pago.Add(efectivo);
                                    break;
                                case "Proveedores":
                                    // Every account whose name matches gets its media attached and
                                    // is then written back; an account with any other name is
                                    // still passed to ReflejarMediosPago with its list unchanged.
                                    c.Medios_pago.Add(que_tarjeta_debito);
                                    c.Medios_pago.Add(que_tarjeta_credito);
                                    break;
                                case "Clientes y Otros":
                                    c.Medios_pago.Add(loteria);
                                    c.Medios_pago.Add(cheque_terceros);
                                    break;
                                case "Sueldos":
                                    c.Medios_pago.Add(cheque_propios);
                                    c.Medios_pago.Add(reten_impositiva);
                                    break;
                                case "Impuestos":
                                    c.Medios_pago.Add(cheque_propios);
                                    break;
                                default:
                                    break;
                            }
                            CuentasNegocio.ReflejarMediosPago(c);
                        }
                    }
                    // Actualiza los medios a las cuentas en firme
                    CargarMediosPagos();
                }

                // Verificando si hay condiciones de venta básicas y actualizar por si necesitaran los datos en memoria
                if (condiciones_venta == null || (condiciones_venta != null && condiciones_venta.Count < 2))
                {
                    CondicionVenta contado = new CondicionVenta("Contado", 0);
                    CondicionVenta cuenta_corriente = new CondicionVenta("Cuenta Corriente", 0);
                    TablasGeneralesNegocio.InsertarCondicion(contado);
                    TablasGeneralesNegocio.InsertarCondicion(cuenta_corriente);
                    TablasGeneralesNegocio.AsociarCondicionDefectoEntidades(contado);
                    // The sale terms are reloaded so the new ones are in memory for the rest of
                    // the session.
                    CargarCondicionesVenta();
                }
            }
        }
    }
}
