using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using Support;

namespace DeltaGestion.GUI
{

    public partial class frmAltaDocumento : FormEx
    {

        private static frmAltaDocumento _instance;

        public frmAltaDocumento.DatePart DTPart
        {
            get;
            set;
        }

        bool EmisorDiscriminaIVA;
        Dictionary<decimal, decimal> iva_imponible;
        Documento NuevoDocumento;
        PuntoVenta pventa;
        Point btnAlta_location;
        int frmAltaDocumento_Height;

        private ComboBoxEx cmbLetra;
        private TextBoxEx txtImpreso;
        private ComboBoxEx cmbTipoDocumento;
        private System.Windows.Forms.DateTimePicker dtpFecha;
        private ComboBoxEx cmbIVA;
        private TextBoxEx txtRSocial;
        private TextBoxEx txtCodCliente;
        private TextBoxEx txtCUIT;
        private System.Windows.Forms.RadioButton rdbClienteIdentificado;
        private System.Windows.Forms.RadioButton rdbConsumidorFinal;
        private TextBoxEx txtMontoGravado;
        private TextBoxEx txtPercepciones;
        private TextBoxEx txtGravado;
        private TextBoxEx txtNoGravado;
        private TextBoxEx txtTotal;
        private TextBoxEx txtIVA;
        private TextBoxEx txtSubtotal;
        private System.Windows.Forms.RadioButton rdbDocumentoEmitido;
        private System.Windows.Forms.RadioButton rdbDocumentoAnulado;
        private System.Windows.Forms.DateTimePicker dtpVencimientoCAECAI;
        private TextBoxEx txtCAECAI;
        private ComboBoxEx cmbCondicionVenta;
        private System.Windows.Forms.CheckBox chkPreciosIVAIncluido;
        private System.Windows.Forms.RadioButton rdbProductoServicio;
        private System.Windows.Forms.RadioButton rdbServicio;
        private System.Windows.Forms.RadioButton rdbProducto;

        DateTime DTPrevious { get; set; }
        bool checkSelectedPart { get; set; }

        private void DtpFecha_ValueChanged(object sender, EventArgs e)
        {
            dtpVencimientoCAECAI.Value = dtpFecha.Value.AddDays(30);
            if (checkSelectedPart)
            {
                var dtpictemp = (DateTimePicker)sender;
                var ts = dtpictemp.Value - DTPrevious;
                var dias = Convert.ToInt32(ts.TotalDays);
                if (dias == 0) { DTPart = DatePart.Day; } //dd
                else if (dias >= 365) { DTPart = DatePart.Year; }//yyyy
                else { DTPart = DatePart.Month; }//MM
                DTPrevious = dtpictemp.Value;
            }
        }

