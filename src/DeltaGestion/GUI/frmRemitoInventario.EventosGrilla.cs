using System;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
	public partial class frmRemitoInventario : FormEx
	{
        #region // Metodos que manejan los eventos del DataGridView
        
		void dgDocumento_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			#region // Defino funciones que se encargan de controlar el acceso a las columnas del DataGridView
			// Detach first: the grid reuses one editing control across cells, so without this a
			// cell in a non-numeric column would keep the numeric filter and text copying from an
			// earlier numeric cell.
			e.Control.KeyPress -= new KeyPressEventHandler(ColumnaNumerica_KeyPress);
			e.Control.TextChanged -= new EventHandler(dgvTextBox_TextChanged);
			// Only columns whose format is the company numeric format or the percentage format get
			// the digit filter and the live copy of the text.
			if (dgvDocumento.CurrentCell.OwningColumn.DefaultCellStyle.Format == Configuracion.FormatoNumericoEmpresa || dgvDocumento.CurrentCell.OwningColumn.DefaultCellStyle.Format == Configuracion.FormatoPorcentual)
			{
				if (e.Control != null)
				{
					if (e.Control as TextBox != null)
					{
						// Removing before adding keeps exactly one subscription even if the same
						// control is shown again for a numeric column.
						e.Control.KeyPress -= new KeyPressEventHandler(ColumnaNumerica_KeyPress);
						e.Control.TextChanged -= new EventHandler(dgvTextBox_TextChanged);
						e.Control.KeyPress += new KeyPressEventHandler(ColumnaNumerica_KeyPress);
						e.Control.TextChanged += new EventHandler(dgvTextBox_TextChanged);
					}
				}
			}
			// Same detach-then-attach pattern for combo cells, so the handlers fire once per
			// selection.
			if (dgvDocumento.CurrentCell as DataGridViewComboBoxCell != null)
			{
				((ComboBox)e.Control).SelectedIndexChanged -= new EventHandler(dgvComboBox_SelectedIndexChanged);
				((ComboBox)e.Control).PreviewKeyDown -= new PreviewKeyDownEventHandler(dgvComboBox_PreviewKeyDown);
                if (e.Control != null)
                {
                    ((ComboBox)e.Control).SelectedIndexChanged += new EventHandler(dgvComboBox_SelectedIndexChanged);
                    ((ComboBox)e.Control).PreviewKeyDown += new PreviewKeyDownEventHandler(dgvComboBox_PreviewKeyDown);
                }
			}
			#endregion
		}
		
		/// <summary>
		/// Copies each keystroke's text into the cell while it is still being edited, so the cell
		/// value changes before the edit is committed.
		/// </summary>
		void dgvTextBox_TextChanged(object sender, EventArgs e)
		{
			if (sender as TextBox != null)
				dgvDocumento.CurrentCell.Value = ((DataGridViewTextBoxEditingControl)sender).Text;
		}
		
		void dgvComboBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyValue == (int)Keys.Enter)
				Utilidades.MostrarMensajeError("");
		}
		
		void dgvComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox cbo = sender as ComboBox;
			if (cbo != null)
			{// Evento que se encarga de controlar que pasa cuando se selecciona un elemento desde el ComboBox
				if (cbo.SelectedItem != null)
				{
					string columna = dgvDocumento.CurrentCell.OwningColumn.Name;
				}
			}
		}
		
		void ColumnaNumerica_KeyPress(object sender, KeyPressEventArgs e)
		{// Permite la entrada de caracteres numericos y previene de la entrada de caracteres no numericos
			// Digits, control keys such as backspace, comma and period pass through; any other
			// character is swallowed.
			if (!char.IsDigit(e.KeyChar))
			{// El caracter no es numerico
				if (!char.IsControl(e.KeyChar))
				{// El caracater no es un caracter de control
					if (e.KeyChar != ','
					    && e.KeyChar != '.')
					{// El caracter no es ni coma ni punto
						e.Handled = true;// Prevengo de anexar el caracter.
						return;
					}
				}
			}
			// Enter (13) passes the filter as a control key and is replaced here with character
			// 16.
			if (e.KeyChar == 13)
				e.KeyChar = (char)16;// Hago esto para que no haga un ¨ding¨ cuando presiono la coma
		}

		void dgDocumento_CellEnter(object sender, DataGridViewCellEventArgs e)
		{// Evento que se produce cuando el cursor se mueve a una nueva celda.
			if (editando)
			{
				try
				{
					// The Mostrar column is never left as the current cell while editing; focus
					// jumps to Buscar on the same row.
					if (dgvDocumento.Columns[e.ColumnIndex].Name == "Mostrar")
					{// Muevo el foco a la columna Buscar de la misma fila
						dgvDocumento.CurrentCell = dgvDocumento.Rows[e.RowIndex].Cells["Buscar"];
					}
				}
				catch{}
				if (!dgvDocumento.ReadOnly)
				{
					dgvDocumento.BeginEdit(false);
				}
			}
		}

		void dgDocumento_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{// Evento que se produce al hacer doble click al interior de una celda.
			// A negative row index is the header row; there is no cell to act on.
			if (e.RowIndex < 0)
			{
				return;
			}
			if (dgvDocumento.Rows[e.RowIndex].Cells[e.ColumnIndex].IsInEditMode)// Si ya se esta editando en celda (Ejemplo: El combobox IVA)
			{
				return;
			}
			// While viewing, a double click on Ocultar is the only cell action here, and it
			// switches to editing.
			if (editando == false)
			{
				if (dgvDocumento.Columns[e.ColumnIndex].Name == "Ocultar")
				{
					comenzarEdicion();
					return;
				}
			}
			if (editando)
			{// Si estoy mostrando los articulos permito cambiar los valores de las celdas
				if (dgvDocumento.Columns[e.ColumnIndex].Name == "Buscar")
				{// Hago Busqueda De Articulo.
					BuscarArticulo(e.RowIndex);
					return;
				}
			}
			if (editando)
			{// Si estoy editando un documento este no puede ser nuevo por lo tanto
				// siempre a esta instancia llega con la bandera de NUevo Documento
				if (NuevoDocumento.Id > 0)
				{
					cancelarEdicion();
					dgvDocumento.Rows[e.RowIndex].ReadOnly = false;
				}
			}
		}

		void dgDocumento_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{// Realizo este proceso para controlar los ajustes del CheckBox
			calcularTotales();
		}
		
		void dgDocumento_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
		{
			if (editando)
			{
				// Removing the last row leaves nothing to edit, so the form drops out of edit
				// mode.
				if (dgvDocumento.Rows.Count == 0)
				{// Controlo porque los escenarios pueden ser varios ei: si el documento esta en consulta.
					editando = false;
				}
			}
		}

		void dgDocumento_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Only a double click on empty grid area, not on a cell or header, starts editing.
			if (dgvDocumento.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
			{// Controlo que no exita un error cuando intento cambiar las columnas de posicion
				editarItems();
			}
		}

		void editarItems()
		{// Metodo que se encarga de pasar el datagridview a modo edicion
			// An empty grid gets one row and focus on its first cell before editing starts, so
			// CurrentCell is never set on a missing row.
			if (dgvDocumento.Rows.Count == 0)
			{// Si el documento no tiene filas agrego una y me posiciono en ella
				dgvDocumento.Rows.Add();
				dgvDocumento.CurrentCell = dgvDocumento.Rows[0].Cells[0];

				comenzarEdicion();
				return;
			}
			if (editando == false)
			{
				// A new row is added only when the current one passes validation; otherwise focus
				// goes to the existing last row.
				if (validarFilaActual())
				{// Si la fila actual esta bien agrego una nueva
					dgvDocumento.Rows.Add();
				}
				
				// Me posiciono en la ultima fila
				dgvDocumento.CurrentCell = dgvDocumento.Rows[dgvDocumento.Rows.Count - 1].Cells[0];

				comenzarEdicion();
			}
		}

		void dgDocumento_MouseClick(object sender, MouseEventArgs e)
		{
			// A click on the empty margin while viewing clears the selection; while editing it
			// shows a message instead.
			if (dgvDocumento.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
			{// Capturo el clic sobre el margen del cuadro, para pasarlo todo a solo mirar
				if (editando)
				{// No permito que se categoricen los registros por que habilita las columnas y debo deshabilitarlas
					Utilidades.MostrarMensajeError(ConstantUI.NecesariaEdicion);
				}
				else
					deseleccionarItems();
			}
		}
		
		#endregion

		#region // Metodos del formulario
		
		void cmbPais_KeyPress(object sender, KeyPressEventArgs e)
		{// Hago que la única tecla que funciona al presionar sobre el combo es la tecla enter,
			// lo que hace que se desplieguen las opciones.
			if (e.KeyChar == (char)Keys.Enter)
			{
				// Enter is left unhandled, so the combo still receives it, and it also starts
				// editing the grid.
				e.Handled = false;
				editarItems();
			}
		}

		void KeyDown_Cancelar_Teclas(object sender, KeyEventArgs e)
		{// Controlador de eventos que puede interrupir la lectura del scaneo de etiqueta por
			// desvio del foco a otro componente: (codigo de barras en columna Combo: CodigoProveedor)
			if (e.KeyValue != (int)Keys.Return)
			{
				e.Handled = false;
				e.SuppressKeyPress = false;
			}
		}
		
		void btnGrabarDocumento_Click(object sender, EventArgs e)
		{// Este evento solo me puede grabar borradores
			// True makes this button save the document as a draft.
			GuardarDocumento(true);
		}

		#endregion
	}
}
