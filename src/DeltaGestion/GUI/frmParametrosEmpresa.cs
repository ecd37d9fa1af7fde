using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using DeltaGestion.Properties;


namespace DeltaGestion.GUI
{
    public partial class frmParametrosEmpresa : FormEx
    {
        #region Variables de clase

        // lista de provincias para utilizar al cargar combo y seleccionar provincia del emisor
		private List<Provincia> dsProvincias;
    
        // Opciones de botones
        private string txtModificar, txtCancelar;

        #endregion

        #region Controles

        private System.ComponentModel.IContainer components;

        #endregion



        #region Constructores y metodos de inicializacion

        // variable para el singleton
        private static frmParametrosEmpresa _instance = null;
        
        // constructor del singleton
        public frmParametrosEmpresa()
        {
            // The handler is subscribed before InitializeComponent, and the form is kept as a
            // singleton. Each reload of the parameters therefore resets the form to read-only and
            // fills it again, even while it is hidden.
            Configuracion.parametrosCargados += new Configuracion._parametrosCargados(Configuracion_parametrosCargados);

            InitializeComponent();
            
            // cambio los colores de acuerdo al archivo ini
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.tabDatosFiscales.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.tabParametrosVarios.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnModificar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnCancelar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            
            
			// Index 0 holds the "Elegir opción" placeholder with Id 0. Real provinces start at
			// index 1, so a combo still showing Id 0 means nothing was chosen.
			dsProvincias = new List<Provincia>(){ new Provincia() {Id = 0, Nombre = "Elegir opción"}}.Concat(DatosGenerales.provincias).ToList();   // Agrego un ítem en blanco para obligar a elegir dato
            
            // obtengo el texto del boton
            txtModificar = btnModificar.Text;
            // The designer captions are kept so edit mode can swap them for "Guardar" and
            // "Cancelar" and read-only mode can put them back.
            txtCancelar = btnCancelar.Text;

            this.EstadoABM(false);
        }

        // función singlenton que devuelve siempre la misma instancia
        public static frmParametrosEmpresa GetInstance()
        {
            // The instance is built on first use and never cleared here, so every caller gets the
            // same form and its event subscription.
            if (_instance == null)
            {
                _instance = new frmParametrosEmpresa();
            }

            return _instance;
        }
        
        /// <summary>
        /// The default value only lets this method match the delegate signature. The argument is
        /// not used.
        /// </summary>
        void Configuracion_parametrosCargados(bool cierraSesion = false)
        {
            // vuelvo a ativar y desactivar los controles ya que Estado ABM es el encargado de manipular un grupo de controles.
            this.EstadoABM(false);

            this.prepararFormulario();
        }

        private void ParametrosEmpresa_Shown(object sender, EventArgs e)
        {     
            prepararFormulario();

            this.dtpInicioActividades.Focus();
        }


        private void prepararFormulario()
        {  
            // cargo parametros
            this.CargarParametros(false);

            // el botón Modificar queda enabled cuando es administrador
            this.btnModificar.Focus();
        }

