using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmImportarPedidos : FormEx
    {
        // Column names of the preview table.
        private const string C_FECHA = "Fecha";
        private const string C_P_NUMERO = "Pedido";
        private const string C_A_CODIGO = "Código";
        private const string C_COD_CLIENTE = "Cliente";
        private const string C_A_DESCRIPCION = "Descripción";
        private const string C_CANTIDAD = "Cantidad";
        private const string C_LL_PRECIO = "Precio unitario";

        // A number written with a comma is read with the comma as decimal separator (and the
        // point as thousands separator); otherwise the point is the decimal separator.
        private const string CommaDecimal = ",";
        private static readonly NumberFormatInfo DecimalConvertPoint = new NumberFormatInfo { NumberDecimalSeparator = ",", NumberGroupSeparator = "." };
        private static readonly NumberFormatInfo DecimalConvert = new NumberFormatInfo { NumberDecimalSeparator = ".", NumberGroupSeparator = "," };

        /// <summary>
        /// The value a quantity or price cell holds when the row has none ("0").
        /// </summary>
        private static string ValorCeldaVacia()
        {
            return "0";
        }

        /// <summary>
        /// True when the file exists and cannot be opened for reading, e.g. while a spreadsheet
        /// program holds it locked.
        /// </summary>
        private static bool ArchivoEnUso(string ruta)
        {
            if (string.IsNullOrEmpty(ruta) || !File.Exists(ruta))
                return false;
            try
            {
                using (File.Open(ruta, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) { }
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }

        /// <summary>
        /// Joins the lines of a message into one text, one line each.
        /// </summary>
        private static class ClaseMensajes
        {
            public static string mensajeFaltaEspacio(string[] lineas)
            {
                return string.Join(Environment.NewLine, lineas);
            }
        }

        /// <summary>
        /// Fills combos and sets up the preview grid.
        /// </summary>
        private static class Dependencia
        {
            public static void ColocarValoresEnCombo<T>(ComboBox combo, List<T> valores)
            {
                combo.Items.Clear();
                if (valores == null)
                    return;
                if (typeof(T) == typeof(IVA))
                    combo.DisplayMember = "Nombre_corto";
                foreach (T valor in valores)
                    combo.Items.Add(valor);
            }

            public static void SeleccionarItemEnCombo(ComboBox combo, object valor)
            {
                foreach (object item in combo.Items)
                {
                    if (Equals(item, valor) || (item is IVA && ((IVA)item).Porcentaje.Equals(valor)))
                    {
                        combo.SelectedItem = item;
                        return;
                    }
                }
            }

            public static void FormatearGrilla(DataGridView grilla, DataTable tabla)
            {
                grilla.DataSource = tabla;
                grilla.RowHeadersVisible = false;
                grilla.AllowUserToAddRows = false;
                grilla.ReadOnly = true;
                grilla.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            }

            public static void HabilitarOrdenamiento(DataGridView grilla, bool habilitar)
            {
                foreach (DataGridViewColumn columna in grilla.Columns)
                    columna.SortMode = habilitar ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
            }
        }
    }
}
