/*
 * Shows a form for matching text values found in an imported entity file to known tax inscription
 * types, sale conditions, provinces, countries and price lists. The constructor keeps the five
 * caller-supplied dictionaries that map each imported text to its matched value, fills five combo
 * boxes from the shared lists in DatosGenerales and Configuracion, and builds one three-column
 * DataTable per dictionary for its grid. GetInstance hands out a single shared form, building it
 * only on the first call.
 */
#region Imports

using DeltaGestion.Objetos;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

#endregion Imports

namespace DeltaGestion.GUI
{
    public partial class frmAsociarCamposImportacionEntidades : FormEx
    {
        #region Constructor

        /// <summary>
        /// Each dictionary key is a text value as read from the import, and its value is the
        /// inscription code or entity it is matched to.
        /// </summary>
        public frmAsociarCamposImportacionEntidades(Dictionary<string, sbyte> Inscripciones_asociadas, Dictionary<string, CondicionVenta> Condiciones_asociadas, Dictionary<string, Provincia> Provincias_asociadas, Dictionary<string, Pais> Paises_asociados, Dictionary<string, ListaPrecio> ListasPrecio_asociadas)
        {
            InitializeComponent();

            // The fields refer to the caller's dictionaries themselves, so any later change made
            // through these fields is seen by the caller.
            this.Inscripciones_asociadas = Inscripciones_asociadas;
            this.Condiciones_asociadas = Condiciones_asociadas;
            this.Provincias_asociadas = Provincias_asociadas;
            this.Paises_asociados = Paises_asociados;
            this.ListasPrecio_asociadas = ListasPrecio_asociadas;

            // Each list starts with a placeholder entry, Id 0 and a single-space name, so the
            // combo can show a blank choice ahead of the real catalogue items.
            List<CondicionVenta> lstCondiciones = new List<CondicionVenta>();
            lstCondiciones.Add(new CondicionVenta { Id = 0, Nombre = " " });
            lstCondiciones.AddRange(DatosGenerales.condiciones_venta);

            List<Provincia> lstProvincias = new List<Provincia>();
            lstProvincias.Add(new Provincia { Id = 0, Nombre = " " });
            lstProvincias.AddRange(DatosGenerales.provincias);

            List<Pais> lstPaises = new List<Pais>();
            lstPaises.Add(new Pais { Id = 0, Nombre = " " });
            lstPaises.AddRange(DatosGenerales.paises);

            List<ListaPrecio> lstListas = new List<ListaPrecio>();
            lstListas.Add(new ListaPrecio { Id = 0, Nombre = " " });
            lstListas.AddRange(DatosGenerales.listas_precio);

            // The inscription combo is bound straight to the key/value pairs of
            // InscripcionTributaria_AR and gets no blank placeholder, unlike the other four
            // combos.
            cmbTipoInscripcion.DataSource = Configuracion.InscripcionTributaria_AR.ToList();
            cmbTipoInscripcion.ValueMember = "key";
            cmbTipoInscripcion.DisplayMember = "value";

            // The placeholder-prefixed lists are bound by id and shown by nombre, so a blank
            // selection reads as value 0.
            cmbCondicionVenta.DataSource = lstCondiciones;
            cmbCondicionVenta.ValueMember = "id";
            cmbCondicionVenta.DisplayMember = "nombre";

            cmbProvincia.DataSource = lstProvincias;
            cmbProvincia.ValueMember = "id";
            cmbProvincia.DisplayMember = "nombre";

            cmbPais.DataSource = lstPaises;
            cmbPais.ValueMember = "id";
            cmbPais.DisplayMember = "nombre";

            cmbListas.DataSource = lstListas;
            cmbListas.ValueMember = "id";
            cmbListas.DisplayMember = "nombre";

            // Each table backs one grid and has the same shape: Item for the imported text, Id for
            // the matched value and Nombre for its display name.
            tablaInscripcionesAsociadas = new DataTable();
            tablaCondicionesAsociadas = new DataTable();
            tablaProvinciasAsociadas = new DataTable();
            tablaPaisesAsociadas = new DataTable();
            tablaListasPrecioAsociadas = new DataTable();
            

            DataColumn dcItemInscripcion = tablaInscripcionesAsociadas.Columns.Add("Item", typeof(string));
            // Only the inscription table stores a plain sbyte code in Id; the other four tables
            // store the whole matched object in Id.
            DataColumn dcIdInscripcion = tablaInscripcionesAsociadas.Columns.Add("Id", typeof(sbyte));
            DataColumn dcDescripcionInscripcion = tablaInscripcionesAsociadas.Columns.Add("Nombre", typeof(string));

            DataColumn dcItemCondiciones = tablaCondicionesAsociadas.Columns.Add("Item", typeof(string));
            DataColumn dcIdCondiciones = tablaCondicionesAsociadas.Columns.Add("Id", typeof(CondicionVenta));
            DataColumn dcDescripcionCondiciones = tablaCondicionesAsociadas.Columns.Add("Nombre", typeof(string));

            DataColumn dcItemProvincias = tablaProvinciasAsociadas.Columns.Add("Item", typeof(string));
            DataColumn dcIdProvincias = tablaProvinciasAsociadas.Columns.Add("Id", typeof(Provincia));
            DataColumn dcDescripcionProvincias = tablaProvinciasAsociadas.Columns.Add("Nombre", typeof(string));

            DataColumn dcItemPaises = tablaPaisesAsociadas.Columns.Add("Item", typeof(string));
            DataColumn dcIdPaises = tablaPaisesAsociadas.Columns.Add("Id", typeof(Pais));
            DataColumn dcDescripcionPaises = tablaPaisesAsociadas.Columns.Add("Nombre", typeof(string));

            DataColumn dcItemListas = tablaListasPrecioAsociadas.Columns.Add("Item", typeof(string));
            DataColumn dcIdListas = tablaListasPrecioAsociadas.Columns.Add("Id", typeof(ListaPrecio));
            DataColumn dcDescripcionListas = tablaListasPrecioAsociadas.Columns.Add("Nombre", typeof(string));


            // One row is added per existing pair, in the dictionary's own key order; an empty
            // dictionary leaves its table with columns but no rows.
            foreach (string item in Inscripciones_asociadas.Keys)
            {
                var lstItemsInscripciones = tablaInscripcionesAsociadas.Rows;
                object[] valuesItemInscripcion = { null, null, null };
                valuesItemInscripcion[0] = item;
                valuesItemInscripcion[1] = Inscripciones_asociadas[item];
                // The display name is found by using the stored sbyte code as a key into
                // InscripcionTributaria_AR, so every code in the dictionary must exist there.
                valuesItemInscripcion[2] = Configuracion.InscripcionTributaria_AR[Inscripciones_asociadas[item]];
                // The object array is passed to Rows.Add in column order, so its positions must
                // match the Item, Id, Nombre order set above.
                DataRow rowItemInscripcion = lstItemsInscripciones.Add(valuesItemInscripcion);
            }

            foreach (string item in Condiciones_asociadas.Keys)
            {
                var lstItemsCondiciones = tablaCondicionesAsociadas.Rows;
                object[] valuesItemCondiciones = { null, null, null };
                valuesItemCondiciones[0] = item;
                valuesItemCondiciones[1] = Condiciones_asociadas[item];
                // Nombre is read from the matched entity, so an entry whose value is null stops
                // the constructor with a NullReferenceException.
                valuesItemCondiciones[2] = Condiciones_asociadas[item].Nombre;
                DataRow rowItemCondiciones = lstItemsCondiciones.Add(valuesItemCondiciones);
            }

            foreach (string item in Provincias_asociadas.Keys)
            {
                var lstItemsProvincias = tablaProvinciasAsociadas.Rows;
                object[] valuesItemProvincias = { null, null, null };
                valuesItemProvincias[0] = item;
                valuesItemProvincias[1] = Provincias_asociadas[item];
                valuesItemProvincias[2] = Provincias_asociadas[item].Nombre;
                DataRow rowItemProvincias = lstItemsProvincias.Add(valuesItemProvincias);
            }

            foreach (string item in Paises_asociados.Keys)
            {
                var lstItemsPaises = tablaPaisesAsociadas.Rows;
                object[] valuesItemPaises = { null, null, null };
                valuesItemPaises[0] = item;
                valuesItemPaises[1] = Paises_asociados[item];
                valuesItemPaises[2] = Paises_asociados[item].Nombre;
                DataRow rowItemPaises = lstItemsPaises.Add(valuesItemPaises);
            }

            foreach (string item in ListasPrecio_asociadas.Keys)
            {
                var lstItemsListas = tablaListasPrecioAsociadas.Rows;
                object[] valuesItemListas = { null, null, null };
                valuesItemListas[0] = item;
                valuesItemListas[1] = ListasPrecio_asociadas[item];
                valuesItemListas[2] = ListasPrecio_asociadas[item].Nombre;
                DataRow rowItemListas = lstItemsListas.Add(valuesItemListas);
            }

            // Grids are set up only after their tables are filled, so each grid gets its table
            // with all current pairs in it.
            FormatearGrilla(dgvTiposInscripcion, tablaInscripcionesAsociadas);
            FormatearGrilla(dgvCondicionesVenta, tablaCondicionesAsociadas);
            FormatearGrilla(dgvProvincias, tablaProvinciasAsociadas);
            FormatearGrilla(dgvPaises, tablaPaisesAsociadas);
            FormatearGrilla(dgvListas, tablaListasPrecioAsociadas);

        }
        #endregion Constructor

        #region Static / factory methods

        /// <summary>
        /// On later calls, while the stored instance is still set, the arguments are ignored and
        /// the form built from the first call's dictionaries is returned.
        /// </summary>
        public static frmAsociarCamposImportacionEntidades GetInstance(Dictionary<string, sbyte> Inscripciones_asociadas, Dictionary<string, CondicionVenta> Condiciones_asociadas, Dictionary<string, Provincia> Provincias_asociadas, Dictionary<string, Pais> Paises_asociados, Dictionary<string, ListaPrecio> ListasPrecio_asociadas)
        {
            // The form is built only when no instance is stored yet; for example, a second call
            // with new dictionaries gets back the form from the first call.
            if (_instance == null)
            {
                _instance = new frmAsociarCamposImportacionEntidades(Inscripciones_asociadas, Condiciones_asociadas, Provincias_asociadas, Paises_asociados, ListasPrecio_asociadas);
            }
            return _instance;
        }
        #endregion Static / factory methods
    }
}
