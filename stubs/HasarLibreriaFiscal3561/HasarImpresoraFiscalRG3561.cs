// Stand-in for the Hasar 2nd generation fiscal printer library (HasarLibreriaFiscal3561.dll,
// class hfl.argentina.HasarImpresoraFiscalRG3561), which no registry here serves. It holds only
// the members the program calls. There is no printer protocol behind it: the connect calls open a
// TCP connection to the configured host and port and then report that no fiscal printer answers
// there, and every printer command refuses to run without a connected printer, so the program's
// own error paths run.
using System;
using System.Net.Sockets;

namespace hfl.argentina
{
    public class HasarImpresoraFiscalRG3561
    {
        public enum TiposComprobante { FacturaA = 1, FacturaB, FacturaC, TiqFacA, TiqFacB, NCA, NCB, NCC, NCE, NCe, NDA, NDB, NDC, NDE, NDe, NoFiscalA, NoFiscalB, TiqueNoFiscalA, TiqueNoFiscalACredito, Remito, FCE }
        public enum TiposDeEstacion { ESTACION_TIQUE, Fiscal, Revisar }
        public enum ZonasDeLineasDeUsuario { ZONA_CONTROLADORA, Encabezado }
        public enum ModosDePrecio { ModoPrecioBase, ModoPrecioTotal }
        public enum ModosDeDisplay { DisplayNo }
        public enum ModosDeMonto { ModoSumaMonto }
        public enum ModosDePago { Pagar }
        public enum ModosDeImpuestosInternos { IIVariableKIVA }
        public enum ImpresionSubtotal { NoImprimirSubtotal }
        public enum TiposDeDocumentoCliente { DNI, CUIL, CUIT }
        public enum TiposDeResponsabilidadesCliente { ResponsableInscripto, ResponsableInscriptoAgenteRetencion, Monotributo, ConsumidorFinal, NoResponsable, NoCategorizado, ResponsableExento }
        public enum TiposDeResponsabilidadesImpresor { RI, Responsable_inscripto_agente_de_retencion, Monotributo, Exento }
        public enum TiposDeAjustes { AjusteNeg, AjustePos }
        public enum TiposTributos { PercepcionIIBB, PercepcionIVA, OtrosTributos }
        public enum CondicionesIVA { Gravado, NoGravado }
        public enum TipoReporte { X, Z }
        public enum TipoReporteAuditoria { Z }
        public enum EstadosFiscales { FISCAL_CERRADO, FISCAL_ABIERTO }
        public enum Capacidades { TiqueNodo, TiqueNCNodo, NCeNodo, NDeNodo }
        public enum Formatos { HF_2000 }
        public enum OperacionesCargaLogoUsuario { APPEND, END }
        public enum IdentificadorBloque { Primero, Intermedio, Ultimo }
        public enum CompresionDeInformacion { NoComprimir }
        public enum XMLsPorBajada { SinComprimir }
        public enum TiposReporteAFIP { Siguiente }
        public enum Configuracion { linea_de_saldo_pendiente }

        /// <summary>
        /// These answer classes hold at most the one or two values shown, and the first two hold
        /// nothing. No command here ever returns one, while the library returns them filled from
        /// the printer's reply.
        /// </summary>
        public class RespuestaCerrarJornadaFiscal { }
        public class RespuestaPedirReimpresion { }
        public class RespuestaCerrarDocumento { public int NumeroComprobante { get; set; } }
        public class RespuestaImprimirSubtotal { public double Subtotal { get; set; } }
        public class RespuestaObtenerPrimerBloqueReporteElectronico { public IdentificadorBloque IdentificadorBloque { get; set; } public string BloqueDeDatos { get; set; } }
        public class RespuestaObtenerSiguienteBloqueReporteElectronico { public IdentificadorBloque IdentificadorBloque { get; set; } public string BloqueDeDatos { get; set; } }

        /// <summary>
        /// TimeOut and setTimeOut share this value, which starts at 3000 ms. In this stub it only
        /// bounds the connect attempt in Conectar, where 0 or less also means 3000 ms, rather than
        /// the exchanges with a printer.
        /// </summary>
        private int timeout_ms = 3000;
        private string host;
        private int puerto;

        public int TimeOut { get { return timeout_ms; } set { timeout_ms = value; } }

        public void setTimeOut(int milisegundos) { timeout_ms = milisegundos; }

        public void setConfiguracion_PuertoTCPIP(string ip, int puerto) { Conectar(ip, puerto); }

        /// <summary>
        /// Opens a TCP connection to ip:puerto within the timeout. A refused or unanswered
        /// connection is reported as such; an accepted one is reported as a host that does not
        /// answer as a fiscal printer, because this stand-in speaks no printer protocol.
        /// </summary>
        public void Conectar(string ip, int puerto)
        {
            // host and puerto are stored before the attempt, so later SinImpresora messages name
            // that address even though every path of Conectar ends in an exception. The library
            // returns from the connection once a printer answers.
            host = ip;
            this.puerto = puerto;
            bool conectado;
            using (var cliente = new TcpClient())
            {
                try
                {
                    conectado = cliente.ConnectAsync(ip, puerto).Wait(timeout_ms > 0 ? timeout_ms : 3000);
                }
                catch (Exception ex)
                {
                    Exception causa = ex.GetBaseException();
                    throw new Exception("No hay impresora fiscal conectada en " + ip + ":" + puerto + ": " + causa.Message, causa);
                }
            }
            if (!conectado)
                throw new Exception("No hay impresora fiscal conectada en " + ip + ":" + puerto + ": tiempo de espera agotado.");
            throw new Exception("El equipo en " + ip + ":" + puerto + " no responde como impresora fiscal.");
        }

