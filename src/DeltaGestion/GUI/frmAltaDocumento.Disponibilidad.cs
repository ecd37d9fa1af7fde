/*
 * Validates a new document's printed number and date against stored documents of the same point of
 * sale, type and letter before it is saved. The method asks the user about each suspicious case
 * and returns false as soon as one is declined. It reads the form's type and letter combos and the
 * shared omitidos list, pventa point of sale and NuevoDocumento. Stored documents are loaded once
 * to find the lowest and highest printed numbers, and a second single-document load drives the
 * date-versus-number checks.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmAltaDocumento : FormEx
    {               
        bool AltaDisponible()
        {
            // Every path that reaches the end sets this to true, so the final return yields true
            // whenever no dialog was declined.
            bool advierte = false;

            // An empty Impreso box only warns; answering Yes goes on with the rest of the checks.
            if (txtImpreso.Text == "")
            {
                DialogResult dialog = MessageBox.Show("El campo Impreso está vacío.\nDesea continuar de todas formas?", "Confirmación", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (dialog == DialogResult.No)
                {
                    txtImpreso.Focus();
                    return false;
                }
            }


            // SelectedValue must hold a boxed Documento.TipoDocum, because it is unboxed to the
            // enum before the conversion to short; any other boxed type throws
            // InvalidCastException.
            short tipo_docum = (short)(Documento.TipoDocum)cmbTipoDocumento.SelectedValue;
            // A null SelectedValue throws here, since ToString is called on it directly.
            string letra = cmbLetra.SelectedValue.ToString();



            Documento documentoMinimo = null;

            // The load mode that includes omitted documents is used only when omitidos has at
            // least one entry; a null or empty list falls back to the plain mode.
            DocumentoNegocio.Cargar CargarDocumentos = omitidos != null && omitidos.Count > 0 ? DocumentoNegocio.Cargar.ConDomicilioClienteYOmitidos : DocumentoNegocio.Cargar.ConDomicilioCliente;

            var docus = DocumentoNegocio.CargarDocumentos(CargarDocumentos, FDesde: null, FHasta: null, SaldoMayorQue: 0, Omitidos: omitidos, id_punto_venta: pventa.Id, tipo_emision: (PuntoVenta.TipoEmision)pventa.Tipo_emision, letra: letra);

            Documento documentoMaximo = null;
            if (docus != null)
            {
                // When the list is null or empty, both documentoMinimo and documentoMaximo stay
                // null, so only the single-document check in the second block can warn.
                if (docus.Count > 0) //previene que no hayan documentos y que se produzcan errores de null
                {
                    // Only non-omitted documents of the new document's type and letter are ordered
                    // by Impreso (the load brings every type and letter of the point of sale). An
                    // exception is swallowed and leaves the variable null, so the checks below
                    // treat it as "no document".
                    try { documentoMinimo = docus.Where(d => !d.Omitir && d.Tipo_docum == tipo_docum && d.Letra == letra).OrderBy(d => d.Impreso).FirstOrDefault(); }
                    catch { }
                    // With stored Impreso values 5, 9 and 12, the minimum is the document numbered
                    // 5 and this picks the one numbered 12.
                    try { documentoMaximo = docus.Where(d => !d.Omitir && d.Tipo_docum == tipo_docum && d.Letra == letra).OrderBy(d => d.Impreso).LastOrDefault(); }
                    catch { }
                    // This replaces the maximum from the line above with a fresh load by its Id.
                    // If that load throws (no maximum), the variable stays as it was.
                    try { documentoMaximo = new Documento(documentoMaximo.Id, omitidos != null && omitidos.Count > 0, false, false, omitidos != null && omitidos.Count > 0, false); }
                    catch { }

                    // A reload that failed leaves the maximum null and skips the numbering
                    // warning.
                    if (documentoMaximo != null)
                    {
                        // A loaded maximum whose printed number is not below the new one raises
                        // the numbering warning. Declining it stops the save before the date
                        // checks run.
                        if (documentoMaximo.Id > 0 && NuevoDocumento.Impreso <= documentoMaximo.Impreso)
                        {
                            string parSex = "Señor";
                            // The enum value 1 switches the salutation shown in the message; any
                            // other value keeps "Señor".
                            if (documentoMaximo.Sexo_documento == (Documento.SexoDocumento)1)
                                parSex = "Señorita";

                            DialogResult respuesta = MessageBox.Show("Error en la numeracion!\n\n" +
                                                                     parSex + "\n" +
                                                                     documentoMaximo.Tipo_docum_desc + " " +
                                                                     documentoMaximo.Letra + " 0000-" +
                                                                     documentoMaximo.Impreso_formateado + "\n\n" +
                                                                     "Se encuentra definido como tipo " + Environment.NewLine + Environment.NewLine +
                                                                     "Desea continuar de todas formas?",
                                                                     "Error de impresión", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            if (respuesta == DialogResult.No)
                            {
                                // Declining here stops the save before any date comparison runs.
                                return false;
                            }
                        }
                    }

                    // Reaching this line means the numbering dialog was accepted or never shown.
                    advierte = true;
                }
                else
                    advierte = true;
            }
            else
                advierte = true;

            if (advierte)
            {
                // Same rule as the first load: omitted documents are included only for a non-empty
                // omitidos list.
                DocumentoNegocio.Cargar cargar = omitidos != null && omitidos.Count > 0 ? DocumentoNegocio.Cargar.Sin_Detalle_y_Omitidos : DocumentoNegocio.Cargar.Sin_Detalle;

                // A new document with Impreso of zero or less skips the single-document comparison
                // but still reaches the minimum check below.
                if (NuevoDocumento.Impreso > 0)
                {

                    // The returned document is the reference for the two date checks, which need a
                    // positive Id and a positive Impreso.
                    Documento documento = DocumentoNegocio.CargarDocumento(new Documento(), cargar, TipoDocum: tipo_docum, PuntoVentaNumero: pventa.Numero, Letra: letra, Omitidos: omitidos, CargarPuntoVenta: false, CargarEntidad: false, CargarIvas: false);

                    if (documento != null)
                    {
                        if (documento.Id > 0)
                        {
                            if (documento.Impreso > 0)
                            {

                                // Flags a lower number carrying a later date, e.g. new 100 on the
                                // 10th against stored 105 dated the 8th.
                                if (NuevoDocumento.Impreso < documento.Impreso)
                                {
                                    if (NuevoDocumento.Fecha.Date > documento.Fecha.Date)
                                    {
                                        DialogResult dialog = MessageBox.Show("El numero de comprobante del documento " + NuevoDocumento.Tipo_docum_desc + " " + letra + " 0000-" + pventa.Numero +
                                                                              " es inferior al de " + documento.Tipo_docum_desc + " " + letra + " 0000-" + documento.Impreso +
                                                                              " con fecha " + documento.Fecha.ToString("dd-MM-yyyy") + ". ¿Desea Continuar de todas formas?",
                                                                              "Confirmacion", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

                                        // OKCancel is used here, so Cancel is the refusal and OK
                                        // continues to the next check.
                                        if (dialog == DialogResult.Cancel)
                                            return false;
                                    }
                                }

                                // Flags a higher number carrying an earlier date, e.g. new 110 on
                                // the 5th against stored 105 dated the 8th; equal numbers pass
                                // both checks.
                                if (NuevoDocumento.Impreso > documento.Impreso)
                                {
                                    if (NuevoDocumento.Fecha.Date < documento.Fecha.Date)
                                    {
                                        DialogResult dialog = MessageBox.Show("El numero de comprobante del documento " + NuevoDocumento.Tipo_docum_desc + " " + letra + " 0000-" + pventa.Numero +
                                                                              " es superior al de " + documento.Tipo_docum_desc + " " + letra + " 0000-" + documento.Impreso +
                                                                              " con fecha " + documento.Fecha.ToString("dd-MM-yyyy") + ". ¿Desea Continuar de todas formas?",
                                                                              "Confirmacion", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

                                        if (dialog == DialogResult.Cancel)
                                            return false;
                                    }
                                }
                            }                        
                        }
                    }
                }

                // Compares with the lowest stored printed number; a new document dated before it
                // but numbered above it is suspicious.
                if (documentoMinimo != null)
                {
                    if (documentoMinimo.Id > 0)
                    {
                        if (NuevoDocumento.Fecha.Date < documentoMinimo.Fecha.Date)
                        {
                            if (NuevoDocumento.Impreso > documentoMinimo.Impreso)
                            {                            
                                DialogResult dialog = MessageBox.Show("El numero de comprobante del documento " + NuevoDocumento.Tipo_docum_desc + " " + letra + " 0000-" + pventa.Numero +
                                                                      " es superior al de " + documentoMinimo.Tipo_docum_desc + " " + letra + " 0000-" + documentoMinimo.Impreso +
                                                                      " con fecha " + documentoMinimo.Fecha.ToString("dd-MM-yyyy") + ". ¿Desea Continuar de todas formas?",
                                                                      "Confirmacion", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                                // The dialog's answer becomes the result directly, so OK returns
                                // true and Cancel returns false without reaching the final return.
                                return (dialog == DialogResult.OK);
                                
                            }
                        }
                    }
                }
            }

            // Always true at this point, because every branch above sets advierte before the
            // checks.
            return advierte;
        }
    }

}
