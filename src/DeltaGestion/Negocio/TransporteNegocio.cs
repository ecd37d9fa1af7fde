/*
 * Turns the DataTables returned by TransporteDAO into Transporte objects, and passes saves and
 * deletes straight through to that DAO. Both CargarTransportes overloads pick a DAO query from a
 * Cargar value. Each row then goes to CompletarDatosTransporte, which copies the non-null columns
 * onto the object and tidies its address and province. ObtenerMejorNombre builds a display label
 * from an entity that is already loaded. Every member is static, so no state is kept between
 * calls.
 */
namespace DeltaGestion.Negocio
{
    using DeltaGestion.DAO;
    using DeltaGestion.Objetos;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class TransporteNegocio
    {
        /// <summary>
        /// Returns the first cell of the DAO count table as an int. An empty table, or any
        /// exception while querying or converting, gives 0, so a failure looks the same as an empty
        /// store.
        /// </summary>
        public static int ContarTransportes()
        {
            int cantidad = 0;
            try
            {
                DataTable dt = TransporteDAO.Contar();
                if (dt.Rows.Count > 0)
                {
                    cantidad = Convert.ToInt32(dt.Rows[0][0]);
                }
            }
            catch
            {
            }
            return cantidad;
        }

        public static IEntidad CargarTransportes(Transporte transporte, Cargar por, bool CargaTelefonos = true, bool CargaProvincia = true, bool CargaPais = true, bool CargaCondicionVenta = true, bool CargaListaPrecio = true, bool CargaRepresentante = true)
        {
            DataTable dt = null;
            switch (por)
            {
                case Cargar.Por_Codigo:
                    dt = TransporteDAO.CargarPorCodigo(transporte.Codigo);
                    break;

                case Cargar.Por_Cuit:
                    dt = TransporteDAO.CargarPorCUIT(transporte.Cuit);
                    break;

                case Cargar.Por_ID:
                    dt = TransporteDAO.CargarPorID(transporte.Id);
                    break;

                // The current Id is read before transporte is replaced, so the result is a fresh
                // object. With no row returned, the Primero_Ingresado query is used, so navigation
                // wraps around. If that is empty too, a blank Transporte comes back.
                case Cargar.Por_IDSiguiente:
                    dt = TransporteDAO.CargarPorIDSiguiente(transporte.Id);
                    transporte = new Transporte();
                    if (dt.Rows.Count == 0)
                    {
                        dt = TransporteDAO.CargarPrimeroInsertado();
                    }
                    break;

                // Mirror of Por_IDSiguiente: with no row returned, it falls back to the
                // Ultimo_Ingresado query.
                case Cargar.Por_IDAnterior:
                    dt = TransporteDAO.CargarPorIDAnterior(transporte.Id);
                    transporte = new Transporte();
                    if (dt.Rows.Count == 0)
                    {
                        dt = TransporteDAO.CargarUltimoInsertado();
                    }
                    break;

                case Cargar.Primero_Ingresado:
                    dt = TransporteDAO.CargarPrimeroInsertado();
                    transporte = new Transporte();
                    break;

                case Cargar.Por_BusquedaRSocial:
                    dt = TransporteDAO.CargarBusquedaRSocial(transporte.Rsocial);
                    break;

                case Cargar.Ultimo_Ingresado:
                    dt = TransporteDAO.CargarUltimoInsertado();
                    transporte = new Transporte();
                    break;
            }
            // For Por_Codigo, Por_Cuit, Por_ID and Por_BusquedaRSocial, the caller's own object is
            // filled in place. On a miss it is returned with its previous values, so callers must
            // check a key field to detect one.
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    CompletarDatosTransporte(dt.Rows[0], transporte, CargaTelefonos, CargaProvincia, CargaPais, CargaCondicionVenta, CargaListaPrecio, CargaRepresentante);
                }
            }
            return transporte;
        }

        public static List<Transporte> CargarTransportes(Cargar por, string busqueda = null, decimal saldo = 0M, string filtro1 = null, string filtro2 = null, string filtro3 = null)
        {
            DataTable dt = null;
            List<Transporte> transportes = new List<Transporte>();
            bool CargaCondicionVenta = true;
            bool CargaTelefonos = true;
            switch (por)
            {
                case Cargar.Por_BusquedaRSocial:
                    dt = TransporteDAO.CargarBusquedaRSocial(busqueda);
                    break;

                case Cargar.Todos:
                    dt = TransporteDAO.CargarTodos();
                    break;
            }
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        Transporte transporte = new Transporte();
                        CompletarDatosTransporte(row, transporte, CargaTelefonos, true, true, CargaCondicionVenta, true, true);
                        transportes.Add(transporte);
                    }
                }
            }
            return transportes;
        }

        /// <summary>
        /// Matches on the exact runtime type, so subclasses and any other IEntidad get an empty
        /// string. A null argument throws NullReferenceException from GetType.
        /// </summary>
        public static string ObtenerMejorNombre(IEntidad interface_transporte)
        {
            string nombre = string.Empty;
            if (interface_transporte.GetType() == typeof(Transporte))
            {
                // Code first, then the social name or else the trade name, joined with " - ".
                // Codigo "T01" and Rsocial "Acme SA" give "T01 - Acme SA". Without a code, a name
                // is used alone.
                if (!string.IsNullOrEmpty(interface_transporte.Codigo))
                {
                    nombre = interface_transporte.Codigo;
                    if (!string.IsNullOrEmpty(interface_transporte.Rsocial))
                    {
                        nombre = nombre + " - " + interface_transporte.Rsocial;
                    }
                    else if (!string.IsNullOrEmpty(interface_transporte.Fantasia))
                    {
                        nombre = nombre + " - " + interface_transporte.Fantasia;
                    }
                }
                else if (!string.IsNullOrEmpty(interface_transporte.Rsocial))
                {
                    nombre = interface_transporte.Rsocial;
                }
                else if (!string.IsNullOrEmpty(interface_transporte.Fantasia))
                {
                    nombre = interface_transporte.Fantasia;
                }
            }
            // Trade name with the social name in parentheses: "Norte" and "Norte SRL" give "Norte
            // (Norte SRL)". Either one alone is used as is.
            if (interface_transporte.GetType() == typeof(Proveedor))
            {
                bool tieneFantasia = false;
                bool tieneRsocial = false;
                if (!string.IsNullOrEmpty(interface_transporte.Fantasia))
                {
                    nombre = interface_transporte.Fantasia;
                    tieneFantasia = true;
                }
                if (!string.IsNullOrEmpty(interface_transporte.Rsocial))
                {
                    tieneRsocial = true;
                    if (tieneFantasia)
                    {
                        nombre = nombre + " (";
                    }
                    nombre = nombre + interface_transporte.Rsocial;
                    if (tieneFantasia)
                    {
                        nombre = nombre + ")";
                    }
                }
                // With neither name, code and CUIT are joined: Codigo "P9" and Cuit 123 give "P9 -
                // CUIT Nro. 123". A CUIT of zero or less is left out.
                if (!tieneFantasia && !tieneRsocial)
                {
                    if (!string.IsNullOrEmpty(interface_transporte.Codigo))
                    {
                        nombre = interface_transporte.Codigo;
                    }
                    if (interface_transporte.Cuit > 0L)
                    {
                        if (!string.IsNullOrEmpty(nombre))
                        {
                            nombre = nombre + " - CUIT Nro. ";
                        }
                        long cuit = interface_transporte.Cuit;
                        nombre = nombre + cuit.ToString();
                    }
                }
            }
            return nombre;
        }

        public static DataTable TablaTransportes(Cargar por)
        {
            DataTable table = null;
            if (por == Cargar.Todos)
            {
                table = TransporteDAO.CargarTodos();
            }
            return table;
        }

        /// <summary>
        /// An Id above zero counts as a stored record and is updated. Otherwise the record is
        /// inserted and the DAO's returned Id is written back onto the object, so a second call
        /// updates it instead of inserting again.
        /// </summary>
        public static void GuardarTransporte(Transporte transporte)
        {
            if (transporte.Id > 0)
            {
                TransporteDAO.Actualizar(transporte);
            }
            else
            {
                transporte.Id = TransporteDAO.Insertar(transporte);
            }
        }

        public static void EliminarTransporte(Transporte transporte)
        {
            TransporteDAO.Eliminar(transporte);
        }

        public static void EliminarTodosLosTransportes()
        {
            TransporteDAO.EliminarTodosLosTransportes();
        }

        /// <summary>
        /// Copies each column only when it is not DBNull, so properties keep their earlier values
        /// for null columns. Each column read by name must exist in the row's table, because the
        /// DataRow indexer throws ArgumentException for an unknown name. Provincia is the only
        /// column checked before it is read.
        /// </summary>
        private static void CompletarDatosTransporte(DataRow registro, Transporte transporte, bool CargaTelefonos = true, bool CargaProvincia = true, bool CargaPais = true, bool CargaCondicionVenta = true, bool CargaListaPrecio = true, bool CargaRepresentante = true)
        {
            if (DBNull.Value != registro["Id"])
            {
                // Convert.ToInt16 throws OverflowException for an Id outside -32768 to 32767.
                transporte.Id = Convert.ToInt16(registro["Id"]);
            }
            if (DBNull.Value != registro["Codigo"])
            {
                transporte.Codigo = registro["Codigo"].ToString();
            }
            if (DBNull.Value != registro["Cuit"])
            {
                transporte.Cuit = Convert.ToInt64(registro["Cuit"]);
            }
            if (DBNull.Value != registro["Rsocial"])
            {
                transporte.Rsocial = registro["Rsocial"].ToString();
            }
            if (DBNull.Value != registro["Fantasia"])
            {
                transporte.Fantasia = registro["Fantasia"].ToString();
            }
            if (DBNull.Value != registro["Domicilio"])
            {
                transporte.Domicilio = registro["Domicilio"].ToString();
            }
            if (DBNull.Value != registro["Cod_post"])
            {
                transporte.Cod_post = registro["Cod_post"].ToString();
            }
            if (DBNull.Value != registro["Localidad"])
            {
                transporte.Localidad = registro["Localidad"].ToString();
            }
            // Removes the locality from the address when it is repeated there. "Calle 5 Villa Sur"
            // with Localidad "Villa Sur" gives "Calle 5". The case-insensitive branch uppercases
            // the whole address, so "Calle 5 villa sur" becomes "CALLE 5".
            if (!string.IsNullOrEmpty(transporte.Domicilio) && !string.IsNullOrEmpty(transporte.Localidad))
            {
                if (transporte.Domicilio.Contains(transporte.Localidad))
                {
                    transporte.Domicilio = transporte.Domicilio.Replace(transporte.Localidad, string.Empty).Trim();
                }
                else if (transporte.Domicilio.ToUpper().Contains(transporte.Localidad.ToUpper()))
                {
                    transporte.Domicilio = transporte.Domicilio.ToUpper().Replace(transporte.Localidad.ToUpper(), string.Empty).Trim();
                }
                else if (transporte.Localidad.Contains(" - "))
                {
                    string parte = transporte.Localidad.Split(new char[] { '-' })[1].Trim();
                    if (transporte.Domicilio.ToUpper().Contains(" - " + parte.ToUpper()))
                    {
                        transporte.Domicilio = transporte.Domicilio.ToUpper().Replace(" - " + parte.ToUpper(), string.Empty).Trim();
                    }
                    else if (transporte.Domicilio.ToUpper().Contains(parte.ToUpper()))
                    {
                        transporte.Domicilio = transporte.Domicilio.ToUpper().Replace(parte.ToUpper(), string.Empty).Trim();
                    }
                }
            }
            if (DBNull.Value != registro["Zona"])
            {
                transporte.Zona = registro["Zona"].ToString();
            }
            // With CargaProvincia, the province comes from Cod_Pcia through the Provincia(short)
            // constructor. Without it, a Provincia column supplies the id and name directly, with
            // 0 and an empty string standing in for nulls.
            if (CargaProvincia)
            {
                if (DBNull.Value != registro["Cod_Pcia"])
                {
                    transporte.Provincia = new Provincia(Convert.ToInt16(registro["Cod_Pcia"]));
                }
            }
            else if (registro.Table.Columns.Contains("Provincia"))
            {
                short idProvincia = 0;
                string nombreProvincia = string.Empty;
                if (DBNull.Value != registro["Cod_Pcia"])
                {
                    idProvincia = Convert.ToInt16(registro["Cod_Pcia"]);
                }
                if (DBNull.Value != registro["Provincia"])
                {
                    nombreProvincia = registro["Provincia"].ToString();
                }
                transporte.Provincia = new Provincia
                {
                    Id = idProvincia,
                    Nombre = nombreProvincia
                };
            }
            // Ensures callers never see a null Provincia. An object passed in with a province
            // keeps it.
            if (transporte.Provincia == null)
            {
                transporte.Provincia = new Provincia();
            }
            // Convert.ToSByte accepts only -128 to 127 for Cod_Pais.
            if (CargaPais && (DBNull.Value != registro["Cod_Pais"]))
            {
                transporte.Pais = new Pais(Convert.ToSByte(registro["Cod_Pais"]));
            }
            if (DBNull.Value != registro["Telefonos"])
            {
                transporte.Telefono = registro["Telefonos"].ToString();
            }
            if (DBNull.Value != registro["Email"])
            {
                transporte.Email = registro["Email"].ToString();
            }
            if (DBNull.Value != registro["Observaciones"])
            {
                transporte.Observaciones = registro["Observaciones"].ToString();
            }
        }

        /// <summary>
        /// Each load method handles only part of these values. The aliases share values with
        /// Por_ID, Por_Codigo and Por_Cuit, so they reach the same case labels.
        /// </summary>
        public enum Cargar
        {
            Por_Codigo,
            Por_Cuit,
            Por_ID,
            Por_BusquedaRSocial,
            Ultimo_Ingresado,
            Por_IDSiguiente,
            Por_IDAnterior,
            Primero_Ingresado,
            Todos,
            // Names the callers use for the same loads.
            PorId = Por_ID, PorCodigo = Por_Codigo, PorCUIT = Por_Cuit
        }
    }
}
