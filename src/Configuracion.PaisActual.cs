using System.Globalization;

public partial class Configuracion
{
    /// <summary>Settings of the external reports; never stored, so they read as unset.</summary>
    public static class ReportesExternos
    {
        public static class Delta
        {
            public static class DeudaPendiente
            {
                /// <summary>Whether entities excluded from the debt listing are included.</summary>
                public static bool IncluirExcluidos = false;
            }
        }
    }

    /// <summary>The program's country (Argentina), giving the culture its amounts are shown in.</summary>
    public static readonly PaisSistema PaisActual = new PaisSistema(Paises_SistemaID.Argentina);

    public sealed class PaisSistema
    {
        public Paises_SistemaID Id { get; }

        public PaisSistema(Paises_SistemaID id) { Id = id; }

        public CultureInfo ObtenerBaseCultureInfoID10()
        {
            return CultureInfo.CreateSpecificCulture(cCultureInfo_ES_AR);
        }
    }
}
