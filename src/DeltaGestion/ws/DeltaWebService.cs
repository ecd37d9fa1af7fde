/*
 * Each public call builds a new SolsaTo client through Servicio, sends one request, and returns
 * the reply. When grabaLog is set, it also writes one system-log line with the reply code, or "sin
 * respuesta" when the reply is null. RegistrarActividad without a token first asks for one through
 * ObtenerTokenCliente and sends the record only if a token came back. The count and installation
 * overloads fold their extra data into the valor text and go through that same path. No state is
 * kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DeltaGestion.ws.pribetia.com.ar;

namespace DeltaGestion.Objetos
{
    /// <summary>
    /// Static front over the SolsaTo service (activation, installation registry and activity
    /// records). The address comes from the settings.
    /// </summary>
    public static class DeltaWebService
    {
        /// <summary>Passed as the outcome flag of an activity that went well.</summary>
        public const bool RegistroExitoso = true;

        /// <summary>
        /// A new client is created and given the proxy settings on every call; nothing is cached or
        /// reused.
        /// </summary>
        private static SolsaTo Servicio()
        {
            SolsaTo ws = new SolsaTo();
            Utils.SetearProxyWebService(ws);
            return ws;
        }

        /// <summary>
        /// Every token sent also carries the program version, the machine name and the value of
        /// Utils.GetHardwareId.
        /// </summary>
        private static TokenData Token(string token, int cliente_id)
        {
            return new TokenData
            {
                token = token, cliente_id = cliente_id, version = Application.ProductVersion,
                nombre_pc = Environment.MachineName, hwid = Utils.GetHardwareId()
            };
        }

        private static dsDeltaActividad Actividad(string actividad, string valor, string respuesta)
        {
            return new dsDeltaActividad { version = Application.ProductVersion, actividad = actividad, valor = valor, respuesta = respuesta };
        }

        /// <summary>Asks a token for this company's CUIT; empty when the service gives none.</summary>
        public static Dictionary<TokenData, ClienteDelta> ObtenerTokenCliente(bool grabaLog)
        {
            Dictionary<TokenData, ClienteDelta> salida = new Dictionary<TokenData, ClienteDelta>();
            ClienteDelta cliente = new ClienteDelta { cuit = Configuracion.Parametros.Cuit, rsocial = Configuracion.Parametros.Rsocial };
            dsDeltaRespuesta r = Servicio().DWSds_SolicitarTokenCliente(cliente);
            if (grabaLog) Configuracion.GrabarLogSistema("ObtenerTokenCliente: " + (r == null ? "sin respuesta" : r.codigo + " " + r.texto));
            // An entry is added only when the reply has code 0, a client and a non-empty token.
            // Otherwise the dictionary stays empty, so it holds at most one entry.
            if (r != null && r.codigo == 0 && r.cliente != null && !string.IsNullOrEmpty(r.token))
                salida.Add(Token(r.token, r.cliente.id), r.cliente);
            return salida;
        }

        public static dsDeltaRespuesta ConsultarActivacionEtiqueta(string etiqueta, TokenData token, bool grabaLog)
        {
            dsDeltaRespuesta r = Servicio().DWSds_ConsultarActivacionEtiqueta(etiqueta, token);
            if (grabaLog) Configuracion.GrabarLogSistema("ConsultarActivacionEtiqueta: " + (r == null ? "sin respuesta" : r.codigo.ToString()));
            return r;
        }

        public static dsDeltaRespuesta RegistrarActualizacionEtiqueta(string etiqueta, string cod_insta, bool es_nueva_instalacion, TokenData token, bool grabaLog)
        {
            dsDeltaRespuesta r = Servicio().DWSds_RegistrarActualizacionEtiqueta(etiqueta, cod_insta, es_nueva_instalacion, token);
            if (grabaLog) Configuracion.GrabarLogSistema("RegistrarActualizacionEtiqueta: " + (r == null ? "sin respuesta" : r.codigo.ToString()));
            return r;
        }

        public static dsDeltaRespuesta RegistrarActividad(string actividad, string valor, string respuesta, TokenData token, bool grabaLog)
        {
            dsDeltaRespuesta r = Servicio().DWSds_RegistrarActividad(Actividad(actividad, valor, respuesta), token);
            if (grabaLog) Configuracion.GrabarLogSistema("RegistrarActividad " + actividad + ": " + (r == null ? "sin respuesta" : r.codigo.ToString()));
            return r;
        }

        /// <summary>
        /// Activity record without a token at hand: a token is asked first. A record that cannot be
        /// sent is dropped (logged when grabaLog), it never stops the caller.
        /// </summary>
        public static dsDeltaRespuesta RegistrarActividad(string actividad, string valor, string respuesta = null, bool grabaLog = false, int codigo = 0, object contexto = null)
        {
            try
            {
                // The return inside the loop means only the first entry is used. An empty
                // dictionary skips the loop and falls through to return null.
                foreach (KeyValuePair<TokenData, ClienteDelta> t in ObtenerTokenCliente(grabaLog))
                    return RegistrarActividad(actividad, valor, respuesta, t.Key, grabaLog);
            }
            catch (Exception ex)
            {
                // Any exception from the token request or from sending the record ends here. Only
                // its message is logged, and only when grabaLog is set.
                if (grabaLog) Configuracion.GrabarLogSistema("RegistrarActividad " + actividad + ": " + ex.Message);
            }
            // Null covers both cases, no token and a failed send, so the caller cannot tell them
            // apart.
            return null;
        }

        /// <summary>Activity whose answer is a count (records read, ...).</summary>
        public static dsDeltaRespuesta RegistrarActividad(string actividad, string valor, bool grabaLog, int cantidad)
        {
            // The count travels as text in respuesta; for example, 25 is sent as "25".
            return RegistrarActividad(actividad, valor, cantidad.ToString(), grabaLog);
        }

        public static dsDeltaRespuesta RegistrarActividadInstalacion(string etiqueta, string actividad, string valor, string respuesta, bool sesion_iniciada, int id_usuario, string[] medios, bool grabaLog)
        {
            // Same as the historic variant, with installation number 0.
            return RegistrarActividadInstalacionHistorico(etiqueta, actividad, valor, respuesta, sesion_iniciada, id_usuario, 0, medios, grabaLog);
        }

        public static dsDeltaRespuesta RegistrarActividadInstalacionHistorico(string etiqueta, string actividad, string valor, string respuesta, bool sesion_iniciada, int id_usuario, int numero_instalacion, string[] medios, bool grabaLog)
        {
            // For etiqueta "A", installation 0, session started, user 7, medios {"x","y"} and
            // valor "v", the text is "etiqueta=A;instalacion=0;sesion=1;usuario=7;medios=x,y;v".
            // Null medios gives "medios=;".
            string detalle = string.Concat("etiqueta=", etiqueta, ";instalacion=", numero_instalacion.ToString(), ";sesion=", sesion_iniciada ? "1" : "0",
                ";usuario=", id_usuario.ToString(), ";medios=", string.Join(",", medios ?? new string[0]), ";", valor);
            return RegistrarActividad(actividad, detalle, respuesta, grabaLog);
        }
    }
}
