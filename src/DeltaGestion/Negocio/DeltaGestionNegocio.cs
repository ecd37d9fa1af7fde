/*
 * Business-layer helpers that turn database, table-status and process results into simple values,
 * and a nested Respaldos class that builds an encrypted backup file. Most static helpers call the
 * DAO layer, read the returned DataTable and catch exceptions so the caller gets false, -1, an
 * empty list or an empty string instead. LeerDeltaExe returns an executable's output text, which
 * ComprobarDeltaExe then parses into two flags. A backup dumps the database into the temporary
 * folder, adds a registry export and up to three per-day data files, zips them, deletes the
 * inputs, encrypts the zip to the final path and deletes the zip. Progress goes to the NuevoEstado
 * event and the log, and any failed check throws through lanzarExcepcion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Diagnostics;
using System.Threading;
using System.IO;
using System.Security.Cryptography;

using DeltaGestion.DAO;
using DeltaGestion.Objetos;
using System.ServiceProcess;
using System.Security.AccessControl;
using System.Security.Principal;
using MySql.Data.MySqlClient;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using System.Data.Odbc;
using Microsoft.Win32;



namespace DeltaGestion.Negocio
{
	public partial class DeltaGestionNegocio
    {

		public DeltaGestionNegocio()
		{
		}

		#region conexion
		/// <summary>
		/// Returns true only when the DAO check for nombre_base gives at least one row; an
		/// exception is logged and gives false.
		/// </summary>
		public static bool DBConectada(string nombre_base)
        {
			bool resultado = false;

            try
            {
				DataTable data = DeltaGestionDAO.comprobarBase(nombre_base);
				if (data != null && data.Rows.Count > 0)
				{
					resultado = true;
				}
            }
            catch (Exception ex)
            {
				Configuracion.GrabarLogError("Error en DBConectada: " + ex.Message, false);
            }

			return resultado;
        }

		/// <summary>
		/// Collects the first column of each returned row as a string; on an exception the list
		/// holds whatever was added before the failure.
		/// </summary>
		public static List<string> ObtenerBasesDelta()
        {
			List<string> resultado = new List<string>();

            try
            {
				DataTable data = DeltaGestionDAO.obtenerBasesDelta();
				if (data != null && data.Rows.Count > 0)
				{
					foreach (DataRow row in data.Rows)
					{
						resultado.Add((string)row[0]);
					}
				}
            }
            catch (Exception ex)
            {
				Configuracion.GrabarLogError("Error en ObtenerBasesDelta: " + ex.Message);
            }

			return resultado;
        }

		/// <summary>
		/// Has no catch, so a query or parse failure reaches the caller; with no matching row the
		/// result is -1.
		/// </summary>
		public static long ObtenerMaxAllowedPacket()
        {
			long resultado = -1;

			DataTable variables = DAODB.sQuery("SHOW VARIABLES WHERE Variable_name = 'max_allowed_packet';").Tabla;

			// The server returns the setting as a name/value row, so column 1 holds the number.
			if (variables.Rows.Count > 0)
            {
				resultado = long.Parse(variables.Rows[0][1].ToString());
            }

			return resultado;
        }


		/// <summary>
		/// True when the DAO finds the table named by ParametrosEmpresaDAO.tabla_defecto; any
		/// exception gives false.
		/// </summary>
		public static bool ExistenTablasPrincipales()
        {
			bool existe = false;
            try
            {
				DataTable data = DeltaGestionDAO.existeTabla(ParametrosEmpresaDAO.tabla_defecto);
				if (data != null && data.Rows.Count > 0)
				{
					existe = true;
				}
            }
            catch { }

			return existe;
        }

		/// <summary>
		/// True only when the dummy query returns at least one row; null, no rows or an exception
		/// all give false.
		/// </summary>
		public static bool DummyQueryOK()
        {
			bool resultado = false;

			try
            {
				DataTable data = DeltaGestionDAO.DummyQuery();
                if (data != null && data.Rows.Count > 0)
				{
					resultado = data.Rows.Count > 0;
				}
            }
            catch { }

			return resultado;
        }
		#endregion // conexion

		/// <summary>
		/// obtiene la lista de las tablas corruptas
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		#region crash tables

		/*
		 * check table
		 * repair table
		 */

        public static List<string> ObtenerTablasCorruptas(bool omitir_tablas_grandes = true, bool omitir_tablas_vacias = true)
        {
			List<string> resultado = new List<string>();
            try
            {
				List<string> lista_sistema = new List<string>();
				
				DataTable data_tables_sistema = DeltaGestionDAO.ObtenerTablasSistemas();
                if (data_tables_sistema != null && data_tables_sistema.Rows != null)
                {
					foreach (DataRow row_tabla in data_tables_sistema.Rows)
                    {
						bool omitir = false;
						string tabla = string.Empty;
						int reg = 0;
						int max = 0;

                        if (row_tabla["Table_Name"] != DBNull.Value)
                        {
							tabla = (string)row_tabla["Table_Name"];
                        }
						if (row_tabla["table_rows"] != DBNull.Value)
                        {
                            int.TryParse(row_tabla["table_rows"].ToString(), out reg); 
						}

						if (tabla == null)
                        {
							omitir = true;
                        }

						if (omitir_tablas_grandes && reg > max)
						{
							omitir = true;
						}

						if (omitir_tablas_vacias && reg == 0)
						{
							omitir = true;
						}

						// agregamos la tabla
						if (omitir)
                        {
							lista_sistema.Add(tabla);
						}
					}
				}

				// Each collected table is checked through ObtenerEstadoTabla, and the first row
				// whose message type or text marks an error adds the table once.
				foreach (string tabla_item in lista_sistema)
                {
					DataTable estado_tabla = DeltaGestionDAO.ObtenerEstadoTabla(tabla_item);
					if (estado_tabla != null && estado_tabla.Rows != null && estado_tabla.Rows.Count > 0)
                    {
						foreach (DataRow row_tabla in estado_tabla.Rows)
						{
							string estado = string.Empty;
							string type = string.Empty;

							if (row_tabla["Msg_type"] != DBNull.Value)
							{
								estado = ((string)row_tabla["Msg_type"]).ToUpper();
							}
							if (row_tabla["Msg_text"] != DBNull.Value)
							{
								type = ((string)row_tabla["Msg_text"]).ToUpper();
							}

							// Msg_type and Msg_text are upper-cased, so they are tested against
							// upper-case substrings; an error row adds the table.
							if (estado.Contains("ERROR") || type.Contains("ERROR") || type.Contains("DOESN'T EXIST"))
							{
								resultado.Add(tabla_item);
								// Stops at the first error row so a table with several error rows
								// is not added twice.
								break;
							}
						}
					}
                }

			} catch
            {

            }

			// An exception anywhere is swallowed and returns the tables found up to that point.
			return resultado;
        }

		/// <summary>
		/// Exceptions from the repair are ignored, so the caller cannot tell whether the repair
		/// ran.
		/// </summary>
		public static void RepararTabla(string tabla_rota)
        {
            try
            {
				DeltaGestionDAO.RepararTabla(tabla_rota);
            }
            catch  { }
        }
		#endregion // crash tables

		#region comprimir y descomprimir

		/// <summary>
		/// ejecuta un sistema control 
		/// </summary>
		
		public static bool EjecutarSistema(string ejecutable_sistema)
        {
			// Starts the program without waiting for it to exit; the result is true once Start
			// returns without throwing, and an exception is logged and gives false.
			bool resultado = false;

			try
            {
				Configuracion.GrabarLogSistema("[Ejec.Sistema] " + ejecutable_sistema, false);
				Process newProcess = new Process();
				ProcessStartInfo startInfo = new ProcessStartInfo();
				startInfo.FileName = ejecutable_sistema;
				startInfo.UseShellExecute = false;
				startInfo.RedirectStandardOutput = false;
				startInfo.CreateNoWindow = false;
				newProcess.StartInfo = startInfo;
				bool ok = newProcess.Start();
				resultado = true;
			} catch (Exception ex)
            {
				Configuracion.GrabarLogSistema("Excepción DeltaGestionNegocio.EjecutarSistema, sistema: "+ ejecutable_sistema +" ->" + ex.Message);
			}

			return resultado;
        }

		/// <summary>
		/// Runs the executable with argument "0" and a hidden window, capturing its standard
		/// output; any failure returns the text read so far, often empty.
		/// </summary>
		public static string LeerDeltaExe(string ejecutable_actualizacion)
        {
			string respuesta = string.Empty;

            try
            {
				Process newProcess = new Process();
				ProcessStartInfo startInfo = new ProcessStartInfo();
				startInfo.FileName = ejecutable_actualizacion;
				startInfo.Arguments = "0";
				startInfo.UseShellExecute = false;
				startInfo.RedirectStandardOutput = true;
				startInfo.CreateNoWindow = true;
				newProcess.StartInfo = startInfo;
				bool ok = newProcess.Start();
				// Output is read until the stream ends, so this blocks until the child closes
				// stdout. ReadLine strips line breaks, so the lines are joined again with '\n'.
				while (!newProcess.StandardOutput.EndOfStream)
				{
					string linea = newProcess.StandardOutput.ReadLine();
					respuesta += (respuesta.Length > 0 ? "\n" : "") + linea;
				}

			} 
			catch
            {
				
            }
			return respuesta;
        }

		/// <summary>
		/// The flags are only ever set to true here, so callers must set both to false before the
		/// call.
		/// </summary>
		public static void ComprobarDeltaExe(string respuesta_ejecutable, ref bool es_delta_gestion, ref bool es_mas_nuevo)
        {
			// The text must split into exactly three lines; anything else leaves both flags
			// unchanged.
			if (respuesta_ejecutable.Split(new char[] { '\n' }).Count() == 3)
            {
				// The first line must equal "Delta Gestion" exactly, including case.
				bool es_delta = string.Equals("Delta Gestion", respuesta_ejecutable.Split(new char[] { '\n' })[0]);
				if (es_delta)
				{
					es_delta_gestion = true;

					// The second line must hold at least three ':'-separated fields, otherwise
					// indexing partes_version throws, and this method has no catch.
					string[] partes_version = respuesta_ejecutable.Split(new char[] { '\n' })[1].Split(new char[] { ':' });

					int version_mayor;
					int version_menor;

					int.TryParse(partes_version[1], out version_mayor);
					int.TryParse(partes_version[2], out version_menor);

					// The first value is compared first; the second value only counts when the
					// first equals 36. A value that fails to parse is 0.
					if (version_mayor > 36)
					{
						es_mas_nuevo = true;
					}

					// Worked cases for a second line split on ':': "x:37:0" gives true through the
					// first test, "x:36:15" through this one, and "x:36:14" or "x:35:99" leave
					// es_mas_nuevo unchanged.
					if (version_mayor == 36 && version_menor > 14)
					{
						es_mas_nuevo = true;
					}
				}
			}

		}


        #endregion
        /// <summary>
        /// funciones relacionadads con el comprimido de un array de archivos
        /// </summary>
        public partial class Respaldos
        {
            /// <summary>
            /// maneja un mensaje del estado del respaldo
            /// </summary>
            public delegate void DelegadoNuevoEstado(string estado);
            /// <summary>
            /// Raised with each progress message; nobody subscribing is allowed because
            /// EmitirEstado checks for null.
            /// </summary>
            public event DelegadoNuevoEstado NuevoEstado;

            #region notificacion del procesamiento

            /// <summary>
            /// Notifies subscribers first, then writes the same text to the system log.
            /// </summary>
            private void EmitirEstado(string estado) 
            {
				if (NuevoEstado != null)
				{
					NuevoEstado.Invoke(estado);
				}
				
				Configuracion.GrabarLogSistema(estado);
			}
			/// <summary>
			/// Logs the message and throws it as a plain Exception, which ends the running backup
			/// step for the caller.
			/// </summary>
			private void lanzarExcepcion(string ex)
            {
				Configuracion.GrabarLogSistema(ex);
				throw new Exception(ex);
			}
			#endregion // notificacion del procesamiento

			#region respaldo local
			/// <summary>
			/// Returns true or throws: each failed check goes through lanzarExcepcion, and
			/// exceptions from the dump, zip and file helpers also reach the caller.
			/// </summary>
			public bool RealizarRespaldoLocal(string ruta_respaldo, string archivo_final = null)
            {
				bool resultado = false;
				Configuracion.GrabarLogSistema("[respaldo_DeltaGestion] "+ ruta_respaldo  + "\r\n" + archivo_final + "\r\n");

				EmitirEstado("Comprobando espacio disponible para la realización del respaldo en la ruta indicada...");

                bool comprobacion_de_escritura_ok = false;
				
                // Writing and deleting a small file proves the folder is writable before the long
                // dump starts; any failure here aborts the backup.
                try
                {
					string tmp_resp = Path.Combine(ruta_respaldo, "_temporal_respaldo");
					File.WriteAllText(tmp_resp, "prueba");
					if (File.Exists(tmp_resp))
					{
						File.Delete(tmp_resp);
						comprobacion_de_escritura_ok = true;
					}
				}
                catch 
                {
					comprobacion_de_escritura_ok = false;
				}

				if (!comprobacion_de_escritura_ok)
                {
					lanzarExcepcion("No se ha podido realizar la comprobación de espacio de disco en la ruta indicada, por favor, realice un respaldo manual!");
				}

				string id_cuit = Configuracion.Parametros.Cuit + "";
				// The base name has the form cuit_ddMMyyyy_HHmmss, taking the day from
				// Configuracion.FechaActual and the time from the clock, and all temporary names
				// and the default final name derive from it.
				string nombre_archivo = id_cuit + "_" + Configuracion.FechaActual.ToString("ddMMyyyy") + "_" + DateTime.Now.ToString("HHmmss");


				string zipPath = Path.Combine(Configuracion.CarpetaTemporal, nombre_archivo + ".dump.sql");
				
				string sqlPath = Path.Combine(Configuracion.CarpetaTemporal, nombre_archivo + ".ensayo.sql");
				string regPath = Path.Combine(Configuracion.CarpetaTemporal, Configuracion.NombreMaquina + ".filesinfo.txt");
				string zip_master = Path.Combine(Configuracion.CarpetaTemporal, nombre_archivo + ".reg");

                // When no final file is given, it goes to ruta_respaldo as DeltaGestion__ plus the
                // base name plus ".zip.enc".
                if (string.IsNullOrEmpty(archivo_final))
                {
					archivo_final = Path.Combine(ruta_respaldo, "DeltaGestion__" + nombre_archivo + ".zip.enc");
				}

				EmitirEstado("Preparando lista de archivos protegidos en la operación...");
				// Leftovers with the same names are removed so the existence checks after the dump
				// and zip only see files from this run.
				if (File.Exists(zipPath))
				{
					File.Delete(zipPath);
				}
				if (File.Exists(sqlPath))
				{
					File.Delete(sqlPath);
				}
				if (File.Exists(zip_master))
				{
					File.Delete(zip_master);
				}

				List<string> excluidos = new List<string>();
				excluidos.Add("SSP_DeltaGestion.exe.config");

				
				EmitirEstado("Comenzando con el respaldo temporal de la base de datos...");
                // The terminal is marked active for the duration of the dump and inactive after
                // it; failures of either status update are ignored so they never stop the backup.
                try
                {
					Terminal terminal = new Terminal(Configuracion.IdentificadorSistema);
					terminal.Sistema_activo = true;
					TerminalNegocio.ActualizarEstadoSistema(terminal);
				}
                catch { }
				// The config file named in excluidos is passed as an exclusion, and the dump is
				// expected to leave both sqlPath and zipPath, which are checked next.
				DAODB.DumpearBase(Configuracion.DB_Base, sqlPath, zipPath, false, excluidos);

				try
				{
					Terminal terminal = new Terminal(Configuracion.IdentificadorSistema);
					terminal.Sistema_activo = false;
					TerminalNegocio.ActualizarEstadoSistema(terminal);
				}
				catch { }

				if (!File.Exists(zipPath))
				{
					lanzarExcepcion("No se ha realizado correctamente el respaldo de la base de datos");
				}
				if (!File.Exists(sqlPath))
				{
					lanzarExcepcion("No se ha realizado correctamente el respaldo de la base de datos");
				}

				EmitirEstado("Realizando un recorrido de las carpetas y archivos del sistema...");
				List<string> listaArchivos = new List<string>();

				listaArchivos.Add(zipPath);
				listaArchivos.Add(sqlPath);

				// The registry export is optional: it joins the archive only if the file was
				// produced.
				Utils.ExportarRegistro(@"HKEY_CURRENT_USER\Software\DeltaGestion", regPath);
				if (File.Exists(regPath))
				{
					listaArchivos.Add(regPath);
				}

				// The data folder is looked up by date, starting one hour after FechaActual; at
				// 23:30 the first lookup already uses the next day's folder.
				DateTime fecha_temporal = Configuracion.FechaActual.AddMinutes(((double)60));
				string carpeta_superior = string.Empty;
				string carpeta_processor = string.Empty;
				string carpeta_respaldos = string.Empty;
				
				string carpeta_base = Path.Combine(Configuracion.CarpetaSistema, "datos", Configuracion.NombreMaquina, fecha_temporal.ToString("yyyyMMdd"));
                if (!Directory.Exists(carpeta_base))
                {
					// Second try is one day later; the third try goes back one day, so it repeats
					// the first date and no further dates are searched.
					fecha_temporal = fecha_temporal.AddMinutes(((double)60 * 24));
					carpeta_base = Path.Combine(Configuracion.CarpetaSistema, "datos", Configuracion.NombreMaquina, fecha_temporal.ToString("yyyyMMdd"));
				}
                if (!Directory.Exists(carpeta_base))
                {
					fecha_temporal = fecha_temporal.AddMinutes(((double)(-1 * 60 * 24)));
					carpeta_base = Path.Combine(Configuracion.CarpetaSistema, "datos", Configuracion.NombreMaquina, fecha_temporal.ToString("yyyyMMdd"));
				}

                if (Directory.Exists(carpeta_base))
				{
					carpeta_respaldos = Path.Combine(carpeta_base, "respaldos");
					carpeta_processor = Path.Combine(carpeta_base, "ProcessorResults");
					carpeta_superior = Path.Combine(carpeta_base, "Superior");

					// File.Exists is true only for a file, so each entry is copied only when it
					// exists as a file; the copy is named like respaldos_yyyyMMdd.respaldo in the
					// temporary folder and a copy failure leaves it out of the archive.
					if (File.Exists(carpeta_respaldos))
					{
						string copia_respaldos = Path.Combine(Configuracion.CarpetaTemporal, Path.GetFileNameWithoutExtension("respaldos") + "_" + fecha_temporal.ToString("yyyyMMdd") + ".respaldo");
						try
						{
							if (File.Exists(copia_respaldos))
							{
								File.Delete(copia_respaldos);
							}
							File.Copy(carpeta_respaldos, copia_respaldos);
							carpeta_respaldos = copia_respaldos;
							listaArchivos.Add(carpeta_respaldos);
						}
						catch { }
					}
					if (File.Exists(carpeta_processor))
					{
						string copia_processor = Path.Combine(Configuracion.CarpetaTemporal, Path.GetFileNameWithoutExtension("ProcessorResults") + "_" + fecha_temporal.ToString("yyyyMMdd") + ".respaldo");
						try
						{
							if (File.Exists(copia_processor))
							{
								File.Delete(copia_processor);
							}
							File.Copy(carpeta_processor, copia_processor);
							carpeta_processor = copia_processor;
							listaArchivos.Add(carpeta_processor);
						}
						catch { }
					}
					if (File.Exists(carpeta_superior))
					{
						string copia_superior = Path.Combine(Configuracion.CarpetaTemporal, Path.GetFileNameWithoutExtension("Superior") + "_" + fecha_temporal.ToString("yyyyMMdd") + ".respaldo");
						try
						{
							if (File.Exists(copia_superior))
							{
								File.Delete(copia_superior);
							}
							File.Copy(carpeta_superior, copia_superior);
							carpeta_superior = copia_superior;
							listaArchivos.Add(carpeta_superior);
						}
						catch { }
					}
				}

				string comentario_respaldo = "Respaldo DeltaGestion, fecha: " + Configuracion.FechaActual.ToString("dd/MM/yyyy") + ", generado: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + ".";

				// The comment stored in the zip records both the working date and the real time of
				// generation.
				Utils.ComprimirZIP(listaArchivos, zip_master, comentario_respaldo, false);

				// The pause comes between writing the zip and deleting its inputs.
				Thread.Sleep(1000);

				Utils.BorrarArchivo(zipPath);
				Utils.BorrarArchivo(sqlPath);
				Utils.BorrarArchivo(regPath);
				Utils.BorrarArchivo(carpeta_respaldos);
				Utils.BorrarArchivo(carpeta_processor);
				Utils.BorrarArchivo(carpeta_superior);

				// Only the zip's existence is checked before encryption; its contents are not
				// verified here.
				if (!File.Exists(zip_master))
				{
					lanzarExcepcion("No se ha podido finalizar correctamente el archivo consolidado para el respaldo");
				}

				EmitirEstado("Encriptando archivo consolidado para el respaldo: este paso puede demorar unos minutos");
				try
				{
					// A failure here is logged and rethrown with its own message through
					// lanzarExcepcion.
					Utils.EncryptFile(zip_master, archivo_final);
				}
				catch
				{
					lanzarExcepcion("el proceso de encriptación del archivo consolidado que contiene la base de datos, el sistema y las imáges de seguridad ha fallado correctamente");
				}

				// The plain zip is deleted once encryption returns, so only the encrypted file
				// remains in the backup folder.
				Utils.BorrarArchivo(zip_master);

				
				if (File.Exists(archivo_final))
				{
					resultado = true;
				} else
				{
					lanzarExcepcion("No se ha podido comprobar la correcta integridad del archivo resultado");
				}
				
				EmitirEstado("Proceso realizado correctamente");
				

				return resultado;
			}
			
			/// <summary>
			/// Returns DateTime.MinValue when there are no rows or fch_date is null; DAO exceptions
			/// are not caught here.
			/// </summary>
			public static DateTime fechaUltimoRespaldo()
            {
				DateTime resultado = DateTime.MinValue;

				DataTable data = DeltaGestionDAO.fechaUltimoRespaldo();
				if (data != null && data.Rows.Count > 0)
				{
                    if (data.Rows[0]["fch_date"]!=DBNull.Value)
                    {
						resultado = (DateTime)data.Rows[0]["fch_date"];
					}
				}

				return resultado;
			}
			#endregion // respaldo local

		}


	}
}
