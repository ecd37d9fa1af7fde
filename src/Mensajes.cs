/*
 * Mensajes is a static class that holds the program's user-facing Spanish texts: message-box
 * titles, notices, validation messages, button and group captions, and three integer result codes.
 * The Mostrar helpers wrap MessageBox.Show and return the DialogResult, so the caller learns which
 * button was pressed. mostrarMensaje falls back to the product name taken from Configuracion when
 * no title is given, and Alerta always uses the nested MensajesAlerta title. The stored-message
 * accessors take a BASE_DE_DATOS.Mensajes member. MensajeFormateado builds on Mensaje and splits
 * its text into lines.
 */
using System.Windows.Forms;

/// <summary>
/// Texts shown to the user, titles of message boxes and the helpers that show them.
/// </summary>
public static class Mensajes
{
    #region Valores

    /// <summary>
    /// Result of a failed lookup.
    /// </summary>
    public const int ERROR = -1;
    /// <summary>
    /// Integer forms of false and true; together with ERROR (-1) they give three distinct codes.
    /// </summary>
    public const int FALSO = 0;
    public const int VERDADERO = 1;

    /// <summary>
    /// This is a property, not a constant, so it reads Configuracion.nombre_producto on every
    /// access. It is also the default title in mostrarMensaje.
    /// </summary>
    public static string NOMBRE_APLICACION { get { return Configuracion.nombre_producto; } }
    /// <summary>
    /// Same wording as ERROR_OCURRIDO except for the final period.
    /// </summary>
    public const string Error = "Ocurrió un error.";

    #endregion

    #region Titulos

    public const string msgTitAviso = "Aviso";
    public const string msgTitAtencion = "Atención";
    public const string msgTitInfo = "Información";
    public const string msgTitOk = "Operación finalizada";
    /// <summary>
    /// Holds the same text as msgTitOk; they are separate constants, so editing one leaves the
    /// other as it is.
    /// </summary>
    public const string msgTitulOK = "Operación finalizada";
    public const string msgTitPregunta = "Pregunta";
    public const string msgTituloError = "Error";
    public const string msgTituloFaltanDatos = "Faltan datos";
    public const string TituloAdventencia = "Advertencia";
    public const string ERROR_OCURRIDO = "Ocurrió un error";
    public const string TIT_WARN_PADRON_ARBA_EXPIRADO = "Padrón de ARBA vencido";

    /// <summary>
    /// Holds the title that Alerta puts on its message box.
    /// </summary>
    public static class MensajesAlerta
    {
        public const string MensajeTitulo = "Alerta";
    }

    public static class Aplicacion
    {
        public const string ConfiguracionNoEncontrada = "No se encontró la configuración.";
    }

    #endregion

    #region Textos

    public const string AVISO_LISTADO_VACIO = "El listado no tiene datos.";
    public const string AVISO_ENVIO_CANCELADO = "Se canceló el envío del email.";
    public const string AVISO_EXPORTAR_ARCHIVO_CANCELADO = "Se canceló la exportación del archivo.";
    public const string AVISO_EXPORTAR_ARCHIVO_CORRECTO = "El archivo se exportó correctamente.";
    public const string AVISO_ERROR_AL_EXPORTAR = "Ocurrió un error al exportar el archivo.";
    public const string ERROR_EXPORTAR_ARCHIVO = "No se pudo exportar el archivo.";
    public const string ERROR_ARCHIVO_INEXISTENTE_ADJUNTAR = "No existe el archivo a adjuntar.";
    public const string ERROR_DB_SIN_FE_CONFIGURADA = "La empresa no tiene configurada la facturación electrónica.";
    public const string ERROR_EMAIL_CLIENTE_INVALIDO = "El email del cliente no es válido.";
    public const string MSG_CERRAR_ARCHIVO_EXCEL = "Cierre el archivo de Excel antes de continuar.";
    /// <summary>
    /// Ends in ": " so the recipient address can be appended straight after it.
    /// </summary>
    public const string MSG_CORREO_ENVIADO = "Se envió el email a: ";
    public const string MSG_ERROR_ENVIO_EMAIL = "No se pudo enviar el email.";
    public const string MSG_WARNING_PADRON_ARBA_EXPIRADO = "El padrón de ARBA está vencido. Importe el padrón vigente.";
    public const string RETENCION_IIBB = "Se aplicará la retención de Ingresos Brutos.";
    /// <summary>
    /// The '#' is a plain marker, not a {0} item, so string.Format leaves it untouched; it has to
    /// be replaced as text.
    /// </summary>
    public const string Cancelar = "¿Desea cancelar #?";
    public const string TComprobanteCompleto = "Comprobante completo";
    public const string TComprobanteCompleto_Descripcion_1 = "El comprobante no admite más ítems.";

