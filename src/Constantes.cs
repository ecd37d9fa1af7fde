/*
 * Gathers the fixed names, codes and texts that the business and screen code compare against or
 * pass around: column names of the entidades table and of the document grids, document-type and
 * fiscal codes taken from the program's enums, number and date formats, and the message texts.
 * Most members are const, so callers built against them hold a copy of the value, and changing one
 * takes effect only once every user is rebuilt. Codes cast from enums such as Documento.TipoDocum
 * or PuntoVenta.TipoEmision follow those enums' numeric values. Several message texts are
 * composite format strings whose placeholders set how many arguments string.Format must be given.
 */
using DeltaGestion.Objetos;

/// <summary>
/// Values shared by the business and screen code: column names, document codes, formats and
/// the texts of messages.
/// </summary>
public static partial class Constantes
{
    #region Columnas de la tabla entidades

    /// <summary>
    /// Column names of the entidades table, as this region names it; a value here must equal the
    /// real column name.
    /// </summary>
    public const string CAMPO_ENTIDAD_ID = "Id";
    public const string CAMPO_ENTIDAD_CODIGO = "Codigo";
    public const string CAMPO_ENTIDAD_CUIT = "Cuit";
    public const string CAMPO_ENTIDAD_TIPO_INSCRIPCION = "Tipo_inscripcion";
    public const string CAMPO_ENTIDAD_RSOCIAL = "Rsocial";
    public const string CAMPO_ENTIDAD_FANTASIA = "Fantasia";
    public const string CAMPO_ENTIDAD_DOMICILIO = "Domicilio";
    public const string CAMPO_ENTIDAD_COD_POST = "Cod_post";
    public const string CAMPO_ENTIDAD_LOCALIDAD = "Localidad";
    public const string CAMPO_ENTIDAD_ZONA = "Zona";
    /// <summary>
    /// The province and the representative each have an id column and separate code or name
    /// columns, so a filter uses the id and a display uses the name.
    /// </summary>
    public const string CAMPO_ENTIDAD_PROVINCIA = "Id_provincia";
    public const string CAMPO_ENTIDAD_PROVINCIANOMBRE = "Nombre_provincia";
    public const string CAMPO_ENTIDAD_PAIS = "Id_pais";
    public const string CAMPO_ENTIDAD_EMAIL = "Email";
    public const string CAMPO_ENTIDAD_REPRESENTANTE = "Id_representante";
    public const string CAMPO_ENTIDAD_REPRESENTANTECODIGO = "Codigo_representante";
    public const string CAMPO_ENTIDAD_REPRESENTANTENOMBRE = "Nombre_representante";
    public const string CAMPO_ENTIDAD_INGRESO = "Fecha_ingreso";
    public const string CAMPO_ENTIDAD_CONDICIONVENTA = "Id_condicion_venta";
    public const string CAMPO_ENTIDAD_LISTAPRECIO = "Id_lista_precio";
    public const string CAMPO_ENTIDAD_DESCUENTO = "Descuento";
    public const string CAMPO_ENTIDAD_SALDO = "Saldo";
    public const string CAMPO_ENTIDAD_ACTIVO = "Activo";
    public const string CAMPO_ENTIDAD_FACTURACION_RECURRENTE_AUTOMATICA = "Facturacion_recurrentes_automatica";
    public const string CAMPO_ENTIDAD_UIF_INGRESOSDECLARADOS = "Uif_ingresos_declarados";
    public const string CAMPO_ENTIDAD_UIF_DATOS = "Uif_datos";
    public const string CAMPO_ENTIDAD_UIF_DATOSRECOLECTADOS = "Uif_datos_recolectados";
    public const string CAMPO_ENTIDAD_OBSERVACIONES = "Observaciones";
    public const string CAMPO_ENTIDAD_EXCLUIR_LISTADO_DEUDA = "Excluir_listado_deuda_pendiente";
    public const string CAMPO_ENTIDAD_FACTOR_CAMBIO = "Factor_cambio";
    public const string CAMPO_ENTIDAD_SINCAPI = "Sinc_API";
    public const string CAMPO_ENTIDAD_ULTIMA_SINCAPI = "Fecha_ultima_sinc_API";
    public const string CAMPO_ENTIDAD_EXCLUSIONRETGANANCIAS = "Excluir_retencion_ganancias";
    /// <summary>
    /// Each exclusion is held as a flag column plus its companion _hasta column.
    /// </summary>
    public const string CAMPO_ENTIDAD_EXCLUSIONRETGANANCIAS_HASTA = "Excluir_retencion_ganancias_hasta";
    public const string CAMPO_ENTIDAD_EXCLUSIONPERCEPIVA = "Excluir_percepcion_iva";
    public const string CAMPO_ENTIDAD_EXCLUSIONPERCEPIVA_HASTA = "Excluir_percepcion_iva_hasta";

