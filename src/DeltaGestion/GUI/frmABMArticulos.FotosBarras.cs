/*
 * Runs the photo and barcode sections of the article form, plus several keyboard, color and
 * stock-grid handlers. Photos are picked from disk, resized to the picture box, recompressed and
 * stored as byte arrays in ArticuloActual.Fotografias. _indexFotoActual marks the photo on screen,
 * and previous/next wrap around that list. Deleting a photo removes it through
 * FotografiaArticuloNegocio when it has an Id, then drops it from memory. Barcodes are typed in or
 * generated, checked against the article's list and against CodigoBarrasArticulo, and added in
 * memory to ArticuloActual.Codigos_barra, which lstCodigosBarra is bound to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using BarcodeLib;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using System.IO;
using System.Data.OleDb;
using ExcelDataReader;
using Microsoft.Reporting.WinForms;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Form que permite realizar el ABM de articulos
    /// </summary>
    public partial class frmABMArticulos : FormEx
    {
        #region "Metodos"

        /// <summary>
        /// Lets the user pick one image file and rejects it if its checksum matches a photo already
        /// on the article. The file is then drawn through ProcesarFoto. Only if the picture box
        /// ends up holding an image does the method store that image's bytes as a new photo, which
        /// means the resized and recompressed version rather than the original file. On an
        /// exception it logs, shows a message and adds nothing.
        /// </summary>
        private void AgregarFoto()
        {
            using(OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Imagenes (*.jpg, *.jpeg, *.bmp)|*.jpg;*.jpeg;*.bmp";
                dialog.Multiselect = false;
                dialog.FilterIndex = 1;
                if(dialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        if(File.Exists(dialog.FileName))
                        {
                            // The checksum comes from the file contents, so the same picture under
                            // another name is still caught. The lambda runs getFileChecksum again
                            // for each photo it compares.
                            if(ArticuloActual.Fotografias.Where(c => c.Checksum == Utils.getFileChecksum(dialog.FileName)).FirstOrDefault() != null)
                            {
                                MessageBox.Show("La imagen que intenta grabar ya existe. Use una diferente!", "Hay fotos duplicadas!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            // The old image is disposed and cleared first so that the null check
                            // after ProcesarFoto can tell whether the new file loaded.
                            // ProcesarFoto catches its own errors and leaves the box empty when
                            // loading fails.
                            if(picFotografia.Image != null)
                            {
                                picFotografia.Image.Dispose();
                                picFotografia.Image = null;
                            }

                            lblEstadoFotografia.Text = "";
                    lblEstadoFotografia.Visible = false;

                            // Repaints right away so the cleared box and hidden label are on
                            // screen while the file is processed.
                            this.Refresh();

                            this.ProcesarFoto(dialog.FileName);

                            if(picFotografia.Image != null)
                            {
                                FotografiaArticulo nuevaFoto = new FotografiaArticulo();
                                nuevaFoto.Checksum = Utils.getFileChecksum(dialog.FileName);

                                ImageConverter converter = new ImageConverter();
                                // These bytes are what CargarFoto later reads back with
                                // Image.FromStream when navigating.
                                nuevaFoto.Fotografia = (Byte[])converter.ConvertTo(picFotografia.Image, typeof(Byte[]));

                                ArticuloActual.Fotografias.Add(nuevaFoto);
                                _indexFotoActual = ArticuloActual.Fotografias.Count - 1;
                            }

                            // The label shows for every photo except the one at index 0. For
                            // example, adding the first photo to an empty list sets the index to 0
                            // and hides it, while adding to a list of two sets it to 2 and shows
                            // it.
                            lblEstadoFotografia.Visible = _indexFotoActual != 0;
                        }
                        else
                        {
                            DialogResult result = MessageBox.Show("La imagen que intenta cargar no existe. Verifique!", "La imagen no existe!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        Configuracion.GrabarLogError("AgregarFoto -> " + ex.Message);
                        DialogResult result = MessageBox.Show("Hubo un problema al grabar la imagen.", "Error al agregar imagen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the file, passes it through Utils.FixImageOrientation, and scales it to the size
        /// Utils.achicharImagenProporcionalmente returns for the box and image sizes. It then
        /// passes the result to Utils.GetCompressedBitmap with 80 and puts a copy in the box. The
        /// copy belongs to the box, so both intermediate images can be disposed right after.
        /// </summary>
        private void ProcesarFoto(string ruta)
        {
            try
            {
                Image bmp = Utils.FixImageOrientation(Image.FromFile(ruta));

                Image bmp2 = Utils.GetCompressedBitmap(new Bitmap(bmp, Utils.achicharImagenProporcionalmente(picFotografia.Size, bmp.Size)), 80);
                picFotografia.Image = new Bitmap(bmp2);

                bmp.Dispose();
                bmp2.Dispose();

                picFotografia.SizeMode = PictureBoxSizeMode.StretchImage;
                lblEstadoFotografia.Visible = _indexFotoActual != 0;
            }
            catch (Exception ex)
            {
                // On failure the box keeps whatever it held before. AgregarFoto clears it
                // beforehand so it can detect this case.
                DialogResult result = MessageBox.Show("AgregarFoto -> " + ex.Message, "Error en AgregarFoto", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Does the same resizing and compression as ProcesarFoto, but from stored bytes and
        /// without the orientation step. Any error is ignored, so the box keeps its previous image.
        /// Navigation and deletion call it to show the photo at _indexFotoActual.
        /// </summary>
        private void CargarFoto(byte[] foto)
        {
            try
            {
                // The MemoryStream is not closed here because Image.FromStream needs its stream
                // open for as long as the image is used.
                Image bmp = Image.FromStream(new MemoryStream(foto));

                Image bmp2 = Utils.GetCompressedBitmap(new Bitmap(bmp, Utils.achicharImagenProporcionalmente(picFotografia.Size, bmp.Size)), 80);
                picFotografia.Image = new Bitmap(bmp2);

                bmp.Dispose();
                bmp2.Dispose();

                picFotografia.SizeMode = PictureBoxSizeMode.StretchImage;
                lblEstadoFotografia.Visible = _indexFotoActual != 0;
            }
            catch
            {

            }
        }

        #endregion

        #region "Botones"

        private void btnFotoAnterior_Click(object sender, EventArgs e)
        {
            fotoAnterior();
        }

        private void btnFotoSiguiente_Click(object sender, EventArgs e)
        {
            fotoSiguiente();
        }

        /// <summary>
        /// Steps back one photo and wraps from first to last. With three photos, index 0 becomes -1
        /// and then 2. With no list, or fewer than two photos, the index stays the same and only
        /// the label is hidden.
        /// </summary>
        private void fotoAnterior()
        {
            if (ArticuloActual.Fotografias != null)
            {
                if (ArticuloActual.Fotografias.Count > 1)
                {
                    _indexFotoActual--;

                    if (_indexFotoActual < 0)
                    {
                        _indexFotoActual = ArticuloActual.Fotografias.Count - 1;
                    }

                    CargarFoto(ArticuloActual.Fotografias[_indexFotoActual].Fotografia);
                }
                else
                    lblEstadoFotografia.Visible = false;
            }
            else
                lblEstadoFotografia.Visible = false;
        }

        /// <summary>
        /// Steps forward one photo and wraps from last to first. With three photos, index 2 becomes
        /// 3 and then 0. With no list, or fewer than two photos, the index stays the same and only
        /// the label is hidden.
        /// </summary>
        private void fotoSiguiente()
        {
            if (ArticuloActual.Fotografias != null)
            {
                if (ArticuloActual.Fotografias.Count > 1)
                {
                    _indexFotoActual++;

                    if (_indexFotoActual >= ArticuloActual.Fotografias.Count)
                    {
                        _indexFotoActual = 0;
                    }

                    CargarFoto(ArticuloActual.Fotografias[_indexFotoActual].Fotografia);
                }
                else
                    lblEstadoFotografia.Visible = false;
            }
            else
                lblEstadoFotografia.Visible = false;
        }

        private void btnEliminarFoto_Click(object sender, EventArgs e)
        {
            eliminarFoto();
        }

        /// <summary>
        /// After the user confirms, removes the photo at _indexFotoActual. A photo with an Id above
        /// 0 is deleted through FotografiaArticuloNegocio at once, while any other photo is only
        /// removed from the list. Afterwards the last remaining photo is shown rather than the
        /// neighbour of the deleted one. If no photos remain, ResetearFotos runs.
        /// </summary>
        private void eliminarFoto()
        {
            if(ArticuloActual.Fotografias != null)
            {
                if(ArticuloActual.Fotografias.Count > 0)
                {
                    DialogResult result = MessageBox.Show("Ésta acción eliminara la fotografía del artículo actual. Si no necesitaba realizar esta acción, cancele la operación; sino continue.", "Eliminar fotografía", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

                    if(result == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }

                    // Relies on _indexFotoActual lying inside the list, which AgregarFoto and the
                    // wrap-around navigation maintain.
                    FotografiaArticulo fotoActual = ArticuloActual.Fotografias[_indexFotoActual];
                    if(fotoActual.Id > 0)
                    {
                        FotografiaArticuloNegocio.EliminarFotografia(fotoActual);
                    }

                    ArticuloActual.Fotografias.RemoveAt(_indexFotoActual);

                    if(ArticuloActual.Fotografias.Count > 0)
                    {
                        // For example, deleting index 0 out of three photos leaves two, and index
                        // 1 is shown.
                        _indexFotoActual = ArticuloActual.Fotografias.Count - 1;
                        CargarFoto(ArticuloActual.Fotografias[_indexFotoActual].Fotografia);
                    }
                    else
                    {
                        ResetearFotos();
                    }
                }
                else
                {
                    DialogResult result = MessageBox.Show("El artículo actual no tiene fotos registradas.", "Accion no válida", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                DialogResult result = MessageBox.Show("El artículo actual no tiene fotos registradas.", "Accion no válida", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnAgregarCodigoBarra_Click(object sender, EventArgs e)
        {
            agregarCodigoBarras();
        }

        private void btnEliminarCodigoBarra_Click(object sender, EventArgs e)
        {
            eliminarCodigoBarras();
        }

        /// <summary>
        /// After confirmation, builds a CodigoBarrasArticulo from the selected text and deletes it
        /// through CodigoBarrasArticuloNegocio when its Id is above 0. It then removes the matching
        /// entry from the article's list.
        /// </summary>
        private void eliminarCodigoBarras()
        {
            if(lstCodigosBarra.SelectedItem == null || lstCodigosBarra.SelectedIndex < 0)
            {
                DialogResult result = MessageBox.Show("Seleccione un código de barras para eliminar.", "Seleccionar elemento", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if(lstCodigosBarra.SelectedItem == null || lstCodigosBarra.SelectedIndex < 0)
            {
                DialogResult result = MessageBox.Show("Seleccione un código de barras para eliminar.", "Seleccionar elemento", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // lstCodigosBarra.Text is the selected item's Codigo, because AgregarCodigoBarras sets
            // DisplayMember to "Codigo".
            if(MessageBox.Show(string.Format("Se va a eliminar el código '{0}'. Esta seguro que desea continuar?", lstCodigosBarra.Text), "Eliminar código", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            CodigoBarrasArticulo _cod = new CodigoBarrasArticulo(lstCodigosBarra.Text, false);
            if (_cod.Id > 0)
            {
                CodigoBarrasArticuloNegocio.EliminarCodigoBarra(_cod);
            }
            // Removal matches by code text and takes the first match; the bound list box drops the
            // item with it. If none matches, Remove is passed null and the list is unchanged.
            ArticuloActual.Codigos_barra.Remove(ArticuloActual.Codigos_barra.Where(c => c.Codigo == lstCodigosBarra.Text).FirstOrDefault());
        }

        private void btnGenerarBarrasAutomatico_Click(object sender, EventArgs e)
        {
            GenerarBarrasAutomatico();
        }

        /// <summary>
        /// Asks for a code in frmInputText. Cancelling, leaving the entry unconfirmed, or entering
        /// blank text adds nothing. The text is trimmed before the checks in AgregarCodigoBarras,
        /// so " 123 " and "123" count as the same code.
        /// </summary>
        private void agregarCodigoBarras()
        {
            frmInputText input = new frmInputText("Código de barras", "Ingrese el código de barras", string.Empty);
            if (input.ShowDialog(this) != System.Windows.Forms.DialogResult.OK || !input.dato_confirmado || string.IsNullOrWhiteSpace(input.dato))
                return;
            input.dato = input.dato.Trim();
            AgregarCodigoBarras(input.dato);
        }

        /// <summary>
        /// Adds the EAN-13 the business layer builds for the article; it needs a stored article.
        /// </summary>
        private void GenerarBarrasAutomatico()
        {
            // A null or empty result means no code was produced, and nothing is added.
            string barras = ArticuloNegocio.GenerarCodigoBarras(ArticuloActual);
            if (string.IsNullOrEmpty(barras))
            {
                MessageBox.Show("No se pudo generar el código de barras. El artículo debe estar guardado.", "Generar código", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            AgregarCodigoBarras(barras);
        }

        /// <summary>
        /// New codes stay in memory with Id 0 until Guardar stores them.
        /// </summary>
        private void AgregarCodigoBarras(string codigo)
        {
            // First rejects codes already in this article's in-memory list, comparing strings
            // exactly and case-sensitively.
            if (ArticuloActual.Codigos_barra.Any(c => c.Codigo == codigo))
            {
                MessageBox.Show(string.Format("El código '{0}' ya está asociado al artículo.", codigo), "Código de barras", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Then builds a CodigoBarrasArticulo from the code. An Id above 0 rejects the code and
            // names the article from its Articulo_asociado.
            CodigoBarrasArticulo existente = new CodigoBarrasArticulo(codigo, true);
            if (existente.Id > 0)
            {
                MessageBox.Show(string.Format("El código '{0}' ya pertenece al artículo '{1}'.", codigo, existente.Articulo_asociado.Descripcion), "Código de barras", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ArticuloActual.Codigos_barra.Add(new CodigoBarrasArticulo { Codigo = codigo });
            // The list box is bound only when its DataSource is not already this same list object,
            // so ValueMember and DisplayMember are set once per list. New entries bound this way
            // show an Id of 0.
            if (lstCodigosBarra.DataSource != ArticuloActual.Codigos_barra)
            {
                lstCodigosBarra.DataSource = ArticuloActual.Codigos_barra;
                lstCodigosBarra.ValueMember = "Id";
                lstCodigosBarra.DisplayMember = "Codigo";
            }
        }

        #endregion

        #region "Eventos"

        /// <summary>
        /// Enter moves focus to txtPrecioVenta and is marked handled so numUtilidad does not
        /// process it further.
        /// </summary>
        private void numUtilidad_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                txtPrecioVenta.Focus();
            }
        }

        /// <summary>
        /// Enter (char 13) is marked handled. Focus goes to txtStockMinimo with its text selected
        /// when chkControladoPorStock is checked, and to btnNuevo otherwise.
        /// </summary>
        private void UltimoCampoTabGeneral_KeyPress(object sender, KeyPressEventArgs e)
        {
            if(e.KeyChar == (char)13)
            {
                e.Handled = true;
                if(this.chkControladoPorStock.Checked)
                {
                    this.txtStockMinimo.Focus();
                    this.txtStockMinimo.SelectAll();
                }
                else
                {
                    this.btnNuevo.Focus();
                }
            }
        }

        #endregion
        /// <summary>
        /// Recolors a TextBoxEx when its ReadOnly changes. A read-only box gets the configured
        /// disabled color only when custom colors are in use, and keeps its current BackColor under
        /// default colors. An editable box gets SystemColors.Window under default colors, or the
        /// configured control color otherwise. The cast throws if the sender is not a TextBoxEx.
        /// </summary>
        private void txtReadOnlyChanged(object sender, EventArgs e)
        {
            TextBoxEx txtBox = (TextBoxEx)sender;
            if (txtBox.ReadOnly)
            {
                if (!Configuracion.UsaColoresDefecto)
                {
                    txtBox.BackColor = Configuracion.Colores.BackColorPrincipalControlesDeshabilitados;
                }




            }
            else
            {
                if (Configuracion.UsaColoresDefecto)
                {
                    txtBox.BackColor = SystemColors.Window;

                }
                else
                {
                    txtBox.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                }


            }

        }

        /// <summary>
        /// Does nothing while _cargandoArticulo is set, so filling the form from an article does
        /// not trigger a recalculation. Otherwise it calls CalcularValores with
        /// ValorCambiado.Imp_internos_tipo.
        /// </summary>
        private void rdbImpInternosTipoValor_CheckedChanged(object sender, EventArgs e)
        {
            if (_cargandoArticulo)
            {
                return;
            }

            if (this.ArticuloActual != null)
            {
                CalcularValores(ValorCambiado.Imp_internos_tipo);
            }
        }

        /// <summary>
        /// Selects the column at Utils.FIRST_ITEM_INDEX and shows, in a message box, the text
        /// Utils.ObtenerMedidasColumnasGrilla builds from the grid's columns.
        /// </summary>
        private void btnColStockWidth_Click(object sender, EventArgs e)
        {
            dgvMovStock.Columns[Utils.FIRST_ITEM_INDEX].Selected = true;
            DialogResult result = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvMovStock.Columns));
        }

        /// <summary>
        /// The flag is cleared before the call, so the work runs once each time the flag is set
        /// instead of on every repaint. Any exception is swallowed so the grid still paints.
        /// </summary>
        private void dgvMovStock_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (_dgvMovStock_sinRefrescar)
                {
                    // Hay que llamar a esto porque estan refrescandose las columnas
                    _dgvMovStock_sinRefrescar = false;
                    RevisarScrollBarDeseleccionarScrollearGrillaStock();
                }
            }
            catch
            {
            }
        }

        private void btnImprimirMovStock_Click(object sender, EventArgs e)
        {
            ImprimirMovStock();
        }
    }
}
