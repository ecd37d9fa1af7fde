/*
 * Moves the cursor forward through the document grid, adding a new row at the end only while a
 * point of sale is set and the row cap is not reached. When no row may be added, it warns the
 * user, leaves barcode mode, closes any open edit and, if more than one row remains, triggers the
 * save button. The cap comes from the point of sale's emission type and the document type.
 */
using System;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using System.Drawing.Printing;
using System.Security.Principal;
using System.Linq;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoDocumento : FormEx
    {
        /// <summary>
        /// If the current row is not the last, this only moves to the next row. valida_fila is
        /// passed through to agregarFila.
        /// </summary>
        private void avanzarFila(bool valida_fila = true)
        {
            if (this.ultimaFila())
            {
                if (NuevoDocumento.Punto_venta != null)
                {
                    if (PuedeAgregarMasItems())
                    {
                        agregarFila(valida_fila);
                        return;
                    }
                }

                // Reached when there is no point of sale or the cap is hit. In the cap case the
                // user sees this after the message PuedeAgregarMasItems already showed.
                ShowMessage("No se pueden añadir mas registros.", NuevoDocumento.Tipo_docum_desc, MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (modo_barcode == true)
                {
                    modo_barcode = false;
                }
                if (editando)
                {
                    // An empty current row is dropped after the edit is cancelled. Otherwise the
                    // typed value is accepted first so it is kept.
                    if (this.filaSinDatos(dgvDocumento.CurrentRow.Index))
                    {
                        cancelarEdicion();
                        dgvDocumento.Rows.RemoveAt(dgvDocumento.CurrentRow.Index);
                    }
                    else
                    {
                        aceptarDato(false, false, false);
                        cancelarEdicion();
                    }
                    deseleccionarItems();
                    // Saving is triggered only when more rows remain than just the one being
                    // edited.
                    if (dgvDocumento.Rows.Count > 1)
                    {
                        btnGrabarDocumento.PerformClick();
                    }
                }
            }
            else
            {
                siguienteFila();
            }
        }
        private Boolean PuedeAgregarMasItems()
        {
            // Starts true, so a missing grid or current row allows adding.
            bool datosCorrectos = true;
               if (dgvDocumento != null)
               {
                   if (dgvDocumento.CurrentRow != null)
                   {
                       // Index is zero-based, so with a cap of 11 the check fails once the current
                       // row is the eleventh, leaving at most eleven filled rows.
                       if (dgvDocumento.CurrentRow.Index + 1 >= CantidadMaximaItems())
                       {
                           datosCorrectos = false;
                           DialogResult respuesta = ShowMessage("SeCancelaraLaEdicionDeLaFactura" + Environment.NewLine + "SeIngresoUnaFacturaConExcesoDeItems", NuevoDocumento.Tipo_docum_desc, MessageBoxButtons.OK, MessageBoxIcon.Information);
                       }
                   }
               }
            return datosCorrectos;
        }
        private short CantidadMaximaItems()
        {
            // 999 applies to every emission type other than fiscal and preprinted.
            short cantidad = 999;
            // This reads Punto_venta without a null check and relies on avanzarFila having checked
            // it.
            int tipoemision = NuevoDocumento.Punto_venta.Tipo_emision;
            if (tipoemision == (short)PuntoVenta.TipoEmision.Fiscal || tipoemision == (short)PuntoVenta.TipoEmision.Preimpresa)
            {
                cantidad = 11; 
                if (NuevoDocumento.Tipo_docum == (short)Documento.TipoDocum.Presupuesto)
                {
                    // With quotes and no full-A4 layout the cap rises to 15, or
                    // to 25 when the half-A4 duplicate parameter is set.
                    if (!chkA4Completa.Checked)
                       {
                           cantidad = 15;
                           if ((Configuracion.Parametros.PresupuestosImprimirDuplicadoMitadA4))
                           {
                               cantidad = 25;
                           } 
                       }
                }
            }
            return cantidad;
        }
    }
}
