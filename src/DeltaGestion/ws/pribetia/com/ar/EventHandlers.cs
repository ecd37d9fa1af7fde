namespace DeltaGestion.ws.pribetia.com.ar
{
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void DWSds_ValidarUsuarioCompletedEventHandler(object sender, DWSds_ValidarUsuarioCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void DWSds_SolicitarTokenClienteCompletedEventHandler(object sender, DWSds_SolicitarTokenClienteCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void DWSds_ObtenerClientePorCUITCompletedEventHandler(object sender, DWSds_ObtenerClientePorCUITCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void DWSds_GuardarClienteCompletedEventHandler(object sender, DWSds_GuardarClienteCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void DWSds_ActualizarRSocialClienteCompletedEventHandler(object sender, DWSds_ActualizarRSocialClienteCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void DWSds_ActualizarInstMaximasCompletedEventHandler(object sender, DWSds_ActualizarInstMaximasCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void DWSds_ActivarInstalacionCompletedEventHandler(object sender, DWSds_ActivarInstalacionCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void DWSds_ConsultarActivacionEtiquetaCompletedEventHandler(object sender, DWSds_ConsultarActivacionEtiquetaCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void DWSds_RegistrarActualizacionEtiquetaCompletedEventHandler(object sender, DWSds_RegistrarActualizacionEtiquetaCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void DWSds_EliminarActivacionPorIDCompletedEventHandler(object sender, DWSds_EliminarActivacionPorIDCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void DWSds_RegistrarActividadCompletedEventHandler(object sender, DWSds_RegistrarActividadCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void DWSds_ObtenerFechaCompletedEventHandler(object sender, DWSds_ObtenerFechaCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void DWSds_Suma5CompletedEventHandler(object sender, DWSds_Suma5CompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public delegate void DWSds_ObtenerActualizacionSiguienteCompletedEventHandler(object sender, DWSds_ObtenerActualizacionSiguienteCompletedEventArgs e);
}
