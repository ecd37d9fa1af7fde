/*
 * Partial part of the remito form holding small helpers for focus and edit-state reset, plus
 * nested classes whose instance methods serve as predicates, selectors or background work. Most
 * nested classes carry one or two public fields that the caller must set before invoking the
 * method, since each method reads those fields. FilterCache keeps static delegate fields shared by
 * every form instance, with a single Instance whose methods can back them.
 * AuthorizationErrorReporter and ContribuyenteFetcher do slow work (reporting and logging an
 * authorization result, looking up a taxpayer by cuit) and report back through the form or a
 * frmTrabajando.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
//
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using Support;
//

namespace DeltaGestion.GUI
{
    public partial class frmNuevoRemito : FormEx
    {
        public delegate void _DocumentoEditado();

        /// <summary>
        /// Moves focus to the save button.
        /// </summary>
        private void EnfocarBotonGrabar()
        {
            this.btnGrabarDocumento.Focus();
        }

        /// <summary>
        /// Cancels an active edit first when editando is set, then removes the trailing blank row
        /// and clears the item selection.
        /// </summary>
        private void ResetEditState()
        {
            if (this.editando)
            {
                this.cancelarEdicion();
            }
            this.RemoverUltimoEnBlanco();
            this.deseleccionarItems();
        }

        /// <summary>
        /// The static Func fields are shared across all forms; Instance gives a target object for
        /// building those delegates from the methods below.
        /// </summary>
        [Serializable]
        private sealed class FilterCache
        {
            public static Func<PuntoVenta, bool> PuntoVentaFilterOne;

            public static Func<PuntoVenta, bool> PuntoVentaFilterTwo;

            public static Func<PuntoVenta, bool> PuntoVentaFilterThree;

            public static Func<Balanza, bool> BalanzaFilter;

            public static Func<Moneda, bool> MonedaFilter;

            public static Func<PedidoItem, int> PedidoItemSelector;

            public static Func<Cuenta, bool> CuentaFilter;

            public static Func<Documento, bool> DocumentoFilter;

            public static readonly FilterCache Instance = new FilterCache();

            public FilterCache()
            {
            }

            internal bool MatchesEmissionFlag(PuntoVenta p)
            {
                // Compares the emission-type match with a constant-derived flag, so it tests
                // either equality or inequality with the constant depending on that flag.
                return (p.Tipo_emision == IntConstants.Get(314396)) == (IntConstants.Get(314400) != 0);
            }

            internal bool HasEmissionTypeA(PuntoVenta p)
            {
                return p.Tipo_emision == IntConstants.Get(314404);
            }

            internal bool HasEmissionTypeB(PuntoVenta p)
            {
                return p.Tipo_emision == IntConstants.Get(314408);
            }

            internal bool IsConfiguredBalanza(Balanza b)
            {
                return b.Id == Configuracion.ID_BalanzaConfigurada;
            }

            internal bool HasMonedaCodigo(Moneda m)
            {
                return string.Equals(m.Codigo, ResourceStrings.GetString(122745));
            }

            internal int GetPedidoId(PedidoItem i)
            {
                return i.Id_pedido;
            }

            internal bool HasEmptyCbu(Cuenta c)
            {
                // Returns true whenever Cbu differs from the empty string, which includes a null
                // Cbu.
                return c.Cbu != string.Empty;
            }

            internal bool IsDocumentoTipo(Documento d)
            {
                return d.Tipo_docum == IntConstants.Get(314412);
            }
        }

        private sealed class PedidoItemHolder
        {
            public PedidoItem item_pedido;

            public PedidoItemHolder()
            {
            }

            /// <summary>
            /// item_pedido must be set first; matches units whose Id_relacion equals that of the
            /// ordered item's unit.
            /// </summary>
            internal bool MatchesUnidadRelacion(UnidadMedida u)
            {
                return u.Id_relacion == item_pedido.Unidad_medida.Id_relacion;
            }
        }

        private sealed class DocumentoIdMatcher
        {
            public Documento doc_db;

            public DocumentoIdMatcher()
            {
            }

            /// <summary>
            /// Needs doc_db set; matches on Id alone.
            /// </summary>
            internal bool MatchesDocumentoId(Documento d)
            {
                return d.Id == doc_db.Id;
            }
        }

        private sealed class AssociatedDocumentMatcher
        {
            public Documento docu_asociado;

            public AssociatedDocumentMatcher()
            {
            }

            /// <summary>
            /// Needs docu_asociado set; matches on Id alone.
            /// </summary>
            internal bool MatchesAssociatedDocumentId(Documento d)
            {
                return d.Id == docu_asociado.Id;
            }
        }

        private sealed class InscripcionFilter
        {
            public sbyte tipo_inscripcion;

            public InscripcionFilter()
            {
            }

            /// <summary>
            /// Compares only the key, ignoring the string value.
            /// </summary>
            internal bool MatchesInscriptionType(KeyValuePair<sbyte, string> i)
            {
                return i.Key == tipo_inscripcion;
            }
        }

        private sealed class ArticuloSearchState
        {
            public Articulo articulo_buscado;

            public ArticuloSearchState()
            {
            }

            /// <summary>
            /// Stores the given article so the caller can read articulo_buscado after the callback
            /// runs.
            /// </summary>
            internal void SetArticuloBuscado(Articulo articulo)
            {
                articulo_buscado = articulo;
            }
        }

        private sealed class AuthorizationErrorReporter
        {
            public frmNuevoRemito form;

            public DocumentoNegocio.ResultadoAutorizacion resultado;

            public AuthorizationErrorReporter()
            {
            }

            /// <summary>
            /// Needs form and resultado set; every step uses resultado.resultado as the message.
            /// </summary>
            internal void ReportAuthorizationError()
            {
                // Pauses for a configured number of milliseconds before the screenshot report of
                // the form's NuevoRemito.
                Thread.Sleep(IntConstants.Get(314416));
                DeltaFE.ReportarScreenShotErrorDocumento(form.NuevoRemito, resultado.resultado);
                DeltaWebService.RegistrarActividad(ResourceStrings.GetString(107036), ResourceStrings.GetString(330933), resultado.resultado, IntConstants.Get(314420) != 0, IntConstants.Get(314424), ActivityContext.Current);
                Configuracion.GrabarLogFacturador(string.Format(ResourceStrings.GetString(528001), resultado.resultado), IntConstants.Get(314428) != 0, IntConstants.Get(314432) != 0);
                // Sends four log files, printer, invoicing, errors and system, for the remito's
                // Punto_venta, each with its own constant-derived argument pair.
                DeltaFE.EnviarLogReporte(form.NuevoRemito.Punto_venta, Configuracion.ArchivoLogImpresoraFiscal, resultado.resultado, IntConstants.Get(314436), (Configuracion.SenderLog)IntConstants.Get(314440));
                DeltaFE.EnviarLogReporte(form.NuevoRemito.Punto_venta, Configuracion.ArchivoLogFacturador, resultado.resultado, IntConstants.Get(314444), (Configuracion.SenderLog)IntConstants.Get(314448));
                DeltaFE.EnviarLogReporte(form.NuevoRemito.Punto_venta, Configuracion.ArchivoLogErrores, resultado.resultado, IntConstants.Get(314452), (Configuracion.SenderLog)IntConstants.Get(314456));
                DeltaFE.EnviarLogReporte(form.NuevoRemito.Punto_venta, Configuracion.ArchivoLogSistema, resultado.resultado, IntConstants.Get(314460), (Configuracion.SenderLog)IntConstants.Get(314464));
            }
        }

        private sealed class ContribuyenteFetcher
        {
            public long cuit;

            public PribeTiaAPIv1.APIContribuyentePadron contribuyente;

            public frmTrabajando frmCerrando;

            public ContribuyenteFetcher()
            {
            }

            /// <summary>
            /// Needs cuit and frmCerrando set before running.
            /// </summary>
            internal void FetchContribuyente()
            {
                try
                {
                    // If the lookup throws, the exception is swallowed and contribuyente keeps its
                    // prior value, null on a fresh instance.
                    contribuyente = PribeTiaAPIv1.ObtenerContribuyente(cuit);
                    return;
                }
                catch
                {
                    return;
                }
                finally
                {
                    // Runs on both the success and the failure path, so the waiting frmTrabajando
                    // is always told the task finished.
                    frmCerrando.tareaFinalizada(ObjectHolder.Empty2);
                    if (Configuracion.AbortarThreadsFinalizados)
                    {
                        // Aborts the running thread only when the configuration asks for it, after
                        // notification has already been sent.
                        Thread.CurrentThread.Abort();
                    }
                }
            }
        }
    }
}
