/*
 * Wraps the Epson fiscal printer library, reached through DLLEpson, in typed methods. Enums carry
 * the numeric codes the device receives and are cast to int at each call, and doubles pass through
 * convertirASAP17 first. The class keeps no fields, so connection and open-document state live
 * behind DLLEpson. conectar is the only method that picks and opens a port, so it comes before the
 * rest. Every call routes its integer result through VerificarSiHuboError, which turns a nonzero
 * code into an Exception carrying the library's own description. Query methods fill a
 * StringBuilder buffer and parse its text into a DateTime or an int.
 */
using System;
using System.Text;

namespace DeltaGestion.Objetos.AFIP {
    internal sealed class EpsonImpresoraFiscalRG3561 {

        /// <summary>
        /// Chosen only inside conectar, from the port number and IP, to build the port string; it
        /// is never sent to the device itself.
        /// </summary>
        public enum TipoConexion {
            Lan,
            Serial,
            USB

        }

        /// <summary>
        /// Sent as the VAT rate code in ImprimirItem and CargarAjuste. The numbers are not
        /// contiguous (0, 1, 4, 5), so the device receives the cast value, not the member's
        /// position.
        /// </summary>
        public enum CondicionesIVA {
            Ninguno = 0,
            IVA_Exento = 1,
            IVA_10_5 = 4,
            IVA_21 = 5,
        }

        /// <summary>
        /// Sent as an int in the last ImprimirItem argument, which defaults to SIN_DESCRIPCION (0).
        /// The codes skip ranges such as 38 to 40 and 64 to 89, so only the listed values have
        /// names.
        /// </summary>
        public enum UnidadesMedida {

            SIN_DESCRIPCION = 0,
            KILO = 1,
            METRO = 2,
            METRO_CUADRADO = 3,
            METRO_CUBICO = 4,
            LITRO = 5,
            KWH = 6,
            UNIDAD = 7,
            PAR = 8,
            DOCENA = 9,
            QUILATE = 10,
            MILLAR = 11,
            MEGA_U_INTER_ACT_ANTIB = 12,
            UNIDAD_INTERNA_ACT_INMUNG = 13,
            GRAMO = 14,
            MILIMETRO = 15,
            MILIMETRO_CUBICO = 16,
            KILOMETRO = 17,
            HECTOLITRO = 18,
            MEGA_UNIDAD_INT_ACT_INMUNG = 19,
            CENTIMETRO = 20,
            KILOGRAMO_ACTIVO = 21,
            GRAMO_ACTIVO = 22,
            GRAMO_BASE = 23,
            UIACTHOR = 24,
            JUEGO_PAQUETE_MAZO_NAIPES = 25,
            MUIACTHOR = 26,
            CENTIMETRO_CUBICO = 27,
            UIACTANT = 28,
            TONELADA = 29,
            DECAMETRO_CUBICO = 30,
            HECTOMETRO_CUBICO = 31,
            KILOMETRO_CUBICO = 32,
            MICROGRAMO = 33,
            NANOGRAMO = 34,
            PICOGRAMO = 35,
            MUIACTANT = 36,
            UIACTIG = 37,
            MILIGRAMO = 41,
            MILILITRO = 47,
            CURIE = 48,
            MILICURIE = 49,
            MICROCURIE = 50,
            U_INTER_ACT_HORMONAL = 51,
            MEGA_U_INTER_ACT_HOR = 52,
            KILOGRAMO_BASE = 53,
            GRUESA = 54,
            MUIACTIG = 55,
            KILOGRAMO_BRUTO = 61,
            PACK = 62,
            HORMA = 63,

            DONACION = 90,
            AJUSTES = 91,
            ANULACION = 96,
            SENAS_ANTICIPOS = 97,
            OTRAS_UNIDADES = 98,
            BONIFICACION = 99

        }

        /// <summary>
        /// Codes run in pairs from 200: the even value adds a kind of line and the next odd value
        /// annuls or adjusts it. For example, 206 adds a discount and 207 adjusts it.
        /// </summary>
        public enum ModificadorItem {

            AGREGA_ITEM = 200,
            ANULA_ITEM = 201,
            AGREGA_ITEM_RETORNO_ENVASES = 202,
            AJUSTE_ITEM_RETORNO_ENVASES = 203,
            AGREGA_ITEM_BONIFICACION = 204,
            AJUSTE_ITEM_BONIFICACION = 205,
            AGREGA_ITEM_DESCUENTO = 206,
            AJUSTE_ITEM_DESCUENTO = 207,
            AGREGA_ITEM_SENA_ANTICIPO = 208,
            AJUSTE_ITEM_SENA_ANTICIPO = 209,
            AGREGA_ITEM_DESCUENTO_SENA_ANTICIPO = 210,
            AJUSTE_ITEM_DESCUENTO_SENA_ANTICIPO = 211

        }

