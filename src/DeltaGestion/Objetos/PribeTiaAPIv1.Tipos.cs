/*
 * Defines the data shapes exchanged with the remote service and fetches its currency quotes.
 * ObtenerMonedas gets a WebClient from NuevoClienteAPI, downloads a JSON reply and maps each entry
 * of its Moneda array to an APIMoneda. An Error reply with Codigo 1 triggers one retry with
 * passwordAlternativo set. APIEstadoServicio fills itself through ObtenerEstadoServicio when built
 * with a non-blank name. APIAccion and PribeTiaAPICliente carry action and credential data, the
 * client label coming from Utils.GetSerialNumberList and the configured Cuit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;

namespace DeltaGestion.Objetos
{
    public partial class PribeTiaAPIv1
    {
        /// <summary>
        /// Credentials for one request; Cuit keeps the number as decimal text, so 20123456789
        /// becomes "20123456789".
        /// </summary>
        private sealed class PribeTiaAPICliente
        {
            public string Cuit { get; set; }

            public string Etiqueta { get; set; }

            public string Password { get; set; }

            public PribeTiaAPICliente(long cuit, string password)
            {
                Cuit = cuit.ToString();
                // Etiqueta is computed from Configuracion.Parametros.Cuit, not from the cuit
                // argument, so instances with different cuit values get the same label for the
                // same serial list and configuration.
                Etiqueta = Utils.ConvertHexToChunks(Utils.get_ci(Utils.GetSerialNumberList(), Configuracion.Parametros.Cuit, 861), 251);
                Password = password;
            }
        }

        public class APIAccion
        {
            // Action kinds the service sends in tipo_accion (read into Accion).
            public const string UPDATE = "UPDATE";
            public const string REWRITE = "REWRITE";

            /// <summary>
            /// Without explicit values the members count up from zero, Cancelada = 0 through Error
            /// = 4.
            /// </summary>
            public enum EstadoAccion
            {
                Cancelada,
                Activa,
                EnProceso,
                Finalizada,
                Error
            }

            private string _Etiqueta { get; set; }

            public int Id { get; set; }

            public string Accion { get; set; }

            public string Parametros { get; set; }

            public int Estado { get; set; }

            public string Resultado { get; set; }

            public string Etiqueta => _Etiqueta;

            /// <summary>
            /// Each argument is applied only when meaningful: an id of zero or less leaves Id at 0,
            /// and a null or blank string leaves its property null, so new APIAccion(-1, " ") has
            /// Id 0 and Accion null. The label can only be set here, since Etiqueta has no setter.
            /// </summary>
            public APIAccion(int id = 0, string accion = null, string parametros = null, string etiqueta = null)
            {
                if (id > 0)
                {
                    Id = id;
                }
                if (!string.IsNullOrWhiteSpace(accion))
                {
                    Accion = accion;
                }
                if (!string.IsNullOrWhiteSpace(parametros))
                {
                    Parametros = parametros;
                }
                if (!string.IsNullOrWhiteSpace(etiqueta))
                {
                    _Etiqueta = etiqueta;
                }
            }
        }

        public class APIEstadoServicio
        {
            public enum ObtenerPor
            {
                Id,
                Nombre
            }

            // Values of Estado as the service sends them.
            public enum EstadosServicios
            {
                Inactivo = 0,
                Activo = 1
            }

            public int Id { get; set; }

            public string Nombre { get; set; }

            public short Estado { get; set; }

            public string Comentarios { get; set; }

            public DateTime Ultima_actualizacion { get; set; }

            public APIEstadoServicio()
            {
            }

            public APIEstadoServicio(string nombre_servicio)
                : this()
            {
                // A null or blank name returns an empty object without any lookup; otherwise
                // Nombre must be set before the call, because the lookup is by name and receives
                // this instance.
                if (!string.IsNullOrWhiteSpace(nombre_servicio))
                {
                    Nombre = nombre_servicio;
                    ObtenerEstadoServicio(this, ObtenerPor.Nombre);
                }
            }
        }

        public class APIContribuyentePadron
        {
            public long Cuit { get; set; }

            public string Razon_Social { get; set; }

            public sbyte Tipo_inscripcion { get; set; }

            public APIDomicilioContribuyente Domicilio { get; set; }

            public APIContribuyentePadron()
            {
            }
        }

        public class APIDomicilioContribuyente
        {
            public string Direccion { get; set; }

            public string CodPostal { get; set; }

            public string Localidad { get; set; }

            public short IdProvincia { get; set; }

            public DateTime Ultima_consulta { get; set; }

            public APIDomicilioContribuyente()
            {
            }
        }

        public class APIMoneda
        {
            public string Moneda { get; set; }

            public decimal Compra { get; set; }

            public decimal Venta { get; set; }

            // The service names each currency by its code (compared with Moneda.Codigo).
            public string Moneda_Codigo { get { return Moneda; } }

            public APIMoneda()
            {
            }
        }

        public static List<APIMoneda> ObtenerMonedas(bool generaExcepcionClave = false)
        {
            List<APIMoneda> monedas = new List<APIMoneda>();
            // With NROSUCURSAL 0 the first request already uses passwordAlternativo = true, so the
            // retry below never happens for that branch.
            bool passwordAlternativo = (Conexiones.NROSUCURSAL == 0);
            // Runs at most twice: the only continue is taken once, after which
            // passwordAlternativo stays true and the loop always reaches the break.
            while (true)
            {
                WebClient cliente = NuevoClienteAPI(passwordAlternativo, Conexiones.NROSUCURSAL);
                try
                {
                    string address = "https://api.vendor.example/api/v1/azure/monedas";
                    string json = string.Empty;
                    json = cliente.DownloadString(address);
                    if (!string.IsNullOrWhiteSpace(json))
                    {
                        dynamic respuesta = Newtonsoft.Json.JsonConvert.DeserializeObject(json);
                        string estado = respuesta.Estado;
                        // Comparisons are exact and case-sensitive; any other Estado value, or an
                        // empty reply, falls through to the break and returns an empty list.
                        if (estado == "OK")
                        {
                            // If a conversion fails partway, the exception goes to the catch below
                            // and, when swallowed there, the quotes already added are returned.
                            foreach (dynamic moneda in respuesta.Moneda)
                            {
                                monedas.Add(new APIMoneda
                                {
                                    Moneda = moneda.Moneda,
                                    Compra = moneda.Compra,
                                    Venta = moneda.Venta
                                });
                            }
                        }
                        else if (estado == "Error")
                        {
                            // Example with NROSUCURSAL 3: the first request answers Error with
                            // Codigo 1, so the loop repeats with passwordAlternativo true; a
                            // second Codigo 1 then either throws the tagged exception or leaves
                            // the list empty.
                            if ((int)respuesta.Codigo == 1)
                            {
                                if (!passwordAlternativo)
                                {
                                    passwordAlternativo = true;
                                    continue;
                                }
                                if (generaExcepcionClave)
                                {
                                    // The Source value is the tag the catch below checks, since
                                    // this throw lands in that catch first.
                                    Exception ex = new Exception("No se encontró la clave para acceder a información");
                                    ex.Source = "-SINSUCURSAL";
                                    throw ex;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (generaExcepcionClave)
                    {
                        if (ex.Source == "-SINSUCURSAL")
                        {
                            // Rethrowing with throw ex keeps the tagged exception but restarts its
                            // stack trace at this line.
                            throw ex;
                        }
                    }
                    // When the branch is 0 and the system is not Windows XP, every failure is
                    // swallowed and the method returns whatever was collected.
                    if (Conexiones.NROSUCURSAL != 0 || Utils.EsWindowsXP())
                    {
                        string mensajes = string.Empty;
                        // Joins the messages of the whole InnerException chain, one per line, into
                        // a new exception, so the original exception types and stack traces are
                        // not kept.
                        while (ex != null)
                        {
                            mensajes = mensajes + ex.Message + Environment.NewLine;
                            ex = ex.InnerException;
                        }
                        throw new Exception(mensajes);
                    }
                }
                break;
            }
            return monedas;
        }
    }
}