    #endregion

    #region Columnas de las grillas de documentos

    public const string CANTIDAD_DOCUMENTO = "Cantidad";
    public const string PRECIO_NETO_DOCUMENTO = "Precio_neto";
    public const string BONIFICACION_DOCUMENTO = "Bonificacion";
    public const string PORCENTAJE_IVA_DOCUMENTO = "Porcentaje_iva";
    public const string IDIVA_DOCUMENTO = "Id_iva";
    public const string SUBTOTAL_DOCUMENTO = "Subtotal";

    /// <summary>
    /// Despite the _ColumnIndex ending, these values are column names (text), not numeric
    /// positions.
    /// </summary>
    public const string docItemDetalle_ColumnIndex = "ArticuloDetalle";
    public const string docItemParFis_ColumnIndex = "ArticuloParFis";
    public const string docItemCant_ColumnIndex = "ArticuloCantidad";
    public const string UnidadMedida_ColumnIndex = "ArticuloUnidadMedida";
    public const string doc_Item_Factor_Moneda_ColumnIndex = "ArticuloFactorMoneda";
    public const string Precio_ColumnIndex = "ArticuloPrecio";
    public const string NoControlaStock_ColumnIndex = "ArticuloNoControlaStock";

    #endregion

    #region Documentos

    /// <summary>
    /// Short codes of Documento.TipoDocum; for example, RemitoProveedor is the numeric value of
    /// IngresoMercaderia.
    /// </summary>
    public const short RemitoProveedor = (short)DeltaGestion.Objetos.Documento.TipoDocum.IngresoMercaderia;
    public const short TipoDocumentoPresupuesto = (short)DeltaGestion.Objetos.Documento.TipoDocum.Presupuesto;
    public const short TipoDocumentoRelacionado = (short)DeltaGestion.Objetos.Documento.TipoDocum.Pedido;
    /// <summary>
    /// These two are the codes of Factura and NotaDebito; any test that checks whether a type falls
    /// between them depends on the numeric order of TipoDocum.
    /// </summary>
    public const short TipoDocumentoImpresoDesde = (short)DeltaGestion.Objetos.Documento.TipoDocum.Factura;
    public const short TipoDocumentoImpresoHasta = (short)DeltaGestion.Objetos.Documento.TipoDocum.NotaDebito;
    public const short TipoDocumentoImpresoOtro = (short)DeltaGestion.Objetos.Documento.TipoDocum.Remito;

    public const DeltaGestion.Objetos.Documento.SexoDocumento DocumentoFemenino = DeltaGestion.Objetos.Documento.SexoDocumento.Femenino;

    /// <summary>
    /// Grid rows below this count mean the document has no items; item numbers start here.
    /// </summary>
    public const int DocumentoItems = 1;
    /// <summary>
    /// The generic item is 0, below DocumentoItems (1), where item numbering starts.
    /// </summary>
    public const int ItemGenerico = 0;
    public const short unidad_medida_1_ID_DEFAULT = 1;
    public const int cero_entero = 0;
    public const int LISTA_CANTIDAD_VACIA = 0;
    public const bool PARAMETRO_VERDADERO = true;
    public const bool CARGA_MANUAL_DEFAULT = false;
    public const bool CARGA_AUTOMATICA_DEFAULT = false;
    public const Transporte.TipoTransporte TIPO_TRANSPORTE_PROVEEDOR = Transporte.TipoTransporte.Tercerizado;

