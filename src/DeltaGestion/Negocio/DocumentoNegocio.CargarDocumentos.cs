/*
 * Builds a list of documents for one selection mode chosen by the Cargar value: a switch runs the
 * matching DocumentoDAO query, and each returned DataRow becomes a Documento, either by filling a
 * new object through CompletarDatosDocumento or by loading it by id through the Documento
 * constructor. Most modes add every row as it comes. The parent/child relation modes also work out
 * how much of a balance is imputed to each related document, and the date-range mode reports
 * progress through Emitir_NuevoEstado. Many parameters matter to only some modes, and a Cargar
 * value with no case returns an empty list.
 */
using DeltaGestion.Objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DeltaGestion.Negocio
{
    using B = Boolean;
    using DAO = DeltaGestion.DAO.DocumentoDAO;
    using L = List<PuntoVenta>;
    using O = Objetos.Documento;
    using P = DeltaGestion.Objetos.Documento.TipoDocum;
    using RD = Objetos.Documento.RegimenDocumento;
    using S = String;

    internal sealed partial class DocumentoNegocio
    {
        /// <summary>
        /// Returns a new list that is never null; it is empty when the query finds no rows or the
        /// mode has no case. The meaning of ID depends on the mode: an entity id, a CUIT, a parent
        /// document id or a child document id. SaldoMayorQue is also read as an amount, a document
        /// number (NumeroOrden) or an on/off switch (parent relation mode). Where the calls pass
        /// the caller's flags, the boolean arguments of CompletarDatosDocumento follow the order
        /// point of sale, entity, IVA, items, tributes.
        /// </summary>
        public static List<O> CargarDocumentos
                            (Cargar por, int ID = 0, DateTime? FDesde = null, DateTime? FHasta = null,
                            List<P> Omitidos = null, Decimal SaldoMayorQue = 0,
                            B unicamente_autorizados = false, Int16 id_punto_venta = 0,
                            PuntoVenta.TipoEmision tipo_emision = PuntoVenta.TipoEmision.Todos,
                            B ReportaIVA = false, B CargarEntidad = false, B CargarItems = false, B CargarPuntoVenta = false,
                            S letra = null, B omitir_anulados = false, O.RegimenDocumento regimen = RD.Normal,
                            B CargarTributos = false, Int16 id_usuario_sistema = 0, S cond_venta = null,
                            // Regulation (RG) number the list is chosen for; no load case filters by it.
                            Int16 krg_para_seleccionar = 0)
        {
            var tabla = new DataTable();
            var lista = new List<O>();

            switch (por)
            {
                case Cargar.Por_Entidad_ID:
                    #region[Cargar.Por_Entidad_ID]
                    // This mode passes the date range, the omitted types, the letter, the point of
                    // sale, the voided and authorized filters and the sale condition to the query.
                    // Point of sale, entity, IVA and items are loaded for every row, and only
                    // tributes follow CargarTributos.
                    tabla = DAO.CargarPorEntidadID(ID, FDesde, FHasta, Omitidos, omitir_anulados, letra, id_punto_venta, unicamente_autorizados, cond_venta);
                    if (tabla.Rows.Count > 0)
                    {
                        foreach (DataRow fila in tabla.Rows)
                        {
                            var doc = new O();

                            CompletarDatosDocumento(fila, doc, true, true, true, true, CargarTributos);

                            lista.Add(doc);
                        }
                    }
                    break;
                #endregion

                case Cargar.Por_Entidad_CUIT:
                    #region[Cargar.Por_Entidad_CUIT]
                    // Here ID carries the entity's CUIT and is passed as an int; every part of
                    // each document is loaded.
                    tabla = DAO.CargarPorEntidadCUIT(ID);
                    if (tabla.Rows.Count > 0)
                    {
                        foreach (DataRow fila in tabla.Rows)
                        {
                            var doc = new O();

                            CompletarDatosDocumento(fila, doc, true, true, true, true, true);

                            lista.Add(doc);
                        }
                    }
                    break;
                #endregion

                case Cargar.Por_ID_Documento_Padre:
                    #region[Cargar.Por_ID_Documento_Padre]
                    // ID is the parent document id, and each child row is filled with every part
                    // loaded.
                    tabla = DAO.CargarPorIDDocumentoPadre(ID);
                    if (tabla.Rows.Count > 0)
                    {
                        foreach (DataRow fila in tabla.Rows)
                        {
                            var doc = new O();

                            CompletarDatosDocumento(fila, doc, true, true, true, true, true);

                            lista.Add(doc);
                        }
                    }
                    break;
                #endregion

                case Cargar.Por_Relacion_Hijos_Del_Documento:
                    #region[Cargar.Por_Relacion_Hijos_Del_Documento]
                    tabla = DAO.CargarPorRelacion_HijosDocumento(ID);
                    if (tabla.Rows.Count > 0)
                    {
                        foreach (DataRow fila in tabla.Rows)
                        {
                            // Each child is loaded again by its Id_Hijo through the constructor
                            // rather than filled from the row, so the row only has to supply the
                            // relation columns.
                            var doc = new O((int)fila["Id_Hijo"], true, true, true, true, true);
                            var id = doc.Id;

                            // When the constructor yields Id 0 for the child, the parent/child
                            // relation row is deleted; the empty document is still added to the
                            // result.
                            if (id == 0)
                            {
                                BorrarRelacionPadreHijoSaldo(ID, (int)fila["Id_Hijo"], 0);
                            }

                            // When the stored Monto_imputado is null, the document keeps its own
                            // default amount, so that child is left out of the split below unless
                            // that default is positive.
                            if (DBNull.Value != fila["Monto_imputado"]) { doc.Monto_imputado_por_padre = (decimal)fila["Monto_imputado"]; }

                            lista.Add(doc);
                        }
                        var hijos_con_monto = new List<O>();
                        hijos_con_monto.AddRange(lista.Where(d => d.Monto_imputado_por_padre > 0));
                        if (hijos_con_monto.Count > 0)
                        {
                            var padre = new O(ID, true, true, true, true, true);
                            // The amount applied on the parent (Total minus Pendiente) is split
                            // evenly and rounded to 2 decimals. Example: Total 1000 and Pendiente
                            // 400 give 600; with three children holding positive amounts, each
                            // gets 200.00. With 100 and three children each gets 33.33, so the
                            // shares add up to 99.99.
                            var imputado_padre = Utils.redondear(((padre.Total - padre.Pendiente) / hijos_con_monto.Count), 2);
                            // The shared value overwrites only the children with a positive
                            // amount, the same children counted for the split.
                            foreach (var doc in hijos_con_monto) { doc.Monto_imputado_por_padre = imputado_padre; }
                        }
                    }
                    break;
                #endregion

                case Cargar.Por_Relacion_Padres_Del_Documento:
                    #region[Cargar.Por_Relacion_Padres_Del_Documento]
                    // ID is the child document here. Each parent is loaded by its Id_Padre, and
                    // its stored Monto_imputado decides whether it goes straight into the list or
                    // waits in padres for a share of the child's remaining balance.
                    tabla = DAO.CargarPorRelacion_PadresDocumento(ID);
                    if (tabla.Rows.Count > 0)
                    {
                        var lo_imputado = new List<O>();
                        var padres = new List<O>();
                        var monto_imputado_al_hijo = new Decimal();

                        foreach (DataRow fila in tabla.Rows)
                        {
                            var padre = new O((int)fila["Id_Padre"], true, true, true, true, true);
                            lo_imputado.Add(padre);

                            // Parents with a stored amount keep it, and the running sum of those
                            // amounts is subtracted from the child's applied balance below.
                            if (DBNull.Value != fila["Monto_imputado"])
                            {
                                padre.Monto_imputado_al_hijo = (decimal)fila["Monto_imputado"];
                                monto_imputado_al_hijo += padre.Monto_imputado_al_hijo;

                                lista.Add(padre);
                            }
                            else
                            {
                                padres.Add(padre);
                            }
                        }
                        if (padres.Count > 0)
                        {
                            var hijo = new O(ID, true, true, true, true, true);
                            // Example: the child has Total 1000 and Pendiente 200, so 800 is
                            // applied; stored parent amounts total 300, which leaves 500 to split.
                            var saldo_del_hijo_a_imputar = (hijo.Total - hijo.Pendiente) - monto_imputado_al_hijo;

                            if (saldo_del_hijo_a_imputar > 0)
                            {
                                // Continuing the example, two parents with no stored amount get
                                // 250.00 each; the share is rounded to 2 decimals, so the shares
                                // can differ from the remainder by a few cents.
                                var cantidad_imputaciones_pendientes = Utils.redondear((saldo_del_hijo_a_imputar / padres.Count), 2);
                                foreach (var padre in padres)
                                {
                                    padre.Monto_imputado_al_hijo = cantidad_imputaciones_pendientes;
                                    monto_imputado_al_hijo += padre.Monto_imputado_al_hijo;
                                    lista.Add(padre);
                                }
                            }
                            else if (SaldoMayorQue > 0)
                            {
                                foreach (var padre in padres)
                                {
                                    lista.Add(padre);
                                }
                            }
                        }
                    }
                    break;
                #endregion

                case Cargar.Monto_Total:
                    #region[Cargar.Monto_Total]
                    // SaldoMayorQue is passed as the amount criterion, together with the omitted
                    // types, the letter, the authorized flag and the point of sale; every part is
                    // loaded.
                    tabla = DAO.CargarPorMontoTotal(SaldoMayorQue, Omitidos, letra, unicamente_autorizados, id_punto_venta, true);
                    if (tabla.Rows.Count > 0)
                    {
                        foreach (DataRow fila in tabla.Rows)
                        {
                            var doc = new O();

                            CompletarDatosDocumento(fila, doc, true, true, true, true, true);

                            lista.Add(doc);
                        }
                    }
                    break;
                #endregion

                case Cargar.NoAsociados:
                    #region[Cargar.NoAsociados]
                    tabla = DAO.CargarDocumentosNoAsociados();
                    if (tabla.Rows.Count > 0)
                    {
                        foreach (DataRow fila in tabla.Rows)
                        {
                            // The document and its entity are each loaded by id from the row, and
                            // the entity is attached to the document explicitly.
                            var doc = new O((int)fila["Id_Documento"], true, true, true, true, true);
                            var entidad = new Entidad((int)fila["Id_Entidad"], true, true, true, true, true);

                            doc.Entidad = entidad;
                            lista.Add(doc);
                        }
                    }
                    break;
                #endregion

                case Cargar.Entre_Fechas:
                    #region[Cargar.Entre_Fechas]
                    {
                        // Both dates are required; if either is missing, nothing is queried and
                        // the list stays empty.
                        if(FDesde.HasValue)
                        {
                            if(FHasta.HasValue)
                            {
                                tabla = DAO.CargarEntreFechas(FDesde.Value, FHasta.Value, Omitidos, letra, unicamente_autorizados, id_punto_venta, id_usuario_sistema);

                                var regs = tabla.Rows.Count;
                                if (regs > 0)
                                {
                                    int procesados = 0;
                                    var porcentajeAnterior = 0;

                                    foreach (DataRow fila in tabla.Rows)
                                    {
                                        procesados++;
                                        
                                        int porcentaje = 0;
                                        var doc = new O();
                                        try
                                        {
                                            // The integer percentage is published only when it has
                                            // risen by more than 2 points since the last message.
                                            // Example: with 200 rows, row 7 gives 3% and is
                                            // reported, row 12 gives 6% (not more than 2 above 3)
                                            // and is skipped, and row 13 gives 6% as well. An
                                            // exception here is swallowed so that the load goes
                                            // on.
                                            porcentaje = (((procesados * 100) / regs));

                                            if (porcentaje - porcentajeAnterior > 2)
                                            {
                                                porcentajeAnterior = porcentaje;
                                                Emitir_NuevoEstado("Cargando documentos: " + porcentaje.ToString() + " %");
                                            }
                                        }
                                        catch { }

                                        // Only the entity follows the caller's flag here; point of
                                        // sale, IVA, items and tributes are always loaded.
                                        CompletarDatosDocumento(fila, doc, true, CargarEntidad, true, true, true);

                                        // With unicamente_autorizados set, a document is kept only
                                        // if Impreso is above zero; without it, every row is kept.
                                        if (doc.Impreso > 0)
                                        {
                                            lista.Add(doc);
                                        }
                                        else if (!unicamente_autorizados)
                                        {
                                            lista.Add(doc);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                #endregion

                case Cargar.Saldo_Pendiente:
                    #region[Cargar.Saldo_Pendiente]
                    // ID, SaldoMayorQue as the minimum balance, and FHasta as the cutoff select
                    // the rows. This mode differs from Saldo_Pendiente_FechaVenc only in the last
                    // query flag and in passing false for the IVA argument.
                    tabla = DAO.CargarPorSaldoPendiente(ID, SaldoMayorQue, Omitidos, FHasta, false);
                    if (tabla.Rows.Count > 0)
                    {
                        foreach (DataRow fila in tabla.Rows)
                        {
                            var doc = new O();

                            CompletarDatosDocumento(fila, doc, CargarPuntoVenta, CargarEntidad, false, CargarItems, CargarTributos);

                            lista.Add(doc);
                        }
                    }
                    break;
                #endregion

                case Cargar.Saldo_Pendiente_FechaVenc:
                    #region[Cargar.Saldo_Pendiente_FechaVenc]
                    // Same query as Saldo_Pendiente with its last flag set to true, and the IVA
                    // argument is true here.
                    tabla = DAO.CargarPorSaldoPendiente(ID, SaldoMayorQue, Omitidos, FHasta, true);
                    if (tabla.Rows.Count > 0)
                    {
                        foreach (DataRow fila in tabla.Rows)
                        {
                            var doc = new O();

                            CompletarDatosDocumento(fila, doc, CargarPuntoVenta, CargarEntidad, true, CargarItems, CargarTributos);

                            lista.Add(doc);
                        }
                    }
                    break;
                #endregion

                case Cargar.Por_Autorizacion_Pendiente:
                    #region[Cargar.Por_Autorizacion_Pendiente]
                    L puntos_ventas;
                    // A specific point of sale becomes a one-element list; id 0 instead takes the
                    // active branch's points of sale by jurisdiction, filtered by tipo_emision.
                    // The query runs once per point of sale, and the results are appended in the
                    // order of the points of sale.
                    if (id_punto_venta > 0)
                    {
                        var pv = new L();
                        pv.Add(new PuntoVenta(id_punto_venta));
                        puntos_ventas = pv;
                    }
                    else
                    {
                        puntos_ventas = PuntoVentaNegocio.ObtenerPuntosVentas(Configuracion.SucursalActiva, PuntoVentaNegocio.ObtenerPuntoVentaPor.Jurisdiccion, tipo_emision);
                    }

                    foreach (var pv in puntos_ventas)
                    {
                        tabla = DAO.CargarPorPuntoVentaAutPendiente(pv.Id);
                        if (tabla.Rows.Count > 0)
                        {
                            foreach (DataRow fila in tabla.Rows)
                            {
                                var doc = new O();
                                CompletarDatosDocumento(fila, doc, true, true, true, true, true);

                                // A document with no business name and no entity of id 1 or higher
                                // is labeled as a final consumer; a document that has a business
                                // name keeps it.
                                if (String.IsNullOrEmpty(doc.Entidad_rsocial))
                                {
                                    if (doc.Entidad == null || doc.Entidad.Id < 1)
                                    {
                                        doc.Entidad_rsocial = @"CONSUMIDOR FINAL";
                                    }
                                }
                                lista.Add(doc);
                            }
                        }
                    }
                    break;
                #endregion

                case Cargar.Por_Autorizado_PorPuntoVenta:
                    #region[Cargar.Por_Autorizado_PorPuntoVenta]
                    L puntos_ventas_autorizados;
                    // Same point-of-sale choice as the pending-authorization mode; here the
                    // omitted types and the regime go to the query, and the caller's flags decide
                    // what is loaded.
                    if (id_punto_venta > 0)
                    {
                        var pv = new L();
                        pv.Add(new PuntoVenta(id_punto_venta));
                        puntos_ventas_autorizados = pv;
                    }
                    else
                    {
                        puntos_ventas_autorizados = PuntoVentaNegocio.ObtenerPuntosVentas(Configuracion.SucursalActiva, PuntoVentaNegocio.ObtenerPuntoVentaPor.Jurisdiccion, tipo_emision);
                    }

                    foreach (var pv in puntos_ventas_autorizados)
                    {
                        tabla = DAO.CargarPorPuntoVentaAutorizados(pv.Id, Omitidos, regimen);
                        if (tabla.Rows.Count > 0)
                        {
                            foreach (DataRow fila in tabla.Rows)
                            {
                                var doc = new O();
                                CompletarDatosDocumento(fila, doc, CargarPuntoVenta, CargarEntidad, ReportaIVA, CargarItems, CargarTributos);
                                lista.Add(doc);
                            }
                        }
                    }
                    break;
                #endregion

                case Cargar.Por_Respaldo_Pendiente:
                    #region[Cargar.Por_Respaldo_Pendiente]
                    // Loads the documents waiting to be backed up; the next mode differs only in
                    // the backup state it asks for.
                    tabla = DAO.CargarPorEstadoRespaldo(O.EstadoRespaldo.A_Respaldar);

                    if (tabla.Rows.Count > 0)
                    {
                        foreach (DataRow fila in tabla.Rows)
                        {
                            var doc = new O();

                            CompletarDatosDocumento(fila, doc, CargarPuntoVenta, CargarEntidad, ReportaIVA, CargarItems, CargarTributos);

                            lista.Add(doc);
                        }
                    }
                    break;
                #endregion

                case Cargar.Por_Respaldo_EnProceso:
                    #region[Cargar.Por_Respaldo_EnProceso]
                    tabla = DAO.CargarPorEstadoRespaldo(O.EstadoRespaldo.Respaldando);

                    if (tabla.Rows.Count > 0)
                    {
                        foreach (DataRow fila in tabla.Rows)
                        {
                            var doc = new O();

                            CompletarDatosDocumento(fila, doc, CargarPuntoVenta, CargarEntidad, ReportaIVA, CargarItems, CargarTributos);

                            lista.Add(doc);
                        }
                    }
                    break;
                #endregion

                case Cargar.PorTipoDocumRangoFechaPreEmisionOrConCae:
                case Cargar.NumeroOrden:
                case Cargar.EN_BASE_LOCAL_SIN_PUNTO_DE_VENTA:
                    #region[Cargar.PorTipoDocumRangoFechaPreEmisionOrConCae, NumeroOrden, EN_BASE_LOCAL_SIN_PUNTO_DE_VENTA]
                    // Every point of sale of the local base, within the dates when both are given;
                    // NumeroOrden keeps the documents whose number is SaldoMayorQue, the range load
                    // keeps those not yet numbered or carrying a CAE.
                    tabla = (FDesde.HasValue && FHasta.HasValue) ? DAO.CargarEntreFechas(FDesde.Value, FHasta.Value, Omitidos, letra, unicamente_autorizados, id_punto_venta, id_usuario_sistema) : DAO.CargarTodos();
                    foreach (DataRow fila in tabla.Rows)
                    {
                        var doc = new O();
                        CompletarDatosDocumento(fila, doc, CargarPuntoVenta, CargarEntidad, ReportaIVA, CargarItems, CargarTributos);
                        // The filters run after each document is fully loaded, so rows that are
                        // dropped are still loaded in full. The omitted types are checked again
                        // here because the CargarTodos path, used when a date is missing, does not
                        // filter them.
                        if (Omitidos != null && Omitidos.Contains((P)doc.Tipo_docum)) continue;
                        // Example: NumeroOrden with SaldoMayorQue 125 keeps only documents whose
                        // Numero is 125.
                        if (por == Cargar.NumeroOrden && doc.Numero != SaldoMayorQue) continue;
                        if (por == Cargar.PorTipoDocumRangoFechaPreEmisionOrConCae && doc.Impreso > 0 && doc.Cae <= 0) continue;
                        lista.Add(doc);
                    }
                    break;
                #endregion

                case Cargar.ParaReportes:
                    #region[Cargar.ParaReportes]
                    // The pending-balance load with every part of each document loaded.
                    tabla = DAO.CargarPorSaldoPendiente(ID, SaldoMayorQue, Omitidos, FHasta, false);
                    foreach (DataRow fila in tabla.Rows)
                    {
                        var doc = new O();
                        CompletarDatosDocumento(fila, doc, true, true, true, true, true);
                        lista.Add(doc);
                    }
                    break;
                #endregion

                case Cargar.PorNumero:
                case Cargar.ConDomicilioCliente:
                case Cargar.ConDomicilioClienteYOmitidos:
                    #region[Cargar.PorNumero, ConDomicilioCliente, ConDomicilioClienteYOmitidos]
                    // The documents of one point of sale and regime; type, letter and number are
                    // matched by the caller. The ConDomicilioCliente loads bring the client with
                    // its address, and only the YOmitidos one applies the omitted types.
                    tabla = DAO.CargarPorPuntoVentaAutorizados(id_punto_venta, por == Cargar.ConDomicilioCliente ? null : Omitidos, regimen);
                    foreach (DataRow fila in tabla.Rows)
                    {
                        var doc = new O();
                        // The entity is loaded for both ConDomicilioCliente modes whatever
                        // CargarEntidad says; for PorNumero it follows the flag.
                        CompletarDatosDocumento(fila, doc, CargarPuntoVenta, CargarEntidad || por != Cargar.PorNumero, ReportaIVA, CargarItems, CargarTributos);
                        lista.Add(doc);
                    }
                    break;
                #endregion

                case Cargar.Todos:
                    #region[Cargar.Todos]
                    // Every document is returned, and only the caller's flags decide which parts
                    // are loaded.
                    tabla = DAO.CargarTodos();

                    if (tabla.Rows.Count > 0)
                    {
                        foreach (DataRow fila in tabla.Rows)
                        {
                            var doc = new O();

                            CompletarDatosDocumento(fila, doc, CargarPuntoVenta, CargarEntidad, ReportaIVA, CargarItems, CargarTributos);

                            lista.Add(doc);
                        }
                    }
                    break;
                    #endregion
            }

            // The list keeps the row order returned by the query, with rows grouped by point of
            // sale in the modes that loop over points of sale.
            return lista;
        }
    }
}
