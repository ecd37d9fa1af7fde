/*
 * Groups many stateless helpers. Each sealed class wraps one language operation on a fixed type: a
 * direct cast, an `as` conversion, an unbox, a RuntimeTypeHandle lookup, a reset through a ref
 * parameter, or an array allocation. The helpers share no fields and never call one another, so
 * they can be called in any order. The direct Cast helpers throw InvalidCastException when the
 * runtime type does not match. The TryCast helpers return null in that case, so the caller's
 * choice of helper decides how a mismatch shows up.
 */
namespace Support
{
    using DeltaGestion;
    using DeltaGestion.GUI;
    using DeltaGestion.Objetos;
    using System;

    /// <summary>
    /// Returns the runtime handle of frmCartelArba. Type.GetTypeFromHandle turns it back into the
    /// Type object, and repeated calls give equal handles for the same type.
    /// </summary>
    internal sealed class FrmCartelArbaHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmCartelArba).TypeHandle;
    }

    internal sealed class CbteTipoResponseCast
    {
        /// <summary>
        /// A null value comes back as null. An object of any other runtime type throws
        /// InvalidCastException instead of yielding null.
        /// </summary>
        internal static DeltaGestion.wsfev1.CbteTipoResponse Cast(object value) => 
            (DeltaGestion.wsfev1.CbteTipoResponse) value;
    }

    internal sealed class FrmRestaurarRespaldoHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmRestaurarRespaldo).TypeHandle;
    }

    internal sealed class SettingsCast
    {
        /// <summary>
        /// Succeeds for a Settings instance or a subclass of it. For anything else it throws rather
        /// than falling back to a default settings object.
        /// </summary>
        internal static DeltaGestion.Properties.Settings Cast(object value) => 
            (DeltaGestion.Properties.Settings) value;
    }

    internal sealed class PribeTiaApiHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(DeltaGestion.Objetos.PribeTiaAPIv1).TypeHandle;
    }

    internal sealed class FEParamGetTiposDocCompletedCast
    {
        /// <summary>
        /// Delegate casts need the exact delegate type. Another delegate type with the same
        /// signature still throws InvalidCastException, because delegate types never convert to one
        /// another by shape.
        /// </summary>
        internal static DeltaGestion.wsfev1.FEParamGetTiposDocCompletedEventHandler Cast(object value) => 
            (DeltaGestion.wsfev1.FEParamGetTiposDocCompletedEventHandler) value;
    }

    internal sealed class PanelCast2
    {
        /// <summary>
        /// Accepts a Panel or any class derived from Panel. A null value passes through unchanged.
        /// </summary>
        internal static System.Windows.Forms.Panel Cast(object value) => 
            (System.Windows.Forms.Panel) value;
    }

    internal sealed class FrmABMCuentasHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmABMCuentas).TypeHandle;
    }

    internal sealed class FormTryCast
    {
        /// <summary>
        /// Uses as, so both a null value and an object that is neither a Form nor a subclass of one
        /// give null. Callers must test the result for null, since no exception marks the mismatch.
        /// </summary>
        internal static System.Windows.Forms.Form TryCast(object value) => 
            (value as System.Windows.Forms.Form);
    }

    internal sealed class RechazarNotaDCReturnTypeCast
    {
        /// <summary>
        /// Only a RechazarNotaDCReturnType, or a type derived from it, passes. Other response
        /// objects from the same service throw.
        /// </summary>
        internal static DeltaGestion.wsfecred.RechazarNotaDCReturnType Cast(object value) => 
            (DeltaGestion.wsfecred.RechazarNotaDCReturnType) value;
    }

    internal sealed class ProgramHandle
    {
        /// <summary>
        /// The handle refers to DeltaGestion.Program, the fully qualified type, not to any other
        /// class named Program.
        /// </summary>
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(DeltaGestion.Program).TypeHandle;
    }

    internal sealed class FrmSoporteHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmSoporte).TypeHandle;
    }

    internal sealed class DFEAdjuntarArchivoCompletedCast
    {
        /// <summary>
        /// As with the other delegate casts, a null delegate is returned as null, which a caller
        /// must check before invoking it.
        /// </summary>
        internal static DeltaGestion.ws_delta_fe.DFE_AdjuntarArchivoCompletedEventHandler Cast(object value) => 
            (DeltaGestion.ws_delta_fe.DFE_AdjuntarArchivoCompletedEventHandler) value;
    }

    internal sealed class PedidoCast
    {
        internal static DeltaGestion.Objetos.Pedido Cast(object value) => 
            (DeltaGestion.Objetos.Pedido) value;
    }

    internal sealed class DFEEnviarCorreoCompletedCast
    {
        internal static DeltaGestion.ws_delta_fe.DFE_EnviarCorreoElectronicoCompletedEventHandler Cast(object value) => 
            (DeltaGestion.ws_delta_fe.DFE_EnviarCorreoElectronicoCompletedEventHandler) value;
    }

    internal sealed class DocTipoResponseCast
    {
        /// <summary>
        /// Casts a DocTipoResponse; a CbteTipoResponse passed here throws even though both come
        /// from wsfev1.
        /// </summary>
        internal static DeltaGestion.wsfev1.DocTipoResponse Cast(object value) => 
            (DeltaGestion.wsfev1.DocTipoResponse) value;
    }

    internal sealed class FrmFacturarLotePedidosHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmFacturarLotePedidos).TypeHandle;
    }

    internal sealed class XmlSchemaCast
    {
        /// <summary>
        /// Returns the XmlSchema unchanged. An XmlDocument or an XmlElement holding schema text
        /// throws, because no parsing happens here.
        /// </summary>
        internal static System.Xml.Schema.XmlSchema Cast(object value) => 
            (System.Xml.Schema.XmlSchema) value;
    }

    internal sealed class EntidadHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(DeltaGestion.Objetos.Entidad).TypeHandle;
    }

    internal sealed class FrmRecodificacionHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmRecodificacionParaEstadisticas).TypeHandle;
    }

    internal sealed class PaisHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(DeltaGestion.Objetos.Pais).TypeHandle;
    }

    internal sealed class CondicionVentaListCast
    {
        /// <summary>
        /// Generic lists are invariant. A List of a type derived from CondicionVenta, or a
        /// CondicionVenta array, throws InvalidCastException; only List&lt;CondicionVenta&gt; or a
        /// subclass of it passes.
        /// </summary>
        internal static System.Collections.Generic.List<DeltaGestion.Objetos.CondicionVenta> Cast(object value) => 
            (System.Collections.Generic.List<DeltaGestion.Objetos.CondicionVenta>) value;
    }

    internal sealed class DateTimePickerTryCast
    {
        /// <summary>
        /// Returns null for null and for any object that is neither a DateTimePickerEx nor derived
        /// from it.
        /// </summary>
        internal static DeltaGestion.DateTimePickerEx TryCast(object value) => 
            (value as DeltaGestion.DateTimePickerEx);
    }

    internal sealed class FrmComprobantesImputadosHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmComprobantesImputados).TypeHandle;
    }

    internal sealed class CheckBoxCast
    {
        /// <summary>
        /// Unlike the TryCast helpers, a value that is not a CheckBoxEx throws here.
        /// </summary>
        internal static DeltaGestion.CheckBoxEx Cast(object value) => 
            (DeltaGestion.CheckBoxEx) value;
    }

    internal sealed class CondicionIvaReceptorCast
    {
        internal static DeltaGestion.wsfev1.CondicionIvaReceptorResponse Cast(object value) => 
            (DeltaGestion.wsfev1.CondicionIvaReceptorResponse) value;
    }

    internal sealed class FrmTablaCondicionesVentaHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmTablaCondicionesVenta).TypeHandle;
    }

    internal sealed class FrmImportarArticulosHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmImportarArticulosConfigAdicional).TypeHandle;
    }

    internal sealed class NullableDateTimeReset
    {
        /// <summary>
        /// The ref parameter clears the caller's own variable, so HasValue is false after the call.
        /// The argument must be a field, local or array element, because properties cannot be
        /// passed by ref.
        /// </summary>
        internal static void Reset(ref DateTime? value)
        {
            value = null;
        }
    }

    internal sealed class FEParamGetActividadesCast
    {
        internal static DeltaGestion.wsfev1.FEParamGetActividadesCompletedEventHandler Cast(object value) => 
            (DeltaGestion.wsfev1.FEParamGetActividadesCompletedEventHandler) value;
    }

    internal sealed class ComboBoxCast2
    {
        internal static DeltaGestion.ComboBoxEx Cast(object value) => 
            (DeltaGestion.ComboBoxEx) value;
    }

    internal sealed class FrmMarcasArticulosHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmMarcasArticulos).TypeHandle;
    }

    internal sealed class ColorReset
    {
        internal static void Reset(ref System.Drawing.Color value)
        {
            // new Color() is the default struct value and equals Color.Empty, so IsEmpty is true
            // and ToArgb returns 0. That differs from Color.Black, whose ToArgb includes a full
            // alpha byte even though red, green and blue are all zero.
            value = new System.Drawing.Color();
        }
    }

    internal sealed class FrmTablaIVAHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmTablaIVA).TypeHandle;
    }

    internal sealed class DocumentoTributoTryCast
    {
        /// <summary>
        /// A null result can mean either a null input or an object of another type; the helper does
        /// not tell the two apart.
        /// </summary>
        internal static DeltaGestion.Objetos.DocumentoTributo TryCast(object value) => 
            (value as DeltaGestion.Objetos.DocumentoTributo);
    }

    internal sealed class FrmRubrosArticulosHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmRubrosArticulos).TypeHandle;
    }

    internal sealed class DWSSolicitarTokenCast
    {
        /// <summary>
        /// The handler type lives in the ws.pribetia.com.ar namespace. A handler of the same name
        /// from wsfev1 or wsfecred would still throw.
        /// </summary>
        internal static DeltaGestion.ws.pribetia.com.ar.DWSds_SolicitarTokenClienteCompletedEventHandler Cast(object value) => 
            (DeltaGestion.ws.pribetia.com.ar.DWSds_SolicitarTokenClienteCompletedEventHandler) value;
    }

    internal sealed class FrmAgregarEditarPromoRecargoHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmAgregarEditarPromoRecargo).TypeHandle;
    }

    internal sealed class FrmEntregarPedidoHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmEntregarPedido).TypeHandle;
    }

    internal sealed class FrmParametrosEmpresaHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmParametrosEmpresa).TypeHandle;
    }

    internal sealed class DataGridViewHandle
    {
        /// <summary>
        /// The handle is for the framework DataGridView class itself. Handles of derived grid types
        /// are different values.
        /// </summary>
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(System.Windows.Forms.DataGridView).TypeHandle;
    }

    internal sealed class DsDeltaRespuestaCast
    {
        /// <summary>
        /// A plain DataSet that is not a dsDeltaRespuesta throws, even if its tables have the same
        /// structure.
        /// </summary>
        internal static DeltaGestion.ws.pribetia.com.ar.dsDeltaRespuesta Cast(object value) => 
            (DeltaGestion.ws.pribetia.com.ar.dsDeltaRespuesta) value;
    }

    internal sealed class FECAEAGetResponseCast
    {
        internal static DeltaGestion.wsfev1.FECAEAGetResponse Cast(object value) => 
            (DeltaGestion.wsfev1.FECAEAGetResponse) value;
    }

    internal sealed class FrmAgregarEditarUsuarioHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmAgregarEditarUsuario).TypeHandle;
    }

    internal sealed class FECompConsultarCast
    {
        internal static DeltaGestion.wsfev1.FECompConsultarCompletedEventHandler Cast(object value) => 
            (DeltaGestion.wsfev1.FECompConsultarCompletedEventHandler) value;
    }

    internal sealed class PropertyChangedHandlerCast
    {
        /// <summary>
        /// Casts to the standard PropertyChangedEventHandler from System.ComponentModel. A null
        /// value returns null, so combining or invoking the result needs a null check.
        /// </summary>
        internal static System.ComponentModel.PropertyChangedEventHandler Cast(object value) => 
            (System.ComponentModel.PropertyChangedEventHandler) value;
    }

    internal sealed class FrmComportamientoBarcodeHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmComportamientoBarcode).TypeHandle;
    }

    internal sealed class DoubleHandle
    {
        /// <summary>
        /// typeof(double) is System.Double. The handle matches boxed double values but not float or
        /// decimal ones.
        /// </summary>
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(double).TypeHandle;
    }

    internal sealed class FrmPromosRecargosHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmPromosRecargos).TypeHandle;
    }

    internal sealed class ReporteImpuestosInternosTryCast
    {
        /// <summary>
        /// Returns null instead of throwing when value holds some other report type.
        /// </summary>
        internal static DeltaGestion.Objetos.ReporteImpuestosInternos TryCast(object value) => 
            (value as DeltaGestion.Objetos.ReporteImpuestosInternos);
    }

    internal sealed class ToolStripItemArrayFactory
    {
        /// <summary>
        /// The new array has length null slots. A length of 0 gives an empty array, and a negative
        /// length throws OverflowException. For example, CreateArray(3) returns three nulls for the
        /// caller to fill.
        /// </summary>
        internal static System.Windows.Forms.ToolStripItem[] CreateArray(int length) => 
            new System.Windows.Forms.ToolStripItem[length];
    }

    internal sealed class FrmImportarPadronIIBBHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmImportarPadronIIBB).TypeHandle;
    }

    internal sealed class PersonaListReturnCast
    {
        /// <summary>
        /// Casts the result object of the A5 persona service. A response from another service with
        /// the same shape still throws.
        /// </summary>
        internal static DeltaGestion.wsPersonaServiceA5.personaListReturn Cast(object value) => 
            (DeltaGestion.wsPersonaServiceA5.personaListReturn) value;
    }

    internal sealed class NumericUpDownTryCast
    {
        /// <summary>
        /// Returns null for a plain object, for null, and for any control other than
        /// NumericUpDownEx or a subclass of it.
        /// </summary>
        internal static DeltaGestion.NumericUpDownEx TryCast(object value) => 
            (value as DeltaGestion.NumericUpDownEx);
    }

    internal sealed class ConsultarCodigoDescripcionCast
    {
        internal static DeltaGestion.wsfecred.ConsultarCodigoDescripcionReturnType Cast(object value) => 
            (DeltaGestion.wsfecred.ConsultarCodigoDescripcionReturnType) value;
    }

    internal sealed class FrmConsultarReciboHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmConsultarRecibo).TypeHandle;
    }

    internal sealed class InformarFacturaAgtCompletedCast
    {
        internal static DeltaGestion.wsfecred.informarFacturaAgtDptoCltvCompletedEventHandler Cast(object value) => 
            (DeltaGestion.wsfecred.informarFacturaAgtDptoCltvCompletedEventHandler) value;
    }

    internal sealed class FrmEmailsEntidadHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmEmailsEntidad).TypeHandle;
    }

    internal sealed class DataTableCast
    {
        /// <summary>
        /// A DataView or a DataSet throws here. Only DataTable or a subclass such as a typed table
        /// passes.
        /// </summary>
        internal static System.Data.DataTable Cast(object value) => 
            (System.Data.DataTable) value;
    }

    internal sealed class CondicionVentaTryCast
    {
        /// <summary>
        /// Unlike CondicionVentaListCast, this works on a single element and reports a mismatch as
        /// null.
        /// </summary>
        internal static DeltaGestion.Objetos.CondicionVenta TryCast(object value) => 
            (value as DeltaGestion.Objetos.CondicionVenta);
    }

    internal sealed class IEnumerableHandle
    {
        /// <summary>
        /// This is the non-generic IEnumerable interface. Its handle never equals the handle of an
        /// implementing class, so a match against implementers needs Type.IsAssignableFrom.
        /// </summary>
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(System.Collections.IEnumerable).TypeHandle;
    }

    internal sealed class DecimalUnbox
    {
        /// <summary>
        /// Unboxing needs the boxed value to be exactly a decimal. A boxed int 5 throws
        /// InvalidCastException rather than giving 5m, and null throws NullReferenceException.
        /// </summary>
        internal static decimal Unbox(object value) => 
            (decimal) value;
    }

    internal sealed class TextBoxTryCast
    {
        internal static System.Windows.Forms.TextBox TryCast(object value) => 
            (value as System.Windows.Forms.TextBox);
    }

    internal sealed class ConsultarFacturasAgtCompletedCast
    {
        internal static DeltaGestion.wsfecred.consultarFacturasAgtDptoCltvCompletedEventHandler Cast(object value) => 
            (DeltaGestion.wsfecred.consultarFacturasAgtDptoCltvCompletedEventHandler) value;
    }

    internal sealed class NullableTipoDocumReset
    {
        /// <summary>
        /// Clears the caller's nullable TipoDocum through ref, as the DateTime? reset does.
        /// Afterwards value == null is true, and reading .Value throws InvalidOperationException.
        /// </summary>
        internal static void Reset(ref System.Nullable<DeltaGestion.Objetos.Documento.TipoDocum> value)
        {
            value = null;
        }
    }

    internal sealed class XmlElementCast
    {
        /// <summary>
        /// Only element nodes pass. An XmlAttribute or XmlText, although also an XmlNode, throws
        /// InvalidCastException.
        /// </summary>
        internal static System.Xml.XmlElement Cast(object value) => 
            (System.Xml.XmlElement) value;
    }

    internal sealed class DWSActualizarInstMaximasCast
    {
        internal static DeltaGestion.ws.pribetia.com.ar.DWSds_ActualizarInstMaximasCompletedEventHandler Cast(object value) => 
            (DeltaGestion.ws.pribetia.com.ar.DWSds_ActualizarInstMaximasCompletedEventHandler) value;
    }

    internal sealed class FEParamGetPtosVentaCast
    {
        internal static DeltaGestion.wsfev1.FEParamGetPtosVentaCompletedEventHandler Cast(object value) => 
            (DeltaGestion.wsfev1.FEParamGetPtosVentaCompletedEventHandler) value;
    }

    internal sealed class FrmInformeMensajeHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmInformeMensaje).TypeHandle;
    }

    internal sealed class PaisTryCast
    {
        /// <summary>
        /// Gives a Pais or null. PaisHandle exposes the handle of the same type.
        /// </summary>
        internal static DeltaGestion.Objetos.Pais TryCast(object value) => 
            (value as DeltaGestion.Objetos.Pais);
    }

    internal sealed class FrmConfigurarBalanzasHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmConfigurarBalanzas).TypeHandle;
    }

    internal sealed class FrmListarDocumentosHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmListarDocumentos).TypeHandle;
    }

    internal sealed class ButtonCast2
    {
        internal static System.Windows.Forms.Button Cast(object value) => 
            (System.Windows.Forms.Button) value;
    }

    internal sealed class DataColumnCast
    {
        /// <summary>
        /// Returns the same DataColumn reference. A column name passed as a string throws, because
        /// no lookup in a table happens.
        /// </summary>
        internal static System.Data.DataColumn Cast(object value) => 
            (System.Data.DataColumn) value;
    }

    internal sealed class FrmPreciosProveedoresHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmPreciosProveedores).TypeHandle;
    }

    internal sealed class FrmRemitoInventarioHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmRemitoInventario).TypeHandle;
    }

    internal sealed class CuentaCast
    {
        internal static DeltaGestion.Objetos.Cuenta Cast(object value) => 
            (DeltaGestion.Objetos.Cuenta) value;
    }

    internal sealed class ToolStripItemCast
    {
        /// <summary>
        /// Accepts any ToolStripItem subclass, such as a menu item or a button, so the caller gets
        /// the base type back.
        /// </summary>
        internal static System.Windows.Forms.ToolStripItem Cast(object value) => 
            (System.Windows.Forms.ToolStripItem) value;
    }

    internal sealed class InformarCancelacionCast
    {
        internal static DeltaGestion.wsfecred.informarCancelacionTotalFECredCompletedEventHandler Cast(object value) => 
            (DeltaGestion.wsfecred.informarCancelacionTotalFECredCompletedEventHandler) value;
    }

    internal sealed class BindingListFilaCast
    {
        /// <summary>
        /// The target is the closed BindingList of ReporteDocumentosGenerados_Fila, a type nested
        /// inside ReporteDocumentosGenerados. A BindingList of any other element type, or a List of
        /// the rows, throws.
        /// </summary>
        internal static System.ComponentModel.BindingList<DeltaGestion.Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila> Cast(object value) => 
            (System.ComponentModel.BindingList<DeltaGestion.Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>) value;
    }

    internal sealed class SecurityIdentifierCast
    {
        /// <summary>
        /// A SecurityIdentifier is a reference type, so null passes through. An NTAccount or a SID
        /// string throws, since no translation is done.
        /// </summary>
        internal static System.Security.Principal.SecurityIdentifier Cast(object value) => 
            (System.Security.Principal.SecurityIdentifier) value;
    }

    internal sealed class DocumentoCast
    {
        /// <summary>
        /// Casts to Documento. Its nested TipoDocum enum is the type that NullableTipoDocumReset
        /// clears.
        /// </summary>
        internal static DeltaGestion.Objetos.Documento Cast(object value) => 
            (DeltaGestion.Objetos.Documento) value;
    }

    internal sealed class ProvinciaHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(DeltaGestion.Objetos.Provincia).TypeHandle;
    }

    internal sealed class PedidoItemCast
    {
        /// <summary>
        /// Each call casts one value. Casting a whole collection of items needs one call per
        /// element.
        /// </summary>
        internal static DeltaGestion.Objetos.PedidoItem Cast(object value) => 
            (DeltaGestion.Objetos.PedidoItem) value;
    }

    internal sealed class FrmOrdenPagoCompraHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmOrdenPagoCompra).TypeHandle;
    }

    internal sealed class SecurityIdentifierHandle
    {
        /// <summary>
        /// Pairs with SecurityIdentifierCast. This helper yields the type's handle, while that one
        /// converts an instance.
        /// </summary>
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(System.Security.Principal.SecurityIdentifier).TypeHandle;
    }

    internal sealed class FrmABMEntidadesHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmABMEntidades).TypeHandle;
    }

    internal sealed class DummyCompletedCast
    {
        /// <summary>
        /// The dummyCompletedEventHandler is the one from wsfecred. A delegate of another service's
        /// type throws.
        /// </summary>
        internal static DeltaGestion.wsfecred.dummyCompletedEventHandler Cast(object value) => 
            (DeltaGestion.wsfecred.dummyCompletedEventHandler) value;
    }

    internal sealed class FrmBuscarDocumentosHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmBuscarDocumento).TypeHandle;
    }

    internal sealed class FrmSplashHandle
    {
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(frmSplash).TypeHandle;
    }

    internal sealed class DictionaryIntDecimalHandle
    {
        /// <summary>
        /// The handle belongs to the closed Dictionary&lt;int, decimal&gt;. It differs from the
        /// handle of the open Dictionary&lt;,&gt; definition and from that of Dictionary&lt;int,
        /// double&gt;.
        /// </summary>
        internal static RuntimeTypeHandle GetTypeHandle() => 
            typeof(System.Collections.Generic.Dictionary<int, decimal>).TypeHandle;
    }
}
