/*
 * Reads payment rows and document rows through DAODB. Each method fills filter, join, order and
 * limit structures, passes them with a table and column list to DAODB.ArmarQuery, runs the
 * resulting text through DAODB.sQuery, and returns its Tabla. The payment methods use tabla_pagos
 * and campos_select_pagos, while CargarPrimeroInsertado and CargarUltimoInsertado use
 * tabla_documentos and campos_select, all fields shared with the rest of the partial class.
 * ObtenerPagosConSaldoPendiente skips ArmarQuery and formats its query text from a resource
 * template instead. Field names, query types and flags are read from Support.ResourceStrings or
 * Support.IntConstants rather than written inline.
 */
namespace DeltaGestion.DAO
{
  internal sealed partial class DocumentoDAO
  {

    /// <summary>
    /// Returns the payment rows that match id_documento on one filter key, joined through a
    /// two-entry relation list and ordered by a single key. CargarPagosPorMedioDePago rebuilds the
    /// same join and order structures separately, and neither method shares the other's objects.
    /// </summary>
    public static System.Data.DataTable CargarPagosAsociados(int id_documento)
    {
      System.Collections.Generic.Dictionary<string, string> filtros = new System.Collections.Generic.Dictionary<string, string>();
      // The filter dictionary maps a key to the value to match, and the id is passed as text.
      filtros.Add(Support.ResourceStrings.GetString(98385), id_documento.ToString());

      // joins holds one entry whose value is a list of two dictionaries added in this order: first
      // campos with one pair, then claves with two entries.
      System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>> joins = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>>();
      System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>> relaciones = new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>();
      System.Collections.Generic.Dictionary<string, string> campos = new System.Collections.Generic.Dictionary<string, string>();
      campos.Add(Support.ResourceStrings.GetString(62947), Support.ResourceStrings.GetString(114425));
      relaciones.Add(campos);
      System.Collections.Generic.Dictionary<string, string> claves = new System.Collections.Generic.Dictionary<string, string>();
      // Each claves key is mapped to itself, so the same name appears on both sides of the pair.
      claves.Add(Support.ResourceStrings.GetString(98813), Support.ResourceStrings.GetString(98813));
      claves.Add(Support.ResourceStrings.GetString(99164), Support.ResourceStrings.GetString(99164));
      relaciones.Add(claves);
      joins.Add(Support.ResourceStrings.GetString(482393), relaciones);

      System.Collections.Generic.Dictionary<string, string> orden = new System.Collections.Generic.Dictionary<string, string>();
      // The order key is the same resource key that CargarPagoPorID filters on.
      // CargarUltimoInsertado pairs that key with a different order value.
      orden.Add(Support.ResourceStrings.GetString(62947), Support.ResourceStrings.GetString(473878));

      // The limit starts as the default Point and is then reset to Point.Empty;
      // CargarPrimeroInsertado and CargarUltimoInsertado instead pass an explicit Point.
      System.Drawing.Point limite = default(System.Drawing.Point);
      limite = System.Drawing.Point.Empty;
      // The query type and the remaining arguments come from integer constants. Most are turned
      // into booleans by comparing them with zero, and the one passed bare after the first two
      // sQuery flags stays an int. Only the Tabla of the sQuery result is returned.
      return DAODB.sQuery(DAODB.ArmarQuery((DAODB.TipoQuery)Support.IntConstants.Get(291144), tabla_pagos, campos_select_pagos, filtros, orden, limite, joins, null, Support.IntConstants.Get(291148) != 0, Support.IntConstants.Get(291152) != 0, null), Support.IntConstants.Get(291156) != 0, Support.IntConstants.Get(291160) != 0, Support.IntConstants.Get(291164), Support.IntConstants.Get(291168) != 0, Support.IntConstants.Get(291172) != 0, Support.IntConstants.Get(291176) != 0, Support.IntConstants.Get(291180) != 0, Support.IntConstants.Get(291184) != 0).Tabla;
    }