        private void EstadoABM(bool estado)
        {
            // The API user and password group boxes are passed to EstadoControles in the same call
            // as the form itself, so they follow the same enabled or disabled state.
            EstadoControles(this, "gbxUsuarioAPI|gbxContraseña", estado);
            
            this.chkRG5003.EstadoABM(estado);
            this.chkRG5614.EstadoABM(estado);
            this.chkVerificarDomicilioCUIT.EstadoABM(estado);
            this.chkFacturaRecurrentesAutomaticamente.EstadoABM(estado);
            this.chkUIFValidarVentasSuperioresA.EstadoABM(estado);
            this.chkAPISincEntidades.EstadoABM(estado);
            this.chkAPISincArticulos.EstadoABM(estado);
            this.chkAPISincFacturas.EstadoABM(estado);
            this.chkAPISincRecibos.EstadoABM(estado);

            // si estado es true... es porque hay que activar controles, si no hay que desactivarlos.
            if (estado)
            {
                // Opciones de botones
                btnModificar.Text = "Guardar";
                btnModificar.Image = Resources.guardar32x32;
                btnCancelar.Text = "Cancelar";
                btnCancelar.Image = Resources.cancelar32x32_2;

                // cargo inscripción en el combo
                List<KeyValuePair<sbyte, string>> inscripcion = new List<KeyValuePair<sbyte, string>>(Configuracion.InscripcionTributaria_AR);         // esto es para eliminar la opción inscripcion pendiente del combo
                // The list is copied before removal so the shared
                // Configuracion.InscripcionTributaria_AR keeps every option. The enum value
                // InscriptoPendiente is used as a list index, so the position of each entry must
                // match its enum value; if the order changes, a different option is removed.
                inscripcion.RemoveAt((int)InscripcionTributaria.InscriptoPendiente);
                cmbInscripcion.CargarCombo(inscripcion);
                cmbInscripcion.ValueMember = "key";                     // establezco valores en los combos, el nombre corresponte al data source de la entidad que previamente le di en el diseñador del form
                cmbInscripcion.DisplayMember = "value";
                cmbInscripcion.SelectedValue = Configuracion.Parametros.Inscripcion;
                cmbInscripcion.DropDownStyle = ComboBoxStyle.DropDownList;
                cmbInscripcion.BackColor = Configuracion.Colores.BackColorControlObligatorios;

                // cargo provincias en el combo
                cmbProvincia.CargarCombo(dsProvincias);
                cmbProvincia.ValueMember = "Id";
                cmbProvincia.DisplayMember = "Nombre";
                // This assigns the country value to the province combo. The selection is then
                // overwritten below by the lookup on the province name, so the final selection
                // comes from that lookup.
                cmbProvincia.SelectedValue = Configuracion.Parametros.Pais;
                cmbProvincia.DropDownStyle = ComboBoxStyle.DropDownList;
                cmbProvincia.BackColor = Configuracion.Colores.BackColorControlObligatorios;
    
                // cargo Paises
                cmbPais.CargarCombo(Configuracion.Paises_Sistema.ToList());
                cmbPais.ValueMember = "key";
                cmbPais.DisplayMember = "value";
                cmbPais.SelectedValue = Configuracion.Parametros.Pais;
                cmbPais.DropDownStyle = ComboBoxStyle.DropDownList;
                cmbPais.BackColor = Configuracion.Colores.BackColorControlObligatorios;

                // al leer los parametros vuelve a marcar la provincia en blanco, lo seteo con la provincia cargada en los parametros
                var provincia = dsProvincias.Where(p => p.Nombre == Configuracion.Parametros.Provincia).FirstOrDefault();
                if (provincia != null)
                {
                    // encontró la provincia
                    cmbProvincia.SelectedItem = provincia;
                }
                else
                {
                    // If the list has no entry with the CABA Id, FirstOrDefault gives null and the
                    // combo is left with no selection.
                    cmbProvincia.SelectedItem = dsProvincias.Where(p => p.Id == (byte)Provincias.CABA).FirstOrDefault();
                }

                // verifico si tiene documentos, si los tiene entonces no me deja modificar el CUIT
				Documento.TipoDocum? tipo = null;
                // When documents exist, the tax ID box becomes read-only and the focus moves to
                // the tax status combo, the first field that can still be edited.
                if (DocumentoNegocio.ContarDocumentos(tipo) > 0)
                {
                    this.txtCUIT.ReadOnly = true;
                    this.cmbInscripcion.Focus();
                }
                else
                {
                    this.txtCUIT.Focus();
                }
                             
            }
            else    // como false quiero desactivar los controles
            {
                // Opciones de botones
                btnModificar.Text = txtModificar;
                btnModificar.Image = Resources.editar32x32;
                btnCancelar.Text = txtCancelar;
                btnCancelar.Image = Resources.escape32x32;

                // el botón Modificar queda enabled cuando es administrador, por eso puse el foco en este
                this.btnModificar.Focus();
            }
        }

