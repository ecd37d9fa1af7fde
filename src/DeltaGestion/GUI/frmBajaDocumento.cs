/*
 * A dialog that finds the last document at one point of sale matching a chosen type, letter and
 * printed number, and removes it after the user confirms. GetInstance keeps one live form in a
 * static field, which FormClosing clears. The constructor works out which document types to leave
 * out and shows the point-of-sale number, and the Shown handler fills both combo boxes. The button
 * and the Enter key both run DarDeBaja, which loads the documents, picks the last match, only
 * warns for documents not loaded manually, and otherwise asks for confirmation before calling
 * EliminarDocumento_versionNueva.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmBajaDocumento : FormEx
    {
        /// <summary>
        /// Shared instance returned by GetInstance. It is reset to null on FormClosing, so a closed
        /// form is never handed out again.
        /// </summary>
        private static frmBajaDocumento _instance = null;
        
        private PuntoVenta pventa;
        /// <summary>
        /// Document types left out of the type combo and passed to CargarDocumentos. It is built
        /// from a list of accepted types unless the caller supplies its own list.
        /// </summary>
        private List<Documento.TipoDocum> omitidos;
        /// <summary>
        /// Letters offered in cmbLetra. If this stays null, the Shown handler fetches it for the
        /// point of sale.
        /// </summary>
        List<string> letras_documentos;

        public frmBajaDocumento(PuntoVenta pventa, List<Documento.TipoDocum> omitidos_personalizados = null, List<string> letras_documentos = null)
        {
            List<Documento.TipoDocum> aceptados = new List<Documento.TipoDocum>();
            aceptados.Add(Documento.TipoDocum.NotaCredito);
            aceptados.Add(Documento.TipoDocum.NotaDebito);
            aceptados.Add(Documento.TipoDocum.Factura);
            aceptados.Add(Documento.TipoDocum.NotaDebito);
            aceptados.Add(Documento.TipoDocum.NotaCredito);
            // The accepted list is turned into the list of types to omit; a caller-supplied list
            // at the next check replaces it.
            omitidos = DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(aceptados);

            InitializeComponent();

            this.pventa = pventa;

            if (omitidos_personalizados != null)
            {
                omitidos = omitidos_personalizados;
            }

            if (letras_documentos != null)
            {
                this.letras_documentos = letras_documentos;
            }

            if (pventa != null)
            {
                // The number is padded to four digits, so point of sale 7 becomes "0007" and the
                // title ends in " - 0007".
                string numero = pventa.Numero.ToString().PadLeft(4, '0');
                this.Text = this.Text + " - " + numero;
                lblPuntoVenta.Text = numero + " -";
            }
            else
            {
                MessageBox.Show("No se ha especificado ningún punto de venta, intente recargar los puntos de venta habilitados", "Baja Documento", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The form has not been shown yet, so closing is attached to Load and the form
                // closes as soon as it loads.
                Load += (s, ev) => Close();
                return;
            }

        }

        public static frmBajaDocumento GetInstance(PuntoVenta pventa, List<Documento.TipoDocum> omitidos_personalizados = null, List<string> letras_documentos = null)
        {
            // IsDisposed is checked too, so a form that was disposed without its static field
            // being cleared gets replaced.
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new frmBajaDocumento(pventa, omitidos_personalizados, letras_documentos);
            }
            return _instance;
        }

        private void frmBajaDocumento_Shown(object sender, EventArgs e)
        {
            Posicionar();

            // The source is a list of key/value pairs: the label shows Value, and SelectedValue
            // gives the Key that DarDeBaja casts to Documento.TipoDocum.
            cmbTipoDocumento.DataSource = DocumentoNegocio.ObtenerTiposDocumento(omitidos, true, true).ToList();
            cmbTipoDocumento.DisplayMember = "Value";
            cmbTipoDocumento.ValueMember = "Key";

            if (letras_documentos == null)
            {
                List<string> letras = new List<string>();
                letras.Add("S/L");
                // The letters are fetched only when the caller passed none, starting from a list
                // that holds "S/L".
                this.letras_documentos = DocumentoNegocio.ObtenerLetrasConEmision(letras, pventa);
            }
            
            // With no letters the form cannot look anything up, so it shows a warning and closes.
            if (letras_documentos == null || letras_documentos.Count() < 1)
            {
                cmbLetra.Text = "S/L";
                string mensaje = "El punto de venta no está habilitado para emitir letras de documento, número " + pventa.Numero.ToString();
                MessageBox.Show(mensaje, "Baja documento", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.Close();
                return;
            }
            else
            {
                cmbLetra.DataSource = letras_documentos;
                cmbLetra.SelectedIndex = 0;
                txtImpreso.Focus();
            }
        }

        private void Posicionar()
        {
            // Places the top edge at 90% of Configuracion.MainHeight; for example, 800 gives 720.
            // Integer division drops any fraction.
            int margen80 = (90*Configuracion.MainHeight) / 100;
            this.Top = margen80;
        }

        private void frmBajaDocumento_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        private void btnBaja_Click(object sender, EventArgs e)
        {
            DarDeBaja();
        }

        private void DarDeBaja()
        {
            if (string.IsNullOrEmpty(txtImpreso.Text))
            {
                MessageBox.Show("Debe especificar un número de impreso mayor a 0", "Baja de documento", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtImpreso.Focus();
                return;
            }

            // SelectedValue is unboxed as the enum first and then narrowed to short, to compare
            // with Documento.Tipo_docum.
            short tipo_docum = (short)(Documento.TipoDocum)cmbTipoDocumento.SelectedValue;
            string letra = cmbLetra.SelectedValue.ToString();
            DateTime? fI = null;
            DateTime? fH = null;

            // Loads this point of sale's documents without type or letter values; the match on
            // type, letter and number happens in memory below.
            List<Documento> documentos = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.TipoDocumYLetra, 0, fI, fH, omitidos, 0, false, pventa.Id);
            Documento doc = null;
            if (documentos != null)
            {
                if (documentos.Count() > 0)
                {
                    try
                    {
                        // parsearImpreso is read again for each document. If nothing matches,
                        // LastOrDefault gives null and reading .Id throws; the empty catch then
                        // leaves doc null, which leads to the "not found" message.
                        doc = new Documento(documentos.Where(d => (d.Tipo_docum == tipo_docum && d.Letra == letra && d.Impreso == parsearImpreso())).LastOrDefault().Id);
                    }
                    catch { }
                }
            }
            if (doc != null && doc.Id > 0)
            {
                string clienteMayusc = "Cliente";
                string masculino = "Masculino";
                string clientesMayusc = "Clientes";
                string edicion2Mayusc = "Edición 2";

                if (doc.Sexo_documento == Documento.SexoDocumento.Masculino)
                {
                    clienteMayusc = "Cliente";
                    masculino = "Masculino";
                    clientesMayusc = "Clientes";
                    edicion2Mayusc = "Edición 2";
                }
                
                // A test document is marked as not manual, so it always takes the warning branch
                // and is never removed here.
                if (doc.Es_prueba)
                {
                    doc.Carga_manual = false;
                }

                // Documents not loaded manually only get an explanatory warning, and nothing is
                // deleted.
                if (!doc.Carga_manual)
                {
                    string[] mensaje = new string[11];
                    mensaje[0] = clienteMayusc;
                    mensaje[1] = " ";
                    mensaje[2] = doc.Tipo_docum_desc;
                    mensaje[3] = " ";
                    mensaje[4] = clientesMayusc;
                    mensaje[5] = " NO FIGURA COMO ";
                    mensaje[6] = masculino;
                    mensaje[7] = ". Puede ser un documento ANULADO, CON ERROR o que NO HA SIDO EMITIDO todavía.";
                    mensaje[8] = Environment.NewLine;
                    mensaje[9] = Environment.NewLine;
                    mensaje[10] = "Consulte al administrador de metodología Delta.";
                    MessageBox.Show(string.Concat(mensaje), "ID no asignado - " + clienteMayusc.ToString() + " " + doc.Tipo_docum_desc.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    string[] mensaje = new string[12];
                    mensaje[0] = "¿Desea Dar de Baja el último ID de documento encontrado del ";
                    mensaje[1] = clienteMayusc.ToString();
                    mensaje[2] = " ";
                    mensaje[3] = doc.Tipo_docum_desc.ToString();
                    mensaje[4] = " ";
                    mensaje[5] = letra;
                    mensaje[6] = " ";
                    mensaje[7] = doc.Impreso_formateado;
                    mensaje[8] = "?";
                    mensaje[9] = Environment.NewLine;
                    mensaje[10] = Environment.NewLine;
                    mensaje[11] = "Puede ser un documento ANULADO, CON ERROR o que NO HA SIDO EMITIDO todavía.";
                    DialogResult dialogResult = MessageBox.Show(string.Concat(mensaje), "ID de Documento no asignado", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

                    // Any answer other than Yes cancels before anything is deleted.
                    if (dialogResult != DialogResult.Yes)
                    {
                        MessageBox.Show("Acción cancelada por el usuario", "Baja de documento", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    DocumentoNegocio.EliminarDocumento_versionNueva(doc, "Se tomó el último ID Edición 2 con el impreso correspondiente, el cual no figura en Oficial.", false);
                    
                    // The DatosGenerales notice is sent only when the document has an entity with
                    // a positive Id.
                    if (doc.Entidad != null)
                    {
                        if (doc.Entidad.Id > 0)
                        {
                            DatosGenerales.DispararDocumentoEmitido(doc.Entidad.Id);
                        }
                    }

                    // The message depends on doc.Id after the delete call. Below 1, it shows type,
                    // letter, number and edition and clears the input; any other value reports
                    // that the original identifier was altered.
                    if (doc.Id < 1)
                    {
                        string[] mensajeBaja = new string[7];
                        mensajeBaja[0] = doc.Tipo_docum_desc;
                        mensajeBaja[1] = " ";
                        mensajeBaja[2] = letra;
                        mensajeBaja[3] = " ";
                        mensajeBaja[4] = doc.Impreso_formateado;
                        mensajeBaja[5] = " ";
                        mensajeBaja[6] = edicion2Mayusc;
                        MessageBox.Show(this, string.Concat(mensajeBaja), "Baja de documento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtImpreso.Text = string.Empty;
                    }
                    else
                    {
                        MessageBox.Show("Se dio de baja el ID y se ALTERÓ el Identificador ORIGINAL", "Baja de documento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                MessageBox.Show("No se encontró información del documento, consulte al administrador de metodología Delta.", "Baja de documento", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Focus goes back to the number field after every outcome that reaches here, so the
            // user can type the next number.
            txtImpreso.Focus();
        }

        /// <summary>
        /// Returns 0 when the text is not a valid Int32, for example empty or too large, because
        /// TryParse leaves 0 in that case.
        /// </summary>
        private int parsearImpreso()
        {
            int impreso = 0;
            Int32.TryParse(txtImpreso.Text, out impreso);

            return impreso;
        }

        private void txtImpreso_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Marking the key as handled keeps the Enter character from going further. Focus
                // moves to the button before the same removal runs as on a click.
                e.Handled = (true);
                btnBaja.Focus();
                DarDeBaja();
            }
        }

    }
}
