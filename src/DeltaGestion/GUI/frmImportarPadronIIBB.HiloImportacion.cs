using System;
using DeltaGestion.Objetos;
using DeltaGestion.Objetos.AFIP;

namespace DeltaGestion.GUI
{
    public partial class frmImportarPadronIIBB : FormEx
    {
        /// <summary>
        /// Value for cmbProvincia: the default province when one was given, otherwise the one
        /// already selected.
        /// </summary>
        private object SeleccionarIndexProvinciaDefecto()
        {
            if (provincia_defecto != null)
                return provincia_defecto.Id;
            return cmbProvincia.SelectedValue;
        }

        /// <summary>
        /// Data of one import run, shared by the form and the import thread.
        /// </summary>
        private sealed class ImportOptions
        {
            public string ruta_padron;
            public bool autoconfirma;
            public frmImportarPadronIIBB OwnerForm;
            public Provincia provincia_padron;
            public bool hubo_errores;
            public int total_registros_padron_a_importar;
            public int importados;
            public frmTrabajando frmTrabajando;

            // Loads the registry file; the import itself raises the completion event that closes
            // the progress window, so on failure the window is closed here.
            internal void ImportPadron()
            {
                try
                {
                    importados = PadronIIBBNegocio.ObtenerPadronIIBBDesdeArchivo(ruta_padron, provincia_padron);
                }
                catch (Exception ex)
                {
                    hubo_errores = true;
                    Configuracion.GrabarLogError("Ocurrió un ERROR importando el archivo de padrón IIBB. " + ex.Message, false);
                    frmTrabajando.tareaFinalizada();
                }
            }
        }

        /// <summary>
        /// Checks, before importing, how many lines the file has and whether its registry is
        /// already stored.
        /// </summary>
        private sealed class ImportWorker
        {
            public ImportOptions ImportJob;
            public RegistroPadron primer_registro;
            public int registros_padron_existente;
            public frmTrabajando frmT;

            internal void CheckExistingPadron()
            {
                try
                {
                    ImportJob.total_registros_padron_a_importar = PadronIIBBNegocio.ObtenerCantidadRegistrosPadronDesdeArchivo(ImportJob.ruta_padron);
                    registros_padron_existente = PadronIIBBNegocio.ExisteRegistroPadron(primer_registro);
                }
                catch (Exception ex)
                {
                    ImportJob.hubo_errores = true;
                    Configuracion.GrabarLogError("Ocurrió un ERROR verificando el archivo de padrón IIBB. " + ex.Message, false);
                }
                if (ImportJob.OwnerForm.taskFinishedHandler != null)
                    ImportJob.OwnerForm.taskFinishedHandler(this);
            }
        }
    }
}
