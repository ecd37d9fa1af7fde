using DeltaGestion.Objetos;
using DeltaGestion.DAO;
using System.Collections.Generic;
using System;
using System.Data;

namespace DeltaGestion.Negocio
{
    /// <summary>
    /// Rubro negocio.
    /// </summary>
    internal sealed class RubroArticuloNegocio
    {
        /// <summary>
        /// Cargar.
        /// </summary>
        public enum Cargar
        {
            /// <summary>
            /// Por identifcador.
            /// </summary>
            Por_ID,

            //Por identificador del padre.
            Por_ID_Padre,

            /// <summary>
            /// Rubros principales.
            /// </summary>
            Principales,

            /// <summary>
            /// Rubros todos.
            /// </summary>
            Todos,

            /// <summary>
            /// Rubros todos sin agrupar.
            /// </summary>
            TodosSinAgrupar,

            /// <summary>
            /// Por nombre.
            /// </summary>
            PorNombre,

            /// <summary>
            /// Por código.
            /// </summary>
            PorCodigo,
            // Names the callers use for the same loads.
            Id = Por_ID, Codigo = PorCodigo, SoloEntidad = PorCodigo, Nombre = PorNombre
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public RubroArticuloNegocio()
        {
        }

        /// <summary>
        /// Contar rubros de artículos.
        /// </summary>
        /// <returns>Número</returns>
        public static int ContarRubrosArticulos()
        {
            // Stays at zero when there are no rows or when anything fails.
            var cantidad = 0;
            // Every exception is swallowed, so a connection failure cannot be told apart from a
            // table with zero rubros.
            try
            {
                var contadorDT = RubroArticuloDAO.Contar();

                if (contadorDT.Rows.Count > 0)
                {
                    // Reads the first column of the first row. Convert.ToInt32 accepts any numeric
                    // boxed type, but it throws on DBNull, and that exception is swallowed by the
                    // catch below.
                    cantidad = Convert.ToInt32(contadorDT.Rows[0][0]);
                }
            }
            catch
            {
            }

            return cantidad;
        }

        /// <summary>
        /// Cargar el rubro artículo según la forma de búsqueda
        /// </summary>
        /// <param name="rubro">Rubro artículo.</param>
        /// <param name="por">Carga por.</param>
        /// <param name="cargarPadresHijos">Carga padres hijos del rubro</param>
        /// <returns>El rubro artículo cargado</returns>
        public static RubroArticulo CargarRubroArticulo(RubroArticulo rubro, Cargar por, bool cargarPadresHijos)
        {
            // Only Por_ID, PorNombre and PorCodigo set this table. Any other value leaves it null,
            // and the Rows check below then throws.
            DataTable rubrosDT = null;

            switch (por)
            {
                case Cargar.Por_ID:
                    rubrosDT = RubroArticuloDAO.CargarPorID(rubro.Id);
                    break;

                case Cargar.PorNombre:
                    rubrosDT = RubroArticuloDAO.CargarPorNombre(rubro.Nombre);
                    break;

                case Cargar.PorCodigo:
                    rubrosDT = RubroArticuloDAO.CargarPorCodigo(rubro.Codigo);
                    break;
            }

            if (rubrosDT.Rows.Count > 0)
            {
                // The parent is built from ID_PADRE only when cargarPadresHijos is true. It holds
                // just the id, with no name or code.
                CompletarDatosRubroArticulo(rubrosDT.Rows[0], rubro, cargarPadresHijos);

                //carga los rubros hijos
                if (cargarPadresHijos)
                {
                    // This walks the whole subtree recursively, with one database query for every
                    // rubro in it.
                    rubro.Rubros_Hijos = CargarRubrosHijos(rubro);
                }
            }
            else
            {
                // When nothing is found the Id is reset to zero, so callers can test Id > 0 to see
                // whether the load succeeded, and a later save will insert.
                rubro.Id = 0;
            }

            //retorna el rubro cargado
            return rubro;
        }

        /// <summary>
        /// Cargar todos los artículos
        /// </summary>
        /// <param name="por">Tipo de carga</param>
        /// <param name="nombre">Nombre del rubro a cargar</param>
        /// <returns>La lista de artculos cargada</returns>
        public static List<RubroArticulo> CargarRubrosArticulos(Cargar por, string nombre = null)
        {
            // Stays empty for Por_ID, Por_ID_Padre and PorCodigo, so those values return an empty
            // list.
            var rubrosDT = new DataTable();
            var rubrosArticulos = new List<RubroArticulo>();

            switch (por)
            {
                case Cargar.TodosSinAgrupar:
                    rubrosArticulos = CargarRubrosArticulos(Cargar.Todos, nombre);
                    foreach (var rubro in rubrosArticulos)
                    {
                        rubro.Rubros_Hijos = CargarRubrosHijos(rubro);
                    }
                    break;

                case Cargar.Principales:
                    // Each parent is set from ID_PADRE as a stub that holds only the id.
                    rubrosDT = RubroArticuloDAO.CargarPrincipales();
                    if (rubrosDT.Rows.Count > 0)
                    {
                        foreach (DataRow registro in rubrosDT.Rows)
                        {
                            var rubro = new RubroArticulo();
                            CompletarDatosRubroArticulo(registro, rubro, true);
                            rubrosArticulos.Add(rubro);
                        }
                    }
                    break;

                case Cargar.PorNombre:
                    // When nombre is null, it is passed to the DAO unchanged.
                    rubrosDT = RubroArticuloDAO.CargarPorNombre(nombre);
                    if (rubrosDT.Rows.Count > 0)
                    {
                        foreach (DataRow registro in rubrosDT.Rows)
                        {
                            var rubro = new RubroArticulo();
                            CompletarDatosRubroArticulo(registro, rubro, true);
                            rubrosArticulos.Add(rubro);
                        }
                    }
                    break;

                case Cargar.Todos:
                    rubrosDT = RubroArticuloDAO.CargarTodos();
                    if (rubrosDT.Rows.Count > 0)
                    {
                        foreach (DataRow registro in rubrosDT.Rows)
                        {
                            var rubro = new RubroArticulo();
                            CompletarDatosRubroArticulo(registro, rubro, true);
                            rubrosArticulos.Add(rubro);
                        }
                    }
                    break;
            }    
            //retorna la lista de artículos
            return rubrosArticulos;
        }

