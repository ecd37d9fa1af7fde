/*
 * Reads a scanned code through the frmLeerQR dialog, works out what kind of document it came from
 * by inspecting the raw text, and shows a summary in a message box. Detection runs as a chain of
 * checks, and each check only runs while the type is still Auto, so the first match wins. An
 * identity-card reading is split into fields and its age checked against a configured minimum. An
 * electronic-invoice reading has a Base64 JSON payload decoded and formatted. After every message
 * the method calls itself, so scanning repeats until a dialog closes with no reading.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using System.Security.Policy;
using System.Management;
using System.Security.Cryptography;
using Newtonsoft.Json;
namespace DeltaGestion.GUI
{
    public partial class frmMain : FormEx
    {
        private void LeerQR()
        {
            frmLeerQR frm = new frmLeerQR();
            DialogResult rta = frm.ShowDialog(this, true);
            // An empty reading is the only path that ends the repeated scanning without an
            // exception.
            if (String.IsNullOrEmpty(frm.lecturaRealizada))
            {
                MessageBox.Show("No se detectó ninguna lectura de QR");
                return;
            }
            frmLeerQR.TipoLectura tipoIdentificado = frmLeerQR.TipoLectura.Auto;
            int cantidadArrobasLectura = frm.lecturaRealizada.Count(c => c == '@');
            int cantidadComillasDobles = frm.lecturaRealizada.Count(c => c == '"');
            // Identity-card readings are recognised purely by character counts: exactly 4
            // separator characters and exactly 18 double quotes. Five or 17 quotes fails this
            // check, and the later checks then run instead.
            if (cantidadArrobasLectura == 4 && cantidadComillasDobles == 18)
            {
                tipoIdentificado = frmLeerQR.TipoLectura.Barcode3D_DNI_Argentina;
            }
            if (tipoIdentificado == frmLeerQR.TipoLectura.Auto)
            {
                // If a reading contains both the invoice key and the sales-site text, it is
                // treated as an invoice, because the later checks are skipped once the type is no
                // longer Auto.
                if (frm.lecturaRealizada.Contains("\"numeroFactura\""))
                {
                    tipoIdentificado = frmLeerQR.TipoLectura.QR_FacturaElectronicaAFIP;
                }
            }
            if (tipoIdentificado == frmLeerQR.TipoLectura.Auto)
            {
                if (frm.lecturaRealizada.Contains("\"descripcionMotivoRechazoWSAA\""))
                {
                    tipoIdentificado = frmLeerQR.TipoLectura.QR_TicketFiscalAFIP;
                }
            }
            if (tipoIdentificado == frmLeerQR.TipoLectura.Auto)
            {
                if (frm.lecturaRealizada.Contains("www.mercadolibre.com/sales") ||
                    frm.lecturaRealizada.Contains("mercadolibre.com"))
                {
                    tipoIdentificado = frmLeerQR.TipoLectura.QR_MercadoEnvios;
                }
            }
            string mensajeInfo = string.Empty;
            string resultadoProcesado = string.Empty;
            switch (tipoIdentificado)
            {
                case frmLeerQR.TipoLectura.Auto:
                case frmLeerQR.TipoLectura.Raw:
                    mensajeInfo = "Datos leídos por QR";
                    resultadoProcesado = frm.lecturaRealizada;
                    break;
                case frmLeerQR.TipoLectura.Barcode3D_DNI_Argentina:
                    mensajeInfo = "Datos leídos por QR de DNI";
                    // The field indexes come from pos_ members of this class. A reading that
                    // splits into fewer fields than the largest index throws
                    // IndexOutOfRangeException.
                    var campos = frm.lecturaRealizada.Split(Convert.ToChar(64));
                    string vcNombresApellidos = campos[pos_NombresApellidos];
                    string vcSexo = campos[pos_Sexo];
                    var vcNumeroDocumento = campos[pos_NumeroDocumento];
                    string fechaNacimiento = campos[pos_FechaNacimiento];
                    string respuestaCampo5 = campos[pos_Respuesta_Campo5];
                    var respuestaCampo5Trim = respuestaCampo5.Trim();
                    // The trimmed code is compared with two Helper constants, and anything else
                    // maps to the "other" text. The raw field value is overwritten and not shown.
                    if (respuestaCampo5Trim == Helper.DNI_RespuestaCampo5_Masculino)
                    {
                        respuestaCampo5 = Helper.DNI_RespuestaCampo5Texto_Contribuyente;
                    }
                    else if (respuestaCampo5Trim == Helper.DNI_RespuestaCampo5_Femenino)
                    {
                        respuestaCampo5 = Helper.DNI_RespuestaCampo5Texto_Dependiente;
                    }
                    else
                    {
                        respuestaCampo5 = Helper.DNI_RespuestaCampo5Texto_Otro;
                    }
                    // ParseExact needs two-digit day and month, so "05/03/1990" parses but
                    // "5/3/1990" throws FormatException. The age is measured against
                    // Configuracion.FechaActual rather than the clock.
                    var edad = Utils.AnosEntreFechas(DateTime.ParseExact(fechaNacimiento, "dd/MM/yyyy", CultureInfo.InvariantCulture),
                        Configuracion.FechaActual);
                    var viable = "* Cliente viable para crear cuenta corriente";
                    // Only an age strictly below the configured number is marked not viable. An
                    // age equal to it counts as viable.
                    if (edad < Configuracion.NumeroAnosEntreFechas)
                    {
                        viable = "* Cliente NO viable para crear cuenta corriente";
                    }
                    resultadoProcesado = resultadoProcesado + "Nombres-Apellidos: " + vcNombresApellidos + Environment.NewLine;
                    resultadoProcesado = resultadoProcesado + "Sexo: " + vcSexo + Environment.NewLine;
                    resultadoProcesado = resultadoProcesado + "Nro° Documento: " + vcNumeroDocumento + Environment.NewLine;
                    resultadoProcesado = resultadoProcesado + "Trámite: " + respuestaCampo5 + Environment.NewLine;
                    resultadoProcesado = resultadoProcesado + "Fecha nacimiento: " + fechaNacimiento + Environment.NewLine;
                    resultadoProcesado = resultadoProcesado + "Edad: " + edad.ToString() + Environment.NewLine;
                    // The active line is always added, followed by the viability line with no
                    // trailing newline.
                    resultadoProcesado = resultadoProcesado + "* Cliente activo\r\n" + viable;
                    break;
                case frmLeerQR.TipoLectura.QR_FacturaElectronicaAFIP:
                    mensajeInfo = "Datos leídos por QR de Factura Electrónica de AFIP";
                    var enBase64 = frm.lecturaRealizada;
                    // Only the text after the first "data=" and before any second one is decoded.
                    // Without the marker, the raw reading is shown as is.
                    var dataArr = enBase64.Split(new[] { "data=" }, StringSplitOptions.None);
                    if (dataArr.Length < 2)
                    {
                        resultadoProcesado = frm.lecturaRealizada;
                        break;
                    }
                    dynamic json = JsonConvert.DeserializeObject(Utils.Base64Decode(dataArr[1]));
                    // The date is parsed before the version check, so a malformed fecha throws
                    // even when the version is not 1.
                    DateTime fecha = DateTime.ParseExact((string)json.fecha, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    // For any version other than 1, resultadoProcesado stays empty, so only the
                    // label is shown in a plain box.
                    if ((int)json.ver == 1)
                    {
                        long cuit = (long)json.cuit;
                        int ptaVta = Convert.ToInt32(json.puntoVenta);
                        var comprobanteAfip = Convert.ToInt16(json.tipoComprobante);
                        int n_fact = Convert.ToInt32(json.nroComprobante);
                        // The point of sale is padded to 5 digits and the number to 8. For
                        // example, 3 and 1234 give "00003-00001234".
                        string numero = ptaVta.ToString().PadLeft(5, '0') + "-" + n_fact.ToString().PadLeft(8, '0');
                        decimal neto = Convert.ToDecimal(json.importeNeto);
                        decimal exe = Convert.ToDecimal(json.importeOtrosTributos);
                        // The total is the net amount plus other taxes. For example, 100 + 21
                        // gives 121, formatted with the current culture's currency format.
                        decimal total = neto + exe;
                        long codigoAutorizacion = (long)json.codAut;
                        // The AFIP voucher code is the only key used to look up the document
                        // description and letter.
                        Documento documento = DocumentoNegocio.ObtenerDocumentoTipoLetraPorCodigoAFIP(new Documento { Codigo_Comprobante_AFIP = comprobanteAfip });

                        resultadoProcesado = resultadoProcesado + documento.Tipo_docum_desc + " Número: " + numero + Environment.NewLine;
                        resultadoProcesado = resultadoProcesado + "Tipo: " + documento.Letra + Environment.NewLine;
                        resultadoProcesado = resultadoProcesado + "CUIT: " + cuit.ToString() + Environment.NewLine;
                        resultadoProcesado = resultadoProcesado + "Fecha: " + Utils.DateTime2ArgDateSlashes(fecha) + Environment.NewLine;
                        resultadoProcesado = resultadoProcesado + "Total: " + total.ToString("C") + Environment.NewLine;
                        resultadoProcesado = resultadoProcesado + "CAE: " + codigoAutorizacion.ToString();
                    }
                    break;
                // For these two types, no text is processed, so only the label is shown.
                case frmLeerQR.TipoLectura.QR_TicketFiscalAFIP:
                    mensajeInfo = "Datos leídos por QR de Ticket Fiscal de AFIP";
                    break;
                case frmLeerQR.TipoLectura.QR_MercadoEnvios:
                    mensajeInfo = "Datos leídos por QR de mercado envios .com";
                    break;
            }
            // The plain box has no owner or title. The detailed box is owned by this form and uses
            // the label as its caption.
            if (String.IsNullOrEmpty(resultadoProcesado))
            {
                MessageBox.Show(mensajeInfo);
            }
            else
            {
                MessageBox.Show(this, resultadoProcesado, mensajeInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Each completed read reopens the scanner dialog through a recursive call rather than
            // a loop.
            LeerQR();
        }
    }
}