    /// <summary>
    /// A delivery note takes letter X unless it is electronic, when it takes R.
    /// </summary>
    public const string DOCU_LETRA_REMITO_DEFAULT = "X";
    public const string DOCU_LETRA_REMITO_ELECTRONICO = "R";
    public const short PTOV_TIPO_EMISION_ELECTRONICO = (short)PuntoVenta.TipoEmision.Electronica;
    public const short PTOV_TIPO_EMISION_CODIGO_BARRAS_INTERNO = (short)PuntoVenta.TipoEmision.PapelBlanco;
    /// <summary>
    /// The code of Sin_Especificar, used as the fiscal printer id of a point of sale.
    /// </summary>
    public const short ID_PUNTO_VENTA_IMPRESORA_FISCAL = (short)Configuracion._ImpresorasFiscales_AR.Sin_Especificar;

    /// <summary>
    /// Eight digits, the same width as Configuracion.AnchoImpresionNumeroDocumentoExterno.
    /// </summary>
    public const int NumerosFacturaTamaño = 8;
    public const int CUITLongitud = 11;
    /// <summary>
    /// CUITInscripcionRI and CondicionFiscal_RI hold the same value.
    /// </summary>
    public const int CUITInscripcionRI = (int)Configuracion._InscripcionTributariaID_AR.Responsable_Inscripto;
    public const int CondicionFiscal_RI = (int)Configuracion._InscripcionTributariaID_AR.Responsable_Inscripto;
    public const int CondicionFiscal_Monotributista = (int)Configuracion._InscripcionTributariaID_AR.Responsable_Monotributo;
    /// <summary>
    /// Both monotributo conditions map to Responsable_Monotributo, so a social monotributista
    /// compares equal to a plain one.
    /// </summary>
    public const int CondicionFiscal_MonotributistaSocial = (int)Configuracion._InscripcionTributariaID_AR.Responsable_Monotributo;
    public const int CBUSize = 22;
    public const int CantUIFDatos = 10;
    public const string CodigoMonedaDolar = "DOL";

    /// <summary>
    /// The leading space lets a suffix be appended straight to a name: "Ejemplo" +
    /// CadenaFormatRSocial_SA gives "Ejemplo S.A.".
    /// </summary>
    public const string CadenaFormatRSocial_SA = " S.A.";
    public const string CadenaFormatRSocial_SAS = " S.A.S.";
    public const string CadenaFormatRSocial_SRL = " S.R.L.";
    public const string CadenaFormatRSocial_SCS = " S.C.S.";
    /// <summary>
    /// The dotless form " SRL" is kept apart from the dotted " S.R.L.".
    /// </summary>
    public const string CadenaFormatRSocial_SRLLibraryCheck = " SRL";

    /// <summary>
    /// Custom numeric formats; the separators come from the culture used, so 1234.5 with
    /// FORMATO_MONEDA_DECIMALES gives "1,234.50" under the invariant culture and "1.234,50" under
    /// es-AR.
    /// </summary>
    public const string FORMATO_MONEDA_DECIMALES = "#,##0.00";
    public const string DECIMALES_NUMERICO_0DEC = "#,##0";
    public const string DECIMALES_NUMERICO_1DEC = "#,##0.0";
    /// <summary>
    /// Year-month-day order, so two dates formatted this way compare as text in the same order as
    /// the dates.
    /// </summary>
    public const string FechaFormatoConsulta = "yyyy-MM-dd";