        public enum ModosDeImpuestosInternos {

            NINGUNO = 0,
            FIJO = 1,
            PORCENTUAL = 2

        }

        public enum ModosDePago {
            AGREGAR = 200,
            ANULAR = 201

        }

        public enum TiposPago {

            CAMBIO = 0,
            CARTA_DE_CREDITO_DOCUMENTARIO = 1,
            CARTA_DE_CREDITO_SIMPLE = 2,
            CHEQUE = 3,
            CHEQUE_CANCELATORIOS = 4,
            CREDITO_DOCUMENTARIO = 5,
            CUENTA_CORRIENTE = 6,
            DEPOSITO = 7,
            EFECTIVO = 8,
            ENDOSO_DE_CHEQUE = 9,
            FACTURA_DE_CREDITO = 10,
            GARANTIA_BANCARIA = 11,
            GIRO = 12,
            LETRA_DE_CAMBIO = 13,
            MEDIO_DE_PAGO_DE_COMERCIO_EXTERIOR = 14,
            ORDEN_DE_PAGO_DOCUMENTARIA = 15,
            ORDEN_DE_PAGO_SIMPLE = 16,
            PAGO_CONTRA_REEMBOLSO = 17,
            REMESA_DOCUMENTARIA = 18,
            REMESA_SIMPLE = 19,
            TARJETA_DE_CREDITO = 20,
            TARJETA_DE_DEBITO = 21,
            TICKET = 22,
            TRANSFERENCIA_BANCARIA = 23,
            TRANSFERENCIA_NO_BANCARIA = 24,
            OTROS_MEDIOS_PAGO = 99

        }

        /// <summary>
        /// Cast to int and sent as the first argument of CargarAjuste.
        /// </summary>
        public enum TiposDeAjustes {

            DESCUENTO = 400,
            AJUSTE = 401,
            AJUSTE_NEGATIVO = 402

        }

        /// <summary>
        /// Cast to int and sent by CargarDatosCliente just ahead of the document number string.
        /// </summary>
        public enum TiposDeDocumentoCliente {

            NINGUN_DOCUMENTO = 0,
            DNI = 1,
            CUIL = 2,
            CUIT = 3,
            CEDULA_IDENTIDAD = 4,
            PASAPORTE = 5,
            LIBRETA_CIVICA = 6,
            LIBRE_ENROLAMIENTO = 7

        }

        public enum TiposDeResponsabilidadesCliente {

            NINGUNO = 0,
            IVA_RESPONSABLE_INSCRIPTO = 1,
            IVA_NO_RESPONSABLE = 3,
            IVA_MONOTRIBUTISTA = 4,
            IVA_CONSUMIDOR_FINAL = 5,
            IVA_EXENTO = 6,
            IVA_NO_CATEGORIZADO = 7,
            IVA_MONOTRIBUTISTA_SOCIAL = 8,
            IVA_MONOTRIBUTISTA_EVENTUAL = 9,
            IVA_MONOTRIBUTISTA_EVENTUAL_SOCIAL = 10,
            IVA_MONOTRIBUTO_INDEPENDIENTE_PROMOVIDO = 11

        }

        /// <summary>
        /// Specific receipt codes used by ConsultarNumeroComprobanteUltimo, which sends the number
        /// as decimal text; TIQUE_FACTURA_B, for example, goes as "82". The members are not in
        /// numeric order.
        /// </summary>
        public enum TiposComprobante {
            TIQUE = 83,
            TIQUE_FACTURA_A = 81,
            TIQUE_FACTURA_B = 82,
            TIQUE_NOTA_CREDITO = 110,
            TIQUE_FACTURA_C = 111,
            TIQUE_NOTA_CREDITO_A = 112,
            TIQUE_NOTA_CREDITO_B = 113,
            TIQUE_NOTA_CREDITO_C = 114,
            TIQUE_NOTA_DEBITO_A = 115,
            TIQUE_NOTA_DEBITO_B = 116,
            TIQUE_NOTA_DEBITO_C = 117,
            TIQUE_FACTURA_M = 118,
            REMITO_R = 91,
            TIQUE_NOTA_CREDITO_M = 119,
            TIQUE_NOTA_DEBITO_M = 120,
            NO_FISCAL_GENERICO = 910,
            NO_FISCAL_USO_INTERNO = 950
        }

