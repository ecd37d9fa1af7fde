using System;

namespace DeltaGestion.GUI
{
    public partial class frmImputarDocumentos
    {
        // Texts of the imputation messages.
        private static class Textos
        {
            public const string Titulo = "Imputar documentos";
            public const string Atencion = "Atención";
            public const string Aviso = "Aviso";
            public const string DocNoEncontradosConPendeDescImput = "No se encontraron documentos con saldo pendiente de imputar.";
            public const string DeboSeleccionarUnDebitoAImputar = "Debe seleccionar un débito a imputar.";
            public const string DeboSeleccionarUnCreditoAImputar = "Debe seleccionar un crédito a imputar.";
            public const string ImpCero = "El importe a imputar debe ser mayor a cero.";
            public const string ImpMayorCred = "El importe a imputar supera el pendiente del crédito.";
            public const string ImpMayorDeb = "El importe a imputar supera el pendiente del débito.";
            public const string ConfirmaImputarEl = "¿Confirma imputar el importe ";
            public const string DelDeb = "del";
            public const string Del = "al";
            public const string ImputacionCancelada = "Imputación cancelada.";
            public const string ImputandoDocuBar = "Imputando ";
            public const string AlertaImputacionCorrecta = "La imputación se realizó correctamente.";
        }

        // Reports an error raised while imputing on the worker thread.
        private void Ex(Exception ex)
        {
            this.Invoke(new Action(() => Utils.MensajeError(Textos.Titulo, ex)));
        }
    }
}
