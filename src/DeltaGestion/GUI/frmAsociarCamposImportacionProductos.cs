using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmAsociarCamposImportacionProductos : FormEx
    {
        #region Variables privadas de la clase
        /// <summary>
        /// Flags para saber si los campos DataGridView se encuentran cargando datos
        /// </summary>
        private bool _dgvMonedas_sinRefrescar = false;
        /// <summary>
        /// Each flag belongs to the grid of the same name, as with the currencies flag above. Keep
        /// one flag per grid so that loading one grid does not silence the handlers of another.
        /// </summary>
        private bool _dgvManejoStock_sinRefrescar = false;
        private bool _dgvImpInternos_sinRefrescar = false;
        private bool _dgvPesables_sinRefrescar = false;

        /// <summary>
        /// Variables donde se guardara el nombre de las columnas 
        /// </summary>
        private static string columna_codigo_importacion = "Codigo_Importacion";
        /// <summary>
        /// The same three column names are used for all four association tables. Renaming one here
        /// changes it for every tab, so any code that reads columns by name must use these fields
        /// rather than literals.
        /// </summary>
        private static string columna_codigo_local = "Codigo_Local";
        /// <summary>
        /// This holds the local description shown to the user, while the local code column holds
        /// the key that is saved in the associations.
        /// </summary>
        private static string columna_valor_local = "Valor_Local";
        /// <summary>
        /// Tabla donde se almacenaran todos los manejos de stock disponibles
        /// </summary>
        private Dictionary<short, string> manejo_stock = new Dictionary<short, string>();

        /// <summary>
        /// Tabla donde se almacenaran todos los tipos de impuestos internos 
        /// </summary>
        private Dictionary<short, string> tipo_impuesto_interno = new Dictionary<short, string>();

        /// <summary>
        /// Tabla donde se almacenaran todos los indicadores pesables
        /// </summary>
        private Dictionary<short, string> indicador_pesable = new Dictionary<short, string>();

        /// <summary>
        /// Estructura de datos donde se guardara toda la información de las Monedas Asociadas 
        /// </summary>
        public Dictionary<string, Moneda> Monedas_asociadas = new Dictionary<string, Moneda>();

        /// <summary>
        /// Estructura de datos donde se guardara toda la información de los  Manejos asociadas 
        /// </summary>
        public Dictionary<string, short> Manejos_asociados = new Dictionary<string, short>();

        /// <summary>
        /// Estructura de datos donde se guardara toda la información de los Tipos de Impuestos Internos asociadas 
        /// </summary>
        public Dictionary<string, short> Tipos_Imp_Internos_asociados = new Dictionary<string, short>();

        /// <summary>
        /// Estructura de datos donde se guardara toda la información de los Indicadores Pesables asociados 
        /// </summary>
        public Dictionary<string, short> Indi_Pesables_asociados = new Dictionary<string, short>();


        /// <summary>
        /// Tabla donde se almacenaran los codigo y el valor de las monedas asociadas
        /// </summary>
        private DataTable tablaMonedasAsociadas;

        /// <summary>
        /// Tabla donde se almacenaran los codigo y el valor de los  manejos asociados
        /// </summary>
        private DataTable tablaManejosAsociados;

        /// <summary>
        /// Tabla donde se almacenaran los codigo y el valor del tipo de impuesto interno asociados
        /// </summary>
        private DataTable tablaTiposIntInternosAsociados;

        /// <summary>
        /// Tabla donde se almacenaran los codigo y el valor del indicador pesable asociados
        /// </summary>
        private DataTable tablaIndiPesableAsociados;
        #endregion
      
        /// <summary>
        /// Being static, this reference is shared by every use of the form and outlives any single
        /// window. A disposed form left here stays referenced until it is replaced.
        /// </summary>
        private static frmAsociarCamposImportacionProductos _instance;

        #region Controles
        /// <summary>
        /// This is the designer's container for components. It is the one to dispose with the form.
        /// </summary>
        private IContainer components;
        private TabControl tabControl1;
        /// <summary>
        /// Each mapping tab repeats one layout: an entry group with a text box for the imported
        /// code, a combo for the local value and an associate button, plus a grid group with remove
        /// and size buttons.
        /// </summary>
        private TabPage tabMoneda;
        private GroupBox gbxCodigosValoresMoneda;
        private Label label1;
        private DataGridView dgvMonedas;
        private GroupBox gbxMonedas;
        private Label label3;
        private TextBoxEx txtMoneda;
        private Label label2;
        private ComboBoxEx cmbMoneda;
        private Label label4;
        private Label label5;
        private Button btnAsociarMoneda;
        private Button btnRemoverMoneda;
        private Button btnMedidasMonedas;
        private Button btnAceptar;
        /// <summary>
        /// This tab holds the choice of the target price list, not a code mapping.
        /// </summary>
        private TabPage tabOtros;
        private Label label7;
        private Label label6;
        private Label label8;
        private ComboBoxEx cmbListas;
        /// <summary>
        /// The stock handling tab follows the currency layout. Its combo is filled from the stock
        /// handling table above.
        /// </summary>
        private TabPage tabManejoStock;
        private GroupBox gbxCodigosValoresManejoStock;
        private Label label9;
        private Button btnAsociarManejoStock;
        private Label label10;
        private Label label11;
        private TextBoxEx txtManejoStock;
        private Label label12;
        private ComboBoxEx cmbManejoStock;
        private Label label13;
        private GroupBox gbxManejoStock;
        private Button btnMedidasManejoStock;
        private Button btnRemoverManejoStock;
        private DataGridView dgvManejoStock;
        /// <summary>
        /// The internal tax types tab follows the same layout, filled from the internal tax types
        /// table.
        /// </summary>
        private TabPage tabImpuestorInternos;
        private GroupBox gbxCodigosValoresImpInternos;
        private Label label14;
        private Button btnAsociarTipoImpInterno;
        private Label label15;
        private Label label16;
        private TextBoxEx txtTipoImpInterno;
        private Label label17;
        private ComboBoxEx cmbTipoImpInterno;
        private Label label18;
        private GroupBox gbxImpInternos;
        private Button btnMedidasImpInternos;
        private Button btnRemoverImpInterno;
        private DataGridView dgvImpInternos;
        /// <summary>
        /// The weighable indicators tab follows the same layout, filled from the weighable
        /// indicators table.
        /// </summary>
        private TabPage tabPesables;
        private GroupBox gbxCodigosValoresPesables;
        private Label label19;
        private Button btnAsociarIndicadorPesable;
        private Label label20;
        private Label label21;
        private TextBoxEx txtIndicadorPesable;
        private Label label22;
        private ComboBoxEx cmbIndicadorPesable;
        private Label label23;
        private GroupBox gbxPesables;
        private Button btnMedidasPesables;
        private Button btnRemoverIndicador;
        private DataGridView dgvPesables;
        #endregion
    }
}
