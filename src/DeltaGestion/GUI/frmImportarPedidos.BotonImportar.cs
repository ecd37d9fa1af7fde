/*
 * Validates the Excel file and the client choice, optionally confirms how the unit price column
 * will be read, then runs the import on a background thread behind a modal progress dialog.
 * Progress and completion reach that dialog through the NuevoEstado and TareaFinalizada events,
 * which are subscribed before the worker thread starts.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;
using DeltaGestion.Objetos;
using System.Threading;

namespace DeltaGestion.GUI
{
    public partial class frmImportarPedidos : FormEx
    {
        #region Metodos de botones
        private void btnImportar_Click(object sender, EventArgs e)
        {
            // The in-use check runs before the existence check; each failed check shows a message
            // and stops without importing.
            if (ArchivoEnUso(ruta_excel))
            {
                DialogResult msj = MessageBox.Show("El archivo " + ruta_excel + " no se puede leer.\nVerifique que no esté en uso por otro proceso e intente nuevamente.", "El archivo esta en uso del sistema", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else if (!File.Exists(ruta_excel))
            {
                DialogResult msj = MessageBox.Show("El archivo " + ruta_excel + " no existe no se puede leer. Intente nuevamente.", "El archivo no existe", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else if (rdbUnicoCliente.Checked) // en el caso de pedidos de un unico cliente se verifica que ese cliente es correcto sino se informa 
            {
                // A missing client and an Id below 1 are both rejected, so a client with Id 0
                // counts as invalid.
                if (clientePedido == null || clientePedido.Id < 1)
                {
                    DialogResult msj = MessageBox.Show("El cliente asignado al pedido es incorrecto verifique e intente nuevamente", "Cliente incorrecto", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // The confirmation appears only when a price column is selected (index below
            // NoAplicaIndex) and the IVA-included box is checked.
            if (cmbColPrecioUnitario.SelectedIndex < NoAplicaIndex && chkIVAIncluido.Checked)
            {
                String[] mensaje = new String[9];
                mensaje[0] = "Actualmente tienen marcado el check Precio Unitario IVA Inluido por tanto el precio de la columna precio unitario será tomado con IVA incluido.";
                mensaje[1] = " De ser así el valor de la columna precio unitario será dividido entre 1.21 y el resultado se tomará como el precio sin iva del producto.";
                mensaje[2] = "";
                mensaje[3] = " El resultado apropiado sólo se obtendrá si en la columna Total se ven reflejados multiplicaciones de la columna Precio Unitario(Sin iva) y Cantidad.";
                mensaje[4] = "";
                mensaje[5] = "En caso de que sea un presupuesto debe desmarcar el CheckBox Precio Unitario IVA Inluido";
                mensaje[6] = "";
                mensaje[7] = "¿Desea continuar con este proceso?:";

                if (MessageBox.Show(ClaseMensajes.mensajeFaltaEspacio(mensaje), "El campo PrecioUnitario en el excel se tomará sin iva", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                {
                    // Answering No cancels before any dialog or thread is created.
                    return;
                }
            }

            this.nuevoEstadoDelegado = null;
            this.finishedCallback = null;
            frmTrabajando frmT = new frmTrabajando("Calculando antes de importar...", 1, true);
            // Handlers are attached before the thread starts, so the first status updates from
            // StartImport reach the dialog.
            NuevoEstado += new DelegadoNuevoEstado(frmT.actualizarEstado);
            TareaFinalizada += new DelegadoTareaFinalizada(frmT.tareaFinalizada);
            new Thread(new ThreadStart(StartImport)).Start();

            // ShowDialog blocks the UI thread until the dialog closes, while StartImport keeps
            // running on its own thread.
            DialogResult d = frmT.ShowDialog(null, true);
        }
        #endregion
    }
}
