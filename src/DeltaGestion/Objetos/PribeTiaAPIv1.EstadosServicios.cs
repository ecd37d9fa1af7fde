/*
 * Downloads a JSON service-status report and turns each entry of its "servicios" array into an
 * APIEstadoServicio, returning them in a list. A loop allows exactly one retry: a reply of
 * "ERROR_CLAVE" with a particular code, while the alternate URL flag is still false, sets the flag
 * and asks again. On errors, an ERROR_CLAVE failure is rethrown when generaExcepcionClave is set;
 * in the web environment or on Windows XP other failures become one exception with the joined
 * messages; otherwise the list gathered so far is returned.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace DeltaGestion.Objetos
{
    public partial class PribeTiaAPIv1
    {
        #region Soporte Software

        #region Estados Servicios

        #region ObtenerEstadosServicios

        public static List<PribeTiaAPIv1.APIEstadoServicio> ObtenerEstadosServicios(Boolean generaExcepcionClave = false)
        {
            List<PribeTiaAPIv1.APIEstadoServicio> SalidaLista = new List<PribeTiaAPIv1.APIEstadoServicio>();
            // The flag starts from a configured constant; if it is already true, the ERROR_CLAVE
            // retry below cannot happen.
            Boolean indiceURLUsado = (Support.IntConstants.Get(21136) != 0);

            // Runs at most twice, because the only continue also flips indiceURLUsado from false
            // to true.
            while (true)
            {
                WebClient Cliente = NuevoClienteAPI(indiceURLUsado, Support.IntConstants.Get(21140));
                try
                {
                    String URLPagina = Externo.ObtenerValor("QTGLVCXWLO");

                    String PaginaHTML = String.Empty;
                    PaginaHTML = Objetos.PribeTiaAPIv1.DescargarPaginaWEB(Cliente, URLPagina);

                    // An empty or blank reply skips parsing and reaches the break at the end, so
                    // an empty list is returned.
                    if (!String.IsNullOrWhiteSpace(PaginaHTML))
                    {
                        dynamic EstadoCodificado = DeltaGestion.JSON.DeserializeDynamic(PaginaHTML);
                        String Mensaje = EstadoCodificado.estado;
                        if (Mensaje == "OK")
                        {
                            foreach (dynamic Servicio in EstadoCodificado.servicios)
                            {
                                SalidaLista.Add(new APIEstadoServicio
                                {
                                    Id = Servicio.id,
                                    Nombre = Servicio.nombre,
                                    Estado = Servicio.estado,
                                    Comentarios = Servicio.comentarios,
                                    Ultima_actualizacion = Utils.StringMySQLTimeStamp2DateTime((String)Servicio.ultima_actualizacion),
                                });
                            }
                            break;
                        }
                        else if (Mensaje == "ERROR_CLAVE")
                        {
                            // Any other code, or a repeated ERROR_CLAVE without
                            // generaExcepcionClave, ends the loop with an empty list.
                            if ((Int32)EstadoCodificado.codigo == Support.IntConstants.Get(21304))
                            {
                                if (!indiceURLUsado)
                                {
                                    indiceURLUsado = true;
                                    continue;
                                }
                                else if (generaExcepcionClave)
                                {
                                    Exception EXC = new Exception("ERROR_CLAVE");
                                    EXC.Source = "ERROR_CLAVE";

                                    // This is thrown inside the try, so the catch below sees it;
                                    // its Source value is what lets that catch rethrow it.
                                    throw EXC;
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    if (generaExcepcionClave)
                    {
                        if (e.Source == "ERROR_CLAVE")
                        {
                            throw e;
                        }
                    }

                    // Flattens the exception chain, e.g. outer "A" with inner "B" gives the
                    // message "A" + CRLF + "B" + CRLF; in other environments the error is dropped.
                    if ((EntornoWeb || Utils.EsWindowsXP()))
                    {
                        String Mensajes = String.Empty;
                        while (e != null)
                        {
                            Mensajes += e.Message + VB6.vbCrLf;
                            e = e.InnerException;
                        }
                        throw new Exception(Mensajes);
                    }
                }
                // Reached by every path except the retry, a throw, or the success break.
                break;
            }

            return SalidaLista;
        }

        #endregion

        #endregion

        #endregion
    }
}
