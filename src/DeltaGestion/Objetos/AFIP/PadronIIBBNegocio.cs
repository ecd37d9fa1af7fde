using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using DeltaGestion.DAO;
using DeltaGestion.Negocio;
namespace DeltaGestion.Objetos.AFIP {
    internal sealed class PadronIIBBNegocio {
        #region Delegados
        /// <summary>
        /// Signatura del delegado de línea de estado en el proceso
        /// </summary>
        /// <param name="estado">cadena de estado actual</param>
        public delegate void DelegadoNuevoEstado(string estado);

        /// <summary>
        /// Signatura del delegado de tarea finalizada
        /// </summary>
        /// <param name="sender">Origen de la finalización</param>
        public delegate void DelegadoTareaFinalizada(object sender);
        #endregion

        #region Métodos Públicos
        /// <summary>
        /// Retorna la cantidad de registros que contiene el padron de acuerdo al archivo de parámetro.
        /// </summary>
        /// <param name="ruta_archivo">Archivo del padrón de la Provincia correspondienteen AFIP a procesar.</param>
        /// <returns>Retorna la cantidad de registros que contiene el padron de acuerdo al archivo de parámetro.</returns>
        public static int ObtenerCantidadRegistrosPadronDesdeArchivo(string ruta_archivo) {
            // This counts every line in the file, including blank or malformed ones, so it can be
            // higher than the number of records actually loaded.
            return File.ReadLines(ruta_archivo).Count();
        }

        /// <summary>
        /// Retorna el primer registro cargado del padron correspondiente al archivo de parámetro.
        /// </summary>
        /// <param name="ruta_archivo">Archivo del padrón de la Provincia correspondienteen AFIP a procesar.</param>
        /// <returns> Retorna el primer registro cargado del padron correspondiente al archivo de parámetro.</returns>
        public static RegistroPadron ObtenerPrimerRegistroPadronDesdeArchivo(string ruta_archivo) {
            RegistroPadron registro_padron = new RegistroPadron();
            string[] datos;
            // Only the header fields (type, publication date, validity from and to) are parsed.
            // This assumes every line in the file shares the same dates, and it throws on an empty
            // file.
            string texto = File.ReadLines(ruta_archivo).First();
            char[] delimitador = new char[1];
            delimitador[0] = ';';

            datos = texto.Split(delimitador);
            registro_padron.Tipo_padron = datos[0];
            registro_padron.Fecha_publicacion = Convert.ToDateTime(datos[1], CultureInfo.InvariantCulture);
            registro_padron.Vigencia_desde = Convert.ToDateTime(datos[2], CultureInfo.InvariantCulture);
            registro_padron.Vigencia_hasta = Convert.ToDateTime(datos[3], CultureInfo.InvariantCulture);
            return registro_padron;
        }

