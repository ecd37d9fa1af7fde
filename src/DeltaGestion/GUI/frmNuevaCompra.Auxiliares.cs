using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmNuevaCompra
    {
        /// <summary>Colours of the document grid while it is read-only and while it is edited.</summary>
        private static class AppStatic
        {
            public static Color COLOR_COMPONENTES_SOLO_LECTURA { get { return SystemColors.Control; } }
            public static Color COLOR_COMPONENTES_DESACTIVADOS { get { return SystemColors.ControlDark; } }
            public static Color COLOR_FONDO_GRILLA_CELDAS { get { return SystemColors.Window; } }
            public static Color COLOR_FORMULARIO { get { return SystemColors.Highlight; } }
        }

        private static class Utiles
        {
            /// <summary>An article code fits an Id when it is not empty and has no more digits than an Int32.</summary>
            public static bool LongitudValidaParaID(string codigo)
            {
                codigo = (codigo ?? string.Empty).Trim();
                return codigo.Length > 0 && codigo.Length <= int.MaxValue.ToString(CultureInfo.InvariantCulture).Length;
            }

            public static bool LongitudValidaParaID(decimal codigo)
            {
                return LongitudValidaParaID(decimal.Truncate(Math.Abs(codigo)).ToString(CultureInfo.InvariantCulture));
            }
        }

        private static class DeltaConvert
        {
            /// <summary>The cell value as a decimal; empty or not numeric gives 0.</summary>
            public static decimal ToDecimal(object valor)
            {
                decimal resultado;
                if (valor == null || valor == DBNull.Value)
                    return 0;
                return decimal.TryParse(Convert.ToString(valor), out resultado) ? resultado : 0;
            }
        }

        // Texts of the maximum-items message.
        private const string INFORMACION = "Información";
        private const string SE_HA_ALCANZADO_LA_CANTIDAD_MAXIMA_ITEMS = "Se ha alcanzado la cantidad máxima de ítems.";

        /// <summary>Translator of the program's texts; the program's language is Spanish, so a text is returned unchanged.</summary>
        private static class TraductorTextos
        {
            public static string Get(string texto) { return texto; }
        }

        private static class MensajesError
        {
            /// <summary>"OPERACIÓN no disponible para PAÍS." followed by the non-empty remaining parts.</summary>
            public static string ObtenerMensaje(string[] parametros)
            {
                string mensaje = string.Concat(parametros[0], " no disponible para ", parametros[1], ".");
                for (int i = 2; i < parametros.Length; i++)
                    if (!string.IsNullOrEmpty(parametros[i]))
                        mensaje += Environment.NewLine + parametros[i];
                return mensaje;
            }
        }

        private static class ClaseMonedas
        {
            public static decimal Sumar(decimal a, decimal b) { return a + b; }
        }

        /// <summary>The shared helpers plus the message texts and control checks of this form.</summary>
        private static class Util
        {
            private static readonly Dictionary<string, string> textos = new Dictionary<string, string>
            {
                { "campo-requerido", "Campo requerido." },
                { "el-documento", "El documento" },
                { "ya_existe", "ya existe" },
                { "modifique-documento-continuar", " Modifique el documento para continuar." },
                { "documento-existe", "Documento existente" },
                { "agregar_pagos-total-{0}", "Total pagos: {0}" },
                { "texto-lectura_qr", "Lectura de código QR" },
                { "error-código-qr-título", "No se pudo leer el código QR." },
                { "error-código-qr", "Código QR" },
            };

            /// <summary>The text for the key (the key itself when it has none), filled with the arguments.</summary>
            public static string Label(string clave, params object[] argumentos)
            {
                string texto;
                if (!textos.TryGetValue(clave, out texto))
                    texto = clave;
                return argumentos.Length > 0 ? string.Format(texto, argumentos) : texto;
            }

            /// <summary>true when the control holds no text, so there is nothing to check.</summary>
            public static bool ValidarControl(Control control)
            {
                return string.IsNullOrWhiteSpace(control.Text);
            }

            public static bool IsNumericInt32(string texto, out int valor) { return DeltaGestion.Util.IsNumericInt32(texto, out valor); }
            public static bool IsNumericInt16(string texto, out short valor) { return DeltaGestion.Util.IsNumericInt16(texto, out valor); }
            public static void AssignDecimal(ref decimal destino, decimal valor) { DeltaGestion.Util.AssignDecimal(ref destino, valor); }
            public static string FormatearNumerico(ref decimal valor, string formato) { return DeltaGestion.Util.FormatearNumerico(ref valor, formato); }
        }
    }
}
