using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Drawing.Printing;
using DeltaGestion.Objetos;
using System.Linq;

namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        /// <summary>
        /// Returns the printed numbers absent between the lowest and highest loaded numbers of this
        /// type, letter and point of sale from the given date. Nothing is reported for five or
        /// fewer documents, nor for missing numbers before the first or after the last.
        /// </summary>
        public static List<Documento> ObtenerDocumentosFaltantes(PuntoVenta pventa, Documento.TipoDocum tipodocum, string letra, DateTime desde)
        {
            var faltantes = new List<Documento>();

            List<Documento> documentos = new List<Documento>();

            //creo la lista de presentes
            var todos_presentes_dsc = new List<Documento.TipoDocum>();
            todos_presentes_dsc.Add(tipodocum);

            //obtengo la de ausentes desde totales
            var todos_presentes = ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(todos_presentes_dsc);

            try
            {
                documentos.AddRange(CargarDocumentos(
                    Cargar.NUMEROS,
                    0,
                    desde,
                    null,
                    todos_presentes,
                    0,
                    false,
                    pventa.Id,
                    PuntoVenta.TipoEmision.Todos,
                    false,
                    true,
                    false,
                    true,
                    letra,
                    false,
                    Documento.RegimenDocumento.Todos,
                    false,
                    0,
                    string.Empty
                ));

                // Only documents with codigoAFIP 0 are kept, and they are sorted by Impreso so the
                // first and last entries give the lowest and highest number in the range.
                documentos = documentos.Where(d => { return d.codigoAFIP == 0; }).OrderBy(d => { return d.Impreso; }).ToList();
            }
            catch (Exception exc)
            {
                // A load failure is logged and passed on, so a failed scan is not read as "no gaps".
                Configuracion.GrabarLogError("Cargar Documentos: " + exc.Message, false);
                throw;
            }

            //si la cantidad de documentos es mayor a 5, significa que hay un faltante de 
            //algun documento en el computo de numeros
            if (documentos != null && documentos.Count > 5)
            {
                var impreso_primer = documentos[0].Impreso;
                var impreso_ultimo = documentos[documentos.Count() - 1].Impreso;

                //el buscado inicia -1 para que el ciclo incremente
                int impreso_buscado = impreso_primer - 1;

                // The walk covers every number from the lowest to the highest loaded, both
                // included; for example, loaded numbers 10, 11, 13 give a single gap at 12.
                while (impreso_buscado < impreso_ultimo)
                {
                    impreso_buscado += 1;

                    try
                    {
                        //si no lo encuentro entre los cargados, directamente lo aniado como
                        //documento faltante, no reviso si se puede determinar la letra
                        var encontrado = documentos.Where(d => { return d.Impreso == impreso_buscado; }).FirstOrDefault();

                        if (encontrado != null)
                        {
                            // A match with Id 0 or below is treated like a missing number and is
                            // still reported as a gap.
                            if (encontrado.Id > 0)
                                continue;
                        }

                        faltantes.Add(new Documento()
                        {
                            Tipo_docum = (short)tipodocum,
                            Punto_venta = pventa,
                            Letra = letra,
                            Impreso = impreso_buscado,
                        });


                    }
                    catch (Exception exc) { Configuracion.GrabarLogError("ObtenerDocumentosFaltantes: " + exc.Message, false); }
                }
            }

            return faltantes;
        }

        /// <summary>
        /// A document without taxes always allows separate VAT. Otherwise only Inscripcion 1 allows
        /// it, and every other value returns false.
        /// </summary>
        public static bool puedoDiscriminarIVA(bool documento_incluye_impuestos = true, string sender = "desconocido")
        {
            if (documento_incluye_impuestos == false)
            {
                return true;
            }

            // Each check is logged with the caller name passed in sender.
            Configuracion.GrabarLogFacturador("Verificando regimen de discriminacion jurisdictions desde '" + sender + "'" , false, false);

            bool puede_discriminar = false;

            //los responsables no inscriptos en iva, son los unicos que no discriminan el iva
            if (Configuracion.Parametros.Inscripcion == 1)
            {
                puede_discriminar = true; //RI
            }

            if (puede_discriminar)
            {
                Configuracion.GrabarLogFacturador("El regimen CABE discriminar impuestos jurisdictions en el documento '" + sender + "'", false, false);
            }
            else
            {
                Configuracion.GrabarLogFacturador("El contribuyente NO tiene permisos para discriminar impuestos jurisdictions en el documento '" + sender + "'", false, false);
            }

            return puede_discriminar;
        }
    }
}