        /// <summary>
        /// Carga todos los registros del archivo correspondiente a los padrones en AFIP, y devuelve la cantidad de 
        /// registros cargados.
        /// </summary>
        /// <param name="ruta_archivo">Archivo del padrón de la Provincia correspondienteen AFIP a procesar.</param>
        /// <param name="provincia_padron">Provincia a la que corresponde el padrón.</param>
        /// <returns>Devuelve la cantidad de registros cargados.</returns>
        public static int ObtenerPadronIIBBDesdeArchivo(string ruta_archivo, Provincia provincia_padron) {
            int cantidadRegistrosInsertados = 0;

            // The province must exist and have a positive Id, because every imported record is
            // stamped with that Id.
            if (provincia_padron == null || provincia_padron.Id < 1) {
                throw new ExcepcionPadronIIBBInvalido("No hay provincia relacionada al padrón provisto!!");
            }

            // A CABA register is never loaded. The method skips straight to the completion event
            // and returns 0.
            if (provincia_padron.Nombre != "CABA") {
                // This goes through EmitirEstado, which checks for a subscriber first.
                EmitirEstado("Comenzando verificación de archivo de padrón");
                List<string> registros_padron = new List<string>();
                try {
                    // The whole file is read into memory so the total line count is known before
                    // progress is reported. Any read error is turned into
                    // ExcepcionPadronIIBBInvalido.
                    registros_padron = File.ReadAllLines(ruta_archivo).ToList();
                } catch {
                    throw new ExcepcionPadronIIBBInvalido("El archivo de provincia es incorrecto");
                }

                // Background service threads are stopped before the bulk load and restarted
                // afterwards. A failure to stop them is ignored, so the import still runs. The
                // result of the stop call is not checked.
                try {
                    EmitirEstado("Detenido Monitores Servidor");
                    Configuracion.GrabarLogSistema("Detenido Monitores Servidor", true);
                    bool detenidos = ThreadsConcurrentesNegocio.DetenerThreads(true, true, "threads_servicio");
                } catch {
                }
                int registro_actual = 0;
                int cantidad_registros = registros_padron.Count();
                List<RegistroPadron> listado_registros = new List<RegistroPadron>();
                // Any line that fails to parse is dropped by the empty catch and is not counted in
                // the returned total. A failure inside a batch insert is swallowed the same way,
                // so those 1000 records are lost and the loop goes on.
                foreach (string linea in registros_padron) {
                    registro_actual += 1;
                    try {

                        // Integer division happens before the decimal conversion, so the
                        // percentage is always a whole number and the rounding has no effect. For
                        // example, 1 of 3 lines gives 100 / 3 = 33, shown as 33%. The product
                        // registro_actual * 100 overflows int once the line count passes about 21
                        // million.
                        var porciento = Math.Round(Convert.ToDecimal(registro_actual * 100 / cantidad_registros), 2);

                        EmitirEstado("Total de registros a procesar en padrón " + registro_actual + "/" + cantidad_registros + ". Porcentaje: " + porciento + "%");

                        RegistroPadron registro_padron = new RegistroPadron();
                        string[] datos;
                        var texto = linea;
                        char[] divisor = new char[1];
                        divisor[0] = ';';
                        // Fields are separated by semicolons. A line needs at least 10 fields
                        // (indices 0 to 9), or the line is skipped. Dates are parsed with the
                        // invariant culture, so they do not depend on the machine locale.
                        datos = texto.Split(divisor);
                        registro_padron.Id_provincia = provincia_padron.Id;
                        registro_padron.Tipo_padron = datos[0];
                        registro_padron.Fecha_publicacion = Convert.ToDateTime(datos[1], CultureInfo.InvariantCulture);
                        registro_padron.Vigencia_desde = Convert.ToDateTime(datos[2], CultureInfo.InvariantCulture);
                        registro_padron.Vigencia_hasta = Convert.ToDateTime(datos[3], CultureInfo.InvariantCulture);
                        registro_padron.Cuit = Convert.ToInt64(datos[4]);
                        registro_padron.Tipo_inscripcion = datos[5];
                        // Only "A", in any letter case, counts as true. Any other value, including
                        // an empty one, becomes false.
                        registro_padron.Alta = datos[6].ToUpper() == "A" ? true : false;
                        registro_padron.Hubo_cambio_alicuota = datos[7].ToUpper() == "A" ? true : false;
                        registro_padron.Alicuota = Convert.ToDecimal(datos[8]);
                        registro_padron.Numero_grupo = Convert.ToInt32(datos[9]);
                        listado_registros.Add(registro_padron);

                        // Records are sent to the database in batches of 1000 and the list is
                        // cleared after each batch. Clearing after the count is added keeps the
                        // returned total equal to the rows handed to InsertarRegistrosPadron.
                        if (listado_registros.Count() == 1000) {
                            try {
                                InsertarRegistrosPadron(listado_registros);
                                cantidadRegistrosInsertados += listado_registros.Count();
                            } finally {
                                listado_registros.Clear();
                            }
                            GC.Collect();
                        }
                    } catch {
                    }
                }
                // This sends the last partial batch. For example, 2500 valid lines give two full
                // batches plus 500 here. An exception is swallowed, and those rows are then
                // missing from the returned total.
                try {
                    if (listado_registros.Count() > 0) {
                        InsertarRegistrosPadron(listado_registros);
                        cantidadRegistrosInsertados += listado_registros.Count();
                        listado_registros.Clear();
                    }
                } catch {
                }
                registros_padron.Clear();
                GC.Collect();
                // Threads are restarted only after every batch has been attempted. An exception
                // inside the loop cannot skip this step, because each failure is caught where it
                // happens.
                try {
                    Configuracion.GrabarLogSistema("Reiniciado Monitores Servidor", true);
                    ThreadsConcurrentesNegocio.IniciarThreads("threads_servicio");
                } catch {
                }
            }
            // The completion event fires for CABA too, even though no import ran, so listeners
            // always get exactly one notification per call.
            lanzarTareaFinalizada();
            return cantidadRegistrosInsertados;
        }

