/*
 * Holds the state of an entity import form: a path, loaded data tables, public dictionaries that
 * map text keys to sbyte codes, sale conditions, provinces, countries, price lists and other
 * strings, plus two configuration flags. Handlers for its two events live in delegate fields that
 * are updated without locks, and GetInstance hands out one shared form that is created on first
 * request.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using Support;

namespace DeltaGestion.GUI
{
    public partial class frmImportarEntidades : FormEx
    {
        /// <summary>
        /// Backing fields for the two events. Each is null until a handler is added.
        /// </summary>
        private DelegadoNuevoEstado estadoNotifier;
        private DelegadoTareaFinalizada tareaFinalizadaHandler;

        private string ruta_excel;
        private int NoAplicaIndex = 0;
        /// <summary>
        /// Both flags are set once, at construction, to true when IntConstants.Get returns a
        /// nonzero value for the given key.
        /// </summary>
        private bool _guarda_config_columnas = IntConstants.Get(155348) != 0;
        private bool _previsualiza_datos = IntConstants.Get(155352) != 0;
        private System.Data.DataTable tablaEntidadesImportadas;
        private System.Data.DataSet exDS;
        public Dictionary<string, sbyte> Inscripciones_asociadas = new Dictionary<string, sbyte>();
        public Dictionary<string, CondicionVenta> Condiciones_asociadas = new Dictionary<string, CondicionVenta>();
        public Dictionary<string, Provincia> Provincias_asociadas = new Dictionary<string, Provincia>();
        public Dictionary<string, Pais> Paises_asociados = new Dictionary<string, Pais>();
        public Dictionary<string, ListaPrecio> ListasPrecio_asociadas = new Dictionary<string, ListaPrecio>();
        public Dictionary<string, string> Columnas_concatenadas = new Dictionary<string, string>();

        private static frmImportarEntidades _instance;

        private System.ComponentModel.IContainer components;

        public frmImportarEntidades()
        {
            InitializeComponent();
        }

        public event DelegadoNuevoEstado NuevoEstado
        {
            add
            {
                // Reads the current list, builds a combined one and stores it only if the field
                // still holds what was read. If another thread changed it in between,
                // CompareExchange returns that newer list and the loop retries, so no concurrent
                // subscription is lost. Combining with a null list yields the new handler alone.
                DelegadoNuevoEstado actual = estadoNotifier;
                DelegadoNuevoEstado previo;
                do
                {
                    previo = actual;
                    DelegadoNuevoEstado nuevo = (DelegadoNuevoEstado)Delegate.Combine(previo, value);
                    actual = Interlocked.CompareExchange(ref estadoNotifier, nuevo, previo);
                } while (actual != previo);
            }
            remove
            {
                DelegadoNuevoEstado actual = estadoNotifier;
                DelegadoNuevoEstado previo;
                do
                {
                    previo = actual;
                    // Removing a handler that is not subscribed leaves the list unchanged.
                    // Removing the last one leaves null.
                    DelegadoNuevoEstado nuevo = (DelegadoNuevoEstado)Delegate.Remove(previo, value);
                    actual = Interlocked.CompareExchange(ref estadoNotifier, nuevo, previo);
                } while (actual != previo);
            }
        }

        public event DelegadoTareaFinalizada TareaFinalizada
        {
            add
            {
                // Same compare-and-swap loop as NuevoEstado.
                DelegadoTareaFinalizada actual = tareaFinalizadaHandler;
                DelegadoTareaFinalizada previo;
                do
                {
                    previo = actual;
                    DelegadoTareaFinalizada nuevo = (DelegadoTareaFinalizada)Delegate.Combine(previo, value);
                    actual = Interlocked.CompareExchange(ref tareaFinalizadaHandler, nuevo, previo);
                } while (actual != previo);
            }
            remove
            {
                DelegadoTareaFinalizada actual = tareaFinalizadaHandler;
                DelegadoTareaFinalizada previo;
                do
                {
                    previo = actual;
                    DelegadoTareaFinalizada nuevo = (DelegadoTareaFinalizada)Delegate.Remove(previo, value);
                    actual = Interlocked.CompareExchange(ref tareaFinalizadaHandler, nuevo, previo);
                } while (actual != previo);
            }
        }

        public static frmImportarEntidades GetInstance()
        {
            // The first call builds the form. Later calls return the stored one for as long as the
            // field is non-null.
            if (_instance == null)
            {
                _instance = new frmImportarEntidades();
            }
            return _instance;
        }
    }
}
