namespace DeltaGestion.GUI
{
    public partial class frmConfigurarDatosPuntoVenta
    {
        /// <summary>
        /// En modo SAT no se graba en la impresora y se ofrece imprimir la unidad de medida.
        /// </summary>
        private void mostrarModoSAT(bool modoSAT)
        {
            btnGrabarEnImpresora.Visible = !modoSAT;
            chkImprimirUnidadMedida.Visible = modoSAT;
        }
    }
}