        /// <summary>
        /// Determina si existe un resgitro con un cuit, tipo de padrón, fecha de publicación, fecha de vigencia y provincia determinada.
        /// </summary>
        /// <param name="registro"> Registro a comprobar su existencia.</param>
        /// <returns> Devuelve la cantidad de registros encontrados en Base de Datos, sino existe el registro se devuelve 0.</returns>
        public static int ExisteRegistroPadron(RegistroPadron registro) {
            DataTable tabla;

            tabla = PadronIIBBDAO.ExisteRegistroPadron(registro);

            if (tabla != null) {
                return Convert.ToInt32(tabla.Rows[0]["CANTIDAD"]);
            }
            return 0;
        }

        /// <summary>
        /// Obtiene la alicuota de percepción para un cuit, en una fecha, de un tipo de padrón y de una provincia determinado.
        /// </summary>
        /// <param name="tipopadron">Letra del tipo de padrón</param>
        /// <param name="fecha">Fecha a comprobar vigencia</param>
        /// <param name="cuit">Cuit a buscar su alícuota</param>
        /// <param name="provincia">Provincia del padrón a comprobar.</param>
        /// <returns>Devuelve el registro encontrado, o un registro sin datos si no existe.</returns>
        public static RegistroPadron ObtenerAlicuota(string tipopadron, DateTime fecha, long cuit, Provincia provincia = null) {
            RegistroPadron registro = new RegistroPadron();
            DataTable dtRegistro;
            dtRegistro = PadronIIBBDAO.ObtenerAlicuota(tipopadron, fecha, cuit, provincia);
            if (dtRegistro != null) {
                if (dtRegistro.Rows.Count > 0) {
                    CompletarDatosRegistroPadron(dtRegistro.Rows[0], registro);
                }
            }
            return registro;

        }

        /// <summary>
        /// Devuelve si el padrón pasado como parámetro está vigente en el mes de la fecha indicada.
        /// </summary>
        /// <param name="tipopadron">Letra del tipo de padrón</param>
        /// <param name="fecha">Fecha a comprobar vigencia</param>
        /// <param name="provincia">Provincia del padrón a comprobar.</param>
        /// <returns>Devuelve <b>true</b> si el padrón se encuentra vigente o <b>false</b>, de lo contrario.</returns>
        public static bool PadronVigente(string tipopadron, DateTime fecha, Provincia provincia) {
            RegistroPadron registro = new RegistroPadron();
            DataTable dtRegistro;
            // The date is moved back to the first day of its month, so validity is checked per
            // month. For example, 17/05 is queried as 01/05.
            dtRegistro = PadronIIBBDAO.PadronVigenteFecha(tipopadron, new DateTime(fecha.Year, fecha.Month, 1), provincia);
            if (dtRegistro != null) {
                if (dtRegistro.Rows.Count > 0) {
                    return true;
                }
            }
            return false;

        }

