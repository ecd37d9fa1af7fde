/*
 * Builds filter and field dictionaries for the articulos table and passes them to DAODB.sQuery for
 * one select, one insert and several updates. Reads and the stock reset filter by company and,
 * when a branch is active, by that branch too. Single-row updates filter on the article's Id
 * alone. Numeric text has commas swapped for dots before it is sent, and dates are formatted as
 * "yyyy-MM-dd HH:mm:ss".
 */
using System;
using System.Collections.Generic;
using System.Data;
using DeltaGestion.Objetos;

namespace DeltaGestion.DAO
{
  internal sealed partial class ArticuloDAO
  {
    public static DataTable CargarPorIDRubro(int id_rubro)
    {
      Dictionary<string, string> parametros_de_filtrado = new Dictionary<string, string>();
      parametros_de_filtrado.Add("articulos.id_empresa", Configuracion.Parametros.Id_empresa.ToString());
      parametros_de_filtrado.Add("articulos.id_rubro", id_rubro.ToString());
      // With no active branch, the branch filter is skipped and rows of every branch of the
      // company are returned.
      if (Configuracion.SucursalActiva != null)
        parametros_de_filtrado.Add("articulos.id_sucursal", Configuracion.SucursalActiva.Id.ToString());
      return DAODB.sQuery(DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, parametros_de_filtrado).Tabla;
    }

    /// <summary>
    /// Returns whatever Registro() yields for the insert; the columns come from
    /// campos_update_insert.
    /// </summary>
    public static int Insertar(Articulo articulo)
    {
      Dictionary<string, string> campos = campos_update_insert(articulo);
      return DAODB.sQuery(DAODB.TipoQuery.INSERT, tabla_defecto, campos).Registro();
    }

    /// <summary>
    /// Writes the full field set from campos_update_insert to the row whose id equals articulo.Id.
    /// </summary>
    public static void Actualizar(Articulo articulo)
    {
      Dictionary<string, string> parametros_de_filtrado = new Dictionary<string, string>();
      parametros_de_filtrado.Add("articulos.id", articulo.Id.ToString());

      Dictionary<string, string> campos = campos_update_insert(articulo);

      DAODB daodb = DAODB.sQuery(DAODB.TipoQuery.UPDATE, tabla_defecto, campos, parametros_de_filtrado);
    }

    /// <summary>
    /// Differs from Actualizar only in the column set, which here comes from
    /// campos_update_insert_basicos.
    /// </summary>
    public static void ActualizarBasico(Articulo articulo)
    {
      Dictionary<string, string> parametros_de_filtrado = new Dictionary<string, string>();
      parametros_de_filtrado.Add("articulos.id", articulo.Id.ToString());

      Dictionary<string, string> campos = campos_update_insert_basicos(articulo);

      DAODB daodb = DAODB.sQuery(DAODB.TipoQuery.UPDATE, tabla_defecto, campos, parametros_de_filtrado);
    }

    /// <summary>
    /// Same single-row update, with the columns taken from campos_update_insert_costos_precios.
    /// </summary>
    public static void ActualizarCostosPrecios(Articulo articulo)
    {
      Dictionary<string, string> parametros_de_filtrado = new Dictionary<string, string>();
      parametros_de_filtrado.Add("articulos.id", articulo.Id.ToString());

      Dictionary<string, string> campos = campos_update_insert_costos_precios(articulo);

      DAODB daodb = DAODB.sQuery(DAODB.TipoQuery.UPDATE, tabla_defecto, campos, parametros_de_filtrado);
    }

    public static void ActualizarStockActual(Articulo articulo)
    {
      Dictionary<string, string> parametros_de_filtrado = new Dictionary<string, string>();
      parametros_de_filtrado.Add("articulos.id", articulo.Id.ToString());

      Dictionary<string, string> campos = new Dictionary<string, string>();
      // If the number's text uses a comma as its decimal separator, a value such as 12,5 is sent
      // as 12.5.
      campos.Add("stock_actual", articulo.Stock_actual.ToString().Replace(",", "."));

      DAODB daodb = DAODB.sQuery(DAODB.TipoQuery.UPDATE, tabla_defecto, campos, parametros_de_filtrado);
    }

    /// <summary>
    /// No id filter is used, so every article of the company gets stock_actual set to 0. If
    /// SucursalActiva is null, this spans all branches.
    /// </summary>
    public static void EstablecerStockCeroTodosLosArticulos()
    {
      Dictionary<string, string> parametros_de_filtrado = new Dictionary<string, string>();
      parametros_de_filtrado.Add("articulos.id_empresa", Configuracion.Parametros.Id_empresa.ToString());
      if (Configuracion.SucursalActiva != null)
        parametros_de_filtrado.Add("articulos.id_sucursal", Configuracion.SucursalActiva.Id.ToString());

      Dictionary<string, string> campos = new Dictionary<string, string>();
      campos.Add("stock_actual", "0");

      DAODB daodb = DAODB.sQuery(DAODB.TipoQuery.UPDATE, tabla_defecto, campos, parametros_de_filtrado);
    }

    public static void ActualizarStockPrometido(Articulo articulo)
    {
      Dictionary<string, string> parametros_de_filtrado = new Dictionary<string, string>();
      parametros_de_filtrado.Add("articulos.id", articulo.Id.ToString());

      Dictionary<string, string> campos = new Dictionary<string, string>();
      // The same comma-to-dot replacement as for stock_actual applies to stock_prometido.
      campos.Add("stock_prometido", articulo.Stock_prometido.ToString().Replace(",", "."));

      DAODB daodb = DAODB.sQuery(DAODB.TipoQuery.UPDATE, tabla_defecto, campos, parametros_de_filtrado);
    }

    public static void ActualizarFechaUltimoPrecio(Articulo articulo)
    {
      Dictionary<string, string> parametros_de_filtrado = new Dictionary<string, string>();
      parametros_de_filtrado.Add("articulos.id", articulo.Id.ToString());
      // DateTime.MinValue is treated as having no date, so ultimo_precio is sent as an empty
      // string.
      string ultimo_precio = string.Empty;
      if (articulo.Ultimo_precio != System.DateTime.MinValue)
      {
        // Copied into a local because ParseFecha takes its argument by ref, and a property cannot
        // be passed by ref.
        DateTime fecha = articulo.Ultimo_precio;
        ultimo_precio = DAODB.ParseFecha(ref fecha, "yyyy-MM-dd HH:mm:ss");
      }
      Dictionary<string, string> campos = new Dictionary<string, string>();
      campos.Add("ultimo_precio", ultimo_precio);

      DAODB daodb = DAODB.sQuery(DAODB.TipoQuery.UPDATE, tabla_defecto, campos, parametros_de_filtrado);
    }
  }
}
