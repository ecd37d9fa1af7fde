using System;
using System.Threading;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmConsultarDocumento
    {
        /// <summary>Usuario activo de la sesión, cuyo alias acompaña el envío por email.</summary>
        private static class MyUsuario
        {
            public static string Alias { get { return Configuracion.UsuarioActivo != null ? Configuracion.UsuarioActivo.Usuario : String.Empty; } }
        }

        /// <summary>Espera a que el sistema termine de iniciar (sesión iniciada) antes de imprimir.</summary>
        private static class Administrador
        {
            public static class Sistema
            {
                public static class Funciones
                {
                    public static class UpdateStatus
                    {
                        /// <summary>True en cuanto la sesión está iniciada; false si no lo está tras todos los intentos.</summary>
                        public static bool EsperarInicioSistema(string pathData, int intentos, int milisegundosPorIntento)
                        {
                            for (int i = 0; i < intentos; i++)
                            {
                                if (Configuracion.SesionIniciada) return true;
                                Thread.Sleep(milisegundosPorIntento);
                            }
                            return Configuracion.SesionIniciada;
                        }
                    }
                }
            }
        }

        internal static class GeneradorPDF
        {
            public static class MotivoReimpresion
            {
                public enum ValorReimpresionPredefinido { ReimpresionUsuario }
            }
        }
    }

    /// <summary>
    /// Impresión del documento consultado.
    /// </summary>
    internal static class DocumentoImpresionExtensiones
    {
        /// <summary>Imprime el original y/o el duplicado del documento en la impresora indicada.</summary>
        public static void ImprimirEnImpresora(this Documento documento, string impresora, bool imprimir_original, bool imprimir_duplicado, frmConsultarDocumento.GeneradorPDF.MotivoReimpresion.ValorReimpresionPredefinido motivo_reimpresion)
        {
            int copias = (imprimir_original ? 1 : 0) + (imprimir_duplicado ? 1 : 0);
            if (copias == 0) return;
            Configuracion.GrabarLogSistema("Reimpresión del documento " + documento.Id + " (" + motivo_reimpresion + ")");
            DocumentoNegocio.ImprimirDocumento(documento, impresora, copias);
        }
    }
}
