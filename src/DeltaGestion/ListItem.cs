using System;
using System.ComponentModel;

namespace DeltaGestion
{
    /// <summary>
    /// Item of a list control that wraps one element: Id is the element's Id as a number, Valor
    /// the same Id with its own type (what SelectedValue returns) and Texto what the list shows
    /// (the element's Nombre, or its text when it has none).
    /// </summary>
    public class ListItem
    {
        public int Id { get; set; }
        public object Valor { get; set; }
        public string Texto { get; set; }

        public override string ToString()
        {
            return Texto;
        }
    }

    public class ListItem<T> : ListItem
    {
        public T Element { get; set; }

        public ListItem(T element)
        {
            Element = element;
            if (element == null)
            {
                Texto = string.Empty;
                return;
            }

            PropertyDescriptorCollection propiedades = TypeDescriptor.GetProperties(element);
            PropertyDescriptor id = propiedades.Find("Id", false);
            PropertyDescriptor nombre = propiedades.Find("Nombre", false);
            Valor = id == null ? (object)element : id.GetValue(element);
            if (id != null && Valor is IConvertible)
                Id = Convert.ToInt32(Valor);
            Texto = nombre == null ? element.ToString() : Convert.ToString(nombre.GetValue(element));
        }
    }
}
