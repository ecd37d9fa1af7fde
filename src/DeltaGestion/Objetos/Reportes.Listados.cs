/*
 * Builds three report objects from business-layer loads: a listing of entity balances with pending
 * debt, a price list for one price list (optionally narrowed to a category and all its
 * descendants), and a full article list with barcodes. Each public method creates its report, adds
 * one FilasReporte row per kept record, and the two article reports also add a single DatosReporte
 * header entry. Before loading entities, the balance report associates entities and recalculates
 * pending balances for the requested debt kind. It then loads each entity's sales and purchase
 * documents to decide whether the entity has anything pending of that kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DeltaGestion.Negocio;

namespace DeltaGestion.Objetos
{
    public partial class Reportes
    {
        /// <summary>
        /// Only entities returned for saldoMayorQue that also hold at least one pending document of
        /// the kind deuda_por asks for get a row. Everything else is skipped.
        /// </summary>
        public static ReporteDeudaPendiente ReporteListadoSaldos(decimal saldoMayorQue, ReporteDeudaPor deuda_por)
        {
            DateTime? fecha_vencimiento = null;

            ReporteDeudaPendiente reporte = new ReporteDeudaPendiente();
            reporte.FilasReporte = new List<ReporteDeudaPendiente.ReporteDeudaPendiente_FilasEntidades>();

            // Association and recalculation run before CargarEntidades, in this order, so the load
            // filtered by saldoMayorQue happens after both.
            EntidadNegocio.AsociarEntidadesPreviamenteNoCargadas(ConfiguracionDB.Sistema.PVEN_AsociacionEntidadesVentas);
            EntidadNegocio.RecalcularSaldosPendientes
                (ObtenerTipoOperacionPorTipoReporteDeuda(deuda_por));

            // NotaDebito is loaded but the switch below has no case for it. Debit notes alone
            // never set either flag.
            List<Documento.TipoDocum> tiposDocumsVentas = new List<Documento.TipoDocum>();
            tiposDocumsVentas.Add(Documento.TipoDocum.Factura);
            tiposDocumsVentas.Add(Documento.TipoDocum.NotaCredito);
            tiposDocumsVentas.Add(Documento.TipoDocum.NotaDebito);
            tiposDocumsVentas.Add(Documento.TipoDocum.FacturaCompra);
            tiposDocumsVentas.Add(Documento.TipoDocum.NotaCreditoCompra);

            // The sales and purchase types read below are turned into the list of types to leave out, which is what
            // CargarDocumentos takes, so every other document type is excluded from the per-entity
            // load.
            List<Documento.TipoDocum> tiposDocumsOmitidos = DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(tiposDocumsVentas);

            foreach (Entidad entidad in EntidadNegocio.CargarEntidades(EntidadNegocio.Cargar.Todo, null, saldoMayorQue, null, null, ConfiguracionBD.TimeOutPorDefecto))
            {
                bool calcular_deuda_ventas = false;
                bool calcular_deuda_compras = false;

                int entidad_id = entidad.Id;
                // Reset for each entity, so CargarDocumentos always receives a null date here.
                fecha_vencimiento = new DateTime?();

                List<Documento> documentos =
                    DocumentoNegocio.CargarDocumentos
                    (DocumentoNegocio.Cargar.CCEntidades, entidad_id, fecha_vencimiento, null,
                    tiposDocumsOmitidos, 0, true, 0, PuntoVenta.TipoEmision.Todos, false, false, false, false, null, false,
                    Documento.RegimenDocumento.Todos, false, 0,
                    ConfiguracionBD.TimeOutPorDefecto);

                // A nonzero Pendiente of either sign sets the flag. For example, a credit note
                // with Pendiente -200 is enough to mark sales debt.
                foreach (Documento doc in documentos)
                {
                    // Tipo_docum is compared against the enum values cast to short, so it holds
                    // the numeric document type.
                    switch (doc.Tipo_docum)
                    {
                        case (short)Documento.TipoDocum.Factura:
                        case (short)Documento.TipoDocum.NotaCredito:
                            if (doc.Pendiente != 0)
                            {
                                calcular_deuda_ventas = true;
                            }
                            break;

                        case (short)Documento.TipoDocum.FacturaCompra:
                        case (short)Documento.TipoDocum.NotaCreditoCompra:
                            if (doc.Pendiente != decimal.Zero)
                            {
                                calcular_deuda_compras = true;
                            }
                            break;
                    }
                }

                // The continue statements skip the entity without adding a row. VentasYCompras
                // needs either flag. A deuda_por value outside these three cases keeps every
                // entity.
                switch (deuda_por)
                {
                    case ReporteDeudaPor.Ventas:
                        if (calcular_deuda_ventas == false)
                            continue;
                        break;

                    case ReporteDeudaPor.Compras:
                        if (calcular_deuda_compras == false)
                            continue;
                        // For purchases the balance sign is flipped on the loaded entity before
                        // formatting, so a Saldo of -1500 is shown as 1500.
                        entidad.Saldo = ModuloNegocio.InvertirSigno(entidad.Saldo);
                        break;

                    case ReporteDeudaPor.VentasYCompras:
                        if (calcular_deuda_ventas == false &&
                            calcular_deuda_compras == false)
                            continue;
                        break;
                }

                ReporteDeudaPendiente.ReporteDeudaPendiente_FilasEntidades fila =
                new ReporteDeudaPendiente.ReporteDeudaPendiente_FilasEntidades();

                fila.entidad_id = entidad.Id;
                // The name is always formatted as ClienteInscripto, whatever kind of entity this
                // is.
                fila.entidad_nombre = Utils.FormatearRSocial(entidad.Rsocial, RazonSocial.EntidadTipoRazonSocial.ClienteInscripto);
                decimal saldo = entidad.Saldo;
                // Saldo is copied into a local because FormatearDecimal takes it by ref, which
                // keeps entity.Saldo out of the call.
                fila.total_pendiente = ModuloNegocio.FormatearDecimal(ref saldo, Configuracion.FormatoNumericoSistema);


                if (entidad.Telefonos != null)
                {
                    if (entidad.Telefonos.Count > 0)
                    {
                        // Only the first phone is shown. A null or empty phone list leaves the
                        // field unset.
                        fila.entidad_telefonos = entidad.Telefonos.ElementAt(0).Numero;
                    }
                }

                // Stays empty when there is no province or its name is blank, and
                // ConcatenarDomicilio then gets an empty province.
                String provincia = String.Empty;
                if (entidad.Provincia != null)
                {
                    if (String.IsNullOrWhiteSpace(entidad.Provincia.Nombre) == false)
                    {
                        provincia = entidad.Provincia.Nombre;
                    }
                }

                fila.entidad_domicilio = Utils.ConcatenarDomicilio
                                            (entidad.Domicilio, entidad.Localidad, provincia);

                // The sale condition name is set only when the entity has one.
                if (entidad.Condicion_venta != null)
                {
                    fila.entidad_condicion_venta = entidad.Condicion_venta.Nombre;
                }

                reporte.FilasReporte.Add(fila);
            }

            return reporte;
        }

        /// <summary>
        /// rubro_seleccionado must not be null, because its Id decides the load path and its Nombre
        /// goes into the header. An Id of 0 or less loads every article for the list in one call.
        /// </summary>
        public static ReporteListaPrecios ReporteListaPrecios(ListaPrecio lista_precio, RubroArticulo rubro_seleccionado, bool mostrar_nombre)
        {

            ReporteListaPrecios reporte = new ReporteListaPrecios();
            reporte.FilasReporte = new List<ReporteListaPrecios.ReporteListaPrecios_Fila>();

            List<Articulo> articulos = new List<Articulo>();

            if (rubro_seleccionado.Id > 0)
            {
                List<short> RubrosArticulos_ID = new List<short>();
                RubrosArticulos_ID.Add(rubro_seleccionado.Id);

                // Ids are gathered depth first. Category 3 with children 5 and 7, where 5 has
                // child 9, gives [3, 5, 9, 7], and one load runs per id.
                agregarRubrosHijos(rubro_seleccionado.Rubros_Hijos, RubrosArticulos_ID);

                foreach (short rubro_ID in RubrosArticulos_ID)
                {
                    articulos.AddRange(ArticuloNegocio.CargarArticulos
                    (ArticuloNegocio.Cargar.MenorAuxiliarADepositos, rubro_ID, lista_precio.Id.ToString(), false, false, false, false, false, false));
                }

            }
            else
            {
                articulos = ArticuloNegocio.CargarArticulos
                    (ArticuloNegocio.Cargar.MenorAuxiliarADepositos, lista_precio, false, null, false, false, false, false, false, false, false);
            }

            foreach (Articulo art in articulos)
            {
                ReporteListaPrecios.ReporteListaPrecios_Fila fila =
                new ReporteListaPrecios.ReporteListaPrecios_Fila();

                // Starts from the requested list and switches to the article's own entry with the
                // same Id when there is one, so that entry drives CalcularPrecioLista.
                ListaPrecio lista_compuesta = lista_precio;

                if (art.Listas_precio != null)
                {
                    if (art.Listas_precio.Count > 0)
                    {
                        ListaPrecio pre_compuesto = art.Listas_precio.Where(delegate(ListaPrecio ucr)
                        { return ucr.Id == lista_precio.Id; }).FirstOrDefault();

                        if (pre_compuesto != null)
                        {
                            lista_compuesta = pre_compuesto;
                        }
                    }
                }

                fila.IdArticulo = art.Id;
                fila.ArticuloCodigo = art.Codigo;
                fila.ArticuloDescripcion = art.Descripcion;

                // The first unit of measure supplies the name, factor and base price. An article
                // with no units makes ElementAt(0) throw.
                fila.UnidadMedida = Utils.primerasMayus(art.UnidadesMedidas.ElementAt(0).Nombre);

                fila.Factor = art.UnidadesMedidas.ElementAt(0).Factor;

                fila.Precio = ArticuloNegocio.CalcularPrecioLista(art.UnidadesMedidas.ElementAt(0).Precio_venta, lista_compuesta, null, false);

                fila.IVAPorcentaje = art.Iva.Porcentaje;

                // Internal taxes are added after VAT is applied to the list price. With Precio
                // 100, IVA 21 and Imp_internos_valor_neto 5, this gives 5 + (121 × 100) / 100 =
                // 126.
                fila.PrecioIVA = art.Imp_internos_valor_neto + ((100 + fila.IVAPorcentaje) * fila.Precio) / 100;

                reporte.FilasReporte.Add(fila);

            }

            // The header carries an empty list name unless mostrar_nombre is true.
            String nombreListaPrecio = String.Empty;

            if (mostrar_nombre)
            {
                nombreListaPrecio = lista_precio.Nombre;

                // The longer abbreviation is removed first because it begins with the shorter one.
                // Removing "Ctral." first would leave " Rep." behind in the name.
                nombreListaPrecio = nombreListaPrecio.Replace(GlobalDatos.AbreviaturaCentralReportes, "");
                nombreListaPrecio = nombreListaPrecio.Replace(GlobalDatos.AbreviaturaCentral, "").Trim();

            }

            reporte.DatosReporte = new List<ReporteListaPrecios.ReporteListaPrecios_Datos>();
            // A single header entry. total_articulos counts the loaded articles, which is also the
            // number of rows.
            reporte.DatosReporte.Add(
            new ReporteListaPrecios.ReporteListaPrecios_Datos
            {
                lista_precio = nombreListaPrecio,
                titulo = "Lista de precios",
                total_articulos = Utils.ConvertirAEntero(articulos.Count),
                rubro_articulo = rubro_seleccionado.Nombre
            });

            return reporte;
        }

        /// <summary>
        /// Appends each child id and then recurses into that child. A child with Id 0 is dropped
        /// together with its whole subtree.
        /// </summary>
        private static void agregarRubrosHijos(List<RubroArticulo> rubros_articulos, List<short> RubrosArticulos_ID)
        {
            foreach (RubroArticulo subRubro in rubros_articulos)
            {
                if (subRubro.Id != 0)
                {
                    RubrosArticulos_ID.Add(subRubro.Id);
                    agregarRubrosHijos(subRubro.Rubros_Hijos, RubrosArticulos_ID);
                }
            }
        }

        /// <summary>
        /// Lists every article with its sale price and first barcode, and issues one barcode query
        /// per article.
        /// </summary>
        public static ReporteListaArticulos ReporteListaArticulos()
        {
            ReporteListaArticulos reporte = new ReporteListaArticulos();
            reporte.FilasReporte = new List<ReporteListaArticulos.ReporteListaArticulos_Fila>();

            List<Articulo> articulos = ArticuloNegocio.CargarArticulos
            (ArticuloNegocio.Cargar.MenorAuxiliarADepositos, null, false, null, false, false, false, false, false, false, false);

            foreach (Articulo art in articulos)
            {
                ReporteListaArticulos.ReporteListaArticulos_Fila fila =
                new ReporteListaArticulos.ReporteListaArticulos_Fila();

                fila.IdArticulo = art.Id;
                fila.ArticuloCodigo = art.Codigo;
                fila.ArticuloDescripcion = art.Descripcion;
                // Uses the article's own Precio_venta directly, with no price list applied.
                fila.Precio = art.Precio_venta;

                // Only the first barcode is shown; articles with none keep the field unset. The
                // list load does not bring the barcodes, so the article's stored ones are read.
                art.Codigos_barra = new System.ComponentModel.BindingList<CodigoBarrasArticulo>(CodigoBarrasArticuloNegocio.CargarCodigosBarraArticulo(CodigoBarrasArticuloNegocio.Cargar.ConArticulo, art.Id));
                if (art.Codigos_barra != null)
                {
                    if (art.Codigos_barra.Count > 0)
                    {
                        fila.ArticuloBarras = art.Codigos_barra.ElementAt(0).Codigo;
                    }
                }

                reporte.FilasReporte.Add(fila);
            }

            // Header with title and article count only, with no price list or category.
            reporte.DatosReporte = new List<ReporteListaArticulos.ReporteListaArticulos_Datos>();
            reporte.DatosReporte.Add(
            new ReporteListaArticulos.ReporteListaArticulos_Datos
            {
                titulo = "Lista de artículos",
                total_articulos = Utils.ConvertirAEntero(articulos.Count)
            });

            return reporte;
        }

        /// <summary>Abbreviations the price list names carry for the central branch.</summary>
        private static class GlobalDatos
        {
            internal const string AbreviaturaCentral = "Ctral.";
            /// <summary>
            /// Begins with AbreviaturaCentral, which is why ReporteListaPrecios strips this value
            /// before the shorter one.
            /// </summary>
            internal const string AbreviaturaCentralReportes = "Ctral. Rep.";
        }
    }
}