        /// <summary>
        /// Grouped receipt kinds cast to int for AbrirDocumento, whereas the last-number query
        /// takes the finer TiposComprobante codes.
        /// </summary>
        public enum TiposComprobanteAgrupados {
            NO_DEFINIDO = 0,
            TIQUE = 1,
            TIQUE_FACTURA_ABCM = 2,
            TIQUE_NOTA_CREDITO_ABCM = 3,
            TIQUE_NOTA_DEBITO_ABCM = 4,
            NO_FISCAL_GENERICO = 21,
            NO_FISCAL_USO_INTERNO = 22
        }

        public enum TiposTributos {

            SIN_IMPUESTOS = 0,
            IMPUESTOS_NACIONALES = 1,
            IMPUESTOS_PROVINCIALES = 2,
            IMPUESTOS_MUNICIPALES = 3,
            IMPUESTOS_INTERNOS = 4,
            IIBB = 5,
            PERCEPCION_IVA = 6,
            PERCEPCION_IIBB = 7,
            PERCEPCION_IMPUESTOS_MUNICIPALES = 8,
            OTRAS_PERCEPCIONES = 9,
            IMPUESTO_INTERNO_ITEM = 10,
            OTROS_TRIBUTOS = 99

        }

        /// <summary>
        /// Cast to int and sent as tipo_codigo, just before the codigo string, in ImprimirItem.
        /// </summary>
        public enum TipoCodigoItem {

            CODIGO_INTERNO = 1,
            CODIGO_MATRIX = 2,

        }

        //--------------------------------------------------------------------------
        // Constructor
        //--------------------------------------------------------------------------
        public EpsonImpresoraFiscalRG3561() {
        }

        //--------------------------------------------------------------------------
        // Metodos generalizados para cualquier Epson
        //--------------------------------------------------------------------------

        public void conectar( int puerto, string ip = null, int velocidad = 9600 ) {

            int error;
            string strPuerto = string.Empty;
            // USB is the fallback. Any case the three checks below don't match stays USB: port 1
            // without an IP, port 0 with an IP, or a negative port.
            TipoConexion tipo_conexion = TipoConexion.USB;

            // A positive port with an IP means network, a port above 1 without an IP means serial,
            // and port 0 without an IP means USB. The three conditions exclude each other, so at
            // most one of them changes the value.
            if( puerto > 0 )
                if( !string.IsNullOrEmpty( ip ) )
                    tipo_conexion = TipoConexion.Lan;

            if( puerto > 1 )
                if( string.IsNullOrEmpty( ip ) )
                    tipo_conexion = TipoConexion.Serial;

            if( puerto == 0 )
                if( string.IsNullOrEmpty( ip ) )
                    tipo_conexion = TipoConexion.USB;

            switch( tipo_conexion ) {
                case TipoConexion.Lan:

                    // With port 1, the string is "TCP:" plus the IP alone. A port above 1 is
                    // appended, so 9100 gives "TCP:" + ip + ":9100".
                    strPuerto = "TCP:" + ip;

                    if( puerto > 1 )
                        strPuerto = strPuerto + ":" + puerto.ToString();

                    break;
                case TipoConexion.Serial:

                    // The port number becomes the COM index, so 3 gives "COM3".
                    strPuerto = "COM" + puerto.ToString();

                    break;
                case TipoConexion.USB:

                    strPuerto = "USB";

                    break;
                default:
                    break;
            }

            //Al no llamar la función ConfigurarVelocidad 
            //la velocidad de comunicación por defecto es 9600
            error = DLLEpson.ConfigurarVelocidad( velocidad );

            //Configuro el adaptador al que se conectara la controladora fiscal
            error = DLLEpson.ConfigurarPuerto( strPuerto );

            //Realizo la conexion con la controladora fiscal conectada
            error = DLLEpson.Conectar();

            // Only the result of Conectar is checked here, and a nonzero code raises the Exception
            // built by VerificarSiHuboError.
            VerificarSiHuboError( error );

        }

        public void Cancelar() {

            // The result goes straight to VerificarSiHuboError, so a failed cancel throws like any
            // other call.
            VerificarSiHuboError( DLLEpson.Cancelar() );

        }

        public void CargarDatosCliente( string nombre_o_razon_social1, string nombre_o_razon_social2, string domicilio1, string domicilio2, string domicilio3, TiposDeDocumentoCliente tipo_documento, string numero_documento, TiposDeResponsabilidadesCliente responsabilidad_iva ) {

            //Envio los datos del cliente a la controladora
            int error = DLLEpson.CargarDatosCliente( nombre_o_razon_social1, nombre_o_razon_social2, domicilio1, domicilio2, domicilio3, (int) tipo_documento, numero_documento, (int) responsabilidad_iva );
            // The five text fields and the document number go unchanged, while both enums travel
            // as their int codes.
            VerificarSiHuboError( error );

        }

