/*
 * Runs the authorization step for a freshly created document and turns its outcome into a result
 * object for the caller. AutorizarDocumentoNuevo branches on the point of sale's emission type and
 * then on the document type. It opens the matching print, CAE or fiscal-printer form modally over
 * the optional parent, and reads the outcome from fields those forms leave on the document
 * (Impreso, Cae) or on the form (excepcion). On several failure paths it removes the document
 * through EliminarDocumento_versionNueva, and on most success paths it raises
 * DatosGenerales.DispararDocumentoEmitido with the document's entity id.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ServiceProcess;
using System.Windows.Forms;
using DeltaGestion.GUI;
using DeltaGestion.Objetos;
using BarcodeLib;

namespace DeltaGestion.Negocio
{
    sealed partial class DocumentoNegocio
    {
        #region MOSTRAR AUTORIZACIÓN
        /// <summary>
        /// Returns persiste, resultado, origen_resultado and icono. The parent argument only
        /// decides ownership and placement of the modal forms, and muestraProgreso is read only in
        /// the emission type 3 branch for document types 0 and 1. The method raises no exceptions
        /// of its own: each branch writes into the four locals, and control reaches the single
        /// return either through the case's break or through an early break inside the CAE error
        /// checks.
        /// </summary>
        public static ResultadoAutorizacion AutorizarDocumentoNuevo(Documento NuevoDocumento, Form parent = null, bool muestraProgreso = true)
        {
            // These defaults describe a kept document with no message and the Error icon. Any path
            // that never assigns them returns exactly these values, such as a Consulta whose print
            // left Impreso at 0, or emission type 2 with a non-Consulta document.
            bool persiste = true;
            string resultado = string.Empty;
            string origen_resultado = string.Empty;
            IconoResultadoAutorizacion icono = IconoResultadoAutorizacion.Error;
            
            // This is the base wording for the document. It is swapped for an alternate entry when
            // Sexo_documento is 0 and overwritten again in some fiscal branches, so each later
            // concatenation uses whatever value it holds at that point.
            string txtDocumento = Configuracion.Traducciones[11065];
            if (NuevoDocumento.Sexo_documento == 0)
            {
                txtDocumento = Configuracion.Traducciones[11074];
            }

            // The emission type picks the whole workflow. Type 1 is electronic invoicing, 3 is the
            // HKA fiscal printer, 0 is the HASAR fiscal printer, 2 only prints Consulta documents,
            // and anything else gets a plain emitted message.
            switch (NuevoDocumento.Punto_venta.Tipo_emision)
            {
                #region FACTURACIÓN ELECTRÓNICA
                case 1: //AFIP
                    //Facturación electrónica
                    if (NuevoDocumento.Tipo_docum == (short)Documento.TiposDeDocumentos.Consulta)
                    {
                        //las consultas no se autorizan, se imprimen
                        List<Documento> listaFacturacion = new List<Documento>();
                        listaFacturacion.Add(NuevoDocumento);

                        // The print form works on a list, so the single document is wrapped in a
                        // one-element list. The check below reads Impreso on this same instance
                        // after the dialog closes.
                        frmImprimirEnviarDocumento frmImprimir = new frmImprimirEnviarDocumento(listaFacturacion);
                        DialogResult dr;
                        // Without a parent the dialog opens unowned with default placement; with
                        // one it is centred over the parent. The DialogResult is not consulted,
                        // and success is judged only from the document's Impreso field.
                        if (parent == null)
                        {
                            dr = frmImprimir.ShowDialog(null, false);
                        }
                        else
                        {
                            frmImprimir.StartPosition = FormStartPosition.CenterParent;

                            dr = frmImprimir.ShowDialog(parent, false);
                        }
                        
                        // A positive Impreso means a number was assigned by printing, and only
                        // then is the emitted event raised and the numbered message built. With
                        // Impreso 0 nothing is deleted and the defaults, including the Error icon,
                        // are returned.
                        if (NuevoDocumento.Impreso > 0)
                        {
                            DatosGenerales.DispararDocumentoEmitido(NuevoDocumento.Entidad.Id);
                            resultado = String.Concat(NuevoDocumento.Tipo_docum_desc,
                                Configuracion.Traducciones[11031], NuevoDocumento.Letra, NuevoDocumento.Impreso_formateado, Configuracion.Traducciones[11031], txtDocumento,
                                Configuracion.Traducciones[11066]);
                            icono = IconoResultadoAutorizacion.Atencion;
                        }
                    }
                    else
                    {
                        // Immediate authorization requests a CAE now through frmObtenerCAE.
                        // Otherwise no form is opened and only an informational message is
                        // produced.
                        bool usarFiscal = NuevoDocumento.Punto_venta.AutInmediata;

                    	// Operator-level users never get immediate authorization, whatever the
                    	// point of sale setting. Example: AutInmediata true with Nivel equal to
                    	// Operador gives usarFiscal false, so control goes to the else branch,
                    	// raises the emitted event and returns the Info icon without opening any
                    	// form.
                    	if (Configuracion.UsuarioActivo.Nivel == (short)Usuario.Niveles.Operador)
                    	{
                    		usarFiscal = false;
                    	}
                        
                        if (usarFiscal)
                        {
                            List<Documento> listaFacturacion = new List<Documento>();
                            listaFacturacion.Add(NuevoDocumento);

                            frmObtenerCAE frmAutorizarCAE = new frmObtenerCAE(listaFacturacion, true);
                            DialogResult dr;
                            if (parent == null)
                            {
                                dr = frmAutorizarCAE.ShowDialog(null, false);
                            }
                            else
                            {
                                // Unlike the print dialogs, the owned call passes true as the
                                // second argument while the unowned call passes false.
                                dr = frmAutorizarCAE.ShowDialog(parent, true);
                            }
                            // A positive Cae on the document is the only success signal for this
                            // branch; the form's DialogResult is ignored here too.
                            if (NuevoDocumento.Cae > 0)
                            {
                                DatosGenerales.DispararDocumentoEmitido(NuevoDocumento.Entidad.Id);
                                resultado = String.Concat(NuevoDocumento.Tipo_docum_desc,
                                    Configuracion.Traducciones[11031], NuevoDocumento.Letra, NuevoDocumento.Impreso_formateado, Configuracion.Traducciones[11031], txtDocumento,
                                    Configuracion.Traducciones[11066]);
                                icono = IconoResultadoAutorizacion.Atencion;
                            }
                            else
                            {
                                // The three checks below search the exception's ToString, which
                                // includes type, message and stack trace, for a translated marker
                                // text, in a fixed order where the first match wins. Each match
                                // deletes the document, sets persiste to false and breaks out of
                                // the outer switch straight to the return, skipping the emitted
                                // event raised further down.
                                if (frmAutorizarCAE.excepcion != null)
                                {
                                    if (frmAutorizarCAE.excepcion.ToString().Contains(Configuracion.Traducciones[2201])) //Exception convirtiendo valor reprocesar
                                    {
                                        EliminarDocumento_versionNueva(NuevoDocumento, String.Format(Configuracion.Traducciones[11033], frmAutorizarCAE.excepcion.Message));
                                        persiste = false;
                                        resultado = String.Format(Configuracion.Traducciones[11034], Environment.NewLine, Environment.NewLine,
                                            Environment.NewLine, Environment.NewLine,
                                            frmAutorizarCAE.excepcion.Message);
                                        icono = IconoResultadoAutorizacion.Atencion;
                                        break;
                                    }
                                }
                                // This second marker is reached only when the first did not match.
                                // It uses a different deletion reason and result template.
                                if (frmAutorizarCAE.excepcion != null)
                                {
                                    if (frmAutorizarCAE.excepcion.ToString().Contains(Configuracion.Traducciones[2202])) //Exception convirtiendo datos Web
                                    {
                                        EliminarDocumento_versionNueva(NuevoDocumento, String.Format(Configuracion.Traducciones[11035], frmAutorizarCAE.excepcion.Message));
                                        persiste = false;
                                        resultado = String.Format(Configuracion.Traducciones[11036], Environment.NewLine, Environment.NewLine,
                                            Environment.NewLine, Environment.NewLine,
                                            frmAutorizarCAE.excepcion.Message);
                                        icono = IconoResultadoAutorizacion.Atencion;
                                        break;
                                    }
                                }
                                // On this third marker the deletion call passes true as its extra
                                // argument and the result message is the exception message itself.
                                // origen_resultado receives the full exception text, and this is
                                // the only path that fills it.
                                if (frmAutorizarCAE.excepcion != null)
                                {
                                    if (frmAutorizarCAE.excepcion.ToString().Contains(Configuracion.Traducciones[1212])) //El certificado está cerca de vencer
                                    {
                                        EliminarDocumento_versionNueva(NuevoDocumento, Configuracion.Traducciones[11037], true);
                                        persiste = false;
                                        origen_resultado = frmAutorizarCAE.excepcion.ToString();
                                        resultado = frmAutorizarCAE.excepcion.Message;
                                        icono = IconoResultadoAutorizacion.Atencion;
                                        break;
                                    }
                                }
                                // Reached with no CAE and either no exception or no recognised
                                // marker. The document is kept and treated as emitted, and the
                                // result carries the Info icon.
                                DatosGenerales.DispararDocumentoEmitido(NuevoDocumento.Entidad.Id);
                                String msjComentario = String.Empty;
                                // When an exception exists with a non-empty message, that message
                                // is appended after two line breaks and a translated prefix.
                                // Otherwise msjComentario stays empty and the result ends after
                                // the base text.
                                if (frmAutorizarCAE.excepcion != null)
                                {
                                    if (!String.IsNullOrEmpty(frmAutorizarCAE.excepcion.Message))
                                    {
                                        msjComentario = String.Concat(Environment.NewLine, Environment.NewLine,
                                            Configuracion.Traducciones[11041], frmAutorizarCAE.excepcion.Message);
                                    }
                                }
                                // Two template pairs are chosen by Sexo_documento: 0 takes the
                                // first pair and any other value takes the second.
                                if (NuevoDocumento.Sexo_documento == 0)
                                {
                                    resultado = String.Concat(Configuracion.Traducciones[11042], NuevoDocumento.Tipo_docum_desc,
                                        Configuracion.Traducciones[11043], msjComentario);
                                }
                                else
                                {
                                    resultado = String.Concat(Configuracion.Traducciones[11044], NuevoDocumento.Tipo_docum_desc,
                                        Configuracion.Traducciones[11045], msjComentario);
                                }
                                icono = IconoResultadoAutorizacion.Info;
                            }
                        }
                        else
                        {
                            // Without immediate authorization the document counts as emitted at
                            // once. The format template gets seven arguments, and its last slot
                            // receives the description in lower case.
                            DatosGenerales.DispararDocumentoEmitido(NuevoDocumento.Entidad.Id);
                            resultado = String.Format(Configuracion.Traducciones[11046], NuevoDocumento.Tipo_docum_desc,
                                txtDocumento, Configuracion.Traducciones[11047], Environment.NewLine, Environment.NewLine,
                                Configuracion.Traducciones[11048], NuevoDocumento.Tipo_docum_desc.ToLower());
                            icono = IconoResultadoAutorizacion.Info;
                        }
                    }
                    break;
                #endregion FACTURACIÓN ELECTRÓNICA

                #region FISCAL HKA
                // In the HKA fiscal branch, the inner switch on the raw Tipo_docum value decides
                // among four paths. It either shows a form, obtains an internal number, only
                // reports an existing number, or removes the document.
                case 3:
                    switch (NuevoDocumento.Tipo_docum)
                    {
                        case 0:
                        case 1:
                            List<Documento> listaFiscal = new List<Documento>();
                            listaFiscal.Add(NuevoDocumento);

                            frmImprimirEnviarDocumento frmGuardarDocumento = new frmImprimirEnviarDocumento(listaFiscal);
                            // With muestraProgreso false no dialog is shown. The form runs its
                            // save in silent mode instead, so the caller gets a result without
                            // user interaction.
                            if (muestraProgreso)
                            {
                                DialogResult dr;
                                if (parent == null)
                                {
                                    dr = frmGuardarDocumento.ShowDialog(null, false);
                                }
                                else
                                {
                                    frmGuardarDocumento.StartPosition = FormStartPosition.CenterParent;

                                    dr = frmGuardarDocumento.ShowDialog(parent, false);
                                }
                            }
                            else
                            { 
                                // En el caso de autorización silenciosa es necesario indicar 
                                // esto a través del mismo objeto de impresión ya que en el ticket 
                                // fiscal no hay diferencia del tipo de documento
                                bool opcionImprimirPresupuesto = false;
                                bool opcionReservaStock = false;
                                // Both options stay false except for a Presupuesto, where each is
                                // set from the same PresupuestoImprimeReservaStock parameter.
                                if (NuevoDocumento.Tipo_docum == (short)Documento.TiposDeDocumentos.Presupuesto)
                                {
                                    opcionImprimirPresupuesto = Configuracion.Parametros.PresupuestoImprimeReservaStock;
                                    opcionReservaStock = Configuracion.Parametros.PresupuestoImprimeReservaStock;
                                }

                                frmGuardarDocumento.AutorizacionSilenciosa(opcionImprimirPresupuesto, opcionReservaStock);
                            }
                            // Either way the outcome is read from Impreso. When it stays 0 the
                            // defaults are returned and the document is not deleted.
                            if (NuevoDocumento.Impreso > 0)
                            {
                                DatosGenerales.DispararDocumentoEmitido(NuevoDocumento.Entidad.Id);
                                resultado = String.Concat(NuevoDocumento.Tipo_docum_desc,
                                    Configuracion.Traducciones[11031], NuevoDocumento.Letra, NuevoDocumento.Impreso_formateado, Configuracion.Traducciones[11031], txtDocumento,
                                    Configuracion.Traducciones[11066]);
                                icono = IconoResultadoAutorizacion.Atencion;
                            }
                            break;

                        case 2:
                        case 4:
                            List<Documento> listaInterno = new List<Documento>();
                            listaInterno.Add(NuevoDocumento);
                            // Types 2 and 4 are numbered internally, with no form shown. A
                            // positive Impreso after ObtenerImpresoInterno is treated as success,
                            // and this path builds the message without raising the emitted event.
                            ObtenerImpresoInterno(listaInterno);
                            if (NuevoDocumento.Impreso > 0)
                            {
                                // A Presupuesto uses its own wording entry in place of
                                // txtDocumento.
                                if (NuevoDocumento.Tipo_docum == (short)Documento.TiposDeDocumentos.Presupuesto)
                                {
                                    txtDocumento = Configuracion.Traducciones[11080];
                                }
                                resultado = String.Concat(NuevoDocumento.Tipo_docum_desc,
                                    Configuracion.Traducciones[11031], NuevoDocumento.Letra, NuevoDocumento.Impreso_formateado, Configuracion.Traducciones[11031], txtDocumento,
                                    Configuracion.Traducciones[11066]);
                                icono = IconoResultadoAutorizacion.Atencion;
                            }
                            break;

                        case 6:
                        case 7:
                        case 8:
                        case 11:
                            // For types 6, 7, 8 and 11 nothing is shown or requested, and the
                            // message is built only if the document already carries a number. ND
                            // gets its own wording. No event is raised, and nothing is deleted
                            // when Impreso is 0.
                            if (NuevoDocumento.Impreso > 0)
                            {
                                txtDocumento = Configuracion.Traducciones[11080];
                                if (NuevoDocumento.Tipo_docum == (short)Documento.TiposDeDocumentos.ND)
                                {
                                    txtDocumento = Configuracion.Traducciones[11087];
                                }
                                resultado = String.Concat(NuevoDocumento.Tipo_docum_desc,
                                    Configuracion.Traducciones[11031], NuevoDocumento.Letra, NuevoDocumento.Impreso_formateado, Configuracion.Traducciones[11031], txtDocumento,
                                    Configuracion.Traducciones[11066]);
                                icono = IconoResultadoAutorizacion.Atencion;
                            }
                            break;
                        // Any other document type is deleted with the extra flag set. The result
                        // reports this with the Info icon.
                        default:
                            EliminarDocumento_versionNueva(NuevoDocumento, Configuracion.Traducciones[11049], true);
                            persiste = false;
                            resultado = Configuracion.Traducciones[11069];
                            icono = IconoResultadoAutorizacion.Info;
                            break;
                    }
                    break;
                #endregion FISCAL HKA

                #region HASAR
                // In the HASAR branch, the fiscal print form is opened for every document type,
                // and the result depends only on whether Impreso became positive.
                case 0: // <-- Igual a las impresoras Fiscales HASAR

                    List<Documento> listaFiscalLocal = new List<Documento>();
                    listaFiscalLocal.Add(NuevoDocumento);

                    frmImprimirEnFiscal frmAutorizarHasar = new frmImprimirEnFiscal(listaFiscalLocal);
                    DialogResult drHasar;
                    if (parent == null)
                    {
                        drHasar = frmAutorizarHasar.ShowDialog(null, false);
                    }
                    else
                    {
                        drHasar = frmAutorizarHasar.ShowDialog(parent, true);
                    }
                    if (NuevoDocumento.Impreso > 0)
                    {
                        DatosGenerales.DispararDocumentoEmitido(NuevoDocumento.Entidad.Id);
                        // The concatenation order differs from the other branches here: the
                        // separator sits between the letter and the number, and the closing text
                        // is picked by Sexo_documento.
                        if (NuevoDocumento.Sexo_documento == 0)
                        {
                            resultado = String.Concat(NuevoDocumento.Tipo_docum_desc,
                                Configuracion.Traducciones[11031], NuevoDocumento.Letra, Configuracion.Traducciones[11031],
                                NuevoDocumento.Impreso_formateado, Configuracion.Traducciones[11071]);
                        }
                        else
                        {
                            resultado = String.Concat(NuevoDocumento.Tipo_docum_desc,
                                Configuracion.Traducciones[11031], NuevoDocumento.Letra, Configuracion.Traducciones[11031],
                                NuevoDocumento.Impreso_formateado, Configuracion.Traducciones[11072]);
                        }
                        icono = IconoResultadoAutorizacion.Atencion;
                    }
                    else
                    {
                        // When Impreso is not positive, the document is always removed with the
                        // extra flag set, whether or not the form recorded an exception.
                        EliminarDocumento_versionNueva(NuevoDocumento, Configuracion.Traducciones[11073], true);
                        persiste = false;
                        // The form's exception message is reported as is. Without an exception, a
                        // template is filled with item wording chosen by Sexo_documento, where 1
                        // selects the alternate pair and any other value keeps the default pair.
                        if (frmAutorizarHasar.excepcion != null)
                        {
                            resultado = frmAutorizarHasar.excepcion.Message;
                        }
                        else
                        {
                            string txtItems = Configuracion.Traducciones[11083];
                            string txtItem = Configuracion.Traducciones[1104];
                            if ((int)NuevoDocumento.Sexo_documento == 1)
                            {
                                txtItems = Configuracion.Traducciones[11084];
                                txtItem = Configuracion.Traducciones[1105];
                            }
                            resultado = String.Format(Configuracion.Traducciones[11075], txtItems,
                                Configuracion.Traducciones[11031], NuevoDocumento.Tipo_docum_desc, txtItem);
                        }
                        icono = IconoResultadoAutorizacion.Atencion;
                    }
                    break;
                #endregion HASAR

                // Only Consulta documents are handled here, as in the electronic-invoicing branch
                // but through a format template instead of a concatenation. Any other document
                // type leaves all defaults unchanged, so the caller receives persiste true, an
                // empty message and the Error icon.
                case 2: // <-- igual a la impresora fiscal NETPOSNET
                    if (NuevoDocumento.Tipo_docum == (short)Documento.TiposDeDocumentos.Consulta)
                    {
                        //las consultas no se autorizan, se imprimen
                        List<Documento> listaFacturacion = new List<Documento>();
                        listaFacturacion.Add(NuevoDocumento);

                        frmImprimirEnviarDocumento frmImprimir = new frmImprimirEnviarDocumento(listaFacturacion);
                        DialogResult dr;
                        if (parent == null)
                        {
                            dr = frmImprimir.ShowDialog(null, false);
                        }
                        else
                        {
                            frmImprimir.StartPosition = FormStartPosition.CenterParent;

                            dr = frmImprimir.ShowDialog(parent, false);
                        }

                        if (NuevoDocumento.Impreso > 0)
                        {
                            DatosGenerales.DispararDocumentoEmitido(NuevoDocumento.Entidad.Id);
                            resultado = String.Format(Configuracion.Traducciones[11030], NuevoDocumento.Tipo_docum_desc,
                                Configuracion.Traducciones[11031], NuevoDocumento.Letra, NuevoDocumento.Impreso_formateado, Configuracion.Traducciones[11031], txtDocumento);
                            icono = IconoResultadoAutorizacion.Atencion;
                        }
                    }
                    break;
                // Fin consultas
                default:
                    //caso no registrado
                    DatosGenerales.DispararDocumentoEmitido(NuevoDocumento.Entidad.Id);
                    // For unknown emission types the document is kept and treated as emitted. The
                    // result is a generic message under the Atencion icon.
                    resultado = String.Concat(Configuracion.Traducciones[11042],
                        NuevoDocumento.Tipo_docum_desc, Configuracion.Traducciones[11104], txtDocumento, Configuracion.Traducciones[11105]);
                    icono = IconoResultadoAutorizacion.Atencion;
                    break;
            }

            // The four locals are copied into a new result object. persiste is false only on the
            // paths that called EliminarDocumento_versionNueva just before.
            return new ResultadoAutorizacion()
            {
                persiste = persiste,
                resultado = resultado,
                origen_resultado = origen_resultado,
                icono = icono
            };
        }
        #endregion MOSTRAR AUTORIZACIÓN
    }
}
