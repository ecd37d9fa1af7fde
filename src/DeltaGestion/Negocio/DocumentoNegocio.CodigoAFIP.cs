/*
 * Turns a document's type, letter and regime, plus the emission kind of its point of sale, into a
 * numeric voucher code; it also reads the last printed number for a given point of sale, type and
 * letter. ObtenerCodigoComprobanteAFIP first decides whether the point of sale emits
 * electronically. It reads that from the attached PuntoVenta object or, if there is none, looks
 * the point of sale up by number through PuntoVentaNegocio. It then walks nested switches on type,
 * letter and regime. The code is both stored on the document and returned. ObtenerUltimoImpreso
 * hands the query to DocumentoDAO and only unpacks the single value it returns.
 */
using System.Windows.Forms;
using System.Data;
using System;
using DeltaGestion;
using DeltaGestion.Objetos;
using DeltaGestion.DAO;

namespace DeltaGestion.Negocio
{
    sealed partial class DocumentoNegocio
    {

        public static short ObtenerCodigoComprobanteAFIP(Documento docu)
        {
            // This starting value of 1 is returned for any document type other than 1, 2, 3, 5,
            // 11, 12 or 13. It is also returned for any letter other than those listed, and for
            // any regime other than ComprobanteA or ReciboElectronico on a non-electronic A, B or
            // C document.
            short cod = 1;
            // This flag stays false unless a point of sale with Tipo_emision 1 is found. When
            // true, letters A, B and C get the 2xx codes.
            bool imp_es_elec = false;
            PuntoVenta puntoVenta;

            // An attached point of sale takes precedence. When one is present, its Tipo_emision
            // alone decides and the lookup below is never made.
            if (docu.Punto_venta != null)
            {
                if (docu.Punto_venta.Tipo_emision == 1)
                    imp_es_elec = true;
            }
            else if (docu.Impreso > 0 && docu.Cae < 1 && docu.Punto_venta_numero > 0)
            {
                // The lookup by number happens only when the document has been printed (Impreso >
                // 0), has no CAE (Cae < 1) and has a positive point-of-sale number. Otherwise the
                // flag stays false.
                puntoVenta = PuntoVentaNegocio.ObtenerPuntoVenta(new PuntoVenta() { Numero = docu.Punto_venta_numero },
                                                                    PuntoVentaNegocio.ObtenerPuntoVentaPor.Numero);
                // An Id of 0 or less counts as not found, so the document is treated as
                // non-electronic.
                if (puntoVenta.Id > 0)
                    if (puntoVenta.Tipo_emision == 1)
                        imp_es_elec = true;
            }

            // Each document type has two values that share one mapping, so 1 and 11, 3 and 13, and
            // 2 and 12 always yield the same code.
            switch (docu.Tipo_docum)
            {
                // The factura branch has the same shape as the debit and credit note branches
                // below, except that it also handles letter M.
                case 1:     // factura
                case 11:
                    // Letra is matched case-sensitively. A lowercase letter or a null Letra
                    // matches no case, so the starting value stays.
                    switch (docu.Letra)
                    {
                        // For A, B and C the electronic code is the non-electronic Normal code
                        // plus 200. For example, factura A goes from 1 to 201, credit note B from
                        // 8 to 208, and debit note C from 12 to 212.
                        case "A":
                            if (!imp_es_elec)
                            {
                                // The regime is checked only on the non-electronic path;
                                // electronic points of sale ignore it. ReciboElectronico maps to
                                // 999, the same value used for remitos.
                                switch (docu.Regimen)
                                {
                                    case (Documento.RegimenDocumento.Normal):
                                        cod = 1;
                                        break;
                                    case (Documento.RegimenDocumento.ReciboElectronico):
                                        cod = 999;
                                        break;
                                }
                            }
                            else
                                cod = 201;
                            break;

                        case "B":
                            if (!imp_es_elec)
                            {
                                switch (docu.Regimen)
                                {
                                    case (Documento.RegimenDocumento.Normal):
                                        cod = 6;
                                        break;
                                    case (Documento.RegimenDocumento.ReciboElectronico):
                                        cod = 999;
                                        break;
                                }
                            }
                            else
                                cod = 206;
                            break;

                        case "C":
                            if (!imp_es_elec)
                            {
                                switch (docu.Regimen)
                                {
                                    case (Documento.RegimenDocumento.Normal):
                                        cod = 11;
                                        break;
                                    case (Documento.RegimenDocumento.ReciboElectronico):
                                        cod = 999;
                                        break;
                                }
                            }
                            else
                                cod = 211;
                            break;

                        // Letter M is handled only for facturas and gives 51 whatever the emission
                        // kind. An M debit or credit note falls through to 1.
                        case "M":
                            cod = 51;
                            break;

                        // Letter X on a factura yields 1 whether the point of sale is electronic
                        // or not.
                        case "X":
                            if (!imp_es_elec)
                                cod = 1;
                            else
                                cod = 1;
                            break;
                    }
                    break;

                case 3:     // nota de dbito
                case 13:
                    switch (docu.Letra)
                    {
                        case "A":
                            if (!imp_es_elec)
                            {
                                switch (docu.Regimen)
                                {
                                    case (Documento.RegimenDocumento.Normal):
                                        cod = 2;
                                        break;
                                    case (Documento.RegimenDocumento.ReciboElectronico):
                                        cod = 999;
                                        break;
                                }
                            }
                            else
                                cod = 202;
                            break;

                        case "B":
                            if (!imp_es_elec)
                            {
                                switch (docu.Regimen)
                                {
                                    case (Documento.RegimenDocumento.Normal):
                                        cod = 7;
                                        break;
                                    case (Documento.RegimenDocumento.ReciboElectronico):
                                        cod = 999;
                                        break;
                                }
                            }
                            else
                                cod = 207;
                            break;

                        case "C":
                            if (!imp_es_elec)
                            {
                                switch (docu.Regimen)
                                {
                                    case (Documento.RegimenDocumento.Normal):
                                        cod = 12;
                                        break;
                                    case (Documento.RegimenDocumento.ReciboElectronico):
                                        cod = 999;
                                        break;
                                }
                            }
                            else
                                cod = 212;
                            break;

                        // For a debit note with letter X the code is 2 when non-electronic and 1
                        // when electronic.
                        case "X":
                            if (!imp_es_elec)
                                cod = 2;
                            else
                                cod = 1;
                            break;
                    }
                    break;

                case 2:     // nota de credito
                case 12:
                    switch (docu.Letra)
                    {
                        case "A":
                            if (!imp_es_elec)
                            {
                                switch (docu.Regimen)
                                {
                                    case (Documento.RegimenDocumento.Normal):
                                        cod = 3;
                                        break;
                                    case (Documento.RegimenDocumento.ReciboElectronico):
                                        cod = 999;
                                        break;
                                }
                            }
                            else
                                cod = 203;
                            break;

                        case "B":
                            if (!imp_es_elec)
                            {
                                switch (docu.Regimen)
                                {
                                    case (Documento.RegimenDocumento.Normal):
                                        cod = 8;
                                        break;
                                    case (Documento.RegimenDocumento.ReciboElectronico):
                                        cod = 999;
                                        break;
                                }
                            }
                            else
                                cod = 208;
                            break;

                        case "C":
                            if (!imp_es_elec)
                            {
                                switch (docu.Regimen)
                                {
                                    case (Documento.RegimenDocumento.Normal):
                                        cod = 13;
                                        break;
                                    case (Documento.RegimenDocumento.ReciboElectronico):
                                        cod = 999;
                                        break;
                                }
                            }
                            else
                                cod = 213;
                            break;

                        // For a credit note with letter X the code is 3 when non-electronic and 1
                        // when electronic. Trace: with Tipo_docum 12, Letra "X", no attached point
                        // of sale and Impreso 0, imp_es_elec stays false, so the code is 3.
                        case "X":
                            if (!imp_es_elec)
                                cod = 3;
                            else
                                cod = 1;
                            break;

                    }
                    break;

                // A remito gets 999 for every letter, regime and emission kind. Unlike types 1/11,
                // 2/12 and 3/13, type 5 has no paired value.
                case 5: // Remito
                    cod = 999;
                    break;
            }

            // The document passed in is changed: any earlier Codigo_Comprobante_AFIP on it is
            // overwritten with the new code.
            docu.Codigo_Comprobante_AFIP = cod;

            return cod;
        }

        /// <summary>
        /// Returns the last printed number for the given point of sale, document type and letter,
        /// or 0 when the query yields nothing usable.
        /// </summary>
        public static int ObtenerUltimoImpreso(short id_punto_venta, short tipo_docum, string letra)
        {
            int ultimo = 0;
            DataTable dt = DocumentoDAO.ObtenerUltimoImpreso(id_punto_venta, tipo_docum, letra);

            // Only the first column of the first row is read; any further rows are ignored. An
            // empty result and a database NULL both give 0. The unboxing cast expects the cell to
            // hold an int.
            if (dt.Rows.Count >= 1)
                if (DBNull.Value != dt.Rows[0][0])
                    ultimo = (int)dt.Rows[0][0];

            return ultimo;
        }
    }
}