        public void AbrirDocumento( TiposComprobanteAgrupados TipoComprobante ) {

            // Only the grouped kind is sent. The ImprimirItem and CargarAjuste calls that follow
            // take no document argument, so they rely on whatever document the device has open.
            int error = DLLEpson.AbrirComprobante( (int) TipoComprobante );
            VerificarSiHuboError( error );

        }

        public void ImprimirItem( ModificadorItem modificador_item, string descripcion, double cantidad, double precio, CondicionesIVA tasa_iva, ModosDeImpuestosInternos ii_modo, double ii_valor, TipoCodigoItem tipo_codigo, string codigo, string codigo_unidad_matrix = "", UnidadesMedida unidad_medida = UnidadesMedida.SIN_DESCRIPCION ) {

            // cantidad, precio and ii_valor each pass through convertirASAP17 before the call.
            // Every enum is cast to int, including the optional unit, which defaults to
            // SIN_DESCRIPCION (0).
            int error = DLLEpson.ImprimirItem( (int) modificador_item, descripcion, cantidad.convertirASAP17(), precio.convertirASAP17(), (int) tasa_iva, (int) ii_modo, ii_valor.convertirASAP17(), (int) tipo_codigo, codigo, codigo_unidad_matrix, (int) unidad_medida );
            VerificarSiHuboError( error );

        }

        public void CargarAjuste( TiposDeAjustes tipo_ajuste, string descripcion, double monto, CondicionesIVA tasa_iva, string codigo_interno = "" ) {

            // Uses the same conversions as ImprimirItem: monto goes through convertirASAP17 and
            // the enums are sent as ints. codigo_interno may be left out.
            int error = DLLEpson.CargarAjuste( (int) tipo_ajuste, descripcion, monto.convertirASAP17(), (int) tasa_iva, codigo_interno );
            VerificarSiHuboError( error );

        }

        public void CierreX() {
            // Prints the X report, and a nonzero result throws.
            VerificarSiHuboError( DLLEpson.ImprimirCierreX() );
        }

        public void CierreZ() {
            // Prints the Z closing, and a failure surfaces as an Exception in the same way.
            VerificarSiHuboError( DLLEpson.ImprimirCierreZ() );
        }

        public void Desconectar() {
            // Ends the session opened by conectar, and a nonzero result throws.
            VerificarSiHuboError( DLLEpson.Desconectar() );
        }

        public DateTime ConsultarFechaHora() {

            //Consulta de fecha y hora de la impresora fiscal
            StringBuilder str_fecha = new StringBuilder( 50 );
            // A 50-character buffer is passed along with that same size so the library knows its
            // limit. The error check runs first, so a failed query never reaches ParseExact.
            VerificarSiHuboError( DLLEpson.ConsultarFechaHora( str_fecha, 50 ) );

            // The text must match day/month/two-digit year with 24-hour time exactly, or
            // ParseExact throws FormatException. The null provider lets the current culture supply
            // the separators.
            DateTime fecha_hora = DateTime.ParseExact( str_fecha.ToString(), "dd/MM/yy HH:mm:ss", null );
            return fecha_hora;
        }

        public int ConsultarNumeroComprobanteUltimo( TiposComprobante tipo_comprobante ) {

            //Se consulta el numero del ultimo ticket impreso
            StringBuilder str_numero_comprobante = new StringBuilder();
            // The type goes as decimal text, so TIQUE (83) is sent as "83", and 12 is passed as
            // the buffer length.
            VerificarSiHuboError( DLLEpson.ConsultarNumeroComprobanteUltimo( ( (int) tipo_comprobante ).ToString(), str_numero_comprobante, 12 ) );

            int numero_comprobante = 0;

            //Convierto el número de comprobante a entero
            bool res = int.TryParse( str_numero_comprobante.ToString(), out numero_comprobante );
            return numero_comprobante;

        }

        private void VerificarSiHuboError( int error ) {

            // Zero is the only success code, and any other value, positive or negative, throws.
            // The message asks the library to describe that same code.
            if( error != 0 ) {
                throw new Exception( "Codigo de error: " + error.ToString() + Environment.NewLine + "Descripción: " + DescribirError( error ) );
            }

        }

        private string DescribirError( int error ) {

            // Asks the library to describe the code into a 1024-character buffer, passing that
            // size, and returns the buffer's text.
            StringBuilder str_descripcion_error = new StringBuilder( 1024 );
            int res = DLLEpson.ConsultarDescripcionDeError( error, str_descripcion_error, 1024 );
            return str_descripcion_error.ToString();

        }



    }

}
