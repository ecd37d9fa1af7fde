/*
 * Drives a form for entering a purchase document. The constructor loads the tax-rate and
 * payment-condition combos and adapts the controls to whether the issuer can itemise IVA. It then
 * loads the document types and letters and sets the date, closing with an error when there is no
 * point of sale or no tax rates. GetInstance hands out one cached form until FormClosing clears
 * it. The Enter key walks through the parts of the date picker, and AltaDocumento checks the
 * printed number before filling the document's fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using Newtonsoft.Json;

namespace DeltaGestion.GUI
{
    public partial class frmIngresarCompra : FormEx
    {
        /// <summary>
        /// Cached form returned by GetInstance; reset to null when the form closes.
        /// </summary>
        private static frmIngresarCompra _instance;
        /// <summary>
        /// Result of DocumentoNegocio.puedoDiscriminarIVA, set in the constructor; it decides which
        /// IVA controls show and which letters CargarLetras offers.
        /// </summary>
        private bool EmisorDiscriminaIVA;
        private Dictionary<decimal, decimal> iva_imponible = null;
        private Documento NuevoDocumento;
        private PuntoVenta pventa;
        private Point btnAlta_location;
        private int frmIngresarCompra_Height;
        /// <summary>
        /// Document types left out of the type combo by CargarLetras.
        /// </summary>
        private List<Documento.TipoDocum> omitidos;
        private List<string> letras_documentos;
        private IContainer components;
        private GroupBox gbxImpreso;
        private TextBoxEx txtImpreso;
        private Button btnAlta;
        private GroupBox gbxTipoDocumento;
        private ComboBoxEx cmbTipoDocumento;
        private GroupBox gbxFecha;
        private DateTimePicker dtpFecha;
        private Label lblPuntoVenta;
        private GroupBox groupBox6;
        private ComboBoxEx cmbIVA;
        private GroupBox gbxEntidadAsociada;
        private TextBoxEx txtRSocial;
        private TextBoxEx txtCodCliente;
        private TextBoxEx txtCUIT;
        private Label label2;
        private Label label1;
        private Button btnBuscarCliente;
        private GroupBox gbxTotalesDocumento;
        private GroupBox gbxMontoGravado;
        private TextBoxEx txtMontoGravado;
        private Button btnRestablecerTotales;
        private Button btnAgregar;
        private TextBoxEx txtPercepciones;
        private Label label9;
        private Label label15;
        private TextBoxEx txtGravado;
        private Label label14;
        private TextBoxEx txtNoGravado;
        private Label label13;
        private TextBoxEx txtTotal;
        private Label label12;
        private TextBoxEx txtIVA;
        private Label label10;
        private TextBoxEx txtSubtotal;
        private GroupBox gbxInformacionAdicional;
        private GroupBox gbxVencimientoCAE;
        private DateTimePicker dtpVencimientoCAECAI;
        private GroupBox gbxNumeroCAE;
        private TextBoxEx txtCAECAI;
        private GroupBox gbxCondicionVenta;
        private ComboBoxEx cmbCondicionVenta;
        private CheckBox chkPreciosIVAIncluido;
        private Button btnDetalle;
        private GroupBox gbxConceptoGeneral;
        private RadioButton rdbProductoServicio;
        private RadioButton rdbServicio;
        private RadioButton rdbProducto;

        public frmIngresarCompra(
                List<Documento.TipoDocum> omitidos_personalizados = null
                , List<string> letras_documentos = null
                )
        {
            // By default the type combo leaves out Factura and NotaCredito.
            List<Documento.TipoDocum> omitidos = new List<Documento.TipoDocum>();
            omitidos.Add(Documento.TipoDocum.Factura);
            omitidos.Add(Documento.TipoDocum.NotaCredito);


            this.omitidos = omitidos;
            this.InitializeComponent();

            this.pventa = pventa;

            // A caller's list replaces the defaults; this must happen before CargarLetras below
            // reads this.omitidos.
            if (omitidos_personalizados != null)
                this.omitidos = omitidos_personalizados;
            if (letras_documentos != null)
                this.letras_documentos = letras_documentos;

            this.btnAlta_location = this.btnAlta.Location;
            this.frmIngresarCompra_Height = this.Height;

            this.cmbIVA.CargarItems(DatosGenerales.ivas);
            this.cmbIVA.SelectedValue = Aliquota.TASA_GENERAL;
            this.cmbIVA.SelectedText = Aliquota.TASA_GENERAL;
            this.cmbCondicionVenta.CargarItems(DatosGenerales.condiciones_venta);
            this.cmbCondicionVenta.SelectedValue = CondicionVenta.EFECTIVO;
            this.cmbCondicionVenta.SelectedText = CondicionVenta.EFECTIVO;
            if (this.cmbCondicionVenta.Items.Count > 0)
                this.cmbCondicionVenta.SelectedIndex = 0;

            this.EmisorDiscriminaIVA = DocumentoNegocio.puedoDiscriminarIVA(true, IVA.EmisorResponsableInscripto);
            // When IVA can't be itemised, prices are forced to include IVA and both controls are
            // hidden. The rate combo is reloaded with only the non-zero rates.
            if (!this.EmisorDiscriminaIVA)
            {
                this.chkPreciosIVAIncluido.Checked = true;
                this.chkPreciosIVAIncluido.Visible = false;
                this.cmbIVA.CargarItems(DatosGenerales.ivas.Where(i => i.Porcentaje != 0).ToList());
                this.cmbIVA.Visible = false;
                this.gbxMontoGravado.Text = IVA.Gravado;
            }
            
            // Runs after EmisorDiscriminaIVA is set, because the letters it picks depend on it.
            this.CargarLetras();

            var emision = pventa != null ? pventa.Tipo_emision : (short)0;

            // The handler is attached before Value is assigned, so a change of date here also
            // moves the CAE/CAI due date.
            this.dtpFecha.ValueChanged += DtpFecha_ValueChanged;
            this.dtpFecha.Value = Configuracion.FechaActual;

            if (pventa != null)
            {
                // The point-of-sale number is padded to four digits; 3 becomes "0003".
                string letra = pventa.Numero.ToString().PadLeft(4, '0');
                this.Text = this.Text + " - " + letra;
                this.lblPuntoVenta.Text = Texto.PUNTO_VENTA + " " + letra;
            }
            else
            {
                DialogResult d = MessageBox.Show(Texto.ERROR_NO_HAY_PUNTO_VENTA, Texto.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }

            // With no tax rates loaded the form shows the error and closes.
            if (DatosGenerales.ivas == null || DatosGenerales.ivas.Count < 1)
            {
                DialogResult d = MessageBox.Show(
                    Texto.ERROR_NO_HAY_IVA_SELECCIONADOS
                    , Texto.PAR_OBLIG_INCOMPLETOS, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }            
        }

        private void DtpFecha_ValueChanged(object sender, EventArgs e)
        {
            // The CAE/CAI due date is kept 10 days after the document date; a date of the 5th
            // gives the 15th.
            this.dtpVencimientoCAECAI.Value = this.dtpFecha.Value.AddDays(10);
            if (checkSelectedPart)
            {
                var d = sender as DateTimePicker;
                // The whole-day gap from the previous value, truncated toward zero, tells which
                // part changed. A gap of 0 means DAY and 31 or more means YEAR. Anything else,
                // negative gaps included, means MONTH.
                var days = (int)(d.Value - DTPrevious).TotalDays;
                if (days == 0)
                    DTPart = DatePart.DAY;
                else if (days >= 31)
                    DTPart = DatePart.YEAR;
                else
                    DTPart = DatePart.MONTH;
                DTPrevious = d.Value;
            }
        }

        public DatePart DTPart { get; set; }
        DateTime DTPrevious { get; set; }
        bool checkSelectedPart { get; set; }
        /// <summary>
        /// On Enter, an UP then DOWN pair is sent with checkSelectedPart cleared, and the flag is
        /// set again afterwards. If DTPart then holds the enum's zero value, focus moves to the
        /// client search button; otherwise RIGHT moves to the next date part.
        /// </summary>
        private void dtpFecha_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((int)e.KeyChar == (int)Keys.Enter)
            {
                e.Handled = true;
                checkSelectedPart = false;
                SendKeys.Send("{UP}");
                SendKeys.Send("{DOWN}");
                checkSelectedPart = true;
                if ((int)this.DTPart == 0)
                {
                    this.btnBuscarCliente.Focus();
                    return;
                }
                SendKeys.SendWait("{RIGHT}");
            }
        }

        /// <summary>
        /// The arguments are only used when no instance is cached; later calls return the existing
        /// form and ignore them.
        /// </summary>
        public static frmIngresarCompra GetInstance(
                List<Documento.TipoDocum> omitidos_personalizados = null
                , List<string> letras_documentos = null
                )
        {
            if (_instance == null)
                _instance = new frmIngresarCompra(omitidos_personalizados, letras_documentos);
            return _instance;
        }

        private void Posicionar()
        {
            // Places the form at one seventh of the main window height; a height of 700 gives a
            // Top of 100.
            var y = Configuracion.MainHeight * 1 / 7;
            this.Top = y;
        }

        private void frmIngresarCompra_Shown(object sender, EventArgs e)
        {
            // Positions the form first, then gives focus to the document-type combo.
            this.Posicionar();

#pragma warning disable RCS1163
            this.cmbTipoDocumento.Focus();
#pragma warning restore RCS1163
        }

        private void CargarLetras()
        {
            
            // Loads every document type except those in omitidos.
            this.cmbTipoDocumento.CargarItems(
                DocumentoNegocio.ObtenerTiposDocumento(this.omitidos)
                .ToList());


            // The purchase invoice is preselected by both value and text.
            this.cmbTipoDocumento.SelectedValue = Documento.TipoDocum.FacturaCompra;
            this.cmbTipoDocumento.SelectedText = nameof(Documento.TipoDocum.FacturaCompra);

            // Issuers that itemise IVA get letters A and B; all others get only B.
            if (EmisorDiscriminaIVA)
                this.letras_documentos = new List<string> { "A", "B" };
            else
                this.letras_documentos = new List<string> { "B" };

        }

        private void frmIngresarCompra_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing the cache makes the next GetInstance build a new form.
            _instance = null;
        }
        
        private void btnAlta_Click(object sender, EventArgs e)
        {
            AltaDocumento();
        }

        private void AltaDocumento()
        {
            // A printed number below 1 stops the entry with an error and returns focus to that
            // field.
            var impreso = this.parsearImpreso();
            if (impreso < 1)
            {
                DialogResult d = MessageBox.Show(Texto.FALTA_CAMPO_IMPRESO, Texto.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtImpreso.Focus();
                return;
            }

            // A document is created only on the first entry; later entries update the same object.
            if (NuevoDocumento == null)
                CrearNuevoDocumento();

            // SelectedValue is unboxed as a TipoDocum and stored as a short, so the combo must
            // hold a TipoDocum value.
            this.NuevoDocumento.Tipo_docum = (short)(Documento.TipoDocum)this.cmbTipoDocumento.SelectedValue;
            this.NuevoDocumento.Punto_venta = this.pventa;
            
            // Only the date part is stored, so the time on the picker is discarded.
            NuevoDocumento.Fecha = this.dtpFecha.Value.Date;
            NuevoDocumento.Impreso = impreso;
        }

    }
}
