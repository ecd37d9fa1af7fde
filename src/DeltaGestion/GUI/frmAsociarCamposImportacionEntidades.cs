/*
 * Builds one shared form with five tabs, names each tab from the TablasImportacion entity list,
 * and creates one three-column DataTable per tab. GetInstancia hands out that shared form and
 * makes a new one only when none exists or the last one was disposed. The constructor must call
 * InitializeComponent first, because it reads column names from the grids that call creates and
 * copies them into static fields. The tables are then built from whatever names those statics hold
 * at that moment. The public dictionaries are only declared; the constructor leaves them null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using DeltaGestion.Misc;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmAsociarCamposImportacionEntidades : FormEx
    {
        /// <summary>
        /// Backing field for GetInstancia; being static, one form is shared by every caller in the
        /// process.
        /// </summary>
        private static frmAsociarCamposImportacionEntidades _instance;
        /// <summary>
        /// These three names are static, so every constructor run overwrites them for all
        /// instances, and each assignment block below replaces the previous values.
        /// </summary>
        private static string columna_codigo_importacion;
        private static string columna_codigo_local;
        private static string columna_valor_local;

        /// <summary>
        /// Public mapping tables keyed by string, one per tab. Nothing here creates them, so each
        /// is null after construction until something assigns it.
        /// </summary>
        public Dictionary<string, sbyte> Inscripciones_asociadas;
        public Dictionary<string, CondicionVenta> Condiciones_asociadas;
        public Dictionary<string, Provincia> Provincias_asociadas;
        public Dictionary<string, Pais> Paises_asociados;
        public Dictionary<string, ListaPrecio> ListasPrecio_asociadas;
        /// <summary>
        /// One table per tab, each with the three string columns added in the constructor; they are
        /// created once per form instance.
        /// </summary>
        private System.Data.DataTable tablaInscripcionesAsociadas;
        private System.Data.DataTable tablaCondicionesAsociadas;
        private System.Data.DataTable tablaProvinciasAsociadas;
        private System.Data.DataTable tablaPaisesAsociadas;
        private System.Data.DataTable tablaListasPrecioAsociadas;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabTipoInscripcion;
        private System.Windows.Forms.TabPage tabCondicionVenta;
        private System.Windows.Forms.TabPage tabProvincias;
        private System.Windows.Forms.TabPage tabPaises;
        private System.Windows.Forms.TabPage tabListasPrecio;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dgvTiposInscripcion;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label3;
        private TextBoxEx txtTipoInscripcion;
        private System.Windows.Forms.Label label2;
        private ComboBoxEx cmbTipoInscripcion;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnAsociarTipoInscripcion;
        private System.Windows.Forms.Button btnRemoverTipoInscripcion;
        private System.Windows.Forms.Button btnMedidasInscripciones;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnRemoverCondicionVenta;
        private System.Windows.Forms.DataGridView dgvCondicionesVenta;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnAsociarCondicionVenta;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private TextBoxEx txtCondicionVenta;
        private System.Windows.Forms.Label label9;
        private ComboBoxEx cmbCondicionVenta;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button btnRemoverProvincia;
        private System.Windows.Forms.DataGridView dgvProvincias;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnAsociarProvincia;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private TextBoxEx txtProvincia;
        private System.Windows.Forms.Label label14;
        private ComboBoxEx cmbProvincia;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button btnRemoverPais;
        private System.Windows.Forms.DataGridView dgvPaises;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button btnAsociarPais;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private TextBoxEx txtPais;
        private System.Windows.Forms.Label label19;
        private ComboBoxEx cmbPais;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Button btnRemoverLista;
        private System.Windows.Forms.DataGridView dgvListas;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button btnAsociarLista;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private TextBoxEx txtLista;
        private System.Windows.Forms.Label label24;
        private ComboBoxEx cmbListas;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Button btnAceptar;

        /// <summary>
        /// Returns the shared form, creating it on first use. The IsDisposed check matters because
        /// closing a form opened with Show disposes it, and reusing a disposed form would throw
        /// when shown again. Not synchronized, so it is meant for the UI thread.
        /// </summary>
        public static frmAsociarCamposImportacionEntidades GetInstancia()
        {
            if (_instance == null || _instance.IsDisposed)
                _instance = new frmAsociarCamposImportacionEntidades();
            return _instance;
        }
    
        /// <summary>
        /// Order matters here: controls first, then the column names read from them, then the
        /// DataTables that use those names.
        /// </summary>
        public frmAsociarCamposImportacionEntidades()
        {
            // Must run before anything else, since the grid column lookups below need the columns
            // this call creates; a missing column name would leave the lookup without a column to
            // read Name from.
            InitializeComponent();
    
            // Reading Name from the column found by that name gives back the grid's own column
            // name, so the statics match the grid exactly.
            columna_codigo_importacion = dgvTiposInscripcion.Columns["codigo_importacion"].Name;
            columna_codigo_local = dgvTiposInscripcion.Columns["codigo_local"].Name;
            columna_valor_local = dgvTiposInscripcion.Columns["valor_local"].Name;
    
            // Finds the index of the entity constant in DICCIONARIO_ENTIDADES_IMPORTACION and
            // reads back the entry at that index as the tab title; the constant has to be present
            // in that list for the lookup to succeed.
            tabTipoInscripcion.Text = TablasImportacion.DICCIONARIO_ENTIDADES_IMPORTACION[TablasImportacion.DICCIONARIO_ENTIDADES_IMPORTACION.IndexOf(TablasImportacion.ENTIDAD_IMPORTACION_TIPO_INSCRIPCION)];
            tabCondicionVenta.Text = TablasImportacion.DICCIONARIO_ENTIDADES_IMPORTACION[TablasImportacion.DICCIONARIO_ENTIDADES_IMPORTACION.IndexOf(TablasImportacion.ENTIDAD_IMPORTACION_CONDICION_VENTA)];
            tabProvincias.Text = TablasImportacion.DICCIONARIO_ENTIDADES_IMPORTACION[TablasImportacion.DICCIONARIO_ENTIDADES_IMPORTACION.IndexOf(TablasImportacion.ENTIDAD_IMPORTACION_PROVINCIA)];
            tabPaises.Text = TablasImportacion.DICCIONARIO_ENTIDADES_IMPORTACION[TablasImportacion.DICCIONARIO_ENTIDADES_IMPORTACION.IndexOf(TablasImportacion.ENTIDAD_IMPORTACION_PAIS)];
            tabListasPrecio.Text = TablasImportacion.DICCIONARIO_ENTIDADES_IMPORTACION[TablasImportacion.DICCIONARIO_ENTIDADES_IMPORTACION.IndexOf(TablasImportacion.ENTIDAD_IMPORTACION_LISTA_PRECIO)];
    
            // Each of these blocks replaces all three statics with another grid's column names, so
            // only the last block, from dgvListas, is still in effect when the tables below are
            // built.
            columna_codigo_importacion = dgvCondicionesVenta.Columns["codigo_importacion_condicion_venta"].Name;
            columna_codigo_local = dgvCondicionesVenta.Columns["codigo_local_condicion_venta"].Name;
            columna_valor_local = dgvCondicionesVenta.Columns["valor_local_condicion_venta"].Name;
    
            columna_codigo_importacion = dgvProvincias.Columns["codigo_importacion_provincia"].Name;
            columna_codigo_local = dgvProvincias.Columns["codigo_local_provincia"].Name;
            columna_valor_local = dgvProvincias.Columns["valor_local_provincia"].Name;
    
            columna_codigo_importacion = dgvPaises.Columns["codigo_importacion_pais"].Name;
            columna_codigo_local = dgvPaises.Columns["codigo_local_pais"].Name;
            columna_valor_local = dgvPaises.Columns["valor_local_pais"].Name;
    
            // These values are the ones left in the statics for the tables below, and for any
            // later code reading them until another instance is constructed.
            columna_codigo_importacion = dgvListas.Columns["codigo_importacion_lista"].Name;
            columna_codigo_local = dgvListas.Columns["codigo_local_lista"].Name;
            columna_valor_local = dgvListas.Columns["valor_local_lista"].Name;
    
            // Columns.Add with just a name creates a String column, so every cell in these tables
            // holds text regardless of the code's form.
            tablaInscripcionesAsociadas = new System.Data.DataTable();
            tablaInscripcionesAsociadas.Columns.Add(columna_codigo_importacion);
            tablaInscripcionesAsociadas.Columns.Add(columna_codigo_local);
            tablaInscripcionesAsociadas.Columns.Add(columna_valor_local);
    
            // Same three column names as the table above, so rows can move between any of these
            // tables and their grids by column name.
            tablaCondicionesAsociadas = new System.Data.DataTable();
            tablaCondicionesAsociadas.Columns.Add(columna_codigo_importacion);
            tablaCondicionesAsociadas.Columns.Add(columna_codigo_local);
            tablaCondicionesAsociadas.Columns.Add(columna_valor_local);
    
            tablaProvinciasAsociadas = new System.Data.DataTable();
            tablaProvinciasAsociadas.Columns.Add(columna_codigo_importacion);
            tablaProvinciasAsociadas.Columns.Add(columna_codigo_local);
            tablaProvinciasAsociadas.Columns.Add(columna_valor_local);
    
            tablaPaisesAsociadas = new System.Data.DataTable();
            tablaPaisesAsociadas.Columns.Add(columna_codigo_importacion);
            tablaPaisesAsociadas.Columns.Add(columna_codigo_local);
            tablaPaisesAsociadas.Columns.Add(columna_valor_local);
    
            // Last of the five tables; like the others it starts with no rows.
            tablaListasPrecioAsociadas = new System.Data.DataTable();
            tablaListasPrecioAsociadas.Columns.Add(columna_codigo_importacion);
            tablaListasPrecioAsociadas.Columns.Add(columna_codigo_local);
            tablaListasPrecioAsociadas.Columns.Add(columna_valor_local);
        }
    }
}
