/*
 * Represents one mail record, with destination, document id, subject, body, attachment path and
 * sending state. The id constructor fills the object through EmailNegocio, while the other
 * constructors only assign their arguments. ParametrizarEnvioDocumento reads a Documento, the
 * shared DatosGenerales.monedas list and Utils helpers to build a dictionary from bracketed
 * placeholder keys to values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DeltaGestion.Negocio;

namespace DeltaGestion.Objetos
{
    /// <summary>
    /// Clase que representa un registro en la tabla "correo".
    /// </summary>
    /// <remarks>
    /// Se puede consultar registros de esta tabla por medio de la Clase EmailNegocio.
    /// </remarks>
    public class Email
    {
        /// <summary>
        /// Crea un nuevo objeto de tipo Email.
        /// </summary>
        public Email() { }

        /// <summary>
        /// Crea un nuevo objeto de tipo Email y carga el email con el id especificado.
        /// </summary>
        /// <param name="id">ID del email.</param>
        public Email(Int32 id) : this()
        {
            // A zero or negative id loads nothing, so every property stays at its default and
            // Estado is SinAccion.
            if (id > 0)
            {
                Id = id;
                // Id is set first because the load is requested by Cargar.Id and reads this same
                // object.
                Email email = EmailNegocio.CargarEmail(this, EmailNegocio.Cargar.Id, EstadoEmail.SinAccion);
            }
        }

        /// <summary>
        /// Crea un nuevo objeto de tipo Email con el destino especificado.
        /// </summary>
        /// <param name="destino">Destino del email.</param>
        public Email(string destino, int id_documento = 0, EstadoEmail estado = EstadoEmail.A_Enviar, string asunto = null, string mensaje = null, string ruta_adjunto = null) : this()
        {
            Destino = destino;
            // Id_documento stays 0 unless a positive id is given, and an empty asunto, mensaje or
            // ruta_adjunto leaves that property null.
            if (id_documento>0)
                Id_documento = id_documento;
            
            // The estado argument is A_Enviar unless the caller passes another state.
            Estado = estado;
            if (!String.IsNullOrEmpty(asunto))
                Asunto = asunto;
            if (!String.IsNullOrEmpty(mensaje))
                Mensaje = mensaje;
            if (!String.IsNullOrEmpty(ruta_adjunto))
                Ruta_adjunto = ruta_adjunto;            
        }

        /// <summary>
        /// Unlike the constructor above, this copies id_documento as given, even 0 or negative, and
        /// sets Envia_destinos_entidad; Asunto, Mensaje and Ruta_adjunto stay null.
        /// </summary>
        public Email(string destino, int id_documento, EstadoEmail estado, bool envia_destinos_entidad) : this()
        {
            Destino = destino;
            Id_documento = id_documento;
            Envia_destinos_entidad = envia_destinos_entidad;
            Estado = estado;
        }

        #region Propiedades

        /// <summary>
        /// ID del email.
        /// Campo auto numérico, clave primaria de la tabla.
        /// </summary>
        public Int32 Id { get; set; }
        public Int32 Id_documento { get; set; }
        public String Destino {get; set;}
        public String Asunto {get; set;}
        public String Mensaje {get; set;}
        public String Ruta_adjunto { get; set; }
        public bool Envia_destinos_entidad { get; set; }
        public EstadoEmail Estado { get; set; }
        
        #endregion Propiedades

        /// <summary>
        /// Keys whose source value is missing are left out rather than added empty, so a caller
        /// must cope with absent keys.
        /// </summary>
        public static Dictionary<string, string> ParametrizarEnvioDocumento(Documento documento)
        {
            var resultado = new Dictionary<string, string>();

            // The three entity keys appear only when Entidad_rsocial is not empty; the _WEB
            // variant is URL-encoded for use in links.
            if (!documento.Entidad_rsocial.EsVacio())
            {                
                resultado.Agregar("[ENTIDAD_COMERCIAL]", Utils.FormatearRSocial(documento.Entidad_rsocial, null, 0));                
                resultado.Agregar("[ENTIDAD_RSOCIAL]", Utils.primeraLetraMayus(documento.Entidad_rsocial));                
                resultado.Agregar("[ENTIDAD_RSOCIAL_WEB]", documento.Entidad_rsocial.UrlEncode());

            }

            // Type, number and total are added for every document, with the total formatted as
            // money.
            resultado.Agregar("[DOCUMENTO_TIPO]", documento.Tipo_docum_desc.ToUpper());
            resultado.Agregar("[DOCUMENTO_NRO]", documento.Impreso_formateado);
            resultado.Agregar("[DOCUMENTO_TOTAL]", documento.Total.FormatearComoMoneda(null));

            // Cotizacion
            if (documento.Dolar_sistema != 0)            
                resultado.Agregar("[DOCUMENTO_VALOR_DOLAR]", documento.Dolar_sistema.FormatearComoMoneda(null));            
            else
            {
                // With no dollar rate on the document, this falls back to the first currency whose
                // code is "dol" in any letter case; with no such currency, or a Factor of 0,
                // [DOCUMENTO_VALOR_DOLAR] is not added.
                Moneda moneda = DatosGenerales.monedas.Where(m => m.Codigo.ToLower().Equals("dol")).FirstOrDefault();
                if (moneda != null)
                {
                    if (moneda.Factor != 0)
                        resultado.Agregar("[DOCUMENTO_VALOR_DOLAR]", moneda.Factor.FormatearComoMoneda(null));
                }
            }

            #region Fechas

            // The period keys need both service dates, since DateTime.MinValue marks an unset
            // date; dias comes from Utils.ObtenerTotalDias.
            if (documento.Servicio_desde!=DateTime.MinValue && documento.Servicio_hasta!=DateTime.MinValue)
            {
                 // Dias
                var dias = Utils.ObtenerTotalDias(documento.Servicio_desde, documento.Servicio_hasta, false);

                // Período                
                resultado.Agregar("[NOMBRE_PERIODO]", Utils.ObtenerNombrePeriodo(documento.Servicio_desde, documento.Servicio_hasta, true));
                resultado.Agregar("[NOMBRE_PERIODO_MINUSCULA]", Utils.ObtenerNombrePeriodo(documento.Servicio_desde, documento.Servicio_hasta, false));
                resultado.Agregar("[NOMBRE_PERIODO_WEB]", Utils.ObtenerNombrePeriodo(documento.Servicio_desde, documento.Servicio_hasta, false).UrlEncode());
                
                // Facturado como
                string facturadoComo = "Dias";
                string periodo = string.Empty;

                // The day count picks the wording. For example, 10 days gives Semana and 28 gives
                // Mes más días, with facturadoComo left as Dias. One day or fewer gives Dia with
                // the count run through ConvertirNumeroALetras, and more than 31 keeps Dias with
                // the converted count.
                if (dias <= 1) 
                {
                    facturadoComo = "Dia";
                    periodo = dias.ConvertirNumeroALetras("", "");
                }
                else if (dias > 1 && dias <= 6) periodo = "Días";
                else if (dias > 6 && dias <= 13) periodo = "Semana";
                else if (dias > 13 && dias <= 15) periodo = "Quincena";
                else if (dias > 15 && dias <= 20) periodo = "Mes quincenal";
                else if (dias > 20 && dias <= 24) periodo = "Mes";
                else if (dias > 24 && dias <= 31) periodo = "Mes más días";
                else 
                {
                    facturadoComo = "Dias";
                    periodo = dias.ConvertirNumeroALetras("", "");
                }


                resultado.Agregar("[SERVICIO_FACTURADO_COMO]", facturadoComo);

                resultado.Agregar("[SERVICIO_PERIODO]", periodo);                
            }                   

            // Mostrar
            if (documento.Servicio_desde != DateTime.MinValue)
                resultado.Agregar("[SERVICIO_DESDE]", documento.Servicio_desde);

            // Each service date is added whenever it is set, even if the other is not, so a date
            // can appear without the period keys; both are passed as DateTime values.
            if (documento.Servicio_hasta != DateTime.MinValue)
                resultado.Agregar("[SERVICIO_HASTA]", documento.Servicio_hasta);

            #endregion Fechas

            return resultado;
        }


        #region Enumerados

        public enum TipoDestinatario
        {
            Para = 1,
            ConCopia = 2,
            CopiaOculta = 3,
        }

        /// <summary>
        /// Sending states numbered 0 to 4. An Email made with the parameterless constructor has
        /// Estado SinAccion, the 0 default.
        /// </summary>
        public enum EstadoEmail
        {
            SinAccion = 0,
            A_Enviar,
            Enviando,
            Enviado_OK,
            EnvioError
        }
        #endregion Enumerados    
    }
}
