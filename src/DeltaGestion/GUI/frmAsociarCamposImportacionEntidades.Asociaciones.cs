/*
 * Associates province, country and price-list names typed into a text box with an entity picked
 * from a combo box. Each of the three methods runs the same steps. It checks the input,
 * title-cases the text, adds a row to the grid's backing table and to an in-memory dictionary,
 * then writes the entity's Id as a string into a Configuracion dictionary and saves it under its
 * own tag. After that the inputs are cleared and the grid is formatted again.
 */
using System;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using System.Data;

namespace DeltaGestion.GUI
{
    public partial class frmAsociarCamposImportacionEntidades : FormEx
    {
        #region Funciones


        /// <summary>
        /// Each failed check shows a warning, focuses the offending control and returns before
        /// anything is changed, so the table, the dictionary and the configuration stay untouched.
        /// </summary>
        private void AsociarProvincia()
        {
            if (string.IsNullOrEmpty(txtProvincia.Text))
            {
                DialogResult res = MessageBoxEx.Show("Debe cargar el valor de provincia que desea insertar.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtProvincia.Focus();
                return;
            }
            // Index 0 is treated as "nothing chosen", so a real entity is only accepted at index 1
            // or higher.
            if (cmbProvincia.SelectedIndex == 0)
            {
                DialogResult res = MessageBoxEx.Show("Debe seleccionar la provincia a asociar.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbProvincia.Focus();
                return;
            }

            // The duplicate check title-cases the input first, so it compares the same form that
            // is later stored. For example, "buenos aires" is looked up as "Buenos Aires". Text
            // already in upper case, such as "CABA", is left unchanged by ToTitleCase.
            if (Provincias_asociadas.ContainsKey(System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(txtProvincia.Text)))
            {
                DialogResult res = MessageBoxEx.Show("La provincia " + txtProvincia.Text + " se encuentra cargada en el sistema", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtProvincia.Focus();
                return;
            }

            // The normalized text is written back into the box before it is used, so the grid row,
            // the dictionary key and the configuration key all use the same string.
            txtProvincia.Text = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(txtProvincia.Text);
            DataRowCollection lista = tablaProvinciasAsociadas.Rows;
            // The row values are the typed name, the Provincia object itself and its Nombre, in
            // that order. Their positions must match the columns of tablaProvinciasAsociadas.
            object[] fila = new object[3];
            fila[0] = txtProvincia.Text;
            fila[1] = (Provincia)cmbProvincia.SelectedItem;
            fila[2] = ((Provincia)cmbProvincia.SelectedItem).Nombre;
            DataRow row = lista.Add(fila);

            // Provincias_asociadas can take this Add because the ContainsKey check above already
            // rejected a key that exists.
            Provincias_asociadas.Add(txtProvincia.Text, ((Provincia)cmbProvincia.SelectedItem));
            // The configuration may hold the key even when Provincias_asociadas does not, so an
            // existing entry is overwritten by index. Add is used only when the key is absent.
            if (Configuracion.AsociacionImportacionEntidadProvincias.ContainsKey(txtProvincia.Text))
            {
                // The Id is stored as text, so Id 12 is saved as "12".
                short valor = ((Provincia)cmbProvincia.SelectedItem).Id;
                Configuracion.AsociacionImportacionEntidadProvincias[txtProvincia.Text] = valor.ToString();
            }
            else
            {
                short valor = ((Provincia)cmbProvincia.SelectedItem).Id;
                Configuracion.AsociacionImportacionEntidadProvincias.Add(txtProvincia.Text, valor.ToString());
            }
            // Only the province association tag is saved here. The country and price-list tags are
            // saved by their own methods.
            Configuracion.GuardarConfiguracion(Constantes.TAG_ASOCIACION_IMPORTACION_ENTIDAD_PROVINCIAS, String.Empty);
            // Inputs are reset only after a successful association, ready for the next entry.
            cmbProvincia.SelectedIndex = 0;
            txtProvincia.Text = String.Empty;
            txtProvincia.Focus();
            FormatearGrilla(dgvProvincias, tablaProvinciasAsociadas);
        }

        /// <summary>
        /// Follows the same steps as AsociarProvincia, but for Pais, using Paises_asociados and the
        /// country configuration tag.
        /// </summary>
        private void AsociarPais()
        {
            if (string.IsNullOrEmpty(txtPais.Text))
            {
                DialogResult res = MessageBoxEx.Show("Debe cargar el valor de provincia que desea insertar.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPais.Focus();
                return;
            }
            if (cmbPais.SelectedIndex == 0)
            {
                DialogResult res = MessageBoxEx.Show("Debe seleccionar la provincia a asociar.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbPais.Focus();
                return;
            }

            // The same title-case duplicate check, applied to the country text.
            if (Paises_asociados.ContainsKey(System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(txtPais.Text)))
            {
                DialogResult res = MessageBoxEx.Show("La provincia " + txtPais.Text + " se encuentra cargada en el sistema", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPais.Focus();
                return;
            }

            txtPais.Text = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(txtPais.Text);
            DataRowCollection lista = tablaPaisesAsociadas.Rows;
            object[] fila = new object[3];
            fila[0] = txtPais.Text;
            fila[1] = (Pais)cmbPais.SelectedItem;
            fila[2] = ((Pais)cmbPais.SelectedItem).Nombre;
            DataRow row = lista.Add(fila);

            Paises_asociados.Add(txtPais.Text, ((Pais)cmbPais.SelectedItem));
            if (Configuracion.AsociacionImportacionEntidadPaises.ContainsKey(txtPais.Text))
            {
                // The Pais Id is an sbyte, and ToString keeps any sign. For example, -3 becomes
                // "-3".
                sbyte valor = ((Pais)cmbPais.SelectedItem).Id;
                Configuracion.AsociacionImportacionEntidadPaises[txtPais.Text] = valor.ToString();
            }
            else
            {
                sbyte valor = ((Pais)cmbPais.SelectedItem).Id;
                Configuracion.AsociacionImportacionEntidadPaises.Add(txtPais.Text, valor.ToString());
            }
            Configuracion.GuardarConfiguracion(Constantes.TAG_ASOCIACION_IMPORTACION_ENTIDAD_PAISES, String.Empty);
            cmbPais.SelectedIndex = 0;
            txtPais.Text = String.Empty;
            txtPais.Focus();
            FormatearGrilla(dgvPaises, tablaPaisesAsociadas);
        }

        /// <summary>
        /// Follows the same steps as AsociarProvincia, but for ListaPrecio, using
        /// ListasPrecio_asociadas and the price-list configuration tag.
        /// </summary>
        private void AsociarListaPrecio()
        {
            if (string.IsNullOrEmpty(txtLista.Text))
            {
                DialogResult res = MessageBoxEx.Show("Debe cargar el valor de provincia que desea insertar.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtLista.Focus();
                return;
            }
            if (cmbListas.SelectedIndex == 0)
            {
                DialogResult res = MessageBoxEx.Show("Debe seleccionar la provincia a asociar.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbListas.Focus();
                return;
            }

            if (ListasPrecio_asociadas.ContainsKey(System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(txtLista.Text)))
            {
                DialogResult res = MessageBoxEx.Show("La provincia " + txtLista.Text + " se encuentra cargada en el sistema", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtLista.Focus();
                return;
            }

            txtLista.Text = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(txtLista.Text);
            DataRowCollection lista = tablaListasPrecioAsociadas.Rows;
            object[] fila = new object[3];
            fila[0] = txtLista.Text;
            fila[1] = (ListaPrecio)cmbListas.SelectedItem;
            fila[2] = ((ListaPrecio)cmbListas.SelectedItem).Nombre;
            DataRow row = lista.Add(fila);

            ListasPrecio_asociadas.Add(txtLista.Text, ((ListaPrecio)cmbListas.SelectedItem));
            if (Configuracion.AsociacionImportacionEntidadListasPrecio.ContainsKey(txtLista.Text))
            {
                // The ListaPrecio Id is an int, stored in the configuration as its decimal string.
                int valor = ((ListaPrecio)cmbListas.SelectedItem).Id;
                Configuracion.AsociacionImportacionEntidadListasPrecio[txtLista.Text] = valor.ToString();
            }
            else
            {
                int valor = ((ListaPrecio)cmbListas.SelectedItem).Id;
                Configuracion.AsociacionImportacionEntidadListasPrecio.Add(txtLista.Text, valor.ToString());
            }
            // The save runs after the dictionary is updated, so the new association is included in
            // what GuardarConfiguracion writes for this tag.
            Configuracion.GuardarConfiguracion(Constantes.TAG_ASOCIACION_IMPORTACION_ENTIDAD_LISTAS_PRECIO, String.Empty);
            cmbListas.SelectedIndex = 0;
            txtLista.Text = String.Empty;
            txtLista.Focus();
            // The grid is formatted again after the new row has been added to its table.
            FormatearGrilla(dgvListas, tablaListasPrecioAsociadas);
        }
        #endregion
    }
}
