/*
 * Runs maintenance checks for a support form and reports progress through NewStateCallback and
 * TaskFinishedCallback. ComprobarPuntosVenta moves fiscal documents that are pending electronic
 * authorization onto an electronic point of sale and saves them. RecalcularCuentasCorrientes
 * rebuilds each account report and lists the entities whose balance changed. Each check calls
 * TaskFinishedCallback(true) before it shows its result dialog. An event handler passes processed
 * articles to the UI through Invoke, and closing the form clears _instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Management;
using System.Windows.Forms;
using System.Reflection;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using Microsoft.Reporting.WinForms;

namespace DeltaGestion.GUI
{
    public partial class frmSoporte : FormEx
    {
        /// <summary>
        /// Wraps the article in an ArticleLabelUpdater and runs its UpdateArticleButtonText through
        /// Invoke, on the thread that owns the form's handle. Any exception from Invoke is
        /// swallowed, so the label update is skipped instead of breaking the caller.
        /// </summary>
        private void ArticuloNegocio_ArticuloProcesado(DeltaGestion.Objetos.Articulo articulo)
        {
            ArticleLabelUpdater actualizador = new ArticleLabelUpdater();
            actualizador.OwnerForm = this;
            actualizador.articulo = articulo;

            try
            {
                Invoke(new MethodInvoker(actualizador.UpdateArticleButtonText));
            }
            catch { /* No hacemos nada */ }
        }

        /// <summary>
        /// Checks and repairs the point of sale of pending electronic documents. Every path ends
        /// with TaskFinishedCallback(true) and one message dialog.
        /// </summary>
        private void ComprobarPuntosVenta()
        {
            // Only the default electronic points of sale of the active branch are loaded. They
            // become the reassignment targets in the loop.
            List<PuntoVenta> puntos_venta = PuntoVentaNegocio.ObtenerPuntosVentas(Configuracion.SucursalActiva,
                PuntoVentaNegocio.ObtenerPuntoVentaPor.Predeterminado, PuntoVenta.TipoEmision.Electronica, false);
            // At most 500 documents pending electronic authorization are loaded. They are loaded
            // before either list is checked for emptiness.
            short cantidad = 500;
            int cargar = (int)DocumentoNegocio.Cargar.PendientesAutorizacionElectronica;
            int sucursal = -1;
            List<Documento> documentos = DocumentoNegocio.CargarDocumentos((DocumentoNegocio.Cargar)cargar, sucursal, null, null, null, 0, false,
                cantidad, PuntoVenta.TipoEmision.Electronica, false, false, false, false, null, false,
                Documento.RegimenDocumento.Todos, false, Modulos.Clientes);

            // With no electronic point of sale there is nothing to reassign to, so the task is
            // closed before returning.
            if (puntos_venta.Count < 1)
            {
                DialogResult resul = Dialogos.MostrarError("Aún no se han cargado datos en los puntos de venta fiscal o los datos están incompletos. " +
                    "En el menú Herramientas->Configuración, en la opción Puntos de venta fiscal, complete la información necesaria para generar comprobantes.");

                DelegadoTareaFinalizada d = TaskFinishedCallback;
                d(true);

                return;
            }

            if (documentos.Count < 1)
            {
                DialogResult resul = Dialogos.MostrarError("No existen comprobantes en esperas de autorizaciones o estos han sido cargados con letras " +
                    "que no coinciden con los presentes puntos de venta fiscal configurados.");

                DelegadoTareaFinalizada d = TaskFinishedCallback;
                d(true);

                return;

            }

            int cant_ok = 0;
            string resultados = string.Empty;

            // Each document is reported through NewStateCallback, even if it is not changed.
            foreach (Documento doc in documentos)
            {
                DelegadoNuevoEstado e = NewStateCallback;
                e("Comprobantes: " + doc.Id);

                if (doc.Tipo_docum == (int)MISTipoDocum.Fiscal)
                {
                    // Only fiscal documents that already have a printed number and a CAE greater
                    // than zero are candidates. They are updated only when their current point of
                    // sale is not electronic.
                    if (doc.Impreso > 0 && doc.Cae > 0)
                    {
                        if (doc.Punto_venta.Tipo_emision != (short)PuntoVenta.TipoEmision.Electronica)
                        {
                            // The target is the first point in the loaded list whose emission type
                            // is electronic.
                            doc.Punto_venta = puntos_venta.Where(p => p.Tipo_emision == (short)PuntoVenta.TipoEmision.Electronica).First();

                            int res = DocumentoNegocio.GuardarDocumento(doc, true);

                            // Each updated document adds a line to resultados made of a carriage
                            // return, its letter, a space and its printed number, for example "\rA
                            // 15" followed by a newline.
                            cant_ok++;
                            string[] Linea = new string[6];
                            Linea[0] = resultados;
                            Linea[1] = "\r";
                            Linea[2] = doc.Letra;
                            Linea[3] = " ";
                            Linea[4] = doc.Impreso.ToString();
                            Linea[5] = Environment.NewLine;
                            resultados = String.Concat(Linea);
                        }
                    }
                }
            }

            // The task is finished before the modal dialog, so progress handling ends first.
            TaskFinishedCallback(true);

            if (cant_ok > 0)
            {
                // With two updates the text starts "Se han actualizado 2 comprobantes." followed
                // by two newlines and then the per-document lines.
                string[] Linea = new string[6];
                Linea[0] = "Se han actualizado ";
                Linea[1] = cant_ok.ToString();
                Linea[2] = " comprobantes.";
                Linea[3] = Environment.NewLine;
                Linea[4] = Environment.NewLine;
                Linea[5] = resultados;
                resultados = String.Concat(Linea);

                frmInformeMensaje frm = new frmInformeMensaje(resultados, "Resultado de la Operación", 1);
                DialogResult res = frm.ShowDialog(this, false);
            }
            else
            {
                DialogResult resu = Dialogos.MostrarInformacion("No se ha actualizado ningun comprobante, ya se encuentran correctamente configurados los Puntos de Venta.", "Proceso Finalizado");
            }
        }

        /// <summary>
        /// Rebuilds the current-account report of every entity with movements and detects changes
        /// by comparing its balance before and after the rebuild.
        /// </summary>
        private void RecalcularCuentasCorrientes()
        {
            // The context holds the entity list, the count of changed entities and the accumulated
            // text. ShowMaintenanceReport reads them later.
            AccountUpdateContext contexto = new AccountUpdateContext();
            contexto.ParentForm = this;
            contexto.entidades_con_movimientos = EntidadNegocio.CargarEntidades(EntidadNegocio.Cargar.ConMovimientos, null);

            if (contexto.entidades_con_movimientos != null)
            {
                if (contexto.entidades_con_movimientos.Count > 0)
                {
                    contexto.entidades_actualizadas = 0;
                    contexto.cuentas_actualizadas = string.Empty;

                    foreach (Entidad entidad in contexto.entidades_con_movimientos)
                    {
                        string rs = Util.Utils.FormatearRSocial(entidad.Rsocial,
                            Configuracion.NombreComercial, Configuracion.RazonSocial);

                        DelegadoNuevoEstado d = NewStateCallback;
                        d("Cuenta Corriente: " + rs);

                        // The balance is saved first because building the report can change
                        // entidad.Saldo, which the comparison below relies on.
                        decimal saldo_anterior = entidad.Saldo;

                        ReporteCuentaCorriente reporte = Objetos.Reportes.ReporteCuentaCorriente(entidad, true, true,
                            null, null, false, false, ReporteCuentaCorriente.TipoOperacion.Todas);

                        // For example, a balance that goes from 100 to 80 counts as one update. It
                        // adds a line with id, code and name, then the old and new balances in the
                        // company number format.
                        if (!decimal.Equals(entidad.Saldo, saldo_anterior))
                        {
                            contexto.entidades_actualizadas++;
                            contexto.cuentas_actualizadas += "\r" + entidad.Id + "\t" + entidad.Codigo + "\t" + rs +
                                "\r" + "Saldo Anterior: " + saldo_anterior.ToString(Configuracion.FormatoNumericoEmpresa) +
                                "\t\t" + "Saldo Actual: " + entidad.Saldo.ToString(Configuracion.FormatoNumericoEmpresa) + Environment.NewLine;
                        }
                    }

                    TaskFinishedCallback(true);

                    if (contexto.entidades_actualizadas > 0)
                    {
                        try
                        {
                            // The maintenance report is shown through Invoke, and any exception
                            // from it is ignored. The success message is still shown afterwards.
                            Invoke(new MethodInvoker(contexto.ShowMaintenanceReport));
                        }
                        catch { /* No hacemos nada */ }

                        DialogResult result = Dialogos.MostrarInformacion(Traduccion.Traducir("EntidadF1"), Traduccion.Traducir("Operación Exitosa"));
                    }
                    else
                    {
                        // When no balance changed, the message shows how many entities were
                        // processed.
                        string mensaje = Traduccion.Traducir("Procesadas") +
                            contexto.entidades_con_movimientos.Count.ToString(Configuracion.FormatoNumericoEntero) + " " + Traduccion.Traducir("EntidadF3");

                        DialogResult result = Dialogos.MostrarInformacion(mensaje, Traduccion.Traducir("Operación Exitosa"));
                    }

                    return;
                }
            }

            // Reached only when the entity list is null or empty.
            TaskFinishedCallback(true);

            DialogResult resultado = Dialogos.MostrarInformacion(Traduccion.Traducir("EntidadF2"), Traduccion.Traducir("Operación Exitosa"));
        }

        /// <summary>
        /// Clears _instance when the form closes so that it no longer refers to this form.
        /// </summary>
        private void frmSoporte_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit dispose. The base class is
            // disposed in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