    public const string PDF_CARPETA_BASE = "PDF_";
    public const string PDF_SEPARADOR = " ";
    /// <summary>
    /// Starts with its own separator, so it can follow a name directly.
    /// </summary>
    public const string PDF_SEPARADOR_TRANSPARENCIA_FISCAL_27743 = " - Ley 27743";
    public const string EXTENSION_DOCUMENTO_PDF = ".pdf";
    public const string COMPROBANTE = "Comprobante";
    public const string COMPROBANTES = "Comprobantes";
    public const string COMPROBANTES_VARIOS = "Comprobantes varios";
    public const string COMPROBANTE_SEPARADOR = ";";
    public const string RECIBO = "Recibo";
    /// <summary>
    /// A closing quote followed by a colon: "\"total" + COMILLAS_JSON gives "total": as written in
    /// JSON.
    /// </summary>
    public const string COMILLAS_JSON = "\":";

    /// <summary>
    /// Names of the taxes shown in the fiscal transparency block.
    /// </summary>
    public const string TRANS_FISCAL_NOMBRE_IMPUESTO_IVA = "IVA";
    public const string TRANS_FISCAL_NOMBRE_IMPUESTO_INGRESOS_BRUTOS = "Ingresos Brutos";
    // Passed as the currency of the amount.
    public const string TRANS_FISCAL_COEFICIENTE_IMPUESTO_IVA = "$";
    public const string TRANS_FISCAL_COEFICIENTE_IMPUESTO_INGRESOS_BRUTOS = "$";

    /// <summary>
    /// Passed as the identificador of GuardarConfiguracion: 0 keeps the current configuration.
    /// </summary>
    public const int INI_RUTA_EXCEL_NOTAS_PEDIDO = 0;
    /// <summary>
    /// Every one of these is also 0, so none of them can be told apart by its value.
    /// </summary>
    public const int TAG_ASOCIACION_IMPORTACION_ENTIDAD_INSCRIPCIONES = 0;
    public const int TAG_ASOCIACION_IMPORTACION_ENTIDAD_COND_VENTA = 0;
    public const int TAG_ASOCIACION_IMPORTACION_ENTIDAD_PROVINCIAS = 0;
    public const int TAG_ASOCIACION_IMPORTACION_ENTIDAD_PAISES = 0;
    public const int TAG_ASOCIACION_IMPORTACION_ENTIDAD_LISTAS_PRECIO = 0;

    /// <summary>
    /// Properties rather than consts: each read returns Configuracion.CarpetaSistema as it stands
    /// at that moment.
    /// </summary>
    public static string APP_EXE_FOLDER { get { return Configuracion.CarpetaSistema; } }
    public static string strRep { get { return Configuracion.CarpetaSistema; } }

    #endregion

    #region Textos

