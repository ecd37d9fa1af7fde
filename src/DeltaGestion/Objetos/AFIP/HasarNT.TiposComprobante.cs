/*
 * Part of the Hasar fiscal printer class. It turns a document kind and letter into the printer
 * library's voucher type, reads the issue date out of a voucher XML, and wraps status events,
 * logging and connecting. On every call, the type lookup asks the printer object (impresora_hasar)
 * for its four node voucher types, so that object must be usable. Logging throughout goes through
 * GrabarLogImpresora, which writes only when graba_log is set. ConnectContext runs Owner.Conectar
 * and keeps any exception in a field for the caller to read afterwards, instead of letting it
 * escape.
 */
using System;
using System.Timers;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Xml;

namespace DeltaGestion.Objetos.AFIP
{
    internal sealed partial class HasarNT
    {
        // delegates para ejecutar los eventos del UI

        /// <summary>
        /// Devuelve el tipo de comprobante para la impresora dependiendo del tipo y letra que se le pida
        /// </summary>
        /// <param name="tipoDocum">Tipo de documento, factura, remito, etc?</param>
        /// <param name="letra">Letra del documento. A,B ó C</param>
        /// <returns>el tipo de comprobante</returns>
        private hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante ObtenerTipoComprobantePorDeltaTipoDocumLetra(Documento.TipoDocum tipoDocum, string letra)
        {
            // Starts null so that any tipoDocum and letra pair the switch below does not handle is
            // detected at the end and turned into an ApplicationException.
            hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante? tipo_comprobante = null;

            // True selects the full fiscal voucher (FacturaA, NCB, NoFiscalA and so on); false
            // selects the tique variants. It starts true, so letters A and C stay fiscal unless a
            // setting forces tique.
            bool bComprobFiscalBaseA = true;

            hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante tipo_comprobante_tiquet_nodo;
            // Each capability lookup asks the printer which voucher type it uses for that node
            // capability and passes a library voucher type as the third argument. All four results
            // are compared against letra, but only the TiqueNodo and TiqueNCNodo results are ever
            // returned.
            tipo_comprobante_tiquet_nodo = impresora_hasar.ComprobanteDesdeCapacidad(hfl.argentina.HasarImpresoraFiscalRG3561.Capacidades.TiqueNodo, hfl.argentina.HasarImpresoraFiscalRG3561.TiposDeEstacion.Fiscal, hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante.TiqueNoFiscalA);

            hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante tipo_comprobante_tiquet_nc_nodo;
            tipo_comprobante_tiquet_nc_nodo = impresora_hasar.ComprobanteDesdeCapacidad(hfl.argentina.HasarImpresoraFiscalRG3561.Capacidades.TiqueNCNodo, hfl.argentina.HasarImpresoraFiscalRG3561.TiposDeEstacion.Fiscal, hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante.TiqueNoFiscalACredito);

            hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante tipo_comprobante_nCE_nodo;
            tipo_comprobante_nCE_nodo = impresora_hasar.ComprobanteDesdeCapacidad(hfl.argentina.HasarImpresoraFiscalRG3561.Capacidades.NCeNodo, hfl.argentina.HasarImpresoraFiscalRG3561.TiposDeEstacion.Fiscal, hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante.NCe);

            hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante tipo_comprobante_nDE_nodo;
            tipo_comprobante_nDE_nodo = impresora_hasar.ComprobanteDesdeCapacidad(hfl.argentina.HasarImpresoraFiscalRG3561.Capacidades.NDeNodo, hfl.argentina.HasarImpresoraFiscalRG3561.TiposDeEstacion.Fiscal, hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante.NDe);

            
            // Letter B, or a letra equal to the name of one of the four node voucher types,
            // switches to the tique path. A null letra throws NullReferenceException here, before
            // any switch runs.
            if (letra.Equals("B") || letra.Equals(tipo_comprobante_tiquet_nodo.ToString()) || letra.Equals(tipo_comprobante_tiquet_nc_nodo.ToString()) || letra.Equals(tipo_comprobante_nCE_nodo.ToString()) || letra.Equals(tipo_comprobante_nDE_nodo.ToString()))
            {
                bComprobFiscalBaseA = false;
            }

            if (letra.Equals(tipo_comprobante_tiquet_nodo.ToString()) || letra.Equals(tipo_comprobante_tiquet_nc_nodo.ToString()) || letra.Equals(tipo_comprobante_nCE_nodo.ToString()) || letra.Equals(tipo_comprobante_nDE_nodo.ToString()))
            {
                bComprobFiscalBaseA = false;
            }

            // The two settings override the letter-based choice in this order, so when both
            // FuerzaFacturaFiscal and FuerzaTiqueFiscal are true, the tique setting wins because
            // it is applied last. Example: Factura with letra "B" and only FuerzaFacturaFiscal set
            // gives FacturaB instead of the tique node type.
            if (Configuracion.FuerzaFacturaFiscal)
            {
                GrabarLogImpresora("Forzamos tipo de comprobante fiscal por la configuracion FuerzaFacturaFiscal = true");
                bComprobFiscalBaseA = true;
            }

            if (Configuracion.FuerzaTiqueFiscal)
            {
                GrabarLogImpresora("Forzamos tipo de comprobante fiscal por la configuracion FuerzaTiqueFiscal = true");
                bComprobFiscalBaseA = false;
            }

            // Letters outside each case list leave tipo_comprobante null and end in the exception
            // below. Examples are a letra that only matched a node type name, or "E" for a Recibo.
            switch (tipoDocum)
            {
                case Documento.TipoDocum.Factura:
                    switch (letra)
                    {
                        // On the tique path, letter A uses the fixed TiqueNoFiscalA type, while B
                        // and C use the type the printer reported for TiqueNodo.
                        case "A":
                            if (bComprobFiscalBaseA)
                                tipo_comprobante = hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante.FacturaA;
                            else
                                tipo_comprobante = hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante.TiqueNoFiscalA;
                            break;

                        case "B":
                            if (bComprobFiscalBaseA)
                                tipo_comprobante = hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante.FacturaB;
                            else
                                tipo_comprobante = tipo_comprobante_tiquet_nodo;
                            break;

                        case "C":
                            if (bComprobFiscalBaseA)
                                tipo_comprobante = hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante.FacturaC;
                            else
                                tipo_comprobante = tipo_comprobante_tiquet_nodo;
                            break;

                        // Letter E ignores bComprobFiscalBaseA and both force settings, so it
                        // always maps to the electronic type.
                        case "E":
                            tipo_comprobante = hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante.FCE;
                            break;
                    }
                    break;

                case Documento.TipoDocum.NotaDebito:

                    switch (letra)
                    {
                        case "A":
                            if (bComprobFiscalBaseA)
                                tipo_comprobante = hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante.NDA;
                            else
                                tipo_comprobante = hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante.TiqueNoFiscalA;
                            break;

                        case "B":
                            if (bComprobFiscalBaseA)
                                tipo_comprobante = hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante.NDB;
                            else
                                tipo_comprobante = tipo_comprobante_tiquet_nodo;
                            break;

                        case "C":
                            if (bComprobFiscalBaseA)
                                tipo_comprobante = hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante.NDC;
                            else
                                tipo_comprobante = tipo_comprobante_tiquet_nodo;
                            break;

                        case "E":
                            tipo_comprobante = hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante.NDE;
                            break;
                    }
                    break;

                case Documento.TipoDocum.NotaCredito:

                    switch (letra)
                    {
                        // Credit notes use the credit variants on the tique path:
                        // TiqueNoFiscalACredito for A, and the printer's TiqueNCNodo type for B
                        // and C.
                        case "A":
                            if (bComprobFiscalBaseA)
                                tipo_comprobante = hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante.NCA;
                            else
                                tipo_comprobante = hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante.TiqueNoFiscalACredito;
                            break;

                        case "B":
                            if (bComprobFiscalBaseA)
                                tipo_comprobante = hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante.NCB;
                            else
                                tipo_comprobante = tipo_comprobante_tiquet_nc_nodo;
                            break;

                        case "C":
                            if (bComprobFiscalBaseA)
                                tipo_comprobante = hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante.NCC;
                            else
                                tipo_comprobante = tipo_comprobante_tiquet_nc_nodo;
                            break;

                        case "E":
                            tipo_comprobante = hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante.NCE;
                            break;
                    }
                    break;

                // Remito ignores letra entirely, so any letter, even an unrecognised one, yields
                // the Remito type.
                case Documento.TipoDocum.Remito:

                    tipo_comprobante = hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante.Remito;

                    break;

                case Documento.TipoDocum.DocumentoNoFiscal:
                case Documento.TipoDocum.Recibo:

                    // Non-fiscal documents and receipts share one mapping. On the fiscal path, A
                    // and B both give NoFiscalA and C gives NoFiscalB; on the tique path, A, B and
                    // C all go to the TiqueNodo type. There is no E case here.
                    switch (letra)
                    {
                        case "A":
                        case "B":
                            if (bComprobFiscalBaseA)
                                tipo_comprobante = hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante.NoFiscalA;
                            else
                                tipo_comprobante = tipo_comprobante_tiquet_nodo;
                            break;

                        case "C":
                            if (bComprobFiscalBaseA)
                                tipo_comprobante = hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante.NoFiscalB;
                            else
                                tipo_comprobante = tipo_comprobante_tiquet_nodo;
                            break;
                    }
                    break;
            }

            if (tipo_comprobante == null)
                throw new ApplicationException("No se pudo determinar el tipo de comprobante");

            return tipo_comprobante.Value;
        }


