/*
 * Looks up a taxpayer by CUIT through a pooled HTTP POST and maps the JSON reply into an
 * APIContribuyentePadron. If the service answers with error 131, the lookup is retried once with
 * the local flag set.
 */
namespace DeltaGestion.Objetos
{
    public partial class PribeTiaAPIv1
    {

        /// <summary>
        /// The returned object is never null. Fields stay at their defaults when the call fails,
        /// the reply is empty, or the state is not OK.
        /// </summary>
        public static APIContribuyentePadron ObtenerContribuyente(long cuit)
        {
            var Respuesta = new APIContribuyentePadron();
            // This flag starts false and is set true at most once, so the loop runs at most two
            // passes.
            bool IntentarLocal = false;
            do
            {
                var dwc = NuevoClienteAPI(IntentarLocal, 7463);
                try
                {
                    // Builds the request body as JSON text, with the CUIT inserted as a quoted
                    // string value.
                    var json = "{\"" + (char)99 + "\"" + (char)58 + (char)34 + (char)103 + (char)101 + (char)116 + (char)67 + "\"" + (char)44 + "\"" + (char)102 + (char)108 + (char)111 + (char)97 + (char)116 + "\"" + (char)58 + (char)48 + (char)44 + "\"" + (char)99 + (char)117 + (char)105 + (char)116 + "\"" + (char)58 + (char)34 + cuit + "\"" + (char)44 + "\"" + (char)108 + (char)105 + (char)99 + (char)101 + (char)110 + (char)99 + (char)105 + "\"" + (char)58 + (char)48 + "}";
                    var Resultado = HttpPostPool(dwc, json);
                    // A null or empty reply skips to the final break.
                    if (!string.IsNullOrEmpty(Resultado))
                    {
                        dynamic Estructura = JSON.DeserializeDynamic(Resultado);
                        string Estado = Estructura.Estado;
                        if (Estado == "OK")
                        {
                            // Identity and address are mapped in separate try blocks, so a missing
                            // address part does not discard the CUIT and name already copied.
                            try
                            {
                                Respuesta.Cuit = Estructura.PersonaContribuyente.Cuit;
                                Respuesta.Razon_Social = Estructura.PersonaContribuyente.RazonSocial;
                                Respuesta.Tipo_inscripcion = Estructura.PersonaContribuyente.ImpuestoContribuyente;
                            }
                            catch
                            {
                            }
                            try
                            {
                                Respuesta.Domicilio = new APIDomicilioContribuyente();
                                Respuesta.Domicilio.Direccion = Estructura.PersonaContribuyente.DomicilioFiscal.Calle;
                                Respuesta.Domicilio.CodPostal = Estructura.PersonaContribuyente.DomicilioFiscal.CodigoPostal;
                                Respuesta.Domicilio.Localidad = Estructura.PersonaContribuyente.DomicilioFiscal.Localidad;
                                Respuesta.Domicilio.IdProvincia = Estructura.PersonaContribuyente.DomicilioFiscal.IdProvincia;
                                Respuesta.Domicilio.Ultima_consulta = Estructura.PersonaContribuyente.DomicilioFiscal.FechaEmisionQR;
                            }
                            catch
                            {
                                // A failed address mapping clears the address object instead of
                                // leaving it half filled.
                                Respuesta.Domicilio = null;
                            }
                        }
                        else if (Estado == "ER")
                        {
                            // Error 131 on the first pass triggers the local retry. On the second
                            // pass, or with any other code, the loop ends.
                            if ((int)Estructura.ErrorCode == 131 && !IntentarLocal)
                            {
                                IntentarLocal = true;
                                continue;
                            }
                            break;
                        }
                    }
                }
                catch
                {
                }
                // Every other outcome, including swallowed exceptions, ends after one pass.
                break;
            }
            while (true);
            return Respuesta;
        }
    }
}