        /// <summary>
        /// Devuelve el registro del padrón pasado como parámetro vigente en el mes de la fecha indicada.
        /// </summary>
        /// <param name="tipopadron">Letra del tipo de padrón</param>
        /// <param name="fecha">Fecha a comprobar vigencia</param>
        /// <param name="provincia">Provincia del padrón a comprobar.</param>
        /// <returns>Devuelve el registro si el padrón se encuentra vigente o un registro sin datos, de lo contrario.</returns>
        public static RegistroPadron PadronVigente(string tipopadron, DateTime fecha, Provincia provincia, bool obtieneRegistro = true) {
            RegistroPadron registro = new RegistroPadron();
            DataTable dtRegistro;
            dtRegistro = PadronIIBBDAO.PadronVigenteFecha(tipopadron, new DateTime(fecha.Year, fecha.Month, 1), provincia);
            if (dtRegistro != null) {
                if (dtRegistro.Rows.Count > 0) {
                    CompletarDatosRegistroPadron(dtRegistro.Rows[0], registro);
                }
            }
            return registro;

        }

        public static RegistroPadron PadronMasReciente(string tipopadron, Provincia provincia = null) {
            RegistroPadron registro = new RegistroPadron();
            DataTable dtRegistro;
            dtRegistro = PadronIIBBDAO.PadronMasReciente(tipopadron, provincia);
            if (dtRegistro != null) {
                if (dtRegistro.Rows.Count > 0) {
                    CompletarDatosRegistroPadron(dtRegistro.Rows[0], registro);
                }
            }
            return registro;
        }

        public static RegistroPadron PadronMasViejo(string tipopadron, Provincia provincia = null) {
            RegistroPadron registro = new RegistroPadron();
            DataTable dtRegistro;
            dtRegistro = PadronIIBBDAO.PadronMasViejo(tipopadron, provincia);
            if (dtRegistro != null) {
                if (dtRegistro.Rows.Count > 0) {
                    CompletarDatosRegistroPadron(dtRegistro.Rows[0], registro);
                }
            }
            return registro;
        }

        public static int ContarRegistrosPadron(string tipopadron, Provincia provincia = null) {
            DataTable dtRegistro;
            dtRegistro = PadronIIBBDAO.ContarRegistrosPadron(tipopadron, provincia);
            if (dtRegistro != null) {
                if (dtRegistro.Rows.Count > 0) {
                    // The first column of the first row is read as the count. An empty result
                    // gives 0.
                    return Convert.ToInt32(dtRegistro.Rows[0][0].ToString());
                }
            }
            return 0;

        }

        public static bool EliminarPadronesEnDesuso() {
            bool eliminados = false;
            // This flag is always true, so the result depends only on deleting type "C".
            bool padrones_iibb_agentes = true;
            bool eliminados_iibb = EliminarPadronesEnDesuso("C");
            if (eliminados_iibb && padrones_iibb_agentes) {
                eliminados = true;
            }
            return eliminados;
        }

        private static bool EliminarPadronesEnDesuso(string tipo_padron) {
            bool eliminados = false;
            List<Provincia> padrones_iibb = DatosGenerales.provincias.Where(p => p.Es_agente).ToList();
            // This returns false when no province is an agent, so "nothing to delete" cannot be
            // told apart from a failure.
            if (padrones_iibb.Count() == 0) {
                return false;
            }
            foreach (Provincia padron_iibb in padrones_iibb) {
                try {
                    RegistroPadron vigente = PadronVigente(tipo_padron, Configuracion.FechaActual, padron_iibb, true);
                    RegistroPadron mas_viejo = PadronMasViejo(tipo_padron, padron_iibb);
                    bool eliminado = false;
                    if (vigente.Id > 0) {
                        if (mas_viejo.Id > 0) {
                            // The oldest register is deleted only if it started before the one
                            // currently in force. If nothing is in force this month, it is deleted
                            // only when a newer register exists. Either way, the latest register
                            // is always kept.
                            if (mas_viejo.Vigencia_desde.Date < vigente.Vigencia_desde.Date) {
                                EliminarPadronPorFechaVigenciaDesde(mas_viejo);
                                eliminado = true;
                            }
                        }
                    }
                    if (!eliminado && mas_viejo.Id > 0) {
                        RegistroPadron mas_reciente = PadronMasReciente(tipo_padron, padron_iibb);
                        if (mas_reciente.Id > 0) {
                            if (mas_viejo.Vigencia_desde.Date < mas_reciente.Vigencia_desde.Date) {
                                EliminarPadronPorFechaVigenciaDesde(mas_viejo);
                            }
                        }
                    }
                    // This is set once any province has been processed. The first exception stops
                    // the loop, so later provinces are not visited, yet true is still returned if
                    // an earlier province succeeded.
                    eliminados = true;
                } catch (Exception ex) {
                    Configuracion.GrabarLogError("Error: cuando falló borrado de padron IIBB en desuso. Excepción: " + ex.ToString(), true);
                    // The loop ends at the first failing province. This avoids repeated errors
                    // against a database that may be unavailable.
                    break;
                }
            }
            return eliminados;
        }

