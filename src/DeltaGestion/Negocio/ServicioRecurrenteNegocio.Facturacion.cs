/*
 * Turns recurring services into saved invoices modelled on each service's last invoice. For each
 * service the loop builds the invoice header, period, items and per-rate IVA lines, then totals
 * them. It saves the invoice before it updates and saves the service, and wraps each service in
 * its own try so that one failure is logged and the rest go on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DeltaGestion.Objetos;

namespace DeltaGestion.Negocio
{
    public partial class ServicioRecurrenteNegocio
    {
        /// <summary>
        /// Issues and saves one invoice per service (every billable service when servicios is null)
        /// and returns the invoices, still to be authorised. Each invoice copies type, letter,
        /// point of sale and customer from the service's last invoice and bills the next period;
        /// each item is its article at the item's price list (the service's list when it has none),
        /// and an article in another currency is converted with factor_cambio when one is given.
        /// The service then records the invoice and the period billed. A service without a previous
        /// invoice, or whose invoice fails, is skipped and logged.
        /// </summary>
        public static List<Documento> FacturarServiciosRecurrentes(bool esFacturacionAutomatica, List<ServicioRecurrente> servicios, DateTime? fecha_emision, decimal factor_cambio)
        {
            List<Documento> generados = new List<Documento>();
            // A null list asks for the billable services for the given automatic flag; an empty
            // list issues nothing and returns an empty list.
            if (servicios == null)
                servicios = ObtenerServiciosRecurrentesFacturables(esFacturacionAutomatica);
            // Every invoice in the run shares this date, which also becomes its service due date
            // and the service's last-invoice date.
            DateTime fecha = fecha_emision ?? Configuracion.FechaActual;

            foreach (ServicioRecurrente servicio in servicios)
            {
                try
                {
                    // Without a previous invoice there is nothing to copy the type, point of sale
                    // or customer from, so the service is logged and left untouched.
                    if (servicio.Ultima_factura == null || servicio.Ultima_factura.Id < 1)
                    {
                        Configuracion.GrabarLogSistema("Servicio recurrente " + servicio.Id + " (" + servicio.Nombre + ") sin factura anterior: no se factura");
                        continue;
                    }
                    // Items are loaded only when absent, so items already on the object are billed
                    // as they are.
                    if (servicio.Items == null || servicio.Items.Count == 0)
                        CargarItems(servicio);

                    Documento modelo = new Documento(servicio.Ultima_factura.Id, true, true, false, false, false);
                    Documento factura = new Documento((Documento.TipoDocum)modelo.Tipo_docum, modelo.Punto_venta, false);
                    factura.Letra = modelo.Letra;
                    factura.Regimen = modelo.Regimen;
                    factura.Concepto_AFIP_FE = modelo.Concepto_AFIP_FE;
                    factura.Entidad = modelo.Entidad;
                    factura.Entidad_cuit = modelo.Entidad_cuit;
                    factura.Entidad_rsocial = modelo.Entidad_rsocial;
                    factura.Entidad_domicilio = modelo.Entidad_domicilio;
                    factura.Entidad_cpostal = modelo.Entidad_cpostal;
                    factura.Entidad_iva = modelo.Entidad_iva;
                    factura.Condicion_venta = modelo.Condicion_venta;
                    factura.Iva_discriminado = modelo.Iva_discriminado;
                    // This runs after the model's Iva_discriminado is copied, and ref lets it
                    // change the invoice. Every unit price and total below follows the result.
                    ComprobarIVADiscriminado(ref factura);
                    factura.Fecha = fecha;
                    factura.Servicio_vto = fecha;
                    factura.Servicio_hasta = servicio.Proximo_periodo_hasta;
                    // A year above 1500 tells a set date from an unset default. With the last
                    // period ending 31 March, the new one starts 1 April. Otherwise it counts back
                    // Periodicidad_servicio months from the period end: ending 30 June with 3
                    // gives 30 March plus one day, 31 March.
                    factura.Servicio_desde = servicio.Ultimo_periodo_hasta.Year > 1500
                        ? servicio.Ultimo_periodo_hasta.AddDays(1)
                        : factura.Servicio_hasta.AddMonths(-(int)servicio.Periodicidad_servicio).AddDays(1);
                    factura.Servicio_recurrente = servicio;
                    factura.Carga_automatica = true;
                    factura.Observacion = servicio.Nombre;
                    factura.Items = new List<DocumentoItem>();
                    factura.Ivas = new List<IVA>();

                    foreach (ServicioRecurrenteItem item_servicio in servicio.Items.OrderBy(i => i.Posicion))
                    {
                        ListaPrecio lista = item_servicio.Id_lista_precio > 0 ? new ListaPrecio(item_servicio.Id_lista_precio, item_servicio.Id_articulo) : servicio.Lista_precio;
                        Articulo articulo = new Articulo(item_servicio.Id_articulo, lista, factor_cambio <= 0);
                        decimal iva = articulo.Iva != null ? articulo.Iva.Porcentaje : 0;
                        decimal neto = ArticuloNegocio.CalcularPrecioLista(articulo.Precio_venta, lista);
                        if (articulo.Precio_venta_incluye_IVA)
                            neto = neto * 100 / (100 + iva);
                        // The price is converted only when a factor is given and the article's
                        // currency is set and differs from the local one; a missing currency
                        // counts as local.
                        if (factor_cambio > 0 && articulo.Moneda != null && Configuracion.MonedaLocal != null && articulo.Moneda.Id != Configuracion.MonedaLocal.Id)
                            neto = neto * factor_cambio;
                        neto = Utils.redondear(neto, Configuracion.Parametros.Decimales_n);

                        DocumentoItem item = new DocumentoItem();
                        item.Id_articulo = articulo.Id;
                        item.Codigo = articulo.Codigo;
                        item.Descripcion = string.IsNullOrEmpty(item_servicio.Texto) ? articulo.Descripcion : item_servicio.Texto;
                        item.Cantidad = item_servicio.Cantidad;
                        item.Id_unidad_medida = item_servicio.Id_unidad_medida;
                        item.IVA = iva;
                        // With neto 100, cantidad 2 and IVA 21, Total_gravado_neto is 200 and
                        // IVA_Valor is 42, each rounded to Decimales_n on its own.
                        item.Total_gravado_neto = Utils.redondear(neto * item.Cantidad, Configuracion.Parametros.Decimales_n);
                        item.IVA_Valor = Utils.redondear(item.Total_gravado_neto * iva / 100, Configuracion.Parametros.Decimales_n);
                        // With IVA shown separately, the unit price is 100 and the total 200.
                        // Otherwise the unit price comes from CalcularPrecioConIVA and the total
                        // is 200 + 42 = 242.
                        item.Precio_unitario = factura.Iva_discriminado ? neto : ArticuloNegocio.CalcularPrecioConIVA(neto, iva);
                        item.Total = factura.Iva_discriminado ? item.Total_gravado_neto : item.Total_gravado_neto + item.IVA_Valor;
                        factura.Items.Add(item);

                        // Items share one IVA line per rate. The first article with a rate
                        // supplies the cloned line, which is reset to zero before amounts are
                        // added.
                        IVA linea_iva = factura.Ivas.FirstOrDefault(i => i.Porcentaje == iva);
                        if (linea_iva == null)
                        {
                            linea_iva = articulo.Iva != null ? articulo.Iva.ShallowClone() : new IVA();
                            linea_iva.Porcentaje = iva;
                            linea_iva.Base = 0;
                            linea_iva.Valor = 0;
                            factura.Ivas.Add(linea_iva);
                        }
                        linea_iva.Base += item.Total_gravado_neto;
                        linea_iva.Valor += item.IVA_Valor;
                    }

                    // Totals are rebuilt from the IVA lines. Subtotal and Subtotal_neto equal
                    // Gravado since no discount or surcharge is applied, and the whole total
                    // starts pending.
                    factura.Gravado = factura.Ivas.Sum(i => i.Base);
                    factura.Subtotal = factura.Gravado;
                    factura.Subtotal_neto = factura.Gravado;
                    factura.Iva = factura.Ivas.Sum(i => i.Valor);
                    factura.Total = factura.Gravado + factura.Iva;
                    factura.Pendiente = factura.Total;

                    // Because the invoice is saved first, a failing save jumps to the catch with
                    // the service still holding its previous invoice and period.
                    DocumentoNegocio.GuardarDocumento(factura);

                    servicio.Ultima_factura = factura;
                    servicio.Fecha_ultima_factura = fecha;
                    servicio.Ultimo_periodo_hasta = factura.Servicio_hasta;
                    foreach (ServicioRecurrenteItem item_servicio in servicio.Items)
                        item_servicio.Nunca_facturado = false;
                    GuardarServicio(servicio);

                    generados.Add(factura);
                }
                catch (Exception ex)
                {
                    // The error is logged and the loop moves on, so the returned list holds only
                    // the invoices whose whole step finished.
                    Configuracion.GrabarLogError("Facturación del servicio recurrente " + servicio.Id + " (" + servicio.Nombre + "): " + ex.Message);
                }
            }

            return generados;
        }
    }
}
