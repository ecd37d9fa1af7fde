using System;
using System.Collections.Generic;
using System.Data;
using DeltaGestion.Objetos;

namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        /// <summary>
        /// Set while a batch (frmImprimirEnviarDocumento.Autorizar) asks for alert recalculation to wait.
        /// </summary>
        public static bool RecalculoAlertasPausado { get; private set; }

        public static void PausarRecalculoAlertas(bool pausar)
        {
            RecalculoAlertasPausado = pausar;
        }

        /// <summary>
        /// Documents of the entity that still have a pending balance, offered as parents when a receipt is applied.
        /// An id of 0 or less loads them for every entity.
        /// </summary>
        public static List<Documento> ObtenerDocumentosPadreDisponibles(int id_entidad = 0)
        {
            return CargarDocumentos(Cargar.Saldo_Pendiente, id_entidad);
        }

        /// <summary>
        /// Pending documents of the supplier, offered when a payment order is applied.
        /// An id of 0 or less loads them for every entity.
        /// </summary>
        public static List<Documento> CargarDocumentosPendientesProveedor(int id_entidad = 0)
        {
            return CargarDocumentos(Cargar.Saldo_Pendiente, id_entidad);
        }

        /// <summary>
        /// Last document (highest id) of one of the given types at the point of sale, or null.
        /// </summary>
        public static Documento CargarUltimoDocumento(List<Documento.TipoDocum> tipos, short punto_venta_numero)
        {
            DataTable tabla = DeltaGestion.DAO.DocumentoDAO.CargarUltimoPorPuntoVenta(0, punto_venta_numero, null, ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(tipos));
            if (tabla == null || tabla.Rows.Count == 0) return null;

            Documento documento = new Documento();
            CompletarDatosDocumento(tabla.Rows[0], documento, true, true, true, true, true);
            return documento;
        }

        /// <summary>
        /// Invoices, credit notes and debit notes, issued and received, exported to AFIP "Mis Comprobantes".
        /// </summary>
        public static List<Documento.TipoDocum> ObtenerTipoDocumsAceptadosParaAFIPMisCbtes()
        {
            return new List<Documento.TipoDocum> {
                Documento.TipoDocum.Factura, Documento.TipoDocum.NotaCredito, Documento.TipoDocum.NotaDebito,
                Documento.TipoDocum.FacturaCompra, Documento.TipoDocum.NotaCreditoCompra, Documento.TipoDocum.NotaDebitoCompra };
        }

        /// <summary>
        /// Deletes the sales quotes older than 30 days, keeping those already converted (with child documents).
        /// Returns how many were deleted.
        /// </summary>
        public static int PurgarPresupuestos()
        {
            List<Documento.TipoDocum> omitidos = ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(new List<Documento.TipoDocum> { Documento.TipoDocum.Presupuesto });
            List<Documento> presupuestos = CargarDocumentos(Cargar.Entre_Fechas, 0, DateTime.MinValue, Configuracion.FechaActual.Date.AddDays(-30), omitidos);

            int eliminados = 0;
            foreach (Documento presupuesto in presupuestos)
            {
                if (CargarDocumentos(Cargar.Por_Relacion_Hijos_Del_Documento, presupuesto.Id).Count > 0) continue;

                EliminarDocumento_versionNueva(presupuesto, "Purga de presupuestos anteriores a 30 días");
                eliminados++;
            }
            return eliminados;
        }
    }
}
