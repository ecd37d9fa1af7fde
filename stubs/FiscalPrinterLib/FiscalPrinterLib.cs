// Stand-in for the Hasar 1st generation fiscal printer OCX (COM type library FiscalPrinterLib,
// coclass HASAR), which no registry here serves. It holds the enums the program and
// src/FiscalPrinterLib/IFiscal.cs use and the HASAR members the program calls; the enum values are
// this stand-in's own. There is no printer protocol behind it: Comenzar opens the serial port
// COM<Puerto> and then reports that no fiscal printer answers there, and every printer command
// refuses to run without a connected printer, so the program's own error paths run.
using System;
using System.IO.Ports;

namespace FiscalPrinterLib
{
    public enum DocumentosFiscales { TiqueteFiscalA = 1, TiqueteFiscalBC, DocumentoFiscalA, DocumentoFiscalB, DocumentoFiscalC, NotaDeDebitoA, NotaDeDebitoB, NotaDeDebitoC, TiqueteNotaDebitoA, TiqueteNotaDebitoBC, ReciboA, ReciboBC }
    public enum DocumentosNoFiscales { NotaDeCreditoA = 1, NotaDeCreditoB, NotaDeCreditoC, TiqueteNotaCreditoA, TiqueteNotaCreditoBC, PrinterDu, PrinterDuQuotation }
    public enum TiposDeDocumento { TipoNinguno, TipoDNI, TipoCUIT }
    public enum TiposDeResponsabilidades { ResponsableInscripto = 1, MonotributoInscripto, MonotributoNoInscripto, ConsumidorFinal, Excento }
    public enum TiposResponsabilidadImpresor { IvaRi = 1, IvaEx, ConsumidorFinal }
    public enum ModelosDeImpresoras { }
    public enum TiposDeTransporte { }
    public enum CapacidadesSoportadas { Identificacion }
    public enum TiposDeDocumentoSoportado { TiqueteFiscal }
    public enum ParametrosDeConfiguracion { SaldoPendiente }
    public enum otLineasComerciales { ocFantasia1 = 1, ocEncabezado1 = 11, ocEncabezado2, ocEncabezado5 = 15, ocColaDeTicket1 = 21, ocColaDeTicket2 }

