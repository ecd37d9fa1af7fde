using DeltaGestion.DAO;
using DeltaGestion.Objetos;
using System;
using System.Collections.Generic;

namespace DeltaGestion.Negocio
{
    public partial class ArticuloNegocio
    {
        /// <summary>
        /// Recomputes each stocked product's stock as total inflow minus total outflow of its
        /// movements and writes it back only where it differs. Returns how many products were
        /// changed, not a document id. A product with no movements is set to 0.
        /// </summary>
        public static int CorregirStockSaldo()
        {
            int idDoc = 0;
            List<Articulo> lstArticulo = CargarArticulos(Cargar.Stock, null);
            foreach (Articulo articulo in lstArticulo)
            {
                List<ArticuloMovimientoStock> lstMovimientos = ObtenerMovimientosStock(articulo, false);
                decimal stockActual = 0;
                foreach (ArticuloMovimientoStock amovs in lstMovimientos)
                {
                    stockActual += amovs.Entrada;
                    stockActual -= amovs.Salida;
                }
                if (articulo.Stock_actual != stockActual)
                {
                    articulo.Stock_actual = stockActual;
                    ArticuloNegocio.ActualizarStockActual(articulo, "Corregir Stock mal desfasado con respecto a su salario");
                    idDoc++;
                }
            }
            return idDoc;
        }

        /// <summary>
        /// Adds balancing stock movements, under one shared order document, for products whose
        /// stored stock differs from the sum of their movements. Stored stock is kept as the
        /// reference and the movements are adjusted to it. Returns the number of products adjusted.
        /// </summary>
        public static int CorregirStockMovimientosFaltantes()
        {
            int idDoc = 0;
            Documento docI = DocumentoNegocio.CargarDocumento(new Documento(), DocumentoNegocio.Cargar.Basico);
            DateTime fecha = Configuracion.FechaActual;
            if (docI != null)
            {
                if (docI.Id > 0)
                {
                    if (docI.Fecha > DateTime.MinValue)
                    {
                        fecha = docI.Fecha;
                    }
                }
            }
            // The balancing document is dated one second after the date loaded from the document
            // store (or the configured current date if none is usable), so it sorts after that
            // date.
            fecha = fecha.AddSeconds(1);
            List<Articulo> lstArticulo = CargarArticulos(Cargar.Stock, null);
            Documento doc = new Documento(Documento.TipoDocum.Pedido, DatosGenerales.punto_venta_blanco, false);
            doc.Fecha = fecha;
            doc.Entidad_rsocial = "Alta de stock en movimientos";
            List<DocumentoItem> lstDocumentoItem = new List<DocumentoItem>();
            // ArticuloProcesado is raised for every product before the check, so listeners see
            // progress even for products that need nothing. Unlike lanzarArticuloProcesado, an
            // exception from a listener is not caught here and ends the run.
            foreach (Articulo articulo in lstArticulo)
            {
                if (ArticuloProcesado != null)
                {
                    ArticuloProcesado(articulo);
                }
                List<ArticuloMovimientoStock> lstMovimientos = ObtenerMovimientosStock(articulo, false);
                if (articulo.Stock_actual != 0 || lstMovimientos.Count != 0)
                {
                    DocumentoItem docItem = new DocumentoItem();
                    docItem.Id_articulo = articulo.Id;
                    docItem.Codigo = articulo.Codigo;
                    docItem.Descripcion = articulo.Descripcion;
                    // The item quantity is the full stored stock, not the missing difference that
                    // gets posted as a movement.
                    docItem.Cantidad = articulo.Stock_actual;
                    docItem.Unidad_medida = "UN";
                    docItem.Controla_stock = false;
                    if (lstMovimientos.Count == 0)
                    {
                        // The document is saved lazily, only once an adjustment is actually
                        // needed, so that doc.Id exists for the movements; if nothing is adjusted,
                        // no document is created.
                        if (doc.Id == 0)
                        {
                            DocumentoNegocio.GuardarDocumento(doc, false);
                        }
                        if (articulo.Stock_actual >= 0)
                        {
                            ArticuloNegocio.RegistrarMovimientoStock(articulo.Id, doc.Id, articulo.Stock_actual, 0, fecha);
                        }
                        else if (articulo.Stock_actual < 0)
                        {
                            ArticuloNegocio.RegistrarMovimientoStock(articulo.Id, doc.Id, articulo.Stock_actual, 0, fecha);
                        }
                        lstDocumentoItem.Add(docItem);
                        idDoc++;
                    }
                    else
                    {
                        decimal entrada = 0, salida = 0;
                        foreach (ArticuloMovimientoStock mov in lstMovimientos)
                        {
                            entrada += mov.Entrada;
                            salida += mov.Salida;
                        }
                        decimal sumaMov = entrada - salida;
                        if (articulo.Stock_actual != sumaMov)
                        {
                            if (doc.Id == 0)
                            {
                                DocumentoNegocio.GuardarDocumento(doc, false);
                            }
                            // The shortfall is posted as inflow, a negative one as a negative inflow
                            // that lowers the sum. Example: stored 10 with movements summing to 7
                            // posts inflow 3; stored 7 with movements summing to 10 posts inflow -3.
                            decimal faltante = articulo.Stock_actual - sumaMov;

                            if (faltante >= 0)
                            {
                                ArticuloNegocio.RegistrarMovimientoStock(articulo.Id, doc.Id, faltante, 0, fecha);
                            }
                            else if (faltante < 0)
                            {
                                ArticuloNegocio.RegistrarMovimientoStock(articulo.Id, doc.Id, faltante, 0, fecha);
                            }
                            lstDocumentoItem.Add(docItem);
                            idDoc++;
                        }
                    }
                }
            }
            // The second save attaches the collected items to the document created during the
            // loop.
            if (doc.Id > 0)
            {
                doc.Items = lstDocumentoItem;
                DocumentoNegocio.GuardarDocumento(doc, false);
            }
            return idDoc;
        }