    /// <summary>
    /// Returns payments that match id_medio_pago, optionally narrowed by dates. Each supplied bound
    /// is formatted with the same resource format string and written into a filter key as condition
    /// text, paired with a fixed resource value, so the date text must match what the built query
    /// expects.
    /// </summary>
    public static System.Data.DataTable CargarPagosPorMedioDePago(int id_medio_pago, System.Nullable<System.DateTime> FDesde = null, System.Nullable<System.DateTime> FHasta = null)
    {
      System.Drawing.Point limite = default(System.Drawing.Point);
      System.Collections.Generic.Dictionary<string, string> filtros = new System.Collections.Generic.Dictionary<string, string>();
      filtros.Add(Support.ResourceStrings.GetString(99164), id_medio_pago.ToString());
      System.DateTime fecha;
      // The three guarded blocks are mutually exclusive: both dates, only FDesde, or only FHasta.
      // With neither date, no date filter is added and only the payment-method filter applies.
      if (FDesde.HasValue)
      {
        if (FHasta.HasValue)
        {
          // The both-dates condition is assembled in a string array whose size and slot indices
          // come from constants: a prefix, the formatted FDesde, a middle piece, the formatted
          // FHasta and a closing piece. The constants must put these five pieces in distinct slots
          // inside the array. An index outside the array throws IndexOutOfRangeException, and
          // string.Concat treats any unfilled null slot as empty.
          string[] partes = new string[Support.IntConstants.Get(291188)];
          partes[Support.IntConstants.Get(291192)] = Support.ResourceStrings.GetString(489192);
          int indiceDesde = Support.IntConstants.Get(291196);
          fecha = FDesde.Value;
          partes[indiceDesde] = fecha.ToString(Support.ResourceStrings.GetString(2561));
          partes[Support.IntConstants.Get(291200)] = Support.ResourceStrings.GetString(488792);
          int indiceHasta = Support.IntConstants.Get(291204);
          fecha = FHasta.Value;
          partes[indiceHasta] = fecha.ToString(Support.ResourceStrings.GetString(2561));
          partes[Support.IntConstants.Get(291208)] = Support.ResourceStrings.GetString(863);
          // The whole condition becomes the dictionary key, so Add would throw if an identical key
          // were already present.
          filtros.Add(string.Concat(partes), Support.ResourceStrings.GetString(478472));
        }
      }
      if (FDesde.HasValue)
      {
        if (!FHasta.HasValue)
        {
          // With only FDesde set, the key is this opening text, then the formatted FDesde, then
          // the same closing text used in the both-dates case.
          string condicion = Support.ResourceStrings.GetString(489231);
          fecha = FDesde.Value;
          filtros.Add(string.Concat(condicion, fecha.ToString(Support.ResourceStrings.GetString(2561)), Support.ResourceStrings.GetString(863)), Support.ResourceStrings.GetString(478472));
        }
      }
      if (!FDesde.HasValue)
      {
        if (FHasta.HasValue)
        {
          // With only FHasta set, the key has the same shape as the FDesde-only case but uses its
          // own opening text.
          string condicion = Support.ResourceStrings.GetString(489260);
          fecha = FHasta.Value;
          filtros.Add(string.Concat(condicion, fecha.ToString(Support.ResourceStrings.GetString(2561)), Support.ResourceStrings.GetString(863)), Support.ResourceStrings.GetString(478472));
        }
      }

      System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>> joins = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>>();
      System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>> relaciones = new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>();
      System.Collections.Generic.Dictionary<string, string> campos = new System.Collections.Generic.Dictionary<string, string>();
      campos.Add(Support.ResourceStrings.GetString(62947), Support.ResourceStrings.GetString(114425));
      relaciones.Add(campos);
      System.Collections.Generic.Dictionary<string, string> claves = new System.Collections.Generic.Dictionary<string, string>();
      claves.Add(Support.ResourceStrings.GetString(98813), Support.ResourceStrings.GetString(98813));
      claves.Add(Support.ResourceStrings.GetString(99164), Support.ResourceStrings.GetString(99164));
      relaciones.Add(claves);
      joins.Add(Support.ResourceStrings.GetString(482393), relaciones);

      System.Collections.Generic.Dictionary<string, string> orden = new System.Collections.Generic.Dictionary<string, string>();
      orden.Add(Support.ResourceStrings.GetString(62947), Support.ResourceStrings.GetString(473878));

      int tipo = Support.IntConstants.Get(291212);
      // Point.Empty is (0,0), the same value as the default the variable already holds, so the
      // limit does not change.
      limite = System.Drawing.Point.Empty;
      return DAODB.sQuery(DAODB.ArmarQuery((DAODB.TipoQuery)tipo, tabla_pagos, campos_select_pagos, filtros, orden, limite, joins, null, Support.IntConstants.Get(291216) != 0, Support.IntConstants.Get(291220) != 0, null), Support.IntConstants.Get(291224) != 0, Support.IntConstants.Get(291228) != 0, Support.IntConstants.Get(291232), Support.IntConstants.Get(291236) != 0, Support.IntConstants.Get(291240) != 0, Support.IntConstants.Get(291244) != 0, Support.IntConstants.Get(291248) != 0, Support.IntConstants.Get(291252) != 0).Tabla;
    }

