/*
 * Runs the support action chosen in the options combo. ejecutarOpcion switches on
 * AccionSeleccionada(), and most cases ask for a Yes/No confirmation first. Each case then calls
 * business classes such as EntidadNegocio, ArticuloNegocio, DocumentoNegocio and Configuracion to
 * change or inspect data, and reports the outcome in a message box or a frmInformeMensaje. Long
 * loops run on the UI thread: they disable btnEjecutar, change the cursor and call
 * Application.DoEvents, then restore all of these. The points-of-sale check and the account
 * recalculation work differently: they start a worker thread and block in a modal frmTrabajando
 * that receives progress through the NuevoEstado and TareaFinalizada events.
 */
using System;
using System.IO;
using System.ServiceProcess;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using DeltaGestion.Objetos.AFIP;
using static DeltaGestion.Objetos.Documento;
using System.Linq;
using System.Collections.Generic;
using System.Threading;

namespace DeltaGestion.GUI
{
	public partial class frmSoporte : FormEx
	{
		/// <summary>
		/// Action numbers, like the CMB_ constants; accionesOpcion gives the one each option key of
		/// the combo runs.
		/// </summary>
		private const int OPCION_SIN_ACCION = 9;
		/// <summary>
		/// These values appear as case labels in the same switch as the CMB_ constants, so they
		/// must differ from every one of them, because C# rejects duplicate case labels.
		/// </summary>
		private const int OPCION_VERIFICAR_PUNTOS_VENTA = 12;
		private const int OPCION_RECALCULAR_CUENTAS = 13;
		private const int OPCION_ELIMINAR_DOCUMENTOS_OMITIDOS = 18;
		private const int OPCION_ASOCIAR_ENTIDADES_DOCUMENTOS = 19;
		private const int OPCION_LISTAR_ENTIDADES_DOCUMENTOS = 21;
		private const int OPCION_ELIMINAR_DOCUMENTOS_PUNTO_VENTA = 22;
		private const int OPCION_OBTENER_DOCUMENTOS_FALTANTES_AFIP = 23;
		private const int OPCION_CAMBIAR_FECHA_SISTEMA = 24;
		private const int OPCION_QUITAR_CEROS_CODIGOS = 25;
		private const int OPCION_EXCLUIR_CARPETA_ANTIVIRUS = 26;
		private const int OPCION_EJECUTAR_CONSULTA = 27;
		private const int OPCION_SISTEMA_CERO = 28;

