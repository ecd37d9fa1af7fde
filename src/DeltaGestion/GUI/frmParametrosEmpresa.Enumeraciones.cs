namespace DeltaGestion.GUI
{
    public partial class frmParametrosEmpresa
    {
        private enum InscripcionTributaria
        {
            /// <summary>Opción que no se ofrece en el combo de la empresa.</summary>
            InscriptoPendiente = Configuracion._InscripcionTributariaID_AR.Responsable_No_Inscripto
        }

        private enum Provincias : byte
        {
            /// <summary>Ciudad Autónoma de Buenos Aires (id 1 de la tabla provincias).</summary>
            CABA = 1
        }
    }
}