        //Carga los rubros hijos de un rubro padre
        public static List<RubroArticulo> CargarRubrosHijos(RubroArticulo rubro_padre)
        {
            //instancia Tabla sql
            DataTable rubrosDT = null;
            //instancia lista de rubros hijos
            List<RubroArticulo> rubros = new List<RubroArticulo>();
            //Carga los rubros hijos
            rubrosDT = RubroArticuloDAO.CargarHijos(rubro_padre);

            //existen hijos
            if (rubrosDT.Rows.Count > 0)
            {
                //por cada registro
                foreach (DataRow registro in rubrosDT.Rows)
                {
                    //instancia rubro hijo
                    var rubroHijo = new RubroArticulo();
                    //Completa los datos de rubro artículo
                    CompletarDatosRubroArticulo(registro, rubroHijo);
                    //carga el padre
                    rubroHijo.Rubro_Padre = rubro_padre;
                    //agrega a la lista
                    rubros.Add(rubroHijo);
                }
            }

            //Por cada rubro cargado en la lista
            foreach (var rubro in rubros)
            {
                //Carga los rubros hijos de los hijos
                rubro.Rubros_Hijos = CargarRubrosHijos(rubro);
            }

            //retorna la lista con los rubros
            //si rubros.Count > 0 que posee hijos
            return rubros;
        }

        /// <summary>
        /// Guardar el rubro artículo en la base de datos
        /// </summary>
        /// <param name="rubro">Rubro artículo</param>
        /// <returns>El rubro actualizado desde la base de datos con identificador</returns>
        public static RubroArticulo GuardarRubroArticulo(RubroArticulo rubro)
        {
            // The decision depends on what the RubroArticulo(short) constructor does with the Id,
            // and not on rubro.Id read directly.
            if (new RubroArticulo(rubro.Id).Id > 0)
            {
                //Actualiza el rubro artículo
                RubroArticuloDAO.Actualizar(rubro);
            }
            else
            {
                //Inserta el rubro artículo
                rubro.Id = RubroArticuloDAO.Insertar(rubro);
            }

            //retorna el rubro con el identificador
            return rubro;
        }

        /// <summary>
        /// Eliminar un rubro artículo de la base de datos
        /// </summary>
        /// <param name="rubro">Artículo rubro.</param>
        public static void EliminarRubroArticulo(RubroArticulo rubro)
        {
            // Unlike EliminarRepresentante, this has no check on Id, so the DAO is always called.
            RubroArticuloDAO.Eliminar(rubro);
        }

        /// <summary>
        /// Elimina todos los rubros de artículo de la base de datos
        /// </summary>
        public static void EliminarTodosLosRubros()
        {
            // Removes every rubro with no filter applied.
            RubroArticuloDAO.EliminarTodosLosRubros();
        }

        /// <summary>
        /// Completa los datos del rubro artículo
        /// </summary>
        /// <param name="registro">Registro desde la base de datos en la tabla artículo rubro</param>
        /// <param name="rubro">Artículo rubro.</param>
        private static void CompletarDatosRubroArticulo(DataRow registro, RubroArticulo rubro, bool CargarRubroPadre = true)
        {
            //carga el identificador si no es null
            if (registro[RubroArticuloDAO.Columna.ID.ToString()] != DBNull.Value)
            {
                //asigna el identificador a la propiedad
                rubro.Id = Convert.ToInt16(registro[RubroArticuloDAO.Columna.ID.ToString()]);
            }

            //Carga el rubro artículo padre
            if (CargarRubroPadre)
            {
                //carga el identifcador del rubro si no es null
                if (registro[RubroArticuloDAO.Columna.ID_PADRE.ToString()] != DBNull.Value)
                {
                    //Carga el rubro padre
                    rubro.Rubro_Padre = new RubroArticulo(Convert.ToInt16(registro[RubroArticuloDAO.Columna.ID_PADRE.ToString()]));
                }
            }

            //asigna el código del rubro si no es null
            if (registro[RubroArticuloDAO.Columna.CODIGO.ToString()] != DBNull.Value)
            {
                //asigna el código del rubro artículo
                rubro.Codigo = registro[RubroArticuloDAO.Columna.CODIGO.ToString()].ToString();
            }

            //asigna el nombre del rubro si no es null
            if (registro[RubroArticuloDAO.Columna.NOMBRE.ToString()] != DBNull.Value)
            {
                //asiga el nombre del artículo rubro
                rubro.Nombre = registro[RubroArticuloDAO.Columna.NOMBRE.ToString()].ToString();
            }
        }
    }
}
