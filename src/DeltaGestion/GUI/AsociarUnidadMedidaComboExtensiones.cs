using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    internal static class AsociarUnidadMedidaComboExtensiones
    {
        /// <summary>Lets the combo complete what is typed from its own items.</summary>
        internal static void ComboControlAdicional(this ComboBoxEx combo, ComboBox control)
        {
            control.AutoCompleteSource = AutoCompleteSource.ListItems;
            control.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        }
    }
}
