/*
 * Shows a support window where the user picks one maintenance action (backups, restores, sending
 * backups, Excel exports, the table editor, consolidation or invariant checks) from a combo box
 * and runs it with a button. The constructor fills a dictionary that maps each option to its
 * visible label. ArmarOpcionesCombo then adds one more entry for automatic remote backup,
 * depending on the current configuration, and binds the dictionary to the combo. GetInstance hands
 * out one shared form, and the button hands control to ejecutarOpcion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Data.OleDb;
using System.Security.Cryptography;
using System.Management;
using System.Windows.Forms.VisualStyles;
using System.IO.Ports;
using System.ComponentModel;



using MySql.Data.MySqlClient;
using Newtonsoft.Json;


namespace DeltaGestion.GUI
{
    public partial class frmSoporte : FormEx
    {
        /// <summary>
        /// The one shared form returned by GetInstance; it is created on first request and reused
        /// after that.
        /// </summary>
        private static frmSoporte _instance;
        public delegate void DelegadoNuevoEstado(string estado);
        public event DelegadoNuevoEstado NuevoEstado;
        
        public delegate void DelegadoTareaFinalizada(object sender);
        public event DelegadoTareaFinalizada TareaFinalizada;

        /// <summary>
        /// Action text for the automatic remote backup option; ArmarOpcionesCombo overwrites it
        /// from the configuration each time it runs.
        /// </summary>
        private string accion_respaldo_remoto_auto = "Ejecutar Respaldo";
        /// <summary>
        /// Keyed by option, so assigning a key twice replaces its label instead of adding a second
        /// entry; the combo shows these labels and uses the keys as values.
        /// </summary>
        private Dictionary<OpcionesSoporte,string> opcionesCombo;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private ComboBoxEx cmbOpciones;
        private System.Windows.Forms.Button btnEjecutar;

        public frmSoporte()
        {

            this.opcionesCombo = new Dictionary<OpcionesSoporte, string>();
            opcionesCombo[OpcionesSoporte.RESPALDO_LOCAL] = "Respaldar Datos";
            opcionesCombo[OpcionesSoporte.RESPALDO_REMOTO] = "Respaldar Datos Remotamente";
            opcionesCombo[OpcionesSoporte.RESTAURAR_LOCAL] = "Restaurar Datos";
            opcionesCombo[OpcionesSoporte.RESTAURAR_ONLINE] = "Restaurar Datos Online";
            opcionesCombo[OpcionesSoporte.RESTAURAR_HTTP] = "Restaurar Datos Remotos";
            opcionesCombo[OpcionesSoporte.RESTAURAR_HTTP_PRUEBA] = "Restaurar Datos Remotos (Prueba) ";
            opcionesCombo[OpcionesSoporte.RESTAURAR_RESPALDO_ACTUAL] = "Restaurar respaldo guardado por Online Services";
            this.opcionesCombo[OpcionesSoporte.RESTAURAR_RESPALDO_ACTUAL_PRUEBA] = "Restaurar respaldo guardado por Online Services (Prueba)";
            opcionesCombo[OpcionesSoporte.ENVIAR_RESPALDO] = "Enviar respaldo de datos manualmente";
            opcionesCombo[OpcionesSoporte.ENVIAR_RESPALDO_PRUEBA] = "Enviar respaldo de datos manualmente (PRUEBA)";
            opcionesCombo[OpcionesSoporte.ENVIAR_RESPALDO_REST] = "Enviar respaldo de datos manualmente (REST)";
            opcionesCombo[OpcionesSoporte.ENVIAR_RESPALDO_PRUEBA_REST] = "Enviar respaldo de datos manualmente (PRUEBA+REST)";
            opcionesCombo[OpcionesSoporte.GENERAR_EXCEL_SALIDAS] = "Generar planilla Excel de Notas/Facturas/Tickets";
            opcionesCombo[OpcionesSoporte.GENERAR_EXCEL_CC] = "Generar planilla Excel de Movimientos";
            opcionesCombo[OpcionesSoporte.GENERAR_EXCEL_CLIENTES] = "Generar planilla Excel de Clientes";
            opcionesCombo[OpcionesSoporte.GENERAR_EXCEL_PROVEEDORES] = "Generar planilla Excel de Proveedores";
            opcionesCombo[OpcionesSoporte.GENERAR_EXCEL_ARTICULOS] = "Generar planilla Excel de Artículos";
            opcionesCombo[OpcionesSoporte.GENERAR_EXCEL_COMPRAS] = "Generar planilla Excel de Compras";                           
            opcionesCombo[OpcionesSoporte.EDITOR_TABLA] = "Editor de Tablas";
            opcionesCombo[OpcionesSoporte.GENERAR_CONSOLIDADO] = "Crear Consolidado del Periodo Actual";
            opcionesCombo[OpcionesSoporte.EJECUTAR_INVARIANTES] = "Ejecutar Chequeo de Invariantes";
            

            // Binding comes after InitializeComponent because ArmarOpcionesCombo works on the
            // combo control.
            InitializeComponent();
            ArmarOpcionesCombo();
        }

        /// <summary>
        /// Repeated calls return the same form, so any state it holds carries over between uses.
        /// </summary>
        public static frmSoporte GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmSoporte();
            }
            return _instance;
        }
               

        #region Métodos

        /// <summary>
        /// The index parameter selects an item after rebinding; the default -1 leaves the selection
        /// as the binding sets it, while 2 would select the third pair.
        /// </summary>
        private void ArmarOpcionesCombo(int index = -1)
        {
            // Only one of the two automatic remote backup keys is written on each call: the
            // "deactivate" entry when the setting equals RemotoAutoOn, otherwise the "activate"
            // entry.
            if (Configuracion.ValorRespaldoRemotoAutomatico == Configuracion.RemotoAutoOn)
            {
                accion_respaldo_remoto_auto = "Ejecutar Respaldo";
                opcionesCombo[OpcionesSoporte.RESPALDO_REMOTO_AUTO] = "Desactivar Respaldo Online Services";

            }
            else
            {
                accion_respaldo_remoto_auto = "Activar tarea para respaldar datos remotamente";
                opcionesCombo[OpcionesSoporte.RESPALDO_REMOTO_AUTO_ON] = "Activar Respaldo Online Services";
            }

            //Limpio la lista del combo
            cmbOpciones.DataSource = null;
            // DataSource is cleared first because WinForms does not allow changing Items while a
            // data source is bound.
            cmbOpciones.Items.Clear();
            
            //Cargo las opciones en el combo
            cmbOpciones.DataSource = opcionesCombo.ToList();
            // Each bound item is a KeyValuePair, so "Key" yields the option and "Value" yields its
            // label.
            cmbOpciones.ValueMember = "Key";
            cmbOpciones.DisplayMember = "Value";
            
            if (index >= 0)
            {
                this.cmbOpciones.SelectedIndex = index;
            }
        }
        #endregion

        private void frmSoporte_Shown(object sender, EventArgs e)
        {

            // Focusing the execute button lets the user run the default selection with the
            // keyboard right after the window opens.
            btnEjecutar.Focus();
        }



        private void btnEjecutar_Click(object sender, EventArgs e)
        {
            ejecutarOpcion();
        }


    }
}
