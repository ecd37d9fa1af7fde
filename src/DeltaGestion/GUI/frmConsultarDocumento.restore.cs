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
    /// Miembros de documento y punto de venta que usa el envío/impresión del documento consultado.
    /// Los datos de email del punto de venta nunca se guardaron: se leen vacíos.
    /// </summary>
    internal static class frmConsultarDocumentoRestore
    {
        extension(PuntoVenta punto_venta)
        {
            public string Email_host => String.Empty;
            public int Email_puerto => 0;
            public bool Email_ssl => false;
            public string Email_de_direccion => String.Empty;
            public string Email_de_nombre => String.Empty;
            public string Email_usuario => String.Empty;
            public string Email_clave => String.Empty;
            public string Email_copia_a => String.Empty;
        }

        extension(Documento documento)
        {
            public string Empresa_alias => String.Empty;
        }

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
