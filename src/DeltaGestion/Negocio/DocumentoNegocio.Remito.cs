using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DeltaGestion.Objetos;
using System.Resources;

namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        //Crea un REMITO a partir de los Datos del Documento en la PLANTILLA
        public static Documento CrearRemitoDesdeDocumento(Documento NuevoDocumento, Dictionary<Int32, Decimal> pesos_items = null)
        {
            // ShallowClone copies each item, VAT, tax and payment into new lists, so the prices,
            // discounts and totals zeroed on items below do not touch NuevoDocumento's items.
            Documento _nuevoDoc = NuevoDocumento.ShallowClone();


            // Pesos de los items por articulo, por default null
            if (pesos_items == null)
            {
                pesos_items = new Dictionary<int, decimal>();
            }

            //Cargo los Tipos y demas propiedades
            _nuevoDoc.Tipo_docum = (Int16)Documento.TipoDocum.Remito;
            _nuevoDoc.Afecta_stock = true;
            _nuevoDoc.Punto_venta = new PuntoVenta(DatosGenerales.punto_venta_blanco.Id);
            _nuevoDoc.Letra = ObtenerLetraRemito(_nuevoDoc);

            //Cargo los totales
            _nuevoDoc.Ivas = new List<IVA>();
            _nuevoDoc.Tributos = new List<DocumentoTributo>();
            _nuevoDoc.Pagos = new System.ComponentModel.BindingList<DocumentoPago>();
            _nuevoDoc.Gravado = 0;
            _nuevoDoc.No_gravado = 0;
            _nuevoDoc.Exento = 0;
            _nuevoDoc.Subtotal = 0;
            _nuevoDoc.Descuento = 0;
            _nuevoDoc.Recargo = 0;
            _nuevoDoc.Subtotal_neto = 0;
            _nuevoDoc.Iva = 0;
            _nuevoDoc.Percepciones = 0;
            _nuevoDoc.Impuestos_internos = 0;
            _nuevoDoc.Total = 0;
            _nuevoDoc.Peso = 0;

            //Cargo los pesos y a cero los precios unitarios
            if (_nuevoDoc.Items != null && _nuevoDoc.Items.Count > Constantes.cero_entero)
            {
                foreach (DocumentoItem item in _nuevoDoc.Items)
                {
                    // Los servicios no llevan peso
                    if (item.Id_articulo > Constantes.cero_entero)
                    {
                        // Pesos de los items
                        if (pesos_items.ContainsKey(item.Id_articulo))
                        {
                            // Weight is quantity times the unit weight for the article, e.g. 3
                            // units at 2.5 give 7.5, rounded to Decimales_n places. Items without
                            // an entry keep their existing Peso.
                            decimal pesoItem = (decimal)(item.Cantidad * pesos_items[item.Id_articulo]);
                            item.Peso = Utils.redondear(pesoItem, Configuracion.Parametros.Decimales_n, Constantes.PARAMETRO_VERDADERO);
                        }
                    }
                    item.Precio_unitario = 0;
                    item.Descuento = 0;
                    item.Impuesto_interno_es_porcentual = Constantes.PARAMETRO_VERDADERO;
                    item.Impuestos_internos_neto = 0;
                    item.Total = 0;
                    // Every item's Peso is added, including services and items without a given
                    // unit weight, so any weight they already carry counts toward the total.
                    _nuevoDoc.Peso += item.Peso;
                }
            }
            _nuevoDoc.Peso = Utils.redondear(_nuevoDoc.Peso, Configuracion.Parametros.Decimales_n, Constantes.PARAMETRO_VERDADERO);
            _nuevoDoc.Pendiente = 0;
            _nuevoDoc.Vencimiento = DateTime.MinValue;

            //Cargo los datos del Transportista del 1ro de los configurados
            DatosGenerales.CargarTransportes();
            // FirstOrDefault returns null when no transport has the supplier type; the transport
            // data is then left as it is.
            var transporte = DatosGenerales.transportes.Where(t => t.Tipo_transporte == Constantes.TIPO_TRANSPORTE_PROVEEDOR).FirstOrDefault();
            if (transporte != null)
            {
                _nuevoDoc.Transporte_rsocial = transporte.Rsocial;
                _nuevoDoc.Transporte_cuit = transporte.Cuit;
                _nuevoDoc.Transporte_domicilio = transporte.Domicilio;
            }

            _nuevoDoc.Carga_automatica = Constantes.CARGA_AUTOMATICA_DEFAULT;
            _nuevoDoc.Carga_manual = Constantes.CARGA_MANUAL_DEFAULT;

            // The note is built from NuevoDocumento rather than the clone, so it describes the
            // source document; its Observacion is appended only when not null or empty.
            String observacion = NuevoDocumento.Descripcion_completa_corta;
            if (!String.IsNullOrEmpty(NuevoDocumento.Observacion))
            {
                observacion += ". " + Resources.Objetos.String_ObsPuntoVenta + ": " + NuevoDocumento.Observacion;
            }
            _nuevoDoc.Observacion = observacion;

            return _nuevoDoc;
        }

        private static void Emitir_NuevoEstado(string estado)
        {
            // The handler is checked first because invoking a delegate with no subscribers throws.
            if (nuevoEstadoHandler != null)
            {
                nuevoEstadoHandler(estado);
            }
        }
    }
}
