/*
 * Sends the entities marked for API sync to the remote API in a single batch. SincronizarTodo
 * reads the current company's API parameters and calls SincronizarEntidades only when entity sync
 * is switched on. SincronizarEntidades loads the entities, maps each one to an API entity record
 * and posts the whole list. Only when the API call reports success does it stamp the loaded
 * entities with a last-sync time.
 */
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using System;
using System.Collections.Generic;
using System.Linq;
using DeltaGestionAPIv2_Entity = DeltaGestion.Objetos.DeltaGestionAPIv2.DeltaGestionAPIv2_Entity;
using System.Windows.Forms;

namespace DeltaGestion.Negocio
{
    public class SincronizacionAPINegocio
    {
        public SincronizacionAPINegocio()
        {
        }

        public static void SincronizarTodo(bool forzar_sincronizacion = false)
        {
            ParametrosAPI parametros_api = ParametrosAPINegocio.ObtenerParametrosAPI(new ParametrosAPI(), ParametrosAPINegocio.ObtenerParametrosAPIPor.Empresa, Configuracion.Parametros.Id_empresa);
            if (parametros_api.Sinc_Entidades)
            {
                SincronizarEntidades(forzar_sincronizacion);
            }
        }

        public static void SincronizarEntidades(bool forzar_sincronizacion = false)
        {
            // This stays empty unless a forced sync fills it with the current time in MySQL
            // format. The value is passed to the loader as its filter argument.
            string updated = "";
            if (forzar_sincronizacion)
            {
                updated = Utils.DateTime2MySQL(DateTime.Now, true);
            }
            List<DeltaGestionAPIv2_Entity> entities = new List<DeltaGestionAPIv2_Entity>();
            List<Entidad> entidades = EntidadNegocio.CargarEntidades(EntidadNegocio.Cargar.API_Sincronizables, updated);
            // A null or empty load returns here, so no API call is made and nothing is stamped.
            if (entidades == null || entidades.Count < 1)
            {
                return;
            }
            foreach (Entidad e in entidades)
            {
                DeltaGestionAPIv2_Entity ent_api = new DeltaGestionAPIv2_Entity();
                ent_api.erp_id      = e.Id;
                ent_api.code        = e.Codigo;
                ent_api.tax_id      = e.Cuit;
                ent_api.legal_name  = e.Rsocial;
                ent_api.trade_name  = e.Fantasia;

                entities.Add(ent_api);
            }
            DeltaGestionAPIv2 api = new DeltaGestionAPIv2();
            // On failure the entities keep their previous last-sync marks.
            if (api.SincronizarEntidades(entities))
            {
                // The stamp is the local clock read after the API call returns, not a time
                // reported by the server.
                DateTime servertime = DateTime.Now;
                EntidadNegocio.ActualizarUltimaSincAPI(entidades, servertime);
            }
        }
    }
}
