#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmVisualizadorReportes : FormEx
    {
        /// <summary>
        /// Arma una colección de parámetros y una fuente de datos, y carga el reporte en el visor.
        /// </summary>
        /// <param name="max_item_chars">Longitud maxima permitida para la descripcion de un item en la impresion.</param>
        public void CargarReporte(Objetos.Reportes.TipoReporte tiporeporte = Objetos.Reportes.TipoReporte.SinEspecificar, int max_item_chars = 0)
        {
            #region Definiciones generales del reporte
#pragma warning disable
            // Resets the viewer to its defaults before anything is configured, so the definition,
            // parameters and data sources set below do not mix with those of a previously shown
            // report.
            reportViewer1.Reset();
            // Local mode makes the viewer process an RDLC definition in-process with the data
            // sources supplied here; the LocalReport members used throughout the method apply to
            // this mode.
            reportViewer1.ProcessingMode = Microsoft.Reporting.WinForms.ProcessingMode.Local;
            // Clears any data sources left on the local report, so the names registered below are
            // not added a second time next to older entries.
            reportViewer1.LocalReport.DataSources.Clear();
            // Allows image items in the layout to load external images; the logo, QR and barcode
            // images set further down are passed as Base64 parameter text instead.
            reportViewer1.LocalReport.EnableExternalImages = true;
#pragma warning restore
            #endregion

            #region Selecciona el Stream del reporte (mas su Sub reporte si corresponde)
            // Stays null when neither source can be loaded, because the loading errors are caught;
            // in that case the main definition is simply not loaded further down.
            Stream streamReporte = null;
            try
            {
                // A definition file name takes precedence over the in-memory XML definition
                // XDocReporte; both are resolved through Utils.LoadReportStream against
                // Configuracion.RutaReportes.
                if (ArchivoReporte != null)
                {
                    streamReporte = Utils.LoadReportStream(Configuracion.RutaReportes, ArchivoReporte);
                }
                else { streamReporte = Utils.LoadReportStream(Configuracion.RutaReportes, XDocReporte); }
            }
            catch { }
            // A subreport stream is only read from a file; an XML subreport is turned into a
            // stream further down instead.
            Stream streamSubReporte = null;

            try
            {
                // If loading the subreport file throws, the stream stays null, and the
                // generated-XML branch below gets its chance when XDocSubReporte is set.
                if (ArchivoSubReporte != null) { streamSubReporte = Utils.LoadReportStream(Configuracion.RutaReportes, ArchivoSubReporte); }
            }
            catch { }

            // Without a main definition file the report still loads: the viewer renders the
            // parameters and data sources without a layout.
            #endregion

            #region Carga el stream del o los subreportes
            if (ArchivoSubReporte != null && streamSubReporte != null)
            {
                // Derives the subreport name from the file name by cutting everything from the
                // last dot on, so "Items.rdlc" becomes "Items". The file name must contain a dot,
                // since Remove is given the position returned by LastIndexOf.
                string nombre = string.Concat(ArchivoSubReporte.Remove(ArchivoSubReporte.LastIndexOf(".")), "");
                // The name passed here has to match the subreport reference inside the main
                // definition for the viewer to find this definition when it renders that
                // subreport.
                reportViewer1.LocalReport.LoadSubreportDefinition(nombre, streamSubReporte);
            }
            else if (XDocSubReporte != null)
            {
                // Writes the XML subreport into a new stream and then sets its position back to 0,
                // because the viewer reads the definition from the stream's current position and
                // writing leaves it at the end.
                Stream streamSubReporteGenerado = Utils.GenerarStreamDesdeString();
                Utils.EscribirXmlEnStream(XDocSubReporte, streamSubReporteGenerado);
                Utils.ResetearPosicionStream(streamSubReporteGenerado, 0);

                // DocumentoVisualizado is read here without a null check, so a document must be
                // set whenever XDocSubReporte is used. For any type other than a quote the
                // generated stream is built but not registered.
                if (DocumentoVisualizado.Tipo_docum == (int)Documento.TipoDocum.Presupuesto)
                {
                    // The fixed subreport name must equal the name the quote's main layout uses to
                    // reference its item subreport.
                    reportViewer1.LocalReport.LoadSubreportDefinition("DeltaGestion.Objetos.Reportes.ItemsPresupuesto.rdlc", streamSubReporteGenerado);
                    // Subscribes the handler that supplies data to the quote subreport each time
                    // the viewer processes it.
                    reportViewer1.LocalReport.SubreportProcessing += PresupuestoDuplicado_SubreportProcessing;
                }
            }

            // The main definition is loaded after the subreport definitions and only when a stream
            // was obtained above.
            if (streamReporte != null) { reportViewer1.LocalReport.LoadReportDefinition(streamReporte); }
            #endregion

            #region Carga los datos de los DataSource (del o los sub reportes)
            // The two optional form data sources are registered under fixed dataset names from
            // Utils; the dataset names declared in the layout must match them or the viewer will
            // not bind the data.
            if (DataSource != null) { reportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource(Utils.NombreDataSource, DataSource)); }
            // Registered only when set, so a layout that declares this second dataset needs
            // DataSource_Datos to be filled before the call.
            if (DataSource_Datos != null) { reportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource(Utils.NombreDataSource2, DataSource_Datos)); }
            #endregion

            #region Parámetros de reportes

            if (tieneHeader)
            {
                // The business name always comes from configuration, never from the point of sale.
                try { reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroRSocial, Configuracion.Parametros.Rsocial)); }
                catch { }
                try
                {
                    // With a point of sale, its Nombre_fantasia is used only when non-empty and an
                    // empty one leaves the parameter unset, with no configuration fallback;
                    // without a document or point of sale the configured Fantasia is used instead.
                    if (DocumentoVisualizado != null && DocumentoVisualizado.Punto_venta != null)
                    {
                        if (!Utils.isEmpty(DocumentoVisualizado.Punto_venta.Nombre_fantasia))
                        {
                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroFantasia, DocumentoVisualizado.Punto_venta.Nombre_fantasia));
                        }
                    }
                    else
                    {
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroFantasia, Configuracion.Parametros.Fantasia));
                    }
                }
                catch { }

                try
                {
                    // Unlike the trade name, an empty point-of-sale address falls back to one
                    // composed from the configured domicile, locality and province through
                    // Utils.ConcatenarDomicilio.
                    if (DocumentoVisualizado != null && DocumentoVisualizado.Punto_venta != null && !Utils.isEmpty(DocumentoVisualizado.Punto_venta.Linea_domicilio))
                    {
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroDomicilio, DocumentoVisualizado.Punto_venta.Linea_domicilio));
                    }
                    else
                    {
                        string domicilio = Utils.ConcatenarDomicilio(Configuracion.Parametros.Domicilio, Configuracion.Parametros.Localidad, Configuracion.Parametros.Provincia);
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroDomicilio, domicilio));
                    }
                }
                catch { }

                if (DocumentoVisualizado != null)
                {
                    if (DocumentoVisualizado.Punto_venta != null)
                    {
                        if (!Utils.isEmpty(DocumentoVisualizado.Punto_venta.Linea_encabezado1))
                        {
                            try { reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroEncabezado1, DocumentoVisualizado.Punto_venta.Linea_encabezado1)); }
                            catch { }
                        }
                    }
                }

                // Looks up the company's VAT status text in Configuracion.InscripcionTributaria_AR
                // using the configured Inscripcion value; a failed lookup is caught and leaves the
                // parameter unset.
                try
                { reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroIva, Configuracion.InscripcionTributaria_AR[Configuracion.Parametros.Inscripcion])); }
                catch { }
            }

            // Document parameters are filled only for an unspecified report type or a duplicate
            // quote; other types such as CuentaCorriente get just the header, display name and
            // wrapper parameters.
            if (tiporeporte == Objetos.Reportes.TipoReporte.SinEspecificar || tiporeporte == Objetos.Reportes.TipoReporte.PresupuestoDuplicado)
            {
                #region Logotipo

                // The logo is sent as a Base64 string of the point of sale's Logo bytes, only when
                // a document with a point of sale exists, Imprime_logo is on and Logo is not null.
                // Errors here are logged through GrabarLogExcepcion instead of being dropped
                // without trace.
                try
                {
                    if (DocumentoVisualizado != null)
                    {
                        if (DocumentoVisualizado.Punto_venta != null)
                        {
                            if (DocumentoVisualizado.Punto_venta.Imprime_logo)
                            {
                                if (DocumentoVisualizado.Punto_venta.Logo != null)
                                {
                                    reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroLogoPuntoVenta, Convert.ToBase64String(DocumentoVisualizado.Punto_venta.Logo)));
                                }
                            }
                        }
                    }
                }
                catch (Exception ex) { Configuracion.GrabarLogExcepcion(ex, nameof(CargarReporte)); }

                #endregion

                // Everything from here to the grand total needs a document; without one only the
                // header and wrapper parameters reach the report.
                if (DocumentoVisualizado != null)
                {
                    #region Letra documento

                    // The letter is set only when non-empty; for test documents it is overwritten
                    // further down with a prefixed and suffixed form.
                    if (!Utils.isEmpty(DocumentoVisualizado.Letra))
                    {
                        try { reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroLetra, DocumentoVisualizado.Letra)); }
                        catch { }
                    }

                    try
                    {
                        // Builds the fiscal voucher code text from Codigo_Comprobante_AFIP, the
                        // configured left and right identifiers and the padding character '0';
                        // test documents replace this value further down.
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroCodigoComprobanteFiscal, Utils.ConcatenarCodigoAFIP(DocumentoVisualizado.Codigo_Comprobante_AFIP, Configuracion.Constantes.Identificadores.CodigoIzquierdaComprobanteFiscal, Configuracion.Constantes.Identificadores.CodigoDerechaComprobanteFiscal, '0')));
                    }
                    catch { }

                    #endregion

                    #region Titulo documento

                    // The listing title text is sent only when the document carries one.
                    if (!Utils.isEmpty(DocumentoVisualizado.Tipo_docum_desc_titulo_listados))
                    {
                        try { reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroTitulo, DocumentoVisualizado.Tipo_docum_desc_titulo_listados)); }
                        catch { }
                    }

                    // The same copy title is written into two parameters, TituloCopia and
                    // TituloCopia1, so a layout can place it in either or both slots; each write
                    // fails on its own.
                    if (!Utils.isEmpty(copia_titulo))
                    {
                        try
                        {
                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroTituloCopia, copia_titulo));
                        }
                        catch { }

                        try
                        {
                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroTituloCopia1, copia_titulo));
                        }
                        catch { }
                    }

                    // The duplicate copy title goes to a third parameter and is independent of the
                    // first copy title.
                    if (!Utils.isEmpty(copia_titulo_duplicado))
                    {
                        try
                        {
                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroTituloCopia2, copia_titulo_duplicado));
                        }
                        catch { }
                    }
                    #endregion

                    #region Impreso

                    // The preformatted number is preferred; when it is empty the raw Impreso value
                    // is used through NumeroSinComas, but only when greater than zero, so a zero
                    // number leaves the parameter unset.
                    try
                    {
                        if (!Utils.isEmpty(DocumentoVisualizado.Impreso_formateado))
                        {
                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroImpreso_params, DocumentoVisualizado.Impreso_formateado));
                        }
                        else if (DocumentoVisualizado.Impreso > 0)
                        {
                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroImpreso_params, Utils.NumeroSinComas(DocumentoVisualizado.Impreso)));
                        }
                    }
                    catch { }

                    #endregion

                    #region Fecha documento

                    // This write has no try, so the loaded definition must declare the date
                    // parameter: if it does not, the exception leaves CargarReporte and nothing
                    // after this point is set or refreshed.
                    reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroFecha, Utils.concatFecha(DocumentoVisualizado.Fecha, Configuracion.CFechaLarga8Digitos)));

                    try
                    {
                        // The short form of the same date goes into a second parameter; its
                        // absence from the layout is tolerated.
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroFecha2, Utils.concatFecha(DocumentoVisualizado.Fecha, Configuracion.CFechaCorta)));
                    }
                    catch { }

                    // DateTime.MinValue marks an unset creation date, in which case the third date
                    // parameter is not sent.
                    if (DocumentoVisualizado.Fecha_creacion != DateTime.MinValue)
                    {
                        try
                        {
                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroFecha3, Utils.concatFecha(DocumentoVisualizado.Fecha_creacion, Configuracion.CFechaLarga8Digitos)));
                        }
                        catch { }
                    }

                    #endregion

                    #region CUIT Y Iva del Emisor Destino
                    // CUIT del emisor destino
                    if (Configuracion.Parametros.Cuit > 0)
                    {
                        // The company CUIT is sent only when positive. Like the next few writes it
                        // has no try, so the layout has to declare the parameter.
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroCuit, Configuracion.Parametros.Cuit.ToString()));
                    }

                    // Ingresos brutos del emisor destino
                    if (!Utils.isEmpty(Configuracion.Parametros.Ingresos_brutos))
                    {
                        // Gross-income registration text is sent only when configured; an empty
                        // value leaves the parameter unset.
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroIiBb_params, Configuracion.Parametros.Ingresos_brutos));
                    }

                    // Inicio de actividad
                    reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroInicioActividades, Utils.concatFecha(Configuracion.Parametros.Inicio_actividades, Configuracion.CFechaCorta)));

                    // Condición de venta
                    if (!Utils.isEmpty(DocumentoVisualizado.Condicion_venta))
                    {
                        // Sale condition is sent only when the document carries one; the write has
                        // no try, so the layout must declare it.
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroCondicionVenta, DocumentoVisualizado.Condicion_venta));
                    }
                    #endregion

                    // The point-of-sale block covers receiver code and phone, electronic/fiscal
                    // data, and the tail lines; without a point of sale all of it is skipped.
                    if (DocumentoVisualizado.Punto_venta != null)
                    {
                        #region Código del receptor
                        // Receiver code and phone are added only on the ticket (roll) sizes. Only
                        // quotes, invoices, credit notes and delivery notes can
                        // enable them.
                        if (DocumentoVisualizado.Punto_venta.TamanoImpresion == Objetos.PuntoVenta.TamanosImpresionElectronica.Comandera80 || DocumentoVisualizado.Punto_venta.TamanoImpresion == Objetos.PuntoVenta.TamanosImpresionElectronica.Comandera58)
                        {
                            // Both flags start false, so document types not listed in the switch
                            // below never get the receiver code or phone added.
                            bool imprimirCodigo = false;
                            bool imprimirDomTel = false;

                            // Each listed type reads its own pair of configuration switches;
                            // invoices and credit notes share the invoice pair.
                            switch (DocumentoVisualizado.Tipo_docum)
                            {
                                case (int)Objetos.Documento.TipoDocum.Presupuesto:
                                    if (Configuracion.Parametros.PresupuestosImprimirCodigoCliente) { imprimirCodigo = true; }
                                    if (Configuracion.Parametros.PresupuestosImprimirTelefonoCliente) { imprimirDomTel = true; }
                                    break;
                                case (int)Objetos.Documento.TipoDocum.Factura:
                                case (int)Objetos.Documento.TipoDocum.NotaCredito:
                                    if (Configuracion.Parametros.FacturasImprimirCodigoCliente) { imprimirCodigo = true; }
                                    if (Configuracion.Parametros.FacturasImprimirTelefonoCliente) { imprimirDomTel = true; }
                                    break;
                                case (int)Objetos.Documento.TipoDocum.Remito:
                                    if (Configuracion.Parametros.RemitosImprimirCodigoCliente) { imprimirCodigo = true; }
                                    if (Configuracion.Parametros.RemitosImprimirTelefonoCliente) { imprimirDomTel = true; }
                                    break;
                            }

                            // The receiver code is inserted into both the name stored on the
                            // document and the current entity's name through
                            // PonerCodigoEnRSocial_AROperador. These fields are changed on the
                            // object itself, so the receiver parameter set further down shows the
                            // code, and a second load of the same document inserts it again.
                            if (imprimirCodigo)
                            {
                                if (DocumentoVisualizado.Entidad != null)
                                {
                                    if (!Utils.isEmpty(DocumentoVisualizado.Entidad.Codigo))
                                    {
                                        if (!Utils.isEmpty(DocumentoVisualizado.Entidad_rsocial)) { DocumentoVisualizado.Entidad_rsocial = Utils.PonerCodigoEnRSocial_AROperador(DocumentoVisualizado.Entidad.Codigo, DocumentoVisualizado.Entidad_rsocial); }
                                        if (!Utils.isEmpty(DocumentoVisualizado.Entidad.Rsocial)) { DocumentoVisualizado.Entidad.Rsocial = Utils.PonerCodigoEnRSocial_AROperador(DocumentoVisualizado.Entidad.Codigo, DocumentoVisualizado.Entidad.Rsocial); }
                                    }
                                }
                            }
                            // The phone chosen here is appended to the receiver addresses, which
                            // are later sent as the receiver address parameter.
                            if (imprimirDomTel)
                            {
                                if (DocumentoVisualizado.Entidad != null)
                                {
                                    if (DocumentoVisualizado.Entidad.Telefonos != null)
                                    {
                                        if (DocumentoVisualizado.Entidad.Telefonos.Count > 0)
                                        {
                                            string telefonoMostrar = string.Empty;

                                            // With exactly one phone its number is used whatever
                                            // its type.
                                            if (DocumentoVisualizado.Entidad.Telefonos.Count == 1) { telefonoMostrar = DocumentoVisualizado.Entidad.Telefonos.ElementAt(0).Numero; }
                                            else
                                            {
                                                string movil = string.Empty;
                                                string particular = string.Empty;
                                                string laboral = string.Empty;
                                                string fax = string.Empty;

                                                // Groups numbers by the lower-cased type name; every
                                                // phone needs a Tipo with a non-null Nombre here,
                                                // because this block has no try and a null would end
                                                // the whole method. Types other than the four listed
                                                // are ignored.
                                                foreach (EntidadTelefono telefono in DocumentoVisualizado.Entidad.Telefonos)
                                                {
                                                    switch (telefono.Tipo.Nombre.ToLower())
                                                    {
                                                        case "movil":
                                                            movil = Utils.ConcatenarTelefono(movil, telefono.Numero);
                                                            break;
                                                        case "particular":
                                                            particular = Utils.ConcatenarTelefono(particular, telefono.Numero);
                                                            break;
                                                        case "laboral":
                                                            laboral = Utils.ConcatenarTelefono(laboral, telefono.Numero);
                                                            break;
                                                        case "fax":
                                                            fax = Utils.ConcatenarTelefono(fax, telefono.Numero);
                                                            break;
                                                    }
                                                }

                                                // Priority is movil, then particular, then laboral,
                                                // then fax: for phones {laboral X, movil Y} the text
                                                // from the movil group, built from Y, is shown.
                                                if (!Utils.isEmpty(movil)) { telefonoMostrar = movil; }
                                                else if (!Utils.isEmpty(particular)) { telefonoMostrar = particular; }
                                                else if (!Utils.isEmpty(laboral)) { telefonoMostrar = laboral; }
                                                else if (!Utils.isEmpty(fax)) { telefonoMostrar = fax; }

                                                // When no phone matched any of the four types, the
                                                // first phone's number is used so that something is
                                                // still shown.
                                                if (Utils.isEmpty(telefonoMostrar)) { telefonoMostrar = DocumentoVisualizado.Entidad.Telefonos.ElementAt(0).Numero; }
                                            }

                                            // The phone is added only to an address that is
                                            // already non-empty; a receiver without an address
                                            // shows no phone. Repeated loads append it again
                                            // because the document field itself is changed.
                                            if (!Utils.isEmpty(DocumentoVisualizado.Entidad_domicilio))
                                            {
                                                DocumentoVisualizado.Entidad_domicilio += Configuracion.Constantes.Separadores.Guion + telefonoMostrar; // al entidad_domicilio se lo agrega un guion, porque el domicilio de quien recibe y el telefono son parte de un mismo dato
                                            }
                                            // The current entity's address gets the same suffix,
                                            // covering the fallback used when the document has no
                                            // stored address.
                                            if (!Utils.isEmpty(DocumentoVisualizado.Entidad.Domicilio))
                                            {
                                                DocumentoVisualizado.Entidad.Domicilio += Configuracion.Constantes.Separadores.Guion + telefonoMostrar;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion

                        #region Electrónica

                        // Electronic, fiscal and unspecified emission types fill different ticket
                        // data; any other value adds nothing here.
                        switch (DocumentoVisualizado.Punto_venta.Tipo_emision)
                        {
                            case (short)Objetos.PuntoVenta.TipoEmision.Electronica:
                                string concepto = string.Empty;
                                // Product and service concepts use the enum member name as the
                                // text, the mixed concept uses a translated word, and any other
                                // value leaves the concept empty so its parameter is not sent.
                                switch (DocumentoVisualizado.Concepto_AFIP_FE)
                                {
                                    case (short)Documento.ConceptoAFIP.Producto:
                                        concepto = Documento.ConceptoAFIP.Producto.ToString();
                                        break;
                                    case (short)Documento.ConceptoAFIP.Servicio:
                                        concepto = Documento.ConceptoAFIP.Servicio.ToString();
                                        break;
                                    case (short)Documento.ConceptoAFIP.ProductoServicio:
                                        concepto = Traducciones.TGInformePreImpreso.Mixto;
                                        break;
                                }
                                // Documents of regime rg_5321_2023 show the reported CBU when
                                // present and a payment legend; the comparison casts both sides to
                                // int.
                                if ((int)DocumentoVisualizado.Regimen == (int)Documento.RegimenDocumento.rg_5321_2023)
                                {
                                    if (!Utils.isEmpty(DocumentoVisualizado.Cbu_informado))
                                    {
                                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroCbu, DocumentoVisualizado.Cbu_informado));
                                    }

                                    // The legend starts with Traducciones.TC.arca_1_2, and only
                                    // invoices get Traducciones.TC.e_pago appended after it.
                                    string txtMostrar = Traducciones.TC.arca_1_2;
                                    if (DocumentoVisualizado.Tipo_docum == (int)Documento.TipoDocum.Factura)
                                    {
                                        txtMostrar = string.Concat(txtMostrar, Traducciones.TC.e_pago);
                                    }
                                    reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroPago, txtMostrar));
                                }

                                // An empty concept means an unrecognised Concepto_AFIP_FE value,
                                // and the concept parameter is then left unset.
                                if (!Utils.isEmpty(concepto))
                                {
                                    try
                                    { reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroConceptoAFIP, concepto)); }
                                    catch { }
                                }

                                // Only the two ticket sizes get the barcode text and the
                                // payment/balance breakdown; other sizes of electronic documents
                                // skip this block.
                                try
                                {
                                    switch (DocumentoVisualizado.Punto_venta.TamanoImpresion)
                                    {
                                        case Objetos.PuntoVenta.TamanosImpresionElectronica.Comandera80:
                                        case Objetos.PuntoVenta.TamanosImpresionElectronica.Comandera58:
                                            // Called for ticket formats of electronic, fiscal and
                                            // unspecified emission; it runs before the barcode and
                                            // balance data are added.
                                            CompletarDatosFormatoTicket();

                                            try
                                            {
                                                // The barcode text joins the type description, a
                                                // number marker, the letter, a separator, the AFIP
                                                // code padded to two digits with '0' (code 6 becomes
                                                // "06"), another marker and the formatted number.
                                                string codigo_barras = string.Concat(
                                                   DocumentoVisualizado.Tipo_docum_desc,
                                                   Traducciones.TGLibImpreHasar.codigo_numero,
                                                   DocumentoVisualizado.Letra,
                                                   Traducciones.TGLibImpreHasar.bajo_guion_cod,
                                                   Configuracion.CompletarConCaracter(DocumentoVisualizado.Codigo_Comprobante_AFIP, 2, '0'),
                                                   Traducciones.TC.condic_nro_doc,
                                                   DocumentoVisualizado.Impreso_formateado);

                                                // The ticket sizes replace the marker after
                                                // the type description with a single space.
                                                if (DocumentoVisualizado.Punto_venta.TamanoImpresion == Objetos.PuntoVenta.TamanosImpresionElectronica.Comandera80 || DocumentoVisualizado.Punto_venta.TamanoImpresion == Objetos.PuntoVenta.TamanosImpresionElectronica.Comandera58)
                                                {
                                                    codigo_barras = string.Concat(
                                                       DocumentoVisualizado.Tipo_docum_desc,
                                                       Configuracion.Constantes.Separadores.Espacio,
                                                       DocumentoVisualizado.Letra,
                                                       Traducciones.TGLibImpreHasar.bajo_guion_cod,
                                                       Configuracion.CompletarConCaracter(DocumentoVisualizado.Codigo_Comprobante_AFIP, 2, '0'),
                                                       Traducciones.TC.condic_nro_doc,
                                                       DocumentoVisualizado.Impreso_formateado);
                                                }

                                                try
                                                {
                                                    reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroCodigoBarra_params, codigo_barras));
                                                }
                                                catch { }
                                            }
                                            catch { }

                                            try
                                            {
                                                // The balance title defaults to the translated saldo
                                                // text and is replaced by the point of sale's
                                                // Linea_saldo_pendiente when set;
                                                // MatchesBalanceTitle is then used as the filter for
                                                // an existing balance row.
                                                BalanceFilter ticket = new BalanceFilter();
                                                ticket.titulo_saldo = Traducciones.TC.saldo;

                                                // A null payment list is replaced by an empty
                                                // BindingList so the filtering, counting, adding and
                                                // data-source registration below work on a real
                                                // list.
                                                if (DocumentoVisualizado.Pagos == null)
                                                {
                                                    DocumentoVisualizado.Pagos = new System.ComponentModel.BindingList<DocumentoPago>();
                                                }

                                                if (!Utils.isEmpty(DocumentoVisualizado.Punto_venta.Linea_saldo_pendiente))
                                                {
                                                    ticket.titulo_saldo = DocumentoVisualizado.Punto_venta.Linea_saldo_pendiente;
                                                }

                                                // At most one payment matching the balance title is
                                                // removed, such as a balance row added by an earlier
                                                // load of this document, so it is not counted as a
                                                // real payment when the totals are recomputed.
                                                var objFormaPago = DocumentoVisualizado.Pagos.Where(ticket.MatchesBalanceTitle).FirstOrDefault();

                                                if (objFormaPago != null)
                                                {
                                                    DocumentoVisualizado.Pagos.Remove(objFormaPago);
                                                }

                                                // saldoPago starts at the document total and each
                                                // payment is subtracted from it. Example: total 1000
                                                // with payments 600 and 500 gives totalPagado 1100
                                                // and saldoPago -100.
                                                decimal totalPagado = 0.0M;
                                                decimal saldoPago = DocumentoVisualizado.Total;
                                                decimal vuelto = 0.0M;

                                                if (DocumentoVisualizado.Pagos.Count > 0)
                                                {
                                                    foreach (DocumentoPago pago in DocumentoVisualizado.Pagos)
                                                    {
                                                        totalPagado = decimal.Add(totalPagado, pago.Monto);
                                                        saldoPago = decimal.Subtract(saldoPago, pago.Monto);
                                                    }

                                                    // Change is totalPagado minus Total whenever they
                                                    // differ, so with total 1000 and a single payment of
                                                    // 300 it becomes -700; with no payments it stays 0.
                                                    if (!decimal.Equals(totalPagado, DocumentoVisualizado.Total)) { vuelto = decimal.Subtract(totalPagado, DocumentoVisualizado.Total); }
                                                }

                                                // Any non-zero balance, negative ones included, is
                                                // added to the list as a pseudo-payment named with
                                                // the balance title and amount saldoPago, and the
                                                // title and formatted amount are also sent as two
                                                // parameters.
                                                if (!decimal.Equals(saldoPago, 0.0M))
                                                {
                                                    DocumentoVisualizado.Pagos.Add(new DocumentoPago()
                                                    {
                                                        Mediopago = new MedioPago()
                                                        {
                                                            Nombre = ticket.titulo_saldo
                                                        },
                                                        Monto = saldoPago
                                                    });

                                                    reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroConceptoAFIP_params, ticket.titulo_saldo));
                                                    reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroEncabezado1_status, Utils.FormatearNumeroSiEsPago(saldoPago)));
                                                }

                                                // The change parameter is sent even when it is 0,
                                                // formatted through FormatearNumeroSiEsPago.
                                                reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroEncabezado2_params, Utils.FormatearNumeroSiEsPago(vuelto)));
                                                // The payment list, including any balance row just
                                                // added, becomes the payments dataset under the name
                                                // held in NombreParametroPago.
                                                reportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource(Utils.NombreParametroPago, DocumentoVisualizado.Pagos));
                                            }
                                            catch { }
                                            break;
                                    }
                                }
                                catch { }
                                break;
                            // Fiscal points of sale only complete the ticket data, whatever their
                            // print size.
                            case (short)Objetos.PuntoVenta.TipoEmision.Fiscal:
                                CompletarDatosFormatoTicket();
                                break;
                            // For points of sale without an emission type, only the ticket sizes
                            // are handled: VAT is sent as its own parameter when non-zero, then
                            // the ticket data is completed.
                            case (short)Objetos.PuntoVenta.TipoEmision.SinEspecificar:
                                switch (DocumentoVisualizado.Punto_venta.TamanoImpresion)
                                {
                                    case Objetos.PuntoVenta.TamanosImpresionElectronica.Comandera80:
                                    case Objetos.PuntoVenta.TamanosImpresionElectronica.Comandera58:
                                        if (!decimal.Equals(DocumentoVisualizado.Iva, decimal.Zero))
                                        {
                                            try
                                            { reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroIVA_params, Utils.FormatearNumero(DocumentoVisualizado.Iva))); }
                                            catch { }
                                        }

                                        CompletarDatosFormatoTicket();
                                        break;
                                }
                                break;
                        }

                        #endregion

                        #region Cola informativa (linea 1 y 2)

                        try
                        {
                            if (!Utils.isEmpty(DocumentoVisualizado.Punto_venta.Linea_cola1))
                            {
                                reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroReferencia, DocumentoVisualizado.Punto_venta.Linea_cola1));
                            }

                            if (!Utils.isEmpty(DocumentoVisualizado.Punto_venta.Linea_cola2))
                            {
                                reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroReferencia1, DocumentoVisualizado.Punto_venta.Linea_cola2));
                            }
                        }
                        catch { }

                        #endregion
                    }

                    #region Fecha de servicio

                    // Service dates are sent only when Servicio_desde differs from Utils.DateNulo:
                    // the first period joins the start date (long format), a dash and the end date
                    // (short format), and the second holds the due date.
                    if (!Utils.isEmpty(DocumentoVisualizado.Servicio_desde, Utils.DateNulo))
                    {
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroPeriodo1, string.Concat(Utils.concatFecha(DocumentoVisualizado.Servicio_desde, Configuracion.CFechaLarga), Configuracion.Constantes.Separadores.Guion, Utils.concatFecha(DocumentoVisualizado.Servicio_hasta, Configuracion.CFechaCorta))));
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroPeriodo2, Utils.concatFecha(DocumentoVisualizado.Servicio_vto, Configuracion.CFechaCorta)));
                    }

                    #endregion

                    #region Datos de los Objetos Extra
                    //*** Objeto Entidad ***
                    #region Desde documento (entidad al momento de emitirlo)

                    if ((DocumentoVisualizado.Entidad_rsocial != null) && !Utils.isEmpty(DocumentoVisualizado.Entidad_rsocial))
                    {
                        // The receiver name saved on the document wins over the current entity's
                        // name (FormatearRSocial is called with true for the saved one and false
                        // for the entity's); with neither, "-" is sent so the field is never left
                        // unset.
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroDatosReceptor, Utils.FormatearRSocial(DocumentoVisualizado.Entidad_rsocial, null, true)));
                    }
                    else if (DocumentoVisualizado.Entidad != null && !Utils.isEmpty(DocumentoVisualizado.Entidad.Rsocial))
                    {
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroDatosReceptor, Utils.FormatearRSocial(DocumentoVisualizado.Entidad.Rsocial, null, false)));
                    }
                    else { reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroDatosReceptor, "-")); }

                    if ((DocumentoVisualizado.Entidad_domicilio != null) && !Utils.isEmpty(DocumentoVisualizado.Entidad_domicilio))
                    {
                        // The saved address is preferred over the current entity's address and is
                        // sent with the first letters capitalised; with neither, the parameter is
                        // not set.
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroDomicilioEntidad, Utils.primerasLetrasMayus(DocumentoVisualizado.Entidad_domicilio)));
                    }
                    else if (DocumentoVisualizado.Entidad != null && !Utils.isEmpty(DocumentoVisualizado.Entidad.Domicilio))
                    {
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroDomicilioEntidad, Utils.primerasLetrasMayus(DocumentoVisualizado.Entidad.Domicilio)));
                    }

                    // The saved CUIT is used when positive, otherwise the entity's CUIT when
                    // positive; zero on both leaves the parameter unset.
                    if (DocumentoVisualizado.Entidad_cuit > 0)
                    {
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroCuit1, DocumentoVisualizado.Entidad_cuit.ToString()));
                    }
                    else if (DocumentoVisualizado.Entidad != null && DocumentoVisualizado.Entidad.Cuit > 0)
                    {
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroCuit1, DocumentoVisualizado.Entidad.Cuit.ToString()));
                    }

                    // VAT text: the saved non-empty text first, otherwise the entity's
                    // Tipo_inscripcion looked up in InscripcionTributaria_AR; this write has no
                    // try, so a failed lookup ends the method.
                    if ((DocumentoVisualizado.Entidad_iva != null) && !Utils.isEmpty(DocumentoVisualizado.Entidad_iva))
                    {
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroIvaEntidad, DocumentoVisualizado.Entidad_iva));
                    }
                    else if (DocumentoVisualizado.Entidad != null && DocumentoVisualizado.Entidad.Tipo_inscripcion > 0)
                    {
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroIvaEntidad, Configuracion.InscripcionTributaria_AR[DocumentoVisualizado.Entidad.Tipo_inscripcion]));
                    }

                    // The informational VAT parameter takes the saved text even when it is empty,
                    // as long as it is not null, then the entity's type, and finally falls back to
                    // the entry for Configuracion._InscripcionTributariaID_AR.CF, so it is filled
                    // whenever the lookup succeeds.
                    try
                    {
                        if (DocumentoVisualizado.Entidad_iva != null)
                        {
                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroInformacionIvaEntidad, DocumentoVisualizado.Entidad_iva));
                        }
                        else if (DocumentoVisualizado.Entidad != null && DocumentoVisualizado.Entidad.Tipo_inscripcion > 0)
                        {
                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroInformacionIvaEntidad, Configuracion.InscripcionTributaria_AR[DocumentoVisualizado.Entidad.Tipo_inscripcion]));
                        }
                        else
                        {
                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroInformacionIvaEntidad, Configuracion.InscripcionTributaria_AR[(sbyte)Configuracion._InscripcionTributariaID_AR.CF]));
                        }
                    }
                    catch { }
                    #endregion

                    //*** Tributos Asociados ***
                    List<TransparenciaFiscal27743> rg_27743 = new List<TransparenciaFiscal27743>();

                    #region 27743/2024

                    // Tax-transparency amounts are filled only when the country is CO and the
                    // document has Rg_5614; otherwise the list stays empty but is still registered
                    // as a data source below.
                    if (Configuracion.Pais == Configuracion.Paises.CO)
                    {
                        bool omitir_trans_27743 = false;

                        if (DocumentoVisualizado.Rg_5614)
                        {
                            rg_27743 = DocumentoNegocio.ObtenerImpuestosTransparenciaFiscal27743(DocumentoVisualizado);

                            foreach (TransparenciaFiscal27743 imp in rg_27743)
                            {
                                // A single tax with a zero total is enough to set the omission
                                // flag; the flag never goes back to false within the loop.
                                if (decimal.Equals(imp.Total, 0) && !omitir_trans_27743) { omitir_trans_27743 = true; }

                                // Only the two literal tax names listed are sent as parameters,
                                // each formatted with the system numeric format; any other name is
                                // ignored.
                                switch (imp.Impuesto)
                                {
                                    case "IARFU":
                                        try { reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroiarfu, Utils.FormatearNumero(imp.Total, Configuracion.FormatoNumericoSistema))); }
                                        catch { }
                                        break;
                                    case "IVFU":
                                        try { reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroivfu, Utils.FormatearNumero(imp.Total, Configuracion.FormatoNumericoSistema))); }
                                        catch { }
                                        break;
                                }
                            }

                            // When any amount was zero, the omission legend
                            // Traducciones.TC.afip_solicita_no is sent in its own parameter.
                            if (omitir_trans_27743)
                            {
                                try
                                { reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroTransparenciaOmitida, Traducciones.TC.afip_solicita_no)); }
                                catch { }
                            }
                        }
                    }

                    #endregion

                    // Registering the list even when empty gives the layout's tax dataset a source
                    // with zero rows, so no rows are shown.
                    try { reportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource(Utils.NombreParametroImpuestos, rg_27743)); }
                    catch { }

                    // Orders and receipts get their payments and the documents the receipt
                    // settles; other types skip this block.
                    switch (DocumentoVisualizado.Tipo_docum)
                    {
                        case (short)Documento.TipoDocum.Pedido:
                        case (short)Documento.TipoDocum.Recibo:
                            #region Pagos

                            try
                            {
                                // Associated payments are loaded only when the document has none,
                                // so payments already present on the document, such as ones
                                // attached by the caller, are kept.
                                if (DocumentoVisualizado.Pagos == null || DocumentoVisualizado.Pagos.Count == 0)
                                {
                                    DocumentoVisualizado.Pagos = new System.ComponentModel.BindingList<DocumentoPago>(DocumentoNegocio.CargarPagosAsociados(DocumentoVisualizado, true, true));
                                }

                                reportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource(Utils.NombreParametroPago, DocumentoVisualizado.Pagos));
                            }
                            catch { }

                            try
                            {
                                // For each payment whose means has Id_relacion at or above
                                // CidUnivocoMinimo, the related account is loaded; when its
                                // composition is Pagos_Ordenes_Pago_Asociado the cheque and
                                // related-entity parameters are set. With several such payments
                                // the last one wins, because each overwrites the same parameters.
                                foreach (DocumentoPago pago in DocumentoVisualizado.Pagos)
                                {
                                    if (pago.Mediopago != null)
                                    {
                                        if (pago.Mediopago.Id_relacion >= Configuracion.CidUnivocoMinimo)
                                        {
                                            if (CuentasNegocio.ObtenerCuenta(new Cuenta(), CuentasNegocio.ObtenerCuentaPor.Id, pago.Mediopago.Id_relacion).Tipo_composicion == (short)Cuenta.TipoComposicion.Pagos_Ordenes_Pago_Asociado)
                                            {
                                                // The cheque label joins the emission value turned
                                                // into an integer, a number marker and the payment
                                                // number padded to six digits with '0' (123 becomes
                                                // "000123").
                                                int NroEmision = (int)Utils.convertirAIntParaCalculo(pago.Emision);
                                                string NroCheque = Utils.concatenar(NroEmision.ToString(), Traducciones.TGInformePreImpreso.condicion_nro, Configuracion.CompletarConCaracter(pago.Numero, 6, '0'));

                                                try
                                                {
                                                    reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroNumeroCheque, NroCheque));
                                                    reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroFechaCheque, Utils.concatFecha(pago.Emision, Configuracion.CFechaLarga8Digitos)));
                                                }
                                                catch { }

                                                // These three writes sit outside the inner try, so a
                                                // failure ends the payment loop through the outer
                                                // catch.
                                                reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroEntidadRelacion, pago.Entidad));
                                                reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroEntidadRelacion1, pago.Rsocial));
                                                reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroEntidadRelacion2, Utils.FormatearNumero(pago.Monto)));
                                            }
                                        }
                                    }
                                }
                            }
                            catch { }
                            #endregion

                            #region Consultar documentos de pago

                            try
                            {
                                // Loads the documents this receipt is applied to; they become the
                                // imputed-documents dataset.
                                List<Documento> document_rec_ods = DocumentoNegocio.CargarDocumentosImputadosPorRecibo(DocumentoVisualizado);

                                if (document_rec_ods != null)
                                {
                                    // With no imputed documents a single synthetic row is added:
                                    // the receipt's total, zero imputed, pending equal to the
                                    // total and the pago_total description, so the dataset never
                                    // shows an empty table.
                                    if (document_rec_ods.Count == 0)
                                    {
                                        Documento doc_total = new Documento();
                                        doc_total.Total = DocumentoVisualizado.Total;
                                        doc_total.Monto_imputado_por_padre = 0;
                                        doc_total.Pendiente = doc_total.Total;
                                        doc_total.SetearDescripcionCortaPersonalizada(Traducciones.TC.pago_total);

                                        document_rec_ods.Add(doc_total);
                                    }
                                    else
                                    {
                                        string Comprobante = string.Empty;
                                        decimal neto = 0.0M;
                                        short nro = 1;
                                        int cant = document_rec_ods.Count;

                                        // nro starts at 1 and is incremented before the check, so
                                        // a comma follows every number except the last: with three
                                        // documents the checks are 2≤3, 3≤3 and 4≤3, giving two
                                        // commas.
                                        foreach (Documento docu in document_rec_ods)
                                        {
                                            nro += 1;
                                            Comprobante = Utils.concatenar(Comprobante, docu.Impreso_formateado);
                                            // The net amount sums Subtotal_neto over all imputed
                                            // documents and is sent formatted next to the joined
                                            // numbers.
                                            neto = decimal.Add(neto, docu.Subtotal_neto);

                                            if (nro <= cant) { Comprobante = Utils.concatenar(Comprobante, Traducciones.TC.e_coma); }
                                        }

                                        try
                                        {
                                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroComprobantesImputados, Comprobante));
                                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroNetoImputado, Utils.FormatearNumero(neto)));
                                        }
                                        catch { }
                                    }
                                }

                                // The list is registered even when the synthetic row was added, so
                                // the layout can rely on this dataset.
                                reportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource(Utils.NombreDataSourceDocumentosImputados, document_rec_ods));
                            }
                            catch { }

                            #endregion
                            break;
                    }

                    //*** Items ***
                    bool normalizaItems = false;

                    #region Normalizar items
                    if (DocumentoVisualizado.Punto_venta != null)
                    {
                        // Normalisation follows the point of sale's Normaliza_items setting;
                        // without a point of sale descriptions are left as they are.
                        normalizaItems = DocumentoVisualizado.Punto_venta.Normaliza_items; // si se quiere un formato con las descripciones normalizadas.
                    }
                    #endregion

                    #region Descripcion SKU cantidad
                    // Items are normalised, truncated and counted in one pass, and the list is
                    // registered only afterwards, so the report shows the changed descriptions;
                    // the changes stay on the document's item objects as well.
                    if (DocumentoVisualizado.Items != null)
                    {
                        decimal total_cantidad = decimal.Zero;
                        decimal total_sku = decimal.Zero;

                        foreach (DocumentoItem item in DocumentoVisualizado.Items)
                        {
                            if (normalizaItems)
                            {
                                if (!Utils.isEmpty(item.Descripcion))
                                {
                                    // Only non-empty descriptions are normalised, by lower-casing
                                    // through MinusculasSupSol and then capitalising the first
                                    // letter.
                                    item.Descripcion = Utils.primeraLetraMayus(Utils.MinusculasSupSol(item.Descripcion)); // para la descripcion, en general, inicia en mayusculas y se complementa con miniscula

                                    try
                                    {
                                        // The brand comes from Marca first and falls back to
                                        // Marca_actual; with neither, the description is left as
                                        // normalised.
                                        string marca = Configuracion.StringVacio;

                                        if (!Utils.isEmpty(item.Marca)) { marca = item.Marca; }
                                        if (Utils.isEmpty(marca)) { if (!Utils.isEmpty(item.Marca_actual)) { marca = item.Marca_actual; } }

                                        if (!Utils.isEmpty(marca))
                                        {
                                            // The brand is looked up in the description in the
                                            // form returned by MinusculasInicialMayusInicio and,
                                            // when found, replaced by the comma-prefixed form with
                                            // capitalised first letters, then trimmed; when not
                                            // found it is appended through ConcatenarMarca only if
                                            // DocumentosImprimirMarca is on.
                                            string reemplazarInicioComa = Utils.concatenar(Traducciones.TC.e_coma, Utils.primerasLetrasMayus(marca));
                                            string reemplazarInicioDesc = Utils.MinusculasInicialMayusInicio(reemplazarInicioComa);

                                            if (Utils.Contiene(item.Descripcion, reemplazarInicioDesc))
                                            {
                                                item.Descripcion = Utils.Reemplazar(item.Descripcion, reemplazarInicioDesc, reemplazarInicioComa).Trim();
                                            }
                                            else if (Configuracion.Parametros.DocumentosImprimirMarca) // en los items normalizados la marca se concatena aqui si se quiere mostrar y la descripcion no la incluye
                                            {
                                                item.Descripcion = Utils.ConcatenarMarca(item.Descripcion, marca);
                                            }
                                        }
                                    }
                                    catch { }
                                }
                            }

                            // max_item_chars of 0 or less disables truncation; with 20, a
                            // 32-character description keeps its first 20 characters.
                            if (max_item_chars > 0)
                            {
                                if (Configuracion.StringLen(item.Descripcion) > max_item_chars) { item.Descripcion = item.Descripcion.Substring(0, max_item_chars); }
                            }

                            // Lines with zero quantity count toward neither total. Quantities 2, 0
                            // and 3.5 give total_cantidad 5.5, and total_sku gets one
                            // Utils.Incrementar call per counted line.
                            if (!decimal.Equals(item.Cantidad, decimal.Zero))
                            {
                                total_cantidad = decimal.Add(total_cantidad, item.Cantidad);
                                total_sku = Utils.Incrementar(total_sku);
                            }
                        }

                        // Items are registered after all description changes, so the layout reads
                        // the normalised, truncated text.
                        reportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource(Utils.NombreDataSourceItems, DocumentoVisualizado.Items));

                        if (DocumentoVisualizado.Tipo_docum == (int)Documento.TipoDocum.Presupuesto && XDocSubReporte != null)
                        {
                            reportViewer1.LocalReport.SubreportProcessing += new Microsoft.Reporting.WinForms.SubreportProcessingEventHandler(PresupuestoDuplicado_SubreportProcessing);
                        }

                        try
                        {
                            // Unit totals print according to per-type switches, except delivery
                            // notes, which force them on; this try also wraps the invoice payment
                            // legend, so any failure in it skips the unit totals too.
                            bool imprimirUnidades = false;

                            switch (DocumentoVisualizado.Tipo_docum)
                            {
                                case (short)Documento.TipoDocum.Presupuesto:
                                    if (Configuracion.Parametros.PresupuestosImprimirUnidades) { imprimirUnidades = true; }
                                    break;
                                // Invoices and credit notes read Punto_venta here without a null
                                // check, so a missing point of sale lands in the surrounding catch
                                // and no unit totals are printed.
                                case (short)Documento.TipoDocum.Factura:
                                case (short)Documento.TipoDocum.NotaCredito:
                                    if (Configuracion.Parametros.FacturasImprimirUnidades) { imprimirUnidades = true; }

                                    // For invoices and credit notes, the payment-method legend
                                    // applies only to electronic or fiscal points of sale using
                                    // a ticket size, and only when the setting to print
                                    // payment methods is on.
                                    switch (DocumentoVisualizado.Punto_venta.Tipo_emision)
                                    {
                                        case (short)Objetos.PuntoVenta.TipoEmision.Electronica:
                                        case (short)Objetos.PuntoVenta.TipoEmision.Fiscal:
                                            if (DocumentoVisualizado.Punto_venta.TamanoImpresion == Objetos.PuntoVenta.TamanosImpresionElectronica.Comandera80 || DocumentoVisualizado.Punto_venta.TamanoImpresion == Objetos.PuntoVenta.TamanosImpresionElectronica.Comandera58)
                                            {
                                                try
                                                {
                                                    if (Configuracion.Parametros.FacturaImprimirMedioPago)
                                                    {
                                                        // Loads the documents related to this one by Id; the
                                                        // payment list is rebuilt from the payments of the
                                                        // receipts among them only when at least one related
                                                        // document comes back, otherwise the existing list
                                                        // is kept.
                                                        List<Documento> pagos = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.Documentos, DocumentoVisualizado.Id, null, null);

                                                        if (pagos != null && pagos.Count > 0)
                                                        {
                                                            DocumentoVisualizado.Pagos = new System.ComponentModel.BindingList<DocumentoPago>();
                                                            foreach (Documento factura in pagos)
                                                            {
                                                                if (factura.Tipo_docum == (int)Documento.TipoDocum.Recibo)
                                                                {
                                                                    foreach (DocumentoPago pago in DocumentoNegocio.CargarPagosAsociados(factura, true, true))
                                                                    {
                                                                        DocumentoVisualizado.Pagos.Add(pago);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        // A null payment list at this point throws into the
                                                        // catch, so no payment legend is printed.
                                                        int cant_pagos = DocumentoVisualizado.Pagos.Count;

                                                        if (cant_pagos > 0)
                                                        {
                                                            int pagos_imprimidos = 0;
                                                            // One payment gets the pagado_parcial lead text and
                                                            // several get pagado_algunos; each entry is means
                                                            // name, currency marker and amount, joined with " -
                                                            // ", e.g. two payments give "A… - B…".
                                                            string medio_pago = Traducciones.TC.pagado_parcial;
                                                            string pagosRecibo_extra = string.Empty;

                                                            if (cant_pagos > 1) { medio_pago = Traducciones.TC.pagado_algunos; }

                                                            foreach (DocumentoPago pago in DocumentoVisualizado.Pagos)
                                                            {
                                                                pagos_imprimidos++;

                                                                pagosRecibo_extra = Utils.concatenar(
                                                               pagosRecibo_extra,
                                                               pago.Mediopago_nombre,
                                                               Traducciones.TG.tic_tic_tui_pesos,
                                                               Utils.FormatearNumero(pago.Monto));

                                                                if (pagos_imprimidos < cant_pagos) { pagosRecibo_extra = Utils.concatenar(pagosRecibo_extra, " - "); }
                                                            }

                                                            // When unit totals are also printed, the legend
                                                            // starts on a new line through Environment.NewLine.
                                                            if (imprimirUnidades) { medio_pago = string.Concat(Environment.NewLine, medio_pago); }

                                                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroMediosPago_params, string.Concat(medio_pago, pagosRecibo_extra)));
                                                        }
                                                    }
                                                }
                                                catch { }
                                            }
                                            break;
                                    }

                                    break;
                                case (short)Documento.TipoDocum.Remito:
                                    // Delivery notes send weight and transport data, each write on
                                    // its own so a missing parameter skips only that value.
                                    try
                                    {
                                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroPeso_params, Utils.FormatearNumero(DocumentoVisualizado.Peso, Configuracion.FormatoNumericoEmpresa)));
                                    }
                                    catch { }
                                    try
                                    {
                                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroTransporteRemito2, DocumentoVisualizado.Transporte_rsocial));
                                    }
                                    catch { }
                                    try
                                    {
                                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroDomicilioTransporte1, DocumentoVisualizado.Transporte_domicilio));
                                    }
                                    catch { }
                                    try
                                    {
                                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroIibCuitTransporte, DocumentoVisualizado.Transporte_cuit.ToString()));
                                    }
                                    catch { }

                                    try
                                    {
                                        // The GS1 QR image, when present, is sent as Base64 of its
                                        // PNG bytes.
                                        System.Drawing.Image QRGS1 = DocumentoVisualizado.QRCodeGS1;

                                        if (QRGS1 != null)
                                        {
                                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroQr4_params, Convert.ToBase64String(Utils.ImageToByteArray(QRGS1, Configuracion.Constantes.Formatos.ReporteImagenes.Png))));
                                        }
                                    }
                                    catch { }

                                    // Delivery notes print unit totals regardless of
                                    // configuration.
                                    imprimirUnidades = true;
                                    break;
                            }

                            if (imprimirUnidades)
                            {
                                // The default summary uses translated labels through
                                // idioma.Traducir; both counts are formatted with the company
                                // numeric format and mask "N".
                                string totales = Utils.FormatearConMascaraConFormatoPropio(Configuracion.idioma.Traducir("RESUMEN ITEMS: "), total_sku, Configuracion.FormatoNumericoEmpresa, "N") + Utils.FormatearConMascaraConFormatoPropio(Configuracion.idioma.Traducir(", CANTIDADES: "), total_cantidad, Configuracion.FormatoNumericoEmpresa, "N");

                                // Ticket sizes replace the summary with the shorter ticket labels;
                                // this also reads Punto_venta, so a null point of sale ends up in
                                // the surrounding catch.
                                switch (DocumentoVisualizado.Punto_venta.TamanoImpresion)
                                {
                                    case Objetos.PuntoVenta.TamanosImpresionElectronica.Comandera80:
                                    case Objetos.PuntoVenta.TamanosImpresionElectronica.Comandera58:
                                        totales = Utils.FormatearConMascaraConFormatoPropio(Traducciones.TC.resumen_items_ticket, total_sku, Configuracion.FormatoNumericoEmpresa, "N") + Utils.FormatearConMascaraConFormatoPropio(Traducciones.TC.cantidades_ticket, total_cantidad, Configuracion.FormatoNumericoEmpresa, "N");
                                        break;
                                }

                                // Besides the combined summary text, both totals are also sent as
                                // separate numeric parameters.
                                try
                                { reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroTotalSku, Utils.FormatearNumero(total_sku, Configuracion.FormatoNumericoEmpresa))); }
                                catch { }

                                try
                                { reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroTotalCantidad, Utils.FormatearNumero(total_cantidad, Configuracion.FormatoNumericoEmpresa))); }
                                catch { }

                                try
                                { reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroItems, totales)); }
                                catch { }
                            }
                        }
                        catch { }
                    }
                    #endregion
                    #endregion

                    #region CAE/CAEA

                    // Test documents overwrite values already set above: the letter, the fiscal
                    // code text and both tail lines. A later SetParameters call with the same name
                    // replaces the earlier value.
                    if (DocumentoVisualizado.Es_prueba)
                    {
                        try
                        {
                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroCAE, Traducciones.TC.afip_solicita_no));
                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroLetra, Utils.concatenar(Traducciones.TC.caracter_s, DocumentoVisualizado.Letra, Traducciones.TC.copia_1)));
                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroCodigoComprobanteFiscal, "(" + Traducciones.TC.caracter_s + ")" + Traducciones.TGInformePreImpreso.copia_n + Traducciones.TC.copia_1));
                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroReferencia, Traducciones.TC.prueba_cola1));
                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroReferencia1, Traducciones.TC.prueba_cola2));
                        }
                        catch { }
                    }

                    // Rg_5003 documents get the fixed authorisation legend from
                    // Utils.ComprobanteFiscalAutorizadoPorAfip.
                    if (DocumentoVisualizado.Rg_5003)
                    {
                        try
                        { reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroDatosAFIP, Utils.ComprobanteFiscalAutorizadoPorAfip)); }
                        catch { }
                    }

                    // Observation text is sent only when present.
                    if (!Utils.isEmpty(DocumentoVisualizado.Observacion))
                    {
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroObservacion, DocumentoVisualizado.Observacion));
                    }
                    // The CAE number is sent only when positive.
                    if ((DocumentoVisualizado.Cae > 0))
                    {
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroCAE_params, DocumentoVisualizado.Cae.ToString()));
                    }

                    // DateTime.MinValue marks an unset CAE due date, in which case it is not sent.
                    if (DocumentoVisualizado.Cae_vto != DateTime.MinValue)
                    {
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroCAE_vto, Utils.concatFecha(DocumentoVisualizado.Cae_vto, Configuracion.CFechaCorta)));
                    }

                    // The barcode image bytes are sent as Base64 when present.
                    if (DocumentoVisualizado.Cae_barras_img != null)
                    {
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroImgBarras, Convert.ToBase64String(DocumentoVisualizado.Cae_barras_img)));
                    }

                    if (!Utils.isEmpty(DocumentoVisualizado.Cae_barras))
                    {
                        // The barcode text is Cae_barras followed by the check digit's text.
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroCodigoBarra, DocumentoVisualizado.Cae_barras + DocumentoVisualizado.Cae_verificador.ToString()));
                    }
                    try
                    {
                        // Reading the QR image property can throw; that case is logged and
                        // rethrown with the translated QR error message, so CargarReporte fails
                        // for the caller and the viewer is not refreshed. Errors from
                        // SetParameters itself are caught and ignored.
                        System.Drawing.Image codigo_barras_afip_img = DocumentoVisualizado.QRCodeAFIPv1;

                        if (codigo_barras_afip_img != null)
                        {
                            try
                            {
                                reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroQr2_params, Convert.ToBase64String(Utils.ImageToByteArray(codigo_barras_afip_img, Configuracion.Constantes.Formatos.ReporteImagenes.Png))));
                            }
                            catch { }
                        }
                    }
                    catch (Exception ex) { Configuracion.GrabarLogExcepcion(ex, nameof(CargarReporte)); throw new Exception(Utils.concatenar(Traducciones.TC.condic_gene_err_qr_arca, Utils.FormatException(ex))); }
                    #endregion

                    #region Montos totales

                    // i numbers the totals rows: each non-zero amount takes the next slot, sent as
                    // label and amount parameters with i appended to their names, so the rows stay
                    // contiguous. Example: discriminated VAT with gravado 100, discount 10 and VAT
                    // 21 fills slots 1, 2 and 3. At most seven slots can be used, and these writes
                    // have no try, so the layout must declare every slot a document can reach.
                    short i = 0;

                    // Iva discriminado ? Mostrar totales discriminados : mostrar subtotal
                    if (DocumentoVisualizado.Iva_discriminado)
                    {
                        #region Mostrar totales discriminados
                        //Mostrar NETO de documento
                        if (!decimal.Equals(DocumentoVisualizado.Gravado, decimal.Zero))
                        {
                            i += 1;
                            // The net row is labelled as not-taxed by default; only invoices with
                            // a non-zero VAT get the taxed-net label.
                            string Iva = Traducciones.TC.importe_ena_no_gravado;

                            if (DocumentoVisualizado.Tipo_docum == (int)Documento.TipoDocum.Factura)
                            {
                                if (DocumentoVisualizado.Iva_discriminado)
                                {
                                    if (!decimal.Equals(DocumentoVisualizado.Iva, decimal.Zero))
                                    {
                                        Iva = Utils.concatenar(Traducciones.TC.e_neto_gravado);
                                    }
                                }
                            }

                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.concatenar(Utils.NombreParametroTotalesEtiqueta, i.ToString()), Iva));
                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.concatenar(Utils.NombreParametroTotalesImporte, i.ToString()), Utils.FormatearNumero(DocumentoVisualizado.Gravado)));
                        }

                        if (!decimal.Equals(DocumentoVisualizado.No_gravado, decimal.Zero))
                        {
                            i += 1;
                            // The not-taxed amount takes its own slot only in the discriminated
                            // case.
                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.concatenar(Utils.NombreParametroTotalesEtiqueta, i.ToString()), Traducciones.TGInformePreImpreso.no_gravado));
                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.concatenar(Utils.NombreParametroTotalesImporte, i.ToString()), Utils.FormatearNumero(DocumentoVisualizado.No_gravado)));
                        }
                        #endregion
                    }
                    else if (!decimal.Equals(DocumentoVisualizado.Subtotal, decimal.Zero))
                    {
                        // Without discriminated VAT a non-zero subtotal fills one slot, labelled
                        // with the taxed-net text.
                        i += 1;
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.concatenar(Utils.NombreParametroTotalesEtiqueta, i.ToString()), Utils.concatenar(Traducciones.TC.e_neto_gravado)));
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.concatenar(Utils.NombreParametroTotalesImporte, i.ToString()), Utils.FormatearNumero(DocumentoVisualizado.Subtotal)));
                    }

                    // Descuento
                    if (!decimal.Equals(DocumentoVisualizado.Descuento, decimal.Zero))
                    {
                        i += 1;
                        // The percentage is computed from Subtotal against Subtotal_neto when VAT
                        // is discriminated and against Total otherwise, rounded to Decimales_p
                        // places.
                        decimal PorcentageDescuento = decimal.Zero;
                        if (DocumentoVisualizado.Iva_discriminado)
                        {
                            PorcentageDescuento = Utils.redondear(Utils.obtenerVariantePorcentaje(DocumentoVisualizado.Subtotal, DocumentoVisualizado.Subtotal_neto), Configuracion.Parametros.Decimales_p);
                        }
                        else
                        {
                            PorcentageDescuento = Utils.redondear(Utils.obtenerVariantePorcentaje(DocumentoVisualizado.Subtotal, DocumentoVisualizado.Total), Configuracion.Parametros.Decimales_p);
                        }

                        if (DocumentoVisualizado.Iva_discriminado)
                        {
                            // The percentage appears in the discount label only when VAT is
                            // discriminated and DocumentosImprimirDescuentoGral is on; otherwise
                            // only the plain discount text is shown.
                            if (Configuracion.Parametros.DocumentosImprimirDescuentoGral)
                            {
                                reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.concatenar(Utils.NombreParametroTotalesEtiqueta, i.ToString()), Utils.concatenar(Traducciones.TC.bonif_descuento, Utils.FormatearNumero(PorcentageDescuento, Configuracion.Parametros.Decimales_p.ToString()), Configuracion.Constantes.Caracteres.Porcentaje)));
                            }
                            else
                            {
                                reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.concatenar(Utils.NombreParametroTotalesEtiqueta, i.ToString()), Traducciones.TC.bonif_descuento));
                            }
                        }
                        else
                        {
                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.concatenar(Utils.NombreParametroTotalesEtiqueta, i.ToString()), Traducciones.TC.bonif_descuento));
                        }

                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.concatenar(Utils.NombreParametroTotalesImporte, i.ToString()), Utils.FormatearNumero(DocumentoVisualizado.Descuento)));
                    }

                    // Recargo
                    if (!decimal.Equals(DocumentoVisualizado.Recargo, decimal.Zero))
                    {
                        i += 1;
                        // The surcharge percentage uses the same computation as the discount, and
                        // it is added to the label whenever VAT is discriminated.
                        decimal PorcentageDescuento = decimal.Zero;
                        if (DocumentoVisualizado.Iva_discriminado)
                        {
                            PorcentageDescuento = Utils.redondear(Utils.obtenerVariantePorcentaje(DocumentoVisualizado.Subtotal, DocumentoVisualizado.Subtotal_neto), Configuracion.Parametros.Decimales_p);
                        }
                        else
                        {
                            PorcentageDescuento = Utils.redondear(Utils.obtenerVariantePorcentaje(DocumentoVisualizado.Subtotal, DocumentoVisualizado.Total), Configuracion.Parametros.Decimales_p);
                        }

                        if (DocumentoVisualizado.Iva_discriminado)
                        {
                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.concatenar(Utils.NombreParametroTotalesEtiqueta, i.ToString()), Utils.concatenar(Traducciones.TC.interes_conceptos_financieros + Utils.FormatearNumero(PorcentageDescuento, Configuracion.Parametros.Decimales_p.ToString()), Configuracion.Constantes.Caracteres.Porcentaje)));
                        }
                        else
                        {
                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.concatenar(Utils.NombreParametroTotalesEtiqueta, i.ToString()), Traducciones.TC.interes_conceptos_financieros));
                        }

                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.concatenar(Utils.NombreParametroTotalesImporte, i.ToString()), Utils.FormatearNumero(DocumentoVisualizado.Recargo)));
                    }

                    // Iva
                    if (!decimal.Equals(DocumentoVisualizado.Iva, decimal.Zero))
                    {
                        // VAT gets its own slot when non-zero, in both the discriminated and the
                        // plain layouts.
                        i += 1;
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.concatenar(Utils.NombreParametroTotalesEtiqueta, i.ToString()), Traducciones.TC.iva_cater));
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.concatenar(Utils.NombreParametroTotalesImporte, i.ToString()), Utils.FormatearNumero(DocumentoVisualizado.Iva)));
                    }

                    // Percepción
                    if (!decimal.Equals(DocumentoVisualizado.Percepciones, decimal.Zero))
                    {
                        i += 1;
                        // The perception percentage compares Subtotal_neto with Subtotal_neto plus
                        // Percepciones; it is used only in the municipal-tax label.
                        decimal percepcion_porc = Utils.redondear(Utils.obtenerVariantePorcentaje(DocumentoVisualizado.Subtotal_neto, Utils.sumar(DocumentoVisualizado.Subtotal_neto, DocumentoVisualizado.Percepciones)), Configuracion.Parametros.Decimales_p);

                        string percepcion_leyenda = Traducciones.TC.percep;

                        if (DocumentoVisualizado.Tributos != null)
                        {
                            if (DocumentoVisualizado.Tributos.Count > 0)
                            {
                                // A specific label is chosen only when every tax entry has the
                                // same type, which is then read from the first entry; mixed types
                                // keep the generic perception label.
                                if (DocumentoVisualizado.Tributos.Select(t => t.Tipo_tributo).Distinct().Count() == 1)
                                {
                                    switch ((Objetos.DocumentoTributo.TipoTributo)DocumentoVisualizado.Tributos.ElementAt(0).Tipo_tributo)
                                    {
                                        case Objetos.DocumentoTributo.TipoTributo.PercepcionIVA:
                                            percepcion_leyenda = Traducciones.TC.per_varios_iva;
                                            break;
                                        case Objetos.DocumentoTributo.TipoTributo.PercepcionIIBB:
                                            percepcion_leyenda = Traducciones.TC.per_ing_bruto;
                                            break;
                                        case Objetos.DocumentoTributo.TipoTributo.percepcion_imp_munic:
                                            percepcion_leyenda = Utils.concatenar(Traducciones.TC.imp_municipal, Utils.FormatearNumero(percepcion_porc, Configuracion.Parametros.Decimales_p.ToString()), Configuracion.Constantes.Caracteres.Porcentaje);
                                            break;
                                    }
                                }
                            }
                        }

                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.concatenar(Utils.NombreParametroTotalesEtiqueta, i.ToString()), percepcion_leyenda));
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.concatenar(Utils.NombreParametroTotalesImporte, i.ToString()), Utils.FormatearNumero(DocumentoVisualizado.Percepciones)));
                    }

                    // Impuestos internos
                    if (!decimal.Equals(DocumentoVisualizado.Impuestos_internos, decimal.Zero))
                    {
                        // Internal taxes get their own slot when non-zero.
                        i += 1;
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.concatenar(Utils.NombreParametroTotalesEtiqueta, i.ToString()), Traducciones.TGDocumentos.impuestos_internos));
                        reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.concatenar(Utils.NombreParametroTotalesImporte, i.ToString()), Utils.FormatearNumero(DocumentoVisualizado.Impuestos_internos)));
                    }
                    #endregion

                    // The grand total is sent for every document that reaches this point, even
                    // when it is zero.
                    reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(Utils.NombreParametroTotal, Utils.FormatearNumero(DocumentoVisualizado.Total)));
                }
            }

            #endregion

            #region labels parametrizados Precargados (mas las cabeceras)

            //Titulo Encabezado
            if (!Utils.isEmpty(NombreReporte))
            {
                (this).Text = NombreReporte;
                // The report display name is set after the definition was loaded from the stream.
                reportViewer1.LocalReport.DisplayName = NombreReporte;
            }
            #endregion

            #region Otros parámetros desde wrapper
            // Wrapper parameters are applied after all others, so a name used above gets the
            // wrapper's value; each failed write is skipped on its own.
            if (ParametrosReporte != null)
            {
                foreach (string parametro in ParametrosReporte.Keys)
                {
                    try { reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter(parametro, ParametrosReporte[parametro])); } catch { }
                }
            }
            #endregion

            #region Carga del Reporte (LocalReport)
            // Exposes the configured local report through ImpresionReporte and sets the zoom mode
            // before rendering.
            ImpresionReporte = reportViewer1.LocalReport;
            reportViewer1.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.Percent;

            // Account-statement reports get the subreport handler from
            // DeltaGestion.Objetos.Reportes, which supplies data to their pending-debt subreport.
            if (tiporeporte == Objetos.Reportes.TipoReporte.CuentaCorriente)
            {
                reportViewer1.LocalReport.SubreportProcessing += new Microsoft.Reporting.WinForms.SubreportProcessingEventHandler(DeltaGestion.Objetos.Reportes.DeudaPendiente_SubreportProcessing);
            }

            // Blocks the calling thread for 100 milliseconds before the refresh.
            System.Threading.Thread.Sleep(100);
            // Refreshing comes last, so it uses every definition, data source and parameter set
            // above; values set after this point would need another refresh.
            reportViewer1.LocalReport.Refresh();
            reportViewer1.RefreshReport();
            // Subscribers run only after the refresh was requested; when none are attached nothing
            // is raised.
            if (ReporteCargadoHandlers != null) { ReporteCargadoHandlers(); }
            #endregion
        }
    }
}
#pragma warning restore 1591
