/*
 * Checks, for each province in provincias_agentes, whether the IIBB retention registry is current
 * on the configured date, and warns with a frmCartelArba dialog when it is not. If the user
 * chooses to import, the order form closes and the registry import opens through frmMain, IB_Main
 * or FrmInicio. Small nested helpers cover retention-changed payments, message boxes, key and cell
 * conversions, pending-table column names and date parts.
 */
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using System.Reflection;
using System.Data.SqlClient;
using DeltaGestion.Objetos.AFIP;
using static DeltaGestion.Objetos.PuntoVenta;

namespace DeltaGestion.GUI
{
    public partial class frmNuevaOrdenDePago : FormEx
    {
        #region metodos de alertas


        /**************************************** PADRON ******************************************************/
        private void VerificarPadronesProvincias()
        {
            // Runs once per province in provincias_agentes; an empty list shows no warning. Each
            // province that fails the check gets its own dialog until the user chooses to import.
            foreach (Provincia provincia in provincias_agentes)
            {
                // Only a false answer for Configuracion.FechaActual leads to a warning; a true one
                // moves on to the next province.
                if (PadronIIBBNegocio.PadronVigente(CalculosComercial.RetIIBB, Configuracion.FechaActual, provincia) == false)
                {
                    RegistroPadron registro_mas_reciente = PadronIIBBNegocio.PadronMasReciente(CalculosComercial.RetIIBB, provincia);

                    frmCartelArba frmCartel = new frmCartelArba();

                    // An Id of 0 is taken as no stored record, so the generic retention message is
                    // shown with an empty title.
                    if (registro_mas_reciente.Id == 0)
                    {
                        frmCartel = new frmCartelArba(Mensajes.RETENCION_IIBB, string.Empty);
                        DialogResult drFrmCartel = frmCartel.ShowDialog(this, true);
                    }
                    else
                    {
                        // A record that began on or before today is treated as expired, and its
                        // start date goes into the title.
                        if (registro_mas_reciente.Vigencia_desde.Date <= Configuracion.FechaActual.Date)
                        {
                            frmCartel = new frmCartelArba(Mensajes.MSG_WARNING_PADRON_ARBA_EXPIRADO, Mensajes.TIT_WARN_PADRON_ARBA_EXPIRADO + " (vigente desde " + registro_mas_reciente.Vigencia_desde.ToString("d"));
                            DialogResult drFrmCartel = frmCartel.ShowDialog(this, true);
                        }
                        else
                        {
                            // A record starting later gets the default cartel only while today is
                            // on or before its end date; otherwise no dialog opens and
                            // importa_padron is read from the default instance that was never
                            // shown.
                            if (Configuracion.FechaActual.Date <= registro_mas_reciente.Vigencia_hasta.Date)
                            {
                                frmCartel = new frmCartelArba();
                                DialogResult drFrmCartel = frmCartel.ShowDialog(this, true);
                            }
                        }
                    }

                    if (frmCartel.importa_padron == true)
                    {
                        // BeginInvoke runs the close and import after this method returns, and the
                        // return below ends the loop, so later provinces go unchecked once an
                        // import is chosen.
                        this.BeginInvoke(new MethodInvoker(() =>
                        {

                            // With frmMain open, the waiting message also closes and
                            // frmMain.ImportarPadron runs the import; otherwise the import dialog
                            // is posted to IB_Main or, failing that, FrmInicio, and nothing opens
                            // if both are null.
                            if (Application.OpenForms["frmMain"] != null)
                            {
                                frmMain frm_main = (frmMain)Application.OpenForms["frmMain"];
                                this.Close();
                                CerrarMensajeEspera();
                                frmMain.ImportarPadron(frm_main);
                            }
                            else
                            {
                                this.Close();
                                frmImportarPadronIIBB frm_padron = frmImportarPadronIIBB.GetInstance(true, null, frmImportarPadronIIBB.TipoPadron.Retencion);
                                if (frmMain.IB_Main != null)
                                {
                                    frmMain.IB_Main.BeginInvoke(new MethodInvoker(() =>
                                    {
                                        DialogResult dr = frmImportarPadronIIBB.GetInstance(true, null, frmImportarPadronIIBB.TipoPadron.Retencion).ShowDialog(null, true);
                                    }));
                                }
                                else
                                {
                                    if (frmMain.FrmInicio != null)
                                    {
                                        frmMain.FrmInicio.BeginInvoke(new MethodInvoker(() =>
                                        {
                                            DialogResult dr = frmImportarPadronIIBB.GetInstance(true, null, frmImportarPadronIIBB.TipoPadron.Retencion).ShowDialog(null, true);
                                        }));
                                    }
                                }
                            }                            
                        }));
                        return;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Pairs a retention id and a payment id (stored as id_mp_efectivo) with the payment's
        /// amount before the change.
        /// </summary>
        private class DocumentoPagoModificadoPorRetencion
        {
            public short id_mp_retencion { get; set; }
            public short id_mp_efectivo { get; set; }
            public decimal monto_pago_original { get; set; }
            // Set only for a payment brought to zero and taken off the order, so it can be added back.
            public DocumentoPago pago_quitado { get; set; }
            public DocumentoPagoModificadoPorRetencion(short id_retencion, short id_documento_pago, decimal monto_pago_original)
            {
                this.id_mp_retencion = id_retencion;
                this.id_mp_efectivo = id_documento_pago;
                this.monto_pago_original = monto_pago_original;
            }
        }

        private static class Mensaje
        {
            /// <summary>
            /// Takes the title before the text and passes them to MessageBox.Show in its text,
            /// caption order, with owner as the parent window.
            /// </summary>
            public static DialogResult Advertir(IWin32Window owner, string titulo, string texto, MessageBoxButtons botones, MessageBoxIcon icono)
            {
                return MessageBox.Show(owner, texto, titulo, botones, icono);
            }
        }

        private static class Conversiones
        {
            // The decimal separator of the current culture for a typed ',' or '.'.
            public static char CapturaDecimal(char tecla)
            {
                // With ',' as the culture's separator, a typed '.' becomes ','; any other key
                // passes through unchanged.
                return (tecla == ',' || tecla == '.') ? System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator[0] : tecla;
            }

            // A grid cell value as decimal; empty cells count as zero.
            public static decimal CeldaADecimal(object valor)
            {
                // Any other value goes through Convert.ToDecimal, which throws if it cannot
                // convert; DBNull gives 0m and the int 3 gives 3m.
                return (valor == null || valor == System.DBNull.Value) ? 0m : System.Convert.ToDecimal(valor);
            }
        }

        private static class ConstTablaPendientes
        {
            public const string ID = "Id";
            public const string SALDO = "Saldo";
            /// <summary>
            /// IMPUTADO names the column "Importe".
            /// </summary>
            public const string IMPUTADO = "Importe";
        }

        /// <summary>
        /// The explicit values make casts to int give 0 for year, 1 for month and 2 for day.
        /// </summary>
        public enum DatePart
        {
            Year = 0,
            Month = 1,
            Day = 2
        }
    }
}
