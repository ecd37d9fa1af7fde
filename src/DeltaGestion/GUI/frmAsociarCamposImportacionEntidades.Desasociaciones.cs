/*
 * Removes one associated import value at a time from five grids: tipos de inscripción, condiciones
 * de venta, provincias, países and listas de precio. Each Remover method checks its associated
 * table and its grid selection, takes the first cell of the selected row as the key, and asks for
 * confirmation. On Yes it removes the grid row, then the key from the form's in-memory collection,
 * then blanks the key's entry in the matching Configuracion dictionary and saves it under that
 * dictionary's tag. Closing the form clears _instance, and Aceptar only closes it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmAsociarCamposImportacionEntidades : FormEx
    {
        /// <summary>
        /// Template for the four Remover methods below, which differ only in the table, grid,
        /// collection, dictionary and tag they touch.
        /// </summary>
        private void RemoverTipoInscripcion()
        {
            // The emptiness check is made on the associated table, while the selection check below
            // is made on the grid.
            if (tablaInscripcionesAsociadas.Rows.Count == 0)
            {
                DialogResult dr = MessageBox.Show("No hay datos para remover", "Remover datos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // SelectedRows[0] is read later, so this guard keeps that index in range.
            if (dgvTiposInscripcion.SelectedRows.Count == 0)
            {
                DialogResult dr = MessageBox.Show("Seleccione un dato para remover", "Remover datos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                // The key is read before the row leaves the grid, because after the removal
                // SelectedRows[0] would point at a different row or none.
                string dato = dgvTiposInscripcion.SelectedRows[0].Cells[0].Value.ToString();
                // Any answer other than Yes, including closing the dialog, leaves the grid, the
                // collection and the configuration untouched.
                DialogResult dr = MessageBox.Show("¿Desea remover los datos de " + dato + " del archivo?", "Remover datos", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dr != DialogResult.Yes)
                    return;

                // The grid row goes first, then the in-memory entry, then the stored
                // configuration, so the three stay in step for the chosen key.
                dgvTiposInscripcion.Rows.Remove(dgvTiposInscripcion.SelectedRows[0]);

                // Remove returns false when the key is not in the collection, and the steps below
                // still run.
                bool remover = Inscripciones_asociadas.Remove(dato);

                // A key absent from the configuration dictionary skips the save, so removing a
                // value that was never stored writes nothing to disk.
                if (Configuracion.AsociacionImportacionEntidadTipoInscripciones.ContainsKey(dato))
                {
                    // The key stays in the dictionary with an empty value rather than being
                    // deleted. For example, an entry "A" mapped to some code becomes "A" mapped to
                    // "", and ContainsKey("A") is still true.
                    Configuracion.AsociacionImportacionEntidadTipoInscripciones[dato] = string.Empty;
                    // Saving is scoped by the tag, which picks which association section of the
                    // configuration is written.
                    Configuracion.GuardarConfiguracion(Constantes.TAG_ASOCIACION_IMPORTACION_ENTIDAD_INSCRIPCIONES, null);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same steps as RemoverTipoInscripcion, applied to condiciones de venta and saved under
        /// the TAG_ASOCIACION_IMPORTACION_ENTIDAD_COND_VENTA tag.
        /// </summary>
        private void RemoverCondicionVenta()
        {
            if (tablaCondicionesAsociadas.Rows.Count == 0)
            {
                DialogResult dr = MessageBox.Show("No hay datos para remover", "Remover datos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (dgvCondicionesVenta.SelectedRows.Count == 0)
            {
                DialogResult dr = MessageBox.Show("Seleccione un dato para remover", "Remover datos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                string dato = dgvCondicionesVenta.SelectedRows[0].Cells[0].Value.ToString();
                DialogResult dr = MessageBox.Show("¿Desea remover los datos de " + dato + " del archivo?", "Remover datos", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dr != DialogResult.Yes)
                    return;

                dgvCondicionesVenta.Rows.Remove(dgvCondicionesVenta.SelectedRows[0]);

                bool remover = Condiciones_asociadas.Remove(dato);                

                if (Configuracion.AsociacionImportacionEntidadCondicionesVenta.ContainsKey(dato))
                {
                    Configuracion.AsociacionImportacionEntidadCondicionesVenta[dato] = string.Empty;
                    Configuracion.GuardarConfiguracion(Constantes.TAG_ASOCIACION_IMPORTACION_ENTIDAD_COND_VENTA, null);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same steps for provincias, blanking the entry in AsociacionImportacionEntidadProvincias
        /// before saving.
        /// </summary>
        private void RemoverProvincia()
        {
            if (tablaProvinciasAsociadas.Rows.Count == 0)
            {
                DialogResult dr = MessageBox.Show("No hay datos para remover", "Remover datos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (dgvProvincias.SelectedRows.Count == 0)
            {
                DialogResult dr = MessageBox.Show("Seleccione un dato para remover", "Remover datos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                string dato = dgvProvincias.SelectedRows[0].Cells[0].Value.ToString();
                DialogResult dr = MessageBox.Show("¿Desea remover los datos de " + dato + " del archivo?", "Remover datos", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dr != DialogResult.Yes)
                    return;

                dgvProvincias.Rows.Remove(dgvProvincias.SelectedRows[0]);

                bool remover = Provincias_asociadas.Remove(dato);
                if (Configuracion.AsociacionImportacionEntidadProvincias.ContainsKey(dato))
                {
                    Configuracion.AsociacionImportacionEntidadProvincias[dato] = string.Empty;
                    Configuracion.GuardarConfiguracion(Constantes.TAG_ASOCIACION_IMPORTACION_ENTIDAD_PROVINCIAS, null);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same steps for países, using the Paises_asociados collection and the países tag.
        /// </summary>
        private void RemoverPais()
        {
            if (tablaPaisesAsociadas.Rows.Count == 0)
            {
                DialogResult dr = MessageBox.Show("No hay datos para remover", "Remover datos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (dgvPaises.SelectedRows.Count == 0)
            {
                DialogResult dr = MessageBox.Show("Seleccione un dato para remover", "Remover datos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                string dato = dgvPaises.SelectedRows[0].Cells[0].Value.ToString();
                DialogResult dr = MessageBox.Show("¿Desea remover los datos de " + dato + " del archivo?", "Remover datos", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dr != DialogResult.Yes)
                    return;

                dgvPaises.Rows.Remove(dgvPaises.SelectedRows[0]);

                bool remover = Paises_asociados.Remove(dato);

                if (Configuracion.AsociacionImportacionEntidadPaises.ContainsKey(dato))
                {
                    Configuracion.AsociacionImportacionEntidadPaises[dato] = string.Empty;
                    Configuracion.GuardarConfiguracion(Constantes.TAG_ASOCIACION_IMPORTACION_ENTIDAD_PAISES, null);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same steps for listas de precio, with dgvListas as the grid whose selected row supplies
        /// the key.
        /// </summary>
        private void RemoverListaPrecio()
        {
            if (tablaListasPrecioAsociadas.Rows.Count == 0)
            {
                DialogResult dr = MessageBox.Show("No hay datos para remover", "Remover datos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (dgvListas.SelectedRows.Count == 0)
            {
                DialogResult dr = MessageBox.Show("Seleccione un dato para remover", "Remover datos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                string dato = dgvListas.SelectedRows[0].Cells[0].Value.ToString();
                DialogResult dr = MessageBox.Show("¿Desea remover los datos de " + dato + " del archivo?", "Remover datos", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dr != DialogResult.Yes)
                    return;

                dgvListas.Rows.Remove(dgvListas.SelectedRows[0]);

                bool remover = ListasPrecio_asociadas.Remove(dato);

                if (Configuracion.AsociacionImportacionEntidadListasPrecio.ContainsKey(dato))
                {
                    Configuracion.AsociacionImportacionEntidadListasPrecio[dato] = string.Empty;
                    Configuracion.GuardarConfiguracion(Constantes.TAG_ASOCIACION_IMPORTACION_ENTIDAD_LISTAS_PRECIO, null);
                }
            }
            catch
            {
            }
        }

        private void frmAsociarCamposImportacionEntidades_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clears the shared _instance reference as soon as the form begins closing, before it
            // is disposed.
            _instance = null;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Aceptar();
        }

        /// <summary>
        /// Accepting saves nothing here, because each removal has already saved its own
        /// configuration section when it was confirmed.
        /// </summary>
        private void Aceptar()
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Managed designer components are released only on explicit disposal. The null check
            // covers a form that created no components, and the base class always runs last.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