        private Exception SinImpresora()
        {
            return new InvalidOperationException("No hay impresora fiscal conectada" + (host == null ? "." : " en " + host + ":" + puerto + "."));
        }

        /// <summary>
        /// These getters throw InvalidOperationException here instead of returning values read from
        /// the printer, and Responsabilidad also throws on set.
        /// </summary>
        public string LetraComprobante { get { throw SinImpresora(); } }
        public int NumeroUltimoComprobante { get { throw SinImpresora(); } }
        public int NumeroPuntoVenta { get { throw SinImpresora(); } }
        public DateTime Fecha { get { throw SinImpresora(); } }
        public EstadosFiscales EstadoFiscal { get { throw SinImpresora(); } }
        public TiposDeResponsabilidadesImpresor Responsabilidad { get { throw SinImpresora(); } set { throw SinImpresora(); } }

        public void setEncabezado(int linea, Hasar_Funcs.AtributosDeTexto atributos, string texto, TiposDeEstacion estacion, ZonasDeLineasDeUsuario zona) { throw SinImpresora(); }
        public void setConfiguracion(Configuracion parametro, string valor) { throw SinImpresora(); }
        /// <summary>
        /// Each command from here on throws before using its arguments, while the library sends it
        /// to the printer, so no document is ever opened against this stub.
        /// </summary>
        public void AbrirDocumento(TiposComprobante tipo) { throw SinImpresora(); }
        public void DatosCliente(string razon_social, string numero_documento, TiposDeResponsabilidadesCliente responsabilidad, TiposDeDocumentoCliente tipo_documento, string domicilio, string categoria, string domicilio2, string domicilio3) { throw SinImpresora(); }
        public void DatosAdicionalesFactura(string razon_social, string numero_documento, string domicilio, string domicilio2, TiposDeDocumentoCliente tipo_documento, string categoria, string dato) { throw SinImpresora(); }
        public void ImprimirLinea(int atributo, Hasar_Funcs.AtributosDeTexto atributos, string texto, TiposDeEstacion estacion, ZonasDeLineasDeUsuario zona) { throw SinImpresora(); }
        public void ImprimirItem(string descripcion, double cantidad, double precio, CondicionesIVA condicion, double alicuota, ModosDeMonto modo_monto, ModosDeImpuestosInternos modo_ii, double valor_ii, ModosDeDisplay display, ModosDePrecio modo_precio, string codigo) { throw SinImpresora(); }
        public void ImprimirDescuentoItem(string descripcion, double monto, ModosDeDisplay display, ModosDePrecio modo_precio) { throw SinImpresora(); }
        public void ImprimirAjuste(string descripcion, double monto, ModosDeDisplay display, ModosDePrecio modo_precio, string codigo, TiposDeAjustes tipo) { throw SinImpresora(); }
        public void ImprimirOtrosTributos(TiposTributos tipo, string descripcion, double base_imponible, double importe) { throw SinImpresora(); }
        public RespuestaImprimirSubtotal ImprimirSubtotal(ImpresionSubtotal impresion, ModosDeDisplay display) { throw SinImpresora(); }
        public void ImprimirPago(string descripcion, double monto, ModosDePago modo) { throw SinImpresora(); }
        public RespuestaCerrarDocumento CerrarDocumento() { throw SinImpresora(); }
        public void CancelarImpresion() { throw SinImpresora(); }
        public void CancelarTrabajoEnCurso() { throw SinImpresora(); }
        public RespuestaCerrarJornadaFiscal CerrarJornadaFiscal(TipoReporte tipo) { throw SinImpresora(); }
        public void EstadoPorZetaEnRango(int desde, int hasta, TipoReporteAuditoria tipo) { throw SinImpresora(); }
        public RespuestaPedirReimpresion PedirReimpresion() { throw SinImpresora(); }
        public int ConsultarImpreso(TiposComprobante tipo) { throw SinImpresora(); }
        public TiposComprobante ComprobanteDesdeCapacidad(Capacidades capacidad, TiposDeEstacion estacion, TiposComprobante tipo) { throw SinImpresora(); }
        public string ObtenerEstadoComprobanteFiscal(TiposComprobante tipo) { throw SinImpresora(); }
        public int ObtenerHoraCreacionDocumento() { throw SinImpresora(); }
        public DateTime ObtenerFechaCreacionDocumento(int desde, int hasta) { throw SinImpresora(); }
        public Formatos ObtenerFormatoLogoImpresora() { throw SinImpresora(); }
        public void CargarLogo(OperacionesCargaLogoUsuario operacion, string datos) { throw SinImpresora(); }
        public void EliminarLogoUsuario(int numero) { throw SinImpresora(); }
        public RespuestaObtenerPrimerBloqueReporteElectronico ObtenerPrimerBloqueReporteElectronico(DateTime desde, DateTime hasta, TiposReporteAFIP tipo) { throw SinImpresora(); }
        public RespuestaObtenerSiguienteBloqueReporteElectronico ObtenerSiguienteBloqueReporteElectronico() { throw SinImpresora(); }
        public string DescargarUltimaInformacionEnArchivo(int desde, int hasta, TiposComprobante tipo, CompresionDeInformacion compresion, XMLsPorBajada xmls) { throw SinImpresora(); }
        public string DescargarSiguienteBloqueDeInformacion() { throw SinImpresora(); }
    }

    public class Hasar_Funcs
    {
        /// <summary>Text attributes of a printed line.</summary>
        public class AtributosDeTexto
        {
            public bool Negrita { get; set; }
            public bool Grande { get; set; }
            public bool Ancho { get; set; }
            public bool CentradoContinuo { get; set; }

            public void setNegrita(bool valor) { Negrita = valor; }
            public void setGrande(bool valor) { Grande = valor; }
            public void setAncho(bool valor) { Ancho = valor; }
        }
    }
}
