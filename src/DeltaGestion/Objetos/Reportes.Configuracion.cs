namespace DeltaGestion.Objetos
{
    public partial class Reportes
    {
        /// <summary>Settings of the receipts report.</summary>
        private static class Delta
        {
            public static class Configuracion
            {
                /// <summary>Branch whose documents are loaded: the active one, or none (every branch).</summary>
                public static int? sucur_id_con_numero
                {
                    get { return global::Configuracion.SucursalActiva == null ? (int?)null : global::Configuracion.SucursalActiva.Id; }
                }

                /// <summary>Digits of a point of sale number in a printed number ("0003-").</summary>
                public const int punto_venta_cant_digitos_numero = 4;
            }
        }

        /// <summary>Settings of the balances report.</summary>
        private static class ConfiguracionDB
        {
            public static class Sistema
            {
                /// <summary>The entity association logs its work (the default of AsociarEntidadesPreviamenteNoCargadas).</summary>
                public const bool PVEN_AsociacionEntidadesVentas = true;
            }
        }

        private static class ConfiguracionBD
        {
            /// <summary>
            /// Passed as the last optional filter of the entity and document loaders, which take no
            /// timeout of their own: null leaves that filter off.
            /// </summary>
            public const string TimeOutPorDefecto = null;
        }

        private static class RazonSocial
        {
            public static class EntidadTipoRazonSocial
            {
                /// <summary>Length a business name is cut to in the reports.</summary>
                public static int ClienteInscripto { get { return global::Configuracion.MaxCaractsRSocial; } }
            }
        }
    }
}
