/*
 * Shows a province's gross-income tax (IIBB) rates and minimum amounts, lets the user mark whether
 * it is an agent for that province, and picks register files. GetInstance hands out one shared
 * form, stores the register type and default province on it and calls IniciarFormulario, which
 * binds both combo boxes and loads the selected province through LeerDatosProvincia. Changing the
 * province reloads its values. Toggling the agent checkbox saves the flag, updates the in-memory
 * province list and re-runs habilitarImportacion, which enables or clears the import controls.
 * BuscarArchivoPadron opens a file dialog and, for Buenos Aires, saves the chosen path in
 * configuration.
 */
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmImportarPadronIIBB : FormEx
    {
        /// <summary>
        /// Shared form returned by GetInstance; it is created once and reused on later calls.
        /// </summary>
        private static frmImportarPadronIIBB _instance;
        public Provincia provincia_defecto = null;
        /// <summary>
        /// Set by GetInstance and then kept in step with the register-type combo box by
        /// CmbTipoPadron_SelectedValueChanged.
        /// </summary>
        public TipoPadron tipo_padron;

        private DelegadoTareaFinalizada taskFinishedHandler;

        /// <summary>
        /// The add and remove accessors store subscribers in taskFinishedHandler rather than in a
        /// compiler-generated field.
        /// </summary>
        public event DelegadoTareaFinalizada formLocalTareaFinalizada
        {
            add { taskFinishedHandler += value; }
            remove { taskFinishedHandler -= value; }
        }

        private System.ComponentModel.IContainer components;
        private CheckBoxEx chkAgente;

        #region INSTANCE

        /// <summary>
        /// Every call, including those that reuse the existing form, overwrites provincia_defecto
        /// and tipo_padron and runs IniciarFormulario again, so the form is rebound to the new
        /// arguments each time.
        /// </summary>
        public static frmImportarPadronIIBB GetInstance(bool showInTaskBar = true, Provincia provincia_defecto = null, TipoPadron tipo_padron = TipoPadron.Percepcion)
        {
            if (_instance == null)
            {
                _instance = new frmImportarPadronIIBB();
            }

            // Only false is applied, so once a call hides the shared form from the taskbar, a
            // later call passing true leaves it hidden.
            if (!showInTaskBar) _instance.ShowInTaskbar = false;

            _instance.provincia_defecto = provincia_defecto;
            _instance.tipo_padron = tipo_padron;
            _instance.IniciarFormulario();

            return _instance;
        }

        /// <summary>
        /// The constructor is public, so a form can also be built directly without going through
        /// the shared instance.
        /// </summary>
        public frmImportarPadronIIBB()
        {
            InitializeComponent();
        }
        #endregion

        #region MÉTODOS PÚBLICOS

        /*- Inicia el formulario.
        Si no se usa el color por defecto, los asigna.
        Asigna los datos de Tipo de padrón, provincia y ruta del padrón si corresponde. */
        public void IniciarFormulario()
        {
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtPorcentajeIIBB.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtPorcentajePercepcion.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtPorcentajeRetencion.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtMontoMinimoPercepcion.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtMontoMinimoRetencion.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnEditarPorcentajeIIBB.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnEditarPercepcion.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnEditarRetencion.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnEditarMontoMinimoPercepcion.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnEditarMontoMinimoRetencion.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnBuscarPadronPercepcion.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnBuscarPadronRetencion.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnImportar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            // Binding a list of KeyValuePair with ValueMember "Key" makes SelectedValue a
            // TipoPadron value while the combo box shows the text.
            Dictionary<TipoPadron, string> dDataSource = new Dictionary<TipoPadron, string>();
            dDataSource.Add(TipoPadron.Percepcion, "IIBB Percepción");
            dDataSource.Add(TipoPadron.Retencion, "IIBB Retención");
            IEnumerable<KeyValuePair<TipoPadron, string>> kvpOptions = dDataSource;

            cmbTipoPadron.DataSource = kvpOptions.ToList();
            cmbTipoPadron.ValueMember = "Key";
            cmbTipoPadron.DisplayMember = "Value";
            // The value is selected before the change handler is attached, so this initial
            // selection does not go through CmbTipoPadron_SelectedValueChanged.
            cmbTipoPadron.SelectedValue = tipo_padron;
            cmbTipoPadron.SelectedValueChanged += CmbTipoPadron_SelectedValueChanged;

            cmbProvincia.DataSource = TablasGeneralesNegocio.ObtenerProvincias();
            cmbProvincia.ValueMember = "Id";
            cmbProvincia.DisplayMember = "Nombre";
            // The handler is attached before the default province is selected, so a selection
            // change on the next line already loads that province's data.
            cmbProvincia.SelectedIndexChanged += CmbProvincia_SelectedIndexChanged;
            cmbProvincia.SelectedValue = SeleccionarIndexProvinciaDefecto();
            // Called explicitly as well, because selecting the province that is already current
            // raises no SelectedIndexChanged and would leave the fields empty.
            LeerDatosProvincia();
            // Exact, case-sensitive match on the displayed name; any other spelling leaves the
            // path boxes as LeerDatosProvincia set them.
            if (cmbProvincia.Text.Equals("BUENOS AIRES"))
            {
                txtRutaPadronPercepcion.Text = Configuracion.IIBB_BuenosAires_Percepcion_RutaPadron;
                txtRutaPadronRetencion.Text = Configuracion.IIBB_BuenosAires_Retencion_RutaPadron;
            }
        }
        #endregion


        #region EVENTOS
        private void CmbTipoPadron_SelectedValueChanged(object sender, EventArgs e)
        {
            // Only a TipoPadron value is copied; null or a value of any other type leaves
            // tipo_padron unchanged.
            if (cmbTipoPadron.SelectedValue is TipoPadron)
            {
                tipo_padron = (TipoPadron)cmbTipoPadron.SelectedValue;
            }
        }

        private void CmbProvincia_SelectedIndexChanged(object sender, EventArgs e)
        {
            LeerDatosProvincia();
        }

        /// <summary>
        /// Fills the rate and minimum boxes from the selected Provincia. The values are formatted
        /// with "N2", which uses two decimals and the current culture's separators, so 1234.5 shows
        /// as 1,234.50 under en-US.
        /// </summary>
        private void LeerDatosProvincia()
        {
            if (cmbProvincia.SelectedItem is Provincia)
            {
                Provincia provincia;
                provincia = (Provincia)cmbProvincia.SelectedItem;

                // The handler is detached while Checked is loaded from the province, so showing
                // stored data does not trigger ChkAgente_CheckedChanged and write the flag back to
                // the database.
                chkAgente.CheckedChanged -= ChkAgente_CheckedChanged;
                txtPorcentajeIIBB.Text = provincia.Porcentaje_iibb.ToString("N2");
                txtPorcentajePercepcion.Text = provincia.Alicuota_p.ToString("N2");
                txtMontoMinimoPercepcion.Text = provincia.Monto_minimo_p.ToString("N2");
                txtPorcentajeRetencion.Text = provincia.Alicuota_r.ToString("N2");
                txtMontoMinimoRetencion.Text = provincia.Monto_minimo_r.ToString("N2");
                chkAgente.Text = "Agente de percepción/retención de " + provincia.Nombre;
                chkAgente.Checked = provincia.Es_agente;
                chkAgente.CheckedChanged += ChkAgente_CheckedChanged;
                habilitarImportacion(provincia);

                // The paths are cleared on each province change so a path from a previous province
                // does not remain; only Buenos Aires refills them from configuration.
                txtRutaPadronPercepcion.Text = string.Empty;
                txtRutaPadronRetencion.Text = string.Empty;

                if (provincia.Nombre.Equals("BUENOS AIRES"))
                {
                    txtRutaPadronPercepcion.Text = Configuracion.IIBB_BuenosAires_Percepcion_RutaPadron;
                    txtRutaPadronRetencion.Text = Configuracion.IIBB_BuenosAires_Retencion_RutaPadron;
                }
            }
        }

        /// <summary>
        /// Runs only for user changes, since LeerDatosProvincia detaches it while loading. It
        /// changes the bound Provincia object, then saves the flag through TablasGeneralesNegocio.
        /// </summary>
        private void ChkAgente_CheckedChanged(object sender, EventArgs e)
        {
            if (cmbProvincia.SelectedItem is Provincia)
            {
                Provincia provincia;
                provincia = (Provincia)cmbProvincia.SelectedItem;
                provincia.Es_agente = chkAgente.Checked;
                TablasGeneralesNegocio.ActualizarProvinciaEsAgente(provincia);

                try
                {
                    // Copies the flag into the cached province list. If no entry has this Id,
                    // FirstOrDefault gives null and the resulting exception is swallowed by the
                    // empty catch, leaving the cache as it was.
                    DatosGenerales.provincias.Where(x => x.Id == provincia.Id).FirstOrDefault().Es_agente = provincia.Es_agente;
                }
                catch (Exception)
                {
                }
                // Notifies listeners that province data changed after the cache has been updated.
                DatosGenerales.DispararEvento(DatosGenerales.TipoDeDato.Provincia);

                habilitarImportacion(provincia);
            }
        }

        /// <summary>
        /// Es_agente drives everything here. When true, the rate, minimum, path group boxes and the
        /// import button are enabled and the rates are filled. When false, they are disabled and
        /// the four rate and minimum boxes are emptied, while the IIBB percentage is still shown.
        /// </summary>
        private void habilitarImportacion(Provincia provincia)
        {
            txtPorcentajeIIBB.Text = provincia.Porcentaje_iibb.ToString("N2");
            gbxPercepcion.Enabled = provincia.Es_agente;
            gbxRetencion.Enabled = provincia.Es_agente;
            gbxMontoMinimoPercepcion.Enabled = provincia.Es_agente;
            gbxMontoMinimoRetencion.Enabled = provincia.Es_agente;
            gbxRuta.Enabled = provincia.Es_agente;
            btnImportar.Enabled = provincia.Es_agente;
            if (provincia.Es_agente == true)
            {
                txtPorcentajePercepcion.Text = provincia.Alicuota_p.ToString("N2");
                txtPorcentajeRetencion.Text = provincia.Alicuota_r.ToString("N2");
                txtMontoMinimoPercepcion.Text = provincia.Monto_minimo_p.ToString("N2");
                txtMontoMinimoRetencion.Text = provincia.Monto_minimo_r.ToString("N2");
            }
            else
            {
                txtPorcentajePercepcion.Text = string.Empty;
                txtPorcentajeRetencion.Text = string.Empty;
                txtMontoMinimoPercepcion.Text = string.Empty;
                txtMontoMinimoRetencion.Text = string.Empty;
            }
        }
        /// <summary>
        /// txtRuta tells which path box is being filled, the percepción or the retención one, and
        /// its current text decides which configuration setting is updated.
        /// </summary>
        private void BuscarArchivoPadron(TextBoxEx txtRuta)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = "Seleccione un archivo de PADRÓN";
                dialog.InitialDirectory = @"C:\";
                dialog.RestoreDirectory = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // Nothing is stored unless the dialog's filter index equals the configured
                        // constant.
                        if (dialog.FilterIndex == Configuracion.ODFC_IIBB_PADRON_A263_TXT)
                        {
                            // Returning here still runs the finally block and the using disposal.
                            if (string.IsNullOrEmpty(dialog.FileName)) return;

                            // The dialog has no filter list, so only a CABA filter (never
                            // set) would skip storing the path.
                            if (!dialog.Filter.Contains("CABA"))
                            {
                                // The chosen file is stored and shown only for Buenos Aires; for
                                // any other province the path box is not changed.
                                if (cmbProvincia.Text.Equals("BUENOS AIRES"))
                                {
                                    var ruta = txtRuta.Text;
                                    // The configuration key to update is chosen from the path
                                    // already in the box. An empty box updates the path of the box
                                    // it is (percepción or retención); one containing "_PERC_"
                                    // updates the withholding-at-source (percepción) path, and one
                                    // containing "_RET_" updates the retención path. The check
                                    // ignores case because of ToUpper. Any other existing text
                                    // leaves both settings unchanged.
                                    if (string.IsNullOrEmpty(ruta) && txtRuta == txtRutaPadronPercepcion)
                                    {
                                        Configuracion.IIBB_BuenosAires_Percepcion_RutaPadron = dialog.FileName;
                                        txtRuta.Text = Configuracion.IIBB_BuenosAires_Percepcion_RutaPadron;
                                    }
                                    else if (ruta.ToUpper().Contains("_PERC_"))
                                    {
                                        Configuracion.IIBB_BuenosAires_Percepcion_RutaPadron = dialog.FileName;
                                        txtRuta.Text = Configuracion.IIBB_BuenosAires_Percepcion_RutaPadron;
                                    }
                                    else if (string.IsNullOrEmpty(ruta) || ruta.ToUpper().Contains("_RET_"))
                                    {
                                        Configuracion.IIBB_BuenosAires_Retencion_RutaPadron = dialog.FileName;
                                        txtRuta.Text = Configuracion.IIBB_BuenosAires_Retencion_RutaPadron;
                                    }
                                }
                            }
                            // Runs for every selection that passes the filter-index check,
                            // whatever the province. It saves the dialog's InitialDirectory as set
                            // above, then persists the configuration.
                            Configuracion.ODFC_ULTIMO_DIRECTORIO_LEIDO = dialog.InitialDirectory;
                            Configuracion.GuardarConfiguracion();
                        }
                    }
                    finally
                    {
                        dialog.Dispose();
                    }
                }
            }
        }
        #endregion
    }
}