    /// <summary>
    /// Looks up payments by filtering on id. No order and no joins are passed, so the rows come
    /// back in whatever order the query yields.
    /// </summary>
    public static System.Data.DataTable CargarPagoPorID(int id)
    {
      System.Collections.Generic.Dictionary<string, string> filtros = new System.Collections.Generic.Dictionary<string, string>();
      filtros.Add(Support.ResourceStrings.GetString(62947), id.ToString());
      int tipo = Support.IntConstants.Get(291256);
      System.Drawing.Point limite = default(System.Drawing.Point);
      limite = System.Drawing.Point.Empty;
      return DAODB.sQuery(DAODB.ArmarQuery((DAODB.TipoQuery)tipo, tabla_pagos, campos_select_pagos, filtros, null, limite, null, null, Support.IntConstants.Get(291260) != 0, Support.IntConstants.Get(291264) != 0, null), Support.IntConstants.Get(291268) != 0, Support.IntConstants.Get(291272) != 0, Support.IntConstants.Get(291276), Support.IntConstants.Get(291280) != 0, Support.IntConstants.Get(291284) != 0, Support.IntConstants.Get(291288) != 0, Support.IntConstants.Get(291292) != 0, Support.IntConstants.Get(291296) != 0).Tabla;
    }

    /// <summary>
    /// Builds a query with the same filter key as CargarPagosAsociados and a query type from
    /// constants, then discards the sQuery result. Its only effect is whatever running that query
    /// does.
    /// </summary>
    public static void BorrarPagosAsociados(int id_documento)
    {
      System.Collections.Generic.Dictionary<string, string> filtros = new System.Collections.Generic.Dictionary<string, string>();
      filtros.Add(Support.ResourceStrings.GetString(98385), id_documento.ToString());
      int tipo = Support.IntConstants.Get(291300);
      System.Drawing.Point limite = default(System.Drawing.Point);
      limite = System.Drawing.Point.Empty;
      DAODB.sQuery(DAODB.ArmarQuery((DAODB.TipoQuery)tipo, tabla_pagos, campos_select_pagos, filtros, null, limite, null, null, Support.IntConstants.Get(291304) != 0, Support.IntConstants.Get(291308) != 0, null), Support.IntConstants.Get(291312) != 0, Support.IntConstants.Get(291316) != 0, Support.IntConstants.Get(291320), Support.IntConstants.Get(291324) != 0, Support.IntConstants.Get(291328) != 0, Support.IntConstants.Get(291332) != 0, Support.IntConstants.Get(291336) != 0, Support.IntConstants.Get(291340) != 0);
    }

