using System.Collections.Generic;
using DeltaGestion.Objetos;
using DeltaGestion.DAO;
using System.Data;

namespace DeltaGestion.Negocio
{
    /// <summary>
    /// Clase Representante y Proveedor
    /// </summary>
    public class RepresentanteNegocio
    {
        /// <summary>
        /// Selects the query used by the load methods. CargarRepresentantes acts only on
        /// Por_EmpresaID, and CargarRepresentante acts on every value except Por_EmpresaID.
        /// </summary>
        public enum Cargar
        {
            /// <summary>
            /// socios de negocio por id
            /// </summary>
            Por_ID,
            /// <summary>
            /// socios de negocio por código
            /// </summary>
            Por_Codigo,
            /// <summary>
            /// socio de negocio por nombre
            /// </summary>
            Por_Nombre,
            /// <summary>
            /// socios de negocio por id de empresa
            /// </summary>
            Por_EmpresaID,
            //socio de negocio ultimo ingresado
            Ultimo_Ingresado,
            // Names the callers use for the same loads.
            Id = Por_ID, Codigo = Por_Codigo, Todos = Por_EmpresaID
        }

        /// <summary>
        /// The members are all static, so an instance carries no state.
        /// </summary>
        public RepresentanteNegocio()
        {
        }

        /// <summary>
        ///  carga una lista de r todos los socios de negocio desde la base de datos según tipo de consulta
        /// </summary>
        /// <returns>Lista de socios de negocio</returns>
        public static List<Representante> CargarRepresentantes(Cargar por, int id_empresa = 0)
        {
            //instancia lista de clietes
            List<Representante> representantes_list = new List<Representante>();
            //instancia Tabla sql
            DataTable Representantes = null; ;
            //evalúa por qué medio se hará la consulta
            if (por == Cargar.Por_EmpresaID)
            {
                //es necesario el id de la empresa para consultar
                if (id_empresa == 0)
                {
                    //esta cargado el dato en el sistema cargar id de la emrpesa del sistema
                    id_empresa = Configuracion.Parametros.Id_empresa;
                }

                //Carga datos de representantes por id de empresa
                Representantes = RepresentanteDAO.CargarPorIDEmpresa(id_empresa);
            }

            // Every value of por other than Por_EmpresaID leaves the table null, so these calls
            // return an empty list rather than throwing.
            if (Representantes != null)
            {
                // Each row becomes a new Representante, so the list holds one object per row in
                // the order the table returns them.
                if (Representantes.Rows.Count > 0)
                {
                    //Por cada Representante
                    foreach (DataRow registro in Representantes.Rows)
                    {
                        //Completa los datos de Representante
                        representantes_list.Add(CompletarDatosRepresentante(registro, new Representante()));
                    }
                }
            }
            //retorna lista de Representantes
            return representantes_list;
        }

        /// <summary>
        /// Carga un representante segun tipo de consulta
        /// </summary>
        /// <param name="representante">Representante.</param>
        /// <returns>Objeto Representante completo</returns>
        public static Representante CargarRepresentante(Representante representante, Cargar por)
        {
            //instancia Tabla sql
            DataTable registrosDT = null;

            //switch para evaluar por qué medio se hará la consulta
            switch (por)
            {
                //carga por id
                case Cargar.Por_ID:
                    // Each case reads one field of the representante passed in, so that field must
                    // be set before the call.
                    registrosDT = RepresentanteDAO.CargarPorID(representante.Id);
                    break;

                //carga por codigo
                case Cargar.Por_Codigo:
                    registrosDT = RepresentanteDAO.CargarPorCodigo(representante.Codigo);
                    break;

                //carga por Nombre
                case Cargar.Por_Nombre:
                    registrosDT = RepresentanteDAO.CargarPorNombre(representante.Nombre);
                    break;

                //ultimo representante agregado
                case Cargar.Ultimo_Ingresado:
                    // Only this case ignores the contents of representante. It takes the most
                    // recent row whatever fields are already set.
                    registrosDT = RepresentanteDAO.CargarUltimoInsertado();
                    break;
            }

            // With Por_EmpresaID no case matches, so registrosDT stays null and this line throws a
            // NullReferenceException. When the query finds no rows, the same object comes back
            // with only the fields that were already set.
            if (registrosDT.Rows.Count > 0)
            {
                //Completa los datos de Representante
                representante = CompletarDatosRepresentante(registrosDT.Rows[0], representante);
            }

            //retorna el Representante
            return representante;
        }

