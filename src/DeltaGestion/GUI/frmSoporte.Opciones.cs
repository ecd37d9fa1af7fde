using System.Collections.Generic;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Keys of the labels that frmSoporte loads into its options combo.
    /// </summary>
    public enum OpcionesSoporte
    {
        RESPALDO_LOCAL,
        RESPALDO_REMOTO,
        RESTAURAR_LOCAL,
        RESTAURAR_ONLINE,
        RESTAURAR_HTTP,
        RESTAURAR_HTTP_PRUEBA,
        RESTAURAR_RESPALDO_ACTUAL,
        RESTAURAR_RESPALDO_ACTUAL_PRUEBA,
        ENVIAR_RESPALDO,
        ENVIAR_RESPALDO_PRUEBA,
        ENVIAR_RESPALDO_REST,
        ENVIAR_RESPALDO_PRUEBA_REST,
        GENERAR_EXCEL_SALIDAS,
        GENERAR_EXCEL_CC,
        GENERAR_EXCEL_CLIENTES,
        GENERAR_EXCEL_PROVEEDORES,
        GENERAR_EXCEL_ARTICULOS,
        GENERAR_EXCEL_COMPRAS,
        EDITOR_TABLA,
        GENERAR_CONSOLIDADO,
        EJECUTAR_INVARIANTES,
        RESPALDO_REMOTO_AUTO,
        RESPALDO_REMOTO_AUTO_ON
    }

    public partial class frmSoporte : FormEx
    {
        // Action numbers of the cases of ejecutarOpcion; they fill, in the order of the switch,
        // the numbers the OPCION_ constants leave free.
        private const int CMB_ELIMINAR_TODAS_ENTIDADES = 0;
        private const int CMB_ELIMINAR_TODOS_ARTICULOS = 1;
        private const int CMB_ELIMINAR_RUBROS_ARTICULOS = 2;
        private const int CMB_ELIMINAR_MARCAS_ARTICULOS = 3;
        private const int CMB_GENERAR_RUBROS = 4;
        private const int CMB_GENERAR_MOV_STOCK = 5;
        private const int CMB_REORGANIZAR_IMAGENES_PDF = 6;
        private const int CMB_AUTOMATIZAR_RESPALDO_REMOTO_AUTO = 7;
        private const int CMB_REGENERAR_XML_AFIP = 8;
        private const int CMB_AGREGAR_ENT_A_DNI_CONSUMIDOR_FINAL = 10;
        private const int CMB_REVERIFICAR_CAE_PARA_FAC_NEG_SN_VALOR = 11;
        private const int CMB_CORREGIR_STOCKS_MOV_EN_FALTA = 14;
        private const int CMB_CORREGIR_STOCKS_SALDO = 15;
        private const int CMB_REACOMODAR_CUENTAS = 16;
        private const int CMB_AGREGAR_ARTICULOS_FALTANTES = 17;
        private const int CMB_FIX_CAE_FCP_FEVAL_X2 = 20;

        private const string CMB_NOMBRE_REGENERAR_XML_AFIP = "Se borrarán los PDF de los comprobantes electrónicos y se volverán a transferir";
        private const string CMB_NOMBRE_FIX_CAE_FCP_FEVAL_X2 = "comprobantes anteriores al 01/03/2021 con código de barras CAE corregido";

        // Action run for each option key of the combo; a key with no action here gets the
        // "not available" message of ejecutarOpcion.
        private static readonly Dictionary<OpcionesSoporte, int> accionesOpcion = new Dictionary<OpcionesSoporte, int>
        {
            { OpcionesSoporte.RESPALDO_REMOTO_AUTO, CMB_AUTOMATIZAR_RESPALDO_REMOTO_AUTO },
            { OpcionesSoporte.RESPALDO_REMOTO_AUTO_ON, CMB_AUTOMATIZAR_RESPALDO_REMOTO_AUTO }
        };

        private int AccionSeleccionada()
        {
            int accion;
            return this.cmbOpciones.SelectedValue is OpcionesSoporte && accionesOpcion.TryGetValue((OpcionesSoporte)this.cmbOpciones.SelectedValue, out accion) ? accion : -1;
        }

        // Arguments the document loads of ejecutarOpcion pass as ID and id_usuario_sistema of
        // DocumentoNegocio.CargarDocumentos: no specific record, every user.
        private static class ModoConexion { public const int Desatendida = 0; }
        private static class SaldoColumna { public const short DB = 0; }

        // The worker methods read the callbacks under these names; they are the form's events.
        private DelegadoNuevoEstado NewStateCallback { get { return NuevoEstado; } set { NuevoEstado = value; } }
        private DelegadoTareaFinalizada TaskFinishedCallback { get { return TareaFinalizada; } set { TareaFinalizada = value; } }

        /// <summary>
        /// Shows the processed article on the execute button, as the other long options do.
        /// </summary>
        private sealed class ArticleLabelUpdater
        {
            public frmSoporte OwnerForm;
            public Articulo articulo;

            internal void UpdateArticleButtonText()
            {
                OwnerForm.btnEjecutar.Text = "Procesando " + articulo.Codigo + " - " + articulo.Descripcion;
            }
        }

        /// <summary>
        /// State of RecalcularCuentasCorrientes, shared with the report shown on the UI thread.
        /// </summary>
        private sealed class AccountUpdateContext
        {
            public frmSoporte ParentForm;
            public List<Entidad> entidades_con_movimientos;
            public int entidades_actualizadas;
            public string cuentas_actualizadas;

            internal void ShowMaintenanceReport()
            {
                frmInformeMensaje frm = new frmInformeMensaje(cuentas_actualizadas, "Resultado de la Operación", 1);
                frm.ShowDialog(ParentForm, false);
            }
        }
    }
}
