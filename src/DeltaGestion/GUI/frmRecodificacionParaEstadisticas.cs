/*
 * Prompts for an article code when the form is first shown, then builds a report of sales
 * documents for that article within the chosen date range, grouped by date and article. A listing
 * runs again when the button is clicked, when Enter is pressed in the code box, and each time a
 * document is emitted; the last of these comes from the handler subscribed in the constructor and
 * removed on closing. At most one form is handed out through GetInstance. The same static field is
 * cleared on closing, so the next call builds a new form.
 */
namespace DeltaGestion.GUI
{
    #region USINGS
    using DeltaGestion.Negocio;
    using DeltaGestion.Objetos;
    using static DeltaGestion.Objetos.Documento;
    using static DeltaGestion.Objetos.Proveedor;
    using DeltaGestion.Properties;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    #endregion

    public partial class frmRecodificacionParaEstadisticas : FormEx
    {
        #region ATRIBUTOS
        /// <summary>
        /// Set by GetInstance and reset to null in FormClosing; while it is non-null, GetInstance
        /// returns this same form.
        /// </summary>
        private static frmRecodificacionParaEstadisticas _instance;

        private DeltaGestion.Objetos.ReporteDocumentosGeneradosAgrupados reporte;
        private string gbxDocumentosDescripcion = string.Empty;
        private List<TipoDocum> documentos_buscados;
        private bool _proponeComandera;
        private DeltaGestion.Objetos.PuntoVenta.TamanosImpresionElectronica tamano_comandera;
        private Articulo filtro_articulo;

        //Variables para Fitros/Ordenamientos
        private string columna_orden = ColumnaListado.cod_dom.ToString();
        /// <summary>Columns the listing can be ordered by.</summary>
        private enum ColumnaListado { cod_dom }

        private string impresora_propuesta = string.Empty;
        #endregion

        #region CONSTRUCTOR



        public frmRecodificacionParaEstadisticas()
        {
            InitializeComponent();

            Utils.SetearRangoFechaMesAnterior(dtpDesde, dtpHasta);

            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnListar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            // Every listing passes this same list of three document types to the report.
            this.documentos_buscados = new List<TipoDocum>()
            {
                TipoDocum.Factura,
                TipoDocum.Remito,
                TipoDocum.Consignacion

            };
            List<TipoDocum> documentos_omitidos = DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(documentos_buscados);

            CargarPuntosVenta();

            // FormClosing removes this handler, so a closed form is no longer relisted when a
            // document is emitted.
            DatosGenerales.documentoEmitido += DatosGenerales_documentoEmitido;
        }

        /// <summary>
        /// Creates the form on the first call and returns the stored one afterwards, until closing
        /// clears it.
        /// </summary>
        public static frmRecodificacionParaEstadisticas GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmRecodificacionParaEstadisticas();
            }
            return _instance;
        }

        #endregion

        #region EVENTOS
        #region INICIALIZACION DEL FORMULARIO
        #region FORM
        /// <summary>
        /// ListarDocumentos restores the wait cursor set here to the default once the report is
        /// built.
        /// </summary>
        private void frmRecodificacionParaEstadisticas_Shown(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            frmInputText filtro = new frmInputText("Buscar", "Código", null, chxCaseSensitive: false, chxCoincidirInicioDelTexto: true);
            DialogResult dr = filtro.ShowDialog(this, true);
            // If the dialog is cancelled or the code is empty, the form closes without listing
            // anything.
            if (filtro.dato_confirmado == false || string.IsNullOrEmpty(filtro.dato))
            {
                MessageBoxEx.Show(this, "No se eligió el criterio de filtro", Configuracion.Parametros.Rsocial, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.Close();
                return;
            }
            txtCodigo.Text = filtro.dato;
            filtro_articulo = new Articulo(txtCodigo.Text, null);
            ListarDocumentos();
        }

        private void frmRecodificacionParaEstadisticas_FormClosing(object sender, FormClosingEventArgs e)
        {
            DatosGenerales.documentoEmitido -= DatosGenerales_documentoEmitido;
            _instance = null;
        }

        #endregion
        #endregion
        private void CargarPuntosVenta()
        {
            List<PuntoVenta> TiposPV = PuntoVentaNegocio.Listar();
            TiposPV.Add(new PuntoVenta() { Numero_en_letras = "TODOS" });
            CargarListaEnDataGridViewColumnCombobox(TiposPV, DatosGenerales.puntos_venta);
        }
        #endregion
        #region EVENTOS DE GESTION DE DOCUMENTOS
        /// <summary>
        /// The entity id is ignored, so any emitted document triggers a full relisting with the
        /// current dates and code.
        /// </summary>
        void DatosGenerales_documentoEmitido(int id_entidad)
        {
            ListarDocumentos();
        }
        #endregion
        #region EVENTOS DE FILTROS Y ORDENAMIENTOS
        private void btnListar_Click(object sender, EventArgs e)
        {
            ListarDocumentos();
        }
        #endregion

        private void ListarDocumentos()
        {
            // A negative result means Hasta is earlier than Desde (for example Desde 10/03 and
            // Hasta 01/03), so the report is not built.
            if (DateTime.Compare(dtpHasta.Value, dtpDesde.Value) < 0)
            {
                DialogResult dr = MessageBoxEx.Show(this, "La fecha hasta no puede ser menor que la fecha desde", Configuracion.Parametros.Rsocial, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // An empty code stops the listing before the query runs and returns focus to the box.
            if (String.IsNullOrEmpty(txtCodigo.Text))
            {
                DialogResult dr = MessageBoxEx.Show(this, "El Código del artículo solicitado está en blanco", Configuracion.Parametros.Rsocial, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                txtCodigo.Focus();
                return;
            }

            // Keeps the current font family and sets the size back to 8.25.
            gbxTipoSeleccion.Font = new Font(gbxTipoSeleccion.Font.FontFamily, 8.25F);

            List<TipoDocum> tipos_documentos_a_usar = documentos_buscados;
            // The article is read again from the code box, so a code typed after the first show
            // is the one listed.
            filtro_articulo = new Articulo(txtCodigo.Text, null);

            _proponeComandera = false;

            // Groups by date and article, filters on filtro_articulo, and orders by columna_orden,
            // which holds "cod_dom".
            reporte = Reportes.ReporteDocumentosGeneradosAgrupados(ReporteDocumentosGeneradosAgrupados.AgrupadoPor.FechasArticulo, tipos_documentos_a_usar, dtpDesde.Value, dtpHasta.Value, false, null, 0, true, filtro_articulo, columna_orden, false, false);
            Cursor = Cursors.Default;
            // Indexing at zero requires the built report to contain at least one data entry.
            reporte.DatosReporte[0].titulo = "REPORTE DE VENTAS RECODIFICADAS PARA ESTADISTICAS DGI DEL ";
            // The code is selected so that the next code typed replaces it.
            txtCodigo.SelectAll();
            txtCodigo.Focus();
        }

        private void txtCodigo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is the carriage return sent by Enter. Marking it handled keeps the key
            // from reaching the text box.
            if (Convert.ToInt16(e.KeyChar) == 13)
            {
                e.Handled = true;
                ListarDocumentos();
            }
        }

        #region OVERRIDES
        /// <summary>
        /// Disposes the designer's components container before the base form releases its own
        /// resources.
        /// </summary>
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
        #endregion
    }
}
