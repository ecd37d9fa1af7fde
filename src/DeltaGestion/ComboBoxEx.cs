using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DeltaGestion
{
    /// <summary>
    /// Loading and selection helpers of ComboBoxEx. The forms call the same operations under
    /// several names, so each name below forwards to one of the few private routines.
    /// </summary>
    public partial class ComboBoxEx
    {
        /// <summary>
        /// Selections remembered by SaveItem, keyed by the caller's name, for the whole session.
        /// </summary>
        static readonly Dictionary<string, string> _itemsGuardados = new Dictionary<string, string>();

        bool _AmpliarListado = false;
        List<object> _valoresEvitados = new List<object>();
        int _indiceAnterior = -1;
        bool _revirtiendo = false;

        /// <summary>
        /// Raised after the selected item changes.
        /// </summary>
        public event EventHandler SelectedChanged;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // An item marked by EvitarSeleccionar cannot stay selected: the previous one comes
            // back and no SelectedChanged is raised for the refused choice.
            if (!_revirtiendo && SelectedIndex >= 0 && _valoresEvitados.Any(v => MismoValor(ValorDe(SelectedItem), v)))
            {
                _revirtiendo = true;
                SelectedIndex = _indiceAnterior < Items.Count ? _indiceAnterior : -1;
                _revirtiendo = false;
                return;
            }

            _indiceAnterior = SelectedIndex;
            base.OnSelectedIndexChanged(e);
            if (SelectedChanged != null)
                SelectedChanged(this, e);
        }

        [DefaultValue(false)]
        [Description("Ensancha la lista desplegable hasta el ancho del texto más largo.")]
        public bool AmpliarListado
        {
            get { return _AmpliarListado; }
            set { _AmpliarListado = value; }
        }

        protected override void OnDropDown(EventArgs e)
        {
            if (_AmpliarListado && Items.Count > 0)
            {
                int ancho = Width;
                foreach (object item in Items)
                {
                    ancho = Math.Max(ancho, TextRenderer.MeasureText(GetItemText(item), Font).Width + SystemInformation.VerticalScrollBarWidth);
                }
                DropDownWidth = ancho;
            }
            base.OnDropDown(e);
        }

        /// <summary>
        /// The bound list. Setting it binds the items as the Cargar... methods do.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Source
        {
            get { return DataSource; }
            set { Enlazar(value as IEnumerable); }
        }

        #region Carga

        /// <summary>
        /// Binds the items as the data source. When no members are set yet, a list of key/value
        /// pairs shows Value and keeps Key, and objects with Nombre and Id show Nombre and keep Id;
        /// members set by the caller afterwards replace these.
        /// </summary>
        void Enlazar(IEnumerable datos)
        {
            if (datos == null)
            {
                DataSource = null;
                return;
            }

            IList lista = datos as IList ?? datos.Cast<object>().ToList();
            string mostrar = DisplayMember;
            string valor = ValueMember;
            DataSource = lista;

            PropertyDescriptorCollection propiedades = ListBindingHelper.GetListItemProperties(lista);
            if (string.IsNullOrEmpty(mostrar))
            {
                if (propiedades.Find("Value", false) != null && propiedades.Find("Key", false) != null)
                    mostrar = "Value";
                else if (propiedades.Find("Nombre", false) != null)
                    mostrar = "Nombre";
            }
            if (string.IsNullOrEmpty(valor))
            {
                if (propiedades.Find("Value", false) != null && propiedades.Find("Key", false) != null)
                    valor = "Key";
                else if (propiedades.Find("Id", false) != null)
                    valor = "Id";
            }
            if (!string.IsNullOrEmpty(mostrar) && propiedades.Find(mostrar, false) != null)
                DisplayMember = mostrar;
            if (!string.IsNullOrEmpty(valor) && propiedades.Find(valor, false) != null)
                ValueMember = valor;
        }

        /// <summary>
        /// Binds the elements wrapped in ListItem: the list shows Texto, SelectedValue gives the
        /// element's Id and SelectedItem the ListItem, whose Element is the element itself.
        /// </summary>
        public void Bind<T>(IEnumerable<T> datos)
        {
            if (datos == null)
            {
                DataSource = null;
                return;
            }
            DataSource = datos.Select(e => new ListItem<T>(e)).ToList();
            DisplayMember = "Texto";
            ValueMember = "Valor";
        }

        public void CargarCombo(IEnumerable datos) { Enlazar(datos); }
        public void CargarItems(IEnumerable datos) { Enlazar(datos); }
        public void cargarItems(IEnumerable datos) { Enlazar(datos); }
        public void llenarItems(IEnumerable datos) { Enlazar(datos); }
        public void Fill(IEnumerable datos) { Enlazar(datos); }
        public void FillFromStringList(IEnumerable datos) { Enlazar(datos); }
        public void cargarDatos(IEnumerable datos) { Enlazar(datos); }
        public void cargar(IEnumerable datos) { Enlazar(datos); }
        public void AgregarItems(IEnumerable datos) { Enlazar(datos); }
        public void InsertarItems(IEnumerable datos) { Enlazar(datos); }
        public void LoadCollection(IEnumerable datos) { Enlazar(datos); }
        public void ConfigurarListado(IEnumerable datos) { Enlazar(datos); }
        public void AsignarDatosEnCombo(IEnumerable datos) { Enlazar(datos); }
        public void SetData(IEnumerable datos) { Enlazar(datos); }
        public void SetOrigen(IEnumerable datos) { Enlazar(datos); }

        /// <summary>
        /// Binds the items; typing the first letters of an item selects it, as with the
        /// auto-complete of the list's own entries.
        /// </summary>
        public void addAccessKeyForItems(IEnumerable datos)
        {
            Enlazar(datos);
            AutoCompleteSource = AutoCompleteSource.ListItems;
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        }

        /// <summary>
        /// Adds one row after the loaded items. A bound list is copied into the Items collection
        /// first, so rows of another type can stand beside the loaded ones.
        /// </summary>
        public void AgregarFila(object fila)
        {
            InsertarFila(Items.Count, fila);
        }

        /// <summary>
        /// Puts a "Seleccione..." row at index 0, meaning nothing has been chosen yet.
        /// </summary>
        public void AgregarItemSeleccione()
        {
            InsertarFila(0, "Seleccione...");
            SelectedIndex = 0;
        }

        void InsertarFila(int posicion, object fila)
        {
            if (DataSource != null)
            {
                object[] actuales = Items.Cast<object>().ToArray();
                string mostrar = DisplayMember;
                string valor = ValueMember;
                DataSource = null;
                Items.Clear();
                Items.AddRange(actuales);
                DisplayMember = mostrar;
                ValueMember = valor;
            }
            Items.Insert(posicion, fila);
        }

        /// <summary>
        /// Sets a column of the list: the key column (esClave) gives the value, any other the text
        /// shown. A field the items do not have is ignored.
        /// </summary>
        public void agregarColumna(string campo, string titulo, bool esClave)
        {
            setearColumna(campo, titulo, esClave);
        }

        public void setearColumna(string campo, string titulo, bool esClave)
        {
            if (Items.Count == 0 || TypeDescriptor.GetProperties(Items[0]).Find(campo, false) == null)
                return;
            if (esClave)
                ValueMember = campo;
            else
                DisplayMember = campo;
        }

        #endregion

        #region Selección

        /// <summary>
        /// Value of an item under ValueMember, or the item itself when there is none. Works for
        /// bound and unbound items alike.
        /// </summary>
        object ValorDe(object item)
        {
            if (item == null || string.IsNullOrEmpty(ValueMember))
                return item;
            return FilterItemOnProperty(item, ValueMember);
        }

        /// <summary>
        /// Compares values of different numeric or enum types by number (5, (short)5 and an enum
        /// member of value 5 are the same), and anything else by text.
        /// </summary>
        static bool MismoValor(object a, object b)
        {
            if (a == null || b == null)
                return a == null && b == null;
            if (a.Equals(b))
                return true;
            if (!(a is string) && !(b is string) && a is IConvertible && b is IConvertible)
            {
                try
                {
                    return Convert.ToDecimal(a) == Convert.ToDecimal(b);
                }
                catch
                {
                }
            }
            return Convert.ToString(a) == Convert.ToString(b);
        }

        /// <summary>
        /// Selects the first item whose value matches; with no match nothing is selected.
        /// </summary>
        void SeleccionarPorValor(object valor)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (MismoValor(ValorDe(Items[i]), valor))
                {
                    SelectedIndex = i;
                    return;
                }
            }
            SelectedIndex = -1;
        }

        /// <summary>
        /// Value of the selected item, or null when nothing is selected.
        /// </summary>
        public object Selection()
        {
            return SelectedIndex < 0 ? null : ValorDe(SelectedItem);
        }

        public T Sel<T>()
        {
            object valor = Selection();
            if (valor == null)
                return default(T);
            if (valor is T)
                return (T)valor;
            return (T)Convert.ChangeType(valor, typeof(T));
        }

        public void Sel<T>(T valor)
        {
            SeleccionarPorValor(valor);
        }

        public void Set_SelectedValue(object valor) { SeleccionarPorValor(valor); }
        public void setValor(object valor) { SeleccionarPorValor(valor); }
        public void SetItemSelectedValue(object valor) { SeleccionarPorValor(valor); }

        /// <summary>
        /// Selected value as a number; 0 when nothing is selected.
        /// </summary>
        public int getValor()
        {
            object valor = Selection();
            return valor == null ? 0 : Convert.ToInt32(valor);
        }

        public int GetItemSelectedValue()
        {
            return getValor();
        }

        /// <summary>
        /// Id of the selected item (of a ListItem, or else its Id property), whatever
        /// ValueMember is; 0 when nothing is selected.
        /// </summary>
        public int GetIdSelectedItem()
        {
            if (SelectedItem == null)
                return 0;
            if (SelectedItem is ListItem)
                return ((ListItem)SelectedItem).Id;
            object id = FilterItemOnProperty(SelectedItem, "Id");
            return id == null || id == SelectedItem ? 0 : Convert.ToInt32(id);
        }

        /// <summary>
        /// The selected element; for an item loaded with Bind, the element it wraps.
        /// </summary>
        public T GetSelectedItem<T>() where T : class
        {
            ListItem<T> item = SelectedItem as ListItem<T>;
            return item != null ? item.Element : SelectedItem as T;
        }

        public string toText()
        {
            return Text;
        }

        /// <summary>
        /// The control's name, under which the forms store the chosen column.
        /// </summary>
        public string darElementoNombre()
        {
            return Name;
        }

        public void cargarComboBoxConIndex(int indice) { SelectedIndex = indice; }
        public void colocarItemCombo(int indice) { SelectedIndex = indice; }
        public void setearValorSegunIndex(int indice) { SelectedIndex = indice; }
        public void SeleccionarItem(int indice) { SelectedIndex = indice; }

        public void SeleccionarItem(string texto)
        {
            SelectedIndex = FindStringExact(texto);
        }

        public void SeleccionarPrimerItem()
        {
            SelectedIndex = Items.Count > 0 ? 0 : -1;
        }

        /// <summary>
        /// Items with these values stay in the list but cannot be selected.
        /// </summary>
        public void EvitarSeleccionar(object[] valores)
        {
            _valoresEvitados = valores == null ? new List<object>() : valores.ToList();
            if (SelectedIndex >= 0 && _valoresEvitados.Any(v => MismoValor(ValorDe(SelectedItem), v)))
                SelectedIndex = -1;
        }

        /// <summary>
        /// Restores the item last saved under the key, then keeps the key up to date with each new
        /// selection, for the rest of the session.
        /// </summary>
        public void SaveItem(string clave)
        {
            string texto;
            if (_itemsGuardados.TryGetValue(clave, out texto))
            {
                int indice = FindStringExact(texto);
                if (indice >= 0)
                    SelectedIndex = indice;
            }
            _itemsGuardados[clave] = Text;
            SelectedIndexChanged += delegate { _itemsGuardados[clave] = Text; };
        }

        #endregion
    }
}
