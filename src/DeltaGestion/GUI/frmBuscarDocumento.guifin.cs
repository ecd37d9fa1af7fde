namespace DeltaGestion.GUI
{
    public partial class frmBuscarDocumento
    {
        /// <summary>Tag asking the search to show the CAE number of each document.</summary>
        public const string XMLTagMostrarNroCAE = "NroCAE";
    }
}