        /// <summary>
        /// Inserta o actualiza un Representante en la base de datos
        /// </summary>
        /// <param name="representante">Representante a guardar.</param>
        /// <returns>id Representante</returns>
        public static int GuardarRepresentante(Representante representante)
        {
            //si el id del Representante es mayor a 0 actualiza
            if (representante.Id > 0)
            {
                // Any positive Id counts as an existing row. Zero or a negative Id always leads to
                // an insert.
                ActualizarRepresentante(representante);
            }
            else //inserta
            {
                // The new id is a short widened into Id, so it can never go past 32767.
                representante.Id = InsertarRepresentante(representante);
            }

            //retorna el id de Representante
            return representante.Id;
        }

        /// <summary>
        /// Inserta el Representante en la base de datos
        /// </summary>
        /// <returns>id Representante</returns>
        /// <param name="Representante">El Representante a guardar.</param>
        private static short InsertarRepresentante(Representante representante)
        {
            //returna el id del Representante insertado
            return RepresentanteDAO.Insertar(representante);
        }

        /// <summary>
        /// Actualiza el Representante en la base de datos
        /// </summary>
        /// <param name="Representante">El Representante a guardar.</param>
        private static void ActualizarRepresentante(Representante representante)
        {
            // Nothing is returned here, so the caller keeps the Id it already had.
            RepresentanteDAO.Actualizar(representante);
        }

        /// <summary>
        /// Elimina el Representante en la base de datos
        /// </summary>
        /// <param name="Representante">El Representante a eliminar.</param>
        public static void EliminarRepresentante(Representante representante)
        {
            //el representante debe estar cargado
            if (representante.Id > 0)
            {
                // An Id of zero or below is skipped without any error, so deleting an unsaved
                // representante does nothing.
                RepresentanteDAO.Eliminar(representante);
            }
        }

        /// <summary>
        /// Completa los datos de Representante
        /// </summary>
        /// <returns>El Representante cargado.</returns>
        /// <param name="registro">Registro sql.</param>
        /// <param name="representante">Representante</param>
        private static Representante CompletarDatosRepresentante(DataRow registro, Representante representante)
        {
            //asigna el id si está cargado
            if (registro[RepresentanteDAO.Columna.Id.ToString()] != System.DBNull.Value)
            {
                // This direct cast needs the column to come back as a boxed short. A column of any
                // other integer type throws InvalidCastException.
                representante.Id = (short)registro[RepresentanteDAO.Columna.Id.ToString()];
            }

            //asigna el codigo si está cargado
            if (registro[RepresentanteDAO.Columna.Codigo.ToString()] != System.DBNull.Value)
            {
                // Each field is assigned only when it is not DBNull, so a null column keeps
                // whatever value the object already had.
                representante.Codigo = registro[RepresentanteDAO.Columna.Codigo.ToString()].ToString();
            }

            //asigna el nombre si está cargado
            if (registro[RepresentanteDAO.Columna.Nombre.ToString()] != System.DBNull.Value)
            {
                representante.Nombre = registro[RepresentanteDAO.Columna.Nombre.ToString()].ToString();
            }

            //asigna la comision del representante si está cargado
            if (registro[RepresentanteDAO.Columna.Comision.ToString()] != System.DBNull.Value)
            {
                // This direct cast needs a boxed decimal. A double or float column throws instead
                // of converting.
                representante.Comision = (decimal)registro[RepresentanteDAO.Columna.Comision.ToString()];
            }

            // The same object passed in is mutated and then returned, so the caller's reference
            // and the return value are the same instance.
            return representante;
        }
    }
}
