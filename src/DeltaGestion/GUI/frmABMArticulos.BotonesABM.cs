/*
 * Handles the article form's cancel, new/save, Enter-key and close actions. While editing,
 * Cancelar checks suppliers, unsaved photos and unsaved barcodes, asking for confirmation before
 * discarding pending items. It then leaves edit mode and reloads the article from id_actual, or
 * loads the last article. The modificandoABM flag switches the buttons' meaning. On close,
 * handlers for configuration, article processing and tab-page entry are detached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using Support;
using Timer = System.Timers.Timer;

namespace DeltaGestion.GUI
{
	public partial class frmABMArticulos : FormEx
	{
		private void btnCancelar_Click(object sender, EventArgs e)
		{
			if (modificandoABM)
			{
				if (ProveedoresArticulos != null && ProveedoresArticulos.Count > 0)
				{
					// The flag stays true only when every supplier has EstadoProveedor SinCambios; any
					// other value skips the warning.
					bool proveedoresSinCambios = true;
					foreach (ProveedorArticulo proveedorArticulo in ProveedoresArticulos)
					{
						if (proveedorArticulo.EstadoProveedor == ArticuloNegocio.EstadoProveedor.SinCambios)
						{
							continue;
						}
						proveedoresSinCambios = false;
						break;
					}
					// Any answer other than Yes keeps the user in edit mode with their changes
					// intact.
					if (proveedoresSinCambios && MessageBox.Show(string.Concat(ResourceStrings.GetString(163958), Environment.NewLine, Environment.NewLine, ResourceStrings.GetString(164166)), ResourceStrings.GetString(164271), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
					{
						return;
					}
				}
				if (ArticuloActual.Fotografias != null)
				{
					// For an article already stored (Id > 0), a photo with Id 0 counts as not yet
					// saved and triggers the warning.
					if (ArticuloActual.Fotografias.Count > 0 && ArticuloActual.Id > 0 && ArticuloActual.Fotografias.Where((FotografiaArticulo f) => f.Id == 0).FirstOrDefault() != null && MessageBox.Show(string.Concat(ResourceStrings.GetString(164304), Environment.NewLine, Environment.NewLine, ResourceStrings.GetString(164166)), ResourceStrings.GetString(164271), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
					{
						return;
					}
					// A new article (Id <= 0) has its photos reset without asking.
					if (ArticuloActual.Fotografias.Count > 0 && ArticuloActual.Id <= 0)
					{
						ResetearFotos();
					}
				}
				if (ArticuloActual.Codigos_barra != null && ArticuloActual.Codigos_barra.Count > 0)
				{
					// Barcodes follow the photo rule: a stored article warns about entries with Id
					// 0, while a new article simply clears the list.
					if (ArticuloActual.Id > 0)
					{
						if (ArticuloActual.Codigos_barra.Where((CodigoBarrasArticulo c) => c.Id == 0).FirstOrDefault() != null && MessageBox.Show(string.Concat(ResourceStrings.GetString(164427), Environment.NewLine, Environment.NewLine, ResourceStrings.GetString(164166)), ResourceStrings.GetString(164271), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
						{
							return;
						}
					}
					else
					{
						ArticuloActual.Codigos_barra.Clear();
					}
				}
				// Edit mode ends before reloading, so a new Articulo read from id_actual replaces
				// the in-memory edits.
				EstadoABM(false);
				if (id_actual > 0)
				{
					ArticuloActual = new Articulo(id_actual, null, false, false, false);
					LeerDatosArticulo();
					botonesEdicionBusqueda(true);
				}
				else
				{
					CargarUltimoArticulo();
				}
			}
			else
			{
				// Outside edit mode, Cancelar closes the form.
				base.Close();
			}
		}

		private void ParametrosEmpresa_FormClosed(object sender, FormClosedEventArgs e)
		{
			Configuracion.parametrosCargados -= Configuracion_parametrosCargados;
			ArticuloNegocio.ArticuloProcesado -= ArticuloNegocio_ArticuloProcesado;
			// Every tab page has FrmABMArticulos_Enter removed. The enumerator is disposed in
			// finally, if it is disposable.
			IEnumerator enumeradorPaginas = tabControl1.Controls.GetEnumerator();
			try
			{
				while (enumeradorPaginas.MoveNext())
				{
					TabPage pagina = (TabPage)enumeradorPaginas.Current;
					pagina.Enter -= FrmABMArticulos_Enter;
				}
			}
			finally
			{
				IDisposable disposable;
				if ((disposable = enumeradorPaginas as IDisposable) != null)
				{
					disposable.Dispose();
				}
			}
		}

		private void ultimoCampo_Keypress(object sender, KeyPressEventArgs e)
		{
			// Pressing Enter in the last field calls Modificar.
			if (e.KeyChar == '\r')
			{
				Modificar();
			}
		}

		private void btnNuevo_Click(object sender, EventArgs e)
		{
			// While editing, the Nuevo button saves instead of starting a new article.
			if (modificandoABM)
			{
				Guardar();
			}
			else
			{
				NuevoArticulo();
			}
		}
	}
}
