/*
 * Builds a map from column name to value string for one Documento row, turning most properties
 * into database-ready text through the cDataBase extension. Optional numbers that are zero or
 * negative and dates equal to DateTime.MinValue are left as empty strings instead of being
 * formatted. Before the map is built the method changes the passed document, filling an unset
 * Fecha_imputacion from Fecha. A fixed block of columns is always added, while branch, creation
 * time, recurring service, user and supervisor columns are added only when set, so the key set
 * changes from call to call.
 */
using DeltaGestion.Objetos;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DeltaGestion.DAO
{
    sealed partial class DocumentoDAO
    {
        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each column name may appear only once.
        /// Punto_venta is read without a null check and must be set before calling.
        /// </summary>
        private static Dictionary<string, string> campos_update_insert(Documento documento)
        {
            // An empty string is the marker for an optional value that is absent; here a
            // Concepto_AFIP_FE of zero or below gives an empty string instead of a formatted
            // number.
            var Concepto_AFIP_FE = "";
            if(documento.Concepto_AFIP_FE > 0) {
                var val = documento.Concepto_AFIP_FE;
                Concepto_AFIP_FE = val.cDataBase();
            }

            var Impreso = "";
            // Same rule as above: Impreso is formatted only when it is greater than zero.
            if(documento.Impreso >0) {
                var val = documento.Impreso ;
                Impreso = val.cDataBase();
            }

            var Servicio_desde = "";
            // DateTime.MinValue counts as an unset date, so it is stored as an empty string and
            // not formatted as a real date.
            if (documento.Servicio_desde != DateTime.MinValue) { var val = documento.Servicio_desde; Servicio_desde = val.cDataBase(TipoDatoMySql.Fecha); }

            var Servicio_hasta = "";
            if (documento.Servicio_hasta != DateTime.MinValue) { var val = documento.Servicio_hasta; Servicio_hasta = val.cDataBase(TipoDatoMySql.Fecha); }

            var Servicio_vto = "";
            if (documento.Servicio_vto != DateTime.MinValue) { var val = documento.Servicio_vto; Servicio_vto = val.cDataBase(TipoDatoMySql.Fecha); }

            var Cae = "";
            // Cae and Cae_verificador use the same positive-only rule as the other numeric fields.
            if (documento.Cae > 0) { var val = documento.Cae; Cae = val.cDataBase(); }

            var Cae_vto = "";
            if (documento.Cae_vto != DateTime.MinValue) { var val = documento.Cae_vto; Cae_vto = val.cDataBase(TipoDatoMySql.Fecha); }

            var Cae_verificador = "";
            if (documento.Cae_verificador > 0) { var val = documento.Cae_verificador; Cae_verificador = val.cDataBase(); }

            var Id_entidad = "";
            // Both a null Entidad and an Entidad with Id of zero or below leave Id_entidad empty,
            // so an unsaved entity sends no id.
            if (documento.Entidad != null) { if (documento.Entidad.Id > 0) { var val = documento.Entidad.Id; Id_entidad = val.cDataBase(); } }

            var Vencimiento = "";
            if (documento.Vencimiento != DateTime.MinValue) { var val = documento.Vencimiento; Vencimiento = val.cDataBase(TipoDatoMySql.Fecha); }

            var Ultimo_reclamo = "";
            if (documento.Ultimo_reclamo != DateTime.MinValue) { var val = documento.Ultimo_reclamo; Ultimo_reclamo = val.cDataBase(TipoDatoMySql.Fecha); }

            var Transporte_cuit = "";
            // A Transporte_cuit of zero means no transport CUIT was given and leaves the column
            // empty.
            if (documento.Transporte_cuit > 0) { var cuit_transporte = documento.Transporte_cuit; Transporte_cuit = cuit_transporte.cDataBase(); }

            // By default the stored point-of-sale number comes from the linked Punto_venta object.
            short numero = documento.Punto_venta.Numero;

            var n_punto_venta = numero.cDataBase();

            // For Tipo_docum 5, 6, 7 and 17 the document's own Punto_venta_numero replaces it; for
            // example with Tipo_docum 6, Punto_venta.Numero 3 and Punto_venta_numero 12, the
            // column gets 12.
            if(documento.Tipo_docum == 5 || documento.Tipo_docum == 6 || documento.Tipo_docum == 7 || documento.Tipo_docum == 17) { var val = documento.Punto_venta_numero; n_punto_venta = val.cDataBase(); }

            // This writes back into the caller's document. Both MinValue and MaxValue count as
            // unset, and each falls back to Fecha.
            if (documento.Fecha_imputacion == DateTime.MinValue || documento.Fecha_imputacion == DateTime.MaxValue) {  documento.Fecha_imputacion = documento.Fecha; }
            
            var campos_db = new Dictionary<string, string>();
            

            campos_db.Add("Id", documento.Id.cDataBase());

            campos_db.Add("Id_esperado", documento.Id_esperado.cDataBase());
            
            // The company id comes from the global configuration, not from the document.
            campos_db.Add("Id_empresa", Configuracion.Parametros.Id_empresa.cDataBase());

            campos_db.Add("Tipo_docum", documento.Tipo_docum.cDataBase());
            // Regimen is cast to short before it is formatted, so its numeric value is stored and
            // not its name.
            campos_db.Add("Regimen", ((short)documento.Regimen).cDataBase());

            campos_db.Add("Id_documento_padre", documento.Id_documento_padre.cDataBase());

            campos_db.Add("Concepto_AFIP_FE", Concepto_AFIP_FE);
            // Text fields such as Letra go in as they are, without cDataBase, unlike the numeric
            // and date fields.
            campos_db.Add("Letra", documento.Letra);
            campos_db.Add("Punto_venta", documento.Punto_venta.Id.cDataBase());
            campos_db.Add("Punto_venta_numero", n_punto_venta );
            campos_db.Add("Impreso", Impreso);           
            campos_db.Add("Impreso_manual", documento.Impreso_manual);
            campos_db.Add("Servicio_desde",Servicio_desde);
            campos_db.Add("Servicio_hasta",Servicio_hasta);
            campos_db.Add("Servicio_vto",Servicio_vto);
            campos_db.Add("Cae", Cae);            
            campos_db.Add("Cae_vto",Cae_vto);            
            campos_db.Add("Cae_barras",documento.Cae_barras);
            campos_db.Add("Cae_verificador",Cae_verificador);

            campos_db.Add("Id_entidad",Id_entidad);
            campos_db.Add("Entidad_cuit", documento.Entidad_cuit.cDataBase());
            campos_db.Add("Entidad_rsocial",documento.Entidad_rsocial);
            campos_db.Add("Entidad_domicilio",documento.Entidad_domicilio);
            campos_db.Add("Entidad_cpostal",documento.Entidad_cpostal);
            campos_db.Add("Entidad_iva",documento.Entidad_iva);
            campos_db.Add("Condicion_venta", documento.Condicion_venta);

            // Fecha is always formatted, even when it is MinValue, unlike the optional dates
            // above.
            campos_db.Add("Fecha", documento.Fecha.cDataBase(TipoDatoMySql.Fecha));
            campos_db.Add("Fecha_imputacion", documento.Fecha_imputacion.cDataBase(TipoDatoMySql.Fecha));
            campos_db.Add("Iva_discriminado", documento.Iva_discriminado.cDataBase());
            campos_db.Add("Gravado",documento.Gravado.cDataBase());
            campos_db.Add("No_gravado", documento.No_gravado.cDataBase());
            campos_db.Add("Exento",documento.Exento.cDataBase());
            campos_db.Add("Subtotal",documento.Subtotal.cDataBase() );
            campos_db.Add("Subtotal_neto",documento.Subtotal_neto.cDataBase() );
            campos_db.Add("Descuento",documento.Descuento.cDataBase() );
            campos_db.Add("Recargo",documento.Recargo .cDataBase());
            campos_db.Add("Iva",documento.Iva.cDataBase() );

            campos_db.Add("Percepciones", documento.Percepciones.cDataBase());
            campos_db.Add("Impuestos_internos", documento.Impuestos_internos.cDataBase());
            campos_db.Add("Total",documento.Total.cDataBase() );           
            campos_db.Add("Peso",documento.Peso.cDataBase() );        

            campos_db.Add("Transporte_rsocial",documento.Transporte_rsocial);
            campos_db.Add("Transporte_cuit",Transporte_cuit);
            campos_db.Add("Transporte_domicilio",documento.Transporte_domicilio);
                        
            campos_db.Add("Pendiente",documento.Pendiente.cDataBase() );     
            campos_db.Add("Dolar_sistema",documento.Dolar_sistema.cDataBase() );  
            campos_db.Add("Anulado",documento.Anulado.cDataBase() );

            campos_db.Add("Carga_manual", documento.Carga_manual.cDataBase());
            campos_db.Add("Carga_automatica",documento.Carga_automatica.cDataBase() );

            campos_db.Add("Imputaciones_externas_json", documento.Imputaciones_externas_json);

            campos_db.Add("Es_prueba",documento.Es_prueba.cDataBase() );
            campos_db.Add("Rg_5003",documento.Rg_5003.cDataBase() );
            campos_db.Add("Rg_5614",documento.Rg_5614.cDataBase() );
            campos_db.Add("Afecta_stock",documento.Afecta_stock.cDataBase() );

            campos_db.Add("Vencimiento",Vencimiento);

            campos_db.Add("Ultimo_reclamo",Ultimo_reclamo);

            campos_db.Add("Cbu_informado",documento.Cbu_informado);
            campos_db.Add("Observacion",documento.Observacion);
            campos_db.Add("Remito",documento.Remito);
      
            // Without an active branch the Id_sucursal key is absent from the map entirely, not
            // set to empty.
            if (Configuracion.SucursalActiva != null)
            {
                campos_db.Add("Id_sucursal", Configuracion.SucursalActiva.Id.cDataBase());
            }

            // The current time is added only when the document has no creation date, so a creation
            // date that is already set is never sent.
            if (documento.Fecha_creacion == DateTime.MinValue)
            {
                // The value comes from DataBase.Fecha_hora_actual, not from the document.
                campos_db.Add("Fecha_creacion", DataBase.Fecha_hora_actual());
            }

            if (documento.Servicio_recurrente != null)
            {
                // A recurring service object with Id of zero or below is treated like a null one.
                if (documento.Servicio_recurrente.Id > 0)
                {
                    campos_db.Add("Id_servicio_recurrente", documento.Servicio_recurrente.Id.cDataBase());
                }
            }

            if (documento.Usuario != null)
            {
                // The user and supervisor ids follow the same rule: they are added only for a
                // non-null object with a positive Id.
                if (documento.Usuario.Id > 0)
                {
                    campos_db.Add("Id_usuario", documento.Usuario.Id.cDataBase());
                }
            }

            // The name columns are added only when they are non-empty, independent of whether the
            // matching id was added.
            if (!string.IsNullOrEmpty(documento.Usuario_nombre))
            {
                campos_db.Add("Usuario_nombre", documento.Usuario_nombre);
            }

            if (documento.Supervisor != null)
            {
                if (documento.Supervisor.Id > 0)
                {
                    campos_db.Add("Id_supervisor", documento.Supervisor.Id.cDataBase());
                }
            }

            if (!string.IsNullOrEmpty(documento.Supervisor_nombre))
            {
                campos_db.Add("Supervisor_nombre", documento.Supervisor_nombre);
            }

          // The caller gets a new map on every call; its keys depend on the conditional columns
          // above.
          return campos_db;
        }
    }
}
