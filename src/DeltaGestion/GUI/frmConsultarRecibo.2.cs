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
        Documento documento_a_enviar = new Documento(
          ReciboConsultado.Id,
          bool.Parse(AppConfig.Configuracion[AppConfig.CLAVE_incluir_objeto_externo_electronico]),
          bool.Parse(AppConfig.Configuracion[AppConfig.CLAVE_incluir_objeto_externo_comercial]),
          bool.Parse(AppConfig.Configuracion[AppConfig.CLAVE_incluir_objeto_externo_administrativo]),
          bool.Parse(AppConfig.Configuracion[AppConfig.CLAVE_incluir_entidad]),
          bool.Parse(AppConfig.Configuracion[AppConfig.CLAVE_incluir_detalle])
          );
        documento_a_enviar = DocumentoNegocio.PrepararReciboParaImprimir(documento_a_enviar);
        //fin preparar documento
        //obtenemos el punto de venta para saber si tiene clave de delta electronico
        if (documento_a_enviar.Punto_venta == null) {
          if (documento_a_enviar.Punto_venta_numero > 0) {
            PuntoVentaNegocio.ObtenerPuntoVentaPor query_punto_venta;
            PuntoVenta punto_venta;
            // In centralized mode the point of sale is looked up by Numero, otherwise by Id; in
            // both cases the query object carries only the receipt's point-of-sale number.
            query_punto_venta = (AppConfig.Configuracion[AppConfig.CLAVE_modo_operativo] == AppConfig.MODO_OPERATIVO_CENTRALIZADO)
                ? PuntoVentaNegocio.ObtenerPuntoVentaPor.Numero
                : PuntoVentaNegocio.ObtenerPuntoVentaPor.Id;
            punto_venta = PuntoVentaNegocio.ObtenerPuntoVenta(
              new PuntoVenta() {
                Numero = documento_a_enviar.Punto_venta_numero
              },
              query_punto_venta
              );
            // An Id of zero or less means no point of sale was found, so Punto_venta stays null
            // and the check below stops the send.
            if (punto_venta.Id > 0) {
              documento_a_enviar.Punto_venta = punto_venta;
            }
          }
        }
        // Reached both when the lookup found nothing and when the receipt has no point-of-sale
        // number above zero.
        if (documento_a_enviar.Punto_venta == null) {
          MessageBox.Show(
            DataBaseRelatedTools.NoHaySQLForReportString("recibos"),
            Messages.ERROR,
            MessageBoxButtons.OK,
            MessageBoxIcon.Warning
            );
          return;
        }
        // A receipt whose point of sale has no issuing key is never sent.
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
          destino_email = documento_a_enviar.Entidad.Email;
        }
        frmInputMail f_email;
        f_email = new frmInputMail(destino_email, asunto_email, mensaje_email, true, false);
        DialogResult respuesta_email;
        respuesta_email = f_email.ShowDialog(this, false);
        // Closing the dialog without confirming ends the send here.
        if (!f_email.envio_confirmado) {
          respuesta_email = MessageBox.Show(
            "ELIMINAR MENSAJE ORIGINAL ?",
            Messages.ERROR,
            MessageBoxButtons.OKCancel,
            MessageBoxIcon.Question
            );
          return;
        }
        destino_email = f_email.direccion;
        asunto_email = f_email.asunto;
        mensaje_email = f_email.mensaje;
        // Checked after the dialog because the user may have changed the suggested address.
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
        btnEmail.Enabled = false;
        //Definimos el formTrabajando, el textoTrabajando y el ThreadTrabajando
        frmTrabajando frmTrabajando = new frmTrabajando("Enviando...", 32, false);
        frmTrabajando.Owner = this;
        // The worker queues the receipt email with the values fixed once the dialog closed, then
        // reports the result and unlocks the button on the form's thread.
        EmailSendWorker envio = new EmailSendWorker {
          documento_a_enviar = documento_a_enviar,
          destino_email = destino_email,
          asunto_email = asunto_email,
          mensaje_email = mensaje_email,
          EmailOwner = this,
          frmTrabajando = frmTrabajando
        };
        Thread ThreadTrabajando = new Thread(envio.SendEmail);
        // Apartment state must be set before Start; it cannot be changed once the thread runs.
        ThreadTrabajando.SetApartmentState(ApartmentState.STA);
        ThreadTrabajando.Start();
      }
      #endregion

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
          components.Dispose();
        }
        base.Dispose(disposing);
      }
    }
}
