/*
 * Imports item categories (rubros) from the first sheet of an OpenXML Excel workbook into the
 * database. The user picks the file path, the sheet columns holding the code, name and parent
 * code, and the first row to read; each choice is saved in Configuracion and re-reads the file
 * into tablaRubrosImportados for a capped preview grid. btnImportar_Click binds NuevoEstado and
 * TareaFinalizada to a progress form, starts ProcesarImportacion on a new thread and shows that
 * form modally. Importar then looks up each rubro by code, attaches its parent when found, saves
 * it and reports counts. GetInstance caches the form until it closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using ExcelDataReader;

namespace DeltaGestion.GUI
{
	/// <summary>
	/// Descripción de resumen de frmImportarRubros.
	/// </summary>
	public class frmImportarRubros : FormEx
	{
		#region EVENTOS
		public delegate void DelegadoNuevoEstado(string estado);
		/// <summary>
		/// Raised by EmitirEstado with a progress text for each sheet row; btnImportar_Click resets
		/// it and binds it to the progress form before each import.
		/// </summary>
		public event DelegadoNuevoEstado NuevoEstado;

		public delegate void DelegadoTareaFinalizada(object sender);
		/// <summary>
		/// Raised through lanzarTareaFinalizada with a null sender, before Importar shows its
		/// closing message in each outcome.
		/// </summary>
		public event DelegadoTareaFinalizada TareaFinalizada;
		#endregion
		#region ATRIBUTOS

		/// <summary>
		/// Path being previewed or imported, taken from cmbRutaArchivo.Text by RefrescarRuta or
		/// from the file dialog; while empty or missing on disk, previews do nothing and imports
		/// are refused.
		/// </summary>
		String ruta_excel = string.Empty;
		/// <summary>
		/// Index of the last entry of DatosGenerales.columnasExcel; a combo index below it is used
		/// directly as the sheet column number, and an index equal to it leaves that field empty.
		/// With 27 entries, this is 26, and indices 0 to 25 read columns 0 to 25.
		/// </summary>
		int NoAplicaIndex = 0;
		/// <summary>
		/// Preview rows; Columna1, Columna2 and Columna3 receive code, name and parent code, in the
		/// order PrevisualizarDatos adds them.
		/// </summary>
		private DataTable tablaRubrosImportados;

		#endregion
		#region INSTANCIAS
		/// <summary>
		/// Set to null on FormClosing, so the next GetInstance call builds a new form instead of
		/// returning a closed one.
		/// </summary>
		private static frmImportarRubros _instance;
		#endregion
		#region CONTROLES
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnImportar;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.DataGridView dgvPrevisualizacion;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.GroupBox groupBox7;
		private ComboBoxEx cmbFilaPrimerItem;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Button btnBuscar;
		private System.Windows.Forms.GroupBox groupBox5;
		private ComboBoxEx cmbColNombreRubro;
		private System.Windows.Forms.GroupBox gbxCodigo;
		private ComboBoxEx cmbColCodigo;
		private ComboBoxEx cmbRutaArchivo;
		private System.Windows.Forms.Button btnColumnsWidth;
		private System.Windows.Forms.GroupBox groupBox1;
		private ComboBoxEx cmbColCodigoRubroPadre;
		#endregion
		#region FORM
		#region CONSTRUCTOR Y DESTRUCTOR
		/// <summary>
		/// Builds the controls, then prepares combos and the preview table only when DatosGenerales
		/// reports loaded configuration; otherwise it warns and returns before PrepararFormulario.
		/// </summary>
		public frmImportarRubros()
		{
			InitializeComponent();
			// Importar runs on a worker thread and reads combo indices and calls Invoke on this
			// form, so cross-thread checks are switched off here.
			CheckForIllegalCrossThreadCalls = false;
			if(!DatosGenerales.configuraciones_cargadas)
			{
				Utils.Mensaje(Mensajes.Aplicacion.ConfiguracionNoEncontrada, Mensajes.msgTitAviso, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			PrepararFormulario();
		}
		#endregion
		#region METODOS PUBLICOS
		/// <summary>
		/// Devuelve la unica instancia de la clase.
		/// </summary>
		/// <returns>La unica instancia de la clase.</returns>
		public static frmImportarRubros GetInstance()
		{
			if(_instance == null)
			{
				_instance = new frmImportarRubros();
			}
			return _instance;
		}
		#endregion
		#region METODOS PRIVADOS
		/// <summary>
		/// Prepara las columnas de las tablas y demas controles del form
		/// </summary>
		private void PrepararFormulario()
		{
			// Handlers are detached while DataSource and SelectedIndex are assigned, so that setup
			// neither rewrites the saved configuration nor starts a preview; suscribirEventosCombo
			// reattaches them afterwards.
			desuscribirEventosCombo();
			// creo datatables vacios para cuando se carga de excel por primera vez
			tablaRubrosImportados = new DataTable();
			DataColumn cod = tablaRubrosImportados.Columns.Add("Columna1", typeof(string));
			DataColumn nom = tablaRubrosImportados.Columns.Add("Columna2", typeof(string));
			DataColumn codpadre = tablaRubrosImportados.Columns.Add("Columna3", typeof(string));
			prepararControles();
			cmbRutaArchivo.DataSource = Configuracion.RutasExcelRubros;
			suscribirEventosCombo();
			// A saved path takes precedence over the stored list; since handlers are attached
			// again, setting Text can raise TextChanged and load the preview at once.
			if(!string.IsNullOrEmpty(Configuracion.RutaExcelRubrosSeleccionada))
			{
				cmbRutaArchivo.Text = Configuracion.RutaExcelRubrosSeleccionada;
				return;
			}
			// Without a saved path, the first stored path is selected when the list has any.
			if(cmbRutaArchivo.Items.Count > 0)
			{
				cmbRutaArchivo.SelectedIndex = 0;
			}
		}
		/// <summary>
		/// Prepara grilla para la visualizacion de los datos del archivo de excel seleccionado
		/// </summary>
		private void FormatearGrilla()
		{
			#region Grilla previada previa
			// Rebinds on every call, so the columns below are the ones generated from
			// tablaRubrosImportados.
			dgvPrevisualizacion.DataSource = tablaRubrosImportados;
			// A nonzero MostrarFilaNueva shows the grid's new-row line.
			dgvPrevisualizacion.AllowUserToAddRows = (Configuracion.MostrarFilaNueva != 0);
			// Widths are reset each call to 100, 350 and 100, so the scrollbar adjustment below
			// never accumulates across previews.
			foreach(DataGridViewColumn column in dgvPrevisualizacion.Columns)
			{
				string columna = column.Name;
				if(columna == "Columna1")
				{
					column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
					column.Width = 100;
					continue;
				}
				else if(columna == "Columna2")
				{
					column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
					column.Width = 350;
					continue;
				}
				else if(columna == "Columna3")
				{
					column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
					column.Width = 100;
				}
			}
			// achico la primera columna cuando se ve la barra de desplazamiento vertical
			VScrollBar scroll = dgvPrevisualizacion.Controls.OfType<VScrollBar>().FirstOrDefault();
			// A visible vertical scrollbar takes its width from Columna1; with a 17-pixel
			// scrollbar the column becomes 83.
			if(scroll != null)
			{
				if(scroll.Visible)
				{
					DataGridViewColumn col = dgvPrevisualizacion.Columns["Columna1"];
					col.Width = col.Width - scroll.Width;
				}
			}
			#endregion
		}
		/// <summary>
		/// Prepara los combobox del form y les setea los indices previamente guardados en las configuraciones
		/// </summary>
		private void prepararControles()
		{
			#region Combos de excel
			// Each combo gets its own list copy, so it has its own binding position and selection
			// instead of following the others.
			cmbColCodigo.DataSource = DatosGenerales.columnasExcel.ToList();
			cmbColNombreRubro.DataSource = DatosGenerales.columnasExcel.ToList();
			cmbColCodigoRubroPadre.DataSource = DatosGenerales.columnasExcel.ToList();
			NoAplicaIndex = DatosGenerales.columnasExcel.Count - 1;
			// Saved indices are keyed by control Name, as cmbCol_SelectedChanged writes them; a
			// combo with no saved entry starts at NoAplicaIndex and reads nothing.
			if(Configuracion.ColumnasExcelRubros.ContainsKey(cmbColCodigo.Name))
			{
				cmbColCodigo.SelectedIndex = Configuracion.ColumnasExcelRubros[cmbColCodigo.Name];
			}
			else
			{
				cmbColCodigo.SelectedIndex = NoAplicaIndex;
			}
			if(Configuracion.ColumnasExcelRubros.ContainsKey(cmbColNombreRubro.Name))
			{
				cmbColNombreRubro.SelectedIndex = Configuracion.ColumnasExcelRubros[cmbColNombreRubro.Name];
			}
			else
			{
				cmbColNombreRubro.SelectedIndex = NoAplicaIndex;
			}
			if(Configuracion.ColumnasExcelRubros.ContainsKey(cmbColCodigoRubroPadre.Name))
			{
				cmbColCodigoRubroPadre.SelectedIndex = Configuracion.ColumnasExcelRubros[cmbColCodigoRubroPadre.Name];
			}
			else
			{
				cmbColCodigoRubroPadre.SelectedIndex = NoAplicaIndex;
			}
			// The selected index is the zero-based sheet row where reading starts in both preview
			// and import.
			cmbFilaPrimerItem.DataSource = DatosGenerales.filasExcel;
			cmbFilaPrimerItem.SelectedIndex = Configuracion.IndexFilaExcelRubros;
			#endregion Combos de excel
		}
		/// <summary>
		/// Removing a handler that was never added has no effect, so this also works on the first
		/// preparation.
		/// </summary>
		private void desuscribirEventosCombo()
		{
			cmbColCodigo.SelectedIndexChanged -= cmbCol_SelectedChanged;
			cmbColNombreRubro.SelectedIndexChanged -= cmbCol_SelectedChanged;
			cmbColCodigoRubroPadre.SelectedIndexChanged -= cmbCol_SelectedChanged;
			cmbFilaPrimerItem.SelectedIndexChanged -= cmbCol_SelectedChanged;
			cmbRutaArchivo.TextChanged -= cmbRutaArchivo_TextChanged;
		}
		private void suscribirEventosCombo()
		{
			cmbColCodigo.SelectedIndexChanged += cmbCol_SelectedChanged;
			cmbColNombreRubro.SelectedIndexChanged += cmbCol_SelectedChanged;
			cmbColCodigoRubroPadre.SelectedIndexChanged += cmbCol_SelectedChanged;
			cmbFilaPrimerItem.SelectedIndexChanged += cmbCol_SelectedChanged;
			cmbRutaArchivo.TextChanged += cmbRutaArchivo_TextChanged;
		}
		#endregion
		#endregion FORM
		#region EVENTOS DE USUARIO
		/// <summary>
		/// DoEvents lets the form finish painting before the file is read for the first preview.
		/// </summary>
		private void frmImportarRubros_Shown(object sender,EventArgs e)
		{
			Application.DoEvents();
			RefrescarRuta();
		}
		private void frmImportarRubros_FormClosing(object sender,FormClosingEventArgs e)
		{
			_instance = null;
		}
		#endregion
		#region EVENTOS COMPONENTES

		#region PANEL COLUMNAS
		#region PREVISUALIZACION
		/// <summary>
		/// Previsualiza el excel al cambiar las columnas
		/// RefrescarRuta
		/// </summary>
		private void PrevisualizarDatos()
		{
			// Empty or missing paths return before Clear, so the grid keeps whatever it showed
			// before.
			if(string.IsNullOrEmpty(ruta_excel))
			{
				return;
			}
			if(!File.Exists(ruta_excel))
			{
				return;
			}
			// The path is remembered as selected only once it exists on disk.
			Configuracion.RutaExcelRubrosSeleccionada = ruta_excel;
			Configuracion.GuardarConfiguracion();
			try
			{
				bool abortarTodos = Configuracion.AbortarTodosLosErrores;
				short topePrevisualizacion = (short)Configuracion.TopePrevisualizacionImportadorArticulos;
				tablaRubrosImportados.Clear();
				decimal cont_total_cantidad = 0;
				decimal cont = 0;
				// ReadWrite sharing lets the workbook be read while another program keeps it open.
				using(FileStream stream = File.Open(ruta_excel,FileMode.Open,FileAccess.Read,FileShare.ReadWrite))
				{
					// The OpenXML reader handles .xlsx workbooks; any other format throws and ends
					// in the outer catch.
					using(IExcelDataReader excelReader = ExcelReaderFactory.CreateOpenXmlReader(stream))
					{
						DataSet result = excelReader.AsDataSet();    // Creamos un DataSet, que es igual al excel (varias hojas)
						if(result.Tables != null)
						{
							if(result.Tables.Count > 0)
							{
								// Starting at -1 makes the first row index 0 after the increment;
								// with cmbFilaPrimerItem at index 2, rows 0 and 1 are skipped.
								cont_total_cantidad = -1;
								foreach(DataRow dataRow in result.Tables[0].Rows) // recorrido de filas
								{
									cont_total_cantidad++;
									if(cont_total_cantidad < cmbFilaPrimerItem.SelectedIndex)   // Comienza a procesar Excel apartir de la fila que se indica
									{
										continue;
									}
									string codigo = string.Empty;
									string nombre = string.Empty;
									string codigoPadre = string.Empty;
									bool cargarfila = true;
									try
									{
										// Each field is read in its own try; a failing read leaves
										// it empty, shows the message only when
										// AbortarTodosLosErrores is set, and the row is still
										// evaluated.
										if((int)cmbColCodigo.SelectedIndex < (int)this.NoAplicaIndex)
										{
											codigo = Convert.ToString(dataRow[cmbColCodigo.SelectedIndex]).Trim();
										}
									}
									catch(Exception ex)
									{
										if(abortarTodos)
										{
											DialogResult msg = MessageBox.Show(ex.Message);
										}
									}
									try
									{
										if((int)cmbColNombreRubro.SelectedIndex < (int)this.NoAplicaIndex)
										{
											nombre = Convert.ToString(dataRow[cmbColNombreRubro.SelectedIndex]).Trim();
										}
									}
									catch(Exception ex)
									{
										if(abortarTodos)
										{
											DialogResult msg = MessageBox.Show(ex.Message);
										}
									}
									try
									{
										if((int)cmbColCodigoRubroPadre.SelectedIndex < (int)this.NoAplicaIndex)
										{
											codigoPadre = Convert.ToString(dataRow[cmbColCodigoRubroPadre.SelectedIndex]).Trim();
										}
									}
									catch(Exception ex)
									{
										if(abortarTodos)
										{
											DialogResult msg = MessageBox.Show(ex.Message);
										}
									}
									#region Verifico datos minimos
									// A row is previewed when it has a code or a name; only rows
									// with both empty are dropped.
									if(string.IsNullOrEmpty(codigo))
									{
										if(string.IsNullOrEmpty(nombre))
										{
											cargarfila = false;
										}
									}
									#endregion
									// cont counts kept rows only; with a limit of 50, reading
									// stops right after the 50th kept row.
									if(cargarfila)
									{
										tablaRubrosImportados.Rows.Add(codigo,nombre,codigoPadre);
										cont++;
										if(cont >= topePrevisualizacion)
										{
											break;
										}
									}
								}
							}
						}
					}
				}
			}
			catch(Exception exc)
			{
				// Any open or read failure ends here, and the grid is still formatted with the
				// rows added so far.
				DialogResult msg = MessageBox.Show(exc.Message,"No se puede acceder al archivo.\nEl archivo esta abierto?\n",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			FormatearGrilla();
		}
		/// <summary>
		/// Recalcula los tamaños de la grilla de previsualizacion
		/// </summary>
		private void MedidasGrilla()
		{
			// Collects one "Name:Width" line per grid column and shows them in a message box.
			string habilitado = string.Empty;
			foreach(DataGridViewColumn column in dgvPrevisualizacion.Columns)
			{
				habilitado = habilitado + column.Name + ":" + column.Width.ToString() + Environment.NewLine;
			}
			DialogResult msg = MessageBox.Show(habilitado);
		}
		#endregion
		#endregion
		#region PANEL ARCHIVO
		#region BUTTONS
		private void btnImportar_Click(object sender,EventArgs e)
		{
			// The path is checked here because the worker thread reports nothing before it opens
			// the file.
			if(string.IsNullOrEmpty(ruta_excel))
			{
				DialogResult r = Utils.Mensaje("Indique una ruta valida antes de importar",this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			if(!File.Exists(ruta_excel))
			{
				DialogResult resp = Utils.Mensaje("No se pueden procesar el Archivo correctamente." + '\n' + " Por favor, Chequee que el archivo que desea" + '\n' + "Abrir esté bien Ubicado y vuelva a intentarlo",this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			// Clearing both events keeps handlers of an earlier progress form from receiving this
			// import's notifications.
			NuevoEstado = null;
			TareaFinalizada = null;
			frmTrabajando frmT = new frmTrabajando("Importando Datos de Excel " + '\n' + "         a la Base de Datos" + '\n' + "     Por favor espere...",Utils.BasesDeDatos.Nacion.GetHashCode(),false);
			//Me guardo algunas funciones dentro de sus eventos cuando creo el form
			NuevoEstado += new DelegadoNuevoEstado(frmT.actualizarEstado);
			TareaFinalizada += new DelegadoTareaFinalizada(frmT.tareaFinalizada);
			//Empieza a trabajar aca este otro thread
			new Thread(new ThreadStart(ProcesarImportacion)).Start();
			// The modal dialog blocks this thread while the worker runs; the worker reaches the
			// dialog only through NuevoEstado and TareaFinalizada.
			DialogResult mostrarform = frmT.ShowDialog(null,true);
		}

		private void ProcesarImportacion()
		{
			// Waits 500 ms after the thread starts while btnImportar_Click goes on to show the
			// progress dialog.
			Thread.Sleep(500);
			Importar();
			if(Configuracion.AbortarThreadsFinalizados)
			{
				Thread.CurrentThread.Abort();
			}
		}

		private void Importar()
		{
			// The read counter ends at the last zero-based row index, so a 10-row sheet leaves it
			// at 9; the closing message uses that value as its total.
			decimal cont_filasLeidas_main = 0;
			decimal cont_filasProcesadas_Correctamente = 0;
			decimal cont_filasYaImportadas = 0;
			try
			{
				bool abortarTodos = Configuracion.AbortarTodosLosErrores;
				using(FileStream stream = File.Open(ruta_excel,FileMode.Open,FileAccess.Read,FileShare.ReadWrite))
				{
					using(IExcelDataReader excelReader = ExcelReaderFactory.CreateOpenXmlReader(stream))  // Para ficheros excel 2007-2010
					{
						DataSet result = excelReader.AsDataSet();  // Creamos un DataSet, que es igual al excel (varias hojas) 
						if(result.Tables != null && result.Tables.Count > 0)
						{
							decimal totalFilas = result.Tables[0].Rows.Count;
							cont_filasLeidas_main = -1;
							foreach(DataRow dataRow in result.Tables[0].Rows) // recorrido de filas 
							{
								cont_filasLeidas_main++;
								// Status is emitted for every row, including skipped header rows,
								// with two decimals from the N2 format.
								EmitirEstado("Verificando" + " " + cont_filasLeidas_main.ToString("N2") + " de " + totalFilas.ToString("N2"));
								if(cont_filasLeidas_main < cmbFilaPrimerItem.SelectedIndex)
								{
									continue;
								}
								bool funciono = true;
								string codigo = string.Empty;
								string nombre = string.Empty;
								string codigorubropadre = string.Empty;
								#region Columna Codigo
								try
								{
									if((int)cmbColCodigo.SelectedIndex < (int)this.NoAplicaIndex)
									{
										codigo = Utils.TruncarString(Convert.ToString(dataRow[cmbColCodigo.SelectedIndex]));
									}
								}
								catch(Exception ex)
								{
									if(abortarTodos)
									{
										DialogResult msg = Utils.MensajeError("No se pueden procesar los datos en la columna \"" +cmbColCodigo.SelectedItem + "\" en la fila " + cont_filasLeidas_main + ".",ex);
									}
								}
								#endregion
								#region Columna Nombre
								try
								{
									if((int)cmbColNombreRubro.SelectedIndex < (int)this.NoAplicaIndex)
									{
										nombre = Utils.TruncarString(Convert.ToString(dataRow[cmbColNombreRubro.SelectedIndex]));
									}
								}
								catch(Exception ex)
								{
									if(abortarTodos)
									{
										DialogResult msg = Utils.MensajeError("No se pueden procesar los datos en la columna \"" +cmbColNombreRubro.SelectedItem + "\" en la fila " + cont_filasLeidas_main + ".",ex);
									}
								}
								#endregion
								#region Columna Codigo Rubro Padre
								try
								{
									if((int)cmbColCodigoRubroPadre.SelectedIndex < (int)this.NoAplicaIndex)
									{
										codigorubropadre = Utils.TruncarString(Convert.ToString(dataRow[cmbColCodigoRubroPadre.SelectedIndex]));
									}
								}
								catch(Exception ex)
								{
									if(abortarTodos)
									{
										DialogResult msg = Utils.MensajeError("No se pueden procesar los datos en la columna \"" +cmbColCodigoRubroPadre.SelectedItem + "\" en la fila " + cont_filasLeidas_main + ".",ex);
									}
								}
								#endregion Columna Codigo Rubro Padre
								#region Verifico datos minimos
								// Import requires a name, unlike the preview, which also keeps
								// rows with only a code; such rows appear in the grid but are not
								// saved.
								if(funciono)
								{
									if(string.IsNullOrEmpty(nombre))
									{
										funciono = false;
									}
								}
								#endregion Verifico datos minimos
								if(funciono)
								{
									// The Id checked below is what separates an existing rubro
									// from a new one; the return value of this lookup is not used.
									RubroArticulo rubro = new RubroArticulo();
									// busco el rubro por su codigo
									if(!string.IsNullOrEmpty(codigo))
									{
										rubro.Codigo = codigo;
										RubroArticuloNegocio.CargarRubroArticulo(rubro,RubroArticuloNegocio.Cargar.SoloEntidad,false);
									}
									// busco el rubro padre
									if(!string.IsNullOrEmpty(codigorubropadre))
									{
										// The parent is attached only when its lookup gives an Id
										// above zero; otherwise the rubro keeps whatever parent it
										// already had.
										RubroArticulo rubropadre = RubroArticuloNegocio.CargarRubroArticulo(new RubroArticulo { Codigo = codigorubropadre },RubroArticuloNegocio.Cargar.SoloEntidad,false);
										if(rubropadre.Id > 0)
										{
											rubro.Rubro_Padre = rubropadre;
										}
									}
									// ponemos el nuevo nombre
									rubro.Nombre = nombre;
									// Existing rubros count as already imported and new ones as
									// correctly processed, but both are saved, so an existing
									// rubro gets the sheet's name and parent.
									if(rubro.Id > 0)
									{
										cont_filasYaImportadas++;
									}
									else
									{
										cont_filasProcesadas_Correctamente++;
									}
									rubro = RubroArticuloNegocio.GuardarRubroArticulo(rubro);
								}
							}

							#region Mensaje final de festividad
							// Holds the summary text despite the name; it stays empty only when no
							// row was saved.
							string msgError = string.Empty;
							if(cont_filasProcesadas_Correctamente > 0)
							{
								msgError = msgError + Utils.InsertarMensajeLineaSaltoLinea("Columnas importadas correctamente: " + cont_filasProcesadas_Correctamente.ToString("N2") + " de " + cont_filasLeidas_main.ToString("N2") + ".");
							}
							if(cont_filasYaImportadas > 0)
							{
								msgError = msgError + Utils.InsertarMensajeLineaSaltoLinea("Columnas ya importadas: " + cont_filasYaImportadas.ToString("N2") + " de " + cont_filasLeidas_main.ToString("N2") + ".");
							}
							if(!string.IsNullOrEmpty(msgError))
							{
								// The progress form is notified before the message box, which is
								// shown with this form as owner.
								lanzarTareaFinalizada();
								Utils.Mensaje(this,msgError,"Importador Columnas Excel",MessageBoxButtons.OK,MessageBoxIcon.Information);
								// Invoke runs the reset on the form's thread; emptying the path
								// text raises TextChanged, and the preview returns early on the
								// empty path.
								Invoke(new MethodInvoker(delegate()
								{
									cmbRutaArchivo.Text = string.Empty;
									dgvPrevisualizacion.DataSource = null;
								}));
							}
							else
							{
								lanzarTareaFinalizada();
								Utils.Mensaje(this,"No se importo ninguna fila correctamente","",MessageBoxButtons.OK,MessageBoxIcon.Information);
							}
							#endregion
						}
						else
						{
							lanzarTareaFinalizada();
							Utils.Mensaje(this,"No hay hojas disponibles \n para importar en el archivo seleccionado","Importador Columnas Excel",MessageBoxButtons.OK,MessageBoxIcon.Information);
						}
					}
				}
				// Reloads the cached rubros after the workbook is closed, on every path that does
				// not throw.
				DatosGenerales.CargarRubrosArticulos();
			}
			catch(Exception ex)
			{
				// Any failure, including opening the file, notifies the progress form and shows
				// the exception message.
				lanzarTareaFinalizada();
				DialogResult result = Utils.Mensaje(this,"No se pudo finalizar la importacion.\n" + ex.Message,"Importador Columnas Excel",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		///<summary>
		///Actualizar los datos y el panel previsualización.
		///</summary>
		private void cmbCol_SelectedChanged(object sender,EventArgs e)
		{
			// The index is stored under the sender's Name, the key prepararControles reads, adding
			// the key on first change.
			if(Configuracion.ColumnasExcelRubros.ContainsKey(((ComboBox)sender).Name))
			{
				Configuracion.ColumnasExcelRubros[((ComboBox)sender).Name] = (short)((ComboBox)sender).SelectedIndex;
			}
			else
			{
				Configuracion.ColumnasExcelRubros.Add(((ComboBox)sender).Name,(short)((ComboBox)sender).SelectedIndex);
			}
			// The first-row index is saved on every change, whichever combo raised it.
			Configuracion.IndexFilaExcelRubros = cmbFilaPrimerItem.SelectedIndex;
			Configuracion.GuardarConfiguracion();
			PrevisualizarDatos();  // RefrescarRuta
		}
		private void btnBuscar_Click_1(object sender,EventArgs e)
		{
			BuscarArchivoExcel();
		}
		private void BuscarArchivoExcel()
		{
			// No filter is set, so any file can be chosen; non-OpenXML files fail later when read.
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Title = "Seleccionar archivo";
			openFileDialog.Multiselect = false;
			openFileDialog.RestoreDirectory = true;
			if(openFileDialog.ShowDialog() == DialogResult.OK)
			{
				if(File.Exists(openFileDialog.FileName))
				{
					// Setting Text raises TextChanged, which copies the path again and loads the
					// preview.
					ruta_excel = openFileDialog.FileName;
					cmbRutaArchivo.Text = ruta_excel;
					// FindString matches items that start with the text, ignoring case; the path
					// is added to the stored list only when no item matches.
					if(cmbRutaArchivo.FindString(ruta_excel) < 0)
					{
						Configuracion.RutasExcelRubros.Add(ruta_excel);
						Configuracion.GuardarConfiguracion();
					}
				}
			}
		}
		#endregion
		#region COMBOBOX
		private void cmbRutaArchivo_TextChanged(object sender,EventArgs e)
		{
			RefrescarRuta();
		}
		/// <summary>
		/// Every edit of the combo text becomes the path and triggers a preview attempt, which
		/// returns early until the text names an existing file.
		/// </summary>
		private void RefrescarRuta()
		{
			ruta_excel = cmbRutaArchivo.Text;
			PrevisualizarDatos();  // RefrescarRuta
		}
		#endregion
		#endregion
		#region EMISION
		/// <summary>
		/// Does nothing when no handler is bound, as before the first import.
		/// </summary>
		private void EmitirEstado(string estado)
		{
			if(NuevoEstado != null)
			{
				NuevoEstado(estado);
			}
		}
		private void lanzarTareaFinalizada()
		{
			if(TareaFinalizada != null)
			{
				TareaFinalizada(null);
			}
		}
		#endregion
		#region BOTONERA
		/// <summary>
		/// The button is hidden in the designer; it shows the grid column widths through
		/// Utils.ObtenerMedidasColumnasGrilla.
		/// </summary>
		private void btnColumnsWidth_Click(object sender,EventArgs e)
		{
			dgvPrevisualizacion.AllowUserToAddRows = (Configuracion.MostrarFilaNueva != 0);
			DialogResult msg = Utils.Mensaje(Utils.ObtenerMedidasColumnasGrilla(dgvPrevisualizacion.Columns));
		}
		#endregion
		#endregion
		#region METODOS DE SISTEMA
		/// <summary>
		/// Libera los recursos de la aplicacion cuando esta se cierra.
		/// </summary>
		/// <param name="disposing">true si se deben de liberar los recuros; de lo contrario false.</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container only on explicit disposal, then lets the base form
			// release its own resources.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the preview grid is read-only with full-row selection and vertical
		/// scrolling, the width button starts hidden, and Shown and FormClosing are wired to the
		/// preview load and the instance reset.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportarRubros));
			this.btnImportar = new System.Windows.Forms.Button();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.dgvPrevisualizacion = new System.Windows.Forms.DataGridView();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.cmbFilaPrimerItem = new ComboBoxEx();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.cmbRutaArchivo = new ComboBoxEx();
			this.btnBuscar = new System.Windows.Forms.Button();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.cmbColNombreRubro = new ComboBoxEx();
			this.gbxCodigo = new System.Windows.Forms.GroupBox();
			this.cmbColCodigo = new ComboBoxEx();
			this.btnColumnsWidth = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cmbColCodigoRubroPadre = new ComboBoxEx();
			this.groupBox9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvPrevisualizacion)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.gbxCodigo.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnImportar
			// 
			this.btnImportar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnImportar.Image = global::DeltaGestion.Properties.Resources.check_ok32x32;
			this.btnImportar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnImportar.Location = new System.Drawing.Point(648, 498);
			this.btnImportar.Name = "btnImportar";
			this.btnImportar.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
			this.btnImportar.Size = new System.Drawing.Size(140, 44);
			this.btnImportar.TabIndex = 3;
			this.btnImportar.Text = "Importar";
			this.btnImportar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnImportar.UseVisualStyleBackColor = true;
			this.btnImportar.Click += new System.EventHandler(this.btnImportar_Click);
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.dgvPrevisualizacion);
			this.groupBox9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox9.Location = new System.Drawing.Point(12, 162);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(776, 330);
			this.groupBox9.TabIndex = 2;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Previsualización";
			// 
			// dgvPrevisualizacion
			// 
			this.dgvPrevisualizacion.AllowUserToAddRows = false;
			this.dgvPrevisualizacion.AllowUserToDeleteRows = false;
			this.dgvPrevisualizacion.AllowUserToResizeColumns = false;
			this.dgvPrevisualizacion.AllowUserToResizeRows = false;
			this.dgvPrevisualizacion.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvPrevisualizacion.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.dgvPrevisualizacion.Location = new System.Drawing.Point(6, 19);
			this.dgvPrevisualizacion.MultiSelect = false;
			this.dgvPrevisualizacion.Name = "dgvPrevisualizacion";
			this.dgvPrevisualizacion.ReadOnly = true;
			this.dgvPrevisualizacion.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dgvPrevisualizacion.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvPrevisualizacion.Size = new System.Drawing.Size(764, 305);
			this.dgvPrevisualizacion.TabIndex = 0;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Location = new System.Drawing.Point(12, 12);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(776, 144);
			this.tabControl1.TabIndex = 1;
			// 
			// tabPage1
			// 
			this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage1.Controls.Add(this.groupBox1);
			this.tabPage1.Controls.Add(this.groupBox7);
			this.tabPage1.Controls.Add(this.groupBox6);
			this.tabPage1.Controls.Add(this.groupBox5);
			this.tabPage1.Controls.Add(this.gbxCodigo);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(768, 118);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Configuración de columnas";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.cmbFilaPrimerItem);
			this.groupBox7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox7.Location = new System.Drawing.Point(564, 62);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(198, 50);
			this.groupBox7.TabIndex = 4;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Fila primer item";
			// 
			// cmbFilaPrimerItem
			// 
			this.cmbFilaPrimerItem.BackColor = System.Drawing.SystemColors.Window;
			this.cmbFilaPrimerItem.CancelKeys = false;
			this.cmbFilaPrimerItem.FormattingEnabled = true;
			this.cmbFilaPrimerItem.Location = new System.Drawing.Point(6, 19);
			this.cmbFilaPrimerItem.Name = "cmbFilaPrimerItem";
			this.cmbFilaPrimerItem.Size = new System.Drawing.Size(186, 21);
			this.cmbFilaPrimerItem.TabIndex = 0;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.cmbRutaArchivo);
			this.groupBox6.Controls.Add(this.btnBuscar);
			this.groupBox6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox6.Location = new System.Drawing.Point(6, 6);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(756, 50);
			this.groupBox6.TabIndex = 0;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Archivo";
			// 
			// cmbRutaArchivo
			// 
			this.cmbRutaArchivo.FormattingEnabled = true;
			this.cmbRutaArchivo.Location = new System.Drawing.Point(6, 19);
			this.cmbRutaArchivo.Name = "cmbRutaArchivo";
			this.cmbRutaArchivo.Size = new System.Drawing.Size(650, 21);
			this.cmbRutaArchivo.TabIndex = 0;
			// 
			// btnBuscar
			// 
			this.btnBuscar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBuscar.Image = global::DeltaGestion.Properties.Resources.buscar16x16;
			this.btnBuscar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnBuscar.Location = new System.Drawing.Point(662, 17);
			this.btnBuscar.Margin = new System.Windows.Forms.Padding(0);
			this.btnBuscar.Name = "btnBuscar";
			this.btnBuscar.Size = new System.Drawing.Size(88, 25);
			this.btnBuscar.TabIndex = 1;
			this.btnBuscar.Text = "Buscar";
			this.btnBuscar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnBuscar.UseVisualStyleBackColor = true;
			this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click_1);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.cmbColNombreRubro);
			this.groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox5.Location = new System.Drawing.Point(192, 62);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(180, 50);
			this.groupBox5.TabIndex = 2;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Nombre";
			// 
			// cmbColNombreRubro
			// 
			this.cmbColNombreRubro.BackColor = System.Drawing.SystemColors.Window;
			this.cmbColNombreRubro.CancelKeys = false;
			this.cmbColNombreRubro.FormattingEnabled = true;
			this.cmbColNombreRubro.Location = new System.Drawing.Point(6, 19);
			this.cmbColNombreRubro.Name = "cmbColNombreRubro";
			this.cmbColNombreRubro.Size = new System.Drawing.Size(168, 21);
			this.cmbColNombreRubro.TabIndex = 0;
			// 
			// gbxCodigo
			// 
			this.gbxCodigo.Controls.Add(this.cmbColCodigo);
			this.gbxCodigo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbxCodigo.Location = new System.Drawing.Point(6, 62);
			this.gbxCodigo.Name = "gbxCodigo";
			this.gbxCodigo.Size = new System.Drawing.Size(180, 50);
			this.gbxCodigo.TabIndex = 1;
			this.gbxCodigo.TabStop = false;
			this.gbxCodigo.Text = "Código";
			// 
			// cmbColCodigo
			// 
			this.cmbColCodigo.BackColor = System.Drawing.SystemColors.Window;
			this.cmbColCodigo.CancelKeys = false;
			this.cmbColCodigo.FormattingEnabled = true;
			this.cmbColCodigo.Location = new System.Drawing.Point(6, 19);
			this.cmbColCodigo.Name = "cmbColCodigo";
			this.cmbColCodigo.Size = new System.Drawing.Size(168, 21);
			this.cmbColCodigo.TabIndex = 0;
			// 
			// btnColumnsWidth
			// 
			this.btnColumnsWidth.Location = new System.Drawing.Point(12, 506);
			this.btnColumnsWidth.Name = "btnColumnsWidth";
			this.btnColumnsWidth.Size = new System.Drawing.Size(75, 23);
			this.btnColumnsWidth.TabIndex = 0;
			this.btnColumnsWidth.Text = "Medidas";
			this.btnColumnsWidth.UseVisualStyleBackColor = true;
			this.btnColumnsWidth.Visible = false;
			this.btnColumnsWidth.Click += new System.EventHandler(this.btnColumnsWidth_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cmbColCodigoRubroPadre);
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(378, 62);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(180, 50);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Código rubro padre";
			// 
			// cmbColCodigoRubroPadre
			// 
			this.cmbColCodigoRubroPadre.BackColor = System.Drawing.SystemColors.Window;
			this.cmbColCodigoRubroPadre.CancelKeys = false;
			this.cmbColCodigoRubroPadre.FormattingEnabled = true;
			this.cmbColCodigoRubroPadre.Location = new System.Drawing.Point(6, 19);
			this.cmbColCodigoRubroPadre.Name = "cmbColCodigoRubroPadre";
			this.cmbColCodigoRubroPadre.Size = new System.Drawing.Size(168, 21);
			this.cmbColCodigoRubroPadre.TabIndex = 0;
			// 
			// frmImportarRubros
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(800, 554);
			this.Controls.Add(this.btnColumnsWidth);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.groupBox9);
			this.Controls.Add(this.btnImportar);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmImportarRubros";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Importador Columnas Excel";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImportarRubros_FormClosing);
			this.Shown += new System.EventHandler(this.frmImportarRubros_Shown);
			this.groupBox9.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvPrevisualizacion)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.gbxCodigo.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
