/*
 * Fills one row of the dgvServicio grid with an article's data, either chosen by the user or
 * passed in with a stored service item. BuscarArticulo opens the article search dialog, captures
 * the pick through the dialog's articuloSeleccionado event, and hands it to CompletarDatosArticulo
 * before moving the current cell. CompletarDatosArticulo writes the row in one of two ways: a
 * found article (Id > 0) fills ids, code, description and unit, while an unfound one keeps only
 * the typed description and clears the rest. Both methods read the shared edicionCancelada flag.
 */
using DeltaGestion.Objetos;
using Support;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmAgregarEditarServicioRecurrente2 : FormEx
    {
        /// <summary>
        /// Returns at once when edicionCancelada is set. The anonymous handler only stores the
        /// chosen article in a captured local, so the row is untouched until ShowDialog returns,
        /// and a null local afterwards means nothing was picked. In both outcomes
        /// PosicionarCursorCelda runs last, after CurrentCell has been set.
        /// </summary>
        private void BuscarArticulo(int RowIndex)
        {
            Articulo articulo_buscado = null;

            if (edicionCancelada)
            {
                return;
            }

            this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(97419)].Selected = true;

            var frmB = new frmBuscarArticulo(true, true, true);
            frmB.articuloSeleccionado += new frmBuscarArticulo._articuloSeleccionado(delegate (Articulo articulo) { articulo_buscado = articulo; });
            var R = frmB.ShowDialog(this, false);

            if (articulo_buscado != null)
            {
                this.Refresh();
                // No item is passed, so column 211175 receives 0 and the date columns keep their
                // current values.
                this.CompletarDatosArticulo(RowIndex, articulo_buscado, null);
                this.dgvServicio.CurrentCell = this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(114251)];
            }
            else
            {
                this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(97419)].Selected = true;
                this.dgvServicio.CurrentCell = this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(97419)];
            }

            this.PosicionarCursorCelda();
        }

        /// <summary>
        /// The articulo argument must be non-null, since its Id is read first. An article with Id
        /// &lt;= 0 and an empty Descripcion writes nothing, except the position when item_servicio
        /// is given.
        /// </summary>
        private void CompletarDatosArticulo(int RowIndex, Articulo articulo, ServicioRecurrenteItem item_servicio = null)
        {
            // Articulo encontrado
            if (articulo.Id > 0)
            {
                if (item_servicio != null)
                {
                    this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(211175)].Value = item_servicio.Id;

                    // DateTime.MinValue and DateTime.MaxValue both count as no date. In either
                    // case the cell is left as it was, not cleared, so an earlier value stays.
                    if (item_servicio.Fecha_desde != DateTime.MinValue)
                    {
                        if (item_servicio.Fecha_desde != DateTime.MaxValue)
                        {
                            this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(123388)].Value = item_servicio.Fecha_desde;
                        }
                    }

                    if (item_servicio.Fecha_hasta != DateTime.MinValue)
                    {
                        if (item_servicio.Fecha_hasta != DateTime.MaxValue)
                        {
                            this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(123411)].Value = item_servicio.Fecha_hasta;
                        }
                    }
                }
                else
                {
                    this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(211175)].Value = 0;
                }

                this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(62947)].Value = articulo.Id;
                this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(97406)].Value = articulo.Codigo;
                this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(97419)].Value = articulo.Descripcion;

                // A null unit list is replaced on the article object itself with one placeholder
                // unit. Its price is Precio_venta rounded to Decimales_n places; for example,
                // 12.345 with 2 decimals gives about 12.35, depending on Utils.redondear. This
                // ensures ElementAt(0) below has an element.
                if (articulo.UnidadesMedidas == null)
                {
                    articulo.UnidadesMedidas = new List<UnidadMedida>
                        {
                            new UnidadMedida(){Nombre = "Sin especificar", Precio_venta = Utils.redondear(articulo.Precio_venta, Configuracion.Parametros.Decimales_n)}
                        };
                }

                // Two or more units get a combo cell bound to the list, so units ["Caja",
                // "Unidad"] show "Caja" first. A single unit gets a plain text cell holding its
                // name.
                if (articulo.UnidadesMedidas.Count() > 1)
                {
                    var cboUnid = new DataGridViewComboBoxCell();
                    cboUnid.DataSource = articulo.UnidadesMedidas;
                    cboUnid.DisplayMember = "Nombre";
                    cboUnid.ValueMember = "Nombre";
                    // The combo's ValueMember is Nombre, so the initial value assigned here is
                    // the first unit's Nombre.
                    cboUnid.Value = articulo.UnidadesMedidas.ElementAt(0).Nombre;
                    cboUnid.FlatStyle = FlatStyle.Flat;
                    this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(98083)] = cboUnid;
                }
                else
                {
                    // A new text cell replaces whatever cell object was there, which may be a
                    // combo cell left by an earlier multi-unit article.
                    var articulo_unid_medida_cell = new DataGridViewTextBoxCell();
                    articulo_unid_medida_cell.ValueType = typeof(string);
                    this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(98083)] = articulo_unid_medida_cell;
                    this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(98083)].Value = articulo.UnidadesMedidas.ElementAt(0).Nombre;
                    this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(98083)].Selected = true;
                }
            }
            // Articulo no encontrado. Mostrar el texto tipeado
            else if (!String.IsNullOrEmpty(articulo.Descripcion))
            {
                if (item_servicio != null)
                {
                    // Only a positive item Id is kept; zero or negative Ids are written as 0.
                    if (item_servicio.Id > 0)
                    {
                        this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(211175)].Value = item_servicio.Id;
                    }
                    else
                    {
                        this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(211175)].Value = 0;
                    }
                }
                else
                {
                    this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(211175)].Value = 0;
                }

                // Clearing the id, code, column 114251 and unit ensures that no values from an
                // article previously shown in this row remain next to the typed text.
                this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(62947)].Value = 0;
                this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(97406)].Value = null;
                this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(114251)].Value = null;
                this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(97419)].Value = articulo.Descripcion;
                if (item_servicio != null && item_servicio.Fecha_desde != DateTime.MinValue)
                {
                    if (item_servicio.Fecha_desde != DateTime.MaxValue)
                    {
                        this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(123388)].Value = item_servicio.Fecha_desde;
                    }
                }

                if (item_servicio != null && item_servicio.Fecha_hasta != DateTime.MinValue)
                {
                    if (item_servicio.Fecha_hasta != DateTime.MaxValue)
                    {
                        this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(123411)].Value = item_servicio.Fecha_hasta;
                    }
                }

                this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(98083)].Value = null;
                // Only the description cell's selection depends on edicionCancelada; the unit and
                // column 114251 cells are selected regardless.
                if (!edicionCancelada)
                {
                    this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(97419)].Selected = true;
                }

                this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(98083)].Selected = true;
                this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(114251)].Selected = true;
            }

            // The position is copied whenever an item is given, including the case where the
            // article branch above wrote nothing.
            if (item_servicio != null)
            {
                this.dgvServicio.Rows[RowIndex].Cells[ResourceStrings.GetString(123434)].Value = item_servicio.Posicion;
            }
        }
    }
}