        /// <summary>
        /// Returns the f_cbte date from the voucher XML. It falls back to the value from
        /// Configuracion.CalcularFechaHora when the element is absent or reading it fails.
        /// </summary>
        public DateTime ObtenerFechaEmisionComprobante(XmlDocument comprobante)
        {
            GrabarLogImpresora("HasarNT.ObtenerFechaEmisionComprobante");

            DateTime fEmisionComprobante = Configuracion.CalcularFechaHora();

            // Obtenemos la fecha de emision del comprobante pasado por parametro. Utilizamos la fecha guardada en la base de datos
            // debido a que la impresora le agrega un time stamp al comprobante, lo que hace que sea superior a 0, unidad mínima
            // que se guarda en la base
            try
            {
                // Only the first f_cbte element is read. Its value comes from the descendant named
                // by XmlExtension.VALOR_NODO and is parsed with Convert.ToDateTime, which follows
                // the current culture's date format.
                XmlNodeList fechas = comprobante.GetElementsByTagName("f_cbte");
                if (fechas.Count > 0)
                {
                    fEmisionComprobante = Convert.ToDateTime(XmlExtension.ElementDescendantValueOf(fechas.Item(0), XmlExtension.VALOR_NODO));

                    GrabarLogImpresora("--> Fecha de emisión de comprobante " + fEmisionComprobante.ToString("dd/MM/yyyy HH:mm:ss"));
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a null comprobante or an unparsable date, is only logged.
                // The fallback assigned before the try is kept, because the failed assignment
                // never completed.
                GrabarLogImpresora("ERROR 0: " + ex.Message);
            }

            GrabarLogImpresora("HasarNT.ObtenerFechaEmisionComprobante FIN " + fEmisionComprobante.ToString("dd/MM/yyyy HH:mm:ss"));

            return fEmisionComprobante;
        }

        private void EventoEstado(string estado)
        {
            // evento_nuevo_estado may be unset when no form has subscribed, so state changes are
            // dropped silently.
            if (evento_nuevo_estado != null)
                evento_nuevo_estado(estado);
        }

        /// <summary>
        /// Writes to the Hasar printer log through Configuracion.GrabarLog only while graba_log is
        /// true; otherwise the message is discarded. salto_de_linea_al_comienzo is passed through
        /// unchanged.
        /// </summary>
        private void GrabarLogImpresora(string log, bool salto_de_linea_al_comienzo = false)
        {
            if (graba_log)
                Configuracion.GrabarLog(log, Configuracion.SenderLog.HasarEmi, Configuracion.LOG_IMPRESORA_HASAR, salto_de_linea_al_comienzo);
        }

        /// <summary>
        /// Holds the printer to connect and the outcome of one connection attempt. Owner must be
        /// set before TryConnect; if it is null, the resulting NullReferenceException is stored in
        /// excepcion_conectar.
        /// </summary>
        private sealed class ConnectContext
        {
            public HasarNT Owner;
            public Exception excepcion_conectar;

            internal void TryConnect()
            {
                try
                {
                    Owner.Conectar();
                }
                catch (Exception ex)
                {
                    // The exception is kept rather than rethrown. After TryConnect returns, a null
                    // excepcion_conectar means Conectar completed without throwing, provided the
                    // field started null.
                    excepcion_conectar = ex;
                }
            }
        }
    }
}
