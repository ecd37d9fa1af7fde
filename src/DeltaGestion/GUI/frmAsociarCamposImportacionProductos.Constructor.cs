/*
 * Builds the dialog that maps values found in an imported product file to a currency, a
 * stock-handling mode, an internal tax type and a weighable flag, and picks which price list the
 * import uses. The constructor first builds three code-to-label dictionaries, then creates the
 * designer controls and optionally recolours them. It keeps the four caller dictionaries and binds
 * the combo boxes. Last, it copies each dictionary into a three-column DataTable (imported value,
 * id, name) and passes it to FormatearGrilla with its grid. The label dictionaries must exist
 * before the tables are filled, because each row's name is looked up in them.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmAsociarCamposImportacionProductos : FormEx
    {
        /// <summary>
        /// Values stored in the import associations for stock handling, internal tax type and the
        /// weighable flag.
        /// </summary>
        public enum Manejo_stock : short { no_controlar, por_cantidad, por_serie }
        /// <summary>
        /// The short values of these enums are the codes stored in the association dictionaries and
        /// used as keys of the label dictionaries.
        /// </summary>
        public enum Tipo_impuesto_interno : short { no_controlar, porcentaje, por_monto }
        public enum Indicador_Pesable : short { no_controlar, pesable, no_pesable }

        /// <summary>
        /// Each dictionary maps an imported text value to its chosen target: a Moneda object for
        /// currencies, or a short enum code for the other three.
        /// </summary>
        public frmAsociarCamposImportacionProductos(Dictionary<string,Moneda> Monedas_asociadas, Dictionary<string,short> Manejos_asociados, Dictionary<string,short> Tipos_Imp_Internos_asociados, Dictionary<string,short> Indi_Pesables_asociados)
        {
            // The labels are built before anything else because they feed both the combo boxes and
            // the name column of the grids. A stored code outside 0 to 2 has no label and makes
            // the later indexer lookup throw KeyNotFoundException.
            manejo_stock = new Dictionary<short, string>
            {
                {(short)Manejo_stock.no_controlar, "no controlar" },
                {(short)Manejo_stock.por_cantidad, "por cantidad" },
                {(short)Manejo_stock.por_serie, "por serie" }
            };

            tipo_impuesto_interno = new Dictionary<short, string>
            {
                {(short)Tipo_impuesto_interno.no_controlar, "no controlar" },
                {(short)Tipo_impuesto_interno.porcentaje, "porcentaje" },
                {(short)Tipo_impuesto_interno.por_monto, "por monto" }
            };

            indicador_pesable = new Dictionary<short, string>
            {
                {(short)Indicador_Pesable.no_controlar, "no controlar" },
                {(short)Indicador_Pesable.pesable, "pesable" },
                {(short)Indicador_Pesable.no_pesable, "no pesable" }
            };
            
            // Must run before any control is touched; the tabs, buttons, combos and grids are null
            // until it creates them.
            InitializeComponent();
            
            // Custom colours are applied only when the configuration turns off the default
            // colours; otherwise the designer colours stay.
            if (!Configuracion.UsaColoresDefecto)
            {
                BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.tabMoneda.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.tabManejoStock.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.tabImpuestorInternos.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.tabPesables.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.tabOtros.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnAsociarMoneda.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnAsociarManejoStock.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnAsociarTipoImpInterno.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnAsociarIndicadorPesable.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnRemoverMoneda.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnRemoverManejoStock.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnRemoverImpInterno.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnRemoverIndicador.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnAceptar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            // The fields point at the caller's own dictionary objects, so any change made through
            // them later is visible to the caller.
            this.Monedas_asociadas = Monedas_asociadas;
            this.Manejos_asociados = Manejos_asociados;
            this.Tipos_Imp_Internos_asociados = Tipos_Imp_Internos_asociados;
            this.Indi_Pesables_asociados = Indi_Pesables_asociados;
            
            var listaMonedas = new List<Moneda>();
            // An entry with Id -1 named "no controlar" goes first so it is offered ahead of the
            // real currencies from DatosGenerales.monedas.
            listaMonedas.Add(new Moneda() { Id = -1, Nombre = "no controlar" });
            listaMonedas.AddRange(DatosGenerales.monedas);

            var listaPrecios = new List<ListaPrecio>();
            // Id 0 stands for keeping the imported prices. Only lists with Es_manual set are
            // offered after it.
            listaPrecios.Add(new ListaPrecio() { Id = 0, Nombre = "precios importados" });
            listaPrecios.AddRange(DatosGenerales.listas_precio.Where(l => l.Es_manual));

            cmbMoneda.DataSource = listaMonedas;
            cmbMoneda.DisplayMember = "Nombre";
            cmbMoneda.ValueMember = "Id";

            // ToList yields KeyValuePair<short,string> items, so the combo shows the label and its
            // selected value is the short code.
            cmbManejoStock.DataSource = manejo_stock.ToList();
            cmbManejoStock.DisplayMember = "value";
            cmbManejoStock.ValueMember = "key";

            cmbTipoImpInterno.DataSource = tipo_impuesto_interno.ToList();
            cmbTipoImpInterno.DisplayMember = "value";
            cmbTipoImpInterno.ValueMember = "key";

            cmbIndicadorPesable.DataSource = indicador_pesable.ToList();
            cmbIndicadorPesable.DisplayMember = "value";
            cmbIndicadorPesable.ValueMember = "key";

            cmbListas.DataSource = listaPrecios;
            cmbListas.DisplayMember = "Nombre";
            cmbListas.ValueMember = "Id";

            // Preselects the list whose Id equals the configured one. If none matches, for example
            // because that list is no longer manual, the binding's default selection stays.
            var listaPrecioConfigSeleccionar = listaPrecios.Where(l => l.Id == Configuracion.AsociacionImportacionProductosListaManualID).FirstOrDefault();
            if (listaPrecioConfigSeleccionar != null)
                cmbListas.SelectedItem = listaPrecioConfigSeleccionar;
            // The handler is attached only after the preselection, so setting SelectedItem in code
            // does not fire CmbListas_SelectedValueChanged.
            cmbListas.SelectedValueChanged += CmbListas_SelectedValueChanged;

            #region Monedas asociadas
            // Rows take the id and name straight from each Moneda. With the -1 sentinel, the
            // imported value "USD" mapped to "no controlar" gives the row ("USD", -1, "no
            // controlar").
            tablaMonedasAsociadas = new DataTable();
            tablaMonedasAsociadas.Columns.Add("valor importado", typeof(string));
            tablaMonedasAsociadas.Columns.Add("id", typeof(short));
            tablaMonedasAsociadas.Columns.Add("nombre", typeof(string));
            foreach (var s in Monedas_asociadas.Keys)
            {
                var dr = tablaMonedasAsociadas.Rows.Add(new object[]
                {
                s,
                Monedas_asociadas[s].Id,
                Monedas_asociadas[s].Nombre,
                });
            }
            #endregion
            #region Manejo Stock asociados
            // Rows are added in the dictionary's enumeration order; the id is the stored code and
            // the name comes from manejo_stock.
            tablaManejosAsociados = new DataTable();
            tablaManejosAsociados.Columns.Add("valor importado", typeof(string));
            tablaManejosAsociados.Columns.Add("id", typeof(short));
            tablaManejosAsociados.Columns.Add("nombre", typeof(string));
            foreach (var s in Manejos_asociados.Keys)
            {
                // For example, Manejos_asociados {"S": 1} adds the row ("S", 1, "por cantidad").
                var dr = tablaManejosAsociados.Rows.Add(new object[]
                {
                    s,
                    Manejos_asociados[s],
                    manejo_stock[Manejos_asociados[s]],
                });
            }
            #endregion
            #region Tipos impuestos internos asociados
            tablaTiposIntInternosAsociados = new DataTable();
            tablaTiposIntInternosAsociados.Columns.Add("valor importado", typeof(string));
            tablaTiposIntInternosAsociados.Columns.Add("id", typeof(short));
            tablaTiposIntInternosAsociados.Columns.Add("nombre", typeof(string));
            foreach (var s in Tipos_Imp_Internos_asociados.Keys)
            {
                // Same layout; a stored 2 gets the name "por monto" from tipo_impuesto_interno.
                var dr = tablaTiposIntInternosAsociados.Rows.Add(new object[]
                {
                    s,
                    Tipos_Imp_Internos_asociados[s],
                    tipo_impuesto_interno[Tipos_Imp_Internos_asociados[s]],
                });
            }
            #endregion
            #region Indi Pesable asociados
            tablaIndiPesableAsociados = new DataTable();
            tablaIndiPesableAsociados.Columns.Add("valor importado", typeof(string));
            tablaIndiPesableAsociados.Columns.Add("id", typeof(short));
            tablaIndiPesableAsociados.Columns.Add("nombre", typeof(string));
            foreach (var s in Indi_Pesables_asociados.Keys)
            {
                // Same layout; a stored 1 gets the name "pesable" and 2 gets "no pesable".
                var dr = tablaIndiPesableAsociados.Rows.Add(new object[]
                {
                    s,
                    Indi_Pesables_asociados[s],
                    indicador_pesable[Indi_Pesables_asociados[s]],
                });
            }
            #endregion

            // Each table goes to FormatearGrilla only after it is filled, so the grid starts with
            // every association the caller passed in.
            FormatearGrilla(dgvMonedas, tablaMonedasAsociadas);
            FormatearGrilla(dgvManejoStock, tablaManejosAsociados);
            FormatearGrilla(dgvImpInternos, tablaTiposIntInternosAsociados);
            FormatearGrilla(dgvPesables, tablaIndiPesableAsociados);
        }
    }
}
