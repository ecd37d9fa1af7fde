/*
 * Loads company parameter rows through ParametrosEmpresaDAO and copies them into ParametrosEmpresa
 * objects, and also counts, saves, updates and deletes those records. Loading runs through
 * CargarParametros, whose two overloads split the Cargar values between them, and both map each
 * row with CompletarDatosParametros. That helper also writes two invoice amount limits into the
 * static Configuracion class, so loading changes global state as well as the returned objects.
 * GuardarParametros picks insert or update by checking whether the CUIT already resolves to a
 * positive Id_empresa. The static excepcion field is shared by every caller and is only set by
 * ContarParametros.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DeltaGestion.Objetos;
using DeltaGestion.DAO;

namespace DeltaGestion.Negocio
{
    internal sealed partial class ParametrosEmpresaNegocio
    {
        /// <summary>
        /// Only three distinct values exist, because every alias is assigned an existing member, so
        /// a switch on Por_Cuit also matches PorCUIT and Reducida, and Por_ID also matches
        /// PorIdEmpresa and Completa.
        /// </summary>
        public enum Cargar
        {
            Por_Cuit, Por_ID, Todos,
            // Names the callers use for the same loads.
            PorCUIT = Por_Cuit, Reducida = Por_Cuit,
            PorIdEmpresa = Por_ID, Completa = Por_ID,
            Solo_disponibles_habilitadas = Todos, SincornizationId = Todos
        }


        /// <summary>
        /// Holds the text of the last exception caught by ContarParametros, or String.Empty after a
        /// call that succeeded; being static, concurrent callers overwrite each other.
        /// </summary>
        public static string excepcion;

        #region Constructor


        public ParametrosEmpresaNegocio() { }


        #endregion        

        #region Metodos

        /// <summary>
        /// Returns the first cell of the first row as an int, or 0 when there are no rows or
        /// anything fails.
        /// </summary>
        public static int ContarParametros()
        {
            int cant = 0;
            excepcion = String.Empty;

            try
            {
                // A null table or a cell whose text is not an integer throws here or below, is
                // caught, and leaves the result at 0 with excepcion filled.
                DataTable dt = ParametrosEmpresaDAO.Contar();

                if (dt.Rows.Count > 0)
                    cant = Convert.ToInt32(dt.Rows[0][0].ToString());
            }
            catch (Exception ex) { excepcion = ex.ToString(); }

            return cant;
        }

        /// <summary>
        /// Fills the caller's object in place and returns that same reference; DAO exceptions are
        /// not caught here and reach the caller.
        /// </summary>
        public static DeltaGestion.Objetos.ParametrosEmpresa CargarParametros(DeltaGestion.Objetos.ParametrosEmpresa parametros, ParametrosEmpresaNegocio.Cargar por, bool seleccion_minima = false)
        {
            DataTable dt = null;

            switch (por)
            {
                case Cargar.Por_Cuit:
                    dt = ParametrosEmpresaDAO.CargarPorCUIT(parametros.Cuit, seleccion_minima);
                    break;
                case Cargar.Por_ID:
                    dt = ParametrosEmpresaDAO.CargarPorID(parametros.Id_empresa, seleccion_minima);
                    break;
            }


            // Only the first row is used; with no rows the object keeps whatever values it already
            // had rather than being reset.
            if (dt != null && dt.Rows.Count > 0)
                CompletarDatosParametros(dt.Rows[0], parametros);

            return parametros;
        }

        public static List<DeltaGestion.Objetos.ParametrosEmpresa> CargarParametros(ParametrosEmpresaNegocio.Cargar por, bool seleccion_minima = false)
        {
            DataTable dt = null; 
            List<DeltaGestion.Objetos.ParametrosEmpresa> l_parametros = new List<ParametrosEmpresa>();            

            if (por == Cargar.Todos)
            {
                #region carga todos los parametros

                // Load errors are logged and swallowed, so a failing DAO call yields an empty list
                // instead of an exception.
                try
                {
                    dt = ParametrosEmpresaDAO.CargarTodos(seleccion_minima);
                }
                catch (Exception ex) { Configuracion.GrabarLogError("ParametrosEmpresa (Linea 322) " + ex.ToString()); }

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Every row is mapped into its own new object in table order; because the
                        // mapping also sets static Configuracion amounts, after this loop they
                        // hold the values of the last row that had them non-null.
                        foreach (DataRow dr in dt.Rows)
                        {
                            DeltaGestion.Objetos.ParametrosEmpresa p = new DeltaGestion.Objetos.ParametrosEmpresa();

                            CompletarDatosParametros(dr, p);

                            l_parametros.Add(p);
                        }
                    }
                }

                #endregion
            }

            return l_parametros;
        }

        public static void SetearSistemaCero()
        {
            ParametrosEmpresaDAO.SetearSistemaCero();
        }

        /// <summary>
        /// Updates when the CUIT already has a record, otherwise inserts with defaults and creates
        /// a default branch; valores_defecto is only passed on the insert path.
        /// </summary>
        public static void GuardarParametros(DeltaGestion.Objetos.ParametrosEmpresa parametros, bool valores_defecto = false)
        {
            // A fresh object is built from the CUIT alone, and a positive Id_empresa on it is
            // taken to mean the record already exists.
            DeltaGestion.Objetos.ParametrosEmpresa p = new ParametrosEmpresa(parametros.Cuit);

            if (p.Id_empresa > 0)
                ParametrosEmpresaDAO.Actualizar(parametros);
            else
            {
                // Decimal places below 1 are raised to 2 before inserting, so 0 becomes 2 while 3
                // stays 3; the update path keeps the values as given.
                if (parametros.Decimales_n < 1)
                    parametros.Decimales_n = 2;                

                if (parametros.Decimales_p < 1)
                    parametros.Decimales_p = 2;
                
                // The id returned by the insert is written back to the caller's object.
                parametros.Id_empresa = ParametrosEmpresaDAO.Insertar(parametros, valores_defecto);

                // The default branch is created for the CUIT held in Configuracion.Parametros, and
                // the returned Sucursal is only kept in a local.
                Sucursal s = SucursalNegocio.CrearSucursalDefecto(Configuracion.Parametros.Cuit);
            }
        }

        public static void ActualizarComportamientos(DeltaGestion.Objetos.ParametrosEmpresa parametros)
        {
            ParametrosEmpresaDAO.ActualizarComportamientos(parametros);
        }

        public static void EliminarParametros(DeltaGestion.Objetos.ParametrosEmpresa parametros)
        {
            ParametrosEmpresaDAO.Eliminar(parametros);            
        }

        #endregion

        #region Auxiliares

        /// <summary>
        /// Copies each column that is not DBNull into the matching property, so a NULL column
        /// leaves the old value in place; a column name absent from the table makes the DataRow
        /// indexer throw ArgumentException.
        /// </summary>
        private static void CompletarDatosParametros(DataRow registro, DeltaGestion.Objetos.ParametrosEmpresa parametros)
        {
            if (DBNull.Value != registro["id_empresa"])
                parametros.Id_empresa = Convert.ToInt32(registro["id_empresa"]);

            if (DBNull.Value != registro["cuit"])
                parametros.Cuit = Convert.ToInt64(registro["cuit"]);

            if (DBNull.Value != registro["rsocial"])
                parametros.Rsocial = registro["rsocial"].ToString();

            // Convert.ToSByte throws OverflowException for values outside -128 to 127, for example
            // 200.
            if (DBNull.Value != registro["inscripcion"])
                parametros.Inscripcion = Convert.ToSByte(registro["inscripcion"]);

            if (DBNull.Value != registro["inicio_actividades"])
                parametros.Inicio_actividades = Convert.ToDateTime(registro["inicio_actividades"]);

            if (DBNull.Value != registro["ingresos_brutos"])
                parametros.Ingresos_brutos = registro["ingresos_brutos"].ToString();

            if (DBNull.Value != registro["fantasia"])
                parametros.Fantasia = registro["fantasia"].ToString();

            if (DBNull.Value != registro["domicilio"])
                parametros.Domicilio = registro["domicilio"].ToString();

            if (DBNull.Value != registro["localidad"])
                parametros.Localidad = registro["localidad"].ToString();
            if (DBNull.Value != registro["provincia"])
                parametros.Provincia = registro["provincia"].ToString();

            if (DBNull.Value != registro["pais"])
                parametros.Pais = Convert.ToSByte(registro["pais"]);

            // The Int16 conversions used for decimals, point of sale, EAN, days and counts throw
            // OverflowException above 32767.
            if (DBNull.Value != registro["decimales_p"])
                parametros.Decimales_p = Convert.ToInt16(registro["decimales_p"]);

            if (DBNull.Value != registro["decimales_n"])
                parametros.Decimales_n = Convert.ToInt16(registro["decimales_n"]);

            if (DBNull.Value != registro["id_pventa_defecto"])
                parametros.Id_pventa_defecto = Convert.ToInt16(registro["id_pventa_defecto"]);

            if (DBNull.Value != registro["ultimo_respaldo_automatico"])
                parametros.Ultimo_respaldo_automatico = Convert.ToDateTime(registro["ultimo_respaldo_automatico"]);

            if (DBNull.Value != registro["ultimo_respaldo_manual"])
                parametros.Ultimo_respaldo_manual = Convert.ToDateTime(registro["ultimo_respaldo_manual"]);

            if (DBNull.Value != registro["ultima_fecha_correlatividad"])
                parametros.Ultima_fecha_correlatividad = Convert.ToDateTime(registro["ultima_fecha_correlatividad"]);

            // For numeric columns Convert.ToBoolean gives true for any nonzero value; for text it
            // only accepts True or False.
            if (DBNull.Value != registro["reescribir_mysql_dump"])
                parametros.ReescribirMySQLDump = Convert.ToBoolean(registro["reescribir_mysql_dump"]);

            if (DBNull.Value != registro["no_confirmar_recibo_automatico"])
            {
                // Converted through Int32 instead, so 0 gives false and any other integer, for
                // example 2, gives true.
                if (Convert.ToInt32(registro["no_confirmar_recibo_automatico"]) == 0)
                    parametros.No_confirmar_recibo_automatico = false;
                else
                    parametros.No_confirmar_recibo_automatico = true;
            }

            if (DBNull.Value != registro["no_seleccionar_cond_venta_presupuesto"])
                parametros.No_seleccionar_cond_venta_presupuesto = Convert.ToBoolean(registro["no_seleccionar_cond_venta_presupuesto"]);

            if (DBNull.Value != registro["no_seleccionar_cond_venta_factura"])
                parametros.No_seleccionar_cond_venta_factura = Convert.ToBoolean(registro["no_seleccionar_cond_venta_factura"]);

            if (DBNull.Value != registro["ultima_fecha_sistema"]) 
                parametros.Ultima_fecha_sistema = Convert.ToDateTime(registro["ultima_fecha_sistema"]);

            if (DBNull.Value != registro["pais_ean"])
                parametros.Pais_ean = Convert.ToInt16(registro["pais_ean"]);

            if (DBNull.Value != registro["prefijo_ean"])
                parametros.Prefijo_ean = Convert.ToInt16(registro["prefijo_ean"]);

            // These two limits go to static Configuracion properties, not to parametros, so every
            // row loaded overwrites the global values.
            if (DBNull.Value != registro["monto_maximo_sin_cuit_fiscal"]) 
                Configuracion.FacturasMontoMaximoEfectivoCF = Convert.ToDecimal(registro["monto_maximo_sin_cuit_fiscal"]);

			if (DBNull.Value != registro["monto_maximo_sin_cuit_electronica"]) 
                Configuracion.FacturasMontoMaximoElectronicoCF = Convert.ToDecimal(registro["monto_maximo_sin_cuit_electronica"]);

            if (DBNull.Value != registro["presupuesto_dias"]) 
                parametros.Presupuesto_dias = Convert.ToInt16(registro["presupuesto_dias"]);

            if (DBNull.Value != registro["presupuesto_reserva_stock"])
                parametros.PresupuestoReservaStock = Convert.ToBoolean(registro["presupuesto_reserva_stock"]);

            if (DBNull.Value != registro["presup_imprime_reserv_stock"]) 
                parametros.PresupuestoImprimeReservaStock = Convert.ToBoolean(registro["presup_imprime_reserv_stock"]);

            if (DBNull.Value != registro["presup_imprime_codigo_cliente"])
                parametros.PresupuestosImprimirCodigoCliente = Convert.ToBoolean(registro["presup_imprime_codigo_cliente"]);

            if (DBNull.Value != registro["presup_imprime_telefono_cliente"])
                parametros.PresupuestosImprimirTelefonoCliente = Convert.ToBoolean(registro["presup_imprime_telefono_cliente"]);

            if (DBNull.Value != registro["presup_imprime_unidades"])
                parametros.PresupuestosImprimirUnidades = Convert.ToBoolean(registro["presup_imprime_unidades"]);

            if (DBNull.Value != registro["presupuestos_imprimir_vencimiento"])
                parametros.PresupuestosImprimirVencimiento = Convert.ToBoolean(registro["presupuestos_imprimir_vencimiento"]);

            if (DBNull.Value != registro["imprimir_duplicado_pr"])
                parametros.Imprimir_DuplicadoPR = Convert.ToBoolean(registro["imprimir_duplicado_pr"]);

            if (DBNull.Value != registro["imprimir_triplicado_pr"])
                parametros.Imprimir_TriplicadoPR = Convert.ToBoolean(registro["imprimir_triplicado_pr"]);

            if (DBNull.Value != registro["imprimir_cuadruplicado_pr"])
                parametros.Imprimir_CuadriplicadoPR = Convert.ToBoolean(registro["imprimir_cuadruplicado_pr"]);

            if (DBNull.Value != registro["presup_imprime_duplicado_mitad_A4"])
                parametros.PresupuestosImprimirDuplicadoMitadA4 = Convert.ToBoolean(registro["presup_imprime_duplicado_mitad_A4"]);

            if (DBNull.Value != registro["factura_imprime_codigo_cliente"])
                parametros.FacturasImprimirCodigoCliente = Convert.ToBoolean(registro["factura_imprime_codigo_cliente"]);

            if (DBNull.Value != registro["factura_imprime_telefono_cliente"])
                parametros.FacturasImprimirTelefonoCliente = Convert.ToBoolean(registro["factura_imprime_telefono_cliente"]);

            if (DBNull.Value != registro["factura_imprime_unidades"])
                parametros.FacturasImprimirUnidades = Convert.ToBoolean(registro["factura_imprime_unidades"]);

            if (DBNull.Value != registro["remito_imprime_codigo_cliente"])
                parametros.RemitosImprimirCodigoCliente = Convert.ToBoolean(registro["remito_imprime_codigo_cliente"]);

            if (DBNull.Value != registro["remito_imprime_telefono_cliente"])
                parametros.RemitosImprimirTelefonoCliente = Convert.ToBoolean(registro["remito_imprime_telefono_cliente"]);

            if (DBNull.Value != registro["remito_elimina_pr_imputado"])
                parametros.RemitoEliminaPRImputado = Convert.ToBoolean(registro["remito_elimina_pr_imputado"]);

            if (DBNull.Value != registro["documentos_imprimir_marca"])
                parametros.DocumentosImprimirMarca = Convert.ToBoolean(registro["documentos_imprimir_marca"]);

            if (DBNull.Value != registro["factura_imprimir_medio_pago"])
                parametros.FacturaImprimirMedioPago = Convert.ToBoolean(registro["factura_imprimir_medio_pago"]);

            if (DBNull.Value != registro["documentos_imprimir_descuento_gral"])
                parametros.DocumentosImprimirDescuentoGral = Convert.ToBoolean(registro["documentos_imprimir_descuento_gral"]);

            if (DBNull.Value != registro["rg_5003"])
                parametros.Rg_5003 = Convert.ToBoolean(registro["rg_5003"]);

            if (DBNull.Value != registro["rg_5614"])
                parametros.Rg_5614 = Convert.ToBoolean(registro["rg_5614"]);

            if (DBNull.Value != registro["verificar_domicilio_cuit"])
                parametros.VerificarDomicilioCUIT = Convert.ToBoolean(registro["verificar_domicilio_cuit"]);

            // Always forced to false, whatever the row holds, because the table is never read for
            // it.
            parametros.Libro_iva_por_totales = false;

            if (DBNull.Value != registro["nombre_lista_maestra"])
            {
                parametros.Nombre_lista_maestra = registro["nombre_lista_maestra"].ToString();

                // A stored name that EsCifrada does not recognize is encrypted with
                // EncriptarPassword using the main price list resource text as its first argument,
                // so after loading the property holds encrypted text; nothing is written back to
                // the database here.
                if (!DeltaGestion.Seguridad.Cifrado.EsCifrada(parametros.Nombre_lista_maestra))
                    parametros.Nombre_lista_maestra = DeltaGestion.Seguridad.Cifrado.EncriptarPassword(Recursos.MensajesMostrar.LISTA_DE_PRECIOS_PRINCIPAL_MAYUSCULA_SINGULAR, parametros.Nombre_lista_maestra);
            }

            if (DBNull.Value != registro["facturacion_recurrentes_automatica"])
                parametros.Facturacion_recurrentes_automatica = Convert.ToBoolean(registro["facturacion_recurrentes_automatica"]);
            
            // The four print copy titles are copied as plain strings with no conversion.
            if (DBNull.Value != registro["PRNCopia1_Titulo"])
                parametros.PRNCopia1_Titulo = registro["PRNCopia1_Titulo"].ToString();

            if (DBNull.Value != registro["PRNCopia2_Titulo"])
                parametros.PRNCopia2_Titulo = registro["PRNCopia2_Titulo"].ToString();

            if (DBNull.Value != registro["PRNCopia3_Titulo"])
                parametros.PRNCopia3_Titulo = registro["PRNCopia3_Titulo"].ToString();

            if (DBNull.Value != registro["PRNCopia4_Titulo"])
                parametros.PRNCopia4_Titulo = registro["PRNCopia4_Titulo"].ToString();
                        
            // The IVA perception rates and minimum are read as decimal, so the database value
            // keeps its precision.
            if (DBNull.Value != registro["percibe_iva"])
                parametros.Percibe_iva = Convert.ToBoolean(registro["percibe_iva"]);

            if (DBNull.Value != registro["percepcion_iva_21"])
                parametros.Percepcion_iva_21 = Convert.ToDecimal(registro["percepcion_iva_21"]);

            if (DBNull.Value != registro["percepcion_iva_105"])
                parametros.Percepcion_iva_105 = Convert.ToDecimal(registro["percepcion_iva_105"]);

            if (DBNull.Value != registro["percepcion_iva_min"])
                parametros.Percepcion_iva_min = Convert.ToDecimal(registro["percepcion_iva_min"]);

            // The UIF amount check flag, threshold amount, sales count and day count are each set
            // only when their column is not NULL.
            if (DBNull.Value != registro["uif_validar_monto"])
                parametros.Uif_validar_monto = Convert.ToBoolean(registro["uif_validar_monto"]);

            if (DBNull.Value != registro["uif_monto"]) 
                parametros.Uif_monto = Convert.ToDecimal(registro["uif_monto"]);
            
            if (DBNull.Value != registro["uif_cant_ventas"]) 
                parametros.Uif_cant_ventas = Convert.ToInt16(registro["uif_cant_ventas"]);
            
            if (DBNull.Value != registro["uif_cant_dias"]) 
                parametros.Uif_cant_dias = Convert.ToInt16(registro["uif_cant_dias"]);
            
            // Email template texts for invoices, service invoices, credit notes and receipts are
            // copied as strings.
            if (DBNull.Value != registro["template_email_factura"]) 
                parametros.Template_email_factura = registro["template_email_factura"].ToString();
            
            if (DBNull.Value != registro["template_email_factura_servicio"])
                parametros.Template_email_factura_servicio = registro["template_email_factura_servicio"].ToString();
            
            if (DBNull.Value != registro["template_email_notacredito"])
                parametros.Template_email_notacredito = registro["template_email_notacredito"].ToString();
            
            if (DBNull.Value != registro["template_email_recibo"])
                parametros.Template_email_recibo = registro["template_email_recibo"].ToString();

            // The final flag is read with Convert.ToBoolean like the other switches, so numeric
            // values follow the nonzero-is-true rule.
            if (DBNull.Value != registro["no_recuperar_documentos_electronicos_faltantes"])
                parametros.No_recuperar_documentos_electronicos_faltantes = Convert.ToBoolean(registro["no_recuperar_documentos_electronicos_faltantes"]);
        }


        #endregion

    }
}