    public class HASAR
    {
        /// <summary>
        /// Opens the serial port COM&lt;Puerto&gt; at Baudios. A port that cannot be opened is
        /// reported as no printer connected; an opened one as a port where no fiscal printer
        /// answers, because this stand-in speaks no printer protocol.
        /// </summary>
        public void Comenzar()
        {
            string nombre = "COM" + Puerto;
            try
            {
                using (var puerto = new SerialPort(nombre, Baudios > 0 ? Baudios : 9600))
                {
                    puerto.ReadTimeout = TiempoDeEspera > 0 ? TiempoDeEspera : 300;
                    puerto.Open();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("No hay impresora fiscal conectada en " + nombre + ": " + ex.Message, ex);
            }
            // Even after the port has opened, Comenzar throws here, while the real control returns
            // once communication is set up. The error is a plain Exception, not the
            // InvalidOperationException that the printer commands throw, so a handler for one type
            // does not catch the other.
            throw new Exception("En " + nombre + " no responde ninguna impresora fiscal.");
        }

        /// <summary>Comenzar never leaves a port open, so there is nothing to close.</summary>
        public void Finalizar()
        {
        }

        private Exception SinImpresora()
        {
            return new InvalidOperationException("No hay impresora fiscal conectada en COM" + Puerto + ".");
        }

        /// <summary>
        /// In this stub Puerto, Baudios, Reintentos, TiempoDeEspera and flags such as kIVA and
        /// PrecioBase only hold what is set. Only Comenzar reads Baudios and TiempoDeEspera, and 0
        /// or less there means 9600 baud and 300 ms. Nothing reads Reintentos, and the flags never
        /// reach a printer as they do with the real control.
        /// </summary>
        public int Puerto { get; set; }
        /// <summary>
        /// Like every command below, this throws InvalidOperationException from SinImpresora before
        /// looking at its arguments, so out values such as Numero never reach the caller. The real
        /// control sends the command to the printer and fills them from its answer.
        /// </summary>
        public void AbrirComprobanteFiscal(DocumentosFiscales Tipo) { throw SinImpresora(); }
        public void CerrarComprobanteFiscal(object Copias, out object Numero) { throw SinImpresora(); }
        public void ImprimirItem(string Descripcion, double Cantidad, double Monto, double IVA, double ImpuestosInternos) { throw SinImpresora(); }
        public bool kIVA { get; set; }
        public void ImprimirPago(string Descripcion, double Monto, object DescripcionAdicional, out object RestoPorPagar) { throw SinImpresora(); }
        public void ReporteZ(out object NumeroZeta, out object CantidadDFCancelados, out object CantidadDNFHEmitidos, out object CantidadDNFEmitidos, out object CantidadDFEmitidos, out object UltimoDocFiscalBC, out object UltimoDocFiscalA, out object MontoVentasDocFiscal, out object MontoIVADocFiscal, out object MontoImpInternosDocFiscal, out object MontoPercepcionesDocFiscal, out object MontoIVANoInscriptoDocFiscal, out object UltimaNotaCreditoBC, out object UltimaNotaCreditoA, out object MontoVentasNotaCredito, out object MontoIVANotaCredito, out object MontoImpInternosNotaCredito, out object MontoPercepcionesNotaCredito, out object MontoIVANoInscriptoNotaCredito, out object UltimoRemito, out object CantidadNCCanceladas, out object CantidadDFBCEmitidos, out object CantidadDFAEmitidos, out object CantidadNCBCEmitidas, out object CantidadNCAEmitidas) { throw SinImpresora(); }
        public void ReporteX(out object NumeroReporteX, out object CantidadDFCancelados, out object CantidadDNFHEmitidos, out object CantidadDNFEmitidos, out object CantidadDFEmitidos, out object UltimoDocFiscalBC, out object UltimoDocFiscalA, out object MontoVentasDocFiscal, out object MontoIVADocFiscal, out object MontoImpInternosDocFiscal, out object MontoPercepcionesDocFiscal, out object MontoIVANoInscriptoDocFiscal, out object UltimaNotaCreditoBC, out object UltimaNotaCreditoA, out object MontoVentasNotaCredito, out object MontoIVANotaCredito, out object MontoImpInternosNotaCredito, out object MontoPercepcionesNotaCredito, out object MontoIVANoInscriptoNotaCredito, out object UltimoRemito, out object CantidadNCCanceladas, out object CantidadDFBCEmitidos, out object CantidadDFAEmitidos, out object CantidadNCBCEmitidas, out object CantidadNCAEmitidas) { throw SinImpresora(); }
        public bool PrecioBase { get; set; }
        public bool ImpuestoInternoFijo { get; set; }
        public void DatosCliente(string Nombre, string NroDocumento, TiposDeDocumento TipoDocumento, TiposDeResponsabilidades ResponsabilidadIVA, object Direccion) { throw SinImpresora(); }
        public void EspecificarPercepcionGlobal(string Nombre, double Monto) { throw SinImpresora(); }
        public void EspecificarPercepcionPorIVA(string Nombre, double Monto, double IVA) { throw SinImpresora(); }
        public void TratarDeCancelarTodo() { throw SinImpresora(); }
        public void DescuentoGeneral(string Descripcion, double Monto, bool EnNegativo) { throw SinImpresora(); }
        public void ObtenerDatosDeInicializacion(out object NroCUIT, out object RazonSocial, out object NroSerie, out object FechaIncializacion, out object NroPOS, out object FechaIniActividades, out object CodIngBrutos, out object RespIVA) { throw SinImpresora(); }
        public void CapacidadRestante(out object TotalCierresZeta, out object CierreZetaActual) { throw SinImpresora(); }
        public void DescuentoUltimoItem(string Descripcion, double Monto, bool EnNegativo) { throw SinImpresora(); }
        /// <summary>
        /// FechaHoraFiscal throws on both get and set here, while the real control reads or sets
        /// the printer's date and time.
        /// </summary>
        public DateTime FechaHoraFiscal { get { throw SinImpresora(); } set { throw SinImpresora(); } }
        public string this[int Linea] { get { throw SinImpresora(); } set { throw SinImpresora(); } }
        public void Subtotal(bool Imprime, out object CantidadItemsVendidos, out object MontoVentas, out object MontoIVA, out object MontoPagado, out object MontoIVANoInscripto, out object MontoImpuestosInternos) { throw SinImpresora(); }
        /// <summary>
        /// Counters such as UltimoDocumentoFiscalBC and UltimaNotaCreditoA throw on read in this
        /// stub, instead of returning the last number the printer reports.
        /// </summary>
        public int UltimoDocumentoFiscalBC { get { throw SinImpresora(); } }
        public int UltimoDocumentoFiscalA { get { throw SinImpresora(); } }
        public void ConfigurarControlador(ParametrosDeConfiguracion Parametro, string Valor) { throw SinImpresora(); }
        public void AbrirDNFH(DocumentosNoFiscales Tipo, object Identificacion) { throw SinImpresora(); }
        public void ImprimirItemEnCotizacion(string Detalle) { throw SinImpresora(); }
        public void CerrarDNFH(object Copias, out object Numero) { throw SinImpresora(); }
        public void ReimprimirComprobante() { throw SinImpresora(); }
        public void set_DocumentoDeReferencia(int Linea, string pVal) { throw SinImpresora(); }
        public int Baudios { get; set; }
        public void ReporteZIndividualPorNumero(int Numero, out object FechaZeta, out object NumeroZeta, out object UltimoDocFiscalBC, out object UltimoDocFiscalA, out object MontoVentasDocFiscal, out object MontoIVADocFiscal, out object MontoImpInternosDocFiscal, out object MontoPercepcionesDocFiscal, out object MontoIVANoInscriptoDocFiscal, out object UltimaNotaCreditoBC, out object UltimaNotaCreditoA, out object MontoVentasNotaCredito, out object MontoIVANotaCredito, out object MontoImpInternosNotaCredito, out object MontoPercepcionesNotaCredito, out object MontoIVANoInscriptoNotaCredito, out object UltimoRemito) { throw SinImpresora(); }
        public void CambiarResponsabilidadIVA(TiposResponsabilidadImpresor ResponsabilidadIVA) { throw SinImpresora(); }
        public void LeerMemoriaDeTrabajo(out object CantidadDFCancelados, out object CantidadDNFEmitidos, out object CantidadDFEmitidos, out object UltimoDocFiscalBC, out object UltimoDocFiscalA, out object MontoVentasDocFiscal, out object MontoIVADocFiscal, out object MontoImpInternosDocFiscal, out object MontoPercepcionesDocFiscal, out object MontoIVANoInscriptoDocFiscal, out object UltimaNotaCreditoBC, out object UltimaNotaCreditoA, out object MontoVentasNotaCredito, out object MontoIVANotaCredito, out object MontoImpInternosNotaCredito, out object MontoPercepcionesNotaCredito, out object MontoIVANoInscriptoNotaCredito, out object UltimoRemito, out object CantidadNCCanceladas, out object CantidadDFBCEmitidos, out object CantidadDFAEmitidos, out object CantidadNCBCEmitidas, out object CantidadNCAEmitidas) { throw SinImpresora(); }
        public bool ImpuestoInternoPorMonto { get; set; }
        public int UltimaNotaCreditoBC { get { throw SinImpresora(); } }
        public int UltimaNotaCreditoA { get { throw SinImpresora(); } }
        public void ImprimirInfoEnDNFH(int IDCampo, string Texto, object Cantidad) { throw SinImpresora(); }
        public int Reintentos { get; set; }
        public int TiempoDeEspera { get; set; }
        public bool Capacidades(CapacidadesSoportadas Capacidad, object SubCapacidad, out object Resultado) { throw SinImpresora(); }
        public void set_NombreDeFantasia(int Linea, string pVal) { throw SinImpresora(); }
        public string DobleAncho { get { throw SinImpresora(); } }
        public void BorrarFantasiaEncabezadoCola(bool BorrarFantasia, bool BorrarEncabezado, bool BorrarCola) { throw SinImpresora(); }
        public void BorrarDocumentoDeReferencia() { throw SinImpresora(); }
    }
}
