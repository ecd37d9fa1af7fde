/*
 * Loads, lists, saves and deletes points of sale and their Impreso rows, which hold a Numero for
 * each document type and letter, by mapping DataTable rows from PuntoVentaDAO onto PuntoVenta and
 * Impreso objects. Each loaded point then takes per-Id overrides from the Configuracion
 * dictionaries: printer, COM port, auto flags, sheet size, logo, test mode and log. It then gets
 * its impresos through ObtenerImpresos, which first runs a duplicate cleanup once per process
 * until that cleanup succeeds. Saving runs the other way: ActualizarPuntoVenta writes the row and
 * impresos, copies shared fields into DatosGenerales.punto_venta_blanco and re-saves it when any
 * differ, then writes the flags back into Configuracion and persists it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DeltaGestion;
using DeltaGestion.Objetos;
using DeltaGestion.DAO;

namespace DeltaGestion.Negocio
{
    /// <summary>
    /// Has only static members. The state it shares across calls is the cleanup flag, plus the
    /// Configuracion dictionaries and DatosGenerales.punto_venta_blanco that it both reads and
    /// writes.
    /// </summary>
    sealed class PuntoVentaNegocio
    {
        public enum ObtenerPuntoVentaPor
        {
            Id,
            Numero,
            TipoEmision,
            Todos,
            SinSucursal,
            // Names the callers use for the same loads.
            ID = Id, NUMERO = Numero, PorNumero = Numero, Sucursal_id_y_Numero = Numero, Jurisdiccion = TipoEmision, Predeterminado = TipoEmision, CodigoBlanco = TipoEmision, RangoSincronizacion = Todos
        }

        #region "METODOS"

        //bool para que se elimine solo una vez, solo se hace cuando hay errores en la BD
        static bool CombinacionesDuplicadasEliminadas = false;

        /// <summary>
        /// Fills the passed object in place and returns that same reference. Columns that are NULL
        /// keep whatever the caller had already set on the object. Id and Numero are the only keys
        /// handled; any other value returns the object without a query.
        /// </summary>
        public static PuntoVenta ObtenerPuntoVenta(PuntoVenta punto_venta, ObtenerPuntoVentaPor por)
        {
            DataTable Tabla = new DataTable();

            switch (por)
            {
                case ObtenerPuntoVentaPor.Id:
                    Tabla = PuntoVentaDAO.ObtenerPuntoVentaPorID(punto_venta.Id);

                    if (Tabla.Rows.Count > 0)
                    {
                        CompletarDatosPuntoVenta(Tabla.Rows[0], punto_venta);
                    }
                    else
                    {
                        // When no row has that Id, Id becomes 1 and no other field is loaded or
                        // changed.
                        punto_venta.Id = 1;
                    }
                    break;
                case ObtenerPuntoVentaPor.Numero:
                    // If several rows share the number, only the first returned row is mapped.
                    Tabla = PuntoVentaDAO.ObtenerPuntoVentaPorNumero(punto_venta.Numero);

                    if (Tabla.Rows.Count > 0)
                    {
                        CompletarDatosPuntoVenta(Tabla.Rows[0], punto_venta);
                    }
                    break;
            }

            return punto_venta;
        }

        /// <summary>
        /// Calls the DAO cleanup until one call succeeds. An exception is swallowed and leaves the
        /// flag false, so the next ObtenerImpresos call tries the cleanup again.
        /// </summary>
        public static void EliminarCombinacionesImpresoDuplicados()
        {
            if (!CombinacionesDuplicadasEliminadas)
            {
                try
                {
                    PuntoVentaDAO.EliminarCombinacionesImpresoDuplicados();
                    CombinacionesDuplicadasEliminadas = true;
                }
                catch
                {
                }
            }
        }

        public static List<PuntoVenta> ObtenerPuntosVentas(Sucursal sucursal, ObtenerPuntoVentaPor por, 
                                                           PuntoVenta.TipoEmision tipo_emision = PuntoVenta.TipoEmision.Todos, bool unicamente_activos = true)
        {
            List<PuntoVenta> Lista = new List<PuntoVenta>();

            DataTable Tabla = new DataTable();

            switch (por)
            {
                case ObtenerPuntoVentaPor.Todos:
                    Tabla = PuntoVentaDAO.ObtenerPuntosVentas(unicamente_activos);
                    break;
                case ObtenerPuntoVentaPor.TipoEmision:
                    Tabla = PuntoVentaDAO.ObtenerPuntoVentaPorTipoEmision((short)tipo_emision, unicamente_activos);
                    break;
                case ObtenerPuntoVentaPor.SinSucursal:
                    Tabla = PuntoVentaDAO.ObtenerPuntosVentasSinSucursal();
                    break;
            }

            // Guards against the DAO returning null; an empty or missing table gives an empty
            // list.
            if (Tabla != null)
            {
                if (Tabla.Rows.Count > 0)
                {
                    foreach (DataRow Registro in Tabla.Rows)
                    {
                        PuntoVenta NewPuntoVenta = new PuntoVenta();

                        CompletarDatosPuntoVenta(Registro, NewPuntoVenta);

                        Lista.Add(NewPuntoVenta);
                    }
                }
            }

            // Sorts by Numero after mapping, so database order doesn't matter: rows numbered 3, 1,
            // 2 come back as 1, 2, 3. OrderBy is stable, so equal numbers keep their row order.
            return Lista.OrderBy(p => p.Numero).ToList();
        }

        /// <summary>
        /// Every active point of sale, ordered by Numero.
        /// </summary>
        public static List<PuntoVenta> Listar()
        {
            return ObtenerPuntosVentas(Configuracion.SucursalActiva, ObtenerPuntoVentaPor.Todos);
        }

        /// <summary>
        /// Creates an active Fiscal point with every other field at its default and returns its new
        /// database id.
        /// </summary>
        public static short AgregarPuntoVentaBlanco()
        {
            PuntoVenta Nuevo_punto_venta = new PuntoVenta()
            {
                Tipo_emision = (short)PuntoVenta.TipoEmision.Fiscal,
                Activo = true
            };

            // InsertarPuntoVenta writes the new id back into Nuevo_punto_venta, which is why the
            // object's Id is returned below.
            short Id = InsertarPuntoVenta(Nuevo_punto_venta);

            return Nuevo_punto_venta.Id;
        }

        public static void EliminarPuntoVenta(PuntoVenta punto_venta)
        {
            // Points with Id 1 or less are never deleted; Id 1 is also the value ObtenerPuntoVenta
            // falls back to when no row matches.
            if (punto_venta.Id > 1)
            {
                // The point row is removed first, then the impresos tied to it.
                PuntoVentaDAO.EliminarPuntoVenta(punto_venta);
                PuntoVentaDAO.EliminarImpresosPuntoVenta(punto_venta);
            }
        }

        /// <summary>
        /// Maps an emission id to an upper-case label. Any id outside the four cases returns
        /// string.Empty. ToUpper uses the current culture, so the accented letter becomes its
        /// accented capital.
        /// </summary>
        public static String ObtenerDescripcionTipoEmisionID(short id_emision, Documento.SexoDocumento sexo_documento = Documento.SexoDocumento.Femenino)
        {
            string Descripcion = string.Empty;

            switch (id_emision)
            {
                case (short)PuntoVenta.TipoEmision.Fiscal:
                    Descripcion = "Fiscal".ToUpper();
                    if (sexo_documento == Documento.SexoDocumento.Masculino)
                    {
                        Descripcion = "Fiscal".ToUpper();
                    }
                    break;
                case (short)PuntoVenta.TipoEmision.Electronica:
                    Descripcion = "Electrónica".ToUpper();
                    break;
                case (short)PuntoVenta.TipoEmision.Fiscal_Electronica:
                    Descripcion = "Fiscal - Electrónica".ToUpper();
                    break;
                case (short)PuntoVenta.TipoEmision.Preimpresa:
                    Descripcion = "Manual".ToUpper();
                    if (sexo_documento == Documento.SexoDocumento.Masculino)
                    {
                        Descripcion = "Manual".ToUpper();
                    }
                    break;
            }
            return Descripcion;
        }

        /// <summary>
        /// Copies each non-NULL column onto the object and leaves NULL columns as they were. It
        /// then applies Configuracion overrides keyed by the Id just loaded, forces values by
        /// emission type, and loads the impresos. The row must carry every column named here, or
        /// the DataRow indexer throws ArgumentException. Integer columns converted with ToInt16
        /// throw OverflowException outside the short range.
        /// </summary>
        private static void CompletarDatosPuntoVenta(DataRow registro, PuntoVenta punto_venta)
        {
            if (DBNull.Value != registro["id_punto_venta"])
            {
                punto_venta.Id = Convert.ToInt16(registro["id_punto_venta"]);
            }

            if (DBNull.Value != registro["numero"])
            {
                punto_venta.Numero = Convert.ToInt16(registro["numero"]);
            }

            if (DBNull.Value != registro["tipo_emision"])
            {
                punto_venta.Tipo_emision = Convert.ToInt16(registro["tipo_emision"]);
            }

            if (DBNull.Value != registro["id_impresora_fiscal"])
            {
                punto_venta.Id_impresora_fiscal = Convert.ToInt16(registro["id_impresora_fiscal"]);
            }

            if (DBNull.Value != registro["ultima_zeta"])
            {
                punto_venta.Ultima_zeta = Convert.ToDateTime(registro["ultima_zeta"]);
            }

            if (DBNull.Value != registro["clave_electronica"])
            {
                punto_venta.Clave_electronica = Convert.ToString(registro["clave_electronica"]);
            }

            if (DBNull.Value != registro["id_modelo_electronica"])
            {
                punto_venta.Id_modelo_electronica = Convert.ToInt16(registro["id_modelo_electronica"]);
            }

            if (DBNull.Value != registro["host_ip"])
            {
                punto_venta.Host_ip = Convert.ToString(registro["host_ip"]);
            }

            if (DBNull.Value != registro["host_puerto"])
            {
                punto_venta.Host_puerto = Convert.ToInt32(registro["host_puerto"]);
            }

            if (DBNull.Value != registro["modelo_impresora"])
            {
                punto_venta.Modelo_impresora = Convert.ToInt32(registro["modelo_impresora"]);
            }

            if (DBNull.Value != registro["imprimir_duplicado"])
            {
                punto_venta.Imprimir_duplicado = Convert.ToBoolean(registro["imprimir_duplicado"]);
            }

            if (DBNull.Value != registro["copias_extras"])
            {
                punto_venta.Copias_extras = Convert.ToInt16(registro["copias_extras"]);
            }

            // A copy count of 0 becomes 1, whether the 0 was stored or left on the object by a
            // NULL column. A stored negative value stays as it is.
            if (punto_venta.Copias_extras == 0)
            {
                punto_venta.Copias_extras = 1;
            }

            if (DBNull.Value != registro["fantasia_doble_ancho"])
            {
                punto_venta.Fantasia_doble_ancho = Convert.ToBoolean(registro["fantasia_doble_ancho"]);
            }

            if (DBNull.Value != registro["forzar_cierre_z"])
            {
                punto_venta.Forzar_cierre_z = Convert.ToBoolean(registro["forzar_cierre_z"]);
            }

            if (DBNull.Value != registro["imprime_unidad"])
            {
                punto_venta.Imprime_unidad = Convert.ToBoolean(registro["imprime_unidad"]);
            }

            if (DBNull.Value != registro["normaliza_items"])
            {
                punto_venta.Normaliza_items = Convert.ToBoolean(registro["normaliza_items"]);
            }

            if (DBNull.Value != registro["oculta_descuento_item"])
            {
                punto_venta.Oculta_descuento_item = Convert.ToBoolean(registro["oculta_descuento_item"]);
            }

            if (DBNull.Value != registro["oculta_iva_item"])
            {
                punto_venta.Oculta_iva_item = Convert.ToBoolean(registro["oculta_iva_item"]);
            }

            if (DBNull.Value != registro["nombre_fantasia"])
            {
                punto_venta.Nombre_fantasia = Convert.ToString(registro["nombre_fantasia"]);
            }

            if (DBNull.Value != registro["linea_domicilio"])
            {
                punto_venta.Linea_domicilio = Convert.ToString(registro["linea_domicilio"]);
            }

            if (DBNull.Value != registro["linea_encabezado1"])
            {
                punto_venta.Linea_encabezado1 = Convert.ToString(registro["linea_encabezado1"]);
            }

            if (DBNull.Value != registro["linea_encabezado2"])
            {
                punto_venta.Linea_encabezado2 = Convert.ToString(registro["linea_encabezado2"]);
            }

            if (DBNull.Value != registro["linea_saldo_pendiente"])
            {
                punto_venta.Linea_saldo_pendiente = Convert.ToString(registro["linea_saldo_pendiente"]);
            }

            if (DBNull.Value != registro["linea_cola1"])
            {
                punto_venta.Linea_cola1 = Convert.ToString(registro["linea_cola1"]);
            }

            if (DBNull.Value != registro["linea_cola2"])
            {
                punto_venta.Linea_cola2 = Convert.ToString(registro["linea_cola2"]);
            }

            if (DBNull.Value != registro["qr_url"])
            {
                punto_venta.Qr_url = Convert.ToString(registro["qr_url"]);
            }

            if (DBNull.Value != registro["logo"])
            {
                punto_venta.Logo = (byte[])registro["logo"];
            }

            if (DBNull.Value != registro["activo"])
            {
                // Convert.ToSByte then ToBoolean maps 0 to false and any other value to true;
                // values outside -128..127 throw OverflowException. A NULL activo counts as
                // active.
                punto_venta.Activo = Convert.ToBoolean(Convert.ToSByte(registro["activo"]));
            }
            else
            {
                punto_venta.Activo = true;
            }

            if (DBNull.Value != registro["ultimo_informe_semanal"])
            {
                punto_venta.Ultimo_informe_semanal = Convert.ToDateTime(registro["ultimo_informe_semanal"]);
            }

            if (DBNull.Value != registro["email_modo_prueba"])
            {
                punto_venta.Email_modo_prueba = Convert.ToString(registro["email_modo_prueba"]);
            }

            if (DBNull.Value != registro["hubo_cambios"])
            {
                punto_venta.Hubo_cambios = Convert.ToBoolean(registro["hubo_cambios"]);
            }

            if (DBNull.Value != registro["usa_certificado_propio"])
            {
                punto_venta.Usa_certificado_propio = Convert.ToBoolean(registro["usa_certificado_propio"]);
            }

            if (DBNull.Value != registro["certificado_afip_crt"])
            {
                punto_venta.Certificado_afip_crt = (byte[])registro["certificado_afip_crt"];
            }

            if (DBNull.Value != registro["certificado_afip_key"])
            {
                punto_venta.Certificado_afip_key = (byte[])registro["certificado_afip_key"];
            }

            if (DBNull.Value != registro["certificado_afip_p12"])
            {
                punto_venta.Certificado_afip_p12 = (byte[])registro["certificado_afip_p12"];
            }

            // These overrides run after Id is set from the row, so they use the database Id. When
            // id_punto_venta is NULL they use whatever Id the object already held.
            if (Configuracion.PuntosVenta_Impresoras.ContainsKey(punto_venta.Id))
            {
                punto_venta.Impresora_local = Configuracion.PuntosVenta_Impresoras[punto_venta.Id];
            }

            // The COM port from Configuracion is used only when the row gave no port above 0. For
            // example, host_puerto NULL or 0 with PuertosCOM[Id] = 3 ends as 3, while a stored 5
            // stays 5.
            if (punto_venta.Host_puerto < 1)
            {
                if (Configuracion.PuntosVenta_PuertosCOM.ContainsKey(punto_venta.Id))
                {
                    punto_venta.Host_puerto = Configuracion.PuntosVenta_PuertosCOM[punto_venta.Id];
                }
            }

            // Each of these entries is read as a tri-state: 1 gives true, -1 keeps the false just
            // set, and any other value such as 0 gives false. A missing key also gives false.
            // EmailAut, AutInmediata, ModoPrueba and GrabaLog below use the same reading.
            punto_venta.ImprimirAut = false;
            if (Configuracion.PuntosVenta_ImpresionAut.ContainsKey(punto_venta.Id))
            {
                if (Configuracion.PuntosVenta_ImpresionAut[punto_venta.Id] != -1)
                {
                    punto_venta.ImprimirAut = Configuracion.PuntosVenta_ImpresionAut[punto_venta.Id] == 1;
                }
            }

            punto_venta.EmailAut = false;
            if (Configuracion.PuntosVenta_EmailAut.ContainsKey(punto_venta.Id))
            {
                if (Configuracion.PuntosVenta_EmailAut[punto_venta.Id] != -1)
                {
                    punto_venta.EmailAut = Configuracion.PuntosVenta_EmailAut[punto_venta.Id] == 1;
                }
            }

            punto_venta.AutInmediata = false;
            if (Configuracion.PuntosVenta_AutInmediata.ContainsKey(punto_venta.Id))
            {
                if (Configuracion.PuntosVenta_AutInmediata[punto_venta.Id] != -1)
                {
                    punto_venta.AutInmediata = Configuracion.PuntosVenta_AutInmediata[punto_venta.Id] == 1;
                }
            }

            //EL TAMAÑO DE LA HOJA ES POR DEFECTO
            if (Configuracion.PuntosVenta_TamanoHoja.ContainsKey(punto_venta.Id))
            {
                // Only positive sizes replace TamanoImpresion. A value of 0 or less, or no entry,
                // keeps the value the object already had.
                if (Configuracion.PuntosVenta_TamanoHoja[punto_venta.Id] > 0)
                {
                    punto_venta.TamanoImpresion = (PuntoVenta.TamanosImpresionElectronica)Configuracion.PuntosVenta_TamanoHoja[punto_venta.Id];
                }
            }

            // Defaults to true, and only an explicit 0 turns the logo off. This is why
            // ActualizarPuntoVenta writes 0 for false instead of removing the key.
            punto_venta.Imprime_logo = true;
            if (Configuracion.PuntosVenta_ImprimeLogo.ContainsKey(punto_venta.Id))
            {
                if (Configuracion.PuntosVenta_ImprimeLogo[punto_venta.Id] == 0)
                {
                    punto_venta.Imprime_logo = false;
                }
            }

            punto_venta.Modo_prueba = false;
            if (Configuracion.PuntosVenta_ModoPrueba.ContainsKey(punto_venta.Id))
            {
                if (Configuracion.PuntosVenta_ModoPrueba[punto_venta.Id] != -1)
                {
                    punto_venta.Modo_prueba = Configuracion.PuntosVenta_ModoPrueba[punto_venta.Id] == 1;
                }
            }

            punto_venta.GrabaLog = false;
            if (Configuracion.PuntosVenta_GrabaLog.ContainsKey(punto_venta.Id))
            {
                if (Configuracion.PuntosVenta_GrabaLog[punto_venta.Id] != -1)
                {
                    punto_venta.GrabaLog = Configuracion.PuntosVenta_GrabaLog[punto_venta.Id] == 1;
                }
            }

            // Runs after the config reads, so it wins over them. An Electronica point always loads
            // with Modo_prueba true, and a Fiscal_Electronica point always loads with AutInmediata
            // true, whatever Configuracion holds.
            switch (punto_venta.Tipo_emision)
            {
                case (short)PuntoVenta.TipoEmision.Electronica:
                    punto_venta.Modo_prueba = true;

                    break;
                case (short)PuntoVenta.TipoEmision.Fiscal_Electronica:
                    punto_venta.AutInmediata = true;

                    break;
            }

            // Issues one more query per point, so ObtenerPuntosVentas runs an impresos query for
            // every row it maps.
            punto_venta.Impresos = ObtenerImpresos(punto_venta);
        }

        /// <summary>
        /// Only electronic points accept it, and only with a comandera (80 or 58 mm) print size.
        /// </summary>
        public static bool AceptaComandera(PuntoVenta pventa_seleccionado)
        {
            var Acepta = false;

            // Tipo_emision is a short compared against the enum cast to int. Every other emission
            // type returns false without checking the print size.
            if (pventa_seleccionado.Tipo_emision == (int)PuntoVenta.TipoEmision.Electronica)
            {
                if(pventa_seleccionado.TamanoImpresion == PuntoVenta.TamanosImpresionElectronica.Comandera80 ||
                  pventa_seleccionado.TamanoImpresion == PuntoVenta.TamanosImpresionElectronica.Comandera58)
                {
                    Acepta = true;
                }
            }

            return Acepta;
        }

        /// <summary>
        /// Runs the duplicate cleanup before reading, so the rows read come after any cleanup that
        /// succeeded. Returns a new, empty list when the point has no impreso rows.
        /// </summary>
        public static List<Impreso> ObtenerImpresos(PuntoVenta punto_venta)
        {
            List<Impreso> Impresos = new List<Impreso>();

            EliminarCombinacionesImpresoDuplicados();

            DataTable Tabla = new DataTable();

            Tabla = PuntoVentaDAO.ObtenerImpresosPorPuntoVenta(punto_venta);

            if (Tabla.Rows.Count > 0)
            {
                foreach (DataRow Registro in Tabla.Rows)
                {
                    Impreso Impreso = new Impreso();

                    CompletarDatosImpreso(Registro, Impreso);

                    Impresos.Add(Impreso);
                }
            }

            return Impresos;
        }

        /// <summary>
        /// Follows the same NULL rule as CompletarDatosPuntoVenta. Numero is read as Int32, while
        /// the ids and Tipodocum are Int16 and throw OverflowException outside the short range.
        /// </summary>
        private static void CompletarDatosImpreso(DataRow registro, Impreso impreso)
        {
            if (DBNull.Value != registro["id"])
            {
                impreso.Id = Convert.ToInt16(registro["id"]);
            }

            if (DBNull.Value != registro["id_punto_venta"])
            {
                impreso.Id_punto_venta = Convert.ToInt16(registro["id_punto_venta"]);
            }

            if (DBNull.Value != registro["tipodocum"])
            {
                impreso.Tipodocum = Convert.ToInt16(registro["tipodocum"]);
            }

            if (DBNull.Value != registro["letra"])
            {
                impreso.Letra = Convert.ToString(registro["letra"]);
            }

            if (DBNull.Value != registro["numero"])
            {
                impreso.Numero = Convert.ToInt32(registro["numero"]);
            }
        }

        /// <summary>
        /// Does nothing for Id 0 or less, so an unsaved point must go through InsertarPuntoVenta
        /// first. Otherwise it writes the row, then each impreso, then syncs
        /// DatosGenerales.punto_venta_blanco and the Configuracion dictionaries, and finally
        /// persists Configuracion.
        /// </summary>
        public static void ActualizarPuntoVenta(PuntoVenta punto_venta, bool cambio_configuracion = false)
        {
            if (punto_venta.Id > 0)
            {
                PuntoVentaDAO.ActualizarPuntoVenta(punto_venta);

                if (punto_venta.Impresos != null)
                {
                    if (punto_venta.Impresos.Count > 0)
                    {
                        foreach (Impreso I in punto_venta.Impresos)
                        {
                            // Impresos with Id above 0 are updated. New ones with Id 0 or less are
                            // inserted and take the returned id, so saving the same list again
                            // updates them instead of inserting a second copy.
                            if (I.Id > 0)
                            {
                                PuntoVentaDAO.ActualizarImpreso(I);
                            }
                            else
                            {
                                I.Id = PuntoVentaDAO.InsertarImpreso(I);
                            }
                        }
                    }
                }

                // COMPARACION PARA SABER SI SE ACTUALIZA LA CONFIGURACION GLOBAL
                if (punto_venta.Tipo_emision != (short)PuntoVenta.TipoEmision.SinEspecificar)
                {
                    //SE LO USA PARA SABER SI SE GRABA XML
                    bool Actualiza_global = false;

                    // Each shared field that differs is copied into
                    // DatosGenerales.punto_venta_blanco and marks it for saving. String fields
                    // compare by value, so null and "" count as different.
                    if (punto_venta.Clave_electronica != DatosGenerales.punto_venta_blanco.Clave_electronica)
                    {
                        DatosGenerales.punto_venta_blanco.Clave_electronica = punto_venta.Clave_electronica;
                        Actualiza_global = true;
                    }

                    if (punto_venta.Modo_prueba != DatosGenerales.punto_venta_blanco.Modo_prueba)
                    {
                        DatosGenerales.punto_venta_blanco.Modo_prueba = punto_venta.Modo_prueba;
                        Actualiza_global = true;
                    }

                    if (punto_venta.Nombre_fantasia != DatosGenerales.punto_venta_blanco.Nombre_fantasia)
                    {
                        DatosGenerales.punto_venta_blanco.Nombre_fantasia = punto_venta.Nombre_fantasia;
                        Actualiza_global = true;
                    }

                    if (punto_venta.Linea_domicilio != DatosGenerales.punto_venta_blanco.Linea_domicilio)
                    {
                        DatosGenerales.punto_venta_blanco.Linea_domicilio = punto_venta.Linea_domicilio;
                        Actualiza_global = true;
                    }

                    if (punto_venta.Linea_encabezado1 != DatosGenerales.punto_venta_blanco.Linea_encabezado1)
                    {
                        DatosGenerales.punto_venta_blanco.Linea_encabezado1 = punto_venta.Linea_encabezado1;
                        Actualiza_global = true;
                    }

                    if (punto_venta.Linea_cola1 != DatosGenerales.punto_venta_blanco.Linea_cola1)
                    {
                        DatosGenerales.punto_venta_blanco.Linea_cola1 = punto_venta.Linea_cola1;
                        Actualiza_global = true;
                    }

                    if (punto_venta.Linea_cola2 != DatosGenerales.punto_venta_blanco.Linea_cola2)
                    {
                        DatosGenerales.punto_venta_blanco.Linea_cola2 = punto_venta.Linea_cola2;
                        Actualiza_global = true;
                    }

                    // A null logo here clears the shared logo when the shared one is set.
                    if (punto_venta.Logo == null)
                    {
                        if (DatosGenerales.punto_venta_blanco.Logo != null)
                        {
                            DatosGenerales.punto_venta_blanco.Logo = null;
                            Actualiza_global = true;
                        }
                    }

                    // SequenceEqual compares byte contents, so an equal logo held in another array
                    // is no change. On a change, the shared point takes this same array reference.
                    // For example, a shared logo of null and a point with bytes leads to a copy
                    // and a save.
                    if ((punto_venta.Logo != null && DatosGenerales.punto_venta_blanco.Logo == null) || 
                        (punto_venta.Logo != null && !punto_venta.Logo.SequenceEqual(DatosGenerales.punto_venta_blanco.Logo)))
                    {
                        DatosGenerales.punto_venta_blanco.Logo = punto_venta.Logo;
                        Actualiza_global = true;
                    }

                    // Print-layout, copy and auto-print fields sync into the shared point only
                    // from Electronica points.
                    if (punto_venta.Tipo_emision == (int)PuntoVenta.TipoEmision.Electronica)
                    {
                        if (punto_venta.Normaliza_items != DatosGenerales.punto_venta_blanco.Normaliza_items)
                        {
                            DatosGenerales.punto_venta_blanco.Normaliza_items = punto_venta.Normaliza_items;
                            Actualiza_global = true;
                        }

                        if (punto_venta.Imprime_unidad != DatosGenerales.punto_venta_blanco.Imprime_unidad)
                        {
                            DatosGenerales.punto_venta_blanco.Imprime_unidad = punto_venta.Imprime_unidad;
                            Actualiza_global = true;
                        }

                        if (punto_venta.Oculta_descuento_item != DatosGenerales.punto_venta_blanco.Oculta_descuento_item)
                        {
                            DatosGenerales.punto_venta_blanco.Oculta_descuento_item = punto_venta.Oculta_descuento_item;
                            Actualiza_global = true;
                        }

                        if (punto_venta.Imprimir_duplicado != DatosGenerales.punto_venta_blanco.Imprimir_duplicado)
                        {
                            DatosGenerales.punto_venta_blanco.Imprimir_duplicado = punto_venta.Imprimir_duplicado;
                            Actualiza_global = true;
                        }

                        if (punto_venta.Copias_extras != DatosGenerales.punto_venta_blanco.Copias_extras)
                        {
                            DatosGenerales.punto_venta_blanco.Copias_extras = punto_venta.Copias_extras;
                            Actualiza_global = true;
                        }

                        if (punto_venta.Oculta_iva_item != DatosGenerales.punto_venta_blanco.Oculta_iva_item)
                        {
                            DatosGenerales.punto_venta_blanco.Oculta_iva_item = punto_venta.Oculta_iva_item;
                            Actualiza_global = true;
                        }

                        if (DatosGenerales.punto_venta_blanco.TamanoImpresion != punto_venta.TamanoImpresion)
                        {
                            DatosGenerales.punto_venta_blanco.TamanoImpresion = punto_venta.TamanoImpresion;
                            Actualiza_global = true;
                        }

                        if (punto_venta.ImprimirAut != DatosGenerales.punto_venta_blanco.ImprimirAut)
                        {
                            DatosGenerales.punto_venta_blanco.ImprimirAut = punto_venta.ImprimirAut;
                            Actualiza_global = true;
                        }

                        if (punto_venta.Impresora_local != DatosGenerales.punto_venta_blanco.Impresora_local)
                        {
                            DatosGenerales.punto_venta_blanco.Impresora_local = punto_venta.Impresora_local;
                            Actualiza_global = true;
                        }
                    }

                    // Saves the shared point with cambio_configuracion true. Its fields now equal
                    // what was just copied, and when it is compared with itself nothing differs,
                    // so the nested call doesn't recurse again. The nested call also writes and
                    // persists Configuracion entries under the shared point's Id before this call
                    // writes its own.
                    if (Actualiza_global)
                    {
                        ActualizarPuntoVenta(DatosGenerales.punto_venta_blanco, true);
                    }
                }

                // A null or empty printer removes the entry, so a later load leaves
                // Impresora_local as it was on the object.
                if (!string.IsNullOrEmpty(punto_venta.Impresora_local))
                {
                    if (Configuracion.PuntosVenta_Impresoras.ContainsKey(punto_venta.Id))
                    {
                        Configuracion.PuntosVenta_Impresoras[punto_venta.Id] = punto_venta.Impresora_local;
                    }
                    else
                    {
                        Configuracion.PuntosVenta_Impresoras.Add(punto_venta.Id, punto_venta.Impresora_local);
                    }
                }
                else
                {
                    if (Configuracion.PuntosVenta_Impresoras.ContainsKey(punto_venta.Id))
                    {
                        Configuracion.PuntosVenta_Impresoras.Remove(punto_venta.Id);
                    }
                }

                // A true flag is stored as 1 and a false one is removed, which the loader reads
                // back as false. EmailAut, AutInmediata, ModoPrueba and GrabaLog follow the same
                // pattern.
                if (punto_venta.ImprimirAut)
                {
                    if (Configuracion.PuntosVenta_ImpresionAut.ContainsKey(punto_venta.Id))
                    {
                        Configuracion.PuntosVenta_ImpresionAut[punto_venta.Id] = 1;
                    }
                    else
                    {
                        Configuracion.PuntosVenta_ImpresionAut.Add(punto_venta.Id, 1);
                    }
                }
                else
                {
                    if (Configuracion.PuntosVenta_ImpresionAut.ContainsKey(punto_venta.Id))
                    {
                        Configuracion.PuntosVenta_ImpresionAut.Remove(punto_venta.Id);
                    }
                }

                if (punto_venta.EmailAut)
                {
                    if (Configuracion.PuntosVenta_EmailAut.ContainsKey(punto_venta.Id))
                    {
                        Configuracion.PuntosVenta_EmailAut[punto_venta.Id] = 1;
                    }
                    else
                    {
                        Configuracion.PuntosVenta_EmailAut.Add(punto_venta.Id, 1);
                    }
                }
                else
                {
                    if (Configuracion.PuntosVenta_EmailAut.ContainsKey(punto_venta.Id))
                    {
                        Configuracion.PuntosVenta_EmailAut.Remove(punto_venta.Id);
                    }
                }

                // The size is always stored, even 0, which the loader then ignores because it only
                // accepts values above 0.
                if (Configuracion.PuntosVenta_TamanoHoja.ContainsKey(punto_venta.Id))
                {
                    Configuracion.PuntosVenta_TamanoHoja[punto_venta.Id] = (short)punto_venta.TamanoImpresion;
                }
                else
                {
                    Configuracion.PuntosVenta_TamanoHoja.Add(punto_venta.Id, (short)punto_venta.TamanoImpresion);
                }

                // Unlike the other flags, false is written as 0 here, because a missing key loads
                // as true.
                if (punto_venta.Imprime_logo)
                {
                    if (Configuracion.PuntosVenta_ImprimeLogo.ContainsKey(punto_venta.Id))
                    {
                        Configuracion.PuntosVenta_ImprimeLogo[punto_venta.Id] = 1;
                    }
                    else
                    {
                        Configuracion.PuntosVenta_ImprimeLogo.Add(punto_venta.Id, 1);
                    }
                }
                else
                {
                    if (Configuracion.PuntosVenta_ImprimeLogo.ContainsKey(punto_venta.Id))
                    {
                        Configuracion.PuntosVenta_ImprimeLogo[punto_venta.Id] = 0;
                    }
                    else
                    {
                        Configuracion.PuntosVenta_ImprimeLogo.Add(punto_venta.Id, 0);
                    }
                }

                if (punto_venta.AutInmediata)
                {
                    if (Configuracion.PuntosVenta_AutInmediata.ContainsKey(punto_venta.Id))
                    {
                        Configuracion.PuntosVenta_AutInmediata[punto_venta.Id] = 1;
                    }
                    else
                    {
                        Configuracion.PuntosVenta_AutInmediata.Add(punto_venta.Id, 1);
                    }
                }
                else
                {
                    if (Configuracion.PuntosVenta_AutInmediata.ContainsKey(punto_venta.Id))
                    {
                        Configuracion.PuntosVenta_AutInmediata.Remove(punto_venta.Id);
                    }
                }

                if (punto_venta.Modo_prueba)
                {
                    if (Configuracion.PuntosVenta_ModoPrueba.ContainsKey(punto_venta.Id))
                    {
                        Configuracion.PuntosVenta_ModoPrueba[punto_venta.Id] = 1;
                    }
                    else
                    {
                        Configuracion.PuntosVenta_ModoPrueba.Add(punto_venta.Id, 1);
                    }
                }
                else
                {
                    if (Configuracion.PuntosVenta_ModoPrueba.ContainsKey(punto_venta.Id))
                    {
                        Configuracion.PuntosVenta_ModoPrueba.Remove(punto_venta.Id);
                    }
                }

                if (punto_venta.GrabaLog)
                {
                    if (Configuracion.PuntosVenta_GrabaLog.ContainsKey(punto_venta.Id))
                    {
                        Configuracion.PuntosVenta_GrabaLog[punto_venta.Id] = 1;
                    }
                    else
                    {
                        Configuracion.PuntosVenta_GrabaLog.Add(punto_venta.Id, 1);
                    }
                }
                else
                {
                    if (Configuracion.PuntosVenta_GrabaLog.ContainsKey(punto_venta.Id))
                    {
                        Configuracion.PuntosVenta_GrabaLog.Remove(punto_venta.Id);
                    }
                }

                // Persists every dictionary in one call, after all entries for this point are set.
                Configuracion.GuardarConfiguracion(DatosGenerales.id_equipo, DatosGenerales.dele_lib_path);

                // The nested save of the shared point passes true. An Electronica point then gets
                // Hubo_cambios set and stored on its own.
                if (cambio_configuracion)
                {
                    if (punto_venta.Tipo_emision == (int)PuntoVenta.TipoEmision.Electronica)
                    {
                        punto_venta.Hubo_cambios = true;
                        ActualizarHuboCambios(punto_venta);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the id returned by the DAO on the object and returns that same value.
        /// </summary>
        public static short InsertarPuntoVenta(PuntoVenta punto_venta)
        {
            punto_venta.Id = PuntoVentaDAO.InsertarPuntoVenta(punto_venta);

            return punto_venta.Id;
        }

        /// <summary>
        /// Sets the Numero for one document type and letter, adding an Impreso when none matches.
        /// It then saves the whole point, its impresos and Configuracion through
        /// ActualizarPuntoVenta.
        /// </summary>
        public static void ActualizarNdeImpreso(PuntoVenta punto_venta, Documento.TipoDocum tipo_documento, String letra, int numero)
        {
            Impreso Impreso;

            try
            {
                // First throws when nothing matches, and the catch turns that into null so a new
                // entry is added. Letra is compared case-sensitively: "a" won't match an impreso
                // with "A".
                Impreso = punto_venta.Impresos.First(i => i.Tipodocum == (short)tipo_documento && i.Letra == letra);
            }
            catch
            {
                Impreso = null;
            }
           

            if (Impreso != null)
            {
                Impreso.Numero = numero;
            }
            else
            {
                // The new entry has Id 0, so the save below inserts it and writes back its id.
                // With a point Id of 0 or less, the change stays in memory only.
                punto_venta.Impresos.Add(new Impreso()
                {
                    Id_punto_venta = punto_venta.Id,
                    Tipodocum = (short)tipo_documento,
                    Letra = letra,
                    Numero = numero
                });
            }

            //CARGA EL IMPRESO A LA LISTA

            ActualizarPuntoVenta(punto_venta);
        }

        /// <summary>
        /// Skipped for Id 0 or less. Unlike ActualizarPuntoVenta, it touches no impresos or
        /// Configuracion.
        /// </summary>
        public static void ActualizarUltimoInformeSemanal(PuntoVenta punto_venta)
        {
            if (punto_venta.Id > 0)
            {
                PuntoVentaDAO.ActualizarUltimoInformeSemanal(punto_venta);
            }
        }

        /// <summary>
        /// Skipped for Id 0 or less. ActualizarPuntoVenta calls it right after setting Hubo_cambios
        /// to true.
        /// </summary>
        public static void ActualizarHuboCambios(PuntoVenta punto_venta)
        {
            if (punto_venta.Id > 0)
            {
                PuntoVentaDAO.ActualizarHuboCambios(punto_venta);
            }
        }

        /// <summary>
        /// Passes id_sucursal for the point to PuntoVentaDAO.ActualizarIDSucursal and doesn't read
        /// Hubo_cambios. Id 0 or less is skipped.
        /// </summary>
        public static void ActualizarHuboCambios(PuntoVenta punto_venta, int id_sucursal)
        {
            if(punto_venta.Id > 0)
            {
                PuntoVentaDAO.ActualizarIDSucursal(punto_venta, id_sucursal);
            }
        }

        #endregion

    }
}
