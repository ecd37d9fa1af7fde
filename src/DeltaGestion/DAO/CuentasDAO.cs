/*
 * Reads and writes bank accounts, their composition entries and their links to payment methods.
 * Each method builds string dictionaries keyed by column name (fields to read or write, filters,
 * ordering), passes them to DAODB.ArmarQuery, and runs the result through DAODB.sQuery. Two
 * helpers turn a Cuenta or a ComposicionCuenta into such a dictionary, and the insert and update
 * paths share them. Values go in already formatted: amounts with two decimals and a dot, dates as
 * year-month-day, and yes/no flags as 0 or 1. Reads return the result's Tabla, inserts return its
 * first cell as an integer, and the other writes discard it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Collections.Generic;
using DeltaGestion.Objetos;

namespace DeltaGestion.DAO
{
    sealed class CuentasDAO
    {
        /// <summary>Valores con que se guardan las marcas si/no.</summary>
        private enum SiNo : short { No = 0, Si = 1 }

        /// <summary>
        /// Composition rows in the second table refer back to an account through their id_banco
        /// column, which holds the account id.
        /// </summary>
        static string cuentas_tabla = "bancos_v2";
        static string cuentas_composicion_tabla = "bancos_operacion_v2";       

        /// <summary>
        /// These select lists are single static instances shared by every call, so any change made
        /// to one would carry into all later queries. Only the keys matter here; the values stay
        /// empty.
        /// </summary>
        static Dictionary<string, string> cuentas_select = new Dictionary<string, string>
        {
            { "id", "" },
            { "id_emp", "" },
            { "nom_banco", "" },
            { "id_moneda", "" },
            { "tipo_composicion", "" },
            { "cbu", "" },
            { "saldo", "" },
            { "puede_pagar", "" },
            { "puede_cobrar", "" },
        };

        static Dictionary<string, string> composicion_cuenta_select = new Dictionary<string, string>
        {
            { "id", "" },
            { "id_banco", "" },
            { "tipo", "" },
            { "credito", "" },
            { "debito", "" },
            { "fecha_emision", "" },
            { "fecha_vencimiento", "" },
            { "nro_documento", "" },
            { "librador", "" },
            { "punterobanco", "" },
            { "estado", "" },
        };

        /// <summary>
        /// Maps every account column to its stored text form for both InsertarCuenta and
        /// ActualizarCuenta, so a column added here is written on insert and on every full update.
        /// id_emp always comes from the current configuration, not from the Cuenta.
        /// </summary>
        private static Dictionary<string, string> cuentas_campos_update_insert(Cuenta cuenta)
        {
            var moneda = string.Empty;
            Int16 puede_pagar, puede_cobrar;

            // A Cuenta without a Moneda is written with an empty id_moneda, not with an id.
            if (cuenta.Moneda != null)
            {
                moneda = cuenta.Moneda.Id.ToString();
            }

            // Each flag starts as No and becomes Si only on an exact true, so false is stored as 0
            // and true as 1.
            puede_pagar = (Int16)SiNo.No;
            if (cuenta.Puede_pagar == true)
            {
                puede_pagar = (Int16)SiNo.Si;
            }

            puede_cobrar = (Int16)SiNo.No;
            if (cuenta.Puede_cobrar == true)
            {
                puede_cobrar = (Int16)SiNo.Si;
            }

            Dictionary<string, string> campos = new Dictionary<string, string>();

            // The id is part of the field set, so inserts and updates both write cuenta.Id into
            // the id column.
            campos["id"] = cuenta.Id.ToString();
            campos["id_emp"] = Configuracion.Parametros.Id_empresa.ToString(); ;
            // Free text is escaped by ArmarQuery when placed in the query; numeric fields
            // are sent as formatted strings.
            campos["nom_banco"] = cuenta.Nombre;
            campos["id_moneda"] = moneda;
            campos["tipo_composicion"] = cuenta.Tipo_composicion.ToString();
            campos["cbu"] = cuenta.Cbu;
            // The invariant culture keeps a dot as decimal separator whatever the machine's
            // culture, and "0.00" fixes two decimals: 1234.5 becomes "1234.50" and -3 becomes
            // "-3.00".
            campos["saldo"] = cuenta.Saldo.ToString("0.00", CultureInfo.InvariantCulture);
            campos["puede_pagar"] = puede_pagar.ToString();
            campos["puede_cobrar"] = puede_cobrar.ToString();

            return campos;
        }

        /// <summary>
        /// Builds the column map for a composition entry. The owning account comes from id_cuenta,
        /// not from the entry, so the caller decides which account the row belongs to.
        /// </summary>
        private static Dictionary<string, string> composicion_cuenta_campos_update_insert(Int16 id_cuenta, ComposicionCuenta composicion)
        {
            Dictionary<string, string> campos = new Dictionary<string, string>();

            campos["id"] = composicion.Id.ToString();
            campos["id_banco"] = id_cuenta.ToString();
            campos["tipo"] = composicion.Tipo_composicion.ToString();
            // Credit and debit use the same two-decimal, dot-separated form as saldo, so 250 is
            // written as "250.00".
            campos["credito"] = composicion.Credito.ToString("0.00", CultureInfo.InvariantCulture);
            campos["debito"] = composicion.Debito.ToString("0.00", CultureInfo.InvariantCulture);
            // Dates are written as four-digit year, then two-digit month and day joined by
            // hyphens, and the time of day is dropped. Fecha_pago fills the fecha_vencimiento
            // column.
            campos["fecha_emision"] = composicion.Fecha_emision.ToString("yyyy-MM-dd");
            campos["fecha_vencimiento"] = composicion.Fecha_pago.ToString("yyyy-MM-dd");
            campos["nro_documento"] = composicion.Numero.ToString();
            campos["librador"] = composicion.Librador;
            campos["punterobanco"] = composicion.Banco;
            campos["estado"] = composicion.Estado.ToString();

            return campos;
        }

        /// <summary>
        /// Filters only by account id, with no id_emp condition, so it can return an account of any
        /// company.
        /// </summary>
        public static DataTable ObtenerCuentaPorID(Int16 id_cuenta)
        {
            Dictionary<string, string> parametros = new Dictionary<string, string>();
            parametros["id"] = id_cuenta.ToString();

            return DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.SELECT,
                    cuentas_tabla,
                    cuentas_select,
                    parametros,
                    null,
                    new Point(),
                    null,
                    null,
                    false,
                    false,
                    ""
                    )
                ).Tabla;
        }

        /// <summary>
        /// Looks up a row of the account–payment-method link table by its own id and returns only
        /// its id_banco, the account that link belongs to.
        /// </summary>
        public static DataTable ObtenerIDCuentaPorIDRelacionPago(Int16 id_relacion)
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where["id"] = id_relacion.ToString();

            Dictionary<string, string> campos = new Dictionary<string, string>();
            campos["id_banco"] = "";

            return DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.SELECT,
                    "bancos_mediopago_v2",
                    campos,
                    where,
                    null,
                    new Point(),
                    null,
                    null,
                    false,
                    false,
                    ""
                    )
                ).Tabla;
        }

        /// <summary>
        /// Lists only the accounts of the company set in Configuracion.Parametros, ordered by id
        /// ascending.
        /// </summary>
        public static DataTable ObtenerCuentas()
        {
            var where = new Dictionary<string, string>
            {
                { "id_emp", Configuracion.Parametros.Id_empresa.ToString() }, // id empresa
            };

            var order = new Dictionary<string, string>
            {
                { "id", "ASC" }   //nro de banco ascendente
            };

            return DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.SELECT,
                    cuentas_tabla,
                    cuentas_select,
                    where,
                    order,
                    new Point()
                    )
                ).Tabla;
        }

        /// <summary>
        /// Returns the payment-method links of one account (link id, account id, method id),
        /// ordered by link id; only cuenta.Id is read.
        /// </summary>
        public static DataTable ObtenerMediosPago(Cuenta cuenta)
        {
            Dictionary<string, string> campos = new Dictionary<string, string>();
            campos["id"] = "";
            campos["id_banco"] = "";
            campos["id_operacion"] = "";

            Dictionary<string, string> where = new Dictionary<string, string>();
            where["id_banco"] = cuenta.Id.ToString();

            Dictionary<string, string> order = new Dictionary<string, string>();
            order["id"] = "ASC";

            return DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.SELECT,
                    "bancos_mediopago_v2",
                    campos,
                    where,
                    order
                    )
                ).Tabla;
        }

        /// <summary>
        /// Inserts one link row pairing the account with the payment method's Id; no link id is
        /// supplied here.
        /// </summary>
        public static void AsociarMedioPago(Int16 id_cuenta, MedioPago medio_pago)
        {
            Dictionary<string, string> campos = new Dictionary<string, string>();
            campos["id_banco"] = id_cuenta.ToString();
            campos["id_operacion"] = medio_pago.Id.ToString();

            DAODB query = DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.INSERT,
                    "bancos_mediopago_v2",
                    campos,
                    null,
                    null
                )
            );
        }

        /// <summary>
        /// Deletes a single link by the link table's own id, not by account or method.
        /// </summary>
        public static void DesasociarMedioPago(int id_relacion)
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where["id"] = id_relacion.ToString();

            DAODB query = DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.DELETE,
                    "bancos_mediopago_v2",
                    null,
                    where,
                    null
                )
            );
        }

        /// <summary>
        /// Deletes every payment-method link whose id_banco matches, leaving the account row itself
        /// untouched.
        /// </summary>
        public static void DesasociarTodosLosMedioPago(Int16 id_cuenta)
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where["id_banco"] = id_cuenta.ToString();

            DAODB query = DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.DELETE,
                    "bancos_mediopago_v2",
                    null,
                    where,
                    null
                )
            );
        }

        /// <summary>
        /// Writes every column from cuentas_campos_update_insert, the id included, then reads the
        /// first row and column of the result.
        /// </summary>
        public static Int16 InsertarCuenta(Cuenta cuenta)
        {
            var registro = DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.INSERT,
                    cuentas_tabla,
                    cuentas_campos_update_insert(cuenta),
                    null,
                    null
                    )
                ).Registro(0, 0);      //la consulta es para comprobar que se realizo la actualizacion correctamente y para obtener el ID

            // That first cell is converted to Int16, so the value must fit in the range -32768 to
            // 32767.
            return Convert.ToInt16(registro);
        }

        /// <summary>
        /// Rewrites all columns of the row whose id matches cuenta.Id. The returned id is the one
        /// passed in, not one read back from the database.
        /// </summary>
        public static Int16 ActualizarCuenta(Cuenta cuenta)
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where["id"] = cuenta.Id.ToString();

            DAODB query = DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.UPDATE,
                    cuentas_tabla,
                    cuentas_campos_update_insert(cuenta),
                    where,
                    null
                    )
                );     //la consulta es para comprobar que se realizo la actualizacion correctamente

            return cuenta.Id;
        }

        /// <summary>
        /// Writes only saldo, with the same two-decimal invariant format as a full update, leaving
        /// the other columns as they are.
        /// </summary>
        public static void ActualizarSaldo(Cuenta cuenta)
        {
            Dictionary<string, string> campos = new Dictionary<string, string>();
            campos["saldo"] = cuenta.Saldo.ToString("0.00", CultureInfo.InvariantCulture);

            Dictionary<string, string> where = new Dictionary<string, string>();
            where["id"] = cuenta.Id.ToString();

            DAODB query = DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.UPDATE,
                    cuentas_tabla,
                    campos,
                    where,
                    null
                    )
                );     //la consulta es para comprobar que se realizo la actualizacion correctamente
        }

        /// <summary>
        /// Writes only cbu; ArmarQuery escapes it like the other text fields.
        /// </summary>
        public static void ActualizarCBU(Cuenta cuenta)
        {
            Dictionary<string, string> campos = new Dictionary<string, string>();
            campos["cbu"] = cuenta.Cbu;

            // The update is limited to the row whose id equals cuenta.Id.
            Dictionary<string, string> where = new Dictionary<string, string>();
            where["id"] = cuenta.Id.ToString();

            DAODB query = DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.UPDATE,
                    cuentas_tabla,
                    campos,
                    where,
                    null
                    )
                );     //la consulta es para comprobar que se realizo la actualizacion correctamente
        }

        /// <summary>
        /// Issues an UPDATE, not a DELETE. It rewrites every column from
        /// cuentas_campos_update_insert for the row with this id, so the stored row ends up
        /// matching whatever the caller set on cuenta.
        /// </summary>
        public static void EliminarCuenta(Cuenta cuenta)
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where["id"] = cuenta.Id .ToString();

            DAODB query = DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.UPDATE,
                    cuentas_tabla,
                    cuentas_campos_update_insert(cuenta),
                    where,
                    null
                    )
                );     //la consulta es para comprobar que se realizo la actualizacion correctamente
        }

        /// <summary>
        /// Returns all composition rows of one account with the given tipo, using the shared
        /// composition select list and no ordering.
        /// </summary>
        public static DataTable ObtenerComposicionPorTipo(Int16 id_cuenta, Int16 tipo)
        {
            Dictionary<string, string> parametros = new Dictionary<string, string>();
            parametros["id_banco"] = id_cuenta.ToString();
            parametros["tipo"] = tipo.ToString();

            return DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.SELECT,
                    cuentas_composicion_tabla,
                    composicion_cuenta_select,
                    parametros,
                    null,
                    new Point(),
                    null,
                    null,
                    false,
                    false,
                    ""
                    )
                ).Tabla;
        }

        /// <summary>
        /// Same as ObtenerComposicionPorTipo with an extra estado condition, so a row must match
        /// all three of id_banco, tipo and estado.
        /// </summary>
        public static DataTable ObtenerComposicionPorTipoyEstado(Int16 id_cuenta, Int16 tipo, Int16 estado)
        {
            Dictionary<string, string> parametros = new Dictionary<string, string>();
            parametros["id_banco"] = id_cuenta.ToString();
            parametros["tipo"] = tipo.ToString();
            parametros["estado"] = estado.ToString();

            return DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.SELECT,
                    cuentas_composicion_tabla,
                    composicion_cuenta_select,
                    parametros,
                    null,
                    new Point(),
                    null,
                    null,
                    false,
                    false,
                    ""
                    )
                ).Tabla;
        }

        /// <summary>
        /// Inserts the entry under id_cuenta and converts the first cell of the result to Int32, a
        /// wider type than the Int16 used for account ids.
        /// </summary>
        public static int AgregarComposicionCuenta(Int16 id_cuenta, ComposicionCuenta composicion)
        {
            return Convert.ToInt32(DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.INSERT,
                    cuentas_composicion_tabla,
                    composicion_cuenta_campos_update_insert(id_cuenta, composicion),
                    null,
                    null
                    )
                ).Registro(0, 0));      //la consulta es para comprobar que se realizo la actualizacion correctamente y para obtener el ID

        }
    }
}
