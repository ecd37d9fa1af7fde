using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

using DeltaGestion.Objetos;
using DeltaGestion;



namespace DeltaGestion.GUI
{
    public partial class frmNuevoDocumento : FormEx
    {
        #region EVENTOS

        private void DatosGenerales_datosModificados(DatosGenerales.TipoDeDato dato)
        {
            if (dato == DatosGenerales.TipoDeDato.PUNTOS_DE_VENTA || dato == DatosGenerales.TipoDeDato.PROVINCIAS)
            {
                ObtenerProvinciasAgentes(true); // indico que verifique el padron
                RevisarAlicuota();
            }
            else if (dato == DatosGenerales.TipoDeDato.LISTAS_DE_PRECIO_PROMO_RECARGO)
            {
                // Fiscal points of sale and documents with no point of sale are left alone when
                // promotion or surcharge lists change.
                if (NuevoDocumento != null && NuevoDocumento.Punto_venta != null && NuevoDocumento.Punto_venta.Id != 0 && NuevoDocumento.Punto_venta.Tipo_emision != Enums.Tipo_emision.FISCAL)
                {
                    // Leo el punto de venta, para verificar si son manuales o automaticos
                    // y de paso ver si los numeros deben cambiar
                    short numero_anterior = NuevoDocumento.Punto_venta.Numero;
                    NuevoDocumento.Punto_venta = new PuntoVenta(NuevoDocumento.Punto_venta.Id);

                    // Verifico que no se hayan cambiado los numeros.
                    if (NuevoDocumento.Punto_venta.Numero != numero_anterior)
                    {
                        DialogResult resultado = MessageBox.Show(Textos.fNuevoDocumento.SE_REQUIERE_REINICIO, Textos.Varios.ATENCION, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // Marks the close as confirmed so the close is not stopped by the guard
                        // set in Load.
                        cerrar_confirmado = true;
                        base.Close();
                    }
                }
            }
        }

        private void frmNuevoDocumento_Load(object sender, EventArgs e)
        {
            // The guard only applies when the form is its own window, not when it is embedded in
            // another one.
            if (base.TopLevel)
            {
                // Desactivo que se cierren las ventanas por clickear en la X
                cerrar_confirmado = false;
            }
        }

        private void frmNuevoDocumento_Shown(object sender, EventArgs e)
        {
            // Si el cliente no tiene email, puedo saltear el foco en el
            // codigo de barras
            txtCodigoBarras.SaltearFocus(NuevoDocumento.Entidad != null && !Utils.datosOK(NuevoDocumento.Entidad.Email) && !Configuracion.Parametros.Mostrar_tour_2);

            // Aseguro que el txt del tab existe en el formulario
            EstablecerControlFoco();

            // The emission type is only set for new documents, so an existing document keeps its
            // stored type.
            if (NuevoDocumento.Id == 0)
            {
                actualizarTipoEmision();
            }

            // Me fijo si el documento es para imputar, y el total es igual a cero. De ser asi, me pongo en el boton grabar
            if (NuevoDocumento.Documentos_imputados != null && NuevoDocumento.Documentos_imputados.Count > 0 && NuevoDocumento.Total == 0)
            {
                deseleccionarItems();
                btnGrabarDocumento.Select();
            }

            switch (NuevoDocumento.Tipo_docum)
            {
                case Enums.TipoDocumento.CREDITO:
                case Enums.TipoDocumento.DEBITO:
                case Enums.TipoDocumento.PRESUPUESTO:
                case Enums.TipoDocumento.ORDEN:
                    {
                        // Quotes and orders refresh the tax-collecting provinces but skip the
                        // tax-register check; credit and debit notes run it.
                        ObtenerProvinciasAgentes(!(NuevoDocumento.Tipo_docum == Enums.TipoDocumento.PRESUPUESTO || NuevoDocumento.Tipo_docum == Enums.TipoDocumento.ORDEN));
                        break;
                    }
            }

            if (NuevoDocumento.Id > 0)
            {
                if (dgvDocumento != null && dgvDocumento.Rows.Count > 0)
                {
                    dgvDocumento.Rows[0].Selected = true;
                    comenzarEdicion();
                }
            }

            // Once the grid is in edit mode, a first article code passed to the form is searched
            // in it. DoEvents lets the grid finish repainting before the next steps.
            if (!String.IsNullOrWhiteSpace(_codigoPrimerArticulo))
            {
                editarItems();
                dgvDocumento.BuscarItem(_codigoPrimerArticulo);

                Application.DoEvents();
            }

            if (Confirmar_fechas_servicio)
            {
                confirmar_nuevas_fechas_servicio();
            }

            actualizarTextoVentana();
        }

        #endregion

        private void deshabilitarRecibo()
        {
            // Elimino el boton de tipo recibo en caso de que no se acepte, corrigiendo el orden de las otras teclas al mismo tiempo.
            tipo_documento_acepta_recibo = false;
            
            btnRecibo.Visible = false;
            lblF8.Visible = false;

            lblTotalPagos.Visible = false;

            // Muevo los botones de descuento y recargos uno a la izquierda
            int Dif_posicion = 0;

            // The offset is only kept when the discount button sits to the right of the receipt
            // button, and moves it into the receipt button's place; otherwise it is zero and the
            // discount button stays where it is.
            if (btnDescuento.Location.X > btnRecibo.Location.X)
            {
                Dif_posicion = btnDescuento.Location.X - btnRecibo.Location.X;
            }

            // Records the discount button's old X before moving it, so the surcharge button can be
            // shifted by the same distance.
            int dif_desp = btnDescuento.Location.X;

            btnDescuento.Location = new Point(btnDescuento.Location.X - Dif_posicion, btnRecibo.Location.Y);

            Point p = btnDsctoRecargo.Location;
            btnDsctoRecargo.Location = new Point(p.X + (btnDescuento.Location.X - dif_desp), p.Y);

            // The F7 label follows the discount button, 15 pixels in from its left edge.
            lblF7.Location = new Point(btnDescuento.Location.X + 15, lblF7.Location.Y);
        }

        private void ObtenerProvinciasAgentes(bool verificar_padron = false)
        {
            if (DatosGenerales.provincias != null && DatosGenerales.provincias.Count > 0)
            {
                provincias_agentes = DatosGenerales.provincias.Where(p => p.Es_agente).ToList();
            }

            // The tax-register check only starts when at least one province collects tax and
            // points of sale are loaded. It runs on a background thread so the form is not
            // blocked.
            if (verificar_padron && provincias_agentes != null && provincias_agentes.Count > 0 &&
                (puntos_de_venta != null && puntos_de_venta.Count > 0))
            {
                new Thread(new ThreadStart(VerificarPadronesProvincias)).Start();
            }
        }

        private void btnGrabarDocumento_GotFocus(object sender, EventArgs e)
        {
            btnGrabarDocumento.BackColor = Configuracion.Colores.ForeColorPrincipalControles;
        }

        private void btnGrabarDocumento_LostFocus(object sender, EventArgs e)
        {
            if (!Configuracion.UsaColoresDefecto)
            {
                btnGrabarDocumento.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            else
            {
                btnGrabarDocumento.BackColor = Color.Beige;
            }

            // The text colour returns to the same grey whichever back colour is used.
            btnGrabarDocumento.ForeColor = Color.FromArgb(0x64, 0x64, 0x64);
        }

        #region funciones privadas

        #region PROMOS Y RECARGOS

        /// <summary>
        /// Applies or reverts a promotion/surcharge on one row's price. precios_items is indexed by
        /// grid row, so rowIndex must be valid in both; any exception, including an out-of-range
        /// index, is swallowed and leaves the row unchanged past the cell that stores the list.
        /// </summary>
        private void ActualizarPrecioPromoRecargo(int rowIndex, ListaPrecio promo_recargo, bool quitaPromo)
        {
            // Guardo en la tabla la lista de precios de la promo / recargo
            dgvDocumento.Rows[rowIndex].Cells[Textos.fNuevoDocumento.COLUMNA_ID_PROMO_RECARGO].Value = promo_recargo;

            // Si el precio del item se encuentra cargado, lo leo.
            decimal precio_actual = 0;

            if (dgvDocumento.Rows[rowIndex].Cells[Textos.fNuevoDocumento.COLUMNA_PRECIO].Value != null)
            {
                Decimal.TryParse(dgvDocumento.Rows[rowIndex].Cells[Textos.fNuevoDocumento.COLUMNA_PRECIO].Value.ToString(), out precio_actual);
            }

            // Si se esta manteniendo la promo, aplico el descuento / recargo
            // En caso contrario, quito el descuento / recargo

            try
            {
                decimal promo_recargo_precio = CalcularPromoRecargoPrecio(precio_actual, promo_recargo, quitaPromo);

                // The cell is only overwritten when it already held a value, but precios_items is
                // updated either way, with a price computed from 0 when the cell was empty.
                if (dgvDocumento.Rows[rowIndex].Cells[Textos.fNuevoDocumento.COLUMNA_PRECIO].Value != null)
                {
                    // Actualizo el precio luego del promo recargo
                    dgvDocumento.Rows[rowIndex].Cells[Textos.fNuevoDocumento.COLUMNA_PRECIO].Value = promo_recargo_precio;
                }
                precios_items[rowIndex] = promo_recargo_precio;
            }
            catch { }
        }

        /// <summary>
        /// Reverting divides by the same factor applying multiplied by, so a 10% surcharge turns
        /// 100 into 110 and back into 100. Rounding after each step can leave a small gap on other
        /// prices.
        /// </summary>
        private decimal CalcularPromoRecargoPrecio(decimal precio, ListaPrecio promo_recargo, bool quitaPromo)
        {
            // Starts at the given price, so when neither Recargo nor Descuento is positive, or the
            // calculation throws, the price is returned unchanged.
            decimal promo_recargo_precio = precio;

            try
            {
                if (!quitaPromo)
                {
                    // Recargo is checked first; when both are positive only the surcharge is used.
                    if (promo_recargo.Recargo > 0)
                    {
                        promo_recargo_precio = precio * (1 + (promo_recargo.Recargo / 100));

                        promo_recargo_precio = Utils.redondear(promo_recargo_precio, Configuracion.Parametros.Decimales_n, Configuracion.Parametros.Con_decimales);
                    }
                    else if (promo_recargo.Descuento > 0)
                    {
                        // A 25% discount turns 200 into 150; reverting 150 divides by 0.75 and
                        // gives 200.
                        promo_recargo_precio = precio * (1 - (promo_recargo.Descuento / 100));

                        promo_recargo_precio = Utils.redondear(promo_recargo_precio, Configuracion.Parametros.Decimales_n, Configuracion.Parametros.Con_decimales);
                    }
                }
                else
                {
                    if (promo_recargo.Recargo > 0)
                    {
                        promo_recargo_precio = precio / (1 + (promo_recargo.Recargo / 100));

                        promo_recargo_precio = Utils.redondear(promo_recargo_precio, Configuracion.Parametros.Decimales_n, Configuracion.Parametros.Con_decimales);
                    }
                    else if (promo_recargo.Descuento > 0)
                    {
                        // A 100% discount makes the divisor zero; the decimal division throws, the
                        // catch swallows it and the price (0 after that discount) is returned.
                        promo_recargo_precio = precio / (1 - (promo_recargo.Descuento / 100));

                        promo_recargo_precio = Utils.redondear(promo_recargo_precio, Configuracion.Parametros.Decimales_n, Configuracion.Parametros.Con_decimales);
                    }
                }
            }
            catch { }

            return promo_recargo_precio;
        }

        #endregion

        #region DESIMPUTADOR DE DOCUMENTO ASOCIADO
        /// <summary>
        /// Only documents with an Id, which are already saved, are looked up. The first applied
        /// document with the same Id is removed, and nothing happens when none matches.
        /// </summary>
        public void DesimputadorDocumentoAsociado(Documento docu_asociado)
            {
                // Compruebo que el docu_asociado ya estaba imputado
                if (docu_asociado.Id > 0)
                {
                    if (NuevoDocumento.Documentos_imputados != null && NuevoDocumento.Documentos_imputados.Count > 0)
                    {
                        Documento docu_imputado = NuevoDocumento.Documentos_imputados.Where(dImputado => dImputado.Id == docu_asociado.Id).FirstOrDefault();

                        if (docu_imputado != null)
                        {
                            NuevoDocumento.Documentos_imputados.Remove(docu_imputado);
                        }
                    }
                }
            }

        #endregion
        #endregion
    }
}