        private void CargarParametros(bool disparaEvento = false)
        {
            // The waiting state started here is only ended at the bottom of the method, so an
            // exception before that point would leave the form in the waiting state.
            EnEspera(true);

            // The parameters are read again on every load, so any edits not saved are thrown away
            // and the fields show the stored values.
            Configuracion.CargarParametros(disparaEvento, true); // siempre va a cargar los valores default de la empresa
            
            this.txtCUIT.Text   = Configuracion.Parametros.Cuit.ToString();
            this.txtRSocial.Text = Configuracion.Parametros.Rsocial;
            this.txtNombreFantasia.Text = Configuracion.Parametros.Fantasia;
            this.txtIngresosBrutos.Text = Configuracion.Parametros.Ingresos_brutos;
            this.txtDomicilio.Text = Configuracion.Parametros.Domicilio;
            this.txtLocalidad.Text = Configuracion.Parametros.Localidad;
            this.chkRG5003.Checked = Configuracion.Parametros.Rg_5003;
            this.chkRG5614.Checked = Configuracion.Parametros.Rg_5614;
            this.chkVerificarDomicilioCUIT.Checked = Configuracion.Parametros.VerificarDomicilioCUIT;
            this.numDecimalesN.Value = Configuracion.Parametros.Decimales_n;
            this.numDecimalesP.Value = Configuracion.Parametros.Decimales_p;
            this.txtNombreAlternativoLista.Text = Configuracion.Parametros.Nombre_lista_maestra;
            this.chkFacturaRecurrentesAutomaticamente.Checked = Configuracion.Parametros.Facturacion_recurrentes_automatica;

            this.chkUIFValidarVentasSuperioresA.Checked = Configuracion.Parametros.Uif_validar_monto;
            this.txtUIFMonto.Text = Configuracion.Parametros.Uif_monto.ToString(Configuracion.FormatoNumericoSistema);
            this.numUIFCantidadVentas.Value = Configuracion.Parametros.Uif_cant_ventas;
            this.numUIFCantidadDias.Value = Configuracion.Parametros.Uif_cant_dias;

            // DateTime.MinValue means no start date is stored. In that case the picker keeps its
            // current value instead of being set to year 1.
            if (Configuracion.Parametros.Inicio_actividades != DateTime.MinValue)
            {
                this.dtpInicioActividades.Value = Configuracion.Parametros.Inicio_actividades;
            }

			// cargo inscripción en el combo
			this.cmbInscripcion.DataSource = null;
			this.cmbInscripcion.Items.Clear();
			// This indexes the list by the stored code, so it relies on each code being equal to
			// its position in the list.
			this.cmbInscripcion.Items.Add(Configuracion.InscripcionTributaria_AR[Configuracion.Parametros.Inscripcion]);
			this.cmbInscripcion.SelectedIndex = 0;
			this.cmbInscripcion.BackColor = Configuracion.Colores.BackColorControlSinFoco;
			this.cmbInscripcion.DropDownStyle = ComboBoxStyle.DropDownList;

			// cargo provincia en combo
			this.cmbProvincia.DataSource = null;
			this.cmbProvincia.Items.Clear();
			this.cmbProvincia.Items.Add(Configuracion.Parametros.Provincia);
			this.cmbProvincia.SelectedIndex = 0;
			this.cmbProvincia.BackColor = Configuracion.Colores.BackColorControlSinFoco;
			this.cmbProvincia.DropDownStyle = ComboBoxStyle.DropDownList;
			
			// cargo pais en combo
			this.cmbPais.DataSource = null;
			this.cmbPais.Items.Clear();
			// Same rule as tax status: the stored country code must be a valid index into
			// Paises_Sistema.
			this.cmbPais.Items.Add(Configuracion.Paises_Sistema[Configuracion.Parametros.Pais]);
			this.cmbPais.SelectedIndex = 0;
			this.cmbPais.BackColor = Configuracion.Colores.BackColorControlSinFoco;
			this.cmbPais.DropDownStyle = ComboBoxStyle.DropDownList;


            // Any failure here, such as no API row for the company or an error while decoding the
            // key, is swallowed. The API fields then keep whatever text they had before.
            try
            {
                var objParam = ParametrosAPINegocio.ObtenerParametrosAPI(new ParametrosAPI(), ParametrosAPINegocio.ObtenerParametrosAPIPor.Id, Configuracion.Parametros.Id_empresa);
                this.txtUsuarioAPI.Text = objParam.Usuario;
                // The password is stored encoded and is decoded with Utils.dText only for display
                // in the text box.
                this.txtClaveAPI.Text = Utils.dText(objParam.Clave);
                this.chkAPISincEntidades.Checked = objParam.Sinc_Entidades;
                this.chkAPISincArticulos.Checked = objParam.Sinc_Articulos;
                this.chkAPISincFacturas.Checked = objParam.Sinc_Facturas;
                this.chkAPISincRecibos.Checked = objParam.Sinc_Recibos;
            }
            catch 
            { }


            // cambio los colores de acuerdo al archivo ini para los combos deshabilitados
            if (!Configuracion.UsaColoresDefecto)
            {
                this.cmbInscripcion.BackColor = Configuracion.Colores.BackColorPrincipalControlesDeshabilitados;
                this.cmbProvincia.BackColor = Configuracion.Colores.BackColorPrincipalControlesDeshabilitados;
                this.cmbPais.BackColor = Configuracion.Colores.BackColorPrincipalControlesDeshabilitados;
                this.dtpInicioActividades.BackColor = Configuracion.Colores.BackColorPrincipalControlesDeshabilitados;
                this.numDecimalesN.BackColor = Configuracion.Colores.BackColorPrincipalControlesDeshabilitados;
                this.numDecimalesP.BackColor = Configuracion.Colores.BackColorPrincipalControlesDeshabilitados;
            }
            
            EnEspera(false);
        }

        #endregion

        private void btnModificar_Click(object sender, EventArgs e)
        {
            Modificar();
        }
    }
}
