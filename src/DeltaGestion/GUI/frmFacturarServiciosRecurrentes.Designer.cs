using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using Support;

namespace DeltaGestion.GUI
{
    public class frmFacturarServiciosRecurrentes : FormEx
    {
        public delegate void DelegadoTareaFinalizada(object sender);
        public event DelegadoTareaFinalizada TareaFinalizada;

        private static frmFacturarServiciosRecurrentes _instance;
        private List<ServicioRecurrente> servicios_facturables;
        private string txtBtnSeleccionar;
        private static string columna_seleccionar;
        private bool _autorizaFacturas;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbxServiciosFacturables;
        private System.Windows.Forms.Button btnSeleccionarTodos;
        private System.Windows.Forms.Button btnFacturarSeleccionados;
        private System.Windows.Forms.Button btnColumnsWidth;
        private System.Windows.Forms.DataGridView dgvServiciosFacturables;
        private System.Windows.Forms.Button btnCancelar;
        private CheckBoxEx chkAutorizarYEnviar;
        private TextBoxEx txtFactorCambio;
        private System.Windows.Forms.Label label1;

        public frmFacturarServiciosRecurrentes()
        {
            InitializeComponent();
            if (!Configuracion.UsaColoresDefecto)
            {
                BackColor = Configuracion.Colores.BackColorPrincipalControles;
                dgvServiciosFacturables.EnableHeadersVisualStyles = false;
                dgvServiciosFacturables.ColumnHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvServiciosFacturables.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                btnSeleccionarTodos.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnFacturarSeleccionados.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnCancelar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            txtBtnSeleccionar = btnSeleccionarTodos.Text;
            dgvServiciosFacturables.RowHeadersVisible = false;
            dgvServiciosFacturables.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            try
            {
                object value = typeof(DataGridView).InvokeMember("DoubleBuffered", BindingFlags.Instance | BindingFlags.SetProperty | BindingFlags.NonPublic, null, dgvServiciosFacturables, new object[1]
                {
                    true
                });
            }
            catch
            {
            }
            chkAutorizarYEnviar.Checked = _autorizaFacturas;
            chkAutorizarYEnviar.CheckedChanged += ChkAutorizarYEnviar_CheckedChanged;
            try
            {
                foreach (Moneda moneda in DatosGenerales.monedas)
                {
                    if (moneda.Codigo.Equals("DO "))
                    {
                        txtFactorCambio.Text = moneda.Factor.ToString("F2");
                        break;
                    }
                }
            }
            catch
            {
            }
        }

        public static frmFacturarServiciosRecurrentes GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmFacturarServiciosRecurrentes();
            }
            return _instance;
        }

