/*
 * Emails the receipt being viewed as a PDF attachment and, when the form exits or is disposed,
 * detaches it from the main window's session-state event. EnviarPorEmail builds the document from
 * configuration flags, looks up its point of sale if it is missing, and stops with a warning if
 * none is found or it has no emission key. It then takes the address, subject and body from an
 * input dialog and checks the address. A separate thread exports the PDF and sends the mail while
 * the email button stays locked. DoExit and Dispose both remove the same session handler.
 */
namespace DeltaGestion.GUI {
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using DeltaGestion;
    using DeltaGestion.Negocio;
    using DeltaGestion.Objetos;

    public partial class frmConsultarRecibo : FormEx {
    #region " Email "

      private void EnviarPorEmail() {
        // The five flags come from configuration text through bool.Parse, so any value other than
        // "True" or "False" (any case) throws FormatException before anything is shown.
        Documento documento_a_enviar = new Documento(
          ReciboConsultado.Id,
          bool.Parse(AppConfig.Configuracion[AppConfig.CLAVE_incluir_objeto_externo_electronico]),
          bool.Parse(AppConfig.Configuracion[AppConfig.CLAVE_incluir_objeto_externo_comercial]),
          bool.Parse(AppConfig.Configuracion[AppConfig.CLAVE_incluir_objeto_externo_administrativo]),
          bool.Parse(AppConfig.Configuracion[AppConfig.CLAVE_incluir_entidad]),
          bool.Parse(AppConfig.Configuracion[AppConfig.CLAVE_incluir_detalle])
          );
        // The prepared document replaces the one just built, so every later step reads the
        // prepared copy.
        documento_a_enviar = DocumentoNegocio.PrepararReciboParaImprimir(documento_a_enviar);
        //fin preparar documento
        //obtenemos el punto de venta para saber si tiene clave de delta electronico
        if (documento_a_enviar.Punto_venta == null) {
          // A number of zero or less means there is nothing to look up, so the point of sale stays
          // null and the warning below fires.
          if (documento_a_enviar.Punto_venta_numero > 0) {
            PuntoVentaNegocio.ObtenerPuntoVentaPor query_punto_venta;
            PuntoVenta punto_venta;
            // Centralized mode looks the point of sale up by number. Any other mode passes the Id
            // selector, using the same probe object, which sets only Numero.
            query_punto_venta = (AppConfig.Configuracion[AppConfig.CLAVE_modo_operativo] == AppConfig.MODO_OPERATIVO_CENTRALIZADO)
                ? PuntoVentaNegocio.ObtenerPuntoVentaPor.Numero
                : PuntoVentaNegocio.ObtenerPuntoVentaPor.Id;
            punto_venta = PuntoVentaNegocio.ObtenerPuntoVenta(
              new PuntoVenta() {
                Numero = documento_a_enviar.Punto_venta_numero
              },
              query_punto_venta
              );
            // An Id of zero or less counts as not found, and the point of sale is left null.
            if (punto_venta.Id > 0) {
              documento_a_enviar.Punto_venta = punto_venta;
            }
          }
        }
        if (documento_a_enviar.Punto_venta == null) {
          MessageBox.Show(
            DataBaseRelatedTools.NoHaySQLForReportString("recibos"),
            Messages.ERROR,
            MessageBoxButtons.OK,
            MessageBoxIcon.Warning
            );
          return;
        }
        if (Cadena.VerificarNulo(documento_a_enviar.Punto_venta.Clave_electronica)) {
          string mensaje = "El punto de venta número {0} no tiene una clave de emisión, revise la configuración de los puntos de venta.";
          MessageBox.Show(
            String.Format(mensaje, documento_a_enviar.Punto_venta.Numero),
            Messages.ERROR,
            MessageBoxButtons.OK,
            MessageBoxIcon.Warning
            );
          return;
        }
        //campos para el mail
        string destino_email = String.Empty, asunto_email, mensaje_email;
        //asunto email por defecto
        asunto_email = String.Concat(
          new string[] {
            documento_a_enviar.Tipo_docum_desc,
            " ",
            documento_a_enviar.Letra,
            " ",
            documento_a_enviar.Impreso_formateado
          }
          );
        mensaje_email = string.Empty;
        //cliente para el destinario del email
        if (!Cadena.VerificarNulo(documento_a_enviar.Entidad.Email)) {
          // The client's address is only a suggestion. The dialog below may replace it.
          destino_email = documento_a_enviar.Entidad.Email;
        }
        frmInputMail f_email;
        f_email = new frmInputMail(destino_email, asunto_email, mensaje_email, true, false);
        DialogResult respuesta_email;
        respuesta_email = f_email.ShowDialog(this, false);
        // If the user did not confirm sending, the method stops after the question, whatever the
        // answer.
        if (!f_email.envio_confirmado) {
          respuesta_email = MessageBox.Show(
            "ELIMINAR MENSAJE ORIGINAL ?",
            Messages.ERROR,
            MessageBoxButtons.OKCancel,
            MessageBoxIcon.Question
            );
          return;
        }
        // The dialog's values replace the defaults, so the check below applies to the address as
        // edited.
        destino_email = f_email.direccion;
        asunto_email = f_email.asunto;
        mensaje_email = f_email.mensaje;
        if (!Utils.ValidarEmail(destino_email)) {
          respuesta_email = MessageBox.Show(
            "Dirección de email incorrecta.",
            Messages.ERROR,
            MessageBoxButtons.OK,
            MessageBoxIcon.Warning
            );
          return;
        }
        //bloqueo controles
        btnEmail.btnBloquearControl(true);
        //Definimos el formTrabajando, el textoTrabajando y el ThreadTrabajando
        frmTrabajando frmTrabajando = new frmTrabajando("Enviando...", 32, false);
        frmTrabajando.Owner = this;
        // The lambda captures the prepared document and the three mail fields. It reports back
        // only through MostrarMensajesEnPrimerPlano and by unlocking the button.
        Thread ThreadTrabajando = new Thread(() => {
          //generar archivo
          string nombrearchivo = documento_a_enviar.Tipo_docum_desc + "_" + documento_a_enviar.Impreso_formateado + ".pdf";
          // With the example above, the file is "Recibo_0001-00000012.pdf" in the configured
          // temporary directory. Sending the same receipt again writes to the same path.
          string archivo_a_enviar = Path.Combine(
              AppConfig.Configuracion[AppConfig.CLAVE_directorio_temporal],
              nombrearchivo
              );

          //Agregamos la imagen del logo a la hora de exportar el documento a PDF.
          // LogoPath is null when the point of sale has no logo; the PDF then goes without one.
          byte[] logoPuntoVenta = null;
          string ruta_logo = documento_a_enviar.Punto_venta.LogoPath;
          if (File.Exists(ruta_logo)) {
            Bitmap logoPunto_venta = new Bitmap(ruta_logo);
            logoPuntoVenta = ImageUtils.imageToByteArray(logoPunto_venta);
          }
          ArchivosNegocio.DocumentoReciboExportarPDF(
              documento_a_enviar,
              archivo_a_enviar,
              logoPuntoVenta
              );

          //email
          AppMail correo = new AppMail();
          correo.AddTo(destino_email);

          string extension = Path.GetExtension(archivo_a_enviar);
          string nombre_documento = documento_a_enviar.Tipo_docum_desc;
          nombre_documento = Cadena.String_a_FormatoURL(nombre_documento);
          // The attachment name leaves out the receipt number: it is the URL-formatted type
          // description plus the file's ".pdf" extension.
          string attach_name = nombre_documento + extension;
          correo.AddAttachment(archivo_a_enviar, attach_name);

          correo.Subject = asunto_email;
          correo.Message = mensaje_email;
          correo.Id_documento = documento_a_enviar.Id;
          string error = correo.Send();
          // An empty string from Send means success. Any other text is the error shown to the
          // user.
          if (error.Length > 0) {
            MostrarMensajesEnPrimerPlano("No se ha podido enviar el correo:" + Environment.NewLine + error, Messages.CORREO);
          } else {
            MostrarMensajesEnPrimerPlano("Correo enviado", Messages.CORREO);
          }
          //fin email
          //desbloqueamos los controles
          btnEmail.btnBloquearControl(false);
        });
        // Apartment state can only be set before Start, so it is set here, just ahead of it.
        ThreadTrabajando.SetApartmentState(ApartmentState.STA);
        ThreadTrabajando.Start();
      }
      #endregion

      /// <summary>
      /// Callers close this dialog without disposing it, so the session handler is removed on close.
      /// </summary>
      public override void DoExit() {
        // A new delegate for the same method on the same instance compares equal to the one
        // subscribed, so this line removes the subscription.
        DatosGenerales.mainPrincipal.estadoSesionUsuario -= new frmMain._estadoSesionUsuario(MainPrincipal_estadoSesionUsuario);
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing) {
        // The handler is only removed when disposing is true, that is, through Dispose() and not
        // the finalizer.
        if (disposing)
          DatosGenerales.mainPrincipal.estadoSesionUsuario -= new frmMain._estadoSesionUsuario(MainPrincipal_estadoSesionUsuario);
        // The designer container can be null when the form has no components.
        if (disposing && (components != null)) {
          components.Dispose();
        }
        base.Dispose(disposing);
      }
    }
}