    /// <summary>
    /// {0} is a format item for string.Format, for example string.Format(btnGrabarDocumento_text,
    /// "Factura") gives "Nuevo documento: Factura".
    /// </summary>
    public const string btnGrabarDocumento_text = "Nuevo documento: {0}";
    public const string btnGrabarPresupuesto_text = "Grabar presupuesto";
    public const string gbxDetalles_text = "Detalles de {0}";
    public const string confirmaciones = "Confirmaciones";
    public const string facturador_clave = "Facturador";
    public const string facturador_configuración_duplicados = "Configuración de duplicados";

    public const string msgClienteCuit = "Debe ingresar el CUIT.";
    public const string msgClienteCuitInvalido = "El CUIT ingresado no es válido.";
    public const string msgClienteProvincia = "Debe seleccionar la provincia.";
    public const string msgClienteRazonSocial = "Debe ingresar la razón social.";
    public const string msgEmailIncorrecto = "El email ingresado no es válido.";
    public const string msgUIFDatos = "Los datos de UIF son insuficientes.";
    public const string msgValorNoPermitido = "Valor no permitido.";
    public const string msgExceptionToUser = "Ocurrió un error al procesar la operación.";
    public const string msgNuevaEntidad = "Nueva entidad";
    public const string msgRegAgregado = "El registro se agregó correctamente.";

    public const string msgmsgOperacionCancelada = "Operación cancelada.";
    public const string msgIvaQueAceptaAfip = "Alícuotas de IVA que acepta AFIP";
    public const string msgPrefijoResultado = "Resultado:";
    /// <summary>
    /// Used with the suffix below around a count: "Se corrigieron " + 5 + " movimientos." gives "Se
    /// corrigieron 5 movimientos."
    /// </summary>
    public const string msgPrefijoSoporteCorregirMovimientos = "Se corrigieron ";
    public const string msgSufijoSoporteCorregirMovimientos = " movimientos.";
    public const string msgSoporteCorregirMovimientosSinNuevos = "No hay movimientos para corregir.";
    public const string msgSoporteCorrigiendoStock = "Corrigiendo stock...";
    public const string msgSoporteAgregarFaltantePref2 = "Se agregaron los documentos faltantes:";
    public const string msgSoporteAgregarIvaQueAcepta = "Agregue las alícuotas de IVA que acepta AFIP.";
    public const string msgSoporteComprobarPuntoVenta = "Compruebe el punto de venta.";
    public const string msgSoporteGenerarRubrosHijosOK = "Se generaron los rubros hijos.";
    public const string msgSoporteGenerarXmlSinDocumentos = "No hay documentos para generar el XML.";
    public const string msgSoporteRegenerarXmlTranferir = "Se regeneró el XML a transferir.";
    public const string msgSoporteReorganizarImagenPDFNoCambios = "No hubo cambios al reorganizar los PDF.";
    public const string msgSoporteReverificarCae_02 = "Verifique el CAE de los documentos.";

    #endregion

    #region Mostrar

    /// <summary>
    /// Passes all four arguments through unchanged; unlike mostrarMensaje, a null title is not
    /// replaced.
    /// </summary>
    public static DialogResult Box(string mensaje, string titulo, MessageBoxButtons botones, MessageBoxIcon icono)
    {
        return MessageBox.Show(mensaje, titulo, botones, icono);
    }

    /// <summary>
    /// A null title becomes NOMBRE_APLICACION. With the defaults, mostrarMensaje("Listo") shows an
    /// OK button and the Information icon under the product name.
    /// </summary>
    public static DialogResult mostrarMensaje(string mensaje, string titulo = null, MessageBoxButtons botones = MessageBoxButtons.OK, MessageBoxIcon icono = MessageBoxIcon.Information)
    {
        return MessageBox.Show(mensaje, titulo ?? NOMBRE_APLICACION, botones, icono);
    }

    /// <summary>
    /// Always one OK button, the Warning icon and the title "Alerta"; the caller only chooses the
    /// text.
    /// </summary>
    public static DialogResult Alerta(string mensaje)
    {
        return MessageBox.Show(mensaje, MensajesAlerta.MensajeTitulo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    #endregion

    #region Mensajes guardados

    // The stored messages are hidden data that is not part of the sources.
    public static string Mensaje(BASE_DE_DATOS.Mensajes mensaje)
    {
        // Every call ends in NotSupportedException, whose text names the requested member through
        // the enum's string form.
        throw new System.NotSupportedException("El mensaje " + mensaje + " es un dato oculto que no forma parte de las fuentes.");
    }

    /// <summary>The stored message split in its lines.</summary>
    public static string[] MensajeFormateado(BASE_DE_DATOS.Mensajes mensaje)
    {
        // Splits only on '\n', so with "\r\n" endings each line but the last keeps its '\r':
        // "a\r\nb" gives "a\r" and "b".
        return Mensaje(mensaje).Split('\n');
    }

    #endregion
}
