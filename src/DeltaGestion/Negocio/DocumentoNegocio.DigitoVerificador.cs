using System;
using System.Linq;
using DeltaGestion.Objetos;
using static DeltaGestion.Objetos.Reportes;

namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        public static void CalcularDigitoVerificador(Documento documento)
        {

            #region Datos
            ObtenerCodigoComprobanteAFIP(documento);
            // Un código de TIPO (en este caso 06)
            var tipo = documento.Codigo_Comprobante_AFIP.ToString().PadLeft(2, '0');
            // Cuatro dígitos de punto de venta (en este caso 0001)
            var puntoVenta = documento.Punto_venta.Numero.ToString().PadLeft(4, '0');
            // Ocho dígitos de la fecha de vencimiento del CAE
            var cae = documento.Cae_vto.ToString(Configuracion.FormatoFechaCAE);
            // Once dígitos del CUIT (sin guiones)
            var cuit = documento.Cuit_emisor;
            #endregion

            #region Validaciones
            if (cuit.ToString().Length != 11)
            {
                throw new DeltaGestionExcepcion(Errores.ObtenerError(111900));
            }

            // PadLeft never shortens the value, so this only fails when the code has more than two
            // digits. The same holds for the point of sale.
            if (tipo.Length != 2)
            {
                throw new DeltaGestionExcepcion(Errores.ObtenerError(112015));
            }

            if (puntoVenta.Length != 4)
            {
                throw new DeltaGestionExcepcion(Errores.ObtenerError(112140));
            }

            if (documento.Cae.ToString().Length != 14)
            {
                throw new DeltaGestionExcepcion(Errores.ObtenerError(112251));
            }

            // The length depends on Configuracion.FormatoFechaCAE, which must yield exactly eight
            // characters.
            if (cae.Length != 8)
            {
                throw new DeltaGestionExcepcion(Errores.ObtenerError(112342));
            }
            #endregion

            // Lee los Datos del CAE
            var sCAE = string.Concat(cuit, tipo, puntoVenta, documento.Cae.ToString(), cae);

            #region Algorítmo de cálculo

            // Se comienza con las variables Par y Non en 0.
            short par;
            short non;
            // Lee el segundo dígito y a continuación lee los que vienen en orden de a dos también hasta completar el recorrido. Cada vez que pasa a otro dígito suma las contribuciones a la variable Par.
            par = 0;
            // Lee el primer dígito. A continuación lee el tercer dígito y los que vienen en orden de a dos también hasta completar el recorrido. Cada vez que pasa a otro dígito suma las contribuciones a la variable Non.
            non = 0;

            var divisor = 7;

            short verificador = 0;

            // Verifica la menor cantidad de numeros X para que exista un caso:
            // ((VERIFICADOR + X) % DIVISOR == 0)
            var control = false;
            var par_non = 0;
            short divisor_para = 10;

            par_non = divisor;

            // The even/odd test depends on the start value 7: the first character gets 7 (odd) and
            // each next one alternates, so 'non' collects the characters at indexes 0, 2, 4… (odd
            // positions counted from 1) and 'par' those at indexes 1, 3, 5….
            foreach (var caracter in sCAE)
            {
                if (par_non % 2 != 0)
                {
                    non += Convert.ToInt16(caracter.ToString());
                }

                par_non -= 1;
            }

            // Only the 'non' sum is weighted by 3. With 39 digits the largest total is 20×9×3 +
            // 19×9 = 711, which fits in a short.
            non *= 3;
            par_non = divisor;
            foreach (var caracter in sCAE)
            {
                if (par_non % 2 == 0)
                {
                    par += Convert.ToInt16(caracter.ToString());
                }

                par_non -= 1;
            }

            divisor_para = (short)(non + par);

            // This finds the smallest value from 0 to 9 that brings the total to a multiple of 10,
            // so it always ends within ten passes. For example, a total of 143 gives 7.
            while (!control)
            {
                if (((divisor_para + verificador) % 10) == 0)
                {
                    control = true;
                    break;
                }
                verificador++;
            }

            documento.Cae_barras = sCAE;
            documento.Cae_verificador = verificador;
            #endregion
        }


        public static string RecomponerIVACero()
        {
            // The period, letter B and last argument are fixed, so each call always reprocesses
            // the same month.
            var data = CargarDocumentosLibroIVA_Venta(new DateTime(2012, 02, 1), new DateTime(2012, 02, 29), ReporteLetra.B, 1);
            // Credit and debit notes are excluded, and only the remaining documents are checked.
            var list = data.Where(o => o.Tipo_docum_codigo != (short)Constantes.TipoComprobante.NotaCreditoA &&
                o.Tipo_docum_codigo != (short)Constantes.TipoComprobante.NotaDebitoA &&
                o.Tipo_docum_codigo != (short)Constantes.TipoComprobante.NotaCreditoB &&
                o.Tipo_docum_codigo != (short)Constantes.TipoComprobante.NotaDebitoB
                ).ToList();

            var cantidad = 0;
            var totalIvaCero = (decimal)0;
            var fechaMayor = Configuracion.FechaActual;
            var fechaMenor = DateTime.MinValue;
            var texto = string.Empty;
            var detalle = string.Empty;

            if (list.Count > 0)
            {
                foreach (var item in list)
                {
                    decimal ivas = 0;
                    // A document with no VAT lines sums to zero and is therefore also updated and
                    // listed.
                    foreach (var variable in item.Ivas)
                    {
                        ivas += variable.Valor;
                    }

                    if (ivas == decimal.Zero)
                    {
                        item.Iva = ivas;
                        // The document is written to the database with a VAT value of zero before
                        // it is added to the report.
                        ActualizarValorIVA(item);
                        detalle = detalle +
                                    item.Tipo_docum_desc + " " +
                                    item.Letra +
                                    " " + item.Impreso_formateado +
                                    " " + "Fecha: " + item.Fecha.ToString("yyyy-MM-dd") +
                                    " " + "Valor IVA: " + item.Iva.ToString("0.00") +
                                    " " + Environment.NewLine;
                        // fechaMayor starts at the current date and keeps the earliest date, while
                        // fechaMenor keeps the latest. The header therefore prints them as 'desde'
                        // and 'hasta'.
                        if (item.Fecha.Date < fechaMayor.Date)
                        {
                            fechaMayor = item.Fecha;
                        }
                        if (item.Fecha.Date > fechaMenor.Date)
                        {
                            fechaMenor = item.Fecha;
                        }
                        totalIvaCero += ivas;
                        cantidad++;
                    }
                }
            }

            // The report text is empty only when no document was modified, so this also decides
            // the summary line.
            if (!string.IsNullOrEmpty(detalle))
            {
                texto = "Modificado: Cant:" + cantidad + " " + totalIvaCero.ToString("0.00") + " desde: " + fechaMayor.ToString("yyyy-MM-dd") + " hasta: " + fechaMenor.ToString("yyyy-MM-dd");
                texto = texto + Environment.NewLine + Environment.NewLine + detalle;
            }
            else
            {
                texto = "No se modificaron documentos.";
            }

            return texto;
        }
    }
}
