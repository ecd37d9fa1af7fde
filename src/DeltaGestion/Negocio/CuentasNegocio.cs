/*
 * Maps account rows loaded through CuentasDAO into Cuenta, MedioPago and ComposicionCuenta
 * objects, and sends account changes back through the same DAO. Each load runs one DAO query and
 * passes each row to a Completar helper. Filling an account also runs a second query for its
 * payment methods, so listing N accounts costs N+1 queries. Writes are skipped when the account Id
 * is not positive, and ReconfigurarCuentasDefecto combines the load and save paths to rewrite
 * accounts and payment methods in bulk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DeltaGestion.Objetos;
using System.Data;
using DeltaGestion.DAO;

namespace DeltaGestion.Negocio
{
    internal sealed class CuentasNegocio
    {
        public CuentasNegocio()
        {
        }

        /// <summary>
        /// Fills and returns the same Cuenta instance it was given. When no row is found, Id is set
        /// to 0, so callers test Id to tell a miss from a hit. id_relacion is only read by the
        /// relation lookup.
        /// </summary>
        public static Cuenta ObtenerCuenta(Cuenta cuenta, ObtenerCuentaPor por, short id_relacion = (short)0)
        {
            DataTable dt_cuentas = null;

            switch (por)
            {
                case ObtenerCuentaPor.Id:

                    dt_cuentas = CuentasDAO.ObtenerCuentaPorID(cuenta.Id);

                    break;

                case ObtenerCuentaPor.Id_relacion_pago:

                    // Two steps: the relation id is first resolved to an account id, taken from
                    // the id_banco column of the first row, and that id is then loaded like the Id
                    // case.
                    DataTable dt_id_cuenta = CuentasDAO.ObtenerIDCuentaPorIDRelacionPago(id_relacion);

                    if (dt_id_cuenta.Rows.Count > 0)
                    {
                        dt_cuentas = CuentasDAO.ObtenerCuentaPorID(Convert.ToInt16(dt_id_cuenta.Rows[0]["id_banco"]));
                    }

                    break;
            }

            // The table stays null when the relation lookup finds no rows or when por matches
            // neither case. Both of these, like an empty table, end as Id 0.
            if (dt_cuentas != null)
            {
                if (dt_cuentas.Rows.Count > 0)
                {
                    CompletarDatosCuenta(dt_cuentas.Rows[0], cuenta);
                }
                else
                {
                    cuenta.Id = 0;
                }
            }
            else
            {
                cuenta.Id = 0;
            }

            return cuenta;

        }

        /// <summary>
        /// Returns an empty list, never null, when the table has no rows. Each account also gets
        /// its payment methods through CompletarDatosCuenta.
        /// </summary>
        public static List<Cuenta> ObtenerCuentas()
        {
            List<Cuenta> cuentas = new List<Cuenta>();

            DataTable dt_cuentas = CuentasDAO.ObtenerCuentas();

            if (dt_cuentas.Rows.Count > 0)
            {
                foreach (DataRow registro in dt_cuentas.Rows)
                {
                    Cuenta cuenta = new Cuenta();
                    CompletarDatosCuenta(registro, cuenta);
                    cuentas.Add(cuenta);
                }
            }

            return cuentas;
        }

        /// <summary>
        /// A non-positive Id is a silent no-op, and the same guard is used by ActualizarSaldo and
        /// ActualizarCBU.
        /// </summary>
        public static void EliminarCuenta(Cuenta cuenta)
        {
            if (cuenta.Id > 0)
            {
                CuentasDAO.EliminarCuenta(cuenta);
            }
        }

        /// <summary>
        /// Id above 0 means update and anything else means insert. Example: a new account with Id 0
        /// is inserted, the DAO returns 15, Id becomes 15, and 15 is returned. The update result is
        /// not used, so on an update the unchanged Id is returned.
        /// </summary>
        public static Int16 GuardarCuenta(Cuenta cuenta)
        {

            if (cuenta.Id > 0)
            {

                Int16 resultado = CuentasDAO.ActualizarCuenta(cuenta);
            }
            else
            {
                cuenta.Id = CuentasDAO.InsertarCuenta(cuenta);
            }

            return cuenta.Id;

        }

        public static void ActualizarSaldo(Cuenta cuenta)
        {
            if (cuenta.Id > 0)
            {
                CuentasDAO.ActualizarSaldo(cuenta);
            }
        }

        public static void ActualizarCBU(Cuenta cuenta)
        {
            if (cuenta.Id > 0)
            {
                CuentasDAO.ActualizarCBU(cuenta);
            }
        }

        /// <summary>
        /// Syncs stored links with cuenta.Medios_pago by comparing Id values. Example: stored {1,2}
        /// and wanted {2,3}: the link of 1 is removed through its Id_relacion, 3 is linked, and 2
        /// is left alone. A null or empty wanted list removes every link.
        /// </summary>
        public static void ReflejarMediosPago(Cuenta cuenta)
        {
            if (cuenta.Medios_pago != null)
            {
                if (cuenta.Medios_pago.Count > 0)
                {
                    // The list held by a fresh Cuenta built from the same Id is used as the
                    // current stored state to compare against.
                    List<MedioPago> medios_pago_previos = new Cuenta(cuenta.Id).Medios_pago;

                    if (medios_pago_previos != null)
                    {
                        if (medios_pago_previos.Count > 0)
                        {
                            foreach (MedioPago medio_pago_previo in medios_pago_previos)
                            {
                                MedioPago existe = cuenta.Medios_pago.FirstOrDefault(p => p.Id == medio_pago_previo.Id);
                                if (existe == null)
                                {
                                    CuentasDAO.DesasociarMedioPago(medio_pago_previo.Id_relacion);
                                }
                            }
                        }
                    }
                    else
                    {
                        // An empty baseline makes every wanted entry count as new, so each one is
                        // linked.
                        medios_pago_previos = new List<MedioPago>();
                    }

                    foreach (MedioPago medio_pago_nuevo in cuenta.Medios_pago)
                    {

                        MedioPago existe = medios_pago_previos.FirstOrDefault(m => m.Id == medio_pago_nuevo.Id);
                        if (existe == null)
                        {
                            CuentasDAO.AsociarMedioPago(cuenta.Id, medio_pago_nuevo);
                        }
                    }
                }
                else
                {
                    DesasociarTodosLosMediosPago(cuenta);
                }
            }
            else
            {
                DesasociarTodosLosMediosPago(cuenta);
            }
        }

        /// <summary>
        /// Null accounts and non-positive Ids are ignored.
        /// </summary>
        public static void DesasociarTodosLosMediosPago(Cuenta cuenta)
        {
            if (cuenta != null)
            {
                if (cuenta.Id > 0)
                {
                    CuentasDAO.DesasociarTodosLosMedioPago(cuenta.Id);
                }
            }

        }

        /// <summary>
        /// estado is only passed on for TipoyEstado, so its default of 0 has no effect when por is
        /// Tipo.
        /// </summary>
        public static List<ComposicionCuenta> ObtenerComposicionesCuenta(Int16 id_cuenta, ObtenerComposicionesCuentaPor por, Int16 tipo, Int16 estado = (Int16)0)
        {
            List<ComposicionCuenta> composiciones_cuenta = new List<ComposicionCuenta>();

            DataTable dt_composiciones = null;

            switch (por)
            {
                case ObtenerComposicionesCuentaPor.Tipo:
                    {
                        dt_composiciones = CuentasDAO.ObtenerComposicionPorTipo(id_cuenta, tipo);

                        break;
                    }
                case ObtenerComposicionesCuentaPor.TipoyEstado:
                    {
                        dt_composiciones = CuentasDAO.ObtenerComposicionPorTipoyEstado(id_cuenta, tipo, estado);

                        break;
                    }
            }

            // If por matches neither case, dt_composiciones is still null when it is read here.
            if (dt_composiciones.Rows.Count > 0)
            {
                foreach (DataRow registro in dt_composiciones.Rows)
                {
                    ComposicionCuenta composicion = new ComposicionCuenta();
                    CompletarDatosComposicion(registro, composicion);
                    composiciones_cuenta.Add(composicion);
                }
            }

            return composiciones_cuenta;
        }

        public enum ObtenerComposicionesCuentaPor
        {
            Tipo,
            TipoyEstado
        }

        /// <summary>
        /// The names on the last line share the value of Id_relacion_pago, so ObtenerCuenta's
        /// Id_relacion_pago case also handles each of them.
        /// </summary>
        public enum ObtenerCuentaPor
        {
            Id,
            Id_relacion_pago,
            // Names the callers use for the same loads.
            IdRelacion = Id_relacion_pago, RelacionConsulta = Id_relacion_pago, MedioPago = Id_relacion_pago, Registro = Id_relacion_pago
        }

        /// <summary>
        /// Instance method, unlike the rest. It returns the DAO's result without checking it.
        /// </summary>
        public int AgregarComposicionCuenta(Int16 id_cuenta, ComposicionCuenta composicion)
        {
            return CuentasDAO.AgregarComposicionCuenta(id_cuenta, composicion);
        }

        /// <summary>
        /// Rewrites every account and payment method from fragments of its lowercased, trimmed
        /// name, then saves each one.
        /// </summary>
        public static void ReconfigurarCuentasDefecto()
        {
            foreach (Cuenta cuenta in CuentasNegocio.ObtenerCuentas())
            {
                // The branches are tested in order and the first match wins. Example: a name
                // containing "caja recaudación" and "central" fails the second test and goes on to
                // the later ones. Names that match no branch keep their loaded Tipo_composicion.
                string nombre = cuenta.Nombre.ToLower().TrimStart().TrimEnd();

                if (nombre.Contains("caja de seguridad"))
                {
                    cuenta.Tipo_composicion = 2;
                }
                else if (nombre.Contains("caja recaudación") && !nombre.Contains("central"))
                {
                    cuenta.Tipo_composicion = 2;
                }
                else if (nombre.Contains("j.p.b. automotores") || nombre.Contains("grupo rivas"))
                {
                    cuenta.Tipo_composicion = 2;
                }
                else if (nombre.Contains("pcia. bs") || nombre.Contains("cuenta desagnetizadora"))
                {
                    cuenta.Tipo_composicion = 3;
                }
                else if (nombre.Contains("afip ferrarelli") || nombre.Contains("grl.motors"))
                {
                    // If neither inner test matches, Tipo_composicion keeps its loaded value, and
                    // no later branch is tried.
                    if (nombre.Contains("midas") || nombre.Contains("general"))
                    {
                        cuenta.Tipo_composicion = 1;                    
                    }
                    else if (nombre.Contains("dey") || nombre.Contains("patentes"))
                    {
                        cuenta.Tipo_composicion = 4;                        
                    }

                }
                else if (nombre.Contains("m.chevrolet") || nombre.Contains("delta"))
                {
                    cuenta.Tipo_composicion = 1;
                } 
                // Every account, matched or not, ends with these two flags and is saved. Loaded
                // accounts usually carry a positive Id, so GuardarCuenta updates them rather than
                // inserting.
                cuenta.Puede_pagar = false;
                cuenta.Puede_cobrar = true;
                short id = GuardarCuenta(cuenta);

            }

            // Same pattern for payment methods. Names that match no branch, or that match an outer
            // branch but not its inner tests (such as a cheque without "terceros" or
            // "ventanilla"), are still saved with their loaded values.
            foreach (MedioPago medio_pago in TablasGeneralesNegocio.ObtenerMediosPago())
            {
                string nombre = medio_pago.Nombre.ToLower().TrimStart().TrimEnd();

                if (nombre.Contains("caja de seguridad") || nombre.Contains("caja seguridad") || nombre.Contains("caja recaudación"))
                {
                    medio_pago.Puede_pagar = true;
                    medio_pago.Puede_cobrar = true;
                    medio_pago.Tipo = MedioPago.TipoMedioPago.Generico;
                    medio_pago.Id_asociado = (short)0;
                }
                else if (nombre.Contains("efectivo"))
                {
                    if (nombre.Contains("publico") || nombre.Contains("público"))
                    {
                        medio_pago.Puede_pagar = true;
                        medio_pago.Puede_cobrar = true;
                        medio_pago.Tipo = MedioPago.TipoMedioPago.Generico;
                        medio_pago.Id_asociado = (short)0;
                    }
                    else
                    {
                        medio_pago.Puede_pagar = false;
                        medio_pago.Puede_cobrar = true;
                        medio_pago.Tipo = MedioPago.TipoMedioPago.Generico;
                        medio_pago.Id_asociado = (short)0;
                    }

                }
                else if (nombre.Contains("cheque"))
                {    
                    if(nombre.Contains("terceros") || nombre.Contains("ventanilla"))
                    {
                        medio_pago.Puede_pagar = true;
                        medio_pago.Puede_cobrar = true;
                        medio_pago.Tipo = MedioPago.TipoMedioPago.Cheque;
                        medio_pago.Id_asociado = (short)0;
                    }
                }
                else if (nombre.Contains("débito") || nombre.Contains("debito"))
                {
                    if (nombre.Contains("automático") || nombre.Contains("automatico"))
                    {
                        medio_pago.Puede_pagar = true;
                        medio_pago.Puede_cobrar = true;
                        medio_pago.Tipo = MedioPago.TipoMedioPago.Generico;
                        medio_pago.Id_asociado = (short)0;
                    }
                }
                else if (nombre.Contains("transferencia"))
                {
                    if (nombre.Contains("virtual"))
                    {
                        medio_pago.Puede_pagar = true;
                        medio_pago.Puede_cobrar = true;
                        medio_pago.Tipo = MedioPago.TipoMedioPago.Generico;
                        medio_pago.Id_asociado = (short)0;
                    }
                    else if (nombre.Contains("interna"))
                    {
                        medio_pago.Puede_pagar = true;
                        medio_pago.Puede_cobrar = true;
                        medio_pago.Tipo = MedioPago.TipoMedioPago.Generico;
                        medio_pago.Id_asociado = (short)0;
                    }
                    else if (nombre.Contains("interbanking"))
                    {
                        medio_pago.Puede_pagar = true;
                        medio_pago.Puede_cobrar = true;
                        medio_pago.Tipo = MedioPago.TipoMedioPago.Generico;
                        
                        // The comparison is an exact, case-sensitive equality on the province
                        // name. If no province matches or its Id is not positive, Id_asociado
                        // keeps its loaded value instead of being reset to 0.
                        var provincia = TablasGeneralesNegocio.ObtenerProvincias().Where(p => p.Nombre == "Interbanking").FirstOrDefault();
                        if (provincia != null && provincia.Id > 0)
                        {
                            medio_pago.Id_asociado = provincia.Id;
                        }                        
                    }
                    else if (nombre.Contains("bancaria") || nombre.Contains("bancarias"))
                    {
                        medio_pago.Puede_pagar = true;
                        medio_pago.Puede_cobrar = true;
                        medio_pago.Tipo = MedioPago.TipoMedioPago.Generico;
                        medio_pago.Id_asociado = (short)0;
                    }
                }

                Int16 id = TablasGeneralesNegocio.GuardarMedioPago(medio_pago);
            }

            // These loads run only after all saves above, so they read the values just written.
            DatosGenerales.CargarCuentas();
            DatosGenerales.CargarMediosPagos();
            DatosGenerales.CargarMediosPagosAsociados();
        }

        /// <summary>
        /// A DBNull column leaves the Cuenta property unchanged, so a reused object keeps its
        /// earlier value for that column. Nombre is stored lowercased.
        /// </summary>
        private static void CompletarDatosCuenta(DataRow registro, Cuenta cuenta)
        {
            if (DBNull.Value != registro["id"])
            {
                cuenta.Id = Convert.ToInt16(registro["id"]);
            }

            if (DBNull.Value != registro["id_emp"])
            {
                cuenta.Id_empresa = Convert.ToInt32(registro["id_emp"]);
            }

            if (DBNull.Value != registro["nom_banco"])
            {
                cuenta.Nombre = registro["nom_banco"].ToString().ToLower();
            }

            if (DBNull.Value != registro["id_moneda"])
            {
                cuenta.Moneda = new Moneda(Convert.ToInt16(registro["id_moneda"]));
            }

            if (DBNull.Value != registro["tipo_composicion"])
            {
                cuenta.Tipo_composicion = Convert.ToInt16(registro["tipo_composicion"]);
            }

            if (DBNull.Value != registro["cbu"])
            {
                cuenta.Cbu = registro["cbu"].ToString();
            }

            if (DBNull.Value != registro["saldo"])
            {
                cuenta.Saldo = Convert.ToDecimal(registro["saldo"]);
            }

            if (DBNull.Value != registro["puede_pagar"])
            {
                cuenta.Puede_pagar = Convert.ToBoolean(registro["puede_pagar"]);
            }

            if (DBNull.Value != registro["puede_cobrar"])
            {
                cuenta.Puede_cobrar = Convert.ToBoolean(registro["puede_cobrar"]);
            }

            // The return value is not needed, since ObtenerMediosPago assigns cuenta.Medios_pago
            // itself.
            List<MedioPago> medios_pago = ObtenerMediosPago(cuenta);
        }

        /// <summary>
        /// Always replaces cuenta.Medios_pago, with an empty list when there are no rows, never
        /// with null. Each MedioPago is built from id_operacion, and the row's own id becomes
        /// Id_relacion, the key that DesasociarMedioPago uses.
        /// </summary>
        public static List<MedioPago> ObtenerMediosPago(Cuenta cuenta)
        {
            List<MedioPago> medios_pago = new List<MedioPago>();

            DataTable dt_medios_pago = CuentasDAO.ObtenerMediosPago(cuenta);

            if (dt_medios_pago.Rows.Count > 0)
            {
                foreach (DataRow registro in dt_medios_pago.Rows)
                {
                    MedioPago medio_pago = new MedioPago(Convert.ToInt16(registro["id_operacion"]));
                    medio_pago.Id_relacion = Convert.ToInt16(registro["id"]);

                    medios_pago.Add(medio_pago);
                }
            }

            cuenta.Medios_pago = medios_pago;

            return medios_pago;
        }

        /// <summary>
        /// Same DBNull rule as CompletarDatosCuenta. Id is read as Int32 and Numero as Int64, wider
        /// than the Int16 account ids.
        /// </summary>
        private static void CompletarDatosComposicion(DataRow registro, ComposicionCuenta composicion)
        {
            if (DBNull.Value != registro["id"])
            {
                composicion.Id = Convert.ToInt32(registro["id"]);
            }

            if (DBNull.Value != registro["tipo_composicion"])
            {
                composicion.Tipo_composicion = Convert.ToInt16(registro["tipo_composicion"]);
            }

            if (DBNull.Value != registro["credito"])
            {
                composicion.Credito = Convert.ToDecimal(registro["credito"]);
            }

            if (DBNull.Value != registro["debito"])
            {
                composicion.Debito = Convert.ToDecimal(registro["debito"]);
            }

            if (DBNull.Value != registro["fecha_emision"])
            {
                composicion.Fecha_emision = Convert.ToDateTime(registro["fecha_emision"]);
            }

            if (DBNull.Value != registro["fecha_pago"])
            {
                composicion.Fecha_pago = Convert.ToDateTime(registro["fecha_pago"]);
            }

            if (DBNull.Value != registro["numero"])
            {
                composicion.Numero = Convert.ToInt64(registro["numero"]);
            }

            if (DBNull.Value != registro["librador"])
            {
                composicion.Librador = registro["librador"].ToString();
            }

            if (DBNull.Value != registro["banco"])
            {
                composicion.Banco = registro["banco"].ToString();
            }

            if (DBNull.Value != registro["estado"])
            {
                composicion.Estado = Convert.ToInt16(registro["estado"]);
            }
        }
    }
}
