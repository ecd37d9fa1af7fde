using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;


using DeltaGestion.GUI;
using DeltaGestion.Misc;

using MySql.Data.MySqlClient;

namespace DeltaGestion.GUI
{
    public partial class frmConfigurarPuntoVenta : FormEx
    {
        #region Designer
        /// <summary>
        /// Lays out and wires the dialog's controls; every event handler named here must exist in
        /// the form. Several group boxes start hidden or off-screen, so their placement happens
        /// elsewhere at runtime.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigurarPuntoVenta));
            tabPuntosVenta = new TabControlEx();
            tabElectronico = new TabPageEx();
            groupBox1 = new GroupBoxEx();
            btnTamanoImpresion = new ButtonEx();
            btnCertificadoPropio = new ButtonEx();
            chkElectronicoAutInmediata = new CheckBoxEx();
            chkElectronicoPrueba = new CheckBoxEx();
            groupBox8 = new GroupBoxEx();
            cmbElectronicoModeloImpresion = new ComboBoxEx();
            chkElectronicoEmail = new CheckBoxEx();
            groupBox2 = new GroupBoxEx();
            chkElectronicoImprimir = new CheckBoxEx();
            cmbElectronicoImpresora = new ComboBoxEx();
            groupBox4 = new GroupBoxEx();
            txtElectronicoClave = new TextBoxEx();
            groupBox3 = new GroupBoxEx();
            txtElectronicoPuntoVenta = new TextBoxEx();
            tabFiscal = new TabPageEx();
            chkForzarCierreZ = new CheckBoxEx();
            numCopiasExtras = new NumericUpDownEx();
            gbxModelo = new GroupBoxEx();
            cmbFiscal_Modelo = new ComboBoxEx();
            gbxPuntoFiscal_PuertoCOM = new GroupBoxEx();
            cmbFiscal_PuertoCOM = new ComboBoxEx();
            chkGrabarLog = new CheckBoxEx();
            chkFiscal_ImprimirDuplicado = new CheckBoxEx();
            gbxClaveRespaldo = new GroupBoxEx();
            txtClaveRespaldo = new TextBoxEx();
            gbxPuntoFiscal_PuertoWS = new GroupBoxEx();
            txtFiscal_PuertoWS = new TextBoxEx();
            gbxPuntoFiscal_IP = new GroupBoxEx();
            txtFiscal_IP = new TextBoxEx();
            groupBox5 = new GroupBoxEx();
            cmbImpresoraFiscal = new ComboBoxEx();
            tabPreimpreso = new TabPageEx();
            btnConfigurarPosiciones = new ButtonEx();
            groupBox6 = new GroupBoxEx();
            lstImpresoras = new CheckedListBoxEx();
            groupBox7 = new GroupBoxEx();
            btnLeerImpresos = new ButtonEx();
            lblImpreso_Letra4 = new LabelEx();
            txtImpreso_Letra4 = new TextBoxEx();
            lblImpreso_Letra3 = new LabelEx();
            txtImpreso_Letra3 = new TextBoxEx();
            lblImpreso_Letra2 = new LabelEx();
            txtImpreso_Letra2 = new TextBoxEx();
            lblImpreso_Letra1 = new LabelEx();
            txtImpreso_Letra1 = new TextBoxEx();
            cmbImpresos = new ComboBoxEx();
            btnAceptar = new ButtonEx();
            btnConfigurar = new ButtonEx();
            tabPuntosVenta.SuspendLayout();
            tabElectronico.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox8.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox4.SuspendLayout();
            groupBox3.SuspendLayout();
            tabFiscal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numCopiasExtras).BeginInit();
            gbxModelo.SuspendLayout();
            gbxPuntoFiscal_PuertoCOM.SuspendLayout();
            gbxClaveRespaldo.SuspendLayout();
            gbxPuntoFiscal_PuertoWS.SuspendLayout();
            gbxPuntoFiscal_IP.SuspendLayout();
            groupBox5.SuspendLayout();
            tabPreimpreso.SuspendLayout();
            groupBox6.SuspendLayout();
            groupBox7.SuspendLayout();
            SuspendLayout();
            // 
            // tabPuntosVenta
            // 
            tabPuntosVenta.Controls.Add(tabElectronico);
            tabPuntosVenta.Controls.Add(tabFiscal);
            tabPuntosVenta.Controls.Add(tabPreimpreso);
            tabPuntosVenta.Location = new System.Drawing.Point(8, 8);
            tabPuntosVenta.Name = "tabPuntosVenta";
            tabPuntosVenta.SelectedIndex = 0;
            tabPuntosVenta.Size = new System.Drawing.Size(262, 70);
            tabPuntosVenta.TabIndex = 0;
            // 
            // tabElectronico
            // 
            tabElectronico.BackColor = System.Drawing.SystemColors.Control;
            tabElectronico.Controls.Add(groupBox1);
            tabElectronico.Location = new System.Drawing.Point(4, 22);
            tabElectronico.Name = "tabElectronico";
            tabElectronico.Padding = new System.Windows.Forms.Padding(3);
            tabElectronico.Size = new System.Drawing.Size(254, 44);
            tabElectronico.TabIndex = 1;
            tabElectronico.Text = "Factura Electrónica";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(btnTamanoImpresion);
            groupBox1.Controls.Add(btnCertificadoPropio);
            groupBox1.Controls.Add(chkElectronicoAutInmediata);
            groupBox1.Controls.Add(chkElectronicoPrueba);
            groupBox1.Controls.Add(groupBox8);
            groupBox1.Controls.Add(chkElectronicoEmail);
            groupBox1.Controls.Add(groupBox2);
            groupBox1.Controls.Add(groupBox4);
            groupBox1.Controls.Add(groupBox3);
            groupBox1.Location = new System.Drawing.Point(44, 6);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(190, 202);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Configurar Impresora Factura Electrónica";
            // 
            // btnTamanoImpresion
            // 
            btnTamanoImpresion.Image = DeltaGestion.Properties.Resources.configurar16x16;
            btnTamanoImpresion.Location = new System.Drawing.Point(8, 174);
            btnTamanoImpresion.Margin = new System.Windows.Forms.Padding(2);
            btnTamanoImpresion.Name = "btnTamanoImpresion";
            btnTamanoImpresion.Size = new System.Drawing.Size(80, 24);
            btnTamanoImpresion.TabIndex = 17;
            btnTamanoImpresion.UseVisualStyleBackColor = false;
            btnTamanoImpresion.Click += new System.EventHandler(btnTamanoImpresion_Click);
            // 
            // btnCertificadoPropio
            // 
            btnCertificadoPropio.Location = new System.Drawing.Point(8, 144);
            btnCertificadoPropio.Margin = new System.Windows.Forms.Padding(2);
            btnCertificadoPropio.Name = "btnCertificadoPropio";
            btnCertificadoPropio.Size = new System.Drawing.Size(131, 24);
            btnCertificadoPropio.TabIndex = 16;
            btnCertificadoPropio.Text = "Certificado Propio...";
            btnCertificadoPropio.UseVisualStyleBackColor = false;
            btnCertificadoPropio.Visible = false;
            btnCertificadoPropio.Click += new System.EventHandler(btnCertificadoPropio_Click);
            // 
            // chkElectronicoAutInmediata
            // 
            chkElectronicoAutInmediata.AutoSize = true;
            chkElectronicoAutInmediata.Location = new System.Drawing.Point(8, 99);
            chkElectronicoAutInmediata.Name = "chkElectronicoAutInmediata";
            chkElectronicoAutInmediata.Size = new System.Drawing.Size(137, 39);
            chkElectronicoAutInmediata.TabIndex = 6;
            chkElectronicoAutInmediata.Text = "Autorizar Factura en Línea";
            chkElectronicoAutInmediata.UseVisualStyleBackColor = true;
            chkElectronicoAutInmediata.CheckedChanged += new System.EventHandler(chksElectronicos_CheckedChanged);
            // 
            // chkElectronicoPrueba
            // 
            chkElectronicoPrueba.AutoSize = true;
            chkElectronicoPrueba.Location = new System.Drawing.Point(8, 60);
            chkElectronicoPrueba.Name = "chkElectronicoPrueba";
            chkElectronicoPrueba.Size = new System.Drawing.Size(124, 24);
            chkElectronicoPrueba.TabIndex = 4;
            chkElectronicoPrueba.Text = "Modo Prueba";
            chkElectronicoPrueba.UseVisualStyleBackColor = false;
            chkElectronicoPrueba.CheckedChanged += new System.EventHandler(chksElectronicos_CheckedChanged);
            // 
            // groupBox8
            // 
            groupBox8.Controls.Add(cmbElectronicoModeloImpresion);
            groupBox8.Location = new System.Drawing.Point(1251, -678);
            groupBox8.Name = "groupBox8";
            groupBox8.Size = new System.Drawing.Size(178, 55);
            groupBox8.TabIndex = 15;
            groupBox8.TabStop = false;
            groupBox8.Text = "Modelo Impresora *";
            // 
            // cmbElectronicoModeloImpresion
            // 
            cmbElectronicoModeloImpresion.BackColor = System.Drawing.SystemColors.Window;
            cmbElectronicoModeloImpresion.CancelKeys = false;
            cmbElectronicoModeloImpresion.DisplayMember = null;
            cmbElectronicoModeloImpresion.FormattingEnabled = true;
            cmbElectronicoModeloImpresion.Location = new System.Drawing.Point(5, 18);
            cmbElectronicoModeloImpresion.Name = "cmbElectronicoModeloImpresion";
            cmbElectronicoModeloImpresion.Size = new System.Drawing.Size(168, 23);
            cmbElectronicoModeloImpresion.TabIndex = 0;
            cmbElectronicoModeloImpresion.ValueMember = null;
            cmbElectronicoModeloImpresion.SelectedValueChanged += new System.EventHandler(cmbElectronicoModeloImpresion_SelectedValueChanged);
            // 
            // chkElectronicoEmail
            // 
            chkElectronicoEmail.AutoSize = true;
            chkElectronicoEmail.Location = new System.Drawing.Point(4, 69);
            chkElectronicoEmail.Name = "chkElectronicoEmail";
            chkElectronicoEmail.Size = new System.Drawing.Size(179, 24);
            chkElectronicoEmail.TabIndex = 5;
            chkElectronicoEmail.Text = "Guardar (Directorio Factura)";
            chkElectronicoEmail.UseVisualStyleBackColor = true;
            chkElectronicoEmail.CheckedChanged += new System.EventHandler(chksElectronicos_CheckedChanged);
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(chkElectronicoImprimir);
            groupBox2.Controls.Add(cmbElectronicoImpresora);
            groupBox2.Location = new System.Drawing.Point(961, -678);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(178, 76);
            groupBox2.TabIndex = 16;
            groupBox2.TabStop = false;
            // 
            // chkElectronicoImprimir
            // 
            chkElectronicoImprimir.AutoSize = true;
            chkElectronicoImprimir.Location = new System.Drawing.Point(6, 17);
            chkElectronicoImprimir.Name = "chkElectronicoImprimir";
            chkElectronicoImprimir.Size = new System.Drawing.Size(163, 24);
            chkElectronicoImprimir.TabIndex = 0;
            chkElectronicoImprimir.Text = "Imprimir en Generación";
            chkElectronicoImprimir.UseVisualStyleBackColor = true;
            chkElectronicoImprimir.CheckedChanged += new System.EventHandler(chksElectronicos_CheckedChanged);
            // 
            // cmbElectronicoImpresora
            // 
            cmbElectronicoImpresora.BackColor = System.Drawing.SystemColors.Window;
            cmbElectronicoImpresora.CancelKeys = false;
            cmbElectronicoImpresora.DisplayMember = null;
            cmbElectronicoImpresora.FormattingEnabled = true;
            cmbElectronicoImpresora.Location = new System.Drawing.Point(4, 44);
            cmbElectronicoImpresora.Name = "cmbElectronicoImpresora";
            cmbElectronicoImpresora.Size = new System.Drawing.Size(170, 23);
            cmbElectronicoImpresora.TabIndex = 1;
            cmbElectronicoImpresora.ValueMember = null;
            cmbElectronicoImpresora.TextChanged += new System.EventHandler(cmbElectronicoImpresora_TextChanged);
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(txtElectronicoClave);
            groupBox4.Location = new System.Drawing.Point(330, -678);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(111, 49);
            groupBox4.TabIndex = 19;
            groupBox4.TabStop = false;
            groupBox4.Text = "Clave Respaldo *";
            // 
            // txtElectronicoClave
            // 
            txtElectronicoClave.Location = new System.Drawing.Point(6, 20);
            txtElectronicoClave.Name = "txtElectronicoClave";
            txtElectronicoClave.PasswordChar = '*';
            txtElectronicoClave.Size = new System.Drawing.Size(100, 23);
            txtElectronicoClave.TabIndex = 0;
            txtElectronicoClave.Leave += new System.EventHandler(txtElectronicoClave_Leave);
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(txtElectronicoPuntoVenta);
            groupBox3.Location = new System.Drawing.Point(-163, -679);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(156, 49);
            groupBox3.TabIndex = 18;
            groupBox3.TabStop = false;
            groupBox3.Text = "Punto de Venta *";
            // 
            // txtElectronicoPuntoVenta
            // 
            txtElectronicoPuntoVenta.IsNumeric = true;
            txtElectronicoPuntoVenta.Location = new System.Drawing.Point(5, 19);
            txtElectronicoPuntoVenta.Name = "txtElectronicoPuntoVenta";
            txtElectronicoPuntoVenta.Size = new System.Drawing.Size(143, 23);
            txtElectronicoPuntoVenta.TabIndex = 0;
            // 
            // tabFiscal
            // 
            tabFiscal.BackColor = System.Drawing.SystemColors.Control;
            tabFiscal.Controls.Add(chkForzarCierreZ);
            tabFiscal.Controls.Add(numCopiasExtras);
            tabFiscal.Controls.Add(gbxModelo);
            tabFiscal.Controls.Add(gbxPuntoFiscal_PuertoCOM);
            tabFiscal.Controls.Add(chkGrabarLog);
            tabFiscal.Controls.Add(chkFiscal_ImprimirDuplicado);
            tabFiscal.Controls.Add(gbxClaveRespaldo);
            tabFiscal.Controls.Add(gbxPuntoFiscal_PuertoWS);
            tabFiscal.Controls.Add(gbxPuntoFiscal_IP);
            tabFiscal.Controls.Add(groupBox5);
            tabFiscal.Location = new System.Drawing.Point(4, 22);
            tabFiscal.Name = "tabFiscal";
            tabFiscal.Padding = new System.Windows.Forms.Padding(3);
            tabFiscal.Size = new System.Drawing.Size(254, 44);
            tabFiscal.TabIndex = 0;
            tabFiscal.Text = "Fiscal";
            // 
            // chkForzarCierreZ
            // 
            chkForzarCierreZ.AutoSize = true;
            chkForzarCierreZ.Location = new System.Drawing.Point(456, -260);
            chkForzarCierreZ.Name = "chkForzarCierreZ";
            chkForzarCierreZ.Size = new System.Drawing.Size(115, 19);
            chkForzarCierreZ.TabIndex = 18;
            chkForzarCierreZ.Text = "Forzar Cierre Z";
            chkForzarCierreZ.UseVisualStyleBackColor = false;
            chkForzarCierreZ.CheckedChanged += new System.EventHandler(chkFiscales_CheckedChanged);
            // 
            // numCopiasExtras
            // 
            numCopiasExtras.CustomSymbolAtEnd = '⏎';
            numCopiasExtras.LastControlForm = false;
            numCopiasExtras.Location = new System.Drawing.Point(456, -236);
            numCopiasExtras.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            numCopiasExtras.Name = "numCopiasExtras";
            numCopiasExtras.Size = new System.Drawing.Size(48, 23);
            numCopiasExtras.TabIndex = 4;
            numCopiasExtras.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            numCopiasExtras.ValueChanged += new System.EventHandler(numCopiasExtras_ValueChanged);
            // 
            // gbxModelo
            // 
            gbxModelo.Controls.Add(cmbFiscal_Modelo);
            gbxModelo.Location = new System.Drawing.Point(0, 0);
            gbxModelo.Name = "gbxModelo";
            gbxModelo.Size = new System.Drawing.Size(195, 49);
            gbxModelo.TabIndex = 2;
            gbxModelo.TabStop = false;
            gbxModelo.Text = "Modelo Impresora";
            gbxModelo.Visible = false;
            // 
            // cmbFiscal_Modelo
            // 
            cmbFiscal_Modelo.CancelKeys = false;
            cmbFiscal_Modelo.DisplayMember = null;
            cmbFiscal_Modelo.FormattingEnabled = true;
            cmbFiscal_Modelo.Location = new System.Drawing.Point(4, 20);
            cmbFiscal_Modelo.Name = "cmbFiscal_Modelo";
            cmbFiscal_Modelo.Size = new System.Drawing.Size(182, 23);
            cmbFiscal_Modelo.TabIndex = 0;
            cmbFiscal_Modelo.ValueMember = null;
            cmbFiscal_Modelo.SelectedValueChanged += new System.EventHandler(cmbFiscal_Modelo_SelectedValueChanged);
            // 
            // gbxPuntoFiscal_PuertoCOM
            // 
            gbxPuntoFiscal_PuertoCOM.Controls.Add(cmbFiscal_PuertoCOM);
            gbxPuntoFiscal_PuertoCOM.Location = new System.Drawing.Point(-163, -312);
            gbxPuntoFiscal_PuertoCOM.Name = "gbxPuntoFiscal_PuertoCOM";
            gbxPuntoFiscal_PuertoCOM.Size = new System.Drawing.Size(199, 48);
            gbxPuntoFiscal_PuertoCOM.TabIndex = 4;
            gbxPuntoFiscal_PuertoCOM.TabStop = false;
            gbxPuntoFiscal_PuertoCOM.Text = "Puerto COM";
            gbxPuntoFiscal_PuertoCOM.Visible = false;
            // 
            // cmbFiscal_PuertoCOM
            // 
            cmbFiscal_PuertoCOM.CancelKeys = false;
            cmbFiscal_PuertoCOM.DisplayMember = null;
            cmbFiscal_PuertoCOM.FormattingEnabled = true;
            cmbFiscal_PuertoCOM.Location = new System.Drawing.Point(7, 19);
            cmbFiscal_PuertoCOM.Name = "cmbFiscal_PuertoCOM";
            cmbFiscal_PuertoCOM.Size = new System.Drawing.Size(183, 23);
            cmbFiscal_PuertoCOM.TabIndex = 0;
            cmbFiscal_PuertoCOM.ValueMember = null;
            cmbFiscal_PuertoCOM.SelectedValueChanged += new System.EventHandler(cmbFiscal_PuertoCOM_SelectedValueChanged);
            // 
            // chkGrabarLog
            // 
            chkGrabarLog.AutoSize = true;
            chkGrabarLog.Location = new System.Drawing.Point(200, -310);
            chkGrabarLog.Name = "chkGrabarLog";
            chkGrabarLog.Size = new System.Drawing.Size(105, 17);
            chkGrabarLog.TabIndex = 17;
            chkGrabarLog.Text = "Grabar LOG";
            chkGrabarLog.UseVisualStyleBackColor = false;
            chkGrabarLog.CheckedChanged += new System.EventHandler(chkFiscales_CheckedChanged);
            // 
            // chkFiscal_ImprimirDuplicado
            // 
            chkFiscal_ImprimirDuplicado.AutoSize = true;
            chkFiscal_ImprimirDuplicado.Location = new System.Drawing.Point(200, -333);
            chkFiscal_ImprimirDuplicado.Name = "chkFiscal_ImprimirDuplicado";
            chkFiscal_ImprimirDuplicado.Size = new System.Drawing.Size(110, 19);
            chkFiscal_ImprimirDuplicado.TabIndex = 16;
            chkFiscal_ImprimirDuplicado.Text = "Duplicado";
            chkFiscal_ImprimirDuplicado.UseVisualStyleBackColor = false;
            chkFiscal_ImprimirDuplicado.CheckedChanged += new System.EventHandler(chkFiscales_CheckedChanged);
            // 
            // gbxClaveRespaldo
            // 
            gbxClaveRespaldo.Controls.Add(txtClaveRespaldo);
            gbxClaveRespaldo.Location = new System.Drawing.Point(3, -248);
            gbxClaveRespaldo.Name = "gbxClaveRespaldo";
            gbxClaveRespaldo.Size = new System.Drawing.Size(156, 49);
            gbxClaveRespaldo.TabIndex = 14;
            gbxClaveRespaldo.TabStop = false;
            gbxClaveRespaldo.Text = "Clave Respaldo *";
            gbxClaveRespaldo.Visible = false;
            // 
            // txtClaveRespaldo
            // 
            txtClaveRespaldo.Location = new System.Drawing.Point(5, 19);
            txtClaveRespaldo.Name = "txtClaveRespaldo";
            txtClaveRespaldo.PasswordChar = '*';
            txtClaveRespaldo.Size = new System.Drawing.Size(141, 23);
            txtClaveRespaldo.TabIndex = 0;
            txtClaveRespaldo.Leave += new System.EventHandler(txtClaveRespaldo_Leave);
            // 
            // gbxPuntoFiscal_PuertoWS
            // 
            gbxPuntoFiscal_PuertoWS.Controls.Add(txtFiscal_PuertoWS);
            gbxPuntoFiscal_PuertoWS.Location = new System.Drawing.Point(-163, -382);
            gbxPuntoFiscal_PuertoWS.Name = "gbxPuntoFiscal_PuertoWS";
            gbxPuntoFiscal_PuertoWS.Size = new System.Drawing.Size(156, 48);
            gbxPuntoFiscal_PuertoWS.TabIndex = 10;
            gbxPuntoFiscal_PuertoWS.TabStop = false;
            gbxPuntoFiscal_PuertoWS.Text = "Puerto Servicio";
            gbxPuntoFiscal_PuertoWS.Visible = false;
            // 
            // txtFiscal_PuertoWS
            // 
            txtFiscal_PuertoWS.IsNumeric = true;
            txtFiscal_PuertoWS.Location = new System.Drawing.Point(5, 19);
            txtFiscal_PuertoWS.Name = "txtFiscal_PuertoWS";
            txtFiscal_PuertoWS.Size = new System.Drawing.Size(141, 23);
            txtFiscal_PuertoWS.TabIndex = 1;
            txtFiscal_PuertoWS.Leave += new System.EventHandler(txtFiscal_PuertoWS_Leave);
            // 
            // gbxPuntoFiscal_IP
            // 
            gbxPuntoFiscal_IP.Controls.Add(txtFiscal_IP);
            gbxPuntoFiscal_IP.Location = new System.Drawing.Point(-24, -181);
            gbxPuntoFiscal_IP.Name = "gbxPuntoFiscal_IP";
            gbxPuntoFiscal_IP.Size = new System.Drawing.Size(110, 48);
            gbxPuntoFiscal_IP.TabIndex = 15;
            gbxPuntoFiscal_IP.TabStop = false;
            gbxPuntoFiscal_IP.Text = "IP *";
            gbxPuntoFiscal_IP.Visible = false;
            // 
            // txtFiscal_IP
            // 
            txtFiscal_IP.Location = new System.Drawing.Point(5, 19);
            txtFiscal_IP.Name = "txtFiscal_IP";
            txtFiscal_IP.Size = new System.Drawing.Size(100, 23);
            txtFiscal_IP.TabIndex = 0;
            txtFiscal_IP.Leave += new System.EventHandler(txtFiscal_IP_Leave);
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(cmbImpresoraFiscal);
            groupBox5.Location = new System.Drawing.Point(151, -673);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(171, 49);
            groupBox5.TabIndex = 13;
            groupBox5.TabStop = false;
            groupBox5.Text = "Impresora";
            // 
            // cmbImpresoraFiscal
            // 
            cmbImpresoraFiscal.BackColor = System.Drawing.SystemColors.Window;
            cmbImpresoraFiscal.CancelKeys = false;
            cmbImpresoraFiscal.DisplayMember = null;
            cmbImpresoraFiscal.FormattingEnabled = true;
            cmbImpresoraFiscal.Location = new System.Drawing.Point(4, 20);
            cmbImpresoraFiscal.Name = "cmbImpresoraFiscal";
            cmbImpresoraFiscal.Size = new System.Drawing.Size(162, 23);
            cmbImpresoraFiscal.TabIndex = 11;
            cmbImpresoraFiscal.ValueMember = null;
            cmbImpresoraFiscal.SelectedValueChanged += new System.EventHandler(cmbImpresoraFiscal_SelectedValueChanged);
            // 
            // tabPreimpreso
            // 
            tabPreimpreso.BackColor = System.Drawing.SystemColors.Control;
            tabPreimpreso.Controls.Add(btnConfigurarPosiciones);
            tabPreimpreso.Controls.Add(groupBox6);
            tabPreimpreso.Location = new System.Drawing.Point(4, 22);
            tabPreimpreso.Name = "tabPreimpreso";
            tabPreimpreso.Size = new System.Drawing.Size(254, 44);
            tabPreimpreso.TabIndex = 2;
            tabPreimpreso.Text = "Preimpresos";
            // 
            // btnConfigurarPosiciones
            // 
            btnConfigurarPosiciones.Image = DeltaGestion.Properties.Resources.configurar16x16;
            btnConfigurarPosiciones.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnConfigurarPosiciones.Location = new System.Drawing.Point(10, 176);
            btnConfigurarPosiciones.Name = "btnConfigurarPosiciones";
            btnConfigurarPosiciones.Size = new System.Drawing.Size(210, 23);
            btnConfigurarPosiciones.TabIndex = 17;
            btnConfigurarPosiciones.Text = "Configurar Posiciones...";
            btnConfigurarPosiciones.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnConfigurarPosiciones.UseVisualStyleBackColor = false;
            // 
            // groupBox6
            // 
            groupBox6.Controls.Add(lstImpresoras);
            groupBox6.Location = new System.Drawing.Point(-335, 1961);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new System.Drawing.Size(514, 56);
            groupBox6.TabIndex = 12;
            groupBox6.TabStop = false;
            groupBox6.Text = "Impresoras";
            // 
            // lstImpresoras
            // 
            lstImpresoras.FormattingEnabled = true;
            lstImpresoras.Location = new System.Drawing.Point(6, 18);
            lstImpresoras.Name = "lstImpresoras";
            lstImpresoras.Size = new System.Drawing.Size(500, 34);
            lstImpresoras.TabIndex = 0;
            // 
            // groupBox7
            // 
            groupBox7.Controls.Add(btnLeerImpresos);
            groupBox7.Controls.Add(lblImpreso_Letra4);
            groupBox7.Controls.Add(txtImpreso_Letra4);
            groupBox7.Controls.Add(lblImpreso_Letra3);
            groupBox7.Controls.Add(txtImpreso_Letra3);
            groupBox7.Controls.Add(lblImpreso_Letra2);
            groupBox7.Controls.Add(txtImpreso_Letra2);
            groupBox7.Controls.Add(lblImpreso_Letra1);
            groupBox7.Controls.Add(txtImpreso_Letra1);
            groupBox7.Location = new System.Drawing.Point(0, 0);
            groupBox7.Name = "groupBox7";
            groupBox7.Size = new System.Drawing.Size(193, 158);
            groupBox7.TabIndex = 0;
            groupBox7.TabStop = false;
            groupBox7.Text = "Formulario";
            // 
            // btnLeerImpresos
            // 
            btnLeerImpresos.Location = new System.Drawing.Point(10, 130);
            btnLeerImpresos.Name = "btnLeerImpresos";
            btnLeerImpresos.Size = new System.Drawing.Size(136, 23);
            btnLeerImpresos.TabIndex = 3;
            btnLeerImpresos.Text = "Leer Impresos";
            btnLeerImpresos.UseVisualStyleBackColor = false;
            btnLeerImpresos.Click += new System.EventHandler(btnLeerImpresos_Click);
            // 
            // lblImpreso_Letra4
            // 
            lblImpreso_Letra4.Location = new System.Drawing.Point(10, 88);
            lblImpreso_Letra4.Name = "lblImpreso_Letra4";
            lblImpreso_Letra4.Size = new System.Drawing.Size(114, 20);
            lblImpreso_Letra4.TabIndex = 2;
            lblImpreso_Letra4.Text = "labelEx1";
            lblImpreso_Letra4.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txtImpreso_Letra4
            // 
            txtImpreso_Letra4.IsNumeric = true;
            txtImpreso_Letra4.Location = new System.Drawing.Point(130, 88);
            txtImpreso_Letra4.Name = "txtImpreso_Letra4";
            txtImpreso_Letra4.Size = new System.Drawing.Size(27, 23);
            txtImpreso_Letra4.TabIndex = 3;
            txtImpreso_Letra4.KeyUp += new System.Windows.Forms.KeyEventHandler(txtImpreso4_KeyUp);
            // 
            // lblImpreso_Letra3
            // 
            lblImpreso_Letra3.Location = new System.Drawing.Point(10, 64);
            lblImpreso_Letra3.Name = "lblImpreso_Letra3";
            lblImpreso_Letra3.Size = new System.Drawing.Size(114, 20);
            lblImpreso_Letra3.TabIndex = 4;
            lblImpreso_Letra3.Text = "labelEx1";
            lblImpreso_Letra3.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txtImpreso_Letra3
            // 
            txtImpreso_Letra3.IsNumeric = true;
            txtImpreso_Letra3.Location = new System.Drawing.Point(130, 64);
            txtImpreso_Letra3.Name = "txtImpreso_Letra3";
            txtImpreso_Letra3.Size = new System.Drawing.Size(27, 23);
            txtImpreso_Letra3.TabIndex = 5;
            txtImpreso_Letra3.KeyUp += new System.Windows.Forms.KeyEventHandler(txtImpreso3_KeyUp);
            // 
            // lblImpreso_Letra2
            // 
            lblImpreso_Letra2.Location = new System.Drawing.Point(10, 40);
            lblImpreso_Letra2.Name = "lblImpreso_Letra2";
            lblImpreso_Letra2.Size = new System.Drawing.Size(114, 20);
            lblImpreso_Letra2.TabIndex = 6;
            lblImpreso_Letra2.Text = "labelEx1";
            lblImpreso_Letra2.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txtImpreso_Letra2
            // 
            txtImpreso_Letra2.IsNumeric = true;
            txtImpreso_Letra2.Location = new System.Drawing.Point(130, 40);
            txtImpreso_Letra2.Name = "txtImpreso_Letra2";
            txtImpreso_Letra2.Size = new System.Drawing.Size(27, 23);
            txtImpreso_Letra2.TabIndex = 7;
            txtImpreso_Letra2.KeyUp += new System.Windows.Forms.KeyEventHandler(txtImpreso2_KeyUp);
            // 
            // lblImpreso_Letra1
            // 
            lblImpreso_Letra1.Location = new System.Drawing.Point(10, 16);
            lblImpreso_Letra1.Name = "lblImpreso_Letra1";
            lblImpreso_Letra1.Size = new System.Drawing.Size(114, 20);
            lblImpreso_Letra1.TabIndex = 8;
            lblImpreso_Letra1.Text = "labelEx1";
            lblImpreso_Letra1.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txtImpreso_Letra1
            // 
            txtImpreso_Letra1.IsNumeric = true;
            txtImpreso_Letra1.Location = new System.Drawing.Point(130, 17);
            txtImpreso_Letra1.Name = "txtImpreso_Letra1";
            txtImpreso_Letra1.Size = new System.Drawing.Size(27, 23);
            txtImpreso_Letra1.TabIndex = 9;
            txtImpreso_Letra1.KeyUp += new System.Windows.Forms.KeyEventHandler(txtImpreso1_KeyUp);
            // 
            // cmbImpresos
            // 
            cmbImpresos.BackColor = System.Drawing.SystemColors.Window;
            cmbImpresos.CancelKeys = false;
            cmbImpresos.DisplayMember = null;
            cmbImpresos.FormattingEnabled = true;
            cmbImpresos.Location = new System.Drawing.Point(10, 110);
            cmbImpresos.Name = "cmbImpresos";
            cmbImpresos.Size = new System.Drawing.Size(167, 23);
            cmbImpresos.TabIndex = 1;
            cmbImpresos.ValueMember = null;
            cmbImpresos.SelectedValueChanged += new System.EventHandler(cmbImpresos_SelectedValueChanged);
            // 
            // btnAceptar
            // 
            btnAceptar.Image = DeltaGestion.Properties.Resources.check_ok32x32;
            btnAceptar.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnAceptar.Location = new System.Drawing.Point(15, 96);
            btnAceptar.Name = "btnAceptar";
            btnAceptar.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            btnAceptar.Size = new System.Drawing.Size(250, 38);
            btnAceptar.TabIndex = 15;
            btnAceptar.Text = "Aceptar";
            btnAceptar.UseVisualStyleBackColor = false;
            btnAceptar.Click += new System.EventHandler(btnAceptar_Click);
            // 
            // btnConfigurar
            // 
            btnConfigurar.Image = DeltaGestion.Properties.Resources.configurar32x32;
            btnConfigurar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnConfigurar.Location = new System.Drawing.Point(280, 8);
            btnConfigurar.Name = "btnConfigurar";
            btnConfigurar.Size = new System.Drawing.Size(45, 44);
            btnConfigurar.TabIndex = 16;
            btnConfigurar.TextAlign = System.Drawing.ContentAlignment.TopRight;
            btnConfigurar.UseVisualStyleBackColor = false;
            btnConfigurar.Click += new System.EventHandler(btnConfigurar_Click);
            // 
            // frmConfigurarPuntoVenta
            // 
            AcceptButton = btnAceptar;
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(334, 81);
            Controls.Add(btnConfigurar);
            Controls.Add(cmbImpresos);
            Controls.Add(tabPuntosVenta);
            Controls.Add(groupBox7);
            Controls.Add(btnAceptar);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmConfigurarPuntoVenta";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Configurar Punto de Venta";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmConfigurarPuntoVenta_FormClosing);
            Shown += new System.EventHandler(frmConfigurarPuntoVenta_Shown);
            tabPuntosVenta.ResumeLayout(false);
            tabElectronico.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox8.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            tabFiscal.ResumeLayout(false);
            tabFiscal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numCopiasExtras).EndInit();
            gbxModelo.ResumeLayout(false);
            gbxPuntoFiscal_PuertoCOM.ResumeLayout(false);
            gbxClaveRespaldo.ResumeLayout(false);
            gbxClaveRespaldo.PerformLayout();
            gbxPuntoFiscal_PuertoWS.ResumeLayout(false);
            gbxPuntoFiscal_PuertoWS.PerformLayout();
            gbxPuntoFiscal_IP.ResumeLayout(false);
            gbxPuntoFiscal_IP.PerformLayout();
            groupBox5.ResumeLayout(false);
            tabPreimpreso.ResumeLayout(false);
            groupBox6.ResumeLayout(false);
            groupBox7.ResumeLayout(false);
            groupBox7.PerformLayout();
            ResumeLayout(false);
        }
        #endregion designer
    }
}
