/*
 * Reads and writes Transporte records in the table named by tabla_defecto, going through DAODB for
 * every query. Each lookup builds a fresh campos_where dictionary and passes it to
 * DAODB.ArmarQuery with the shared campos_select column set. The string ArmarQuery builds goes to
 * DAODB.sQuery, and the method returns the result's Tabla or a single value. Insertar and
 * Actualizar take their column values from campos_update_insert. Every method except
 * EliminarTodosLosTransportes either filters on or writes Configuracion.Parametros.Id_empresa, so
 * its value at call time decides which rows a call sees.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using DeltaGestion.Objetos;
using MySql.Data.MySqlClient;
using Support;

using DeltaGestion;

namespace DeltaGestion.DAO
{
    /// <summary>
    /// All members are static, so nothing here holds per-call state. The only shared state is
    /// tabla_defecto and campos_select, which are assigned during type initialization.
    /// </summary>
    sealed class TransporteDAO
    {
        /// <summary>
        /// The field initializer runs before the static constructor body, so tabla_defecto is
        /// already set whenever any method runs.
        /// </summary>
        private static string tabla_defecto = ResourceStrings.GetString(500903);
        /// <summary>
        /// Only the keys of this map matter for selects, and every value is string.Empty. It is
        /// passed to ArmarQuery by every Cargar method.
        /// </summary>
        private static Dictionary<string, string> campos_select;
        /// <summary>
        /// Has nothing to initialize, because all the data and behaviour are static.
        /// </summary>
        public TransporteDAO()
        {
        }
        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so the 16 resource strings added here must be
        /// distinct. Otherwise type initialization fails and any later use of the class throws
        /// TypeInitializationException.
        /// </summary>
        static TransporteDAO()
        {
            Dictionary<string, string> campos = new Dictionary<string, string>();
            campos.Add(ResourceStrings.GetString(62947), string.Empty);
            campos.Add(ResourceStrings.GetString(99038), string.Empty);
            campos.Add(ResourceStrings.GetString(500926), string.Empty);
            campos.Add(ResourceStrings.GetString(97406), string.Empty);
            campos.Add(ResourceStrings.GetString(63699), string.Empty);
            campos.Add(ResourceStrings.GetString(63735), string.Empty);
            campos.Add(ResourceStrings.GetString(113160), string.Empty);
            campos.Add(ResourceStrings.GetString(25580), string.Empty);
            campos.Add(ResourceStrings.GetString(117601), string.Empty);
            campos.Add(ResourceStrings.GetString(25599), string.Empty);
            campos.Add(ResourceStrings.GetString(117618), string.Empty);
            campos.Add(ResourceStrings.GetString(79298), string.Empty);
            campos.Add(ResourceStrings.GetString(117627), string.Empty);
            campos.Add(ResourceStrings.GetString(149886), string.Empty);
            campos.Add(ResourceStrings.GetString(117642), string.Empty);
            campos.Add(ResourceStrings.GetString(97818), string.Empty);
            campos_select = campos;
        }
        /// <summary>
        /// Builds the 14 column/value pairs written by Insertar and Actualizar. It leaves out the
        /// two select keys 62947 and 500926. Key 62947 is the one Actualizar and Eliminar pair with
        /// transporte.Id, so inserts and updates never write Id.
        /// </summary>
        private static Dictionary<string, string> campos_update_insert(Transporte transporte)
        {
            // If a Cuit is not above the IntConstants threshold, it is stored as an empty string
            // instead of its number.
            string cuit = string.Empty;
            if (transporte.Cuit > IntConstants.Get(305400))
            {
                cuit = transporte.Cuit.ToString();
            }
            string provincia = string.Empty;
            // A null Provincia or Pais is written as an empty string. Otherwise only the
            // referenced object's Id is stored, so a Provincia with Id 7 becomes "7".
            if (transporte.Provincia != null)
            {
                provincia = transporte.Provincia.Id.ToString();
            }
            string pais = string.Empty;
            if (transporte.Pais != null)
            {
                pais = transporte.Pais.Id.ToString();
            }
            Dictionary<string, string> campos = new Dictionary<string, string>();
            // The Id_empresa written here comes from the current configuration, not from
            // transporte. Each saved row is therefore tagged with whatever Id_empresa is set when
            // Insertar or Actualizar runs.
            campos.Add(ResourceStrings.GetString(99038), Configuracion.Parametros.Id_empresa.ToString());
            // The remaining string properties go in unchanged, and a null property stays null in
            // the map.
            campos.Add(ResourceStrings.GetString(97406), transporte.Codigo);
            campos.Add(ResourceStrings.GetString(63699), cuit);
            campos.Add(ResourceStrings.GetString(63735), transporte.Rsocial);
            campos.Add(ResourceStrings.GetString(113160), transporte.Fantasia);
            campos.Add(ResourceStrings.GetString(25580), transporte.Domicilio);
            campos.Add(ResourceStrings.GetString(117601), transporte.Cod_post);
            campos.Add(ResourceStrings.GetString(25599), transporte.Localidad);
            campos.Add(ResourceStrings.GetString(117618), transporte.Zona);
            campos.Add(ResourceStrings.GetString(79298), provincia);
            campos.Add(ResourceStrings.GetString(117627), pais);
            campos.Add(ResourceStrings.GetString(149886), transporte.Telefono);
            campos.Add(ResourceStrings.GetString(117642), transporte.Email);
            campos.Add(ResourceStrings.GetString(97818), transporte.Observaciones);

            return campos;
        }
        /// <summary>
        /// Returns every row for the configured Id_empresa, with no order map and an empty range.
        /// </summary>
        public static DataTable CargarTodos()
        {
            Dictionary<string, string> campos_where = new Dictionary<string, string>();
            int id_empresa = Configuracion.Parametros.Id_empresa;
            campos_where.Add(ResourceStrings.GetString(99038), id_empresa.ToString());
            Point rango_limite = new Point();
            // Point.Empty is (0, 0), the value every method without an explicit range passes to
            // ArmarQuery.
            rango_limite = Point.Empty;
            // The Tabla property of the sQuery result is what the caller receives. The flags
            // passed to both calls come from IntConstants, with a different set of indexes in each
            // method.
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Select, tabla_defecto, campos_select, campos_where, null, rango_limite, null, null, IntConstants.Get(305408) != 0, IntConstants.Get(305412) != 0, string.Empty), IntConstants.Get(305416) != 0, IntConstants.Get(305420) != 0, IntConstants.Get(305424), IntConstants.Get(305428) != 0, IntConstants.Get(305432) != 0, IntConstants.Get(305436) != 0, IntConstants.Get(305440) != 0, IntConstants.Get(305444) != 0).Tabla;
        }
        /// <summary>
        /// Matches on Id_empresa and Codigo together, so the same codigo under another Id_empresa
        /// is not returned.
        /// </summary>
        public static DataTable CargarPorCodigo(string codigo)
        {
            Dictionary<string, string> campos_where = new Dictionary<string, string>();
            int id_empresa = Configuracion.Parametros.Id_empresa;
            campos_where.Add(ResourceStrings.GetString(99038), id_empresa.ToString());
            // The codigo is stored as a dictionary value as it arrives, unlike the search text in
            // CargarBusquedaRSocial, which is escaped first.
            campos_where.Add(ResourceStrings.GetString(97406), codigo);
            Point rango_limite = new Point();
            rango_limite = Point.Empty;
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Select, tabla_defecto, campos_select, campos_where, null, rango_limite, null, null, IntConstants.Get(305452) != 0, IntConstants.Get(305456) != 0, string.Empty), IntConstants.Get(305460) != 0, IntConstants.Get(305464) != 0, IntConstants.Get(305468), IntConstants.Get(305472) != 0, IntConstants.Get(305476) != 0, IntConstants.Get(305480) != 0, IntConstants.Get(305484) != 0, IntConstants.Get(305488) != 0).Tabla;
        }
        /// <summary>
        /// Matches on Id_empresa and the CUIT. The long is turned into its decimal text, so
        /// 20123456789 becomes "20123456789".
        /// </summary>
        public static DataTable CargarPorCUIT(long cuit)
        {
            Dictionary<string, string> campos_where = new Dictionary<string, string>();
            int id_empresa = Configuracion.Parametros.Id_empresa;
            campos_where.Add(ResourceStrings.GetString(99038), id_empresa.ToString());
            campos_where.Add(ResourceStrings.GetString(63699), cuit.ToString());
            Point rango_limite = new Point();
            rango_limite = Point.Empty;
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Select, tabla_defecto, campos_select, campos_where, null, rango_limite, null, null, IntConstants.Get(305496) != 0, IntConstants.Get(305500) != 0, string.Empty), IntConstants.Get(305504) != 0, IntConstants.Get(305508) != 0, IntConstants.Get(305512), IntConstants.Get(305516) != 0, IntConstants.Get(305520) != 0, IntConstants.Get(305524) != 0, IntConstants.Get(305528) != 0, IntConstants.Get(305532) != 0).Tabla;
        }
        /// <summary>
        /// Matches on Id_empresa and the key that campos_update_insert never writes, which is the
        /// one Actualizar and Eliminar pair with transporte.Id.
        /// </summary>
        public static DataTable CargarPorID(int id)
        {
            Dictionary<string, string> campos_where = new Dictionary<string, string>();
            int id_empresa = Configuracion.Parametros.Id_empresa;
            campos_where.Add(ResourceStrings.GetString(99038), id_empresa.ToString());
            campos_where.Add(ResourceStrings.GetString(62947), id.ToString());
            Point rango_limite = new Point();
            rango_limite = Point.Empty;
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Select, tabla_defecto, campos_select, campos_where, null, rango_limite, null, null, IntConstants.Get(305540) != 0, IntConstants.Get(305544) != 0, string.Empty), IntConstants.Get(305548) != 0, IntConstants.Get(305552) != 0, IntConstants.Get(305556), IntConstants.Get(305560) != 0, IntConstants.Get(305564) != 0, IntConstants.Get(305568) != 0, IntConstants.Get(305572) != 0, IntConstants.Get(305576) != 0).Tabla;
        }
        /// <summary>
        /// Uses the id as a cursor for navigating from one record to the next. The filter, the
        /// ordering and the range from IntConstants together choose which rows come back.
        /// </summary>
        public static DataTable CargarPorIDSiguiente(int id)
        {
            Dictionary<string, string> campos_where = new Dictionary<string, string>();
            int id_empresa = Configuracion.Parametros.Id_empresa;
            campos_where.Add(ResourceStrings.GetString(99038), id_empresa.ToString());
            // Here the condition text is carried in the dictionary key, with the id appended, so
            // id 42 yields GetString(480898) + "42". Because dictionary keys must be unique, two
            // such conditions with the same id could not both be added.
            campos_where.Add(ResourceStrings.GetString(480898) + id.ToString(), ResourceStrings.GetString(478472));

            Dictionary<string, string> campos_order = new Dictionary<string, string>();
            // Orders on the Id key with the same direction string that CargarPrimeroInsertado
            // uses.
            campos_order.Add(ResourceStrings.GetString(62947), ResourceStrings.GetString(473878));

            // An explicit range, unlike the Point.Empty that the plain lookups pass.
            Point rango_limite = new Point(IntConstants.Get(305580), IntConstants.Get(305584));
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Select, tabla_defecto, campos_select, campos_where, campos_order, rango_limite, null, null, IntConstants.Get(305592) != 0, IntConstants.Get(305596) != 0, string.Empty), IntConstants.Get(305600) != 0, IntConstants.Get(305604) != 0, IntConstants.Get(305608), IntConstants.Get(305612) != 0, IntConstants.Get(305616) != 0, IntConstants.Get(305620) != 0, IntConstants.Get(305624) != 0, IntConstants.Get(305628) != 0).Tabla;
        }
        /// <summary>
        /// Mirrors CargarPorIDSiguiente with a different condition prefix, and orders with the same
        /// direction string that CargarUltimoInsertado uses.
        /// </summary>
        public static DataTable CargarPorIDAnterior(int id)
        {
            Dictionary<string, string> campos_where = new Dictionary<string, string>();
            int id_empresa = Configuracion.Parametros.Id_empresa;
            campos_where.Add(ResourceStrings.GetString(99038), id_empresa.ToString());
            campos_where.Add(ResourceStrings.GetString(480915) + id.ToString(), ResourceStrings.GetString(478472));

            Dictionary<string, string> campos_order = new Dictionary<string, string>();
            campos_order.Add(ResourceStrings.GetString(62947), ResourceStrings.GetString(480932));

            Point rango_limite = new Point(IntConstants.Get(305632), IntConstants.Get(305636));
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Select, tabla_defecto, campos_select, campos_where, campos_order, rango_limite, null, null, IntConstants.Get(305644) != 0, IntConstants.Get(305648) != 0, string.Empty), IntConstants.Get(305652) != 0, IntConstants.Get(305656) != 0, IntConstants.Get(305660), IntConstants.Get(305664) != 0, IntConstants.Get(305668) != 0, IntConstants.Get(305672) != 0, IntConstants.Get(305676) != 0, IntConstants.Get(305680) != 0).Tabla;
        }
        /// <summary>
        /// Has no id filter beyond Id_empresa. It relies only on the Id ordering and the
        /// IntConstants range to pick the row or rows returned.
        /// </summary>
        public static DataTable CargarPrimeroInsertado()
        {
            Dictionary<string, string> campos_where = new Dictionary<string, string>();
            int id_empresa = Configuracion.Parametros.Id_empresa;
            campos_where.Add(ResourceStrings.GetString(99038), id_empresa.ToString());

            Dictionary<string, string> campos_order = new Dictionary<string, string>();
            campos_order.Add(ResourceStrings.GetString(62947), ResourceStrings.GetString(473878));

            Point rango_limite = new Point(IntConstants.Get(305684), IntConstants.Get(305688));
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Select, tabla_defecto, campos_select, campos_where, campos_order, rango_limite, null, null, IntConstants.Get(305696) != 0, IntConstants.Get(305700) != 0, string.Empty), IntConstants.Get(305704) != 0, IntConstants.Get(305708) != 0, IntConstants.Get(305712), IntConstants.Get(305716) != 0, IntConstants.Get(305720) != 0, IntConstants.Get(305724) != 0, IntConstants.Get(305728) != 0, IntConstants.Get(305732) != 0).Tabla;
        }

        /// <summary>
        /// Searches by Rsocial text within the configured Id_empresa.
        /// </summary>
        public static DataTable CargarBusquedaRSocial(string rsocial)
        {
            Dictionary<string, string> campos_where = new Dictionary<string, string>();
            int id_empresa = Configuracion.Parametros.Id_empresa;
            campos_where.Add(ResourceStrings.GetString(99038), id_empresa.ToString());
            // MySqlHelper.EscapeString escapes quote and backslash characters before rsocial is
            // concatenated into the condition key. Null is kept as null, and C# concatenation
            // treats null as empty, so a null rsocial produces the prefix and suffix strings
            // joined directly.
            string rsocial_seguro = rsocial == null ? null : MySqlHelper.EscapeString(rsocial);
            // Like the id navigation methods, the whole condition lives in the key. The resource
            // strings wrap the escaped text on both sides.
            campos_where.Add(ResourceStrings.GetString(493414) + rsocial_seguro + ResourceStrings.GetString(246655), ResourceStrings.GetString(478472));
            Point rango_limite = new Point();
            rango_limite = Point.Empty;
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Select, tabla_defecto, campos_select, campos_where, null, rango_limite, null, null, IntConstants.Get(305740) != 0, IntConstants.Get(305744) != 0, string.Empty), IntConstants.Get(305748) != 0, IntConstants.Get(305752) != 0, IntConstants.Get(305756), IntConstants.Get(305760) != 0, IntConstants.Get(305764) != 0, IntConstants.Get(305768) != 0, IntConstants.Get(305772) != 0, IntConstants.Get(305776) != 0).Tabla;
        }

        /// <summary>
        /// Same as CargarPrimeroInsertado but with the other ordering direction and its own range.
        /// </summary>
        public static DataTable CargarUltimoInsertado()
        {
            Dictionary<string, string> campos_where = new Dictionary<string, string>();
            int id_empresa = Configuracion.Parametros.Id_empresa;
            campos_where.Add(ResourceStrings.GetString(99038), id_empresa.ToString());

            Dictionary<string, string> campos_order = new Dictionary<string, string>();
            campos_order.Add(ResourceStrings.GetString(62947), ResourceStrings.GetString(480932));
            Point rango_limite = new Point(IntConstants.Get(305780), IntConstants.Get(305784));
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Select, tabla_defecto, campos_select, campos_where, campos_order, rango_limite, null, null, IntConstants.Get(305792) != 0, IntConstants.Get(305796) != 0, string.Empty), IntConstants.Get(305800) != 0, IntConstants.Get(305804) != 0, IntConstants.Get(305808), IntConstants.Get(305812) != 0, IntConstants.Get(305816) != 0, IntConstants.Get(305820) != 0, IntConstants.Get(305824) != 0, IntConstants.Get(305828) != 0).Tabla;
        }
        /// <summary>
        /// Returns an int read through Registro from the insert's result. The row values come from
        /// campos_update_insert, so Id is never among them.
        /// </summary>
        public static int Insertar(Transporte transporte)
        {
            Point rango_limite = new Point();
            rango_limite = Point.Empty;
            // Convert.ToInt32 returns 0 for a null value and throws if the value Registro yields
            // cannot be converted to an int.
            return Convert.ToInt32(DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Insert, tabla_defecto, campos_update_insert(transporte), null, null, rango_limite, null, null, IntConstants.Get(305836) != 0, IntConstants.Get(305840) != 0, string.Empty), IntConstants.Get(305844) != 0, IntConstants.Get(305848) != 0, IntConstants.Get(305852), IntConstants.Get(305856) != 0, IntConstants.Get(305860) != 0, IntConstants.Get(305864) != 0, IntConstants.Get(305868) != 0, IntConstants.Get(305872) != 0).Registro(IntConstants.Get(305876), IntConstants.Get(305880)));
        }
        /// <summary>
        /// Overwrites all 14 columns from campos_update_insert. Properties that are null or empty
        /// on transporte therefore replace what was stored.
        /// </summary>
        public static void Actualizar(Transporte transporte)
        {
            Dictionary<string, string> campos_where = new Dictionary<string, string>();
            int id_empresa = Configuracion.Parametros.Id_empresa;
            campos_where.Add(ResourceStrings.GetString(99038), id_empresa.ToString());
            // Matching on both Id_empresa and transporte.Id means a Transporte whose Id belongs to
            // another Id_empresa matches no row.
            campos_where.Add(ResourceStrings.GetString(62947), transporte.Id.ToString());
            Point rango_limite = new Point();
            rango_limite = Point.Empty;
            DAODB db = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Update, tabla_defecto, campos_update_insert(transporte), campos_where, null, rango_limite, null, null, IntConstants.Get(305888) != 0, IntConstants.Get(305892) != 0, string.Empty), IntConstants.Get(305896) != 0, IntConstants.Get(305900) != 0, IntConstants.Get(305904), IntConstants.Get(305908) != 0, IntConstants.Get(305912) != 0, IntConstants.Get(305916) != 0, IntConstants.Get(305920) != 0, IntConstants.Get(305924) != 0);
        }
        /// <summary>
        /// Removes the row matched by Id_empresa and transporte.Id.
        /// </summary>
        public static void Eliminar(Transporte transporte)
        {
            Dictionary<string, string> campos_where = new Dictionary<string, string>();
            int id_empresa = Configuracion.Parametros.Id_empresa;
            campos_where.Add(ResourceStrings.GetString(99038), id_empresa.ToString());
            campos_where.Add(ResourceStrings.GetString(62947), transporte.Id.ToString());
            Point rango_limite = new Point();
            rango_limite = Point.Empty;
            DAODB db = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Delete, tabla_defecto, campos_update_insert(transporte), campos_where, null, rango_limite, null, null, IntConstants.Get(305932) != 0, IntConstants.Get(305936) != 0, string.Empty), IntConstants.Get(305940) != 0, IntConstants.Get(305944) != 0, IntConstants.Get(305948), IntConstants.Get(305952) != 0, IntConstants.Get(305956) != 0, IntConstants.Get(305960) != 0, IntConstants.Get(305964) != 0, IntConstants.Get(305968) != 0);
        }
        /// <summary>
        /// Builds its statement text by concatenating strings around tabla_defecto rather than
        /// through ArmarQuery, and appends no Id_empresa value.
        /// </summary>
        public static void EliminarTodosLosTransportes()
        {
            DAODB db = DAODB.sQuery(ResourceStrings.GetString(480941) + tabla_defecto + ResourceStrings.GetString(33656), IntConstants.Get(305972) != 0, IntConstants.Get(305976) != 0, IntConstants.Get(305980), IntConstants.Get(305984) != 0, IntConstants.Get(305988) != 0, IntConstants.Get(305992) != 0, IntConstants.Get(305996) != 0, IntConstants.Get(306000) != 0);
        }
        /// <summary>
        /// Appends the current Id_empresa directly after a resource string and returns the result
        /// as a DataTable, not as a number.
        /// </summary>
        public static DataTable Contar()
        {
            return DAODB.sQuery(ResourceStrings.GetString(494055) + tabla_defecto + ResourceStrings.GetString(500858) + Configuracion.Parametros.Id_empresa.ToString(), IntConstants.Get(306004) != 0, IntConstants.Get(306008) != 0, IntConstants.Get(306012), IntConstants.Get(306016) != 0, IntConstants.Get(306020) != 0, IntConstants.Get(306024) != 0, IntConstants.Get(306028) != 0, IntConstants.Get(306032) != 0).Tabla;
        }
    }
}
