/*
 * Checks the installation at startup and, when that check asks for it, fetches the next update
 * descriptor from a web service, downloads and verifies its zip, extracts it and applies its
 * contents. Load makes the decision from Configuracion.Parametros and Configuracion.KeysSistema
 * through Utils helpers. ActualizarDeltaGestion asks the service for an ActualizacionDelta and
 * compares its base version with Configuracion.VERSION_BASE. ProcesarActualizacion stages the zip
 * under Configuracion.CarpetaTemporal, runs each script listed in Update\actualizaciones.xml and
 * copies the extracted Final file over the system Tablas file, with EliminarDescargaActualizacion
 * clearing staging files on several paths. Each step is written to the updater log, and service
 * outcomes are also reported through DeltaWebService.RegistrarActividad.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml;

using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using DeltaGestion.ws.pribetia.com.ar;

namespace DeltaGestion.Misc
{
    /// <summary>
    /// Holds no state of its own; all settings, paths and logging come from the static
    /// Configuracion and Utils members, so an instance only needs Load called on it.
    /// </summary>
    public class DeltaActualizador
    {
        public DeltaActualizador() { }

        /// <summary>
        /// Runs the installation check and then, only if it returned true, the update. An exception
        /// during the check is logged and leaves necesita_actualizar false, so in that case no
        /// update is attempted.
        /// </summary>
        public void Load()
        {
            bool necesita_actualizar = false;

            Configuracion.GrabarLogActualizador("DeltaActualizador > Load(): Iniciado.", false);

            Configuracion.GrabarLogActualizador(string.Concat(
                "Versión instalada: ",
                Configuracion.VERSION_BASE,
                ".",
                Configuracion.VERSION_BUGFIX), false);

            // The check needs loaded parameters with a positive company id; a null Parametros or
            // an Id_empresa of zero or less skips straight to the "not initialized" log and no
            // update.
            if (Configuracion.Parametros != null && Configuracion.Parametros.Id_empresa > 0)
            {
                Configuracion.GrabarLogActualizador(string.Concat("CUIT: ", Configuracion.Parametros.Cuit), false);

                try
                {
                    Configuracion.GrabarLogActualizador("Controlando instalación...", false);

                    // The key entry is looked up with the company id cast to Int16, and the result
                    // is passed through Utils.dText. Any exception from this lookup falls into the
                    // catch below.
                    string v = Utils.dText(Configuracion.KeysSistema[(Int16)Configuracion.Parametros.Id_empresa]);

                    // Utils.get_ci combines the machine's serial number list with the CUIT, and
                    // Utils.vinst compares that result with v; a true result is what triggers
                    // ActualizarDeltaGestion.
                    necesita_actualizar = Utils.vinst(Utils.get_ci(Utils.GetSerialNumberList(), Configuracion.Parametros.Cuit), v);
                }
                catch (Exception excepcion)
                {
                    Configuracion.GrabarLogActualizador("Error al controlar instalación: " + excepcion.ToString(), false);
                }
            }
            else
                Configuracion.GrabarLogActualizador("Parámetros no inicializados", false);

            if (necesita_actualizar)
            {
                Configuracion.GrabarLogActualizador("Instalación impróspera.", false);
                // Runs synchronously, so Load only writes its closing log line after the whole
                // update attempt has finished or been abandoned.
                ActualizarDeltaGestion();
            }
            else
                Configuracion.GrabarLogActualizador("Instalación próspera.", false);

            Configuracion.GrabarLogActualizador("DeltaActualizador > Load(): Finalizado.\r\n\r\n", false);
        }

        /// <summary>
        /// Asks the server for the next update and decides whether to apply it; every outcome is
        /// only logged and reported, and nothing is returned to Load.
        /// </summary>
        private void ActualizarDeltaGestion()
        {
            SolsaTo solsato = new SolsaTo();
            // The proxy has to be applied to the service client before the request below,
            // otherwise the call is made without the configured proxy settings.
            Utils.SetearProxyWebService(solsato);

            ActualizacionDelta actualizacion = null;

            try
            {
                Configuracion.GrabarLogActualizador("RevisarActualizaciones > Solicitando actualización.", false);
                // Sends the company id as a string, two zero arguments and the CUIT. If the call
                // throws, actualizacion stays null, and the null check below ends the method.
                actualizacion = solsato.DWSds_ObtenerActualizacionSiguiente(string.Format("{0}", Configuracion.Parametros.Id_empresa), 0, 0, Configuracion.Parametros.Cuit);
            }
            catch (Exception excepcion)
            {
                Configuracion.GrabarLogActualizador("RevisarActualizaciones > Error al obtener actualizaciones: " + excepcion.ToString(), false);
                Objetos.DeltaWebService.RegistrarActividad(this.ToString(), "RevisarActualizaciones > Error al obtener actualizaciones: ", excepcion.ToString(), false, 0, null);
            }

            // A null reply, whether the service returned null or the call failed, means nothing to
            // apply.
            if (actualizacion == null)
            {
                Configuracion.GrabarLogActualizador("RevisarActualizaciones > No hay actualizaciones en el servidor", false);
                return;
            }

            // Only id and version_base are checked for negative values; version_bugfix is not
            // validated here.
            if ((actualizacion.id < 0)
                || (actualizacion.version_base < 0))
            {
                Configuracion.GrabarLogActualizador("RevisarActualizaciones > El id o los valores de versión son incorrectos (negativos)", false);
                DeltaGestion.Objetos.DeltaWebService.RegistrarActividad(this.ToString(), "RevisarActualizaciones", "RevisarActualizaciones", false, 0, null);

                return;
            }

            bool necesita_actualizar = false;

            Configuracion.GrabarLogActualizador("RevisarActualizaciones > Actualización disponible, id: " + actualizacion.id, false);
            Objetos.DeltaWebService.RegistrarActividad(this.ToString(), "RevisarActualizaciones: Actualización disponible, id: " + actualizacion.id, actualizacion.version_base + "." + actualizacion.version_bugfix, false, 0, null);

            // Only an equal base version is treated as applicable. Example: installed base 5 and
            // server base 5 update; server base 6 or 4 update only when
            // Configuracion.RecibeUpdates is set.
            if (actualizacion.version_base == Configuracion.VERSION_BASE)
            {
                Configuracion.GrabarLogActualizador("RevisarActualizaciones > Versión nueva, se actualiza.", false);
                Objetos.DeltaWebService.RegistrarActividad(this.ToString(), "RevisarActualizaciones", "RevisarActualizaciones: Versión nueva, se actualiza.", false, 0, null);
                necesita_actualizar = true;
            }
            else
            {
                Configuracion.GrabarLogActualizador("RevisarActualizaciones > Versión no es más nueva, no se actualiza.", false);
                Objetos.DeltaWebService.RegistrarActividad(this.ToString(), "RevisarActualizaciones", "RevisarActualizaciones: Versión no es más nueva, no se actualiza.", false, 0, null);

                // RecibeUpdates forces the update for any base version that differs from the
                // installed one.
                if (Configuracion.RecibeUpdates)
                {
                    Configuracion.GrabarLogActualizador("RevisarActualizaciones > Recibe actualizaciones forzadas, se actualiza.", false);
                    Objetos.DeltaWebService.RegistrarActividad(this.ToString(), "RevisarActualizaciones", "RevisarActualizaciones: Recibe actualizaciones forzadas, se actualiza.", false, 0, null);
                    necesita_actualizar = true;
                }
                else
                {
                    Configuracion.GrabarLogActualizador("RevisarActualizaciones > No recibe actualizaciones forzadas, no se actualiza.", false);
                    Objetos.DeltaWebService.RegistrarActividad(this.ToString(), "RevisarActualizaciones", "RevisarActualizaciones: No recibe actualizaciones forzadas, no se actualiza.", false, 0, null);
                    necesita_actualizar = false;
                }
            }

            if (necesita_actualizar)
            {
                Configuracion.GrabarLogActualizador("RevisarActualizaciones > Procesando actualización.", false);
                // The success or failure reported to the service depends entirely on the bool
                // returned by ProcesarActualizacion.
                if (ProcesarActualizacion(actualizacion))
                {
                    Configuracion.GrabarLogActualizador("RevisarActualizaciones > Procesando actualización exitoso.", false);
                    Objetos.DeltaWebService.RegistrarActividad(this.ToString(), "RevisarActualizaciones: Actualización exitosa a", actualizacion.version_base + "." + actualizacion.version_bugfix, false, 0, null);
                }
                else
                {
                    Configuracion.GrabarLogActualizador("RevisarActualizaciones > Error al procesar actualización.", false);
                    Objetos.DeltaWebService.RegistrarActividad(this.ToString(), "RevisarActualizaciones: Falló actualización a", actualizacion.version_base + "." + actualizacion.version_bugfix, false, 0, null);
                }
            }
            else
            {
                Configuracion.GrabarLogActualizador("RevisarActualizaciones > No necesita actualizar, se procede a iniciar Delta Gestión.", false);
            }
        }

        /// <summary>
        /// Returns true only when the update XML exists, yields at least one script, every script
        /// runs without throwing, and, if a Final file was extracted, that file was copied. On
        /// several early failures the staging folder and zip are left on disk.
        /// </summary>
        private bool ProcesarActualizacion(ActualizacionDelta actualizacion)
        {
            Configuracion.GrabarLogActualizador(string.Concat(
                "ProcesarActualizacion > id: ",
                actualizacion.id,
                ", versión: ",
                actualizacion.version_base,
                ".",
                actualizacion.version_bugfix,
                "."), false);

            // Zip and staging folder are keyed by the update id. Example: id 42 gives
            // "DeltaGestion(Update)-42.zip" and folder "DeltaGestion(Update)-42", both in
            // CarpetaTemporal.
            string nombre_archivo_zip = "DeltaGestion(Update)-" + actualizacion.id + ".zip";

            string contenedor_temporal_update = Path.Combine(Configuracion.CarpetaTemporal, "DeltaGestion(Update)-" + actualizacion.id);

            string ubicacion_archivo_zip = Path.Combine(Configuracion.CarpetaTemporal, nombre_archivo_zip);

            Configuracion.GrabarLogActualizador("ProcesarActualizacion > Carpeta temporal: " + contenedor_temporal_update, false);

            // A leftover folder from an earlier run is removed so extraction starts empty; if it
            // cannot be removed the update is abandoned before any download.
            if (Directory.Exists(contenedor_temporal_update))
            {
                bool carpeta_eliminada = false;
                Configuracion.GrabarLogActualizador("ProcesarActualizacion > Eliminando carpeta temporal existente '" + contenedor_temporal_update + "'...", false);

                try
                {
                    Directory.Delete(contenedor_temporal_update, true);
                    // Existence is re-checked after the delete, so the deletion only counts as
                    // successful if the folder is really gone.
                    if (!Directory.Exists(contenedor_temporal_update))
                        carpeta_eliminada = true;
                }
                catch (Exception excepcion)
                {
                    Configuracion.GrabarLogActualizador("ProcesarActualizacion > Error al eliminar carpeta temporal existente: " + excepcion.ToString(), false);
                }

                if (carpeta_eliminada)
                    Configuracion.GrabarLogActualizador("ProcesarActualizacion > Carpeta temporal existente eliminada.", false);
                else
                {
                    Configuracion.GrabarLogActualizador("ProcesarActualizacion > No se pudo eliminar la carpeta temporal existente.", false);
                    return false;
                }
            }

            bool carpeta_creada = false;

            Configuracion.GrabarLogActualizador("ProcesarActualizacion > Creando carpeta temporal " + contenedor_temporal_update, false);

            try
            {
                // The staging folder must exist before the download loop, because the loop
                // condition and the later extraction both use it.
                Directory.CreateDirectory(contenedor_temporal_update);

                if (Directory.Exists(contenedor_temporal_update))
                    carpeta_creada = true;
            }
            catch (Exception excepcion)
            {
                Configuracion.GrabarLogActualizador("ProcesarActualizacion > Error al crear carpeta temporal de proceso de actualización: " + excepcion, false);
            }

            if (carpeta_creada)
                Configuracion.GrabarLogActualizador("ProcesarActualizacion > Carpeta temporal de proceso de actualización creada.", false);
            else
            {
                Configuracion.GrabarLogActualizador("ProcesarActualizacion > Error al crear carpeta temporal de proceso de actualización.", false);
                return false;
            }

            bool descarga_valida = false;

            // Makes at most two passes. A zip left from an earlier run is reused first; if it
            // fails the checksum, cleanup deletes the zip and folder, the folder no longer exists,
            // and the loop repeats with a fresh download. A freshly downloaded zip that fails
            // leaves the loop at once.
            do
            {
                bool descarga_existente = false;

                // An existing zip at this path is trusted enough to try first, so no download
                // happens in that case.
                if (File.Exists(ubicacion_archivo_zip))
                {
                    Configuracion.GrabarLogActualizador("ProcesarActualizacion > Ya existen actualizaciones descargadas.", false);
                    descarga_existente = true;
                }
                else
                {
                    try
                    {
                        Configuracion.GrabarLogActualizador("ProcesarActualizacion > Descargando actualización: " + nombre_archivo_zip, false);

                        using (WebClient wc = new WebClient())
                        {
                            Utils.SetearProxyWebClient(wc);
                            // Downloads straight to the final zip path; a failed download logs,
                            // reports and returns false, leaving the staging folder in place.
                            wc.DownloadFile(actualizacion.url_descarga, ubicacion_archivo_zip);

                            Configuracion.GrabarLogActualizador("ProcesarActualizacion > Descarga exitosa.", false);
                        }
                    }
                    catch (Exception excepcion)
                    {
                        Configuracion.GrabarLogActualizador("ProcesarActualizacion > Error al descargar actualización: " + excepcion, false);
                        DeltaGestion.Objetos.DeltaWebService.RegistrarActividad(
                            this.ToString(),
                            "ProcesarActualizacion > Error al descargar actualización: ",
                            excepcion.ToString(),
                            false,
                            0,
                            null);

                        return false;
                    }
                }

                // Guards against a download call that returned without leaving a file on disk.
                if (!File.Exists(ubicacion_archivo_zip))
                {
                    Configuracion.GrabarLogActualizador("ProcesarActualizacion > No se descargó la actualización", false);
                    return false;
                }

                // Se busca validar la integridad del archivo de actualización.
                descarga_valida = false;
                // An empty or null checksum from the server disables verification and the file is
                // accepted as is.
                if (string.IsNullOrEmpty(actualizacion.checksum))
                    descarga_valida = true;
                else
                {
                    Configuracion.GrabarLogActualizador("ProcesarActualizacion > Hallado checksum...", false);

                    try
                    {
                        // The match is an exact, case-sensitive string comparison with
                        // Utils.getFileChecksum. An exception while hashing leaves descarga_valida
                        // false and is handled like a mismatch.
                        if (actualizacion.checksum.Equals(Utils.getFileChecksum(ubicacion_archivo_zip)))
                        {
                            Configuracion.GrabarLogActualizador("ProcesarActualizacion > Checksum ok.", false);
                            DeltaGestion.Objetos.DeltaWebService.RegistrarActividad(
                                this.ToString(),
                                "ProcesarActualizacion > Checksum",
                                "ProcesarActualizacion > Checksum ok.",
                                false,
                                0,
                                null);

                            descarga_valida = true;
                        }
                    }
                    catch (Exception error)
                    {
                        Configuracion.GrabarLogActualizador("ProcesarActualizacion > Error al calcular checksum: " + error.ToString(), false);
                    }
                }

                if (descarga_valida)
                    break;

                Configuracion.GrabarLogActualizador("ProcesarActualizacion > Checksum de archivo de actualización no coincide. Reintentando.", false);
                DeltaGestion.Objetos.DeltaWebService.RegistrarActividad(
                    this.ToString(),
                    "ProcesarActualizacion > Checksum",
                    "ProcesarActualizacion > Checksum de archivo de actualización no coincide. Reintentando.",
                    false,
                    0,
                    null);

                // Removes both the staging folder and the zip, which is what lets the loop
                // condition trigger a new download.
                EliminarDescargaActualizacion(contenedor_temporal_update, ubicacion_archivo_zip);

                // A fresh download that fails verification is not retried.
                if (!descarga_existente)
                    break;
                // If the zip could not be deleted, a new download would reuse the same file, so
                // the loop stops here.
                if (File.Exists(ubicacion_archivo_zip))
                    break;
            }
            while (!Directory.Exists(contenedor_temporal_update));

            // Reached with false when both passes failed or the staging folder could not be
            // removed during cleanup.
            if (!descarga_valida)
                return false;

            bool exito_descompresion = false;

            Configuracion.GrabarLogActualizador("ProcesarActualizacion > Extrayendo archivo zip de actualización...", false);

            try
            {
                // Extracts into the staging folder, passing null for both middle arguments and the
                // updater log sender. An exception is logged and leaves exito_descompresion false.
                exito_descompresion =
                    Utils.DescomprimirArchivoZIP(
                        ubicacion_archivo_zip,
                        contenedor_temporal_update,
                        null,
                        null,
                        Configuracion.SenderLog.Actualizador);
            }
            catch (Exception excepcion)
            {
                Configuracion.GrabarLogActualizador("ProcesarActualizacion > Error al descomprimir archivo: " + excepcion.ToString(), false);
            }

            // A failed extraction discards both folder and zip, so the next run downloads again.
            if (exito_descompresion == false)
            {
                Configuracion.GrabarLogActualizador("ProcesarActualizacion > Error al descomprimir archivo de actualización.", false);

                EliminarDescargaActualizacion(contenedor_temporal_update, ubicacion_archivo_zip);
                return false;
            }

            Configuracion.GrabarLogActualizador("ProcesarActualizacion > Extracción finalizada.", false);

            bool exito = false;
            // "Final" is a file at the root of the extracted content; it is copied later only if
            // every script succeeds.
            string archivo_final = Path.Combine(contenedor_temporal_update, "Final");
            // The script list is expected at Update\actualizaciones.xml inside the extracted
            // folder; the backslash separator assumes a Windows path.
            string archivo_actualizaciones = Path.Combine(contenedor_temporal_update, @"Update\actualizaciones.xml");

            if (File.Exists(archivo_actualizaciones))
            {
                Configuracion.GrabarLogActualizador("ProcesarActualizacion > Leyendo archivo de actualizaciones...", false);

                string contenido_actualizaciones = File.ReadAllText(archivo_actualizaciones);

                if (string.IsNullOrEmpty(contenido_actualizaciones))
                {
                    Configuracion.GrabarLogActualizador("ProcesarActualizacion > Archivo de actualizaciones vacío.", false);

                    // Only the folder is removed here; the zip is kept and will be reused and
                    // re-verified on the next run.
                    EliminarDescargaActualizacion(contenedor_temporal_update, null);
                    return false;
                }

                List<string> lstScriptUpdates = new List<string>();

                try
                {
                    Configuracion.GrabarLogActualizador("ProcesarActualizacion > XML encontrado, obteniendo actualizaciones.", false);

                    XmlDocument xmlActualizaciones = new XmlDocument();
                    // Any parse error stops collection and is logged; the list may then be empty,
                    // which the count check below treats as failure.
                    xmlActualizaciones.LoadXml(contenido_actualizaciones);

                    // Collects scripts from each version_base element under the root, in document
                    // order. Example: a root holding version_base with children whose texts are A
                    // and B gives [A, B].
                    foreach (XmlNode xmlNodoVersionBase in xmlActualizaciones.DocumentElement.SelectNodes("version_base")) // Iteración por versiones base
                    {
                        if (xmlNodoVersionBase.ChildNodes != null)
                        {
                            if (xmlNodoVersionBase.ChildNodes.Count > 0) // Iteración por updates correctivos
                            {
                                foreach (XmlNode xmlNodoVersionUpdate in xmlNodoVersionBase.ChildNodes)
                                    lstScriptUpdates.Add(xmlNodoVersionUpdate.InnerText);
                            }
                        }
                    }
                }
                catch (Exception excepcion)
                {
                    Configuracion.GrabarLogActualizador("ProcesarActualizacion > Error al obtener actualizaciones: " + excepcion.ToString(), false);
                }

                // No scripts means the update cannot be registered, so the extracted folder is
                // discarded and false returned.
                if (lstScriptUpdates.Count < 1)
                {
                    Configuracion.GrabarLogActualizador("ProcesarActualizacion > No se encontraron archivos de actualización, cancelando registro de actualización.", false);

                    EliminarDescargaActualizacion(contenedor_temporal_update, null);
                    return false;
                }

                Configuracion.GrabarLogActualizador("ProcesarActualizacion > Se encontraron " + lstScriptUpdates.Count + " archivos de actualización.", false);

                int totalIteracionMensaje = 0;
                int succeeded = 0;

                // Scripts run one after another through TablasGeneralesNegocio.QueryActualizacion;
                // a failing script is logged and the loop goes on, so later scripts still run.
                foreach (string scriptUpdate in lstScriptUpdates)
                {
                    totalIteracionMensaje++;

                    try
                    {
                        Configuracion.GrabarLogActualizador("ProcesarActualizacion > Iniciando update " + totalIteracionMensaje, false);

                        TablasGeneralesNegocio.QueryActualizacion(scriptUpdate);

                        succeeded++;
                        Configuracion.GrabarLogActualizador("ProcesarActualizacion > Update " + totalIteracionMensaje + " finalizado.", false);
                    }
                    catch (Exception error)
                    {
                        Configuracion.GrabarLogActualizador("ProcesarActualizacion: Error al ejecutar el update " +
                            totalIteracionMensaje + ": " + error.ToString(), false);
                    }
                }

                Configuracion.GrabarLogActualizador("ProcesarActualizacion > Finalización de actualizaciones (" + succeeded + "/" +
                    lstScriptUpdates.Count + ")", false);

                // All scripts must succeed. Example: 3 of 4 succeeded gives false, so the Final
                // file is not applied and the staging files are not removed.
                exito = succeeded == lstScriptUpdates.Count;
            }
            else
            {
                Configuracion.GrabarLogActualizador("ProcesarActualizacion > Archivo de actualizaciones no encontrado 1", false);
            }

            // When the XML is missing, exito stays false and the Final file is skipped even if it
            // exists.
            if (exito && File.Exists(archivo_final))
            {
                Configuracion.GrabarLogActualizador("ProcesarActualizacion > Aplicando tablas finales nuevas...", false);

                // The destination is a file named Tablas in CarpetaSistema, overwritten in place
                // by the copy.
                string destino_final = Path.Combine(Configuracion.CarpetaSistema, "Tablas");

                try
                {
                    Configuracion.GrabarLogActualizador("ProcesarActualizacion > Copiando tablas finales...", false);
                    File.Copy(archivo_final, destino_final, true);
                }
                catch (Exception excepcion)
                {
                    Configuracion.GrabarLogActualizador("ProcesarActualizacion > Error al hacer la copia de las tablas finales: " + excepcion.ToString(), false);

                    EliminarDescargaActualizacion(contenedor_temporal_update, null);
                    return false;
                }

                // Existence is checked after the copy as confirmation that the Final file was
                // applied.
                if (File.Exists(destino_final))
                {
                    Configuracion.GrabarLogActualizador("ProcesarActualizacion > Tablas finales aplicadas.", false);
                    exito = true;
                }
                else
                {
                    Configuracion.GrabarLogActualizador("ProcesarActualizacion > Error al aplicar tablas finales. No se aplicaron.", false);

                    EliminarDescargaActualizacion(contenedor_temporal_update, null);
                    return false;
                }
            }
            else
                Configuracion.GrabarLogActualizador("ProcesarActualizacion > No hay tablas finales por actualizar.", false);

            // Borramos el zip y la carpeta en temp
            if (exito)
            {
                // Cleanup of both folder and zip happens only after full success; a false result
                // leaves them on disk.
                Configuracion.GrabarLogActualizador("ProcesarActualizacion > Borrando en resto de la carpeta temporal", false);
                EliminarDescargaActualizacion(contenedor_temporal_update, ubicacion_archivo_zip);
            }

            Configuracion.GrabarLogActualizador("ProcesarActualizacion > Actualización exitosa.", false);
            return exito;
        }

        /// <summary>
        /// Each argument is optional, and a null or empty value skips that part, which lets callers
        /// keep the zip for reuse. Failures are logged, not thrown, so callers continue regardless.
        /// </summary>
        private void EliminarDescargaActualizacion(string carpeta_temporal_update = null, string ubicacion_archivo_zip = null)
        {
            // Borramos la carpeta temporal de update.
            if (!string.IsNullOrEmpty(carpeta_temporal_update))
            {
                try
                {
                    // Recursive delete removes everything extracted; deleting a missing folder
                    // throws and is only logged.
                    Directory.Delete(carpeta_temporal_update, true);
                    Configuracion.GrabarLogActualizador("EliminarDescargaActualizacion > Carpeta temporal de actualización eliminada", false);
                }
                catch (Exception error)
                {
                    Configuracion.GrabarLogActualizador("EliminarDescargaActualizacion > Error al eliminar la carpeta temporal de actualización: " + error.ToString(), false);
                }
            }

            // Borramos el zip.
            if (!string.IsNullOrEmpty(ubicacion_archivo_zip))
            {
                try
                {
                    // File.Delete does not throw for a missing file, so this also succeeds when
                    // the zip was never downloaded.
                    File.Delete(ubicacion_archivo_zip);
                    Configuracion.GrabarLogActualizador("EliminarDescargaActualizacion > Archivo zip de actualización eliminado", false);
                }
                catch (Exception error)
                {
                    Configuracion.GrabarLogActualizador("EliminarDescargaActualizacion > Error al eliminar el archivo zip de actualización: " + error.ToString(), false);
                }
            }
        }
    }
}
