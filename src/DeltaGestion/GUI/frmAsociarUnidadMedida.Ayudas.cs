using System.Collections.Generic;
using System.Globalization;
using System.Text;

using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmAsociarUnidadMedida
    {
        /// <summary>
        /// Rol.Super holds the administrator level as a plain int constant, so it can be compared
        /// with int levels and used wherever a constant is required.
        /// </summary>
        private static class Codigos
        {
            /// <summary>Acción sobre el precio de la unidad; 0 es ninguna.</summary>
            public enum ModificarAccion : short
            {
                Aumentar = 1,
                Descontar = 2,
                Igualar = 3
            }

            public static class Rol
            {
                public const int Super = (int)UsuarioSistema.NivelUsuario.Administrador;
            }
        }

        private static class Lang
        {
            public const string lang_cmb_unidad = "Unidad";
            public const string lang_cmb_Accion = "Acción";
            public const string Lang_Msg_Seleccione_unidad_medida = "Seleccione una unidad de medida.";
            public const string Lang_Msg_Titulo_Informacion = "Información";
            public const string LangListado_precio_venta = "precio de venta";
            public const string Lang_msg_Recargo = "Recargo";
            public const string Lang_msg_Descuento = "Descuento";
            public const string Lang_msg_Igualar = "Igualar";
        }

        private static class CommonLan
        {
            public const string Lang_msg_Aumentar = "Aumentar";
            public const string Lang_msg_Reducir = "Reducir";
            public const string Lang_msg_Igualar = "Igualar";
        }

        private static class App
        {
            /// <summary>Quita tildes y diéresis del texto.</summary>
            public static string StripTildes(string texto)
            {
                var sb = new StringBuilder();
                // FormD splits an accented letter into its base letter plus a combining mark.
                // Dropping the marks and recomposing turns "é" into "e" and "ü" into "u", and also
                // "ñ" into "n". A null text throws here.
                foreach (char c in texto.Normalize(NormalizationForm.FormD))
                {
                    if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                        sb.Append(c);
                }
                return sb.ToString().Normalize(NormalizationForm.FormC);
            }
        }

        private static class Func
        {
            public static void AddOrUpdate<TKey, TValue>(Dictionary<TKey, TValue> diccionario, TKey clave, TValue valor)
            {
                // The indexer adds a missing key and overwrites an existing one, so a duplicate
                // key never throws the way Add would.
                diccionario[clave] = valor;
            }
        }
    }
}