        /// <summary>
        /// Guarda o actualiza un registro de resumen de padrón.
        /// </summary>
        /// <param name="registro">Registro a guardar o actualizar</param>
        /// <returns>Devuelve el id del registro creado o modificado.</returns>
        public static int GuardarRegistroPadron(RegistroPadron registro) {
            // An Id greater than 0 means an update. Otherwise the record is inserted, and the Id
            // it receives is written back before it is returned.
            if (registro.Id > 0) {
                ActualizarRegistroPadron(registro);
            } else {
                InsertarRegistroPadron(registro);
            }
            return registro.Id;
        }
        #endregion

        #region Métodos Privados
        /// <summary>
        /// Inserta un registro en Base de Datos
        /// </summary>
        /// <param name="registro">Registro a insertar</param>
        private static void InsertarRegistroPadron(RegistroPadron registro) {
            registro.Id = PadronIIBBDAO.Insertar(registro);
        }

        private static void InsertarRegistrosPadron(List<RegistroPadron> registros) {
            PadronIIBBDAO.InsertarRegistros(registros);
        }

        private static void ActualizarRegistroPadron(RegistroPadron registro) {
            if (registro.Id > 0) {
                PadronIIBBDAO.Actualizar(registro);
            }
        }

        private static void EliminarPadronPorFechaVigenciaDesde(RegistroPadron registro) {
            if (registro.Id > 0) {
                if (registro.Vigencia_desde != DateTime.MinValue) {
                    string tipo_padron = registro.Tipo_padron;
                    DateTime desde = registro.Vigencia_desde.Date;
                    Provincia provincia = new Provincia(registro.Id_provincia);
                    // The register is found again by its own start date, so it is the month of
                    // Vigencia_desde that is deleted, not only this one record.
                    RegistroPadron registro_b = PadronVigente(tipo_padron, desde, provincia, true);
                    int intento = 0;
                    bool completado = true;
                    // Rows are deleted in chunks of 10000 until no register in force for that
                    // month remains. The loop waits one second after every 10 chunks to ease the
                    // load on the database.
                    while (registro_b.Id > 0) {
                        try {
                            intento += 1;
                            PadronIIBBDAO.EliminarPadronPorFechaVigenciaDesde(registro_b, 10000);
                            registro_b = PadronVigente(tipo_padron, desde, provincia, true);
                            if (intento >= 10) {
                                intento = 0;
                                Thread.Sleep(1000);
                            }
                        } catch (Exception ex) {
                            Configuracion.GrabarLogError("Error: cuando falló borrado de padron iibb en desuso: " + provincia.Nombre + ". Letra tipo Padrón: " + registro.Tipo_padron + ". Id después de ejecutar: " + registro.Vigencia_desde.ToString() + " - " + registro.Vigencia_hasta.ToString() + ". Excepción: " + ex.ToString(), true);
                            completado = false;
                            break;
                        }
                    }
                    // Only a loop that ran to the end is reported as a successful deletion. A loop
                    // stopped by an exception is logged and reported as an error.
                    if (completado) {
                        DeltaWebService.RegistrarActividad("Padrón IIBB", registro.Tipo_padron + " " + registro.Vigencia_desde.ToString(), "ELIMINAR_EN_DESUSO", false, 0, null);
                        return;
                    }
                    string log = "Error: cuando falló borrado de padron iibb existente: " + provincia.Nombre + ". Letra tipo Padrón: " + registro.Tipo_padron + ". Id después de ejecutar: " + registro.Vigencia_desde.ToString() + " - " + registro.Vigencia_hasta.ToString();
                    Configuracion.GrabarLog(log, Configuracion.SenderLog.SERVIDOR, (int)Configuracion.TipoLog.ERROR, true, default(DateTime?), true);
                    DeltaWebService.RegistrarActividad("Padrón IIBB", registro.Tipo_padron + " " + registro.Vigencia_desde.ToString(), "ERROR_ELIMINAR_EN_DESUSO", false, 0, null);
                }
            }
        }

