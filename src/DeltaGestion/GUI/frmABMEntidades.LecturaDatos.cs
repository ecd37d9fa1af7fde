using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmABMEntidades : FormEx
    {
        // Imputation by due date, passed to the imputation dialog.
        private CheckBox ce_ImputarDocPorFechaVto;
        private bool scanearGrillaVentas;

        public enum DatePart
        {
            Year,
            Month,
            Day
        }

        private const string EtiquetaSaldoFavorCliente = "Saldo a favor de la entidad";
        private const string EtiquetaSaldoFavorEmpresa = "Saldo a favor de la empresa";
        private const string mensajeBoxCaptionAviso = "Aviso";
        private static readonly string[] NombresTipoOperacion = { "Todas las operaciones", "Ventas", "Compras" };

        /// <summary>
        /// Shows the entity held in EntidadActual: fills the combos the first time (or after
        /// Combos.Limpiar emptied them), copies every field and reloads phones, e-mails, account,
        /// quotes and services. With recargarTelefonos false the phones in memory are shown.
        /// </summary>
        private void LeerDatosEntidad(bool recargarTelefonos = true)
        {
            if (EntidadActual == null)
                return;

            EnEspera(true);
            if (cmbInscripcion.DataSource == null) cmbInscripcion.CargarCombo(Configuracion.InscripcionTributaria_AR.ToList());
            if (cmbPais.DataSource == null) cmbPais.CargarCombo(DatosGenerales.paises);
            if (cmbProvincia.DataSource == null) cmbProvincia.CargarCombo(DatosGenerales.provincias);
            if (cmbRepresentante.DataSource == null) cmbRepresentante.CargarCombo(DatosGenerales.representantes);
            if (cmbCondicionVenta.DataSource == null) cmbCondicionVenta.CargarCombo(DatosGenerales.condiciones_venta);
            if (cmbListaPrecio.DataSource == null) cmbListaPrecio.CargarCombo(DatosGenerales.listas_precio);

            id_entidad_visualizada = EntidadActual.Id;
            txtCodCliente.Text = EntidadActual.Codigo;
            txtCUIT.Text = EntidadActual.Cuit > 0 ? EntidadActual.Cuit.ToString() : string.Empty;
            cmbInscripcion.Set_SelectedValue(EntidadActual.Tipo_inscripcion);
            txtRSocial.Text = EntidadActual.Rsocial;
            txtNombreFantasia.Text = EntidadActual.Fantasia;
            txtDomicilio.Text = EntidadActual.Domicilio;
            txtCodPost.Text = EntidadActual.Cod_post;
            txtLocalidad.Text = EntidadActual.Localidad;
            txtZona.Text = EntidadActual.Zona;
            txtCodPais.Text = txtCodProv.Text = txtCodRep.Text = string.Empty;
            cmbPais.Set_SelectedValue(EntidadActual.Pais != null ? (object)EntidadActual.Pais.Id : null);
            cmbProvincia.Set_SelectedValue(EntidadActual.Provincia != null ? (object)EntidadActual.Provincia.Id : null);
            cmbRepresentante.Set_SelectedValue(EntidadActual.Representante != null ? (object)EntidadActual.Representante.Id : null);
            SetearCodigoPais();
            SetearCodigoProvincia();
            SetearCodigoRepresentante();
            txtEmail.Text = EntidadActual.Email;
            rdbActivoSI.Checked = EntidadActual.Activo;
            rdbActivoNO.Checked = !EntidadActual.Activo;
            dtpFechaIngreso.Value = EntidadActual.Fecha_ingreso > dtpFechaIngreso.MinDate ? EntidadActual.Fecha_ingreso : Configuracion.FechaActual;
            numDescuento.Value = Math.Max(numDescuento.Minimum, Math.Min(numDescuento.Maximum, EntidadActual.Descuento));
            txtFactorCambio.Text = EntidadActual.Factor_cambio.ToString();
            cmbCondicionVenta.Set_SelectedValue(EntidadActual.Condicion_venta != null ? (object)EntidadActual.Condicion_venta.Id : null);
            cmbListaPrecio.Set_SelectedValue(EntidadActual.Lista_precio != null ? (object)EntidadActual.Lista_precio.Id : null);
            txtObservaciones.Text = EntidadActual.Observaciones;
            chkExclusionPercepIVA.Checked = EntidadActual.ExclusionPercepIVA;
            dtpExclusionPercepIVA_Hasta.Value = EntidadActual.ExclusionPercepIVA_Hasta > dtpExclusionPercepIVA_Hasta.MinDate ? EntidadActual.ExclusionPercepIVA_Hasta : Configuracion.FechaActual;
            chkExcluirListadoDeudaPendiente.Checked = EntidadActual.Excluir_listado_deuda_pendiente;
            chkFacturacionAutomaticaServiciosRecurrentes.Checked = EntidadActual.Facturacion_recurrentes_automatica;
            txtUIFIngresosDeclarados.Text = EntidadActual.Uif_ingresos_declarados.ToString();
            txtUIFDatos.Text = EntidadActual.Uif_datos;
            chkUIFDatosRecolectados.Checked = EntidadActual.Uif_datos_recolectados;
            this.Text = _thisTXT + " - " + EntidadActual.Rsocial;

            // The grid is emptied first; CargarTelefonos also empties it for an entity with no
            // phones.
            dgvTelefonos.DataSource = null;
            CargarTelefonos(recargarTelefonos);
            CargarEmails();
            CargarCuentaCorriente();
            CargarPresupuestos();
            CargarServiciosRecurrentes();
            botonesEdicionBusqueda(true);
            EnEspera(false);
        }

        /// <summary>
        /// The one-argument form follows botonesEdicionBusqueda, which every caller sets beside it:
        /// true is browsing, false is editing.
        /// </summary>
        private void EstadoABM(bool estado)
        {
            EstadoABM(!estado, false);
        }

        /// <summary>
        /// True unlocks the data fields (tag TAG_ABM) and turns Nuevo/Salir into Guardar/Cancelar;
        /// false locks them and restores the captions. limpiar also empties the fields.
        /// </summary>
        private void EstadoABM(bool editando, bool limpiar)
        {
            modificandoABM = editando;
            if (limpiar)
                CleanForm(this, true);
            EstadoControles(this, TAG_ABM, editando);
            txtObservaciones.ReadOnly = !editando;
            txtUIFDatos.ReadOnly = !editando;
            btnNuevo.Text = editando ? "Guardar" : _txtNuevo;
            btnCancelar.Text = editando ? "Cancelar" : _txtCancelar;
        }

        /// <summary>
        /// Opens the phone editor on the given phone, or on a new one. An edited phone is written
        /// back to the one it came from in EntidadActual.Telefonos (matched by Id, or by _tempID
        /// while unsaved); a new one is added when a number was entered.
        /// </summary>
        private void AgregarModificalTel(EntidadTelefono telefono = null, bool modificar = false)
        {
            if (EntidadActual == null)
                EntidadActual = new Entidad();
            if (EntidadActual.Telefonos == null)
                EntidadActual.Telefonos = new List<EntidadTelefono>();

            EntidadTelefono editado = telefono ?? new EntidadTelefono();
            frmAgregarEditarTelefono frm = new frmAgregarEditarTelefono(editado);
            frm.ShowDialog(this);

            if (telefono != null)
            {
                EntidadTelefono original = telefono.Id > 0
                    ? EntidadActual.Telefonos.FirstOrDefault(t => t.Id == telefono.Id)
                    : EntidadActual.Telefonos.FirstOrDefault(t => t._tempID == telefono._tempID);
                if (original != null)
                {
                    original.Tipo = editado.Tipo;
                    original.Contacto = editado.Contacto;
                    original.Numero = editado.Numero;
                }
            }
            else if (!string.IsNullOrEmpty(editado.Numero))
            {
                editado._tempID = Guid.NewGuid().ToString();
                EntidadActual.Telefonos.Add(editado);
            }
            CargarTelefonos();
        }

        private void EditarServicioRecurrente(ServicioRecurrente servicio)
        {
            frmAgregarEditarServicioRecurrente2 frm = new frmAgregarEditarServicioRecurrente2(servicio, servicio.Id > 0);
            frm.ShowDialog(this);
            CargarServiciosRecurrentes();
        }

        private void btnNuevoServicio_Click(object sender, EventArgs e)
        {
            if (EntidadActual != null && EntidadActual.Id > 0)
                EditarServicioRecurrente(new ServicioRecurrente { Entidad = EntidadActual });
        }

        private void btnEmails_Click(object sender, EventArgs e)
        {
            if (EntidadActual == null)
                return;
            if (EntidadActual.Emails == null)
                EntidadActual.Emails = new System.ComponentModel.BindingList<EntidadEmail>();
            frmEmailsEntidad frm = new frmEmailsEntidad(EntidadActual, modificandoABM);
            frm.ShowDialog(this);
        }

        /// <summary>
        /// For an entity that is both client and supplier: shows the operation type and the
        /// buttons that switch the account between all, sales and purchase operations.
        /// </summary>
        private void SetearVisiblidadLabelsTipoOperacion(bool visible)
        {
            lblTipoOperacionCC.Text = lblTipoOperacionDP.Text = NombresTipoOperacion[(int)tipo_operacion_cc];
            lblTipoOperacionCC.Visible = lblTipoOperacionDP.Visible = visible;
            btnCambiarVistaCC.Visible = btnCambiarVistaDP.Visible = visible;
        }

        private void btnCambiarVistaCC_Click(object sender, EventArgs e)
        {
            tipo_operacion_cc = (ReporteCuentaCorriente.TipoOperacion)(((int)tipo_operacion_cc + 1) % NombresTipoOperacion.Length);
            CargarCuentaCorriente();
        }

        private void btnCambiarVistaDP_Click(object sender, EventArgs e)
        {
            btnCambiarVistaCC_Click(sender, e);
        }

        private void EnterHaciaDelante(Control siguiente)
        {
            if (siguiente != null)
                siguiente.Focus();
        }

        /// <summary>
        /// Empties a selection list so it is bound again when an entity is shown.
        /// </summary>
        private static class Combos
        {
            public static void Limpiar(ComboBox combo)
            {
                combo.DataSource = null;
                combo.Items.Clear();
                combo.Text = string.Empty;
            }
        }

        /// <summary>
        /// Keeps the bound columns of a grid in the order of the bound properties.
        /// </summary>
        private static class Ordenador
        {
            public static void OrdenarGrilla(DataGridView grilla)
            {
                foreach (DataGridViewColumn columna in grilla.Columns)
                    columna.DisplayIndex = columna.Index;
            }
        }

        /// <summary>
        /// Messages of the phone list and of the tax ID check.
        /// </summary>
        private static class ParametrosFijos
        {
            public const string MensajeCuitExistente = "Ya existe otra entidad con el CUIT ingresado.";
            public const string TituloCuitExistente = "CUIT existente";
            public const string MensajeElegirFila = "Debe elegir un teléfono de la lista.";
            public const string MensajeSelecionarFila = "Seleccionar fila";
            public const string MensajeModificarMutiplesFilas = "No se pueden modificar varios teléfonos nuevos a la vez.";
            public const string MensajeBorrarMutiplesFilas = "No se pueden borrar varios teléfonos nuevos a la vez.";
            public const string MensajeEditarFilas = "Editar filas";
            public const string MensajeModificarDe = "¿Desea modificar";
            public const string MensajeBorrarDe = "¿Desea borrar";
            public const string MensajeTelefonos = "teléfonos?";
            public const string MensajeModificacionConfirma = "Confirmar modificación";
            public const string MensajeEliminacionConfirma = "Confirmar eliminación";
            public const string MensajeBorrarFila = "¿Desea borrar el teléfono ";
            public const string StringVacio = "";
        }
    }
}
