/*
 * Reads and writes rows of the parametros_empresa table by turning an Objetos.ParametrosEmpresa
 * into dictionaries keyed by qualified column name, passing them to DAODB.ArmarQuery to build the
 * query text, and running that text with DAODB.sQuery. The static constructor fills two read lists
 * once: a full column list and a three-column minimal one, picked per call by seleccion_minima.
 * Insertar and Actualizar share campos_update_insert, which flattens booleans to "0"/"1" and dates
 * to fixed-format text. ActualizarComportamientos and Eliminar build their own small dictionaries
 * keyed on id_empresa. SetearSistemaCero and Contar send hand-written SQL straight to sQuery
 * instead of going through ArmarQuery.
 */
namespace DeltaGestion.DAO
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Globalization;

    /// <summary>
    /// All members are static, so the only state is the static table name and the two column
    /// dictionaries, all set in the static constructor.
    /// </summary>
    internal sealed class ParametrosEmpresaDAO
    {
        /// <summary>
        /// Table name given to every ArmarQuery call in this class. It is public and not readonly,
        /// so assigning it elsewhere changes every built query, but not the hand-written SQL in
        /// Contar or SetearSistemaCero.
        /// </summary>
        public static string tabla_defecto;
        /// <summary>
        /// Only the keys matter for reads; every value is empty. CargarTodos, CargarPorCUIT and
        /// CargarPorID use this list when seleccion_minima is true, returning just id_empresa, cuit
        /// and rsocial.
        /// </summary>
        private static Dictionary<string, string> select_minimo;
        /// <summary>
        /// Full column list for reads. Some columns read here, such as campo_sin_nombre,
        /// que_imprime_afip, detalle_que_imprime and the two monto_maximo_sin_cuit columns, have no
        /// entry in campos_update_insert, so Insertar and Actualizar never supply them.
        /// </summary>
        private static Dictionary<string, string> campos_select;

        /// <summary>
        /// Runs once, before the first use of the class. Dictionary.Add throws on a repeated key,
        /// so listing a column twice here would make the type fail to initialise, and every later
        /// access would throw TypeInitializationException.
        /// </summary>
        static ParametrosEmpresaDAO()
        {
            tabla_defecto = "parametros_empresa";
            select_minimo = new Dictionary<string, string>();
            select_minimo.Add("parametros_empresa.id_empresa", string.Empty);
            select_minimo.Add("parametros_empresa.cuit", string.Empty);
            select_minimo.Add("parametros_empresa.rsocial", string.Empty);
            campos_select = new Dictionary<string, string>();
            campos_select.Add("parametros_empresa.id_empresa", string.Empty);
            campos_select.Add("parametros_empresa.cuit", string.Empty);
            campos_select.Add("parametros_empresa.inscripcion", string.Empty);
            campos_select.Add("parametros_empresa.rsocial", string.Empty);
            campos_select.Add("parametros_empresa.inicio_actividades", string.Empty);
            campos_select.Add("parametros_empresa.ingresos_brutos", string.Empty);
            campos_select.Add("parametros_empresa.fantasia", string.Empty);
            campos_select.Add("parametros_empresa.domicilio", string.Empty);
            campos_select.Add("parametros_empresa.localidad", string.Empty);
            campos_select.Add("parametros_empresa.provincia", string.Empty);
            campos_select.Add("parametros_empresa.pais", string.Empty);
            campos_select.Add("parametros_empresa.decimales_n", string.Empty);
            campos_select.Add("parametros_empresa.decimales_p", string.Empty);
            campos_select.Add("parametros_empresa.id_pventa_defecto", string.Empty);
            campos_select.Add("parametros_empresa.ultimo_respaldo_automatico", string.Empty);
            campos_select.Add("parametros_empresa.ultimo_respaldo_manual", string.Empty);
            campos_select.Add("parametros_empresa.ultima_fecha_correlatividad", string.Empty);
            campos_select.Add("parametros_empresa.reescribir_mysql_dump", string.Empty);
            campos_select.Add("parametros_empresa.no_confirmar_recibo_automatico", string.Empty);
            campos_select.Add("parametros_empresa.no_seleccionar_cond_venta_presupuesto", string.Empty);
            campos_select.Add("parametros_empresa.no_seleccionar_cond_venta_factura", string.Empty);
            campos_select.Add("parametros_empresa.ultima_fecha_sistema", string.Empty);
            campos_select.Add("parametros_empresa.pais_ean", string.Empty);
            campos_select.Add("parametros_empresa.prefijo_ean", string.Empty);
            campos_select.Add("parametros_empresa.que_imprime_afip", string.Empty);
            campos_select.Add("parametros_empresa.detalle_que_imprime", string.Empty);
            campos_select.Add("parametros_empresa.presupuesto_dias", string.Empty);
            campos_select.Add("parametros_empresa.presupuestos_imprimir_vencimiento", string.Empty);
            campos_select.Add("parametros_empresa.monto_maximo_sin_cuit_fiscal", string.Empty);
            campos_select.Add("parametros_empresa.monto_maximo_sin_cuit_electronica", string.Empty);
            campos_select.Add("parametros_empresa.presupuesto_reserva_stock", string.Empty);
            campos_select.Add("parametros_empresa.presup_imprime_reserv_stock", string.Empty);
            campos_select.Add("parametros_empresa.presup_imprime_codigo_cliente", string.Empty);
            campos_select.Add("parametros_empresa.presup_imprime_telefono_cliente", string.Empty);
            campos_select.Add("parametros_empresa.presup_imprime_unidades", string.Empty);
            campos_select.Add("parametros_empresa.campo_sin_nombre", string.Empty);
            campos_select.Add("parametros_empresa.imprimir_duplicado_pr", string.Empty);
            campos_select.Add("parametros_empresa.imprimir_triplicado_pr", string.Empty);
            campos_select.Add("parametros_empresa.imprimir_cuadruplicado_pr", string.Empty);
            campos_select.Add("parametros_empresa.presup_imprime_duplicado_mitad_A4", string.Empty);
            campos_select.Add("parametros_empresa.factura_imprime_codigo_cliente", string.Empty);
            campos_select.Add("parametros_empresa.factura_imprime_telefono_cliente", string.Empty);
            campos_select.Add("parametros_empresa.factura_imprime_unidades", string.Empty);
            campos_select.Add("parametros_empresa.remito_imprime_codigo_cliente", string.Empty);
            campos_select.Add("parametros_empresa.remito_imprime_telefono_cliente", string.Empty);
            campos_select.Add("parametros_empresa.remito_elimina_pr_imputado", string.Empty);
            campos_select.Add("parametros_empresa.documentos_imprimir_marca", string.Empty);
            campos_select.Add("parametros_empresa.factura_imprimir_medio_pago", string.Empty);
            campos_select.Add("parametros_empresa.documentos_imprimir_descuento_gral", string.Empty);
            campos_select.Add("parametros_empresa.rg_5003", string.Empty);
            campos_select.Add("parametros_empresa.rg_5614", string.Empty);
            campos_select.Add("parametros_empresa.verificar_domicilio_cuit", string.Empty);
            campos_select.Add("parametros_empresa.libro_iva_por_totales", string.Empty);
            campos_select.Add("parametros_empresa.nombre_lista_maestra", string.Empty);
            campos_select.Add("parametros_empresa.facturacion_recurrentes_automatica", string.Empty);
            campos_select.Add("parametros_empresa.PRNCopia1_Titulo", string.Empty);
            campos_select.Add("parametros_empresa.PRNCopia2_Titulo", string.Empty);
            campos_select.Add("parametros_empresa.PRNCopia3_Titulo", string.Empty);
            campos_select.Add("parametros_empresa.PRNCopia4_Titulo", string.Empty);
            campos_select.Add("parametros_empresa.percibe_iva", string.Empty);
            campos_select.Add("parametros_empresa.percepcion_iva_21", string.Empty);
            campos_select.Add("parametros_empresa.percepcion_iva_105", string.Empty);
            campos_select.Add("parametros_empresa.percepcion_iva_min", string.Empty);
            campos_select.Add("parametros_empresa.uif_validar_monto", string.Empty);
            campos_select.Add("parametros_empresa.uif_monto", string.Empty);
            campos_select.Add("parametros_empresa.uif_cant_ventas", string.Empty);
            campos_select.Add("parametros_empresa.uif_cant_dias", string.Empty);
            campos_select.Add("parametros_empresa.template_email_factura", string.Empty);
            campos_select.Add("parametros_empresa.template_email_factura_servicio", string.Empty);
            campos_select.Add("parametros_empresa.template_email_notacredito", string.Empty);
            campos_select.Add("parametros_empresa.template_email_recibo", string.Empty);
            campos_select.Add("parametros_empresa.no_recuperar_documentos_electronicos_faltantes", string.Empty);
        }

        /// <summary>
        /// Builds the column-to-text map used as the written values by both Insertar (insert) and
        /// Actualizar (update). id_empresa is left out: Actualizar passes it in the WHERE
        /// dictionary instead, and Insertar supplies no id at all. Each value is already text,
        /// because ArmarQuery receives only strings.
        /// </summary>
        private static Dictionary<string, string> campos_update_insert(Objetos.ParametrosEmpresa parametros, bool valores_defecto = false)
        {
            // DateTime.MinValue stands for "no date" and is sent as an empty string. Any other
            // value is written in the "yyyy-MM-dd HH:mm:ss" pattern, with HH giving a 24-hour
            // clock. The same rule is repeated for the backup, correlatividad and system dates
            // below.
            string inicioActividades = string.Empty;
            if (parametros.Inicio_actividades != DateTime.MinValue)
            {
                inicioActividades = parametros.Inicio_actividades.ToString("yyyy-MM-dd HH:mm:ss");
            }
            string ultimoRespaldoAutomatico = string.Empty;
            if (parametros.Ultimo_respaldo_automatico != DateTime.MinValue)
            {
                ultimoRespaldoAutomatico = parametros.Ultimo_respaldo_automatico.ToString("yyyy-MM-dd HH:mm:ss");
            }
            string ultimoRespaldoManual = string.Empty;
            if (parametros.Ultimo_respaldo_manual != DateTime.MinValue)
            {
                ultimoRespaldoManual = parametros.Ultimo_respaldo_manual.ToString("yyyy-MM-dd HH:mm:ss");
            }
            string ultimaFechaCorrelatividad = string.Empty;
            if (parametros.Ultima_fecha_correlatividad != DateTime.MinValue)
            {
                ultimaFechaCorrelatividad = parametros.Ultima_fecha_correlatividad.ToString("yyyy-MM-dd HH:mm:ss");
            }
            // Each boolean setting becomes a short of 0 or 1 and is later turned into text. For
            // example, ReescribirMySQLDump = true gives 1, which is written as "1". Leaving it
            // false keeps the 0 and writes "0".
            short reescribirDump = 0;
            if (parametros.ReescribirMySQLDump)
            {
                reescribirDump = 1;
            }
            short noConfirmarRecibo = 0;
            if (parametros.No_confirmar_recibo_automatico)
            {
                noConfirmarRecibo = 1;
            }
            short noSeleccionarCondVentaPresupuesto = 0;
            if (parametros.No_seleccionar_cond_venta_presupuesto)
            {
                noSeleccionarCondVentaPresupuesto = 1;
            }
            short noSeleccionarCondVentaFactura = 0;
            if (parametros.No_seleccionar_cond_venta_factura)
            {
                noSeleccionarCondVentaFactura = 1;
            }
            string ultimaFechaSistema = string.Empty;
            if (parametros.Ultima_fecha_sistema != DateTime.MinValue)
            {
                ultimaFechaSistema = parametros.Ultima_fecha_sistema.ToString("yyyy-MM-dd HH:mm:ss");
            }
            short presupuestoReservaStock = 0;
            if (parametros.PresupuestoReservaStock)
            {
                presupuestoReservaStock = 1;
            }
            short presupImprimeReservaStock = 0;
            if (parametros.PresupuestoImprimeReservaStock)
            {
                presupImprimeReservaStock = 1;
            }
            short presupImprimeCodigoCliente = 0;
            if (parametros.PresupuestosImprimirCodigoCliente)
            {
                presupImprimeCodigoCliente = 1;
            }
            short presupImprimeTelefonoCliente = 0;
            if (parametros.PresupuestosImprimirTelefonoCliente)
            {
                presupImprimeTelefonoCliente = 1;
            }
            short presupImprimeUnidades = 0;
            if (parametros.PresupuestosImprimirUnidades)
            {
                presupImprimeUnidades = 1;
            }
            short imprimirDuplicado = 0;
            if (parametros.Imprimir_DuplicadoPR)
            {
                imprimirDuplicado = 1;
            }
            short imprimirTriplicado = 0;
            if (parametros.Imprimir_TriplicadoPR)
            {
                imprimirTriplicado = 1;
            }
            short imprimirCuadruplicado = 0;
            if (parametros.Imprimir_CuadriplicadoPR)
            {
                imprimirCuadruplicado = 1;
            }
            short presupDuplicadoMitadA4 = 0;
            if (parametros.PresupuestosImprimirDuplicadoMitadA4)
            {
                presupDuplicadoMitadA4 = 1;
            }
            short facturaImprimeCodigoCliente = 0;
            if (parametros.FacturasImprimirCodigoCliente)
            {
                facturaImprimeCodigoCliente = 1;
            }
            short facturaImprimeTelefonoCliente = 0;
            if (parametros.FacturasImprimirTelefonoCliente)
            {
                facturaImprimeTelefonoCliente = 1;
            }
            short facturaImprimeUnidades = 0;
            if (parametros.FacturasImprimirUnidades)
            {
                facturaImprimeUnidades = 1;
            }
            short remitoImprimeCodigoCliente = 0;
            if (parametros.RemitosImprimirCodigoCliente)
            {
                remitoImprimeCodigoCliente = 1;
            }
            short remitoImprimeTelefonoCliente = 0;
            if (parametros.RemitosImprimirTelefonoCliente)
            {
                remitoImprimeTelefonoCliente = 1;
            }
            short remitoEliminaPR = 0;
            if (parametros.RemitoEliminaPRImputado)
            {
                remitoEliminaPR = 1;
            }
            short documentosImprimirMarca = 0;
            if (parametros.DocumentosImprimirMarca)
            {
                documentosImprimirMarca = 1;
            }
            short facturaImprimirMedioPago = 0;
            if (parametros.FacturaImprimirMedioPago)
            {
                facturaImprimirMedioPago = 1;
            }
            short documentosImprimirDescuento = 0;
            if (parametros.DocumentosImprimirDescuentoGral)
            {
                documentosImprimirDescuento = 1;
            }
            short rg5003 = 0;
            if (parametros.Rg_5003)
            {
                rg5003 = 1;
            }
            short rg5614 = 0;
            if (parametros.Rg_5614)
            {
                rg5614 = 1;
            }
            short verificarDomicilio = 0;
            if (parametros.VerificarDomicilioCUIT)
            {
                verificarDomicilio = 1;
            }
            short facturacionRecurrentes = 0;
            if (parametros.Facturacion_recurrentes_automatica)
            {
                facturacionRecurrentes = 1;
            }
            short libroIvaPorTotales = 0;
            if (parametros.Libro_iva_por_totales)
            {
                libroIvaPorTotales = 1;
            }
            short percibeIva = 0;
            if (parametros.Percibe_iva)
            {
                percibeIva = 1;
            }
            short uifValidarMonto = 0;
            if (parametros.Uif_validar_monto)
            {
                uifValidarMonto = 1;
            }
            short noRecuperarDocumentos = 0;
            if (parametros.No_recuperar_documentos_electronicos_faltantes)
            {
                noRecuperarDocumentos = 1;
            }
            // Add throws on a repeated key, so each column may appear only once in this map. The
            // percepcion columns are added later, under the valores_defecto check, so they must
            // not also be added here.
            Dictionary<string, string> campos = new Dictionary<string, string>();
            // Non-string properties go through ToString() with the current culture. String
            // properties are passed through unchanged.
            campos.Add("parametros_empresa.cuit", parametros.Cuit.ToString());
            campos.Add("parametros_empresa.inscripcion", parametros.Inscripcion.ToString());
            campos.Add("parametros_empresa.rsocial", parametros.Rsocial);
            campos.Add("parametros_empresa.inicio_actividades", inicioActividades);
            campos.Add("parametros_empresa.ingresos_brutos", parametros.Ingresos_brutos);
            campos.Add("parametros_empresa.fantasia", parametros.Fantasia);
            campos.Add("parametros_empresa.domicilio", parametros.Domicilio);
            campos.Add("parametros_empresa.localidad", parametros.Localidad);
            campos.Add("parametros_empresa.provincia", parametros.Provincia);
            campos.Add("parametros_empresa.pais", parametros.Pais.ToString());
            campos.Add("parametros_empresa.decimales_n", parametros.Decimales_n.ToString());
            campos.Add("parametros_empresa.decimales_p", parametros.Decimales_p.ToString());
            campos.Add("parametros_empresa.presupuesto_dias", parametros.Presupuesto_dias.ToString());
            campos.Add("parametros_empresa.id_pventa_defecto", parametros.Id_pventa_defecto.ToString());
            campos.Add("parametros_empresa.ultimo_respaldo_automatico", ultimoRespaldoAutomatico);
            campos.Add("parametros_empresa.ultimo_respaldo_manual", ultimoRespaldoManual);
            campos.Add("parametros_empresa.ultima_fecha_correlatividad", ultimaFechaCorrelatividad);
            campos.Add("parametros_empresa.reescribir_mysql_dump", reescribirDump.ToString());
            campos.Add("parametros_empresa.no_confirmar_recibo_automatico", noConfirmarRecibo.ToString());
            campos.Add("parametros_empresa.no_seleccionar_cond_venta_presupuesto", noSeleccionarCondVentaPresupuesto.ToString());
            campos.Add("parametros_empresa.no_seleccionar_cond_venta_factura", noSeleccionarCondVentaFactura.ToString());
            campos.Add("parametros_empresa.ultima_fecha_sistema", ultimaFechaSistema);
            campos.Add("parametros_empresa.pais_ean", parametros.Pais_ean.ToString());
            campos.Add("parametros_empresa.prefijo_ean", parametros.Prefijo_ean.ToString());
            campos.Add("parametros_empresa.presupuesto_reserva_stock", presupuestoReservaStock.ToString());
            campos.Add("parametros_empresa.presup_imprime_reserv_stock", presupImprimeReservaStock.ToString());
            campos.Add("parametros_empresa.presup_imprime_codigo_cliente", presupImprimeCodigoCliente.ToString());
            campos.Add("parametros_empresa.presup_imprime_telefono_cliente", presupImprimeTelefonoCliente.ToString());
            campos.Add("parametros_empresa.presup_imprime_unidades", presupImprimeUnidades.ToString());
            // Same 0/1 encoding as the flags above, done inline without a short variable.
            campos.Add("parametros_empresa.presupuestos_imprimir_vencimiento", parametros.PresupuestosImprimirVencimiento ? "1" : "0");
            campos.Add("parametros_empresa.imprimir_duplicado_pr", imprimirDuplicado.ToString());
            campos.Add("parametros_empresa.imprimir_triplicado_pr", imprimirTriplicado.ToString());
            campos.Add("parametros_empresa.imprimir_cuadruplicado_pr", imprimirCuadruplicado.ToString());
            campos.Add("parametros_empresa.presup_imprime_duplicado_mitad_A4", presupDuplicadoMitadA4.ToString());
            campos.Add("parametros_empresa.factura_imprime_codigo_cliente", facturaImprimeCodigoCliente.ToString());
            campos.Add("parametros_empresa.factura_imprime_telefono_cliente", facturaImprimeTelefonoCliente.ToString());
            campos.Add("parametros_empresa.factura_imprime_unidades", facturaImprimeUnidades.ToString());
            campos.Add("parametros_empresa.remito_imprime_codigo_cliente", remitoImprimeCodigoCliente.ToString());
            campos.Add("parametros_empresa.remito_imprime_telefono_cliente", remitoImprimeTelefonoCliente.ToString());
            campos.Add("parametros_empresa.remito_elimina_pr_imputado", remitoEliminaPR.ToString());
            campos.Add("parametros_empresa.documentos_imprimir_marca", documentosImprimirMarca.ToString());
            campos.Add("parametros_empresa.factura_imprimir_medio_pago", facturaImprimirMedioPago.ToString());
            campos.Add("parametros_empresa.documentos_imprimir_descuento_gral", documentosImprimirDescuento.ToString());
            campos.Add("parametros_empresa.rg_5003", rg5003.ToString());
            campos.Add("parametros_empresa.rg_5614", rg5614.ToString());
            campos.Add("parametros_empresa.verificar_domicilio_cuit", verificarDomicilio.ToString());
            campos.Add("parametros_empresa.libro_iva_por_totales", libroIvaPorTotales.ToString());
            campos.Add("parametros_empresa.nombre_lista_maestra", parametros.Nombre_lista_maestra);
            campos.Add("parametros_empresa.facturacion_recurrentes_automatica", facturacionRecurrentes.ToString());
            campos.Add("parametros_empresa.PRNCopia1_Titulo", parametros.PRNCopia1_Titulo);
            campos.Add("parametros_empresa.PRNCopia2_Titulo", parametros.PRNCopia2_Titulo);
            campos.Add("parametros_empresa.PRNCopia3_Titulo", parametros.PRNCopia3_Titulo);
            campos.Add("parametros_empresa.PRNCopia4_Titulo", parametros.PRNCopia4_Titulo);
            campos.Add("parametros_empresa.percibe_iva", percibeIva.ToString());
            campos.Add("parametros_empresa.uif_validar_monto", uifValidarMonto.ToString());
            // InvariantCulture fixes '.' as the decimal separator. A fractional amount such as
            // 1500.75 is written as "1500.75" even where the current culture would print
            // "1500,75". The same holds for the two count fields that follow.
            campos.Add("parametros_empresa.uif_monto", parametros.Uif_monto.ToString(CultureInfo.InvariantCulture));
            campos.Add("parametros_empresa.uif_cant_ventas", parametros.Uif_cant_ventas.ToString(CultureInfo.InvariantCulture));
            campos.Add("parametros_empresa.uif_cant_dias", parametros.Uif_cant_dias.ToString(CultureInfo.InvariantCulture));
            campos.Add("parametros_empresa.template_email_factura", parametros.Template_email_factura);
            campos.Add("parametros_empresa.template_email_factura_servicio", parametros.Template_email_factura_servicio);
            campos.Add("parametros_empresa.template_email_notacredito", parametros.Template_email_notacredito);
            campos.Add("parametros_empresa.template_email_recibo", parametros.Template_email_recibo);
            campos.Add("parametros_empresa.no_recuperar_documentos_electronicos_faltantes", noRecuperarDocumentos.ToString());
            // When valores_defecto is true, only possible through Insertar, the three
            // percepcion_iva columns are left out of the map, so the inserted row gets no value
            // from this object for them. Actualizar always passes false, so updates always write
            // them.
            if (!valores_defecto)
            {
                campos.Add("parametros_empresa.percepcion_iva_21", parametros.Percepcion_iva_21.ToString(CultureInfo.InvariantCulture));
                campos.Add("parametros_empresa.percepcion_iva_105", parametros.Percepcion_iva_105.ToString(CultureInfo.InvariantCulture));
                campos.Add("parametros_empresa.percepcion_iva_min", parametros.Percepcion_iva_min.ToString(CultureInfo.InvariantCulture));
            }
            return campos;
        }

        /// <summary>
        /// No WHERE dictionary is passed, so every row of the table comes back. The result is the
        /// Tabla of the sQuery result, with the columns of whichever list was chosen.
        /// </summary>
        public static DataTable CargarTodos(bool seleccion_minima = false)
        {
            // Choose the read list: the full campos_select by default, or the three-column
            // select_minimo when seleccion_minima is true.
            Dictionary<string, string> datosSelect = campos_select;
            if (seleccion_minima)
            {
                datosSelect = select_minimo;
            }
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.select, tabla_defecto, datosSelect, null, null, new Point(), null, null, false, false, string.Empty), false, false, 0, false, false, false, false, false).Tabla;
        }

        /// <summary>
        /// Filters on cuit equal to the decimal text of the long argument. For example, 30712345678
        /// becomes "30712345678". Column selection works as in CargarTodos.
        /// </summary>
        public static DataTable CargarPorCUIT(long cuit, bool seleccion_minima = false)
        {
            Dictionary<string, string> datosSelect = campos_select;
            if (seleccion_minima)
            {
                datosSelect = select_minimo;
            }
            Dictionary<string, string> datosWhere = new Dictionary<string, string>();
            datosWhere.Add("parametros_empresa.cuit", cuit.ToString());
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.select, tabla_defecto, datosSelect, datosWhere, null, new Point(), null, null, false, false, string.Empty), false, false, 0, false, false, false, false, false).Tabla;
        }

        /// <summary>
        /// Same as CargarPorCUIT, but the single filter is id_empresa equal to the text of id.
        /// </summary>
        public static DataTable CargarPorID(int id, bool seleccion_minima = false)
        {
            Dictionary<string, string> datosSelect = campos_select;
            if (seleccion_minima)
            {
                datosSelect = select_minimo;
            }
            Dictionary<string, string> datosWhere = new Dictionary<string, string>();
            datosWhere.Add("parametros_empresa.id_empresa", id.ToString());
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.select, tabla_defecto, datosSelect, datosWhere, null, new Point(), null, null, false, false, string.Empty), false, false, 0, false, false, false, false, false).Tabla;
        }

        /// <summary>
        /// Empties every base table in the configured database schema, parametros_empresa included.
        /// It works in two steps: first it asks information_schema to generate one TRUNCATE
        /// statement per table, then it runs those statements one by one. Views are skipped by the
        /// table_type = 'BASE TABLE' condition.
        /// </summary>
        public static void SetearSistemaCero()
        {
            // CONCAT builds each statement, for example "TRUNCATE TABLE `clientes`" for a table
            // named clientes. The generated column is aliased id_empresa, and the loop reads it by
            // that name. A null Configuracion.DB_Base is replaced by an empty string, and single
            // quotes in the name are doubled so it stays inside the quoted literal.
            DataTable table = DAODB.sQuery("SELECT CONCAT('TRUNCATE TABLE `', table_name, '`') AS id_empresa FROM information_schema.tables WHERE table_type = 'BASE TABLE' AND table_schema = '" + (Configuracion.DB_Base ?? string.Empty).Replace("'", "''") + "'", false, false, 0, false, false, false, false, false).Tabla;
            // A null table, null Rows or zero rows means no statements are run.
            if ((table != null) && (table.Rows != null))
            {
                if (table.Rows.Count > 0)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        // Each statement runs as its own query, in the order the rows were
                        // returned. TRUNCATE cannot be rolled back in MySQL, so tables emptied
                        // before a failing statement stay empty.
                        DAODB.sQuery((string) row["id_empresa"], false, false, 0, false, false, false, false, false);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the insert from campos_update_insert, passing valores_defecto through. It returns
        /// the value at row 0, column 0 of the sQuery result, converted with Convert.ToInt32.
        /// </summary>
        public static int Insertar(Objetos.ParametrosEmpresa parametros, bool valores_defecto = false)
        {
            return Convert.ToInt32(DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.insert, tabla_defecto, campos_update_insert(parametros, valores_defecto), null, null, new Point(), null, null, false, false, string.Empty), false, false, 0, false, false, false, false, false).Registro(0, 0));
        }

        /// <summary>
        /// Rewrites every column in campos_update_insert, including the three percepcion values, on
        /// the row whose id_empresa matches the object. Read-only columns such as campo_sin_nombre
        /// keep their current values. If no row matches, an SQL UPDATE changes nothing.
        /// </summary>
        public static void Actualizar(Objetos.ParametrosEmpresa parametros)
        {
            Dictionary<string, string> datosWhere = new Dictionary<string, string>();
            datosWhere.Add("parametros_empresa.id_empresa", parametros.Id_empresa.ToString());
            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.update, tabla_defecto, campos_update_insert(parametros, false), datosWhere, null, new Point(), null, null, false, false, string.Empty), false, false, 0, false, false, false, false, false);
        }

        /// <summary>
        /// Unlike Actualizar, this writes only three flags on the matching id_empresa row, so every
        /// other column keeps its stored value.
        /// </summary>
        public static void ActualizarComportamientos(Objetos.ParametrosEmpresa parametros)
        {
            Dictionary<string, string> datosWhere = new Dictionary<string, string>();
            datosWhere.Add("parametros_empresa.id_empresa", parametros.Id_empresa.ToString());
            // The flags are encoded inline as "1"/"0", matching the encoding in
            // campos_update_insert.
            Dictionary<string, string> datos = new Dictionary<string, string>();
            datos.Add("parametros_empresa.presupuesto_reserva_stock", parametros.PresupuestoReservaStock ? "1" : "0");
            datos.Add("parametros_empresa.presup_imprime_reserv_stock", parametros.PresupuestoImprimeReservaStock ? "1" : "0");
            datos.Add("parametros_empresa.remito_elimina_pr_imputado", parametros.RemitoEliminaPRImputado ? "1" : "0");
            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.update, tabla_defecto, datos, datosWhere, null, new Point(), null, null, false, false, string.Empty), false, false, 0, false, false, false, false, false);
        }

        /// <summary>
        /// Only Id_empresa is read from the object. The field dictionary is null because a delete
        /// needs only the WHERE condition.
        /// </summary>
        public static void Eliminar(Objetos.ParametrosEmpresa parametros)
        {
            Dictionary<string, string> datosWhere = new Dictionary<string, string>();
            datosWhere.Add("parametros_empresa.id_empresa", parametros.Id_empresa.ToString());
            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.delete, tabla_defecto, null, datosWhere, null, new Point(), null, null, false, false, string.Empty), false, false, 0, false, false, false, false, false);
        }

        /// <summary>
        /// Returns a one-row table whose single column, cantidad, holds the count. The SQL names
        /// the table directly instead of using tabla_defecto.
        /// </summary>
        public static DataTable Contar()
        {
            // COUNT(id_empresa) counts the rows where id_empresa is not null.
            return DAODB.sQuery("SELECT COUNT(id_empresa) AS cantidad FROM parametros_empresa", false, false, 0, false, false, false, false, false).Tabla;
        }
    }
}
