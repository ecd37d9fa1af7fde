/*
 * Wraps a JSON Web Token string and exposes its expiry. The string constructor stores the token
 * and decodes its payload at once to fill exp and Expiration. The parameterless constructor leaves
 * exp at 0, which IsTokenValid treats as invalid.
 */
using System;
using System.Collections.Concurrent;

namespace DeltaGestion.Objetos
{
    public partial class JWToken
    {
        public JWToken() {
            _exp = 0;
            _Expiration = DateTime.MinValue;
        }

        public JWToken(string token) : this()
        {
            _token = token;
            ReadToken();
        }

        private string _token { get; set; }
        public string Token { get { return _token; } }

        private DateTime _Expiration { get; set; }
        public DateTime Expiration { get { return _Expiration; } }

        private long _exp { get; set; }
        public long exp
        {
            get { return _exp; }
        }

        public bool IsTokenValid
        {
            get
            {
                if (exp < 1)
                    return false;
                // Treats the token as expired 9 seconds early: with Expiration at 12:00:00, it
                // turns invalid after 11:59:51.
                return DateTime.Now > Expiration.AddSeconds(-9) ? false : true;
            }
        }

        /// <summary>
        /// Reads exp (Unix seconds) from the token payload, the second dot-separated part in
        /// base64url; Expiration is that moment in local time. A token without exp keeps 0.
        /// </summary>
        private void ReadToken()
        {
            string[] partes = (_token ?? String.Empty).Split('.');
            if (partes.Length < 2) { return; }
            string payload = partes[1].Replace('-', '+').Replace('_', '/');
            // Pads to a multiple of 4 so FromBase64String accepts it; a 22-character part gets 2
            // '=' characters, and a 24-character part gets none.
            payload = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');
            // Malformed base64 or JSON throws here, so the exception escapes the string
            // constructor.
            var datos = Newtonsoft.Json.Linq.JObject.Parse(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(payload)));
            if (datos["exp"] != null)
            {
                _exp = (long)datos["exp"];
                _Expiration = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(_exp).ToLocalTime();
            }
        }


    }
}
