/*
 * Checks, for each agent province, whether an IIBB padron is in force on the configured current
 * date, and warns the user through frmCartelArba when it is not. If the user asks to import from
 * that dialog, the order form closes and the padron importer opens, either through the MDI main
 * form or through callbacks queued on the owner or parent form. The nested classes hold captured
 * values for predicates and callbacks that match points of sale, currencies, units, documents,
 * inscription types and price lists. ContribuyenteLookup queries a taxpayer by CUIT and signals a
 * frmTrabajando when it ends.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Objetos.AFIP;
using Support;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoPedido : FormEx
    {
        private void VerificarPadronesProvincias()
        {
            // Each agent province is checked separately, so several dialogs can appear in a row
            // and the importer is queued at most once.
            foreach (var provincia in this.provincias_agentes)
            {
                // The check uses Configuracion.FechaActual rather than the system clock, and a
                // province with a padron in force shows no dialog.
                if (!PadronIIBBNegocio.PadronVigente(ResourceStrings.GetString(34280), Configuracion.FechaActual, provincia))
                {
                    var registro = PadronIIBBNegocio.PadronMasReciente(ResourceStrings.GetString(34280), provincia);
                    // If no branch below matches, importa_padron is read from this instance, which
                    // was never shown.
                    var cartel = new frmCartelArba();

                    // An Id of 0 is treated as no padron ever loaded for the province.
                    if (registro.Id == 0)
                    {
                        cartel = new frmCartelArba(ResourceStrings.GetString(366499), string.Empty);
                        cartel.ShowDialog(this, IntConstants.Get(234568) != 0);
                    }
                    else if (registro.Vigencia_desde.Date <= Configuracion.FechaActual.Date)
                    {
                        // The newest padron started on or before today, yet PadronVigente reported
                        // none in force, so its start date is shown using a resource format
                        // string.
                        cartel = new frmCartelArba(ResourceStrings.GetString(366594), string.Format(ResourceStrings.GetString(366689), registro.Vigencia_desde.ToString(ResourceStrings.GetString(24906))));
                        cartel.ShowDialog(this, IntConstants.Get(234572) != 0);
                    }
                    else if (Configuracion.FechaActual.Date <= registro.Vigencia_hasta.Date)
                    {
                        // This branch is reached only when the newest padron starts after today
                        // and today is still within its end date.
                        cartel = new frmCartelArba();
                        cartel.ShowDialog(this, IntConstants.Get(234576) != 0);
                    }
                    if (cartel.importa_padron)
                    {
                        // BeginInvoke delays the importer until the current message finishes, so
                        // the form is not closed while this loop runs, and return stops checking
                        // other provinces.
                        this.BeginInvoke(new MethodInvoker(this.AbrirImportadorPadron));
                        return;
                    }
                }
            }
        }

        private void AbrirImportadorPadron()
        {
            if ((this.MdiParent as frmMain) != null)
            {
                frmMain form = (frmMain)this.MdiParent;
                // The form closes first, and DoEvents lets that close be processed before the main
                // form starts the import.
                base.Close();
                Application.DoEvents();
                frmMain.ImportarPadron(form);
                return;
            }
            base.Close();
            // Without an MDI parent, the importer instance is fetched here, and the dialog is
            // shown by a callback queued on Owner, or else on ParentForm; with neither, no
            // callback is queued.
            frmImportarPadronIIBB.GetInstance(IntConstants.Get(234580) != 0, null, (frmImportarPadronIIBB.TipoPadron)IntConstants.Get(234584));
            if (this.Owner != null)
            {
                this.Owner.BeginInvoke(new MethodInvoker(PedidoCallbacks.Instancia.MostrarImportadorPadron));
                return;
            }
            if (this.ParentForm != null)
            {
                this.ParentForm.BeginInvoke(new MethodInvoker(PedidoCallbacks.Instancia.MostrarImportadorPadronAlterno));
            }
        }

        private void ResetearPedido()
        {
            // A pending edit is cancelled only when one is in progress, before the trailing blank
            // row is removed and the selection cleared.
            if (this.editando)
            {
                this.cancelarEdicion();
            }
            this.RemoverUltimoEnBlanco();
            this.deseleccionarItems();
        }

        public enum ModoDescuentoRecargo
        {
            Descuento,
            Recargo,
            // Names the order code uses for the same modes.
            DESCUENTO = Descuento, RECARGO = Recargo, A = Descuento

        }

        public delegate void _PedidoEditado();

        /// <summary>
        /// A single shared instance supplies instance methods used as point-of-sale, currency and
        /// importer delegates, and the static fields hold such delegates.
        /// </summary>
        [Serializable]
        private sealed class PedidoCallbacks
        {
            // Fields
            public static readonly PedidoCallbacks Instancia = new PedidoCallbacks();
            public static Func<PuntoVenta, bool> FiltroPuntoVentaFiscal;
            public static Func<PuntoVenta, bool> FiltroPuntoVentaManual;
            public static Func<PuntoVenta, bool> FiltroPuntoVentaElectronico;
            public static Func<Provincia, bool> FiltroProvinciaPadron;
            public static MethodInvoker ImportarPadronPrimeroCallback;
            public static MethodInvoker ImportarPadronSegundoCallback;
            public static Func<Moneda, bool> FiltroMonedaCodigo;

            // Methods
            internal bool EmisionEsActiva(PuntoVenta p)
            {
                // The match becomes 1 or 0 and is compared to a second constant, so if that
                // constant is 1 the method returns the match, and if it is 0 it returns the
                // opposite.
                return (((int)p.Tipo_emision == IntConstants.Get(314324)) ? 1 : 0) == IntConstants.Get(314328);
            }

            internal bool EsEmisionManual(PuntoVenta p)
            {
                return (int)p.Tipo_emision == IntConstants.Get(314332);
            }

            internal bool EsEmisionElectronica(PuntoVenta p)
            {
                return (int)p.Tipo_emision == IntConstants.Get(314336);
            }

            internal void MostrarImportadorPadron()
            {
                frmImportarPadronIIBB instance = frmImportarPadronIIBB.GetInstance(IntConstants.Get(314340) != 0, null, (frmImportarPadronIIBB.TipoPadron)IntConstants.Get(314344));
                // The importer is shown modally with no owner window.
                instance.ShowDialog(null, IntConstants.Get(314348) != 0);
            }

            internal void MostrarImportadorPadronAlterno()
            {
                frmImportarPadronIIBB instance = frmImportarPadronIIBB.GetInstance(IntConstants.Get(314352) != 0, null, (frmImportarPadronIIBB.TipoPadron)IntConstants.Get(314356));
                instance.ShowDialog(null, IntConstants.Get(314360) != 0);
            }

            internal bool EsMonedaDeCodigo(Moneda m)
            {
                // string.Equals compares ordinally and is case-sensitive.
                return string.Equals(m.Codigo, ResourceStrings.GetString(122745));
            }
        }

        /// <summary>
        /// Captures a unit id so that CoincideUnidadMedida can serve as a predicate over
        /// UnidadMedida.
        /// </summary>
        private sealed class UnidadMedidaFilter
        {
            // Fields
            public short id_unidad_medida;

            // Methods
            internal bool CoincideUnidadMedida(UnidadMedida u)
            {
                return u.Id == this.id_unidad_medida;
            }
        }

        private sealed class ContribuyenteLookup
        {
            // Fields
            public long cuit;
            /// <summary>
            /// The field stays at its prior value, null if never set, when the query throws,
            /// because the exception is swallowed.
            /// </summary>
            public PribeTiaAPIv1.APIContribuyentePadron contribuyente;
            public frmTrabajando frmCerrando;

            // Methods
            internal void ConsultarContribuyente()
            {
                try
                {
                    this.contribuyente = PribeTiaAPIv1.ObtenerContribuyente(this.cuit);
                }
                catch
                {
                }
                finally
                {
                    // The finally block signals frmCerrando whether or not the query succeeded, so
                    // the waiting form always learns the task ended.
                    this.frmCerrando.tareaFinalizada(ObjectHolder.Empty2);
                    if (Configuracion.AbortarThreadsFinalizados)
                    {
                        // When the configuration flag is set, the thread that ran the lookup is
                        // aborted after signalling.
                        Thread.CurrentThread.Abort();
                    }
                }
            }
        }

        /// <summary>
        /// Matches documents by Id against doc_db, which must be set before MismoDocumento is
        /// called.
        /// </summary>
        private sealed class DocumentMatchState
        {
            // Fields
            public Documento doc_db;

            // Methods
            internal bool MismoDocumento(Documento d)
            {
                return d.Id == this.doc_db.Id;
            }
        }

        /// <summary>
        /// Matches inscription entries by their sbyte key only, and the description text is
        /// ignored.
        /// </summary>
        private sealed class InscripcionFilter
        {
            // Fields
            public sbyte tipo_inscripcion;

            // Methods
            internal bool MismaInscripcion(KeyValuePair<sbyte, string> i)
            {
                return i.Key == this.tipo_inscripcion;
            }
        }

        /// <summary>
        /// Used as a callback that stores the article it receives for later reading.
        /// </summary>
        private sealed class ArticleSearchState
        {
            // Fields
            public Articulo articulo_buscado;

            // Methods
            internal void AsignarArticuloBuscado(Articulo articulo)
            {
                this.articulo_buscado = articulo;
            }
        }

        private sealed class ArticuloHolder
        {
            // Fields
            public Articulo articulo;

            // Methods
            internal bool MismaListaPrecio(ListaPrecio l)
            {
                // Compares against the price list at the constant index of Listas_precio, which
                // throws if the list has fewer entries.
                return l.Id == this.articulo.Listas_precio[IntConstants.Get(314364)].Id_precio_lista;
            }
        }

    }
}
