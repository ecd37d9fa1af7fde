/*
 * Menu handlers for the main window, each opening a screen: documents, master tables, imports,
 * reports, user sessions, support and barcode printing. Most handlers pass a form to Utils.MDIForm
 * with the owner and the shared frmMain.espacioVertical value. Reusable screens come from
 * GetInstance and the rest are built new on each click. Static helpers take the parent as a
 * parameter, so other windows can open the same screens without a frmMain instance. Two handlers
 * start STA worker threads: one for the report viewer and one for barcode printing.
 */
using DeltaGestion.Misc;
using DeltaGestion.Misc.BarcodeLib;
using BarcodeLib;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using static DeltaGestion.Objetos.Documento;
using static DeltaGestion.Objetos.Reportes;
using Support;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
	public partial class frmMain : FormEx
	{
		/// <summary>
		/// Builds a fresh credit-note form on every call, with no preloaded document, so each click
		/// starts an independent, empty document.
		/// </summary>
		private void nuevaNotaCredito()
		{
			Utils.MDIForm(this, new frmNuevoDocumento(TipoDocum.NotaCredito, null, false, null, false, false), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void nuevaNotaDebito()
		{
			Utils.MDIForm(this, new frmNuevoDocumento(TipoDocum.NotaDebito, null, false, null, false, false), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		/// <summary>
		/// Static and parent-driven, so any form can open a quote window.
		/// </summary>
		public static void nuevoPresupuesto(Form parent)
		{
			Utils.MDIForm(parent, new frmNuevoDocumento(TipoDocum.Presupuesto, null, false, null, false, false), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		public static void nuevoIngresoMercaderia(Form parent)
		{
			Utils.MDIForm(parent, new frmIngresoMercaderia(true), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		public static void nuevoRemitoInventario(Form parent)
		{
			Utils.MDIForm(parent, new frmRemitoInventario(true), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void entidadesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmMain.abrirEntidades(this);
		}

		/// <summary>
		/// Takes the parent as object rather than Form, so callers need not cast; the value goes
		/// straight to Utils.MDIForm.
		/// </summary>
		public static void abrirEntidades(object parent)
		{
			Utils.MDIForm(parent, new frmABMEntidades(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void artículosToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The master-table screens below come from GetInstance rather than a constructor.
		/// </summary>
		private void iVAToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Utils.MDIForm(this, frmTablaIVA.GetInstance(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void condicionesDeVentaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Utils.MDIForm(this, frmTablaCondicionesVenta.GetInstance(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void localidadesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Utils.MDIForm(this, frmTablaLocalidades.GetInstance(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void unidadesDeMedidaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Utils.MDIForm(this, frmTablaUnidadesMedidas.GetInstance(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void entidadesToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			// The loading form is shown on the UI thread before the worker starts, so it appears
			// while the report viewer is prepared.
			this.frmCargando = new frmCargando();
			this.frmCargando.Show();
			Thread thread = new Thread(new ThreadStart(this.ShowReportViewer));
			// The thread is set to a single-threaded apartment before Start, because Windows Forms
			// windows and dialogs need an STA thread; it cannot be changed once the thread is
			// running.
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		private void puntosDeVentaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Utils.MDIForm(this, frmPuntosVenta.GetInstance(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void nuevoRemitoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.NuevoRemito();
		}

		private void transportesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Transportes();
		}

		private void NuevoRemito()
		{
			Utils.MDIForm(this, new frmNuevoRemito(null, true, null, true), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void Transportes()
		{
			// Passes 0 where most handlers pass espacioVertical, and the same holds for the
			// company accounts screen below.
			Utils.MDIForm(this, new frmABMTransportes(), 0, 0, true);
		}

		private void cuentasDeLaEmpresaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Utils.MDIForm(this, new frmABMCuentas(), 0, 0, true);
		}

		private void altaBajaModificaciónToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmMain.abrirArticulos(this);
		}

		public static void abrirArticulos(object parent)
		{
			Utils.MDIForm(parent, new frmABMArticulos(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void libroDeIVAToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Guard: if the workspace cannot discriminate VAT, the user gets a message and the VAT
			// book never opens.
			if (!DocumentoNegocio.puedoDiscriminarIVA(false, ResourceStrings.GetString(97884)))
			{
				DialogResult dialogResult = MessageBox.Show("El espacio de trabajo no puede \r\ntratar IVA Discriminado.\r\n\r\nMuchas gracias desde ya.", "No puede...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			Utils.MDIForm(this, new frmLibroIVA(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void listarRecibos()
		{
			Utils.MDIForm(this, frmListarRecibos.GetInstance(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void listasDePrecioToolStripMenuItem_Click_1(object sender, EventArgs e)
		{
			Utils.MDIForm(this, frmListasPrecio.GetInstance(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void recargosYPromocionesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Utils.MDIForm(this, frmPromosRecargos.GetInstance(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void rubrosToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Utils.MDIForm(this, frmRubrosArticulos.GetInstance(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void actualizarPreciosToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Utils.MDIForm(this, frmActualizarPrecios.GetInstance(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void actualizarImpuestosInternosToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Utils.MDIForm(this, frmActualizarImpuestosInternos.GetInstance(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void importarPedidosToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmMain.ImportarPedidos(this);
		}

		public static void ImportarPedidos(object parent)
		{
			Utils.MDIForm(parent, frmImportarPedidos.GetInstance(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void facturarLoteDePedidosToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmMain.FacturarLotePedidos(this);
		}

		public static void FacturarLotePedidos(object parent)
		{
			Utils.MDIForm(parent, frmFacturarLotePedidos.GetInstance(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void buscarPedidoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmBuscarPedido frmBuscar = new frmBuscarPedido();
			// The handler is attached before ShowDialog, so a choice made inside the modal search
			// opens that order in a new frmNuevoPedido under this window. The lambda captures
			// this.
			frmBuscar.pedidoSeleccionado += pedido => Utils.MDIForm(this, new frmNuevoPedido(pedido, true), 0, espacioVertical, true);
			frmBuscar.ShowDialog(this);
		}

		private void aFIPSIAPVentasToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Utils.MDIForm(this, frmSIAPVentas.GetInstance(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void cerrarSesiónToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Only an explicit Yes closes the session. Closing the box or answering No leaves
			// everything as it was.
			if (MessageBox.Show("¿Seguro que desea cerrar la sesión actual?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				this.cerrarSesion(true);
			}
		}

		/// <summary>
		/// Order matters. The session flag is cleared and subscribers are told (false) before child
		/// windows close and the menu is hidden. Only then, when consultarNuevoUsuario is true,
		/// does a new login prompt run against the already cleared state.
		/// </summary>
		private void cerrarSesion(bool consultarNuevoUsuario = true)
		{
			string nombreUsuario = string.Empty;
			// Reads the user name before the session flag is cleared, guarding against a null user
			// or an empty name.
			if (Configuracion.UsuarioActivo != null && !string.IsNullOrEmpty(Configuracion.UsuarioActivo.Nombre))
			{
				nombreUsuario = Configuracion.UsuarioActivo.Nombre;
			}
			Configuracion.SesionIniciada = false;
			if (this.handlerEstadoSesion != null)
			{
				this.handlerEstadoSesion(false);
			}
			this.cerrarChilds();
			this.ocultarOpcionesPrincipalesMenu(true);
			this.actualizarTextosEmpresa();
			if (!string.IsNullOrEmpty(nombreUsuario))
			{
				// Names longer than 30 characters keep their plain form. Shorter ones become a
				// greeting, for example "Ana" becomes "Hola, Ana!".
				if (nombreUsuario.Length <= 30)
				{
					nombreUsuario = string.Format("Hola, {0}!", nombreUsuario);
				}
			}
			if (consultarNuevoUsuario)
			{
				this.validarUsuario();
			}
		}

		private void administrarUsuariosToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Utils.MDIForm(this, frmAdministrarUsuarios.GetInstance(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void marcasToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Utils.MDIForm(this, frmMarcasArticulos.GetInstance(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void artículosToolStripMenuItem_Click_1(object sender, EventArgs e)
		{
			Utils.MDIForm(this, frmImportarArticulos.GetInstance(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void rubrosToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			Utils.MDIForm(this, frmImportarRubros.GetInstance(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void marcasToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			Utils.MDIForm(this, frmImportarMarcas.GetInstance(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void importarToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			Utils.MDIForm(this, frmImportarEntidades.GetInstance(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void importarRepresentantesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Utils.MDIForm(this, frmImportarRepresentantes.GetInstance(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void representantesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Utils.MDIForm(this, frmABMRepresentantes.GetInstance(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}

		private void soporteIngresarToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmInputText frmInputText = new frmInputText("Soporte técnico...", "Ingrese la clave de acceso", null, false, false, true, false);
			DialogResult dialogResult = frmInputText.ShowDialog(this, true);
			// Continues only when the dialog was confirmed and text was entered. Cancelling or
			// leaving it empty shows nothing at all.
			if (frmInputText.dato_confirmado && !string.IsNullOrEmpty(frmInputText.dato))
			{
				// The typed key is hashed and compared as an exact string with a fixed SHA-256 hex
				// digest. It therefore matches only if HashSha256 returns that same uppercase hex
				// form. A match opens the support screen and returns early.
				if (Utils.HashSha256(frmInputText.dato) == "A775561FAD83F6088A498638CA532597E60A8A15D72A989226C62D74C1277195")
				{
					Utils.MDIForm(this, frmSoporte.GetInstance(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
					return;
				}
				MessageBox.Show("Clave incorrecta. \r\nComuníquese con soporte y consulte la clave para el día de hoy.", "Soporte técnico", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void barcode128ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The context object carries the owner, the printer chooser and the encoded image to
			// the worker thread, because ThreadStart takes no arguments.
			frmMain.BarcodePrintContext context = new frmMain.BarcodePrintContext();
			context.Owner = this;
			string textoBarcode = Utils.ShowInputDialog("Ingrese el texto que se incluirá en BARCODE:", true, "", 0, 0);
			// An empty or cancelled input stops here with an error, before any printer is asked
			// for.
			if (string.IsNullOrEmpty(textoBarcode))
			{
				MessageBox.Show("Barcode incorrecto... debe especificar un dato!", "Error...");
			}
			else
			{
				context.frmImpresora = new frmSeleccionarImpresora();
				DialogResult dialogResult = context.frmImpresora.ShowDialog(this, true);
				// If the chooser returns no printer name, no barcode is encoded or printed.
				if (string.IsNullOrEmpty(context.frmImpresora.impresora_seleccionada))
				{
					MessageBox.Show("Error... no hay impresoras seleccionadas", "Atención!");
				}
				else
				{
					try
					{
						Barcode barcode = new Barcode();
						int ancho = 400;
						int alto = 300;
						barcode.Alignment = AlignmentPositions.CENTER;
						TYPE type = TYPE.CODE128;
						// Encodes the text as Code 128, black on white, 400×300 pixels, centred.
						// The result is stored on the context before the thread starts, so
						// PrintBarcode finds it set.
						context.barcode = barcode.Encode(type, textoBarcode, Color.Black, Color.White, ancho, alto);
						Thread thread = new Thread(new ThreadStart(context.PrintBarcode));
						thread.SetApartmentState(ApartmentState.STA);
						// The success message appears as soon as the thread starts, while
						// PrintBarcode keeps running on its own thread.
						thread.Start();
						MessageBox.Show("Barcode impreso correctamente!", "Atención!");
					}
					catch (Exception ex)
					{
						// Catches failures from encoding or starting the thread. Errors raised
						// inside PrintBarcode happen on the other thread and do not reach this
						// block.
						MessageBox.Show(string.Format("No se pudo imprimir. {0}{1}{2}", Environment.NewLine, Environment.NewLine, ex.Message), "Error!");
					}
				}
			}
		}

		private frmVisualizadorReportes ObtenerReporteBarcode(Image barcode)
		{
			Dictionary<string, string> parametros = new Dictionary<string, string>();
			// The report parameters are strings, so the image is saved as PNG bytes and passed as
			// Base64 text under the key "imgBarcode".
			parametros.Add("imgBarcode", Convert.ToBase64String(Utils.ImageToByteArray(barcode, System.Drawing.Imaging.ImageFormat.Png)));
			frmVisualizadorReportes frmVisualizadorReportes = new frmVisualizadorReportes(ResourceStrings.GetString(390077), (IEnumerable)null, parametros, null)
			{
				NombreReporte = "Código Barcode"
			};
			// The viewer is loaded with the Barcode report type before it is returned, so the
			// caller gets a form ready to show or print.
			frmVisualizadorReportes.CargarReporte(TipoReporte.Barcode, 0);
			return frmVisualizadorReportes;
		}

		private void respaldoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Utils.MDIForm(this, frmRealizarRespaldo.GetInstance(), 0, DeltaGestion.GUI.frmMain.espacioVertical, true);
		}
	}
}
