/*
 * Loads entity data into this form: the last stored entity (or cleared combos when none exist),
 * then that entity's phones and emails. CargarUltimaEntidad sets EntidadActual, which
 * CargarTelefonos and CargarEmails then read, and both return without doing anything when it is
 * null. Phones are projected into flat rows, bound to dgvTelefonos through a new BindingSource,
 * and their columns are then shown, hidden or sized by name. Emails are only fetched into
 * EntidadActual here and are not bound to any control.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;


namespace DeltaGestion.GUI
{
	public partial class frmABMEntidades : FormEx
	{

        private void CargarUltimaEntidad()
        {
            // Switches the form's waiting state on; the matching EnEspera(false) closes the method
            // after either branch.
            EnEspera(true);
            if (EntidadNegocio.ContarEntidades() > 0)
            {
                botonesEdicionBusqueda(false);
                // The last entity is requested with an empty Entidad and Cargar.Ultimo, and the
                // result is cast to Entidad before its data is read into the controls.
                EntidadActual = (Entidad)EntidadNegocio.CargarEntidades(new Entidad(), EntidadNegocio.Cargar.Ultimo);
                LeerDatosEntidad();
            }
            else
            {
                // With no stored entities there is nothing to show, so the combos are emptied and
                // the edit/search buttons get the opposite flag to the loaded branch.
                Combos.Limpiar(cmbInscripcion);
                Combos.Limpiar(cmbProvincia);
                Combos.Limpiar(cmbPais);
                Combos.Limpiar(cmbRepresentante);
                Combos.Limpiar(cmbCondicionVenta);
                Combos.Limpiar(cmbListaPrecio);
                botonesEdicionBusqueda(true);
            }
            EnEspera(false);
        }

        private void CargarTelefonos(bool recargarTelefonos = false)
        {
            if (EntidadActual == null)
                return;

            if (recargarTelefonos)
            {
                // Only a saved entity (Id above zero) is reloaded from storage; with Id 0 the
                // phones already held in memory are shown unchanged.
                if (EntidadActual.Id > 0)
                {
                    EntidadActual.Telefonos = TablasGeneralesNegocio.ObtenerEntidadTelefonos(TablasGeneralesNegocio.ObtenerEntidadTelefonoPor.Entidad, EntidadActual.Id);
                }
            }

            // An empty phone list empties the grid and returns before the grid is rebuilt.
            if (EntidadActual.Telefonos == null || EntidadActual.Telefonos.Count() == 0)
            {
                dgvTelefonos.DataSource = null;
                dgvTelefonos.Columns.Clear();
                return;
            }

            bindingTelefonos = new BindingSource();
            // Flattens each phone so the grid gets IdTipo and the type name as separate columns,
            // keeping _tempID.
            bindingTelefonos.DataSource = EntidadActual.Telefonos.
                                        Select(a => new
                                        {
                                            a.Id,
                                            IdTipo = a.Tipo.Id,
                                            Tipo = a.Tipo.Nombre,
                                            Telefono = a.Numero,
                                            a.Contacto,
                                            a._tempID
                                        });

            // Clearing first makes the grid regenerate its columns from the new row shape.
            dgvTelefonos.Columns.Clear();
            dgvTelefonos.DataSource = bindingTelefonos;

            foreach (DataGridViewColumn columna in dgvTelefonos.Columns)
            {
                string nombreColumna = columna.Name;

                // The case labels must match the projected property names; any name not listed
                // falls to default and is hidden.
                switch (nombreColumna)
                {
                    case "Id":
                        columna.Visible = false;
                        columna.Width = 25;
                        break;
                    case "Tipo":
                        columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        columna.Width = 25;
                        break;
                    case "Telefono":
                        columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        columna.Width = 80;
                        break;
                    case "Contacto":
                        columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        columna.HeaderText = "Nombre del contacto";
                        columna.Width = 100;
                        break;
                    case "IdTipo":
                        columna.Visible = false;
                        columna.Width = 25;
                        break;
                    case "_tempID":
                        columna.Visible = false;
                        columna.Width = 25;
                        break;
                    default:
                        columna.Visible = false;
                        break;
                }
            }

            deseleccionarRowsTelefonos();
        }

        private void CargarEmails()
        {
            if (EntidadActual != null)
            {
                // As with phones, emails are replaced from storage only for a saved entity.
                if (EntidadActual.Id > 0)
                {
                    EntidadActual.Emails = TablasGeneralesNegocio.ObtenerEntidadEmails(TablasGeneralesNegocio.ObtenerEntidadEmailPor.Entidad, EntidadActual.Id);
                }
            }
        }
	}
}
