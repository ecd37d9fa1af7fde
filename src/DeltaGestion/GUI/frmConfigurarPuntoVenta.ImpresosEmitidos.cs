using System.Collections;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmConfigurarPuntoVenta
    {
        /// <summary>Constantes del proyecto más las letras de los impresos que usa este formulario.</summary>
        private static class Const
        {
            public const int CERO = DeltaGestion.Const.CERO;
            public const string NUMERO1 = DeltaGestion.Const.NUMERO1;

            public static class Imp
            {
                /// <summary>Letra (columna impresos.letra) de cada casilla de número.</summary>
                public static class Letra
                {
                    public const string A = "A";
                    public const string B = "B";
                    public const string C = "C";
                    public const string OrdenDePago = "X";
                    public const string Presupuesto_CtaCte = "X";
                }
            }
        }

        private static class Sys
        {
            public static int Count(ICollection lista)
            {
                return lista == null ? 0 : lista.Count;
            }
        }

        private static class Patrones
        {
            /// <summary>Deja la cultura del hilo en español (Argentina); con interfaz también la de los textos.</summary>
            public static void SetearEspaniol(Control formulario, bool interfaz)
            {
                var cultura = new CultureInfo("es-AR");
                Thread.CurrentThread.CurrentCulture = cultura;
                if (interfaz)
                    Thread.CurrentThread.CurrentUICulture = cultura;
            }
        }

        /// <summary>
        /// Lee de los comprobantes emitidos el último número de cada letra del tipo elegido y lo
        /// deja en las casillas y en la lista de impresos del punto de venta.
        /// </summary>
        private void LeerImpresosDesdeOrigen()
        {
            if (pventa == null || !(cmbImpresos.SelectedValue is Objetos.Documento.TipoDocum))
                return;

            short tipo = (short)(Objetos.Documento.TipoDocum)cmbImpresos.SelectedValue;
            if ((Objetos.Documento.TipoDocum)tipo == Objetos.Documento.TipoDocum.CuentaCorriente)
            {
                txtImpreso_Letra1.Text = DocumentoNegocio.ObtenerUltimoImpreso(pventa.Id, tipo, Const.Imp.Letra.Presupuesto_CtaCte).ToString();
                ActualizarNumeroImpresoEnLista(Const.Imp.Letra.Presupuesto_CtaCte, txtImpreso_Letra1.Text);
                return;
            }
            txtImpreso_Letra1.Text = DocumentoNegocio.ObtenerUltimoImpreso(pventa.Id, tipo, Const.Imp.Letra.A).ToString();
            ActualizarNumeroImpresoEnLista(Const.Imp.Letra.A, txtImpreso_Letra1.Text);
            txtImpreso_Letra2.Text = DocumentoNegocio.ObtenerUltimoImpreso(pventa.Id, tipo, Const.Imp.Letra.B).ToString();
            ActualizarNumeroImpresoEnLista(Const.Imp.Letra.B, txtImpreso_Letra2.Text);
            txtImpreso_Letra3.Text = DocumentoNegocio.ObtenerUltimoImpreso(pventa.Id, tipo, Const.Imp.Letra.C).ToString();
            ActualizarNumeroImpresoEnLista(Const.Imp.Letra.C, txtImpreso_Letra3.Text);
            if (txtImpreso_Letra4.Visible)
            {
                txtImpreso_Letra4.Text = DocumentoNegocio.ObtenerUltimoImpreso(pventa.Id, tipo, Const.Imp.Letra.OrdenDePago).ToString();
                ActualizarNumeroImpresoEnLista(Const.Imp.Letra.OrdenDePago, txtImpreso_Letra4.Text);
            }
        }
    }
}
