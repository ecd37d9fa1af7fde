/*
 * Helpers for the purchase form, mostly nested classes that each hold one captured value set by
 * the caller and expose a predicate comparing candidate units, documents, currencies or accounts
 * against it, so they can be passed as filter delegates. Each captured field must be assigned
 * before its predicate runs, since member access on a null captured object throws. One nested
 * class runs a fixed error-report sequence for the form's current document, and two form methods
 * move focus and reset item entry.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using System.Diagnostics;
using DeltaGestion;
using Support;
using System.Threading;

namespace DeltaGestion.GUI
{
    public partial class frmNuevaCompra : FormEx
    {
        /// <summary>
        /// Delegado del evento
        /// </summary>
        public delegate void _DocumentoEditado();
        #region Constantes

        /// <summary>
        /// Modo de carga del modificador por artículo.
        /// </summary>
        #endregion

        private void EnfocarBotonGrabar()
        {
            btnGrabarDocumento.Focus();
        }

        /// <summary>
        /// Cancels any edit in progress first, then removes the last blank item and clears the
        /// selection, leaving entry ready for a new item.
        /// </summary>
        private void ResetEntryState()
        {
            if (editando)
            {
                cancelarEdicion();
            }
            RemoverUltimoEnBlanco();
            deseleccionarItems();
        }

        /// <summary>
        /// The instance methods match the signatures of the static delegate fields, so they can be
        /// bound through the shared Instance without creating an object per use.
        /// </summary>
        [Serializable]
        private sealed class FilterCache
        {
            public static Func<Moneda, bool> CurrencyFilter;
            public static Func<Cuenta, bool> AccountFilter;
            public static readonly FilterCache Instance = new FilterCache();

            internal bool MatchesCurrencyCode(Moneda m)
            {
                return m.Codigo == ResourceStrings.GetString(122745);
            }

            /// <summary>
            /// Uses == against string.Empty, so a Cbu made of spaces does not count as empty.
            /// </summary>
            internal bool HasNoCbu(Cuenta c)
            {
                // A null Cbu does not match here.
                return c.Cbu == string.Empty;
            }
        }

        private sealed class ArticleSearchState
        {
            public Articulo articulo_buscado;

            internal void SetSearchedArticle(Articulo articulo)
            {
                articulo_buscado = articulo;
            }
        }

        private sealed class DocumentErrorReport
        {
            public frmNuevaCompra Owner;
            public DocumentoNegocio.ResultadoAutorizacion resultado;

            /// <summary>
            /// Blocks the calling thread for a configured number of milliseconds, then reports a
            /// screenshot, registers activity, writes the biller log and sends four log files, all
            /// carrying resultado.resultado; Owner and resultado must be set before the call.
            /// </summary>
            internal void ReportDocumentError()
            {
                Thread.Sleep(IntConstants.Get(314032));
                DeltaFE.ReportarScreenShotErrorDocumento(Owner.NuevoDocumento, resultado.resultado);
                DeltaWebService.RegistrarActividad(ResourceStrings.GetString(107036), ResourceStrings.GetString(330933), resultado.resultado, IntConstants.Get(314036) != 0, IntConstants.Get(314040));
                Configuracion.GrabarLogFacturador(string.Format(ResourceStrings.GetString(528001), resultado.resultado), IntConstants.Get(314044) != 0, IntConstants.Get(314048) != 0);
                // Each log file is sent with its own pair of configured constants, the second cast
                // to a sender kind.
                DeltaFE.EnviarLogReporte(Owner.NuevoDocumento.Punto_venta, Configuracion.ArchivoLogImpresoraFiscal, resultado.resultado, IntConstants.Get(314052), (Configuracion.SenderLog)IntConstants.Get(314056));
                DeltaFE.EnviarLogReporte(Owner.NuevoDocumento.Punto_venta, Configuracion.ArchivoLogFacturador, resultado.resultado, IntConstants.Get(314060), (Configuracion.SenderLog)IntConstants.Get(314064));
                DeltaFE.EnviarLogReporte(Owner.NuevoDocumento.Punto_venta, Configuracion.ArchivoLogErrores, resultado.resultado, IntConstants.Get(314068), (Configuracion.SenderLog)IntConstants.Get(314072));
                DeltaFE.EnviarLogReporte(Owner.NuevoDocumento.Punto_venta, Configuracion.ArchivoLogSistema, resultado.resultado, IntConstants.Get(314076), (Configuracion.SenderLog)IntConstants.Get(314080));
            }
        }

        private sealed class UnitMeasureFilter
        {
            public short id_unidad_medida;

            internal bool IsSameUnitMeasure(UnidadMedida u)
            {
                return u.Id == id_unidad_medida;
            }
        }

        private sealed class AssociatedDocumentFilter
        {
            public Documento docu_asociado;

            /// <summary>
            /// When type, letter and point-of-sale number all match, the result is whether the
            /// printed flags agree; a mismatch in any of those three returns a configured flag
            /// rather than a fixed false.
            /// </summary>
            internal bool MatchesAssociatedDocument(Documento d)
            {
                if (d.Tipo_docum == docu_asociado.Tipo_docum)
                {
                    if (d.Letra == docu_asociado.Letra)
                    {
                        if (d.Punto_venta_numero == docu_asociado.Punto_venta_numero)
                        {
                            return d.Impreso == docu_asociado.Impreso;
                        }
                    }
                }
                return IntConstants.Get(314084) != 0;
            }
        }

        private sealed class OrderItemUnitFilter
        {
            public PedidoItem item_pedido;

            /// <summary>
            /// Matches by relation group, not by unit Id: units with Id 1 and Id 2 that share
            /// Id_relacion 5 both match an order item whose unit has relation 5.
            /// </summary>
            internal bool HasSameUnitRelation(UnidadMedida u)
            {
                return u.Id_relacion == item_pedido.Unidad_medida.Id_relacion;
            }
        }

        private sealed class DbDocumentFilter
        {
            public Documento doc_db;

            internal bool IsSameDbDocument(Documento d)
            {
                // Identity is by Id alone, so the other fields of the two documents may differ.
                return d.Id == doc_db.Id;
            }
        }

        private sealed class AssociatedDocumentIdFilter
        {
            public Documento docu_asociado;

            internal bool IsAssociatedDocument(Documento d)
            {
                return d.Id == docu_asociado.Id;
            }
        }
    }
}