        public static int ObtenerDigitoVerificadorEan13(string barras_ean)
        {
            // Modo de obtener el dígito verificador ean13, sacado de http://es.wikipedia.org/wiki/European_Article_Number.

            // Todo código de barras está constituido por tres partes: en primer lugar un prefijo, en segundo lugar el propio código numérico y, 
            // en tercer y último lugar, el dígito verificador.Para el cálculo del dígito verificador, se numeran las cifras de derecha a izquierda 
            // partiendo de 1. Se suman por separado las cifras que ocupan posiciones pares y las posiciones impares. La suma de las posiciones impares 
            // se multiplica por 3 y se le suma la de las posiciones pares. Al resultado se le suma (o se le resta) el dígito(o los dígitos) inferior a 
            // la primera decena superior al número más próximo en la forma 10·X. Por ejemplo, si el número obtenido fuera 31, al no ser múltiplo de 10,
            // le sumamos 9 y haríamos 31 + 9 = 40.A la suma resultante se le resta el número sobre el que hemos trabajado, el resultado(como en el caso teórico es múltiplo de 10) nos dará un cero que
            // será el dígito verificador.Este dígito se coloca en la última posición del código de barras.

            if (barras_ean.Length != 13)
            {
                throw new Exception("El Código de barras Ean13 a Verificar NO es de longitud 13.");
            }
            int sumaPares = 0;
            int sumaImpares = 0;
            int sumaPonderada = 0;
            // Walks the first 12 digits from the rightmost (index 11) down to index 0; the 13th
            // character is the check digit itself and is never read. Here n is one more than the
            // data digit's position counted from the right, so odd n marks an odd position in that
            // count.
            for (int n = barras_ean.Length; n >= 2; n--)
            {
                sumaPonderada = Libreria.ConvertirANumeroEntero(barras_ean.Substring(n - 2, 1));
                if (n % 2 != 0)
                {
                    // Posiciones impares.
                    sumaImpares += sumaPonderada;
                }
                else
                {
                    // Posiciones pares.
                    sumaPares += sumaPonderada;
                }
            }
            // Odd positions (counted from the right over the 12 data digits) weigh 3, even ones
            // weigh 1. Example: odd sum 20 and even sum 12 give 72.
            sumaPonderada = (sumaImpares * 3) + sumaPares;
            // The outer % 10 maps a sum already divisible by 10 to 0 instead of 10. Example: 72
            // gives (10 - 2) % 10 = 8, while 70 gives 0.
            int digito = (10 - (sumaPonderada % 10)) % 10;

            return digito;
        }

        public static void GuardarArticulo(Articulo articulo)
        {
            // Existence is decided by loading the product by Id; a positive loaded Id means
            // update, otherwise insert and assign the new Id back to the caller's object.
            Articulo existente = new Articulo(articulo.Id, null, false, false, false);
            if (existente.Id > 0)
            {
                ArticuloDAO.Actualizar(articulo);
            }
            else
            {
                articulo.Id = ArticuloDAO.Insertar(articulo);
            }
        }

        public static void ActualizarBasicoArticulo(Articulo articulo)
        {
            ArticuloDAO.ActualizarBasico(articulo);
        }

        public static void ActualizarCostosPrecios(Articulo articulo)
        {
            ArticuloDAO.ActualizarCostosPrecios(articulo);
            lanzarArticuloProcesado(articulo);
        }

        public static void ActualizarStockActual(Articulo articulo, string sender)
        {
            ArticuloDAO.ActualizarStockActual(articulo);
            Configuracion.GrabarLogFacturador("ActualizarStockActual : Id :" + articulo.Id + " Codigo :" + articulo.Codigo + " Stock_actual :" + articulo.Stock_actual + " : " + sender);
            lanzarArticuloProcesado(articulo);
        }
        public static void EstablecerStockCeroTodosLosArticulos()
        {
            ArticuloDAO.EstablecerStockCeroTodosLosArticulos();
        }
        public static void ActualizarStockPrometido(Articulo articulo)
        {
            ArticuloDAO.ActualizarStockPrometido(articulo);
            lanzarArticuloProcesado(articulo);
        }

        public static void ActualizarFechaUltimoPrecio(Articulo articulo)
        {
            ArticuloDAO.ActualizarFechaUltimoPrecio(articulo);
        }

        /// <summary>
        /// Listener exceptions are swallowed so that a failing subscriber cannot undo or interrupt
        /// a save that has already been written.
        /// </summary>
        private static void lanzarArticuloProcesado(Articulo articulo)
        {
            try
            {
                if (ArticuloProcesado != null)
                {
                    ArticuloProcesado(articulo);
                }
            }
            catch
            {
            }
        }

        public static void EliminarArticulo(Articulo articulo)
        {
            ArticuloDAO.Eliminar(articulo);
        }

        public static void EliminarTodosLosArticulos()
        {
            ArticuloDAO.EliminarTodosLosArticulos();
        }

        public static void DesasociarTodosLosRubros()
        {
            ArticuloDAO.DesasociarTodosLosRubros();
        }

        public static void DesasociarTodasLasMarcas()
        {
            ArticuloDAO.DesasociarTodasLasMarcas();
        }
    }
}