        private void dtpFecha_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Back)
            {
                e.Handled = true;
                checkSelectedPart = false;
                SendKeys.Send(ResourceStrings.GetString(184450));
                SendKeys.Send(ResourceStrings.GetString(184459));
                checkSelectedPart = true;
                if (DTPart == DatePart.Day)
                {
                    rdbDocumentoAnulado.Focus();
                    return;
                }
                SendKeys.Send(ResourceStrings.GetString(184472));
            }
        }
        List<Documento.TipoDocum> omitidos;
        List<String> letras_documentos;

        public static frmAltaDocumento GetInstance(PuntoVenta pventa, List<Documento.TipoDocum> omitidos_personalizados = null, List<String> letras_documentos = null)
        {
            if (_instance == null)
                _instance = new frmAltaDocumento(pventa, omitidos_personalizados, letras_documentos);
            return _instance;
        }

        private void Posicionar()
        {
            int top = IntConstants.Get(88932) * Configuracion.MainHeight / IntConstants.Get(88936);
            Top = top;
        }

        private void frmAltaDocumento_Shown(object sender, EventArgs e)
        {
            Posicionar();
            rdbConsumidorFinal.Checked = true;
            cmbTipoDocumento.Focus();
        }

        public frmAltaDocumento(PuntoVenta pventa, List<Documento.TipoDocum> omitidos_personalizados = null, List<String> letras_documentos = null)
        {
            var list_a_omitir = new List<Documento.TipoDocum>();
            list_a_omitir.Add((Documento.TipoDocum)IntConstants.Get(92800));
            list_a_omitir.Add((Documento.TipoDocum)IntConstants.Get(92804));
            list_a_omitir.Add((Documento.TipoDocum)IntConstants.Get(92808));
            list_a_omitir.Add((Documento.TipoDocum)IntConstants.Get(92812));
            list_a_omitir.Add((Documento.TipoDocum)IntConstants.Get(92816));
            list_a_omitir.Add((Documento.TipoDocum)IntConstants.Get(92820));
            list_a_omitir.Add((Documento.TipoDocum)IntConstants.Get(92824));
            list_a_omitir.Add((Documento.TipoDocum)IntConstants.Get(92828));
            list_a_omitir.Add((Documento.TipoDocum)IntConstants.Get(92832));
            list_a_omitir.Add((Documento.TipoDocum)IntConstants.Get(92836));
            list_a_omitir.Add((Documento.TipoDocum)IntConstants.Get(92840));
            list_a_omitir.Add((Documento.TipoDocum)IntConstants.Get(92844));
            list_a_omitir.Add((Documento.TipoDocum)IntConstants.Get(92848));
            omitidos = list_a_omitir;
            InitializeComponent();
            this.pventa = pventa;
            if (omitidos_personalizados != null)
            {
                this.omitidos = omitidos_personalizados;

            }
            if (letras_documentos != null)
            {
                this.letras_documentos = letras_documentos;
            }
            btnAlta_location = btnAlta.Location;
            frmAltaDocumento_Height = this.Height;
            cmbIVA.DataSource = DatosGenerales.ivas;
            cmbIVA.DisplayMember = "DescLarga";
            cmbIVA.ValueMember = "Id";
            cmbCondicionVenta.DataSource = DatosGenerales.condiciones_venta;
            cmbCondicionVenta.DisplayMember = "Condicion";
            cmbCondicionVenta.ValueMember = "Var_CondicionVenta";
            if (cmbCondicionVenta.Items.Count > 3)
            {
                this.cmbCondicionVenta.SelectedIndex = 3;
            }
            EmisorDiscriminaIVA = DocumentoNegocio.puedoDiscriminarIVA(IntConstants.Get(92860) != 0, ResourceStrings.GetString(97884));
            if (!EmisorDiscriminaIVA)
            {
                chkPreciosIVAIncluido.Checked = (IntConstants.Get(92864) != 0);
                chkPreciosIVAIncluido.Visible = (IntConstants.Get(92868) != 0);
                cmbIVA.DataSource = DatosGenerales.ivas.Where(i => i.Porcentaje == 0).ToList();
                cmbIVA.Enabled = (IntConstants.Get(92872) != 0);
                gbxMontoGravado.Text = "FACTURA A";
            }
            CargarLetras();

            rdbDocumentoAnulado.Checked = (IntConstants.Get(92876) != 0);
            rdbDocumentoEmitido.Checked = (IntConstants.Get(92880) != 0);

            rdbConsumidorFinal.Checked = (IntConstants.Get(92884) != 0);
            rdbClienteIdentificado.Checked = (IntConstants.Get(92888) != 0);
            rdbConsumidorFinal.CheckedChanged += new EventHandler(rdbClienteTipo_CheckedChanged);
            rdbClienteIdentificado.CheckedChanged += new EventHandler(rdbClienteTipo_CheckedChanged);

            if (pventa != null && pventa.Tipo_emision != IntConstants.Get(92892))
            {
                rdbDocumentoAnulado.Checked = (IntConstants.Get(92896) != 0);
                rdbDocumentoEmitido.Checked = (IntConstants.Get(92900) != 0);
            }
            else
            {
                rdbDocumentoAnulado.Checked = (IntConstants.Get(92904) != 0);
                rdbDocumentoEmitido.Checked = (IntConstants.Get(92908) != 0);
            }

            redibujar();
            dtpFecha.ValueChanged += new EventHandler(DtpFecha_ValueChanged);
            dtpFecha.Value = Configuracion.FechaActual;
            if (pventa != null)
            {
                var nombre = string.Format("{0:0000}", pventa.Numero);
                Text = FormatearMensaje(Text, "NumeroPuntoVenta", nombre);
                lblPuntoVenta.Text = string.Concat(nombre, ResourceStrings.GetString(227537));
            }
            else
            {
                MessageBox.Show("No se ha anulado ningún documento y no se podrá anular ninguno. El punto de venta actual es inválido.", "Punto de venta inválido", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Load += (s, ev) => Close();
                return;
            }

            if (DatosGenerales.ivas == null || DatosGenerales.ivas.Count < 1)
            {
                MessageBox.Show("No se han encontrado Alícuotas de IVA.", "Alícuota IVA no encontrada", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Load += (s, ev) => Close();
                return;
            }
        }

        /// <summary>
        /// Handles the FormClosing event of the frmAltaDocumento control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="FormClosingEventArgs"/> instance containing the event data.</param>
        private void frmAltaDocumento_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        /// <summary>
        /// Asociar la letra correcta
        /// </summary>
        private void CargarLetras()
        {
            cmbTipoDocumento.DataSource =
                DocumentoNegocio.
                ObtenerTiposDocumento(
                omitidos,
                rdbDocumentoEmitido.Checked,
                rdbConsumidorFinal.Checked).ToList();

            cmbTipoDocumento.DisplayMember = "Value";
            cmbTipoDocumento.ValueMember = "Key";

            if (EmisorDiscriminaIVA)
            {
                letras_documentos = new List<String>() { "A", "M" };
            }
            else
            {
                letras_documentos = new List<String>() { "B" };
            }
            cmbLetra.DataSource = letras_documentos;

            cmbLetra.SelectedIndex = 0;
        }

        /// <summary>
        /// Handles the Click event of the btnAlta control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnAlta_Click(object sender, EventArgs e)
        {
            AltaDocumento();
        }
    }
}
