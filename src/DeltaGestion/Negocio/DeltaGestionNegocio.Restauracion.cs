using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;

using DeltaGestion.DAO;
using MySql.Data.MySqlClient;

namespace DeltaGestion.Negocio
{
	public partial class DeltaGestionNegocio
	{
		/// <summary>
		/// Executable started to update the system (the pending update in CarpetaSistema).
		/// </summary>
		public const string sistema_exe = _Constantes.ExeDelta_Alt;

		/// <summary>
		/// "Clase.Metodo" of the method that calls this one, for the logs.
		/// </summary>
		public static string getError_DescribirOrigenLlamada()
		{
			MethodBase metodo = new StackFrame(1, false).GetMethod();
			if (metodo == null)
				return string.Empty;
			return (metodo.DeclaringType != null ? metodo.DeclaringType.Name + "." : string.Empty) + metodo.Name;
		}

		/// <summary>
		/// Releases every pooled connection to the database server.
		/// </summary>
		public void cerrarConexiones()
		{
			try
			{
				MySqlConnection.ClearAllPools();
			}
			catch (Exception ex)
			{
				Configuracion.GrabarLogError("Error en cerrarConexiones: " + ex.Message);
			}
		}

		/// <summary>
		/// Writes one activity of this terminal (machine, connection type and server) to the system log.
		/// </summary>
		public void RegistrarActividad(string actividad, string maquina, string detalle, string tipo_conexion, string servidor)
		{
			Configuracion.GrabarLogSistema("[" + actividad + "] " + maquina + ": " + detalle + " (conexión " + tipo_conexion + ", servidor " + servidor + ")");
		}

		public partial class Respaldos
		{
			/// <summary>
			/// Restores a file made by RealizarRespaldoLocal: decrypts it, unzips it and loads the
			/// structure dump and then the data dump into the current base. Like the backup, any
			/// failed step throws through lanzarExcepcion.
			/// </summary>
			public bool RestaurarRespaldoLocal(string ruta_respaldo)
			{
				Configuracion.GrabarLogSistema("[restaurar_DeltaGestion] " + ruta_respaldo + "\r\n");

				if (!File.Exists(ruta_respaldo))
				{
					lanzarExcepcion("No se encontró el archivo de respaldo indicado");
				}

				string nombre = Path.GetFileNameWithoutExtension(ruta_respaldo) + "_" + DateTime.Now.ToString("HHmmss");
				string zip_master = Path.Combine(Configuracion.CarpetaTemporal, nombre + ".reg");
				string carpeta = Path.Combine(Configuracion.CarpetaTemporal, nombre);

				EmitirEstado("Desencriptando archivo de respaldo: este paso puede demorar unos minutos");
				try
				{
					Utils.DecryptFile(ruta_respaldo, zip_master);
				}
				catch
				{
					lanzarExcepcion("No se ha podido desencriptar el archivo de respaldo");
				}

				EmitirEstado("Descomprimiendo archivo de respaldo...");
				Directory.CreateDirectory(carpeta);
				List<string> archivos = new List<string>();
				if (!Utils.DescomprimirArchivoZIP(zip_master, carpeta, null, archivos))
				{
					lanzarExcepcion("No se ha podido descomprimir el archivo de respaldo");
				}
				Utils.BorrarArchivo(zip_master);

				// The backup stores the structure in *.dump.sql and the data in *.ensayo.sql.
				string[] estructura = Directory.GetFiles(carpeta, "*.dump.sql");
				string[] datos = Directory.GetFiles(carpeta, "*.ensayo.sql");
				if (estructura.Length == 0 || datos.Length == 0)
				{
					lanzarExcepcion("El archivo de respaldo no contiene la base de datos");
				}

				EmitirEstado("Restaurando la estructura de la base de datos...");
				EjecutarScript(estructura[0]);
				EmitirEstado("Restaurando los datos de la base de datos...");
				EjecutarScript(datos[0]);

				foreach (string archivo in Directory.GetFiles(carpeta))
				{
					Utils.BorrarArchivo(archivo);
				}

				EmitirEstado("Proceso realizado correctamente");
				return true;
			}

			private void EjecutarScript(string ruta_sql)
			{
				DBConn conn = new DBConn();
				conn.Conectar();
				try
				{
					MySqlScript script = new MySqlScript(conn.ConexionDB, File.ReadAllText(ruta_sql));
					script.Execute();
				}
				catch (Exception ex)
				{
					lanzarExcepcion("No se ha podido restaurar la base de datos: " + ex.Message);
				}
				finally
				{
					conn.Desconectar();
				}
			}
		}
	}
}