    /// <summary>
    /// Masculine and feminine forms of the same word.
    /// </summary>
    public const string RenglonComun = "Ningún";
    public const string RenglonComunF = "Ninguna";
    /// <summary>
    /// Starts with a space so that it follows a preceding word.
    /// </summary>
    public const string NingunItemEnDocumento = " tiene ítems cargados.";
    public const string NingunItemEnDocumentoCompleto = "El documento no tiene ningún ítem completo.";
    public const string Entregado = "entregado";
    public const string Entregada = "entregada";
    /// <summary>
    /// Leaves the question open; CierrePregunta closes it, as in "¿Confirma guardar como " +
    /// "Factura" + "?".
    /// </summary>
    public const string ConfirmacionGuardarDocumento = "¿Confirma guardar como ";
    public const string ConfirmacionModificarDocumento = "¿Confirma modificar como ";
    public const string CierrePregunta = "?";
    /// <summary>
    /// {0} takes the document text; string.Format with no argument for it throws FormatException.
    /// </summary>
    public const string TituloDocumento = "Documento: {0}";
    public const string Documento = "Documento {0}";
    public const string TituloConfirmacion = "Confirmación";
    public const string ConfirmacionContinuarWarning = "¿Desea continuar de todos modos?";
    public const string MsgPreguntaCUIT20SonSociedades = "Los CUIT que comienzan con 20 corresponden a personas; la razón social parece de una sociedad.";
    public const string ErrorVariable = "Error";
    public const string ERROR_NOMBRE = "Error";
    public const string TEXTO_ERROR = "Error";
    /// <summary>
    /// Needs four arguments ({0} to {3}), the last being the count of excess characters; fewer
    /// throws FormatException.
    /// </summary>
    public const string EntidadMaxChars = "La razón social no puede superar los {0} caracteres.{1}{2}Caracteres excedidos: {3}";
    public const string CUITInválidoSubmensaje = "El CUIT ingresado no es válido.";
    public const string EntidadCUITMismoQueElSistema = "El CUIT de la entidad es el mismo que el de la empresa.";
    public const string DocumentoConIVAInscriptoYCUIT0 = "Un cliente {0} debe tener un CUIT cargado.";
    /// <summary>
    /// Needs six arguments, {0} to {5}.
    /// </summary>
    public const string DocumentoItemInvalido = "Hay un ítem inválido.{0}{1}Ítem: {2}  Código: {3}{4}{5}Revise los datos del ítem.";
    public const string AgregarClienteFacturacion = "¿Desea agregar a {0} como cliente?";
    public const string RemitoIngresaMasQueElStock = "El ítem {0} ingresa más que el stock disponible.{1}{2}";
    public const string RemitoIngresaMasQueElStockTitulo = "Stock";
    public const string ErrorGuardarDocumento = "No se pudo guardar {0}.{1}{2}{3}";
    public const string ErrorGuardarDocumentoTitulo = "Error al guardar";
    public const string GuardarDocumento = "Guardando documento";
    public const string DocumentoGenerado = "Documento generado";
    public const string DocumentoGuardadoError = "Error al guardar documento";
    public const string DocumentoIgualNumeroAfip = "Documento con igual número en AFIP";
    public const string DocumentoYaExistenteAFIP = "El documento ya existe en AFIP";
    public const string MotivoEliminarPresupuestoImputado = "Presupuesto imputado en otro documento";
    public const string ProblemaDeImpresion = "Problema de impresión";
    public const string ProblemaDeImpresionTitulo = "Problema de impresión";
    /// <summary>
    /// Needs four arguments: the printed number, the document number and two fill-ins between the
    /// sentences.
    /// </summary>
    public const string ProblemaDeImpresionDetalle = "El número impreso {0} no coincide con el número {1} del documento.{2}{3}Verifique la impresora.";
    public const string ProblemaDeImpresionLimpiado = " se corrigió a ";
    public const string DetalleLogProblemaImpresion4 = "Problema de impresión: el número ";
    public const string RefAfip = " AFIP: ";
    /// <summary>
    /// Int value of ScreenshotDelta.TipoScreenshot.ErrorImpresoraFiscal.
    /// </summary>
    public const int FACTURACION_TMH216 = (int)ScreenshotDelta.TipoScreenshot.ErrorImpresoraFiscal;
    public const string PERCEPCIONES = "Percepciones";
    public const string PERCEPCIONES_APLICADAS = "Percepciones aplicadas";
    public const string TOTAL_UNIDADES = "Total unidades: ";

    #endregion

    #region Agrupados

    public static class TipoFacturacion
    {
        /// <summary>
        /// Same value as PTOV_TIPO_EMISION_ELECTRONICO.
        /// </summary>
        public const short Electronica = (short)PuntoVenta.TipoEmision.Electronica;
    }

    public enum Tipos_Docs
    {
        /// <summary>
        /// Same number as TipoDocumentoRelacionado, both taken from TipoDocum.Pedido.
        /// </summary>
        Pedido = (int)DeltaGestion.Objetos.Documento.TipoDocum.Pedido,
    }

    /// <summary>
    /// AFIP voucher codes.
    /// </summary>
    public static class TiposDocumento
    {
        /// <summary>
        /// FA 1 and FB 6 are invoices and NCA 3 and NCB 8 credit notes; the credit-note codes equal
        /// NotaCreditoA and NotaCreditoB below.
        /// </summary>
        public const int FA = 1;
        public const int NCA = 3;
        public const int FB = 6;
        public const int NCB = 8;
    }

