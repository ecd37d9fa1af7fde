/*
 * Describes one point of sale: how it issues documents, its printer and print size, header and
 * footer lines, certificates and test mode. Several setters cascade. Tipo_emision refreshes its
 * description, gives Electronica and Fiscal points Comandera58 when no size is set and turns test
 * mode off for them. Modo_prueba changes the CUIT the point reports, while Numero and every read
 * of Impresos query the stored numbers again. Impresora_local and TamanoImpresion can answer with
 * values taken from other points in DatosGenerales.puntos_venta, so their results depend on that
 * shared list and on Configuracion.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DeltaGestion.Objetos
{
    public partial class PuntoVenta
    {
        public PuntoVenta()
        {
            TamanoImpresion = TamanosImpresionElectronica.SinEspecificar;
            Imprime_logo = Support.IntConstants.Get(23412) != 0;
        }

        /// <summary>
        /// Id 0 is loaded too; only a negative id skips ObtenerPuntoVenta, which receives this
        /// instance and the ID lookup mode.
        /// </summary>
        public PuntoVenta(Int16 id) : this()
        {
            if (id > -1)
            {
                Id = id;
                PuntoVenta pventa = DeltaGestion.Negocio.PuntoVentaNegocio.ObtenerPuntoVenta(this, DeltaGestion.Negocio.PuntoVentaNegocio.ObtenerPuntoVentaPor.ID);
            }
        }

        /// <summary>
        /// Numbering starts at 1 and each following member adds one, so MODELO_615 is 2 and
        /// MODELO_P340 is 41.
        /// </summary>
        public enum ModelosHasarVT
        {
            MODELO_614 = 1,
            MODELO_615,
            MODELO_PR4,
            MODELO_950,
            MODELO_951,
            MODELO_262,
            MODELO_PJ20,
            MODELO_P320,
            MODELO_715,
            MODELO_PR5,
            MODELO_272,
            MODELO_PPL8,
            MODELO_P321,
            MODELO_P322,
            MODELO_P425,
            MODELO_P425_201,
            MODELO_PPL8_201,
            MODELO_P322_201,
            MODELO_P330,
            MODELO_P435,
            MODELO_P330_201,
            MODELO_PPL9,
            MODELO_P330_202,
            MODELO_P435_101,
            MODELO_715_201,
            MODELO_PR5_201,
            MODELO_P435_102,
            MODELO_PPL23,
            MODELO_715_302,
            MODELO_715_403,
            MODELO_P330_203,
            MODELO_P441,
            MODELO_PPL23_101,
            MODELO_P435_203,
            MODELO_P1120,
            MODELO_PPL23_202,
            MODELO_PR5_302,
            MODELO_272_201,
            MODELO_P441_201,
            MODELO_715_504,
            MODELO_P340
        };

        /// <summary>Tipo_emision of TEG points of sale; no TipoEmision value means it, numbered after the last one.</summary>
        public const short em_TEG = (short)TipoEmision.ProveedorElectronico + 2;

        public enum TipoEmision
        {
            // A point with no type set; the types list leaves 0 out.
            SinEspecificar = 0,
            Fiscal = 1,
            Electronica,
            Preimpresa,
            PapelBlanco,
            Todos,
            // Kinds no value above means: a fiscal printer that also authorizes electronically, and
            // a point whose documents come from an electronic supplier (printed only, no format or
            // e-mail).
            Fiscal_Electronica = 11, ProveedorElectronico = 18
        };

        public enum TamanosImpresionElectronica
        {
            SinEspecificar = 0,
            A4 = 1,
            Comandera80 = 2,
            Comandera58 = 3,
            // Sizes no value above means: a barcode label on the label printer's own paper, and
            // vouchers reduced to a third or a fifth of a sheet.
            Etiqueta_simple = 9, REDUCIDO_1_3 = 18, REDUCIDO_1_5 = 19
        };

        /// <summary>
        /// Only three sizes have display text. SinEspecificar, Etiqueta_simple and the reduced
        /// sizes have no entry, so reading them through the indexer throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<TamanosImpresionElectronica, string> ObtenerTamanosImpresionElectronica = new Dictionary<TamanosImpresionElectronica, string>
        {
            { TamanosImpresionElectronica.A4,  "A4" },
            { TamanosImpresionElectronica.Comandera58,  "Comandera 58" },
            { TamanosImpresionElectronica.Comandera80,  "Comandera 80" }
        };

        public Int16 Id { get; set; }
        private Int16 _numero {  get; set; }    
        /// <summary>
        /// Every assignment runs obtenerImpresos, which queries the stored numbers when Id is above
        /// 0.
        /// </summary>
        public Int16 Numero { get { return _numero; } set { _numero = value; obtenerImpresos(); } }
        private Int64 _cuit { get; set; }
        /// <summary>
        /// Only the Modo_prueba setter and ComprobarModoPruebaValido assign _cuit; a point whose
        /// Modo_prueba was never set reads 0.
        /// </summary>
        public Int64 Cuit { get { return _cuit; } }
        public Int16 Id_impresora_fiscal { get; set; }
        public DateTime Ultima_zeta { get; set; }
        public string Clave_electronica { get; set; }
        public Boolean Usa_certificado_propio { get; set; }
        public Int16 Id_modelo_electronica { get; set; }
        public string Host_ip { get; set; }
        public Int32 Host_puerto { get; set; }
        public Int32 Modelo_impresora { get; set; }
        public Boolean Imprimir_duplicado { get; set; }
        public Int16 Copias_extras { get; set; }
        public Boolean Fantasia_doble_ancho { get; set; }
        public Boolean Forzar_cierre_z { get; set; }
        public Boolean Imprime_unidad { get; set; }
        public Boolean Normaliza_items { get; set; }
        public Boolean Oculta_descuento_item { get; set; }
        public Boolean Oculta_iva_item { get; set; }
        private string _impresora_local { get; set; }
        public string Impresora_local
        {
            get
            {
                ComprobarDatosPuntoVentaBlanco();

                // Al imprimir papel blanco si no hay impresora local busca el reemplazo en los
                // papeles blancos activos
                if (Tipo_emision == (Int16)TipoEmision.PapelBlanco)
                {
                    if (String.IsNullOrEmpty(_impresora_local))
                    {
                        // Each candidate first gets its terminal printer from Configuracion, and
                        // "" counts as none. The candidate's field is read rather than its getter,
                        // because the getter would start this search again.
                        var pventa = DatosGenerales.puntos_venta.Where(p => p.Tipo_emision == Convert.ToInt16(TipoEmision.PapelBlanco)).Where(p => { p.ComprobarDatosPuntoVentaBlanco(); return (String.IsNullOrEmpty(p._impresora_local) ? "" : p._impresora_local) != ""; }).FirstOrDefault();
                        if (pventa != null)
                        {
                            return pventa._impresora_local;
                        }
                        // Falls back to this point's own value, which at this step is null or
                        // empty.
                        return _impresora_local;
                    }
                }

                return _impresora_local;
            }
            set { _impresora_local = value; }
        }
        private Int16 _tipo_emision { get; set; }
        /// <summary>
        /// Order matters here. The description is refreshed first, then Electronica and Fiscal
        /// points with no size get Comandera58, and last ComprobarModoPruebaValido drops test mode
        /// for those two types. For Fiscal, the size check goes through the TamanoImpresion getter,
        /// so another fiscal point's size can prevent the default. For example, setting Electronica
        /// (2) on a new point in test mode leaves Comandera58 and Modo_prueba false.
        /// </summary>
        public Int16 Tipo_emision { get { return _tipo_emision; } set { _tipo_emision = value; Tipo_emision_desc = Negocio.PuntoVentaNegocio.ObtenerDescripcionTipoEmisionID(Tipo_emision, Documento.SexoDocumento.Masculino); if (_tipo_emision == (Int16)TipoEmision.Electronica || _tipo_emision == (Int16)TipoEmision.Fiscal) { if (TamanoImpresion == TamanosImpresionElectronica.SinEspecificar) { TamanoImpresion = TamanosImpresionElectronica.Comandera58; } } ComprobarModoPruebaValido();
            }
        }
        public string Tipo_emision_desc { get; set; }
        public string Alias_seleccion
        {
            get
            {
                // A null Tipo_emision_desc adds nothing after the space, because string
                // concatenation treats null as empty.
                return Utils.agregarCerosRestantes(Numero.ToString(), 4) + ' ' + Tipo_emision_desc;
            }
        }

        public Boolean ImprimirAut { get; set; }
        public Boolean EmailAut { get; set; }
        public Boolean AutInmediata { get; set; }
        private Boolean _modo_prueba { get; set; }
        /// <summary>
        /// Turning test mode on swaps in a fixed CUIT only when Configuracion.Pais is 1; elsewhere
        /// _cuit keeps its old value. Turning it off copies the company CUIT from
        /// Configuracion.Parametros. The final check may set Modo_prueba back to false, which
        /// re-enters this setter once; that nested call finds the flag off and stops.
        /// </summary>
        public Boolean Modo_prueba { get { return _modo_prueba; } set { _modo_prueba = value; if (_modo_prueba) { if (Configuracion.Pais == 1) { _cuit = 30500054700; } } else { _cuit = Configuracion.Parametros.Cuit; } ComprobarModoPruebaValido(); } }
        public string Email_modo_prueba { get; set; }
        private TamanosImpresionElectronica _tamano_impresion { get; set; }

        public TamanosImpresionElectronica TamanoImpresion
        {
            get
            {
                if (Tipo_emision == Convert.ToInt16(TipoEmision.Fiscal))
                {
                    // A Fiscal point reports the size stored on the first Fiscal point in the
                    // shared list that has a non-empty Impresora_local, which may be itself. Only
                    // if no such point exists does it use its own size. The match's field is read
                    // directly, because its getter would run this search again.
                    var pventa = DatosGenerales.puntos_venta.Where(p => p.Tipo_emision == Convert.ToInt16(TipoEmision.Fiscal)).Where(p => (String.IsNullOrEmpty(p.Impresora_local) ? "" : p.Impresora_local) != "").FirstOrDefault();
                    if (pventa != null)
                    {
                        return pventa._tamano_impresion;
                    }
                    return _tamano_impresion;
                }
                return _tamano_impresion;
            }
            set { _tamano_impresion = value; }
        }

        /// <summary>
        /// Test mode is rejected for Electronica and Fiscal points: it is switched off and the
        /// company CUIT is restored. The check is called from both the Tipo_emision and Modo_prueba
        /// setters, so the rule holds whichever one is set last.
        /// </summary>
        private void ComprobarModoPruebaValido()
        {
            if (Modo_prueba)
            {
                switch (Tipo_emision)
                {
                    case (Int16)TipoEmision.Electronica:
                    case (Int16)TipoEmision.Fiscal:
                        Modo_prueba = false;
                        _cuit = Configuracion.Parametros.Cuit;
                        break;
                }
            }
        }

        public string Nombre_fantasia { get; set; }
        public string Linea_domicilio { get; set; }
        public string Linea_encabezado1 { get; set; }
        public string Linea_encabezado2 { get; set; }
        public string Linea_saldo_pendiente { get; set; }
        private string _linea_cola1 { get; set; }
        public string Linea_cola1 { get { return _linea_cola1; } set { _linea_cola1 = value; } }
        private string _linea_cola2 {  get; set; }
        public string Linea_cola2 { get { return _linea_cola2; } set { _linea_cola2 = value; } }
        public string Qr_url { get; set; }
        public byte[] Logo { get; set; }
        public Boolean Imprime_logo { get; set; }
        public Boolean Activo { get; set; }
        public DateTime Ultimo_informe_semanal { get; set; }
        public Boolean Hubo_cambios { get; set; }
        public byte[] Certificado_afip_crt { get; set; }
        public byte[] Certificado_afip_key { get; set; }
        public byte[] Certificado_afip_p12 { get; set; }
        private string _numero_en_letras { get; set; }
        /// <summary>
        /// Falls back to the digits of Numero while no text is set; for example, Numero 12 reads
        /// "12".
        /// </summary>
        public string Numero_en_letras { get { if (String.IsNullOrEmpty(_numero_en_letras)) { return Numero.ToString(); } else { return _numero_en_letras; } } set { _numero_en_letras = value; } }
        public Boolean GrabaLog { get; set; }
        private List<Impreso> _impresos { get; set; }
        /// <summary>
        /// Each read queries again and discards any list assigned through the setter. For an Id of
        /// 0 or below it returns a new empty list.
        /// </summary>
        public List<Impreso> Impresos { get { obtenerImpresos(); return _impresos; } set { _impresos = value; } }

        /// <summary>
        /// Reloads the last numbers used at this point of sale. They are stored by point-of-sale
        /// id, so one not yet saved has none.
        /// </summary>
        private void ComprobarDatosPuntoVentaBlanco()
        {
            // The local printer is a per-terminal setting kept by point-of-sale id.
            if (Tipo_emision == (Int16)TipoEmision.PapelBlanco && String.IsNullOrEmpty(_impresora_local) && Configuracion.PuntosVenta_Impresoras.ContainsKey(Id))
            {
                // Only an empty printer is filled, so a printer set through Impresora_local's
                // setter takes precedence over the terminal setting.
                _impresora_local = Configuracion.PuntosVenta_Impresoras[Id];
            }
        }

        private void obtenerImpresos()
        {
            // Replaces the list on every call, so a list held from an earlier read is not updated
            // in place.
            _impresos = Id > 0 ? Negocio.PuntoVentaNegocio.ObtenerImpresos(this) : new List<Impreso>();
        }
    }
}
