using System;
using System.Collections.Generic;
using DeltaGestion.Objetos;
using System.Data;
using DeltaGestion.DAO;

namespace DeltaGestion.Negocio
{
    /// <summary>
    /// Business rules for article brands; lists and single loads share CompletarDatosMarcaArticulo.
    /// </summary>
    public class MarcasArticuloNegocio
    {
        public enum Cargar
        {
            Por_ID, Por_Codigo, Por_NombreMarca, Por_EmpresaID,
            // Names the callers use for the same loads.
            PorID = Por_ID, PorCodigo = Por_Codigo, PorNombre = Por_NombreMarca, NO = Por_NombreMarca, Todos = Por_EmpresaID
        };

        /// <summary>
        /// Only Por_EmpresaID fills the list; other options return an empty list.
        /// </summary>
        public static List<MarcaArticulo> CargarMarcasArticulos(Cargar por, int id_empresa = 0)
        {
            List<MarcaArticulo> marcarticulos = new List<MarcaArticulo>();
            DataTable dt = null;

            // Carga las marcas
            if (por == Cargar.Por_EmpresaID)
            {
                // Si no se ha definido un parámetro, se cargan las marcas de la empresa actual
                if (id_empresa == 0)
                    id_empresa = Configuracion.Parametros.Id_empresa;

                dt = MarcaArticuloDAO.CargarPorIDEmpresa(id_empresa);
            }

            // Completa los datos si el recuento de la tabla "dt" es mayor que 0
            if (dt != null)
                if (dt.Rows.Count > 0)
                    foreach (DataRow registro in dt.Rows)
                        marcarticulos.Add(CompletarDatosMarcaArticulo(registro, new MarcaArticulo()));

            return marcarticulos;
        }

        public static MarcaArticulo CargarMarcaArticulo(MarcaArticulo marca_articulo, Cargar por)
        {
            DataTable dt = null;

            // Por_EmpresaID has no case here, so it leaves dt null and the brand comes back as
            // passed in.
            switch (por)
            {
                case Cargar.Por_ID:
                    // Carga los datos si se desea cargar por el ID único
                    dt = MarcaArticuloDAO.CargarPorID(marca_articulo.Id);
                    break;
                case Cargar.Por_Codigo:
                    // Carga los datos si se desea cargar por el codigo único
                    dt = MarcaArticuloDAO.CargarPorCodigo(marca_articulo.Codigo);
                    break;
                case Cargar.Por_NombreMarca:
                    // Carga los datos si se desea cargar por el nombre de la marca
                    dt = MarcaArticuloDAO.CargarPorNombre(marca_articulo.Nombre);
                    break;
            }

            // Completa los datos si el recuento de la tabla "dt" es mayor que 0
            if (dt != null && dt.Rows.Count > 0)
                marca_articulo = CompletarDatosMarcaArticulo(dt.Rows[0], marca_articulo);

            return marca_articulo;
        }

        public static int GuardarMarcaArticulo(MarcaArticulo marca_articulo)
        {
            if (marca_articulo.Id > 0)
                ActualizarMarcaArticulo(marca_articulo);
            else
                marca_articulo.Id = InsertarMarcaArticulo(marca_articulo);

            return marca_articulo.Id;
        }

        static short InsertarMarcaArticulo(MarcaArticulo marca_articulo)
        {
            return MarcaArticuloDAO.Insertar(marca_articulo);
        }

        static void ActualizarMarcaArticulo(MarcaArticulo marca_articulo)
        {
            MarcaArticuloDAO.Actualizar(marca_articulo);
        }

        public static void EliminarMarcaArticulo(MarcaArticulo marca_articulo)
        {
            // Objects with no id are ignored, since they were never saved.
            if (marca_articulo.Id > 0)
                MarcaArticuloDAO.Eliminar(marca_articulo);
        }

        /// <summary>
        /// Removes every brand in one call, with no company filter shown here.
        /// </summary>
        public static void EliminarTodasLasMarcas()
        {
            MarcaArticuloDAO.EliminarTodasLasMarcas();
        }

        /// <summary>
        /// A null column leaves the matching property with whatever the object already held.
        /// </summary>
        private static MarcaArticulo CompletarDatosMarcaArticulo(DataRow registro, MarcaArticulo marca_articulo)
        {
            // Comprueba que ninguno de los campos sea nulo antes de desempaquetar el "DataRow"
            if (DBNull.Value != registro[ColumnasMarcaArticulo.id.ToString()])
                marca_articulo.Id = Convert.ToInt32(registro[ColumnasMarcaArticulo.id.ToString()]);

            if (DBNull.Value != registro[ColumnasMarcaArticulo.codigo.ToString()])
                marca_articulo.Codigo = Convert.ToString(registro[ColumnasMarcaArticulo.codigo.ToString()]);

            if (DBNull.Value != registro[ColumnasMarcaArticulo.nombre.ToString()])
                marca_articulo.Nombre = Convert.ToString(registro[ColumnasMarcaArticulo.nombre.ToString()]);

            if (DBNull.Value != registro[ColumnasMarcaArticulo.factor_cambio.ToString()])
                marca_articulo.Factor_cambio = Convert.ToDecimal(registro[ColumnasMarcaArticulo.factor_cambio.ToString()]);

            return marca_articulo;
        }
    }
}