    public enum TipoComprobante : short
    {
        /// <summary>
        /// Debit notes are 2 (A) and 7 (B), one below the matching credit notes.
        /// </summary>
        NotaDebitoA = 2,
        NotaCreditoA = 3,
        NotaDebitoB = 7,
        NotaCreditoB = 8,
    }

    public enum TiposInscripcionAFIP : sbyte
    {
        RESPONSABLE_INSCRIPTO = 1,
        MONOTRIBUTO = 2,
        CONSUMIDOR_FINAL = 3,
        /// <summary>
        /// CF is another name for value 3; for a duplicated value, Enum.ToString may return either
        /// CONSUMIDOR_FINAL or CF.
        /// </summary>
        CF = 3,
        EXENTO = 4,
    }

    public static class Contadores
    {
        /// <summary>
        /// Positions are zero-based, so SEGUNDA_COLUMNA is 1 and CUARTA_FILA is 3; UNO is a count
        /// or step, not a position.
        /// </summary>
        public const ushort UNO = 1;
        public const ushort LUGAR_PRIMERA_FILA = 0;
        public const ushort LUGAR_PRIMERA_COLUMNA = 0;
        public const ushort SEGUNDA_COLUMNA = 1;
        public const ushort TERCERA_COLUMNA = 2;
        public const ushort CUARTA_COLUMNA = 3;
        public const ushort QUINTA_COLUMNA = 4;
        public const ushort SEXTA_COLUMNA = 5;
        public const ushort CUARTA_FILA = 3;
    }

    public static class Formatos
    {
        /// <summary>
        /// Rounds to four decimals: 1.23456 formats as "1.2346" with a thousands separator where
        /// needed.
        /// </summary>
        public const string CUATRO_DECIMALES = "#,##0.0000";
    }

    public static class Reportes
    {
        /// <summary>
        /// Column names of the report data, one total per VAT rate, with the exempt amount under
        /// "Exento".
        /// </summary>
        public static class Columna
        {
            public const string Fecha = "Fecha";
            public const string Documento = "Tipo_documento";
            public const string Impreso = "Impreso";
            public const string Relacionado = "Relacionado";
            public const string Gravado = "Gravado";
            public const string No_gravado = "No_gravado";
            public const string Importe_Exento = "Exento";
            public const string IVA_5 = "Total_IVA_5";
            public const string IVA_10_5 = "Total_IVA_10_5";
            public const string IVA_27 = "Total_IVA_27";
            public const string Imp_Internos = "Impuestos_internos";
            public const string Percepciones = "Total_Percepciones";
            public const string Total = "Total";
        }
    }

    public static class BaseDatos
    {
        /// <summary>
        /// The character a Windows Forms KeyPress reports for the Enter key is '\r'.
        /// </summary>
        public const char EnterChar = '\r';
        public const char EspacioChar = ' ';
    }

    public static class Modulos
    {
        public const string PEDIDOS = "Pedidos";
    }

    public static class Funciones
    {
        public const string GuardarCliente = "GuardarCliente";
        public const string ModificarCliente = "ModificarCliente";
    }

    public static class FuncionesDescripcion
    {
        /// <summary>
        /// Phrases that complete a message about the matching function in Funciones.
        /// </summary>
        public const string GuardarCliente = "el cliente";
        public const string ModClienteDeFact = "los datos del cliente del documento";
    }

    public static class TituloMensajes
    {
        public const string ERROR_GENERICO = "Error";
        public const string PREGUNTA_CARGA = "Carga";
    }

    public static class Mensajes
    {
        /// <summary>
        /// Ends without a space or colon, so the caller adds what follows.
        /// </summary>
        public const string ErrorVerifiqueDatosIngresadosEn = "Verifique los datos ingresados en";
    }

    #endregion
}