    public static System.Data.DataTable ObtenerPagosConSaldoPendiente(short cuenta_tipo_composicion, short id_medio_pago = 0)
    {
      // The first format pass fills the template with cuenta_tipo_composicion.
      string consulta = string.Format(Support.ResourceStrings.GetString(489289), cuenta_tipo_composicion.ToString());
      // The payment-method clause is appended only when id_medio_pago exceeds a constant
      // threshold. The default of 0 is compared against the same threshold.
      if (id_medio_pago > Support.IntConstants.Get(291344))
      {
        consulta = consulta + Support.ResourceStrings.GetString(490731) + id_medio_pago;
      }
      // The second format pass runs over the whole text, including the appended clause. Any brace
      // left after the first pass is read as a placeholder here, and an unmatched one throws
      // FormatException.
      consulta = string.Format(consulta, Support.ResourceStrings.GetString(33656));
      return DAODB.sQuery(consulta, Support.IntConstants.Get(291348) != 0, Support.IntConstants.Get(291352) != 0, Support.IntConstants.Get(291356), Support.IntConstants.Get(291360) != 0, Support.IntConstants.Get(291364) != 0, Support.IntConstants.Get(291368) != 0, Support.IntConstants.Get(291372) != 0, Support.IntConstants.Get(291376) != 0).Tabla;
    }

    /// <summary>
    /// Reads from the documents table, not the payments table, ordered by the same key as the
    /// payment queries. The limit is an explicit Point built from two constants.
    /// </summary>
    public static System.Data.DataTable CargarPrimeroInsertado()
    {
      System.Collections.Generic.Dictionary<string, string> orden = new System.Collections.Generic.Dictionary<string, string>();
      orden.Add(Support.ResourceStrings.GetString(62947), Support.ResourceStrings.GetString(473878));
      System.Drawing.Point limite = new System.Drawing.Point(Support.IntConstants.Get(291380), Support.IntConstants.Get(291384));
      return DAODB.sQuery(DAODB.ArmarQuery((DAODB.TipoQuery)Support.IntConstants.Get(291388), tabla_documentos, campos_select, null, orden, limite, null, null, Support.IntConstants.Get(291392) != 0, Support.IntConstants.Get(291396) != 0, null), Support.IntConstants.Get(291400) != 0, Support.IntConstants.Get(291404) != 0, Support.IntConstants.Get(291408), Support.IntConstants.Get(291412) != 0, Support.IntConstants.Get(291416) != 0, Support.IntConstants.Get(291420) != 0, Support.IntConstants.Get(291424) != 0, Support.IntConstants.Get(291428) != 0).Tabla;
    }

    /// <summary>
    /// Matches CargarPrimeroInsertado except for the order value and the constants it reads. If
    /// those constants are equal, the two methods differ only in the order value.
    /// </summary>
    public static System.Data.DataTable CargarUltimoInsertado()
    {
      System.Collections.Generic.Dictionary<string, string> orden = new System.Collections.Generic.Dictionary<string, string>();
      orden.Add(Support.ResourceStrings.GetString(62947), Support.ResourceStrings.GetString(480932));
      System.Drawing.Point limite = new System.Drawing.Point(Support.IntConstants.Get(291432), Support.IntConstants.Get(291436));
      return DAODB.sQuery(DAODB.ArmarQuery((DAODB.TipoQuery)Support.IntConstants.Get(291440), tabla_documentos, campos_select, null, orden, limite, null, null, Support.IntConstants.Get(291444) != 0, Support.IntConstants.Get(291448) != 0, null), Support.IntConstants.Get(291452) != 0, Support.IntConstants.Get(291456) != 0, Support.IntConstants.Get(291460), Support.IntConstants.Get(291464) != 0, Support.IntConstants.Get(291468) != 0, Support.IntConstants.Get(291472) != 0, Support.IntConstants.Get(291476) != 0, Support.IntConstants.Get(291480) != 0).Tabla;
    }
  }
}
