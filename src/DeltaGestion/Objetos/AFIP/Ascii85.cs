using System;
using System.IO;

namespace DeltaGestion.Objetos.AFIP
{
    /// <summary>
    /// Ascii85 (base-85) decoding of the text in which the Hasar printer sends its electronic
    /// report. Optional "&lt;~" "~&gt;" delimiters and whitespace are ignored, and "z" stands for
    /// four zero bytes.
    /// </summary>
    internal static class Ascii85
    {
        public static byte[] Decode(string texto)
        {
            string datos = texto.Trim();
            if (datos.StartsWith("<~")) datos = datos.Substring(2);
            if (datos.EndsWith("~>")) datos = datos.Substring(0, datos.Length - 2);

            var salida = new MemoryStream();
            uint grupo = 0;
            int cuenta = 0;
            foreach (char c in datos)
            {
                if (char.IsWhiteSpace(c)) continue;
                if (c == 'z' && cuenta == 0)
                {
                    salida.Write(new byte[4], 0, 4);
                    continue;
                }
                if (c < '!' || c > 'u')
                    throw new FormatException("Carácter inválido en texto Ascii85: " + c);
                grupo = grupo * 85 + (uint)(c - '!');
                if (++cuenta == 5)
                {
                    EscribirGrupo(salida, grupo, 4);
                    grupo = 0;
                    cuenta = 0;
                }
            }
            if (cuenta == 1)
                throw new FormatException("Texto Ascii85 truncado.");
            if (cuenta > 1)
            {
                // The last partial group is padded with 'u' (84) and only cuenta - 1 bytes are kept.
                for (int i = cuenta; i < 5; i++)
                    grupo = grupo * 85 + 84;
                EscribirGrupo(salida, grupo, cuenta - 1);
            }
            return salida.ToArray();
        }

        private static void EscribirGrupo(Stream salida, uint grupo, int bytes)
        {
            for (int i = 0; i < bytes; i++)
                salida.WriteByte((byte)(grupo >> (24 - 8 * i)));
        }
    }
}
