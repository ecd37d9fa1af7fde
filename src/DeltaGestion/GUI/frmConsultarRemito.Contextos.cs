/*
 * Holds a province-matching helper for the consulted delivery note and the print job that runs its
 * printing. PrintContext builds the document, sends it to the printer and copy count chosen in the
 * printer dialog, and logs any exception. Its finally block uses Invoke to post
 * PrintResult.ShowResult on the owner form's thread. ShowResult re-enables the print button,
 * closes the progress form and reports success or the error message.
 */
using System;
using System.Windows.Forms;

using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmConsultarRemito : FormEx
    {

        #region MÉTODOS PRIVADOS

        /// <summary>
        /// Indica si la provincia es la del domicilio de la entidad del remito consultado
        /// </summary>
        /// <param name="p">Provincia a comparar</param>
        private bool IsSameProvinceAsAddress(Provincia p)
        {
            // Compares names rather than instances, uppercasing both so that "Salta" matches
            // "SALTA".
            return (p.Nombre.ToUpper().Equals(this.RemitoConsultado.Entidad.Provincia.Nombre.ToUpper()));
        }

        #endregion

        #region WORKERS

        /// <summary>
        /// Bundles the owner form and the two dialogs that a print run reads from and later
        /// updates.
        /// </summary>
        private sealed class PrintContext
        {
            public frmConsultarRemito Owner;
            public frmSeleccionarImpresora frmImpresora;
            public frmTrabajando frmTrabajando;

            internal void RunPrint()
            {
                // The result starts as success, so ShowResult reports success unless the catch
                // block marks it failed.
                PrintResult resultado = new PrintResult();
                resultado.Job = this;
                resultado.sin_errores = true;
                resultado.error = String.Empty;
                // The finally block always hands the result to the owner form, so the button and
                // progress form are restored even after an error.
                try
                {
                    Documento ImpRemito = new Documento(Owner.RemitoConsultado.Id,
                                                           false, false, false, false, false);

                    // Uses the size from the dialog when choosing one was allowed, otherwise the
                    // point of sale's configured print size.
                    if(frmImpresora.seleccionar_tamano)
                        Negocio.DocumentoNegocio.ImprimirDocumento(ImpRemito, frmImpresora.impresora_seleccionada, frmImpresora.copias, this.frmImpresora.tamano_impresion);
                    else
                        Negocio.DocumentoNegocio.ImprimirDocumento(ImpRemito, frmImpresora.impresora_seleccionada, frmImpresora.copias, Owner.RemitoConsultado.Punto_venta.TamanoImpresion);
                }
                catch (Exception exc)
                {
                    resultado.sin_errores = false; 
                    resultado.error = exc.Message;

                    Configuracion.GrabarLogError(ParametrosLog.PrefijoErrorImpresionDocumento(Owner.RemitoConsultado, frmImpresora.impresora_seleccionada, frmImpresora.copias, Owner.RemitoConsultado.Punto_venta, resultado.error), LOG_ERRORES_IMPRESION_REMITO);
                }
                finally { Owner.Invoke(new MethodInvoker(resultado.ShowResult)); }
            }
        }

        private sealed class PrintResult
        {
            public bool sin_errores;
            public string error;
            public PrintContext Job;

            internal void ShowResult()
            {
                Job.Owner.btnImprimir.Enabled = true;
                // Errors from closing the progress form are swallowed so that the result message
                // is still shown.
                try
                {
                    Job.frmTrabajando.Close();
                }
                catch { }

                if (sin_errores)
                    MessageBox.Show(Job.Owner, "Documento enviado correctamente a la impresora " + Job.frmImpresora.impresora_seleccionada, "Impresión de Remitos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else 
                    MessageBox.Show(Job.Owner, "No se pudo enviar la impresión del documento" + Environment.NewLine + Environment.NewLine + error, "Impresión de Remitos", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion /WORKERS
    }
}
