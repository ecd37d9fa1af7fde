/*
 * Starts the order import after a delay and resets the form's file path and preview grid.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ExcelDataReader;
using Support;

namespace DeltaGestion.GUI
{
    public partial class frmImportarPedidos : FormEx
    {
        public delegate void DelegadoNuevoEstado(string estado);
        public delegate void DelegadoTareaFinalizada(Object sender);
        private enum IdentificadorPedido
        {
            NoIdentificable, PorIDPedido, PorCodCliente, PorCUITCliente, PorIDCliente,
            // Names the import code uses for the same values.
            ninguno = NoIdentificable, numero_pedido = PorIDPedido, codigo_cliente = PorCodCliente, cuit_cliente = PorCUITCliente,
            /// <summary>
            /// Several names share each value, so ToString on a value may return any of them.
            /// </summary>
            nombre_cliente = PorIDCliente, NUEVO = PorIDPedido, ID = PorCodCliente, CUIT = PorCUITCliente
        }

        private void StartImport()
        {
            // Delays the import by an interval read from the constants table.
            Thread.Sleep(IntConstants.Get(161620));
            Importar();

            // With this setting on, the thread aborts itself once the import returns.
            if (Configuracion.AbortarThreadsFinalizados)
                Thread.CurrentThread.Abort();
        }

        private void ResetView()
        {
            cmbRutaArchivo.Text = string.Empty;
            dgvPrevisualizacion.DataSource = ObjectHolder.Empty2;
        }
    }
}