        /// <summary>
        /// Carga los datos desde el registro en Base de datos a un <b>RegistroPadron</b>.
        /// </summary>
        /// <param name="registro">Registro donde se cargan los datos</param>
        /// <param name="registro_padron">Registro a cargar</param>
        private static void CompletarDatosRegistroPadron(DataRow registro, RegistroPadron registro_padron) {
            // The casts assume the database column types: int for id, short for id_provincia, long
            // for cuit, and decimal for alicuota. A different type throws InvalidCastException.
            // NULL columns leave the default values in place.
            if (DBNull.Value != registro["id"]) {
                registro_padron.Id = (int)registro["id"];
            }
            if (DBNull.Value != registro["id_provincia"]) {
                registro_padron.Id_provincia = (short)registro["id_provincia"];
            }
            if (DBNull.Value != registro["tipo_padron"]) {
                registro_padron.Tipo_padron = (string)registro["tipo_padron"];
            }
            if (DBNull.Value != registro["fecha_publicacion"]) {
                registro_padron.Fecha_publicacion = (DateTime)registro["fecha_publicacion"];
            }
            if (DBNull.Value != registro["vigencia_desde"]) {
                registro_padron.Vigencia_desde = (DateTime)registro["vigencia_desde"];
            }
            if (DBNull.Value != registro["vigencia_hasta"]) {
                registro_padron.Vigencia_hasta = (DateTime)registro["vigencia_hasta"];
            }
            if (DBNull.Value != registro["cuit"]) {
                registro_padron.Cuit = (long)registro["cuit"];
            }
            if (DBNull.Value != registro["tipo_inscripcion"]) {
                registro_padron.Tipo_inscripcion = (string)registro["tipo_inscripcion"];
            }
            if (DBNull.Value != registro["alta"]) {
                registro_padron.Alta = Convert.ToBoolean(registro["alta"]);
            }
            if (DBNull.Value != registro["cambio_alicuota"]) {
                registro_padron.Hubo_cambio_alicuota = Convert.ToBoolean(registro["cambio_alicuota"]);
            }
            if (DBNull.Value != registro["alicuota"]) {
                registro_padron.Alicuota = (decimal)registro["alicuota"];
            }
            if (DBNull.Value != registro["numero_grupo"]) {
                registro_padron.Numero_grupo = (int)registro["numero_grupo"];
            }
        }

        /// <summary>
        /// Emite la línea de estado de progreso.
        /// </summary>
        /// <param name="estado">Texto del estado actual</param>
        private static void EmitirEstado(string estado) {
            if (NuevoEstado != null) {
                NuevoEstado(estado);
            }
        }

        /// <summary>
        /// Emite la finalización de tarea.
        /// </summary>
        private static void lanzarTareaFinalizada() {
            if (TareaFinalizada != null) {
                TareaFinalizada(null);
            }
        }
        #endregion

        public static event DelegadoNuevoEstado NuevoEstado;
        public static event DelegadoTareaFinalizada TareaFinalizada;
    }
}
