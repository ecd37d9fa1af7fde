/*
 * Static helpers that back document issuing: cancelling a fiscal print job, assigning the next
 * internal printed number to pending documents, and loading the document table. It also builds the
 * lists of letters, document types and regimes that are offered for selection, and maps a
 * document's AFIP voucher code to its type and letter. The methods share no fields; each one reads
 * from the DAO, the configuration or the document objects it is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DeltaGestion.Objetos;
using DeltaGestion.Objetos.AFIP;
using DeltaGestion.DAO;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace DeltaGestion.Negocio
{
    sealed partial class DocumentoNegocio
    {
        public static void CancelarImpresionFiscal(PuntoVenta PuntoVenta)
        {
            Int16 var_puntoVenta = PuntoVenta.Numero;
            // The log line is written before the printer is built, so the attempt is recorded even
            // if building or cancelling throws.
            Configuracion.GrabarLogImpresora("CancelarImpresionFiscal - PTOVTA: " + var_puntoVenta, ConfigFile.GrabarLogImpresoraFiscal);
            // The printer is built for this point of sale with a null second argument and the
            // physical and electronic printer settings from the configuration.
            ImpresoraFiscal impresora = new ImpresoraFiscal(PuntoVenta, null, Configuracion.ImpresoraFiscalFisica, Configuracion.ImpresoraFiscalElectronica);
            impresora.CancelarImpresion();
        }

        /// <summary>
        /// Documents are processed in list order, and each one is saved before the next is handled.
        /// If a later document throws, the earlier ones stay saved with their new numbers.
        /// </summary>
        public static void ObtenerImpresoInterno(List<Documento> documentos)
        {
            foreach (Documento docuPendiente in documentos)
            {
                Emitir_NuevoEstado("Obteniendo Impreso Interno -->  " + docuPendiente.Tipo_docum_desc);

                switch (docuPendiente.Tipo_docum)
                {
                    case (short)Documento.TipoDocum.Factura:
                    case (short)Documento.TipoDocum.NotaCredito:
                    case (short)Documento.TipoDocum.NotaDebito:
                        Int32 impreso = 0;
                        // Only the first reserved entry matching both type and letter is used; if
                        // there is none, the reserved number counts as zero.
                        Impreso ImpresoReservado = docuPendiente.Punto_venta.Impresos.Where(pImpreso => pImpreso.Tipodocum == docuPendiente.Tipo_docum && pImpreso.Letra == docuPendiente.Letra).FirstOrDefault();
                        Int32 ImpresoEmitido = ObtenerUltimoImpreso(docuPendiente.Punto_venta.Id, docuPendiente.Tipo_docum, docuPendiente.Letra);

                        if (ImpresoReservado != null)
                        {
                            impreso = ImpresoReservado.Numero;
                        }

                        // The next number is one past the larger of the reserved and the last
                        // issued number. For example, reserved 120 and issued 118 give 121, and no
                        // reservation with nothing issued gives 1.
                        if (ImpresoEmitido > impreso)
                        {
                            impreso = ImpresoEmitido;
                        }

                        docuPendiente.Impreso = impreso + 1;
                        GuardarDocumentoProcesado(docuPendiente);

                        break;
                }

                // This check runs for every document, including types the switch does not handle,
                // so those must already carry a positive Impreso or the loop throws.
                if (docuPendiente.Impreso > 0)
                {
                    Emitir_NuevoEstado(docuPendiente.Tipo_docum_desc + " Impreso: " +  docuPendiente.Impreso_formateado + " -->  " +  "OBTENIDO");
                
                
                } else
                {
                    throw new Exception("Error obteniendo Impreso Interno de " + docuPendiente.Tipo_docum_desc);
                
                }
            }
        }

        public static DataTable TablaDocumentos(Cargar por)
        {
            DataTable DT_Documentos = null;

            if (por == Cargar.TODOS)
            {
                DT_Documentos = DocumentoDAO.CargarTodos();
            }

            return DT_Documentos;
        }

        /// <summary>
        /// Letters come from the first column of each row, in the order the DAO returns them, and
        /// duplicates are not removed. A null or empty table gives an empty list. The point of
        /// sale, which may be null, is passed straight to the DAO.
        /// </summary>
        public static List<String> ObtenerLetrasConEmision(List<String> omitidas = null, PuntoVenta pventa = null)
        {
            List<String> letras = new List<String>();

            //se consultan en DB
            DataTable DT = DocumentoDAO.ObtenerLetras(pventa);
            if (DT != null)
            {
                if (DT.Rows.Count > 0)
                {
                    foreach (DataRow datos in DT.Rows)
                    {
                        String letra = (String)datos[0];
                        if (omitidas != null && omitidas.Count > 0 && omitidas.Contains(letra))
                        {
                            continue;
                        }
                        letras.Add(letra);
                    }
                }
            }

            return letras;
        }

        /// <summary>Letters with emission; a monotributo company issues no A or B letters (see ObtenerLetrasPosibles).</summary>
        public static List<String> ObtenerLetrasConEmision(List<String> omitidas, bool es_monotributista)
        {
            // The explicit cast picks the point-of-sale overload, and no point of sale is passed
            // to the DAO.
            List<String> letras = ObtenerLetrasConEmision(omitidas, (PuntoVenta)null);
            if (es_monotributista)
            {
                // A and B are removed after the omitted letters have been filtered out. For
                // example, rows A, B and C with omitidas ["C"] for a monotributista leave an empty
                // list.
                letras.RemoveAll(l => l == "A" || l == "B");
            }
            return letras;
        }

        //Metodo: ObtenerLetrasPosibles
        //Descripcion: Obtiene las letras posibles para la configuración de un Punto de Venta
        public static List<String> ObtenerLetrasPosibles()
        {
            // A new list is built on each call, so callers may change it freely. It is either A
            // and B, or only C.
            if (puedoDiscriminarIVA())
            {
                List<String> letras = new List<String>();
                letras.Add("A");
                letras.Add("B");

                return letras;
            } else {
                List<String> letras = new List<String>();
                letras.Add("C");

                return letras;
            }
            
        }

        /// <summary>
        /// Keys are document types and values are their display descriptions, ready to bind to a
        /// selection list.
        /// </summary>
        public static Dictionary<Documento.TipoDocum, String> ObtenerTiposDocumento(List<Documento.TipoDocum> omitidos = null, Boolean agrega_todos = false, Boolean agrega_seleccionar = false)
        {
            Dictionary<Documento.TipoDocum, String> TipoDocumentos = new Dictionary<Documento.TipoDocum, String>();

            if (agrega_todos)
            {
                TipoDocumentos.Add(Documento.TipoDocum.TODOS, "Todos");
            }
            else if (agrega_seleccionar)
            {
                TipoDocumentos.Add(Documento.TipoDocum.SELECCIONAR, "Seleccionar");
            }

            foreach (Documento.TipoDocum tipo in Enum.GetValues(typeof(Documento.TipoDocum)))
            {
                // The sentinel values are skipped here so they never appear as real types and are
                // never added twice, which would make Add throw.
                if (tipo == Documento.TipoDocum.TODOS || tipo == Documento.TipoDocum.SELECCIONAR)
                    continue;
                if (omitidos == null || omitidos.Count <= 0 || !omitidos.Contains(tipo))
                {
                    Boolean factura_referenciada = false;



                    // Factura, NotaCredito and NotaDebito are built with the referenced-invoice
                    // flag set; every other type is built with it cleared. The flag is passed to
                    // the Documento constructor, which supplies the description.
                    switch ((int)tipo)
                    {
                        case (short)Documento.TipoDocum.Factura:
                        case (short)Documento.TipoDocum.NotaCredito:
                        case (short)Documento.TipoDocum.NotaDebito:
                            factura_referenciada = true;
                            break;
                    }

                    Documento docu = new Documento(tipo, factura_referenciada);

                    TipoDocumentos.Add(tipo, docu.Tipo_docum_desc);
                }
            }

            return TipoDocumentos;
        }

        public static Dictionary<Documento.RegimenDocumento, String> ObtenerRegimenesDocumento(List<Documento.RegimenDocumento> omitidos = null, Boolean agrega_todos = false)
        {
            Dictionary<Documento.RegimenDocumento, String> RegimenesDocumento = new Dictionary<Documento.RegimenDocumento, String>();

            if (agrega_todos)
            {
                RegimenesDocumento.Add(Documento.RegimenDocumento.Todos, "Todos");
            }

            // Regimes are listed in the order Enum.GetValues returns them, which follows their
            // underlying values, minus the omitted ones.
            foreach (Documento.RegimenDocumento regimen in Enum.GetValues(typeof(Documento.RegimenDocumento)))
            {
                if (regimen == Documento.RegimenDocumento.Todos)
                    continue;
                if (omitidos == null || omitidos.Count <= 0 || !omitidos.Contains(regimen))
                {
                    RegimenesDocumento.Add(regimen, regimen.ToString());
                }
            }

            return RegimenesDocumento;
        }

        /// <summary>
        /// The document passed in is changed and returned as the same instance.
        /// </summary>
        public static Documento ObtenerDocumentoTipoLetraPorCodigoAFIP(Documento docu)
        {
            // A code that matches no case in either switch leaves Tipo_docum and Letra exactly as
            // they were.
            Documento.CodigoAFIP codigo_comprobante_afip = (Documento.CodigoAFIP)docu.Codigo_Comprobante_AFIP;
            // The type is always set to its family (invoice, credit note or debit
            // note) whatever the letter; the letter is kept separately by the second switch.
            switch (codigo_comprobante_afip)
            {
                case Documento.CodigoAFIP.FacturaA:
                case Documento.CodigoAFIP.FacturaB:
                case Documento.CodigoAFIP.FacturaC:
                case Documento.CodigoAFIP.FacturaX:
                // A code issued from a fiscal ticket maps to the same family as the plain code
                // with its letter.
                case Documento.CodigoAFIP.FacturaADesdeTiqueFacturaA:
                case Documento.CodigoAFIP.FacturaBDesdeTiqueFacturaB:
                case Documento.CodigoAFIP.FacturaCDesdeTiqueFacturaC:
                    docu.Tipo_docum = (short)Documento.TipoDocum.Factura;
                    break;
                case Documento.CodigoAFIP.NotaCreditoA:
                case Documento.CodigoAFIP.NotaCreditoB:
                case Documento.CodigoAFIP.NotaCreditoC:
                case Documento.CodigoAFIP.NotaCreditoX:
                case Documento.CodigoAFIP.NotaCreditoADesdeTiqueFacturaA:
                case Documento.CodigoAFIP.NotaCreditoBDesdeTiqueFacturaB:
                case Documento.CodigoAFIP.NotaCreditoCDesdeTiqueFacturaC:
                    docu.Tipo_docum = (short)Documento.TipoDocum.NotaCredito;
                    break;
                case Documento.CodigoAFIP.NotaDebitoA:
                case Documento.CodigoAFIP.NotaDebitoB:
                case Documento.CodigoAFIP.NotaDebitoC:
                case Documento.CodigoAFIP.NotaDebitoX:
                case Documento.CodigoAFIP.NotaDebitoADesdeTiqueFacturaA:
                case Documento.CodigoAFIP.NotaDebitoBDesdeTiqueFacturaB:
                case Documento.CodigoAFIP.NotaDebitoCDesdeTiqueFacturaC:
                    docu.Tipo_docum = (short)Documento.TipoDocum.NotaDebito;
                    break;
            }
            // For example, NotaCreditoBDesdeTiqueFacturaB sets the type to NotaCredito in the
            // first switch and the letter to B here.
            switch (codigo_comprobante_afip)
            {
                case Documento.CodigoAFIP.FacturaA:
                case Documento.CodigoAFIP.FacturaADesdeTiqueFacturaA:
                case Documento.CodigoAFIP.NotaCreditoA:
                case Documento.CodigoAFIP.NotaCreditoADesdeTiqueFacturaA:
                case Documento.CodigoAFIP.NotaDebitoA:
                case Documento.CodigoAFIP.NotaDebitoADesdeTiqueFacturaA:
                    docu.Letra = "A";
                    break;
                case Documento.CodigoAFIP.FacturaB:
                case Documento.CodigoAFIP.FacturaBDesdeTiqueFacturaB:
                case Documento.CodigoAFIP.NotaCreditoB:
                case Documento.CodigoAFIP.NotaCreditoBDesdeTiqueFacturaB:
                case Documento.CodigoAFIP.NotaDebitoB:
                case Documento.CodigoAFIP.NotaDebitoBDesdeTiqueFacturaB:
                    docu.Letra = "B";
                    break;
                case Documento.CodigoAFIP.FacturaC:
                case Documento.CodigoAFIP.FacturaCDesdeTiqueFacturaC:
                case Documento.CodigoAFIP.NotaCreditoC:
                case Documento.CodigoAFIP.NotaCreditoCDesdeTiqueFacturaC:
                case Documento.CodigoAFIP.NotaDebitoC:
                case Documento.CodigoAFIP.NotaDebitoCDesdeTiqueFacturaC:
                    docu.Letra = "C";
                    break;
                // The X codes set the letter to X, just as the A, B and C groups set theirs.
                case Documento.CodigoAFIP.FacturaX:
                case Documento.CodigoAFIP.NotaCreditoX:
                case Documento.CodigoAFIP.NotaDebitoX:
                    docu.Letra = "X";
                    break;
            }
            return docu;
        }
    }
}
