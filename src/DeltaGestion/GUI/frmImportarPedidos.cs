/*
 * This form prepares a preview of imported order lines, which the file's imports and fields tie to
 * a configured Excel path. Setup builds an all-string table, fills the path and VAT combos from
 * configuration, and then picks a starting path. The grid is formatted from the table's columns.
 * Combo events are detached while defaults are set and re-attached before the path is chosen.
 * Callers get one shared instance through GetInstance.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using ExcelDataReader;
using System.Runtime.CompilerServices;

namespace DeltaGestion.GUI
{
    public partial class frmImportarPedidos : FormEx
    {

        /// <summary>
        /// Backing field for NuevoEstado. The explicit accessors below combine handlers into it, so
        /// it stays null until the first subscriber is added.
        /// </summary>
        private DelegadoNuevoEstado nuevoEstadoDelegado;
        private DelegadoTareaFinalizada finishedCallback;

        public event DelegadoNuevoEstado NuevoEstado
        {
            add { nuevoEstadoDelegado += value; }
            remove { nuevoEstadoDelegado -= value; }
        }

        public event DelegadoTareaFinalizada TareaFinalizada
        {
            add { finishedCallback += value; }
            remove { finishedCallback -= value; }
        }

        private string ruta_excel;
        private int NoAplicaIndex;


        private DataTable tablaArticulosImportados;
        private Objetos.Entidad clientePedido;

        /// <summary>
        /// Shared instance handed out by GetInstance. The public constructor can still create
        /// other, separate instances.
        /// </summary>
        private static frmImportarPedidos _instance;


        public frmImportarPedidos()
        {
            InitializeComponent();
        }

        public static frmImportarPedidos GetInstance()
        {
            // Created on the first call. Every later call returns that same object.
            if (_instance == null)
            {
                _instance = new frmImportarPedidos();
            }

            return _instance;
        }

        private void PrepararFormulario()
        {
            this.estadoPrevisualizacion(false);
            // The combo handlers are detached here so that filling and pre-selecting the path and
            // VAT combos below does not fire them mid-setup.
            desuscribirEventosCombo();

            #region Inicializar Tabla de Importacion

            // A fresh table on each preparation discards any previously imported rows. Every
            // column is typed String, so the table holds cell values as text.
            tablaArticulosImportados = new DataTable();
            // Pedido y Codigo van de primeros porque sino ocurre el BUG de que al ver los datos seleccionados en el combobox los otros 2 se rompen
            tablaArticulosImportados.Columns.Add(C_P_NUMERO, typeof(String));
            tablaArticulosImportados.Columns.Add(C_A_CODIGO, typeof(String));
            tablaArticulosImportados.Columns.Add(C_COD_CLIENTE, typeof(String));
            tablaArticulosImportados.Columns.Add(C_A_DESCRIPCION, typeof(String));
            tablaArticulosImportados.Columns.Add(C_CANTIDAD, typeof(String));
            tablaArticulosImportados.Columns.Add(C_LL_PRECIO, typeof(String));

            #endregion

            prepararControles();

            #region Setear valores predeterminados
            Dependencia.ColocarValoresEnCombo(cmbRutaArchivo, Configuracion.RutasExcelPedidos);

            Dependencia.ColocarValoresEnCombo(cmbIVADefecto, DatosGenerales.ivas);
            Dependencia.SeleccionarItemEnCombo(cmbIVADefecto, IVA.IVA_TASA_GENERAL);

            chkIVAIncluido.Checked = Configuracion.ExcelPedidosIncluyeIVA;
            // The default-VAT group is usable only when the configuration says prices include VAT,
            // matching the checkbox's initial state.
            gbxIVADefecto.Enabled = Configuracion.ExcelPedidosIncluyeIVA;

            #endregion
            // Re-attached before the path is selected, so the selection below does run the combo
            // handlers.
            suscribirEventosCombo();

            // Seleccionar la 1er ruta cuando se abre el formulario
            if (!String.IsNullOrEmpty(Configuracion.RutaExcelPedidosSeleccionada))
            {
                // The saved path wins. If it is empty, the first configured path is used. If there
                // are no paths, nothing is selected.
                cmbRutaArchivo.Text = Configuracion.RutaExcelPedidosSeleccionada;
            }
            else if (cmbRutaArchivo.Items.Count > 0)
            {
                cmbRutaArchivo.SelectedIndex = 0;
            }

            // Repeated after the path selection, so the form ends setup with the preview disabled.
            estadoPrevisualizacion(false);
        }

        private void FormatearGrilla()
        {
            Dependencia.FormatearGrilla(dgvPrevisualizacion, tablaArticulosImportados);


            Dependencia.HabilitarOrdenamiento(dgvPrevisualizacion, false);

            // Columns are matched by name. Any column not listed keeps the grid's default style.
            foreach (DataGridViewColumn Col in dgvPrevisualizacion.Columns)
            {
                String NombreColumna = Col.Name;

                switch (NombreColumna)
                {
                    case C_FECHA:
                        Col.Visible = false;
                        break;
                    case C_P_NUMERO:
                        Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        break;
                    case C_A_CODIGO:
                        Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        break;
                    case C_COD_CLIENTE:
                        Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        break;
                    case C_A_DESCRIPCION:
                        Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        break;
                    case C_CANTIDAD:
                        // Quantity and price both use the company numeric format string.
                        Col.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                        Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        break;
                    case C_LL_PRECIO:
                        Col.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                        Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        break;
                }
            }
        }
    }
}
