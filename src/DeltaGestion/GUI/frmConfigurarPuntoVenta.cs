/*
 * A Windows Forms dialog that edits one PuntoVenta's settings according to its emission type. The
 * default constructor builds the controls and removes all three tab pages. The constructor that
 * takes a PuntoVenta chains to it, adds back only the page that matches Tipo_emision, and fills
 * that page's controls from the object. After the switch, both constructors' work ends with
 * cmbImpresos being given its display and value members and LeerImpresosPuntoVentaActual being
 * called. The method therefore runs with the chosen page and the layout list already bound.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmConfigurarPuntoVenta : FormEx
    {
        #region Atributos
        private bool cargandoFormulario = true;
        /// <summary>
        /// The point of sale being edited. Only the parameterized constructor sets it, so it stays
        /// null if only the default constructor runs.
        /// </summary>
        private PuntoVenta pventa;
        /// <summary>
        /// Maps each document type to a print-layout file name. cmbImpresos is bound to a list copy
        /// of it, so adding the Pedido entry in the preimpresa case leaves this dictionary with its
        /// three entries.
        /// </summary>
        private Dictionary<Documento.TipoDocum, string> dsImpresos = new Dictionary<Documento.TipoDocum, string>()
        {
            { Documento.TipoDocum.Factura, "ArialFACTURA.ATH"},
            { Documento.TipoDocum.Presupuesto,"ArialREMITOS.ATH"},
            { Documento.TipoDocum.Saldo,"ArialCUSTODIA.ATH"},
        };
        /// <summary>
        /// The controls below are created and placed by InitializeComponent.
        /// </summary>
        private IContainer components;
        private Button btnAceptar;
        private TabControl tabPuntosVenta;
        private TabPage tabElectronico;
        private TabPage tabFiscal;
        private TabPage tabPreimpreso;
        private GroupBox groupBox1;
        private GroupBox groupBox4;
        private TextBoxEx txtElectronicoClave;
        private GroupBox groupBox3;
        private TextBoxEx txtElectronicoPuntoVenta;
        private GroupBox groupBox5;
        private ComboBoxEx cmbImpresoraFiscal;
        private GroupBox gbxPuntoFiscal_PuertoWS;
        private TextBoxEx txtFiscal_PuertoWS;
        private GroupBox gbxPuntoFiscal_IP;
        private TextBoxEx txtFiscal_IP;
        private GroupBox groupBox7;
        private TextBoxEx txtImpreso_Letra1;
        private GroupBox groupBox6;
        private ListBox lstImpresoras;
        private Button btnConfigurarPosiciones;
        private GroupBox groupBox8;
        private ComboBoxEx cmbElectronicoModeloImpresion;
        private CheckBoxEx chkElectronicoEmail;
        private GroupBox groupBox2;
        private CheckBoxEx chkElectronicoImprimir;
        private ComboBoxEx cmbElectronicoImpresora;
        private Label lblImpreso_Letra4;
        private TextBoxEx txtImpreso_Letra4;
        private Label lblImpreso_Letra3;
        private TextBoxEx txtImpreso_Letra3;
        private Label lblImpreso_Letra2;
        private TextBoxEx txtImpreso_Letra2;
        private Label lblImpreso_Letra1;
        private ComboBoxEx cmbImpresos;
        private Button btnLeerImpresos;
        private CheckBoxEx chkElectronicoAutInmediata;
        private CheckBoxEx chkElectronicoPrueba;
        private Button btnConfigurar;
        private Button btnCertificadoPropio;
        private CheckBox chkFiscal_ImprimirDuplicado;
        private CheckBox chkGrabarLog;
        private GroupBox gbxClaveRespaldo;
        private TextBoxEx txtClaveRespaldo;
        private GroupBox gbxModelo;
        private ComboBoxEx cmbFiscal_Modelo;
        private GroupBox gbxPuntoFiscal_PuertoCOM;
        private ComboBoxEx cmbFiscal_PuertoCOM;
        private NumericUpDownEx numCopiasExtras;
        private CheckBox chkForzarCierreZ;
        private Button btnTamanoImpresion;
        #endregion

        #region Constructores
        /// <summary>
        /// Runs InitializeComponent and SetearEspaniol, then removes every tab page. The
        /// parameterized constructor can then add back exactly one page.
        /// </summary>
        public frmConfigurarPuntoVenta() : base()
        {
            InitializeComponent();
            Patrones.SetearEspaniol(this, true);
            //Ocultar tabPuntosVenta
            tabPuntosVenta.TabPages.Remove(tabElectronico);
            tabPuntosVenta.TabPages.Remove(tabFiscal);
            tabPuntosVenta.TabPages.Remove(tabPreimpreso);


        }
        /// <summary>
        /// Because of this(), all pages are already gone here. If Tipo_emision matches no case, no
        /// page is added and cmbImpresos gets no DataSource.
        /// </summary>
        public frmConfigurarPuntoVenta(PuntoVenta punto_venta) : this()
        {
            pventa = punto_venta;
            // The letter boxes start read-only and only the preimpresa case makes them editable
            // again.
            txtImpreso_Letra1.ReadOnly = true;
            txtImpreso_Letra2.ReadOnly = true;
            txtImpreso_Letra3.ReadOnly = true;
            txtImpreso_Letra4.ReadOnly = true;
            // A ComboBox throws if Items.Clear is called while a DataSource is set, so the binding
            // is dropped first.
            cmbImpresoraFiscal.DataSource = null;
            cmbImpresoraFiscal.Items.Clear();
            switch(pventa.Tipo_emision)
            {
                case Configuracion.IMPRESION_ELECTRONICAXFISCAL:
                    //Mostrar página electronica
                    tabPuntosVenta.TabPages.Add(tabElectronico);
                    //Datos impresos
                    cmbImpresos.DataSource = dsImpresos.ToList();                  
                    //Datos factura electrónica y modelo de impresión
                    txtElectronicoPuntoVenta.Text = pventa.Numero.ToString();
                    // When the stored key is null or empty, the text box keeps its designer text.
                    if (!String.IsNullOrEmpty(pventa.Clave_electronica))
                        txtElectronicoClave.Text = Utils.dText(pventa.Clave_electronica);
                    // The list of key/value pairs is shown by Value, and SelectedValue reads and
                    // writes the Key.
                    cmbElectronicoModeloImpresion.DataSource = Configuracion.ModelosImpresionElectronica_AR.ToList();
                    cmbElectronicoModeloImpresion.DisplayMember = "Value";
                    cmbElectronicoModeloImpresion.ValueMember = "Key";
                    // An id of 0 or less leaves whatever item the binding selected by default.
                    if(pventa.Id_modelo_electronica>0)
                    {
                        cmbElectronicoModeloImpresion.SelectedValue = pventa.Id_modelo_electronica;
                    }
                    //Datos de impresora electrónica
                    foreach (string impresora in PrinterSettings.InstalledPrinters)
                    {
                        cmbElectronicoImpresora.Items.Add(impresora);
                    }

                    //Intentar seleccionar la impresora para punto de venta.
                    if (Configuracion.PuntosVenta_Impresoras.ContainsKey(pventa.Id))
                    {
                        // IndexOf returns -1 when the stored printer is no longer installed, and
                        // an index of -1 leaves the combo with no selection.
                        cmbElectronicoImpresora.SelectedIndex = cmbElectronicoImpresora.Items.IndexOf(Configuracion.PuntosVenta_Impresoras[pventa.Id]);
                    }
                    //Imprimir automatico
                    if(pventa.ImprimirAut)
                    {
                        chkElectronicoImprimir.Checked = true;
                    }
                    else
                    {
                        chkElectronicoImprimir.Checked = false;
                    }

                    // Each of these checkboxes mirrors one boolean flag of the point of sale.
                    if(pventa.EmailAut)
                    {
                        chkElectronicoEmail.Checked = true;
                    }
                    else
                    {
                        chkElectronicoEmail.Checked = false;
                    }

                    if(pventa.AutInmediata)
                    {
                        chkElectronicoAutInmediata.Checked = true;
                    }
                    else
                    {
                        chkElectronicoAutInmediata.Checked = false;
                    }

                    if(pventa.Modo_prueba)
                    {
                        chkElectronicoPrueba.Checked = true;
                    }
                    else
                    {
                        chkElectronicoPrueba.Checked = false;
                    }
                    // The own-certificate button is hidden in this emission mode.
                    btnCertificadoPropio.Visible = false;
                    txtElectronicoClave.Focus();
                    break;

                case Configuracion.IMPRESION_FISCAL:
                    //Mostrar página fiscal
                    tabPuntosVenta.TabPages.Add(tabFiscal);
                    //Datos impresos
                    cmbImpresos.DataSource = dsImpresos.ToList();
                    //Datos factura electrónica y modelo de impresión
                    if (!String.IsNullOrEmpty(punto_venta.Clave_electronica))
                        txtClaveRespaldo.Text = Utils.dText(punto_venta.Clave_electronica);

                    //Datos de impresora fiscal
                    cmbImpresoraFiscal.DataSource = Configuracion.ImpresorasFiscales_AR.ToList();
                    cmbImpresoraFiscal.DisplayMember = "Value";
                    cmbImpresoraFiscal.ValueMember = "Key";
                    if(punto_venta.Id_impresora_fiscal>0)
                    {
                        cmbImpresoraFiscal.SelectedValue = punto_venta.Id_impresora_fiscal;
                    }


                    //Carga de puerto de la impresora.
                    cmbFiscal_PuertoCOM.Items.AddRange(Enumerable.Range(1, 20).Cast<object>().ToArray());
                    if (!String.IsNullOrEmpty(punto_venta.Host_ip))
                        txtFiscal_IP.Text = punto_venta.Host_ip;
                    // Host_puerto feeds both the web-service port box and the COM combo. A value
                    // of 0 or less leaves both untouched.
                    if (punto_venta.Host_puerto > 0)
                        txtFiscal_PuertoWS.Text = punto_venta.Host_puerto.ToString();
                    if(punto_venta.Host_puerto>0)
                        cmbFiscal_PuertoCOM.SelectedItem = punto_venta.Host_puerto;

                    //modelo
                    cmbFiscal_Modelo.DataSource = DatosGenerales.ModelosHasarNT;
                    cmbFiscal_Modelo.DisplayMember = "Value";
                    cmbFiscal_Modelo.ValueMember = "Key";
                    // The model is selected unconditionally, even when Modelo_impresora has no
                    // matching Key.
                    cmbFiscal_Modelo.SelectedValue = punto_venta.Modelo_impresora;
                    chkFiscal_ImprimirDuplicado.Checked = punto_venta.Imprimir_duplicado;
                    // Extra copies can only be edited when duplicate printing is on.
                    numCopiasExtras.Enabled = punto_venta.Imprimir_duplicado;
                    // NumericUpDown.Value throws when given a number outside Minimum..Maximum, so
                    // the stored count is clamped first. For example, a stored 9 with Maximum 5
                    // becomes 5. The clamped number is written back into the PuntoVenta object
                    // itself.
                    if((decimal)punto_venta.Copias_extras < numCopiasExtras.Minimum)
                    {
                        punto_venta.Copias_extras = (short)numCopiasExtras.Minimum;
                    }
                    if((decimal)punto_venta.Copias_extras > numCopiasExtras.Maximum)
                    {
                        punto_venta.Copias_extras = (short)numCopiasExtras.Maximum;
                    }
                    
                    numCopiasExtras.Value = punto_venta.Copias_extras;
                    chkGrabarLog.Checked = punto_venta.GrabaLog;
                    chkForzarCierreZ.Checked = punto_venta.Forzar_cierre_z;
                    break;

                // The preimpresa enum member is compared as a short value.
                case (short)PuntoVenta.TipoEmision.Preimpresa:
                    //Mostrar página preimpresa.
                    tabPuntosVenta.TabPages.Add(tabPreimpreso);
                    //Datos impresos
                    var dImpresos = dsImpresos.ToList();
                    // The pedidos layout is offered only for preimpreso points and is added to the
                    // copy, not to dsImpresos.
                    dImpresos.Add(new KeyValuePair<Documento.TipoDocum, string>(Documento.TipoDocum.Pedido, "ARIALRemitoPedidos.ath"));
                    cmbImpresos.DataSource = dImpresos;
                    //Lectura de impresoras
                    foreach (string impresora in PrinterSettings.InstalledPrinters)
                    {
                        //Agregar impresora
                        lstImpresoras.Items.Add(impresora);
                    }
                    // Only this mode lets the user type the letter values and shows the button
                    // that reads the layouts.
                    txtImpreso_Letra1.ReadOnly = false;
                    txtImpreso_Letra2.ReadOnly = false;
                    txtImpreso_Letra3.ReadOnly = false;
                    txtImpreso_Letra4.ReadOnly = false;
                    btnLeerImpresos.Visible = true;
                    break;
            }
            // KeyValuePair exposes Key and Value properties. Setting them here, after the switch,
            // covers whichever list the case bound.
            cmbImpresos.DisplayMember = "Value";
            cmbImpresos.ValueMember = "Key";
            //Cargar impresos del punto de venta actual.
            LeerImpresosPuntoVentaActual();
        }
        #endregion
    }
}
