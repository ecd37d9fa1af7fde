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

        /// <summary>
        /// Parses the token right away so exp and Expiration are filled in from it.
        /// </summary>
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
                // Nine seconds before the expiry time the token already counts as invalid, so it
                // is not used just as it runs out.
                return DateTime.Now > Expiration.AddSeconds(-9) ? false : true;
            }
        }


    }
}
