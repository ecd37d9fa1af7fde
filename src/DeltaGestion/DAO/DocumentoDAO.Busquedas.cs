/*
 * Read-only lookups over the documents table that return each result as a DataTable. Some methods
 * concatenate their SQL by hand. The others build column/value dictionaries and pass them to
 * DAODB.ArmarQuery together with tabla_documentos and campos_select, then run the generated text
 * through DAODB.sQuery. Most queries are scoped to the current company via
 * Configuracion.Parametros.Id_empresa, which must be set before any call. No state is kept between
 * calls.
 */
using System.Collections.Generic;
using System.Linq;
using DeltaGestion.Objetos;
using System.Data;
using System.Xml.Serialization;
using System.Drawing;

namespace DeltaGestion.DAO
{
    sealed internal partial class DocumentoDAO
    {
        
        /// <summary>
        /// Utilizado para cargar las condiciones de venta históricas para rellenar las combo con el campo "condvta"
        /// </summary>
        public static DataTable ObtenerFiltroCondicionesVentaHistoricas(int tipo_docum = 0)
        {
            // DISTINCT applies to the whole selected row, so the parentheses around condvta only
            // group the column and each sale condition appears once.
            string query = "select distinct(condvta) from " + tabla_documentos;
            query = string.Format(query + " where id_empresa={0} and 1=1", Configuracion.Parametros.Id_empresa);
            
            // The default of 0 skips the type filter; for example, tipo_docum=5 appends " and
            // tipodocum=5".
            if (tipo_docum > 0) {
                 query = string.Format(query + " and tipodocum={0}", tipo_docum);
            }
      
            // With no active branch, conditions from every branch of the company are returned.
            if (Configuracion.SucursalActiva != null)
            {
                query = string.Format(query + " and id_sucursal={0}", Configuracion.SucursalActiva.Id);
            }

            query = query + " order by condvta asc";
            return DAODB.sQuery(query).Tabla;
        }

        public static DataTable CargarTodos()
        {
            // This dictionary is passed in the slot where the other lookups pass null, not as the
            // filter, and no company filter is added here.
            Dictionary<string, string> omitidos = new Dictionary<string, string>() { { "id", "112" } };
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.QUERY, tabla_documentos, campos_select, null, omitidos, new Point(0, 0), null, null)).Tabla;
        }

        public static DataTable CargarDocumentosNoAsociados()
        {
            // Selects budget-type documents of the company from the last year whose number is not
            // referenced by any other document's presupuestonum with presupuesto > 0, oldest
            // first.
            string query = "select * from documentos where " +
                "documentos.id_empresa = " + Configuracion.Parametros.Id_empresa + " and " +
                "documentos.tipodocum in (select tipodocum from tipodocum where es_presupuesto > 0) and " +
                "documentos.tipodocum in (select tipodocum from tipodocum where es_presupuesto > 0) and " +
                "documentos.nrodocum not in (select d.presupuestonum from documentos d where d.presupuesto > 0) and " +
                "tipodocum <> 126 and date(documentos.fechahora) >= date_sub(date(now()), INTERVAL 1 YEAR) " +
                "order by documentos.fechahora asc"; // 126 - Solicitud de servicio
            return DAODB.sQuery(query).Tabla;
        }

        public static DataTable CargarPorID(int id)
        {
            // The id is the only filter, so the result holds every row with that id regardless of
            // company.
            Dictionary<string, string> filtro = new Dictionary<string, string>() { { "id", id.ToString() } };
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.QUERY, tabla_documentos, campos_select, filtro, null, new Point(0, 0), null, null)).Tabla;
        }

        public static DataTable CargarPorCAE(long cae)
        {
            // The company filter is added before the CAE, so a CAE stored under another company
            // yields an empty table.
            Dictionary<string, string> filtro = new Dictionary<string, string>() { { "id_empresa", Configuracion.Parametros.Id_empresa.ToString() } };
            filtro.Add("cae", cae.ToString());
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.QUERY, tabla_documentos, campos_select, filtro, null, new Point(0, 0), null, null)).Tabla;
        }

        public static DataTable CargarPorPventaTipoDocLetraImpreso(
            short TipoDocum, short puntoVentaNumero, string letra, int impreso, 
            Objetos.Documento.RegimenDocumento regimen = Objetos.Documento.RegimenDocumento.Normal)
        {
            Dictionary<string, string> filtro = new Dictionary<string, string>() { { "id_empresa", Configuracion.Parametros.Id_empresa.ToString() } };
            filtro.Add("tipodocum", TipoDocum.ToString());
            filtro.Add("punto_venta_numero", puntoVentaNumero.ToString());
            filtro.Add("letra", letra);
            filtro.Add("impreso", impreso.ToString());
            // The regimen enum is stored as its integer value, so the default Normal filters on
            // (int)Normal.
            filtro.Add("regimen", ((int)regimen).ToString());

            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.QUERY, tabla_documentos, campos_select, filtro, null, new Point(0, 0), null, null)).Tabla;
        }

        public static DataTable CargarPorEntidadCUITPVentaImpreso(long cuit, short TipoDocum, short puntoVentaNumero, int impreso)
        {
            Dictionary<string, string> filtro = new Dictionary<string, string>() { { "id_empresa", Configuracion.Parametros.Id_empresa.ToString() } };
            filtro.Add("ent_cuit", cuit.ToString());
            filtro.Add("tipodocum", TipoDocum.ToString());
            filtro.Add("punto_venta_numero", puntoVentaNumero.ToString());

            // Unlike the letter-based lookup above, this one filters on neither letter nor
            // regimen.
            filtro.Add("impreso", impreso.ToString());

            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.QUERY, tabla_documentos, campos_select, filtro, null, new Point(0, 0), null, null)).Tabla;
        }

        public static DataTable CargarUltimoPorPuntoVenta(
            short TipoDocum, short puntoVentaNumero, string letra, 
            List<Objetos.Documento.TipoDocum> omitidos = null)
        {
            Dictionary<string, string> ordenFiltro = new Dictionary<string, string>();
            Dictionary<string, string> filtro =
                new Dictionary<string, string>() { { "id_empresa", Configuracion.Parametros.Id_empresa.ToString() } };
            filtro.Add("punto_venta_numero", puntoVentaNumero.ToString());

            // The regimen key is passed with an empty value.
            filtro.Add("regimen", "");

            if (TipoDocum > 0) // Atajo
            {
                filtro.Add("tipodocum", TipoDocum.ToString());
            }

            if (omitidos != null)
            {
                foreach (Documento.TipoDocum tipo in omitidos)
                {
                    short cod = (short)tipo;
                    // Each excluded type becomes its own key holding the whole condition with an
                    // empty value. Dictionary.Add throws ArgumentException if the same type
                    // appears twice in omitidos.
                    filtro.Add("tipodocum <> " + cod.ToString(), "");
                }
            }

            // With a letter, rows are ordered by impreso descending. Without one, they are ordered
            // by id descending, so the newest inserted row comes first.
            if (!string.IsNullOrEmpty(letra))
            {
                filtro.Add("letra", letra);
                ordenFiltro.Add("impreso", "desc");
            }
            else
            {
                ordenFiltro.Add("id", "desc");
            }

            // Other lookups pass Point(0, 0) in this argument; here the first coordinate is 1, and
            // the variable is named limite.
            Point limite = new Point(1, 0);
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.QUERY, tabla_documentos, campos_select, filtro, ordenFiltro, limite, null, null)).Tabla;
        }
        
    }
}
