/*
 * Builds the text rows of a delimited tax export for the receipts dated in a given range, as one
 * more part of the partial DocumentoNegocio class. Rows are built in this order: an optional
 * header, then the receipts loaded through CargarDocumentos, then each receipt's payments from
 * CargarPagosAsociados, then the documents imputed to that receipt from
 * CargarDocumentosImputadosPorRecibo. One row is made for each requested field. The account type
 * of each payment decides the labels written and the rate applied to its amount. Values are
 * formatted through Utils helpers. No state is kept between calls, and the whole result is
 * returned as a list of strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DeltaGestion.Objetos;
using System.Data.SqlTypes;

namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        /// <summary>
        /// Genera el archivo con los datos impositivos de los recibos comprendidos en el perioro filtrado.
        /// </summary>
        /// <param name="fecha_Desde">Fecha de inicio del período de recibos a exportar.</param>
        /// <param name="fecha_hasta">Fecha de fin del período de recibos a exportar.</param>
        /// <param name="campos_discriminados">Lista con los datos que se incluyen en el archivo.</param>
        /// <param name="porcentaje_sircreb">Porcentaje de SIRCREB que se aplicará.</param>
        /// <param name="agrega_columnas">Indica si se inclulirán los títulos en la primer fila del archivo.</param>
        /// <param name="separador">Caracter que se ultilizará como divisor de datos.</param>
        /// <returns>Una lista con las filas a grabar en el archivo.</returns>
        public static List<string> ExportarRecibosCSV(DateTime fecha_Desde, DateTime fecha_hasta, List<string> campos_discriminados, decimal porcentaje_sircreb, bool agrega_columnas = true, char separador = ';')
        {
            // Collects every output line in order. The list is returned even when no receipts are
            // found, so the caller still gets the header when agrega_columnas is true.
            List<string> registros = new List<string>();
            List<Documento> documentos;
            if (agrega_columnas)
            {
                // Agregar fila de encabezado
                string fila = string.Empty;
                // Every title is followed by the separator, the last one included, so the header
                // line ends with a trailing separator.
                fila = fila + "Fecha" + separador;
                fila = fila + "Entidad" + separador;
                fila = fila + "ID_TipoDesc" + separador;
                fila = fila + "Descrip" + separador;
                fila = fila + "Comprobante" + separador;
                fila = fila + "Forma_Pago" + separador;
                fila = fila + "CAI" + separador;
                fila = fila + "Importe" + separador;
                fila = fila + "Fecha_Desde" + separador;
                fila = fila + "Fecha_Hasta" + separador;
                registros.Add(fila);
            }

            //Cargamos los documentos
            const Cargar soloPorFechas = Cargar.SoloPorFechas; // Carga solo por fecha
            // formaPago is the int value of the Cargar.FormaPago member. It is passed as the
            // second argument of CargarDocumentos, next to the SoloPorFechas load mode.
            const int formaPago = (int)Cargar.FormaPago;

            List<Documento.TipoDocum> tipos_docums_FP = new List<Documento.TipoDocum>();

            // The accepted-types list holds only Recibo. It is turned into the omitted-types
            // argument by ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados before loading.
            tipos_docums_FP.Add(Documento.TipoDocum.Recibo);

            // Only the two dates and the type filter come from this method's inputs. Every other
            // argument is a fixed literal for this export.
            documentos = CargarDocumentos(soloPorFechas, formaPago, fecha_Desde, fecha_hasta, ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(tipos_docums_FP), decimal.Zero,
                false, 0, 0, false, false, false, false, null, false, 0, false, 0, string.Empty);

            // A null or empty load ends the export early. The result is then just the header line
            // when one was added, or an empty list otherwise.
            if (documentos == null || documentos.Count < 1)
            {
                return registros;
            }
            // Each receipt adds one row per payment and requested field, minus the combinations
            // skipped below. For example, 2 payments and 3 fields give at most 6 rows.
            foreach (Documento documento in documentos)
            {
                // A receipt whose payments come back null or empty adds no rows.
                List<DocumentoPago> documentopagos = CargarPagosAsociados(documento);
                if (documentopagos != null)
                {
                    if (documentopagos.Count >= 1)
                    {
                        // docu_pago reorders the payments so that asset-account ones come first.
                        // Because two separate passes are used, each group keeps its original
                        // relative order: a list [liability, asset, result] becomes [asset,
                        // liability, result].
                        List<DocumentoPago> docu_pago = new List<DocumentoPago>();
                        // Primero agrego los mediopago que son de clientes
                        foreach (DocumentoPago docPago in documentopagos)
                        {
                            if (docPago.Cuenta.Tipo_composicion == TiposCuenta.CUENTAS_DEL_ACTIVO)
                            {
                                docu_pago.Add(docPago);
                            }
                        }
                        // Después agrego los que no son de clientes

                        foreach (DocumentoPago docPago in documentopagos)
                        {
                            if (docPago.Cuenta.Tipo_composicion != TiposCuenta.CUENTAS_DEL_ACTIVO)
                            {
                                docu_pago.Add(docPago);
                            }
                        }
                        // The imputed documents are loaded from the receipt, not from the payment.
                        // Every payment of one receipt therefore sees the same list, and the load
                        // is repeated once per payment.
                        foreach (DocumentoPago docPago in docu_pago)
                        {
                            //Ahora para cada pago asociado carga los documentos(comprobantes asociados).
                            List<Documento> comprobantes = CargarDocumentosImputadosPorRecibo(documento);
                            // Each entry of campos_discriminados produces its own row. Field names
                            // matched by no branch below still produce a row holding only the
                            // common leading fields.
                            foreach (string item in campos_discriminados)
                            {
                                string fila = string.Empty;

                                // Primero los datos del recibo
                                fila = fila + Utils.DateTime2ArgDate(documento.Fecha) + separador;
                                // The receipt date, formatted by Utils.DateTime2ArgDate, and the
                                // business name, formatted by Utils.FormatearRSocial, open every
                                // row.
                                fila = fila + Utils.FormatearRSocial(documento.Entidad_rsocial) + separador;

                                // Ahora según el campo puntual

                                switch (item)
                                {
                                    // The entity-type field is filled only when the current field
                                    // is TIPO_ENTIDAD. For every other field it stays empty, and
                                    // the separator appended after this switch still keeps later
                                    // fields in position.
                                    case var _ when item == DatosImpositivosCSV.TIPO_ENTIDAD:
                                        // Asset accounts are labelled as customers with the CL-
                                        // prefix and liability accounts as suppliers with PR-. Any
                                        // other account type leaves the field empty. TIPO_ENTIDAD
                                        // matches none of the branches that follow, so its row
                                        // ends with this label and one separator.
                                        switch (docPago.Cuenta.Tipo_composicion)
                                        {
                                            case TiposCuenta.CUENTAS_DEL_ACTIVO:
                                                fila = fila + "CL-" + AdministracionSincro.FormFiscalResource.Cliente;
                                                break;
                                            case TiposCuenta.CUENTAS_DEL_PASIVO:
                                                fila = fila + "PR-" + AdministracionSincro.Nombres.Proveedor;
                                                break;
                                            default:
                                                // fila is never null at this point, so the coalesce
                                                // leaves the row unchanged. The same holds for the
                                                // other coalesces in this method.
                                                fila = (fila ?? "");
                                                break;
                                        }
                                        break;
                                    default:
                                        fila = (fila ?? "");
                                        break;
                                }

                                // This separator closes the entity-type field, filled or empty, so
                                // the fields written next start at the same position in every row.
                                fila = fila + separador;

                                // Para las imputaciones

                                if (item.Equals(DatosImpositivosCSV.TIPO_DESC) || item.Equals(DatosImpositivosCSV.DESCRIP) || item.Equals(DatosImpositivosCSV.NUMERO_COMPROBANTE))
                                {
                                    // The TIPO_DESC, DESCRIP and NUMERO_COMPROBANTE fields all
                                    // produce the same row. The layout written depends only on the
                                    // payment's account type.
                                    switch (docPago.Cuenta.Tipo_composicion)
                                    {
                                        case TiposCuenta.CUENTAS_DEL_ACTIVO:
                                            // Asset-account payments write the payment-method name
                                            // (left empty when null or empty), the RECIBO
                                            // constant, an empty field, and then the amount
                                            // formatted by Utils.HarcodearDecimalParaCSV.
                                            if (!string.IsNullOrEmpty(docPago.Mediopago_nombre))
                                            {
                                                fila = fila + docPago.Mediopago_nombre;
                                            }
                                            else
                                            {
                                                fila = (fila ?? "");
                                            }
                                            fila = fila + separador;
                                            fila = fila + Constantes.RECIBO + separador;
                                            // This extra separator leaves one empty field between
                                            // the RECIBO label and the amount. The cai copy that
                                            // follows carries the same text unchanged.
                                            fila = fila + separador;
                                            string cai = fila;
                                            fila = cai + Utils.HarcodearDecimalParaCSV(docPago.Monto) + separador;
                                            break;
                                        default:
                                            // RESULTADO_NEGATIVO payments are left out of these
                                            // three fields. The continue inside the switch jumps
                                            // to the next entry of the field loop, so no row is
                                            // added for this payment and field.
                                            if (docPago.Cuenta.Tipo_composicion != TiposCuenta.RESULTADO_NEGATIVO)
                                            {
                                                string num_comprobante = "";
                                                if (comprobantes != null)
                                                {
                                                    // The label depends on the count, because each later
                                                    // check overwrites the earlier one: one document
                                                    // gives COMPROBANTE, two give COMPROBANTES, and
                                                    // three or more give COMPROBANTES_VARIOS.
                                                    if (comprobantes.Count > 0)
                                                    {
                                                        num_comprobante = Constantes.COMPROBANTE;

                                                        if (comprobantes.Count > 1)
                                                        {
                                                            num_comprobante = Constantes.COMPROBANTES;
                                                        }

                                                        if (comprobantes.Count > 2)
                                                        {
                                                            num_comprobante = Constantes.COMPROBANTES_VARIOS;
                                                        }

                                                        fila = fila + num_comprobante;

                                                        // The counter puts COMPROBANTE_SEPARADOR between
                                                        // printed numbers but not after the last. With
                                                        // Impreso values A, B and C, the field becomes
                                                        // COMPROBANTES_VARIOS followed by A, separator, B,
                                                        // separator, C.
                                                        short comp = 0;
                                                        foreach (Documento compr in comprobantes)
                                                        {
                                                            comp += 1;
                                                            fila = fila + compr.Impreso;
                                                            if (comp < comprobantes.Count)
                                                            {
                                                                fila = fila + Constantes.COMPROBANTE_SEPARADOR;
                                                            }
                                                        }
                                                    }
                                                }
                                                // With a null or empty document list, the label
                                                // field stays empty. The three separators then close
                                                // it and leave two empty fields before the amount.
                                                fila = fila + separador;
                                                fila = fila + separador;
                                                fila = fila + separador;
                                                string cbs = fila;
                                                fila = cbs + Utils.HarcodearDecimalParaCSV(docPago.Monto) + separador;
                                            }
                                            else
                                            {
                                                continue;
                                            }
                                            break;
                                    }


                                }
                                else
                                {
                                    // Si campo es SIRCREB
                                    if (item.Equals(DatosImpositivosCSV.SIRCREB))
                                    {
                                        // porcentaje_sircreb is used as a direct multiplier, with
                                        // no division by 100, so 0.012 on a payment of 1000 gives
                                        // 12.00. Liability payments are written as debit notes
                                        // with IIBB_SIRCREB, and asset payments as credit notes
                                        // with SIRCREB_CLIENTE.
                                        switch (docPago.Cuenta.Tipo_composicion)
                                        {
                                            case TiposCuenta.CUENTAS_DEL_PASIVO:
                                                fila = fila + DatosImpositivosCSV.NOTA_DEBITO + separador;
                                                fila = fila + DatosImpositivosCSV.IIBB_SIRCREB + separador;
                                                // Utils.redondear is called with 2, so the amount is
                                                // taken to two decimals before it is formatted for
                                                // the file.
                                                decimal importe = Utils.redondear(porcentaje_sircreb * docPago.Monto, 2);
                                                fila = fila + separador;
                                                fila = fila + Utils.HarcodearDecimalParaCSV(importe) + separador;
                                                break;
                                            case TiposCuenta.CUENTAS_DEL_ACTIVO:
                                                fila = fila + DatosImpositivosCSV.NOTA_CREDITO + separador;
                                                fila = fila + DatosImpositivosCSV.SIRCREB_CLIENTE + separador;
                                                decimal importe1 = Utils.redondear(porcentaje_sircreb * docPago.Monto, 2);
                                                fila = fila + separador;
                                                fila = fila + Utils.HarcodearDecimalParaCSV(importe1) + separador;
                                                break;
                                            default:
                                                // Any other account type, RESULTADO_NEGATIVO
                                                // included, skips the row for the SIRCREB field,
                                                // because continue moves on to the next requested
                                                // field.
                                                continue;
                                        }

                                    }
                                    else
                                    {
                                        // Si campo es IIBB CATAMARCA
                                        if (item.Equals(DatosImpositivosCSV.IIBB_CATAMARCA))
                                        {
                                            // These rates are in parts per million. For liability
                                            // and RESULTADO_NEGATIVO payments, 13500 means 1.35%,
                                            // so a payment of 1000 gives 13.50. For asset
                                            // payments, 16875 means 1.6875%, so 1000 gives 16.875
                                            // before rounding to two decimals.
                                            switch (docPago.Cuenta.Tipo_composicion)
                                            {
                                                case TiposCuenta.CUENTAS_DEL_PASIVO:
                                                case TiposCuenta.RESULTADO_NEGATIVO:
                                                    fila = fila + DatosImpositivosCSV.NOTA_DEBITO + separador;
                                                    fila = fila + DatosImpositivosCSV.IIBB_CATAMARCA + separador;
                                                    decimal importe = Utils.redondear((decimal)13500 * docPago.Monto / (decimal)1000000, 2);
                                                    fila = fila + separador;
                                                    fila = fila + Utils.HarcodearDecimalParaCSV(importe) + separador;
                                                    break;
                                                case TiposCuenta.CUENTAS_DEL_ACTIVO:
                                                    fila = fila + DatosImpositivosCSV.NOTA_CREDITO + separador;
                                                    fila = fila + DatosImpositivosCSV.IIBB_CATAMARCA_CLIENTE + separador;
                                                    decimal importe2 = Utils.redondear((decimal)16875 * docPago.Monto / (decimal)1000000, 2);
                                                    fila = fila + separador;
                                                    fila = fila + Utils.HarcodearDecimalParaCSV(importe2) + separador;
                                                    break;
                                                default:
                                                    // Account types outside the three listed write no
                                                    // row for this field.
                                                    continue;
                                            }
                                        }
                                        else
                                        {
                                            // Si campo es IIBB CATAMARCA PELMEZA
                                            if (item.Equals(DatosImpositivosCSV.IIBB_CATAMARCA_PELMEZA))
                                            {
                                                // This variant writes the same IIBB_CATAMARCA and
                                                // IIBB_CATAMARCA_CLIENTE labels as the plain one,
                                                // but its rates are per 10,000. On a payment of
                                                // 1000, 178.07 gives 17.807 and 222.58 gives 22.258,
                                                // each then rounded to two decimals.
                                                switch (docPago.Cuenta.Tipo_composicion)
                                                {
                                                    case TiposCuenta.CUENTAS_DEL_PASIVO:
                                                    case TiposCuenta.RESULTADO_NEGATIVO:
                                                        fila = fila + DatosImpositivosCSV.NOTA_DEBITO + separador;
                                                        fila = fila + DatosImpositivosCSV.IIBB_CATAMARCA + separador;
                                                        decimal importe = Utils.redondear((decimal)178.07 * docPago.Monto / (decimal)10000, 2);
                                                        fila = fila + separador;
                                                        fila = fila + Utils.HarcodearDecimalParaCSV(importe) + separador;
                                                        break;
                                                    case TiposCuenta.CUENTAS_DEL_ACTIVO:
                                                        fila = fila + DatosImpositivosCSV.NOTA_CREDITO + separador;
                                                        fila = fila + DatosImpositivosCSV.IIBB_CATAMARCA_CLIENTE + separador;
                                                        decimal importe2 = Utils.redondear((decimal)222.58 * docPago.Monto / (decimal)10000, 2);
                                                        fila = fila + separador;
                                                        fila = fila + Utils.HarcodearDecimalParaCSV(importe2) + separador;
                                                        break;
                                                    default:
                                                        continue;
                                                }
                                            }
                                            else
                                            {
                                                // Si campo es IIBB TUCUMAN
                                                if (item.Equals(DatosImpositivosCSV.IIBB_TUCUMAN))
                                                {
                                                    // Rates here are per 10,000. For liability and
                                                    // RESULTADO_NEGATIVO payments, 35 means 0.35%, so
                                                    // 1000 gives 3.50. For asset payments, 52 means
                                                    // 0.52%, so 1000 gives 5.20.
                                                    switch (docPago.Cuenta.Tipo_composicion)
                                                    {
                                                        case TiposCuenta.CUENTAS_DEL_PASIVO:
                                                        case TiposCuenta.RESULTADO_NEGATIVO:
                                                            fila = fila + DatosImpositivosCSV.NOTA_DEBITO + separador;
                                                            fila = fila + DatosImpositivosCSV.IIBB_TUCUMAN + separador;
                                                            decimal importe = Utils.redondear((decimal)35 * docPago.Monto / (decimal)10000, 2);
                                                            fila = fila + separador;
                                                            fila = fila + Utils.HarcodearDecimalParaCSV(importe) + separador;
                                                            break;
                                                        case TiposCuenta.CUENTAS_DEL_ACTIVO:
                                                            fila = fila + DatosImpositivosCSV.NOTA_CREDITO + separador;
                                                            fila = fila + DatosImpositivosCSV.IIBB_TUCUMAN_CLIENTE + separador;
                                                            decimal importe2 = Utils.redondear((decimal)52 * docPago.Monto / (decimal)10000, 2);
                                                            fila = fila + separador;
                                                            fila = fila + Utils.HarcodearDecimalParaCSV(importe2) + separador;
                                                            break;
                                                        default:
                                                            continue;
                                                    }

                                                }
                                                else
                                                {
                                                    //Si campo es IIBB TUCUMAN PELMEZA
                                                    if (item.Equals(DatosImpositivosCSV.IIBB_TUCUMAN_PELMEZA))
                                                    {
                                                        // This variant writes the IIBB_TUCUMAN labels. Its
                                                        // rates are per 10,000.
                                                        switch (docPago.Cuenta.Tipo_composicion)
                                                        {
                                                            // On a liability payment of 1000, 533.81 × 1000 /
                                                            // 10000 gives 53.381. On an asset payment of 1000,
                                                            // 800.72 gives 80.072. Both are then rounded to two
                                                            // decimals.
                                                            case TiposCuenta.CUENTAS_DEL_PASIVO:
                                                            case TiposCuenta.RESULTADO_NEGATIVO:
                                                                fila = fila + DatosImpositivosCSV.NOTA_DEBITO + separador;
                                                                fila = fila + DatosImpositivosCSV.IIBB_TUCUMAN + separador;
                                                                decimal importe = Utils.redondear((decimal)533.81 * docPago.Monto / (decimal)10000, 2);
                                                                fila = fila + separador;
                                                                fila = fila + Utils.HarcodearDecimalParaCSV(importe) + separador;
                                                                break;
                                                            case TiposCuenta.CUENTAS_DEL_ACTIVO:
                                                                fila = fila + DatosImpositivosCSV.NOTA_CREDITO + separador;
                                                                fila = fila + DatosImpositivosCSV.IIBB_TUCUMAN_CLIENTE + separador;
                                                                decimal importe2 = Utils.redondear((decimal)800.72 * docPago.Monto / (decimal)10000, 2);
                                                                fila = fila + separador;
                                                                fila = fila + Utils.HarcodearDecimalParaCSV(importe2) + separador;
                                                                break;
                                                            default:
                                                                continue;
                                                        }

                                                    }
                                                    else
                                                    {
                                                        // A field that matches none of the tax names keeps
                                                        // only the date, business name and entity fields
                                                        // built above. It is still added to the output.
                                                        fila = (fila ?? "");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Every payment and field pair that reaches this point is appended
                                // in receipt, payment, field order. Pairs skipped by continue
                                // never reach it.
                                registros.Add(fila);
                            }
                        }
                    }
                }
            }
            // fecha_Desde and fecha_hasta only bound which receipts are loaded. None of the data
            // rows contain them.
            return registros;
        }

    }
}
