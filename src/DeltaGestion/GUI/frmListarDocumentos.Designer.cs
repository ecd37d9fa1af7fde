namespace DeltaGestion.GUI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Linq;
    using DeltaGestion.Negocio;
    using DeltaGestion.Objetos;
    using System.Threading;

    public partial class frmListarDocumentos : FormEx
    {
        private string gbxDocumentosDescripcion = string.Empty;
        private static frmListarDocumentos _instance;
        private BindingList<Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila> filas_reporte;
        private BindingList<Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila> filas_filtradas;
        private decimal saldo_filtrado;
        private Objetos.ReporteDocumentosGenerados reporte;
        private List<Objetos.Documento.TipoDocum> documentos_buscados;
        List<string> letras_documentos;
        private bool _proponeComandera;
        private Objetos.PuntoVenta.TamanosImpresionElectronica tamano_comandera;
        private string impresora_propuesta = string.Empty;
        private List<Objetos.Documento.TipoDocum> documentos_a_mostrar = new List<Objetos.Documento.TipoDocum>();
        private string letra;
        private Int16 id_punto_venta;
        private string txtImprimirDocumentos;
        private int paddingImprimirDocumentos;
        private System.ComponentModel.IContainer components = null;
        private GroupBox gbxHasta;
        private DateTimePicker dtpHasta;
        private Button btnListar;
        private GroupBox gbxDesde;
        private DateTimePicker dtpDesde;
        private GroupBox gbxDocumentos;
        private DataGridView dgvDocumentos;
        private Button btnColumnsWidth;
        private Label lblTotal;
        private TextBoxEx txtTotalDocumentos;
        private Button btnImprimirListadoDocumentos;
        private Button btnAtras;
        private Button btnAdelante;
        private GroupBox gbxTipoDocumento;
        private ComboBoxEx cmbTipoDocumento;
        private GroupBox gbxPuntoVenta;
        private ComboBoxEx cmbPuntoVenta;
        private GroupBox gbxLetra;
        private ComboBoxEx cmbLetra;
        private Button btnAccion;
        private RadioButton rdbServicios;
        private RadioButton rdbProductos;
        private RadioButton rdbTodoConcepto;

        public frmListarDocumentos()
        {
            this.InitializeComponent();
            Control.CheckForIllegalCrossThreadCalls = false;
            this.dgvDocumentos.RowHeadersVisible = false;
            this.dgvDocumentos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            try
            {
                typeof(DataGridView).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, this.dgvDocumentos, new object[] { true });
            }
            catch
            {
            }

            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnListar.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                this.dgvDocumentos.EnableHeadersVisualStyles = false;
                this.dgvDocumentos.DefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                this.dgvDocumentos.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;

                this.btnImprimirListadoDocumentos.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnAtras.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnAdelante.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnAccion.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.txtTotalDocumentos.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            List<Objetos.Documento.TipoDocum> _documentos_buscados = new List<Objetos.Documento.TipoDocum>();
            _documentos_buscados.Add(Objetos.Documento.TipoDocum.Factura);
            _documentos_buscados.Add(Objetos.Documento.TipoDocum.Remito);
            _documentos_buscados.Add(Objetos.Documento.TipoDocum.Recibo);
            this.documentos_buscados = _documentos_buscados;

            List<Objetos.Documento.TipoDocum> documentos_no_aceptados = DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(documentos_buscados);

            this.cmbTipoDocumento.DataSource = DocumentoNegocio.ObtenerTiposDocumento(documentos_no_aceptados, true, true).ToList();
            this.cmbTipoDocumento.DisplayMember = "Value";
            this.cmbTipoDocumento.ValueMember = "Key";
            this.CargarLetras();
            this.CargarPuntosVenta();

            this.cmbTipoDocumento.SelectedValueChanged += CmbTipoDocumento_SelectedValueChanged;
            this.cmbLetra.SelectedValueChanged += this.cmbLetra_SelectedValueChanged;
            this.cmbPuntoVenta.SelectedValueChanged += this.cmbPuntoVenta_SelectedValueChanged;
            this.rdbTodoConcepto.CheckedChanged += new EventHandler(rdnFiltroProductoServicio_CheckedChanged);
            this.rdbProductos.CheckedChanged += new EventHandler(rdnFiltroProductoServicio_CheckedChanged);
            this.rdbServicios.CheckedChanged += new EventHandler(rdnFiltroProductoServicio_CheckedChanged);
            DatosGenerales.documentoEmitido += new DatosGenerales._DocumentoEmitido(this.DatosGenerales_documentoEmitido);
            this.gbxDocumentosDescripcion = this.gbxDocumentos.Text;
        }

        public static frmListarDocumentos GetInstance()
        {
            if (frmListarDocumentos._instance == null)
            {
                frmListarDocumentos._instance = new frmListarDocumentos();
            }
            return frmListarDocumentos._instance;
        }

        private void CmbTipoDocumento_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.cmbTipoDocumento.SelectedValue is Objetos.Documento.TipoDocum)
            {
                ListarDocumentos();
            }
        }

        private void cmbLetra_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.cmbLetra.SelectedValue as string != null)
            {
                ListarDocumentos();
            }
        }

        private void cmbPuntoVenta_SelectedValueChanged(object sender, EventArgs e)
        {
            if ((this.cmbPuntoVenta.SelectedValue as Int16?) != null)
            {
                ListarDocumentos();
            }
        }

        private void rdnFiltroProductoServicio_CheckedChanged(object sender, EventArgs e)
        {
            FiltrarDocumentos(true);//Consideramos solo los de impresión
        }

        private void frmListarDocumentos_Shown(object sender, EventArgs e)
        {
            this.dtpDesde.Value = Configuracion.FechaActual;
            this.dtpHasta.Value = Configuracion.FechaActual;
            Application.DoEvents();
            this.ListarDocumentos();
        }

        private void frmListarDocumentos_FormClosing(object sender, FormClosingEventArgs e)
        {
            DatosGenerales.documentoEmitido -= new DatosGenerales._DocumentoEmitido(this.DatosGenerales_documentoEmitido);

            this.cmbLetra.SelectedValueChanged -= this.cmbLetra_SelectedValueChanged;
            this.cmbPuntoVenta.SelectedValueChanged -= this.cmbPuntoVenta_SelectedValueChanged;
            _instance = null;
        }

        /// <summary>
        /// Carga la lista de Letras de Documentos, agregando en el primer indice la opcion seleccionar
        /// </summary>
        private void CargarLetras()
        {
            List<string> _letras_documentos = new List<string>();
            _letras_documentos.Add(DatosGenerales.texto_seleccionar);
            this.letras_documentos = _letras_documentos;
            this.letras_documentos.AddRange(DocumentoNegocio.ObtenerLetrasPosibles());
            this.cmbLetra.DataSource = letras_documentos;
            this.cmbLetra.SelectedIndex = 0;
        }

        /// <summary>
        /// Carga la lista de Puntos de Venta del Local, agregando en el primer indice la opcion seleccionar
        /// </summary>
        private void CargarPuntosVenta()
        {
            List<Objetos.PuntoVenta> puntos_venta_extendidos = new List<Objetos.PuntoVenta>();

            puntos_venta_extendidos.Add(new Objetos.PuntoVenta() { Numero_en_letras = DatosGenerales.texto_seleccionar });

            List<Objetos.PuntoVenta> _puntos_venta_extendidos = puntos_venta_extendidos;
            _puntos_venta_extendidos.AddRange(DatosGenerales.puntos_venta);

            this.cmbPuntoVenta.DataSource = _puntos_venta_extendidos;
            this.cmbPuntoVenta.DisplayMember = "Numero_en_letras";
            this.cmbPuntoVenta.ValueMember = "id_documento";
            this.cmbPuntoVenta.SelectedIndex = 0;
        }

        private void DatosGenerales_documentoEmitido(int id_entidad)
        {
            this.ListarDocumentos();
        }

        private void btnListar_Click(object sender, EventArgs e)
        {
            ListarDocumentos();
        }

        private void ListarDocumentos()
        {
            if (this.dtpHasta.Value < this.dtpDesde.Value)
            {
                MessageBox.Show("Debe indicar la fecha Desde de manera menor o igual que la fecha Hasta.", "Validación al seleccionar fechas", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            this.Invoke((MethodInvoker)this.CargarDocumentos);
        }

        private void estadoFiltroConceptos(bool visible)
        {
            this.rdbTodoConcepto.Visible = visible;
            this.rdbProductos.Visible = visible;
            this.rdbServicios.Visible = visible;
        }

        private List<Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila> FiltrarDocumentos(bool solo_impresion = false)
        {
            bool admite_filtro = true;
            if (this.rdbTodoConcepto.Checked)
            {
                admite_filtro = false;
            }

            BindingList<Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila> filtro = null;

            if (!solo_impresion)
            {
                filtro = new BindingList<Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>(filas_reporte);
            }

            List<Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila> filtro_impresion = new List<Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>(filas_reporte);
            this.Invoke((MethodInvoker)delegate
            {
                if (admite_filtro)
                {
                    if (this.filas_reporte != null)
                    {
                        if (this.filas_reporte.Count > 0)
                        {
                            try
                            {
                                if (this.rdbProductos.Checked)
                                {
                                    if (!solo_impresion)
                                    {
                                        filtro = new BindingList<Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>(filtro
                                            .Where(d => (d.Concepto_Servicio < 2))
                                            .ToList());
                                    }
                                    filtro_impresion = new List<Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>(
                                            filtro_impresion.Where(d => (d.Concepto_Servicio < 2))
                                            .ToList()
                                    );
                                }

                                if (this.rdbServicios.Checked)
                                {
                                    if (!solo_impresion)
                                    {
                                        filtro = new BindingList<Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>(filtro
                                            .Where(d => (d.Concepto_Servicio >= 2))
                                                .ToList()
                                        );
                                    }

                                    filtro_impresion = new List<Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>(filtro_impresion
                                            .Where(d => (d.Concepto_Servicio >= 2))
                                                .ToList()
                                    );
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }

                try
                {
                    if (!solo_impresion)
                    {
                        this.filas_filtradas = new BindingList<Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>(filtro);
                        this.dgvDocumentos.DataSource = this.filas_filtradas;

                        int total_registros = 0;
                        decimal total_unidades = 0, total_documentos = 0;
                        try
                        {
                            foreach (Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila d in this.filas_filtradas)
                            {
                                total_registros += 1;
                                total_unidades += d.Unidades;
                                total_documentos += d.Total;
                            }

                            this.txtTotalDocumentos.Text = Utils.redondear(total_documentos, (short)2, false).ToString(Configuracion.FormatoNumericoEmpresa);
                            this.saldo_filtrado = total_documentos;
                        }
                        catch
                        {
                        }

                        this.gbxDocumentos.Text = this.gbxDocumentosDescripcion + " - Registros: " + total_registros.ToString() + " - Unidades' Producto/Cantidad de Horas';"
                            + "'Cantidad de servicios': " + total_unidades.ToString(Configuracion.FormatoNumericoEmpresa);
                    }
                }
                catch
                {
                }

                this.FormatearGrilla();
            });

            return filtro_impresion;
        }//FiltrarDocumentos()

        private void FormatearGrilla()
        {
            this.dgvDocumentos.Enabled = true;
            foreach (DataGridViewColumn col in this.dgvDocumentos.Columns)
            {
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                switch (col.Name)
                {
                    case "Fecha":
                        col.DefaultCellStyle.Format = "dd/MM/yyyy HH:mm";
                        col.Width = 80;
                        break;
                    case "Id":
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        col.Width = 90;
                        break;
                    case "Letra":
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        col.Width = 45;
                        break;
                    case "codigo":
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        col.Width = 120;
                        break;
                    case "Cliente":
                        col.Width = 300;
                        break;
                    case "Unidades":
                        col.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        col.Width = 90;
                        break;
                    case "Total":
                        col.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        col.Width = 110;
                        break;
                    default:
                        col.Visible = false;
                        break;
                }
            }

            this.RevisarScrollbarDeseleccionar();
        }

        /// <summary> resta el Ancho de la Barra de navegacion vertical a la ultima columna de datos de la grilla
        /// Es para que la barra de navegacion ocupe un espacio de fila de los datos
        /// </summary>
        private void RevisarScrollbarDeseleccionar()
        {
            var vScrollBar1 = this.dgvDocumentos.Controls.OfType<VScrollBar>().FirstOrDefault();
            if (vScrollBar1 != null)
            {
                if (vScrollBar1.Visible)
                {
                    var ultima_columna_datos = this.dgvDocumentos.Columns["Cliente"];
                    ultima_columna_datos.Width -= vScrollBar1.Width;
                }
            }
            this.deseleccionarRows();
        }//RevisarScrollbarDeseleccionar()

        private void deseleccionarRows()
        {
            if (this.dgvDocumentos.SelectedRows.Count > 0)
            {
                this.dgvDocumentos.SelectedRows[0].Selected = false;
            }
        }//deseleccionarRows()

        private void dgvDocumentos_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.dgvDocumentos.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)//Se hizo clic en una celda vacia, no en una Fila
            {
                this.deseleccionarRows();
            }
        }

        private void dgvDocumentos_SelectionChanged(object sender, EventArgs e)
        {
            this.ComprobarBotonAccion();
        }

        private void ComprobarBotonAccion()
        {
            this.btnAccion.Visible = false;
            try
            {
                if (this.dgvDocumentos.SelectedRows != null)//No acepta mas de una fila seleccionada
                {
                    if (this.dgvDocumentos.SelectedRows.Count > 0)
                    {
                        Int32 id_documento = Convert.ToInt32(this.dgvDocumentos.SelectedRows[0].Cells["Id"].Value);
                        if (id_documento > 0)
                        {
                            Objetos.Documento doc_prueba = new Objetos.Documento(id_documento);
                            if (doc_prueba.Tipo_docum == (short)Objetos.Documento.TipoDocum.Remito)
                            {
                                this.btnAccion.Text = Textos.texto_para_btnAccion_CrearNuevaFacturaDesdeRemitoSeleccionado;
                                this.btnAccion.Visible = true;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            this.dgvDocumentos.AllowUserToResizeColumns = true;
            DialogResult medidas = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(this.dgvDocumentos.Columns));
        }

        private void dgvDocumentos_Leave(object sender, EventArgs e)
        {
        }

        private void btnAtras_Click(object sender, EventArgs e)
        {
            atras();
        }

        private void btnAdelante_Click(object sender, EventArgs e)
        {
            adelante();
        }

        private void atras()
        {
            this.dtpDesde.Value = this.dtpDesde.Value.AddDays(-1);
            this.dtpHasta.Value = this.dtpDesde.Value;
            this.ListarDocumentos();
        }

        private void adelante()
        {
            this.dtpDesde.Value = this.dtpDesde.Value.AddDays(1);
            this.dtpHasta.Value = this.dtpDesde.Value;
            this.ListarDocumentos();
        }

        private void btnImprimirListadoDocumentos_Click(object sender, EventArgs e)
        {
            this.ImprimirDocumentos();
        }

        private void ImprimirDocumentos()
        {
            //Verificar si hay Documentos listados
            int cantidad_documentos = this.dgvDocumentos.Rows.Count;
            if (cantidad_documentos < 1)
            {
                DialogResult will_show_frmImpresora_ = MessageBox.Show("No existen documentos listados, por lo que no se imprimirá nada.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //Mostrar frmSeleccionarImpresora
            frmSeleccionarImpresora frmImpresora = new frmSeleccionarImpresora();
            try
            {
                if (_proponeComandera)
                {
                    frmImpresora.seleccionar_tamano = true;
                    frmImpresora.tamano_impresion_propuesto = tamano_comandera;
                    frmImpresora.impresora_propuesta = impresora_propuesta;
                }

                var result = frmImpresora.ShowDialog(this, true);
                if (string.IsNullOrEmpty(frmImpresora.impresora_seleccionada))
                {
                    return;
                }

                //Deshabilitar Boton
                txtImprimirDocumentos = this.btnImprimirListadoDocumentos.Text;
                paddingImprimirDocumentos = this.btnImprimirListadoDocumentos.Padding.Right;

                this.btnImprimirListadoDocumentos.Text = "Cancelar";
                this.btnImprimirListadoDocumentos.Padding = new Padding(1, 8, 11, 7);
                this.btnImprimirListadoDocumentos.Enabled = false;

                this.dgvDocumentos.Focus();

                //Lanzar Impresion
                DateTime desde = this.dtpDesde.Value;
                DateTime hasta = this.dtpHasta.Value;

                Thread trlistado = new Thread(delegate ()
                {
                    frmVisualizadorReportes frmReporte = PrepararReporteDocumentos(desde, hasta, frmImpresora.tamano_impresion);
                    frmReporte.reporteImpreso += this.frmListado_reporteDocumentos;
                    frmReporte.ImprimirReporte(frmImpresora.tamano_impresion, frmImpresora.impresora_seleccionada, frmImpresora.copias, false);
                });

                trlistado.SetApartmentState(ApartmentState.STA);
                trlistado.Start();
            }
            finally
            {
                if (frmImpresora != null)
                {
                    frmImpresora.Dispose();
                }
            }
        }

        private frmVisualizadorReportes PrepararReporteDocumentos(DateTime desde, DateTime hasta, Objetos.PuntoVenta.TamanosImpresionElectronica tamano_impresion)
        {
            decimal total_unidades = 0, _total_documentos = 0;

            string nombre_razon_social = String.Empty, fantasia = String.Empty;
            if (!string.IsNullOrEmpty(Configuracion.Parametros.Fantasia))
            {
                nombre_razon_social = Configuracion.Parametros.Fantasia;
                fantasia = "Fantasía";
            }

            Dictionary<string, string> opciones = new Dictionary<string, string>();
            opciones.Add(cRptListadoDocumentos.fecha_desde, this.dtpDesde.Value.ToString("dd/MM/yyyy"));
            opciones.Add(cRptListadoDocumentos.fecha_hasta, this.dtpHasta.Value.ToString("dd/MM/yyyy"));
            opciones.Add(cRptListadoDocumentos.nombre_razon_social, nombre_razon_social);
            opciones.Add(cRptListadoDocumentos.fantasia, fantasia);

            frmVisualizadorReportes frmReporte;
            var total_documentos_calc = Objetos.Reportes.ReporteDocumentosGenerados(null, documentos_a_mostrar, this.dtpDesde.Value, this.dtpHasta.Value, true,letra,id_punto_venta, false);
            total_documentos_calc.FilasReporte = FiltrarDocumentos();

            total_documentos_calc.DatosReporte[0].titulo = Textos.titulo_reporte_listar_documentos;
            if (this.rdbProductos.Checked)
            {
                total_documentos_calc.DatosReporte[0].titulo += " - " + Textos.titulo_reporte_listar_documentos_filtro_productos;
            }
            else if (this.rdbServicios.Checked)
            {
                total_documentos_calc.DatosReporte[0].titulo += " - " + Textos.titulo_reporte_listar_documentos_filtro_servicios;
            }

            Int32 numero_documento = 0;
            total_unidades = 0;
            _total_documentos = 0;
            foreach (Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila d in total_documentos_calc.FilasReporte)
            {
                //Calculos de los Totales para cada Fila
                numero_documento += 1;
                total_unidades += d.Unidades;
                _total_documentos += d.Total;
                d.Registro = numero_documento;
            }

            total_documentos_calc.DatosReporte[0].cantidad_documentos = numero_documento;
            total_documentos_calc.DatosReporte[0].total_unidades = total_unidades;
            total_documentos_calc.DatosReporte[0].total_documentos = _total_documentos;

            switch (tamano_impresion)
            {
                case Objetos.PuntoVenta.TamanosImpresionElectronica.A4:
                    frmReporte = new frmVisualizadorReportes(cRptListadoDocumentos.FILENAME_RDLC_4, total_documentos_calc, null, opciones);
                    break;
                default:
                    frmReporte = new frmVisualizadorReportes(cRptListadoDocumentos.FILENAME_RDLC_3, total_documentos_calc, null, opciones);
                    break;
            }

            frmReporte.NombreReporte = cRptListadoDocumentos.TITULO_REPORTE;
            frmReporte.CargarReporte(Objetos.Reportes.TipoReporte.ListadoComprobantes);
            return frmReporte;
        }//PrepararReporteDocumentos()

        private void frmListado_reporteDocumentos()
        {
            InvokeSiAbierto(this.RestaurarBotonImprimir);
        }

        private void dgvDocumentos_DoubleClick(object sender, EventArgs e)
        {
            if (this.dgvDocumentos.SelectedRows != null)
            {
                if (this.dgvDocumentos.SelectedRows.Count > 0)
                {
                    Int32 id_documento = Convert.ToInt32(this.dgvDocumentos.SelectedRows[0].Cells["Id"].Value);
                    if (id_documento > 0)
                    {
                        Objetos.Documento doc_prueba = new Objetos.Documento(id_documento);
                        Objetos.Documento.TipoDocum tipoDocum = (Objetos.Documento.TipoDocum)doc_prueba.Tipo_docum;
                        switch (tipoDocum)
                        {
                            case Objetos.Documento.TipoDocum.Factura:
                            case Objetos.Documento.TipoDocum.Remito:
                            case Objetos.Documento.TipoDocum.Recibo:
                                try
                                {
                                    bool imprimio = DocumentoNegocio.ImprimirDocumentoEnPantalla(this, doc_prueba);
                                }
                                catch (Exception ex)
                                {
                                    Configuracion.GrabarLogError("No se pudo imprimir el comprobante ID " + doc_prueba.Id.ToString() + " por el siguiente error: " + ex.Message, false);
                                    DialogResult will_show_frmImpresora = MessageBox.Show("Hubo una incidencia inesperada al intentar imprimir documento: ", "Imprimir desde Listado", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                                break;
                            default:
                                DialogResult will_show_frmImpresora_ = MessageBox.Show("No se puede imprimir el tipo de documento: " + doc_prueba.Tipo_docum_desc, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                        }
                    }
                }
            }
        }

        private void btnAccion_Click(object sender, EventArgs e)
        {
            this.EjecutarBotonAccion();
        }

        private void EjecutarBotonAccion()
        {
            try
            {
                if (this.dgvDocumentos.SelectedRows != null)//No acepta mas de una fila seleccionada
                {
                    if (this.dgvDocumentos.SelectedRows.Count > 0)
                    {
                        Int32 id_documento = Convert.ToInt32(this.dgvDocumentos.SelectedRows[0].Cells["Id"].Value);
                        if (id_documento > 0)
                        {
                            Objetos.Documento doc_prueba = new Objetos.Documento(id_documento);
                            if (doc_prueba.Tipo_docum == (short)Objetos.Documento.TipoDocum.Remito)
                            {
                                frmNuevoDocumento nuevaFactura = new frmNuevoDocumento(Objetos.Documento.TipoDocum.Factura, doc_prueba, true, null, true, true);
                                nuevaFactura.MdiParent = DatosGenerales.mainPrincipal;
                                nuevaFactura.StartPosition = FormStartPosition.CenterParent;
                                nuevaFactura.Confirmar_fechas_servicio = true;
                                nuevaFactura.DesimputadorDocumentoAsociado(doc_prueba);
                                Utils.MDIForm(DatosGenerales.mainPrincipal, nuevaFactura, 0, frmMain.espacioVertical, true);
                                nuevaFactura.Show();
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmListarDocumentos));
            this.gbxHasta = new System.Windows.Forms.GroupBox();
            this.dtpHasta = new System.Windows.Forms.DateTimePicker();
            this.gbxDesde = new System.Windows.Forms.GroupBox();
            this.dtpDesde = new System.Windows.Forms.DateTimePicker();
            this.gbxDocumentos = new System.Windows.Forms.GroupBox();
            this.rdbServicios = new System.Windows.Forms.RadioButton();
            this.rdbProductos = new System.Windows.Forms.RadioButton();
            this.rdbTodoConcepto = new System.Windows.Forms.RadioButton();
            this.lblTotal = new System.Windows.Forms.Label();
            this.btnAccion = new System.Windows.Forms.Button();
            this.btnImprimirListadoDocumentos = new System.Windows.Forms.Button();
            this.btnAdelante = new System.Windows.Forms.Button();
            this.btnColumnsWidth = new System.Windows.Forms.Button();
            this.btnAtras = new System.Windows.Forms.Button();
            this.dgvDocumentos = new System.Windows.Forms.DataGridView();
            this.txtTotalDocumentos = new DeltaGestion.TextBoxEx();
            this.btnListar = new System.Windows.Forms.Button();
            this.gbxTipoDocumento = new System.Windows.Forms.GroupBox();
            this.cmbTipoDocumento = new DeltaGestion.ComboBoxEx();
            this.gbxPuntoVenta = new System.Windows.Forms.GroupBox();
            this.cmbPuntoVenta = new DeltaGestion.ComboBoxEx();
            this.gbxLetra = new System.Windows.Forms.GroupBox();
            this.cmbLetra = new DeltaGestion.ComboBoxEx();
            this.gbxHasta.SuspendLayout();
            this.gbxDesde.SuspendLayout();
            this.gbxDocumentos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumentos)).BeginInit();
            this.gbxTipoDocumento.SuspendLayout();
            this.gbxPuntoVenta.SuspendLayout();
            this.gbxLetra.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxHasta
            // 
            this.gbxHasta.Controls.Add(this.dtpHasta);
            this.gbxHasta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxHasta.Location = new System.Drawing.Point(13, 11);
            this.gbxHasta.Name = "gbxHasta";
            this.gbxHasta.Size = new System.Drawing.Size(155, 44);
            this.gbxHasta.TabIndex = 0;
            this.gbxHasta.TabStop = false;
            this.gbxHasta.Text = "Hasta";
            // 
            // dtpHasta
            // 
            this.dtpHasta.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHasta.Location = new System.Drawing.Point(9, 15);
            this.dtpHasta.Name = "dtpHasta";
            this.dtpHasta.Size = new System.Drawing.Size(139, 20);
            this.dtpHasta.TabIndex = 1;
            this.dtpHasta.Tag = "";
            // 
            // gbxDesde
            // 
            this.gbxDesde.Controls.Add(this.dtpDesde);
            this.gbxDesde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxDesde.Location = new System.Drawing.Point(175, 11);
            this.gbxDesde.Name = "gbxDesde";
            this.gbxDesde.Size = new System.Drawing.Size(152, 44);
            this.gbxDesde.TabIndex = 3;
            this.gbxDesde.TabStop = false;
            this.gbxDesde.Text = "Desde";
            // 
            // dtpDesde
            // 
            this.dtpDesde.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDesde.Location = new System.Drawing.Point(6, 15);
            this.dtpDesde.Name = "dtpDesde";
            this.dtpDesde.Size = new System.Drawing.Size(139, 20);
            this.dtpDesde.TabIndex = 1;
            this.dtpDesde.Tag = "";
            // 
            // gbxDocumentos
            // 
            this.gbxDocumentos.Controls.Add(this.rdbServicios);
            this.gbxDocumentos.Controls.Add(this.rdbProductos);
            this.gbxDocumentos.Controls.Add(this.rdbTodoConcepto);
            this.gbxDocumentos.Controls.Add(this.lblTotal);
            this.gbxDocumentos.Controls.Add(this.btnAccion);
            this.gbxDocumentos.Controls.Add(this.btnImprimirListadoDocumentos);
            this.gbxDocumentos.Controls.Add(this.btnAdelante);
            this.gbxDocumentos.Controls.Add(this.btnColumnsWidth);
            this.gbxDocumentos.Controls.Add(this.btnAtras);
            this.gbxDocumentos.Controls.Add(this.dgvDocumentos);
            this.gbxDocumentos.Controls.Add(this.txtTotalDocumentos);
            this.gbxDocumentos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.gbxDocumentos.Location = new System.Drawing.Point(13, 111);
            this.gbxDocumentos.Name = "gbxDocumentos";
            this.gbxDocumentos.Size = new System.Drawing.Size(1030, 384);
            this.gbxDocumentos.TabIndex = 7;
            this.gbxDocumentos.TabStop = false;
            this.gbxDocumentos.Text = "Documentos";
            // 
            // rdbServicios
            // 
            this.rdbServicios.AutoSize = true;
            this.rdbServicios.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.rdbServicios.Location = new System.Drawing.Point(312, 16);
            this.rdbServicios.Name = "rdbServicios";
            this.rdbServicios.Size = new System.Drawing.Size(64, 17);
            this.rdbServicios.TabIndex = 8;
            this.rdbServicios.TabStop = true;
            this.rdbServicios.Text = "Servicios";
            this.rdbServicios.UseVisualStyleBackColor = true;
            // 
            // rdbProductos
            // 
            this.rdbProductos.AutoSize = true;
            this.rdbProductos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.rdbProductos.Location = new System.Drawing.Point(181, 16);
            this.rdbProductos.Name = "rdbProductos";
            this.rdbProductos.Size = new System.Drawing.Size(74, 17);
            this.rdbProductos.TabIndex = 7;
            this.rdbProductos.TabStop = true;
            this.rdbProductos.Text = "Productos";
            this.rdbProductos.UseVisualStyleBackColor = true;
            // 
            // rdbTodoConcepto
            // 
            this.rdbTodoConcepto.AutoSize = true;
            this.rdbTodoConcepto.Checked = true;
            this.rdbTodoConcepto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.rdbTodoConcepto.Location = new System.Drawing.Point(15, 16);
            this.rdbTodoConcepto.Name = "rdbTodoConcepto";
            this.rdbTodoConcepto.Size = new System.Drawing.Size(134, 17);
            this.rdbTodoConcepto.TabIndex = 6;
            this.rdbTodoConcepto.TabStop = true;
            this.rdbTodoConcepto.Text = "Mostrar Todo el Listado";
            this.rdbTodoConcepto.UseVisualStyleBackColor = true;
            // 
            // lblTotal
            // 
            this.lblTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.Location = new System.Drawing.Point(894, 354);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(36, 21);
            this.lblTotal.TabIndex = 5;
            this.lblTotal.Text = "Total:";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // btnAccion
            // 
            this.btnAccion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAccion.Image = global::DeltaGestion.Properties.Resources.nueva_factura32x32;
            this.btnAccion.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAccion.Location = new System.Drawing.Point(463, 16);
            this.btnAccion.Margin = new System.Windows.Forms.Padding(3);
            this.btnAccion.Name = "btnAccion";
            this.btnAccion.Padding = new System.Windows.Forms.Padding(1, 6, 8, 5);
            this.btnAccion.Size = new System.Drawing.Size(264, 42);
            this.btnAccion.TabIndex = 9;
            this.btnAccion.Text = "(Sin texto aún)";
            this.btnAccion.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnAccion.UseVisualStyleBackColor = true;
            this.btnAccion.Visible = false;
            this.btnAccion.Click += new System.EventHandler(this.btnAccion_Click);
            // 
            // btnImprimirListadoDocumentos
            // 
            this.btnImprimirListadoDocumentos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImprimirListadoDocumentos.Image = global::DeltaGestion.Properties.Resources.imprimir32x32;
            this.btnImprimirListadoDocumentos.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImprimirListadoDocumentos.Location = new System.Drawing.Point(732, 13);
            this.btnImprimirListadoDocumentos.Margin = new System.Windows.Forms.Padding(2);
            this.btnImprimirListadoDocumentos.Name = "btnImprimirListadoDocumentos";
            this.btnImprimirListadoDocumentos.Padding = new System.Windows.Forms.Padding(1, 8, 11, 7);
            this.btnImprimirListadoDocumentos.Size = new System.Drawing.Size(275, 44);
            this.btnImprimirListadoDocumentos.TabIndex = 4;
            this.btnImprimirListadoDocumentos.Text = " Imprimir Listado";
            this.btnImprimirListadoDocumentos.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnImprimirListadoDocumentos.UseVisualStyleBackColor = true;
            this.btnImprimirListadoDocumentos.Click += new System.EventHandler(this.btnImprimirListadoDocumentos_Click);
            // 
            // btnAdelante
            // 
            this.btnAdelante.Image = global::DeltaGestion.Properties.Resources.adelante32x32;
            this.btnAdelante.Location = new System.Drawing.Point(284, 351);
            this.btnAdelante.Margin = new System.Windows.Forms.Padding(2);
            this.btnAdelante.Name = "btnAdelante";
            this.btnAdelante.Size = new System.Drawing.Size(129, 27);
            this.btnAdelante.TabIndex = 2;
            this.btnAdelante.UseVisualStyleBackColor = true;
            this.btnAdelante.Click += new System.EventHandler(this.btnAdelante_Click);
            // 
            // btnColumnsWidth
            // 
            this.btnColumnsWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.btnColumnsWidth.Location = new System.Drawing.Point(731, 354);
            this.btnColumnsWidth.Name = "btnColumnsWidth";
            this.btnColumnsWidth.Size = new System.Drawing.Size(158, 22);
            this.btnColumnsWidth.TabIndex = 3;
            this.btnColumnsWidth.Text = "Optimizar Ancho";
            this.btnColumnsWidth.UseVisualStyleBackColor = true;
            this.btnColumnsWidth.Visible = false;
            this.btnColumnsWidth.Click += new System.EventHandler(this.btnColumnsWidth_Click);
            // 
            // btnAtras
            // 
            this.btnAtras.Image = ((System.Drawing.Image)(resources.GetObject("btnAtras.Image")));
            this.btnAtras.Location = new System.Drawing.Point(16, 351);
            this.btnAtras.Margin = new System.Windows.Forms.Padding(2);
            this.btnAtras.Name = "btnAtras";
            this.btnAtras.Size = new System.Drawing.Size(162, 27);
            this.btnAtras.TabIndex = 1;
            this.btnAtras.UseVisualStyleBackColor = true;
            this.btnAtras.Click += new System.EventHandler(this.btnAtras_Click);
            // 
            // dgvDocumentos
            // 
            this.dgvDocumentos.AllowUserToAddRows = false;
            this.dgvDocumentos.AllowUserToDeleteRows = false;
            this.dgvDocumentos.AllowUserToResizeColumns = false;
            this.dgvDocumentos.AllowUserToResizeRows = false;
            this.dgvDocumentos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.None;
            this.dgvDocumentos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDocumentos.Location = new System.Drawing.Point(16, 66);
            this.dgvDocumentos.MultiSelect = false;
            this.dgvDocumentos.Name = "dgvDocumentos";
            this.dgvDocumentos.ReadOnly = true;
            this.dgvDocumentos.RowHeadersVisible = false;
            this.dgvDocumentos.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.dgvDocumentos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDocumentos.Size = new System.Drawing.Size(998, 282);
            this.dgvDocumentos.TabIndex = 1;
            this.dgvDocumentos.SelectionChanged += new System.EventHandler(this.dgvDocumentos_SelectionChanged);
            this.dgvDocumentos.DoubleClick += new System.EventHandler(this.dgvDocumentos_DoubleClick);
            this.dgvDocumentos.Leave += new System.EventHandler(this.dgvDocumentos_Leave);
            this.dgvDocumentos.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvDocumentos_MouseClick);
            // 
            // txtTotalDocumentos
            // 
            this.txtTotalDocumentos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalDocumentos.Location = new System.Drawing.Point(890, 352);
            this.txtTotalDocumentos.Multiline = true;
            this.txtTotalDocumentos.Name = "txtTotalDocumentos";
            this.txtTotalDocumentos.ReadOnly = true;
            this.txtTotalDocumentos.SelectTextOnFocus = false;
            this.txtTotalDocumentos.Size = new System.Drawing.Size(124, 26);
            this.txtTotalDocumentos.TabIndex = 6;
            this.txtTotalDocumentos.Tag = "";
            this.txtTotalDocumentos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnListar
            // 
            this.btnListar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnListar.Image = global::DeltaGestion.Properties.Resources.impuestos32x32;
            this.btnListar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnListar.Location = new System.Drawing.Point(777, 30);
            this.btnListar.Margin = new System.Windows.Forms.Padding(3);
            this.btnListar.Name = "btnListar";
            this.btnListar.Padding = new System.Windows.Forms.Padding(1, 6, 8, 5);
            this.btnListar.Size = new System.Drawing.Size(266, 27);
            this.btnListar.TabIndex = 0;
            this.btnListar.Text = "Listar";
            this.btnListar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnListar.UseVisualStyleBackColor = false;
            this.btnListar.Click += new System.EventHandler(this.btnListar_Click);
            // 
            // gbxTipoDocumento
            // 
            this.gbxTipoDocumento.Controls.Add(this.cmbTipoDocumento);
            this.gbxTipoDocumento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.gbxTipoDocumento.Location = new System.Drawing.Point(336, 11);
            this.gbxTipoDocumento.Name = "gbxTipoDocumento";
            this.gbxTipoDocumento.Size = new System.Drawing.Size(152, 44);
            this.gbxTipoDocumento.TabIndex = 9;
            this.gbxTipoDocumento.TabStop = false;
            this.gbxTipoDocumento.Text = "Tipo D.";
            // 
            // cmbTipoDocumento
            // 
            this.cmbTipoDocumento.CancelKeys = false;
            this.cmbTipoDocumento.FormattingEnabled = true;
            this.cmbTipoDocumento.Location = new System.Drawing.Point(8, 15);
            this.cmbTipoDocumento.Name = "cmbTipoDocumento";
            this.cmbTipoDocumento.Size = new System.Drawing.Size(140, 21);
            this.cmbTipoDocumento.TabIndex = 1;
            // 
            // gbxPuntoVenta
            // 
            this.gbxPuntoVenta.Controls.Add(this.cmbPuntoVenta);
            this.gbxPuntoVenta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxPuntoVenta.Location = new System.Drawing.Point(493, 11);
            this.gbxPuntoVenta.Name = "gbxPuntoVenta";
            this.gbxPuntoVenta.Size = new System.Drawing.Size(152, 44);
            this.gbxPuntoVenta.TabIndex = 10;
            this.gbxPuntoVenta.TabStop = false;
            this.gbxPuntoVenta.Text = "Punto Venta";
            // 
            // cmbPuntoVenta
            // 
            this.cmbPuntoVenta.CancelKeys = false;
            this.cmbPuntoVenta.FormattingEnabled = true;
            this.cmbPuntoVenta.Location = new System.Drawing.Point(8, 15);
            this.cmbPuntoVenta.Name = "cmbPuntoVenta";
            this.cmbPuntoVenta.Size = new System.Drawing.Size(140, 21);
            this.cmbPuntoVenta.TabIndex = 1;
            // 
            // gbxLetra
            // 
            this.gbxLetra.Controls.Add(this.cmbLetra);
            this.gbxLetra.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxLetra.Location = new System.Drawing.Point(651, 11);
            this.gbxLetra.Name = "gbxLetra";
            this.gbxLetra.Size = new System.Drawing.Size(112, 44);
            this.gbxLetra.TabIndex = 11;
            this.gbxLetra.TabStop = false;
            this.gbxLetra.Text = "Letra";
            // 
            // cmbLetra
            // 
            this.cmbLetra.CancelKeys = false;
            this.cmbLetra.FormattingEnabled = true;
            this.cmbLetra.Location = new System.Drawing.Point(8, 15);
            this.cmbLetra.Name = "cmbLetra";
            this.cmbLetra.Size = new System.Drawing.Size(108, 21);
            this.cmbLetra.TabIndex = 1;
            // 
            // frmListarDocumentos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1054, 504);
            this.Controls.Add(this.gbxPuntoVenta);
            this.Controls.Add(this.gbxLetra);
            this.Controls.Add(this.gbxTipoDocumento);
            this.Controls.Add(this.gbxDocumentos);
            this.Controls.Add(this.gbxHasta);
            this.Controls.Add(this.btnListar);
            this.Controls.Add(this.gbxDesde);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmListarDocumentos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Listar Documentos Generados";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmListarDocumentos_FormClosing);
            this.Shown += new System.EventHandler(this.frmListarDocumentos_Shown);
            this.gbxHasta.ResumeLayout(false);
            this.gbxDesde.ResumeLayout(false);
            this.gbxDocumentos.ResumeLayout(false);
            this.gbxDocumentos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumentos)).EndInit();
            this.gbxTipoDocumento.ResumeLayout(false);
            this.gbxPuntoVenta.ResumeLayout(false);
            this.gbxLetra.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void CargarDocumentos()
        {
            this.dgvDocumentos.DataSource = null;
            this.dgvDocumentos.Rows.Clear();
            this.dgvDocumentos.Columns.Clear();
            this.dgvDocumentos.Enabled = false;
            this.dgvDocumentos.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.dgvDocumentos.Font = new Font(this.dgvDocumentos.Font.FontFamily, 8.25F);

            if (this.cmbTipoDocumento.Text == DatosGenerales.texto_seleccionar)
            {
                this.documentos_a_mostrar = this.documentos_buscados;
            }
            else
            {
                Objetos.Documento.TipoDocum documentBuscar = (Objetos.Documento.TipoDocum)this.cmbTipoDocumento.SelectedValue;
                this.documentos_a_mostrar = new List<Objetos.Documento.TipoDocum>();
                this.documentos_a_mostrar.Add(documentBuscar);
            }

            this.estadoFiltroConceptos(true);

            if (Convert.ToString(this.cmbLetra.SelectedValue) != DatosGenerales.texto_seleccionar)
            {
                this.letra = (string)this.cmbLetra.SelectedValue;
            }
            else
            {
                this.letra = null;
            }

            this.id_punto_venta = Convert.ToInt16(this.cmbPuntoVenta.SelectedValue);
            if (id_punto_venta > 0)
            {
                Objetos.PuntoVenta pventa = new Objetos.PuntoVenta(id_punto_venta);
                this._proponeComandera = PuntoVentaNegocio.AceptaComandera(pventa);
                this.tamano_comandera = pventa.TamanoImpresion;
                this.impresora_propuesta = pventa.Impresora_local;
            }
            else
            {
                this._proponeComandera = false;
                foreach (Objetos.PuntoVenta d in DatosGenerales.puntos_venta)
                {
                    this._proponeComandera = PuntoVentaNegocio.AceptaComandera(d);
                    if (this._proponeComandera)
                    {
                        this.tamano_comandera = d.TamanoImpresion;
                        this.impresora_propuesta = d.Impresora_local;
                        break;
                    }
                }
            }

            reporte = Objetos.Reportes.ReporteDocumentosGenerados(null, this.documentos_a_mostrar, this.dtpDesde.Value, this.dtpHasta.Value, true, letra,id_punto_venta, false);

            filas_reporte = new BindingList<Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>(reporte.FilasReporte);
            filas_filtradas = new BindingList<Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>(filas_reporte);
            saldo_filtrado = reporte.DatosReporte[0].total_documentos;

            //Cambiar  el Titulo
            reporte.DatosReporte[0].titulo = Textos.titulo_reporte_listar_documentos;

            this.FiltrarDocumentos();
        }

        private void RestaurarBotonImprimir()
        {
            //Habilitar Boton
            this.btnImprimirListadoDocumentos.Text = txtImprimirDocumentos;
            this.btnImprimirListadoDocumentos.Padding = new Padding(1, 8, paddingImprimirDocumentos, 7);
            this.btnImprimirListadoDocumentos.Enabled = true;

            this.btnImprimirListadoDocumentos.Focus();
        }
    }
}