		/// <summary>
		/// Every dialog opened here is modal, so each case has finished its UI work before the
		/// method returns. Nothing follows the switch, so ending a case with break or with return
		/// has the same effect.
		/// </summary>
		private void ejecutarOpcion()
		{
			// Any action number without a matching case goes to default, which only reports that
			// the option is not available.
			switch (AccionSeleccionada())
			{
				case CMB_ELIMINAR_TODAS_ENTIDADES:
					// The destructive cases share one pattern: the work runs only when the answer
					// is Yes, and any other answer shows the cancelled message.
					if (MessageBox.Show("Se borrarán los clientes y proveedores, sin posibilidad de revertir esta acción. ¿Desea continuar?", Mensajes.msgTitAviso, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						EntidadNegocio.EliminarTodasLasEntidades();
						MessageBox.Show("Las entidades eliminadas no aparecerán en el Sistema.", Mensajes.msgTitOk, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
						MessageBox.Show(Mensajes.msgmsgOperacionCancelada, Mensajes.msgTitAviso, MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;

				case CMB_ELIMINAR_TODOS_ARTICULOS:
					if (MessageBox.Show("Se borrarán los articulos del sistema, sus imagenes y sus movimientos de stock, sin posibilidad de revertir esta acción. ¿Desea continuar?", Mensajes.msgTitAviso, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						ArticuloNegocio.EliminarTodosLosArticulos();
						MessageBox.Show("Los articulos eliminados no aparecerán en el Sistema.", Mensajes.msgTitOk, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
						MessageBox.Show(Mensajes.msgmsgOperacionCancelada, Mensajes.msgTitAviso, MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;

				case CMB_ELIMINAR_RUBROS_ARTICULOS:
					if (MessageBox.Show("Se borrarán los rubros del sistema, sin posibilidad de revertir esta acción. ¿Desea continuar?", Mensajes.msgTitAviso, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						// Articles are unlinked from their rubros before the rubros are deleted,
						// so no article is left pointing at a removed rubro. The cached list in
						// DatosGenerales is then reloaded to match the database.
						ArticuloNegocio.DesasociarTodosLosRubros();
						RubroArticuloNegocio.EliminarTodosLosRubros();
						DatosGenerales.CargarRubrosArticulos();
						MessageBox.Show("Los rubros eliminados no aparecerán en el Sistema.", Mensajes.msgTitOk, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
						MessageBox.Show(Mensajes.msgmsgOperacionCancelada, Mensajes.msgTitAviso, MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;

				case CMB_ELIMINAR_MARCAS_ARTICULOS:
					if (MessageBox.Show("Se borrarán las marcas del sistema, sin posibilidad de revertir esta acción. ¿Desea continuar?", Mensajes.msgTitAviso, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						// Same order as for rubros: unlink the marcas from articles, delete the
						// marcas, then reload the cached list.
						ArticuloNegocio.DesasociarTodasLasMarcas();
						MarcasArticuloNegocio.EliminarTodasLasMarcas();
						DatosGenerales.CargarMarcas();
						MessageBox.Show("Las marcas eliminadas no aparecerán en el Sistema.", Mensajes.msgTitOk, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
						MessageBox.Show(Mensajes.msgmsgOperacionCancelada, Mensajes.msgTitAviso, MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;

				case CMB_GENERAR_RUBROS:
					if (MessageBox.Show("¿Desea generar el arbol de Rubros a partir de los artículos sin Rubro hijo? Si ya existen Rubros se duplicarán. ¿Desea continuar?", Mensajes.msgTitAviso, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						// Although the prompt speaks of generating, this branch removes rubros. It
						// collects each rubro that has no child rubros, no articles, a non-null
						// parent and a parent Id greater than 1. For example, an empty rubro whose
						// parent has Id 5 is removed, while the same rubro under parent Id 1 is
						// kept.
						List<RubroArticulo> rub = RubroArticuloNegocio.CargarRubrosArticulos(RubroArticuloNegocio.Cargar.Todos, string.Empty);
						List<RubroArticulo> rubPadreSinArts = new List<RubroArticulo>();
						foreach (RubroArticulo rubPadre in rub)
						{
							List<RubroArticulo> rubHijos = RubroArticuloNegocio.CargarRubrosHijos(rubPadre);
							List<Articulo> arts = ArticuloNegocio.CargarArticulos(ArticuloNegocio.Cargar.PorRubroArticulo, rubPadre.Id, null, false, false, false, false, false, false);

							if (rubHijos.Count == 0 && arts.Count == 0 && rubPadre.Rubro_Padre != null && rubPadre.Rubro_Padre.Id > 1)
								rubPadreSinArts.Add(rubPadre);
						}

						// Collecting first and deleting afterwards gives the count for the
						// message. The deletions are not interleaved with the per-rubro child and
						// article queries.
						if (rubPadreSinArts.Count > 0)
						{
							foreach (RubroArticulo r in rubPadreSinArts)
								RubroArticuloNegocio.EliminarRubroArticulo(r);

							int cantidad = rubPadreSinArts.Count;
							MessageBox.Show(cantidad.ToString() + " rubro/s vacío/s eliminado/s.", Mensajes.msgTitOk, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						else
							MessageBox.Show(Mensajes.msgSoporteGenerarRubrosHijosOK, Mensajes.msgTitOk, MessageBoxButtons.OK, MessageBoxIcon.Information);

						// The cache is reloaded in both branches, even when nothing was deleted.
						DatosGenerales.CargarRubrosArticulos();
					}
					else
						MessageBox.Show(Mensajes.msgmsgOperacionCancelada, Mensajes.msgTitAviso, MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;

				case CMB_GENERAR_MOV_STOCK:
					// This calls the same CorregirStockMovimientosFaltantes as
					// CMB_CORREGIR_STOCKS_MOV_EN_FALTA, but it ignores the returned count and does
					// not subscribe to the progress event.
					if (MessageBox.Show("¿Desea generar los movimientos de stock para la totalidad de los artículos? \r\nNota: estos movimientos aparecerán bajo el documento ficticio llamado 'Seteo Stock', además modificará el último precio de compra y el último costo de los artículos.", Mensajes.msgTitAviso, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						ArticuloNegocio.CorregirStockMovimientosFaltantes();
						MessageBox.Show("Los movimientos fueron correctamente adicionados a la base de datos.", Mensajes.msgTitOk, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
						MessageBox.Show(Mensajes.msgmsgOperacionCancelada, Mensajes.msgTitAviso, MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;

				case CMB_REORGANIZAR_IMAGENES_PDF:
					if (MessageBox.Show("La presente opción puede consumir tiempo. ¿Desea continuar?", Mensajes.msgTitPregunta, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						// ReorganizarCarpetaPDF returns true when it changed something; false
						// selects the no-changes message.
						if (ReorganizarCarpetaPDF())
							MessageBox.Show(this, "Se han ordenado las imagenes de los pdf. El proceso recuerda los archivos existentes y borra los que no corresponden a movimientos en la base de datos.", Mensajes.msgTitPregunta, MessageBoxButtons.OK, MessageBoxIcon.Information);
						else
							MessageBox.Show(this, Mensajes.msgSoporteReorganizarImagenPDFNoCambios, Mensajes.msgTitPregunta, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
						MessageBox.Show(this, Mensajes.msgmsgOperacionCancelada, Mensajes.msgTitPregunta, MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;

				case CMB_AUTOMATIZAR_RESPALDO_REMOTO_AUTO:
					if (MessageBox.Show("El paso de activar la funcionalidad '" + accion_respaldo_remoto_auto + "', realiza la configuración de dar inicio a los servicios que realizan el respaldo remoto\r\nNota: Sólo se debe activar en local y encendido.\r\n¿Desea continuar?", Mensajes.msgTitAtencion, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						// The setting toggles: No becomes Si, and any other value becomes No. Each
						// new value is saved under RESPALDO_REMOTO_AUTO.
						if (Configuracion.ValorRespaldoRemotoAutomatico == Configuracion.TipoRespaldoRemotoAutomatico.No)
						{
							Configuracion.ValorRespaldoRemotoAutomatico = Configuracion.TipoRespaldoRemotoAutomatico.Si;
							Configuracion.GuardarConfiguracion(RESPALDO_REMOTO_AUTO, string.Empty);
							MessageBox.Show("Habilitó la funcionalidad de respaldo remoto automático, recuerde que debe estar activa la opción 'rmt' en la combinación de teclas 'ctrl + shift + alt'.", Mensajes.msgTitPregunta, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						else
						{
							Configuracion.ValorRespaldoRemotoAutomatico = Configuracion.TipoRespaldoRemotoAutomatico.No;
							Configuracion.GuardarConfiguracion(RESPALDO_REMOTO_AUTO, string.Empty);
							MessageBox.Show("Cortó la funcionalidad de respaldo remoto automático, los servicios ya no están disponibles.", Mensajes.msgTitPregunta, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						// The combo is rebuilt at the current selected index and the configuration
						// parameters are reloaded, so the options reflect the new setting.
						ArmarOpcionesCombo(this.cmbOpciones.SelectedIndex);
						Configuracion.CargarParametros(getVariantesPantalla, getSistemaSolo, getSistemaRemoto);
						return;
					}
					else
						MessageBox.Show(Mensajes.msgmsgOperacionCancelada, Mensajes.msgTitPregunta, MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;

				case CMB_REGENERAR_XML_AFIP:
					if (MessageBox.Show(CMB_NOMBRE_REGENERAR_XML_AFIP + ", lo que podrá/n detener la actualización. ¿Desea continuar?", Mensajes.msgTitAviso, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						// These are the document types whose PDFs are deleted and marked again as
						// A_Respaldar.
						List<Documento.TipoDocum> docsTiposABuscar = new List<Documento.TipoDocum>
						{
							Documento.TipoDocum.INT,
							Documento.TipoDocum.Factura,
							Documento.TipoDocum.NotaDebito,
							Documento.TipoDocum.NotaCredito,
							Documento.TipoDocum.Recibo,
							Documento.TipoDocum.CPG
						};
						DateTime? desde = null; DateTime? hasta = null;
						// Both date limits are passed as null, so the filter by type, pre-emission
						// or CAE is the only restriction visible here.
						List<Documento> docs = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.PorTipoDocumRangoFechaPreEmisionOrConCae, ModoConexion.Desatendida, desde, hasta, docsTiposABuscar, decimal.Zero, false, 0, PuntoVenta.TipoEmision.PapelBlanco, false, false, false, false, null, false, Documento.RegimenDocumento.Normal, true, SaldoColumna.DB, string.Empty);
						if (docs.Count > 0)
						{
							// orden counts documents that succeeded and errores counts those that
							// threw, so the two always add up to docsAModificar.
							int orden = 0, errores = 0, docsAModificar = docs.Count;

							this.btnEjecutar.Enabled = false;
							Cursor.Current = Cursors.WaitCursor;
							Application.DoEvents();

							foreach (Documento d in docs)
							{
								// A failure in the PDF delete or in the state change only
								// increments errores, and the loop goes on. If the delete succeeds
								// and the state change throws, the PDF is already gone but the
								// document still counts as an error.
								try
								{
									string ruta = DocumentoNegocio.ObtenerRutaPDF(d);
									if (File.Exists(ruta))
										File.Delete(ruta);
									DocumentoNegocio.SetearEstadoRespaldo(d, Documento.EstadoRespaldo.A_Respaldar);
									++orden;
								}
								catch
								{
									++errores;
								}
							}

							this.btnEjecutar.Enabled = true;
							Cursor.Current = Cursors.Default;
							Application.DoEvents();

							// Worked example: 10 documents with 7 successes give "Se procesaron 7
							// de 10" followed by "Documentos con error: 3". With 0 successes, the
							// warning is shown instead.
							if (orden == docsAModificar)
								MessageBox.Show(Mensajes.msgSoporteRegenerarXmlTranferir, Mensajes.msgTitInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
							else
							{
								if (orden > 0)
								{
									string[] str = new string[]
									{
										"Se procesaron ",
										orden.ToString(),
										" de ",
										docsAModificar.ToString(),
										Environment.NewLine,
										Environment.NewLine,
										"Documentos con error: ",
										errores.ToString(),
										"."
									};
									MessageBox.Show(string.Concat(str), Mensajes.msgTitInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
								}
								else
									MessageBox.Show("No se pudo procesar ningún documento.", Mensajes.msgTitAviso, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
						}
						else
							MessageBox.Show(Mensajes.msgSoporteGenerarXmlSinDocumentos, Mensajes.msgTitInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
						MessageBox.Show(Mensajes.msgmsgOperacionCancelada, Mensajes.msgTitAviso, MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;

				case OPCION_SIN_ACCION:
					break;

				case CMB_AGREGAR_ENT_A_DNI_CONSUMIDOR_FINAL:
					// The first point of sale with Fiscal emission type is used. If there is none,
					// or its Id is not positive, the case stops with a warning.
					PuntoVenta pv_fiscal = DatosGenerales.puntos_venta.Where(p => p.Tipo_emision == (int)PuntoVenta.TipoEmision.Fiscal).FirstOrDefault();
					if (pv_fiscal == null || pv_fiscal.Id <= 0)
					{
						MessageBox.Show(this, Mensajes.msgSoporteComprobarPuntoVenta, Mensajes.msgTitAviso, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}

					// AFIP is asked for the receiver IVA conditions it accepts, and the list is
					// shown one condition per line.
					List<string> colIvaRec = new DeltaGestion.Objetos.AFIP.AFIP(pv_fiscal, null).obtenerCondicionesIVAReceptor(string.Empty);

					if (colIvaRec != null && colIvaRec.Count > 0)
					{
						string msg = string.Empty;
						foreach (string item in colIvaRec)
							msg = msg + item + Environment.NewLine;
						frmInformeMensaje m = new frmInformeMensaje(msg, Mensajes.msgIvaQueAceptaAfip, frmInformeMensaje.UNIDAD_ALTURA_CHICO);
						m.ShowDialog(this, DatosGenerales.EstaCentradoUnidadesPermanente);
					}
					else
						MessageBox.Show(this, Mensajes.msgSoporteAgregarIvaQueAcepta, Mensajes.msgTitAviso, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					break;

				case CMB_REVERIFICAR_CAE_PARA_FAC_NEG_SN_VALOR:
					// tot_com counts all loaded documents, a_revisar_com counts those with a zero
					// No_gravado, and a_modificar_com counts those actually updated.
					int tot_com = 0, a_revisar_com = 0, a_modificar_com = 0;
					List<Documento> docsCom = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.Todos, ModoConexion.Desatendida, null, null, null, decimal.Zero, false, 0, PuntoVenta.TipoEmision.PapelBlanco, false, false, false, false, null, false, Documento.RegimenDocumento.Normal, false, SaldoColumna.DB, string.Empty);
					if (docsCom.Count > 0)
					{
						tot_com = docsCom.Count;
						// Only documents whose No_gravado is zero are checked. When Gravado
						// differs from Subtotal, the difference is stored in No_gravado. For
						// example, Subtotal 121 with Gravado 100 sets No_gravado to 21 and saves
						// it, while Subtotal 100 with Gravado 100 is left alone.
						foreach (Documento d in docsCom.Where(f => f.No_gravado == decimal.Zero))
						{
							a_revisar_com += 1;
							if ((d.Gravado + d.No_gravado) != d.Subtotal)
							{
								decimal iva = d.Subtotal - d.Gravado;
								d.No_gravado = iva;
								DocumentoNegocio.ActualizarValorNoGravado(d);
								a_modificar_com += 1;
							}
						}

						string[] str = new string[]
						{
							"Documentos encontrados: ",
							tot_com.ToString(),
							".",
							Environment.NewLine,
							a_revisar_com.ToString(),
							" documentos revisados.",
							Environment.NewLine,
							a_modificar_com.ToString(),
							" documentos modificados."
						};
						frmInformeMensaje frmInf = new frmInformeMensaje(string.Concat(str), Mensajes.msgTitAviso, frmInformeMensaje.UNIDAD_ALTURA_GRANDE);
						frmInf.ShowDialog(this, DatosGenerales.EstaCentradoUnidadesPermanente);
					}
					else
						MessageBox.Show(Mensajes.msgSoporteReverificarCae_02, Mensajes.msgTitAviso, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					break;

				// A document qualifies when its Cae is positive, its Cae_barras has at most 14
				// characters and its Fecha falls before fechaLimite. Each qualifying document has
				// Cae_barras emptied and Cae_verificador zeroed, and is counted in fcpdaysolve.
				case CMB_FIX_CAE_FCP_FEVAL_X2:
					if (MessageBox.Show(CMB_NOMBRE_FIX_CAE_FCP_FEVAL_X2 + ". ¿Estás seguro que querés continuar con este proceso?", Mensajes.msgTitPregunta, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						List<Documento.TipoDocum> tiposFijar = new List<Documento.TipoDocum>
						{
							Documento.TipoDocum.INT,
							Documento.TipoDocum.Factura,
							Documento.TipoDocum.NotaDebito,
							Documento.TipoDocum.NotaCredito,
							Documento.TipoDocum.Recibo,
							Documento.TipoDocum.CPG
						};
						List<Documento> docsFijar = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.PorTipoDocumRangoFechaPreEmisionOrConCae, ModoConexion.Desatendida, null, null, tiposFijar, decimal.Zero, false, 0, PuntoVenta.TipoEmision.PapelBlanco, false, false, false, false, null, false, Documento.RegimenDocumento.Normal, false, SaldoColumna.DB, string.Empty);
						if (docsFijar.Count == 0)
						{
							MessageBox.Show(Mensajes.msgSoporteGenerarXmlSinDocumentos, Mensajes.msgTitInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						}

						// The button is disabled and the wait cursor shown while the loop runs on
						// the UI thread; both are restored before the count is reported.
						int fcpdaysolve = 0;
						this.btnEjecutar.Enabled = false;
						Cursor.Current = Cursors.WaitCursor;
						Application.DoEvents();

						foreach (Documento d in docsFijar)
						{
							DateTime fechaLimite = new DateTime(2021, 3, 1);
							if (d.Cae > 0)
							{
								if (d.Cae_barras.Length <= 14)
								{
									DateTime caeVto = d.Fecha;

									if (caeVto.Date < fechaLimite.Date)
									{
										d.Cae_barras = string.Empty;
										d.Cae_verificador = 0;
										d.Cae = d.Cae;
										fcpdaysolve += 1;
									}
								}
							}
						}

						this.btnEjecutar.Enabled = true;
						Cursor.Current = Cursors.Default;
						Application.DoEvents();

						MessageBox.Show(Mensajes.msgPrefijoResultado + " " + fcpdaysolve.ToString() + " " + CMB_NOMBRE_FIX_CAE_FCP_FEVAL_X2, Mensajes.msgTitInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
						MessageBox.Show(Mensajes.msgmsgOperacionCancelada, Mensajes.msgTitAviso, MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;

				case OPCION_VERIFICAR_PUNTOS_VENTA:
					// The callbacks are reset first. Then the new frmTrabajando's handlers are
					// subscribed to NuevoEstado and TareaFinalizada before the worker starts, so
					// its first notifications reach this dialog.
					NewStateCallback = null;
					TaskFinishedCallback = null;
					frmTrabajando trabajando = new frmTrabajando("Verificando puntos de venta...", 0, false);
					NuevoEstado += new DelegadoNuevoEstado(trabajando.actualizarEstado);
					TareaFinalizada += new DelegadoTareaFinalizada(trabajando.tareaFinalizada);
					// ComprobarPuntosVenta runs on its own thread while ShowDialog blocks this
					// method until the dialog closes.
					new Thread(new ThreadStart(ComprobarPuntosVenta)).Start();
					trabajando.ShowDialog(this, DatosGenerales.EstaCentradoUnidadesPermanente);
					break;

				case OPCION_RECALCULAR_CUENTAS:
					// Same threaded pattern as the points-of-sale check, but behind a confirmation
					// and running RecalcularCuentasCorrientes.
					if (MessageBox.Show("Se recalcularán los saldos de las cuentas. ¿Desea continuar?", Mensajes.msgTitPregunta, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						NewStateCallback = null;
						TaskFinishedCallback = null;
						frmTrabajando trabajandoCuentas = new frmTrabajando("Recalculando cuentas...", 0, false);
						NuevoEstado += new DelegadoNuevoEstado(trabajandoCuentas.actualizarEstado);
						TareaFinalizada += new DelegadoTareaFinalizada(trabajandoCuentas.tareaFinalizada);
						new Thread(new ThreadStart(RecalcularCuentasCorrientes)).Start();
						trabajandoCuentas.ShowDialog(this, DatosGenerales.EstaCentradoUnidadesPermanente);
					}
					else
						MessageBox.Show(Mensajes.msgmsgOperacionCancelada, Mensajes.msgTitPregunta, MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;

				case CMB_CORREGIR_STOCKS_MOV_EN_FALTA:
					// The progress handler is attached only for the duration of the call and
					// detached afterwards. Without the detach, every later run would add another
					// subscription to the event.
					ArticuloNegocio.ArticuloProcesado += ArticuloNegocio_ArticuloProcesado;
					// The current caption is saved so it can be restored after the temporary
					// progress text.
					string textoBoton = this.btnEjecutar.Text;

					this.btnEjecutar.Text = Mensajes.msgSoporteCorrigiendoStock;
					this.btnEjecutar.Enabled = false;
					Application.DoEvents();
					int mov = DeltaGestion.Negocio.ArticuloNegocio.CorregirStockMovimientosFaltantes();
					this.btnEjecutar.Text = textoBoton;
					this.btnEjecutar.Enabled = true;
					Application.DoEvents();

					ArticuloNegocio.ArticuloProcesado -= ArticuloNegocio_ArticuloProcesado;

					string result;
					// mov is the count returned by the correction. Any positive value is shown
					// between the prefix and suffix messages; zero or less shows the nothing-new
					// message.
					if (mov > 0)
						result = Mensajes.msgPrefijoSoporteCorregirMovimientos + mov.ToString() + Mensajes.msgSufijoSoporteCorregirMovimientos;
					else
						result = Mensajes.msgSoporteCorregirMovimientosSinNuevos;
					MessageBox.Show(result);
					break;

				case CMB_CORREGIR_STOCKS_SALDO:
					ArticuloNegocio.ArticuloProcesado += ArticuloNegocio_ArticuloProcesado;
					// textoBoton, mov and result are declared in the previous case. A switch block
					// shares one scope, so they are reused here and only reassigned.
					textoBoton = this.btnEjecutar.Text;

					this.btnEjecutar.Text = Mensajes.msgSoporteCorrigiendoStock;
					this.btnEjecutar.Enabled = false;
					Application.DoEvents();
					mov = DeltaGestion.Negocio.ArticuloNegocio.CorregirStockSaldo();
					this.btnEjecutar.Text = textoBoton;
					this.btnEjecutar.Enabled = true;
					Application.DoEvents();

					ArticuloNegocio.ArticuloProcesado -= ArticuloNegocio_ArticuloProcesado;

					if (mov > 0)
						result = Mensajes.msgPrefijoSoporteCorregirMovimientos + mov.ToString() + Mensajes.msgSufijoSoporteCorregirMovimientos;
					else
						result = Mensajes.msgSoporteCorregirMovimientosSinNuevos;
					MessageBox.Show(result);
					break;

				case CMB_REACOMODAR_CUENTAS:
					// The same progress handler is attached around ReconfigurarCuentasDefecto,
					// using the same attach, run and detach pattern as the stock corrections.
					ArticuloNegocio.ArticuloProcesado += ArticuloNegocio_ArticuloProcesado;
					textoBoton = this.btnEjecutar.Text;

					this.btnEjecutar.Text = "Reacomodando cuentas...";
					this.btnEjecutar.Enabled = false;
					Application.DoEvents();
					CuentasNegocio.ReconfigurarCuentasDefecto();
					this.btnEjecutar.Text = textoBoton;
					this.btnEjecutar.Enabled = true;
					Application.DoEvents();

					ArticuloNegocio.ArticuloProcesado -= ArticuloNegocio_ArticuloProcesado;

					MessageBox.Show(this, "Las cuentas fueron reacomodadas.");
					break;

				case CMB_AGREGAR_ARTICULOS_FALTANTES:
					// All documents are loaded so that gaps in their Ids can be listed.
					List<Documento> docs2 = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.Todos, ModoConexion.Desatendida, null, null, null, decimal.Zero, false, 0, PuntoVenta.TipoEmision.PapelBlanco, false, false, false, false, null, false, Documento.RegimenDocumento.Normal, false, SaldoColumna.DB, string.Empty);
					string docNros = String.Empty;
					int turnoDoc = 0;
					// turnoDoc is the Id expected next, starting at 1. When a document's Id is
					// higher, each skipped number is listed and turnoDoc catches up to that Id.
					// For example, Ids 1, 2, 5 list 3 and 4. This relies on ascending Id order; a
					// lower Id than expected lists nothing.
					foreach (Documento d in docs2)
					{
						turnoDoc += 1;
						if (d.Id != turnoDoc)
						{
							for (int i = d.Id - turnoDoc, q = 1; q <= i; q += 1)
							{
								docNros = docNros + turnoDoc.ToString() + Environment.NewLine;
								turnoDoc += 1;
							}
						}
					}
					if (string.IsNullOrEmpty(docNros))
					{
						MessageBox.Show(this, "No se encontraron documentos faltantes.", Mensajes.msgTitAtencion, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
					MessageBox.Show(this, String.Concat(Mensajes.msgSoporteAgregarFaltantePref2, Environment.NewLine, Environment.NewLine, docNros), Mensajes.msgTitAtencion, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					break;

				case OPCION_ELIMINAR_DOCUMENTOS_OMITIDOS:
					// The omitted types are derived from an accepted list that holds only Factura,
					// and documents of those types are loaded.
					List<Documento.TipoDocum> tiposAceptados = new List<Documento.TipoDocum> { Documento.TipoDocum.Factura };
					List<Documento.TipoDocum> tiposOmitidos = DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(tiposAceptados);
					List<Documento> docsOmitidos = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.PorTipoDocumRangoFechaPreEmisionOrConCae, ModoConexion.Desatendida, null, null, tiposOmitidos, decimal.Zero, false, 0, PuntoVenta.TipoEmision.PapelBlanco, false, false, false, false, null, false, Documento.RegimenDocumento.Normal, false, SaldoColumna.DB, string.Empty);
					if (docsOmitidos != null && docsOmitidos.Count > 0)
					{
						int eliminados = 0;
						foreach (Documento d in docsOmitidos)
						{
							// The comparison is exact, so only a razón social of exactly
							// "Consumidor Final" is kept. The false argument deletes without the
							// associated movements, the same parameter the later case sets from
							// the user's answer.
							if (d.Entidad_rsocial != "Consumidor Final")
							{
								DocumentoNegocio.EliminarDocumento_versionNueva(d, "Soporte", false);
								eliminados += 1;
							}
						}
						MessageBox.Show("Se eliminaron " + eliminados.ToString() + " documento/s.", Mensajes.msgTitInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
						MessageBox.Show("No se encontraron documentos para eliminar.", Mensajes.msgTitInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;

				case OPCION_ASOCIAR_ENTIDADES_DOCUMENTOS:
					// AsociarEntidad runs on every loaded document; the reported count is the
					// number loaded, not the number that changed.
					List<Documento> docsAsociar = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.Todos, ModoConexion.Desatendida, null, null, null, decimal.Zero, false, 0, PuntoVenta.TipoEmision.PapelBlanco, false, false, false, false, null, false, Documento.RegimenDocumento.Normal, false, SaldoColumna.DB, string.Empty);
					if (docsAsociar != null && docsAsociar.Count > 0)
					{
						foreach (Documento d in docsAsociar)
							DocumentoNegocio.AsociarEntidad(d);
						MessageBox.Show("Se asociaron las entidades de " + docsAsociar.Count.ToString() + " documento/s.", Mensajes.msgTitInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
						MessageBox.Show("No se encontraron documentos.", Mensajes.msgTitInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;

				case OPCION_LISTAR_ENTIDADES_DOCUMENTOS:
					// Entities are deduplicated by their formatted "CUIT - razón social" text and
					// kept in first-seen order. Only documents of punto_venta_blanco are read.
					List<string> entidades = new List<string>();
					List<Documento> docsEntidades = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.Todos, ModoConexion.Desatendida, null, null, null, decimal.Zero, false, DatosGenerales.punto_venta_blanco.Id, PuntoVenta.TipoEmision.PapelBlanco, false, false, false, false, null, false, Documento.RegimenDocumento.Normal, false, SaldoColumna.DB, string.Empty);
					string listado = string.Empty;
					if (docsEntidades.Count > 0)
					{
						foreach (Documento d in docsEntidades)
						{
							string entidad = "CUIT: " + d.Entidad_cuit.ToString() + " - " + d.Entidad_rsocial;
							if (!entidades.Contains(entidad))
								entidades.Add(entidad);
						}
						foreach (string entidadItem in entidades)
							listado = listado + entidadItem + Environment.NewLine;
						frmInformeMensaje frmEntidades = new frmInformeMensaje(listado, "Entidades de los documentos", frmInformeMensaje.UNIDAD_ALTURA_GRANDE);
						frmEntidades.ShowDialog(this, DatosGenerales.EstaCentradoUnidadesPermanente);
					}
					else
						MessageBox.Show("No se encontraron documentos.");
					break;

				case OPCION_ELIMINAR_DOCUMENTOS_PUNTO_VENTA:
					// The movements question is asked before loading, and the answer is passed to
					// every deletion.
					bool eliminarMovimientos = false;
					if (MessageBox.Show("¿Desea eliminar también los movimientos asociados a los documentos?", Mensajes.msgTitPregunta, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						eliminarMovimientos = true;
					List<Documento> docsEliminar = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.Todos, ModoConexion.Desatendida, null, null, null, decimal.Zero, false, DatosGenerales.punto_venta_blanco.Id, PuntoVenta.TipoEmision.PapelBlanco, false, false, false, false, null, false, Documento.RegimenDocumento.Normal, false, SaldoColumna.DB, string.Empty);
					if (docsEliminar.Count > 0)
					{
						foreach (Documento d in docsEliminar)
							DocumentoNegocio.EliminarDocumento_versionNueva(d, "Soporte", eliminarMovimientos);
						MessageBox.Show("Se eliminaron " + docsEliminar.Count.ToString() + ".", Mensajes.msgTitInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
						MessageBox.Show("No se encontraron documentos para eliminar.");
					break;

				case OPCION_OBTENER_DOCUMENTOS_FALTANTES_AFIP:
					{
						// The suggested start date is the first day of the month before
						// Configuracion.FechaActual.
						frmInputDate frmFecha = new frmInputDate("Documentos faltantes", "Fecha desde:", Utils.ObtenerPrimerDiaMesAnterior(Configuracion.FechaActual));
						frmFecha.ShowDialog(this, DatosGenerales.EstaCentradoUnidadesPermanente);
						// frmFecha.fecha is used as returned by the dialog, without checking how
						// the dialog was closed.
						List<Documento> faltantes = DocumentoNegocio.ObtenerDocumentosElectronicosFaltantes(frmFecha.fecha);
						DialogResult respuesta = DialogResult.No;
						if (faltantes.Count > 0)
						{
							string listaFaltantes = string.Empty;
							foreach (Documento d in faltantes)
								listaFaltantes = listaFaltantes + d.Descripcion_completa_corta + Environment.NewLine;
							MessageBox.Show(this, String.Concat("Documentos faltantes:", Environment.NewLine, Environment.NewLine, listaFaltantes));
							respuesta = MessageBox.Show(this, "¿Desea obtener los documentos faltantes desde AFIP?", Mensajes.msgTitPregunta, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						}
						else
							MessageBox.Show(this, "No se encontraron documentos faltantes.");

						// respuesta starts as No, so when nothing is missing, or the user
						// declines, the case ends here.
						if (respuesta != DialogResult.Yes)
							break;

						MessageBox.Show("El proceso puede demorar varios minutos, no cierre el sistema hasta que finalice.");
						string textoBotonAfip = this.btnEjecutar.Text;
						this.btnEjecutar.Text = "Obteniendo documentos...";
						this.btnEjecutar.Enabled = false;
						// Hiding the ControlBox keeps the window from being closed during the
						// synchronous AFIP call; everything is restored afterwards.
						this.ControlBox = false;
						this.UseWaitCursor = true;
						Application.DoEvents();
						DocumentoNegocio.ObtenerDocumentosDesdeAFIP(faltantes, true, false);
						this.btnEjecutar.Text = textoBotonAfip;
						this.btnEjecutar.Enabled = true;
						this.ControlBox = true;
						this.UseWaitCursor = false;
						Application.DoEvents();
						MessageBox.Show("Proceso finalizado.");
						return;
					}

				case OPCION_CAMBIAR_FECHA_SISTEMA:
					frmInputDate frmFechaSistema = new frmInputDate("Fecha del sistema", "Fecha:", Configuracion.FechaActual);
					frmFechaSistema.ShowDialog(this, DatosGenerales.EstaCentradoUnidadesPermanente);
					// A date at or below DateTime.MinValue is taken as no date chosen, and nothing
					// changes.
					if (frmFechaSistema.fecha <= DateTime.MinValue)
						break;
					// The global date check is turned off before FechaActual is overridden with
					// the chosen date.
					Configuracion.CancelaVerificacionFechaGlobal = true;
					Configuracion.FechaActual = frmFechaSistema.fecha;
					return;

				case OPCION_QUITAR_CEROS_CODIGOS:
					{
						// Codes that parse as a positive int are rewritten without leading zeros.
						// For example, "000123" becomes "123". "ABC12", "0" and negative codes
						// stay untouched.
						this.btnEjecutar.Text = "Procesando...";
						this.btnEjecutar.Enabled = false;
						this.UseWaitCursor = true;
						Application.DoEvents();
						List<Articulo> articulos = ArticuloNegocio.CargarArticulos(ArticuloNegocio.Cargar.Todos, (ListaPrecio)null, false, (string)null, false, false, false, false, false, false, false);
						int procesados = 0;
						foreach (Articulo art in articulos)
						{
							procesados += 1;
							// The label refreshes when the counter passes 100 and the counter then
							// resets, so the display updates once every 101 articles.
							if (procesados > 100)
							{
								this.btnEjecutar.Text = "Procesando " + art.Codigo + " - " + art.Descripcion;
								Application.DoEvents();
								procesados = 0;
							}
							// An exception for one article is swallowed, so a single failing
							// article does not stop the rest.
							try
							{
								int codigo = 0;
								int.TryParse(art.Codigo, out codigo);
								if (codigo > 0)
								{
									art.Codigo = codigo.ToString();
									ArticuloNegocio.ActualizarBasicoArticulo(art);
								}
							}
							catch
							{
							}
						}
						// The caption is reset to the literal "Ejecutar" rather than to a saved
						// text.
						this.btnEjecutar.Text = "Ejecutar";
						this.btnEjecutar.Enabled = true;
						this.UseWaitCursor = false;
						Application.DoEvents();
						MessageBox.Show("Proceso finalizado.");
						return;
					}

				case OPCION_EXCLUIR_CARPETA_ANTIVIRUS:
					// The Windows XP check and the administrator check both run before any
					// PowerShell command is launched.
					if (Utils.EsWindowsXP())
					{
						MessageBox.Show("Esta opción no está disponible en Windows XP.", Mensajes.msgTitAtencion, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					if (!Utils.PermisosAdministrativos())
					{
						MessageBox.Show("Debe ejecutar el sistema con permisos de administrador.", Mensajes.msgTitAtencion, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					string carpeta = Configuracion.CarpetaSistema;
					// A trailing backslash is trimmed from the folder path.
					if (carpeta.EndsWith("\\"))
						carpeta = carpeta.Substring(0, Configuracion.CarpetaSistema.Length - 1);
					// Doubling single quotes is how a single-quoted PowerShell string escapes
					// them. For example, C:\Dir's becomes 'C:\Dir''s' for the Defender cmdlet
					// Add-MpPreference.
					Utils.EjecutarPowerShell("Add-MpPreference -ExclusionPath '" + carpeta.Replace("'", "''") + "'");
					MessageBox.Show(this, String.Concat("Se agregó la carpeta del sistema a las exclusiones del antivirus.", Environment.NewLine, Environment.NewLine, "Verifique la configuración del antivirus."), Mensajes.msgTitInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;

				case OPCION_EJECUTAR_CONSULTA:
					// consulta keeps the text of a failed query so the input reopens pre-filled
					// for correction, and it is cleared after a success.
					string consulta = string.Empty;
					while (true)
					{
						frmInputText frmConsulta = new frmInputText("Ejecutar consulta", "Consulta:", consulta, false, false, true, false);
						frmConsulta.ShowDialog(this, DatosGenerales.EstaCentradoUnidadesPermanente);
						// Cancelling the input, or confirming empty text, leaves the loop and
						// shows the no-query message.
						if (!frmConsulta.dato_confirmado)
							break;
						if (string.IsNullOrEmpty(frmConsulta.dato))
							break;
						try
						{
							TablasGeneralesNegocio.QueryActualizacion(frmConsulta.dato);
							consulta = string.Empty;
							MessageBox.Show(this, "La consulta se ejecutó correctamente.", Mensajes.msgTitInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						catch (Exception ex)
						{
							consulta = frmConsulta.dato;
							MessageBox.Show(this, String.Concat("Error al ejecutar la consulta:", Environment.NewLine, Environment.NewLine, ex.Message), Mensajes.msgTitAtencion, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						// Any answer other than Yes ends the case.
						if (MessageBox.Show(this, "¿Desea ejecutar otra consulta?", "Ejecutar consulta", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
							return;
					}
					MessageBox.Show("No se ejecutó ninguna consulta.", "Ejecutar consulta", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;

				case OPCION_SISTEMA_CERO:
					if (MessageBox.Show("Se dejará el sistema en cero y se borrará la configuración actual. ¿Desea continuar?", "Sistema en cero", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						// The form is disabled during the reset. Active background threads are
						// stopped before the company parameters are reset and the configuration is
						// erased.
						this.Enabled = false;
						Cursor.Current = Cursors.WaitCursor;
						Application.DoEvents();
						if (ThreadsConcurrentesNegocio.threadsActivos)
							ThreadsConcurrentesNegocio.DetenerThreads(true, false, "Sistema en cero");
						ParametrosEmpresaNegocio.SetearSistemaCero();
						Configuracion.BorrarConfiguracionActual(string.Empty);
						try
						{
							// Errors while deleting config.xml are ignored, so the process still
							// reaches the exit.
							Utils.BorrarArchivo(Path.Combine(Configuracion.CarpetaSistema, "config.xml"), true, 3, 500);
						}
						catch
						{
						}
						this.Enabled = true;
						Cursor.Current = Cursors.Default;
						Application.DoEvents();
						MessageBox.Show("El sistema quedó en cero y se cerrará.", "Sistema en cero", MessageBoxButtons.OK, MessageBoxIcon.Information);
						// The process exits right after the message, so the caller never resumes.
						Environment.Exit(Environment.ExitCode);
						return;
					}
					MessageBox.Show(Mensajes.msgmsgOperacionCancelada, "Sistema en cero", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;

				default:
					// Reached for any action number without a case, such as an unmapped option
					// key.
					MessageBox.Show("La opción seleccionada no está disponible.", Mensajes.msgTitAviso, MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;
			}
		}
	}
}