        private void ChkAutorizarYEnviar_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkAutorizarYEnviar.Checked && MessageBox.Show(this, "¿Está seguro que Usted tiene autorización fiscal para EMITIR los documentos AFIP y EMITIR y ENVIAR los documentos F2?", "Emisión de servicios recurrentes", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                chkAutorizarYEnviar.Checked = true;
            }
            else
            {
                _autorizaFacturas = chkAutorizarYEnviar.Checked;
            }
        }

        private void frmFacturarServiciosRecurrentes_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
            cargarServiciosFacturables();
        }

        private void cargarServiciosFacturables(bool alertarSinServicios = true)
        {
            servicios_facturables = Negocio.ServicioRecurrenteNegocio.ObtenerServiciosRecurrentesFacturables();
            dgvServiciosFacturables.DataSource = servicios_facturables;
            foreach (DataGridViewColumn dataGridViewColumn in dgvServiciosFacturables.Columns)
            {
                string name = dataGridViewColumn.Name;
                if (name == ResourceStrings.GetString(69286))
                {
                    dataGridViewColumn.HeaderText = ResourceStrings.GetString(69286);
                    dataGridViewColumn.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(142232);
                    dataGridViewColumn.Width = IntConstants.Get(142236);
                }
                else if (name == ResourceStrings.GetString(163945))
                {
                    dataGridViewColumn.HeaderText = ResourceStrings.GetString(227341);
                    dataGridViewColumn.Width = IntConstants.Get(142240);
                }
                else if (name == ResourceStrings.GetString(176553))
                {
                    dataGridViewColumn.HeaderText = ResourceStrings.GetString(176637);
                    dataGridViewColumn.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(142244);
                    dataGridViewColumn.Width = IntConstants.Get(142248);
                }
                else if (name == ResourceStrings.GetString(176596))
                {
                    dataGridViewColumn.HeaderText = ResourceStrings.GetString(176662);
                    dataGridViewColumn.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(142252);
                    dataGridViewColumn.DefaultCellStyle.Format = ResourceStrings.GetString(67760);
                    dataGridViewColumn.Width = IntConstants.Get(142256);
                }
                else if (name == ResourceStrings.GetString(291995))
                {
                    dataGridViewColumn.HeaderText = ResourceStrings.GetString(292036);
                    dataGridViewColumn.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(142260);
                    dataGridViewColumn.DefaultCellStyle.Format = ResourceStrings.GetString(67760);
                    dataGridViewColumn.Width = IntConstants.Get(142264);
                }
                else if (name == ResourceStrings.GetString(291952))
                {
                    dataGridViewColumn.HeaderText = ResourceStrings.GetString(292077);
                    dataGridViewColumn.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(142268);
                    dataGridViewColumn.DefaultCellStyle.Format = ResourceStrings.GetString(67760);
                    dataGridViewColumn.Width = IntConstants.Get(142272);
                }
                else if (name == "Marcado")
                {
                    dataGridViewColumn.HeaderText = ResourceStrings.GetString(20995);
                    dataGridViewColumn.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(142276);
                    dataGridViewColumn.Width = IntConstants.Get(142280);
                }
                else
                {
                    dataGridViewColumn.Visible = false;
                }
            }
            VScrollBar scrollbar = dgvServiciosFacturables.Controls.OfType<VScrollBar>().FirstOrDefault();
            if (scrollbar != null && scrollbar.Visible)
            {
                DataGridViewColumn columnaCobrador = dgvServiciosFacturables.Columns["CCOBRADOR"];
                columnaCobrador.Width -= scrollbar.Width;
            }
            deseleccionarRows();
            if (servicios_facturables.Count > 0)
            {
                btnSeleccionarTodos.Enabled = true;
                btnFacturarSeleccionados.Enabled = true;
                btnCancelar.Enabled = true;
            }
            else
            {
                btnSeleccionarTodos.Enabled = false;
                btnFacturarSeleccionados.Enabled = false;
                btnCancelar.Enabled = false;
                if (alertarSinServicios)
                {
                    MessageBox.Show(this, "No hay servicios recurrentes a facturar.", "Emisión de servicios recurrentes", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        private void deseleccionarRows()
        {
            if (dgvServiciosFacturables.SelectedRows.Count > 0)
            {
                dgvServiciosFacturables.SelectedRows[0].Selected = false;
            }
        }

        private void dgvServiciosFacturables_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvServiciosFacturables.Columns[e.ColumnIndex].Name.Equals("Marcado"))
            {
                dgvServiciosFacturables[e.ColumnIndex, e.RowIndex].Value = !Convert.ToBoolean(dgvServiciosFacturables[e.ColumnIndex, e.RowIndex].Value);
                deseleccionarRows();
            }
            dgvServiciosFacturables.Refresh();
        }

        private void frmFacturarServiciosRecurrentes_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        private void dgvServiciosFacturables_MouseClick(object sender, MouseEventArgs e)
        {
            if (dgvServiciosFacturables.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                deseleccionarRows();
            }
        }

        private void btnSeleccionarTodos_Click(object sender, EventArgs e)
        {
            if (txtBtnSeleccionar == btnSeleccionarTodos.Text)
            {
                seleccionarTodos();
                btnSeleccionarTodos.Text = "Deseleccionar todos";
            }
            else
            {
                deseleccionarTodos();
                btnSeleccionarTodos.Text = txtBtnSeleccionar;
            }
            dgvServiciosFacturables.Refresh();
        }

        private void seleccionarTodos()
        {
            foreach (DataGridViewRow dataGridViewRow in dgvServiciosFacturables.Rows)
            {
                dgvServiciosFacturables.Rows[dataGridViewRow.Index].Cells["Marcado"].Value = true;
            }
        }

        private void deseleccionarTodos()
        {
            foreach (DataGridViewRow dataGridViewRow in dgvServiciosFacturables.Rows)
            {
                dgvServiciosFacturables.Rows[dataGridViewRow.Index].Cells["Marcado"].Value = false;
            }
        }

        private void btnFacturarSeleccionados_Click(object sender, EventArgs e)
        {
            FacturarSeleccionados();
        }

        private void FacturarSeleccionados()
        {
            if (!_autorizaFacturas && MessageBox.Show(this, "La configuración de autorización seleccionada no integra a los documentos generados con el Sistema de Facturación Electrónica AFIP ni con el Sistema F2 de la Administración Federal de Ingresos Públicos.\r\n\r\nEs posible que no cuente con la autorización fiscal correspondiente. \r\n\r\n¿Está seguro que desea continuar? ", "Emisión de documentos", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }
            decimal factorCambio = default(decimal);
            if (!string.IsNullOrEmpty(txtFactorCambio.Text))
            {
                decimal.TryParse(txtFactorCambio.Text, out factorCambio);
            }
            bool haySeleccionados = false;
            foreach (DataGridViewRow dataGridViewRow in dgvServiciosFacturables.Rows)
            {
                if (Convert.ToBoolean(dgvServiciosFacturables.Rows[dataGridViewRow.Index].Cells["Marcado"].Value))
                {
                    haySeleccionados = true;
                    break;
                }
            }
            if (!haySeleccionados)
            {
                MessageBox.Show(this, "Debe seleccionar al menos un servicio para emitir comprobantes.", "Emisión de documentos", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            btnFacturarSeleccionados.Enabled = false;
            frmTrabajando trabajando = new frmTrabajando("Generando los documentos a partir de las facturaciones pendientes...", 2, false);
            this.TareaFinalizada += trabajando.tareaFinalizada;
            int total_documentos_a_autorizar = 0;
            List<List<Documento>> lotes_a_autorizar = new List<List<Documento>>();
            Thread thread = new Thread((ThreadStart)delegate
            {
                List<ServicioRecurrente> servicios = new List<ServicioRecurrente>();
                foreach (DataGridViewRow fila in dgvServiciosFacturables.Rows)
                {
                    if (dgvServiciosFacturables.Rows[fila.Index].Cells["Marcado"].Value != null && Convert.ToBoolean(dgvServiciosFacturables.Rows[fila.Index].Cells["Marcado"].Value))
                    {
                        ServicioRecurrente servicioRecurrente = (ServicioRecurrente)dgvServiciosFacturables.Rows[fila.Index].DataBoundItem;
                        servicios.Add(servicioRecurrente);
                    }
                }
                List<Documento> generados = Negocio.ServicioRecurrenteNegocio.FacturarServiciosRecurrentes(false, servicios, null, factorCambio);
                lotes_a_autorizar.Add(new List<Documento>());
                short indiceLote = 0;
                foreach (Documento documento in generados)
                {
                    if (lotes_a_autorizar[indiceLote].Count == 255)
                    {
                        indiceLote++;
                        lotes_a_autorizar.Add(new List<Documento>());
                    }
                    lotes_a_autorizar[indiceLote].Add(documento);
                    total_documentos_a_autorizar++;
                }

                lanzarTareaFinalizada();
                if (Configuracion.AbortarThreadsFinalizados)
                {
                    Thread.CurrentThread.Abort();
                }
            });
            thread.Start();
            trabajando.ShowDialog(null, true);
            int documentosAutorizados = 0;
            string errores = string.Empty;
            List<Documento> documentos = new List<Documento>();
            if (_autorizaFacturas)
            {
                try
                {
                    if (lotes_a_autorizar.Count > 1)
                    {
                        documentos = Negocio.DocumentoNegocio.AutorizarDocumentosPendientes(lotes_a_autorizar);
                    }
                    else
                    {
                        documentos = Negocio.DocumentoNegocio.AutorizarDocumentosPendientes(lotes_a_autorizar[0]);
                    }
                }
                catch (Exception ex)
                {
                    errores = errores + "El envío del lote de documentos ha generado el siguiente inconveniente: " + "\r\n" + ex.Message + "\r\n" + "\r\n";
                }
                foreach (Documento documento in documentos)
                {
                    if (documento.Impreso > 0 && string.IsNullOrEmpty(documento.Motivo_rechazo_autorizacion))
                    {
                        documentosAutorizados++;
                        continue;
                    }
                    if (!string.IsNullOrEmpty(documento.Motivo_rechazo_autorizacion))
                    {
                        string[] partesError = new string[13]
                        {
                            errores,
                            documento.Tipo_docum_desc,
                            " - ",
                            documento.Letra,
                            " - ",
                            documento.Entidad_rsocial,
                            " - Tot: ",
                            null,
                            ResourceStrings.GetString(279615),
                            "\r\n",
                            documento.Motivo_rechazo_autorizacion,
                            "\r\n",
                            "\r\n"
                        };
                        decimal total = documento.Total;
                        partesError[7] = total.ToString("F2");
                        errores = string.Concat(partesError);
                    }
                }
                Negocio.DocumentoNegocio.ObtenerResumenDocumentos(documentos);
                cargarServiciosFacturables(alertarSinServicios: false);
                btnSeleccionarTodos.Text = txtBtnSeleccionar;
                if (documentosAutorizados == 0 && total_documentos_a_autorizar == 0)
                {
                    MessageBox.Show(ResourceStrings.GetString(292531), ResourceStrings.GetString(292610), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (documentosAutorizados == total_documentos_a_autorizar)
                {
                    MessageBox.Show(ResourceStrings.GetString(292647), ResourceStrings.GetString(292610), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (documentosAutorizados > 0)
                {
                    if (documentosAutorizados == 1)
                    {
                        MessageBox.Show(ResourceStrings.GetString(292732), ResourceStrings.GetString(292610), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(ResourceStrings.GetString(292815) + documentosAutorizados.ToString() + ResourceStrings.GetString(292872), ResourceStrings.GetString(292610), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else if (documentosAutorizados == 0 && total_documentos_a_autorizar > 0)
                {
                    MessageBox.Show(ResourceStrings.GetString(292893), "Emisión de documentos", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                if (!string.IsNullOrEmpty(errores))
                {
                    frmInformeMensaje frmInformeMensaje = new frmInformeMensaje(errores, "Ocurrió un error al emitir sus documentos", 0);
                    frmInformeMensaje.ShowDialog(null, true);
                }
            }
            else
            {
                MessageBox.Show(ResourceStrings.GetString(293083), ResourceStrings.GetString(292610), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cargarServiciosFacturables();
                btnSeleccionarTodos.Text = txtBtnSeleccionar;
            }
        }

        private void lanzarTareaFinalizada()
        {
            if (TareaFinalizada != null)
            {
                TareaFinalizada.Invoke(null);
            }
        }

        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            dgvServiciosFacturables.AllowUserToResizeColumns = true;
            MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvServiciosFacturables.Columns));
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Cancelar();
        }

        private void Cancelar()
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFacturarServiciosRecurrentes));
            gbxServiciosFacturables = new System.Windows.Forms.GroupBox();
            dgvServiciosFacturables = new System.Windows.Forms.DataGridView();
            btnFacturarSeleccionados = new System.Windows.Forms.Button();
            btnSeleccionarTodos = new System.Windows.Forms.Button();
            btnColumnsWidth = new System.Windows.Forms.Button();
            btnCancelar = new System.Windows.Forms.Button();
            chkAutorizarYEnviar = new DeltaGestion.CheckBoxEx();
            txtFactorCambio = new DeltaGestion.TextBoxEx();
            label1 = new System.Windows.Forms.Label();
            gbxServiciosFacturables.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvServiciosFacturables).BeginInit();
            SuspendLayout();
            gbxServiciosFacturables.Controls.Add(dgvServiciosFacturables);
            gbxServiciosFacturables.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(142636), (System.Drawing.FontStyle)IntConstants.Get(142640), (System.Drawing.GraphicsUnit)IntConstants.Get(142644), (byte)IntConstants.Get(142648));
            gbxServiciosFacturables.Location = new System.Drawing.Point(9, 12);
            gbxServiciosFacturables.Name = "gbxServiciosFacturables";
            gbxServiciosFacturables.Size = new System.Drawing.Size(854, 399);
            gbxServiciosFacturables.TabIndex = 0;
            gbxServiciosFacturables.TabStop = false;
            gbxServiciosFacturables.Text = "Servicios facturables";
            dgvServiciosFacturables.AllowUserToAddRows = false;
            dgvServiciosFacturables.AllowUserToDeleteRows = false;
            dgvServiciosFacturables.AllowUserToResizeColumns = false;
            dgvServiciosFacturables.AllowUserToResizeRows = false;
            dgvServiciosFacturables.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvServiciosFacturables.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            dgvServiciosFacturables.Location = new System.Drawing.Point(9, 19);
            dgvServiciosFacturables.MultiSelect = false;
            dgvServiciosFacturables.Name = "dgvServiciosFacturables";
            dgvServiciosFacturables.ReadOnly = true;
            dgvServiciosFacturables.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            dgvServiciosFacturables.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvServiciosFacturables.Size = new System.Drawing.Size(836, 374);
            dgvServiciosFacturables.TabIndex = 0;
            dgvServiciosFacturables.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvServiciosFacturables_CellContentClick);
            dgvServiciosFacturables.MouseClick += new System.Windows.Forms.MouseEventHandler(dgvServiciosFacturables_MouseClick);
            btnFacturarSeleccionados.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(142736), (System.Drawing.FontStyle)IntConstants.Get(142740), (System.Drawing.GraphicsUnit)IntConstants.Get(142744), (byte)IntConstants.Get(142748));
            btnFacturarSeleccionados.Image = DeltaGestion.Properties.Resources.autorizar_por_lote32x32;
            btnFacturarSeleccionados.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnFacturarSeleccionados.Location = new System.Drawing.Point(297, 418);
            btnFacturarSeleccionados.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btnFacturarSeleccionados.Name = "btnFacturarSeleccionados";
            btnFacturarSeleccionados.Size = new System.Drawing.Size(99, 36);
            btnFacturarSeleccionados.TabIndex = 1;
            btnFacturarSeleccionados.Text = "Generar seleccionados";
            btnFacturarSeleccionados.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnFacturarSeleccionados.UseVisualStyleBackColor = false;
            btnFacturarSeleccionados.Click += new System.EventHandler(btnFacturarSeleccionados_Click);
            btnSeleccionarTodos.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(142800), (System.Drawing.FontStyle)IntConstants.Get(142804), (System.Drawing.GraphicsUnit)IntConstants.Get(142808), (byte)IntConstants.Get(142812));
            btnSeleccionarTodos.Image = DeltaGestion.Properties.Resources.checklist32x32;
            btnSeleccionarTodos.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnSeleccionarTodos.Location = new System.Drawing.Point(87, 418);
            btnSeleccionarTodos.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btnSeleccionarTodos.Name = "btnSeleccionarTodos";
            btnSeleccionarTodos.Size = new System.Drawing.Size(99, 36);
            btnSeleccionarTodos.TabIndex = 4;
            btnSeleccionarTodos.Text = "Seleccionar todos";
            btnSeleccionarTodos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnSeleccionarTodos.UseVisualStyleBackColor = false;
            btnSeleccionarTodos.Click += new System.EventHandler(btnSeleccionarTodos_Click);
            btnColumnsWidth.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(142864), (System.Drawing.FontStyle)IntConstants.Get(142868), (System.Drawing.GraphicsUnit)IntConstants.Get(142872));
            btnColumnsWidth.Location = new System.Drawing.Point(865, 437);
            btnColumnsWidth.Margin = new System.Windows.Forms.Padding(IntConstants.Get(142884));
            btnColumnsWidth.Name = "btnColumnsWidth";
            btnColumnsWidth.Size = new System.Drawing.Size(23, 18);
            btnColumnsWidth.TabIndex = 7;
            btnColumnsWidth.Text = "><";
            btnColumnsWidth.UseVisualStyleBackColor = false;
            btnColumnsWidth.Visible = false;
            btnColumnsWidth.Click += new System.EventHandler(btnColumnsWidth_Click);
            btnCancelar.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(142908), (System.Drawing.FontStyle)IntConstants.Get(142912), (System.Drawing.GraphicsUnit)IntConstants.Get(142916), (byte)IntConstants.Get(142920));
            btnCancelar.Image = DeltaGestion.Properties.Resources.cancelar32x32_2;
            btnCancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnCancelar.Location = new System.Drawing.Point(192, 418);
            btnCancelar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new System.Drawing.Size(99, 36);
            btnCancelar.TabIndex = 8;
            btnCancelar.Text = "Cancelar";
            btnCancelar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnCancelar.UseVisualStyleBackColor = false;
            btnCancelar.Click += new System.EventHandler(btnCancelar_Click);
            chkAutorizarYEnviar.AutoSize = true;
            chkAutorizarYEnviar.Location = new System.Drawing.Point(9, 420);
            chkAutorizarYEnviar.Name = "chkAutorizarYEnviar";
            chkAutorizarYEnviar.Size = new System.Drawing.Size(64, 17);
            chkAutorizarYEnviar.TabIndex = 55;
            chkAutorizarYEnviar.Text = "Enviar";
            chkAutorizarYEnviar.UseVisualStyleBackColor = true;
            txtFactorCambio.IsDecimalNumeric = true;
            txtFactorCambio.LastControlForm = false;
            txtFactorCambio.Location = new System.Drawing.Point(688, 422);
            txtFactorCambio.Name = "txtFactorCambio";
            txtFactorCambio.Size = new System.Drawing.Size(75, 20);
            txtFactorCambio.TabIndex = 58;
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(629, 424);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(55, 13);
            label1.TabIndex = 57;
            label1.Text = "Compras $";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(871, 454);
            base.Controls.Add(label1);
            base.Controls.Add(txtFactorCambio);
            base.Controls.Add(chkAutorizarYEnviar);
            base.Controls.Add(btnCancelar);
            base.Controls.Add(btnColumnsWidth);
            base.Controls.Add(btnFacturarSeleccionados);
            base.Controls.Add(btnSeleccionarTodos);
            base.Controls.Add(gbxServiciosFacturables);
            base.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(143072), (System.Drawing.FontStyle)IntConstants.Get(143076), (System.Drawing.GraphicsUnit)IntConstants.Get(143080), (byte)IntConstants.Get(143084));
            base.FormBorderStyle = (System.Windows.Forms.FormBorderStyle)IntConstants.Get(143088);
            base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            base.Margin = new System.Windows.Forms.Padding(IntConstants.Get(143092), IntConstants.Get(143096), IntConstants.Get(143100), IntConstants.Get(143104));
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmFacturarServiciosRecurrentes";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Emisión de servicios recurrentes";
            base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmFacturarServiciosRecurrentes_FormClosing);
            base.Shown += new System.EventHandler(frmFacturarServiciosRecurrentes_Shown);
            gbxServiciosFacturables.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvServiciosFacturables).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
