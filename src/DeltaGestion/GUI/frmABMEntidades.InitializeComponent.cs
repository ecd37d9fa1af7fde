/*
 * Builds the entity form's toolbar and seven tabs, tagging editable fields with TAG_ABM and wiring
 * events to handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmABMEntidades : FormEx
    {
        /// <summary>
        /// Tag of the data fields that EstadoABM unlocks while a record is being added or edited.
        /// </summary>
        private const string TAG_ABM = "ABM";

        /// <summary>
        /// Layout stays suspended until every control is placed and added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnPrimero = new Button(); this.btnAnterior = new Button(); this.btnSiguiente = new Button(); this.btnUltimo = new Button();
            this.btnNuevo = new Button(); this.btnModificar = new Button(); this.btnBuscar = new Button(); this.btnEliminar = new Button();
            this.btnCancelar = new Button(); this.btnEmails = new Button(); this.btnColumnsWidth = new Button();
            this.tabsABM = new TabControl(); this.tabGeneral = new TabPage(); this.tabCuentaCorriente = new TabPage(); this.tabDeuda = new TabPage();
            this.tabPresupuestos = new TabPage(); this.tabServicios = new TabPage(); this.tabObservaciones = new TabPage(); this.tabUIF = new TabPage();
            this.groupBox2 = new GroupBox(); this.txtCodCliente = new TextBoxEx();
            this.groupBox5 = new GroupBox(); this.txtCUIT = new TextBoxEx();
            this.groupBox8 = new GroupBox(); this.cmbInscripcion = new ComboBoxEx();
            this.groupBox3 = new GroupBox(); this.txtRSocial = new TextBoxEx();
            this.gbxFantasia = new GroupBox(); this.txtNombreFantasia = new TextBoxEx();
            this.groupBox7 = new GroupBox(); this.txtDomicilio = new TextBoxEx();
            this.groupBox9 = new GroupBox(); this.txtCodPost = new TextBoxEx();
            this.gbxLocalidad = new GroupBox(); this.txtLocalidad = new TextBoxEx();
            this.groupBox11 = new GroupBox(); this.txtZona = new TextBoxEx();
            this.groupBox15 = new GroupBox(); this.txtCodProv = new TextBoxEx(); this.cmbProvincia = new ComboBoxEx();
            this.groupBox1 = new GroupBox(); this.txtCodPais = new TextBoxEx(); this.cmbPais = new ComboBoxEx();
            this.groupBox18 = new GroupBox(); this.txtEmail = new TextBoxEx();
            this.gbxRepresentante = new GroupBox(); this.txtCodRep = new TextBoxEx(); this.cmbRepresentante = new ComboBoxEx();
            this.gbxCDC = new GroupBox(); this.dtpFechaIngreso = new DateTimePicker();
            this.gbxActivo = new GroupBox(); this.rdbActivoSI = new RadioButton(); this.rdbActivoNO = new RadioButton();
            this.gbxCondVenta = new GroupBox(); this.cmbCondicionVenta = new ComboBoxEx();
            this.gbxListaPrecio = new GroupBox(); this.cmbListaPrecio = new ComboBoxEx();
            this.gbxDescuento = new GroupBox(); this.numDescuento = new NumericUpDownEx();
            this.gbxFactorCambio = new GroupBox(); this.txtFactorCambio = new TextBoxEx();
            this.groupBox10 = new GroupBox(); this.dgvTelefonos = new DataGridViewExt();
            this.btnAgregarTel = new Button(); this.btnModificarTel = new Button(); this.btnBorrarTel = new Button();
            this.chkExcluirListadoDeudaPendiente = new CheckBoxEx(); this.chkExclusionPercepIVA = new CheckBoxEx();
            this.dtpExclusionPercepIVA_Hasta = new DateTimePicker(); this.chkFacturacionAutomaticaServiciosRecurrentes = new CheckBoxEx();
            this.gbxSaldoActual = new GroupBox(); this.txtSaldoActual = new TextBoxEx();
            this.dgvCuentaCorriente = new DataGridViewExt(); this.lblEntidadSinMovimientos = new Label();
            this.btnCambiarVistaCC = new Button(); this.lblTipoOperacionCC = new Label();
            this.btnAjusteCuenta = new Button(); this.btnImputacion = new Button(); this.btnExportar = new Button(); this.btnDesimputarCuenta = new Button();
            this.ce_ImputarDocPorFechaVto = new CheckBox();
            this.groupBox22 = new GroupBox(); this.label3 = new Label(); this.txtDeudaOriginal = new TextBoxEx();
            this.groupBox21 = new GroupBox(); this.label4 = new Label(); this.txtDeudaActual = new TextBoxEx();
            this.dgvDeudaPendiente = new DataGridViewExt(); this.lblEntidadSinDeuda = new Label();
            this.btnCambiarVistaDP = new Button(); this.lblTipoOperacionDP = new Label();
            this.groupBox14 = new GroupBox(); this.groupBox19 = new GroupBox(); this.dtpPresupuestosDesde = new DateTimePicker();
            this.groupBox20 = new GroupBox(); this.dtpPresupuestosHasta = new DateTimePicker(); this.btnAplicarFiltrosPresupuesto = new Button();
            this.groupBox13 = new GroupBox(); this.dgvPresupuestos = new DataGridViewExt(); this.lblEntidadSinPresupuestos = new Label();
            this.label2 = new Label(); this.txtTotalPresupuestos = new TextBoxEx();
            this.btnFacturarPresupuesto = new Button(); this.btnCancelarPresupuesto = new Button();
            this.groupBox4 = new GroupBox(); this.dgvServicios = new DataGridViewExt(); this.lblEntidadSinServicios = new Label(); this.btnNuevoServicio = new Button();
            this.gbxObservaciones = new GroupBox(); this.txtObservaciones = new TextBox();
            this.gbxUIFIngresosDeclarados = new GroupBox(); this.label1 = new Label(); this.txtUIFIngresosDeclarados = new TextBoxEx();
            this.gbxUIFDatos = new GroupBox(); this.txtUIFDatos = new TextBox(); this.chkUIFDatosRecolectados = new CheckBoxEx();
            this.SuspendLayout();

            // Botonera
            this.btnPrimero.Name = "btnPrimero"; this.btnPrimero.SetBounds(8, 8, 40, 32); this.btnPrimero.Text = "|<";
            this.btnAnterior.Name = "btnAnterior"; this.btnAnterior.SetBounds(50, 8, 40, 32); this.btnAnterior.Text = "<";
            this.btnSiguiente.Name = "btnSiguiente"; this.btnSiguiente.SetBounds(92, 8, 40, 32); this.btnSiguiente.Text = ">";
            this.btnUltimo.Name = "btnUltimo"; this.btnUltimo.SetBounds(134, 8, 40, 32); this.btnUltimo.Text = ">|";
            this.btnNuevo.Name = "btnNuevo"; this.btnNuevo.SetBounds(190, 8, 90, 32); this.btnNuevo.Text = "Nuevo";
            this.btnModificar.Name = "btnModificar"; this.btnModificar.SetBounds(282, 8, 90, 32); this.btnModificar.Text = "Modificar";
            this.btnBuscar.Name = "btnBuscar"; this.btnBuscar.SetBounds(374, 8, 90, 32); this.btnBuscar.Text = "Buscar";
            this.btnEliminar.Name = "btnEliminar"; this.btnEliminar.SetBounds(466, 8, 90, 32); this.btnEliminar.Text = "Eliminar";
            this.btnCancelar.Name = "btnCancelar"; this.btnCancelar.SetBounds(558, 8, 90, 32); this.btnCancelar.Text = "Salir";
            this.btnEmails.Name = "btnEmails"; this.btnEmails.SetBounds(664, 8, 90, 32); this.btnEmails.Text = "E-mails";
            this.btnColumnsWidth.Name = "btnColumnsWidth"; this.btnColumnsWidth.SetBounds(756, 8, 40, 32); this.btnColumnsWidth.Text = "<>"; this.btnColumnsWidth.Visible = false;
            this.btnPrimero.Click += new EventHandler(this.btnPrimero_Click);
            this.btnAnterior.Click += new EventHandler(this.btnAnterior_Click);
            this.btnSiguiente.Click += new EventHandler(this.btnSiguiente_Click);
            this.btnUltimo.Click += new EventHandler(this.btnUltimo_Click);
            this.btnNuevo.Click += new EventHandler(this.btnNuevo_Click);
            this.btnModificar.Click += new EventHandler(this.btnModificar_Click);
            this.btnBuscar.Click += new EventHandler(this.btnBuscar_Click);
            this.btnEliminar.Click += new EventHandler(this.btnEliminar_Click);
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            this.btnEmails.Click += new EventHandler(this.btnEmails_Click);
            this.btnColumnsWidth.Click += new EventHandler(this.btnColumnsWidth_Click);

            // Solapa General
            this.groupBox2.Name = "groupBox2"; this.groupBox2.SetBounds(6, 6, 130, 50); this.groupBox2.Text = "Código";
            this.txtCodCliente.Name = "txtCodCliente"; this.txtCodCliente.SetBounds(6, 20, 118, 23); this.txtCodCliente.Tag = TAG_ABM;
            this.groupBox2.Controls.Add(this.txtCodCliente);
            this.groupBox5.Name = "groupBox5"; this.groupBox5.SetBounds(140, 6, 150, 50); this.groupBox5.Text = "CUIT";
            this.txtCUIT.Name = "txtCUIT"; this.txtCUIT.SetBounds(6, 20, 138, 23); this.txtCUIT.Tag = TAG_ABM;
            this.groupBox5.Controls.Add(this.txtCUIT);
            this.groupBox8.Name = "groupBox8"; this.groupBox8.SetBounds(294, 6, 240, 50); this.groupBox8.Text = "Inscripción";
            this.cmbInscripcion.Name = "cmbInscripcion"; this.cmbInscripcion.SetBounds(6, 20, 228, 23); this.cmbInscripcion.Tag = TAG_ABM;
            this.groupBox8.Controls.Add(this.cmbInscripcion);
            this.gbxActivo.Name = "gbxActivo"; this.gbxActivo.SetBounds(538, 6, 150, 50); this.gbxActivo.Text = "Activo";
            this.rdbActivoSI.Name = "rdbActivoSI"; this.rdbActivoSI.SetBounds(10, 20, 50, 22); this.rdbActivoSI.Text = "Sí"; this.rdbActivoSI.Tag = TAG_ABM;
            this.rdbActivoNO.Name = "rdbActivoNO"; this.rdbActivoNO.SetBounds(70, 20, 50, 22); this.rdbActivoNO.Text = "No"; this.rdbActivoNO.Tag = TAG_ABM;
            this.gbxActivo.Controls.AddRange(new Control[] { this.rdbActivoSI, this.rdbActivoNO });
            this.gbxCDC.Name = "gbxCDC"; this.gbxCDC.SetBounds(692, 6, 150, 50); this.gbxCDC.Text = "Fecha de ingreso";
            this.dtpFechaIngreso.Name = "dtpFechaIngreso"; this.dtpFechaIngreso.SetBounds(6, 20, 138, 23); this.dtpFechaIngreso.Tag = TAG_ABM;
            this.dtpFechaIngreso.Format = DateTimePickerFormat.Custom; this.dtpFechaIngreso.CustomFormat = "dd/MM/yyyy";
            this.dtpFechaIngreso.ValueChanged += new EventHandler(this.dtpFechaIngreso_ValueChanged);
            this.dtpFechaIngreso.KeyPress += new KeyPressEventHandler(this.dtpFechaIngreso_KeyPress);
            this.gbxCDC.Controls.Add(this.dtpFechaIngreso);
            this.groupBox3.Name = "groupBox3"; this.groupBox3.SetBounds(6, 58, 416, 50); this.groupBox3.Text = "Razón social";
            this.txtRSocial.Name = "txtRSocial"; this.txtRSocial.SetBounds(6, 20, 404, 23); this.txtRSocial.Tag = TAG_ABM;
            this.groupBox3.Controls.Add(this.txtRSocial);
            this.gbxFantasia.Name = "gbxFantasia"; this.gbxFantasia.SetBounds(426, 58, 416, 50); this.gbxFantasia.Text = "Nombre de fantasía";
            this.txtNombreFantasia.Name = "txtNombreFantasia"; this.txtNombreFantasia.SetBounds(6, 20, 404, 23); this.txtNombreFantasia.Tag = TAG_ABM;
            this.gbxFantasia.Controls.Add(this.txtNombreFantasia);
            this.groupBox7.Name = "groupBox7"; this.groupBox7.SetBounds(6, 110, 416, 50); this.groupBox7.Text = "Domicilio";
            this.txtDomicilio.Name = "txtDomicilio"; this.txtDomicilio.SetBounds(6, 20, 404, 23); this.txtDomicilio.Tag = TAG_ABM;
            this.groupBox7.Controls.Add(this.txtDomicilio);
            this.groupBox9.Name = "groupBox9"; this.groupBox9.SetBounds(426, 110, 100, 50); this.groupBox9.Text = "Cód. postal";
            this.txtCodPost.Name = "txtCodPost"; this.txtCodPost.SetBounds(6, 20, 88, 23); this.txtCodPost.Tag = TAG_ABM;
            this.groupBox9.Controls.Add(this.txtCodPost);
            this.gbxLocalidad.Name = "gbxLocalidad"; this.gbxLocalidad.SetBounds(530, 110, 200, 50); this.gbxLocalidad.Text = "Localidad";
            this.txtLocalidad.Name = "txtLocalidad"; this.txtLocalidad.SetBounds(6, 20, 188, 23); this.txtLocalidad.Tag = TAG_ABM;
            this.gbxLocalidad.Controls.Add(this.txtLocalidad);
            this.groupBox11.Name = "groupBox11"; this.groupBox11.SetBounds(734, 110, 108, 50); this.groupBox11.Text = "Zona";
            this.txtZona.Name = "txtZona"; this.txtZona.SetBounds(6, 20, 96, 23); this.txtZona.Tag = TAG_ABM;
            this.groupBox11.Controls.Add(this.txtZona);
            this.groupBox1.Name = "groupBox1"; this.groupBox1.SetBounds(6, 162, 276, 50); this.groupBox1.Text = "País";
            this.txtCodPais.Name = "txtCodPais"; this.txtCodPais.SetBounds(6, 20, 50, 23); this.txtCodPais.Tag = TAG_ABM;
            this.txtCodPais.KeyPress += new KeyPressEventHandler(this.txtCodPais_KeyPress);
            this.cmbPais.Name = "cmbPais"; this.cmbPais.SetBounds(60, 20, 210, 23); this.cmbPais.Tag = TAG_ABM;
            this.cmbPais.KeyPress += new KeyPressEventHandler(this.cmbPais_KeyPress);
            this.cmbPais.SelectedValueChanged += new EventHandler(this.cmbPais_SelectedValueChanged);
            this.groupBox1.Controls.AddRange(new Control[] { this.txtCodPais, this.cmbPais });
            this.groupBox15.Name = "groupBox15"; this.groupBox15.SetBounds(286, 162, 276, 50); this.groupBox15.Text = "Provincia";
            this.txtCodProv.Name = "txtCodProv"; this.txtCodProv.SetBounds(6, 20, 50, 23); this.txtCodProv.Tag = TAG_ABM;
            this.txtCodProv.KeyPress += new KeyPressEventHandler(this.txtCodProv_KeyPress);
            this.txtCodProv.Leave += new EventHandler(this.txtCodProv_Leave);
            this.cmbProvincia.Name = "cmbProvincia"; this.cmbProvincia.SetBounds(60, 20, 210, 23); this.cmbProvincia.Tag = TAG_ABM;
            this.cmbProvincia.KeyPress += new KeyPressEventHandler(this.cmbProvincia_KeyPress);
            this.cmbProvincia.SelectedValueChanged += new EventHandler(this.cmbProvincia_SelectedValueChanged);
            this.groupBox15.Controls.AddRange(new Control[] { this.txtCodProv, this.cmbProvincia });
            this.groupBox18.Name = "groupBox18"; this.groupBox18.SetBounds(566, 162, 276, 50); this.groupBox18.Text = "E-mail";
            this.txtEmail.Name = "txtEmail"; this.txtEmail.SetBounds(6, 20, 264, 23); this.txtEmail.Tag = TAG_ABM;
            this.groupBox18.Controls.Add(this.txtEmail);
            this.gbxRepresentante.Name = "gbxRepresentante"; this.gbxRepresentante.SetBounds(6, 214, 276, 50); this.gbxRepresentante.Text = "Representante";
            this.txtCodRep.Name = "txtCodRep"; this.txtCodRep.SetBounds(6, 20, 50, 23); this.txtCodRep.Tag = TAG_ABM;
            this.txtCodRep.Leave += new EventHandler(this.txtCodRep_Leave);
            this.cmbRepresentante.Name = "cmbRepresentante"; this.cmbRepresentante.SetBounds(60, 20, 210, 23); this.cmbRepresentante.Tag = TAG_ABM;
            this.cmbRepresentante.KeyPress += new KeyPressEventHandler(this.cmbRepresentante_KeyPress);
            this.cmbRepresentante.SelectedValueChanged += new EventHandler(this.cmbRepresentante_SelectedValueChanged);
            this.gbxRepresentante.Controls.AddRange(new Control[] { this.txtCodRep, this.cmbRepresentante });
            this.gbxCondVenta.Name = "gbxCondVenta"; this.gbxCondVenta.SetBounds(286, 214, 200, 50); this.gbxCondVenta.Text = "Condición de venta";
            this.cmbCondicionVenta.Name = "cmbCondicionVenta"; this.cmbCondicionVenta.SetBounds(6, 20, 188, 23); this.cmbCondicionVenta.Tag = TAG_ABM;
            this.gbxCondVenta.Controls.Add(this.cmbCondicionVenta);
            this.gbxListaPrecio.Name = "gbxListaPrecio"; this.gbxListaPrecio.SetBounds(490, 214, 200, 50); this.gbxListaPrecio.Text = "Lista de precios";
            this.cmbListaPrecio.Name = "cmbListaPrecio"; this.cmbListaPrecio.SetBounds(6, 20, 188, 23); this.cmbListaPrecio.Tag = TAG_ABM;
            this.gbxListaPrecio.Controls.Add(this.cmbListaPrecio);
            this.gbxDescuento.Name = "gbxDescuento"; this.gbxDescuento.SetBounds(694, 214, 72, 50); this.gbxDescuento.Text = "Desc. %";
            this.numDescuento.Name = "numDescuento"; this.numDescuento.SetBounds(6, 20, 60, 23); this.numDescuento.Tag = TAG_ABM;
            this.numDescuento.DecimalPlaces = 2; this.numDescuento.Maximum = 100;
            this.gbxDescuento.Controls.Add(this.numDescuento);
            this.gbxFactorCambio.Name = "gbxFactorCambio"; this.gbxFactorCambio.SetBounds(770, 214, 72, 50); this.gbxFactorCambio.Text = "Factor";
            this.txtFactorCambio.Name = "txtFactorCambio"; this.txtFactorCambio.SetBounds(6, 20, 60, 23); this.txtFactorCambio.Tag = TAG_ABM;
            this.gbxFactorCambio.Controls.Add(this.txtFactorCambio);
            this.groupBox10.Name = "groupBox10"; this.groupBox10.SetBounds(6, 266, 536, 190); this.groupBox10.Text = "Teléfonos";
            this.dgvTelefonos.Name = "dgvTelefonos"; this.dgvTelefonos.SetBounds(6, 20, 430, 162);
            this.dgvTelefonos.AllowUserToAddRows = false; this.dgvTelefonos.ReadOnly = true; this.dgvTelefonos.RowHeadersVisible = false;
            this.dgvTelefonos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvTelefonos.MouseClick += new MouseEventHandler(this.dgvTelefonos_MouseClick);
            this.dgvTelefonos.Paint += new PaintEventHandler(this.dgvTelefonos_Paint);
            this.btnAgregarTel.Name = "btnAgregarTel"; this.btnAgregarTel.SetBounds(442, 20, 88, 30); this.btnAgregarTel.Text = "Agregar"; this.btnAgregarTel.Tag = TAG_ABM;
            this.btnModificarTel.Name = "btnModificarTel"; this.btnModificarTel.SetBounds(442, 54, 88, 30); this.btnModificarTel.Text = "Modificar"; this.btnModificarTel.Tag = TAG_ABM;
            this.btnBorrarTel.Name = "btnBorrarTel"; this.btnBorrarTel.SetBounds(442, 88, 88, 30); this.btnBorrarTel.Text = "Borrar"; this.btnBorrarTel.Tag = TAG_ABM;
            this.btnAgregarTel.Click += new EventHandler(this.btnAgregarTel_Click);
            this.btnModificarTel.Click += new EventHandler(this.btnModificarTel_Click);
            this.btnBorrarTel.Click += new EventHandler(this.btnBorrarTel_Click);
            this.groupBox10.Controls.AddRange(new Control[] { this.dgvTelefonos, this.btnAgregarTel, this.btnModificarTel, this.btnBorrarTel });
            this.chkExcluirListadoDeudaPendiente.Name = "chkExcluirListadoDeudaPendiente"; this.chkExcluirListadoDeudaPendiente.SetBounds(552, 274, 290, 22);
            this.chkExcluirListadoDeudaPendiente.Text = "Excluir del listado de deuda pendiente"; this.chkExcluirListadoDeudaPendiente.Tag = TAG_ABM;
            this.chkFacturacionAutomaticaServiciosRecurrentes.Name = "chkFacturacionAutomaticaServiciosRecurrentes"; this.chkFacturacionAutomaticaServiciosRecurrentes.SetBounds(552, 300, 290, 22);
            this.chkFacturacionAutomaticaServiciosRecurrentes.Text = "Facturar servicios recurrentes automáticamente"; this.chkFacturacionAutomaticaServiciosRecurrentes.Tag = TAG_ABM;
            this.chkExclusionPercepIVA.Name = "chkExclusionPercepIVA"; this.chkExclusionPercepIVA.SetBounds(552, 326, 290, 22);
            this.chkExclusionPercepIVA.Text = "Excluido de percepción de IVA hasta"; this.chkExclusionPercepIVA.Tag = TAG_ABM;
            this.dtpExclusionPercepIVA_Hasta.Name = "dtpExclusionPercepIVA_Hasta"; this.dtpExclusionPercepIVA_Hasta.SetBounds(570, 350, 140, 23);
            this.dtpExclusionPercepIVA_Hasta.Format = DateTimePickerFormat.Short; this.dtpExclusionPercepIVA_Hasta.Tag = TAG_ABM;
            this.tabGeneral.Name = "tabGeneral"; this.tabGeneral.Text = "General";
            this.tabGeneral.Controls.AddRange(new Control[] { this.groupBox2, this.groupBox5, this.groupBox8, this.gbxActivo, this.gbxCDC, this.groupBox3,
                this.gbxFantasia, this.groupBox7, this.groupBox9, this.gbxLocalidad, this.groupBox11, this.groupBox1, this.groupBox15, this.groupBox18,
                this.gbxRepresentante, this.gbxCondVenta, this.gbxListaPrecio, this.gbxDescuento, this.gbxFactorCambio, this.groupBox10,
                this.chkExcluirListadoDeudaPendiente, this.chkFacturacionAutomaticaServiciosRecurrentes, this.chkExclusionPercepIVA, this.dtpExclusionPercepIVA_Hasta });

            // Solapa Cuenta corriente
            this.gbxSaldoActual.Name = "gbxSaldoActual"; this.gbxSaldoActual.SetBounds(6, 6, 420, 50); this.gbxSaldoActual.Text = "Saldo actual";
            this.txtSaldoActual.Name = "txtSaldoActual"; this.txtSaldoActual.SetBounds(6, 20, 408, 23); this.txtSaldoActual.ReadOnly = true; this.txtSaldoActual.TabStop = false;
            this.gbxSaldoActual.Controls.Add(this.txtSaldoActual);
            this.btnCambiarVistaCC.Name = "btnCambiarVistaCC"; this.btnCambiarVistaCC.SetBounds(432, 18, 110, 30); this.btnCambiarVistaCC.Text = "Cambiar vista"; this.btnCambiarVistaCC.Visible = false;
            this.btnCambiarVistaCC.Click += new EventHandler(this.btnCambiarVistaCC_Click);
            this.lblTipoOperacionCC.Name = "lblTipoOperacionCC"; this.lblTipoOperacionCC.SetBounds(548, 24, 294, 20); this.lblTipoOperacionCC.Visible = false;
            this.ce_ImputarDocPorFechaVto.Name = "ce_ImputarDocPorFechaVto"; this.ce_ImputarDocPorFechaVto.SetBounds(6, 60, 260, 22); this.ce_ImputarDocPorFechaVto.Text = "Imputar por fecha de vencimiento";
            this.dgvCuentaCorriente.Name = "dgvCuentaCorriente"; this.dgvCuentaCorriente.SetBounds(6, 114, 836, 300);
            this.dgvCuentaCorriente.AllowUserToAddRows = false; this.dgvCuentaCorriente.ReadOnly = true; this.dgvCuentaCorriente.RowHeadersVisible = false;
            this.dgvCuentaCorriente.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvCuentaCorriente.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvCuentaCorriente_CellDoubleClick);
            this.dgvCuentaCorriente.KeyUp += new KeyEventHandler(this.dgvCuentaCorriente_KeyUp);
            this.dgvCuentaCorriente.MouseClick += new MouseEventHandler(this.dgvCuentaCorriente_MouseClick);
            this.dgvCuentaCorriente.Paint += new PaintEventHandler(this.dgvCuentaCorriente_Paint);
            this.lblEntidadSinMovimientos.Name = "lblEntidadSinMovimientos"; this.lblEntidadSinMovimientos.SetBounds(250, 240, 350, 24);
            this.lblEntidadSinMovimientos.Text = "La entidad no posee movimientos"; this.lblEntidadSinMovimientos.TextAlign = ContentAlignment.MiddleCenter;
            this.btnAjusteCuenta.Name = "btnAjusteCuenta"; this.btnAjusteCuenta.SetBounds(6, 420, 150, 32); this.btnAjusteCuenta.Text = "Ajuste de cuenta";
            this.btnImputacion.Name = "btnImputacion"; this.btnImputacion.SetBounds(160, 420, 150, 32); this.btnImputacion.Text = "Imputaciones";
            this.btnDesimputarCuenta.Name = "btnDesimputarCuenta"; this.btnDesimputarCuenta.SetBounds(314, 420, 150, 32); this.btnDesimputarCuenta.Text = "Desimputar cuenta";
            this.btnExportar.Name = "btnExportar"; this.btnExportar.SetBounds(692, 420, 150, 32); this.btnExportar.Text = "Exportar";
            this.btnAjusteCuenta.Click += new EventHandler(this.btnAjusteCuenta_Click);
            this.btnImputacion.Click += new EventHandler(this.btnImputacion_Click);
            this.btnDesimputarCuenta.Click += new EventHandler(this.btnDesimputarCuenta_Click);
            this.btnExportar.Click += new EventHandler(this.btnExportar_Click);
            this.tabCuentaCorriente.Name = "tabCuentaCorriente"; this.tabCuentaCorriente.Text = "Cuenta corriente";
            this.tabCuentaCorriente.Controls.AddRange(new Control[] { this.lblEntidadSinMovimientos, this.gbxSaldoActual, this.btnCambiarVistaCC, this.lblTipoOperacionCC,
                this.ce_ImputarDocPorFechaVto,
                this.dgvCuentaCorriente, this.btnAjusteCuenta, this.btnImputacion, this.btnDesimputarCuenta, this.btnExportar });

            // Solapa Deuda pendiente
            this.groupBox22.Name = "groupBox22"; this.groupBox22.SetBounds(6, 6, 260, 50); this.groupBox22.Text = "Deuda original";
            this.label3.Name = "label3"; this.label3.SetBounds(6, 23, 20, 20); this.label3.Text = "$";
            this.txtDeudaOriginal.Name = "txtDeudaOriginal"; this.txtDeudaOriginal.SetBounds(28, 20, 226, 23); this.txtDeudaOriginal.ReadOnly = true; this.txtDeudaOriginal.TabStop = false;
            this.groupBox22.Controls.AddRange(new Control[] { this.label3, this.txtDeudaOriginal });
            this.groupBox21.Name = "groupBox21"; this.groupBox21.SetBounds(270, 6, 260, 50); this.groupBox21.Text = "Deuda actual";
            this.label4.Name = "label4"; this.label4.SetBounds(6, 23, 20, 20); this.label4.Text = "$";
            this.txtDeudaActual.Name = "txtDeudaActual"; this.txtDeudaActual.SetBounds(28, 20, 226, 23); this.txtDeudaActual.ReadOnly = true; this.txtDeudaActual.TabStop = false;
            this.groupBox21.Controls.AddRange(new Control[] { this.label4, this.txtDeudaActual });
            this.btnCambiarVistaDP.Name = "btnCambiarVistaDP"; this.btnCambiarVistaDP.SetBounds(536, 18, 110, 30); this.btnCambiarVistaDP.Text = "Cambiar vista"; this.btnCambiarVistaDP.Visible = false;
            this.btnCambiarVistaDP.Click += new EventHandler(this.btnCambiarVistaDP_Click);
            this.lblTipoOperacionDP.Name = "lblTipoOperacionDP"; this.lblTipoOperacionDP.SetBounds(652, 24, 190, 20); this.lblTipoOperacionDP.Visible = false;
            this.dgvDeudaPendiente.Name = "dgvDeudaPendiente"; this.dgvDeudaPendiente.SetBounds(6, 62, 836, 390);
            this.dgvDeudaPendiente.AllowUserToAddRows = false; this.dgvDeudaPendiente.ReadOnly = true; this.dgvDeudaPendiente.RowHeadersVisible = false;
            this.dgvDeudaPendiente.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvDeudaPendiente.DoubleClick += new EventHandler(this.dgvDeudaPendiente_DoubleClick);
            this.dgvDeudaPendiente.MouseClick += new MouseEventHandler(this.dgvDeudaPendiente_MouseClick);
            this.dgvDeudaPendiente.Paint += new PaintEventHandler(this.dgvDeudaPendiente_Paint);
            this.lblEntidadSinDeuda.Name = "lblEntidadSinDeuda"; this.lblEntidadSinDeuda.SetBounds(250, 240, 350, 24);
            this.lblEntidadSinDeuda.Text = "La entidad no posee deuda pendiente"; this.lblEntidadSinDeuda.TextAlign = ContentAlignment.MiddleCenter;
            this.tabDeuda.Name = "tabDeuda"; this.tabDeuda.Text = "Deuda pendiente";
            this.tabDeuda.Controls.AddRange(new Control[] { this.lblEntidadSinDeuda, this.groupBox22, this.groupBox21, this.btnCambiarVistaDP, this.lblTipoOperacionDP, this.dgvDeudaPendiente });

            // Solapa Presupuestos
            this.groupBox14.Name = "groupBox14"; this.groupBox14.SetBounds(6, 6, 420, 60); this.groupBox14.Text = "Filtros";
            this.groupBox19.Name = "groupBox19"; this.groupBox19.SetBounds(6, 14, 140, 42); this.groupBox19.Text = "Desde";
            this.dtpPresupuestosDesde.Name = "dtpPresupuestosDesde"; this.dtpPresupuestosDesde.SetBounds(6, 14, 128, 23); this.dtpPresupuestosDesde.Format = DateTimePickerFormat.Short;
            this.dtpPresupuestosDesde.ValueChanged += new EventHandler(this.dtpPresupuestosDesde_ValueChanged);
            this.groupBox19.Controls.Add(this.dtpPresupuestosDesde);
            this.groupBox20.Name = "groupBox20"; this.groupBox20.SetBounds(150, 14, 140, 42); this.groupBox20.Text = "Hasta";
            this.dtpPresupuestosHasta.Name = "dtpPresupuestosHasta"; this.dtpPresupuestosHasta.SetBounds(6, 14, 128, 23); this.dtpPresupuestosHasta.Format = DateTimePickerFormat.Short;
            this.dtpPresupuestosHasta.ValueChanged += new EventHandler(this.dtpPresupuestosHasta_ValueChanged);
            this.groupBox20.Controls.Add(this.dtpPresupuestosHasta);
            this.btnAplicarFiltrosPresupuesto.Name = "btnAplicarFiltrosPresupuesto"; this.btnAplicarFiltrosPresupuesto.SetBounds(296, 20, 118, 32); this.btnAplicarFiltrosPresupuesto.Text = "Aplicar filtros";
            this.btnAplicarFiltrosPresupuesto.Click += new EventHandler(this.btnAplicarFiltrosPresupuesto_Click);
            this.groupBox14.Controls.AddRange(new Control[] { this.groupBox19, this.groupBox20, this.btnAplicarFiltrosPresupuesto });
            this.label2.Name = "label2"; this.label2.SetBounds(440, 30, 50, 20); this.label2.Text = "Total";
            this.txtTotalPresupuestos.Name = "txtTotalPresupuestos"; this.txtTotalPresupuestos.SetBounds(494, 27, 200, 23); this.txtTotalPresupuestos.ReadOnly = true; this.txtTotalPresupuestos.TabStop = false;
            this.groupBox13.Name = "groupBox13"; this.groupBox13.SetBounds(6, 70, 836, 344); this.groupBox13.Text = "Presupuestos";
            this.dgvPresupuestos.Name = "dgvPresupuestos"; this.dgvPresupuestos.SetBounds(6, 20, 824, 318);
            this.dgvPresupuestos.AllowUserToAddRows = false; this.dgvPresupuestos.ReadOnly = true; this.dgvPresupuestos.RowHeadersVisible = false;
            this.dgvPresupuestos.SelectionMode = DataGridViewSelectionMode.FullRowSelect; this.dgvPresupuestos.MultiSelect = false;
            this.dgvPresupuestos.DoubleClick += new EventHandler(this.dgvPresupuestos_DoubleClick);
            this.dgvPresupuestos.KeyUp += new KeyEventHandler(this.dgvPresupuestos_KeyUp);
            this.dgvPresupuestos.MouseClick += new MouseEventHandler(this.dgvPresupuestos_MouseClick);
            this.dgvPresupuestos.Paint += new PaintEventHandler(this.dgvPresupuestos_Paint);
            this.dgvPresupuestos.SelectionChanged += new EventHandler(this.dgvPresupuestos_SelectionChanged);
            this.lblEntidadSinPresupuestos.Name = "lblEntidadSinPresupuestos"; this.lblEntidadSinPresupuestos.SetBounds(243, 160, 350, 24);
            this.lblEntidadSinPresupuestos.Text = "La entidad no posee presupuestos"; this.lblEntidadSinPresupuestos.TextAlign = ContentAlignment.MiddleCenter;
            this.groupBox13.Controls.AddRange(new Control[] { this.lblEntidadSinPresupuestos, this.dgvPresupuestos });
            this.btnFacturarPresupuesto.Name = "btnFacturarPresupuesto"; this.btnFacturarPresupuesto.SetBounds(538, 420, 150, 32); this.btnFacturarPresupuesto.Text = "Facturar";
            this.btnCancelarPresupuesto.Name = "btnCancelarPresupuesto"; this.btnCancelarPresupuesto.SetBounds(692, 420, 150, 32); this.btnCancelarPresupuesto.Text = "Anular";
            this.btnFacturarPresupuesto.Click += new EventHandler(this.btnFacturarPresupuesto_Click);
            this.btnCancelarPresupuesto.Click += new EventHandler(this.btnCancelarPresupuesto_Click);
            this.tabPresupuestos.Name = "tabPresupuestos"; this.tabPresupuestos.Text = "Presupuestos";
            this.tabPresupuestos.Controls.AddRange(new Control[] { this.groupBox14, this.label2, this.txtTotalPresupuestos, this.groupBox13, this.btnFacturarPresupuesto, this.btnCancelarPresupuesto });

            // Solapa Servicios
            this.groupBox4.Name = "groupBox4"; this.groupBox4.SetBounds(6, 6, 836, 408); this.groupBox4.Text = "Servicios recurrentes";
            this.dgvServicios.Name = "dgvServicios"; this.dgvServicios.SetBounds(6, 20, 824, 382);
            this.dgvServicios.RowHeadersVisible = false; this.dgvServicios.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvServicios.DoubleClick += new EventHandler(this.dgvServicios_DoubleClick);
            this.dgvServicios.MouseClick += new MouseEventHandler(this.dgvServicios_MouseClick);
            this.dgvServicios.Paint += new PaintEventHandler(this.dgvServicios_Paint);
            this.lblEntidadSinServicios.Name = "lblEntidadSinServicios"; this.lblEntidadSinServicios.SetBounds(243, 180, 350, 24);
            this.lblEntidadSinServicios.Text = "La entidad no posee servicios recurrentes"; this.lblEntidadSinServicios.TextAlign = ContentAlignment.MiddleCenter;
            this.groupBox4.Controls.AddRange(new Control[] { this.lblEntidadSinServicios, this.dgvServicios });
            this.btnNuevoServicio.Name = "btnNuevoServicio"; this.btnNuevoServicio.SetBounds(692, 420, 150, 32); this.btnNuevoServicio.Text = "Nuevo servicio";
            this.btnNuevoServicio.Click += new EventHandler(this.btnNuevoServicio_Click);
            this.tabServicios.Name = "tabServicios"; this.tabServicios.Text = "Servicios";
            this.tabServicios.Controls.AddRange(new Control[] { this.groupBox4, this.btnNuevoServicio });

            // Solapa Observaciones
            this.gbxObservaciones.Name = "gbxObservaciones"; this.gbxObservaciones.SetBounds(6, 6, 836, 446); this.gbxObservaciones.Text = "Observaciones";
            this.txtObservaciones.Name = "txtObservaciones"; this.txtObservaciones.SetBounds(6, 20, 824, 420); this.txtObservaciones.Multiline = true;
            this.txtObservaciones.ScrollBars = ScrollBars.Vertical; this.txtObservaciones.Tag = TAG_ABM;
            this.gbxObservaciones.Controls.Add(this.txtObservaciones);
            this.tabObservaciones.Name = "tabObservaciones"; this.tabObservaciones.Text = "Observaciones";
            this.tabObservaciones.Controls.Add(this.gbxObservaciones);

            // Solapa UIF
            this.gbxUIFIngresosDeclarados.Name = "gbxUIFIngresosDeclarados"; this.gbxUIFIngresosDeclarados.SetBounds(6, 6, 300, 50); this.gbxUIFIngresosDeclarados.Text = "Ingresos declarados";
            this.label1.Name = "label1"; this.label1.SetBounds(6, 23, 20, 20); this.label1.Text = "$";
            this.txtUIFIngresosDeclarados.Name = "txtUIFIngresosDeclarados"; this.txtUIFIngresosDeclarados.SetBounds(28, 20, 266, 23); this.txtUIFIngresosDeclarados.Tag = TAG_ABM;
            this.gbxUIFIngresosDeclarados.Controls.AddRange(new Control[] { this.label1, this.txtUIFIngresosDeclarados });
            this.chkUIFDatosRecolectados.Name = "chkUIFDatosRecolectados"; this.chkUIFDatosRecolectados.SetBounds(320, 26, 300, 22);
            this.chkUIFDatosRecolectados.Text = "Datos recolectados"; this.chkUIFDatosRecolectados.Tag = TAG_ABM;
            this.gbxUIFDatos.Name = "gbxUIFDatos"; this.gbxUIFDatos.SetBounds(6, 60, 836, 392); this.gbxUIFDatos.Text = "Datos";
            this.txtUIFDatos.Name = "txtUIFDatos"; this.txtUIFDatos.SetBounds(6, 20, 824, 366); this.txtUIFDatos.Multiline = true;
            this.txtUIFDatos.ScrollBars = ScrollBars.Vertical; this.txtUIFDatos.Tag = TAG_ABM;
            this.gbxUIFDatos.Controls.Add(this.txtUIFDatos);
            this.tabUIF.Name = "tabUIF"; this.tabUIF.Text = "UIF";
            this.tabUIF.Controls.AddRange(new Control[] { this.gbxUIFIngresosDeclarados, this.chkUIFDatosRecolectados, this.gbxUIFDatos });

            this.tabsABM.Name = "tabsABM"; this.tabsABM.SetBounds(8, 46, 860, 490);
            this.tabsABM.TabPages.AddRange(new TabPage[] { this.tabGeneral, this.tabCuentaCorriente, this.tabDeuda, this.tabPresupuestos, this.tabServicios, this.tabObservaciones, this.tabUIF });

            // frmABMEntidades
            this.ClientSize = new Size(876, 544);
            this.Controls.AddRange(new Control[] { this.btnPrimero, this.btnAnterior, this.btnSiguiente, this.btnUltimo, this.btnNuevo, this.btnModificar,
                this.btnBuscar, this.btnEliminar, this.btnCancelar, this.btnEmails, this.btnColumnsWidth, this.tabsABM });
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmABMEntidades";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Entidades";
            this.Shown += new EventHandler(this.ABMEntidades_Shown);
            this.FormClosed += new FormClosedEventHandler(this.ParametrosEmpresa_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
