/*
 * Fills a Documento from one DataRow of a document query, copying each column that isn't DBNull
 * into the matching property after converting it through Convertidor. Five flags decide which
 * related objects are built from the row or fetched: the point of sale and the entity are built
 * here, while the VAT lines, items and tributes come from other DocumentoNegocio loaders that
 * receive the partly filled document. Columns that some result sets lack are checked with
 * Columns.Contains before they are read. A block of user and supervisor reads runs inside a try
 * that ignores failures.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DeltaGestion.Objetos;
using Support;

namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        #region Carga

        /// <summary>
        /// Changes the documento passed in rather than returning a new one, so a column that comes
        /// back DBNull keeps whatever value the instance already had. Every flag defaults to true.
        /// Passing false skips building the PuntoVenta or Entidad objects, or skips the CargarIVAS,
        /// CargarItems and CargarTributos calls, and leaves those members as the caller set them.
        /// </summary>
        private static void CompletarDatosDocumento(
            DataRow registro,
            Documento documento,
            bool CargarPuntoVenta = true,
            bool CargarEntidad = true,
            bool CargarIvas = true,
            bool CargarItems = true,
            bool CargarTributos = true
        )
        {
            // Every scalar column follows this pattern: the DBNull test guards the conversion, so
            // a null column never overwrites the property and never reaches Convertidor.
            if (DBNull.Value != Columna(registro, DocumentoEnum.id)) documento.Id = Convertidor.GetEntero(Columna(registro, DocumentoEnum.id));
            if (DBNull.Value != Columna(registro, DocumentoEnum.id_esperado)) documento.Id_esperado = Convertidor.GetEntero(Columna(registro, DocumentoEnum.id_esperado));
            if (DBNull.Value != Columna(registro, DocumentoEnum.tipo_docum)) documento.Tipo_docum = (short)Convertidor.GetEntero(Columna(registro, DocumentoEnum.tipo_docum));
            if (DBNull.Value != Columna(registro, DocumentoEnum.id_documento_padre)) documento.Id_documento_padre = Convertidor.GetEntero(Columna(registro, DocumentoEnum.id_documento_padre));
            if (DBNull.Value != Columna(registro, DocumentoEnum.concepto_AFIP_FE)) documento.Concepto_AFIP_FE = (short)Convertidor.GetEntero(Columna(registro, DocumentoEnum.concepto_AFIP_FE));
            if (DBNull.Value != Columna(registro, DocumentoEnum.letra)) documento.Letra = Convertidor.GetCadena(Columna(registro, DocumentoEnum.letra));
            // The integer is cast straight to RegimenDocumento, and C# accepts any value here,
            // including one that matches no named member, so an unknown code in the table is kept
            // as a raw number.
            if (DBNull.Value != Columna(registro, DocumentoEnum.regimen)) documento.Regimen = (Documento.RegimenDocumento)Convertidor.GetEntero(Columna(registro, DocumentoEnum.regimen));
            // The raw number always goes to Punto_venta_numero, but the PuntoVenta object is
            // constructed only when CargarPuntoVenta is true. With the flag off, Punto_venta keeps
            // its prior value while the number is still refreshed.
            if (DBNull.Value != Columna(registro, DocumentoEnum.punto_venta)) {
                if (CargarPuntoVenta)
                    documento.Punto_venta = new PuntoVenta((short)Convertidor.GetEntero(Columna(registro, DocumentoEnum.punto_venta)));
                documento.Punto_venta_numero = (short)Convertidor.GetEntero(Columna(registro, DocumentoEnum.punto_venta));
            }
            if (DBNull.Value != Columna(registro, DocumentoEnum.impreso)) documento.Impreso = Convertidor.GetEntero(Columna(registro, DocumentoEnum.impreso));
            if (DBNull.Value != Columna(registro, DocumentoEnum.impreso_manual)) documento.Impreso_manual = Convertidor.GetCadena(Columna(registro, DocumentoEnum.impreso_manual));
            if (DBNull.Value != Columna(registro, DocumentoEnum.vigencia_desde)) documento.Servicio_desde = Convertidor.GetFecha(Columna(registro, DocumentoEnum.vigencia_desde));
            if (DBNull.Value != Columna(registro, DocumentoEnum.vigencia_hasta)) documento.Servicio_hasta = Convertidor.GetFecha(Columna(registro, DocumentoEnum.vigencia_hasta));
            if (DBNull.Value != Columna(registro, DocumentoEnum.servicio_vencimiento)) documento.Servicio_vto = Convertidor.GetFecha(Columna(registro, DocumentoEnum.servicio_vencimiento));
            if (DBNull.Value != Columna(registro, DocumentoEnum.facturaE_cod_barras)) documento.Cae_barras = Convertidor.GetCadena(Columna(registro, DocumentoEnum.facturaE_cod_barras));
            if (DBNull.Value != Columna(registro, DocumentoEnum.facturaE_cod_barras_verifica)) documento.Cae_verificador = (short)Convertidor.GetEntero(Columna(registro, DocumentoEnum.facturaE_cod_barras_verifica));
            if (DBNull.Value != Columna(registro, DocumentoEnum.facturaE_cod_autorizacion)) documento.Cae = Convertidor.GetLong(Columna(registro, DocumentoEnum.facturaE_cod_autorizacion));
            if (DBNull.Value != Columna(registro, DocumentoEnum.facturaE_vencimiento)) documento.Cae_vto = Convertidor.GetFecha(Columna(registro, DocumentoEnum.facturaE_vencimiento));
            // Entidad_cuit is taken from entidad_id whatever CargarEntidad says. With the flag on,
            // an Entidad is first built from that id and five values read from IntConstants. If
            // the constructed entity reports Id 0, it is replaced by one built from
            // entidad_auxiliar_id with a second set of five values, so the auxiliary column acts
            // as the fallback.
            if (DBNull.Value != Columna(registro, DocumentoEnum.entidad_id)) {
                if (CargarEntidad)
                    documento.Entidad = new Entidad(Convertidor.GetLong(Columna(registro, DocumentoEnum.entidad_id)), IntConstants.Get(41288) != 0, IntConstants.Get(41292) != 0, IntConstants.Get(41296) != 0, IntConstants.Get(41300) != 0, IntConstants.Get(41304) != 0);
                documento.Entidad_cuit = Convertidor.GetLong(Columna(registro, DocumentoEnum.entidad_id));
                if (CargarEntidad)
                    if (documento.Entidad.Id == 0)
                        if (DBNull.Value != Columna(registro, DocumentoEnum.entidad_auxiliar_id))
                            documento.Entidad = new Entidad(Convertidor.GetEntero(Columna(registro, DocumentoEnum.entidad_auxiliar_id)), IntConstants.Get(41308) != 0, IntConstants.Get(41312) != 0, IntConstants.Get(41316) != 0, IntConstants.Get(41320) != 0, IntConstants.Get(41324) != 0);
                // This line runs even when CargarEntidad is false, and then documento.Entidad is
                // whatever the caller passed in; a null Entidad is left as it is here.
                if (documento.Entidad != null && documento.Entidad.Tipo_inscripcion == 0)
                    documento.Entidad.Tipo_inscripcion = (sbyte)IntConstants.Get(41328);
            }
            // With CargarEntidad off, this block assembles a minimal entity from the row itself.
            // The auxiliary id becomes the Id when the document has no entity or has one whose Id
            // is below 1. For example, Entidad null and entidad_auxiliar_id 37 gives new Entidad {
            // Id = 37 }, while an existing entity with Id 12 keeps 12.
            if (!CargarEntidad) {
                if (DBNull.Value != Columna(registro, DocumentoEnum.entidad_auxiliar_id)) {
                    int aux_ent = Convertidor.GetEntero(Columna(registro, DocumentoEnum.entidad_auxiliar_id));
                    if (documento.Entidad == null)
                        documento.Entidad = new Entidad { Id = aux_ent };
                    if (documento.Entidad.Id < 1)
                        documento.Entidad.Id = aux_ent;
                }
                // The optional name columns are consulted only when entidad_rsocial_alternativa is
                // null, and then both the entity and Entidad_rsocial receive the optional name.
                // Columns.Contains guards each read because the DataRow indexer throws
                // ArgumentException for a column the table doesn't have.
                if (Columna(registro, DocumentoEnum.entidad_rsocial_alternativa) == System.DBNull.Value)
                {
                    if (registro.Table.Columns.Contains("entidad_opcional"))
                    {
                        if (System.DBNull.Value != registro["entidad_opcional"])
                        {
                            if (documento.Entidad == null)
                                documento.Entidad = new Entidad();
                            documento.Entidad.Rsocial = Convertidor.GetCadena(registro["entidad_opcional"]);
                            documento.Entidad_rsocial = documento.Entidad.Rsocial;
                            // The fantasy name is taken only together with the optional name,
                            // never on its own.
                            if (registro.Table.Columns.Contains("entidad_opcional_fantasia"))
                            {
                                if (System.DBNull.Value != registro["entidad_opcional_fantasia"])
                                {
                                    documento.Entidad.Fantasia = Convertidor.GetCadena(registro["entidad_opcional_fantasia"]);
                                }
                            }
                        }
                    }
                }
            }
            // Runs whatever CargarEntidad is, and after the optional-name block, so a non-null
            // alternative name is the value Entidad_rsocial ends with.
            if (DBNull.Value != Columna(registro, DocumentoEnum.entidad_rsocial_alternativa))
                documento.Entidad_rsocial = Convertidor.GetCadena(Columna(registro, DocumentoEnum.entidad_rsocial_alternativa));
            if (DBNull.Value != Columna(registro, DocumentoEnum.entidad_domicilio))
                documento.Entidad_domicilio = Convertidor.GetCadena(Columna(registro, DocumentoEnum.entidad_domicilio));
            if (DBNull.Value != Columna(registro, DocumentoEnum.entidad_cpostal))
                documento.Entidad_cpostal = Convertidor.GetCadena(Columna(registro, DocumentoEnum.entidad_cpostal));
            if (DBNull.Value != Columna(registro, DocumentoEnum.entidad_iva))
                documento.Entidad_iva = Convertidor.GetCadena(Columna(registro, DocumentoEnum.entidad_iva));
            if (DBNull.Value != Columna(registro, DocumentoEnum.condicion_venta))
                documento.Condicion_venta = Convertidor.GetCadena(Columna(registro, DocumentoEnum.condicion_venta));
            if (DBNull.Value != Columna(registro, DocumentoEnum.fecha))
                documento.Fecha = Convertidor.GetFecha(Columna(registro, DocumentoEnum.fecha));
            if (DBNull.Value != Columna(registro, DocumentoEnum.fecha_imputacion))
                documento.Fecha_imputacion = Convertidor.GetFecha(Columna(registro, DocumentoEnum.fecha_imputacion));
            // Flag columns are read as integers first and then turned into bool by
            // Convertidor.GetBoolean; anulado, carga_manual and the other flags below use the same
            // two-step conversion.
            if (DBNull.Value != Columna(registro, DocumentoEnum.iva_discriminado))
                documento.Iva_discriminado = Convertidor.GetBoolean(Convertidor.GetEntero(Columna(registro, DocumentoEnum.iva_discriminado)));
            if (DBNull.Value != Columna(registro, DocumentoEnum.imponible_gravado))
                documento.Gravado = Convertidor.GetDecimal(Columna(registro, DocumentoEnum.imponible_gravado));
            if (DBNull.Value != Columna(registro, DocumentoEnum.imponible_no_gravado))
                documento.No_gravado = Convertidor.GetDecimal(Columna(registro, DocumentoEnum.imponible_no_gravado));
            if (DBNull.Value != Columna(registro, DocumentoEnum.imponible_exento))
                documento.Exento = Convertidor.GetDecimal(Columna(registro, DocumentoEnum.imponible_exento));
            if (DBNull.Value != Columna(registro, DocumentoEnum.subtotal))
                documento.Subtotal = Convertidor.GetDecimal(Columna(registro, DocumentoEnum.subtotal));
            if (DBNull.Value != Columna(registro, DocumentoEnum.descuento))
                documento.Descuento = Convertidor.GetDecimal(Columna(registro, DocumentoEnum.descuento));
            if (DBNull.Value != Columna(registro, DocumentoEnum.recargo))
                documento.Recargo = Convertidor.GetDecimal(Columna(registro, DocumentoEnum.recargo));
            if (DBNull.Value != Columna(registro, DocumentoEnum.subtotal_neto))
                documento.Subtotal_neto = Convertidor.GetDecimal(Columna(registro, DocumentoEnum.subtotal_neto));
            if (DBNull.Value != Columna(registro, DocumentoEnum.iva))
                documento.Iva = Convertidor.GetDecimal(Columna(registro, DocumentoEnum.iva));
            // CargarIVAS receives documento at this point, after Id and the amounts up to Iva have
            // been copied. Percepciones, Impuestos_internos and Total are assigned only after this
            // call, so the document still holds its earlier values for them while the call runs.
            if (CargarIvas) documento.Ivas = DocumentoNegocio.CargarIVAS(documento);
            if (DBNull.Value != Columna(registro, DocumentoEnum.percepciones))
                documento.Percepciones = Convertidor.GetDecimal(Columna(registro, DocumentoEnum.percepciones));
            if (DBNull.Value != Columna(registro, DocumentoEnum.impuestos_internos))
                documento.Impuestos_internos = Convertidor.GetDecimal(Columna(registro, DocumentoEnum.impuestos_internos));
            if (DBNull.Value != Columna(registro, DocumentoEnum.total))
                documento.Total = Convertidor.GetDecimal(Columna(registro, DocumentoEnum.total));
            if (DBNull.Value != Columna(registro, DocumentoEnum.peso))
                documento.Peso = Convertidor.GetDecimal(Columna(registro, DocumentoEnum.peso));
            if (DBNull.Value != Columna(registro, DocumentoEnum.transporte_rsocial))
                documento.Transporte_rsocial = Convertidor.GetCadena(Columna(registro, DocumentoEnum.transporte_rsocial));
            if (DBNull.Value != Columna(registro, DocumentoEnum.transporte_cuit))
                documento.Transporte_cuit = Convertidor.GetLong(Columna(registro, DocumentoEnum.transporte_cuit));
            if (DBNull.Value != Columna(registro, DocumentoEnum.transporte_domicilio))
                documento.Transporte_domicilio = Convertidor.GetCadena(Columna(registro, DocumentoEnum.transporte_domicilio));
            if (DBNull.Value != Columna(registro, DocumentoEnum.pendiente))
                documento.Pendiente = Convertidor.GetDecimal(Columna(registro, DocumentoEnum.pendiente));
            if (DBNull.Value != Columna(registro, DocumentoEnum.dolar_sistema))
                documento.Dolar_sistema = Convertidor.GetDecimal(Columna(registro, DocumentoEnum.dolar_sistema));
            if (DBNull.Value != Columna(registro, DocumentoEnum.anulado))
                documento.Anulado = Convertidor.GetBoolean(Convertidor.GetEntero(Columna(registro, DocumentoEnum.anulado)));
            if (DBNull.Value != Columna(registro, DocumentoEnum.carga_manual))
                documento.Carga_manual = Convertidor.GetBoolean(Convertidor.GetEntero(Columna(registro, DocumentoEnum.carga_manual)));
            if (DBNull.Value != Columna(registro, DocumentoEnum.carga_automatica))
                documento.Carga_automatica = Convertidor.GetBoolean(Convertidor.GetEntero(Columna(registro, DocumentoEnum.carga_automatica)));
            if (DBNull.Value != Columna(registro, DocumentoEnum.imputaciones_externas))
                documento.Setear_Imputaciones_externas(Convertidor.GetCadena(Columna(registro, DocumentoEnum.imputaciones_externas)));
            if (DBNull.Value != Columna(registro, DocumentoEnum.es_prueba))
                documento.Es_prueba = Convertidor.GetBoolean(Convertidor.GetEntero(Columna(registro, DocumentoEnum.es_prueba)));
            if (DBNull.Value != Columna(registro, DocumentoEnum.rg_5003))
                documento.Rg_5003 = Convertidor.GetBoolean(Convertidor.GetEntero(Columna(registro, DocumentoEnum.rg_5003)));
            if (DBNull.Value != Columna(registro, DocumentoEnum.rg_5614))
                documento.Rg_5614 = Convertidor.GetBoolean(Convertidor.GetEntero(Columna(registro, DocumentoEnum.rg_5614)));
            if (DBNull.Value != Columna(registro, DocumentoEnum.cbte_afecta_stock))
                documento.Afecta_stock = Convertidor.GetBoolean(Convertidor.GetEntero(Columna(registro, DocumentoEnum.cbte_afecta_stock)));
            if (DBNull.Value != Columna(registro, DocumentoEnum.fecha_vencimiento))
                documento.Vencimiento = Convertidor.GetFecha(Columna(registro, DocumentoEnum.fecha_vencimiento));
            if (DBNull.Value != Columna(registro, DocumentoEnum.ultimo_reclamo))
                documento.Ultimo_reclamo = Convertidor.GetFecha(Columna(registro, DocumentoEnum.ultimo_reclamo));
            if (DBNull.Value != Columna(registro, DocumentoEnum.cbu_informado))
                documento.Cbu_informado = Convertidor.GetCadena(Columna(registro, DocumentoEnum.cbu_informado));
            // Must run after both fecha and fecha_vencimiento have been read. When
            // Convertidor.IsEmpty reports the due date empty against DateTime.MinValue, the
            // document date is copied in, so a document without a due date is treated as due on
            // its own date.
            if (Convertidor.IsEmpty(documento.Vencimiento, DateTime.MinValue)) documento.Vencimiento = documento.Fecha;
            if (DBNull.Value != Columna(registro, DocumentoEnum.observacion))
                documento.Observacion = Convertidor.GetCadena(Columna(registro, DocumentoEnum.observacion));
            if (DBNull.Value != Columna(registro, DocumentoEnum.remito))
                documento.Remito = Convertidor.GetCadena(Columna(registro, DocumentoEnum.remito));
            // The binary column is cast directly to byte[] without Convertidor, so a column of
            // another type would throw InvalidCastException here, outside the try below.
            if (DBNull.Value != Columna(registro, DocumentoEnum.codigo_barras))
                documento.Cdar_barras = (byte[])Columna(registro, DocumentoEnum.codigo_barras);
            if (DBNull.Value != Columna(registro, DocumentoEnum.respaldo))
                documento.Respaldo = (short)Convertidor.GetEntero(Columna(registro, DocumentoEnum.respaldo));
            // Any exception from these reads is swallowed. Assignments made before the failing
            // statement stay, and the ones after it are skipped. registro["Supervisor"] is read by
            // name without a Contains check, so on a table without that column the indexer throws
            // and only Supervisor_nombre is left unset.
            try
            {
                if (DBNull.Value != Columna(registro, DocumentoEnum.fecha_creacion))
                    documento.Fecha_creacion = Convertidor.GetFecha(Columna(registro, DocumentoEnum.fecha_creacion));
                if (DBNull.Value != Columna(registro, DocumentoEnum.usuario_id))
                {
                    // Only the Id of the UsuarioSistema is filled from the row. The name is added
                    // just below when its column is present.
                    documento.Usuario = new UsuarioSistema() { Id = (short)Convertidor.GetEntero(Columna(registro, DocumentoEnum.usuario_id)) };
                    if (DBNull.Value != Columna(registro, DocumentoEnum.usuario_nombre))
                    {
                        // The value is read by column name, while the DBNull check one line up
                        // goes through DocumentoEnum; both must name the same column.
                        documento.Usuario.Nombre = Convertidor.GetCadena(registro["usuario_nombre"]);
                        // Usuario_nombre mirrors Usuario.Nombre so the name is reachable from both
                        // places.
                        documento.Usuario_nombre = documento.Usuario.Nombre;
                    }
                }
                if (DBNull.Value != Columna(registro, DocumentoEnum.supervisor_id))
                    documento.Supervisor = new UsuarioSistema() { Id = (short)Convertidor.GetEntero(Columna(registro, DocumentoEnum.supervisor_id)) };
                if (DBNull.Value != registro["Supervisor"])
                    documento.Supervisor_nombre = Convertidor.GetCadena(registro["Supervisor"]);
            }
            catch
            {
            }
            // The province block is attempted only when the result set carries provincia_id,
            // provincia and iibb. jurisdiccion is read as well and this block is outside the try,
            // so a query returning those three columns must also return jurisdiccion.
            if (registro.Table.Columns.Contains("provincia_id") && registro.Table.Columns.Contains("provincia") && registro.Table.Columns.Contains("iibb"))
            {
                // The defaults stand in for null columns: id 0, empty jurisdiction and name, and
                // zero IIBB percentage.
                short prov_id = (short)0;
                string prov_jur = string.Empty;
                string prov_nom = string.Empty;
                decimal prov_iibb = default(decimal);
                if (DBNull.Value != Columna(registro, DocumentoEnum.provincia_id)) prov_id = (short)Convertidor.GetEntero(Columna(registro, DocumentoEnum.provincia_id));
                if (DBNull.Value != registro["jurisdiccion"]) prov_jur = Convertidor.GetCadena(registro["jurisdiccion"]);
                if (DBNull.Value != registro["provincia"]) prov_nom = Convertidor.GetCadena(registro["provincia"]);
                if (DBNull.Value != registro["iibb"]) prov_iibb = Convertidor.GetDecimal(registro["iibb"]);
                // A province is attached only with a positive id and a non-empty name. Id 4 with a
                // name builds the object, but id 4 with a null provincia column, or provincia_id
                // 0, creates nothing and leaves Entidad untouched.
                if (prov_id > 0)
                {
                    if (!string.IsNullOrEmpty(prov_nom))
                    {
                        Provincia prov = new Provincia()
                        {
                            Id = prov_id,
                            Jurisdiccion = prov_jur,
                            Nombre = prov_nom,
                            Porcentaje_iibb = prov_iibb,
                        };
                        // The province needs an entity to hang on, so one is created if it is
                        // absent. It is given the auxiliary id when its own Id is below 1, the
                        // same fallback used in the block without CargarEntidad.
                        if (documento.Entidad == null)
                            documento.Entidad = new Entidad();
                        if (documento.Entidad.Id < 1)
                            if (DBNull.Value != Columna(registro, DocumentoEnum.entidad_auxiliar_id))
                                documento.Entidad.Id = Convertidor.GetEntero(Columna(registro, DocumentoEnum.entidad_auxiliar_id));
                        // An existing province is replaced only when it is null or blank (Id below
                        // 1 and no name), so a province that arrived with a loaded Entidad takes
                        // precedence over the row's columns.
                        if (documento.Entidad.Provincia == null || (documento.Entidad.Provincia.Id < 1 && string.IsNullOrEmpty(documento.Entidad.Provincia.Nombre)))
                            documento.Entidad.Provincia = prov;
                    }
                }
            }
            // Items and tributes are loaded last, when every scalar, the entity and the province
            // are already in place on documento.
            if (CargarItems) documento.Items = DocumentoNegocio.CargarItems(documento);
            if (CargarTributos) documento.Tributos = DocumentoNegocio.CargarTributos(documento);
        }

        #endregion
    }
}
