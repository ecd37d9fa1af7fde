using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using Support;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoDocumento
    {
        /// <summary>Barcode entry box of the invoicing tab.</summary>
        private TextBox txtCodigoBarras = new TextBox() { Name = "txtCodigoBarras", Visible = false };

        /// <summary>Number of the VAT-discrimination check written to the invoicing log.</summary>
        private int contador;

        /// <summary>Makes sure the barcode box of the tab belongs to the form.</summary>
        private void EstablecerControlFoco()
        {
            if (!this.Controls.Contains(txtCodigoBarras))
                this.Controls.Add(txtCodigoBarras);
        }

        /// <summary>Down is kept by the form only on the last row, where the grid has no row to move to.</summary>
        private bool puedeBuscarHaciaAbajo(int fila)
        {
            return fila >= dgvDocumento.Rows.Count - 1;
        }

        /// <summary>Customer types; they fill the type and point-of-sale arguments of the external lookups.</summary>
        private enum TiposCliente : short
        {
            FINAL = 0,
            MINORISTA_A = 1
        }

        /// <summary>Numbered texts of the business layer. Their data is not part of the sources, so every lookup throws.</summary>
        private static class ArchivoIdiomaNegocios
        {
            public static string GetString(int numero)
            {
                throw new NotSupportedException("El texto " + numero + " es un dato oculto que no forma parte de las fuentes.");
            }
        }

        /// <summary>Taxpayer lookup of the CUIT typed in the form.</summary>
        private sealed class ConsultaContribuyenteTarea
        {
            public long cuit;
            public PribeTiaAPIv1.APIContribuyentePadron contribuyente;
            public frmTrabajando frmCerrando;

            /// <summary>Runs on a worker thread: queries the taxpayer and always closes the waiting dialog.</summary>
            internal void ConsultarContribuyente()
            {
                try
                {
                    contribuyente = PribeTiaAPIv1.ObtenerContribuyente(cuit);
                }
                catch
                {
                }
                finally
                {
                    frmCerrando.tareaFinalizada(ObjectHolder.Empty2);
                    if (Configuracion.AbortarThreadsFinalizados)
                        Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>Countries of the country combo.</summary>
        private static class dePaises
        {
            /// <summary>Id of the country with that name; 0 when there is none.</summary>
            public static sbyte Id_registro(string nombre)
            {
                Pais pais = DatosGenerales.paises == null ? null : DatosGenerales.paises.FirstOrDefault(p => string.Equals(p.Nombre, nombre, StringComparison.OrdinalIgnoreCase));
                return pais == null ? (sbyte)0 : pais.Id;
            }

            /// <summary>A code as shown in the code boxes: trimmed and upper case.</summary>
            public static string Mostrar_codigo(string codigo)
            {
                return (codigo ?? string.Empty).Trim().ToUpper();
            }
        }
    }

    internal static class NuevoDocumentoExtensiones
    {
        /// <summary>Takes the control out of the tab order when it is to be skipped.</summary>
        internal static void SaltearFocus(this Control control, bool saltear)
        {
            control.TabStop = !saltear;
        }

        internal static bool DBNull(this DataGridViewCell celda)
        {
            return celda.Value == System.DBNull.Value;
        }

        /// <summary>Parses the text as a long into valor (0 when it is not a number).</summary>
        internal static bool ToLong(this string texto, ref long valor)
        {
            return long.TryParse(texto, out valor);
        }
    }
}
